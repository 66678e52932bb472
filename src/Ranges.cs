/*
 * Computes setting limits, step sizes and choice lists for a trip unit and loads them into
 * WinForms NumericUpDown and ComboBox controls. Each Populate method takes the CT rating (ct), the
 * long-time pickup (lt), firmware flags or a SwVer, and the static FormMain.UnitType. It derives
 * Minimum, Maximum and Increment through the private Get helpers and the constant tables, then
 * calls SetOnBoundary and SetNumUpDown so the value sits on a step and the shown text matches it.
 * Bounds must be set before the value is snapped or written. Most methods catch every exception
 * and report it through InternalError, which raises the static Command event registered by
 * SetEventHandler. PopulateProgReley also swaps the shared PROG_RELEY_STATE table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace ELVOVIO
{
    using MODBUS;

    class Ranges
    {
        /// <summary>
        /// Raised only by InternalError, with a null sender and a CmdEventArgs. Because it is
        /// static, registered handlers stay attached for the life of the process.
        /// </summary>
        public static event EventHandler Command;

        // UV min and max values
        public static decimal UVMin(bool fw2) {
            return fw2 ? 100m : 80m;
        }
        public static decimal UVMax(bool fw2) {
            return fw2 ? 600m: 400m;
        }

        // OV min and max values
        public static decimal OVMin(bool fw2) { // min max limit values
            // Callers pass whether the version is at least VERSION_L_L_VOLTAGE, so newer firmware
            // gets the lower minimum of 112 instead of 125.
            return fw2? 112m: 125m;
        }
        public static decimal OVMax(SwVer ver) {
            // The checks run in order: below VERSION_L_L_VOLTAGE gives 500, below REL_4_VERSION
            // gives 660, and anything else gives 630.
            return (decimal)(ver < Settings.VERSION_L_L_VOLTAGE? 500:
                                           ver < Settings.REL_4_VERSION? 660: 630);
        }

        /// <summary>
        /// A disabled control shows empty text while keeping its Value, so enabling it and calling
        /// this again brings the number back.
        /// </summary>
        public static void SetNumUpDown(NumericUpDown updn) {
            updn.Text = updn.Enabled? updn.Value.ToString(): "";
        }

        /// <summary>
        /// Writes straight into the inner edit box and bypasses Value, so free text such as a range
        /// hint can be shown. The cast assumes the second child control is the text box.
        /// </summary>
        public static void SetNumUpDown(NumericUpDown updn, string text) {
            ((TextBox)updn.Controls[1]).Text = text;
        }

        /// <summary>
        /// The Value setter throws ArgumentOutOfRangeException outside Minimum..Maximum, so the
        /// caller must set the bounds first.
        /// </summary>
        public static void SetNumUpDown(NumericUpDown updn, decimal value) {
            updn.Value = value;
            SetNumUpDown(updn);
        }

        /// <summary>
        /// Snaps a value down to a multiple of Increment unless it already sits on Minimum or
        /// Maximum. Example: Value 137 and Increment 5 gives 137 − 2 = 135. With Minimum 42, Value
        /// 44 and Increment 5, the result 40 is clamped back up to 42. An Increment of 0 makes the
        /// decimal % throw DivideByZeroException.
        /// </summary>
        public static void SetOnBoundary(NumericUpDown updn) {

            if (updn.Value != updn.Minimum && 
                updn.Value != updn.Maximum &&
                updn.Value % updn.Increment != 0m)
            {
                updn.Value = Math.Max(updn.Minimum, updn.Value - updn.Value % updn.Increment);
            }
        }

        public static decimal RoundToStep(decimal value, decimal step)
        {
            // Example: 12.5 with step 5 gives 2.5, which rounds away from zero to 3, so the result
            // is 15. 7.5 with step 1 gives 8.
            return Math.Round(value / step, MidpointRounding.AwayFromZero) * step;
        }

        public static decimal RoundUpToStep(decimal value, decimal step)
        {
            // Example: 12.01 with step 5 gives 2.402, which rounds up to 3, so the result is 15.
            return Math.Ceiling(value / step) * step;
        }

        public static decimal RoundDownToStep(decimal value, decimal step)
        {
            // Example: 12.99 with step 5 gives 2.598, which rounds down to 2, so the result is 10.
            return Math.Floor(value / step) * step;
        }

        // Inst Pickup 
        private static decimal GetSTInstMin(ushort ct, decimal lt, bool fw3) {
            // The minimum is 15% of lt. With fw3 it is only floored to whole amperes. Otherwise it
            // is rounded up to the step. Example: ct 1200 and lt 1000 give step 100 and 150 A.
            // With fw3 the result is 150; without it, 1.5 rounds up to 2, so the result is 200.
            decimal step = GetSTInstStep(ct);

            return (fw3)? Math.Floor(0.15m * lt)
                        : Math.Ceiling(0.15m * lt / step) * step;
        }

        private static decimal GetSTInstMax(ushort ct, decimal lt, bool lt120, bool fw3) {
            decimal step = GetSTInstStep(ct);
            // The NW unit type allows 10×lt; every other unit type allows 12×lt.
            decimal max = (FormMain.UnitType == UNIT_TYPE.ELVOVIO_NW)? 10m * lt: 12m * lt;

            // Setting NPT to 120 does not change the Inst breaker max value below this:
            if (lt120) {
                // Caps the value at 12 × the smaller of ct and lt. Example: ct 800 and lt 960 give
                // min(11520, 9600) = 9600.
                max = Math.Min(max, 12 * Math.Min(ct, lt));
            }
            // Without fw3 the maximum is rounded up to the step. Example: ct 200 (step 10) and lt
            // 155 give 1860, which stays 1860.
            return (fw3)? Math.Ceiling(max) : Math.Ceiling(max / step) * step;
        }

        /// <summary>
        /// The short-time maximum on the NW unit type is 10×lt, capped by CT band. For a normal
        /// breaker, ct ≤ 2000 and 2001–4000 are uncapped except 2001–3200, which caps at 24000;
        /// above 4000 it caps at 40000. For the L breaker, above 800 it caps at 16000. Example: ct
        /// 3000 and lt 3000 give 30000, capped to 24000.
        /// </summary>
        private static decimal GetSTMaxNW(ushort ct, decimal lt, bool breakerl) {
            decimal max;
            if(breakerl == false) {
                // AC-PRO-NW breaker
                if (ct <= 2000)  max = 10 * lt;
                else if(ct <= 3200) max = Math.Min(10 * lt, MAX_ELVOVIO_NW_CURRENT);
                else if(ct <= 4000) max = 10 * lt;
                else max = Math.Ceiling(Math.Min(10 * lt, MAX_ELVOVIO_NW_CURRENT2));
            } else {
                // AC-PRO-NW-L breaker
                max = Math.Ceiling((ct <= 800)? 10 * lt: Math.Min(10 * lt, MAX_ELVOVIO_NW_L_CURRENT));
            }
            return max;
        }
        /// <summary>
        /// Unlike GetSTMaxNW this uses ct, not lt, with 15×ct in the lowest band. Example: ct 1600
        /// gives 24000. ct 2500 gives 25000, capped to 24000. An L breaker with ct 1000 gives
        /// 10000, which is under 16000.
        /// </summary>
        private static decimal GetInstMaxNW(ushort ct, bool breakerl) {
            decimal max;
            if(breakerl == false) {
                // AC-PRO-NW breaker
                if (ct <= 2000)  max = (decimal)15 * ct;
                else if(ct <= 3200) max = Math.Min((decimal)10 * ct, MAX_ELVOVIO_NW_CURRENT);
                else if(ct <= 4000) max = (decimal)10 * ct;
                else max = Math.Ceiling(Math.Min((decimal)10 * ct, MAX_ELVOVIO_NW_CURRENT2));
            } else {
                // AC-PRO-NW-L breaker
                max = (ct <= 800)? Math.Ceiling((decimal)15 * ct): Math.Min((decimal)10 * ct, MAX_ELVOVIO_NW_L_CURRENT);
            }
            return max;
        }

        private static decimal GetSTInstStep(ushort ct) {
            // ST and Inst pickups share this step, so both boxes move in 10 A steps for ct ≤ 225
            // and 100 A steps above that.
            return (decimal)(ct <= 225? 10: 100);
        }

        /// <summary>
        /// The CT rating at which PopulateCT switches the increment from 25 to 250.
        /// </summary>
        public const decimal CT_STEP_CHANGE = 5000;
        /// <summary>
        /// Current caps used by GetSTMaxNW and GetInstMaxNW; the L cap applies only when breakerl
        /// is true.
        /// </summary>
        private const decimal MAX_ELVOVIO_NW_CURRENT = 24000;
        private const decimal MAX_ELVOVIO_NW_CURRENT2 = 40000;
        private const decimal MAX_ELVOVIO_NW_L_CURRENT = 16000;// for AC-PRO-NW-L

        /// <summary>
        /// Secondary ratings are listed as decimal strings. A stored rating in hundredths is
        /// matched with "F2": 50 becomes "0.50", which equals 0.50m.ToString() because decimal
        /// keeps its scale. The 4_1 list adds 0.80 for REL_4_1_VERSION and later.
        /// </summary>
        private static decimal[] CT_SECONDARY_RATING = new decimal[] {
            1.00m, 0.50m, 0.40m, 0.25m, 0.20m,
        };
        private static decimal [] CT_SECONDARY_RATING_4_1 = new decimal [] {
            1.00m, 0.80m, 0.50m, 0.40m, 0.25m, 0.20m,
        };
        /// <summary>
        /// Neutral secondaries follow the same string matching: a stored 18 becomes "0.18". The 4_1
        /// list adds 0.80.
        /// </summary>
        private static decimal[] CT_NEUTRAL_SEC_ELVOVIO_II = new decimal[] {
            2.00m, 1.50m, 1.00m, 0.50m, 0.40m, 0.25m, 0.20m, 0.18m,
        };
        private static decimal[] CT_NEUTRAL_SEC_ELVOVIO_II_4_1 = new decimal[] {
            2.00m, 1.50m, 1.00m, 0.80m, 0.50m, 0.40m, 0.25m, 0.20m, 0.18m,
        };
        /// <summary>
        /// Pairs each unit type with its display name; NONE gets a run of spaces.
        /// </summary>
        public static Pair<UNIT_TYPE, string>[] TRIP_UNITS = new Pair<UNIT_TYPE, string>[] {
            new Pair<UNIT_TYPE, string>(UNIT_TYPE.NONE,       "           "),
            new Pair<UNIT_TYPE, string>(UNIT_TYPE.ELVOVIO_II,  "AC-PRO-II"),
            new Pair<UNIT_TYPE, string>(UNIT_TYPE.ELVOVIO_NW,  "AC-PRO-NW"),
            new Pair<UNIT_TYPE, string>(UNIT_TYPE.ELVOVIO_GF,  "AC-PRO-II-GF"),
        };

        /// <summary>
        /// The stored contact type byte is used directly as an index into this list by
        /// PopulateContacts.
        /// </summary>
        public static string[] BKR_POS_CNT_TYPE = new string[] {
            "OFF",
            "Norm Open - 52a",
            "Norm Closed - 52b",
        };

        public static string[] RANGE_CT_POLARITY_4_0 = new string[] {
            "OFF",
            "ON",
        };
        /// <summary>
        /// "OFF" sits at index 0 in the older list and at index 2 here, so PopulateCTPolarity finds
        /// it by text rather than by index.
        /// </summary>
        public static string[] RANGE_CT_POLARITY_4_1 = new string[] {
            "Alarm",
            "Auto Correction",
            "OFF",
        };

        public static string[] POWER_DIRECTION  = new string[] { 
            "Normal",
            "Reverse",
        };

        /// <summary>
        /// The default label shares the first case, so any unit type not listed, including NONE,
        /// gets COMPATIBLE_VERSIONS_STEPS.
        /// </summary>
        public static SwVer[] AvailableFrmVersions(UNIT_TYPE unit) {
            switch(unit) {
                default:
                case UNIT_TYPE.ELVOVIO_II:
                    return Settings.COMPATIBLE_VERSIONS_STEPS;
                case UNIT_TYPE.ELVOVIO:
                    return new SwVer[] { Settings.REL_1_VERSION };
                case UNIT_TYPE.ELVOVIO_GF:
                    return Settings.FRM_VERSIONS_ACPROGF;
                case UNIT_TYPE.ELVOVIO_NW:
                    return Settings.FRM_VERSIONS_ACPRONW; 
            }
        }

        /// <summary>
        /// ct is unsigned, so the guard only catches 0, which returns an empty string. Example: a
        /// unit that is not the NW type with ct 800 and x10 false gives "9600 A".
        /// </summary>
        public static string GetMaxCurrent(ushort ct, UNIT_TYPE unit, bool x10 = false, bool breakerl = false) {
            if (ct <= 0) return "";

            return ((unit == UNIT_TYPE.ELVOVIO_NW)? GetInstMaxNW(ct, breakerl) 
                                                : (x10) ? 10m * ct : 12m * ct ).ToString() + " A";
        }

        /// <summary>
        /// Added to the ComboBox as boxed decimals. The NW unit type gets 0.00 prepended, so the
        /// same index names a different delay on each unit type.
        /// </summary>
        private static decimal[] STDelay = new decimal[] {
            0.07m,
            0.10m,
            0.15m,
            0.20m,
            0.30m,
            0.40m,
        };
        /// <summary>
        /// Same layout rule as STDelay: on the NW unit type, 0.00 comes first.
        /// </summary>
        private static decimal[] GFDelay = new decimal[] {
            0.10m,
            0.20m,
            0.30m,
            0.40m,
            0.50m,
        };

        public static string[] GF_TYPE_NAME = new string[] {
            "OFF",
            "Residual",
            "Return",
        };
        /// <summary>
        /// The first three values index GF_TYPE_NAME, and NUM_TYPES equals their count, 3.
        /// GF_SOURCE_PCT shares the value 1 with GF_TYPE_RSDL.
        /// </summary>
        public enum GF_TYPE {
            GF_TYPE_OFF = 0,
            GF_TYPE_RSDL,
            GF_TYPE_RET,
            NUM_TYPES,
            /// <summary>
            /// Position of "Return" in the GF type box, which lists no "OFF".
            /// </summary>
            GF_SOURCE_PCT = 1,
        }

        /// <summary>
        /// Positions in the quick-trip GF type box when it offers both types: OFF, Residual, Return.
        /// </summary>
        public enum QT_GF_TYPE {
            GF_QT_OFF = 0,
            GF_QT_RSDL,
            GF_QT_PRO2,
        }

        public static string[] GF_MODE_NAME = new string[] {
            "OFF",
            "Trip",
            "Alarm",
        };
        /// <summary>
        /// Values index GF_MODE_NAME and match positions in the mode box that PopulateGroundFault
        /// builds; NUM_MODES is 3.
        /// </summary>
        public enum GF_MODE {
            GF_MODE_OFF = 0,
            GF_MODE_TRIP,
            GF_MODE_ALARM,
            NUM_MODES,
        }

        /// <summary>
        /// PopulateGFslope reads only the first three entries.
        /// </summary>
        public static string[] GF_SLOPE_NAME = new string[] {
            "OFF",
            "I²T",
            "I⁵T",
            "",
        };

        /// <summary>
        /// Programmable relay operation codes as the trip unit stores them. Settings relies on 0 for
        /// the alarm relay and 1 for zone blocking.
        /// </summary>
        public enum SETTING_STATES {
            ALARMS_RELEY = 0,
            Z_BLOCK = 1,
            DISABLED = 2,
            FORCE_CL = 3,
        }

        /// <summary>
        /// Pairs display text with the stored relay code. List order differs from code order, so a
        /// box index is not the code: "Alarms" is at position 1 but has code 0. The NW list omits
        /// "Force Close".
        /// </summary>
        public static ( string name, int index )[]
            PROG_RELEY_STATE_II = new ( string, int )[] {
                ( "OFF", (int)SETTING_STATES.DISABLED ),
                ( "Alarms", (int)SETTING_STATES.ALARMS_RELEY ),
                ( "Force Close", (int)SETTING_STATES.FORCE_CL ),
                ( "Zone Block", (int)SETTING_STATES.Z_BLOCK ),
        },
            PROG_RELEY_STATE_NW = new ( string, int )[] {
                ( "OFF", (int)SETTING_STATES.DISABLED ),
                ( "Alarms", (int)SETTING_STATES.ALARMS_RELEY ),
                ( "Zone Block", (int)SETTING_STATES.Z_BLOCK ),
            };

        public static string[] RP_MODE_NAME = new string[] {
            "OFF",
            "Alarm",
            "Trip",
        };

        public static string[] UB_MODE_NAME = new string[] {
            "OFF",
            "Alarm",
            "Trip",
        };

        /// <summary>
        /// Values are indices into RP_MODE_NAME and UB_MODE_NAME.
        /// </summary>
        public enum REVERSEPOWER_TYPE {
            RP_MODE_OFF = 0,
            RP_MODE_ALARM,
            RP_MODE_TRIP,
        }
        public enum UNBALANCE_TYPE {
            UB_MODE_OFF = 0,
            UB_MODE_ALARM,
            UB_MODE_TRIP,
        }

        /// <summary>
        /// Sets the bounds before the value, because assigning Value outside the range would throw.
        /// </summary>
        public static void PopulateCT(NumericUpDown updn, ushort ct, bool enabled, SwVer ver, bool breakerl = false )
        {
            try
            {
                ((TextBox)updn.Controls[1]).MaxLength = 4;

                // On the NW unit type, the maximum depends on REL_NW_CT_6300 for a normal breaker
                // and is fixed at 2000 for an L breaker.
                updn.Minimum = 50m;
                if (FormMain.UnitType == UNIT_TYPE.ELVOVIO_NW) {
                    if (breakerl == false) {
                        if (ver >= Settings.REL_NW_CT_6300)
                            updn.Maximum = 6300m;
                        else
                            updn.Maximum = 4000m;
                    } else {
                        updn.Maximum = 2000m;
                    }
                } else {
                    updn.Maximum = 6300;
                }
                // The step comes from the incoming ct, not the current value: ct 4975 gives 25 and
                // ct 5000 gives 250.
                updn.Increment = (ct < CT_STEP_CHANGE)? 25m : 250m;
                updn.Accelerations.Clear();
                // After the arrow is held for 2 seconds, each tick moves 10 steps, for example 250
                // or 2500.
                updn.Accelerations.Add(new NumericUpDownAcceleration(2, 10m * updn.Increment));

                // A ct outside the range, such as 0 or 6300 when the maximum is 4000, falls back
                // to 50.
                updn.Value = (updn.Minimum <= ct && ct <= updn.Maximum)? ct : updn.Minimum;

                // Only the text shows the hint; Value keeps the number set above.
                if (!enabled) SetNumUpDown(updn, "100-600");
            }
            catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateCTsecondary(ComboBox cb, ushort sec, SwVer ver, bool enabled)
        {
            try
            {
                cb.Items.Clear();
                cb.Items.AddRange((ver >= Settings.REL_4_1_VERSION ? CT_SECONDARY_RATING_4_1 : CT_SECONDARY_RATING)
                                    .Select(x => x.ToString()).ToArray());

                // If the formatted rating is not in the list, IndexOf returns −1 and nothing is
                // selected. Example: 80 before REL_4_1_VERSION gives "0.80", which is absent.
                cb.SelectedIndex = enabled? cb.Items.IndexOf((sec/100m).ToString("F2")) : -1;

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateCTneutralSec(ComboBox cb, ushort nsec, SwVer ver, bool enabled)
        {
            try
            {
                cb.Items.Clear();
                cb.Items.AddRange((ver >= Settings.REL_4_1_VERSION ? CT_NEUTRAL_SEC_ELVOVIO_II_4_1 : CT_NEUTRAL_SEC_ELVOVIO_II)
                                    .Select(x => x.ToString())
                                    .ToArray());

                // Same matching as PopulateCTsecondary, against the neutral list.
                cb.SelectedIndex = enabled? cb.Items.IndexOf((nsec/100m).ToString("F2")) : -1;

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateContacts(ComboBox cb, byte type, bool enabled)
        {
            try
            {
                cb.Items.Clear();
                cb.Items.AddRange(BKR_POS_CNT_TYPE);
                // A type above 2 makes SelectedIndex throw ArgumentOutOfRangeException, which is
                // caught and reported through InternalError.
                cb.SelectedIndex = enabled? type : -1;
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateCTPolarity(ComboBox cb, byte type, bool enabled, bool active, SwVer ver)
        {
            try
            {
                cb.Items.Clear();
                cb.Items.AddRange(ver >= Settings.REL_4_1_VERSION ? RANGE_CT_POLARITY_4_1 : RANGE_CT_POLARITY_4_0);
                // A type beyond the list for this version leaves nothing selected instead of
                // throwing.
                cb.SelectedIndex = (enabled && type < cb.Items.Count)? type : -1;
                // When not active, the "OFF" entry is forced regardless of type, and the box is
                // locked.
                if(!active) cb.SelectedIndex = cb.Items.IndexOf("OFF");
                cb.Enabled = active; 
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        /// <summary>
        /// Has no try/catch, so exceptions reach the caller. A period outside 5–60, such as 0,
        /// becomes 15. The text is not refreshed here.
        /// </summary>
        public static void PopulatePowerDemandPeriod(NumericUpDown updn, byte period, bool enabled)
        {
            updn.Minimum = 5m;
            updn.Maximum = 60m;
            updn.Increment = 1;
            updn.Value = (updn.Minimum <= period && period <= updn.Maximum)? period : (byte)15;
             
        }

        /// <summary>
        /// Items are only appended here, not cleared.
        /// </summary>
        public static void PopulateFrmVer(ComboBox cb, SwVer ver)
        {
            try
            {
                SwVer[] vers = AvailableFrmVersions(FormMain.UnitType);
                foreach(var item in vers) {
                    // The minor part is shown only when Minor > 0, and the build only when Minor
                    // and Build are both > 0. Each shown part ends in a dot: 4.1.2 gives "4.1.2."
                    // and 4.0.3 gives "4.".
                    cb.Items.Add(item.Major + "." + ((item.Minor > 0) ? item.Minor + "." +  ((item.Build > 0) ? item.Build + "." : "" ) : "") );
                }
                // Selects the last listed version not newer than ver, or −1 if every listed
                // version is newer. Example: with [3.0, 4.0, 4.1] and ver 4.0.5, index 1 is
                // selected.
                cb.SelectedIndex = vers.ToList().FindLastIndex(v => ver >= v);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateLTpickup(NumericUpDown updn, ushort ct, ushort ctsec, bool lt120, SwVer ver)
        {
            try
            {
                // When ct is 0 the range is left alone and only the text is refreshed.
                if(ct > 0) {
                    updn.Increment = (ct <= 225)? 1 : 5;
                    // The minimum is 20% of ct when the secondary is at least 50, otherwise 50%.
                    // From REL_4_2_VERSION, secondary 25 uses 40% and secondary 40 uses 25%, where
                    // 40 would otherwise fall under the 50% rule.
                    var minm = (ctsec >= 50)? 0.2m*ct : 0.5m*ct;
                    if(ver >= Settings.REL_4_2_VERSION && ctsec == 25) minm = 0.4m*ct;
                    if(ver >= Settings.REL_4_2_VERSION && ctsec == 40) minm = 0.25m*ct;

                    // Rounded down to the step. Example: ct 250 with secondary 40 on 4.2 gives
                    // 62.5 with step 5, so the minimum is 60. ct 210 with secondary 50 gives 42
                    // with step 1, so it stays 42.
                    updn.Minimum = minm - (minm % updn.Increment);
                    updn.Maximum = (lt120)? 1.2m * ct : ct;

                    updn.DecimalPlaces = 0;
                    // NumericUpDown clamps Value into the new bounds when they change, and this
                    // call then snaps it onto a step.
                    SetOnBoundary(updn);

                    updn.Accelerations.Clear();
                    updn.Accelerations.Add(new NumericUpDownAcceleration(2, 50m));
                }
                SetNumUpDown(updn);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateLTdelay(NumericUpDown updn, bool ltd50)
        {
            try
            {
                // The NW unit type allows 0.5–24. Other unit types allow 2–30, or 2–50 with ltd50.
                // The step is 0.5 in both cases.
                if (FormMain.UnitType != UNIT_TYPE.ELVOVIO_NW) {
                    updn.Minimum = 2;
                    updn.Maximum = (ltd50)? 50: 30;
                }
                else {
                    updn.Minimum = 0.5m;
                    updn.Maximum = 24;
                }
                updn.Increment = 0.5m;

                SetNumUpDown(updn);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }
        
        public static void PopulateNOLpickup(NumericUpDown updn, ushort ct, ushort ctnetsec)
        {
            try
            {
                if(ct > 0) {
                    // The minimum follows the neutral secondary, without the REL_4_2_VERSION
                    // cases. Small CTs get half-ampere steps and one decimal place.
                    updn.Minimum = (ctnetsec >= 50)? 0.2m*ct : 0.5m*ct;
                    updn.Maximum = (decimal)2*ct;
                    updn.Increment = (ct <= 225)? 0.5m: 5m;
                    updn.DecimalPlaces = (ct <= 225)? 1: 0;

                    SetOnBoundary(updn);
                    // Unlike the other pickups, the text is refreshed only when ct > 0.
                    SetNumUpDown(updn);

                    updn.Accelerations.Clear();
                    updn.Accelerations.Add(new NumericUpDownAcceleration(2, 50));
                }
            } catch (Exception ex) {
                InternalError(ex);
            }
        }
        
        public static void PopulateNOLdelay(NumericUpDown updn, bool ltd50)
        {
            try
            {
                // Same limits as the long-time delay on unit types other than NW, whatever the
                // unit type.
                updn.Minimum = 2;
                updn.Maximum = (ltd50)? 50: 30;
                updn.Increment = 0.5m;

                SetNumUpDown(updn);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }
        
        public static void PopulateNPpickup(NumericUpDown updn, ushort ct, ushort nct, decimal lt, bool enabled)
        {
            try
            {
                if(ct > 0) {
                    // Enabled only when the caller allows it and either the neutral secondary is
                    // at least 50 or ct/2 ≤ 2×lt. ct/2 is integer division, so 225/2 is 112.
                    updn.Enabled = enabled && (nct >= 50 || ct/2 <= lt*2);
                    updn.Maximum = 200m;
                    // Maximum is set first, so raising the minimum stays below 200. The minimum is
                    // 50 when nct < 50. Otherwise it is round(20·ct/lt) clamped to 50–200, and an
                    // lt of 0 uses ct instead, giving 20 and then 50. Example: ct 1000 and lt 200
                    // give 100; lt 80 gives 250, capped to 200.
                    updn.Minimum = Math.Min(200, Math.Max(50, nct < 50? 50m : Math.Round((20m * ct) / ((lt != 0)? lt : ct), MidpointRounding.AwayFromZero)));
                }
                SetNumUpDown(updn);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateSTpickup(NumericUpDown updn, ushort ct, decimal lt, bool lt120, bool fw3, bool breakerl = false)
        {
            try
            {
                if(ct > 0) {
                    // Uses the shared step and GetSTInstMin from lt. The maximum comes from
                    // GetSTMaxNW only on the NW unit type. Example: a unit that is not the NW type
                    // with ct 800, lt 800 and no fw3 gives step 100, minimum 200 and maximum 9600.
                    updn.Increment = GetSTInstStep(ct);

                    updn.Minimum = GetSTInstMin(ct, lt, fw3);
                    updn.Maximum = (FormMain.UnitType != UNIT_TYPE.ELVOVIO_NW)?
                                    GetSTInstMax(ct, lt, lt120, fw3):
                                    GetSTMaxNW(ct, lt, breakerl);

                    SetOnBoundary(updn);

                    updn.Accelerations.Clear();
                    updn.Accelerations.Add(new NumericUpDownAcceleration(2, 1000m));

                }
                SetNumUpDown(updn);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateSTdelay(ComboBox cb)
        {
            try
            {
                // The index is read before Items.Clear resets it, and the index, not the delay
                // value, is carried over.
                int previus = cb.SelectedIndex;
                cb.Items.Clear();
                if(FormMain.UnitType ==  UNIT_TYPE.ELVOVIO_NW) {
                    cb.Items.Add(0.00m);
                }
                foreach(decimal d in STDelay) {
                    cb.Items.Add(d);
                }

                // A disabled box gets −1. An enabled box keeps its old index if it still exists,
                // otherwise 0. An old −1 passes the count check and stays unselected.
                cb.SelectedIndex = (cb.Enabled)? previus < cb.Items.Count? previus : 0 : -1;

            } catch (Exception ex) {
                InternalError(ex);
            }
        }
        
        public static void PopulateUBpickup(NumericUpDown updn) 
        {
            try
            {
                updn.Minimum = 20;
                updn.Maximum = 50;
                updn.Increment = 5;
                updn.DecimalPlaces = 0;
                 
                // Snaps onto 5-point steps, for example 33 becomes 30.
                SetOnBoundary(updn);
                SetNumUpDown(updn);

                updn.Accelerations.Clear();
                updn.Accelerations.Add(new NumericUpDownAcceleration(2, 50));

            } catch (Exception ex) {
                InternalError(ex);
            }
        }
        
        public static void PopulateUBdelay(NumericUpDown updn)
        {
            try
            {
                updn.Minimum = 1;
                updn.Maximum = 60;
                updn.Increment = 1;
                updn.DecimalPlaces = 0;

                SetNumUpDown(updn);

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateUB(ComboBox mode, NumericUpDown pickup, NumericUpDown delay)
        {
            try
            {
                int previus = mode.SelectedIndex;
                mode.Items.Clear();
                mode.Items.AddRange(UB_MODE_NAME);
                // The old index is restored without a count check; the list always has three
                // entries.
                mode.SelectedIndex = (mode.Enabled)? previus : -1;

                PopulateUBpickup(pickup);
                PopulateUBdelay(delay);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateInstPickup(NumericUpDown updn, ushort ct, decimal lt, decimal st, bool lt120, bool fw3,
            bool breakerl = false)
        {
            try
            {
                if(ct > 0) {
                    updn.Increment = GetSTInstStep(ct);

                    if(FormMain.UnitType != UNIT_TYPE.ELVOVIO_NW) {
                        // The Inst minimum is at least the ST pickup st, so Inst cannot be set
                        // below ST.
                        updn.Minimum = Math.Max(GetSTInstMin(ct, lt, fw3), st);
                        updn.Maximum = GetSTInstMax(ct, lt, lt120, fw3);
                    }
                    else {
                       // On the NW unit type the floor is 15% of ct rather than of lt. Example: ct
                       // 2000 and st 3000 give a minimum of max(300, 3000) = 3000 and a maximum of
                       // 30000.
                       updn.Minimum = Math.Max(Math.Floor(0.15m * ct), st);
                       updn.Maximum = GetInstMaxNW(ct, breakerl);
                    }
                   
                    SetOnBoundary(updn); 

                    updn.Accelerations.Clear();
                    updn.Accelerations.Add(new NumericUpDownAcceleration(2, 1000m));
                    updn.DecimalPlaces = 0;

                }
                SetNumUpDown(updn);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateQTInstPickup(NumericUpDown updn, ushort ct, decimal lt, decimal inst, bool lt120, bool fw3, bool breakerl = false)
        {
            try
            {
                if(ct > 0) {
                    updn.Increment = GetSTInstStep(ct);

                    decimal max;
                    if(FormMain.UnitType != UNIT_TYPE.ELVOVIO_NW) {
                        updn.Minimum = GetSTInstMin(ct, lt, fw3);
                        max = GetSTInstMax(ct, lt, lt120, fw3);
                    }
                    else {
                        // On the NW unit type the minimum is the lower of 15% of ct and inst.
                        // Example: ct 1000 and inst 120 give 120.
                        updn.Minimum = Math.Min(Math.Floor(0.15m * ct),
                                                inst > 0? inst : 0.15m * ct);
                        max = GetInstMaxNW(ct, breakerl);
                    }
                    
                    // The maximum is capped at the Inst pickup when one is set, so the quick-trip
                    // value cannot exceed Inst.
                    if (inst > 0 && max > inst) max = inst;

                    updn.Maximum = max;
                    SetOnBoundary(updn); 

                    updn.Accelerations.Clear();
                    updn.Accelerations.Add(new NumericUpDownAcceleration(2, 1000));
                }
                SetNumUpDown(updn);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        /// <summary>
        /// With off false the list is Residual then Return, so Return sits at index 1, which is
        /// GF_SOURCE_PCT.
        /// </summary>
        public static void PopulateGroundFault(ComboBox gftype, bool off = true)
        {
            try
            {
                int previus = gftype.SelectedIndex;
                gftype.Items.Clear();
                if(off) gftype.Items.Add(GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_OFF]);
                gftype.Items.Add(GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_RSDL]);
                gftype.Items.Add(GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_RET]);

                gftype.SelectedIndex = (gftype.Enabled)? previus < gftype.Items.Count? previus : 0 : -1;

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateGroundFault(ComboBox gfmode, ComboBox gftype, bool fw2)
        {
            try
            {
                int previus = gfmode.SelectedIndex;
                gfmode.Items.Clear();
                // On the GF unit type the first entry is blank instead of "OFF", so Trip and Alarm
                // keep positions 1 and 2. Alarm is offered only with fw2.
                gfmode.Items.Add(FormMain.UnitType != UNIT_TYPE.ELVOVIO_GF? GF_MODE_NAME[(int)GF_MODE.GF_MODE_OFF] : "");
                gfmode.Items.Add(GF_MODE_NAME[(int)GF_MODE.GF_MODE_TRIP]);
                if(fw2) gfmode.Items.Add(GF_MODE_NAME[(int)GF_MODE.GF_MODE_ALARM]);

                gfmode.SelectedIndex = (gfmode.Enabled)? previus < gfmode.Items.Count? previus : 0 : -1;

                PopulateGroundFault(gftype, false);

                // The type box is usable only when Trip or Alarm is selected.
                gftype.Enabled = gfmode.SelectedIndex > 0;
            } catch (Exception ex) {
                InternalError(ex);
            }

        }

        public static void PopulateQTGroundFault(ComboBox qtgf, ComboBox gftype, int type)
        {
            try
            {
                int previus = qtgf.SelectedIndex;
                qtgf.Items.Clear();
                qtgf.Items.Add(GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_OFF]);

                // A type ≤ 0 offers all three entries in QT_GF_TYPE order. Otherwise the box
                // offers "OFF" plus the entry whose text matches the main GF type box, and only
                // "OFF" when neither text matches.
                if(type <= 0) {
                    qtgf.Items.Add(GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_RSDL]);
                    qtgf.Items.Add(GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_RET]);
                }
                else if((string)gftype.SelectedItem == GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_RSDL]) {
                    qtgf.Items.Add(GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_RSDL]);
                }
                else if((string)gftype.SelectedItem == GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_RET]) {
                     qtgf.Items.Add(GF_TYPE_NAME[(int)GF_TYPE.GF_TYPE_RET]);
                }

                // An old index beyond the shorter list, such as 2 with two items, falls back to 0.
                qtgf.SelectedIndex = (qtgf.Enabled)? previus < qtgf.Items.Count? previus : 0 : -1;

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateGFpickup(NumericUpDown updn, int gftype, ushort ct, ushort ctsec, SwVer ver)
        {
            try
            {
                if(ct > 0) {
                    updn.Increment = (ct <= 225)? 1 : 10;

                    // The minimum follows the same CT secondary rule as PopulateLTpickup.
                    var minm = (ctsec >= 50)? 0.2m*ct : 0.5m*ct;

                    if(ver >= Settings.REL_4_2_VERSION && ctsec == 25) minm = 0.4m*ct;
                    if(ver >= Settings.REL_4_2_VERSION && ctsec == 40) minm = 0.25m*ct;

                    // Before REL_3_VERSION the minimum is rounded down to the step: ct 250 with
                    // secondary 25 gives 125, which becomes 120 with step 10. From REL_3_VERSION
                    // it stays 125.
                    updn.Minimum = (ver >= Settings.REL_3_VERSION)? minm : Math.Floor(minm / updn.Increment) * updn.Increment;
                    // The maximum is twice ct but never above 1200.
                    updn.Maximum = Math.Min(2*ct, (decimal)1200);
                    SetOnBoundary(updn);

                    updn.Accelerations.Clear();
                    updn.Accelerations.Add(new NumericUpDownAcceleration(2, 100));

                    // Any selection, including index 0, enables the box.
                    updn.Enabled = (gftype > -1);
                } 
                SetNumUpDown(updn);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateQTGFpickup(NumericUpDown updn, int gftype, ushort ct, ushort ctsec, SwVer ver)
        {
            try
            {
                if(ct > 0) {
                    PopulateGFpickup(updn, gftype, ct, ctsec, ver);
                    if(ver < Settings.REL_3_VERSION) {
                        // Before REL_3_VERSION the quick-trip minimum rounds up instead: ct 250
                        // with secondary 25 gives 125, which becomes 130. The REL_4_2_VERSION
                        // cases are not applied here.
                        updn.Minimum = Math.Ceiling(((ctsec >= 50)? 0.2m*ct : 0.5m*ct) / updn.Increment) * updn.Increment;

                    }
                    // Stricter than PopulateGFpickup: index 0 disables the box.
                    updn.Enabled = (gftype > 0);
                }
                SetNumUpDown(updn);

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateGFdelay(ComboBox cb, bool enabled)
        {
            try
            {
                int previus = cb.SelectedIndex;
                cb.Items.Clear();
                if(FormMain.UnitType == UNIT_TYPE.ELVOVIO_NW) {
                    cb.Items.Add(0.00m);
                }
                foreach(decimal d in GFDelay) {
                    cb.Items.Add(d);
                }

                // Enabled is set before the selection, so the selection uses the new state.
                cb.Enabled = enabled;
                cb.SelectedIndex = (cb.Enabled)? previus < cb.Items.Count? previus : 0 : -1;

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateGFslope(ComboBox cb, bool i5t)
        {
            try {
                // Clearing leaves no selection, and none is restored here.
                cb.Items.Clear();
                cb.Items.Add(GF_SLOPE_NAME[0]);
                cb.Items.Add(GF_SLOPE_NAME[1]);

                if(i5t) cb.Items.Add(GF_SLOPE_NAME[2]);
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateUVpickup(NumericUpDown pickup, NumericUpDown alarm, bool fw2)
        {
            try
            {
                // Increment is not set, so the control keeps its current step. The alarm box
                // copies the pickup limits.
                pickup.Minimum = UVMin(fw2);
                pickup.Maximum = UVMax(fw2);
                pickup.DecimalPlaces = 0;
                pickup.Accelerations.Clear();
                pickup.Accelerations.Add(new NumericUpDownAcceleration(2, 50));

                SetNumUpDown(pickup);

                alarm.Minimum = pickup.Minimum;
                alarm.Maximum = pickup.Maximum;
                alarm.DecimalPlaces = pickup.DecimalPlaces;
                alarm.Accelerations.Clear();
                alarm.Accelerations.Add(new NumericUpDownAcceleration(2, 50));

                SetNumUpDown(alarm);

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateUVdelay(NumericUpDown pickup, NumericUpDown alarm, bool fw4)
        {
            try
            {

                // fw4 lets the delay go down to 0; otherwise the minimum is 3.
                pickup.Minimum = fw4? 0 : 3;
                pickup.Maximum = 255;
                pickup.Increment = 1;
                pickup.DecimalPlaces = 0;

                SetNumUpDown(pickup);

                alarm.Minimum = pickup.Minimum;
                alarm.Maximum = pickup.Maximum;
                alarm.Increment = pickup.Increment;
                alarm.DecimalPlaces = pickup.DecimalPlaces;
                SetNumUpDown(alarm);

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateOVpickup(NumericUpDown pickup, NumericUpDown alarm, SwVer ver)
        {
            try
            {
                // The OV limits depend on SwVer, not on a firmware flag. The alarm box copies
                // them.
                pickup.Minimum = OVMin(ver >= Settings.VERSION_L_L_VOLTAGE);
                pickup.Maximum = OVMax(ver);
                pickup.DecimalPlaces = 0;
                pickup.Accelerations.Clear();
                pickup.Accelerations.Add(new NumericUpDownAcceleration(2, 50));
                SetNumUpDown(pickup);

                alarm.Minimum = pickup.Minimum;
                alarm.Maximum = pickup.Maximum;
                alarm.DecimalPlaces = pickup.DecimalPlaces;
                alarm.Accelerations.Clear();
                alarm.Accelerations.Add(new NumericUpDownAcceleration(2, 50));
                SetNumUpDown(alarm);

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateOVdelay(NumericUpDown pickup, NumericUpDown alarm)
        {
            try
            {

                pickup.Minimum = 1;
                pickup.Maximum = 255;
                pickup.Increment = 1;
                pickup.DecimalPlaces = 0;

                SetNumUpDown(pickup);

                alarm.Minimum = pickup.Minimum;
                alarm.Maximum = pickup.Maximum;
                alarm.Increment = pickup.Increment;
                alarm.DecimalPlaces = pickup.DecimalPlaces;
                SetNumUpDown(alarm);


            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateSluggishBrkr(NumericUpDown updn, bool fw2)
        {
            try
            {
                updn.Minimum = 20;
                updn.Maximum = fw2? 100: 80;
                updn.DecimalPlaces = 0;
                // Always resets to 33 and discards the previous value.
                updn.Value = 33;
                SetNumUpDown(updn);

            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulatePhasesDelays(NumericUpDown phase, NumericUpDown nsov)
        {
            try
            {
                phase.Minimum = 2;
                phase.Maximum = 60;
                phase.Increment = 1;
                phase.DecimalPlaces = 0;
                SetNumUpDown(phase);

                nsov.Minimum = 10;
                nsov.Maximum = 30;
                nsov.Increment = 1;
                nsov.DecimalPlaces = 0;
                SetNumUpDown(nsov);

            } catch (Exception ex) {
                InternalError(ex);
            }
        }


        public static void PopulateRevPwr(ComboBox mode, NumericUpDown pickup, NumericUpDown delay, ushort ct, bool fw3)
        {
            try
            {
                int previus = mode.SelectedIndex;
                mode.Items.Clear();
                mode.Items.AddRange(RP_MODE_NAME);
                mode.SelectedIndex = (mode.Enabled)? previus : -1;

                // The kW range is ct × 480 V × √3 / 1000, computed in double; the minimum is 3% of
                // that. Example: ct 1000 gives about 24.94 and 831.38. With fw3 they round to 25
                // and 831; otherwise the minimum rounds up to 25 and the maximum down to 830.
                decimal min = (decimal)(0.03 * ct * 480 * Math.Sqrt(3) / 1000); // 480V three phase
                decimal max = (decimal)(ct * 480 * Math.Sqrt(3) / 1000 );
                pickup.Minimum = fw3? RoundToStep(min, 1) : RoundUpToStep(min, 5);
                pickup.Maximum = fw3? RoundToStep(max, 1) : RoundDownToStep(max, 5);
                // The step is 5 even when fw3 has rounded the limits to whole units.
                pickup.Increment = 5;
                pickup.DecimalPlaces = 0;
                SetNumUpDown(pickup);

                delay.Minimum = 2;
                delay.Maximum = 60;
                delay.Increment = 1;
                delay.DecimalPlaces = 0;
                SetNumUpDown(delay);


            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        public static void PopulateReleyOps()
        {
        }

        /// <summary>
        /// A shared static table that starts as the II list. After PopulateProgReley runs, box
        /// indexes must be translated through this table so that each position maps to the stored
        /// code for the current unit type.
        /// </summary>
        public static ( string name, int index )[] PROG_RELEY_STATE = PROG_RELEY_STATE_II;

        public static void PopulateProgReley(ComboBox cb)
        {
            try
            {
                int previus = cb.SelectedIndex;

                // The table is chosen before the items are rebuilt, so both use the same list.
                PROG_RELEY_STATE = (FormMain.UnitType == UNIT_TYPE.ELVOVIO_NW)
                    ? PROG_RELEY_STATE_NW
                    : PROG_RELEY_STATE_II;
                cb.Items.Clear();
                cb.Items.AddRange(PROG_RELEY_STATE.Select(p => p.Item1).ToArray());

                cb.SelectedIndex = (cb.Enabled)? previus < cb.Items.Count? previus : 0 : -1;
            } catch (Exception ex) {
                InternalError(ex);
            }
        }

        /// <summary>
        /// With no handler registered, the error is dropped silently.
        /// </summary>
        private static void InternalError(object msg)
        {
            if(Command != null)
                Command(null, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERR_INT, msg, "Ranges:"));
        }

        public static void SetEventHandler(EventHandler handler)
        {
            // Each call adds the handler again, so registering it twice makes it run twice per
            // error.
            Command += handler;
        }
    }
}
