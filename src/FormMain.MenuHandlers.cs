/*
 * Handles the main form's menu, toolbar, tab and child-control events, turning each user action
 * into a dialog, a local file operation or a call on _presenter. Most file menu handlers follow
 * one pattern: set up the shared openFileDialog1 or saveFileDialog1, store the chosen path in a
 * per-data-type field such as _settingsFile or _tccFile, then call a load or save method that
 * either reads that field or takes it as an argument. Child forms and controls report back through
 * Command events carrying CmdEventArgs, whose Type selects a presenter call, an error display or a
 * settings-changed flag. Handlers that drive the connected unit through _presenter send exceptions
 * to IntfPortError, while local file and display handlers mostly use ShowError.
 */
using ELVOVIO.Properties;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// InfoPro-AC form.
    /// </summary>
    public partial class FormMain : Form
    {
        #region function
        /// <summary>
        /// Runs the firmware dialog. Under USB it must first pass the access check, and with no
        /// connection it connects first. Afterwards it drops data that was read before the upgrade
        /// and reconnects, or resumes polling if the user cancelled. While the dialog is open, its
        /// Command events reach FrmDownload_Command, which queues messages and reads responses
        /// through _presenter.
        /// </summary>
        private void UpgradeFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // ConnectionPoint is read once, so the dialog, the connect call and the
                // download-only test all use the same value.
                byte ConnectPt = ConnectionPoint;
                // && binds tighter than ||, so this reads DwnldOnly || ((ConnectPt is 35 or 22) &&
                // UnitType is NONE). With DwnldOnly false and ConnectPt 22, it is true only when
                // no unit type is known.
                bool dloadOnly = DwnldOnly || (ConnectPt == 35 || ConnectPt == 22) && UnitType == MODBUS.UNIT_TYPE.NONE;
                // Short-circuiting means CheckPIN is called only for a USB connection that is
                // neither download-only nor on connection point 22. Any connection type other than
                // USB or NONE skips the whole upgrade silently.
                if (((_presenter.Connection == CommIntf.CONNECTION.USB) && (dloadOnly || ConnectPt == 22 || CheckPIN())) || (_presenter.Connection == CommIntf.CONNECTION.NONE))
                {
                    DialogResult dlgRslt = DialogResult.OK;
                    // The form is kept in _frmFirmware only while it is open. The using block
                    // disposes it before the field is cleared below.
                    using (_frmFirmware = new FormFirmware(ConnectPt, dloadOnly))
                    {
                        // Attached before ShowDialog, so the dialog's first command already
                        // reaches FrmDownload_Command.
                        _frmFirmware.Command += new EventHandler(FrmDownload_Command);
                        StartUpdates(false, true);                                      // display reading, but do not request any data...
                        if (_presenter.Connection != CommIntf.CONNECTION.USB)
                        {
                            // Connects only when not already on USB. Whether this produced a USB
                            // connection is checked on the next line.
                            _presenter.GetConnected(ConnectPt);
                        }
                        if (_presenter.Connection == CommIntf.CONNECTION.USB)
                        {
                            dlgRslt = _frmFirmware.ShowDialog();
                        }
                        else
                        {
                            // Thrown inside the using block, so the form is disposed. The outer
                            // catch passes this message to IntfPortError, and no dialog is shown.
                            throw new Exception("InfoPro can not detect Trip Unit");
                        }
                    }
                    _frmFirmware = null;
                    // Any result other than Cancel, including OK, is treated as a finished
                    // upgrade. Data read before the upgrade is marked unavailable, and the unit is
                    // reconnected.
                    if (dlgRslt != DialogResult.Cancel)                                 // if not cancel...
                    {
                        if (settingsIntf != null)
                        {
                            settingsIntf.SettingsSource = DATA_SOURCE.DATA_NONE;        // Settings not available any more...
                        }
                        // The chained assignment sets both the trip history and waveform sources
                        // to DATA_NONE.
                        tripHistoryCtrl.TripHistorySource = waveformsCtrl.WaveformsSource = DATA_SOURCE.DATA_NONE;
                        ShowConnectionStatus();
                        // A separate try lets a failed reconnect be reported through IntfPortError
                        // after the data sources have already been reset.
                        try
                        {
                            // In download-only mode no reconnect is made, and the status is simply
                            // refreshed.
                            if (!dloadOnly)
                            {
                                _presenter.GetConnected(CommIntf.CONNECTION.USB);
                            }
                            ShowConnectionStatus();
                        }
                        catch (Exception exc)
                        {
                            IntfPortError(exc);
                        }
                    }
                    else if ((_presenter.Connection == CommIntf.CONNECTION.USB) && (dloadOnly == false))
                    {
                        StartUpdates(true, true);
                    }
                }
            }
            catch (Exception exc)
            {
                IntfPortError(exc);
            }
        } // UpgradeFirmwareToolStripMenuItem_Click...

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FrmRev?.ToString() passes null when FrmRev is null. The other revision and serial
            // fields are passed as they stand.
            AboutBox aboutBox = new AboutBox(UnitType, _serialNumberTU, _serialNumberLD, FrmRev?.ToString(), _frmRevLD, _frmRevQTIM, _frmRevBleDongle, _frmRevNWBleChip, _frmRevQTD2, _frmRevQTD2BleChip);
            aboutBox.ShowDialog();
        }

        private void ContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the help file set on helpProvider1 as its HelpNamespace.
            Help.ShowHelp(this, helpProvider1.HelpNamespace);
        }

        /// <summary>
        /// Lets the user pick an image, copies it into a per-user application data folder and
        /// records only its file name in the LogoFile setting.
        /// </summary>
        private void LoadLogoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string separator = string.Empty, imageFilter = string.Empty;
            // Builds one filter entry per installed GDI+ image encoder, then appends a catch-all
            // entry.
            foreach (ImageCodecInfo info in ImageCodecInfo.GetImageEncoders())
            {
                // Drops the first eight characters of the codec name, swaps "Codec" for "Files"
                // and trims the surrounding spaces.
                string codecName = info.CodecName.Substring(8).Replace("Codec", "Files").Trim();
                // Each entry has the shape "Name (ext)|ext". For example, "PNG Files" with "*.PNG"
                // gives "PNG Files (*.PNG)|*.PNG". The separator is empty only before the first
                // entry, so the filter never starts with "|".
                imageFilter = String.Format("{0}{1}{2} ({3})|{3}", imageFilter, separator, codecName, info.FilenameExtension);
                separator = "|";
            }
            openFileDialog1.Filter = String.Format("{0}{1}{2} ({3})|{3}", imageFilter, separator, "All Files", "*.*");
            openFileDialog1.DefaultExt = ".PNG";
            openFileDialog1.FileName = "";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                try
                {
                    // Decoding the file first means a file that is not a readable image throws
                    // here. The catch then reports it, and nothing is copied or saved.
                    Bitmap LogoBitmap = new Bitmap(Image.FromFile(openFileDialog1.FileName));
                    string localFolder = "";
                    localFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CommonStrings.MANUFACTURER, "InfoPro");
                    // CreateDirectory does nothing if the folder already exists, so repeated loads
                    // are fine.
                    Directory.CreateDirectory(localFolder);
                    // Overwrite is true, so a logo with the same file name replaces the earlier
                    // copy, even one chosen from a different folder.
                    File.Copy(openFileDialog1.FileName, Path.Combine(localFolder, Path.GetFileName(openFileDialog1.FileName)), true);
                    // Only the bare file name is stored. The image itself exists only as the copy
                    // in localFolder.
                    Properties.Settings.Default["LogoFile"] = Path.GetFileName(openFileDialog1.FileName);
                    Properties.Settings.Default.Save();
                    ShowConnectionStatus();
                }
                catch (Exception exc)
                {
                    ShowError("Loading logo: " + exc.Message);
                }
            }
        } // LoadLogoToolStripMenuItem_Click...

        /// <summary>
        /// Asks for confirmation, then clears the LogoFile setting. The copied image file is left
        /// in the local folder.
        /// </summary>
        private void RemoveLogoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string q = "Remove user logo from printed reports?";
            if (DialogResult.Yes == MessageBox.Show(this, q, "InfoPro-AC", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                Properties.Settings.Default["LogoFile"] = String.Empty;
                Properties.Settings.Default.Save();
                ShowConnectionStatus();
            }
        }

        /// <summary>
        /// Saves a capture from GetScreen as a PNG to a user-chosen path.
        /// </summary>
        private void SaveScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                saveFileDialog1.DefaultExt = "png";
                saveFileDialog1.OverwritePrompt = true;
                saveFileDialog1.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";
                if (DialogResult.OK == saveFileDialog1.ShowDialog())
                {
                    // Refresh repaints the form synchronously, so the capture is taken after the
                    // area under the closed save dialog has been redrawn.
                    this.Refresh();
                    Image image = GetScreen();
                    image.Save(saveFileDialog1.FileName, ImageFormat.Png);
                }
            }
            catch (Exception exc)
            {
                ShowError(exc);
            }
        }

        /// <summary>
        /// Shows the timing dialog pre-filled from the saved settings and applies the new values
        /// through SetTiming only on OK.
        /// </summary>
        private void TimingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ushort scanPeriod = (ushort)((ushort)Properties.Settings.Default["ScanPeriod"] * 1000);
                // ResponseTimeout is a decimal number of seconds. The ushort cast keeps whole
                // milliseconds, so 1.2345 becomes 1234 and is passed back as 1.234.
                ushort respTimeout = (ushort)((decimal)Properties.Settings.Default["ResponseTimeout"] * 1000);
                ushort rtsPerReq = (ushort)Properties.Settings.Default["RetriesPerRequest"];
                using (FormTiming frm = new FormTiming((ushort)(scanPeriod / 1000), (decimal)respTimeout / 1000, rtsPerReq))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        SetTiming(frm.ScanPeriod, frm.ResponseTimeout, frm.RetriesPerRequest);
                    }
                }
            }
            catch (Exception exc)
            {
                ShowError(exc);
            }
        }

        private void TrendsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTrends();
        }

        /// <summary>
        /// The command-line argument count picks the flow. GetCommandLineArgs includes the
        /// executable path as element 0. When the count equals S1L_COMMAND_LINE_ARGS, only the
        /// choose-a-folder path is offered. Otherwise the user picks Desktop, Folder or Cancel.
        /// </summary>
        private void GetLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Environment.GetCommandLineArgs().Length == S1L_COMMAND_LINE_ARGS)
                {
                    string msgText = "Choose drive and folder to save Logs, Settings and Configurations.";
                    if (DialogResult.OK == MessageBox.Show(this, msgText, "InfoPro-AC", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                    {
                        SaveLogsToFolder();
                    }
                }
                else
                {
                    string msgBoxText = "Saving Logs, Settings, Waveforms, Trip History, TCC Tests, Breaker Tests and Trip Unit Tests." + Environment.NewLine + Environment.NewLine + "Select 'Desktop' to save to your Desktop. Select 'Folder' to choose drive and folder.";
                    FormMsgBox msgBox = new FormMsgBox("InfoPro-AC", msgBoxText, "Desktop", "Folder", "Cancel");
                    DialogResult ret = msgBox.ShowDialog();
                    // FormMsgBox returns Yes for its first button and No for its second. Any other
                    // result, such as Cancel, saves nothing.
                    if (ret == DialogResult.Yes)        // Desktop
                    {
                        SaveLogs(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                    }
                    if (ret == DialogResult.No)        // Folder
                    {
                        SaveLogsToFolder();
                    }
                }
            }
            catch (Exception exc)
            {
                ShowError(exc);
            }
        }

        /// <summary>
        /// _tabDescriptors holds one tuple per tab, and Item2 to Item5 are the Open, Save, Save As
        /// and Print handlers. A tab past the end of the array, or a null handler, leaves the
        /// button inert.
        /// </summary>
        private void ToolStripButtonOpen_Click(object sender, EventArgs e)
        {
            int idx = tabControl.SelectedIndex;
            // Short-circuiting keeps _tabDescriptors[idx] from being read when idx is past the
            // array.
            if ((idx < _tabDescriptors.Length) && (_tabDescriptors[idx].Item2 != null))
            {
                _tabDescriptors[idx].Item2(sender, e);
            }
        }

        private void ToolStripButtonSave_Click(object sender, EventArgs e)
        {
            int idx = tabControl.SelectedIndex;
            if ((idx < _tabDescriptors.Length) && (_tabDescriptors[idx].Item3 != null))
            {
                _tabDescriptors[idx].Item3(sender, e);
            }
        }

        private void ToolStripButtonSaveAs_Click(object sender, EventArgs e)
        {
            int idx = tabControl.SelectedIndex;
            if ((idx < _tabDescriptors.Length) && (_tabDescriptors[idx].Item4 != null))
            {
                _tabDescriptors[idx].Item4(sender, e);
            }
        }

        private void ToolStripButtonPrint_Click(object sender, EventArgs e)
        {
            int idx = tabControl.SelectedIndex;
            if ((idx < _tabDescriptors.Length) && (_tabDescriptors[idx].Item5 != null))
            {
                _tabDescriptors[idx].Item5(sender, e);
            }
        }

        /// <summary>
        /// Reads a settings XML file into _settingsFile and loads it. If local settings have
        /// unsaved changes, the user must confirm first. The warning box is shown only when
        /// _settingsChanged is true.
        /// </summary>
        private void OpenSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_settingsChanged || (DialogResult.Yes == MessageBox.Show("Settings changed locally!\r\nContinue opening file?", "InfoPro-AC", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)))
            {
                openFileDialog1.DefaultExt = "xml";
                openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                openFileDialog1.FileName = "";
                if (DialogResult.OK == openFileDialog1.ShowDialog())
                {
                    // The path is stored before OpenSettings runs, and a later plain Save writes
                    // back to this same file.
                    _settingsFile = openFileDialog1.FileName;
                    OpenSettings();
                    // UpdateFileMenu runs after loading, so the File menu reflects the newly
                    // opened data.
                    UpdateFileMenu();
                }
            }
        }

        /// <summary>
        /// Saves to the path from the last Open or Save As. What happens with an empty path is left
        /// to SaveSettings.
        /// </summary>
        private void SaveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveSettings(_settingsFile);
        }

        private void SaveSettingsAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = "xml";
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                // The new path becomes the current one, so later plain Saves go to this file too.
                _settingsFile = saveFileDialog1.FileName;
                SaveSettings(_settingsFile);
            }
        }

        private void OpenTripHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.DefaultExt = "cff";
            openFileDialog1.Filter = "COMTRADE files (*.cff)|*.cff|All files (*.*)|*.*";
            openFileDialog1.FileName = "";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                // ParseTripHist reads _tripHistFile, so the field must be set first.
                _tripHistFile = openFileDialog1.FileName;
                ParseTripHist();
                UpdateFileMenu();
            }
        }

        private void SaveTripHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTripHistory(_tripHistFile);
        }

        private void SaveTripHistoryAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = "cff";
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.Filter = "COMTRADE files (*.cff)|*.cff|All files (*.*)|*.*";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                _tripHistFile = saveFileDialog1.FileName;
                SaveTripHistory(_tripHistFile);
            }
        }

        private void OpenWaveformsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.DefaultExt = "cff";
            openFileDialog1.Filter = "COMTRADE files (*.cff)|*.cff|All files (*.*)|*.*";
            openFileDialog1.FileName = "";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                _waveformFile = openFileDialog1.FileName;
                ParseWaveforms();
                UpdateFileMenu();
            }
        }

        /// <summary>
        /// SaveWaveforms takes no path and reads _waveformFile itself, which is why Save As sets
        /// the field before calling it.
        /// </summary>
        private void SaveWaveformsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveWaveforms();
        }

        private void SaveWaveformsAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = "cff";
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.Filter = "COMTRADE files (*.cff)|*.cff|All files (*.*)|*.*";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                _waveformFile = saveFileDialog1.FileName;
                SaveWaveforms();
            }
        }

        private void OpenTrendsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.DefaultExt = "csv";
            // Offers CSV and binary filters, and OpenTrends reads whichever file is chosen through
            // _trendsFile.
            openFileDialog1.Filter = "CSV files (*.csv)|*.csv|Binary Files (*.bin)|*.bin|All files (*.*)|*.*";
            openFileDialog1.FileName = "";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                _trendsFile = openFileDialog1.FileName;
                OpenTrends();
            }
        }

        private void SaveTrendsAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = "csv";
            // Unlike the other Save As handlers, trends turn off the overwrite prompt, so picking
            // an existing file gives no warning from this dialog.
            saveFileDialog1.OverwritePrompt = false;
            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|Binary Files (*.bin)|*.bin|All files (*.*)|*.*";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                _trendsFile = saveFileDialog1.FileName;
                SaveTrends();
            }
        }

        private void OpenTCCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.DefaultExt = "xml";
            openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            openFileDialog1.FileName = "";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                // OpenTCC takes no argument and reads _tccFile.
                _tccFile = openFileDialog1.FileName;
                OpenTCC();
            }
        }

        private void SaveTCCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses _tccFile, which TccCtrl_Command empties whenever the curves are replotted from
            // settings.
            SaveTCC();
        }

        private void SaveTCCAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = "xml";
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                _tccFile = saveFileDialog1.FileName;
                SaveTCC();
            }
        }

        private void OpenTestsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.DefaultExt = "csv";
            openFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog1.FileName = "";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                // The breaker tests file path is kept separate from _testsTripUnitFile, so each
                // test type has its own current file.
                _testsBreakerFile = openFileDialog1.FileName;
                OpenBreakerTests();
            }
        }

        private void SaveTestsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveBreakerTests();
        }

        private void SaveTestsAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = "csv";
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                _testsBreakerFile = saveFileDialog1.FileName;
                SaveBreakerTests();
            }
        }

        private void OpenTripUnitTestsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.DefaultExt = "csv";
            openFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog1.FileName = "";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                _testsTripUnitFile = openFileDialog1.FileName;
                OpenTripUnitTests();
            }
        }

        private void SaveTripUnitTestsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTripUnitTests();
        }

        private void SaveTripUnitTestsAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = "csv";
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                _testsTripUnitFile = saveFileDialog1.FileName;
                SaveTripUnitTests();
            }
        }

        /// <summary>
        /// Gated by CheckPIN, then by a Yes/No prompt whose text depends on firmware revision:
        /// DECOMMISSION_QUESTION when FrmRev is at least Settings.REL_2_VERSION, else
        /// FRAM_QUESTION. Button2 (No) is the default, so pressing Enter does not confirm. The
        /// first log entry is written before the PIN check, so it appears even when the check
        /// fails.
        /// </summary>
        private void ResetToFactoryDefaultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log("Decommission Trip Unit...");
                if (CheckPIN())
                {
                    DialogResult result = MessageBox.Show(FrmRev >= Settings.REL_2_VERSION ? DECOMMISSION_QUESTION : FRAM_QUESTION, "InfoPro-AC",
                                                          MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    _logWriter.log($"Decommission Trip Unit Answer: {result}");
                    if (result == DialogResult.Yes)
                    {
                        // The progress text is set before the presenter call, so it is in place
                        // while the reset request runs.
                        _frmProgress.SetMsgText(("Decommissioning Trip Unit ..."), false);
                        _presenter.ResetToFactoryDefaults();
                    }
                }
            }
            catch (Exception exc)
            {
                IntfPortError(exc);
            }
        }

        /// <summary>
        /// Asks for OK/Cancel first, and logs and calls the presenter only after OK.
        /// </summary>
        private void ToolStripMenuItemResetBreakerOperationsCounter_Click(object sender, EventArgs e)
        {
            try
            {
                string q = "Breaker counter will be reset to 0!";
                if (DialogResult.OK == MessageBox.Show(q, "InfoPro-AC", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                {
                    _logWriter.log("Reseting Breaker Operations Counter...");
                    _presenter.ResetBreakerOperationsCounter();
                }
            }
            catch (Exception exc)
            {
                IntfPortError(exc);
            }
        }

        /// <summary>
        /// Opens the breaker control dialog with values from the current device and system
        /// settings. While it is open, its commands go to BrkCtrl_Command through the _brkCtrl
        /// field.
        /// </summary>
        private void ControlBreakerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _logWriter.log("Control Breaker...");
                DeviceSettings devSettings = settingsIntf.InSettings.DevSettings;
                // ELVOVIO_II and ELVOVIO_GF pass the LD serial number and all other types pass the
                // TU serial number. The RS-485 address is passed only for USB or network Modbus
                // connections, otherwise 0.
                using (_brkCtrl = new FormBrkCtrl(_dynamics, settingsIntf.InSettings.SysSettings.CTRating,
                                                  devSettings.ProgRelay, settingsIntf.InSettings.SysSettings.BkrPosCntType, devSettings.SBThreshold,
                                                  UnitType == MODBUS.UNIT_TYPE.ELVOVIO_II || UnitType == MODBUS.UNIT_TYPE.ELVOVIO_GF ? _serialNumberLD : _serialNumberTU,
                                                  _presenter.Connection == CommIntf.CONNECTION.USB_MODBUS || _presenter.Connection == CommIntf.CONNECTION.NET_MODBUS ? settingsIntf.ModbusConfig.RS485Addr : (byte)0,
                                                  devSettings.ForcedTripEn, devSettings.ModbusQTEnabled, devSettings.ShuntCloseEnabled, FrmRev))
                {
                    _brkCtrl.Command += new EventHandler(BrkCtrl_Command);
                    _brkCtrl.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                IntfPortError(exc);
            }
        }

        private void SetBreakerNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The text box starts with the current _brkName, and the name is sent to the
                // presenter only on OK.
                using (FormTextBox frm = new FormTextBox("Enter Breaker Name", _brkName, false))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        _presenter.SetBreakerName(frm.GetText());
                    }
                }
            }
            catch (Exception exc)
            {
                IntfPortError(exc);
            }
        }

        /// <summary>
        /// Edits the presenter's service info and sends it back only if the scheduled service date
        /// passes the check below.
        /// </summary>
        private void ToolStripMenuItemSetServiceInfo_Click(object sender, EventArgs e)
        {
            try
            {
                using (FormServiceInfo frm = new FormServiceInfo(_presenter.SrvInfo))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ServiceInfo srvInfo = frm.GetServiceInfo();
                        // ServiceDate.Year holds an offset from 2000, so a stored Year n means
                        // 2000 + n. Year 0 means no date is set and skips the check. Any other
                        // date must be later than now, or it is rejected. An impossible month or
                        // day makes the DateTime constructor throw, and that exception goes to
                        // IntfPortError.
                        if ((srvInfo.ServiceDate.Year != 0) && (new DateTime(srvInfo.ServiceDate.Year + 2000, srvInfo.ServiceDate.Month, srvInfo.ServiceDate.Day) <= DateTime.Now))
                        {
                            ShowError("Invalid Scheduled Service Date!");
                        }
                        else
                        {
                            _presenter.SetServiceInfo(srvInfo);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                IntfPortError(exc);
            }
        }

        /// <summary>
        /// Lists the presenter's BLE units with the current selection marked, and connects to the
        /// chosen unit on OK. Scan requests from the dialog reach BleCtrl_Command while it is open.
        /// </summary>
        private void ToolStripMenuItemBluetooth_Click(object sender, EventArgs e)
        {
            try
            {
                using (_frmBle = new FormBluetooth(_presenter.BleUnits, _presenter.SelectedBleUnit))
                {
                    _frmBle.Command += new EventHandler(BleCtrl_Command);
                    if (_frmBle.ShowDialog() == DialogResult.OK)
                    {
                        BleUnit unit = _frmBle.GetSelectedUnit();
                        // BitConverter.ToString writes hyphen-separated hex pairs. Replacing the
                        // hyphens gives colon form, so bytes 0x01, 0xAB log as "01:AB".
                        _logWriter.log(string.Format("Connecting to BLE: {0}", BitConverter.ToString(unit.MAC).Replace("-", ":")));
                        _presenter.BleConnect(unit.MAC);
                    }
                }
                // Cleared after the using block has disposed the form, so the field does not point
                // at a closed dialog.
                _frmBle = null;
            }
            catch (Exception exc)
            {
                IntfPortError(exc);
            }
        }
        #endregion

        /***************************************************************
         * Command event handlers...
         ***************************************************************/
        #region event handlers
        private void TripHistoryCtrl_Command(object sender, EventArgs e)
        {
            // Only SEND_MSG and ERROR are handled here. For SEND_MSG, Cmd must hold an ElvoVioMsg,
            // or the cast throws.
            CmdEventArgs args = (CmdEventArgs)e;
            if (args.Type == COMMAND_TYPE.CMD_TYPE_SEND_MSG)
            {
                ElvoVioMsg msg = (ElvoVioMsg)args.Cmd;
                // Of the sent messages, only header type CLR_TRIP_HIST is acted on here. Other
                // types are ignored.
                if (msg.Hdr.Type == MsgCode.CLR_TRIP_HIST)
                {
                    _presenter.ClearTripHistory();
                }
            }
            else if (args.Type == COMMAND_TYPE.CMD_TYPE_ERROR)
            {
                ShowError(args.Cmd);
            }
        }

        private void ReadingsCtrl_Command(object sender, EventArgs e)
        {
            // No ERROR branch exists here, so error commands from the readings control are
            // ignored.
            CmdEventArgs args = (CmdEventArgs)e;
            if (args.Type == COMMAND_TYPE.CMD_TYPE_SEND_MSG)
            {
                ElvoVioMsg msg = (ElvoVioMsg)args.Cmd;
                // Types RESET_ENERGY, CLR_EVENTS and SET_POWER_DEMAND map to presenter calls, and
                // any other type is dropped silently.
                if (msg.Hdr.Type == MsgCode.RESET_ENERGY)
                {
                    _presenter.ClearEnergy();
                }
                else if (msg.Hdr.Type == MsgCode.CLR_EVENTS)
                {
                    _presenter.ClearAlarms();
                }
                else if (msg.Hdr.Type == MsgCode.SET_POWER_DEMAND)
                {
                    _presenter.ResetPowerDemand();
                }
            }
        }

        /// <summary>
        /// A sample request asks for waveforms through GetWaveforms, and errors are shown. Other
        /// command types are ignored.
        /// </summary>
        private void WaveformsCtrl_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            if (args.Type == COMMAND_TYPE.CMD_TYPE_SMP_REQ)
            {
                GetWaveforms();
            }
            else if (args.Type == COMMAND_TYPE.CMD_TYPE_ERROR)
            {
                ShowError(args.Cmd);
            }
        }

        /// <summary>
        /// For CMD_TYPE_SETTINGS, Cmd carries a bool changed flag. For the error and message-box
        /// types, Cmd is passed on as it stands. Other types are ignored.
        /// </summary>
        private void SettingsCtrl_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            switch (args.Type)
            {
                case COMMAND_TYPE.CMD_TYPE_SETTINGS:
                    IndicateSettingsChanged((bool)args.Cmd);
                    break;
                case COMMAND_TYPE.CMD_TYPE_ERROR:
                    ShowError(args.Cmd);
                    break;
                case COMMAND_TYPE.CMD_TYPE_ERR_INT:
                    InternalError(args.Cmd);
                    break;
                case COMMAND_TYPE.CMD_TYPE_MSG_BOX:
                    ShowMessageBox(args.Cmd);
                    break;
            }
        }

        /// <summary>
        /// Replots the TCC curves from the current settings whenever the settings control signals a
        /// change, but only if settings are available.
        /// </summary>
        private void TccCtrl_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            if (args.Type == COMMAND_TYPE.CMD_TYPE_SETTINGS)
            {
                if (settingsIntf.SettingsAvailable)
                {
                    // The plot is titled with the settings file's Source when settings came from a
                    // file, and with the breaker name otherwise.
                    tccCtrl.Plot(settingsIntf.SettingsSource == DATA_SOURCE.DATA_FILE ? settingsIntf.Source : _brkName,
                                 UnitType,
                                 settingsIntf.Pers,
                                 settingsIntf.DispSettings.SysSettings,
                                 settingsIntf.CollectSettings());
                    // After a replot from settings, _tccFile is emptied, so a later plain Save has
                    // no path from an earlier Open or Save As.
                    _tccFile = string.Empty;
                }
            }
            else if (args.Type == COMMAND_TYPE.CMD_TYPE_ERROR)
            {
                ShowError(args.Cmd);
            }
        }

        private void TestsCtrl_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            if (args.Type == COMMAND_TYPE.CMD_TYPE_ERROR)
            {
                ShowError(args.Cmd);
            }
        }

        /// <summary>
        /// Handles the union of the readings, settings and trip history cases. Errors, internal
        /// errors and the settings flag are handled as in SettingsCtrl_Command, and three message
        /// types map to presenter clear calls. SET_POWER_DEMAND is not handled here, unlike
        /// ReadingsCtrl_Command.
        /// </summary>
        private void ElvovioCtrl_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            if (args.Type == COMMAND_TYPE.CMD_TYPE_ERROR)
            {
                ShowError(args.Cmd);
            }
            else if (args.Type == COMMAND_TYPE.CMD_TYPE_ERR_INT)
            {
                InternalError(args.Cmd);
            }
            else if (args.Type == COMMAND_TYPE.CMD_TYPE_SETTINGS)
            {
                IndicateSettingsChanged((bool)args.Cmd);
            }
            else if (args.Type == COMMAND_TYPE.CMD_TYPE_SEND_MSG)
            {
                ElvoVioMsg msg = (ElvoVioMsg)args.Cmd;
                if (msg.Hdr.Type == MsgCode.RESET_ENERGY)
                {
                    _presenter.ClearEnergy();
                }
                else if (msg.Hdr.Type == MsgCode.CLR_EVENTS)
                {
                    _presenter.ClearAlarms();
                }
                else if (msg.Hdr.Type == MsgCode.CLR_TRIP_HIST)
                {
                    _presenter.ClearTripHistory();
                }
            }
        } // ElvovioCtrl_Command...

        private void AcproupCtrl_Command(object sender, EventArgs e)
        {
            // Same handling as ElvovioCtrl_Command, including clearing trip history for type 38.
            ElvovioCtrl_Command(sender, e);
        }

        /// <summary>
        /// A READ_MSG command reloads the trends for the current BreakerName, using the file name
        /// that Trends.TrendName derives from it.
        /// </summary>
        private void TrendsCtrl_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            if (args.Type == COMMAND_TYPE.CMD_TYPE_READ_MSG)
            {
                trendsCtrl.ReloadTrends(Trends.TrendName(BreakerName), BreakerName);
            }
            else if (args.Type == COMMAND_TYPE.CMD_TYPE_ERROR)
            {
                ShowError(args.Cmd);
            }
        }

        /// <summary>
        /// A Modbus test command queues the presenter's test requests, and errors are shown.
        /// </summary>
        private void ModbusTest_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            if (args.Type == COMMAND_TYPE.CMD_TYPE_MODBUS_TEST)
            {
                _presenter.QueueModbusTestReqs();
            }
            else if (args.Type == COMMAND_TYPE.CMD_TYPE_ERROR)
            {
                ShowError(args.Cmd);
            }
        }

        /// <summary>
        /// Bridges the firmware dialog to the presenter while an upgrade runs.
        /// </summary>
        private void FrmDownload_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            switch (args.Type)
            {
                case COMMAND_TYPE.CMD_TYPE_SEND_MSG:
                    _presenter.QueueMsg((ElvoVioMsg)args.Cmd);
                    break;
                case COMMAND_TYPE.CMD_TYPE_READ_MSG:
                    // The response is written back into args.Cmd. The firmware form reads it from
                    // the same args object after raising the event, so the event args act as a
                    // return channel. The bool in Cmd is passed to ReadResponse as its argument.
                    args.Cmd = _presenter.ReadResponse((bool)args.Cmd);
                    break;
                case COMMAND_TYPE.CMD_TYPE_SET_BAUD_RATE:
                    _presenter.SetBaudRate((uint)args.Cmd);
                    break;
                case COMMAND_TYPE.CMD_TYPE_SET_PORT_ASYNC:
                    _presenter.SetPortAsync((bool)args.Cmd);
                    break;
                case COMMAND_TYPE.CMD_TYPE_SAVE_SETTS_TH:
                    // This tests the DwnldOnly field, not the local dloadOnly from
                    // UpgradeFirmwareToolStripMenuItem_Click. A connection-point-only download
                    // therefore still reads settings and trip history here.
                    if (!DwnldOnly)
                    {
                        GetSettings();
                        GetTripHistory();
                    }
                    else
                    {
                        // In download-only mode nothing is read, and the Upgrading flag is set
                        // instead.
                        Upgrading = true;
                    }
                    break;
                case COMMAND_TYPE.CMD_TYPE_ERROR:
                    IntfPortError(args.Cmd);
                    break;
            }
        } // FrmDownload_Command...

        private void BrkCtrl_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            switch (args.Type)
            {
                case COMMAND_TYPE.CMD_TYPE_TRIP_CLOSE_BRK:
                    // The trip or close request is passed as a byte in Cmd.
                    _presenter.TripCloseBrk((byte)args.Cmd);
                    break;
                case COMMAND_TYPE.CMD_TYPE_SEND_MSG:
                    // On this form, SEND_MSG carries a ushort value for SetQT, not an ElvoVioMsg as
                    // in the other handlers.
                    _presenter.SetQT((ushort)args.Cmd);
                    break;
                case COMMAND_TYPE.CMD_TYPE_ERROR:
                    IntfPortError(args.Cmd);
                    break;
            }
        }

        /// <summary>
        /// Any SEND_MSG from the Bluetooth dialog starts a new BLE scan, and other command types
        /// are ignored.
        /// </summary>
        private void BleCtrl_Command(object sender, EventArgs e)
        {
            CmdEventArgs args = (CmdEventArgs)e;
            if (args.Type == COMMAND_TYPE.CMD_TYPE_SEND_MSG)
            {
                _presenter.BleScan();
            }
        }
        #endregion

        #region tabs
        private void TabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // A null TabPage also cancels the selection.
            e.Cancel = !((e.TabPage != null) && e.TabPage.Enabled);             // a tab is selectable only if the corresponding page is enabled...
        }

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedIndex < 0) return;   // no page: Mono raises this while the last page is removed
            CheckViewMenuItem(tabControl.SelectedIndex);
            ShowConnectionStatus();
        }

        private void TabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Looks up the clicked item's position in _viewMenuItems and selects the tab at that
            // index, so the view menu items must be listed in the same order as the tabs.
            tabControl.SelectTab(Array.IndexOf(_viewMenuItems, sender));
        }
        #endregion

        #region View Menu
        private void PhaseColorsUSAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each color scheme's index is its MergeIndex minus the USA item's MergeIndex, so USA
            // is always 0. For example, if USA has 10 and Canada has 11, Canada passes 1.
            CheckColorsMenuItem(phaseColorsUSAToolStripMenuItem.MergeIndex - phaseColorsUSAToolStripMenuItem.MergeIndex, DisplayConv.COLORS_US, COLOR_NAME_USA);
        }

        private void PhaseColorsCanadaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckColorsMenuItem(phaseColorsCanadaToolStripMenuItem.MergeIndex - phaseColorsUSAToolStripMenuItem.MergeIndex, DisplayConv.COLORS_CA, COLOR_NAME_CA);
        }

        private void PhaseColorsEUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckColorsMenuItem(phaseColorsEUToolStripMenuItem.MergeIndex - phaseColorsUSAToolStripMenuItem.MergeIndex, DisplayConv.COLORS_EU, COLOR_NAME_EU);
        }
        #endregion

        #region printing
        private void PrintSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Settings are printed with false as the second argument.
            Print(PRINT_SETTINGS, false);
        }

        private void PrintTripHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The second argument is true only when the trip history tab is the selected tab.
            Print(PRINT_TRIP_HIST, tabControl.SelectedTab == tabTripHistory);                 // show dialog when printing Tripping History...
        }
        #endregion
    }
}
