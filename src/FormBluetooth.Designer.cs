namespace ELVOVIO
{
    partial class FormBluetooth
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LstBleUnits = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.BtnExit = new System.Windows.Forms.Button();
            this.BtnConnect = new System.Windows.Forms.Button();
            this.BtnScan = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LstBleUnits
            // 
            this.LstBleUnits.AutoArrange = false;
            this.LstBleUnits.BackColor = System.Drawing.Color.AliceBlue;
            this.LstBleUnits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.LstBleUnits.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LstBleUnits.FullRowSelect = true;
            this.LstBleUnits.GridLines = true;
            this.LstBleUnits.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LstBleUnits.HideSelection = false;
            this.LstBleUnits.Location = new System.Drawing.Point(12, 33);
            this.LstBleUnits.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.LstBleUnits.MultiSelect = false;
            this.LstBleUnits.Name = "LstBleUnits";
            this.LstBleUnits.Size = new System.Drawing.Size(312, 363);
            this.LstBleUnits.TabIndex = 17;
            this.LstBleUnits.UseCompatibleStateImageBehavior = false;
            this.LstBleUnits.View = System.Windows.Forms.View.Details;
            this.LstBleUnits.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.LstBleUnits_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = " Available Units";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Signal Strength";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 100;
            // 
            // BtnExit
            // 
            this.BtnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnExit.Location = new System.Drawing.Point(248, 414);
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.Size = new System.Drawing.Size(75, 32);
            this.BtnExit.TabIndex = 18;
            this.BtnExit.Text = "Cancel";
            this.BtnExit.UseVisualStyleBackColor = true;
            // 
            // BtnConnect
            // 
            this.BtnConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnConnect.Location = new System.Drawing.Point(130, 414);
            this.BtnConnect.Margin = new System.Windows.Forms.Padding(2);
            this.BtnConnect.Name = "BtnConnect";
            this.BtnConnect.Size = new System.Drawing.Size(75, 32);
            this.BtnConnect.TabIndex = 19;
            this.BtnConnect.Text = "Connect";
            this.BtnConnect.UseVisualStyleBackColor = true;
            // 
            // BtnScan
            // 
            this.BtnScan.Location = new System.Drawing.Point(12, 414);
            this.BtnScan.Margin = new System.Windows.Forms.Padding(2);
            this.BtnScan.Name = "BtnScan";
            this.BtnScan.Size = new System.Drawing.Size(75, 32);
            this.BtnScan.TabIndex = 20;
            this.BtnScan.Text = "Scan";
            this.BtnScan.UseVisualStyleBackColor = true;
            this.BtnScan.Click += new System.EventHandler(this.BtnScan_Click);
            // 
            // FormBluetooth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(336, 457);
            this.ControlBox = false;
            this.Controls.Add(this.BtnScan);
            this.Controls.Add(this.BtnConnect);
            this.Controls.Add(this.BtnExit);
            this.Controls.Add(this.LstBleUnits);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormBluetooth";
            this.Text = "Wireless";
            this.Load += new System.EventHandler(this.FormBluetooth_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ListView LstBleUnits;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button BtnExit;
        private System.Windows.Forms.Button BtnConnect;
        private System.Windows.Forms.Button BtnScan;
    }
}
