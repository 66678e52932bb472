/*
 * Connects the program to a trip unit over a USB serial port, a network socket or Modbus TCP, and
 * passes what it reads to the presenter. Model holds the link state, the outgoing queues, the
 * lists of requests awaiting replies and three Windows Forms timers: one checks for overdue
 * replies, one polls for updates and one stores trend records. GetConnected picks the ports and
 * calls ConnectToElvoVio. It then either starts communication or reconfigures the view for
 * download-only use. ModelModbus overrides the virtual send, parse and request methods: it
 * reassembles received frames, matches each reply to its request by transaction id and routes the
 * decoded register block to the presenter. SetPresenter must be called before any method that
 * reports through _presenter.
 */
using ELVOVIO;
using ELVOVIO.Properties;
using MODBUS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using static ELVOVIO.Settings;
namespace ELVOVIO
{
    /// <summary>
    /// Base for the protocol models. Its virtual request and parse methods do nothing here, and
    /// subclasses fill them in. It owns the link, the queues and the timers that drive polling,
    /// timeout checks and trend storage.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Assigned only by SetPresenter. Almost every method calls into it, so a call made before
        /// SetPresenter fails with a null reference.
        /// </summary>
        protected Presenter _presenter;
        /// <summary>
        /// NONE means no link. The request and trend timer handlers skip their work while it is
        /// NONE, and IntfPortError always sets it back to NONE.
        /// </summary>
        protected CommIntf.CONNECTION _connection = CommIntf.CONNECTION.NONE;
        /// <summary>
        /// The device address in use. GetConnected chooses it from the port description, and
        /// ConnectToElvoVio replaces it with the source address of the connect ACK when that
        /// differs from the address asked for.
        /// </summary>
        protected byte _connectionPoint;
        /// <summary>
        /// True when only the download interface was found, and also after any failed connection
        /// attempt. In the first case GetConnected disables the tabs.
        /// </summary>
        protected bool _dwnldOnly = false;
        /// <summary>
        /// Used as the Modbus transaction id and incremented on every send. Because the arithmetic
        /// is unchecked, 65535 wraps to 0.
        /// </summary>
        protected ushort _msgSeq = 0;
        /// <summary>
        /// The Modbus unit id, set by the Modbus GetConnected overload. It goes into every
        /// ModbusModbus request and is also the address under which trends are written and read.
        /// </summary>
        protected byte _modbus;
        protected MODBUS.UNIT_TYPE _unit = MODBUS.UNIT_TYPE.NONE;
        public CommIntf.CONNECTION Connection => _connection;
        public byte ConnectionPoint => _connectionPoint;
        public string Server { get { return _server; } set { _server = value; } }
        public MODBUS.UNIT_TYPE UnitType { get { return _unit; } set { _unit = value; } }
        /// <summary>
        /// Casts the unit type enum straight to a byte, so the enum values are also used as the
        /// unit's address.
        /// </summary>
        public byte AddrTripUnit => (byte)_unit;
        public bool DwnldOnly => _dwnldOnly;

