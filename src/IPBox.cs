using System;
using System.Linq;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Text box for an IPv4 address in dotted form. IP holds the address as a number whose most
    /// significant byte is the first octet, so 192.168.1.10 is 0xC0A8010A.
    /// </summary>
    public class IPBox : TextBox
    {
        public IPBox()
        {
            MaxLength = 15;
        }

        /// <summary>
        /// As in an IP address box, an octet over 255 becomes 255.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            string text = string.Join(".", Text.Split('.').Select(o => ulong.TryParse(o, out ulong n) && n > 255 ? "255" : o));
            if (text != Text)
            {
                int caret = SelectionStart;
                Text = text;
                SelectionStart = caret;
            }
            else
                base.OnTextChanged(e);
        }

        /// <summary>
        /// Reading text that is not four dot-separated numbers from 0 to 255 throws
        /// FormatException or OverflowException.
        /// </summary>
        public uint IP
        {
            get
            {
                byte[] octets = Text.Trim().Split('.').Select(byte.Parse).ToArray();
                if (octets.Length != 4)
                {
                    throw new FormatException("Invalid IP address: " + Text);
                }
                return (uint)(octets[0] << 24 | octets[1] << 16 | octets[2] << 8 | octets[3]);
            }
            set
            {
                Text = String.Format("{0}.{1}.{2}.{3}", value >> 24, (value >> 16) & 0xFF, (value >> 8) & 0xFF, value & 0xFF);
            }
        }
    }
}
