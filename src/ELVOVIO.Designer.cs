namespace ELVOVIO
{
  partial class ELVOVIO
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose (bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose ();
      }
      base.Dispose (disposing);
    }

    private void InitializeComponent ()
    {
      this.grpSettingsSrc = new System.Windows.Forms.GroupBox ();
      this.lblDSettingsSrc = new System.Windows.Forms.Label ();
      this.lblSettingsSrc = new System.Windows.Forms.Label ();
      this.grpTrip = new System.Windows.Forms.GroupBox ();
      this.grpEmpty2 = new System.Windows.Forms.GroupBox ();
      this.grpEmpty1 = new System.Windows.Forms.GroupBox ();
      this.grpUB = new System.Windows.Forms.GroupBox ();
      this.ckBxUBON = new System.Windows.Forms.CheckBox ();
      this.numUpDownUBdelay = new System.Windows.Forms.NumericUpDown ();
      this.numUpDownUBpickup = new System.Windows.Forms.NumericUpDown ();
      this.lblSecsUBDelay = new System.Windows.Forms.Label ();
      this.lblPercUBPickup = new System.Windows.Forms.Label ();
      this.lblUBDelay = new System.Windows.Forms.Label ();
      this.lblUBpickup = new System.Windows.Forms.Label ();
      this.grpQTGF = new System.Windows.Forms.GroupBox ();
      this.ckBxGFQTON = new System.Windows.Forms.CheckBox ();
      this.numUpDownQTGFpickup = new System.Windows.Forms.NumericUpDown ();
      this.lblAmpsQTGFpickup = new System.Windows.Forms.Label ();
      this.lblQTGFpickup = new System.Windows.Forms.Label ();
      this.grpQTinst = new System.Windows.Forms.GroupBox ();
      this.numUpDownQTInst = new System.Windows.Forms.NumericUpDown ();
      this.lblAmpsQtInstPickup = new System.Windows.Forms.Label ();
      this.lblQTinstpickup = new System.Windows.Forms.Label ();
      this.grpInst = new System.Windows.Forms.GroupBox ();
      this.numUpDownInstPickup = new System.Windows.Forms.NumericUpDown ();
      this.lblAmpsInstPickup = new System.Windows.Forms.Label ();
      this.ckBxInstON = new System.Windows.Forms.CheckBox ();
      this.lblInstpickup = new System.Windows.Forms.Label ();
      this.grpGF = new System.Windows.Forms.GroupBox ();
      this.ckBxGFI2T = new System.Windows.Forms.CheckBox ();
      this.ckBxGFON = new System.Windows.Forms.CheckBox ();
      this.numUpDownGFpickup = new System.Windows.Forms.NumericUpDown ();
      this.lblSecsGfDelay = new System.Windows.Forms.Label ();
      this.lblAmpsGfPickup = new System.Windows.Forms.Label ();
      this.lblGFdelay = new System.Windows.Forms.Label ();
      this.lblGFpickup = new System.Windows.Forms.Label ();
      this.cBoxGFdelay = new System.Windows.Forms.ComboBox ();
      this.grpST = new System.Windows.Forms.GroupBox ();
      this.numUpDownSTpickup = new System.Windows.Forms.NumericUpDown ();
      this.ckBxSTON = new System.Windows.Forms.CheckBox ();
      this.lblSecsStDelay = new System.Windows.Forms.Label ();
      this.lblAmpsStPickup = new System.Windows.Forms.Label ();
      this.lblSTdelay = new System.Windows.Forms.Label ();
      this.lblSTpickup = new System.Windows.Forms.Label ();
      this.cBoxSTdelay = new System.Windows.Forms.ComboBox ();
      this.ckBxSTI2T = new System.Windows.Forms.CheckBox ();
      this.grpLT = new System.Windows.Forms.GroupBox ();
      this.ckBxLTON = new System.Windows.Forms.CheckBox ();
      this.ckBxLTThermMem = new System.Windows.Forms.CheckBox ();
      this.numUpDownLTdelay = new System.Windows.Forms.NumericUpDown ();
      this.numUpDownLTpickup = new System.Windows.Forms.NumericUpDown ();
      this.lblSecsLtDelay = new System.Windows.Forms.Label ();
      this.lblAmpsLtPickup = new System.Windows.Forms.Label ();
      this.lblLTDelay = new System.Windows.Forms.Label ();
      this.lblLTpickup = new System.Windows.Forms.Label ();
      this.grpSysSet = new System.Windows.Forms.GroupBox ();
      this.grpType = new System.Windows.Forms.GroupBox ();
      this.txtCT = new System.Windows.Forms.TextBox ();
      this.lblampsCT = new System.Windows.Forms.Label ();
      this.lblCTrating = new System.Windows.Forms.Label ();
      this.grpReadings = new System.Windows.Forms.GroupBox ();
      this.grpEmpty3 = new System.Windows.Forms.GroupBox ();
      this.grpAlarms2 = new System.Windows.Forms.GroupBox ();
      this.lstViewAlarms2 = new System.Windows.Forms.ListView ();
      this.Alarms = new System.Windows.Forms.ColumnHeader ();
      this.grpAlarms1 = new System.Windows.Forms.GroupBox ();
      this.btnRstAlarms = new System.Windows.Forms.Button ();
      this.lstViewAlarms = new System.Windows.Forms.ListView ();
      this.Alarm = new System.Windows.Forms.ColumnHeader ();
      this.grpStatus = new System.Windows.Forms.GroupBox ();
      this.lstViewStatus = new System.Windows.Forms.ListView ();
      this.Status = new System.Windows.Forms.ColumnHeader ();
      this.grpPower = new System.Windows.Forms.GroupBox ();
      this.segPwrAppar = new System.Windows.Forms.TextBox ();
      this.segPwrReal = new System.Windows.Forms.TextBox ();
      this.lblPwrApparent = new System.Windows.Forms.Label ();
      this.lblPwrReal = new System.Windows.Forms.Label ();
      this.grpEnergy = new System.Windows.Forms.GroupBox ();
      this.segEnergyReal = new System.Windows.Forms.TextBox ();
      this.btnRstEnergy = new System.Windows.Forms.Button ();
      this.lblEngrReal = new System.Windows.Forms.Label ();
      this.grpCurrents = new System.Windows.Forms.GroupBox ();
      this.segIgf = new System.Windows.Forms.TextBox ();
      this.lblIGroundFault = new System.Windows.Forms.Label ();
      this.segUn = new System.Windows.Forms.TextBox ();
      this.segIc = new System.Windows.Forms.TextBox ();
      this.segIb = new System.Windows.Forms.TextBox ();
      this.segIa = new System.Windows.Forms.TextBox ();
      this.lblIa = new System.Windows.Forms.Label ();
      this.lblIb = new System.Windows.Forms.Label ();
      this.lblUnbalance = new System.Windows.Forms.Label ();
      this.lblIc = new System.Windows.Forms.Label ();
      this.grpVoltages = new System.Windows.Forms.GroupBox ();
      this.segVc = new System.Windows.Forms.TextBox ();
      this.segVb = new System.Windows.Forms.TextBox ();
      this.segVa = new System.Windows.Forms.TextBox ();
      this.lblVc = new System.Windows.Forms.Label ();
      this.lblVb = new System.Windows.Forms.Label ();
      this.lblVa = new System.Windows.Forms.Label ();
      this.grpTripHist = new System.Windows.Forms.GroupBox ();
      this.grpTripData = new System.Windows.Forms.GroupBox ();
      this.lblDTripUnbalance = new System.Windows.Forms.Label ();
      this.lblTripUnbalance = new System.Windows.Forms.Label ();
      this.lblDGFault = new System.Windows.Forms.Label ();
      this.lblGFault = new System.Windows.Forms.Label ();
      this.lblDPhaseC = new System.Windows.Forms.Label ();
      this.lblPhaseC = new System.Windows.Forms.Label ();
      this.lblDPhaseB = new System.Windows.Forms.Label ();
      this.lblPhaseB = new System.Windows.Forms.Label ();
      this.lblDPhaseA = new System.Windows.Forms.Label ();
      this.lblPhaseA = new System.Windows.Forms.Label ();
      this.lblDTripType = new System.Windows.Forms.Label ();
      this.lblTripType = new System.Windows.Forms.Label ();
      this.grpTripTallies = new System.Windows.Forms.GroupBox ();
      this.lstViewTrips = new System.Windows.Forms.ListView ();
      this.TripType = new System.Windows.Forms.ColumnHeader ();
      this.TripCount = new System.Windows.Forms.ColumnHeader ();
      this.lblDTotalTripCount = new System.Windows.Forms.Label ();
      this.lblTotalTripCount = new System.Windows.Forms.Label ();
      this.grpBoxClear = new System.Windows.Forms.GroupBox ();
      this.btnClrTripHist = new System.Windows.Forms.Button ();
      this.grpSettingsSrc.SuspendLayout ();
      this.grpTrip.SuspendLayout ();
      this.grpUB.SuspendLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownUBdelay)).BeginInit ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownUBpickup)).BeginInit ();
      this.grpQTGF.SuspendLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownQTGFpickup)).BeginInit ();
      this.grpQTinst.SuspendLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownQTInst)).BeginInit ();
      this.grpInst.SuspendLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownInstPickup)).BeginInit ();
      this.grpGF.SuspendLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownGFpickup)).BeginInit ();
      this.grpST.SuspendLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownSTpickup)).BeginInit ();
      this.grpLT.SuspendLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownLTdelay)).BeginInit ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownLTpickup)).BeginInit ();
      this.grpSysSet.SuspendLayout ();
      this.grpType.SuspendLayout ();
      this.grpReadings.SuspendLayout ();
      this.grpAlarms2.SuspendLayout ();
      this.grpAlarms1.SuspendLayout ();
      this.grpStatus.SuspendLayout ();
      this.grpPower.SuspendLayout ();
      this.grpEnergy.SuspendLayout ();
      this.grpCurrents.SuspendLayout ();
      this.grpVoltages.SuspendLayout ();
      this.grpTripHist.SuspendLayout ();
      this.grpTripData.SuspendLayout ();
      this.grpTripTallies.SuspendLayout ();
      this.grpBoxClear.SuspendLayout ();
      this.SuspendLayout ();
      // 
      // grpSettingsSrc
      // 
      this.grpSettingsSrc.BackColor = System.Drawing.Color.AliceBlue;
      this.grpSettingsSrc.Controls.Add (this.lblDSettingsSrc);
      this.grpSettingsSrc.Controls.Add (this.lblSettingsSrc);
      this.grpSettingsSrc.Location = new System.Drawing.Point (7, 2);
      this.grpSettingsSrc.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpSettingsSrc.Name = "grpSettingsSrc";
      this.grpSettingsSrc.Padding = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpSettingsSrc.Size = new System.Drawing.Size (1153, 34);
      this.grpSettingsSrc.TabIndex = 35;
      this.grpSettingsSrc.TabStop = false;
      // 
      // lblDSettingsSrc
      // 
      this.lblDSettingsSrc.AutoSize = true;
      this.lblDSettingsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblDSettingsSrc.Location = new System.Drawing.Point (577, 12);
      this.lblDSettingsSrc.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblDSettingsSrc.Name = "lblDSettingsSrc";
      this.lblDSettingsSrc.Size = new System.Drawing.Size (19, 13);
      this.lblDSettingsSrc.TabIndex = 11;
      this.lblDSettingsSrc.Text = "----";
      // 
      // lblSettingsSrc
      // 
      this.lblSettingsSrc.AutoSize = true;
      this.lblSettingsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblSettingsSrc.Location = new System.Drawing.Point (475, 12);
      this.lblSettingsSrc.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblSettingsSrc.Name = "lblSettingsSrc";
      this.lblSettingsSrc.Size = new System.Drawing.Size (59, 13);
      this.lblSettingsSrc.TabIndex = 10;
      this.lblSettingsSrc.Text = "Data From:";
      // 
      // grpTrip
      // 
      this.grpTrip.BackColor = System.Drawing.Color.FromArgb (250, 250, 255);
      this.grpTrip.Controls.Add (this.grpEmpty2);
      this.grpTrip.Controls.Add (this.grpEmpty1);
      this.grpTrip.Controls.Add (this.grpUB);
      this.grpTrip.Controls.Add (this.grpQTGF);
      this.grpTrip.Controls.Add (this.grpQTinst);
      this.grpTrip.Controls.Add (this.grpInst);
      this.grpTrip.Controls.Add (this.grpGF);
      this.grpTrip.Controls.Add (this.grpST);
      this.grpTrip.Controls.Add (this.grpLT);
      this.grpTrip.Location = new System.Drawing.Point (549, 135);
      this.grpTrip.Margin = new System.Windows.Forms.Padding (4);
      this.grpTrip.Name = "grpTrip";
      this.grpTrip.Padding = new System.Windows.Forms.Padding (4);
      this.grpTrip.Size = new System.Drawing.Size (401, 458);
      this.grpTrip.TabIndex = 32;
      this.grpTrip.TabStop = false;
      this.grpTrip.Text = "Trip Settings";
      // 
      // grpEmpty2
      // 
      this.grpEmpty2.BackColor = System.Drawing.Color.AliceBlue;
      this.grpEmpty2.Location = new System.Drawing.Point (140, 398);
      this.grpEmpty2.Name = "grpEmpty2";
      this.grpEmpty2.Size = new System.Drawing.Size (125, 51);
      this.grpEmpty2.TabIndex = 24;
      this.grpEmpty2.TabStop = false;
      // 
      // grpEmpty1
      // 
      this.grpEmpty1.BackColor = System.Drawing.Color.AliceBlue;
      this.grpEmpty1.Location = new System.Drawing.Point (271, 348);
      this.grpEmpty1.Name = "grpEmpty1";
      this.grpEmpty1.Size = new System.Drawing.Size (125, 101);
      this.grpEmpty1.TabIndex = 23;
      this.grpEmpty1.TabStop = false;
      // 
      // grpUB
      // 
      this.grpUB.BackColor = System.Drawing.Color.AliceBlue;
      this.grpUB.Controls.Add (this.ckBxUBON);
      this.grpUB.Controls.Add (this.numUpDownUBdelay);
      this.grpUB.Controls.Add (this.numUpDownUBpickup);
      this.grpUB.Controls.Add (this.lblSecsUBDelay);
      this.grpUB.Controls.Add (this.lblPercUBPickup);
      this.grpUB.Controls.Add (this.lblUBDelay);
      this.grpUB.Controls.Add (this.lblUBpickup);
      this.grpUB.Location = new System.Drawing.Point (140, 226);
      this.grpUB.Name = "grpUB";
      this.grpUB.Size = new System.Drawing.Size (125, 166);
      this.grpUB.TabIndex = 6;
      this.grpUB.TabStop = false;
      this.grpUB.Text = "Phase Unbalance";
      // 
      // ckBxUBON
      // 
      this.ckBxUBON.AutoSize = true;
      this.ckBxUBON.BackColor = System.Drawing.Color.Transparent;
      this.ckBxUBON.Checked = true;
      this.ckBxUBON.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ckBxUBON.Location = new System.Drawing.Point (7, 31);
      this.ckBxUBON.Name = "ckBxUBON";
      this.ckBxUBON.Size = new System.Drawing.Size (111, 17);
      this.ckBxUBON.TabIndex = 9;
      this.ckBxUBON.Text = "Phase Unbalance";
      this.ckBxUBON.UseVisualStyleBackColor = false;
      this.ckBxUBON.CheckedChanged += new System.EventHandler (this.ckBxUBON_CheckedChanged);
      // 
      // numUpDownUBdelay
      // 
      this.numUpDownUBdelay.DecimalPlaces = 1;
      this.numUpDownUBdelay.Location = new System.Drawing.Point (7, 132);
      this.numUpDownUBdelay.Margin = new System.Windows.Forms.Padding (2);
      this.numUpDownUBdelay.Name = "numUpDownUBdelay";
      this.numUpDownUBdelay.Size = new System.Drawing.Size (84, 20);
      this.numUpDownUBdelay.TabIndex = 7;
      this.numUpDownUBdelay.ValueChanged += new System.EventHandler (this.numUpDown_ValueChanged);
      // 
      // numUpDownUBpickup
      // 
      this.numUpDownUBpickup.DecimalPlaces = 1;
      this.numUpDownUBpickup.Location = new System.Drawing.Point (6, 83);
      this.numUpDownUBpickup.Margin = new System.Windows.Forms.Padding (2);
      this.numUpDownUBpickup.Name = "numUpDownUBpickup";
      this.numUpDownUBpickup.Size = new System.Drawing.Size (84, 20);
      this.numUpDownUBpickup.TabIndex = 6;
      this.numUpDownUBpickup.ValueChanged += new System.EventHandler (this.numUpDownUBpickup_ValueChanged);
      // 
      // lblSecsUBDelay
      // 
      this.lblSecsUBDelay.AutoSize = true;
      this.lblSecsUBDelay.Location = new System.Drawing.Point (95, 134);
      this.lblSecsUBDelay.Name = "lblSecsUBDelay";
      this.lblSecsUBDelay.Size = new System.Drawing.Size (26, 13);
      this.lblSecsUBDelay.TabIndex = 5;
      this.lblSecsUBDelay.Text = "Sec";
      // 
      // lblPercUBPickup
      // 
      this.lblPercUBPickup.AutoSize = true;
      this.lblPercUBPickup.Location = new System.Drawing.Point (93, 85);
      this.lblPercUBPickup.Name = "lblPercUBPickup";
      this.lblPercUBPickup.Size = new System.Drawing.Size (14, 13);
      this.lblPercUBPickup.TabIndex = 2;
      this.lblPercUBPickup.Text = "%";
      // 
      // lblUBDelay
      // 
      this.lblUBDelay.AutoSize = true;
      this.lblUBDelay.Location = new System.Drawing.Point (4, 110);
      this.lblUBDelay.Name = "lblUBDelay";
      this.lblUBDelay.Size = new System.Drawing.Size (52, 13);
      this.lblUBDelay.TabIndex = 3;
      this.lblUBDelay.Text = "UB Delay";
      // 
      // lblUBpickup
      // 
      this.lblUBpickup.AutoSize = true;
      this.lblUBpickup.Location = new System.Drawing.Point (3, 59);
      this.lblUBpickup.Name = "lblUBpickup";
      this.lblUBpickup.Size = new System.Drawing.Size (58, 13);
      this.lblUBpickup.TabIndex = 0;
      this.lblUBpickup.Text = "UB Pickup";
      // 
      // grpQTGF
      // 
      this.grpQTGF.BackColor = System.Drawing.Color.AliceBlue;
      this.grpQTGF.Controls.Add (this.ckBxGFQTON);
      this.grpQTGF.Controls.Add (this.numUpDownQTGFpickup);
      this.grpQTGF.Controls.Add (this.lblAmpsQTGFpickup);
      this.grpQTGF.Controls.Add (this.lblQTGFpickup);
      this.grpQTGF.Location = new System.Drawing.Point (269, 226);
      this.grpQTGF.Name = "grpQTGF";
      this.grpQTGF.Size = new System.Drawing.Size (125, 118);
      this.grpQTGF.TabIndex = 0;
      this.grpQTGF.TabStop = false;
      this.grpQTGF.Text = "Quick Trip GF";
      // 
      // ckBxGFQTON
      // 
      this.ckBxGFQTON.AutoSize = true;
      this.ckBxGFQTON.BackColor = System.Drawing.Color.Transparent;
      this.ckBxGFQTON.Checked = true;
      this.ckBxGFQTON.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ckBxGFQTON.Location = new System.Drawing.Point (9, 31);
      this.ckBxGFQTON.Name = "ckBxGFQTON";
      this.ckBxGFQTON.Size = new System.Drawing.Size (92, 17);
      this.ckBxGFQTON.TabIndex = 19;
      this.ckBxGFQTON.Text = "Quick Trip GF";
      this.ckBxGFQTON.UseVisualStyleBackColor = false;
      this.ckBxGFQTON.CheckedChanged += new System.EventHandler (this.ckBxGFQTON_CheckedChanged);
      // 
      // numUpDownQTGFpickup
      // 
      this.numUpDownQTGFpickup.Location = new System.Drawing.Point (9, 83);
      this.numUpDownQTGFpickup.Margin = new System.Windows.Forms.Padding (2);
      this.numUpDownQTGFpickup.Name = "numUpDownQTGFpickup";
      this.numUpDownQTGFpickup.Size = new System.Drawing.Size (87, 20);
      this.numUpDownQTGFpickup.TabIndex = 13;
      this.numUpDownQTGFpickup.ValueChanged += new System.EventHandler (this.numUpDown_ValueChanged);
      // 
      // lblAmpsQTGFpickup
      // 
      this.lblAmpsQTGFpickup.AutoSize = true;
      this.lblAmpsQTGFpickup.Location = new System.Drawing.Point (97, 86);
      this.lblAmpsQTGFpickup.Name = "lblAmpsQTGFpickup";
      this.lblAmpsQTGFpickup.Size = new System.Drawing.Size (14, 13);
      this.lblAmpsQTGFpickup.TabIndex = 3;
      this.lblAmpsQTGFpickup.Text = "A";
      // 
      // lblQTGFpickup
      // 
      this.lblQTGFpickup.AutoSize = true;
      this.lblQTGFpickup.Location = new System.Drawing.Point (6, 59);
      this.lblQTGFpickup.Name = "lblQTGFpickup";
      this.lblQTGFpickup.Size = new System.Drawing.Size (75, 13);
      this.lblQTGFpickup.TabIndex = 1;
      this.lblQTGFpickup.Text = "QT GF Pickup";
      // 
      // grpQTinst
      // 
      this.grpQTinst.BackColor = System.Drawing.Color.AliceBlue;
      this.grpQTinst.Controls.Add (this.numUpDownQTInst);
      this.grpQTinst.Controls.Add (this.lblAmpsQtInstPickup);
      this.grpQTinst.Controls.Add (this.lblQTinstpickup);
      this.grpQTinst.Location = new System.Drawing.Point (11, 343);
      this.grpQTinst.Name = "grpQTinst";
      this.grpQTinst.Size = new System.Drawing.Size (122, 106);
      this.grpQTinst.TabIndex = 5;
      this.grpQTinst.TabStop = false;
      this.grpQTinst.Text = "Quick Trip Inst";
      // 
      // numUpDownQTInst
      // 
      this.numUpDownQTInst.Location = new System.Drawing.Point (7, 69);
      this.numUpDownQTInst.Margin = new System.Windows.Forms.Padding (2);
      this.numUpDownQTInst.Name = "numUpDownQTInst";
      this.numUpDownQTInst.Size = new System.Drawing.Size (84, 20);
      this.numUpDownQTInst.TabIndex = 13;
      this.numUpDownQTInst.ValueChanged += new System.EventHandler (this.numUpDown_ValueChanged);
      // 
      // lblAmpsQtInstPickup
      // 
      this.lblAmpsQtInstPickup.AutoSize = true;
      this.lblAmpsQtInstPickup.Location = new System.Drawing.Point (93, 70);
      this.lblAmpsQtInstPickup.Name = "lblAmpsQtInstPickup";
      this.lblAmpsQtInstPickup.Size = new System.Drawing.Size (14, 13);
      this.lblAmpsQtInstPickup.TabIndex = 2;
      this.lblAmpsQtInstPickup.Text = "A";
      // 
      // lblQTinstpickup
      // 
      this.lblQTinstpickup.AutoSize = true;
      this.lblQTinstpickup.Location = new System.Drawing.Point (6, 45);
      this.lblQTinstpickup.Name = "lblQTinstpickup";
      this.lblQTinstpickup.Size = new System.Drawing.Size (78, 13);
      this.lblQTinstpickup.TabIndex = 0;
      this.lblQTinstpickup.Text = "QT Inst Pickup";
      // 
      // grpInst
      // 
      this.grpInst.BackColor = System.Drawing.Color.AliceBlue;
      this.grpInst.Controls.Add (this.numUpDownInstPickup);
      this.grpInst.Controls.Add (this.lblAmpsInstPickup);
      this.grpInst.Controls.Add (this.ckBxInstON);
      this.grpInst.Controls.Add (this.lblInstpickup);
      this.grpInst.Location = new System.Drawing.Point (9, 226);
      this.grpInst.Name = "grpInst";
      this.grpInst.Size = new System.Drawing.Size (125, 111);
      this.grpInst.TabIndex = 3;
      this.grpInst.TabStop = false;
      this.grpInst.Text = "Instantaneous Trip";
      // 
      // numUpDownInstPickup
      // 
      this.numUpDownInstPickup.Location = new System.Drawing.Point (8, 83);
      this.numUpDownInstPickup.Margin = new System.Windows.Forms.Padding (2);
      this.numUpDownInstPickup.Name = "numUpDownInstPickup";
      this.numUpDownInstPickup.Size = new System.Drawing.Size (84, 20);
      this.numUpDownInstPickup.TabIndex = 12;
      this.numUpDownInstPickup.ValueChanged += new System.EventHandler (this.numUpDownInstPickup_ValueChanged);
      // 
      // lblAmpsInstPickup
      // 
      this.lblAmpsInstPickup.AutoSize = true;
      this.lblAmpsInstPickup.Location = new System.Drawing.Point (97, 85);
      this.lblAmpsInstPickup.Name = "lblAmpsInstPickup";
      this.lblAmpsInstPickup.Size = new System.Drawing.Size (14, 13);
      this.lblAmpsInstPickup.TabIndex = 3;
      this.lblAmpsInstPickup.Text = "A";
      // 
      // ckBxInstON
      // 
      this.ckBxInstON.AutoSize = true;
      this.ckBxInstON.BackColor = System.Drawing.Color.Transparent;
      this.ckBxInstON.Checked = true;
      this.ckBxInstON.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ckBxInstON.Location = new System.Drawing.Point (9, 31);
      this.ckBxInstON.Name = "ckBxInstON";
      this.ckBxInstON.Size = new System.Drawing.Size (93, 17);
      this.ckBxInstON.TabIndex = 0;
      this.ckBxInstON.Text = "Instantaneous";
      this.ckBxInstON.UseVisualStyleBackColor = false;
      this.ckBxInstON.CheckedChanged += new System.EventHandler (this.ckBxInstON_CheckedChanged);
      // 
      // lblInstpickup
      // 
      this.lblInstpickup.AutoSize = true;
      this.lblInstpickup.Location = new System.Drawing.Point (6, 59);
      this.lblInstpickup.Name = "lblInstpickup";
      this.lblInstpickup.Size = new System.Drawing.Size (60, 13);
      this.lblInstpickup.TabIndex = 1;
      this.lblInstpickup.Text = "Inst Pickup";
      // 
      // grpGF
      // 
      this.grpGF.BackColor = System.Drawing.Color.AliceBlue;
      this.grpGF.Controls.Add (this.ckBxGFI2T);
      this.grpGF.Controls.Add (this.ckBxGFON);
      this.grpGF.Controls.Add (this.numUpDownGFpickup);
      this.grpGF.Controls.Add (this.lblSecsGfDelay);
      this.grpGF.Controls.Add (this.lblAmpsGfPickup);
      this.grpGF.Controls.Add (this.lblGFdelay);
      this.grpGF.Controls.Add (this.lblGFpickup);
      this.grpGF.Controls.Add (this.cBoxGFdelay);
      this.grpGF.Location = new System.Drawing.Point (271, 25);
      this.grpGF.Name = "grpGF";
      this.grpGF.Size = new System.Drawing.Size (125, 195);
      this.grpGF.TabIndex = 2;
      this.grpGF.TabStop = false;
      this.grpGF.Text = "Ground Fault Trip";
      // 
      // ckBxGFI2T
      // 
      this.ckBxGFI2T.AutoSize = true;
      this.ckBxGFI2T.BackColor = System.Drawing.Color.Transparent;
      this.ckBxGFI2T.Location = new System.Drawing.Point (7, 164);
      this.ckBxGFI2T.Name = "ckBxGFI2T";
      this.ckBxGFI2T.Size = new System.Drawing.Size (87, 17);
      this.ckBxGFI2T.TabIndex = 19;
      this.ckBxGFI2T.Text = "GF I²T Ramp";
      this.ckBxGFI2T.UseVisualStyleBackColor = false;
      // 
      // ckBxGFON
      // 
      this.ckBxGFON.AutoSize = true;
      this.ckBxGFON.BackColor = System.Drawing.Color.Transparent;
      this.ckBxGFON.Checked = true;
      this.ckBxGFON.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ckBxGFON.Location = new System.Drawing.Point (9, 28);
      this.ckBxGFON.Name = "ckBxGFON";
      this.ckBxGFON.Size = new System.Drawing.Size (87, 17);
      this.ckBxGFON.TabIndex = 18;
      this.ckBxGFON.Text = "Ground Fault";
      this.ckBxGFON.UseVisualStyleBackColor = false;
      // 
      // numUpDownGFpickup
      // 
      this.numUpDownGFpickup.Location = new System.Drawing.Point (7, 77);
      this.numUpDownGFpickup.Margin = new System.Windows.Forms.Padding (2);
      this.numUpDownGFpickup.Name = "numUpDownGFpickup";
      this.numUpDownGFpickup.Size = new System.Drawing.Size (87, 20);
      this.numUpDownGFpickup.TabIndex = 12;
      this.numUpDownGFpickup.ValueChanged += new System.EventHandler (this.numUpDown_ValueChanged);
      // 
      // lblSecsGfDelay
      // 
      this.lblSecsGfDelay.AutoSize = true;
      this.lblSecsGfDelay.Location = new System.Drawing.Point (97, 134);
      this.lblSecsGfDelay.Name = "lblSecsGfDelay";
      this.lblSecsGfDelay.Size = new System.Drawing.Size (26, 13);
      this.lblSecsGfDelay.TabIndex = 8;
      this.lblSecsGfDelay.Text = "Sec";
      // 
      // lblAmpsGfPickup
      // 
      this.lblAmpsGfPickup.AutoSize = true;
      this.lblAmpsGfPickup.Location = new System.Drawing.Point (97, 81);
      this.lblAmpsGfPickup.Name = "lblAmpsGfPickup";
      this.lblAmpsGfPickup.Size = new System.Drawing.Size (14, 13);
      this.lblAmpsGfPickup.TabIndex = 4;
      this.lblAmpsGfPickup.Text = "A";
      // 
      // lblGFdelay
      // 
      this.lblGFdelay.AutoSize = true;
      this.lblGFdelay.Location = new System.Drawing.Point (7, 111);
      this.lblGFdelay.Name = "lblGFdelay";
      this.lblGFdelay.Size = new System.Drawing.Size (51, 13);
      this.lblGFdelay.TabIndex = 6;
      this.lblGFdelay.Text = "GF Delay";
      // 
      // lblGFpickup
      // 
      this.lblGFpickup.AutoSize = true;
      this.lblGFpickup.Location = new System.Drawing.Point (6, 59);
      this.lblGFpickup.Name = "lblGFpickup";
      this.lblGFpickup.Size = new System.Drawing.Size (57, 13);
      this.lblGFpickup.TabIndex = 2;
      this.lblGFpickup.Text = "GF Pickup";
      // 
      // cBoxGFdelay
      // 
      this.cBoxGFdelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cBoxGFdelay.FormattingEnabled = true;
      this.cBoxGFdelay.Location = new System.Drawing.Point (7, 131);
      this.cBoxGFdelay.Name = "cBoxGFdelay";
      this.cBoxGFdelay.Size = new System.Drawing.Size (85, 21);
      this.cBoxGFdelay.TabIndex = 7;
      this.cBoxGFdelay.SelectedIndexChanged += new System.EventHandler (this.controlValueChanged);
      // 
      // grpST
      // 
      this.grpST.BackColor = System.Drawing.Color.AliceBlue;
      this.grpST.Controls.Add (this.numUpDownSTpickup);
      this.grpST.Controls.Add (this.ckBxSTON);
      this.grpST.Controls.Add (this.lblSecsStDelay);
      this.grpST.Controls.Add (this.lblAmpsStPickup);
      this.grpST.Controls.Add (this.lblSTdelay);
      this.grpST.Controls.Add (this.lblSTpickup);
      this.grpST.Controls.Add (this.cBoxSTdelay);
      this.grpST.Controls.Add (this.ckBxSTI2T);
      this.grpST.Location = new System.Drawing.Point (140, 25);
      this.grpST.Name = "grpST";
      this.grpST.Size = new System.Drawing.Size (125, 195);
      this.grpST.TabIndex = 1;
      this.grpST.TabStop = false;
      this.grpST.Text = "Short Time Trip";
      // 
      // numUpDownSTpickup
      // 
      this.numUpDownSTpickup.Location = new System.Drawing.Point (5, 77);
      this.numUpDownSTpickup.Margin = new System.Windows.Forms.Padding (2);
      this.numUpDownSTpickup.Name = "numUpDownSTpickup";
      this.numUpDownSTpickup.Size = new System.Drawing.Size (84, 20);
      this.numUpDownSTpickup.TabIndex = 11;
      this.numUpDownSTpickup.ValueChanged += new System.EventHandler (this.numUpDownSTpickup_ValueChanged);
      // 
      // ckBxSTON
      // 
      this.ckBxSTON.AutoSize = true;
      this.ckBxSTON.BackColor = System.Drawing.Color.Transparent;
      this.ckBxSTON.Checked = true;
      this.ckBxSTON.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ckBxSTON.Location = new System.Drawing.Point (6, 28);
      this.ckBxSTON.Name = "ckBxSTON";
      this.ckBxSTON.Size = new System.Drawing.Size (77, 17);
      this.ckBxSTON.TabIndex = 10;
      this.ckBxSTON.Text = "Short Time";
      this.ckBxSTON.UseVisualStyleBackColor = false;
      this.ckBxSTON.CheckedChanged += new System.EventHandler (this.ckBxSTON_CheckedChanged);
      // 
      // lblSecsStDelay
      // 
      this.lblSecsStDelay.AutoSize = true;
      this.lblSecsStDelay.Location = new System.Drawing.Point (93, 134);
      this.lblSecsStDelay.Name = "lblSecsStDelay";
      this.lblSecsStDelay.Size = new System.Drawing.Size (26, 13);
      this.lblSecsStDelay.TabIndex = 6;
      this.lblSecsStDelay.Text = "Sec";
      // 
      // lblAmpsStPickup
      // 
      this.lblAmpsStPickup.AutoSize = true;
      this.lblAmpsStPickup.Location = new System.Drawing.Point (93, 81);
      this.lblAmpsStPickup.Name = "lblAmpsStPickup";
      this.lblAmpsStPickup.Size = new System.Drawing.Size (14, 13);
      this.lblAmpsStPickup.TabIndex = 2;
      this.lblAmpsStPickup.Text = "A";
      // 
      // lblSTdelay
      // 
      this.lblSTdelay.AutoSize = true;
      this.lblSTdelay.Location = new System.Drawing.Point (4, 110);
      this.lblSTdelay.Name = "lblSTdelay";
      this.lblSTdelay.Size = new System.Drawing.Size (51, 13);
      this.lblSTdelay.TabIndex = 4;
      this.lblSTdelay.Text = "ST Delay";
      // 
      // lblSTpickup
      // 
      this.lblSTpickup.AutoSize = true;
      this.lblSTpickup.Location = new System.Drawing.Point (3, 59);
      this.lblSTpickup.Name = "lblSTpickup";
      this.lblSTpickup.Size = new System.Drawing.Size (57, 13);
      this.lblSTpickup.TabIndex = 0;
      this.lblSTpickup.Text = "ST Pickup";
      // 
      // cBoxSTdelay
      // 
      this.cBoxSTdelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cBoxSTdelay.FormattingEnabled = true;
      this.cBoxSTdelay.Location = new System.Drawing.Point (5, 131);
      this.cBoxSTdelay.Name = "cBoxSTdelay";
      this.cBoxSTdelay.Size = new System.Drawing.Size (84, 21);
      this.cBoxSTdelay.TabIndex = 5;
      this.cBoxSTdelay.SelectedIndexChanged += new System.EventHandler (this.controlValueChanged);
      // 
      // ckBxSTI2T
      // 
      this.ckBxSTI2T.AutoSize = true;
      this.ckBxSTI2T.BackColor = System.Drawing.Color.Transparent;
      this.ckBxSTI2T.Location = new System.Drawing.Point (6, 164);
      this.ckBxSTI2T.Name = "ckBxSTI2T";
      this.ckBxSTI2T.Size = new System.Drawing.Size (87, 17);
      this.ckBxSTI2T.TabIndex = 3;
      this.ckBxSTI2T.Text = "ST I²T Ramp";
      this.ckBxSTI2T.UseVisualStyleBackColor = false;
      this.ckBxSTI2T.CheckedChanged += new System.EventHandler (this.ckBxSTI2T_CheckedChanged);
      // 
      // grpLT
      // 
      this.grpLT.BackColor = System.Drawing.Color.AliceBlue;
      this.grpLT.Controls.Add (this.ckBxLTON);
      this.grpLT.Controls.Add (this.ckBxLTThermMem);
      this.grpLT.Controls.Add (this.numUpDownLTdelay);
      this.grpLT.Controls.Add (this.numUpDownLTpickup);
      this.grpLT.Controls.Add (this.lblSecsLtDelay);
      this.grpLT.Controls.Add (this.lblAmpsLtPickup);
      this.grpLT.Controls.Add (this.lblLTDelay);
      this.grpLT.Controls.Add (this.lblLTpickup);
      this.grpLT.Location = new System.Drawing.Point (9, 25);
      this.grpLT.Name = "grpLT";
      this.grpLT.Size = new System.Drawing.Size (125, 195);
      this.grpLT.TabIndex = 0;
      this.grpLT.TabStop = false;
      this.grpLT.Text = "Long Time Trip";
      // 
      // ckBxLTON
      // 
      this.ckBxLTON.AutoSize = true;
      this.ckBxLTON.BackColor = System.Drawing.Color.Transparent;
      this.ckBxLTON.Checked = true;
      this.ckBxLTON.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ckBxLTON.Enabled = false;
      this.ckBxLTON.Location = new System.Drawing.Point (9, 28);
      this.ckBxLTON.Name = "ckBxLTON";
      this.ckBxLTON.Size = new System.Drawing.Size (76, 17);
      this.ckBxLTON.TabIndex = 9;
      this.ckBxLTON.Text = "Long Time";
      this.ckBxLTON.UseVisualStyleBackColor = false;
      // 
      // ckBxLTThermMem
      // 
      this.ckBxLTThermMem.AutoSize = true;
      this.ckBxLTThermMem.BackColor = System.Drawing.Color.Transparent;
      this.ckBxLTThermMem.Location = new System.Drawing.Point (9, 164);
      this.ckBxLTThermMem.Name = "ckBxLTThermMem";
      this.ckBxLTThermMem.Size = new System.Drawing.Size (104, 17);
      this.ckBxLTThermMem.TabIndex = 8;
      this.ckBxLTThermMem.Text = "Thermal Memory";
      this.ckBxLTThermMem.UseVisualStyleBackColor = false;
      this.ckBxLTThermMem.CheckedChanged += new System.EventHandler (this.controlValueChanged);
      // 
      // numUpDownLTdelay
      // 
      this.numUpDownLTdelay.DecimalPlaces = 1;
      this.numUpDownLTdelay.Location = new System.Drawing.Point (8, 132);
      this.numUpDownLTdelay.Margin = new System.Windows.Forms.Padding (2);
      this.numUpDownLTdelay.Name = "numUpDownLTdelay";
      this.numUpDownLTdelay.Size = new System.Drawing.Size (84, 20);
      this.numUpDownLTdelay.TabIndex = 7;
      this.numUpDownLTdelay.ValueChanged += new System.EventHandler (this.numUpDown_ValueChanged);
      // 
      // numUpDownLTpickup
      // 
      this.numUpDownLTpickup.DecimalPlaces = 1;
      this.numUpDownLTpickup.Location = new System.Drawing.Point (8, 77);
      this.numUpDownLTpickup.Margin = new System.Windows.Forms.Padding (2);
      this.numUpDownLTpickup.Name = "numUpDownLTpickup";
      this.numUpDownLTpickup.Size = new System.Drawing.Size (84, 20);
      this.numUpDownLTpickup.TabIndex = 6;
      this.numUpDownLTpickup.ValueChanged += new System.EventHandler (this.numUpDownLTpickup_ValueChanged);
      // 
      // lblSecsLtDelay
      // 
      this.lblSecsLtDelay.AutoSize = true;
      this.lblSecsLtDelay.Location = new System.Drawing.Point (95, 134);
      this.lblSecsLtDelay.Name = "lblSecsLtDelay";
      this.lblSecsLtDelay.Size = new System.Drawing.Size (26, 13);
      this.lblSecsLtDelay.TabIndex = 5;
      this.lblSecsLtDelay.Text = "Sec";
      // 
      // lblAmpsLtPickup
      // 
      this.lblAmpsLtPickup.AutoSize = true;
      this.lblAmpsLtPickup.Location = new System.Drawing.Point (95, 81);
      this.lblAmpsLtPickup.Name = "lblAmpsLtPickup";
      this.lblAmpsLtPickup.Size = new System.Drawing.Size (14, 13);
      this.lblAmpsLtPickup.TabIndex = 2;
      this.lblAmpsLtPickup.Text = "A";
      // 
      // lblLTDelay
      // 
      this.lblLTDelay.AutoSize = true;
      this.lblLTDelay.Location = new System.Drawing.Point (4, 110);
      this.lblLTDelay.Name = "lblLTDelay";
      this.lblLTDelay.Size = new System.Drawing.Size (50, 13);
      this.lblLTDelay.TabIndex = 3;
      this.lblLTDelay.Text = "LT Delay";
      // 
      // lblLTpickup
      // 
      this.lblLTpickup.AutoSize = true;
      this.lblLTpickup.Location = new System.Drawing.Point (6, 59);
      this.lblLTpickup.Name = "lblLTpickup";
      this.lblLTpickup.Size = new System.Drawing.Size (56, 13);
      this.lblLTpickup.TabIndex = 0;
      this.lblLTpickup.Text = "LT Pickup";
      // 
      // grpSysSet
      // 
      this.grpSysSet.BackColor = System.Drawing.Color.FromArgb (250, 250, 255);
      this.grpSysSet.Controls.Add (this.grpType);
      this.grpSysSet.Location = new System.Drawing.Point (549, 43);
      this.grpSysSet.Margin = new System.Windows.Forms.Padding (4);
      this.grpSysSet.Name = "grpSysSet";
      this.grpSysSet.Padding = new System.Windows.Forms.Padding (4);
      this.grpSysSet.Size = new System.Drawing.Size (401, 90);
      this.grpSysSet.TabIndex = 31;
      this.grpSysSet.TabStop = false;
      this.grpSysSet.Text = "System Settings";
      // 
      // grpType
      // 
      this.grpType.BackColor = System.Drawing.Color.AliceBlue;
      this.grpType.Controls.Add (this.txtCT);
      this.grpType.Controls.Add (this.lblampsCT);
      this.grpType.Controls.Add (this.lblCTrating);
      this.grpType.Location = new System.Drawing.Point (11, 22);
      this.grpType.Name = "grpType";
      this.grpType.Size = new System.Drawing.Size (384, 61);
      this.grpType.TabIndex = 16;
      this.grpType.TabStop = false;
      this.grpType.Text = "Must match actual tap on breaker";
      // 
      // txtCT
      // 
      this.txtCT.Location = new System.Drawing.Point (60, 28);
      this.txtCT.Name = "txtCT";
      this.txtCT.ReadOnly = true;
      this.txtCT.Size = new System.Drawing.Size (51, 20);
      this.txtCT.TabIndex = 14;
      this.txtCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblampsCT
      // 
      this.lblampsCT.AutoSize = true;
      this.lblampsCT.Location = new System.Drawing.Point (117, 29);
      this.lblampsCT.Name = "lblampsCT";
      this.lblampsCT.Size = new System.Drawing.Size (14, 13);
      this.lblampsCT.TabIndex = 5;
      this.lblampsCT.Text = "A";
      // 
      // lblCTrating
      // 
      this.lblCTrating.AutoSize = true;
      this.lblCTrating.Location = new System.Drawing.Point (8, 29);
      this.lblCTrating.Name = "lblCTrating";
      this.lblCTrating.Size = new System.Drawing.Size (43, 13);
      this.lblCTrating.TabIndex = 3;
      this.lblCTrating.Text = "CT Tap";
      // 
      // grpReadings
      // 
      this.grpReadings.BackColor = System.Drawing.Color.FromArgb (250, 250, 255);
      this.grpReadings.Controls.Add (this.grpEmpty3);
      this.grpReadings.Controls.Add (this.grpAlarms2);
      this.grpReadings.Controls.Add (this.grpAlarms1);
      this.grpReadings.Controls.Add (this.grpStatus);
      this.grpReadings.Controls.Add (this.grpPower);
      this.grpReadings.Controls.Add (this.grpEnergy);
      this.grpReadings.Controls.Add (this.grpCurrents);
      this.grpReadings.Controls.Add (this.grpVoltages);
      this.grpReadings.Location = new System.Drawing.Point (7, 43);
      this.grpReadings.Margin = new System.Windows.Forms.Padding (4);
      this.grpReadings.Name = "grpReadings";
      this.grpReadings.Padding = new System.Windows.Forms.Padding (4);
      this.grpReadings.Size = new System.Drawing.Size (534, 550);
      this.grpReadings.TabIndex = 36;
      this.grpReadings.TabStop = false;
      this.grpReadings.Text = "Readings";
      // 
      // grpEmpty3
      // 
      this.grpEmpty3.BackColor = System.Drawing.Color.AliceBlue;
      this.grpEmpty3.Location = new System.Drawing.Point (7, 458);
      this.grpEmpty3.Name = "grpEmpty3";
      this.grpEmpty3.Size = new System.Drawing.Size (186, 83);
      this.grpEmpty3.TabIndex = 45;
      this.grpEmpty3.TabStop = false;
      // 
      // grpAlarms2
      // 
      this.grpAlarms2.BackColor = System.Drawing.Color.AliceBlue;
      this.grpAlarms2.Controls.Add (this.lstViewAlarms2);
      this.grpAlarms2.Location = new System.Drawing.Point (201, 458);
      this.grpAlarms2.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpAlarms2.Name = "grpAlarms2";
      this.grpAlarms2.Padding = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpAlarms2.Size = new System.Drawing.Size (320, 83);
      this.grpAlarms2.TabIndex = 44;
      this.grpAlarms2.TabStop = false;
      this.grpAlarms2.Text = "Alarm Group 2";
      // 
      // lstViewAlarms2
      // 
      this.lstViewAlarms2.AutoArrange = false;
      this.lstViewAlarms2.BackColor = System.Drawing.SystemColors.Window;
      this.lstViewAlarms2.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] { this.Alarms });
      this.lstViewAlarms2.ForeColor = System.Drawing.Color.Red;
      this.lstViewAlarms2.FullRowSelect = true;
      this.lstViewAlarms2.GridLines = true;
      this.lstViewAlarms2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lstViewAlarms2.Location = new System.Drawing.Point (9, 21);
      this.lstViewAlarms2.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.lstViewAlarms2.MultiSelect = false;
      this.lstViewAlarms2.Name = "lstViewAlarms2";
      this.lstViewAlarms2.Size = new System.Drawing.Size (299, 56);
      this.lstViewAlarms2.TabIndex = 16;
      this.lstViewAlarms2.UseCompatibleStateImageBehavior = false;
      this.lstViewAlarms2.View = System.Windows.Forms.View.Details;
      // 
      // Alarms
      // 
      this.Alarms.Text = "";
      this.Alarms.Width = 249;
      // 
      // grpAlarms1
      // 
      this.grpAlarms1.BackColor = System.Drawing.Color.AliceBlue;
      this.grpAlarms1.Controls.Add (this.btnRstAlarms);
      this.grpAlarms1.Controls.Add (this.lstViewAlarms);
      this.grpAlarms1.Location = new System.Drawing.Point (201, 290);
      this.grpAlarms1.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpAlarms1.Name = "grpAlarms1";
      this.grpAlarms1.Padding = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpAlarms1.Size = new System.Drawing.Size (320, 163);
      this.grpAlarms1.TabIndex = 43;
      this.grpAlarms1.TabStop = false;
      this.grpAlarms1.Text = "Alarm Group 1";
      // 
      // btnRstAlarms
      // 
      this.btnRstAlarms.Location = new System.Drawing.Point (227, 122);
      this.btnRstAlarms.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.btnRstAlarms.Name = "btnRstAlarms";
      this.btnRstAlarms.Size = new System.Drawing.Size (81, 34);
      this.btnRstAlarms.TabIndex = 17;
      this.btnRstAlarms.Text = "Reset";
      this.btnRstAlarms.UseVisualStyleBackColor = true;
      this.btnRstAlarms.Click += new System.EventHandler (this.btnRstAlarms_Click);
      // 
      // lstViewAlarms
      // 
      this.lstViewAlarms.AutoArrange = false;
      this.lstViewAlarms.BackColor = System.Drawing.SystemColors.Window;
      this.lstViewAlarms.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] { this.Alarm });
      this.lstViewAlarms.ForeColor = System.Drawing.Color.Red;
      this.lstViewAlarms.FullRowSelect = true;
      this.lstViewAlarms.GridLines = true;
      this.lstViewAlarms.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lstViewAlarms.Location = new System.Drawing.Point (9, 21);
      this.lstViewAlarms.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.lstViewAlarms.MultiSelect = false;
      this.lstViewAlarms.Name = "lstViewAlarms";
      this.lstViewAlarms.Size = new System.Drawing.Size (299, 96);
      this.lstViewAlarms.TabIndex = 16;
      this.lstViewAlarms.UseCompatibleStateImageBehavior = false;
      this.lstViewAlarms.View = System.Windows.Forms.View.Details;
      // 
      // Alarm
      // 
      this.Alarm.Text = "";
      this.Alarm.Width = 249;
      // 
      // grpStatus
      // 
      this.grpStatus.BackColor = System.Drawing.Color.AliceBlue;
      this.grpStatus.Controls.Add (this.lstViewStatus);
      this.grpStatus.Location = new System.Drawing.Point (199, 182);
      this.grpStatus.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpStatus.Name = "grpStatus";
      this.grpStatus.Padding = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpStatus.Size = new System.Drawing.Size (322, 104);
      this.grpStatus.TabIndex = 42;
      this.grpStatus.TabStop = false;
      this.grpStatus.Text = "Status";
      // 
      // lstViewStatus
      // 
      this.lstViewStatus.AutoArrange = false;
      this.lstViewStatus.BackColor = System.Drawing.SystemColors.Window;
      this.lstViewStatus.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] { this.Status });
      this.lstViewStatus.ForeColor = System.Drawing.Color.Black;
      this.lstViewStatus.FullRowSelect = true;
      this.lstViewStatus.GridLines = true;
      this.lstViewStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lstViewStatus.Location = new System.Drawing.Point (9, 21);
      this.lstViewStatus.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.lstViewStatus.MultiSelect = false;
      this.lstViewStatus.Name = "lstViewStatus";
      this.lstViewStatus.Size = new System.Drawing.Size (299, 75);
      this.lstViewStatus.TabIndex = 16;
      this.lstViewStatus.UseCompatibleStateImageBehavior = false;
      this.lstViewStatus.View = System.Windows.Forms.View.Details;
      // 
      // Status
      // 
      this.Status.Text = "";
      this.Status.Width = 249;
      // 
      // grpPower
      // 
      this.grpPower.BackColor = System.Drawing.Color.AliceBlue;
      this.grpPower.Controls.Add (this.segPwrAppar);
      this.grpPower.Controls.Add (this.segPwrReal);
      this.grpPower.Controls.Add (this.lblPwrApparent);
      this.grpPower.Controls.Add (this.lblPwrReal);
      this.grpPower.Location = new System.Drawing.Point (199, 87);
      this.grpPower.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpPower.Name = "grpPower";
      this.grpPower.Padding = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpPower.Size = new System.Drawing.Size (322, 91);
      this.grpPower.TabIndex = 39;
      this.grpPower.TabStop = false;
      this.grpPower.Text = "Power";
      // 
      // segPwrAppar
      // 
      this.segPwrAppar.Location = new System.Drawing.Point (90, 59);
      this.segPwrAppar.Name = "segPwrAppar";
      this.segPwrAppar.ReadOnly = true;
      this.segPwrAppar.Size = new System.Drawing.Size (140, 20);
      this.segPwrAppar.TabIndex = 25;
      this.segPwrAppar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // segPwrReal
      // 
      this.segPwrReal.Location = new System.Drawing.Point (90, 17);
      this.segPwrReal.Name = "segPwrReal";
      this.segPwrReal.ReadOnly = true;
      this.segPwrReal.Size = new System.Drawing.Size (140, 20);
      this.segPwrReal.TabIndex = 24;
      this.segPwrReal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblPwrApparent
      // 
      this.lblPwrApparent.AutoSize = true;
      this.lblPwrApparent.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblPwrApparent.Location = new System.Drawing.Point (17, 62);
      this.lblPwrApparent.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblPwrApparent.Name = "lblPwrApparent";
      this.lblPwrApparent.Size = new System.Drawing.Size (31, 13);
      this.lblPwrApparent.TabIndex = 8;
      this.lblPwrApparent.Text = "KVA:";
      // 
      // lblPwrReal
      // 
      this.lblPwrReal.AutoSize = true;
      this.lblPwrReal.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblPwrReal.Location = new System.Drawing.Point (20, 23);
      this.lblPwrReal.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblPwrReal.Name = "lblPwrReal";
      this.lblPwrReal.Size = new System.Drawing.Size (28, 13);
      this.lblPwrReal.TabIndex = 6;
      this.lblPwrReal.Text = "KW:";
      // 
      // grpEnergy
      // 
      this.grpEnergy.BackColor = System.Drawing.Color.AliceBlue;
      this.grpEnergy.Controls.Add (this.segEnergyReal);
      this.grpEnergy.Controls.Add (this.btnRstEnergy);
      this.grpEnergy.Controls.Add (this.lblEngrReal);
      this.grpEnergy.Location = new System.Drawing.Point (199, 28);
      this.grpEnergy.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpEnergy.Name = "grpEnergy";
      this.grpEnergy.Padding = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpEnergy.Size = new System.Drawing.Size (322, 56);
      this.grpEnergy.TabIndex = 38;
      this.grpEnergy.TabStop = false;
      this.grpEnergy.Text = "Energy";
      // 
      // segEnergyReal
      // 
      this.segEnergyReal.Location = new System.Drawing.Point (90, 20);
      this.segEnergyReal.Name = "segEnergyReal";
      this.segEnergyReal.ReadOnly = true;
      this.segEnergyReal.Size = new System.Drawing.Size (140, 20);
      this.segEnergyReal.TabIndex = 22;
      this.segEnergyReal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btnRstEnergy
      // 
      this.btnRstEnergy.Location = new System.Drawing.Point (235, 12);
      this.btnRstEnergy.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.btnRstEnergy.Name = "btnRstEnergy";
      this.btnRstEnergy.Size = new System.Drawing.Size (81, 34);
      this.btnRstEnergy.TabIndex = 12;
      this.btnRstEnergy.Text = "Reset";
      this.btnRstEnergy.UseVisualStyleBackColor = true;
      this.btnRstEnergy.Click += new System.EventHandler (this.btnRstEnergy_Click);
      // 
      // lblEngrReal
      // 
      this.lblEngrReal.AutoSize = true;
      this.lblEngrReal.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblEngrReal.Location = new System.Drawing.Point (17, 23);
      this.lblEngrReal.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblEngrReal.Name = "lblEngrReal";
      this.lblEngrReal.Size = new System.Drawing.Size (39, 13);
      this.lblEngrReal.TabIndex = 6;
      this.lblEngrReal.Text = "KWHr:";
      // 
      // grpCurrents
      // 
      this.grpCurrents.BackColor = System.Drawing.Color.AliceBlue;
      this.grpCurrents.Controls.Add (this.segIgf);
      this.grpCurrents.Controls.Add (this.lblIGroundFault);
      this.grpCurrents.Controls.Add (this.segUn);
      this.grpCurrents.Controls.Add (this.segIc);
      this.grpCurrents.Controls.Add (this.segIb);
      this.grpCurrents.Controls.Add (this.segIa);
      this.grpCurrents.Controls.Add (this.lblIa);
      this.grpCurrents.Controls.Add (this.lblIb);
      this.grpCurrents.Controls.Add (this.lblUnbalance);
      this.grpCurrents.Controls.Add (this.lblIc);
      this.grpCurrents.Location = new System.Drawing.Point (7, 180);
      this.grpCurrents.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpCurrents.Name = "grpCurrents";
      this.grpCurrents.Padding = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpCurrents.Size = new System.Drawing.Size (186, 273);
      this.grpCurrents.TabIndex = 37;
      this.grpCurrents.TabStop = false;
      this.grpCurrents.Text = "RMS Currents";
      // 
      // segIgf
      // 
      this.segIgf.Location = new System.Drawing.Point (96, 180);
      this.segIgf.Name = "segIgf";
      this.segIgf.ReadOnly = true;
      this.segIgf.Size = new System.Drawing.Size (80, 20);
      this.segIgf.TabIndex = 28;
      this.segIgf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblIGroundFault
      // 
      this.lblIGroundFault.AutoSize = true;
      this.lblIGroundFault.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblIGroundFault.Location = new System.Drawing.Point (15, 183);
      this.lblIGroundFault.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblIGroundFault.Name = "lblIGroundFault";
      this.lblIGroundFault.Size = new System.Drawing.Size (71, 13);
      this.lblIGroundFault.TabIndex = 27;
      this.lblIGroundFault.Text = "Ground Fault:";
      // 
      // segUn
      // 
      this.segUn.Location = new System.Drawing.Point (96, 232);
      this.segUn.Name = "segUn";
      this.segUn.ReadOnly = true;
      this.segUn.Size = new System.Drawing.Size (80, 20);
      this.segUn.TabIndex = 26;
      this.segUn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // segIc
      // 
      this.segIc.Location = new System.Drawing.Point (96, 128);
      this.segIc.Name = "segIc";
      this.segIc.ReadOnly = true;
      this.segIc.Size = new System.Drawing.Size (80, 20);
      this.segIc.TabIndex = 25;
      this.segIc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // segIb
      // 
      this.segIb.Location = new System.Drawing.Point (96, 76);
      this.segIb.Name = "segIb";
      this.segIb.ReadOnly = true;
      this.segIb.Size = new System.Drawing.Size (80, 20);
      this.segIb.TabIndex = 24;
      this.segIb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // segIa
      // 
      this.segIa.Location = new System.Drawing.Point (96, 24);
      this.segIa.Name = "segIa";
      this.segIa.ReadOnly = true;
      this.segIa.Size = new System.Drawing.Size (80, 20);
      this.segIa.TabIndex = 23;
      this.segIa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblIa
      // 
      this.lblIa.AutoSize = true;
      this.lblIa.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblIa.Location = new System.Drawing.Point (15, 27);
      this.lblIa.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblIa.Name = "lblIa";
      this.lblIa.Size = new System.Drawing.Size (50, 13);
      this.lblIa.TabIndex = 6;
      this.lblIa.Text = "Phase A:";
      // 
      // lblIb
      // 
      this.lblIb.AutoSize = true;
      this.lblIb.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblIb.Location = new System.Drawing.Point (15, 79);
      this.lblIb.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblIb.Name = "lblIb";
      this.lblIb.Size = new System.Drawing.Size (50, 13);
      this.lblIb.TabIndex = 8;
      this.lblIb.Text = "Phase B:";
      // 
      // lblUnbalance
      // 
      this.lblUnbalance.AutoSize = true;
      this.lblUnbalance.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblUnbalance.Location = new System.Drawing.Point (15, 235);
      this.lblUnbalance.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblUnbalance.Name = "lblUnbalance";
      this.lblUnbalance.Size = new System.Drawing.Size (62, 13);
      this.lblUnbalance.TabIndex = 12;
      this.lblUnbalance.Text = "Unbalance:";
      // 
      // lblIc
      // 
      this.lblIc.AutoSize = true;
      this.lblIc.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblIc.Location = new System.Drawing.Point (15, 131);
      this.lblIc.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblIc.Name = "lblIc";
      this.lblIc.Size = new System.Drawing.Size (50, 13);
      this.lblIc.TabIndex = 10;
      this.lblIc.Text = "Phase C:";
      // 
      // grpVoltages
      // 
      this.grpVoltages.BackColor = System.Drawing.Color.AliceBlue;
      this.grpVoltages.Controls.Add (this.segVc);
      this.grpVoltages.Controls.Add (this.segVb);
      this.grpVoltages.Controls.Add (this.segVa);
      this.grpVoltages.Controls.Add (this.lblVc);
      this.grpVoltages.Controls.Add (this.lblVb);
      this.grpVoltages.Controls.Add (this.lblVa);
      this.grpVoltages.Location = new System.Drawing.Point (7, 22);
      this.grpVoltages.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpVoltages.Name = "grpVoltages";
      this.grpVoltages.Padding = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpVoltages.Size = new System.Drawing.Size (186, 154);
      this.grpVoltages.TabIndex = 36;
      this.grpVoltages.TabStop = false;
      this.grpVoltages.Text = "RMS Voltages";
      // 
      // segVc
      // 
      this.segVc.Location = new System.Drawing.Point (96, 120);
      this.segVc.Name = "segVc";
      this.segVc.ReadOnly = true;
      this.segVc.Size = new System.Drawing.Size (80, 20);
      this.segVc.TabIndex = 23;
      this.segVc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // segVb
      // 
      this.segVb.Location = new System.Drawing.Point (96, 72);
      this.segVb.Name = "segVb";
      this.segVb.ReadOnly = true;
      this.segVb.Size = new System.Drawing.Size (80, 20);
      this.segVb.TabIndex = 22;
      this.segVb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // segVa
      // 
      this.segVa.Location = new System.Drawing.Point (96, 24);
      this.segVa.Name = "segVa";
      this.segVa.ReadOnly = true;
      this.segVa.Size = new System.Drawing.Size (80, 20);
      this.segVa.TabIndex = 21;
      this.segVa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblVc
      // 
      this.lblVc.AutoSize = true;
      this.lblVc.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblVc.Location = new System.Drawing.Point (17, 124);
      this.lblVc.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblVc.Name = "lblVc";
      this.lblVc.Size = new System.Drawing.Size (31, 13);
      this.lblVc.TabIndex = 16;
      this.lblVc.Text = "--------";
      // 
      // lblVb
      // 
      this.lblVb.AutoSize = true;
      this.lblVb.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblVb.Location = new System.Drawing.Point (17, 75);
      this.lblVb.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblVb.Name = "lblVb";
      this.lblVb.Size = new System.Drawing.Size (31, 13);
      this.lblVb.TabIndex = 14;
      this.lblVb.Text = "--------";
      // 
      // lblVa
      // 
      this.lblVa.AutoSize = true;
      this.lblVa.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblVa.Location = new System.Drawing.Point (17, 29);
      this.lblVa.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblVa.Name = "lblVa";
      this.lblVa.Size = new System.Drawing.Size (31, 13);
      this.lblVa.TabIndex = 12;
      this.lblVa.Text = "--------";
      // 
      // grpTripHist
      // 
      this.grpTripHist.BackColor = System.Drawing.Color.FromArgb (250, 250, 255);
      this.grpTripHist.Controls.Add (this.grpBoxClear);
      this.grpTripHist.Controls.Add (this.grpTripData);
      this.grpTripHist.Controls.Add (this.grpTripTallies);
      this.grpTripHist.Location = new System.Drawing.Point (958, 43);
      this.grpTripHist.Margin = new System.Windows.Forms.Padding (4);
      this.grpTripHist.Name = "grpTripHist";
      this.grpTripHist.Padding = new System.Windows.Forms.Padding (4);
      this.grpTripHist.Size = new System.Drawing.Size (202, 550);
      this.grpTripHist.TabIndex = 37;
      this.grpTripHist.TabStop = false;
      this.grpTripHist.Text = "Trip History";
      // 
      // grpTripData
      // 
      this.grpTripData.BackColor = System.Drawing.Color.AliceBlue;
      this.grpTripData.Controls.Add (this.lblDTripUnbalance);
      this.grpTripData.Controls.Add (this.lblTripUnbalance);
      this.grpTripData.Controls.Add (this.lblDGFault);
      this.grpTripData.Controls.Add (this.lblGFault);
      this.grpTripData.Controls.Add (this.lblDPhaseC);
      this.grpTripData.Controls.Add (this.lblPhaseC);
      this.grpTripData.Controls.Add (this.lblDPhaseB);
      this.grpTripData.Controls.Add (this.lblPhaseB);
      this.grpTripData.Controls.Add (this.lblDPhaseA);
      this.grpTripData.Controls.Add (this.lblPhaseA);
      this.grpTripData.Controls.Add (this.lblDTripType);
      this.grpTripData.Controls.Add (this.lblTripType);
      this.grpTripData.Location = new System.Drawing.Point (7, 20);
      this.grpTripData.Name = "grpTripData";
      this.grpTripData.Size = new System.Drawing.Size (188, 221);
      this.grpTripData.TabIndex = 34;
      this.grpTripData.TabStop = false;
      this.grpTripData.Text = "Last Trip";
      // 
      // lblDTripUnbalance
      // 
      this.lblDTripUnbalance.AutoSize = true;
      this.lblDTripUnbalance.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblDTripUnbalance.Location = new System.Drawing.Point (104, 194);
      this.lblDTripUnbalance.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblDTripUnbalance.Name = "lblDTripUnbalance";
      this.lblDTripUnbalance.Size = new System.Drawing.Size (19, 13);
      this.lblDTripUnbalance.TabIndex = 37;
      this.lblDTripUnbalance.Text = "----";
      // 
      // lblTripUnbalance
      // 
      this.lblTripUnbalance.AutoSize = true;
      this.lblTripUnbalance.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblTripUnbalance.Location = new System.Drawing.Point (16, 194);
      this.lblTripUnbalance.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblTripUnbalance.Name = "lblTripUnbalance";
      this.lblTripUnbalance.Size = new System.Drawing.Size (62, 13);
      this.lblTripUnbalance.TabIndex = 36;
      this.lblTripUnbalance.Text = "Unbalance:";
      // 
      // lblDGFault
      // 
      this.lblDGFault.AutoSize = true;
      this.lblDGFault.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblDGFault.Location = new System.Drawing.Point (104, 156);
      this.lblDGFault.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblDGFault.Name = "lblDGFault";
      this.lblDGFault.Size = new System.Drawing.Size (19, 13);
      this.lblDGFault.TabIndex = 35;
      this.lblDGFault.Text = "----";
      // 
      // lblGFault
      // 
      this.lblGFault.AutoSize = true;
      this.lblGFault.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblGFault.Location = new System.Drawing.Point (16, 156);
      this.lblGFault.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblGFault.Name = "lblGFault";
      this.lblGFault.Size = new System.Drawing.Size (71, 13);
      this.lblGFault.TabIndex = 34;
      this.lblGFault.Text = "Ground Fault:";
      // 
      // lblDPhaseC
      // 
      this.lblDPhaseC.AutoSize = true;
      this.lblDPhaseC.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblDPhaseC.Location = new System.Drawing.Point (104, 123);
      this.lblDPhaseC.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblDPhaseC.Name = "lblDPhaseC";
      this.lblDPhaseC.Size = new System.Drawing.Size (19, 13);
      this.lblDPhaseC.TabIndex = 33;
      this.lblDPhaseC.Text = "----";
      // 
      // lblPhaseC
      // 
      this.lblPhaseC.AutoSize = true;
      this.lblPhaseC.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblPhaseC.Location = new System.Drawing.Point (16, 123);
      this.lblPhaseC.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblPhaseC.Name = "lblPhaseC";
      this.lblPhaseC.Size = new System.Drawing.Size (50, 13);
      this.lblPhaseC.TabIndex = 32;
      this.lblPhaseC.Text = "Phase C:";
      // 
      // lblDPhaseB
      // 
      this.lblDPhaseB.AutoSize = true;
      this.lblDPhaseB.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblDPhaseB.Location = new System.Drawing.Point (104, 87);
      this.lblDPhaseB.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblDPhaseB.Name = "lblDPhaseB";
      this.lblDPhaseB.Size = new System.Drawing.Size (19, 13);
      this.lblDPhaseB.TabIndex = 31;
      this.lblDPhaseB.Text = "----";
      // 
      // lblPhaseB
      // 
      this.lblPhaseB.AutoSize = true;
      this.lblPhaseB.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblPhaseB.Location = new System.Drawing.Point (16, 87);
      this.lblPhaseB.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblPhaseB.Name = "lblPhaseB";
      this.lblPhaseB.Size = new System.Drawing.Size (50, 13);
      this.lblPhaseB.TabIndex = 30;
      this.lblPhaseB.Text = "Phase B:";
      // 
      // lblDPhaseA
      // 
      this.lblDPhaseA.AutoSize = true;
      this.lblDPhaseA.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblDPhaseA.Location = new System.Drawing.Point (104, 51);
      this.lblDPhaseA.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblDPhaseA.Name = "lblDPhaseA";
      this.lblDPhaseA.Size = new System.Drawing.Size (19, 13);
      this.lblDPhaseA.TabIndex = 29;
      this.lblDPhaseA.Text = "----";
      // 
      // lblPhaseA
      // 
      this.lblPhaseA.AutoSize = true;
      this.lblPhaseA.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblPhaseA.Location = new System.Drawing.Point (16, 51);
      this.lblPhaseA.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
      this.lblPhaseA.Name = "lblPhaseA";
      this.lblPhaseA.Size = new System.Drawing.Size (50, 13);
      this.lblPhaseA.TabIndex = 28;
      this.lblPhaseA.Text = "Phase A:";
      // 
      // lblDTripType
      // 
      this.lblDTripType.AutoSize = true;
      this.lblDTripType.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblDTripType.Location = new System.Drawing.Point (80, 22);
      this.lblDTripType.Name = "lblDTripType";
      this.lblDTripType.Size = new System.Drawing.Size (0, 13);
      this.lblDTripType.TabIndex = 5;
      // 
      // lblTripType
      // 
      this.lblTripType.AutoSize = true;
      this.lblTripType.Location = new System.Drawing.Point (6, 20);
      this.lblTripType.Name = "lblTripType";
      this.lblTripType.Size = new System.Drawing.Size (52, 13);
      this.lblTripType.TabIndex = 1;
      this.lblTripType.Text = "TripType:";
      // 
      // grpTripTallies
      // 
      this.grpTripTallies.BackColor = System.Drawing.Color.AliceBlue;
      this.grpTripTallies.Controls.Add (this.lstViewTrips);
      this.grpTripTallies.Controls.Add (this.lblDTotalTripCount);
      this.grpTripTallies.Controls.Add (this.lblTotalTripCount);
      this.grpTripTallies.Location = new System.Drawing.Point (6, 249);
      this.grpTripTallies.Name = "grpTripTallies";
      this.grpTripTallies.Size = new System.Drawing.Size (189, 251);
      this.grpTripTallies.TabIndex = 33;
      this.grpTripTallies.TabStop = false;
      this.grpTripTallies.Text = "Trip Count";
      // 
      // lstViewTrips
      // 
      this.lstViewTrips.AutoArrange = false;
      this.lstViewTrips.BackColor = System.Drawing.Color.AliceBlue;
      this.lstViewTrips.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] { this.TripType, this.TripCount });
      this.lstViewTrips.FullRowSelect = true;
      this.lstViewTrips.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lstViewTrips.Location = new System.Drawing.Point (5, 39);
      this.lstViewTrips.Margin = new System.Windows.Forms.Padding (2);
      this.lstViewTrips.MultiSelect = false;
      this.lstViewTrips.Name = "lstViewTrips";
      this.lstViewTrips.Size = new System.Drawing.Size (179, 207);
      this.lstViewTrips.TabIndex = 15;
      this.lstViewTrips.UseCompatibleStateImageBehavior = false;
      this.lstViewTrips.View = System.Windows.Forms.View.Details;
      // 
      // TripType
      // 
      this.TripType.Text = "Trip Type";
      this.TripType.Width = 80;
      // 
      // TripCount
      // 
      this.TripCount.Text = "Count";
      this.TripCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.TripCount.Width = 80;
      // 
      // lblDTotalTripCount
      // 
      this.lblDTotalTripCount.AutoSize = true;
      this.lblDTotalTripCount.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblDTotalTripCount.Location = new System.Drawing.Point (101, 18);
      this.lblDTotalTripCount.Name = "lblDTotalTripCount";
      this.lblDTotalTripCount.Size = new System.Drawing.Size (0, 13);
      this.lblDTotalTripCount.TabIndex = 9;
      // 
      // lblTotalTripCount
      // 
      this.lblTotalTripCount.AutoSize = true;
      this.lblTotalTripCount.Location = new System.Drawing.Point (6, 20);
      this.lblTotalTripCount.Name = "lblTotalTripCount";
      this.lblTotalTripCount.Size = new System.Drawing.Size (60, 13);
      this.lblTotalTripCount.TabIndex = 0;
      this.lblTotalTripCount.Text = "Total Trips:";
      // 
      // grpBoxClear
      // 
      this.grpBoxClear.BackColor = System.Drawing.Color.AliceBlue;
      this.grpBoxClear.Controls.Add (this.btnClrTripHist);
      this.grpBoxClear.Location = new System.Drawing.Point (7, 505);
      this.grpBoxClear.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpBoxClear.Name = "grpBoxClear";
      this.grpBoxClear.Padding = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.grpBoxClear.Size = new System.Drawing.Size (188, 36);
      this.grpBoxClear.TabIndex = 35;
      this.grpBoxClear.TabStop = false;
      // 
      // btnClrTripHist
      // 
      this.btnClrTripHist.Location = new System.Drawing.Point (57, 10);
      this.btnClrTripHist.Margin = new System.Windows.Forms.Padding (3, 2, 3, 2);
      this.btnClrTripHist.Name = "btnClrTripHist";
      this.btnClrTripHist.Size = new System.Drawing.Size (75, 23);
      this.btnClrTripHist.TabIndex = 16;
      this.btnClrTripHist.Text = "Clear";
      this.btnClrTripHist.UseVisualStyleBackColor = true;
      this.btnClrTripHist.Click += new System.EventHandler (this.btnClrTripHist_Click);
      // 
      // ELVOVIO
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add (this.grpTripHist);
      this.Controls.Add (this.grpReadings);
      this.Controls.Add (this.grpSettingsSrc);
      this.Controls.Add (this.grpTrip);
      this.Controls.Add (this.grpSysSet);
      this.Name = "ELVOVIO";
      this.Size = new System.Drawing.Size (1167, 597);
      this.Load += new System.EventHandler (this.ELVOVIO_Load);
      this.grpSettingsSrc.ResumeLayout (false);
      this.grpSettingsSrc.PerformLayout ();
      this.grpTrip.ResumeLayout (false);
      this.grpUB.ResumeLayout (false);
      this.grpUB.PerformLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownUBdelay)).EndInit ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownUBpickup)).EndInit ();
      this.grpQTGF.ResumeLayout (false);
      this.grpQTGF.PerformLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownQTGFpickup)).EndInit ();
      this.grpQTinst.ResumeLayout (false);
      this.grpQTinst.PerformLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownQTInst)).EndInit ();
      this.grpInst.ResumeLayout (false);
      this.grpInst.PerformLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownInstPickup)).EndInit ();
      this.grpGF.ResumeLayout (false);
      this.grpGF.PerformLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownGFpickup)).EndInit ();
      this.grpST.ResumeLayout (false);
      this.grpST.PerformLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownSTpickup)).EndInit ();
      this.grpLT.ResumeLayout (false);
      this.grpLT.PerformLayout ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownLTdelay)).EndInit ();
      ((System.ComponentModel.ISupportInitialize)(this.numUpDownLTpickup)).EndInit ();
      this.grpSysSet.ResumeLayout (false);
      this.grpType.ResumeLayout (false);
      this.grpType.PerformLayout ();
      this.grpReadings.ResumeLayout (false);
      this.grpAlarms2.ResumeLayout (false);
      this.grpAlarms1.ResumeLayout (false);
      this.grpStatus.ResumeLayout (false);
      this.grpPower.ResumeLayout (false);
      this.grpPower.PerformLayout ();
      this.grpEnergy.ResumeLayout (false);
      this.grpEnergy.PerformLayout ();
      this.grpCurrents.ResumeLayout (false);
      this.grpCurrents.PerformLayout ();
      this.grpVoltages.ResumeLayout (false);
      this.grpVoltages.PerformLayout ();
      this.grpTripHist.ResumeLayout (false);
      this.grpTripData.ResumeLayout (false);
      this.grpTripData.PerformLayout ();
      this.grpTripTallies.ResumeLayout (false);
      this.grpTripTallies.PerformLayout ();
      this.grpBoxClear.ResumeLayout (false);
      this.ResumeLayout (false);
    }

    private System.Windows.Forms.GroupBox grpSettingsSrc;
    private System.Windows.Forms.Label lblDSettingsSrc;
    private System.Windows.Forms.Label lblSettingsSrc;
    private System.Windows.Forms.GroupBox grpTrip;
    private System.Windows.Forms.GroupBox grpUB;
    private System.Windows.Forms.CheckBox ckBxUBON;
    private System.Windows.Forms.NumericUpDown numUpDownUBdelay;
    private System.Windows.Forms.NumericUpDown numUpDownUBpickup;
    private System.Windows.Forms.Label lblSecsUBDelay;
    private System.Windows.Forms.Label lblPercUBPickup;
    private System.Windows.Forms.Label lblUBDelay;
    private System.Windows.Forms.Label lblUBpickup;
    private System.Windows.Forms.GroupBox grpQTGF;
    private System.Windows.Forms.NumericUpDown numUpDownQTGFpickup;
    private System.Windows.Forms.Label lblAmpsQTGFpickup;
    private System.Windows.Forms.Label lblQTGFpickup;
    private System.Windows.Forms.GroupBox grpQTinst;
    private System.Windows.Forms.NumericUpDown numUpDownQTInst;
    private System.Windows.Forms.Label lblAmpsQtInstPickup;
    private System.Windows.Forms.Label lblQTinstpickup;
    private System.Windows.Forms.GroupBox grpInst;
    private System.Windows.Forms.NumericUpDown numUpDownInstPickup;
    private System.Windows.Forms.Label lblAmpsInstPickup;
    private System.Windows.Forms.CheckBox ckBxInstON;
    private System.Windows.Forms.Label lblInstpickup;
    private System.Windows.Forms.GroupBox grpGF;
    private System.Windows.Forms.NumericUpDown numUpDownGFpickup;
    private System.Windows.Forms.Label lblSecsGfDelay;
    private System.Windows.Forms.Label lblAmpsGfPickup;
    private System.Windows.Forms.Label lblGFdelay;
    private System.Windows.Forms.Label lblGFpickup;
    private System.Windows.Forms.ComboBox cBoxGFdelay;
    private System.Windows.Forms.GroupBox grpST;
    private System.Windows.Forms.NumericUpDown numUpDownSTpickup;
    private System.Windows.Forms.CheckBox ckBxSTON;
    private System.Windows.Forms.Label lblSecsStDelay;
    private System.Windows.Forms.Label lblAmpsStPickup;
    private System.Windows.Forms.Label lblSTdelay;
    private System.Windows.Forms.Label lblSTpickup;
    private System.Windows.Forms.ComboBox cBoxSTdelay;
    private System.Windows.Forms.CheckBox ckBxSTI2T;
    private System.Windows.Forms.GroupBox grpLT;
    private System.Windows.Forms.CheckBox ckBxLTON;
    private System.Windows.Forms.CheckBox ckBxLTThermMem;
    private System.Windows.Forms.NumericUpDown numUpDownLTdelay;
    private System.Windows.Forms.NumericUpDown numUpDownLTpickup;
    private System.Windows.Forms.Label lblSecsLtDelay;
    private System.Windows.Forms.Label lblAmpsLtPickup;
    private System.Windows.Forms.Label lblLTDelay;
    private System.Windows.Forms.Label lblLTpickup;
    private System.Windows.Forms.GroupBox grpSysSet;
    private System.Windows.Forms.GroupBox grpType;
    private System.Windows.Forms.TextBox txtCT;
    private System.Windows.Forms.Label lblampsCT;
    private System.Windows.Forms.Label lblCTrating;
    private System.Windows.Forms.GroupBox grpEmpty1;
    private System.Windows.Forms.CheckBox ckBxGFI2T;
    private System.Windows.Forms.CheckBox ckBxGFON;
    private System.Windows.Forms.CheckBox ckBxGFQTON;
    private System.Windows.Forms.GroupBox grpEmpty2;
    private System.Windows.Forms.GroupBox grpReadings;
    private System.Windows.Forms.GroupBox grpVoltages;
    private System.Windows.Forms.TextBox segVc;
    private System.Windows.Forms.TextBox segVb;
    private System.Windows.Forms.TextBox segVa;
    private System.Windows.Forms.Label lblVc;
    private System.Windows.Forms.Label lblVb;
    private System.Windows.Forms.Label lblVa;
    private System.Windows.Forms.GroupBox grpCurrents;
    private System.Windows.Forms.TextBox segIgf;
    private System.Windows.Forms.Label lblIGroundFault;
    private System.Windows.Forms.TextBox segUn;
    private System.Windows.Forms.TextBox segIc;
    private System.Windows.Forms.TextBox segIb;
    private System.Windows.Forms.TextBox segIa;
    private System.Windows.Forms.Label lblIa;
    private System.Windows.Forms.Label lblIb;
    private System.Windows.Forms.Label lblUnbalance;
    private System.Windows.Forms.Label lblIc;
    private System.Windows.Forms.GroupBox grpEnergy;
    private System.Windows.Forms.TextBox segEnergyReal;
    private System.Windows.Forms.Button btnRstEnergy;
    private System.Windows.Forms.Label lblEngrReal;
    private System.Windows.Forms.GroupBox grpPower;
    private System.Windows.Forms.TextBox segPwrAppar;
    private System.Windows.Forms.TextBox segPwrReal;
    private System.Windows.Forms.Label lblPwrApparent;
    private System.Windows.Forms.Label lblPwrReal;
    private System.Windows.Forms.GroupBox grpStatus;
    private System.Windows.Forms.ListView lstViewStatus;
    private System.Windows.Forms.ColumnHeader Status;
    private System.Windows.Forms.GroupBox grpAlarms1;
    private System.Windows.Forms.Button btnRstAlarms;
    private System.Windows.Forms.ListView lstViewAlarms;
    private System.Windows.Forms.ColumnHeader Alarm;
    private System.Windows.Forms.GroupBox grpAlarms2;
    private System.Windows.Forms.ListView lstViewAlarms2;
    private System.Windows.Forms.ColumnHeader Alarms;
    private System.Windows.Forms.GroupBox grpTripHist;
    private System.Windows.Forms.GroupBox grpTripTallies;
    private System.Windows.Forms.ListView lstViewTrips;
    private System.Windows.Forms.ColumnHeader TripType;
    private System.Windows.Forms.ColumnHeader TripCount;
    private System.Windows.Forms.Label lblDTotalTripCount;
    private System.Windows.Forms.Label lblTotalTripCount;
    private System.Windows.Forms.GroupBox grpTripData;
    private System.Windows.Forms.Label lblDTripType;
    private System.Windows.Forms.Label lblTripType;
    private System.Windows.Forms.Label lblDTripUnbalance;
    private System.Windows.Forms.Label lblTripUnbalance;
    private System.Windows.Forms.Label lblDGFault;
    private System.Windows.Forms.Label lblGFault;
    private System.Windows.Forms.Label lblDPhaseC;
    private System.Windows.Forms.Label lblPhaseC;
    private System.Windows.Forms.Label lblDPhaseB;
    private System.Windows.Forms.Label lblPhaseB;
    private System.Windows.Forms.Label lblDPhaseA;
    private System.Windows.Forms.Label lblPhaseA;
    private System.Windows.Forms.GroupBox grpEmpty3;
    private System.Windows.Forms.GroupBox grpBoxClear;
    private System.Windows.Forms.Button btnClrTripHist;
  }
}
