using System.Runtime.InteropServices;
using ELVOVIO;

namespace MODBUS
{
    /// <summary>
    /// Start registers of the unit's blocks (holding registers: read with function 3, written with
    /// function 16). The ...2 blocks belong to the ELVOVIO_II, ELVOVIO_NW and ELVOVIO_GF units, the
    /// ...1 blocks to the ELVOVIO unit.
    /// </summary>
    public static class ModbusRegs
    {
        public const ushort UNIT_SETTINGS2 = 7000;
        public const ushort MISC_SETTINGS2 = 7020;
        /// <summary>
        /// The alarm registers are the first two of the readings block.
        /// </summary>
        public const ushort READINGS2 = 7040;
        public const ushort ALARMS2 = READINGS2;
        public const ushort POWER_DEMAND2 = 7070;
        public const ushort SYS_SETTINGS2 = 7100;
        public const ushort SYS_SETTINGS2_EX = 7106;
        public const ushort DEV_SETTINGS2 = 7120;
        /// <summary>
        /// Three registers written together: the command (a MsgCode: RESET_ENERGY, CLR_EVENTS,
        /// CLR_TRIP_HIST, SET_POWER_DEMAND, SET_STT to trip, CLOSE_BRK, SET_QT), then its key or
        /// mask, then its value. SET_POWER_DEMAND takes key 0x5657 to set the period in the value,
        /// 0xDEAD to reset the demand; SET_QT takes the switch (1 on, 0 off) as its key.
        /// </summary>
        public const ushort COMMAND = 7190;
        public const ushort TRIP_HIST2 = 7200;
        /// <summary>
        /// First of NUM_TRIP_BUFFERS TripDataRegs2 blocks, newest trip first.
        /// </summary>
        public const ushort TRIP_DATA2 = 7240;
        /// <summary>
        /// First of the sample groups: one SampleGrpRegs2 per set (0 live, 1.. the trips), cycle and
        /// channel (Va, Vb, Vc, Ia, Ib, Ic, In).
        /// </summary>
        public const ushort SAMPLES2 = 8000;

        public const ushort UNIT_SETTINGS1 = 1000;
        public const ushort DEV_SETTINGS1 = 1010;
        public const ushort DEV_SETTINGS1_EX = 1030;
        public const ushort DEV_SETTINGS1_EX2 = 1031;
        public const ushort DEV_SETTINGS1_EX3 = 1033;
        public const ushort READINGS1 = 1040;
        public const ushort TRIP_HIST1 = 1060;
        public const ushort TRIP_HIST1_EX = 1073;

        public static ushort TripData(int trip) => (ushort)(TRIP_DATA2 + trip * Marshal.SizeOf(typeof(TripDataRegs2)) / 2);

        public static ushort Samples(int set, int cycle, int channel) =>
            (ushort)(SAMPLES2 + ((set * ProtocolConst.NUM_SAMPLE_GRPS + cycle) * ProtocolConst.NUM_CHANNELS + channel) * ProtocolConst.SAMPLES_PER_CYCLE);

        /// <summary>
        /// Register words travel high byte first; the blocks hold them in host order. Swaps each
        /// pair of count bytes from offset, one way or the other.
        /// </summary>
        public static byte[] SwapWords(byte[] data, int offset, int count)
        {
            byte[] regs = new byte[count];
            for (int i = 0; i + 1 < count; i += 2)
            {
                regs[i] = data[offset + i + 1];
                regs[i + 1] = data[offset + i];
            }
            return regs;
        }
    }

    /// <summary>
    /// Trip counts of the ...2 units: the number of stored trips, then the count per TRIP_TYPE.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TripHistRegs2
    {
        public ushort NumBufs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)TRIP_TYPE.TRIP_TYPE_MAX)]
        public ushort[] Trips;
    }

    /// <summary>
    /// Write registers request (function 16). Only the first ByteCount bytes of Values go on the
    /// wire, as MBAP Length tells. It repeats the fields of ModbusTcpReq instead of deriving from
    /// it: Mono 6.8 marshals a class two derivations deep past its size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ModbusTcpWriteReq : ModbusTcpMsg
    {
        private ushort _startReg;
        private ushort _qty;
        public byte ByteCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 246)]
        public byte[] Values = new byte[246];

        public ushort StartReg { get => Modbus.BSWAP16(_startReg); set => _startReg = Modbus.BSWAP16(value); }
        public ushort Qty { get => Modbus.BSWAP16(_qty); set => _qty = Modbus.BSWAP16(value); }
    }
}
