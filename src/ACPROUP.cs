/*
 * Shows a trip unit's settings, live readings, alarms, status and trip history in one user
 * control, and moves settings between the on-screen controls, SystemSettings/DeviceSettings
 * objects, XML files and printed pages. ParseSettings loads a file through LoadSysSettings and
 * LoadDevSettings, then DisplaySysSettings and DisplaySettings fill the controls; CollectSettings
 * reads the controls back for SaveSettings and the settings printout. Each edit fires a handler
 * that clamps the value through Ranges, recomputes the ranges that depend on it (LT pickup feeds
 * ST, Inst and QT-Inst), and raises Command to mark the settings as changed. Readings, alarms and
 * status come in from the host. _dynamics keeps the last values shown so screens are redrawn only
 * on change. System settings must be shown before device settings, because the pickup ranges
 * depend on the CT rating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using static ELVOVIO.Printer;

namespace ELVOVIO
{
    // Description of the control, originally created in the Visual Studio 2017 forms editor.  It is now rendered at run time from this file.
    // The UI Controls that were dragged onto the control palette are declared here.
    public partial class ACPROUP : UserControl, ISettings, IReadings, ITrips
    {
        // The control inherits from UserControl, but does not edit any standard "user" properties.

        // We derive one custom event from the System.EventHandler delegate. 
        // The MainForm subscribes to this event, and the code following Command.Invoke(...) runs in MainForm (main thread).
        public event EventHandler Command;

        // Public data or data with a public interface
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Source { get => lblDSettingsSrc.Text; set => lblDSettingsSrc.Text = value; }         // Location of settings (Trip Unit or file name)
        
        /// <summary>
        /// Setting this property only stores the personality; SetPersonality also re-enables the LT
        /// checkbox and repopulates the ranges that depend on it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Personality Pers { get => _personality; set => _personality = value; }

        /// <summary>
        /// Assigning here neither refreshes the text boxes nor recomputes pickup ranges; the
        /// DisplaySysSettings(brkr, settings) overload does both after storing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SystemSettings SysSettings { get => _sysSettings; set => _sysSettings = value; }

        /// <summary>
        /// Holds the last settings passed to DisplaySettings or loaded by ParseSettings, while
        /// _outSettings holds what CollectSettings last read back from the controls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DeviceSettings InSettings { get => _inSettings; set => _inSettings = value; }

        /// <summary>
        /// ParseSettings sets this to DATA_FILE as soon as a named file loads, before its hash or
        /// firmware revision has been checked.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DATA_SOURCE SettingsSource { get => _settingsSource; set => _settingsSource = value; }

        /// <summary>
        /// Mirrors grpSysSet.Enabled, which only EnableSettingsGrps changes, so it turns true once
        /// system settings have been accepted from a file or the system settings dialog.
        /// </summary>
        [DefaultValue(false)]
        public bool SettingsAvailable { get => grpSysSet.Enabled; }

        // This class is the same as previous code, just move it around a bit
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StatusTU StatusTU { get => _status; set => _status = value; }

        [DefaultValue(1)]
        public decimal Multiplier { get => _multiplier; set => _multiplier = value; }

        /// <summary>
        /// Firmware revision compared against Settings.REL_2_VERSION and REL_3_VERSION when ranges
        /// are populated; it is replaced by UpdateStatus, OpenSysSet and by the FirmwareRevision
        /// element of a parsed file.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SwVer FrmRev { get => _frmRev; set => _frmRev = value; }

        /// <summary>
        /// Returns the serial number taken from the SerialNumber element of the last parsed
        /// settings file, or an empty string before any file is loaded.
        /// </summary>
        [DefaultValue("")]
        public string SerNumTU { get => _serialNumberTU; }
        [DefaultValue("")]
        public string SerNumLD { get => _serialNumberTU; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ushort QT { get => _qt; set => _qt = value; }

        /// <summary>
        /// PrintTripHistoryPage reads this to choose its header fields: DATA_FILE makes it use the
        /// breaker name, serial number and revision captured from the last settings file instead of
        /// the caller's arguments.
        /// </summary>
        [DefaultValue(DATA_SOURCE.DATA_NONE)]
        public DATA_SOURCE TripHistorySource { get => _tripHistorySource; set => _tripHistorySource = value; }

        /// <summary>
        /// Exposes the same object held in _tripHistory, which the display, save and print paths
        /// read; UpdateStatus also checks its NumBufs to enable the Clear button.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TripHist TripHist { get => _tripHistory; set => _tripHistory = value; }

        /// <summary>
        /// Replaced by LoadModbusSettings only when a parsed file contains a ModbusSettings
        /// element; SaveSettings writes it out and the settings printout shows its address and
        /// reply delay.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RS485Configuration ModbusConfig { get => _modbusConfig; set => _modbusConfig = value; }

        // Used to TX network settings to the Trip Unit
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NetworkBasicConfig NetworkBasicConfig { get => _networkBasic; set => _networkBasic = value; }

        // Private Data
        ushort _qt;
        /// <summary>
        /// CT rating and secondaries that bound every pickup range; replaced by ParseSettings,
        /// OpenSysSet and the two-argument DisplaySysSettings.
        /// </summary>
        SystemSettings _sysSettings = new SystemSettings();
        DeviceSettings _inSettings = new DeviceSettings();
        /// <summary>
        /// Rebuilt from the controls by CollectSettings just before saving or printing, so it
        /// reflects what is on screen rather than what was loaded.
        /// </summary>
        DeviceSettings _outSettings = new DeviceSettings();
        Personality _personality = new Personality();
        /// <summary>
        /// Last connection passed to UpdateStatus; NONE means offline, while the Modbus values make
        /// DisplaySettings lock the trip group and make ParseSettings refuse a file from a
        /// different major firmware.
        /// </summary>
        CommIntf.CONNECTION _connection = CommIntf.CONNECTION.NONE;
        RS485Configuration _modbusConfig = new RS485Configuration();
        /// <summary>
        /// Filled only from an optional NetworkConfig element when a settings file is parsed.
        /// </summary>
        NetworkConfig _networkConfig = new NetworkConfig();
        NetworkBasicConfig _networkBasic = new NetworkBasicConfig();

        // This class is the same as previous code, just move it around a bit
        StatusTU _status = new StatusTU();

        // These values are the same as previous code, just move the variable to be a member of the UserControl
        DATA_SOURCE _settingsSource = DATA_SOURCE.DATA_DEFAULT;
        decimal _multiplier = 1;		    // This is only meaningful in the EPIC, so it defaults to 1 for the logs
        SwVer _frmRev;

        /// <summary>
        /// Breaker name, firmware revision and serial number captured from the last parsed settings
        /// file; the trip history print header uses them when the history came from a file.
        /// </summary>
        string _brkName = "";
        string _frmRevTU = "";
        string _serialNumberTU = "";

        /// <summary>
        /// Shared logging instance; the settings, trip history and print paths write their
        /// begin/end markers and values through it.
        /// </summary>
        LogWriter _logWriter = LogWriter.Instance;
        /// <summary>
        /// Holds the last measures, relay alarms and status word shown, so DisplayAlarms and
        /// DisplayStatusTU redraw only when the incoming word differs, and UpdateStatus can test
        /// the stored alarm bits.
        /// </summary>
        Dynamics _dynamics = new Dynamics(StatusAlarm.ClearTypes);
        DATA_SOURCE _tripHistorySource = DATA_SOURCE.DATA_DEFAULT;
        TripHist _tripHistory = new TripHist();
        /// <summary>
        /// Tested with a bitwise AND, so any of the top four bits set in a trip status marks the
        /// trip as reversed CT; for example, a status of 0x10000000 shows the Reversed CT label.
        /// </summary>
        private const uint TRIP_REV_CT = 0xF0000000;     // indicates reverse CT in A-trip and Trip History
        /// <summary>
        /// Name of the XML root element written by SaveSettings and looked up by ParseSettings; it
        /// is also passed to Settings.AddHash and CheckHash.
        /// </summary>
        public const string UNIT_NAME = "AC-PRO";

        // Constructor - the first code executed
        public ACPROUP()
        {
            // Must run first, because every later step reads or changes the controls it creates.
            InitializeComponent();      // render the displayed form

            // Setting system affordance enable/disable
            EnableSettingsGrps(false);

            // Runs with a default SystemSettings and Personality, so these ranges are provisional
            // until DisplaySysSettings or SetPersonality repopulate them with real values.
            PopulateControls();       // define control limits
        }

        /// <summary>
        /// Posts the font change with BeginInvoke so it runs after loading finishes. Child controls
        /// inherit their parent's font, so after grpType's caption is made bold each child is set
        /// back to the control's regular font, leaving only the caption bold.
        /// </summary>
        private void ACPROUT_Load(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                grpType.Font = new Font(grpType.Font.FontFamily, this.Font.Size, FontStyle.Bold);
                foreach (Control c in grpType.Controls)
                    c.Font = this.Font;
            }));

            // Double buffering reduces flicker while readings and lists are repainted on each
            // update.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Reports an internal error to the host through Command with the CMD_TYPE_ERR_INT type and
        /// a unit prefix; nothing happens when no handler is subscribed.
        /// </summary>
        private void InternalError(object msg)
        {
            if (Command != null)
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERR_INT, msg, "AC-PRO+:"));
        }
        /// <summary>
        /// Reports a user-facing error through Command; the Load* readers also receive it as the
        /// delegate Settings.GetElementValue uses to report problems.
        /// </summary>
        private void ShowError(object msg)
        {
            if (Command != null)
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR, msg, "AC-PRO+:"));
        }
        /// <summary>
        /// Tells the host whether the on-screen settings differ from their source: edits pass true,
        /// while showing device settings or saving a file passes false.
        /// </summary>
        private void IndicateSettingsChanged(bool changed)
        {
            if (Command != null)
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SETTINGS, changed));
        }

        /// <summary>
        /// Acts only when the connection changed or a non-null revision differs from FrmRev. Last(v
        /// =&gt; rev &gt;= v) picks the highest compatible step not above a revision, so two
        /// revisions mapping to different steps trigger the warning that settings were adjusted;
        /// revisions inside one step do not.
        /// </summary>
        public void UpdateStatus(CommIntf.CONNECTION connection, SwVer rev)
        {
            if (_connection != connection || (rev != null && FrmRev != rev))
            {
                _logWriter.log(string.Format("Settings Status: {0}, {1}, {2}, {3}", _connection, connection, FrmRev, rev));

                if (connection != CommIntf.CONNECTION.NONE && FrmRev != null && rev != null && Settings.COMPATIBLE_VERSIONS_STEPS.Last(v => rev >= v) != Settings.COMPATIBLE_VERSIONS_STEPS.Last(v => FrmRev >= v))
                    MessageBox.Show($"The settings and available settings have been adjusted to align with the firmware version of the connected Trip Unit.\nPlease check all settings before applying.", "InfoPro-AC",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Re-evaluates whether the GF I²T checkbox can be used, since the ground-fault
                // type selection may have changed along with the firmware.
                PopulateGFslope();

                // While the trip group is disabled no settings are loaded, so the host is told
                // nothing is modified.
                if (!grpTrip.Enabled)
                    IndicateSettingsChanged(false);

                // Stored only after the comparisons above, which need the old connection and
                // revision; a null rev keeps the previous FrmRev.
                _connection     = connection;
                FrmRev          = rev != null ? rev : FrmRev;
            }
        }

        /// <summary>
        /// Enables or disables the trip, system and trip-history groups together; enabling
        /// grpSysSet is what makes SettingsAvailable true.
        /// </summary>
        public void EnableSettingsGrps(bool enable, SwVer rev = null)
        {
            grpTrip.Enabled          = enable;
            grpSysSet.Enabled        = enable;
            grpTripHist.Enabled      = enable;

        }

        /// <summary>
        /// Stores the personality, then allows LT to be switched off only when the personality's
        /// LTOFFEnabled flag is nonzero. The LT delay and instantaneous pickup ranges depend on
        /// personality flags, so both are repopulated.
        /// </summary>
        public void SetPersonality(Personality pers)
        {
            _personality = pers;

            // Enable or disable controls based on Personality
            ckBxLTON.Enabled = (pers.LTOFFEnabled != 0);

            PopulateLTdelay();
            PopulateInstPickup();
        }

        /// <summary>
        /// Reads each control into device units: LT pickup and delay in tenths (123.4 A becomes
        /// 1234, 4.5 s becomes 45) and combo delays in hundredths ("0.30" becomes 30). Disabled
        /// pickups store 0. A combo with no selection falls back to its first item. The QT GF type
        /// is stored as an index into Ranges.GF_TYPE_NAME, because that combo may list only some of
        /// the names.
        /// </summary>
        public DeviceSettings CollectSettings()
        {
            DeviceSettings settings = new DeviceSettings
            {
                // LT
                LTEnabled = Convert.ToByte(ckBxLTON.Checked ? 1 : 0),
                LTPickup = Convert.ToUInt32(numUpDownLTpickup.Enabled ? (numUpDownLTpickup.Value * 10) : 0), // Stored in dA
                LTDelay = Convert.ToUInt16(numUpDownLTdelay.Value * 10),
                LTThermMem = Convert.ToByte(ckBxLTThermMem.Checked ? 1 : 0),
                // ST
                STEnabled = Convert.ToByte(ckBxSTON.Checked ? 1 : 0),
                STPickup = Convert.ToUInt32(numUpDownSTpickup.Enabled ? numUpDownSTpickup.Value : 0),
                STDelay = Convert.ToUInt16((Convert.ToDecimal(cBoxSTdelay.SelectedIndex >= 0 ? cBoxSTdelay.SelectedItem : cBoxSTdelay.Items[0])) * 100),
                STI2T = Convert.ToByte(ckBxSTI2T.Checked ? 1 : 0),
                // GF
                GFType = Convert.ToByte(cBoxGFType.Enabled && cBoxGFType.SelectedIndex >= 0 ? cBoxGFType.SelectedIndex : 0),
                GFPickup = Convert.ToUInt32(numUpDownGFpickup.Enabled ? numUpDownGFpickup.Value : 0),
                GFDelay = Convert.ToUInt16((Convert.ToDecimal(cBoxGFdelay.SelectedIndex >= 0 ? cBoxGFdelay.SelectedItem : cBoxGFdelay.Items[0])) * 100),
                GFI2T = Convert.ToByte(ckBxGFI2T.Checked ? 1 : 0),
                GFQTType = Convert.ToByte((cBoxQTGFType.Enabled && cBoxQTGFType.SelectedIndex >= 0) ? Array.IndexOf(Ranges.GF_TYPE_NAME, cBoxQTGFType.SelectedItem) : 0),
                GFQTPickup = Convert.ToUInt32(numUpDownQTGFpickup.Enabled ? numUpDownQTGFpickup.Value : 0),

                // Instantaneous Trip
                InstantEnabled = Convert.ToByte(ckBxInstON.Checked ? 1 : 0),
                InstantPickup = Convert.ToUInt32(numUpDownInstPickup.Enabled ? numUpDownInstPickup.Value : 0),

                // Quick-Trip Instantaneous Trip
                QTInstPickup = Convert.ToUInt32(numUpDownQTInst.Enabled ? numUpDownQTInst.Value : 0),

                // UB
                UBPickup = Convert.ToUInt16(numUpDownUBpickup.Enabled ? numUpDownUBpickup.Value : 0),
                UBDelay = Convert.ToUInt16(numUpDownUBdelay.Value)
            };
            // Callers keep the result in _outSettings before saving or printing it.
            return (settings);
        }

        /// <summary>
        /// The Reset button needs the connection and at least one bit of mask 0x00DC in the last
        /// alarm word. Clear needs stored trip buffers. When unavailable, all reading text boxes
        /// and status and alarm lists are blanked.
        /// </summary>
        public void UpdateStatus(bool available)
        {
            // Enable or disable buttons
            btnRstAlarms.Enabled    = available && ((_dynamics.RelAlarms.Alarms & 0x00DC) != 0);
            btnClrTripHist.Enabled  = available && TripHist.NumBufs > 0;

            // If not available, blank
            if (!available)
            {
                // Loops over the top-level children of grpReadings only; Readings.ClearTextBoxes
                // descends into nested group boxes itself.
                foreach (Control control in grpReadings.Controls)
                    // If the control is a "box", no data is displayed
                    Readings.ClearTextBoxes(control);   // recursive call

                // Clear Status and Alarms
                lstViewStatus.Items.Clear();
                // _dynamics still keeps the previous alarm and status words, so after these lists
                // are emptied they refill only when a later word differs from the stored one.
                lstViewAlarms.Items.Clear();
                lstViewAlarms2.Items.Clear();
            }
        }

        /// <summary>
        /// Phase currents are formatted by Readings.GetCurrentText with the same display limit.
        /// Neutral and ground currents show only at or above the limit; for example, with a limit
        /// of 20, a neutral reading of 15 is blank and 25 shows "25".
        /// </summary>
        public void DisplayReadings(Measurements measures, uint displayLimit)
        {
            segIa.Text = Readings.GetCurrentText(measures.Ia,    displayLimit);
            segIb.Text = Readings.GetCurrentText(measures.Ib,    displayLimit);
            segIc.Text = Readings.GetCurrentText(measures.Ic,    displayLimit);

            segIn.Text  = (measures.In  >= displayLimit) ? measures.In.ToString("D")  : "";
            segIgf.Text = (measures.Ig  >= displayLimit) ? measures.Ig.ToString("D")  : "";

           // Unbalance is always shown, with no display-limit check.
           segUn.Text = measures.Unbalance.ToString("D");         // 0 - 100

            // Stored so the other parts of the control can read the latest measurements.
            _dynamics.Measures = measures;
        }

        /// <summary>
        /// Splits the alarm word between two lists using the group masks, and redraws only when the
        /// word differs from the stored one. For example, alarms 0x0041 put bit 6 in group 1 (mask
        /// 0x0040) and bit 0 in group 2 (mask 0x0023). Each column is sized to the list width minus
        /// 4 so it fills the list.
        /// </summary>
        public void DisplayAlarms(RelayAlarms alms)
        {
            // Bit masks to differentiate alarm groups
            const ushort group1 = 0x0040;
            const ushort group2 = 0x0023;


            if (_dynamics.RelAlarms.Alarms != alms.Alarms)
            {
                // Alarm Group 1
                lstViewAlarms.Items.Clear();
                // Update Alarms
                lstViewAlarms.Columns[0].Width = lstViewAlarms.Width - 4;
                // Only bit positions that have a name in StatusAlarm.Alarms are tested, so higher
                // set bits are ignored.
                for (int index = 0; index < StatusAlarm.Alarms.Length; index++)
                    if (((alms.Alarms) & (1 << index)) != 0 && (group1 & (1 << index)) != 0)
                        lstViewAlarms.Items.Add(new ListViewItem(StatusAlarm.Alarms[index]));

                // Alarm Group 2
                lstViewAlarms2.Items.Clear();
                // Update Alarms
                lstViewAlarms2.Columns[0].Width = lstViewAlarms2.Width - 4;
                for (int index = 0; index < StatusAlarm.Alarms.Length; index++)
                    if (((alms.Alarms) & (1 << index)) != 0 && (group2 & (1 << index)) != 0)
                        lstViewAlarms2.Items.Add(new ListViewItem(StatusAlarm.Alarms[index]));


                // Recorded after both lists are rebuilt, so the next call with the same word skips
                // the redraw.
                _dynamics.RelAlarms = alms;
            }
        }

        /// <summary>
        /// Redraws the status list only when the status word changed. A bit is listed only when it
        /// is set in both the caller's mask and stat.Mask. Its display type decides the text:
        /// SET_DISPLAY shows Item1 in red while the bit is set, CLR_DISPLAY shows Item2 in red
        /// while it is clear, and BOTH_DISPLAY always shows one of the two in the default color.
        /// </summary>
        public void DisplayStatusTU(StatusTU stat, uint mask)
        {
            if (_dynamics.StatTU.Status != stat.Status)
            {
                // Status
                lstViewStatus.Items.Clear();
                lstViewStatus.Columns[0].Width = lstViewStatus.Width - 4;

                // The XOR finds bits that changed and the AND keeps those now set, so the message
                // appears only when bit 0x10 goes from 0 to 1. For example, going from 0x00 to
                // 0x10 shows it, while 0x10 staying 0x10 does not.
                if (((_dynamics.StatTU.Status ^ stat.Status) & (stat.Status & 0x10u)) != 0)
                    MessageBox.Show(this, "NO PROTECTION\r\nActuator Open Circuit\r\nRepair Immediately", "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Same edge test for bit 0x40. The modal box blocks this thread until it is
                // dismissed, and the status list is rebuilt afterwards.
                if (((_dynamics.StatTU.Status ^ stat.Status) & (stat.Status & 0x40u)) != 0)
                    MessageBox.Show(this, "NO PROTECTION\r\nInternal Error\r\nRemove From Service.\r\nPlease contact\r\nNorthfield Switchgear Inc.", "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Shifts are done on uint, so index 31 gives the top bit without a sign change.
                for (int index = 0; index < StatusAlarm.Status.Length; index++)
                {
                    uint bitMask = (uint)1 << index;

                    if ((mask & bitMask & stat.Mask) != 0)
                    {
                        if ((stat.Status & bitMask) != 0 && StatusAlarm.Status[index].Item3 == StatusAlarm.DISPLAY_TYPE.SET_DISPLAY)
                        {
                            lstViewStatus.Items.Add(new ListViewItem(StatusAlarm.Status[index].Item1));
                            lstViewStatus.Items[lstViewStatus.Items.Count - 1].ForeColor = Color.Red;
                        }
                        if ((stat.Status & bitMask) == 0 && StatusAlarm.Status[index].Item3 == StatusAlarm.DISPLAY_TYPE.CLR_DISPLAY)
                        {
                            lstViewStatus.Items.Add(new ListViewItem(StatusAlarm.Status[index].Item2));
                            lstViewStatus.Items[lstViewStatus.Items.Count - 1].ForeColor = Color.Red;
                        }
                        if (StatusAlarm.Status[index].Item3 == StatusAlarm.DISPLAY_TYPE.BOTH_DISPLAY)
                            lstViewStatus.Items.Add(new ListViewItem((stat.Status & bitMask) != 0 ? StatusAlarm.Status[index].Item1 : StatusAlarm.Status[index].Item2));
                    }
                }
                // Saved last, so the edge tests above compare against the previous word on the
                // next call.
                _dynamics.StatTU = stat;
            }
        }

        /// <summary>
        /// Thin wrapper so the display, save and print paths all get the same descriptor list from
        /// TripHistory.
        /// </summary>
        static TripDescriptor[] GetTripDescriptors(TripHist tripHist) =>    // refactor for reuse
            TripHistory.GetTripDescriptors(tripHist);

        /// <summary>
        /// Any byte below the number of TRIP_TYPE names is returned as its enum name, which
        /// SetTripCounter and ParseTripEvent can parse back; other values give an empty string.
        /// </summary>
        private string GetTripType(byte type)
        {
            if (type >= Enum.GetNames(typeof(TRIP_TYPE)).Length)
                return ("");    // bogus type
            else
                return ((TRIP_TYPE)type).ToString();
        }

        /// <summary>
        /// Lists every trip type with a nonzero counter, totals the counters, and sets the
        /// trip-number spinner. Number k maps to buffer index Maximum − k. For example, 12 trips
        /// with 8 buffers give a Maximum of 8; the Value is set to 8, so buffer 0 is shown.
        /// </summary>
        public void DisplayTripHistory(string from)
        {
            TripHist tripHist = _tripHistory;
            uint tripsNum = 0;

            // Affordance Status
            Source = from;

            // Affordances
            grpTripHist.Enabled = true;

            lstViewTrips.Items.Clear();

            foreach (var tripDesc in GetTripDescriptors(tripHist))
            {
                if (tripDesc.Counter > 0)
                {
                    tripsNum += tripDesc.Counter;
                    lstViewTrips.Items.Add(new ListViewItem(new string[] { tripDesc.Name, tripDesc.Counter.ToString() }));
                }
            }
            // The first column fits its content when rows exist and its header when empty; the
            // count column always fits its header.
            lstViewTrips.Columns[0].AutoResize(lstViewTrips.Items.Count > 0 ? ColumnHeaderAutoResizeStyle.ColumnContent : ColumnHeaderAutoResizeStyle.HeaderSize);
            lstViewTrips.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

            lblDTotalTripCount.Text = tripsNum.ToString();

            // Capped at eight buffers and at the number actually held. When it drops below the
            // current Minimum, NumericUpDown lowers the Minimum too, so setting Maximum first also
            // works for an empty history.
            numUpDnTripNumber.Maximum = Math.Min(tripsNum, Math.Min((ushort)8, tripHist.NumBufs));
            numUpDnTripNumber.Minimum = tripsNum > 0 ? 1 : 0;
            // Changing Value raises numUpDnTripNumber_ValueChanged, which also calls
            // DisplayTripData; the explicit call below covers the case where the value did not
            // change.
            numUpDnTripNumber.Value = numUpDnTripNumber.Maximum;
            DisplayTripData(Convert.ToInt32(numUpDnTripNumber.Maximum - numUpDnTripNumber.Value));
        }

        /// <summary>
        /// tripIndex is a buffer index, not the trip number shown. The counter total is recomputed:
        /// when it is zero every field is blanked. Otherwise the buffer's currents, unbalance, date
        /// and reversed-CT flag are shown. Any exception goes to ShowError instead of propagating.
        /// </summary>
        private void DisplayTripData(int tripIndex)
        {
            // Display most recent trip
            try
            {
                TripHist tripHist = _tripHistory;
                uint tripsNum = 0;
                // Trip type names come from the descriptor whose TripType matches this buffer's
                // type; no match leaves the name empty.
                TRIP_TYPE type = (TRIP_TYPE)(tripHist.TripBuf[tripIndex].TripType);
                string tripType = "";

                // Determine Trip Type
                foreach (var tripDesc in GetTripDescriptors(tripHist))
                {
                    tripsNum += tripDesc.Counter;
                    if (tripDesc.TripType == type)
                        tripType = tripDesc.Name;
                }

                // A zero total means no trips were counted, so the labels are blanked and the
                // Reversed CT label is hidden.
                if (tripsNum == 0)
                {
                    lblDTripType.Text = "";
                    lblDPhaseA.Text = "";
                    lblDPhaseB.Text = "";
                    lblDPhaseC.Text = "";
                    lblDNeutral.Text = "";
                    lblDGFault.Text = "";
                    lblDTripUnbalance.Text = "";
                    lblReversedCT.Visible = false;
                }
                else
                {
                    // Status
                    uint status = tripHist.TripBuf[tripIndex].TripStatus;
                    // Current
                    uint ctRating = tripHist.TripBuf[tripIndex].CTRating / 10;
                    // show type
                    lblDTripType.Text = tripType;
                    // show Currents
                    lblDPhaseA.Text = TripHistory.GetPhaseCurrentText(status, TripHistory.PHASE.A, tripHist.TripBuf[tripIndex].Ia, ctRating, false);
                    lblDPhaseB.Text = TripHistory.GetPhaseCurrentText(status, TripHistory.PHASE.B, tripHist.TripBuf[tripIndex].Ib, ctRating, false);
                    lblDPhaseC.Text = TripHistory.GetPhaseCurrentText(status, TripHistory.PHASE.C, tripHist.TripBuf[tripIndex].Ic, ctRating, false);
                    // CTRating is divided by 10 with integer division to form the threshold; for
                    // example, 8000 gives 800, so a neutral or ground current of 500 is left blank
                    // and 900 is shown.
                    lblDNeutral.Text = (tripHist.TripBuf[tripIndex].In > ctRating) ? tripHist.TripBuf[tripIndex].In.ToString() : "";
                    lblDGFault.Text = (tripHist.TripBuf[tripIndex].Ig > ctRating) ? tripHist.TripBuf[tripIndex].Ig.ToString() : "";
                    lblDTripUnbalance.Text = tripHist.TripBuf[tripIndex].Unbalance.ToString();
                    // show Date
                    TimeDate time = tripHist.TripBuf[tripIndex].Time;
                    DateTime date = TimeDate.ToDateTime(time);
                    // A year of zero marks an unset timestamp, so both date and time are left
                    // empty in that case.
                    lblDTripDate.Text = (time.Year > 0) ? date.ToString("MMM dd, yyyy") : "";    // Protect against bogus TD
                    lblDTripTime.Text = (time.Year > 0) ? date.ToString("HH:mm:ss") : "";        // Protect against bogus TD
                    // Reverse CT
                    lblReversedCT.Visible = (status & TRIP_REV_CT) != 0;
                }
            }
            catch (Exception e)
            {
                ShowError(e);
            }
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive here; a name that does not parse is counted in the
        /// TRIP_TYPE_NONE slot, and a repeated name overwrites the earlier count.
        /// </summary>
        private void SetTripCounter(TripHist tripHist, string type, ushort counter)
        {
            // Determine Trip Type
            if (!Enum.TryParse(type, false, out TRIP_TYPE tripType))
                tripType = TRIP_TYPE.TRIP_TYPE_NONE;

            tripHist.Totals.Trips[(int)tripType] = counter;
        }

        /// <summary>
        /// Skips lines until the block header "[TalteTix trip_#N]" where N = NumBufs − tripIndex,
        /// so with 8 buffers index 0 reads trip_#8 and index 7 reads trip_#1. It then reads exactly
        /// ten lines in the order SaveTripEvent writes them and strips each key with Replace. If
        /// the header is never found, reading continues from end of stream, where ReadLine returns
        /// null and the Replace calls throw.
        /// </summary>
        private void ParseTripEvent(StreamReader file, TripHist tripHist, int tripIndex)
        {
            string line = "";

            // Spin though the file until the Record is found
            while (line != "[TalteTix trip_#" + (tripHist.NumBufs - tripIndex) + "]" && !file.EndOfStream)
                line = file.ReadLine();

            // get Trip Type
            line = file.ReadLine();
            TRIP_TYPE type = TRIP_TYPE.TRIP_TYPE_NONE;
            // An unknown type name leaves the buffer's TripType at its default value.
            if (Enum.TryParse(line.Replace("TripType=", ""), false, out type))
                tripHist.TripBuf[tripIndex].TripType = Convert.ToByte(type);

            // get Date Time
            line = file.ReadLine();
            // The text after "TripTime=" has the day-first layout SaveTripEvent writes, and
            // DisplayConv.ParseTime converts it.
            tripHist.TripBuf[tripIndex].Time = DisplayConv.ParseTime(line.Replace("TripTime=", ""));

            // get trip status
            line = file.ReadLine();
            // Convert throws FormatException on non-numeric text; ParseTripHist catches nothing,
            // so the exception reaches the caller.
            tripHist.TripBuf[tripIndex].TripStatus = Convert.ToUInt32(line.Replace("TripStatus=", ""));
            line = file.ReadLine();
            tripHist.TripBuf[tripIndex].CTRating = Convert.ToUInt16(line.Replace("CT=", ""));
            line = file.ReadLine();
            tripHist.TripBuf[tripIndex].Ia = Convert.ToUInt32(line.Replace("PhaseACurrent=", ""));
            line = file.ReadLine();
            tripHist.TripBuf[tripIndex].Ib = Convert.ToUInt32(line.Replace("PhaseBCurrent=", ""));
            line = file.ReadLine();
            tripHist.TripBuf[tripIndex].Ic = Convert.ToUInt32(line.Replace("PhaseCCurrent=", ""));
            line = file.ReadLine();
            tripHist.TripBuf[tripIndex].In = Convert.ToUInt32(line.Replace("NeutralCurrent=", ""));
            line = file.ReadLine();
            tripHist.TripBuf[tripIndex].Ig = Convert.ToUInt32(line.Replace("GroundFaultCurrent=", ""));
            line = file.ReadLine();
            tripHist.TripBuf[tripIndex].Unbalance = Convert.ToByte(line.Replace("Unbalanced=", ""));
        }

        /// <summary>
        /// Finds the trip_history section, reads TotalTrips, then the run of TRIP_TYPE_ counter
        /// lines, then up to eight event blocks. _tripHistory is replaced only after all of this
        /// succeeds, so a parse exception leaves the previous history in place. For example,
        /// TotalTrips=12 gives 8 buffers and eight events.
        /// </summary>
        public void ParseTripHist(string fileName, StreamReader file)
        {
            _logWriter.log(string.Format("Parse Trip Hist From File \"{0}\"", fileName));
            string line = "";

            // Parse Header
            while (line != "[TalteTix trip_history]" && !file.EndOfStream)
                line = file.ReadLine();
            // Stops at the first line containing TotalTrips=; if none exists, line holds the last
            // line read and the conversion below throws.
            while (!line.Contains("TotalTrips=") && !file.EndOfStream)
                line = file.ReadLine();

            uint tripsNum = Convert.ToUInt32(line.Replace("TotalTrips=", ""));
            // The byte cast is within range because the value is already limited to 8.
            TripHist tripHist = new TripHist { NumBufs = (byte)Math.Min(tripsNum, 8u) };

            // Get Trip Type Count
            line = file.ReadLine();
            // The counter block ends at the first line without TRIP_TYPE_, which in saved files is
            // the blank line SaveTripHistory writes after the counters.
            while (line.Contains("TRIP_TYPE_") && !file.EndOfStream)
            {
                // The name is everything before the first '='; for example, "TRIP_TYPE_GF=3" gives
                // the name TRIP_TYPE_GF and the count 3.
                string type = line.Remove(line.IndexOf('='));
                SetTripCounter(tripHist, type, Convert.ToUInt16(line.Replace(type + "=", "")));
                line = file.ReadLine();
            }

            // Get Trip Buffers
            for (int index = 0; index < Math.Min(tripsNum, 8u); ++index)
            {
                ParseTripEvent(file, tripHist, index);
            }

            // Stored before DisplayTripHistory, which reads _tripHistory rather than a parameter.
            _tripHistory = tripHist;
            TripHistorySource = DATA_SOURCE.DATA_FILE;
            DisplayTripHistory(fileName);

            _logWriter.log("Parse Trip Hist End");
        }

        /// <summary>
        /// Writes the header, per-type counters and event blocks, then rewinds st and returns its
        /// whole text. The stream must therefore be readable and seekable. AutoFlush pushes every
        /// line into st before the rewind. Disposing the StreamReader also closes st, so callers
        /// cannot use the stream afterwards.
        /// </summary>
        public string SaveTripHistory(Stream st, byte freq, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            StreamWriter file = new StreamWriter(st) {AutoFlush = true}; ;

            // Local Variables
            TripHist tripHist = _tripHistory;
            uint tripsNum = TripHistory.GetTotalTripsNum(tripHist);
            string line;

            // Header
            file.WriteLine("--- file type: INF ---");
            file.WriteLine("[Public Record_Information]");
            string softRev = "Source=AC-PRO, InfoProACv" + Assembly.GetEntryAssembly().GetName().Version;     // EPIC monitor looks for Model-Num within the first 25 characters
            file.WriteLine(softRev);
            line = "Record_Information=Trip";
            file.WriteLine(line);

            line = ";COMTRADE format is used for compatibility with AC-PRO-II Trip History.";
            file.WriteLine(line);
            file.WriteLine("");

            file.WriteLine("[TalteTix trip_history]");
            line = "Breaker=" + brkName;
            file.WriteLine(line);
            line = "SerialNumberTU=" + snTU;
            file.WriteLine(line);

            // Use the current date and time to populate the save time string. 
            DateTime time = DateTime.Now;
            // SaveTime is written day first, then month and year, each zero-padded, followed by
            // the time of day in 24-hour form.
            line = string.Format("SaveTime={0:D2}/{1:D2}/{2:D4},{3:D2}:{4:D2}:{5:D2}", time.Day, time.Month, time.Year, time.Hour, time.Minute, time.Second);
            file.WriteLine(line);
            // This total can exceed eight; ParseTripHist reads no more than eight event blocks
            // regardless.
            line = "TotalTrips=" + tripsNum.ToString();
            file.WriteLine(line);

            if (tripsNum > 0)
            {
                foreach (var tripDesc in GetTripDescriptors(tripHist))
                {
                    if (tripDesc.Counter > 0)
                    {
                        // Each counter line uses the enum name from GetTripType, so SetTripCounter
                        // can parse it back when the file is reopened.
                        line = string.Format("{0}={1}", GetTripType(Convert.ToByte(tripDesc.TripType)), tripDesc.Counter);
                        file.WriteLine(line);
                    }
                }
                // The blank line ends the counter block for ParseTripHist's TRIP_TYPE_ loop.
                file.WriteLine("");

                // Save Trips Buffers - State from when timestamped
                for (int index = 0; index < numUpDnTripNumber.Maximum; ++index)
                    SaveTripEvent(file, tripHist, index, TimeDate.ToDateTime(tripHist.TripBuf[index].Time));
            }

            st.Position = 0;
            using (var reader = new StreamReader(st))
            {
                return reader.ReadToEnd(); // You now have everything in the StreamReader's buffer
            }
        }

        /// <summary>
        /// Writes one event block. Its number is Maximum − tripIndex, so buffer 0 gets the highest
        /// number, and ParseTripEvent reads it back to the same index when NumBufs equals that
        /// Maximum. The time line adds microseconds from the fraction of a second: 3723.25 seconds
        /// into the day writes ".250000".
        /// </summary>
        public void SaveTripEvent(StreamWriter file, TripHist tripHist, int tripIndex, DateTime tp)
        {
            // Save Trip Buffers - State from when timestamped
            string line = string.Format("[TalteTix trip_#{0}]", numUpDnTripNumber.Maximum - tripIndex);
            file.WriteLine(line);
            line = string.Format("TripType={0}", GetTripType(tripHist.TripBuf[tripIndex].TripType));
            file.WriteLine(line);
            // Subtracting the truncated seconds leaves only the fraction, which is scaled by 1e6
            // and truncated by the uint cast.
            line = string.Format("TripTime={0:D2}/{1:D2}/{2:D4},{3:D2}:{4:D2}:{5:D2}.{6:D6}", tp.Day, tp.Month, tp.Year, tp.Hour, tp.Minute, tp.Second, (uint)((tp.TimeOfDay.TotalSeconds - Math.Truncate(tp.TimeOfDay.TotalSeconds)) * 1e6));
            file.WriteLine(line);
            line = "TripStatus=" + tripHist.TripBuf[tripIndex].TripStatus.ToString();
            file.WriteLine(line);
            line = "CT=" + tripHist.TripBuf[tripIndex].CTRating.ToString();
            file.WriteLine(line);
            file.WriteLine("PhaseACurrent=" + tripHist.TripBuf[tripIndex].Ia.ToString());
            file.WriteLine("PhaseBCurrent=" + tripHist.TripBuf[tripIndex].Ib.ToString());
            file.WriteLine("PhaseCCurrent=" + tripHist.TripBuf[tripIndex].Ic.ToString());
            file.WriteLine("NeutralCurrent=" + tripHist.TripBuf[tripIndex].In.ToString());
            file.WriteLine("GroundFaultCurrent=" + tripHist.TripBuf[tripIndex].Ig.ToString());
            file.WriteLine("Unbalanced=" + tripHist.TripBuf[tripIndex].Unbalance.ToString());
            file.WriteLine("");
        }

        /// <summary>
        /// Opens the system settings dialog modally. On OK, settings are applied when they differ,
        /// when the dialog's major revision differs, or when none were available yet: they are
        /// stored, the groups enabled, the status updated, the display refreshed and the change
        /// flagged, and the method returns true. In every other case it returns false and nothing
        /// changes.
        /// </summary>
        public bool OpenSysSet(CommIntf.CONNECTION connection)
        {
            using (FormSysSet sysSetMenu = new FormSysSet(_sysSettings, MODBUS.UNIT_TYPE.AC_PROUP, SettingsAvailable, connection != CommIntf.CONNECTION.NONE, FrmRev))
                if (sysSetMenu.ShowDialog() == DialogResult.OK)
                {
                    var settings = sysSetMenu.GetSysSettings();

                    if (!_sysSettings.Equals(settings) || FrmRev.Major != sysSetMenu.FrmRev.Major || !SettingsAvailable)
                    {
                        // Update Settings Members
                        _sysSettings = settings;

                        EnableSettingsGrps(true);
                        // While connected, the unit's own FrmRev is kept; offline, the revision
                        // chosen in the dialog is used.
                        UpdateStatus(connection, connection != CommIntf.CONNECTION.NONE ? FrmRev : sysSetMenu.FrmRev);

                        // Update apropos UI 
                        DisplaySysSettings(Source);

                        // indicate settings modified
                        IndicateSettingsChanged(true);
                        return (true);
                    }
                }
            return (false);
        }

        /// <summary>
        /// Shows CT rating, secondaries and auto-polarity only while grpSysSet is enabled, then
        /// repopulates every range that depends on CT values or firmware. This must come before
        /// DisplaySettings so loaded values fit the new limits. Exceptions are reported through
        /// InternalError.
        /// </summary>
        public void DisplaySysSettings(string brkr)
        {
            try
            {
                _logWriter.log(string.Format("Display System Settings Begin"));

                // Place the device name in the displayed result
                Source = brkr;

                // Show the settings if enabled
                if (grpSysSet.Enabled)
                {
                    // Trip Settings
                    txtCT.Text           = _sysSettings.CTRating.ToString();
                    // Secondaries are stored in hundredths of an amp; for example, 500 is shown as
                    // "5.00".
                    txtCTSecond.Text     = (((decimal)(_sysSettings.CTSecondary))/100).ToString("F2");
                    txtCTNeutSec.Text    = (((decimal)(_sysSettings.CTNeutralSec))/100).ToString("F2");
                    txtCTPolarity.Text   = (_sysSettings.CTAutoPolarity != 0 ? "ON" : "OFF");
                    _logWriter.log(string.Format("CT Rating: {0}, CT Secondary: {1}, CT Neutral Secondary: {2}", txtCT.Text, txtCTSecond.Text, txtCTNeutSec.Text));
                }
                // Runs even when the system group is disabled, so the ranges always follow the
                // current _sysSettings.
                PopulateLTpickup();
                PopulateSTpickup();
                PopulateGFpickup();
                PopulateGFdelay();
                PopulateGFslope();
                PopulateQTGFpickup();
                PopulateInstPickup();
                PopulateQTInstPickup();
            }
            catch (Exception e)
            {
                InternalError(e);
            }

            _logWriter.log(string.Format("Display System Settings End"));
        }

        /// <summary>
        /// Stores the settings first, because the single-argument overload reads only _sysSettings.
        /// </summary>
        public void DisplaySysSettings(string brkr, SystemSettings settings)
        {
            _sysSettings = settings;

            DisplaySysSettings(brkr);
        }

        /// <summary>
        /// Writes each function's stored values into its controls. Each Checked or SelectedIndex
        /// change fires a handler that enables controls and repopulates dependent ranges, so the
        /// switch is set before the values under it. Ends by reporting the settings unchanged, then
        /// makes the trip group read-only on Modbus connections. Exceptions go to InternalError.
        /// </summary>
        public void DisplaySettings(string brkr, DeviceSettings settings)
        {
            try
            {
                _logWriter.log(string.Format("Display Settings Begin"));

                // Place the brkr name in the displayed result
                Source = brkr;

                _inSettings = settings;

                // LT
                ckBxLTON.Checked = (_inSettings.LTEnabled == 1);
                // LT values are loaded only when LT is on and its pickup spinner is enabled; LT
                // pickup is stored in tenths, so 1234 shows as 123.4.
                if (ckBxLTON.Checked && numUpDownLTpickup.Enabled)
                {
                    numUpDownLTpickup.Value = Convert.ToDecimal(_inSettings.LTPickup) / 10;
                    _logWriter.log(string.Format("LT Pickup: {0}", numUpDownLTpickup.Value));
                    Ranges.SetNumUpDown(numUpDownLTdelay, Convert.ToDecimal(_inSettings.LTDelay) / 10);
                    _logWriter.log(string.Format("LT Delay: {0}", numUpDownLTdelay.Value));
                    ckBxLTThermMem.Checked = (_inSettings.LTThermMem == 1);
                }

                // ST
                ckBxSTON.Checked = (_inSettings.STEnabled == 1);
                // ST values are loaded when the ST checkbox is enabled or instantaneous is off;
                // ckBxSTON_CheckedChanged and ckBxInstON_CheckedChanged tie each checkbox's
                // Enabled state to the other's Checked state.
                if (ckBxSTON.Enabled || !ckBxInstON.Checked)        // if one is disabled, the other is, too
                    if (ckBxSTON.Checked)
                    {
                        Ranges.SetNumUpDown(numUpDownSTpickup, (decimal)_inSettings.STPickup);
                        _logWriter.log(string.Format("ST Pickup: {0}", numUpDownSTpickup.Value));
                        // The delay is stored in hundredths and matched by exact text, so 30 looks
                        // for "0.30"; no match leaves no selection, and CollectSettings then uses
                        // the first item.
                        cBoxSTdelay.SelectedIndex = cBoxSTdelay.FindStringExact((Convert.ToSingle(_inSettings.STDelay) / 100).ToString("F2"));
                        _logWriter.log(string.Format("ST Delay: {0}", cBoxSTdelay.SelectedItem));
                        ckBxSTI2T.Checked = (_inSettings.STI2T != 0);
                    }

                // GF
                cBoxGFType.SelectedIndex = cBoxGFType.Enabled ? _inSettings.GFType : -1;
                _logWriter.log(string.Format("Display GF Type: {0}", cBoxGFType.SelectedItem));
                // GF Pickup and Slope
                if (cBoxGFType.SelectedIndex > 0)
                {
                    // NumericUpDown.Value throws ArgumentOutOfRangeException when the stored
                    // pickup lies outside the spinner's range; the catch below reports it.
                    numUpDownGFpickup.Value = (uint)(numUpDownGFpickup.Enabled ? _inSettings.GFPickup : 0);
                    _logWriter.log(string.Format("GF Pickup: {0}", numUpDownGFpickup.Value));
                    cBoxGFdelay.SelectedIndex = cBoxGFdelay.Enabled ? cBoxGFdelay.FindStringExact((Convert.ToSingle(_inSettings.GFDelay) / 100).ToString("F2")) : -1;
                    _logWriter.log(string.Format("GF Delay: {0}", cBoxGFdelay.SelectedItem));
                    ckBxGFI2T.Checked = (_inSettings.GFI2T != 0);
                    _logWriter.log(string.Format("GF I2T: {0}", ckBxGFI2T.Checked));
                }
                // The stored QT GF type is an index into Ranges.GF_TYPE_NAME and is mapped to this
                // combo's own index by name; a name missing from the combo gives −1.
                cBoxQTGFType.SelectedIndex = cBoxQTGFType.Enabled ? cBoxQTGFType.Items.IndexOf(Ranges.GF_TYPE_NAME[_inSettings.GFQTType]) : - 1;
                _logWriter.log(string.Format("Display QT GF Type: {0}", cBoxQTGFType.SelectedItem));
                if (cBoxQTGFType.SelectedIndex > 0)
                {
                    numUpDownQTGFpickup.Value = (uint)(numUpDownQTGFpickup.Enabled ? _inSettings.GFQTPickup : 0);
                    _logWriter.log(string.Format("QT GF Pickup: {0}", numUpDownQTGFpickup.Value));
                 }

                // Instantaneous
                ckBxInstON.Checked = (_inSettings.InstantEnabled == 1);
                // Same guard as for ST, with the roles of the two checkboxes swapped.
                if (ckBxInstON.Enabled || !ckBxSTON.Checked)        // if one is disabled, the other is, too
                    if (ckBxInstON.Checked)
                    { 
                        numUpDownInstPickup.Value = (uint)(ckBxInstON.Checked ? _inSettings.InstantPickup : 0);
                        // Re-applies the spinner's limits to the value just written.
                        Ranges.SetNumUpDown(numUpDownInstPickup);
                        _logWriter.log(string.Format("Inst Pickup: {0}", numUpDownInstPickup.Value));
                    }

                // Quick-Trip Instantaneous
                if (numUpDownQTInst.Enabled)
                {
                    numUpDownQTInst.Value = _inSettings.QTInstPickup;
                    _logWriter.log(string.Format("QT Inst Pickup: {0}", numUpDownQTInst.Value));
                }

                // UB
                ckBxUBON.Checked = (_inSettings.UBPickup > 0);
                if (ckBxUBON.Checked)
                {
                    numUpDownUBpickup.Value = _inSettings.UBPickup;
                    Ranges.SetNumUpDown(numUpDownUBpickup);
                    _logWriter.log(string.Format("UB Pickup: {0}", numUpDownUBpickup.Value));
                    numUpDownUBdelay.Value = _inSettings.UBDelay;
                    Ranges.SetNumUpDown(numUpDownUBdelay);
                    _logWriter.log(string.Format("UB Delay: {0}", numUpDownUBdelay.Value));
                }

                // Settings are not changed since they match the breaker
                IndicateSettingsChanged(false);

                // If in Modbus mode, disable all but LT Memory
                if (_connection == CommIntf.CONNECTION.USB_MODBUS || _connection == CommIntf.CONNECTION.NET_MODBUS)
                    Settings.SetReadOnly(grpTrip, true);

            }
            catch (Exception e)
            {
                InternalError(e);
            }

            _logWriter.log(string.Format("Display Settings End"));
        }
        public void EnableVoltageGrps(bool enable, SwVer rev = null)
        {
            // AC-PRO-Up lacks voltage readings
        }

    // Parse and Load an XML settings file
    public bool ParseSettings(string settingsFile, string snTU)
        {
            // An empty name loads the built-in defaults, skipping the hash and revision checks.
            // Otherwise the file is loaded, its hash checked and its four-part firmware revision
            // parsed. It is refused while connected to a unit with a different major version.
            // System settings load first, then device settings, then the optional Modbus and
            // network sections. Returns true only when every step completes; any exception goes to
            // ShowError and gives false.
            bool rtnValue = false;

            try
            {
                XDocument xmlDoc;
                XElement xmlRoot;

                if (settingsFile.Length != 0)
                {
                    _logWriter.log(string.Format("Parse Settings From File \"{0}\"",settingsFile));

                    xmlDoc = XDocument.Load(settingsFile);
                    // Element returns null when the root has another name, which the check below
                    // turns into an error.
                    xmlRoot = xmlDoc.Element(UNIT_NAME);
                    SettingsSource = DATA_SOURCE.DATA_FILE;
                    _logWriter.log(xmlDoc.ToString().Replace("\r\n", string.Empty).Replace(" ", string.Empty));
                }
                else
                {
                    xmlDoc = new XDocument(Settings.DEFAULT_SETTINGS);
                    // The built-in defaults use a different root element name from UNIT_NAME, so
                    // they are looked up under their own name.
                    xmlRoot = xmlDoc.Element("AC-PRO-II");
                }

                if (xmlRoot == null)
                    throw new Exception("Invalid Settings File (Root)");

                XElement sysSettings = xmlRoot.Element("SystemSettings");
                if (sysSettings == null)
                    throw new Exception("Invalid Settings File (System Settings)");

                XElement devSettings = xmlRoot.Element("Settings");
                if (devSettings == null)
                    throw new Exception("Invalid Settings File (Device Settings)");

                // Use the form  settings if file version not available
                SwVer rev = FrmRev;

                // The hash is checked before any values are read, so a file that fails the check
                // changes no settings.
                if (settingsFile.Length != 0)
                {
                    // throws if invalid
                    Settings.CheckHash(xmlDoc, UNIT_NAME);

                    // Version of Trip Unit that sent Settings
                    string str = xmlRoot.Element("FirmwareRevision").Value;
                    if (str != null && str.Length > 0)
                    {
                        string[] tokens = str.Split('.');
                        rev = new SwVer((byte)Convert.ToByte(tokens[0]), (byte)Convert.ToByte(tokens[1]), (byte)Convert.ToByte(tokens[2]), (byte)Convert.ToByte(tokens[3]));
                        // Only the major number has to match; a file from another minor release of
                        // the same major version loads normally.
                        if (FrmRev != null && rev.Major != FrmRev.Major)
                        {
                            // When connected, the method returns before any settings are replaced;
                            // when offline, the file's revision is adopted through UpdateStatus,
                            // which also shows the compatibility warning.
                            if (_connection != CommIntf.CONNECTION.NONE)
                            {
                                MessageBox.Show($"The Settings have been saved from the unit with firmware version {rev}.\nThe Settings cannot be opened while connected to the trip unit running firmware {FrmRev}.\nThe Settings can still be opened, viewed, saved, and printed when not connected to this trip unit.", "InfoPro-AC",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return rtnValue;  // false
                            }
                            else
                                UpdateStatus(_connection, rev);
                        }
                        FrmRev = rev;
                    }
                    else
                        throw new Exception("Invalid Settings File (Firmware Revision)");


                    // Kept for the trip history print header, which uses these values when the
                    // history itself came from a file.
                    _brkName = xmlRoot.Element("BreakerName").Value;
                    _frmRevTU = xmlRoot.Element("FirmwareRevision").Value;
                    _serialNumberTU = xmlRoot.Element("SerialNumber").Value;
                    // Modify system affordances
                    EnableSettingsGrps(true);

                }
                // If error while loading firmware, save off current ChangeSource setting and restore below to indicate "Firmware version not supported"
                byte changeSource = _sysSettings.ChangeSource;

                // Load settings if compatible firmware
                _sysSettings = LoadSysSettings(sysSettings, rev, ShowError);
                // LoadSysSettings does not set ChangeSource, so the value saved just before
                // loading is put back.
                _sysSettings.ChangeSource = changeSource;

                // System settings are shown first so the pickup ranges reflect the new CT rating
                // before device values are written into them.
                DisplaySysSettings(settingsFile);
                _inSettings = LoadDevSettings(devSettings, rev, ShowError);
                DisplaySettings(settingsFile, _inSettings);


                // Look for optional settings
                XElement modbusSettings = xmlRoot.Element("ModbusSettings");
                if (modbusSettings != null)
                    _modbusConfig = LoadModbusSettings(modbusSettings, rev, ShowError);

                XElement networkConfig = xmlRoot.Element("NetworkConfig");
                if (networkConfig != null)
                    _networkConfig = Settings.LoadNetworkSettings(networkConfig, rev, ShowError);

                // Update controls that rely on downloaded settings (file manifest)
                if (settingsFile.Length != 0)
                {
                    // Only a named file counts as a change against the unit; loading defaults
                    // keeps the unchanged state that DisplaySettings just reported.
                    IndicateSettingsChanged(true);
                    _logWriter.log("Parse Settings End");
                }

                rtnValue = true;
            }
            catch (Exception e)
            {
                ShowError(e);
            }
            return (rtnValue);
        }

        // The client will pass null as the ShowMsgDeleg when GetElementValue() runs during a trip unit synchronization
        public static SystemSettings LoadSysSettings(XElement sysSettings, SwVer rev, Settings.ShowMsgDeleg func)  // param called by ref
        {
            // Reads five values with Settings.GetElementValue and narrows each to its field's
            // type. CTAutoPolarity is read with a null delegate, so a problem with that element is
            // not reported through func.
            return (new SystemSettings
            {
                CTRating = (ushort)Settings.GetElementValue(sysSettings, "CTRating", func),
                CTSecondary = (ushort)Settings.GetElementValue(sysSettings, "CTSecondary", func),
                CTNeutralSec = (ushort)Settings.GetElementValue(sysSettings, "CTNeutralSec", func),
                Frequency = (byte)Settings.GetElementValue(sysSettings, "Frequency", func),
                CTAutoPolarity = (byte)Settings.GetElementValue(sysSettings, "CTAutoPolarity", null)
            });
        }

        // The client will pass null as the ShowMsgDeleg when GetElementValue() runs during a trip unit synchronization
        public static DeviceSettings LoadDevSettings(XElement devSettings, SwVer rev, Settings.ShowMsgDeleg func)  // param called by ref
        {
            // The element names match those SaveDevSettings writes. Values stay in device units:
            // LT pickup and delay in tenths, ST and GF delays in hundredths.
            return (new DeviceSettings
            {
                // LT
                LTEnabled = (byte)Settings.GetElementValue(devSettings, "LTEnabled", func),
                LTPickup = (uint)Settings.GetElementValue(devSettings, "LTPickup", func),
                LTDelay = (ushort)Settings.GetElementValue(devSettings, "LTDelay", func),
                LTThermMem = (byte)Settings.GetElementValue(devSettings, "LTThermMem", func),
                // ST
                STEnabled = (byte)Settings.GetElementValue(devSettings, "STEnabled", func),
                STPickup = (uint)Settings.GetElementValue(devSettings, "STPickup", func),
                STDelay = (ushort)Settings.GetElementValue(devSettings, "STDelay", func),
                STI2T = (byte)Settings.GetElementValue(devSettings, "STI2T", func),
                // GF
                GFType = (byte)Settings.GetElementValue(devSettings, "GFType", func),
                GFPickup = (uint)Settings.GetElementValue(devSettings, "GFPickup", func),
                GFDelay = (ushort)Settings.GetElementValue(devSettings, "GFDelay", func),
                GFI2T = (byte)Settings.GetElementValue(devSettings, "GFI2T", func),
                GFQTType = (byte)Settings.GetElementValue(devSettings, "GFQTType", func),
                GFQTPickup = (uint)Settings.GetElementValue(devSettings, "GFQTPickup", func),
                // QT-I
                QTInstPickup = (uint)Settings.GetElementValue(devSettings, "QTInstPickup", func),
                // Instantaneous
                InstantEnabled = (byte)Settings.GetElementValue(devSettings, "InstantEnabled", func),
                InstantPickup = (uint)Settings.GetElementValue(devSettings, "InstantPickup", func),
                // UB
                UBPickup = (ushort)Settings.GetElementValue(devSettings, "UBPickup", func),
                UBDelay = (byte)Settings.GetElementValue(devSettings, "UBDelay", func)
            });
        }

        // The client will pass null as the ShowMsgDeleg when GetElementValue() runs during a trip unit synchronization
        static public RS485Configuration LoadModbusSettings(XElement modbusSettings, SwVer rev, Settings.ShowMsgDeleg func)
        {
            // The XML names ModbusEnabled and ModbusReplyDelay map to the Enabled and ReplyDelay
            // fields, matching what SaveModbusSettings writes.
            return (new RS485Configuration
            {
                Enabled = (byte)Settings.GetElementValue(modbusSettings, "ModbusEnabled", func),
                RS485Addr = (byte)Settings.GetElementValue(modbusSettings, "RS485Addr", func),
                RS485BaudRate = (byte)Settings.GetElementValue(modbusSettings, "RS485BaudRate", func),
                RS485Parity = (byte)Settings.GetElementValue(modbusSettings, "RS485Parity", func),
                ReplyDelay = (byte)Settings.GetElementValue(modbusSettings, "ModbusReplyDelay", func)
            });
        }

        // save configuration as file
        public XDocument SaveSettings(Stream st, string brkr, string revTU, string revLD, string snTU, string snLD)
        {
            // Builds a document with empty section elements first, because each static Save*
            // method finds its section under the root and adds children to it. The hash is added
            // last, after all content. The document is written to st, and the settings are then
            // reported unchanged. Returns null only if building the skeleton or CollectSettings
            // fails; other failures go to ShowError.
            XDocument xmlDoc = null;

            try
            {
                // Populate _outSettings
                _outSettings = CollectSettings();

                xmlDoc = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XComment("Northfield Switchgear Inc."),
                    new XElement(UNIT_NAME,
                        new XElement("DateTime", DateTime.Now.ToString()),
                        new XElement("InfoProRevision", Assembly.GetEntryAssembly().GetName().Version),
                        new XElement("FirmwareRevision", revTU),
                        new XElement("SerialNumber", snTU),
                        new XElement("BreakerName", brkr),
                        new XElement("SystemSettings"),
                        new XElement("Settings"),
                        new XElement("ModbusSettings"),
                        new XElement("Personality"),
                        new XElement("Hash", "")
                    )
                );

                // Writes the current system settings object; unlike the device section, these
                // values are not read back from the controls.
                SaveSysSettings(xmlDoc, _sysSettings, FrmRev);
                SaveDevSettings(xmlDoc, _outSettings, FrmRev);
                SaveModbusSettings(xmlDoc, _modbusConfig, FrmRev);
                SavePersonality(xmlDoc, _personality, FrmRev);

                // Any change to the document after this point would make Settings.CheckHash reject
                // the file when it is reopened.
                Settings.AddHash(xmlDoc, UNIT_NAME);

                _logWriter.log(xmlDoc.ToString().Replace("\r\n", string.Empty).Replace(" ", string.Empty));


                // Saves into the caller's stream, which stays open.
                xmlDoc.Save(st);

                // give user visual indication that the save was successful
                IndicateSettingsChanged(false);
            }
            catch (Exception e)
            {
                ShowError(e);
            }

            return (xmlDoc);
        }

        /// <summary>
        /// Writes the five system values under names that LoadSysSettings reads back.
        /// </summary>
        public static void SaveSysSettings(XDocument doc, SystemSettings settings, SwVer rev)
        {
            doc.Root.Element("SystemSettings").Add(
                new XElement("CTRating", settings.CTRating),
                new XElement("CTSecondary", settings.CTSecondary),
                new XElement("CTNeutralSec", settings.CTNeutralSec),
                new XElement("Frequency", settings.Frequency),
                new XElement("CTAutoPolarity", settings.CTAutoPolarity)
            );
        }

        /// <summary>
        /// Writes device values in their stored units under the same names LoadDevSettings reads.
        /// </summary>
        public static void SaveDevSettings(XDocument doc, DeviceSettings settings, SwVer rev)
        {
            doc.Root.Element("Settings").Add(
                new XElement("LTEnabled", settings.LTEnabled),
                new XElement("LTPickup", settings.LTPickup),
                new XElement("LTDelay", settings.LTDelay),
                new XElement("LTThermMem", settings.LTThermMem),
                new XElement("STEnabled", settings.STEnabled),
                new XElement("STPickup", settings.STPickup),
                new XElement("STDelay", settings.STDelay),
                new XElement("STI2T", settings.STI2T),
                new XElement("GFType", settings.GFType),
                new XElement("GFPickup", settings.GFPickup),
                new XElement("GFDelay", settings.GFDelay),
                new XElement("GFI2T", settings.GFI2T),
                new XElement("GFQTType", settings.GFQTType),
                new XElement("GFQTPickup", settings.GFQTPickup),
                new XElement("InstantEnabled", settings.InstantEnabled),
                new XElement("InstantPickup", settings.InstantPickup),
                new XElement("QTInstPickup", settings.QTInstPickup),
                new XElement("UBPickup", settings.UBPickup),
                new XElement("UBDelay", settings.UBDelay)
            );
        }

        /// <summary>
        /// Writes each personality flag under its own element name.
        /// </summary>
        public static void SavePersonality(XDocument doc, Personality pers, SwVer rev)
        {
            doc.Root.Element("Personality").Add(
                new XElement("LTOFFEnabled", pers.LTOFFEnabled),
                new XElement("LTPickup120", pers.LTpickup120),
                new XElement("LTDelay50", pers.LTdelay50),
                new XElement("InstOverride", pers.InstOverride),
                new XElement("InstClose", pers.InstClose),
                new XElement("InstBlock", pers.InstBlock),
                new XElement("ZoneSelect", pers.ZoneSelect),
                new XElement("OnlyGF", pers.OnlyGF),
                new XElement("BackfedVDM", pers.BackfedVDM)
            );
        }

        /// <summary>
        /// Uses the same element names LoadModbusSettings expects.
        /// </summary>
        public static void SaveModbusSettings(XDocument doc, RS485Configuration modbus, SwVer rev)
        {
            doc.Root.Element("ModbusSettings").Add(
                new XElement("ModbusEnabled", modbus.Enabled),
                new XElement("RS485Addr", modbus.RS485Addr),
                new XElement("RS485BaudRate", modbus.RS485BaudRate),
                new XElement("RS485Parity", modbus.RS485Parity),
                new XElement("ModbusReplyDelay", modbus.ReplyDelay)
            );
        }

        // method that arranges the formatting and writing of part of the printed page
        public void PrintSettingsPage(PrintPageEventArgs e, ushort page, string fileName, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            // Prints a single page. Values come from CollectSettings, so the printout matches the
            // controls rather than the last loaded settings. Every printed value starts at the
            // same x, dx: the left margin, plus the width of the longest label, plus four tab
            // widths. Each section is a gap, a heading, a rule line, then rows that start half a
            // step below the rule.
            try
            {
                _logWriter.log(string.Format("Print Settings Page {0}", page));

                Font f = new Font("Arial", 10, FontStyle.Regular);
                Pen p = new Pen(Color.Black, 1);

                Graphics gr = e.Graphics;

                float x = e.MarginBounds.X;
                float y = e.MarginBounds.Y;
                // The line pitch is 1.25 times the font height, measured on this page's Graphics.
                float dy = f.GetHeight(gr) * 1.25f;

                var indent = gr.MeasureString("\t", f);
                // The widest label sets the value column, so every value lines up to its right.
                var valuePrefix = "Quick-Trip Instantaneous Pickup:";       // longest pair
                var labelSize = gr.MeasureString(valuePrefix, f);
                float dx = x + (indent.Width * 2) + labelSize.Width + (indent.Width * 2);

                string hdr = "Settings Report";

                PrintHeader(e, f, hdr, fileName, null, snTU, null, null, null, ref x, ref y);

                // Refreshes _outSettings from the controls, so the printout reflects unsaved edits
                // as well.
                _outSettings = CollectSettings();
                bool enabled;

                // Only page 1 has content; any other page number prints only the footer and ends
                // the job.
                if (page == 1)      // First page
                {
                    string ln;
                    x += indent.Width;

                    y += dy;

                    ln = "System Settings";
                    gr.DrawString(ln, f, Brushes.Black, x, y += dy);
                    y += dy;
                    gr.DrawLine(p, x, y, x + e.MarginBounds.Width, y);
                    x += indent.Width;
                    PrintLine(e, f, "CT Rating:", x, _sysSettings.CTRating.ToString() + " A", dx, y += dy / 2);
                    PrintLine(e, f, "CT Secondary:", x, ((decimal)_sysSettings.CTSecondary/100).ToString("F2") + " A", dx, y += dy);
                    PrintLine(e, f, "Neutral CT Secondary:", x, ((decimal)_sysSettings.CTNeutralSec/100).ToString("F2") + " A", dx, y += dy);
                    PrintLine(e, f, "CT Auto-polarity Correction:", x, (_sysSettings.CTAutoPolarity != 0) ? "ON" : "OFF",  dx, y += dy);

                    x -= indent.Width;
                    y += dy;
                    ln = "Protection Settings";
                    gr.DrawString(ln, f, Brushes.Black, x, y += dy);
                    y += dy;
                    gr.DrawLine(p, x, y, x + e.MarginBounds.Width, y);
                    x += indent.Width;
                    enabled = _outSettings.LTEnabled != 0;
                    PrintLine(e, f, "Long Time Function:", x, Settings.EnDis(enabled), dx, y += dy / 2);
                    // Pickup and delay are stored in tenths, so 1234 prints as "123.4 A".
                    PrintLine(e, f, "Long Time Pickup:", x, enabled ? ((decimal)_outSettings.LTPickup / 10).ToString("F1") + " A" : "", dx, y += dy);
                    PrintLine(e, f, "Long Time Delay:", x, enabled ? ((decimal)_outSettings.LTDelay / 10).ToString("F1") + " Sec" : "", dx, y += dy);
                    PrintLine(e, f, "Thermal Memory:", x, enabled ? Settings.EnDis(_outSettings.LTThermMem != 0) : "", dx, y += dy);
                    enabled = _outSettings.STEnabled != 0;
                    PrintLine(e, f, "Short Time Function:", x, Settings.EnDis(enabled), dx, y += dy);
                    PrintLine(e, f, "Short Time Pickup:", x, enabled ? _outSettings.STPickup.ToString() + " A" : "", dx, y += dy);
                    // Delays are stored in hundredths, so 30 prints as "0.30 Sec".
                    PrintLine(e, f, "Short Time Delay:", x, enabled ? ((float)_outSettings.STDelay/100).ToString("F2") + " Sec" : "", dx, y += dy);
                    PrintLine(e, f, "Short Time I2T:", x, enabled ? Settings.EnDis(_outSettings.STI2T != 0) : "", dx, y += dy);
                    enabled = _outSettings.InstantEnabled != 0;
                    PrintLine(e, f, "Instantaneous Function:", x, Settings.EnDis(enabled), dx, y += dy);
                    PrintLine(e, f, "Instantaneous Pickup:", x, enabled ? _outSettings.InstantPickup.ToString() + " A" : "", dx, y += dy);
                    PrintLine(e, f, "Quick-Trip Instantaneous Pickup:", x, _outSettings.QTInstPickup.ToString() + " A", dx, y += dy);
                    enabled = _outSettings.GFType != 0;
                    // The type name is always printed, even when the stored type 0 disables the
                    // rows below it.
                    PrintLine(e, f, "Ground Fault Type:", x, Ranges.GF_TYPE_NAME[_outSettings.GFType], dx, y += dy);
                    PrintLine(e, f, "Ground Fault Pickup:", x, enabled ? _outSettings.GFPickup.ToString() + " A" : ""  , dx, y += dy);
                    PrintLine(e, f, "Ground Fault Delay:", x, enabled ? ((float)_outSettings.GFDelay/100).ToString("F2") + " Sec" : "" , dx, y += dy);
                    PrintLine(e, f, "Ground Fault I2T:", x, enabled ? Settings.EnDis(_outSettings.GFI2T != 0) : "", dx, y += dy);
                    enabled = _outSettings.GFQTType != 0;
                    PrintLine(e, f, "Quick-Trip Ground Fault Type:", x, Ranges.GF_TYPE_NAME[_outSettings.GFQTType] , dx, y += dy);
                    PrintLine(e, f, "Quick-Trip Ground Fault Pickup:", x, enabled ? _outSettings.GFQTPickup.ToString() + " A" : "", dx, y += dy);
                    enabled = _outSettings.UBPickup != 0;
                    PrintLine(e, f, "Unbalanced Function:", x, Settings.EnDis(enabled), dx, y += dy);
                    PrintLine(e, f, "Unbalanced Pickup:", x, enabled ? _outSettings.UBPickup.ToString() + " %" : "", dx, y += dy);
                    PrintLine(e, f, "Unbalanced Delay:", x, enabled ? _outSettings.UBDelay.ToString() + " Sec" : "", dx, y += dy);

                    x -= indent.Width;
                    y += dy;
                    ln = $"{"Modbus Configuration"}";
                    gr.DrawString(ln, f, Brushes.Black, x, y += dy);
                    y += dy;
                    gr.DrawLine(p, x, y, x + e.MarginBounds.Width, y);
                    x += indent.Width;
                    PrintLine(e, f, "Address:", x, _modbusConfig.RS485Addr.ToString(), dx, y += dy);
                    PrintLine(e, f, "Reply Delay:", x, _modbusConfig.ReplyDelay.ToString(), dx, y += dy);

                    // HasMorePages is false on every path, so the job is a single page.
                    e.HasMorePages = false;
                }
                else
                    e.HasMorePages = false;

                // Passes 1 as the page count for the footer.
                PrintFooter(e, f, page, 1);

                // Font and pen are disposed here, but not when an exception above jumps to the
                // catch.
                f.Dispose();
                p.Dispose();
            }
            catch (Exception ex) { ShowError(ex); }
        }

        // convert trip history summary to list
        private string[,] PrintTripHistoryCounts()
        {
            // Builds a fixed table of eleven trip types plus a header row, in the order listed.
            // Counts default to "0" and are replaced by any descriptor with the same type and a
            // nonzero counter. Returns null when an exception occurs.
            string[,] list = null;
            try
            {
                _logWriter.log(string.Format("Print Trip History Counts"));

                var tripTypes = new Tuple<TRIP_TYPE, string>[]
                {
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_LT,        "Long Time (LT)"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_ST,        "Short Time (ST)"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_INST,      "Instantaneous (I)"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_I_OVRD,    "Instantaneous Override (I-OVRD)"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_I_CLOSE,   "Instantaneous on Close (I-CLOS)"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_GF,        "Ground Fault (GF)"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_UB,        "Unbalanced (UB)"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_INST_QT,   "QUICK-TRIP Instantaneous (QT-I)"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_GF_QT,     "QUICK-TRIP Ground Fault (QT-GF)"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_SAFETY,    "SAFE-T"),
                    new Tuple<TRIP_TYPE, string>(TRIP_TYPE.TRIP_TYPE_FORCED,    "Forced Trips (Forced)")
                };

                // One extra row holds the "Trip Type" / "Count" header.
                list = new string[tripTypes.Length + 1, 2];
                list[0, 0] = "Trip Type";
                list[0, 1] = "Count";

                TripDescriptor[] tripDescs = GetTripDescriptors(_tripHistory);

                for (int index = 0; index < tripTypes.Length; index++)
                {
                    list[index + 1, 0] = tripTypes[index].Item2;
                    list[index + 1, 1] = "0";
                    foreach (var tripType in tripDescs)
                        if (tripType.TripType == tripTypes[index].Item1 && tripType.Counter > 0)
                            list[index + 1, 1] = ((uint)tripType.Counter).ToString();
                }
            }
            catch (Exception ex) { ShowError(ex); }

            return (list);
        }

        // convert trip history stored events (trip list grid) to list
        private string[,] PrintTripHistoryGrid()
        {
            // Builds a grid with a header row of trip numbers 1 to 8 and one labelled row for each
            // entry in tripEventTypes. Each trip fills one column. The second tuple value is the
            // data-row index; the −1 on "Current (RMS)" keeps that row as a blank heading. Returns
            // null if an exception occurs.
            string[,] list = null;

            try
            {
                _logWriter.log(string.Format("Print Trip History Grid"));
                var tripEventTypes = new Tuple<string, int>[]
                {
                    new Tuple<string, int>("Trip Type",        0),
                    new Tuple<string, int>("Trip Date",        1),
                    new Tuple<string, int>("Trip Time",        2),
                    new Tuple<string, int>("Reversed CT",      3),
                    new Tuple<string, int>("Current (RMS)",    -1),
                    new Tuple<string, int>("       Phase A",   5),
                    new Tuple<string, int>("       Phase B",   6),
                    new Tuple<string, int>("       Phase C",   7),
                    new Tuple<string, int>("       Neutral",   8),
                    new Tuple<string, int>("       Ground Fault", 9),
                    new Tuple<string, int>("       Unbalance", 10)
                };

                string[] tripNumbers = 
                {
                    "Trip Number",
                    "1","2","3","4","5", "6", "7", "8"
                };

                // Twelve rows (header plus eleven labels) by nine columns (label column plus eight
                // trips).
                list = new string[tripEventTypes.Length + 1, tripNumbers.Length]; ;    // rows and col

                for (int column = 0; column < tripNumbers.Length; column++)
                    list[0, column] = tripNumbers[column];

                for (int row = 0; row < tripEventTypes.Length; row++)
                {
                    list[row + 1, 0] = tripEventTypes[row].Item1;
                    for (int column = 1; column < tripNumbers.Length; column++)
                        list[row + 1, column] = "";
                }

                TripHist tripHist = _tripHistory;

                if (tripHist.NumBufs > 0)
                {
                    int i = 0;
                    // Collects the non-negative row indices in order, giving 0,1,2,3,5,6,7,8,9,10;
                    // list row rows[i]+1 therefore skips list row 5, the "Current (RMS)" heading.
                    int[] rows = new int[tripEventTypes.Length];    // Row Index of TripEvents
                    foreach (var tripEvent in tripEventTypes)
                        if (tripEvent.Item2 >= 0)
                            rows[i++] = tripEvent.Item2;


                    // Trip Buffers - State from when timestamped
                    for (int index = 0; index < numUpDnTripNumber.Maximum; ++index)
                        PrintTripEvent(ref list, tripHist, rows, index);
                }
            }
            catch (Exception ex) { ShowError(ex); }

            return list;
        }

        // Prints one trip per column
        private void PrintTripEvent(ref string[,] list, TripHist tripHist, int[] rows, int tripIndex)
        {
            // Writes one trip into its column, in the order of the rows array: type, date, time,
            // reversed CT, the three phase currents, neutral, ground fault and unbalance.
            // Exceptions go to ShowError, leaving the cells written so far.
            try
            {
                _logWriter.log(string.Format("Print Trip Event {0}", tripIndex));
                TRIP_TYPE type = (TRIP_TYPE)(tripHist.TripBuf[tripIndex].TripType);
                string tripType = "";

                // Determine Trip Type
                foreach (var tripDesc in GetTripDescriptors(tripHist))
                    if (tripDesc.TripType == type)
                        tripType = tripDesc.ShortName;

                int i = 0;  // row
                // Column = Maximum − tripIndex − 1, plus one for the label column. With a Maximum
                // of 3, index 0 lands under "3" and index 2 under "1", matching the spinner's
                // numbering.
                int col = (int)numUpDnTripNumber.Maximum - tripIndex - 1;   // column

                // Trip Type
                list[rows[i++] + 1, col + 1] = tripType;

                // Trip Date/Time
                var time = tripHist.TripBuf[tripIndex].Time;
                var date = TimeDate.ToDateTime(time);

                // A year of zero marks an unset timestamp, so date and time cells stay empty in
                // that case.
                list[rows[i++] + 1, col + 1] = (time.Year > 0) ? date.ToString("MMM dd, yy") : "";  // Protect against bogus TD
                list[rows[i++] + 1, col + 1] = (time.Year > 0) ? $"{time.Hour:D2}:{time.Minute:D2}:{time.Second:D2}" : "";             // Protect against bogus TD

                // Reverse CT?
                list[rows[i++] + 1, col + 1] = ((tripHist.TripBuf[tripIndex].TripStatus & TRIP_REV_CT) != 0) ? "Yes" : "No";

                // Same threshold as DisplayTripData: one tenth of the stored CT rating, below or
                // at which neutral and ground currents are left blank.
                uint ctRating = tripHist.TripBuf[tripIndex].CTRating / 10;
                list[rows[i++] + 1, col + 1] = TripHistory.GetPhaseCurrentText(tripHist.TripBuf[tripIndex].TripStatus, TripHistory.PHASE.A, tripHist.TripBuf[tripIndex].Ia, ctRating, false);
                list[rows[i++] + 1, col + 1] = TripHistory.GetPhaseCurrentText(tripHist.TripBuf[tripIndex].TripStatus, TripHistory.PHASE.B, tripHist.TripBuf[tripIndex].Ib, ctRating, false);
                list[rows[i++] + 1, col + 1] = TripHistory.GetPhaseCurrentText(tripHist.TripBuf[tripIndex].TripStatus, TripHistory.PHASE.C, tripHist.TripBuf[tripIndex].Ic, ctRating, false);
                list[rows[i++] + 1, col + 1] = tripHist.TripBuf[tripIndex].In > ctRating ? tripHist.TripBuf[tripIndex].In.ToString() : "";
                list[rows[i++] + 1, col + 1] = tripHist.TripBuf[tripIndex].Ig > ctRating ? tripHist.TripBuf[tripIndex].Ig.ToString() : "";
                list[rows[i++] + 1, col + 1] = tripHist.TripBuf[tripIndex].Unbalance.ToString();
            }
            catch (Exception ex) { ShowError(ex); }
        }

        // method that arranges the formatting and writing of part of the printed page
        public void PrintTripHistoryPage(PrintPageEventArgs e, ushort page, string fileName, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            // Prints two pages: page 1 holds the per-type counts and page 2 the per-trip grid.
            // HasMorePages is set only after page 1. The header uses the caller's breaker and unit
            // data, unless the history came from a file, in which case the values captured by
            // ParseSettings are used.
            Font f = new Font("Arial", 10, FontStyle.Regular);

            // Get the margins of the page
            float x = e.MarginBounds.X;
            float y = e.MarginBounds.Y;
            float dy = f.GetHeight(e.Graphics) * 1.25f;

            // Clears the printable area to white before drawing.
            e.Graphics.FillRectangle(Brushes.White, e.MarginBounds);

            // Print Header
            if (TripHistorySource != DATA_SOURCE.DATA_FILE)
                PrintHeader(e, f, "Trip History Report", fileName, brkName, snTU, snLD, revTU, revLD, ref x, ref y);
            else
                PrintHeader(e, f, "Trip History Report", fileName, _brkName, _serialNumberTU, null, _frmRevTU, null, ref x, ref y);

            // Trip History
            string[,] list = page == 1 ? PrintTripHistoryCounts() : PrintTripHistoryGrid();
            // Leaves two line steps between the header and the table.
            y += (2 * dy);
            ListPrinter.PrintList(e, f, list, ref x, ref y);

            // Footer
            PrintFooter(e, f, page, 2);    // ignore ret val since we know how many pags we have based on if the trip history list was empty
            // The font is disposed only on the normal path.
            f.Dispose();

            e.HasMorePages = (page == 1);
        }

        // Local functions

        // Populate the various pickup and delay dropdown controls
        private void PopulateControls()
        {
            // The order matters: LT pickup comes before ST, Inst and QT-Inst, because their ranges
            // read the LT pickup value. The GF type list is built before GF pickup, delay and
            // slope, which depend on its selection, and the QT GF list is built from the GF list.
            PopulateLTpickup();
            PopulateLTdelay();
            PopulateInstPickup();
            PopulateQTInstPickup();
            PopulateSTpickup();
            PopulateSTdelay();
            PopulateUBpickup();
            PopulateUBdelay();
            PopulateGroundFault();
            PopulateGFpickup();
            PopulateGFdelay();
            PopulateGFslope();
            PopulateQTGroundFault();
            PopulateQTGFpickup();
        }

        /// <summary>
        /// LT pickup limits depend on CT rating, CT secondary and the personality's LTpickup120
        /// flag.
        /// </summary>
        private void PopulateLTpickup() => Ranges.PopulateLTpickup(numUpDownLTpickup, _sysSettings.CTRating, _sysSettings.CTSecondary, _personality.LTpickup120 != 0);

        /// <summary>
        /// The LT delay range depends on the personality's LTdelay50 flag.
        /// </summary>
        private void PopulateLTdelay() => Ranges.PopulateLTdelay(numUpDownLTdelay, _personality.LTdelay50 != 0);

        private void PopulateUBpickup() => Ranges.PopulateUBpickup(numUpDownUBpickup);

        private void PopulateUBdelay() => Ranges.PopulateUBdelay(numUpDownUBdelay);

        /// <summary>
        /// ST pickup is bounded by the LT pickup while LT is on, otherwise by the CT rating; the
        /// last argument tells Ranges whether the firmware is at least REL_3_VERSION.
        /// </summary>
        private void PopulateSTpickup() => Ranges.PopulateSTpickup(numUpDownSTpickup, _sysSettings.CTRating, ckBxLTON.Checked ? numUpDownLTpickup.Value : _sysSettings.CTRating, _personality.LTpickup120 != 0, FrmRev >= Settings.REL_3_VERSION);

        private void PopulateSTdelay() => Ranges.PopulateSTdelay(cBoxSTdelay);

        /// <summary>
        /// Instantaneous pickup depends on the LT pickup and, while ST is on, the ST pickup (0
        /// otherwise), as well as the CT rating and firmware.
        /// </summary>
        private void PopulateInstPickup() => Ranges.PopulateInstPickup(numUpDownInstPickup, _sysSettings.CTRating, ckBxLTON.Checked ? numUpDownLTpickup.Value : _sysSettings.CTRating, ckBxSTON.Checked ? numUpDownSTpickup.Value : 0, _personality.LTpickup120 != 0, FrmRev >= Settings.REL_3_VERSION);

        private void PopulateGroundFault() => Ranges.PopulateGroundFault(cBoxGFType, true);

        /// <summary>
        /// The QT GF list is built from the GF list and its current selection, so it must be
        /// rebuilt whenever the GF type changes.
        /// </summary>
        private void PopulateQTGroundFault() => Ranges.PopulateQTGroundFault(cBoxQTGFType, cBoxGFType, cBoxGFType.SelectedIndex);

        /// <summary>
        /// &amp;&amp; binds tighter than ?:, so the instantaneous pickup is passed only when the
        /// firmware is at least REL_2_VERSION and Inst is on; otherwise 0 is passed.
        /// </summary>
        private void PopulateQTInstPickup() => Ranges.PopulateQTInstPickup(numUpDownQTInst, _sysSettings.CTRating, ckBxLTON.Checked ? numUpDownLTpickup.Value : _sysSettings.CTRating, FrmRev >= Settings.REL_2_VERSION && ckBxInstON.Checked ? numUpDownInstPickup.Value : 0, _personality.LTpickup120 != 0, FrmRev >= Settings.REL_3_VERSION);

        /// <summary>
        /// The pickup is active only for a GF type index above 0; index 0 disables it.
        /// </summary>
        private void PopulateGFpickup() => Ranges.PopulateGFpickup(numUpDownGFpickup, cBoxGFType.SelectedIndex > 0, _sysSettings.CTRating, _sysSettings.CTSecondary,FrmRev >= Settings.REL_3_VERSION);

        private void PopulateGFdelay() => Ranges.PopulateGFdelay(cBoxGFdelay, cBoxGFType.SelectedIndex > 0);

        /// <summary>
        /// I²T is offered only when a GF type above index 0 is selected.
        /// </summary>
        private void PopulateGFslope() => ckBxGFI2T.Enabled = cBoxGFType.SelectedIndex > 0;

        /// <summary>
        /// Mirrors PopulateGFpickup, but keyed on the QT GF type selection.
        /// </summary>
        private void PopulateQTGFpickup() => Ranges.PopulateQTGFpickup(numUpDownQTGFpickup, cBoxQTGFType.SelectedIndex > 0, _sysSettings.CTRating, _sysSettings.CTSecondary, FrmRev >= Settings.REL_3_VERSION);

        // Event Handlers
        private void controlValueChanged(object sender, EventArgs e) => IndicateSettingsChanged(true);

        // Event Handler
        private void numUpDown_ValueChanged(object sender, EventArgs e)
        {
            // check limits
            Ranges.SetOnBoundary((NumericUpDown)sender);

            // Runs after SetOnBoundary, so the host is told of the change only after the value has
            // been placed within its limits.
            IndicateSettingsChanged(true);
        }

        /// <summary>
        /// Enables LT pickup, delay and thermal memory together with LT. Thermal memory is
        /// unchecked whenever it becomes disabled. The ST, Inst and QT-Inst ranges read the LT
        /// pickup only while LT is checked, so all three are repopulated.
        /// </summary>
        private void ckBxLTON_CheckedChanged(object sender, EventArgs e)
        {
            numUpDownLTpickup.Enabled = ckBxLTON.Checked;
            Ranges.SetNumUpDown(numUpDownLTpickup);
            numUpDownLTdelay.Enabled = ckBxLTON.Checked;
            Ranges.SetNumUpDown(numUpDownLTdelay);
            ckBxLTThermMem.Enabled = ckBxLTON.Checked;
            // Keeps thermal memory checked only while it is enabled, so a disabled LT cannot save
            // thermal memory as on.
            ckBxLTThermMem.Checked = ckBxLTThermMem.Enabled && ckBxLTThermMem.Checked;


            PopulateSTpickup();
            PopulateInstPickup();
            PopulateQTInstPickup();
            IndicateSettingsChanged(true);
        }

        /// <summary>
        /// A new LT pickup shifts the ST, Inst and QT-Inst limits in turn; any exception goes to
        /// InternalError.
        /// </summary>
        private void numUpDownLTpickup_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // check limits
                Ranges.SetOnBoundary(numUpDownLTpickup);

                _logWriter.log(string.Format("LT Pickup Changed: {0}", numUpDownLTpickup.Value));
                PopulateSTpickup();
                PopulateInstPickup();
                PopulateQTInstPickup();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex) { InternalError(ex); }
        }

        /// <summary>
        /// Enables ST pickup, delay and I²T with ST and resets the delay to its first item. It also
        /// ties the Inst checkbox's Enabled state to ST being checked, while
        /// ckBxInstON_CheckedChanged does the reverse; so once one is off, the other cannot be
        /// unchecked, and the user cannot switch both off.
        /// </summary>
        private void ckBxSTON_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("ST ON Changed: {0}", ckBxSTON.Checked));
                numUpDownSTpickup.Enabled = ckBxSTON.Checked;
                Ranges.SetNumUpDown(numUpDownSTpickup);
                // ST pickup is edited in whole amps.
                numUpDownSTpickup.DecimalPlaces = 0;
                cBoxSTdelay.Enabled = ckBxSTON.Checked;
                // Selects the first delay when enabled and the list has items; otherwise clears
                // the selection.
                cBoxSTdelay.SelectedIndex = cBoxSTdelay.Enabled && cBoxSTdelay.Items.Count > 0 ? 0 : -1;
                ckBxSTI2T.Enabled = ckBxSTON.Checked;
                if (!ckBxSTI2T.Enabled)
                    ckBxSTI2T.Checked = false;
                ckBxInstON.Enabled = ckBxSTON.Checked;
                PopulateInstPickup();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex) { InternalError(ex); }
        }

        /// <summary>
        /// The instantaneous range depends on the ST pickup, so it is rebuilt after each clamped
        /// change.
        /// </summary>
        private void numUpDownSTpickup_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // check limits
                Ranges.SetOnBoundary(numUpDownSTpickup);
                PopulateInstPickup();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex) { InternalError(ex); }
        }

        private void ckBxSTI2T_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("STI2T Changed: {0}", ckBxSTI2T.Checked));
                IndicateSettingsChanged(true);
            }
            catch (Exception ex) { InternalError(ex); }
        }

        /// <summary>
        /// Enables GF pickup, delay and I²T only for a type index above 0, resets the delay to its
        /// first item, unchecks I²T when it is disabled, then rebuilds the QT GF list from the new
        /// selection.
        /// </summary>
        private void cBoxGFType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("GF Type Changed: {0}", cBoxGFType.SelectedItem));
                numUpDownGFpickup.Enabled = cBoxGFType.Enabled && cBoxGFType.SelectedIndex > 0;
                Ranges.SetNumUpDown(numUpDownGFpickup);
                numUpDownGFpickup.DecimalPlaces = 0;
                cBoxGFdelay.Enabled = cBoxGFType.Enabled && cBoxGFType.SelectedIndex > 0;
                cBoxGFdelay.SelectedIndex = cBoxGFdelay.Enabled && cBoxGFdelay.Items.Count > 0 ? 0 : -1;
                ckBxGFI2T.Enabled = cBoxGFType.Enabled && cBoxGFType.SelectedIndex > 0;
                if (!ckBxGFI2T.Enabled)
                    ckBxGFI2T.Checked = false;
                // Rebuilding the QT GF list can change its selection and so fire
                // cBoxQTGFType_SelectedIndexChanged.
                PopulateQTGroundFault();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex) { InternalError(ex); }
        }

        /// <summary>
        /// Enables the pickup with Inst and ties ST's Enabled state to Inst being checked,
        /// mirroring ckBxSTON_CheckedChanged; the QT-Inst range uses the Inst pickup only while
        /// Inst is on, so it is rebuilt.
        /// </summary>
        private void ckBxInstON_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("Inst Changed: {0}", ckBxInstON.Checked));
                numUpDownInstPickup.Enabled = ckBxInstON.Checked;
                Ranges.SetNumUpDown(numUpDownInstPickup);
                numUpDownInstPickup.DecimalPlaces = 0;
                ckBxSTON.Enabled = ckBxInstON.Checked;
                PopulateQTInstPickup();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex) { InternalError(ex); }
        }

        /// <summary>
        /// The QT-Inst limits depend on the Inst pickup, so they are recomputed after each clamped
        /// change.
        /// </summary>
        private void numUpDownInstPickup_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // check limits
                Ranges.SetOnBoundary(numUpDownInstPickup);
                _logWriter.log(string.Format("Inst Pickup Changed: {0}", numUpDownInstPickup.Value));
                PopulateQTInstPickup();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex) { InternalError(ex); }
        }

        /// <summary>
        /// Enables the QT GF pickup only for a type index above 0 and applies its limits in whole
        /// amps.
        /// </summary>
        private void cBoxQTGFType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("QT GF Type Changed: {0}", cBoxQTGFType.SelectedItem));
                numUpDownQTGFpickup.Enabled = cBoxQTGFType.Enabled && cBoxQTGFType.SelectedIndex > 0;
                Ranges.SetNumUpDown(numUpDownQTGFpickup);
                numUpDownQTGFpickup.DecimalPlaces = 0;
                IndicateSettingsChanged(true);
            }
            catch (Exception ex) { InternalError(ex); }
        }

        /// <summary>
        /// Pickup and delay follow the checkbox only while it is itself enabled; otherwise both are
        /// disabled.
        /// </summary>
        private void ckBxUBON_CheckedChanged(object sender, EventArgs e)
        {
            numUpDownUBpickup.Enabled   = ckBxUBON.Enabled && ckBxUBON.Checked;
            Ranges.SetNumUpDown(numUpDownUBpickup);
            numUpDownUBdelay.Enabled    = ckBxUBON.Enabled && ckBxUBON.Checked;
            Ranges.SetNumUpDown(numUpDownUBdelay);
            IndicateSettingsChanged(true);
        }

        private void numUpDownUBpickup_ValueChanged(object sender, EventArgs e)
        {
            // check limits
            Ranges.SetOnBoundary(numUpDownUBpickup);
            IndicateSettingsChanged(true);
        }

        // Event Handler
        private void btnRstEnergy_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, then passes a clear-energy message to the host through
            // Command; nothing is sent on Cancel or when no handler is subscribed.
            if (MessageBox.Show("Energy counters will be reset to 0s!", "InfoPro-AC", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation)
                        == DialogResult.OK)
                if (Command != null)
                    Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SEND_MSG, new MsgClrEnergy(new MsgHdr(71, 0, 0, 0))));
        }

        // Event Handler
        private void btnRstAlarms_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, then hands a clear-relay-alarms message to the host through
            // Command as a CMD_TYPE_SEND_MSG command.
            if (MessageBox.Show("Alarms will be cleared!", "InfoPro-AC", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation)
                        == DialogResult.OK)
                if (Command != null)
                    Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SEND_MSG, new MsgClrRelAlarms(new MsgHdr(70, 0, 0, 0), 0)));
        }

        /// <summary>
        /// Converts the trip number shown into a buffer index; with a Maximum of 5, number 5 shows
        /// buffer 0 and number 1 shows buffer 4.
        /// </summary>
        private void numUpDnTripNumber_ValueChanged(object sender, EventArgs e)
        {
            DisplayTripData(Convert.ToInt32(numUpDnTripNumber.Maximum - numUpDnTripNumber.Value));
        }

        private void btnClrTripHist_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, then passes a clear-trip-history message to the host; the
            // displayed history is not cleared here.
            if (MessageBox.Show("Trip history will be completely erased!", "InfoPro-AC", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation)
                        == DialogResult.OK)
                if (Command != null)
                    Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SEND_MSG, new MsgClrTripHist(new MsgHdr(38, 0, 0, 0))));
        }
    }
}
