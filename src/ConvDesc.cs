namespace ELVOVIO
{
    /// <summary>
    /// Scaling of one waveform capture, channels in the order Va, Vb, Vc, Ia, Ib, Ic, In, Ig.
    /// NumChan is 7 with voltages or 4 without; Current names the fourth current channel
    /// ("Neutral" or "Ground Return").
    /// </summary>
    public class ConvDesc
    {
        public const int NUM_CHANNELS = 8;

        /// <summary>
        /// A channel's full scale in multiples of the CT rating: phase currents span ±2 × CT,
        /// the neutral or ground channel ±1.5 × CT.
        /// </summary>
        public const double PHASE_CT_RANGE = 2.0;
        public const double NEUTR_CT_RANGE = 1.5;

        /// <summary>
        /// Sample counts per volt, and per ampere of CT secondary current.
        /// </summary>
        public const double VOLTS_SMP_TO_V = 10.0;
        public const double PHASE_SMP_TO_CT = 4096.0;
        public const double NEUTR_SMP_TO_CT = 4096.0;

        public ChanDesc[] Channels = new ChanDesc[NUM_CHANNELS];
        public ushort Frequency;
        public ushort NumSmps;
        public ushort NumChan;
        public string Current = "";
    }

    /// <summary>
    /// One channel line of a COMTRADE configuration: value = A × sample + B, skew in microseconds,
    /// Span the channel's full scale, Prim/Scnd the transformer ratio, PS "P" for primary values.
    /// </summary>
    public class ChanDesc
    {
        public string Name { get; }
        public string Phase { get; }
        public string Units { get; }
        public double A { get; }
        public double B { get; }
        public double Skew { get; }
        public double Span { get; }
        public uint Prim { get; }
        public double Scnd { get; }
        public string PS { get; }

        public ChanDesc(string name, string phase, string units, double a, double b, double skew, double span, uint prim, double scnd, string ps)
        {
            Name = name;
            Phase = phase;
            Units = units;
            A = a;
            B = b;
            Skew = skew;
            Span = span;
            Prim = prim;
            Scnd = scnd;
            PS = ps;
        }
    }
}
