/*
 * Defines shared constants: string keys and section markers grouped in SaveTags and SetTags,
 * single-bit flag masks in TRIP_STATUS and ZONE_BLOCK, numbered trip causes in TRIP_TYPE, and
 * TRecord, a packed wrapper around one TrendRecord. The string classes hold only literal text, so
 * any reader or writer that uses them must match the values exactly as written, not the member
 * names. The flag classes are meant to be combined with bitwise OR and tested with bitwise AND.
 * Nothing here holds state, so there is no call order to respect.
 */
using System;
using System.Runtime.InteropServices;
using MODBUS;

namespace ELVOVIO
{
    /// <summary>
    /// Plain key names sit beside bracketed section headers and whole-line markers, so callers must
    /// pick the form that matches the text they read or write.
    /// </summary>
    internal static class SaveTags
    {
        #region -- Trip Saving Tags ---
        public const string TripType = "TripType";
        public const string TripTime = "TripTime";
        public const string TotalTrips = "TotalTrips";
        public const string TripStatus = "TripStatus";
        public const string Current = "Current";
        public const string CurrentNeutral = "Neutral";
        /// <summary>
        /// These two values differ from their member names, and one contains a space, so text
        /// matching must use the value and not the member name.
        /// </summary>
        public const string CurrentGF = "Ground Return";
        public const string CT = "CT";
        public const string PhaseAVoltage = "PhaseAVoltage";
        public const string PhaseBVoltage = "PhaseBVoltage";
        public const string PhaseCVoltage = "PhaseCVoltage";
        public const string PhaseABVoltage = "PhaseABVoltage";
        public const string PhaseBCVoltage = "PhaseBCVoltage";
        public const string PhaseCAVoltage = "PhaseCAVoltage";
        public const string PhaseACurrent = "PhaseACurrent";
        public const string PhaseBCurrent = "PhaseBCurrent";
        public const string PhaseCCurrent = "PhaseCCurrent";
        public const string NeutralCurrent = "NeutralCurrent";
        public const string GroundFaultCurrent = "GroundFaultCurrent";
        public const string PhaseAClrTime = "PhaseAClrTime";
        public const string PhaseBClrTime = "PhaseBClrTime";
        public const string PhaseCClrTime = "PhaseCClrTime";
        /// <summary>
        /// The stored key is "NSOVPercent", not "NSOV", so a lookup by the member name alone would
        /// miss it.
        /// </summary>
        public const string NSOV = "NSOVPercent";
        public const string Unbalanced = "Unbalanced";
        public const string Breaker = "Breaker";
        public const string SerialNumberLD = "SerialNumberLD";
        public const string SerialNumberTU = "SerialNumberTU";
        public const string VersionLD = "LDv";
        public const string VersionTU = "TUv";
        public const string VersionInfoPro = "InfoProACv";
        #endregion

        #region -- Waveform Capture Tags ---
        /// <summary>
        /// The square brackets are part of the value, so a header line only matches when the
        /// brackets are compared too.
        /// </summary>
        public const string PublicRecord = "[Public Record_Information]";
        /// <summary>
        /// Each of these is a complete key=value line with no spaces around "=", so a line
        /// containing extra spaces will not compare equal.
        /// </summary>
        public const string RecordTrip = "Record_Information=Trip";
        public const string RecordWaveforms = "Record_Information=Waveforms";
        #endregion

        #region Zip Settings Tags
        /// <summary>
        /// These headers start with the same word as SetTags.URC, wrapped in brackets and followed
        /// by a suffix.
        /// </summary>
        public const string PrivateUnit = "[TalteTix unit]";
        public const string PrivateRMS = "[TalteTix RMS]";
        public const string PrivateTripHist = "[TalteTix trip_history]";
        #endregion

