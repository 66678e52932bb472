using System;
using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Base of every message: the header alone, or followed by the payload fields of a derived
    /// class. Hdr.Length is set from the marshalled size of the runtime type, so the whole object
    /// goes on the wire.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ElvoVioMsg
    {
        public MsgHdr Hdr;

        public ElvoVioMsg() : this(new MsgHdr())
        {
        }

        public ElvoVioMsg(MsgHdr hdr)
        {
            Hdr = hdr;
            Hdr.Length = (ushort)(Marshal.SizeOf(GetType()) - Marshal.SizeOf(typeof(MsgHdr)));
        }

        public ElvoVioMsg(byte type, byte ver, byte dst, byte src = ProtocolConst.ADDR_LOCAL_GUI)
            : this(new MsgHdr(type, ver, dst, src))
        {
        }
    }

    /// <summary>
    /// A request code and one response code that answers it.
    /// </summary>
    public class ReqRspMatch
    {
        public byte Request;
        public byte Response;

        public ReqRspMatch(byte request, byte response)
        {
            Request = request;
            Response = response;
        }
    }

    /// <summary>
    /// A request sent and waiting for its reply, with the send time and the retries so far.
    /// </summary>
    public class SentMsgElem
    {
        public DateTime Time;
        public ElvoVioMsg Message;
        public int Retries;

        public MsgHdr Header => Message?.Hdr;

        public SentMsgElem(DateTime time, ElvoVioMsg msg, int retries)
        {
            Time = time;
            Message = msg;
            Retries = retries;
        }
    }
}