        /// <summary>
        /// Every timer is a Windows Forms timer, so its Tick handler runs on the UI thread. Each
        /// timer stays disabled until StartTimers, StartUpdates or ConfigureTrends turns it on.
        /// </summary>
        private System.Windows.Forms.Timer _timerTimeout = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _timerRequest = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _timerTrends = new System.Windows.Forms.Timer();
        /// <summary>
        /// Received bytes collect here until a whole frame is present. The error handlers and the
        /// timeout check empty it, so a partial frame is never joined to data that arrives later.
        /// </summary>
        protected byte[] _completeInputBuffer = new byte[0];
        protected LogWriter _logWriter = LogWriter.Instance;
        protected CommIntf _commIntf = new CommIntf();
        private string _server = "localhost";
        private ushort _port = 502;
        private string _COM = string.Empty;
        /// <summary>
        /// Requests sent and still awaiting a reply, each with its send time and retry count.
        /// CheckMsgTimeout uses these to retry or give up.
        /// </summary>
        protected List<SentMsgElem> _sentMsgs = new List<SentMsgElem>();
        protected List<MODBUS.SentMsgModbusTcp> _sentModbus = new List<MODBUS.SentMsgModbusTcp>();
        /// <summary>
        /// Messages waiting to be sent. The error handlers and Disconnect clear both queues.
        /// </summary>
        protected Queue<ElvoVioMsg> _msgsToSend = new Queue<ElvoVioMsg>(0);
        protected Queue<MODBUS.ModbusTcpMsg> _modbusToSend = new Queue<MODBUS.ModbusTcpMsg>(0);
        protected BleUnit[] _bleUnits = new BleUnit[0];
        public BleUnit[] BleUnits => _bleUnits;
        protected BleUnit _selectedBleUnit;
        public BleUnit SelectedBleUnit => _selectedBleUnit;
        protected TrendsWriter _twriter = new TrendsWriter();
        protected TrendDescriptor _trdesc = null;
        /// <summary>
        /// Built from the major and minor of the last entry in COMPATIBLE_VERSIONS_STEPS, with the
        /// two lower parts set to 0xFF.
        /// </summary>
        protected SwVer TU_COMPATIBLE = new SwVer(Enumerable.Last(COMPATIBLE_VERSIONS_STEPS).Major, Enumerable.Last(COMPATIBLE_VERSIONS_STEPS).Minor, 0xFF, 0xFF);
        /// <summary>
        /// A format string that takes one argument, the version filled into {0}.
        /// </summary>
        protected const string FIRMWARE_NOT_COMPATIBLE = "This version of InfoPro-AC is compatible with firmware {0} and older.\n" +
            "It is not compatible with the firmware in the Trip Unit.\n";
        protected const string FIRMWARE_NOT_COMPATIBLE_1 = "To get the latest version, goto http://www.jalvinia.com/Side_Bar/Downloads.html";
        protected const string FIRMWARE_NOT_COMPATIBLE_2 = "It may not work with the firmware in the Trip Unit.";
        protected const string FIRMWARE_NOT_COMPATIBLE_3 = "Contact Brightwater Controls Company technical support.";
        protected const string COMMUNICATION_LINE_BUSY = "Communication line busy! Wait and re-try command.";
        /// <summary>
        /// Only hooks up the Tick handlers. The intervals are set later, in StartTimers and
        /// ConfigureTrends.
        /// </summary>
        public Model()
        {
            _timerTimeout.Tick += new EventHandler(OnTimerTimeout);
            _timerRequest.Tick += new EventHandler(OnTimerRequest);
            _timerTrends.Tick += new EventHandler(OnTimerTrends);
        }
        /// <summary>
        /// Does nothing when disposing is false. Otherwise it disposes the interface and all three
        /// timers.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (disposing && _commIntf != null)
            {
                _commIntf.Dispose();
            }
            // The timers stop with the model; their ticks would reach a disposed presenter and view.
            if (disposing)
            {
                _timerTimeout.Dispose();
                _timerRequest.Dispose();
                _timerTrends.Dispose();
            }
        }
        public void SetPresenter(Presenter presenter)
        {
            _presenter = presenter;
        }
        /// <summary>
        /// Handles a failure of the link itself. It stops updates, drops buffered input, closes
        /// both the serial and the network side, clears the queues and reports the error. The
        /// finally block marks the link NONE even when reporting throws.
        /// </summary>
        protected void IntfPortError(object msg)
        {
            _presenter.StartUpdates(false, true);
            try
            {
                Array.Resize(ref _completeInputBuffer, 0);
                if (_commIntf.IsOpen()) _commIntf.Close();
                if (_commIntf.IsConnected()) _commIntf.IntfClose();
                _msgsToSend.Clear();
                _modbusToSend.Clear();
                _presenter.IntfPortError(msg);
            }
            catch (Exception e) { _logWriter.log(string.Format("IntfPortError - {0}", e.Message)); }
            finally { _connection = CommIntf.CONNECTION.NONE; }
        }
        /// <summary>
        /// Unlike IntfPortError, this keeps the link open and leaves the update timers running.
        /// Only the pending input and the queued messages are dropped before the error is shown.
        /// </summary>
        protected void CommunicationError(object msg)
        {
            try
            {
                Array.Resize(ref _completeInputBuffer, 0);
                _msgsToSend.Clear();
                _modbusToSend.Clear();
                _presenter.CommunicationError(msg);
            }
            catch (Exception e) { _logWriter.log(string.Format("CommunicationError - {0}", e.Message)); }
        }
        /// <summary>
        /// Stops updates and clears the queues. It has no catch block of its own, so an exception
        /// thrown by the presenter reaches the caller.
        /// </summary>
        protected void InternalError(object msg)
        {
            _presenter.StartUpdates(false, false);
            _msgsToSend.Clear();
            _modbusToSend.Clear();
            _presenter.InternalError(msg);
        }
        /// <summary>
        /// With clear set to false, the queues are left alone, so the requests already queued still
        /// go out after the error is shown.
        /// </summary>
        protected void ShowError(object msg, bool clear = true)
        {
            if (clear) { _msgsToSend.Clear(); _modbusToSend.Clear(); }
            _presenter.ShowError(msg, clear);
        }
        public void ShowMessage(string msg)
        {
            _presenter.ShowMessage(msg);
        }
        /// <summary>
        /// The base versions do nothing. A subclass must override CompleteMessage, IdentifyMsg and
        /// CheckMsgTimeout for received data and timeouts to be handled.
        /// </summary>
        public virtual void CompleteMessage(ref byte[] message) { }
        protected virtual object IdentifyMsg(ref byte[] message)
        {
            return null;
        }
        protected virtual void CheckMsgTimeout()
        {
        }
        /// <summary>
        /// Returns the object that describes a raw message. If nothing else applies, the result is
        /// a hex dump, and a failure becomes the exception text.
        /// </summary>
        public object GetMsgObject(ref byte[] message)
        {
            object obj = null;
            try
            {
                // Only input at least as long as the smaller of the two header structures is
                // passed to the decoder. Anything shorter goes straight to the hex dump.
                if (message.Length >= Math.Min(Marshal.SizeOf(typeof(MsgHdr)), Marshal.SizeOf(typeof(MODBUS.ModbusTcpMsg))))
                {
                    obj = IdentifyMsg(ref message);
                }
                else
                {
                    // Each byte becomes two upper-case hex digits followed by a space. For
                    // example, the bytes 0x01 and 0xAB give "01 AB ".
                    obj = string.Concat(Array.ConvertAll(message, x => x.ToString("X2") + " "));
                }
                if (obj == null)
                {
                    obj = string.Concat(Array.ConvertAll(message, x => x.ToString("X2") + " "));
                }
            }
            catch (Exception e) { obj = e.Message; }
            return obj;
        }
        /// <summary>
        /// Only acts on a USB link. It reopens the port at the new rate with the same 8, 0, 1
        /// framing used in ConnectToElvoVio, then waits 100 ms before the next use.
        /// </summary>
        public void SetBaudRate(uint rate)
        {
            if (_connection == CommIntf.CONNECTION.USB)
            {
                _commIntf.Close();
                _commIntf.Open((int)rate, 8, 0, 1);
                Thread.Sleep(100);
            }
        }
        public void SetPortAsync(bool async)
        {
            _commIntf.Async = async;
        }
        public string GetPortName()
        {
            return _commIntf.GetName();
        }
        /// <summary>
        /// Returns whether the request timer was running before this call. The timeout timer is
        /// always set to match the request timer.
        /// </summary>
        public bool StartUpdates(bool start, bool next)
        {
            bool onoff = _timerRequest.Enabled;
            // The Tag holds the previous next flag and counts as true while unset. Trace: after
            // StartUpdates(false, false) the Tag is false. A later StartUpdates(true, false) then
            // leaves the timer off, and only StartUpdates(true, true) turns it on again.
            _timerRequest.Enabled = start && (next || ((_timerRequest.Tag == null) ? true : (bool)_timerRequest.Tag));
            _timerRequest.Tag = next;
            _timerTimeout.Enabled = _timerRequest.Enabled;
            return onoff;
        }
        /// <summary>
        /// The log level decides how much is decoded before the message is dumped to the log.
        /// </summary>
        protected void LogMessage(string prefix, ref byte[] message)
        {
            object obj;
            // Levels 1 to 4 dump only the raw header: the Modbus response header on Modbus links,
            // or MsgHdr otherwise. Any other level, 0 included, dumps the fully identified object.
            // The unboxing cast requires the setting to be stored as a ushort.
            switch ((ushort)Properties.Settings.Default["LogLevel"])
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    obj = Support.RawDataToObject(ref message,
                        (_connection == CommIntf.CONNECTION.USB_MODBUS || _connection == CommIntf.CONNECTION.NET_MODBUS) ?
                        typeof(MODBUS.ModbusTcpRsp) : typeof(MsgHdr));
                    break;
                default:
                    obj = GetMsgObject(ref message);
                    break;
            }
            _logWriter.log(prefix + ObjectDumper.Write(obj));
        }
        public virtual ElvoVioMsg ReadResponse(bool quiet = false) { return null; }
        public virtual void QueueMsg(ElvoVioMsg msg) { }
        protected virtual void SendMsg(ElvoVioMsg msg, int retry = 0) { }
        protected virtual void SendMsg(MODBUS.ModbusTcpMsg msg, int retry = 0) { }
        protected void SetWaveforms(SwVer version)
        {
            _presenter.SetWaveforms(version);
        }
        public virtual void SetComCallback(CommIntf.CONNECTION type)
        {
        }
        /// <summary>
        /// Tries to connect over the given link type, and on success starts the exchange that suits
        /// the device found. It returns the resulting connection, which is NONE on failure.
        /// </summary>
        public CommIntf.CONNECTION GetConnected(CommIntf.CONNECTION type = CommIntf.CONNECTION.USB)
        {
            bool connected = false;
            // Remembered so that StartCommunication can be told whether the unit type changed
            // during this call.
            MODBUS.UNIT_TYPE last_unit = _unit;
            SetComCallback(type);
            // Stops updates and clears all pending and queued messages before a new link is tried.
            Disconnect();
            string[] commPorts = null;
            if (type == CommIntf.CONNECTION.USB)
            {
                _presenter.ProgressStart("Connecting to Trip Unit ...", false);
                _commIntf.Close();
                // Looks for USB serial ports by device description. A null result means the USB
                // driver library could not be loaded, which is reported separately from an empty
                // result.
                var ftdiPorts = _commIntf.FindFTDIPorts("AC-PRO-II");
                _presenter.ProgressHide();
                _logWriter.log(string.Format("FTDI ports: {0}", ftdiPorts is null ? "" : string.Join(", ", Array.ConvertAll<PortFTDI, string>(ftdiPorts, p => p.ToString()))));
                if (ftdiPorts is null) { _logWriter.log("Failed to load FTD2XX.DLL"); _presenter.ShowNoFTDI(); }
                if (!(ftdiPorts is null) && (ftdiPorts.Length > 0))
                {
                    // The descriptions are checked in a fixed order, and the first match wins. The
                    // port list is then cut down to that single port, and the connection point and
                    // unit type are set to match it.
                    if (ftdiPorts.Select(p => p.Name).ToArray().Contains("AC-PRO-NW"))
                    {
                        _connectionPoint = DEV_TU_ADR1;
                        _unit = MODBUS.UNIT_TYPE.ELVOVIO_NW;
                        ftdiPorts[0] = Array.Find(ftdiPorts, p => p.Name == "AC-PRO-NW");
                        Array.Resize(ref ftdiPorts, 1);
                    }
                    else if (ftdiPorts.Select(p => p.Name).ToArray().Contains("AC-PRO-II-GF"))
                    {
                        _connectionPoint = DEV_LD_ADR2;
                        _unit = MODBUS.UNIT_TYPE.ELVOVIO_GF;
                        ftdiPorts[0] = Array.Find(ftdiPorts, p => p.Name == "AC-PRO-II-GF");
                        Array.Resize(ref ftdiPorts, 1);
                    }
                    else if (ftdiPorts.Select(p => p.Name).ToArray().Contains("QT-IM"))
                    {
                        _connectionPoint = INTF_QT_COMM_PORT;
                        ftdiPorts[0] = Array.Find(ftdiPorts, p => p.Name == "QT-IM");
                        Array.Resize(ref ftdiPorts, 1);
                        _presenter.BreakerName = "QT-IM";
                    }
                    else
                    {
                        // Only ports with the default description were found. All of them are kept
                        // and tried in turn.
                        _connectionPoint = DEV_LD_ADR;
                        _unit = MODBUS.UNIT_TYPE.ELVOVIO_II;
                    }
                    // Download-only is chosen only when the interface port matched. Its tabs are
                    // disabled before any connect attempt is made.
                    _dwnldOnly = (_connectionPoint == INTF_QT_COMM_PORT);
                    if (_dwnldOnly) _presenter.DisableTabs();
                    // For a matched port, dst is the unit type cast to a byte. For the interface
                    // port, it is whatever unit type was left from before this call.
                    connected = ConnectToElvoVio(type, (byte)_unit, ftdiPorts.Select(p => p.Port).ToArray());
                }
                else
                {
                    // When no described port is found, every serial port on the system is tried
                    // with address 1 and an unknown unit type.
                    commPorts = CommIntf.GetCommPorts();
                    _logWriter.log(string.Format("COM ports: {0}", commPorts is null ? "" : string.Join(", ", Array.ConvertAll(commPorts, p => p))));
                    if (!(commPorts is null) && (commPorts.Length > 0))
                    {
                        _dwnldOnly = false;
                        _unit = MODBUS.UNIT_TYPE.NONE;
                        connected = ConnectToElvoVio(type, 1, commPorts);
                    }
                }
                // The no-trip-unit prompt is skipped when in download-only mode.
                if (!connected && !_dwnldOnly)
                {
                    _connection = CommIntf.CONNECTION.NONE;
                    _presenter.ShowNoTripUnit();
                }
            }
            else
            {
                // commPorts is null here. The non-USB paths of ConnectToElvoVio use _COM, _server
                // and _port instead of the port list.
                connected = ConnectToElvoVio(type, 1, commPorts);
            }
            // Overwrites whatever ConnectToElvoVio or IntfPortError left in _connection.
            _connection = connected ? type : CommIntf.CONNECTION.NONE;
            if (connected)
            {
                ClearVersions();
                // A plain NET link does not start communication here. Its ACK, which arrives
                // later, starts the exchange.
                if (type == CommIntf.CONNECTION.USB || type == CommIntf.CONNECTION.USB_MODBUS || type == CommIntf.CONNECTION.NET_MODBUS)
                {
                    // A BLE dongle and a display unit get only a view reconfiguration plus their
                    // own status reads. No settings exchange is started for them.
                    if (_connectionPoint == INTF_QTD_BLE)
                    {
                        _presenter.ReconfigureUnit(_connection);
                        GetDongleVersion();
                        GetBleUnits();
                    }
                    else if (_connectionPoint == ADR_QTD2_DISPLAY)
                    {
                        _presenter.ReconfigureUnit(_connection);
                        GetQTD2Status();
                    }
                    else
                    {
                        // Asks for a full restart when no display settings exist yet or the unit
                        // type differs from the one held at entry.
                        StartCommunication(_presenter.DispSettings is null || _unit != last_unit);
                    }
                }
            }
            else
            {
                // Every failure leaves the model in download-only mode with the view reconfigured
                // for a NONE connection.
                if (type == CommIntf.CONNECTION.NET || type == CommIntf.CONNECTION.NET_MODBUS) _presenter.ShowMessage("Station " + _server + " is not accessible" + "\r" + "\r" + "Make sure your network configuration is correct" + "\r" + "\r");
                _dwnldOnly = true;
                _presenter.ReconfigureUnit(_connection);
            }
            _logWriter.log(string.Format("Connected - {0}", connected));
            return _connection;
        }
        /// <summary>
        /// Connects over USB to a known device address, trying only the ports whose description
        /// belongs to that address. Unlike GetConnected(type), it does not start communication
        /// afterwards.
        /// </summary>
        public CommIntf.CONNECTION GetConnected(byte dst)
        {
            string intf = string.Empty;
            switch (dst)
            {
                case DEV_TU_ADR:
                case DEV_LD_ADR:
                    intf = "AC-PRO-II";
                    break;
                case DEV_TU_ADR2:
                case DEV_LD_ADR2:
                    intf = "AC-PRO-II-GF";
                    break;
                case DEV_TU_ADR1:
                    intf = "AC-PRO-NW";
                    break;
                case DEV_QTIM_ADR:
                    intf = "QT-IM";
                    break;
                default:
                    intf = string.Empty;
                    break;
            }
            // An unknown address searches with an empty description.
            var ftdiPorts = _commIntf.FindFTDIPorts(intf);
            // A null port list becomes an empty one. ConnectToElvoVio then tries nothing, and the
            // connection ends up NONE.
            _connection = ConnectToElvoVio(CommIntf.CONNECTION.USB, dst, ftdiPorts?.Select(p => p.Port).ToArray() ?? new string[0]) ? CommIntf.CONNECTION.USB : CommIntf.CONNECTION.NONE;
            return _connection;
        }
        /// <summary>
        /// The parameters are stored first because GetConnected(type) and ConnectToElvoVio read them
        /// from the fields. The address also becomes the trend file's Modbus address.
        /// </summary>
        public CommIntf.CONNECTION GetConnected(CommIntf.CONNECTION type, string com, string server, ushort port, byte address, MODBUS.UNIT_TYPE unit)
        {
            _COM = com;
            _server = server;
            _port = port;
            _modbus = address;
            _unit = unit;
            return GetConnected(type);
        }
        /// <summary>
        /// Opens the link of the given type and, for USB, probes each listed port until one returns
        /// an ACK to the connect message. Any exception goes to IntfPortError, and the progress
        /// display is always hidden at the end.
        /// </summary>
        private bool ConnectToElvoVio(CommIntf.CONNECTION type, byte dst, string[] commPorts)
        {
            bool connected = false;
            try
            {
                _presenter.ProgressStart("Connecting to Trip Unit ...", false);
                if (type == CommIntf.CONNECTION.USB)
                {
                    // Ports are probed synchronously so that ReadResponse can wait for the reply.
                    // Asynchronous receiving is switched on only for the port that answers.
                    _commIntf.Async = false;
                    foreach (string name in commPorts)
                    {
                        _logWriter.log(string.Format("Trying Port - {0}", name));
                        _presenter.ProgressContinue();
                        try
                        {
                            // Each candidate port is opened at 19200 baud. A port that throws is
                            // logged, and the loop moves on to the next one.
                            _commIntf.Open(name, 19200, 8, 0, 1);
                            // Set before sending, because SendMsg picks the interface from the
                            // connection type.
                            _connection = type;
                            SendMsg(new MsgConnect(new MsgHdr(MsgCode.CONNECT, 0, dst, ADR_PCSW)));
                            ElvoVioMsg response = ReadResponse(true);
                            if (response?.GetType() == typeof(MsgACK))
                            {
                                // A device that answers from another address becomes the
                                // connection point.
                                if (response.Hdr.Src != dst) _connectionPoint = response.Hdr.Src;
                                connected = true;
                                _commIntf.Async = true;
                                break;
                            }
                            else
                            {
                                // A port that gives no ACK is closed before the next one is tried.
                                _commIntf.Close();
                            }
                        }
                        catch (Exception e) { _logWriter.log(string.Format("Connection Port {0}: {1}", name, e.Message)); }
                    }
                    _logWriter.log(string.Format("Connection - {0}", connected ? _commIntf.GetName() : "No device detected"));
                }
                else if (type == CommIntf.CONNECTION.NET)
                {
                    // An existing network link is closed, and the code pauses 200 ms before
                    // reopening. Over NET the call counts as connected once the socket opens and
                    // the connect message is sent. No reply is awaited; its ACK starts the
                    // exchange (ProcessACKMsg).
                    if (_commIntf.IsConnected())
                    {
                        _commIntf.IntfClose();
                        Thread.Sleep(200);
                    }
                    // The network link always uses this fixed port. The Server property supplies
                    // the host.
                    if (_commIntf.IntfOpen(_server, 57349))
                    {
                        // SendMsg picks the interface from _connection, and a failed USB attempt
                        // before this one has left the download-only flag set.
                        _connection = type;
                        _dwnldOnly = false;
                        SendMsg(new MsgConnect(new MsgHdr(MsgCode.CONNECT, 0, 1, ADR_PCSW)));
                        connected = true;
                    }
                    else
                    {
                        _logWriter.log("No device detected");
                    }
                }
                else if (type == CommIntf.CONNECTION.USB_MODBUS)
                {
                    // A serial Modbus link uses the stored COM port at 9600 baud. It counts as
                    // connected as soon as the port is open.
                    _commIntf.Open(_COM, 9600, 8, 0, 1);
                    _commIntf.Async = true;
                    connected = _commIntf.IsOpen();
                }
                else if (type == CommIntf.CONNECTION.NET_MODBUS)
                {
                    // A Modbus TCP link counts as connected once the socket to the stored server
                    // and port opens.
                    connected = _commIntf.IntfOpen(_server, _port);
                }
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
            finally
            {
                _presenter.ProgressHide();
            }
            return connected;
        }
        /// <summary>
        /// Stops updates and drops every pending and queued message. It does not close the port,
        /// and the base version always returns true.
        /// </summary>
        public virtual bool Disconnect()
        {
            _presenter.StartUpdates(false, false);
            _sentMsgs.Clear();
            _sentModbus.Clear();
            _msgsToSend.Clear();
            _modbusToSend.Clear();
            return true;
        }
        /// <summary>
        /// Blanks the firmware revisions and serial numbers shown, so that values from a previous
        /// device are not kept after a reconnect.
        /// </summary>
        protected void ClearVersions()
        {
            _presenter.FrmRevLD = "";
            _presenter.FrmRevQTCtrl = "";
            _presenter.FrmRevQTDisp = "";
            _presenter.FrmRevQTIM = "";
            _presenter.FrmRevNWBleChip = "";
            _presenter.FrmRevQTD2BleChip = "";
            _presenter.SerialNumberTU = "";
            _presenter.SerialNumberLD = "";
        }
        /// <summary>
        /// Called when a port appears. It reconnects over USB only when there is no link or the
        /// unit type is unknown. A live network link just gets a warning.
        /// </summary>
        public CommIntf.CONNECTION DeviceConnected(string port)
        {
            _logWriter.log(string.Format("Port attached: {0}", port));
            if ((_connection == CommIntf.CONNECTION.NONE) || (UnitType == MODBUS.UNIT_TYPE.NONE)) {
                _presenter.CloseNoTripUnit();
                _connection = GetConnected(CommIntf.CONNECTION.USB);
            }
            else if (_connection == CommIntf.CONNECTION.NET)
            {
                ShowMessage("Attempt to connect to USB while connected to Trip Unit over the Network!");
            }
            return _connection;
        }
        /// <summary>
        /// Called when a port goes away. Only the removal of the port in use on a USB or serial
        /// Modbus link leads to a reconnect attempt over USB.
        /// </summary>
        public CommIntf.CONNECTION DeviceDisconnected(string port)
        {
            _logWriter.log(string.Format("Port removed: {0}", port));
            if (_connection == CommIntf.CONNECTION.USB || _connection == CommIntf.CONNECTION.USB_MODBUS)
            {
                if (port == _commIntf.GetName())
                {
                    // NONE is set before the port closes, so timer ticks in between skip their
                    // work.
                    _connection = CommIntf.CONNECTION.NONE;
                    _commIntf.Close();
                    _connection = GetConnected(CommIntf.CONNECTION.USB);
                }
            }
            return _connection;
        }
        /// <summary>
        /// The base version resets the settings, waveform and trip history sources to their
        /// defaults unless they were loaded from a file. Overrides call it first and then queue
        /// their own requests.
        /// </summary>
        protected virtual void StartCommunication(bool change = false)
        {
            _presenter.InitDynamics();
            if (_presenter.SettingsSource != DATA_SOURCE.DATA_FILE) _presenter.SettingsSource = DATA_SOURCE.DATA_DEFAULT;
            if (_presenter.WaveformsCtrl.WaveformsSource != DATA_SOURCE.DATA_FILE) _presenter.WaveformsCtrl.WaveformsSource = DATA_SOURCE.DATA_DEFAULT;
            if (_presenter.TripHistoryCtrl.TripHistorySource != DATA_SOURCE.DATA_FILE) _presenter.TripHistoryCtrl.TripHistorySource = DATA_SOURCE.DATA_DEFAULT;
        }
        /// <summary>
        /// Sets the timeout check interval and the polling interval from the settings. The polling
        /// timer is then enabled through the presenter's StartUpdates.
        /// </summary>
        public void StartTimers()
        {
            _timerTimeout.Stop();
            // The response timeout is in seconds, as a decimal. A value of 1.5 gives an interval
            // of 1500 ms.
            _timerTimeout.Interval = (ushort)(((decimal)Properties.Settings.Default["ResponseTimeout"]) * 1000m);
            _timerTimeout.Start();
            _timerRequest.Stop();
            // The scan period is in whole seconds, so 2 gives 2000 ms.
            _timerRequest.Interval = ((ushort)Properties.Settings.Default["ScanPeriod"]) * 1000;
            _presenter.StartUpdates(true, true);
        }
        public virtual void GetSettings(SwVer ver) { }
        public virtual void GetWaveforms() { }
        /// <summary>
        /// The base version only shows progress and writes to the log. Overrides call it first and
        /// then queue their reads.
        /// </summary>
        public virtual void GetTripHistory()
        {
            _presenter.ProgressStart("Getting Trip History ...", false);
            _logWriter.log("Getting Trip History");
        }
        public virtual void GetDynamics(MsgGetDynamics msg = null) { }
        public virtual void GetDynamics(MODBUS.ModbusTcpReq[] msgs) { }
        protected virtual void GetUpdates() { }
        /// <summary>
        /// The base version queues only the trip history, and only when hist is true.
        /// </summary>
        protected virtual void QueueUpdateReqs(bool hist = false)
        {
            if (hist)
            {
                GetTripHistory();
            }
        }
        public virtual void QueueModbusTestReqs() { }
        protected virtual void GetDongleVersion() { }
        protected virtual void GetBleUnits() { }
        protected virtual void GetQTD2Status() { }

        public virtual void GetTrends()
        {
            try
            {
                _presenter.ProgressStart("Getting Trends ...", false);
                _logWriter.log("Getting Trends");
            }
            catch (Exception e) { IntfPortError(e); }
        }
        public virtual void ApplyTimeDate(TimeDate td) { }
        public virtual void ResetToFactoryDefaults() { }
        public virtual void ResetBreakerOperationsCounter() { }
        public virtual void SetBreakerName(string name) { }
        public virtual void SetServiceInfo(ServiceInfo si) { }
        public virtual void TripCloseBrk(byte cmd) { }
        public virtual void SetQT(ushort cmd) { }
        public virtual void ClearTripHistory() { }
        public virtual void ClearEnergy() { }
        public virtual void ClearAlarms() { }
        public virtual void ResetPowerDemand() { }
        public virtual void BleScan() { }
        public virtual void BleConnect(byte[] mac) { }
        public virtual void BlePIN(byte[] mac, uint pin) { }
        /// <summary>
        /// Copies each section of a Dynamics4 reply into the view's types and passes them to the
        /// presenter together with the current trend record, which is null when no trend is
        /// configured. Errors become internal errors.
        /// </summary>
        protected void ProcessDynamics4(Dynamics4 dynamics)
        {
            try
            {
                // The measurements are tagged with REL_4_VERSION before the copy fills them.
                Measurements measures = new Measurements { Version = REL_4_VERSION };
                Support.CopyObjects(dynamics.Measures, measures);
                StatusTU statTU = new StatusTU();
                Support.CopyObjects(dynamics.StatTU, statTU);
                // The breaker cycle count comes from the top level of the reply, not from the
                // copied status section.
                statTU.BrkCycleCount = dynamics.BrkCycleCount;

                RelayAlarms relayAlarms = new RelayAlarms();
                Support.CopyObjects(dynamics.RelAlarms, relayAlarms);

                PowerDemand powerDemand = new PowerDemand();
                Support.CopyObjects(dynamics.PowerDemand, powerDemand);

                _presenter.ProcessDynamics(statTU, relayAlarms, measures, powerDemand, _trdesc?.Record);
            }
            catch (Exception e)
            {
                InternalError(e);
            }
        }
        public virtual void ApplySettings(MODBUS.UNIT_TYPE unit, bool system, SystemSettings syssets, DeviceSettings settings, RS485Configuration config) { }
        public virtual void ApplyNetworkSettings(NetworkConfig config) { }
        public virtual void ApplySettingsRegs2(MODBUS.DevSettingsRegs2 dev2, byte period) { }
        /// <summary>
        /// Re-opens the trend file for the current breaker name and loads its records for display.
        /// The trend timer is enabled only when trends are on in the settings.
        /// </summary>
        public void ConfigureTrends()
        {
            try
            {
                if ((bool)Properties.Settings.Default["TrendsEnabled"])
                {
                    string file_name = Trends.TrendName(_presenter.BreakerName);
                    // Any previously open trend is closed before a new descriptor replaces it.
                    TrendsWriter.CloseTrend(_trdesc);
                    _trdesc = _twriter.ConfigureTrend(file_name, _modbus,
                        (ushort)Properties.Settings.Default["TrendsStoreTime"], (ushort)Properties.Settings.Default["TrendsStorePeriod"]);
                    // The store period is in seconds; a value of 60 gives a 60000 ms timer.
                    _timerTrends.Interval = ((ushort)Properties.Settings.Default["TrendsStorePeriod"]) * 1000;
                    // All stored records are read on a new thread, so this method returns before
                    // that read finishes.
                    new Thread(() => {
                        _presenter.TrendsCtrl.ReadAllRecords(file_name, _modbus, _presenter.BreakerName);
                    }).Start();
                }
                // Applies the setting on every call, so turning trends off stops the timer.
                _timerTrends.Enabled = (bool)Properties.Settings.Default["TrendsEnabled"];
            }
            catch (Exception e)
            {
                ShowError(e);
            }
        }
        /// <summary>
        /// Writes a trend record, stamped with the current time in seconds and the CT rating of the
        /// settings in use.
        /// </summary>
        private void StoreTrends()
        {
            try
            {
                if (_connection != CommIntf.CONNECTION.NONE)
                {
                    // Null-conditional lifting makes the comparison false when there is no
                    // descriptor or no record. A record is written only when at least one status
                    // bit is set.
                    if (_trdesc?.Record?.StatusMask > 0)
                    {
                        uint sec_now = (uint)TimeDate.DateTimeToSec(DateTime.Now);
                        _twriter.StoreTrend(_trdesc, (ushort)Properties.Settings.Default["TrendsStoreTime"], (ushort)Properties.Settings.Default["TrendsStorePeriod"],
                            sec_now, _presenter.InSettings.SysSettings.CTRating);
                    }
                }
            }
            catch (Exception e)
            {
                ShowError(e);
            }
        }
        /// <summary>
        /// The timer is stopped during the check and restarted afterwards, so the next check comes
        /// a full interval after this one ends.
        /// </summary>
        private void OnTimerTimeout(object sender, EventArgs e)
        {
            _timerTimeout.Stop();
            CheckMsgTimeout();
            _timerTimeout.Start();
        }
        /// <summary>
        /// Polls through the subclass's GetUpdates, but only while a link exists.
        /// </summary>
        private void OnTimerRequest(object sender, EventArgs e)
        {
            if (_connection != CommIntf.CONNECTION.NONE)
            {
                GetUpdates();
            }
        }
        /// <summary>
        /// Stores a trend record on each tick, but only while a link exists.
        /// </summary>
        private void OnTimerTrends(object sender, EventArgs e)
        {
            if (_connection != CommIntf.CONNECTION.NONE)
            {
                StoreTrends();
            }
        }
    }
    /// <summary>
    /// Modbus TCP (the hosted start): reads the unit's holding registers with function 3 and
    /// writes them with function 16, at the blocks ModbusRegs places. Like ModelMsgs it keeps one
    /// request in flight; a reply is matched to it by transaction id, and the request tells which
    /// block the reply's registers fill. Unit ELVOVIO uses the ...Regs1 blocks, the others the
    /// ...Regs2 blocks.
    /// </summary>
    public class ModelModbus : Model
    {
        /// <summary>
        /// Modbus function codes: 3 reads holding registers, 16 writes multiple registers.
        /// </summary>
        private const byte READ_REGS = 3;
        private const byte WRITE_REGS = 16;
        /// <summary>
        /// The MBAP bytes up to and including Length, which Length does not count.
        /// </summary>
        private const int MBAP_PREFIX = 6;

        /// <summary>
        /// Read at connection and by Get. The unit settings give the serial number as the breaker
        /// name until the misc settings give the name.
        /// </summary>
        private readonly (ushort Reg, Type Block)[] SETTINGS_REGS2 =
        {
            (ModbusRegs.UNIT_SETTINGS2,     typeof(UnitSettingsRegs2)),
            (ModbusRegs.SYS_SETTINGS2,      typeof(SysSettingsRegs2)),
            (ModbusRegs.SYS_SETTINGS2_EX,   typeof(SysSettingsRegs2Ex)),
            (ModbusRegs.MISC_SETTINGS2,     typeof(MiscSettingsRegs2)),
            (ModbusRegs.DEV_SETTINGS2,      typeof(DevSettingsRegs2))
        };
        /// <summary>
        /// Polled on each scan tick for units other than ELVOVIO.
        /// </summary>
        private readonly (ushort Reg, Type Block)[] DYNAMICS_REGS2 =
        {
            (ModbusRegs.READINGS2,          typeof(ReadingsRegs2)),
            (ModbusRegs.POWER_DEMAND2,      typeof(PowerDemandRegs2))
        };
        /// <summary>
        /// Also read on its own after ClearAlarms on units other than ELVOVIO.
        /// </summary>
        private readonly (ushort Reg, Type Block)[] ALARMS_REGS2 = { (ModbusRegs.ALARMS2, typeof(AlarmsRegs2)) };
        private readonly (ushort Reg, Type Block)[] TRIP_REGS2 = { (ModbusRegs.TRIP_HIST2, typeof(TripHistRegs2)) };
        /// <summary>
        /// The range multiplier goes first: the view scales the other ELVOVIO blocks by it.
        /// </summary>
        private readonly (ushort Reg, Type Block)[] SETTINGS_REGS1 =
        {
            (ModbusRegs.DEV_SETTINGS1_EX,   typeof(DevSettingsRegs1Ex)),
            (ModbusRegs.DEV_SETTINGS1,      typeof(DevSettingsRegs1)),
            (ModbusRegs.DEV_SETTINGS1_EX2,  typeof(DevSettingsRegs1Ex2)),
            (ModbusRegs.DEV_SETTINGS1_EX3,  typeof(DevSettingsRegs1Ex3))
        };
        /// <summary>
        /// Read only at connection, ahead of the ELVOVIO settings.
        /// </summary>
        private readonly (ushort Reg, Type Block)[] UNIT_REGS1 = { (ModbusRegs.UNIT_SETTINGS1, typeof(UnitSettingsRegs1)) };
        private readonly (ushort Reg, Type Block)[] DYNAMICS_REGS1 = { (ModbusRegs.READINGS1, typeof(ReadingsRegs1)) };
        /// <summary>
        /// The extension is merged into the history the first block builds, so it comes second.
        /// </summary>
        private readonly (ushort Reg, Type Block)[] TRIP_REGS1 =
        {
            (ModbusRegs.TRIP_HIST1,         typeof(TripHistRegs1)),
            (ModbusRegs.TRIP_HIST1_EX,      typeof(TripHistRegs1Ex))
        };

        /// <summary>
        /// The last system settings read, which ProcessUserSettings shows with the device settings.
        /// </summary>
        private SysSettingsRegs2 _sysSettings2;
        /// <summary>
        /// Set by GetSettings: the device settings read next are shown; at connection they are only
        /// kept, as ModelMsgs keeps the startup settings.
        /// </summary>
        private bool _showSettings = false;
        /// <summary>
        /// Created by ProcessTripHist, then filled one buffer at a time by ProcessTripData.
        /// </summary>
        private TripHist _tripHist;

        /// <summary>
        /// Selects the ...Regs1 register layout. Every other unit type uses the ...Regs2 layout.
        /// </summary>
        private bool Regs1 => _unit == UNIT_TYPE.ELVOVIO;

        /// <summary>
        /// The type is not consulted; received data is always routed to DataReceivedModbus.
        /// </summary>
        public override void SetComCallback(CommIntf.CONNECTION type)
        {
            _commIntf.SetNetCallback(DataReceivedModbus);
        }

        /// <summary>
        /// Empty chunks are ignored. The rest go to the presenter's CompleteMessage.
        /// </summary>
        private void DataReceivedModbus(ref byte[] data)
        {
            if (data.Length > 0)
            {
                _presenter.CompleteMessage(ref data);
            }
        }

        /// <summary>
        /// The tabs follow the unit and the Modbus link; then the settings blocks are read and the
        /// updates start.
        /// </summary>
        protected override void StartCommunication(bool change = false)
        {
            // Passes false to the base method, so the change flag given here plays no part.
            base.StartCommunication(false);
            _presenter.ReconfigureUnit(_connection);
            _showSettings = false;
            // An ELVOVIO unit reads its unit block first and then its settings blocks, while other
            // units read SETTINGS_REGS2. All requests queue and go out one at a time.
            foreach (ModbusTcpReq req in Regs1 ? ReadReqs(UNIT_REGS1.Concat(SETTINGS_REGS1)) : ReadReqs(SETTINGS_REGS2))
            {
                QueueModbus(req);
            }
            _presenter.StartTimers();
        }

        private ModbusTcpReq[] ReadReqs(IEnumerable<(ushort Reg, Type Block)> blocks)
        {
            // Builds one read request per block. Length counts the request structure minus the
            // MBAP prefix; a 12-byte structure, for example, gives 6, which is the unit id plus
            // the five PDU bytes. Qty is the block size in registers, so a 40-byte block asks for
            // 20.
            return blocks.Select(b => new ModbusTcpReq
            {
                Length = (ushort)(Marshal.SizeOf(typeof(ModbusTcpReq)) - MBAP_PREFIX),
                UnitId = _modbus,
                Func = READ_REGS,
                StartReg = b.Reg,
                Qty = (ushort)(Marshal.SizeOf(b.Block) / 2)
            }).ToArray();
        }

        /// <summary>
        /// The registers are given in host order.
        /// </summary>
        private void WriteRegs(ushort reg, byte[] regs)
        {
            // Length adds one byte for ByteCount and the data itself. For example, 6 data bytes
            // give Qty 3, ByteCount 6, and a Length 7 more than a read request's.
            ModbusTcpWriteReq req = new ModbusTcpWriteReq
            {
                Length = (ushort)(Marshal.SizeOf(typeof(ModbusTcpReq)) - MBAP_PREFIX + 1 + regs.Length),
                UnitId = _modbus,
                Func = WRITE_REGS,
                StartReg = reg,
                Qty = (ushort)(regs.Length / 2),
                ByteCount = (byte)regs.Length
            };
            // SwapWords turns the host-order registers into wire order before they are copied into
            // the request.
            ModbusRegs.SwapWords(regs, 0, regs.Length).CopyTo(req.Values, 0);
            QueueModbus(req);
        }

        private void WriteCommand(byte command, ushort key = 0, ushort value = 0)
        {
            // A command is three registers: the command code, a key and a value.
            byte[] regs = new byte[6];
            // BlockCopy lays out the ushorts in host memory order. WriteRegs then swaps them to
            // wire order.
            Buffer.BlockCopy(new ushort[] { command, key, value }, 0, regs, 0, regs.Length);
            WriteRegs(ModbusRegs.COMMAND, regs);
        }

        private void QueueModbus(ModbusTcpMsg msg)
        {
            // Every request goes into the queue first. It is sent at once only when no request is
            // awaiting a reply.
            _modbusToSend.Enqueue(msg);
            // When a request is already in flight, ProcessModbusMsg or the timeout path sends the
            // next one after the reply.
            if (_sentModbus.Count == 0)
                SendMsg(_modbusToSend.Dequeue());
        }

        /// <summary>
        /// Each send, retries included, takes the next transaction id.
        /// </summary>
        protected override void SendMsg(ModbusTcpMsg msg, int retry = 0)
        {
            try
            {
                // A retry also takes a new id, so a late reply to the old id no longer matches
                // anything.
                msg.TransId = _msgSeq++;
                byte[] data = Support.StructureToByteArray(msg);
                // The structure is cut or padded to the frame size given by MBAP_PREFIX plus
                // Length. Bytes of a fixed-size structure beyond the frame are not sent.
                Array.Resize(ref data, MBAP_PREFIX + msg.Length);
                _logWriter.log("Sent: " + ObjectDumper.Write(msg));
                _commIntf.SendData(ref data);
                // The entry is recorded with its send time, which CheckMsgTimeout compares against
                // the response timeout.
                _sentModbus.Add(new SentMsgModbusTcp(DateTime.Now, msg, retry));
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        /// <summary>
        /// Cuts every complete frame from the input: MBAP_PREFIX bytes plus the MBAP Length.
        /// </summary>
        public override void CompleteMessage(ref byte[] rawMessage)
        {
            try
            {
                // New bytes are appended to whatever is left of an earlier, incomplete frame.
                _completeInputBuffer = _completeInputBuffer.Concat(rawMessage).ToArray();
                // The loop continues while at least a header's worth of bytes is held.
                while (_completeInputBuffer.Length >= Marshal.SizeOf(typeof(ModbusTcpMsg)))
                {
                    ModbusTcpMsg hdr = (ModbusTcpMsg)Support.RawDataToObject(ref _completeInputBuffer, typeof(ModbusTcpMsg));
                    // A header with Length 7, for example, means a 13-byte frame.
                    int size = MBAP_PREFIX + hdr.Length;
                    // When the frame is not complete yet, the bytes are kept and the next chunk
                    // completes it.
                    if (_completeInputBuffer.Length < size)
                        break;
                    byte[] msg = _completeInputBuffer.Take(size).ToArray();
                    // Bytes after the frame stay in the buffer, and the loop then reads them as
                    // the next header.
                    _completeInputBuffer = _completeInputBuffer.Skip(size).ToArray();
                    LogMessage("Rcvd: ", ref msg);
                    ProcessModbusMsg(hdr, ref msg);
                }
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        /// <summary>
        /// A read reply becomes the block its request asked for, with each register swapped to host
        /// order; anything else stays the reply header.
        /// </summary>
        protected override object IdentifyMsg(ref byte[] message)
        {
            // Returns the decoded register block for a read reply. For any other reply it returns
            // the response header.
            ModbusTcpRsp rsp = (ModbusTcpRsp)Support.RawDataToObject(ref message, typeof(ModbusTcpRsp));
            // The request is found by transaction id, so this must run before ProcessModbusMsg
            // removes the sent entry.
            ModbusTcpReq req = _sentModbus.Find(e => e.Message.TransId == rsp.TransId)?.Message as ModbusTcpReq;
            // Only a function 3 reply to a pending read request is decoded into a block. A write
            // reply or an exception reply stays the header.
            Type block = rsp.Func == READ_REGS && req != null ? BlockType(req) : null;
            if (block == null)
                return rsp;
            // ByteCount bytes that follow the response header are swapped to host order before
            // being mapped onto the block type.
            byte[] regs = ModbusRegs.SwapWords(message, Marshal.SizeOf(typeof(ModbusTcpRsp)), rsp.ByteCount);
            return Support.RawDataToObject(ref regs, block);
        }

        private static ushort StartReg(ModbusTcpMsg msg)
        {
            // The message is assumed to be a read or a write request; any other type makes the
            // cast throw.
            return msg is ModbusTcpReq req ? req.StartReg : ((ModbusTcpWriteReq)msg).StartReg;
        }

        private Type BlockType(ModbusTcpReq req)
        {
            // Any register from SAMPLES2 upward is a sample group. This check comes first, so
            // those addresses never reach the table lookup.
            if (req.StartReg >= ModbusRegs.SAMPLES2)
                return typeof(SampleGrpRegs2);
            // Registers from TRIP_DATA2 up to the start of buffer NUM_TRIP_BUFFERS hold per-trip
            // data.
            if (req.StartReg >= ModbusRegs.TRIP_DATA2 && req.StartReg < ModbusRegs.TripData(ProtocolConst.NUM_TRIP_BUFFERS))
                return typeof(TripDataRegs2);
            // Otherwise both the start register and the quantity must match a table entry. With no
            // match, the default tuple gives a null Block, and IdentifyMsg returns the header.
            return SETTINGS_REGS2.Concat(DYNAMICS_REGS2).Concat(ALARMS_REGS2).Concat(TRIP_REGS2)
                .Concat(UNIT_REGS1).Concat(SETTINGS_REGS1).Concat(DYNAMICS_REGS1).Concat(TRIP_REGS1)
                .FirstOrDefault(b => b.Reg == req.StartReg && Marshal.SizeOf(b.Block) == 2 * req.Qty).Block;
        }

        /// <summary>
        /// A reply with no pending request (late, after a retry) is dropped. An exception reply
        /// drops the queued requests.
        /// </summary>
        private void ProcessModbusMsg(ModbusTcpMsg hdr, ref byte[] message)
        {
            try
            {
                // A late reply finds no entry and is dropped, but the queue below still advances.
                SentMsgModbusTcp sent = _sentModbus.Find(e => e.Message.TransId == hdr.TransId);
                if (sent != null)
                {
                    // The reply is decoded before its sent entry is removed, because IdentifyMsg
                    // looks that entry up.
                    object block = IdentifyMsg(ref message);
                    _sentModbus.Remove(sent);
                    // The high bit of the function code marks a Modbus exception reply. Its
                    // exception code is the byte after the unit id and the function, at
                    // MBAP_PREFIX + 2. CommunicationError then clears the queues.
                    if ((hdr.Func & 0x80) != 0)
                        CommunicationError($"Modbus Exception {message[MBAP_PREFIX + 2]} to Register: {StartReg(sent.Message)}");
                    else
                        ProcessRegs(StartReg(sent.Message), block);
                }

                // The next request is sent only when nothing else is awaiting a reply.
                if (_modbusToSend.Count > 0)
                {
                    if (_sentModbus.Count == 0)
                        SendMsg(_modbusToSend.Dequeue());
                }
                else
                {
                    // Progress is hidden once the queue is empty, which ends a multi-request read
                    // such as the samples.
                    _presenter.ProgressHide();
                }
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        private void ProcessRegs(ushort reg, object block)
        {
            try
            {
                // Dispatches on the decoded block's type. A bare response header matches no case
                // and is ignored.
                switch (block)
                {
                    case UnitSettingsRegs2 regs:    _presenter.ProcessUnitSettings(regs);
                        break;
                    // Kept so that a later device settings block can be shown together with it.
                    case SysSettingsRegs2 regs:     _sysSettings2 = regs;
                                                    _presenter.ProcessSysSettings(regs);
                        break;
                    case SysSettingsRegs2Ex regs:   _presenter.ProcessSysSettingsEx(regs);
                        break;
                    case MiscSettingsRegs2 regs:    _presenter.ProcessMiscSettings(regs);
                        break;
                    // After GetSettings, the device settings are shown with the last system
                    // settings. Otherwise they are only stored.
                    case DevSettingsRegs2 regs:     if (_showSettings)
                                                        _presenter.ProcessUserSettings(_sysSettings2, regs);
                                                    else
                                                        _presenter.ProcessDevSettings(regs);
                                                    // Cleared after a single device block, so later
                                                    // reads go back to being stored only.
                                                    _showSettings = false;
                        break;
                    case ReadingsRegs2 regs:        _presenter.ProcessReadings(regs);
                        break;
                    case AlarmsRegs2 regs:          _presenter.ProcessAlarms(regs);
                        break;
                    case PowerDemandRegs2 regs:     _presenter.ProcessPowerDemand(regs);
                        break;
                    case TripHistRegs2 regs:        ProcessTripHist(regs);
                        break;
                    // The trip index is the register offset from TRIP_DATA2 divided by the
                    // registers per trip block. With a 64-byte block of 32 registers, TRIP_DATA2 +
                    // 64 gives trip 2.
                    case TripDataRegs2 regs:        ProcessTripData((reg - ModbusRegs.TRIP_DATA2) / (Marshal.SizeOf(typeof(TripDataRegs2)) / 2), regs);
                        break;
                    // The group index is the register offset from SAMPLES2 divided by
                    // SAMPLES_PER_CYCLE. ProcessSampleGrp splits it into set, cycle and channel.
                    case SampleGrpRegs2 regs:       ProcessSampleGrp((reg - ModbusRegs.SAMPLES2) / ProtocolConst.SAMPLES_PER_CYCLE, regs);
                        break;
                    case UnitSettingsRegs1 regs:    _presenter.ProcessUnitSettings(regs);
                        break;
                    case DevSettingsRegs1Ex regs:   _presenter.ElvoVioCtrl.DevSettingsRegs1Ex = regs;
                        break;
                    case DevSettingsRegs1 regs:     _presenter.ElvoVioCtrl.DevSettingsRegs1 = regs;
                                                    _presenter.SetSystemSettings(regs);
                        break;
                    case DevSettingsRegs1Ex2 regs:  _presenter.ElvoVioCtrl.DevSettingsRegs1Ex2 = regs;
                        break;
                    case DevSettingsRegs1Ex3 regs:  _presenter.ProcessSettings3(regs);
                        break;
                    case ReadingsRegs1 regs:        _presenter.DisplayReadings(regs);
                                                    _presenter.DisplayAlarms(regs.Alarms);
                                                    _presenter.DisplayStatusTU(regs.Alarms);
                        break;
                    case TripHistRegs1 regs:        _presenter.ProcessTripHist(regs);
                        break;
                    case TripHistRegs1Ex regs:      _presenter.ProcessTripHistExt(regs);
                        break;
                }
            }
            catch (Exception e)
            {
                InternalError(e);
            }
        }

        /// <summary>
        /// The counts come first; the stored trips (at most NUM_TRIP_BUFFERS) are read after them.
        /// </summary>
        private void ProcessTripHist(TripHistRegs2 regs)
        {
            // Starts a fresh history on every read, tagged with the current firmware revision.
            _tripHist = new TripHist { NumBufs = regs.NumBufs, Version = _presenter.FrmRev };
            _tripHist.Totals.Trips = regs.Trips;
            // Reads no more buffers than the program can hold. If NUM_TRIP_BUFFERS were 8 and
            // NumBufs were 12, eight reads would be queued.
            int bufs = Math.Min((int)ProtocolConst.NUM_TRIP_BUFFERS, _tripHist.NumBufs);
            for (int t = 0; t < bufs; t++)
            {
                QueueModbus(ReadReqs(new[] { (ModbusRegs.TripData(t), typeof(TripDataRegs2)) })[0]);
            }
            // With no stored trips, the history is finished at once.
            if (bufs == 0)
                ProcessTripHistory();
        }

        private void ProcessTripData(int trip, TripDataRegs2 regs)
        {
            // Each buffer is converted by the presenter and stored at its trip index.
            _tripHist.TripBuf[trip] = _presenter.ConvertTripData(trip, regs);
            // The history is complete when the last expected buffer arrives. This relies on the
            // reads being answered in order, one at a time.
            if (trip == Math.Min((int)ProtocolConst.NUM_TRIP_BUFFERS, _tripHist.NumBufs) - 1)
                ProcessTripHistory();
        }

        /// <summary>
        /// As in ModelMsgs, the trip waveforms are read unless the unit's history is already shown
        /// with the same total trip count; firmware before PARTIAL_WAVEFORMS_SUPPORT serves none.
        /// </summary>
        private void ProcessTripHistory()
        {
            // The waveforms are skipped when the view already shows trip unit data with the same
            // total, or when the firmware is older than PARTIAL_WAVEFORMS_SUPPORT.
            bool getTrips = !(_presenter.TripHistoryCtrl.TripHistorySource == DATA_SOURCE.DATA_TRIP_UNIT &&
                TripHistory.GetTotalTripsNum(_tripHist) == TripHistory.GetTotalTripsNum(_presenter.TripHistoryCtrl.TripHist)) &&
                _presenter.FrmRev >= ModbusConst.PARTIAL_WAVEFORMS_SUPPORT;
            _presenter.ProcessTripHistory(_tripHist, getTrips);
            if (getTrips)
                QueueSamples(1, Math.Min((int)ProtocolConst.NUM_TRIP_BUFFERS, _tripHist.NumBufs));
        }

        /// <summary>
        /// One read per set, cycle and channel.
        /// </summary>
        private void QueueSamples(int first, int last)
        {
            _presenter.ProgressStart("Getting Samples from Trip Unit ...", false);
            _logWriter.log("Getting Samples");
            // Queues NUM_SAMPLE_GRPS × NUM_CHANNELS reads per set; for example, 4 cycles and 4
            // channels give 16 reads.
            for (int set = first; set <= last; set++)
                for (int cycle = 0; cycle < ProtocolConst.NUM_SAMPLE_GRPS; cycle++)
                    for (int channel = 0; channel < ProtocolConst.NUM_CHANNELS; channel++)
                        QueueModbus(ReadReqs(new[] { (ModbusRegs.Samples(set, cycle, channel), typeof(SampleGrpRegs2)) })[0]);
        }

        /// <summary>
        /// group is the sample group's index from SAMPLES2 (see ModbusRegs.Samples). The live set
        /// is stamped with the time it was read.
        /// </summary>
        private void ProcessSampleGrp(int group, SampleGrpRegs2 regs)
        {
            // Trace with NUM_CHANNELS 4 and NUM_SAMPLE_GRPS 3: group 14 gives channel 14 % 4 = 2,
            // cycle 3 % 3 = 0 and set 14 / 4 / 3 = 1.
            int channel = group % ProtocolConst.NUM_CHANNELS;
            int cycle = group / ProtocolConst.NUM_CHANNELS % ProtocolConst.NUM_SAMPLE_GRPS;
            int set = group / ProtocolConst.NUM_CHANNELS / ProtocolConst.NUM_SAMPLE_GRPS;
            _presenter.ProcessSampleGrp(regs, new TimeDate(DateTime.Now), set, cycle, channel);
        }

        /// <summary>
        /// Retries or gives up on every request older than the response timeout, as ModelMsgs does.
        /// </summary>
        protected override void CheckMsgTimeout()
        {
            try
            {
                // The timeout setting is converted to milliseconds plus one. A setting of 1.5 s
                // gives 1501 ms.
                TimeSpan time = new TimeSpan(0, 0, 0, 0, (ushort)((decimal)Properties.Settings.Default["ResponseTimeout"] * 1000) + 1);
                // A copy of the list is iterated, because entries are removed inside the loop.
                foreach (SentMsgModbusTcp e in _sentModbus.ToList())
                {
                    if (DateTime.Now - e.Time > time)
                    {
                        // Any partial frame is dropped, so it cannot be joined to the reply to a
                        // retry.
                        Array.Resize(ref _completeInputBuffer, 0);
                        if (e.Retries < (ushort)Properties.Settings.Default["RetriesPerRequest"])
                        {
                            // The retry goes out with a new id and one more retry counted. The old
                            // entry is removed below, so a late reply to it is dropped.
                            SendMsg(e.Message, e.Retries + 1);
                        }
                        else
                        {
                            // Once the retries are used up, the error clears the queues and the
                            // progress display is hidden.
                            CommunicationError($"No Response to Register: {StartReg(e.Message)}");
                            _presenter.ProgressHide();
                        }
                        // The entry is removed in both cases.
                        _sentModbus.Remove(e);
                    }
                }
            }
            catch (Exception e)
            {
                InternalError(e);
            }
        }

        public override void GetDynamics(ModbusTcpReq[] msgs)
        {
            foreach (ModbusTcpReq msg in msgs)
            {
                QueueModbus(msg);
            }
        }

        protected override void GetUpdates()
        {
            // A scan reads the readings block for ELVOVIO, or the readings and power demand blocks
            // for other units.
            GetDynamics(ReadReqs(Regs1 ? DYNAMICS_REGS1 : DYNAMICS_REGS2));
        }

        /// <summary>
        /// The ELVOVIO tab gets its settings with the trip history.
        /// </summary>
        public override void GetSettings(SwVer ver)
        {
            try
            {
                // The settings source is marked NONE until the blocks arrive.
                _presenter.SettingsSource = DATA_SOURCE.DATA_NONE;
                _showSettings = true;
                // Setting _showSettings first makes the device block read here go to
                // ProcessUserSettings.
                foreach (ModbusTcpReq req in Regs1 ? ReadReqs(SETTINGS_REGS1.Concat(TRIP_REGS1)) : ReadReqs(SETTINGS_REGS2))
                {
                    QueueModbus(req);
                }
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        public override void GetWaveforms()
        {
            try
            {
                // Reads only set 0, the live waveforms. The reply arrives stamped with the time it
                // was read.
                QueueSamples(0, 0);
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        public override void GetTripHistory()
        {
            try
            {
                base.GetTripHistory();
                foreach (ModbusTcpReq req in ReadReqs(Regs1 ? TRIP_REGS1 : TRIP_REGS2))
                {
                    QueueModbus(req);
                }
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        /// <summary>
        /// The device settings and the power demand period are written, then the settings are read
        /// back and shown.
        /// </summary>
        public override void ApplySettingsRegs2(DevSettingsRegs2 dev2, byte period)
        {
            try
            {
                // Both writes and the read-back are queued. Because only one request is in flight
                // at a time, they go out in this order.
                WriteRegs(ModbusRegs.DEV_SETTINGS2, Support.StructureToByteArray(dev2));
                // The key and the period are passed as the command's key and value registers.
                WriteCommand(MsgCode.SET_POWER_DEMAND, 0x5657, period);
                // The read-back uses GetSettings, so the settings that come back are shown.
                GetSettings(_presenter.FrmRev);
            }
            catch (Exception e)
            {
                IntfPortError(e);
            }
        }

        public override void ClearEnergy()
        {
            // The command is queued and followed by a fresh scan, so the view picks up the cleared
            // values.
            WriteCommand(MsgCode.RESET_ENERGY);
            GetUpdates();
        }

        /// <summary>
        /// The mask is the one ModelMsgs sends with CLR_EVENTS.
        /// </summary>
        public override void ClearAlarms()
        {
            // The key value is passed unchanged in the command's key register.
            WriteCommand(MsgCode.CLR_EVENTS, 0xDC);
            // Reads back the readings on ELVOVIO, or only the alarms block on other units.
            GetDynamics(ReadReqs(Regs1 ? DYNAMICS_REGS1 : ALARMS_REGS2));
        }

        public override void ClearTripHistory()
        {
            // The trip history is read again after the clear, which starts a new history build.
            WriteCommand(MsgCode.CLR_TRIP_HIST);
            GetTripHistory();
        }

        public override void ResetPowerDemand()
        {
            // The key value is passed unchanged in the command's key register, with the value
            // register left at 0.
            WriteCommand(MsgCode.SET_POWER_DEMAND, 0xDEAD);
            GetUpdates();
        }

        /// <summary>
        /// cmd is the code FormBrkCtrl gives, MsgCode.SET_STT or MsgCode.CLOSE_BRK. As in
        /// ModelMsgs, a trip is followed by the trip history.
        /// </summary>
        public override void TripCloseBrk(byte cmd)
        {
            // The command is written with key and value at 0.
            WriteCommand(cmd);
            if (cmd == MsgCode.SET_STT)
                GetTripHistory();
            GetUpdates();
        }

        /// <summary>
        /// The switch (FormBrkCtrl.QT_ON or QT_OFF) is the key, as the one value of CLR_EVENTS is.
        /// </summary>
        public override void SetQT(ushort cmd)
        {
            WriteCommand(MsgCode.SET_QT, cmd);
            GetUpdates();
        }
    }
}
