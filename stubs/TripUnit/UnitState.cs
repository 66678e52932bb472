using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ELVOVIO;

namespace TripUnit
{
    /// <summary>
    /// One trip unit as the stand-in keeps it: identity, settings, live quantities, counters and
    /// trip history. Plain members in the program's own data types; whoever serves them (the
    /// message protocol, a register map) reads and writes them under lock (state). Readings and
    /// waveforms are computed from the currents, voltages and settings held here.
    /// </summary>
    public class UnitState
    {

        public MODBUS.UNIT_TYPE UnitType = MODBUS.UNIT_TYPE.ELVOVIO_II;
        /// <summary>Firmware of the trip unit (newest release the program supports) and of the second device (LD or BLE chip).</summary>
        public SwVer TuVersion = Settings.COMPATIBLE_VERSIONS_STEPS.Last();
        public SwVer LdVersion = Settings.COMPATIBLE_VERSIONS_STEPS.Reverse().Skip(1).First();
        public string SerialTU = "TU0231470815", SerialLD = "LD0231475309";
        public string BreakerName = "MAIN 480V SWGR";
        public Personality4 Pers = new Personality4 { Options32 = 0x40000000, MaxLTPickup = 100, MaxLTDelay = 300 };
        public SystemSettings4 SysSettings;
        public DeviceSettings4 DevSettings;
        public RS485Configuration RS485 = new RS485Configuration { Enabled = 1, RS485Addr = 7, RS485BaudRate = 1, RS485Parity = 0, ReplyDelay = 2 };
        public ServiceInfo Service = new ServiceInfo();
        public PowerDemand Demand = new PowerDemand { Period = 15 };
        public uint Status = STATUS_ALARM_TYPE.STS_CALIBRATED | STATUS_ALARM_TYPE.STS_COMMISSIONED | STATUS_ALARM_TYPE.STS_VDM_ATTACHED;
        public uint StatusMask = ProtocolConst.DEFAULT_STATUS_MASK | STATUS_ALARM_TYPE.STS_BREAKER_OPEN;
        /// <summary>Relay alarms (StatusAlarm.Alarms bits): Trip, GF and Service Reminder.</summary>
        public ushort Alarms = 0x0040 | 0x0080 | 0x1000;
        public uint OpsCount = 1234;
        /// <summary>Energy in Wh, VAh, VARh.</summary>
        public double WHr = 8765432, VAHr = 9234567, VARHr = 2876543;
        /// <summary>Present phase, neutral and ground currents (A), phase-to-neutral voltages (V) and power factor.</summary>
        public double Ia = 612, Ib = 598, Ic = 605, In = 21, Ig = 3, Va = 277, Vb = 277, Vc = 277, PF = 0.92;
        /// <summary>Unit clock = PC clock + ClockOffset (set by SET_TIME_DATE).</summary>
        public TimeSpan ClockOffset;
        public bool BreakerOpen;
        /// <summary>Safe-trip sequence: 0 ready, armed by SET_STT, 1 once SET_STT2 tripped.</summary>
        public byte SttState;
        public ushort[] TripCounts = new ushort[(int)TRIP_TYPE.TRIP_TYPE_MAX];
        /// <summary>Trip buffers, newest first, at most ProtocolConst.NUM_TRIP_BUFFERS; the waveform of each is computed from its record.</summary>
        public List<TripData4> Trips = new List<TripData4>();
        public DateTime LastTick = DateTime.Now;

        public UnitState()
        {
            Factory();
            Demand.PeakKWD = 512;
            Demand.PeakKVAD = 560;
            Service.ServiceDate = new ServiceInfo.ServiceDateInfo { Year = 27, Month = 6, Day = 30 };
            Encoding.ASCII.GetBytes("SWITCHGEAR SERVICES").CopyTo(Service.ServiceText.CompanyName, 0);
            Encoding.ASCII.GetBytes("555-0142").CopyTo(Service.ServiceText.ContactInfo, 0);
            RecordTrip(TRIP_TYPE.TRIP_TYPE_LT, Now.AddDays(-40), 1.4);
            RecordTrip(TRIP_TYPE.TRIP_TYPE_GF, Now.AddDays(-3), 1.0, 260);
        }

