/*
 * A Windows Forms user control that shows and edits trip unit settings, grouped into protection,
 * relay, alarm and system sections. It holds several settings objects as properties: InSettings
 * keeps the incoming settings, and DispSettings keeps what is displayed, with its DevSettings
 * rebuilt from the controls each time a change is reported. It talks to its host only through the
 * Command event, raised with CmdEventArgs for errors, message boxes and settings-changed notices.
 * UpdateStatus records connection, firmware revision and unit type. When the revision lands in a
 * different compatibility step, or the unit type changes, it rebuilds the controls and reapplies
 * visibility through EnableSettingsGrps, which the constructor and the Load handler also call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using MODBUS;

namespace ELVOVIO
{
  public partial class Settings : UserControl, ISettings
  {
    /// <summary>
    /// The only channel to the host. Every notify helper and IndicateSettingsChanged check it for
    /// null first, so when nothing is subscribed those notices are dropped without error.
    /// </summary>
    public event EventHandler Command;

    //////////////////////////////////////////////////////////////////////
    public const string CT_POLARITY_4_0 = "CT Auto-Polarity Correction";
    public const string CT_POLARITY_4_1 = "CT Polarity Check";
    private const string L_N_VOLTAGE = "V (L-N)";
    private const string L_L_VOLTAGE = "V (L-L)";

    //////////////////////////////////////////////////////////////////////
    #region Controls
    private IContainer components;
    private GroupBox grpSettingsSrc;
    private Label lblDSettingsSrc;
    private Label lblSettingsSrc;
    private GroupBox grpExtra;
    private GroupBox grpAux;
    private GroupBox grpPersonality;
    private GroupBox grpBoxModbus;
    private CheckBox ckBxQTCtrlEn;
    private CheckBox ckBxRemoteSetEn;
    private CheckBox ckBxForcedTripEn;
    private GroupBox grpSluggishBrk;
    private NumericUpDown numUpDownSluggishBrkr;
    private Label lblSBmsec;
    private GroupBox grpRelay;
    private GroupBox grpRRAlarms;
    private GroupBox grpRR2;
    private GroupBox grpAlarms;
    private GroupBox grpRR1;
    private CheckBox ckBxOverVoltage;
    private CheckBox ckBxOverVoltage2;
    private CheckBox ckBxOverVoltage1;
    private CheckBox ckBxUnderVoltage;
    private CheckBox ckBxUnderVoltage2;
    private CheckBox ckBxUnderVoltage1;
    private CheckBox ckBxGF;
    private CheckBox ckBxGF2;
    private CheckBox ckBxGF1;
    private CheckBox ckBxSlugBrkr;
    private CheckBox ckBxSlugBrkr2;
    private CheckBox ckBxSlugBrkr1;
    private CheckBox ckBxActuatorOpen;
    private CheckBox ckBxActuatorOpen2;
    private CheckBox ckBxActuatorOpen1;
    private CheckBox ckBxError;
    private CheckBox ckBxError2;
    private CheckBox ckBxError1;
    private CheckBox ckBxTrip;
    private CheckBox ckBxTrip2;
    private CheckBox ckBxTrip1;
    private CheckBox ckBxOverload;
    private CheckBox ckBxOverload2;
    private CheckBox ckBxOverload1;
    private GroupBox grpTrip;
    private GroupBox grpVoltages;
    private GroupBox grpOverVoltage;
    private CheckBox ckBxOValm;
    private CheckBox ckBxOVON;
    private NumericUpDown numUpDownOVdelay;
    private NumericUpDown numUpDownOVpickup;
    private Label lblOVTripSec;
    private Label lblOVTripV;
    private Label lblOVdelay;
    private Label lblOVpickup;
    private GroupBox grpUnderVoltage;
    private CheckBox ckBxUValm;
    private CheckBox ckBxUVON;
    private NumericUpDown numUpDownUVdelay;
    private NumericUpDown numUpDownUVpickup;
    private Label lblUVTripSec;
    private Label lblUVTripV;
    private Label lblUVdelay;
    private Label lblUVpickup;
    private GroupBox grpPhases;
    private GroupBox grpNOL;
    private CheckBox ckBxNOLON;
    private CheckBox ckBxNOLThermMem;
    private NumericUpDown numUpDownNOLdelay;
    private NumericUpDown numUpDownNOLpickup;
    private Label lblSecsNOLDelay;
    private Label lblAmpsNOLPickup;
    private Label lblNOLDelay;
    private Label lblNOLpickup;
    private GroupBox grpQTGF;
    private Label lblQTGFType;
    private ComboBox cBoxQTGFType;
    private NumericUpDown numUpDownQTGFpickup;
    private Label lblAmpsQTGFpickup;
    private Label lblQTGFpickup;
    private GroupBox grpQTinst;
    private NumericUpDown numUpDownQTInst;
    private Label lblAmpsQtInstPickup;
    private Label lblQTinstpickup;
    private GroupBox grpInst;
    private Label lblInstpickupOvrd;
    private NumericUpDown numUpDownInstPickup;
    private Label lblAmpsInstPickup;
    private CheckBox ckBxInstON;
    private Label lblInstpickup;
    private GroupBox grpGF;
    private Label lblGFType;
    private ComboBox cBoxGFType;
    private NumericUpDown numUpDownGFpickup;
    private Label lblSecsGfDelay;
    private Label lblAmpsGfPickup;
    private Label lblGFdelay;
    private Label lblGFpickup;
    private ComboBox cBoxGFdelay;
    private GroupBox grpST;
    private NumericUpDown numUpDownSTpickup;
    private CheckBox ckBxSTON;
    private Label lblSecsStDelay;
    private Label lblAmpsStPickup;
    private Label lblSTdelay;
    private Label lblSTpickup;
    private ComboBox cBoxSTdelay;
    private CheckBox ckBxSTI2T;
    private GroupBox grpLT;
    private CheckBox ckBxLTON;
    private CheckBox ckBxLTThermMem;
    private NumericUpDown numUpDownLTdelay;
    private NumericUpDown numUpDownLTpickup;
    private Label lblSecsLtDelay;
    private Label lblAmpsLtPickup;
    private Label lblLTDelay;
    private Label lblLTpickup;
    private NumericUpDown numUpDownUVpickupAlm;
    private Label lblUVV;
    private NumericUpDown numUpDownUVdelayAlm;
    private Label lblUVAlmSec;
    private NumericUpDown numUpDownOVdelayAlm;
    private NumericUpDown numUpDownOVpickupAlm;
    private Label lblOVAlmSec;
    private Label lblOVV;
    private Label lblOVAlmDel;
    private Label lblOVAlm;
    private GroupBox grpPhaseLoss;
    private CheckBox ckBxPhaseLossAlm;
    private GroupBox grpEmpty1;
    private GroupBox grpEmpty2;
    private Label lblRotation;
    private RadioButton radBtnCBA;
    private RadioButton radBtnABC;
    private CheckBox ckBxPhaseLoss;
    private CheckBox ckBxPhaseLoss2;
    private CheckBox ckBxPhaseLoss1;
    private Label lblUVAlmDel;
    private Label lblUVAlm;
    private ComboBox cBoxGFMode;
    private ComboBox cBoxGFSlope;
    private Label lblGFslope;
    private Label lblNSOV;
    private NumericUpDown numUpDownNSOV;
    private Label lblNSOVperc;
    private CheckBox ckBxPhaseLossTrip;
    private NumericUpDown numUpDownPhaseLossDelay;
    private Label lblPLDSec;
    private Label lblPLRTD;
    private Label lblThreshold;
    private CheckBox chkBoxDetection;
    private TextBox txtBoxPersonality;
    private GroupBox grpProgRelay;
    private GroupBox grpProgRelay2;
    private GroupBox grpRelay2;
    private GroupBox grpZoneBlock1;
    private GroupBox grpZoneBlock2;
    private CheckBox ckBxZoneBlockGF;
    private CheckBox ckBxZoneBlockGF2;
    private CheckBox ckBxZoneBlockInst;
    private CheckBox ckBxZoneBlockInst2;
    private CheckBox ckBxZoneBlockST;
    private CheckBox ckBxZoneBlockST2;
    private ComboBox cBoxProgRelay;
    private ComboBox cBoxProgRelay2;
    private GroupBox grpUB;
    private ComboBox cBoxUBMode;
    private NumericUpDown numUpDownUBdelay;
    private NumericUpDown numUpDownUBpickup;
    private Label lblSecsUBDelay;
    private Label lblPercUBPickup;
    private Label lblUBDelay;
    private Label lblUBpickup;
    private GroupBox grpNP;
    private CheckBox ckBxNPON;
    private TextBox txtNPInst;
    private Label lblNPInstA;
    private Label lblNPInst;
    private TextBox txtNPST;
    private Label lblNPSTA;
    private TextBox txtNPLT;
    private NumericUpDown numUpDownNPP;
    private Label lblNPperc;
    private Label lblNPPercent;
    private Label lblNPLTA;
    private Label lblNPST;
    private Label lblNPLT;
    private GroupBox grpRevPower;
    private ComboBox cBoxRPMode;
    private NumericUpDown numUpDnRPpickup;
    private Label lblRPDelayUnits;
    private Label lblRPPickupUnits;
    private Label lblRPDelay;
    private Label lblRPPickup;
    private NumericUpDown numUpDnRPdelay;
    private GroupBox grpSysSet;
    private GroupBox grpPowerDemandPeriod;
    private Label lblMinutes;
    private TextBox txtPowerDemandPeriod;
    private GroupBox grpHPC;
    private TextBox txtHPC;
    private GroupBox grpBrkL;
    private TextBox txtBrkL;
    private GroupBox grpCTPolarity;
    private TextBox txtCTPolarity;
    private GroupBox grpPowerDir;
    private TextBox txtPowerDir;
    private GroupBox grpContType;
    private TextBox txtPosContactType;
    private GroupBox grpType;
    private TextBox txtCTNeutSec;
    private TextBox txtCTSecond;
    private TextBox txtCT;
    private TextBox txtCTNeutral;
    private Label lblampsCTNeutSec;
    private Label lblampsCTNeut;
    private Label lblCTNeutralSec;
    private Label lblampsCTsecond;
    private Label lblCTSecond;
    private Label lblampsCT;
    private Label lblCTrating;
    private Label lblCTratingNeutral;
    private GroupBox grpFreq;
    private Label lblFreqHz;
    private TextBox txtFreq;
    private CheckBox ckBxServiceReminder;
    private CheckBox ckBxServiceReminder2;
    private CheckBox ckBxServiceReminder1;
    private CheckBox ckBxCurrentAlarm;
    private CheckBox ckBxCurrentAlarm2;
    private CheckBox ckBxCurrentAlarm1;
    private CheckBox ckBxReversedCT;
    private CheckBox ckBxReversedCT2;
    private CheckBox ckBxReversedCT1;
    private Label lblCurrentAlarm;
    private NumericUpDown numUpDnCurrentAlarm;
    private Label lblCurrentAlarmA;
    private CheckBox ckBxReversePower;
    private CheckBox ckBxReversePower2;
    private CheckBox ckBxReversePower1;
    private CheckBox ckBxCTOpenCircuit;
    private CheckBox ckBxCTOpenCircuit2;
    private CheckBox ckBxCTOpenCircuit1;
    private CheckBox ckBxPhaseUnbalance;
    private CheckBox ckBxPhaseUnbalance2;
    private CheckBox ckBxPhaseUnbalance1;
    private CheckBox ckBxCloseBkrOutput;
    private Label lblRR2;
    private Label lblRR1;
    private Label lblAlarm;
    #endregion

    //////////////////////////////////////////////////////////////////////
    #region Properties
    [DefaultValue("")]
    public string Source 
    {
      // The value has no backing field and lives only in the label's Text, so reading it returns
      // whatever the label currently shows.
      get => lblDSettingsSrc.Text; 
      set => lblDSettingsSrc.Text = value; 
    }
    /// <summary>
    /// The settings currently shown. IndicateSettingsChanged(true) replaces its DevSettings with
    /// values collected from the controls, so after any reported change it matches the screen.
    /// </summary>
    private UserSettings _dispSettings = new UserSettings();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Personality Pers { get => _personality; set => _personality = value; }

    private Personality _personality = new Personality();

    //////////////////////////////////////////////////////////////////////
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UserSettings DispSettings { get => _dispSettings; set => _dispSettings = value; }
    /// <summary>
    /// Incoming settings. Settings_Load shows their DevSettings only when their CT rating equals
    /// the one in DispSettings.
    /// </summary>
    private UserSettings _inSettings = new UserSettings();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UserSettings InSettings { get => _inSettings; set => _inSettings = value; }
    private SysSettingsRegs2 _sysSettingsRegs2 = new SysSettingsRegs2();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SysSettingsRegs2 SysSettingsRegs2 { get => _sysSettingsRegs2; set => _sysSettingsRegs2 = value; }
    private RS485Configuration _modbusConfig = new RS485Configuration();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RS485Configuration ModbusConfig { get => _modbusConfig; set => _modbusConfig = value; }
    private ServiceInfo _serviceInfo = new ServiceInfo();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ServiceInfo SrvInfo
    {
      get => _serviceInfo;
      set
      {
        _serviceInfo = value;
        // The reminder box is checked only when the service date's Year is non-zero.
        // SetDependentAlarms is then called with the reminder box and its two relay boxes, so the
        // setter changes the UI as well as the stored value.
        ckBxServiceReminder.Checked = value.ServiceDate.Year != 0;
        SetDependentAlarms(ckBxServiceReminder, ckBxServiceReminder1, ckBxServiceReminder2);
      }
    }
    private NetworkConfig _networkConfig = new NetworkConfig();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public NetworkConfig NetworkConfig { get => _networkConfig; set => _networkConfig = value; }
    private NetworkBasicConfig _networkBasic = new NetworkBasicConfig();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public NetworkBasicConfig NetworkBasicConfig { get => _networkBasic; set => _networkBasic = value; }
    private DATA_SOURCE _settingsSource = DATA_SOURCE.DATA_DEFAULT;
    [DefaultValue(DATA_SOURCE.DATA_NONE)]
    public DATA_SOURCE SettingsSource { get => _settingsSource; set => _settingsSource = value; }

    /// <summary>
    /// Mirrors grpSysSet.Enabled, which EnableSettingsGrps sets straight from its enable argument.
    /// IndicateSettingsChanged uses it to hold back settings notices while connected with the
    /// groups disabled.
    /// </summary>
    [DefaultValue(false)]
    public bool SettingsAvailable => grpSysSet.Enabled;
    #endregion
    #region Private data
    private StatusTU _status;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public StatusTU StatusTU { get => _status; set => _status = value; }
    private decimal _multiplier = 1;
    [DefaultValue(1)]
    public decimal Multiplier { get => _multiplier; set => _multiplier = value; }
    /// <summary>
    /// Shared logger instance. UpdateStatus writes each detected status transition to it, with the
    /// old and new connection and revision.
    /// </summary>
    private LogWriter _logWriter = LogWriter.Instance;
    /// <summary>
    /// Breaker name passed to DisplaySysSettings and DisplaySettings on load. It starts empty.
    /// </summary>
    private string _brkName = "";
    /// <summary>
    /// Last unit type copied from FormMain.UnitType by UpdateStatus. A mismatch with the current
    /// global value counts as a status change, and Settings_Load uses it to enable the groups.
    /// </summary>
    private MODBUS.UNIT_TYPE _unit;
    /// <summary>
    /// Last connection state seen by UpdateStatus. IndicateSettingsChanged treats NONE as offline,
    /// where settings notices are always sent.
    /// </summary>
    private CommIntf.CONNECTION _connection;

    /// <summary>
    /// Stays null until UpdateStatus receives a non-null revision. After that a null revision
    /// leaves it unchanged, so it always holds the last known firmware.
    /// </summary>
    private SwVer _frmRev;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SwVer FrmRev { get => _frmRev; set => _frmRev = value; }
    [DefaultValue("")]
    public string FrmRevLD => _frmRevLD;

    [DefaultValue("")]
    public string SerNumTU => _serialNumberTU;
    [DefaultValue("")]
    public string SerNumLD => _serialNumberLD;

    private string _frmRevLD = "";
    private string _serialNumberTU = "";
    private string _serialNumberLD = "";
    /// <summary>
    /// Shown by UpdateStatus in a warning box after the controls have been rebuilt for a different
    /// compatibility step or unit type.
    /// </summary>
    public const string SETTINGS_ALIGNMENT = "The settings and available settings have been " +
      "adjusted to align with the firmware version of the connected Trip Unit." +
      "\nPlease check all settings before applying.";
    /// <summary>
    /// Format string: {0} takes the firmware the settings were saved from, and {1} takes the
    /// firmware of the connected unit.
    /// </summary>
    public const string SETTINGS_VERSION = "The Settings have been saved from the unit with firmware version {0}." +
      "\nThe Settings cannot be opened while connected to the trip unit running firmware {1}." +
      "\nThe Settings can still be opened, viewed, saved, and printed when not connected to this trip unit.";
    /// <summary>
    /// Format string: {0} takes the trip unit the settings were saved from, and {1} takes the
    /// connected trip unit.
    /// </summary>
    public const string SETTINGS_TU = "The Settings have been saved from the {0} trip unit." +
      "\nThe Settings cannot be opened while connected to the {1} trip unit." +
      "\nThe Settings can still be opened, viewed, saved, and printed when not connected to this trip unit.";
    #endregion

    //////////////////////////////////////////////////////////////////////
    public Settings()
    {
      // Must run first, because every later call reads or writes the designer-created controls.
      InitializeComponent();
      // Starts with every settings group disabled, no unit type and no revision. At this point the
      // programmable relay combo boxes may have no selection, and the SelectedIndex checks in
      // EnableSettingsGrps cover that case.
      EnableSettingsGrps(false, MODBUS.UNIT_TYPE.NONE, null);

      // Fills the controls after the initial group state is set. UpdateStatus calls this again
      // when the firmware step or unit type changes.
      PopulateControls();
    }

    //////////////////////////////////////////////////////////////////////
    private void Settings_Load(object sender, EventArgs e)
    {
      // Only the group's caption is made bold, at the control's own font size.
      grpType.Font = new Font(grpType.Font.FontFamily, this.Font.Size, FontStyle.Bold);
      // Child controls inherit their parent's font unless one is set. Resetting each child to
      // this.Font keeps the bold caption font from reaching the text boxes and labels inside.
      foreach(Control ctrl in grpType.Controls)
      {
        ctrl.Font = this.Font;
      }
      // Settings are shown on load only when the control is visible and both the incoming and
      // displayed CT ratings are non-zero. The device settings shown go with the displayed system
      // settings, whose CT rating sets the ranges: settings read from the unit at start-up for
      // another CT wait in InSettings for Get Current Settings.
      if(this.Visible && InSettings?.SysSettings?.CTRating != 0 && DispSettings?.SysSettings?.CTRating != 0)
      {
        // Enables the groups for the unit type and revision last recorded by UpdateStatus.
        EnableSettingsGrps(true, _unit, FrmRev);
        DisplaySysSettings(_brkName);
        // Example: with CT ratings of 800 in both objects, InSettings.DevSettings is shown. With
        // 800 incoming and 1200 displayed, DispSettings.DevSettings is shown instead, because its
        // values fit the displayed 1200 rating.
        DisplaySettings(_brkName, InSettings.SysSettings.CTRating == DispSettings.SysSettings.CTRating ? InSettings.DevSettings : DispSettings.DevSettings);
      }
    }
    #region Notify message functions
    //////////////////////////////////////////////////////////////////////
    private void InternalError(object msg)
    {
      // Reports an internal error to the host as CMD_TYPE_ERR_INT, tagged with the "Settings:"
      // string. UpdateStatus sends caught exceptions here.
      Command?.Invoke(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERR_INT, msg, "Settings:"));
    }

    //////////////////////////////////////////////////////////////////////
    private void ShowError(object msg)
    {
      // Same pattern as InternalError, but with CMD_TYPE_ERROR for errors meant for the user.
      Command?.Invoke(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR, msg, "Settings:"));
    }

    //////////////////////////////////////////////////////////////////////
    private void ShowMsgBox(string msg)
    {
      // Asks the host to show a message box. Unlike the error helpers, it passes null as the third
      // argument.
      Command?.Invoke(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_MSG_BOX, msg, null));
    }
    #endregion

    //////////////////////////////////////////////////////////////////////
    private void IndicateSettingsChanged(bool changed)
    {
      // On a real change, the controls are collected into DispSettings.DevSettings before the host
      // is notified, so a handler reading DispSettings sees the new values.
      if(changed)
        DispSettings.DevSettings = CollectSettings();

      if(Command != null)
      {
        // Example: offline (NONE), the notice is always sent. When connected, it is sent only
        // while grpSysSet is enabled, so a connected unit with disabled groups produces no notice.
        if(_connection == CommIntf.CONNECTION.NONE || SettingsAvailable)
          Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SETTINGS, changed, null));
      }
    }
    #region Status
    //////////////////////////////////////////////////////////////////////
    public void UpdateStatus(CommIntf.CONNECTION connection, SwVer rev)
    {
      try
      {
        // Proceeds only when the connection changed, a non-null revision differs from the stored
        // one, or the global unit type differs from the stored one. A repeated identical status
        // does nothing.
        if(_connection != connection ||
          (rev != null && FrmRev != rev) || _unit != FormMain.UnitType)
        {
          _logWriter.log(string.Format("Settings Status: {0}, {1}, {2}, {3}",
            _connection, connection, FrmRev, rev));
          // The compatibility check runs only when connected with both old and new revisions
          // known, or when the unit type changed.
          if((connection != CommIntf.CONNECTION.NONE &&
            FrmRev != null && rev != null) || _unit != FormMain.UnitType)
          {
            // Last(predicate) picks the last entry in COMPATIBLE_VERSIONS_STEPS that the revision
            // is at or above, and the controls are rebuilt only when the old and new revisions
            // pick different entries. A unit change counts only when a unit was already recorded,
            // so the first switch away from NONE gives no warning. Last throws when no entry
            // matches, and the catch below routes that to InternalError.
            if(rev != null && FrmRev != null &&
              (COMPATIBLE_VERSIONS_STEPS.Last((v) => rev >= v) != COMPATIBLE_VERSIONS_STEPS.Last((v) => FrmRev >= v) ||
              (_unit != MODBUS.UNIT_TYPE.NONE && _unit != FormMain.UnitType)))
            {
              // Rebuilds the control contents first, then reapplies visibility and ranges for the
              // new unit and revision. The current trip group state is kept, so rebuilding does
              // not enable or disable editing.
              PopulateControls();
              EnableSettingsGrps(grpTrip.Enabled, FormMain.UnitType, rev);
              MessageBox.Show(SETTINGS_ALIGNMENT, "InfoPro-AC",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
          // Every detected status change closes an open FormSysSet. The null-conditional call does
          // nothing when none is open.
          WinFormsSupport.IsFormAlreadyOpen(typeof(FormSysSet))?.Close();
          // With the groups disabled, the host is still told that settings are unchanged, so it
          // can refresh its own state.
          if(!grpTrip.Enabled)
            IndicateSettingsChanged(false);
          // The stored state is updated last, so every comparison above uses the previous values.
          // A null revision keeps the older FrmRev.
          _connection = connection;
          FrmRev = rev ?? FrmRev;
          _unit = FormMain.UnitType;
        }
      }
      catch(Exception ex) { InternalError(ex); }
    }
    #endregion
    #region Provide dynamics range of numupdown
    //////////////////////////////////////////////////////////////////////
    private static void SetNumUpDown(NumericUpDown updn) => Ranges.SetNumUpDown(updn);

    //////////////////////////////////////////////////////////////////////
    private static void SetNumUpDown(NumericUpDown updn, string text) => Ranges.SetNumUpDown(updn, text);

    //////////////////////////////////////////////////////////////////////
    private static void SetNumUpDown(NumericUpDown updn, decimal value) => Ranges.SetNumUpDown(updn, value);

    /// <summary>
    /// Like the SetNumUpDown overloads above, this only forwards to Ranges, so range and boundary
    /// rules live in that class.
    /// </summary>
    private static void SetOnBoundary(NumericUpDown updn) => Ranges.SetOnBoundary(updn);
    #endregion
    #region Enable settings groups
    //////////////////////////////////////////////////////////////////////
    public void EnableSettingsGrps(bool enable, MODBUS.UNIT_TYPE unit, SwVer rev)
    {
      // The trip, aux and system groups follow the enable flag directly. SettingsAvailable reads
      // grpSysSet.Enabled afterwards.
      grpTrip.Enabled = enable;
      grpAux.Enabled = enable;
      grpSysSet.Enabled = enable;
      // Unbalance editing needs both the enable flag and a revision at or above REL_4_VERSION.
      grpUB.Enabled = enable && (rev >= REL_4_VERSION);
      // These visibilities depend only on the revision, not on the enable flag, so release-4
      // groups stay visible but greyed when editing is off.
      grpCTPolarity.Visible = rev >= REL_4_VERSION;
      grpPowerDemandPeriod.Visible = rev >= REL_4_VERSION;
      grpUB.Visible = rev >= REL_4_VERSION;
      // LT, ST and Inst protection groups are hidden on ELVOVIO_GF units.
      WinFormsSupport.ShowGroupBox(grpLT, unit != MODBUS.UNIT_TYPE.ELVOVIO_GF);
      WinFormsSupport.ShowGroupBox(grpST, unit != MODBUS.UNIT_TYPE.ELVOVIO_GF);
      WinFormsSupport.ShowGroupBox(grpInst, unit != MODBUS.UNIT_TYPE.ELVOVIO_GF);
      // Relay settings follow the enable flag. The programmable relay group appears from
      // REL_3_VERSION, and the RR1 column visibility is decided by R1AlarmVisible for the
      // revision.
      grpRelay.Enabled = enable;
      grpProgRelay.Visible = rev >= REL_3_VERSION;
      grpRR1.Visible = R1AlarmVisible(rev);
      // The zone block group appears only when the selected programmable relay state has Item2
      // equal to Z_BLOCK. The SelectedIndex check keeps an empty selection, which is -1, from
      // indexing PROG_RELEY_STATE.
      grpZoneBlock1.Visible = grpProgRelay.Visible &&
        cBoxProgRelay.SelectedIndex >= 0 && Ranges.PROG_RELEY_STATE[cBoxProgRelay.SelectedIndex].Item2 == (int)Ranges.SETTING_STATES.Z_BLOCK;
      // The second relay group's enabled state follows the flag, independent of whether its
      // programmable part is visible.
      grpRelay2.Enabled = enable;
      // This chained assignment shows the second programmable relay group and the close breaker
      // output together, and only for ELVOVIO_NW units.
      grpProgRelay2.Visible = ckBxCloseBkrOutput.Visible = unit == MODBUS.UNIT_TYPE.ELVOVIO_NW;
      // Same zone-block rule as the first relay, applied to the second combo box. Because
      // grpProgRelay2.Visible is checked first, it can only show on ELVOVIO_NW units.
      grpZoneBlock2.Visible = grpProgRelay2.Visible &&
        cBoxProgRelay2.SelectedIndex >= 0 && Ranges.PROG_RELEY_STATE[cBoxProgRelay2.SelectedIndex].Item2 == (int)Ranges.SETTING_STATES.Z_BLOCK;
      // Neutral groups receive the same enable flag and revision, so their own rules decide what
      // is shown.
      EnableNeutralGrps(enable, rev);
      // Voltage groups are enabled only when the settings did not come from the trip unit, when no
      // status is known, or when the STS_VDM_ATTACHED bit of the status is set.
      EnableVoltageGrps(enable && (SettingsSource != DATA_SOURCE.DATA_TRIP_UNIT ||
        StatusTU == null || (StatusTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0), rev);
      // Final pass with the same arguments, run after all group-level visibility above has been
      // set.
      EnableSettings(enable, unit, rev);
    }
    #endregion
  }
}
