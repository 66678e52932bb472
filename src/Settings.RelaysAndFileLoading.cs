/*
 * Shows and reads the trip unit's relay, alarm and zone-block choices on the settings control, and
 * loads and saves settings as XML. GetAlarmDescriptors is the shared table that ties each alarm to
 * its relay-1, relay-2 and system checkboxes, its relay bit and its XML tags; ShowRelay, GetRelay,
 * ShowSystemAlarms, LoadAlarmSettings and the save path all walk it. ParseSettings reads a file,
 * or the built-in defaults when given an empty name, checks unit type and firmware major version,
 * and then fills InSettings and DispSettings through the static Load* helpers, each gated by
 * firmware revision. SaveSettings goes the other way: it builds the XML skeleton, fills each
 * section and adds a hash. FrmRev and FormMain.UnitType are shared state that decide which
 * elements and relay bits exist, so they must be set before any of these run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using MODBUS;
using static ELVOVIO.Ranges;
using System.Security.Cryptography;

namespace ELVOVIO
{
   public partial class Settings : UserControl, ISettings
    {

        #region Color Calculations

        /// <summary>
        /// Fills the three read-only neutral pickup boxes from the neutral percentage and the LT,
        /// ST and Inst pickups. Each box is blank when the percentage control or the matching
        /// pickup control is disabled.
        /// </summary>
        private void ShowNPValues()
        {
            // Neutral protection is switched off and locked when the neutral CT secondary is under
            // 50 and half the CT rating exceeds twice the LT pickup. For example, a rating of 800
            // and an LT pickup of 150 give 400 > 300, so it is disabled.
            if (DispSettings.SysSettings.CTNeutralSec < 50 && (DispSettings.SysSettings.CTRating / 2) > numUpDownLTpickup.Value * 2)
            {
                ckBxNPON.Enabled = ckBxNPON.Checked = false;
            }

            // With a neutral secondary under 50, the LT value is floored at half the CT rating.
            // For example, NPP 100, LT 600 and rating 800 give max(600, 400) = 600, rounded to a
            // step of 5 because the rating is above 225 (0.5 otherwise).
            decimal neutralPickup = DispSettings.SysSettings.CTNeutralSec >= 50 ? numUpDownNPP.Value * numUpDownLTpickup.Value / 100 : Math.Max(numUpDownNPP.Value * numUpDownLTpickup.Value / 100, 50 * DispSettings.SysSettings.CTRating / 100);
            txtNPLT.Text = numUpDownNPP.Enabled && numUpDownLTpickup.Enabled ? Ranges.RoundToStep(neutralPickup, DispSettings.SysSettings.CTRating > 225 ? 5 : .5m).ToString() : "";
            // ST and Inst values are capped at 12 times the CT rating rather than floored. For
            // example, NPP 50 and ST 4000 give 2000, under the 9600 cap for a rating of 800,
            // rounded to a step of 100 (10 when the rating is 225 or less).
            neutralPickup = Math.Min(numUpDownNPP.Value * numUpDownSTpickup.Value / 100, 12 * DispSettings.SysSettings.CTRating);
            txtNPST.Text = numUpDownNPP.Enabled && numUpDownSTpickup.Enabled ? Ranges.RoundToStep(neutralPickup, DispSettings.SysSettings.CTRating > 225 ? 100 : 10).ToString() : "";
            neutralPickup = Math.Min(numUpDownNPP.Value * numUpDownInstPickup.Value / 100, 12 * DispSettings.SysSettings.CTRating);
            txtNPInst.Text = numUpDownNPP.Enabled && numUpDownInstPickup.Enabled ? Ranges.RoundToStep(neutralPickup, DispSettings.SysSettings.CTRating > 225 ? 100 : 10).ToString() : "";
        }
        #endregion
        #region Protective Relays & Alarms
        private void ShowZoneBlock(ALARM r, byte block)
        {
            // GF zone blocking is offered only when GF_MODE_TRIP is selected.
            bool[] enabled = { ckBxSTON.Checked, ckBxInstON.Checked, cBoxGFMode.SelectedIndex == (int)Ranges.GF_MODE.GF_MODE_TRIP };
            // Bit masks in the same order as the enabled flags and checkboxes: ST, Inst, GF.
            // LoadDevSettings packs ZoneBlock with the same values, so block 0x5 checks ST and GF.
            byte[] values = { 0x1, 0x2, 0x4 };
            var ckBxs = new[] { new[] { ckBxZoneBlockST, ckBxZoneBlockInst, ckBxZoneBlockGF }, new[] { ckBxZoneBlockST2, ckBxZoneBlockInst2, ckBxZoneBlockGF2 } };
            // (int)r picks the relay-1 or relay-2 row of checkboxes. A box is checked only if it
            // is enabled and its bit is set, so a disabled protection clears its zone-block box
            // whatever the stored mask says.
            for (int i = 0; i < ckBxs[(int)r].Length; i++)
            {
                (ckBxs[(int)r][i].Enabled) = enabled[i];
                (ckBxs[(int)r][i].Checked) = (ckBxs[(int)r][i].Enabled) && (block & values[i]) != 0;
            }

        }
        /// <summary>
        /// Relay group visibility depends on the programmable-relay selection. Item2 == ALARMS_RELEY
        /// shows the alarm-relay group and Item2 == Z_BLOCK shows the zone-block group. Relay 2
        /// exists only on ELVOVIO_NW.
        /// </summary>
        private void ConfigureRelays()
        {
            // SelectedIndex is -1 when nothing is selected; clamping to 0 keeps the
            // PROG_RELEY_STATE lookup in range.
            int sel1 = Math.Max(cBoxProgRelay.SelectedIndex, 0);
            int sel2 = Math.Max(cBoxProgRelay2.SelectedIndex, 0);

            // Relay 1's alarm group uses R1AlarmVisible, which treats firmware before release 3 as
            // always having an alarm relay.
            grpRR1.Visible = R1AlarmVisible(FrmRev);
            grpZoneBlock1.Visible = Ranges.PROG_RELEY_STATE[sel1].Item2 == (int)Ranges.SETTING_STATES.Z_BLOCK;

            // Relay 2 groups are shown only on the NW unit type, and only one of the two can be
            // visible for a given selection.
            grpRR2.Visible = FormMain.UnitType == UNIT_TYPE.ELVOVIO_NW && Ranges.PROG_RELEY_STATE[sel2].Item2 == (int)Ranges.SETTING_STATES.ALARMS_RELEY;
            grpZoneBlock2.Visible = FormMain.UnitType == UNIT_TYPE.ELVOVIO_NW && Ranges.PROG_RELEY_STATE[sel2].Item2 == (int)Ranges.SETTING_STATES.Z_BLOCK;

            // A hidden group is shown with a mask of 0, which unchecks every relay box in it.
            ShowRelay(ALARM.R1, grpRR1.Visible ? DispSettings.DevSettings.RelayAlarms : (ushort)0);
            ShowRelay(ALARM.R2, grpRR2.Visible ? DispSettings.DevSettings.RelayAlarms2 : (ushort)0);
            // System alarms are redrawn after the relays, and SetReversedCTAlarm runs last so its
            // pre-4.1 mirroring of relay 1 overrides what ShowRelay set.
            ShowSystemAlarms(DispSettings);
            SetReversedCTAlarm();
            IndicateSettingsChanged(true);
        }
        /// <summary>
        /// Checks relay r's box for each alarm whose RelayBit is set in alarms. Descriptors with a
        /// RelayBit of 0 always end up unchecked. SetCurrentAlarm then reapplies the current-alarm
        /// dependency.
        /// </summary>
        private void ShowRelay(ALARM r, ushort alarms)
        {
            foreach (var d in GetAlarmDescriptors(DispSettings))
            {
                var ckbx = new[] { d.CkBx1, d.CkBx2 };
                // (int)r indexes the two-element array, so only relay values 0 and 1 are valid
                // here.
                ckbx[(int)r].Checked = (d.RelayBit & alarms) != 0;
            }
            SetCurrentAlarm();
        }
        /// <summary>
        /// Sets each system alarm checkbox's state and enabled flag from the descriptor values
        /// computed for settings.
        /// </summary>
        private void ShowSystemAlarms(UserSettings settings)
        {
            foreach (var descriptor in GetAlarmDescriptors(settings))
            {
                descriptor.CkBx.Checked = descriptor.SystemAlarm;
                descriptor.CkBx.Enabled = descriptor.SystemEnabled;
            }
            SetCurrentAlarm();
        }
        /// <summary>
        /// Builds relay r's bit mask from the checkboxes. It is the reverse of ShowRelay, except
        /// that it can also read the system column.
        /// </summary>
        private ushort GetRelay(ALARM r)
        {
            ushort mask = 0;
            foreach (var d in GetAlarmDescriptors(DispSettings))
            {
                // Index 0 is relay 1, index 1 is relay 2 and index 2 is the system checkbox
                // column, so GetRelay accepts one more index than ShowRelay does.
                var ckbx = new[] { d.CkBx1, d.CkBx2, d.CkBx };
                mask |= (ushort)(ckbx[(int)r].Checked ? d.RelayBit : 0);
            }
            return mask;
        }
        /// <summary>
        /// Rebuilt on each call, because relay bits and system states depend on FrmRev, the unit
        /// type, SrvInfo and the passed settings at that moment.
        /// </summary>
        private AlarmDescriptor[] GetAlarmDescriptors(UserSettings usetts)
        {
            var sys = usetts.SysSettings;
            var dev = usetts.DevSettings;

            // A relay bit of 0 marks an alarm the current firmware or unit type lacks. Before 4.1,
            // the ground fault, voltage, phase loss and reversed-CT states are read from bits in
            // RelayAlarms. From 4.1 they come from their own fields, and reversed CT counts as
            // active when CTAutoPolarity is 0 or 1.
            return new AlarmDescriptor[]
                { new AlarmDescriptor(ckBxOverload1, ckBxOverload2, ckBxOverload, ALARM_RELAY_TYPE.ALM_LT_PICKUP, true, false, "AROvd", "AROvd2", "LT Pickup"),
            new AlarmDescriptor(ckBxTrip1, ckBxTrip2, ckBxTrip, ALARM_RELAY_TYPE.ALM_TRIPPED, true, false, "ARTrip", "ARTrip2", "Trip"),
            new AlarmDescriptor(ckBxError1, ckBxError2, ckBxError, ALARM_RELAY_TYPE.ALM_INTERNAL_ERR, true, false, "ARError", "ARError2", "Internal Error"),
            new AlarmDescriptor(ckBxActuatorOpen1, ckBxActuatorOpen2, ckBxActuatorOpen, ALARM_RELAY_TYPE.ALM_ACTUATOR_OPEN, true, false, "ARActuatorOpen", "ARActuatorOpen2", "Actuator Open"),
            new AlarmDescriptor(ckBxSlugBrkr1, ckBxSlugBrkr2, ckBxSlugBrkr, ALARM_RELAY_TYPE.ALM_SLUGGISH_BKR, dev.SBThreshold > 0, false, "ARSlugBrkr", "ARSlugBrkr2", "Sluggish Breaker"),
            new AlarmDescriptor(ckBxGF1, ckBxGF2, ckBxGF, FrmRev >= REL_2_VERSION ? ALARM_RELAY_TYPE.ALM_GROUND_FAULT : (ushort)0, (FrmRev < REL_4_1_VERSION ? (dev.RelayAlarms & ALARM_RELAY_TYPE.ALM_GROUND_FAULT) != 0 : dev.GFAlarm != 0), false, "ARGroundFault", "ARGroundFault2", "Ground Fault"),
            new AlarmDescriptor(ckBxUnderVoltage1, ckBxUnderVoltage2, ckBxUnderVoltage, ALARM_RELAY_TYPE.ALM_UNDER_VOLTAGE, (FrmRev < REL_4_1_VERSION ? (dev.RelayAlarms & ALARM_RELAY_TYPE.ALM_UNDER_VOLTAGE) != 0 : dev.UVPickupAlarm > 0), false, "ARUnderVoltage", "ARUnderVoltage2", "Under Voltage"),
            new AlarmDescriptor(ckBxOverVoltage1, ckBxOverVoltage2, ckBxOverVoltage, ALARM_RELAY_TYPE.ALM_OVER_VOLTAGE, (FrmRev < REL_4_1_VERSION ? (dev.RelayAlarms & ALARM_RELAY_TYPE.ALM_OVER_VOLTAGE) != 0 : dev.OVPickupAlarm > 0), false, "AROverVoltage", "AROverVoltage2", "Over Voltage"),
            new AlarmDescriptor(ckBxPhaseLoss1, ckBxPhaseLoss2, ckBxPhaseLoss, FrmRev >= REL_2_VERSION ? ALARM_RELAY_TYPE.ALM_PHASE_LOSS_REV : (ushort)0, (FrmRev < REL_4_1_VERSION ? (dev.RelayAlarms & ALARM_RELAY_TYPE.ALM_PHASE_LOSS_REV) != 0 : dev.PLAlarmEnabled != 0), false, "ARPhaseLoss", "ARPhaseLoss2", "Phase Loss / Rev"),
            new AlarmDescriptor(ckBxPhaseUnbalance1, ckBxPhaseUnbalance2, ckBxPhaseUnbalance, FrmRev >= REL_4_VERSION ? (ushort)0x0800 : (ushort)0, dev.UBMode == (int)Ranges.UNBALANCE_TYPE.UB_MODE_ALARM, false, "ARPhaseUnbalance", "ARPhaseUnbalance2", "Phase Unbalance"),
            new AlarmDescriptor(ckBxReversePower1, ckBxReversePower2, ckBxReversePower, FrmRev >= REL_4_VERSION ? (ushort)0x8000 : (ushort)0, dev.RPMode == (int)Ranges.REVERSEPOWER_TYPE.RP_MODE_ALARM, false, "ARReversePower", "ARReversePower2", "Reverse Power"),
            new AlarmDescriptor(ckBxServiceReminder1, ckBxServiceReminder2, ckBxServiceReminder, FrmRev >= REL_4_VERSION ? (ushort)0x1000 : (ushort)0, SrvInfo.ServiceDate.Year != 0, false, "ARServiceReminder", "ARServiceReminder2", "Service Reminder"),
            new AlarmDescriptor(ckBxCurrentAlarm1, ckBxCurrentAlarm2, ckBxCurrentAlarm, FrmRev >= REL_4_1_VERSION ? (ushort)0x0400 : (ushort)0, (dev.CurrentAlarm != 0), true, "ARCurrentAlarm", "ARCurrentAlarm2", "Current Alarm"),
            new AlarmDescriptor(ckBxReversedCT1, ckBxReversedCT2, ckBxReversedCT, FrmRev >= REL_4_VERSION ? (ushort)0x0200 : (ushort)0, FrmRev >= REL_4_1_VERSION ? ( sys.CTAutoPolarity <= 1 ) : (dev.RelayAlarms & 0x0200) != 0, FrmRev < REL_4_1_VERSION,  "ARReversedCT", "ARReversedCT2", "Reversed CT"),
            new AlarmDescriptor(ckBxCTOpenCircuit1, ckBxCTOpenCircuit2, ckBxCTOpenCircuit, FormMain.UnitType == UNIT_TYPE.ELVOVIO_NW ? (ushort)0x4000 : (ushort)0, (dev.OpenCircuitCT > 0), true, "ARCTOpenCircuit", "ARCTOpenCircuit2", "CT Open Circuit"),
     };
        }
        /// <summary>
        /// Relay checkboxes for an alarm are usable only while its system checkbox is checked.
        /// Unchecking the system alarm also clears both relay boxes, so GetRelay never reports a
        /// relay for a disabled alarm.
        /// </summary>
        private void SetDependentAlarms(CheckBox ckbx, CheckBox ckbx1, CheckBox ckbx2)
        {
            ckbx1.Enabled = ckbx2.Enabled = ckbx.Checked;
            // A box that stays enabled keeps its current state.
            ckbx1.Checked = ckbx1.Enabled ? ckbx1.Checked : false;
            ckbx2.Checked = ckbx2.Enabled ? ckbx2.Checked : false;
            IndicateSettingsChanged(true);
        }
        /// <summary>
        /// Also enables the current-alarm threshold control only while the current alarm is on.
        /// </summary>
        private void SetCurrentAlarm()
        {
            SetDependentAlarms(ckBxCurrentAlarm, ckBxCurrentAlarm1, ckBxCurrentAlarm2);
            numUpDnCurrentAlarm.Enabled = ckBxCurrentAlarm.Checked;
            SetNumUpDown(numUpDnCurrentAlarm);
        }
        /// <summary>
        /// Applies the usual dependency, then on firmware before 4.1 locks relay 1 to the system
        /// reversed-CT state. This runs after SetDependentAlarms so the mirror wins.
        /// </summary>
        private void SetReversedCTAlarm()
        {
            SetDependentAlarms(ckBxReversedCT, ckBxReversedCT1, ckBxReversedCT2);
            if (FrmRev < REL_4_1_VERSION)
            {
                ckBxReversedCT1.Checked = ckBxReversedCT.Checked;
                ckBxReversedCT1.Enabled = false;
            }
        }
        /// <summary>
        /// Returns false when no programmable-relay item is selected, unless the firmware is older
        /// than release 3.
        /// </summary>
        private bool R1AlarmVisible(SwVer rev)
        {
            return rev < REL_3_VERSION || (cBoxProgRelay.SelectedIndex >= 0 && Ranges.PROG_RELEY_STATE[cBoxProgRelay.SelectedIndex].Item2 == (int)Ranges.SETTING_STATES.ALARMS_RELEY);
        }
        #endregion
        #region File Loading in and out
        /// <summary>
        /// Returns true only when every section loaded. It returns false when a unit-type or
        /// major-version mismatch is refused while connected, and when any exception is caught and
        /// passed to ShowError. An empty settingsFile loads DEFAULT_SETTINGS, keeps the current
        /// FrmRev, and skips logging, the header fields and the changed indicator.
        /// </summary>
        public bool ParseSettings(string settingsFile, string snTU)
        {
            bool res = false;
            try
            {
                XDocument file;
                XElement root;
                // File path: logs the whole document with line breaks and spaces stripped, and
                // accepts either of two root element names.
                if (settingsFile.Length != 0)
                {
                    _logWriter.log(string.Format("Parse Settings From File \"{0}\"", settingsFile));
                    file = XDocument.Load(settingsFile, LoadOptions.None);
                    _logWriter.log(file.ToString().Replace("\r\n", string.Empty).Replace(" ", string.Empty));
                    root = file.Element("TripUnit") ?? file.Element("AC-PRO-II");
                    if (root == null) throw new Exception("Invalid Settings File (Root)");
                    UNIT_TYPE unitType;
                    // A missing UnitType element or an unknown string falls back to ELVOVIO_II.
                    switch (root.Element("UnitType")?.Value)
                    {
                        case "AC-PRO-II":
                            unitType = UNIT_TYPE.ELVOVIO_II;
                            break;
                        case "AC-PRO-II-GF":
                            unitType = UNIT_TYPE.ELVOVIO_GF;
                            break;
                        case "AC-PRO-NW":
                            unitType = UNIT_TYPE.ELVOVIO_NW;
                            break;
                        default:
                            unitType = UNIT_TYPE.ELVOVIO_II;
                            break;
                    }
                    // A file for a different unit type is refused only while connected. Offline,
                    // the file's type replaces FormMain.UnitType and _unit.
                    if (_connection != CommIntf.CONNECTION.NONE && unitType != FormMain.UnitType)
                    {
                        MessageBox.Show(String.Format(SETTINGS_TU, GetUnitName(unitType), GetUnitName(FormMain.UnitType)), "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return res;
                    }
                    FormMain.UnitType = _unit = unitType;
                }
                else
                {
                    // Defaults always use the TripUnit root.
                    file = new XDocument(DEFAULT_SETTINGS);
                    root = file.Element("TripUnit");
                }
                // Controls are repopulated after the unit type is settled and before any section
                // is read or displayed.
                PopulateControls();
                var sysSettings = root.Element("SystemSettings");
                if (sysSettings == null) throw new Exception("Invalid Settings File (System Settings)");
                var settings = root.Element("Settings");
                if (settings == null) throw new Exception("Invalid Settings File (Device Settings)");

                var version = FrmRev;
                if (settingsFile.Length != 0)
                {
                    // CheckHash is given the actual root name, so either root form is checked.
                    CheckHash(file, root?.Name.ToString());
                    // A missing FirmwareRevision element throws here and ends in the catch block.
                    var rev = root.Element("FirmwareRevision").Value;
                    if (rev != null && rev.Length > 0)
                    {
                        var parts = rev.Split(new Char[] { '.' });
                        version = new SwVer(System.Convert.ToByte(parts[0]), System.Convert.ToByte(parts[1]), System.Convert.ToByte(parts[2]), System.Convert.ToByte(parts[3]));
                        // A different major version is refused while connected. Offline, the
                        // status is updated and the file's version is adopted.
                        if (FrmRev != null && version.Major != FrmRev.Major)
                        {
                            if (_connection != CommIntf.CONNECTION.NONE)
                            {
                                MessageBox.Show(String.Format(SETTINGS_VERSION, version, FrmRev), "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return res;
                            }
                            UpdateStatus(_connection, version);
                        }
                        // FrmRev is updated before the alarm descriptors are built, because they
                        // read FrmRev rather than version.
                        FrmRev = version;
                    }
                    else
                    {
                        // Saved before any firmware was known (offline, before System Settings names
                        // one): such a file holds only the elements every release has.
                        version = REL_1_VERSION;
                    }
                    // Missing BreakerName or SerialNumber elements throw and fail the whole load.
                    // The load-device pair below is optional instead.
                    _brkName = root.Element("BreakerName").Value;
                    _serialNumberTU = root.Element("SerialNumber").Value;

                    // Either element being absent resets both fields to empty strings.
                    try
                    {
                        _frmRevLD = root.Element("FirmwareRevLD").Value;
                        _serialNumberLD = root.Element("SerNumberLD").Value;
                    }
                    catch (Exception)
                    {
                        _frmRevLD = "";
                        _serialNumberLD = "";
                    }
                    SettingsSource = DATA_SOURCE.DATA_FILE;
                    EnableSettingsGrps(true, FormMain.UnitType, version);
                }
                // ChangeSource is not part of the file, so it is saved here and written back after
                // the system settings are replaced.
                var changeSource = DispSettings.SysSettings.ChangeSource;
                // InSettings and DispSettings get the same system settings object, and it must be
                // in place before LoadAlarmSettings reads DispSettings.SysSettings.
                DispSettings.SysSettings = InSettings.SysSettings = LoadSysSettings(sysSettings, version, ShowError);
                DispSettings.SysSettings.ChangeSource = InSettings.SysSettings.ChangeSource = changeSource;
                DisplaySysSettings(settingsFile);
                InSettings.DevSettings = LoadDevSettings(settings, version, ShowError);

                // Runs after LoadDevSettings has set the fields the descriptors test, such as
                // SBThreshold, GFAlarm and UBMode.
                LoadAlarmSettings(ref InSettings.DevSettings, DispSettings.SysSettings, settings, version, ShowError);

                DisplaySettings(settingsFile, InSettings.DevSettings);
                // Modbus and network sections are optional; when absent, the previous
                // _modbusConfig and _networkConfig are kept.
                var modbusSettings = root.Element("ModbusSettings");
                if (modbusSettings != null)
                {
                    _modbusConfig = LoadModbusSettings(modbusSettings, version, ShowError);
                }
                var networkSetting = root.Element("NetworkConfig");
                if (networkSetting != null)
                {
                    _networkConfig = LoadNetworkSettings(networkSetting, version, ShowError);
                }
                var serviceInfo = root.Element("ServiceInfo");

                // Only a real file marks the settings as changed; loading defaults does not.
                if (settingsFile.Length != 0)
                {
                    IndicateSettingsChanged(true);
                    _logWriter.log("Parse Settings End");
                }
                res = true;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            return res;
        }
        /// <summary>
        /// Reads system settings from XML for firmware revision rev. Elements tied to later
        /// releases or to one unit type are read only when they apply, and the rest keep their
        /// defaults.
        /// </summary>
        public static SystemSettings LoadSysSettings(XElement sysSettings, SwVer rev, ShowMsgDeleg func)
        {
            SystemSettings sys = new SystemSettings
            {
                CTRating = (ushort)GetElementValue(sysSettings, "CTRating", func),
                CTNeutralRating = (ushort)GetElementValue(sysSettings, "CTRating", func),
                CTSecondary = (ushort)GetElementValue(sysSettings, "CTSecondary", func),
                CTNeutralSec = (ushort)GetElementValue(sysSettings, "CTNeutralSec", func),
                Frequency = (byte)GetElementValue(sysSettings, "Frequency", func),
                BkrPosCntType = (byte)GetElementValue(sysSettings, "BkrPosCntType", func),
                PowerDirection = (byte)GetElementValue(sysSettings, "PowerDirection", func),
            };

            // These two reads pass null rather than func as the message delegate.
            if (rev >= REL_4_VERSION)
            {
                sys.CTAutoPolarity = (byte)GetElementValue(sysSettings, "CTAutoPolarity", null);
                sys.PowerDemandPeriod = (byte)GetElementValue(sysSettings, "PowerDemandPeriod", null);
            }

            // From 4.2, CTNeutralRating is replaced with the value of its own CTNeutral element.
            if (rev >= REL_4_2_VERSION)
            {
                sys.CTNeutralRating = (ushort)GetElementValue(sysSettings, "CTNeutral", func);
            }

            // The unit-type checks use the static FormMain.UnitType, so ParseSettings must set it
            // before calling this.
            if (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW)
            {
                sys.BreakerL = (byte)GetElementValue(sysSettings, "BreakerL", func);
            }

            if (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF)
            {
                sys.HPCdevice = (byte)GetElementValue(sysSettings, "HPCDevice", func);
            }
            return sys;
        }
        /// <summary>
        /// Reads device settings for revision rev. Base protections are always read, and later
        /// fields are added per release. NOL settings exist only before release 4, while unbalance,
        /// neutral-percent and reverse-power settings exist only from release 4.
        /// </summary>
        public static DeviceSettings LoadDevSettings(XElement devSettings, SwVer rev, ShowMsgDeleg func)
        {
            DeviceSettings dev = new DeviceSettings
            {
                LTEnabled = (byte)GetElementValue(devSettings, "LTEnabled", func),
                LTPickup = GetElementValue(devSettings, "LTPickup", func),
                LTDelay = (ushort)GetElementValue(devSettings, "LTDelay", func),
                LTThermMem = (byte)GetElementValue(devSettings, "LTThermMem", func),
                STEnabled = (byte)GetElementValue(devSettings, "STEnabled", func),
                STPickup = GetElementValue(devSettings, "STPickup", func),
                STDelay = (ushort)GetElementValue(devSettings, "STDelay", func),
                STI2T = (byte)GetElementValue(devSettings, "STI2T", func),
                GFType = (byte)GetElementValue(devSettings, "GFType", func),
                GFPickup = GetElementValue(devSettings, "GFPickup", func),
                GFDelay = (ushort)GetElementValue(devSettings, "GFDelay", func),
                GFI2T = (byte)GetElementValue(devSettings, "GFI2T", func),
                GFQTType = (byte)GetElementValue(devSettings, "GFQTType", func),
                GFQTPickup = GetElementValue(devSettings, "GFQTPickup", func),
                QTInstPickup = GetElementValue(devSettings, "QTInstPickup", func),
                InstantEnabled = (byte)GetElementValue(devSettings, "InstantEnabled", func),
                InstantPickup = GetElementValue(devSettings, "InstantPickup", func),
                UVTripEnabled = (byte)GetElementValue(devSettings, "UVTripEnabled", func),
                UVPickup = (ushort)GetElementValue(devSettings, "UVPickup", func),
                UVDelay = (byte)GetElementValue(devSettings, "UVDelay", func)
            };
            // The voltage alarm fields are read only from release 2 and otherwise keep their
            // default values.
            if (rev >= REL_2_VERSION)
            {
                dev.UVPickupAlarm = (ushort)GetElementValue(devSettings, "UVPickupAlarm", func);
                dev.UVDelayAlarm = (byte)GetElementValue(devSettings, "UVDelayAlarm", func);
            }
            dev.OVTripEnabled = (byte)GetElementValue(devSettings, "OVTripEnabled", func);
            dev.OVPickup = (ushort)GetElementValue(devSettings, "OVPickup", func);
            dev.OVDelay = (byte)GetElementValue(devSettings, "OVDelay", func);
            if (rev >= REL_2_VERSION)
            {
                dev.OVPickupAlarm = (ushort)GetElementValue(devSettings, "OVPickupAlarm", func);
                dev.OVDelayAlarm = (byte)GetElementValue(devSettings, "OVDelayAlarm", func);
            }
            if (rev >= REL_2_VERSION)
            {
                dev.PLEnabled = (byte)GetElementValue(devSettings, "PhaseLossEnabled", func);
                dev.PLDelay = (byte)GetElementValue(devSettings, "PhaseLossDelay", func);
                dev.PLPickup = (byte)GetElementValue(devSettings, "NegSeqOV", func);
                dev.SysRot = (byte)GetElementValue(devSettings, "SystemRotation", func);
            }
            dev.SBThreshold = (byte)GetElementValue(devSettings, "SBThreshold", func);
            dev.ForcedTripEn = (byte)GetElementValue(devSettings, "ForcedTripEn", func);
            dev.RemoteEnabled = (byte)GetElementValue(devSettings, "RemoteEnabled", func);
            // From release 3, the three zone-block flags are packed into one byte. Any nonzero
            // value sets the bit, so ST=1, Inst=0 and GF=2 give 0x5.
            if (rev >= REL_3_VERSION)
            {
                dev.ProgRelay = (byte)GetElementValue(devSettings, "ProgRelay", func);
                dev.ZoneBlock = (byte)(GetElementValue(devSettings, "ZoneBlockST", func) != 0U ? 0x1 : 0);
                dev.ZoneBlock |= (byte)(GetElementValue(devSettings, "ZoneBlockInst", func) != 0U ? 0x2 : 0);
                dev.ZoneBlock |= (byte)(GetElementValue(devSettings, "ZoneBlockGF", func) != 0U ? 0x4 : 0);
            }

            // The two branches are exclusive, so a file is read either with NOL fields or with the
            // release-4 fields, never both.
            if (rev < REL_4_VERSION)
            {
                dev.NOLEnabled = (byte)GetElementValue(devSettings, "NOLEnabled", func);
                dev.NOLPickup = GetElementValue(devSettings, "NOLPickup", func);
                dev.NOLDelay = (ushort)GetElementValue(devSettings, "NOLDelay", func);
                dev.NOLThermMem = (byte)GetElementValue(devSettings, "NOLThermMem", func);
            }
            else
            {
                dev.UBMode = (byte)GetElementValue(devSettings, "UBMode", null);
                dev.UBPickup = (ushort)GetElementValue(devSettings, "UBPickup", func);
                dev.UBDelay = (byte)GetElementValue(devSettings, "UBDelay", func);
                dev.NeutralProtPercent = (byte)GetElementValue(devSettings, "NeutralProtPercent", null);
                dev.RPMode = (byte)GetElementValue(devSettings, "RPMode", null);
                dev.RPPickup = (ushort)GetElementValue(devSettings, "RPPickup", null);
                dev.RPDelay = (byte)GetElementValue(devSettings, "RPDelay", null);
                dev.ModbusQTEnabled = (byte)GetElementValue(devSettings, "QTCtrlEnabled", func);
            }

            // These 4.1 fields feed the alarm descriptors' system states, in place of the
            // RelayAlarms bits used before.
            if (rev >= REL_4_1_VERSION)
            {
                dev.CurrentAlarm = GetElementValue(devSettings, "CurrentAlarm", func);
                dev.PLAlarmEnabled = (byte)GetElementValue(devSettings, "PhaseLossAlarmEnabled", func);
                dev.GFAlarm = (byte)GetElementValue(devSettings, "GFAlarm", null);
            }
            // NW-only fields, including the second relay's setting and zone-block mask, packed the
            // same way as the first.
            if (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW)
            {
                dev.OpenCircuitCT = (byte)GetElementValue(devSettings, "CTOpenAlarmEnabled", func);
                dev.ShuntCloseEnabled = (byte)GetElementValue(devSettings, "ShuntCloseEnabled", func);
                dev.ProgRelay2 = (byte)GetElementValue(devSettings, "ProgRelay2", func);
                dev.ZoneBlock2 = (byte)(GetElementValue(devSettings, "ZoneBlockST2", func) != 0U ? 0x1 : 0);
                dev.ZoneBlock2 |= (byte)(GetElementValue(devSettings, "ZoneBlockInst2", func) != 0U ? 0x2 : 0);
                dev.ZoneBlock2 |= (byte)(GetElementValue(devSettings, "ZoneBlockGF2", func) != 0U ? 0x4 : 0);
            }
            return dev;
        }
        /// <summary>
        /// Both masks are cleared first, so bits not present in the file are never kept. Relay 2 is
        /// read only on ELVOVIO_NW and stays 0 otherwise.
        /// </summary>
        private void LoadAlarmSettings(ref DeviceSettings settings, SystemSettings system, XElement devSettings, SwVer rev, ShowMsgDeleg func)
        {
            settings.RelayAlarms = 0;
            settings.RelayAlarms2 = 0;

            var uSettings = new UserSettings
            {
                SysSettings = system,
                DevSettings = settings,
            };
            // Descriptors are built from the just-loaded settings and the current FrmRev, so only
            // alarms with a nonzero relay bit for this revision and unit are read.
            foreach (var d in GetAlarmDescriptors(uSettings))
            {
                if (d.RelayBit != 0)
                {
                    // Each alarm has its own XML tag per relay. Any nonzero value ORs that alarm's
                    // bit into the mask, for example the Trip and Overload tags set to 1 on relay
                    // 1.
                    settings.RelayAlarms |= (GetElementValue(devSettings, d.Tag1, func) == 0 ? (ushort)0 : d.RelayBit);
                    if (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW)
                        settings.RelayAlarms2 |= (GetElementValue(devSettings, d.Tag2, func) == 0 ? (ushort)0 : d.RelayBit);
                }
            }
        }
        /// <summary>
        /// Maps each personality element to a byte field, passing func to every read.
        /// </summary>
        public static Personality LoadPersonality(XElement persSettings, SwVer rev, ShowMsgDeleg func)
        {
            return new Personality
            {
                LTOFFEnabled = (byte)GetElementValue(persSettings, "LTOFFEnabled", func),
                LTpickup120 = (byte)GetElementValue(persSettings, "LTPickup120", func),
                LTdelay50 = (byte)GetElementValue(persSettings, "LTDelay50", func),
                InstOverride = (byte)GetElementValue(persSettings, "InstOverride", func),
                InstClose = (byte)GetElementValue(persSettings, "InstClose", func),
                InstBlock = (byte)GetElementValue(persSettings, "InstBlock", func),
                ZoneSelect = (byte)GetElementValue(persSettings, "ZoneSelect", func),
                OnlyGF = (byte)GetElementValue(persSettings, "OnlyGF", func),
                BackfedVDM = (byte)GetElementValue(persSettings, "BackfedVDM", func),
                Board533 = (byte)GetElementValue(persSettings, "Board533", func)
            };
        }
        /// <summary>
        /// Maps the RS-485/Modbus elements to bytes. ModbusReplyDelay fills ReplyDelay.
        /// </summary>
        public static RS485Configuration LoadModbusSettings(XElement modbusSettings, SwVer rev, ShowMsgDeleg func)
        {
            return new RS485Configuration
            {
                Enabled = (byte)GetElementValue(modbusSettings, "ModbusEnabled", func),
                RS485Addr = (byte)GetElementValue(modbusSettings, "RS485Addr", func),
                RS485BaudRate = (byte)GetElementValue(modbusSettings, "RS485BaudRate", func),
                RS485Parity = (byte)GetElementValue(modbusSettings, "RS485Parity", func),
                ReplyDelay = (byte)GetElementValue(modbusSettings, "ModbusReplyDelay", func)
            };
        }
        /// <summary>
        /// Unpacks ServiceDate as three bytes and copies the company and contact strings into
        /// fixed-size ASCII buffers.
        /// </summary>
        private ServiceInfo LoadServiceInfo(XElement info, SwVer rev, ShowMsgDeleg func)
        {
            var retVal = new ServiceInfo();
            uint date = GetElementValue(info, "ServiceDate", func);
            // The year is in bits 16–23, the month in bits 8–15 and the day in bits 0–7. For
            // example, 0x180312 gives year 24, month 3 and day 18.
            retVal.ServiceDate.Year = (byte)((date >> 16) & 0xFF);
            retVal.ServiceDate.Month = (byte)((date >> 8) & 0xFF);
            retVal.ServiceDate.Day = (byte)((date) & 0xFF);

            string company = (string)info.Element("ServiceCompany");
            string contact = (string)info.Element("ServiceContact");
            // At most the buffer length is copied, so longer text is cut off. ASCII encoding turns
            // non-ASCII characters into '?'.
            Encoding.ASCII.GetBytes(company, 0, Math.Min(company.Length, retVal.ServiceText.CompanyName.Length), retVal.ServiceText.CompanyName, 0);
            Encoding.ASCII.GetBytes(contact, 0, Math.Min(contact.Length, retVal.ServiceText.ContactInfo.Length), retVal.ServiceText.ContactInfo, 0);
            return retVal;
        }
        public static NetworkConfig LoadNetworkSettings(XElement networkConfig, SwVer rev, ShowMsgDeleg func)
        {
                return new NetworkConfig();
        }
        /// <summary>
        /// Returns the built document, or null if collecting settings or building the skeleton
        /// throws. Errors are shown through ShowError instead of being rethrown.
        /// </summary>
        public XDocument SaveSettings(Stream st, string brkr, string revTU, string revLD, string snTU, string snLD)
        {
            XDocument file = null;
            try
            {
                var settings = CollectSettings();
                // Every section starts empty and the Save* calls fill it. The Hash element is
                // present with empty text until AddHash sets it.
                file = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XComment("Northwind Devices"),
                    new XElement("TripUnit",
                        new XElement("DateTime", DateTime.Now.ToString()),
                        new XElement("UnitType", GetUnitName(FormMain.UnitType)),
                        new XElement("InfoProRevision", Assembly.GetEntryAssembly().GetName().Version),
                        new XElement("FirmwareRevision", revTU),
                        new XElement("FirmwareRevLD", revLD),
                        new XElement("SerialNumber", snTU),
                        new XElement("SerNumberLD", snLD),
                        new XElement("BreakerName", brkr),
                        new XElement("SystemSettings"),
                        new XElement("Settings"),
                        new XElement("ModbusSettings"),
                        new XElement("NetworkConfig"),
                        new XElement("Personality"),
                        new XElement("Hash", "")));
                // System settings come from DispSettings, while device settings come from the
                // collected control values.
                SaveSysSettings(file, DispSettings.SysSettings, FrmRev);

                SaveDevSettings(file, settings, FrmRev);
                // Relay alarm tags are written into the Settings element that SaveDevSettings has
                // just filled.
                SaveAlarmSettings(file.Root.Element("Settings"), new UserSettings()
                {
                    SysSettings = DispSettings.SysSettings,
                    DevSettings = settings,
                }, FrmRev);
                SaveModbusSettings(file, _modbusConfig, FrmRev);
                SaveNetworkSettings(file, _networkConfig, FrmRev);
                SavePersonality(file, _personality, FrmRev);
                // Hashing runs after every section is written, so later changes to the document
                // would not be covered.
                AddHash(file, "TripUnit");
                file.Save(st, SaveOptions.None);
                // Clears the changed indicator only after file.Save returns without throwing.
                IndicateSettingsChanged(false);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            return file;
        }
        #endregion
    }
}