        #region - File Type Tags ---
        /// <summary>
        /// All three markers begin with FileType ("--- file type:"), so a line can first be
        /// recognized by that prefix and then identified by comparing the full tag.
        /// </summary>
        public const string FileTypeCFG = "--- file type: CFG ---";
        public const string FileTypeINF = "--- file type: INF ---";
        public const string FileTypeDAT = "--- file type: DAT ASCII ---";
        public const string FileType = "--- file type:";
        #endregion
    }

    /// <summary>
    /// Device settings/global texts
    /// </summary>
    internal static class SetTags
    {
        /// <summary>
        /// The same word also appears inside the bracketed headers in SaveTags, for example
        /// "[TalteTix unit]".
        /// </summary>
        public const string URC = "TalteTix";
        public const string TripUnit = "TripUnit";
        public const string UnitType = "UnitType";
        /// <summary>
        /// ELVOVIO's value "AC-PRO" is a prefix of all four other values, and "AC-PRO-II" is a
        /// prefix of "AC-PRO-II-GF"; prefix or Contains checks must test the longer values first,
        /// or "AC-PRO-II-GF" would be classed as "AC-PRO".
        /// </summary>
        public const string ELVOVIO_II = "AC-PRO-II";
        public const string ELVOVIO_GF = "AC-PRO-II-GF";
        public const string ELVOVIO_NW = "AC-PRO-NW";
        public const string AC_PROUP = "AC-PRO-UPD";
        public const string ELVOVIO = "AC-PRO";
        /// <summary>
        /// Inside SetTags the bare name DateTime means this string constant, so code in this class
        /// that needs the system type must write System.DateTime.
        /// </summary>
        public const string DateTime = "DateTime";
        public const string InfoProRevision = "InfoProRevision";
        public const string FirmwareRevision = "FirmwareRevision";
        public const string FirmwareRevLD = "FirmwareRevLD";
        public const string SerialNumber = "SerialNumber";
        public const string SerNumberLD = "SerNumberLD";
        public const string BreakerName = "BreakerName";
        public const string SystemSettings = "SystemSettings";
        public const string Settings = "Settings";
        public const string Personality = "Personality";
        public const string ModbusSettings = "ModbusSettings";
        public const string NetworkConfig = "NetworkConfig";
        public const string Hash = "Hash";
        public const string CTRating = "CTRating";
        public const string CTSecondary = "CTSecondary";
        public const string CTNeutral = "CTNeutral";
        public const string CTNeutralSec = "CTNeutralSec";
        public const string Frequency = "Frequency";
        public const string LTEnabled = "LTEnabled";
        public const string PowerDemandPeriod = "PowerDemandPeriod";
        public const string HPCDevice = "HPCDevice";
        public const string BreakerL = "BreakerL";
        public const string LTPickup = "LTPickup";
        public const string LTDelay = "LTDelay";
        public const string LTThermMem = "LTThermMem";
        public const string STEnabled = "STEnabled";
        public const string STPickup = "STPickup";
        public const string STDelay = "STDelay";
        public const string STI2T = "STI2T";
        public const string GFType = "GFType";
        public const string GFPickup = "GFPickup";
        public const string GFDelay = "GFDelay";
        public const string GFI2T = "GFI2T";
        public const string GFAlarm = "GFAlarm";
        public const string GFQTType = "GFQTType";
        public const string GFQTPickup = "GFQTPickup";
        public const string QTInstPickup = "QTInstPickup";
        public const string InstantEnabled = "InstantEnabled";
        public const string InstantPickup = "InstantPickup";
        public const string NOLEnabled = "NOLEnabled";
        public const string NOLPickup = "NOLPickup";
        public const string NOLDelay = "NOLDelay";
        public const string NOLThermMem = "NOLThermMem";
        public const string NOLInstPickup = "NOLInstPickup";
        public const string NeutralProtPercent = "NeutralProtPercent";
        public const string UVTripEnabled = "UVTripEnabled";
        public const string UVPickup = "UVPickup";
        public const string UVDelay = "UVDelay";
        public const string UVPickupAlarm = "UVPickupAlarm";
        public const string UVDelayAlarm = "UVDelayAlarm";
        public const string OVTripEnabled = "OVTripEnabled";
        public const string OVPickup = "OVPickup";
        public const string OVDelay = "OVDelay";
        public const string OVPickupAlarm = "OVPickupAlarm";
        public const string OVDelayAlarm = "OVDelayAlarm";
        public const string RPMode = "RPMode";
        public const string RPPickup = "RPPickup";
        public const string RPDelay = "RPDelay";
        public const string UBMode = "UBMode";
        public const string UBPickup = "UBPickup";
        public const string UBDelay = "UBDelay";
        /// <summary>
        /// The member names here are shortened, but the stored keys are spelled out in full
        /// ("PhaseLossEnabled", "SystemRotation", "NegSeqOV" and so on), so the value, not the
        /// name, is what appears in saved data.
        /// </summary>
        public const string PLEnabled = "PhaseLossEnabled";
        public const string PLAlarmEnabled = "PhaseLossAlarmEnabled";
        public const string PLDelay = "PhaseLossDelay";
        public const string CTOpenAlarmEnabled = "CTOpenAlarmEnabled";
        public const string ShuntCloseEnabled = "ShuntCloseEnabled";
        public const string NegSeqOVPickup = "NegSeqOV";
        public const string SysRot = "SystemRotation";
        public const string ZSLInput = "ZSLInput";
        public const string ZSLOutput = "ZSLOutput";
        public const string BkrPosCntType = "BkrPosCntType";
        public const string PowerDirection = "PowerDirection";
        public const string CTAutoPolarity = "CTAutoPolarity";
        public const string SBThreshold = "SBThreshold";
        public const string ForcedTripEn = "ForcedTripEn";
        public const string RemoteEnabled = "RemoteEnabled";
        public const string QTCtrlEn = "QTCtrlEnabled";
        /// <summary>
        /// Each key in this group has a twin with the suffix 2, such as ARTrip and ARTrip2, giving
        /// two parallel sets of the same settings.
        /// </summary>
        public const string AROvd = "AROvd";
        public const string AROvd2 = "AROvd2";
        public const string ARTrip = "ARTrip";
        public const string ARTrip2 = "ARTrip2";
        public const string ARError = "ARError";
        public const string ARError2 = "ARError2";
        public const string ARActuatorOpen = "ARActuatorOpen";
        public const string ARActuatorOpen2 = "ARActuatorOpen2";
        public const string ARSlugBrkr = "ARSlugBrkr";
        public const string ARSlugBrkr2 = "ARSlugBrkr2";
        public const string ARReversedCT = "ARReversedCT";
        public const string ARReversedCT2 = "ARReversedCT2";
        public const string ARUnderVoltage = "ARUnderVoltage";
        public const string ARUnderVoltage2 = "ARUnderVoltage2";
        public const string AROverVoltage = "AROverVoltage";
        public const string AROverVoltage2 = "AROverVoltage2";
        public const string ARGroundFault = "ARGroundFault";
        public const string ARGroundFault2 = "ARGroundFault2";
        public const string ARPhaseLoss = "ARPhaseLoss";
        public const string ARPhaseLoss2 = "ARPhaseLoss2";
        public const string ARPhaseUnbalance = "ARPhaseUnbalance";
        public const string ARPhaseUnbalance2 = "ARPhaseUnbalance2";
        public const string ARReversePower = "ARReversePower";
        public const string ARReversePower2 = "ARReversePower2";
        public const string ARServiceReminder = "ARServiceReminder";
        public const string ARServiceReminder2 = "ARServiceReminder2";
        public const string ARCurrentAlarm = "ARCurrentAlarm";
        public const string ARCurrentAlarm2 = "ARCurrentAlarm2";
        public const string ARCTOpenCircuit = "ARCTOpenCircuit";
        public const string ARCTOpenCircuit2 = "ARCTOpenCircuit2";
        public const string CurrentAlarm = "CurrentAlarm";
        public const string ProgRelay = "ProgRelay";
        public const string ZoneBlockST = "ZoneBlockST";
        public const string ZoneBlockInst = "ZoneBlockInst";
        public const string ZoneBlockGF = "ZoneBlockGF";
        /// <summary>
        /// A second set of the four keys just above, using the same names with the suffix 2.
        /// </summary>
        public const string ProgRelay2 = "ProgRelay2";
        public const string ZoneBlockST2 = "ZoneBlockST2";
        public const string ZoneBlockInst2 = "ZoneBlockInst2";
        public const string ZoneBlockGF2 = "ZoneBlockGF2";
        public const string ModbusEnabled = "ModbusEnabled";
        public const string RS485Addr = "RS485Addr";
        public const string RS485BaudRate = "RS485BaudRate";
        public const string RS485Parity = "RS485Parity";
        public const string ModbusReplyDelay = "ModbusReplyDelay";
        public const string LTOFFEnabled = "LTOFFEnabled";
        public const string LTPickup120 = "LTPickup120";
        public const string LTDelay50 = "LTDelay50";
        public const string InstOverride = "InstOverride";
        public const string InstClose = "InstClose";
        public const string InstBlock = "InstBlock";
        public const string ZoneSelect = "ZoneSelect";
        public const string OnlyGF = "OnlyGF";
        public const string BackfedVDM = "BackfedVDM";
        public const string EEpotFeedback = "EEpotFeedback";
        public const string Board533 = "Board533";
        public const string TestData = "TestData";
        public const string TripData = "TripData";
        public const string PickupCurrents = "PickupCurrents";
        public const string PickupCurrent = "PickupCurrent";
        public const string TestNotes = "TestNotes";
        /// <summary>
        /// TripType and TripTime have the same values as the members of the same name in SaveTags,
        /// so the two classes produce identical keys for these fields.
        /// </summary>
        public const string TripType = "TripType";
        public const string TripCurrrent = "TripCurrrent";
        public const string TripTime = "TripTime";
        public const string BreakerMechTime = "BreakerMechTime";
        public const string ServiceInfo = "ServiceInfo";
        public const string ServiceDate = "ServiceDate";
        public const string ServiceCompany = "ServiceCompany";
        public const string ServiceContact = "ServiceContact";
    }

