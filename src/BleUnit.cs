using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// A Bluetooth unit found by the dongle scan (RSP_BLE_UNITS). Type is the unit's address/type
    /// code (MODBUS.UNIT_TYPE, or the QTD2 display); RSSI is in dBm; BreakerName is NUL padded
    /// ASCII. new BleUnit() is "no unit" with zeroed arrays.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BleUnit
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAC_LENGTH)]
        public byte[] MAC;
        public byte Type;
        public sbyte RSSI;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.BREAKER_NAME_LENGTH)]
        public byte[] BreakerName;

        private const int MAC_LENGTH = 6;

        public BleUnit()
        {
            MAC = new byte[MAC_LENGTH];
            Type = 0;
            RSSI = 0;
            BreakerName = new byte[ProtocolConst.BREAKER_NAME_LENGTH];
        }
    }
}
