using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// RMS values of a waveform capture as shown. Version tells whether the voltages are
    /// line-to-line (Settings.VERSION_L_L_VOLTAGE on) or line-to-neutral.
    /// </summary>
    public class ValuesRMS
    {
        public SwVer Version;
        public uint Va;
        public uint Vb;
        public uint Vc;
        public uint Vab;
        public uint Vbc;
        public uint Vca;
        public uint Ia;
        public uint Ib;
        public uint Ic;
        public uint In;
        public uint Ig;

        public ValuesRMS() { }

        public ValuesRMS(SwVer version)
        {
            Version = version;
        }
    }

    /// <summary>
    /// RMS values of the release 4 sample replies.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class AmpsVoltsRMS4
    {
        public ushort Va;
        public ushort Vb;
        public ushort Vc;
        public ushort Vab;
        public ushort Vbc;
        public ushort Vca;
        public uint Ia;
        public uint Ib;
        public uint Ic;
        public uint In;
        public uint Ig;
    }
}
