using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Relay alarm word as shown; bit n is named by StatusAlarm.Alarms[n].
    /// </summary>
    public class RelayAlarms
    {
        public ushort Alarms;

        /// <summary>
        /// The alarm word as stored in a trend record.
        /// </summary>
        public uint AlarmsRelay => Alarms;

        public RelayAlarms() { }

        public RelayAlarms(RelAlarms1 alarms)
        {
            Alarms = alarms.Alarms;
        }
    }

    /// <summary>
    /// Wire relay alarm word (RSP_REL_ALARMS, Dynamics1 to 4).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class RelAlarms1
    {
        public ushort Alarms;
    }

    /// <summary>
    /// Relay alarm bits that Conversion builds from Modbus alarm registers. The first register
    /// layout sets only AC_FAILED, RATE_FAULT, CALC_FAULT and EARTH_FAULT, which are the bits the
    /// ELVOVIO control lists (0x40 in its first list, 0x23 in its second).
    /// </summary>
    public enum RelayAlarmsResp : ushort
    {
        ALR_REL_AC_FAILED = 0x0001,
        ALR_REL_CALC_FAULT = 0x0002,
        ALR_REL_SETTINGS_FAULT = 0x0004,
        ALR_REL_HARDWARE_FAULT = 0x0008,
        ALR_REL_OVERLOAD_FAULT = 0x0010,
        ALR_REL_RATE_FAULT = 0x0020,
        ALR_REL_EARTH_FAULT = 0x0040,
        ALR_REL_LOAD_FAULT = 0x0080,
        ALR_REL_EPROM_FAULT = 0x0100,
        ALR_REL_NO_PURPOSE = 0x0200,
    }
}
