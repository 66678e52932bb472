using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace ELVOVIO
{
    // The partial class contains all the code that was emitted from the Form Designer tool
    partial class ACPROUP
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSettingsSrc = new System.Windows.Forms.GroupBox();
            this.lblDSettingsSrc = new System.Windows.Forms.Label();
            this.lblSettingsSrc = new System.Windows.Forms.Label();
            this.grpTrip = new System.Windows.Forms.GroupBox();
            this.grpEmpty2 = new System.Windows.Forms.GroupBox();
            this.grpEmpty1 = new System.Windows.Forms.GroupBox();
            this.grpUB = new System.Windows.Forms.GroupBox();
            this.ckBxUBON = new System.Windows.Forms.CheckBox();
            this.numUpDownUBdelay = new System.Windows.Forms.NumericUpDown();
            this.numUpDownUBpickup = new System.Windows.Forms.NumericUpDown();
            this.lblSecsUBDelay = new System.Windows.Forms.Label();
            this.lblPercUBPickup = new System.Windows.Forms.Label();
            this.lblUBDelay = new System.Windows.Forms.Label();
            this.lblUBpickup = new System.Windows.Forms.Label();
            this.grpQTGF = new System.Windows.Forms.GroupBox();
            this.cBoxQTGFType = new System.Windows.Forms.ComboBox();
            this.numUpDownQTGFpickup = new System.Windows.Forms.NumericUpDown();
            this.lblAmpsQTGFpickup = new System.Windows.Forms.Label();
            this.lblQTGFpickup = new System.Windows.Forms.Label();
            this.grpQTinst = new System.Windows.Forms.GroupBox();
            this.numUpDownQTInst = new System.Windows.Forms.NumericUpDown();
            this.lblAmpsQtInstPickup = new System.Windows.Forms.Label();
            this.lblQTinstpickup = new System.Windows.Forms.Label();
            this.grpInst = new System.Windows.Forms.GroupBox();
            this.numUpDownInstPickup = new System.Windows.Forms.NumericUpDown();
            this.lblAmpsInstPickup = new System.Windows.Forms.Label();
            this.ckBxInstON = new System.Windows.Forms.CheckBox();
            this.lblInstpickup = new System.Windows.Forms.Label();
            this.grpGF = new System.Windows.Forms.GroupBox();
            this.cBoxGFType = new System.Windows.Forms.ComboBox();
            this.ckBxGFI2T = new System.Windows.Forms.CheckBox();
            this.numUpDownGFpickup = new System.Windows.Forms.NumericUpDown();
            this.lblSecsGfDelay = new System.Windows.Forms.Label();
            this.lblAmpsGfPickup = new System.Windows.Forms.Label();
            this.lblGFdelay = new System.Windows.Forms.Label();
            this.lblGFpickup = new System.Windows.Forms.Label();
            this.cBoxGFdelay = new System.Windows.Forms.ComboBox();
            this.grpST = new System.Windows.Forms.GroupBox();
            this.numUpDownSTpickup = new System.Windows.Forms.NumericUpDown();
            this.ckBxSTON = new System.Windows.Forms.CheckBox();
            this.lblSecsStDelay = new System.Windows.Forms.Label();
            this.lblAmpsStPickup = new System.Windows.Forms.Label();
            this.lblSTdelay = new System.Windows.Forms.Label();
            this.lblSTpickup = new System.Windows.Forms.Label();
            this.cBoxSTdelay = new System.Windows.Forms.ComboBox();
            this.ckBxSTI2T = new System.Windows.Forms.CheckBox();
            this.grpLT = new System.Windows.Forms.GroupBox();
            this.ckBxLTON = new System.Windows.Forms.CheckBox();
            this.ckBxLTThermMem = new System.Windows.Forms.CheckBox();
            this.numUpDownLTdelay = new System.Windows.Forms.NumericUpDown();
            this.numUpDownLTpickup = new System.Windows.Forms.NumericUpDown();
            this.lblSecsLtDelay = new System.Windows.Forms.Label();
            this.lblAmpsLtPickup = new System.Windows.Forms.Label();
            this.lblLTDelay = new System.Windows.Forms.Label();
            this.lblLTpickup = new System.Windows.Forms.Label();
            this.grpSysSet = new System.Windows.Forms.GroupBox();
            this.grpCTPolarity = new System.Windows.Forms.GroupBox();
            this.lblCTPolarity = new System.Windows.Forms.Label();
            this.txtCTPolarity = new System.Windows.Forms.TextBox();
            this.grpType = new System.Windows.Forms.GroupBox();
            this.txtCTNeutSec = new System.Windows.Forms.TextBox();
            this.txtCTSecond = new System.Windows.Forms.TextBox();
            this.lblampsCTNeutSec = new System.Windows.Forms.Label();
            this.lblCTNeutralSec = new System.Windows.Forms.Label();
            this.lblampsCTsecond = new System.Windows.Forms.Label();
            this.lblCTSecond = new System.Windows.Forms.Label();
            this.txtCT = new System.Windows.Forms.TextBox();
            this.lblampsCT = new System.Windows.Forms.Label();
            this.lblCTrating = new System.Windows.Forms.Label();
            this.grpReadings = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grpEmpty3 = new System.Windows.Forms.GroupBox();
            this.grpAlarms2 = new System.Windows.Forms.GroupBox();
            this.lstViewAlarms2 = new System.Windows.Forms.ListView();
            this.Alarms = new System.Windows.Forms.ColumnHeader();
            this.grpAlarms1 = new System.Windows.Forms.GroupBox();
            this.btnRstAlarms = new System.Windows.Forms.Button();
            this.lstViewAlarms = new System.Windows.Forms.ListView();
            this.Alarm = new System.Windows.Forms.ColumnHeader();
            this.grpStatus = new System.Windows.Forms.GroupBox();
            this.lstViewStatus = new System.Windows.Forms.ListView();
            this.Status = new System.Windows.Forms.ColumnHeader();
            this.grpCurrents = new System.Windows.Forms.GroupBox();
            this.segIgf = new System.Windows.Forms.TextBox();
            this.lblIGroundFault = new System.Windows.Forms.Label();
            this.segUn = new System.Windows.Forms.TextBox();
            this.segIc = new System.Windows.Forms.TextBox();
            this.segIb = new System.Windows.Forms.TextBox();
            this.segIa = new System.Windows.Forms.TextBox();
            this.lblIa = new System.Windows.Forms.Label();
            this.lblIb = new System.Windows.Forms.Label();
            this.lblUnbalance = new System.Windows.Forms.Label();
            this.lblIc = new System.Windows.Forms.Label();
            this.grpTripHist = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btnClrTripHist = new System.Windows.Forms.Button();
            this.grpTripData = new System.Windows.Forms.GroupBox();
            this.grpTHCurrents = new System.Windows.Forms.GroupBox();
            this.lblDTripUnbalance = new System.Windows.Forms.Label();
            this.lblTripUnbalance = new System.Windows.Forms.Label();
            this.lblDGFault = new System.Windows.Forms.Label();
            this.lblGFault = new System.Windows.Forms.Label();
            this.lblDPhaseC = new System.Windows.Forms.Label();
            this.lblPhaseC = new System.Windows.Forms.Label();
            this.lblDPhaseB = new System.Windows.Forms.Label();
            this.lblPhaseB = new System.Windows.Forms.Label();
            this.lblDPhaseA = new System.Windows.Forms.Label();
            this.lblPhaseA = new System.Windows.Forms.Label();
            this.lblDTripTime = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblDTripDate = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.numUpDnTripNumber = new System.Windows.Forms.NumericUpDown();
            this.lblTripNumber = new System.Windows.Forms.Label();
            this.lblDTripType = new System.Windows.Forms.Label();
            this.lblTripType = new System.Windows.Forms.Label();
            this.groupTripTallies = new System.Windows.Forms.GroupBox();
            this.lstViewTrips = new System.Windows.Forms.ListView();
            this.TripType = new System.Windows.Forms.ColumnHeader();
            this.TripCount = new System.Windows.Forms.ColumnHeader();
            this.lblDTotalTripCount = new System.Windows.Forms.Label();
            this.lblTotalTripCount = new System.Windows.Forms.Label();
            this.segIn = new System.Windows.Forms.TextBox();
            this.lblIneutral = new System.Windows.Forms.Label();
            this.lblNeutral = new System.Windows.Forms.Label();
            this.lblDNeutral = new System.Windows.Forms.Label();
            this.lblReversedCT = new System.Windows.Forms.Label();
            this.grpSettingsSrc.SuspendLayout();
            this.grpTrip.SuspendLayout();
            this.grpUB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownUBdelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownUBpickup)).BeginInit();
            this.grpQTGF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownQTGFpickup)).BeginInit();
            this.grpQTinst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownQTInst)).BeginInit();
            this.grpInst.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownInstPickup)).BeginInit();
            this.grpGF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownGFpickup)).BeginInit();
            this.grpST.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownSTpickup)).BeginInit();
            this.grpLT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLTdelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLTpickup)).BeginInit();
            this.grpSysSet.SuspendLayout();
            this.grpCTPolarity.SuspendLayout();
            this.grpType.SuspendLayout();
            this.grpReadings.SuspendLayout();
            this.grpAlarms2.SuspendLayout();
            this.grpAlarms1.SuspendLayout();
            this.grpStatus.SuspendLayout();
            this.grpCurrents.SuspendLayout();
            this.grpTripHist.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.grpTripData.SuspendLayout();
            this.grpTHCurrents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTripNumber)).BeginInit();
            this.groupTripTallies.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSettingsSrc
            // 
            this.grpSettingsSrc.BackColor = System.Drawing.Color.AliceBlue;
            this.grpSettingsSrc.Controls.Add(this.lblDSettingsSrc);
            this.grpSettingsSrc.Controls.Add(this.lblSettingsSrc);
            this.grpSettingsSrc.Location = new System.Drawing.Point(7, 2);
            this.grpSettingsSrc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpSettingsSrc.Name = "grpSettingsSrc";
            this.grpSettingsSrc.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpSettingsSrc.Size = new System.Drawing.Size(1153, 34);
            this.grpSettingsSrc.TabIndex = 35;
            this.grpSettingsSrc.TabStop = false;
            // 
            // lblDSettingsSrc
            // 
            this.lblDSettingsSrc.AutoSize = true;
            this.lblDSettingsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDSettingsSrc.Location = new System.Drawing.Point(577, 12);
            this.lblDSettingsSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDSettingsSrc.Name = "lblDSettingsSrc";
            this.lblDSettingsSrc.Size = new System.Drawing.Size(19, 13);
            this.lblDSettingsSrc.TabIndex = 11;
            this.lblDSettingsSrc.Text = "----";
            // 
            // lblSettingsSrc
            // 
            this.lblSettingsSrc.AutoSize = true;
            this.lblSettingsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSettingsSrc.Location = new System.Drawing.Point(475, 12);
            this.lblSettingsSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSettingsSrc.Name = "lblSettingsSrc";
            this.lblSettingsSrc.Size = new System.Drawing.Size(59, 13);
            this.lblSettingsSrc.TabIndex = 10;
            this.lblSettingsSrc.Text = "Data From:";
            // 
            // grpTrip
            // 
            this.grpTrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.grpTrip.Controls.Add(this.grpEmpty2);
            this.grpTrip.Controls.Add(this.grpEmpty1);
            this.grpTrip.Controls.Add(this.grpUB);
            this.grpTrip.Controls.Add(this.grpQTGF);
            this.grpTrip.Controls.Add(this.grpQTinst);
            this.grpTrip.Controls.Add(this.grpInst);
            this.grpTrip.Controls.Add(this.grpGF);
            this.grpTrip.Controls.Add(this.grpST);
            this.grpTrip.Controls.Add(this.grpLT);
            this.grpTrip.Location = new System.Drawing.Point(549, 172);
            this.grpTrip.Margin = new System.Windows.Forms.Padding(4);
            this.grpTrip.Name = "grpTrip";
            this.grpTrip.Padding = new System.Windows.Forms.Padding(4);
            this.grpTrip.Size = new System.Drawing.Size(401, 421);
            this.grpTrip.TabIndex = 32;
            this.grpTrip.TabStop = false;
            this.grpTrip.Text = "Trip Settings";
            // 
            // grpEmpty2
            // 
            this.grpEmpty2.BackColor = System.Drawing.Color.AliceBlue;
            this.grpEmpty2.Location = new System.Drawing.Point(140, 388);
            this.grpEmpty2.Name = "grpEmpty2";
            this.grpEmpty2.Size = new System.Drawing.Size(125, 24);
            this.grpEmpty2.TabIndex = 24;
            this.grpEmpty2.TabStop = false;
            // 
            // grpEmpty1
            // 
            this.grpEmpty1.BackColor = System.Drawing.Color.AliceBlue;
            this.grpEmpty1.Location = new System.Drawing.Point(271, 338);
            this.grpEmpty1.Name = "grpEmpty1";
            this.grpEmpty1.Size = new System.Drawing.Size(125, 74);
            this.grpEmpty1.TabIndex = 23;
            this.grpEmpty1.TabStop = false;
            // 
            // grpUB
            // 
            this.grpUB.BackColor = System.Drawing.Color.AliceBlue;
            this.grpUB.Controls.Add(this.ckBxUBON);
            this.grpUB.Controls.Add(this.numUpDownUBdelay);
            this.grpUB.Controls.Add(this.numUpDownUBpickup);
            this.grpUB.Controls.Add(this.lblSecsUBDelay);
            this.grpUB.Controls.Add(this.lblPercUBPickup);
            this.grpUB.Controls.Add(this.lblUBDelay);
            this.grpUB.Controls.Add(this.lblUBpickup);
            this.grpUB.Location = new System.Drawing.Point(140, 216);
            this.grpUB.Name = "grpUB";
            this.grpUB.Size = new System.Drawing.Size(125, 166);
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
            this.ckBxUBON.Location = new System.Drawing.Point(7, 31);
            this.ckBxUBON.Name = "ckBxUBON";
            this.ckBxUBON.Size = new System.Drawing.Size(111, 17);
            this.ckBxUBON.TabIndex = 9;
            this.ckBxUBON.Text = "Phase Unbalance";
            this.ckBxUBON.UseVisualStyleBackColor = false;
            this.ckBxUBON.CheckedChanged += new System.EventHandler(this.ckBxUBON_CheckedChanged);
            // 
            // numUpDownUBdelay
            // 
            this.numUpDownUBdelay.DecimalPlaces = 1;
            this.numUpDownUBdelay.Location = new System.Drawing.Point(7, 132);
            this.numUpDownUBdelay.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDownUBdelay.Name = "numUpDownUBdelay";
            this.numUpDownUBdelay.Size = new System.Drawing.Size(84, 20);
            this.numUpDownUBdelay.TabIndex = 7;
            this.numUpDownUBdelay.ValueChanged += new System.EventHandler(this.numUpDown_ValueChanged);
            // 
            // numUpDownUBpickup
            // 
            this.numUpDownUBpickup.DecimalPlaces = 1;
            this.numUpDownUBpickup.Location = new System.Drawing.Point(6, 83);
            this.numUpDownUBpickup.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDownUBpickup.Name = "numUpDownUBpickup";
            this.numUpDownUBpickup.Size = new System.Drawing.Size(84, 20);
            this.numUpDownUBpickup.TabIndex = 6;
            this.numUpDownUBpickup.ValueChanged += new System.EventHandler(this.numUpDownUBpickup_ValueChanged);
            // 
            // lblSecsUBDelay
            // 
            this.lblSecsUBDelay.AutoSize = true;
            this.lblSecsUBDelay.Location = new System.Drawing.Point(95, 134);
            this.lblSecsUBDelay.Name = "lblSecsUBDelay";
            this.lblSecsUBDelay.Size = new System.Drawing.Size(26, 13);
            this.lblSecsUBDelay.TabIndex = 5;
            this.lblSecsUBDelay.Text = "Sec";
            // 
            // lblPercUBPickup
            // 
            this.lblPercUBPickup.AutoSize = true;
            this.lblPercUBPickup.Location = new System.Drawing.Point(93, 85);
            this.lblPercUBPickup.Name = "lblPercUBPickup";
            this.lblPercUBPickup.Size = new System.Drawing.Size(15, 13);
            this.lblPercUBPickup.TabIndex = 2;
            this.lblPercUBPickup.Text = "%";
            // 
            // lblUBDelay
            // 
            this.lblUBDelay.AutoSize = true;
            this.lblUBDelay.Location = new System.Drawing.Point(4, 110);
            this.lblUBDelay.Name = "lblUBDelay";
            this.lblUBDelay.Size = new System.Drawing.Size(52, 13);
            this.lblUBDelay.TabIndex = 3;
            this.lblUBDelay.Text = "UB Delay";
            // 
            // lblUBpickup
            // 
            this.lblUBpickup.AutoSize = true;
            this.lblUBpickup.Location = new System.Drawing.Point(3, 59);
            this.lblUBpickup.Name = "lblUBpickup";
            this.lblUBpickup.Size = new System.Drawing.Size(58, 13);
            this.lblUBpickup.TabIndex = 0;
            this.lblUBpickup.Text = "UB Pickup";
            // 
            // grpQTGF
            // 
            this.grpQTGF.BackColor = System.Drawing.Color.AliceBlue;
            this.grpQTGF.Controls.Add(this.cBoxQTGFType);
            this.grpQTGF.Controls.Add(this.numUpDownQTGFpickup);
            this.grpQTGF.Controls.Add(this.lblAmpsQTGFpickup);
            this.grpQTGF.Controls.Add(this.lblQTGFpickup);
            this.grpQTGF.Location = new System.Drawing.Point(269, 216);
            this.grpQTGF.Name = "grpQTGF";
            this.grpQTGF.Size = new System.Drawing.Size(125, 118);
            this.grpQTGF.TabIndex = 0;
            this.grpQTGF.TabStop = false;
            this.grpQTGF.Text = "Quick Trip GF";
            // 
            // cBoxQTGFType
            // 
            this.cBoxQTGFType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxQTGFType.FormattingEnabled = true;
            this.cBoxQTGFType.Location = new System.Drawing.Point(7, 29);
            this.cBoxQTGFType.Margin = new System.Windows.Forms.Padding(4);
            this.cBoxQTGFType.Name = "cBoxQTGFType";
            this.cBoxQTGFType.Size = new System.Drawing.Size(87, 21);
            this.cBoxQTGFType.TabIndex = 15;
            this.cBoxQTGFType.SelectedIndexChanged += new System.EventHandler(this.cBoxQTGFType_SelectedIndexChanged);
            // 
            // numUpDownQTGFpickup
            // 
            this.numUpDownQTGFpickup.Location = new System.Drawing.Point(9, 83);
            this.numUpDownQTGFpickup.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDownQTGFpickup.Name = "numUpDownQTGFpickup";
            this.numUpDownQTGFpickup.Size = new System.Drawing.Size(87, 20);
            this.numUpDownQTGFpickup.TabIndex = 13;
            this.numUpDownQTGFpickup.ValueChanged += new System.EventHandler(this.numUpDown_ValueChanged);
            // 
            // lblAmpsQTGFpickup
            // 
            this.lblAmpsQTGFpickup.AutoSize = true;
            this.lblAmpsQTGFpickup.Location = new System.Drawing.Point(97, 86);
            this.lblAmpsQTGFpickup.Name = "lblAmpsQTGFpickup";
            this.lblAmpsQTGFpickup.Size = new System.Drawing.Size(14, 13);
            this.lblAmpsQTGFpickup.TabIndex = 3;
            this.lblAmpsQTGFpickup.Text = "A";
            // 
            // lblQTGFpickup
            // 
            this.lblQTGFpickup.AutoSize = true;
            this.lblQTGFpickup.Location = new System.Drawing.Point(6, 59);
            this.lblQTGFpickup.Name = "lblQTGFpickup";
            this.lblQTGFpickup.Size = new System.Drawing.Size(75, 13);
            this.lblQTGFpickup.TabIndex = 1;
            this.lblQTGFpickup.Text = "QT GF Pickup";
            // 
            // grpQTinst
            // 
            this.grpQTinst.BackColor = System.Drawing.Color.AliceBlue;
            this.grpQTinst.Controls.Add(this.numUpDownQTInst);
            this.grpQTinst.Controls.Add(this.lblAmpsQtInstPickup);
            this.grpQTinst.Controls.Add(this.lblQTinstpickup);
            this.grpQTinst.Location = new System.Drawing.Point(11, 333);
            this.grpQTinst.Name = "grpQTinst";
            this.grpQTinst.Size = new System.Drawing.Size(122, 79);
            this.grpQTinst.TabIndex = 5;
            this.grpQTinst.TabStop = false;
            this.grpQTinst.Text = "Quick Trip Inst";
            // 
            // numUpDownQTInst
            // 
            this.numUpDownQTInst.Location = new System.Drawing.Point(7, 52);
            this.numUpDownQTInst.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDownQTInst.Name = "numUpDownQTInst";
            this.numUpDownQTInst.Size = new System.Drawing.Size(84, 20);
            this.numUpDownQTInst.TabIndex = 13;
            this.numUpDownQTInst.ValueChanged += new System.EventHandler(this.numUpDown_ValueChanged);
            // 
            // lblAmpsQtInstPickup
            // 
            this.lblAmpsQtInstPickup.AutoSize = true;
            this.lblAmpsQtInstPickup.Location = new System.Drawing.Point(93, 54);
            this.lblAmpsQtInstPickup.Name = "lblAmpsQtInstPickup";
            this.lblAmpsQtInstPickup.Size = new System.Drawing.Size(14, 13);
            this.lblAmpsQtInstPickup.TabIndex = 2;
            this.lblAmpsQtInstPickup.Text = "A";
            // 
            // lblQTinstpickup
            // 
            this.lblQTinstpickup.AutoSize = true;
            this.lblQTinstpickup.Location = new System.Drawing.Point(6, 30);
            this.lblQTinstpickup.Name = "lblQTinstpickup";
            this.lblQTinstpickup.Size = new System.Drawing.Size(78, 13);
            this.lblQTinstpickup.TabIndex = 0;
            this.lblQTinstpickup.Text = "QT Inst Pickup";
            // 
            // grpInst
            // 
            this.grpInst.BackColor = System.Drawing.Color.AliceBlue;
            this.grpInst.Controls.Add(this.numUpDownInstPickup);
            this.grpInst.Controls.Add(this.lblAmpsInstPickup);
            this.grpInst.Controls.Add(this.ckBxInstON);
            this.grpInst.Controls.Add(this.lblInstpickup);
            this.grpInst.Location = new System.Drawing.Point(9, 216);
            this.grpInst.Name = "grpInst";
            this.grpInst.Size = new System.Drawing.Size(125, 111);
            this.grpInst.TabIndex = 3;
            this.grpInst.TabStop = false;
            this.grpInst.Text = "Instantaneous Trip";
            // 
            // numUpDownInstPickup
            // 
            this.numUpDownInstPickup.Location = new System.Drawing.Point(8, 83);
            this.numUpDownInstPickup.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDownInstPickup.Name = "numUpDownInstPickup";
            this.numUpDownInstPickup.Size = new System.Drawing.Size(84, 20);
            this.numUpDownInstPickup.TabIndex = 12;
            this.numUpDownInstPickup.ValueChanged += new System.EventHandler(this.numUpDownInstPickup_ValueChanged);
            // 
            // lblAmpsInstPickup
            // 
            this.lblAmpsInstPickup.AutoSize = true;
            this.lblAmpsInstPickup.Location = new System.Drawing.Point(97, 85);
            this.lblAmpsInstPickup.Name = "lblAmpsInstPickup";
            this.lblAmpsInstPickup.Size = new System.Drawing.Size(14, 13);
            this.lblAmpsInstPickup.TabIndex = 3;
            this.lblAmpsInstPickup.Text = "A";
            // 
            // ckBxInstON
            // 
            this.ckBxInstON.AutoSize = true;
            this.ckBxInstON.BackColor = System.Drawing.Color.Transparent;
            this.ckBxInstON.Checked = true;
            this.ckBxInstON.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckBxInstON.Location = new System.Drawing.Point(9, 31);
            this.ckBxInstON.Name = "ckBxInstON";
            this.ckBxInstON.Size = new System.Drawing.Size(93, 17);
            this.ckBxInstON.TabIndex = 0;
            this.ckBxInstON.Text = "Instantaneous";
            this.ckBxInstON.UseVisualStyleBackColor = false;
            this.ckBxInstON.CheckedChanged += new System.EventHandler(this.ckBxInstON_CheckedChanged);
            // 
            // lblInstpickup
            // 
            this.lblInstpickup.AutoSize = true;
            this.lblInstpickup.Location = new System.Drawing.Point(6, 59);
            this.lblInstpickup.Name = "lblInstpickup";
            this.lblInstpickup.Size = new System.Drawing.Size(60, 13);
            this.lblInstpickup.TabIndex = 1;
            this.lblInstpickup.Text = "Inst Pickup";
            // 
            // grpGF
            // 
            this.grpGF.BackColor = System.Drawing.Color.AliceBlue;
            this.grpGF.Controls.Add(this.cBoxGFType);
            this.grpGF.Controls.Add(this.ckBxGFI2T);
            this.grpGF.Controls.Add(this.numUpDownGFpickup);
            this.grpGF.Controls.Add(this.lblSecsGfDelay);
            this.grpGF.Controls.Add(this.lblAmpsGfPickup);
            this.grpGF.Controls.Add(this.lblGFdelay);
            this.grpGF.Controls.Add(this.lblGFpickup);
            this.grpGF.Controls.Add(this.cBoxGFdelay);
            this.grpGF.Location = new System.Drawing.Point(271, 20);
            this.grpGF.Name = "grpGF";
            this.grpGF.Size = new System.Drawing.Size(125, 190);
            this.grpGF.TabIndex = 2;
            this.grpGF.TabStop = false;
            this.grpGF.Text = "Ground Fault Trip";
            // 
            // cBoxGFType
            // 
            this.cBoxGFType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxGFType.FormattingEnabled = true;
            this.cBoxGFType.Location = new System.Drawing.Point(7, 26);
            this.cBoxGFType.Margin = new System.Windows.Forms.Padding(4);
            this.cBoxGFType.Name = "cBoxGFType";
            this.cBoxGFType.Size = new System.Drawing.Size(87, 21);
            this.cBoxGFType.TabIndex = 20;
            this.cBoxGFType.SelectedIndexChanged += new System.EventHandler(this.cBoxGFType_SelectedIndexChanged);
            // 
            // ckBxGFI2T
            // 
            this.ckBxGFI2T.AutoSize = true;
            this.ckBxGFI2T.BackColor = System.Drawing.Color.Transparent;
            this.ckBxGFI2T.Location = new System.Drawing.Point(7, 164);
            this.ckBxGFI2T.Name = "ckBxGFI2T";
            this.ckBxGFI2T.Size = new System.Drawing.Size(87, 17);
            this.ckBxGFI2T.TabIndex = 19;
            this.ckBxGFI2T.Text = "GF I²T Ramp";
            this.ckBxGFI2T.UseVisualStyleBackColor = false;
            this.ckBxGFI2T.CheckedChanged += new System.EventHandler(this.controlValueChanged);
            // 
            // numUpDownGFpickup
            // 
            this.numUpDownGFpickup.Location = new System.Drawing.Point(7, 77);
            this.numUpDownGFpickup.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDownGFpickup.Name = "numUpDownGFpickup";
            this.numUpDownGFpickup.Size = new System.Drawing.Size(87, 20);
            this.numUpDownGFpickup.TabIndex = 12;
            this.numUpDownGFpickup.ValueChanged += new System.EventHandler(this.numUpDown_ValueChanged);
            // 
            // lblSecsGfDelay
            // 
            this.lblSecsGfDelay.AutoSize = true;
            this.lblSecsGfDelay.Location = new System.Drawing.Point(97, 134);
            this.lblSecsGfDelay.Name = "lblSecsGfDelay";
            this.lblSecsGfDelay.Size = new System.Drawing.Size(26, 13);
            this.lblSecsGfDelay.TabIndex = 8;
            this.lblSecsGfDelay.Text = "Sec";
            // 
            // lblAmpsGfPickup
            // 
            this.lblAmpsGfPickup.AutoSize = true;
            this.lblAmpsGfPickup.Location = new System.Drawing.Point(97, 81);
            this.lblAmpsGfPickup.Name = "lblAmpsGfPickup";
            this.lblAmpsGfPickup.Size = new System.Drawing.Size(14, 13);
            this.lblAmpsGfPickup.TabIndex = 4;
            this.lblAmpsGfPickup.Text = "A";
            // 
            // lblGFdelay
            // 
            this.lblGFdelay.AutoSize = true;
            this.lblGFdelay.Location = new System.Drawing.Point(7, 111);
            this.lblGFdelay.Name = "lblGFdelay";
            this.lblGFdelay.Size = new System.Drawing.Size(51, 13);
            this.lblGFdelay.TabIndex = 6;
            this.lblGFdelay.Text = "GF Delay";
            // 
            // lblGFpickup
            // 
            this.lblGFpickup.AutoSize = true;
            this.lblGFpickup.Location = new System.Drawing.Point(6, 59);
            this.lblGFpickup.Name = "lblGFpickup";
            this.lblGFpickup.Size = new System.Drawing.Size(57, 13);
            this.lblGFpickup.TabIndex = 2;
            this.lblGFpickup.Text = "GF Pickup";
            // 
            // cBoxGFdelay
            // 
            this.cBoxGFdelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxGFdelay.FormattingEnabled = true;
            this.cBoxGFdelay.Location = new System.Drawing.Point(7, 131);
            this.cBoxGFdelay.Name = "cBoxGFdelay";
            this.cBoxGFdelay.Size = new System.Drawing.Size(85, 21);
            this.cBoxGFdelay.TabIndex = 7;
            this.cBoxGFdelay.SelectedIndexChanged += new System.EventHandler(this.controlValueChanged);
            // 
            // grpST
            // 
            this.grpST.BackColor = System.Drawing.Color.AliceBlue;
            this.grpST.Controls.Add(this.numUpDownSTpickup);
            this.grpST.Controls.Add(this.ckBxSTON);
            this.grpST.Controls.Add(this.lblSecsStDelay);
            this.grpST.Controls.Add(this.lblAmpsStPickup);
            this.grpST.Controls.Add(this.lblSTdelay);
            this.grpST.Controls.Add(this.lblSTpickup);
            this.grpST.Controls.Add(this.cBoxSTdelay);
            this.grpST.Controls.Add(this.ckBxSTI2T);
            this.grpST.Location = new System.Drawing.Point(140, 20);
            this.grpST.Name = "grpST";
            this.grpST.Size = new System.Drawing.Size(125, 190);
            this.grpST.TabIndex = 1;
            this.grpST.TabStop = false;
            this.grpST.Text = "Short Time Trip";
            // 
            // numUpDownSTpickup
            // 
            this.numUpDownSTpickup.Location = new System.Drawing.Point(5, 77);
            this.numUpDownSTpickup.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDownSTpickup.Name = "numUpDownSTpickup";
            this.numUpDownSTpickup.Size = new System.Drawing.Size(84, 20);
            this.numUpDownSTpickup.TabIndex = 11;
            this.numUpDownSTpickup.ValueChanged += new System.EventHandler(this.numUpDownSTpickup_ValueChanged);
            // 
            // ckBxSTON
            // 
            this.ckBxSTON.AutoSize = true;
            this.ckBxSTON.BackColor = System.Drawing.Color.Transparent;
            this.ckBxSTON.Checked = true;
            this.ckBxSTON.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckBxSTON.Location = new System.Drawing.Point(6, 28);
            this.ckBxSTON.Name = "ckBxSTON";
            this.ckBxSTON.Size = new System.Drawing.Size(77, 17);
            this.ckBxSTON.TabIndex = 10;
            this.ckBxSTON.Text = "Short Time";
            this.ckBxSTON.UseVisualStyleBackColor = false;
            this.ckBxSTON.CheckedChanged += new System.EventHandler(this.ckBxSTON_CheckedChanged);
            // 
            // lblSecsStDelay
            // 
            this.lblSecsStDelay.AutoSize = true;
            this.lblSecsStDelay.Location = new System.Drawing.Point(93, 134);
            this.lblSecsStDelay.Name = "lblSecsStDelay";
            this.lblSecsStDelay.Size = new System.Drawing.Size(26, 13);
            this.lblSecsStDelay.TabIndex = 6;
            this.lblSecsStDelay.Text = "Sec";
            // 
            // lblAmpsStPickup
            // 
            this.lblAmpsStPickup.AutoSize = true;
            this.lblAmpsStPickup.Location = new System.Drawing.Point(93, 81);
            this.lblAmpsStPickup.Name = "lblAmpsStPickup";
            this.lblAmpsStPickup.Size = new System.Drawing.Size(14, 13);
            this.lblAmpsStPickup.TabIndex = 2;
            this.lblAmpsStPickup.Text = "A";
            // 
            // lblSTdelay
            // 
            this.lblSTdelay.AutoSize = true;
            this.lblSTdelay.Location = new System.Drawing.Point(4, 110);
            this.lblSTdelay.Name = "lblSTdelay";
            this.lblSTdelay.Size = new System.Drawing.Size(51, 13);
            this.lblSTdelay.TabIndex = 4;
            this.lblSTdelay.Text = "ST Delay";
            // 
            // lblSTpickup
            // 
            this.lblSTpickup.AutoSize = true;
            this.lblSTpickup.Location = new System.Drawing.Point(3, 59);
            this.lblSTpickup.Name = "lblSTpickup";
            this.lblSTpickup.Size = new System.Drawing.Size(57, 13);
            this.lblSTpickup.TabIndex = 0;
            this.lblSTpickup.Text = "ST Pickup";
            // 
            // cBoxSTdelay
            // 
            this.cBoxSTdelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxSTdelay.FormattingEnabled = true;
            this.cBoxSTdelay.Location = new System.Drawing.Point(5, 131);
            this.cBoxSTdelay.Name = "cBoxSTdelay";
            this.cBoxSTdelay.Size = new System.Drawing.Size(84, 21);
            this.cBoxSTdelay.TabIndex = 5;
            this.cBoxSTdelay.SelectedIndexChanged += new System.EventHandler(this.controlValueChanged);
            // 
            // ckBxSTI2T
            // 
            this.ckBxSTI2T.AutoSize = true;
            this.ckBxSTI2T.BackColor = System.Drawing.Color.Transparent;
            this.ckBxSTI2T.Location = new System.Drawing.Point(6, 164);
            this.ckBxSTI2T.Name = "ckBxSTI2T";
            this.ckBxSTI2T.Size = new System.Drawing.Size(87, 17);
            this.ckBxSTI2T.TabIndex = 3;
            this.ckBxSTI2T.Text = "ST I²T Ramp";
            this.ckBxSTI2T.UseVisualStyleBackColor = false;
            this.ckBxSTI2T.CheckedChanged += new System.EventHandler(this.ckBxSTI2T_CheckedChanged);
            // 
            // grpLT
            // 
            this.grpLT.BackColor = System.Drawing.Color.AliceBlue;
            this.grpLT.Controls.Add(this.ckBxLTON);
            this.grpLT.Controls.Add(this.ckBxLTThermMem);
            this.grpLT.Controls.Add(this.numUpDownLTdelay);
            this.grpLT.Controls.Add(this.numUpDownLTpickup);
            this.grpLT.Controls.Add(this.lblSecsLtDelay);
            this.grpLT.Controls.Add(this.lblAmpsLtPickup);
            this.grpLT.Controls.Add(this.lblLTDelay);
            this.grpLT.Controls.Add(this.lblLTpickup);
            this.grpLT.Location = new System.Drawing.Point(9, 20);
            this.grpLT.Name = "grpLT";
            this.grpLT.Size = new System.Drawing.Size(125, 190);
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
            this.ckBxLTON.Location = new System.Drawing.Point(9, 28);
            this.ckBxLTON.Name = "ckBxLTON";
            this.ckBxLTON.Size = new System.Drawing.Size(76, 17);
            this.ckBxLTON.TabIndex = 9;
            this.ckBxLTON.Text = "Long Time";
            this.ckBxLTON.UseVisualStyleBackColor = false;
            this.ckBxLTON.CheckedChanged += new System.EventHandler(this.ckBxLTON_CheckedChanged);
            // 
            // ckBxLTThermMem
            // 
            this.ckBxLTThermMem.AutoSize = true;
            this.ckBxLTThermMem.BackColor = System.Drawing.Color.Transparent;
            this.ckBxLTThermMem.Location = new System.Drawing.Point(9, 164);
            this.ckBxLTThermMem.Name = "ckBxLTThermMem";
            this.ckBxLTThermMem.Size = new System.Drawing.Size(104, 17);
            this.ckBxLTThermMem.TabIndex = 8;
            this.ckBxLTThermMem.Text = "Thermal Memory";
            this.ckBxLTThermMem.UseVisualStyleBackColor = false;
            this.ckBxLTThermMem.CheckedChanged += new System.EventHandler(this.controlValueChanged);
            // 
            // numUpDownLTdelay
            // 
            this.numUpDownLTdelay.DecimalPlaces = 1;
            this.numUpDownLTdelay.Location = new System.Drawing.Point(8, 132);
            this.numUpDownLTdelay.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDownLTdelay.Name = "numUpDownLTdelay";
            this.numUpDownLTdelay.Size = new System.Drawing.Size(84, 20);
            this.numUpDownLTdelay.TabIndex = 7;
            this.numUpDownLTdelay.ValueChanged += new System.EventHandler(this.numUpDown_ValueChanged);
            // 
            // numUpDownLTpickup
            // 
            this.numUpDownLTpickup.DecimalPlaces = 1;
            this.numUpDownLTpickup.Location = new System.Drawing.Point(8, 77);
            this.numUpDownLTpickup.Margin = new System.Windows.Forms.Padding(2);
            this.numUpDownLTpickup.Name = "numUpDownLTpickup";
            this.numUpDownLTpickup.Size = new System.Drawing.Size(84, 20);
            this.numUpDownLTpickup.TabIndex = 6;
            this.numUpDownLTpickup.ValueChanged += new System.EventHandler(this.numUpDownLTpickup_ValueChanged);
            // 
            // lblSecsLtDelay
            // 
            this.lblSecsLtDelay.AutoSize = true;
            this.lblSecsLtDelay.Location = new System.Drawing.Point(95, 134);
            this.lblSecsLtDelay.Name = "lblSecsLtDelay";
            this.lblSecsLtDelay.Size = new System.Drawing.Size(26, 13);
            this.lblSecsLtDelay.TabIndex = 5;
            this.lblSecsLtDelay.Text = "Sec";
            // 
            // lblAmpsLtPickup
            // 
            this.lblAmpsLtPickup.AutoSize = true;
            this.lblAmpsLtPickup.Location = new System.Drawing.Point(95, 81);
            this.lblAmpsLtPickup.Name = "lblAmpsLtPickup";
            this.lblAmpsLtPickup.Size = new System.Drawing.Size(14, 13);
            this.lblAmpsLtPickup.TabIndex = 2;
            this.lblAmpsLtPickup.Text = "A";
            // 
            // lblLTDelay
            // 
            this.lblLTDelay.AutoSize = true;
            this.lblLTDelay.Location = new System.Drawing.Point(4, 110);
            this.lblLTDelay.Name = "lblLTDelay";
            this.lblLTDelay.Size = new System.Drawing.Size(50, 13);
            this.lblLTDelay.TabIndex = 3;
            this.lblLTDelay.Text = "LT Delay";
            // 
            // lblLTpickup
            // 
            this.lblLTpickup.AutoSize = true;
            this.lblLTpickup.Location = new System.Drawing.Point(6, 59);
            this.lblLTpickup.Name = "lblLTpickup";
            this.lblLTpickup.Size = new System.Drawing.Size(56, 13);
            this.lblLTpickup.TabIndex = 0;
            this.lblLTpickup.Text = "LT Pickup";
            // 
            // grpSysSet
            // 
            this.grpSysSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.grpSysSet.Controls.Add(this.grpCTPolarity);
            this.grpSysSet.Controls.Add(this.grpType);
            this.grpSysSet.Location = new System.Drawing.Point(549, 40);
            this.grpSysSet.Margin = new System.Windows.Forms.Padding(4);
            this.grpSysSet.Name = "grpSysSet";
            this.grpSysSet.Padding = new System.Windows.Forms.Padding(4);
            this.grpSysSet.Size = new System.Drawing.Size(401, 126);
            this.grpSysSet.TabIndex = 31;
            this.grpSysSet.TabStop = false;
            this.grpSysSet.Text = "System Settings";
            // 
            // grpCTPolarity
            // 
            this.grpCTPolarity.BackColor = System.Drawing.Color.AliceBlue;
            this.grpCTPolarity.Controls.Add(this.lblCTPolarity);
            this.grpCTPolarity.Controls.Add(this.txtCTPolarity);
            this.grpCTPolarity.Location = new System.Drawing.Point(11, 84);
            this.grpCTPolarity.Name = "grpCTPolarity";
            this.grpCTPolarity.Size = new System.Drawing.Size(385, 36);
            this.grpCTPolarity.TabIndex = 24;
            this.grpCTPolarity.TabStop = false;
            // 
            // lblCTPolarity
            // 
            this.lblCTPolarity.AutoSize = true;
            this.lblCTPolarity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCTPolarity.Location = new System.Drawing.Point(4, 14);
            this.lblCTPolarity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCTPolarity.Name = "lblCTPolarity";
            this.lblCTPolarity.Size = new System.Drawing.Size(133, 13);
            this.lblCTPolarity.TabIndex = 18;
            this.lblCTPolarity.Text = "CT Auto-polarity Correction";
            // 
            // txtCTPolarity
            // 
            this.txtCTPolarity.Location = new System.Drawing.Point(169, 12);
            this.txtCTPolarity.Name = "txtCTPolarity";
            this.txtCTPolarity.ReadOnly = true;
            this.txtCTPolarity.Size = new System.Drawing.Size(40, 20);
            this.txtCTPolarity.TabIndex = 17;
            this.txtCTPolarity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpType
            // 
            this.grpType.BackColor = System.Drawing.Color.AliceBlue;
            this.grpType.Controls.Add(this.txtCTNeutSec);
            this.grpType.Controls.Add(this.txtCTSecond);
            this.grpType.Controls.Add(this.lblampsCTNeutSec);
            this.grpType.Controls.Add(this.lblCTNeutralSec);
            this.grpType.Controls.Add(this.lblampsCTsecond);
            this.grpType.Controls.Add(this.lblCTSecond);
            this.grpType.Controls.Add(this.txtCT);
            this.grpType.Controls.Add(this.lblampsCT);
            this.grpType.Controls.Add(this.lblCTrating);
            this.grpType.Location = new System.Drawing.Point(11, 20);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(384, 60);
            this.grpType.TabIndex = 16;
            this.grpType.TabStop = false;
            this.grpType.Text = "Must match actual tap on breaker";
            // 
            // txtCTNeutSec
            // 
            this.txtCTNeutSec.Location = new System.Drawing.Point(318, 28);
            this.txtCTNeutSec.Name = "txtCTNeutSec";
            this.txtCTNeutSec.ReadOnly = true;
            this.txtCTNeutSec.Size = new System.Drawing.Size(40, 20);
            this.txtCTNeutSec.TabIndex = 22;
            this.txtCTNeutSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCTSecond
            // 
            this.txtCTSecond.Location = new System.Drawing.Point(169, 28);
            this.txtCTSecond.Name = "txtCTSecond";
            this.txtCTSecond.ReadOnly = true;
            this.txtCTSecond.Size = new System.Drawing.Size(40, 20);
            this.txtCTSecond.TabIndex = 21;
            this.txtCTSecond.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblampsCTNeutSec
            // 
            this.lblampsCTNeutSec.AutoSize = true;
            this.lblampsCTNeutSec.Location = new System.Drawing.Point(364, 31);
            this.lblampsCTNeutSec.Name = "lblampsCTNeutSec";
            this.lblampsCTNeutSec.Size = new System.Drawing.Size(14, 13);
            this.lblampsCTNeutSec.TabIndex = 20;
            this.lblampsCTNeutSec.Text = "A";
            // 
            // lblCTNeutralSec
            // 
            this.lblCTNeutralSec.AutoSize = true;
            this.lblCTNeutralSec.Location = new System.Drawing.Point(233, 31);
            this.lblCTNeutralSec.Name = "lblCTNeutralSec";
            this.lblCTNeutralSec.Size = new System.Drawing.Size(80, 13);
            this.lblCTNeutralSec.TabIndex = 19;
            this.lblCTNeutralSec.Text = "Neutral CT Sec";
            // 
            // lblampsCTsecond
            // 
            this.lblampsCTsecond.AutoSize = true;
            this.lblampsCTsecond.Location = new System.Drawing.Point(213, 31);
            this.lblampsCTsecond.Name = "lblampsCTsecond";
            this.lblampsCTsecond.Size = new System.Drawing.Size(14, 13);
            this.lblampsCTsecond.TabIndex = 18;
            this.lblampsCTsecond.Text = "A";
            // 
            // lblCTSecond
            // 
            this.lblCTSecond.AutoSize = true;
            this.lblCTSecond.Location = new System.Drawing.Point(124, 31);
            this.lblCTSecond.Name = "lblCTSecond";
            this.lblCTSecond.Size = new System.Drawing.Size(43, 13);
            this.lblCTSecond.TabIndex = 17;
            this.lblCTSecond.Text = "CT Sec";
            // 
            // txtCT
            // 
            this.txtCT.Location = new System.Drawing.Point(49, 28);
            this.txtCT.Name = "txtCT";
            this.txtCT.ReadOnly = true;
            this.txtCT.Size = new System.Drawing.Size(51, 20);
            this.txtCT.TabIndex = 14;
            this.txtCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblampsCT
            // 
            this.lblampsCT.AutoSize = true;
            this.lblampsCT.Location = new System.Drawing.Point(106, 31);
            this.lblampsCT.Name = "lblampsCT";
            this.lblampsCT.Size = new System.Drawing.Size(14, 13);
            this.lblampsCT.TabIndex = 5;
            this.lblampsCT.Text = "A";
            // 
            // lblCTrating
            // 
            this.lblCTrating.AutoSize = true;
            this.lblCTrating.Location = new System.Drawing.Point(6, 31);
            this.lblCTrating.Name = "lblCTrating";
            this.lblCTrating.Size = new System.Drawing.Size(43, 13);
            this.lblCTrating.TabIndex = 3;
            this.lblCTrating.Text = "CT Tap";
            // 
            // grpReadings
            // 
            this.grpReadings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.grpReadings.Controls.Add(this.groupBox2);
            this.grpReadings.Controls.Add(this.grpEmpty3);
            this.grpReadings.Controls.Add(this.grpAlarms2);
            this.grpReadings.Controls.Add(this.grpAlarms1);
            this.grpReadings.Controls.Add(this.grpStatus);
            this.grpReadings.Controls.Add(this.grpCurrents);
            this.grpReadings.Location = new System.Drawing.Point(7, 40);
            this.grpReadings.Margin = new System.Windows.Forms.Padding(4);
            this.grpReadings.Name = "grpReadings";
            this.grpReadings.Padding = new System.Windows.Forms.Padding(4);
            this.grpReadings.Size = new System.Drawing.Size(534, 553);
            this.grpReadings.TabIndex = 36;
            this.grpReadings.TabStop = false;
            this.grpReadings.Text = "Readings";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox2.Location = new System.Drawing.Point(199, 440);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(322, 98);
            this.groupBox2.TabIndex = 46;
            this.groupBox2.TabStop = false;
            // 
            // grpEmpty3
            // 
            this.grpEmpty3.BackColor = System.Drawing.Color.AliceBlue;
            this.grpEmpty3.Location = new System.Drawing.Point(7, 359);
            this.grpEmpty3.Name = "grpEmpty3";
            this.grpEmpty3.Size = new System.Drawing.Size(186, 179);
            this.grpEmpty3.TabIndex = 45;
            this.grpEmpty3.TabStop = false;
            // 
            // grpAlarms2
            // 
            this.grpAlarms2.BackColor = System.Drawing.Color.AliceBlue;
            this.grpAlarms2.Controls.Add(this.lstViewAlarms2);
            this.grpAlarms2.Location = new System.Drawing.Point(199, 307);
            this.grpAlarms2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpAlarms2.Name = "grpAlarms2";
            this.grpAlarms2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpAlarms2.Size = new System.Drawing.Size(320, 122);
            this.grpAlarms2.TabIndex = 44;
            this.grpAlarms2.TabStop = false;
            this.grpAlarms2.Text = "Alarm Group 2";
            // 
            // lstViewAlarms2
            // 
            this.lstViewAlarms2.AutoArrange = false;
            this.lstViewAlarms2.BackColor = System.Drawing.SystemColors.Window;
            this.lstViewAlarms2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Alarms});
            this.lstViewAlarms2.ForeColor = System.Drawing.Color.Red;
            this.lstViewAlarms2.FullRowSelect = true;
            this.lstViewAlarms2.GridLines = true;
            this.lstViewAlarms2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstViewAlarms2.HideSelection = false;
            this.lstViewAlarms2.Location = new System.Drawing.Point(9, 21);
            this.lstViewAlarms2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lstViewAlarms2.MultiSelect = false;
            this.lstViewAlarms2.Name = "lstViewAlarms2";
            this.lstViewAlarms2.Size = new System.Drawing.Size(299, 93);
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
            this.grpAlarms1.Controls.Add(this.btnRstAlarms);
            this.grpAlarms1.Controls.Add(this.lstViewAlarms);
            this.grpAlarms1.Location = new System.Drawing.Point(199, 135);
            this.grpAlarms1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpAlarms1.Name = "grpAlarms1";
            this.grpAlarms1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpAlarms1.Size = new System.Drawing.Size(320, 163);
            this.grpAlarms1.TabIndex = 43;
            this.grpAlarms1.TabStop = false;
            this.grpAlarms1.Text = "Alarm Group 1";
            // 
            // btnRstAlarms
            // 
            this.btnRstAlarms.Location = new System.Drawing.Point(227, 122);
            this.btnRstAlarms.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRstAlarms.Name = "btnRstAlarms";
            this.btnRstAlarms.Size = new System.Drawing.Size(81, 34);
            this.btnRstAlarms.TabIndex = 17;
            this.btnRstAlarms.Text = "Reset";
            this.btnRstAlarms.UseVisualStyleBackColor = true;
            this.btnRstAlarms.Click += new System.EventHandler(this.btnRstAlarms_Click);
            // 
            // lstViewAlarms
            // 
            this.lstViewAlarms.AutoArrange = false;
            this.lstViewAlarms.BackColor = System.Drawing.SystemColors.Window;
            this.lstViewAlarms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Alarm});
            this.lstViewAlarms.ForeColor = System.Drawing.Color.Red;
            this.lstViewAlarms.FullRowSelect = true;
            this.lstViewAlarms.GridLines = true;
            this.lstViewAlarms.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstViewAlarms.HideSelection = false;
            this.lstViewAlarms.Location = new System.Drawing.Point(9, 21);
            this.lstViewAlarms.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lstViewAlarms.MultiSelect = false;
            this.lstViewAlarms.Name = "lstViewAlarms";
            this.lstViewAlarms.Size = new System.Drawing.Size(299, 96);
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
            this.grpStatus.Controls.Add(this.lstViewStatus);
            this.grpStatus.Location = new System.Drawing.Point(199, 20);
            this.grpStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpStatus.Size = new System.Drawing.Size(322, 104);
            this.grpStatus.TabIndex = 42;
            this.grpStatus.TabStop = false;
            this.grpStatus.Text = "Status";
            // 
            // lstViewStatus
            // 
            this.lstViewStatus.AutoArrange = false;
            this.lstViewStatus.BackColor = System.Drawing.SystemColors.Window;
            this.lstViewStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Status});
            this.lstViewStatus.ForeColor = System.Drawing.Color.Black;
            this.lstViewStatus.FullRowSelect = true;
            this.lstViewStatus.GridLines = true;
            this.lstViewStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstViewStatus.HideSelection = false;
            this.lstViewStatus.Location = new System.Drawing.Point(9, 21);
            this.lstViewStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lstViewStatus.MultiSelect = false;
            this.lstViewStatus.Name = "lstViewStatus";
            this.lstViewStatus.Size = new System.Drawing.Size(299, 75);
            this.lstViewStatus.TabIndex = 16;
            this.lstViewStatus.UseCompatibleStateImageBehavior = false;
            this.lstViewStatus.View = System.Windows.Forms.View.Details;
            // 
            // Status
            // 
            this.Status.Text = "";
            this.Status.Width = 249;
            // 
            // grpCurrents
            // 
            this.grpCurrents.BackColor = System.Drawing.Color.AliceBlue;
            this.grpCurrents.Controls.Add(this.segIn);
            this.grpCurrents.Controls.Add(this.lblIneutral);
            this.grpCurrents.Controls.Add(this.segIgf);
            this.grpCurrents.Controls.Add(this.lblIGroundFault);
            this.grpCurrents.Controls.Add(this.segUn);
            this.grpCurrents.Controls.Add(this.segIc);
            this.grpCurrents.Controls.Add(this.segIb);
            this.grpCurrents.Controls.Add(this.segIa);
            this.grpCurrents.Controls.Add(this.lblIa);
            this.grpCurrents.Controls.Add(this.lblIb);
            this.grpCurrents.Controls.Add(this.lblUnbalance);
            this.grpCurrents.Controls.Add(this.lblIc);
            this.grpCurrents.Location = new System.Drawing.Point(7, 20);
            this.grpCurrents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpCurrents.Name = "grpCurrents";
            this.grpCurrents.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpCurrents.Size = new System.Drawing.Size(186, 328);
            this.grpCurrents.TabIndex = 37;
            this.grpCurrents.TabStop = false;
            this.grpCurrents.Text = "RMS Currents";
            // 
            // segIgf
            // 
            this.segIgf.Location = new System.Drawing.Point(96, 232);
            this.segIgf.Name = "segIgf";
            this.segIgf.ReadOnly = true;
            this.segIgf.Size = new System.Drawing.Size(80, 20);
            this.segIgf.TabIndex = 28;
            this.segIgf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblIGroundFault
            // 
            this.lblIGroundFault.AutoSize = true;
            this.lblIGroundFault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIGroundFault.Location = new System.Drawing.Point(15, 235);
            this.lblIGroundFault.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIGroundFault.Name = "lblIGroundFault";
            this.lblIGroundFault.Size = new System.Drawing.Size(71, 13);
            this.lblIGroundFault.TabIndex = 27;
            this.lblIGroundFault.Text = "Ground Fault:";
            // 
            // segUn
            // 
            this.segUn.Location = new System.Drawing.Point(96, 284);
            this.segUn.Name = "segUn";
            this.segUn.ReadOnly = true;
            this.segUn.Size = new System.Drawing.Size(80, 20);
            this.segUn.TabIndex = 26;
            this.segUn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // segIc
            // 
            this.segIc.Location = new System.Drawing.Point(96, 128);
            this.segIc.Name = "segIc";
            this.segIc.ReadOnly = true;
            this.segIc.Size = new System.Drawing.Size(80, 20);
            this.segIc.TabIndex = 25;
            this.segIc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // segIb
            // 
            this.segIb.Location = new System.Drawing.Point(96, 76);
            this.segIb.Name = "segIb";
            this.segIb.ReadOnly = true;
            this.segIb.Size = new System.Drawing.Size(80, 20);
            this.segIb.TabIndex = 24;
            this.segIb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // segIa
            // 
            this.segIa.Location = new System.Drawing.Point(96, 24);
            this.segIa.Name = "segIa";
            this.segIa.ReadOnly = true;
            this.segIa.Size = new System.Drawing.Size(80, 20);
            this.segIa.TabIndex = 23;
            this.segIa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblIa
            // 
            this.lblIa.AutoSize = true;
            this.lblIa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIa.Location = new System.Drawing.Point(15, 27);
            this.lblIa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIa.Name = "lblIa";
            this.lblIa.Size = new System.Drawing.Size(50, 13);
            this.lblIa.TabIndex = 6;
            this.lblIa.Text = "Phase A:";
            // 
            // lblIb
            // 
            this.lblIb.AutoSize = true;
            this.lblIb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIb.Location = new System.Drawing.Point(15, 79);
            this.lblIb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIb.Name = "lblIb";
            this.lblIb.Size = new System.Drawing.Size(50, 13);
            this.lblIb.TabIndex = 8;
            this.lblIb.Text = "Phase B:";
            // 
            // lblUnbalance
            // 
            this.lblUnbalance.AutoSize = true;
            this.lblUnbalance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUnbalance.Location = new System.Drawing.Point(15, 287);
            this.lblUnbalance.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUnbalance.Name = "lblUnbalance";
            this.lblUnbalance.Size = new System.Drawing.Size(62, 13);
            this.lblUnbalance.TabIndex = 12;
            this.lblUnbalance.Text = "Unbalance:";
            // 
            // lblIc
            // 
            this.lblIc.AutoSize = true;
            this.lblIc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIc.Location = new System.Drawing.Point(15, 131);
            this.lblIc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIc.Name = "lblIc";
            this.lblIc.Size = new System.Drawing.Size(50, 13);
            this.lblIc.TabIndex = 10;
            this.lblIc.Text = "Phase C:";
            // 
            // grpTripHist
            // 
            this.grpTripHist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.grpTripHist.Controls.Add(this.groupBox9);
            this.grpTripHist.Controls.Add(this.grpTripData);
            this.grpTripHist.Controls.Add(this.groupTripTallies);
            this.grpTripHist.Location = new System.Drawing.Point(958, 40);
            this.grpTripHist.Margin = new System.Windows.Forms.Padding(4);
            this.grpTripHist.Name = "grpTripHist";
            this.grpTripHist.Padding = new System.Windows.Forms.Padding(4);
            this.grpTripHist.Size = new System.Drawing.Size(202, 550);
            this.grpTripHist.TabIndex = 37;
            this.grpTripHist.TabStop = false;
            this.grpTripHist.Text = "Trip History";
            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.Color.AliceBlue;
            this.groupBox9.Controls.Add(this.btnClrTripHist);
            this.groupBox9.Location = new System.Drawing.Point(7, 505);
            this.groupBox9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox9.Size = new System.Drawing.Size(188, 36);
            this.groupBox9.TabIndex = 35;
            this.groupBox9.TabStop = false;
            // 
            // btnClrTripHist
            // 
            this.btnClrTripHist.Location = new System.Drawing.Point(57, 10);
            this.btnClrTripHist.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClrTripHist.Name = "btnClrTripHist";
            this.btnClrTripHist.Size = new System.Drawing.Size(75, 23);
            this.btnClrTripHist.TabIndex = 16;
            this.btnClrTripHist.Text = "Clear";
            this.btnClrTripHist.UseVisualStyleBackColor = true;
            this.btnClrTripHist.Click += new System.EventHandler(this.btnClrTripHist_Click);
            // 
            // grpTripData
            // 
            this.grpTripData.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTripData.Controls.Add(this.lblReversedCT);
            this.grpTripData.Controls.Add(this.grpTHCurrents);
            this.grpTripData.Controls.Add(this.lblDTripTime);
            this.grpTripData.Controls.Add(this.lblTime);
            this.grpTripData.Controls.Add(this.lblDTripDate);
            this.grpTripData.Controls.Add(this.lblDate);
            this.grpTripData.Controls.Add(this.numUpDnTripNumber);
            this.grpTripData.Controls.Add(this.lblTripNumber);
            this.grpTripData.Controls.Add(this.lblDTripType);
            this.grpTripData.Controls.Add(this.lblTripType);
            this.grpTripData.Location = new System.Drawing.Point(7, 20);
            this.grpTripData.Name = "grpTripData";
            this.grpTripData.Size = new System.Drawing.Size(188, 268);
            this.grpTripData.TabIndex = 34;
            this.grpTripData.TabStop = false;
            this.grpTripData.Text = "Trip Data";
            // 
            // grpTHCurrents
            // 
            this.grpTHCurrents.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTHCurrents.Controls.Add(this.lblDNeutral);
            this.grpTHCurrents.Controls.Add(this.lblNeutral);
            this.grpTHCurrents.Controls.Add(this.lblDTripUnbalance);
            this.grpTHCurrents.Controls.Add(this.lblTripUnbalance);
            this.grpTHCurrents.Controls.Add(this.lblDGFault);
            this.grpTHCurrents.Controls.Add(this.lblGFault);
            this.grpTHCurrents.Controls.Add(this.lblDPhaseC);
            this.grpTHCurrents.Controls.Add(this.lblPhaseC);
            this.grpTHCurrents.Controls.Add(this.lblDPhaseB);
            this.grpTHCurrents.Controls.Add(this.lblPhaseB);
            this.grpTHCurrents.Controls.Add(this.lblDPhaseA);
            this.grpTHCurrents.Controls.Add(this.lblPhaseA);
            this.grpTHCurrents.Location = new System.Drawing.Point(8, 126);
            this.grpTHCurrents.Name = "grpTHCurrents";
            this.grpTHCurrents.Size = new System.Drawing.Size(174, 140);
            this.grpTHCurrents.TabIndex = 44;
            this.grpTHCurrents.TabStop = false;
            this.grpTHCurrents.Text = "Currents";
            // 
            // lblDTripUnbalance
            // 
            this.lblDTripUnbalance.AutoSize = true;
            this.lblDTripUnbalance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDTripUnbalance.Location = new System.Drawing.Point(105, 120);
            this.lblDTripUnbalance.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDTripUnbalance.Name = "lblDTripUnbalance";
            this.lblDTripUnbalance.Size = new System.Drawing.Size(19, 13);
            this.lblDTripUnbalance.TabIndex = 47;
            this.lblDTripUnbalance.Text = "----";
            // 
            // lblTripUnbalance
            // 
            this.lblTripUnbalance.AutoSize = true;
            this.lblTripUnbalance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTripUnbalance.Location = new System.Drawing.Point(17, 120);
            this.lblTripUnbalance.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTripUnbalance.Name = "lblTripUnbalance";
            this.lblTripUnbalance.Size = new System.Drawing.Size(62, 13);
            this.lblTripUnbalance.TabIndex = 46;
            this.lblTripUnbalance.Text = "Unbalance:";
            // 
            // lblDGFault
            // 
            this.lblDGFault.AutoSize = true;
            this.lblDGFault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDGFault.Location = new System.Drawing.Point(105, 100);
            this.lblDGFault.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDGFault.Name = "lblDGFault";
            this.lblDGFault.Size = new System.Drawing.Size(19, 13);
            this.lblDGFault.TabIndex = 45;
            this.lblDGFault.Text = "----";
            // 
            // lblGFault
            // 
            this.lblGFault.AutoSize = true;
            this.lblGFault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGFault.Location = new System.Drawing.Point(17, 100);
            this.lblGFault.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblGFault.Name = "lblGFault";
            this.lblGFault.Size = new System.Drawing.Size(71, 13);
            this.lblGFault.TabIndex = 44;
            this.lblGFault.Text = "Ground Fault:";
            // 
            // lblDPhaseC
            // 
            this.lblDPhaseC.AutoSize = true;
            this.lblDPhaseC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDPhaseC.Location = new System.Drawing.Point(105, 60);
            this.lblDPhaseC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDPhaseC.Name = "lblDPhaseC";
            this.lblDPhaseC.Size = new System.Drawing.Size(19, 13);
            this.lblDPhaseC.TabIndex = 43;
            this.lblDPhaseC.Text = "----";
            // 
            // lblPhaseC
            // 
            this.lblPhaseC.AutoSize = true;
            this.lblPhaseC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPhaseC.Location = new System.Drawing.Point(17, 60);
            this.lblPhaseC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPhaseC.Name = "lblPhaseC";
            this.lblPhaseC.Size = new System.Drawing.Size(50, 13);
            this.lblPhaseC.TabIndex = 42;
            this.lblPhaseC.Text = "Phase C:";
            // 
            // lblDPhaseB
            // 
            this.lblDPhaseB.AutoSize = true;
            this.lblDPhaseB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDPhaseB.Location = new System.Drawing.Point(105, 40);
            this.lblDPhaseB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDPhaseB.Name = "lblDPhaseB";
            this.lblDPhaseB.Size = new System.Drawing.Size(19, 13);
            this.lblDPhaseB.TabIndex = 41;
            this.lblDPhaseB.Text = "----";
            // 
            // lblPhaseB
            // 
            this.lblPhaseB.AutoSize = true;
            this.lblPhaseB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPhaseB.Location = new System.Drawing.Point(17, 40);
            this.lblPhaseB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPhaseB.Name = "lblPhaseB";
            this.lblPhaseB.Size = new System.Drawing.Size(50, 13);
            this.lblPhaseB.TabIndex = 40;
            this.lblPhaseB.Text = "Phase B:";
            // 
            // lblDPhaseA
            // 
            this.lblDPhaseA.AutoSize = true;
            this.lblDPhaseA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDPhaseA.Location = new System.Drawing.Point(105, 20);
            this.lblDPhaseA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDPhaseA.Name = "lblDPhaseA";
            this.lblDPhaseA.Size = new System.Drawing.Size(19, 13);
            this.lblDPhaseA.TabIndex = 39;
            this.lblDPhaseA.Text = "----";
            // 
            // lblPhaseA
            // 
            this.lblPhaseA.AutoSize = true;
            this.lblPhaseA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPhaseA.Location = new System.Drawing.Point(17, 20);
            this.lblPhaseA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPhaseA.Name = "lblPhaseA";
            this.lblPhaseA.Size = new System.Drawing.Size(50, 13);
            this.lblPhaseA.TabIndex = 38;
            this.lblPhaseA.Text = "Phase A:";
            // 
            // lblDTripTime
            // 
            this.lblDTripTime.AutoSize = true;
            this.lblDTripTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDTripTime.Location = new System.Drawing.Point(90, 84);
            this.lblDTripTime.Name = "lblDTripTime";
            this.lblDTripTime.Size = new System.Drawing.Size(0, 13);
            this.lblDTripTime.TabIndex = 43;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(16, 84);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(54, 13);
            this.lblTime.TabIndex = 42;
            this.lblTime.Text = "Trip Time:";
            // 
            // lblDTripDate
            // 
            this.lblDTripDate.AutoSize = true;
            this.lblDTripDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDTripDate.Location = new System.Drawing.Point(90, 64);
            this.lblDTripDate.Name = "lblDTripDate";
            this.lblDTripDate.Size = new System.Drawing.Size(0, 13);
            this.lblDTripDate.TabIndex = 41;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(16, 64);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(54, 13);
            this.lblDate.TabIndex = 40;
            this.lblDate.Text = "Trip Date:";
            // 
            // numUpDnTripNumber
            // 
            this.numUpDnTripNumber.Location = new System.Drawing.Point(90, 20);
            this.numUpDnTripNumber.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDnTripNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDnTripNumber.Name = "numUpDnTripNumber";
            this.numUpDnTripNumber.Size = new System.Drawing.Size(31, 20);
            this.numUpDnTripNumber.TabIndex = 39;
            this.numUpDnTripNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDnTripNumber.ValueChanged += new System.EventHandler(this.numUpDnTripNumber_ValueChanged);
            // 
            // lblTripNumber
            // 
            this.lblTripNumber.AutoSize = true;
            this.lblTripNumber.Location = new System.Drawing.Point(16, 22);
            this.lblTripNumber.Name = "lblTripNumber";
            this.lblTripNumber.Size = new System.Drawing.Size(68, 13);
            this.lblTripNumber.TabIndex = 38;
            this.lblTripNumber.Text = "Trip Number:";
            // 
            // lblDTripType
            // 
            this.lblDTripType.AutoSize = true;
            this.lblDTripType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDTripType.Location = new System.Drawing.Point(90, 46);
            this.lblDTripType.Name = "lblDTripType";
            this.lblDTripType.Size = new System.Drawing.Size(0, 13);
            this.lblDTripType.TabIndex = 5;
            // 
            // lblTripType
            // 
            this.lblTripType.AutoSize = true;
            this.lblTripType.Location = new System.Drawing.Point(16, 44);
            this.lblTripType.Name = "lblTripType";
            this.lblTripType.Size = new System.Drawing.Size(52, 13);
            this.lblTripType.TabIndex = 1;
            this.lblTripType.Text = "TripType:";
            // 
            // groupTripTallies
            // 
            this.groupTripTallies.BackColor = System.Drawing.Color.AliceBlue;
            this.groupTripTallies.Controls.Add(this.lstViewTrips);
            this.groupTripTallies.Controls.Add(this.lblDTotalTripCount);
            this.groupTripTallies.Controls.Add(this.lblTotalTripCount);
            this.groupTripTallies.Location = new System.Drawing.Point(6, 296);
            this.groupTripTallies.Name = "groupTripTallies";
            this.groupTripTallies.Size = new System.Drawing.Size(189, 208);
            this.groupTripTallies.TabIndex = 33;
            this.groupTripTallies.TabStop = false;
            this.groupTripTallies.Text = "Trip Count";
            // 
            // lstViewTrips
            // 
            this.lstViewTrips.AutoArrange = false;
            this.lstViewTrips.BackColor = System.Drawing.Color.AliceBlue;
            this.lstViewTrips.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TripType,
            this.TripCount});
            this.lstViewTrips.FullRowSelect = true;
            this.lstViewTrips.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstViewTrips.HideSelection = false;
            this.lstViewTrips.Location = new System.Drawing.Point(5, 40);
            this.lstViewTrips.Margin = new System.Windows.Forms.Padding(2);
            this.lstViewTrips.MultiSelect = false;
            this.lstViewTrips.Name = "lstViewTrips";
            this.lstViewTrips.Size = new System.Drawing.Size(179, 162);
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
            this.lblDTotalTripCount.Location = new System.Drawing.Point(101, 18);
            this.lblDTotalTripCount.Name = "lblDTotalTripCount";
            this.lblDTotalTripCount.Size = new System.Drawing.Size(0, 13);
            this.lblDTotalTripCount.TabIndex = 9;
            // 
            // lblTotalTripCount
            // 
            this.lblTotalTripCount.AutoSize = true;
            this.lblTotalTripCount.Location = new System.Drawing.Point(6, 20);
            this.lblTotalTripCount.Name = "lblTotalTripCount";
            this.lblTotalTripCount.Size = new System.Drawing.Size(60, 13);
            this.lblTotalTripCount.TabIndex = 0;
            this.lblTotalTripCount.Text = "Total Trips:";
            // 
            // segIn
            // 
            this.segIn.Location = new System.Drawing.Point(96, 180);
            this.segIn.Name = "segIn";
            this.segIn.ReadOnly = true;
            this.segIn.Size = new System.Drawing.Size(80, 20);
            this.segIn.TabIndex = 30;
            this.segIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblIneutral
            // 
            this.lblIneutral.AutoSize = true;
            this.lblIneutral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIneutral.Location = new System.Drawing.Point(15, 183);
            this.lblIneutral.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIneutral.Name = "lblIneutral";
            this.lblIneutral.Size = new System.Drawing.Size(44, 13);
            this.lblIneutral.TabIndex = 29;
            this.lblIneutral.Text = "Neutral:";
            // 
            // lblNeutral
            // 
            this.lblNeutral.AutoSize = true;
            this.lblNeutral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNeutral.Location = new System.Drawing.Point(17, 80);
            this.lblNeutral.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNeutral.Name = "lblNeutral";
            this.lblNeutral.Size = new System.Drawing.Size(44, 13);
            this.lblNeutral.TabIndex = 48;
            this.lblNeutral.Text = "Neutral:";
            // 
            // lblDNeutral
            // 
            this.lblDNeutral.AutoSize = true;
            this.lblDNeutral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDNeutral.Location = new System.Drawing.Point(105, 80);
            this.lblDNeutral.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDNeutral.Name = "lblDNeutral";
            this.lblDNeutral.Size = new System.Drawing.Size(19, 13);
            this.lblDNeutral.TabIndex = 49;
            this.lblDNeutral.Text = "----";
            // 
            // lblReversedCT
            // 
            this.lblReversedCT.AutoSize = true;
            this.lblReversedCT.Location = new System.Drawing.Point(16, 104);
            this.lblReversedCT.Name = "lblReversedCT";
            this.lblReversedCT.Size = new System.Drawing.Size(70, 13);
            this.lblReversedCT.TabIndex = 45;
            this.lblReversedCT.Text = "Reversed CT";
            // 
            // ACPROUP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpTripHist);
            this.Controls.Add(this.grpReadings);
            this.Controls.Add(this.grpSettingsSrc);
            this.Controls.Add(this.grpTrip);
            this.Controls.Add(this.grpSysSet);
            this.Name = "ACPROUP";
            this.Size = new System.Drawing.Size(1167, 597);
            this.Load += new System.EventHandler(this.ACPROUT_Load);
            this.grpSettingsSrc.ResumeLayout(false);
            this.grpSettingsSrc.PerformLayout();
            this.grpTrip.ResumeLayout(false);
            this.grpUB.ResumeLayout(false);
            this.grpUB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownUBdelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownUBpickup)).EndInit();
            this.grpQTGF.ResumeLayout(false);
            this.grpQTGF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownQTGFpickup)).EndInit();
            this.grpQTinst.ResumeLayout(false);
            this.grpQTinst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownQTInst)).EndInit();
            this.grpInst.ResumeLayout(false);
            this.grpInst.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownInstPickup)).EndInit();
            this.grpGF.ResumeLayout(false);
            this.grpGF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownGFpickup)).EndInit();
            this.grpST.ResumeLayout(false);
            this.grpST.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownSTpickup)).EndInit();
            this.grpLT.ResumeLayout(false);
            this.grpLT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLTdelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLTpickup)).EndInit();
            this.grpSysSet.ResumeLayout(false);
            this.grpCTPolarity.ResumeLayout(false);
            this.grpCTPolarity.PerformLayout();
            this.grpType.ResumeLayout(false);
            this.grpType.PerformLayout();
            this.grpReadings.ResumeLayout(false);
            this.grpAlarms2.ResumeLayout(false);
            this.grpAlarms1.ResumeLayout(false);
            this.grpStatus.ResumeLayout(false);
            this.grpCurrents.ResumeLayout(false);
            this.grpCurrents.PerformLayout();
            this.grpTripHist.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.grpTripData.ResumeLayout(false);
            this.grpTripData.PerformLayout();
            this.grpTHCurrents.ResumeLayout(false);
            this.grpTHCurrents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTripNumber)).EndInit();
            this.groupTripTallies.ResumeLayout(false);
            this.groupTripTallies.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        GroupBox grpSettingsSrc;
        Label lblDSettingsSrc;
        Label lblSettingsSrc;
        GroupBox grpTrip;
        GroupBox grpUB;
        CheckBox ckBxUBON;
        NumericUpDown numUpDownUBdelay;
        NumericUpDown numUpDownUBpickup;
        Label lblSecsUBDelay;
        Label lblPercUBPickup;
        Label lblUBDelay;
        Label lblUBpickup;
        GroupBox grpQTGF;
        NumericUpDown numUpDownQTGFpickup;
        Label lblAmpsQTGFpickup;
        Label lblQTGFpickup;
        GroupBox grpQTinst;
        NumericUpDown numUpDownQTInst;
        Label lblAmpsQtInstPickup;
        Label lblQTinstpickup;
        GroupBox grpInst;
        NumericUpDown numUpDownInstPickup;
        Label lblAmpsInstPickup;
        CheckBox ckBxInstON;
        Label lblInstpickup;
        GroupBox grpGF;
        NumericUpDown numUpDownGFpickup;
        Label lblSecsGfDelay;
        Label lblAmpsGfPickup;
        Label lblGFdelay;
        Label lblGFpickup;
        ComboBox cBoxGFdelay;
        GroupBox grpST;
        NumericUpDown numUpDownSTpickup;
        CheckBox ckBxSTON;
        Label lblSecsStDelay;
        Label lblAmpsStPickup;
        Label lblSTdelay;
        Label lblSTpickup;
        ComboBox cBoxSTdelay;
        CheckBox ckBxSTI2T;
        GroupBox grpLT;
        CheckBox ckBxLTON;
        CheckBox ckBxLTThermMem;
        NumericUpDown numUpDownLTdelay;
        NumericUpDown numUpDownLTpickup;
        Label lblSecsLtDelay;
        Label lblAmpsLtPickup;
        Label lblLTDelay;
        Label lblLTpickup;
        GroupBox grpSysSet;
        GroupBox grpType;
        TextBox txtCT;
        Label lblampsCT;
        Label lblCTrating;
        GroupBox grpEmpty1;
        CheckBox ckBxGFI2T;
        GroupBox grpEmpty2;
        GroupBox grpReadings;
        GroupBox grpCurrents;
        TextBox segIgf;
        Label lblIGroundFault;
        TextBox segUn;
        TextBox segIc;
        TextBox segIb;
        TextBox segIa;
        Label lblIa;
        Label lblIb;
        Label lblUnbalance;
        Label lblIc;
        GroupBox grpStatus;
        ListView lstViewStatus;
        ColumnHeader Status;
        GroupBox grpAlarms1;
        Button btnRstAlarms;
        ListView lstViewAlarms;
        ColumnHeader Alarm;
        GroupBox grpAlarms2;
        ListView lstViewAlarms2;
        ColumnHeader Alarms;
        GroupBox grpTripHist;
        GroupBox groupTripTallies;
        ListView lstViewTrips;
        ColumnHeader TripType;
        ColumnHeader TripCount;
        Label lblDTotalTripCount;
        Label lblTotalTripCount;
        GroupBox grpTripData;
        Label lblDTripType;
        Label lblTripType;
        GroupBox grpEmpty3;
        GroupBox groupBox9;
        Button btnClrTripHist;
        GroupBox groupBox2;
        TextBox txtCTNeutSec;
        TextBox txtCTSecond;
        Label lblampsCTNeutSec;
        Label lblCTNeutralSec;
        Label lblampsCTsecond;
        Label lblCTSecond;
        NumericUpDown numUpDnTripNumber;
        Label lblTripNumber;
        Label lblDTripDate;
        Label lblDate;
        Label lblDTripTime;
        Label lblTime;
       
        GroupBox grpTHCurrents;
        Label lblDTripUnbalance;
        Label lblTripUnbalance;
        Label lblDGFault;
        Label lblGFault;
        Label lblDPhaseC;
        Label lblPhaseC;
        Label lblDPhaseB;
        Label lblPhaseB;
        Label lblDPhaseA;
        Label lblPhaseA;
        GroupBox grpCTPolarity;
        Label lblCTPolarity;
        TextBox txtCTPolarity;
        ComboBox cBoxGFType;
        ComboBox cBoxQTGFType;
        TextBox segIn;
        Label lblIneutral;
        Label lblDNeutral;
        Label lblNeutral;
        Label lblReversedCT;
    }
}
