using System;
using System.Drawing;
using System.Globalization;

namespace ELVOVIO
{
    public static class DisplayConv
    {
        // Colour of each plotted channel: Va, Vb, Vc, Ia, Ib, Ic, In, Ig (also the power plots).
        public static readonly Color[] COLORS_US = { Color.Black, Color.Red, Color.Blue, Color.Black, Color.Red, Color.Blue, Color.DarkGray, Color.Green };
        public static readonly Color[] COLORS_CA = { Color.Red, Color.Black, Color.Blue, Color.Red, Color.Black, Color.Blue, Color.DarkGray, Color.Green };
        public static readonly Color[] COLORS_EU = { Color.SaddleBrown, Color.Black, Color.Gray, Color.SaddleBrown, Color.Black, Color.Gray, Color.RoyalBlue, Color.YellowGreen };

        /// <summary>
        /// The palette in use; FormMain replaces it from the Phase Colors menu.
        /// </summary>
        public static Color[] COLORS = COLORS_US;

        /// <summary>
        /// Reads a time stamp written as "dd/MM/yyyy,HH:mm:ss.ffffff" (waveform and trip files).
        /// Text that does not parse gives an empty TimeDate.
        /// </summary>
        public static TimeDate ParseTime(string text)
        {
            DateTime time;
            if (DateTime.TryParseExact(text?.Trim(), "dd/MM/yyyy,HH:mm:ss.ffffff", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                return new TimeDate(time);
            return new TimeDate();
        }
    }
}
