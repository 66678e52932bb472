/*
 * A dialog for editing a Modbus mode together with its serial and TCP network settings. The
 * two-argument constructor copies an RS485Configuration and a NetworkBasicConfig into the controls
 * and skips any stored value the controls cannot hold, so the designer defaults stay in place.
 * After the dialog closes, GetRS485Config and GetNetworkConfig build new objects from the
 * controls. radBtn_CheckedChanged keeps only the group for the chosen mode enabled, and a derived
 * form can call ShowSerialOnly to reduce the dialog to its serial part.
 */
using System;
using ELVOVIO;
using System.Windows.Forms;

namespace ELVOVIO
{
	public class FormModbus: Form
	{
		private System.ComponentModel.IContainer components;
        private RadioButton radBtnSerial;
        private RadioButton radBtnTCP;
        private RadioButton radBtnDisabled;
        private Button buttonCancel;
        private Button buttonOK;
        private System.Windows.Forms.GroupBox grpBoxSerial;
        private System.Windows.Forms.GroupBox grpBoxTCP;
        private ComboBox cmbBoxBaudRate;
        private ComboBox cmbBoxParity;
        private NumericUpDown numUpDnDelay;
        private Label lblReplyDelay;
        private Label lblParity;
        private Label lblBaudRate;
        private NumericUpDown numUpDnAddr;
        private Label lblAddress;
        private Label labelGateway;
        private Label labelMask;
        private Label labelEnterIP;
        private IPBox ipBoxIP;
        private IPBox ipBoxMask;
        private IPBox ipBoxGateway;

		public FormModbus()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        public FormModbus(RS485Configuration RS485Config, NetworkBasicConfig NetworkConfig)
            : this()
		{
            // Enabled encodes the mode as 0 disabled, 1 serial and 2 TCP. Any other value leaves
            // no button checked, which GetRS485Config later reads back as 2.
            radBtnDisabled.Checked = (RS485Config.Enabled == 0);
            radBtnSerial.Checked = (RS485Config.Enabled == 1);
            radBtnTCP.Checked = (RS485Config.Enabled == 2);
            // Sets the group state directly, so it matches the mode even when no radio button
            // changed state and the handler did not run.
            grpBoxSerial.Enabled = radBtnSerial.Checked;

            // The designer limits the address to 1 to 247. A stored address outside that range
            // keeps the default of 1.
            if (RS485Config.RS485Addr >= numUpDnAddr.Minimum & RS485Config.RS485Addr <= numUpDnAddr.Maximum)
            {
                numUpDnAddr.Value = RS485Config.RS485Addr;
            }
            // Baud rate and parity are stored as list indices: baud 0 is 9600 and 1 is 19200;
            // parity 0 is None, 1 Odd and 2 Even.
            if (RS485Config.RS485BaudRate < cmbBoxBaudRate.Items.Count)
            {
                cmbBoxBaudRate.SelectedIndex = RS485Config.RS485BaudRate;
            }
            if (RS485Config.RS485Parity < cmbBoxParity.Items.Count)
            {
                cmbBoxParity.SelectedIndex = RS485Config.RS485Parity;
            }
            // The reply delay must lie in 2 to 10, or the designer default of 5 remains.
            if (RS485Config.ReplyDelay >= numUpDnDelay.Minimum && RS485Config.ReplyDelay <= numUpDnDelay.Maximum)
            {
                numUpDnDelay.Value = RS485Config.ReplyDelay;
            }

            grpBoxTCP.Enabled = radBtnTCP.Checked;
            ipBoxIP.IP = NetworkConfig.IPAddress;
            ipBoxMask.IP = NetworkConfig.Mask;
            ipBoxGateway.IP = NetworkConfig.Gateway;
        }

        public RS485Configuration GetRS485Config()
        {
            RS485Configuration RS485Config = new RS485Configuration();
            // Writes the mode back as 0, 1 or 2, treating TCP as the case where neither Disabled
            // nor Serial is checked.
            RS485Config.Enabled = (radBtnDisabled.Checked ? (byte)0 : (radBtnSerial.Checked ? (byte)1 : (byte)2));
            RS485Config.RS485Addr = (byte)numUpDnAddr.Value;
            RS485Config.RS485BaudRate = (byte)cmbBoxBaudRate.SelectedIndex;
            RS485Config.RS485Parity = (byte)cmbBoxParity.SelectedIndex;
            RS485Config.ReplyDelay = (byte)numUpDnDelay.Value;

            return RS485Config;
        }

