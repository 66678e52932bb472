/*
 * Sets the ranges, steps and list items of the protection-setting controls on the Settings user
 * control, and keeps them consistent while the user edits. The Populate methods read _sysSettings,
 * _personality and FrmRev to size the numeric up-downs and fill the combo boxes, saving and
 * restoring each combo's selection across the rebuild. The event handlers enable or disable
 * dependent controls and re-run Populate methods in a fixed chain: LT pickup and ST pickup feed
 * Inst pickup, Inst pickup feeds QuickTrip Inst, and GF mode feeds GF type, which feeds the
 * QuickTrip GF list. Undervoltage and overvoltage pickups, both trip and alarm, hold each other at
 * least 12 apart. Most handlers end with IndicateSettingsChanged(true).
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.IO.Compression;

namespace ELVOVIO
{
   public partial class Settings : UserControl
   {
        #region NOL_PICKUP
        /**
          // Populate NOL Pickup control
       **/
        private void PopulateNOLpickup()
        {
            // The range is set only when a CT rating is known, because every bound scales with it.
            // For example, with CTRating 200 and CTNeutralSec at or above P50, the minimum is 40,
            // the maximum is 400 and the step is 0.5 with one decimal place. With CTRating 400 and
            // CTNeutralSec below P50, the minimum is 200, the maximum is 800 and the step is 5
            // with no decimals.
            try
            {
                if (_sysSettings.CTRating > 0)
                {
                    numUpDownNOLpickup.Minimum = (_sysSettings.CTNeutralSec >= (int)NeutralPickup.P50) ? 0.2m * _sysSettings.CTRating : 0.5m * _sysSettings.CTRating;
                    numUpDownNOLpickup.Maximum = 2 * _sysSettings.CTRating;
                    // new decimal(5, 0, 0, false, 1) is 5 at scale 1, that is 0.5. DecimalPlaces
                    // on the next line uses the same 225 threshold so that the half steps can be
                    // displayed.
                    numUpDownNOLpickup.Increment = _sysSettings.CTRating <= 225 ? new decimal(5, 0, 0, false, 1) : 5;
                    numUpDownNOLpickup.DecimalPlaces = _sysSettings.CTRating <= 225 ? 1 : 0;
                    // SetOnBoundary and SetNumUpDown run only after Minimum, Maximum and Increment
                    // are in place, so they work on the new range.
                    SetOnBoundary(numUpDownNOLpickup);
                    SetNumUpDown(numUpDownNOLpickup);
                    // Clearing first keeps repeated calls from stacking acceleration entries. The
                    // entry added here makes the control step by 50 once an arrow has been held
                    // for 2 seconds.
                    numUpDownNOLpickup.Accelerations.Clear();
                    numUpDownNOLpickup.Accelerations.Add(new NumericUpDownAcceleration(2, 50));
                }
            }
            catch (Exception ex)
            {
                // Failures are passed as a message to InternalError instead of propagating to the
                // event that triggered the repopulate. Every method here that has a try block
                // handles errors the same way.
                InternalError(ex.Message);
            }
        }
        #endregion
        #region NOL Delay
        /**
        // Populate NOL Delay control
        **/
        private void PopulateNOLdelay()
        {
            try
            {
                numUpDownNOLdelay.Minimum = 2;
                // The minimum is fixed at 2 and steps are 0.5. The maximum is 50 only when
                // _personality.LTdelay50 equals 1, and 30 otherwise.
                numUpDownNOLdelay.Maximum = (_personality.LTdelay50 == 1) ? 50 : 30;
                numUpDownNOLdelay.Increment = 0.5m;
                SetNumUpDown(numUpDownNOLdelay);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion

        #region ST_PICKUP
        /**
                // Populate Short Time Pickup control
        **/
        private void PopulateSTpickup()
        {
            try
            {
                if (_sysSettings.CTRating > 0)
                { // only if we have CT rating
                    // ST pickup, Inst pickup and QuickTrip Inst all take their step, minimum and
                    // maximum from GetSTInstStep, GetSTInstMin and GetSTInstMax, so the three
                    // ranges start out alike. The Inst and QuickTrip bounds are then narrowed
                    // further.
                    numUpDownSTpickup.Increment = GetSTInstStep();
                    numUpDownSTpickup.Minimum = GetSTInstMin();
                    numUpDownSTpickup.Maximum = GetSTInstMax();
                    SetOnBoundary(numUpDownSTpickup);
                    SetNumUpDown(numUpDownSTpickup);
                    numUpDownSTpickup.Accelerations.Clear();
                    numUpDownSTpickup.Accelerations.Add(new NumericUpDownAcceleration(2, 1000));
                }
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion

        #region ST_DELAY
        /**
          // Populate Short Time Delay control
        **/
        private void PopulateSTdelay()
        {
            try
            {
                // Items.Clear resets the selection, so the index is saved first. On restore, a
                // disabled box gets -1, an index past the new end falls back to 0, and any other
                // value, including -1, is kept.
                int index = cBoxSTdelay.SelectedIndex;  // save current index
                cBoxSTdelay.Items.Clear();
                // One item is added per STDelay entry, in the same order, so a selected index
                // points straight into STDelay.
                foreach (decimal stDelay in STDelay)
                { // Fill in ST delays
                    cBoxSTdelay.Items.Add(stDelay);
                }
                cBoxSTdelay.SelectedIndex = cBoxSTdelay.Enabled ?
                                            (index < cBoxSTdelay.Items.Count) ? index : 0
                                          : -1;  // restore index
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region Inst_pickup
        /**
                // Populate Instantaneous Pickup control
        **/
        private void PopulateInstPickup()
        {
            try
            {
                if (_sysSettings.CTRating > 0)
                {
                    numUpDownInstPickup.Increment = GetSTInstStep();
                    // With ST on, Inst pickup cannot go below the current ST pickup. For example,
                    // if GetSTInstMin returns 600 and ST pickup is 2000, the minimum becomes 2000.
                    // With ST off, the 0 loses to GetSTInstMin.
                    numUpDownInstPickup.Minimum = Math.Max(GetSTInstMin(), ckBxSTON.Checked ? numUpDownSTpickup.Value : 0);
                    numUpDownInstPickup.Maximum = GetSTInstMax();
                    SetOnBoundary(numUpDownInstPickup);
                    numUpDownInstPickup.Accelerations.Clear();
                    numUpDownInstPickup.Accelerations.Add(new NumericUpDownAcceleration(2, 1000));
                    SetNumUpDown(numUpDownInstPickup);
                    // DecimalPlaces is forced to 0 after SetNumUpDown, whatever that helper left.
                    numUpDownInstPickup.DecimalPlaces = 0;
                }
                // This runs even when CTRating is 0, so the override label tracks
                // _personality.InstOverride before any CT rating exists.
                lblInstpickupOvrd.Visible = (_personality.InstOverride != 0);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region QT_Inst_pickup
        /**
                // Populate QuickTrip Instantaneous Pickup control
        **/
        private void PopulateQTInstPickup()
        {
            try
            {
                if (_sysSettings.CTRating > 0)
                {
                    numUpDownQTInst.Increment = GetSTInstStep();
                    numUpDownQTInst.Minimum = GetSTInstMin();
                    decimal maxSetpoint = GetSTInstMax();
                    // From REL_2_VERSION on, and only while Inst is on, QuickTrip Inst is capped
                    // at the Inst pickup value. For example, if GetSTInstMax gives 12000 and Inst
                    // pickup is 8000, the maximum becomes 8000. Earlier revisions keep
                    // GetSTInstMax.
                    if (FrmRev >= REL_2_VERSION) // For REL 2.0 only
                    {
                        if (ckBxInstON.Checked &&
                            maxSetpoint > numUpDownInstPickup.Value)
                        {
                            maxSetpoint = numUpDownInstPickup.Value;
                        }
                    }
                    numUpDownQTInst.Maximum = maxSetpoint;
                    SetOnBoundary(numUpDownQTInst);
                    numUpDownQTInst.Accelerations.Clear();
                    numUpDownQTInst.Accelerations.Add(new NumericUpDownAcceleration(2, 1000));
                    SetNumUpDown(numUpDownQTInst);
                }
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion

        #region GROUND_FAULT
        /**
          // Populate Ground Fault control
        **/
        private void PopulateGroundFault()
        {
            try
            {
                int index = cBoxGFMode.SelectedIndex;  // save current index
                cBoxGFMode.Items.Clear();
                // Items are added in GroundFaultMode order because later code compares
                // SelectedIndex with the enum's int values. ALARM_AND_TRIP is offered only from
                // REL_2_VERSION on. On an older revision, a saved index of 2 falls back to 0.
                cBoxGFMode.Items.Add(GF_MODE_NAME[(int)GroundFaultMode.DISABLED]);
                cBoxGFMode.Items.Add(GF_MODE_NAME[(int)GroundFaultMode.ALARM_ONLY]);
                if (FrmRev >= REL_2_VERSION)
                {
                    cBoxGFMode.Items.Add(GF_MODE_NAME[(int)GroundFaultMode.ALARM_AND_TRIP]);
                }
                cBoxGFMode.SelectedIndex = cBoxGFMode.Enabled ?
                                           (index < cBoxGFMode.Items.Count) ? index : 0
                                         : -1;  // restore index
                index = cBoxGFType.SelectedIndex;  // save current index
                cBoxGFType.Items.Clear();
                cBoxGFType.Items.Add(GF_TYPE_NAME[(int)GroundFaultType.INPUT]);
                cBoxGFType.Items.Add(GF_TYPE_NAME[(int)GroundFaultType.CALCULATED]);
                // GF type is usable only when the mode is past DISABLED. Otherwise its selection
                // is cleared to -1.
                cBoxGFType.Enabled = cBoxGFMode.SelectedIndex > (int)GroundFaultMode.DISABLED ? true : false;
                cBoxGFType.SelectedIndex = cBoxGFType.Enabled ?
                                           (index < cBoxGFType.Items.Count) ? index : 0
                                         : -1;  // restore index
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region QT_GROUND_FAULT
        /**
          // Populate QuickTrip Ground Fault control
        **/
        private void PopulateQuickTripGroundFault()
        {
            try
            {
                // The QuickTrip GF list always starts with the DISABLED name. It then offers both
                // types when GF mode is disabled, or only the type currently chosen for main GF
                // when the mode is enabled.
                int index = cBoxQTGFType.SelectedIndex;  // save current index
                cBoxQTGFType.Items.Clear();
                cBoxQTGFType.Items.Add(GF_TYPE_NAME[(int)GroundFaultType.DISABLED]);
                if (cBoxGFMode.SelectedIndex <= (int)GroundFaultMode.DISABLED)
                { // GF Mode: Disabled
                    cBoxQTGFType.Items.Add(GF_TYPE_NAME[(int)GroundFaultType.INPUT]);
                    cBoxQTGFType.Items.Add(GF_TYPE_NAME[(int)GroundFaultType.CALCULATED]);
                }
                else  // GF Mode: enabled
                {
                    // The match is made by item text, not index. If main GF type has no selection,
                    // neither branch adds anything and only the DISABLED entry remains.
                    if ((string)cBoxGFType.SelectedItem == GF_TYPE_NAME[(int)GroundFaultType.INPUT])
                    {  // GF type is Input        
                        cBoxQTGFType.Items.Add(GF_TYPE_NAME[(int)GroundFaultType.INPUT]);
                    }
                    else if ((string)cBoxGFType.SelectedItem == GF_TYPE_NAME[(int)GroundFaultType.CALCULATED])
                    { // GF type is Calculated  
                        cBoxQTGFType.Items.Add(GF_TYPE_NAME[(int)GroundFaultType.CALCULATED]);
                    }
                }
                // Because the list can shrink to one or two entries, a saved index past the end
                // falls back to 0, which is the DISABLED entry.
                cBoxQTGFType.SelectedIndex = cBoxQTGFType.Enabled ?
                                           (index < cBoxQTGFType.Items.Count) ? index : 0
                                         : -1;  // restore index
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region GF_PICKUP
        /**
                // Populate Ground Fault Pickup control
        **/
        private void PopulateGFpickup()
        {
            try
            {
                if (_sysSettings.CTRating > 0)
                {
                    // The step is 1 for CT ratings up to 225 and 10 above. The minimum is a
                    // fraction of the rating rounded up to a whole step. For example, with
                    // CTRating 225 and CTSecondary below P50: 0.5 × 225 = 112.5, which rounds up
                    // to 113. With CTRating 300 at or above P50: 0.2 × 300 = 60, which stays at
                    // 60.
                    numUpDownGFpickup.Increment = _sysSettings.CTRating <= 225 ? 1 : 10;
                    numUpDownGFpickup.Minimum = (int)(Math.Ceiling(((_sysSettings.CTSecondary >= (int)NeutralPickup.P50)
                                                                   ? 0.2m * _sysSettings.CTRating
                                                                   : 0.5m * _sysSettings.CTRating)
                                                                   / numUpDownGFpickup.Increment)
                                                                   * numUpDownGFpickup.Increment);
                    // The maximum is twice the CT rating but never above 1200. For example,
                    // CTRating 800 gives 1600, which is capped to 1200.
                    numUpDownGFpickup.Maximum = Math.Min(2 * _sysSettings.CTRating, 1200);
                    SetOnBoundary(numUpDownGFpickup);
                    numUpDownGFpickup.Accelerations.Clear();
                    numUpDownGFpickup.Accelerations.Add(new NumericUpDownAcceleration(2, 100));
                    // The pickup is editable only while GF mode is past DISABLED.
                    numUpDownGFpickup.Enabled = cBoxGFMode.SelectedIndex > (int)GroundFaultMode.DISABLED ? true : false;
                    SetNumUpDown(numUpDownGFpickup);
                }
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region GF_DELAY
        /**
          // Populate Ground Fault Delay control
        **/
        private void PopulateGFdelay()
        {
            try
            {
                int index = cBoxGFdelay.SelectedIndex;  // save current index
                cBoxGFdelay.Items.Clear();
                foreach (decimal gfDelay in GFDelay)
                { // Fill in GF delays
                    cBoxGFdelay.Items.Add(gfDelay);
                }
                // The delay list is usable only when the mode box itself is enabled and not set to
                // DISABLED. Otherwise the selection is cleared to -1.
                cBoxGFdelay.Enabled = cBoxGFMode.Enabled && (cBoxGFMode.SelectedIndex != (int)GroundFaultMode.DISABLED);
                cBoxGFdelay.SelectedIndex = cBoxGFdelay.Enabled ?
                                            (index < cBoxGFdelay.Items.Count) ? index : 0
                                          : -1;  // restore index
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion

        #region GF_SLOPE
        /**
          // Populate Ground Fault Slope control
        **/
        private void PopulateGFslope()
        {
            try
            {
                // SUPER_SPEED is offered only from REL_1_9_VERSION on, and only when CTSecondary
                // equals P100. The saved index is handed to ShowGFSlope rather than restored here.
                int index = cBoxGFSlope.SelectedIndex;  // save current index
                cBoxGFSlope.Items.Clear();
                cBoxGFSlope.Items.Add(GF_SLOPE_NAME[(int)GroundFaultSlope.HiSpeed]);
                cBoxGFSlope.Items.Add(GF_SLOPE_NAME[(int)GroundFaultSlope.LoSpeed]);
                if (FrmRev >= REL_1_9_VERSION && _sysSettings.CTSecondary == (int)NeutralPickup.P100)
                {
                    cBoxGFSlope.Items.Add(GF_SLOPE_NAME[(int)GroundFaultSlope.SUPER_SPEED]);
                }
                ShowGFSlope(index);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region QT_GF_PICKUP
        /**
                // Populate QuickTrip Ground Fault Pickup control
        **/
        private void PopulateQTGFpickup()
        {
            try
            {
                if (_sysSettings.CTRating > 0)
                {
                    // Step, minimum and maximum follow the same formula as main GF pickup, so both
                    // controls share a range for a given CT rating. Enabling depends on the
                    // QuickTrip GF type being past DISABLED, not on GF mode.
                    numUpDownQTGFpickup.Increment = _sysSettings.CTRating <= 225 ? 1 : 10;
                    numUpDownQTGFpickup.Minimum = (int)(Math.Ceiling(((_sysSettings.CTSecondary >= (int)NeutralPickup.P50)
                                                                     ? 0.2m * _sysSettings.CTRating
                                                                     : 0.5m * _sysSettings.CTRating)
                                                                     / numUpDownQTGFpickup.Increment)
                                                                     * numUpDownQTGFpickup.Increment);
                    numUpDownQTGFpickup.Maximum = Math.Min(2 * _sysSettings.CTRating, 1200);
                    SetOnBoundary(numUpDownQTGFpickup);
                    numUpDownQTGFpickup.Accelerations.Clear();
                    numUpDownQTGFpickup.Accelerations.Add(new NumericUpDownAcceleration(2, 100));
                    numUpDownQTGFpickup.Enabled = cBoxQTGFType.SelectedIndex > (int)QuickTripGroundFaultType.DISABLED ? true : false;
                    SetNumUpDown(numUpDownQTGFpickup);
                }
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region UnderVoltage_Pickup
        /**
                // Populate UnderVoltage Pickup control
        **/
        private void PopulateUVpickup()
        {
            try
            {
                // From REL_2_VERSION on, the label shows the line-to-line text; before that it
                // shows line-to-neutral. The same choice is made for overvoltage.
                lblUVVoltage.Text = (FrmRev >= REL_2_VERSION) ? L_L_VOLTAGE : L_N_VOLTAGE;
                numUpDownUVpickup.Minimum = UVMin;
                numUpDownUVpickup.Maximum = UVMax;
                numUpDownUVpickup.DecimalPlaces = 0;
                numUpDownUVpickup.Accelerations.Clear();
                numUpDownUVpickup.Accelerations.Add(new NumericUpDownAcceleration(2, 50));

                // The alarm pickup copies the trip pickup's range and decimals, so the two start
                // out identical before the 12-unit separation is applied to either.
                numUpDownUVpickupAlm.Minimum = numUpDownUVpickup.Minimum;
                numUpDownUVpickupAlm.Maximum = numUpDownUVpickup.Maximum;
                numUpDownUVpickupAlm.DecimalPlaces = numUpDownUVpickup.DecimalPlaces;
                numUpDownUVpickupAlm.Accelerations.Clear();
                numUpDownUVpickupAlm.Accelerations.Add(new NumericUpDownAcceleration(2, 50));
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region UnderVoltage_Delay
        /**
                // Populate UnderVoltage Delay control
        **/
        private void PopulateUVdelay()
        {
            try
            {
                // The UV delay runs from 3 to 255 in whole steps, and the alarm delay mirrors it.
                numUpDownUVdelay.Minimum = 3;
                numUpDownUVdelay.Maximum = 255;
                numUpDownUVdelay.Increment = 1;
                numUpDownUVdelay.DecimalPlaces = 0;

                numUpDownUVdelayAlm.Minimum = numUpDownUVdelay.Minimum;
                numUpDownUVdelayAlm.Maximum = numUpDownUVdelay.Maximum;
                numUpDownUVdelayAlm.Increment = numUpDownUVdelay.Increment;
                numUpDownUVdelayAlm.DecimalPlaces = numUpDownUVdelay.DecimalPlaces;
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion

        #region OverVoltage_Pickup
        /**
                // Populate OverVoltage Pickup control
        **/
        private void PopulateOVpickup()
        {
            try
            {
                lblOVVoltage.Text = (FrmRev >= REL_2_VERSION) ? L_L_VOLTAGE : L_N_VOLTAGE;
                numUpDownOVpickup.Minimum = OVMin;
                numUpDownOVpickup.Maximum = OVMax;
                numUpDownOVpickup.DecimalPlaces = 0;
                numUpDownOVpickup.Accelerations.Clear();
                numUpDownOVpickup.Accelerations.Add(new NumericUpDownAcceleration(2, 50));

                numUpDownOVpickupAlm.Minimum = numUpDownOVpickup.Minimum;
                numUpDownOVpickupAlm.Maximum = numUpDownOVpickup.Maximum;
                numUpDownOVpickupAlm.DecimalPlaces = numUpDownOVpickup.DecimalPlaces;
                numUpDownOVpickupAlm.Accelerations.Clear();
                numUpDownOVpickupAlm.Accelerations.Add(new NumericUpDownAcceleration(2, 50));
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region OverVoltage_Delay
        /**
                // Populate OverVoltage Delay control
        **/
        private void PopulateOVdelay()
        {
            try
            {
                // The OV delay runs from 1 to 255, unlike the UV delay's minimum of 3, and the
                // alarm delay mirrors it.
                numUpDownOVdelay.Minimum = 1;
                numUpDownOVdelay.Maximum = 255;
                numUpDownOVdelay.Increment = 1;
                numUpDownOVdelay.DecimalPlaces = 0;

                numUpDownOVdelayAlm.Minimum = numUpDownOVdelay.Minimum;
                numUpDownOVdelayAlm.Maximum = numUpDownOVdelay.Maximum;
                numUpDownOVdelayAlm.Increment = numUpDownOVdelay.Increment;
                numUpDownOVdelayAlm.DecimalPlaces = numUpDownOVdelay.DecimalPlaces;
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        #region SLUGGISH_BRKR
        /**
               // Populate Sluggish Breaker control
        **/
        private void PopulateSluggishBrkr()
        {
            try
            {
                // Before REL_2_VERSION, detection cannot be switched and is shown checked. From
                // REL_2_VERSION on, it is enabled and starts unchecked. The upper limit rises from
                // 80 to 100 on the same revision test.
                chkBoxDetection.Enabled = (FrmRev >= REL_2_VERSION);
                chkBoxDetection.Checked = !chkBoxDetection.Enabled;
                numUpDownSluggishBrkr.Minimum = 20;
                numUpDownSluggishBrkr.Maximum = FrmRev >= REL_2_VERSION ? 100 : 80;
                numUpDownSluggishBrkr.DecimalPlaces = 0;
                SetNumUpDown(numUpDownSluggishBrkr);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion
        /**
              // Populate Phase Loss Delay control
        **/
        private void PopulatePhasesDelays()
        {
            try
            {
                // The phase-loss delay runs from 2 to 60, and NSOV from 10 to 30, both in whole
                // steps.
                numUpDownPhaseLossDelay.Minimum = 2;
                numUpDownPhaseLossDelay.Maximum = 60;
                numUpDownPhaseLossDelay.Increment = 1;
                numUpDownPhaseLossDelay.DecimalPlaces = 0;
                SetNumUpDown(numUpDownPhaseLossDelay);

                numUpDownNSOV.Minimum = 10;
                numUpDownNSOV.Maximum = 30;
                numUpDownNSOV.Increment = 1;
                numUpDownNSOV.DecimalPlaces = 0;
                SetNumUpDown(numUpDownNSOV);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        /**
          // Populate ReleyOps check box controls
        **/
        private void PopulateReleyOps()
        {
            // The relay-operation boxes mirror the alarm checkboxes. The GF one is set only when
            // the mode is ALARM_AND_TRIP, not ALARM_ONLY.
            ckBxUnderVoltage.Checked = ckBxUValm.Checked;
            ckBxOverVoltage.Checked = ckBxOValm.Checked;
            ckBxGF.Checked = cBoxGFMode.SelectedIndex == (int)GroundFaultMode.ALARM_AND_TRIP;
        }
        /**
          // Utility: Check control status of Undervoltage and set setpoints
        **/
        private void UVStateChanged(bool enabled)
        {
            // This enables the UV trip pickup and delay. When both UV and OV pickups are live, it
            // keeps UV at least 12 below OV.
            numUpDownUVpickup.Enabled = enabled;
            numUpDownUVdelay.Enabled = enabled;
            if (numUpDownUVpickup.Enabled && numUpDownOVpickup.Enabled)
            {
                // For example, with OV pickup at 480, the UV maximum becomes 468 unless UVMax is
                // lower.
                numUpDownUVpickup.Maximum = Math.Min(UVMax, numUpDownOVpickup.Value - 12);
            }
            else
            {
                // When either side is off, PopulateOVpickup restores OV and OV-alarm pickups to
                // the plain OVMin to OVMax range, dropping any floor taken from the UV value.
                PopulateOVpickup();
            }
            SetNumUpDown(numUpDownUVdelay);
            SetNumUpDown(numUpDownUVpickup);
        }
        /**
          // Utility: Check control status of Overvoltage and set setpoints
        **/
        private void OVStateChanged(bool enabled)
        {
            // This is the mirror of UVStateChanged. With both live, OV pickup is kept at least 12
            // above UV. For example, UV at 400 gives an OV minimum of 412 unless OVMin is higher.
            // With either side off, PopulateUVpickup restores the plain UV ranges.
            numUpDownOVpickup.Enabled = enabled;
            numUpDownOVdelay.Enabled = enabled;
            if (numUpDownOVpickup.Enabled && numUpDownUVpickup.Enabled)
            {
                numUpDownOVpickup.Minimum = Math.Max(OVMin, numUpDownUVpickup.Value + 12);
            }
            else
            {
                PopulateUVpickup();
            }
            SetNumUpDown(numUpDownOVpickup);
            SetNumUpDown(numUpDownOVdelay);
        }
        /**
           // Utility: Check alarm control status of Undervoltage and set setpoints
       **/
        private void UVStateChangedAlm()
        {
            // From REL_2_VERSION on, the alarm pickup and delay have their own controls and their
            // own 12-unit separation from the OV alarm pickup.
            if (FrmRev >= REL_2_VERSION)
            {
                numUpDownUVpickupAlm.Enabled = ckBxUValm.Checked;
                numUpDownUVdelayAlm.Enabled = ckBxUValm.Checked;
                if (numUpDownUVpickupAlm.Enabled && numUpDownOVpickupAlm.Enabled)
                {
                    numUpDownUVpickupAlm.Maximum = Math.Min(UVMax, numUpDownOVpickupAlm.Value - 12);
                }
                else
                {
                    PopulateOVpickup();
                }
                SetNumUpDown(numUpDownUVpickupAlm);
                SetNumUpDown(numUpDownUVdelayAlm);
            }
            else
            {
                // Before REL_2_VERSION, the trip controls serve both trip and alarm, so they are
                // enabled when either checkbox is checked.
                UVStateChanged(ckBxUVON.Checked || ckBxUValm.Checked);
            }
        }
        /**
          // Utility: Check alarm control status of Overvoltage and set setpoints
        **/
        private void OVStateChangedAlm()
        {
            // This mirrors UVStateChangedAlm for overvoltage. The REL_2_VERSION branch separates
            // the alarm pickups, and older revisions fall back to the shared trip controls.
            if (FrmRev >= REL_2_VERSION)
            {
                numUpDownOVpickupAlm.Enabled = ckBxOValm.Checked;
                numUpDownOVdelayAlm.Enabled = ckBxOValm.Checked;
                if (numUpDownOVpickupAlm.Enabled && numUpDownUVpickupAlm.Enabled)
                {
                    numUpDownOVpickupAlm.Minimum = Math.Max(OVMin, numUpDownUVpickupAlm.Value + 12);
                }
                else
                {
                    PopulateUVpickup();
                }
                SetNumUpDown(numUpDownOVpickupAlm);
                SetNumUpDown(numUpDownOVdelayAlm);
            }
            else
            {
                OVStateChanged(ckBxOVON.Checked || ckBxOValm.Checked);
            }
        }
        /**
           // Utility: Check status of Phase Rotation group control
       **/
        private void PhaseStateChanged()
        {
            // Phase rotation can be chosen only while phase loss trips or alarms. When it is
            // switched off, both ABC and CBA are unchecked, so no rotation is left selected.
            grpRotation.Enabled = ckBxPhaseLossTrip.Checked || ckBxPhaseLossAlm.Checked;
            if (!grpRotation.Enabled)
            {
                radBtnABC.Checked = radBtnCBA.Checked = false;
            }
            IndicateSettingsChanged(true);
        }
        /**
                // Control Event listener: Value changed
        **/
        private void controlValueChanged(object sender, EventArgs e)
        {
           // This is a shared handler for controls whose change only marks the settings dirty.
           IndicateSettingsChanged(true);  
        }
        /**
                // NumUpDown Control Event listener: Value changed
        **/
        private void numUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The cast assumes the handler is attached only to NumericUpDown controls. Any other
            // sender would throw InvalidCastException here.
            SetOnBoundary((NumericUpDown)sender);
            IndicateSettingsChanged(true);         
        }

        #region LT_PICKUP
        /**
         // LongTime Pickup checkbox event listener: Value Changed
        **/
        private void ckBxLTON_CheckedChanged(object sender, EventArgs e)
        {
            // Turning LT off disables its pickup, delay and thermal memory, and also unchecks
            // thermal memory so no hidden setting stays on.
            numUpDownLTpickup.Enabled = ckBxLTON.Checked;
            SetNumUpDown(numUpDownLTpickup);
            numUpDownLTdelay.Enabled = ckBxLTON.Checked;
            SetNumUpDown(numUpDownLTdelay);
            ckBxLTThermMem.Enabled = ckBxLTON.Checked;
            if (!ckBxLTThermMem.Enabled)
            {
                ckBxLTThermMem.Checked = false;
            }
            // The order matters. ST is refreshed before Inst because the Inst minimum reads the ST
            // value, and Inst is refreshed before QuickTrip Inst because the QuickTrip maximum
            // reads the Inst value.
            PopulateSTpickup();
            PopulateInstPickup();
            PopulateQTInstPickup();
            PopulateNOLpickup();
            IndicateSettingsChanged(true);     
        }
        /**
                // LongTime Pickup Number Up Down Control Event listener: Value changed
        **/
        private void numUpDownLTpickup_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetOnBoundary(numUpDownLTpickup);
                // Each LT pickup change is logged before the dependent ranges are rebuilt, and it
                // follows the same ST, Inst, QuickTrip, NOL order as the LT checkbox handler.
                _logWriter.log(string.Format("LT Pickup Changed: {0}", numUpDownLTpickup.Value));
                PopulateSTpickup();
                PopulateInstPickup();
                PopulateQTInstPickup();
                PopulateNOLpickup();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }

        #endregion

        #region ST_PICKUP_DELAY
        /**
         // ShortTime Pickup checkbox event listerner: Value Changed
        **/
        private void ckBxSTON_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("ST ON Changed: {0}", ckBxSTON.Checked));
                numUpDownSTpickup.Enabled = ckBxSTON.Checked;
                SetNumUpDown(numUpDownSTpickup);
                // DecimalPlaces is set after SetNumUpDown so the ST pickup always shows whole
                // numbers.
                numUpDownSTpickup.DecimalPlaces = 0;
                cBoxSTdelay.Enabled = ckBxSTON.Checked;
                // Toggling ST always resets the delay selection to the first item, or to -1 when
                // ST is off or the list is empty. It does not restore the earlier choice.
                cBoxSTdelay.SelectedIndex = cBoxSTdelay.Enabled && cBoxSTdelay.Items.Count > 0 ? 0 : -1;
                // Turning ST off also disables and unchecks I2T.
                ckBxSTI2T.Enabled = ckBxSTON.Checked;
                if (!ckBxSTI2T.Enabled)
                {
                    ckBxSTI2T.Checked = false;
                }
                // ST and Inst switch each other's checkbox. Unchecking one disables the other's
                // checkbox, so the user cannot then uncheck that one as well. PopulateInstPickup
                // follows because the Inst minimum depends on whether ST is checked.
                ckBxInstON.Enabled = ckBxSTON.Checked;
                PopulateInstPickup();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        /**
         // ShortTime Pickup Number Up Down Control Event listener: Value changed
        **/
        private void numUpDownSTpickup_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Raising ST pickup can raise the Inst minimum, so PopulateInstPickup is rerun on
                // every change.
                SetOnBoundary(numUpDownSTpickup);
                PopulateInstPickup();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        /**
         // ShortTime Pickup I2T checkbox event listener: Value Changed
        **/
        private void ckBxSTI2T_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("STI2T Changed: {0}", ckBxSTI2T.Checked));
                IndicateSettingsChanged(true);  
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        #endregion

        #region GF_PICKUP_DELAY
        /**
         // Ground Fault Mode drop down event listener: IndexChanged
        **/
        private void cBoxGFMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("GF Changed: {0}", cBoxGFMode.SelectedItem));
                // The GF type selection is saved before the enable state changes, so it can be
                // seen whether clearing it to -1 moved the selection.
                int index = cBoxGFType.SelectedIndex;
                cBoxGFType.Enabled = cBoxGFMode.Enabled && (cBoxGFMode.SelectedIndex > (int)GroundFaultMode.DISABLED);
                cBoxGFType.SelectedIndex = cBoxGFType.Enabled
                                           ? cBoxGFType.SelectedIndex
                                           : -1;
                ShowGFSlope(cBoxGFSlope.SelectedIndex);
                // The relay-op GF checkbox follows the mode: it is checked only for
                // ALARM_AND_TRIP.
                ckBxGF.Checked = cBoxGFMode.SelectedIndex == (int)GroundFaultMode.ALARM_AND_TRIP;
                // The type handler is called directly only when the type selection actually
                // changed. It then recomputes GF pickup, delay, NOL enabling and the QuickTrip GF
                // list.
                if (index != cBoxGFType.SelectedIndex)
                {
                    cBoxGFType_SelectedIndexChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        /**
         // Ground Fault Type drop down event listener: IndexChanged
        **/
        private void cBoxGFType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("GF Type Changed: {0}", cBoxGFType.SelectedItem));
                // Pickup and delay need both an enabled type box and a mode past DISABLED. The
                // delay selection is restored with the same keep, fall back to 0 or -1 rule used
                // in the Populate methods.
                numUpDownGFpickup.Enabled = cBoxGFType.Enabled && (cBoxGFMode.SelectedIndex > (int)GroundFaultMode.DISABLED);
                SetNumUpDown(numUpDownGFpickup);
                numUpDownGFpickup.DecimalPlaces = 0;
                int index = cBoxGFdelay.SelectedIndex;
                cBoxGFdelay.Enabled = cBoxGFType.Enabled && (cBoxGFMode.SelectedIndex > (int)GroundFaultMode.DISABLED);
                cBoxGFdelay.SelectedIndex = cBoxGFdelay.Enabled ?
                                            (index < cBoxGFdelay.Items.Count) ? index : 0
                                          : -1;
                // NOL can be switched on only when neither main GF (index 1) nor QuickTrip GF uses
                // the calculated type.
                ckBxNOLON.Enabled = cBoxGFType.SelectedIndex != 1  // GF type is Calculated
                                    && cBoxQTGFType.SelectedIndex != (int)QuickTripGroundFaultType.CALCULATED;
                // The QuickTrip GF list is rebuilt last because its choices depend on the GF type
                // just chosen.
                PopulateQuickTripGroundFault();
                IndicateSettingsChanged(true);      
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }       
        #endregion

        #region INST_PICKUP
        /**
         // Instantaneous Pickup checkbox event listener: Value Changed
        **/
        private void ckBxInstON_CheckedChanged(object sender, EventArgs e)
        {
             try
            {
                _logWriter.log(string.Format("Inst Changed: {0}", ckBxInstON.Checked));
                // Inst pickup is enabled with the checkbox and shown with no decimals. ST's
                // checkbox is locked while Inst is off. QuickTrip Inst is refreshed because its
                // REL 2 cap depends on whether Inst is checked.
                numUpDownInstPickup.Enabled = ckBxInstON.Checked;
                SetNumUpDown(numUpDownInstPickup);
                numUpDownInstPickup.DecimalPlaces = 0;
                ckBxSTON.Enabled = ckBxInstON.Checked;
                PopulateQTInstPickup();
                IndicateSettingsChanged(true);  
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        /**
        // Instantaneous Pickup Number Up Down Control Event listener: Value changed
        **/
        private void numUpDownInstPickup_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A new Inst pickup value can move the QuickTrip Inst cap, so PopulateQTInstPickup
                // runs on every change.
                SetOnBoundary(numUpDownInstPickup);
                _logWriter.log(string.Format("Inst Pickup Changed: {0}", numUpDownInstPickup.Value));
                PopulateQTInstPickup();
                IndicateSettingsChanged(true);
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        /**
        // Qick Trip Ground Fault Type drop down event listener: IndexChanged
        **/
        private void cBoxQTGFType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log(string.Format("QT GF Type Changed: {0}", cBoxQTGFType.SelectedItem));
                // The QuickTrip GF pickup is editable only for a type past DISABLED. The NOL rule
                // is re-evaluated here because it reads the QuickTrip type.
                numUpDownQTGFpickup.Enabled = cBoxQTGFType.Enabled && (cBoxQTGFType.SelectedIndex > (int)QuickTripGroundFaultType.DISABLED);
                SetNumUpDown(numUpDownQTGFpickup);
                numUpDownQTGFpickup.DecimalPlaces = 0;
                ckBxNOLON.Enabled = cBoxGFType.SelectedIndex != 1  // GF type is Calculated
                                    && cBoxQTGFType.SelectedIndex != (int)QuickTripGroundFaultType.CALCULATED;
                IndicateSettingsChanged(true); 
            }
            catch (Exception ex)
            {
                InternalError(ex.Message);
            }
        }
        /**
        // NOL checkbox event listener: Value Changed
        **/
        private void ckBxNOLON_CheckedChanged(object sender, EventArgs e)
        {
            // NOL pickup, delay and thermal memory need the NOL checkbox to be both enabled and
            // checked. Thermal memory is unchecked whenever it is disabled.
            numUpDownNOLpickup.Enabled = ckBxNOLON.Enabled && ckBxNOLON.Checked;
            SetNumUpDown(numUpDownNOLpickup);
            numUpDownNOLdelay.Enabled = ckBxNOLON.Enabled && ckBxNOLON.Checked;
            SetNumUpDown(numUpDownNOLdelay);
            ckBxNOLThermMem.Enabled = ckBxNOLON.Enabled && ckBxNOLON.Checked;
            if (!ckBxNOLThermMem.Enabled)
            {
                ckBxNOLThermMem.Checked = false;
            }
            IndicateSettingsChanged(true);
        }
        /**
                // NOL Pickup Number Up Down Control Event listener: Value changed
        **/
        private void numUpDownNOLpickup_ValueChanged(object sender, EventArgs e)
        {
            // This does not recompute any other ranges, because nothing else in this code reads
            // the NOL pickup value.
            SetOnBoundary(numUpDownNOLpickup);
            IndicateSettingsChanged(true);
        }
        #endregion

        #region UnderVltg_Pickup_Delay
        /*
              // UnderVoltage ON checkbox event listener: Value Changed
        */
        private void ckBxUVON_CheckedChanged(object sender, EventArgs e)
        {
            // The trip checkbox drives UVStateChanged directly, with no revision test.
            UVStateChanged(ckBxUVON.Checked);
            IndicateSettingsChanged(true); 
        }
        /*
              // UnderVoltage Alarm checkbox event listener: Value Changed
        */
        private void ckBxUValm_CheckedChanged(object sender, EventArgs e)
        {
            // The alarm path handles the revision split. The relay-op undervoltage box then
            // mirrors the alarm checkbox.
            UVStateChangedAlm();
            ckBxUnderVoltage.Checked = ckBxUValm.Checked;
            IndicateSettingsChanged(true); 
        }
        #endregion
        #region OverVltg_Pickup_Delay
        /**
                 // OverVoltage ON checkbox event listener: Value Changed
        **/
        private void ckBxOVON_CheckedChanged(object sender, EventArgs e)
        {
            // The overvoltage trip checkbox drives OVStateChanged directly.
            OVStateChanged(ckBxOVON.Checked);
            IndicateSettingsChanged(true); 
        }
        /*
           // OverVoltage Alarm checkbox event listener: Value Changed
        */
        private void ckBxOValm_CheckedChanged(object sender, EventArgs e)
        {
            // The overvoltage alarm path handles the revision split, then the relay-op overvoltage
            // box mirrors the alarm checkbox.
            OVStateChangedAlm();
            ckBxOverVoltage.Checked = ckBxOValm.Checked;
            IndicateSettingsChanged(true); 
        }
        #endregion
        #region UnderVltg_Pickup
        /**
         // UnderVoltage Pickup Number Up Down Control Event listener: Value changed
        **/
        private void numUpDownUVpickup_ValueChanged(object sender, EventArgs e)
        {
            // This keeps OV at least 12 above UV as UV moves. For example, UV raised to 450 lifts
            // the OV minimum to 462. NumericUpDown raises its own Value when a new Minimum exceeds
            // it, which can in turn fire the OV handler.
            if (numUpDownOVpickup.Enabled)
            {
                numUpDownOVpickup.Minimum = Math.Max(OVMin, numUpDownUVpickup.Value + 12);
            }
            IndicateSettingsChanged(true); 
        }
        /**
         // OverVoltage Pickup Number Up Down Control Event listener: Value changed
        **/
        private void numUpDownOVpickup_ValueChanged(object sender, EventArgs e)
        {
            // This keeps UV at least 12 below OV as OV moves. For example, OV lowered to 440 caps
            // UV at 428.
            if (numUpDownUVpickup.Enabled)
            {
                numUpDownUVpickup.Maximum = Math.Min(UVMax, numUpDownOVpickup.Value - 12);
            }
            IndicateSettingsChanged(true); 
        }
        #region Alm
        /**
                 // UnderVoltage Alarm Pickup Number Up Down Control Event listener: Value changed
        **/
        private void numUpDownUVpickupAlm_ValueChanged(object sender, EventArgs e)
        {
            // This is the alarm-pair version of the same 12-unit floor, applied between the UV and
            // OV alarm pickups.
            if (numUpDownOVpickupAlm.Enabled)
            {
                numUpDownOVpickupAlm.Minimum = Math.Max(OVMin, numUpDownUVpickupAlm.Value + 12);
            }
            IndicateSettingsChanged(true); 
        }
        /**
              // OverVoltage Alarm Pickup Number Up Down Control Event listener: Value changed
        **/
        private void numUpDownOVpickupAlm_ValueChanged(object sender, EventArgs e)
        {
            // This is the alarm-pair version of the 12-unit ceiling, applied between the OV and UV
            // alarm pickups.
            if (numUpDownUVpickupAlm.Enabled)
            {
                numUpDownUVpickupAlm.Maximum = Math.Min(UVMax, numUpDownOVpickupAlm.Value - 12);
            }
            IndicateSettingsChanged(true);  
        }
        #endregion

        #region Phase_Loss_Trip_Delay
        /**
               // PhaseLossTrip checkbox event listener: Value Changed
        **/
        private void ckBxPhaseLossTrip_CheckedChanged(object sender, EventArgs e)
        {
            // The delay belongs to trip alone, while NSOV stays enabled if either trip or alarm is
            // on. PhaseStateChanged then updates the rotation group.
            numUpDownPhaseLossDelay.Enabled = ckBxPhaseLossTrip.Checked;
            numUpDownNSOV.Enabled = ckBxPhaseLossTrip.Checked || ckBxPhaseLossAlm.Checked;
            SetNumUpDown(numUpDownPhaseLossDelay);
            SetNumUpDown(numUpDownNSOV);
            PhaseStateChanged();
        }
        /**
              // PhaseLossAlm checkbox event listener: Value Changed
        **/
        private void ckBxPhaseLossAlm_CheckedChanged(object sender, EventArgs e)
        {
            // The relay-op phase-loss box mirrors the alarm checkbox before NSOV and the rotation
            // group are re-evaluated.
            ckBxPhaseLoss.Checked = ckBxPhaseLossAlm.Checked;
            numUpDownNSOV.Enabled = ckBxPhaseLossTrip.Checked || ckBxPhaseLossAlm.Checked;
            SetNumUpDown(numUpDownNSOV);
            PhaseStateChanged();
        }
        #endregion

        private void chkBoxDetection_CheckedChanged(object sender, EventArgs e)
        {
            // The sluggish-breaker value is editable only while detection is checked.
            numUpDownSluggishBrkr.Enabled = chkBoxDetection.Checked;
            SetNumUpDown(numUpDownSluggishBrkr);
            IndicateSettingsChanged(true); 
        }
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer, and the base class then finishes the control's own cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
   }
}
