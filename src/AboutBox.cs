/*
 * Builds a modal About dialog. The constructor fills the name, version and maker labels, then
 * joins the label/value pairs whose value is not empty into a read-only multiline text box, one
 * pair per line. The Load handler then scales the font. The single OK button is both the accept
 * and the cancel button, so Enter and Escape both close the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Program name and version, then the connected unit's serial numbers and firmware versions.
    /// Empty or null entries are left out.
    /// </summary>
    public class AboutBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelProductName;
        private Label labelVersion;
        private Label labelCompanyName;
        private TextBox textBoxDescription;
        private Button okButton;

        public AboutBox(MODBUS.UNIT_TYPE unit, string snTU, string snLD, string revTU, string revLD, string revQTIM,
                        string revBleDongle, string revNWBleChip, string revQTD2, string revQTD2Ble)
        {
            InitializeComponent();
            Text = "About " + CommonStrings.APP_NAME;
            labelProductName.Text = CommonStrings.APP_NAME;
            // The version comes from the executing assembly's metadata, so it is this program's
            // own version and not the unit's.
            labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            labelCompanyName.Text = CommonStrings.MANUFACTURER;

            string unitName = Settings.GetUnitName(unit);
            string[,] lines = {
                { "Trip Unit:", unitName },
                { "Trip Unit Serial Number:", snTU },
                { "Trip Unit Firmware:", revTU },
                { "Local Display Serial Number:", snLD },
                { "Local Display Firmware:", revLD },
                { "QT Interface Module Firmware:", revQTIM },
                { "Wireless Dongle Firmware:", revBleDongle },
                { "Wireless Module Firmware:", revNWBleChip },
                { "QT Display Firmware:", revQTD2 },
                { "QT Display Wireless Module Firmware:", revQTD2Ble },
            };
            // Example: if only snTU and revTU are given, the box holds three lines, each ending in
            // Environment.NewLine: the Trip Unit name (if that name is non-empty), then the serial
            // number, then the firmware.
            string text = string.Empty;
            for (int i = 0; i < lines.GetLength(0); i++)
            {
                if (!string.IsNullOrEmpty(lines[i, 1]))
                {
                    text += lines[i, 0] + " " + lines[i, 1] + Environment.NewLine;
                }
            }
            textBoxDescription.Text = text;
        }

        private void AboutBox_Load(object sender, EventArgs e)
        {
            Font = new Font(Font.FontFamily, Font.Size * FormMain.ZoomFactor);
            // This font is built from the form font that was just scaled, so it must follow the
            // line above. In the other order the bold name would keep the unscaled size. Example:
            // with ZoomFactor 1.5, an 8 pt font becomes 12 pt.
            labelProductName.Font = new Font(Font, FontStyle.Bold);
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
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCompanyName = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new System.Drawing.Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(100, 16);
            this.labelProductName.TabIndex = 0;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(12, 36);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(100, 13);
            this.labelVersion.TabIndex = 1;
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.AutoSize = true;
            this.labelCompanyName.Location = new System.Drawing.Point(12, 56);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new System.Drawing.Size(100, 13);
            this.labelCompanyName.TabIndex = 2;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(12, 80);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(360, 150);
            this.textBoxDescription.TabIndex = 3;
            this.textBoxDescription.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(297, 242);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(384, 277);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCompanyName);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.AboutBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
