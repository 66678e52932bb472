/*
 * Builds the main form's tab layout from the trip-unit type and the connection, and keeps the View
 * and File menus in step with those tabs. ConfigureTabs picks one of several fixed page sets, each
 * entry pairing a page with its open, save, save-as and print handlers, and passes it to
 * ConfigurePages. ConfigurePages stores the set in _tabDescriptors, rebuilds the tab control and
 * fills _viewMenuItems, which CheckViewMenuItem then ticks before ConfigureFileMenu relabels the
 * File menu for the chosen tab. A small ini reader supplies feature switches, and WndProc forwards
 * serial-port arrival and removal to the presenter. The remaining handlers cover date, Modbus,
 * settings and reload commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;

using System.Resources;

using System.Linq;
using System.IO;

using static ELVOVIO.CommIntf;

using Microsoft.VisualBasic;
using MODBUS;
using Microsoft.VisualBasic.Logging;
using System.Security.Cryptography;
using System.Management;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

namespace ELVOVIO {
    using static global::ELVOVIO.Properties.Settings;

    public partial class FormMain : Form {
        #region Tabs
        /// <summary>
        /// Array order is tab order. A null handler means the page has no such action, so
        /// tabReadings, tabELVOVIO and tabEmpty have none, and tabTrends has no save or print. The
        /// trend sets insert tabTrends as the third page, and the basic sets leave out tabTCC, so
        /// fullTrendPages is the largest set with eight pages.
        /// </summary>
        public void ConfigureTabs(MODBUS.UNIT_TYPE unit, CONNECTION connection) {
            /* hard code the order of tabs:                *
                * ----------------------------------------- *
                * Readings    <disable all menu options>    *
                * Waveforms   <as normal>                   *
                * Trip History<as normal>                   *
                * Settings    <as normal>                   *
                * the remainder do not change!              */
            (TabPage page, EventHandler open, EventHandler save, EventHandler saveAs, EventHandler print)[] fullPages = {
                (tabReadings, null, null, null, null),
                (tabWaveforms, new EventHandler(OpenWaveformsToolStripMenuItem_Click), new EventHandler(SaveWaveformsToolStripMenuItem_Click), new EventHandler(SaveWaveformsAsToolStripMenuItem_Click), new EventHandler(PrintWaveformsToolStripMenuItem_Click)),
                (tabTripHistory, new EventHandler(OpenTripHistoryToolStripMenuItem_Click), new EventHandler(SaveTripHistoryToolStripMenuItem_Click), new EventHandler(SaveTripHistoryAsToolStripMenuItem_Click), new EventHandler(PrintTripHistoryToolStripMenuItem_Click)),
                (tabSettings, new EventHandler(OpenSettingsToolStripMenuItem_Click), new EventHandler(SaveSettingsToolStripMenuItem_Click), new EventHandler(SaveSettingsAsToolStripMenuItem_Click), new EventHandler(PrintSettingsToolStripMenuItem_Click)),
                (tabTCC, new EventHandler(OpenTCCToolStripMenuItem_Click), new EventHandler(SaveTCCToolStripMenuItem_Click), new EventHandler(SaveTCCAsToolStripMenuItem_Click), new EventHandler(PrintTCCToolStripMenuItem_Click)),
                (tabTests, new EventHandler(OpenTestsToolStripMenuItem_Click), new EventHandler(SaveTestsToolStripMenuItem_Click), new EventHandler(SaveTestsAsToolStripMenuItem_Click), new EventHandler(PrintTestsToolStripMenuItem_Click)),
                (tabTestsTU, new EventHandler(OpenTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsAsToolStripMenuItem_Click), new EventHandler(PrintTripUnitTestsToolStripMenuItem_Click))
            };

            (TabPage page, EventHandler open, EventHandler save, EventHandler saveAs, EventHandler print)[] basicPages = {
                (tabReadings, null, null, null, null),
                (tabWaveforms, new EventHandler(OpenWaveformsToolStripMenuItem_Click), new EventHandler(SaveWaveformsToolStripMenuItem_Click), new EventHandler(SaveWaveformsAsToolStripMenuItem_Click), new EventHandler(PrintWaveformsToolStripMenuItem_Click)),
                (tabTripHistory, new EventHandler(OpenTripHistoryToolStripMenuItem_Click), new EventHandler(SaveTripHistoryToolStripMenuItem_Click), new EventHandler(SaveTripHistoryAsToolStripMenuItem_Click), new EventHandler(PrintTripHistoryToolStripMenuItem_Click)),
                (tabSettings, new EventHandler(OpenSettingsToolStripMenuItem_Click), new EventHandler(SaveSettingsToolStripMenuItem_Click), new EventHandler(SaveSettingsAsToolStripMenuItem_Click), new EventHandler(PrintSettingsToolStripMenuItem_Click)),
                (tabTests, new EventHandler(OpenTestsToolStripMenuItem_Click), new EventHandler(SaveTestsToolStripMenuItem_Click), new EventHandler(SaveTestsAsToolStripMenuItem_Click), new EventHandler(PrintTestsToolStripMenuItem_Click)),
                (tabTestsTU, new EventHandler(OpenTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsAsToolStripMenuItem_Click), new EventHandler(PrintTripUnitTestsToolStripMenuItem_Click))
            };

            (TabPage page, EventHandler open, EventHandler save, EventHandler saveAs, EventHandler print)[] fullTrendPages = {
                (tabReadings, null, null, null, null),
                (tabWaveforms, new EventHandler(OpenWaveformsToolStripMenuItem_Click), new EventHandler(SaveWaveformsToolStripMenuItem_Click), new EventHandler(SaveWaveformsAsToolStripMenuItem_Click), new EventHandler(PrintWaveformsToolStripMenuItem_Click)),
                (tabTrends, new EventHandler(OpenTrendsToolStripMenuItem_Click), null, new EventHandler(SaveTrendsAsToolStripMenuItem_Click), null),
                (tabTripHistory, new EventHandler(OpenTripHistoryToolStripMenuItem_Click), new EventHandler(SaveTripHistoryToolStripMenuItem_Click), new EventHandler(SaveTripHistoryAsToolStripMenuItem_Click), new EventHandler(PrintTripHistoryToolStripMenuItem_Click)),
                (tabSettings, new EventHandler(OpenSettingsToolStripMenuItem_Click), new EventHandler(SaveSettingsToolStripMenuItem_Click), new EventHandler(SaveSettingsAsToolStripMenuItem_Click), new EventHandler(PrintSettingsToolStripMenuItem_Click)),
                (tabTCC, new EventHandler(OpenTCCToolStripMenuItem_Click), new EventHandler(SaveTCCToolStripMenuItem_Click), new EventHandler(SaveTCCAsToolStripMenuItem_Click), new EventHandler(PrintTCCToolStripMenuItem_Click)),
                (tabTests, new EventHandler(OpenTestsToolStripMenuItem_Click), new EventHandler(SaveTestsToolStripMenuItem_Click), new EventHandler(SaveTestsAsToolStripMenuItem_Click), new EventHandler(PrintTestsToolStripMenuItem_Click)),
                (tabTestsTU, new EventHandler(OpenTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsAsToolStripMenuItem_Click), new EventHandler(PrintTripUnitTestsToolStripMenuItem_Click))
            };

            (TabPage page, EventHandler open, EventHandler save, EventHandler saveAs, EventHandler print)[] basicTrendPages = {
                (tabReadings, null, null, null, null),
                (tabWaveforms, new EventHandler(OpenWaveformsToolStripMenuItem_Click), new EventHandler(SaveWaveformsToolStripMenuItem_Click), new EventHandler(SaveWaveformsAsToolStripMenuItem_Click), new EventHandler(PrintWaveformsToolStripMenuItem_Click)),
                (tabTrends, new EventHandler(OpenTrendsToolStripMenuItem_Click), null, new EventHandler(SaveTrendsAsToolStripMenuItem_Click), null),
                (tabTripHistory, new EventHandler(OpenTripHistoryToolStripMenuItem_Click), new EventHandler(SaveTripHistoryToolStripMenuItem_Click), new EventHandler(SaveTripHistoryAsToolStripMenuItem_Click), new EventHandler(PrintTripHistoryToolStripMenuItem_Click)),
                (tabSettings, new EventHandler(OpenSettingsToolStripMenuItem_Click), new EventHandler(SaveSettingsToolStripMenuItem_Click), new EventHandler(SaveSettingsAsToolStripMenuItem_Click), new EventHandler(PrintSettingsToolStripMenuItem_Click)),
                (tabTests, new EventHandler(OpenTestsToolStripMenuItem_Click), new EventHandler(SaveTestsToolStripMenuItem_Click), new EventHandler(SaveTestsAsToolStripMenuItem_Click), new EventHandler(PrintTestsToolStripMenuItem_Click)),
                (tabTestsTU, new EventHandler(OpenTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsAsToolStripMenuItem_Click), new EventHandler(PrintTripUnitTestsToolStripMenuItem_Click))
            };

            (TabPage page, EventHandler open, EventHandler save, EventHandler saveAs, EventHandler print)[] elvoVioPages = {
                (tabELVOVIO, null, null, null, null),
                (tabTrends, new EventHandler(OpenTrendsToolStripMenuItem_Click), null, new EventHandler(SaveTrendsAsToolStripMenuItem_Click), null),
                (tabTests, new EventHandler(OpenTestsToolStripMenuItem_Click), new EventHandler(SaveTestsToolStripMenuItem_Click), new EventHandler(SaveTestsAsToolStripMenuItem_Click), new EventHandler(PrintTestsToolStripMenuItem_Click)),
                (tabTestsTU, new EventHandler(OpenTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsToolStripMenuItem_Click), new EventHandler(SaveTripUnitTestsAsToolStripMenuItem_Click), new EventHandler(PrintTripUnitTestsToolStripMenuItem_Click))
            };

            (TabPage page, EventHandler open, EventHandler save, EventHandler saveAs, EventHandler print)[] emptyPages = {
                (tabEmpty, null, null, null, null) // used when there is no tab control selected by the user yet
            };

            // Packs the unit into the high byte and the connection into the low byte, so both
            // enums must fit in 8 bits. For example, unit 2 and connection 1 give 2 << 8 | 1 =
            // 513. Any pair not listed, including every ELVOVIO link other than USBD and NET_MODBUS,
            // falls to the empty page set.
            switch ((byte)unit << 8 | (byte)connection) {
            // An ELVOVIO unit on USBD or NET_MODBUS always gets the four-page ELVOVIO set,
            // whatever the TrendsEnabled setting says.
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO << 8 | (byte)CONNECTION.USBD:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO << 8 | (byte)CONNECTION.NET_MODBUS:
                ConfigurePages(elvoVioPages);
                return;

            // On a USBD link these three unit types always show Trends, and TrendsEnabled is not
            // read.
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_II << 8 | (byte)CONNECTION.USBD:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_NW << 8 | (byte)CONNECTION.USBD:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_GF << 8 | (byte)CONNECTION.USBD:
                ConfigurePages(fullTrendPages);
                return;

            // An N_TYPE unit on USBD gets the basic set with Trends, again without reading
            // TrendsEnabled.
            case (byte)MODBUS.UNIT_TYPE.N_TYPE << 8 | (byte)CONNECTION.USBD:
                ConfigurePages(basicTrendPages);
                return;

            // For these pairs the user setting decides between the trend and non-trend full sets.
            // The (bool) unboxing throws InvalidCastException if the stored value is not a bool.
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_II << 8 | (byte)CONNECTION.NONE:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_II << 8 | (byte)CONNECTION.USB:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_II << 8 | (byte)CONNECTION.NET:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_II << 8 | (byte)CONNECTION.NET_MODBUS:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_NW << 8 | (byte)CONNECTION.NONE:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_NW << 8 | (byte)CONNECTION.USB:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_NW << 8 | (byte)CONNECTION.NET:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_NW << 8 | (byte)CONNECTION.NET_MODBUS:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_GF << 8 | (byte)CONNECTION.NONE:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_GF << 8 | (byte)CONNECTION.USB:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_GF << 8 | (byte)CONNECTION.NET:
            case (byte)MODBUS.UNIT_TYPE.ELVOVIO_GF << 8 | (byte)CONNECTION.NET_MODBUS:
                ConfigurePages((bool)Properties.Settings.Default["TrendsEnabled"] ? fullTrendPages : fullPages);
                return;

            // N_TYPE on NET_MODBUS is not listed here, so that pair falls through to the empty
            // set.
            case (byte)MODBUS.UNIT_TYPE.N_TYPE << 8 | (byte)CONNECTION.NONE:
            case (byte)MODBUS.UNIT_TYPE.N_TYPE << 8 | (byte)CONNECTION.USB:
            case (byte)MODBUS.UNIT_TYPE.N_TYPE << 8 | (byte)CONNECTION.NET:
                ConfigurePages((bool)Properties.Settings.Default["TrendsEnabled"] ? basicTrendPages : basicPages);
                return;

            // DisableTabs relies on this branch by passing UNIT_TYPE.NONE with CONNECTION.NONE,
            // which leaves only tabEmpty.
            default:
                ConfigurePages(emptyPages);
                return;
            } // end switch
        }

        /// <summary>
        /// The tabs are rebuilt only when the sequence of page titles differs from the stored one.
        /// Two sets with the same titles in the same order leave both the tab control and
        /// _tabDescriptors untouched. For example, fullPages to fullTrendPages rebuilds because
        /// "Trends" is added, but calling with fullPages twice does nothing the second time.
        /// </summary>
        private void ConfigurePages(params (TabPage page, EventHandler open, EventHandler save, EventHandler saveAs, EventHandler print)[] pages) {
            // Titles are compared by Text and in order, not by page reference. The first call
            // always rebuilds because _tabDescriptors starts null.
            if (_tabDescriptors is null || !_tabDescriptors.Select(p => p.page.Text).ToArray().SequenceEqual(pages.Select(p => p.page.Text).ToArray())) {
                _tabDescriptors = pages;

                // remove all pages
                for (int i = tabControl.TabPages.Count - 1; i >= 0; i--)
                    tabControl.TabPages.RemoveAt(i);

                // Pages go in descriptor order, so tab index i always matches _tabDescriptors[i]
                // and View item i.
                tabControl.TabPages.AddRange(pages.Select(p => p.page).ToArray());
                // There are exactly ten View items. A page set longer than ten would leave the
                // extra tabs without a View entry.
                _viewMenuItems = new ToolStripMenuItem[] { tab0ToolStripMenuItem, tab1ToolStripMenuItem, tab2ToolStripMenuItem, tab3ToolStripMenuItem, tab4ToolStripMenuItem,
                                                           tab5ToolStripMenuItem, tab6ToolStripMenuItem, tab7ToolStripMenuItem, tab8ToolStripMenuItem, tab9ToolStripMenuItem };
                // Items past the page count are hidden and disabled. With elvoVioPages, items 0 to
                // 3 take the four tab titles and items 4 to 9 disappear.
                for (int i = 0; i < _viewMenuItems.Length; i++) {
                    if (i < tabControl.TabPages.Count) {
                        _viewMenuItems[i].Text = tabControl.TabPages[i].Text;
                        _viewMenuItems[i].Visible = _viewMenuItems[i].Enabled = true;
                    }
                    else
                        _viewMenuItems[i].Visible = _viewMenuItems[i].Enabled = false;
                }
            }
        }

        /// <summary>
        /// The index must be a valid position in tabControl.TabPages, or the indexer throws. The
        /// drop-downs are cleared first so sub-items do not pile up over repeated calls.
        /// </summary>
        private void ConfigureFileMenu(int index) {
            openToolStripMenuItem.DropDownItems.Clear();
            saveToolStripMenuItem.DropDownItems.Clear();
            saveAsToolStripMenuItem.DropDownItems.Clear();
            printToolStripMenuItem.DropDownItems.Clear();
            // For a tab titled "Settings" this gives "Open Settings", "Save Settings", "Store
            // Settings As" and "Print Settings" before any suffix is added.
            openToolStripMenuItem.Text = toolStripButtonOpen.Text = "Open " + tabControl.TabPages[index].Text;
            saveToolStripMenuItem.Text = toolStripButtonSave.Text = "Save " + tabControl.TabPages[index].Text;
            saveAsToolStripMenuItem.Text = toolStripButtonSaveAs.Text = "Store " + tabControl.TabPages[index].Text + " As";
            printToolStripMenuItem.Text = "Print " + tabControl.TabPages[index].Text;

            // This test reads SelectedTab, not the page at index, so the labels and the sub-items
            // depend on the current selection. Only Open, Store As and Print get the " ..."
            // suffix, and Save never does.
            if (tabControl.SelectedTab != tabELVOVIO) {
                // The inner += updates the toolbar button first, and its result is then copied to
                // the menu item, so both end with the same text, for example "Open Settings ...".
                openToolStripMenuItem.Text = toolStripButtonOpen.Text += " ...";
                saveAsToolStripMenuItem.Text = toolStripButtonSaveAs.Text += " ...";
                printToolStripMenuItem.Text += " ...";
            }
            // The tabELVOVIO page has no file handlers of its own (all null in elvoVioPages), so the
            // file menus offer Settings and Trip History as sub-items instead.
            if (tabControl.SelectedTab == tabELVOVIO) {
                openToolStripMenuItem.DropDownItems.Add("Settings ...", null, new EventHandler(OpenSettingsToolStripMenuItem_Click));
                openToolStripMenuItem.DropDownItems.Add("Trip History ...", null, new EventHandler(OpenTripHistoryToolStripMenuItem_Click));
                saveToolStripMenuItem.DropDownItems.Add("Settings", null, new EventHandler(SaveSettingsToolStripMenuItem_Click));
                saveToolStripMenuItem.DropDownItems.Add(PRINT_TRIP_HIST, null, new EventHandler(SaveTripHistoryToolStripMenuItem_Click));
                // The "As" is dropped from the parent label because each sub-item below carries
                // its own "As". "Store X As" becomes "Store X".
                saveAsToolStripMenuItem.Text = saveAsToolStripMenuItem.Text.Replace(" As", "");
                saveAsToolStripMenuItem.DropDownItems.Add("Settings As ...", null, new EventHandler(SaveSettingsAsToolStripMenuItem_Click));
                saveAsToolStripMenuItem.DropDownItems.Add("Trip History As ...", null, new EventHandler(SaveTripHistoryAsToolStripMenuItem_Click));

                printToolStripMenuItem.DropDownItems.Add("Settings ...", null, new EventHandler(PrintSettingsToolStripMenuItem_Click));
                printToolStripMenuItem.DropDownItems.Add("Trip History ...", null, new EventHandler(PrintTripHistoryToolStripMenuItem_Click));
            }
        }

        /// <summary>
        /// Ticks only the item at index and clears the rest. The null check covers a call made
        /// before ConfigurePages has ever filled _viewMenuItems, but ConfigureFileMenu still runs
        /// and still needs a valid index.
        /// </summary>
        private void CheckViewMenuItem(int index) {
            for (int i = 0; _viewMenuItems != null && i < _viewMenuItems.Length; i++)
                _viewMenuItems[i].Checked = i == index;

            ConfigureFileMenu(index);
        }


        #endregion

        #region DisableUI
        /// <summary>
        /// Collapses the form to the empty page and disables the View menu until a unit is
        /// configured again.
        /// </summary>
        public void DisableTabs() {
            ConfigureTabs(MODBUS.UNIT_TYPE.NONE, CONNECTION.NONE);

            viewStripMenuItem.Enabled = false;
            ShowConnectionStatus();
        }
        /// <summary>
        /// Returns true on the first line of the ini file that contains check as a case-sensitive
        /// substring. It returns false when the file is missing or nothing matches. Sections and
        /// keys are not parsed, so "Waveforms=yes" also matches a line such as "Waveforms=yesno".
        /// </summary>
        private static bool CheckLocalConfig(string check) {
            string cfgFile = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TalteTix", "InfoPro"), "InfoPro-AC.ini");
            if (File.Exists(cfgFile)) {
                using (var sr = new StreamReader(cfgFile)) {
                    string line = "";
                    // At end of file ReadLine returns null, the ?. yields null, the "== true" test
                    // fails and the while condition ends the loop. An empty file therefore returns
                    // false at once.
                    do {
                        line = sr.ReadLine();
                        if (line?.Contains(check) == true)
                            return true;
                    }
                    while (line != null);
                }
            }
            return false;
        }

        /// <summary>
        /// Waveform tabs are shown only when the ini file holds "Waveforms=yes", so a missing file
        /// means no.
        /// </summary>
        private bool ShowWaveformsTabs() {
            return CheckLocalConfig("Waveforms=yes");
        }
        /// <summary>
        /// Firmware comparision will be done unless there is a "CheckFirmwareVersion=no" option in the InfoPro-AC.ini file
        /// </summary>
        public static bool CheckFirmwareVersion() {
            // A missing file or a missing entry both give true, so the check is skipped only when
            // the option is explicitly written.
            return !CheckLocalConfig("CheckFirmwareVersion=no");
        }

        #endregion

        #region Events

        /// <summary>
        /// Maps the combo box text to a unit type by matching P2 and taking P1. First throws
        /// InvalidOperationException when no entry matches, including when nothing is selected. The
        /// settings interface is then populated and enabled for that unit before the status line is
        /// redrawn.
        /// </summary>
        private void ReconfigureOffline() {
            UnitType = Ranges.TRIP_UNITS.First(u => u.P2 == (string)tripUnitToolStripComboBox.SelectedItem).P1;

            SetInterfaces(UnitType);
            ConfigureTabs(UnitType, CONNECTION.NONE); // settings interfaces have to be set before configuring tabs "offline"

            settingsIntf?.PopulateControls();
            settingsIntf?.EnableSettingsGrps(settingsCtrl.SettingsAvailable, UnitType, FrmRev);

            // When the settings come from defaults, ParseSettings runs with an empty string and
            // the current trip-unit serial number, and its result is discarded.
            if (settingsIntf?.SettingsSource == DATA_SOURCE.DATA_DEFAULT)
                _ = settingsIntf?.ParseSettings("", _serialNumberTU);

            ShowConnectionStatus();
        }

        /// <summary>
        /// Device-change messages are handled first, and every message, these included, still goes
        /// to base.WndProc. Any exception is shown to the user instead of leaving the message loop.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m) {
            try {
                const int WM_DEVICECHANGE = 0x0219;

                if (m.Msg == WM_DEVICECHANGE)
                    OnDeviceChange(m);

                base.WndProc(ref m);
            }
            catch (Exception ex) {
                ShowError(ex);
            }
        }
        /// <summary>
        /// Nothing is handled while a firmware form is open. In WM_DEVICECHANGE, 0x8000 is
        /// DBT_DEVICEARRIVAL and 0x8004 is DBT_DEVICEREMOVECOMPLETE. LParam points at a
        /// DEV_BROADCAST_HDR whose device type at offset 4 equals DBT_DEVTYP_PORT (3), and the port
        /// name starts at offset 12.
        /// </summary>
        internal void OnDeviceChange(Message m) {
            try {
                // A null _frmFirmware counts as closed through the ?? true, just like a disposed
                // one.
                if (_frmFirmware?.IsDisposed ?? true) {
                    // An arrival is forwarded only if the port name also appears in the current
                    // COM port list.
                    if (m.WParam.ToInt32() == 0x8000 && Marshal.ReadInt32(m.LParam, 4) == 3 && CommIntf.GetCommPorts().Contains(Marshal.PtrToStringAuto(m.LParam + 12))) {
                        _presenter?.DeviceConnected(Marshal.PtrToStringAuto(m.LParam + 12));
                        ShowConnectionStatus();
                    }
                    else if (m.WParam.ToInt32() == 0x8004 && Marshal.ReadInt32(m.LParam, 4) == 3) {
                        _presenter?.DeviceDisconnected(Marshal.PtrToStringAuto(m.LParam + 12));
                        ShowConnectionStatus();
                    }
                }
            }
            catch (Exception ex) {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Only an OK result sends the chosen date and time to the presenter. Cancel does nothing,
        /// and _presenter is used without a null check.
        /// </summary>
        private void SetDateAndTimeToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                using var frm = new FormDateTime();

                if (frm.ShowDialog() == DialogResult.OK)
                    _presenter.ApplyTimeDate(new TimeDate(frm.GetDateTime()));
            }
            catch (Exception ex) {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// The current config is kept so the dialog result can be compared with it. The second
        /// dialog argument is true only on Modbus links, and the third depends on the firmware
        /// revision reaching FULL_MODBUS_SUPPORT.
        /// </summary>
        private void ModbusConfigToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                RS485Configuration config = settingsIntf.ModbusConfig;

                using (var frm = new FormRS485(settingsIntf.ModbusConfig,
                    _presenter.Connection == CONNECTION.NET_MODBUS || _presenter.Connection == CONNECTION.USB_MODBUS,
                    FrmRev >= Settings.FULL_MODBUS_SUPPORT)) {
                    if (frm.ShowDialog() == DialogResult.OK) {
                        var rs485Config = frm.GetRS485Config();

                        // Settings are marked as changed only when the values really differ, so
                        // pressing OK without edits leaves the changed flag as it was.
                        if (!rs485Config.Equals(config)) {
                            settingsIntf.ModbusConfig = rs485Config;
                            IndicateSettingsChanged(true);
                        }
                    }
                }
            }
            catch (Exception ex) {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Updates are stopped before the dialog opens and restarted in finally. The dialog uses
        /// the port name from the presenter and the address, baud rate and parity from
        /// settingsCtrl.
        /// </summary>
        private void ModbusCommunicationTestToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                StartUpdates(false, true); // stop reading data before running the tests
                RS485Configuration config = settingsCtrl.ModbusConfig;
                using (var frm = _modbusTest = new FormModbusTest(_presenter.GetPortName(), config.RS485Addr, config.RS485BaudRate, config.RS485Parity)) {
                    _modbusTest.Command += new EventHandler(ModbusTest_Command);
                    _ = _modbusTest.ShowDialog();
                }
            }
            catch (Exception ex) {
                IntfPortError(ex);
            }
            finally {
                StartUpdates(true, true); // restart reading of data even if canceled or caught an exception
            }
        }

        /// <summary>
        /// The request is logged, then the PIN is checked, then a Yes/No box that defaults to No
        /// must be answered Yes. A null FrmRev logs as an empty version.
        /// </summary>
        private void BtnSendSettings_Click(object sender, EventArgs e) {
            try {
                _logWriter.log($"Apply Settings: Version {FrmRev?.ToString()}");

                if (!CheckPIN()) return;

                DialogResult result = MessageBox.Show(APPLY_QUESTION, "InfoPro-AC",
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                _logWriter.log($"Apply Settings Answer: {result.ToString()}");

                if (result == DialogResult.Yes) {
                    // Refresh repaints the form before the apply work starts, so the area under
                    // the closed message box is redrawn first.
                    Refresh();
                    // On plain USB or NET links ApplySettings always runs, whatever the firmware
                    // revision.
                    if (_presenter.Connection == CONNECTION.USB || _presenter.Connection == CONNECTION.NET)
                        ApplySettings();
                    else if (_presenter.Connection == CONNECTION.USB_MODBUS || _presenter.Connection == CONNECTION.NET_MODBUS) {
                        // Over a Modbus link an ELVOVIO unit applies nothing, and with no
                        // connection nothing is applied either.
                        if (UnitType != MODBUS.UNIT_TYPE.ELVOVIO) {
                            // Over Modbus, firmware at or above REL_4_VERSION uses ApplySettings,
                            // and older firmware uses ApplySettingsRegs2.
                            if (FrmRev >= Settings.REL_4_VERSION)
                                ApplySettings();
                            else
                                ApplySettingsRegs2();
                        }
                    }
                }
            }
            catch (Exception ex) {
                InternalError(ex);
            }
        }

        /// <summary>
        /// The unit choice reconfigures the form only while offline. A null _presenter makes the
        /// comparison false, so nothing is reconfigured in that case either.
        /// </summary>
        private void TripUnitToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (_presenter?.Connection == CONNECTION.NONE)
                ReconfigureOffline();

            deviceToolStripMenuItem.HideDropDown();
        }
        /// <summary>
        /// Whatever OpenSysSet returns is stored as the system-settings changed flag, replacing its
        /// earlier value.
        /// </summary>
        private void SystemSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                _sysSettingsChanged = settingsIntf.OpenSysSet(_presenter.Connection, UnitType);
            }
            catch (Exception ex) {
                IntfPortError(ex);
            }
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Reloads data for the selected tab. On the Settings or ELVOVIO tab, pending local changes
        /// need a Yes before GetSettings overwrites them. Tabs with no branch here, such as TCC and
        /// Tests, do nothing.
        /// </summary>
        private void BtnGetCurrentSettings_Click(object sender, EventArgs e) {
            try {
                if (tabControl.SelectedTab == tabSettings || tabControl.SelectedTab == tabELVOVIO) {
                    if (!_settingsChanged ||
                        MessageBox.Show("Settings changed locally!" + Environment.NewLine + "Continue getting from Trip Unit?",
                                         "InfoPro-AC", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        GetSettings();
                }
                else if (tabControl.SelectedTab == tabWaveforms)
                    GetWaveforms();
                else if (tabControl.SelectedTab == tabTripHistory)
                    GetTripHistory();
                else if (tabControl.SelectedTab == tabTrends)
                    trendsCtrl.ReloadTrends(Trends.TrendName(BreakerName), BreakerName);
            }
            catch (Exception ex) {
                InternalError(ex);
            }
        }
        #endregion

    }
}
