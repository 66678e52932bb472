/*
 * Moves protection settings between the form's controls and a DeviceSettings record, in both
 * directions. CollectSettings reads each control into a new record, scaling some values by 10 or
 * 100 and writing 0 for disabled controls. DisplaySettings does the reverse: it sets enable
 * checkboxes first, then loads numeric controls only for features that are on, dividing by the
 * same scales. Fields for later firmware releases or the ELVOVIO_NW unit are handled only when
 * FrmRev or the unit type allows them. OpenSysSet runs the system-settings dialog and, on a
 * change, re-enables groups and calls DisplaySysSettings, which fills the system text boxes before
 * PopulateControls. Before REL_4_1 several alarm choices are read from bits of RelayAlarms; from
 * REL_4_1 they come from their own fields.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Resources;
using System.Windows.Forms;
using System.Management;

namespace ELVOVIO
{
    public partial class Settings : UserControl, ISettings
    {
        /// <summary>
        /// Builds a new record on every call and changes no control. Fields that are not assigned,
        /// for lower FrmRev values or non-NW units, keep whatever value a new DeviceSettings gives
        /// them.
        /// </summary>
        public DeviceSettings CollectSettings()
        {
            DeviceSettings settings = new DeviceSettings();

            // Checkboxes become 1 or 0, and DisplaySettings tests most of these flags with == 1,
            // so only 1 counts as on.
            settings.LTEnabled = Convert.ToByte(ckBxLTON.Checked ? 1 : 0);
            // The long-time pickup is sent in tenths, so 1.5 on screen is sent as 15. A disabled
            // control sends 0, while the delay on the next line is read even when disabled.
            settings.LTPickup = Convert.ToUInt32(numUpDownLTpickup.Enabled ? numUpDownLTpickup.Value * 10 : 0);
            settings.LTDelay = Convert.ToUInt16(numUpDownLTdelay.Value * 10);
            settings.LTThermMem = Convert.ToByte(ckBxLTThermMem.Checked ? 1 : 0);
            settings.STEnabled = Convert.ToByte(ckBxSTON.Checked ? 1 : 0);
            settings.STPickup = Convert.ToUInt32(numUpDownSTpickup.Enabled ? numUpDownSTpickup.Value : 0);
            // The combo item text is parsed as a decimal and scaled by 100, so "0.30" is sent as
            // 30. With nothing selected the first item is used. DisplaySettings matches the value
            // back with FindStringExact on a two-decimal string, so items must be written that way
            // to round-trip.
            settings.STDelay = Convert.ToUInt16(Convert.ToDecimal(cBoxSTdelay.SelectedIndex >= 0 ? cBoxSTdelay.SelectedItem : cBoxSTdelay.Items[0]) * 100);
            settings.STI2T = Convert.ToByte(ckBxSTI2T.Checked ? 1 : 0);
            // The type is stored as the combo index plus 1, which keeps 0 for off or disabled.
            // DisplaySettings subtracts 1 when showing it.
            settings.GFType = Convert.ToByte(cBoxGFType.Enabled && cBoxGFType.SelectedIndex >= 0 ? cBoxGFType.SelectedIndex + 1 : 0);
            // GFAlarm is 1 only for GF_MODE_ALARM, the inverse of GetGFModeIndex. GF_MODE_TRIP
            // stores 0 here and is the only mode that enables the slope box.
            settings.GFAlarm = Convert.ToByte(cBoxGFMode.Enabled && cBoxGFMode.SelectedIndex == (int)Ranges.GF_MODE.GF_MODE_ALARM ? 1 : 0);
            settings.GFPickup = Convert.ToUInt32(numUpDownGFpickup.Enabled ? numUpDownGFpickup.Value : 0);
            settings.GFDelay = Convert.ToUInt16(Convert.ToDecimal(cBoxGFdelay.SelectedIndex >= 0 ? cBoxGFdelay.SelectedItem : cBoxGFdelay.Items[0]) * 100);
            // The slope is the combo index itself. ShowGFSlope clamps it back into range when
            // shown.
            settings.GFI2T = Convert.ToByte(cBoxGFSlope.Enabled && cBoxGFSlope.SelectedIndex >= 0 ? cBoxGFSlope.SelectedIndex : 0);
            // This stores the selected name's position in Ranges.GF_TYPE_NAME, not the combo
            // index. DisplaySettings reverses it by looking the name up and finding it in the
            // combo with IndexOf.
            settings.GFQTType = Convert.ToByte(cBoxQTGFType.Enabled && cBoxQTGFType.SelectedIndex >= 0 ? Array.IndexOf(Ranges.GF_TYPE_NAME, cBoxQTGFType.SelectedItem) : 0);
            settings.GFQTPickup = Convert.ToUInt32(numUpDownQTGFpickup.Enabled ? numUpDownQTGFpickup.Value : 0);
            settings.QTInstPickup = Convert.ToUInt32(numUpDownQTInst.Enabled ? numUpDownQTInst.Value : 0);
            settings.InstantEnabled = Convert.ToByte(ckBxInstON.Checked ? 1 : 0);
            settings.InstantPickup = Convert.ToUInt32(numUpDownInstPickup.Enabled ? numUpDownInstPickup.Value : 0);
            settings.NOLEnabled = Convert.ToByte(ckBxNOLON.Checked ? 1 : 0);
            // The neutral overload pickup uses tenths, like the long-time pickup.
            settings.NOLPickup = Convert.ToUInt32(numUpDownNOLpickup.Enabled ? numUpDownNOLpickup.Value * 10 : 0);
            settings.NOLDelay = Convert.ToUInt16(numUpDownNOLdelay.Value * 10);
            settings.NOLThermMem = Convert.ToByte(ckBxNOLThermMem.Checked ? 1 : 0);
            // A percent of 0 means neutral protection is off, and DisplaySettings checks the box
            // for any nonzero value.
            settings.NeutralProtPercent = Convert.ToByte(ckBxNPON.Checked ? numUpDownNPP.Value : 0);
            settings.UVTripEnabled = Convert.ToByte(ckBxUVON.Checked ? 1 : 0);
            settings.UVPickup = Convert.ToUInt16(numUpDownUVpickup.Enabled ? numUpDownUVpickup.Value : 0);
            settings.UVDelay = Convert.ToByte(numUpDownUVdelay.Value);
            settings.UVPickupAlarm = Convert.ToUInt16(numUpDownUVpickupAlm.Enabled ? numUpDownUVpickupAlm.Value : 0);
            settings.UVDelayAlarm = Convert.ToByte(numUpDownUVdelayAlm.Value);
            settings.OVTripEnabled = Convert.ToByte(ckBxOVON.Checked ? 1 : 0);
            settings.OVPickup = Convert.ToUInt16(numUpDownOVpickup.Enabled ? numUpDownOVpickup.Value : 0);
            settings.OVDelay = Convert.ToByte(numUpDownOVdelay.Value);
            settings.OVPickupAlarm = Convert.ToUInt16(numUpDownOVpickupAlm.Enabled ? numUpDownOVpickupAlm.Value : 0);
            settings.OVDelayAlarm = Convert.ToByte(numUpDownOVdelayAlm.Value);
            settings.PLEnabled = Convert.ToByte(ckBxPhaseLossTrip.Checked ? 1 : 0);
            settings.PLAlarmEnabled = Convert.ToByte(ckBxPhaseLossAlm.Checked ? 1 : 0);
            settings.PLDelay = Convert.ToByte(numUpDownPhaseLossDelay.Enabled ? numUpDownPhaseLossDelay.Value : 0);
            settings.PLPickup = Convert.ToByte(numUpDownNSOV.Enabled ? numUpDownNSOV.Value : 0);
            // Rotation is 1 for ABC and 0 otherwise. DisplaySettings only logs the rotation
            // buttons and does not set them from this field.
            settings.SysRot = Convert.ToByte(radBtnABC.Checked ? 1 : 0);
            // A threshold of 0 means detection is off, and DisplaySettings checks the box when the
            // value is above 0.
            settings.SBThreshold = Convert.ToByte(chkBoxDetection.Checked ? numUpDownSluggishBrkr.Value : 0);
            settings.ForcedTripEn = Convert.ToByte(ckBxForcedTripEn.Checked ? 1 : 0);
            settings.RemoteEnabled = Convert.ToByte(ckBxRemoteSetEn.Checked ? 1 : 0);
            settings.ModbusQTEnabled = Convert.ToByte(ckBxQTCtrlEn.Checked ? 1 : 0);
            // This stores the .index of the chosen PROG_RELEY_STATE entry, not the combo position.
            // DisplaySettings finds the entry again with Array.FindIndex.
            settings.ProgRelay = Convert.ToByte(cBoxProgRelay.SelectedIndex >= 0 ? Ranges.PROG_RELEY_STATE[cBoxProgRelay.SelectedIndex].index : 0);
            // Units other than ELVOVIO_NW always take the relay 1 alarms. On ELVOVIO_NW they are
            // taken only while relay 1 is in the alarm state (grpRR1 visible); otherwise 0 is
            // sent.
            settings.RelayAlarms = (FormMain.UnitType != MODBUS.UNIT_TYPE.ELVOVIO_NW || grpRR1.Visible) ? GetRelay(ALARM.R1) : (UInt16)0;

            // The zone-block byte is cleared first and then ORed with ST 0x01, Inst 0x02 and GF
            // 0x04. With ST and GF checked the value is 0x05.
            if (FrmRev >= REL_3_VERSION)
            {
                settings.ZoneBlock = 0;
                settings.ZoneBlock |= Convert.ToByte(ckBxZoneBlockST.Checked ? 0x01 : 0);
                settings.ZoneBlock |= Convert.ToByte(ckBxZoneBlockInst.Checked ? 0x02 : 0);
                settings.ZoneBlock |= Convert.ToByte(ckBxZoneBlockGF.Checked ? 0x04 : 0);

            }

            // Unbalance and reverse-power fields exist from REL_4. Their pickups and delays are
            // read even when the mode combo is disabled.
            if (FrmRev >= REL_4_VERSION)
            {
                settings.UBMode = Convert.ToByte(cBoxUBMode.Enabled && cBoxUBMode.SelectedIndex >= 0 ? cBoxUBMode.SelectedIndex : 0);
                settings.UBPickup = Convert.ToUInt16(numUpDownUBpickup.Value);
                settings.UBDelay = Convert.ToUInt16(numUpDownUBdelay.Value);
                settings.RPMode = Convert.ToByte(cBoxRPMode.Enabled && cBoxRPMode.SelectedIndex >= 0 ? cBoxRPMode.SelectedIndex : 0);
                settings.RPPickup = Convert.ToUInt16(numUpDnRPpickup.Value);
                settings.RPDelay = Convert.ToByte(numUpDnRPdelay.Value);
            }

            if (FrmRev >= REL_4_1_VERSION)
            {
                settings.CurrentAlarm = Convert.ToUInt32(numUpDnCurrentAlarm.Enabled ? numUpDnCurrentAlarm.Value : 0);
            }

            // Relay 2 uses the same encoding as relay 1 and the same zone-block bit layout. It is
            // written for any ELVOVIO_NW revision, but DisplaySettings shows relay 2 only from
            // REL_4_1.
            if (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW)
            {
                settings.ProgRelay2 = Convert.ToByte(cBoxProgRelay2.SelectedIndex >= 0 ? Ranges.PROG_RELEY_STATE[cBoxProgRelay2.SelectedIndex].index : 0);
                // Relay 2 alarms are sent only while grpRR2 is visible, which DisplaySettings ties
                // to relay 2 being in the alarm state.
                settings.RelayAlarms2 = grpRR2.Visible ? GetRelay(ALARM.R2) : (UInt16)0;
                settings.ShuntCloseEnabled = Convert.ToByte(ckBxCloseBkrOutput.Checked ? 1 : 0);
                settings.OpenCircuitCT = Convert.ToByte(ckBxCTOpenCircuit.Checked ? 1 : 0);
                settings.ZoneBlock2 = 0;
                settings.ZoneBlock2 |= Convert.ToByte(ckBxZoneBlockST2.Checked ? 0x01 : 0);
                settings.ZoneBlock2 |= Convert.ToByte(ckBxZoneBlockInst2.Checked ? 0x02 : 0);
                settings.ZoneBlock2 |= Convert.ToByte(ckBxZoneBlockGF2.Checked ? 0x04 : 0);

            }

            return settings;
        }

        /// <summary>
        /// Shows the dialog with the current system settings, the unit, whether settings are
        /// available, whether a connection exists, and FrmRev. It returns true only after OK, and
        /// only when the settings or revision changed or no settings were available yet; in that
        /// case the result is applied. The using block disposes the dialog on every path.
        /// </summary>
        public bool OpenSysSet(CommIntf.CONNECTION connection, MODBUS.UNIT_TYPE unit)
        {
            using (var pop = new FormSysSet(DispSettings.SysSettings, unit, SettingsAvailable, connection != CommIntf.CONNECTION.NONE, FrmRev))
            {
                if (pop.ShowDialog() == DialogResult.OK)
                {
                    SystemSettings newSettings = pop.GetSysSettings();
                    // When SettingsAvailable is false, the result is applied even if it equals the
                    // current settings, so a first setup always reaches the display steps.
                    if (!DispSettings.SysSettings.Equals(newSettings) || FrmRev != pop.FrmRev || !SettingsAvailable)
                    {
                        DispSettings.SysSettings = newSettings;
                        // Offline the revision chosen in the dialog drives which groups are shown.
                        // With a live unit its own FrmRev is kept.
                        EnableSettingsGrps(true, unit, connection != CommIntf.CONNECTION.NONE ? FrmRev : pop.FrmRev);
                        UpdateStatus(connection, connection != CommIntf.CONNECTION.NONE ? FrmRev : pop.FrmRev);
                        // These steps follow EnableSettingsGrps because DisplaySysSettings reads
                        // the Enabled state of grpSysSet, grpPowerDir and grpPowerDemandPeriod.
                        // Marking the settings changed comes last.
                        ConfigureRelays();
                        DisplaySysSettings(Source);
                        IndicateSettingsChanged(true);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the cBoxGFMode index that DisplaySettings selects: 0 when GFType is 0, otherwise
        /// 1 or 2. The starting -1 is replaced in both branches, so it is never returned.
        /// </summary>
        private int GetGFModeIndex (DeviceSettings settings)
        {
            int index = -1;
 
            if (settings.GFType > 0)
            {
                // Before REL_4_1 the ground-fault alarm choice is bit ALM_GROUND_FAULT of
                // RelayAlarms; from REL_4_1 it is the GFAlarm field. Mode 1 means bit clear or
                // GFAlarm 0, mode 2 means set. GFType 0 always gives mode 0.
                index = FrmRev < REL_4_1_VERSION ? ((settings.RelayAlarms & ALARM_RELAY_TYPE.ALM_GROUND_FAULT) == 0 ? 1 : 2) : 
                    (settings.GFAlarm == 0 ? 1 : 2);
            }
            else
            {
                index = 0;
            }

            return index;
        }

        /// <summary>
        /// The slope box is enabled only while the mode combo is enabled and set to GF_MODE_TRIP.
        /// An out-of-range index selects entry 0, so 5 with three items shows the first slope. A
        /// disabled box gets -1, leaving nothing selected.
        /// </summary>
        private void ShowGFSlope(int index)
        {
            cBoxGFSlope.Enabled = cBoxGFMode.Enabled && cBoxGFMode.SelectedIndex == (int)Ranges.GF_MODE.GF_MODE_TRIP;
            cBoxGFSlope.SelectedIndex = cBoxGFSlope.Enabled ? (index >= 0 && index < cBoxGFSlope.Items.Count ? index : 0) : -1;
        }

        /// <summary>
        /// Records the source and fills the system text boxes only while grpSysSet is enabled.
        /// PopulateControls runs either way. Any exception goes to InternalError, and the end
        /// message is logged after the catch in both cases.
        /// </summary>
        public void DisplaySysSettings(string brkr)
        {
            try
            {
                _logWriter.log("Display System Settings Begin");
                Source = brkr;

                if (grpSysSet.Enabled)
                {
                    txtCT.Text = Convert.ToString(DispSettings.SysSettings.CTRating);
                    _logWriter.log(String.Format("CT Rating: {0}",txtCT.Text ));
                    // The CT secondary is held in hundredths, so 500 is shown as "5.00"; the
                    // neutral secondary below uses the same scale.
                    txtCTSecond.Text = (Convert.ToDecimal(DispSettings.SysSettings.CTSecondary) / 100).ToString("F2");

                    // Secondary fields and their labels are shown only for ELVOVIO_II and
                    // ELVOVIO_GF.
                    lblampsCTsecond.Visible = txtCTSecond.Visible = lblCTSecond.Visible = FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_II || FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF;
                    _logWriter.log(String.Format("CT Secondary: {0}", txtCTSecond.Text));
                    txtCTNeutral.Text = Convert.ToString(DispSettings.SysSettings.CTNeutralRating);
                    _logWriter.log(String.Format("CT Neutral: {0}", txtCTNeutral.Text));
                    txtCTNeutSec.Text = (Convert.ToDecimal(DispSettings.SysSettings.CTNeutralSec) / 100).ToString("F2"); 
                    
                    lblampsCTNeutSec.Visible = txtCTNeutSec.Visible = lblCTNeutralSec.Visible = FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_II || FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF;
                    _logWriter.log(String.Format("CT Neutral Secondary: {0}", txtCTNeutSec.Text));
                    txtFreq.Text = Convert.ToString(DispSettings.SysSettings.Frequency);
                    // BkrPosCntType is used directly as an index into the name table.
                    txtPosContactType.Text = Ranges.BKR_POS_CNT_TYPE[(int)DispSettings.SysSettings.BkrPosCntType];
                    // Only the low bit of PowerDirection picks the name, so 3 shows entry 1. The
                    // box is blank while grpPowerDir is disabled.
                    txtPowerDir.Text = grpPowerDir.Enabled ? Ranges.POWER_DIRECTION[DispSettings.SysSettings.PowerDirection & 0x0001] : "";
                    // The polarity table depends on the revision. A stored value past the table's
                    // end falls back to entry 0, so 4 with three entries shows the first name.
                    string[] CTPolarity = FrmRev >= REL_4_1_VERSION? Ranges.RANGE_CT_POLARITY_4_1: Ranges.RANGE_CT_POLARITY_4_0;
                    txtCTPolarity.Text = CTPolarity[DispSettings.SysSettings.CTAutoPolarity < CTPolarity.Length ? DispSettings.SysSettings.CTAutoPolarity : 0];
                    txtPowerDemandPeriod.Text = grpPowerDemandPeriod.Enabled ? ( DispSettings.SysSettings.PowerDemandPeriod).ToString() : "";
                    // These two groups follow _unit, while the secondary fields above follow
                    // FormMain.UnitType.
                    grpHPC.Visible = _unit == MODBUS.UNIT_TYPE.ELVOVIO_GF;
                    grpBrkL.Visible = _unit == MODBUS.UNIT_TYPE.ELVOVIO_NW;
                    txtHPC.Text = (DispSettings.SysSettings.HPCdevice) != 0 ? "Yes" : "No";
                    txtBrkL.Text = (DispSettings.SysSettings.BreakerL) != 0 ? "Yes" : "No";
                    grpCTPolarity.Text = FrmRev >= REL_4_1_VERSION ? Settings.CT_POLARITY_4_1 : Settings.CT_POLARITY_4_0;
                }

                PopulateControls();
            }
            catch (System.Exception ex)
            {
                InternalError(ex);
            }
            _logWriter.log("Display System Settings End");

        }

        /// <summary>
        /// Stores the record in InSettings and DispSettings, then sets the controls from it. Many
        /// numeric controls are loaded only when their feature is on, so otherwise they keep their
        /// earlier values. It finishes by marking settings unchanged and, on Modbus connections,
        /// making the control read-only.
        /// </summary>
        public void DisplaySettings(string brkr, DeviceSettings settings)
        {
            try
            {
                _logWriter.log("Display Settings Begin");
                Source = brkr;
                InSettings.DevSettings = DispSettings.DevSettings = settings;
                ckBxLTON.Checked = settings.LTEnabled == 1;

                // Long-time values load only when the feature is on and the pickup control is
                // enabled. Tenths are divided back, so 15 shows as 1.5.
                if (ckBxLTON.Checked && numUpDownLTpickup.Enabled)
                {
                    numUpDownLTpickup.Value = Convert.ToDecimal(settings.LTPickup) / 10;
                    _logWriter.log(String.Format("LT Pickup: {0}", numUpDownLTpickup.Value));
                    SetNumUpDown(numUpDownLTdelay, Convert.ToDecimal(settings.LTDelay) / 10);
                    _logWriter.log(String.Format("LT Delay: {0}", numUpDownLTdelay.Value));
                    ckBxLTThermMem.Checked = settings.LTThermMem == 1;
                }

                ckBxSTON.Checked = settings.STEnabled == 1;
                // With ST disabled and instantaneous checked, no ST values are loaded. ckBxInstON
                // still has its state from before this call, since it is set further down.
                if (!ckBxSTON.Enabled && ckBxInstON.Checked)
                {

                }
                else if (ckBxSTON.Checked)
                {
                    SetNumUpDown(numUpDownSTpickup, settings.STPickup);
                    _logWriter.log(String.Format("ST Pickup: {0}", numUpDownSTpickup.Value));
                    // The stored delay becomes two-decimal text, so 30 looks for "0.30". If no
                    // item matches, FindStringExact gives -1 and nothing is selected.
                    cBoxSTdelay.SelectedIndex = cBoxSTdelay.FindStringExact((Convert.ToDecimal(settings.STDelay) / 100).ToString("F2"));
                    _logWriter.log(String.Format("ST Delay: {0}", cBoxSTdelay.SelectedItem));
                    ckBxSTI2T.Checked = settings.STI2T != 0;
                }
                
                // Mode is set before type. GFType 0 gives mode 0 and type index -1, so no type is
                // selected.
                cBoxGFMode.SelectedIndex = cBoxGFMode.Enabled ? GetGFModeIndex(settings) : -1;
                cBoxGFType.SelectedIndex = cBoxGFType.Enabled ? settings.GFType - 1 : -1;
                _logWriter.log(String.Format("Display GF Mode: {0}, Type: {1}", cBoxGFMode.SelectedItem, cBoxGFType.SelectedItem));

                if (cBoxGFMode.SelectedIndex > 0)
                {
                    // The pickup is assigned directly rather than through SetNumUpDown, so the
                    // stored value must lie within the control's Minimum and Maximum. Otherwise
                    // NumericUpDown throws and InternalError handles it.
                    numUpDownGFpickup.Value = numUpDownGFpickup.Enabled ? settings.GFPickup : 0;
                    _logWriter.log(String.Format("GF Pickup: {0}", numUpDownGFpickup.Value));
                    cBoxGFdelay.SelectedIndex = cBoxGFdelay.Enabled ? cBoxGFdelay.FindStringExact((Convert.ToDecimal(settings.GFDelay) / 100).ToString("F2")) : -1;
                    _logWriter.log(String.Format("GF Delay: {0}", cBoxGFdelay.SelectedItem));
                    ShowGFSlope(settings.GFI2T);
                    _logWriter.log(String.Format("GF Slope: {0}", cBoxGFSlope.SelectedItem));

                }

                // The stored number indexes GF_TYPE_NAME, and that name is then found in the
                // combo. If the combo lacks the name, IndexOf gives -1 and nothing is selected.
                cBoxQTGFType.SelectedIndex = cBoxQTGFType.Enabled ? 
                    cBoxQTGFType.Items.IndexOf(Ranges.GF_TYPE_NAME[settings.GFQTType]) : -1;
                _logWriter.log(String.Format("Display QT GF Type: {0}", cBoxQTGFType.SelectedItem));

                // The QT pickup loads only when an entry after the first is selected.
                if (cBoxQTGFType.SelectedIndex > 0)
                {
                    numUpDownQTGFpickup.Value = numUpDownQTGFpickup.Enabled ? settings.GFQTPickup : 0;
                    _logWriter.log(String.Format("QT GF Pickup: {0}", numUpDownQTGFpickup.Value));
                }

                ckBxInstON.Checked = settings.InstantEnabled == 1;
                // Mirrors the ST case. Instantaneous values are skipped when its checkbox is
                // disabled and ST is checked.
                if (!ckBxInstON.Enabled && ckBxSTON.Checked)
                {

                }
                else if (ckBxInstON.Checked)
                {
                    SetNumUpDown(numUpDownInstPickup, ckBxInstON.Checked ? settings.InstantPickup : 0);
                    _logWriter.log(String.Format("Inst Pickup: {0}", numUpDownInstPickup.Value));
                }

                // The QT instantaneous pickup depends only on whether its control is enabled, not
                // on any checkbox.
                if (numUpDownQTInst.Enabled)
                {
                    numUpDownQTInst.Value = settings.QTInstPickup;
                    _logWriter.log(String.Format("QT Inst Pickup: {0}",numUpDownQTInst.Value));
                }

                // Before REL_4 the neutral overload trip is shown; from REL_4 the neutral
                // protection percent is shown. ShowNeutralSettings then adjusts the display for
                // FrmRev.
                if (FrmRev < REL_4_VERSION)
                {
                    ckBxNOLON.Checked = settings.NOLEnabled == 1;
                    numUpDownNOLpickup.Enabled = numUpDownNOLdelay.Enabled = ckBxNOLThermMem.Enabled = ckBxNOLON.Checked;
                    if (ckBxNOLON.Checked)
                    {
                        numUpDownNOLpickup.Value = Convert.ToDecimal(settings.NOLPickup) / 10;
                        _logWriter.log(String.Format("NOL Pickup: {0}", numUpDownNOLpickup.Value));
                        numUpDownNOLdelay.Value = Convert.ToDecimal(settings.NOLDelay) / 10;
                        _logWriter.log(String.Format("NOL Delay: {0}", numUpDownNOLdelay.Value));
                        ckBxNOLThermMem.Checked = settings.NOLThermMem == 1;
                    }
                }
                else
                {
                    ckBxNPON.Checked = settings.NeutralProtPercent != 0;
                    // When neutral protection is off, the spinner keeps its current value instead
                    // of showing 0.
                    numUpDownNPP.Value = ckBxNPON.Checked ? settings.NeutralProtPercent : numUpDownNPP.Value;
                    _logWriter.log(String.Format("NP: {0}", numUpDownNPP.Value));
                }
                ShowNeutralSettings(FrmRev);

                if (FrmRev >= REL_4_VERSION)
                {
                    // The stored unbalance mode is used directly as the combo index. Pickup and
                    // delay load only for a mode above 0, each passed through Ranges.SetNumUpDown.
                    cBoxUBMode.SelectedIndex = (int) settings.UBMode;
                    if (cBoxUBMode.SelectedIndex > 0)
                    {
                        numUpDownUBpickup.Value = settings.UBPickup;
                        Ranges.SetNumUpDown(numUpDownUBpickup);
                        _logWriter.log(String.Format("UB Pickup: {0}", numUpDownUBpickup.Value));
                        numUpDownUBdelay.Value = settings.UBDelay;
                        Ranges.SetNumUpDown(numUpDownUBdelay);
                        _logWriter.log(String.Format("UB Delay: {0}", numUpDownUBdelay.Value));
                    }
                }

                // Voltage pickups are first reset to their least restrictive ends: UV to the
                // minimum, OV to the maximum. A disabled function then shows that end rather than
                // a leftover value.
                numUpDownUVpickup.Value = numUpDownUVpickup.Minimum;
                numUpDownOVpickup.Value = numUpDownOVpickup.Maximum;
                numUpDownUVpickupAlm.Value = numUpDownUVpickupAlm.Minimum;
                numUpDownOVpickupAlm.Value = numUpDownOVpickupAlm.Maximum;
                ckBxUVON.Checked = settings.UVTripEnabled == 1;
                ckBxOVON.Checked = settings.OVTripEnabled == 1;
                // Before REL_4_1 the UV and OV alarms are bits ALM_UNDER_VOLTAGE and
                // ALM_OVER_VOLTAGE of RelayAlarms. From REL_4_1 a nonzero alarm pickup means the
                // alarm is on.
                ckBxUValm.Checked = FrmRev < REL_4_1_VERSION ? 
                    (settings.RelayAlarms & ALARM_RELAY_TYPE.ALM_UNDER_VOLTAGE) != 0 : 
                    settings.UVPickupAlarm > 0;
                ckBxOValm.Checked = FrmRev < REL_4_1_VERSION ? 
                    (settings.RelayAlarms & ALARM_RELAY_TYPE.ALM_OVER_VOLTAGE) != 0 : 
                    settings.OVPickupAlarm > 0;
                
                // Before REL_2 there is no separate alarm pickup, so an alarm-only UV setting
                // loads the trip pickup and delay. From REL_2 the alarm has its own fields below.
                if (ckBxUVON.Checked || (ckBxUValm.Checked && !(FrmRev >= REL_2_VERSION)))
                {

                    numUpDownUVpickup.Value = Convert.ToDecimal(settings.UVPickup);
                    numUpDownUVdelay.Value = Convert.ToDecimal(settings.UVDelay);
                }
                SetNumUpDown(numUpDownUVpickup);
                _logWriter.log(String.Format("Under Voltage: {0}, {1}, {2}", ckBxUVON.Checked ? 1 : 0, numUpDownUVpickup.Value, numUpDownUVdelay.Value));
                if (ckBxUValm.Checked && FrmRev >= REL_2_VERSION)
                {
                    numUpDownUVpickupAlm.Value = Convert.ToDecimal(settings.UVPickupAlarm);
                    numUpDownUVdelayAlm.Value = Convert.ToDecimal(settings.UVDelayAlarm);
                }

                SetNumUpDown(numUpDownUVpickupAlm);
                _logWriter.log(String.Format("Under Voltage Alarm: {0}, {1}, {2}", ckBxUValm.Checked ? 1 : 0, numUpDownUVpickupAlm.Value, numUpDownUVdelayAlm.Value));
                // OV follows the same revision rule as UV above.
                if (ckBxOVON.Checked || (ckBxOValm.Checked && !(FrmRev >= REL_2_VERSION)))
                {
                    numUpDownOVpickup.Value = Convert.ToDecimal(settings.OVPickup);
                    numUpDownOVdelay.Value = Convert.ToDecimal(settings.OVDelay);
                }
                SetNumUpDown(numUpDownOVpickup);
                _logWriter.log(String.Format("Over Voltage: {0}, {1}, {2}", ckBxOVON.Checked ? 1 : 0, numUpDownOVpickup.Value, numUpDownOVdelay.Value));
                if (ckBxOValm.Checked && FrmRev >= REL_2_VERSION)
                {
                    numUpDownOVpickupAlm.Value = Convert.ToDecimal(settings.OVPickupAlarm);
                    numUpDownOVdelayAlm.Value = Convert.ToDecimal(settings.OVDelayAlarm);
                }

                SetNumUpDown(numUpDownOVpickupAlm);
                _logWriter.log(String.Format("Over Voltage Alarm: {0}, {1}, {2}", ckBxOValm.Checked ? 1 : 0, numUpDownOVpickupAlm.Value, numUpDownOVdelayAlm.Value));
                // The phase-loss delay is enabled and loaded only when the trip is on.
                ckBxPhaseLossTrip.Checked = settings.PLEnabled == 1;
                numUpDownPhaseLossDelay.Enabled = ckBxPhaseLossTrip.Checked;
                if (ckBxPhaseLossTrip.Checked)
                {
                    numUpDownPhaseLossDelay.Value = settings.PLDelay;

                }
                SetNumUpDown(numUpDownPhaseLossDelay);
                // Before REL_4_1 the phase loss alarm is bit ALM_PHASE_LOSS_REV of RelayAlarms;
                // from REL_4_1 it is PLAlarmEnabled.
                ckBxPhaseLossAlm.Checked = FrmRev < REL_4_1_VERSION ? (settings.RelayAlarms & ALARM_RELAY_TYPE.ALM_PHASE_LOSS_REV) != 0 : settings.PLAlarmEnabled != 0;
                // The NSOV pickup serves both trip and alarm, so either checkbox enables and loads
                // it.
                numUpDownNSOV.Enabled = ckBxPhaseLossTrip.Checked || ckBxPhaseLossAlm.Checked;
                if (ckBxPhaseLossTrip.Checked || ckBxPhaseLossAlm.Checked)
                {
                    numUpDownNSOV.Value = settings.PLPickup;
                }
                SetNumUpDown(numUpDownNSOV);
                UpdatePhaseState();
                _logWriter.log(String.Format("Phase Loss / Rev: {0}, {1}, {2}, {3}", ckBxPhaseLossTrip.Checked ? 1 : 0, ckBxPhaseLossAlm.Checked ? 1 : 0, numUpDownPhaseLossDelay.Value, numUpDownNSOV.Value));
                _logWriter.log(String.Format("System Rotation: {0}{1}", EnDis(radBtnABC.Enabled ), radBtnABC.Enabled ? " - " + (radBtnABC.Checked ? "ABC" : "CBA") : ""));
                // A threshold above 0 checks detection and enables the spinner, and the value
                // loads only in that case.
                chkBoxDetection.Checked = settings.SBThreshold > 0;
                numUpDownSluggishBrkr.Enabled = chkBoxDetection.Checked;
                if (numUpDownSluggishBrkr.Enabled)
                {
                    numUpDownSluggishBrkr.Value = Convert.ToDecimal(settings.SBThreshold);
                    SetNumUpDown(numUpDownSluggishBrkr);
                    _logWriter.log(String.Format("Sluggish Brkr: {0}", numUpDownSluggishBrkr.Value));
                }
                ckBxForcedTripEn.Checked = settings.ForcedTripEn == 1;
                ckBxRemoteSetEn.Checked = settings.RemoteEnabled == 1;
                ckBxQTCtrlEn.Checked = settings.ModbusQTEnabled == 1;

                // The reverse-power group is shown from REL_4. Its mode is -1 while the group is
                // disabled, and pickup and delay load only for a mode above 0.
                grpRevPower.Visible = FrmRev >= REL_4_VERSION;
                if (FrmRev >= REL_4_VERSION)
                {
                    cBoxRPMode.SelectedIndex = grpRevPower.Enabled ? (int) settings.RPMode : -1;
                    if (cBoxRPMode.SelectedIndex > 0)
                    {
                        numUpDnRPpickup.Value = (decimal)settings.RPPickup;
                        numUpDnRPdelay.Value = (decimal)settings.RPDelay;
                    }
                    
                    SetNumUpDown(numUpDnRPpickup);
                    SetNumUpDown(numUpDnRPdelay);
                }
                ckBxCloseBkrOutput.Checked = settings.ShuntCloseEnabled == 1;
                ckBxCTOpenCircuit.Checked = settings.OpenCircuitCT == 1;
                // SetDependentAlarms runs after the CT open-circuit box is set, so the dependent
                // controls follow its new state.
                SetDependentAlarms(ckBxCTOpenCircuit, ckBxCTOpenCircuit1, ckBxCTOpenCircuit2);
                // ShowSystemAlarms gets a new UserSettings that pairs the current system settings
                // with the incoming device settings.
                ShowSystemAlarms(new UserSettings()
                {
                    SysSettings = DispSettings.SysSettings,
                    DevSettings = settings

                });
                // The programmable relay exists from REL_3.
                grpProgRelay.Visible = FrmRev >= REL_3_VERSION;

                if (FrmRev >= REL_3_VERSION)
                {
                    // FindIndex gives -1 when the stored value matches no entry. The alarm and
                    // zone-block groups for relay 1 then stay hidden.
                    cBoxProgRelay.SelectedIndex = Array.FindIndex(Ranges.PROG_RELEY_STATE, p => p.index == settings.ProgRelay);
                    grpRR1.Visible = cBoxProgRelay.SelectedIndex >= 0
                        && Ranges.PROG_RELEY_STATE[cBoxProgRelay.SelectedIndex].index == (int)Ranges.SETTING_STATES.ALARMS_RELEY;
                    bool zoneBlock1 = cBoxProgRelay.SelectedIndex >= 0 
                        && Ranges.PROG_RELEY_STATE[cBoxProgRelay.SelectedIndex].index == (int)Ranges.SETTING_STATES.Z_BLOCK;
                    grpZoneBlock1.Visible = zoneBlock1;
                    if (zoneBlock1)
                    {
                        ShowZoneBlock(ALARM.R1, settings.ZoneBlock);
                    }
                }

                // Relay 1 alarms are shown only when R1AlarmVisible allows them for this revision.
                if (R1AlarmVisible(FrmRev))
                    ShowRelay(ALARM.R1,settings.RelayAlarms);

                // Relay 2 and the close output exist only on ELVOVIO_NW from REL_4_1.
                bool relay2 = FrmRev >= REL_4_1_VERSION && FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW;
                grpProgRelay2.Visible = ckBxCloseBkrOutput.Visible = relay2;
                if (relay2)
                {
                    // Relay 2 uses the same lookup and visibility rules as relay 1.
                    cBoxProgRelay2.SelectedIndex = Array.FindIndex(Ranges.PROG_RELEY_STATE, p => p.index == settings.ProgRelay2);
                    grpRR2.Visible = cBoxProgRelay2.SelectedIndex >= 0
                        && Ranges.PROG_RELEY_STATE[cBoxProgRelay2.SelectedIndex].index == (int)Ranges.SETTING_STATES.ALARMS_RELEY;
                    bool zoneBlock2 = cBoxProgRelay2.SelectedIndex >= 0
                        && Ranges.PROG_RELEY_STATE[cBoxProgRelay2.SelectedIndex].index == (int)Ranges.SETTING_STATES.Z_BLOCK;
                    grpZoneBlock2.Visible = zoneBlock2;
                    if (zoneBlock2)
                    {
                        ShowZoneBlock(ALARM.R2, settings.ZoneBlock2);
                    }

                    // Relay 2 alarms are loaded even when grpRR2 is hidden.
                    ShowRelay(ALARM.R2, settings.RelayAlarms2);
                }

                // The current alarm loads only while its control is enabled, which CollectSettings
                // also requires before sending a nonzero value.
                if (numUpDnCurrentAlarm.Enabled)
                {
                    SetNumUpDown(numUpDnCurrentAlarm, Convert.ToDecimal(settings.CurrentAlarm));
                    _logWriter.log(String.Format("Current Alarm: {0}", numUpDnCurrentAlarm.Value));
                }

                // For a trip unit the voltage groups follow status bit STS_VDM_ATTACHED, or are
                // enabled while no status has been read. Settings from other sources always enable
                // them.
                EnableVoltageGrps(SettingsSource == DATA_SOURCE.DATA_TRIP_UNIT ? (_status == null || ((_status.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0)) : true, FrmRev);
                // Freshly loaded values are marked as not changed.
                IndicateSettingsChanged(false);

                // Over a USB or network Modbus connection the whole control becomes read-only
                // after loading.
                if (_connection == CommIntf.CONNECTION.USB_MODBUS ||
                    _connection == CommIntf.CONNECTION.NET_MODBUS)
                {
                    SetReadOnly(this, true);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception goes to InternalError, and the end message is logged afterwards
                // either way.
                InternalError(ex);
            }
            _logWriter.log("Display Settings End");
        }
    }
}
