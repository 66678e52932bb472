/*
 * Runs a firmware upgrade for the unit behind one connection point: the user confirms, picks an
 * image file, and a background worker erases, programs and restarts one or two devices over a
 * message link. The form never touches the port itself; every send, reply read, baud change and
 * settings save goes out through the Command event, and replies come back inside the event args.
 * ReadFirmwareImage fills the image arrays on the UI thread, then the worker runs
 * DownloadFirmware, which calls ClearApplication, DoDownload and FinishDownload for each device.
 * The shared _ready event holds the worker until the settings save is signalled, and timer1 acts
 * as a watchdog on the UI thread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    ///  Class Firmware Form.
    /// </summary>
    public partial class FormFirmware : Form
    {
        /// <summary>
        /// Decides the file layout, which devices are programmed and which texts appear. Only the
        /// two-argument constructor sets it, so the designer constructor leaves it at 0, which
        /// takes every default branch.
        /// </summary>
        private byte _connectionPoint;
        /// <summary>
        /// When true, each device other than the connection point gets a second ClearApplication
        /// just before its download starts, and the reply to that call is ignored.
        /// </summary>
        private bool _dwnldOnly;

        /// <summary>
        /// Filled by ReadFirmwareImage and picked by device number in DoDownload. Which arrays are
        /// filled depends on _connectionPoint: for example, 2 and 42 fill _ldFirmware and
        /// _tuFirmware, 35 fills only _bleFirmware, and 24 fills only _imFirmware.
        /// </summary>
        private byte[] _ldFirmware, _tuFirmware, _imFirmware, _bleFirmware;

        /// <summary>
        /// Shared logger instance; each stage of the upgrade writes a line here, so the log shows
        /// how far a failed run got.
        /// </summary>
        private LogWriter _logWriter = LogWriter.Instance;

        private const string INITIAL_TEXT =
            "All the User Settings and the Trip Data may be lost!\r\n" +
            "The unit will be nonoperational for at least 3-5 minutes!\r\n" +
            "When you click OK and select a file, you will not be able to go back!\r\n" +
            "Remove the unit from service and press OK button to proceed.\r\n" +
            "For reference only, the existing Settings and Trip Data will automatically be saved to your PC.\r\n" +
            "See the Help menu for the location of these files.\r\n";
        private const string INITIAL_TEXT_QT_IM =
            "The unit will be nonoperational for at least 3-5 minutes!\r\n" +
            "When you click OK and select a file, you will not be able to go back!\r\n" +
            "Remove the unit from service and press OK button to proceed.\r\n";
        private const string INITIAL_TEXT_USB_BT_DONGLE =
            "The USB Wireless Dongle will be nonoperational for at least 3-5 minutes!\r\n" +
            "When you click OK and select a file, you will not be able to go back!\r\n" +
            "Press OK button to proceed.\r\n";
        private const string INITIAL_TEXT_QTD2 =
            "The BREAKER-IQ will be nonoperational for at least 3-5 minutes!\r\n" +
            "This will update the BREAKER-IQ firmware only. The Trip Unit will not be affected.\r\n" +
            "When you click OK and select a file, you will not be able to go back!\r\n" +
            "Press OK button to proceed.\r\n";

        /// <summary>
        /// Progress text keyed by device number, looked up in DownloadFirmware just before each
        /// DoDownload. A device with no entry gets an empty message box. Entries 2 and 42 carry the
        /// same text, as do 1 and 41.
        /// </summary>
        private static Tuple<byte, string>[] DIALOG_TEXT = new Tuple<byte, string>[]
        {
            new Tuple<byte, string>(2,
                "Upgrading the Local Display firmware...\r\n" +
                "Make sure that the Local Display screen is blank and\r\n" +
                "the 'COMM ACTIVE' LED is blinking.\r\n"),
            new Tuple<byte, string>(1,
                "Upgrading the Trip Unit firmware...\r\n" +
                "Make sure that the Local Display screen is blank and\r\n" +
                "the 'OK' LED is blinking.\r\n"),
            new Tuple<byte, string>(42,
                "Upgrading the Local Display firmware...\r\n" +
                "Make sure that the Local Display screen is blank and\r\n" +
                "the 'COMM ACTIVE' LED is blinking.\r\n"),
            new Tuple<byte, string>(41,
                "Upgrading the Trip Unit firmware...\r\n" +
                "Make sure that the Local Display screen is blank and\r\n" +
                "the 'OK' LED is blinking.\r\n"),
            new Tuple<byte, string>(15,
                "Upgrading the Trip Unit firmware...\r\n" +
                "Make sure that the display screen is blank and\r\n" +
                "the 'OK' LED is blinking.\r\n"),
            new Tuple<byte, string>(19,
                "Upgrading the Wireless Module firmware...\r\n" +
                "Make sure that the display screen is blank and\r\n" +
                "the 'RS485' LED is blinking.\r\n"),
            new Tuple<byte, string>(35,
                "Upgrading the Wireless USB Dongle firmware...\r\n"),
            new Tuple<byte, string>(MODBUS.ModbusConst.BREAKER_IQ_PID,
                "Upgrading the BREAKER-IQ firmware...\r\n"),
            new Tuple<byte, string>(36,
                "Upgrading the Wireless Module firmware...\r\n"),
            new Tuple<byte, string>(24,
                "Upgrading the QT IM firmware...")
        };

        private const string UPGRADING_FIRMWARE_LD =
            "Upgrading the Local Display firmware...\r\n" +
            "Make sure that the Local Display screen is blank and\r\n" +
            "the 'COMM ACTIVE' LED is blinking.\r\n";
        private const string UPGRADING_FIRMWARE_TU =
            "Upgrading the Trip Unit firmware...\r\n" +
            "Make sure that the Local Display screen is blank and\r\n" +
            "the 'OK' LED is blinking.\r\n";
        private const string UPGRADING_FIRMWARE_ELVOVIO_NW =
            "Upgrading the Trip Unit firmware...\r\n" +
            "Make sure that the display screen is blank and\r\n" +
            "the 'OK' LED is blinking.\r\n";
        private const string UPGRADING_FIRMWARE_ELVOVIO_NW_BLE =
            "Upgrading the Wireless Module firmware...\r\n" +
            "Make sure that the display screen is blank and\r\n" +
            "the 'RS485' LED is blinking.\r\n";
        private const string UPGRADING_FIRMWARE_BLE_DONGLE =
            "Upgrading the Wireless USB Dongle firmware...\r\n";
        private const string UPGRADING_FIRMWARE_QTD2 =
            "Upgrading the BREAKER-IQ firmware...\r\n";
        private const string UPGRADING_FIRMWARE_QTD2_BLE =
            "Upgrading the Wireless Module firmware...\r\n";
        private const string UPGRADING_FIRMWARE_QT_IM =
            "Upgrading the QT IM firmware...";
        /// <summary>
        /// Shown after a failed download, after a watchdog timeout, and when the chosen image file
        /// cannot be read or validated.
        /// </summary>
        private const string UPGRADE_ERROR =
            "Firmware Upgrade Error!\r\n" +
            "Reconnect the unit, restart this application and try again or\r\n" +
            "contact Northgate Switchgear Support for help.";
        private const string CONNECT_ERROR =
            "Can not connect to Trip Unit!\r\n" +
            "Reconnect the unit, restart this application and try again or\r\n" +
            "contact Northgate Switchgear Support for help.";
        private const string UPGRADE_COMPLETE =
            "Firmware upgrade complete.\r\n\r\n" +
            "Commission, verify firmware revision, and test\r\n" +
            "trip unit prior to placing back in service.";
        private const string UPGRADE_COMPLETE_QT_IM =
            "Firmware upgrade complete.\r\n\r\n" +
            "Cycle QT-IM power, connect to trip unit and QT-Display,\r\n" +
            "and verify proper display prior to placing back in service.";
        private const string UPGRADE_COMPLETE_QTD2 =
            "Firmware upgrade complete.\r\n\r\n" +
            "Connect BREAKER-IQ to Trip Unit and verify proper operation.";
        /// <summary>
        /// Asked when erasing a device returns a NAK with error 30. Answering Yes drops the second
        /// device and programs only the connection point; any other answer ends the run as failed.
        /// </summary>
        private const string ELVOVIO_NW_BLE_NOT_AVAILABLE =
            "Wireless Module not available!\r\n" +
            "Do you want to upgrade Trip Unit firmware only?\r\n";
        /// <summary>
        /// Same choice as above, asked for a NAK with error 2610.
        /// </summary>
        private const string QTD2_BLE_NOT_AVAILABLE =
            "Wireless Module not available!\r\n" +
            "Do you want to upgrade BREAKER-IQ firmware only?\r\n";

        /// <summary>
        /// Starts set, so the worker can run at once. buttonOK_Click resets it before requesting
        /// the settings save. Assigning Upgrading sets it again, and DoWork sets it once the
        /// download ends.
        /// </summary>
        private System.Threading.ManualResetEventSlim _ready = new ManualResetEventSlim(true);
        /// <summary>
        /// True until a download succeeds. Afterwards the OK button closes the form with
        /// DialogResult.OK instead of starting another upgrade.
        /// </summary>
        private bool _startDownload = true;

        /// <summary>
        /// An event for handling the Command event.
        /// </summary>
        public event EventHandler Command;

        /// <summary>
        /// Handle the acquisition of the manualResetEventSlim.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public bool Upgrading
        {
            // True while the event is reset, that is, from the OK click until Upgrading is
            // assigned or the worker finishes.
            get { return !_ready.IsSet; }
            // Any assigned value, true or false, sets the event and releases a worker waiting in
            // DoWork.
            set { _ready.Set(); }
        }

        /// <summary>
        /// Used by the designer; it leaves _connectionPoint at 0 and _dwnldOnly false.
        /// </summary>
        public FormFirmware()
        {
            InitializeComponent();
        }

        public FormFirmware(byte connectionPoint, bool dwnldOnly)
            : this()
        {
            // These two values are set only here and steer the whole upgrade.
            _connectionPoint = connectionPoint;
            _dwnldOnly = dwnldOnly;
        }

        private void FormFirmware_Load(object sender, EventArgs e)
        {
            // Scales the form font by the main window zoom. The message box then takes 1.2 times
            // that scaled size in bold: for example, an 8 pt base at zoom 1.5 gives 12 pt for the
            // form and 14.4 pt for the message box.
            Font = new Font(Font.FontFamily, Font.Size * FormMain.ZoomFactor);
            textBoxUserMsg.Font = new Font(textBoxUserMsg.Font.FontFamily, Font.Size * 1.2f, FontStyle.Bold);
        }

        private void FormFirmware_Shown(object sender, EventArgs e)
        {
            string text = "";

            // Connection points 24, 35 and BREAKER_IQ_PID get their own warning; every other value
            // gets the general one.
            switch (_connectionPoint)
            {
                case 24:
                    text = INITIAL_TEXT_QT_IM;
                    break;
                case 35:
                    text = INITIAL_TEXT_USB_BT_DONGLE;
                    break;
                case MODBUS.ModbusConst.BREAKER_IQ_PID:
                    text = INITIAL_TEXT_QTD2;
                    break;
                default:
                    text = INITIAL_TEXT;
                    break;
            }
            ShowText(text);
        }

        private void EnableButton(Button button, bool enable)
        {
            // Invoke runs the change on the UI thread and waits for it, so the worker can call
            // this. When called from the UI thread, the delegate runs directly.
            Invoke(new MethodInvoker(delegate
            {
                button.Enabled = enable;
            }));
        }

        private void ShowText(string text)
        {
            // Uses the same marshalling as EnableButton; Invalidate asks for a repaint so the new
            // text shows while the worker is still busy.
            Invoke(new MethodInvoker(delegate
            {
                textBoxUserMsg.Text = text;
                textBoxUserMsg.Invalidate();
            }));
        }

        private void IntfPortError(Exception msg)
        {
            // Marshals to the UI thread, because the worker calls this. It stops the watchdog,
            // leaves only Cancel usable, logs the error, and hands the exception to the Command
            // handler as an error command.
            WinFormsSupport.InvokeIfRequired(this, (c) =>
            {
                timer1.Enabled = false;
                EnableButton(buttonCancel, true);
                EnableButton(buttonOK, false);
                // Takes the line number of the frame three levels up the call stack. It reads 0
                // when no debug symbols are available.
                var frame = new System.Diagnostics.StackFrame(3, true);
                _logWriter.log(String.Format("Firmware Upgrade Interface Port Error ({0}): {1}", frame.GetFileLineNumber(), msg.Message));
                if (Command != null)
                {
                    Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR,
                        msg, "Firmware Upgrade -"));
                }
            });
        }

        private void SendMsg(ElvoVioMsg msg)
        {
            // Like SetBaudRate, SetPortAsync and SaveSettsTripHist, this only raises Command with
            // a typed argument. With no subscriber nothing happens, and GetResponse then returns
            // null.
            if (Command != null)
            {
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SEND_MSG, msg));
            }
        }

        private void SetBaudRate(uint rate)
        {
            if (Command != null)
            {
                // Changes the local port rate. In DownloadFirmware it follows an ACKed
                // MsgSetBaudRate, except for the reset to BASIC_BAUD_RATE at the end of each
                // device.
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SET_BAUD_RATE, rate));
            }
        }

        private void SetPortAsync(bool async)
        {
            if (Command != null)
            {
                // DownloadFirmware switches async off before its request and reply exchanges,
                // where each SendMsg is followed by a GetResponse.
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SET_PORT_ASYNC, async));
            }
        }

        private void SaveSettsTripHist()
        {
            // Carries no payload; where the settings and trip history are saved is up to the
            // handler.
            var cmd = new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SAVE_SETTS_TH);

            if (Command != null)
            {
                Command(this, cmd);
            }
        }

        /// <summary>
        /// The handler puts the reply in cmd.Cmd; null means no reply, and anything that is not an
        /// ElvoVioMsg makes the cast throw.
        /// </summary>
        private ElvoVioMsg GetResponse(bool quiet = false)
        {
            // quiet is passed inside the args to the handler; ClearApplication passes true for its
            // first read.
            var cmd = new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_READ_MSG, quiet);

            if (Command != null)
            {
                Command(this, cmd);
            }
            return (ElvoVioMsg)cmd.Cmd;
        }

        private Type GetResponseType()
        {
            var msg = GetResponse();
            // Null means no reply, so any comparison with typeof(MsgACK) then fails and the caller
            // treats it as a non-ACK.
            return msg != null ? msg.GetType() : null;
        }

        private DialogResult ReadFirmwareImage()
        {
            _logWriter.log("Firmware Download Read Firmware Image");
            // Offers a default file name with a .bin filter first; RestoreDirectory puts the
            // working directory back after the dialog closes.
            openFileDialog1.Filter = "Firmware files (*.bin)|*.bin|All files (*.*)|*.*";
            openFileDialog1.FileName = "AC-PRO-II.bin";
            openFileDialog1.FilterIndex = 1; //Firmware files (*.bin)
            openFileDialog1.RestoreDirectory = true;
            // Any result other than OK skips reading and is passed back unchanged, so a cancelled
            // pick leaves buttonOK_Click doing nothing.
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    // Layout: an 8-byte UInt64 tag, then one or two images, each preceded by a
                    // UInt32 length (24 has no length field). BinaryReader reads both values
                    // little-endian.
                    using (BinaryReader reader = new BinaryReader(openFileDialog1.OpenFile()))
                    {
                        UInt64 protect;
                        UInt32 fwImageLength;
                        UInt32 fwLdImageLength;
                        // The tag is compared only after the images are read. A tag or length
                        // mismatch throws into the catch below.
                        protect = reader.ReadUInt64();
                        // Any connection point without a case reads only the tag and returns OK
                        // with no image set.
                        switch (_connectionPoint)
                        {
                            // Connection points 2 and 42 use the same order, _ldFirmware then
                            // _tuFirmware, and differ only in the expected tag.
                            case 2:
                                fwLdImageLength = reader.ReadUInt32();
                                // ReadBytes returns fewer bytes at the end of the stream, so a
                                // truncated file fails the length check instead of throwing. A
                                // length above int.MaxValue becomes negative in the cast, and
                                // ReadBytes throws instead.
                                _ldFirmware = reader.ReadBytes((int)fwLdImageLength);
                                fwImageLength = reader.ReadUInt32();
                                _tuFirmware = reader.ReadBytes((int)fwImageLength);
                                if (protect != 9029526282580359982ul ||
                                    _ldFirmware.Length != fwLdImageLength ||
                                    _tuFirmware.Length != fwImageLength)
                                    throw new Exception("Invalid AC-PRO-II Firmware File");
                                break;
                            case 42:
                                fwLdImageLength = reader.ReadUInt32();
                                _ldFirmware = reader.ReadBytes((int)fwLdImageLength);
                                fwImageLength = reader.ReadUInt32();
                                _tuFirmware = reader.ReadBytes((int)fwImageLength);
                                if (protect != 17075665217341713915ul ||
                                    _ldFirmware.Length != fwLdImageLength ||
                                    _tuFirmware.Length != fwImageLength)
                                    throw new Exception("Invalid AC-PRO-II-GF Firmware File");
                                break;
                            // Trip unit image first, then the wireless image; BREAKER_IQ_PID uses
                            // the same order.
                            case 15:
                                fwImageLength = reader.ReadUInt32();
                                _tuFirmware = reader.ReadBytes((int)fwImageLength);
                                UInt32 fwBTImageLength;
                                fwBTImageLength = reader.ReadUInt32();
                                _bleFirmware = reader.ReadBytes((int)fwBTImageLength);
                                if (protect != 10653755758133798498ul ||
                                    _tuFirmware.Length != fwImageLength ||
                                    _bleFirmware.Length != fwBTImageLength)
                                    throw new Exception("Invalid AC-PRO-NW Firmware File");
                                break;
                            // 35 carries a single image, stored in _bleFirmware.
                            case 35:
                                fwImageLength = reader.ReadUInt32();
                                _bleFirmware = reader.ReadBytes((int)fwImageLength);
                                if (protect != 10616141387256250225ul ||
                                    _bleFirmware.Length != fwImageLength)
                                    throw new Exception("Invalid Wireless USB Dongle Firmware File");
                                break;
                            case MODBUS.ModbusConst.BREAKER_IQ_PID:
                                fwImageLength = reader.ReadUInt32();
                                _tuFirmware = reader.ReadBytes((int)fwImageLength);
                                fwBTImageLength = reader.ReadUInt32();
                                _bleFirmware = reader.ReadBytes((int)fwBTImageLength);
                                if (protect != 5678084381640802940ul ||
                                    _tuFirmware.Length != fwImageLength ||
                                    _bleFirmware.Length != fwBTImageLength)
                                    throw new Exception("Invalid BREAKER-IQ Firmware File");
                                break;
                            // 24 has no length field: up to 131072 bytes after the tag are taken,
                            // and only the tag is checked.
                            case 24:
                                _imFirmware = reader.ReadBytes(128 * 1024);
                                if (protect != 12122644623359211729ul)
                                    throw new Exception("Invalid QT IM Firmware File");
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any read or validation error is shown here and returned as
                    // DialogResult.None, so buttonOK_Click shows UPGRADE_ERROR and the upgrade
                    // never starts.
                    MessageBox.Show("Could not read file from disk. Error: " +
                        ex.Message,
                        "InfoPro-AC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = DialogResult.None;
                }
            }
            return result;
        }

        private bool DownloadFirmware()
        {
            _logWriter.log("Firmware Download");
            bool status = false;
            ElvoVioMsg msg;

            try
            {
                // The device list is the connection point, followed by a second device for 2, 42,
                // 15 and BREAKER_IQ_PID (1, 41, 19 and 36 in that order). Every other connection
                // point programs only itself.
                byte[] destArr = new byte[] { };
                switch (_connectionPoint)
                {
                    case 2:
                        destArr = new byte[] { _connectionPoint, 1 };
                        break;
                    case 42:
                        destArr = new byte[] { _connectionPoint, 41 };
                        break;
                    case 15:
                        destArr = new byte[] { _connectionPoint, 19 };
                        break;
                    case MODBUS.ModbusConst.BREAKER_IQ_PID:
                        destArr = new byte[] { _connectionPoint, 36 };
                        break;
                    default:
                        destArr = new byte[] { _connectionPoint };
                        break;
                }

                // Drops the link to BASIC_BAUD_RATE first. The connection point is asked to
                // switch, and the local port follows only if it ACKs, so both ends stay at the
                // same rate.
                SetPortAsync(false);
                SendMsg(new MsgSetBaudRate(new MsgHdr(0, _connectionPoint, ProtocolConst.ADDR_LOCAL_GUI), ProtocolConst.BASIC_BAUD_RATE));
                if (GetResponseType() == typeof(MsgACK))
                {
                    SetBaudRate(ProtocolConst.BASIC_BAUD_RATE);
                }
                // Erases in reverse, the second device before the connection point. Any NAK
                // shrinks the list to the connection point alone, and because i keeps counting
                // down, the connection point is still erased. For example, with {15, 19}, a NAK at
                // i = 1 leaves {15}, and i = 0 then erases 15.
                for (var i = destArr.Length - 1; i >= 0; i--)
                {
                    var dest = destArr[i];
                    ShowText("Erasing old firmware ...");
                    try
                    {
                        msg = ClearApplication(dest);
                        // A NAK with any other error code, or a Yes answer, falls through to the
                        // shortened list. A non-Yes answer returns false, and the worker finishes
                        // as failed.
                        if (msg?.GetType() == typeof(MsgNAK))
                        {
                            // AC-PRO-NW; no BLE module is present in the unit
                            if (((MsgNAK)msg).Error == 30
                                && MessageBox.Show(ELVOVIO_NW_BLE_NOT_AVAILABLE, "InfoPro-AC",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
                            {
                                return false;
                            }
                            // QTD2; no BLE module is present in the unit
                            if (((MsgNAK)msg).Error == 2610
                                && MessageBox.Show(QTD2_BLE_NOT_AVAILABLE, "InfoPro-AC",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
                            {
                                return false;
                            }
                            destArr = new byte[] { _connectionPoint };
                        }
                    }
                    catch (Exception ex)
                    {
                        // An erase exception is only logged; erasing continues and the downloads
                        // still go ahead.
                        _logWriter.log("Firmware erase - " + ex.Message);
                    }
                }

                // Programs in forward order, connection point first. The first failed DoDownload
                // stops the loop with status false.
                foreach (var dest in destArr)
                {
                    status = false;
                    ShowText("Configuring unit ...");
                    // 600000 ms is a 10-minute watchdog, restarted for each device; if it fires,
                    // timer1_Tick shows the error.
                    // Started on the UI thread, where the timer can tick; this loop runs on the worker.
                    WinFormsSupport.InvokeIfRequired(this, (c) =>
                    {
                        // If the timer fires before the next device restarts it, timer1_Tick puts
                        // the form into the error state.
                        timer1.Interval = 600000;  //copy/CRC-CCITT needs more time
                        timer1.Enabled = true;
                    });
                    // Only second devices get this extra erase, and only when _dwnldOnly is set;
                    // its reply is discarded.
                    if (_dwnldOnly && dest != _connectionPoint)
                    {
                        ClearApplication(dest);
                    }
                    // The reply to the start command is read and discarded; success is decided
                    // only by later replies.
                    SendMsg(new ElvoVioMsg(4, 0, dest, ProtocolConst.ADDR_LOCAL_GUI));  //Device, Application Firmware Start
                    GetResponse();
                    // Rates are requested from the connection point, not dest, because it carries
                    // the link. The highest rate is used only if it exceeds BASIC_BAUD_RATE and
                    // the switch is ACKed. An empty rate list makes Max throw, which ends in the
                    // outer catch.
                    SendMsg(new ElvoVioMsg(MsgCode.REQ_BAUD_RATES, 0, _connectionPoint, ProtocolConst.ADDR_LOCAL_GUI));  //Interface Port, request baud rates
                    msg = GetResponse();
                    if (msg?.GetType() == typeof(MsgRspBaudRates))
                    {
                        var rates = (MsgRspBaudRates)msg;
                        var maxRate = rates.BaudRates.Max(rate => rate);
                        if (maxRate > ProtocolConst.BASIC_BAUD_RATE)
                        {
                            SendMsg(new MsgSetBaudRate(new MsgHdr(0, _connectionPoint, ProtocolConst.ADDR_LOCAL_GUI), maxRate));
                            if (GetResponseType() == typeof(MsgACK))
                            {
                                SetBaudRate(maxRate);
                            }
                        }
                    }
                    // Looks up dest in DIALOG_TEXT: the first entry whose number matches supplies
                    // the text, and no match gives an empty string.
                    ShowText(DIALOG_TEXT.ToList().Exists(item => item.Item1 == dest)
                        ? DIALOG_TEXT.First(item => item.Item1 == dest).Item2 : "");
                    status = DoDownload(dest);
                    if (!status)
                        break;
                    //after the second device of the unit is downloaded, reset the unit connection baud rate to 19200
                    if (dest == 1 || dest == 41 ||
                        dest == 19)
                    {
                        // Maps the second device back to its connection point (1 to 2, 41 to 42,
                        // 19 to 15). A missing ACK there marks the run failed even though the
                        // image was written.
                        byte localDst = 0;
                        if (dest == 1)
                            localDst = 2;
                        if (dest == 41)
                            localDst = 42;
                        if (dest == 19)
                            localDst = 15;
                        SendMsg(new MsgSetBaudRate(new MsgHdr(0, localDst, ProtocolConst.ADDR_LOCAL_GUI), ProtocolConst.BASIC_BAUD_RATE));
                        if (GetResponseType() != typeof(MsgACK))
                        {
                            status = false;
                        }
                    }
                    //This should always be the last section.
                    if (dest != 24)
                    {
                        // Every device except 24 leaves the local port at BASIC_BAUD_RATE before
                        // the next device begins.
                        SetBaudRate(ProtocolConst.BASIC_BAUD_RATE);
                    }
                }
            }
            catch (Exception ex)
            {
                // A port exception is reported once through IntfPortError; status keeps whatever
                // value it had when the exception was thrown.
                IntfPortError(ex);
            }
            return status;
        }

        /// <summary>
        /// Erases in two steps: code 59, then, only after an ACK, code 80 followed by a fixed 10 s
        /// wait before its reply is read. Returns the last reply, so a NAK to 59 reaches the caller
        /// unchanged, and null means no reply.
        /// </summary>
        private ElvoVioMsg ClearApplication(byte dst)
        {
            SendMsg(new ElvoVioMsg(59, 0, dst, ProtocolConst.ADDR_LOCAL_GUI));  //Device, Application Transfer
            var msg = GetResponse(true);
            if (msg?.GetType() == typeof(MsgACK))
            {
                // Waits 10 ms between the two commands; the 10 s sleep delays reading the reply to
                // code 80.
                Thread.Sleep(10);
                SendMsg(new ElvoVioMsg(80, 0, dst, ProtocolConst.ADDR_LOCAL_GUI));  //Device, Application Copy Firmware
                Thread.Sleep(10000);
                msg = GetResponse();
            }
            return msg;
        }

        /// <summary>
        /// Event for handling the OK button clicked.
        /// Do Firmware Download then close the form.
        /// </summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">The object that contains the event data.</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            _logWriter.log("Firmware Download Button OK");
            // The first press starts the upgrade. After a success, _startDownload is false and the
            // same button closes the form.
            if (_startDownload)
            {
                DialogResult res = ReadFirmwareImage();
                if (res == DialogResult.OK)
                {
                    // Both buttons stay disabled until the worker completes or the watchdog fires.
                    // ControlBox is off, so these buttons are the form's only way out.
                    EnableButton(buttonCancel, false);
                    EnableButton(buttonOK, false);

                    // 35 and BREAKER_IQ_PID skip the settings and trip-history save, so _ready
                    // stays set and the worker starts at once.
                    if (_connectionPoint != 35
                        && _connectionPoint != MODBUS.ModbusConst.BREAKER_IQ_PID)
                    {
                        // This will be signaled when we receive the MSG_ACK from the save settings thread
                        _ready.Reset();
                        SaveSettsTripHist();
                    }

                    // The image arrays are filled before this point, and the worker only reads
                    // them.
                    backgroundWorker1.RunWorkerAsync();
                }
                else if (res == DialogResult.None)
                {
                    ShowText(UPGRADE_ERROR);
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Event for handling the Cancel button clicked.
        /// Firmware Download canceled, close the form.
        /// </summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">The object that contains the event data.</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _logWriter.log("Firmware Download Button Cancel");
            // Reachable only while Cancel is enabled: before the upgrade starts, after a file read
            // error, or after a failure or timeout.
            this.Close();
        }

        private void FormFirmware_FormClosing(object sender, FormClosingEventArgs e)
        {
            _logWriter.log("Firmware Download Closing");
            // Stops the watchdog so it cannot tick against a closing form.
            timer1.Enabled = false;
        }

        /// <summary>
        /// Timer for detecting a Firmware Download that takes too long.
        /// </summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">The object that contains the event data.</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Only the UI changes here; the worker keeps running, and its completion handler later
            // replaces the message with its own result.
            _logWriter.log("Firmware Download Timeout");
            //If timer ticks before download completes, download takes too long, report error.
            timer1.Enabled = false;
            ShowText(UPGRADE_ERROR);
            EnableButton(buttonCancel, true);
            EnableButton(buttonOK, false);
        }

        /// <summary>
        /// Sends the image chosen by dst as numbered MsgPrgAppProg chunks, each of which must be
        /// ACKed, then calls FinishDownload. A dst with no case leaves bytes null, which ends in
        /// the catch.
        /// </summary>
        private bool DoDownload(byte dst)
        {
            bool status = true;

            try
            {
                int unsentBytes = 0;
                // The default chunk size, kept for 19, 35, 36 and BREAKER_IQ_PID.
                ushort tranBytes = ProtocolConst.FW_BLOCK_SIZE;
                byte[] bytes = null;  //image to be downloaded

                switch (dst)
                {
                    case 24:
                        bytes = _imFirmware;
                        // 131072 bytes in 96-byte chunks gives 1365 full chunks and a final
                        // 32-byte chunk.
                        tranBytes = 96;
                        break;
                    case 2:
                        bytes = _ldFirmware;
                        // Full blocks are kept only if the image leaves a remainder of 32 or more
                        // bytes after whole blocks. For example, a remainder of 10 or 0 selects
                        // 480-byte chunks, while a remainder of 100 keeps FW_BLOCK_SIZE.
                        tranBytes = (ushort)(bytes.Length % ProtocolConst.FW_BLOCK_SIZE >= 32 ? ProtocolConst.FW_BLOCK_SIZE : 480);
                        break;
                    case 1:
                        bytes = _tuFirmware;
                        tranBytes = (ushort)(bytes.Length % ProtocolConst.FW_BLOCK_SIZE >= 32 ? ProtocolConst.FW_BLOCK_SIZE : 480);
                        break;
                    case 42:
                        bytes = _ldFirmware;
                        tranBytes = (ushort)(bytes.Length % ProtocolConst.FW_BLOCK_SIZE >= 32 ? ProtocolConst.FW_BLOCK_SIZE : 480);
                        break;
                    case 41:
                        bytes = _tuFirmware;
                        tranBytes = (ushort)(bytes.Length % ProtocolConst.FW_BLOCK_SIZE >= 32 ? ProtocolConst.FW_BLOCK_SIZE : 480);
                        break;
                    case 15:
                        bytes = _tuFirmware;
                        tranBytes = (ushort)(bytes.Length % ProtocolConst.FW_BLOCK_SIZE >= 32 ? ProtocolConst.FW_BLOCK_SIZE : 480);
                        break;
                    case 19:
                        bytes = _bleFirmware;
                        break;
                    case 35:
                        bytes = _bleFirmware;
                        break;
                    case MODBUS.ModbusConst.BREAKER_IQ_PID:
                        bytes = _tuFirmware;
                        break;
                    case 36:
                        bytes = _bleFirmware;
                        break;
                }

                ushort tranBlocks = 0;
                // Each pass sends tranBytes from offset unsentBytes, then trims the next chunk to
                // what remains. A 1000-byte image with 480-byte chunks is sent as 480, 480 and 40,
                // and the loop ends with unsentBytes at 1000.
                while (unsentBytes < bytes.Length)
                {
                    var app = new byte[tranBytes];
                    Array.Copy(bytes, unsentBytes, app, 0, tranBytes);
                    var msg = new MsgPrgAppProg(new MsgHdr(81, 0, dst, ProtocolConst.ADDR_LOCAL_GUI),
                        tranBlocks++, app);
                    // Changes the header length from a full block to this chunk's size, a net
                    // change of tranBytes minus FW_BLOCK_SIZE.
                    msg.Hdr.Length -= ProtocolConst.FW_BLOCK_SIZE;
                    msg.Hdr.Length += tranBytes;
                    SendMsg(msg);
                    if(GetResponseType() != typeof(MsgACK))
                    {
                        status = false;
                        break;
                    }
                    // Progress is the share sent before this chunk, so the 1000-byte example
                    // reports 0, 48 and 96. The bar reaches its end only in RunWorkerCompleted.
                    var progress = unsentBytes * 100 / bytes.Length;
                    this.backgroundWorker1.ReportProgress(progress);
                    unsentBytes += tranBytes;
                    tranBytes = (ushort)((unsentBytes + tranBytes) < bytes.Length ? tranBytes : (bytes.Length - unsentBytes));
                }
                if (status)
                {
                    status = FinishDownload(dst);
                }
            }
            catch (Exception ex)
            {
                status = false;
                IntfPortError(ex);
            }
            return status;
        }

        /// <summary>
        /// Hanlde finish Firmware Download procedure.
        /// </summary>
        /// <returns>if true Firmware Download procedure completes successfully, otherwise there was an error, the target device may not function properly.</returns>
        private bool FinishDownload(byte dst)
        {
            // Logged before the end command is sent, so this line appears even when the restart
            // fails.
            _logWriter.log("Firmware Download Completed");
            bool status = false;
            try
            {
                ShowText("Restarting...");
                // Only an ACK counts as success; the wait below is 30 s for BREAKER_IQ_PID and 2 s
                // for every other device.
                SendMsg(new ElvoVioMsg(82, 0, dst, ProtocolConst.ADDR_LOCAL_GUI)); //Device, Application Firmware End
                if (GetResponseType() == typeof(MsgACK))
                {
                    //this delay allows thread executing in target device to copy the application firmware. A more accurate measure would be to
                    //poll the copy firmware thread but this method allows this procedure to be backward compatible with older devices that
                    //do not support the copy firmware thread.
                    Thread.Sleep(((dst == MODBUS.ModbusConst.BREAKER_IQ_PID) ? 30 : 2) * 1000);
                    status = true;
                }
            }
            catch (Exception ex)
            {
                IntfPortError(ex);
            }
            return status;
        }

        /// <summary>
        /// Event for handling the DoWork event.
        /// The DoWork event occurs when the RunWorkerAsync method is called.
        /// </summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">The object that contains the event data.</param>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Waits up to 120 s for _ready, then runs the download whether the event was signalled
            // or the wait timed out.
            var result = _ready.Wait(TimeSpan.FromSeconds(120));
            bool status = DownloadFirmware();
            // Sets the event again, so Upgrading reads false once the run ends, including when no
            // signal arrived.
            _ready.Set();
            // The bool returned by DownloadFirmware becomes e.Result, which RunWorkerCompleted
            // casts back.
            e.Result = status;
        }

        /// <summary>
        /// Event for handling the ProgressChanged event.
        /// The ProgressChanged event occurs when the ReportProgress method is called.
        /// </summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">The object that contains the event data.</param>
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; the 0 to 99 values from DoDownload fit the bar's default 0 to
            // 100 range.
            prgBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Event for handling the RunWorkerCompleted event.
        /// This event occurs when the asynchronous operation is complete.
        /// </summary>
        /// <param name="sender">The object which fires the event.</param>
        /// <param name="e">The object that contains the event data.</param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Stops the watchdog first, so a finished run cannot later be reported as a timeout.
            timer1.Enabled = false;
            if ((bool)e.Result)
            {
                string completeText = UPGRADE_COMPLETE;
                // 24 and BREAKER_IQ_PID get their own closing instructions; all others get the
                // general text.
                if(_connectionPoint == 24)
                {
                    completeText = UPGRADE_COMPLETE_QT_IM;
                }
                if (_connectionPoint == MODBUS.ModbusConst.BREAKER_IQ_PID)
                {
                    completeText = UPGRADE_COMPLETE_QTD2;
                }
                ShowText(completeText);

                // Fills the bar, because the last reported percentage was below 100.
                prgBar.Value = prgBar.Maximum;
                EnableButton(buttonOK, true);
                // OK now closes the form with DialogResult.OK; Cancel stays disabled from the OK
                // click.
                _startDownload = false;
            }
            else
            {
                // On failure, Cancel is the only way out and OK stays disabled, so trying again
                // requires a new form.
                _logWriter.log("Firmware Download Error");
                ShowText(UPGRADE_ERROR);
                EnableButton(buttonCancel, true);
                EnableButton(buttonOK, false);
            }
        }
    }
}
