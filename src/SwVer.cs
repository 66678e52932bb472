using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Firmware version Major.Minor.Build.Revision, four bytes on the wire. FrmRev is null until a
    /// unit reports, so the order operators give false when either side is null, and == / != treat
    /// two nulls as equal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class SwVer
    {
        public byte Major;
        public byte Minor;
        public byte Build;
        public byte Revision;

        public SwVer() { }

        public SwVer(byte major, byte minor, byte build, byte revision)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;
        }

        /// <summary>
        /// The four parts as one number, Major in the top byte, so numbers order like versions.
        /// </summary>
        private uint Number => (uint)(Major << 24 | Minor << 16 | Build << 8 | Revision);

        public static bool operator <(SwVer a, SwVer b) => !(a is null) && !(b is null) && a.Number < b.Number;
        public static bool operator >(SwVer a, SwVer b) => !(a is null) && !(b is null) && a.Number > b.Number;
        public static bool operator <=(SwVer a, SwVer b) => !(a is null) && !(b is null) && a.Number <= b.Number;
        public static bool operator >=(SwVer a, SwVer b) => !(a is null) && !(b is null) && a.Number >= b.Number;
        public static bool operator ==(SwVer a, SwVer b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(SwVer a, SwVer b) => !(a == b);

        public override bool Equals(object obj) => obj is SwVer v && v.Number == Number;
        public override int GetHashCode() => (int)Number;

        /// <summary>
        /// Always four dotted parts, e.g. "4.1.0.0"; saved settings and test files parse it back.
        /// </summary>
        public override string ToString() => string.Format("{0}.{1}.{2}.{3}", Major, Minor, Build, Revision);
    }
}