        public DateTime Now => DateTime.Now + ClockOffset;
        public byte TuAddr => (byte)UnitType;
        /// <summary>Second device: the local display (II, GF) or the BLE chip (NW).</summary>
        public byte LdAddr => UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW ? Settings.DEV_NW_BLE_ADR : (byte)(TuAddr + 1);
        /// <summary>Address of the device the PC link ends at (it answers CONNECT).</summary>
        public byte ConnectionPoint => UnitType == MODBUS.UNIT_TYPE.ELVOVIO_NW ? TuAddr : LdAddr;

        /// <summary>Settings as the unit leaves the factory (and after SET_SYS_DEFAULT): 1200 A CT, a 52a breaker contact, LT/ST/Inst on.</summary>
        public void Factory()
        {
            SysSettings = new SystemSettings4 { CTRating = 1200, CTSecondary = 100, CTNeutralSec = 100, CTNeutralRating = 1200, Frequency = 60, BkrPosCntType = 1 };
            DevSettings = new DeviceSettings4
            {
                LTEnabled = 1, LTPickup = 10000, LTDelay = 40, STEnabled = 1, STPickup = 3000, STDelay = 20,
                GFType = 1, GFPickup = 600, GFDelay = 20, GFQTPickup = 600, QTInstPickup = 3000,
                InstantEnabled = 1, InstantPickup = 9000, NOLPickup = 10000, NOLDelay = 40,
                UVPickup = 360, UVDelay = 5, UVDelayAlarm = 5, OVPickup = 500, OVDelay = 5, OVDelayAlarm = 5,
                PLDelay = 5, PLPickup = 10, SysRot = 1, SBThreshold = 33, UBPickup = 20, UBDelay = 10, RPPickup = 100, RPDelay = 5
            };
        }

        /// <summary>Phasor angle (rad) of phase 0..2: A at 0, B lagging 120 degrees, C leading.</summary>
        static double Angle(int phase) => -phase * 2 * Math.PI / 3;

        static double LineToLine(double v1, double a1, double v2, double a2) =>
            Math.Sqrt(Math.Pow(v1 * Math.Cos(a1) - v2 * Math.Cos(a2), 2) + Math.Pow(v1 * Math.Sin(a1) - v2 * Math.Sin(a2), 2));

        /// <summary>Energy and demand move on with the time passed since the last call.</summary>
        public void Tick()
        {
            DateTime now = DateTime.Now;
            double h = (now - LastTick).TotalHours;
            LastTick = now;
            double kw = BreakerOpen ? 0 : (Va * Ia + Vb * Ib + Vc * Ic) * PF / 1000, kva = BreakerOpen ? 0 : (Va * Ia + Vb * Ib + Vc * Ic) / 1000;
            WHr += kw * 1000 * h;
            VAHr += kva * 1000 * h;
            VARHr += Math.Sqrt(Math.Max(0, kva * kva - kw * kw)) * 1000 * h;
            Demand.LastKWD = (uint)Math.Round(kw);
            Demand.LastKVAD = (uint)Math.Round(kva);
            Demand.PeakKWD = Math.Max(Demand.PeakKWD, Demand.LastKWD);
            Demand.PeakKVAD = Math.Max(Demand.PeakKVAD, Demand.LastKVAD);
        }

        /// <summary>The readings of GET_DYNAM, from the present currents, voltages and power factor.</summary>
        public Measures4 Measure()
        {
            Tick();
            double k = BreakerOpen ? 0 : 1;
            Func<double, ushort> u = x => (ushort)Math.Round(x);
            Func<double, short> s = x => (short)Math.Round(x);
            return new Measures4
            {
                Va = u(Va), Vb = u(Vb), Vc = u(Vc),
                Vab = u(LineToLine(Va, Angle(0), Vb, Angle(1))), Vbc = u(LineToLine(Vb, Angle(1), Vc, Angle(2))), Vca = u(LineToLine(Vc, Angle(2), Va, Angle(0))),
                Ia = u(k * Ia), Ib = u(k * Ib), Ic = u(k * Ic), In = u(k * In), Ig = u(k * Ig),
                KWa = s(k * Va * Ia * PF / 1000), KWb = s(k * Vb * Ib * PF / 1000), KWc = s(k * Vc * Ic * PF / 1000),
                KW = s(k * (Va * Ia + Vb * Ib + Vc * Ic) * PF / 1000),
                KVAa = u(k * Va * Ia / 1000), KVAb = u(k * Vb * Ib / 1000), KVAc = u(k * Vc * Ic / 1000),
                KVA = u(k * (Va * Ia + Vb * Ib + Vc * Ic) / 1000), PF = s(PF * 100),
                WHr = (uint)WHr, VAHr = (uint)VAHr, VARHr = (uint)VARHr,
                Freq = (ushort)(SysSettings.Frequency * 100), NSOV = 0
            };
        }

