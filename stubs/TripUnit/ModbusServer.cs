/*
 * Serves a UnitState over Modbus TCP on the loopback address: Start opens the listener and runs a
 * background thread that accepts clients, and Serve handles each client on its own background
 * thread. Serve reads each frame's header and PDU, and Answer locks State for the whole request
 * before dispatching to Read or Write. Read finds the register block that starts at the requested
 * address: a sample group, a trip record, or one of the fixed blocks in Block. It serializes that
 * block and keeps the requested number of registers. Write either decodes a device-settings block
 * into State or runs a command against it. Stop ends only the listener, so clients that are
 * already connected keep being served.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ELVOVIO;
using MODBUS;

namespace TripUnit
{
    /// <summary>
    /// Serves one UnitState as the program's Modbus TCP registers (the blocks at MODBUS.ModbusRegs)
    /// on 127.0.0.1: function 3 reads a block or its first registers, function 16 writes the device
    /// settings or a command. Both register maps are served, the ...Regs2 one (ELVOVIO_II, NW, GF)
    /// and the ...Regs1 one (ELVOVIO); the program reads the one of the unit type it is started
    /// with. Pickups are in amperes (range multiplier 1). A request to another unit id than the
    /// unit's RS485 address gets exception 11 (no response from the target).
    /// </summary>
    public class ModbusServer
    {
        const byte READ_REGS = 3, WRITE_REGS = 16, ILLEGAL_ADDRESS = 2, ILLEGAL_VALUE = 3, NO_TARGET = 11;
        /// <summary>
        /// The register maps are those of firmware before FULL_MODBUS_SUPPORT (the program reads
        /// their waveforms without an RMS block and applies them with ApplySettingsRegs2), so the
        /// registers report that firmware: the last compatibility step before REL_4_VERSION.
        /// </summary>
        public static readonly SwVer FIRMWARE = Settings.COMPATIBLE_VERSIONS_STEPS.Last(v => v < Settings.REL_4_VERSION);
        /// <summary>The register codes of the delays (Settings.ConvertSettings and ELVOVIO.ConvertSettings read them so).</summary>
        static readonly ushort[] ST_DELAYS2 = { 0, 7, 10, 15, 20, 30, 40, 1 }, GF_DELAYS2 = { 0, 10, 20, 30, 40, 50, 1, 1 },
                                 ST_DELAYS1 = { 7, 10, 15, 20, 30, 40, 1, 1 }, GF_DELAYS1 = { 10, 20, 30, 40, 50, 1, 1, 1 };
        /// <summary>Alarms0 bits and the relay alarms they stand for (Conversion.ConvertRelayAlarms).</summary>
        static readonly (ushort Bit, RelayAlarmsResp Alarm)[] ALARMS2 =
        {
            (0x0080, RelayAlarmsResp.ALR_REL_SETTINGS_FAULT), (0x0001, RelayAlarmsResp.ALR_REL_EARTH_FAULT), (0x2000, RelayAlarmsResp.ALR_REL_HARDWARE_FAULT),
            (0x1000, RelayAlarmsResp.ALR_REL_OVERLOAD_FAULT), (0x0004, RelayAlarmsResp.ALR_REL_RATE_FAULT), (0x0008, RelayAlarmsResp.ALR_REL_CALC_FAULT),
            (0x0002, RelayAlarmsResp.ALR_REL_AC_FAILED), (0x0020, RelayAlarmsResp.ALR_REL_NO_PURPOSE), (0x0010, RelayAlarmsResp.ALR_REL_LOAD_FAULT),
            (0x0200, RelayAlarmsResp.ALR_REL_EPROM_FAULT)
        };
        /// <summary>The ELVOVIO unit's last trip cause by bit (ELVOVIO.FromModbus).</summary>
        static readonly TRIP_TYPE[] TRIP_BITS1 =
        {
            TRIP_TYPE.TRIP_TYPE_INST_DIGITAL, TRIP_TYPE.TRIP_TYPE_LT, TRIP_TYPE.TRIP_TYPE_ST, TRIP_TYPE.TRIP_TYPE_GF, TRIP_TYPE.TRIP_TYPE_UB,
            TRIP_TYPE.TRIP_TYPE_FORCED, TRIP_TYPE.TRIP_TYPE_I_CLOSE, TRIP_TYPE.TRIP_TYPE_GF_QT, TRIP_TYPE.TRIP_TYPE_INST_QT_DIGITAL
        };

        public readonly UnitState State;
        public Action<string> Log = s => { };
        TcpListener _listener;

        public ModbusServer(UnitState state) { State = state; }

        public void Start(int port)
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
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Stop() => _listener?.Stop();

        void Serve(TcpClient client)
        {
            Log("Modbus connected " + client.Client.RemoteEndPoint);
            try
            {
                NetworkStream s = client.GetStream();
                for (byte[] mbap; (mbap = ReadFull(s, 6)) != null;)
                {
                    byte[] pdu = ReadFull(s, mbap[4] << 8 | mbap[5]);
                    if (pdu == null)
                        break;
                    byte[] reply = Answer(pdu);
                    byte[] frame = mbap.Take(4).Concat(new[] { (byte)((reply.Length + 1) >> 8), (byte)(reply.Length + 1), pdu[0] }).Concat(reply).ToArray();
                    s.Write(frame, 0, frame.Length);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            client.Close();
            Log("Modbus disconnected");
        }

        static byte[] ReadFull(Stream s, int count)
        {
            byte[] data = new byte[count];
            for (int n = 0, r; n < count; n += r)
                if ((r = s.Read(data, n, count - n)) == 0)
                    return null;
            return data;
        }

        /// <summary>pdu is the unit id, the function and its data; the reply is the function and its data.</summary>
        byte[] Answer(byte[] pdu)
        {
            byte func = pdu[1];
            ushort reg = (ushort)(pdu[2] << 8 | pdu[3]), qty = (ushort)(pdu[4] << 8 | pdu[5]);
            byte error = 0;
            byte[] regs = null;
            lock (State)
            {
                if (pdu[0] != State.RS485.RS485Addr)
                    error = NO_TARGET;
                else if (func == READ_REGS)
                    error = (regs = Read(reg, qty)) == null ? ILLEGAL_ADDRESS : (byte)0;
                else if (func == WRITE_REGS)
                    error = Write(reg, ModbusRegs.SwapWords(pdu, 7, pdu[6]));
                else
                    error = 1;
            }
            if (reg != ModbusRegs.READINGS2 && reg != ModbusRegs.POWER_DEMAND2 && reg != ModbusRegs.READINGS1 || error != 0)
                Log(string.Format("Modbus {0} {1} x{2}{3}", func == WRITE_REGS ? "write" : "read", reg, qty, error != 0 ? " -> exception " + error : ""));
            if (error != 0)
                return new[] { (byte)(func | 0x80), error };
            if (func == WRITE_REGS)
                return pdu.Skip(1).Take(5).ToArray();
            return new[] { func, (byte)regs.Length }.Concat(ModbusRegs.SwapWords(regs, 0, regs.Length)).ToArray();
        }

        /// <summary>
        /// The registers (host order) of a block from its start, or null where no block starts.
        /// </summary>
        byte[] Read(ushort reg, ushort qty)
        {
            object block = null;
            if (reg >= ModbusRegs.SAMPLES2)
            {
                int group = (reg - ModbusRegs.SAMPLES2) / ProtocolConst.SAMPLES_PER_CYCLE, channel = group % ProtocolConst.NUM_CHANNELS,
                    cycle = group / ProtocolConst.NUM_CHANNELS % ProtocolConst.NUM_SAMPLE_GRPS, set = group / ProtocolConst.NUM_CHANNELS / ProtocolConst.NUM_SAMPLE_GRPS;
                if (set <= State.Trips.Count && reg == ModbusRegs.Samples(set, cycle, channel))
                    block = Samples2(set, cycle, channel);
            }
            else if (reg >= ModbusRegs.TRIP_DATA2 && reg < ModbusRegs.TripData(ProtocolConst.NUM_TRIP_BUFFERS))
            {
                int trip = Enumerable.Range(0, ProtocolConst.NUM_TRIP_BUFFERS).FirstOrDefault(t => ModbusRegs.TripData(t) == reg);
                block = ModbusRegs.TripData(trip) == reg ? TripData2(trip) : null;
            }
            else
                block = Block(reg);
            byte[] data = block == null ? null : Support.StructureToByteArray(block);
            // A quantity of zero, or one that runs past the block's end, gets exception 2 here.
            // The Modbus protocol instead answers a quantity outside 1 to 125 with exception 3,
            // and this code sets no upper limit of 125.
            return data == null || qty == 0 || 2 * qty > data.Length ? null : data.Take(2 * qty).ToArray();
        }

        object Block(ushort reg)
        {
            switch (reg)
            {
                case ModbusRegs.UNIT_SETTINGS2:     return UnitSettings2();
                case ModbusRegs.MISC_SETTINGS2:     return new MiscSettingsRegs2 { BrkName = Encoding.ASCII.GetBytes(State.BreakerName.PadRight(ProtocolConst.BREAKER_NAME_LENGTH, '\0')).Take(ProtocolConst.BREAKER_NAME_LENGTH).ToArray() };
                case ModbusRegs.READINGS2:          return Readings2();
                case ModbusRegs.POWER_DEMAND2:      State.Tick();
                                                    return Support.CopyCastObjects(State.Demand, new PowerDemandRegs2());
                case ModbusRegs.SYS_SETTINGS2:      return SysSettings2();
                case ModbusRegs.SYS_SETTINGS2_EX:   return SysSettings2Ex();
                case ModbusRegs.DEV_SETTINGS2:      return DevSettings2();
                case ModbusRegs.TRIP_HIST2:         return new TripHistRegs2 { NumBufs = (ushort)State.Trips.Count, Trips = (ushort[])State.TripCounts.Clone() };
                case ModbusRegs.UNIT_SETTINGS1:     return new UnitSettingsRegs1 { RS485Addr = State.RS485.RS485Addr, ReplyDelay = State.RS485.ReplyDelay };
                case ModbusRegs.DEV_SETTINGS1:      return DevSettings1();
                case ModbusRegs.DEV_SETTINGS1_EX:   return new DevSettingsRegs1Ex { RangeMultiplier = 0 };
                case ModbusRegs.DEV_SETTINGS1_EX2:  return new DevSettingsRegs1Ex2 { GFQTPickup = (ushort)(State.DevSettings.GFQTType != 0 ? State.DevSettings.GFQTPickup : 0), QTInstPickup = (ushort)State.DevSettings.QTInstPickup };
                case ModbusRegs.DEV_SETTINGS1_EX3:  return new DevSettingsRegs1Ex3 { ThermMem = State.DevSettings.LTThermMem };
                case ModbusRegs.READINGS1:          return Readings1();
                case ModbusRegs.TRIP_HIST1:         return TripHist1();
                case ModbusRegs.TRIP_HIST1_EX:      return new TripHistRegs1Ex { InstQTDT = State.TripCounts[(int)TRIP_TYPE.TRIP_TYPE_INST_QT_DIGITAL], QTGF = State.TripCounts[(int)TRIP_TYPE.TRIP_TYPE_GF_QT] };
            }
            return null;
        }

        /// <summary>
        /// The device settings as Settings.ConvertSettings() writes them, or a command (ModbusRegs.COMMAND)
        /// with the effect the message of the same code has on the unit.
        /// </summary>
        byte Write(ushort reg, byte[] regs)
        {
            UnitState u = State;
            // The data length comes only from the byte count in pdu[6], and the quantity field is
            // never compared with it. A Modbus device answers exception 3 when the byte count is
            // not twice the quantity.
            if (reg == ModbusRegs.DEV_SETTINGS2 && regs.Length == System.Runtime.InteropServices.Marshal.SizeOf(typeof(DevSettingsRegs2)))
            {
                DevSettingsRegs2 r = (DevSettingsRegs2)Support.RawDataToObject(ref regs, typeof(DevSettingsRegs2));
                DeviceSettings4 d = u.DevSettings;
                Support.CopyCastObjects(r, d);
                d.LTEnabled = (byte)(r.LTPickup != 0 ? 1 : 0);
                d.LTPickup = r.LTPickup * 10u;
                d.LTDelay = (ushort)(r.LTDelay * 10 / 2);
                d.STEnabled = (byte)(r.STPickup != 0 ? 1 : 0);
                d.STDelay = ST_DELAYS2[r.STDelay & 7];
                d.GFDelay = GF_DELAYS2[r.GFDelay & 7];
                d.InstantEnabled = (byte)(r.InstantPickup != 0 ? 1 : 0);
                d.NOLEnabled = (byte)(r.NOLPickup != 0 ? 1 : 0);
                d.NOLPickup = r.NOLPickup * 10u;
                d.NOLDelay = (ushort)(r.NOLDelay * 10 / 2);
                u.Status |= STATUS_ALARM_TYPE.STS_COMMISSIONED;
                return 0;
            }
            if (reg != ModbusRegs.COMMAND || regs.Length != 6)
                return ILLEGAL_ADDRESS;
            ushort command = BitConverter.ToUInt16(regs, 0), key = BitConverter.ToUInt16(regs, 2), value = BitConverter.ToUInt16(regs, 4);
            switch (command)
            {
                case MsgCode.RESET_ENERGY:
                    u.Tick();
                    u.WHr = u.VAHr = u.VARHr = 0;
                    return 0;
                case MsgCode.CLR_EVENTS:
                    u.Alarms &= (ushort)~key;
                    return 0;
                case MsgCode.CLR_TRIP_HIST:
                    u.Trips.Clear();
                    Array.Clear(u.TripCounts, 0, u.TripCounts.Length);
                    return 0;
                case MsgCode.SET_POWER_DEMAND when key == 0x5657:
                    u.Demand.Period = (byte)value;
                    return 0;
                case MsgCode.SET_POWER_DEMAND when key == 0xDEAD:
                    u.Tick();
                    u.Demand.PeakKWD = u.Demand.LastKWD;
                    u.Demand.PeakKVAD = u.Demand.LastKVAD;
                    return 0;
                // SET_STT trips at once (no safe-trip exchange here); both need the Modbus forced trip (FormBrkCtrl).
                case MsgCode.SET_STT when u.DevSettings.ForcedTripEn != 0:
                    if (!u.BreakerOpen)
                        u.RecordTrip(TRIP_TYPE.TRIP_TYPE_FORCED, u.Now, 1.0);
                    u.BreakerOpen = true;
                    u.Status |= STATUS_ALARM_TYPE.STS_BREAKER_OPEN;
                    return 0;
                case MsgCode.CLOSE_BRK when u.DevSettings.ForcedTripEn != 0:
                    if (u.BreakerOpen)
                        u.OpsCount++;
                    u.BreakerOpen = false;
                    u.Status &= ~STATUS_ALARM_TYPE.STS_BREAKER_OPEN;
                    return 0;
                case MsgCode.SET_QT when u.DevSettings.ModbusQTEnabled != 0:
                    u.Status = key != 0 ? u.Status | STATUS_ALARM_TYPE.STS_QT_ON : u.Status & ~STATUS_ALARM_TYPE.STS_QT_ON;
                    return 0;
            }
            return ILLEGAL_VALUE;
        }

        static byte Bcd(int v) => (byte)(v / 10 << 4 | v % 10);

        UnitSettingsRegs2 UnitSettings2()
        {
            Personality p = Settings.ConvertPersonality(State.Pers);
            string digits = new string(State.SerialTU.Where(char.IsDigit).ToArray()).PadLeft(8, '0');
            return new UnitSettingsRegs2
            {
                BaudRate = (ushort)(int.Parse(FormRS485.BAUD_RATES[State.RS485.RS485BaudRate]) / 100),
                Parity = State.RS485.RS485Parity,
                RS485Addr = State.RS485.RS485Addr,
                ReplyDelay = State.RS485.ReplyDelay,
                FirmwareRev = new[] { Bcd(FIRMWARE.Minor), Bcd(FIRMWARE.Major), Bcd(FIRMWARE.Revision), Bcd(FIRMWARE.Build) },
                Personality = (ushort)(p.LTOFFEnabled | p.LTpickup120 << 1 | p.LTdelay50 << 2 | p.InstOverride << 3 | p.InstClose << 4 | p.OnlyGF << 5 | p.BackfedVDM << 7),
                // The last eight digits, two per register.
                SerialNum = Enumerable.Range(0, 4).Select(i => (ushort)Convert.ToByte(digits.Substring(digits.Length - 8 + 2 * i, 2), 16)).ToArray()
            };
        }

        SysSettingsRegs2 SysSettings2()
        {
            SystemSettings4 s = State.SysSettings;
            return new SysSettingsRegs2
            {
                CTRating = s.CTRating,
                CTSecondary = (ushort)Enumerable.Range(0, 8).FirstOrDefault(c => Settings.ConvertCTSecondary((ushort)c) == s.CTSecondary),
                CTNeutralSec = (ushort)Enumerable.Range(0, 8).FirstOrDefault(c => Settings.ConvertCTNeutralSec((ushort)c) == s.CTNeutralSec),
                Frequency = s.Frequency,
                Scaling = (ushort)((State.DevSettings.ForcedTripEn != 0 ? 8 : 0) | (State.DevSettings.RemoteEnabled != 0 ? 16 : 0)),
                SysRot = State.DevSettings.SysRot
            };
        }

        /// <summary>The program takes a nonzero ChangeSource register for a commissioned unit (FormMain.ProcessReadings).</summary>
        SysSettingsRegs2Ex SysSettings2Ex() => new SysSettingsRegs2Ex
        {
            PowerDirection = State.SysSettings.PowerDirection,
            BkrPosCntType = State.SysSettings.BkrPosCntType,
            ChangeSource = (ushort)((State.Status & STATUS_ALARM_TYPE.STS_COMMISSIONED) != 0 ? 1 : 0),
            Miscellaneous = (ushort)((State.SysSettings.CTAutoPolarity != 0 ? 4 : 0) | (State.DevSettings.ModbusQTEnabled != 0 ? 0x10 : 0))
        };

        /// <summary>Settings.ConvertSettings(sys2, dev2) reversed.</summary>
        DevSettingsRegs2 DevSettings2()
        {
            DeviceSettings4 d = State.DevSettings;
            DevSettingsRegs2 r = (DevSettingsRegs2)Support.CopyCastObjects(d, new DevSettingsRegs2());
            r.LTPickup = (ushort)(d.LTEnabled != 0 ? d.LTPickup / 10 : 0);
            r.LTDelay = (ushort)(d.LTDelay * 2 / 10);
            r.STPickup = (ushort)(d.STEnabled != 0 ? d.STPickup : 0);
            r.STDelay = (ushort)Array.IndexOf(ST_DELAYS2, d.STDelay);
            r.GFDelay = (ushort)Array.IndexOf(GF_DELAYS2, d.GFDelay);
            r.InstantPickup = (ushort)(d.InstantEnabled != 0 ? d.InstantPickup : 0);
            r.NOLPickup = (ushort)(d.NOLEnabled != 0 ? d.NOLPickup / 10 : 0);
            r.NOLDelay = (ushort)(d.NOLDelay * 2 / 10);
            return r;
        }

        /// <summary>
        /// Powers are magnitudes with their signs in KWFlags, energies in kWh (high word first).
        /// A closed breaker shows in Alarms0 bit 0x0040 (clear reads open from REL_2_VERSION on).
        /// </summary>
        ReadingsRegs2 Readings2()
        {
            Measures4 m = State.Measure();
            ReadingsRegs2 r = (ReadingsRegs2)Support.CopyCastObjects(m, new ReadingsRegs2());
            r.Alarms = new AlarmsRegs2 { Alarms0 = (ushort)(ALARMS2.Where(a => (State.Alarms & (ushort)a.Alarm) != 0).Sum(a => a.Bit) | (State.BreakerOpen ? 0 : 0x0040)) };
            r.Frequency = m.Freq;
            r.KWa = (ushort)Math.Abs(m.KWa);
            r.KWb = (ushort)Math.Abs(m.KWb);
            r.KWc = (ushort)Math.Abs(m.KWc);
            r.KWFlags = (ushort)((m.KWa < 0 ? 0x100 : 0) | (m.KWb < 0 ? 0x200 : 0) | (m.KWc < 0 ? 0x400 : 0));
            r.KWHrL0 = (ushort)(m.WHr / 1000 >> 16);
            r.KWHrL1 = (ushort)(m.WHr / 1000);
            r.KVAHr0 = (ushort)(m.VAHr / 1000 >> 16);
            r.KVAHr1 = (ushort)(m.VAHr / 1000);
            return r;
        }

        TripDataRegs2 TripData2(int trip)
        {
            if (trip >= State.Trips.Count)
                return new TripDataRegs2();
            TripData4 t = State.Trips[trip];
            TripDataRegs2 r = (TripDataRegs2)Support.CopyCastObjects(t, new TripDataRegs2());
            r.Type = t.TripType;
            r.Year = (ushort)(2000 + t.Time.Year);
            r.Month = t.Time.Month;
            r.Day = t.Time.Day;
            r.Hour = t.Time.Hour;
            r.Minute = t.Time.Minute;
            r.Second = t.Time.Second;
            return r;
        }

        SampleGrpRegs2 Samples2(int set, int cycle, int channel)
        {
            Func<SampleSet, short>[] pick = { s => s.Va, s => s.Vb, s => s.Vc, s => s.Ia, s => s.Ib, s => s.Ic, s => s.In };
            return new SampleGrpRegs2
            {
                samples = Enumerable.Range(0, ProtocolConst.SAMPLES_PER_CYCLE).Select(i => pick[channel](State.Sample(set, cycle, i, out _, out _))).ToArray()
            };
        }

        /// <summary>ELVOVIO.ConvertSettings reversed.</summary>
        DevSettingsRegs1 DevSettings1()
        {
            DeviceSettings4 d = State.DevSettings;
            return new DevSettingsRegs1
            {
                CTRating = State.SysSettings.CTRating,
                LTPickup = (ushort)(d.LTEnabled != 0 ? d.LTPickup / 10 : 0),
                LTDelay = (ushort)(d.LTDelay * 2 / 10),
                STPickup = (ushort)(d.STEnabled != 0 ? d.STPickup : 0),
                STDelay = (ushort)Array.IndexOf(ST_DELAYS1, d.STDelay),
                STI2T = d.STI2T,
                GFPickup = (ushort)(d.GFType != 0 ? d.GFPickup : 0),
                GFDelay = (ushort)Array.IndexOf(GF_DELAYS1, d.GFDelay),
                GFI2T = d.GFI2T,
                InstantPickup = (ushort)(d.InstantEnabled != 0 ? d.InstantPickup : 0),
                UBPickup = (ushort)(d.NOLEnabled != 0 ? d.NOLPickup / 10 : 0),
                UBDelay = (ushort)(d.NOLDelay / 10)
            };
        }

        /// <summary>
        /// Alarms bit 8 set (subscription valid) and the relay alarms in bits 0, 1, 3 and 4
        /// (Conversion.ConvertRelayAlarms(AlarmsRegs1)); Flags: power signs and bit 11 for positive
        /// energy, which is in tenths of a kWh.
        /// </summary>
        ReadingsRegs1 Readings1()
        {
            Measures4 m = State.Measure();
            ReadingsRegs1 r = (ReadingsRegs1)Support.CopyCastObjects(m, new ReadingsRegs1());
            ushort a = State.Alarms;
            r.Alarms = new AlarmsRegs1
            {
                Alarms = (ushort)(0x100 | ((a & (ushort)RelayAlarmsResp.ALR_REL_EARTH_FAULT) != 0 ? 1 : 0) | ((a & (ushort)RelayAlarmsResp.ALR_REL_AC_FAILED) != 0 ? 2 : 0) |
                                  ((a & (ushort)RelayAlarmsResp.ALR_REL_RATE_FAULT) != 0 ? 8 : 0) | ((a & (ushort)RelayAlarmsResp.ALR_REL_CALC_FAULT) != 0 ? 0x10 : 0))
            };
            r.KWa = (ushort)Math.Abs(m.KWa);
            r.KWb = (ushort)Math.Abs(m.KWb);
            r.KWc = (ushort)Math.Abs(m.KWc);
            r.Flags = (ushort)((m.KWa < 0 ? 0x100 : 0) | (m.KWb < 0 ? 0x200 : 0) | (m.KWc < 0 ? 0x400 : 0) | 0x800);
            ulong kwh10 = m.WHr / 100;
            r.KWHr1 = (ushort)kwh10;
            r.KWHr2 = (ushort)(kwh10 >> 16);
            r.KWHr3 = (ushort)(kwh10 >> 32);
            return r;
        }

        /// <summary>Counts by cause and the last trip; Type 0xFFFF when none is stored.</summary>
        TripHistRegs1 TripHist1()
        {
            ushort[] n = State.TripCounts;
            TripData4 t = State.Trips.FirstOrDefault();
            int bit = State.Trips.Count == 0 ? -1 : Array.IndexOf(TRIP_BITS1, (TRIP_TYPE)t.TripType);
            return new TripHistRegs1
            {
                Type = (ushort)(bit < 0 ? 0xFFFF : bit),
                LT = n[(int)TRIP_TYPE.TRIP_TYPE_LT], ST = n[(int)TRIP_TYPE.TRIP_TYPE_ST], Inst = n[(int)TRIP_TYPE.TRIP_TYPE_INST_DIGITAL],
                GF = n[(int)TRIP_TYPE.TRIP_TYPE_GF], UB = n[(int)TRIP_TYPE.TRIP_TYPE_UB], FORCED = n[(int)TRIP_TYPE.TRIP_TYPE_FORCED],
                InstCLOSE = n[(int)TRIP_TYPE.TRIP_TYPE_I_CLOSE],
                Ia = (ushort)t.Ia, Ib = (ushort)t.Ib, Ic = (ushort)t.Ic, Ig = (ushort)t.Ig, Iub = (ushort)t.In
            };
        }
    }
}
