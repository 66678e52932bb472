/*
 * Start opens a loopback listener on its own accept thread, and each accepted client gets a
 * background thread running Serve, which appends what it reads to a buffer and passes it to
 * Receive. Receive takes complete frames off the front and checks them in this order: checksum,
 * known type, length, version, then address. Only after all of these pass does it hand the decoded
 * message to Handle, while holding a lock on State, so clients on separate threads change the
 * state one at a time. Frame stamps each reply with a sequence number from one counter shared by
 * every connection, then adds its checksum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using ELVOVIO;

namespace TripUnit
{
    /// <summary>
    /// Answers the program's message protocol for one UnitState over TCP on 127.0.0.1, with the
    /// program's own message classes: a GET is answered from the state in the newest layout the
    /// program reads, a SET changes the state and is ACKed with the request's Seq, a frame with a
    /// bad checksum, length, version or address is NAKed.
    /// </summary>
    public class Unit
    {
        /// <summary>The program's network port (CommIntf.IntfOpen in Model.ConnectToElvoVio).</summary>
        public const int PORT = 57349;
        static readonly int HDR = Marshal.SizeOf(typeof(MsgHdr)), CHKSUM = (int)Marshal.OffsetOf(typeof(MsgHdr), "ChkSum");
        static readonly byte[] IFF = Encoding.ASCII.GetBytes("IFF\n");

        /// <summary>Request code to the message class it is read into (sizes the frame).</summary>
        static readonly Dictionary<byte, Type> REQUESTS = new Dictionary<byte, Type>
        {
            { MsgCode.CONNECT, typeof(MsgConnect) }, { MsgCode.GET_SW_VER, typeof(MsgGetSwVer) }, { MsgCode.GET_SER_NUM, typeof(MsgGetSerNum) },
            { MsgCode.GET_PERS, typeof(MsgGetPers) }, { MsgCode.SET_TIME_DATE, typeof(MsgTimeDate) }, { MsgCode.GET_SETTINGS, typeof(MsgGetSettings) },
            { MsgCode.SET_QT, typeof(MsgSetQTSwitch) }, { MsgCode.GET_REL_ALARMS, typeof(MsgGetRelAlarms) }, { MsgCode.GET_TRIP_HIST, typeof(MsgGetTripHist) },
            { MsgCode.CLR_TRIP_HIST, typeof(MsgClrTripHist) }, { MsgCode.GET_SYS_SET, typeof(MsgGetSysSet) }, { MsgCode.GET_STATUS_TU, typeof(MsgGetStatus) },
            { MsgCode.GET_MODBUS, typeof(MsgGetModbusConfig) }, { MsgCode.SET_MODBUS, typeof(MsgModbusConfig) }, { MsgCode.CLR_EVENTS, typeof(MsgClrRelAlarms) },
            { MsgCode.RESET_ENERGY, typeof(MsgClrEnergy) }, { MsgCode.GET_BRK_NAME, typeof(MsgGetBrkName) }, { MsgCode.SET_BRK_NAME, typeof(MsgBrkName) },
            { MsgCode.REQ_BAUD_RATES, typeof(MsgGetBaudRates) }, { MsgCode.SET_BAUD_RATE, typeof(MsgSetBaudRate) }, { MsgCode.GET_DYNAM, typeof(MsgGetDynamics) },
            { MsgCode.SET4_USER, typeof(MsgUserSettings4) }, { MsgCode.GET_SAMPLES_3RD, typeof(MsgGetSamplesThirdRMS) }, { MsgCode.SET_SYS_DEFAULT, typeof(ElvoVioMsg) },
            { MsgCode.RESET_OPS, typeof(ElvoVioMsg) }, { MsgCode.GET_SRV_INFO, typeof(MsgGetServiceInfo) }, { MsgCode.SET_SRV_TEXT, typeof(MsgSetServiceText) },
            { MsgCode.SET_SRV_DATE, typeof(MsgSetServiceDate) }, { MsgCode.GET_POWER_DEMAND, typeof(MsgGetPowerDemand) }, { MsgCode.SET_POWER_DEMAND, typeof(MsgSetPowerDemand) },
            { MsgCode.GET_STT, typeof(MsgGetSTTState) }, { MsgCode.SET_STT, typeof(MsgSetSTT) }, { MsgCode.SET_STT2, typeof(MsgSetSTT2) },
            { MsgCode.CLOSE_BRK, typeof(MsgCloseBrk) }, { MsgCode.CLOSE_BRK2, typeof(MsgCloseBrk2) }, { MsgCode.SET_NETWORK_CONFIG, typeof(MsgNetworkConfig) },
            { MsgCode.BLE_SCAN, typeof(MsgBleScan) }, { MsgCode.BLE_CONNECT, typeof(MsgBleConnect) }, { MsgCode.BLE_PAIR, typeof(MsgBlePIN) },
            { MsgCode.BLE_DISCONNECT, typeof(MsgBleDisconnect) }, { MsgCode.GET_BLE_UNITS, typeof(MsgGetBleUnits) }, { MsgCode.GET_QTD2_STATUS, typeof(MsgGetQTD2Status) },
            // Firmware upgrade (FormFirmware): transfer, copy, one block (shorter last block), end.
            { 59, typeof(ElvoVioMsg) }, { 80, typeof(ElvoVioMsg) }, { 81, typeof(MsgPrgAppProg) }, { 82, typeof(ElvoVioMsg) }
        };

        /// <summary>Requests for the link's interface, the BLE dongle or the display rather than a unit address.</summary>
        static readonly byte[] ANY_ADDRESS = { MsgCode.CONNECT, MsgCode.SET_NETWORK_CONFIG, MsgCode.BLE_SCAN, MsgCode.BLE_CONNECT, MsgCode.BLE_PAIR,
                                               MsgCode.BLE_DISCONNECT, MsgCode.GET_BLE_UNITS, MsgCode.GET_QTD2_STATUS };

        public readonly UnitState State;
        public Action<string> Log = s => { };
        TcpListener _listener;
        readonly List<TcpClient> _clients = new List<TcpClient>();
        ushort _seq;

        public Unit(UnitState state) { State = state; }

        /// <summary>Open connections.</summary>
        public int Clients { get { lock (_clients) return _clients.Count; } }

        public void Start(int port = PORT)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = _listener.AcceptTcpClient();
                        lock (_clients) _clients.Add(client);
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener?.Stop();
            lock (_clients) _clients.ToList().ForEach(c => c.Close());
        }

        void Serve(TcpClient client)
        {
            Log("Connected " + client.Client.RemoteEndPoint);
            byte[] buf = new byte[0], chunk = new byte[4096];
            try
            {
                NetworkStream s = client.GetStream();
                for (int n; (n = s.Read(chunk, 0, chunk.Length)) > 0;)
                {
                    buf = buf.Concat(chunk.Take(n)).ToArray();
                    foreach (byte[] reply in Receive(ref buf))
                        s.Write(reply, 0, reply.Length);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            client.Close();
            lock (_clients) _clients.Remove(client);
            Log("Disconnected");
        }

        /// <summary>Takes every complete frame off the front of buf and returns the replies.</summary>
        public List<byte[]> Receive(ref byte[] buf)
        {
            var replies = new List<byte[]>();
            while (true)
            {
                // The text handshake before a breaker trip (ModelMsgs.TripBrk): the unit names itself.
                if (buf.Length >= IFF.Length && buf.Take(IFF.Length).SequenceEqual(IFF))
                {
                    replies.Add(Encoding.ASCII.GetBytes(CommonStrings.UNIT_NAME.PadRight(15) + "\r"));
                    buf = buf.Skip(IFF.Length).ToArray();
                    continue;
                }
                if (buf.Length < HDR)
                    break;
                MsgHdr hdr = (MsgHdr)Support.RawDataToObject(ref buf, typeof(MsgHdr));
                if (HDR + hdr.Length > Settings.BUFF_SIZE_MSG)
                {
                    // No frame boundary can be trusted after a length like this: drop it all.
                    replies.Add(Frame(Nak(hdr, MsgErrorList.ERR_PARAM_LEN)));
                    buf = new byte[0];
                    break;
                }
                if (buf.Length < HDR + hdr.Length)
                    break;
                byte[] frame = buf.Take(HDR + hdr.Length).ToArray();
                buf = buf.Skip(frame.Length).ToArray();
                frame[CHKSUM] = frame[CHKSUM + 1] = 0;
                REQUESTS.TryGetValue(hdr.Type, out Type type);
                ElvoVioMsg reply;
                if (Support.GetChecksum(ref frame, 0, frame.Length) != hdr.ChkSum)
                    reply = Nak(hdr, MsgErrorList.ERR_CHK_SUM);
                else if (type == null)
                {
                    Log("Unknown message type " + hdr.Type);
                    continue;
                }
                else if (type == typeof(MsgPrgAppProg) ? hdr.Length > Marshal.SizeOf(type) - HDR : hdr.Length != Marshal.SizeOf(type) - HDR)
                    reply = Nak(hdr, MsgErrorList.ERR_PARAM_LEN);
                else if (hdr.Version != 0)
                    reply = Nak(hdr, MsgErrorList.ERR_VERSION);
                else if (hdr.Dst != State.TuAddr && hdr.Dst != State.LdAddr && !ANY_ADDRESS.Contains(hdr.Type))
                    reply = Nak(hdr, MsgErrorList.ERR_ADR);
                else
                    lock (State)
                        reply = Handle((ElvoVioMsg)Support.RawDataToObject(ref frame, type));
                if (hdr.Type != MsgCode.GET_DYNAM || reply is MsgNAK)
                    Log(string.Format("Rcvd {0} Seq {1} Dst {2} -> {3}", hdr.Type, hdr.Seq, hdr.Dst, reply is MsgNAK nak ? "NAK " + nak.Error : reply?.Hdr.Type.ToString()));
                if (reply != null)
                    replies.Add(Frame(reply));
            }
            return replies;
        }

        /// <summary>Header, checksum and length as the program's ModelMsgs.SendMsg builds them.</summary>
        byte[] Frame(ElvoVioMsg msg)
        {
            msg.Hdr.Seq = _seq++;
            msg.Hdr.ChkSum = 0;
            byte[] data = Support.StructureToByteArray(msg);
            msg.Hdr.ChkSum = Support.GetChecksum(ref data, 0, HDR + msg.Hdr.Length);
            data = Support.StructureToByteArray(msg);
            Array.Resize(ref data, HDR + msg.Hdr.Length);
            return data;
        }

        static MsgHdr Rsp(MsgHdr req, byte type) => new MsgHdr(type, 0, req.Src, req.Dst);
        static MsgACK Ack(MsgHdr req, byte src) => new MsgACK(new MsgHdr(0, req.Src, src), req.Seq);
        static MsgACK Ack(MsgHdr req) => Ack(req, req.Dst);
        static MsgNAK Nak(MsgHdr req, ushort error) => new MsgNAK(new MsgHdr(0, req.Src, req.Dst), req.Seq, error);

        ElvoVioMsg Handle(ElvoVioMsg msg)
        {
            UnitState u = State;
            MsgHdr h = msg.Hdr;
            switch (msg)
            {
                case MsgConnect _:
                    return Ack(h, u.ConnectionPoint);
                case MsgGetSwVer _:
                    return new MsgRspSwVer(Rsp(h, MsgCode.RSP_SW_VER)) { Version = h.Dst == u.TuAddr ? u.TuVersion : u.LdVersion };
                case MsgGetSerNum _:
                    var sn = new MsgSerNum(Rsp(h, MsgCode.RSP_SER_NUM));
                    Encoding.ASCII.GetBytes(h.Dst == u.TuAddr ? u.SerialTU : u.SerialLD).CopyTo(sn.Number, 0);
                    return sn;
                case MsgGetPers _:
                    return new MsgPers4(Rsp(h, MsgCode.RSP4_PERS)) { Pers = u.Pers };
                case MsgGetBrkName _:
                    return new MsgBrkName(Rsp(h, MsgCode.RSP_BRK_NAME), u.BreakerName);
                case MsgBrkName m:
                    u.BreakerName = Encoding.ASCII.GetString(m.Name).TrimEnd('\0');
                    return Ack(h);
                case MsgGetSysSet _:
                    return new MsgSysSet4(Rsp(h, MsgCode.RSP4_SYS_SET)) { Settings = u.SysSettings };
                case MsgGetSettings _:
                    return new MsgSettings4(Rsp(h, MsgCode.RSP4_SETTINGS)) { Settings = u.DevSettings };
                case MsgUserSettings4 m:
                    u.SysSettings = m.SysSettings;
                    u.DevSettings = m.DevSettings;
                    u.Status |= STATUS_ALARM_TYPE.STS_COMMISSIONED;
                    return Ack(h);
                case MsgGetStatus _:
                    return new MsgStatusTU2(Rsp(h, MsgCode.RSP2_STATUS_TU)) { StatTU = new StatusTU2 { Status = u.Status, Mask = u.StatusMask } };
                case MsgGetRelAlarms _:
                    return new MsgRspRelAlarms1(Rsp(h, MsgCode.RSP_REL_ALARMS)) { RelAlarms = new RelAlarms1 { Alarms = u.Alarms } };
                case MsgClrRelAlarms m:
                    u.Alarms &= (ushort)~m.Mask;
                    return Ack(h);
                case MsgGetModbusConfig _:
                    return new MsgModbusConfig(Rsp(h, MsgCode.RSP_MODBUS), u.RS485);
                case MsgModbusConfig m:
                    u.RS485 = m.ModbusConfig;
                    return Ack(h);
                case MsgGetPowerDemand _:
                    u.Tick();
                    return new MsgRspPowerDemand(Rsp(h, MsgCode.RSP_POWER_DEMAND)) { PowerDemand = u.Demand };
                case MsgSetPowerDemand m:
                    // Key 0x5657 sets the demand period, 0xDEAD starts the peaks again from the present demand.
                    if (m.Key == 0x5657)
                        u.Demand.Period = m.Period;
                    else if (m.Key == 0xDEAD)
                    {
                        u.Tick();
                        u.Demand.PeakKWD = u.Demand.LastKWD;
                        u.Demand.PeakKVAD = u.Demand.LastKVAD;
                    }
                    else
                        return Nak(h, MsgErrorList.ERR_PARAM_LEN);
                    return Ack(h);
                case MsgGetServiceInfo _:
                    return new MsgRspServiceInfo(Rsp(h, MsgCode.RSP_SRV_INFO)) { ServiceInfo = u.Service };
                case MsgSetServiceText m:
                    u.Service.ServiceText = m.ServiceText;
                    return Ack(h);
                case MsgSetServiceDate m:
                    u.Service.ServiceDate = m.ServiceDate;
                    return Ack(h);
                case MsgGetDynamics _:
                    return new MsgRspDynamics4(Rsp(h, MsgCode.RSP4_DYNAM))
                    {
                        Dynam = new Dynamics4
                        {
                            StatTU = new StatusTU2 { Status = u.Status, Mask = u.StatusMask }, RelAlarms = new RelAlarms1 { Alarms = u.Alarms },
                            Measures = u.Measure(), PowerDemand = u.Demand, BrkCycleCount = u.OpsCount
                        }
                    };
                case MsgTimeDate m:
                    u.ClockOffset = TimeDate.ToDateTime(m.Time) - DateTime.Now;
                    return Ack(h);
                case MsgClrEnergy _:
                    u.Tick();
                    u.WHr = u.VAHr = u.VARHr = 0;
                    return Ack(h);
                case MsgGetTripHist _:
                    var hist = new MsgRspTripHist4(Rsp(h, MsgCode.RSP4_TRIP_HIST));
                    hist.Hist.Trips = (ushort[])u.TripCounts.Clone();
                    hist.Hist.NumBufs = (byte)u.Trips.Count;
                    u.Trips.CopyTo(hist.Hist.Bufs);
                    return hist;
                case MsgClrTripHist _:
                    u.Trips.Clear();
                    Array.Clear(u.TripCounts, 0, u.TripCounts.Length);
                    return Ack(h);
                case MsgGetSamplesThirdRMS m:
                    if (m.Set > u.Trips.Count || m.Group >= Settings.GROUPS_PER_SET || m.Third > 2)
                        return Nak(h, MsgErrorList.ERR_PARAM_LEN);
                    var smp = new MsgSamplesThirdVI4RMS(Rsp(h, MsgCode.RSP_SAMPLES_3RD));
                    WaveformThird w = smp.Waveform;
                    w.Set = m.Set;
                    w.Group = m.Group;
                    w.Third = m.Third;
                    for (int i = 0; i < w.Samples.Length; i++)
                        w.Samples[i] = u.Sample(m.Set, m.Group, m.Third * w.Samples.Length + i, out w.Time, out w.RMS);
                    return smp;
                case MsgSetQTSwitch m:
                    u.Status = m.QTSwitch != 0 ? u.Status | STATUS_ALARM_TYPE.STS_QT_ON : u.Status & ~STATUS_ALARM_TYPE.STS_QT_ON;
                    return Ack(h);
                case MsgGetSTTState _:
                    return new MsgRspSTTState(Rsp(h, MsgCode.RSP_STT_STATE)) { State = (byte)(u.BreakerOpen ? 1 : 0) };
                case MsgSetSTT _:
                    u.SttState = (byte)(u.BreakerOpen ? 1 : 0);
                    return new MsgRspSTTState(Rsp(h, MsgCode.RSP_STT_STATE)) { State = u.SttState };
                case MsgSetSTT2 _:
                    if (u.SttState == 0 && !u.BreakerOpen)
                    {
                        u.RecordTrip(TRIP_TYPE.TRIP_TYPE_SAFETY, u.Now, 1.0);
                        u.SttState = 1;
                        u.BreakerOpen = true;
                        u.Status |= STATUS_ALARM_TYPE.STS_BREAKER_OPEN;
                    }
                    return new MsgRspSTTState(Rsp(h, MsgCode.RSP_STT_STATE)) { State = u.SttState };
                case MsgCloseBrk _:
                    return u.BreakerOpen ? (ElvoVioMsg)Ack(h) : Nak(h, MsgErrorList.ERR_INT_STATE);
                case MsgCloseBrk2 _:
                    if (u.BreakerOpen)
                        u.OpsCount++;
                    u.BreakerOpen = false;
                    u.Status &= ~STATUS_ALARM_TYPE.STS_BREAKER_OPEN;
                    u.SttState = 0;
                    return Ack(h);
                case MsgGetBaudRates _:
                    // Only the base rate, so the link is never switched to another speed.
                    var rates = new MsgRspBaudRates(Rsp(h, MsgCode.RSP_BAUD_RATES));
                    rates.BaudRates[0] = Settings.BASE_BAUDRATE;
                    return rates;
                case MsgGetBleUnits _:
                    var ble = new MsgRspBleUnits(Rsp(h, MsgCode.RSP_BLE_UNITS)) { NumUnits = 1 };
                    ble.Units[0].Type = u.TuAddr;
                    ble.Units[0].RSSI = -60;
                    Encoding.ASCII.GetBytes(u.SerialTU).Skip(6).ToArray().CopyTo(ble.Units[0].MAC, 0);
                    Encoding.ASCII.GetBytes(u.BreakerName).Take(ble.Units[0].BreakerName.Length).ToArray().CopyTo(ble.Units[0].BreakerName, 0);
                    return ble;
                case MsgGetQTD2Status _:
                    return new MsgRspQTD2Status(Rsp(h, MsgCode.RSP_QTD2_STATUS)) { Status = new QTD2Status { UnitType = u.TuAddr } };
            }
            switch (h.Type)
            {
                case MsgCode.SET_SYS_DEFAULT:
                    // Decommissioned: factory settings until settings are applied again.
                    u.Factory();
                    u.Status &= ~STATUS_ALARM_TYPE.STS_COMMISSIONED;
                    return Ack(h);
                case MsgCode.RESET_OPS:
                    u.OpsCount = 0;
                    return Ack(h);
            }
            // SET_BAUD_RATE, SET_NETWORK_CONFIG, the BLE commands and the firmware upgrade steps
            // change nothing the unit reports.
            return Ack(h);
        }
    }
}
