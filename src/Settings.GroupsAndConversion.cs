/*
 * Drives the Settings control's visible and enabled groups from the firmware revision, unit type,
 * connection and personality, and converts device settings between Modbus register structures and
 * the file-form DeviceSettings. ProcesSysSettings sets the shared Multiplier scale from the
 * Scaling register, and both ConvertSettings overloads depend on it, so it must run first for the
 * same device. ProcesSysSettingsEx fills InSettings.SysSettings, which ConvertSettings(sys2, dev2)
 * then copies ModbusQTEnabled from. ProcessUnitSettings sets ModbusConfig and FrmRev and, on
 * pre-REL_4 firmware, decodes and applies the personality through SetPersonality. That stored
 * personality later controls whether the phase rotation group can be enabled.
 */
using static ELVOVIO.CommIntf;
using MODBUS;
using System;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ELVOVIO
{
    public partial class Settings : UserControl, ISettings
    {
        /// <summary>
        /// When disabling, a warning is shown only if a main voltage option is selected, and then
        /// every voltage checkbox is cleared, including the numbered mirror boxes; enabling again
        /// never restores them.
        /// </summary>
        public void EnableVoltageGrps(bool enable, SwVer rev)
        {
            if (!enable)
            {
                // The mirror boxes such as ckBxUnderVoltage1 are not tested here, so they are
                // cleared only when one of these main options is set.
                if (ckBxUVON.Checked || ckBxOVON.Checked || ckBxUValm.Checked || ckBxOValm.Checked || ckBxPhaseLossTrip.Checked || ckBxPhaseLossAlm.Checked || radBtnABC.Checked || radBtnCBA.Checked)
                {
                    MessageBox.Show(this, "Voltage Divider Module (VDM) not connected.\r\nVoltage functions not available!", "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ckBxUVON.Checked = ckBxOVON.Checked = ckBxUValm.Checked = ckBxOValm.Checked = false;
                    ckBxPhaseLossTrip.Checked = ckBxPhaseLossAlm.Checked = radBtnABC.Checked = radBtnCBA.Checked = false;
                    ckBxUnderVoltage.Checked = ckBxOverVoltage.Checked = ckBxUnderVoltage1.Checked = ckBxOverVoltage1.Checked = ckBxUnderVoltage2.Checked = ckBxOverVoltage2.Checked = false;
                    ckBxPhaseLoss.Checked = ckBxPhaseLoss1.Checked = ckBxPhaseLoss2.Checked = false;
                }
            }
            grpVoltages.Enabled = enable;
            // Phase rotation needs REL_2 or later, plus either a direct USB serial connection or the
            // backfed VDM personality bit.
            grpPhases.Enabled = enable && (rev >= REL_2_VERSION && (_connection == CONNECTION.USB || _personality.BackfedVDM != 0));
            // Visibility depends only on the revision, not on enable, so on REL_2 and later these
            // controls stay visible but disabled when no voltage module is present.
            grpPhases.Visible = ckBxPhaseLoss.Visible = ckBxPhaseLoss1.Visible = ckBxPhaseLoss2.Visible = rev >= REL_2_VERSION; 
            grpPowerDir.Enabled = enable;
            // Reverse power and the power demand period also need REL_4 firmware.
            grpRevPower.Enabled = enable && rev >= REL_4_VERSION;
            grpPowerDemandPeriod.Enabled = enable && rev >= REL_4_VERSION;
        }

        /// <summary>
        /// Shows or hides feature controls by firmware revision and unit type, then refreshes
        /// dependent fields and limits the Modbus configuration for older firmware.
        /// </summary>
        private void EnableSettings(bool enable, UNIT_TYPE unit, SwVer rev)
        {
            lblUVAlm.Visible = lblUVV.Visible = lblUVAlmDel.Visible = lblUVAlmSec.Visible =
            numUpDownUVpickupAlm.Visible = numUpDownUVdelayAlm.Visible = rev >= REL_2_VERSION;
            lblOVAlm.Visible = lblOVV.Visible = lblOVAlmDel.Visible = lblOVAlmSec.Visible =
            numUpDownOVpickupAlm.Visible = numUpDownOVdelayAlm.Visible = rev >= REL_2_VERSION;
            // Before REL_2 there are no separate alarm fields, so the alarm checkbox alone also
            // counts as activating the under-voltage fields.
            UVStateChanged(ckBxUVON.Checked || (ckBxUValm.Checked && rev < REL_2_VERSION));
            OVStateChanged(ckBxOVON.Checked || (ckBxOValm.Checked && rev < REL_2_VERSION));
            // The alarm field state is refreshed separately and receives the revision directly.
            UVStateChangedAlm(rev);
            OVStateChangedAlm(rev);
            ckBxGF.Visible = ckBxGF1.Visible = ckBxGF2.Visible = rev >= REL_2_VERSION;
            ckBxQTCtrlEn.Visible = rev >= REL_4_VERSION;
            ckBxServiceReminder.Visible = ckBxServiceReminder1.Visible = ckBxServiceReminder2.Visible = rev >= REL_4_VERSION;
            ckBxPhaseUnbalance.Visible = ckBxPhaseUnbalance1.Visible = ckBxPhaseUnbalance2.Visible = rev >= REL_4_VERSION;
            ckBxReversePower.Visible = ckBxReversePower1.Visible = ckBxReversePower2.Visible = rev >= REL_4_VERSION;
            ckBxReversedCT.Visible = ckBxReversedCT1.Visible = ckBxReversedCT2.Visible = rev >= REL_4_VERSION;
            ckBxCurrentAlarm.Visible = ckBxCurrentAlarm1.Visible = ckBxCurrentAlarm2.Visible = lblCurrentAlarm.Visible = numUpDnCurrentAlarm.Visible = lblCurrentAlarmA.Visible = rev >= REL_4_1_VERSION;
            // This row depends on the unit type, not the revision.
            ckBxCTOpenCircuit.Visible = ckBxCTOpenCircuit1.Visible = ckBxCTOpenCircuit2.Visible = unit == UNIT_TYPE.ELVOVIO_NW;

            chkBoxDetection.Enabled = enable && rev >= REL_2_VERSION;
            // The unbalance pickup and delay are usable only when the mode combo is enabled and a
            // mode other than the first entry is selected.
            numUpDownUBpickup.Enabled = numUpDownUBdelay.Enabled = cBoxUBMode.Enabled && cBoxUBMode.SelectedIndex > 0;
            SetNumUpDown(numUpDownUBpickup);
            SetNumUpDown(numUpDownUBdelay);

            // Older firmware changes the shared ModbusConfig itself, not just the UI: a baud index
            // of 3 becomes 1, and a reply delay of 0 becomes 2.
            if (rev < FULL_MODBUS_SUPPORT)
            {
                ModbusConfig.RS485BaudRate = Math.Min(ModbusConfig.RS485BaudRate, (byte)1);
                ModbusConfig.ReplyDelay = Math.Max(ModbusConfig.ReplyDelay, (byte)2);
            }
        }

        /// <summary>
        /// The two neutral groups are alternatives: REL_4 and later shows grpNP, and older firmware
        /// shows grpNOL. Only the group that is shown can be enabled.
        /// </summary>
        private void EnableNeutralGrps(bool enable, SwVer rev)
        {
            grpNOL.Size = grpNP.Size;
            grpNP.Visible = rev >= REL_4_VERSION;
            grpNOL.Visible = !(rev >= REL_4_VERSION);
            grpNP.Enabled = enable && rev >= REL_4_VERSION;
            grpNOL.Enabled = enable && rev < REL_4_VERSION;
            WinFormsSupport.ShowGroupBox(grpNP, FormMain.UnitType != UNIT_TYPE.ELVOVIO_GF);
            ShowNeutralSettings(rev);
        }

        private void ShowNeutralSettings(SwVer rev)
        {
            // This reads grpNOL.Enabled and grpNP.Enabled, so it must run after EnableNeutralGrps
            // has set them. Each field is usable only when its group is enabled and its ON box is
            // checked.
            numUpDownNOLdelay.Enabled = numUpDownNOLpickup.Enabled = ckBxNOLThermMem.Enabled = grpNOL.Enabled && ckBxNOLON.Checked;
            SetNumUpDown(numUpDownNOLpickup);
            SetNumUpDown(numUpDownNOLdelay);
            numUpDownNPP.Enabled = grpNP.Enabled && ckBxNPON.Checked;
            SetNumUpDown(numUpDownNPP);
            if (rev >= REL_4_VERSION)
            {
                ShowNPValues();
            }
        }
                        // Recusive set for Settings window:
        public static void SetReadOnly(Control control, bool onlyread)
        {
            foreach (Control cntrl in control.Controls)
            {
                if (cntrl.GetType() == typeof(GroupBox))
                {
                    SetReadOnly(cntrl, onlyread);
                }
                if (cntrl.GetType() == typeof(NumericUpDown))
                {
                    ((NumericUpDown)cntrl).ReadOnly = onlyread;
                    // The first child of a NumericUpDown holds its spin buttons. Disabling it
                    // stops the arrows from changing the value while ReadOnly blocks typing.
                    cntrl.Controls[0].Enabled = !onlyread;
                }
                else if (cntrl.GetType() == typeof(CheckBox))
                {
                    ((CheckBox)cntrl).AutoCheck = !onlyread;
                }
                else if (cntrl.GetType() == typeof(RadioButton))
                {
                    ((RadioButton)cntrl).AutoCheck = !onlyread;
                }
                else if (cntrl.GetType() == typeof(ComboBox))
                {
                    // The handler is always removed first so repeated calls never stack it. It is
                    // re-added only in read-only mode, where entering a combo moves focus away.
                    cntrl.Enter -= UnFocus;
                    if (onlyread)
                    {
                        cntrl.Enter += UnFocus;
                    }
                }
            }
        }

        /// <summary>
        /// The explicit uint conversion parses the element's text, and non-numeric content throws
        /// FormatException. A missing element returns 0, and func, if given, is told which name was
        /// absent.
        /// </summary>
        public static uint GetElementValue(XElement element, string name, ShowMsgDeleg func = null)
        {
            XElement ele = element.Element(name);
            if (ele != null)
            {
                return (uint)ele;
            }
            if (func != null)
            {
                func(string.Format("No Parameter \"{0}\" in the file!", name));
            }
            return 0;
        }

        public static string EnDis(bool enabled)
        {
            if (!enabled)
            {
                return "Disabled";
            }
            return "Enabled";
        }
        /// <summary>
        /// Any bit of the mask being set counts as enabled. For example, state 0x12 with bit 0x10
        /// gives "Enabled".
        /// </summary>
        public static string EnDis(uint state, uint bit)
        {
            return EnDis((state & bit) != 0);
        }

        /// <summary>
        /// NONE maps to an empty string, and any enum value not listed here returns null.
        /// </summary>
        public static string GetUnitName(UNIT_TYPE unit)
        {
            string unitName = null;
            switch (unit)
            {
                case UNIT_TYPE.ELVOVIO_II:
                    unitName = "AC-PRO-II";
                    break;
                case UNIT_TYPE.ELVOVIO_GF:
                    unitName = "AC-PRO-II-GF";
                    break;
                case UNIT_TYPE.ELVOVIO_NW:
                    unitName = "AC-PRO-NW";
                    break;
                case UNIT_TYPE.ELVOVIO:
                    unitName = "AC-PRO";
                    break;
                case UNIT_TYPE.NONE:
                    unitName = "";
                    break;
            }
            return unitName;
        }

        /// <summary>
        /// Moves focus to the parent so a read-only combo cannot be used from the keyboard.
        /// </summary>
        static void UnFocus(object sender, EventArgs e)
        {
            ((Control)sender).Parent.Focus();
        }

        /// <summary>
        /// Each pair is a display label and whether that personality flag is nonzero. The array
        /// order sets the display order.
        /// </summary>
        private Tuple<string, bool>[] GetPersonalitiesDesc(Personality pers)
        {
            Tuple<string, bool>[] desc = 
            {
                new Tuple<string, bool>("LT OFF Option", pers.LTOFFEnabled != 0), 
                new Tuple<string, bool>("LT Pickup to 120%", pers.LTpickup120 != 0),
                new Tuple<string, bool>("LT Delay to 50s", pers.LTdelay50 != 0),
                new Tuple<string, bool>("Inst Override", pers.InstOverride != 0),
                new Tuple<string, bool>("Inst Close", pers.InstClose != 0)
            };
            return desc;
        }

        /// <summary>
        /// Stores the personality before the LT delay and instantaneous pickup lists are
        /// repopulated. The LT ON checkbox is usable only with the LT OFF option, and each enabled
        /// option is listed followed by a blank line.
        /// </summary>
        public void SetPersonality(Personality pers)
        {
            _personality = pers;
            ckBxLTON.Enabled = pers.LTOFFEnabled != 0;
            txtBoxPersonality.Clear();
            foreach (var item in GetPersonalitiesDesc(pers))
            {
                if (item.Item2)
                {
                    txtBoxPersonality.AppendText(item.Item1 + Environment.NewLine + Environment.NewLine);
                }
            }
            PopulateLTdelay();
            PopulateInstPickup();
        }

        /// <summary>
        /// Maps the REL_4 personality format onto Personality. LTpickup120 and LTdelay50 are set
        /// only on exact matches with 120 and 500, and fields not named here keep their default.
        /// </summary>
        public static Personality ConvertPersonality(Personality4 pers)
        {
            return new Personality
            {
                LTOFFEnabled = (byte)((pers.Options32 & 1) > 0 ? 1 : 0),
                LTpickup120 = (byte)(pers.MaxLTPickup == 120 ? 1 : 0),
                LTdelay50 = (byte)(pers.MaxLTDelay == 500 ? 1 : 0),
                InstOverride = (byte)((pers.Options32 & 8) > 0 ? 1 : 0),
                InstClose = (byte)((pers.Options32 & 16) > 0 ? 1 : 0),
                BackfedVDM = (byte)((pers.Options32 & 64) > 0 ? 1 : 0),
                OnlyGF = (byte)((pers.CC_Options & 134217728) > 0 ? 1 : 0)
            };
        }

        /// <summary>
        /// Converts register values to file form using the Multiplier set by ProcesSysSettings. A
        /// zero pickup register means the function is disabled. LT and NOL pickups carry an extra
        /// factor of 10.
        /// </summary>
        public DeviceSettings ConvertSettings(MODBUS.SysSettingsRegs2 sys2, DevSettingsRegs2 dev2)                                  // konverterer til fil data
        {
            DeviceSettings file = new DeviceSettings();
            file.LTEnabled = (byte)(dev2.LTPickup != 0 ? 1 : 0);
            // With Multiplier 10, an LTPickup register of 80 gives 80 × 10 × 10 = 8000.
            file.LTPickup = (uint)((decimal)dev2.LTPickup * Multiplier * 10);
            // Integer arithmetic multiplies before dividing: a register value of 3 gives 30 / 2 =
            // 15.
            file.LTDelay = (ushort)(dev2.LTDelay * 10/2);
            file.LTThermMem = (byte)dev2.LTThermMem;
            file.STEnabled = (byte)(dev2.STPickup != 0 ? 1 : 0);
            file.STPickup = (uint)((decimal)dev2.STPickup * Multiplier);
            // Only the low three bits select a table entry, so a register value of 3 gives 15.
            file.STDelay = new ushort[] { 0, 7, 10, 15, 20, 30, 40, 1 }[dev2.STDelay & 7];
            file.STI2T = (byte)dev2.STI2T;
            file.GFType = (byte)dev2.GFType;
            file.GFPickup = (uint)((decimal)dev2.GFPickup * Multiplier);
            file.GFDelay = new ushort[] { 0, 10, 20, 30, 40, 50, 1, 1 }[dev2.GFDelay & 7];
            file.GFI2T = (byte)dev2.GFI2T;
            file.GFQTType = (byte)dev2.GFQTType;
            file.GFQTPickup = (uint)((decimal)dev2.GFQTPickup * Multiplier);
            file.QTInstPickup = (uint)((decimal)dev2.QTInstPickup * Multiplier);
            file.InstantEnabled = (byte)(dev2.InstantPickup != 0 ? 1 : 0);
            file.InstantPickup = (uint)((decimal)dev2.InstantPickup * Multiplier);
            file.NOLEnabled = (byte)(dev2.NOLPickup != 0 ? 1 : 0);
            file.NOLPickup = (uint)((decimal)dev2.NOLPickup * Multiplier * 10);
            file.NOLDelay = (ushort)(dev2.NOLDelay * 10/2);
            file.NOLThermMem = (byte)dev2.NOLThermMem;
            file.UVTripEnabled = (byte)dev2.UVTripEnabled;
            file.UVPickup = dev2.UVPickup;
            file.UVDelay = (byte)dev2.UVDelay;
            file.UVPickupAlarm = dev2.UVPickupAlarm;
            file.UVDelayAlarm = (byte)dev2.UVDelayAlarm;
            file.OVTripEnabled = (byte)dev2.OVTripEnabled;
            file.OVPickup = dev2.OVPickup;
            file.OVDelay = (byte)dev2.OVDelay;
            file.OVPickupAlarm = dev2.OVPickupAlarm;
            file.OVDelayAlarm = (byte)dev2.OVDelayAlarm;
            file.PLEnabled = (byte)dev2.PLEnabled;
            file.PLDelay = (byte)dev2.PLDelay;
            file.PLPickup = (byte)dev2.PLPickup;
            file.SBThreshold = (byte)dev2.SBThreshold;
            file.RelayAlarms = dev2.RelayAlarms;
            file.RelayAlarms2 = dev2.RelayAlarms2;
            // Only the low four bits are kept for the relay and zone block fields.
            file.ProgRelay = (byte)(dev2.ProgRelay & 15);
            file.ZoneBlock = (byte)(dev2.ZoneBlock & 15);

            file.SysRot = (byte)sys2.SysRot;
            // Scaling bits 8 and 16 are read as flags here. Bits 2 and 4 are the scale bits read
            // in ProcesSysSettings.
            file.ForcedTripEn = (byte)((sys2.Scaling & 8) != 0 ? 1 : 0);
            file.RemoteEnabled = (byte)((sys2.Scaling & 16) != 0 ? 1 : 0);
            // This value comes from InSettings, which ProcesSysSettingsEx fills, not from sys2.
            file.ModbusQTEnabled = InSettings.SysSettings.ModbusQTEnabled;
            return file;
        }

        /// <summary>
        /// Reverses the conversion above for the settings CollectSettings returns. Disabled LT, ST,
        /// instantaneous and NOL functions are written as pickup 0, which is how the reverse
        /// direction detects them.
        /// </summary>
        public DevSettingsRegs2 ConvertSettings()
        {
            DeviceSettings setF = CollectSettings();
            DevSettingsRegs2 set2 = new DevSettingsRegs2();
            // Division is decimal and the cast truncates: 8000 / 10 / 10 = 80, and 8005 also gives
            // 80.
            set2.LTPickup = (ushort)(setF.LTEnabled != 0 ? setF.LTPickup / Multiplier / 10 : 0);
            // This reverses the delay scaling with integer division: 20 × 2 / 10 = 4, and 15 gives
            // 3.
            set2.LTDelay = (ushort)(setF.LTDelay * 2 / 10);
            set2.LTThermMem = setF.LTThermMem;
            set2.STPickup = (ushort)(setF.STEnabled != 0 ? setF.STPickup / Multiplier : 0);
            // The register holds the table position of the delay value, so 15 is written as 3.
            set2.STDelay = (ushort)(Array.IndexOf(new ushort[] { 0, 7, 10, 15, 20, 30, 40 }, setF.STDelay));
            set2.STI2T = setF.STI2T;
            set2.GFType = setF.GFType;
            set2.GFPickup = (ushort)(setF.GFPickup / Multiplier);
            set2.GFDelay = (ushort)(Array.IndexOf(new ushort[] { 0, 10, 20, 30, 40, 50 }, setF.GFDelay));
            set2.GFI2T = setF.GFI2T;
            set2.GFQTType = setF.GFQTType;
            set2.GFQTPickup =  (ushort)(setF.GFQTPickup / Multiplier);
            set2.QTInstPickup = (ushort)(setF.QTInstPickup / Multiplier);
            set2.InstantPickup = (ushort)(setF.InstantEnabled != 0 ? setF.InstantPickup / Multiplier : 0);
            set2.NOLPickup = (ushort)(setF.NOLEnabled != 0 ? setF.NOLPickup / Multiplier /10 : 0);
            set2.NOLDelay = (ushort)(setF.NOLDelay * 2/10);
            set2.NOLThermMem = setF.NOLThermMem;
            set2.UVTripEnabled = setF.UVTripEnabled;
            set2.UVPickup = setF.UVPickup;
            set2.UVDelay = setF.UVDelay;
            set2.UVPickupAlarm = setF.UVPickupAlarm;
            set2.UVDelayAlarm = setF.UVDelayAlarm;
            set2.OVTripEnabled = setF.OVTripEnabled;
            set2.OVPickup = setF.OVPickup;
            set2.OVDelay = setF.OVDelay;
            set2.OVPickupAlarm = setF.OVPickupAlarm;
            set2.OVDelayAlarm = setF.OVDelayAlarm;
            set2.PLEnabled = setF.PLEnabled;
            set2.PLDelay = setF.PLDelay;
            set2.PLPickup = setF.PLPickup;
            set2.SBThreshold = setF.SBThreshold;
            set2.RelayAlarms = setF.RelayAlarms;
            set2.RelayAlarms2 = setF.RelayAlarms2;
            set2.ProgRelay = setF.ProgRelay;
            set2.ZoneBlock = setF.ZoneBlock;
            return set2;
        }

        /// <summary>
        /// Sets the shared Multiplier: Scaling bit 2 gives 10, otherwise bit 4 gives 0.1, otherwise
        /// 1, so bit 2 wins when both are set. The neutral CT rating copies the phase rating, and
        /// PowerDemandPeriod is carried over from InSettings.
        /// </summary>
        public SystemSettings ProcesSysSettings(MODBUS.SysSettingsRegs2 sys2)
        {
            SystemSettings sys = new SystemSettings();
            sys.PowerDemandPeriod = InSettings.SysSettings.PowerDemandPeriod;
            Multiplier = (sys2.Scaling & 2) != 0 ? 10 : ((sys2.Scaling & 4) != 0 ? (decimal)0.1 : 1);
            // With Multiplier 10, a CTRating register of 80 gives 800.
            sys.CTRating = (ushort)((decimal)sys2.CTRating * Multiplier);
            sys.CTSecondary = ConvertCTSecondary(sys2.CTSecondary);
            sys.CTNeutralRating = sys.CTRating;
            sys.CTNeutralSec = ConvertCTNeutralSec(sys2.CTNeutralSec);
            sys.Frequency = (byte)sys2.Frequency;
            return sys;
        }

        /// <summary>
        /// Unlike ProcesSysSettings, this writes straight into InSettings.SysSettings.
        /// Miscellaneous bits 4 and 0x10 give CT auto polarity and Modbus QT.
        /// </summary>
        public void ProcesSysSettingsEx(SysSettingsRegs2Ex sys2ex)
        {
            InSettings.SysSettings.PowerDirection = (byte)sys2ex.PowerDirection;
            InSettings.SysSettings.BkrPosCntType = (byte)sys2ex.BkrPosCntType;
            InSettings.SysSettings.ChangeSource = (byte)sys2ex.ChangeSource;
            InSettings.SysSettings.CTAutoPolarity = (byte)((sys2ex.Miscellaneous & 4) != 0 ? 1 : 0);
            InSettings.SysSettings.ModbusQTEnabled = (byte)((sys2ex.Miscellaneous & 0x10) != 0 ? 1 : 0);
        }

        /// <summary>
        /// The baud register is in hundreds: 192 becomes "19200", and its position in BAUD_RATES is
        /// stored. FindIndex returns -1 when no entry matches, and that value is what gets cast to
        /// byte.
        /// </summary>
        public void ProcessUnitSettings(UnitSettingsRegs2 unit2)
        {
            RS485Configuration config = new RS485Configuration();
            config.Enabled = 1;
            config.RS485BaudRate = (byte)Array.FindIndex(FormRS485.BAUD_RATES, b => b == (unit2.BaudRate * 100).ToString());
            config.RS485Parity = (byte)unit2.Parity;
            config.RS485Addr = (byte)unit2.RS485Addr;
            config.ReplyDelay = (byte)unit2.ReplyDelay;
            ModbusConfig = config;
            FrmRev = Conversion.ConvertSwVer(unit2.FirmwareRev);
            // For REL_4 and later firmware, nothing here changes the personality.
            if (FrmRev < REL_4_VERSION)
            {
                Personality personality = new Personality();
                ushort per = unit2.Personality;
                personality.LTOFFEnabled = (byte)((per & 1) > 0 ? 1 : 0);
                personality.LTpickup120 = (byte)((per & 2) > 0 ? 1 : 0);
                personality.LTdelay50 = (byte)((per & 4) > 0 ? 1 : 0);
                personality.InstOverride = (byte)((per & 8) > 0 ? 1 : 0);
                personality.InstClose = (byte)((per & 0x10) > 0 ? 1 : 0);
                personality.InstBlock = (byte)((per & 0x4000) > 0 ? 1 : 0);
                personality.ZoneSelect = (byte)((per & 0x8000) > 0 ? 1 : 0);
                personality.OnlyGF = (byte)((per & 0x20) > 0 ? 1 : 0);
                personality.BackfedVDM = (byte)((per & 0x80) > 0 ? 1 : 0);
                personality.EEpotFeedback = (byte)((per & 0x100) > 0 ? 1 : 0);
                personality.Board533 = 0;
                SetPersonality(personality);
            }
        }
        
        /// <summary>
        /// The low three bits select the secondary rating, so code 2 gives 40.
        /// </summary>
        public static ushort ConvertCTSecondary(ushort ct)
        {
            return new ushort[] { 100, 50, 40, 25, 20, 1, 1, 1, }[ct & 7];               
        }
        /// <summary>
        /// Uses the same three-bit lookup with its own table, so code 0 gives 200.
        /// </summary>
        public static ushort ConvertCTNeutralSec(ushort ct)
        {
            return new ushort[] { 200, 150, 100, 50, 40, 25, 20, 18 }[ct & 7];     
        }
    }
}
