/*
 * Modal dialog that edits the three communication timing values within fixed control ranges; the
 * caller reads them back through the properties after OK. The constructor loads the given values
 * into the controls and skips any value out of range, so the designer defaults of 1 s, 1 s and 3
 * retries remain for those. SaveTiming is independent of any dialog instance: it builds an XML
 * document from the persisted settings under the same key names.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ELVOVIO
{
    /// <summary>
    /// Dialog for the communication timing: how often the unit is read, how long a reply is
    /// awaited and how often a request is repeated. Callers read the chosen values through the
    /// properties after it closes.
    /// </summary>
    public class FormTiming : Form
    {
        /// <summary>
        /// Each name is both the Settings key read in SaveTiming and the XML element it writes, so
        /// renaming one changes both.
        /// </summary>
        public const string SCAN_PERIOD = "ScanPeriod";
        public const string RESPONSE_TIMEOUT = "ResponseTimeout";
        public const string RETRIES_PER_REQUEST = "RetriesPerRequest";

        private System.ComponentModel.IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private Label lblScanPeriod;
        private NumericUpDown numUpDnScanPeriod;
        private Label lblSec1;
        private Label lblResponseTimeout;
        private NumericUpDown numUpDnResponseTimeout;
        private Label lblSec2;
        private Label lblRetries;
        private NumericUpDown numUpDnRetries;

        /// <summary>
        /// Whole seconds, 1 to 65, so that the milliseconds still fit a ushort.
        /// </summary>
        public ushort ScanPeriod
        {
            // 65 s is 65000 ms, which is under the ushort limit of 65535; 66 s would be 66000 and
            // would not fit.
            get { return (ushort)numUpDnScanPeriod.Value; }
        }

        /// <summary>
        /// Seconds, 0.1 to 60, with two decimals.
        /// </summary>
        public decimal ResponseTimeout
        {
            get { return numUpDnResponseTimeout.Value; }
        }

        public ushort RetriesPerRequest
        {
            get { return (ushort)numUpDnRetries.Value; }
        }

        /// <summary>
        /// A value outside its range is ignored and the control keeps its designer default.
        /// </summary>
        public FormTiming(ushort scanPeriod, decimal responseTimeout, ushort retries)
        {
            InitializeComponent();
            SetValue(numUpDnScanPeriod, scanPeriod);
            SetValue(numUpDnResponseTimeout, responseTimeout);
            SetValue(numUpDnRetries, retries);
        }

        private static void SetValue(NumericUpDown num, decimal value)
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to Maximum.
            // Checking first means a scan period of 0, for example, silently keeps the default of
            // 1.
            if (value >= num.Minimum && value <= num.Maximum)
            {
                num.Value = value;
            }
        }

        /// <summary>
        /// Reads the persisted settings, not this dialog's controls. The key constants double as
        /// element names.
        /// </summary>
        public static XDocument SaveTiming()   // xml for timing settings
        {
            // These are unboxing casts, so each setting must be stored with exactly this type, or
            // an InvalidCastException escapes from SaveTiming.
            ushort scanPeriod = (ushort)Properties.Settings.Default[SCAN_PERIOD];
            decimal responseTimeout = (decimal)Properties.Settings.Default[RESPONSE_TIMEOUT];
            ushort retries = (ushort)Properties.Settings.Default[RETRIES_PER_REQUEST];

            // XElement writes the numbers in invariant form, but the DateTime text follows the
            // current culture.
            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                            new XComment(CommonStrings.MANUFACTURER),
                            new XElement("Timing",
                                new XElement("DateTime", DateTime.Now.ToString()),
                                new XElement(SCAN_PERIOD, scanPeriod),
                                new XElement(RESPONSE_TIMEOUT, responseTimeout),
                                new XElement(RETRIES_PER_REQUEST, retries)));
        }

        private void FormTiming_Load(object sender, EventArgs e)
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

        /// <summary>
        /// BeginInit and EndInit around the NumericUpDowns defer range checks until Minimum,
        /// Maximum and Value are all set. new decimal(1, 0, 0, false, 1) is 1 with scale 1, that is
        /// 0.1, and is used as both the timeout's minimum and its step.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblScanPeriod = new Label();
            this.numUpDnScanPeriod = new NumericUpDown();
            this.lblSec1 = new Label();
            this.lblResponseTimeout = new Label();
            this.numUpDnResponseTimeout = new NumericUpDown();
            this.lblSec2 = new Label();
            this.lblRetries = new Label();
            this.numUpDnRetries = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnScanPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnResponseTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnRetries)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(10, 120);
            this.btnOK.Margin = new Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(194, 120);
            this.btnCancel.Margin = new Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblScanPeriod
            // 
            this.lblScanPeriod.AutoSize = true;
            this.lblScanPeriod.Location = new System.Drawing.Point(10, 18);
            this.lblScanPeriod.Margin = new Padding(2, 0, 2, 0);
            this.lblScanPeriod.Name = "lblScanPeriod";
            this.lblScanPeriod.Size = new System.Drawing.Size(68, 13);
            this.lblScanPeriod.TabIndex = 5;
            this.lblScanPeriod.Text = "Scan Period:";
            // 
            // numUpDnScanPeriod
            // 
            this.numUpDnScanPeriod.Location = new System.Drawing.Point(140, 16);
            this.numUpDnScanPeriod.Margin = new Padding(2);
            this.numUpDnScanPeriod.Minimum = new decimal(1);
            this.numUpDnScanPeriod.Maximum = new decimal(65);
            this.numUpDnScanPeriod.Name = "numUpDnScanPeriod";
            this.numUpDnScanPeriod.Size = new System.Drawing.Size(60, 20);
            this.numUpDnScanPeriod.TabIndex = 0;
            this.numUpDnScanPeriod.Value = new decimal(1);
            // 
            // lblSec1
            // 
            this.lblSec1.AutoSize = true;
            this.lblSec1.Location = new System.Drawing.Point(210, 18);
            this.lblSec1.Margin = new Padding(2, 0, 2, 0);
            this.lblSec1.Name = "lblSec1";
            this.lblSec1.Size = new System.Drawing.Size(49, 13);
            this.lblSec1.TabIndex = 6;
            this.lblSec1.Text = "Seconds";
            // 
            // lblResponseTimeout
            // 
            this.lblResponseTimeout.AutoSize = true;
            this.lblResponseTimeout.Location = new System.Drawing.Point(10, 50);
            this.lblResponseTimeout.Margin = new Padding(2, 0, 2, 0);
            this.lblResponseTimeout.Name = "lblResponseTimeout";
            this.lblResponseTimeout.Size = new System.Drawing.Size(98, 13);
            this.lblResponseTimeout.TabIndex = 7;
            this.lblResponseTimeout.Text = "Response Timeout:";
            // 
            // numUpDnResponseTimeout
            // 
            this.numUpDnResponseTimeout.DecimalPlaces = 2;
            this.numUpDnResponseTimeout.Increment = new decimal(1, 0, 0, false, 1);
            this.numUpDnResponseTimeout.Location = new System.Drawing.Point(140, 48);
            this.numUpDnResponseTimeout.Margin = new Padding(2);
            this.numUpDnResponseTimeout.Minimum = new decimal(1, 0, 0, false, 1);
            this.numUpDnResponseTimeout.Maximum = new decimal(60);
            this.numUpDnResponseTimeout.Name = "numUpDnResponseTimeout";
            this.numUpDnResponseTimeout.Size = new System.Drawing.Size(60, 20);
            this.numUpDnResponseTimeout.TabIndex = 1;
            this.numUpDnResponseTimeout.Value = new decimal(1);
            // 
            // lblSec2
            // 
            this.lblSec2.AutoSize = true;
            this.lblSec2.Location = new System.Drawing.Point(210, 50);
            this.lblSec2.Margin = new Padding(2, 0, 2, 0);
            this.lblSec2.Name = "lblSec2";
            this.lblSec2.Size = new System.Drawing.Size(49, 13);
            this.lblSec2.TabIndex = 8;
            this.lblSec2.Text = "Seconds";
            // 
            // lblRetries
            // 
            this.lblRetries.AutoSize = true;
            this.lblRetries.Location = new System.Drawing.Point(10, 82);
            this.lblRetries.Margin = new Padding(2, 0, 2, 0);
            this.lblRetries.Name = "lblRetries";
            this.lblRetries.Size = new System.Drawing.Size(104, 13);
            this.lblRetries.TabIndex = 9;
            this.lblRetries.Text = "Retries per Request:";
            // 
            // numUpDnRetries
            // 
            this.numUpDnRetries.Location = new System.Drawing.Point(140, 80);
            this.numUpDnRetries.Margin = new Padding(2);
            this.numUpDnRetries.Minimum = new decimal(0);
            this.numUpDnRetries.Maximum = new decimal(10);
            this.numUpDnRetries.Name = "numUpDnRetries";
            this.numUpDnRetries.Size = new System.Drawing.Size(60, 20);
            this.numUpDnRetries.TabIndex = 2;
            this.numUpDnRetries.Value = new decimal(3);
            // 
            // FormTiming
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(281, 154);
            this.ControlBox = false;
            this.Controls.Add(this.lblScanPeriod);
            this.Controls.Add(this.numUpDnScanPeriod);
            this.Controls.Add(this.lblSec1);
            this.Controls.Add(this.lblResponseTimeout);
            this.Controls.Add(this.numUpDnResponseTimeout);
            this.Controls.Add(this.lblSec2);
            this.Controls.Add(this.lblRetries);
            this.Controls.Add(this.numUpDnRetries);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(2);
            this.Name = "FormTiming";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Timing Settings";
            this.Load += new System.EventHandler(this.FormTiming_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnScanPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnResponseTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnRetries)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
