/*
 * Runs a communication check against a trip unit over Modbus RTU and shows the results next to
 * values supplied for the USB column. When the form is first shown, it scans the serial ports
 * other than the one passed in. Each port is opened with the given baud code and parity, and the
 * first port that answers a read of the system-settings registers stays open. The Test button
 * raises Command so a subscriber can fill the USB column through the CTRating and CurrentA
 * setters, then reads the CT rating and phase A current over that open port. Each request goes
 * through ReadRegisters and ReadResponse, and errors are reported by raising Command with an error
 * type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using MODBUS;

namespace ELVOVIO
{
    public partial class FormModbusTest : Form
    {
        /// <summary>
        /// Raised for Modbus test requests and for errors; when nothing is subscribed, the errors
        /// passed to ProcessError are dropped.
        /// </summary>
        public event EventHandler Command;

        private string _COM;
        private byte _address;
        /// <summary>
        /// Baud and parity are codes: FormRS485.GetBaudRate maps the baud code, and a nonzero
        /// parity code also selects one stop bit instead of two.
        /// </summary>
        private byte _baud;
        private byte _parity;

        /// <summary>
        /// Holds the port left open by FindTripUnit; its open state is the detection result,
        /// decides whether Test is enabled, and the port is closed in FormClosing.
        /// </summary>
        private CommIntf _commIntf = new CommIntf();
        private LogWriter _logWriter = LogWriter.Instance;

        private const UInt32 MODBUS_SYS_SETTINGS_START2 = 7100;
        private const UInt32 MODBUS_READINGS_START2 = 7040;

        /// <summary>
        /// Number of full passes over all ports in FindTripUnit, and the number of attempts per
        /// register block in GetTestData.
        /// </summary>
        private const int MODBUS_RETRIES = 5;

        public FormModbusTest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the controls exist before the connection
        /// settings are stored.
        /// </summary>
        public FormModbusTest(String COM, byte addr, byte baud, byte parity) : this()
        {
            _COM = COM;
            _address = addr;
            _baud = baud;
            _parity = parity;
        }

        private void FormModbusTest_Load(object sender, EventArgs e)
        {
            // Scales the inherited font by the main form's zoom, e.g. 8.25 pt at a factor of 1.5
            // becomes 12.375 pt.
            this.Font = new Font(this.Font.FontFamily, this.Font.Size * FormMain.ZoomFactor);
        }

        private void FormModbusTest_Shown(object sender, EventArgs e)
        {
            this.lblUnitDetected.Text = String.Format("Detecting Trip Unit at Modbus address {0} ...", _address);
            this.lblUnitDetected.ForeColor = Color.Blue;

            // Paints the detecting message now, because FindTripUnit then blocks the UI thread
            // until the scan ends.
            this.Invalidate();
            this.Update();

            Cursor defaultCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            FindTripUnit(_COM, _address, _baud, _parity);

            Cursor.Current = defaultCursor;

            // FindTripUnit leaves a port open only when a unit answered, so IsOpen tells whether
            // detection succeeded.
            if (_commIntf.IsOpen())
            {
                this.lblUnitDetected.ForeColor = Color.Green;
                this.lblUnitDetected.Text = String.Format("Trip Unit detected at Modbus address {0}", _address);
            }
            else
            {
                this.lblUnitDetected.ForeColor = Color.Red;
                this.lblUnitDetected.Text = String.Format("Trip Unit not detected at Modbus address {0}", _address);
            }

            this.btnTest.Enabled = _commIntf.IsOpen();
        }

        private void FormModbusTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_commIntf.IsOpen()) _commIntf.Close();
        }

        private void FindTripUnit(String COM, byte addr, byte baud, byte parity)
        {
            try
            {
                String[] names = CommIntf.GetCommPorts().ToArray();
                _commIntf.Async = false;

                for (int i = 0; i < MODBUS_RETRIES; i++)
                {
                    foreach (String comPort in names)
                    {
                        try
                        {
                            // The port passed in is skipped; every other port is tried on each of
                            // the MODBUS_RETRIES passes.
                            if (comPort != COM)
                            {
                                _logWriter.log(String.Format("Modbus Test Trying Port - {0}", comPort));
                                // Eight data bits; a parity code of 0 gets two stop bits, and any
                                // other code gets one.
                                _commIntf.Open(comPort, Convert.ToInt32(FormRS485.GetBaudRate(baud)), 8, parity, parity != 0 ? 1 : 2);

                                byte[] byteArray = new byte[Marshal.SizeOf(typeof(MODBUS.MsgRtuRspSysSettingsRegs2))];

                                // Try to read the Modbus registers
                                if (ReadRegisters(ref byteArray, addr, (ushort)MODBUS_SYS_SETTINGS_START2, (byte)(Marshal.SizeOf(typeof(MODBUS.SysSettingsRegs2)) / 2)) == 3)
                                {
                                    // Returns with the port still open, so later reads in
                                    // GetTestData reuse it.
                                    return;       // Modbus data found
                                }
                                // Closed so that the next candidate can be opened on the same
                                // CommIntf.
                                _commIntf.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing port is logged, and the scan moves on to the next one
                            // instead of stopping.
                            _logWriter.log(String.Format("Modbus Test Port {0}: {1}", comPort, ex.Message));
                        }
                    }
                }
            }
            catch
                (Exception ex)
            {
                ProcessError(ex);
            }
        }

        private void GetTestData()
        {
            try
            {
                // Shared by both blocks: the current reading is scaled with the factor found next
                // to the CT rating.
                decimal scalefactor = 1;

                    // Get CT Rating
                    for (int i = 0; i < MODBUS_RETRIES; i++)
                    {
                        // The buffer is sized to the full response struct, because ReadResponse
                        // accepts only a reply of exactly that length.
                        byte[] byteArray = new byte[Marshal.SizeOf(typeof(MODBUS.MsgRtuRspSysSettingsRegs2))];
                        // Try to read the Modbus registers
                        if (ReadRegisters(ref byteArray, _address, (ushort)MODBUS_SYS_SETTINGS_START2, (byte)(Marshal.SizeOf(typeof(MODBUS.SysSettingsRegs2)) / 2)) == 3)
                        {
                            MsgRtuRspSysSettingsRegs2 MsgSysSettings = (MsgRtuRspSysSettingsRegs2)Support.RawDataToObject(ref byteArray, typeof(MsgRtuRspSysSettingsRegs2));

                            // Get scale factor
                            scalefactor = (Modbus.BSWAP16(MsgSysSettings.SysSettings.Scaling) & 0x0002) != 0 ? 10 : (Modbus.BSWAP16(MsgSysSettings.SysSettings.Scaling) & 0x0004) != 0 ? 0.1m : 1;
                            // Scaling bit 0x0002 means x10, otherwise bit 0x0004 means x0.1,
                            // otherwise x1. The cast truncates, e.g. a raw rating of 80 with x10
                            // gives 800, and a raw 55 with x0.1 gives 5.
                            txtBoxCTModbus.Text = ((UInt32)((decimal)Modbus.BSWAP16(MsgSysSettings.SysSettings.CTRating) * scalefactor)).ToString();

                            break;       // Modbus data found
                        }
                    }

                    // Get Readings
                    for (int i = 0; i < MODBUS_RETRIES; i++)
                    {
                        byte[] byteArray = new byte[Marshal.SizeOf(typeof(MODBUS.MsgRtuRspReadingsRegs2))];
                        // Try to read the Modbus registers
                        if (ReadRegisters(ref byteArray, _address, (ushort)MODBUS_READINGS_START2, (byte)(Marshal.SizeOf(typeof(MODBUS.ReadingsRegs2)) / 2)) == 3)
                        {
                            MsgRtuRspReadingsRegs2 MsgReadings = (MsgRtuRspReadingsRegs2)Support.RawDataToObject(ref byteArray, typeof(MsgRtuRspReadingsRegs2));

                            // Get current
                            UInt32 current = (UInt32)((decimal)(Modbus.BSWAP16(MsgReadings.Readings.Ia)) * scalefactor);
                            // A current below a tenth of the Modbus CT rating shows as LOW: with a
                            // CT rating of 800 the threshold is 80, so 300 shows as 300 and 50 as
                            // LOW.
                            txtBoxCurrentModbus.Text = current < Convert.ToUInt32(txtBoxCTModbus.Text) / 10 ? "LOW" : current.ToString("D");

                            break;       // Modbus data found
                        }
                    }

                    // Shows Yes only when both Modbus boxes are filled, which needs a successful
                    // read of each block in this run.
                    if (txtBoxCTModbus.Text.Length > 0 && txtBoxCurrentModbus.Text.Length > 0)
                    {
                        txtBoxDataReceived.ForeColor = Color.Green;
                        txtBoxDataReceived.Text = "Yes";
                    }
                    else
                    {
                        txtBoxDataReceived.ForeColor = Color.Red;
                        txtBoxDataReceived.Text = "No";
                    }
                    // Assigning BackColor explicitly makes the read-only TextBox display the
                    // ForeColor set above.
                    txtBoxDataReceived.BackColor = txtBoxDataReceived.BackColor;
                }
            catch 
                (Exception ex)
            {
                ProcessError(ex);
            }
        }

        /// <summary>
        /// Sends one function 3 read request and returns the reply's function code: 3 on success, a
        /// code with 0x80 set for a Modbus exception, or 0 when the reply is missing, has the wrong
        /// length, fails its CRC or an exception is thrown.
        /// </summary>
        private Byte ReadRegisters(ref Byte[] response, byte addr, UInt16 start, byte number)
        {
            byte returnFunc = 0;

            try
            {
                ModbusRtuReq ModbusReadRegsReq = new ModbusRtuReq();

                ModbusReadRegsReq.Func = 3;
                ModbusReadRegsReq.Addr = addr;
                ModbusReadRegsReq.Reg = start;
                // Qty is a byte, so the register count that callers compute must not exceed 255.
                ModbusReadRegsReq.Qty = number;
                Byte[] request = Support.StructureToByteArray(ModbusReadRegsReq);
                // The CRC covers every byte except its own two-byte field, so the request is
                // serialized once to compute the CRC and again to include it.
                ModbusReadRegsReq.CRC = Modbus.CRC16_2(request, (UInt16)(request.Length - 2));
                request = Support.StructureToByteArray(ModbusReadRegsReq);

                _commIntf.WriteBytes(ref request);
                _logWriter.log("Modbus Test Sent: " + ObjectDumper.Write(ModbusReadRegsReq));
                // Gives the unit 100 ms to answer before the reply is read.
                Thread.Sleep(100);
                // Quiet, so a failed attempt just returns 0; only exceptions caught inside
                // ReadResponse are still reported.
                returnFunc = ReadResponse(ref response, true);
            }
            catch 
                (Exception ex)
            {
                _logWriter.log(String.Format("Modbus Test ReadRegisters: {0}", ex.Message));
            }

            return returnFunc;
        }

        /// <summary>
        /// Reads the reply in two steps: first the fixed header, then the remainder, whose length
        /// depends on the header.
        /// </summary>
        private Byte ReadResponse(ref byte[] rawMessage, bool quiet = false)
        {
            byte returnFunc = 0;

            try
            {
                UInt16 extraBytes = 0;
                _commIntf.GetInputBytes(ref rawMessage, 0, Marshal.SizeOf(typeof(ModbusRtuRegsRsp)));
                ModbusRtuRegsRsp ModbusRsp = (ModbusRtuRegsRsp)Support.RawDataToObject(ref rawMessage, typeof(ModbusRtuRegsRsp));

                if (rawMessage.Length >= Marshal.SizeOf(typeof(ModbusRtuRegsRsp)))
                {
                    // A function code with the high bit set marks an exception reply: the buffer
                    // shrinks to the exception layout, and only the two CRC bytes remain to read.
                    if ((ModbusRsp.Func & 0x80) != 0)
                    {
                        Array.Resize(ref rawMessage, Marshal.SizeOf(typeof(ModbusRtuExcRsp)));
                        extraBytes = (UInt16)Marshal.SizeOf(typeof(UInt16));
                    }
                    else
                    {
                        // A normal reply still holds its byte-count field plus two CRC bytes, e.g.
                        // a count of 40 means 42 more bytes.
                        extraBytes = (UInt16)(ModbusRsp.Rsp.Count + Marshal.SizeOf(typeof(UInt16)));
                    }
                }

                // The buffer length set by the caller must match exactly, so a reply whose byte
                // count differs from the expected register block is rejected here.
                if (rawMessage.Length == Marshal.SizeOf(typeof(ModbusRtuRegsRsp)) + extraBytes)
                {
                    UInt16 bytesRead = 0;
                    bytesRead = (UInt16)_commIntf.GetInputBytes(ref rawMessage, Marshal.SizeOf(typeof(ModbusRtuRegsRsp)), extraBytes);

                    // A short read means the unit sent less than its header announced.
                    if (bytesRead == extraBytes)
                    {
                        _logWriter.log("Modbus Test Rcvd: " + Array.ConvertAll(rawMessage, x => x.ToString("X2") + " ").Aggregate((x, y) => x + y));
                        if (!VerifyMessage(ref rawMessage, (UInt16)rawMessage.Length))
                        {
                            if (!quiet) ProcessError("Checksum Error!");
                        }
                            // Response was an error code
                        else if ((ModbusRsp.Func & 0x80) != 0)
                        {
                            if (!quiet)
                            {
                                ModbusRtuExcRsp ModbusExcRsp = (ModbusRtuExcRsp)Support.RawDataToObject(ref rawMessage, typeof(ModbusRtuExcRsp));
                                ProcessError(String.Format("Response Error: {0}", ModbusExcRsp.Rsp.ExceptionCode));
                            }
                            // An exception reply still returns its function code, which callers
                            // treat as failure because it is not 3.
                            returnFunc = ModbusRsp.Func;
                        }
                        else returnFunc = ModbusRsp.Func;
                    }
                    else
                    {
                        if (!quiet) ProcessError(String.Format("Invalid Read Length - {0} / {1}", bytesRead, rawMessage.Length));
                    }
                }
                else
                {
                    if (!quiet) ProcessError(String.Format("Invalid Message Length - {0} / {1}", rawMessage.Length, Marshal.SizeOf(typeof(ModbusRtuRegsRsp)) + extraBytes));
                }

            }
            catch 
                (Exception ex)
            {
                ProcessError(ex);
            }
            return returnFunc;
        }

        /// <summary>
        /// Computes the CRC over all bytes except the last two and compares it with those two bytes
        /// read low byte first: trailing bytes 0x12 0x34 give 0x3412.
        /// </summary>
        private Boolean VerifyMessage(ref byte[] rawMessage, UInt16 length)
        {
            return Modbus.CRC16_2(rawMessage, (UInt16)(length - 2)) == ((rawMessage[length - 1] << 8) + rawMessage[length - 2]);
        }

        private void ProcessError(Object msg)
        {
            if (this.Command != null)
            {
                // Passes the message to the subscriber with a "Modbus Test:" prefix.
                this.Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR, msg, "Modbus Test:"));
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is disabled and every box cleared, so values from an earlier run
                // cannot count as received data.
                this.btnTest.Enabled = false;
                this.txtBoxCTUSB.Text = "";
                this.txtBoxCurrentUSB.Text = "";
                this.txtBoxCTModbus.Text = "";
                this.txtBoxCurrentModbus.Text = "";
                this.txtBoxDataReceived.Text = "";

                if (this.Command != null)
                {
                    // Raised before the Modbus reads; within this form, the USB boxes are written
                    // only through the CTRating and CurrentA setters.
                    this.Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_MODBUS_TEST, null, null));
                }

                if (_commIntf.IsOpen()) GetTestData();
            }
            catch 
                (Exception ex)
            {
                ProcessError(ex);
            }
            finally
            {
                // Re-enabled only while the port is still open, whatever happened above.
                this.btnTest.Enabled = _commIntf.IsOpen();
            }
        }

        /// <summary>
        /// Write-only; the update goes through WinFormsSupport.BeginInvokeIfRequired instead of
        /// setting the box directly, and the attribute keeps the designer from serializing the
        /// property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CTRating
        {
            set
            {
                WinFormsSupport.BeginInvokeIfRequired(this, (c) =>
                {
                    this.txtBoxCTUSB.Text = value;
                });
            }
        }

        /// <summary>
        /// Same pattern as CTRating, for the USB phase A current box.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CurrentA
        {
            set
            {
                WinFormsSupport.BeginInvokeIfRequired(this, (c) =>
                {
                    this.txtBoxCurrentUSB.Text = value;
                });
            }
        }
    }
}
