using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Trip unit status as shown. Status bits are the STATUS_ALARM_TYPE flags (texts in
    /// StatusAlarm.Status); Mask tells which of them the unit reports. A BrkCycleCount above 65535
    /// means the unit does not count breaker operations.
    /// </summary>
    public class StatusTU
    {
        public uint Status;
        public uint Mask;
        public uint BrkCycleCount;
    }

    /// <summary>
    /// Wire status of release 1 (RSP_STATUS_TU, Dynamics1): the status word only.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class StatusTU1
    {
        public uint Status;
    }

    /// <summary>
    /// Wire status from release 1.8 (RSP2_STATUS_TU, Dynamics2 to 4): status word and its mask.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class StatusTU2
    {
        public uint Status;
        public uint Mask;
    }

    /// <summary>
    /// Status flags that Conversion builds from Modbus alarm registers, placed on the
    /// STATUS_ALARM_TYPE bit with the same meaning where one exists. Flags with no such bit take
    /// unused bits; SUBSCRIPTION_EXPIRED (first register layout only) and CHANGE_NAME (second
    /// layout only) never meet in one status word and share one.
    /// </summary>
    public enum StatusTuResp : uint
    {
        STATUS_TU_READY = STATUS_ALARM_TYPE.STS_CALIBRATED,
        STATUS_TU_RELAY = STATUS_ALARM_TYPE.STS_COMMISSIONED,
        STATUS_TU_AC_FAULTS_VDM = STATUS_ALARM_TYPE.STS_VDM_ATTACHED,
        STATUS_TU_OPEN_CIRCUIT = STATUS_ALARM_TYPE.STS_ACTUATOR_OPEN,
        STATUS_TU_AC_FAULTS_QT = STATUS_ALARM_TYPE.STS_QT_ON,
        STATUS_TU_SIGNAL_BAD = STATUS_ALARM_TYPE.STS_NO_COMM,
        StatusTu_HARD_SET = STATUS_ALARM_TYPE.STS_SET_USER_SETTING,
        STATUS_TU_BREAKER_POSITION = STATUS_ALARM_TYPE.STS_BREAKER_OPEN,
        STATUS_TU_SUBSCRIPTION_EXPIRED = 0x00000080,
        STATUS_TU_CHANGE_NAME = 0x00000080,
        STATUS_TU_TRIPPED = 0x00000200,
        STATUS_TU_BT_UNSECURED = 0x00020000,
        STATUS_TU_PAIRING = 0x00040000,
    }

    /// <summary>
    /// StatusTU.Mask values: which StatusTuResp flags a conversion reports.
    /// </summary>
    public enum STATUS_TU_MASK : uint
    {
        STATUS_TU_MASK_RELAY = (uint)StatusTuResp.STATUS_TU_READY | (uint)StatusTuResp.STATUS_TU_RELAY | (uint)StatusTuResp.STATUS_TU_AC_FAULTS_VDM |
                               (uint)StatusTuResp.STATUS_TU_OPEN_CIRCUIT | (uint)StatusTuResp.STATUS_TU_AC_FAULTS_QT,
        STATUS_TU_MASK_SUBSCRIPTION_EXPIRED = (uint)StatusTuResp.STATUS_TU_SUBSCRIPTION_EXPIRED,
        STATUS_TU_MASK_BT_PARING = (uint)StatusTuResp.STATUS_TU_PAIRING,
        STATUS_TU_MASK_SECURE = (uint)StatusTuResp.STATUS_TU_BT_UNSECURED,
        STATUS_TU_MASK_TRIPPED = (uint)StatusTuResp.STATUS_TU_TRIPPED,
        STATUS_TU_MASK_CLOSE_OPEN_SWITCH = (uint)StatusTuResp.STATUS_TU_BREAKER_POSITION,
        STATUS_TU_MASK_PARING_ACCEPTED = (uint)StatusTuResp.STATUS_TU_SIGNAL_BAD,
        STATUS_TU_MASK_CHANGES_SENT = (uint)StatusTuResp.StatusTu_HARD_SET,
        STATUS_TU_MASK_CHANGE_NAME = (uint)StatusTuResp.STATUS_TU_CHANGE_NAME,
    }
}
