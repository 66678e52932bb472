using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// One cycle of samples (SAMPLES_PER_CYCLE per channel), a fifth of a capture. Time is the time
    /// of its first sample. It also travels as is in the older sample replies.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class SampleGroup
    {
        public TimeDate Time;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public short[] Va = new short[ProtocolConst.SAMPLES_PER_CYCLE];
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public short[] Vb = new short[ProtocolConst.SAMPLES_PER_CYCLE];
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public short[] Vc = new short[ProtocolConst.SAMPLES_PER_CYCLE];
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public short[] Ia = new short[ProtocolConst.SAMPLES_PER_CYCLE];
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public short[] Ib = new short[ProtocolConst.SAMPLES_PER_CYCLE];
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public short[] Ic = new short[ProtocolConst.SAMPLES_PER_CYCLE];
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProtocolConst.SAMPLES_PER_CYCLE)]
        public short[] In = new short[ProtocolConst.SAMPLES_PER_CYCLE];

        public SampleGroup() { }

        public SampleGroup(TimeDate time)
        {
            Time = time;
        }
    }
}
