/*
 * Defines the protocol's numbers: byte constants for the message type in the header, a one-member
 * enum that reuses one of those bytes, the ushort error codes a NAK can carry, and a list that
 * pairs each error code with the text to show for it. Nothing here is computed at run time, so
 * these values matter only as the numbers compared with header bytes and written to the Modbus
 * command register.
 */
using System;
using System.Collections.Generic;

namespace ELVOVIO
{
    /// <summary>
    /// Message type codes (MsgHdr.Type). Constant bytes rather than an enum, because the codes are
    /// compared with header bytes and share switches with literal codes (10, 11, 26, 27, 34, 35,
    /// 46-49, 59, 80-82). Codes that ProtocolMsg already names keep its numbers; the later
    /// ones take free values from 116 up. Most requests follow the GET/RSP pattern of the response
    /// code being the request code plus 1.
    /// </summary>
    public static class MsgCode
    {
        /// <summary>
        /// ACK, NAK and CONNECT have no paired reply code, unlike the request and reply pairs that
        /// follow.
        /// </summary>
        public const byte ACK = 1;
        public const byte NAK = 2;
        public const byte CONNECT = 3;
        public const byte GET_SW_VER = 4;
        public const byte RSP_SW_VER = 5;
        public const byte GET_SER_NUM = 6;
        public const byte RSP_SER_NUM = 7;
        public const byte GET_PERS = 8;
        public const byte RSP_PERS = 9;
        public const byte SET_TIME_DATE = 12;
        public const byte GET_SETTINGS = 16;
        public const byte RSP_SETTINGS = 17;
        public const byte SET_SETTINGS = 18;
        public const byte GET_SAMPLES = 20;
        public const byte RSP_SAMPLES = 21;
        /// <summary>
        /// SET_QT, CLR_TRIP_HIST, CLR_EVENTS, RESET_ENERGY, SET_POWER_DEMAND, SET_STT and CLOSE_BRK
        /// are also written as the command word at ModbusRegs.COMMAND. Renumbering any of them
        /// changes that Modbus command as well as the message type.
        /// </summary>
        public const byte SET_QT = 28;
        public const byte GET_REL_ALARMS = 32;
        public const byte RSP_REL_ALARMS = 33;
        public const byte GET_TRIP_HIST = 36;
        public const byte RSP_TRIP_HIST = 37;
        public const byte CLR_TRIP_HIST = 38;
        public const byte SET_SETTINGS_DEFAULT = 40;
        public const byte SET_USER = 43;
        public const byte GET_SYS_SET = 44;
        public const byte RSP_SYS_SET = 45;
        public const byte GET_STATUS_TU = 53;
        public const byte RSP_STATUS_TU = 54;
        public const byte GET_MODBUS = 64;
        public const byte RSP_MODBUS = 65;
        public const byte SET_MODBUS = 66;
        public const byte CLR_EVENTS = 70;
        public const byte RESET_ENERGY = 71;
        public const byte GET_BRK_NAME = 72;
        public const byte RSP_BRK_NAME = 73;
        public const byte SET_BRK_NAME = 74;
        public const byte GET_SAMPLES_RMS = 75;
        public const byte RSP_SAMPLES_RMS = 76;
        public const byte REQ_BAUD_RATES = 86;
        public const byte RSP_BAUD_RATES = 87;
        public const byte SET_BAUD_RATE = 88;
        public const byte GET_DYNAM = 89;
        public const byte RSP_DYNAM = 90;
        /// <summary>
        /// The RSP2_, RSP3_ and RSP4_ codes break the plus-one pairing. RSP2_DYNAM is 106, not
        /// GET_DYNAM 89 plus 1, so these replies can't be matched to their requests by arithmetic
        /// on the code alone.
        /// </summary>
        public const byte RSP2_STATUS_TU = 101;
        public const byte RSP2_TRIP_HIST = 104;
        public const byte RSP2_SAMPLES_RMS = 105;
        public const byte RSP2_DYNAM = 106;
        public const byte RSP2_SETTINGS = 107;
        public const byte SET_SETTINGS2 = 108;
        public const byte SET2_USER = 109;
        public const byte RSP3_TRIP_HIST = 110;
        public const byte RSP3_SAMPLES_RMS = 111;
        public const byte RSP3_DYNAM = 112;
        public const byte RSP2_SAMPLES = 114;
        public const byte RSP3A_SAMPLES_RMS = 115;

        // Release 4 layouts
        public const byte RSP4_PERS = 116;
        public const byte RSP4_SYS_SET = 117;
        public const byte RSP4_SETTINGS = 118;
        public const byte SET4_USER = 119;
        public const byte RSP4_TRIP_HIST = 120;
        public const byte RSP4_DYNAM = 121;
        public const byte RSP3_SAMPLES = 122;
        public const byte RSP4_SAMPLES = 123;
        public const byte RSP4_SAMPLES_RMS = 124;
        public const byte RSP4I_SAMPLES_RMS = 125;
        public const byte GET_SAMPLES_3RD = 126;
        public const byte RSP_SAMPLES_3RD = 127;
        public const byte RSP4I_SAMPLES_3RD = 128;
        public const byte SET_SYS_DEFAULT = 129;
        public const byte RESET_OPS = 130;
        public const byte GET_SRV_INFO = 131;
        public const byte RSP_SRV_INFO = 132;
        public const byte SET_SRV_TEXT = 133;
        public const byte SET_SRV_DATE = 134;
        public const byte GET_POWER_DEMAND = 135;
        public const byte RSP_POWER_DEMAND = 136;
        public const byte SET_POWER_DEMAND = 137;
        public const byte GET_MODBUS2 = 138;
        public const byte RSP2_MODBUS = 139;
        public const byte NET_MODBUS = 140;

