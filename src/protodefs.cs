using System;

namespace ELVOVIO
{

    #region class ProtocolConst

    /// <summary>
    /// Liteleaf only implements up to version 6.
    /// </summary>
    static class ProtocolConst
    {
        // Protocol
        public const byte PROTOCOL_VERSION = 0x00;

        // Message parsig
        public const int MSG_TYPE_LENGTH = 10;
        /// <summary>
        /// Together with MSG_TYPE_LENGTH, these are fixed parse widths, and a message longer than
        /// MSG_MAX_LENGTH bytes exceeds the allowed frame size.
        /// </summary>
        public const int MSG_STR_LEN = 12;
        public const int MSG_MAX_LENGTH = 1024;

        // Common sampling values
        public const byte NUM_TRIP_BUFFERS = 8;
        /// <summary>
        /// Seven channels match the seven short fields of SampleSet, so these two values must
        /// change together.
        /// </summary>
        public const int NUM_SAMPLE_GRPS = 5;
        public const int NUM_CHANNELS = 7;
        /// <summary>
        /// At 60 Hz, 63 samples per cycle comes to 3780 samples per second.
        /// </summary>
        public const int SAMPLES_PER_CYCLE = 63;

        //  Personality fields
        public const int BREAKER_NAME_LENGTH = 20;

        //  Diagnostic info
        public const int FW_BLOCK_SIZE = 512;

        // Communication baud rates
        public const int NUM_BAUD_RATES = 8;            // 115.2K, 57,600, 38.4, 19.2, 9600, 4800, 2400, 1200
        /// <summary>
        /// Both ends use this rate before a faster one is negotiated, so changing it breaks the
        /// first contact with the device.
        /// </summary>
        public const uint BASIC_BAUD_RATE = 19200;      // !! Important for proper timing !!

        // Default status mask
        public const uint DEFAULT_STATUS_MASK = (STATUS_ALARM_TYPE.STS_CALIBRATED |
                                    STATUS_ALARM_TYPE.STS_COMMISSIONED | STATUS_ALARM_TYPE.STS_VDM_ATTACHED |
                                    STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED | STATUS_ALARM_TYPE.STS_ACTUATOR_OPEN |
                                    STATUS_ALARM_TYPE.STS_SLUGGISH_BKR | STATUS_ALARM_TYPE.STS_INTERNAL_ERR |
                                    STATUS_ALARM_TYPE.STS_QT_ON);

        //  vlt-to-vlt ADC, Tu_version 1.25, Ld_version 1.06 and above, Settings structure version 3
        public const int VERSION_L_L_VOLTAGE = 3;

        //  NAK codes
        public const UInt16 NAK_UNDEFINED = 1;
        /// <summary>
        /// NAK reason codes carried in a MSG_NAK reply; NAK_UNREC_BSL_MSG does not fit in a byte,
        /// so these are sent as 16-bit values.
        /// </summary>
        public const UInt16 NAK_CHECKSUM = 2;
        public const UInt16 NAK_UNREC_MSG = 3;
        public const UInt16 NAK_NOT_READY = 4;
        public const UInt16 NAK_UNSUPPORT_PROT = 5;
        public const UInt16 NAK_NO_DATA_AVAIL = 6;
        public const UInt16 NAK_INV_MSG = 7;
        public const UInt16 NAK_UNREC_BSL_MSG = 1011;

        // Misc
        public const int NUM_MSG_RETRIES = 4;

        // Calibration
        public const byte NUM_AD_INPUTS = (byte)12;

        /// <summary>
        /// Bus node addresses are single bytes; each distinct sender or receiver on the link needs
        /// a unique value.
        /// </summary>
        public const byte ADDR_TRIP_UNIT = (byte)0x01;
        public const byte ADDR_LOCAL_DISP = (byte)0x02;
        public const byte ADDR_LOCAL_GUI = (byte)0x04;
        public const byte ADDR_CAL_APP = (byte)0x05;
        public const byte ADDR_SAFE_TRIP = (byte)0x08;
        public const byte ADDR_LOCAL_MODBUS = (byte)0x10;
        public const byte ADDR_RIU = (byte)0x20;