        /// <summary>
        /// Records a trip at time t with the present voltages and the present currents times
        /// factor (ground current ig if given), and so captures its waveform.
        /// </summary>
        public void RecordTrip(TRIP_TYPE type, DateTime t, double factor, double ig = -1)
        {
            Measures4 m = Measure();
            Trips.Insert(0, new TripData4
            {
                TripType = (byte)type, TripStatus = TRIP_STATUS.TRIP_VDM_ATTACHED | TRIP_STATUS.TRIP_VDM_POWERED | TRIP_STATUS.TRIP_GF_RESIDUAL, Time = new TimeDate(t),
                CTRating = SysSettings.CTRating, CTSecondary = SysSettings.CTSecondary, CTNeutralSec = SysSettings.CTNeutralSec,
                Frequency = SysSettings.Frequency,
                Ia = (uint)(Ia * factor), Ib = (uint)(Ib * factor), Ic = (uint)(Ic * factor), In = (uint)In, Ig = (uint)(ig < 0 ? Ig : ig),
                Vab = m.Vab, Vbc = m.Vbc, Vca = m.Vca
            });
            if (Trips.Count > ProtocolConst.NUM_TRIP_BUFFERS) Trips.RemoveAt(Trips.Count - 1);
            TripCounts[(int)type]++;
        }

        /// <summary>
        /// Sample i (0..62) of group 0..4 of set 0 (live) or of trip set 1..8: five cycles of 63
        /// samples, scaled as the program's ConvDesc reads them (10 counts/V, 4096 counts per
        /// ampere of CT secondary).
        /// </summary>
        public SampleSet Sample(int set, int group, int i, out TimeDate time, out AmpsVoltsRMS4 rms)
        {
            double[] v = { Va, Vb, Vc }, a = { Ia, Ib, Ic, In };
            double ct = SysSettings.CTRating, sec = SysSettings.CTSecondary, nsec = SysSettings.CTNeutralSec;
            time = new TimeDate(Now);
            if (set > 0)
            {
                TripData4 t = Trips[set - 1];
                v = new[] { t.Vab, t.Vbc, t.Vca }.Select(x => x / Math.Sqrt(3)).ToArray();
                a = new double[] { t.Ia, t.Ib, t.Ic, t.In };
                ct = t.CTRating; sec = t.CTSecondary; nsec = t.CTNeutralSec;
                time = t.Time;
            }
            else if (BreakerOpen)
                a = new double[4];
            double th = 2 * Math.PI * (group * ProtocolConst.SAMPLES_PER_CYCLE + i) / ProtocolConst.SAMPLES_PER_CYCLE, lag = Math.Acos(PF);
            Func<double, short> clip = x => (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(x)));
            Func<int, short> volts = p => clip(Math.Sqrt(2) * v[p] * ConvDesc.VOLTS_SMP_TO_V * Math.Sin(th + Angle(p)));
            Func<int, short> amps = p => clip(Math.Sqrt(2) * a[p] / ct * (p == 3 ? nsec : sec) / 100 * ConvDesc.PHASE_SMP_TO_CT * Math.Sin(th + Angle(p % 3) - lag));
            rms = new AmpsVoltsRMS4
            {
                Va = (ushort)v[0], Vb = (ushort)v[1], Vc = (ushort)v[2],
                Vab = (ushort)LineToLine(v[0], Angle(0), v[1], Angle(1)), Vbc = (ushort)LineToLine(v[1], Angle(1), v[2], Angle(2)), Vca = (ushort)LineToLine(v[2], Angle(2), v[0], Angle(0)),
                Ia = (uint)a[0], Ib = (uint)a[1], Ic = (uint)a[2], In = (uint)a[3], Ig = set > 0 ? Trips[set - 1].Ig : (uint)Ig
            };
            return new SampleSet { Va = volts(0), Vb = volts(1), Vc = volts(2), Ia = amps(0), Ib = amps(1), Ic = amps(2), In = amps(3) };
        }
    }
}
