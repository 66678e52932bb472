/*
 * Modal dialog that loads current network settings in its constructor and, after OK, hands them
 * back through its getters in fixed forms: a 0 or 1 DHCP flag, three 32-bit addresses and
 * fixed-length byte fields for domain and host. Unchecking DHCP enables the static address group,
 * and checking it disables the group.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Network adapter setup of the unit: DHCP or a static address, mask and gateway, plus domain
    /// and host name.
    /// </summary>
    public class FormNetworkSetup : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox chkBoxDHCP;
        private GroupBox grpBoxStatic;
        private Label labelEnterIP;
        private IPBox ipBoxIP;
        private Label labelMask;
        private IPBox ipBoxMask;
        private Label labelGateway;
        private IPBox ipBoxGateway;
        private Label labelDomain;
        private TextBox txtBoxDomain;
        private Label labelHost;
        private TextBox txtBoxHost;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// A nonzero dhcp checks DHCP, which disables the static address group.
        /// </summary>
        public FormNetworkSetup(byte dhcp, uint ip, uint mask, uint gateway, string domain, string host)
        {
            InitializeComponent();
            // MaxLength only limits typing, so text passed in longer than this still reaches
            // ToBytes, which cuts it.
            txtBoxDomain.MaxLength = NetworkConfig.DOMAIN_LENGTH;
            txtBoxHost.MaxLength = NetworkConfig.HOST_NAME_LENGTH;

            chkBoxDHCP.Checked = dhcp != 0;
            // Set here too because assigning false to an unchecked box raises no CheckedChanged.
            grpBoxStatic.Enabled = !chkBoxDHCP.Checked;
            ipBoxIP.IP = ip;
            ipBoxMask.IP = mask;
            ipBoxGateway.IP = gateway;
            txtBoxDomain.Text = domain;
            txtBoxHost.Text = host;
        }

        public byte GetDHCP()
        {
            // Any nonzero flag passed in comes back as 1.
            return (byte)(chkBoxDHCP.Checked ? 1 : 0);
        }

        public uint GetIP()
        {
            return ipBoxIP.IP;
        }

        public uint GetMask()
        {
            return ipBoxMask.IP;
        }

        public uint GetGateway()
        {
            return ipBoxGateway.IP;
        }

        /// <summary>
        /// ASCII, NUL-padded to the length the unit stores.
        /// </summary>
        public byte[] GetDomain()
        {
            return ToBytes(txtBoxDomain.Text, NetworkConfig.DOMAIN_LENGTH);
        }

        public byte[] GetHostName()
        {
            return ToBytes(txtBoxHost.Text, NetworkConfig.HOST_NAME_LENGTH);
        }

        private static byte[] ToBytes(string text, int length)
        {
            // The new array is all zeros, so a short name ends in NUL padding: "lab" with a length
            // of 16 gives three ASCII bytes then 13 zeros; a name that fills the length has no
            // terminator.
            byte[] bytes = new byte[length];
            // Characters outside ASCII are encoded as '?' and anything past length is dropped.
            Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, length), bytes, 0);
            return bytes;
        }

        private void chkBoxDHCP_CheckedChanged(object sender, EventArgs e)
        {
            grpBoxStatic.Enabled = !chkBoxDHCP.Checked;
        }

        private void FormNetworkSetup_Load(object sender, EventArgs e)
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
            this.chkBoxDHCP = new System.Windows.Forms.CheckBox();
            this.grpBoxStatic = new System.Windows.Forms.GroupBox();
            this.labelEnterIP = new System.Windows.Forms.Label();
            this.ipBoxIP = new IPBox();
            this.labelMask = new System.Windows.Forms.Label();
            this.ipBoxMask = new IPBox();
            this.labelGateway = new System.Windows.Forms.Label();
            this.ipBoxGateway = new IPBox();
            this.labelDomain = new System.Windows.Forms.Label();
            this.txtBoxDomain = new System.Windows.Forms.TextBox();
            this.labelHost = new System.Windows.Forms.Label();
            this.txtBoxHost = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.grpBoxStatic.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkBoxDHCP
            // 
            this.chkBoxDHCP.AutoSize = true;
            this.chkBoxDHCP.Location = new System.Drawing.Point(12, 13);
            this.chkBoxDHCP.Name = "chkBoxDHCP";
            this.chkBoxDHCP.Size = new System.Drawing.Size(135, 17);
            this.chkBoxDHCP.TabIndex = 0;
            this.chkBoxDHCP.Text = "Obtain address by DHCP";
            this.chkBoxDHCP.UseVisualStyleBackColor = true;
            this.chkBoxDHCP.CheckedChanged += new System.EventHandler(this.chkBoxDHCP_CheckedChanged);
            // 
            // grpBoxStatic
            // 
            this.grpBoxStatic.Controls.Add(this.labelEnterIP);
            this.grpBoxStatic.Controls.Add(this.ipBoxIP);
            this.grpBoxStatic.Controls.Add(this.labelMask);
            this.grpBoxStatic.Controls.Add(this.ipBoxMask);
            this.grpBoxStatic.Controls.Add(this.labelGateway);
            this.grpBoxStatic.Controls.Add(this.ipBoxGateway);
            this.grpBoxStatic.Location = new System.Drawing.Point(12, 40);
            this.grpBoxStatic.Name = "grpBoxStatic";
            this.grpBoxStatic.Size = new System.Drawing.Size(262, 138);
            this.grpBoxStatic.TabIndex = 1;
            this.grpBoxStatic.TabStop = false;
            this.grpBoxStatic.Text = "Static Address";
            // 
            // labelEnterIP
            // 
            this.labelEnterIP.AutoSize = true;
            this.labelEnterIP.Location = new System.Drawing.Point(14, 31);
            this.labelEnterIP.Name = "labelEnterIP";
            this.labelEnterIP.Size = new System.Drawing.Size(58, 13);
            this.labelEnterIP.TabIndex = 0;
            this.labelEnterIP.Text = "IP Address";
            // 
            // ipBoxIP
            // 
            this.ipBoxIP.Location = new System.Drawing.Point(118, 28);
            this.ipBoxIP.Name = "ipBoxIP";
            this.ipBoxIP.Size = new System.Drawing.Size(120, 20);
            this.ipBoxIP.TabIndex = 1;
            // 
            // labelMask
            // 
            this.labelMask.AutoSize = true;
            this.labelMask.Location = new System.Drawing.Point(14, 67);
            this.labelMask.Name = "labelMask";
            this.labelMask.Size = new System.Drawing.Size(70, 13);
            this.labelMask.TabIndex = 2;
            this.labelMask.Text = "Subnet Mask";
            // 
            // ipBoxMask
            // 
            this.ipBoxMask.Location = new System.Drawing.Point(118, 64);
            this.ipBoxMask.Name = "ipBoxMask";
            this.ipBoxMask.Size = new System.Drawing.Size(120, 20);
            this.ipBoxMask.TabIndex = 3;
            // 
            // labelGateway
            // 
            this.labelGateway.AutoSize = true;
            this.labelGateway.Location = new System.Drawing.Point(14, 103);
            this.labelGateway.Name = "labelGateway";
            this.labelGateway.Size = new System.Drawing.Size(86, 13);
            this.labelGateway.TabIndex = 4;
            this.labelGateway.Text = "Default Gateway";
            // 
            // ipBoxGateway
            // 
            this.ipBoxGateway.Location = new System.Drawing.Point(118, 100);
            this.ipBoxGateway.Name = "ipBoxGateway";
            this.ipBoxGateway.Size = new System.Drawing.Size(120, 20);
            this.ipBoxGateway.TabIndex = 5;
            // 
            // labelDomain
            // 
            this.labelDomain.AutoSize = true;
            this.labelDomain.Location = new System.Drawing.Point(26, 195);
            this.labelDomain.Name = "labelDomain";
            this.labelDomain.Size = new System.Drawing.Size(43, 13);
            this.labelDomain.TabIndex = 2;
            this.labelDomain.Text = "Domain";
            // 
            // txtBoxDomain
            // 
            this.txtBoxDomain.Location = new System.Drawing.Point(130, 192);
            this.txtBoxDomain.Name = "txtBoxDomain";
            this.txtBoxDomain.Size = new System.Drawing.Size(120, 20);
            this.txtBoxDomain.TabIndex = 3;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new System.Drawing.Point(26, 227);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new System.Drawing.Size(60, 13);
            this.labelHost.TabIndex = 4;
            this.labelHost.Text = "Host Name";
            // 
            // txtBoxHost
            // 
            this.txtBoxHost.Location = new System.Drawing.Point(130, 224);
            this.txtBoxHost.Name = "txtBoxHost";
            this.txtBoxHost.Size = new System.Drawing.Size(120, 20);
            this.txtBoxHost.TabIndex = 5;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(12, 262);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(198, 262);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormNetworkSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(285, 297);
            this.ControlBox = false;
            this.Controls.Add(this.chkBoxDHCP);
            this.Controls.Add(this.grpBoxStatic);
            this.Controls.Add(this.labelDomain);
            this.Controls.Add(this.txtBoxDomain);
            this.Controls.Add(this.labelHost);
            this.Controls.Add(this.txtBoxHost);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormNetworkSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Network Adapter Setup";
            this.Load += new System.EventHandler(this.FormNetworkSetup_Load);
            this.grpBoxStatic.ResumeLayout(false);
            this.grpBoxStatic.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
