using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Power demand: last and peak real (KW) and apparent (KVA) demand, and the demand period in
    /// minutes (RSP_POWER_DEMAND, Dynamics4).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class PowerDemand
    {
        public uint LastKWD;
        public uint LastKVAD;
        public uint PeakKWD;
        public uint PeakKVAD;
        public byte Period;
    }
}
