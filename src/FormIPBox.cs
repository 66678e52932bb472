/*
 * Modal prompt that shows a caller-given label and starting address and returns the edited text
 * through GetIP after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Asks for the address of the station to connect to. The text is taken as typed, so a host
    /// name such as the default "localhost" is kept as well.
    /// </summary>
    public class FormIPBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelPrompt;
        private IPBox ipBox;
        private Button buttonOK;
        private Button buttonCancel;

        public FormIPBox(string prompt, string ip)
        {
            InitializeComponent();
            labelPrompt.Text = prompt;
            // Both values come from the caller, replacing the design-time label text.
            ipBox.Text = ip;
        }

        public string GetIP()
        {
            return ipBox.Text.Trim();
        }

        private void FormIPBox_Load(object sender, EventArgs e)
        {
            // Scales the font by the shared zoom factor; the controls inherit it.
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
            this.labelPrompt = new System.Windows.Forms.Label();
            this.ipBox = new IPBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Location = new System.Drawing.Point(12, 15);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(58, 13);
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.Text = "IP Address";
            // 
            // ipBox
            // 
            this.ipBox.Location = new System.Drawing.Point(12, 36);
            this.ipBox.Name = "ipBox";
            this.ipBox.Size = new System.Drawing.Size(220, 20);
            this.ipBox.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(12, 70);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(157, 70);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormIPBox
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(244, 105);
            this.ControlBox = false;
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.ipBox);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormIPBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Network Connect";
            this.Load += new System.EventHandler(this.FormIPBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
