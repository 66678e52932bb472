using System;
using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Calendar time as the trip unit keeps it, six bytes on the wire. Year counts from 2000.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TimeDate
    {
        public byte Year;
        public byte Month;
        public byte Day;
        public byte Hour;
        public byte Minute;
        public byte Second;

        /// <summary>
        /// Second counts (DateTimeToSec, trend records) start here.
        /// </summary>
        internal static readonly DateTime EPOCH = new DateTime(2000, 1, 1);

        public TimeDate(DateTime time)
        {
            Year = (byte)(time.Year - 2000);
            Month = (byte)time.Month;
            Day = (byte)time.Day;
            Hour = (byte)time.Hour;
            Minute = (byte)time.Minute;
            Second = (byte)time.Second;
        }

        /// <summary>
        /// A time never set (all zero) reads as 1 January 2000, 00:00:00.
        /// </summary>
        public static DateTime ToDateTime(TimeDate td)
        {
            return new DateTime(2000 + td.Year, Math.Max((int)td.Month, 1), Math.Max((int)td.Day, 1), td.Hour, td.Minute, td.Second);
        }

        /// <summary>
        /// Whole seconds since 1 January 2000, the time base of trend records.
        /// </summary>
        public static long DateTimeToSec(DateTime time)
        {
            return (long)(time - EPOCH).TotalSeconds;
        }
    }

    public static class TimeDateExtensions
    {
        /// <summary>
        /// Inverse of TimeDate.DateTimeToSec.
        /// </summary>
        public static DateTime SecToDateTime(this uint sec) => TimeDate.EPOCH.AddSeconds(sec);
    }
}
