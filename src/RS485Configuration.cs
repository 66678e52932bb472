using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Modbus link setup of the trip unit (RSP_MODBUS, SET_MODBUS). Enabled: 0 off, 1 serial, 2 TCP;
    /// RS485BaudRate and RS485Parity are indexes (FormRS485.BAUD_RATES, None/Odd/Even); ReplyDelay
    /// in milliseconds. Equal when all fields are equal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class RS485Configuration
    {
        public byte Enabled;
        public byte RS485Addr;
        public byte RS485BaudRate;
        public byte RS485Parity;
        public byte ReplyDelay;

        public override bool Equals(object obj)
        {
            return obj is RS485Configuration c && Enabled == c.Enabled && RS485Addr == c.RS485Addr &&
                RS485BaudRate == c.RS485BaudRate && RS485Parity == c.RS485Parity && ReplyDelay == c.ReplyDelay;
        }

        public override int GetHashCode()
        {
            return (Enabled | RS485Addr << 8 | RS485BaudRate << 16 | RS485Parity << 24) ^ ReplyDelay;
        }
    }
}
