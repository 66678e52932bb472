/*
 * A WinForms control that lays out a jagged array of text box cells as a grid under an optional
 * title row, and reads and writes the cell text as CSV. SetGrid stores the title and cells, then
 * places each row's cells left to right, with GetCellWidth choosing each width from the cell's
 * WidthType and the width still unused in that row. Height grows row by row as cells are placed.
 * FromCSV fills the existing cells from a TextFieldParser after checking a header line, and ToCSV
 * writes the title followed by one line per row. SetReadOnly changes only cells marked Switchable,
 * and each cell recolours itself whenever its ReadOnly state changes.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELVOVIO
{
    public class TextGridView : UserControl
    {
        /// <summary>
        /// Pixel height given to the title box and to every placed cell, and the row step used when
        /// a row has no placed cell.
        /// </summary>
        private const int ROW_HEIGHT = 14;

        [DefaultValue("")]
        public string Title
        {
            get { return _title; }
            set { _title = value;}
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextGridCell[][] Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }

        private string _title;
        private TextGridCell[][] _cells;
        private IContainer components;

        public TextGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layout reads the control's current Width, so Width should be set before this is called.
        /// </summary>
        public void SetGrid( string title, TextGridCell[][] cells)
        {
            _title = title;
            _cells = cells;
            SetGrid();
        }

        private void SetGrid()
        {
            // Height restarts at zero and doubles as the running y position: each row is placed at
            // the current Height before Height grows.
            this.Height = 0;
            if( _title != null )
            {
                TextBox tb = new TextBox() { Text = _title, Location = new Point(0, 0), Width = this.Width, Height = ROW_HEIGHT, TextAlign=HorizontalAlignment.Center, BorderStyle=BorderStyle.FixedSingle, ReadOnly=true, BackColor = Color.AliceBlue };
                this.Controls.Add(tb);
                this.Height = tb.Height;
            }
            if (_cells != null)
            {
                for (int r = 0; r < _cells.GetLength(0); r++)
                {   if (_cells[r] != null)
                    {
                        // remain is the unused width of this row, and the next cell's x is Width
                        // minus remain. With Width 148 and a first cell 40 wide, that cell sits at
                        // x 0 and the next one at x 40.
                        float remain = this.Width;
                        for (int c = 0; c < _cells[r].Length; c++)
                        {   if (_cells[r][c].WidthType != TextGridCell.WIDTH_TYPE.NONE)
                            {
                                float w = GetCellWidth(r, c, remain);
                                _cells[r][c].Location = new Point(Convert.ToInt32(this.Width - remain), this.Height);
                                _cells[r][c].Width = Convert.ToInt32(w);
                                _cells[r][c].Height = ROW_HEIGHT;
                                this.Controls.Add(_cells[r][c]);
                                remain -= w;
                            }
                        }
                        TextGridCell placed = _cells[r].FirstOrDefault(x => x.WidthType != TextGridCell.WIDTH_TYPE.NONE);
                        // The step is the actual height of the first placed cell, or ROW_HEIGHT if
                        // none was placed, minus one pixel so that neighbouring rows share a
                        // border line.
                        this.Height += (placed != null ? placed.Height : ROW_HEIGHT) - 1;
                    }
                }
                this.Height += 2;
            }
        }

        public void SetReadOnly(bool locked)
        {
            // _cells must be set before this is called. For a jagged array, GetLength(0) is the
            // number of rows.
            for (int r = 0; r < _cells.GetLength(0); r++)
            {
                if (_cells[r] == null) continue;
                for (int c = 0; c < _cells[r].Length; c++)
                {
                    if (_cells[r][c].Switchable)
                    {
                        _cells[r][c].Locked = locked;
                    }
                }
            }
        }
    
        /// <summary>
        /// Returns zero for NONE. TEXT uses the widest measured text in column c across all rows,
        /// reusing r as the loop variable. WHOLE takes all of the remaining width.
        /// </summary>
        private float GetCellWidth(int r, int c, float available)
        {
            SizeF size = new SizeF(0, 0);
            switch (_cells[r][c].WidthType)
            {
                case TextGridCell.WIDTH_TYPE.TEXT:
                    Graphics g = CreateGraphics();
                    for (r = 0; r < _cells.GetLength(0); r++)
                    {
                        if (_cells[r] != null && c < _cells[r].Length)
                        {
                            size.Width = Math.Max(size.Width, g.MeasureString(_cells[r][c].Text, Font).Width);
                        }
                    }
                    g.Dispose();
                    break;
                case TextGridCell.WIDTH_TYPE.WHOLE:
                   size.Width = available;
                    break;
                case TextGridCell.WIDTH_TYPE.X1:
                case TextGridCell.WIDTH_TYPE.X2:
                case TextGridCell.WIDTH_TYPE.X3:
                case TextGridCell.WIDTH_TYPE.X4:
                case TextGridCell.WIDTH_TYPE.X5:
                case TextGridCell.WIDTH_TYPE.X6:
                    // The remaining width is split equally over this cell and the cells after it
                    // in the row, and this cell takes one share per step above X1. With 148 left,
                    // 4 cells and c 0, an X2 cell gets 148 / 4 * 2 = 74.
                    size.Width = available / (_cells[r].Length - c) * ((int)(_cells[r][c].WidthType) - (int)(TextGridCell.WIDTH_TYPE.X1) + 1);
                    break;
                default:
                    break;
            }
            return size.Width;
        }

        /// <summary>
        /// The first line must contain header. After it, one CSV record is read per grid row. A
        /// null record leaves that row unchanged, and a null row still consumes a record. Extra
        /// fields are ignored, and too few fields throw.
        /// </summary>
        public static void FromCSV( TextGridView grid, string header, TextFieldParser parser)
        {
            string title = parser.ReadLine();
            if (!title.Contains(header))
                throw new Exception(string.Format("Invalid Test Header \"{0}\"", title));
            for (int r = 0; r < grid.Cells.GetLength(0); r++)
            {
                string[] fields = parser.ReadFields();
                if (fields != null && grid.Cells[r] != null)
                {
                    if (fields.Length < grid.Cells[r].Length)
                        throw new Exception(string.Format("Invalid Cells Number \"{0}\"", title));
                    for (int c = 0; c < grid.Cells[r].Length; c++)
                    {
                        grid.Cells[r][c].Text = fields[c];
                    }
                }
            }
        }

        /// <summary>
        /// Writes the title line, then one line per row. A null row is written as an empty cell
        /// list, and a null Title gives a blank first line.
        /// </summary>
        public static string ToCSV(TextGridView grid)
        {
            string csv = string.Empty;
            csv += grid.Title + "\r\n";
            TextGridCell[][] cells = grid.Cells;
            for (int r = 0; r < cells.GetLength(0); r++)
            {
                csv += CreateCSVLine(cells[r] ?? new TextGridCell[0]);
            }
            return csv;
        }
        private static string CreateCSVLine( TextGridCell[] cells)
        {
            string result = "";
            for (int c = 0; c < cells.Length; c++)
            {
                // Embedded quotes are doubled, and the field is quoted when it holds a comma or a
                // quote, so a"b becomes "a""b".
                string str = cells[c].Text.Replace("\"", "\"\"");
                if (str.Contains(',') || str.Contains('\"'))
                    str = '\"' + str + '\"';
                result += str + ( c < cells.Length - 1 ? "," : "");
            }
            // A row with no text at all is written as "", so the line holds one empty field rather
            // than being blank.
            return (result.Length > 0 ? result : "\"\"") + "\r\n";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starting size is 148 by 148, and that width is what SetGrid lays cells across unless it
        /// is changed.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "TextGridView";
            this.Size = new Size(148, 148);
            this.ResumeLayout(false);
        }
    }

    public class TextGridCell : TextBox
    {
        /// <summary>
        /// X1 to X6 must stay consecutive, because GetCellWidth works out the share count as the
        /// value minus X1 plus one.
        /// </summary>
        public enum WIDTH_TYPE
        {
            NONE = 0, WHOLE = 1, TEXT = 2, X1 = 3, X2 = 4, X3 = 5, X4 = 6, X5 = 7, X6 = 8
        }
        [DefaultValue(WIDTH_TYPE.X1)]
        public WIDTH_TYPE WidthType
        {
            get { return _type; }
            set { _type = value; }
        }

        [DefaultValue(false)]
        public bool Locked
        {
            get { return base.ReadOnly; }
            set { base.ReadOnly = value; }
        }

        [DefaultValue(false)]
        public bool Switchable
        {
            get { return _switchable; }
            set { _switchable = value; }
        }

        private WIDTH_TYPE _type;
        private bool _switchable;

        public TextGridCell()
        { 
            // The parameterised constructor chains here, so the handler is attached before it
            // assigns ReadOnly.
            ReadOnlyChanged += new EventHandler(textGridCell_ReadOnlyChanged);
        }

        public TextGridCell(string text, WIDTH_TYPE type, HorizontalAlignment align = HorizontalAlignment.Right, bool switchable = false, bool locked = false, bool enabled = true, bool visible = true) : this()
        {
            Text = text;
            TextAlign = align;
            ReadOnly = locked;
            Enabled = enabled;
            Visible = visible;
            _type = type;
            _switchable = switchable;
        }

        private void textGridCell_ReadOnlyChanged(object sender, EventArgs e)
        {
            // Locked cells use the same AliceBlue as the title box, and unlocked cells go back to
            // the system window colour.
            base.BackColor = Locked ? Color.AliceBlue : Color.FromKnownColor( KnownColor.Window );
        }
    }
}