        /// <summary>
        /// Each request is one bit of a 16-bit mask, so several channels can be requested in one
        /// message by ORing the bits together.
        /// </summary>
        public const UInt16 CALIBRATION_REQUEST_IA_HI = 0x0001;
        public const UInt16 CALIBRATION_REQUEST_IA_LO = 0x0002;
        public const UInt16 CALIBRATION_REQUEST_IB_HI = 0x0004;
        public const UInt16 CALIBRATION_REQUEST_IB_LO = 0x0008;
        public const UInt16 CALIBRATION_REQUEST_IC_HI = 0x0010;
        public const UInt16 CALIBRATION_REQUEST_IC_LO = 0x0020;
        public const UInt16 CALIBRATION_REQUEST_IN_HI = 0x0040;
        public const UInt16 CALIBRATION_REQUEST_IN_LO = 0x0080;
        public const UInt16 CALIBRATION_REQUEST_TEMP = 0x0100;
        public const UInt16 CALIBRATION_REQUEST_VA = 0x0200;
        public const UInt16 CALIBRATION_REQUEST_VB = 0x0400;
        public const UInt16 CALIBRATION_REQUEST_VC = 0x0800;
        /// <summary>
        /// The top two bits are control flags rather than channels; combining WRITE_TO_FLASH with a
        /// request bit gives values such as 0x8001.
        /// </summary>
        public const UInt16 CALIBRATION_INITIALIZE = 0x4000;
        public const UInt16 CALIBRATION_WRITE_TO_FLASH = 0x8000;
    };
    #endregion






    #region class ProtocolMsg

