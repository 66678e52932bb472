/*
 * Draws the band of trip times that the loaded device settings allow, on a log-log chart of
 * current against time, and checks entered trip and pickup tests against it. Settings arrive
 * through the public Plot method or OpenTestData; both end in the private Plot, which recomputes
 * the band points, the listed settings and test currents, the plotted test points and each row's
 * time range and PASS/FAIL, then repaints the panel. Entered test data is kept per selection
 * (Phase A, B, C, Ground) in arrays indexed by the selector's SelectedIndex: cell-change and Leave
 * events copy the visible selection into them, and SwitchTestData copies them back after a switch.
 * Code that rewrites the grids in bulk detaches the CellValueChanged handlers first, so the
 * blanking done by SetPhaseOptions does not overwrite stored values. SaveTestData and OpenTestData
 * move the same arrays, plus the settings, to and from a hashed XML file, and PrintTCCPage prints
 * two pages per selection, ending after page 8.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ELVOVIO
{
    public partial class TCC : UserControl
    {
        #region Constants

        /// <summary>
        /// Bounds of the time axis in seconds.
        /// </summary>
        private const float YMIN = 0.01F;
        /// <summary>
        /// Top of the time axis; with YMIN it spans log10(2000 / 0.01) ≈ 5.3 decades, the divisor
        /// that every time-to-pixel mapping in DrawTCC uses. Band tops are drawn at this value, and
        /// CalcTCCTrips drops test times above it.
        /// </summary>
        private const float YMAX = 2000;

        /// <summary>
        /// Names the corner indexes of a band. The main band uses all eight, C1 at the top of the
        /// chart through C8 at the bottom right; the QT band uses C1 to C3. Points that a setting
        /// does not need are copies of the one before, so the main edges always keep eight
        /// vertices.
        /// </summary>
        private enum COORDINATE { C1, C2, C3, C4, C5, C6, C7, C8 }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only; the value lives only as the label text beside the "TCC Settings From:"
        /// caption.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Source
        {
            set { lblDTCCSrc.Text = value; }
        }

        /// <summary>
        /// Base decades of the current axis. The coordinate methods multiply them by a power of ten
        /// chosen from the pickup or the CT rating, so the axis always shows four labels three
        /// decades apart, for example 10, 100, 1000, 10000.
        /// </summary>
        private static int[] XAXIS = new int[] { 1, 10, 100, 1000 };

        /// <summary>
        /// Selector entries; the position of each is the selection index used everywhere else, with
        /// 0 to 2 the phases and 3 ground. Its length also sizes the first dimension of the
        /// per-selection arrays.
        /// </summary>
        private static string[] TCC_TYPE = new string[] { "Phase A", "Phase B", "Phase C", "Ground" };

        /// <summary>
        /// Trip types offered per selection, one row per TCC_TYPE entry. Column r lines up with
        /// pickup-test row r: a null both keeps that trip type out of the grid's dropdown and makes
        /// that pickup cell read-only, so phases get LT, ST and Inst and ground only GF.
        /// </summary>
        private static string[][] TRIP_TYPES = new string[][]
        {
            new string [] { "LT", "ST", "Inst", null },
            new string [] { "LT", "ST", "Inst", null },
            new string [] { "LT", "ST", "Inst", null },
            new string [] { null, null, null, "GF" }
        };

        /// <summary>
        /// Row labels of the pickup grid, in the same order as the columns of TRIP_TYPES and the
        /// entries of PICKUP_COLORS.
        /// </summary>
        private static string[] PICKUP_TESTS = new string[] { "Long Time Pickup", "Short Time Pickup", "Instantaneous  Pickup", "Ground Fault Pickup" };

        /// <summary>
        /// Colour of each pickup row's mark. SetTCCTripsGrid puts it on the mark cell, and DrawTCC
        /// reads it back from that cell to colour the matching triangle on the current axis.
        /// </summary>
        private static Color[] PICKUP_COLORS = new Color[] { Color.Blue, Color.Orange, Color.Red, Color.Green };

        #endregion

        #region Global variables

        /// <summary>
        /// Placeholder settings until Plot or OpenTestData replaces them; every calculation reads
        /// whichever objects were stored last.
        /// </summary>
        private SystemSettings _sysSettings = new SystemSettings();
        private DeviceSettings _devSettings = new DeviceSettings();
        private Personality _personality = new Personality();
        /// <summary>
        /// Shared logger. Most private methods here catch their own exceptions and only log them,
        /// so a failed calculation leaves its output unfinished instead of stopping the caller.
        /// </summary>
        private LogWriter _logWriter = LogWriter.Instance;

        private MODBUS.UNIT_TYPE _unit;
        /// <summary>
        /// Answer to the last Plot TCC prompt, true only after Yes. The public Plot method reads it
        /// to decide whether to clear the visible selection's test data before plotting; nothing
        /// here resets it, so it holds until the next prompt.
        /// </summary>
        private bool _clearTestData;

        /// <summary>
        /// Lower and upper edges of the main band, in amps and seconds, one point per COORDINATE.
        /// All-zero points map to infinite pixel positions, which DrawTCC's bounds test rejects, so
        /// a cleared band is simply not drawn.
        /// </summary>
        private PointF[] _TCCmin = new PointF[8];
        private PointF[] _TCCmax = new PointF[8];

        /// <summary>
        /// Edges of the QT band, three points each; filled only by the Plot QT TCC button and
        /// zeroed by every ClearTCC.
        /// </summary>
        private PointF[] _TCCQTmin = new PointF[3];
        private PointF[] _TCCQTmax = new PointF[3];

        /// <summary>
        /// One (current, time) point per trip-grid row and one current per pickup row, allocated in
        /// SetTCCTripsGrid. A zero entry is not drawn.
        /// </summary>
        private PointF[] _TCCTrips;
        private double[] _TCCPickups;

        /// <summary>
        /// Current-axis decades in use. The phase, ground and neutral coordinate methods replace
        /// it; CalcTCCTrips, PassFail and DrawTCC read it, so it has to be recalculated before
        /// them.
        /// </summary>
        private int[] _xaxis = XAXIS;

        /// <summary>
        /// Selection shown when printing started; page 1 stores it and page 8 puts it back.
        /// </summary>
        private int _selectedType;

        /// <summary>
        /// Number of trip-grid rows and of stored trips per selection. The same constant is also
        /// the loop bound for the minor gridlines in DrawTCC and a 10-pixel offset for the notes
        /// box and the axis labels, so changing it moves those too.
        /// </summary>
        private const int MAX_TRIPS = 10;

        /// <summary>
        /// Mark shown in the pickup grid's first column and drawn on the chart for each entered
        /// pickup current.
        /// </summary>
        private const string PICKUP_MARK = "▲";
        /// <summary>
        /// Result texts written to the grid; DrawTCC compares the result cell with TEST_PASS to
        /// colour each trip point green, anything else red.
        /// </summary>
        private const string TEST_PASS = "PASS";
        private const string TEST_FAIL = "FAIL";

        /// <summary>
        /// Column positions in the trip grid; they must follow the column order set in
        /// InitializeComponent: Trip, Current, Time, Time Range, Result.
        /// </summary>
        private const int GRID_COLUMN_TRIP = 0;
        private const int GRID_COLUMN_CURRENT = 1;
        private const int GRID_COLUMN_TIME = 2;
        private const int GRID_COLUMN_TIME_RANGE = 3;
        private const int GRID_COLUMN_RESULT = 4;

        /// <summary>
        /// Editable current column of the pickup grid; columns 0 and 1 hold the mark and the label.
        /// </summary>
        private const int GRID_PICKUP_COLUMN_CURRENT = 2;

        /// <summary>
        /// Entered trips per [selection, row] as the text of type, current and time. A null slot
        /// was never filled and is skipped when shown; a triple of empty strings is what a clear
        /// leaves behind.
        /// </summary>
        private Tuple<string, string, string>[,] _tripData = new Tuple<string, string, string>[TCC_TYPE.Length, MAX_TRIPS];
        /// <summary>
        /// Entered pickup currents per [selection, pickup row], as text.
        /// </summary>
        private string[,] _pickupCurrents = new string[TCC_TYPE.Length, PICKUP_TESTS.Length];

        /// <summary>
        /// Notes per selection. TEST_NOTES marks an empty note: it is shown as the prompt text,
        /// left out of saved files and printed as "Test notes".
        /// </summary>
        private string[] _testNotes = new string[] { TEST_NOTES, TEST_NOTES, TEST_NOTES, TEST_NOTES };
        private const string TEST_NOTES = "Enter test notes here";

        /// <summary>
        /// Shown in the read-only box beside the test-current list when the control loads.
        /// </summary>
        private const string INSTRUCTIONS = "Instructions\r\n\r\n1. Enter or download Settings into Settings Tab." +
            "\r\n2. Click Plot TCC to plot curve and populate 'blue boxes'." +
            "\r\n3. Use dropdowns to select Phase, and trip types." +
            "\r\n4. Enter Test data in appropriate boxes." +
            "\r\n5. Click Plot Test Data button to plot Trip and Pickup data.";

        /// <summary>
        /// Breaker mechanical time per selection, as typed. The field is shown only for the three
        /// phases.
        /// </summary>
        private string[] _mechTime = new string[] { "", "", "", "" };

        /// <summary>
        /// Caption sent with error messages; its length also sets the offset of the printed page
        /// title.
        /// </summary>
        private const string TEST_HEADER = "TCC:";

        /// <summary>
        /// Flat short-time band keyed by the delay setting in seconds (Item1), with the lower
        /// (Item2) and upper (Item3) trip times of the band. For example a delay of 0.20 s gives a
        /// band from 0.1834 to 0.30 s.
        /// </summary>
        private Tuple<float, float, float>[] TST_OFF = new Tuple<float, float, float>[]
        {
            new Tuple<float, float,float> ( 0.07F, 0.0533F, 0.12F),
            new Tuple<float, float,float> ( 0.10F, 0.0833F, 0.1666F),
            new Tuple<float, float,float> ( 0.15F, 0.13325F, 0.25F),
            new Tuple<float, float,float> ( 0.20F, 0.1834F, 0.30F),
            new Tuple<float, float,float> ( 0.30F, 0.30F, 0.40F),
            new Tuple<float, float,float> ( 0.40F, 0.40F, 0.50F),
        };

        /// <summary>
        /// Same layout for the ground-fault delay: 0.3 s gives a band from 0.284 to 0.3981 s.
        /// </summary>
        private Tuple<float, float, float>[] TGF_OFF = new Tuple<float, float, float>[]
        {
            new Tuple<float, float,float> ( 0.1F, 0.0833F, 0.15F),
            new Tuple<float, float,float> ( 0.2F, 0.1834F, 0.2671F),
            new Tuple<float, float,float> ( 0.3F, 0.284F, 0.3981F),
            new Tuple<float, float,float> ( 0.4F, 0.3802F, 0.5012F),
            new Tuple<float, float,float> ( 0.5F, 0.486F, 0.6026F)
        };

        /// <summary>
        /// Finds the TST_OFF row whose key equals STDelay / 100 as a float: STDelay 20 gives 0.2
        /// and a lower time of 0.1834. A delay with no row, such as 25, makes First throw
        /// InvalidOperationException, which the caller's catch logs, so that caller's calculation
        /// stops at that point.
        /// </summary>
        private float TST_OFF_MIN
        {
            get
            {
                return TST_OFF.First(s => s.Item1 == Convert.ToSingle(_devSettings.STDelay / 100F)).Item2;
            }
        }
        /// <summary>
        /// Upper time from the same row; the same no-match rule applies.
        /// </summary>
        private float TST_OFF_MAX
        {
            get
            {
                return TST_OFF.First(s => s.Item1 == Convert.ToSingle(_devSettings.STDelay / 100F)).Item3;
            }
        }

        /// <summary>
        /// Same lookup in TGF_OFF keyed by GFDelay / 100: GFDelay 30 gives 0.3 and a lower time of
        /// 0.284; an unlisted delay throws in the same way.
        /// </summary>
        private float TGF_OFF_MIN
        {
            get
            {
                return TGF_OFF.First(s => s.Item1 == Convert.ToSingle(_devSettings.GFDelay / 100F)).Item2;
            }
        }
        private float TGF_OFF_MAX
        {
            get
            {
                return TGF_OFF.First(s => s.Item1 == Convert.ToSingle(_devSettings.GFDelay / 100F)).Item3;
            }
        }

        private static readonly decimal STEP_CHANGE = 225M;

        #endregion

        #region Public methods

        /// <summary>
        /// Raised towards the owner: with an error type, a message and the "TCC:" caption from
        /// ShowError, and with a settings type and no payload when Plot TCC is answered Yes or No.
        /// Both raises use the null-conditional call, so with no subscriber nothing happens.
        /// </summary>
        public event EventHandler Command;

        /// <summary>
        /// Only builds the controls; the grid rows, selector items and plot arrays are created in
        /// TCC_Load through SetTCCTripsGrid.
        /// </summary>
        public TCC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enables or disables only the Plot TCC button.
        /// </summary>
        public bool SettingsAvailable
        {
            set { btnPlotTCC.Enabled = value; }
        }

        /// <summary>
        /// Entry point once the owner has settings to show: stores them and the source text, then
        /// Plot rebuilds the lists, band, points and grades from them.
        /// </summary>
        public void Plot(string source, MODBUS.UNIT_TYPE unit, Personality pers, SystemSettings sys, DeviceSettings dev)
        {
            Source = source;
            _unit = unit;
            _personality = pers;
            _sysSettings = sys;
            _devSettings = dev;

            // Set by a Yes to the Plot TCC prompt. Only the visible selection is cleared; unlike
            // OpenTestData and the selector handler, the two refresh calls after it run with the
            // CellValueChanged handlers attached, since ClearTestData re-attaches them before
            // returning.
            if ((_clearTestData))
            {
                ClearTestData();
                SetPhaseOptions();
                SwitchTestData();
            }

            Plot();
        }

        /// <summary>
        /// Loads a saved test file: after passing the document to Settings.CheckHash and finding
        /// every required section, it replaces the settings and the stored test data of all four
        /// selections, refreshes the grids, shows the path as the source and plots. Any exception,
        /// a missing section included, is rethrown as a new Exception carrying only the method name
        /// and the message.
        /// </summary>
        public void OpenTestData(string file)
        {
            try
            {
                _logWriter.log(string.Format("Read TCC Test Data From File \"{0}\"", file));

                // Clears the visible selection's entries and the plotted test points before
                // reading, so a file that fails further down still leaves that selection cleared.
                ClearTestData();

                XDocument doc = XDocument.Load(file);
                Settings.CheckHash(doc, "AC-PRO-II");

                XElement root = doc.Element("AC-PRO-II");
                if (null == root)
                    throw new Exception(string.Format("Invalid TCC Test Data File (Unit Name) \"{0}\"", file));

                XElement testData = root.Element("TestData");
                if (null == testData)
                    throw new Exception(string.Format("Invalid TCC Test Data File \"{0}\"", file));

                XElement tripData = root.Element("TripData");
                if (null == tripData)
                    throw new Exception(string.Format("Invalid TCC Test Data File (Trip Data) \"{0}\"", file));

                XElement pickupCurrents = root.Element("PickupCurrents");
                if (null == pickupCurrents)
                    throw new Exception(string.Format("Invalid TCC Test Data File (Pickup Currents) \"{0}\"", file));

                XElement testNotes = root.Element("TestNotes");
                if (null == testNotes)
                    throw new Exception(string.Format("Invalid TCC Test Data File (Test Notes) \"{0}\"", file));

                XElement xSysSett = root.Element("SystemSettings");
                if (null == xSysSett)
                    throw new Exception(string.Format("Invalid TCC Test Data File (System Settings) \"{0}\"", file));

                XElement xDevSett = root.Element("Settings");
                if (null == xDevSett)
                    throw new Exception(string.Format("Invalid TCC Test Data File (Device Settings) \"{0}\"", file));

                XElement xPersonality = root.Element("Personality");
                if (null == xPersonality)
                    throw new Exception(string.Format("Invalid TCC Test Data File (Personality) \"{0}\"", file));

                // SaveTestData writes an empty revision when none is known yet (offline, before a
                // firmware is chosen). Such a file holds only the elements every release has, so it
                // reads as the first release.
                SwVer revTU = Settings.REL_1_VERSION;
                string rev = root.Element("FirmwareRevision").Value;
                if (null != rev && rev.Length > 0)
                {
                    string[] strs = rev.Split('.');
                    revTU = new SwVer(Convert.ToByte(strs[0]), Convert.ToByte(strs[1]), Convert.ToByte(strs[2]), Convert.ToByte(strs[3]));
                }

                // Each loader gets ShowError, so problems it reports reach the owner through the
                // Command event.
                _sysSettings = Settings.LoadSysSettings(xSysSett, revTU, ShowError);
                _devSettings = Settings.LoadDevSettings(xDevSett, revTU, ShowError);
                _personality = Settings.LoadPersonality(xPersonality, revTU, ShowError);

                // The explicit string conversion of XElement gives null for a missing element, so
                // absent entries become null slots here instead of errors.
                for (int t = 0; t < _mechTime.GetLength(0); t++)
                    _mechTime[t] = (string)testData.Element(string.Format("BreakerMechTimeT{0}", t));

                // Element names here must match those written by SaveTestData character for
                // character. SaveTestData writes only complete rows, so a row absent from the file
                // becomes a tuple of three nulls, a non-null slot that fills the row's cells with
                // null.
                for (int t = 0; t < _tripData.GetLength(0); t++)
                    for (int r = 0; r < _tripData.GetLength(1); r++)
                        _tripData[t, r] = new Tuple<string, string, string>((string)tripData.Element(string.Format("TripTypeT{0}R{1}", t, r)),
                            (string)tripData.Element(string.Format("TripCurrrentT{0}R{1}", t, r)),
                            (string)tripData.Element(string.Format("TripTimeT{0}R{1}", t, r)));

                // Missing pickup entries stay null, and SwitchTestData leaves those cells blank.
                for (int t = 0; t < _pickupCurrents.GetLength(0); t++)
                    for (int r = 0; r < _pickupCurrents.GetLength(1); r++)
                        _pickupCurrents[t, r] = (string)pickupCurrents.Element(string.Format("PickupCurrentT{0}R{1}", t, r));

                // Notes equal to the prompt text are not saved, so they come back null and
                // SwitchTestData shows TEST_NOTES again.
                for (int t = 0; t < _testNotes.GetLength(0); t++)
                    _testNotes[t] = (string)testNotes.Element(string.Format("TestNotesT{0}", t));

                // Detached while the grids are rebuilt: SetPhaseOptions blanks every pickup cell,
                // and with the handler attached the first blank would call SavePickupCurrents,
                // copying the still-blank grid over the currents just read for this selection.
                gridTCCTripData.CellValueChanged -= gridTCCTripData_CellValueChanged;
                gridPickupTests.CellValueChanged -= gridPickupTests_CellValueChanged;

                SetPhaseOptions();
                SwitchTestData();

                gridPickupTests.CellValueChanged += gridPickupTests_CellValueChanged;
                gridTCCTripData.CellValueChanged += gridTCCTripData_CellValueChanged;

                Source = file;

                // Recalculates the band from the loaded settings and grades the loaded trips
                // against it.
                Plot();

                _logWriter.log(string.Format("Read TCC Test Data End"));
            }
            catch (Exception ex)
            {
                throw new Exception("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the settings and the test data of all four selections to st as an XML document
        /// and returns it. A null revision becomes an empty FirmwareRevision element, which
        /// OpenTestData reads as the first release. Errors are rethrown in the same wrapped form as
        /// in OpenTestData.
        /// </summary>
        public XDocument SaveTestData(Stream st, string brkr, SwVer revTU, string revLD, string snTU, string snLD)
        {
            XDocument doc = null;

            try
            {
                // Copies the visible selection's grids, notes and mechanical time into the arrays
                // first; notes and mechanical time are otherwise stored only when their boxes lose
                // focus.
                SaveTestData();

                // Every section is created empty so the code below can add children by name. Hash
                // is created empty, and Settings.AddHash is called only after all content is in
                // place and before the document is written to the stream.
                doc = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XComment("Contoso Instruments"),
                    new XElement("AC-PRO-II",
                        new XElement("DateTime", DateTime.Now.ToString()),
                        new XElement("InfoProRevision", Assembly.GetEntryAssembly().GetName().Version),
                        new XElement("FirmwareRevision", revTU != null ? revTU.ToString() : null),
                        new XElement("FirmwareRevLD", revLD),
                        new XElement("SerialNumber", snTU),
                        new XElement("SerNumberLD", snLD),
                        new XElement("BreakerName", brkr),
                        new XElement("SystemSettings"),
                        new XElement("Settings"),
                        new XElement("Personality"),
                        new XElement("TestData", ""),
                        new XElement("TripData", ""),
                        new XElement("PickupCurrents", ""),
                        new XElement("TestNotes", ""),
                        new XElement("Hash", "")));
                       
                Settings.SaveSysSettings(doc, _sysSettings, revTU);
                Settings.SaveDevSettings(doc, _devSettings, revTU);
                Settings.SavePersonality(doc, _personality, revTU);

                // Only rows whose three texts are all non-null are written, three elements each.
                // Cleared rows hold empty strings, so they are written as empty elements and read
                // back as empty text.
                for (int t = 0; t < _tripData.GetLength(0); t++)
                    for (int r = 0; r < _tripData.GetLength(1); r++)
                        if (_tripData[t, r] != null && _tripData[t, r].Item1 != null && _tripData[t, r].Item2 != null && _tripData[t, r].Item3 != null)
                        {
                            doc.Root.Element("TripData").Add(new XElement(string.Format("TripTypeT{0}R{1}", t, r), _tripData[t, r].Item1.ToString()));
                            doc.Root.Element("TripData").Add(new XElement(string.Format("TripCurrrentT{0}R{1}", t, r), _tripData[t, r].Item2.ToString()));
                            doc.Root.Element("TripData").Add(new XElement(string.Format("TripTimeT{0}R{1}", t, r), _tripData[t, r].Item3.ToString()));
                        }

                // Null slots are skipped; empty strings are written.
                for (int t = 0; t < _pickupCurrents.GetLength(0); t++)
                    for (int r = 0; r < _pickupCurrents.GetLength(1); r++)
                        if (_pickupCurrents[t, r] != null)
                            doc.Root.Element("PickupCurrents").Add(new XElement(string.Format("PickupCurrentT{0}R{1}", t, r), _pickupCurrents[t, r]));

                // Notes still equal to the prompt text are left out.
                for (int t = 0; t < _testNotes.GetLength(0); t++)
                    if (_testNotes[t] != TEST_NOTES)
                        doc.Root.Element("TestNotes").Add(new XElement(string.Format("TestNotesT{0}", t), _testNotes[t]));

                // All four mechanical times are written, empty or not.
                for (int t = 0; t < _mechTime.GetLength(0); t++)
                    doc.Root.Element("TestData").Add(new XElement(string.Format("BreakerMechTimeT{0}", t), _mechTime[t]));

                Settings.AddHash(doc, "AC-PRO-II");
                doc.Save(st);
            }
            catch (Exception ex)
            {
                throw new Exception("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }

            return doc;
        }

        /// <summary>
        /// Prints one page of the eight-page report. Odd page p shows the tables for selection p /
        /// 2 (page 1 Phase A, 3 Phase B, 5 Phase C, 7 Ground) and the following even page the chart
        /// for the same selection. The selection is changed on the live control, which runs
        /// cBoxTCCtype_SelectedIndexChanged and so refreshes the grids, lists and band before they
        /// are read; page 8 restores the user's selection and ends the job.
        /// </summary>
        public void PrintTCCPage(PrintPageEventArgs e, ushort page, string fileName, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            Font font = new Font(new FontFamily("Arial"), 10, FontStyle.Regular);

            float X = e.MarginBounds.X;
            float Y = e.MarginBounds.Y;
            float Dy = (font.GetHeight(e.Graphics)) * 1.25f;

            e.Graphics.FillRectangle(Brushes.White, e.MarginBounds);

            Printer.PrintHeader(e, font, "TCC Tests Report", fileName, brkName, snTU, snLD, revTU, revLD, ref X, ref Y);

            Y += 2 * Dy;

            // Remembered once so page 8 can restore it.
            if (1 == page)
                _selectedType = cBoxTCCtype.SelectedIndex;

            if (1 == page % 2)
            {
                // Tables

                cBoxTCCtype.SelectedIndex = page / 2;

                Thread.Sleep(100);

                // Falls back to Phase A for the caption when nothing is selected (index -1).
                int index = cBoxTCCtype.SelectedIndex >= 0 && cBoxTCCtype.SelectedIndex < TCC_TYPE.Length ? cBoxTCCtype.SelectedIndex : 0;
                string text = "TCC: " + TCC_TYPE[index];

                float XCenter = X + e.MarginBounds.Width / 2;
                // Centres roughly by backing off four characters at the font size: with the
                // 10-point font the title starts 40 units left of the page centre.
                Printer.PrintLine(e, font, text, XCenter - TEST_HEADER.Length * font.Size, "", X, Y);

                Y += 2 * Dy;

                float TSy = Y;
                // Row 0 holds the column headers and rows 1 onwards the list items, one column per
                // sub-item; each item here has two texts for the two columns.
                string[,] list = new string[lstTCCSettings.Items.Count + 1, lstTCCSettings.Columns.Count];

                foreach (ColumnHeader header in lstTCCSettings.Columns)
                    list[0, header.Index] = header.Text;

                foreach (ListViewItem item in lstTCCSettings.Items)
                {
                    int column = 0;
                    foreach (ListViewItem.ListViewSubItem subitem in item.SubItems)
                        list[item.Index + 1, column++] = subitem.Text;
                }

                // TSy is passed by ref and is used afterwards as the top of the trip grid, while
                // TCy below starts again from Y so both lists share a top line.
                ListPrinter.PrintList(e, font, list, ref X, ref TSy);

                float TCy = Y;
                string[,] currents = new string[lstTestCurrents.Items.Count + 1, lstTestCurrents.Columns.Count];

                foreach (ColumnHeader header in lstTestCurrents.Columns)
                    currents[0, header.Index] = header.Text;

                foreach (ListViewItem item in lstTestCurrents.Items)
                {
                    int column = 0;
                    foreach (ListViewItem.ListViewSubItem subitem in item.SubItems)
                        currents[item.Index + 1, column++] = subitem.Text;
                }

                // The test-current list starts 50 units left of the page centre.
                float TCx = XCenter - 50;
                ListPrinter.PrintList(e, font, currents, ref TCx, ref TCy);

                TSy += Dy;

                // Copy taken so the pickup grid, printed from the page centre, starts at the same
                // height as the trip grid at the left margin; each PrintGrid call moves only its
                // own Y.
                float GYb = TSy;

                ListPrinter.PrintGrid(e, font, gridTCCTripData, true, 0.5f, ref X, ref TSy);
                ListPrinter.PrintGrid(e, font, gridPickupTests, true, 0.5f, ref XCenter, ref GYb);

                GYb += Dy / 2;

                // Notes box: from just below the pickup grid down to where the trip grid ended,
                // half the printable width less 3 units.
                Rectangle rectN = new Rectangle((int)XCenter, (int)GYb, e.MarginBounds.Width / 2 - 3, (int)(TSy - GYb));
                Pen pen = new Pen(Color.Black, 1);
                e.Graphics.DrawRectangle(pen, rectN);
                e.Graphics.DrawString(txtBoxNotes.Text != TEST_NOTES ? txtBoxNotes.Text : "Test notes", font, Brushes.Black, rectN);
                pen.Dispose();

                // Only the phase selections show the mechanical-time field, so the ground page
                // omits this line.
                if (txtBoxMechTime.Visible)
                    Printer.PrintLine(e, font, lblMechTime.Text + " " + txtBoxMechTime.Text + " " + lblMechTimeMS.Text, X, "", XCenter, TSy + (2 * Dy));

                e.HasMorePages = true;

            }
            else
            {
                // Chart page: the band fills the rest of the margin area below the header, drawn
                // by the same DrawTCC as the screen panel.
                Rectangle rect = new Rectangle((int)X, (int)Y, e.MarginBounds.Right - (int)X, e.MarginBounds.Height - (int)Y);
                DrawTCC(rect, e.Graphics);
                e.HasMorePages = true;
            }

            // Page 8 is the Ground chart page: restoring the selection reruns the selector
            // handler, and HasMorePages false ends the print job.
            if (8 == page)
            {
                cBoxTCCtype.SelectedIndex = _selectedType;
                e.HasMorePages = false;
            }

            Printer.PrintFooter(e, font, page, 8);
            font.Dispose();
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Runs once when the control loads: shows the instructions and the notes prompt, then
        /// builds the grids, the selector entries and the plot arrays.
        /// </summary>
        private void TCC_Load(object sender, EventArgs e)
        {
            txtBoxInstructions.Text = INSTRUCTIONS;
            txtBoxNotes.Text = TEST_NOTES;
            
            SetTCCTripsGrid();
        }

        /// <summary>
        /// Callback for the Settings loaders and the route for errors to the owner; with no
        /// subscriber the message is dropped.
        /// </summary>
        private void ShowError(object msg)
        {
            Command?.Invoke(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR, msg, TEST_HEADER));
        }

        /// <summary>
        /// Refills the settings list for the visible selection. Values are kept in scaled units: LT
        /// pickup in tenths of amps, LT delay in tenths of seconds, ST and GF delays in hundredths.
        /// Each row stays blank when its protection is off, except Inst pickup, which shows 12 × CT
        /// when Inst is off and InstOverride is set.
        /// </summary>
        private void DispTCCParameters()
        {
            try
            {
                // One decimal for CT ratings up to 225 A, none above: LT pickup 1234 shows as
                // "123.4 A" with a 200 A CT and "123 A" with an 800 A CT.
                string decimals = _sysSettings.CTRating <= 225 ? "1" : "0";

                DeviceSettings ds = _devSettings;

                lstTCCSettings.Items.Clear();

                lstTCCSettings.Items.Add(new ListViewItem(new string[] { "CT Primary", _sysSettings.CTRating > 0 ? _sysSettings.CTRating.ToString() + " A" : "" }));

                // With no selection (-1) only the CT line is listed.
                switch (cBoxTCCtype.SelectedIndex)
                {
                    case 0:   // Phase A
                    case 1:   // Phase B
                    case 2:   // Phase C
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "LT Pickup", ds.LTEnabled != 0 ? ((float)ds.LTPickup / 10).ToString("F" + decimals) + " A" : "" }));
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "LT Delay", ds.LTEnabled != 0 ? (ds.LTDelay / 10F).ToString() + " Sec" : "" }));
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "ST Pickup", ds.STEnabled != 0 ? ds.STPickup.ToString() + " A" : "" }));
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "ST Delay", ds.STEnabled != 0 ? (ds.STDelay / 100F).ToString() + " Sec" : "" }));
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "ST I²T", ds.STEnabled != 0 ? (ds.STI2T != 0 ? "ON" : "OFF") : "" }));
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "Inst Pickup", ds.InstantEnabled != 0 ? ds.InstantPickup.ToString() + " A" :
                            (_personality.InstOverride != 0 ? (12 * _sysSettings.CTRating).ToString() + " A" : "") }));
                        break;
                    case 3:   // Ground

                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "GF Pickup", ds.GFType > 0 ? ds.GFPickup.ToString() + " A" : "" }));
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "GF Delay", ds.GFType > 0 ? (ds.GFDelay / 100F).ToString() + " Sec" : "" }));
                        // The low two bits of GFI2T index the slope name table.
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "GF Slope", ds.GFType > 0 ? Ranges.GF_SLOPE_NAME[ds.GFI2T & 0x3] : "" }));
                        break;
                }

            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Appends the QT row for the visible selection to the settings list, removing any QT row
        /// already there so repeated clicks do not pile them up. The CT line is added first when
        /// the list is empty, so the QT row never stands alone.
        /// </summary>
        private void DispQTTCCParameters()
        {
            try
            {
                DeviceSettings ds = _devSettings;

                if (0 == lstTCCSettings.Items.Count)
                    lstTCCSettings.Items.Add(new ListViewItem(new string[] { "CT Primary", _sysSettings.CTRating.ToString() + " A" }));

                lstTCCSettings.Items.Remove(lstTCCSettings.FindItemWithText("QT Inst Pickup"));
                lstTCCSettings.Items.Remove(lstTCCSettings.FindItemWithText("QT Ground Fault"));

                switch (cBoxTCCtype.SelectedIndex)
                {
                    case 0:   // Phase A
                    case 1:   // Phase B
                    case 2:   // Phase C
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "QT Inst Pickup", ds.QTInstPickup > 0 ? ds.QTInstPickup.ToString() + " A" : "" }));
                        break;
                    case 3:   // Ground
                        lstTCCSettings.Items.Add(new ListViewItem(new string[] { "QT Ground Fault", ds.GFQTPickup > 0 ? ds.GFQTPickup.ToString() + " A" : "" }));
                        break;
                }
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Lists recommended injection currents. LT is three times LT pickup, lowered to 85% of ST
        /// pickup and then of Inst pickup when those are on; ST, Inst and GF are 1.15 times their
        /// pickups whether or not enabled. Example: LT pickup 1000 (100 A) gives 300 A, ST pickup
        /// 300 A lowers it to 255 A, and Inst pickup 2000 A leaves it there.
        /// </summary>
        private void DispTestCurrents()
        {
            try
            {
                DeviceSettings ds = _devSettings;

                double LTTest = ds.LTPickup / 10D * 3;
                if (ds.STEnabled != 0 && LTTest > ds.STPickup * 0.85)
                    LTTest = ds.STPickup * 0.85;
                if (ds.InstantEnabled != 0 && LTTest > ds.InstantPickup * 0.85)
                    LTTest = ds.InstantPickup * 0.85;

                string decimals = _sysSettings.CTRating <= 225 ? "1" : "0";

                lstTestCurrents.Items.Clear();

                lstTestCurrents.Items.Add(new ListViewItem(new string[] { "LT Test Current", LTTest.ToString("F" + decimals) + " A" }));
                lstTestCurrents.Items.Add(new ListViewItem(new string[] { "ST Test Current", (ds.STPickup * 1.15).ToString() + " A (1.15 * STPU)" }));
                lstTestCurrents.Items.Add(new ListViewItem(new string[] { "Inst Test Current", (ds.InstantPickup * 1.15).ToString() + " A (1.15 * IPU)" }));
                lstTestCurrents.Items.Add(new ListViewItem(new string[] { "GF Test Current", (ds.GFPickup * 1.15).ToString() + " A (1.15 * GFPU)" }));

                lstTestCurrents.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                // A width of -2 sizes the last column to its header and the remaining list width.
                lstTestCurrents.Columns[1].Width = -2;
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// One-time set-up from TCC_Load: adds MAX_TRIPS empty trip rows and one row per pickup
        /// test if the grids are empty, sizes both grids to their rows, places the notes box,
        /// allocates the plot arrays and fills the selector.
        /// </summary>
        private void SetTCCTripsGrid()
        {
            try
            {
                // Trips

                if (0 == gridTCCTripData.Rows.Count)
                {
                    for (int tc = 0; tc < MAX_TRIPS; tc++)
                    {
                        object[] row = new object[] { };

                        gridTCCTripData.Rows.Add(row);
                    }
                }

                // Each grid is sized to header plus visible rows plus 2 pixels of border, since
                // both have their scroll bars turned off.
                gridTCCTripData.Height = gridTCCTripData.ColumnHeadersHeight +
                    gridTCCTripData.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + 2
                ;

                if (0 == gridPickupTests.Rows.Count)
                {
                    for (int r = 0; r < PICKUP_TESTS.Length; r++)
                    {
                        // Fills the mark and label columns; the current column stays empty.
                        object[] row = new object[] { PICKUP_MARK, PICKUP_TESTS[r] };

                        gridPickupTests.Rows.Add(row);

                        gridPickupTests.Rows[r].Cells[0].Style.ForeColor = PICKUP_COLORS[r];
                    }
                }

                gridPickupTests.Height = gridPickupTests.ColumnHeadersHeight +
                    gridPickupTests.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + 2
                ;

                // The notes box starts 10 pixels below the pickup grid and ends level with the
                // bottom of the trip grid.
                txtBoxNotes.Top = gridPickupTests.Top + gridPickupTests.Height + MAX_TRIPS;
                txtBoxNotes.Height = gridTCCTripData.Bottom - txtBoxNotes.Top;


                // Allocated before the selector is filled: setting SelectedIndex below runs the
                // selector handler, whose ClearTCCTrips and PlotTrips need these arrays.
                _TCCTrips = new PointF[MAX_TRIPS];
                _TCCPickups = new double[gridPickupTests.Rows.Count];

                lstTCCSettings.Columns[0].Width = lstTCCSettings.Width / 2;
                lstTCCSettings.Columns[lstTCCSettings.Columns.Count - 1].Width = -2;

                lstTestCurrents.Columns[lstTestCurrents.Columns.Count - 1].Width = -2;

                // Setting index 0 raises SelectedIndexChanged, so the first selection's grids and
                // band are ready before Load returns.
                cBoxTCCtype.Items.AddRange(TCC_TYPE);
                cBoxTCCtype.SelectedIndex = 0;

                SetPhaseOptions();
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Resets both grids for the selected type: every trip row gets that type's trip list and
        /// blank cells, and each pickup row is blanked and locked when the type has no matching
        /// trip. It only blanks; SwitchTestData has to follow to bring back stored values. An
        /// out-of-range selection throws inside the loop and is logged, leaving the remaining rows
        /// as they were.
        /// </summary>
        private void SetPhaseOptions()
        {
            try
            {
                gridTCCTripData.ClearSelection();

                for (int r = 0; r < gridTCCTripData.Rows.Count; r++)
                {
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)gridTCCTripData.Rows[r].Cells[GRID_COLUMN_TRIP];
                    // The value is cleared before the item list, so no cell keeps a trip type that
                    // its new list lacks, such as "LT" after switching to Ground.
                    cell.Value = null;
                    cell.Items.Clear();

                    for (int t = 0; t < TRIP_TYPES[cBoxTCCtype.SelectedIndex].Length; t++)
                        if (TRIP_TYPES[cBoxTCCtype.SelectedIndex][t] != null)
                            cell.Items.Add(TRIP_TYPES[cBoxTCCtype.SelectedIndex][t]);

                    for (int c = 1; c < gridTCCTripData.ColumnCount; c++)
                        gridTCCTripData.Rows[r].Cells[c].Value = "";
                }

                gridPickupTests.ClearSelection();

                for (int r = 0; r < gridPickupTests.Rows.Count; r++)
                {
                    gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].Value = "";
                    // On Ground rows 0 to 2 are locked and only the GF row is editable; on a phase
                    // only the GF row is locked.
                    gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].ReadOnly = TRIP_TYPES[cBoxTCCtype.SelectedIndex][r] == null;

                    // Editable cells take the colour of the trip grid's current cells, locked ones
                    // light grey.
                    gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].Style.BackColor = gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].ReadOnly ? Color.LightGray : gridTCCTripData.Rows[0].Cells[GRID_COLUMN_CURRENT].Style.BackColor;
                }            
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills a trip row's Time Range cell with the band of acceptable trip times at the entered
        /// current, as "min - max" with two decimals, or blank. Each curve time is multiplied by
        /// 0.8264 for the lower and 1.2345 for the upper limit. PassFail later splits this text on
        /// spaces, so its format has to stay "a - b".
        /// </summary>
        private void SetTimeRange(int row)
        {
            try
            {
                DeviceSettings dS = _devSettings;

                string trip = "";
                double current = 0, tMin = 0, tMax = 0;

                if (gridTCCTripData.Rows[row].Cells[GRID_COLUMN_CURRENT].Value != null && gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TRIP].Value != null)
                {
                    // A current that does not parse stays 0, which makes the curve time infinite
                    // and leaves the range blank.
                    double.TryParse(gridTCCTripData.Rows[row].Cells[GRID_COLUMN_CURRENT].Value.ToString(), out current);

                    trip = gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TRIP].Value.ToString();
                    switch (trip)
                    {
                        case "LT":
                            if (dS.LTEnabled != 0)
                            {
                                // Example: LT delay 40 (4 s), LT pickup 1000 (100 A), 600 A
                                // entered: 36 × 4 / 6² = 4 s, giving 3.31 - 4.94.
                                tMin = 36 * dS.LTDelay / 10D / Math.Pow((current / (dS.LTPickup / 10D)), 2) * 0.8264;
                                tMax = 36 * dS.LTDelay / 10D / Math.Pow((current / (dS.LTPickup / 10D)), 2) * 1.2345;
                            }
                            break;
                        case "ST":
                            if (dS.STEnabled != 0)
                            {
                                // The I²T slope applies only below 10 × LT pickup; above it, or
                                // with I²T off, the flat TST_OFF band is used. Example: ST delay
                                // 20 (0.2 s), LT pickup 100 A, 500 A entered: 100 × 0.2 / 5² = 0.8
                                // s, giving 0.66 - 0.99.
                                if (dS.STI2T != 0 && current < 10 * (dS.LTPickup / 10D))
                                {
                                    tMin = 100 * dS.STDelay / 100D / Math.Pow((current / (dS.LTPickup / 10D)), 2) * 0.8264;
                                    tMax = 100 * dS.STDelay / 100D / Math.Pow((current / (dS.LTPickup / 10D)), 2) * 1.2345;
                                }
                                else
                                {
                                    tMin = TST_OFF_MIN;
                                    tMax = TST_OFF_MAX;
                                }
                            }
                            break;
                        case "Inst":
                            // Inst has no lower bound here, so its range reads 0.00 - 0.05.
                            if (dS.InstantEnabled != 0)
                                tMax = 0.05;
                            break;
                        case "GF":
                            // Slope 1 follows 0.36 × delay / (I / CT)² up to 0.6 × CT; slope 2
                            // follows 1024 × delay / (I / pickup)⁵ up to 4 × pickup; otherwise the
                            // TGF_OFF band. Example for slope 1: CT 800 A, GF delay 30 (0.3 s),
                            // 200 A entered: 0.108 / 0.25² = 1.728 s, giving 1.43 - 2.13.
                            float GF_FIRST_CURVE_MXAR = 0.6F;
                            float GF_FIRST_CURVE_K = 0.36F;

                            if (dS.GFI2T == 1 && current <= GF_FIRST_CURVE_MXAR * _sysSettings.CTRating)
                            {
                                tMin = GF_FIRST_CURVE_K * dS.GFDelay / 100D / Math.Pow((current / _sysSettings.CTRating), 2) * 0.8264;
                                tMax = GF_FIRST_CURVE_K * dS.GFDelay / 100D / Math.Pow((current / _sysSettings.CTRating), 2) * 1.2345;
                            }
                            else
                            if (dS.GFI2T == 2 && current <= 4 * dS.GFPickup)
                            {
                                tMin = 1024 * dS.GFDelay / 100D / Math.Pow((current / dS.GFPickup), 5) * 0.8264;
                                tMax = 1024 * dS.GFDelay / 100D / Math.Pow((current / dS.GFPickup), 5) * 1.2345;
                            }
                            else
                            {
                                tMin = TGF_OFF_MIN;
                                tMax = TGF_OFF_MAX;
                            }
                            break;
                    }
                }

                // Shown only above 90% of the relevant pickup (LT pickup for non-GF rows unless LT
                // is off, GF pickup for GF rows) and when the upper time is positive and finite.
                // Example: with LT pickup 100 A a 90 A entry gives a blank range, since 90 is not
                // above 0.9 × 100.
                gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TIME_RANGE].Value = (trip != "GF" && (dS.LTEnabled == 0 || current > 0.9 * dS.LTPickup / 10D) ||
                    trip == "GF" && current > 0.9 * dS.GFPickup) && (tMax > 0 && !Double.IsInfinity(tMax)) ? tMin.ToString("F2") + " - " + tMax.ToString("F2") : "";
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Grades one trip row. Below 90% of the relevant pickup it returns "n/a"; otherwise the
        /// time has to lie inside the Time Range text and the current inside a window for the trip
        /// type, giving PASS or FAIL. A range that does not split into three words, or an unknown
        /// trip type, gives an empty result, and any exception is logged and also gives an empty
        /// result.
        /// </summary>
        string PassFail(int row)
        {
            string result = "";
            try
            {
                DeviceSettings dS = _devSettings;

                string trip = gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TRIP].Value?.ToString();
                double current = Convert.ToDouble(gridTCCTripData.Rows[row].Cells[GRID_COLUMN_CURRENT].Value);

                if ((trip != "GF" && ((dS.LTEnabled == 0) || (current > 0.9 * dS.LTPickup / 10D))) ||
                   (trip == "GF" && (current > 0.9 * dS.GFPickup)))
                {
                    // Splits "min - max" on spaces into min, "-" and max.
                    string[] timeRange = gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TIME_RANGE].Value.ToString().Split(' ');
                    if (timeRange.Length == 3)
                    {
                        double time = Convert.ToDouble(gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TIME].Value);
                        if (time >= Convert.ToDouble(timeRange[0]) && time <= Convert.ToDouble(timeRange[2]))
                        {
                            double lim;
                            switch (trip)
                            {
                                case "LT":
                                    // LT passes between 0.9 × LT pickup and 1.1 × the next pickup
                                    // above it, ST if on, else Inst. Example: LT pickup 100 A and
                                    // ST pickup 300 A give 90 < I < 330.
                                    lim = dS.STEnabled != 0 ? _devSettings.STPickup : _devSettings.InstantPickup;
                                    result = current > 0.9 * dS.LTPickup / 10D && current < 1.1 * (lim) ? TEST_PASS : TEST_FAIL;
                                    break;
                                case "ST":
                                    // The Inst pickup, already in whole amps, is the limit. With
                                    // Inst off, the top of the current axis is the limit.
                                    lim = dS.InstantEnabled != 0 ? _devSettings.InstantPickup : (uint)_xaxis.Last();
                                    result = current > 0.9 * (dS.STPickup) && current < 1.1 * lim ? TEST_PASS : TEST_FAIL;
                                    break;
                                case "Inst":
                                    // The top of the current axis is the upper limit here, so the
                                    // result depends on the axis set by the last coordinate
                                    // calculation. With Inst off the lower limit is 0.9 × 10.8 ×
                                    // CT.
                                    lim = (uint)_xaxis.Last();
                                    result = current > (0.9D * (dS.InstantEnabled != 0 ? dS.InstantPickup : 10.8 * _sysSettings.CTRating)) && current < 1.1 * (lim) ? TEST_PASS : TEST_FAIL;
                                    break;
                                case "GF":
                                    lim = (uint)_xaxis.Last();
                                    result = current > 0.9 * dS.GFPickup && current < 1.1 * (lim) ? TEST_PASS : TEST_FAIL;
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                            result = TEST_FAIL;
                    }
                }
                else
                    result = "n/a";
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Maps a trip-type text to whether that protection is on. Any text other than LT, ST, Inst
        /// and GF, null included, makes First throw InvalidOperationException, which this method
        /// does not catch.
        /// </summary>
        private bool TripTypeEnabled(string type)
        {
            DeviceSettings ds = _devSettings;

            return (new Tuple<string, bool>[] 
            {
                        new Tuple<string, bool> ("LT", ds.LTEnabled != 0),
                        new Tuple<string, bool> ("ST", ds.STEnabled != 0),
                        new Tuple<string, bool> ("Inst", ds.InstantEnabled != 0),
                        new Tuple<string, bool> ("GF", ds.GFType != 0)

            }).First(e => e.Item1 == type).Item2;
        }

        /// <summary>
        /// Writes the Result cell only when the range is neither null nor "n/a" and both time and
        /// current are non-empty; otherwise blanks it. A blank range still reaches PassFail, which
        /// then gives "n/a" for a current below threshold and an empty result otherwise.
        /// </summary>
        private void ShowTripResult(int row)
        {
            if (gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TIME_RANGE].Value != null && gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TIME_RANGE].Value.ToString() != "n/a" &&
                gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TIME].Value != null && gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TIME].Value.ToString().Length > 0 &&
                gridTCCTripData.Rows[row].Cells[GRID_COLUMN_CURRENT].Value != null && gridTCCTripData.Rows[row].Cells[GRID_COLUMN_CURRENT].Value.ToString().Length > 0)
                 gridTCCTripData.Rows[row].Cells[GRID_COLUMN_RESULT].Value = PassFail(row);
            else
                 gridTCCTripData.Rows[row].Cells[GRID_COLUMN_RESULT].Value = "";
        }

        /// <summary>
        /// Re-grades every row that has a stored entry for the visible selection, so new settings
        /// apply to data entered earlier.
        /// </summary>
        private void ShowTestTrips()
        {
            for (int r = 0; r < gridTCCTripData.Rows.Count; r++)
                if (_tripData[cBoxTCCtype.SelectedIndex, r] != null)
                {
                    SetTimeRange(r);
                    ShowTripResult(r);
                }
        }

        /// <summary>
        /// Stores a row for the visible selection only when the selection is in range and the trip,
        /// current and time cells are all non-null; empty strings count as present, so a row with a
        /// trip type and blank current or time is stored with empty text.
        /// </summary>
        private void SaveTripData(int row)
        {
            if (cBoxTCCtype.SelectedIndex >= 0 && cBoxTCCtype.SelectedIndex < _tripData.GetLength(0) &&
                gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TRIP].Value != null && gridTCCTripData.Rows[row].Cells[GRID_COLUMN_CURRENT].Value != null && gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TIME].Value != null)
                _tripData[cBoxTCCtype.SelectedIndex, row] = new Tuple<string, string, string>(gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TRIP].Value.ToString(), gridTCCTripData.Rows[row].Cells[GRID_COLUMN_CURRENT].Value.ToString(), gridTCCTripData.Rows[row].Cells[GRID_COLUMN_TIME].Value.ToString());
        }

        private void SaveTripData()
        {
            for (int r = 0; r < gridTCCTripData.Rows.Count; r++)
                SaveTripData(r);
        }

        /// <summary>
        /// Copies every pickup row of the grid into the visible selection's slots, turning null
        /// cells into empty strings.
        /// </summary>
        private void SavePickupCurrents()
        {
            for (int r = 0; r < gridPickupTests.Rows.Count; r++)
                _pickupCurrents[cBoxTCCtype.SelectedIndex, r] = gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].Value != null ? gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].Value.ToString() : "";
        }

        /// <summary>
        /// The prompt text itself is stored when the box still shows it.
        /// </summary>
        private void SaveTestNotes()
        {
            if (cBoxTCCtype.SelectedIndex >= 0 && cBoxTCCtype.SelectedIndex < cBoxTCCtype.Items.Count)
                _testNotes[cBoxTCCtype.SelectedIndex] = txtBoxNotes.Text;
        }

        private void SaveMechTime()
        {
            if (cBoxTCCtype.SelectedIndex >= 0 && cBoxTCCtype.SelectedIndex < cBoxTCCtype.Items.Count)
                _mechTime[cBoxTCCtype.SelectedIndex] = txtBoxMechTime.Text;
        }

        /// <summary>
        /// Pulls everything that may have been typed for the visible selection into the arrays;
        /// called before a file is written.
        /// </summary>
        private void SaveTestData()
        {
            SaveTripData();
            SavePickupCurrents();
            SaveTestNotes();
            SaveMechTime();
        }

        /// <summary>
        /// Shows the stored data of the newly selected type. Only non-null slots are written, so
        /// SetPhaseOptions has to run first to blank the rest and to give the trip cells the item
        /// list the stored trip type needs. Each restored row is re-graded, and the mechanical-time
        /// field is shown only for the phases (index below 3).
        /// </summary>
        private void SwitchTestData()
        {
            for (int r = 0; r < gridTCCTripData.Rows.Count; r++)
                if (_tripData[cBoxTCCtype.SelectedIndex, r] != null)
                {
                    gridTCCTripData.Rows[r].Cells[GRID_COLUMN_TRIP].Value = _tripData[cBoxTCCtype.SelectedIndex, r].Item1;
                    gridTCCTripData.Rows[r].Cells[GRID_COLUMN_CURRENT].Value = _tripData[cBoxTCCtype.SelectedIndex, r].Item2;
                    gridTCCTripData.Rows[r].Cells[GRID_COLUMN_TIME].Value = _tripData[cBoxTCCtype.SelectedIndex, r].Item3;
                    SetTimeRange(r);
                    ShowTripResult(r);
                }

            gridTCCTripData.Invalidate();

            for (int r = 0; r < gridPickupTests.Rows.Count; r++)
                if (_pickupCurrents[cBoxTCCtype.SelectedIndex, r] != null)
                    gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].Value = _pickupCurrents[cBoxTCCtype.SelectedIndex, r];

            gridPickupTests.Invalidate();

            txtBoxNotes.Text = _testNotes[cBoxTCCtype.SelectedIndex] ?? TEST_NOTES;
            txtBoxNotes.Invalidate();

            txtBoxMechTime.Text = _mechTime[cBoxTCCtype.SelectedIndex] ?? "";
            txtBoxMechTime.Invalidate();

            lblMechTime.Visible = lblMechTimeMS.Visible = txtBoxMechTime.Visible = cBoxTCCtype.SelectedIndex < 3;
        }

        /// <summary>
        /// Forgets the main and QT bands and empties both lists; test points and stored test data
        /// are kept.
        /// </summary>
        private void ClearTCC()
        {
            Array.Clear(_TCCmin, 0, _TCCmin.Length);
            Array.Clear(_TCCmax, 0, _TCCmax.Length);

            Array.Clear(_TCCQTmin, 0, _TCCQTmin.Length);
            Array.Clear(_TCCQTmax, 0, _TCCQTmax.Length);

            lstTCCSettings.Items.Clear();
            lstTestCurrents.Items.Clear();
        }

        /// <summary>
        /// Zeroes the plotted test points; DrawTCC skips zero entries.
        /// </summary>
        private void ClearTCCTrips()
        {
            Array.Clear(_TCCTrips, 0, _TCCTrips.Length);
            Array.Clear(_TCCPickups, 0, _TCCPickups.Length);
        }

        /// <summary>
        /// Resets the visible selection's stored trips to empty-string triples, its pickups to
        /// empty strings and its note to the prompt, then shows them. The stored mechanical time is
        /// not changed here; ClearTestData blanks only the box, and the array follows on the next
        /// SaveMechTime.
        /// </summary>
        private void ClearTripData()
        {
            for (int r = 0; r < gridTCCTripData.Rows.Count; r++)
            {
                _tripData[cBoxTCCtype.SelectedIndex, r] = new Tuple<string, string, string>("", "", "");
            }

            for (int r = 0; r < gridPickupTests.Rows.Count; r++)
            {
                _pickupCurrents[cBoxTCCtype.SelectedIndex, r] = "";
            }

            _testNotes[cBoxTCCtype.SelectedIndex] = TEST_NOTES;

            SwitchTestData();
        }

        /// <summary>
        /// Clears the visible selection's test data and the plotted points with the
        /// CellValueChanged handlers detached, so the cell writes in SwitchTestData do not run the
        /// per-cell save and grading, then repaints.
        /// </summary>
        private void ClearTestData()
        {
            gridTCCTripData.CellValueChanged -= gridTCCTripData_CellValueChanged;
            gridPickupTests.CellValueChanged -= gridPickupTests_CellValueChanged;

            ClearTripData();
            ClearTCCTrips();

            txtBoxMechTime.Text = "";
            txtBoxNotes.Text = TEST_NOTES;

            gridTCCTripData.CurrentCell = null;
            gridPickupTests.CurrentCell = null;

            pnlTCC.Invalidate();

            gridPickupTests.CellValueChanged += gridPickupTests_CellValueChanged;
            gridTCCTripData.CellValueChanged += gridTCCTripData_CellValueChanged;
        }

        /// <summary>
        /// Turns each trip row into a chart point. A current that does not parse or lies outside
        /// the current axis becomes 0; a time between 0 and YMIN is raised to YMIN, and a negative,
        /// unparsable or above-YMAX time becomes 0. A null or "0" time converts to 0 and is then
        /// raised to YMIN, so it plots at the bottom when its current is valid; a blank string
        /// fails to parse and stays 0. Example: 0.005 s becomes 0.01, 2500 s becomes 0.
        /// </summary>
        private void CalcTCCTrips()
        {
            try
            {
                for (int r = 0; r < _TCCTrips.Length; r++)
                {
                    try
                    {
                        gridTCCTripData.Rows[r].Cells[GRID_COLUMN_CURRENT].Style.ForeColor = System.Drawing.Color.Black;
                        _TCCTrips[r].X = Convert.ToSingle(gridTCCTripData.Rows[r].Cells[GRID_COLUMN_CURRENT].Value);
                        // With the axis at 10 to 10000, a 5 A entry is off the chart and is
                        // dropped.
                        if (_TCCTrips[r].X != 0 && (_TCCTrips[r].X < _xaxis[0] || _TCCTrips[r].X > _xaxis.Last()))
                            throw new Exception();
                    }
                    catch (Exception)
                    {
                        _TCCTrips[r].X = 0;
                    }

                    try
                    {
                        gridTCCTripData.Rows[r].Cells[GRID_COLUMN_TIME].Style.ForeColor = System.Drawing.Color.Black;
                        _TCCTrips[r].Y = Convert.ToSingle(gridTCCTripData.Rows[r].Cells[GRID_COLUMN_TIME].Value);
                        _TCCTrips[r].Y = _TCCTrips[r].Y < 0 ? _TCCTrips[r].Y : Math.Max(_TCCTrips[r].Y, YMIN);
                        if (_TCCTrips[r].Y != 0 && (_TCCTrips[r].Y < YMIN || _TCCTrips[r].Y > YMAX))
                            throw new Exception();
                    }
                    catch (Exception)
                    {
                        _TCCTrips[r].Y = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads each pickup current, 0 for an empty cell. One try covers the whole loop, so a
        /// non-numeric entry stops it and the rows after it keep their previous values.
        /// </summary>
        private void CalcTCCPickups()
        {
            try
            {
                for (int r = 0; r < _TCCPickups.Length; r++)
                    _TCCPickups[r] = gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].Value != null && gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].Value.ToString().Length > 0 ?
                        Convert.ToDouble(gridPickupTests.Rows[r].Cells[GRID_PICKUP_COLUMN_CURRENT].Value) : 0;
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Makes point c a copy of point c - 1 on both edges, a zero-length segment for a part of
        /// the curve that does not apply; c has to be at least 1.
        /// </summary>
        private void DuplicateTCCCoordinates(int c)
        {
            _TCCmin[c].X = _TCCmin[c - 1].X;
            _TCCmin[c].Y = _TCCmin[c - 1].Y;

            _TCCmax[c].X = _TCCmax[c - 1].X;
            _TCCmax[c].Y = _TCCmax[c - 1].Y;
        }

        /// <summary>
        /// Recomputes the main band for the visible selection and logs its points. With no
        /// selection both edges stay zero and nothing is drawn.
        /// </summary>
        private void CalcTCCCoordinates()
        {
            Array.Clear(_TCCmin, 0, _TCCmin.Length);
            Array.Clear(_TCCmax, 0, _TCCmax.Length);

            switch (cBoxTCCtype.SelectedIndex)
            {
                case 0:   // Phase A
                case 1:   // Phase B
                case 2:   // Phase C 
                    CalcTCCPhaseCoordinates();
                    break;
                case 3:   // Ground
                    CalcTCCGroundCoordinates();
                    break;
            }

            _logWriter.log(string.Format("TCC Min:{0}Max:{1}", string.Concat(Array.ConvertAll(_TCCmin, c => "{" + c.X.ToString() + "," + c.Y.ToString() + "}")),
                string.Concat(Array.ConvertAll(_TCCmax, c => "{" + c.X.ToString() + "," + c.Y.ToString() + "}"))));
        }

        private void CalcQTTCCCoordinates()
        {
            Array.Clear(_TCCQTmin, 0, _TCCQTmin.Length);
            Array.Clear(_TCCQTmax, 0, _TCCQTmax.Length);

            switch (cBoxTCCtype.SelectedIndex)
            {
                case 0:   // Phase A
                case 1:   // Phase B
                case 2:   // Phase C 
                    CalcQTTCCPhaseCoordinates();
                    break;
                case 3:   // Ground
                    CalcQTTCCGroundCoordinates();
                    break;
            }
        }

        /// <summary>
        /// Builds the phase band as eight points from top left to bottom right: C1 the pickup line
        /// at the top, C2 the start of the LT curve, C3 the LT curve at ST pickup, C4 the ST start,
        /// C5 the end of the ST slope, C6 the Inst pickup at the ST time, C7 the Inst pickup at the
        /// bottom and C8 the axis end. The lower edge uses 0.9 × each pickup and the lower flat
        /// times, the upper edge 1.1 × and the upper times. Most points whose setting is off copy
        /// the previous one.
        /// </summary>
        private void CalcTCCPhaseCoordinates()
        {
            try
            {
                DeviceSettings ds = _devSettings;

                // With LT off the CT rating stands in for LT pickup when scaling the axis and the
                // ST slope.
                double LTPU = ds.LTEnabled != 0 ? ds.LTPickup / 10D : _sysSettings.CTRating;

                // The axis starts at 10^floor(log10(0.7 × LT pickup)), capped at 100. Example: 100
                // A gives log10(70) ≈ 1.85, floor 1, so the axis runs 10 to 10000; 2000 A would
                // give 1000 but is capped, giving 100 to 100000.
                _xaxis = XAXIS.Select(x => x * Math.Min((int)Math.Pow(10D, Math.Floor(Math.Log10(0.7 * LTPU))), 100)).ToArray();

                int i = (int)COORDINATE.C1;

                if (ds.LTEnabled != 0)
                {
                    _TCCmin[i].X = (0.9F) * ((float)ds.LTPickup / 10F);
                    _TCCmax[i].X = (1.1F) * ((float)ds.LTPickup / 10F);
                }
                else
                if (ds.STEnabled != 0)
                {
                    _TCCmin[i].X = (0.9F) * ((float)ds.STPickup);
                    _TCCmax[i].X = (1.1F) * ((float)ds.STPickup);
                }
                else
                {
                    _TCCmin[i].X = (0.9F) * ((float)ds.InstantPickup);
                    _TCCmax[i].X = (1.1F) * ((float)ds.InstantPickup);
                }
                _TCCmin[i].Y = YMAX;
                _TCCmax[i].Y = YMAX;

                // *************************************
                i = (int)COORDINATE.C2;

                if (ds.LTEnabled != 0)
                {
                    _TCCmin[i].X = (0.9F) * ((float)ds.LTPickup / 10F);
                    // 36 × LT delay is the LT curve 36 × delay / (I / pickup)² at 1 × pickup,
                    // which falls to the delay itself at 6 × pickup. Example: LT delay 40 (4 s)
                    // gives 144 s.
                    _TCCmin[i].Y = 36F * ((ds.LTDelay / 10F));
                    _TCCmax[i].X = (1.1F) * ((float)ds.LTPickup / 10F);
                    _TCCmax[i].Y = 36F * ((ds.LTDelay / 10F));
                }
                else
                    DuplicateTCCCoordinates(i);

                // *************************************
                i = (int)COORDINATE.C3;

                if (ds.STEnabled != 0 && ds.LTEnabled != 0)
                {
                    _TCCmin[i].X = (0.9F) * ds.STPickup;
                    // LT curve value at ST pickup. Example: 144 s at pickup and an ST pickup three
                    // times LT pickup give 144 / 9 = 16 s.
                    _TCCmin[i].Y = 36F * ((ds.LTDelay / 10F)) / (float)Math.Pow((ds.STPickup / (double)((float)ds.LTPickup / 10F)), 2);
                    _TCCmax[i].X = (1.1F) * ds.STPickup;
                    _TCCmax[i].Y = 36F * ((ds.LTDelay / 10F)) / (float)Math.Pow((ds.STPickup / (double)((float)ds.LTPickup / 10F)), 2);
                }
                else
                    DuplicateTCCCoordinates(i);

                // *************************************
                i = (int)COORDINATE.C4;

                if (ds.STEnabled != 0)
                {
                    _TCCmin[i].X = (0.9F) * ds.STPickup;
                    // With ST I²T on the time is 100 × ST delay / (ST pickup / LT pickup)², never
                    // below the flat band; otherwise the flat band. Example: ST delay 0.2 s at 3 ×
                    // LT pickup gives 20 / 9 ≈ 2.22 s.
                    _TCCmin[i].Y = ds.STI2T != 0 ? Math.Max(100F * Convert.ToSingle(ds.STDelay / 100F) / (float)Math.Pow((ds.STPickup / LTPU), 2), TST_OFF_MIN) : TST_OFF_MIN;
                    _TCCmax[i].X = (1.1F) * ds.STPickup;
                    _TCCmax[i].Y = ds.STI2T != 0 ? Math.Max(100F * Convert.ToSingle(ds.STDelay / 100F) / (float)Math.Pow((ds.STPickup / LTPU), 2), TST_OFF_MAX) : TST_OFF_MAX;
                }
                else
                    DuplicateTCCCoordinates(i);

                // ***************************************
                i = (int)COORDINATE.C5;

                if (ds.STEnabled != 0)
                {
                    // Current where the ST slope, scaled by the lower factor, meets the flat time:
                    // 82.64 × delay / (I / LT pickup)² = flat time solved for I, then kept between
                    // 0.9 × ST pickup and 0.9 × Inst pickup. Example: LT pickup 100 A, delay 0.2
                    // s, flat 0.1834 s give 100 × √90.1 ≈ 949 A.
                    float x = (float)LTPU * (float)Math.Sqrt((82.64 * (ds.STDelay / 100F) / (TST_OFF_MIN)));
                    float y = ds.InstantEnabled != 0 ? (0.9F) * (float)ds.InstantPickup : float.MaxValue;
                    _TCCmin[i].X = Math.Min(Math.Max(x, (0.9F) * (float)ds.STPickup), y);
                    // If the slope is still above the flat time when it reaches Inst pickup, the
                    // point takes the slope time at Inst pickup instead of the flat time.
                    _TCCmin[i].Y = ds.InstantEnabled != 0 && ds.STI2T != 0 && ds.STPickup < 10 * LTPU && x > (0.9F) * (float)ds.InstantPickup ? 100F * ((ds.STDelay / 100F)) / (float)Math.Pow((ds.InstantPickup / LTPU), 2) : TST_OFF_MIN;

                    // Same for the upper edge with 123.45 and the upper flat time.
                    x = (float)LTPU * (float)Math.Sqrt(123.45 * (ds.STDelay / 100F) / (TST_OFF_MAX));
                    y = ds.InstantEnabled != 0 ? (1.1F) * (float)ds.InstantPickup : float.MaxValue;
                    _TCCmax[i].X = Math.Min(Math.Max(x, (1.1F) * (float)ds.STPickup), y);
                    _TCCmax[i].Y = ds.InstantEnabled != 0 && ds.STI2T != 0 && ds.STPickup < 10 * LTPU && x > (1.1F) * (float)ds.InstantPickup ? 100F * ((ds.STDelay / 100F)) / (float)Math.Pow((ds.InstantPickup / LTPU), 2) : TST_OFF_MAX;
                }
                else
                    DuplicateTCCCoordinates(i);

                // ***************************************
                i = (int)COORDINATE.C6;

                // With Inst off the ST flat band runs on to the axis end, or to 10.8 / 13.2 × CT
                // when InstOverride is set. With Inst on it ends at Inst pickup, on the ST flat
                // time if ST is on or on the LT curve if only LT is.
                if (ds.STEnabled != 0 || ds.InstantEnabled != 0)
                {
                    if (ds.InstantEnabled == 0)
                    {
                        _TCCmin[i].X = _personality.InstOverride == 0 ? _xaxis.Last() : 10.8F * _sysSettings.CTRating;
                        _TCCmin[i].Y = TST_OFF_MIN;

                        _TCCmax[i].X = _personality.InstOverride == 0 ? _xaxis.Last() : 13.2F * _sysSettings.CTRating;
                        _TCCmax[i].Y = TST_OFF_MAX;
                    }
                    else
                    if (ds.STEnabled != 0)
                    {
                        _TCCmin[i].X = (0.9F) * (float)ds.InstantPickup;
                        _TCCmin[i].Y = TST_OFF_MIN;

                        _TCCmax[i].X = (1.1F) * (float)ds.InstantPickup;
                        _TCCmax[i].Y = TST_OFF_MAX;
                    }
                    else
                    if (ds.LTEnabled != 0)
                    {
                        _TCCmin[i].X = (0.9F) * (float)ds.InstantPickup;
                        _TCCmin[i].Y = 36F * ((ds.LTDelay / 10F)) / (float)Math.Pow((ds.InstantPickup / (double)((float)ds.LTPickup / 10F)), 2);
                        _TCCmax[i].X = (1.1F) * (float)ds.InstantPickup;
                        _TCCmax[i].Y = 36F * ((ds.LTDelay / 10F)) / (float)Math.Pow((ds.InstantPickup / (double)((float)ds.LTPickup / 10F)), 2);
                    }
                    else
                        DuplicateTCCCoordinates(i);
                }
                else
                    DuplicateTCCCoordinates(i);

                // ***************************************
                i = (int)COORDINATE.C7;

                // Vertical drop at Inst pickup (or the override current) down to YMIN on the lower
                // edge and 0.05 s on the upper; with neither, a copy of C6.
                _TCCmin[i].X = ds.InstantEnabled != 0 ? (0.9F) * (float)ds.InstantPickup : (float)(_personality.InstOverride != 0 ? 10.8 * _sysSettings.CTRating : _TCCmin[i - 1].X);
                _TCCmin[i].Y = ds.InstantEnabled != 0 || _personality.InstOverride != 0 ? YMIN : _TCCmin[i - 1].Y;
                _TCCmax[i].X = ds.InstantEnabled != 0 ? (1.1F) * (float)ds.InstantPickup : (float)(_personality.InstOverride != 0 ? 13.2 * _sysSettings.CTRating : _TCCmax[i - 1].X);
                _TCCmax[i].Y = ds.InstantEnabled != 0 || _personality.InstOverride != 0 ? 0.05F : _TCCmax[i - 1].Y;

                // ***************************************
                i = (int)COORDINATE.C8;

                // Bottom run to the axis end when there is an instantaneous trip.
                if (ds.InstantEnabled != 0 || _personality.InstOverride != 0)
                {
                    _TCCmin[i].X = (float)_xaxis.Last();
                    _TCCmin[i].Y = YMIN;

                    _TCCmax[i].X = (float)_xaxis.Last();
                    _TCCmax[i].Y = 0.05F;
                }
                else
                    DuplicateTCCCoordinates(i);
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the ground band when GFType is above 0; otherwise both edges stay zero and the
        /// axis is not changed. C1 is the pickup line at the top, C2 the curve start at pickup, C3
        /// where the slope meets the flat band, C4 the flat band at the axis end, and C5 to C8
        /// copies of C4.
        /// </summary>
        private void CalcTCCGroundCoordinates()
        {
            try
            {
                DeviceSettings ds = _devSettings;

                if (ds.GFType > 0)
                {
                    // The axis starts at 10^floor(log10(0.1 × CT)), with no cap: an 800 A CT gives
                    // 10, so the axis runs 10 to 10000.
                    _xaxis = XAXIS.Select(x => x * (int)Math.Pow(10D, Math.Floor(Math.Log10(0.1 * _sysSettings.CTRating)))).ToArray();

                    int i;
                    float GF_FIRST_CURVE_MXAR = 0.6F;
                    float GF_FIRST_CURVE_K = 0.36F;

                    i = (int)COORDINATE.C1;

                    _TCCmin[i].X = (0.9F) * (float)ds.GFPickup;
                    _TCCmin[i].Y = YMAX;
                    _TCCmax[i].X = (1.1F) * (float)ds.GFPickup;
                    _TCCmax[i].Y = YMAX;

                    // *************************************
                    i = (int)COORDINATE.C2;

                    if (ds.GFI2T == 0 || ds.GFI2T == 1)
                    {
                        _TCCmin[i].X = (0.9F) * (float)ds.GFPickup;
                        // Slope 1 with pickup below 0.6 × CT starts at 0.36 × delay / (pickup /
                        // CT)²; otherwise the flat band. Example: CT 800 A, pickup 200 A, delay
                        // 0.3 s: 0.108 / 0.0625 = 1.728 s.
                        _TCCmin[i].Y = ds.GFI2T != 0 && (float)ds.GFPickup < GF_FIRST_CURVE_MXAR * _sysSettings.CTRating ?
                            GF_FIRST_CURVE_K * ((ds.GFDelay / 100F)) / (float)Math.Pow((ds.GFPickup / (double)_sysSettings.CTRating), 2) : TGF_OFF_MIN;
                        _TCCmax[i].X = (1.1F) * (float)ds.GFPickup;
                        _TCCmax[i].Y = ds.GFI2T != 0 && (float)ds.GFPickup < GF_FIRST_CURVE_MXAR * _sysSettings.CTRating ?
                            GF_FIRST_CURVE_K * ((ds.GFDelay / 100F)) / (float)Math.Pow((ds.GFPickup / (double)_sysSettings.CTRating), 2) : TGF_OFF_MAX;
                    }
                    else
                    if (ds.GFI2T == 2)
                    {
                        _TCCmin[i].X = (0.9F) * (float)ds.GFPickup;
                        // Slope 2 follows 1024 × delay / (I / pickup)⁵; since 4⁵ = 1024 it equals
                        // the delay at 4 × pickup. At pickup a 0.3 s delay gives 307.2 s.
                        _TCCmin[i].Y = 1024F * ((ds.GFDelay / 100F));
                        _TCCmax[i].X = (1.1F) * (float)ds.GFPickup;
                        _TCCmax[i].Y = 1024F * ((ds.GFDelay / 100F));
                    }

                    // *************************************
                    i = (int)COORDINATE.C3;

                    if (ds.GFI2T == 1 && (float)ds.GFPickup < GF_FIRST_CURVE_MXAR * _sysSettings.CTRating)
                    {
                        // Current where slope 1, scaled by the lower factor, falls to the flat
                        // time. Example: CT 800 A, delay 0.3 s, flat 0.284 s: 800 × √(0.0893 /
                        // 0.284) ≈ 448 A.
                        _TCCmin[i].X = _sysSettings.CTRating * (float)Math.Sqrt((GF_FIRST_CURVE_K * ((ds.GFDelay / 100F)) * 0.8264 / (TGF_OFF_MIN)));
                        _TCCmin[i].Y = TGF_OFF_MIN;
                        _TCCmax[i].X = _sysSettings.CTRating * (float)Math.Sqrt((GF_FIRST_CURVE_K * ((ds.GFDelay / 100F)) * 1.2345 / (TGF_OFF_MAX)));
                        _TCCmax[i].Y = TGF_OFF_MAX;
                    }
                    else
                    if (ds.GFI2T == 2)
                    {
                        // Same crossing for slope 2, scaled from 4 × pickup by a fifth root.
                        // Example: pickup 200 A, delay 0.3 s, flat 0.284 s: 800 × (0.1863 /
                        // 0.284)^0.2 ≈ 735 A.
                        _TCCmin[i].X = (float)(4 * ds.GFPickup) * (float)Math.Pow(((ds.GFDelay / 100F) * 0.62092 / TGF_OFF_MIN), 0.2);
                        _TCCmin[i].Y = TGF_OFF_MIN;
                        _TCCmax[i].X = (float)(4 * ds.GFPickup) * (float)Math.Pow(((ds.GFDelay / 100F) * 1.6935 / TGF_OFF_MAX), 0.2);
                        _TCCmax[i].Y = TGF_OFF_MAX;
                    }
                    else
                        DuplicateTCCCoordinates(i);

                    // ***************************************
                    i = (int)COORDINATE.C4;

                    _TCCmin[i].X = (float)_xaxis.Last();
                    _TCCmin[i].Y = TGF_OFF_MIN;
                    _TCCmax[i].X = (float)_xaxis.Last();
                    _TCCmax[i].Y = TGF_OFF_MAX;

                    // *************************************
                    i = (int)COORDINATE.C5;

                    DuplicateTCCCoordinates(i);

                    // ***************************************
                    i = (int)COORDINATE.C6;

                    DuplicateTCCCoordinates(i);

                    // ***************************************
                    i = (int)COORDINATE.C7;

                    DuplicateTCCCoordinates(i);

                    // ***************************************
                    i = (int)COORDINATE.C8;

                    DuplicateTCCCoordinates(i);
                }
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a neutral band from the NOL settings in the same eight-point layout: the pickup
        /// line, the I² curve from pickup to 12 × CT, then flat at that time to the axis end, with
        /// C5 to C8 copies of C4.
        /// </summary>
        private void CalcTCCNeutralCoordinates()
        {
           
            try
            {
                DeviceSettings settings = _devSettings;

                if (settings.NOLEnabled != 0)
                {
                    // Axis scaled from NOL pickup the way the phase axis is from LT pickup, capped
                    // at 100.
                    _xaxis = XAXIS.Select(x => x * Math.Min((int)Math.Pow(10D, Math.Floor(Math.Log10(0.7 * (settings.NOLPickup / 10F)))), 100)).ToArray();
                   
                    int i = (int)COORDINATE.C1;

                    _TCCmin[i].X = (0.9F) * (settings.NOLPickup / 10F);
                    _TCCmin[i].Y = YMAX;
                    _TCCmax[i].X = (1.1F) * (settings.NOLPickup / 10F);
                    _TCCmax[i].Y = YMAX;
                    
                    // *************************************
                    i = (int)COORDINATE.C2;
                    
                    _TCCmin[i].X = (0.9F) * (settings.NOLPickup / 10F);
                    // The curve 36 × delay × factor / (I / pickup)² evaluated at 0.9 × pickup,
                    // hence the divisor 0.81 = 0.9²; the upper edge uses 1.1 × pickup and 1.21.
                    _TCCmin[i].Y = 36F * ((settings.NOLDelay / 10F)) * 0.8264F / 0.81F;
                    _TCCmax[i].X = (1.1F) * (settings.NOLPickup / 10F);
                    _TCCmax[i].Y = 36F * ((settings.NOLDelay / 10F)) * 1.2345F / 1.21F;
                    
                    // *************************************
                    i = (int)COORDINATE.C3;

                    // Curve value at 12 × CT, the end of the sloped part.
                    _TCCmin[i].X = 12 * _sysSettings.CTRating;
                    _TCCmin[i].Y = 36F * ((settings.NOLDelay / 10F)) * 0.8264F / (float)Math.Pow((12 * _sysSettings.CTRating / (settings.NOLPickup / 10F)), 2);
                    _TCCmax[i].X = 12 * _sysSettings.CTRating;
                    _TCCmax[i].Y = 36F * ((settings.NOLDelay / 10F)) * 1.2345F / (float)Math.Pow((12 * _sysSettings.CTRating / (settings.NOLPickup / 10F)), 2);
                    
                    // *************************************
                    i = (int)COORDINATE.C4;
                    
                    // Flat at that same time out to the axis end.
                    _TCCmin[i].X = (float)_xaxis.Last();
                    _TCCmin[i].Y = 36F * ((settings.NOLDelay / 10F)) * 0.8264F / (float)Math.Pow((12 * _sysSettings.CTRating / (settings.NOLPickup / 10F)), 2);
                    _TCCmax[i].X = (float)_xaxis.Last();
                    _TCCmax[i].Y = 36F * ((settings.NOLDelay / 10F)) * 1.2345F / (float)Math.Pow((12 * _sysSettings.CTRating / (settings.NOLPickup / 10F)), 2);
                    
                    // *************************************
                    i = (int)COORDINATE.C5;
                    DuplicateTCCCoordinates(i);
                    
                    // ***************************************
                    i = (int)COORDINATE.C6;
                    DuplicateTCCCoordinates(i);
                    
                    // ***************************************
                    i = (int)COORDINATE.C7;
                    DuplicateTCCCoordinates(i);
                    
                    // ***************************************
                    i = (int)COORDINATE.C8;
                    DuplicateTCCCoordinates(i);
                }

            }
            catch(Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// QT phase band: a vertical line at QT pickup from the top down to YMIN (lower) or 0.05 s
        /// (upper), then along the bottom to the axis end. It uses whatever axis the last main
        /// calculation set; with QT pickup 0 both edges stay zero.
        /// </summary>
        private void CalcQTTCCPhaseCoordinates()
        {
            try
            {
                DeviceSettings ds = _devSettings;

                if (ds.QTInstPickup > 0)
                {
                    int i;

                    // *************************************
                    i = (int)COORDINATE.C1;

                    _TCCQTmin[i].X = (0.9F) * (float)ds.QTInstPickup;
                    _TCCQTmin[i].Y = YMAX;
                    _TCCQTmax[i].X = (1.1F) * (float)ds.QTInstPickup;
                    _TCCQTmax[i].Y = YMAX;

                    // *************************************
                    i = (int)COORDINATE.C2;

                    _TCCQTmin[i].X = (0.9F) * (float)ds.QTInstPickup;
                    _TCCQTmin[i].Y = YMIN;
                    _TCCQTmax[i].X = (1.1F) * (float)ds.QTInstPickup;
                    _TCCQTmax[i].Y = 0.05F;

                    // ***************************************
                    i = (int)COORDINATE.C3;

                    _TCCQTmin[i].X = (float)_xaxis.Last();
                    _TCCQTmin[i].Y = YMIN;
                    _TCCQTmax[i].X = (float)_xaxis.Last();
                    _TCCQTmax[i].Y = 0.05F;
                }
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Same shape for ground QT when GFQTType is above 0, with 0.07 s as the upper edge's
        /// bottom time.
        /// </summary>
        private void CalcQTTCCGroundCoordinates()
        {
            try
            {
                DeviceSettings ds = _devSettings;

                if (ds.GFQTType > 0)
                {
                    int i;

                    // *************************************
                    i = (int)COORDINATE.C1;

                    _TCCQTmin[i].X = (0.9F) * (float)ds.GFQTPickup;
                    _TCCQTmin[i].Y = YMAX;
                    _TCCQTmax[i].X = (1.1F) * (float)ds.GFQTPickup;
                    _TCCQTmax[i].Y = YMAX;

                    // *************************************
                    i = (int)COORDINATE.C2;

                    _TCCQTmin[i].X = (0.9F) * (float)ds.GFQTPickup;
                    _TCCQTmin[i].Y = YMIN;
                    _TCCQTmax[i].X = (1.1F) * (float)ds.GFQTPickup;
                    _TCCQTmax[i].Y = 0.07F;

                    // ***************************************
                    i = (int)COORDINATE.C3;

                    _TCCQTmin[i].X = (float)_xaxis.Last();
                    _TCCQTmin[i].Y = YMIN;
                    _TCCQTmax[i].X = (float)_xaxis.Last();
                    _TCCQTmax[i].Y = 0.07F;
                }
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws the whole chart into rct on gr, for the screen panel and for printing: a log time
        /// axis from YMIN to YMAX over all but the bottom 50 pixels, a log current axis of three
        /// decades from _xaxis right of a 60-pixel margin, then the red main band, the blue QT
        /// band, the trip points and the pickup marks. Any exception is logged and ends the
        /// drawing.
        /// </summary>
        private void DrawTCC(Rectangle rct, Graphics gr)
        {
            try
            {
                const int margin = 60;
                const int lm = 50;

                int xmin = rct.X + margin;

                SolidBrush br = new SolidBrush(Color.Black);
                Pen pen = new Pen(Color.Black, 1) { DashStyle = DashStyle.Solid };

                int gh = rct.Height - lm;

                gr.SmoothingMode = SmoothingMode.AntiAlias;
                gr.FillRectangle(Brushes.White, rct);

                // Labels for the six gridlines 0.01 to 1000 s; YMAX lies above the last one.
                string[] yval = { "0.01", "0.1", "1", "10", "100", "1000" };
                Font font = new System.Drawing.Font("Arial", 7 * FormMain.ZoomFactor, FontStyle.Regular);

                for (int t = 0; t <= 5; t++)
                {
                    // The time axis is a log scale from YMIN to YMAX (2000 s), about 5.3 decades
                    // over gh pixels. Example: on the 542-pixel panel gh is
                    // 492, and t = 1 s lands 2 / 5.301 × 492 ≈ 186 pixels above the bottom.
                    float y = gh - (float)((Math.Log10(0.01 * Math.Pow(10, t)) - Math.Log10(YMIN)) / (Math.Log10(YMAX) - Math.Log10(YMIN)) * gh);
                    pen.Color = Color.Gray;
                    gr.DrawLine(pen, xmin, rct.Y + y, rct.X + rct.Width, rct.Y + y);

                    if (t < 5)
                    {
                        pen.Color = Color.LightGray;
                        // m runs 2 to 9 because the bound is MAX_TRIPS (10), giving minor lines at
                        // 2 to 9 times each decade.
                        for (int m = 2; m < MAX_TRIPS; m++)
                            gr.DrawLine(pen, xmin, rct.Y + (gh - (float)((Math.Log10(0.01 * Math.Pow(10, t) * m) - Math.Log10(YMIN)) / (Math.Log10(YMAX) - Math.Log10(YMIN)) * gh)),
                                rct.X + rct.Width, rct.Y + (gh - (float)((Math.Log10(0.01 * Math.Pow(10, t) * m) - Math.Log10(YMIN)) / (Math.Log10(YMAX) - Math.Log10(YMIN)) * gh)));
                    }

                    SizeF size = gr.MeasureString(yval[t], font);
                    pen.Color = Color.Black;

                    // The bottom label is lifted by its full height to stay inside the chart; the
                    // others are centred on their line.
                    y -= t == 0 ? size.Height : size.Height / 2;
                    gr.DrawString(yval[t], font, br, xmin - size.Width - 2, rct.Y + y);
                }

                string lstr = "Time (Seconds)";
                // Moves the origin to the bottom left and turns 270 degrees so the title reads
                // upwards along the left edge; ResetTransform then restores normal drawing.
                gr.TranslateTransform(0, gr.VisibleClipBounds.Size.Height);
                gr.RotateTransform(270);
                gr.DrawString(lstr, font, br, lm + (gr.VisibleClipBounds.Size.Width - lm) / 2 - gr.MeasureString(lstr, font).Width / 2, rct.X + 2);
                gr.ResetTransform();

                const int n = 3;
                for (int t = 0; t <= n; t++)
                {
                    // Each decade gets an equal share of the width right of the margin: on the
                    // 378-pixel panel 318 / 3 = 106 pixels, with the ×2 minor line log10(2) × 106
                    // ≈ 32 pixels into it.
                    float dx = (rct.Width - margin) / (float)n;
                    float x = xmin + t * dx;
                    pen.Color = Color.Gray;
                    gr.DrawLine(pen, x, rct.Y, x, rct.Y + rct.Height - lm);

                    SizeF size = gr.MeasureString(_xaxis[t].ToString(), font);
                    pen.Color = Color.LightGray;

                    if (t < n)
                    {                        
                        for (int m = 2; m < MAX_TRIPS; m++)
                        {
                            float xm = x + dx * (float)Math.Log10(m);
                            gr.DrawLine(pen, xm, rct.Y, xm, rct.Y + rct.Height - lm);
                        }
                    }

                    pen.Color = Color.Black;

                    // The last label is right-aligned on its line so it stays inside; the others
                    // are centred.
                    x -= (t == n) ? size.Width + 2 : size.Width / 2;
                    gr.DrawString(_xaxis[t].ToString(), font, br, x, rct.Y + rct.Height - lm + MAX_TRIPS);
                }

                string cstr = "Current (A)";
                gr.DrawString(cstr, font, br, xmin + (rct.Width - margin) / 2 - gr.MeasureString(cstr, font).Width / 2, rct.Y + rct.Height - lm + 25);

                PointF[] TCCmin = new PointF[_TCCmin.Length];
                PointF[] TCCmax = new PointF[_TCCmax.Length];

                for (int k = 0; k < TCCmin.Length; k++)
                {
                    // Log mapping of current: with an axis of 10 to 10000 on the 378-pixel panel,
                    // 100 A lands (2 - 1) / (4 - 1) × 318 = 106 pixels right of the margin. Times
                    // map the same way as the gridlines.
                    TCCmin[k].X = xmin + (float)((Math.Log10(_TCCmin[k].X) - Math.Log10(_xaxis[0])) / (Math.Log10(_xaxis.Last()) - Math.Log10(_xaxis[0])) * (rct.Width - margin));
                    TCCmin[k].Y = rct.Y + gh - (float)((Math.Log10(_TCCmin[k].Y) - Math.Log10(YMIN)) / (Math.Log10(YMAX) - Math.Log10(YMIN)) * gh);

                    TCCmax[k].X = xmin + (float)((Math.Log10(_TCCmax[k].X) - Math.Log10(_xaxis[0])) / (Math.Log10(_xaxis.Last()) - Math.Log10(_xaxis[0])) * (rct.Width - margin));
                    TCCmax[k].Y = rct.Y + gh - (float)((Math.Log10(_TCCmax[k].Y) - Math.Log10(YMIN)) / (Math.Log10(YMAX) - Math.Log10(YMIN)) * gh);
                }

                // The band is drawn only if every mapped point of both edges lies inside the plot.
                // A zero current or time maps to an infinite position and fails this test, which
                // is how a cleared or unused band is left out.
                if (TCCmin.Max(p => p.X) <= rct.X + rct.Width && TCCmin.Max(p => p.Y) <= rct.Y + gh && TCCmin.Min(p => p.X) >= margin && TCCmin.Min(p => p.Y) >= 0 &&
                    TCCmax.Max(p => p.X) <= rct.X + rct.Width && TCCmax.Max(p => p.Y) <= rct.Y + gh && TCCmax.Min(p => p.X) >= margin && TCCmax.Min(p => p.Y) >= 0)
                {
                    pen.Color = Color.Red;
                    pen.Width = 2;

                    gr.DrawLines(pen, TCCmin);
                    gr.DrawLines(pen, TCCmax);

                    HatchBrush hbr = new HatchBrush(HatchStyle.BackwardDiagonal, Color.LightPink, Color.White);
                    // Lower edge forward then upper edge backward gives one closed outline for the
                    // hatch fill.
                    PointF[] points = TCCmin.Concat(TCCmax.Reverse()).ToArray();
                    gr.FillPolygon(hbr, points);
                    hbr.Dispose();
                }

                PointF[] TCCQTmin = new PointF[_TCCQTmin.Length];
                PointF[] TCCQTmax = new PointF[_TCCQTmax.Length];

                for (int k = 0; k < TCCQTmin.Length; k++)
                {
                    TCCQTmin[k].X = xmin + (float)((Math.Log10(_TCCQTmin[k].X) - Math.Log10(_xaxis[0])) / (Math.Log10(_xaxis.Last()) - Math.Log10(_xaxis[0])) * (rct.Width - margin));
                    TCCQTmin[k].Y = rct.Y + gh - (float)((Math.Log10(_TCCQTmin[k].Y) - Math.Log10(YMIN)) / (Math.Log10(YMAX) - Math.Log10(YMIN)) * gh);

                    TCCQTmax[k].X = xmin + (float)((Math.Log10(_TCCQTmax[k].X) - Math.Log10(_xaxis[0])) / (Math.Log10(_xaxis.Last()) - Math.Log10(_xaxis[0])) * (rct.Width - margin));
                    TCCQTmax[k].Y = rct.Y + gh - (float)((Math.Log10(_TCCQTmax[k].Y) - Math.Log10(YMIN)) / (Math.Log10(YMAX) - Math.Log10(YMIN)) * gh);
                }

                if (TCCQTmin.Max(p => p.X) <= rct.X + rct.Width && TCCQTmin.Max(p => p.Y) <= rct.Y + gh && TCCQTmin.Min(p => p.X) >= margin && TCCQTmin.Min(p => p.Y) >= 0 &&
                    TCCQTmax.Max(p => p.X) <= rct.X + rct.Width && TCCQTmax.Max(p => p.Y) <= rct.Y + gh && TCCQTmax.Min(p => p.X) >= margin && TCCQTmax.Min(p => p.Y) >= 0)
                {
                    // The QT edges use the pen's current width: 2 if the main band was drawn,
                    // otherwise 1.
                    pen.Color = Color.Blue;

                    gr.DrawLines(pen, TCCQTmin);
                    gr.DrawLines(pen, TCCQTmax);

                    HatchBrush hbr = new HatchBrush(HatchStyle.BackwardDiagonal, Color.LightBlue, Color.White);
                    PointF[] points = TCCQTmin.Concat(TCCQTmax.Reverse()).ToArray();
                    gr.FillPolygon(hbr, points);
                    hbr.Dispose();
                }

                pen.Width = 1;

                PointF[] TCCpts = new PointF[_TCCTrips.Length];
                for (int k = 0; k < TCCpts.Length; k++)
                {
                    // Only points with both current and time above zero are drawn; row k of the
                    // trip grid supplies the result that picks green for PASS and red otherwise.
                    if (_TCCTrips[k].X > 0 && _TCCTrips[k].Y > 0)
                    {
                        pen.Color = br.Color = (string)gridTCCTripData.Rows[k].Cells[GRID_COLUMN_RESULT].Value == TEST_PASS ? Color.Green : Color.Red;
                        TCCpts[k].X = xmin + (float)((Math.Log10(_TCCTrips[k].X) - Math.Log10(_xaxis[0])) / (Math.Log10(_xaxis.Last()) - Math.Log10(_xaxis[0])) * (rct.Width - margin));
                        TCCpts[k].Y = rct.Y + gh - (float)((Math.Log10(_TCCTrips[k].Y) - Math.Log10(YMIN)) / (Math.Log10(YMAX) - Math.Log10(YMIN)) * gh);

                        gr.DrawEllipse(pen, new RectangleF(TCCpts[k].X - 3, TCCpts[k].Y - 3, 6, 6));
                        gr.FillEllipse(br, new RectangleF(TCCpts[k].X - 3, TCCpts[k].Y - 3, 6, 6));
                    }
                }

                font = new System.Drawing.Font(font.FontFamily, 9 * FormMain.ZoomFactor, font.Style);
                for (int k = 0; k < _TCCPickups.Length; k++)
                {
                    if (_TCCPickups[k] != 0)
                    {
                        // The colour comes from the pickup row's mark cell, set in SetTCCTripsGrid
                        // from PICKUP_COLORS.
                        br.Color = gridPickupTests.Rows[k].Cells[0].Style.ForeColor;

                        float xp = xmin + (float)((Math.Log10(_TCCPickups[k]) - Math.Log10(_xaxis[0])) / (Math.Log10(_xaxis.Last()) - Math.Log10(_xaxis[0])) * (rct.Width - margin));

                        // Triangles sit just above the current axis, centred on the pickup
                        // current.
                        gr.DrawString(PICKUP_MARK, font, br, xp - gr.MeasureString(PICKUP_MARK, font).Width / 2, rct.Y + rct.Height - lm - 2);
                    }
                }

                font.Dispose();
                pen.Dispose();
                br.Dispose();
            }
            catch (Exception ex)
            {
                _logWriter.log("Method: " + MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Settings list, test-current list and band coordinates for the visible selection; the
        /// coordinate step also sets the current axis.
        /// </summary>
        private void PlotTCC()
        {
            
            DispTCCParameters();
            DispTestCurrents();
            CalcTCCCoordinates();
        }

        /// <summary>
        /// Reads the grids into plot points; has to follow a coordinate calculation, since
        /// CalcTCCTrips checks currents against the current axis.
        /// </summary>
        private void PlotTrips()
        {
            CalcTCCTrips();
            CalcTCCPickups();
        }

        /// <summary>
        /// Full refresh: ClearTCC drops the QT band too, so it needs Plot QT TCC again; the band
        /// and axis are recalculated before the trip points, and ShowTestTrips re-grades stored
        /// rows against the new settings before the repaint.
        /// </summary>
        private void Plot()
        {
            ClearTCC();
            PlotTCC();
            PlotTrips();
            ShowTestTrips();

            pnlTCC.Invalidate();
        }

        #endregion

        #region Events

        private void pnlTCC_Paint(object sender, PaintEventArgs e)
        {
            DrawTCC(new Rectangle(new Point(0, 0), pnlTCC.Size), e.Graphics);
        }

        /// <summary>
        /// Asks whether to clear test data. Yes and No both ask the owner for settings through
        /// Command, and the public Plot method later reads the answer from _clearTestData; Cancel
        /// raises nothing and leaves the flag false.
        /// </summary>
        private void btnPlotTCC_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(this, "Settings from Settings Tab will be plotted.\r\nDo you want to clear Test Data?", "InfoPro-AC", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            _clearTestData = result == DialogResult.Yes;

            if (result == DialogResult.Yes || result == DialogResult.No)
                Command?.Invoke(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SETTINGS, null, null));
        }

        /// <summary>
        /// Re-reads the test grids and re-grades the stored rows without recalculating the band.
        /// </summary>
        private void btnPlotTrips_Click(object sender, EventArgs e)
        {
            PlotTrips();
            ShowTestTrips();
            pnlTCC.Invalidate();
        }

        /// <summary>
        /// Adds the QT band over the main one; the button is created with Visible set to false in
        /// InitializeComponent.
        /// </summary>
        private void btnPlotQTTCC_Click(object sender, EventArgs e)
        {
            DispQTTCCParameters();
            CalcQTTCCCoordinates();
            pnlTCC.Invalidate();
        }

        /// <summary>
        /// Removes the bands and lists; test points stay on the chart.
        /// </summary>
        private void btnClearTCC_Click(object sender, EventArgs e)
        {
            ClearTCC();
            pnlTCC.Invalidate();
        }

        /// <summary>
        /// After confirmation clears only the visible selection's test data.
        /// </summary>
        private void btnClearTCCtrips_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to clear all the data you entered?", "InfoPro-AC", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                ClearTestData();
            }
        }

        /// <summary>
        /// Switches the visible selection. Handlers are detached because SetPhaseOptions blanks
        /// every pickup cell, and SavePickupCurrents, run by the first blank, would copy the blank
        /// grid over the newly selected type's stored currents. The grids are then refilled from
        /// that type's slots and the band and points are recalculated for it.
        /// </summary>
        private void cBoxTCCtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            gridTCCTripData.CellValueChanged -= gridTCCTripData_CellValueChanged;
            gridPickupTests.CellValueChanged -= gridPickupTests_CellValueChanged;

            SetPhaseOptions();
            SwitchTestData();

            ClearTCC();
            ClearTCCTrips();

            PlotTCC();
            PlotTrips();

            pnlTCC.Invalidate();

            gridPickupTests.CellValueChanged += gridPickupTests_CellValueChanged;
            gridTCCTripData.CellValueChanged += gridTCCTripData_CellValueChanged;
        }

        /// <summary>
        /// A trip or current change recomputes the range; a trip, current or time change stores the
        /// row; every change re-grades it. The order matters, since ShowTripResult reads the range
        /// just written.
        /// </summary>
        private void gridTCCTripData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && (e.ColumnIndex == GRID_COLUMN_TRIP || e.ColumnIndex == GRID_COLUMN_CURRENT))
                SetTimeRange(e.RowIndex);

            if (e.RowIndex >= 0 && (e.ColumnIndex == GRID_COLUMN_TRIP || e.ColumnIndex == GRID_COLUMN_CURRENT || e.ColumnIndex == GRID_COLUMN_TIME))
                SaveTripData(e.RowIndex);

            if (e.RowIndex >= 0)
                ShowTripResult(e.RowIndex);            
        }

        /// <summary>
        /// Any current edit stores all pickup rows of the visible selection.
        /// </summary>
        private void gridPickupTests_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == GRID_PICKUP_COLUMN_CURRENT)
                SavePickupCurrents();
        }

        /// <summary>
        /// Removes the prompt text when the box gains focus, so typing starts in an empty box.
        /// </summary>
        private void txtBoxNotes_Enter(object sender, EventArgs e)
        {
            if (TEST_NOTES == txtBoxNotes.Text)
                txtBoxNotes.Text = "";
        }

        /// <summary>
        /// Puts the prompt back when the box is left empty, then stores the text, so an empty note
        /// is stored as the prompt.
        /// </summary>
        private void txtBoxNotes_Leave(object sender, EventArgs e)
        {
            if (txtBoxNotes.Text == "")
                txtBoxNotes.Text = TEST_NOTES;

            SaveTestNotes();
        }

        /// <summary>
        /// The mechanical time is stored only here and in SaveTestData, not on each keystroke.
        /// </summary>
        private void txtBoxMechTime_Leave(object sender, EventArgs e)
        {
            SaveMechTime();
        }

        /// <summary>
        /// Shared by both grids: deselects every row of the grid that lost focus.
        /// </summary>
        private void grid_Leave(object sender, EventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            for (int r = 0; r < grid.Rows.Count; r++)
                grid.Rows[r].Selected = false;
        }

        #endregion
    }
}
