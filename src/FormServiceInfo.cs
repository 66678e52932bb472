/*
 * Edits a service reminder: an on/off flag, a date, and two 32-byte ASCII text fields, each split
 * over a pair of masked boxes holding 12 and 20 characters. The ServiceInfo constructor fills the
 * controls through ShowServiceInfo, and GetServiceInfo builds a new ServiceInfo back from them. A
 * stored year of 0 means the reminder is off. Load scales the fonts and stacks each pair of boxes,
 * Paint frames each pair, and Up or Down moves between the two boxes of a pair.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ELVOVIO
{
    #region FormServiceInfo class

    public partial class FormServiceInfo: Form
    {
        #region Private data

        private ServiceInfo _si;

        #endregion

        #region Constructors

        public FormServiceInfo()
        {
            InitializeComponent();

            // Escaped letters are literals, so each first box starts with a 9-character prefix
            // ("Company: " or "Contact: ") followed by 12 optional characters, and each second box
            // starts with one literal space followed by 20; GetServiceInfo skips exactly 9 and 1
            // characters to match.
            MTxtBxCompanyName1.Mask = @"\Comp\any\: CCCCCCCCCCCC";
            MTxtBxCompanyName2.Mask = " CCCCCCCCCCCCCCCCCCCC";
            MTxtBxPhoneEmail1.Mask = @"\Cont\act\: CCCCCCCCCCCC";
            MTxtBxPhoneEmail2.Mask = " CCCCCCCCCCCCCCCCCCCC";
        }

        public FormServiceInfo(ServiceInfo si) : this()
        {
            _si = si;
            // The reminder starts enabled only when a year is stored.
            ShowServiceInfo(si.ServiceDate.Year != 0, si);
        }

        #endregion

        #region Public methods

        public ServiceInfo GetServiceInfo()
        {
            var si = new ServiceInfo();

            si.ServiceDate.Dismissed = 0;
            // The year is stored as an offset from 2000 in a byte, so 2026 becomes 26; month and
            // day are kept even when the reminder is off.
            si.ServiceDate.Year = (byte)(ChkBxServiceReminder.Checked ? DatePicker.Value.Year - 2000 : 0);
            si.ServiceDate.Month = (byte)DatePicker.Value.Month;
            si.ServiceDate.Day = (byte)DatePicker.Value.Day;

            // Space padding leaves unused bytes as spaces; each copy is capped at its slice size,
            // so "Company: ACME" (13 chars) copies 4 bytes to offset 0, and the second box fills
            // bytes 12 to 31.
            si.ServiceText.CompanyName = Enumerable.Repeat((byte)' ', 32)
                .ToArray();
            int length = Math.Min(MTxtBxCompanyName1.Text.Length - 9, 12);
            Array.Copy(Encoding.ASCII.GetBytes(MTxtBxCompanyName1.Text.ToCharArray(), 9, length), 0, si.ServiceText.CompanyName, 0, length);
            length = Math.Min(MTxtBxCompanyName2.Text.Length - 1, 20);
            Array.Copy(Encoding.ASCII.GetBytes(MTxtBxCompanyName2.Text.ToCharArray(), 1, length), 0, si.ServiceText.CompanyName, 12, length);

            si.ServiceText.ContactInfo = Enumerable.Repeat((byte)' ', 32)
                .ToArray();
            length = Math.Min(MTxtBxPhoneEmail1.Text.Length - 9, 12);
            Array.Copy(Encoding.ASCII.GetBytes(MTxtBxPhoneEmail1.Text.ToCharArray(), 9, length), 0, si.ServiceText.ContactInfo, 0, length);
            length = Math.Min(MTxtBxPhoneEmail2.Text.Length - 1, 20);
            Array.Copy(Encoding.ASCII.GetBytes(MTxtBxPhoneEmail2.Text.ToCharArray(), 1, length), 0, si.ServiceText.ContactInfo, 12, length);

            return si;
        }

        #endregion

        #region Event handlers

        private void FormServiceInfo_Load(object sender, EventArgs e)
        {
            // Fonts are scaled by the shared zoom factor, and the boxes use a monospace font so
            // the fixed-width masks line up.
            Font = new Font(Font.FontFamily, Font.Size * FormMain.ZoomFactor);
  
            var font = new Font(FontFamily.GenericMonospace, Font.Size);

            MTxtBxCompanyName1.Font = font;
            MTxtBxCompanyName2.Font = font;
            // Placed using the first box's height after the font change, so the pair reads as one
            // two-line field framed by Paint.
            MTxtBxCompanyName2.Location = new Point(MTxtBxCompanyName1.Location.X, MTxtBxCompanyName1.Location.Y + MTxtBxCompanyName1.Size.Height);

            MTxtBxPhoneEmail1.Font = font;
            MTxtBxPhoneEmail2.Font = font;
            MTxtBxPhoneEmail2.Location = new Point(MTxtBxPhoneEmail1.Location.X, MTxtBxPhoneEmail1.Location.Y + MTxtBxPhoneEmail1.Size.Height);

            MTxtBxCompanyName1.Select(0, 0);
            MTxtBxCompanyName2.Select(0, 0);
            MTxtBxPhoneEmail1.Select(0, 0);
            MTxtBxPhoneEmail2.Select(0, 0);
        }

        private void ShowServiceInfo(bool enabled, ServiceInfo si)
        {
            ChkBxServiceReminder.Checked = enabled;
            DatePicker.Enabled = enabled;
            // With no stored year, the picker defaults to 730 days from now.
            DatePicker.Value = si.ServiceDate.Year != 0 ? new DateTime(2000 + si.ServiceDate.Year, si.ServiceDate.Month, si.ServiceDate.Day) : DateTime.Now + TimeSpan.FromDays(730);
            MTxtBxCompanyName1.Enabled = MTxtBxCompanyName2.Enabled = MTxtBxPhoneEmail1.Enabled = MTxtBxPhoneEmail2.Enabled = enabled;

            if (si.ServiceText.CompanyName != null && si.ServiceText.ContactInfo != null)
            {
                // Bytes 0 to 11 go to the first box and bytes 12 to 31 to the second, with
                // trailing zero bytes dropped.
                MTxtBxCompanyName1.Text = Encoding.ASCII.GetString(si.ServiceText.CompanyName, 0, 12)
                    .TrimEnd('\0');
                MTxtBxCompanyName2.Text = Encoding.ASCII.GetString(si.ServiceText.CompanyName, 12, 20)
                    .TrimEnd('\0');

                MTxtBxPhoneEmail1.Text = Encoding.ASCII.GetString(si.ServiceText.ContactInfo, 0, 12)
                    .TrimEnd('\0');
                MTxtBxPhoneEmail2.Text = Encoding.ASCII.GetString(si.ServiceText.ContactInfo, 12, 20)
                    .TrimEnd('\0');
            }
        }

        private void ChkBxServiceReminder_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads the date and texts from the ServiceInfo given at construction.
            ShowServiceInfo(ChkBxServiceReminder.Checked, _si);
        }

        private void FormServiceInfo_Paint(object sender, PaintEventArgs e)
        {
            // Each frame sits 1 pixel outside the pair and spans from the first box's top to the
            // second box's bottom.
            e.Graphics.DrawRectangle(Pens.Black, MTxtBxCompanyName1.Location.X - 1, MTxtBxCompanyName1.Location.Y - 1, MTxtBxCompanyName1.Size.Width + 2, MTxtBxCompanyName2.Location.Y + MTxtBxCompanyName2.Size.Height - MTxtBxCompanyName1.Location.Y + 2);
            e.Graphics.DrawRectangle(Pens.Black, MTxtBxPhoneEmail1.Location.X - 1, MTxtBxPhoneEmail1.Location.Y - 1, MTxtBxPhoneEmail1.Size.Width + 2, MTxtBxPhoneEmail2.Location.Y + MTxtBxPhoneEmail2.Size.Height - MTxtBxPhoneEmail1.Location.Y + 2);
        }

        private void MTxtBx_KeyDown(object sender, KeyEventArgs e)
        {
            MaskedTextBox[] mtxtbxs = { MTxtBxCompanyName1, MTxtBxCompanyName2, MTxtBxPhoneEmail1, MTxtBxPhoneEmail2 };

            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && mtxtbxs.Contains(sender))
                mtxtbxs[Array.FindIndex(mtxtbxs, x => x == sender) ^ 0x01].Focus();
        }

        #endregion
    }

    #endregion
}