        public NetworkBasicConfig GetNetworkConfig()
        {
            NetworkBasicConfig NetworkConfig = new NetworkBasicConfig();
            NetworkConfig.IPAddress = ipBoxIP.IP;
            NetworkConfig.Mask = ipBoxMask.IP;
            NetworkConfig.Gateway = ipBoxGateway.IP;

            return NetworkConfig;
        }

        /// <summary>
        /// Serial (RS-485) only, for FormRS485: the TCP choice and group are hidden. Modbus cannot
        /// be disabled over the Modbus link itself, and baud rate and parity are settable only
        /// from FULL_MODBUS_SUPPORT firmware on.
        /// </summary>
        protected void ShowSerialOnly(bool modbusLink, bool fullModbusSupport)
        {
            radBtnTCP.Visible = grpBoxTCP.Visible = false;
            // Moves Disabled into the slot left by the hidden TCP button.
            radBtnDisabled.Location = radBtnTCP.Location;
            radBtnDisabled.Enabled = !modbusLink;
            cmbBoxBaudRate.Enabled = cmbBoxParity.Enabled = fullModbusSupport;
            // The buttons move up to where the TCP group began, and the client height is set to
            // end 12 pixels below OK.
            buttonOK.Top = buttonCancel.Top = grpBoxTCP.Top;
            ClientSize = new System.Drawing.Size(ClientSize.Width, buttonOK.Bottom + 12);
        }

