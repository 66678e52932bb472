/*
 * Dialog for trend storage settings: whether to store, a store period picked from 10 to 320
 * seconds, a store time of 1 to 365 days, and a folder. The parameterless constructor fills the
 * period list and applies defaults, and the four-argument one then overlays the given values,
 * keeping a default where a value is out of range or not listed. The properties read and write the
 * controls directly, and the checkbox enables or disables the other inputs. SaveTrends builds XML
 * from the application settings stored under the key constants, apart from any open dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ELVOVIO
{
    public class FormTrends : Form
    {
        /// <summary>
        /// Setting names in Properties.Settings and also element names in the XML from SaveTrends.
        /// </summary>
        public const string ENABLED = "TrendsEnabled";
        public const string STORE_TIME = "TrendsStoreTime";
        public const string STORE_PERIOD = "TrendsStorePeriod";
        public const string LOCATION = "TrendsLocation";

        private System.ComponentModel.IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private Label lblStorePeriod;
        private ComboBox cbStorePeriod;
        private Label lblStoreLocation;
        private TextBox txtStoreFolder;
        private NumericUpDown numUpDnStoreTime;
        private Label lblStoreTime;
        private CheckBox ckbStore;
        private Button btnDefault;
        private Button btnLocation;
        private Label lblSec1;
        private Label lblDays1;

        public bool TrendsEnabled
        {
            get
            {
                return ckbStore.Checked;
            }
        }

        public ushort StoreTime
        {
            // The 1 to 365 range fits a ushort; the setter throws ArgumentOutOfRangeException
            // outside it, unlike the constructor, which skips such values.
            get { return (UInt16)numUpDnStoreTime.Value; }
            set { numUpDnStoreTime.Value = value; }
        }

        public ushort StorePeriod
        {
            // Items are strings, so the selection is parsed back; with nothing selected, Convert
            // gives 0.
            get { return Convert.ToUInt16(cbStorePeriod.SelectedItem); }
            set { cbStorePeriod.SelectedItem = value.ToString(); }
        }

        public string StoreLocation
        {
            get { return txtStoreFolder.Text; }
            set { txtStoreFolder.Text = value; }
        }
        public FormTrends()
        {
            InitializeComponent();
            cbStorePeriod.Items.Clear();
            // Periods double from 10 to 320 s and are stored as text, so every lookup uses the
            // number's ToString form.
            cbStorePeriod.Items.AddRange(new object[] { Convert.ToUInt16(10).ToString(), Convert.ToUInt16(20).ToString(), Convert.ToUInt16(40).ToString(),
                                   Convert.ToUInt16(80).ToString(), Convert.ToUInt16(160).ToString(), Convert.ToUInt16(320).ToString() });
            this.cbStorePeriod.SelectedIndex = -1;
            // The limits are set before SetDefaults and the overlay constructor; NumericUpDown's
            // default maximum of 100 would reject day counts above it.
            this.numUpDnStoreTime.Minimum = Convert.ToDecimal(1);
            this.numUpDnStoreTime.Maximum = Convert.ToDecimal(365);    // 1 year max
            SetDefaults();
        }

        public FormTrends(bool enabled, ushort duration, ushort period, string location)
            : this()
        {
            // The designer starts the box checked, so only false here raises CheckedChanged and
            // disables the inputs.
            ckbStore.Checked = enabled;
            // Example: 400 days is skipped and 30 stays; period 15 isn't listed, so 40 stays.
            if ((Convert.ToDecimal(duration) >= numUpDnStoreTime.Minimum) && (Convert.ToDecimal(duration) <= numUpDnStoreTime.Maximum))
            {
                numUpDnStoreTime.Value = Convert.ToDecimal(duration);
            }
            if (cbStorePeriod.Items.Contains(period.ToString()))
            {
                cbStorePeriod.SelectedItem = period.ToString();
            }
            txtStoreFolder.Text = location;
        }

        private void SetDefaults()
        {
            // Defaults are 40 s, 30 days and the user's Desktop; the checkbox is left as it is.
            this.cbStorePeriod.SelectedItem = Convert.ToUInt16(40).ToString();
            this.numUpDnStoreTime.Value = Convert.ToDecimal(30);    // 30 days
            this.txtStoreFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        public static XDocument SaveTrends()   // xml for trends settings
        {
            // The direct casts need settings of exactly bool, ushort, ushort and string, or they
            // throw InvalidCastException.
            bool enabled = (bool)Properties.Settings.Default[ENABLED];
            ushort duration = (ushort)Properties.Settings.Default[STORE_TIME];
            ushort period = (ushort)Properties.Settings.Default[STORE_PERIOD];
            string location = (string)Properties.Settings.Default[LOCATION];

            // The DateTime element uses the current culture's date format.
            return new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                            new XComment("Sample Devices Inc"),
                            new XElement("Trends",
                                new XElement("DateTime", DateTime.Now.ToString()),
                                new XElement(ENABLED, enabled),
                                new XElement(STORE_TIME, duration),
                                new XElement(STORE_PERIOD, period),
                                new XElement(LOCATION, location)));
        }

        /// <summary>
        /// Because AutoScaleMode is Font, the new font also rescales the controls.
        /// </summary>
        private void FormTrends_Load(object sender, EventArgs e)
        {
            //scale font
            this.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size * FormMain.ZoomFactor);
        }

        private void Store_CheckedChanged(object sender, EventArgs e)
        {
            cbStorePeriod.Enabled = ckbStore.Checked;
            numUpDnStoreTime.Enabled = ckbStore.Checked;
            txtStoreFolder.Enabled = ckbStore.Checked;
            btnLocation.Enabled = ckbStore.Checked;
            btnDefault.Enabled = ckbStore.Checked;
        }

        /// <summary>
        /// Yes sets the Desktop path, and No opens a folder browser whose choice replaces the text
        /// only on OK; any other result changes nothing.
        /// </summary>
        private void Location_Click(object sender, EventArgs e)
        {
            string message = "Select 'Desktop' to store to your Desktop. Select 'Folder' to choose drive and folder.";
            DialogResult result = new FormMsgBox("InfoPro-AC", message, "Desktop", "Folder", "Cancel").ShowDialog();
            if (result == DialogResult.Yes)
            {
                txtStoreFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            if (result == DialogResult.No)
            {
                FolderBrowserDialog storeDialog = new FolderBrowserDialog();
                if (storeDialog.ShowDialog() == DialogResult.OK)
                {
                    txtStoreFolder.Text = storeDialog.SelectedPath;
                }
            }            
        }

        private void Default_Click(object sender, EventArgs e)
        {
            SetDefaults();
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
        /// Designer layout; events are wired after ckbStore.Checked is set, and OK and Cancel close
        /// the dialog through their DialogResult as the accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblStorePeriod = new Label();
            this.cbStorePeriod = new ComboBox();
            this.lblStoreLocation = new Label();
            this.txtStoreFolder = new TextBox();
            this.numUpDnStoreTime = new NumericUpDown();
            this.lblStoreTime = new Label();
            this.btnDefault = new Button();
            this.btnLocation = new Button();
            this.lblSec1 = new Label();
            this.lblDays1 = new Label();
            this.ckbStore = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnStoreTime)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(10, 177);
            this.btnOK.Margin = new Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(56, 19);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(280, 177);
            this.btnCancel.Margin = new Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 19);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblStorePeriod
            // 
            this.lblStorePeriod.AutoSize = true;
            this.lblStorePeriod.Location = new System.Drawing.Point(10, 48);
            this.lblStorePeriod.Margin = new Padding(2, 0, 2, 0);
            this.lblStorePeriod.Name = "lblStorePeriod";
            this.lblStorePeriod.Size = new System.Drawing.Size(68, 13);
            this.lblStorePeriod.TabIndex = 6;
            this.lblStorePeriod.Text = "Store Period:";
            // 
            // cbStorePeriod
            // 
            this.cbStorePeriod.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cbStorePeriod.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbStorePeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbStorePeriod.FormattingEnabled = true;
            this.cbStorePeriod.Location = new System.Drawing.Point(90, 46);
            this.cbStorePeriod.Margin = new Padding(2);
            this.cbStorePeriod.Name = "cbStorePeriod";
            this.cbStorePeriod.Size = new System.Drawing.Size(50, 20);
            this.cbStorePeriod.TabIndex = 0;
            // 
            // lblStoreLocation
            // 
            this.lblStoreLocation.AutoSize = true;
            this.lblStoreLocation.Location = new System.Drawing.Point(10, 108);
            this.lblStoreLocation.Margin = new Padding(2, 0, 2, 0);
            this.lblStoreLocation.Name = "lblStoreLocation";
            this.lblStoreLocation.Size = new System.Drawing.Size(156, 13);
            this.lblStoreLocation.TabIndex = 8;
            this.lblStoreLocation.Text = "Store Location:";
            // 
            // txtStoreFolder
            // 
            this.txtStoreFolder.Location = new System.Drawing.Point(90, 108);
            this.txtStoreFolder.Margin = new Padding(2, 0, 2, 0);
            this.txtStoreFolder.Name = "txtStoreFolder";
            this.txtStoreFolder.ReadOnly = true;
            this.txtStoreFolder.Multiline = true;
            this.txtStoreFolder.Size = new System.Drawing.Size(176, 60);
            this.txtStoreFolder.TabIndex = 10;
            this.txtStoreFolder.Text = "";
            // 
            // numUpDnStoreTime
            // 
            this.numUpDnStoreTime.Location = new System.Drawing.Point(90, 76);
            this.numUpDnStoreTime.Margin = new Padding(2);
            this.numUpDnStoreTime.Name = "numUpDnStoreTime";
            this.numUpDnStoreTime.Size = new System.Drawing.Size(50, 20);
            this.numUpDnStoreTime.TabIndex = 1;
            this.numUpDnStoreTime.TextAlign = HorizontalAlignment.Right;
            // 
            // lblStoreTime
            // 
            this.lblStoreTime.AutoSize = true;
            this.lblStoreTime.Location = new System.Drawing.Point(10, 78);
            this.lblStoreTime.Margin = new Padding(2, 0, 2, 0);
            this.lblStoreTime.Name = "lblStoreTime";
            this.lblStoreTime.Size = new System.Drawing.Size(142, 13);
            this.lblStoreTime.TabIndex = 7;
            this.lblStoreTime.Text = "Store Time:";
            // 
            // ckbStore
            // 
            this.ckbStore.AutoSize = true;
            this.ckbStore.BackColor = System.Drawing.Color.Transparent;
            this.ckbStore.Checked = true;
            this.ckbStore.CheckState = CheckState.Checked;
            this.ckbStore.Location = new System.Drawing.Point(120, 18);
            this.ckbStore.Name = "ckbStore";
            this.ckbStore.Size = new System.Drawing.Size(77, 17);
            this.ckbStore.TabIndex = 10;
            this.ckbStore.Text = "Store Trends";
            this.ckbStore.UseVisualStyleBackColor = false;
            this.ckbStore.CheckedChanged += new System.EventHandler(this.Store_CheckedChanged);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(136, 177);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(75, 19);
            this.btnDefault.TabIndex = 5;
            this.btnDefault.Text = "Default";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.Default_Click);
            // 
            // btnLocation
            // 
            this.btnLocation.Location = new System.Drawing.Point(270, 108);
            this.btnLocation.Name = "btnLocation";
            this.btnLocation.Size = new System.Drawing.Size(75, 23);
            this.btnLocation.TabIndex = 5;
            this.btnLocation.Text = "Change...";
            this.btnLocation.UseVisualStyleBackColor = true;
            this.btnLocation.Click += new System.EventHandler(this.Location_Click);
            // 
            // lblSec1
            // 
            this.lblSec1.AutoSize = true;
            this.lblSec1.Location = new System.Drawing.Point(154, 48);
            this.lblSec1.Margin = new Padding(2, 0, 2, 0);
            this.lblSec1.Name = "lblSec1";
            this.lblSec1.Size = new System.Drawing.Size(49, 13);
            this.lblSec1.TabIndex = 9;
            this.lblSec1.Text = "Seconds";
            // 
            // lblDays1
            // 
            this.lblDays1.AutoSize = true;
            this.lblDays1.Location = new System.Drawing.Point(156, 78);
            this.lblDays1.Margin = new Padding(2, 0, 2, 0);
            this.lblDays1.Name = "lblDays1";
            this.lblDays1.Size = new System.Drawing.Size(49, 13);
            this.lblDays1.TabIndex = 10;
            this.lblDays1.Text = "Days";
            // 
            // FormTrends
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(347, 207);
            this.ControlBox = false;
            this.Controls.Add(this.lblDays1);
            this.Controls.Add(this.lblSec1);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.numUpDnStoreTime);
            this.Controls.Add(this.lblStoreTime);
            this.Controls.Add(this.lblStoreLocation);
            this.Controls.Add(this.txtStoreFolder);
            this.Controls.Add(this.cbStorePeriod);
            this.Controls.Add(this.lblStorePeriod);
            this.Controls.Add(this.ckbStore);
            this.Controls.Add(this.btnLocation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(2);
            this.Name = "FormTrends";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Timing Settings";
            this.Load += new System.EventHandler(this.FormTrends_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnStoreTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
