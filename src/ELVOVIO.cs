/*
 * A Windows Forms user control for one trip-unit type that shows live readings, alarms and status,
 * lets the user edit trip settings, and shows the trip history. Modbus register blocks come in
 * through the Convert*, FromModbus and Display* methods and are turned into the shared
 * DeviceSettings, Measurements and TripHist models before anything is drawn. Edits go out only
 * through the Command event: settings-changed notices, errors and messages to send to the device.
 * The Populate* methods rebuild control ranges from the CT rating and the other pickups, so they
 * run again whenever those inputs change. Settings are saved and loaded as hashed XML, and trip
 * history as a sectioned key=value text file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ELVOVIO
{
  public partial class ELVOVIO : UserControl, ISettings, IReadings, ITrips
  {
    /// <summary>
    /// Settings as shown and edited. IndicateSettingsChanged(true) replaces its DevSettings with a
    /// fresh CollectSettings result, so DevSettings follows the controls rather than the last value
    /// loaded.
    /// </summary>
    private UserSettings _dispSettings = new UserSettings();
    /// <summary>
    /// Settings as they were loaded. DisplaySettings, ParseSettings and SetSystemSettings write it.
    /// Unlike _dispSettings, it is not refreshed from the controls.
    /// </summary>
    private UserSettings _inSettings = new UserSettings();
    private MODBUS.UNIT_TYPE _unit;
    private MODBUS.DevSettingsRegs1 _devSettingsRegs1 = new MODBUS.DevSettingsRegs1();
    private MODBUS.DevSettingsRegs1Ex _devSettingsRegs1Ex = new MODBUS.DevSettingsRegs1Ex();
    private MODBUS.DevSettingsRegs1Ex2 _devSettingsRegs1Ex2 = new MODBUS.DevSettingsRegs1Ex2();
    /// <summary>
    /// Read by the Populate* methods for the LTpickup120 and LTdelay50 flags, which pick among the
    /// ranges in Ranges.
    /// </summary>
    private Personality _personality = new Personality();
    private RS485Configuration _modbusConfig = new RS485Configuration();
    private NetworkBasicConfig _networkBasic = new NetworkBasicConfig();
    /// <summary>
    /// DisplaySettings reads its STS_VDM_ATTACHED bit when settings come from the trip unit.
    /// </summary>
    private StatusTU _status = new StatusTU();
    private DATA_SOURCE _settingsSource = DATA_SOURCE.DATA_DEFAULT;
    /// <summary>
    /// Scale applied to current-type register values in ConvertSettings, SetSystemSettings and
    /// similar paths. The DevSettingsRegs1Ex setter sets it to 1, 10 or 0.1.
    /// </summary>
    private decimal _multiplier = 1;
    /// <summary>
    /// Last connection accepted by UpdateStatus. DisplaySettings makes the trip group read-only
    /// when this is either Modbus connection.
    /// </summary>
    private CommIntf.CONNECTION _connection;
    private LogWriter _logWriter = LogWriter.Instance;
    /// <summary>
    /// Holds the last alarms, status and measurements shown. DisplayAlarms and DisplayStatusTU
    /// compare against it and redraw only when the value changes. UpdateStatus(bool) reads its
    /// alarms to decide whether Reset is enabled.
    /// </summary>
    private Dynamics _dynamics = new Dynamics(StatusAlarm.ClearTypes);
    /// <summary>
    /// Firmware revision. It stays null until UpdateStatus or the FrmRev setter supplies one. It
    /// drives the compatibility warning in UpdateStatus and the QT Inst range in
    /// PopulateQTInstPickup.
    /// </summary>
    private SwVer _frmRev;
    /// <summary>
    /// DisplayStatusTU passes "nonzero" as the flag argument of Conversion.ConvertStatusTU.
    /// </summary>
    private ushort _qt = 0;
    private DATA_SOURCE _tripHistorySource = DATA_SOURCE.DATA_DEFAULT;
    /// <summary>
    /// The trip history that is displayed, saved and printed. ParseTripHist or the TripHist setter
    /// replaces it as a whole.
    /// </summary>
    private TripHist _tripHistory = new TripHist();
    /// <summary>
    /// Set only by ParseSettings, from the file's SerialNumber element. SerNumTU and SerNumLD both
    /// return it.
    /// </summary>
    private string _serialNumberTU = "";

    /// <summary>
    /// The control's only outlet to its host. It carries CmdEventArgs for internal errors, user
    /// errors, settings-changed notices and messages to send. Every raise uses a null check, so
    /// with no subscriber nothing happens.
    /// </summary>
    public event EventHandler Command;

    public ELVOVIO ()
    {
      InitializeComponent ();
      // The settings groups start disabled, so SettingsAvailable is false until OpenSysSet or
      // ParseSettings enables them. PopulateControls then sets the first ranges from the default
      // system settings.
      EnableSettingsGrps (false, MODBUS.UNIT_TYPE.ELVOVIO, null);
      PopulateControls ();
    }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public string Source
    {
      // Backed by the label text, so the getter returns whatever was last displayed: "----" from
      // the designer until a Display* method sets it.
      get => lblDSettingsSrc.Text;
      set => lblDSettingsSrc.Text = value;
    }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public MODBUS.UNIT_TYPE UnitType { get => _unit; set => _unit = value; }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public Personality Pers { get => _personality; set => _personality = value; }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public UserSettings DispSettings { get => _dispSettings; set => _dispSettings = value; }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public UserSettings InSettings { get => _inSettings; set => _inSettings = value; }


    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public MODBUS.DevSettingsRegs1 DevSettingsRegs1 { get => _devSettingsRegs1; set => _devSettingsRegs1 = value; }


    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public MODBUS.DevSettingsRegs1Ex DevSettingsRegs1Ex
    {
      // Only Multiplier is affected; the register block itself is not stored. RangeMultiplier 0
      // gives 1 and 1 gives 10. Any other value, for example 2, gives 0.1.
      set =>
        Multiplier = value.RangeMultiplier == 0 ? 1
      : value.RangeMultiplier == 1 ? 10
      : 0.1M;
    }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public MODBUS.DevSettingsRegs1Ex2 DevSettingsRegs1Ex2 { get => _devSettingsRegs1Ex2; set => _devSettingsRegs1Ex2 = value; }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public DATA_SOURCE SettingsSource { get => _settingsSource; set => _settingsSource = value; }

    /// <summary>
    /// Mirrors grpSysSet.Enabled, which only EnableSettingsGrps changes.
    /// </summary>
    [DefaultValue (false)]
    public bool SettingsAvailable { get => grpSysSet.Enabled; }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public StatusTU StatusTU { get => _status; set => _status = value; }

    [DefaultValue (1)]
    public decimal Multiplier { get => _multiplier; set => _multiplier = value; }


    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public SwVer FrmRev { get => _frmRev; set => _frmRev = value; }

    [DefaultValue ("")]
    public string SerNumTU => _serialNumberTU;

    [DefaultValue ("")]
    public string SerNumLD => _serialNumberTU;

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public ushort QT { get => _qt; set => _qt = value; }

    [DefaultValue (DATA_SOURCE.DATA_NONE)]
    public DATA_SOURCE TripHistorySource { get => _tripHistorySource; set => _tripHistorySource = value; }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public TripHist TripHist { get => _tripHistory; set => _tripHistory = value; }

    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public RS485Configuration ModbusConfig { get => _modbusConfig; set => _modbusConfig = value; }


    [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
    public NetworkBasicConfig NetworkBasicConfig { get => _networkBasic; set => _networkBasic = value; }


    /// <summary>
    /// XML element names that LoadDevSettings uses for fields whose DeviceSettings property name
    /// differs (GFType, GFQTType, NOLEnabled). SaveDevSettings writes the same strings as literals,
    /// so a rename has to be made in both places.
    /// </summary>
    private static class SetTags1
    {
      public const string GFEnabled = "GFEnabled";
      public const string GFQTEnabled = "GFQTEnabled";
      public const string UBEnabled = "UBEnabled";
    }

    private void ELVOVIO_Load (object sender, EventArgs e)
    {
      // Load assumes a network Modbus connection. The first UpdateStatus call with any other
      // connection therefore counts as a change.
      _connection = CommIntf.CONNECTION.NET_MODBUS;
      // The font work is posted with BeginInvoke so it runs after the current message finishes.
      // The group title becomes bold, and each child is given the control's regular font back;
      // without that, children would inherit the bold font from the group.
      this.BeginInvoke ((MethodInvoker)delegate ()
      {
        grpType.Font = new Font (grpType.Font.FontFamily, this.Font.Size, FontStyle.Bold);
        foreach (Control c in grpType.Controls)
        {
          c.Font = this.Font;
        }
      });
      this.DoubleBuffered = true;
    }

    /// <summary>
    /// Reports an unexpected exception as an internal error. ShowError below sends the same text as
    /// a user-facing error. Both add the same prefix string.
    /// </summary>
    private void InternalError (object msg) => Command?.Invoke (this, new CmdEventArgs (COMMAND_TYPE.CMD_TYPE_ERR_INT, msg, "AC-PRO:"));

    private void ShowError (object msg) => Command?.Invoke (this, new CmdEventArgs (COMMAND_TYPE.CMD_TYPE_ERROR, msg, "AC-PRO:"));

    private void IndicateSettingsChanged (bool changed)
    {
      // With true, DispSettings.DevSettings is rebuilt from the controls before the host is told,
      // so a host reading DispSettings in its handler sees the edit. With false, nothing is
      // rebuilt and the host only learns that there are no pending changes.
      if (changed)
      {
        DispSettings.DevSettings = CollectSettings ();
      }
      Command?.Invoke (this, new CmdEventArgs (COMMAND_TYPE.CMD_TYPE_SETTINGS, changed));
    }


    public void UpdateStatus (CommIntf.CONNECTION connection, SwVer rev)
    {
      // Acts only when the connection changes, or when a non-null revision differs from the stored
      // one. A null rev with the same connection does nothing.
      if ((_connection != connection) || ((rev != null) && (FrmRev != rev)))
      {
        _logWriter.log ($"Settings Status: {_connection}, {connection}, {FrmRev}, {rev}");

        if ((connection != CommIntf.CONNECTION.DISCONN) && (FrmRev != null) && (rev != null))
        {
          // Last(v => rev >= v) picks the highest compatibility step not above the revision. For
          // example, with steps 1.0 and 2.0, rev 2.1 maps to 2.0 and a stored 1.5 maps to 1.0; the
          // steps differ, so the warning shows. If no step is at or below a revision, Last throws
          // InvalidOperationException, and it is not caught here.
          if (Settings.COMPATIBLE_VERSIONS_STEPS.Last (v => rev >= v) != Settings.COMPATIBLE_VERSIONS_STEPS.Last (v => FrmRev >= v))
          {
            MessageBox.Show ("The settings and available settings have been adjusted to align with the firmware version of the connected Trip Unit.\n" +
                             "Please check all settings before applying.",
                             "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }

        // Refreshes whether the GF I²T box is enabled after the connection or firmware changes.
        PopulateGFslope ();
        if (!grpTrip.Enabled)
        {
          // With the trip group disabled there is nothing to apply, so the host is told that no
          // settings changed.
          IndicateSettingsChanged (false);
        }
        _connection = connection;
        // A null rev keeps the stored revision, so disconnecting does not erase it.
        FrmRev = rev ?? FrmRev;
      }
    }

    public void UpdateStatus(bool available)
    {
      // Reset is enabled only when the host says the device is available and the cached relay
      // alarms have a bit inside mask 220. Clear is enabled only when the history holds a trip
      // buffer.
      btnRstAlarms.Enabled = available && ((_dynamics.RelAlarms.Alarms & 220) != 0);
      btnClrTripHist.Enabled = available && (TripHist.NumBufs > 0);
      btnRstEnergy.Enabled = available;

      // When the device is unavailable, every reading text box is blanked through
      // Readings.ClearTextBoxes and the status and alarm lists are emptied. The cache in _dynamics
      // is left as it is.
      if (!available)
      {
        foreach (Control c in grpReadings.Controls)
        {
          Readings.ClearTextBoxes (c);
        }

        lstViewStatus.Items.Clear ();
        lstViewAlarms.Items.Clear ();
        lstViewAlarms2.Items.Clear ();
      }
    }

    /// <summary>
    /// Enables or disables the trip, system and trip-history groups together. SettingsAvailable and
    /// DisplaySysSettings read grpSysSet's state.
    /// </summary>
    public void EnableSettingsGrps(bool enable, MODBUS.UNIT_TYPE unit = MODBUS.UNIT_TYPE.ELVOVIO, SwVer rev = null)
    {
      grpTrip.Enabled = enable;
      grpSysSet.Enabled = enable;
      grpTripHist.Enabled = enable;
    }

    /// <summary>
    /// Moves focus to the sender's parent.
    /// </summary>
    private static void UnFocus (object sender, EventArgs e) => ((Control)sender).Parent.Focus ();

    public void SetPersonality (Personality pers)
    {
    }

    /// <summary>
    /// Converts device registers into DeviceSettings in the units the file and display paths use.
    /// LT pickup is in tenths of an amp: register 80 with Multiplier 10 gives 8000, which
    /// DisplaySettings shows as 800.0. LT delay is multiplied by 10 then halved, so register 9
    /// gives 45, shown as 4.5 s. Each function counts as enabled when its pickup register is
    /// nonzero. UB values are scaled by 10 but not by Multiplier, since they are a percentage and
    /// seconds.
    /// </summary>
    public DeviceSettings ConvertSettings(MODBUS.DevSettingsRegs1 dev1, MODBUS.DevSettingsRegs1Ex2 dev1ex2, MODBUS.DevSettingsRegs1Ex3 dev1ex3)
    {
      DeviceSettings settings = new DeviceSettings ();
      settings.LTEnabled = (byte)(dev1.LTPickup != 0 ? 1 : 0);
      settings.LTPickup = (uint)(dev1.LTPickup * Multiplier * 10);
      settings.LTDelay = (ushort)(dev1.LTDelay * 10 / 2);
      settings.STEnabled = (byte)(dev1.STPickup != 0 ? 1 : 0);
      settings.STPickup = (uint)(dev1.STPickup * Multiplier);
      // "& 0x7" keeps the index inside the eight-entry table, so any register value maps to an
      // entry. The result is in hundredths of a second: code 2 gives 15, which DisplaySettings
      // looks up as the "0.15" combo item. Codes 6 and 7 give 1, that is "0.01".
      settings.STDelay = (new ushort[] { 7, 10, 15, 20, 30, 40, 1, 1 })[(dev1.STDelay & 0x7)];
      settings.STI2T = (byte)dev1.STI2T;
      settings.GFType = (byte)(dev1.GFPickup != 0 ? 1 : 0);
      settings.GFPickup = (uint)(dev1.GFPickup * Multiplier);
      // Same scheme as ST delay, with its own table: code 0 gives 10, looked up as "0.10". Codes 5
      // to 7 give 1.
      settings.GFDelay = (new ushort[] { 10, 20, 30, 40, 50, 1, 1, 1 })[(dev1.GFDelay & 0x7)];
      settings.GFI2T = (byte)dev1.GFI2T;
      settings.InstantEnabled = (byte)(dev1.InstantPickup != 0 ? 1 : 0);
      settings.InstantPickup = (uint)(dev1.InstantPickup * Multiplier);
      settings.NOLEnabled = (byte)(dev1.UBPickup != 0 ? 1 : 0);
      settings.NOLPickup = (uint)(dev1.UBPickup * 10);
      settings.NOLDelay = (ushort)(dev1.UBDelay * 10);
      settings.GFQTType = (byte)(dev1ex2.GFQTPickup != 0 ? 1 : 0);
      settings.GFQTPickup = (uint)(dev1ex2.GFQTPickup *Multiplier);
      settings.QTInstPickup = (uint)(dev1ex2.QTInstPickup * Multiplier);
      settings.LTThermMem = (byte)dev1ex3.ThermMem;
      
      return settings;
    }


    public void SetSystemSettings(MODBUS.DevSettingsRegs1 settings)
    {
      // The CT rating is the passed register times Multiplier, e.g. 80 x 10 = 800 A. Secondary,
      // neutral secondary and frequency are fixed values.
      InSettings.SysSettings.CTRating = (ushort)(settings.CTRating * Multiplier);
      InSettings.SysSettings.CTSecondary = 100;
      InSettings.SysSettings.CTNeutralSec = 100;
      InSettings.SysSettings.Frequency = 60;
    }

    public void ProcessUnitSettings (MODBUS.UnitSettingsRegs1 unit1)
    {
      // The device supplies only the address and reply delay. Enabled, baud rate and parity are
      // fixed, matching LoadModbusSettings. The new object replaces the old one and is what
      // SaveSettings and PrintSettingsPage use.
      _modbusConfig = new RS485Configuration ()
      {
        Enabled = 1,
        RS485BaudRate = 0,
        RS485Parity = 0,
        RS485Addr = (byte)unit1.RS485Addr,
        ReplyDelay = (byte)unit1.ReplyDelay
      };
    }

    /// <summary>
    /// Reads the controls into DeviceSettings in the same units ConvertSettings produces, so saved,
    /// printed and device values agree. A pickup whose numeric box is disabled is stored as 0. LT
    /// and UB values are scaled by 10 and the delays by 100; for example LT delay 4.5 becomes 45.
    /// </summary>
    public DeviceSettings CollectSettings()
    {
      DeviceSettings settings = new DeviceSettings();
      settings.LTEnabled = Convert.ToByte(ckBxLTON.Checked ? 1 : 0);
      settings.LTPickup = Convert.ToUInt32(numUpDownLTpickup.Enabled ? numUpDownLTpickup.Value * 10 : 0);
      // The LT delay, like the UB delay below, is read even when its pickup is disabled, so a
      // turned-off function still stores its last delay.
      settings.LTDelay = Convert.ToUInt16(numUpDownLTdelay.Value * 10);
      settings.LTThermMem = Convert.ToByte(ckBxLTThermMem.Checked ? 1 : 0);
      settings.STEnabled = Convert.ToByte(ckBxSTON.Checked ? 1 : 0);
      settings.STPickup = Convert.ToUInt32(numUpDownSTpickup.Enabled ? numUpDownSTpickup.Value : 0);
      // With no selection, the first combo item is used. If the combo is empty, Items[0] throws
      // ArgumentOutOfRangeException. Item "0.15" becomes 15 after the multiplication by 100.
      settings.STDelay = Convert.ToUInt16(Convert.ToDecimal(cBoxSTdelay.SelectedIndex < 0 ? cBoxSTdelay.Items[0] : cBoxSTdelay.SelectedItem) * 100);
      settings.STI2T = Convert.ToByte(ckBxSTI2T.Checked ? 1 : 0);
      settings.GFType = Convert.ToByte(ckBxGFON.Checked ? 1 : 0);
      settings.GFPickup = Convert.ToUInt32(numUpDownGFpickup.Enabled ? numUpDownGFpickup.Value : 0);
      settings.GFDelay = Convert.ToUInt16(Convert.ToDecimal(cBoxGFdelay.SelectedIndex < 0 ? cBoxGFdelay.Items[0] : cBoxGFdelay.SelectedItem) * 100);
      settings.GFI2T = Convert.ToByte(ckBxGFI2T.Checked ? 1 : 0);
      settings.GFQTType = Convert.ToByte(ckBxGFQTON.Checked ? 1 : 0);
      settings.GFQTPickup = Convert.ToUInt32(numUpDownQTGFpickup.Enabled ? numUpDownQTGFpickup.Value : 0);
      settings.InstantEnabled = Convert.ToByte(ckBxInstON.Checked ? 1 : 0);
      settings.InstantPickup = Convert.ToUInt32(numUpDownInstPickup.Enabled ? numUpDownInstPickup.Value : 0);
      settings.QTInstPickup = Convert.ToUInt32(numUpDownQTInst.Enabled ? numUpDownQTInst.Value : 0);
      settings.NOLEnabled = Convert.ToByte(ckBxUBON.Checked ? 1 : 0);
      settings.NOLPickup = Convert.ToUInt32(numUpDownUBpickup.Enabled ? numUpDownUBpickup.Value * 10 : 0);
      settings.NOLDelay = Convert.ToUInt16(numUpDownUBdelay.Value * 10);

      return settings;
    }

    public static Measurements ConvertMeasurements(MODBUS.ReadingsRegs1 readings1)
    {
      Measurements measures = new Measurements ();
      // The current scale comes from alarm bits: 0x200 gives 10, otherwise 0x800 gives 0.1,
      // otherwise 1. When both bits are set, 0x200 wins. Voltages are not scaled.
      decimal multiplier = (readings1.Alarms.Alarms & 0x200) != 0 ? 10 : ((readings1.Alarms.Alarms & 0x800) != 0 ? 0.1M : 1);
      measures.Version = Settings.VERSION_L_L_VOLTAGE;
      measures.Vab = readings1.Vab;
      measures.Vbc = readings1.Vbc;
      measures.Vca = readings1.Vca;

      measures.Ia = (uint)(readings1.Ia* multiplier);
      measures.Ib = (uint)(readings1.Ib * multiplier);
      measures.Ic = (uint)(readings1.Ic * multiplier);
      measures.Ig = (uint)(readings1.Ig * multiplier);

      // Each phase power is unsigned in its register. Flag bits 0x100, 0x200 and 0x400 are passed
      // to GetSignedNumber for phases A, B and C before scaling. The totals are plain sums of the
      // three phases.
      measures.KWa = (int)(MODBUS.Modbus.GetSignedNumber (readings1.KWa, (ushort)(readings1.Flags & 0x100)) * multiplier);
      measures.KWb = (int)(MODBUS.Modbus.GetSignedNumber (readings1.KWb, (ushort)(readings1.Flags & 0x200)) * multiplier);
      measures.KWc = (int)(MODBUS.Modbus.GetSignedNumber (readings1.KWc, (ushort)(readings1.Flags & 0x400)) * multiplier);
      measures.KW = measures.KWa + measures.KWb + measures.KWc;

      measures.KVAa = (int)(readings1.KVAa * multiplier);
      measures.KVAb = (int)(readings1.KVAb * multiplier);
      measures.KVAc = (int)(readings1.KVAc * multiplier);
      measures.KVA = measures.KVAa + measures.KVAb + measures.KVAc;

      // Energy is a 48-bit count built from three 16-bit words, then divided by 10 with
      // truncation. For example KWHr3=0, KWHr2=1 and KWHr1=4 give 65540, then 6554. Flag bit 11
      // then picks ×1000 or ×-1000, giving 6554000 or -6554000.
      measures.WHr = (long)(((ulong)readings1.KWHr3 << 32) + ((ulong)readings1.KWHr2 << 16) + readings1.KWHr1) / 10;
      measures.WHr = measures.WHr * ((readings1.Flags & Support.BIT (11)) != 0 ? 1000 : -1000);

      return measures;
    }

    public void DisplayReadings(Measurements measures, uint displayLimit)
    {
    }

    public void DisplayReadings(MODBUS.ReadingsRegs1 readings)
    {
      Measurements measures = ConvertMeasurements (readings);
      // One tenth of the CT rating is the display threshold, for example 80 for an 800 A CT.
      // Before any system settings arrive the CT rating is 0, so the divisor is 0 and any ground
      // current shows.
      uint divisor = (uint)DispSettings.SysSettings.CTRating / 10;
      // Voltage-dependent values (power, energy, voltages) are shown only when some line voltage
      // is nonzero. The coil flag simply follows the same test.
      bool volts = (measures.Vab != 0) || (measures.Vbc != 0) || (measures.Vca != 0);
      bool coil = volts;
      segPwrReal.Text = Readings.GetPowerText (measures, measures.KW, volts, coil, divisor);
      segPwrAppar.Text = Readings.GetPowerText (measures, measures.KVA, volts, coil, divisor);
      // WHr was scaled by ±1000 in ConvertMeasurements, so dividing by 1000 shows the signed
      // register count: 6554000 is shown as 6554.
      segEnergyReal.Text = (volts ? (measures.WHr / 1000).ToString ("D") : string.Empty);

      // The readings are line-to-line, so the designer's placeholder labels are replaced on every
      // update.
      lblVa.Text = "Phase A-B:";
      lblVb.Text = "Phase B-C:";
      lblVc.Text = "Phase C-A:";
      segVa.Text = Readings.GetPhaseVoltageText (measures.Vab, volts, coil);
      segVb.Text = Readings.GetPhaseVoltageText (measures.Vbc, volts, coil);
      segVc.Text = Readings.GetPhaseVoltageText (measures.Vca, volts, coil);

      segIa.Text = Readings.GetCurrentText (measures.Ia, divisor);
      segIb.Text = Readings.GetCurrentText (measures.Ib, divisor);
      segIc.Text = Readings.GetCurrentText (measures.Ic, divisor);
      // Ground current is shown only when at or above the divisor. The trip display uses a strict
      // ">" against the same tenth of the CT rating.
      segIgf.Text = (measures.Ig >= divisor ? measures.Ig.ToString ("D") : string.Empty);
      segUn.Text = measures.In.ToString ("D");

      // Cached last, so DisplayReadings has finished reading the values before the cache changes.
      _dynamics.Measures = measures;
    }

    public void DisplayAlarms (RelayAlarms alms)
    {
    }

    public void DisplayAlarms(MODBUS.AlarmsRegs1 alms1)
    {
      // Bit masks choosing which alarm bits go to which list. Bit i of the alarm word lands in
      // group 1 only if bit i of the first mask is set, and in group 2 only if it is set in the
      // second mask.
      ushort[] REL_ALARM_MASK = { 0x40, 0x23 };

      RelayAlarms alms = Conversion.ConvertRelayAlarms (alms1);

      // Both lists are rebuilt only when the alarm word differs from the cached one. A repeated
      // poll with the same alarms leaves the lists untouched.
      if (_dynamics.RelAlarms.Alarms  != alms.Alarms)
      {
        lstViewAlarms.Items.Clear ();
        // The single header-less column is sized to just inside the list width, so each alarm text
        // uses the full row.
        lstViewAlarms.Columns[0].Width = lstViewAlarms.Width - 4;
        for (int i = 0; i < StatusAlarm.Alarms.Length; i++)
        {
          if (((alms.Alarms & (1 << i)) != 0) && ((REL_ALARM_MASK[0] & (1 << i)) != 0))
          {
            lstViewAlarms.Items.Add (new ListViewItem (StatusAlarm.Alarms[i]));
          }
        }
        
        lstViewAlarms2.Items.Clear ();
        lstViewAlarms2.Columns[0].Width = lstViewAlarms2.Width - 4;
        for (int i = 0; i < StatusAlarm.Alarms.Length; i++)
        {
          if (((alms.Alarms & (1 << i)) != 0) && ((REL_ALARM_MASK[1] & (1 << i)) != 0))
          {
            lstViewAlarms2.Items.Add (new ListViewItem (StatusAlarm.Alarms[i]));
          }
        }

        // Cached only after both lists are drawn. UpdateStatus(bool) uses this value to enable
        // Reset.
        _dynamics.RelAlarms = alms;
      }
    }
    public void DisplayStatusTU(StatusTU stat, uint mask)
    {
    }

    public void DisplayStatusTU(MODBUS.AlarmsRegs1 alarms1)
    {
      StatusTU stat = Conversion.ConvertStatusTU (alarms1, QT != 0, false);

      // As with alarms, the status list is rebuilt only when the status word changes.
      if (_dynamics.StatTU.Status != stat.Status)
      {
        const uint MASK = 0x20008051;

        lstViewStatus.Items.Clear ();
        lstViewStatus.Columns[0].Width = lstViewStatus.Width - 4;

        // (old XOR new) AND (new AND flag) is nonzero only when the flag goes from clear to set.
        // The warning therefore appears once per new event, not on every poll while the condition
        // lasts. These boxes are modal and appear after the list was cleared, so the list stays
        // empty until they are dismissed.
        if (((_dynamics.StatTU.Status ^ stat.Status) & (stat.Status & STATUS_ALARM_TYPE.STS_ACTUATOR_OPEN)) != 0)
        {
          MessageBox.Show (this, "NO PROTECTION\r\nActuator Open Circuit\r\nRepair Immediately", "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        if (((_dynamics.StatTU.Status ^ stat.Status) & (stat.Status & STATUS_ALARM_TYPE.STS_INTERNAL_ERR)) != 0)
        {
          MessageBox.Show(this, "NO PROTECTION\r\nInternal Error\r\nRemove From Service.\r\nPlease contact\r\nUtility Relay Company", "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        for (int i = 0; i < StatusAlarm.Status.Length; i++)
        {
          uint val = (uint)(1 << i);
          // A bit is shown only if it is in both the fixed MASK and the mask reported in the
          // status.
          if (((MASK & val) & stat.Mask) != 0)
          {
            // SET_DISPLAY entries show their first text in red while the bit is set. CLR_DISPLAY
            // entries show their second text in red while it is clear. BOTH_DISPLAY entries always
            // show one of the two texts, in the list's default colour.
            if (((stat.Status & val) != 0) && (StatusAlarm.Status[i].Item3 == StatusAlarm.DISPLAY_TYPE.SET_DISPLAY))
            {
              lstViewStatus.Items.Add(new ListViewItem(StatusAlarm.Status[i].Item1));
              lstViewStatus.Items[lstViewStatus.Items.Count - 1].ForeColor = Color.Red;
            }
            if (((stat.Status & val) == 0) && (StatusAlarm.Status[i].Item3 == StatusAlarm.DISPLAY_TYPE.CLR_DISPLAY))
            {
              lstViewStatus.Items.Add(new ListViewItem(StatusAlarm.Status[i].Item2));
              lstViewStatus.Items[lstViewStatus.Items.Count - 1].ForeColor = Color.Red;
            }
            if (StatusAlarm.Status[i].Item3 == StatusAlarm.DISPLAY_TYPE.BOTH_DISPLAY)
            {
              lstViewStatus.Items.Add(new ListViewItem((stat.Status & val) != 0 ? StatusAlarm.Status[i].Item1 : StatusAlarm.Status[i].Item2));
            }
          }
        }

        _dynamics.StatTU = stat;
      }
    }

    private static TripDescriptor[] GetTripDescriptors(TripHist tripHist) => TripHistory.GetTripDescriptors(tripHist);

    private string GetTripType(byte type)
    {
      // The byte is treated as an index into TRIP_TYPE's names. A value at or past the name count
      // gives an empty string. SaveTripEvent would then write "TripType=", which ParseTripHist
      // cannot parse, so the type reads back as 0.
      return type >= Enum.GetNames(typeof(TRIP_TYPE)).Length ? string.Empty : ((TRIP_TYPE)type).ToString();
    }

    public static TripHist FromModbus (MODBUS.TripHistRegs1 trips, uint status, ushort ct, ushort ctsec, ushort ctneut, byte freq, decimal multiplier)
    {
      // Indexed by the low four bits of the register's Type value, not by a bit position. For
      // example, Type 3 gives TRIP_TYPE_GF and Type 9 gives TRIP_TYPE_NONE. The table has 16
      // entries, so every masked value has a slot.
      TRIP_TYPE[] BIT2TRIPTYPE = {
          TRIP_TYPE.TRIP_TYPE_INST_DIGITAL,// _TRIP_TOC_INST =BIT (0)
          TRIP_TYPE.TRIP_TYPE_LT,// _TRIP_LT =BIT (1)
          TRIP_TYPE.TRIP_TYPE_ST,// _TRIP_ST =BIT (2)
          TRIP_TYPE.TRIP_TYPE_GF,// _TRIP_GF =BIT (3)
          TRIP_TYPE.TRIP_TYPE_UB,// _TRIP_UB =BIT (4)
          TRIP_TYPE.TRIP_TYPE_FORCED,// _TRIP_MANUAL =BIT (5)
          TRIP_TYPE.TRIP_TYPE_I_CLOSE,// _TRIP_TOC_INST_IMMEDIATE =BIT (6)
          TRIP_TYPE.TRIP_TYPE_GF_QT,// _TRIP_EFGF_QT =BIT (7)
          TRIP_TYPE.TRIP_TYPE_INST_QT_DIGITAL,// _TRIP_TOC_INST_QT =BIT (8)
          TRIP_TYPE.TRIP_TYPE_NONE,
          TRIP_TYPE.TRIP_TYPE_NONE,
          TRIP_TYPE.TRIP_TYPE_I_OVRD, // _TRIP_TOC_INST_OVERRIDE
    TRIP_TYPE.TRIP_TYPE_NONE,TRIP_TYPE.TRIP_TYPE_NONE,TRIP_TYPE.TRIP_TYPE_NONE,TRIP_TYPE.TRIP_TYPE_NONE
  };

      TripHist tripHist = new TripHist();
      // Slots are positions by TRIP_TYPE value, the same way ParseTripHist indexes Totals.Trips
      // with (int)type. Only the counters this register block holds are filled; the second
      // FromModbus overload fills slots 4 and 8.
      tripHist.Totals.Trips = new ushort[] { 0, trips.LT, trips.ST, trips.GF, 0, 0, trips.Inst, 0, 0,
                                                 0, trips.InstCLOSE, 0, 0, 0, 0, 0,
                                                 0, 0, trips.UB, 0, 0, 0, trips.FORCED, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
      // A Type of 0xFFFF means no trip is stored, so NumBufs is 0. In that case the low nibble is
      // 15 and the buffer's type is NONE.
      tripHist.NumBufs = (trips.Type != 0xFFFF ? (byte)1 : (byte)0);
      tripHist.TripBuf[0].TripType = ((trips.Type & 0xF) < BIT2TRIPTYPE.Length ? (byte)BIT2TRIPTYPE[(trips.Type & 0xF)] : (byte)0);
      tripHist.TripBuf[0].CTRating = ct;
      tripHist.TripBuf[0].CTSecondary = ctsec;
      tripHist.TripBuf[0].CTNeutralSec = ctneut;
      tripHist.TripBuf[0].Frequency = freq;
      // Phase and ground currents are scaled by the multiplier. The unbalance value goes into In
      // as it is.
      tripHist.TripBuf[0].Ia = (uint)((decimal)trips.Ia * multiplier);
      tripHist.TripBuf[0].Ib = (uint)(trips.Ib * multiplier);
      tripHist.TripBuf[0].Ic = (uint)(trips.Ic * multiplier);
      tripHist.TripBuf[0].Ig = (uint)(trips.Ig * multiplier);
      tripHist.TripBuf[0].In = trips.Iub;

      return tripHist;
    }

    public static TripHist FromModbus(TripHist hist, MODBUS.TripHistRegs1Ex trips)
    {
      // Changes the passed history in place and returns the same instance, so calls can be chained
      // after the first overload.
      hist.Totals.Trips[4] = trips.QTGF;
      hist.Totals.Trips[8] = trips.InstQTDT;
      return hist;
    }

    public void DisplayTripHistory(string from)
    {
      Source = from;
      TripHist tripHist = _tripHistory;
      uint numTrips = 0;

      lstViewTrips.Items.Clear ();

      // Only types with a nonzero counter get a row. Their counters are summed for the total
      // label.
      foreach (TripDescriptor tripDesc in GetTripDescriptors(tripHist))
      {
        if (tripDesc.Counter > 0)
        {
          numTrips += tripDesc.Counter;
          lstViewTrips.Items.Add (new ListViewItem (new string[] { tripDesc.Name, tripDesc.Counter.ToString () }));
        }
      }

      // The first column fits its contents when there are rows, and fits the header when the list
      // is empty so it does not collapse.
      lstViewTrips.Columns[0].AutoResize (lstViewTrips.Items.Count > 0 ? ColumnHeaderAutoResizeStyle.ColumnContent : ColumnHeaderAutoResizeStyle.HeaderSize);
      lstViewTrips.Columns[1].AutoResize (ColumnHeaderAutoResizeStyle.HeaderSize);

      lblDTotalTripCount.Text = numTrips.ToString ();

      // Index 0 is the only trip buffer this unit fills.
      DisplayTripData (0);
    }

    private void DisplayTripData(int tripIndex)
    {
      try
      {
        TripHist tripHist = _tripHistory;
        // The total is recomputed here. If it is zero, every label is blanked, even if the buffer
        // holds stale data.
        uint totalTrips = 0;

        TRIP_TYPE tripType = (TRIP_TYPE)tripHist.TripBuf[tripIndex].TripType;
        string tripName = string.Empty;
        foreach (TripDescriptor tripDsc in GetTripDescriptors(tripHist))
        {
          totalTrips += tripDsc.Counter;

          // When several descriptors share a type, the last match in the array supplies the name.
          if (tripDsc.TripType == tripType)
          {
            tripName = tripDsc.Name;
          }
        }

        if (totalTrips == 0)
        {
          lblDTripType.Text = string.Empty;
          lblDPhaseA.Text = string.Empty;
          lblDPhaseB.Text = string.Empty;
          lblDPhaseC.Text = string.Empty;
          lblDTripUnbalance.Text = string.Empty;
          lblDGFault.Text = string.Empty;
        }
        else
        {
          uint tripStatus = tripHist.TripBuf[tripIndex].TripStatus;
          ushort ctRating = tripHist.TripBuf[tripIndex].CTRating;

          lblDTripType.Text = tripName;
          lblDPhaseA.Text = TripHistory.GetPhaseCurrentText (tripStatus, TripHistory.PHASE.A, tripHist.TripBuf[tripIndex].Ia, ctRating, MODBUS.UNIT_TYPE.ELVOVIO, false);
          lblDPhaseB.Text = TripHistory.GetPhaseCurrentText (tripStatus, TripHistory.PHASE.B, tripHist.TripBuf[tripIndex].Ib, ctRating, MODBUS.UNIT_TYPE.ELVOVIO, false);
          lblDPhaseC.Text = TripHistory.GetPhaseCurrentText (tripStatus, TripHistory.PHASE.C, tripHist.TripBuf[tripIndex].Ic, ctRating, MODBUS.UNIT_TYPE.ELVOVIO, false);
          // Ground current is shown only when it exceeds a tenth of the CT rating, for example
          // above 80 for an 800 A CT.
          lblDGFault.Text = (tripHist.TripBuf[tripIndex].Ig > (ctRating / 10)) ? tripHist.TripBuf[tripIndex].Ig.ToString () : string.Empty;
          lblDTripUnbalance.Text = tripHist.TripBuf[tripIndex].In.ToString ();
        }
      }
      catch (Exception ex)
      {
        // Any failure, such as a tripIndex past the end of TripBuf, is reported through ShowError
        // instead of being thrown.
        ShowError (ex);
      }
    }

    /// <summary>
    /// Reads back what SaveTripHistory writes: the counters, and the last trip when any trip is
    /// counted.
    /// </summary>
    public void ParseTripHist(string fileName, StreamReader file)
    {
      _logWriter.log ($"Parse Trip Hist From File \"{fileName}\"");
      string line = string.Empty;
      // Skips lines until the private trip-history tag. Reaching the end of the file without it
      // throws, and the exception goes to the caller because there is no catch here.
      while (line != SaveTags.PrivateTripHist && !file.EndOfStream)
      {
        line = file.ReadLine ();
      }
      if (line != SaveTags.PrivateTripHist) throw new Exception ("Invalid Trip History File");

      // Breaker, SerialNumberTU, SaveTime and TotalTrips, then one line per counted type, up to
      // the blank line.
      TripHist tripHist = new TripHist { Version = Settings.VERSION_L_L_VOLTAGE };
      line = file.ReadLine ();
      // A blank line or the end of the file (ReadLine returns null) ends the counters.
      while (!string.IsNullOrEmpty (line))
      {
        int eq = line.IndexOf ('=');
        // Keys that are not TRIP_TYPE names, such as Breaker or SaveTime, fail TryParse and are
        // skipped. TotalTrips is not read back; it is recomputed from the counters whenever it is
        // needed.
        if (eq > 0 && Enum.TryParse (line.Substring (0, eq), out TRIP_TYPE type))
        {
          // A non-numeric count or one above 65535 makes Convert.ToUInt16 throw. A type whose
          // value is past the array length throws IndexOutOfRangeException.
          tripHist.Totals.Trips[(int)type] = Convert.ToUInt16 (line.Substring (eq + 1));
        }
        line = file.ReadLine ();
      }

      string lastTrip = "[" + CommonStrings.MANUFACTURER + " trip_#last]";
      // The search starts from the blank line that ended the counters. If the section is missing,
      // only the counters are kept.
      while (line != lastTrip && !file.EndOfStream)
      {
        line = file.ReadLine ();
      }
      if (line == lastTrip)
      {
        // The lines in the order SaveTripEvent writes them.
        Func<string, string> value = key => Support.GetAfterString (file.ReadLine (), key + "=");
        tripHist.NumBufs = 1;
        // An unknown trip-type name falls back to 0.
        tripHist.TripBuf[0].TripType = Enum.TryParse (value ("TripType"), out TRIP_TYPE type) ? (byte)type : (byte)0;
        tripHist.TripBuf[0].CTRating = Convert.ToUInt16 (value ("CT"));
        tripHist.TripBuf[0].Vab = Convert.ToUInt32 (value ("PhaseABVoltage"));
        tripHist.TripBuf[0].Vbc = Convert.ToUInt32 (value ("PhaseBCVoltage"));
        tripHist.TripBuf[0].Vca = Convert.ToUInt32 (value ("PhaseCAVoltage"));
        tripHist.TripBuf[0].Ia = Convert.ToUInt32 (value ("PhaseACurrent"));
        tripHist.TripBuf[0].Ib = Convert.ToUInt32 (value ("PhaseBCurrent"));
        tripHist.TripBuf[0].Ic = Convert.ToUInt32 (value ("PhaseCCurrent"));
        tripHist.TripBuf[0].Ig = Convert.ToUInt32 (value ("GroundFaultCurrent"));
        tripHist.TripBuf[0].In = Convert.ToUInt32 (value ("Unbalanced"));
      }

      // Replaces the whole history and marks its source as a file before redrawing. Without a
      // last-trip section, NumBufs is not set here.
      _tripHistory = tripHist;
      TripHistorySource = DATA_SOURCE.DATA_FILE;
      DisplayTripHistory (fileName);
      _logWriter.log ("Parse Trip Hist End");
    }

    public string SaveTripHistory(Stream st, byte freq, string brkName, string snTU, string snLD, string revTU, string revLD)
    {
      // AutoFlush makes every line reach the stream before it is rewound and read back below.
      StreamWriter file = new StreamWriter (st) { AutoFlush = true };
      TripHist tripHist = _tripHistory;
      uint totalTrips = TripHistory.GetTotalTripsNum (tripHist);
      string line = "--- file type: INF ---";
      file.WriteLine (line);
      line = "[Public Record_Information]";
      file.WriteLine (line);
      line = "Source=AC-PRO, InfoProACv" + Assembly.GetEntryAssembly ().GetName ().Version?.ToString ();      // Reporting application, Vendor, Version
      file.WriteLine (line);
      line = "Record_Information=Trip";
      file.WriteLine (line);
      line = ";COMTRADE format is used for compatibility with AC-PRO-II Trip History.";
      file.WriteLine (line);
      file.WriteLine(String.Empty);
      line = "[TalteTix trip_history]";
      file.WriteLine (line);
      line = "Breaker=" + brkName;
      file.WriteLine (line);
      line = "SerialNumberTU=" + snTU;
      file.WriteLine (line);
      DateTime dtNow = DateTime.Now;
      // Written as day/month/year, each part zero-padded.
      line = $"SaveTime={dtNow.Day:D2}/{dtNow.Month:D2}/{dtNow.Year:D4},{dtNow.Hour:D2}:{dtNow.Minute:D2}:{dtNow.Second:D2}";
      file.WriteLine (line);
      line = $"TotalTrips={totalTrips}";
      file.WriteLine (line);
      // Counters and the last-trip section are written only when some trip is counted. An empty
      // history ends after TotalTrips=0.
      if (totalTrips > 0)
      {
        foreach (TripDescriptor tripDesc in GetTripDescriptors(tripHist))
        {
          if (tripDesc.Counter > 0)
          {
            // Keys are TRIP_TYPE names, which is what ParseTripHist parses back with
            // Enum.TryParse.
            line = $"{GetTripType((byte)tripDesc.TripType)}={tripDesc.Counter}";
            file.WriteLine (line);
          }
        }
        file.WriteLine(String.Empty);
        SaveTripEvent (file, tripHist);
      }

      // The stream must be seekable and readable. The whole stream is read back from position 0
      // and returned as a string.
      st.Position = 0;
      // Disposing the reader also closes st, so the caller cannot use the stream after this
      // returns.
      using (StreamReader sr = new StreamReader (st))
      {
        return sr.ReadToEnd ();
      }
    }

    /// <summary>
    /// Writes one trip buffer as key=value lines ending with a blank line. The line order is the
    /// order ParseTripHist reads with its value helper, so reordering one requires reordering the
    /// other.
    /// </summary>
    public void SaveTripEvent(StreamWriter file, TripHist tripHist, int tripIndex = 0)
    {
      string line = "[TalteTix trip_#last]";
      file.WriteLine (line);
      line = $"TripType={GetTripType (tripHist.TripBuf[tripIndex].TripType)}";
      file.WriteLine (line);
      line = "CT=" + tripHist.TripBuf[tripIndex].CTRating;
      file.WriteLine (line);
      file.WriteLine ("PhaseABVoltage=" + tripHist.TripBuf[tripIndex].Vab);
      file.WriteLine ("PhaseBCVoltage=" + tripHist.TripBuf[tripIndex].Vbc);
      file.WriteLine ("PhaseCAVoltage=" + tripHist.TripBuf[tripIndex].Vca);
      file.WriteLine ("PhaseACurrent=" + tripHist.TripBuf[tripIndex].Ia);
      file.WriteLine ("PhaseBCurrent=" + tripHist.TripBuf[tripIndex].Ib);
      file.WriteLine ("PhaseCCurrent=" + tripHist.TripBuf[tripIndex].Ic);
      file.WriteLine ("GroundFaultCurrent=" + tripHist.TripBuf[tripIndex].Ig);
      file.WriteLine ("Unbalanced=" + tripHist.TripBuf[tripIndex].In);
      file.WriteLine(String.Empty);
    }

    public bool OpenSysSet(CommIntf.CONNECTION connection, MODBUS.UNIT_TYPE unit = MODBUS.UNIT_TYPE.ELVOVIO)
    {
      using (FormSysSet formSet = new FormSysSet (DispSettings.SysSettings, unit, SettingsAvailable, connection != CommIntf.CONNECTION.DISCONN, FrmRev))
      {
        if (formSet.ShowDialog () == DialogResult.OK)
        {
          SystemSettings newSettings = formSet.GetSysSettings ();
          // New settings are applied when they differ, when the dialog's firmware major version
          // differs, or when settings were not yet available. Otherwise the result is false, just
          // as for a cancel.
          if (!(DispSettings.SysSettings.Equals (newSettings) && (FrmRev?.Major == formSet.FrmRev?.Major) && SettingsAvailable))
          {
            DispSettings.SysSettings = newSettings;
            EnableSettingsGrps (true);

            // When connected, the stored firmware revision is kept. When disconnected, the
            // revision chosen in the dialog becomes current, so the ranges that follow match it.
            UpdateStatus (connection, ((connection != CommIntf.CONNECTION.DISCONN) ? FrmRev : formSet.FrmRev));
            DisplaySysSettings (Source);
            // Marks the settings as changed, and rebuilds DispSettings.DevSettings from the
            // controls, so the host knows there is something to apply.
            IndicateSettingsChanged (true);

            return true;
          }
        }
      }

      return false;
    }

    public void DisplaySysSettings(string brkr)
    {
      try
      {
        // Display System Settings
        _logWriter.log ("Display System Settings Begin");

        Source = brkr;

        // The CT text is refreshed only while the system group is enabled. This is why
        // ParseSettings enables the groups first.
        if (grpSysSet.Enabled)
        {
          txtCT.Text = DispSettings.SysSettings.CTRating.ToString ();
          _logWriter.log ($"CT Rating: {txtCT.Text}");
        }

        // Only the ranges that depend on the CT rating are rebuilt. LT delay, ST delay and the UB
        // ranges do not use it, so they are set only in PopulateControls.
        PopulateLTpickup ();
        PopulateSTpickup ();
        PopulateGFpickup ();
        PopulateGFdelay ();
        PopulateGFslope ();
        PopulateQTGFpickup ();
        PopulateInstPickup ();
        PopulateQTInstPickup ();
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }

      _logWriter.log ("Display System Settings End");
    }

    public void DisplaySettings(string brkr, DeviceSettings settings)
    {
      try
      {
        // Display Settings
        _logWriter.log ("Display Settings Begin");

        Source = brkr;

        // Both models are given the same settings value. Later control edits refresh DispSettings
        // only, through IndicateSettingsChanged.
        InSettings.DevSettings = DispSettings.DevSettings = settings;

        // Each assignment below can fire that control's change handler, which rebuilds dependent
        // ranges and reports a change. The order LT, ST, Inst, QT Inst therefore matters: each
        // range is rebuilt from the value set just before it.
        ckBxLTON.Checked = (settings.LTEnabled == 1);
        if (ckBxLTON.Checked && numUpDownLTpickup.Enabled)
        {
          // A value outside the box's current Minimum..Maximum makes the assignment throw
          // ArgumentOutOfRangeException. InternalError then reports it, and the controls after
          // this one are left as they were.
          numUpDownLTpickup.Value = Convert.ToDecimal (settings.LTPickup) / 10;
          _logWriter.log ($"LT Pickup: {numUpDownLTpickup.Value}");
          Ranges.SetNumUpDown (numUpDownLTdelay, Convert.ToDecimal (settings.LTDelay) / 10);
          _logWriter.log ($"LT Delay: {numUpDownLTdelay.Value}");
          ckBxLTThermMem.Checked = (settings.LTThermMem == 1);
        }

        // Checking ST runs its handler, which resets the delay to the first item. The delay is
        // therefore set only after Checked, so the stored value wins.
        ckBxSTON.Checked = (settings.STEnabled == 1);
        if (ckBxSTON.Enabled || !ckBxInstON.Checked)
        {
          if (ckBxSTON.Checked)
          {
            Ranges.SetNumUpDown (numUpDownSTpickup, settings.STPickup);
            _logWriter.log ($"ST Pickup: {numUpDownSTpickup.Value}");
            // STDelay is in hundredths: 15 becomes "0.15". If no item matches exactly,
            // FindStringExact returns -1, leaving no selection, and CollectSettings then falls
            // back to the first item.
            cBoxSTdelay.SelectedIndex = cBoxSTdelay.FindStringExact ((Convert.ToSingle (settings.STDelay) / 100).ToString ("F2"));
            _logWriter.log ($"ST Delay: {cBoxSTdelay.SelectedItem}");
            ckBxSTI2T.Checked = (settings.STI2T != 0);
          }
        }

        ckBxGFON.Checked = (settings.GFType != 0);
        if (ckBxGFON.Checked)
        {
          // A disabled GF pickup box is set to 0 rather than to the stored pickup.
          numUpDownGFpickup.Value = numUpDownGFpickup.Enabled ? settings.GFPickup : 0;
          _logWriter.log ($"GF Pickup: {numUpDownGFpickup.Value}");
          cBoxGFdelay.SelectedIndex = cBoxGFdelay.Enabled ? cBoxGFdelay.FindStringExact ((Convert.ToSingle (settings.GFDelay) / 100).ToString ("F2")) : -1;
          _logWriter.log ($"GF Delay: {cBoxGFdelay.SelectedItem}");
          ckBxGFI2T.Checked = (settings.GFI2T != 0);
          _logWriter.log ($"GF I2T: {ckBxGFI2T.Checked}");
        }

        // QT GF is treated as on when its pickup is nonzero; the stored GFQTType flag is not used
        // here.
        ckBxGFQTON.Checked = (settings.GFQTPickup != 0);
        if (ckBxGFQTON.Checked)
        {
          numUpDownQTGFpickup.Value = numUpDownQTGFpickup.Enabled ? settings.GFQTPickup : 0;
          _logWriter.log ($"QT GF Pickup: {numUpDownQTGFpickup.Value}");
        }

        ckBxInstON.Checked = (settings.InstantEnabled == 1);
        if (ckBxInstON.Enabled || !ckBxSTON.Checked)
        {
          if (ckBxInstON.Checked)
          {
            numUpDownInstPickup.Value = ckBxInstON.Checked ? settings.InstantPickup : 0;
            Ranges.SetNumUpDown (numUpDownInstPickup);
            _logWriter.log ($"Inst Pickup: {numUpDownInstPickup.Value}");
          }
        }

        if (numUpDownQTInst.Enabled)
        {
          numUpDownQTInst.Value = settings.QTInstPickup;
          _logWriter.log ($"QT Inst Pickup: {numUpDownQTInst.Value}");
        }

        ckBxUBON.Checked = (settings.NOLEnabled == 1);
        if (ckBxUBON.Checked)
        {
          // NOLPickup and NOLDelay are stored in tenths, so 125 is shown as 12.5.
          numUpDownUBpickup.Value = Convert.ToDecimal (settings.NOLPickup) / 10;
          Ranges.SetNumUpDown (numUpDownUBpickup);
          _logWriter.log ($"UB Pickup: {numUpDownUBpickup.Value}");
          numUpDownUBdelay.Value = Convert.ToDecimal (settings.NOLDelay) / 10;
          Ranges.SetNumUpDown (numUpDownUBdelay);
          _logWriter.log ($"UB Delay: {numUpDownUBdelay.Value}");
        }

        EnableVoltageGrps (((SettingsSource != DATA_SOURCE.DATA_TRIP_UNIT) || ((_status.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0)));

        // The value assignments above each reported a change. This final notice tells the host the
        // display now matches the loaded settings.
        IndicateSettingsChanged (false);

        // If settings came from T.U. poller then they are Read-Only
        if ((_connection == CommIntf.CONNECTION.USB_MODBUS) || (_connection == CommIntf.CONNECTION.NET_MODBUS))
        {
          // Settings shown while connected through a Modbus poller are made read-only.
          Settings.SetReadOnly (grpTrip, true);
        }
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }

      _logWriter.log ("Display Settings End");
    }

    public void EnableVoltageGrps(bool enable, SwVer rev = null)
    {
    }

    /// <summary>
    /// Reads back what SaveSettings writes. An empty name reads nothing and keeps the settings
    /// shown. The result is false when the file fails to load.
    /// </summary>
    public bool ParseSettings (string settingsFile, string snTU)
    {
      bool res = false;
      // An empty name returns false before anything is logged, loaded or changed.
      if (settingsFile.Length == 0)
      {
        return res;
      }
      try
      {
        _logWriter.log ($"Parse Settings From File \"{settingsFile}\"");
        // Each required element is checked before anything is applied. A missing root, a wrong
        // unit name or a missing section throws into the catch below with nothing changed.
        XDocument file = XDocument.Load (settingsFile, LoadOptions.None);
        XElement root = file.Element ("TripUnit");
        if (root == null) throw new Exception ("Invalid Settings File (Root)");
        if (root.Element ("UnitType")?.Value != Settings.GetUnitName (MODBUS.UNIT_TYPE.ELVOVIO)) throw new Exception ("Invalid Settings File (Unit Type)");
        XElement sysSettings = root.Element ("SystemSettings");
        if (sysSettings == null) throw new Exception ("Invalid Settings File (System Settings)");
        XElement settings = root.Element ("Settings");
        if (settings == null) throw new Exception ("Invalid Settings File (Device Settings)");
        XElement modbusSettings = root.Element ("ModbusSettings");
        if (modbusSettings == null) throw new Exception ("Invalid Settings File (Modbus Settings)");
        Settings.CheckHash (file, "TripUnit");

        // From here on, state changes step by step. If a later load throws, the steps already done
        // (serial number, source, enabled groups) stay in place.
        _serialNumberTU = root.Element ("SerialNumber")?.Value ?? "";
        SettingsSource = DATA_SOURCE.DATA_FILE;
        // The groups are enabled first: DisplaySysSettings shows the CT rating only in an enabled
        // group.
        EnableSettingsGrps (true);
        // The system settings are displayed first, so the CT-based ranges exist before
        // DisplaySettings assigns device values that must fit inside them.
        DispSettings.SysSettings = InSettings.SysSettings = LoadSysSettings (sysSettings, FrmRev, ShowError);
        DisplaySysSettings (settingsFile);
        InSettings.DevSettings = LoadDevSettings (settings, FrmRev, ShowError);
        DisplaySettings (settingsFile, InSettings.DevSettings);
        _modbusConfig = LoadModbusSettings (modbusSettings, FrmRev, ShowError);

        // The loaded values are reported as pending changes to apply to the device.
        IndicateSettingsChanged (true);
        _logWriter.log ("Parse Settings End");
        res = true;
      }
      catch (Exception ex)
      {
        ShowError (ex);
      }
      return res;
    }

    /// <summary>
    /// The file holds only the CT rating; the rest are the fixed values SetSystemSettings uses.
    /// </summary>
    public static SystemSettings LoadSysSettings(XElement sysSettings, SwVer rev, Settings.ShowMsgDeleg func)
    {
      // CTRating is read through Settings.GetElementValue with the ShowMsgDeleg passed in.
      return new SystemSettings
      {
        CTRating = (ushort)Settings.GetElementValue (sysSettings, "CTRating", func),
        CTSecondary = 100,
        CTNeutralSec = 100,
        Frequency = 60
      };
    }


    public static DeviceSettings LoadDevSettings(XElement devSettings, SwVer rev, Settings.ShowMsgDeleg func)
    {
      // The element names SaveDevSettings writes: GFType, GFQTType and the NOL* fields are read
      // from the SetTags1 names.
      return new DeviceSettings
      {
        LTEnabled = (byte)Settings.GetElementValue (devSettings, "LTEnabled", func),
        LTPickup = Settings.GetElementValue (devSettings, "LTPickup", func),
        LTDelay = (ushort)Settings.GetElementValue (devSettings, "LTDelay", func),
        LTThermMem = (byte)Settings.GetElementValue (devSettings, "LTThermMem", func),
        STEnabled = (byte)Settings.GetElementValue (devSettings, "STEnabled", func),
        STPickup = Settings.GetElementValue (devSettings, "STPickup", func),
        STDelay = (ushort)Settings.GetElementValue (devSettings, "STDelay", func),
        STI2T = (byte)Settings.GetElementValue (devSettings, "STI2T", func),
        GFType = (byte)Settings.GetElementValue (devSettings, SetTags1.GFEnabled, func),
        GFPickup = Settings.GetElementValue (devSettings, "GFPickup", func),
        GFDelay = (ushort)Settings.GetElementValue (devSettings, "GFDelay", func),
        GFI2T = (byte)Settings.GetElementValue (devSettings, "GFI2T", func),
        GFQTType = (byte)Settings.GetElementValue (devSettings, SetTags1.GFQTEnabled, func),
        GFQTPickup = Settings.GetElementValue (devSettings, "GFQTPickup", func),
        InstantEnabled = (byte)Settings.GetElementValue (devSettings, "InstantEnabled", func),
        InstantPickup = Settings.GetElementValue (devSettings, "InstantPickup", func),
        QTInstPickup = Settings.GetElementValue (devSettings, "QTInstPickup", func),
        NOLEnabled = (byte)Settings.GetElementValue (devSettings, SetTags1.UBEnabled, func),
        NOLPickup = Settings.GetElementValue (devSettings, "UBPickup", func),
        NOLDelay = (ushort)Settings.GetElementValue (devSettings, "UBDelay", func)
      };
    }

    /// <summary>
    /// Address and reply delay come from the file; the rest are the fixed values
    /// ProcessUnitSettings uses.
    /// </summary>
    public static RS485Configuration LoadModbusSettings (XElement modbusSettings, SwVer rev, Settings.ShowMsgDeleg func)
    {
      // RS485Addr and ModbusReplyDelay are the element names SaveModbusSettings writes.
      return new RS485Configuration
      {
        Enabled = 1,
        RS485BaudRate = 0,
        RS485Parity = 0,
        RS485Addr = (byte)Settings.GetElementValue (modbusSettings, "RS485Addr", func),
        ReplyDelay = (byte)Settings.GetElementValue (modbusSettings, "ModbusReplyDelay", func)
      };
    }

    public XDocument SaveSettings(Stream st, string brkr, string revTU, string revLD, string snTU, string snLD)
    {
      XDocument xDoc = null;
      try
      {
        // Save Settings
        DeviceSettings sett = CollectSettings ();

        // The sections start empty and are filled by the Save* helpers below. The Hash element
        // starts empty and AddHash runs only after every section is filled.
        xDoc = new XDocument (
                 new XDeclaration ("1.0", "utf-8", "yes"),
                 new XComment ("TalteTix"),
                 new XElement ("TripUnit",
                   new XElement ("DateTime", DateTime.Now.ToString ()),
                   new XElement ("UnitType", Settings.GetUnitName (MODBUS.UNIT_TYPE.ELVOVIO)),
                   new XElement ("InfoProRevision", Assembly.GetEntryAssembly ().GetName ().Version),
                   new XElement ("SerialNumber", snTU),
                   new XElement ("BreakerName", brkr),
                   new XElement ("SystemSettings"),
                   new XElement ("Settings"),
                   new XElement ("ModbusSettings"),
                   new XElement ("Hash", "")
               ));

        SaveSysSettings (xDoc, DispSettings.SysSettings, FrmRev);
        SaveDevSettings (xDoc, sett, FrmRev);
        SaveModbusSettings (xDoc, _modbusConfig, FrmRev);
        Settings.AddHash (xDoc, "TripUnit");

        // For the log, line breaks and all spaces are removed, including spaces inside values such
        // as the breaker name.
        _logWriter.log (xDoc.ToString ().Replace ("\r\n", string.Empty).Replace (" ", string.Empty));
        xDoc.Save (st, SaveOptions.None);
        // After a successful save the host is told there are no pending changes.
        IndicateSettingsChanged (false);
      }
      catch (Exception ex)
      {
        ShowError (ex);
      }

      // Null if the failure came before the document was built. If a later step threw, the partly
      // filled document is returned.
      return xDoc;
    }

    public static void SaveSysSettings (XDocument doc, SystemSettings settings, SwVer rev)
    {
      doc.Root.Element ("SystemSettings").Add
      (
        new XElement ("CTRating", settings.CTRating)
      );
    }

    /// <summary>
    /// Element names must match LoadDevSettings. GFType, GFQTType and NOLEnabled are written under
    /// GFEnabled, GFQTEnabled and UBEnabled, and NOLPickup and NOLDelay under UBPickup and UBDelay.
    /// </summary>
    public static void SaveDevSettings(XDocument doc, DeviceSettings settings, SwVer rev)
    {
      doc.Root.Element ("Settings").Add
      (
        new XElement ("LTEnabled", settings.LTEnabled),
        new XElement ("LTPickup", settings.LTPickup),
        new XElement ("LTDelay", settings.LTDelay),
        new XElement ("LTThermMem", settings.LTThermMem),
        new XElement ("STEnabled", settings.STEnabled),
        new XElement ("STPickup", settings.STPickup),
        new XElement ("STDelay", settings.STDelay),
        new XElement ("STI2T", settings.STI2T),
        new XElement ("GFEnabled", settings.GFType),
        new XElement ("GFPickup", settings.GFPickup),
        new XElement ("GFDelay", settings.GFDelay),
        new XElement ("GFI2T", settings.GFI2T),
        new XElement ("GFQTEnabled", settings.GFQTType),
        new XElement ("GFQTPickup", settings.GFQTPickup),
        new XElement ("InstantEnabled", settings.InstantEnabled),
        new XElement ("InstantPickup", settings.InstantPickup),
        new XElement ("QTInstPickup", settings.QTInstPickup),
        new XElement ("UBEnabled", settings.NOLEnabled),
        new XElement ("UBPickup", settings.NOLPickup),
        new XElement ("UBDelay", settings.NOLDelay)
      );
    }

    public static void SaveModbusSettings (XDocument doc, RS485Configuration modbus, SwVer rev)
    {
      doc.Root.Element ("ModbusSettings").Add
      (
        new XElement ("RS485Addr", modbus.RS485Addr),
        new XElement ("ModbusReplyDelay", modbus.ReplyDelay)
      );
    }


    public void PrintSettingsPage(PrintPageEventArgs e, ushort page, string fileName,
                                  string brkName, string snTU, string snLD, string revTU, string revLD)
    {
      try
      {
        _logWriter.log ($"Print Settings Page {page}");

        Font font = new Font ("Arial", 10, FontStyle.Regular);
        Pen pen = new Pen (Color.Black, 1);
        Graphics graphics = e.Graphics;
        float left = e.MarginBounds.X;
        float top = e.MarginBounds.Y;
        float fontHeight = font.GetHeight (graphics) * 1.25F;
        SizeF size = graphics.MeasureString ("\t", font);
        string header = "Settings Report";
        string heading, key = "Quick-Trip Instantaneous Pickup:";
        SizeF ksize = graphics.MeasureString (key, font);
        // The value column starts after the widest label plus two tab widths on each side. For
        // example, margin 100, tab 20 and label 200 give 100 + 40 + 200 + 40 = 380.
        float value = left + size.Width * 2 + ksize.Width + size.Width * 2;
        bool bState;

        // The page prints the controls' current values, including unsaved edits.
        DeviceSettings sett = CollectSettings ();

        Printer.PrintHeader (e, font, header, fileName, null, snTU, null, null, null,
                             ref left, ref top);


        // Everything fits on page 1. Any other page number gets only the header and footer, and
        // printing stops either way.
        if (page == 1)
        {
          left += size.Width;
          top += fontHeight;
          heading = "System Settings";
          graphics.DrawString (heading, font, Brushes.Black, left, top += fontHeight);
          top += fontHeight;
          graphics.DrawLine (pen, left, top, left + e.MarginBounds.Width, top);

          left += size.Width;
          // The first line under a rule moves down only half a line; the lines after it move a
          // full line of 1.25 × font height.
          Printer.PrintLine (e, font, "CT Rating:", left, DispSettings.SysSettings.CTRating + " A", value, top += fontHeight / 2);


          left -= size.Width;
          top += fontHeight;
          heading = "Protection Settings";
          graphics.DrawString (heading, font, Brushes.Black, left, top += fontHeight);
          top += fontHeight;
          graphics.DrawLine (pen, left, top, left + e.MarginBounds.Width, top);

          left += size.Width;
          bState = sett.LTEnabled != 0;
          Printer.PrintLine (e, font, "Long Time Function:", left, Settings.EnDis (bState), value, top += fontHeight / 2);
          // Values are converted back from stored units: LT pickup and delay divided by 10 with
          // one decimal, ST delay divided by 100 with two decimals. A disabled function prints
          // blank values.
          Printer.PrintLine (e, font, "Long Time Pickup:", left, bState ? (Convert.ToDecimal (sett.LTPickup) / 10).ToString ("F1") + " A" : "", value, top += fontHeight);
          Printer.PrintLine (e, font, "Long Time Delay:", left, bState ? (Convert.ToDecimal (sett.LTDelay) / 10).ToString ("F1") + " Sec" : "", value, top += fontHeight);
          Printer.PrintLine (e, font, "Thermal Memory:", left, bState ? Settings.EnDis (sett.LTThermMem != 0) : "", value, top += fontHeight);
          bState = sett.STEnabled != 0;
          Printer.PrintLine (e, font, "Short Time Function:", left, Settings.EnDis (bState), value, top += fontHeight);
          Printer.PrintLine (e, font, "Short Time Pickup:", left, bState ? sett.STPickup + " A" : "", value, top += fontHeight);
          Printer.PrintLine (e, font, "Short Time Delay:", left, bState ? (Convert.ToSingle (sett.STDelay) / 100).ToString ("F2") + " Sec" : "", value, top += fontHeight);
          Printer.PrintLine (e, font, "Short Time I2T:", left, bState ? Settings.EnDis (sett.STI2T != 0) : "", value, top += fontHeight);
          bState = sett.InstantEnabled != 0;
          Printer.PrintLine (e, font, "Instantaneous Function:", left, Settings.EnDis (bState), value, top += fontHeight);
          Printer.PrintLine (e, font, "Instantaneous Pickup:", left, bState ? sett.InstantPickup + " A" : "", value, top += fontHeight);
          // QT Inst has no on/off flag, so its pickup is always printed.
          Printer.PrintLine (e, font, "Quick-Trip Instantaneous Pickup:", left, sett.QTInstPickup + " A", value, top += fontHeight);
          bState = sett.GFType != 0;
          Printer.PrintLine (e, font, "Ground Fault Function:", left, Settings.EnDis (bState), value, top += fontHeight);
          Printer.PrintLine (e, font, "Ground Fault Pickup:", left, bState ? sett.GFPickup + " A" : "", value, top += fontHeight);
          Printer.PrintLine (e, font, "Ground Fault Delay:", left, bState ? (Convert.ToSingle (sett.GFDelay) / 100).ToString ("F2") + " Sec" : "", value, top += fontHeight);
          Printer.PrintLine (e, font, "Ground Fault I2T:", left, bState ? Settings.EnDis (sett.GFI2T != 0) : "", value, top += fontHeight);
          bState = sett.GFQTType != 0;
          Printer.PrintLine (e, font, "Quick-Trip Ground Fault Function:", left, Settings.EnDis (bState), value, top += fontHeight);
          Printer.PrintLine (e, font, "Quick-Trip Ground Fault Pickup:", left, bState ? sett.GFQTPickup + " A" : "", value, top += fontHeight);
          bState = sett.NOLEnabled != 0;
          Printer.PrintLine (e, font, "Unbalanced Function:", left, Settings.EnDis (bState), value, top += fontHeight);
          Printer.PrintLine (e, font, "Unbalanced Pickup:", left, bState ? (Convert.ToDecimal (sett.NOLPickup) / 10) + " %" : "", value, top += fontHeight);
          Printer.PrintLine (e, font, "Unbalanced Delay:", left, bState ? (Convert.ToDecimal (sett.NOLDelay) / 10) + " Sec" : "", value, top += fontHeight);

          left -= size.Width;
          top += fontHeight;
          heading = $"{"Modbus Configuration"}";
          graphics.DrawString (heading, font, Brushes.Black, left, top += fontHeight);
          top += fontHeight;
          graphics.DrawLine (pen, left, top, left + e.MarginBounds.Width, top);

          left += size.Width;
          Printer.PrintLine (e, font, "Address:", left, _modbusConfig.RS485Addr.ToString (), value, top += fontHeight);
          Printer.PrintLine (e, font, "Reply Delay:", left, _modbusConfig.ReplyDelay.ToString (), value, top += fontHeight);

          e.HasMorePages = false;
        }
        else
        {
          e.HasMorePages = false;
        }

        Printer.PrintFooter (e, font, page, 1);

        font.Dispose ();
        pen.Dispose ();
      }
      catch (Exception ex)
      {
        ShowError (ex);
      }
    }


    private string[,] PrintTripHistoryCounts()
    {
      string[,] list = null;
      try
      {
        _logWriter.log ($"Print Trip History Counts");
        Tuple<TRIP_TYPE, string>[] tripTypesCounts = {
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_LT, "Long Time (LT)"),
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_ST, "Short Time (ST)"),
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_INST_DIGITAL, "Instantaneous (I)"),
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_INST_QT_DIGITAL, "QUICK-TRIP Instantaneous (QT-I)"),
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_I_OVRD, "Instantaneous Override (I-OVRD)"),
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_I_CLOSE, "Instantaneous on Close (I-CLOS)"),
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_GF, "Ground Fault (GF)"),
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_GF_QT, "QUICK-TRIP Ground Fault (QT-GF)"),
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_UB, "Unbalanced (UB)"),
                                   new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_FORCED, "Forced Trips (Forced)"),
                                   };
        // One header row plus one row per listed type, with two columns: name and count.
        list = new string[tripTypesCounts.Length + 1, 2];
        list[0, 0] = "Trip Type";
        list[0, 1] = "Count";
        TripDescriptor[] tripDetails = GetTripDescriptors(_tripHistory);

        for (int i = 0; i < tripTypesCounts.Length; i++)
        {
          list[i + 1, 0] = tripTypesCounts[i].Item2;
          // Every listed type shows "0" unless a descriptor of that type has a nonzero counter.
          // Types that are not in this table are not printed.
          list[i + 1, 1] = "0";
          foreach (TripDescriptor tripDesc in tripDetails)
          {
            if (tripDesc.TripType == tripTypesCounts[i].Item1 && tripDesc.Counter > 0)
            {
              list[i + 1, 1] = tripDesc.Counter.ToString ();
            }
          }
        }
      }
      catch (Exception ex)
      {
        ShowError (ex);
      }
      return list;
    }

    private string[,] PrintTripHistoryGrid()
    {
      string[,] list = null;
      try
      {
        _logWriter.log ($"Print Trip History Grid");

        // A local constant named TRIP_TYPE hides the enum type inside this method. NO_ROW marks a
        // heading row that gets no value.
        const int TRIP_TYPE = 0, NO_ROW = -1;
        const int PHASE_A = 2, PHASE_B = 3, PHASE_C = 4, GF = 5, TRIP_UNBALANCE = 6;
        // Each value row's Item2 equals its own index in this array. Since list row i+1 holds
        // entry i, "Phase A" (index 2) is list row 3, and PrintTripEvent writes to rows[j]+1.
        Tuple<string, int>[] tripHistory = {
                                              new Tuple<string, int>("Trip Type", TRIP_TYPE),
                                  new Tuple<string, int>("Current (RMS)", NO_ROW),
                                  new Tuple<string, int>("       Phase A", PHASE_A),
                                  new Tuple<string, int>("       Phase B", PHASE_B),
                                  new Tuple<string, int>("       Phase C", PHASE_C),
                                  new Tuple<string, int>("       Ground Fault", GF),
                                  new Tuple<string, int>("       Unbalance", TRIP_UNBALANCE),
                                  };
        string[] tripTypeHeading = { "Trip Number", "Last Trip" };
        list = new string[tripHistory.Length + 1, tripTypeHeading.Length];

        for (int i = 0; i < tripTypeHeading.Length; i++)
        {
          list[0, i] = tripTypeHeading[i];
        }


        for (int i = 0; i < tripHistory.Length; i++)
        {
          list[(i + 1), 0] = tripHistory[i].Item1;
          for (int j = 1; j < tripTypeHeading.Length; j++)
          {
            list[(i + 1), j] = "";
          }
        }

        TripHist tripHist = _tripHistory;
        if (tripHist.NumBufs > 0)
        {
          int tripIndex = 0;
          // Collects the value-row indices in order: 0, 2, 3, 4, 5, 6. The seventh slot stays 0
          // and is never read, because PrintTripEvent reads only six.
          int[] rows = new int[tripHistory.Length];
          foreach (Tuple<string, int> trip in tripHistory)
          {
            if (trip.Item2 >= 0)
            {
              rows[tripIndex++] = trip.Item2;
            }
          }

          // The history is filled only when there is a trip buffer. Otherwise the "Last Trip"
          // column stays blank.
          PrintTripEvent (ref list, tripHist, rows, 0); // Last trip index is zero
        }
      }
      catch (Exception ex)
      {
        ShowError (ex);
      }

      return list;
    }

    private void PrintTripEvent(ref string[,] list, TripHist tripHist, int[] rows, int tripIndex)
    {
      try
      {
        _logWriter.log ($"Print Trip Event {tripIndex}");

        // Fills column 1 ("Last Trip"). The writes must follow the row order collected by
        // PrintTripHistoryGrid: name, phases A, B and C, ground, unbalance.
        TRIP_TYPE tripType = (TRIP_TYPE)tripHist.TripBuf[tripIndex].TripType;
        string tripName = "";
        foreach (TripDescriptor tripDsc in GetTripDescriptors(tripHist))
        {
          if (tripDsc.TripType == tripType)
          {
            tripName = tripDsc.Name;
          }
        }

        int j = 0, i = 0;
        list[rows[j++] + 1, i + 1] = tripName;
        ushort ctRating = tripHist.TripBuf[tripIndex].CTRating;
        list[rows[j++] + 1, i + 1] = TripHistory.GetPhaseCurrentText (tripHist.TripBuf[tripIndex].TripStatus, TripHistory.PHASE.A, tripHist.TripBuf[tripIndex].Ia, ctRating, MODBUS.UNIT_TYPE.ELVOVIO, false);
        list[rows[j++] + 1, i + 1] = TripHistory.GetPhaseCurrentText (tripHist.TripBuf[tripIndex].TripStatus, TripHistory.PHASE.B, tripHist.TripBuf[tripIndex].Ib, ctRating, MODBUS.UNIT_TYPE.ELVOVIO, false);
        list[rows[j++] + 1, i + 1] = TripHistory.GetPhaseCurrentText (tripHist.TripBuf[tripIndex].TripStatus, TripHistory.PHASE.C, tripHist.TripBuf[tripIndex].Ic, ctRating, MODBUS.UNIT_TYPE.ELVOVIO, false);
        // Same ground-current rule as DisplayTripData: shown only above a tenth of the CT rating.
        list[rows[j++] + 1, i + 1] = (tripHist.TripBuf[tripIndex].Ig > (ctRating / 10)) ? tripHist.TripBuf[tripIndex].Ig.ToString () : string.Empty;
        list[rows[j++] + 1, i + 1] = tripHist.TripBuf[tripIndex].In.ToString ();
      }
      catch (Exception ex)
      {
        ShowError (ex);
      }
    }

    public void PrintTripHistoryPage(PrintPageEventArgs e, ushort page, string fileName,
                                      string brkName, string snTU, string snLD, string revTU, string revLD)
    {
      Font font = new Font("Arial", 10, FontStyle.Regular);
      float left = e.MarginBounds.X;
      float top = e.MarginBounds.Y;
      float fontHeight = font.GetHeight (e.Graphics) * 1.25F;
      string[,] list = null;

      // Clear page background
      e.Graphics.FillRectangle (Brushes.White, e.MarginBounds);

      Printer.PrintHeader (e, font, "Trip History Report", fileName, null, snTU, null, null, null,
                           ref left, ref top);
      // The counts table goes at the left margin. The grid is then placed beside it, starting at
      // the same top.
      list = PrintTripHistoryCounts ();

      top += 2 * fontHeight;
      float tablesTop = top;
      ListPrinter.PrintList (e, font, list, ref left, ref top);

      list = PrintTripHistoryGrid ();
      // left is passed by ref, so the grid's x position is half the margin width past wherever the
      // counts table left it. top is reset to tablesTop so the two tables sit side by side.
      left += (e.MarginBounds.Width / 2);
      top = tablesTop;
      ListPrinter.PrintList (e, font, list, ref left, ref top);

      Printer.PrintFooter (e, font, page, 1);

      font.Dispose ();
      e.HasMorePages = false;
    }


    public void PopulateControls()
    {
      // Order matters: ST, Inst and QT Inst ranges read the LT pickup, and QT Inst also reads the
      // Inst pickup, so those are rebuilt after the values they depend on.
      PopulateLTpickup ();
      PopulateLTdelay ();
      PopulateInstPickup ();
      PopulateQTInstPickup ();
      PopulateSTpickup ();
      PopulateSTdelay ();
      PopulateUBpickup ();
      PopulateUBdelay ();
      PopulateGFpickup ();
      PopulateGFdelay ();
      PopulateGFslope ();
      PopulateQTGFpickup ();
    }

    private void PopulateLTpickup ()
    {
      // The range uses the fixed REL_1_VERSION, not the connected firmware revision.
      Ranges.PopulateLTpickup (numUpDownLTpickup, DispSettings.SysSettings.CTRating, DispSettings.SysSettings.CTSecondary, _personality.LTpickup120 != 0, Settings.REL_1_VERSION);
    }

    private void PopulateLTdelay ()
    {
      Ranges.PopulateLTdelay (numUpDownLTdelay, _personality.LTdelay50 != 0);
    }


    private void PopulateUBpickup ()
    {
      Ranges.PopulateUBpickup (numUpDownUBpickup);
    }

    private void PopulateUBdelay ()
    {
      Ranges.PopulateUBdelay (numUpDownUBdelay);
    }

    private void PopulateSTpickup ()
    {
      // The ST range is based on the LT pickup while LT is on, and on the CT rating otherwise.
      Ranges.PopulateSTpickup (numUpDownSTpickup, DispSettings.SysSettings.CTRating, ckBxLTON.Checked ? numUpDownLTpickup.Value : DispSettings.SysSettings.CTRating, _personality.LTpickup120 != 0, false, false);
    }

    private void PopulateSTdelay ()
    {
      Ranges.PopulateSTdelay (cBoxSTdelay);
    }

    private void PopulateInstPickup ()
    {
      // The Inst range also depends on the ST pickup, which is passed as 0 while ST is off.
      Ranges.PopulateInstPickup (numUpDownInstPickup, DispSettings.SysSettings.CTRating, ckBxLTON.Checked ? numUpDownLTpickup.Value : DispSettings.SysSettings.CTRating, ckBxSTON.Checked ? numUpDownSTpickup.Value : 0, _personality.LTpickup120 != 0, false, false);
    }

    private void PopulateQTInstPickup ()
    {
      // The Inst pickup feeds the QT Inst range only with firmware at REL_2_VERSION or later and
      // with Inst on; otherwise 0 is passed.
      Ranges.PopulateQTInstPickup (numUpDownQTInst, DispSettings.SysSettings.CTRating, ckBxLTON.Checked ? numUpDownLTpickup.Value : DispSettings.SysSettings.CTRating, FrmRev >= Settings.REL_2_VERSION && ckBxInstON.Checked ? numUpDownInstPickup.Value : 0, _personality.LTpickup120 != 0, false, false);
    }

    private void PopulateGFpickup ()
    {
      Ranges.PopulateGFpickup (numUpDownGFpickup, ckBxGFON.Checked ? 1 : 0, DispSettings.SysSettings.CTRating, DispSettings.SysSettings.CTSecondary, Settings.REL_1_VERSION);
    }

    private void PopulateGFdelay ()
    {
      // The GF delay combo is active only while the GF box is both enabled and checked. The GF I²T
      // box follows the same rule below.
      Ranges.PopulateGFdelay (cBoxGFdelay, ckBxGFON.Enabled && ckBxGFON.Checked);
    }

    private void PopulateGFslope ()
    {
      ckBxGFI2T.Enabled = (ckBxGFON.Enabled && ckBxGFON.Checked);
    }

    private void PopulateQTGFpickup ()
    {
      Ranges.PopulateQTGFpickup (numUpDownQTGFpickup, (ckBxGFQTON.Enabled && ckBxGFQTON.Checked) ? 1 : 0, DispSettings.SysSettings.CTRating, DispSettings.SysSettings.CTSecondary, Settings.REL_1_VERSION);
    }

    /// <summary>
    /// Wired to the ST and GF delay combos and the thermal-memory box. None of these affects
    /// another range, so only the change is reported.
    /// </summary>
    private void controlValueChanged(object sender, EventArgs e)
    {
      IndicateSettingsChanged (true);
    }

    private void numUpDown_ValueChanged(object sender, EventArgs e)
    {
      // Shared by the numeric boxes that feed no other range. Ranges adjusts the value before the
      // change is reported.
      Ranges.SetOnBoundary ((NumericUpDown)sender);
      IndicateSettingsChanged (true);
    }

    private void numUpDownLTpickup_ValueChanged(object sender, EventArgs e)
    {
      try
      {
        Ranges.SetOnBoundary (numUpDownLTpickup);
        _logWriter.log ($"LT Pickup Changed: {numUpDownLTpickup.Value}");
        // The LT pickup bounds these three ranges, so they are rebuilt in the same order
        // PopulateControls uses.
        PopulateSTpickup ();
        PopulateInstPickup ();
        PopulateQTInstPickup ();

        IndicateSettingsChanged (true);
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }
    }


    private void ckBxSTON_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        _logWriter.log ($"ST ON Changed: {ckBxSTON.Checked}");
        // DecimalPlaces is set to 0 after Ranges adjusts the box, so ST pickup is always whole
        // amps.
        numUpDownSTpickup.Enabled = ckBxSTON.Checked;
        Ranges.SetNumUpDown (numUpDownSTpickup);
        numUpDownSTpickup.DecimalPlaces = 0;
        cBoxSTdelay.Enabled = ckBxSTON.Checked;
        // Turning ST on selects the first delay. DisplaySettings sets the stored delay afterwards.
        cBoxSTdelay.SelectedIndex = cBoxSTdelay.Enabled && (cBoxSTdelay.Items.Count > 0) ? 0 : -1;
        ckBxSTI2T.Enabled = ckBxSTON.Checked;
        if (!ckBxSTI2T.Enabled) { ckBxSTI2T.Checked = false; }
        // With 3198 below, this prevents both ST and Inst from being turned off. Unchecking ST
        // disables the Inst box while it stays checked, and unchecking Inst disables the ST box.
        // For example, with both on, unchecking ST locks Inst on until ST is checked again.
        ckBxInstON.Enabled = ckBxSTON.Checked;
        // Force recalc of instantaneous max.
        PopulateInstPickup ();
        IndicateSettingsChanged (true);
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }
    }

    private void numUpDownSTpickup_ValueChanged(object sender, EventArgs e)
    {
      try
      {
        Ranges.SetOnBoundary (numUpDownSTpickup);
        // The ST pickup bounds the Inst range.
        PopulateInstPickup ();
        IndicateSettingsChanged (true);
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }
    }

    private void ckBxSTI2T_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        _logWriter.log ($"STI2T Changed: {ckBxSTI2T.Checked}");
        IndicateSettingsChanged (true);
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }
    }

    private void ckBxGFON_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        _logWriter.log ($"GF Changed: {ckBxGFON.Checked}");
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }
    }

    private void ckBxInstON_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        _logWriter.log ($"Inst Changed: {ckBxInstON.Checked}");
        numUpDownInstPickup.Enabled = ckBxInstON.Checked;
        Ranges.SetNumUpDown (numUpDownInstPickup);
        numUpDownInstPickup.DecimalPlaces = 0;
        ckBxSTON.Enabled = ckBxInstON.Checked;
        // Force recalc of QT instantaneous max.
        PopulateQTInstPickup ();
        IndicateSettingsChanged (true);
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }
    }

    private void numUpDownInstPickup_ValueChanged(object sender, EventArgs e)
    {
      try
      {
        Ranges.SetOnBoundary (numUpDownInstPickup);
        _logWriter.log ($"Inst Pickup Changed: {numUpDownInstPickup.Value}");
        PopulateQTInstPickup ();
        IndicateSettingsChanged (true);
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }
    }

    private void ckBxGFQTON_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        _logWriter.log ($"QT GF Type Changed: {ckBxGFQTON.Checked}");
        // The QT GF pickup is editable only while its box is both enabled and checked. While
        // disabled, CollectSettings stores 0 for it.
        numUpDownQTGFpickup.Enabled = ckBxGFQTON.Enabled && ckBxGFQTON.Checked;
        Ranges.SetNumUpDown (numUpDownQTGFpickup);
        numUpDownQTGFpickup.DecimalPlaces = 0;
        IndicateSettingsChanged (true);
      }
      catch (Exception ex)
      {
        InternalError (ex);
      }
    }

    private void ckBxUBON_CheckedChanged(object sender, EventArgs e)
    {
      // Pickup and delay are enabled and disabled together. While disabled, CollectSettings stores
      // pickup 0 but keeps the delay.
      numUpDownUBpickup.Enabled = ckBxUBON.Enabled && ckBxUBON.Checked;
      Ranges.SetNumUpDown (numUpDownUBpickup);

      numUpDownUBdelay.Enabled = ckBxUBON.Enabled && ckBxUBON.Checked;
      Ranges.SetNumUpDown (numUpDownUBdelay);
      IndicateSettingsChanged (true);
    }

    private void numUpDownUBpickup_ValueChanged(object sender, EventArgs e)
    {
      Ranges.SetOnBoundary (numUpDownUBpickup);
      IndicateSettingsChanged (true);
    }

    private void btnRstEnergy_Click(object sender, EventArgs e)
    {
      // The reset request is sent only after the user confirms and only if a host is listening.
      // The host performs the send.
      if ((MessageBox.Show ("Energy counters will be reset to 0s!", "InfoPro-AC",
               MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) && (Command != null))
      {
        Command.Invoke (this, new CmdEventArgs (COMMAND_TYPE.CMD_TYPE_SEND_MSG, new MsgClrEnergy (new MsgHdr (MsgCode.RESET_ENERGY, 0, 0, 0))));
      }
    }

    private void btnRstAlarms_Click(object sender, EventArgs e)
    {
      if ((MessageBox.Show ("Alarms will be cleared!", "InfoPro-AC",
              MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) && (Command != null))
      {
        // Asks the host to send a clear-events message. Button state refreshes when
        // UpdateStatus(bool) runs again with the new alarms.
        Command.Invoke (this, new CmdEventArgs (COMMAND_TYPE.CMD_TYPE_SEND_MSG, new MsgClrRelAlarms (new MsgHdr (MsgCode.CLR_EVENTS, 0, 0, 0), 0)));
      }
    }

    private void btnClrTripHist_Click(object sender, EventArgs e)
    {
      if ((MessageBox.Show ("Trip history will be completely erased!", "InfoPro-AC",
              MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) && (Command != null))
      {
        // Asks the host to send the clear-trip-history message. The displayed history changes only
        // when new history is delivered.
        Command.Invoke (this, new CmdEventArgs (COMMAND_TYPE.CMD_TYPE_SEND_MSG, new MsgClrTripHist (new MsgHdr (MsgCode.CLR_TRIP_HIST, 0, 0, 0))));
      }
    }
  }

}