        /// <summary>
        /// Attached to the CheckedChanged event of all three radio buttons. With Disabled chosen,
        /// both groups are disabled.
        /// </summary>
        private void radBtn_CheckedChanged(object sender, EventArgs e)
        {
            grpBoxSerial.Enabled = radBtnSerial.Checked;
            grpBoxTCP.Enabled = radBtnTCP.Checked;
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormModbus));
            this.radBtnSerial = new System.Windows.Forms.RadioButton();
            this.radBtnTCP = new System.Windows.Forms.RadioButton();
            this.radBtnDisabled = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.grpBoxSerial = new System.Windows.Forms.GroupBox();
            this.cmbBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.cmbBoxParity = new System.Windows.Forms.ComboBox();
            this.numUpDnDelay = new System.Windows.Forms.NumericUpDown();
            this.lblReplyDelay = new System.Windows.Forms.Label();
            this.lblParity = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.numUpDnAddr = new System.Windows.Forms.NumericUpDown();
            this.lblAddress = new System.Windows.Forms.Label();
            this.grpBoxTCP = new System.Windows.Forms.GroupBox();
            this.labelGateway = new System.Windows.Forms.Label();
            this.ipBoxGateway = new IPBox();
            this.ipBoxMask = new IPBox();
            this.labelMask = new System.Windows.Forms.Label();
            this.labelEnterIP = new System.Windows.Forms.Label();
            this.ipBoxIP = new IPBox();
            this.grpBoxSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnAddr)).BeginInit();
            this.grpBoxTCP.SuspendLayout();
            this.SuspendLayout();
            // 
            // radBtnSerial
            // 
            this.radBtnSerial.AutoSize = true;
            this.radBtnSerial.Location = new System.Drawing.Point(12, 13);
            this.radBtnSerial.Name = "radBtnSerial";
            this.radBtnSerial.Size = new System.Drawing.Size(51, 17);
            this.radBtnSerial.TabIndex = 0;
            this.radBtnSerial.TabStop = true;
            this.radBtnSerial.Text = "Serial";
            this.radBtnSerial.UseVisualStyleBackColor = true;
            this.radBtnSerial.CheckedChanged += new System.EventHandler(this.radBtn_CheckedChanged);
            // 
            // radBtnTCP
            // 
            this.radBtnTCP.AutoSize = true;
            this.radBtnTCP.Location = new System.Drawing.Point(112, 13);
            this.radBtnTCP.Name = "radBtnTCP";
            this.radBtnTCP.Size = new System.Drawing.Size(46, 17);
            this.radBtnTCP.TabIndex = 1;
            this.radBtnTCP.TabStop = true;
            this.radBtnTCP.Text = "TCP";
            this.radBtnTCP.UseVisualStyleBackColor = true;
            this.radBtnTCP.CheckedChanged += new System.EventHandler(this.radBtn_CheckedChanged);
            // 
            // radBtnDisabled
            // 
            this.radBtnDisabled.AutoSize = true;
            this.radBtnDisabled.Location = new System.Drawing.Point(207, 13);
            this.radBtnDisabled.Name = "radBtnDisabled";
            this.radBtnDisabled.Size = new System.Drawing.Size(66, 17);
            this.radBtnDisabled.TabIndex = 2;
            this.radBtnDisabled.TabStop = true;
            this.radBtnDisabled.Text = "Disabled";
            this.radBtnDisabled.UseVisualStyleBackColor = true;
            this.radBtnDisabled.CheckedChanged += new System.EventHandler(this.radBtn_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(218, 378);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(56, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(12, 379);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(56, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // grpBoxSerial
            // 
            this.grpBoxSerial.Controls.Add(this.cmbBoxBaudRate);
            this.grpBoxSerial.Controls.Add(this.cmbBoxParity);
            this.grpBoxSerial.Controls.Add(this.numUpDnDelay);
            this.grpBoxSerial.Controls.Add(this.lblReplyDelay);
            this.grpBoxSerial.Controls.Add(this.lblParity);
            this.grpBoxSerial.Controls.Add(this.lblBaudRate);
            this.grpBoxSerial.Controls.Add(this.numUpDnAddr);
            this.grpBoxSerial.Controls.Add(this.lblAddress);
            this.grpBoxSerial.Location = new System.Drawing.Point(12, 46);
            this.grpBoxSerial.Name = "grpBoxSerial";
            this.grpBoxSerial.Size = new System.Drawing.Size(262, 164);
            this.grpBoxSerial.TabIndex = 5;
            this.grpBoxSerial.TabStop = false;
            this.grpBoxSerial.Text = "Serial";
            // 
            // cmbBoxBaudRate
            // 
            this.cmbBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxBaudRate.FormattingEnabled = true;
            this.cmbBoxBaudRate.Items.AddRange(new object[] {
            "9600",
            "19200"});
            this.cmbBoxBaudRate.Location = new System.Drawing.Point(176, 59);
            this.cmbBoxBaudRate.Margin = new System.Windows.Forms.Padding(2);
            this.cmbBoxBaudRate.Name = "cmbBoxBaudRate";
            this.cmbBoxBaudRate.Size = new System.Drawing.Size(62, 21);
            this.cmbBoxBaudRate.TabIndex = 21;
            // 
            // cmbBoxParity
            // 
            this.cmbBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxParity.FormattingEnabled = true;
            this.cmbBoxParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even"});
            this.cmbBoxParity.Location = new System.Drawing.Point(176, 92);
            this.cmbBoxParity.Margin = new System.Windows.Forms.Padding(2);
            this.cmbBoxParity.Name = "cmbBoxParity";
            this.cmbBoxParity.Size = new System.Drawing.Size(62, 21);
            this.cmbBoxParity.TabIndex = 20;
            // 
            // numUpDnDelay
            // 
            this.numUpDnDelay.Location = new System.Drawing.Point(176, 127);
            this.numUpDnDelay.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDnDelay.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numUpDnDelay.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numUpDnDelay.Name = "numUpDnDelay";
            this.numUpDnDelay.Size = new System.Drawing.Size(62, 20);
            this.numUpDnDelay.TabIndex = 19;
            this.numUpDnDelay.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblReplyDelay
            // 
            this.lblReplyDelay.AutoSize = true;
            this.lblReplyDelay.Location = new System.Drawing.Point(14, 129);
            this.lblReplyDelay.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblReplyDelay.Name = "lblReplyDelay";
            this.lblReplyDelay.Size = new System.Drawing.Size(64, 13);
            this.lblReplyDelay.TabIndex = 18;
            this.lblReplyDelay.Text = "Reply Delay";
            // 
            // lblParity
            // 
            this.lblParity.AutoSize = true;
            this.lblParity.Location = new System.Drawing.Point(14, 95);
            this.lblParity.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new System.Drawing.Size(33, 13);
            this.lblParity.TabIndex = 17;
            this.lblParity.Text = "Parity";
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(14, 62);
            this.lblBaudRate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(58, 13);
            this.lblBaudRate.TabIndex = 16;
            this.lblBaudRate.Text = "Baud Rate";
            // 
            // numUpDnAddr
            // 
            this.numUpDnAddr.Location = new System.Drawing.Point(176, 27);
            this.numUpDnAddr.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDnAddr.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.numUpDnAddr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDnAddr.Name = "numUpDnAddr";
            this.numUpDnAddr.Size = new System.Drawing.Size(62, 20);
            this.numUpDnAddr.TabIndex = 15;
            this.numUpDnAddr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(14, 29);
            this.lblAddress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.TabIndex = 14;
            this.lblAddress.Text = "Address";
            // 
            // grpBoxTCP
            // 
            this.grpBoxTCP.Controls.Add(this.labelGateway);
            this.grpBoxTCP.Controls.Add(this.ipBoxGateway);
            this.grpBoxTCP.Controls.Add(this.ipBoxMask);
            this.grpBoxTCP.Controls.Add(this.labelMask);
            this.grpBoxTCP.Controls.Add(this.labelEnterIP);
            this.grpBoxTCP.Controls.Add(this.ipBoxIP);
            this.grpBoxTCP.Location = new System.Drawing.Point(12, 226);
            this.grpBoxTCP.Name = "grpBoxTCP";
            this.grpBoxTCP.Size = new System.Drawing.Size(262, 138);
            this.grpBoxTCP.TabIndex = 6;
            this.grpBoxTCP.TabStop = false;
            this.grpBoxTCP.Text = "TCP";
            // 
            // labelGateway
            // 
            this.labelGateway.AutoSize = true;
            this.labelGateway.Location = new System.Drawing.Point(14, 103);
            this.labelGateway.Name = "labelGateway";
            this.labelGateway.Size = new System.Drawing.Size(86, 13);
            this.labelGateway.TabIndex = 17;
            this.labelGateway.Text = "Default Gateway";
            // 
            // ipBoxGateway
            // 
            this.ipBoxGateway.Location = new System.Drawing.Point(118, 100);
            this.ipBoxGateway.Name = "ipBoxGateway";
            this.ipBoxGateway.Size = new System.Drawing.Size(120, 20);
            this.ipBoxGateway.TabIndex = 16;
            // 
            // ipBoxMask
            // 
            this.ipBoxMask.Location = new System.Drawing.Point(118, 64);
            this.ipBoxMask.Name = "ipBoxMask";
            this.ipBoxMask.Size = new System.Drawing.Size(120, 20);
            this.ipBoxMask.TabIndex = 15;
            // 
            // labelMask
            // 
            this.labelMask.AutoSize = true;
            this.labelMask.Location = new System.Drawing.Point(14, 67);
            this.labelMask.Name = "labelMask";
            this.labelMask.Size = new System.Drawing.Size(70, 13);
            this.labelMask.TabIndex = 14;
            this.labelMask.Text = "Subnet Mask";
            // 
            // labelEnterIP
            // 
            this.labelEnterIP.AutoSize = true;
            this.labelEnterIP.Location = new System.Drawing.Point(14, 31);
            this.labelEnterIP.Name = "labelEnterIP";
            this.labelEnterIP.Size = new System.Drawing.Size(58, 13);
            this.labelEnterIP.TabIndex = 13;
            this.labelEnterIP.Text = "IP Address";
            // 
            // ipBoxIP
            // 
            this.ipBoxIP.Location = new System.Drawing.Point(118, 28);
            this.ipBoxIP.Name = "ipBoxIP";
            this.ipBoxIP.Size = new System.Drawing.Size(120, 20);
            this.ipBoxIP.TabIndex = 12;
            // 
            // FormModbus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(285, 410);
            this.ControlBox = false;
            this.Controls.Add(this.grpBoxTCP);
            this.Controls.Add(this.grpBoxSerial);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.radBtnDisabled);
            this.Controls.Add(this.radBtnTCP);
            this.Controls.Add(this.radBtnSerial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormModbus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MODBUS";
            this.grpBoxSerial.ResumeLayout(false);
            this.grpBoxSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnAddr)).EndInit();
            this.grpBoxTCP.ResumeLayout(false);
            this.grpBoxTCP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

	}
}
