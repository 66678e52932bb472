using System.Drawing;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Tick in the Trends events strip, filled in ForeColor. Its tooltip lists the changes.
    /// </summary>
    public class EventMarker : Control
    {
        public static readonly Color COLOR_INACTIVE = Color.Red;

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush sb = new SolidBrush(ForeColor))
                e.Graphics.FillRectangle(sb, ClientRectangle);
        }
    }
}
