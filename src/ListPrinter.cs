/*
 * Draws bordered tables onto a print page: a string matrix, a DataGridView, or a TextGridView
 * whose cells carry their own positions. Each public method measures text with the page's
 * Graphics. It sizes cells from the font height plus a quarter-height margin on each side, then
 * draws each cell's border and text row by row. Every row's height is added to the caller's y, so
 * successive calls stack vertically. The CalculateTextBox overloads shrink a cell rectangle by the
 * margin and, in the aligned form, shift it sideways by the measured text width.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Linq;
using ELVOVIO;

class ListPrinter
{
    /// <summary>
    /// Insets the rectangle by margin on all four sides; e.g. a 100x20 cell at (10,10) with margin
    /// 3 becomes a 94x14 box at (13,13).
    /// </summary>
    private static RectangleF CalculateTextBox(Rectangle rct, float margin)
    {
        RectangleF rectf = rct;
        rectf.Y += margin;
        rectf.Height -= 2 * margin;
        rectf.X += margin;
        rectf.Width -= 2 * margin;
        return rectf;
    }

    /// <summary>
    /// Shifts the inset box right so text of the measured width lands centered or right-aligned;
    /// left alignment leaves it unchanged. Only X moves, the width stays; e.g. inset width 94 and
    /// text width 40, centered, gives offsetX 27.
    /// </summary>
    private static RectangleF CalculateTextBox(PrintPageEventArgs e, Font font, string text, HorizontalAlignment align, Rectangle rct, float margin)
    {
        RectangleF rectf = CalculateTextBox(rct, margin);
        SizeF size = e.Graphics.MeasureString(text, font);

        float offsetX = 0;
        if (align == HorizontalAlignment.Center)
            offsetX = (rectf.Width - size.Width) / 2;
        else if (align == HorizontalAlignment.Right)
            offsetX = rectf.Width - size.Width;
        rectf.X += offsetX;
        return rectf;            
    }

    /// <summary>
    /// list is indexed [row, column]. Row 0 prints centered, while later rows put column 0 at the
    /// left and every other column at the right. x is left unchanged; y grows by one cell height
    /// per row.
    /// </summary>
    public static void PrintList(PrintPageEventArgs e, Font font, string[,] list, ref float x, ref float y)
    {
        StringFormat format = StringFormat.GenericTypographic;
        Pen blackPen = new Pen(Color.Black, 1);
        Graphics g = e.Graphics;

        float height = font.GetHeight(g);
        // A quarter of the font's line height is kept free on every side, both when sizing columns
        // and when insetting the text box.
        float margin = height / 4;

        // Each column is as wide as its widest measured string, header row included, plus both
        // margins, rounded up.
        int[] width = new int[list.GetLength(1)];
        for (int i = 0; i < list.GetLength(1); i++)
        {
            float maxWidth = 0;
            for (int j = 0; j < list.GetLength(0); j++)
            {
                SizeF size = e.Graphics.MeasureString(list[j, i], font);
                maxWidth = Math.Max(maxWidth, size.Width);
            }
            width[i] = (int)Math.Ceiling(maxWidth + 2 * margin);
        }

        for (int i = 0; i < list.GetLength(0); i++)
        {
            // Each row restarts at x with one text line plus top and bottom margins as its height;
            // the width is set per column below.
            Rectangle rct = new Rectangle((int)x, (int)y, 0, (int)(height + 2 * margin));
            for (int j = 0; j < list.GetLength(1); j++)
            {
                format.Alignment = (j == 0 ? StringAlignment.Near : StringAlignment.Far);
                // Row 0 overrides the column-based alignment with centering.
                format.Alignment = (i == 0 ? StringAlignment.Center : format.Alignment);
                format.LineAlignment = StringAlignment.Center;
                rct.Width = width[j];
                g.DrawRectangle(blackPen, rct);
                RectangleF rectf = CalculateTextBox(rct, margin);
                g.DrawString(list[i, j], font, Brushes.Black, rectf, format);

                // Moving the same rectangle right by the column just drawn makes neighbouring
                // cells share a border.
                rct.Offset(rct.Width, 0);
            }
            y += rct.Height;
        }
        blackPen.Dispose();
        format.Dispose();
    }

    /// <summary>
    /// With header true, an extra double-height row at index -1 prints the column header texts and
    /// columns are sized from measured content. With header false, columns take their on-screen
    /// width mapped onto the page's margin width. scale sets how far the last column is stretched.
    /// </summary>
    public static void PrintGrid(PrintPageEventArgs e, Font font, DataGridView grid, bool header, float scale, ref float x, ref float y)
    {
        StringFormat format = StringFormat.GenericTypographic;
        Pen blackPen = new Pen(Color.Black, 1);
        SolidBrush blackBrush = new SolidBrush(Color.Black);
        Graphics g = e.Graphics;

        float height = font.GetHeight(g);
        float margin = height / 4;

        format.Alignment = StringAlignment.Near;
        format.LineAlignment = StringAlignment.Center;
        // Text that overflows a cell is trimmed with an ellipsis.
        format.Trimming = StringTrimming.EllipsisCharacter;

        int[] width = new int[grid.ColumnCount];
        for (int i = 0; i < grid.ColumnCount; i++)
        {
            float maxWidth = 0;
            for (int j = 0; j < grid.RowCount; j++)
            {
                // Null cell values measure, and later print, as an empty string.
                SizeF size = e.Graphics.MeasureString((grid.Rows[j].Cells[i].Value != null ? grid.Rows[j].Cells[i].Value.ToString() : ""), font);
                maxWidth = Math.Max(maxWidth, size.Width);
            }
            if (header)
            {
                float headerWidth = e.Graphics.MeasureString(grid.Columns[i].HeaderText, font).Width;
                // Header text counts at half its width, since the header row is twice as tall;
                // e.g. content 60 and header 150 gives max(60, 75) plus both margins.
                width[i] = (int)Math.Ceiling(Math.Max(maxWidth, headerWidth / 2) + 2 * margin);
                var headerWords = grid.Columns[i].HeaderText.Split(' ');
                // The column is never narrower than the header's first word.
                width[i] = Math.Max((int)Math.Ceiling(e.Graphics.MeasureString(headerWords[0], font).Width), width[i]);
            }
            else
            {
                width[i] = (int)(Math.Ceiling(maxWidth) + 2 * margin);
            }
        }

        // Starting at -1 puts the header row before data row 0.
        for (int i = header ? -1 : 0; i < grid.Rows.Count; i++)
        {
            int maxHeight = (int)height;
            float currentX = x;
            for (int j = 0; j < grid.Columns.Count; j++)
            {
                // In header mode the measured width gets two more margins. Otherwise the column's
                // screen width is scaled in integer arithmetic from the grid's width to the margin
                // width; e.g. column 100 in a 400-wide grid on a 650-wide margin gives 162.
                Rectangle rct = new Rectangle((int)currentX, (int)y, (header ? (int)(width[j] + 2 * margin) : grid.Columns[j].Width * e.MarginBounds.Width / grid.Width), (int)(height + 2 * margin));
                if (j == grid.Columns.Count - 1)
                {
                    // If the last column ends short of x plus the scaled margin width, it is
                    // widened to end one margin before that edge.
                    if (rct.X + rct.Width < x + e.MarginBounds.Width * scale)
                    {
                        rct.Width = (int)(x + e.MarginBounds.Width * scale - rct.X - margin);
                    }
                }
                if (i < 0) rct.Height *= 2;
                g.DrawRectangle(blackPen, rct);
                RectangleF rectf = CalculateTextBox(rct, margin);
                string text = (i < 0 ? grid.Columns[j].HeaderText : (grid.Rows[i].Cells[j].Value != null ? grid.Rows[i].Cells[j].Value.ToString() : ""));
                // Header cells and cells with no set foreground color print in black; others use
                // the cell style's color.
                blackBrush.Color = i < 0 || grid.Rows[i].Cells[j].Style.ForeColor == Color.Empty ? Color.Black : grid.Rows[i].Cells[j].Style.ForeColor;
                g.DrawString(text, font, blackBrush, rectf, format);
                currentX += rct.Width;
                // Every cell in a row has the same height, so the last one sets how far y
                // advances.
                maxHeight = rct.Height;
            }
            y += maxHeight;
        }
        blackBrush.Dispose();
        blackPen.Dispose();
        format.Dispose();
    }

    /// <summary>
    /// Places each cell at x plus its own Location.X, using scaling to map grid units to the scaled
    /// page width. Hidden cells, or those whose WIDTH_TYPE is NONE, draw nothing, and disabled
    /// cells are shaded light gray. Rows may hold different numbers of cells.
    /// </summary>
    public static void PrintGrid(PrintPageEventArgs e, Font font, TextGridView grid, float scale, ref float x, ref float y)
    {
        StringFormat format = StringFormat.GenericTypographic;
        Pen blackPen = new Pen(Color.Black, 1);
        SolidBrush blackBrush = new SolidBrush(Color.Black);
        Graphics g = e.Graphics;

        float height = font.GetHeight(g);
        float margin = height / 4;
        // E.g. scale 1, margin width 650 and grid width 500 give scaling 1.3, so a cell at
        // Location.X 100 and width 80 starts 130 right of x and is 104 wide.
        float scaling = scale * e.MarginBounds.Width / grid.Width;

        format.Alignment = StringAlignment.Near;
        format.LineAlignment = StringAlignment.Center;
        format.Trimming = StringTrimming.EllipsisCharacter;
        // Clearing LineLimit allows partially fitting lines to show, and clearing NoClip keeps
        // drawing clipped to the layout box.
        format.FormatFlags &= ~(StringFormatFlags.LineLimit | StringFormatFlags.NoClip);

        for (int i = 0; i < grid.Cells.GetLength(0); i++)
        {
            float maxHeight = height;
            for (int j = 0; j < grid.Cells[i].Length; j++)
            {
                TextGridCell textCell = grid.Cells[i][j];
                Rectangle rct = new Rectangle(Convert.ToInt32(x + textCell.Location.X * scaling), Convert.ToInt32(y), Convert.ToInt32(textCell.Width * scaling), Convert.ToInt32(height + 2 * margin));
                if (textCell.Visible && textCell.WidthType != TextGridCell.WIDTH_TYPE.NONE)
                {
                    g.DrawRectangle(blackPen, rct);
                    if (!textCell.Enabled)
                    {
                        e.Graphics.FillRectangle(Brushes.LightGray, rct);
                    }
                    // The cell's own TextAlign positions the text through the aligned
                    // CalculateTextBox, while format itself stays Near.
                    g.DrawString(textCell.Text, font, blackBrush, 
                        CalculateTextBox(e, font, textCell.Text, textCell.TextAlign, rct, margin), 
                        format);
                }
                maxHeight = rct.Height;
            }
            y += maxHeight;
        }
        blackBrush.Dispose();
        blackPen.Dispose();
        format.Dispose();
    }
}
