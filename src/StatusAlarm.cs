using System.Linq;

namespace ELVOVIO
{
    /// <summary>
    /// Texts of the trip unit status word (StatusTU.Status, bit n = Status[n]) and of the relay
    /// alarm word (RelayAlarms.Alarms, bit n = Alarms[n]).
    /// </summary>
    public static class StatusAlarm
    {
        /// <summary>
        /// SET_DISPLAY: the set text is listed while the bit is set. CLR_DISPLAY: the clear text is
        /// listed while the bit is clear. BOTH_DISPLAY: one of the two is always listed.
        /// NO_DISPLAY: the bit is not listed.
        /// </summary>
        public enum DISPLAY_TYPE { SET_DISPLAY, CLR_DISPLAY, BOTH_DISPLAY, NO_DISPLAY }

        public static readonly string[] Alarms =
        {
            "Actuator Open",        // 0x0001
            "Internal Error",       // 0x0002
            "Under Voltage",        // 0x0004
            "Over Voltage",         // 0x0008
            "Sluggish Breaker",     // 0x0010
            "LT Pickup",            // 0x0020
            "Trip",                 // 0x0040
            "Ground Fault",         // 0x0080
            "Phase Loss / Rev",     // 0x0100
            "Reversed CT",          // 0x0200
            "Current Alarm",        // 0x0400
            "Phase Unbalance",      // 0x0800
            "Service Reminder",     // 0x1000
            "Under Frequency",      // 0x2000
            "CT Open Circuit",      // 0x4000
            "Reverse Power",        // 0x8000
        };

        public static readonly (string SetText, string ClrText, DISPLAY_TYPE Type)[] Status =
        {
            ("Calibrated", "Not calibrated", DISPLAY_TYPE.CLR_DISPLAY),                 // STS_CALIBRATED
            ("Commissioned", "Not commissioned", DISPLAY_TYPE.CLR_DISPLAY),             // STS_COMMISSIONED
            ("VDM attached", "VDM not attached", DISPLAY_TYPE.BOTH_DISPLAY),            // STS_VDM_ATTACHED
            ("VDM not powered", "", DISPLAY_TYPE.SET_DISPLAY),                          // STS_VDM_NOT_POWERED
            ("Actuator open circuit", "", DISPLAY_TYPE.SET_DISPLAY),                    // STS_ACTUATOR_OPEN
            ("Sluggish breaker", "", DISPLAY_TYPE.SET_DISPLAY),                         // STS_SLUGGISH_BKR
            ("Internal error", "", DISPLAY_TYPE.SET_DISPLAY),                           // STS_INTERNAL_ERR
            ("", "", DISPLAY_TYPE.NO_DISPLAY),                                          // 0x00000080
            ("Fatal error", "", DISPLAY_TYPE.SET_DISPLAY),                              // STS_FATAL_ERROR
            ("", "", DISPLAY_TYPE.NO_DISPLAY),                                          // 0x00000200
            ("Current but no CT", "", DISPLAY_TYPE.SET_DISPLAY),                        // STS_CUR_BUT_NO_CT
            ("QT on by remote command", "", DISPLAY_TYPE.SET_DISPLAY),                  // 0x00000800, also listed as QT on
            ("Test mode active", "", DISPLAY_TYPE.SET_DISPLAY),                         // STS_TEST_MODE_ACTIVE
            ("Test mode warning", "", DISPLAY_TYPE.SET_DISPLAY),                        // STS_TEST_MODE_WARNING
            ("Test mode timeout", "", DISPLAY_TYPE.SET_DISPLAY),                        // STS_TEST_MODE_TIMEOUT
            ("QT on", "QT off", DISPLAY_TYPE.BOTH_DISPLAY),                             // STS_QT_ON
            ("Breaker position error", "", DISPLAY_TYPE.SET_DISPLAY),                   // STS_BKR_POS_ERROR
            ("", "", DISPLAY_TYPE.NO_DISPLAY),                                          // 0x00020000
            ("", "", DISPLAY_TYPE.NO_DISPLAY),                                          // 0x00040000
            ("GF I5T supported", "", DISPLAY_TYPE.SET_DISPLAY),                         // STS_GFI5T_SUPPORT
            ("Instantaneous wiper error", "", DISPLAY_TYPE.SET_DISPLAY),                // STS_ERROR_WIPER_I
            ("QT wiper error", "", DISPLAY_TYPE.SET_DISPLAY),                           // STS_ERROR_WIPER_QT
            ("Trip unit powered up", "", DISPLAY_TYPE.SET_DISPLAY),                     // STS_TU_POWER_UP
            ("Reversed phase CT", "", DISPLAY_TYPE.SET_DISPLAY),                        // STS_REV_PHASE_CT
            ("No communication", "", DISPLAY_TYPE.SET_DISPLAY),                         // STS_NO_COMM
            ("Boot loader active", "", DISPLAY_TYPE.SET_DISPLAY),                       // STS_BSL
            ("User settings changed", "", DISPLAY_TYPE.SET_DISPLAY),                    // STS_SET_USER_SETTING
            ("Low battery", "", DISPLAY_TYPE.SET_DISPLAY),                              // STS_LOW_BATTERY
            ("Ground fault defeated", "", DISPLAY_TYPE.SET_DISPLAY),                    // STS_GF_DEFEATED
            ("Breaker open", "Breaker closed", DISPLAY_TYPE.BOTH_DISPLAY),              // STS_BREAKER_OPEN
            ("Reversed neutral CT", "", DISPLAY_TYPE.SET_DISPLAY),                      // STS_REV_NEUTRAL_CT
            ("GF trip test power", "", DISPLAY_TYPE.SET_DISPLAY),                       // STS_GF_TRIP_TEST_PWR
        };

        /// <summary>
        /// The bits whose normal state is set. A status that has not been received yet is taken as
        /// this value, so nothing is reported as missing before the first status arrives.
        /// </summary>
        public static readonly uint ClearTypes = (uint)Enumerable.Range(0, Status.Length)
            .Where(i => Status[i].Type == DISPLAY_TYPE.CLR_DISPLAY).Sum(i => 1L << i);

        /// <summary>
        /// Warnings popped up when a bit becomes active: on setting when ActiveWhenSet, otherwise
        /// on clearing.
        /// </summary>
        public static readonly (uint Mask, string Text, bool ActiveWhenSet)[] StatusPopup =
        {
            (STATUS_ALARM_TYPE.STS_CALIBRATED, "Trip unit not calibrated!", false),
            (STATUS_ALARM_TYPE.STS_ACTUATOR_OPEN, "NO PROTECTION\r\nActuator Open Circuit\r\nRepair Immediately", true),
            (STATUS_ALARM_TYPE.STS_INTERNAL_ERR, "NO PROTECTION\r\nInternal Error\r\nRemove From Service.", true),
        };
    }
}
