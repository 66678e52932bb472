/*
 * Shows the readings tab for one breaker unit: it turns device register blocks into display
 * values, formats them as text, fills the status and alarm lists, and sends reset requests through
 * the Command event. ConvertMeasurements and ConvertPowerDemand build the Measurements and
 * PowerDemand objects that DisplayReadings and DisplayPowerDemand show. DisplayStatusTU and
 * DisplayAlarms record the last status and alarms in _dynamics. The other display methods and
 * UpdateStatus read those stored flags, so status should arrive before readings, or group enables
 * and reset buttons follow the previous status. The static formatters return "LOW", "n/a", "----"
 * or "" when a value is below a limit, invalid or unavailable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MODBUS;

namespace ELVOVIO
{
	/// <summary>
	/// Readings tab control.
	/// </summary>
	public class Readings : UserControl, IReadings
	{
		#region Constructors

		public Readings()
		{
			InitializeComponent();
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// Holds the last status, alarms and measurements that were shown. It is used to detect
		/// changes and to read the attached and powered bits for enabling groups and buttons.
		/// </summary>
		private Dynamics _dynamics = new Dynamics(StatusAlarm.ClearTypes);

		#endregion

		#region Public Event Members

		/// <summary>
		/// Raised only by the three reset buttons after the user confirms; with no subscriber the
		/// null-conditional call does nothing.
		/// </summary>
		public event EventHandler Command;

		#endregion

		/// <summary>
		/// Write-only; the value goes straight to the breaker name label, and UpdateStatus blanks
		/// it when the device is unavailable.
		/// </summary>
		[DefaultValue("")]
		public string Breaker
		{
			set
			{
				lblDBrkrName.Text = value;
			}
		}

		#region Form Event Handlers

		/// <summary>
		/// Only ListView and TextBox controls that sit directly inside a GroupBox get the bold
		/// fonts, and the type test is exact, so subclasses are skipped. With an 8.25 pt base font,
		/// the lists get 9.9 pt.
		/// </summary>
		private void Readings_Load(object sender, EventArgs e)
		{
			var listFont = new Font(Font.FontFamily, Font.Size * 1.2f, FontStyle.Bold);
			var textFont = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);

			// Update fonts of controls.
			foreach (Control a in Controls)
			{
				if (a.GetType() == typeof(GroupBox))
				{
					foreach (Control b in a.Controls)
					{
						if (b.GetType() == typeof(ListView))
						{
							b.Font = listFont;
						}
						else if (b.GetType() == typeof(TextBox))
						{
							b.Font = textFont;
						}
					}
				}
			}
		}

		#endregion

		#region IReadings Members

		/// <summary>
		/// The alarm reset button uses the same 0x88DC mask as alarm group 1, so it is enabled only
		/// while an alarm shown in that group is active.
		/// </summary>
		public void UpdateStatus(bool available)
		{
			// Control states.
			btnRstAlarms.Enabled = available && ((_dynamics.RelAlarms.Alarms & 0x88DC) != 0);
			btnRstEnergy.Enabled = available && ((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0);
			btnRstPowerDemand.Enabled = available && grpPowerDemand.Enabled && ((_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0);

			// NOTE: During normal use, you never blank out the current data, because you want to see the last
			// data you received.
			if (!available)
			{
				// Only an unavailable device blanks the display; an available one keeps the last
				// values shown.
				Breaker = "";
				lblDFrequency.Text = "";

				// ClearTextBoxes looks only one level into each GroupBox, so text boxes placed
				// directly on the control are not cleared.
				foreach (Control c in Controls)
					ClearTextBoxes(c);

				// Clear list views.
				lstViewStatus.Items.Clear();
				lstViewAlarms.Items.Clear();
				lstViewAlarms2.Items.Clear();
			}
		}

		public void DisplayReadings(Measurements measures, uint displayLimit)
		{
			// These flags come from the status stored by the last DisplayStatusTU call, not from
			// measures.
			bool vdmAttached = (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0;
			bool vdmPowered = (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_NOT_POWERED) == 0;
			grpVoltages.Enabled = vdmAttached & vdmPowered;
			grpPower.Enabled = vdmAttached & vdmPowered;
			grpEnergy.Enabled = vdmAttached & vdmPowered;
			// Power demand also needs device version REL_4_VERSION or later, and UpdateStatus
			// reads this Enabled value for the demand reset button.
			grpPowerDemand.Enabled = measures.Version >= Settings.REL_4_VERSION && vdmAttached & vdmPowered;

			// Power / Energy.
			segPwrReal.Text = GetPowerText(measures, measures.KW, vdmAttached, vdmPowered, displayLimit);
			segPwrAppar.Text = GetPowerText(measures, measures.KVA, vdmAttached, vdmPowered, displayLimit);
			segPwrFactor.Text = GetPowerFactorText(measures, measures.PF, vdmAttached, vdmPowered, displayLimit);
			// Energy blanks only when the VDM is not attached; an unpowered VDM still shows the
			// counters. Values are divided by 1000, so a WHr of 1234567 shows as "1234".
			segEnergyReal.Text = !vdmAttached ? "" : (measures.WHr / 1000).ToString("D");
			segEnergyAppar.Text = !vdmAttached ? "" : (measures.VAHr / 1000).ToString("D");
			segEnergyRev.Text = !vdmAttached ? "" : (measures.VARHr / 1000).ToString("D");

			// Voltages.
			if (measures.Version >= Settings.VERSION_L_L_VOLTAGE)
			{
				// Display rev 6 readings.
				lblFrequency.Visible = lblDFrequency.Visible = true;
				// Frequency arrives in hundredths: 6000 shows as "60.00", and 0 leaves the label
				// empty.
				lblDFrequency.Text = measures.Freq > 0 ? (((float)measures.Freq) / 100).ToString("F2") : "";
				lblVa.Text = "Phase A-B:";
				lblVb.Text = "Phase B-C:";
				lblVc.Text = "Phase C-A:";
				segVa.Text = GetPhaseVoltageText(measures.Vab, vdmAttached, vdmPowered);
				segVb.Text = GetPhaseVoltageText(measures.Vbc, vdmAttached, vdmPowered);
				segVc.Text = GetPhaseVoltageText(measures.Vca, vdmAttached, vdmPowered);

				lblNSOV.Visible = segNSOV.Visible = true;
				// NSOV depends on the voltage texts just written, so those must be set first. Any
				// "n/a" phase makes NSOV "n/a", and values above 100 show blank.
				if (segVa.Text != "n/a" && segVb.Text != "n/a" && segVc.Text != "n/a")
					segNSOV.Text = measures.NSOV <= 100 ? measures.NSOV.ToString() : "";
				else
					segNSOV.Text = "n/a";
			}
			else
			{
				// Display phase-to-neutral voltages for rev 5.
				lblFrequency.Visible = lblDFrequency.Visible = false;
				lblNSOV.Visible = segNSOV.Visible = false;
				lblVa.Text = "Phase A:";
				lblVb.Text = "Phase B:";
				lblVc.Text = "Phase C:";
				segVa.Text = GetPhaseVoltageText(measures.Va, vdmAttached, vdmPowered);
				segVb.Text = GetPhaseVoltageText(measures.Vb, vdmAttached, vdmPowered);
				segVc.Text = GetPhaseVoltageText(measures.Vc, vdmAttached, vdmPowered);
			}

			// Currents.
			segIa.Text = GetCurrentText(measures.Ia, displayLimit);
			segIb.Text = GetCurrentText(measures.Ib, displayLimit);
			segIc.Text = GetCurrentText(measures.Ic, displayLimit);
			// Neutral and ground currents below the limit show blank, while phase currents show
			// "LOW".
			segIn.Text = measures.In >= displayLimit ? measures.In.ToString("D") : "";
			segIgf.Text = measures.Ig >= displayLimit ? measures.Ig.ToString("D") : "";

			// Stored after all fields are shown.
			_dynamics.Measures = measures;
		}

		/// <summary>
		/// Only the attached bit is checked here; an unpowered VDM still shows the demand values.
		/// </summary>
		public void DisplayPowerDemand(PowerDemand demand)
		{
			bool vdmAttached = (_dynamics.StatTU.Status & STATUS_ALARM_TYPE.STS_VDM_ATTACHED) != 0;
			segPwrDRL.Text = vdmAttached ? demand.LastKWD.ToString() : "";
			segPwrDRP.Text = vdmAttached ? demand.PeakKWD.ToString() : "";
			segPwrDAL.Text = vdmAttached ? demand.LastKVAD.ToString() : "";
			segPwrDAP.Text = vdmAttached ? demand.PeakKVAD.ToString() : "";
		}

		public void DisplayAlarms(RelayAlarms alms)
		{
			// Each alarm bit goes to group 1 or group 2 by these masks; a bit that is in neither
			// mask is never listed.
			ushort mask1 = 0x88DC;
			ushort mask2 = 0x5723;

			// Check if alarms have changed.
			if (_dynamics.RelAlarms.Alarms != alms.Alarms)
			{
				lstViewAlarms.Items.Clear();
				// Narrows the single column to the list width minus 4.
				lstViewAlarms.Columns[0].Width = lstViewAlarms.Width - 4;
				for (int i = 0; i < StatusAlarm.Alarms.Length; i++)
				{
					if (((alms.Alarms & (1 << i)) != 0) && ((mask1 & (1 << i)) != 0))
						lstViewAlarms.Items.Add(new ListViewItem(StatusAlarm.Alarms[i]));
				}

				lstViewAlarms2.Items.Clear();
				lstViewAlarms2.Columns[0].Width = lstViewAlarms2.Width - 4;
				for (int i = 0; i < StatusAlarm.Alarms.Length; i++)
				{
					if (((alms.Alarms & (1 << i)) != 0) && ((mask2 & (1 << i)) != 0))
						lstViewAlarms2.Items.Add(new ListViewItem(StatusAlarm.Alarms[i]));
				}
				// Stored only when the alarms changed, so an unchanged word leaves the lists and
				// the stored value as they were.
				_dynamics.RelAlarms = alms;
			}
		}

		/// <summary>
		/// The lists are rebuilt only when the status word changes or a valid cycle count (65535 or
		/// less) changes; a larger count neither triggers a rebuild nor shows. An entry appears
		/// only if its bit is set in both the caller's mask and stat.Mask.
		/// </summary>
		public void DisplayStatusTU(StatusTU stat, uint mask)
		{
			// Check if status has changed.
			if (_dynamics.StatTU.Status != stat.Status ||
				(stat.BrkCycleCount <= 65535u && _dynamics.StatTU.BrkCycleCount != stat.BrkCycleCount))
			{
				// Display pop-within-a-pop windows.
				foreach ((uint bit, string text, bool activeWhenSet) in StatusAlarm.StatusPopup)
				{
					// A popup shows only on a change of a bit that stat.Mask covers, and only when
					// the bit moves into its active state.
					if ((stat.Mask & bit) != 0)
					{
						if (!activeWhenSet)
						{
							// Bit[n] is active when clear, e.g. TU located.
							if ((((_dynamics.StatTU.Status ^ stat.Status) & bit) != 0) && ((stat.Status & bit) == 0))
							{
								// The stored bit is updated before the modal box opens. A call
								// that arrives while the box is open then sees no change on that
								// bit and shows no second box.
								_dynamics.StatTU.Status &= ~bit;
								MessageBox.Show(this, text, "TortaFen-AC", MessageBoxButtons.OK,
											MessageBoxIcon.Exclamation);
							}
						}
						else
						{
							// Bit[n] is active when set, e.g. TU error
							if ((((_dynamics.StatTU.Status ^ stat.Status) & bit) != 0) && ((stat.Status & bit) != 0))
							{
								_dynamics.StatTU.Status |= bit;
								MessageBox.Show(this, text, "TortaFen-AC", MessageBoxButtons.OK,
											MessageBoxIcon.Exclamation);
							}
						}
					}
				}

				// Display status.
				lstViewStatus.Items.Clear();
				lstViewStatus.Columns[0].Width = lstViewStatus.Width - 4;
				// Copies bit 0x800 into bit 0x8000 when it is set in both Status and Mask. For
				// example, Status 0x0800 with Mask 0x0800 gives s = 0x8800.
				uint s = stat.Status | ((stat.Status & stat.Mask & 0x800u) != 0 ? 0x8000u : 0);
				for (int i = 0; i < StatusAlarm.Status.Length; i++)
				{
					uint maskBit = (uint)1 << i;
					if ((mask & maskBit & stat.Mask) != 0)
					{
						// SET_DISPLAY entries appear in red only while their bit is set, and
						// CLR_DISPLAY entries only while it is clear. BOTH_DISPLAY entries always
						// appear, in the list's default colour.
						if (((s & maskBit) != 0) && StatusAlarm.Status[i].Type == StatusAlarm.DISPLAY_TYPE.SET_DISPLAY)
						{
							lstViewStatus.Items.Add(new ListViewItem(StatusAlarm.Status[i].SetText));
							lstViewStatus.Items[lstViewStatus.Items.Count - 1].ForeColor = Color.Red;
						}
						if (((s & maskBit) == 0) && StatusAlarm.Status[i].Type == StatusAlarm.DISPLAY_TYPE.CLR_DISPLAY)
						{
							lstViewStatus.Items.Add(new ListViewItem(StatusAlarm.Status[i].ClrText));
							lstViewStatus.Items[lstViewStatus.Items.Count - 1].ForeColor = Color.Red;
						}
						if (StatusAlarm.Status[i].Type == StatusAlarm.DISPLAY_TYPE.BOTH_DISPLAY)
						{
							lstViewStatus.Items.Add(new ListViewItem((s & maskBit) != 0 ? StatusAlarm.Status[i].SetText : StatusAlarm.Status[i].ClrText));
						}
					}
				}
				// Breaker operations counter.
				if (((mask & 0x20000000u) != 0) && stat.BrkCycleCount <= 65535u)
					lstViewStatus.Items.Add(new ListViewItem(string.Format("Breaker operations: {0}", stat.BrkCycleCount)));

				// Replaces the whole stored status, including the bits changed above.
				_dynamics.StatTU = stat;
			}
		}

		#endregion

		#region Public Static Members

		/// <summary>
		/// Acts only when ctrl is exactly a GroupBox; any other control passed in is left
		/// unchanged.
		/// </summary>
		public static void ClearTextBoxes(Control ctrl)
		{
			if (ctrl.GetType() == typeof(GroupBox))
			{
				foreach (var ctrl2 in ctrl.Controls)
				{
					if (ctrl2.GetType() == typeof(TextBox))
						((TextBox)ctrl2).Text = "";
				}
			}
		}

		/// <summary>
		/// With a limit of 20, a current of 15 gives "LOW" and 250 gives "250".
		/// </summary>
		public static string GetCurrentText(uint current, uint displayLimit)
		{
			// Convert current values below the display limit to LOW.
			return current >= displayLimit ? current.ToString("D") : "LOW";
		}

		/// <summary>
		/// 65535 marks an invalid reading. With the VDM attached and powered, 30 gives "LOW" and
		/// 480 gives "480". An invalid reading or an unpowered VDM gives "n/a", and without a VDM
		/// the result is "".
		/// </summary>
		public static string GetPhaseVoltageText(uint voltage, bool vdm, bool vdmOK)
		{
			string s = "";
			if (vdm && vdmOK && voltage != 65535u)
			{
				s = voltage >= 50 ? voltage.ToString("D") : "LOW";
			}
			else if (vdm)
			{
				if (!vdmOK || voltage == 65535u)
				{
					s = "n/a";
				}
			}
			return s;
		}

		/// <summary>
		/// Devices at VERSION_L_L_VOLTAGE or later use line-to-line voltages; older ones use phase
		/// voltages. Any 65535 voltage makes the result "n/a".
		/// </summary>
		public static string GetPowerText(Measurements measures, int power, bool vdm, bool vdmOK, uint displayLimit)
		{
			string p = "";
			bool invalidVoltages = ((measures.Version >= Settings.VERSION_L_L_VOLTAGE ? measures.Vab : measures.Va) == 65535) ||
								   ((measures.Version >= Settings.VERSION_L_L_VOLTAGE ? measures.Vbc : measures.Vb) == 65535) ||
								   ((measures.Version >= Settings.VERSION_L_L_VOLTAGE ? measures.Vca : measures.Vc) == 65535);
			if (vdm && vdmOK && !invalidVoltages)
			{
				// "LOW" only if every phase has either its current below the limit or its voltage
				// below 50. A magnitude above 9999 shows "----", so 12345 gives "----" and -500
				// gives "-500".
				bool low = (measures.Ia < displayLimit || (measures.Version >= Settings.VERSION_L_L_VOLTAGE ? measures.Vab : measures.Va) < 50) &&
							(measures.Ib < displayLimit || (measures.Version >= Settings.VERSION_L_L_VOLTAGE ? measures.Vbc : measures.Vb) < 50) &&
							(measures.Ic < displayLimit || (measures.Version >= Settings.VERSION_L_L_VOLTAGE ? measures.Vca : measures.Vc) < 50);
				p = low ? "LOW" : Math.Abs(power) <= 9999 ? power.ToString("D") : "----";
			}
			else if (vdm && (!vdmOK || invalidVoltages))
			{
				p = "n/a";
			}
			return p;
		}

		public static string GetPowerText(int power, uint voltage, uint current, bool vdm)
		{
			if (!vdm)
				return "";
			// The threshold is V·I·√3/10/1000 truncated to an integer. For 480 and 100,
			// 48000·1.732/10/1000 ≈ 8.31 gives 8, so a power of 5 is "LOW" and 8 shows "8".
			if (power < (int)(voltage * current * Math.Sqrt(3) / 10.0 / 1000))
				return "LOW";
			return power.ToString("D");
		}

		/// <summary>
		/// Rebuilds both power texts with the same rules as DisplayReadings, so the factor shows
		/// "n/a" whenever either power does.
		/// </summary>
		public static string GetPowerFactorText(Measurements measures, int factor, bool vdm, bool vdmOK, uint displayLimit)
		{
			string r = GetPowerText(measures, measures.KW, vdm, vdmOK, displayLimit);
			string a = GetPowerText(measures, measures.KVA, vdm, vdmOK, displayLimit);
			return GetPowerFactorText(r, a, factor, vdm);
		}

		public static string GetPowerFactorText(string powr, string powa, int factor, bool vdm)
		{
			if (!vdm)
				return "";
			return powr == "LOW" || powr == "n/a" || powa == "LOW" || powa == "n/a" ? "n/a" : factor.ToString("D");
		}

		/// <summary>
		/// Currents, KVA and per-phase KW are scaled by the multiplier and truncated; voltages,
		/// frequency and per-phase KVA are copied unscaled.
		/// </summary>
		public static Measurements ConvertMeasurements(ReadingsRegs2 readings2, decimal multiplier, SwVer ver)
		{
			Measurements m = new Measurements();

			// Convert measurements.
			m.Version = ver;
			m.Va = readings2.Va;
			m.Vb = readings2.Vb;
			m.Vc = readings2.Vc;
			m.Vab = readings2.Vab;
			m.Vbc = readings2.Vbc;
			m.Vca = readings2.Vca;
			m.Ia = (uint)(readings2.Ia * multiplier);
			m.Ib = (uint)(readings2.Ib * multiplier);
			m.Ic = (uint)(readings2.Ic * multiplier);
			// "In" reading was fixed in rev 5.1; therefore no conversion required if legacy rev 5.
			m.In = (uint)(readings2.In * (ver >= ModbusConst.NEUTRAL_MULTIPLIER ? multiplier : 1));
			m.Ig = (uint)(readings2.Ig * multiplier);
			m.Freq = readings2.Frequency;
			// Each phase passes its own KWFlags bit (0x100, 0x200, 0x400) to GetSignedNumber, and
			// the total KW is the sum of the scaled phase values.
			m.KWa = (int)(Modbus.GetSignedNumber(readings2.KWa, (ushort)(readings2.KWFlags & 0x100)) * multiplier);
			m.KWb = (int)(Modbus.GetSignedNumber(readings2.KWb, (ushort)(readings2.KWFlags & 0x200)) * multiplier);
			m.KWc = (int)(Modbus.GetSignedNumber(readings2.KWc, (ushort)(readings2.KWFlags & 0x400)) * multiplier);
			m.KW = m.KWa + m.KWb + m.KWc;
			m.KVAa = readings2.KVAa;
			m.KVAb = readings2.KVAb;
			m.KVAc = readings2.KVAc;
			m.KVA = (int)(readings2.KVA * multiplier);
			m.PF = (short)readings2.PF;
			// Two 16-bit registers combine as high<<16 plus low, then multiply by 1000. Registers
			// 1 and 2 give 65538000, which DisplayReadings shows as "65538".
			m.WHr = (uint)((readings2.KWHrL0 << 16) + readings2.KWHrL1) * 1000L;
			m.VAHr = (uint)((readings2.KVAHr0 << 16) + readings2.KVAHr1) * 1000L;
			m.NSOV = readings2.NSOV;
	
			return m;
		}

		/// <summary>
		/// Copies the four demand values without scaling.
		/// </summary>
		public static PowerDemand ConvertPowerDemand(PowerDemandRegs2 demand)
		{
			return new PowerDemand
			{
				LastKWD = demand.LastKWD,
				LastKVAD = demand.LastKVAD,
				PeakKWD = demand.PeakKWD,
				PeakKVAD = demand.PeakKVAD
			};
		}

		#endregion

		#region Event Handlers

		private void btnRstEnergy_Click(object sender, EventArgs e)
		{
			// Cancelling sends nothing; OK raises Command with a reset-energy message for the
			// owner to send.
			if (MessageBox.Show("Energy counters will be reset to 0s!", "TortaFen-AC",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
			{
				Command?.Invoke(this, new CmdEventArgs(
					COMMAND_TYPE.CMD_TYPE_SEND_MSG,
					new MsgClrEnergy(
						new MsgHdr(MsgCode.RESET_ENERGY, 0, 0, 0)),
					null));
			}
		}

		private void btnRstPowerDemand_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Power Demand Peak counters will be reset to 0s!", "TortaFen-AC",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
			{
				// The message carries the fixed arguments shown, after the user confirms.
				Command?.Invoke(this, new CmdEventArgs(
					COMMAND_TYPE.CMD_TYPE_SEND_MSG,
					new MsgSetPowerDemand(
						new MsgHdr(MsgCode.SET_POWER_DEMAND, 0, 0, 0),
						0xDEAD,
						0),
					null));
			}
		}

		private void btnRstAlarms_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Alarms will be cleared!", "TortaFen-AC", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
			{
				Command?.Invoke(this, new CmdEventArgs(
					COMMAND_TYPE.CMD_TYPE_SEND_MSG,
					new MsgClrRelAlarms(
						new MsgHdr(MsgCode.CLR_EVENTS, 0, 0, 0),
						0),
					null));
			}
		}

		/// <summary>
		/// Disposes the component container when it exists, then the base control and its child
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Builds every group box and its children with layout suspended, then resumes layout once
		/// all are added. It also wires the Load and button Click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpStatus = new System.Windows.Forms.GroupBox();
			this.lstViewStatus = new System.Windows.Forms.ListView();
			this.Status = new System.Windows.Forms.ColumnHeader();
			this.grpAlarms2 = new System.Windows.Forms.GroupBox();
			this.lstViewAlarms2 = new System.Windows.Forms.ListView();
			this.Alarms = new System.Windows.Forms.ColumnHeader();
			this.grpUnit = new System.Windows.Forms.GroupBox();
			this.lblDBrkrName = new System.Windows.Forms.Label();
			this.lblBrkrName = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.grpAlarms1 = new System.Windows.Forms.GroupBox();
			this.btnRstAlarms = new System.Windows.Forms.Button();
			this.lstViewAlarms = new System.Windows.Forms.ListView();
			this.Alarm = new System.Windows.Forms.ColumnHeader();
			this.grpCurrents = new System.Windows.Forms.GroupBox();
			this.segIgf = new System.Windows.Forms.TextBox();
			this.lblIGroundFault = new System.Windows.Forms.Label();
			this.segIn = new System.Windows.Forms.TextBox();
			this.segIc = new System.Windows.Forms.TextBox();
			this.segIb = new System.Windows.Forms.TextBox();
			this.segIa = new System.Windows.Forms.TextBox();
			this.lblIa = new System.Windows.Forms.Label();
			this.lblIb = new System.Windows.Forms.Label();
			this.lblIneutral = new System.Windows.Forms.Label();
			this.lblIc = new System.Windows.Forms.Label();
			this.grpVoltages = new System.Windows.Forms.GroupBox();
			this.lblNSOV = new System.Windows.Forms.Label();
			this.segNSOV = new System.Windows.Forms.TextBox();
			this.segVc = new System.Windows.Forms.TextBox();
			this.segVb = new System.Windows.Forms.TextBox();
			this.segVa = new System.Windows.Forms.TextBox();
			this.lblVc = new System.Windows.Forms.Label();
			this.lblVb = new System.Windows.Forms.Label();
			this.lblVa = new System.Windows.Forms.Label();
			this.grpDFreq = new System.Windows.Forms.GroupBox();
			this.lblDFrequency = new System.Windows.Forms.Label();
			this.lblFrequency = new System.Windows.Forms.Label();
			this.grpEnergy = new System.Windows.Forms.GroupBox();
			this.segEnergyRev = new System.Windows.Forms.TextBox();
			this.segEnergyAppar = new System.Windows.Forms.TextBox();
			this.segEnergyReal = new System.Windows.Forms.TextBox();
			this.btnRstEnergy = new System.Windows.Forms.Button();
			this.lblEngrReverse = new System.Windows.Forms.Label();
			this.lblEngrApparent = new System.Windows.Forms.Label();
			this.lblEngrReal = new System.Windows.Forms.Label();
			this.grpPower = new System.Windows.Forms.GroupBox();
			this.segPwrFactor = new System.Windows.Forms.TextBox();
			this.segPwrRev = new System.Windows.Forms.TextBox();
			this.segPwrAppar = new System.Windows.Forms.TextBox();
			this.segPwrReal = new System.Windows.Forms.TextBox();
			this.lblPwrFactor = new System.Windows.Forms.Label();
			this.lblPwrReverse = new System.Windows.Forms.Label();
			this.lblPwrApparent = new System.Windows.Forms.Label();
			this.lblPwrReal = new System.Windows.Forms.Label();
			this.grpPowerDemand = new System.Windows.Forms.GroupBox();
			this.segPwrDAL = new System.Windows.Forms.TextBox();
			this.segPwrDRP = new System.Windows.Forms.TextBox();
			this.segPwrDRL = new System.Windows.Forms.TextBox();
			this.btnRstPowerDemand = new System.Windows.Forms.Button();
			this.lblPDAL = new System.Windows.Forms.Label();
			this.lblPDRP = new System.Windows.Forms.Label();
			this.lblPDRL = new System.Windows.Forms.Label();
			this.segPwrDAP = new System.Windows.Forms.TextBox();
			this.lblPDAP = new System.Windows.Forms.Label();
			this.grpStatus.SuspendLayout();
			this.grpAlarms2.SuspendLayout();
			this.grpUnit.SuspendLayout();
			this.grpAlarms1.SuspendLayout();
			this.grpCurrents.SuspendLayout();
			this.grpVoltages.SuspendLayout();
			this.grpDFreq.SuspendLayout();
			this.grpEnergy.SuspendLayout();
			this.grpPower.SuspendLayout();
			this.grpPowerDemand.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpStatus
			// 
			this.grpStatus.BackColor = System.Drawing.Color.AliceBlue;
			this.grpStatus.Controls.Add(this.lstViewStatus);
			this.grpStatus.Location = new System.Drawing.Point(847, 93);
			this.grpStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpStatus.Name = "grpStatus";
			this.grpStatus.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpStatus.Size = new System.Drawing.Size(314, 179);
			this.grpStatus.TabIndex = 41;
			this.grpStatus.TabStop = false;
			this.grpStatus.Text = "Status";
			// 
			// lstViewStatus
			// 
			this.lstViewStatus.AutoArrange = false;
			this.lstViewStatus.BackColor = System.Drawing.SystemColors.Window;
			this.lstViewStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.Status});
			this.lstViewStatus.ForeColor = System.Drawing.Color.Black;
			this.lstViewStatus.FullRowSelect = true;
			this.lstViewStatus.GridLines = true;
			this.lstViewStatus.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstViewStatus.Location = new System.Drawing.Point(9, 21);
			this.lstViewStatus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.lstViewStatus.MultiSelect = false;
			this.lstViewStatus.Name = "lstViewStatus";
			this.lstViewStatus.Size = new System.Drawing.Size(299, 151);
			this.lstViewStatus.TabIndex = 16;
			this.lstViewStatus.UseCompatibleStateImageBehavior = false;
			this.lstViewStatus.View = System.Windows.Forms.View.Details;
			// 
			// Status
			// 
			this.Status.Text = "";
			this.Status.Width = 249;
			// 
			// grpAlarms2
			// 
			this.grpAlarms2.BackColor = System.Drawing.Color.AliceBlue;
			this.grpAlarms2.Controls.Add(this.lstViewAlarms2);
			this.grpAlarms2.Location = new System.Drawing.Point(847, 460);
			this.grpAlarms2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpAlarms2.Name = "grpAlarms2";
			this.grpAlarms2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpAlarms2.Size = new System.Drawing.Size(314, 128);
			this.grpAlarms2.TabIndex = 40;
			this.grpAlarms2.TabStop = false;
			this.grpAlarms2.Text = "Alarm Group 2";
			// 
			// lstViewAlarms2
			// 
			this.lstViewAlarms2.AutoArrange = false;
			this.lstViewAlarms2.BackColor = System.Drawing.SystemColors.Window;
			this.lstViewAlarms2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.Alarms});
			this.lstViewAlarms2.ForeColor = System.Drawing.Color.Red;
			this.lstViewAlarms2.FullRowSelect = true;
			this.lstViewAlarms2.GridLines = true;
			this.lstViewAlarms2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstViewAlarms2.Location = new System.Drawing.Point(9, 21);
			this.lstViewAlarms2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.lstViewAlarms2.MultiSelect = false;
			this.lstViewAlarms2.Name = "lstViewAlarms2";
			this.lstViewAlarms2.Size = new System.Drawing.Size(299, 100);
			this.lstViewAlarms2.TabIndex = 16;
			this.lstViewAlarms2.UseCompatibleStateImageBehavior = false;
			this.lstViewAlarms2.View = System.Windows.Forms.View.Details;
			// 
			// Alarms
			// 
			this.Alarms.Text = "";
			this.Alarms.Width = 249;
			// 
			// grpUnit
			// 
			this.grpUnit.BackColor = System.Drawing.Color.AliceBlue;
			this.grpUnit.Controls.Add(this.lblDBrkrName);
			this.grpUnit.Controls.Add(this.lblBrkrName);
			this.grpUnit.Location = new System.Drawing.Point(7, 5);
			this.grpUnit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpUnit.Name = "grpUnit";
			this.grpUnit.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpUnit.Size = new System.Drawing.Size(1153, 34);
			this.grpUnit.TabIndex = 39;
			this.grpUnit.TabStop = false;
			// 
			// lblDBrkrName
			// 
			this.lblDBrkrName.AutoSize = true;
			this.lblDBrkrName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDBrkrName.Location = new System.Drawing.Point(577, 12);
			this.lblDBrkrName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDBrkrName.Name = "lblDBrkrName";
			this.lblDBrkrName.Size = new System.Drawing.Size(19, 13);
			this.lblDBrkrName.TabIndex = 11;
			this.lblDBrkrName.Text = "----";
			// 
			// lblBrkrName
			// 
			this.lblBrkrName.AutoSize = true;
			this.lblBrkrName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblBrkrName.Location = new System.Drawing.Point(475, 12);
			this.lblBrkrName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblBrkrName.Name = "lblBrkrName";
			this.lblBrkrName.Size = new System.Drawing.Size(81, 13);
			this.lblBrkrName.TabIndex = 10;
			this.lblBrkrName.Text = "Readings From:";
			// 
			// groupBox8
			// 
			this.groupBox8.BackColor = System.Drawing.Color.AliceBlue;
			this.groupBox8.Location = new System.Drawing.Point(404, 45);
			this.groupBox8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBox8.Size = new System.Drawing.Size(757, 39);
			this.groupBox8.TabIndex = 38;
			this.groupBox8.TabStop = false;
			// 
			// grpAlarms1
			// 
			this.grpAlarms1.BackColor = System.Drawing.Color.AliceBlue;
			this.grpAlarms1.Controls.Add(this.btnRstAlarms);
			this.grpAlarms1.Controls.Add(this.lstViewAlarms);
			this.grpAlarms1.Location = new System.Drawing.Point(846, 281);
			this.grpAlarms1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpAlarms1.Name = "grpAlarms1";
			this.grpAlarms1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpAlarms1.Size = new System.Drawing.Size(314, 171);
			this.grpAlarms1.TabIndex = 37;
			this.grpAlarms1.TabStop = false;
			this.grpAlarms1.Text = "Alarm Group 1";
			// 
			// btnRstAlarms
			// 
			this.btnRstAlarms.Location = new System.Drawing.Point(226, 130);
			this.btnRstAlarms.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnRstAlarms.Name = "btnRstAlarms";
			this.btnRstAlarms.Size = new System.Drawing.Size(81, 34);
			this.btnRstAlarms.TabIndex = 17;
			this.btnRstAlarms.Text = "Reset";
			this.btnRstAlarms.UseVisualStyleBackColor = true;
			this.btnRstAlarms.Click += new System.EventHandler(this.btnRstAlarms_Click);
			// 
			// lstViewAlarms
			// 
			this.lstViewAlarms.AutoArrange = false;
			this.lstViewAlarms.BackColor = System.Drawing.SystemColors.Window;
			this.lstViewAlarms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.Alarm});
			this.lstViewAlarms.ForeColor = System.Drawing.Color.Red;
			this.lstViewAlarms.FullRowSelect = true;
			this.lstViewAlarms.GridLines = true;
			this.lstViewAlarms.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstViewAlarms.Location = new System.Drawing.Point(9, 21);
			this.lstViewAlarms.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.lstViewAlarms.MultiSelect = false;
			this.lstViewAlarms.Name = "lstViewAlarms";
			this.lstViewAlarms.Size = new System.Drawing.Size(299, 100);
			this.lstViewAlarms.TabIndex = 16;
			this.lstViewAlarms.UseCompatibleStateImageBehavior = false;
			this.lstViewAlarms.View = System.Windows.Forms.View.Details;
			// 
			// Alarm
			// 
			this.Alarm.Text = "";
			this.Alarm.Width = 249;
			// 
			// grpCurrents
			// 
			this.grpCurrents.BackColor = System.Drawing.Color.AliceBlue;
			this.grpCurrents.Controls.Add(this.segIgf);
			this.grpCurrents.Controls.Add(this.lblIGroundFault);
			this.grpCurrents.Controls.Add(this.segIn);
			this.grpCurrents.Controls.Add(this.segIc);
			this.grpCurrents.Controls.Add(this.segIb);
			this.grpCurrents.Controls.Add(this.segIa);
			this.grpCurrents.Controls.Add(this.lblIa);
			this.grpCurrents.Controls.Add(this.lblIb);
			this.grpCurrents.Controls.Add(this.lblIneutral);
			this.grpCurrents.Controls.Add(this.lblIc);
			this.grpCurrents.Location = new System.Drawing.Point(7, 315);
			this.grpCurrents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpCurrents.Name = "grpCurrents";
			this.grpCurrents.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpCurrents.Size = new System.Drawing.Size(379, 273);
			this.grpCurrents.TabIndex = 36;
			this.grpCurrents.TabStop = false;
			this.grpCurrents.Text = "RMS Currents";
			// 
			// segIgf
			// 
			this.segIgf.Location = new System.Drawing.Point(195, 235);
			this.segIgf.Name = "segIgf";
			this.segIgf.ReadOnly = true;
			this.segIgf.Size = new System.Drawing.Size(118, 20);
			this.segIgf.TabIndex = 28;
			this.segIgf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblIGroundFault
			// 
			this.lblIGroundFault.AutoSize = true;
			this.lblIGroundFault.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblIGroundFault.Location = new System.Drawing.Point(15, 238);
			this.lblIGroundFault.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblIGroundFault.Name = "lblIGroundFault";
			this.lblIGroundFault.Size = new System.Drawing.Size(71, 13);
			this.lblIGroundFault.TabIndex = 27;
			this.lblIGroundFault.Text = "Ground Fault:";
			// 
			// segIn
			// 
			this.segIn.Location = new System.Drawing.Point(195, 184);
			this.segIn.Name = "segIn";
			this.segIn.ReadOnly = true;
			this.segIn.Size = new System.Drawing.Size(118, 20);
			this.segIn.TabIndex = 26;
			this.segIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segIc
			// 
			this.segIc.Location = new System.Drawing.Point(195, 133);
			this.segIc.Name = "segIc";
			this.segIc.ReadOnly = true;
			this.segIc.Size = new System.Drawing.Size(118, 20);
			this.segIc.TabIndex = 25;
			this.segIc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segIb
			// 
			this.segIb.Location = new System.Drawing.Point(195, 82);
			this.segIb.Name = "segIb";
			this.segIb.ReadOnly = true;
			this.segIb.Size = new System.Drawing.Size(118, 20);
			this.segIb.TabIndex = 24;
			this.segIb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segIa
			// 
			this.segIa.Location = new System.Drawing.Point(195, 31);
			this.segIa.Name = "segIa";
			this.segIa.ReadOnly = true;
			this.segIa.Size = new System.Drawing.Size(118, 20);
			this.segIa.TabIndex = 23;
			this.segIa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblIa
			// 
			this.lblIa.AutoSize = true;
			this.lblIa.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblIa.Location = new System.Drawing.Point(15, 34);
			this.lblIa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblIa.Name = "lblIa";
			this.lblIa.Size = new System.Drawing.Size(50, 13);
			this.lblIa.TabIndex = 6;
			this.lblIa.Text = "Phase A:";
			// 
			// lblIb
			// 
			this.lblIb.AutoSize = true;
			this.lblIb.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblIb.Location = new System.Drawing.Point(15, 85);
			this.lblIb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblIb.Name = "lblIb";
			this.lblIb.Size = new System.Drawing.Size(50, 13);
			this.lblIb.TabIndex = 8;
			this.lblIb.Text = "Phase B:";
			// 
			// lblIneutral
			// 
			this.lblIneutral.AutoSize = true;
			this.lblIneutral.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblIneutral.Location = new System.Drawing.Point(15, 187);
			this.lblIneutral.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblIneutral.Name = "lblIneutral";
			this.lblIneutral.Size = new System.Drawing.Size(44, 13);
			this.lblIneutral.TabIndex = 12;
			this.lblIneutral.Text = "Neutral:";
			// 
			// lblIc
			// 
			this.lblIc.AutoSize = true;
			this.lblIc.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblIc.Location = new System.Drawing.Point(15, 136);
			this.lblIc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblIc.Name = "lblIc";
			this.lblIc.Size = new System.Drawing.Size(50, 13);
			this.lblIc.TabIndex = 10;
			this.lblIc.Text = "Phase C:";
			// 
			// grpVoltages
			// 
			this.grpVoltages.BackColor = System.Drawing.Color.AliceBlue;
			this.grpVoltages.Controls.Add(this.lblNSOV);
			this.grpVoltages.Controls.Add(this.segNSOV);
			this.grpVoltages.Controls.Add(this.segVc);
			this.grpVoltages.Controls.Add(this.segVb);
			this.grpVoltages.Controls.Add(this.segVa);
			this.grpVoltages.Controls.Add(this.lblVc);
			this.grpVoltages.Controls.Add(this.lblVb);
			this.grpVoltages.Controls.Add(this.lblVa);
			this.grpVoltages.Location = new System.Drawing.Point(5, 93);
			this.grpVoltages.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpVoltages.Name = "grpVoltages";
			this.grpVoltages.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpVoltages.Size = new System.Drawing.Size(381, 218);
			this.grpVoltages.TabIndex = 35;
			this.grpVoltages.TabStop = false;
			this.grpVoltages.Text = "RMS Voltages";
			// 
			// lblNSOV
			// 
			this.lblNSOV.AutoSize = true;
			this.lblNSOV.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblNSOV.Location = new System.Drawing.Point(17, 166);
			this.lblNSOV.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblNSOV.Name = "lblNSOV";
			this.lblNSOV.Size = new System.Drawing.Size(48, 13);
			this.lblNSOV.TabIndex = 25;
			this.lblNSOV.Text = "NSOV %";
			this.lblNSOV.Visible = false;
			// 
			// segNSOV
			// 
			this.segNSOV.Location = new System.Drawing.Point(215, 168);
			this.segNSOV.Name = "segNSOV";
			this.segNSOV.ReadOnly = true;
			this.segNSOV.Size = new System.Drawing.Size(100, 20);
			this.segNSOV.TabIndex = 24;
			this.segNSOV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.segNSOV.Visible = false;
			// 
			// segVc
			// 
			this.segVc.Location = new System.Drawing.Point(215, 120);
			this.segVc.Name = "segVc";
			this.segVc.ReadOnly = true;
			this.segVc.Size = new System.Drawing.Size(100, 20);
			this.segVc.TabIndex = 23;
			this.segVc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segVb
			// 
			this.segVb.Location = new System.Drawing.Point(215, 72);
			this.segVb.Name = "segVb";
			this.segVb.ReadOnly = true;
			this.segVb.Size = new System.Drawing.Size(100, 20);
			this.segVb.TabIndex = 22;
			this.segVb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segVa
			// 
			this.segVa.Location = new System.Drawing.Point(215, 24);
			this.segVa.Name = "segVa";
			this.segVa.ReadOnly = true;
			this.segVa.Size = new System.Drawing.Size(100, 20);
			this.segVa.TabIndex = 21;
			this.segVa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblVc
			// 
			this.lblVc.AutoSize = true;
			this.lblVc.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblVc.Location = new System.Drawing.Point(17, 123);
			this.lblVc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblVc.Name = "lblVc";
			this.lblVc.Size = new System.Drawing.Size(31, 13);
			this.lblVc.TabIndex = 16;
			this.lblVc.Text = "--------";
			// 
			// lblVb
			// 
			this.lblVb.AutoSize = true;
			this.lblVb.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblVb.Location = new System.Drawing.Point(17, 75);
			this.lblVb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblVb.Name = "lblVb";
			this.lblVb.Size = new System.Drawing.Size(31, 13);
			this.lblVb.TabIndex = 14;
			this.lblVb.Text = "--------";
			// 
			// lblVa
			// 
			this.lblVa.AutoSize = true;
			this.lblVa.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblVa.Location = new System.Drawing.Point(17, 27);
			this.lblVa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblVa.Name = "lblVa";
			this.lblVa.Size = new System.Drawing.Size(31, 13);
			this.lblVa.TabIndex = 12;
			this.lblVa.Text = "--------";
			// 
			// grpDFreq
			// 
			this.grpDFreq.BackColor = System.Drawing.Color.AliceBlue;
			this.grpDFreq.Controls.Add(this.lblDFrequency);
			this.grpDFreq.Controls.Add(this.lblFrequency);
			this.grpDFreq.Location = new System.Drawing.Point(5, 43);
			this.grpDFreq.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpDFreq.Name = "grpDFreq";
			this.grpDFreq.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpDFreq.Size = new System.Drawing.Size(381, 39);
			this.grpDFreq.TabIndex = 34;
			this.grpDFreq.TabStop = false;
			// 
			// lblDFrequency
			// 
			this.lblDFrequency.AutoSize = true;
			this.lblDFrequency.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblDFrequency.Location = new System.Drawing.Point(277, 12);
			this.lblDFrequency.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblDFrequency.Name = "lblDFrequency";
			this.lblDFrequency.Size = new System.Drawing.Size(19, 13);
			this.lblDFrequency.TabIndex = 7;
			this.lblDFrequency.Text = "----";
			this.lblDFrequency.Visible = false;
			// 
			// lblFrequency
			// 
			this.lblFrequency.AutoSize = true;
			this.lblFrequency.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblFrequency.Location = new System.Drawing.Point(17, 12);
			this.lblFrequency.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblFrequency.Name = "lblFrequency";
			this.lblFrequency.Size = new System.Drawing.Size(60, 13);
			this.lblFrequency.TabIndex = 6;
			this.lblFrequency.Text = "Frequency:";
			this.lblFrequency.Visible = false;
			// 
			// grpEnergy
			// 
			this.grpEnergy.BackColor = System.Drawing.Color.AliceBlue;
			this.grpEnergy.Controls.Add(this.segEnergyRev);
			this.grpEnergy.Controls.Add(this.segEnergyAppar);
			this.grpEnergy.Controls.Add(this.segEnergyReal);
			this.grpEnergy.Controls.Add(this.btnRstEnergy);
			this.grpEnergy.Controls.Add(this.lblEngrReverse);
			this.grpEnergy.Controls.Add(this.lblEngrApparent);
			this.grpEnergy.Controls.Add(this.lblEngrReal);
			this.grpEnergy.Location = new System.Drawing.Point(404, 93);
			this.grpEnergy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpEnergy.Name = "grpEnergy";
			this.grpEnergy.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpEnergy.Size = new System.Drawing.Size(435, 136);
			this.grpEnergy.TabIndex = 33;
			this.grpEnergy.TabStop = false;
			this.grpEnergy.Text = "Energy";
			// 
			// segEnergyRev
			// 
			this.segEnergyRev.Location = new System.Drawing.Point(126, 104);
			this.segEnergyRev.Name = "segEnergyRev";
			this.segEnergyRev.ReadOnly = true;
			this.segEnergyRev.Size = new System.Drawing.Size(200, 20);
			this.segEnergyRev.TabIndex = 24;
			this.segEnergyRev.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.segEnergyRev.Visible = false;
			// 
			// segEnergyAppar
			// 
			this.segEnergyAppar.Location = new System.Drawing.Point(126, 64);
			this.segEnergyAppar.Name = "segEnergyAppar";
			this.segEnergyAppar.ReadOnly = true;
			this.segEnergyAppar.Size = new System.Drawing.Size(200, 20);
			this.segEnergyAppar.TabIndex = 23;
			this.segEnergyAppar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segEnergyReal
			// 
			this.segEnergyReal.Location = new System.Drawing.Point(126, 24);
			this.segEnergyReal.Name = "segEnergyReal";
			this.segEnergyReal.ReadOnly = true;
			this.segEnergyReal.Size = new System.Drawing.Size(200, 20);
			this.segEnergyReal.TabIndex = 22;
			this.segEnergyReal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnRstEnergy
			// 
			this.btnRstEnergy.Location = new System.Drawing.Point(348, 90);
			this.btnRstEnergy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnRstEnergy.Name = "btnRstEnergy";
			this.btnRstEnergy.Size = new System.Drawing.Size(81, 34);
			this.btnRstEnergy.TabIndex = 12;
			this.btnRstEnergy.Text = "Reset";
			this.btnRstEnergy.UseVisualStyleBackColor = true;
			this.btnRstEnergy.Click += new System.EventHandler(this.btnRstEnergy_Click);
			// 
			// lblEngrReverse
			// 
			this.lblEngrReverse.AutoSize = true;
			this.lblEngrReverse.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEngrReverse.Location = new System.Drawing.Point(17, 107);
			this.lblEngrReverse.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblEngrReverse.Name = "lblEngrReverse";
			this.lblEngrReverse.Size = new System.Drawing.Size(50, 13);
			this.lblEngrReverse.TabIndex = 10;
			this.lblEngrReverse.Text = "KVARHr:";
			this.lblEngrReverse.Visible = false;
			// 
			// lblEngrApparent
			// 
			this.lblEngrApparent.AutoSize = true;
			this.lblEngrApparent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEngrApparent.Location = new System.Drawing.Point(17, 67);
			this.lblEngrApparent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblEngrApparent.Name = "lblEngrApparent";
			this.lblEngrApparent.Size = new System.Drawing.Size(42, 13);
			this.lblEngrApparent.TabIndex = 8;
			this.lblEngrApparent.Text = "KVAHr:";
			// 
			// lblEngrReal
			// 
			this.lblEngrReal.AutoSize = true;
			this.lblEngrReal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEngrReal.Location = new System.Drawing.Point(17, 27);
			this.lblEngrReal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblEngrReal.Name = "lblEngrReal";
			this.lblEngrReal.Size = new System.Drawing.Size(39, 13);
			this.lblEngrReal.TabIndex = 6;
			this.lblEngrReal.Text = "KWHr:";
			// 
			// grpPower
			// 
			this.grpPower.BackColor = System.Drawing.Color.AliceBlue;
			this.grpPower.Controls.Add(this.segPwrFactor);
			this.grpPower.Controls.Add(this.segPwrRev);
			this.grpPower.Controls.Add(this.segPwrAppar);
			this.grpPower.Controls.Add(this.segPwrReal);
			this.grpPower.Controls.Add(this.lblPwrFactor);
			this.grpPower.Controls.Add(this.lblPwrReverse);
			this.grpPower.Controls.Add(this.lblPwrApparent);
			this.grpPower.Controls.Add(this.lblPwrReal);
			this.grpPower.Location = new System.Drawing.Point(406, 232);
			this.grpPower.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpPower.Name = "grpPower";
			this.grpPower.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpPower.Size = new System.Drawing.Size(435, 174);
			this.grpPower.TabIndex = 32;
			this.grpPower.TabStop = false;
			this.grpPower.Text = "Power";
			// 
			// segPwrFactor
			// 
			this.segPwrFactor.Location = new System.Drawing.Point(251, 144);
			this.segPwrFactor.Name = "segPwrFactor";
			this.segPwrFactor.ReadOnly = true;
			this.segPwrFactor.Size = new System.Drawing.Size(75, 20);
			this.segPwrFactor.TabIndex = 27;
			this.segPwrFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segPwrRev
			// 
			this.segPwrRev.Location = new System.Drawing.Point(186, 104);
			this.segPwrRev.Name = "segPwrRev";
			this.segPwrRev.ReadOnly = true;
			this.segPwrRev.Size = new System.Drawing.Size(140, 20);
			this.segPwrRev.TabIndex = 26;
			this.segPwrRev.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.segPwrRev.Visible = false;
			// 
			// segPwrAppar
			// 
			this.segPwrAppar.Location = new System.Drawing.Point(186, 64);
			this.segPwrAppar.Name = "segPwrAppar";
			this.segPwrAppar.ReadOnly = true;
			this.segPwrAppar.Size = new System.Drawing.Size(140, 20);
			this.segPwrAppar.TabIndex = 25;
			this.segPwrAppar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segPwrReal
			// 
			this.segPwrReal.Location = new System.Drawing.Point(186, 24);
			this.segPwrReal.Name = "segPwrReal";
			this.segPwrReal.ReadOnly = true;
			this.segPwrReal.Size = new System.Drawing.Size(140, 20);
			this.segPwrReal.TabIndex = 24;
			this.segPwrReal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblPwrFactor
			// 
			this.lblPwrFactor.AutoSize = true;
			this.lblPwrFactor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPwrFactor.Location = new System.Drawing.Point(17, 147);
			this.lblPwrFactor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPwrFactor.Name = "lblPwrFactor";
			this.lblPwrFactor.Size = new System.Drawing.Size(73, 13);
			this.lblPwrFactor.TabIndex = 12;
			this.lblPwrFactor.Text = "Power Factor:";
			// 
			// lblPwrReverse
			// 
			this.lblPwrReverse.AutoSize = true;
			this.lblPwrReverse.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPwrReverse.Location = new System.Drawing.Point(17, 107);
			this.lblPwrReverse.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPwrReverse.Name = "lblPwrReverse";
			this.lblPwrReverse.Size = new System.Drawing.Size(39, 13);
			this.lblPwrReverse.TabIndex = 10;
			this.lblPwrReverse.Text = "KVAR:";
			this.lblPwrReverse.Visible = false;
			// 
			// lblPwrApparent
			// 
			this.lblPwrApparent.AutoSize = true;
			this.lblPwrApparent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPwrApparent.Location = new System.Drawing.Point(17, 67);
			this.lblPwrApparent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPwrApparent.Name = "lblPwrApparent";
			this.lblPwrApparent.Size = new System.Drawing.Size(31, 13);
			this.lblPwrApparent.TabIndex = 8;
			this.lblPwrApparent.Text = "KVA:";
			// 
			// lblPwrReal
			// 
			this.lblPwrReal.AutoSize = true;
			this.lblPwrReal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPwrReal.Location = new System.Drawing.Point(17, 27);
			this.lblPwrReal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPwrReal.Name = "lblPwrReal";
			this.lblPwrReal.Size = new System.Drawing.Size(28, 13);
			this.lblPwrReal.TabIndex = 6;
			this.lblPwrReal.Text = "KW:";
			// 
			// grpPowerDemand
			// 
			this.grpPowerDemand.BackColor = System.Drawing.Color.AliceBlue;
			this.grpPowerDemand.Controls.Add(this.segPwrDAP);
			this.grpPowerDemand.Controls.Add(this.lblPDAP);
			this.grpPowerDemand.Controls.Add(this.segPwrDAL);
			this.grpPowerDemand.Controls.Add(this.segPwrDRP);
			this.grpPowerDemand.Controls.Add(this.segPwrDRL);
			this.grpPowerDemand.Controls.Add(this.btnRstPowerDemand);
			this.grpPowerDemand.Controls.Add(this.lblPDAL);
			this.grpPowerDemand.Controls.Add(this.lblPDRP);
			this.grpPowerDemand.Controls.Add(this.lblPDRL);
			this.grpPowerDemand.Location = new System.Drawing.Point(406, 410);
			this.grpPowerDemand.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpPowerDemand.Name = "grpPowerDemand";
			this.grpPowerDemand.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpPowerDemand.Size = new System.Drawing.Size(435, 178);
			this.grpPowerDemand.TabIndex = 42;
			this.grpPowerDemand.TabStop = false;
			this.grpPowerDemand.Text = "Power Demand";
			// 
			// segPwrDAL
			// 
			this.segPwrDAL.Location = new System.Drawing.Point(188, 104);
			this.segPwrDAL.Name = "segPwrDAL";
			this.segPwrDAL.ReadOnly = true;
			this.segPwrDAL.Size = new System.Drawing.Size(138, 20);
			this.segPwrDAL.TabIndex = 24;
			this.segPwrDAL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segPwrDRP
			// 
			this.segPwrDRP.Location = new System.Drawing.Point(188, 64);
			this.segPwrDRP.Name = "segPwrDRP";
			this.segPwrDRP.ReadOnly = true;
			this.segPwrDRP.Size = new System.Drawing.Size(138, 20);
			this.segPwrDRP.TabIndex = 23;
			this.segPwrDRP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// segPwrDRL
			// 
			this.segPwrDRL.Location = new System.Drawing.Point(188, 24);
			this.segPwrDRL.Name = "segPwrDRL";
			this.segPwrDRL.ReadOnly = true;
			this.segPwrDRL.Size = new System.Drawing.Size(138, 20);
			this.segPwrDRL.TabIndex = 22;
			this.segPwrDRL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnRstPowerDemand
			// 
			this.btnRstPowerDemand.Location = new System.Drawing.Point(346, 130);
			this.btnRstPowerDemand.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnRstPowerDemand.Name = "btnRstPowerDemand";
			this.btnRstPowerDemand.Size = new System.Drawing.Size(81, 34);
			this.btnRstPowerDemand.TabIndex = 12;
			this.btnRstPowerDemand.Text = "Reset";
			this.btnRstPowerDemand.UseVisualStyleBackColor = true;
			this.btnRstPowerDemand.Click += new System.EventHandler(this.btnRstPowerDemand_Click);
			// 
			// lblPDAL
			// 
			this.lblPDAL.AutoSize = true;
			this.lblPDAL.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPDAL.Location = new System.Drawing.Point(17, 107);
			this.lblPDAL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPDAL.Name = "lblPDAL";
			this.lblPDAL.Size = new System.Drawing.Size(62, 13);
			this.lblPDAL.TabIndex = 10;
			this.lblPDAL.Text = "KVAD Last:";
			// 
			// lblPDRP
			// 
			this.lblPDRP.AutoSize = true;
			this.lblPDRP.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPDRP.Location = new System.Drawing.Point(17, 67);
			this.lblPDRP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPDRP.Name = "lblPDRP";
			this.lblPDRP.Size = new System.Drawing.Size(64, 13);
			this.lblPDRP.TabIndex = 8;
			this.lblPDRP.Text = "KWD Peak:";
			// 
			// lblPDRL
			// 
			this.lblPDRL.AutoSize = true;
			this.lblPDRL.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPDRL.Location = new System.Drawing.Point(17, 27);
			this.lblPDRL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPDRL.Name = "lblPDRL";
			this.lblPDRL.Size = new System.Drawing.Size(59, 13);
			this.lblPDRL.TabIndex = 6;
			this.lblPDRL.Text = "KWD Last:";
			// 
			// segPwrDAP
			// 
			this.segPwrDAP.Location = new System.Drawing.Point(188, 144);
			this.segPwrDAP.Name = "segPwrDAP";
			this.segPwrDAP.ReadOnly = true;
			this.segPwrDAP.Size = new System.Drawing.Size(138, 20);
			this.segPwrDAP.TabIndex = 26;
			this.segPwrDAP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblPDAP
			// 
			this.lblPDAP.AutoSize = true;
			this.lblPDAP.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPDAP.Location = new System.Drawing.Point(17, 147);
			this.lblPDAP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblPDAP.Name = "lblPDAP";
			this.lblPDAP.Size = new System.Drawing.Size(67, 13);
			this.lblPDAP.TabIndex = 25;
			this.lblPDAP.Text = "KVAD Peak:";
			// 
			// Readings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpPowerDemand);
			this.Controls.Add(this.grpStatus);
			this.Controls.Add(this.grpAlarms2);
			this.Controls.Add(this.grpUnit);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.grpAlarms1);
			this.Controls.Add(this.grpCurrents);
			this.Controls.Add(this.grpVoltages);
			this.Controls.Add(this.grpDFreq);
			this.Controls.Add(this.grpEnergy);
			this.Controls.Add(this.grpPower);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "Readings";
			this.Size = new System.Drawing.Size(1167, 597);
			this.Load += new System.EventHandler(this.Readings_Load);
			this.grpStatus.ResumeLayout(false);
			this.grpAlarms2.ResumeLayout(false);
			this.grpUnit.ResumeLayout(false);
			this.grpUnit.PerformLayout();
			this.grpAlarms1.ResumeLayout(false);
			this.grpCurrents.ResumeLayout(false);
			this.grpCurrents.PerformLayout();
			this.grpVoltages.ResumeLayout(false);
			this.grpVoltages.PerformLayout();
			this.grpDFreq.ResumeLayout(false);
			this.grpDFreq.PerformLayout();
			this.grpEnergy.ResumeLayout(false);
			this.grpEnergy.PerformLayout();
			this.grpPower.ResumeLayout(false);
			this.grpPower.PerformLayout();
			this.grpPowerDemand.ResumeLayout(false);
			this.grpPowerDemand.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Designer Fields

		/// <summary>
		/// Stays null unless components are added to it; Dispose checks for that.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox grpStatus;
		private System.Windows.Forms.ListView lstViewStatus;
		private System.Windows.Forms.ColumnHeader Status;
		private System.Windows.Forms.GroupBox grpAlarms2;
		private System.Windows.Forms.ListView lstViewAlarms2;
		private System.Windows.Forms.ColumnHeader Alarms;
		private System.Windows.Forms.GroupBox grpUnit;
		private System.Windows.Forms.Label lblDBrkrName;
		private System.Windows.Forms.Label lblBrkrName;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox grpAlarms1;
		private System.Windows.Forms.Button btnRstAlarms;
		private System.Windows.Forms.ListView lstViewAlarms;
		private System.Windows.Forms.ColumnHeader Alarm;
		private System.Windows.Forms.GroupBox grpCurrents;
		private System.Windows.Forms.TextBox segIgf;
		private System.Windows.Forms.Label lblIGroundFault;
		private System.Windows.Forms.TextBox segIn;
		private System.Windows.Forms.TextBox segIc;
		private System.Windows.Forms.TextBox segIb;
		private System.Windows.Forms.TextBox segIa;
		private System.Windows.Forms.Label lblIa;
		private System.Windows.Forms.Label lblIb;
		private System.Windows.Forms.Label lblIneutral;
		private System.Windows.Forms.Label lblIc;
		private System.Windows.Forms.GroupBox grpVoltages;
		private System.Windows.Forms.TextBox segVc;
		private System.Windows.Forms.TextBox segVb;
		private System.Windows.Forms.TextBox segVa;
		private System.Windows.Forms.Label lblVc;
		private System.Windows.Forms.Label lblVb;
		private System.Windows.Forms.Label lblVa;
		private System.Windows.Forms.GroupBox grpDFreq;
		private System.Windows.Forms.Label lblDFrequency;
		private System.Windows.Forms.Label lblFrequency;
		private System.Windows.Forms.GroupBox grpEnergy;
		private System.Windows.Forms.TextBox segEnergyRev;
		private System.Windows.Forms.TextBox segEnergyAppar;
		private System.Windows.Forms.TextBox segEnergyReal;
		private System.Windows.Forms.Button btnRstEnergy;
		private System.Windows.Forms.Label lblEngrReverse;
		private System.Windows.Forms.Label lblEngrApparent;
		private System.Windows.Forms.Label lblEngrReal;
		private System.Windows.Forms.GroupBox grpPower;
		private System.Windows.Forms.TextBox segPwrFactor;
		private System.Windows.Forms.TextBox segPwrRev;
		private System.Windows.Forms.TextBox segPwrAppar;
		private System.Windows.Forms.TextBox segPwrReal;
		private System.Windows.Forms.Label lblPwrFactor;
		private System.Windows.Forms.Label lblPwrReverse;
		private System.Windows.Forms.Label lblPwrApparent;
		private System.Windows.Forms.Label lblPwrReal;
		private System.Windows.Forms.Label lblNSOV;
		private System.Windows.Forms.TextBox segNSOV;
		private System.Windows.Forms.GroupBox grpPowerDemand;
		private System.Windows.Forms.TextBox segPwrDAL;
		private System.Windows.Forms.TextBox segPwrDRP;
		private System.Windows.Forms.TextBox segPwrDRL;
		private System.Windows.Forms.Button btnRstPowerDemand;
		private System.Windows.Forms.Label lblPDAL;
		private System.Windows.Forms.Label lblPDRP;
		private System.Windows.Forms.Label lblPDRL;
		private System.Windows.Forms.TextBox segPwrDAP;
		private System.Windows.Forms.Label lblPDAP;

		#endregion
	}
}
