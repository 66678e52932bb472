using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// One trend sample, as stored in the trends .bin file and sent by the QTD2 display. The public
    /// fields are exactly the 25 columns of the trends .csv, in the same order (Trends.RECORD_HEADER),
    /// so no other public field may be added. Time is in seconds (TimeDate.DateTimeToSec), Period in
    /// seconds, CT in amperes, PF in percent, KWHr and KVAHr in whole kWh / kVAh.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class TrendRecord
    {
        public uint Time;
        public ushort Period;
        public ushort CT;
        public uint RelAlarms;
        public uint Status;
        public uint StatusMask;
        public uint Reserved;
        public ushort Va;
        public ushort Vb;
        public ushort Vc;
        public ushort Vab;
        public ushort Vbc;
        public ushort Vca;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort In;
        public ushort Ig;
        public short KWa;
        public short KWb;
        public short KWc;
        public int KVA;
        public ushort PF;
        public int KWHr;
        public int KVAHr;

        public int KW => KWa + KWb + KWc;
    }

    /// <summary>
    /// Trend store of the QTD2 display (RSP_QTD2_TRENDS): record count and the times (seconds) of
    /// the oldest and newest record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class QTD2Trends
    {
        public uint RecordsNumber;
        public uint Oldest;
        public uint Newest;
    }
}
