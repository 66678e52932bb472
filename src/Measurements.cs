using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Readings as shown. Version tells which reply layout they came from (line-to-line voltages from
    /// Settings.VERSION_L_L_VOLTAGE on). Voltages of 65535 mean no reading; Freq is in hundredths of
    /// a hertz; WHr, VAHr and VARHr are in watt-hours (shown divided by 1000).
    /// </summary>
    public class Measurements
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
        public uint Freq;
        public int KWa;
        public int KWb;
        public int KWc;
        public int KW;
        public int KVAa;
        public int KVAb;
        public int KVAc;
        public int KVA;
        public short PF;
        public long WHr;
        public long VAHr;
        public long VARHr;
        public uint NSOV;
    }

    /// <summary>
    /// Wire readings of releases 1 and 1.8 (Dynamics1, Dynamics2): phase voltages only.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Measures1
    {
        public ushort Va;
        public ushort Vb;
        public ushort Vc;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort In;
        public ushort Ig;
        public short KWa;
        public short KWb;
        public short KWc;
        public short KW;
        public ushort KVA;
        public short PF;
        public uint WHr;
        public uint VAHr;
    }

    /// <summary>
    /// Wire readings with line-to-line voltages, frequency and negative-sequence voltage (Dynamics3).
    /// The wire forms repeat each other's fields instead of deriving: Mono overruns the buffer when
    /// it marshals a derived class nested in a message.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Measures3
    {
        public ushort Va;
        public ushort Vb;
        public ushort Vc;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort In;
        public ushort Ig;
        public short KWa;
        public short KWb;
        public short KWc;
        public short KW;
        public ushort KVA;
        public short PF;
        public uint WHr;
        public uint VAHr;
        public ushort Vab;
        public ushort Vbc;
        public ushort Vca;
        public ushort Freq;
        public ushort NSOV;
    }

    /// <summary>
    /// Wire readings of release 4 (Dynamics4): the Measures3 fields followed by per-phase apparent
    /// power and reactive energy.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Measures4
    {
        public ushort Va;
        public ushort Vb;
        public ushort Vc;
        public ushort Ia;
        public ushort Ib;
        public ushort Ic;
        public ushort In;
        public ushort Ig;
        public short KWa;
        public short KWb;
        public short KWc;
        public short KW;
        public ushort KVA;
        public short PF;
        public uint WHr;
        public uint VAHr;
        public ushort Vab;
        public ushort Vbc;
        public ushort Vca;
        public ushort Freq;
        public ushort NSOV;
        public ushort KVAa;
        public ushort KVAb;
        public ushort KVAc;
        public uint VARHr;
    }
}
