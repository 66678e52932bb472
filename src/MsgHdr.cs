using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Frame header, ProtocolConst.MSG_TYPE_LENGTH (10) bytes, little-endian. Length counts the
    /// payload bytes that follow it. ChkSum covers header and payload, summed with ChkSum zeroed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MsgHdr
    {
        public byte Type;
        public byte Version;
        public ushort Seq;
        public ushort ChkSum;
        public byte Dst;
        public byte Src;
        public ushort Length;

        public MsgHdr()
        {
        }

        public MsgHdr(byte type, byte ver, byte dst, byte src = ProtocolConst.ADDR_LOCAL_GUI)
        {
            Type = type;
            Version = ver;
            Dst = dst;
            Src = src;
        }

        /// <summary>
        /// Header without a type: the message class built on it sets Type itself.
        /// </summary>
        public MsgHdr(int ver, byte dst, byte src)
        {
            Version = (byte)ver;
            Dst = dst;
            Src = src;
        }
    }
}