    /// <summary>
    /// Each constant is one bit of a 32-bit status word; test a flag with (status &amp; flag) != 0
    /// and combine flags with |. Bits 11–15, 19, 23 and 27 have no constant here.
    /// </summary>
    internal static class TRIP_STATUS
    {
        public const uint TRIP_SLUGGISH_BKR = 1 << 0;
        public const uint TRIP_STUCK_BKR = 1 << 1;
        public const uint TRIP_GF_RESIDUAL = 1 << 2;
        public const uint TRIP_GF_RETURN = 1 << 3;
        public const uint TRIP_VDM_ATTACHED = 1 << 4;
        public const uint TRIP_VDM_POWERED = 1 << 5;
        public const uint TRIP_VDM_ERROR = 1 << 6;
        public const uint TRIP_CONTACT_52 = 1 << 7;
        public const uint TRIP_INVALID_CURRENT = 1 << 8;
        public const uint TRIP_HIGH_CURRENT = 1 << 9;
        public const uint TRIP_CT_POLARITY = 1 << 10;
        /// <summary>
        /// The per-phase groups start at bits 16, 20, 24 and 28, and phases A, B and C follow in
        /// consecutive bits, so a phase offset of 0, 1 or 2 can be added to the group's base bit.
        /// For example, TRIP_HIGH_CURRENT_B is 1 &lt;&lt; 21 = 0x200000.
        /// </summary>
        public const uint TRIP_INVALID_CURRENT_A = 1 << 16;
        public const uint TRIP_INVALID_CURRENT_B = 1 << 17;
        public const uint TRIP_INVALID_CURRENT_C = 1 << 18;
        public const uint TRIP_HIGH_CURRENT_A = 1 << 20;
        public const uint TRIP_HIGH_CURRENT_B = 1 << 21;
        public const uint TRIP_HIGH_CURRENT_C = 1 << 22;
        public const uint TRIP_PHASE_A_PHANTOM = 1 << 24;
        public const uint TRIP_PHASE_B_PHANTOM = 1 << 25;
        public const uint TRIP_PHASE_C_PHANTOM = 1 << 26;
        public const uint TRIP_REV_CT_PHASE_A = 1 << 28;
        public const uint TRIP_REV_CT_PHASE_B = 1 << 29;
        public const uint TRIP_REV_CT_PHASE_C = 1 << 30;
        /// <summary>
        /// The literal must be unsigned: 1 &lt;&lt; 31 on an int gives a negative constant, which
        /// cannot be implicitly converted to uint, so the declaration would not compile.
        /// </summary>
        public const uint TRIP_REV_CT_NEUTRAL = 1u << 31;
    }

