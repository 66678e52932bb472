using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Trip history as shown: trip counts by type and the stored trip buffers, newest first.
    /// NumBufs is the number of trips the unit holds, which can exceed the buffers sent.
    /// Version tells which reply layout it came from.
    /// </summary>
    public class TripHist
    {
        public int NumBufs;
        public SwVer Version;
        public TripTotals Totals = new TripTotals();
        public TripData[] TripBuf = new TripData[ProtocolConst.NUM_TRIP_BUFFERS];

        public TripHist()
        {
            for (int i = 0; i < TripBuf.Length; i++)
                TripBuf[i] = new TripData();
        }
    }

    /// <summary>
    /// Trip counts, indexed by (int)TRIP_TYPE.
    /// </summary>
    public class TripTotals
    {
        public ushort[] Trips = new ushort[(int)TRIP_TYPE.TRIP_TYPE_MAX];
    }

    /// <summary>
    /// One stored trip. TripType is a TRIP_TYPE code, TripStatus holds TRIP_STATUS flags, currents
    /// are in amperes, voltages in volts; secondaries in hundredths of an ampere.
    /// </summary>
    public class TripData
    {
        public byte TripType;
        public uint TripStatus;
        public TimeDate Time;
        public ushort CTRating;
        public ushort CTSecondary;
        public ushort CTNeutralSec;
        public byte Frequency;
        public uint Ia;
        public uint Ib;
        public uint Ic;
        public uint In;
        public uint Ig;
        public byte Unbalance;
        public uint Vab;
        public uint Vbc;
        public uint Vca;
    }

    /// <summary>
    /// Name and count of one trip type, as listed by the trip history views.
    /// </summary>
    public class TripDescriptor
    {
        public TRIP_TYPE TripType;
        public string Name;
        public string ShortName;
        public uint Counter;
    }

    /// <summary>
    /// Stored trip of release 1 (TripHist1).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TripData1
    {
        public byte TripType;
        public uint TripStatus;
        public TimeDate Time;
        public ushort CTRating;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort In;
        public ushort Ig;
    }

    /// <summary>
    /// Stored trip of release 1.8 (TripHist2): adds the unbalance.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TripData2
    {
        public byte TripType;
        public uint TripStatus;
        public TimeDate Time;
        public ushort CTRating;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort In;
        public ushort Ig;
        public byte Unbalance;
    }

    /// <summary>
    /// Stored trip with line-to-line voltages (TripHist3).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TripData3
    {
        public byte TripType;
        public uint TripStatus;
        public TimeDate Time;
        public ushort CTRating;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort In;
        public ushort Ig;
        public byte Unbalance;
        public ushort Vab;
        public ushort Vbc;
        public ushort Vca;
    }

    /// <summary>
    /// Stored trip of release 4 (TripHist4): 32-bit currents, and the CT secondaries and frequency
    /// in force at the trip.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TripData4
    {
        public byte TripType;
        public uint TripStatus;
        public TimeDate Time;
        public ushort CTRating;
        public ushort CTSecondary;
        public ushort CTNeutralSec;
        public byte Frequency;
        public uint Ia;
        public uint Ib;
        public uint Ic;
        public uint In;
        public uint Ig;
        public byte Unbalance;
        public ushort Vab;
        public ushort Vbc;
        public ushort Vca;
    }

    /// <summary>
    /// Trip history reply of release 1 (RSP_TRIP_HIST): counts by TRIP_TYPE, number of trips held,
    /// and the newest NUM_TRIP_BUFFERS trips, newest first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class TripHist1
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TRIP_TYPE.TRIP_TYPE_MAX)]
        public ushort[] Trips = new ushort[(int)TRIP_TYPE.TRIP_TYPE_MAX];
        public byte NumBufs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.NUM_TRIP_BUFFERS)]
        public TripData1[] Bufs = new TripData1[ProtocolConst.NUM_TRIP_BUFFERS];
    }

    /// <summary>
    /// Trip history reply of release 1.8 (RSP2_TRIP_HIST).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class TripHist2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TRIP_TYPE.TRIP_TYPE_MAX)]
        public ushort[] Trips = new ushort[(int)TRIP_TYPE.TRIP_TYPE_MAX];
        public byte NumBufs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.NUM_TRIP_BUFFERS)]
        public TripData2[] Bufs = new TripData2[ProtocolConst.NUM_TRIP_BUFFERS];
    }

    /// <summary>
    /// Trip history reply with line-to-line voltages (RSP3_TRIP_HIST).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class TripHist3
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TRIP_TYPE.TRIP_TYPE_MAX)]
        public ushort[] Trips = new ushort[(int)TRIP_TYPE.TRIP_TYPE_MAX];
        public byte NumBufs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.NUM_TRIP_BUFFERS)]
        public TripData3[] Bufs = new TripData3[ProtocolConst.NUM_TRIP_BUFFERS];
    }

    /// <summary>
    /// Trip history reply of release 4 (RSP4_TRIP_HIST).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class TripHist4
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TRIP_TYPE.TRIP_TYPE_MAX)]
        public ushort[] Trips = new ushort[(int)TRIP_TYPE.TRIP_TYPE_MAX];
        public byte NumBufs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.NUM_TRIP_BUFFERS)]
        public TripData4[] Bufs = new TripData4[ProtocolConst.NUM_TRIP_BUFFERS];
    }
}
