/*
 * Holds the fixed strings for data export: field keys, bracketed section headers, key=value record
 * markers and file-type banner lines. Because they are const, each value is copied into every use
 * at compile time, and files already exported keep the old text if a value changes, so reading
 * code must match these exact strings.
 */
using System.Windows.Forms;

namespace ELVOVIO
{
    /////////////////////////////////////////////////////////////////////////////////
    // Data Export helper strings
    /////////////////////////////////////////////////////////////////////////////////
    static class SaveTags
    {
        public const string TripType = "TripType";
        public const string TripTime = "TripTime";
        public const string TotalTrips = "TotalTrips";
        public const string TripStatus = "TripStatus";
        public const string Current = "Current";
        /// <summary>
        /// The stored text differs from the constant name, and CurrentGF holds a space, so lookups
        /// must use these values rather than the names.
        /// </summary>
        public const string CurrentNeutral = "Neutral";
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
        public const string Breaker = "Breaker";
        public const string SerialNumberLD = "SerialNumberLD";
        public const string SerialNumberTU = "SerialNumberTU";
        public const string VersionLD = "LDv";
        public const string VersionTU = "TUv";
        public const string VersionInfoPro = "InfoProACv";
        /// <summary>
        /// The bracketed values have the form of INI-style section headers, while RecordTrip and
        /// RecordWaveforms are whole key=value lines.
        /// </summary>
        public const string PublicRecord = "[Public Record_Information]";
        public const string RecordTrip = "Record_Information=Trip";
        public const string RecordWaveforms = "Record_Information=Waveforms";
        public const string PrivateUnit = "[TalteTix unit]";
        public const string PrivateRMS = "[TalteTix RMS]";
        public const string PrivateTripHist = "[TalteTix trip_history]";
        public const string FileTypeCFG = "--- file type: CFG ---";
        public const string FileTypeINF = "--- file type: INF ---";
        public const string FileTypeDAT = "--- file type: DAT ASCII ---";
        /// <summary>
        /// FileType is the shared prefix of the three banners above, so a StartsWith test with it
        /// matches all of them, for example "--- file type: DAT ASCII ---".
        /// </summary>
        public const string FileType = "--- file type:";
    };

}
