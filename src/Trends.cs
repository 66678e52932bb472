/*
 * Shows logged trend records (time-stamped voltages, currents, neutral, power and alarm/status
 * words) as three scrollable, zoomable strip charts with a value cursor and an events strip, and
 * loads, saves and prints them. Data comes from a ring-ordered binary log (ReadTrendRecords), from
 * a CSV or binary file (ReadTrendsFile) or from batches passed to ProcessQTD2TRecords. Each path
 * finds the smallest nonzero Period, and PeriodsGaps lays the records onto _records so that one
 * slot stands for _period seconds, with null slots for time gaps. After any load, _total must be
 * set and ConfigureDisplay run before DisplayTrends, because the painting, cursor and event code
 * all read the shared _records, _rightPosition, _zoom and _width. Every view maps pixel column c
 * to the _zoom slots starting at max(0, _rightPosition - (_width - 1) * _zoom) + c * _zoom, and
 * errors are logged or passed to the host through Command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace ELVOVIO
{
    public class Trends : UserControl
    {
        /// <summary>
        /// Series indices shared by the ten-entry per-series arrays in DrawTrends: 0 to 2 are
        /// voltages, 3 to 5 phase currents, 6 neutral, and 7 to 9 KW, KVA and PF. Dividing an
        /// OFFSET by its NUMBER gives the group index 0, 1 or 2 (0/3, 3/3, 7/3), which selects
        /// entries in the three-entry per-panel arrays.
        /// </summary>
        private const int OFFSET_VOLTAGES = 0;
        private const int OFFSET_CURRENTS = 3;
        private const int OFFSET_NEUTRAL = 6;
        private const int OFFSET_POWERS = 7;
        private const int NUMBER_VOLTAGES = 3;
        private const int NUMBER_CURRENTS = 3;
        private const int NUMBER_NEUTRALS = 1;
        private const int NUMBER_POWERS = 3;
        private const int DISP_VOLTAGE_RANGE = 480; // Voltage / RMS of voltage for 480 line voltage
        /// <summary>
        /// Left margin in pixels inside each chart panel, kept free for the value-axis labels; the
        /// plotted area starts at this x.
        /// </summary>
        private const int X0 = 94;
        /// <summary>
        /// Bottom margin in pixels inside each chart panel, kept free for the time labels under the
        /// plot.
        /// </summary>
        private const int Y0 = 30;
        /// <summary>
        /// Header tags of the CSV format. SaveTrends writes them, and ReadTrendsFile finds each one
        /// by substring and parses the characters after the tag's length, so each tag must begin
        /// its line.
        /// </summary>
        private const string FILE_VERSION = "Smart 1-Line Trends File Version:";
        private const string MODBUS_ADDRESS = "Modbus Address:";
        /// <summary>
        /// Twenty-five column names; ReadTrendsFile rejects any data line that splits into a
        /// different number of fields.
        /// </summary>
        private const string RECORD_HEADER = "Time, Period, CT, Alarms, Status, Mask, Reserved, Va, Vb, Vc, Vab, Vbc, Vca, Ia, Ib, Ic, In, Igf, KWa, KWb, KWc, KVA, PF, KWHr, KVAHr";
        /// <summary>
        /// Units row written under the column names. ReadTrendsFile recognises it as the first line
        /// that contains both its first entry and its last entry, including that entry's leading
        /// space.
        /// </summary>
        private const string RECORD_UNITS = "Sec, Sec, A, , , , ,V, V, V, V, V, V, A, A, A, A, A, KW, KW, KW, KVA, %, KWH, KVAH";

        /// <summary>
        /// Modbus address and file version taken from the last file read; SaveTrends writes both
        /// back into the CSV header.
        /// </summary>
        private byte _modbus;
        private ushort _fileVersion;
        /// <summary>
        /// Zoom steps. Item1 is how many grid slots one pixel column covers, and each Item2 is 900
        /// times its Item1; at that zoom this gives a time division every Item2 * _period / 10
        /// seconds, which is every 90 columns. The track bar picks an entry as ZOOMS[Maximum -
        /// Value], so its highest value selects Item1 = 1.
        /// </summary>
        private Tuple<int, int>[] ZOOMS = new Tuple<int, int>[]
        {
            new Tuple<int,int>(1,       900),       // 15 min
            new Tuple<int,int>(2,       1800),      // 30 min
            new Tuple<int,int>(4,       3600),      // 1 hour
            new Tuple<int,int>(8,       7200),      // 2 hours
            new Tuple<int,int>(16,      14400),     // 4 hours
            new Tuple<int,int>(32,      28800),     // 8 hours
            new Tuple<int,int>(64,      57600),     // 16 hours
            new Tuple<int,int>(96,      86400),     // 24 hours
            new Tuple<int,int>(192,     172800),    // 2 days
            new Tuple<int,int>(384,     345600),    // 4 days
            new Tuple<int,int>(768,     691200),    // 8 days
            new Tuple<int,int>(1536,    1382400),   // 16 days
            new Tuple<int,int>(2304,    2073600)    // Maximum 24 days
        };
        /// <summary>
        /// Time grid filled by PeriodsGaps. Each slot stands for _period seconds and a null slot
        /// holds no data. A record whose Period spans several slots occupies them all as the same
        /// reference. The array is resized and cleared on every load.
        /// </summary>
        private TrendRecord[] _records = new TrendRecord[3153600];
        /// <summary>
        /// Holds the expected record count that ProcessQTD2TRecords checks; set through
        /// SetQTD2Trends.
        /// </summary>
        private QTD2Trends _QTD2Trends;
        private DATA_SOURCE _trendsSource = DATA_SOURCE.DATA_DEFAULT;
        /// <summary>
        /// Signalled by ReadAllRecords after a load; this control only ever sets it.
        /// </summary>
        private ManualResetEvent _ready = new ManualResetEvent(false);
        /// <summary>
        /// Tooltip shared by all event markers; DisplayEvents clears and refills it.
        /// </summary>
        private ToolTip _marker = new ToolTip();
        /// <summary>
        /// Tooltip shown when the mouse hovers over the events strip, filled with text from
        /// GetEventsText.
        /// </summary>
        private ToolTip _events = new ToolTip();
        /// <summary>
        /// Slot index drawn in the rightmost pixel column; the leftmost drawn slot is max(0,
        /// _rightPosition - (_width - 1) * _zoom). ConfigureDisplay sets it to _total - 1, and the
        /// scroll handler sets it to the scroll value minus _zoom.
        /// </summary>
        private long _rightPosition;
        /// <summary>
        /// Slot count from which the scroll and zoom ranges are built; at 0 the paint handlers show
        /// disabled panels instead of charts.
        /// </summary>
        private long _total;
        /// <summary>
        /// Number of pixel columns in a chart. Trends_Load sets it to the panel width minus X0 and
        /// 2, the same width DrawTrends plots for a panel-sized rectangle, so cursor, scroll and
        /// event columns match the drawn ones.
        /// </summary>
        private int _width;
        /// <summary>
        /// Slots per pixel column, copied from the selected ZOOMS entry's Item1 when the zoom track
        /// bar changes.
        /// </summary>
        private int _zoom = 1;
        /// <summary>
        /// Smallest nonzero record Period of the loaded data, in seconds per slot. int.MaxValue
        /// means none was found, and DisplayDivision then shows a zero division.
        /// </summary>
        private int _period = int.MaxValue;

        /// <summary>
        /// Progress window shown during reads and saves; it is advanced every 10000 or 100000
        /// records.
        /// </summary>
        private FormProgress _frmProgress = new FormProgress();
        private LogWriter _logWriter = LogWriter.Instance;

        /// <summary>
        /// Carries errors (through ShowError) and the Reload button's read request to the host as
        /// CmdEventArgs.
        /// </summary>
        public event EventHandler Command;

        #region Properties
        /// <summary>
        /// Shows the breaker name as the source only while the data comes from the trip unit or
        /// nothing is loaded yet, so the path of an opened file stays visible.
        /// </summary>
        [DefaultValue("")]
        public string Breaker { set { if (TrendsSource == DATA_SOURCE.DATA_TRIP_UNIT || TrendsSource == DATA_SOURCE.DATA_DEFAULT) Source = value; } }
        public QTD2Trends QTD2Trends { get { return _QTD2Trends; } set { _QTD2Trends = value; } }

        [DefaultValue((byte)0)]
        private byte Address { get { return _modbus; } set { _modbus = value; } }
        [DefaultValue(DATA_SOURCE.DATA_NONE)]
        private DATA_SOURCE TrendsSource { get { return _trendsSource; } set { _trendsSource = value; } }
        /// <summary>
        /// Backed by the source label's text, so reading it returns whatever the label shows.
        /// </summary>
        [DefaultValue("")]
        private string Source { get { return lblDTrendsSrc.Text; } set { lblDTrendsSrc.Text = value; } }
        #endregion Properties

        #region Construction
        /// <summary>
        /// _width gets a provisional value here; Trends_Load replaces it with the plot width once
        /// the panels exist.
        /// </summary>
        public Trends()
        {
            InitializeComponent();
            _width = SystemInformation.WorkingArea.Width;
        }
        /// <summary>
        /// Draws the zoom button images and, outside the designer, sets the plot width and
        /// configures cursor, scrolling and zoom for whatever is loaded. Errors are logged only.
        /// </summary>
        private void Trends_Load(object sender, EventArgs e)
        {
            try
            {
                btnZoomPlus.Image = PlusMinusButton(btnZoomPlus.Size, '+');
                btnZoomMinus.Image = PlusMinusButton(btnZoomMinus.Size, '-');

                if (!DesignMode)
                {
                    _width = pnlVoltages.Width - X0 - 2;
                    ConfigureDisplay();
                }
            }
            catch (Exception ex)
            {
                _logWriter.log("Trends load error: " + ex.Message + Logs.GetCallStack(ex));
            }
        }
        #endregion Construction

        #region Communication
        /// <summary>
        /// Reload is enabled after ReadAllRecords loads trip-unit data and disabled after a file is
        /// opened.
        /// </summary>
        private void UpdateStatus(bool enabled)
        {
            btnRefresh.Enabled = enabled;
        }
        /// <summary>
        /// Forwards an error text or exception to the host as a CMD_TYPE_ERROR command; with no
        /// subscriber nothing is shown.
        /// </summary>
        private void ShowError(object msg)
        {
            if (Command != null) Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR, msg, "Trends:"));
        }
        /// <summary>
        /// Builds the log path under the TrendsLocation setting from the breaker name, with every
        /// invalid file-name character turned into an underscore. For example "Bkr/1" becomes
        /// "Bkr_1.bin". Split keeps empty pieces, so "a//b" gives "a__b".
        /// </summary>
        public static string TrendName(string breaker)
        {
            string name = string.Join("_", breaker.Split(Path.GetInvalidFileNameChars()));

            return Path.Combine((string)Properties.Settings.Default["TrendsLocation"], name + ".bin");
        }
        /// <summary>
        /// Counts whole records after the header; integer division drops a partial trailing record,
        /// and a missing file gives 0. ReadWrite sharing lets the file be counted while another
        /// handle has it open for writing.
        /// </summary>
        private long GetRecordsNumber(string file)
        {
            long recNumber;
            if (File.Exists(file))
                using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    recNumber = (fs.Length - Marshal.SizeOf(typeof(TrendFileHdr))) / Marshal.SizeOf(typeof(TrendRecord));
            else
                return 0;
            return recNumber;
        }
        /// <summary>
        /// Lays the time-ordered records onto the slot grid and returns how many slots were used.
        /// Each record goes to slot j and is repeated for Period / _period slots. j then advances
        /// by the larger of that count and the time to the next timestamped record in _period
        /// steps, and skipped slots stay null. Example with _period 60: Times 1000 (Period 60),
        /// 1060 (Period 120) and 1300 (Period 60) fill slot 0, slots 1 and 2, leave 3 and 4 null,
        /// fill slot 5, and return 6.
        /// </summary>
        private int PeriodsGaps(ref TrendRecord[] trends, ref TrendRecord[] records)
        {
            int j = 0;
            // The loop stops once the grid is full, so records beyond its capacity are dropped.
            for (int i = 0; i < trends.Length && j < records.Length; i++)
            {
                records[j] = trends[i];
                int len = trends[i].Period / _period;
                // The records.Length bound keeps a long Period from writing past the buffer.
                for (int k = j + 1; k < j + len && k < records.Length; k++)
                    records[k] = trends[i];
                long start = trends[i].Time;
                // Records with Time 0 that follow are skipped, so the gap is measured to the next
                // timestamped record.
                while (i < trends.Length - 1 && trends[i + 1].Time == 0)
                    i++;
                // The last record has no successor, so only its own Period decides how far j
                // moves.
                int add = (int)(i < trends.Length - 1 ? (trends[i + 1].Time - start) / _period : 0);
                j += Math.Max(len, add);
            }
            return j;
        }
        /// <summary>
        /// Sizes records to the used slot count, but never shorter than one screen. With fewer
        /// slots than _width, the data is moved to the right edge and the left is padded with
        /// nulls. Example: 6 used slots and _width 749 give 749 slots, with the data in 743 to 748.
        /// Otherwise the length is the used count, capped at the buffer capacity.
        /// </summary>
        private void ResizeRecords(int size, ref TrendRecord[] records)
        {
            if (size < _width)
            {
                Array.Resize(ref records, _width);
                // Array.Copy handles the overlapping move within the same array; the vacated left
                // part is then cleared.
                Array.Copy(records, 0, records, records.Length - size, size);
                Array.Clear(records, 0, records.Length - size);
            }
            else
                Array.Resize(ref records, (int)Math.Min(size, 3153600));
        }
        /// <summary>
        /// Reads toread records from a binary trends log, starting at logical record first, and
        /// lays them on the slot grid in records; it also sets Address, _fileVersion and _period.
        /// The records after the header form a ring whose oldest entry is at the header's
        /// RecordIndex. The read therefore has two parts: from that position to the end of the
        /// file, then from the first record on. Failures are logged, not thrown, and callers store
        /// the returned buffer length as _total.
        /// </summary>
        private long ReadTrendRecords(ref TrendRecord[] records, string file, long first, long toread)
        {
            try
            {
                _logWriter.log("Read Trend Records - Start");
                // The buffer is reset to full capacity and cleared first, so PeriodsGaps starts
                // from all-null slots.
                Array.Resize(ref records, 3153600);
                Array.Clear(records, 0, records.Length);
                _period = int.MaxValue;
                if (File.Exists(file))
                    using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var br = new BinaryReader(fs))
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                        byte[] raw = new byte[Marshal.SizeOf(typeof(TrendFileHdr))];
                        br.Read(raw, 0, raw.Length);

                        TrendFileHdr hdr = (TrendFileHdr)Support.RawDataToObject(ref raw, typeof(TrendFileHdr));
                        // A file whose FileID does not match is rejected as a whole.
                        if (hdr.FileID != 11251864512741684727UL)
                            throw new Exception("Invalid trends file: " + file);
                        // This overrides the address ReadAllRecords set just before the read.
                        Address = (byte)hdr.Address;
                        _fileVersion = hdr.FileVersion;
                        long recNumber = (fs.Length - Marshal.SizeOf(typeof(TrendFileHdr))) / Marshal.SizeOf(typeof(TrendRecord));
                        if (first < recNumber)
                        {
                            // Maps logical index first to its physical record with one wrap: with
                            // 10 records, RecordIndex 7 and first 0, the read starts at record 7.
                            long reqIndex = (hdr.RecordIndex + first) < recNumber ? hdr.RecordIndex + first : hdr.RecordIndex + first - recNumber;
                            byte[] reqRecords = new byte[toread * Marshal.SizeOf(typeof(TrendRecord))];

                            // Bytes available from reqIndex to the end of the file; in the
                            // example, 3 records.
                            long toget = (Math.Min(recNumber - reqIndex, toread)) * Marshal.SizeOf(typeof(TrendRecord));
                            fs.Seek(Marshal.SizeOf(typeof(TrendFileHdr)) + reqIndex * Marshal.SizeOf(typeof(TrendRecord)), SeekOrigin.Begin);
                            int bytesread = br.Read(reqRecords, 0, (int)toget);

                            fs.Seek(Marshal.SizeOf(typeof(TrendFileHdr)), SeekOrigin.Begin);
                            // The remainder comes from the start of the ring: min(toread,
                            // recNumber) records minus those already read, 7 in the example, which
                            // gives oldest-first order.
                            bytesread += br.Read(reqRecords, (int)toget, (int)(Math.Min(toread, recNumber) * Marshal.SizeOf(typeof(TrendRecord)) - toget));
                            int readnumber = bytesread / Marshal.SizeOf(typeof(TrendRecord));

                            int period = int.MaxValue;
                            byte[] data = new byte[Marshal.SizeOf(typeof(TrendRecord))];
                            TrendRecord[] trends = new TrendRecord[readnumber];
                            for (int i = 0; i < readnumber; i++)
                            {
                                if (i % 100000 == 0) _frmProgress.SetProgress();
                                Array.Copy(reqRecords, i * Marshal.SizeOf(typeof(TrendRecord)), data, 0, Marshal.SizeOf(typeof(TrendRecord)));
                                trends[i] = (TrendRecord)Support.RawDataToObject(ref data, typeof(TrendRecord));
                                // A record with Period 0 keeps the last nonzero period, so _period
                                // ends as the smallest nonzero Period read.
                                period = trends[i].Period != 0 ? trends[i].Period : period;
                                _period = Math.Min(_period, period);
                            }
                            // Truncate for no data for more than 1 year
                            int j = 0;
                            // Example: with a last Time of 40000000, a first record at 8000000 is
                            // 32000000 seconds older, beyond 31536000 (365 days), so it is
                            // removed.
                            while (readnumber >= 1 && j < trends.Length && trends[readnumber - 1].Time - trends[j].Time >= 31536000)
                                j++;
                            if (j > 0)
                            {
                                Array.Copy(trends, j, trends, 0, trends.Length - j);
                                Array.Resize(ref trends, trends.Length - j);
                            }
                            // PeriodsGaps fills records from slot 0, and ResizeRecords then trims
                            // or left-pads it to the final length.
                            int size = PeriodsGaps(ref trends, ref records);
                            ResizeRecords(size, ref records);
                            _logWriter.log(string.Format("Read {0} records to {1} long buffer", readnumber, size));
                        }
                    }
                else
                    _logWriter.log("No Trends File: " + file);
                _logWriter.log("Read Trend Records - End");
            }
            catch (Exception ex)
            {
                _logWriter.log("Trends read records error: " + ex.Message + Logs.GetCallStack(ex));
            }

            return records.Length;
        }
        /// <summary>
        /// Reads every record in the file and shows them. Source keeps its old text when breaker
        /// is null, and _ready is signalled once loading finishes.
        /// </summary>
        public void ReadAllRecords(string file, byte address, string breaker)
        {
            try
            {
                Address = address;
                // Logical record 0 is the oldest record, and GetRecordsNumber asks for every whole
                // record in the file.
                _total = ReadTrendRecords(ref _records, file, 0, GetRecordsNumber(file));
                // Marking the data as trip-unit data lets the Breaker property update the source
                // label again.
                TrendsSource = DATA_SOURCE.DATA_TRIP_UNIT;
                // Model calls this on a worker thread, so the controls are updated on the UI thread:
                // the form's, since this control has no handle before its tab is first shown, and
                // Mono then reports no invoke required and would build its handles on the worker.
                (TopLevelControl ?? this).InvokeIfRequired(_ =>
                {
                    Source = breaker ?? Source;
                    UpdateStatus(true);
                    ConfigureDisplay();
                    DisplayTrends();
                });
                _ready.Set();
            }
            catch (Exception ex)
            {
                _logWriter.log("Read all trends read records error: " + ex.Message + Logs.GetCallStack(ex));
            }
        }
        /// <summary>
        /// Reloads the trip-unit log. With a null file the path comes from TrendsWriter.TrendName,
        /// given a command-line argument and the current Address, so a reload without a file needs
        /// a nonzero Address from an earlier read.
        /// </summary>
        public void ReloadTrends(string file, string breaker)
        {
            try
            {
                if (file != null || Address != 0)
                {
                    _frmProgress.SetMsgText("Reading Trends Data...", false);
                    ReadAllRecords(file ?? TrendsWriter.TrendName(Environment.GetCommandLineArgs()[(int)CMD_LINE_ARG.TCP_UART_FLAG], Address), Address, breaker);
                    _frmProgress.Hide();
                }
                else
                    ShowError("Invalid File / Modbus Address");
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        /// <summary>
        /// Starts a batch transfer by emptying the grid and _total, so ProcessQTD2TRecords appends
        /// to an empty array. It must be called first, because ProcessQTD2TRecords reads
        /// RecordsNumber from the object stored here.
        /// </summary>
        public void SetQTD2Trends(QTD2Trends trends)
        {
            _total = 0;
            Array.Resize(ref _records, 0);

            _QTD2Trends = trends;
        }
        /// <summary>
        /// Appends a received batch to _records. Once the count reaches QTD2Trends.RecordsNumber,
        /// or an empty batch arrives, it builds the slot grid as ReadTrendRecords does (smallest
        /// nonzero Period, one-year truncation, PeriodsGaps, ResizeRecords) and redraws. Until then
        /// _records holds raw records in arrival order, not grid slots. Returns the count received
        /// so far, or the grid length once built.
        /// </summary>
        public uint ProcessQTD2TRecords(TrendRecord[] records)
        {
            // Each batch grows _records and is copied to its end.
            Array.Resize(ref _records, _records.Length + records.Length);
            records.CopyTo(_records, _records.Length - records.Length);
            DateTime time = records.Length > 0 ? records[records.Length - 1].Time.SecToDateTime() : DateTime.MinValue;
            _logWriter.log(string.Format("Trends Records available: {0}, received: {1}, last time: {2}", QTD2Trends.RecordsNumber, _records.Length, time));
            // An empty batch ends the transfer even when fewer records than announced have
            // arrived.
            if (_records.Length >= QTD2Trends.RecordsNumber || records.Length == 0)
            {
                int oldsize = _records.Length;
                int period = int.MaxValue;
                // The received records are copied aside because _records is then cleared and
                // reused as the grid.
                TrendRecord[] trends = new TrendRecord[oldsize];
                Array.Copy(_records, 0, trends, 0, trends.Length);
                Array.Resize(ref _records, 3153600);
                Array.Clear(_records, 0, _records.Length);
                _period = int.MaxValue;
                for (int i = 0; i < oldsize; i++)
                {
                    period = trends[i].Period != 0 ? trends[i].Period : period;
                    _period = Math.Min(_period, period);
                }
                // Truncate for no data for more than 1 year
                int j = 0;
                while (oldsize >= 1 && j < trends.Length && trends[oldsize - 1].Time - trends[j].Time >= 31536000)
                    j++;
                if (j > 0 && j <= trends.Length)
                {
                    Array.Copy(trends, j, trends, 0, trends.Length - j);
                    Array.Resize(ref trends, trends.Length - j);
                }
                int size = PeriodsGaps(ref trends, ref _records);
                ResizeRecords(size, ref _records);
                // _total becomes the grid length used for scrolling and zoom.
                _total = _records.Length;
                _logWriter.log(string.Format("Received {0} records to {1} long buffer", oldsize, size));
                ConfigureDisplay();
                DisplayTrends();
            }
            return (uint)_records.Length;
        }
        #endregion Communication

        #region File operations
        private static object ParseTrend(string[] headers, string[] elements, object to)
        {
            foreach (var field in to.GetType().GetFields())
            {
                foreach (var header in headers)
                {
                    if (field.Name.Contains(header))
                    {
                        object num = field.GetValue(to);
                        if (num is long)
                            field.SetValue(to, Convert.ToInt64(elements[Array.IndexOf(headers, header)]));
                        else if (num is int)
                            field.SetValue(to, Convert.ToInt32(elements[Array.IndexOf(headers, header)]));
                        else if (num is short)
                            field.SetValue(to, Convert.ToInt16(elements[Array.IndexOf(headers, header)]));
                        else if (num is uint)
                            field.SetValue(to, Convert.ToUInt32(elements[Array.IndexOf(headers, header)]));
                        else if (num is ushort)
                            field.SetValue(to, Convert.ToUInt16(elements[Array.IndexOf(headers, header)]));
                    }
                }
            }
            return to;
        }
        /// <summary>
        /// Loads a .csv or .bin trends file into records and returns the new buffer length. Any
        /// other extension, a missing header tag or a malformed line raises an exception that is
        /// reported through ShowError. Both paths mark the data as coming from a file, show the
        /// path as the source and disable Reload, and the progress form is hidden in every case.
        /// </summary>
        private long ReadTrendsFile(ref TrendRecord[] records, string file)
        {
            try
            {
                _logWriter.log(string.Format("Read Trends From File \"{0}\"", file));
                if (Path.GetExtension(file).ToUpper() == ".CSV")
                {
                    _frmProgress.SetMsgText("Reading Trends Data...", false);
                    // The line count bounds every header scan and sizes the data array.
                    long max = File.ReadLines(file).Count();
                    using (StreamReader sr = new StreamReader(file))
                    {
                        ushort fileVersion = 0;
                        byte address = 0;
                        long line = 0;
                        string text = string.Empty;

                        // Header lines are scanned in order: the version tag, then the address tag
                        // after it, then the units row. Free text before or between them is
                        // skipped.
                        while (!text.Contains(FILE_VERSION) && line < max)
                        {
                            text = sr.ReadLine();
                            line++;
                        }
                        // Convert accepts the space SaveTrends writes between the tag and the
                        // number.
                        if (text.Contains(FILE_VERSION))
                            fileVersion = Convert.ToUInt16(text.Substring(FILE_VERSION.Length));
                        else
                            throw new Exception(string.Format("Invalid File: {0}", file));
                        while (!text.Contains(MODBUS_ADDRESS) && line < max)
                        {
                            text = sr.ReadLine();
                            line++;
                        }
                        if (text.Contains(MODBUS_ADDRESS))
                            address = Convert.ToByte(text.Substring(MODBUS_ADDRESS.Length));
                        else
                            throw new Exception(string.Format("Invalid File: {0}", file));

                        // The units row is found by its first entry "Sec" and its last entry "
                        // KVAH". The column-name row contains " KVAH" inside " KVAHr" but not
                        // "Sec", so it is passed over.
                        string[] units = RECORD_UNITS.Split(',');
                        while (!(text.Contains(units[0]) && text.Contains(units[units.Count() - 1])) && line < max) // Free text can be after a header, before a header or both,text without a header
                        {
                            text = sr.ReadLine();
                            line++;
                        }
                        // What remains after the units row are the data lines, one array entry
                        // each.
                        max -= line;
                        if (max > 0)
                        {
                            int period = int.MaxValue;
                            TrendRecord[] trends = new TrendRecord[max];
                            // From here on records is already cleared, so an exception on a later
                            // line leaves it all-null at full capacity.
                            Array.Resize(ref records, 3153600);
                            Array.Clear(records, 0, records.Length);
                            for (long i = 0; i < max; i++)
                            {
                                text = sr.ReadLine();
                                // An empty line leaves its entry null; nulls are dropped below.
                                if (text != null && text.Length > 0)
                                {
                                    string[] elements = text.Split(',');
                                    // A line must split into exactly 25 fields, and TrendRecord's
                                    // public field count must equal that too; otherwise the file
                                    // is rejected.
                                    if (elements.Count() == RECORD_HEADER.Trim(' ').Split(',').Count() &&
                                        elements.Count() == typeof(TrendRecord).GetFields().Count())
                                    {
                                        // Columns are taken by their TREND_RECORD_CSV_ORDER
                                        // position; the Reserved column is not read back.
                                        trends[i] = new TrendRecord();
                                        trends[i].Time = Convert.ToUInt32(elements[(int)TREND_RECORD_CSV_ORDER.TIME]);
                                        trends[i].Period = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.PERIOD]);
                                        trends[i].CT = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.CT]);
                                        trends[i].RelAlarms = Convert.ToUInt32(elements[(int)TREND_RECORD_CSV_ORDER.ALARM_STATUSES]);
                                        trends[i].Status = Convert.ToUInt32(elements[(int)TREND_RECORD_CSV_ORDER.WAVEFORM_STATUS]);
                                        trends[i].StatusMask = Convert.ToUInt32(elements[(int)TREND_RECORD_CSV_ORDER.STATUS_MASK]);

                                        trends[i].Va = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.VA]);
                                        trends[i].Vb = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.VB]);
                                        trends[i].Vc = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.VC]);

                                        trends[i].Vab = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.VAB]);
                                        trends[i].Vbc = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.VBC]);
                                        trends[i].Vca = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.VCA]);

                                        trends[i].Ia = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.IA]);
                                        trends[i].Ib = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.IB]);
                                        trends[i].Ic = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.IC]);

                                        trends[i].In = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.IN]);
                                        trends[i].Ig = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.IG]);

                                        trends[i].KWa = Convert.ToInt16(elements[(int)TREND_RECORD_CSV_ORDER.KWA]);
                                        trends[i].KWb = Convert.ToInt16(elements[(int)TREND_RECORD_CSV_ORDER.KWB]);
                                        trends[i].KWc = Convert.ToInt16(elements[(int)TREND_RECORD_CSV_ORDER.KWC]);

                                        trends[i].KVA = Convert.ToInt32(elements[(int)TREND_RECORD_CSV_ORDER.KVA]);
                                        trends[i].PF = Convert.ToUInt16(elements[(int)TREND_RECORD_CSV_ORDER.PF]);

                                        trends[i].KWHr = Convert.ToInt32(elements[(int)TREND_RECORD_CSV_ORDER.KWH]);
                                        trends[i].KVAHr = Convert.ToInt32(elements[(int)TREND_RECORD_CSV_ORDER.KVAH]);

                                        // As in the binary reader, a Period of 0 sets no period.
                                        if (trends[i].Period != 0) period = Math.Min(period, (int)trends[i].Period);
                                    }
                                    else
                                        throw new Exception(string.Format("Invalid Line: {0}", text));
                                    if (i % 10000 == 0) _frmProgress.SetProgress();
                                }
                            }
                            // Header values and the period are stored only after every line has
                            // parsed.
                            Address = address;
                            _fileVersion = fileVersion;
                            _period = period;
                            TrendsSource = DATA_SOURCE.DATA_FILE;
                            Source = file;
                            UpdateStatus(false);
                            // Unlike the binary path, no one-year truncation is applied before the
                            // grid is built.
                            trends = trends.Where(t => t != null).ToArray();
                            int size = PeriodsGaps(ref trends, ref records);
                            ResizeRecords(size, ref records);
                        }
                        else
                            throw new Exception(string.Format("Invalid File: {0}", file));
                    }
                }
                else if (Path.GetExtension(file).ToUpper() == ".BIN")
                {
                    _frmProgress.SetMsgText("Reading Trends Data...", false);
                    // The binary path reads every record and sets _total itself; ReadTrendRecords
                    // sets Address, _fileVersion and _period.
                    _total = ReadTrendRecords(ref records, file, 0, GetRecordsNumber(file));
                    TrendsSource = DATA_SOURCE.DATA_FILE;
                    Source = file;
                    UpdateStatus(false);
                }
                else
                    throw new Exception(string.Format("Unknown File Type: {0}", Path.GetExtension(file)));
                _logWriter.log(string.Format("Read Trends End"));
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            finally
            {
                _frmProgress.Hide();
            }
            return records.Length;
        }
        /// <summary>
        /// Loads a file, then resets the view to its newest data and redraws; _total is the buffer
        /// length that ReadTrendsFile returns.
        /// </summary>
        public void OpenTrends(string file)
        {
            _total = ReadTrendsFile(ref _records, file);
            ConfigureDisplay();
            DisplayTrends();
        }
        /// <summary>
        /// Writes _records to a new file, and an existing file is never replaced. Null slots and the
        /// repeated copies PeriodsGaps makes of a record are skipped, so each record is written
        /// once, and reading the file back rebuilds gaps and repeats from Time and Period.
        /// </summary>
        public void SaveTrends(string file, string brkr, string revTU, string snTU)
        {
            try
            {
                _logWriter.log(string.Format("Save Trends To File \"{0}\"", file));
                if (!File.Exists(file))
                {
                    if (Path.GetExtension(file).ToUpper() == ".CSV")
                    {
                        _frmProgress.SetMsgText("Saving Trends Data...", false);
                        using (StreamWriter sw = new StreamWriter(file))
                        {
                            // Seven header lines come before the column names. ReadTrendsFile
                            // looks only for the version and address tags among them and skips the
                            // rest.
                            sw.WriteLine(string.Format("InfoPro-AC Ver: {0}", Assembly.GetEntryAssembly().GetName().Version));
                            sw.WriteLine("Breaker Name: " + brkr);
                            sw.WriteLine("Trip Unit Ver: " + revTU);
                            sw.WriteLine("Trip Unit SN: " + snTU);
                            sw.WriteLine(string.Format("Save Time: {0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                            sw.WriteLine(string.Format(FILE_VERSION + " {0}", _fileVersion));
                            // The embedded line break adds an empty line before the column names.
                            sw.WriteLine(string.Format(MODBUS_ADDRESS + " {0}\r\n", Address));
                            sw.WriteLine(RECORD_HEADER);
                            sw.WriteLine(RECORD_UNITS);
                            for (long i = 0; i < _records.Length; i++)
                            {
                                if (_records[i] != null && (i == 0 || _records[i] != _records[i - 1]))
                                    sw.WriteLine(string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24}", _records[i].Time, _records[i].Period,
                                        _records[i].CT, _records[i].RelAlarms, _records[i].Status, _records[i].StatusMask, _records[i].Reserved, _records[i].Va, _records[i].Vb, _records[i].Vc,
                                        _records[i].Vab, _records[i].Vbc, _records[i].Vca, _records[i].Ia, _records[i].Ib, _records[i].Ic, _records[i].In, _records[i].Ig, _records[i].KWa, _records[i].KWb, _records[i].KWc, _records[i].KVA,
                                        _records[i].PF, _records[i].KWHr, _records[i].KVAHr));
                                if (i % 10000 == 0) _frmProgress.SetProgress();
                            }
                        }
                    }
                    else if (Path.GetExtension(file).ToUpper() == ".BIN")
                    {
                        _frmProgress.SetMsgText("Saving Trends Data...", false);
                        using (var fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                        using (var bw = new BinaryWriter(fs))
                        {
                            // RecordIndex 0 puts the first written record at the start of the
                            // ring, so ReadTrendRecords reads the records back in the order
                            // written.
                            byte[] raw = Support.StructureToByteArray(new TrendFileHdr { FileID = 11251864512741684727UL, FileVersion = 0, Address = Address, RecordIndex = 0 });
                            bw.Write(raw);
                            for (long i = 0; i < _records.Length; i++)
                                if (_records[i] != null && (i == 0 || _records[i] != _records[i - 1]))
                                {
                                    bw.Write(Support.StructureToByteArray(_records[i]));
                                }
                        }
                    }
                    else
                        throw new Exception(string.Format("Unknown File Type: {0}", Path.GetExtension(file)));
                }
                else
                    throw new Exception(string.Format("File {0} already exists and can not be replaced!", file));
                _logWriter.log(string.Format("Save Trends End"));
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
            finally
            {
                _frmProgress.Hide();
            }
        }
        #endregion File operations

        #region Display
#region Waveform
        /// <summary>
        /// Repaints the three charts and rebuilds the event markers for the current view.
        /// </summary>
        private void DisplayTrends()
        {
            pnlVoltages.Invalidate();
            pnlCurrents.Invalidate();
            pnlPower.Invalidate();
            DisplayEvents();
        }
        /// <summary>
        /// Fills the value labels for the given slot. A position at or beyond the buffer end, as
        /// ClearValuesTime passes, shows "----" everywhere. The callers pass only non-null slots
        /// inside the buffer.
        /// </summary>
        private void DisplayTrendsValues(long position)
        {
            lblWaveVa.Text = radBtnLL.Checked ? "Phase A-B:" : "Phase A:";
            lblWaveVb.Text = radBtnLL.Checked ? "Phase B-C:" : "Phase B:";
            lblWaveVc.Text = radBtnLL.Checked ? "Phase C-A:" : "Phase C:";
            lblDWaveVa.Text = position < _records.Length ? Readings.GetPhaseVoltageText(radBtnLL.Checked ? _records[position].Vab : _records[position].Va, grpWaveVoltages.Enabled, true) : "----";
            lblDWaveVb.Text = position < _records.Length ? Readings.GetPhaseVoltageText(radBtnLL.Checked ? _records[position].Vbc : _records[position].Vb, grpWaveVoltages.Enabled, true) : "----";
            lblDWaveVc.Text = position < _records.Length ? Readings.GetPhaseVoltageText(radBtnLL.Checked ? _records[position].Vca : _records[position].Vc, grpWaveVoltages.Enabled, true) : "----";
            lblDWaveIa.Text = position < _records.Length ? Readings.GetCurrentText(_records[position].Ia, _records[position].CT / 10u) : "----";
            lblDWaveIb.Text = position < _records.Length ? Readings.GetCurrentText(_records[position].Ib, _records[position].CT / 10u) : "----";
            lblDWaveIc.Text = position < _records.Length ? Readings.GetCurrentText(_records[position].Ic, _records[position].CT / 10u) : "----";
            // The neutral value appears only when it exceeds CT / 10 (integer division); otherwise
            // the label is empty. With CT 800 the threshold is 80, so 75 shows nothing.
            lblDWaveIn.Text = position < _records.Length ? (_records[position].In > _records[position].CT / 10 ? _records[position].In.ToString() : "") : "----";
            lblDPwrReal.Text = position < _records.Length ? Readings.GetPowerText(_records[position].KW, DISP_VOLTAGE_RANGE, _records[position].CT, grpWavePower.Enabled) : "----";
            lblDPwrApparent.Text = position < _records.Length ? Readings.GetPowerText(_records[position].KVA, DISP_VOLTAGE_RANGE, _records[position].CT, grpWavePower.Enabled) : "----";
            // The power factor text is derived from the two power texts set just above, so those
            // must be assigned first.
            lblDPwrFactor.Text = position < _records.Length ? Readings.GetPowerFactorText(lblDPwrReal.Text, lblDPwrApparent.Text, _records[position].PF, grpWavePower.Enabled) : "----";
        }
        /// <summary>
        /// Shows the slot record's date and time; out of range both labels are emptied.
        /// </summary>
        private void DisplayTrendsTime(long position)
        {
            DateTime time = position < _records.Length ? _records[position].Time.SecToDateTime() : DateTime.Now;

            lblDWaveDate.Text = position < _records.Length ? time.ToString("MMM dd, yyyy") : "";
            lblDWaveTime.Text = position < _records.Length ? time.ToString("H:mm:ss") : "";
        }
        /// <summary>
        /// Time per division is the selected Item2 * _period / 10 seconds. With Item2 900 and
        /// _period 10 that is 900 seconds, shown as "00:15:00 / division". With no period found the
        /// division shows zero.
        /// </summary>
        private void DisplayDivision()
        {
            TimeSpan time = new TimeSpan(0, 0, ZOOMS[(trckBarZoom.Maximum - trckBarZoom.Value)].Item2 * (_period != int.MaxValue ? _period : 0) / 10);
            lblDivision.Text = time.ToString() + " / division";
        }
        /// <summary>
        /// Moves the cursor lines of the given groups (series offsets 0, 3 or 7 index the cursors
        /// array) to the data cursor's column and shows the values of that column's last slot.
        /// Example with _rightPosition 10000, _width 749 and _zoom 2: the left slot is 8504, and
        /// cursor column 100 reads slot 8504 + 200 + 1 = 8705. A null or out-of-range slot hides
        /// all three lines and clears the labels.
        /// </summary>
        private void DisplayCursor(int[] panels)
        {
            Control[] cursors = new Control[] { cursorVolts, cursorVolts, cursorVolts, cursorCurrents, cursorCurrents, cursorCurrents, cursorCurrents, cursorPowers, cursorPowers, cursorPowers };
            var rightpos = Math.Max(0, _rightPosition - (_width - 1) * _zoom) + dataCursor.Value * _zoom + _zoom - 1;

            if (rightpos < _records.Length && _records[rightpos] != null && dataCursor.Value >= 0 && dataCursor.Value < _width)
            {
                foreach (var i in panels)
                {
                    Control cursor = cursors[i];
                    cursor.Location = new Point(dataCursor.Value + X0, cursor.Location.Y);
                    cursor.Visible = true;
                }
                DisplayTrendsValues(rightpos);
                DisplayTrendsTime(rightpos);
            }
            else
            {
                cursorCurrents.Visible = cursorPowers.Visible = cursorVolts.Visible = false;
                ClearValuesTime();
            }
        }
        private void ClearValuesTime()
        {
            DisplayTrendsValues(_records.Length);
            DisplayTrendsTime(_records.Length);
        }
        /// <summary>
        /// Paints one chart. idx is the first series (0, 3 or 7) and total the series count (3, 4
        /// or 3). It picks each group's value range: measured when autoscaling, otherwise fixed
        /// from the 480 V reference and the CT. It then draws labelled horizontal axes, a shaded
        /// band under a reference level and a time grid, followed by one vertical stroke per pixel
        /// column per series, spanning that column's values. rct may be a panel or a printed band.
        /// </summary>
        private void DrawTrends(int idx, int total, Rectangle rct, Graphics gr)
        {
            try
            {
                const int SCALE_X = 4;
                const int SCALE_Y = 4;
                // The plot area leaves X0 pixels on the left for labels, 2 on the right and Y0 at
                // the bottom for times; its width sets how many columns are drawn.
                Rectangle rc = new Rectangle(rct.X + X0, rct.Y, rct.Width - X0 - 2, rct.Height - Y0); // Move rectangle inside panel
                // The bottom edge of the plot; values are measured upward from it.
                int ypos_center = rc.Y + rc.Height;
                // First slot drawn. It depends on rc.Width, so a printed band of another width
                // shows a different span ending at the same _rightPosition.
                long pos = Math.Max(0, _rightPosition - (rc.Width - 1) * _zoom);
                var cursorpos = Math.Max(0, _rightPosition - (rc.Width - 1) * _zoom) + dataCursor.Value * _zoom + _zoom - 1;
                string[] axis = new string[] { "V", "V", "V", "A", "A", "A", "A", "KW/KVA", "KW/KVA", "%" };
                bool[] auto = new bool[] { chkBxAutoV.Checked, chkBxAutoV.Checked, chkBxAutoV.Checked, chkBxAutoC.Checked, chkBxAutoC.Checked, chkBxAutoC.Checked, chkBxAutoC.Checked, chkBxAutoP.Checked, chkBxAutoP.Checked, chkBxAutoP.Checked };

                SolidBrush brush = new SolidBrush(Color.Black);
                Pen line = new Pen(Color.Black, 1) { DashStyle = DashStyle.Solid };
                gr.SmoothingMode = SmoothingMode.AntiAlias;
                gr.FillRectangle(Brushes.White, rct);
                var font = new Font("Arial", 7f * FormMain.ZoomFactor, FontStyle.Regular);
                // CT of the record under the cursor, or else the lowest CT in the visible span
                // (0xFFFF if that span is all null); it scales the fixed current and power ranges.
                ushort CTLow = _records[cursorpos] != null ? _records[cursorpos].CT : GetCTLow(pos, _width * _zoom);
                // Fixed ranges start at 0. Voltage tops at 1.5 x 480 = 720 V line-to-line or 1.5 x
                // 480 / sqrt 3 = 415 V line-to-neutral, current at 1.5 x CTLow, KW/KVA at 1.5 x
                // CTLow x 480 x sqrt 3 / 1000, and PF at 200. With CTLow 800 that gives 1200 A and
                // 997 KW/KVA.
                Pair<int, int> vlh = (idx == OFFSET_VOLTAGES && chkBxAutoV.Checked) ? GetVoltLowHigh(pos, _width * _zoom) : new Pair<int, int>(0, (int)((radBtnLL.Checked ? 1.5 * DISP_VOLTAGE_RANGE : 1.5 * DISP_VOLTAGE_RANGE / Math.Sqrt(3))));
                Pair<int, int> clh = (idx == OFFSET_CURRENTS && chkBxAutoC.Checked) ? GetCurrentLowHigh(pos, _width * _zoom) : new Pair<int, int>(0, (int)(1.5 * CTLow));
                Pair<Pair<int, int>, Pair<int, int>> plh = (idx == OFFSET_POWERS && chkBxAutoP.Checked) ? GetPowerLowHigh(pos, _width * _zoom) : new Pair<Pair<int, int>, Pair<int, int>>(new Pair<int, int>(0, (int)(1.5 * CTLow * DISP_VOLTAGE_RANGE * Math.Sqrt(3) / 1000)), new Pair<int, int>(0, 200));
                // A measured range whose high is not above its low, as after a scan of only null
                // slots, gets the fixed upper bound instead.
                if (vlh.P2 <= vlh.P1) vlh.P2 = (int)(radBtnLL.Checked ? 1.5 * DISP_VOLTAGE_RANGE : 1.5 * DISP_VOLTAGE_RANGE / Math.Sqrt(3));
                if (clh.P2 <= clh.P1) clh.P2 = (int)(1.5 * CTLow);
                if (plh.P1.P2 <= plh.P1.P1) plh.P1.P2 = (int)(1.5 * CTLow * DISP_VOLTAGE_RANGE * Math.Sqrt(3) / 1000);
                int[] low = new int[] { vlh.P1, vlh.P1, vlh.P1, clh.P1, clh.P1, clh.P1, clh.P1, plh.P1.P1, plh.P1.P1, plh.P2.P1 };
                int[] high = new int[] { vlh.P2, vlh.P2, vlh.P2, clh.P2, clh.P2, clh.P2, clh.P2, plh.P1.P2, plh.P1.P2, plh.P2.P2 };
                // Reference levels per group: 48 V line-to-line or 27 V line-to-neutral, CTLow /
                // 10 A, and a tenth of CTLow x 480 x sqrt 3 / 1000 for power (66 for CTLow 800).
                // middleax repeats them per series.
                int[] middle = new int[] { (int)(DISP_VOLTAGE_RANGE / (radBtnLL.Checked ? 1 : Math.Sqrt(3)) / 10), CTLow / 10, (int)(CTLow * DISP_VOLTAGE_RANGE * Math.Sqrt(3) / 1000) / 10 };
                int[] middleax = new int[] { middle[OFFSET_VOLTAGES / NUMBER_VOLTAGES], middle[OFFSET_VOLTAGES / NUMBER_VOLTAGES], middle[OFFSET_VOLTAGES / NUMBER_VOLTAGES], middle[OFFSET_CURRENTS / NUMBER_CURRENTS], middle[OFFSET_CURRENTS / NUMBER_CURRENTS], middle[OFFSET_CURRENTS / NUMBER_CURRENTS], middle[OFFSET_CURRENTS / NUMBER_CURRENTS], middle[OFFSET_POWERS / NUMBER_POWERS] };
                // Pixel rows of those levels on this chart's scale. With currents 0 to 1200 A,
                // CTLow 800 and a 130-pixel plot, the 80 A level lies 130 x 80 / 1200 = 8 pixels
                // above the bottom.
                int[] middlepos = new int[] { ypos_center - (rc.Height * (middle[OFFSET_VOLTAGES / NUMBER_VOLTAGES] - low[idx]) / (high[idx] - low[idx])), ypos_center - (rc.Height * (middle[OFFSET_CURRENTS / NUMBER_CURRENTS] - low[idx]) / (high[idx] - low[idx])), ypos_center - (rc.Height * (middle[OFFSET_POWERS / NUMBER_POWERS] - low[idx]) / (high[idx] - low[idx])) };
                int[] middleposax = new int[] { middlepos[OFFSET_VOLTAGES / NUMBER_VOLTAGES], middlepos[OFFSET_VOLTAGES / NUMBER_VOLTAGES], middlepos[OFFSET_VOLTAGES / NUMBER_VOLTAGES], middlepos[OFFSET_CURRENTS / NUMBER_CURRENTS], middlepos[OFFSET_CURRENTS / NUMBER_CURRENTS], middlepos[OFFSET_CURRENTS / NUMBER_CURRENTS], middlepos[OFFSET_CURRENTS / NUMBER_CURRENTS], middlepos[OFFSET_POWERS / NUMBER_POWERS] };
                // Axis rows per group: the top, one third and two thirds down, the reference
                // level, and the bottom. axescalibr holds the matching values: high, high -
                // range/3, high - 2 range/3, reference, low.
                int[][] lines = new int[][] { new int[] { rc.Y, ypos_center - rc.Height * 2 / 3, ypos_center - rc.Height / 3, middleposax[OFFSET_VOLTAGES], ypos_center }, new int[] { rc.Y, rc.Y + rc.Height / 3, rc.Y + rc.Height * 2 / 3, middleposax[OFFSET_CURRENTS], ypos_center }, new int[] { rc.Y, rc.Y + rc.Height / 3, rc.Y + rc.Height * 2 / 3, middleposax[OFFSET_POWERS], ypos_center } };
                int[][] positions = new int[][] { lines[OFFSET_VOLTAGES / NUMBER_VOLTAGES], lines[OFFSET_VOLTAGES / NUMBER_VOLTAGES], lines[OFFSET_VOLTAGES / NUMBER_VOLTAGES], lines[OFFSET_CURRENTS / NUMBER_CURRENTS], lines[OFFSET_CURRENTS / NUMBER_CURRENTS], lines[OFFSET_CURRENTS / NUMBER_CURRENTS], lines[OFFSET_CURRENTS / NUMBER_CURRENTS], lines[OFFSET_POWERS / NUMBER_POWERS] };
                int[][] axescalibr = new int[][] { new int[] { high[idx], high[idx] - (high[idx] - low[idx]) / 3, high[idx] - (high[idx] - low[idx]) * 2 / 3, middleax[OFFSET_VOLTAGES], low[idx], -1 }, new int[] { high[idx], high[idx] - (high[idx] - low[idx]) / 3, high[idx] - (high[idx] - low[idx]) * 2 / 3, middleax[OFFSET_CURRENTS], low[idx], -1 }, new int[] { high[idx], high[idx] - (high[idx] - low[idx]) / 3, high[idx] - (high[idx] - low[idx]) * 2 / 3, middleax[OFFSET_POWERS], low[idx], -1 } };
                int[][] axes = new int[][] { axescalibr[OFFSET_VOLTAGES / NUMBER_VOLTAGES], axescalibr[OFFSET_VOLTAGES / NUMBER_VOLTAGES], axescalibr[OFFSET_VOLTAGES / NUMBER_VOLTAGES], axescalibr[OFFSET_CURRENTS / NUMBER_CURRENTS], axescalibr[OFFSET_CURRENTS / NUMBER_CURRENTS], axescalibr[OFFSET_CURRENTS / NUMBER_CURRENTS], axescalibr[OFFSET_CURRENTS / NUMBER_CURRENTS], axescalibr[OFFSET_POWERS / NUMBER_POWERS] };

                // Shades the band from the reference level down to the bottom when the reference
                // is above the range low.
                if (middleax[idx] > low[idx]) gr.FillRectangle(Brushes.LightGray, new Rectangle(rc.X, middleposax[idx], rc.Width, ypos_center - middleposax[idx]));
                // Rows below the plot, such as a reference under an autoscaled low, are skipped;
                // only the bottom line is solid.
                for (int i = 0; i < positions[idx].Length; i++) // Draw axes
                {
                    if (positions[idx][i] <= ypos_center)
                    {
                        line.DashStyle = i < positions[idx].Length - 1 ? DashStyle.Dash : DashStyle.Solid;
                        gr.DrawLine(line, rc.X, positions[idx][i], rc.X + rc.Width, positions[idx][i]);
                        // Values below the range low get no label.
                        if (axes[idx][i] >= low[idx])
                        {
                            const int shift = 4;
                            string s = axes[idx][i].ToString() + axis[idx];
                            SizeF size = gr.MeasureString(s, font);
                            // A label is drawn only if it clears the label above it. With the 80 A
                            // line at row 122, the bottom at 130 and an 11-pixel label, 122 + 11
                            // is not below 130, so the "0A" label is left out.
                            if (i == 0 || positions[idx][i - 1] > ypos_center || positions[idx][i - 1] + size.Height < positions[idx][i]) // Remove overlapping axis labels
                                gr.DrawString(s, font, brush, rc.X - size.Width - shift, positions[idx][i] - (i > 0 ? size.Height / 2 : 0));
                        }
                    }
                }
                // Only the power-factor series gets a mid line, at half height and labelled 100%.
                // Both PF ranges are symmetric about 100, so half height means 100 on either
                // scale.
                int[] mid = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, (rc.Height) / 2 }; // Optional lines in the middle of the range
                int[] middlevals = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, 100 };
                for (int j = 0; j < total; j++) // Draw mid axes
                    if (mid[idx + j] >= 0)
                    {
                        line.DashStyle = DashStyle.Dash;
                        line.Color = DisplayConv.COLORS[(idx + j) % DisplayConv.COLORS.Length];
                        gr.DrawLine(line, rc.X, rc.Y + mid[idx + j], rc.X + rc.Width, rc.Y + mid[idx + j]);
                        brush.Color = DisplayConv.COLORS[(idx + j) % DisplayConv.COLORS.Length];
                        string s = middlevals[idx + j].ToString() + axis[idx + j];
                        SizeF size = gr.MeasureString(s, font);
                        gr.DrawString(s, font, brush, rc.X - size.Width - SCALE_X, rc.Y + mid[idx + j] - size.Height / 2);
                    }
                // Column i gets a dashed grid line when i x _period x _zoom is a multiple of Item2
                // x _period / 10. Since Item2 = 900 x Item1 and _zoom = Item1, that is every 90th
                // column; every 360th column gets a longer line labelled with its last slot's
                // date.
                long secondsPerColumn = _period * _zoom;
                brush.Color = line.Color = Color.Black;
                line.DashStyle = DashStyle.Dash;
                for (int i = 0; i < rc.Width; i++)
                {
                    long p = pos + i * _zoom;
                    // No grid line is drawn in a column whose last slot is null, so time gaps
                    // carry no grid.
                    if (_records[p + _zoom - 1] != null && i * secondsPerColumn % (ZOOMS[(trckBarZoom.Maximum - trckBarZoom.Value)].Item2 * _period / 10) == 0)
                    {
                        bool longline = i * secondsPerColumn % (ZOOMS[(trckBarZoom.Maximum - trckBarZoom.Value)].Item2 * _period / 10 * 4) == 0;
                        gr.DrawLine(line, rc.X + i, rc.Y, rc.X + i, rc.Y + rc.Height + (longline ? SCALE_Y : 0));
                        if (longline)
                        {
                            var time = _records[p + _zoom - 1].Time.SecToDateTime();
                            string s = time.ToString("MMM dd, yyyy H:mm:ss");
                            var size = gr.MeasureString(s, font);
                            // The date label is centred on its line but kept at x 1 or more.
                            gr.DrawString(s, font, brush, (((rc.X + i - size.Width / 2) > 0) ? (rc.X + i - size.Width / 2) : 1), rc.Y + rc.Height + 6);
                        }
                    }
                }

                string[] captions = new string[] { "Va", "Vb", "Vc", "Ia", "Ib", "Ic", "In", "KW", "KVA", "PF" };
                // Per-series (min, max) of the previous column. It starts at (int.MinValue,
                // int.MaxValue) so that GetMinMax ignores it for the first column.
                Pair<int, int>[] minmax = Array.ConvertAll(new Pair<int, int>[captions.Length], v => new Pair<int, int>(int.MinValue, int.MaxValue));
                line.DashStyle = DashStyle.Solid;
                for (int i = 0; i < total; i++) // Draw data
                {
                    // Reciprocal of the series range, so a value v maps to v x deltaymm x
                    // rc.Height pixels above the bottom.
                    float deltaymm = 1 / (float)(high[idx + i] - low[idx + i]);
                    line.Color = DisplayConv.COLORS[(idx + i) % DisplayConv.COLORS.Length];
                    for (int j = 0; j < rc.Width; j++)
                    {
                        long p = pos + j * _zoom;
                        // A column is drawn only when its first slot holds a timestamped record; a
                        // null slot later in the same column leaves 0 as that slot's value.
                        if (_records[p] != null && _records[p].Time > 0) // Else no valid data
                        {
                            int[][] trends = new int[captions.Length][];
                            for (int k = idx; k < idx + total; k++)
                            {
                                trends[k] = new int[_zoom];
                                for (int l = 0; l < _zoom; l++)
                                {
                                    if (_records[p + l] != null)
                                    {
                                        // The ten series values in the fixed order Va/Vab, Vb/Vbc,
                                        // Vc/Vca, Ia, Ib, Ic, In, KW, KVA, PF, so index k matches
                                        // the series index.
                                        int[] measures = new int[] { radBtnLL.Checked ? _records[p + l].Vab : _records[p + l].Va, radBtnLL.Checked ? _records[p + l].Vbc : _records[p + l].Vb, radBtnLL.Checked ? _records[p + l].Vca : _records[p + l].Vc, _records[p + l].Ia, _records[p + l].Ib, _records[p + l].Ic, _records[p + l].In, _records[p + l].KW, _records[p + l].KVA, _records[p + l].PF };
                                        trends[k][l] = measures[k];
                                    }
                                }
                            }
                            Pair<int, int> th = GetMinMax(minmax[idx + i], trends[idx + i]);
                            // Autoscaled values are measured from the range low, fixed ones from
                            // 0. The row is then held above the shaded band, so readings below the
                            // reference level are pinned just over it. Example: 600 A on a 0 to
                            // 1200 A scale over 130 rows lands at row 65.
                            int ypos_min = Math.Min((int)(rc.Y + rc.Height - (auto[idx + i] ? th.P1 - low[idx + i] : th.P1) * deltaymm * rc.Height), middleposax[idx] - 1);
                            int ypos_max = Math.Min((int)(rc.Y + rc.Height - (auto[idx + i] ? th.P2 - low[idx + i] : th.P2) * deltaymm * rc.Height), middleposax[idx] - 1);
                            // A column is skipped if either end rises above the top, or if both
                            // ends are pinned to the band.
                            if (ypos_min >= rc.Y && ypos_max >= rc.Y && (ypos_min != middleposax[idx] - 1 || ypos_max != middleposax[idx] - 1)) // Clip to range
                                gr.DrawLine(line, rc.X + j, ypos_min, rc.X + j + (ypos_min == ypos_max ? 1 : 0), ypos_max);
                            minmax[idx + i] = th;
                        }
                    }
                }
                // Refreshes this group's cursor line and the value labels after painting.
                DisplayCursor(new int[] { idx });
                font.Dispose();
                line.Dispose();
                brush.Dispose();
            }
            catch (Exception ex)
            {
                _logWriter.log("Trends draw error: " + ex.Message + Logs.GetCallStack(ex));
            }
        }
        /// <summary>
        /// Scans size slots from pos for the line-to-line or line-to-neutral range. A record counts
        /// toward the high only when none of its three voltages is 0xFFFF, and toward the low only
        /// when none is 0. With no qualifying record it returns (0xFFFF, 0), whose high DrawTrends
        /// then replaces with the fixed top.
        /// </summary>
        private Pair<int, int> GetVoltLowHigh(long pos, int size)
        {
            int low = 0xFFFF, high = 0;

            for (long i = pos; i < pos + size; i++)
            {
                TrendRecord record = _records[i];
                if (record != null)
                {
                    if (radBtnLL.Checked)
                    {
                        if (record.Vab != 0xFFFF && record.Vbc != 0xFFFF && record.Vca != 0xFFFF)
                        {
                            if (record.Vab > high) high = record.Vab;
                            if (record.Vbc > high) high = record.Vbc;
                            if (record.Vca > high) high = record.Vca;
                        }
                        if (record.Vab != 0 && record.Vbc != 0 && record.Vca != 0)
                        {
                            if (record.Vab < low) low = record.Vab;
                            if (record.Vbc < low) low = record.Vbc;
                            if (record.Vca < low) low = record.Vca;
                        }
                    }
                    else
                    {
                        if (record.Va != 0xFFFF && record.Vb != 0xFFFF && record.Vc != 0xFFFF)
                        {
                            if (record.Va > high) high = record.Va;
                            if (record.Vb > high) high = record.Vb;
                            if (record.Vc > high) high = record.Vc;
                        }
                        if (record.Va != 0 && record.Vb != 0 && record.Vc != 0)
                        {
                            if (record.Va < low) low = record.Va;
                            if (record.Vb < low) low = record.Vb;
                            if (record.Vc < low) low = record.Vc;
                        }
                    }
                }
            }
            return new Pair<int, int>(low, high);
        }
        /// <summary>
        /// Range of the three phase currents over the span, with no values excluded; the neutral
        /// current is not part of it. An all-null span gives (0xFFFF, 0).
        /// </summary>
        private Pair<int, int> GetCurrentLowHigh(long pos, int size)
        {
            int low = 0xFFFF, high = 0;

            for (long i = pos; i < pos + size; i++)
            {
                TrendRecord record = _records[i];
                if (record != null)
                {
                    if (record.Ia > high) high = record.Ia;
                    if (record.Ib > high) high = record.Ib;
                    if (record.Ic > high) high = record.Ic;
                    if (record.Ia < low) low = record.Ia;
                    if (record.Ib < low) low = record.Ib;
                    if (record.Ic < low) low = record.Ic;
                }
            }
            return new Pair<int, int>(low, high);
        }
        /// <summary>
        /// Returns the KW/KVA range and a power-factor range symmetric about 100. The PF low is the
        /// smallest PF seen, but at most 50, and the high is 200 minus it. Example: a lowest PF of
        /// 85 gives 50 to 150, and a lowest of 30 gives 30 to 170.
        /// </summary>
        private Pair<Pair<int, int>, Pair<int, int>> GetPowerLowHigh(long pos, int size)
        {
            int low = int.MaxValue, pfLow = 0xFFFF, high = 0, pfHigh = 0;

            for (long i = pos; i < pos + size; i++)
            {
                TrendRecord record = _records[i];
                if (record != null)
                {
                    if (record.KVA > high) high = record.KVA;
                    if (record.KW > high) high = record.KW;
                    if (record.KVA < low) low = record.KVA;
                    if (record.KW < low) low = record.KW;
                    pfHigh = record.PF > pfHigh ? record.PF : pfHigh;
                    pfLow = record.PF < pfLow ? record.PF : pfLow;
                }
            }
            if (pfLow > 50)
                pfLow = 50;
            pfHigh = 100 + (100 - pfLow);
            return new Pair<Pair<int, int>, Pair<int, int>>(new Pair<int, int>(low, high), new Pair<int, int>(pfLow, pfHigh));
        }
        /// <summary>
        /// Lowest CT over the span, or 0xFFFF when every slot is null.
        /// </summary>
        private ushort GetCTLow(long pos, int size)
        {
            ushort low = 0xFFFF;

            for (long i = pos; i < pos + size; i++)
            {
                TrendRecord record = _records[i];
                if (record != null)
                    low = record.CT < low ? record.CT : low;
            }
            return low;
        }
        #endregion Waveform
#region Configuration of Position
        /// <summary>
        /// Cursor steps are pixel columns 0 to _width - 1, starting at the right edge. The cursor
        /// control is aligned with the plot's left edge, X0 pixels into the voltage panel, and the
        /// cursor lines get the plot height.
        /// </summary>
        private void ConfigureCursor()
        {
            dataCursor.Maximum = _width - 1;
            dataCursor.Minimum = 0;
            dataCursor.Value = dataCursor.Maximum;
            dataCursor.Position(this, PointToClient(grpWaveVoltages.PointToScreen(pnlVoltages.Location)).X + X0, pnlVoltages.Width - X0);
            cursorVolts.Height = pnlVoltages.Height - Y0;
            cursorCurrents.Height = pnlCurrents.Height - Y0;
            cursorPowers.Height = pnlPower.Height - Y0;
        }

        /// <summary>
        /// The scroll value is the right slot plus _zoom, with ranges in slots at the current zoom.
        /// Example with _total 5000, _width 749 and zoom 1: Maximum is 5748, Minimum and
        /// LargeChange 749. The highest reachable value, 5748 - 748 = 5000, puts slot 4999 at the
        /// right edge, and the lowest, 749, puts slot 0 at the left.
        /// </summary>
        private void ConfigureScrolling()
        {
            scrlBarScroll.Maximum = (int)(_total - 1) + _width * ZOOMS[(trckBarZoom.Maximum - trckBarZoom.Value)].Item1;
            scrlBarScroll.Minimum = _width * ZOOMS[(trckBarZoom.Maximum - trckBarZoom.Value)].Item1;
            scrlBarScroll.LargeChange = _width * ZOOMS[(trckBarZoom.Maximum - trckBarZoom.Value)].Item1;
        }

        /// <summary>
        /// Limits zoom to steps whose Item2 is below _total: the last such entry's index minus 1
        /// becomes the track bar Maximum, floored at 0. Example: _total 100000 makes 86400 (index
        /// 7) the last, so Maximum is 6 and the coarsest zoom is 64 slots per column. Setting Value
        /// to Maximum selects the finest zoom.
        /// </summary>
        private void ConfigureZooming()
        {
            Tuple<int, int> max = Array.FindLast(ZOOMS, z => _total > z.Item2);
            trckBarZoom.Maximum = Math.Max(max != null ? Array.IndexOf(ZOOMS, max) - 1 : 0, 0);
            trckBarZoom.Minimum = 0;
            trckBarZoom.TickFrequency = 1;
            trckBarZoom.SmallChange = trckBarZoom.LargeChange = 1;
            trckBarZoom.Value = trckBarZoom.Maximum;
            DisplayDivision();
        }
        /// <summary>
        /// Resets the view after a load: the right edge goes to the newest slot, the cursor to the
        /// right, and scroll, zoom and event tooltips are configured. The voltage and power groups
        /// are then enabled only when the newest slot is null or its Status has STS_VDM_ATTACHED.
        /// It reads slot _total - 1 of _records, so _total must point inside the buffer.
        /// </summary>
        private void ConfigureDisplay()
        {
            _rightPosition = _total - 1;
            ConfigureCursor();
            ConfigureScrolling();
            ConfigureZooming();
            ConfigureEvents();
            // Moves the scroll bar to its highest reachable value; when this changes the value,
            // the ValueChanged handler recomputes _rightPosition from it.
            scrlBarScroll.Value = scrlBarScroll.Maximum - (scrlBarScroll.LargeChange - 1);
            dataCursor.Value = dataCursor.Maximum;
            (grpWavePower.Enabled, grpWaveVoltages.Enabled) = (_records[_rightPosition] == null || (_records[_rightPosition].Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0, _records[_rightPosition] == null || (_records[_rightPosition].Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0);
            // Runs only while neither voltage view has been chosen. Line-to-line is picked if at
            // least two of the newest record's line-to-line voltages are nonzero, and offered at
            // all only if one is.
            if (grpWaveVoltages.Enabled && !radBtnLN.Checked && !radBtnLL.Checked)
            {
                bool[] v = new bool[3];
                v[0] = (_records[_rightPosition]?.Vab ?? 0) > 0;
                v[1] = (_records[_rightPosition]?.Vbc ?? 0) > 0;
                v[2] = (_records[_rightPosition]?.Vca ?? 0) > 0;
                radBtnLL.Checked = (v.Count(l => l) >= 2);
                radBtnLL.Enabled = (v.Count(l => l) > 0);
            }
        }
        private void ConfigureAutoscaling()
        {
            var pos = Math.Max(0, _rightPosition - (_width - 1) * _zoom);
            TrendRecord[] recs = new TrendRecord[_width * _zoom];
            Array.Copy(_records, pos, recs, 0, _width * _zoom);
            int vmin = Math.Min(Math.Min(recs.Min(tr => radBtnLL.Checked ? tr?.Vab : tr?.Va).Value, recs.Min(tr => radBtnLL.Checked ? tr?.Vbc : tr?.Vb).Value), recs.Min(tr => radBtnLL.Checked ? tr?.Vca : tr?.Vc).Value);
            int vmax = Math.Max(Math.Max(recs.Max(tr => radBtnLL.Checked ? tr?.Vab : tr?.Va).Value, recs.Max(tr => radBtnLL.Checked ? tr?.Vbc : tr?.Vb).Value), recs.Max(tr => radBtnLL.Checked ? tr?.Vca : tr?.Vc).Value);
            int imin = Math.Min(Math.Min(recs.Min(tr => tr?.Ia).Value, recs.Min(tr => tr?.Ib).Value), recs.Min(tr => tr?.Ic).Value);
            int imax = Math.Max(Math.Max(recs.Max(tr => tr?.Ia).Value, recs.Max(tr => tr?.Ib).Value), recs.Max(tr => tr?.Ic).Value);
            int pmin = Math.Min(recs.Min(tr => tr?.KW).Value, recs.Min(tr => tr?.KVA).Value);
            int pmax = Math.Max(recs.Max(tr => tr?.KW).Value, recs.Max(tr => tr?.KVA).Value);
            chkBxAutoV.Enabled = vmin < vmax;
            chkBxAutoC.Enabled = imin < imax;
            chkBxAutoP.Enabled = pmin < pmax;
        }
        #endregion Configuration of Position
#region Status and Alarms
        /// <summary>
        /// Rebuilds the events strip with one marker per change column from GetEventsChanges, each
        /// with a tooltip from GetEventsText. Errors are logged only.
        /// </summary>
        private void DisplayEvents()
        {
            try
            {
                var events = GetEventsChanges();
                // The old markers and their tooltips are released, not only taken off the panel.
                _marker.RemoveAll();
                foreach (Control old in pnlEvents.Controls.Cast<Control>().ToArray())
                    old.Dispose();
                pnlEvents.Controls.Clear();
                for (int i = 0; i < events.Length; i++)
                {
                    // Markers are btnEvents.Width - 2 pixels wide and centred on their column:
                    // with the 8-pixel button, a change at column 100 gives a 6-pixel marker at x
                    // 97.
                    EventMarker label = new EventMarker
                    {
                        Size = new Size(btnEvents.Width - 2, btnEvents.Height),
                        Location = new Point(events[i] - (btnEvents.Width - 2) / 2, 0),
                        ForeColor = EventMarker.COLOR_INACTIVE
                    };
                    _marker.SetToolTip(label, GetEventsText(events[i]));
                    pnlEvents.Controls.Add(label);
                    label.BringToFront();
                }
            }
            catch (Exception ex)
            {
                _logWriter.log("Display events error: " + ex.Message + Logs.GetCallStack(ex));
            }
        }
        /// <summary>
        /// Lists the columns in the current view where the alarm word or the masked status changes.
        /// Each record's RelAlarms and Status &amp; StatusMask are compared with the last change
        /// seen, and a column can be listed more than once.
        /// </summary>
        private int[] GetEventsChanges()
        {
            List<int> events = new List<int>();
            var pos = Math.Max(0, _rightPosition - (_width - 1) * _zoom);
            // Find a previous non-null record to initialize previous values if the first records are null
            long prev = pos;
            // The baseline comes from the nearest non-null slot at or before the left edge, so a
            // state already in effect there is not reported; if there is none, the baseline is all
            // zero.
            TrendRecord rec = _records[prev];
            while (prev >= 0 && rec == null)
                rec = _records[prev--];
            uint alarms = rec != null ? rec.RelAlarms : 0;
            uint statuss = rec != null ? rec.Status : 0;
            uint mask = rec != null ? rec.StatusMask : 0;
            for (int i = 0; i < _width; i++)
            {
                var p = pos + i * _zoom;
                for (int j = 0; j < _zoom && p + j < _records.Length; j++)
                    if (_records[p + j] != null)
                    {
                        // Status is compared under each record's own mask, so a change of mask
                        // alone can also count as a change.
                        if (alarms != _records[p + j].RelAlarms || (statuss & mask) != (_records[p + j].Status & _records[p + j].StatusMask))
                        {
                            events.Add(i);
                            alarms = _records[p + j].RelAlarms;
                            statuss = _records[p + j].Status;
                            mask = _records[p + j].StatusMask;
                        }
                    }
            }
            return events.ToArray();
        }
        /// <summary>
        /// Builds the tooltip text for a column. It holds the time of the column's last non-null
        /// record, then, for each record whose masked status or alarm word differs from the one
        /// before it, the status names chosen by each entry's display type and the names of all set
        /// alarm bits. It returns an empty string when nothing was listed.
        /// </summary>
        private string GetEventsText(int pos)
        {
            string text = string.Empty, time = string.Empty;
            // Starting values of all ones make the column's first record compare as changed,
            // unless its own words are all ones as well, so its full state is listed.
            uint prevalarms = uint.MaxValue, prevstatuss = uint.MaxValue, prevmask = uint.MaxValue;
            long p = Math.Max(0, _rightPosition - (_width - 1) * _zoom) + pos * _zoom;
            for (int i = 0; i < _zoom; i++)
                if (p + i < _records.Length && _records[p + i] != null)
                {
                    if ((prevstatuss & prevmask) != (_records[p + i].Status & _records[p + i].StatusMask))
                    {
                        uint prev = uint.MaxValue;
                        for (int j = 0; j < StatusAlarm.Status.Length; j++)
                        {
                            uint bit = (uint)1 << j;
                            // Only bits set in the record's StatusMask are reported.
                            if ((_records[p + i].StatusMask & bit & prev) != 0)
                            {
                                // SET_DISPLAY entries are named (Item1) only while set,
                                // CLR_DISPLAY entries (Item2) only while clear, and BOTH_DISPLAY
                                // entries by Item1 or Item2 according to the bit.
                                if (((_records[p + i].Status & bit) != 0) && StatusAlarm.Status[j].Item3 == StatusAlarm.DISPLAY_TYPE.SET_DISPLAY)
                                    text += StatusAlarm.Status[j].Item1 + "\r\n";
                                if (((_records[p + i].Status & bit) == 0) && StatusAlarm.Status[j].Item3 == StatusAlarm.DISPLAY_TYPE.CLR_DISPLAY)
                                    text += StatusAlarm.Status[j].Item2 + "\r\n";
                                if (StatusAlarm.Status[j].Item3 == StatusAlarm.DISPLAY_TYPE.BOTH_DISPLAY)
                                    text += (((_records[p + i].Status & bit) != 0) ? StatusAlarm.Status[j].Item1 : StatusAlarm.Status[j].Item2) + "\r\n";
                            }
                        }
                    }
                    if (prevalarms != _records[p + i].RelAlarms)
                    {
                        uint prev = uint.MaxValue;
                        for (int j = 0; j < StatusAlarm.Alarms.Length; j++)
                            if ((_records[p + i].RelAlarms & (1 << j)) != 0 && (prev & (1 << j)) != 0)
                                text += StatusAlarm.Alarms[j] + "\r\n";
                    }
                    prevalarms = _records[p + i].RelAlarms;
                    prevstatuss = _records[p + i].Status;
                    prevmask = _records[p + i].StatusMask;
                    var date = _records[p + i].Time.SecToDateTime();
                    time = date.ToString("MMM dd, yyyy H:mm:ss") + "\r\n";
                }
            return text != string.Empty ? time + text : text;
        }
        #endregion Status and Alarms
        /// <summary>
        /// Sets tooltip titles and delays and aligns the events strip with the plot area of the
        /// voltage panel.
        /// </summary>
        private void ConfigureEvents()
        {
            _marker.ToolTipTitle = "Status and / or Alarms changed";
            _marker.InitialDelay = 10;
            _marker.ReshowDelay = 10;
            _marker.AutoPopDelay = 32000;
            _events.ToolTipTitle = "Status & Alarms";
            _events.InitialDelay = 10;
            _events.ReshowDelay = 10;
            _events.AutoPopDelay = 32000;
            pnlEvents.Location = new Point(PointToClient(grpWaveVoltages.PointToScreen(pnlVoltages.Location)).X + X0, pnlEvents.Location.Y);
            pnlEvents.Size = new Size(pnlVoltages.Width - X0, pnlEvents.Size.Height);
            pnlEvents.MouseHover += pnlEvents_MouseHover;
        }
        /// <summary>
        /// Returns the vertical extent of a column's stroke, joined to the previous column. The low
        /// is the smaller of this column's minimum and the previous maximum; the high is the larger
        /// of this column's maximum and the previous minimum. Example: previous (100, 110) and
        /// values 120 to 125 give (110, 125), so the trace rises from where the last stroke ended.
        /// </summary>
        private Pair<int, int> GetMinMax(Pair<int, int> minmax, int[] values)
        {
            int min = int.MaxValue, max = int.MinValue;
            foreach (var val in values)
            {
                min = val < min ? val : min;
                max = val > max ? val : max;
            }
            return new Pair<int, int>(Math.Min(minmax.P2, min), Math.Max(minmax.P1, max));
        }
        #endregion Display
        #region Print
        /// <summary>
        /// Prints one page in three bands: voltages (only when volts is set), currents, then the
        /// neutral value with power (only when the power group is enabled). top holds the
        /// running vertical position, and PrintHeader moves it down.
        /// </summary>
        public void PrintTrendsPage(PrintPageEventArgs e, ushort page, bool volts, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            Font font = new Font("Arial", 8f, FontStyle.Regular);
            Pen line = new Pen(Color.Black, 1f);
            SolidBrush brush = new SolidBrush(Color.Black);
            Graphics gr = e.Graphics;
            float left = e.MarginBounds.X;
            float top = e.MarginBounds.Y;
            float lineHeight = font.GetHeight(gr) * 1.25f;
            int labelOffset = 40;

            // PrintHeader advances left and top past the header; two blank lines follow it.
            Printer.PrintHeader(e, font, "Trends Report", "", brkName, snTU, snLD, revTU, revLD, ref left, ref top); top = top + lineHeight * 2; // Blank line after header

            // The width of a sample label with its value sets the strip reserved for labels on the
            // left of every band.
            string templ = "Phase A-B:  20000A";
            SizeF sizel = gr.MeasureString(templ, font);
            templ = "Phase A-B:";
            SizeF templsize = gr.MeasureString(templ, font);
            const int div = 3;
            int bandWidth = e.MarginBounds.Width;
            // Each of the three bands gets a third of the height left under the header, less one
            // line.
            int bandHeight = (int)((e.MarginBounds.Height - (top - e.MarginBounds.Y) - lineHeight) / div);
            var trend = new Rectangle(e.MarginBounds.X, (int)top, bandWidth, bandHeight - 4);
            // The plot area sits right of the label strip, inset by one pixel inside the band
            // frame.
            var area = trend; area.X += (int)sizel.Width; area.Width -= (int)(sizel.Width + 2); area.Height -= 2; area.Offset(1, 1);

            gr.DrawRectangle(line, trend);
            gr.DrawString(grpWaveVoltages.Text, font, Brushes.Black, trend.X + 10, trend.Y);
            gr.DrawRectangle(line, area);
            // Printed values are the on-screen label texts, so they show the values at the current
            // cursor position.
            Printer.PrintColorLine(e, font, brush, lblWaveVa.ForeColor, lblWaveVa.Text, trend.X + 10, lblDWaveVa.Text, trend.X + 10 + templsize.Width, trend.Y + (trend.Height - labelOffset) / div);
            Printer.PrintColorLine(e, font, brush, lblWaveVb.ForeColor, lblWaveVb.Text, trend.X + 10, lblDWaveVb.Text, trend.X + 10 + templsize.Width, trend.Y + (trend.Height - labelOffset) / 2);
            Printer.PrintColorLine(e, font, brush, lblWaveVc.ForeColor, lblWaveVc.Text, trend.X + 10, lblDWaveVc.Text, trend.X + 10 + templsize.Width, trend.Y + (trend.Height - labelOffset) * 2 / div);
            // Voltages are plotted only on request; the frame and labels print either way.
            if (volts) DrawTrends(OFFSET_VOLTAGES, NUMBER_VOLTAGES, area, e.Graphics);
            trend.Y += bandHeight; area.Y += bandHeight;

            gr.DrawRectangle(line, trend);
            gr.DrawRectangle(line, area);
            Printer.PrintColorLine(e, font, brush, lblWaveIa.ForeColor, lblWaveIa.Text, trend.X + 10, lblDWaveIa.Text, trend.X + 10 + templsize.Width, trend.Y + (trend.Height - labelOffset) / 3);
            Printer.PrintColorLine(e, font, brush, lblWaveIb.ForeColor, lblWaveIb.Text, trend.X + 10, lblDWaveIb.Text, trend.X + 10 + templsize.Width, trend.Y + (trend.Height - labelOffset) / 2);
            Printer.PrintColorLine(e, font, brush, lblWaveIc.ForeColor, lblWaveIc.Text, trend.X + 10, lblDWaveIc.Text, trend.X + 10 + templsize.Width, trend.Y + (trend.Height - labelOffset) * 2 / 3);
            DrawTrends(OFFSET_CURRENTS, NUMBER_CURRENTS + NUMBER_NEUTRALS, area, e.Graphics);
            trend.Y += bandHeight; area.Y += bandHeight;

            gr.DrawRectangle(line, trend);
            gr.DrawRectangle(line, area);
            Printer.PrintColorLine(e, font, brush, lblWaveIn.ForeColor, "", trend.X + 10, lblDWaveIn.Text, trend.X + 10 + templsize.Width, trend.Y + (trend.Height - labelOffset) / 2);
            if (grpWavePower.Enabled)
                DrawTrends(OFFSET_POWERS, NUMBER_POWERS, area, e.Graphics);

            Printer.PrintFooter(e, font, page, 1);
            font.Dispose();
            line.Dispose();
            brush.Dispose();
        }
        #endregion Print

        #region Initialization/shared functions
        /// <summary>
        /// Gives each name label and its value label the same color from DisplayConv.COLORS.
        /// </summary>
        public void SetColors()
        {
            lblWaveVa.ForeColor = lblDWaveVa.ForeColor = DisplayConv.COLORS[0];
            lblWaveVb.ForeColor = lblDWaveVb.ForeColor = DisplayConv.COLORS[1];
            lblWaveVc.ForeColor = lblDWaveVc.ForeColor = DisplayConv.COLORS[2];
            lblWaveIa.ForeColor = lblDWaveIa.ForeColor = DisplayConv.COLORS[3];
            lblWaveIb.ForeColor = lblDWaveIb.ForeColor = DisplayConv.COLORS[4];
            lblWaveIc.ForeColor = lblDWaveIc.ForeColor = DisplayConv.COLORS[5];
            lblWaveIn.ForeColor = lblDWaveIn.ForeColor = DisplayConv.COLORS[6];
            lblPwrReal.ForeColor = lblDPwrReal.ForeColor = DisplayConv.COLORS[7];
            lblPwrApparent.ForeColor = lblDPwrApparent.ForeColor = DisplayConv.COLORS[0];
            lblPwrFactor.ForeColor = lblDPwrFactor.ForeColor = DisplayConv.COLORS[1];
        }
        /// <summary>
        /// Draws a 2-pixel minus bar across the middle of a bitmap the size of the button and, for
        /// '+', a vertical bar as well; the caller keeps the returned image.
        /// </summary>
        static Image PlusMinusButton(Size size, char plusminus)
        {
            const int WIDTH = 2;
            Image image = new Bitmap(size.Width, size.Height);
            using (Graphics gr = Graphics.FromImage(image))
            {
                gr.Clear(SystemColors.Control);
                using (Pen pen = new Pen(Color.Black, WIDTH))
                {
                    gr.DrawLine(pen, WIDTH, image.Height / 2, image.Width - WIDTH, image.Height / 2); // Minus
                    if (plusminus == '+') gr.DrawLine(pen, image.Width / 2, WIDTH, image.Width / 2, image.Height - WIDTH);
                    gr.Save();
                }
            }
            return image;
        }
        #endregion Initialization

        #region Event Handlers
        #region Paint
        /// <summary>
        /// The chart is drawn only when data is loaded and the group is enabled; otherwise the
        /// panel is shown as disabled.
        /// </summary>
        private void pnlVoltages_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rec = new Rectangle(new Point(0, 0), pnlVoltages.Size);
            if (grpWaveVoltages.Enabled && _total > 0)
                DrawTrends(OFFSET_VOLTAGES, NUMBER_VOLTAGES, rec, e.Graphics);
            else
                Waveforms.ShowDisabledPanel(e.Graphics, rec, grpWaveVoltages.BackColor);
        }
        private void pnlCurrents_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rec = new Rectangle(new Point(0, 0), pnlCurrents.Size);

            // Currents have no enable check and draw whenever data is loaded.
            if (_total > 0)
                DrawTrends(OFFSET_CURRENTS, NUMBER_CURRENTS + NUMBER_NEUTRALS, rec, e.Graphics);
            else
                Waveforms.ShowDisabledPanel(e.Graphics, rec, grpWaveCurrents.BackColor);
        }
        private void pnlPower_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rec = new Rectangle(new Point(0, 0), pnlPower.Size);

            if (grpWavePower.Enabled && _total > 0)
                DrawTrends(OFFSET_POWERS, NUMBER_POWERS, rec, e.Graphics);
            else
                Waveforms.ShowDisabledPanel(e.Graphics, rec, grpWavePower.BackColor);
        }
        #endregion Paint
        #region Check/Uncheck controls
        /// <summary>
        /// A repaint is enough, because DrawTrends reads the check boxes each time it draws.
        /// </summary>
        private void chkBxAutoV_CheckedChanged(object sender, EventArgs e)
        {
            pnlVoltages.Invalidate();
        }

        private void chkBxAutoC_CheckedChanged(object sender, EventArgs e)
        {
            pnlCurrents.Invalidate();
        }

        private void chkBxAutoP_CheckedChanged(object sender, EventArgs e)
        {
            pnlPower.Invalidate();
        }
        #endregion Check/Uncheck controls
        #region Reload
        /// <summary>
        /// Asks the host to read the trend data again by raising a CMD_TYPE_READ_MSG command.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (Command != null)
                    Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_READ_MSG, null, null));
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        #endregion
        #region Scrolling
        private void scrlBarScroll_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                Thread.Sleep(100);
                // The scroll value is the right-edge slot plus _zoom, as set up by
                // ConfigureScrolling.
                _rightPosition = scrlBarScroll.Value - _zoom;
                DisplayTrends();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        #endregion Scrolling
        #region Zooming
        /// <summary>
        /// Changes the zoom while keeping the slot under the data cursor in view. If that slot
        /// would fall left of the view, the view moves so the slot sits under the middle cursor
        /// column. Example with _width 749, going from zoom 2 to 1 at scroll value 10000 with the
        /// cursor at 0: cursor slot 8503 would be column -748, so the cursor goes to 374, the left
        /// slot to 8129, the right to 8877 and the scroll value to 8878.
        /// </summary>
        private void trckBarZoom_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                Thread.Sleep(100);
                // The cursor's slot is taken under the old zoom, before _zoom changes.
                var leftpos = Math.Max(0, _rightPosition - (_width - 1) * _zoom);
                var cursorpos = leftpos + dataCursor.Value * _zoom + _zoom - 1;
                _zoom = ZOOMS[(trckBarZoom.Maximum - trckBarZoom.Value)].Item1;
                // The scroll ranges depend on the new zoom, so they are rebuilt before the right
                // edge is read back from the scroll value.
                ConfigureScrolling();
                _rightPosition = scrlBarScroll.Value - _zoom;
                leftpos = Math.Max(0, _rightPosition - (_width - 1) * _zoom);
                int dataposition = (int)((cursorpos - leftpos - (_zoom - 1)) / _zoom);
                if (dataposition < dataCursor.Minimum)
                {
                    dataposition = dataCursor.Minimum + (dataCursor.Maximum - dataCursor.Minimum) / 2;
                    leftpos = Math.Max(0, cursorpos - dataposition * _zoom - (_zoom - 1));
                    _rightPosition = leftpos + (_width - 1) * _zoom;
                    scrlBarScroll.Value = (int)(_rightPosition + _zoom);
                    dataposition = (int)((cursorpos - leftpos - (_zoom - 1)) / _zoom);
                }
                // A slot to the right of the view is clamped to the last column.
                dataCursor.Value = Math.Min(dataposition, dataCursor.Maximum);
                DisplayTrends();
                // Plus zooms in, toward Item1 = 1, and is disabled at the track bar Maximum; minus
                // is disabled at 0.
                btnZoomPlus.Enabled = trckBarZoom.Value < trckBarZoom.Maximum;
                btnZoomMinus.Enabled = trckBarZoom.Value > trckBarZoom.Minimum;
                DisplayDivision();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Steps the track bar by one; its ValueChanged handler does the zooming.
        /// </summary>
        private void btnZoom_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == btnZoomPlus && trckBarZoom.Value < trckBarZoom.Maximum)
                    trckBarZoom.Value++;
                else if (sender == btnZoomMinus && trckBarZoom.Value > trckBarZoom.Minimum)
                    trckBarZoom.Value--;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        #endregion Zooming
        #region Cursor
        /// <summary>
        /// Updates the cursor lines of all three charts and the value labels.
        /// </summary>
        private void dataCursor_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                Thread.Sleep(100);
                DisplayCursor(new int[] { OFFSET_VOLTAGES, OFFSET_CURRENTS, OFFSET_POWERS });
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        #endregion Cursor
        /// <summary>
        /// Shows the status and alarm text for the hovered column of the events strip in a tooltip
        /// held for 32 seconds. Nothing is shown when the checked slot is null or past the buffer
        /// end.
        /// </summary>
        private void pnlEvents_MouseHover(object sender, EventArgs e)
        {
            try
            {
                Point relpos = ((Control)sender).PointToClient(Cursor.Position);
                _events.Hide((Control)sender);
                _events.RemoveAll();
                var rightpos = Math.Max(0, _rightPosition - (_width - 1) * _zoom) + relpos.X;
                if (rightpos < _records.Length && _records[rightpos] != null)
                {
                    var text = GetEventsText(relpos.X);
                    _events.Show(text + "\r\n", (Control)sender, 32000);
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        /// <summary>
        /// The two radio buttons share a group box, so switching either one changes this button's
        /// Checked state, and this one handler repaints the voltages for both.
        /// </summary>
        private void radBtnLN_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                pnlVoltages.Invalidate();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }
        #endregion Event Handlers

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the three chart panels are 845 by 160 pixels, each holding a
        /// one-pixel-wide cursor line. The dataCursor Maximum of 797 set here is replaced by
        /// ConfigureCursor, and only radBtnLN has a CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpTrendsSrc = new System.Windows.Forms.GroupBox();
            this.lblDTrendsSrc = new System.Windows.Forms.Label();
            this.lblTrendsSrc = new System.Windows.Forms.Label();
            this.grpMisc = new System.Windows.Forms.GroupBox();
            this.radBtnLL = new System.Windows.Forms.RadioButton();
            this.radBtnLN = new System.Windows.Forms.RadioButton();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.grpWavePower = new System.Windows.Forms.GroupBox();
            this.lblDPwrReal = new System.Windows.Forms.Label();
            this.lblDPwrApparent = new System.Windows.Forms.Label();
            this.lblDPwrFactor = new System.Windows.Forms.Label();
            this.lblPwrFactor = new System.Windows.Forms.Label();
            this.lblPwrApparent = new System.Windows.Forms.Label();
            this.lblPwrReal = new System.Windows.Forms.Label();
            this.pnlPower = new System.Windows.Forms.Panel();
            this.grpWaveCurrents = new System.Windows.Forms.GroupBox();
            this.lblDWaveIn = new System.Windows.Forms.Label();
            this.lblWaveIn = new System.Windows.Forms.Label();
            this.lblRMSi = new System.Windows.Forms.Label();
            this.lblWaveIa = new System.Windows.Forms.Label();
            this.lblDWaveIa = new System.Windows.Forms.Label();
            this.lblWaveIb = new System.Windows.Forms.Label();
            this.lblDWaveIb = new System.Windows.Forms.Label();
            this.lblWaveIc = new System.Windows.Forms.Label();
            this.lblDWaveIc = new System.Windows.Forms.Label();
            this.pnlCurrents = new System.Windows.Forms.Panel();
            this.grpWaveVoltages = new System.Windows.Forms.GroupBox();
            this.lblRMSv = new System.Windows.Forms.Label();
            this.lblDWaveVc = new System.Windows.Forms.Label();
            this.lblWaveVc = new System.Windows.Forms.Label();
            this.lblDWaveVb = new System.Windows.Forms.Label();
            this.lblWaveVb = new System.Windows.Forms.Label();
            this.lblDWaveVa = new System.Windows.Forms.Label();
            this.lblWaveVa = new System.Windows.Forms.Label();
            this.pnlVoltages = new System.Windows.Forms.Panel();
            this.cursorVolts = new System.Windows.Forms.PictureBox();
            this.cursorCurrents = new System.Windows.Forms.PictureBox();
            this.cursorPowers = new System.Windows.Forms.PictureBox();
            this.scrlBarScroll = new System.Windows.Forms.HScrollBar();
            this.trckBarZoom = new System.Windows.Forms.TrackBar();
            this.btnZoomPlus = new System.Windows.Forms.Button();
            this.btnZoomMinus = new System.Windows.Forms.Button();
            this.grpTime = new System.Windows.Forms.GroupBox();
            this.lblDWaveTime = new System.Windows.Forms.Label();
            this.lblDWaveDate = new System.Windows.Forms.Label();
            this.lblDivision = new System.Windows.Forms.Label();
            this.chkBxAutoV = new System.Windows.Forms.CheckBox();
            this.chkBxAutoC = new System.Windows.Forms.CheckBox();
            this.chkBxAutoP = new System.Windows.Forms.CheckBox();
            this.dataCursor = new global::ELVOVIO.DataCursor();
            this.pnlEvents = new System.Windows.Forms.Panel();
            this.btnEvents = new System.Windows.Forms.Button();
            this.lblEvents = new System.Windows.Forms.Label();
            this.grpTrendsSrc.SuspendLayout();
            this.grpMisc.SuspendLayout();
            this.grpWavePower.SuspendLayout();
            this.grpWaveCurrents.SuspendLayout();
            this.grpWaveVoltages.SuspendLayout();
            this.pnlPower.SuspendLayout();
            this.pnlCurrents.SuspendLayout();
            this.pnlVoltages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cursorVolts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cursorCurrents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cursorPowers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trckBarZoom)).BeginInit();
            this.grpTime.SuspendLayout();
            this.pnlEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTrendsSrc
            // 
            this.grpTrendsSrc.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTrendsSrc.Controls.Add(this.lblDTrendsSrc);
            this.grpTrendsSrc.Controls.Add(this.lblTrendsSrc);
            this.grpTrendsSrc.Location = new System.Drawing.Point(7, 2);
            this.grpTrendsSrc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTrendsSrc.Name = "grpTrendsSrc";
            this.grpTrendsSrc.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpTrendsSrc.Size = new System.Drawing.Size(1153, 28);
            this.grpTrendsSrc.TabIndex = 38;
            this.grpTrendsSrc.TabStop = false;
            // 
            // lblDTrendsSrc
            // 
            this.lblDTrendsSrc.AutoSize = true;
            this.lblDTrendsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDTrendsSrc.Location = new System.Drawing.Point(577, 10);
            this.lblDTrendsSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDTrendsSrc.Name = "lblDTrendsSrc";
            this.lblDTrendsSrc.Size = new System.Drawing.Size(19, 13);
            this.lblDTrendsSrc.TabIndex = 11;
            this.lblDTrendsSrc.Text = "----";
            // 
            // lblTrendsSrc
            // 
            this.lblTrendsSrc.AutoSize = true;
            this.lblTrendsSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTrendsSrc.Location = new System.Drawing.Point(475, 10);
            this.lblTrendsSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTrendsSrc.Name = "lblTrendsSrc";
            this.lblTrendsSrc.Size = new System.Drawing.Size(89, 13);
            this.lblTrendsSrc.TabIndex = 10;
            this.lblTrendsSrc.Text = "Trends From:";
            // 
            // grpMisc
            // 
            this.grpMisc.BackColor = System.Drawing.Color.AliceBlue;
            this.grpMisc.Controls.Add(this.btnRefresh);
            this.grpMisc.Location = new System.Drawing.Point(1098, 32);
            this.grpMisc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpMisc.Name = "grpMisc";
            this.grpMisc.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpMisc.Size = new System.Drawing.Size(64, 515);
            this.grpMisc.TabIndex = 36;
            this.grpMisc.TabStop = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(3, 486);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(58, 23);
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Text = "Reload";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // grpWavePower
            // 
            this.grpWavePower.BackColor = System.Drawing.Color.AliceBlue;
            this.grpWavePower.Controls.Add(this.lblDPwrReal);
            this.grpWavePower.Controls.Add(this.lblDPwrApparent);
            this.grpWavePower.Controls.Add(this.lblDPwrFactor);
            this.grpWavePower.Controls.Add(this.lblPwrFactor);
            this.grpWavePower.Controls.Add(this.lblPwrApparent);
            this.grpWavePower.Controls.Add(this.lblPwrReal);
            this.grpWavePower.Controls.Add(this.chkBxAutoP);
            this.grpWavePower.Controls.Add(this.pnlPower);
            this.grpWavePower.Location = new System.Drawing.Point(5, 376);
            this.grpWavePower.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWavePower.Name = "grpWavePower";
            this.grpWavePower.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWavePower.Size = new System.Drawing.Size(1088, 171);
            this.grpWavePower.TabIndex = 34;
            this.grpWavePower.TabStop = false;
            this.grpWavePower.Text = "Power";
            // 
            // lblDPwrReal
            // 
            this.lblDPwrReal.AutoSize = true;
            this.lblDPwrReal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDPwrReal.Location = new System.Drawing.Point(112, 53);
            this.lblDPwrReal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDPwrReal.Name = "lblDPwrReal";
            this.lblDPwrReal.Size = new System.Drawing.Size(19, 13);
            this.lblDPwrReal.TabIndex = 23;
            this.lblDPwrReal.Text = "----";
            // 
            // lblDPwrApparent
            // 
            this.lblDPwrApparent.AutoSize = true;
            this.lblDPwrApparent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDPwrApparent.Location = new System.Drawing.Point(112, 87);
            this.lblDPwrApparent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDPwrApparent.Name = "lblDPwrApparent";
            this.lblDPwrApparent.Size = new System.Drawing.Size(19, 13);
            this.lblDPwrApparent.TabIndex = 24;
            this.lblDPwrApparent.Text = "----";
            // 
            // lblDPwrFactor
            // 
            this.lblDPwrFactor.AutoSize = true;
            this.lblDPwrFactor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDPwrFactor.Location = new System.Drawing.Point(112, 121);
            this.lblDPwrFactor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDPwrFactor.Name = "lblDPwrFactor";
            this.lblDPwrFactor.Size = new System.Drawing.Size(19, 13);
            this.lblDPwrFactor.TabIndex = 25;
            this.lblDPwrFactor.Text = "----";
            // 
            // lblPwrFactor
            // 
            this.lblPwrFactor.AutoSize = true;
            this.lblPwrFactor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPwrFactor.Location = new System.Drawing.Point(9, 121);
            this.lblPwrFactor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPwrFactor.Name = "lblPwrFactor";
            this.lblPwrFactor.Size = new System.Drawing.Size(73, 13);
            this.lblPwrFactor.TabIndex = 19;
            this.lblPwrFactor.Text = "Power Factor:";
            // 
            // lblPwrApparent
            // 
            this.lblPwrApparent.AutoSize = true;
            this.lblPwrApparent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPwrApparent.Location = new System.Drawing.Point(9, 87);
            this.lblPwrApparent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPwrApparent.Name = "lblPwrApparent";
            this.lblPwrApparent.Size = new System.Drawing.Size(58, 13);
            this.lblPwrApparent.TabIndex = 18;
            this.lblPwrApparent.Text = "Total KVA:";
            // 
            // lblPwrReal
            // 
            this.lblPwrReal.AutoSize = true;
            this.lblPwrReal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPwrReal.Location = new System.Drawing.Point(9, 53);
            this.lblPwrReal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPwrReal.Name = "lblPwrReal";
            this.lblPwrReal.Size = new System.Drawing.Size(55, 13);
            this.lblPwrReal.TabIndex = 17;
            this.lblPwrReal.Text = "Total KW:";
            // 
            // pnlPower
            // 
            this.pnlPower.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPower.Controls.Add(this.cursorPowers);
            this.pnlPower.Location = new System.Drawing.Point(157, 10);
            this.pnlPower.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlPower.Name = "pnlPower";
            this.pnlPower.Size = new System.Drawing.Size(845, 160);
            this.pnlPower.TabIndex = 16;
            this.pnlPower.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPower_Paint);
            // 
            // grpWaveCurrents
            // 
            this.grpWaveCurrents.BackColor = System.Drawing.Color.AliceBlue;
            this.grpWaveCurrents.Controls.Add(this.lblDWaveIn);
            this.grpWaveCurrents.Controls.Add(this.lblWaveIn);
            this.grpWaveCurrents.Controls.Add(this.lblRMSi);
            this.grpWaveCurrents.Controls.Add(this.lblWaveIa);
            this.grpWaveCurrents.Controls.Add(this.lblDWaveIa);
            this.grpWaveCurrents.Controls.Add(this.lblWaveIb);
            this.grpWaveCurrents.Controls.Add(this.lblDWaveIb);
            this.grpWaveCurrents.Controls.Add(this.lblWaveIc);
            this.grpWaveCurrents.Controls.Add(this.lblDWaveIc);
            this.grpWaveCurrents.Controls.Add(this.chkBxAutoC);
            this.grpWaveCurrents.Controls.Add(this.pnlCurrents);
            this.grpWaveCurrents.Location = new System.Drawing.Point(5, 204);
            this.grpWaveCurrents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveCurrents.Name = "grpWaveCurrents";
            this.grpWaveCurrents.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveCurrents.Size = new System.Drawing.Size(1088, 171);
            this.grpWaveCurrents.TabIndex = 33;
            this.grpWaveCurrents.TabStop = false;
            this.grpWaveCurrents.Text = "Currents";
            // 
            // lblDWaveIn
            // 
            this.lblDWaveIn.AutoSize = true;
            this.lblDWaveIn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveIn.Location = new System.Drawing.Point(112, 143);
            this.lblDWaveIn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveIn.Name = "lblDWaveIn";
            this.lblDWaveIn.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveIn.TabIndex = 27;
            this.lblDWaveIn.Text = "----";
            // 
            // lblWaveIn
            // 
            this.lblWaveIn.AutoSize = true;
            this.lblWaveIn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveIn.Location = new System.Drawing.Point(9, 143);
            this.lblWaveIn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveIn.Name = "lblWaveIn";
            this.lblWaveIn.Size = new System.Drawing.Size(44, 13);
            this.lblWaveIn.TabIndex = 26;
            this.lblWaveIn.Text = "Neutral:";
            // 
            // lblRMSi
            // 
            this.lblRMSi.AutoSize = true;
            this.lblRMSi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRMSi.Location = new System.Drawing.Point(112, 29);
            this.lblRMSi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRMSi.Name = "lblRMSi";
            this.lblRMSi.Size = new System.Drawing.Size(31, 13);
            this.lblRMSi.TabIndex = 25;
            this.lblRMSi.Text = "RMS";
            // 
            // lblWaveIa
            // 
            this.lblWaveIa.AutoSize = true;
            this.lblWaveIa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveIa.Location = new System.Drawing.Point(9, 53);
            this.lblWaveIa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveIa.Name = "lblWaveIa";
            this.lblWaveIa.Size = new System.Drawing.Size(50, 13);
            this.lblWaveIa.TabIndex = 17;
            this.lblWaveIa.Text = "Phase A:";
            // 
            // lblDWaveIa
            // 
            this.lblDWaveIa.AutoSize = true;
            this.lblDWaveIa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveIa.Location = new System.Drawing.Point(112, 53);
            this.lblDWaveIa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveIa.Name = "lblDWaveIa";
            this.lblDWaveIa.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveIa.TabIndex = 18;
            this.lblDWaveIa.Text = "----";
            // 
            // lblWaveIb
            // 
            this.lblWaveIb.AutoSize = true;
            this.lblWaveIb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveIb.Location = new System.Drawing.Point(9, 83);
            this.lblWaveIb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveIb.Name = "lblWaveIb";
            this.lblWaveIb.Size = new System.Drawing.Size(50, 13);
            this.lblWaveIb.TabIndex = 19;
            this.lblWaveIb.Text = "Phase B:";
            // 
            // lblDWaveIb
            // 
            this.lblDWaveIb.AutoSize = true;
            this.lblDWaveIb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveIb.Location = new System.Drawing.Point(112, 83);
            this.lblDWaveIb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveIb.Name = "lblDWaveIb";
            this.lblDWaveIb.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveIb.TabIndex = 20;
            this.lblDWaveIb.Text = "----";
            // 
            // lblWaveIc
            // 
            this.lblWaveIc.AutoSize = true;
            this.lblWaveIc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveIc.Location = new System.Drawing.Point(9, 113);
            this.lblWaveIc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveIc.Name = "lblWaveIc";
            this.lblWaveIc.Size = new System.Drawing.Size(50, 13);
            this.lblWaveIc.TabIndex = 21;
            this.lblWaveIc.Text = "Phase C:";
            // 
            // lblDWaveIc
            // 
            this.lblDWaveIc.AutoSize = true;
            this.lblDWaveIc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveIc.Location = new System.Drawing.Point(112, 113);
            this.lblDWaveIc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveIc.Name = "lblDWaveIc";
            this.lblDWaveIc.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveIc.TabIndex = 22;
            this.lblDWaveIc.Text = "----";
            // 
            // pnlCurrents
            // 
            this.pnlCurrents.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCurrents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCurrents.Controls.Add(this.cursorCurrents);
            this.pnlCurrents.Location = new System.Drawing.Point(157, 10);
            this.pnlCurrents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlCurrents.Name = "pnlCurrents";
            this.pnlCurrents.Size = new System.Drawing.Size(845, 160);
            this.pnlCurrents.TabIndex = 16;
            this.pnlCurrents.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCurrents_Paint);
            // 
            // grpWaveVoltages
            // 
            this.grpWaveVoltages.BackColor = System.Drawing.Color.AliceBlue;
            this.grpWaveVoltages.Controls.Add(this.lblRMSv);
            this.grpWaveVoltages.Controls.Add(this.lblDWaveVc);
            this.grpWaveVoltages.Controls.Add(this.lblWaveVc);
            this.grpWaveVoltages.Controls.Add(this.lblDWaveVb);
            this.grpWaveVoltages.Controls.Add(this.lblWaveVb);
            this.grpWaveVoltages.Controls.Add(this.lblDWaveVa);
            this.grpWaveVoltages.Controls.Add(this.lblWaveVa);
            this.grpWaveVoltages.Controls.Add(this.chkBxAutoV);
            this.grpWaveVoltages.Controls.Add(this.radBtnLL);
            this.grpWaveVoltages.Controls.Add(this.radBtnLN);
            this.grpWaveVoltages.Controls.Add(this.pnlVoltages);
            this.grpWaveVoltages.Location = new System.Drawing.Point(5, 32);
            this.grpWaveVoltages.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveVoltages.Name = "grpWaveVoltages";
            this.grpWaveVoltages.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveVoltages.Size = new System.Drawing.Size(1088, 171);
            this.grpWaveVoltages.TabIndex = 32;
            this.grpWaveVoltages.TabStop = false;
            this.grpWaveVoltages.Text = "Voltages";
            // 
            // lblRMSv
            // 
            this.lblRMSv.AutoSize = true;
            this.lblRMSv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRMSv.Location = new System.Drawing.Point(112, 25);
            this.lblRMSv.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRMSv.Name = "lblRMSv";
            this.lblRMSv.Size = new System.Drawing.Size(31, 13);
            this.lblRMSv.TabIndex = 24;
            this.lblRMSv.Text = "RMS";
            // 
            // lblDWaveVc
            // 
            this.lblDWaveVc.AutoSize = true;
            this.lblDWaveVc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveVc.Location = new System.Drawing.Point(112, 118);
            this.lblDWaveVc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveVc.Name = "lblDWaveVc";
            this.lblDWaveVc.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveVc.TabIndex = 23;
            this.lblDWaveVc.Text = "----";
            // 
            // lblWaveVc
            // 
            this.lblWaveVc.AutoSize = true;
            this.lblWaveVc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveVc.Location = new System.Drawing.Point(9, 120);
            this.lblWaveVc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveVc.Name = "lblWaveVc";
            this.lblWaveVc.Size = new System.Drawing.Size(60, 13);
            this.lblWaveVc.TabIndex = 22;
            this.lblWaveVc.Text = "Phase C-A:";
            // 
            // lblDWaveVb
            // 
            this.lblDWaveVb.AutoSize = true;
            this.lblDWaveVb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveVb.Location = new System.Drawing.Point(112, 90);
            this.lblDWaveVb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveVb.Name = "lblDWaveVb";
            this.lblDWaveVb.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveVb.TabIndex = 21;
            this.lblDWaveVb.Text = "----";
            // 
            // lblWaveVb
            // 
            this.lblWaveVb.AutoSize = true;
            this.lblWaveVb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveVb.Location = new System.Drawing.Point(9, 90);
            this.lblWaveVb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveVb.Name = "lblWaveVb";
            this.lblWaveVb.Size = new System.Drawing.Size(60, 13);
            this.lblWaveVb.TabIndex = 20;
            this.lblWaveVb.Text = "Phase B-C:";
            // 
            // lblDWaveVa
            // 
            this.lblDWaveVa.AutoSize = true;
            this.lblDWaveVa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveVa.Location = new System.Drawing.Point(112, 60);
            this.lblDWaveVa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveVa.Name = "lblDWaveVa";
            this.lblDWaveVa.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveVa.TabIndex = 19;
            this.lblDWaveVa.Text = "----";
            // 
            // lblWaveVa
            // 
            this.lblWaveVa.AutoSize = true;
            this.lblWaveVa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveVa.Location = new System.Drawing.Point(9, 60);
            this.lblWaveVa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveVa.Name = "lblWaveVa";
            this.lblWaveVa.Size = new System.Drawing.Size(60, 13);
            this.lblWaveVa.TabIndex = 18;
            this.lblWaveVa.Text = "Phase A-B:";
            // 
            // pnlVoltages
            // 
            this.pnlVoltages.BackColor = System.Drawing.SystemColors.Window;
            this.pnlVoltages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlVoltages.Controls.Add(this.cursorVolts);
            this.pnlVoltages.Location = new System.Drawing.Point(157, 10);
            this.pnlVoltages.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlVoltages.Name = "pnlVoltages";
            this.pnlVoltages.Size = new System.Drawing.Size(845, 160);
            this.pnlVoltages.TabIndex = 12;
            this.pnlVoltages.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlVoltages_Paint);
            // 
            // cursorVolts
            // 
            this.cursorVolts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.cursorVolts.Location = new System.Drawing.Point(842, 0);
            this.cursorVolts.Name = "cursorVolts";
            this.cursorVolts.Size = new System.Drawing.Size(1, 130);
            this.cursorVolts.TabIndex = 0;
            this.cursorVolts.TabStop = false;
            // 
            // cursorCurrents
            // 
            this.cursorCurrents.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.cursorCurrents.Location = new System.Drawing.Point(842, 0);
            this.cursorCurrents.Name = "cursorCurrents";
            this.cursorCurrents.Size = new System.Drawing.Size(1, 130);
            this.cursorCurrents.TabIndex = 1;
            this.cursorCurrents.TabStop = false;
            // 
            // cursorPowers
            // 
            this.cursorPowers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.cursorPowers.Location = new System.Drawing.Point(842, 0);
            this.cursorPowers.Name = "cursorPowers";
            this.cursorPowers.Size = new System.Drawing.Size(1, 130);
            this.cursorPowers.TabIndex = 1;
            this.cursorPowers.TabStop = false;
            // 
            // scrlBarScroll
            // 
            this.scrlBarScroll.Location = new System.Drawing.Point(218, 580);
            this.scrlBarScroll.Name = "scrlBarScroll";
            this.scrlBarScroll.Size = new System.Drawing.Size(799, 17);
            this.scrlBarScroll.TabIndex = 37;
            this.scrlBarScroll.TabStop = true;
            this.scrlBarScroll.ValueChanged += new System.EventHandler(this.scrlBarScroll_ValueChanged);
            // 
            // trckBarZoom
            // 
            this.trckBarZoom.AutoSize = false;
            this.trckBarZoom.Location = new System.Drawing.Point(1032, 572);
            this.trckBarZoom.Maximum = 0;
            this.trckBarZoom.Name = "trckBarZoom";
            this.trckBarZoom.Size = new System.Drawing.Size(120, 20);
            this.trckBarZoom.TabIndex = 38;
            this.trckBarZoom.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trckBarZoom.ValueChanged += new System.EventHandler(this.trckBarZoom_ValueChanged);
            // 
            // btnZoomPlus
            // 
            this.btnZoomPlus.BackColor = System.Drawing.SystemColors.Control;
            this.btnZoomPlus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnZoomPlus.Location = new System.Drawing.Point(1147, 580);
            this.btnZoomPlus.Margin = new System.Windows.Forms.Padding(0);
            this.btnZoomPlus.Name = "btnZoomPlus";
            this.btnZoomPlus.Size = new System.Drawing.Size(12, 12);
            this.btnZoomPlus.TabIndex = 42;
            this.btnZoomPlus.UseVisualStyleBackColor = false;
            this.btnZoomPlus.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // btnZoomMinus
            // 
            this.btnZoomMinus.BackColor = System.Drawing.SystemColors.Control;
            this.btnZoomMinus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnZoomMinus.Location = new System.Drawing.Point(1025, 580);
            this.btnZoomMinus.Margin = new System.Windows.Forms.Padding(0);
            this.btnZoomMinus.Name = "btnZoomMinus";
            this.btnZoomMinus.Size = new System.Drawing.Size(12, 12);
            this.btnZoomMinus.TabIndex = 43;
            this.btnZoomMinus.UseVisualStyleBackColor = false;
            this.btnZoomMinus.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // grpTime
            // 
            this.grpTime.BackColor = System.Drawing.Color.AliceBlue;
            this.grpTime.Controls.Add(this.lblDWaveTime);
            this.grpTime.Controls.Add(this.lblDWaveDate);
            this.grpTime.Location = new System.Drawing.Point(5, 557);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new System.Drawing.Size(156, 37);
            this.grpTime.TabIndex = 41;
            this.grpTime.TabStop = false;
            // 
            // lblDWaveTime
            // 
            this.lblDWaveTime.AutoSize = true;
            this.lblDWaveTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveTime.Location = new System.Drawing.Point(92, 12);
            this.lblDWaveTime.Name = "lblDWaveTime";
            this.lblDWaveTime.Size = new System.Drawing.Size(16, 13);
            this.lblDWaveTime.TabIndex = 11;
            this.lblDWaveTime.Text = "---";
            // 
            // lblDWaveDate
            // 
            this.lblDWaveDate.AutoSize = true;
            this.lblDWaveDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveDate.Location = new System.Drawing.Point(9, 12);
            this.lblDWaveDate.Name = "lblDWaveDate";
            this.lblDWaveDate.Size = new System.Drawing.Size(16, 13);
            this.lblDWaveDate.TabIndex = 9;
            this.lblDWaveDate.Text = "---";
            // 
            // pnlEvents
            // 
            this.pnlEvents.BackColor = System.Drawing.SystemColors.Window;
            this.pnlEvents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEvents.Controls.Add(this.btnEvents);
            this.pnlEvents.Location = new System.Drawing.Point(225, 548);
            this.pnlEvents.Name = "pnlEvents";
            this.pnlEvents.Size = new System.Drawing.Size(783, 10);
            this.pnlEvents.TabIndex = 45;
            // 
            // btnEvents
            // 
            this.btnEvents.Location = new System.Drawing.Point(390, 0);
            this.btnEvents.Margin = new System.Windows.Forms.Padding(0);
            this.btnEvents.Name = "btnEvents";
            this.btnEvents.Size = new System.Drawing.Size(8, 8);
            this.btnEvents.TabIndex = 11;
            this.btnEvents.UseVisualStyleBackColor = true;
            this.btnEvents.Visible = false;
            // 
            // lblEvents
            // 
            this.lblEvents.AutoSize = true;
            this.lblEvents.Location = new System.Drawing.Point(163, 546);
            this.lblEvents.Margin = new System.Windows.Forms.Padding(0);
            this.lblEvents.Name = "lblEvents";
            this.lblEvents.Size = new System.Drawing.Size(43, 13);
            this.lblEvents.TabIndex = 46;
            this.lblEvents.Text = "Events:";
            // 
            // dataCursor
            // 
            this.dataCursor.Location = new System.Drawing.Point(218, 559);
            this.dataCursor.Maximum = 797;
            this.dataCursor.Minimum = 0;
            this.dataCursor.Name = "dataCursor";
            this.dataCursor.Size = new System.Drawing.Size(799, 22);
            this.dataCursor.TabIndex = 25;
            this.dataCursor.Value = 0;
            this.dataCursor.ValueChanged += new System.EventHandler(this.dataCursor_ValueChanged);
            // 
            // lblDivision
            // 
            this.lblDivision.AutoSize = true;
            this.lblDivision.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDivision.Location = new System.Drawing.Point(1034, 559);
            this.lblDivision.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDivision.Name = "lblDivision";
            this.lblDivision.Size = new System.Drawing.Size(19, 13);
            this.lblDivision.TabIndex = 44;
            this.lblDivision.Text = "----";
            // 
            // radBtnLL
            // 
            this.radBtnLL.AutoSize = true;
            this.radBtnLL.Location = new System.Drawing.Point(1050, 148);
            this.radBtnLL.Name = "radBtnLL";
            this.radBtnLL.Size = new System.Drawing.Size(46, 17);
            this.radBtnLL.TabIndex = 26;
            this.radBtnLL.Text = "L-L";
            this.radBtnLL.UseVisualStyleBackColor = true;
            // 
            // radBtnLN
            // 
            this.radBtnLN.AutoSize = true;
            this.radBtnLN.Location = new System.Drawing.Point(1008, 148);
            this.radBtnLN.Name = "radBtnLN";
            this.radBtnLN.Size = new System.Drawing.Size(48, 17);
            this.radBtnLN.TabIndex = 25;
            this.radBtnLN.Text = "L-N";
            this.radBtnLN.UseVisualStyleBackColor = true;
            this.radBtnLN.CheckedChanged += new System.EventHandler(this.radBtnLN_CheckedChanged);
            // 
            // chkBxAutoV
            // 
            this.chkBxAutoV.AutoSize = true;
            this.chkBxAutoV.BackColor = System.Drawing.Color.Transparent;
            this.chkBxAutoV.Location = new System.Drawing.Point(1008, 86);
            this.chkBxAutoV.Name = "chkBxAutoV";
            this.chkBxAutoV.Size = new System.Drawing.Size(81, 17);
            this.chkBxAutoV.TabIndex = 27;
            this.chkBxAutoV.Text = "Autoscaling";
            this.chkBxAutoV.UseVisualStyleBackColor = false;
            this.chkBxAutoV.CheckedChanged += new System.EventHandler(this.chkBxAutoV_CheckedChanged);
            // 
            // chkBxAutoC
            // 
            this.chkBxAutoC.AutoSize = true;
            this.chkBxAutoC.BackColor = System.Drawing.Color.Transparent;
            this.chkBxAutoC.Location = new System.Drawing.Point(1008, 86);
            this.chkBxAutoC.Name = "chkBxAutoC";
            this.chkBxAutoC.Size = new System.Drawing.Size(81, 17);
            this.chkBxAutoC.TabIndex = 28;
            this.chkBxAutoC.Text = "Autoscaling";
            this.chkBxAutoC.UseVisualStyleBackColor = false;
            this.chkBxAutoC.CheckedChanged += new System.EventHandler(this.chkBxAutoC_CheckedChanged);
            // 
            // chkBxAutoP
            // 
            this.chkBxAutoP.AutoSize = true;
            this.chkBxAutoP.BackColor = System.Drawing.Color.Transparent;
            this.chkBxAutoP.Location = new System.Drawing.Point(1008, 86);
            this.chkBxAutoP.Name = "chkBxAutoP";
            this.chkBxAutoP.Size = new System.Drawing.Size(81, 17);
            this.chkBxAutoP.TabIndex = 29;
            this.chkBxAutoP.Text = "Autoscaling";
            this.chkBxAutoP.UseVisualStyleBackColor = false;
            this.chkBxAutoP.CheckedChanged += new System.EventHandler(this.chkBxAutoP_CheckedChanged);
            // 
            // Trends
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpTrendsSrc);
            this.Controls.Add(this.lblEvents);
            this.Controls.Add(this.lblDivision);
            this.Controls.Add(this.btnZoomMinus);
            this.Controls.Add(this.btnZoomPlus);
            this.Controls.Add(this.grpTime);
            this.Controls.Add(this.pnlEvents);
            this.Controls.Add(this.dataCursor);
            this.Controls.Add(this.trckBarZoom);
            this.Controls.Add(this.scrlBarScroll);
            this.Controls.Add(this.grpMisc);
            this.Controls.Add(this.grpWaveVoltages);
            this.Controls.Add(this.grpWaveCurrents);
            this.Controls.Add(this.grpWavePower);
            this.Name = "Trends";
            this.Size = new System.Drawing.Size(1167, 597);
            this.Load += new System.EventHandler(this.Trends_Load);
            this.grpTrendsSrc.ResumeLayout(false);
            this.grpTrendsSrc.PerformLayout();
            this.grpMisc.ResumeLayout(false);
            this.grpMisc.PerformLayout();
            this.grpWaveVoltages.ResumeLayout(false);
            this.grpWaveVoltages.PerformLayout();
            this.grpWaveCurrents.ResumeLayout(false);
            this.grpWaveCurrents.PerformLayout();
            this.grpWavePower.ResumeLayout(false);
            this.grpWavePower.PerformLayout();
            this.pnlVoltages.ResumeLayout(false);
            this.pnlCurrents.ResumeLayout(false);
            this.pnlPower.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cursorVolts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cursorCurrents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cursorPowers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trckBarZoom)).EndInit();
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            this.pnlEvents.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpTrendsSrc;
        private System.Windows.Forms.Label lblDTrendsSrc;
        private System.Windows.Forms.Label lblTrendsSrc;
        private System.Windows.Forms.GroupBox grpMisc;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.GroupBox grpWavePower;
        private System.Windows.Forms.Panel pnlPower;
        private System.Windows.Forms.GroupBox grpWaveCurrents;
        private System.Windows.Forms.Label lblRMSi;
        private System.Windows.Forms.Label lblWaveIa;
        private System.Windows.Forms.Label lblDWaveIa;
        private System.Windows.Forms.Label lblWaveIb;
        private System.Windows.Forms.Label lblDWaveIb;
        private System.Windows.Forms.Label lblWaveIc;
        private System.Windows.Forms.Label lblDWaveIc;
        private System.Windows.Forms.Panel pnlCurrents;
        private System.Windows.Forms.GroupBox grpWaveVoltages;
        private System.Windows.Forms.Label lblRMSv;
        private System.Windows.Forms.Label lblDWaveVc;
        private System.Windows.Forms.Label lblWaveVc;
        private System.Windows.Forms.Label lblDWaveVb;
        private System.Windows.Forms.Label lblWaveVb;
        private System.Windows.Forms.Label lblDWaveVa;
        private System.Windows.Forms.Label lblWaveVa;
        private System.Windows.Forms.Panel pnlVoltages;
        private System.Windows.Forms.Label lblDWaveIn;
        private System.Windows.Forms.Label lblWaveIn;
        private System.Windows.Forms.Label lblDivision;
        private System.Windows.Forms.Label lblPwrFactor;
        private System.Windows.Forms.Label lblPwrApparent;
        private System.Windows.Forms.Label lblPwrReal;
        private System.Windows.Forms.Label lblDPwrReal;
        private System.Windows.Forms.Label lblDPwrApparent;
        private System.Windows.Forms.Label lblDPwrFactor;
        private System.Windows.Forms.HScrollBar scrlBarScroll;
        private System.Windows.Forms.TrackBar trckBarZoom;
        private System.Windows.Forms.GroupBox grpTime;
        private System.Windows.Forms.Label lblDWaveTime;
        private System.Windows.Forms.Label lblDWaveDate;
        private System.Windows.Forms.Button btnZoomPlus;
        private System.Windows.Forms.Button btnZoomMinus;
        private System.Windows.Forms.Panel pnlEvents;
        private System.Windows.Forms.Button btnEvents;
        private System.Windows.Forms.Label lblEvents;
        /// <summary>
        /// Column selector under the charts; its Value is the cursor's pixel column in the plot
        /// area.
        /// </summary>
        private DataCursor dataCursor;
        private System.Windows.Forms.RadioButton radBtnLL;
        private System.Windows.Forms.RadioButton radBtnLN;
        private System.Windows.Forms.CheckBox chkBxAutoP;
        private System.Windows.Forms.CheckBox chkBxAutoC;
        private System.Windows.Forms.CheckBox chkBxAutoV;
        private System.Windows.Forms.PictureBox cursorVolts;
        private System.Windows.Forms.PictureBox cursorPowers;
        private System.Windows.Forms.PictureBox cursorCurrents;
        #endregion
    }
}
