/*
 * Builds the settings panel's nested groups and wires their change events.
 */
namespace ELVOVIO
{
    public partial class Settings : System.Windows.Forms.UserControl, ISettings
    {
        /// <summary>
        /// Layout stays suspended until all children are added and placed.
        /// </summary>
        private void InitializeComponent()
        {
            grpSettingsSrc = new System.Windows.Forms.GroupBox();
            lblDSettingsSrc = new System.Windows.Forms.Label();
            lblSettingsSrc = new System.Windows.Forms.Label();
            grpExtra = new System.Windows.Forms.GroupBox();
            grpAux = new System.Windows.Forms.GroupBox();
            grpPersonality = new System.Windows.Forms.GroupBox();
            txtBoxPersonality = new System.Windows.Forms.TextBox();
            grpBoxModbus = new System.Windows.Forms.GroupBox();
            ckBxQTCtrlEn = new System.Windows.Forms.CheckBox();
            ckBxRemoteSetEn = new System.Windows.Forms.CheckBox();
            ckBxForcedTripEn = new System.Windows.Forms.CheckBox();
            grpSluggishBrk = new System.Windows.Forms.GroupBox();
            lblThreshold = new System.Windows.Forms.Label();
            chkBoxDetection = new System.Windows.Forms.CheckBox();
            numUpDownSluggishBrkr = new System.Windows.Forms.NumericUpDown();
            lblSBmsec = new System.Windows.Forms.Label();
            grpRelay = new System.Windows.Forms.GroupBox();
            grpProgRelay = new System.Windows.Forms.GroupBox();
            grpProgRelay2 = new System.Windows.Forms.GroupBox();
            grpRelay2 = new System.Windows.Forms.GroupBox();
            grpZoneBlock1 = new System.Windows.Forms.GroupBox();
            grpZoneBlock2 = new System.Windows.Forms.GroupBox();
            ckBxZoneBlockGF = new System.Windows.Forms.CheckBox();
            ckBxZoneBlockGF2 = new System.Windows.Forms.CheckBox();
            ckBxZoneBlockInst = new System.Windows.Forms.CheckBox();
            ckBxZoneBlockInst2 = new System.Windows.Forms.CheckBox();
            ckBxZoneBlockST = new System.Windows.Forms.CheckBox();
            ckBxZoneBlockST2 = new System.Windows.Forms.CheckBox();
            cBoxProgRelay = new System.Windows.Forms.ComboBox();
            cBoxProgRelay2 = new System.Windows.Forms.ComboBox();
            grpRRAlarms = new System.Windows.Forms.GroupBox();
            grpRR2 = new System.Windows.Forms.GroupBox();
            grpAlarms = new System.Windows.Forms.GroupBox();
            grpRR1 = new System.Windows.Forms.GroupBox();
            ckBxPhaseLoss = new System.Windows.Forms.CheckBox();
            ckBxPhaseLoss2 = new System.Windows.Forms.CheckBox();
            ckBxPhaseLoss1 = new System.Windows.Forms.CheckBox();
            ckBxOverVoltage = new System.Windows.Forms.CheckBox();
            ckBxOverVoltage2 = new System.Windows.Forms.CheckBox();
            ckBxOverVoltage1 = new System.Windows.Forms.CheckBox();
            ckBxUnderVoltage = new System.Windows.Forms.CheckBox();
            ckBxUnderVoltage2 = new System.Windows.Forms.CheckBox();
            ckBxUnderVoltage1 = new System.Windows.Forms.CheckBox();
            ckBxGF = new System.Windows.Forms.CheckBox();
            ckBxGF2 = new System.Windows.Forms.CheckBox();
            ckBxGF1 = new System.Windows.Forms.CheckBox();
            ckBxSlugBrkr = new System.Windows.Forms.CheckBox();
            ckBxSlugBrkr2 = new System.Windows.Forms.CheckBox();
            ckBxSlugBrkr1 = new System.Windows.Forms.CheckBox();
            ckBxActuatorOpen = new System.Windows.Forms.CheckBox();
            ckBxActuatorOpen2 = new System.Windows.Forms.CheckBox();
            ckBxActuatorOpen1 = new System.Windows.Forms.CheckBox();
            ckBxError = new System.Windows.Forms.CheckBox();
            ckBxError2 = new System.Windows.Forms.CheckBox();
            ckBxError1 = new System.Windows.Forms.CheckBox();
            ckBxTrip = new System.Windows.Forms.CheckBox();
            ckBxTrip2 = new System.Windows.Forms.CheckBox();
            ckBxTrip1 = new System.Windows.Forms.CheckBox();
            ckBxOverload = new System.Windows.Forms.CheckBox();
            ckBxOverload2 = new System.Windows.Forms.CheckBox();
            ckBxOverload1 = new System.Windows.Forms.CheckBox();
            grpTrip = new System.Windows.Forms.GroupBox();
            grpUB = new System.Windows.Forms.GroupBox();
            cBoxUBMode = new System.Windows.Forms.ComboBox();
            numUpDownUBdelay = new System.Windows.Forms.NumericUpDown();
            numUpDownUBpickup = new System.Windows.Forms.NumericUpDown();
            lblSecsUBDelay = new System.Windows.Forms.Label();
            lblPercUBPickup = new System.Windows.Forms.Label();
            lblUBDelay = new System.Windows.Forms.Label();
            lblUBpickup = new System.Windows.Forms.Label();
            grpEmpty1 = new System.Windows.Forms.GroupBox();
            grpEmpty2 = new System.Windows.Forms.GroupBox();
            grpVoltages = new System.Windows.Forms.GroupBox();
            grpOverVoltage = new System.Windows.Forms.GroupBox();
            numUpDownOVdelayAlm = new System.Windows.Forms.NumericUpDown();
            numUpDownOVpickupAlm = new System.Windows.Forms.NumericUpDown();
            lblOVAlmSec = new System.Windows.Forms.Label();
            lblOVV = new System.Windows.Forms.Label();
            lblOVAlmDel = new System.Windows.Forms.Label();
            lblOVAlm = new System.Windows.Forms.Label();
            ckBxOValm = new System.Windows.Forms.CheckBox();
            ckBxOVON = new System.Windows.Forms.CheckBox();
            numUpDownOVdelay = new System.Windows.Forms.NumericUpDown();
            numUpDownOVpickup = new System.Windows.Forms.NumericUpDown();
            lblOVTripSec = new System.Windows.Forms.Label();
            lblOVTripV = new System.Windows.Forms.Label();
            lblOVdelay = new System.Windows.Forms.Label();
            lblOVpickup = new System.Windows.Forms.Label();
            grpUnderVoltage = new System.Windows.Forms.GroupBox();
            numUpDownUVdelayAlm = new System.Windows.Forms.NumericUpDown();
            numUpDownUVpickupAlm = new System.Windows.Forms.NumericUpDown();
            lblUVV = new System.Windows.Forms.Label();
            lblUVAlmSec = new System.Windows.Forms.Label();
            lblUVAlm = new System.Windows.Forms.Label();
            lblUVAlmDel = new System.Windows.Forms.Label();
            ckBxUValm = new System.Windows.Forms.CheckBox();
            ckBxUVON = new System.Windows.Forms.CheckBox();
            numUpDownUVdelay = new System.Windows.Forms.NumericUpDown();
            numUpDownUVpickup = new System.Windows.Forms.NumericUpDown();
            lblUVTripSec = new System.Windows.Forms.Label();
            lblUVTripV = new System.Windows.Forms.Label();
            lblUVdelay = new System.Windows.Forms.Label();
            lblUVpickup = new System.Windows.Forms.Label();
            grpPhases = new System.Windows.Forms.GroupBox();
            grpRevPower = new System.Windows.Forms.GroupBox();
            numUpDnRPdelay = new System.Windows.Forms.NumericUpDown();
            cBoxRPMode = new System.Windows.Forms.ComboBox();
            numUpDnRPpickup = new System.Windows.Forms.NumericUpDown();
            lblRPDelayUnits = new System.Windows.Forms.Label();
            lblRPPickupUnits = new System.Windows.Forms.Label();
            lblRPDelay = new System.Windows.Forms.Label();
            lblRPPickup = new System.Windows.Forms.Label();
            lblRotation = new System.Windows.Forms.Label();
            radBtnCBA = new System.Windows.Forms.RadioButton();
            radBtnABC = new System.Windows.Forms.RadioButton();
            grpPhaseLoss = new System.Windows.Forms.GroupBox();
            ckBxPhaseLossTrip = new System.Windows.Forms.CheckBox();
            numUpDownPhaseLossDelay = new System.Windows.Forms.NumericUpDown();
            lblPLDSec = new System.Windows.Forms.Label();
            lblPLRTD = new System.Windows.Forms.Label();
            lblCurrentAlarm = new System.Windows.Forms.Label();
            lblCurrentAlarmA = new System.Windows.Forms.Label();
            lblNSOV = new System.Windows.Forms.Label();
            numUpDownNSOV = new System.Windows.Forms.NumericUpDown();
            lblNSOVperc = new System.Windows.Forms.Label();
            ckBxPhaseLossAlm = new System.Windows.Forms.CheckBox();
            grpNOL = new System.Windows.Forms.GroupBox();
            ckBxNOLON = new System.Windows.Forms.CheckBox();
            ckBxNOLThermMem = new System.Windows.Forms.CheckBox();
            numUpDownNOLdelay = new System.Windows.Forms.NumericUpDown();
            numUpDownNOLpickup = new System.Windows.Forms.NumericUpDown();
            lblSecsNOLDelay = new System.Windows.Forms.Label();
            lblAmpsNOLPickup = new System.Windows.Forms.Label();
            lblNOLDelay = new System.Windows.Forms.Label();
            lblNOLpickup = new System.Windows.Forms.Label();
            grpNP = new System.Windows.Forms.GroupBox();
            ckBxNPON = new System.Windows.Forms.CheckBox();
            txtNPInst = new System.Windows.Forms.TextBox();
            lblNPInstA = new System.Windows.Forms.Label();
            lblNPInst = new System.Windows.Forms.Label();
            txtNPST = new System.Windows.Forms.TextBox();
            lblNPSTA = new System.Windows.Forms.Label();
            txtNPLT = new System.Windows.Forms.TextBox();
            numUpDownNPP = new System.Windows.Forms.NumericUpDown();
            lblNPperc = new System.Windows.Forms.Label();
            lblNPPercent = new System.Windows.Forms.Label();
            lblNPLTA = new System.Windows.Forms.Label();
            lblNPST = new System.Windows.Forms.Label();
            lblNPLT = new System.Windows.Forms.Label();
            grpQTGF = new System.Windows.Forms.GroupBox();
            lblQTGFType = new System.Windows.Forms.Label();
            cBoxQTGFType = new System.Windows.Forms.ComboBox();
            numUpDownQTGFpickup = new System.Windows.Forms.NumericUpDown();
            lblAmpsQTGFpickup = new System.Windows.Forms.Label();
            lblQTGFpickup = new System.Windows.Forms.Label();
            grpQTinst = new System.Windows.Forms.GroupBox();
            numUpDownQTInst = new System.Windows.Forms.NumericUpDown();
            lblAmpsQtInstPickup = new System.Windows.Forms.Label();
            lblQTinstpickup = new System.Windows.Forms.Label();
            grpInst = new System.Windows.Forms.GroupBox();
            lblInstpickupOvrd = new System.Windows.Forms.Label();
            numUpDownInstPickup = new System.Windows.Forms.NumericUpDown();
            lblAmpsInstPickup = new System.Windows.Forms.Label();
            ckBxInstON = new System.Windows.Forms.CheckBox();
            lblInstpickup = new System.Windows.Forms.Label();
            grpGF = new System.Windows.Forms.GroupBox();
            cBoxGFSlope = new System.Windows.Forms.ComboBox();
            lblGFslope = new System.Windows.Forms.Label();
            cBoxGFMode = new System.Windows.Forms.ComboBox();
            lblGFType = new System.Windows.Forms.Label();
            cBoxGFType = new System.Windows.Forms.ComboBox();
            numUpDownGFpickup = new System.Windows.Forms.NumericUpDown();
            lblSecsGfDelay = new System.Windows.Forms.Label();
            lblAmpsGfPickup = new System.Windows.Forms.Label();
            lblGFdelay = new System.Windows.Forms.Label();
            lblGFpickup = new System.Windows.Forms.Label();
            cBoxGFdelay = new System.Windows.Forms.ComboBox();
            grpST = new System.Windows.Forms.GroupBox();
            numUpDownSTpickup = new System.Windows.Forms.NumericUpDown();
            ckBxSTON = new System.Windows.Forms.CheckBox();
            lblSecsStDelay = new System.Windows.Forms.Label();
            lblAmpsStPickup = new System.Windows.Forms.Label();
            lblSTdelay = new System.Windows.Forms.Label();
            lblSTpickup = new System.Windows.Forms.Label();
            cBoxSTdelay = new System.Windows.Forms.ComboBox();
            ckBxSTI2T = new System.Windows.Forms.CheckBox();
            grpLT = new System.Windows.Forms.GroupBox();
            ckBxLTON = new System.Windows.Forms.CheckBox();
            ckBxLTThermMem = new System.Windows.Forms.CheckBox();
            numUpDownLTdelay = new System.Windows.Forms.NumericUpDown();
            numUpDownLTpickup = new System.Windows.Forms.NumericUpDown();
            numUpDnCurrentAlarm = new System.Windows.Forms.NumericUpDown();
            lblSecsLtDelay = new System.Windows.Forms.Label();
            lblAmpsLtPickup = new System.Windows.Forms.Label();
            lblLTDelay = new System.Windows.Forms.Label();
            lblLTpickup = new System.Windows.Forms.Label();
            grpSysSet = new System.Windows.Forms.GroupBox();
            grpPowerDemandPeriod = new System.Windows.Forms.GroupBox();
            lblMinutes = new System.Windows.Forms.Label();
            txtPowerDemandPeriod = new System.Windows.Forms.TextBox();
            grpHPC = new System.Windows.Forms.GroupBox();
            txtHPC = new System.Windows.Forms.TextBox();
            grpBrkL = new System.Windows.Forms.GroupBox();
            txtBrkL = new System.Windows.Forms.TextBox();
            grpCTPolarity = new System.Windows.Forms.GroupBox();
            txtCTPolarity = new System.Windows.Forms.TextBox();
            grpPowerDir = new System.Windows.Forms.GroupBox();
            txtPowerDir = new System.Windows.Forms.TextBox();
            grpContType = new System.Windows.Forms.GroupBox();
            txtPosContactType = new System.Windows.Forms.TextBox();
            grpType = new System.Windows.Forms.GroupBox();
            txtCTNeutSec = new System.Windows.Forms.TextBox();
            txtCTSecond = new System.Windows.Forms.TextBox();
            txtCT = new System.Windows.Forms.TextBox();
            txtCTNeutral = new System.Windows.Forms.TextBox();
            lblampsCTNeutSec = new System.Windows.Forms.Label();
            lblampsCTNeut = new System.Windows.Forms.Label();
            lblCTNeutralSec = new System.Windows.Forms.Label();
            lblampsCTsecond = new System.Windows.Forms.Label();
            lblCTSecond = new System.Windows.Forms.Label();
            lblampsCT = new System.Windows.Forms.Label();
            lblCTrating = new System.Windows.Forms.Label();
            lblCTratingNeutral = new System.Windows.Forms.Label();
            grpFreq = new System.Windows.Forms.GroupBox();
            lblFreqHz = new System.Windows.Forms.Label();
            txtFreq = new System.Windows.Forms.TextBox();
            ckBxServiceReminder = new System.Windows.Forms.CheckBox();
            ckBxServiceReminder2 = new System.Windows.Forms.CheckBox();
            ckBxServiceReminder1 = new System.Windows.Forms.CheckBox();
            ckBxCurrentAlarm = new System.Windows.Forms.CheckBox();
            ckBxCurrentAlarm2 = new System.Windows.Forms.CheckBox();
            ckBxCurrentAlarm1 = new System.Windows.Forms.CheckBox();
            ckBxReversedCT = new System.Windows.Forms.CheckBox();
            ckBxReversedCT2 = new System.Windows.Forms.CheckBox();
            ckBxReversedCT1 = new System.Windows.Forms.CheckBox();
            ckBxPhaseUnbalance = new System.Windows.Forms.CheckBox();
            ckBxPhaseUnbalance2 = new System.Windows.Forms.CheckBox();
            ckBxPhaseUnbalance1 = new System.Windows.Forms.CheckBox();
            ckBxReversePower = new System.Windows.Forms.CheckBox();
            ckBxReversePower2 = new System.Windows.Forms.CheckBox();
            ckBxReversePower1 = new System.Windows.Forms.CheckBox();
            ckBxCTOpenCircuit = new System.Windows.Forms.CheckBox();
            ckBxCTOpenCircuit2 = new System.Windows.Forms.CheckBox();
            ckBxCTOpenCircuit1 = new System.Windows.Forms.CheckBox();
            ckBxCloseBkrOutput = new System.Windows.Forms.CheckBox();
            lblRR2 = new System.Windows.Forms.Label();
            lblRR1 = new System.Windows.Forms.Label();
            lblAlarm = new System.Windows.Forms.Label();
            grpSettingsSrc.SuspendLayout();
            grpExtra.SuspendLayout();
            grpAux.SuspendLayout();
            grpPersonality.SuspendLayout();
            grpBoxModbus.SuspendLayout();
            grpSluggishBrk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownSluggishBrkr)).BeginInit();
            grpRelay.SuspendLayout();
            grpProgRelay.SuspendLayout();
            grpProgRelay2.SuspendLayout();
            grpRelay2.SuspendLayout();
            grpZoneBlock1.SuspendLayout();
            grpZoneBlock2.SuspendLayout();
            grpRRAlarms.SuspendLayout();
            grpRR2.SuspendLayout();
            grpAlarms.SuspendLayout();
            grpRR1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDnCurrentAlarm)).BeginInit();
            grpTrip.SuspendLayout();
            grpUB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUBdelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUBpickup)).BeginInit();
            grpEmpty1.SuspendLayout();
            grpEmpty2.SuspendLayout();
            grpVoltages.SuspendLayout();
            grpOverVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownOVdelayAlm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownOVpickupAlm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownOVdelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownOVpickup)).BeginInit();
            grpUnderVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUVdelayAlm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUVpickupAlm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUVdelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUVpickup)).BeginInit();
            grpPhases.SuspendLayout();
            grpRevPower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDnRPdelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDnRPpickup)).BeginInit();
            grpPhaseLoss.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownPhaseLossDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownNSOV)).BeginInit();
            grpNOL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownNOLdelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownNOLpickup)).BeginInit();
            grpNP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownNPP)).BeginInit();
            grpQTGF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownQTGFpickup)).BeginInit();
            grpQTinst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownQTInst)).BeginInit();
            grpInst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownInstPickup)).BeginInit();
            grpGF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownGFpickup)).BeginInit();
            grpST.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownSTpickup)).BeginInit();
            grpLT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownLTdelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownLTpickup)).BeginInit();
            grpSysSet.SuspendLayout();
            grpBrkL.SuspendLayout();
            grpHPC.SuspendLayout();
            grpPowerDemandPeriod.SuspendLayout();
            grpCTPolarity.SuspendLayout();
            grpPowerDir.SuspendLayout();
            grpContType.SuspendLayout();
            grpType.SuspendLayout();
            grpFreq.SuspendLayout();
            SuspendLayout();
            // 
            // grpSettingsSrc
            // 
            grpSettingsSrc.BackColor = System.Drawing.Color.AliceBlue;
            grpSettingsSrc.Controls.Add(lblDSettingsSrc);
            grpSettingsSrc.Controls.Add(lblSettingsSrc);
            grpSettingsSrc.Location = new System.Drawing.Point(7, 2);
            grpSettingsSrc.Name = "grpSettingsSrc";
            grpSettingsSrc.Size = new System.Drawing.Size(1153, 34);
            grpSettingsSrc.TabIndex = 35;
            grpSettingsSrc.TabStop = false;
            // 
            // lblDSettingsSrc
            // 
            lblDSettingsSrc.AutoSize = true;
            lblDSettingsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            lblDSettingsSrc.Location = new System.Drawing.Point(577, 12);
            lblDSettingsSrc.Name = "lblDSettingsSrc";
            lblDSettingsSrc.Size = new System.Drawing.Size(19, 13);
            lblDSettingsSrc.TabIndex = 11;
            lblDSettingsSrc.Text = "----";
            // 
            // lblSettingsSrc
            // 
            lblSettingsSrc.AutoSize = true;
            lblSettingsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            lblSettingsSrc.Location = new System.Drawing.Point(475, 12);
            lblSettingsSrc.Name = "lblSettingsSrc";
            lblSettingsSrc.Size = new System.Drawing.Size(74, 13);
            lblSettingsSrc.TabIndex = 10;
            lblSettingsSrc.Text = "Settings From:";
            // 
            // grpExtra
            // 
            grpExtra.Controls.Add(grpRelay);
            grpExtra.Controls.Add(grpRelay2);
            grpExtra.Controls.Add(grpEmpty2);
            grpExtra.Location = new System.Drawing.Point(716, 125);
            grpExtra.Name = "grpExtra";
            grpExtra.Size = new System.Drawing.Size(300, 468);
            grpExtra.TabStop = false;
            // 
            // grpAux
            // 
            grpAux.Controls.Add(grpPersonality);
            grpAux.Controls.Add(grpBoxModbus);
            grpAux.Controls.Add(grpSluggishBrk);
            grpAux.Location = new System.Drawing.Point(1015, 126);
            grpAux.Name = "grpAux";
            grpAux.Size = new System.Drawing.Size(140, 467);
            grpAux.TabIndex = 34;
            grpAux.TabStop = false;
            // 
            // grpPersonality
            // 
            grpPersonality.BackColor = System.Drawing.Color.AliceBlue;
            grpPersonality.Controls.Add(txtBoxPersonality);
            grpPersonality.Location = new System.Drawing.Point(6, 229);
            grpPersonality.Name = "grpPersonality";
            grpPersonality.Size = new System.Drawing.Size(130, 231);
            grpPersonality.TabIndex = 22;
            grpPersonality.TabStop = false;
            grpPersonality.Text = "Spec Factory Settings";
            // 
            // txtBoxPersonality
            // 
            txtBoxPersonality.BackColor = System.Drawing.Color.AliceBlue;
            txtBoxPersonality.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtBoxPersonality.Location = new System.Drawing.Point(12, 25);
            txtBoxPersonality.Multiline = true;
            txtBoxPersonality.Name = "txtBoxPersonality";
            txtBoxPersonality.ReadOnly = true;
            txtBoxPersonality.Size = new System.Drawing.Size(105, 194);
            txtBoxPersonality.TabIndex = 26;
            // 
            // grpBoxModbus
            // 
            grpBoxModbus.BackColor = System.Drawing.Color.AliceBlue;
            grpBoxModbus.Controls.Add(ckBxQTCtrlEn);
            grpBoxModbus.Controls.Add(ckBxRemoteSetEn);
            grpBoxModbus.Controls.Add(ckBxForcedTripEn);
            grpBoxModbus.Location = new System.Drawing.Point(6, 118);
            grpBoxModbus.Name = "grpBoxModbus";
            grpBoxModbus.Size = new System.Drawing.Size(130, 107);
            grpBoxModbus.TabIndex = 21;
            grpBoxModbus.TabStop = false;
            grpBoxModbus.Text = "Modbus";
            // 
            // ckBxQTCtrlEn
            // 
            ckBxQTCtrlEn.AutoSize = true;
            ckBxQTCtrlEn.BackColor = System.Drawing.Color.Transparent;
            ckBxQTCtrlEn.Location = new System.Drawing.Point(10, 86);
            ckBxQTCtrlEn.Name = "ckBxQTCtrlEn";
            ckBxQTCtrlEn.Size = new System.Drawing.Size(77, 17);
            ckBxQTCtrlEn.TabIndex = 13;
            ckBxQTCtrlEn.Text = "QT Control";
            ckBxQTCtrlEn.UseVisualStyleBackColor = false;
            ckBxQTCtrlEn.CheckedChanged += controlValueChanged;
            // 
            // ckBxRemoteSetEn
            // 
            ckBxRemoteSetEn.AutoSize = true;
            ckBxRemoteSetEn.BackColor = System.Drawing.Color.Transparent;
            ckBxRemoteSetEn.Location = new System.Drawing.Point(10, 56);
            ckBxRemoteSetEn.Name = "ckBxRemoteSetEn";
            ckBxRemoteSetEn.Size = new System.Drawing.Size(85, 17);
            ckBxRemoteSetEn.TabIndex = 14;
            ckBxRemoteSetEn.Text = "Edit Settings";
            ckBxRemoteSetEn.UseVisualStyleBackColor = false;
            ckBxRemoteSetEn.CheckedChanged += controlValueChanged;
            // 
            // ckBxForcedTripEn
            // 
            ckBxForcedTripEn.AutoSize = true;
            ckBxForcedTripEn.BackColor = System.Drawing.Color.Transparent;
            ckBxForcedTripEn.Location = new System.Drawing.Point(10, 26);
            ckBxForcedTripEn.Name = "ckBxForcedTripEn";
            ckBxForcedTripEn.Size = new System.Drawing.Size(80, 17);
            ckBxForcedTripEn.TabIndex = 13;
            ckBxForcedTripEn.Text = "Forced Trip";
            ckBxForcedTripEn.UseVisualStyleBackColor = false;
            ckBxForcedTripEn.CheckedChanged += controlValueChanged;
            // 
            // grpSluggishBrk
            // 
            grpSluggishBrk.BackColor = System.Drawing.Color.AliceBlue;
            grpSluggishBrk.Controls.Add(lblThreshold);
            grpSluggishBrk.Controls.Add(chkBoxDetection);
            grpSluggishBrk.Controls.Add(numUpDownSluggishBrkr);
            grpSluggishBrk.Controls.Add(lblSBmsec);
            grpSluggishBrk.Location = new System.Drawing.Point(6, 0);
            grpSluggishBrk.Name = "grpSluggishBrk";
            grpSluggishBrk.Size = new System.Drawing.Size(130, 112);
            grpSluggishBrk.TabIndex = 20;
            grpSluggishBrk.TabStop = false;
            grpSluggishBrk.Text = "Sluggish Breaker";
            // 
            // lblThreshold
            // 
            lblThreshold.AutoSize = true;
            lblThreshold.Location = new System.Drawing.Point(10, 58);
            lblThreshold.Name = "lblThreshold";
            lblThreshold.Size = new System.Drawing.Size(54, 13);
            lblThreshold.TabIndex = 32;
            lblThreshold.Text = "Threshold";
            // 
            // chkBoxDetection
            // 
            chkBoxDetection.AutoSize = true;
            chkBoxDetection.BackColor = System.Drawing.Color.Transparent;
            chkBoxDetection.Location = new System.Drawing.Point(10, 26);
            chkBoxDetection.Name = "chkBoxDetection";
            chkBoxDetection.Size = new System.Drawing.Size(72, 17);
            chkBoxDetection.TabIndex = 14;
            chkBoxDetection.Text = "Detection";
            chkBoxDetection.UseVisualStyleBackColor = false;
            chkBoxDetection.CheckedChanged += chkBoxDetection_CheckedChanged;
            // 
            // numUpDownSluggishBrkr
            // 
            numUpDownSluggishBrkr.Location = new System.Drawing.Point(10, 78);
            numUpDownSluggishBrkr.Name = "numUpDownSluggishBrkr";
            numUpDownSluggishBrkr.Size = new System.Drawing.Size(54, 20);
            numUpDownSluggishBrkr.TabIndex = 10;
            numUpDownSluggishBrkr.ValueChanged += numUpDown_ValueChanged;
            // 
            // lblSBmsec
            // 
            lblSBmsec.AutoSize = true;
            lblSBmsec.Location = new System.Drawing.Point(64, 80);
            lblSBmsec.Name = "lblSBmsec";
            lblSBmsec.Size = new System.Drawing.Size(32, 13);
            lblSBmsec.TabIndex = 9;
            lblSBmsec.Text = "msec";
            // 
            // grpRelay
            // 
            grpRelay.BackColor = System.Drawing.Color.AliceBlue;
            grpRelay.Controls.Add(grpProgRelay);
            grpRelay.Controls.Add(grpRRAlarms);
            grpRelay.Controls.Add(lblCurrentAlarm);
            grpRelay.Controls.Add(numUpDnCurrentAlarm);
            grpRelay.Controls.Add(lblCurrentAlarmA);
            grpRelay.Location = new System.Drawing.Point(2, 4);
            grpRelay.Name = "grpRelay";
            grpRelay.Size = new System.Drawing.Size(156, 460);
            grpRelay.TabIndex = 33;
            grpRelay.TabStop = false;
            // 
            // grpRelay2
            // 
            grpRelay2.BackColor = System.Drawing.Color.AliceBlue;
            grpRelay2.Controls.Add(grpProgRelay2);
            grpRelay2.Controls.Add(ckBxCloseBkrOutput);
            grpRelay2.Location = new System.Drawing.Point(160, 316);
            grpRelay2.Name = "grpRelay2";
            grpRelay2.Size = new System.Drawing.Size(140, 148);
            grpRelay2.TabStop = false;
            // 
            // grpProgRelay
            // 
            grpProgRelay.BackColor = System.Drawing.Color.AliceBlue;
            grpProgRelay.Controls.Add(grpZoneBlock1);
            grpProgRelay.Controls.Add(cBoxProgRelay);
            grpProgRelay.Location = new System.Drawing.Point(8, 322);
            grpProgRelay.Name = "grpProgRelay";
            grpProgRelay.Size = new System.Drawing.Size(140, 108);
            grpProgRelay.TabIndex = 25;
            grpProgRelay.TabStop = false;
            grpProgRelay.Text = "Prog Relay 1 Function";
            // 
            // grpProgRelay2
            // 
            grpProgRelay2.BackColor = System.Drawing.Color.AliceBlue;
            grpProgRelay2.Controls.Add(grpZoneBlock2);
            grpProgRelay2.Controls.Add(cBoxProgRelay2);
            grpProgRelay2.Location = new System.Drawing.Point(4, 11);
            grpProgRelay2.Name = "grpProgRelay2";
            grpProgRelay2.Size = new System.Drawing.Size(132, 106);
            grpProgRelay2.TabStop = false;
            grpProgRelay2.Text = "Prog Relay 2 Function";
            // 
            // grpZoneBlock1
            // 
            grpZoneBlock1.BackColor = System.Drawing.Color.AliceBlue;
            grpZoneBlock1.Controls.Add(ckBxZoneBlockGF);
            grpZoneBlock1.Controls.Add(ckBxZoneBlockInst);
            grpZoneBlock1.Controls.Add(ckBxZoneBlockST);
            grpZoneBlock1.Location = new System.Drawing.Point(6, 34);
            grpZoneBlock1.Name = "grpZoneBlock1";
            grpZoneBlock1.Size = new System.Drawing.Size(106, 68);
            grpZoneBlock1.TabIndex = 25;
            grpZoneBlock1.TabStop = false;
            // 
            // grpZoneBlock2
            // 
            grpZoneBlock2.BackColor = System.Drawing.Color.AliceBlue;
            grpZoneBlock2.Controls.Add(ckBxZoneBlockGF2);
            grpZoneBlock2.Controls.Add(ckBxZoneBlockInst2);
            grpZoneBlock2.Controls.Add(ckBxZoneBlockST2);
            grpZoneBlock2.Location = new System.Drawing.Point(6, 34);
            grpZoneBlock2.Name = "grpZoneBlock2";
            grpZoneBlock2.Size = new System.Drawing.Size(106, 68);
            grpZoneBlock2.TabStop = false;
            // 
            // ckBxZoneBlockGF
            // 
            ckBxZoneBlockGF.AutoSize = true;
            ckBxZoneBlockGF.BackColor = System.Drawing.Color.Transparent;
            ckBxZoneBlockGF.Location = new System.Drawing.Point(10, 46);
            ckBxZoneBlockGF.Name = "ckBxZoneBlockGF";
            ckBxZoneBlockGF.Size = new System.Drawing.Size(76, 17);
            ckBxZoneBlockGF.TabIndex = 20;
            ckBxZoneBlockGF.Text = "GF Pickup";
            ckBxZoneBlockGF.UseVisualStyleBackColor = false;
            ckBxZoneBlockGF.CheckedChanged += controlValueChanged;
            // 
            // ckBxZoneBlockGF2
            // 
            ckBxZoneBlockGF2.AutoSize = true;
            ckBxZoneBlockGF2.BackColor = System.Drawing.Color.Transparent;
            ckBxZoneBlockGF2.Location = new System.Drawing.Point(10, 46);
            ckBxZoneBlockGF2.Name = "ckBxZoneBlockGF2";
            ckBxZoneBlockGF2.Size = new System.Drawing.Size(12, 17);
            ckBxZoneBlockGF2.Text = "GF Pickup";
            ckBxZoneBlockGF2.UseVisualStyleBackColor = false;
            ckBxZoneBlockGF2.CheckedChanged += controlValueChanged;
            // 
            // ckBxZoneBlockInst
            // 
            ckBxZoneBlockInst.AutoSize = true;
            ckBxZoneBlockInst.BackColor = System.Drawing.Color.Transparent;
            ckBxZoneBlockInst.Location = new System.Drawing.Point(10, 27);
            ckBxZoneBlockInst.Name = "ckBxZoneBlockInst";
            ckBxZoneBlockInst.Size = new System.Drawing.Size(79, 17);
            ckBxZoneBlockInst.TabIndex = 19;
            ckBxZoneBlockInst.Text = "Inst Pickup";
            ckBxZoneBlockInst.UseVisualStyleBackColor = false;
            ckBxZoneBlockInst.CheckedChanged += controlValueChanged;
            // 
            // ckBxZoneBlockInst2
            // 
            ckBxZoneBlockInst2.AutoSize = true;
            ckBxZoneBlockInst2.BackColor = System.Drawing.Color.Transparent;
            ckBxZoneBlockInst2.Location = new System.Drawing.Point(10, 27);
            ckBxZoneBlockInst2.Name = "ckBxZoneBlockInst2";
            ckBxZoneBlockInst2.Size = new System.Drawing.Size(12, 17);
            ckBxZoneBlockInst2.Text = "Inst Pickup";
            ckBxZoneBlockInst2.UseVisualStyleBackColor = false;
            ckBxZoneBlockInst2.CheckedChanged += controlValueChanged;
            // 
            // ckBxZoneBlockST
            // 
            ckBxZoneBlockST.AutoSize = true;
            ckBxZoneBlockST.BackColor = System.Drawing.Color.Transparent;
            ckBxZoneBlockST.Location = new System.Drawing.Point(10, 8);
            ckBxZoneBlockST.Name = "ckBxZoneBlockST";
            ckBxZoneBlockST.Size = new System.Drawing.Size(76, 17);
            ckBxZoneBlockST.TabIndex = 18;
            ckBxZoneBlockST.Text = "ST Pickup";
            ckBxZoneBlockST.UseVisualStyleBackColor = false;
            ckBxZoneBlockST.CheckedChanged += controlValueChanged;
            // 
            // ckBxZoneBlockST2
            // 
            ckBxZoneBlockST2.AutoSize = true;
            ckBxZoneBlockST2.BackColor = System.Drawing.Color.Transparent;
            ckBxZoneBlockST2.Location = new System.Drawing.Point(10, 8);
            ckBxZoneBlockST2.Name = "ckBxZoneBlockST2";
            ckBxZoneBlockST2.Size = new System.Drawing.Size(12, 17);
            ckBxZoneBlockST2.Text = "ST Pickup";
            ckBxZoneBlockST2.UseVisualStyleBackColor = false;
            ckBxZoneBlockST2.CheckedChanged += controlValueChanged;
            // 
            // cBoxProgRelay
            // 
            cBoxProgRelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxProgRelay.FormattingEnabled = true;
            cBoxProgRelay.Location = new System.Drawing.Point(10, 16);
            cBoxProgRelay.Name = "cBoxProgRelay";
            cBoxProgRelay.Size = new System.Drawing.Size(84, 21);
            cBoxProgRelay.TabIndex = 14;
            cBoxProgRelay.SelectedIndexChanged += cBoxProgRelay_SelectedIndexChanged;
            // 
            // cBoxProgRelay2
            // 
            cBoxProgRelay2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxProgRelay2.FormattingEnabled = true;
            cBoxProgRelay2.Location = new System.Drawing.Point(10, 16);
            cBoxProgRelay2.Name = "cBoxProgRelay2";
            cBoxProgRelay2.Size = new System.Drawing.Size(84, 21);
            cBoxProgRelay2.SelectedIndexChanged += cBoxProgRelay_SelectedIndexChanged;
            // 
            // grpRRAlarms
            // 
            grpRRAlarms.BackColor = System.Drawing.Color.AliceBlue;
            grpRRAlarms.Controls.Add(grpRR1);
            grpRRAlarms.Controls.Add(grpRR2);
            grpRRAlarms.Controls.Add(grpAlarms);
            grpRRAlarms.Location = new System.Drawing.Point(0, 0);
            grpRRAlarms.Name = "grpRRAlarms";
            grpRRAlarms.Size = new System.Drawing.Size(156, 320);
            grpRRAlarms.TabIndex = 16;
            grpRRAlarms.TabStop = false;
            grpRRAlarms.Text = "Alarms";
            // 
            // grpRR2
            // 
            grpRR2.BackColor = System.Drawing.Color.AliceBlue;
            grpRR2.Controls.Add(ckBxReversePower2);
            grpRR2.Controls.Add(ckBxPhaseUnbalance2);
            grpRR2.Controls.Add(ckBxServiceReminder2);
            grpRR2.Controls.Add(ckBxPhaseLoss2);
            grpRR2.Controls.Add(ckBxOverVoltage2);
            grpRR2.Controls.Add(ckBxUnderVoltage2);
            grpRR2.Controls.Add(ckBxGF2);
            grpRR2.Controls.Add(ckBxSlugBrkr2);
            grpRR2.Controls.Add(ckBxActuatorOpen2);
            grpRR2.Controls.Add(ckBxError2);
            grpRR2.Controls.Add(ckBxTrip2);
            grpRR2.Controls.Add(ckBxOverload2);
            grpRR2.Controls.Add(ckBxCurrentAlarm2);
            grpRR2.Controls.Add(ckBxReversedCT2);
            grpRR2.Controls.Add(ckBxCTOpenCircuit2);
            grpRR2.Controls.Add(lblRR2);
            grpRR2.Location = new System.Drawing.Point(22, 12);
            grpRR2.Name = "grpRR2";
            grpRR2.Size = new System.Drawing.Size(20, 306);
            grpRR2.TabStop = false;
            grpRR2.Visible = false;
            grpRR2.Paint += grpBox_Paint;
            // 
            // grpAlarms
            // 
            grpAlarms.BackColor = System.Drawing.Color.AliceBlue;
            grpAlarms.Controls.Add(ckBxReversePower);
            grpAlarms.Controls.Add(ckBxPhaseUnbalance);
            grpAlarms.Controls.Add(ckBxServiceReminder);
            grpAlarms.Controls.Add(ckBxPhaseLoss);
            grpAlarms.Controls.Add(ckBxOverVoltage);
            grpAlarms.Controls.Add(ckBxUnderVoltage);
            grpAlarms.Controls.Add(ckBxGF);
            grpAlarms.Controls.Add(ckBxSlugBrkr);
            grpAlarms.Controls.Add(ckBxActuatorOpen);
            grpAlarms.Controls.Add(ckBxError);
            grpAlarms.Controls.Add(ckBxTrip);
            grpAlarms.Controls.Add(ckBxOverload);
            grpAlarms.Controls.Add(ckBxCurrentAlarm);
            grpAlarms.Controls.Add(ckBxReversedCT);
            grpAlarms.Controls.Add(ckBxCTOpenCircuit);
            grpAlarms.Controls.Add(lblAlarm);
            grpAlarms.Location = new System.Drawing.Point(42, 12);
            grpAlarms.Name = "grpAlarms";
            grpAlarms.Size = new System.Drawing.Size(112, 306);
            grpAlarms.TabStop = false;
            grpAlarms.Paint += grpBox_Paint;
            // 
            // grpRR1
            // 
            grpRR1.BackColor = System.Drawing.Color.AliceBlue;
            grpRR1.Controls.Add(ckBxReversePower1);
            grpRR1.Controls.Add(ckBxPhaseUnbalance1);
            grpRR1.Controls.Add(ckBxServiceReminder1);
            grpRR1.Controls.Add(ckBxPhaseLoss1);
            grpRR1.Controls.Add(ckBxOverVoltage1);
            grpRR1.Controls.Add(ckBxUnderVoltage1);
            grpRR1.Controls.Add(ckBxGF1);
            grpRR1.Controls.Add(ckBxSlugBrkr1);
            grpRR1.Controls.Add(ckBxActuatorOpen1);
            grpRR1.Controls.Add(ckBxError1);
            grpRR1.Controls.Add(ckBxTrip1);
            grpRR1.Controls.Add(ckBxOverload1);
            grpRR1.Controls.Add(ckBxCurrentAlarm1);
            grpRR1.Controls.Add(ckBxReversedCT1);
            grpRR1.Controls.Add(ckBxCTOpenCircuit1);
            grpRR1.Controls.Add(lblRR1);
            grpRR1.Location = new System.Drawing.Point(2, 12);
            grpRR1.Name = "grpRR1";
            grpRR1.Size = new System.Drawing.Size(20, 306);
            grpRR1.TabStop = false;
            grpRR1.Paint += grpBox_Paint;
            // 
            // lblRR1
            // 
            lblRR1.AutoSize = true;
            lblRR1.Location = new System.Drawing.Point(2, 6);
            lblRR1.Name = "lblRR1";
            lblRR1.Size = new System.Drawing.Size(14, 10);
            lblRR1.Text = "R1";
            // 
            // lblRR2
            // 
            lblRR2.AutoSize = true;
            lblRR2.Location = new System.Drawing.Point(2, 6);
            lblRR2.Name = "lblRR2";
            lblRR2.Size = new System.Drawing.Size(14, 10);
            lblRR2.Text = "R2";
            // 
            // lblAlarm
            // 
            lblAlarm.AutoSize = true;
            lblAlarm.Location = new System.Drawing.Point(2, 6);
            lblAlarm.Name = "lblAlarm";
            lblAlarm.Size = new System.Drawing.Size(14, 10);
            lblAlarm.Text = " Alarm";
            // 
            // ckBxPhaseLoss
            // 
            ckBxPhaseLoss.AutoSize = true;
            ckBxPhaseLoss.BackColor = System.Drawing.Color.Transparent;
            ckBxPhaseLoss.Location = new System.Drawing.Point(6, 177);
            ckBxPhaseLoss.Name = "ckBxPhaseLoss";
            ckBxPhaseLoss.Size = new System.Drawing.Size(112, 17);
            ckBxPhaseLoss.TabIndex = 9;
            ckBxPhaseLoss.Text = "Phase Loss / Rev";
            ckBxPhaseLoss.UseVisualStyleBackColor = false;
            ckBxPhaseLoss.CheckedChanged += controlValueChanged;
            // 
            // ckBxPhaseLoss2
            // 
            ckBxPhaseLoss2.AutoSize = true;
            ckBxPhaseLoss2.BackColor = System.Drawing.Color.Transparent;
            ckBxPhaseLoss2.Location = new System.Drawing.Point(6, 177);
            ckBxPhaseLoss2.Name = "ckBxPhaseLoss2";
            ckBxPhaseLoss2.Size = new System.Drawing.Size(12, 17);
            ckBxPhaseLoss2.Text = " ";
            ckBxPhaseLoss2.UseVisualStyleBackColor = false;
            ckBxPhaseLoss2.CheckedChanged += controlValueChanged;
            // 
            // ckBxPhaseLoss1
            // 
            ckBxPhaseLoss1.AutoSize = true;
            ckBxPhaseLoss1.BackColor = System.Drawing.Color.Transparent;
            ckBxPhaseLoss1.Location = new System.Drawing.Point(6, 177);
            ckBxPhaseLoss1.Name = "ckBxPhaseLoss1";
            ckBxPhaseLoss1.Size = new System.Drawing.Size(12, 17);
            ckBxPhaseLoss1.Text = " ";
            ckBxPhaseLoss1.UseVisualStyleBackColor = false;
            ckBxPhaseLoss1.CheckedChanged += controlValueChanged;
            // 
            // ckBxOverVoltage
            // 
            ckBxOverVoltage.AutoSize = true;
            ckBxOverVoltage.BackColor = System.Drawing.Color.Transparent;
            ckBxOverVoltage.Location = new System.Drawing.Point(6, 158);
            ckBxOverVoltage.Name = "ckBxOverVoltage";
            ckBxOverVoltage.Size = new System.Drawing.Size(88, 17);
            ckBxOverVoltage.TabIndex = 8;
            ckBxOverVoltage.Text = "Over Voltage";
            ckBxOverVoltage.UseVisualStyleBackColor = false;
            ckBxOverVoltage.CheckedChanged += controlValueChanged;
            // 
            // ckBxOverVoltage2
            // 
            ckBxOverVoltage2.AutoSize = true;
            ckBxOverVoltage2.BackColor = System.Drawing.Color.Transparent;
            ckBxOverVoltage2.Location = new System.Drawing.Point(6, 158);
            ckBxOverVoltage2.Name = "ckBxOverVoltage2";
            ckBxOverVoltage2.Size = new System.Drawing.Size(12, 17);
            ckBxOverVoltage2.Text = " ";
            ckBxOverVoltage2.UseVisualStyleBackColor = false;
            ckBxOverVoltage2.CheckedChanged += controlValueChanged;
            // 
            // ckBxOverVoltage1
            // 
            ckBxOverVoltage1.AutoSize = true;
            ckBxOverVoltage1.BackColor = System.Drawing.Color.Transparent;
            ckBxOverVoltage1.Location = new System.Drawing.Point(6, 158);
            ckBxOverVoltage1.Name = "ckBxOverVoltage1";
            ckBxOverVoltage1.Size = new System.Drawing.Size(12, 17);
            ckBxOverVoltage1.Text = " ";
            ckBxOverVoltage1.UseVisualStyleBackColor = false;
            ckBxOverVoltage1.CheckedChanged += controlValueChanged;
            // 
            // ckBxUnderVoltage
            // 
            ckBxUnderVoltage.AutoSize = true;
            ckBxUnderVoltage.BackColor = System.Drawing.Color.Transparent;
            ckBxUnderVoltage.Location = new System.Drawing.Point(6, 139);
            ckBxUnderVoltage.Name = "ckBxUnderVoltage";
            ckBxUnderVoltage.Size = new System.Drawing.Size(94, 17);
            ckBxUnderVoltage.TabIndex = 7;
            ckBxUnderVoltage.Text = "Under Voltage";
            ckBxUnderVoltage.UseVisualStyleBackColor = false;
            ckBxUnderVoltage.CheckedChanged += controlValueChanged;
            // 
            // ckBxUnderVoltage2
            // 
            ckBxUnderVoltage2.AutoSize = true;
            ckBxUnderVoltage2.BackColor = System.Drawing.Color.Transparent;
            ckBxUnderVoltage2.Location = new System.Drawing.Point(6, 139);
            ckBxUnderVoltage2.Name = "ckBxUnderVoltage2";
            ckBxUnderVoltage2.Size = new System.Drawing.Size(12, 17);
            ckBxUnderVoltage2.Text = " ";
            ckBxUnderVoltage2.UseVisualStyleBackColor = false;
            ckBxUnderVoltage2.CheckedChanged += controlValueChanged;
            // 
            // ckBxUnderVoltage1
            // 
            ckBxUnderVoltage1.AutoSize = true;
            ckBxUnderVoltage1.BackColor = System.Drawing.Color.Transparent;
            ckBxUnderVoltage1.Location = new System.Drawing.Point(6, 139);
            ckBxUnderVoltage1.Name = "ckBxUnderVoltage1";
            ckBxUnderVoltage1.Size = new System.Drawing.Size(12, 17);
            ckBxUnderVoltage1.Text = " ";
            ckBxUnderVoltage1.UseVisualStyleBackColor = false;
            ckBxUnderVoltage1.CheckedChanged += controlValueChanged;
            // 
            // ckBxGF
            // 
            ckBxGF.AutoSize = true;
            ckBxGF.BackColor = System.Drawing.Color.Transparent;
            ckBxGF.Location = new System.Drawing.Point(6, 120);
            ckBxGF.Name = "ckBxGF";
            ckBxGF.Size = new System.Drawing.Size(87, 17);
            ckBxGF.TabIndex = 6;
            ckBxGF.Text = "Ground Fault";
            ckBxGF.UseVisualStyleBackColor = false;
            ckBxGF.CheckedChanged += controlValueChanged;
            // 
            // ckBxGF2
            // 
            ckBxGF2.AutoSize = true;
            ckBxGF2.BackColor = System.Drawing.Color.Transparent;
            ckBxGF2.Location = new System.Drawing.Point(6, 120);
            ckBxGF2.Name = "ckBxGF2";
            ckBxGF2.Size = new System.Drawing.Size(87, 17);
            ckBxGF2.Text = " ";
            ckBxGF2.UseVisualStyleBackColor = false;
            ckBxGF2.CheckedChanged += controlValueChanged;
            // 
            // ckBxGF1
            // 
            ckBxGF1.AutoSize = true;
            ckBxGF1.BackColor = System.Drawing.Color.Transparent;
            ckBxGF1.Location = new System.Drawing.Point(6, 120);
            ckBxGF1.Name = "ckBxGF1";
            ckBxGF1.Size = new System.Drawing.Size(87, 17);
            ckBxGF1.Text = " ";
            ckBxGF1.UseVisualStyleBackColor = false;
            ckBxGF1.CheckedChanged += controlValueChanged;
            // 
            // ckBxSlugBrkr
            // 
            ckBxSlugBrkr.AutoSize = true;
            ckBxSlugBrkr.BackColor = System.Drawing.Color.Transparent;
            ckBxSlugBrkr.Location = new System.Drawing.Point(6, 101);
            ckBxSlugBrkr.Name = "ckBxSlugBrkr";
            ckBxSlugBrkr.Size = new System.Drawing.Size(106, 17);
            ckBxSlugBrkr.TabIndex = 5;
            ckBxSlugBrkr.Text = "Sluggish Breaker";
            ckBxSlugBrkr.UseVisualStyleBackColor = false;
            ckBxSlugBrkr.CheckedChanged += controlValueChanged;
            // 
            // ckBxSlugBrkr2
            // 
            ckBxSlugBrkr2.AutoSize = true;
            ckBxSlugBrkr2.BackColor = System.Drawing.Color.Transparent;
            ckBxSlugBrkr2.Location = new System.Drawing.Point(6, 101);
            ckBxSlugBrkr2.Name = "ckBxSlugBrkr2";
            ckBxSlugBrkr2.Size = new System.Drawing.Size(12, 17);
            ckBxSlugBrkr2.Text = " ";
            ckBxSlugBrkr2.UseVisualStyleBackColor = false;
            ckBxSlugBrkr2.CheckedChanged += controlValueChanged;
            // 
            // ckBxSlugBrkr1
            // 
            ckBxSlugBrkr1.AutoSize = true;
            ckBxSlugBrkr1.BackColor = System.Drawing.Color.Transparent;
            ckBxSlugBrkr1.Location = new System.Drawing.Point(6, 101);
            ckBxSlugBrkr1.Name = "ckBxSlugBrkr1";
            ckBxSlugBrkr1.Size = new System.Drawing.Size(12, 17);
            ckBxSlugBrkr1.Text = " ";
            ckBxSlugBrkr1.UseVisualStyleBackColor = false;
            ckBxSlugBrkr1.CheckedChanged += controlValueChanged;
            // 
            // ckBxActuatorOpen
            // 
            ckBxActuatorOpen.AutoSize = true;
            ckBxActuatorOpen.BackColor = System.Drawing.Color.Transparent;
            ckBxActuatorOpen.Location = new System.Drawing.Point(6, 82);
            ckBxActuatorOpen.Name = "ckBxActuatorOpen";
            ckBxActuatorOpen.Size = new System.Drawing.Size(95, 17);
            ckBxActuatorOpen.TabIndex = 4;
            ckBxActuatorOpen.Text = "Actuator Open";
            ckBxActuatorOpen.UseVisualStyleBackColor = false;
            ckBxActuatorOpen.CheckedChanged += controlValueChanged;
            // 
            // ckBxActuatorOpen2
            // 
            ckBxActuatorOpen2.AutoSize = true;
            ckBxActuatorOpen2.BackColor = System.Drawing.Color.Transparent;
            ckBxActuatorOpen2.Location = new System.Drawing.Point(6, 82);
            ckBxActuatorOpen2.Name = "ckBxActuatorOpen2";
            ckBxActuatorOpen2.Size = new System.Drawing.Size(12, 17);
            ckBxActuatorOpen2.Text = " ";
            ckBxActuatorOpen2.UseVisualStyleBackColor = false;
            ckBxActuatorOpen2.CheckedChanged += controlValueChanged;
            // 
            // ckBxActuatorOpen1
            // 
            ckBxActuatorOpen1.AutoSize = true;
            ckBxActuatorOpen1.BackColor = System.Drawing.Color.Transparent;
            ckBxActuatorOpen1.Location = new System.Drawing.Point(6, 82);
            ckBxActuatorOpen1.Name = "ckBxActuatorOpen1";
            ckBxActuatorOpen1.Size = new System.Drawing.Size(12, 17);
            ckBxActuatorOpen1.Text = " ";
            ckBxActuatorOpen1.UseVisualStyleBackColor = false;
            ckBxActuatorOpen1.CheckedChanged += controlValueChanged;
            // 
            // ckBxError
            // 
            ckBxError.AutoSize = true;
            ckBxError.BackColor = System.Drawing.Color.Transparent;
            ckBxError.Location = new System.Drawing.Point(6, 63);
            ckBxError.Name = "ckBxError";
            ckBxError.Size = new System.Drawing.Size(86, 17);
            ckBxError.TabIndex = 3;
            ckBxError.Text = "Internal Error";
            ckBxError.UseVisualStyleBackColor = false;
            ckBxError.CheckedChanged += controlValueChanged;
            // 
            // ckBxError2
            // 
            ckBxError2.AutoSize = true;
            ckBxError2.BackColor = System.Drawing.Color.Transparent;
            ckBxError2.Location = new System.Drawing.Point(6, 63);
            ckBxError2.Name = "ckBxError2";
            ckBxError2.Size = new System.Drawing.Size(12, 17);
            ckBxError2.Text = " ";
            ckBxError2.UseVisualStyleBackColor = false;
            ckBxError2.CheckedChanged += controlValueChanged;
            // 
            // ckBxError1
            // 
            ckBxError1.AutoSize = true;
            ckBxError1.BackColor = System.Drawing.Color.Transparent;
            ckBxError1.Location = new System.Drawing.Point(6, 63);
            ckBxError1.Name = "ckBxError1";
            ckBxError1.Size = new System.Drawing.Size(12, 17);
            ckBxError1.Text = " ";
            ckBxError1.UseVisualStyleBackColor = false;
            ckBxError1.CheckedChanged += controlValueChanged;
            // 
            // ckBxTrip
            // 
            ckBxTrip.AutoSize = true;
            ckBxTrip.BackColor = System.Drawing.Color.Transparent;
            ckBxTrip.Location = new System.Drawing.Point(6, 44);
            ckBxTrip.Name = "ckBxTrip";
            ckBxTrip.Size = new System.Drawing.Size(44, 17);
            ckBxTrip.TabIndex = 2;
            ckBxTrip.Text = "Trip";
            ckBxTrip.UseVisualStyleBackColor = false;
            ckBxTrip.CheckedChanged += controlValueChanged;
            // 
            // ckBxTrip2
            // 
            ckBxTrip2.AutoSize = true;
            ckBxTrip2.BackColor = System.Drawing.Color.Transparent;
            ckBxTrip2.Location = new System.Drawing.Point(6, 44);
            ckBxTrip2.Name = "ckBxTrip2";
            ckBxTrip2.Size = new System.Drawing.Size(12, 17);
            ckBxTrip2.Text = " ";
            ckBxTrip2.UseVisualStyleBackColor = false;
            ckBxTrip2.CheckedChanged += controlValueChanged;
            // 
            // ckBxTrip1
            // 
            ckBxTrip1.AutoSize = true;
            ckBxTrip1.BackColor = System.Drawing.Color.Transparent;
            ckBxTrip1.Location = new System.Drawing.Point(6, 44);
            ckBxTrip1.Name = "ckBxTrip1";
            ckBxTrip1.Size = new System.Drawing.Size(12, 17);
            ckBxTrip1.Text = " ";
            ckBxTrip1.UseVisualStyleBackColor = false;
            ckBxTrip1.CheckedChanged += controlValueChanged;
            // 
            // ckBxOverload
            // 
            ckBxOverload.AutoSize = true;
            ckBxOverload.BackColor = System.Drawing.Color.Transparent;
            ckBxOverload.Location = new System.Drawing.Point(6, 25);
            ckBxOverload.Name = "ckBxOverload";
            ckBxOverload.Size = new System.Drawing.Size(75, 17);
            ckBxOverload.TabIndex = 1;
            ckBxOverload.Text = "LT Pickup";
            ckBxOverload.UseVisualStyleBackColor = false;
            ckBxOverload.CheckedChanged += controlValueChanged;
            // 
            // ckBxOverload2
            // 
            ckBxOverload2.AutoSize = true;
            ckBxOverload2.BackColor = System.Drawing.Color.Transparent;
            ckBxOverload2.Location = new System.Drawing.Point(6, 25);
            ckBxOverload2.Name = "ckBxOverload2";
            ckBxOverload2.Size = new System.Drawing.Size(12, 17);
            ckBxOverload2.Text = " ";
            ckBxOverload2.UseVisualStyleBackColor = false;
            ckBxOverload2.CheckedChanged += controlValueChanged;
            // 
            // ckBxOverload1
            // 
            ckBxOverload1.AutoSize = true;
            ckBxOverload1.BackColor = System.Drawing.Color.Transparent;
            ckBxOverload1.Location = new System.Drawing.Point(6, 25);
            ckBxOverload1.Name = "ckBxOverload1";
            ckBxOverload1.Size = new System.Drawing.Size(12, 17);
            ckBxOverload1.Text = " ";
            ckBxOverload1.UseVisualStyleBackColor = false;
            ckBxOverload1.CheckedChanged += controlValueChanged;
            // 
            // grpTrip
            // 
            grpTrip.BackColor = System.Drawing.Color.FromArgb(250, 250, 255);
            grpTrip.Controls.Add(grpUB);
            grpTrip.Controls.Add(grpEmpty1);
            grpTrip.Controls.Add(grpVoltages);
            grpTrip.Controls.Add(grpNOL);
            grpTrip.Controls.Add(grpNP);
            grpTrip.Controls.Add(grpQTGF);
            grpTrip.Controls.Add(grpQTinst);
            grpTrip.Controls.Add(grpInst);
            grpTrip.Controls.Add(grpGF);
            grpTrip.Controls.Add(grpST);
            grpTrip.Controls.Add(grpLT);
            grpTrip.Location = new System.Drawing.Point(5, 125);
            grpTrip.Name = "grpTrip";
            grpTrip.Size = new System.Drawing.Size(710, 468);
            grpTrip.TabIndex = 32;
            grpTrip.TabStop = false;
            grpTrip.Text = "Trip Settings";
            // 
            // grpUB
            // 
            grpUB.BackColor = System.Drawing.Color.AliceBlue;
            grpUB.Controls.Add(cBoxUBMode);
            grpUB.Controls.Add(numUpDownUBdelay);
            grpUB.Controls.Add(numUpDownUBpickup);
            grpUB.Controls.Add(lblSecsUBDelay);
            grpUB.Controls.Add(lblPercUBPickup);
            grpUB.Controls.Add(lblUBDelay);
            grpUB.Controls.Add(lblUBpickup);
            grpUB.Location = new System.Drawing.Point(125, 272);
            grpUB.Name = "grpUB";
            grpUB.Size = new System.Drawing.Size(110, 190);
            grpUB.TabIndex = 25;
            grpUB.TabStop = false;
            grpUB.Text = "Phase Current Unbalance";
            // 
            // cBoxUBMode
            // 
            cBoxUBMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxUBMode.FormattingEnabled = true;
            cBoxUBMode.Location = new System.Drawing.Point(5, 30);
            cBoxUBMode.Name = "cBoxUBMode";
            cBoxUBMode.Size = new System.Drawing.Size(64, 21);
            cBoxUBMode.TabIndex = 16;
            cBoxUBMode.SelectedIndexChanged += cBoxUBMode_SelectedIndexChanged;
            // 
            // numUpDownUBdelay
            // 
            numUpDownUBdelay.DecimalPlaces = 1;
            numUpDownUBdelay.Location = new System.Drawing.Point(5, 143);
            numUpDownUBdelay.Name = "numUpDownUBdelay";
            numUpDownUBdelay.Size = new System.Drawing.Size(54, 20);
            numUpDownUBdelay.TabIndex = 7;
            numUpDownUBdelay.ValueChanged += numUpDown_ValueChanged;
            // 
            // numUpDownUBpickup
            // 
            numUpDownUBpickup.DecimalPlaces = 1;
            numUpDownUBpickup.Location = new System.Drawing.Point(5, 83);
            numUpDownUBpickup.Name = "numUpDownUBpickup";
            numUpDownUBpickup.Size = new System.Drawing.Size(54, 20);
            numUpDownUBpickup.TabIndex = 6;
            numUpDownUBpickup.ValueChanged += numUpDownUBpickup_ValueChanged;
            // 
            // lblSecsUBDelay
            // 
            lblSecsUBDelay.AutoSize = true;
            lblSecsUBDelay.Location = new System.Drawing.Point(64, 145);
            lblSecsUBDelay.Name = "lblSecsUBDelay";
            lblSecsUBDelay.Size = new System.Drawing.Size(26, 13);
            lblSecsUBDelay.TabIndex = 5;
            lblSecsUBDelay.Text = "Sec";
            // 
            // lblPercUBPickup
            // 
            lblPercUBPickup.AutoSize = true;
            lblPercUBPickup.Location = new System.Drawing.Point(64, 85);
            lblPercUBPickup.Name = "lblPercUBPickup";
            lblPercUBPickup.Size = new System.Drawing.Size(15, 13);
            lblPercUBPickup.TabIndex = 2;
            lblPercUBPickup.Text = "%";
            // 
            // lblUBDelay
            // 
            lblUBDelay.AutoSize = true;
            lblUBDelay.Location = new System.Drawing.Point(5, 119);
            lblUBDelay.Name = "lblUBDelay";
            lblUBDelay.Size = new System.Drawing.Size(52, 13);
            lblUBDelay.TabIndex = 3;
            lblUBDelay.Text = "UB Delay";
            // 
            // lblUBpickup
            // 
            lblUBpickup.AutoSize = true;
            lblUBpickup.Location = new System.Drawing.Point(5, 59);
            lblUBpickup.Name = "lblUBpickup";
            lblUBpickup.Size = new System.Drawing.Size(58, 13);
            lblUBpickup.TabIndex = 0;
            lblUBpickup.Text = "UB Pickup";
            // 
            // grpEmpty1
            // 
            grpEmpty1.BackColor = System.Drawing.Color.AliceBlue;
            grpEmpty1.Location = new System.Drawing.Point(358, 304);
            grpEmpty1.Name = "grpEmpty1";
            grpEmpty1.Size = new System.Drawing.Size(100, 158);
            grpEmpty1.TabIndex = 23;
            grpEmpty1.TabStop = false;
            // 
            // grpEmpty2
            // 
            grpEmpty2.BackColor = System.Drawing.Color.AliceBlue;
            grpEmpty2.Location = new System.Drawing.Point(160, 2);
            grpEmpty2.Name = "grpEmpty2";
            grpEmpty2.Size = new System.Drawing.Size(142, 316);
            grpEmpty2.TabStop = false;
            // 
            // grpVoltages
            // 
            grpVoltages.BackColor = System.Drawing.Color.AliceBlue;
            grpVoltages.Controls.Add(grpOverVoltage);
            grpVoltages.Controls.Add(grpUnderVoltage);
            grpVoltages.Controls.Add(grpPhases);
            grpVoltages.Location = new System.Drawing.Point(465, 2);
            grpVoltages.Name = "grpVoltages";
            grpVoltages.Size = new System.Drawing.Size(240, 460);
            grpVoltages.TabIndex = 7;
            grpVoltages.TabStop = false;
            grpVoltages.Text = "Requires VDM";
            // 
            // grpOverVoltage
            // 
            grpOverVoltage.BackColor = System.Drawing.Color.AliceBlue;
            grpOverVoltage.Controls.Add(numUpDownOVdelayAlm);
            grpOverVoltage.Controls.Add(numUpDownOVpickupAlm);
            grpOverVoltage.Controls.Add(lblOVAlmSec);
            grpOverVoltage.Controls.Add(lblOVV);
            grpOverVoltage.Controls.Add(lblOVAlmDel);
            grpOverVoltage.Controls.Add(lblOVAlm);
            grpOverVoltage.Controls.Add(ckBxOValm);
            grpOverVoltage.Controls.Add(ckBxOVON);
            grpOverVoltage.Controls.Add(numUpDownOVdelay);
            grpOverVoltage.Controls.Add(numUpDownOVpickup);
            grpOverVoltage.Controls.Add(lblOVTripSec);
            grpOverVoltage.Controls.Add(lblOVTripV);
            grpOverVoltage.Controls.Add(lblOVdelay);
            grpOverVoltage.Controls.Add(lblOVpickup);
            grpOverVoltage.Location = new System.Drawing.Point(5, 238);
            grpOverVoltage.Name = "grpOverVoltage";
            grpOverVoltage.Size = new System.Drawing.Size(110, 218);
            grpOverVoltage.TabIndex = 22;
            grpOverVoltage.TabStop = false;
            grpOverVoltage.Text = "Over Voltage";
            // 
            // numUpDownOVdelayAlm
            // 
            numUpDownOVdelayAlm.DecimalPlaces = 1;
            numUpDownOVdelayAlm.Location = new System.Drawing.Point(6, 188);
            numUpDownOVdelayAlm.Name = "numUpDownOVdelayAlm";
            numUpDownOVdelayAlm.Size = new System.Drawing.Size(54, 20);
            numUpDownOVdelayAlm.TabIndex = 22;
            // 
            // numUpDownOVpickupAlm
            // 
            numUpDownOVpickupAlm.DecimalPlaces = 1;
            numUpDownOVpickupAlm.Location = new System.Drawing.Point(6, 152);
            numUpDownOVpickupAlm.Name = "numUpDownOVpickupAlm";
            numUpDownOVpickupAlm.Size = new System.Drawing.Size(54, 20);
            numUpDownOVpickupAlm.TabIndex = 21;
            numUpDownOVpickupAlm.ValueChanged += numUpDownOVpickupAlm_ValueChanged;
            // 
            // lblOVAlmSec
            // 
            lblOVAlmSec.AutoSize = true;
            lblOVAlmSec.Location = new System.Drawing.Point(62, 190);
            lblOVAlmSec.Name = "lblOVAlmSec";
            lblOVAlmSec.Size = new System.Drawing.Size(26, 13);
            lblOVAlmSec.TabIndex = 20;
            lblOVAlmSec.Text = "Sec";
            // 
            // lblOVV
            // 
            lblOVV.AutoSize = true;
            lblOVV.Location = new System.Drawing.Point(62, 154);
            lblOVV.Name = "lblOVV";
            lblOVV.Size = new System.Drawing.Size(14, 13);
            lblOVV.TabIndex = 18;
            lblOVV.Text = "V";
            // 
            // lblOVAlmDel
            // 
            lblOVAlmDel.AutoSize = true;
            lblOVAlmDel.Location = new System.Drawing.Point(6, 172);
            lblOVAlmDel.Name = "lblOVAlmDel";
            lblOVAlmDel.Size = new System.Drawing.Size(52, 13);
            lblOVAlmDel.TabIndex = 19;
            lblOVAlmDel.Text = "OV Delay";
            // 
            // lblOVAlm
            // 
            lblOVAlm.AutoSize = true;
            lblOVAlm.Location = new System.Drawing.Point(4, 136);
            lblOVAlm.Name = "lblOVAlm";
            lblOVAlm.Size = new System.Drawing.Size(58, 13);
            lblOVAlm.TabIndex = 17;
            lblOVAlm.Text = "OV Pickup";
            // 
            // ckBxOValm
            // 
            ckBxOValm.AutoSize = true;
            ckBxOValm.BackColor = System.Drawing.Color.Transparent;
            ckBxOValm.Location = new System.Drawing.Point(6, 120);
            ckBxOValm.Name = "ckBxOValm";
            ckBxOValm.Size = new System.Drawing.Size(52, 17);
            ckBxOValm.TabIndex = 8;
            ckBxOValm.Text = "Alarm";
            ckBxOValm.UseVisualStyleBackColor = false;
            ckBxOValm.CheckedChanged += ckBxOValm_CheckedChanged;
            // 
            // ckBxOVON
            // 
            ckBxOVON.AutoSize = true;
            ckBxOVON.BackColor = System.Drawing.Color.Transparent;
            ckBxOVON.Location = new System.Drawing.Point(6, 17);
            ckBxOVON.Name = "ckBxOVON";
            ckBxOVON.Size = new System.Drawing.Size(44, 17);
            ckBxOVON.TabIndex = 9;
            ckBxOVON.Text = "Trip";
            ckBxOVON.UseVisualStyleBackColor = false;
            ckBxOVON.CheckedChanged += ckBxOVON_CheckedChanged;
            // 
            // numUpDownOVdelay
            // 
            numUpDownOVdelay.DecimalPlaces = 1;
            numUpDownOVdelay.Location = new System.Drawing.Point(6, 86);
            numUpDownOVdelay.Name = "numUpDownOVdelay";
            numUpDownOVdelay.Size = new System.Drawing.Size(54, 20);
            numUpDownOVdelay.TabIndex = 7;
            numUpDownOVdelay.ValueChanged += controlValueChanged;
            // 
            // numUpDownOVpickup
            // 
            numUpDownOVpickup.DecimalPlaces = 1;
            numUpDownOVpickup.Location = new System.Drawing.Point(6, 50);
            numUpDownOVpickup.Name = "numUpDownOVpickup";
            numUpDownOVpickup.Size = new System.Drawing.Size(54, 20);
            numUpDownOVpickup.TabIndex = 6;
            numUpDownOVpickup.ValueChanged += numUpDownOVpickup_ValueChanged;
            // 
            // lblOVTripSec
            // 
            lblOVTripSec.AutoSize = true;
            lblOVTripSec.Location = new System.Drawing.Point(62, 88);
            lblOVTripSec.Name = "lblOVTripSec";
            lblOVTripSec.Size = new System.Drawing.Size(26, 13);
            lblOVTripSec.TabIndex = 5;
            lblOVTripSec.Text = "Sec";
            // 
            // lblOVTripV
            // 
            lblOVTripV.AutoSize = true;
            lblOVTripV.Location = new System.Drawing.Point(62, 52);
            lblOVTripV.Name = "lblOVTripV";
            lblOVTripV.Size = new System.Drawing.Size(14, 13);
            lblOVTripV.TabIndex = 2;
            lblOVTripV.Text = "V";
            // 
            // lblOVdelay
            // 
            lblOVdelay.AutoSize = true;
            lblOVdelay.Location = new System.Drawing.Point(3, 70);
            lblOVdelay.Name = "lblOVdelay";
            lblOVdelay.Size = new System.Drawing.Size(52, 13);
            lblOVdelay.TabIndex = 3;
            lblOVdelay.Text = "OV Delay";
            // 
            // lblOVpickup
            // 
            lblOVpickup.AutoSize = true;
            lblOVpickup.Location = new System.Drawing.Point(4, 34);
            lblOVpickup.Name = "lblOVpickup";
            lblOVpickup.Size = new System.Drawing.Size(58, 13);
            lblOVpickup.TabIndex = 0;
            lblOVpickup.Text = "OV Pickup";
            // 
            // grpUnderVoltage
            // 
            grpUnderVoltage.BackColor = System.Drawing.Color.AliceBlue;
            grpUnderVoltage.Controls.Add(numUpDownUVdelayAlm);
            grpUnderVoltage.Controls.Add(numUpDownUVpickupAlm);
            grpUnderVoltage.Controls.Add(lblUVV);
            grpUnderVoltage.Controls.Add(lblUVAlmSec);
            grpUnderVoltage.Controls.Add(lblUVAlm);
            grpUnderVoltage.Controls.Add(lblUVAlmDel);
            grpUnderVoltage.Controls.Add(ckBxUValm);
            grpUnderVoltage.Controls.Add(ckBxUVON);
            grpUnderVoltage.Controls.Add(numUpDownUVdelay);
            grpUnderVoltage.Controls.Add(numUpDownUVpickup);
            grpUnderVoltage.Controls.Add(lblUVTripSec);
            grpUnderVoltage.Controls.Add(lblUVTripV);
            grpUnderVoltage.Controls.Add(lblUVdelay);
            grpUnderVoltage.Controls.Add(lblUVpickup);
            grpUnderVoltage.Location = new System.Drawing.Point(5, 15);
            grpUnderVoltage.Name = "grpUnderVoltage";
            grpUnderVoltage.Size = new System.Drawing.Size(110, 217);
            grpUnderVoltage.TabIndex = 21;
            grpUnderVoltage.TabStop = false;
            grpUnderVoltage.Text = "Under Voltage";
            // 
            // numUpDownUVdelayAlm
            // 
            numUpDownUVdelayAlm.DecimalPlaces = 1;
            numUpDownUVdelayAlm.Location = new System.Drawing.Point(6, 188);
            numUpDownUVdelayAlm.Name = "numUpDownUVdelayAlm";
            numUpDownUVdelayAlm.Size = new System.Drawing.Size(54, 20);
            numUpDownUVdelayAlm.TabIndex = 19;
            // 
            // numUpDownUVpickupAlm
            // 
            numUpDownUVpickupAlm.DecimalPlaces = 1;
            numUpDownUVpickupAlm.Location = new System.Drawing.Point(6, 152);
            numUpDownUVpickupAlm.Name = "numUpDownUVpickupAlm";
            numUpDownUVpickupAlm.Size = new System.Drawing.Size(54, 20);
            numUpDownUVpickupAlm.TabIndex = 17;
            numUpDownUVpickupAlm.ValueChanged += numUpDownUVpickupAlm_ValueChanged;
            // 
            // lblUVV
            // 
            lblUVV.AutoSize = true;
            lblUVV.Location = new System.Drawing.Point(62, 154);
            lblUVV.Name = "lblUVV";
            lblUVV.Size = new System.Drawing.Size(14, 13);
            lblUVV.TabIndex = 16;
            lblUVV.Text = "V";
            // 
            // lblUVAlmSec
            // 
            lblUVAlmSec.AutoSize = true;
            lblUVAlmSec.Location = new System.Drawing.Point(62, 190);
            lblUVAlmSec.Name = "lblUVAlmSec";
            lblUVAlmSec.Size = new System.Drawing.Size(26, 13);
            lblUVAlmSec.TabIndex = 18;
            lblUVAlmSec.Text = "Sec";
            // 
            // lblUVAlm
            // 
            lblUVAlm.AutoSize = true;
            lblUVAlm.Location = new System.Drawing.Point(7, 136);
            lblUVAlm.Name = "lblUVAlm";
            lblUVAlm.Size = new System.Drawing.Size(58, 13);
            lblUVAlm.TabIndex = 20;
            lblUVAlm.Text = "UV Pickup";
            // 
            // lblUVAlmDel
            // 
            lblUVAlmDel.AutoSize = true;
            lblUVAlmDel.Location = new System.Drawing.Point(7, 172);
            lblUVAlmDel.Name = "lblUVAlmDel";
            lblUVAlmDel.Size = new System.Drawing.Size(52, 13);
            lblUVAlmDel.TabIndex = 21;
            lblUVAlmDel.Text = "UV Delay";
            // 
            // ckBxUValm
            // 
            ckBxUValm.AutoSize = true;
            ckBxUValm.BackColor = System.Drawing.Color.Transparent;
            ckBxUValm.Location = new System.Drawing.Point(7, 120);
            ckBxUValm.Name = "ckBxUValm";
            ckBxUValm.Size = new System.Drawing.Size(52, 17);
            ckBxUValm.TabIndex = 8;
            ckBxUValm.Text = "Alarm";
            ckBxUValm.UseVisualStyleBackColor = false;
            ckBxUValm.CheckedChanged += ckBxUValm_CheckedChanged;
            // 
            // ckBxUVON
            // 
            ckBxUVON.AutoSize = true;
            ckBxUVON.BackColor = System.Drawing.Color.Transparent;
            ckBxUVON.Location = new System.Drawing.Point(7, 17);
            ckBxUVON.Name = "ckBxUVON";
            ckBxUVON.Size = new System.Drawing.Size(44, 17);
            ckBxUVON.TabIndex = 9;
            ckBxUVON.Text = "Trip";
            ckBxUVON.UseVisualStyleBackColor = false;
            ckBxUVON.CheckedChanged += ckBxUVON_CheckedChanged;
            // 
            // numUpDownUVdelay
            // 
            numUpDownUVdelay.DecimalPlaces = 1;
            numUpDownUVdelay.Location = new System.Drawing.Point(6, 86);
            numUpDownUVdelay.Name = "numUpDownUVdelay";
            numUpDownUVdelay.Size = new System.Drawing.Size(54, 20);
            numUpDownUVdelay.TabIndex = 7;
            numUpDownUVdelay.ValueChanged += controlValueChanged;
            // 
            // numUpDownUVpickup
            // 
            numUpDownUVpickup.DecimalPlaces = 1;
            numUpDownUVpickup.Location = new System.Drawing.Point(6, 50);
            numUpDownUVpickup.Name = "numUpDownUVpickup";
            numUpDownUVpickup.Size = new System.Drawing.Size(54, 20);
            numUpDownUVpickup.TabIndex = 6;
            numUpDownUVpickup.ValueChanged += numUpDownUVpickup_ValueChanged;
            // 
            // lblUVTripSec
            // 
            lblUVTripSec.AutoSize = true;
            lblUVTripSec.Location = new System.Drawing.Point(62, 88);
            lblUVTripSec.Name = "lblUVTripSec";
            lblUVTripSec.Size = new System.Drawing.Size(26, 13);
            lblUVTripSec.TabIndex = 5;
            lblUVTripSec.Text = "Sec";
            // 
            // lblUVTripV
            // 
            lblUVTripV.AutoSize = true;
            lblUVTripV.Location = new System.Drawing.Point(62, 52);
            lblUVTripV.Name = "lblUVTripV";
            lblUVTripV.Size = new System.Drawing.Size(14, 13);
            lblUVTripV.TabIndex = 2;
            lblUVTripV.Text = "V";
            // 
            // lblUVdelay
            // 
            lblUVdelay.AutoSize = true;
            lblUVdelay.Location = new System.Drawing.Point(3, 70);
            lblUVdelay.Name = "lblUVdelay";
            lblUVdelay.Size = new System.Drawing.Size(52, 13);
            lblUVdelay.TabIndex = 3;
            lblUVdelay.Text = "UV Delay";
            // 
            // lblUVpickup
            // 
            lblUVpickup.AutoSize = true;
            lblUVpickup.Location = new System.Drawing.Point(4, 34);
            lblUVpickup.Name = "lblUVpickup";
            lblUVpickup.Size = new System.Drawing.Size(58, 13);
            lblUVpickup.TabIndex = 0;
            lblUVpickup.Text = "UV Pickup";
            // 
            // grpPhases
            // 
            grpPhases.BackColor = System.Drawing.Color.AliceBlue;
            grpPhases.Controls.Add(grpRevPower);
            grpPhases.Controls.Add(lblRotation);
            grpPhases.Controls.Add(grpPhaseLoss);
            grpPhases.Location = new System.Drawing.Point(120, 15);
            grpPhases.Name = "grpPhases";
            grpPhases.Size = new System.Drawing.Size(115, 440);
            grpPhases.TabIndex = 7;
            grpPhases.TabStop = false;
            // 
            // grpRevPower
            // 
            grpRevPower.BackColor = System.Drawing.Color.AliceBlue;
            grpRevPower.Controls.Add(numUpDnRPdelay);
            grpRevPower.Controls.Add(cBoxRPMode);
            grpRevPower.Controls.Add(numUpDnRPpickup);
            grpRevPower.Controls.Add(lblRPDelayUnits);
            grpRevPower.Controls.Add(lblRPPickupUnits);
            grpRevPower.Controls.Add(lblRPDelay);
            grpRevPower.Controls.Add(lblRPPickup);
            grpRevPower.Location = new System.Drawing.Point(6, 264);
            grpRevPower.Name = "grpRevPower";
            grpRevPower.Size = new System.Drawing.Size(105, 174);
            grpRevPower.TabIndex = 26;
            grpRevPower.TabStop = false;
            grpRevPower.Text = "Reverse Power";
            // 
            // numUpDnRPdelay
            // 
            numUpDnRPdelay.Location = new System.Drawing.Point(10, 125);
            numUpDnRPdelay.Name = "numUpDnRPdelay";
            numUpDnRPdelay.Size = new System.Drawing.Size(54, 20);
            numUpDnRPdelay.TabIndex = 16;
            numUpDnRPdelay.ValueChanged += numUpDown_ValueChanged;
            // 
            // cBoxRPMode
            // 
            cBoxRPMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxRPMode.FormattingEnabled = true;
            cBoxRPMode.Location = new System.Drawing.Point(10, 25);
            cBoxRPMode.Name = "cBoxRPMode";
            cBoxRPMode.Size = new System.Drawing.Size(64, 21);
            cBoxRPMode.TabIndex = 15;
            cBoxRPMode.SelectedIndexChanged += cBoxRPMode_SelectedIndexChanged;
            // 
            // numUpDnRPpickup
            // 
            numUpDnRPpickup.Location = new System.Drawing.Point(10, 75);
            numUpDnRPpickup.Name = "numUpDnRPpickup";
            numUpDnRPpickup.Size = new System.Drawing.Size(54, 20);
            numUpDnRPpickup.TabIndex = 12;
            numUpDnRPpickup.ValueChanged += numUpDown_ValueChanged;
            // 
            // lblRPDelayUnits
            // 
            lblRPDelayUnits.AutoSize = true;
            lblRPDelayUnits.Location = new System.Drawing.Point(64, 127);
            lblRPDelayUnits.Name = "lblRPDelayUnits";
            lblRPDelayUnits.Size = new System.Drawing.Size(26, 13);
            lblRPDelayUnits.TabIndex = 8;
            lblRPDelayUnits.Text = "Sec";
            // 
            // lblRPPickupUnits
            // 
            lblRPPickupUnits.AutoSize = true;
            lblRPPickupUnits.Location = new System.Drawing.Point(64, 77);
            lblRPPickupUnits.Name = "lblRPPickupUnits";
            lblRPPickupUnits.Size = new System.Drawing.Size(25, 13);
            lblRPPickupUnits.TabIndex = 4;
            lblRPPickupUnits.Text = "KW";
            // 
            // lblRPDelay
            // 
            lblRPDelay.AutoSize = true;
            lblRPDelay.Location = new System.Drawing.Point(10, 105);
            lblRPDelay.Name = "lblRPDelay";
            lblRPDelay.Size = new System.Drawing.Size(52, 13);
            lblRPDelay.TabIndex = 6;
            lblRPDelay.Text = "RP Delay";
            // 
            // lblRPPickup
            // 
            lblRPPickup.AutoSize = true;
            lblRPPickup.Location = new System.Drawing.Point(10, 55);
            lblRPPickup.Name = "lblRPPickup";
            lblRPPickup.Size = new System.Drawing.Size(58, 13);
            lblRPPickup.TabIndex = 2;
            lblRPPickup.Text = "RP Pickup";
            // 
            // lblRotation
            // 
            lblRotation.AutoSize = true;
            lblRotation.Location = new System.Drawing.Point(10, 200);
            lblRotation.Name = "lblRotation";
            lblRotation.Size = new System.Drawing.Size(133, 44);
            lblRotation.Text = "System Rotation";
            // 
            // radBtnCBA
            // 
            radBtnCBA.AutoSize = true;
            radBtnCBA.BackColor = System.Drawing.Color.Transparent;
            radBtnCBA.Location = new System.Drawing.Point(54, 220);
            radBtnCBA.Name = "radBtnCBA";
            radBtnCBA.Size = new System.Drawing.Size(46, 17);
            radBtnCBA.TabIndex = 6;
            radBtnCBA.Text = "CBA";
            radBtnCBA.UseVisualStyleBackColor = false;
            radBtnCBA.CheckedChanged += controlValueChanged;
            // 
            // radBtnABC
            // 
            radBtnABC.AutoSize = true;
            radBtnABC.BackColor = System.Drawing.Color.Transparent;
            radBtnABC.Location = new System.Drawing.Point(10, 220);
            radBtnABC.Name = "radBtnABC";
            radBtnABC.Size = new System.Drawing.Size(46, 17);
            radBtnABC.TabIndex = 5;
            radBtnABC.Text = "ABC";
            radBtnABC.UseVisualStyleBackColor = false;
            radBtnABC.CheckedChanged += controlValueChanged;
            // 
            // grpPhaseLoss
            // 
            grpPhaseLoss.BackColor = System.Drawing.Color.AliceBlue;
            grpPhaseLoss.Controls.Add(ckBxPhaseLossTrip);
            grpPhaseLoss.Controls.Add(numUpDownPhaseLossDelay);
            grpPhaseLoss.Controls.Add(lblPLDSec);
            grpPhaseLoss.Controls.Add(lblPLRTD);
            grpPhaseLoss.Controls.Add(lblNSOV);
            grpPhaseLoss.Controls.Add(numUpDownNSOV);
            grpPhaseLoss.Controls.Add(lblNSOVperc);
            grpPhaseLoss.Controls.Add(ckBxPhaseLossAlm);
            grpPhaseLoss.Controls.Add(lblRotation);
            grpPhaseLoss.Controls.Add(radBtnCBA);
            grpPhaseLoss.Controls.Add(radBtnABC);
            grpPhaseLoss.Location = new System.Drawing.Point(6, 10);
            grpPhaseLoss.Name = "grpPhaseLoss";
            grpPhaseLoss.Size = new System.Drawing.Size(105, 250);
            grpPhaseLoss.TabIndex = 22;
            grpPhaseLoss.TabStop = false;
            grpPhaseLoss.Text = "Phase Loss / Reverse";
            // 
            // ckBxPhaseLossTrip
            // 
            ckBxPhaseLossTrip.AutoSize = true;
            ckBxPhaseLossTrip.BackColor = System.Drawing.Color.Transparent;
            ckBxPhaseLossTrip.Location = new System.Drawing.Point(10, 40);
            ckBxPhaseLossTrip.Name = "ckBxPhaseLossTrip";
            ckBxPhaseLossTrip.Size = new System.Drawing.Size(44, 17);
            ckBxPhaseLossTrip.TabIndex = 34;
            ckBxPhaseLossTrip.Text = "Trip";
            ckBxPhaseLossTrip.UseVisualStyleBackColor = false;
            ckBxPhaseLossTrip.CheckedChanged += ckBxPhaseLossTrip_CheckedChanged;
            // 
            // numUpDownPhaseLossDelay
            // 
            numUpDownPhaseLossDelay.DecimalPlaces = 1;
            numUpDownPhaseLossDelay.Location = new System.Drawing.Point(10, 82);
            numUpDownPhaseLossDelay.Name = "numUpDownPhaseLossDelay";
            numUpDownPhaseLossDelay.Size = new System.Drawing.Size(54, 20);
            numUpDownPhaseLossDelay.TabIndex = 33;
            numUpDownPhaseLossDelay.ValueChanged += numUpDown_ValueChanged;
            // 
            // lblPLDSec
            // 
            lblPLDSec.AutoSize = true;
            lblPLDSec.Location = new System.Drawing.Point(64, 84);
            lblPLDSec.Name = "lblPLDSec";
            lblPLDSec.Size = new System.Drawing.Size(26, 13);
            lblPLDSec.TabIndex = 32;
            lblPLDSec.Text = "Sec";
            // 
            // lblPLRTD
            // 
            lblPLRTD.AutoSize = true;
            lblPLRTD.Location = new System.Drawing.Point(10, 64);
            lblPLRTD.Name = "lblPLRTD";
            lblPLRTD.Size = new System.Drawing.Size(55, 13);
            lblPLRTD.TabIndex = 31;
            lblPLRTD.Text = "Trip Delay";
            // 
            // lblNSOV
            // 
            lblNSOV.AutoSize = true;
            lblNSOV.Location = new System.Drawing.Point(6, 134);
            lblNSOV.Name = "lblNSOV";
            lblNSOV.Size = new System.Drawing.Size(112, 30);
            lblNSOV.TabIndex = 30;
            lblNSOV.Text = "Negative Seq OV";
            // 
            // numUpDownNSOV
            // 
            numUpDownNSOV.Location = new System.Drawing.Point(10, 165);
            numUpDownNSOV.Name = "numUpDownNSOV";
            numUpDownNSOV.Size = new System.Drawing.Size(54, 20);
            numUpDownNSOV.TabIndex = 29;
            numUpDownNSOV.ValueChanged += numUpDown_ValueChanged;
            // 
            // lblNSOVperc
            // 
            lblNSOVperc.AutoSize = true;
            lblNSOVperc.Location = new System.Drawing.Point(64, 167);
            lblNSOVperc.Name = "lblNSOVperc";
            lblNSOVperc.Size = new System.Drawing.Size(15, 13);
            lblNSOVperc.TabIndex = 28;
            lblNSOVperc.Text = "%";
            // 
            // ckBxPhaseLossAlm
            // 
            ckBxPhaseLossAlm.AutoSize = true;
            ckBxPhaseLossAlm.BackColor = System.Drawing.Color.Transparent;
            ckBxPhaseLossAlm.Location = new System.Drawing.Point(10, 110);
            ckBxPhaseLossAlm.Name = "ckBxPhaseLossAlm";
            ckBxPhaseLossAlm.Size = new System.Drawing.Size(52, 17);
            ckBxPhaseLossAlm.TabIndex = 12;
            ckBxPhaseLossAlm.Text = "Alarm";
            ckBxPhaseLossAlm.UseVisualStyleBackColor = false;
            ckBxPhaseLossAlm.CheckedChanged += ckBxPhaseLossAlm_CheckedChanged;
            // 
            // grpNOL
            // 
            grpNOL.BackColor = System.Drawing.Color.AliceBlue;
            grpNOL.Controls.Add(ckBxNOLON);
            grpNOL.Controls.Add(ckBxNOLThermMem);
            grpNOL.Controls.Add(numUpDownNOLdelay);
            grpNOL.Controls.Add(numUpDownNOLpickup);
            grpNOL.Controls.Add(lblSecsNOLDelay);
            grpNOL.Controls.Add(lblAmpsNOLPickup);
            grpNOL.Controls.Add(lblNOLDelay);
            grpNOL.Controls.Add(lblNOLpickup);
            grpNOL.Location = new System.Drawing.Point(358, 17);
            grpNOL.Name = "grpNOL";
            grpNOL.Size = new System.Drawing.Size(100, 190);
            grpNOL.TabIndex = 6;
            grpNOL.TabStop = false;
            grpNOL.Text = "Neutral Overload";
            grpNOL.Visible = false;
            // 
            // ckBxNOLON
            // 
            ckBxNOLON.AutoSize = true;
            ckBxNOLON.BackColor = System.Drawing.Color.Transparent;
            ckBxNOLON.Location = new System.Drawing.Point(6, 28);
            ckBxNOLON.Name = "ckBxNOLON";
            ckBxNOLON.Size = new System.Drawing.Size(106, 17);
            ckBxNOLON.TabIndex = 9;
            ckBxNOLON.Text = "Trip";
            ckBxNOLON.UseVisualStyleBackColor = false;
            ckBxNOLON.CheckedChanged += ckBxNOLON_CheckedChanged;
            // 
            // ckBxNOLThermMem
            // 
            ckBxNOLThermMem.AutoSize = true;
            ckBxNOLThermMem.BackColor = System.Drawing.Color.Transparent;
            ckBxNOLThermMem.Location = new System.Drawing.Point(6, 164);
            ckBxNOLThermMem.Name = "ckBxNOLThermMem";
            ckBxNOLThermMem.Size = new System.Drawing.Size(104, 17);
            ckBxNOLThermMem.TabIndex = 8;
            ckBxNOLThermMem.Text = "Thermal Mem";
            ckBxNOLThermMem.UseVisualStyleBackColor = false;
            ckBxNOLThermMem.CheckedChanged += controlValueChanged;
            // 
            // numUpDownNOLdelay
            // 
            numUpDownNOLdelay.DecimalPlaces = 1;
            numUpDownNOLdelay.Location = new System.Drawing.Point(7, 132);
            numUpDownNOLdelay.Name = "numUpDownNOLdelay";
            numUpDownNOLdelay.Size = new System.Drawing.Size(54, 20);
            numUpDownNOLdelay.TabIndex = 7;
            numUpDownNOLdelay.ValueChanged += numUpDown_ValueChanged;
            // 
            // numUpDownNOLpickup
            // 
            numUpDownNOLpickup.DecimalPlaces = 1;
            numUpDownNOLpickup.Location = new System.Drawing.Point(7, 77);
            numUpDownNOLpickup.Name = "numUpDownNOLpickup";
            numUpDownNOLpickup.Size = new System.Drawing.Size(54, 20);
            numUpDownNOLpickup.TabIndex = 6;
            numUpDownNOLpickup.ValueChanged += numUpDownNOLpickup_ValueChanged;
            // 
            // lblSecsNOLDelay
            // 
            lblSecsNOLDelay.AutoSize = true;
            lblSecsNOLDelay.Location = new System.Drawing.Point(64, 134);
            lblSecsNOLDelay.Name = "lblSecsNOLDelay";
            lblSecsNOLDelay.Size = new System.Drawing.Size(26, 13);
            lblSecsNOLDelay.TabIndex = 5;
            lblSecsNOLDelay.Text = "Sec";
            // 
            // lblAmpsNOLPickup
            // 
            lblAmpsNOLPickup.AutoSize = true;
            lblAmpsNOLPickup.Location = new System.Drawing.Point(64, 81);
            lblAmpsNOLPickup.Name = "lblAmpsNOLPickup";
            lblAmpsNOLPickup.Size = new System.Drawing.Size(14, 13);
            lblAmpsNOLPickup.TabIndex = 2;
            lblAmpsNOLPickup.Text = "A";
            // 
            // lblNOLDelay
            // 
            lblNOLDelay.AutoSize = true;
            lblNOLDelay.Location = new System.Drawing.Point(4, 110);
            lblNOLDelay.Name = "lblNOLDelay";
            lblNOLDelay.Size = new System.Drawing.Size(59, 13);
            lblNOLDelay.TabIndex = 3;
            lblNOLDelay.Text = "NOL Delay";
            // 
            // lblNOLpickup
            // 
            lblNOLpickup.AutoSize = true;
            lblNOLpickup.Location = new System.Drawing.Point(6, 59);
            lblNOLpickup.Name = "lblNOLpickup";
            lblNOLpickup.Size = new System.Drawing.Size(65, 13);
            lblNOLpickup.TabIndex = 0;
            lblNOLpickup.Text = "NOL Pickup";
            // 
            // grpNP
            // 
            grpNP.BackColor = System.Drawing.Color.AliceBlue;
            grpNP.Controls.Add(ckBxNPON);
            grpNP.Controls.Add(txtNPInst);
            grpNP.Controls.Add(lblNPInstA);
            grpNP.Controls.Add(lblNPInst);
            grpNP.Controls.Add(txtNPST);
            grpNP.Controls.Add(lblNPSTA);
            grpNP.Controls.Add(txtNPLT);
            grpNP.Controls.Add(numUpDownNPP);
            grpNP.Controls.Add(lblNPperc);
            grpNP.Controls.Add(lblNPPercent);
            grpNP.Controls.Add(lblNPLTA);
            grpNP.Controls.Add(lblNPST);
            grpNP.Controls.Add(lblNPLT);
            grpNP.Location = new System.Drawing.Point(358, 17);
            grpNP.Name = "grpNP";
            grpNP.Size = new System.Drawing.Size(100, 278);
            grpNP.TabIndex = 26;
            grpNP.TabStop = false;
            grpNP.Text = "Neutral Trip";
            // 
            // ckBxNPON
            // 
            ckBxNPON.AutoSize = true;
            ckBxNPON.BackColor = System.Drawing.Color.Transparent;
            ckBxNPON.Location = new System.Drawing.Point(9, 28);
            ckBxNPON.Name = "ckBxNPON";
            ckBxNPON.Size = new System.Drawing.Size(111, 17);
            ckBxNPON.TabIndex = 38;
            ckBxNPON.Text = "Trip";
            ckBxNPON.UseVisualStyleBackColor = false;
            ckBxNPON.CheckedChanged += ckBxNPON_CheckedChanged;
            // 
            // txtNPInst
            // 
            txtNPInst.Location = new System.Drawing.Point(7, 237);
            txtNPInst.Name = "txtNPInst";
            txtNPInst.ReadOnly = true;
            txtNPInst.Size = new System.Drawing.Size(54, 20);
            txtNPInst.TabIndex = 37;
            // 
            // lblNPInstA
            // 
            lblNPInstA.AutoSize = true;
            lblNPInstA.Location = new System.Drawing.Point(64, 240);
            lblNPInstA.Name = "lblNPInstA";
            lblNPInstA.Size = new System.Drawing.Size(14, 13);
            lblNPInstA.TabIndex = 36;
            lblNPInstA.Text = "A";
            // 
            // lblNPInst
            // 
            lblNPInst.AutoSize = true;
            lblNPInst.Location = new System.Drawing.Point(7, 220);
            lblNPInst.Name = "lblNPInst";
            lblNPInst.Size = new System.Drawing.Size(64, 13);
            lblNPInst.TabIndex = 35;
            lblNPInst.Text = "NP-I Pickup";
            // 
            // txtNPST
            // 
            txtNPST.Location = new System.Drawing.Point(7, 184);
            txtNPST.Name = "txtNPST";
            txtNPST.ReadOnly = true;
            txtNPST.Size = new System.Drawing.Size(54, 20);
            txtNPST.TabIndex = 34;
            // 
            // lblNPSTA
            // 
            lblNPSTA.AutoSize = true;
            lblNPSTA.Location = new System.Drawing.Point(64, 187);
            lblNPSTA.Name = "lblNPSTA";
            lblNPSTA.Size = new System.Drawing.Size(14, 13);
            lblNPSTA.TabIndex = 33;
            lblNPSTA.Text = "A";
            // 
            // txtNPLT
            // 
            txtNPLT.Location = new System.Drawing.Point(7, 131);
            txtNPLT.Name = "txtNPLT";
            txtNPLT.ReadOnly = true;
            txtNPLT.Size = new System.Drawing.Size(54, 20);
            txtNPLT.TabIndex = 32;
            // 
            // numUpDownNPP
            // 
            numUpDownNPP.Location = new System.Drawing.Point(7, 79);
            numUpDownNPP.Name = "numUpDownNPP";
            numUpDownNPP.Size = new System.Drawing.Size(54, 20);
            numUpDownNPP.TabIndex = 31;
            numUpDownNPP.ValueChanged += numUpDownNPP_ValueChanged;
            // 
            // lblNPperc
            // 
            lblNPperc.AutoSize = true;
            lblNPperc.Location = new System.Drawing.Point(64, 81);
            lblNPperc.Name = "lblNPperc";
            lblNPperc.Size = new System.Drawing.Size(15, 13);
            lblNPperc.TabIndex = 30;
            lblNPperc.Text = "%";
            // 
            // lblNPPercent
            // 
            lblNPPercent.AutoSize = true;
            lblNPPercent.Location = new System.Drawing.Point(7, 58);
            lblNPPercent.Name = "lblNPPercent";
            lblNPPercent.Size = new System.Drawing.Size(102, 13);
            lblNPPercent.TabIndex = 0;
            lblNPPercent.Text = "Percentage ";
            // 
            // lblNPLTA
            // 
            lblNPLTA.AutoSize = true;
            lblNPLTA.Location = new System.Drawing.Point(64, 134);
            lblNPLTA.Name = "lblNPLTA";
            lblNPLTA.Size = new System.Drawing.Size(14, 13);
            lblNPLTA.TabIndex = 4;
            lblNPLTA.Text = "A";
            // 
            // lblNPST
            // 
            lblNPST.AutoSize = true;
            lblNPST.Location = new System.Drawing.Point(5, 168);
            lblNPST.Name = "lblNPST";
            lblNPST.Size = new System.Drawing.Size(75, 13);
            lblNPST.TabIndex = 6;
            lblNPST.Text = "NP-ST Pickup";
            // 
            // lblNPLT
            // 
            lblNPLT.AutoSize = true;
            lblNPLT.Location = new System.Drawing.Point(7, 110);
            lblNPLT.Name = "lblNPLT";
            lblNPLT.Size = new System.Drawing.Size(74, 13);
            lblNPLT.TabIndex = 2;
            lblNPLT.Text = "NP-LT Pickup";
            // 
            // grpQTGF
            // 
            grpQTGF.BackColor = System.Drawing.Color.AliceBlue;
            grpQTGF.Controls.Add(lblQTGFType);
            grpQTGF.Controls.Add(cBoxQTGFType);
            grpQTGF.Controls.Add(numUpDownQTGFpickup);
            grpQTGF.Controls.Add(lblAmpsQTGFpickup);
            grpQTGF.Controls.Add(lblQTGFpickup);
            grpQTGF.Location = new System.Drawing.Point(242, 304);
            grpQTGF.Name = "grpQTGF";
            grpQTGF.Size = new System.Drawing.Size(110, 158);
            grpQTGF.TabIndex = 0;
            grpQTGF.TabStop = false;
            grpQTGF.Text = "Quick Trip GF";
            // 
            // lblQTGFType
            // 
            lblQTGFType.AutoSize = true;
            lblQTGFType.Location = new System.Drawing.Point(6, 27);
            lblQTGFType.Name = "lblQTGFType";
            lblQTGFType.Size = new System.Drawing.Size(66, 13);
            lblQTGFType.TabIndex = 15;
            lblQTGFType.Text = "QT GF Type";
            // 
            // cBoxQTGFType
            // 
            cBoxQTGFType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxQTGFType.FormattingEnabled = true;
            cBoxQTGFType.Location = new System.Drawing.Point(7, 50);
            cBoxQTGFType.Name = "cBoxQTGFType";
            cBoxQTGFType.Size = new System.Drawing.Size(64, 21);
            cBoxQTGFType.TabIndex = 14;
            cBoxQTGFType.SelectedIndexChanged += cBoxQTGFType_SelectedIndexChanged;
            // 
            // numUpDownQTGFpickup
            // 
            numUpDownQTGFpickup.Location = new System.Drawing.Point(7, 111);
            numUpDownQTGFpickup.Name = "numUpDownQTGFpickup";
            numUpDownQTGFpickup.Size = new System.Drawing.Size(54, 20);
            numUpDownQTGFpickup.TabIndex = 13;
            numUpDownQTGFpickup.ValueChanged += numUpDown_ValueChanged;
            // 
            // lblAmpsQTGFpickup
            // 
            lblAmpsQTGFpickup.AutoSize = true;
            lblAmpsQTGFpickup.Location = new System.Drawing.Point(64, 113);
            lblAmpsQTGFpickup.Name = "lblAmpsQTGFpickup";
            lblAmpsQTGFpickup.Size = new System.Drawing.Size(14, 13);
            lblAmpsQTGFpickup.TabIndex = 3;
            lblAmpsQTGFpickup.Text = "A";
            // 
            // lblQTGFpickup
            // 
            lblQTGFpickup.AutoSize = true;
            lblQTGFpickup.Location = new System.Drawing.Point(6, 87);
            lblQTGFpickup.Name = "lblQTGFpickup";
            lblQTGFpickup.Size = new System.Drawing.Size(75, 13);
            lblQTGFpickup.TabIndex = 1;
            lblQTGFpickup.Text = "QT GF Pickup";
            // 
            // grpQTinst
            // 
            grpQTinst.BackColor = System.Drawing.Color.AliceBlue;
            grpQTinst.Controls.Add(numUpDownQTInst);
            grpQTinst.Controls.Add(lblAmpsQtInstPickup);
            grpQTinst.Controls.Add(lblQTinstpickup);
            grpQTinst.Location = new System.Drawing.Point(9, 363);
            grpQTinst.Name = "grpQTinst";
            grpQTinst.Size = new System.Drawing.Size(110, 99);
            grpQTinst.TabIndex = 5;
            grpQTinst.TabStop = false;
            grpQTinst.Text = "Quick Trip Inst";
            // 
            // numUpDownQTInst
            // 
            numUpDownQTInst.Location = new System.Drawing.Point(9, 52);
            numUpDownQTInst.Name = "numUpDownQTInst";
            numUpDownQTInst.Size = new System.Drawing.Size(54, 20);
            numUpDownQTInst.TabIndex = 13;
            numUpDownQTInst.ValueChanged += numUpDown_ValueChanged;
            // 
            // lblAmpsQtInstPickup
            // 
            lblAmpsQtInstPickup.AutoSize = true;
            lblAmpsQtInstPickup.Location = new System.Drawing.Point(64, 54);
            lblAmpsQtInstPickup.Name = "lblAmpsQtInstPickup";
            lblAmpsQtInstPickup.Size = new System.Drawing.Size(14, 13);
            lblAmpsQtInstPickup.TabIndex = 2;
            lblAmpsQtInstPickup.Text = "A";
            // 
            // lblQTinstpickup
            // 
            lblQTinstpickup.AutoSize = true;
            lblQTinstpickup.Location = new System.Drawing.Point(6, 28);
            lblQTinstpickup.Name = "lblQTinstpickup";
            lblQTinstpickup.Size = new System.Drawing.Size(78, 13);
            lblQTinstpickup.TabIndex = 0;
            lblQTinstpickup.Text = "QT Inst Pickup";
            // 
            // grpInst
            // 
            grpInst.BackColor = System.Drawing.Color.AliceBlue;
            grpInst.Controls.Add(lblInstpickupOvrd);
            grpInst.Controls.Add(numUpDownInstPickup);
            grpInst.Controls.Add(lblAmpsInstPickup);
            grpInst.Controls.Add(ckBxInstON);
            grpInst.Controls.Add(lblInstpickup);
            grpInst.Location = new System.Drawing.Point(9, 221);
            grpInst.Name = "grpInst";
            grpInst.Size = new System.Drawing.Size(110, 136);
            grpInst.TabIndex = 3;
            grpInst.TabStop = false;
            grpInst.Text = "Instantaneous Trip";
            // 
            // lblInstpickupOvrd
            // 
            lblInstpickupOvrd.AutoSize = true;
            lblInstpickupOvrd.Location = new System.Drawing.Point(2, 24);
            lblInstpickupOvrd.Name = "lblInstpickupOvrd";
            lblInstpickupOvrd.Size = new System.Drawing.Size(109, 13);
            lblInstpickupOvrd.TabIndex = 13;
            lblInstpickupOvrd.Text = "";
            lblInstpickupOvrd.Visible = false;
            // 
            // numUpDownInstPickup
            // 
            numUpDownInstPickup.Location = new System.Drawing.Point(8, 105);
            numUpDownInstPickup.Name = "numUpDownInstPickup";
            numUpDownInstPickup.Size = new System.Drawing.Size(54, 20);
            numUpDownInstPickup.TabIndex = 12;
            numUpDownInstPickup.ValueChanged += numUpDownInstPickup_ValueChanged;
            // 
            // lblAmpsInstPickup
            // 
            lblAmpsInstPickup.AutoSize = true;
            lblAmpsInstPickup.Location = new System.Drawing.Point(64, 107);
            lblAmpsInstPickup.Name = "lblAmpsInstPickup";
            lblAmpsInstPickup.Size = new System.Drawing.Size(14, 13);
            lblAmpsInstPickup.TabIndex = 3;
            lblAmpsInstPickup.Text = "A";
            // 
            // ckBxInstON
            // 
            ckBxInstON.AutoSize = true;
            ckBxInstON.BackColor = System.Drawing.Color.Transparent;
            ckBxInstON.Checked = true;
            ckBxInstON.CheckState = System.Windows.Forms.CheckState.Checked;
            ckBxInstON.Location = new System.Drawing.Point(9, 50);
            ckBxInstON.Name = "ckBxInstON";
            ckBxInstON.Size = new System.Drawing.Size(93, 17);
            ckBxInstON.TabIndex = 0;
            ckBxInstON.Text = "Instantaneous";
            ckBxInstON.UseVisualStyleBackColor = false;
            ckBxInstON.CheckedChanged += ckBxInstON_CheckedChanged;
            // 
            // lblInstpickup
            // 
            lblInstpickup.AutoSize = true;
            lblInstpickup.Location = new System.Drawing.Point(5, 81);
            lblInstpickup.Name = "lblInstpickup";
            lblInstpickup.Size = new System.Drawing.Size(60, 13);
            lblInstpickup.TabIndex = 1;
            lblInstpickup.Text = "Inst Pickup";
            // 
            // grpGF
            // 
            grpGF.BackColor = System.Drawing.Color.AliceBlue;
            grpGF.Controls.Add(cBoxGFSlope);
            grpGF.Controls.Add(lblGFslope);
            grpGF.Controls.Add(cBoxGFMode);
            grpGF.Controls.Add(lblGFType);
            grpGF.Controls.Add(cBoxGFType);
            grpGF.Controls.Add(numUpDownGFpickup);
            grpGF.Controls.Add(lblSecsGfDelay);
            grpGF.Controls.Add(lblAmpsGfPickup);
            grpGF.Controls.Add(lblGFdelay);
            grpGF.Controls.Add(lblGFpickup);
            grpGF.Controls.Add(cBoxGFdelay);
            grpGF.Location = new System.Drawing.Point(242, 17);
            grpGF.Name = "grpGF";
            grpGF.Size = new System.Drawing.Size(110, 278);
            grpGF.TabIndex = 2;
            grpGF.TabStop = false;
            grpGF.Text = "Ground Fault";
            // 
            // cBoxGFSlope
            // 
            cBoxGFSlope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxGFSlope.FormattingEnabled = true;
            cBoxGFSlope.Location = new System.Drawing.Point(7, 237);
            cBoxGFSlope.Name = "cBoxGFSlope";
            cBoxGFSlope.Size = new System.Drawing.Size(54, 21);
            cBoxGFSlope.TabIndex = 17;
            cBoxGFSlope.SelectedIndexChanged += controlValueChanged;
            // 
            // lblGFslope
            // 
            lblGFslope.AutoSize = true;
            lblGFslope.Location = new System.Drawing.Point(7, 218);
            lblGFslope.Name = "lblGFslope";
            lblGFslope.Size = new System.Drawing.Size(51, 13);
            lblGFslope.TabIndex = 16;
            lblGFslope.Text = "GF Slope";
            // 
            // cBoxGFMode
            // 
            cBoxGFMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxGFMode.FormattingEnabled = true;
            cBoxGFMode.Location = new System.Drawing.Point(7, 26);
            cBoxGFMode.Name = "cBoxGFMode";
            cBoxGFMode.Size = new System.Drawing.Size(64, 21);
            cBoxGFMode.TabIndex = 15;
            cBoxGFMode.SelectedIndexChanged += cBoxGFMode_SelectedIndexChanged;
            // 
            // lblGFType
            // 
            lblGFType.AutoSize = true;
            lblGFType.Location = new System.Drawing.Point(6, 58);
            lblGFType.Name = "lblGFType";
            lblGFType.Size = new System.Drawing.Size(48, 13);
            lblGFType.TabIndex = 14;
            lblGFType.Text = "GF Type";
            // 
            // cBoxGFType
            // 
            cBoxGFType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxGFType.FormattingEnabled = true;
            cBoxGFType.Location = new System.Drawing.Point(7, 79);
            cBoxGFType.Name = "cBoxGFType";
            cBoxGFType.Size = new System.Drawing.Size(64, 21);
            cBoxGFType.TabIndex = 13;
            cBoxGFType.SelectedIndexChanged += cBoxGFType_SelectedIndexChanged;
            // 
            // numUpDownGFpickup
            // 
            numUpDownGFpickup.Location = new System.Drawing.Point(7, 132);
            numUpDownGFpickup.Name = "numUpDownGFpickup";
            numUpDownGFpickup.Size = new System.Drawing.Size(54, 20);
            numUpDownGFpickup.TabIndex = 12;
            numUpDownGFpickup.ValueChanged += numUpDown_ValueChanged;
            // 
            // lblSecsGfDelay
            // 
            lblSecsGfDelay.AutoSize = true;
            lblSecsGfDelay.Location = new System.Drawing.Point(64, 187);
            lblSecsGfDelay.Name = "lblSecsGfDelay";
            lblSecsGfDelay.Size = new System.Drawing.Size(26, 13);
            lblSecsGfDelay.TabIndex = 8;
            lblSecsGfDelay.Text = "Sec";
            // 
            // lblAmpsGfPickup
            // 
            lblAmpsGfPickup.AutoSize = true;
            lblAmpsGfPickup.Location = new System.Drawing.Point(64, 134);
            lblAmpsGfPickup.Name = "lblAmpsGfPickup";
            lblAmpsGfPickup.Size = new System.Drawing.Size(14, 13);
            lblAmpsGfPickup.TabIndex = 4;
            lblAmpsGfPickup.Text = "A";
            // 
            // lblGFdelay
            // 
            lblGFdelay.AutoSize = true;
            lblGFdelay.Location = new System.Drawing.Point(7, 164);
            lblGFdelay.Name = "lblGFdelay";
            lblGFdelay.Size = new System.Drawing.Size(51, 13);
            lblGFdelay.TabIndex = 6;
            lblGFdelay.Text = "GF Delay";
            // 
            // lblGFpickup
            // 
            lblGFpickup.AutoSize = true;
            lblGFpickup.Location = new System.Drawing.Point(7, 112);
            lblGFpickup.Name = "lblGFpickup";
            lblGFpickup.Size = new System.Drawing.Size(57, 13);
            lblGFpickup.TabIndex = 2;
            lblGFpickup.Text = "GF Pickup";
            // 
            // cBoxGFdelay
            // 
            cBoxGFdelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxGFdelay.FormattingEnabled = true;
            cBoxGFdelay.Location = new System.Drawing.Point(7, 184);
            cBoxGFdelay.Name = "cBoxGFdelay";
            cBoxGFdelay.Size = new System.Drawing.Size(54, 21);
            cBoxGFdelay.TabIndex = 7;
            cBoxGFdelay.SelectedIndexChanged += controlValueChanged;
            // 
            // grpST
            // 
            grpST.BackColor = System.Drawing.Color.AliceBlue;
            grpST.Controls.Add(numUpDownSTpickup);
            grpST.Controls.Add(ckBxSTON);
            grpST.Controls.Add(lblSecsStDelay);
            grpST.Controls.Add(lblAmpsStPickup);
            grpST.Controls.Add(lblSTdelay);
            grpST.Controls.Add(lblSTpickup);
            grpST.Controls.Add(cBoxSTdelay);
            grpST.Controls.Add(ckBxSTI2T);
            grpST.Location = new System.Drawing.Point(125, 17);
            grpST.Name = "grpST";
            grpST.Size = new System.Drawing.Size(110, 245);
            grpST.TabIndex = 1;
            grpST.TabStop = false;
            grpST.Text = "Short Time Trip";
            // 
            // numUpDownSTpickup
            // 
            numUpDownSTpickup.Location = new System.Drawing.Point(5, 77);
            numUpDownSTpickup.Name = "numUpDownSTpickup";
            numUpDownSTpickup.Size = new System.Drawing.Size(54, 20);
            numUpDownSTpickup.TabIndex = 11;
            numUpDownSTpickup.ValueChanged += numUpDownSTpickup_ValueChanged;
            // 
            // ckBxSTON
            // 
            ckBxSTON.AutoSize = true;
            ckBxSTON.BackColor = System.Drawing.Color.Transparent;
            ckBxSTON.Checked = true;
            ckBxSTON.CheckState = System.Windows.Forms.CheckState.Checked;
            ckBxSTON.Location = new System.Drawing.Point(6, 28);
            ckBxSTON.Name = "ckBxSTON";
            ckBxSTON.Size = new System.Drawing.Size(77, 17);
            ckBxSTON.TabIndex = 10;
            ckBxSTON.Text = "Short Time";
            ckBxSTON.UseVisualStyleBackColor = false;
            ckBxSTON.CheckedChanged += ckBxSTON_CheckedChanged;
            // 
            // lblSecsStDelay
            // 
            lblSecsStDelay.AutoSize = true;
            lblSecsStDelay.Location = new System.Drawing.Point(64, 134);
            lblSecsStDelay.Name = "lblSecsStDelay";
            lblSecsStDelay.Size = new System.Drawing.Size(26, 13);
            lblSecsStDelay.TabIndex = 6;
            lblSecsStDelay.Text = "Sec";
            // 
            // lblAmpsStPickup
            // 
            lblAmpsStPickup.AutoSize = true;
            lblAmpsStPickup.Location = new System.Drawing.Point(64, 80);
            lblAmpsStPickup.Name = "lblAmpsStPickup";
            lblAmpsStPickup.Size = new System.Drawing.Size(14, 13);
            lblAmpsStPickup.TabIndex = 2;
            lblAmpsStPickup.Text = "A";
            // 
            // lblSTdelay
            // 
            lblSTdelay.AutoSize = true;
            lblSTdelay.Location = new System.Drawing.Point(4, 110);
            lblSTdelay.Name = "lblSTdelay";
            lblSTdelay.Size = new System.Drawing.Size(51, 13);
            lblSTdelay.TabIndex = 4;
            lblSTdelay.Text = "ST Delay";
            // 
            // lblSTpickup
            // 
            lblSTpickup.AutoSize = true;
            lblSTpickup.Location = new System.Drawing.Point(3, 59);
            lblSTpickup.Name = "lblSTpickup";
            lblSTpickup.Size = new System.Drawing.Size(57, 13);
            lblSTpickup.TabIndex = 0;
            lblSTpickup.Text = "ST Pickup";
            // 
            // cBoxSTdelay
            // 
            cBoxSTdelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cBoxSTdelay.FormattingEnabled = true;
            cBoxSTdelay.Location = new System.Drawing.Point(5, 131);
            cBoxSTdelay.Name = "cBoxSTdelay";
            cBoxSTdelay.Size = new System.Drawing.Size(54, 21);
            cBoxSTdelay.TabIndex = 5;
            cBoxSTdelay.SelectedIndexChanged += controlValueChanged;
            // 
            // ckBxSTI2T
            // 
            ckBxSTI2T.AutoSize = true;
            ckBxSTI2T.BackColor = System.Drawing.Color.Transparent;
            ckBxSTI2T.Location = new System.Drawing.Point(6, 164);
            ckBxSTI2T.Name = "ckBxSTI2T";
            ckBxSTI2T.Size = new System.Drawing.Size(87, 17);
            ckBxSTI2T.TabIndex = 3;
            ckBxSTI2T.Text = "ST I²T Ramp";
            ckBxSTI2T.UseVisualStyleBackColor = false;
            ckBxSTI2T.CheckedChanged += ckBxSTI2T_CheckedChanged;
            // 
            // grpLT
            // 
            grpLT.BackColor = System.Drawing.Color.AliceBlue;
            grpLT.Controls.Add(ckBxLTON);
            grpLT.Controls.Add(ckBxLTThermMem);
            grpLT.Controls.Add(numUpDownLTdelay);
            grpLT.Controls.Add(numUpDownLTpickup);
            grpLT.Controls.Add(lblSecsLtDelay);
            grpLT.Controls.Add(lblAmpsLtPickup);
            grpLT.Controls.Add(lblLTDelay);
            grpLT.Controls.Add(lblLTpickup);
            grpLT.Location = new System.Drawing.Point(9, 17);
            grpLT.Name = "grpLT";
            grpLT.Size = new System.Drawing.Size(110, 198);
            grpLT.TabIndex = 0;
            grpLT.TabStop = false;
            grpLT.Text = "Long Time Trip";
            // 
            // ckBxLTON
            // 
            ckBxLTON.AutoSize = true;
            ckBxLTON.BackColor = System.Drawing.Color.Transparent;
            ckBxLTON.Checked = true;
            ckBxLTON.CheckState = System.Windows.Forms.CheckState.Checked;
            ckBxLTON.Enabled = false;
            ckBxLTON.Location = new System.Drawing.Point(9, 28);
            ckBxLTON.Name = "ckBxLTON";
            ckBxLTON.Size = new System.Drawing.Size(76, 17);
            ckBxLTON.TabIndex = 9;
            ckBxLTON.Text = "Long Time";
            ckBxLTON.UseVisualStyleBackColor = false;
            ckBxLTON.CheckedChanged += ckBxLTON_CheckedChanged;
            // 
            // ckBxLTThermMem
            // 
            ckBxLTThermMem.AutoSize = true;
            ckBxLTThermMem.BackColor = System.Drawing.Color.Transparent;
            ckBxLTThermMem.Location = new System.Drawing.Point(9, 164);
            ckBxLTThermMem.Name = "ckBxLTThermMem";
            ckBxLTThermMem.Size = new System.Drawing.Size(104, 17);
            ckBxLTThermMem.TabIndex = 8;
            ckBxLTThermMem.Text = "Thermal Mem";
            ckBxLTThermMem.UseVisualStyleBackColor = false;
            ckBxLTThermMem.CheckedChanged += controlValueChanged;
            // 
            // numUpDownLTdelay
            // 
            numUpDownLTdelay.DecimalPlaces = 1;
            numUpDownLTdelay.Location = new System.Drawing.Point(8, 132);
            numUpDownLTdelay.Name = "numUpDownLTdelay";
            numUpDownLTdelay.Size = new System.Drawing.Size(54, 20);
            numUpDownLTdelay.TabIndex = 7;
            numUpDownLTdelay.ValueChanged += numUpDown_ValueChanged;
            // 
            // numUpDownLTpickup
            // 
            numUpDownLTpickup.DecimalPlaces = 1;
            numUpDownLTpickup.Location = new System.Drawing.Point(8, 77);
            numUpDownLTpickup.Name = "numUpDownLTpickup";
            numUpDownLTpickup.Size = new System.Drawing.Size(54, 20);
            numUpDownLTpickup.TabIndex = 6;
            numUpDownLTpickup.ValueChanged += numUpDownLTpickup_ValueChanged;
            // 
            // lblSecsLtDelay
            // 
            lblSecsLtDelay.AutoSize = true;
            lblSecsLtDelay.Location = new System.Drawing.Point(64, 134);
            lblSecsLtDelay.Name = "lblSecsLtDelay";
            lblSecsLtDelay.Size = new System.Drawing.Size(26, 13);
            lblSecsLtDelay.TabIndex = 5;
            lblSecsLtDelay.Text = "Sec";
            // 
            // lblAmpsLtPickup
            // 
            lblAmpsLtPickup.AutoSize = true;
            lblAmpsLtPickup.Location = new System.Drawing.Point(64, 80);
            lblAmpsLtPickup.Name = "lblAmpsLtPickup";
            lblAmpsLtPickup.Size = new System.Drawing.Size(14, 13);
            lblAmpsLtPickup.TabIndex = 2;
            lblAmpsLtPickup.Text = "A";
            // 
            // lblLTDelay
            // 
            lblLTDelay.AutoSize = true;
            lblLTDelay.Location = new System.Drawing.Point(4, 110);
            lblLTDelay.Name = "lblLTDelay";
            lblLTDelay.Size = new System.Drawing.Size(50, 13);
            lblLTDelay.TabIndex = 3;
            lblLTDelay.Text = "LT Delay";
            // 
            // lblLTpickup
            // 
            lblLTpickup.AutoSize = true;
            lblLTpickup.Location = new System.Drawing.Point(6, 59);
            lblLTpickup.Name = "lblLTpickup";
            lblLTpickup.Size = new System.Drawing.Size(56, 13);
            lblLTpickup.TabIndex = 0;
            lblLTpickup.Text = "LT Pickup";
            // 
            // grpSysSet
            // 
            grpSysSet.BackColor = System.Drawing.Color.FromArgb(250, 250, 255);
            grpSysSet.Controls.Add(grpBrkL);
            grpSysSet.Controls.Add(grpHPC);
            grpSysSet.Controls.Add(grpPowerDemandPeriod);
            grpSysSet.Controls.Add(grpCTPolarity);
            grpSysSet.Controls.Add(grpPowerDir);
            grpSysSet.Controls.Add(grpContType);
            grpSysSet.Controls.Add(grpType);
            grpSysSet.Controls.Add(grpFreq);
            grpSysSet.Location = new System.Drawing.Point(5, 38);
            grpSysSet.Name = "grpSysSet";
            grpSysSet.Size = new System.Drawing.Size(1156, 86);
            grpSysSet.TabIndex = 36;
            grpSysSet.TabStop = false;
            grpSysSet.Text = "System Settings";
            // 
            // grpPowerDemandPeriod
            // 
            grpPowerDemandPeriod.BackColor = System.Drawing.Color.AliceBlue;
            grpPowerDemandPeriod.Controls.Add(lblMinutes);
            grpPowerDemandPeriod.Controls.Add(txtPowerDemandPeriod);
            grpPowerDemandPeriod.Location = new System.Drawing.Point(827, 14);
            grpPowerDemandPeriod.Name = "grpPowerDemandPeriod";
            grpPowerDemandPeriod.Size = new System.Drawing.Size(130, 68);
            grpPowerDemandPeriod.TabIndex = 0;
            grpPowerDemandPeriod.TabStop = false;
            grpPowerDemandPeriod.Text = "Power Demand Period";
            // 
            // lblMinutes
            // 
            lblMinutes.AutoSize = true;
            lblMinutes.Location = new System.Drawing.Point(66, 35);
            lblMinutes.Name = "lblMinutes";
            lblMinutes.Size = new System.Drawing.Size(44, 13);
            lblMinutes.TabIndex = 1;
            lblMinutes.Text = "Minutes";
            // 
            // txtPowerDemandPeriod
            // 
            txtPowerDemandPeriod.Location = new System.Drawing.Point(21, 32);
            txtPowerDemandPeriod.Name = "txtPowerDemandPeriod";
            txtPowerDemandPeriod.ReadOnly = true;
            txtPowerDemandPeriod.Size = new System.Drawing.Size(40, 20);
            txtPowerDemandPeriod.TabIndex = 0;
            txtPowerDemandPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpCTPolarity
            // 
            grpCTPolarity.BackColor = System.Drawing.Color.AliceBlue;
            grpCTPolarity.Controls.Add(txtCTPolarity);
            grpCTPolarity.Location = new System.Drawing.Point(693, 14);
            grpCTPolarity.Name = "grpCTPolarity";
            grpCTPolarity.Size = new System.Drawing.Size(130, 68);
            grpCTPolarity.TabIndex = 5;
            grpCTPolarity.TabStop = false;
            grpCTPolarity.Text = CT_POLARITY_4_1;
            // 
            // txtCTPolarity
            // 
            txtCTPolarity.Location = new System.Drawing.Point(16, 32);
            txtCTPolarity.Name = "txtCTPolarity";
            txtCTPolarity.ReadOnly = true;
            txtCTPolarity.Size = new System.Drawing.Size(100, 20);
            txtCTPolarity.TabIndex = 0;
            txtCTPolarity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpPowerDir
            // 
            grpPowerDir.BackColor = System.Drawing.Color.AliceBlue;
            grpPowerDir.Controls.Add(txtPowerDir);
            grpPowerDir.Location = new System.Drawing.Point(555, 14);
            grpPowerDir.Name = "grpPowerDir";
            grpPowerDir.Size = new System.Drawing.Size(133, 68);
            grpPowerDir.TabIndex = 4;
            grpPowerDir.TabStop = false;
            grpPowerDir.Text = "Power Flow Direction";
            // 
            // txtPowerDir
            // 
            txtPowerDir.Location = new System.Drawing.Point(16, 32);
            txtPowerDir.Name = "txtPowerDir";
            txtPowerDir.ReadOnly = true;
            txtPowerDir.Size = new System.Drawing.Size(100, 20);
            txtPowerDir.TabIndex = 0;
            txtPowerDir.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpContType
            // 
            grpContType.BackColor = System.Drawing.Color.AliceBlue;
            grpContType.Controls.Add(txtPosContactType);
            grpContType.Location = new System.Drawing.Point(416, 14);
            grpContType.Name = "grpContType";
            grpContType.Size = new System.Drawing.Size(133, 68);
            grpContType.TabIndex = 3;
            grpContType.TabStop = false;
            grpContType.Text = "Breaker Contact Type";
            // 
            // txtPosContactType
            // 
            txtPosContactType.Location = new System.Drawing.Point(16, 32);
            txtPosContactType.Name = "txtPosContactType";
            txtPosContactType.ReadOnly = true;
            txtPosContactType.Size = new System.Drawing.Size(100, 20);
            txtPosContactType.TabIndex = 0;
            txtPosContactType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpHPC
            // 
            grpHPC.BackColor = System.Drawing.Color.AliceBlue;
            grpHPC.Controls.Add(txtHPC);
            grpHPC.Location = new System.Drawing.Point(962, 14);
            grpHPC.Name = "grpHPC";
            grpHPC.Size = new System.Drawing.Size(90, 68);
            grpHPC.TabIndex = 5;
            grpHPC.TabStop = false;
            grpHPC.Text = "HPC Device";
            // 
            // txtHPC
            // 
            txtHPC.Location = new System.Drawing.Point(16, 32);
            txtHPC.Name = "txtHPC";
            txtHPC.ReadOnly = true;
            txtHPC.Size = new System.Drawing.Size(40, 20);
            txtHPC.TabIndex = 0;
            txtHPC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpBrkL
            // 
            grpBrkL.BackColor = System.Drawing.Color.AliceBlue;
            grpBrkL.Controls.Add(txtBrkL);
            grpBrkL.Location = new System.Drawing.Point(1058, 14);
            grpBrkL.Name = "grpBrkL";
            grpBrkL.Size = new System.Drawing.Size(90, 68);
            grpBrkL.TabIndex = 5;
            grpBrkL.TabStop = false;
            grpBrkL.Text = "Breaker L";
            // 
            // txtBrkL
            // 
            txtBrkL.Location = new System.Drawing.Point(16, 32);
            txtBrkL.Name = "txtBrkL";
            txtBrkL.ReadOnly = true;
            txtBrkL.Size = new System.Drawing.Size(40, 20);
            txtBrkL.TabIndex = 0;
            txtBrkL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpType
            // 
            grpType.BackColor = System.Drawing.Color.AliceBlue;
            grpType.Controls.Add(txtCTNeutSec);
            grpType.Controls.Add(txtCTSecond);
            grpType.Controls.Add(txtCT);
            grpType.Controls.Add(txtCTNeutral);
            grpType.Controls.Add(lblampsCTNeutSec);
            grpType.Controls.Add(lblampsCTNeut);
            grpType.Controls.Add(lblCTNeutralSec);
            grpType.Controls.Add(lblampsCTsecond);
            grpType.Controls.Add(lblCTSecond);
            grpType.Controls.Add(lblampsCT);
            grpType.Controls.Add(lblCTrating);
            grpType.Controls.Add(lblCTratingNeutral);
            grpType.Location = new System.Drawing.Point(12, 14);
            grpType.Name = "grpType";
            grpType.Size = new System.Drawing.Size(312, 68);
            grpType.TabIndex = 2;
            grpType.TabStop = false;
            grpType.Text = "Must match actual tap on breaker";
            // 
            // txtCTNeutSec
            // 
            txtCTNeutSec.Location = new System.Drawing.Point(252, 42);
            txtCTNeutSec.Name = "txtCTNeutSec";
            txtCTNeutSec.ReadOnly = true;
            txtCTNeutSec.Size = new System.Drawing.Size(40, 20);
            txtCTNeutSec.TabIndex = 7;
            txtCTNeutSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtCTNeutSec.Visible = false;
            // 
            // txtCTSecond
            // 
            txtCTSecond.Location = new System.Drawing.Point(90, 42);
            txtCTSecond.Name = "txtCTSecond";
            txtCTSecond.ReadOnly = true;
            txtCTSecond.Size = new System.Drawing.Size(40, 20);
            txtCTSecond.TabIndex = 4;
            txtCTSecond.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtCTSecond.Visible = false;
            // 
            // txtCT
            // 
            txtCT.Location = new System.Drawing.Point(90, 18);
            txtCT.Name = "txtCT";
            txtCT.ReadOnly = true;
            txtCT.Size = new System.Drawing.Size(40, 20);
            txtCT.TabIndex = 0;
            txtCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblampsCTNeutSec
            // 
            lblampsCTNeutSec.AutoSize = true;
            lblampsCTNeutSec.Location = new System.Drawing.Point(293, 44);
            lblampsCTNeutSec.Name = "lblampsCTNeutSec";
            lblampsCTNeutSec.Size = new System.Drawing.Size(14, 13);
            lblampsCTNeutSec.TabIndex = 8;
            lblampsCTNeutSec.Text = "A";
            lblampsCTNeutSec.Visible = false;
            // 
            // lblCTNeutralSec
            // 
            lblCTNeutralSec.AutoSize = true;
            lblCTNeutralSec.Location = new System.Drawing.Point(168, 44);
            lblCTNeutralSec.Name = "lblCTNeutralSec";
            lblCTNeutralSec.Size = new System.Drawing.Size(80, 13);
            lblCTNeutralSec.TabIndex = 6;
            lblCTNeutralSec.Text = "Neutral CT Sec";
            lblCTNeutralSec.Visible = false;
            // 
            // lblampsCTsecond
            // 
            lblampsCTsecond.AutoSize = true;
            lblampsCTsecond.Location = new System.Drawing.Point(133, 44);
            lblampsCTsecond.Name = "lblampsCTsecond";
            lblampsCTsecond.Size = new System.Drawing.Size(14, 13);
            lblampsCTsecond.TabIndex = 5;
            lblampsCTsecond.Text = "A";
            lblampsCTsecond.Visible = false;
            // 
            // lblCTSecond
            // 
            lblCTSecond.AutoSize = true;
            lblCTSecond.Location = new System.Drawing.Point(8, 44);
            lblCTSecond.Name = "lblCTSecond";
            lblCTSecond.Size = new System.Drawing.Size(76, 13);
            lblCTSecond.TabIndex = 3;
            lblCTSecond.Text = "Phase CT Sec";
            lblCTSecond.Visible = false;
            // 
            // lblampsCT
            // 
            lblampsCT.AutoSize = true;
            lblampsCT.Location = new System.Drawing.Point(133, 20);
            lblampsCT.Name = "lblampsCT";
            lblampsCT.Size = new System.Drawing.Size(14, 13);
            lblampsCT.TabIndex = 2;
            lblampsCT.Text = "A";
            // 
            // lblCTrating
            // 
            lblCTrating.AutoSize = true;
            lblCTrating.Location = new System.Drawing.Point(8, 20);
            lblCTrating.Name = "lblCTrating";
            lblCTrating.Size = new System.Drawing.Size(43, 13);
            lblCTrating.TabIndex = 1;
            lblCTrating.Text = "Phase CT Tap";
            // 
            // lblCTratingNeutral
            // 
            lblCTratingNeutral.AutoSize = true;
            lblCTratingNeutral.Location = new System.Drawing.Point(168, 20);
            lblCTratingNeutral.Name = "lblCTratingNeutral";
            lblCTratingNeutral.Size = new System.Drawing.Size(43, 13);
            lblCTratingNeutral.TabIndex = 1;
            lblCTratingNeutral.Text = "Neutral CT Tap";
            // 
            // txtCTNeutral
            // 
            txtCTNeutral.Location = new System.Drawing.Point(252, 18);
            txtCTNeutral.Name = "txtCTNeutral";
            txtCTNeutral.ReadOnly = true;
            txtCTNeutral.Size = new System.Drawing.Size(40, 20);
            txtCTNeutral.TabIndex = 0;
            txtCTNeutral.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblampsCTNeut
            // 
            lblampsCTNeut.AutoSize = true;
            lblampsCTNeut.Location = new System.Drawing.Point(293, 20);
            lblampsCTNeut.Name = "lblampsCTNeut";
            lblampsCTNeut.Size = new System.Drawing.Size(14, 13);
            lblampsCTNeut.TabIndex = 8;
            lblampsCTNeut.Text = "A";
            // 
            // grpFreq
            // 
            grpFreq.BackColor = System.Drawing.Color.AliceBlue;
            grpFreq.Controls.Add(lblFreqHz);
            grpFreq.Controls.Add(txtFreq);
            grpFreq.Location = new System.Drawing.Point(330, 14);
            grpFreq.Name = "grpFreq";
            grpFreq.Size = new System.Drawing.Size(80, 68);
            grpFreq.TabIndex = 2;
            grpFreq.TabStop = false;
            grpFreq.Text = "Frequency";
            // 
            // lblFreqHz
            // 
            lblFreqHz.AutoSize = true;
            lblFreqHz.Location = new System.Drawing.Point(45, 35);
            lblFreqHz.Name = "lblFreqHz";
            lblFreqHz.Size = new System.Drawing.Size(20, 13);
            lblFreqHz.TabIndex = 1;
            lblFreqHz.Text = "Hz";
            // 
            // txtFreq
            // 
            txtFreq.Location = new System.Drawing.Point(12, 32);
            txtFreq.Name = "txtFreq";
            txtFreq.ReadOnly = true;
            txtFreq.Size = new System.Drawing.Size(32, 20);
            txtFreq.TabIndex = 0;
            txtFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ckBxServiceReminder
            // 
            ckBxServiceReminder.AutoSize = true;
            ckBxServiceReminder.BackColor = System.Drawing.Color.Transparent;
            ckBxServiceReminder.Location = new System.Drawing.Point(6, 234);
            ckBxServiceReminder.Name = "ckBxServiceReminder";
            ckBxServiceReminder.Size = new System.Drawing.Size(110, 17);
            ckBxServiceReminder.TabIndex = 10;
            ckBxServiceReminder.Text = "Service Reminder";
            ckBxServiceReminder.UseVisualStyleBackColor = false;
            ckBxServiceReminder.CheckedChanged += controlValueChanged;
            // 
            // ckBxServiceReminder2
            // 
            ckBxServiceReminder2.AutoSize = true;
            ckBxServiceReminder2.BackColor = System.Drawing.Color.Transparent;
            ckBxServiceReminder2.Location = new System.Drawing.Point(6, 234);
            ckBxServiceReminder2.Name = "ckBxServiceReminder2";
            ckBxServiceReminder2.Size = new System.Drawing.Size(12, 17);
            ckBxServiceReminder2.Text = " ";
            ckBxServiceReminder2.UseVisualStyleBackColor = false;
            ckBxServiceReminder2.CheckedChanged += controlValueChanged;
            // 
            // ckBxServiceReminder1
            // 
            ckBxServiceReminder1.AutoSize = true;
            ckBxServiceReminder1.BackColor = System.Drawing.Color.Transparent;
            ckBxServiceReminder1.Location = new System.Drawing.Point(6, 234);
            ckBxServiceReminder1.Name = "ckBxServiceReminder1";
            ckBxServiceReminder1.Size = new System.Drawing.Size(12, 17);
            ckBxServiceReminder1.Text = " ";
            ckBxServiceReminder1.UseVisualStyleBackColor = false;
            ckBxServiceReminder1.CheckedChanged += controlValueChanged;
            // 
            // ckBxCurrentAlarm
            // 
            ckBxCurrentAlarm.AutoSize = true;
            ckBxCurrentAlarm.BackColor = System.Drawing.Color.Transparent;
            ckBxCurrentAlarm.Location = new System.Drawing.Point(6, 253);
            ckBxCurrentAlarm.Name = "ckBxCurrentAlarm";
            ckBxCurrentAlarm.Size = new System.Drawing.Size(110, 17);
            ckBxCurrentAlarm.TabIndex = 10;
            ckBxCurrentAlarm.Text = "Current Alarm";
            ckBxCurrentAlarm.UseVisualStyleBackColor = false;
            ckBxCurrentAlarm.CheckedChanged += ckBxCurrentAlarm_CheckedChanged;
            // 
            // ckBxCurrentAlarm2
            // 
            ckBxCurrentAlarm2.AutoSize = true;
            ckBxCurrentAlarm2.BackColor = System.Drawing.Color.Transparent;
            ckBxCurrentAlarm2.Location = new System.Drawing.Point(6, 253);
            ckBxCurrentAlarm2.Name = "ckBxCurrentAlarm2";
            ckBxCurrentAlarm2.Size = new System.Drawing.Size(12, 17);
            ckBxCurrentAlarm2.Text = " ";
            ckBxCurrentAlarm2.UseVisualStyleBackColor = false;
            ckBxCurrentAlarm2.CheckedChanged += controlValueChanged;
            // 
            // ckBxCurrentAlarm1
            // 
            ckBxCurrentAlarm1.AutoSize = true;
            ckBxCurrentAlarm1.BackColor = System.Drawing.Color.Transparent;
            ckBxCurrentAlarm1.Location = new System.Drawing.Point(6, 253);
            ckBxCurrentAlarm1.Name = "ckBxCurrentAlarm1";
            ckBxCurrentAlarm1.Size = new System.Drawing.Size(12, 17);
            ckBxCurrentAlarm1.Text = " ";
            ckBxCurrentAlarm1.UseVisualStyleBackColor = false;
            ckBxCurrentAlarm1.CheckedChanged += controlValueChanged;
            // 
            // ckBxReversedCT
            // 
            ckBxReversedCT.AutoSize = true;
            ckBxReversedCT.BackColor = System.Drawing.Color.Transparent;
            ckBxReversedCT.Location = new System.Drawing.Point(6, 272);
            ckBxReversedCT.Name = "ckBxReversedCT";
            ckBxReversedCT.Size = new System.Drawing.Size(110, 17);
            ckBxReversedCT.TabIndex = 10;
            ckBxReversedCT.Text = "Reversed CT";
            ckBxReversedCT.UseVisualStyleBackColor = false;
            ckBxReversedCT.CheckedChanged += ckBxReversedCT_CheckedChanged;
            // 
            // ckBxReversedCT2
            // 
            ckBxReversedCT2.AutoSize = true;
            ckBxReversedCT2.BackColor = System.Drawing.Color.Transparent;
            ckBxReversedCT2.Location = new System.Drawing.Point(6, 272);
            ckBxReversedCT2.Name = "ckBxReversedCT2";
            ckBxReversedCT2.Size = new System.Drawing.Size(12, 17);
            ckBxReversedCT2.Text = " ";
            ckBxReversedCT2.UseVisualStyleBackColor = false;
            ckBxReversedCT2.CheckedChanged += controlValueChanged;
            // 
            // ckBxReversedCT1
            // 
            ckBxReversedCT1.AutoSize = true;
            ckBxReversedCT1.BackColor = System.Drawing.Color.Transparent;
            ckBxReversedCT1.Location = new System.Drawing.Point(6, 272);
            ckBxReversedCT1.Name = "ckBxReversedCT1";
            ckBxReversedCT1.Size = new System.Drawing.Size(12, 17);
            ckBxReversedCT1.Text = " ";
            ckBxReversedCT1.UseVisualStyleBackColor = false;
            ckBxReversedCT1.CheckedChanged += controlValueChanged;
            // 
            // lblCurrentAlarm
            // 
            lblCurrentAlarm.AutoSize = true;
            lblCurrentAlarm.Location = new System.Drawing.Point(7, 437);
            lblCurrentAlarm.Name = "lblCurrentAlarm";
            lblCurrentAlarm.Size = new System.Drawing.Size(14, 13);
            lblCurrentAlarm.Text = "Current Alarm";
            // 
            // numUpDnCurrentAlarm
            // 
            numUpDnCurrentAlarm.DecimalPlaces = 1;
            numUpDnCurrentAlarm.Location = new System.Drawing.Point(83, 436);
            numUpDnCurrentAlarm.Name = "numUpDnCurrentAlarm";
            numUpDnCurrentAlarm.Size = new System.Drawing.Size(52, 20);
            numUpDnCurrentAlarm.TabIndex = 6;
            numUpDnCurrentAlarm.ValueChanged += controlValueChanged;
            // 
            // lblCurrentAlarmA
            // 
            lblCurrentAlarmA.AutoSize = true;
            lblCurrentAlarmA.Location = new System.Drawing.Point(135, 437);
            lblCurrentAlarmA.Name = "lblCurrentAlarmA";
            lblCurrentAlarmA.Size = new System.Drawing.Size(14, 13);
            lblCurrentAlarmA.Text = "A";
            // 
            // ckBxPhaseUnbalance
            // 
            ckBxPhaseUnbalance.AutoSize = true;
            ckBxPhaseUnbalance.BackColor = System.Drawing.Color.Transparent;
            ckBxPhaseUnbalance.Location = new System.Drawing.Point(6, 196);
            ckBxPhaseUnbalance.Name = "ckBxPhaseUnbalance";
            ckBxPhaseUnbalance.Size = new System.Drawing.Size(111, 17);
            ckBxPhaseUnbalance.TabIndex = 11;
            ckBxPhaseUnbalance.Text = "Phase Unbalance";
            ckBxPhaseUnbalance.UseVisualStyleBackColor = false;
            ckBxPhaseUnbalance.CheckedChanged += controlValueChanged;
            // 
            // ckBxPhaseUnbalance2
            // 
            ckBxPhaseUnbalance2.AutoSize = true;
            ckBxPhaseUnbalance2.BackColor = System.Drawing.Color.Transparent;
            ckBxPhaseUnbalance2.Location = new System.Drawing.Point(6, 196);
            ckBxPhaseUnbalance2.Name = "ckBxPhaseUnbalance2";
            ckBxPhaseUnbalance2.Size = new System.Drawing.Size(12, 17);
            ckBxPhaseUnbalance2.Text = " ";
            ckBxPhaseUnbalance2.UseVisualStyleBackColor = false;
            ckBxPhaseUnbalance2.CheckedChanged += controlValueChanged;
            // 
            // ckBxPhaseUnbalance1
            // 
            ckBxPhaseUnbalance1.AutoSize = true;
            ckBxPhaseUnbalance1.BackColor = System.Drawing.Color.Transparent;
            ckBxPhaseUnbalance1.Location = new System.Drawing.Point(6, 196);
            ckBxPhaseUnbalance1.Name = "ckBxPhaseUnbalance1";
            ckBxPhaseUnbalance1.Size = new System.Drawing.Size(12, 17);
            ckBxPhaseUnbalance1.Text = " ";
            ckBxPhaseUnbalance1.UseVisualStyleBackColor = false;
            ckBxPhaseUnbalance1.CheckedChanged += controlValueChanged;
            // 
            // ckBxReversePower
            // 
            ckBxReversePower.AutoSize = true;
            ckBxReversePower.BackColor = System.Drawing.Color.Transparent;
            ckBxReversePower.Location = new System.Drawing.Point(6, 215);
            ckBxReversePower.Name = "ckBxReversePower";
            ckBxReversePower.Size = new System.Drawing.Size(99, 17);
            ckBxReversePower.TabIndex = 12;
            ckBxReversePower.Text = "Reverse Power";
            ckBxReversePower.UseVisualStyleBackColor = false;
            ckBxReversePower.CheckedChanged += controlValueChanged;
            // 
            // ckBxReversePower2
            // 
            ckBxReversePower2.AutoSize = true;
            ckBxReversePower2.BackColor = System.Drawing.Color.Transparent;
            ckBxReversePower2.Location = new System.Drawing.Point(6, 215);
            ckBxReversePower2.Name = "ckBxReversePower2";
            ckBxReversePower2.Size = new System.Drawing.Size(12, 17);
            ckBxReversePower2.Text = " ";
            ckBxReversePower2.UseVisualStyleBackColor = false;
            ckBxReversePower2.CheckedChanged += controlValueChanged;
            // 
            // ckBxReversePower1
            // 
            ckBxReversePower1.AutoSize = true;
            ckBxReversePower1.BackColor = System.Drawing.Color.Transparent;
            ckBxReversePower1.Location = new System.Drawing.Point(6, 215);
            ckBxReversePower1.Name = "ckBxReversePower1";
            ckBxReversePower1.Size = new System.Drawing.Size(12, 17);
            ckBxReversePower1.Text = " ";
            ckBxReversePower1.UseVisualStyleBackColor = false;
            ckBxReversePower1.CheckedChanged += controlValueChanged;
            // 
            // ckBxCTOpenCircuit
            // 
            ckBxCTOpenCircuit.AutoSize = true;
            ckBxCTOpenCircuit.BackColor = System.Drawing.Color.Transparent;
            ckBxCTOpenCircuit.Location = new System.Drawing.Point(6, 291);
            ckBxCTOpenCircuit.Name = "ckBxCTOpenCircuit";
            ckBxCTOpenCircuit.Size = new System.Drawing.Size(99, 17);
            ckBxCTOpenCircuit.TabIndex = 12;
            ckBxCTOpenCircuit.Text = "CT Open Circuit";
            ckBxCTOpenCircuit.UseVisualStyleBackColor = false;
            ckBxCTOpenCircuit.CheckedChanged += ckBxCTOpenCircuit_CheckedChanged;
            // 
            // ckBxCTOpenCircuit2
            // 
            ckBxCTOpenCircuit2.AutoSize = true;
            ckBxCTOpenCircuit2.BackColor = System.Drawing.Color.Transparent;
            ckBxCTOpenCircuit2.Location = new System.Drawing.Point(6, 291);
            ckBxCTOpenCircuit2.Name = "ckBxCTOpenCircuit2";
            ckBxCTOpenCircuit2.Size = new System.Drawing.Size(12, 17);
            ckBxCTOpenCircuit2.Text = " ";
            ckBxCTOpenCircuit2.UseVisualStyleBackColor = false;
            ckBxCTOpenCircuit2.CheckedChanged += controlValueChanged;
            // 
            // ckBxCTOpenCircuit1
            // 
            ckBxCTOpenCircuit1.AutoSize = true;
            ckBxCTOpenCircuit1.BackColor = System.Drawing.Color.Transparent;
            ckBxCTOpenCircuit1.Location = new System.Drawing.Point(6, 291);
            ckBxCTOpenCircuit1.Name = "ckBxCTOpenCircuit1";
            ckBxCTOpenCircuit1.Size = new System.Drawing.Size(12, 17);
            ckBxCTOpenCircuit1.Text = " ";
            ckBxCTOpenCircuit1.UseVisualStyleBackColor = false;
            ckBxCTOpenCircuit1.CheckedChanged += controlValueChanged;
            // 
            // ckBxCloseBkrOutput
            // 
            ckBxCloseBkrOutput.AutoSize = true;
            ckBxCloseBkrOutput.BackColor = System.Drawing.Color.Transparent;
            ckBxCloseBkrOutput.Location = new System.Drawing.Point(12, 126);
            ckBxCloseBkrOutput.Name = "ckBxCloseBkrOutput";
            ckBxCloseBkrOutput.Size = new System.Drawing.Size(106, 17);
            ckBxCloseBkrOutput.Text = "Close Bkr Output";
            ckBxCloseBkrOutput.UseVisualStyleBackColor = false;
            ckBxCloseBkrOutput.CheckedChanged += controlValueChanged;
            // 
            // Settings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grpSysSet);
            Controls.Add(grpSettingsSrc);
            Controls.Add(grpExtra);
            Controls.Add(grpAux);
            Controls.Add(grpTrip);
            Name = "Settings";
            Size = new System.Drawing.Size(1167, 597);
            Load += Settings_Load;
            grpSettingsSrc.ResumeLayout(false);
            grpSettingsSrc.PerformLayout();
            grpExtra.ResumeLayout(false);
            grpAux.ResumeLayout(false);
            grpPersonality.ResumeLayout(false);
            grpPersonality.PerformLayout();
            grpBoxModbus.ResumeLayout(false);
            grpBoxModbus.PerformLayout();
            grpSluggishBrk.ResumeLayout(false);
            grpSluggishBrk.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownSluggishBrkr)).EndInit();
            grpRelay.ResumeLayout(false);
            grpProgRelay.ResumeLayout(false);
            grpProgRelay2.ResumeLayout(false);
            grpZoneBlock1.ResumeLayout(false);
            grpZoneBlock1.PerformLayout();
            grpZoneBlock2.ResumeLayout(false);
            grpZoneBlock2.PerformLayout();
            grpRRAlarms.ResumeLayout(false);
            grpRRAlarms.PerformLayout();
            grpRR2.ResumeLayout(false);
            grpRR2.PerformLayout();
            grpAlarms.ResumeLayout(false);
            grpAlarms.PerformLayout();
            grpRR1.ResumeLayout(false);
            grpRR1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDnCurrentAlarm)).EndInit();
            grpTrip.ResumeLayout(false);
            grpUB.ResumeLayout(false);
            grpUB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUBdelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUBpickup)).EndInit();
            grpEmpty1.ResumeLayout(false);
            grpEmpty1.PerformLayout();
            grpEmpty2.ResumeLayout(false);
            grpEmpty2.PerformLayout();
            grpRelay2.ResumeLayout(false);
            grpRelay2.PerformLayout();
            grpOverVoltage.ResumeLayout(false);
            grpOverVoltage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownOVdelayAlm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownOVpickupAlm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownOVdelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownOVpickup)).EndInit();
            grpVoltages.ResumeLayout(false);
            grpUnderVoltage.ResumeLayout(false);
            grpUnderVoltage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUVdelayAlm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUVpickupAlm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUVdelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownUVpickup)).EndInit();
            grpPhases.ResumeLayout(false);
            grpRevPower.ResumeLayout(false);
            grpRevPower.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDnRPdelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDnRPpickup)).EndInit();
            grpPhaseLoss.ResumeLayout(false);
            grpPhaseLoss.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownPhaseLossDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownNSOV)).EndInit();
            grpNOL.ResumeLayout(false);
            grpNOL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownNOLdelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownNOLpickup)).EndInit();
            grpNP.ResumeLayout(false);
            grpNP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownNPP)).EndInit();
            grpQTGF.ResumeLayout(false);
            grpQTGF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownQTGFpickup)).EndInit();
            grpQTinst.ResumeLayout(false);
            grpQTinst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownQTInst)).EndInit();
            grpInst.ResumeLayout(false);
            grpInst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownInstPickup)).EndInit();
            grpGF.ResumeLayout(false);
            grpGF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownGFpickup)).EndInit();
            grpST.ResumeLayout(false);
            grpST.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownSTpickup)).EndInit();
            grpLT.ResumeLayout(false);
            grpLT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDownLTdelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUpDownLTpickup)).EndInit();
            grpSysSet.ResumeLayout(false);
            grpBrkL.ResumeLayout(false);
            grpBrkL.PerformLayout();
            grpHPC.ResumeLayout(false);
            grpHPC.PerformLayout();
            grpPowerDemandPeriod.ResumeLayout(false);
            grpPowerDemandPeriod.PerformLayout();
            grpCTPolarity.ResumeLayout(false);
            grpCTPolarity.PerformLayout();
            grpPowerDir.ResumeLayout(false);
            grpPowerDir.PerformLayout();
            grpContType.ResumeLayout(false);
            grpContType.PerformLayout();
            grpType.ResumeLayout(false);
            grpType.PerformLayout();
            grpFreq.ResumeLayout(false);
            grpFreq.PerformLayout();
            ResumeLayout(false);
        }
    }
}
