using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Network address of a unit's Modbus TCP interface; addresses are IPv4 with the first octet in
    /// the most significant byte. An IPAddress of 0 means DHCP.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class NetworkBasicConfig
    {
        public uint IPAddress;
        public uint Mask;
        public uint Gateway;
    }

    /// <summary>
    /// Full network setup (SET_NETWORK_CONFIG): the basic addresses followed by domain and host name,
    /// NUL padded ASCII of exactly DOMAIN_LENGTH and HOST_NAME_LENGTH bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class NetworkConfig
    {
        public uint IPAddress;
        public uint Mask;
        public uint Gateway;
        public const int DOMAIN_LENGTH = 32;
        public const int HOST_NAME_LENGTH = 32;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = DOMAIN_LENGTH)]
        public byte[] Domain = new byte[DOMAIN_LENGTH];
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HOST_NAME_LENGTH)]
        public byte[] HostName = new byte[HOST_NAME_LENGTH];
    }
}
