using System;

namespace ELVOVIO
{
    /// <summary>
    /// The Modbus configuration dialog of the trip unit: FormModbus without its TCP part. The
    /// statics give the text of the stored baud rate and parity indexes, in the order of the
    /// dialog's lists.
    /// </summary>
    public class FormRS485 : FormModbus
    {
        public static readonly string[] BAUD_RATES = { "9600", "19200" };
        public static readonly string[] PARITIES = { "None", "Odd", "Even" };

        public FormRS485(RS485Configuration config, bool modbusLink, bool fullModbusSupport)
            : base(config, new NetworkBasicConfig())
        {
            ShowSerialOnly(modbusLink, fullModbusSupport);
        }

        /// <summary>
        /// Index 0 is 9600 and 1 is 19200; an unknown index gives an empty string.
        /// </summary>
        public static string GetBaudRate(byte index)
        {
            return index < BAUD_RATES.Length ? BAUD_RATES[index] : string.Empty;
        }

        public static string GetParity(byte index)
        {
            return index < PARITIES.Length ? PARITIES[index] : string.Empty;
        }
    }
}
