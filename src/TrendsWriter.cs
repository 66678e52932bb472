using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ELVOVIO
{
    /// <summary>
    /// Header of a trends .bin file. RecordIndex is the slot of the oldest record: 0 while the file
    /// is still growing, afterwards the next slot to be overwritten.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TrendFileHdr
    {
        public ulong FileID;
        public ushort FileVersion;
        public byte Address;
        public uint RecordIndex;
    }

    /// <summary>
    /// An open trends file. Record collects the latest readings between stores.
    /// </summary>
    public class TrendDescriptor
    {
        public TrendRecord Record = new TrendRecord();
        internal FileStream Stream;
        internal TrendFileHdr Header;
    }

    /// <summary>
    /// Writes the trends .bin file that Trends reads: a TrendFileHdr, then a ring of TrendRecords
    /// covering the store time. The file grows one record per store period until it holds store
    /// time / store period records; from then on the oldest record is overwritten. Files stay open
    /// shared, so the Trends view can read them while they are written.
    /// </summary>
    public class TrendsWriter
    {
        /// <summary>
        /// Must equal the FileID that Trends checks.
        /// </summary>
        private const ulong FILE_ID = 11251864512741684727UL;
        private static readonly int HDR_SIZE = Marshal.SizeOf(typeof(TrendFileHdr));
        private static readonly int REC_SIZE = Marshal.SizeOf(typeof(TrendRecord));

        /// <summary>
        /// Records in a full file: store time in days over the store period in seconds. For
        /// example, 30 days at 40 s gives 64800 records.
        /// </summary>
        private static long Capacity(ushort storeTime, ushort storePeriod)
        {
            return storeTime * 86400L / storePeriod;
        }

        /// <summary>
        /// File of a unit reached through a host program, named from the host's connection argument
        /// and the Modbus address, in the same folder as breaker trend files.
        /// </summary>
        public static string TrendName(string cmdLineArg, byte address)
        {
            return Trends.TrendName(string.Format("{0}_{1}", cmdLineArg, address));
        }

        /// <summary>
        /// Opens the file, creating it when missing. When the store time or period changed since the
        /// file was written, its newest records that still fit are kept, oldest first from slot 0.
        /// A file that is not a trends file throws.
        /// </summary>
        public TrendDescriptor ConfigureTrend(string file, byte modbusAddr, ushort storeTime, ushort storePeriod)
        {
            long capacity = Capacity(storeTime, storePeriod);
            FileStream fs = new FileStream(file, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                TrendDescriptor desc = new TrendDescriptor { Stream = fs };
                if (fs.Length < HDR_SIZE)
                {
                    fs.SetLength(0);
                    desc.Header = new TrendFileHdr { FileID = FILE_ID, FileVersion = 0, RecordIndex = 0 };
                }
                else
                {
                    byte[] raw = new byte[HDR_SIZE];
                    fs.Seek(0, SeekOrigin.Begin);
                    fs.Read(raw, 0, raw.Length);
                    desc.Header = (TrendFileHdr)Support.RawDataToObject(ref raw, typeof(TrendFileHdr));
                    if (desc.Header.FileID != FILE_ID)
                        throw new Exception("Invalid trends file: " + file);

                    long count = (fs.Length - HDR_SIZE) / REC_SIZE;
                    if (count > capacity || (desc.Header.RecordIndex != 0 && count < capacity) || fs.Length != HDR_SIZE + count * REC_SIZE)
                    {
                        // Unroll the ring so the oldest record comes first, then keep the newest
                        // records that fit.
                        byte[] records = new byte[count * REC_SIZE];
                        fs.Seek(HDR_SIZE, SeekOrigin.Begin);
                        fs.Read(records, 0, records.Length);
                        long first = desc.Header.RecordIndex < count ? desc.Header.RecordIndex : 0;
                        long keep = Math.Min(count, capacity);
                        byte[] kept = new byte[keep * REC_SIZE];
                        for (long i = 0; i < keep; i++)
                            Array.Copy(records, ((first + count - keep + i) % count) * REC_SIZE, kept, i * REC_SIZE, REC_SIZE);
                        fs.SetLength(HDR_SIZE);
                        fs.Seek(HDR_SIZE, SeekOrigin.Begin);
                        fs.Write(kept, 0, kept.Length);
                        desc.Header.RecordIndex = 0;
                    }
                }
                desc.Header.Address = modbusAddr;
                WriteHeader(desc);
                desc.Stream.Flush();
                return desc;
            }
            catch
            {
                fs.Dispose();
                throw;
            }
        }

        public static void CloseTrend(TrendDescriptor desc)
        {
            desc?.Stream?.Dispose();
        }

        /// <summary>
        /// Stamps the collected record with the time, store period and CT rating and writes it:
        /// appended while the file is not full, otherwise over the oldest record.
        /// </summary>
        public void StoreTrend(TrendDescriptor desc, ushort storeTime, ushort storePeriod, uint secNow, ushort ctRating)
        {
            desc.Record.Time = secNow;
            desc.Record.Period = storePeriod;
            desc.Record.CT = ctRating;
            byte[] raw = Support.StructureToByteArray(desc.Record);

            long count = (desc.Stream.Length - HDR_SIZE) / REC_SIZE;
            if (count < Capacity(storeTime, storePeriod))
            {
                desc.Stream.Seek(HDR_SIZE + count * REC_SIZE, SeekOrigin.Begin);
                desc.Stream.Write(raw, 0, raw.Length);
            }
            else
            {
                desc.Stream.Seek(HDR_SIZE + desc.Header.RecordIndex * (long)REC_SIZE, SeekOrigin.Begin);
                desc.Stream.Write(raw, 0, raw.Length);
                desc.Header.RecordIndex = (uint)((desc.Header.RecordIndex + 1) % count);
                WriteHeader(desc);
            }
            desc.Stream.Flush();
        }

        private static void WriteHeader(TrendDescriptor desc)
        {
            byte[] raw = Support.StructureToByteArray(desc.Header);
            desc.Stream.Seek(0, SeekOrigin.Begin);
            desc.Stream.Write(raw, 0, raw.Length);
        }
    }
}
