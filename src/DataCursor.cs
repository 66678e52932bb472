/*
 * Wraps one TrackBar in a user control that can be laid over another control and read through
 * pass-through properties. The control keeps the bar as wide as itself, relays the bar's
 * ValueChanged as its own event, and Position lines it up with a horizontal span of another
 * control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ELVOVIO
{
    public partial class DataCursor : UserControl
    {
        public event System.EventHandler ValueChanged;

        public DataCursor()
        {
            InitializeComponent();
        }

        private void DataCursor_Load(object sender, EventArgs e)
        {
            // Load maps one bar step to one pixel of width. Later size changes widen the bar but
            // leave Maximum as set.
            trackBar.Top = -10;
            trackBar.Width = this.Width;
            trackBar.Maximum = trackBar.Width;
        }

        public void Position(Control ctrl, int x, int width)
        {
            using (Graphics gfx = ctrl.CreateGraphics())
            {
                // The offset is the thumb width from the visual-style renderer, or 0 without
                // visual styles. For example, x=100, width=300 and thumb 11 give Left 89 and Width
                // 324.
                int offset = TrackBarRenderer.IsSupported ? TrackBarRenderer.GetTopPointingThumbSize(gfx, System.Windows.Forms.VisualStyles.TrackBarThumbState.Normal).Width : 0;
                this.Location = new Point(x - offset, this.Location.Y);
                this.Size = new Size(width + (offset * 2) + 2, this.Size.Height);
            }
        }

        private void DataCursor_SizeChanged(object sender, EventArgs e)
        {
            trackBar.Width = this.Width;
        }

        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            // The sender passed on is the inner TrackBar, not this control.
            if (ValueChanged != null) ValueChanged(sender, e);
        }

        #region wrapper

        [Browsable(true)]
        public int Maximum 
        {
            set { trackBar.Maximum = value; }
            get { return trackBar.Maximum; }
        }
        [Browsable(true)]
        public int Minimum 
        {
            set { trackBar.Minimum = value; }
            get { return trackBar.Minimum; }
        }
        [Browsable(true)]
        public int Value
        {
            set { trackBar.Value = value; }
            get { return trackBar.Value; }
        }
        [Browsable(true)]
        public int SmallChange
        {
            set { trackBar.SmallChange = value; }
            get { return trackBar.SmallChange; }
        }
        #endregion
    }
}
