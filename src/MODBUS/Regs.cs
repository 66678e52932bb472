using System.Runtime.InteropServices;

namespace MODBUS
{
    /// <summary>
    /// Register blocks of the trip unit. Each field is one 16-bit register, in register order, so a
    /// block maps onto the reply data once every register word has been swapped to host order.
    /// Byte arrays span whole registers and take the same swap, so a register's low byte comes
    /// first. The ...Regs1 blocks belong to the ELVOVIO unit, the ...Regs2 blocks to the others.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AlarmsRegs1
    {
        public ushort Alarms;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AlarmsRegs2
    {
        public ushort Alarms0;
        public ushort Alarms1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UnitSettingsRegs1
    {
        public ushort RS485Addr;
        public ushort ReplyDelay;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UnitSettingsRegs2
    {
        /// <summary>
        /// In hundreds of baud: 96 is 9600.
        /// </summary>
        public ushort BaudRate;
        public ushort Parity;
        public ushort RS485Addr;
        public ushort ReplyDelay;
        /// <summary>
        /// BCD in two registers: major in the high byte of the first and minor in its low byte,
        /// the lower two parts likewise in the second.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] FirmwareRev;
        public ushort Personality;
        /// <summary>
        /// Two BCD digits per register.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] SerialNum;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SysSettingsRegs2
    {
        public ushort CTRating;
        public ushort CTSecondary;
        public ushort CTNeutralSec;
        public ushort Frequency;
        public ushort Scaling;
        public ushort SysRot;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SysSettingsRegs2Ex
    {
        public ushort PowerDirection;
        public ushort BkrPosCntType;
        public ushort ChangeSource;
        public ushort Miscellaneous;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MiscSettingsRegs2
    {
        /// <summary>
        /// ASCII, NUL padded; each register holds two characters, the first in its low byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELVOVIO.ProtocolConst.BREAKER_NAME_LENGTH)]
        public byte[] BrkName;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DevSettingsRegs1
    {
        public ushort CTRating;
        public ushort LTPickup;
        public ushort LTDelay;
        public ushort STPickup;
        public ushort STDelay;
        public ushort STI2T;
        public ushort GFPickup;
        public ushort GFDelay;
        public ushort GFI2T;
        public ushort InstantPickup;
        public ushort UBPickup;
        public ushort UBDelay;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DevSettingsRegs1Ex
    {
        public ushort RangeMultiplier;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DevSettingsRegs1Ex2
    {
        public ushort GFQTPickup;
        public ushort QTInstPickup;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DevSettingsRegs1Ex3
    {
        public ushort ThermMem;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DevSettingsRegs2
    {
        public ushort LTPickup;
        public ushort LTDelay;
        public ushort LTThermMem;
        public ushort STPickup;
        public ushort STDelay;
        public ushort STI2T;
        public ushort GFType;
        public ushort GFPickup;
        public ushort GFDelay;
        public ushort GFI2T;
        public ushort GFQTType;
        public ushort GFQTPickup;
        public ushort QTInstPickup;
        public ushort InstantPickup;
        public ushort NOLPickup;
        public ushort NOLDelay;
        public ushort NOLThermMem;
        public ushort UVTripEnabled;
        public ushort UVPickup;
        public ushort UVDelay;
        public ushort UVPickupAlarm;
        public ushort UVDelayAlarm;
        public ushort OVTripEnabled;
        public ushort OVPickup;
        public ushort OVDelay;
        public ushort OVPickupAlarm;
        public ushort OVDelayAlarm;
        public ushort PLEnabled;
        public ushort PLDelay;
        public ushort PLPickup;
        public ushort SBThreshold;
        public ushort RelayAlarms;
        public ushort RelayAlarms2;
        public ushort ProgRelay;
        public ushort ZoneBlock;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ReadingsRegs1
    {
        public AlarmsRegs1 Alarms;
        public ushort Flags;
        public ushort Vab;
        public ushort Vbc;
        public ushort Vca;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort Ig;
        public ushort KWa;
        public ushort KWb;
        public ushort KWc;
        public ushort KVAa;
        public ushort KVAb;
        public ushort KVAc;
        /// <summary>
        /// Energy is KWHr3:KWHr2:KWHr1, KWHr3 the high word.
        /// </summary>
        public ushort KWHr1;
        public ushort KWHr2;
        public ushort KWHr3;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ReadingsRegs2
    {
        public AlarmsRegs2 Alarms;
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
        public ushort Frequency;
        public ushort KWa;
        public ushort KWb;
        public ushort KWc;
        public ushort KWFlags;
        public ushort KVAa;
        public ushort KVAb;
        public ushort KVAc;
        public ushort KVA;
        public ushort PF;
        /// <summary>
        /// The 0 registers hold the high words.
        /// </summary>
        public ushort KWHrL0;
        public ushort KWHrL1;
        public ushort KVAHr0;
        public ushort KVAHr1;
        public ushort NSOV;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PowerDemandRegs2
    {
        public ushort LastKWD;
        public ushort LastKVAD;
        public ushort PeakKWD;
        public ushort PeakKVAD;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TripHistRegs1
    {
        /// <summary>
        /// Low four bits: cause of the last trip. 0xFFFF: no trip stored.
        /// </summary>
        public ushort Type;
        public ushort LT;
        public ushort ST;
        public ushort Inst;
        public ushort GF;
        public ushort UB;
        public ushort FORCED;
        public ushort InstCLOSE;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort Ig;
        public ushort Iub;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TripHistRegs1Ex
    {
        public ushort InstQTDT;
        public ushort QTGF;
    }

    /// <summary>
    /// One stored trip: its TRIP_TYPE, the time (full year), and the values at the trip.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TripDataRegs2
    {
        public ushort Type;
        public ushort Year;
        public ushort Month;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort In;
        public ushort Ig;
        public ushort Vab;
        public ushort Vbc;
        public ushort Vca;
        public ushort Unbalance;
    }

    /// <summary>
    /// One cycle of one channel.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SampleGrpRegs2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ELVOVIO.ProtocolConst.SAMPLES_PER_CYCLE)]
        public short[] samples;
    }
}
