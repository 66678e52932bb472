/*
 * Holds the key names used when settings and test records are written to or read from a settings
 * file, covering identification, trip settings, voltage, Modbus and test-result fields. The class
 * is internal and its members are const, so each value is compiled into every use in this
 * assembly. The value, not the constant name, is what lands in a file, so changing a value leaves
 * keys in earlier files unmatched.
 */
using System;

namespace ELVOVIO
{
    /////////////////////////////////////////////////////////////////////////////////
    // Settings file tags
    /////////////////////////////////////////////////////////////////////////////////
    static class SetTags
    {
        /// <summary>
        /// URC holds the same text as CommonStrings.MANUFACTURER, but the two are separate
        /// constants, so changing one does not change the other.
        /// </summary>
        public const string URC = "TalteTix";
        /// <summary>
        /// Inside SetTags this constant hides System.DateTime, so code in this class that needs the
        /// type must write System.DateTime in full.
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
        public const string Hash = "Hash";
        public const string CTRating = "CTRating";
        public const string CTSecondary = "CTSecondary";
        public const string CTNeutralSec = "CTNeutralSec";
        public const string Frequency = "Frequency";
        public const string LTEnabled = "LTEnabled";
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
        /// <summary>
        /// From here several constant names differ from their stored keys (PLEnabled is written as
        /// PhaseLossEnabled, NegSeqOVPickup as NegSeqOV, SysRot as SystemRotation), so searching a
        /// saved file by constant name will miss them.
        /// </summary>
        public const string PLEnabled = "PhaseLossEnabled";
        public const string PLDelay = "PhaseLossDelay";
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
        public const string AROvd = "AROvd";
        public const string ARTrip = "ARTrip";
        public const string ARError = "ARError";
        public const string ARActuatorOpen = "ARActuatorOpen";
        public const string ARSlugBrkr = "ARSlugBrkr";
        public const string ARReversedCT = "ARReversedCT";
        public const string ARUnderVoltage = "ARUnderVoltage";
        public const string AROverVoltage = "AROverVoltage";
        public const string ARGroundFault = "ARGroundFault";
        public const string ARPhaseLoss = "ARPhaseLoss";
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
        /// <summary>
        /// TripType and TripTime below hold the same text as the SaveTags constants of those names,
        /// yet are separate constants, so changing one leaves the other as it is.
        /// </summary>
        public const string TestData = "TestData";
        public const string TripData = "TripData";
        public const string PickupCurrents = "PickupCurrents";
        /// <summary>
        /// PickupCurrents and PickupCurrent differ only by the final s, so a prefix match on
        /// PickupCurrent would also hit PickupCurrents.
        /// </summary>
        public const string PickupCurrent = "PickupCurrent";
        public const string TestNotes = "TestNotes";
        public const string TripType = "TripType";
        public const string TripCurrrent = "TripCurrrent";
        public const string TripTime = "TripTime";
        /// <summary>
        /// A new key needs text distinct from every other constant here, since two constants
        /// sharing text would write entries that cannot be told apart on reading.
        /// </summary>
        public const string BreakerMechTime = "BreakerMechTime";
    }
}
