/*
 * Hosts two editable text grids for breaker trip-unit test results, and moves their contents to
 * and from CSV files and printed pages. One is a 20-row table built from TRIP_UNIT_TESTS and the
 * other a six-row notes table built from OTHER_TESTS. The constructor lays out both grids from
 * these cell tables. CollectTests and SaveTripUnitTests write two header lines followed by each
 * grid's CSV, and OpenTripUnitTests reads the same sequence back in the same order.
 * PrintTripUnitTestsPage draws one grid per page over two pages. Errors from grid setup and from
 * the unlock checkbox go out through the Command event, while the file methods throw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace ELVOVIO
{
    public partial class TripUnitTests : UserControl
    {
        /// <summary>
        /// Title for the notes grid. The same constant goes to SetGrid, to TextGridView.FromCSV
        /// when reading and to the page-2 print heading, so editing it changes all three at once.
        /// </summary>
        private const String OTHER_HEADER = "Other Tests / Notes";
        /// <summary>
        /// Title for the main test grid, used the same three ways as OTHER_HEADER: grid setup, CSV
        /// reading and the page-1 print heading.
        /// </summary>
        private const String TRIP_UNIT_TESTS_HEADER = "Trip Unit Tests";

        /// <summary>
        /// Shared logger taken from LogWriter.Instance. The file methods record a start message
        /// with the path, the source lines and an end message through it.
        /// </summary>
        private LogWriter _logWriter = LogWriter.Instance;

        /// <summary>
        /// Six rows of one cell each, all with WHOLE width, left alignment and identical flags,
        /// giving six free-text lines in gridOther. It is an instance field, so every TripUnitTests
        /// control builds its own cell objects when it is constructed.
        /// </summary>
        private TextGridCell[][] OTHER_TESTS = new TextGridCell[][]
        {
            new TextGridCell[] { new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true) },
            new TextGridCell[] { new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true) },
            new TextGridCell[] { new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true) },
            new TextGridCell[] { new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true) },
            new TextGridCell[] { new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true) },
            new TextGridCell[] { new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true) }
        };

        /// <summary>
        /// Twenty rows of exactly fifteen entries. Rows 0 to 3 form the heading: column 0 holds row
        /// labels and columns 1 and 2 sit under Setting as As-Found and As-Left. Columns 3 to 8 and
        /// 9 to 14 form the two outer groups, each split into A, B and C pairs of Amp and Seconds.
        /// Each Xn cell is followed by n-1 NONE entries, so X6 plus five NONE spans columns 3 to 8,
        /// and that count must be kept when editing a row. Rows 17 to 19 use only columns 1 to 4
        /// and 9 to 10, and their other cells carry all-false flags.
        /// </summary>
        private TextGridCell[][] TRIP_UNIT_TESTS = new TextGridCell[][]
        {
            new TextGridCell[]
            {
                new TextGridCell("123456789012345678", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, false, false, false),
                new TextGridCell("As-Found", TextGridCell.WIDTH_TYPE.X6, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("As-Left (also use TCC tab)", TextGridCell.WIDTH_TYPE.X6, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, false, false, false),
                new TextGridCell("Trip Unit Type", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X4, HorizontalAlignment.Center, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("Trip Unit Type", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X4, HorizontalAlignment.Center, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, false, false, false, false),
                new TextGridCell("Setting", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("A", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("B", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("C", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("A", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("B", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("C", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("As-Found", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("As-Left", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Amp", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Seconds", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Amp", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Seconds", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Amp", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Seconds", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Amp", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Seconds", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Amp", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Seconds", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Amp", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("Seconds", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("CT Rating", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("LT Pick-Up", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("LT Delay", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("ST Pick-Up", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("ST Delay", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("I Pick-Up", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("I Delay", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("GF Pick-Up", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("GF Delay", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("QT-GF Pick-Up", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("QT-GF Delay", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("QT-I Pick-Up", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("QT-I Delay", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true)
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, false, false),
                new TextGridCell("N", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("N", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false)
            },
            new TextGridCell[]
            {
                new TextGridCell("NOL Pick-Up", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false)
            },
            new TextGridCell[]
            {
                new TextGridCell("NOL Delay", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, false, false, false)
            }
        };

    public TripUnitTests()
        {
            InitializeComponent();
            // Must run after InitializeComponent. That call creates gridTripUnitTests and
            // gridOther, and InitGrids dereferences both, so swapping the two calls would fail
            // before either grid exists.
            InitGrids();
        }

        /// <summary>
        /// Fills both grids from the cell tables and stacks gridOther directly under
        /// gridTripUnitTests. Any exception goes to ShowError instead of escaping the constructor.
        /// </summary>
        private void InitGrids()
        {
            // Errors from either SetGrid call land in the catch. If the first call fails,
            // gridOther is neither moved nor filled and keeps its designer position.
            try
            {
                // Set up first because the position of gridOther below is computed from this
                // grid's Height as it stands after setup.
                gridTripUnitTests.SetGrid(TRIP_UNIT_TESTS_HEADER, TRIP_UNIT_TESTS);

                // Replaces the designer's top of 454 with a position one pixel below the first
                // grid. With the designer values (top 41, height 140) and no size change from
                // SetGrid, this gives 41 + 140 + 1 = 182.
                gridOther.Top = gridTripUnitTests.Top + gridTripUnitTests.Height + 1;
                gridOther.SetGrid(OTHER_HEADER, OTHER_TESTS);
            }
            catch (Exception ex)
            {
                // The exception object itself, not just its message, becomes the payload of the
                // Command event.
                ShowError(ex);
            }
        }

        /// <summary>
        /// Reports a problem by raising Command with the error command type, the given object and
        /// the prefix "Trip Unit Tests:". It never throws, so the caller carries on after it
        /// returns.
        /// </summary>
        private void ShowError(Object msg)
        {
            // With no handler attached, nothing is reported and no exception follows.
            if (Command != null)
            {
                // The payload is typed Object, so callers pass an Exception directly, as InitGrids
                // and the checkbox handler do. Receivers get the whole object rather than a
                // formatted string.
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR,
                    msg, "Trip Unit Tests:"));
            }
        }

        /// <summary>
        /// Loads a CSV produced by CollectTests into both grids. Any failure, including an
        /// unsupported extension, reaches the caller as a plain Exception whose message names this
        /// method.
        /// </summary>
        public void OpenTripUnitTests(string file)
        {
            try
            {
                // The path is logged before the extension check, so rejected files still appear in
                // the log.
                _logWriter.log(String.Format("Read Breaker Test Data From File \"{0}\"", file));

                // The check is case-insensitive through ToUpper, so "data.csv" and "DATA.CSV" both
                // pass. A name without an extension gives an empty string and goes to the else
                // branch. A null path makes GetExtension return null, which fails at ToUpper and
                // is rewrapped by the catch below.
                if (Path.GetExtension(file).ToUpper() == ".CSV")
                {
                    // The using block disposes the parser, closing the file, even when FromCSV
                    // throws partway through.
                    using (TextFieldParser Reader = new TextFieldParser(file))
                    {
                        // The first two lines are taken raw with ReadLine before any delimiter is
                        // set. They are the version and save-time lines that CollectTests writes,
                        // and the save-time line itself contains a comma, so reading it as fields
                        // would split it in two.
                        String versionLine = Reader.ReadLine();
                        String saveTimeLine = Reader.ReadLine();

                        // If the file has fewer than two lines, ReadLine yields null and the
                        // concatenation simply logs empty text in its place.
                        _logWriter.log("Saved by " + versionLine + ", " + saveTimeLine);

                        // From here on the parser splits each line at commas and honours quoted
                        // fields, so a comma typed inside cell text stays inside that cell.
                        Reader.TextFieldType = FieldType.Delimited;
                        Reader.SetDelimiters(",");
                        Reader.HasFieldsEnclosedInQuotes = true;
                        // With trimming off, a cell's leading and trailing spaces are kept, so
                        // padded text reads back exactly as it was saved.
                        Reader.TrimWhiteSpace = false;

                        // Both calls share one reader, so their order must match CollectTests:
                        // trip tests first, then notes.
                        TextGridView.FromCSV(gridTripUnitTests, TRIP_UNIT_TESTS_HEADER, Reader);
                        TextGridView.FromCSV(gridOther, OTHER_HEADER, Reader);
                    }
                }
                else
                {
                    // Thrown inside the try, so the caller sees it rewrapped. For "x.txt" the
                    // message becomes "Method: OpenTripUnitTests, Error: Unknown File Type: .txt".
                    throw new Exception(
                        String.Format("Unknown File Type: {0}", Path.GetExtension(file)));
                }

                // Logged only when both grids load without an exception.
                _logWriter.log(String.Format("Read Breaker Test Data End"));
            }
            catch (Exception ex)
            {
                // Only the message survives. The new Exception carries no inner exception, so the
                // original exception type and stack trace are not available to the caller.
                throw new Exception("Method: " + MethodBase.GetCurrentMethod().Name +
                                    ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes both grids to a CSV file using the text from CollectTests. Unsupported extensions
        /// and I/O errors come back as a plain Exception prefixed with the method name, in the same
        /// way as in OpenTripUnitTests.
        /// </summary>
        public void SaveTripUnitTests(string file, String brkr, String revTU, String snTU)
        {
            try
            {
                // As in OpenTripUnitTests, the path is logged before it is validated.
                _logWriter.log(String.Format("Save Breaker Test Data To File \"{0}\"", file));

                // Same case-insensitive .CSV check as OpenTripUnitTests. Nothing is collected or
                // written for other extensions.
                if (Path.GetExtension(file).ToUpper() == ".CSV")
                {
                    // The text is built before the StreamWriter opens, so a failure while
                    // collecting leaves any existing file untouched rather than truncated.
                    String DataBuffer = CollectTests();

                    // Opening a StreamWriter on a path overwrites any existing file and writes
                    // UTF-8. The using block flushes and closes it even if Write throws.
                    using (StreamWriter Writer = new StreamWriter(file))
                    {
                        Writer.Write(DataBuffer);
                    }
                }
                else
                {
                    // Becomes, for "x.txt", "Method: SaveTripUnitTests, Error: Unknown File Type:
                    // .txt" once the catch rewraps it.
                    throw new Exception(
                        String.Format("Unknown File Type: {0}", Path.GetExtension(file)));
                }

                _logWriter.log("Save Breaker Test Data End");
            }
            catch (Exception ex)
            {
                throw new Exception("Method: " + MethodBase.GetCurrentMethod().Name +
                                    ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Produces the whole save file as one string: a version line, a save-time line, then the
        /// CSV of gridTripUnitTests followed by that of gridOther. OpenTripUnitTests depends on
        /// this exact order, reading two raw lines and then each grid in turn. Any line added or
        /// reordered here must be mirrored there.
        /// </summary>
        public String CollectTests()
        {
            String DataBuffer = "";

            // Version of the process's entry assembly. The line ends with an explicit CR LF, so it
            // ends the same way on every platform.
            DataBuffer += String.Format("InfoPro-AC Ver: {0}\r\n",
                Assembly.GetEntryAssembly().GetName().Version);
            // Local time, not UTC. The pattern puts a comma between the date and the time, which
            // is why the reader consumes this line whole.
            DataBuffer += String.Format("Save Time: {0}\r\n", DateTime.Now.ToString("yyyy-MM-dd,HH:mm:ss"));
            DataBuffer += TextGridView.ToCSV(gridTripUnitTests);
            // Appended straight after the trip grid's text with no separator added here, so any
            // line break between the two sections has to come from ToCSV itself.
            DataBuffer += TextGridView.ToCSV(gridOther);

            return DataBuffer;
        }

        /// <summary>
        /// Draws one page of the report. Page 1 holds the trip-unit grid and page 2 the notes grid,
        /// each under the common header and above a footer numbered out of 2. The caller tracks the
        /// page number and calls again while HasMorePages is true. A page value other than 1 or 2
        /// prints the header and footer only and leaves HasMorePages as it was.
        /// </summary>
        public void PrintTripUnitTestsPage(PrintPageEventArgs e, UInt16 page,
            String fileName, String brkName, String snTU, String snLD, String revTU, String revLD)
        {
            // Created on each call and disposed at the end. Every heading and both grids print in
            // this 8-point Arial.
            Font font = new Font(new FontFamily("Arial"), 8, FontStyle.Regular);

            // Drawing starts at the top-left corner of the margin rectangle. From there x and y
            // move only as the Printer helpers advance them by reference.
            float x = e.MarginBounds.X;
            float y = e.MarginBounds.Y;
            // The line step is 1.25 times the font height on this Graphics. For a font height of
            // 12 units the step is 15, so the gap after the header below is 30.
            float height = font.GetHeight(e.Graphics) * 1.25f;

            // Clears only the margin area to white before anything is drawn on it.
            e.Graphics.FillRectangle(Brushes.White, e.MarginBounds);

            // PrintHeader takes x and y by reference, so later drawing starts from wherever it
            // leaves them.
            Printer.PrintHeader(e, font, "Trip Unit Tests Report", fileName, null, null, null, null, null, ref x, ref y);

            // Leaves two line steps between the report header and the grid title.
            y += 2 * height;

            if (page == 1)
            {
                // The heading is centred over the grid by adding the offset from
                // Printer.CenterText to the left margin x.
                Printer.PrintLine(e, font, TRIP_UNIT_TESTS_HEADER,
                    x + Printer.CenterText(e, font, gridTripUnitTests, TRIP_UNIT_TESTS_HEADER), "", x, y);

                // One line step separates the centred heading from the grid.
                y += height;
                ListPrinter.PrintGrid(e, font, gridTripUnitTests, 1, ref x, ref y);

                // Asks the print system to call again, which the caller answers with page 2.
                e.HasMorePages = true;
            }
            else if (page ==2)
            {
                // Same heading-then-grid sequence as page 1, applied to the notes grid.
                Printer.PrintLine(e, font, OTHER_HEADER,
                    x + Printer.CenterText(e, font, gridOther, OTHER_HEADER), "", x, y);

                y += height;
                ListPrinter.PrintGrid(e, font, gridOther, 1, ref x, ref y);

                // Ends the print job after the notes page.
                e.HasMorePages = false;
            }

            // Printed for every page value, always with a fixed total of 2 pages.
            Printer.PrintFooter(e, font, page, 2);
            font.Dispose();
        }

        /// <summary>
        /// Write-only property that sets the text beside the "Trip Unit Tests From:" label,
        /// replacing the designer's "----". DefaultValue tells the designer that an empty string is
        /// the default. There is no getter, so the value cannot be read back from here.
        /// </summary>
        [DefaultValue("")]
        public String Source
        {
            set { lblDTestsSrc.Text = value; }
        }

        /// <summary>
        /// Raised only by ShowError in this class, always with a CmdEventArgs of error type.
        /// Because it is declared as a plain EventHandler, subscribers must cast the arguments to
        /// reach the payload.
        /// </summary>
        public event EventHandler Command;

        /// <summary>
        /// Toggles editing of the main grid only, and gridOther is never touched. CheckedChanged
        /// fires only on a change, so until the first toggle the grid keeps whatever read-only
        /// state SetGrid left it in.
        /// </summary>
        private void chkBoxUnlock_CheckedChanged(object sender, EventArgs ea)
        {
            try
            {
                // The negation maps checked to editable: Checked true passes false to SetReadOnly,
                // and unchecking passes true.
                gridTripUnitTests.SetReadOnly(!chkBoxUnlock.Checked);
            }
            catch (Exception e)
            {
                // Failures in SetReadOnly are reported through Command instead of being thrown
                // back into the checkbox event.
                ShowError(e);
            }
        }
    }
}
