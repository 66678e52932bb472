using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Service reminder held by the trip unit (RSP_SRV_INFO). Each part is also sent on its own
    /// (SET_SRV_DATE, SET_SRV_TEXT), so both are marshalable structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class ServiceInfo
    {
        /// <summary>
        /// Date of the next service; Year counts from 2000 and 0 means no reminder.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ServiceDateInfo
        {
            public byte Year;
            public byte Month;
            public byte Day;
            public byte Dismissed;
        }

        /// <summary>
        /// Service company and contact, space or NUL padded ASCII.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ServiceTextInfo
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TEXT_LENGTH)]
            public byte[] CompanyName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TEXT_LENGTH)]
            public byte[] ContactInfo;
        }

        private const int TEXT_LENGTH = 32;

        public ServiceDateInfo ServiceDate;
        public ServiceTextInfo ServiceText;

        public ServiceInfo()
        {
            ServiceText.CompanyName = new byte[TEXT_LENGTH];
            ServiceText.ContactInfo = new byte[TEXT_LENGTH];
        }
    }
}
