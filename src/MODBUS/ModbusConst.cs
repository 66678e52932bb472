using ELVOVIO;

namespace MODBUS
{
    public static class ModbusConst
    {
        /// <summary>
        /// Firmware from which the unit serves the full Modbus set: all baud rates and the RMS
        /// block with the waveforms.
        /// </summary>
        public static SwVer FULL_MODBUS_SUPPORT = new SwVer(4, 0, 0, 0);
        /// <summary>
        /// Older firmware serves no waveforms over Modbus.
        /// </summary>
        public static SwVer PARTIAL_WAVEFORMS_SUPPORT = new SwVer(3, 0, 0, 0);
        /// <summary>
        /// The breaker position bit 0x0040 of Alarms0 reads inverted from here on.
        /// </summary>
        public static SwVer REL_2_VERSION = new SwVer(2, 0, 0, 0);
        /// <summary>
        /// First firmware whose breaker position (open/close switch) flag is valid.
        /// </summary>
        public static SwVer REL_BREAKER_POSITION = new SwVer(1, 9, 0, 0);
        /// <summary>
        /// The neutral current reading is scaled like the phase currents from rev 5.1 on.
        /// </summary>
        public static SwVer NEUTRAL_MULTIPLIER = new SwVer(5, 1, 0, 0);

        /// <summary>
        /// Product id, used as a connection point and as a BLE unit type (0x0016).
        /// </summary>
        public const byte BREAKER_IQ_PID = 22;
    }

    public static class Modbus
    {
        public static ushort BSWAP16(ushort value)
        {
            return (ushort)((value << 8) | (value >> 8));
        }

        /// <summary>
        /// The Modbus CRC-16 (polynomial 0xA001 reflected, start 0xFFFF) over the first len bytes.
        /// The low byte goes first on the wire.
        /// </summary>
        public static ushort CRC16_2(byte[] buf, ushort len)
        {
            ushort crc = 0xFFFF;

            for (int i = 0; i < len; i++)
            {
                crc ^= buf[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// The register holds the magnitude; a non-zero signFlag makes it negative.
        /// </summary>
        public static int GetSignedNumber(ushort value, ushort signFlag)
        {
            return signFlag != 0 ? -value : value;
        }
    }
}