    /// <summary>
    /// Some names share a value: INST and INST_ANALOG are both 5, and INST_QT and INST_QT_ANALOG
    /// are both 7. The two pairs compare equal, and ToString on 5 or 7 returns only one name of
    /// each pair. Casting a raw number can also produce values with no name at all.
    /// </summary>
    public enum TRIP_TYPE
    {
        TRIP_TYPE_NONE = 0,
        TRIP_TYPE_LT = 1,
        TRIP_TYPE_ST = 2,
        TRIP_TYPE_GF = 3,
        TRIP_TYPE_GF_QT = 4,
        TRIP_TYPE_INST = 5,
        TRIP_TYPE_INST_ANALOG = 5,
        TRIP_TYPE_INST_DIGITAL = 6,
        TRIP_TYPE_INST_QT = 7,
        TRIP_TYPE_INST_QT_ANALOG = 7,
        TRIP_TYPE_INST_QT_DIGITAL = 8,
        TRIP_TYPE_I_OVRD = 9,
        TRIP_TYPE_I_CLOSE = 10,
        TRIP_TYPE_REMOTE = 11,
        TRIP_TYPE_ACTUATOR_TEST = 12,
        TRIP_TYPE_NOL = 13,
        TRIP_TYPE_UI = 14,
        TRIP_TYPE_UV = 15,
        TRIP_TYPE_OV = 16,
        TRIP_TYPE_V_PH_LOSS_REV = 17,
        TRIP_TYPE_UB = 18,
        TRIP_TYPE_UF = 19,
        TRIP_TYPE_OF = 20,
        TRIP_TYPE_REV_PWR = 21,
        TRIP_TYPE_FORCED = 22,
        TRIP_TYPE_SAFETY = 23,
        TRIP_TYPE_REVPCT = 24,
        TRIP_TYPE_REVNCT = 25,
        TRIP_TYPE_GF_TEST = 26,
        TRIP_TYPE_NP = 27,
        /// <summary>
        /// MAX is 32, not one past the last named value: 28 through 31 have no names, so a range
        /// check against MAX still lets those values through.
        /// </summary>
        TRIP_TYPE_MAX = 32,
    }

    /// <summary>
    /// Sequential layout with Pack = 1 adds no padding of its own, so marshalling a TRecord gives
    /// the same bytes as marshalling its single TrendRecord field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TRecord
    {
        public TrendRecord Record;
    }

    /// <summary>
    /// Byte-wide flags for the three pickup kinds; test them with &amp; and combine them with |.
    /// </summary>
    internal static class ZONE_BLOCK
    {
        public const byte PICKUP_ST = 1 << 0;
        public const byte PICKUP_INST = 1 << 1;
        public const byte PICKUP_GF = 1 << 2;

        /// <summary>
        /// The mask is 0x07, so value &amp; PICKUP_MASK keeps only these three bits. For example,
        /// 0x0D &amp; 0x07 = 0x05, which is PICKUP_ST | PICKUP_GF.
        /// </summary>
        public const byte PICKUP_MASK = (PICKUP_ST | PICKUP_INST | PICKUP_GF);
    }
}
