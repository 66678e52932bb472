/*
 * Event handlers for the Settings control that keep dependent inputs consistent as the user
 * toggles protection functions, picks modes or changes pickups. A typical handler enables or
 * disables the linked numeric and combo controls, calls SetNumUpDown on them, repopulates pickup
 * ranges that depend on the changed value, mirrors the chosen mode into the alarm relay checkboxes
 * through SetDependentAlarms, and flags unsaved changes with IndicateSettingsChanged(true).
 * Undervoltage and overvoltage pickups are cross-bounded for both the trip and alarm sets, so UV
 * stays at least 12 below OV. FrmRev gates behaviour: below REL_2_VERSION the UV/OV alarm
 * checkboxes drive the trip pickups, and below REL_4_1_VERSION the second relay checkbox of each
 * alarm copies the first and is disabled. Handlers wrapped in try/catch route exceptions to
 * InternalError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELVOVIO
{
	public partial class Settings : UserControl, ISettings
	{
        /// <summary>
        /// Both programmable relay combo boxes are filled by the same Ranges call, so the two
        /// relays offer identical choices.
        /// </summary>
        private void PopulateProgReley() 
	    {
            Ranges.PopulateProgReley(cBoxProgRelay);
            Ranges.PopulateProgReley(cBoxProgRelay2);
        }

        private void PopulateCurrentAlarm()
        {
            // The current alarm pickup range is built from the CT rating and secondary, whether
            // the personality's LTpickup120 is nonzero, and the firmware revision.
            Ranges.PopulateLTpickup(numUpDnCurrentAlarm, DispSettings.SysSettings.CTRating, DispSettings.SysSettings.CTSecondary, _personality.LTpickup120 != 0, FrmRev);
        }

        /// <summary>
        /// Turns the undervoltage trip pickup and delay on or off together and re-applies the UV/OV
        /// gap. When either side is disabled, PopulateOVpickup is called in place of the coupling.
        /// </summary>
        void UVStateChanged(bool enabled)
        {
            // Pickups enabled
            numUpDownUVpickup.Enabled = enabled;
            numUpDownUVdelay.Enabled = enabled;

            // Example: with OV pickup at 110, UV maximum becomes the smaller of the Ranges limit
            // and 98.
            if (numUpDownUVpickup.Enabled && numUpDownOVpickup.Enabled)
            {
                // Setting max boundries
                numUpDownUVpickup.Maximum = Math.Min(Ranges.UVMax(FrmRev >= REL_2_VERSION), 
                                                     numUpDownOVpickup.Value - 12);
            }
            else // Reset settings
            {
                PopulateOVpickup();
            }

            // Change Bkg colors
            SetNumUpDown(numUpDownUVdelay);
            SetNumUpDown(numUpDownUVpickup);
        }

        /// <summary>
        /// Mirror of UVStateChanged: OV minimum is raised to UV pickup plus 12 while both are
        /// enabled. When either side is disabled, PopulateUVpickup is called instead.
        /// </summary>
        void OVStateChanged(bool enabled)
        {
            // Pickups enabled
            numUpDownOVpickup.Enabled = enabled;
            numUpDownOVdelay.Enabled = enabled;

            if (numUpDownOVpickup.Enabled && numUpDownUVpickup.Enabled)
            {
                // Setting min boundries
                numUpDownOVpickup.Minimum  = Math.Max(Ranges.OVMin(FrmRev >= REL_2_VERSION), 
                                                      numUpDownUVpickup.Value + 12);
            }
            else // Reset settings
            {
                PopulateUVpickup();
            }

            // Change Bkg colors
            SetNumUpDown(numUpDownOVpickup);
            SetNumUpDown(numUpDownOVdelay);
        }

        /// <summary>
        /// On REL_2_VERSION firmware and later, the alarm set has its own UV pickup and delay,
        /// enabled only by ckBxUValm and bounded 12 below the OV alarm pickup. Older firmware has
        /// no separate alarm set, so control falls to the trip UV logic.
        /// </summary>
        void UVStateChangedAlm(SwVer rev)
        {
            if (rev >= REL_2_VERSION)
            {
                // Pickups enabled
                numUpDownUVpickupAlm.Enabled = ckBxUValm.Checked;
                numUpDownUVdelayAlm.Enabled  = ckBxUValm.Checked;

                if (numUpDownUVpickupAlm.Enabled  && numUpDownOVpickupAlm.Enabled)
                {
                    // Setting max boundries
                    numUpDownUVpickupAlm.Maximum = Math.Min(Ranges.UVMax(FrmRev >= REL_2_VERSION), 
                                                            numUpDownOVpickupAlm.Value - 12);
                }
                else // Reset settings
                    PopulateOVpickup();

                // Change Bkg colors
                SetNumUpDown(numUpDownUVpickupAlm);
                SetNumUpDown(numUpDownUVdelayAlm);
            }
            else
            {
                // The single UV pickup pair stays active while either the trip or the alarm
                // checkbox is set.
                UVStateChanged(ckBxUVON.Checked || ckBxUValm.Checked);
            }
        }

        /// <summary>
        /// Same as UVStateChangedAlm for overvoltage: on newer firmware the OV alarm minimum is
        /// kept at least 12 above the UV alarm pickup. On older firmware the shared trip controls
        /// follow trip-or-alarm.
        /// </summary>
        void OVStateChangedAlm(SwVer rev)
        {
            if (rev >= REL_2_VERSION)
            {
                // Pickups enabled
                numUpDownOVpickupAlm.Enabled = ckBxOValm.Checked;
                numUpDownOVdelayAlm.Enabled  = ckBxOValm.Checked;

                if (numUpDownOVpickupAlm.Enabled  && numUpDownUVpickupAlm.Enabled)
                {
                    // Setting min boundries
                    numUpDownOVpickupAlm.Minimum  = Math.Max(Ranges.OVMin(FrmRev >= REL_2_VERSION), 
                                                             numUpDownUVpickupAlm.Value+12);
                }
                else // Reset settings
                {
                    PopulateUVpickup();
                }

                // Change Bkg colors
                SetNumUpDown(numUpDownOVpickupAlm);
                SetNumUpDown(numUpDownOVdelayAlm);
            }
            else
            {
                OVStateChanged(ckBxOVON.Checked || ckBxOValm.Checked);
            }
        }

        /// <summary>
        /// Phase rotation buttons are usable only while phase loss trip or alarm is on. SysRot 0
        /// checks CBA and 1 checks ABC; any other value, or disabled buttons, leaves both
        /// unchecked.
        /// </summary>
        void UpdatePhaseState()
        {
            radBtnCBA.Enabled = radBtnABC.Enabled 
                = ckBxPhaseLossTrip.Checked || ckBxPhaseLossAlm.Checked;

            radBtnCBA.Checked = radBtnCBA.Enabled && DispSettings.DevSettings.SysRot == 0;
            radBtnABC.Checked = radBtnABC.Enabled && DispSettings.DevSettings.SysRot == 1;

            // The phase loss relay checkbox follows the alarm choice. On firmware below
            // REL_4_1_VERSION, the second relay checkbox is forced to copy it.
            ckBxPhaseLoss.Checked = ckBxPhaseLossAlm.Checked;
            ckBxPhaseLoss1.Checked = (FrmRev < REL_4_1_VERSION) ? 
                                        ckBxPhaseLoss.Checked : ckBxPhaseLoss1.Checked;

            SetDependentAlarms(ckBxPhaseLoss, ckBxPhaseLoss1, ckBxPhaseLoss2);
            // This runs after SetDependentAlarms, so whatever enable state that call gave the
            // second relay checkbox is cleared on older firmware and kept on newer firmware.
            ckBxPhaseLoss1.Enabled &= FrmRev >= REL_4_1_VERSION;
        }

        // *********************************************************************

		private void controlValueChanged(object sender, EventArgs e)
		{
			// Shared handler for controls whose only side effect is marking the settings as
			// changed.
			IndicateSettingsChanged(true);
		}

		private void numUpDown_ValueChanged(object sender, EventArgs e)
		{
			// The cast requires this handler to be attached only to NumericUpDown controls; any
			// other sender throws InvalidCastException.
			SetOnBoundary((NumericUpDown)sender);
			IndicateSettingsChanged(true);
		}


        // *********************************************************************

		private void ckBxLTON_CheckedChanged(object sender, EventArgs e)
		{
			// LT pickup and delay follow the LT checkbox.
			numUpDownLTpickup.Enabled = ckBxLTON.Checked;
			SetNumUpDown(numUpDownLTpickup);

			numUpDownLTdelay.Enabled = ckBxLTON.Checked;
			SetNumUpDown(numUpDownLTdelay);

			ckBxLTThermMem.Enabled = ckBxLTON.Checked;
			// Thermal memory is cleared when LT turns off, because the user cannot uncheck a
			// disabled checkbox.
			if (!ckBxLTThermMem.Enabled)
				ckBxLTThermMem.Checked = false;

            // The ST, instantaneous, QT instantaneous, NOL and NP pickup ranges are rebuilt after
            // the LT change, in the same order as in numUpDownLTpickup_ValueChanged.
            PopulateSTpickup();
            PopulateInstPickup();
            PopulateQTInstPickup();
            PopulateNOLpickup();
            PopulateNPpickup();
			IndicateSettingsChanged(true);
		}

		private void numUpDownLTpickup_ValueChanged(object sender, EventArgs e)
		{
			// Logging and repopulation failures go to InternalError instead of escaping the event
			// handler.
			try
			{
				SetOnBoundary(numUpDownLTpickup);
			    _logWriter.log(string.Format("LT Pickup Changed: {0}",numUpDownLTpickup.Value));
                // A new LT pickup value changes the ranges of the dependent pickups, so they are
                // rebuilt before the change is flagged.
                PopulateSTpickup();
                PopulateInstPickup();
                PopulateQTInstPickup();
                PopulateNOLpickup();
                PopulateNPpickup();
			    IndicateSettingsChanged(true);
			}
			catch(Exception x)
			{
				InternalError(x);
			}

		}
		private void ckBxSTON_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
			    _logWriter.log(string.Format("ST ON Changed: {0}",ckBxSTON.Checked));
                numUpDownSTpickup.Enabled = ckBxSTON.Checked;
				SetNumUpDown(numUpDownSTpickup);
				// DecimalPlaces is reset to 0 on every toggle, after SetNumUpDown has run.
				numUpDownSTpickup.DecimalPlaces = 0;
				
				cBoxSTdelay.Enabled = ckBxSTON.Checked;
				// Turning ST on always selects the first delay entry, discarding the earlier
				// choice. Turning it off, or having an empty list, leaves no selection (-1).
				cBoxSTdelay.SelectedIndex = (cBoxSTdelay.Enabled && cBoxSTdelay.Items.Count > 0) ? 0 : -1;

				ckBxSTI2T.Enabled = ckBxSTON.Checked;
				// I2T is unchecked when ST goes off, because a disabled checkbox cannot be cleared
				// by the user.
				if (!ckBxSTI2T.Enabled)
					ckBxSTI2T.Checked = false;

				// The instantaneous checkbox is usable only while ST is on, and
				// ckBxInstON_CheckedChanged does the reverse. Once one is off, the other is
				// locked, so clicking cannot clear both.
				ckBxInstON.Enabled = ckBxSTON.Checked;

				PopulateInstPickup();
				ShowNPValues();
                // Zone block display for relays R1 and R2 is refreshed from the stored device
                // settings after the ST change.
                ShowZoneBlock(ALARM.R1, DispSettings.DevSettings.ZoneBlock);
                ShowZoneBlock(ALARM.R2, DispSettings.DevSettings.ZoneBlock2);
				IndicateSettingsChanged(true);
			}
			catch(Exception x)
			{
				InternalError(x);
			}

		}

		private void numUpDownSTpickup_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// The ST pickup feeds the instantaneous pickup range and the NP values shown, so
				// both are refreshed.
				SetOnBoundary(numUpDownSTpickup);
				PopulateInstPickup();
				ShowNPValues();
				IndicateSettingsChanged(true);
			}
			catch(Exception x)
			{
				InternalError(x);
			}
		}

		private void ckBxSTI2T_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
			    _logWriter.log(string.Format("STI2T Changed: {0}",ckBxSTI2T.Checked));
			    IndicateSettingsChanged(true);
			}
			catch(Exception x)
			{
				InternalError(x);
			}
		}

        // ********************************************************************

        private void cBoxGFMode_SelectedIndexChanged(object sender, EventArgs e)
		{
		    try
		    {
                // The log records the selected item's text, not its index.
                _logWriter.log(string.Format("GF Changed: {0}",cBoxGFMode.SelectedItem));

                // Ground fault units cannot turn ground fault off
                if (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF)
                {
                    // On ground fault units, index 0 is rejected. The mode reverts to the last
                    // accepted index stored in Tag, or to GF_MODE_TRIP before any index has been
                    // stored. Setting SelectedIndex raises this handler again for the restored
                    // value.
                    if (cBoxGFMode.SelectedIndex == 0)
                    {
                        cBoxGFMode.SelectedIndex = (int)(cBoxGFMode.Tag ?? (int)Ranges.GF_MODE.GF_MODE_TRIP);
                    }
                }
                
    			// The type index is captured first, so the type handler is invoked below only when
    			// this handler actually moved it.
    			int prevIndex = cBoxGFType.SelectedIndex;

    			cBoxGFType.Enabled = cBoxGFMode.Enabled && (cBoxGFMode.SelectedIndex > 0);
    			// Mode index 0 disables the type combo and clears its selection to -1. Any other
    			// mode keeps the current type.
    			cBoxGFType.SelectedIndex = cBoxGFType.Enabled ? cBoxGFType.SelectedIndex : -1;

				ShowGFSlope(cBoxGFSlope.SelectedIndex);
		        // The GF relay checkbox is set only for GF_MODE_ALARM; trip or other modes uncheck
		        // it.
		        ckBxGF.Checked = ((Ranges.GF_MODE)cBoxGFMode.SelectedIndex == Ranges.GF_MODE.GF_MODE_ALARM);
                ckBxGF1.Checked = (FrmRev < REL_4_1_VERSION) ? ckBxGF.Checked : ckBxGF1.Checked;

                SetDependentAlarms(ckBxGF, ckBxGF1, ckBxGF2);
                ckBxGF1.Enabled &= FrmRev >= REL_4_1_VERSION;

                ShowZoneBlock(ALARM.R1, DispSettings.DevSettings.ZoneBlock);
                ShowZoneBlock(ALARM.R2, DispSettings.DevSettings.ZoneBlock2);

                if (prevIndex != cBoxGFType.SelectedIndex)
                {
                    // The type handler is called directly so the pickup, delay and neutral
                    // settings follow the new type.
                    cBoxGFType_SelectedIndexChanged(sender, e);
                }

                // Save last mode selected
                cBoxGFMode.Tag = cBoxGFMode.SelectedIndex;
			}
			catch(Exception x)
			{
				InternalError(x);
			}
        }

        private void cBoxGFType_SelectedIndexChanged(object sender, EventArgs e)
        {
		    try
		    {
                _logWriter.log(string.Format("GF Type Changed: {0}",cBoxGFType.SelectedItem));
                
                // Unlike the QT type combo, index 0 here counts as a valid type; only -1 (no
                // selection) disables the pickup.
                numUpDownGFpickup.Enabled = cBoxGFType.Enabled && (cBoxGFType.SelectedIndex > -1);
                SetNumUpDown(numUpDownGFpickup);
                numUpDownGFpickup.DecimalPlaces = 0;

			    int prevIndex = cBoxGFdelay.SelectedIndex;
			    cBoxGFdelay.Enabled = cBoxGFType.Enabled && (cBoxGFType.SelectedIndex > -1);
			    // The previous delay is kept if it is still a valid index, otherwise the first
			    // entry is used. Example: previous index 3 with only 2 items becomes 0. A disabled
			    // combo gets -1.
			    cBoxGFdelay.SelectedIndex = (cBoxGFdelay.Enabled) ? (prevIndex >= 0 && prevIndex < cBoxGFdelay.Items.Count ? prevIndex : 0) : -1;

                // Disable neutral faults for Source PCT ground fault and QT Pro2 ground fault
                var bDisableNeutalFaults = ((Ranges.GF_TYPE)cBoxGFType.SelectedIndex == Ranges.GF_TYPE.GF_SOURCE_PCT) ||
                    ((Ranges.QT_GF_TYPE)cBoxQTGFType.SelectedIndex == Ranges.QT_GF_TYPE.GF_QT_PRO2);
                // Both the GF type and the QT GF type are tested here and in
                // cBoxQTGFType_SelectedIndexChanged, so either combo can lock out the neutral
                // protections. An index of -1 casts to no matching enum value and does not trigger
                // the lockout. Each box is unchecked as well as disabled, since a disabled box
                // cannot be unchecked by the user.
                ckBxNOLON.Enabled = !bDisableNeutalFaults;
                if (bDisableNeutalFaults) ckBxNOLON.Checked = false;

                ckBxNPON.Enabled = !bDisableNeutalFaults;
                if (bDisableNeutalFaults) ckBxNPON.Checked = false;

                // The QT ground fault settings and both GF pickup ranges are rebuilt for the new
                // type.
                PopulateQTGroundFault();
                PopulateGFpickup();
                PopulateQTGFpickup();
			    IndicateSettingsChanged(true);
			}
			catch(Exception x)
			{
				InternalError(x);
			}
        }

		private void ckBxInstON_CheckedChanged(object sender, EventArgs e)
		{
		    try
		    {
                _logWriter.log(string.Format("Inst Changed: {0}",ckBxInstON.Checked));
                // Pickup enable and ST enable both follow the instantaneous checkbox.
                // DecimalPlaces is reset to 0 afterwards, as in the ST handler.
                numUpDownInstPickup.Enabled = ckBxInstON.Checked;
				SetNumUpDown(numUpDownInstPickup);
				numUpDownInstPickup.DecimalPlaces = 0;
				
				// Enable Short Time switch only if Instantaneous is enabled
				ckBxSTON.Enabled = ckBxInstON.Checked;

				// The QT instantaneous range and the NP values are refreshed after instantaneous
				// is toggled.
				PopulateQTInstPickup();
				ShowNPValues();
                ShowZoneBlock(ALARM.R1, DispSettings.DevSettings.ZoneBlock);
                ShowZoneBlock(ALARM.R2, DispSettings.DevSettings.ZoneBlock2);
			    IndicateSettingsChanged(true);
			}
			catch(Exception x)
			{
				InternalError(x);
			}
		}

		private void numUpDownInstPickup_ValueChanged(object sender, EventArgs e)
		{
		    try
		    {
                SetOnBoundary(numUpDownInstPickup);
                // The pickup is snapped with SetOnBoundary before logging, so the logged value is
                // the one kept.
                _logWriter.log(string.Format("Inst Pickup Changed: {0}",numUpDownInstPickup.Value));

                PopulateQTInstPickup();
				ShowNPValues();
			    IndicateSettingsChanged(true);
			}
			catch(Exception x)
			{
				InternalError(x);
			}
        }

        private void cBoxQTGFType_SelectedIndexChanged(object sender, EventArgs e)
        {
		    try
		    {
                _logWriter.log(string.Format("QT GF Type Changed: {0}",cBoxQTGFType.SelectedItem));

			    // Unlike the main GF type, index 0 here leaves the QT pickup disabled.
			    numUpDownQTGFpickup.Enabled = cBoxQTGFType.Enabled && (cBoxQTGFType.SelectedIndex > 0);
				SetNumUpDown(numUpDownQTGFpickup);
			    numUpDownQTGFpickup.DecimalPlaces = 0;

                // Disable neutral faults for Source PCT ground fault and QT Pro2 ground fault
                var bDisableNeutalFaults = ((Ranges.GF_TYPE)cBoxGFType.SelectedIndex == Ranges.GF_TYPE.GF_SOURCE_PCT) ||
                    ((Ranges.QT_GF_TYPE)cBoxQTGFType.SelectedIndex == Ranges.QT_GF_TYPE.GF_QT_PRO2);
                ckBxNOLON.Enabled = !bDisableNeutalFaults;
                if (bDisableNeutalFaults) ckBxNOLON.Checked = false;

                ckBxNPON.Enabled = !bDisableNeutalFaults;
                if (bDisableNeutalFaults) ckBxNPON.Checked = false;

			    IndicateSettingsChanged(true);
			}
			catch(Exception x)
			{
				InternalError(x);
			}
        }

        private void ckBxNOLON_CheckedChanged(object sender, EventArgs e)
		{
            // ShowNeutralSettings decides which neutral controls are enabled for this firmware.
            ShowNeutralSettings(FrmRev);
		    // NOL thermal memory is unchecked whenever ShowNeutralSettings leaves it disabled.
		    if (!ckBxNOLThermMem.Enabled)
                   ckBxNOLThermMem.Checked = false;

			IndicateSettingsChanged(true);
		}

        private void ckBxNPON_CheckedChanged(object sender, EventArgs e)
        {
            ShowNeutralSettings(FrmRev);
            IndicateSettingsChanged(true);
        }

        private void numUpDownNPP_ValueChanged(object sender, EventArgs e)
		{
		    _logWriter.log(string.Format("NP Changed: {0}",numUpDownNPP.Value));
		    // The NP values are recalculated from the new NP setting.
		    ShowNPValues();
			IndicateSettingsChanged(true);
		}

        private void numUpDownNOLpickup_ValueChanged(object sender, EventArgs e)
        {
		    SetOnBoundary(numUpDownNOLpickup);
            IndicateSettingsChanged(true);
        }
		
        // ********************************************************************

		private void cBoxUBMode_SelectedIndexChanged(object sender, EventArgs e)
		{
            _logWriter.log(string.Format("Unbalanced Type Changed: {0}", cBoxUBMode.SelectedItem));
            // UB pickup and delay are usable for any mode above index 0 while the mode combo
            // itself is enabled.
            numUpDownUBpickup.Enabled = 
                numUpDownUBdelay.Enabled  = cBoxUBMode.Enabled && (cBoxUBMode.SelectedIndex > 0);
            // The phase unbalance relay checkbox is set only in alarm mode. On firmware below
            // REL_4_1_VERSION, the second relay checkbox copies it.
            ckBxPhaseUnbalance.Checked = ((Ranges.UNBALANCE_TYPE)cBoxUBMode.SelectedIndex == Ranges.UNBALANCE_TYPE.UB_MODE_ALARM);
            ckBxPhaseUnbalance1.Checked = (FrmRev < REL_4_1_VERSION) ? 
                ckBxPhaseUnbalance.Checked : ckBxPhaseUnbalance1.Checked;

            SetDependentAlarms(ckBxPhaseUnbalance, ckBxPhaseUnbalance1, ckBxPhaseUnbalance2);
            ckBxPhaseUnbalance1.Enabled &= FrmRev >= REL_4_1_VERSION;

            SetNumUpDown(numUpDownUBpickup);
            SetNumUpDown(numUpDownUBdelay);
		}

		private void numUpDownUBpickup_ValueChanged(object sender, EventArgs e)
		{
            SetOnBoundary(numUpDownUBpickup);
			IndicateSettingsChanged(true);
		}

        private void ckBxUVON_CheckedChanged(object sender, EventArgs e)
        {
            // UV trip enable alone drives the pickup pair here; the alarm checkbox path goes
            // through UVStateChangedAlm.
            UVStateChanged(ckBxUVON.Checked);
            IndicateSettingsChanged(true);
        }

		private void ckBxUValm_CheckedChanged(object sender, EventArgs e)
		{
			UVStateChangedAlm(FrmRev);

            // The undervoltage relay checkbox follows the UV alarm. The second relay checkbox
            // copies it only on firmware below REL_4_1_VERSION, where it is then also disabled.
            ckBxUnderVoltage.Checked = ckBxUValm.Checked;
            ckBxUnderVoltage1.Checked = (FrmRev < REL_4_1_VERSION) ? 
                ckBxUnderVoltage.Checked : ckBxUnderVoltage1.Checked;

            SetDependentAlarms(ckBxUnderVoltage, ckBxUnderVoltage1, ckBxUnderVoltage2);
            ckBxUnderVoltage1.Enabled &= FrmRev >= REL_4_1_VERSION;
		}

		private void ckBxOVON_CheckedChanged(object sender, EventArgs e)
		{
			OVStateChanged(ckBxOVON.Checked);
			IndicateSettingsChanged(true);
		}

		private void ckBxOValm_CheckedChanged(object sender, EventArgs e)
		{
			OVStateChangedAlm(FrmRev);
            // Same relay mirroring as for undervoltage, applied to the overvoltage alarm.
            ckBxOverVoltage.Checked = ckBxOValm.Checked;
            ckBxOverVoltage1.Checked = (FrmRev < REL_4_1_VERSION) ? 
                ckBxOverVoltage.Checked : ckBxOverVoltage1.Checked;

            SetDependentAlarms(ckBxOverVoltage, ckBxOverVoltage1, ckBxOverVoltage2);
            ckBxOverVoltage1.Enabled &= FrmRev >= REL_4_1_VERSION;
		}

		private void ckBxCurrentAlarm_CheckedChanged(object sender, EventArgs e)
		{
            // SetCurrentAlarm applies the current alarm checkbox state.
            SetCurrentAlarm();
		}

        private void ckBxCTOpenCircuit_CheckedChanged(object sender, EventArgs e)
        {
            // The CT open circuit checkbox drives its two relay checkboxes.
            SetDependentAlarms(ckBxCTOpenCircuit, ckBxCTOpenCircuit1, ckBxCTOpenCircuit2);
        }

        /// <summary>
        /// Raising UV pickup pushes the OV minimum up. Example: UV at 100 gives an OV minimum of
        /// max(OVMin, 112). If OV was below that, NumericUpDown lifts its value to the new minimum,
        /// which raises OV's ValueChanged and recomputes the UV maximum.
        /// </summary>
        private void numUpDownUVpickup_ValueChanged(object sender, EventArgs e)
		{
            // Setting min boundries
            if (numUpDownOVpickup.Enabled)
            {
                numUpDownOVpickup.Minimum  = Math.Max(Ranges.OVMin(FrmRev >= REL_2_VERSION), 
                                                      numUpDownUVpickup.Value + 12);
            }
            IndicateSettingsChanged(true);
		}

        /// <summary>
        /// Lowering OV pickup pulls the UV maximum down to OV minus 12, capped by the Ranges UV
        /// limit. Example: OV at 105 gives a UV maximum of 93.
        /// </summary>
        private void numUpDownOVpickup_ValueChanged(object sender, EventArgs e)
        {
            // Setting max boundries
            if (numUpDownUVpickup.Enabled)
            {
                numUpDownUVpickup.Maximum = Math.Min(Ranges.UVMax(FrmRev >= REL_2_VERSION), 
                                                     numUpDownOVpickup.Value - 12);
            }
            IndicateSettingsChanged(true);
        }

		/// <summary>
		/// Same 12-step coupling as the trip pair, applied only to the alarm pickups.
		/// </summary>
		private void numUpDownUVpickupAlm_ValueChanged(object sender, EventArgs e)
		{
            // Setting min boundries
            if (numUpDownOVpickupAlm.Enabled)
            {
                numUpDownOVpickupAlm.Minimum  = Math.Max(Ranges.OVMin(FrmRev >= REL_2_VERSION), 
                                                         numUpDownUVpickupAlm.Value + 12);
            }
            IndicateSettingsChanged(true);
		}

        private void numUpDownOVpickupAlm_ValueChanged(object sender, EventArgs e)
        {
            // Setting max boundries
            if (numUpDownUVpickupAlm.Enabled)
            {
                numUpDownUVpickupAlm.Maximum = Math.Min(Ranges.UVMax(FrmRev >= REL_2_VERSION), 
                                                        numUpDownOVpickupAlm.Value - 12);
            }
            IndicateSettingsChanged(true);
        }

        private void ckBxPhaseLossTrip_CheckedChanged(object sender, EventArgs e)
        {
            // The phase loss delay applies only to the trip. NSOV stays usable when either trip or
            // alarm is on.
            numUpDownPhaseLossDelay.Enabled = ckBxPhaseLossTrip.Checked;
            numUpDownNSOV.Enabled = ckBxPhaseLossTrip.Checked || ckBxPhaseLossAlm.Checked;
            
            SetNumUpDown(numUpDownPhaseLossDelay);
            SetNumUpDown(numUpDownNSOV);

            UpdatePhaseState();
        }

        private void ckBxPhaseLossAlm_CheckedChanged(object sender, EventArgs e)
        {
            // Only NSOV depends on the alarm; the delay remains tied to the trip checkbox.
            numUpDownNSOV.Enabled = ckBxPhaseLossTrip.Checked || ckBxPhaseLossAlm.Checked;
            SetNumUpDown(numUpDownNSOV);

            UpdatePhaseState();
        }

        private void cBoxRPMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            _logWriter.log(string.Format("Rev Pwr Type Changed: {0}", cBoxRPMode.SelectedItem));
            // Reverse power pickup and delay are usable for any mode above index 0. The relay
            // checkbox is set only for RP_MODE_ALARM.
            numUpDnRPpickup.Enabled = 
                numUpDnRPdelay.Enabled  = cBoxRPMode.Enabled && (cBoxRPMode.SelectedIndex > 0);
            ckBxReversePower.Checked = ((Ranges.REVERSEPOWER_TYPE)cBoxRPMode.SelectedIndex == 
                Ranges.REVERSEPOWER_TYPE.RP_MODE_ALARM);

            ckBxReversePower1.Checked = (FrmRev < REL_4_1_VERSION) ? 
                ckBxReversePower.Checked : ckBxReversePower1.Checked;

            SetDependentAlarms(ckBxReversePower, ckBxReversePower1, ckBxReversePower2);
            ckBxReversePower1.Enabled &= FrmRev >= REL_4_1_VERSION;

            SetNumUpDown(numUpDnRPpickup);
            SetNumUpDown(numUpDnRPdelay);
        }

        private void chkBoxDetection_CheckedChanged(object sender, EventArgs e)
        {
            // Sluggish breaker detection drives both its relay checkbox group and the sluggish
            // breaker time input.
            ckBxSlugBrkr.Checked = chkBoxDetection.Checked;
            SetDependentAlarms(ckBxSlugBrkr, ckBxSlugBrkr1, ckBxSlugBrkr2);
            numUpDownSluggishBrkr.Enabled = chkBoxDetection.Checked;
            SetNumUpDown(numUpDownSluggishBrkr);
        }

        private void ckBxReversedCT_CheckedChanged(object sender, EventArgs e)
        {
            // SetReversedCTAlarm applies the reversed CT checkbox state.
            SetReversedCTAlarm();
        }

        private void cBoxProgRelay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any programmable relay selection causes ConfigureRelays to re-apply the relay
            // configuration.
            ConfigureRelays();
        }
        
        private void grpBox_Paint(object sender, PaintEventArgs e)
        {
            var grpBox = (GroupBox)sender;
            // The group box surface is filled with its own BackColor, painting over whatever was
            // drawn there before this handler ran.
            e.Graphics.Clear(grpBox.BackColor);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and base.Dispose runs
            // in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
