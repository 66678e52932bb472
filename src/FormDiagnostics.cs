/*
 * Modal dialog that edits a log level from 0 to 4 and hands it back through LogLevel after OK,
 * while the static SaveDiagnostics writes the stored level into a small XML document with the
 * current time. The level shown comes from the caller, not from the settings, and this class never
 * writes the setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ELVOVIO
{
    /// <summary>
    /// Dialog for the program's log level. The model logs each message in full at level 0 and
    /// only its header at levels 1 to 4.
    /// </summary>
    public class FormDiagnostics : Form
    {
        /// <summary>
        /// Serves both as the settings key and as the XML element name, so renaming it changes
        /// both.
        /// </summary>
        public const string LOG_LEVEL = "LogLevel";

        private System.ComponentModel.IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private Label lblLogLevel;
        private NumericUpDown numUpDnLogLevel;
        private Label lblHint;

        public ushort LogLevel
        {
            // The control holds whole numbers 0 to 4, so the decimal converts to ushort without
            // loss.
            get { return (ushort)numUpDnLogLevel.Value; }
        }

        /// <summary>
        /// A level above 4 is ignored and the control keeps 0.
        /// </summary>
        public FormDiagnostics(ushort logLevel)
        {
            InitializeComponent();
            if (logLevel <= numUpDnLogLevel.Maximum)
            {
                numUpDnLogLevel.Value = logLevel;
            }
        }

        /// <summary>
        /// Reads the persisted setting, not this dialog's control.
        /// </summary>
        public static XDocument SaveDiagnostics()   // xml for diagnostics settings
        {
            // The unbox needs the stored setting to be a ushort; for level 2 the document holds a
            // LogLevel element with 2.
            ushort level = (ushort)Properties.Settings.Default[LOG_LEVEL];

            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                            new XComment(CommonStrings.MANUFACTURER),
                            new XElement("Diagnostics",
                                new XElement("DateTime", DateTime.Now.ToString()),
                                new XElement(LOG_LEVEL, level)));
        }

        private void FormDiagnostics_Load(object sender, EventArgs e)
        {
            //scale font
            this.Font = new Font(this.Font.FontFamily, this.Font.Size * FormMain.ZoomFactor);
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
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblLogLevel = new Label();
            this.numUpDnLogLevel = new NumericUpDown();
            this.lblHint = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnLogLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(10, 80);
            this.btnOK.Margin = new Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(194, 80);
            this.btnCancel.Margin = new Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.AutoSize = true;
            this.lblLogLevel.Location = new System.Drawing.Point(10, 18);
            this.lblLogLevel.Margin = new Padding(2, 0, 2, 0);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(57, 13);
            this.lblLogLevel.TabIndex = 3;
            this.lblLogLevel.Text = "Log Level:";
            // 
            // numUpDnLogLevel
            // 
            this.numUpDnLogLevel.Location = new System.Drawing.Point(140, 16);
            this.numUpDnLogLevel.Margin = new Padding(2);
            this.numUpDnLogLevel.Minimum = new decimal(0);
            this.numUpDnLogLevel.Maximum = new decimal(4);
            this.numUpDnLogLevel.Name = "numUpDnLogLevel";
            this.numUpDnLogLevel.Size = new System.Drawing.Size(60, 20);
            this.numUpDnLogLevel.TabIndex = 0;
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.Location = new System.Drawing.Point(10, 48);
            this.lblHint.Margin = new Padding(2, 0, 2, 0);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(250, 13);
            this.lblHint.TabIndex = 4;
            this.lblHint.Text = "0: messages in full, 1 to 4: message headers only";
            // 
            // FormDiagnostics
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(281, 114);
            this.ControlBox = false;
            this.Controls.Add(this.lblLogLevel);
            this.Controls.Add(this.numUpDnLogLevel);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(2);
            this.Name = "FormDiagnostics";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Diagnostics";
            this.Load += new System.EventHandler(this.FormDiagnostics_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnLogLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
