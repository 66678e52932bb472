using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Factory options of the trip unit, one flag (0/1) per byte (RSP_PERS).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Personality
    {
        public byte LTOFFEnabled;
        public byte LTpickup120;
        public byte LTdelay50;
        public byte InstOverride;
        public byte InstClose;
        public byte InstBlock;
        public byte ZoneSelect;
        public byte OnlyGF;
        public byte BackfedVDM;
        public byte EEpotFeedback;
        public byte Board533;
    }

    /// <summary>
    /// Release 4 factory options (RSP4_PERS): option bit fields and the LT limits (pickup in
    /// percent, delay in tenths of a second). Settings.ConvertPersonality turns it into a Personality.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Personality4
    {
        public uint Options32;
        public ushort MaxLTPickup;
        public ushort MaxLTDelay;
        public uint CC_Options;
    }
}
