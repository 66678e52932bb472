/*
 * Draws the fixed parts of a printed page: a logo and title, header lines, a centered page footer,
 * and text placed at given x positions. The header lines hold the program version, print time,
 * file name, breaker name, and device serial and firmware details. PrintHeader calls PrintLogo
 * first, and both advance the caller's y, so later content starts below them. The other helpers
 * draw at the positions they are given.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using ELVOVIO;

public static class Printer
{
    public static void PrintHeader(PrintPageEventArgs e, Font font,
                                   string txt, string src, string brk,
                                   string snTU, string snLD, string revTU,
                                   string revLD, ref float x, ref float y)
    {
        Graphics g = e.Graphics;
        // Header lines are spaced at one and a quarter times the font height.
        float height = font.GetHeight(g) * 1.25f;
        PrintLogo(e, txt, ref x, ref y);

        String outStr;

        Version ver = Assembly.GetEntryAssembly().GetName().Version;
        outStr = String.Format("InfoPro-AC Version {0}", ver.ToString());
        g.DrawString(outStr, font, Brushes.Black, x, y);

        outStr = String.Format("Print Time: {0}", DateTime.Now.ToString());
        SizeF strSize = g.MeasureString(outStr, font);
        // The text is right-aligned to the right margin by subtracting its measured width.
        g.DrawString(outStr, font, Brushes.Black, e.MarginBounds.X + e.MarginBounds.Width - strSize.Width, y);

        if (brk != null)
        {
            outStr = String.Format("Breaker Name: {0}", brk);
            strSize = g.MeasureString(outStr, font);
            // y advances before the breaker line is drawn, so the version and time share the first
            // line. With no breaker y still moves down one line, and the file name is drawn on
            // that line.
            g.DrawString(outStr, font, Brushes.Black, x, y += height);
        }
        else
            y += height;

        if (src.Length > 0)
        {
            // strSize still holds the width of the breaker line, or of the print time when brk is
            // null.
            float wDate = strSize.Width;
            outStr = "File: " + src;
            strSize = g.MeasureString(outStr, font);

            float wFile = wDate + strSize.Width;
            // When the file line would collide with the text on its left, only the part after the
            // last directory separator is printed.
            if (wFile > (float)e.MarginBounds.Width)
            {
                var split = outStr.Split(System.IO.Path.DirectorySeparatorChar);
                outStr = "File: " + split.Last();
                strSize = g.MeasureString(outStr, font);
            }
            g.DrawString(outStr, font, Brushes.Black, e.MarginBounds.X + e.MarginBounds.Width - strSize.Width, y);
        }

        // The serial and firmware lines print only when both of their values are non-null, each
        // one line lower.
        if (snTU != null && snLD != null)
        {
            outStr = String.Format("Trip Unit Serial Number: {0}, Local Display Serial Number: {1}", snTU, snLD);
            g.DrawString(outStr, font, Brushes.Black, x, y += height);
        }
        if (revTU != null && revLD != null)
        {
            outStr = String.Format("Trip Unit Firmware Rev:  {0}, Local Display Firmware Rev:  {1}", revTU, revLD);
            g.DrawString(outStr, font, Brushes.Black, x, y += height);
        }
    }

    public static void PrintFooter(PrintPageEventArgs e, Font font, int num, int pages)
    {
        string buf = String.Format("Page {0} of {1}", num, pages);
        SizeF strSize = e.Graphics.MeasureString(buf, font);
        e.Graphics.DrawString(buf, font, Brushes.Black,
                          e.MarginBounds.X + e.MarginBounds.Width / 2 - strSize.Width / 2,
                          e.MarginBounds.Y + e.MarginBounds.Height - strSize.Height);
    }

    public static void PrintLogo(PrintPageEventArgs e, string txt, ref float x, ref float y)
    {
        Graphics g = e.Graphics;
        Font font = new Font("Arial", 10, FontStyle.Bold);
        // The logo is stretched into a fixed 200 by 21 box at x,y, and txt is right-aligned to the
        // margin on that line. y then moves 1.25 times the logo height, 26.25.
        Bitmap bmp = new Bitmap(ELVOVIO.Properties.Resources.URC_Logo_Long);
        float w=200f, h=21f;
        g.DrawImage(bmp, new Rectangle((int)x, (int)y, (int)w, (int)h));
        SizeF strSize = g.MeasureString(txt, font);
        g.DrawString(txt, font, Brushes.Black, e.MarginBounds.X + e.MarginBounds.Width - strSize.Width, y);
        y += h * 1.25f;
        font.Dispose();
    }

    public static void PrintLine(PrintPageEventArgs e, Font font, String text1, float x1, String text2, float x2, float y)
    {
        e.Graphics.DrawString(text1, font, Brushes.Black, x1, y);
        e.Graphics.DrawString(text2, font, Brushes.Black, x2, y);
    }

    public static void PrintLine(PrintPageEventArgs e, Font font, String text1, float x1, String text2, float x2,
                                 String text3, float x3, String text4, float x4, float y)
    {
        PrintLine(e, font, text1, x1, text2, x2, y);
        PrintLine(e, font, text3, x3, text4, x4, y);
    }

    public static void PrintColorLine(PrintPageEventArgs e, Font font, SolidBrush brush, Color color, String text1, float x1, String text2, float x2, float y)
    {
        // The caller's brush keeps the new color after the call returns.
        brush.Color = color;
        e.Graphics.DrawString(text1, font, brush, x1, y);
        e.Graphics.DrawString(text2, font, brush, x2, y);
    }

    public static int CenterText(PrintPageEventArgs e, Font font, Control grid, String text)
    {
        SizeF textSize = e.Graphics.MeasureString(text, font);
        // Centers the text within the control's width, then scales that offset to the margin
        // width; e.g. control 400, text 100 and margin width 600 gives (200 - 50) * 600 / 400 =
        // 225.
        return (grid.Width / 2 - (int)textSize.Width / 2) * e.MarginBounds.Width / grid.Width;
    }
}
