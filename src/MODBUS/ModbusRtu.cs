using System.Runtime.InteropServices;

namespace MODBUS
{
    /// <summary>
    /// Read registers request. Reg and Qty take host values and are kept big-endian, as they go on
    /// the wire; the CRC is kept in host order, so its low byte goes first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ModbusRtuReq
    {
        public byte Addr;
        public byte Func;
        private ushort _reg;
        private ushort _qty;
        public ushort CRC;

        public ushort Reg { get => Modbus.BSWAP16(_reg); set => _reg = Modbus.BSWAP16(value); }
        public ushort Qty { get => Modbus.BSWAP16(_qty); set => _qty = Modbus.BSWAP16(value); }
    }

    /// <summary>
    /// Header of a read registers reply; Rsp.Count data bytes and the CRC follow.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ModbusRtuRegsRsp
    {
        public byte Addr;
        public byte Func;
        public RegsRsp Rsp;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RegsRsp
        {
            public byte Count;
        }
    }

    /// <summary>
    /// Exception reply: Func is the request's function with bit 0x80 set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ModbusRtuExcRsp
    {
        public byte Addr;
        public byte Func;
        public ExcRsp Rsp;
        public ushort CRC;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ExcRsp
        {
            public byte ExceptionCode;
        }
    }

    /// <summary>
    /// Whole reply to a read of the SysSettingsRegs2 block. The registers stay big-endian.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MsgRtuRspSysSettingsRegs2
    {
        public ModbusRtuRegsRsp Hdr;
        public SysSettingsRegs2 SysSettings;
        public ushort CRC;
    }

    /// <summary>
    /// Whole reply to a read of the ReadingsRegs2 block. The registers stay big-endian.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MsgRtuRspReadingsRegs2
    {
        public ModbusRtuRegsRsp Hdr;
        public ReadingsRegs2 Readings;
        public ushort CRC;
    }
}