    /// <summary>
    /// One-byte message type codes shared with the trip unit firmware, so no value may be
    /// renumbered.
    /// </summary>
    static class ProtocolMsg
    {
        // Response message codes (ack - test)
        public const byte MSG_NONE = 0x00;        // 0
        /// <summary>
        /// Most requests follow a GET/RSP pair in which the response code is the request code plus
        /// 1.
        /// </summary>
        public const byte MSG_ACK = 0x01;         // 1
        public const byte MSG_NAK = 0x02;         // 2
        public const byte MSG_CONNECT = 0x03;         // 3
        public const byte MSG_GET_SW_VER = 0x04;         // 4
        public const byte MSG_RSP_SW_VER = 0x05;         // 5
        public const byte MSG_GET_SER_NUM = 0x06;         // 6
        public const byte MSG_RSP_SER_NUM = 0x07;         // 7
        public const byte MSG_GET_PERS = 0x08;         // 8
        public const byte MSG_RSP_PERS = 0x09;         // 9
        public const byte MSG_GET_TIME_DATE = 0x0A;         // 10
        public const byte MSG_RSP_TIME_DATE = 0x0B;         // 11
        public const byte MSG_SET_TIME_DATE = 0x0C;         // 12
        public const byte MSG_SET_PERSONALITY = 0x0D;         // 13
        /// <summary>
        /// Codes 0x0E and 0x0F are not assigned here, so a new code must not collide with any value
        /// in this list.
        /// </summary>
        public const byte MSG_GET_SETTINGS = 0x10;         // 16
        public const byte MSG_RSP_SETTINGS = 0x11;         // 17
        public const byte MSG_SET_SETTINGS = 0x12;         // 18
        public const byte MSG_SAMPLE_GROUP = 0x13;         // 19
        public const byte MSG_GET_SAMPLES = 0x14;         // 20
        public const byte MSG_RSP_SAMPLES = 0x15;         // 21
        public const byte MSG_READINGS = 0x16;         // 22
        public const byte MSG_GET_READINGS = 0x17;         // 23
        public const byte MSG_RSP_READINGS = 0x18;         // 24
        public const byte MSG_LEDS = 0x19;         // 25 LEDs
        public const byte MSG_GET_LEDS = 0x1A;         // 26 LEDs
        public const byte MSG_RSP_LEDS = 0x1B;         // 27 LEDs
        public const byte MSG_QTONOFF = 0x1C;         // 28
        public const byte MSG_GET_QTONOFF = 0x1D;         // 29
        public const byte MSG_RSP_QTONOFF = 0x1E;         // 30
        public const byte MSG_REL_ALARMS = 0x1F;         // 31
        public const byte MSG_GET_REL_ALARMS = 0x20;         // 32
        public const byte MSG_RSP_REL_ALARMS = 0x21;         // 33
        public const byte MSG_GET_DIAG = 0x22;         // 34
        public const byte MSG_RSP_DIAG = 0x23;         // 35
        public const byte MSG_GET_TRIP_HIST = 0x24;         // 36
        public const byte MSG_RSP_TRIP_HIST = 0x25;         // 37
        public const byte MSG_CLR_TRIP_HIST = 0x26;         // 38
        public const byte MSG_SET_SER_NUM = 0x27;         // 39
        public const byte MSG_FORMAT_FRAM = 0x28;         // 40 store default settings & personality
        public const byte MSG_GET_CALIBR = 0x29;         // 41
        public const byte MSG_RSP_CALIBR = 0x2A;         // 42
        public const byte MSG_SET_USR_SET = 0x2B;         // 43
        public const byte MSG_GET_SYS_SET = 0x2C;         // 44
        public const byte MSG_RSP_SYS_SET = 0x2D;         // 45
        public const byte MSG_SET_SYS_SET = 0x2E;         // 46
        public const byte MSG_GET_SETTINGS_ZSI = 0x2F;         // 47
        public const byte MSG_RSP_SETTINGS_ZSI = 0x30;         // 48
        public const byte MSG_SET_SETTINGS_ZSI = 0x31;         // 49
        public const byte MSG_REST_SIGNAL = 0x32;         // 50
        public const byte MSG_EXE_CALIBRATE_AD = 0x33;         // 51
        public const byte MSG_RSP_CALIBRATE_AD = 0x34;         // 52
        public const byte MSG_GET_STATUS = 0x35;         // 53
        public const byte MSG_RSP_STATUS = 0x36;         // 54
        public const byte MSG_EXE_BSL = 0x3B;         // 59 execute bsl
        public const byte MSG_GET_MODBUS_CONFIG = 0x40;         // 64 Modbus cmds
        public const byte MSG_RSP_MODBUS_CONFIG = 0x41;         // 65 Modbus cmds
        public const byte MSG_SET_MODBUS_CONFIG = 0x42;         // 66 Modbus cmds
        public const byte MSG_CLR_REL_ALARMS = 0x46;         // 70 LiteLeaf
        public const byte MSG_CLR_ENERGY = 0x47;         // 71 LiteLeaf
        public const byte MSG_GET_BRKR_NAME = 0x48;         // 72 LiteLeaf
        public const byte MSG_RSP_BRKR_NAME = 0x49;         // 73 LiteLeaf
        public const byte MSG_SET_BRKR_NAME = 0x4A;         // 74 LiteLeaf
        public const byte MSG_GET_SMP_RMS = 0x4B;         // 75 LiteLeaf
        public const byte MSG_RSP_SMP_RMS = 0x4C;         // 76 LiteLeaf
        public const byte MSG_CLR_APP_PROG = 0x50;         // 80 LiteLeaf
        public const byte MSG_PRG_APP_PROG = 0x51;         // 81 LiteLeaf
        public const byte MSG_EXE_APP_PROG = 0x52;         // 82 LiteLeaf
        public const byte MSG_GET_BAUD_RATES = 0x56;         // 86 User select baud rate
        public const byte MSG_RSP_BAUD_RATES = 0x57;         // 87 User select baud rate
        public const byte MSG_SET_BAUD_RATE = 0x58;         // 88 User select baud rate
        public const byte MSG_GET_DYNAMICS = 0x59;         // 89
        public const byte MSG_RSP_DYNAMICS = 0x5A;         // 90
        public const byte MSG_DECOMMISSION = 0x64;         // 100

        // V0x03 Liteleaf
        public const byte MSG_RSP_STATUS2 = 0x65;         // 101
        /// <summary>
        /// The numbered suffixes (2, 3, 4) are newer layouts of an earlier reply, and the one to
        /// use depends on the negotiated protocol version.
        /// </summary>
        public const byte MSG_READINGS2 = 0x66;         // 102
        public const byte MSG_RSP_READINGS2 = 0x67;         // 103
        public const byte MSG_RSP_TRIP_HIST2 = 0x68;         // 104
        public const byte MSG_RSP_SMP_RMS2 = 0x69;         // 105
        public const byte MSG_RSP_DYNAMICS2 = 0x6A;         // 106
        public const byte MSG_RSP_SETTINGS2 = 0x6B;         // 107
        public const byte MSG_SET_SETTINGS2 = 0x6C;         // 108
        public const byte MSG_SET_USR_SET2 = 0x6D;         // 109
        // V0x04 Liteleaf
        public const byte MSG_RSP_TRIP_HIST3 = 0x6E;         // 110
        public const byte MSG_RSP_SMP_RMS3 = 0x6F;         // 111
        public const byte MSG_RSP_DYNAMICS3 = 0x70;         // 112
        // V0x05 Liteleaf
        public const byte MSG_RSP_SAMPLES2 = 0x72;         // 114
        public const byte MSG_RSP_SMP_RMS4 = 0x73;         // 115

