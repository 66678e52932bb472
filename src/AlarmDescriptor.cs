using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// One alarm of the Settings relay matrix: its check boxes for relay 1, relay 2 and the system
    /// column, its relay bit (0 when it cannot drive a relay on this firmware or unit), the system
    /// alarm state and whether that box is editable, the file tags for relays 1 and 2, and the
    /// printed name.
    /// </summary>
    public class AlarmDescriptor
    {
        public CheckBox CkBx1;
        public CheckBox CkBx2;
        public CheckBox CkBx;
        public ushort RelayBit;
        public bool SystemAlarm;
        public bool SystemEnabled;
        public string Tag1;
        public string Tag2;
        public string Print;

        public AlarmDescriptor(CheckBox ckBx1, CheckBox ckBx2, CheckBox ckBx, ushort relayBit, bool systemAlarm, bool systemEnabled, string tag1, string tag2, string print)
        {
            CkBx1 = ckBx1;
            CkBx2 = ckBx2;
            CkBx = ckBx;
            RelayBit = relayBit;
            SystemAlarm = systemAlarm;
            SystemEnabled = systemEnabled;
            Tag1 = tag1;
            Tag2 = tag2;
            Print = print;
        }
    }
}
