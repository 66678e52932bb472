namespace ELVOVIO
{
    partial class FormServiceInfo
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
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.DatePicker = new System.Windows.Forms.DateTimePicker();
            this.ChkBxServiceReminder = new System.Windows.Forms.CheckBox();
            this.LblCompanyName = new System.Windows.Forms.Label();
            this.LblPhoneEmail = new System.Windows.Forms.Label();
            this.MTxtBxCompanyName1 = new System.Windows.Forms.MaskedTextBox();
            this.MTxtBxCompanyName2 = new System.Windows.Forms.MaskedTextBox();
            this.MTxtBxPhoneEmail1 = new System.Windows.Forms.MaskedTextBox();
            this.MTxtBxPhoneEmail2 = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(12, 114);
            this.BtnOK.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(56, 23);
            this.BtnOK.TabIndex = 8;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(259, 114);
            this.BtnCancel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(56, 23);
            this.BtnCancel.TabIndex = 9;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // DatePicker
            // 
            this.DatePicker.CustomFormat = "yyyy.MM.dd";
            this.DatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DatePicker.Location = new System.Drawing.Point(182, 7);
            this.DatePicker.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.DatePicker.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.DatePicker.Name = "DatePicker";
            this.DatePicker.Size = new System.Drawing.Size(87, 20);
            this.DatePicker.TabIndex = 1;
            // 
            // ChkBxServiceReminder
            // 
            this.ChkBxServiceReminder.AutoSize = true;
            this.ChkBxServiceReminder.Location = new System.Drawing.Point(12, 12);
            this.ChkBxServiceReminder.Name = "ChkBxServiceReminder";
            this.ChkBxServiceReminder.Size = new System.Drawing.Size(110, 17);
            this.ChkBxServiceReminder.TabIndex = 0;
            this.ChkBxServiceReminder.Text = "Service Reminder";
            this.ChkBxServiceReminder.UseVisualStyleBackColor = true;
            this.ChkBxServiceReminder.CheckedChanged += new System.EventHandler(this.ChkBxServiceReminder_CheckedChanged);
            // 
            // LblCompanyName
            // 
            this.LblCompanyName.AutoSize = true;
            this.LblCompanyName.Location = new System.Drawing.Point(9, 41);
            this.LblCompanyName.Name = "LblCompanyName";
            this.LblCompanyName.Size = new System.Drawing.Size(85, 13);
            this.LblCompanyName.TabIndex = 2;
            this.LblCompanyName.Text = "Company Name:";
            // 
            // LblPhoneEmail
            // 
            this.LblPhoneEmail.AutoSize = true;
            this.LblPhoneEmail.Location = new System.Drawing.Point(179, 41);
            this.LblPhoneEmail.Name = "LblPhoneEmail";
            this.LblPhoneEmail.Size = new System.Drawing.Size(77, 13);
            this.LblPhoneEmail.TabIndex = 3;
            this.LblPhoneEmail.Text = "Phone / Email:";
            // 
            // MTxtBxCompanyName1
            // 
            this.MTxtBxCompanyName1.AsciiOnly = true;
            this.MTxtBxCompanyName1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MTxtBxCompanyName1.Location = new System.Drawing.Point(12, 63);
            this.MTxtBxCompanyName1.Name = "MTxtBxCompanyName1";
            this.MTxtBxCompanyName1.PromptChar = ' ';
            this.MTxtBxCompanyName1.Size = new System.Drawing.Size(133, 13);
            this.MTxtBxCompanyName1.TabIndex = 4;
            this.MTxtBxCompanyName1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MTxtBx_KeyDown);
            // 
            // MTxtBxCompanyName2
            // 
            this.MTxtBxCompanyName2.AsciiOnly = true;
            this.MTxtBxCompanyName2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MTxtBxCompanyName2.Location = new System.Drawing.Point(12, 80);
            this.MTxtBxCompanyName2.Name = "MTxtBxCompanyName2";
            this.MTxtBxCompanyName2.PromptChar = ' ';
            this.MTxtBxCompanyName2.Size = new System.Drawing.Size(133, 13);
            this.MTxtBxCompanyName2.TabIndex = 5;
            this.MTxtBxCompanyName2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MTxtBx_KeyDown);
            // 
            // MTxtBxPhoneEmail1
            // 
            this.MTxtBxPhoneEmail1.AsciiOnly = true;
            this.MTxtBxPhoneEmail1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MTxtBxPhoneEmail1.Location = new System.Drawing.Point(182, 63);
            this.MTxtBxPhoneEmail1.Name = "MTxtBxPhoneEmail1";
            this.MTxtBxPhoneEmail1.PromptChar = ' ';
            this.MTxtBxPhoneEmail1.Size = new System.Drawing.Size(133, 13);
            this.MTxtBxPhoneEmail1.TabIndex = 6;
            this.MTxtBxPhoneEmail1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MTxtBx_KeyDown);
            // 
            // MTxtBxPhoneEmail2
            // 
            this.MTxtBxPhoneEmail2.AsciiOnly = true;
            this.MTxtBxPhoneEmail2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MTxtBxPhoneEmail2.Location = new System.Drawing.Point(182, 80);
            this.MTxtBxPhoneEmail2.Name = "MTxtBxPhoneEmail2";
            this.MTxtBxPhoneEmail2.PromptChar = ' ';
            this.MTxtBxPhoneEmail2.Size = new System.Drawing.Size(133, 13);
            this.MTxtBxPhoneEmail2.TabIndex = 7;
            this.MTxtBxPhoneEmail2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MTxtBx_KeyDown);
            // 
            // FormServiceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(331, 147);
            this.ControlBox = false;
            this.Controls.Add(this.MTxtBxPhoneEmail2);
            this.Controls.Add(this.MTxtBxPhoneEmail1);
            this.Controls.Add(this.MTxtBxCompanyName2);
            this.Controls.Add(this.MTxtBxCompanyName1);
            this.Controls.Add(this.LblPhoneEmail);
            this.Controls.Add(this.LblCompanyName);
            this.Controls.Add(this.ChkBxServiceReminder);
            this.Controls.Add(this.DatePicker);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "FormServiceInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Service Info";
            this.Load += new System.EventHandler(this.FormServiceInfo_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormServiceInfo_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.DateTimePicker DatePicker;
        private System.Windows.Forms.CheckBox ChkBxServiceReminder;
        private System.Windows.Forms.Label LblCompanyName;
        private System.Windows.Forms.Label LblPhoneEmail;
        private System.Windows.Forms.MaskedTextBox MTxtBxCompanyName1;
        private System.Windows.Forms.MaskedTextBox MTxtBxCompanyName2;
        private System.Windows.Forms.MaskedTextBox MTxtBxPhoneEmail1;
        private System.Windows.Forms.MaskedTextBox MTxtBxPhoneEmail2;
    }
}
