/*
 * Main window of the desktop tool. On load it scales fonts and tool-strip icons by a zoom ratio
 * taken from FindFont, sizes the status bar, applies the saved phase-color scheme and fills the
 * trip-unit combo box. On first show it reads the command line, picks either a Modbus-over-network
 * target or a default USB unit, builds a Model through InitModel and hands it, with this form, to
 * a new Presenter, which then connects. ReconfigureUnit binds the settings, readings and
 * trip-history interfaces for the current unit type before tabs are configured. The public error
 * methods hide the progress form and pass their message to ShowMessageBox, which logs it and shows
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace ELVOVIO
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Expected length of the array from Environment.GetCommandLineArgs for a hosted launch;
        /// that array counts the executable path at index 0. FormMainShown compares against it.
        /// </summary>
        private const int S1L_COMMAND_LINE_ARGS = 5;
        /// <summary>
        /// Static so the static UnitType property can reach it. It stays null until SetPresenter or
        /// FormMainShown assigns it, and several members test it for null before use.
        /// </summary>
        private static Presenter _presenter = null;

        private string _settingsFile = "";
        private string _tripHistFile = "";
        private string _waveformFile = "";
        private string _trendsFile = "";
        private string _tccFile = "";
        private string _testsBreakerFile = "";
        private string _testsTripUnitFile = "";
        private bool _licensed = true;

        /// <summary>
        /// These three start null and are bound by SetInterfaces from UnitType. For an ELVOVIO unit
        /// all three refer to the same control; for the other handled types they refer to three
        /// separate controls.
        /// </summary>
        private ISettings settingsIntf = null;
        private IReadings readingsIntf = null;
        private ITrips triphistIntf = null;
        /// <summary>
        /// Starts with its trip-unit status at StatusAlarm.ClearTypes, the same value InitDynamics
        /// resets it to.
        /// </summary>
        private Dynamics _dynamics = new Dynamics(StatusAlarm.ClearTypes);

        private bool _sysSettingsChanged = false;
        /// <summary>
        /// When true, FormMainClosing asks for confirmation before letting the window close.
        /// </summary>
        private bool _settingsChanged = false;

        /// <summary>
        /// Shared logger instance used for every diagnostic line this form writes.
        /// </summary>
        private LogWriter _logWriter = LogWriter.Instance;

        private FormProgress  _frmProgress  = null;
        private FormFirmware  _frmFirmware  = null;
        private FormMsgBox    _frmNoTripUnit = null;
        private FormModbusTest _modbusTest = null;
        private FormBrkCtrl _brkCtrl = null;
        private FormBluetooth _frmBle = null;

        private const  string COLOR_NAME_USA    = "PhaseColorsUSA";
        private const  string COLOR_NAME_CA     = "PhaseColorsCanada";
        private const  string COLOR_NAME_EU     = "PhaseColorsEU";
        /// <summary>
        /// Key into Properties.Settings.Default; FormMainLoad reads the stored scheme under this
        /// key and passes it to SetPhaseColors.
        /// </summary>
        private const  string COLOR_TAG         = "PhaseColors";

        /// <summary>
        /// One entry per tab, pairing the page with the handlers that its Open, Save, Save As and
        /// Print commands invoke.
        /// </summary>
        private (TabPage page, EventHandler open, EventHandler save, EventHandler saveAs, EventHandler print)[] _tabDescriptors;
        private ToolStripMenuItem[] _viewMenuItems;

        private string _brkName = string.Empty;
        private string _frmRevLD = string.Empty;
        private string _frmRevQTIM = string.Empty;
        private string _frmRevBleDongle = string.Empty;
        private string _frmRevNWBleChip = string.Empty;
        private string _frmRevQTCtrl   = string.Empty;
        private string _frmRevQTD2     = string.Empty;
        private string _frmRevQTD2BleChip = string.Empty;
        private string _serialNumberTU = string.Empty;
        private string _serialNumberLD = string.Empty;
        private ushort _printPage;
        private const string PRINT_SETTINGS   = "Trip Unit Settings";
        private const string PRINT_TRIP_HIST = "Trip History";
        private const string APPLY_QUESTION =
            "When applying settings it is recommended that the breaker NOT be in service.\r\n\r\n" +
            "Pay close attention to the settings and do not change any settings in such a way that they would cause an undesirable operation of the Trip Unit.\r\n" +
            "Some settings may cause an immediate trip.\r\n\r\n" +
            "When you press the Yes button, the parameters on the GUI will override any settings on the Trip Unit.\r\n\r\n" +
            "Do you want to continue?";

        /// <summary>
        /// Differs from DECOMMISSION_QUESTION in that it also warns that trip history is erased,
        /// not only user settings.
        /// </summary>
        private const string FRAM_QUESTION =
            "The Trip Unit will be decommissioned and all user settings and trip history will be permanently erased.\r\n\r\n" +
            "The unit will be nonoperational until new settings are entered.\r\n\r\n" +
            "Do you want to continue?";

        private const string DECOMMISSION_QUESTION =
            "The Trip Unit will be decommissioned and all user settings will be permanently erased.\r\n\r\n" +
            "The unit will be nonoperational until new settings are entered.\r\n\r\n" +
            "Do you want to continue?";

        /// ////////////////////////////////////////////////////////////////////
        /// CONTROLS
        /// ////////////////////////////////////////////////////////////////////
        private IContainer components;
        private MenuStrip menuStrip1;
        private TabPage tabEmpty;
        private TabPage tabELVOVIO;
        private TabPage tabReadings;
        private TabPage tabWaveforms;
        private TabPage tabTripHistory;
        private TabPage tabSettings;
        private TabPage tabTrends;
        private TabPage tabTCC;
        private TabPage tabTests;
        private TabPage tabTestsTU;
        private ELVOVIO elvovioCtrl;
        private Readings readingsCtrl;
        private Waveforms waveformsCtrl;
        private TripHistory tripHistoryCtrl;
        private Settings settingsCtrl;
        private TCC tccCtrl;
        private Trends trendsCtrl;
        private BreakerTests testsCtrl;
        private TripUnitTests testsTripUnitCtrl;
        private ToolStripMenuItem deviceToolStripMenuItem;
        private ToolStripComboBox tripUnitToolStripComboBox;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem getSettingsToolStripMenuItem;
        private ToolStripMenuItem applySettingsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem contextToolStripMenuItem;
        private ToolStripMenuItem configureLogsToolStripMenuItem;
        private ToolStripMenuItem getLogsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem upgradeFirmwareToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelConnected;
        private ToolStripStatusLabel toolStripStatusLabelSettingsChanged;
        private ToolStripStatusLabel toolStripStatusLabelCommissioned;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator4;
        private HelpProvider helpProvider1;
        private ToolStrip toolStrip1;
        private ToolStripButton getSettingsToolStripButton;
        private ToolStripButton applySettingsToolStripButton;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton helpToolStripButton;
        private ToolStripSeparator toolStripSeparator5;
        private Label labelPreventAutosizeFromGoingTooFar;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripButton toolStripButtonOpen;
        private ToolStripButton toolStripButtonSave;
        private ToolStripButton toolStripButtonSaveAs;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripStatusLabel toolStripStatusLabelFile;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem setDateAndTimeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem modbusConfigToolStripMenuItem;
        private ToolStripMenuItem resetToFactoryDefaultsToolStripMenuItem;
        private TabControl tabControl;
        private ToolStripMenuItem viewStripMenuItem;
        private ToolStripMenuItem tab0ToolStripMenuItem;
        private ToolStripMenuItem tab1ToolStripMenuItem;
        private ToolStripMenuItem tab2ToolStripMenuItem;
        private ToolStripMenuItem tab3ToolStripMenuItem;
        private ToolStripMenuItem tab4ToolStripMenuItem;
        private ToolStripMenuItem tab5ToolStripMenuItem;
        private ToolStripMenuItem tab6ToolStripMenuItem;
        private ToolStripMenuItem tab7ToolStripMenuItem;
        private ToolStripMenuItem tab8ToolStripMenuItem;
        private ToolStripMenuItem tab9ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem phaseColorsUSAToolStripMenuItem;
        private ToolStripMenuItem phaseColorsCanadaToolStripMenuItem;
        private ToolStripMenuItem phaseColorsEUToolStripMenuItem;
        private ToolStripMenuItem setBreakerNameToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemSetServiceInfo;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem systemSettingsToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
        private ToolStripMenuItem networkToolStripMenuItem;
        private ToolStripMenuItem networkConnectToolStripMenuItem;
        private ToolStripMenuItem networkSetupToolStripMenuItem;
        private ToolStripMenuItem webSetupToolStripMenuItem;
        private ToolStripMenuItem userPasswordToolStripMenuItem;
        private ToolStripMenuItem restartNetworkAdapterToolStripMenuItem;
        private ToolStripMenuItem connectNetworkAdapterToolStripMenuItem;
        private ToolStripMenuItem disconnectNetworkAdapterToolStripMenuItem;
        private ToolStripMenuItem resetNetworkAdapterToolStripMenuItem;
        private ToolStripMenuItem configureQTLogsToolStripMenuItem;
        private ToolStripMenuItem getQTLogsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem controlBreakerToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem modbusCommunicationTestToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem timingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem loadLogoToolStripMenuItem;
        private ToolStripMenuItem removeLogoToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemResetBreakerOperationsCounter;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem saveScreenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem toolStripMenuItemBluetooth;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem trendsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorTrends;

        /// ////////////////////////////////////////////////////////////////////
        /// PROPERTIES
        /// ////////////////////////////////////////////////////////////////////
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Waveforms WaveformsCtrl => waveformsCtrl;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TripHistory TripHistoryCtrl => tripHistoryCtrl;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Trends TrendsCtrl => trendsCtrl;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ELVOVIO ElvoVioCtrl => elvovioCtrl;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormModbusTest ModbusTest => _modbusTest;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserSettings DispSettings
        {
            // The getter yields null while settingsIntf is still unbound, that is, before
            // SetInterfaces has run for a known unit type.
            get => settingsIntf?.DispSettings;
            set => settingsIntf.DispSettings = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserSettings InSettings
        {
            get => settingsIntf.InSettings;
            set => settingsIntf.InSettings = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DATA_SOURCE SettingsSource
        {
            // Falls back to DATA_DEFAULT while no settings interface is bound. In that state the
            // setter drops the value without storing it anywhere.
            get => settingsIntf == null ? DATA_SOURCE.DATA_DEFAULT : settingsIntf.SettingsSource;
            set
            {
                if (settingsIntf != null)
                    settingsIntf.SettingsSource = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string BreakerName
        {
            get => _brkName;
            // Chained assignment: the value is stored in _brkName and also pushed to the trends
            // and readings controls, so all three hold the same breaker name.
            set => trendsCtrl.Breaker = readingsCtrl.Breaker = _brkName = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ServiceInfo SrvInfo
        {
            get => settingsCtrl.SrvInfo;
            set => settingsCtrl.SrvInfo = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NetworkBasicConfig NetworkConfig
        {
            get => settingsIntf.NetworkBasicConfig;
            set => settingsIntf.NetworkBasicConfig = value;
        }

        public static MODBUS.UNIT_TYPE UnitType
        {
            // Reports NONE while there is no presenter. Writes made in that state are ignored.
            get => _presenter == null ? MODBUS.UNIT_TYPE.NONE : _presenter.UnitType;
            set
            {
                if (_presenter != null)
                    _presenter.UnitType  = value;
            }
        }

        /// <summary>
        /// Clamped to at least 1.0, so a font smaller than the form's own never shrinks the UI. For
        /// example, a _zoom of 0.8 gives 1.0, while 1.25 stays 1.25.
        /// </summary>
        public static float ZoomFactor => _zoom > 1.0f ? _zoom : 1.0f;

        /// <summary>
        /// Write-only. ReconfigureUnit passes this value to ParseSettings when it has to build
        /// default settings.
        /// </summary>
        public string SerialNumberTU { set => _serialNumberTU = value; }
        public string SerialNumberLD { set => _serialNumberLD = value; }

        public string FrmRevLD { set => _frmRevLD = value; }

        public string FrmRevQTCtrl { set => _frmRevQTCtrl = value; }

        public string FrmRevQTDisp { set => _frmRevQTD2 = value; }

        public string FrmRevQTIM { set => _frmRevQTIM = value; }

        public string FrmRevBleDongle { set => _frmRevBleDongle = value; }

        public string FrmRevNWBleChip { set => _frmRevNWBleChip = value; }

        public string FrmRevQTD2BleChip { set => _frmRevQTD2BleChip = value; }

        public SwVer FrmRev => settingsIntf?.FrmRev;

        /// <summary>
        /// Yields 0 while no presenter exists.
        /// </summary>
        private byte ConnectionPoint => _presenter == null ? (byte)0 : _presenter.ConnectionPoint;

        /// <summary>
        /// Yields false while no presenter exists.
        /// </summary>
        private bool DwnldOnly => _presenter?.DwnldOnly ?? false;

        public QTD2Trends QTD2Trends
        {
            get => trendsCtrl.QTD2Trends;
            set => trendsCtrl.QTD2Trends = value;
        }

        [DefaultValue(null)]
        private bool Upgrading
        {
            // Reads the firmware form's flag only while that form exists and is not disposed;
            // otherwise it reports false. The setter uses the same guard, so writes made while the
            // form is absent are dropped.
            get => _frmFirmware?.IsDisposed == false ? _frmFirmware?.Upgrading ?? false : false;
            set { if (_frmFirmware?.IsDisposed == false) { _frmFirmware.Upgrading = value; } }
        }

        /// ////////////////////////////////////////////////////////////////////
        /// CTOR
        /// ////////////////////////////////////////////////////////////////////

        public FormMain()
        {
            // Registers SettingsCtrl_Command as the Ranges event handler once the designer
            // controls have been created.
            InitializeComponent();
            Ranges.SetEventHandler(SettingsCtrl_Command);
        }

        public void SetPresenter(Presenter presenter)
        {
            _presenter = presenter;
        }

        /// ////////////////////////////////////////////////////////////////////
        /// FORM EVENTS
        /// ////////////////////////////////////////////////////////////////////

        private void FormMainLoad(object sender, EventArgs e)
        {
            // FindFont returns the target font size. The zoom is that size divided by the form's
            // current size; for example, 12 divided by 9 gives about 1.33.
            var fSize = FindFont();

            _zoom = fSize / this.Font.Size;

            // Scaling runs only upward. Toolbar icons go to 32x32, the form font is set straight
            // to fSize, and the menu and status fonts are multiplied by ZoomFactor.
            if (ZoomFactor > 1.0)
            {
                toolStrip1.ImageScalingSize = new Size(32, 32);
                this.Font = new Font(this.Font.FontFamily, fSize, this.Font.Style);
                menuStrip1.Font = new Font(menuStrip1.Font.FontFamily, menuStrip1.Font.Size * ZoomFactor,
                    menuStrip1.Font.Style);
                statusStrip1.Font = new Font(statusStrip1.Font.FontFamily, statusStrip1.Font.Size * ZoomFactor,
                    statusStrip1.Font.Style);
            }

            // When the form is larger than the screen's working area in either direction,
            // scrolling is enabled and autosize is set to grow only.
            if ((Width > SystemInformation.WorkingArea.Width) ||
                (Height > SystemInformation.WorkingArea.Height))
            {
                AutoScroll = true;
                AutoSizeMode = AutoSizeMode.GrowOnly;
                this.AutoSize = true;
            }

            CenterToScreen();
            // Created once here. The error handlers reach it through a null-conditional call
            // because they can run while it is still null.
            _frmProgress = new FormProgress();

            // The toolbar Open, Save and Save As buttons start disabled.
            toolStripButtonOpen.Enabled = toolStripButtonSave.Enabled = toolStripButtonSaveAs.Enabled = false;

            SetStatusBar();

            // The stored setting is cast to string before it is applied as the phase-color scheme.
            SetPhaseColors((string)Properties.Settings.Default[COLOR_TAG]);

            // Fills the combo box with the P2 element of each TRIP_UNITS entry, in list order.
            tripUnitToolStripComboBox.Items.AddRange(Ranges.TRIP_UNITS.Select(u => u.P2).ToArray());

            DoubleBuffered = true;

            // The Network menu starts hidden and disabled, and the Trends menu item and its
            // separator start hidden.
            networkToolStripMenuItem.Visible = networkToolStripMenuItem.Enabled = false;

            toolStripSeparatorTrends.Visible = trendsToolStripMenuItem.Visible = false;
        }

        private void FormMainShown(object sender, EventArgs e)
        {
            // The executable path is at index 0, so the values from the host start at index 1.
            string[] args = System.Environment.GetCommandLineArgs();
            try
            {
                // Logs the version, machine name, arguments, screen size, window size and zoom as
                // diagnostics for the session.
                var version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                _logWriter.log($"InfoPro-AC Ver: {version}, Computer: {Environment.MachineName}");
                _logWriter.log("Args: " + string.Join(", ", args));
                _logWriter.log($"Screen: {SystemInformation.WorkingArea.Size}, App: {Size}, " +
                               $"Zoom: {ZoomFactor}, Font: {Font.Size}");

                // Invalidate followed by Update repaints the window at once, so it is drawn before
                // the connection setup that follows.
                Invalidate();
                Update();    

                // S1L should launch with 5 arguments
                CommIntf.CONNECTION connection = CommIntf.CONNECTION.USB;
                // Stays NONE on a hosted launch whose server:port is malformed. In that case no
                // presenter is created below.
                MODBUS.UNIT_TYPE    type       = MODBUS.UNIT_TYPE.NONE;
                // 502 is the standard Modbus TCP port. It is used when no valid port is given.
                System.UInt16    port       = 502;
                System.String    server     = "localhost";
                byte             modbusAddr = 0;

                char[] colonSep = { ':' };

                // GetCommandLineArgs puts the executable path at index 0, so five entries means
                // four arguments from the host: "server:port", Modbus address, unit type and one
                // more. Any other count is a standalone start, which always targets an ELVOVIO_II
                // over USB.
                if (args.Length != S1L_COMMAND_LINE_ARGS)
                {
                    type              = MODBUS.UNIT_TYPE.ELVOVIO_II;
                    helpProvider1.HelpNamespace = "InfoPro.chm";
                }
                else
                {
                    _logWriter.log(LogWriter.GetFilesVersions(".", "*.exe"));
                    this.TopMost = false;

                    string[] serverPort = args[1].Split(colonSep);
                    if (serverPort.Length == 2)  // server:port
                    {
                        server = serverPort[0];
                        port = Convert.ToUInt16(serverPort[1]);
                        modbusAddr = Convert.ToByte(args[2]);
                        // args[3] is converted to a byte and cast to UNIT_TYPE. args[4] is not
                        // read here.
                        type = (MODBUS.UNIT_TYPE)Convert.ToByte(args[3]);
                        connection = CommIntf.CONNECTION.NET_MODBUS;
                        _logWriter.log("Modbus Server: " + server + ", Port: " + port.ToString() +
                                       ", Modbus Address: " + args[2] + ", Unit: " + type.ToString());
                    }
                    else
                    {
                        _logWriter.log("Invalid Server / Port: " + args[1]);
                    }

                    // Each launch mode sets its own help file. ShowNoFTDI later opens whichever
                    // file is set here.
                    helpProvider1.HelpNamespace = "Smart1-Line.chm";
                }

                // A standalone start always has a type set here, so it always connects. A hosted
                // start with bad server:port input skips connecting.
                if (type != MODBUS.UNIT_TYPE.NONE)
                {
                    // InitModel picks the model class from the connection kind. The new presenter
                    // replaces any one already stored through SetPresenter.
                    _presenter = new Presenter(InitModel(connection), this);
                    _presenter.GetConnected(connection, string.Empty, server, port, modbusAddr, type);
                }

                // Runs whether or not a connection was attempted, so the status bar always
                // reflects the result.
                ShowConnectionStatus();
            }
            catch (System.Exception ex)
            {
                _logWriter.log($"InfoPro-AC Error: {ex.Message}");
            }
        }

        public void ReconfigureUnit(CommIntf.CONNECTION type)
        {
            // Interfaces are bound before tabs are configured, so the SysSettings check below
            // reads the control for the current UnitType. If that control has no system settings
            // yet, it parses them from an empty string together with the trip-unit serial number.
            SetInterfaces(UnitType);
            ConfigureTabs(UnitType, type);
            if (settingsIntf?.DispSettings.SysSettings == null)
                settingsIntf?.ParseSettings(string.Empty, _serialNumberTU);
            // Brings the View menu check marks into line with the currently selected tab.
            CheckViewMenuItem(tabControl.SelectedIndex);
        }

        private void FormMainClosing(object sender, FormClosingEventArgs e)
        {
            // Short-circuits: the prompt appears only when local settings changed. Answering No
            // takes the else branch and cancels the close.
            if (!_settingsChanged || MessageBox.Show(this, "Settings changed locally!\r\nContinue closing?",
                @"InfoPro-AC", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                byte? connPoint = _presenter?.ConnectionPoint;
                // The warning appears only when Disconnect returns false. With no presenter the
                // expression is null, which is not false, so nothing is shown.
                if (_presenter?.Disconnect() == false)
                {
                    // Connection points INTF_QTD_BLE and BREAKER_IQ_PID are exempt from the baud-rate warning.
                    if (connPoint != Settings.INTF_QTD_BLE && connPoint != MODBUS.ModbusConst.BREAKER_IQ_PID)
                    {
                        MessageBox.Show(this, "Trip Unit baud rate has not changed.\r\nReconnect USB cable before starting this application again.",
                            @"InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }                    
                _logWriter.log("InfoPro-AC Closing");
                _logWriter.log("---------------------");
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// ////////////////////////////////////////////////////////////////////
        /// UTILS
        /// ////////////////////////////////////////////////////////////////////

        private Model InitModel(CommIntf.CONNECTION type)
        {
            // USB and USB24 get ModelMsgs, NET_MODBUS and Modbus get ModelModbus, and any other
            // connection kind falls back to ModelMsgs.
            Model model = null;
            switch (type)
            {
                case CommIntf.CONNECTION.USB:
                case CommIntf.CONNECTION.USB24:
                    model = new ModelMsgs();
                    break;
                case CommIntf.CONNECTION.NET_MODBUS:
                case CommIntf.CONNECTION.Modbus:
                    model = new ModelModbus();
                    break;
                default:
                    model = new ModelMsgs();
                    break;
            }
            return model;
        }

        private void SetInterfaces(MODBUS.UNIT_TYPE unit)
        {
            // ELVOVIO serves settings, readings and trip history from the one elvovioCtrl. The other
            // listed types use three separate controls. NONE changes nothing.
            switch (unit)
            {
                case MODBUS.UNIT_TYPE.ELVOVIO:
                {
                    settingsIntf = elvovioCtrl;
                    readingsIntf = elvovioCtrl;
                    triphistIntf = elvovioCtrl;
                    break;
                }
                case MODBUS.UNIT_TYPE.ELVOVIO_II:
                case MODBUS.UNIT_TYPE.ELVOVIO_NW:
                case MODBUS.UNIT_TYPE.ELVOVIO_GF:
                {
                    settingsIntf = settingsCtrl;
                    readingsIntf = readingsCtrl;
                    triphistIntf = tripHistoryCtrl;
                    break;
                }
            }
        }

        private void SetStatusBar()
        {
            // Splits the strip width into a quarter for the first item and an eighth each for the
            // next two; an 800-pixel strip gives 200, 100 and 100. The strip needs at least three
            // items.
            statusStrip1.Items[0].Width = statusStrip1.Width / 4;
            statusStrip1.Items[1].Width = statusStrip1.Width / 8;
            statusStrip1.Items[2].Width = statusStrip1.Width / 8;
        }

        public void InitDynamics()
        {
            // Clears the alarm bits and sets status back to ClearTypes. It then pushes that status
            // to the settings interface only if one is bound.
            _dynamics.RelAlarms.Alarms = 0;
            _dynamics.StatTU.Status = StatusAlarm.ClearTypes;
            if (settingsIntf != null)
            {
                settingsIntf.StatusTU = _dynamics.StatTU;
            }
        }

        /// ////////////////////////////////////////////////////////////////////
        /// PRESENTER
        /// ////////////////////////////////////////////////////////////////////
        public void IntfPortError(object msg, string txt = null)
        {
            // Unlike CommunicationError, this disconnects first, and then hides progress,
            // refreshes the status bar and reports the message.
            _presenter.Disconnect();
            _frmProgress?.Hide();
            ShowConnectionStatus();
            ShowMessageBox(msg, @"Interface Port Error - " + txt);
        }

        public void CommunicationError(object msg, string txt = null)
        {
            _frmProgress?.Hide();
            ShowConnectionStatus();
            ShowMessageBox(msg, @"Communication Error - " + txt);
        }

        public void InternalError(object msg, string txt = null)
        {
            _frmProgress?.Hide();
            // Unlike the communication handlers, this leaves the connection status display as it
            // is.
            ShowMessageBox(msg, @"Internal Error (contact Contoso technical support) - " + txt);
        }

        public void ShowError(object msg, string txt = null)
        {
            _frmProgress?.Hide();
            ShowMessageBox(msg, @"Error - " + txt);
        }
        public void ShowNoFTDI()
        {
            // The Help button opens the current HelpNamespace at the keyword "Drivers".
            MessageBox.Show(this, "The FTDI drivers are not installed!\rHit Help button for available steps.",
                @"InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, 0, helpProvider1.HelpNamespace, HelpNavigator.KeywordIndex, "Drivers");
        }
        public void ShowMessage(string msg)
        {
            // Passes a null prefix, so only the message text is shown.
            ShowMessageBox(msg, null);
        }

        private void ShowMessageBox(object msg, string txt = null)
        {
            // Dispatches on runtime type: an exact string, then any Exception or subclass, and
            // anything else is only logged with no box. A non-null prefix is joined with a space.
            // For example, ShowError("Timeout") passes the prefix "Error - ", giving "Error -
            // Timeout".
            if (msg.GetType() == typeof(string))
            {
                var txtMsg = (txt == null ? "" : txt + " ") + (string)msg;
                // The string branch logs the caller's current stack, while the exception branch
                // below logs the exception's own stack.
                _logWriter.log(txtMsg + Logs.GetCallStack());
                MessageBox.Show(this, txtMsg, @"InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (typeof(Exception).IsAssignableFrom(msg.GetType()))
            {
                var exceptionTxtMsg = (txt == null ? "" : txt + " ") + ((Exception)msg)?.Message;
                _logWriter.log(exceptionTxtMsg + Logs.GetCallStack((Exception)msg));
                MessageBox.Show(this, exceptionTxtMsg, @"InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                _logWriter.log($@"Invalid call object: {msg.GetType()} - " + Logs.GetCallStack());
        }
    }
}
