using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// System settings as shown and edited. Secondaries are in hundredths of an ampere (100 = 1.00 A);
    /// BreakerL is 76 ('L') for an L breaker. The wire forms are SystemSettings1 and SystemSettings4,
    /// copied to and from this class by field name.
    /// </summary>
    public class SystemSettings
    {
        public ushort CTRating;
        public ushort CTNeutralRating;
        public ushort CTSecondary;
        public ushort CTNeutralSec;
        public byte Frequency;
        public byte BkrPosCntType;
        public byte PowerDirection;
        public byte CTAutoPolarity;
        public byte PowerDemandPeriod;
        public byte HPCdevice;
        public byte BreakerL;
        public byte ChangeSource;
        public byte ModbusQTEnabled;
        public byte RatioPT;
        public byte Sensitivity;
        public byte SensorType;
        public byte TripUnitMode;
        public byte TypePT;

        /// <summary>
        /// Equal when every field is equal, so an unchanged dialog result compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is SystemSettings s &&
                CTRating == s.CTRating && CTNeutralRating == s.CTNeutralRating &&
                CTSecondary == s.CTSecondary && CTNeutralSec == s.CTNeutralSec &&
                Frequency == s.Frequency && BkrPosCntType == s.BkrPosCntType &&
                PowerDirection == s.PowerDirection && CTAutoPolarity == s.CTAutoPolarity &&
                PowerDemandPeriod == s.PowerDemandPeriod && HPCdevice == s.HPCdevice &&
                BreakerL == s.BreakerL && ChangeSource == s.ChangeSource &&
                ModbusQTEnabled == s.ModbusQTEnabled && RatioPT == s.RatioPT &&
                Sensitivity == s.Sensitivity && SensorType == s.SensorType &&
                TripUnitMode == s.TripUnitMode && TypePT == s.TypePT;
        }

        public override int GetHashCode()
        {
            return (CTRating << 16 | CTSecondary) ^ (CTNeutralRating << 16 | CTNeutralSec) ^
                (Frequency << 24 | BkrPosCntType << 16 | PowerDirection << 8 | CTAutoPolarity);
        }
    }

    /// <summary>
    /// System settings on the wire before release 4 (RSP_SYS_SET, SET_USER, SET2_USER).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class SystemSettings1
    {
        public ushort CTRating;
        public ushort CTSecondary;
        public ushort CTNeutralSec;
        public byte Frequency;
        public byte BkrPosCntType;
        public byte PowerDirection;
        public byte ChangeSource;
        public byte SensorType;
        public byte TypePT;
        public byte RatioPT;
        public byte Sensitivity;
        public byte TripUnitMode;
    }

    /// <summary>
    /// System settings on the wire from release 4 (RSP4_SYS_SET, SET4_USER): the release 1 fields
    /// followed by the neutral CT rating, CT polarity and the breaker options. The power demand period
    /// is not part of it: it travels in the power demand messages.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class SystemSettings4
    {
        public ushort CTRating;
        public ushort CTSecondary;
        public ushort CTNeutralSec;
        public byte Frequency;
        public byte BkrPosCntType;
        public byte PowerDirection;
        public byte ChangeSource;
        public byte SensorType;
        public byte TypePT;
        public byte RatioPT;
        public byte Sensitivity;
        public byte TripUnitMode;
        public ushort CTNeutralRating;
        public byte CTAutoPolarity;
        public byte HPCdevice;
        public byte BreakerL;
    }
}
