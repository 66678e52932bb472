namespace ELVOVIO
{
    partial class FormModbusTest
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
            if (disposing && (_commIntf != null))
            {
                _commIntf.Dispose();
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
            this.btnTest = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblCT = new System.Windows.Forms.Label();
            this.lblCurrentA = new System.Windows.Forms.Label();
            this.lblDataReceived = new System.Windows.Forms.Label();
            this.txtBoxDataReceived = new System.Windows.Forms.TextBox();
            this.txtBoxCurrentUSB = new System.Windows.Forms.TextBox();
            this.txtBoxCTUSB = new System.Windows.Forms.TextBox();
            this.txtBoxCurrentModbus = new System.Windows.Forms.TextBox();
            this.txtBoxCTModbus = new System.Windows.Forms.TextBox();
            this.lblUnitDetected = new System.Windows.Forms.Label();
            this.lblUSB = new System.Windows.Forms.Label();
            this.lblModbus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(15, 178);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 0;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(216, 178);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // lblCT
            // 
            this.lblCT.AutoSize = true;
            this.lblCT.Location = new System.Drawing.Point(12, 35);
            this.lblCT.Name = "lblCT";
            this.lblCT.Size = new System.Drawing.Size(55, 13);
            this.lblCT.TabIndex = 4;
            this.lblCT.Text = "CT Rating";
            // 
            // lblCurrentA
            // 
            this.lblCurrentA.AutoSize = true;
            this.lblCurrentA.Location = new System.Drawing.Point(12, 65);
            this.lblCurrentA.Name = "lblCurrentA";
            this.lblCurrentA.Size = new System.Drawing.Size(84, 13);
            this.lblCurrentA.TabIndex = 5;
            this.lblCurrentA.Text = "Current Phase A";
            // 
            // lblDataReceived
            // 
            this.lblDataReceived.AutoSize = true;
            this.lblDataReceived.Location = new System.Drawing.Point(12, 105);
            this.lblDataReceived.Name = "lblDataReceived";
            this.lblDataReceived.Size = new System.Drawing.Size(120, 13);
            this.lblDataReceived.TabIndex = 6;
            this.lblDataReceived.Text = "Modbus Data Received";
            // 
            // txtBoxDataReceived
            // 
            this.txtBoxDataReceived.Location = new System.Drawing.Point(152, 102);
            this.txtBoxDataReceived.Name = "txtBoxDataReceived";
            this.txtBoxDataReceived.ReadOnly = true;
            this.txtBoxDataReceived.Size = new System.Drawing.Size(60, 20);
            this.txtBoxDataReceived.TabIndex = 7;
            this.txtBoxDataReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtBoxCurrentUSB
            // 
            this.txtBoxCurrentUSB.Location = new System.Drawing.Point(152, 62);
            this.txtBoxCurrentUSB.Name = "txtBoxCurrentUSB";
            this.txtBoxCurrentUSB.ReadOnly = true;
            this.txtBoxCurrentUSB.Size = new System.Drawing.Size(60, 20);
            this.txtBoxCurrentUSB.TabIndex = 9;
            this.txtBoxCurrentUSB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBoxCTUSB
            // 
            this.txtBoxCTUSB.Location = new System.Drawing.Point(152, 32);
            this.txtBoxCTUSB.Name = "txtBoxCTUSB";
            this.txtBoxCTUSB.ReadOnly = true;
            this.txtBoxCTUSB.Size = new System.Drawing.Size(60, 20);
            this.txtBoxCTUSB.TabIndex = 8;
            this.txtBoxCTUSB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBoxCurrentModbus
            // 
            this.txtBoxCurrentModbus.Location = new System.Drawing.Point(229, 62);
            this.txtBoxCurrentModbus.Name = "txtBoxCurrentModbus";
            this.txtBoxCurrentModbus.ReadOnly = true;
            this.txtBoxCurrentModbus.Size = new System.Drawing.Size(60, 20);
            this.txtBoxCurrentModbus.TabIndex = 11;
            this.txtBoxCurrentModbus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBoxCTModbus
            // 
            this.txtBoxCTModbus.Location = new System.Drawing.Point(229, 32);
            this.txtBoxCTModbus.Name = "txtBoxCTModbus";
            this.txtBoxCTModbus.ReadOnly = true;
            this.txtBoxCTModbus.Size = new System.Drawing.Size(60, 20);
            this.txtBoxCTModbus.TabIndex = 10;
            this.txtBoxCTModbus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnitDetected
            // 
            this.lblUnitDetected.Location = new System.Drawing.Point(12, 143);
            this.lblUnitDetected.Name = "lblUnitDetected";
            this.lblUnitDetected.Size = new System.Drawing.Size(277, 13);
            this.lblUnitDetected.TabIndex = 12;
            this.lblUnitDetected.Text = "Unit Detected";
            this.lblUnitDetected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUSB
            // 
            this.lblUSB.AutoSize = true;
            this.lblUSB.Location = new System.Drawing.Point(171, 9);
            this.lblUSB.Name = "lblUSB";
            this.lblUSB.Size = new System.Drawing.Size(29, 13);
            this.lblUSB.TabIndex = 13;
            this.lblUSB.Text = "USB";
            // 
            // lblModbus
            // 
            this.lblModbus.AutoSize = true;
            this.lblModbus.Location = new System.Drawing.Point(238, 9);
            this.lblModbus.Name = "lblModbus";
            this.lblModbus.Size = new System.Drawing.Size(45, 13);
            this.lblModbus.TabIndex = 14;
            this.lblModbus.Text = "Modbus";
            // 
            // FormModbusTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(303, 208);
            this.ControlBox = false;
            this.Controls.Add(this.lblModbus);
            this.Controls.Add(this.lblUSB);
            this.Controls.Add(this.lblUnitDetected);
            this.Controls.Add(this.txtBoxCurrentModbus);
            this.Controls.Add(this.txtBoxCTModbus);
            this.Controls.Add(this.txtBoxCurrentUSB);
            this.Controls.Add(this.txtBoxCTUSB);
            this.Controls.Add(this.txtBoxDataReceived);
            this.Controls.Add(this.lblDataReceived);
            this.Controls.Add(this.lblCurrentA);
            this.Controls.Add(this.lblCT);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnTest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormModbusTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modbus Communication Test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormModbusTest_FormClosing);
            this.Load += new System.EventHandler(this.FormModbusTest_Load);
            this.Shown += new System.EventHandler(this.FormModbusTest_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblCT;
        private System.Windows.Forms.Label lblCurrentA;
        private System.Windows.Forms.Label lblDataReceived;
        private System.Windows.Forms.TextBox txtBoxDataReceived;
        private System.Windows.Forms.TextBox txtBoxCurrentUSB;
        private System.Windows.Forms.TextBox txtBoxCTUSB;
        private System.Windows.Forms.TextBox txtBoxCurrentModbus;
        private System.Windows.Forms.TextBox txtBoxCTModbus;
        private System.Windows.Forms.Label lblUnitDetected;
        private System.Windows.Forms.Label lblUSB;
        private System.Windows.Forms.Label lblModbus;
    }
}
