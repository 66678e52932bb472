/*
 * Modal dialog that edits one prefilled line of text, masked when asked, which the caller reads
 * back with GetText after the OK button closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// One line of text: the breaker name, or, masked, a PIN or security code. At most
    /// BREAKER_NAME_LENGTH characters, the longest of these.
    /// </summary>
    public class FormTextBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBox;
        private Button buttonOK;
        private Button buttonCancel;

        public FormTextBox(string title, string text, bool masked)
        {
            // InitializeComponent must run first because it creates textBox; without it the
            // assignments below would fail on a null field.
            InitializeComponent();
            Text = title;
            textBox.Text = text;
            textBox.UseSystemPasswordChar = masked;
        }

        public string GetText()
        {
            // Returns the text as typed, untrimmed, and it can be read even after Cancel, so
            // callers must check the dialog result first.
            return textBox.Text;
        }

        private void FormTextBox_Load(object sender, EventArgs e)
        {
            Font = new Font(Font.FontFamily, Font.Size * FormMain.ZoomFactor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(12, 15);
            this.textBox.MaxLength = ProtocolConst.BREAKER_NAME_LENGTH;
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(220, 20);
            this.textBox.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(12, 50);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(157, 50);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormTextBox
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(244, 85);
            this.ControlBox = false;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormTextBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormTextBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