        /// <summary>
        /// Sits at the top of the range, away from the normal codes.
        /// </summary>
        public const byte MSG_TEST = 0xFD;         // 253 test 
    };

    #endregion


    #region class STATUS_ALARM_TYPE

    /// <summary>
    /// A 32-bit status word in which each bit is one flag; the entries marked Available are unused
    /// bits.
    /// </summary>
    static class STATUS_ALARM_TYPE
    {
        public const uint STS_CALIBRATED = 0x00000001;
        public const uint STS_COMMISSIONED = 0x00000002;
        public const uint STS_VDM_ATTACHED = 0x00000004;
        public const uint STS_VDM_NOT_POWERED = 0x00000008;
        public const uint STS_ACTUATOR_OPEN = 0x00000010;
        public const uint STS_SLUGGISH_BKR = 0x00000020;
        public const uint STS_INTERNAL_ERR = 0x00000040;
        /// <summary>
        /// Bits held in the Available slots must still be masked out when the word is decoded.
        /// </summary>
        public const uint STS_00000080 = 0x00000080;                        // Available
        public const uint STS_FATAL_ERROR = 0x00000100;
        public const uint STS_00000200 = 0x00000200;                // Available
        public const uint STS_CUR_BUT_NO_CT = 0x00000400;
        public const uint STS_00000800 = 0x00000800;                // Available
        public const uint STS_TEST_MODE_ACTIVE = 0x00001000;
        public const uint STS_TEST_MODE_WARNING = 0x00002000;
        public const uint STS_TEST_MODE_TIMEOUT = 0x00004000;
        public const uint STS_QT_ON = 0x00008000;
        public const uint STS_BKR_POS_ERROR = 0x00010000;
        public const uint STS_00020000 = 0x00020000;                // Available
        public const uint STS_00040000 = 0x00040000;                // Available
        public const uint STS_GFI5T_SUPPORT = 0x00080000;
        public const uint STS_ERROR_WIPER_I = 0x00100000;
        public const uint STS_ERROR_WIPER_QT = 0x00200000;
        public const uint STS_TU_POWER_UP = 0x00400000;
        public const uint STS_REV_PHASE_CT = 0x00800000;
        public const uint STS_NO_COMM = 0x01000000;
        public const uint STS_BSL = 0x02000000;
        public const uint STS_SET_USER_SETTING = 0x04000000;
        public const uint STS_LOW_BATTERY = 0x08000000;
        public const uint STS_GF_DEFEATED = 0x10000000;
        public const uint STS_BREAKER_OPEN = 0x20000000;
        public const uint STS_REV_NEUTRAL_CT = 0x40000000;
        public const uint STS_GF_TRIP_TEST_PWR = 0x80000000;
    };

    #endregion

    /// <summary>
    /// A 16-bit relay mask that uses a separate bit layout from STATUS_ALARM_TYPE, so equal names
    /// do not share the same bit.
    /// </summary>
    static class ALARM_RELAY_TYPE
    {
        public const UInt16 ALM_ACTUATOR_OPEN = 0x0001;
        public const UInt16 ALM_INTERNAL_ERR = 0x0002;
        public const UInt16 ALM_UNDER_VOLTAGE = 0x0004;
        public const UInt16 ALM_OVER_VOLTAGE = 0x0008;
        public const UInt16 ALM_SLUGGISH_BKR = 0x0010;
        public const UInt16 ALM_LT_PICKUP = 0x0020;
        public const UInt16 ALM_TRIPPED = 0x0040;
        public const UInt16 ALM_GROUND_FAULT = 0x0080;
        public const UInt16 ALM_PHASE_LOSS_REV = 0x0100;
        public const UInt16 ALM_AVAILABLE_0200 = 0x0200;
        public const UInt16 ALM_NEW_TRIP_QT = 0x0400;
        public const UInt16 ALM_AVAILABLE_0800 = 0x0800;
        public const UInt16 ALM_AVAILABLE_1000 = 0x1000;
        public const UInt16 ALM_UNDER_FREQUENCY = 0x2000;
        public const UInt16 ALM_OVER_FREQUENCY = 0x4000;
        public const UInt16 ALM_RELAY_ON = 0x8000;

    };

#if OLDER_TRIP_DEFS // older copies of TRIP_TYPE and TRIP_STATUS; the build uses the fuller ones in InfoProDataGlobalStructs.cs
    #region class TRIP_STATUS

