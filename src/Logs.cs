using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;

namespace ELVOVIO
{
    public static class Logs
    {
        /// <summary>
        /// The caller's call stack, on a new line, for appending to a log entry.
        /// </summary>
        public static string GetCallStack()
        {
            return Environment.NewLine + new StackTrace(1, true).ToString();
        }

        /// <summary>
        /// The stack of an exception (and of its inner exceptions), on a new line.
        /// </summary>
        public static string GetCallStack(Exception e)
        {
            string text = Environment.NewLine + e?.StackTrace;
            for (Exception inner = e?.InnerException; inner != null; inner = inner.InnerException)
                text += Environment.NewLine + inner.Message + Environment.NewLine + inner.StackTrace;
            return text;
        }

        /// <summary>
        /// Adds a text file to the archive. Null text gives an empty file.
        /// </summary>
        public static void ArchiveAddString(ZipArchive archive, string name, string text)
        {
            using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
                writer.Write(text ?? string.Empty);
        }

        /// <summary>
        /// Adds the rest of the stream, from its current position, to the archive.
        /// </summary>
        public static void ArchiveAddStream(ZipArchive archive, string name, Stream stream)
        {
            using (Stream entry = archive.CreateEntry(name).Open())
                stream.CopyTo(entry);
        }

        /// <summary>
        /// Adds the program log and, when started by the host program (s1l), the versions of the
        /// programs and libraries in the working folder.
        /// </summary>
        public static void SaveLogs(ZipArchive archive, string log, bool s1l)
        {
            ArchiveAddString(archive, CommonStrings.APP_NAME + ".log", log);
            if (s1l)
                ArchiveAddString(archive, "Versions.txt",
                    LogWriter.GetFilesVersions(".", "*.exe") + LogWriter.GetFilesVersions(".", "*.dll"));
        }
    }
}