        // Breaker control
        public const byte GET_STT = 141;
        public const byte SET_STT = 142;
        public const byte SET_STT2 = 143;
        /// <summary>
        /// RSP_STT_STATE is 144, three above GET_STT at 141, because 142 and 143 are taken by the
        /// SET_STT and SET_STT2 commands; this group doesn't follow the plus-one rule either.
        /// </summary>
        public const byte RSP_STT_STATE = 144;
        public const byte CLOSE_BRK = 145;
        public const byte CLOSE_BRK2 = 146;
        public const byte SET_RELAYS = 147;
        public const byte ESCAPE = 148;

        // Network interface
        public const byte REQ_NETWORK_CONFIG = 149;
        public const byte RSP_NETWORK_CONFIG = 150;
        public const byte SET_NETWORK_CONFIG = 151;
        public const byte GET_CONFIG = 152;
        public const byte RSP_CONFIG = 153;
        public const byte GET_LOG = 154;
        public const byte RSP_LOG = 155;

        // BLE dongle
        public const byte BLE_SCAN = 160;
        /// <summary>
        /// The BLE codes start at 160, leaving 156 to 159 unassigned. Only GET_BLE_UNITS 164 and
        /// RSP_BLE_UNITS 165 form a request and reply pair here.
        /// </summary>
        public const byte BLE_CONNECT = 161;
        public const byte BLE_PAIR = 162;
        public const byte BLE_DISCONNECT = 163;
        public const byte GET_BLE_UNITS = 164;
        public const byte RSP_BLE_UNITS = 165;

        // QTD2 display
        public const byte GET_QTD2_STATUS = 170;
        /// <summary>
        /// Each QTD2 request pairs with a reply one above it: 170/171, 172/173 and 174/175. At 175,
        /// RSP_QTD2_TRECORDS is the highest code defined, well inside the byte range.
        /// </summary>
        public const byte RSP_QTD2_STATUS = 171;
        public const byte GET_QTD2_TRENDS = 172;
        public const byte RSP_QTD2_TRENDS = 173;
        public const byte GET_QTD2_TRECORDS = 174;
        public const byte RSP_QTD2_TRECORDS = 175;
    }

    /// <summary>
    /// The only member has BLE_SCAN's value of 160. A header byte of 160 cast to MSG_TYPE yields
    /// BLE_SCAN_BEFORE_CONNECT, and casting back gives 160 again.
    /// </summary>
    public enum MSG_TYPE : byte
    {
        BLE_SCAN_BEFORE_CONNECT = MsgCode.BLE_SCAN
    }

    /// <summary>
    /// Error codes carried in MsgNAK.Error. Where a code of the older ProtocolConst.NAK_* list has
    /// the same meaning, it keeps that number. Device-specific errors (e.g. 30, 2610 in the
    /// firmware upgrade) are not listed here.
    /// </summary>
    public static class MsgErrorList
    {
        /// <summary>
        /// Numbers 1, 3, 6 and 11 to 19 have no name here. A NAK carrying one of them has no text
        /// in the list below.
        /// </summary>
        public const ushort ERR_CHK_SUM = 2;
        public const ushort ERR_INT_STATE = 4;
        public const ushort ERR_VERSION = 5;
        public const ushort ERR_PARAM_LEN = 7;
        public const ushort ERR_ADR = 8;
        public const ushort ERR_ZONE_RANGE = 9;
        public const ushort ERR_COMM_NO_RESP = 10;
        public const ushort ERR_BLE_PARING = 20;
        public const ushort ERR_BLE_PIN_NONAUTH = 21;
        public const ushort ERR_BLE_PIN_AUTH = 22;
    }

    public static class NAKErrors
    {
        /// <summary>
        /// Each code appears only once, so a search on Item1 finds at most one text. Error 4 gives
        /// "Device Busy", while a code with no entry, such as 30, finds none.
        /// </summary>
        public static List<Tuple<ushort, string>> NAK_ERRORS = new List<Tuple<ushort, string>>
        {
            new Tuple<ushort, string>(MsgErrorList.ERR_CHK_SUM,         "Checksum Error"),
            new Tuple<ushort, string>(MsgErrorList.ERR_INT_STATE,       "Device Busy"),
            new Tuple<ushort, string>(MsgErrorList.ERR_VERSION,         "Protocol Version Not Supported"),
            new Tuple<ushort, string>(MsgErrorList.ERR_PARAM_LEN,       "Invalid Message Length"),
            new Tuple<ushort, string>(MsgErrorList.ERR_ADR,             "Invalid Address"),
            new Tuple<ushort, string>(MsgErrorList.ERR_ZONE_RANGE,      "Zone Block Settings Out of Range"),
            new Tuple<ushort, string>(MsgErrorList.ERR_COMM_NO_RESP,    "No Response from Trip Unit"),
            new Tuple<ushort, string>(MsgErrorList.ERR_BLE_PARING,      "BLE Pairing Failed"),
            new Tuple<ushort, string>(MsgErrorList.ERR_BLE_PIN_NONAUTH, "BLE PIN Not Accepted"),
            new Tuple<ushort, string>(MsgErrorList.ERR_BLE_PIN_AUTH,    "BLE Authentication Failed")
        };
    }
}