    /// <summary>
    /// The position of each member is its numeric trip code, and TRIP_TYPE_AVAILABLE_18 holds slot
    /// 18 so that the later codes keep their numbers; never reorder or remove entries.
    /// </summary>
    public enum TRIP_TYPE
    {
        TRIP_TYPE_NONE, TRIP_TYPE_LT, TRIP_TYPE_ST, TRIP_TYPE_GF, TRIP_TYPE_GF_QT, TRIP_TYPE_INST_ANALOG,
        TRIP_TYPE_INST_DIGITAL, TRIP_TYPE_INST_QT_ANALOG, TRIP_TYPE_INST_QT_DIGITAL, TRIP_TYPE_I_OVRD,
        TRIP_TYPE_I_CLOSE, TRIP_TYPE_REMOTE, TRIP_TYPE_ACTUATOR_TEST, TRIP_TYPE_NOL,
        TRIP_TYPE_UI, TRIP_TYPE_UV, TRIP_TYPE_OV, TRIP_TYPE_V_PH_LOSS_REV, TRIP_TYPE_AVAILABLE_18, TRIP_TYPE_UF,
        TRIP_TYPE_OF, TRIP_TYPE_REV_PWR, TRIP_TYPE_FORCED, TRIP_TYPE_SAFETY, TRIP_TYPE_REVPCT, TRIP_TYPE_REVNCT,
        TRIP_TYPE_GF_TEST, TRIP_TYPE_SLUGGISH_BRK
    };

    /// <summary>
    /// The per-phase flags in the upper bits repeat the summary flags in the low bits for phases A,
    /// B and C.
    /// </summary>
    static class TRIP_STATUS
    {
        public const uint TRIP_SLUGGISH_BKR = 0x00000001;
        public const uint TRIP_STUCK_BKR = 0x00000002;
        public const uint TRIP_GF_RESIDUAL = 0x00000004;
        public const uint TRIP_GF_RETURN = 0x00000008;
        public const uint TRIP_VDM_ATTACHED = 0x00000010;
        public const uint TRIP_VDM_POWERED = 0x00000020;
        public const uint TRIP_VDM_ERROR = 0x00000040;
        public const uint TRIP_CONTACT_52 = 0x00000080;
        public const uint TRIP_INVALID_CURRENT = 0x00000100;
        public const uint TRIP_HIGH_CURRENT = 0x00000200;
        public const uint TRIP_CT_POLARITY = 0x00000400;
        public const uint TRIP_INVALID_CURRENT_A = 0x00010000;
        public const uint TRIP_INVALID_CURRENT_B = 0x00020000;
        public const uint TRIP_INVALID_CURRENT_C = 0x00040000;
        public const uint TRIP_HIGH_CURRENT_A = 0x00100000;
        public const uint TRIP_HIGH_CURRENT_B = 0x00200000;
        public const uint TRIP_HIGH_CURRENT_C = 0x00400000;
        public const uint TRIP_PHASE_A_PHANTOM = 0x01000000;
        public const uint TRIP_PHASE_B_PHANTOM = 0x02000000;
        public const uint TRIP_PHASE_C_PHANTOM = 0x04000000;
    };

    #endregion 
#endif

    /// <summary>
    /// Pack = 1 with seven shorts gives exactly 14 bytes per sample, with no padding, so it can be
    /// mapped directly onto received waveform bytes in this field order.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct SampleSet
    {
        public short Va;
        public short Vb;
        public short Vc;

        public short Ia;
        public short Ib;
        public short Ic;
        public short In;
    };

   
}
