using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace ELVOVIO
{
    /// <summary>
    /// Time-stamped program log in the user's application data folder. Shared by the whole
    /// program through Instance; log may be called from any thread and never throws.
    /// </summary>
    public class LogWriter
    {
        // When the log grows past this size it is moved to the .old file and a new one is begun.
        private const long MAX_LOG_SIZE = 10 * 1024 * 1024;

        public static LogWriter Instance { get; } = new LogWriter();

        private readonly object _lock = new object();
        private readonly string _file;
        private StreamWriter _writer;

        private LogWriter()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                CommonStrings.MANUFACTURER, CommonStrings.APP_NAME);
            _file = Path.Combine(folder, CommonStrings.APP_NAME + ".log");
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (Exception)
            {
                _file = Path.Combine(Path.GetTempPath(), CommonStrings.APP_NAME + ".log");
            }
        }

        public void log(string text)
        {
            lock (_lock)
            {
                try
                {
                    if (_writer == null)
                        Open();
                    else if (_writer.BaseStream.Length > MAX_LOG_SIZE)
                    {
                        _writer.Dispose();
                        string old = Path.ChangeExtension(_file, ".old.log");
                        File.Delete(old);
                        File.Move(_file, old);
                        Open();
                    }
                    _writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text);
                }
                catch (Exception)
                {
                    _writer = null;
                }
            }
        }

        /// <summary>
        /// Returns the text of the log file.
        /// </summary>
        public string GetLog()
        {
            lock (_lock)
            {
                try
                {
                    using (var fs = new FileStream(_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var reader = new StreamReader(fs))
                        return reader.ReadToEnd();
                }
                catch (Exception e)
                {
                    return "Log not available: " + e.Message;
                }
            }
        }

        /// <summary>
        /// One line per file of dir that matches pattern: its name and file version.
        /// </summary>
        public static string GetFilesVersions(string dir, string pattern)
        {
            var text = new StringBuilder();
            foreach (string file in Directory.GetFiles(dir, pattern).OrderBy(f => f))
                text.AppendLine(Path.GetFileName(file) + ": " + FileVersionInfo.GetVersionInfo(file).FileVersion);
            return text.ToString();
        }

        private void Open()
        {
            var fs = new FileStream(_file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            _writer = new StreamWriter(fs) { AutoFlush = true };
        }
    }
}
