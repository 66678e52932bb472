/*
 * Wraps two ways of talking to an instrument: a serial port, which FTDI lookups can locate by
 * device description, and a TCP connection. Serial input is either polled through the
 * GetInputBytes and GetInputLine reads or, when Async is on, pushed to the registered callback
 * from DataReceived. TCP input goes through a self-renewing BeginRead loop into that same
 * callback. The serial side needs Init or the named Open before reads and writes, and the TCP side
 * needs IntfOpen before SendData. Both paths share one callback slot, and Dispose releases the
 * port and closes any TCP connection.
 */
using FTD2XX_NET;
using System;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ELVOVIO
{
    public class CommIntf : IDisposable
    {
        // known devices
        public const string        FTDI_ELVOVIO_MP_II    = "AC-PRO-MP-II";    // FT232R USB UART
        public const string        FTDI_ELVOVIO_II       = "AC-PRO-II";       // FT232R USB UART
        public const string        FTDI_ELVOVIO_NW       = "AC-PRO-NW";       // FT232R USB UART
        public const string        FTDI_ELVOVIO_RC       = "AC-PRO-RC";       // FT232R USB UART
        public const string        FTDI_ELVOVIO_GF       = "AC-PRO-II-GF";    // FT232R USB UART
        public const string        FTDI_QT_IM           = "QT-IM";           // FT230X Basic UART

        /// <summary>
        /// Values run from NONE = 0 to RS232 = 8; OFF, DISCONN and TEST_DAT are all 0, so a stored
        /// 0 can't tell them apart and each compares equal to NONE.
        /// </summary>
        public enum CONNECTION
        {
            NONE = 0,
            USB,
            NET,
            USB_MODBUS,
            NET_MODBUS,
            USBD,
            USB24,
            Modbus,
            RS232,
            // Names other parts of the program use for the unconnected state.
            OFF = NONE,
            DISCONN = NONE,
            TEST_DAT = NONE
        };

        /// <summary>
        /// Called on a background thread raised by SerialPort or by the TCP read completion, not on
        /// the thread that opened the interface.
        /// </summary>
        public delegate void DataInputCallback(ref byte[] data);
        /// <summary>
        /// Single slot set by both SetComCallback and SetNetCallback; whichever was called last
        /// receives serial and network data alike.
        /// </summary>
        private DataInputCallback _inCallback = null;
        /// <summary>
        /// When false, DataReceived ignores arrivals and the bytes wait in the port for the polling
        /// reads.
        /// </summary>
        private bool _asyncMode = false;

        // TCP Api (Remote control of instruments)
        private TcpClient _client = null;
        private NetworkStream _stream = null;
        /// <summary>
        /// Reused by every BeginRead; GetInputData copies out of it before it starts the next read.
        /// </summary>
        private byte[] _inputBuffer;
        /// <summary>
        /// Host of the last IntfOpen; IntfOpen compares with it to choose between reconnecting and
        /// switching servers, and IntfClose doesn't clear it.
        /// </summary>
        private string _server = null;
        private const int TCP_PORT = 0xDF05; // 57349 qtUSB = 0xDF04 ELVOVIO = 0xDF05
        /// <summary>
        /// Also caps each TCP callback: a reply longer than 1536 bytes, or one split by the
        /// network, reaches the callback in several chunks.
        /// </summary>
        public const int READ_BUFFER_SIZE = 1536; // Networkstream default buffer is: 1536

        // USB Api
        private SerialPort _serialPort = new SerialPort();
        private byte[] _msgBuffer = new byte[0];    // default empty

        public CommIntf()
        {
        }

        // IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases resources; the false path does nothing.
            if (disposing)
            {
                if (_serialPort != null)
                {
                    _serialPort.Dispose();
                }
                IntfClose();  // disconnect tcp client
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public bool Async
        {
            get
            {
                return _asyncMode;
            }
            set
            {
                _asyncMode = value;
            }
        }

        public static string[] GetCommPorts()
        {
            return SerialPort.GetPortNames();
        }

        public void Init(string name)
        {
            _serialPort.PortName = name;
        }

        /// <summary>
        /// Parity and stops are cast straight to the Parity and StopBits enums, so parity 0 to 4
        /// means None, Odd, Even, Mark, Space and stops 1 means One, 2 Two; the defaults give 19200
        /// baud 8N1. PortName must already be set through Init or the named overload, and
        /// SerialPort.Open throws if the port is missing or busy.
        /// </summary>
        public void Open(int rate = 19200, int bits = 8, int parity = 0, int stops = 1)
        {
            _serialPort.BaudRate = rate;
            _serialPort.DataBits = bits;
            _serialPort.Parity = (Parity)parity;
            _serialPort.StopBits = (StopBits)stops;
            _serialPort.Handshake = Handshake.None;
            // With a threshold of 1, DataReceived is raised as soon as any byte arrives. Each Open
            // call keeps a single handler attached.
            _serialPort.ReceivedBytesThreshold = 1;
            // A write that can't finish within 2 s throws TimeoutException out of the Write calls.
            _serialPort.WriteTimeout = 2000;
            _serialPort.DataReceived -= new SerialDataReceivedEventHandler(DataReceived);
            _serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
            _serialPort.Open();
        }

        public void Open(string name, int rate = 19200, int bits = 8, int parity = 0, int stops = 1)
        {
            _serialPort.PortName = name;
            Open(rate, bits, parity, stops);
        }

        public void SetBaudRate(int rate)
        {
            _serialPort.BaudRate = rate;
        }

        public int GetBaudRate()
        {
            return _serialPort.BaudRate;
        }

        public bool IsOpen()
        {
            return _serialPort.IsOpen;
        }

        public string GetName()
        {
            return _serialPort.PortName;
        }

        public void Close()
        {
            _serialPort.Close();
            System.Threading.Thread.Sleep(500);     // wait for TelnetSvr to shutdown COM port
        }

        public void SetComCallback(DataInputCallback callback)
        {
            _inCallback = callback;
        }

        public void WriteLine(string line)
        {
            // Characters outside ASCII become '?', and no terminator is appended, so the caller
            // includes any line ending it needs.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(line);
            WriteToPort(ref bytes, 0, bytes.Length);
        }

        public void WriteBytes(ref byte[] bytes)
        {
            WriteToPort(ref bytes, 0, bytes.Length);
        }

        public void WriteBytes(ref byte[] bytes, int length)
        {
            WriteToPort(ref bytes, 0, length);
        }

        public void WriteBytes(ref byte[] bytes, int offset, int length)
        {
            WriteToPort(ref bytes, offset, length);
        }

        private void WriteToPort(ref byte[] bytes, int offset, int length)
        {
            // A negative offset or a zero length writes nothing and leaves pending input in place.
            if ((offset >= 0) && (length > 0))
            {
                // Dropping unread input first means later reads see only bytes that arrived after
                // this write, such as the reply to it.
                _serialPort.DiscardInBuffer();
                _serialPort.Write(bytes, offset, length);
            }
        }

        /// <summary>
        /// Waits for serial input to go quiet, then returns everything received: it samples
        /// BytesToRead, sleeps 10 ms and stops once the count hasn't grown, giving up after at most
        /// 51 samples (about 0.5 s). The caller's array is replaced by one sized to the bytes read,
        /// or an empty one when none arrived; a closed port returns 0 and leaves the array
        /// untouched.
        /// </summary>
        public int GetInputBytes(ref byte[] bytes)
        {
            int count = 0;

            if (_serialPort.IsOpen)
            {   // wait a few loops for async bytes to finish ~one buffer at a time
                do
                {
                    int input = _serialPort.BytesToRead;
                    Thread.Sleep(10);
                    if (input >= _serialPort.BytesToRead) break;    //bytes stopped arriving
                } while (count++ < 50);
                return GetBytes(ref bytes);  //input is all done, wait done
            }

            return 0;   // no input
        }

        // wait up to 2s for count bytes
        public int GetInputBytes(ref byte[] bytes, int offset, int count)
        {
            // Polls every 10 ms until count bytes are waiting or max polls pass: count 100 gives
            // 25 polls (about 250 ms), count 1000 gives 70 (about 700 ms).
            int max = 20 + (count / 20);    // dwell time
            int dwell = 0;
            if (_serialPort.IsOpen)
            {
                while ((_serialPort.BytesToRead < count) && (dwell++ < max))
                {
                    Thread.Sleep(10);
                }
                if (_serialPort.BytesToRead > 0)
                {
                    // Read returns what is available, so the result can be below count when the
                    // wait ran out.
                    return _serialPort.Read(bytes, offset, count);
                }
            }

            return 0;   // none read
        }

        // wait up to timeout(ms) for count bytes
        public int GetInputBytes(ref byte[] bytes, int offset, int count, int timeout)
        {
            int totalbytes = 0;

            if (_serialPort.IsOpen)
            {
                try
                {
                    // The first Read blocks up to timeout ms until at least one byte arrives, and
                    // the timeout stays set on the port for later reads.
                    _serialPort.ReadTimeout = timeout;
                    totalbytes = _serialPort.Read(bytes, offset, count);
                    if (totalbytes < count)
                    {   // read remaining bytes
                        // The shortfall is topped up by the polling overload, which adds its own
                        // wait scaled to the bytes still missing.
                        totalbytes += GetInputBytes(ref bytes, offset + totalbytes, count - totalbytes);
                    }
                }
                catch (Exception)
                {
                    // Any failure, a timeout included, reports 0 even if some bytes were already
                    // copied into the array.
                    totalbytes = 0;
                }
            }

            return totalbytes;
        }

        // returns a single line (<cr>), or null on timeout or failure
        public string GetInputLine(int timeout = 5000)
        {
            try
            {
                _serialPort.ReadTimeout = timeout;
                // ReadLine strips the NewLine sequence from the returned text.
                return _serialPort.ReadLine();
            }
            catch (Exception)
            {
                // ReadLine ends at the port's NewLine, which is not set here.
                return null;
            }
        }

        // single shot input - use when waiting for known response
        private int GetBytes(ref byte[] bytes)
        {
            // Takes only what is already buffered and never waits. Example: 7 bytes pending
            // resizes the array to 7 and reads them; none pending resizes it to 0 and returns 0.
            int count = _serialPort.BytesToRead;
            Array.Resize(ref bytes, count);

            if (count > 0)
            {
                return _serialPort.Read(bytes, 0, bytes.Length);
            }

            return 0;
        }

        // callback - emits all serial port input as it arrives
        private void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // With Async off, or no callback, arrivals are left in the port for the polling reads.
            if (_asyncMode && _inCallback != null)
            {
                // The starting size doesn't matter; GetBytes resizes the array to the pending
                // count.
                byte[] bytes = new byte[10];
                GetBytes(ref bytes);
                _inCallback(ref bytes);
            }
        }

        /// <summary>
        /// Looks up the COM port name of an FTDI device whose description equals name. Returns null
        /// only if the FTDI object can't be created, an empty string when no device exists or none
        /// opens in time, and otherwise the COM name such as "COM5". The device is closed again so
        /// the COM port is free for Open.
        /// </summary>
        public string FindFTDIPort(string name)
        {
            FTDI ftdi = null;
            string port = null;
            try
            {
                ftdi = new FTDI();
                port = String.Empty;

                uint device_count = 0;
                if (ftdi.GetNumberOfDevices(ref device_count) == FTDI.FT_STATUS.FT_OK)
                {
                    if (device_count > 0)
                    {
                        int tries = 5000;
                        // tries drops by 100 after each failed open, giving up to 49 retries 100
                        // ms apart (about 4.9 s) while the device enumerates.
                        while ((ftdi.OpenByDescription(name) != FTDI.FT_STATUS.FT_OK) && (tries -= 100) > 0)
                        {
                            Thread.Sleep(100);  // hopefully usb will be ready
                        }
                        // Tells a successful open apart from the loop ending because retries ran
                        // out.
                        if (ftdi.IsOpen)
                        {
                            ftdi.GetCOMPort(out port);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignore
            }
            finally
            {
                if ((ftdi != null) && (ftdi.IsOpen == true))
                {
                    ftdi.Close();
                }
            }

            return port;
        }

        // Find multiple FTDI ports
        public PortFTDI[] FindFTDIPorts(string name)
        {
            // Lists every FT232R device as a port and description pair, with devices described as
            // name first. Returns null only if the FTDI object can't be created; otherwise it
            // returns a possibly empty array that keeps entries gathered before any exception.
            FTDI ftdi = null;
            List<PortFTDI> ports = null;

            try
            {
                ftdi = new FTDI();
                ports = new List<PortFTDI>();

                uint device_count = 0;
                if (ftdi.GetNumberOfDevices(ref device_count) == FTDI.FT_STATUS.FT_OK)
                {
                    if (device_count > 0)
                    {
                        // Each pass spends 100 of 10000, so there are up to 99 waits of 100 ms for
                        // nodes still of unknown type; after that the list is used as it stands.
                        int tries = 100 * 100;    // 10s
                        FTDI.FT_DEVICE_INFO_NODE[] ftdi_device_list = new FTDI.FT_DEVICE_INFO_NODE[device_count];
                        while ((ftdi.GetDeviceList(ftdi_device_list) == FTDI.FT_STATUS.FT_OK) &&
                                (Array.FindAll<FTDI.FT_DEVICE_INFO_NODE>(ftdi_device_list, d => d.Type != FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN ).Length != device_count) && // wait for all nodes to be ready (type != unknown)
                                ((tries -= 100) > 0))
                        {
                            Thread.Sleep(100);
                        }

                        // sequence ports, named device first
                        List<FTDI.FT_DEVICE_INFO_NODE> sorted = new List<FTDI.FT_DEVICE_INFO_NODE>(ftdi_device_list.OrderBy(d => (d.Description != name)));

                        // OrderBy on a bool sorts false first, so nodes whose Description equals
                        // name lead, and the others keep enumeration order because the sort is
                        // stable.
                        foreach (FTDI.FT_DEVICE_INFO_NODE node in sorted)
                        {
                            // Only FT232R nodes are opened; other chip types are left out of the
                            // result.
                            if (node.Type == FTDI.FT_DEVICE.FT_DEVICE_232R)
                            {
                                // Opening by location ID tells apart devices that share one
                                // description, and each is closed before the next is opened.
                                if ((ftdi.OpenByLocation(node.LocId) == FTDI.FT_STATUS.FT_OK) && ftdi.IsOpen)
                                {
                                    string port = String.Empty;
                                    if(ftdi.GetCOMPort(out port) == FTDI.FT_STATUS.FT_OK)
                                    {
                                        ports.Add(new PortFTDI() { Port = port, Name = node.Description });
                                    }
                                    ftdi.Close();
                                }
                            }
                        }                        
                    }
                }
            }
            catch (Exception)
            {
                // ignore
            }
            finally
            {
                if ((ftdi != null) && (ftdi.IsOpen == true))
                {
                    ftdi.Close();
                }
            }

            return ports?.ToArray();
        }

        /// <summary>
        /// Completion handler of the TCP read loop: each successful read copies the received bytes
        /// out, hands them to the callback, then starts the next read on the same buffer. A zero
        /// count means the peer closed the connection; that, or any exception such as a closed
        /// stream or a failing callback, ends the loop without restarting it.
        /// </summary>
        private void GetInputData(IAsyncResult ar)
        {
            try
            {
                int count = _stream.EndRead(ar);
                if (ar.IsCompleted && (count > 0))
                {
                    // A new array for every read: the callback may hand it on to another thread
                    // (Presenter.CompleteMessage) while the next read is already running.
                    _msgBuffer = new byte[count];
                    Array.Copy(_inputBuffer, _msgBuffer, count);

                    _inCallback(ref _msgBuffer);

                    // Restarting only after the callback returns keeps chunks in order and lets
                    // _inputBuffer be reused.
                    _stream.BeginRead(_inputBuffer, 0, _inputBuffer.Length, new AsyncCallback(GetInputData), _inputBuffer);
                }
            }
            catch (Exception)
            {
                // ignore I/O error, exit loop
                return;
            }
        }

        /// <summary>
        /// Blocking write; _stream exists only once IntfOpen has reached ClientStart.
        /// </summary>
        public void SendData(ref byte[] data)
        {
            _stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Connects to server and starts the read loop. For the same server it reconnects only when
        /// the test below finds the link down; a different server has its old link closed first.
        /// TcpClient's constructor connects synchronously and throws on failure, leaving this
        /// method before its return, with _server already holding the new name. The result is the
        /// same test IsConnected makes.
        /// </summary>
        public bool IntfOpen(string server, int port = TCP_PORT)
        {
            if (_server == server)
            {   // same server, connect with existing port if not currently connected
                // && binds tighter than ||, so this reads as (server known and client missing or
                // disconnected) or no stream yet.
                if ((_server != null) && ((_client == null) || (_client.Connected == false)) || (_stream == null))
                {   // connection to server lost
                    if (_stream != null) _stream.Close();
                    if (_client != null) _client.Close();

                    _client = new TcpClient(server, port);
                    if (_client != null) ClientStart();
                }
            }
            else
            {   // new server - connect to new port
                if (_server != null)
                {
                    if (_stream != null) _stream.Close();
                    if (_client != null) _client.Close();
                }
                _server = server;
                _client = new TcpClient(server, port);
                ClientStart();
            }

            return (_server != null) && (_client != null) && (_client.Connected == true) && (_stream != null);
        }

        /// <summary>
        /// Leaves _server and the field references in place; Dispose also calls this.
        /// </summary>
        public void IntfClose()
        {
            if (_stream != null) _stream.Close();
            if (_client != null) _client.Close();
        }

        // set TCP Api DataInput callback
        public void SetNetCallback(DataInputCallback callback)
        {
            _inCallback = callback;
        }

        public bool IsConnected()
        {
            return ((_server != null) && (_client != null) && (_client.Connected == true) && (_stream != null));
        }

        /// <summary>
        /// Takes the stream of the just-connected client and issues the first BeginRead;
        /// GetInputData keeps the loop going from there.
        /// </summary>
        private void ClientStart()
        {
            _stream = _client.GetStream();
            if (_stream.CanRead)
            {
                _inputBuffer = new byte[READ_BUFFER_SIZE];
                _stream.BeginRead(_inputBuffer, 0, _inputBuffer.Length, new AsyncCallback(GetInputData), _inputBuffer);
            }
            else
            {
                _stream.Close();
                _client.Close();
            }
        }

        // simple formatter for local IP
        public static string LocalIP(IPAddress address)
        {
            if (IPAddress.IsLoopback(address))
            {
                return "Local";
            }
            return address.ToString();
        }
    }

    /// <summary>
    /// Result entry of FindFTDIPorts; ToString gives, for example, "COM3(AC-PRO-II)".
    /// </summary>
    public class PortFTDI
    {
        public string Port;
        public string Name;

        public override string ToString()
        {
            return $"{Port}({Name})";
        }
    }

}
