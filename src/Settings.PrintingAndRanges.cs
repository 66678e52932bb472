/*
 * Prints a five-page report of the breaker unit's settings and fills the value ranges of the
 * Settings page's input controls. PrintSettingsPage handles one page per call: it draws the
 * header, the rows for the requested page and the footer. It then sets HasMorePages so that pages
 * 1 through 5 follow one another. Values come from DispSettings.SysSettings, CollectSettings(),
 * _modbusConfig, _personality and some on-screen controls, and FrmRev decides which rows appear.
 * PopulateControls calls the per-control Populate methods in a fixed order, because several ranges
 * are built from the current values of controls filled earlier, most of all the long-time pickup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

//
// User control for the Settings page.
//
namespace ELVOVIO
{
    public partial class Settings : UserControl, ISettings
    {
        #region Printing
        /// <summary>
        /// Draws one page of the report into e for the given page number, where 1 to 5 are real
        /// pages. The caller supplies the page number on each call; this method only says through
        /// e.HasMorePages whether another call should follow. Any exception thrown while drawing is
        /// caught and passed to ShowError instead of reaching the print loop.
        /// </summary>
        public void PrintSettingsPage(PrintPageEventArgs e, ushort page, string fileName, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            try
            {
                _logWriter.log($"Print Settings Page {page}");

                // A new font and pen are made on each page call and disposed at the end of the try
                // block.
                Font printFont = new Font("Arial", 10, FontStyle.Regular);
                Pen penLine = new Pen(Color.Black);
                Graphics g = e.Graphics;

                float leftMargin = e.MarginBounds.X;
                float topMargin = e.MarginBounds.Y;
                // Each row moves down by 1.25 font heights; with a font height of 16 units a row
                // advances 20 units.
                float lineHeight = printFont.GetHeight(g) * 1.25f;

                // The measured width of a tab character is the unit for every indent and column
                // offset on all pages.
                SizeF sizeTab = g.MeasureString("\t", printFont);

                string LQTscreen = "Quick-Trip Instantaneous Pickup:";
                SizeF sizeLQT = g.MeasureString(LQTscreen, printFont);

                penLine.Width = 1;

                // The value column is fixed here from the margin as it is before PrintHeader moves
                // it. For example, margin 100, tab 20 and label width 200 give 100 + 40 + 200 + 40
                // = 380.
                float valueCol = leftMargin + sizeTab.Width * 2 + sizeLQT.Width + sizeTab.Width * 2;

                string reportTitle = "Settings Report";
                // Device data uses the identity strings the caller passes in, while data loaded
                // from a file uses the name, serial numbers and revisions held by this control.
                // PrintHeader takes both margins by ref and returns them moved past the header
                // block.
                if (SettingsSource != DATA_SOURCE.DATA_FILE)
                {
                    Printer.PrintHeader(e, printFont, reportTitle, fileName,
                                    brkName, snTU, snLD, revTU, revLD,
                                    ref leftMargin, ref topMargin);
                }
                else
                {
                    Printer.PrintHeader(e, printFont, reportTitle, fileName,
                                            _brkName, _serialNumberTU, _serialNumberLD, _frmRev?.ToString(), _frmRevLD,
                                            ref leftMargin, ref topMargin);
                }

                bool enable;
                // Both settings objects are read again on each page call, so every page shows the
                // values current at the time it is drawn.
                SystemSettings sysSettings = DispSettings.SysSettings;
                DeviceSettings settings = CollectSettings();

                if (page == 1)
                {
                    // System settings
                    leftMargin += sizeTab.Width;
                    // Section heading pattern: skip one line, draw the title, rule a line under
                    // it, then indent the rows by one more tab.
                    topMargin += lineHeight;
                    string text = "System Settings";
                    g.DrawString(text, printFont, Brushes.Black, leftMargin, topMargin += lineHeight);
                    topMargin += lineHeight;
                    g.DrawLine(penLine, leftMargin, topMargin, e.MarginBounds.Width, topMargin);
                    leftMargin += sizeTab.Width;
                    // The first row after a rule advances only half a line so it sits close to the
                    // rule.
                    Printer.PrintLine(e, printFont, "Phase CT Rating:", leftMargin, sysSettings.CTRating.ToString() + " A", valueCol, topMargin += lineHeight / 2);
                    // CTSecondary is held in hundredths of an ampere; a stored 500 prints as "5.00
                    // A".
                    Printer.PrintLine(e, printFont, "Phase CT Secondary:", leftMargin, (Convert.ToDecimal(sysSettings.CTSecondary) / 100).ToString("F2") + " A", valueCol, topMargin += lineHeight);
                    // The neutral CT rating row exists only from REL_4_2_VERSION on, while the
                    // neutral CT secondary row prints for every revision.
                    if (FrmRev >= REL_4_2_VERSION)
                    {
                        Printer.PrintLine(e, printFont, "Neutral CT Rating:", leftMargin, sysSettings.CTNeutralRating.ToString() + " A", valueCol, topMargin += lineHeight);
                    }
                    Printer.PrintLine(e, printFont, "Neutral CT Secondary:", leftMargin, (Convert.ToDecimal(sysSettings.CTNeutralSec) / 100).ToString("F2") + " A", valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Frequency:", leftMargin, sysSettings.Frequency.ToString() + " Hz", valueCol, topMargin += lineHeight);

                    // BkrPosCntType is used directly as the index into the contact-type name
                    // table.
                    Printer.PrintLine(e, printFont, "Breaker Aux. Contact Type:", leftMargin, Ranges.BKR_POS_CNT_TYPE[sysSettings.BkrPosCntType], valueCol, topMargin += lineHeight);

                    // As on screen, only the lowest bit of PowerDirection selects the text.
                    Printer.PrintLine(e, printFont, "Power Flow Direction:", leftMargin, Ranges.POWER_DIRECTION[sysSettings.PowerDirection & 0x0001], valueCol, topMargin += lineHeight);
                    if (FrmRev >= REL_4_VERSION)
                    {
                        // From 4.1 on, a different name table and label are used for CT polarity.
                        // A stored value past the end of the chosen table prints entry 0; with a
                        // 3-entry table, a value of 5 prints entry 0.
                        string[] CTpolarity = FrmRev >= REL_4_1_VERSION ? Ranges.RANGE_CT_POLARITY_4_1 : Ranges.RANGE_CT_POLARITY_4_0;
                        Printer.PrintLine(e, printFont, (FrmRev >= REL_4_1_VERSION ? CT_POLARITY_4_1 : CT_POLARITY_4_0) + ":",
                                          leftMargin, CTpolarity[sysSettings.CTAutoPolarity >= CTpolarity.Length ? 0 : sysSettings.CTAutoPolarity],
                                          valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Power Demand Period:", leftMargin, sysSettings.PowerDemandPeriod.ToString() + " Minutes", valueCol, topMargin += lineHeight);
                    }
                    // These rows depend on the unit type, so an ELVOVIO_NW unit gets the Breaker L
                    // row and an ELVOVIO_GF unit gets the HPC row.
                    if (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW)
                    {
                        Printer.PrintLine(e, printFont, "Breaker L:", leftMargin, sysSettings.BreakerL != 0 ? " Yes" : "No", valueCol, topMargin += lineHeight);
                    }
                    if (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF)
                    {
                        Printer.PrintLine(e, printFont, "HPC Device:", leftMargin, sysSettings.HPCdevice != 0 ? " Yes" : "No", valueCol, topMargin += lineHeight);
                    }
                    // Asks the print system for another PrintPage event, which leads to a call for
                    // page 2.
                    e.HasMorePages = true; // next page
                }
                else if (page == 2)
                {
                    // Protection settings

                    leftMargin += sizeTab.Width;
                    topMargin += lineHeight;
                    string text = "Protection Settings";
                    g.DrawString(text, printFont, Brushes.Black, leftMargin, topMargin += lineHeight);
                    topMargin += lineHeight;
                    g.DrawLine(penLine, leftMargin, topMargin, e.MarginBounds.Width, topMargin);
                    leftMargin += sizeTab.Width;

                    // On this page each function's enable flag decides whether its dependent rows
                    // show a value or an empty string. The function row itself prints in both
                    // cases.
                    enable = settings.LTEnabled != 0;
                    Printer.PrintLine(e, printFont, "Long Time Function:", leftMargin, EnDis(enable), valueCol, topMargin += lineHeight / 2);
                    // LTPickup and LTDelay are held in tenths; a stored 1234 prints as "123.4 A".
                    Printer.PrintLine(e, printFont, "Long Time Pickup:", leftMargin, enable ? (Convert.ToDecimal(settings.LTPickup) / 10).ToString("F1") + " A" : "", valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Long Time Delay:", leftMargin, enable ? (Convert.ToDecimal(settings.LTDelay) / 10).ToString("F1") + " Sec" : "", valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Thermal Memory:", leftMargin, enable ? EnDis(settings.LTThermMem != 0) : "", valueCol, topMargin += lineHeight);

                    enable = settings.STEnabled != 0;
                    Printer.PrintLine(e, printFont, "Short Time Function:", leftMargin, EnDis(enable), valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Short Time Pickup:", leftMargin, enable ? settings.STPickup.ToString() + " A" : "", valueCol, topMargin += lineHeight);
                    // STDelay is held in hundredths of a second; a stored 30 prints as "0.30 Sec".
                    Printer.PrintLine(e, printFont, "Short Time Delay:", leftMargin, enable ? (Convert.ToSingle(settings.STDelay) / 100).ToString("F2") + " Sec" : "", valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Short Time I2T:", leftMargin, enable ? EnDis(settings.STI2T != 0) : "", valueCol, topMargin += lineHeight);

                    enable = settings.InstantEnabled != 0;
                    Printer.PrintLine(e, printFont, "Instantaneous Function:", leftMargin, EnDis(enable), valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Instantaneous Pickup:", leftMargin, enable ? settings.InstantPickup.ToString() + " A" : "", valueCol, topMargin += lineHeight);
                    // The quick-trip instantaneous pickup prints whatever the instantaneous enable
                    // flag is.
                    Printer.PrintLine(e, printFont, "Quick-Trip Instantaneous Pickup:", leftMargin, settings.QTInstPickup.ToString() + " A", valueCol, topMargin += lineHeight);

                    // Ground fault counts as enabled when GFType is nonzero. The mode name comes
                    // from GetGFModeIndex instead of a stored field.
                    enable = settings.GFType != 0;
                    Printer.PrintLine(e, printFont, "Ground Fault Mode:", leftMargin, Ranges.GF_MODE_NAME[GetGFModeIndex(settings)], valueCol, topMargin += lineHeight);
                    // GFType indexes GF_TYPE_NAME directly, so entry 0 belongs to the disabled
                    // state.
                    Printer.PrintLine(e, printFont, "Ground Fault Type:", leftMargin, enable ? Ranges.GF_TYPE_NAME[settings.GFType] : "", valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Ground Fault Pickup:", leftMargin, enable ? settings.GFPickup.ToString() + " A" : "", valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Ground Fault Delay:", leftMargin, enable ? (Convert.ToSingle(settings.GFDelay) / 100).ToString("F2") + " Sec" : "", valueCol, topMargin += lineHeight);
                    // Only the low two bits of GFI2T select the slope name; 0x06 gives index 2.
                    Printer.PrintLine(e, printFont, "Ground Fault Slope:", leftMargin, enable ? Ranges.GF_SLOPE_NAME[(settings.GFI2T & 0x03)] : "", valueCol, topMargin += lineHeight);

                    enable = settings.GFQTType != 0;
                    // The quick-trip GF type prints even when it is 0, using entry 0 of
                    // GF_TYPE_NAME, and only the pickup row is blanked.
                    Printer.PrintLine(e, printFont, "Quick-Trip Ground Fault Type:", leftMargin, Ranges.GF_TYPE_NAME[settings.GFQTType], valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Quick-Trip Ground Fault Pickup:", leftMargin, enable ? settings.GFQTPickup.ToString() + " A" : "", valueCol, topMargin += lineHeight);

                    // Before 4.0 the neutral rows come from the stored neutral overload fields.
                    // From 4.0 on they come from the page's current controls and text boxes, so
                    // they show what the screen holds.
                    if (FrmRev < REL_4_VERSION)
                    {
                        enable = settings.NOLEnabled != 0;
                        Printer.PrintLine(e, printFont, "Neutral Overload Function:", leftMargin, EnDis(enable), valueCol, topMargin += lineHeight);
                        // Unlike the long-time rows, these tenths values use default decimal
                        // formatting with no fixed number of decimals.
                        Printer.PrintLine(e, printFont, "Neutral Overload Pickup:", leftMargin, enable ? (Convert.ToDecimal(settings.NOLPickup) / 10).ToString() + " A" : "", valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Neutral Overload Delay:", leftMargin, enable ? (Convert.ToDecimal(settings.NOLDelay) / 10).ToString() + " Sec" : "", valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Neutral Overload Thermal Memory:", leftMargin, enable ? EnDis(settings.NOLThermMem != 0) : "", valueCol, topMargin += lineHeight);
                    }
                    else
                    {
                        // Neutral protection is reported as on only when its checkbox is checked
                        // and the percentage control is enabled. Each of the three pickup rows
                        // below also needs its matching phase pickup control to be enabled.
                        enable = ckBxNPON.Checked && numUpDownNPP.Enabled;
                        Printer.PrintLine(e, printFont, "Neutral Protection Function:", leftMargin, EnDis(enable), valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Neutral Protection Percentage:", leftMargin, enable ? settings.NeutralProtPercent.ToString() + " %" : "", valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Neutral Protection Long Time Pickup:", leftMargin, enable && numUpDownLTpickup.Enabled ? txtNPLT.Text + " A" : "", valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Neutral Protection Short Time Pickup:", leftMargin, enable && numUpDownSTpickup.Enabled ? txtNPST.Text + " A" : "", valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Neutral Protection Instantaneous Pickup:", leftMargin, enable && numUpDownInstPickup.Enabled ? txtNPInst.Text + " A" : "", valueCol, topMargin += lineHeight);
                    }

                    if (FrmRev >= REL_4_VERSION)
                    {
                        // The mode name uses the low two bits of UBMode, while pickup and delay
                        // show whenever any bit of UBMode is set.
                        enable = settings.UBMode != 0;
                        Printer.PrintLine(e, printFont, "Unbalanced Mode:", leftMargin, Ranges.UB_MODE_NAME[(settings.UBMode & 0x3)], valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Unbalanced Pickup:", leftMargin, enable ? settings.UBPickup.ToString() + " %" : "", valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Unbalanced Delay:", leftMargin, enable ? settings.UBDelay.ToString() + " Sec" : "", valueCol, topMargin += lineHeight);
                    }
                    e.HasMorePages = true; // next page
                }
                else if (page == 3)
                {
                    // More protection settings

                    leftMargin += sizeTab.Width * 2;
                    topMargin += lineHeight;

                    enable = settings.UVTripEnabled != 0;
                    // UV trip rows follow UVTripEnabled, and the alarm rows below use their own
                    // flag, which depends on the revision.
                    Printer.PrintLine(e, printFont, "UnderVoltage Trip Function:", leftMargin, EnDis(settings.UVTripEnabled != 0), valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "UnderVoltage Pickup:", leftMargin, enable ? settings.UVPickup.ToString() + " V" : "", valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "UnderVoltage Delay:", leftMargin, enable ? settings.UVDelay.ToString() + " Sec" : "", valueCol, topMargin += lineHeight);
                    // Before 4.1 the undervoltage alarm flag is bit ALM_UNDER_VOLTAGE of
                    // RelayAlarms. From 4.1 on, any alarm pickup above zero means the alarm is
                    // enabled.
                    enable = FrmRev < REL_4_1_VERSION ? (settings.RelayAlarms & ALARM_RELAY_TYPE.ALM_UNDER_VOLTAGE) != 0 : settings.UVPickupAlarm > 0;
                    Printer.PrintLine(e, printFont, "UnderVoltage Alarm Function:", leftMargin, EnDis(enable), valueCol, topMargin += lineHeight);
                    // Before REL_2_VERSION only the alarm function row prints; separate alarm
                    // pickup and delay appear from REL_2_VERSION on.
                    if (FrmRev >= REL_2_VERSION)
                    {
                        Printer.PrintLine(e, printFont, "UnderVoltage Alarm Pickup:", leftMargin, enable ? settings.UVPickupAlarm.ToString() + " V" : "", valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "UnderVoltage Alarm Delay:", leftMargin, enable ? settings.UVDelayAlarm.ToString() + " Sec" : "", valueCol, topMargin += lineHeight);
                    }

                    enable = settings.OVTripEnabled != 0;
                    Printer.PrintLine(e, printFont, "OverVoltage Trip Function:", leftMargin, EnDis(settings.OVTripEnabled != 0), valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "OverVoltage Pickup:", leftMargin, enable ? settings.OVPickup.ToString() + " V" : "", valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "OverVoltage Delay:", leftMargin, enable ? settings.OVDelay.ToString() + " Sec" : "", valueCol, topMargin += lineHeight);
                    // Before 4.1 the overvoltage alarm flag is bit ALM_OVER_VOLTAGE of
                    // RelayAlarms. From 4.1 on, a nonzero alarm pickup means enabled.
                    enable = FrmRev < REL_4_1_VERSION ? (settings.RelayAlarms & ALARM_RELAY_TYPE.ALM_OVER_VOLTAGE) != 0 : settings.OVPickupAlarm > 0;
                    Printer.PrintLine(e, printFont, "OverVoltage Alarm Function:", leftMargin, EnDis(enable), valueCol, topMargin += lineHeight);
                    if (FrmRev >= REL_2_VERSION)
                    {
                        Printer.PrintLine(e, printFont, "OverVoltage Alarm Pickup:", leftMargin, enable ? settings.OVPickupAlarm.ToString() + " V" : "", valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "OverVoltage Alarm Delay:", leftMargin, enable ? settings.OVDelayAlarm.ToString() + " Sec" : "", valueCol, topMargin += lineHeight);

                    }

                    if (FrmRev >= REL_2_VERSION)
                    {
                        // The phase loss / reversal group exists only from REL_2_VERSION on.
                        enable = settings.PLEnabled != 0;
                        Printer.PrintLine(e, printFont, "Phase Loss / Rev Trip Function:", leftMargin, EnDis(enable), valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Phase Loss / Rev Delay:", leftMargin, enable ? settings.PLDelay.ToString() + " Sec" : "", valueCol, topMargin += lineHeight);

                        // Before 4.1 the phase loss alarm flag is bit ALM_PHASE_LOSS_REV of
                        // RelayAlarms. From 4.1 on it has its own field.
                        enable = FrmRev < REL_4_1_VERSION ? (settings.RelayAlarms & ALARM_RELAY_TYPE.ALM_PHASE_LOSS_REV) != 0 : settings.PLAlarmEnabled != 0;
                        Printer.PrintLine(e, printFont, "Phase Loss / Rev Alarm Function:", leftMargin, EnDis(enable), valueCol, topMargin += lineHeight);

                        // Negative sequence pickup and system rotation show when either the phase
                        // loss trip or its alarm is enabled.
                        enable = enable || settings.PLEnabled != 0;
                        Printer.PrintLine(e, printFont, "Negative Sequence Overvoltage Pickup:", leftMargin, enable ? settings.PLPickup.ToString() + " %" : "", valueCol, topMargin += lineHeight);

                        // SysRot 1 prints "ABC" and any other value prints "CBA".
                        Printer.PrintLine(e, printFont, "System Rotation:", leftMargin, enable ? settings.SysRot == 1 ? "ABC" : "CBA" : "", valueCol, topMargin += lineHeight);
                    }

                    if (FrmRev >= REL_4_VERSION)
                    {
                        enable = settings.RPMode != 0;
                        // The reverse power mode name uses the low two bits of RPMode, and pickup
                        // and delay show for any nonzero RPMode.
                        Printer.PrintLine(e, printFont, "Reverse Power Mode:", leftMargin, Ranges.RP_MODE_NAME[(settings.RPMode & 0x3)], valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Reverse Power Pickup:", leftMargin, enable ? settings.RPPickup.ToString() + " KW" : "", valueCol, topMargin += lineHeight);
                        Printer.PrintLine(e, printFont, "Reverse Power Delay:", leftMargin, enable ? settings.RPDelay.ToString() + " Sec" : "", valueCol, topMargin += lineHeight);
                    }

                    e.HasMorePages = true; // next page
                }
                else if (page == 4)
                {
                    // Page 4 prints the alarm table, with one row per alarm and columns for relay
                    // 1, relay 2 and the system alarm, followed by the "Other" section.
                    leftMargin += sizeTab.Width;
                    topMargin += lineHeight; // extra spacing
                    string text = "Alarms";
                    g.DrawString(text, printFont, Brushes.Black, leftMargin, topMargin += lineHeight);
                    topMargin += lineHeight; // extra spacing
                    g.DrawLine(penLine, leftMargin, topMargin, e.MarginBounds.Width, topMargin);
                    leftMargin += sizeTab.Width; // indent


                    // The columns start three tabs past the indented labels and sit 1.5 tabs
                    // apart; with a tab of 20 and a margin of 140 they fall at 200, 230 and 260.
                    float colRelay1 = leftMargin + sizeTab.Width * 3;
                    float colRelay2 = colRelay1 + sizeTab.Width * 1.5f;
                    float colAlarm = colRelay2 + sizeTab.Width * 1.5f;

                    // The second relay column is filled only for ELVOVIO_NW units.
                    bool bRelay2 = FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW;

                    // Relay alarm masks apply only while the programmable relay is in mode
                    // ALARMS_RELEY. In any other relay mode every alarm row prints as disabled for
                    // that relay.
                    ushort relay1Alarms = (settings.ProgRelay == (int)Ranges.SETTING_STATES.ALARMS_RELEY) ? settings.RelayAlarms : (ushort)0;
                    ushort relay2Alarms = (settings.ProgRelay2 == (int)Ranges.SETTING_STATES.ALARMS_RELEY) ? settings.RelayAlarms2 : (ushort)0;

                    // Column header row with an empty label cell; the relay 2 header is blank
                    // unless the unit is ELVOVIO_NW.
                    Printer.PrintLine(e, printFont, "", leftMargin,
                                                "Relay 1", colRelay1,
                                                bRelay2 ? "Relay 2" : "", colRelay2,
                                                "Alarm", colAlarm,
                                                topMargin += lineHeight);

                    // The descriptors are built from the same settings objects this page prints,
                    // so the table matches the rest of the report.
                    UserSettings set = new UserSettings();
                    set.SysSettings = sysSettings;
                    set.DevSettings = settings;

                    AlarmDescriptor[] alarmDescriptors = GetAlarmDescriptors(set);

                    foreach (AlarmDescriptor descriptor in alarmDescriptors)
                    {
                        // Descriptors with RelayBit 0 have no relay mapping and are left out of
                        // the table.
                        if (descriptor.RelayBit != 0)
                        {
                            string valSys = EnDis(descriptor.SystemAlarm);

                            // current alarm bit
                            if ((descriptor.RelayBit & 0x400) == 0)
                            {
                                // A normal alarm row shows Enabled or Disabled per relay by
                                // testing the descriptor's bit in that relay's mask, which is 0
                                // when the relay is not in alarm mode.
                                Printer.PrintLine(e, printFont,
                                descriptor.Print + ":",
                                leftMargin, EnDis(relay1Alarms, (uint)descriptor.RelayBit),
                                colRelay1, bRelay2 ? EnDis(relay2Alarms, (uint)descriptor.RelayBit) : "",
                                colRelay2, valSys,
                                colAlarm,
                                topMargin += lineHeight);
                            }
                            else
                            {
                                // A descriptor with bit 0x400 set is the current alarm. Each of
                                // its cells shows the CurrentAlarm threshold in place of
                                // "Enabled", so a stored 800 prints "800.0 A", and a cell whose
                                // bit is off prints the disabled text.
                                string valCurrentAlarm = Convert.ToDecimal(settings.CurrentAlarm).ToString("F1") + " A";

                                Printer.PrintLine(e, printFont,
                                    descriptor.Print + ":",
                                    leftMargin, ((relay1Alarms & descriptor.RelayBit) != 0) ? valCurrentAlarm : EnDis(false),
                                    colRelay1, bRelay2 ? (((relay2Alarms & descriptor.RelayBit) != 0) ? valCurrentAlarm : EnDis(false)) : "",
                                    colRelay2, (descriptor.SystemAlarm) ? valCurrentAlarm : EnDis(false),
                                    colAlarm,
                                    topMargin += lineHeight);
                            }

                        }
                    }

                    // From REL_3_VERSION on, the relay operation mode names are found by matching
                    // the stored mode against the second item of each PROG_RELEY_STATE entry.
                    if (FrmRev >= REL_3_VERSION)
                    {
                        topMargin += lineHeight;
                        // This label is drawn one tab to the left of the alarm labels so it reads
                        // as a section line.
                        Printer.PrintLine(e, printFont, "Prog Relay Contact Operation:", leftMargin - sizeTab.Width, Array.Find(Ranges.PROG_RELEY_STATE, p => p.Item2 == settings.ProgRelay).Item1,
                                            colRelay1, bRelay2 ? Array.Find(Ranges.PROG_RELEY_STATE, p => p.Item2 == settings.ProgRelay2).Item1 : "",
                                            colRelay2, "",
                                            colAlarm,
                                            topMargin += lineHeight);

                        // zone block operation
                        bool bZone = settings.ProgRelay == (int)Ranges.SETTING_STATES.Z_BLOCK;
                        // Zone block rows appear only for a relay in mode Z_BLOCK. Relay 2 is
                        // considered only on ELVOVIO_NW.
                        bool bZone2 = bRelay2 && (settings.ProgRelay2 == (int)Ranges.SETTING_STATES.Z_BLOCK);
                        // ZoneBlock bits: 1 is ST pickup, 2 is Inst pickup and 4 is GF pickup. A
                        // relay column stays blank when that relay is not in Z_BLOCK mode.
                        if (bZone || bZone2)
                        {
                            Printer.PrintLine(e, printFont, "ST Pickup:", leftMargin, bZone ? EnDis(settings.ZoneBlock, 1u) : "",
                                            colRelay1, bZone2 ? EnDis(settings.ZoneBlock2, 1u) : "",
                                            colRelay2, "",
                                            colAlarm,
                                            topMargin += lineHeight);
                            Printer.PrintLine(e, printFont, "Inst Pickup:", leftMargin, bZone ? EnDis(settings.ZoneBlock, 2u) : "",
                                            colRelay1, bZone2 ? EnDis(settings.ZoneBlock2, 2u) : "",
                                            colRelay2, "",
                                            colAlarm,
                                            topMargin += lineHeight);
                            Printer.PrintLine(e, printFont, "GF Pickup:", leftMargin, bZone ? EnDis(settings.ZoneBlock, 4u) : "",
                                            colRelay1, bZone2 ? EnDis(settings.ZoneBlock2, 4u) : "",
                                            colRelay2, "",
                                            colAlarm,
                                            topMargin += lineHeight);
                        }
                    }

                    // Steps back to heading level for the "Other" section, then indents again
                    // after the rule.
                    leftMargin -= sizeTab.Width; //unindent
                    topMargin += lineHeight;
                    text = "Other";
                    g.DrawString(text, printFont, Brushes.Black, leftMargin, topMargin += lineHeight);
                    topMargin += lineHeight;
                    g.DrawLine(penLine, leftMargin, topMargin, e.MarginBounds.Width, topMargin);
                    leftMargin += sizeTab.Width; // indent

                    // Sluggish breaker detection counts as enabled when the threshold is above
                    // zero, and the threshold row prints only then.
                    Printer.PrintLine(e, printFont, "Sluggish Breaker Detection:", leftMargin, EnDis((settings.SBThreshold > 0)), valueCol, topMargin += lineHeight);
                    if (settings.SBThreshold > 0)
                    {
                        Printer.PrintLine(e, printFont, "Sluggish Breaker Threshold:", leftMargin, settings.SBThreshold.ToString() + " msec", valueCol, topMargin += lineHeight);
                    }
                    // The close breaker output row, with an extra blank line before it, exists
                    // only on ELVOVIO_NW units.
                    if (FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW)
                    {
                        topMargin += lineHeight;
                        Printer.PrintLine(e, printFont, "Close Breaker Output:", leftMargin, EnDis(settings.ShuntCloseEnabled != 0), valueCol, topMargin += lineHeight);

                    }
                    e.HasMorePages = true; // next page
                }
                else if (page == 5)
                {
                    // Page 5 prints the communication settings and the enabled factory personality
                    // options.
                    leftMargin += sizeTab.Width;
                    topMargin += lineHeight; // extra spacing

                    string text = "Communication";
                    g.DrawString(text, printFont, Brushes.Black, leftMargin, topMargin += lineHeight);
                    topMargin += lineHeight; // extra spacing
                    g.DrawLine(penLine, leftMargin, topMargin, e.MarginBounds.Width, topMargin);
                    leftMargin += sizeTab.Width;

                    text = "Modbus Configuration";
                    g.DrawString(text, printFont, Brushes.Black, leftMargin, topMargin += lineHeight);

                    leftMargin += sizeTab.Width;

                    // Modbus port values come from _modbusConfig, not from the device settings.
                    // Baud rate and parity codes are turned into text by FormRS485.
                    Printer.PrintLine(e, printFont, "Modbus:", leftMargin, EnDis(_modbusConfig.Enabled != 0), valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Address:", leftMargin, _modbusConfig.RS485Addr.ToString(), valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Baud Rate:", leftMargin, FormRS485.GetBaudRate(_modbusConfig.RS485BaudRate), valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Parity:", leftMargin, FormRS485.GetParity(_modbusConfig.RS485Parity), valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Reply Delay:", leftMargin, _modbusConfig.ReplyDelay.ToString(), valueCol, topMargin += lineHeight);

                    // Steps back one indent so the Modbus permission rows line up under the
                    // "Modbus Configuration" title.
                    leftMargin -= (sizeTab.Width);

                    Printer.PrintLine(e, printFont, "Modbus Forced Trip:", leftMargin, EnDis(settings.ForcedTripEn != 0), valueCol, topMargin += lineHeight);
                    Printer.PrintLine(e, printFont, "Modbus Edit Settings:", leftMargin, EnDis(settings.RemoteEnabled != 0), valueCol, topMargin += lineHeight);
                    if (FrmRev >= REL_4_VERSION)
                    {
                        Printer.PrintLine(e, printFont, "Modbus QT Control:", leftMargin, EnDis(settings.ModbusQTEnabled != 0), valueCol, topMargin += lineHeight);
                    }

                    // Steps back again to section level for the next heading.
                    leftMargin -= (sizeTab.Width);
                    topMargin += lineHeight;
                    text = "Special Factory Settings";
                    g.DrawString(text, printFont, Brushes.Black, leftMargin, topMargin += lineHeight);
                    topMargin += lineHeight; // extra spacing
                    g.DrawLine(penLine, leftMargin, topMargin, e.MarginBounds.Width, topMargin);

                    leftMargin += sizeTab.Width;

                    // Remembers the position before the personality rows so the code can tell
                    // afterwards whether any row was printed.
                    float saveTopMargin = topMargin;

                    // Each item pairs a display name with a flag, and only items whose flag is
                    // true get a row.
                    foreach (var item in GetPersonalitiesDesc(_personality))
                    {
                        if (item.Item2)
                        {
                            Printer.PrintLine(e, printFont, item.Item1 + ":", leftMargin, "Enabled", valueCol, topMargin += lineHeight);
                        }
                    }

                    // The position is unchanged only when no personality row was drawn, and then
                    // the single word "None" is printed.
                    if (topMargin == saveTopMargin)
                    {
                        g.DrawString("None", printFont, Brushes.Black, leftMargin, topMargin += lineHeight);
                    }

                    // The last real page ends the print job.
                    e.HasMorePages = false; // last page
                }
                else
                {
                    // Any page number outside 1 to 5 gets only the header and footer and ends the
                    // job.
                    e.HasMorePages = false; // last page
                }

                // The footer receives the current page number and a fixed total of 5 pages.
                Printer.PrintFooter(e, printFont, page, 5);

                printFont.Dispose();
                penLine.Dispose();
            }
            catch (Exception exc)
            {
                // Errors are shown to the user instead of being rethrown into the print loop.
                ShowError(exc);
            }
        }
        #endregion
        #region PopulateControls_ShowNDRS
        /// <summary>
        /// Refills every settings range from the current system settings, personality flags and
        /// firmware revision. Order matters: LT pickup comes before the ST, Inst, QT and NP pickups
        /// that read its value, Inst before QT inst, PopulateGroundFault before the GF methods that
        /// read its combos, and PopulateReleyOps near the end because it reads the GF, UB and RP
        /// mode combos.
        /// </summary>
        public void PopulateControls()
        {
            PopulateLTpickup();
            PopulateLTdelay();
            PopulateInstPickup();
            PopulateQTInstPickup();
            PopulateSTpickup();
            PopulateSTdelay();
            PopulateNOLpickup();
            PopulateNOLdelay();
            PopulateNPpickup();
            PopulateGroundFault();
            PopulateGFpickup();
            PopulateGFdelay();
            PopulateGFslope();
            PopulateQTGroundFault();
            PopulateQTGFpickup();
            PopulateUB();
            PopulateUVpickup();
            PopulateUVdelay();
            PopulateOVpickup();
            PopulateOVdelay();
            PopulateSluggishBrkr();
            PopulatePhasesDelays();
            PopulateRevPwr();
            PopulateReleyOps();
            PopulateProgReley();
            PopulateCurrentAlarm();
        }

        private void PopulateLTpickup()
        {
            // The LT pickup range depends on the phase CT rating and secondary, the LTpickup120
            // personality flag and the firmware revision.
            Ranges.PopulateLTpickup(numUpDownLTpickup,
                                    DispSettings.SysSettings.CTRating, DispSettings.SysSettings.CTSecondary,
                                    _personality.LTpickup120 != 0, FrmRev);
        }

        private void PopulateLTdelay()
        {
            // The LTdelay50 personality flag chooses the delay table, and the neutral overload
            // delay uses the same flag.
            Ranges.PopulateLTdelay(numUpDownLTdelay, _personality.LTdelay50 != 0);
        }
        private void PopulateNOLpickup()
        {
            // The neutral overload pickup range is built from the phase CT values.
            Ranges.PopulateNOLpickup(numUpDownNOLpickup,
                                DispSettings.SysSettings.CTRating, DispSettings.SysSettings.CTSecondary);
        }
        private void PopulateNOLdelay()
        {
            Ranges.PopulateNOLdelay(numUpDownNOLdelay, _personality.LTdelay50 != 0);
        }

        private void PopulateNPpickup()
        {
            // The range is built from the phase CT rating with the neutral CT secondary and the
            // current LT pickup value. The last argument is true only when the NP checkbox is both
            // enabled and checked. ShowNPValues runs after the range is refilled so it works with
            // the new value of numUpDownNPP.
            Ranges.PopulateNPpickup(numUpDownNPP,
                                DispSettings.SysSettings.CTRating, DispSettings.SysSettings.CTNeutralSec,
                                numUpDownLTpickup.Value, ckBxNPON.Enabled && ckBxNPON.Checked);

            ShowNPValues();
        }

        private void PopulateSTpickup()
        {
            // ST pickup is based on the LT pickup while LT is on, and otherwise on the CT rating;
            // with LT off and a rating of 800, the base is 800.
            Ranges.PopulateSTpickup(numUpDownSTpickup,
                                    DispSettings.SysSettings.CTRating,
                                    ckBxLTON.Checked ? numUpDownLTpickup.Value : (decimal)DispSettings.SysSettings.CTRating,
                                    _personality.LTpickup120 != 0, (FrmRev >= REL_3_VERSION),
                                    DispSettings.SysSettings.BreakerL != 0);
        }

        private void PopulateSTdelay()
        {
            // The ST delay list takes no arguments, so it is the same for every unit and revision.
            Ranges.PopulateSTdelay(cBoxSTdelay);
        }

        private void PopulateInstPickup()
        {
            // Besides the LT base, the instantaneous range gets the ST pickup value, or 0 while ST
            // is off.
            Ranges.PopulateInstPickup(numUpDownInstPickup,
                                    DispSettings.SysSettings.CTRating,
                                    ckBxLTON.Checked ? numUpDownLTpickup.Value : (decimal)DispSettings.SysSettings.CTRating,
                                    ckBxSTON.Checked ? numUpDownSTpickup.Value : 0,
                                    _personality.LTpickup120 != 0, (FrmRev >= REL_3_VERSION),
                                    DispSettings.SysSettings.BreakerL != 0);
            // The label text is set on every call, even when the label stays hidden.
            lblInstpickupOvrd.Text = "I-Ovrd ON: " + Ranges.GetMaxCurrent(DispSettings.SysSettings.CTRating, FormMain.UnitType, false, DispSettings.SysSettings.BreakerL != 0);
            // The I-override label is shown only when the InstOverride personality is set, a CT
            // rating is present and the unit is not ELVOVIO_GF.
            lblInstpickupOvrd.Visible = (_personality.InstOverride != 0) && (DispSettings.SysSettings.CTRating > 0) &&
                                        ((FormMain.UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF) ? false : true);

        }

        private void PopulateQTInstPickup()
        {
            // Quick-trip instantaneous is editable on every unit except ELVOVIO_GF, where it needs
            // an HPC device. Its range is filled only when enabled, but SetNumUpDown runs in both
            // cases.
            numUpDownQTInst.Enabled = (FormMain.UnitType != MODBUS.UNIT_TYPE.ELVOVIO_GF) || (DispSettings.SysSettings.HPCdevice != 0);
            if (numUpDownQTInst.Enabled)
            {
                // The instantaneous pickup is passed as a base only from REL_2_VERSION on and
                // while instantaneous is on; otherwise 0 is passed.
                Ranges.PopulateQTInstPickup(numUpDownQTInst,
                                        DispSettings.SysSettings.CTRating,
                                        ckBxLTON.Checked ? numUpDownLTpickup.Value : (decimal)DispSettings.SysSettings.CTRating,
                                        ((FrmRev >= REL_2_VERSION) && ckBxInstON.Checked) ? numUpDownInstPickup.Value : 0,
                                        _personality.LTpickup120 != 0, (FrmRev >= REL_3_VERSION),
                                        DispSettings.SysSettings.BreakerL != 0);
            }
            SetNumUpDown(numUpDownQTInst);
        }

        private void PopulateGroundFault()
        {
            // Builds the GF mode and type lists, and the REL_2_VERSION flag changes what they
            // offer.
            Ranges.PopulateGroundFault(cBoxGFMode, cBoxGFType, (FrmRev >= REL_2_VERSION));
        }

        private void PopulateQTGroundFault()
        {
            // The quick-trip GF type list depends on the GF type combo and the selected GF mode
            // index.
            Ranges.PopulateQTGroundFault(cBoxQTGFType, cBoxGFType, cBoxGFMode.SelectedIndex);
        }

        private void PopulateGFpickup()
        {
            // The type is the combo index plus 1, and type 2 uses the neutral CT values. Index 1
            // gives type 2 and neutral CT data, while index -1 gives type 0 and phase CT data.
            ushort type = (ushort)(cBoxGFType.SelectedIndex + 1);
            ushort CTrating = (type == 2) ? DispSettings.SysSettings.CTNeutralRating : DispSettings.SysSettings.CTRating;
            ushort CTsecondary = (type == 2) ? DispSettings.SysSettings.CTNeutralSec : DispSettings.SysSettings.CTSecondary;

            Ranges.PopulateGFpickup(numUpDownGFpickup, cBoxGFType.SelectedIndex,
                                    CTrating, CTsecondary, FrmRev);
        }

        private void PopulateGFdelay()
        {
            // The GF delay list is told that GF is active only when the mode combo is enabled and
            // not at index 0.
            Ranges.PopulateGFdelay(cBoxGFdelay, cBoxGFMode.Enabled && (cBoxGFMode.SelectedIndex != 0));
        }

        private void PopulateGFslope()
        {
            // The selection is saved before the list is rebuilt and handed to ShowGFSlope
            // afterwards. The extra slope choice applies only from REL_1_9_VERSION on, with a CT
            // secondary of 100 (1.00 A in hundredths) and 60 Hz.
            int index = cBoxGFSlope.SelectedIndex;
            Ranges.PopulateGFslope(cBoxGFSlope, (FrmRev >= REL_1_9_VERSION) && (DispSettings.SysSettings.CTSecondary == 100) && (DispSettings.SysSettings.Frequency == 60));
            ShowGFSlope(index);
        }

        private void PopulateQTGFpickup()
        {
            // The CT values here are chosen from the GF type combo, while the index passed to
            // Ranges is the quick-trip type combo's index.
            ushort type = (ushort)(cBoxGFType.SelectedIndex + 1);
            ushort CTrating = (type == 2) ? DispSettings.SysSettings.CTNeutralRating : DispSettings.SysSettings.CTRating;
            ushort CTsecondary = (type == 2) ? DispSettings.SysSettings.CTNeutralSec : DispSettings.SysSettings.CTSecondary;

            Ranges.PopulateQTGFpickup(numUpDownQTGFpickup, cBoxQTGFType.SelectedIndex,
                                      CTrating, CTsecondary, FrmRev);
        }

        /// <summary>
        /// Both the trip label and the alarm label show line-to-line voltage from REL_2_VERSION on
        /// and line-to-neutral before it.
        /// </summary>
        private void PopulateUVpickup()
        {
            // L-L or L-N indication
            lblUVTripV.Text = lblUVV.Text = FrmRev >= Settings.REL_2_VERSION ? L_L_VOLTAGE : L_N_VOLTAGE;

            Ranges.PopulateUVpickup(numUpDownUVpickup, numUpDownUVpickupAlm, (FrmRev >= REL_2_VERSION));
        }

        private void PopulateUB()
        {
            Ranges.PopulateUB(cBoxUBMode, numUpDownUBpickup, numUpDownUBdelay);
        }

        private void PopulateUVdelay()
        {
            // Trip and alarm delay ranges are filled together, and REL_4_VERSION changes the
            // range.
            Ranges.PopulateUVdelay(numUpDownUVdelay, numUpDownUVdelayAlm, (FrmRev >= REL_4_VERSION));
        }

        private void PopulateOVpickup()
        {
            // L-L or L-N indication
            lblOVTripV.Text = lblOVV.Text = FrmRev >= Settings.REL_2_VERSION ? L_L_VOLTAGE : L_N_VOLTAGE;

            // OV pickup ranges get the full revision value instead of a single flag.
            Ranges.PopulateOVpickup(numUpDownOVpickup, numUpDownOVpickupAlm, FrmRev);
        }

        private void PopulateOVdelay()
        {
            Ranges.PopulateOVdelay(numUpDownOVdelay, numUpDownOVdelayAlm);
        }

        private void PopulateSluggishBrkr()
        {
            // Before REL_2_VERSION, detection cannot be switched off: the checkbox is disabled and
            // forced to checked. From REL_2_VERSION on it is enabled and keeps its state.
            chkBoxDetection.Enabled = FrmRev >= REL_2_VERSION;
            chkBoxDetection.Checked = chkBoxDetection.Checked || (FrmRev < REL_2_VERSION);
            Ranges.PopulateSluggishBrkr(numUpDownSluggishBrkr, (FrmRev >= REL_2_VERSION));
        }

        private void PopulatePhasesDelays()
        {
            Ranges.PopulatePhasesDelays(numUpDownPhaseLossDelay, numUpDownNSOV);
        }

        private void PopulateRevPwr()
        {
            // The reverse power range is scaled from the phase CT rating and changes from
            // REL_3_VERSION on.
            Ranges.PopulateRevPwr(cBoxRPMode, numUpDnRPpickup,
                              numUpDnRPdelay, DispSettings.SysSettings.CTRating, (FrmRev >= REL_3_VERSION));
        }

        /// <summary>
        /// Makes each relay-operation checkbox mirror its alarm setting. In each chained line, the
        /// result of "source checked and FrmRev at least 4.1" is stored in the main checkbox and
        /// also sets Enabled on its relay 1 and relay 2 boxes. With the UV alarm checked on a
        /// revision below 4.1, the UV box ends up unchecked and both relay boxes are disabled.
        /// </summary>
        private void PopulateReleyOps()
        {
            // The alarm checkbox states are copied first because the next lines read them back
            // through the relay-operation checkboxes.
            ckBxUnderVoltage.Checked = ckBxUValm.Checked;
            ckBxOverVoltage.Checked = ckBxOValm.Checked;

            ckBxUnderVoltage1.Enabled = ckBxUnderVoltage2.Enabled = ckBxUnderVoltage.Checked = ckBxUnderVoltage.Checked && (FrmRev >= REL_4_1_VERSION);
            ckBxOverVoltage1.Enabled = ckBxOverVoltage2.Enabled = ckBxOverVoltage.Checked = ckBxOverVoltage.Checked && (FrmRev >= REL_4_1_VERSION);
            // GF relay operation follows GF_MODE_ALARM, while unbalance and reverse power follow
            // UB_MODE_ALARM and RP_MODE_ALARM.
            ckBxGF.Checked = cBoxGFMode.SelectedIndex == (int)Ranges.GF_MODE.GF_MODE_ALARM;
            // The GF relay operation is checked only when GF mode is the alarm mode, and then only
            // from 4.1 on.
            ckBxGF1.Enabled = ckBxGF2.Enabled = ckBxGF.Checked = ckBxGF.Checked && (FrmRev >= REL_4_1_VERSION);
            ckBxPhaseUnbalance.Checked = cBoxUBMode.SelectedIndex == (int)Ranges.UNBALANCE_TYPE.UB_MODE_ALARM;
            ckBxPhaseUnbalance1.Enabled = ckBxPhaseUnbalance2.Enabled = ckBxPhaseUnbalance.Checked = ckBxPhaseUnbalance.Checked && (FrmRev >= REL_4_1_VERSION);
            ckBxReversePower.Checked = cBoxRPMode.SelectedIndex == (int)Ranges.REVERSEPOWER_TYPE.RP_MODE_ALARM;
            ckBxReversePower1.Enabled = ckBxReversePower2.Enabled = ckBxReversePower.Checked = ckBxReversePower.Checked && (FrmRev >= REL_4_1_VERSION);
        }
        #endregion
    }
}
