/*
 * Keeps the main form's menus, toolbar buttons and status bar in step with the link and the data
 * received, and passes presenter data on to the tab controls. Presenter callbacks convert incoming
 * register blocks and hand them to the readings, settings, waveform, trend and elvovioCtrl
 * controls. They store the latest values in _dynamics, and most of them then call
 * ShowConnectionStatus. ShowConnectionStatus recomputes every enable flag from the connection
 * type, UnitType, the stored StatTU bits, the selected tab and DwnldOnly. Several handlers rely on
 * blocks stored by an earlier call, such as SysSettingsRegs2 or TripHist, so the register blocks
 * must arrive in order.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;
using Microsoft.VisualBasic.FileIO;
using MODBUS;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Configuration.Install;

namespace ELVOVIO
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Recomputes all link-dependent UI state in one pass. DisplayAlarms calls it
        /// unconditionally, so every ProcessDynamics, ProcessAlarms or ProcessReadings call runs
        /// it. Its side effects beyond enable flags are closing the breaker control window and
        /// clearing cached serial numbers.
        /// </summary>
        public void ShowConnectionStatus()
        {
            // Any exception raised while refreshing goes to ShowError instead of reaching the
            // caller, which is often a presenter callback.
            try
            {
                // A null _presenter makes the left side null != NONE, which is true, so connected
                // then depends only on UnitType.
                bool connected = _presenter?.Connection != CommIntf.CONNECTION.NONE && UnitType != UNIT_TYPE.NOT_DETECTED;
                // Uses the StatTU last stored by DisplayStatusTU. The calibrated bit must be set
                // and the internal-error bit clear. This stricter flag gates Apply, breaker
                // control and the live-data controls.
                bool full_connected = connected && (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_CALIBRATED) > 0 && (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_INTERNAL_ERR) == 0;
                // Either Modbus transport counts; many write commands below are disabled for both.
                bool modbus_conn = _presenter?.Connection == CommIntf.CONNECTION.NET_MODBUS || _presenter?.Connection == CommIntf.CONNECTION.USB_MODBUS;
                ShowConnectedDevice(connected);
                // The Exists check guarantees First finds a match; with no matching entry the
                // combo is set to "".
                tripUnitToolStripComboBox.SelectedItem = (Ranges.TRIP_UNITS.ToList().Exists(u => u.P1 == UnitType)) ? Ranges.TRIP_UNITS.First(u => u.P1 == UnitType)?.P2 : "";
                // The unit type can only be picked by hand while nothing is connected.
                tripUnitToolStripComboBox.Enabled = !connected;
                // Maps tabs to the caption of the Get command. A tab missing from this table gets
                // the caption "Get", which also keeps the command disabled.
                Pair<TabPage, string>[] tabs =
                {
                    new Pair<TabPage, string>(tabELVOVIO, "Get Settings and Trip History"),
                    new Pair<TabPage, string>(tabWaveforms, "Get Waveforms"),
                    new Pair<TabPage, string>(tabTripHistory, "Get Trip History"),
                    new Pair<TabPage, string>(tabSettings, "Get Settings"),
                    new Pair<TabPage, string>(tabTrends, "Get Trends"),
                };
                // IndexOf returns -1 when the selected tab is not in the table, which selects the
                // "Get" fallback.
                var tabIndex = Array.IndexOf(tabs.Select(d => d.P1).ToArray(), tabControl.SelectedTab);
                var tabName = tabIndex >= 0 ? tabs[tabIndex].P2 : "Get";
                getSettingsToolStripMenuItem.Text = tabName;
                getSettingsToolStripMenuItem.ToolTipText = tabName + " from Trip Unit";
                getSettingsToolStripMenuItem.Enabled = connected && tabName != "Get";
                getSettingsToolStripButton.ToolTipText = getSettingsToolStripMenuItem.ToolTipText;
                getSettingsToolStripButton.Enabled = getSettingsToolStripMenuItem.Enabled;
                // _settingsChanged is the value last recorded by IndicateSettingsChanged, so Apply
                // needs unsaved edits as well as a calibrated, error-free unit on a non-Modbus
                // link.
                applySettingsToolStripMenuItem.Enabled = full_connected && _settingsChanged && tabControl.SelectedTab == tabSettings && !modbus_conn;
                applySettingsToolStripButton.Enabled = applySettingsToolStripMenuItem.Enabled;
                systemSettingsToolStripMenuItem.Enabled = tabControl.SelectedTab == tabSettings && !modbus_conn;
                // Recomputes open, save, save as and print for the selected tab before the
                // remaining items.
                UpdateFileMenu();
                setDateAndTimeToolStripMenuItem.Enabled = connected && !DwnldOnly && !modbus_conn;
                setBreakerNameToolStripMenuItem.Enabled = connected && !DwnldOnly && !modbus_conn;
                // && binds tighter than ||. On the Settings tab a Modbus link also needs loaded
                // settings and FrmRev of at least FULL_MODBUS_SUPPORT. On tabELVOVIO only loaded
                // settings are needed.
                modbusConfigToolStripMenuItem.Enabled = (tabControl.SelectedTab == tabSettings && (!modbus_conn || settingsCtrl.SettingsAvailable && settingsCtrl.FrmRev >= ModbusConst.FULL_MODBUS_SUPPORT) || (tabControl.SelectedTab == tabELVOVIO && elvovioCtrl.SettingsAvailable));
                // Also requires the stored Modbus configuration to have a nonzero Enabled value.
                modbusCommunicationTestToolStripMenuItem.Enabled = connected && settingsCtrl.ModbusConfig.Enabled != 0 && tabControl.SelectedTab == tabSettings && !modbus_conn;
                controlBreakerToolStripMenuItem.Visible = full_connected;
                // Losing the full connection closes the breaker control window if one exists.
                if (!full_connected) _brkCtrl?.Close();
                controlBreakerToolStripMenuItem.Enabled = connected && !DwnldOnly;
                removeLogoToolStripMenuItem.Enabled = (string)Properties.Settings.Default["LogoFile"] != string.Empty;
                resetToFactoryDefaultsToolStripMenuItem.Enabled = connected && tabControl.SelectedTab == tabSettings && !DwnldOnly && !modbus_conn;
                toolStripMenuItemResetBreakerOperationsCounter.Visible = (UnitType == UNIT_TYPE.ELVOVIO_II || UnitType == UNIT_TYPE.ELVOVIO_GF || UnitType == UNIT_TYPE.ELVOVIO_NW);
                // Only counts from 1 to 65535 qualify, so a zero count cannot be reset.
                toolStripMenuItemResetBreakerOperationsCounter.Enabled = connected && tabControl.SelectedTab == tabReadings && !DwnldOnly &&
                    _dynamics.StatTU.BrkCycleCount > 0 && _dynamics.StatTU.BrkCycleCount <= 65535;
                toolStripMenuItemSetServiceInfo.Visible = UnitType == UNIT_TYPE.ELVOVIO_II || UnitType == UNIT_TYPE.ELVOVIO_GF || UnitType == UNIT_TYPE.ELVOVIO_NW;
                toolStripMenuItemSetServiceInfo.Enabled = connected && !DwnldOnly && FrmRev >= Settings.REL_4_VERSION;
                // Only a plain NET link disables this; NET_MODBUS still leaves it enabled.
                networkConnectToolStripMenuItem.Enabled = _presenter?.Connection != CommIntf.CONNECTION.NET;
                // Upgrade is allowed when not connected or when download-only. Otherwise it needs
                // USB, with point BREAKER_IQ_PID or a point other than INTF_QTD_BLE. Below REL_4_VERSION it
                // then needs OnlyGF == 0; from REL_4_VERSION on, bit 0x40000000 must be set in
                // both Status and Mask.
                upgradeFirmwareToolStripMenuItem.Enabled = !(connected) || (DwnldOnly) ||
                    (_presenter.Connection == CommIntf.CONNECTION.USB &&
                    (_presenter.ConnectionPoint == MODBUS.ModbusConst.BREAKER_IQ_PID ||
                     _presenter.ConnectionPoint != Settings.INTF_QTD_BLE && _presenter.ConnectionPoint != MODBUS.ModbusConst.BREAKER_IQ_PID &&
                     (((FrmRev < Settings.REL_4_VERSION) && settingsCtrl.Pers.OnlyGF == 0) ||
                      ((FrmRev >= Settings.REL_4_VERSION) && (_dynamics.StatTU.Status & _dynamics.StatTU.Mask & 0x40000000u) > 0))));
                // The commissioned label is shown only for a live, non-download-only unit. The
                // other branch also clears the cached serial numbers and _frmRevLD, so they no
                // longer hold values from the previous unit.
                if (connected && !DwnldOnly)
                {
                    toolStripStatusLabelCommissioned.Text = (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_COMMISSIONED) != 0 ? "Unit commissioned" : "Unit un-commissioned";
                    toolStripStatusLabelCommissioned.ForeColor = (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_COMMISSIONED) != 0 ? Color.Black : Color.Red;
                }
                else
                {
                    toolStripStatusLabelCommissioned.Text = "";
                    _serialNumberTU = _serialNumberLD = "";
                    _frmRevLD = "";
                }
                // The settings interface receives the raw connection type, while the readings,
                // waveform and trip-history controls receive full_connected.
                settingsIntf?.UpdateStatus(_presenter.Connection);
                readingsIntf?.UpdateStatus(full_connected);
                waveformsCtrl.UpdateStatus(full_connected);
                triphistIntf?.UpdateStatus(full_connected);
                // With a null settings interface the TCC tab is told no settings are available.
                tccCtrl.SettingsAvailable = settingsIntf?.SettingsAvailable ?? false;
                toolStripMenuItemBluetooth.Enabled = ConnectionPoint == Settings.INTF_QTD_BLE;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// With a link, shows green text and _brkName. _brkName is set from the serial number by
        /// ProcessUnitSettings(UnitSettingsRegs2) and from the stored name by ProcessMiscSettings.
        /// </summary>
        private void ShowConnectedDevice(bool connected)
        {
            if (connected)
            {
                toolStripStatusLabelConnected.ForeColor = Color.Green;
                toolStripStatusLabelConnected.Text = "Connected to: " + _brkName;
            }
            else
            {
                // Points INTF_QTD_BLE and BREAKER_IQ_PID show black text even without a trip unit; only
                // other points show red.
                if (ConnectionPoint == Settings.INTF_QTD_BLE)
                {
                    toolStripStatusLabelConnected.ForeColor = Color.Black;
                    toolStripStatusLabelConnected.Text = "Connected to Wireless USB Dongle";
                    if (_presenter.SelectedBleUnit.Type == ModbusConst.BREAKER_IQ_PID /*0x0016*/) toolStripStatusLabelConnected.Text += " + BREAKER-IQ";
                }
                else if (ConnectionPoint == ModbusConst.BREAKER_IQ_PID)
                {
                    toolStripStatusLabelConnected.ForeColor = Color.Black;
                    toolStripStatusLabelConnected.Text = "Connected to BREAKER-IQ";
                }
                else
                {
                    toolStripStatusLabelConnected.ForeColor = Color.Red;
                    toolStripStatusLabelConnected.Text = "Not connected to Trip Unit";
                }
            }
        }

        /// <summary>
        /// The selected tab's descriptor is tested for null in Item2, Item3, Item4 and Item5 to
        /// decide open, save, save as and print. A menu item that has drop-down sub-items counts as
        /// available.
        /// </summary>
        private void UpdateFileMenu()
        {
            // A null _tabDescriptors gives null, which also disables the item. An item holding
            // sub-items (the AC-PRO page's Settings and Trip History) stays enabled for them.
            openToolStripMenuItem.Enabled = _tabDescriptors?[tabControl.SelectedIndex].Item2 != null || openToolStripMenuItem.DropDownItems.Count > 0;
            // Save As also needs data actually present. On the Settings tab the source must be the
            // trip unit or a file, or settings must be available. On the trip history and waveform
            // tabs the source must be the trip unit or a file. Other tabs skip these three checks.
            saveAsToolStripMenuItem.Enabled = (_tabDescriptors?[tabControl.SelectedIndex].Item4 != null || saveAsToolStripMenuItem.DropDownItems.Count > 0) &&
                                              (tabControl.SelectedTab != tabSettings || settingsCtrl.SettingsSource == DATA_SOURCE.DATA_TRIP_UNIT || settingsCtrl.SettingsSource == DATA_SOURCE.DATA_FILE || settingsCtrl.SettingsAvailable) &&
                                              (tabControl.SelectedTab != tabTripHistory || tripHistoryCtrl.TripHistorySource == DATA_SOURCE.DATA_TRIP_UNIT || tripHistoryCtrl.TripHistorySource == DATA_SOURCE.DATA_FILE) &&
                                              (tabControl.SelectedTab != tabWaveforms || waveformsCtrl.WaveformsSource == DATA_SOURCE.DATA_TRIP_UNIT || waveformsCtrl.WaveformsSource == DATA_SOURCE.DATA_FILE);
            // Save needs a file name already remembered for the current tab's data. Fresh
            // trip-unit data empties those names in DisplaySettings, ProcessSettings3,
            // ProcessUserSettings, ProcessTripHistExt and SetWaveforms. tabELVOVIO qualifies with
            // either a settings or a trip history file.
            saveToolStripMenuItem.Enabled = _tabDescriptors?[tabControl.SelectedIndex].Item3 != null && saveAsToolStripMenuItem.Enabled &&
                     ((tabControl.SelectedTab == tabSettings || tabControl.SelectedTab == tabELVOVIO) && _settingsFile.Length > 0) ||
                     ((tabControl.SelectedTab == tabTripHistory || tabControl.SelectedTab == tabELVOVIO) && _tripHistFile.Length > 0) ||
                     ((tabControl.SelectedTab == tabWaveforms) && _waveformFile.Length > 0) ||
                     ((tabControl.SelectedTab == tabTCC) && _tccFile.Length > 0) ||
                     ((tabControl.SelectedTab == tabTests) && _testsBreakerFile.Length > 0) ||
                     (tabControl.SelectedTab == tabTestsTU && _testsTripUnitFile.Length > 0);
            // With exactly two sub-items, index 0 saves settings and index 1 saves trip history;
            // each is enabled only when its own file name is known.
            if (saveToolStripMenuItem.DropDownItems.Count == 2)
            {
                saveToolStripMenuItem.DropDownItems[0].Enabled = saveToolStripMenuItem.Enabled && _settingsFile.Length > 0;
                saveToolStripMenuItem.DropDownItems[1].Enabled = saveToolStripMenuItem.Enabled && _tripHistFile.Length > 0;
            }
            // Print also requires the Save As conditions, so it stays disabled until the tab has
            // data.
            printToolStripMenuItem.Enabled = (_tabDescriptors?[tabControl.SelectedIndex].Item5 != null || printToolStripMenuItem.DropDownItems.Count > 0) && saveAsToolStripMenuItem.Enabled;
            // Toolbar buttons mirror their menu items but are disabled while the item has
            // sub-items, since one button cannot choose between them.
            toolStripButtonOpen.Enabled = openToolStripMenuItem.Enabled && openToolStripMenuItem.DropDownItems.Count == 0;
            toolStripButtonSave.Enabled = saveToolStripMenuItem.Enabled && saveToolStripMenuItem.DropDownItems.Count == 0;
            toolStripButtonSaveAs.Enabled = saveAsToolStripMenuItem.Enabled && saveAsToolStripMenuItem.DropDownItems.Count == 0;
        }

        /// <summary>
        /// Forwards the link type and firmware version to the settings interface; nothing happens
        /// when it is null.
        /// </summary>
        public void UpdateStatus(CommIntf.CONNECTION connection, SwVer ver)
        {
            settingsIntf?.UpdateStatus(connection, ver);
        }

        /// <summary>
        /// This Apply rule needs only some link plus a change. The next ShowConnectionStatus run
        /// replaces it with the stricter full_connected rule.
        /// </summary>
        private void IndicateSettingsChanged(bool changed)
        {
            applySettingsToolStripMenuItem.Enabled = _presenter.Connection != CommIntf.CONNECTION.NONE && changed;
            applySettingsToolStripButton.Enabled = applySettingsToolStripMenuItem.Enabled;
            if (tabControl.SelectedTab == tabSettings || tabControl.SelectedTab == tabELVOVIO)
            {
                saveToolStripMenuItem.Enabled = applySettingsToolStripMenuItem.Enabled && (_settingsFile?.Length ?? 0) > 0 && changed;
                toolStripButtonSave.Enabled = ((UnitType == UNIT_TYPE.ELVOVIO_II || UnitType == UNIT_TYPE.ELVOVIO_GF || UnitType == UNIT_TYPE.ELVOVIO_NW) && saveToolStripMenuItem.Enabled);
            }
            // Recomputes the file menu and its toolbar buttons from the current tab and the
            // remembered file names.
            UpdateFileMenu();
            // The label is blank in download-only mode; otherwise it reflects the changed
            // argument.
            toolStripStatusLabelSettingsChanged.Text = DwnldOnly ? "" : changed ? "Settings Changed" : "Settings not Changed";
            // ShowConnectionStatus reads this flag when it decides whether Apply is enabled.
            _settingsChanged = changed;
        }

        /// <summary>
        /// Each of the three progress methods passes a lambda to BeginInvokeIfRequired on
        /// _frmProgress instead of touching the form directly.
        /// </summary>
        public void ProgressStart(string text, bool locked)
        {
            _frmProgress.BeginInvokeIfRequired(_ => { _frmProgress.SetMsgText(text, locked); });
        }

        public void ProgressContinue()
        {
            _frmProgress.BeginInvokeIfRequired(_ => { _frmProgress.SetProgress(); });
        }

        public void ProgressHide()
        {
            _frmProgress.BeginInvokeIfRequired(_ => { _frmProgress.Hide(); });
        }

        /// <summary>
        /// Each call creates a new message box and keeps only the newest in _frmNoTripUnit. Show is
        /// modeless, so the caller does not wait for OK.
        /// </summary>
        public void ShowNoTripUnit()
        {
            this.BeginInvokeIfRequired(_ =>
            {
                _frmNoTripUnit = new FormMsgBox("InfoPro-AC", "No trip units detected.\r\n(Re)connect your trip unit and / or restart InfoPro.", "", "OK", "");
                _frmNoTripUnit.Show();
            });
        }

        /// <summary>
        /// Does nothing when no box was ever shown; the box is closed and disposed only while still
        /// visible.
        /// </summary>
        public void CloseNoTripUnit()
        {
            _frmNoTripUnit?.BeginInvokeIfRequired(_ =>
            {
                if (_frmNoTripUnit.Visible)
                {
                    _frmNoTripUnit.Close();
                    _frmNoTripUnit.Dispose();
                }
            });
        }


        private bool StartUpdates(bool start, bool next)
        {
            return _presenter.StartUpdates(start, next);
        }

        /// <summary>
        /// Sets the progress text directly, logs, and asks the presenter for settings for the
        /// current FrmRev. GetWaveforms and GetTripHistory follow the same pattern, and all three
        /// report failures through IntfPortError.
        /// </summary>
        private void GetSettings()
        {
            try
            {
                _frmProgress.SetMsgText("Getting Settings ...", false);
                _logWriter.log("Getting Settings");
                _presenter.GetSettings(FrmRev);
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }
        private void GetWaveforms()
        {
            try
            {
                _presenter.GetWaveforms();
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }
        private void GetTripHistory()
        {
            try
            {
                _presenter.GetTripHistory();
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Has no try block, so failures reach the caller. It passes the system-settings change
        /// flag, the displayed system settings, the settings collected from the UI and the current
        /// Modbus configuration.
        /// </summary>
        private void ApplySettings()
        {
            _frmProgress.SetMsgText("Applying Current Settings ...", false);
            _logWriter.log("Applying Current Settings");
            _presenter.ApplySettings(UnitType, _sysSettingsChanged, settingsIntf.DispSettings.SysSettings, settingsIntf.CollectSettings(), settingsIntf.ModbusConfig);
        }

        private void ApplySettingsRegs2()
        {
            _presenter.ApplySettingsRegs2(settingsCtrl.ConvertSettings(), settingsCtrl.DispSettings.SysSettings.PowerDemandPeriod);
        }

        /// <summary>
        /// The second argument is CTRating divided by 10 and truncated to ushort. For example,
        /// CTRating 1600 passes 160. The unconverted measurements are then stored in _dynamics.
        /// </summary>
        private void DisplayReadings(Measurements measures)
        {
            readingsIntf?.DisplayReadings(measures, (ushort)((settingsIntf.InSettings.SysSettings.CTRating) / (ulong)10));
            _dynamics.Measures = measures;
        }

        /// <summary>
        /// A null demand is ignored, so _dynamics.PwrDemand keeps its previous value.
        /// </summary>
        private void DisplayPowerDemand(PowerDemand demand)
        {
            if (demand != null)
            {
                readingsCtrl.DisplayPowerDemand(demand);
                _dynamics.PwrDemand = demand;
            }
        }

        public void DisplayAlarms(RelayAlarms alms)
        {
            readingsIntf?.DisplayAlarms(alms);
            _dynamics.RelAlarms = alms;
            ShowConnectionStatus();
        }

        /// <summary>
        /// Flags a breaker-position error when measured current exceeds 3% of CTRating while the
        /// displayed breaker-open bit is set. Example: CTRating 800 gives a threshold of 24, so Ia
        /// 30 sets STS_BKR_POS_ERROR. With measures null every lifted comparison is false and the
        /// check is skipped.
        /// </summary>
        public void DisplayStatusTU(StatusTU stat, Measurements measures = null)
        {
            uint mask = GetStatusDisplayMask();
            ushort currentThreshold = (ushort)(settingsIntf?.InSettings.SysSettings.CTRating * 0.03);
            if ((measures?.Ia > currentThreshold) || (measures?.Ib > currentThreshold) || (measures?.Ic > currentThreshold) || (measures?.In > currentThreshold) || (measures?.Ig > currentThreshold))
            {
                // Both lines test the same breaker-open condition on the incoming stat, so setting
                // Mask first does not change the result used for Status.
                stat.Mask |= (mask & stat.Status & stat.Mask & STATUS_ALARM_TYPE.STS_BREAKER_OPEN) != 0 ? STATUS_ALARM_TYPE.STS_BKR_POS_ERROR : 0u;
                stat.Status |= (mask & stat.Status & stat.Mask & STATUS_ALARM_TYPE.STS_BREAKER_OPEN) != 0 ? STATUS_ALARM_TYPE.STS_BKR_POS_ERROR : 0u;
            }
            // Refreshes only on a change in any Status bit, or in a cycle count that fits in
            // ushort. A stat that differs only in Mask, or only in a count above 65535, is dropped
            // and not stored.
            if ((_dynamics.StatTU.Status != stat.Status) || (stat.BrkCycleCount <= ushort.MaxValue && _dynamics.StatTU.BrkCycleCount != stat.BrkCycleCount))
            {
                settingsIntf.StatusTU = stat;
                // XOR catches the VDM-attached bit changing in either direction; voltage groups
                // are enabled only when it is now set.
                if (((_dynamics.StatTU.Status ^ stat.Status) & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0) { settingsIntf?.EnableVoltageGrps((stat.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0, FrmRev); }
                readingsIntf?.DisplayStatusTU(stat, mask);
                // Stored before ShowConnectionStatus because that method reads _dynamics.StatTU.
                _dynamics.StatTU = stat;
                ShowConnectionStatus();
            }
        }

        /// <summary>
        /// Clears the system-settings change flag that ApplySettings passes to the presenter.
        /// </summary>
        public void DisplaySysSettings()
        {
            settingsIntf?.DisplaySysSettings(BreakerName);
            _sysSettingsChanged = false;
        }

        /// <summary>
        /// Clearing _settingsFile keeps Save from writing fresh trip-unit settings over the
        /// previously opened file.
        /// </summary>
        public void DisplaySettings(DeviceSettings settings)
        {
            settingsIntf?.DisplaySettings(BreakerName, settings);
            _settingsFile = "";
            ShowConnectionStatus();
        }

        /// <summary>
        /// During an upgrade, the arrival of the RS-485 configuration triggers saving the settings
        /// to a time-stamped XML file.
        /// </summary>
        public void ProcessRS485Config(RS485Configuration config)
        {
            settingsIntf.ModbusConfig = config;
            if (Upgrading)
                SaveSettings(MakeTimeStampedName("Settings", ".xml"));
        }

        /// <summary>
        /// volt_config is 7 when a VDM is attached and powered, and 4 otherwise. Either GF type
        /// equal to 2 selects "Ground Return". CT secondaries are divided by 100.0, so a stored 500
        /// becomes 5.0. Failures go to CommunicationError.
        /// </summary>
        public void SetWaveforms(SwVer version)
        {
            try
            {
                ushort volt_config = (ushort)(((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0) && ((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED) == 0) ? 7 : 4);
                DeviceSettings dev_set = InSettings.DevSettings;
                string comp = dev_set.GFType == 2 || dev_set.GFQTType == 2 ? "Ground Return" : "Neutral";
                SystemSettings sys_set = InSettings.SysSettings;
                waveformsCtrl.UnitType = UnitType;
                waveformsCtrl.InitConvDescriptors(0, sys_set.CTRating, sys_set.CTSecondary / 100.0, sys_set.CTNeutralSec / 100.0, (ushort)(sys_set.Frequency), volt_config, comp, version >= Settings.VERSION_L_L_VOLTAGE);
                waveformsCtrl.DisplayReadingsWaveforms((ushort)((sys_set.CTRating) / (ulong)10), (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0, (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED) == 0);
                waveformsCtrl.Source = _brkName;
                waveformsCtrl.WaveformsSource = DATA_SOURCE.DATA_TRIP_UNIT;
                _waveformFile = string.Empty;
            }
            catch (Exception ex)
            {
                CommunicationError(ex);
            }
        }

        /// <summary>
        /// DisplayStatusTU uses the result both to gate the breaker-position check and as the mask
        /// passed to the readings display.
        /// </summary>
        private uint GetStatusDisplayMask()
        {
            // Always includes 0x9851, 0x40000, 0x200 and 0x400, which is 0x49E51. For ELVOVIO_II
            // with a nonzero BkrPosCntType the result is 0x20079E55. If settingsIntf is null, null
            // != 0 is true and 0x20010000 is still included.
            return (uint)(0x9851 |
                                 (UnitType == UNIT_TYPE.ELVOVIO_II || UnitType == UNIT_TYPE.ELVOVIO_GF || UnitType == UNIT_TYPE.ELVOVIO_NW ?
                                   0x20004 : 0) |
                                 (settingsIntf?.InSettings.SysSettings.BkrPosCntType != 0 ? 0x20010000 : 0) |
                                 0x40000 | 0x200 | 0x400);
        }

        public void ProcessPersonality(Personality personality)
        {
            try
            {
                settingsIntf?.SetPersonality(personality);
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Status goes first so the position check sees the current measurements. Each step that
        /// changes state reruns ShowConnectionStatus. Open test and breaker control windows are
        /// updated only while not disposed.
        /// </summary>
        public void ProcessDynamics(StatusTU status, RelayAlarms alarms, Measurements measures, PowerDemand demand, TrendRecord trend)
        {
            try
            {
                DisplayStatusTU(status, measures);
                DisplayAlarms(alarms);
                DisplayReadings(measures);
                DisplayPowerDemand(demand);

                if (_modbusTest?.IsDisposed == false)
                {
                    // Shows Ia when it is at least CTRating/10, otherwise "LOW". For example,
                    // CTRating 1600 with Ia 150 shows "LOW". A null settings interface makes the
                    // comparison false, which also shows "LOW".
                    _modbusTest.CurrentA = ((long)measures.Ia >= (long?)(settingsIntf?.InSettings.SysSettings.CTRating / 10)) ? measures.Ia.ToString("D") : "LOW";
                }
                if (_brkCtrl?.IsDisposed == false)
                    _brkCtrl.UpdateStatus(status, alarms, measures);

                CopyTrendsRecord(status, alarms, measures, trend);
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
        }

        /// <summary>
        /// Units are forwarded only while the BLE window exists and is not disposed.
        /// </summary>
        public void ProcessBleUnits(BleUnit[] units)
        {
            if (_frmBle?.IsDisposed == false)
            {
                _frmBle.ProcessBleUnits(units);
            }
        }

        /// <summary>
        /// Cancel sends nothing. Text that is not a valid uint leaves pin at 0, and 0 is still
        /// sent.
        /// </summary>
        public void ProcessBleConnect()
        {
            try
            {
                using (FormTextBox frm = new FormTextBox("Enter Trip Unit PIN", "", true))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        uint pin = 0;
                        uint.TryParse(frm.GetText(), out pin);
                        _presenter.ProgressStart("Connecting to Trip Unit ...", false);
                        _presenter.BlePIN(null, pin);
                    }
                }
            }
            catch (Exception ex)
            { IntfPortError(ex); }
        }

        public void SetQTD2Trends(QTD2Trends trends)
        {
            trendsCtrl.SetQTD2Trends(trends);
        }

        public uint ProcessQTD2TRecords(TrendRecord[] records)
        {
            return trendsCtrl.ProcessQTD2TRecords(records);
        }

        public void ProcessUnitSettings(UnitSettingsRegs1 settings)
        {
            elvovioCtrl.ProcessUnitSettings(settings);
        }

        /// <summary>
        /// Combines DevSettingsRegs1 and DevSettingsRegs1Ex2, already stored on elvovioCtrl, with
        /// this block, so those must arrive first. It then displays the result and marks the trip
        /// unit as the source.
        /// </summary>
        public void ProcessSettings3(DevSettingsRegs1Ex3 settings3)
        {
            try
            {
                DeviceSettings dev_set = elvovioCtrl.ConvertSettings(elvovioCtrl.DevSettingsRegs1, elvovioCtrl.DevSettingsRegs1Ex2, settings3);
                elvovioCtrl.DispSettings.SysSettings = elvovioCtrl.InSettings.SysSettings;
                elvovioCtrl.EnableSettingsGrps(true, UNIT_TYPE.ELVOVIO);
                elvovioCtrl.DisplaySysSettings(BreakerName);
                elvovioCtrl.DisplaySettings(BreakerName, dev_set);
                elvovioCtrl.SettingsSource = DATA_SOURCE.DATA_TRIP_UNIT;
                _settingsFile = string.Empty;
            }
            catch (Exception ex) { IntfPortError(ex); }
        }

        /// <summary>
        /// Flag bit 16 marks a VDM attached and bit 32 a powered VDM. The entry is stored for
        /// ProcessTripHistExt, which merges the extension block into it.
        /// </summary>
        public void ProcessTripHist(TripHistRegs1 hist1)
        {
            SystemSettings sys_set = elvovioCtrl.InSettings.SysSettings;
            TripHist entry = ELVOVIO.FromModbus(hist1, (uint)((((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0) ? 16 : 0) | (((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED) == 0) ? 32 : 0)), sys_set.CTRating, sys_set.CTSecondary, sys_set.CTNeutralSec, sys_set.Frequency, elvovioCtrl.Multiplier);
            entry.Version = Settings.VERSION_L_L_VOLTAGE;
            elvovioCtrl.TripHist = entry;
        }

        public void ProcessTripHistExt(TripHistRegs1Ex hist1ex)
        {
            elvovioCtrl.TripHist = ELVOVIO.FromModbus(elvovioCtrl.TripHist, hist1ex);
            _tripHistFile = string.Empty;
            elvovioCtrl.DisplayTripHistory(_brkName);
            elvovioCtrl.TripHistorySource = DATA_SOURCE.DATA_TRIP_UNIT;
            ShowConnectionStatus();
        }

        /// <summary>
        /// This overload and the three that follow pass register blocks for tabELVOVIO straight to
        /// elvovioCtrl.
        /// </summary>
        public void DisplayAlarms(AlarmsRegs1 alarms)
        {
            elvovioCtrl.DisplayAlarms(alarms);
        }

        public void DisplayStatusTU(AlarmsRegs1 alarms)
        {
            elvovioCtrl.DisplayStatusTU(alarms);
        }

        public void DisplayReadings(ReadingsRegs1 readings)
        {
            elvovioCtrl.DisplayReadings(readings);
        }

        public void SetSystemSettings(DevSettingsRegs1 settings)
        {
            elvovioCtrl.SetSystemSettings(settings);
        }

        /// <summary>
        /// Each serial element passes through Support.BcdToByte and is written as two decimal
        /// digits, so values 12 and 5 give "1205". The serial also serves as the breaker name until
        /// ProcessMiscSettings supplies one.
        /// </summary>
        public void ProcessUnitSettings(UnitSettingsRegs2 settings)
        {
            settingsCtrl.ProcessUnitSettings(settings);
            _serialNumberTU = string.Concat(Array.ConvertAll(settings.SerialNum, x => ((int)Support.BcdToByte((byte)x)).ToString("D2")));
            _brkName = _serialNumberTU;
            readingsCtrl.Breaker = _brkName;
            trendsCtrl.Breaker = _brkName;
        }

        /// <summary>
        /// SysSettingsRegs2 is kept for ProcessDevSettings. Firmware below
        /// PARTIAL_WAVEFORMS_SUPPORT disables the waveform tab and its View menu item, which shares
        /// its index with _tabDescriptors.
        /// </summary>
        public void ProcessSysSettings(SysSettingsRegs2 sys2)
        {
            SystemSettings sysSet = settingsCtrl.ProcesSysSettings(sys2);
            settingsCtrl.SysSettingsRegs2 = sys2;
            settingsCtrl.InSettings.SysSettings = settingsCtrl.DispSettings.SysSettings = sysSet;
            if (settingsCtrl.FrmRev < MODBUS.ModbusConst.PARTIAL_WAVEFORMS_SUPPORT)
            {
                tabWaveforms.Enabled = false;
                tabWaveforms.Text = "";
                int tabIndex = Array.IndexOf(_tabDescriptors, _tabDescriptors.First(t => t.Item1 == tabWaveforms));
                _viewMenuItems[tabIndex].Enabled = false;

            }
            settingsCtrl.EnableSettingsGrps(true, UnitType, settingsCtrl.FrmRev);
            settingsCtrl.SettingsSource = DATA_SOURCE.DATA_TRIP_UNIT;
            _sysSettingsChanged = false;
        }

        /// <summary>
        /// Resets the displayed system settings to the received ones and marks the settings as
        /// unchanged.
        /// </summary>
        public void ProcessSysSettingsEx(SysSettingsRegs2Ex settings)
        {
            settingsCtrl.ProcesSysSettingsEx(settings);
            settingsCtrl.DispSettings.SysSettings = settingsCtrl.InSettings.SysSettings;
            settingsCtrl.DisplaySysSettings(_brkName);
            IndicateSettingsChanged(false);
        }

        /// <summary>
        /// The name is ASCII with trailing NUL padding trimmed.
        /// </summary>
        public void ProcessMiscSettings(MiscSettingsRegs2 settings)
        {
            _brkName = Encoding.ASCII.GetString(settings.BrkName).TrimEnd('\0');
            readingsCtrl.Breaker = _brkName;
            ShowConnectionStatus();
        }

        /// <summary>
        /// Alarms are shown before the status here. The status gets null measurements, so no
        /// breaker-position check runs.
        /// </summary>
        public void ProcessAlarms(AlarmsRegs2 alarms)
        {
            DisplayAlarms(Conversion.ConvertRelayAlarms(alarms));
            DisplayStatusTU(Conversion.ConvertStatusTU(alarms, settingsCtrl.FrmRev, settingsCtrl.InSettings.SysSettings.ChangeSource != 0), null);
        }

        /// <summary>
        /// Measurements are converted twice: once for the position check inside DisplayStatusTU and
        /// once for display.
        /// </summary>
        public void ProcessReadings(ReadingsRegs2 readings)
        {
            DisplayStatusTU(Conversion.ConvertStatusTU(readings.Alarms, settingsCtrl.FrmRev, settingsCtrl.InSettings.SysSettings.ChangeSource != 0), Readings.ConvertMeasurements(readings, settingsCtrl.Multiplier, settingsCtrl.FrmRev));
            DisplayAlarms(Conversion.ConvertRelayAlarms(readings.Alarms));
            DisplayReadings(Readings.ConvertMeasurements(readings, settingsCtrl.Multiplier, settingsCtrl.FrmRev));
        }

        public void ProcessPowerDemand(PowerDemandRegs2 demand)
        {
            DisplayPowerDemand(Readings.ConvertPowerDemand(demand));
        }

        /// <summary>
        /// Uses the SysSettingsRegs2 stored by ProcessSysSettings, so that block must be processed
        /// first.
        /// </summary>
        public void ProcessDevSettings(DevSettingsRegs2 settings)
        {
            settingsCtrl.InSettings.DevSettings = settingsCtrl.ConvertSettings(settingsCtrl.SysSettingsRegs2, settings);
        }

        public void ProcessUserSettings(SysSettingsRegs2 sys, DevSettingsRegs2 dev)
        {
            settingsCtrl.SettingsSource = DATA_SOURCE.DATA_TRIP_UNIT;
            settingsCtrl.DisplaySettings(_brkName, settingsCtrl.ConvertSettings(sys, dev));
            _settingsFile = string.Empty;
            ShowConnectionStatus();
        }

        /// <summary>
        /// Flag bits: 16 VDM attached, 32 VDM powered, 8 GFType 2, 4 GFType 1. An attached, powered
        /// VDM with GFType 1 gives 52.
        /// </summary>
        public TripData ConvertTripData(int t, TripDataRegs2 td)
        {
            uint flags = (uint)((((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0) ? 16 : 0) |
                                (((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED) == 0) ? 32 : 0));
            flags |= (uint)((settingsCtrl.InSettings.DevSettings.GFType == 2) ? 8 : 0);
            flags |= (uint)((settingsCtrl.InSettings.DevSettings.GFType == 1) ? 4 : 0);
            SystemSettings sys_set = settingsCtrl.InSettings.SysSettings;
            return tripHistoryCtrl.FromModbus(t, td, flags, sys_set.CTRating, sys_set.CTSecondary, sys_set.CTNeutralSec, sys_set.Frequency, settingsCtrl.FrmRev);
        }
    }
}
