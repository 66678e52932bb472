/*
 * Dialog that lists Bluetooth units with a signal percentage and lets the user pick one. Units
 * come from the constructor or from ProcessBleUnits. Each listing rebuilds the rows in array
 * order, so a row index is also an index into _bleUnits, which GetSelectedUnit relies on. Scan
 * raises Command with a scan message and does not search itself.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace ELVOVIO
{
    public partial class FormBluetooth : Form
    {
        private const int MAX_RSSI = 120;
        private BleUnit[] _bleUnits = new BleUnit[0];
        private BleUnit _connectedBleUnit;

        public event EventHandler Command;

        public FormBluetooth()
        {
            InitializeComponent();
        }
        
        public FormBluetooth(BleUnit [] units, BleUnit connected)
            : this()
        {
            _bleUnits = units;
            _connectedBleUnit = connected;
        }

        private void FormBluetooth_Load(object sender, EventArgs e)
        {
            this.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size * FormMain.ZoomFactor, System.Drawing.FontStyle.Bold);
            ShowUnits();
        }
        private void ShowUnits()
        {
            LstBleUnits.Items.Clear();                  //clears the list before displaying it
            foreach (BleUnit unit in _bleUnits)   
            {
                // A quadratic maps RSSI to a rough percentage, which is clamped to 5..100 below.
                // For example, RSSI -60 gives 89 and -80 gives 39.
                int level = (int)(-0.0497 * Math.Pow(unit.RSSI, 2) - 4.4649 * (unit.RSSI) + 0.7905);

                // The connected unit gets a '*' prefix and others a space. The name bytes are read
                // as ASCII with trailing NULs removed.
                LstBleUnits.Items.Add(new ListViewItem(new string[] { (unit.MAC == _connectedBleUnit.MAC ? "*" : " ") + Encoding.ASCII.GetString(unit.BreakerName).TrimEnd('\0'),
                                                                      Math.Min(Math.Max(level, 5), 100) + "%"}));
            }

            LstBleUnits.Columns[1].Width = TextRenderer.MeasureText(columnHeader2.Text, this.Font).Width;
            LstBleUnits.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            // The name column fills the width left by the signal column, less 8 pixels, unless its
            // content is wider.
            LstBleUnits.Columns[0].Width = Math.Max(LstBleUnits.Columns[0].Width, LstBleUnits.Width - (LstBleUnits.Columns[1].Width + 8));

            if (LstBleUnits.Items.Count > 0)               // if the list holds any item then ...
            {
                LstBleUnits.Items[0].Selected = true;
                LstBleUnits.Select();
            }

            BtnConnect.Enabled = LstBleUnits.SelectedItems.Count > 0;
        }

        public BleUnit GetSelectedUnit()
        {
            // Returns a default BleUnit when nothing is selected.
            return LstBleUnits.SelectedItems.Count > 0 ? _bleUnits[LstBleUnits.Items.IndexOf(LstBleUnits.SelectedItems[0])] : new BleUnit();
        }

        public void ProcessBleUnits(BleUnit[] units)
        {
            _bleUnits = units;
            // After a fresh list, ShowUnits compares each unit against a default unit rather than
            // the one passed to the constructor.
            _connectedBleUnit = new BleUnit();
            ShowUnits();
        }

        private void LstBleUnits_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            BtnConnect.Enabled = LstBleUnits.SelectedItems.Count > 0;
        }

        private void BtnScan_Click(object sender, EventArgs e)
        {
            if (Command != null)
            {
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SEND_MSG, new MsgBleScan(new MsgHdr((byte)MSG_TYPE.BLE_SCAN_BEFORE_CONNECT, 0, 0, 0)), null));
            }
        }
    }
}
