/*
 * A modal dialog for editing a unit's system settings, mostly CT tap and secondary values,
 * frequency, power direction, contact type, polarity, demand period and firmware version. The
 * five-argument constructor stores the incoming settings and context, and Load then fills each
 * control through the Ranges helpers. Change handlers re-run those fills, shared by CT and
 * firmware logic, and recheck whether OK may be pressed. After OK, GetSysSettings reads the
 * controls back into a new SystemSettings. Fields the dialog does not show are copied from the
 * original.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ELVOVIO
{
	public class FormSysSet : Form
	{
		/// <summary>
		/// Source of the initial values and of the five fields GetSysSettings copies unchanged.
		/// Load dereferences it, so the form must be built with the five-argument constructor.
		/// </summary>
		private SystemSettings _sysSettings;

		/// <summary>
		/// Firmware revision compared against the Settings.REL_4_* thresholds to decide what is
		/// shown or editable. It is replaced whenever a version is picked in cBoxFrmVer.
		/// </summary>
		private SwVer _frmRev;

		/// <summary>
		/// Passed to every Ranges populate call. PopulateOther copies the radio states from the
		/// settings only when this is true.
		/// </summary>
		private bool _enabled;

		/// <summary>
		/// When true, the firmware picker is disabled and OK no longer needs a firmware selection.
		/// </summary>
		private bool _connected;

		/// <summary>
		/// Chooses which groups are visible. For ELVOVIO_NW the CT secondaries are hidden and
		/// GetSysSettings stores 100 for both.
		/// </summary>
		private MODBUS.UNIT_TYPE _unit;

		private LogWriter _logWriter = LogWriter.Instance;

		private IContainer components;

		private GroupBox grpBrkr;

		private GroupBox grpContactType;

		private GroupBox grpType;

		private Label lblampsCTNeutSec;

		private ComboBox cBoxCTNeutSec;

		private Label lblCTNeutralSec;

		private NumericUpDown numUpDownCT;

		private NumericUpDown numUpDownCTNeutral;

		private Label lblampsCTsecond;

		private ComboBox cBoxCTSecond;

		private Label lblCTSecond;

		private Label lblampsCT;

		private Label lblampsCTNeutral;

		private Label lblCTrating;

		private Label lblCTratingNeutral;

		private GroupBox grpFreq;

		private RadioButton radBtnFreq50;

		private RadioButton radBtnFreq60;

		private Button buttonOK;

		private Button buttonCancel;

		private ComboBox cBoxContactType;

		private GroupBox grpPowerDir;

		private RadioButton radBtnPwrRev;

		private RadioButton radBtnPwrNorm;

		private GroupBox grpCTPolarity;

		private ComboBox cBoxCTPolarity;

		private GroupBox grpFrmVer;

		private ComboBox cBoxFrmVer;

		private GroupBox grpPowerDemandPeriod;

		private NumericUpDown numUpDnPowerDemandPeriod;

		private Label lblMinutes;

		private GroupBox grpHPCdevice;

		private RadioButton radBtnHPCNo;

		private RadioButton radBtnHPCYes;

		private GroupBox grpBreakerL;

		private RadioButton radBtnBreakerLNo;

		private RadioButton radBtnBreakerLYes;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SwVer FrmRev
		{
			get
			{
				return this._frmRev;
			}
			set
			{
				this._frmRev = value;
			}
		}

		public FormSysSet()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Chains to this() so the controls exist before the fields are set. No control is filled
		/// until Load runs.
		/// </summary>
		public FormSysSet(SystemSettings settings, MODBUS.UNIT_TYPE unit, bool enabled, bool connected, SwVer frmRev) : this()
		{
			this._sysSettings = settings;
			this._enabled = enabled;
			this._connected = connected;
			this._unit = unit;
			this._frmRev = frmRev;
		}

		/// <summary>
		/// Scales the font by FormMain.ZoomFactor and makes grpType's caption bold while its
		/// children keep the plain font. PopulateOther runs first so the Breaker L radio is set
		/// before PopulateCT reads it. EnableButtonOK runs last, after every visibility flag is
		/// final.
		/// </summary>
		private void FormSysSet_Load(object sender, EventArgs e)
		{
			this.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size * FormMain.ZoomFactor);
			this.grpType.Font = new System.Drawing.Font(this.grpType.Font.FontFamily, this.Font.Size, System.Drawing.FontStyle.Bold);
			foreach (Control control in this.grpType.Controls)
			{
				control.Font = this.Font;
			}
			this.PopulateOther();
			this.PopulateCT();
			this.PopulateCTsecondary();
			this.PopulateCTNeutral();
			this.PopulateCTneutralSec();
			this.PopulateContacts();
			this.PopulateCTPolarity();
			this.PopulatePowerDemandPeriod();
			this.PopulateFrmVer();
			this.EnableButtonOK();
		}

		/// <summary>
		/// A selected secondary of 5 becomes 500 and 1 becomes 100. Unselected contact type and
		/// polarity fall back to index 0. Power direction is 0 for normal and 1 for reverse.
		/// Breaker L stores 76 for yes and 0 for no.
		/// </summary>
		public SystemSettings GetSysSettings()
		{
			SystemSettings systemSetting = new SystemSettings()
			{
				CTRating = Convert.ToUInt16(this.numUpDownCT.Value),
				CTSecondary = (ushort)((this._unit != MODBUS.UNIT_TYPE.ELVOVIO_NW ? Convert.ToDecimal(this.cBoxCTSecond.SelectedItem) * new decimal(100) : new decimal(100))),
				CTNeutralRating = Convert.ToUInt16(this.numUpDownCTNeutral.Value),
				CTNeutralSec = (ushort)((this._unit != MODBUS.UNIT_TYPE.ELVOVIO_NW ? Convert.ToDecimal(this.cBoxCTNeutSec.SelectedItem) * new decimal(100) : new decimal(100))),
				Frequency = Convert.ToByte((this.radBtnFreq60.Checked ? 60 : 50)),
				BkrPosCntType = Convert.ToByte((this.cBoxContactType.SelectedIndex >= 0 ? this.cBoxContactType.SelectedIndex : 0)),
				PowerDirection = Convert.ToByte((this.radBtnPwrNorm.Checked ? 0 : 1)),
				CTAutoPolarity = Convert.ToByte((this.cBoxCTPolarity.SelectedIndex >= 0 ? this.cBoxCTPolarity.SelectedIndex : 0)),
				HPCdevice = Convert.ToByte((this.radBtnHPCYes.Checked ? 1 : 0)),
				BreakerL = Convert.ToByte((this.radBtnBreakerLYes.Checked ? 76 : 0)),
				PowerDemandPeriod = Convert.ToByte(this.numUpDnPowerDemandPeriod.Value),
				RatioPT = this._sysSettings.RatioPT,
				Sensitivity = this._sysSettings.Sensitivity,
				SensorType = this._sysSettings.SensorType,
				TripUnitMode = this._sysSettings.TripUnitMode,
				TypePT = this._sysSettings.TypePT
			};
			// This has a side effect: it updates _frmRev, so calling it also changes FrmRev
			// whenever a firmware version is selected.
			if (this.cBoxFrmVer.SelectedIndex >= 0)
			{
				this._frmRev = this.GetSelectedFwVersion();
			}
			return systemSetting;
		}

		private void PopulateCT()
		{
			// The Breaker L choice is passed in, so toggling it changes the phase CT range. The
			// neutral control then has its own text re-applied.
			Ranges.PopulateCT(this.numUpDownCT, this._sysSettings.CTRating, this._enabled, this.FrmRev, this.radBtnBreakerLYes.Checked);
			Ranges.SetNumUpDown(this.numUpDownCTNeutral, this.numUpDownCTNeutral.Text);
		}

		private void PopulateCTNeutral()
		{
			Ranges.PopulateCT(this.numUpDownCTNeutral, this._sysSettings.CTNeutralRating, this._enabled && this.FrmRev >= Settings.REL_4_2_VERSION, this.FrmRev, this.radBtnBreakerLYes.Checked);
			// Below REL_4_2 the neutral tap cannot be edited; CTNeutralChanged then mirrors the
			// phase value into it.
			this.numUpDownCTNeutral.Enabled = this.FrmRev >= Settings.REL_4_2_VERSION;
			this.CTNeutralChanged();
		}

		private void PopulateCTsecondary()
		{
			Ranges.PopulateCTsecondary(this.cBoxCTSecond, this._sysSettings.CTSecondary, this.FrmRev, this._enabled);
			this.cBoxCTSecond.Visible = this._unit != MODBUS.UNIT_TYPE.ELVOVIO_NW;
			this.lblampsCTsecond.Visible = this._unit != MODBUS.UNIT_TYPE.ELVOVIO_NW;
			this.lblCTSecond.Visible = this._unit != MODBUS.UNIT_TYPE.ELVOVIO_NW;
			this._logWriter.log(string.Format("CT Secondary: {0}", this.cBoxCTSecond.SelectedItem));
		}

		private void PopulateCTneutralSec()
		{
			Ranges.PopulateCTneutralSec(this.cBoxCTNeutSec, this._sysSettings.CTNeutralSec, this.FrmRev, this._enabled);
			this.cBoxCTNeutSec.Visible = this._unit != MODBUS.UNIT_TYPE.ELVOVIO_NW;
			this.lblampsCTNeutSec.Visible = this._unit != MODBUS.UNIT_TYPE.ELVOVIO_NW;
			this.lblCTNeutralSec.Visible = this._unit != MODBUS.UNIT_TYPE.ELVOVIO_NW;
			this._logWriter.log(string.Format("CT Neutral Secondary: {0}", this.cBoxCTNeutSec.SelectedItem));
		}

		private void PopulateContacts()
		{
			Ranges.PopulateContacts(this.cBoxContactType, this._sysSettings.BkrPosCntType, this._enabled);
			// Outside these three unit types the group is hidden, EnableButtonOK skips it, and
			// GetSysSettings falls back to index 0.
			this.grpContactType.Visible = (this._unit == MODBUS.UNIT_TYPE.ELVOVIO_II || this._unit == MODBUS.UNIT_TYPE.ELVOVIO_GF ? true : this._unit == MODBUS.UNIT_TYPE.ELVOVIO_NW);
		}

		/// <summary>
		/// Takes a snapshot of the current controls. The fourth argument is true when firmware is
		/// older than REL_4_1, or when phase and neutral taps match and both secondaries are 100.
		/// For example, 800/800 with both secondaries at 1 gives true, while 800/400 gives false.
		/// </summary>
		private void PopulateCTPolarity()
		{
			SystemSettings sysSettings = this.GetSysSettings();
			Ranges.PopulateCTPolarity(this.cBoxCTPolarity, this._sysSettings.CTAutoPolarity, this._enabled, this._frmRev < Settings.REL_4_1_VERSION || sysSettings.CTRating == sysSettings.CTNeutralRating && sysSettings.CTSecondary == 100 && sysSettings.CTNeutralSec == 100, this._frmRev);
			this.grpCTPolarity.Text = (this._frmRev >= Settings.REL_4_1_VERSION ? "CT Polarity Check" : "CT Auto-Polarity Correction");
			this.grpCTPolarity.Visible = this._frmRev >= Settings.REL_4_VERSION;
		}

		private void PopulatePowerDemandPeriod()
		{
			Ranges.PopulatePowerDemandPeriod(this.numUpDnPowerDemandPeriod, this._sysSettings.PowerDemandPeriod, this._enabled);
			// Shown for ELVOVIO_II only from REL_4, and for GF and NW at any version.
			this.grpPowerDemandPeriod.Visible = (this._unit == MODBUS.UNIT_TYPE.ELVOVIO_II && this._frmRev >= Settings.REL_4_VERSION ? true : this._unit == MODBUS.UNIT_TYPE.ELVOVIO_GF || this._unit == MODBUS.UNIT_TYPE.ELVOVIO_NW);
		}

		private void PopulateFrmVer()
		{
			Ranges.PopulateFrmVer(this.cBoxFrmVer, this._frmRev);
			// The firmware version can be chosen only while disconnected.
			this.grpFrmVer.Enabled = !this._connected;
		}

		private void PopulateOther()
		{
			// When not enabled the radios keep their designer state with none checked. Visible
			// frequency and power-direction groups then hold OK disabled until the user chooses. A
			// stored frequency other than 50 or 60 also leaves both frequency radios unchecked.
			if (this._enabled)
			{
				this.radBtnFreq50.Checked = this._sysSettings.Frequency == 50;
				this.radBtnFreq60.Checked = this._sysSettings.Frequency == 60;
				this.radBtnPwrNorm.Checked = this._sysSettings.PowerDirection == 0;
				this.radBtnPwrRev.Checked = this._sysSettings.PowerDirection != 0;
				this.radBtnHPCYes.Checked = this._sysSettings.HPCdevice != 0;
				this.radBtnHPCNo.Checked = this._sysSettings.HPCdevice == 0;
				this.radBtnBreakerLYes.Checked = this._sysSettings.BreakerL != 0;
				this.radBtnBreakerLNo.Checked = this._sysSettings.BreakerL == 0;
			}
			this.grpFreq.Visible = (this._unit == MODBUS.UNIT_TYPE.ELVOVIO_II || this._unit == MODBUS.UNIT_TYPE.ELVOVIO_GF ? true : this._unit == MODBUS.UNIT_TYPE.ELVOVIO_NW);
			this.grpPowerDir.Visible = (this._unit == MODBUS.UNIT_TYPE.ELVOVIO_II || this._unit == MODBUS.UNIT_TYPE.ELVOVIO_GF ? true : this._unit == MODBUS.UNIT_TYPE.ELVOVIO_NW);
			this.grpHPCdevice.Visible = this._unit == MODBUS.UNIT_TYPE.ELVOVIO_GF;
			this.grpBreakerL.Visible = this._unit == MODBUS.UNIT_TYPE.ELVOVIO_NW;
		}

		private void numUpDownCT_ValueChanged(object sender, EventArgs e)
		{
			this.CTChanged(this.numUpDownCT);
			Ranges.SetNumUpDown(this.numUpDownCTNeutral, this.numUpDownCTNeutral.Text);
			this._logWriter.log(string.Format("CT Rating Changed: {0}", this.numUpDownCT.Value));
		}

		private void numUpDownCTNeutral_ValueChanged(object sender, EventArgs e)
		{
			this.CTNeutralChanged();
		}

		private void cBoxCTSec_ValueChanged(object sender, EventArgs e)
		{
			this.PopulateCTPolarity();
			this.EnableButtonOK();
		}

		/// <summary>
		/// Shared by the phase and neutral taps; Tag holds the previous value, and null counts as
		/// 0.
		/// </summary>
		private void CTChanged(NumericUpDown updn)
		{
			// Steps are 50 at the maximum, 25 up to 5000, and 250 above that.
			updn.Increment = (updn.Value == updn.Maximum ? 50 : (updn.Value <= new decimal(5000) ? 25 : 250));
			// Stepping from 5000 by 25 gives 5025, which is snapped to 5250. Setting Value fires
			// ValueChanged again, but 5250 is a multiple of 250, so the nested call does not snap
			// again.
			if ((decimal)((updn.Tag ?? decimal.Zero)) == new decimal(5000) && updn.Value > new decimal(5000) && updn.Value % new decimal(250) != decimal.Zero)
			{
				updn.Value = new decimal(5250);
			}
			updn.Tag = updn.Value;
			// SetOnBoundary is skipped at the maximum, which may be off the 250 grid.
			if (updn.Value != updn.Maximum)
			{
				Ranges.SetOnBoundary(updn);
			}
			Ranges.SetNumUpDown(updn);
			this.SetCTNeutral();
			this.PopulateCTPolarity();
			this.EnableButtonOK();
		}

		private void CTNeutralChanged()
		{
			// From REL_4_2 the neutral tap follows the same stepping rules as the phase tap. Below
			// that it only mirrors the phase tap.
			if (this.FrmRev >= Settings.REL_4_2_VERSION)
			{
				this.CTChanged(this.numUpDownCTNeutral);
				this._logWriter.log(string.Format("CT Neutral Rating Changed: {0}", this.numUpDownCTNeutral.Value));
			}
			else
			{
				this.SetCTNeutral();
			}
			this.PopulateCTPolarity();
		}

		private void SetCTNeutral()
		{
			// From REL_4_2 upward this does nothing, leaving the neutral tap independent.
			if (this.FrmRev < Settings.REL_4_2_VERSION)
			{
				Ranges.SetNumUpDown(this.numUpDownCTNeutral, this.numUpDownCT.Text);
				this.numUpDownCTNeutral.Enabled = false;
			}
		}

		private SwVer GetSelectedFwVersion()
		{
			SwVer swVer;
			// Indexes AvailableFrmVersions by the combo's SelectedIndex, so the combo must list
			// versions in that list's order. Any exception, such as from index -1, returns null.
			try
			{
				swVer = Ranges.AvailableFrmVersions(this._unit)[this.cBoxFrmVer.SelectedIndex];
			}
			catch
			{
				swVer = null;
			}
			return swVer;
		}

		private void cBoxFrmVer_ValueChanged(object sender, EventArgs e)
		{
			// Re-applies every firmware-dependent rule: polarity and demand visibility, neutral
			// mirroring below REL_4_2, then the CT ranges and secondary lists.
			this.FrmRev = this.GetSelectedFwVersion();
			this.grpCTPolarity.Visible = this.FrmRev >= Settings.REL_4_VERSION;
			this.grpPowerDemandPeriod.Visible = (this._unit == MODBUS.UNIT_TYPE.ELVOVIO_II && this.FrmRev >= Settings.REL_4_VERSION ? true : this._unit == MODBUS.UNIT_TYPE.ELVOVIO_GF || this._unit == MODBUS.UNIT_TYPE.ELVOVIO_NW);
			Ranges.SetNumUpDown(this.numUpDownCTNeutral, (this.FrmRev >= Settings.REL_4_2_VERSION ? this.numUpDownCTNeutral.Text : this.numUpDownCT.Text));
			this.numUpDownCTNeutral.Enabled = this.FrmRev >= Settings.REL_4_2_VERSION;
			this.PopulateCT();
			this.PopulateCTsecondary();
			this.PopulateCTneutralSec();
			this.EnableButtonOK();
		}

		/// <summary>
		/// Only the Yes radio is wired, but its CheckedChanged fires whenever the pair toggles, so
		/// either choice lands here.
		/// </summary>
		private void BreakerL_ValueChanged(object sender, EventArgs e)
		{
			this.PopulateCT();
			this.PopulateCTNeutral();
		}

		private void SelectionChanged(object sender, EventArgs e)
		{
			this.EnableButtonOK();
		}

		/// <summary>
		/// Each check counts a hidden or disabled control as satisfied. The first failing check
		/// skips the rest and falls through to disabling OK.
		/// </summary>
		private void EnableButtonOK()
		{
			string text = this.numUpDownCT.Text;
			string emptyString = "";
			if ((text != null ? text != emptyString : false))
			{
				bool ctSecondaryChosen = (!this.cBoxCTSecond.Visible ? true : this.cBoxCTSecond.SelectedIndex >= 0);
				if (ctSecondaryChosen)
				{
					bool ctNeutralFilled = (!this.numUpDownCTNeutral.Enabled ? true : this.numUpDownCTNeutral.Text != emptyString);
					if (ctNeutralFilled)
					{
						bool ctNeutralSecChosen = (!this.cBoxCTNeutSec.Visible ? true : this.cBoxCTNeutSec.SelectedIndex >= 0);
						if (ctNeutralSecChosen)
						{
							bool contactTypeChosen = (!this.grpContactType.Visible ? true : this.cBoxContactType.SelectedIndex >= 0);
							if (contactTypeChosen)
							{
								bool frequencyChosen = (!this.grpFreq.Visible ? true : this.radBtnFreq60.Checked || this.radBtnFreq50.Checked);
								if (frequencyChosen)
								{
									bool powerDirChosen = (!this.grpPowerDir.Visible ? true : this.radBtnPwrNorm.Checked || this.radBtnPwrRev.Checked);
									if (powerDirChosen)
									{
										bool ctPolarityChosen = (!this.grpCTPolarity.Visible ? true : this.cBoxCTPolarity.SelectedIndex >= 0);
										if (ctPolarityChosen)
										{
											// While connected the firmware picker is disabled, so
											// no version selection is required.
											this.buttonOK.Enabled = (!this._connected ? this.cBoxFrmVer.SelectedIndex >= 0 : true);
											return;
										}
									}
								}
							}
						}
					}
				}
			}
			this.buttonOK.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both CT secondary combos share cBoxCTSec_ValueChanged, and contact type, polarity,
		/// frequency and power direction share SelectionChanged. The HPC radios and the demand
		/// period have no handler, so changing them does not recheck OK. OK and Cancel close the
		/// dialog through their DialogResult values.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpBrkr = new System.Windows.Forms.GroupBox();
			this.grpFrmVer = new System.Windows.Forms.GroupBox();
			this.cBoxFrmVer = new System.Windows.Forms.ComboBox();
			this.grpCTPolarity = new System.Windows.Forms.GroupBox();
			this.cBoxCTPolarity = new System.Windows.Forms.ComboBox();
			this.grpPowerDir = new System.Windows.Forms.GroupBox();
			this.radBtnPwrRev = new System.Windows.Forms.RadioButton();
			this.radBtnPwrNorm = new System.Windows.Forms.RadioButton();
			this.grpContactType = new System.Windows.Forms.GroupBox();
			this.cBoxContactType = new System.Windows.Forms.ComboBox();
			this.grpType = new System.Windows.Forms.GroupBox();
			this.lblampsCTNeutSec = new System.Windows.Forms.Label();
			this.cBoxCTNeutSec = new System.Windows.Forms.ComboBox();
			this.lblCTNeutralSec = new System.Windows.Forms.Label();
			this.numUpDownCT = new System.Windows.Forms.NumericUpDown();
			this.numUpDownCTNeutral = new System.Windows.Forms.NumericUpDown();
			this.lblampsCTsecond = new System.Windows.Forms.Label();
			this.cBoxCTSecond = new System.Windows.Forms.ComboBox();
			this.lblCTSecond = new System.Windows.Forms.Label();
			this.lblampsCT = new System.Windows.Forms.Label();
			this.lblampsCTNeutral = new System.Windows.Forms.Label();
			this.lblCTrating = new System.Windows.Forms.Label();
			this.lblCTratingNeutral = new System.Windows.Forms.Label();
			this.grpFreq = new System.Windows.Forms.GroupBox();
			this.radBtnFreq50 = new System.Windows.Forms.RadioButton();
			this.radBtnFreq60 = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.grpPowerDemandPeriod = new System.Windows.Forms.GroupBox();
			this.lblMinutes = new System.Windows.Forms.Label();
			this.numUpDnPowerDemandPeriod = new System.Windows.Forms.NumericUpDown();
			this.grpHPCdevice = new System.Windows.Forms.GroupBox();
			this.radBtnHPCNo = new System.Windows.Forms.RadioButton();
			this.radBtnHPCYes = new System.Windows.Forms.RadioButton();
			this.grpBreakerL = new System.Windows.Forms.GroupBox();
			this.radBtnBreakerLNo = new System.Windows.Forms.RadioButton();
			this.radBtnBreakerLYes = new System.Windows.Forms.RadioButton();
			this.grpBrkr.SuspendLayout();
			this.grpFrmVer.SuspendLayout();
			this.grpCTPolarity.SuspendLayout();
			this.grpPowerDir.SuspendLayout();
			this.grpContactType.SuspendLayout();
			this.grpType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numUpDownCT).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numUpDownCTNeutral).BeginInit();
			this.grpFreq.SuspendLayout();
			this.grpPowerDemandPeriod.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numUpDnPowerDemandPeriod).BeginInit();
			this.grpHPCdevice.SuspendLayout();
			this.grpBreakerL.SuspendLayout();
			base.SuspendLayout();
			this.grpBrkr.BackColor = System.Drawing.Color.FromArgb(250, 250, 255);
			this.grpBrkr.Controls.Add(this.grpBreakerL);
			this.grpBrkr.Controls.Add(this.grpHPCdevice);
			this.grpBrkr.Controls.Add(this.grpPowerDemandPeriod);
			this.grpBrkr.Controls.Add(this.grpFrmVer);
			this.grpBrkr.Controls.Add(this.grpCTPolarity);
			this.grpBrkr.Controls.Add(this.grpPowerDir);
			this.grpBrkr.Controls.Add(this.grpContactType);
			this.grpBrkr.Controls.Add(this.grpType);
			this.grpBrkr.Controls.Add(this.grpFreq);
			this.grpBrkr.Location = new System.Drawing.Point(4, 9);
			this.grpBrkr.Margin = new System.Windows.Forms.Padding(4);
			this.grpBrkr.Name = "grpBrkr";
			this.grpBrkr.Padding = new System.Windows.Forms.Padding(4);
			this.grpBrkr.Size = new System.Drawing.Size(624, 256);
			this.grpBrkr.TabIndex = 2;
			this.grpBrkr.TabStop = false;
			this.grpBrkr.Text = "System Settings";
			this.grpFrmVer.BackColor = System.Drawing.Color.AliceBlue;
			this.grpFrmVer.Controls.Add(this.cBoxFrmVer);
			this.grpFrmVer.Location = new System.Drawing.Point(12, 192);
			this.grpFrmVer.Name = "grpFrmVer";
			this.grpFrmVer.Size = new System.Drawing.Size(196, 58);
			this.grpFrmVer.TabIndex = 24;
			this.grpFrmVer.TabStop = false;
			this.grpFrmVer.Text = "Firmware version";
			this.cBoxFrmVer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cBoxFrmVer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cBoxFrmVer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBoxFrmVer.FormattingEnabled = true;
			this.cBoxFrmVer.Location = new System.Drawing.Point(63, 23);
			this.cBoxFrmVer.Name = "cBoxFrmVer";
			this.cBoxFrmVer.Size = new System.Drawing.Size(70, 21);
			this.cBoxFrmVer.TabIndex = 19;
			this.cBoxFrmVer.SelectedIndexChanged += new System.EventHandler(this.cBoxFrmVer_ValueChanged);
			this.grpCTPolarity.BackColor = System.Drawing.Color.AliceBlue;
			this.grpCTPolarity.Controls.Add(this.cBoxCTPolarity);
			this.grpCTPolarity.Location = new System.Drawing.Point(216, 192);
			this.grpCTPolarity.Name = "grpCTPolarity";
			this.grpCTPolarity.Size = new System.Drawing.Size(130, 58);
			this.grpCTPolarity.TabIndex = 23;
			this.grpCTPolarity.TabStop = false;
			this.grpCTPolarity.Text = "CT Polarity Check";
			this.cBoxCTPolarity.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cBoxCTPolarity.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cBoxCTPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBoxCTPolarity.FormattingEnabled = true;
			this.cBoxCTPolarity.Location = new System.Drawing.Point(8, 24);
			this.cBoxCTPolarity.Name = "cBoxCTPolarity";
			this.cBoxCTPolarity.Size = new System.Drawing.Size(112, 21);
			this.cBoxCTPolarity.TabIndex = 19;
			this.cBoxCTPolarity.SelectedIndexChanged += new System.EventHandler(this.SelectionChanged);
			this.grpPowerDir.BackColor = System.Drawing.Color.AliceBlue;
			this.grpPowerDir.Controls.Add(this.radBtnPwrRev);
			this.grpPowerDir.Controls.Add(this.radBtnPwrNorm);
			this.grpPowerDir.Location = new System.Drawing.Point(355, 124);
			this.grpPowerDir.Name = "grpPowerDir";
			this.grpPowerDir.Size = new System.Drawing.Size(130, 58);
			this.grpPowerDir.TabIndex = 22;
			this.grpPowerDir.TabStop = false;
			this.grpPowerDir.Text = "Power Flow Direction";
			this.radBtnPwrRev.AutoSize = true;
			this.radBtnPwrRev.Location = new System.Drawing.Point(64, 26);
			this.radBtnPwrRev.Name = "radBtnPwrRev";
			this.radBtnPwrRev.Size = new System.Drawing.Size(60, 17);
			this.radBtnPwrRev.TabIndex = 1;
			this.radBtnPwrRev.Text = "Reverse";
			this.radBtnPwrRev.UseVisualStyleBackColor = true;
			this.radBtnPwrRev.CheckedChanged += new System.EventHandler(this.SelectionChanged);
			this.radBtnPwrNorm.AutoSize = true;
			this.radBtnPwrNorm.Location = new System.Drawing.Point(4, 26);
			this.radBtnPwrNorm.Name = "radBtnPwrNorm";
			this.radBtnPwrNorm.Size = new System.Drawing.Size(58, 17);
			this.radBtnPwrNorm.TabIndex = 0;
			this.radBtnPwrNorm.Text = "Normal";
			this.radBtnPwrNorm.UseVisualStyleBackColor = true;
			this.radBtnPwrNorm.CheckedChanged += new System.EventHandler(this.SelectionChanged);
			this.grpContactType.BackColor = System.Drawing.Color.AliceBlue;
			this.grpContactType.Controls.Add(this.cBoxContactType);
			this.grpContactType.Location = new System.Drawing.Point(216, 124);
			this.grpContactType.Name = "grpContactType";
			this.grpContactType.Size = new System.Drawing.Size(130, 58);
			this.grpContactType.TabIndex = 21;
			this.grpContactType.TabStop = false;
			this.grpContactType.Text = "Bkr Contact Type";
			this.cBoxContactType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cBoxContactType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cBoxContactType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBoxContactType.FormattingEnabled = true;
			this.cBoxContactType.Location = new System.Drawing.Point(8, 24);
			this.cBoxContactType.Name = "cBoxContactType";
			this.cBoxContactType.Size = new System.Drawing.Size(112, 21);
			this.cBoxContactType.TabIndex = 19;
			this.cBoxContactType.SelectedIndexChanged += new System.EventHandler(this.SelectionChanged);
			this.grpType.BackColor = System.Drawing.Color.AliceBlue;
			this.grpType.Controls.Add(this.lblampsCTNeutSec);
			this.grpType.Controls.Add(this.cBoxCTNeutSec);
			this.grpType.Controls.Add(this.lblCTNeutralSec);
			this.grpType.Controls.Add(this.numUpDownCT);
			this.grpType.Controls.Add(this.numUpDownCTNeutral);
			this.grpType.Controls.Add(this.lblampsCTsecond);
			this.grpType.Controls.Add(this.cBoxCTSecond);
			this.grpType.Controls.Add(this.lblCTSecond);
			this.grpType.Controls.Add(this.lblampsCT);
			this.grpType.Controls.Add(this.lblampsCTNeutral);
			this.grpType.Controls.Add(this.lblCTrating);
			this.grpType.Controls.Add(this.lblCTratingNeutral);
			this.grpType.Location = new System.Drawing.Point(12, 20);
			this.grpType.Name = "grpType";
			this.grpType.Size = new System.Drawing.Size(601, 98);
			this.grpType.TabIndex = 16;
			this.grpType.TabStop = false;
			this.grpType.Text = "Must match actual tap on breaker";
			this.lblampsCTNeutSec.AutoSize = true;
			this.lblampsCTNeutSec.Location = new System.Drawing.Point(462, 67);
			this.lblampsCTNeutSec.Name = "lblampsCTNeutSec";
			this.lblampsCTNeutSec.Size = new System.Drawing.Size(14, 13);
			this.lblampsCTNeutSec.TabIndex = 13;
			this.lblampsCTNeutSec.Text = "A";
			this.cBoxCTNeutSec.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cBoxCTNeutSec.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cBoxCTNeutSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBoxCTNeutSec.FormattingEnabled = true;
			this.cBoxCTNeutSec.Location = new System.Drawing.Point(397, 63);
			this.cBoxCTNeutSec.Name = "cBoxCTNeutSec";
			this.cBoxCTNeutSec.Size = new System.Drawing.Size(59, 21);
			this.cBoxCTNeutSec.TabIndex = 12;
			this.cBoxCTNeutSec.SelectedIndexChanged += new System.EventHandler(this.cBoxCTSec_ValueChanged);
			this.lblCTNeutralSec.AutoSize = true;
			this.lblCTNeutralSec.Location = new System.Drawing.Point(315, 67);
			this.lblCTNeutralSec.Name = "lblCTNeutralSec";
			this.lblCTNeutralSec.Size = new System.Drawing.Size(80, 13);
			this.lblCTNeutralSec.TabIndex = 11;
			this.lblCTNeutralSec.Text = "Neutral CT Sec";
			this.numUpDownCT.Location = new System.Drawing.Point(94, 24);
			this.numUpDownCT.Margin = new System.Windows.Forms.Padding(2);
			this.numUpDownCT.Name = "numUpDownCT";
			this.numUpDownCT.Size = new System.Drawing.Size(58, 20);
			this.numUpDownCT.TabIndex = 10;
			this.numUpDownCT.ValueChanged += new System.EventHandler(this.numUpDownCT_ValueChanged);
			this.lblampsCTsecond.AutoSize = true;
			this.lblampsCTsecond.Location = new System.Drawing.Point(157, 67);
			this.lblampsCTsecond.Name = "lblampsCTsecond";
			this.lblampsCTsecond.Size = new System.Drawing.Size(14, 13);
			this.lblampsCTsecond.TabIndex = 9;
			this.lblampsCTsecond.Text = "A";
			this.cBoxCTSecond.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cBoxCTSecond.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cBoxCTSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cBoxCTSecond.FormattingEnabled = true;
			this.cBoxCTSecond.Location = new System.Drawing.Point(94, 63);
			this.cBoxCTSecond.Name = "cBoxCTSecond";
			this.cBoxCTSecond.Size = new System.Drawing.Size(59, 21);
			this.cBoxCTSecond.TabIndex = 8;
			this.cBoxCTSecond.SelectedIndexChanged += new System.EventHandler(this.cBoxCTSec_ValueChanged);
			this.lblCTSecond.AutoSize = true;
			this.lblCTSecond.Location = new System.Drawing.Point(13, 67);
			this.lblCTSecond.Name = "lblCTSecond";
			this.lblCTSecond.Size = new System.Drawing.Size(78, 13);
			this.lblCTSecond.TabIndex = 7;
			this.lblCTSecond.Text = "Phase CT Sec";
			this.lblampsCT.AutoSize = true;
			this.lblampsCT.Location = new System.Drawing.Point(157, 27);
			this.lblampsCT.Name = "lblampsCT";
			this.lblampsCT.Size = new System.Drawing.Size(14, 13);
			this.lblampsCT.TabIndex = 5;
			this.lblampsCT.Text = "A";
			this.lblCTrating.AutoSize = true;
			this.lblCTrating.Location = new System.Drawing.Point(13, 27);
			this.lblCTrating.Name = "lblCTrating";
			this.lblCTrating.Size = new System.Drawing.Size(76, 13);
			this.lblCTrating.TabIndex = 3;
			this.lblCTrating.Text = "Phase CT Tap";
			this.lblampsCTNeutral.AutoSize = true;
			this.lblampsCTNeutral.Location = new System.Drawing.Point(462, 27);
			this.lblampsCTNeutral.Name = "lblampsCTNeutral";
			this.lblampsCTNeutral.Size = new System.Drawing.Size(14, 13);
			this.lblampsCTNeutral.TabIndex = 5;
			this.lblampsCTNeutral.Text = "A";
			this.lblCTratingNeutral.AutoSize = true;
			this.lblCTratingNeutral.Location = new System.Drawing.Point(315, 27);
			this.lblCTratingNeutral.Name = "lblCTrating";
			this.lblCTratingNeutral.Size = new System.Drawing.Size(76, 13);
			this.lblCTratingNeutral.TabIndex = 3;
			this.lblCTratingNeutral.Text = "Neutral CT Tap";
			this.numUpDownCTNeutral.Location = new System.Drawing.Point(397, 24);
			this.numUpDownCTNeutral.Margin = new System.Windows.Forms.Padding(2);
			this.numUpDownCTNeutral.Name = "numUpDownCTNeutral";
			this.numUpDownCTNeutral.Size = new System.Drawing.Size(58, 20);
			this.numUpDownCTNeutral.TabIndex = 10;
			this.numUpDownCTNeutral.ValueChanged += new System.EventHandler(this.numUpDownCTNeutral_ValueChanged);
			this.grpFreq.BackColor = System.Drawing.Color.AliceBlue;
			this.grpFreq.Controls.Add(this.radBtnFreq50);
			this.grpFreq.Controls.Add(this.radBtnFreq60);
			this.grpFreq.Location = new System.Drawing.Point(12, 124);
			this.grpFreq.Name = "grpFreq";
			this.grpFreq.Size = new System.Drawing.Size(196, 58);
			this.grpFreq.TabIndex = 15;
			this.grpFreq.TabStop = false;
			this.grpFreq.Text = "Frequency";
			this.radBtnFreq50.AutoSize = true;
			this.radBtnFreq50.Location = new System.Drawing.Point(110, 26);
			this.radBtnFreq50.Name = "radBtnFreq50";
			this.radBtnFreq50.Size = new System.Drawing.Size(65, 17);
			this.radBtnFreq50.TabIndex = 1;
			this.radBtnFreq50.Text = "50 Hertz";
			this.radBtnFreq50.UseVisualStyleBackColor = true;
			this.radBtnFreq50.CheckedChanged += new System.EventHandler(this.SelectionChanged);
			this.radBtnFreq60.AutoSize = true;
			this.radBtnFreq60.Location = new System.Drawing.Point(22, 26);
			this.radBtnFreq60.Name = "radBtnFreq60";
			this.radBtnFreq60.Size = new System.Drawing.Size(65, 17);
			this.radBtnFreq60.TabIndex = 0;
			this.radBtnFreq60.Text = "60 Hertz";
			this.radBtnFreq60.UseVisualStyleBackColor = true;
			this.radBtnFreq60.CheckedChanged += new System.EventHandler(this.SelectionChanged);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(12, 273);
			this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(545, 273);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.grpPowerDemandPeriod.BackColor = System.Drawing.Color.AliceBlue;
			this.grpPowerDemandPeriod.Controls.Add(this.numUpDnPowerDemandPeriod);
			this.grpPowerDemandPeriod.Controls.Add(this.lblMinutes);
			this.grpPowerDemandPeriod.Location = new System.Drawing.Point(355, 192);
			this.grpPowerDemandPeriod.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpPowerDemandPeriod.Name = "grpPowerDemandPeriod";
			this.grpPowerDemandPeriod.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.grpPowerDemandPeriod.Size = new System.Drawing.Size(130, 58);
			this.grpPowerDemandPeriod.TabIndex = 25;
			this.grpPowerDemandPeriod.TabStop = false;
			this.grpPowerDemandPeriod.Text = "Power Demand Period";
			this.lblMinutes.AutoSize = true;
			this.lblMinutes.Location = new System.Drawing.Point(68, 26);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(44, 13);
			this.lblMinutes.TabIndex = 19;
			this.lblMinutes.Text = "Minutes";
			this.numUpDnPowerDemandPeriod.Location = new System.Drawing.Point(25, 24);
			this.numUpDnPowerDemandPeriod.Margin = new System.Windows.Forms.Padding(2);
			this.numUpDnPowerDemandPeriod.Name = "numUpDnPowerDemandPeriod";
			this.numUpDnPowerDemandPeriod.Size = new System.Drawing.Size(38, 20);
			this.numUpDnPowerDemandPeriod.TabIndex = 20;
			this.grpHPCdevice.BackColor = System.Drawing.Color.AliceBlue;
			this.grpHPCdevice.Controls.Add(this.radBtnHPCNo);
			this.grpHPCdevice.Controls.Add(this.radBtnHPCYes);
			this.grpHPCdevice.Location = new System.Drawing.Point(493, 192);
			this.grpHPCdevice.Name = "grpHPCdevice";
			this.grpHPCdevice.Size = new System.Drawing.Size(120, 58);
			this.grpHPCdevice.TabIndex = 26;
			this.grpHPCdevice.TabStop = false;
			this.grpHPCdevice.Text = "HPC Device";
			this.radBtnHPCNo.AutoSize = true;
			this.radBtnHPCNo.Location = new System.Drawing.Point(69, 26);
			this.radBtnHPCNo.Name = "radBtnHPCno";
			this.radBtnHPCNo.Size = new System.Drawing.Size(39, 17);
			this.radBtnHPCNo.TabIndex = 3;
			this.radBtnHPCNo.Text = "No";
			this.radBtnHPCNo.UseVisualStyleBackColor = true;
			this.radBtnHPCYes.AutoSize = true;
			this.radBtnHPCYes.Location = new System.Drawing.Point(12, 26);
			this.radBtnHPCYes.Name = "radBtnHPCyes";
			this.radBtnHPCYes.Size = new System.Drawing.Size(43, 17);
			this.radBtnHPCYes.TabIndex = 2;
			this.radBtnHPCYes.Text = "Yes";
			this.radBtnHPCYes.UseVisualStyleBackColor = true;
			this.grpBreakerL.BackColor = System.Drawing.Color.AliceBlue;
			this.grpBreakerL.Controls.Add(this.radBtnBreakerLNo);
			this.grpBreakerL.Controls.Add(this.radBtnBreakerLYes);
			this.grpBreakerL.Location = new System.Drawing.Point(493, 124);
			this.grpBreakerL.Name = "grpBreakerL";
			this.grpBreakerL.Size = new System.Drawing.Size(120, 58);
			this.grpBreakerL.TabIndex = 27;
			this.grpBreakerL.TabStop = false;
			this.grpBreakerL.Text = "Breaker L";
			this.radBtnBreakerLNo.AutoSize = true;
			this.radBtnBreakerLNo.Location = new System.Drawing.Point(69, 26);
			this.radBtnBreakerLNo.Name = "radBtnBreakerLNo";
			this.radBtnBreakerLNo.Size = new System.Drawing.Size(39, 17);
			this.radBtnBreakerLNo.TabIndex = 3;
			this.radBtnBreakerLNo.Text = "No";
			this.radBtnBreakerLNo.UseVisualStyleBackColor = true;
			this.radBtnBreakerLYes.AutoSize = true;
			this.radBtnBreakerLYes.Location = new System.Drawing.Point(12, 26);
			this.radBtnBreakerLYes.Name = "radBtnBreakerLYes";
			this.radBtnBreakerLYes.Size = new System.Drawing.Size(43, 17);
			this.radBtnBreakerLYes.TabIndex = 2;
			this.radBtnBreakerLYes.Text = "Yes";
			this.radBtnBreakerLYes.UseVisualStyleBackColor = true;
			this.radBtnBreakerLYes.CheckedChanged += new System.EventHandler(this.BreakerL_ValueChanged);
			base.AcceptButton = this.buttonOK;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			base.CancelButton = this.buttonCancel;
			base.ClientSize = new System.Drawing.Size(632, 307);
			base.ControlBox = false;
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.grpBrkr);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Name = "FormSysSet";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "InfoPro";
			base.Load += new System.EventHandler(this.FormSysSet_Load);
			this.grpBrkr.ResumeLayout(false);
			this.grpFrmVer.ResumeLayout(false);
			this.grpCTPolarity.ResumeLayout(false);
			this.grpCTPolarity.PerformLayout();
			this.grpPowerDir.ResumeLayout(false);
			this.grpPowerDir.PerformLayout();
			this.grpContactType.ResumeLayout(false);
			this.grpType.ResumeLayout(false);
			this.grpType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numUpDownCT).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numUpDownCTNeutral).EndInit();
			this.grpFreq.ResumeLayout(false);
			this.grpFreq.PerformLayout();
			this.grpPowerDemandPeriod.ResumeLayout(false);
			this.grpPowerDemandPeriod.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numUpDnPowerDemandPeriod).EndInit();
			this.grpHPCdevice.ResumeLayout(false);
			this.grpHPCdevice.PerformLayout();
			this.grpBreakerL.ResumeLayout(false);
			this.grpBreakerL.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
