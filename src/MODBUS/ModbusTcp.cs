using System;
using System.Runtime.InteropServices;

namespace MODBUS
{
    /// <summary>
    /// MBAP header plus function code, the start of every Modbus TCP frame. The 16-bit fields take
    /// host values and are kept big-endian, as they go on the wire. Length counts the bytes after
    /// it, from UnitId on.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ModbusTcpMsg
    {
        private ushort _transId;
        private ushort _protoId;
        private ushort _length;
        public byte UnitId;
        public byte Func;

        public ushort TransId { get => Modbus.BSWAP16(_transId); set => _transId = Modbus.BSWAP16(value); }
        public ushort ProtoId { get => Modbus.BSWAP16(_protoId); set => _protoId = Modbus.BSWAP16(value); }
        public ushort Length { get => Modbus.BSWAP16(_length); set => _length = Modbus.BSWAP16(value); }
    }

    /// <summary>
    /// Read registers request.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ModbusTcpReq : ModbusTcpMsg
    {
        private ushort _startReg;
        private ushort _qty;

        public ushort StartReg { get => Modbus.BSWAP16(_startReg); set => _startReg = Modbus.BSWAP16(value); }
        public ushort Qty { get => Modbus.BSWAP16(_qty); set => _qty = Modbus.BSWAP16(value); }
    }

    /// <summary>
    /// Header of a read registers reply; ByteCount data bytes follow.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ModbusTcpRsp : ModbusTcpMsg
    {
        public byte ByteCount;
    }

    /// <summary>
    /// A request waiting for its reply, with the time it was sent and the retries made so far.
    /// </summary>
    public class SentMsgModbusTcp
    {
        public DateTime Time;
        public ModbusTcpMsg Message;
        public int Retries;

        public SentMsgModbusTcp(DateTime time, ModbusTcpMsg msg, int retries)
        {
            Time = time;
            Message = msg;
            Retries = retries;
        }
    }
}
