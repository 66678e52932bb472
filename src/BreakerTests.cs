/*
 * Hosts a breaker test report as seven TextGridView tables: project details, breaker information,
 * inspection, as-found and as-left electrical tests, comments, and other tests. The constructor
 * creates the controls, and InitGrids then fills each grid from its cell template and stacks the
 * grids using the height each one has once it is filled. OpenBreakerTests and SaveBreakerTests
 * move all seven grids through one CSV file that has two header lines, in a fixed section order
 * that CollectTests writes and the reader consumes in the same sequence. PrintBreakerTestsPage
 * spreads the grids over three pages, and the unlock check box switches read-only mode on five of
 * them. Setup and check-box errors go out through the Command event, while file errors are
 * rethrown with the method name prefixed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


using System.IO;

using Microsoft.VisualBasic.FileIO;

using System.Xml.Linq;
using System.Drawing.Printing;

namespace ELVOVIO
{
    public partial class BreakerTests : UserControl
    {
        /// <summary>
        /// Each heading is used in up to three places: as the grid title given to SetGrid, as the
        /// section argument given to TextGridView.FromCSV for the same grid, and as the printed
        /// heading on the report page.
        /// </summary>
        const string PROJECT_HEADER = "Project Information";
        const string BREAKER_INFO_HEADER = "Breaker Information";
        const string BREAKER_INSP_HEADER = "Inspection";
        const string COMMENTS_HEADER = "Comments";
        const string OTHER_HEADER = "Other Tests / Notes";
        /// <summary>
        /// The as-found and as-left headings belong to two grids built from identically shaped
        /// templates, so the report shows the two test sets side by side in the same layout.
        /// </summary>
        const string ELECTRIC_TESTS_HEADER_IN = "As-Found Breaker Electrical Tests";
        const string ELECTRIC_TESTS_HEADER_OUT = "As-Left Breaker Electrical Tests";

        /// <summary>
        /// Raised only by ShowError in this class, with a CmdEventArgs of error type; a host that
        /// wants to see grid setup or unlock failures has to subscribe here.
        /// </summary>
        public event EventHandler Command;

        /// <summary>
        /// Shared logger instance, used to record the start and end of every CSV read and write
        /// together with the file path.
        /// </summary>
        LogWriter _logWriter = LogWriter.Instance;

        #region 列表框数据
        /// <summary>
        /// Template for the project grid: three rows of seven cells each. The first two rows
        /// alternate label cells and empty entry cells, and the third row is entirely blank. Each
        /// row ends with an X2 cell followed by a NONE cell, so every row keeps the same cell
        /// count. Like the other templates, this is an instance field, so each BreakerTests builds
        /// its own cell objects.
        /// </summary>
        TextGridCell[][] PROJECT_INFO = new TextGridCell[][]
        {
            new TextGridCell[]
            {
                new TextGridCell("Project:", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("Date:", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("Location:", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Customer:", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("Tested By:", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("Testing Company:", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Left, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
            },
        };

        /// <summary>
        /// Template for the breaker information grid: 16 rows, each with a TEXT-width label and an
        /// X1 entry cell. Two of the rows have blank labels. The row count matches
        /// BREAKER_INSPECTION, so the two half-width printouts on page 2 have the same number of
        /// rows.
        /// </summary>
        TextGridCell[][] BREAKER_INFO = new TextGridCell[][]
        {
            new TextGridCell[]
            {
                new TextGridCell("Manufacturer:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true,true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Type/Model #:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Serial #:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Voltage:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Frame Rating:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("CT/Sensor Rating:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Interrupting Rating:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Elec Op or Mech Op:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Drawout or Bolt-in", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Trip Unit:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Control Voltage(s):", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Accessories:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Short Time Rating:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Other Ratings:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
        };

        /// <summary>
        /// Template for the inspection grid: 16 label and entry rows with the same two-cell shape
        /// as BREAKER_INFO, the last of them blank. The label arguments differ from the entry-cell
        /// arguments only in the flags and alignment.
        /// </summary>
        TextGridCell[][] BREAKER_INSPECTION = new TextGridCell[][]
        {
            new TextGridCell[]
            {
                new TextGridCell("Frame:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Primary Disconnects:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Secondary Disconnects:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Arc Chutes:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Main Contacts:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Arcing Contacts:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Interlocks:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Contact Alignment:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Mechanism operation:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Phase Barriers:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Contact Gap:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Contact Wipe:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Actuator Trip-Free:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("CT Polarity:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("CT Resistance:", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false,false, true, true),
            },
        };

        /// <summary>
        /// Template for the comments grid: six rows, each holding one WHOLE-width cell with empty
        /// text, so each row is a single free-text line.
        /// </summary>
        TextGridCell[][] OTHER_COMMENTS = new TextGridCell[][]
        {
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
                
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },

            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },

            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },

            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },

            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },
        };

        /// <summary>
        /// Template for the other tests grid, shaped exactly like OTHER_COMMENTS: six single
        /// WHOLE-width rows.
        /// </summary>
        TextGridCell[][] OTHER_TESTS = new TextGridCell[][]
        {
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },

            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },

            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },

            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },

            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.WHOLE, HorizontalAlignment.Left, false, false, true, true),
            },
        };

        /// <summary>
        /// Template for the as-found electrical grid: nine rows of seven cells, a TEXT label cell
        /// plus six more. In each row every X2 cell is followed by one NONE cell and every X3 cell
        /// by two NONE cells, so the A/B/C headings, the Breaker Closed/Open headings and the six
        /// X1 columns all take up the same six positions after the label. Header rows (A-Frame…C-C
        /// and A-B…C-A) are each followed by entry rows below them.
        /// </summary>
        TextGridCell[][] BREAKER_ELECTRICAL_TESTS_IN = new TextGridCell[][]
        {
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("A", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false,true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right,  false,false, true, true),
                new TextGridCell("B", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false,true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right,  false,false, true, true),
                new TextGridCell("C", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false,true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right,  false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Contact Resistance (µΩ):", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Right,  false,false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right,  false,false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Right,  false,false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right,  false,false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Right,  false,false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right,  false,false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Insulation Resistance (MΩ@1000Vdc):", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("Breaker Closed", TextGridCell.WIDTH_TYPE.X3, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("Breaker Open", TextGridCell.WIDTH_TYPE.X3, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("A-Frame", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("B-Frame", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("C-Frame", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("A-A", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("B-B", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("C-C", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("A-B", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("B-C", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("C-A", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Wiring (MΩ@500Vdc):", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X3, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X3, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
            },
        };

        /// <summary>
        /// Template for the as-left electrical grid, with the same nine rows, texts and widths as
        /// BREAKER_ELECTRICAL_TESTS_IN, so both test grids have identical shapes on screen, in the
        /// CSV and on the printed page.
        /// </summary>
        TextGridCell[][] BREAKER_ELECTRICAL_TESTS_OUT = new TextGridCell[][]
        {
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("A", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("B", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("C", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Contact Resistance (µΩ):", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X2, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Insulation Resistance (MΩ@1000Vdc):", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("Breaker Closed", TextGridCell.WIDTH_TYPE.X3, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("Breaker Open", TextGridCell.WIDTH_TYPE.X3, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("A-Frame", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("B-Frame", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("C-Frame", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("A-A", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("B-B", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("C-C", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("A-B", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("B-C", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("C-A", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X1, HorizontalAlignment.Center, false, true, true, true),
            },
            new TextGridCell[]
            {
                new TextGridCell("Wiring (MΩ@500Vdc):", TextGridCell.WIDTH_TYPE.TEXT, HorizontalAlignment.Left, true, true, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X3, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.X3, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
                new TextGridCell("", TextGridCell.WIDTH_TYPE.NONE, HorizontalAlignment.Right, false, false, true, true),
            },
        };
        #endregion

        /// <summary>
        /// The attribute gives designers and property grids an empty string as the default value.
        /// The label itself starts as "----" from InitializeComponent.
        /// </summary>
        [DefaultValue("")]
        public string Source
        {
            // Write-only: the text goes straight to the label next to "Breaker Tests From:" and
            // cannot be read back through this property.
            set { lblDTestsSrc.Text = value; }
        }

        public BreakerTests()
        {
            // Must run first, because every grid field stays null until InitializeComponent
            // creates it, and InitGrids dereferences them all.
            InitializeComponent();

            // Fills and positions the grids once per instance. Any failure here goes to ShowError
            // while the control is still being constructed.
            InitGrids();
        }

        /// <summary>
        /// Applies each template and heading to its grid, then arranges the layout: info and
        /// inspection sit side by side under the project grid, the as-found grid starts level with
        /// them, the as-left grid sits under the as-found grid, and comments and other tests share
        /// one row beneath everything. Each Top is computed after the grids above it have had
        /// SetGrid called, so it uses their current heights.
        /// </summary>
        private void InitGrids()
        {
            // An exception from any SetGrid stops the remaining layout steps. Grids already
            // handled keep their state, and the later ones keep their designer positions.
            try
            {
                // Filled first because the Top of the next two grids is taken from this grid's Top
                // and Height.
                gridProjectInfo.SetGrid(PROJECT_HEADER, PROJECT_INFO);

                // One pixel below the project grid. For example, with the designer's Top 41 and
                // Height 90 this gives 41 + 90 + 1 = 132.
                gridBreakerInfo.Top = gridProjectInfo.Top + gridProjectInfo.Height + 1;
                gridBreakerInfo.SetGrid(BREAKER_INFO_HEADER, BREAKER_INFO);

                // Uses the same Top as gridBreakerInfo so the two columns start level; their left
                // positions come from the designer (6 and 294).
                gridBreakerInsp.Top = gridProjectInfo.Top + gridProjectInfo.Height + 1;
                gridBreakerInsp.SetGrid(BREAKER_INSP_HEADER, BREAKER_INSPECTION);

                // The as-found grid is aligned with the top of the left column rather than stacked
                // under another grid.
                gridBrkTestIn.Top = gridBreakerInfo.Top;
                gridBrkTestIn.SetGrid(ELECTRIC_TESTS_HEADER_IN, BREAKER_ELECTRICAL_TESTS_IN);

                // Stacked one pixel under the as-found grid, using the height it has after its own
                // SetGrid.
                gridBrkTestOut.Top = gridBrkTestIn.Top + gridBrkTestIn.Height + 1;
                gridBrkTestOut.SetGrid(ELECTRIC_TESTS_HEADER_OUT, BREAKER_ELECTRICAL_TESTS_OUT);

                // Placed under whichever is lower: the bottom of the breaker info grid or the
                // bottom of the as-left grid. With the designer sizes the info column ends at 132
                // + 260 = 392, and the as-left grid at 242 + 102 = 344, so comments go at 393. The
                // inspection grid's height is not included in this comparison.
                gridComments.Top = Math.Max(gridBreakerInfo.Top + gridBreakerInfo.Height, gridBrkTestOut.Top + gridBrkTestOut.Height) + 1;
                gridComments.SetGrid(COMMENTS_HEADER, OTHER_COMMENTS);

                // Shares the comments grid's Top, forming the bottom row with comments on the left
                // and other tests on the right.
                gridOther.Top = gridComments.Top;
                gridOther.SetGrid(OTHER_HEADER, OTHER_TESTS);
            }
            catch (Exception ex)
            {
                // Reports the failure instead of throwing, so the constructor finishes even when
                // grid setup fails.
                ShowError(ex);
            }
        }

        /// <summary>
        /// Wraps msg, whether it is an exception or text, in an error-type CmdEventArgs with a
        /// "Breaker Tests:" prefix and raises Command.
        /// </summary>
        private void ShowError(object msg)
        {
            // With no subscriber nothing happens and the message is dropped; this is the situation
            // for calls made from the constructor, before any handler can be attached.
            if (Command != null)
            {
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR, msg, "Breaker Tests:"));
            }
        }

        /// <summary>
        /// Loads all seven grids from a CSV file previously written by SaveBreakerTests. Only the
        /// .csv extension is accepted, in any letter case. Every failure, including a missing file,
        /// a wrong extension or a parse error inside FromCSV, comes back to the caller as a new
        /// Exception whose message starts with the method name.
        /// </summary>
        public void OpenBreakerTests(string file)
        {
            try
            {
                // Logs the path before the extension check, so attempts with rejected file types
                // are recorded too.
                _logWriter.log(string.Format("Read Breaker Test Data From File \"{0}\"", file));

                // The comparison is on the upper-cased extension, so "a.csv" and "a.Csv" both
                // pass. A name with no extension yields an empty string and reaches the throw
                // below.
                if (Path.GetExtension(file).ToUpper() == ".CSV")
                {
                    // The parser is disposed when this block ends, and FromCSV reads only through
                    // it, so the grids must all be filled inside this block.
                    using (TextFieldParser parser = new TextFieldParser(file))
                    {
                        parser.TextFieldType = FieldType.Delimited;
                        // Comma-delimited with quoted fields allowed, so a cell value containing
                        // commas or line breaks can survive the save and reload. Whitespace is
                        // kept as-is, so leading and trailing spaces in cell text are not
                        // stripped.
                        parser.SetDelimiters(new string[] { "," });
                        parser.HasFieldsEnclosedInQuotes = true;
                        parser.TrimWhiteSpace = false;

                        // ReadLine returns the raw line without splitting it on commas. The
                        // save-time line therefore stays whole even though its date-time format
                        // contains a comma.
                        string strIdentif = parser.ReadLine(); // 标题
                        string strSaveTime = parser.ReadLine(); // 保存时间
                        // At end of file ReadLine returns null, which string concatenation treats
                        // as empty text, so a truncated file logs "Saved by , " and then fails
                        // inside FromCSV rather than here.
                        _logWriter.log("Saved by " + strIdentif + ", " + strSaveTime);

                        // The seven FromCSV calls share the parser's position, so their order must
                        // match the order CollectTests writes: project, breaker info, inspection,
                        // as-found, as-left, comments, other. Reordering either list shifts every
                        // later section.
                        TextGridView.FromCSV(gridProjectInfo, PROJECT_HEADER, parser);
                        TextGridView.FromCSV(gridBreakerInfo, BREAKER_INFO_HEADER, parser);
                        TextGridView.FromCSV(gridBreakerInsp, BREAKER_INSP_HEADER, parser);
                        TextGridView.FromCSV(gridBrkTestIn, ELECTRIC_TESTS_HEADER_IN, parser);
                        TextGridView.FromCSV(gridBrkTestOut, ELECTRIC_TESTS_HEADER_OUT, parser);
                        TextGridView.FromCSV(gridComments, COMMENTS_HEADER, parser);
                        TextGridView.FromCSV(gridOther, OTHER_HEADER, parser);
                    }
                }
                else
                {
                    // Thrown inside the try, so the caller receives it wrapped by the catch below
                    // with the method name prefixed.
                    throw new Exception(string.Format("Unknown File Type: {0}", Path.GetExtension(file)));
                }

                // Reached only when every section has been read without an exception.
                _logWriter.log(string.Format("Read Breaker Test Data End"));
            }
            catch (Exception ex)
            {
                // The caller gets a new Exception carrying only the text "Method:
                // OpenBreakerTests, Error: " plus the original message; the original exception is
                // not attached as the inner exception.
                throw new Exception("Method: " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the current grid contents to file as CSV, with the same extension check and
        /// exception wrapping as OpenBreakerTests. Only the file argument affects the output.
        /// </summary>
        public void SaveBreakerTests(string file, string brkr, string revTU, string snTU)
        {
            try
            {
                _logWriter.log(string.Format("Save Breaker Test Data To File \"{0}\"", file));

                if (Path.GetExtension(file).ToUpper() == ".CSV")
                {
                    // The whole text is built before the file is opened, so an exception raised
                    // while collecting the grids leaves any existing file untouched.
                    string text = CollectTests();
                    
                    // This StreamWriter constructor overwrites an existing file and writes UTF-8
                    // without a byte order mark, which keeps characters such as µ and Ω in the
                    // labels readable by TextFieldParser's default encoding handling.
                    using (StreamWriter writer = new StreamWriter(file))
                    {
                        writer.Write(text);
                    }
                }
                else
                {
                    // Same rejection as when opening: a wrong or absent extension is reported
                    // after the path has been logged.
                    throw new Exception(string.Format("Unknown File Type: {0}", Path.GetExtension(file)));
                }

                _logWriter.log(string.Format("Save Breaker Test Data End"));
            }
            catch (Exception ex)
            {
                // Wrapped the same way as in OpenBreakerTests, with "SaveBreakerTests" as the
                // method name in the message.
                throw new Exception("Method: " + System.Reflection.MethodBase.GetCurrentMethod().Name + ", Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the complete file text: a version line from the entry assembly, a save-time line,
        /// then the seven grid sections from TextGridView.ToCSV. This order is the one
        /// OpenBreakerTests reads back, and its two header lines are the ones that method skips
        /// with ReadLine.
        /// </summary>
        public string CollectTests()
        {
            // Both header lines end in \r\n. The time format puts a comma between the date and the
            // time, which is harmless because the reader takes this line raw and only logs it.
            return  string.Format("TortaFen-AC Ver: {0}\r\n", Assembly.GetEntryAssembly().GetName().Version) +
                    string.Format("Save Time: {0}\r\n", DateTime.Now.ToString("yyyy-MM-dd,HH:mm:ss")) +
                    TextGridView.ToCSV(gridProjectInfo) +
                    TextGridView.ToCSV(gridBreakerInfo) +
                    TextGridView.ToCSV(gridBreakerInsp) +
                    TextGridView.ToCSV(gridBrkTestIn) +
                    TextGridView.ToCSV(gridBrkTestOut) +
                    TextGridView.ToCSV(gridComments) +
                    TextGridView.ToCSV(gridOther);
        }

        /// <summary>
        /// Draws one page of the three-page report for a PrintDocument PrintPage handler. The
        /// caller supplies page as 1, 2 or 3 in sequence, and HasMorePages tells it whether to
        /// continue. Only e, page and fileName affect what is drawn.
        /// </summary>
        public void PrintBreakerTestsPage(PrintPageEventArgs e, ushort page, string fileName, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            // A new 8-point Arial font is created for every page and disposed at the end of this
            // method.
            Font fnt = new Font(new FontFamily("Arial"), 8, FontStyle.Regular);
            float x = e.MarginBounds.X;
            float y = e.MarginBounds.Y;
            // The row step is 1.25 times the font's line height on this Graphics, and the same
            // step is used for every vertical gap below.
            float left, h = fnt.GetHeight(e.Graphics) * 1.25f;

            // Clears the margin area to white before anything is drawn.
            e.Graphics.FillRectangle(Brushes.White, e.MarginBounds);

            // PrintHeader advances x and y by reference, so drawing continues from wherever the
            // header ends; a further two row steps then separate the header from the content.
            Printer.PrintHeader(e, fnt, "Breaker Tests Report", fileName, null, null, null, null, null, ref x, ref y);
            y += 2 * h;

            // Page 1 shows only the project grid at full width, scale 1.
            if (page == 1)
            {
                Printer.PrintLine(e, fnt, PROJECT_HEADER, x + Printer.CenterText(e, fnt, gridProjectInfo, PROJECT_HEADER), "", x, y);
                y += h;
                ListPrinter.PrintGrid(e, fnt, gridProjectInfo, 1, ref x, ref y);

                // Sets portrait orientation on the page settings passed in and asks for another
                // page.
                e.PageSettings.Landscape = false;
                e.HasMorePages = true;
            }
            else if (page == 2)
            {
                // The two headings on page 2 each cover half the width: the CenterText offset is
                // halved, and the inspection heading is shifted right by half the margin width to
                // sit over the right-hand grid.
                Printer.PrintLine(e, fnt, BREAKER_INFO_HEADER, x + Printer.CenterText(e, fnt, gridBreakerInfo, BREAKER_INFO_HEADER) / 2, "", x, y);
                Printer.PrintLine(e, fnt, BREAKER_INSP_HEADER, x + e.MarginBounds.Width / 2 + Printer.CenterText(e, fnt, gridBreakerInsp, BREAKER_INSP_HEADER) / 2, "", x, y);
                y += h;

                // Keeps the left edge and the starting y so the second grid can be drawn level
                // with the first after PrintGrid has moved x and y.
                left = x;
                float y1 = y;
                // Printed at scale 0.5 so that each of the two grids fits in half the margin
                // width.
                ListPrinter.PrintGrid(e, fnt, gridBreakerInfo, 0.5f, ref x, ref y);
                x = left + e.MarginBounds.Width / 2;
                // Restores y so the inspection grid starts on the same line as the info grid; both
                // templates have 16 rows.
                y = y1;
                ListPrinter.PrintGrid(e, fnt, gridBreakerInsp, 0.5f, ref x, ref y);
                // Returns to the left edge. y continues from where the inspection grid ended, so
                // the comments section starts below it.
                x = left;
                y += h;

                Printer.PrintLine(e, fnt, COMMENTS_HEADER, x + Printer.CenterText(e, fnt, gridOther, COMMENTS_HEADER), "", x, y);
                y += h;
                ListPrinter.PrintGrid(e, fnt, gridComments, 1, ref x, ref y);

                // Page 3 always follows page 2.
                e.HasMorePages = true;
            }
            else if (page == 3)
            {
                // Page 3 holds the as-found tests, the as-left tests and the other tests at full
                // scale, each separated by one row step and preceded by a centred heading.
                Printer.PrintLine(e, fnt, ELECTRIC_TESTS_HEADER_IN, x + Printer.CenterText(e, fnt, gridBrkTestIn, ELECTRIC_TESTS_HEADER_IN), "", x, y);
                y += h;
                ListPrinter.PrintGrid(e, fnt, gridBrkTestIn, 1, ref x, ref y);

                y += h;
                Printer.PrintLine(e, fnt, ELECTRIC_TESTS_HEADER_OUT, x + Printer.CenterText(e, fnt, gridBrkTestIn, ELECTRIC_TESTS_HEADER_OUT), "", x, y);
                y += h;
                ListPrinter.PrintGrid(e, fnt, gridBrkTestOut, 1, ref x, ref y);

                y += h;
                Printer.PrintLine(e, fnt, OTHER_HEADER, x + Printer.CenterText(e, fnt, gridOther, OTHER_HEADER), "", x, y);
                y += h; ;
                ListPrinter.PrintGrid(e, fnt, gridOther, 1, ref x, ref y);

                // Ends the print job after this page. A page number other than 1, 2 or 3 draws
                // only the header and footer and leaves HasMorePages as it was.
                e.HasMorePages = false;
            }

            // The footer is drawn with a fixed total of 3 pages, matching the three branches
            // above.
            Printer.PrintFooter(e, fnt, page, 3);

            fnt.Dispose();
        }

        /// <summary>
        /// Sets read-only mode on the project, breaker info, inspection, as-found and as-left
        /// grids: checked makes them editable and unchecked locks them. The comments and other
        /// tests grids are not changed here.
        /// </summary>
        private void chkBoxUnlock_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                gridProjectInfo.SetReadOnly(!chkBoxUnlock.Checked);
                gridBreakerInfo.SetReadOnly(!chkBoxUnlock.Checked);
                gridBreakerInsp.SetReadOnly(!chkBoxUnlock.Checked);
                gridBrkTestIn.SetReadOnly(!chkBoxUnlock.Checked);
                gridBrkTestOut.SetReadOnly(!chkBoxUnlock.Checked);
            }
            catch (Exception ex)
            {
                // A failure part-way through leaves the earlier grids switched and the later ones
                // unchanged, and the error is sent through Command.
                ShowError(ex);
            }
        }
    }
}
