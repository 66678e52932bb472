/*
 * Runs a modal breaker control dialog that never talks to the unit itself: each action button
 * raises Command and the handler does the work. Later readings and trip history come in through
 * the two public UpdateStatus overloads. The constructor decides once which buttons are usable
 * from the connection and settings passed in. It also stores the CT rating, the position contact
 * count and the sluggish breaker threshold, then shows the first status from the given Dynamics.
 * Trip and Close ask for confirmation first; the QUICK-TRIP buttons send at once.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ELVOVIO
{
    /// <summary>
    /// Trips and closes the breaker and switches QUICK-TRIP on and off, showing the breaker
    /// position, QUICK-TRIP state, phase currents and the last trip. Every action is raised through
    /// Command: CMD_TYPE_TRIP_CLOSE_BRK with the byte MsgCode.SET_STT (trip) or MsgCode.CLOSE_BRK
    /// (close), CMD_TYPE_SEND_MSG with the ushort QT switch value (1 on, 0 off), and
    /// CMD_TYPE_ERROR with an exception that escaped a handler.
    /// </summary>
    public class FormBrkCtrl : Form
    {
        /// <summary>
        /// These values travel boxed as ushort in CmdEventArgs.Cmd, so a handler must unbox them as
        /// ushort. The trip and close codes travel as MsgCode bytes instead.
        /// </summary>
        public const ushort QT_OFF = 0;
        public const ushort QT_ON = 1;

        public event EventHandler Command;

        private System.ComponentModel.IContainer components = null;
        private GroupBox grpBoxBreaker;
        private Label lblPosition;
        private Label lblPositionValue;
        private Label lblLastTrip;
        private Button btnTrip;
        private Button btnClose;
        private GroupBox grpBoxQT;
        private Label lblQT;
        private Label lblQTValue;
        private Button btnQTOn;
        private Button btnQTOff;
        private GroupBox grpBoxCurrents;
        private Label lblIa;
        private Label lblIb;
        private Label lblIc;
        private Button btnExit;

        /// <summary>
        /// These are kept for UpdateStatus. _ct sets the LOW threshold, a _posCnt of 0 means no
        /// position contact, and a _sbThr of 0 hides the sluggish breaker flag.
        /// </summary>
        private ushort _ct;
        private byte _posCnt;
        private byte _sbThr;

        /// <summary>
        /// A nonzero rs485Addr means the unit is reached over Modbus. There, tripping and closing
        /// need the unit's Modbus forced trip and QUICK-TRIP switching its Modbus QT control.
        /// Closing needs the programmable relay set to Force Close or the close breaker output
        /// enabled; QUICK-TRIP switching needs REL_4_VERSION firmware.
        /// </summary>
        public FormBrkCtrl(Dynamics dyn, ushort ct, byte progRelay, byte posCnt, byte sbThr, string serial, byte rs485Addr,
                           byte forcedTripEn, byte modbusQTEnabled, byte shuntCloseEnabled, SwVer frmRev)
        {
            InitializeComponent();

            // These must be stored before the UpdateStatus call at the end of the constructor,
            // which reads all three.
            _ct = ct;
            _posCnt = posCnt;
            _sbThr = sbThr;

            bool modbus = rs485Addr != 0;
            Text = "Breaker Control - " + serial + (modbus ? " (Modbus Address " + rs485Addr + ")" : "");
            btnTrip.Enabled = !modbus || forcedTripEn != 0;
            // Example: over Modbus with forced trip on, Close is usable when the programmable
            // relay is FORCE_CL or shunt close is enabled. With forced trip off, Trip and Close
            // both stay disabled whatever the relay setting.
            btnClose.Enabled = (!modbus || forcedTripEn != 0) &&
                               (progRelay == (byte)Ranges.SETTING_STATES.FORCE_CL || shuntCloseEnabled != 0);
            grpBoxQT.Visible = frmRev >= Settings.REL_4_VERSION;
            btnQTOn.Enabled = btnQTOff.Enabled = !modbus || modbusQTEnabled != 0;

            UpdateStatus(dyn.StatTU, dyn.RelAlarms, dyn.Measures);
        }

        /// <summary>
        /// The position is shown only when a breaker position contact is configured. A current
        /// below a tenth of the CT rating shows as "LOW", as on the main window.
        /// </summary>
        public void UpdateStatus(StatusTU status, RelayAlarms alarms, Measurements measures)
        {
            // Either argument may be null; its labels then keep their previous text.
            if (status != null)
            {
                string position;
                if (_posCnt == 0)
                    position = "Not monitored";
                else if ((status.Status & STATUS_ALARM_TYPE.STS_BKR_POS_ERROR) != 0)
                    position = "Position Error";
                else
                    position = (status.Status & STATUS_ALARM_TYPE.STS_BREAKER_OPEN) != 0 ? "Open" : "Closed";
                // Tripped comes from the relay alarms and is appended to whatever the position
                // part says, for example "Open, Tripped" or "Not monitored, Tripped".
                if (alarms != null && (alarms.Alarms & ALARM_RELAY_TYPE.ALM_TRIPPED) != 0)
                    position += ", Tripped";
                // The status bit is ignored while the threshold is 0.
                if (_sbThr != 0 && (status.Status & STATUS_ALARM_TYPE.STS_SLUGGISH_BKR) != 0)
                    position += ", Sluggish Breaker";
                lblPositionValue.Text = position;

                lblQTValue.Text = (status.Status & STATUS_ALARM_TYPE.STS_QT_ON) != 0 ? "ON" : "OFF";
            }
            if (measures != null)
            {
                lblIa.Text = "Ia: " + Current(measures.Ia);
                lblIb.Text = "Ib: " + Current(measures.Ib);
                lblIc.Text = "Ic: " + Current(measures.Ic);
            }
        }

        /// <summary>
        /// Shows the newest trip, buffer 0, with the name the trip history uses for its type.
        /// </summary>
        public void UpdateStatus(TripHist hist)
        {
            // With no trip buffers the label keeps its text, which stays empty until a trip has
            // been shown.
            if (hist != null && hist.NumBufs > 0)
            {
                TRIP_TYPE type = (TRIP_TYPE)hist.TripBuf[0].TripType;
                // A trip type with no matching descriptor shows its enum name; if several
                // descriptors match, the first is used.
                string name = TripHistory.GetTripDescriptors(hist).FirstOrDefault(d => d.TripType == type)?.Name ?? type.ToString();
                lblLastTrip.Text = "Last Trip: " + TimeDate.ToDateTime(hist.TripBuf[0].Time) + "  " + name;
            }
        }

        private string Current(long amps)
        {
            // The threshold uses integer division. A CT of 800 gives 80, so 79 A shows LOW and 80
            // A shows "80 A". A CT below 10 gives 0, so any non-negative current is shown as a
            // value.
            return amps >= _ct / 10 ? amps + " A" : "LOW";
        }

        private void SendCommand(COMMAND_TYPE type, object cmd)
        {
            // An exception from the handler is passed to the same event as CMD_TYPE_ERROR instead
            // of leaving the click handler. An exception from that second call is not caught here.
            try
            {
                // Trip and close run synchronously in the handler and take a few seconds.
                Cursor = Cursors.WaitCursor;
                if (Command != null)
                {
                    Command(this, new CmdEventArgs(type, cmd));
                }
            }
            catch (Exception ex)
            {
                if (Command != null)
                {
                    Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR, ex));
                }
            }
            finally
            {
                // The cursor is reset in finally, so the wait cursor also goes away after an
                // exception.
                Cursor = Cursors.Default;
            }
        }

        private void btnTrip_Click(object sender, EventArgs e)
        {
            // Only Yes sends the command; No does nothing.
            if (MessageBox.Show(this, "Trip the breaker?", CommonStrings.APP_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                SendCommand(COMMAND_TYPE.CMD_TYPE_TRIP_CLOSE_BRK, MsgCode.SET_STT);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Close the breaker?", CommonStrings.APP_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                SendCommand(COMMAND_TYPE.CMD_TYPE_TRIP_CLOSE_BRK, MsgCode.CLOSE_BRK);
            }
        }

        private void btnQTOn_Click(object sender, EventArgs e)
        {
            SendCommand(COMMAND_TYPE.CMD_TYPE_SEND_MSG, QT_ON);
        }

        private void btnQTOff_Click(object sender, EventArgs e)
        {
            SendCommand(COMMAND_TYPE.CMD_TYPE_SEND_MSG, QT_OFF);
        }

        private void FormBrkCtrl_Load(object sender, EventArgs e)
        {
            // The font is scaled by FormMain.ZoomFactor, as in AboutBox; the sizes set in
            // InitializeComponent are unscaled.
            Font = new Font(Font.FontFamily, Font.Size * FormMain.ZoomFactor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpBoxBreaker = new System.Windows.Forms.GroupBox();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblPositionValue = new System.Windows.Forms.Label();
            this.lblLastTrip = new System.Windows.Forms.Label();
            this.btnTrip = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpBoxQT = new System.Windows.Forms.GroupBox();
            this.lblQT = new System.Windows.Forms.Label();
            this.lblQTValue = new System.Windows.Forms.Label();
            this.btnQTOn = new System.Windows.Forms.Button();
            this.btnQTOff = new System.Windows.Forms.Button();
            this.grpBoxCurrents = new System.Windows.Forms.GroupBox();
            this.lblIa = new System.Windows.Forms.Label();
            this.lblIb = new System.Windows.Forms.Label();
            this.lblIc = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.grpBoxBreaker.SuspendLayout();
            this.grpBoxQT.SuspendLayout();
            this.grpBoxCurrents.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxBreaker
            // 
            this.grpBoxBreaker.Controls.Add(this.lblPosition);
            this.grpBoxBreaker.Controls.Add(this.lblPositionValue);
            this.grpBoxBreaker.Controls.Add(this.lblLastTrip);
            this.grpBoxBreaker.Controls.Add(this.btnTrip);
            this.grpBoxBreaker.Controls.Add(this.btnClose);
            this.grpBoxBreaker.Location = new System.Drawing.Point(12, 12);
            this.grpBoxBreaker.Name = "grpBoxBreaker";
            this.grpBoxBreaker.Size = new System.Drawing.Size(360, 112);
            this.grpBoxBreaker.TabIndex = 0;
            this.grpBoxBreaker.TabStop = false;
            this.grpBoxBreaker.Text = "Breaker";
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(14, 24);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(47, 13);
            this.lblPosition.TabIndex = 0;
            this.lblPosition.Text = "Position:";
            // 
            // lblPositionValue
            // 
            this.lblPositionValue.AutoSize = true;
            this.lblPositionValue.Location = new System.Drawing.Point(80, 24);
            this.lblPositionValue.Name = "lblPositionValue";
            this.lblPositionValue.Size = new System.Drawing.Size(10, 13);
            this.lblPositionValue.TabIndex = 1;
            // 
            // lblLastTrip
            // 
            this.lblLastTrip.AutoSize = true;
            this.lblLastTrip.Location = new System.Drawing.Point(14, 48);
            this.lblLastTrip.Name = "lblLastTrip";
            this.lblLastTrip.Size = new System.Drawing.Size(10, 13);
            this.lblLastTrip.TabIndex = 2;
            // 
            // btnTrip
            // 
            this.btnTrip.Location = new System.Drawing.Point(14, 74);
            this.btnTrip.Name = "btnTrip";
            this.btnTrip.Size = new System.Drawing.Size(100, 23);
            this.btnTrip.TabIndex = 3;
            this.btnTrip.Text = "Trip";
            this.btnTrip.UseVisualStyleBackColor = true;
            this.btnTrip.Click += new System.EventHandler(this.btnTrip_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(130, 74);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpBoxQT
            // 
            this.grpBoxQT.Controls.Add(this.lblQT);
            this.grpBoxQT.Controls.Add(this.lblQTValue);
            this.grpBoxQT.Controls.Add(this.btnQTOn);
            this.grpBoxQT.Controls.Add(this.btnQTOff);
            this.grpBoxQT.Location = new System.Drawing.Point(12, 134);
            this.grpBoxQT.Name = "grpBoxQT";
            this.grpBoxQT.Size = new System.Drawing.Size(360, 84);
            this.grpBoxQT.TabIndex = 1;
            this.grpBoxQT.TabStop = false;
            this.grpBoxQT.Text = "QUICK-TRIP";
            // 
            // lblQT
            // 
            this.lblQT.AutoSize = true;
            this.lblQT.Location = new System.Drawing.Point(14, 24);
            this.lblQT.Name = "lblQT";
            this.lblQT.Size = new System.Drawing.Size(35, 13);
            this.lblQT.TabIndex = 0;
            this.lblQT.Text = "State:";
            // 
            // lblQTValue
            // 
            this.lblQTValue.AutoSize = true;
            this.lblQTValue.Location = new System.Drawing.Point(80, 24);
            this.lblQTValue.Name = "lblQTValue";
            this.lblQTValue.Size = new System.Drawing.Size(10, 13);
            this.lblQTValue.TabIndex = 1;
            // 
            // btnQTOn
            // 
            this.btnQTOn.Location = new System.Drawing.Point(14, 48);
            this.btnQTOn.Name = "btnQTOn";
            this.btnQTOn.Size = new System.Drawing.Size(100, 23);
            this.btnQTOn.TabIndex = 2;
            this.btnQTOn.Text = "ON";
            this.btnQTOn.UseVisualStyleBackColor = true;
            this.btnQTOn.Click += new System.EventHandler(this.btnQTOn_Click);
            // 
            // btnQTOff
            // 
            this.btnQTOff.Location = new System.Drawing.Point(130, 48);
            this.btnQTOff.Name = "btnQTOff";
            this.btnQTOff.Size = new System.Drawing.Size(100, 23);
            this.btnQTOff.TabIndex = 3;
            this.btnQTOff.Text = "OFF";
            this.btnQTOff.UseVisualStyleBackColor = true;
            this.btnQTOff.Click += new System.EventHandler(this.btnQTOff_Click);
            // 
            // grpBoxCurrents
            // 
            this.grpBoxCurrents.Controls.Add(this.lblIa);
            this.grpBoxCurrents.Controls.Add(this.lblIb);
            this.grpBoxCurrents.Controls.Add(this.lblIc);
            this.grpBoxCurrents.Location = new System.Drawing.Point(12, 228);
            this.grpBoxCurrents.Name = "grpBoxCurrents";
            this.grpBoxCurrents.Size = new System.Drawing.Size(360, 50);
            this.grpBoxCurrents.TabIndex = 2;
            this.grpBoxCurrents.TabStop = false;
            this.grpBoxCurrents.Text = "Currents";
            // 
            // lblIa
            // 
            this.lblIa.AutoSize = true;
            this.lblIa.Location = new System.Drawing.Point(14, 22);
            this.lblIa.Name = "lblIa";
            this.lblIa.Size = new System.Drawing.Size(19, 13);
            this.lblIa.TabIndex = 0;
            this.lblIa.Text = "Ia:";
            // 
            // lblIb
            // 
            this.lblIb.AutoSize = true;
            this.lblIb.Location = new System.Drawing.Point(130, 22);
            this.lblIb.Name = "lblIb";
            this.lblIb.Size = new System.Drawing.Size(19, 13);
            this.lblIb.TabIndex = 1;
            this.lblIb.Text = "Ib:";
            // 
            // lblIc
            // 
            this.lblIc.AutoSize = true;
            this.lblIc.Location = new System.Drawing.Point(246, 22);
            this.lblIc.Name = "lblIc";
            this.lblIc.Size = new System.Drawing.Size(19, 13);
            this.lblIc.TabIndex = 2;
            this.lblIc.Text = "Ic:";
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(297, 290);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // FormBrkCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(384, 325);
            this.Controls.Add(this.grpBoxBreaker);
            this.Controls.Add(this.grpBoxQT);
            this.Controls.Add(this.grpBoxCurrents);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBrkCtrl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormBrkCtrl_Load);
            this.grpBoxBreaker.ResumeLayout(false);
            this.grpBoxBreaker.PerformLayout();
            this.grpBoxQT.ResumeLayout(false);
            this.grpBoxQT.PerformLayout();
            this.grpBoxCurrents.ResumeLayout(false);
            this.grpBoxCurrents.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
