/*
 * Holds one waveform capture and shows it in a WinForms control: per channel, five groups of 63
 * samples (315 in all), a conversion descriptor per set and one set of RMS values. Data arrives
 * through SetSampleGroup and SetWaveformsRMS, or through ParseWaveforms, which reads a text file
 * with CFG, INF and DAT ASCII sections. SaveWaveforms writes that same layout back.
 * InitConvDescriptors must fill _convDesc before drawing, because every plot scales samples by the
 * descriptor's per-channel A, Span, Prim and Scnd. DisplayReadingsWaveforms fills the RMS labels
 * and invalidates the three panels; their Paint handlers call DrawWaveforms, which flattens the
 * groups with ArrangeSamples. Moving dataCursor maps its pixel value to a fractional sample index,
 * and DisplayCursorValues interpolates the readouts at that index.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Globalization;

namespace ELVOVIO
{
    /// <summary>
    /// The instance arrays have room for one set, so only PRESENT_SET (0) is valid for instance
    /// calls. The static methods take any arrays, and with more than one descriptor DrawWaveforms
    /// changes its time labels and current scaling.
    /// </summary>
    public class Waveforms : UserControl
    {
        #region Constants

        // Constants that define how to access specific channels in an array
        public const int OFFSET_VOLTAGES = 0,
                         OFFSET_CURRENTS = 3,
                         OFFSET_NEUTRAL = 6,
                         OFFSET_GROUND = 7;

        // Constants that define the size of specific channels
        public const int NUMBER_VOLTAGES = 3,
                         NUMBER_CURRENTS = 3,
                         NUMBER_NEUTRALS = 1,
                         NUMBER_GROUNDS = 1;

        // Samples in one group: one cycle.
        public const int SAMPLES_ARRAY_SIZE = 63;

        #endregion

        #region Member Variables

        /// <summary>
        /// One set of five groups; the constructor replaces every slot with a fresh SampleGroup, so
        /// drawing never meets a null group.
        /// </summary>
        private SampleGroup[,] _samples = new SampleGroup[1, 5];
        /// <summary>
        /// NumChan 7 means the capture has voltages and 4 means currents only. A Current text of
        /// "Neutral" picks the neutral channel; any other text picks ground.
        /// </summary>
        private ConvDesc[] _convDesc = new ConvDesc[1];
        /// <summary>
        /// Decides whether Refresh can be enabled and whether save and print use the identity read
        /// from a file or the values passed in.
        /// </summary>
        private DATA_SOURCE _waveformsSource = DATA_SOURCE.DATA_DEFAULT;
        private ValuesRMS _waveform_rms;
        /// <summary>
        /// Filled by ParseExtras through ref when a file is parsed; exposed through UnitType and
        /// used when saving to find the source name.
        /// </summary>
        MODBUS.UNIT_TYPE _unit;
        LogWriter _logWriter = LogWriter.Instance;
        /// <summary>
        /// These five identity strings are set only by ParseExtras. SaveWaveforms and
        /// PrintWaveformsPage use them in place of their arguments when WaveformsSource is
        /// DATA_FILE.
        /// </summary>
        string _brkName = "";
        string _frmRevTU = "";
        string _frmRevLD = "";
        string _serialNumberTU = "";
        string _serialNumberLD = "";
        #endregion

        #region Events
        /// <summary>
        /// Raised with a sample-request command by Refresh and with an error command by ShowError.
        /// Both check for no subscribers first.
        /// </summary>
        public event EventHandler Command;
        #endregion

        #region Private constants
        /// <summary>
        /// PRESENT_SET is the set index that display, cursor, save and print all read from _samples
        /// and _convDesc.
        /// </summary>
        public const int PRESENT_SET = 0,
                             TRIP_GROUP = 1;

        /// <summary>
        /// Prefix of the source line in the record section. SaveWaveforms writes it followed by the
        /// unit name, and ParseExtras reads the unit name back up to the first comma.
        /// </summary>
        public const string SOURCE_TU = "Source=";
        #endregion

        #region Properties

        /// <summary>
        /// Sets the data source text for the UI
        /// </summary>
        [DefaultValue("")]
        public string Source
        {
            // Write-only; the text goes straight to the source label and is not stored.
            set
            {
                //sets the source text in the UI
                this.lblDWaveSrc.Text = value;
            }
        }

        /// <summary>
        /// Gets the source of the displayed waveform samples. This can be one of a number of different
        /// types of DATA_SOURCES.
        /// </summary>
        [DefaultValue(DATA_SOURCE.DATA_NONE)]
        public DATA_SOURCE WaveformsSource
        {
            get { return _waveformsSource; }
            set { _waveformsSource = value; }
        }

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes a unit type into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MODBUS.UNIT_TYPE UnitType
        {
            get { return _unit; }
            set { _unit = value; }
        }
        #endregion

        #region Constructor

        public Waveforms()
        {
            // Storage and descriptors are created after the controls and before any paint can run,
            // so Paint handlers and the cursor find non-null groups and descriptors.
            InitializeComponent();
            InitSamplesStorage(_samples);
            InitConvDescriptors(_convDesc);
        }

        #endregion

        #region puclic Methods


        /// <summary>
        /// Updates the buttons and display depending on the status of communications
        /// </summary>
        /// <param name="enabled"></param>
        public void UpdateStatus(bool enabled)
        {
            //set the refresh button state according to whether comms are active and also whether waveforms come from the
            //trip unit or not
            btnRefresh.Enabled = enabled && (WaveformsSource == DATA_SOURCE.DATA_TRIP_UNIT);
        }

        /// <summary>
        /// Stores the caller's group object itself in the slot rather than copying its arrays, so
        /// later changes the caller makes to it show here.
        /// </summary>
        public void SetSampleGroup(byte set, byte group, SampleGroup samples)
        {
            _samples[set, group] = samples;
        }

        /// <summary>
        /// Sets a block of samples to be displayed 
        /// </summary>
        /// <param name="group"></param>
        public void SetSampleGroup(int set, int cycle, int type, TimeDate time, short[] samples)
        {
            // Copies the values into the arrays the slot already holds; only the first group's
            // time stamp is updated, since DisplayTime and printing read the capture start from
            // group 0.
            Waveforms.SetSampleGroup(_samples, set, cycle, type, time, samples);

            if (cycle == 0)
                _samples[set, cycle].Time = time;

        }

        /// <summary>
        /// The table lists the group's channel arrays in channel order: type 0–2 are voltages, 3–5
        /// phase currents and 6 neutral. There is no entry 7, because ground samples share the In
        /// array.
        /// </summary>
        public static void SetSampleGroup(SampleGroup[,] groups, int set, int cycle, int type, TimeDate time, short[] samples)
        {
            short[][] sampleData =
                {groups[set, cycle].Va,
                 groups[set, cycle].Vb,
                 groups[set, cycle].Vc,
                 groups[set, cycle].Ia,
                 groups[set, cycle].Ib,
                 groups[set, cycle].Ic,
                 groups[set, cycle].In};

            // Copies from index 0. A source longer than the target array throws, and a shorter one
            // leaves the remaining entries as they were.
            samples.CopyTo(sampleData[type], 0);
        }


                                              
        /// <summary>
        /// Only stores the values; nothing is redrawn until DisplayReadingsWaveforms runs.
        /// </summary>
        public void SetWaveformsRMS(ValuesRMS rms)
        {
            _waveform_rms = rms;
        }

        /// <summary>
        /// Sets the RMS values to be displayed in the Waveforms tab
        /// </summary>
        /// <param name="rms">RMS values</param>
        public void SetWaveformsRMS(ValuesRMS rms, decimal multiplier, TimeDate time)
        {
            // The time is set on group 0 before the conversion below, which carries each group's
            // Time into the new group it builds.
            _samples[0, 0].Time = time;

            // Currents are scaled in decimal and cast back, which drops the fraction: Ia 1235 with
            // multiplier 0.5 gives 617.5, stored as 617. A negative or overly large result throws
            // OverflowException on the decimal-to-uint cast. Voltages are not scaled.
            rms.Ia = (uint)(((decimal)rms.Ia) * multiplier);
            rms.Ib = (uint)(((decimal)rms.Ib) * multiplier);
            rms.Ic = (uint)(((decimal)rms.Ic) * multiplier);
            rms.In = (uint)(((decimal)rms.In) * multiplier);
            rms.Ig = (uint)(((decimal)rms.Ig) * multiplier);

            // Each call replaces the stored voltages with differences of what is stored, so
            // running it twice on one capture would difference values that are already
            // line-to-line.
            ConvertToLineToLine();
            SetWaveformsRMS(rms);
        }
       
        /// <summary>
        /// Updates the waveform values and displays them
        /// </summary>
        public void DisplayReadingsWaveforms()
        {
            // The display limit is a tenth of the first phase current's primary rating: Prim 800
            // gives 80. Both voltage flags are true only for a 7-channel capture.
            DisplayReadingsWaveforms((ushort)(_convDesc[0].Channels[Waveforms.OFFSET_CURRENTS].Prim / 10d), _convDesc[0].NumChan == 7, _convDesc[0].NumChan == 7);
            pnlVoltages.Invalidate();
            pnlPhaseCurrents.Invalidate();
            pnlNeutralCurrent.Invalidate();
        }

        /// <summary>
        ///     Individually displays the waveform values and refreshes the panels
        /// </summary>
        /// <param name="displayLimit"></param>
        /// <param name="vdm"></param>
        /// <param name="vOK"></param>
        public void DisplayReadingsWaveforms(ushort displayLimit, bool vdm, bool vOK)
        {
            // Labels are filled before the panels are invalidated because pnlVoltages_Paint checks
            // the voltage labels for "n/a" to decide whether to draw traces.
            DisplayReadingsWaveformsValues(displayLimit, vdm, vOK);

            pnlVoltages.Invalidate();
            pnlPhaseCurrents.Invalidate();
            pnlNeutralCurrent.Invalidate();
        }

        public void DisplayReadingsWaveformsValues(ushort displayLimit, bool vdm, bool vOK)
        {
            // A version at or above the line-to-line release switches both the captions and the
            // values to Vab/Vbc/Vca; older data keeps the phase-to-neutral fields.
            if (_waveform_rms.Version >= Settings.VERSION_L_L_VOLTAGE)
            {
                lblWaveVa.Text = "Phase A-B:";
                lblWaveVb.Text = "Phase B-C:";
                lblWaveVc.Text = "Phase C-A:";
                lblDWaveVa.Text = Readings.GetPhaseVoltageText(_waveform_rms.Vab, vdm, vOK);
                lblDWaveVb.Text = Readings.GetPhaseVoltageText(_waveform_rms.Vbc, vdm, vOK);
                lblDWaveVc.Text = Readings.GetPhaseVoltageText(_waveform_rms.Vca, vdm, vOK);
            }
            else
            {
                lblWaveVa.Text = "Phase A:";
                lblWaveVb.Text = "Phase B:";
                lblWaveVc.Text = "Phase C:";
                lblDWaveVa.Text = Readings.GetPhaseVoltageText(_waveform_rms.Va, vdm, vOK);
                lblDWaveVb.Text = Readings.GetPhaseVoltageText(_waveform_rms.Vb, vdm, vOK);
                lblDWaveVc.Text = Readings.GetPhaseVoltageText(_waveform_rms.Vc, vdm, vOK);
            }
            // Formatting and the low-value cutoff for each current are left to
            // Readings.GetCurrentText with the same display limit.
            lblDWaveIa.Text = Readings.GetCurrentText(_waveform_rms.Ia, displayLimit);
            lblDWaveIb.Text = Readings.GetCurrentText(_waveform_rms.Ib, displayLimit);
            lblDWaveIc.Text = Readings.GetCurrentText(_waveform_rms.Ic, displayLimit);

            // Only the exact text "Neutral" selects In; any other descriptor text shows the ground
            // value Ig.
            uint neutral = _convDesc[0].Current == "Neutral" ? _waveform_rms.In : _waveform_rms.Ig;

            // A value under the limit shows blank: with limit 80, a neutral of 50 leaves the label
            // empty and 120 shows "120".
            lblDWaveIn.Text = neutral >= displayLimit ? neutral.ToString("D") : "";

            // A 4-channel capture disables the voltage group. The cursor voltage labels inside it
            // then report Enabled false, so DisplayCursorValues blanks them.
            grpWaveVoltages.Enabled = _convDesc[0].NumChan == 7;
            grpWaveNeutralCurrent.Text = _convDesc[0].Current + " Current";
            // The neutral label takes the colour at index 6 and the ground label the colour at
            // index 7, matching the channel the plot below draws.
            lblWaveIn.ForeColor = lblDWaveIn.ForeColor = _convDesc[0].Current == "Neutral" ? DisplayConv.COLORS[OFFSET_NEUTRAL] : DisplayConv.COLORS[OFFSET_GROUND];

            // Cursor readouts are recomputed here so they follow newly loaded data without moving
            // the cursor.
            DisplayCursor();
        }

        /// <summary>
        /// Fills the plot with the group's back colour to show a panel with no data.
        /// </summary>
        public static void ShowDisabledPanel(Graphics gr, Rectangle rct, Color color)
        {
            using (SolidBrush sb = new SolidBrush(color))
            {
                gr.FillRectangle(sb, rct);
            }
        }


        /// <summary>
        /// Draws the waveforms
        /// </summary>
        /// <param name="gr">handle to the grpahics to draw on</param>
        /// <param name="rct">the drawing area</param>
        /// <param name="samples">the waveform samples</param>
        public static void DrawWaveforms(SampleGroup[,] samples, ConvDesc[] desc, int set, int idx, int total, Rectangle rct, Graphics gr, bool autoscale, bool waveforms = true)
        {
            // Any exception while drawing is swallowed, so a paint or print never fails, but the
            // plot may be left partly drawn.
            try
            {
                // The 60-pixel left margin holds the axis labels; DisplayCursor and
                // ConfigureCursor use the same 60 so a cursor pixel maps onto the plotted sample.
                const int MARGIN = 60;
                // Starts at 30 and is reduced below until the plot height divides by 4.
                int LOWER_MARGIN = 30;

                // Per-channel unit factors in channel order: voltages 1, slots 3–6 half the phase
                // CT range, and slot 7 (ground) the neutral CT range over 1.5.
                double[] unitScales =
                    {1,                     // Channels::OFFSET_VOLTAGE = file units (1V) to Volts 
                     1,
                     1,
                     ConvDesc.PHASE_CT_RANGE / 2,  //Channels::OFFSET_CURRENTS = file units (1V) to Amps
                     ConvDesc.PHASE_CT_RANGE / 2,
                     ConvDesc.PHASE_CT_RANGE / 2,
                     ConvDesc.PHASE_CT_RANGE / 2,
                     ConvDesc.NEUTR_CT_RANGE / 1.5};//Channels::OFFSET_NEUTRAL

                // Left edge of the plotting area in the target's coordinates.
                int left = MARGIN + rct.X;

                ConvDesc desLocal = desc[set];
                // With more than one descriptor the time axis is measured from the second group
                // and phase currents get stepped range scaling.
                bool multiple = desc.Length > 1;

                int freq = desLocal.Frequency;
                string units = desLocal.Channels[idx].Units;
                // Flattens the set into eight 315-sample rows so one index runs across all five
                // groups.
                short[][] downloadedSamples = Waveforms.ArrangeSamples(samples, set);
                // Peak absolute raw sample over just the channels drawn here, used by autoscaling.
                ushort max = GetAbsMax(downloadedSamples, idx, total);

                // spans holds the full-scale value printed on the axis; ac holds the multiplier
                // applied to each raw sample before plotting.
                double[] spans = new double[ConvDesc.NUM_CHANNELS], ac = new double[ConvDesc.NUM_CHANNELS];

                for (int i = idx; i < idx + total; i++)
                {
                    // A zero or negative secondary rating is treated as 1. For a voltage channel
                    // with factor 1 and Span 1000, the axis reads ±1000V and ac stays at A.
                    double factor = (unitScales[i] / (desLocal.Channels[i].Scnd > 0 ? desLocal.Channels[i].Scnd : 1));
                    spans[i] = desLocal.Channels[i].Span / factor;
                    ac[i] = desLocal.Channels[i].A * factor;


                    if (autoscale)
                    {
                        double[] max_forced = new double[] { 1000, 1000, 1000, 2, 2, 2, 2, 1.5 };
                        // scale is the peak in primary units relative to Prim times the forced
                        // maximum for that channel. A peak at exactly that level gives 1 and
                        // changes nothing; half that level gives 0.5, which halves the printed
                        // span and doubles ac, so the trace fills the height. All-zero samples
                        // give 0 and leave both untouched.
                        double scale = (((double)max) * desLocal.Channels[i].A) / desLocal.Channels[i].Prim / max_forced[i];
                        spans[i] *= scale != 0 ? scale : 1;
                        ac[i] /= scale != 0 ? scale : 1;
                    }

                    // Applies only to phase currents drawn with several descriptors and no
                    // autoscale: the axis is widened by 1, 2, 4 or 8 and the trace shrunk by the
                    // same factor.
                    if (multiple && idx == OFFSET_CURRENTS && !autoscale)
                    {
                        int factorPP = Waveforms.AdjustScaling(downloadedSamples, idx, desLocal.Channels[i].Prim, desLocal.Channels[i].A);
                        spans[i] *= factorPP;
                        ac[i] /= factorPP;
                    }
                }


                SolidBrush textBrush = new SolidBrush(Color.Black);
                Pen pen = new Pen(Color.Black, 1) { DashStyle = DashStyle.Solid };
                // Draws the background, horizontal axis
                Size size = new Size(rct.Width, rct.Height);

                // To align the top and bottom lines with the zero line we need the bottom's
                // height to be an integral multiple of 4 times the height of the top.
                // The top height, 30, was arbitrarily chosen.
                // (This way each section of the graph will be the same height).
                int height = size.Height - LOWER_MARGIN;

                // Keeps the four grid bands the same whole number of pixels. A print rectangle 201
                // high gives 171, which is not divisible by 4, so the margin drops to 29 and the
                // height becomes 172.
                while (height % 4 != 0)
                {
                    height = size.Height - (--LOWER_MARGIN);
                }

                //Determine width of a sample interval, after building in left margin and this is the largest scale factor in display
                float interval;
                // left minus rct.X is the 60-pixel margin, so this is the plot width over 315
                // samples: an 815-pixel panel gives 755/315, about 2.4 pixels per sample.
                interval = (float)(rct.Width - left + rct.X) / 315;


                gr.SmoothingMode = SmoothingMode.AntiAlias;
                // Clears old plots
                gr.FillRectangle(Brushes.White, rct);

                // Draws zero line
                gr.DrawLine(pen, left, rct.Y + height / 2, rct.X + size.Width, rct.Y + height / 2);

                // Draws the vertical loudspeaker like division on left
                gr.DrawLine(pen, left, rct.Y, left, rct.Y + size.Height - LOWER_MARGIN);

                // Draws the loudspeaker like division horizontal axis' markers
                string[] values = { "-" + spans[idx].ToString("F0") + units, "", "0", "", spans[idx].ToString("F0") + units };
                // Grid lines are dashed; the pen is set back to solid after the loop for the
                // traces.
                pen.DashStyle = DashStyle.Dash;

                // Label font size follows the application zoom factor; it is disposed at the end
                // of the method.
                Font newfont = new Font("Arial", 7 * FormMain.ZoomFactor, System.Drawing.FontStyle.Regular);
                // Five grid lines from bottom (i 0) to top (i 4), labelled -span, blank, 0, blank,
                // +span. The bottom label is lifted by its own height, middle labels are centred
                // on their line and the top label hangs below its line. All are right-aligned 2
                // pixels left of the axis.
                for (int i = 0; i <= 4; i++)
                {
                    gr.DrawLine(pen, left, rct.Y + height - (height / 4) * i, rct.X + size.Width, rct.Y + height - (height / 4) * i);
                    SizeF measure = gr.MeasureString(values[i], newfont);
                    float t = rct.Y + height - ((height / 4) * i);
                    if (i == 0) t -= measure.Height;
                    else if (i < 4) t -= measure.Height / 2;
                    gr.DrawString(values[i], newfont, textBrush, left - measure.Width - 2, t);
                }

                pen.DashStyle = DashStyle.Solid;

                // With waveforms false only the axes, grid and time marks are drawn; the voltage
                // panel passes false when any voltage label reads "n/a".
                if (waveforms)
                {
                    for (int j = 0; j < total; j++)
                    {
                        pen.Width = 1;
                        // Colours are indexed by absolute channel, so ground (slot 7) uses its own
                        // colour.
                        pen.Color = DisplayConv.COLORS[idx + j];

                        int count = downloadedSamples[idx + j].Length;
                        for (int i = 0; i < count - 1; i++)
                        {
                            // A sample whose ac product equals the descriptor Span gives pt equal
                            // to height; ClipYpoints then maps that to the top edge, and the
                            // negative of it to the bottom edge.
                            float pt0 = (float)(downloadedSamples[idx + j][i] * ac[idx + j] * height / desLocal.Channels[idx + j].Span);
                            float pt1 = (float)(downloadedSamples[idx + j][i + 1] * ac[idx + j] * height / desLocal.Channels[idx + j].Span);

                            // Turns both heights into pixel rows and pulls one end onto the plot
                            // edge when a segment crosses it; segments wholly outside fail the
                            // range test below and are not drawn.
                            Waveforms.ClipYpoints(height, ref pt0, ref pt1);

                            // x position of sample i; interval sets the spacing, so 315 samples
                            // span the plot width.
                            float offset = left + (i * interval);

                            if (offset < left && offset + interval >= left)
                            {
                                gr.DrawLine(pen, left, rct.Y + pt0 + ((pt1 - pt0) * (left - offset) / interval), offset + interval, rct.Y + pt1);
                            }


                            // Plot points and minimize Bresenham jagged issue 
                            if (pt0 <= height && pt1 <= height && pt0 >= 0 && pt1 >= 0 && offset >= left)
                                gr.DrawLine(pen, offset, rct.Y + pt0, offset + interval, rct.Y + pt1);
                        }
                    }
                }

                // Loudspeaker like divisions markers
                for (int i = 0; i < 5; i++)
                {
                    // Each division represents 63 samples
                    pen.Color = System.Drawing.Color.Black;
                    // Each loop pass marks one 63-sample group boundary at left plus i × 63 sample
                    // widths, with a 4-pixel tick below the plot for i 1 to 4.
                    pen.Width = 1;

                    if (i != 0)
                    {
                        gr.DrawLine(pen, left + i * interval * 63, rct.Y + size.Height - LOWER_MARGIN, left + i * interval * 63, rct.Y + size.Height - LOWER_MARGIN + 4);
                    }

                    // A single capture prints the clock time of group 0 under the axis origin.
                    // With several descriptors the time of group 1 is printed at the first
                    // division, which also gets a full-height line because relative times count
                    // from there.
                    if (!multiple && i == 0)
                    {
                        TimeDate time = samples[set, i].Time;
                        string text = time.Hour.ToString() + ":" + time.Minute.ToString("D2") + ":" + time.Second.ToString("D2");
                        SizeF mesure = gr.MeasureString(text, newfont);
                        gr.DrawString(text, newfont, textBrush, left - mesure.Width / 2, rct.Y + size.Height - LOWER_MARGIN + 6);
                    }
                    else if (multiple && i == 1)
                    {
                        TimeDate time = samples[set, i].Time;
                        string text = time.Hour.ToString() + ":" + time.Minute.ToString("D2") + ":" + time.Second.ToString("D2");
                        SizeF mesure = gr.MeasureString(text, newfont);
                        gr.DrawString(text, newfont, textBrush, left + i * interval * 63 - mesure.Width / 2, rct.Y + size.Height - LOWER_MARGIN + 6);
                        gr.DrawLine(pen, left + i * interval * 63, rct.Y, left + i * interval * 63, rct.Y + size.Height - LOWER_MARGIN);
                    }

                    if (!multiple && i != 0)
                    {
                        // Milliseconds from the start, one cycle per division: at 60 Hz, i 2 gives
                        // 1000/60 × 2 = +33.33ms. A zero frequency gives an infinite value, not an
                        // exception, because the division is done in double.
                        double value = 1000 / (double)freq * i;
                        string text = (value > 0 ? "+" : "") + value.ToString("F2");
                        SizeF measure = gr.MeasureString(text, newfont);
                        gr.DrawString(text + "ms", newfont, textBrush, left + i * interval * 63 - measure.Width / 2, rct.Y + size.Height - LOWER_MARGIN + 6);
                    }
                    else if (multiple && i != 1)
                    {
                        // Relative to division 1: at 60 Hz, division 0 reads -16.67ms and division
                        // 3 reads +33.33ms.
                        double value = (1000 / (double)freq * i) - 1000 / (double)freq * 1;
                        string text = (value > 0 ? "+" : "") + value.ToString("F2");
                        SizeF measure = gr.MeasureString(text, newfont);
                        gr.DrawString(text + "ms", newfont, textBrush, left + i * interval * 63 - measure.Width / 2, rct.Y + size.Height - LOWER_MARGIN + 6);
                    }
                }

                // Font, pen and brush are disposed only on the normal path; the catch below does
                // not reach these lines.
                newfont.Dispose();
                pen.Dispose();
                textBrush.Dispose();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Maps a height to a pixel row with the zero line at height/2 and half the height per
        /// side: with height 136, pt 136 becomes row 0 and pt -136 becomes row 136. Only the
        /// crossing end is moved onto the edge, without changing x, so the segment's slope on
        /// screen changes.
        /// </summary>
        private static void ClipYpoints(int height, ref float pt0, ref float pt1)
        {
            pt0 = (height / 2) - (pt0 / 2);
            pt1 = (height / 2) - (pt1 / 2);
            if (pt0 > height && pt1 < height)
                pt0 = height;

            if (pt1 > height && pt0 < height)
                pt1 = height;

            if (pt0 < 0 && pt1 > 0)
                pt0 = 0;

            if (pt1 < 0 && pt0 > 0)
                pt1 = 0;
        }

        /// <summary>
        /// Calculates the scaling adjustment required to accomodate large phase short circuit currents
        ///     by a factor of one, two, four or eight
        /// </summary>
        /// <param name="samples"></param>
        /// <param name="firstChannel"></param>
        /// <param name="ct"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        private static int AdjustScaling(short[][] samples, int firstChannel, double ct, double a)
        {
            double max = a * GetAbsMax(samples, firstChannel, NUMBER_CURRENTS);
            int factor = 1;
            if (max > 2 * ct && max <= 4 * ct)
            {
                factor = 2;
            }
            else if (max > 4 * ct && max <= 8 * ct)
            {
                factor = 4;
            }
            else if (max > 8 * ct)
            {
                factor = 8;
            }
            return factor;
        }

        /// <summary>
        /// Finds the waveform's absolute maximum value to determine the curve's fit in the displayed area
        /// </summary>
        /// <param name="samples">curve's samples</param>
        /// <returns>greatest absolute sample</returns>
        private static ushort GetAbsMax(short[][] samples, int firstChannel, int num)
        {
            ushort max = 0;
            for (int i = firstChannel; i < firstChannel + num; i++)
            {
                max = Math.Max(max, (ushort)samples[i].Select(x => Math.Abs((int)x)).Max());
            }

            return max;
        }

        /// <summary>
        /// Maps the cursor pixel onto a fractional sample index: for an 815-pixel panel (755
        /// usable), value 377 gives 377 × 315 / 755 ≈ 157.3.
        /// </summary>
        private void DisplayCursor()
        {
            Control[] controls = { this.cursorVolts, this.cursorPhaseCurrents, this.cursorNeutralCurrent };
            double position = (double)dataCursor.Value * 5 * 63 / (pnlVoltages.Width - 60);

            foreach (Control ctrl in controls)
            {
                // Cursor lines sit 60 pixels right of the cursor value, matching the plot's left
                // margin.
                ctrl.Location = new Point(dataCursor.Value + 60, ctrl.Location.Y);
                // Paint handlers hide a cursor on a panel with no data; this makes all three
                // visible again each time, and the next repaint hides them again if needed.
                ctrl.Visible = true;
            }

            DisplayCursorValues(position);

            DisplayTime(position);
        }

        /// <summary>
        /// Reads the present set at the integer index and interpolates linearly toward the next
        /// sample. At index 157 with samples 100 and 120 and position 157.3, the value is 106, then
        /// scaled by the channel's A and rounded. At the last sample no interpolation is done.
        /// </summary>
        private void DisplayCursorValues(double position)
        {
            short[][] samples = Waveforms.ArrangeSamples(_samples, PRESENT_SET);
            Label[] labels = { this.lblDCursorVa, this.lblDCursorVb, this.lblDCursorVc, this.lblDCursorIa, this.lblDCursorIb, this.lblDCursorIc, this.lblDCursorIn };

            int index = (int)position;
            // Seven labels cover channels 0–6; ground has no cursor label of its own, and the In
            // label shows the In array whichever current type the capture has.
            for (int i = 0; i < labels.Length; i++)
            {
                if (_convDesc[0].Channels[i] != null)
                {
                    double interpolated = samples[i][index] +
                            (index + 1 < samples[0].Length ? ((samples[i][index + 1] - samples[i][index]) * (position - (double)index)) : 0);
                    // Labels inside a disabled group report Enabled false and show blank, which is
                    // how a 4-channel capture hides voltage readouts.
                    labels[i].Text = labels[i].Enabled ? (interpolated * _convDesc[0].Channels[i].A).ToString("F0") : "";
                }
                else
                {
                    labels[i].Text = "";
                }
            }
        }

        /// <summary>
        /// The offset from the capture start is position / 63 / frequency seconds: 157.3 at 60 Hz
        /// is about 0.0416 s, turned into ticks at 10^7 per second. A zero frequency falls back to
        /// 60.
        /// </summary>
        private void DisplayTime(double position)
        {
            int freq = (_convDesc[0].Frequency == 0 ? 60 : _convDesc[0].Frequency);
            DateTime time = TimeDate.ToDateTime(_samples[PRESENT_SET, 0].Time) + System.TimeSpan.FromTicks((long)((position * 10000000) / freq / 63));
            lblDWaveDate.Text = time.ToString("MMM dd, yyyy");
            lblDWaveTime.Text = time.ToString("HH:mm:ss.fffff");
        }

        /// <summary>
        /// Every slot gets its own group with a default time stamp.
        /// </summary>
        public static void InitSamplesStorage(SampleGroup[,] samples)
        {
            for (int i = 0; i < samples.GetLength(0); i++)
                for (int j = 0; j < samples.GetLength(1); j++)
                    samples[i, j] = new SampleGroup(new TimeDate());
        }

        /// <summary>
        /// Replaces each descriptor; channels are filled later by one of the overloads below.
        /// </summary>
        public static void InitConvDescriptors(ConvDesc[] convs)
        {

            for (int i = 0; i < convs.Length; i++)
                convs[i] = new ConvDesc();
        }

        /// <summary>
        /// Fills channels from 7 − chanNum up: a 7-channel capture fills 0–7 and a 4-channel
        /// capture fills 3–7, leaving the voltage slots as the descriptor had them. B is always 0
        /// and PS is always "P".
        /// </summary>
        public static void InitConvDescriptors(ConvDesc conv, string[] names, string[] phase, string[] units, double[] scalings, double[] skew, double[] spans, Tuple<uint, double>[] factors, uint frequency, uint samplesNum, ushort chanNum, string current)
        {
            for (int i = 7 - chanNum; i < ConvDesc.NUM_CHANNELS; i++)
                conv.Channels[i] = new ChanDesc(names[i], phase[i], units[i], scalings[i], 0,
                                                    skew[i], spans[i],
                                                    factors[i].Item1, factors[i].Item2, "P");

            conv.Frequency = (ushort)frequency;
            conv.NumSmps = (ushort)samplesNum;
            conv.NumChan = chanNum;
            conv.Current = current;
        }

        /// <summary>
        /// Initializes the descriptors according to the sensor rating for Phase and C (ground return or neutral)
        /// </summary>
        /// <param name="ct"></param>
        /// <param name="ctSec"></param>
        /// <param name="ctNeu"></param>
        /// <param name="freq"></param>
        public void InitConvDescriptors(int set, ushort ct, double ctSec, double ctNeu, ushort freq, ushort NumChan, string current, bool pp)
        {
            InitConvDescriptors(_convDesc[set], ct, ctSec, ctNeu, freq, NumChan, current, pp);
        }
        /// <summary>
        /// Initializes the descriptors according to the sensor rating for Phase and C (ground return or neutral)
        /// </summary>
        /// <param name="ct"></param>
        /// <param name="ctSec"></param>
        /// <param name="ctNeu"></param>
        /// <param name="freq"></param>
        public static void InitConvDescriptors(ConvDesc conv, ushort ct, double ctSec, double ctNeu, ushort freq, ushort NumChan, string current, bool pp)
        {
            double[] span = { 
                                        1000,   // Channels::OFFSET_VOLTAGE = file units (1V) to Volts
                                        1000, 
                                        1000, 
                                        (((double)ct) / (ctSec > 0 ? ctSec : 1)) * ConvDesc.PHASE_CT_RANGE,
                                        (((double)ct) / (ctSec > 0 ? ctSec : 1)) * ConvDesc.PHASE_CT_RANGE,
                                        (((double)ct) / (ctSec > 0 ? ctSec : 1)) * ConvDesc.PHASE_CT_RANGE,
                                        (((double)ct) / (ctNeu > 0 ? ctNeu : 1)) * ConvDesc.NEUTR_CT_RANGE,
                                        (((double)ct) / (ctNeu > 0 ? ctNeu : 1)) * ConvDesc.NEUTR_CT_RANGE,
                                    };

            // A, the multiplier from a raw sample to volts or primary amps: voltages divide by
            // VOLTS_SMP_TO_V, while currents divide by the sample-to-CT constant and multiply by
            // the CT ratio.
            double[] factors = {
                                           1.0d / ((double)ConvDesc.VOLTS_SMP_TO_V),      
                                           1.0d / ((double)ConvDesc.VOLTS_SMP_TO_V), 
                                           1.0d / ((double)ConvDesc.VOLTS_SMP_TO_V), 
                                           1.0d / ConvDesc.PHASE_SMP_TO_CT * ct / (ctSec > 0 ? ctSec : 1), 
                                           1.0d / ConvDesc.PHASE_SMP_TO_CT * ct / (ctSec > 0 ? ctSec : 1), 
                                           1.0d / ConvDesc.PHASE_SMP_TO_CT * ct / (ctSec > 0 ? ctSec : 1), 
                                           1.0d / ConvDesc.NEUTR_SMP_TO_CT * ct / (ctNeu > 0 ? ctNeu : 1), 
                                           1.0d / ConvDesc.NEUTR_SMP_TO_CT * ct / (ctNeu > 0 ? ctNeu : 1), 
                                       };

            // pp only picks line-to-line names and phase letters for the three voltage channels;
            // turning the samples into line-to-line values is done separately by
            // ConvertToLineToLine.
            string[] names = { "Va", "Vb", "Vc", "Ia", "Ib", "Ic", "In", "Ig" };
            string[] pnames = { "Vab","Vbc", "Vca", "Ia", "Ib", "Ic", "In", "Ig" };
            string[] units = { "V", "V", "V", "A", "A", "A", "A", "A" };
            string[] phase = { "A", "B", "C", "A", "B", "C", "N", "G" };
            string[] pphase = { "AB", "BC", "CA", "A", "B", "C", "N", "G" };
            // Passed as each channel's skew; SaveHeaderFile writes these values out unchanged.
            double[] offset = { 0, 10.5, 21, 2.625, 13.125, 23.625, 34.125, 34.125 };
            // (Prim, Scnd) pairs. The secondary here is not guarded against zero; DrawWaveforms
            // treats a zero Scnd as 1.
            Tuple<uint, double>[] factorPrim = new Tuple<uint, double>[] { new Tuple<uint, double>(1, 1),
                                                                                  new Tuple<uint, double>(1, 1), 
                                                                                  new Tuple<uint, double>(1, 1),
                                                                                  new Tuple<uint, double>(ct, ctSec ), 
                                                                                  new Tuple<uint, double>(ct, ctSec ),
                                                                                  new Tuple<uint, double>(ct, ctSec ), 
                                                                                  new Tuple<uint, double>(ct, ctNeu), 
                                                                                  new Tuple<uint, double>(ct, ctNeu),
            };

            for (int i = 0; i < ConvDesc.NUM_CHANNELS; i++)
                conv.Channels[i] = new ChanDesc(pp?pnames[i]:names[i], pp?pphase[i]:phase[i], units[i], factors[i], 0,
                                                    offset[i], span[i],
                                                    factorPrim[i].Item1, factorPrim[i].Item2,
                                                    "P");

            conv.Frequency = freq;
            // 315 is five groups of 63 samples.
            conv.NumSmps = 315;
            conv.NumChan = NumChan;
            conv.Current = current;
        }

        /// <summary>
        /// Replaces every group of the present set with a converted copy; the old group objects are
        /// dropped.
        /// </summary>
        public void ConvertToLineToLine()
        {
            for (int group = 0; group < _samples.GetLength(1); group++)
            {
                _samples[PRESENT_SET, group] = ConvertToLineToLine(_samples[PRESENT_SET, group]);
            }
        }

        /// <summary>
        /// Builds a group from at least 63 records: voltages become A−B, B−C and C−A, and currents
        /// are copied. Each stored value is the low 16 bits of the result read as signed, so
        /// differences within the short range keep their sign. The group's time is a default
        /// TimeDate.
        /// </summary>
        public static SampleGroup ConvertToSampleGroup(SampleSet[] samples)
        {
            SampleGroup group = new SampleGroup(new TimeDate());
            short[][] newSamples = { group.Va, group.Vb, group.Vc, group.Ia, group.Ib, group.Ic, group.In };
            for (int ctg = 0; ctg < newSamples.GetLength(0); ctg++)
                for (int cts = 0; cts < 63; cts++)
                {
                    ushort[] tmp = {   
                        (ushort)(samples[cts].Va - samples[cts].Vb), 
                        (ushort)(samples[cts].Vb - samples[cts].Vc),
                        (ushort)(samples[cts].Vc - samples[cts].Va),
                        (ushort)(samples[cts].Ia), 
                        (ushort)(samples[cts].Ib), 
                        (ushort)(samples[cts].Ic), 
                        (ushort)(samples[cts].In) 
                     };
                    newSamples[ctg][cts] = (short)tmp[ctg];
                }
            return group;
        }

        /// <summary>
        /// Returns a new group with the same Time, leaving the input untouched; only voltages
        /// change.
        /// </summary>
        public static SampleGroup ConvertToLineToLine(SampleGroup group)
        {
            SampleGroup NewGroup = new SampleGroup(group.Time);

            short[][] oldSamples =
                { group.Va,
                  group.Vb,
                  group.Vc,
                  group.Ia,
                  group.Ib,
                  group.Ic,
                  group.In};

            short[][] newSamples =
                { NewGroup.Va,
                  NewGroup.Vb,
                  NewGroup.Vc,
                  NewGroup.Ia,
                  NewGroup.Ib,
                  NewGroup.Ic,
                  NewGroup.In};

            for (int j = 0; j < newSamples.GetLength(0); j++)
                for (int k = 0; k < 63; k++)
                {
                    // The ushort then short casts wrap outside the short range: Va 100 and Vb 300
                    // give -200, while Va 30000 and Vb -30000 give 60000, stored as -5536.
                    ushort[] tmp = {    (ushort)(group.Va[k] - group.Vb[k]), 
                                        (ushort)(group.Vb[k] - group.Vc[k]),
                                        (ushort)(group.Vc[k] - group.Va[k]),
                                        (ushort)(group.Ia[k]), 
                                        (ushort)(group.Ib[k]), 
                                        (ushort)(group.Ic[k]), 
                                        (ushort)(group.In[k]) 
                        };
                    newSamples[j][k] = (short)tmp[j];
                }

            return NewGroup;
        }

        /// <summary>
        ///     Puts the ordered samples in an array for easier handling
        /// </summary>
        /// <param name="samples">array with all stored samples</param>
        /// <returns>array with the 3 phases </returns>
        public static short[][] ArrangeSamples(SampleGroup[,] samples, int set)
        {
            short[][] retSamples = new short[ConvDesc.NUM_CHANNELS][];

            for (int i = 0; i < retSamples.GetLength(0); i++)// retSamples length corresponds to the number of channels
            {
                retSamples[i] = new short[315];

                for (int j = 0; j < 5; j++)//5 groups of 63 samples
                {
                    Array.Copy(new [] {
                                        samples[set,j].Va, 
                                        samples[set,j].Vb, 
                                        samples[set,j].Vc, 
                                        samples[set,j].Ia, 
                                        samples[set,j].Ib, 
                                        samples[set,j].Ic,
                                        samples[set,j].In,
                                        samples[set,j].In
                                       }[i], 0, retSamples[i], j * 63, 63);
                }
            }

            return retSamples;
        }

        /// <summary>
        /// Scans to the record section and reads the source line. If it starts with the source
        /// prefix, the text up to the first comma is looked up by P2 in TRIP_UNITS, and an unknown
        /// name gives COM. With no comma, Substring gets a negative length and throws.
        /// </summary>
        public static void ParseExtras(StreamReader stream, string location, ref MODBUS.UNIT_TYPE unit, ref string breaker, ref string revLD, ref string revTU, ref string serLD, ref string serTU ) 
        {
            string line="";
            while (line != "[Public Record_Information]" && !stream.EndOfStream)
                line = stream.ReadLine();
            line = stream.ReadLine();
            if (line?.StartsWith(Waveforms.SOURCE_TU) == true)
            {
                string utype = line?.Substring(Waveforms.SOURCE_TU.Length, line.IndexOf(',') - Waveforms.SOURCE_TU.Length);
                unit = Ranges.TRIP_UNITS.ToList().Exists(u => u.P2 == utype)?
                    Ranges.TRIP_UNITS.First(u => u.P2 == utype).P1:
                    MODBUS.UNIT_TYPE.COM;
            }

            // Splitting on comma, space and dash turns "Source=X, Appv1-LDv12-TUv34" into tokens
            // such as "LDv12" and "TUv34", giving revLD "12" and revTU "34". A null line (end of
            // file) leaves tokens null and skips the loop.
            string[] tokens = line?.Split(',', ' ', '-');
            for (int i = 0; i < tokens?.Length; i++)
            {
                if (tokens[i].StartsWith("LDv"))
                    revLD = tokens[i].Substring("LDv".Length);
                if (tokens[i].StartsWith("TUv"))
                    revTU = tokens[i].Substring("TUv".Length);
            }

            // After the location header the next three lines must be Breaker, SerialNumberLD and
            // SerialNumberTU in that order, as SaveWaveforms writes them. Reaching end of file,
            // even right after the header, throws.
            while (!(line == location) && !stream.EndOfStream)
                line = stream.ReadLine();
            if (!stream.EndOfStream)
            {
                line = stream.ReadLine();
                breaker = Support.GetAfterString(line, "Breaker=");

                line = stream.ReadLine();
                serLD = Support.GetAfterString(line, "SerialNumberLD=");

                line = stream.ReadLine();
                serTU = Support.GetAfterString(line, "SerialNumberTU=");
            }
            else
            {
                throw new Exception("Invalid File");
            }

            // The buffered text is discarded before seeking so the reader does not hand back stale
            // lines; rewinding lets ParseWaveforms start at the CFG marker, which requires a
            // seekable stream.
            stream.DiscardBufferedData();
            stream.BaseStream.Seek(0, SeekOrigin.Begin);
        }

        //Parse waveforms file
        public void ParseWaveforms(ValuesRMS rms, int set, StreamReader file)
        {
            // ParseExtras must run first: it reads the identity fields and rewinds the stream for
            // the parse that follows, which fills the present set.
            ParseExtras(file, "[TalteTix unit]", ref _unit, ref _brkName, ref _frmRevLD, ref _frmRevTU, ref _serialNumberLD, ref _serialNumberTU);
            ParseWaveforms(_samples, _convDesc, rms, PRESENT_SET, file);
        }

        /// <summary>
        /// Reads the CFG header, the optional INF section and the DAT ASCII rows in that order,
        /// writing straight into samples and rms. The descriptor is updated only at the end, so an
        /// exception partway leaves some samples overwritten while the old descriptor stays in
        /// place.
        /// </summary>
        public static void ParseWaveforms(SampleGroup[,] samples, ConvDesc[] desc, ValuesRMS rms, int set, StreamReader file)
        {
            string[] names = new string[ConvDesc.NUM_CHANNELS],
                phase = new string[ConvDesc.NUM_CHANNELS],
                units = new string[ConvDesc.NUM_CHANNELS];
            double[] scalings = new double[ConvDesc.NUM_CHANNELS],
                skew = new double[ConvDesc.NUM_CHANNELS],
                spans = new double[ConvDesc.NUM_CHANNELS];
            Tuple<uint, double>[] factors = new Tuple<uint, double>[ConvDesc.NUM_CHANNELS];

            string line = file.ReadLine();
            string curr = "";

            // A file that does not open with the CFG marker is left unread and nothing is changed.
            if (line != "--- file type: CFG ---")
            {
                //File might not be in CFG format
                return;
            }

            //read toolkit line and station name
            file.ReadLine();
            // The line after the skipped station line holds the channel count, such as "7,7A,0D"
            // as SaveHeaderFile writes it.
            line = file.ReadLine();

            // each element of an array is indexed
            // split parameters apart by using "," as the seperator
            string[] items = line.Split(',');
            // The count is converted before the check, so a non-numeric first field throws a
            // FormatException rather than the message below.
            ushort chanNum = Convert.ToUInt16(items[0]); //store the number of channels in this capture (7 or 4)
            if (items.Length != 3 || (chanNum != 7 && chanNum != 4))
            {
                throw new Exception("Invalid Waveforms File: " + line);
            }


            // Starting at 7 − chanNum puts the currents of a 4-channel file in slots 3–6, the same
            // slots as in a 7-channel file.
            for (int i = 7 - chanNum; i < ConvDesc.NUM_CHANNELS; i++)
            {
                //only read next waveforms line if it contains info on a new channel
                //Only reads in extra lines
                if (i < 7) //phases always come first and in order
                    line = file.ReadLine();

                // For i 7 no new line is read, so the ground descriptor copies the neutral line.
                // Fields follow the writer's layout: 1 name, 2 phase, 4 units, 5 A, 7 skew, 9
                // positive span, 10 primary, 11 secondary; 3 is empty, 6 is B and 8 is the
                // negative span.
                items = line.Split(',');
                names[i] = items[1];
                phase[i] = items[2];
                units[i] = items[4];
                scalings[i] = Convert.ToDouble(items[5], CultureInfo.InvariantCulture);
                skew[i] = Convert.ToDouble(items[7], CultureInfo.InvariantCulture);
                spans[i] = Convert.ToDouble(items[9], CultureInfo.InvariantCulture);
                factors[i] = new Tuple<uint, double>(Convert.ToUInt32(items[10]), Convert.ToDouble(items[11], CultureInfo.InvariantCulture));
            }

            //read frequency
            line = file.ReadLine();
            // Parsed as a 16-bit value although stored in a uint.
            uint freq = Convert.ToUInt16(line);

            //read unused line
            line = file.ReadLine();

            //read samples/second and total samples
            line = file.ReadLine();
            items = line.Split(',');
            ushort sampsPerSec = Convert.ToUInt16(items[0]);
            // Rows are placed in groups of 63 with five groups, so a count above 315 indexes past
            // the last group and throws.
            uint samplesNum = Convert.ToUInt16(items[1]);

            //save timestamps
            string firstTime = file.ReadLine();
            string trigTime = file.ReadLine();

            //find the next section
            while (!line.Contains("--- file type:") && !file.EndOfStream)
                line = file.ReadLine();

            // The INF section is optional; without it rms keeps the values it came in with.
            if (line == "--- file type: INF ---")
            {
                //get information from rms section

                // seek to the rms section
                while (line != "[TalteTix RMS]" && !file.EndOfStream)
                    line = file.ReadLine();

                // Lines must be "CT=value" and then "Current=type"; the type text decides below
                // whether slot 6 is neutral or ground.
                line = file.ReadLine(); //read the CT line
                items = line.Split('=');
                ushort CT = Convert.ToUInt16(items[1]);
                line = file.ReadLine(); //get the current type (ground or neutral)
                items = line.Split('=');
                curr = items[1];

                // Slots below 7 − chanNum stay 0, so a 4-channel file yields zero voltages. RMS
                // lines must follow channel order, one per channel.
                uint[] rmsval = new uint[7];
                //get rms data
                for (int i = 7 - chanNum; i < 7; i++)
                {
                    line = file.ReadLine();
                    //split apart parameters by using "=" as the seperator
                    items = line.Split('=');
                    rmsval[i] = Convert.ToUInt32(items[1]);
                }


                // A file whose first channel is named "Va" is treated as the phase-voltage
                // version. A 4-channel file has no name in slot 0, so it is treated as
                // line-to-line.
                rms.Version = (names[0] == "Va") ? Settings.REL_1_9_VERSION : Settings.VERSION_L_L_VOLTAGE;
                // The same number goes into both the phase and line-to-line fields, so either
                // display mode shows the file's value.
                rms.Va = (ushort)(rms.Vab = (ushort)rmsval[0]);
                rms.Vb = (ushort)(rms.Vbc = (ushort)rmsval[1]);
                rms.Vc = (ushort)(rms.Vca = (ushort)rmsval[2]);
                rms.Ia = rmsval[3];
                rms.Ib = rmsval[4];
                rms.Ic = rmsval[5];
                // Slot 6 holds Ig in a ground-return file (see SaveWaveforms).
                if (curr == "Neutral") rms.In = rmsval[6]; else rms.Ig = rmsval[6];
            }

            while (line != "--- file type: DAT ASCII ---" && !file.EndOfStream)
                line = file.ReadLine();

            // Each row reads "n,,v1,...": values start at field 2, three voltages come first only
            // in a 7-channel file, then Ia, Ib, Ic and In. Row 200 goes to group 3, slot 11.
            for (int i = 0; i < samplesNum; i++)
            {
                line = file.ReadLine();
                items = line.Split(',');

                int groupIndex = Convert.ToUInt16(i / 63);
                int slot = Convert.ToUInt16(i % 63);
                int field = 2;
                if (chanNum == 7)
                {
                    samples[set, groupIndex].Va[slot] = Convert.ToInt16(items[field++]);
                    samples[set, groupIndex].Vb[slot] = Convert.ToInt16(items[field++]);
                    samples[set, groupIndex].Vc[slot] = Convert.ToInt16(items[field++]);
                }
                samples[set, groupIndex].Ia[slot] = Convert.ToInt16(items[field++]);
                samples[set, groupIndex].Ib[slot] = Convert.ToInt16(items[field++]);
                samples[set, groupIndex].Ic[slot] = Convert.ToInt16(items[field++]);
                samples[set, groupIndex].In[slot] = Convert.ToInt16(items[field++]);
            }

            // The first time stamp goes to group 0 (capture start, used by the cursor clock) and
            // the trigger time to group 1 (printed at division 1 when several sets are drawn).
            samples[set, 0].Time = DisplayConv.ParseTime(firstTime);
            samples[set, 1].Time = DisplayConv.ParseTime(trigTime);
            InitConvDescriptors(desc[set], names, phase, units, scalings, skew, spans, factors, freq, samplesNum, chanNum, curr);
        }

        /// <summary>
        /// Writes the CFG header that ParseWaveforms reads back line by line: station line, channel
        /// count, one line per channel, frequency, rate, two time stamps, data type, a fixed "1",
        /// time-zone offsets and a final fixed line.
        /// </summary>
        public static void SaveHeaderFile(StreamWriter file, ConvDesc conv, DateTime fp, DateTime td, bool vdm, byte freq, string brkName)
        {
            string line;
            // Station line: breaker name, unit name from the application-wide unit type, then a
            // fixed third field; the parser skips this line.
            line = brkName + "," + Settings.GetUnitName(FormMain.UnitType) + ",2013";
            file.WriteLine(line);

            line = vdm ? "7,7A,0D" : "4,4A,0D";
            file.WriteLine(line);

            int cnt = 1;
            // Starts at channel 0 for voltages and at 3 otherwise. At the neutral slot, only the
            // exact text "Ground Return" skips to channel 7, so the file still lists 7 or 4
            // channels.
            for (int i = vdm ? OFFSET_VOLTAGES : OFFSET_CURRENTS; i < 7; i++)//starts at 0 for voltages, otherwise starts at 3
            {
                if (i == OFFSET_NEUTRAL && conv.Current == "Ground Return")
                    i++;

                // Field layout: number, name, phase, empty, units, A, B, skew, -span, +span,
                // primary, secondary and PS; ParseWaveforms reads fields 1, 2, 4, 5, 7, 9, 10 and
                // 11.
                line = String.Format(CultureInfo.InvariantCulture, "{0},{1},{2},,{3},{4},{5},{6},{7},{8},{9},{10},{11}", (cnt++), conv.Channels[i].Name, conv.Channels[i].Phase, conv.Channels[i].Units,
                    conv.Channels[i].A, conv.Channels[i].B, conv.Channels[i].Skew,
                    -conv.Channels[i].Span, conv.Channels[i].Span,
                    conv.Channels[i].Prim, conv.Channels[i].Scnd, conv.Channels[i].PS);

                file.WriteLine(line);
            }

            line = freq.ToString();
            file.WriteLine(line);

            line = "1";
            file.WriteLine(line);

            // Sample rate is 63 samples per cycle times the frequency (60 Hz gives 3780), with 315
            // samples in total.
            line = String.Format("{0},{1}", freq * 63, 315);
            file.WriteLine(line);

            // Day/month/year, then time with microseconds taken from the fractional seconds:
            // 12.345678 s writes 345678 (subject to floating-point rounding).
            line = String.Format("{0:D2}/{1:D2}/{2:D4},{3:D2}:{4:D2}:{5:D2}.{6:D6}",
                fp.Day, fp.Month, fp.Year, fp.Hour, fp.Minute, fp.Second, (uint)((fp.TimeOfDay.TotalSeconds - Math.Truncate(fp.TimeOfDay.TotalSeconds)) * 1000000));
            file.WriteLine(line);

            line = String.Format("{0:D2}/{1:D2}/{2:D4},{3:D2}:{4:D2}:{5:D2}.{6:D6}",
                td.Day, td.Month, td.Year, td.Hour, td.Minute, td.Second, (uint)((td.TimeOfDay.TotalSeconds - Math.Truncate(td.TimeOfDay.TotalSeconds)) * 1000000));
            file.WriteLine(line);

            line = "ASCII";
            file.WriteLine(line);

            line = "1";
            file.WriteLine(line);
            TimeSpan diff = (DateTime.Now - DateTime.UtcNow);
            // Writes the local offset from UTC twice. A zero part prints 0 for hours and nothing
            // for minutes, so +2:00 writes "+2h" and -5:30 writes "-5h-30".
            line = String.Format("{0:+#;-#;0}h{1:+#;-#;''},{2:+#;-#;0}h{3:+#;-#;''}", diff.Hours, diff.Minutes, diff.Hours, diff.Minutes);
            file.WriteLine(line);

            line = "7,3";
            file.WriteLine(line);
        }

        /// <summary>
        /// Writes 315 rows numbered from 1 with an empty second field, matching what ParseWaveforms
        /// skips; 4-channel rows leave out the voltages, and the In array is always last.
        /// </summary>
        public static void SaveSamples(SampleGroup[,] samples, StreamWriter file, int index, bool vdm)
        {
            int sampleNum = 1;
            for (int j = 0; j < 5; j++)
            {
                for (int i = 0; i < 63; i++)
                {
                    string line;
                    if (vdm)
                    {
                        line = String.Format(
                            "{0},,{1},{2},{3},{4},{5},{6},{7}",
                            sampleNum++,
                            samples[index, j].Va[i],
                            samples[index, j].Vb[i],
                            samples[index, j].Vc[i],
                            samples[index, j].Ia[i],
                            samples[index, j].Ib[i],
                            samples[index, j].Ic[i],
                            samples[index, j].In[i]);
                    }
                    else
                    {
                        line = String.Format(
                            "{0},,{1},{2},{3},{4}",
                            sampleNum++,
                            samples[index, j].Ia[i],
                            samples[index, j].Ib[i],
                            samples[index, j].Ic[i],
                            samples[index, j].In[i]);
                    }

                    file.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// Writes a complete capture file into st and returns the stream's text from position 0.
        /// For any other source nothing is written and only the existing content is returned. The
        /// reader below disposes st, so the caller cannot use the stream afterwards.
        /// </summary>
        public string SaveWaveforms(Stream st, bool vdm, ushort ct, byte freq, bool gf, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            int set = PRESENT_SET;
            // Writes the waveforms

            if (WaveformsSource == DATA_SOURCE.DATA_TRIP_UNIT || WaveformsSource == DATA_SOURCE.DATA_FILE)
            {
                // The capture's descriptor (set at capture or read from the file) tells its
                // channels, current type, CT and frequency; the live settings may differ.
                vdm = _convDesc[set].NumChan == 7;
                gf = _convDesc[set].Current != "Neutral";
                ct = (ushort)_convDesc[set].Channels[OFFSET_CURRENTS].Prim;
                freq = (byte)_convDesc[set].Frequency;
                // As when printing, an opened file keeps its own breaker, serials and revisions.
                if (WaveformsSource == DATA_SOURCE.DATA_FILE)
                    (brkName, snTU, snLD, revTU, revLD) = (_brkName, _serialNumberTU, _serialNumberLD, _frmRevTU, _frmRevLD);

                // AutoFlush sends every line to st before the stream is rewound; the writer is not
                // disposed, which would close st early.
                var file = new StreamWriter(st) { AutoFlush = true };

                // The capture start time is written as both the first and the trigger time stamp.
                DateTime start = TimeDate.ToDateTime(_samples[set, 0].Time);
                file.WriteLine("--- file type: CFG ---");
                SaveHeaderFile(file, _convDesc[0], start, start, vdm, freq, brkName);

                file.WriteLine("");
                file.WriteLine("--- file type: INF ---");
                file.WriteLine("[Public Record_Information]");

                // A UnitType with no entry in TRIP_UNITS writes an empty name, which ParseExtras
                // maps back to COM. Otherwise ParseExtras maps P2 back to P1.
                string line = SOURCE_TU + Ranges.TRIP_UNITS.FirstOrDefault(u => u.P1 == UnitType)?.P2 +
                              ", InfoProACv"+ Assembly.GetEntryAssembly().GetName().Version?.ToString() + "-LDv" + revLD + "-TUv" + revTU;
                // The entry assembly's version goes into the source line; a null version adds
                // nothing. ParseExtras later reads only the LDv and TUv tokens from this line.
                file.WriteLine(line);

                line = "Record_Information=Waveforms";
                file.WriteLine(line);
                file.WriteLine("");

                file.WriteLine("[TalteTix unit]");
                line = "Breaker=" + brkName;
                file.WriteLine(line);

                line = "SerialNumberLD=" + snLD;
                file.WriteLine(line);

                line = "SerialNumberTU=" + snTU;
                file.WriteLine(line);

                // The save time is local time and is not read back by the parser.
                DateTime trig = DateTime.Now;
                line = String.Format("SaveTime={0:D2}/{1:D2}/{2:D4},{3:D2}:{4:D2}:{5:D2}",
                    trig.Day, trig.Month, trig.Year, trig.Hour, trig.Minute, trig.Second);
                file.WriteLine(line);
                file.WriteLine("");

                file.WriteLine("[TalteTix RMS]");
                line = "CT=" + ct.ToString();
                file.WriteLine(line);

                // This text is what ParseWaveforms stores as the descriptor's Current; a saved
                // "Ground Return" later makes gf true again, because gf is any value other than
                // "Neutral".
                line = "Current=" + (gf ? "Ground Return" : "Neutral");
                file.WriteLine(line);

                // Same version test as the display, so the file holds whichever voltages the
                // labels show.
                var Phase_L_L = (_waveform_rms.Version >= Settings.VERSION_L_L_VOLTAGE);

                // Eight values in channel order, so slot 6 is In and slot 7 is Ig for the skip in
                // the loop below.
                uint[] rmsValues = { Phase_L_L?_waveform_rms.Vab:_waveform_rms.Va, Phase_L_L ? _waveform_rms.Vbc : _waveform_rms.Vb, Phase_L_L ? _waveform_rms.Vca : _waveform_rms.Vc, _waveform_rms.Ia, _waveform_rms.Ib, _waveform_rms.Ic, _waveform_rms.In, _waveform_rms.Ig };
                for (int i = vdm ? OFFSET_VOLTAGES : OFFSET_CURRENTS; i < 7; i++)
                {
                    // Follows the header's skip, so the RMS lines match the channel list: a ground
                    // file writes "Ig=value" in the seventh position.
                    if (i == OFFSET_NEUTRAL & gf) i++;
                    line = string.Format("{0}={1}", _convDesc[0].Channels[i].Name, rmsValues[i]);

                    file.WriteLine(line);
                }
                file.WriteLine("");

                file.WriteLine("--- file type: DAT ASCII ---");
                Waveforms.SaveSamples(_samples, file, set, vdm);
            }

            // Rewinding needs a seekable, readable stream; the returned text is the whole stream.
            st.Position = 0;
            using (var reader = new StreamReader(st))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Lays out one report page: logo and heading, identity lines, then three equal bands for
        /// voltages, phase currents and neutral or ground. Each band shows the on-screen label text
        /// beside a plot drawn by DrawWaveforms into the printer Graphics.
        /// </summary>
        public void PrintWaveformsPage(PrintPageEventArgs e, ushort page, bool volts, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            Font font = new Font("Arial", 8, FontStyle.Regular);
            Pen penLine = new Pen(Color.Black, 1);
            SolidBrush sb = new SolidBrush(Color.Black);

            Graphics g = e.Graphics;
            // As on screen, the capture's channels tell whether it holds voltages; the live status
            // may differ, e.g. for a capture opened from a file.
            volts = _convDesc[PRESENT_SET].NumChan == 7;

            float LeftMargin = e.MarginBounds.X;
            float TopMargin = e.MarginBounds.Y;
            float line = font.GetHeight(g) * 1.25f;

            const int jump = 40;
            // Draws the heading and moves both margins past it through the refs.
            Printer.PrintLogo(e, "Waveforms Report", ref LeftMargin, ref TopMargin);

            string text = "";
            text = String.Format("Breaker Name: {0}", WaveformsSource != DATA_SOURCE.DATA_FILE ? brkName : _brkName);
            g.DrawString(text, font, Brushes.Black, LeftMargin, TopMargin);

            DateTime time = TimeDate.ToDateTime(_samples[PRESENT_SET, 0].Time);

            text = String.Format("Waveforms captured on: {0}", time.ToString("MMM dd, yyyy"));
            SizeF mesure = g.MeasureString(text, font);
            // With no logo the date is right-aligned at the right margin (divide by 1). With a
            // logo it is centred on the page, leaving the right-hand space for the image.
            int half = (string)Properties.Settings.Default["LogoFile"] == "" ? 1 : 2; //if no logo use whole width, otherwise half
            g.DrawString(text, font, Brushes.Black, e.MarginBounds.X + e.MarginBounds.Width / half - mesure.Width / half, TopMargin);
            // The user's logo, kept in the folder Load Logo copies it into, is scaled to fit the line
            // right of the centred date and set against the right margin; disposing frees the file.
            if (half == 2)
                using (Image logo = Image.FromFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CommonStrings.MANUFACTURER, "InfoPro", (string)Properties.Settings.Default["LogoFile"])))
                {
                    // The logo is scaled to fit both half the space beside the date and one line
                    // height: 250 pixels of space, a 500×100 logo and a 15-pixel line give
                    // min(0.5, 0.15), so it is drawn 75×15.
                    float scale = Math.Min((e.MarginBounds.Width - mesure.Width) / 2 / logo.Width, line / logo.Height);
                    g.DrawImage(logo, e.MarginBounds.Right - logo.Width * scale, TopMargin, logo.Width * scale, logo.Height * scale);
                }

            const string SM = "TU SN: {0}, LD SN: {1}, TU Rev: {2}, LD Rev: {3}";

            text = WaveformsSource != DATA_SOURCE.DATA_FILE ?
                    String.Format(SM, snTU, snLD, revTU, revLD) :
                    String.Format(SM, _serialNumberTU, _serialNumberLD, _frmRevTU, _frmRevLD);
            // TopMargin is advanced before the call reads it, so this text sits one line below the
            // previous one.
            g.DrawString(text, font, Brushes.Black, LeftMargin, TopMargin += line);
            
            TopMargin += line * 2;
            
            // The widest expected label sets the width of the label column left of each plot; len
            // is the caption width, used to place the values.
            string appendix = "Phase A-B:  20000A";
            mesure = g.MeasureString(appendix, font);
            appendix = "Phase A-B:";
            SizeF len = g.MeasureString(appendix, font);
            
            int width = (e.MarginBounds.Width);
            // The space left below the heading, less one line for the footer, is split into three
            // equal bands.
            int height = (int)(((e.MarginBounds.Height - (TopMargin - e.MarginBounds.Y))-line)/3);
            
            Rectangle rctItem = new Rectangle(e.MarginBounds.X, (int)TopMargin, width, height - 4);
            Rectangle rctGraph = rctItem;
            
            rctGraph.X += (int)mesure.Width;
            rctGraph.Width -= (int)(mesure.Width + 2);
            rctGraph.Height -= 2;
            // The plot rectangle is inset by 1 pixel inside the band's right part so its frame
            // does not cover the band's border.
            rctGraph.Offset(1, 1);
            
            g.DrawRectangle(penLine, rctItem);
            g.DrawString(grpWaveVoltages.Text, font, Brushes.Black, rctItem.X + 10, rctItem.Y); 
            g.DrawRectangle(penLine, rctGraph);
            
            // The three caption-value rows sit at one third, one half and two thirds of the band
            // height less 40 pixels.
            Printer.PrintColorLine(e, font, sb, lblWaveVa.ForeColor, lblWaveVa.Text, rctItem.X +10, lblDWaveVa.Text, rctItem.X + 10 + len.Width , rctItem.Y + (rctItem.Height - jump) / 3);
            Printer.PrintColorLine(e, font, sb, lblWaveVb.ForeColor, lblWaveVb.Text, rctItem.X +10, lblDWaveVb.Text, rctItem.X + 10 + len.Width , rctItem.Y + (rctItem.Height - jump) / 2);
            Printer.PrintColorLine(e, font, sb, lblWaveVc.ForeColor, lblWaveVc.Text, rctItem.X +10, lblDWaveVc.Text, rctItem.X + 10 + len.Width , rctItem.Y + (rctItem.Height - jump)*2 / 3);
            
            if (volts)
            {
                DrawWaveforms(_samples, _convDesc, PRESENT_SET, OFFSET_VOLTAGES, NUMBER_VOLTAGES, rctGraph, e.Graphics, chkBxAutoV.Checked, lblDWaveVa.Text != "n/a" && lblDWaveVb.Text != "n/a" && lblDWaveVc.Text != "n/a");
            }

            rctItem.Y += height;
            rctGraph.Y += height;
            g.DrawRectangle(penLine, rctItem);
            g.DrawString(grpWavePhaseCurrents.Text, font, Brushes.Black, rctItem.X + 10, rctItem.Y); 
            g.DrawRectangle(penLine, rctGraph);

            Printer.PrintColorLine(e, font, sb, lblWaveIa.ForeColor, lblWaveIa.Text, rctItem.X +10, lblDWaveIa.Text, rctItem.X + 10 + len.Width , rctItem.Y + (rctItem.Height - jump) / 3);
            Printer.PrintColorLine(e, font, sb, lblWaveIb.ForeColor, lblWaveIb.Text, rctItem.X +10, lblDWaveIb.Text, rctItem.X + 10 + len.Width , rctItem.Y + (rctItem.Height - jump) / 2);
            Printer.PrintColorLine(e, font, sb, lblWaveIc.ForeColor, lblWaveIc.Text, rctItem.X +10, lblDWaveIc.Text, rctItem.X + 10 + len.Width , rctItem.Y + (rctItem.Height - jump)*2 / 3);

            // Currents are always plotted; their autoscale follows the on-screen check box.
            DrawWaveforms(_samples, _convDesc, PRESENT_SET, OFFSET_CURRENTS, NUMBER_CURRENTS, rctGraph, e.Graphics, chkBxAutoI.Checked);
            
            rctItem.Y += height;
            rctGraph.Y += height;
            g.DrawRectangle(penLine, rctItem);
            g.DrawString(grpWaveNeutralCurrent.Text, font, Brushes.Black, rctItem.X + 10, rctItem.Y); 
            g.DrawRectangle(penLine, rctGraph);
            
            // The neutral band prints only the value, in the caption's colour, with an empty
            // caption text.
            Printer.PrintColorLine(e, font, sb, lblWaveIn.ForeColor, "", rctItem.X +10, lblDWaveIn.Text, rctItem.X + 10 + len.Width , rctItem.Y + (rctItem.Height - jump)/2);
            
            if (_convDesc[PRESENT_SET].Current == "Neutral")
                DrawWaveforms(_samples, _convDesc, PRESENT_SET, OFFSET_NEUTRAL, NUMBER_NEUTRALS, rctGraph, e.Graphics, chkBxAutoN.Checked);
            else
                DrawWaveforms(_samples, _convDesc, PRESENT_SET, OFFSET_GROUND, NUMBER_GROUNDS, rctGraph, e.Graphics, chkBxAutoN.Checked);
            

            // Footer for page number page out of 1; drawing resources are disposed after it.
            Printer.PrintFooter(e, font, page, 1);
            font.Dispose();
            penLine.Dispose();
            sb.Dispose();
        }

        /// <summary>
        /// Applies colours 0–6 to each channel's caption, RMS and cursor labels.
        /// DisplayReadingsWaveformsValues later recolours only the neutral caption and RMS label,
        /// to index 7 for ground.
        /// </summary>
        public void SetColors()
        {
            lblDWaveVa.ForeColor = lblDCursorVa.ForeColor = lblWaveVa.ForeColor = DisplayConv.COLORS[0];
            lblDWaveVb.ForeColor = lblDCursorVb.ForeColor = lblWaveVb.ForeColor = DisplayConv.COLORS[1];
            lblDWaveVc.ForeColor = lblDCursorVc.ForeColor = lblWaveVc.ForeColor = DisplayConv.COLORS[2];
            lblDWaveIa.ForeColor = lblDCursorIa.ForeColor = lblWaveIa.ForeColor = DisplayConv.COLORS[3];
            lblDWaveIb.ForeColor = lblDCursorIb.ForeColor = lblWaveIb.ForeColor = DisplayConv.COLORS[4];
            lblDWaveIc.ForeColor = lblDCursorIc.ForeColor = lblWaveIc.ForeColor = DisplayConv.COLORS[5];
            lblDWaveIn.ForeColor = lblDCursorIn.ForeColor = lblWaveIn.ForeColor = DisplayConv.COLORS[6];
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Plots voltages only for a 7-channel capture; otherwise the panel is blanked and its
        /// cursor hidden.
        /// </summary>
        private void pnlVoltages_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rctPlot = new Rectangle(new Point(0, 0), pnlVoltages.Size);

            if (_convDesc[PRESENT_SET].NumChan == 7)
                DrawWaveforms(_samples, _convDesc, PRESENT_SET, OFFSET_VOLTAGES, NUMBER_VOLTAGES, rctPlot, e.Graphics, this.chkBxAutoV.Checked,
                    lblDWaveVa.Text != "n/a" && lblDWaveVb.Text != "n/a" && lblDWaveVc.Text != "n/a");
            else
            {
                Waveforms.ShowDisabledPanel(e.Graphics, rctPlot, grpWaveVoltages.BackColor);
                cursorVolts.Visible = false;
            }
        }

        /// <summary>
        /// A descriptor with zero channels blanks the panel and hides its cursor instead of
        /// plotting.
        /// </summary>
        private void pnlCurrents_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rctPlot = new Rectangle(new Point(0, 0), pnlPhaseCurrents.Size);

            if (_convDesc[PRESENT_SET].NumChan > 0)
                DrawWaveforms(_samples, _convDesc, PRESENT_SET, OFFSET_CURRENTS, NUMBER_CURRENTS, rctPlot, e.Graphics, this.chkBxAutoI.Checked);
            else
            {
                Waveforms.ShowDisabledPanel(e.Graphics, rctPlot, grpWavePhaseCurrents.BackColor);
                cursorPhaseCurrents.Visible = false;
            }
        }

        /// <summary>
        /// The same current-type test as the labels decides between the neutral row and the ground
        /// row.
        /// </summary>
        private void pnlNeutralCurrent_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rctPlot = new Rectangle(new Point(0, 0), pnlNeutralCurrent.Size);

            if (_convDesc[PRESENT_SET].NumChan > 0)
            {
                if (_convDesc[PRESENT_SET].Current == "Neutral")
                    DrawWaveforms(_samples, _convDesc, PRESENT_SET, OFFSET_NEUTRAL, NUMBER_NEUTRALS, rctPlot, e.Graphics, this.chkBxAutoN.Checked);
                else
                    DrawWaveforms(_samples, _convDesc, PRESENT_SET, OFFSET_GROUND, NUMBER_GROUNDS, rctPlot, e.Graphics, this.chkBxAutoN.Checked);
            }
            else
            {
                Waveforms.ShowDisabledPanel(e.Graphics, rctPlot, grpWaveNeutralCurrent.BackColor);
                cursorNeutralCurrent.Visible = false;
            }
        }

        /// <summary>
        /// Asks the owner for a new sample capture; this button is enabled only when UpdateStatus
        /// sees communications up and the trip unit as the source.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (Command != null)
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SMP_REQ, null, null));
        }

        /// <summary>
        /// Autoscale state is read only during painting, so a repaint is enough to apply it.
        /// </summary>
        private void chkBxAutoV_Changed(object sender, EventArgs e)
        {
            pnlVoltages.Invalidate();
        }

        private void chkBxAutoI_Changed(object sender, EventArgs e)
        {
            pnlPhaseCurrents.Invalidate();
        }

        private void chkBxAutoN_Changed(object sender, EventArgs e)
        {
            pnlNeutralCurrent.Invalidate();
        }

        /// <summary>
        /// Runs at Load, when panel sizes and positions are final, so the cursor range matches the
        /// plot.
        /// </summary>
        private void Waveforms_Load(object sender, EventArgs e)
        {
            ConfigureCursor();
        }

        /// <summary>
        /// Limits the cursor to the plot width minus one sample width. An 815-pixel panel gives 755
        /// and offset 2, so Maximum 753 maps to position 314.17 (last index 314); 755 would map to
        /// 315 and index past the arrays.
        /// </summary>
        private void ConfigureCursor()
        {
            int offset = (pnlVoltages.Width - 60) / 315;
            dataCursor.Maximum = pnlVoltages.Width - 60 - offset;
            dataCursor.Minimum = 0;
            dataCursor.Value = 0;
            // The cursor track starts at the plot's left edge in this control's coordinates: the
            // panel position is in group coordinates and goes through screen coordinates, plus the
            // 60-pixel margin.
            dataCursor.Position(this, this.PointToClient(grpWaveVoltages.PointToScreen(pnlVoltages.Location)).X + 60, pnlVoltages.Width - 60);

            // Cursor lines stop 30 pixels short, the lower margin DrawWaveforms starts from.
            cursorVolts.Height = pnlVoltages.Height - 30;
            cursorPhaseCurrents.Height = pnlPhaseCurrents.Height - 30;
            cursorNeutralCurrent.Height = pnlNeutralCurrent.Height - 30;
        }

        /// <summary>
        /// Sends the error to subscribers with the caption text "Waveforms:" instead of showing it
        /// here.
        /// </summary>
        private void ShowError(object msg)
        {
            if (Command != null)
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_ERROR, msg, "Waveforms:"));
        }
        /// <summary>
        /// Exceptions from the cursor update are passed to ShowError so they do not escape the
        /// event handler.
        /// </summary>
        private void dataCursor_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                DisplayCursor();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }

        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpWaveTime;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label lblDWaveTime;
        private System.Windows.Forms.Label lblWaveTime;
        private System.Windows.Forms.Label lblDWaveDate;
        private System.Windows.Forms.Label lblWaveDate;
        private System.Windows.Forms.GroupBox grpWaveSrc;
        private System.Windows.Forms.Label lblDWaveSrc;
        private System.Windows.Forms.Label lblWaveSrc;
        private System.Windows.Forms.GroupBox grpWaveNeutralCurrent;
        private System.Windows.Forms.Label lblRMSn;
        private System.Windows.Forms.Label lblDWaveIn;
        private System.Windows.Forms.Label lblWaveIn;
        private System.Windows.Forms.Panel pnlNeutralCurrent;
        private System.Windows.Forms.GroupBox grpWavePhaseCurrents;
        private System.Windows.Forms.Label lblRMSi;
        private System.Windows.Forms.Label lblWaveIa;
        private System.Windows.Forms.Label lblDWaveIa;
        private System.Windows.Forms.Label lblWaveIb;
        private System.Windows.Forms.Label lblDWaveIb;
        private System.Windows.Forms.Label lblWaveIc;
        private System.Windows.Forms.Label lblDWaveIc;
        private System.Windows.Forms.Panel pnlPhaseCurrents;
        private System.Windows.Forms.GroupBox grpWaveVoltages;
        private System.Windows.Forms.Label lblRMSv;
        private System.Windows.Forms.Label lblDWaveVc;
        private System.Windows.Forms.Label lblWaveVc;
        private System.Windows.Forms.Label lblDWaveVb;
        private System.Windows.Forms.Label lblWaveVb;
        private System.Windows.Forms.Label lblDWaveVa;
        private System.Windows.Forms.Label lblWaveVa;
        private System.Windows.Forms.Panel pnlVoltages;
        private System.Windows.Forms.CheckBox chkBxAutoV;
        private System.Windows.Forms.CheckBox chkBxAutoI;
        private System.Windows.Forms.CheckBox chkBxAutoN;
        /// <summary>
        /// One-pixel blue picture boxes placed by DisplayCursor as the vertical cursor line on each
        /// plot.
        /// </summary>
        private System.Windows.Forms.PictureBox cursorVolts;
        private System.Windows.Forms.PictureBox cursorNeutralCurrent;
        private System.Windows.Forms.PictureBox cursorPhaseCurrents;
        /// <summary>
        /// The cursor's Value is a pixel offset into the plot; DisplayCursor turns it into a sample
        /// position.
        /// </summary>
        private DataCursor dataCursor;
        private System.Windows.Forms.Label lblCursorN;
        private System.Windows.Forms.Label lblCursorI;
        private System.Windows.Forms.Label lblCursorV;
        private System.Windows.Forms.Label lblDCursorIn;
        private System.Windows.Forms.Label lblDCursorIa;
        private System.Windows.Forms.Label lblDCursorIb;
        private System.Windows.Forms.Label lblDCursorIc;
        private System.Windows.Forms.Label lblDCursorVc;
        private System.Windows.Forms.Label lblDCursorVb;
        private System.Windows.Forms.Label lblDCursorVa;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; fonts, pens and brushes made while
            // drawing are disposed where they are created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three group boxes stacked at fixed positions, each with an 815×166 plot
        /// panel at x 187 holding its cursor line and labels at x 9, 80 and 130; a right-hand group
        /// with the autoscale boxes, Refresh and date/time; and the cursor bar below. The range set
        /// here for dataCursor is replaced by ConfigureCursor at Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpWaveTime = new System.Windows.Forms.GroupBox();
            this.chkBxAutoV = new System.Windows.Forms.CheckBox();
            this.chkBxAutoI = new System.Windows.Forms.CheckBox();
            this.chkBxAutoN = new System.Windows.Forms.CheckBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblDWaveTime = new System.Windows.Forms.Label();
            this.lblWaveTime = new System.Windows.Forms.Label();
            this.lblDWaveDate = new System.Windows.Forms.Label();
            this.lblWaveDate = new System.Windows.Forms.Label();
            this.grpWaveSrc = new System.Windows.Forms.GroupBox();
            this.lblDWaveSrc = new System.Windows.Forms.Label();
            this.lblWaveSrc = new System.Windows.Forms.Label();
            this.grpWaveNeutralCurrent = new System.Windows.Forms.GroupBox();
            this.lblRMSn = new System.Windows.Forms.Label();
            this.lblDWaveIn = new System.Windows.Forms.Label();
            this.lblWaveIn = new System.Windows.Forms.Label();
            this.pnlNeutralCurrent = new System.Windows.Forms.Panel();
            this.grpWavePhaseCurrents = new System.Windows.Forms.GroupBox();
            this.lblRMSi = new System.Windows.Forms.Label();
            this.lblWaveIa = new System.Windows.Forms.Label();
            this.lblDWaveIa = new System.Windows.Forms.Label();
            this.lblWaveIb = new System.Windows.Forms.Label();
            this.lblDWaveIb = new System.Windows.Forms.Label();
            this.lblWaveIc = new System.Windows.Forms.Label();
            this.lblDWaveIc = new System.Windows.Forms.Label();
            this.pnlPhaseCurrents = new System.Windows.Forms.Panel();
            this.grpWaveVoltages = new System.Windows.Forms.GroupBox();
            this.lblRMSv = new System.Windows.Forms.Label();
            this.lblDWaveVc = new System.Windows.Forms.Label();
            this.lblWaveVc = new System.Windows.Forms.Label();
            this.lblDWaveVb = new System.Windows.Forms.Label();
            this.lblWaveVb = new System.Windows.Forms.Label();
            this.lblDWaveVa = new System.Windows.Forms.Label();
            this.lblWaveVa = new System.Windows.Forms.Label();
            this.pnlVoltages = new System.Windows.Forms.Panel();
            this.cursorVolts = new System.Windows.Forms.PictureBox();
            this.cursorPhaseCurrents = new System.Windows.Forms.PictureBox();
            this.cursorNeutralCurrent = new System.Windows.Forms.PictureBox();
            this.dataCursor = new DataCursor();
            this.lblCursorV = new System.Windows.Forms.Label();
            this.lblCursorI = new System.Windows.Forms.Label();
            this.lblCursorN = new System.Windows.Forms.Label();
            this.lblDCursorVa = new System.Windows.Forms.Label();
            this.lblDCursorVc = new System.Windows.Forms.Label();
            this.lblDCursorVb = new System.Windows.Forms.Label();
            this.lblDCursorIa = new System.Windows.Forms.Label();
            this.lblDCursorIb = new System.Windows.Forms.Label();
            this.lblDCursorIc = new System.Windows.Forms.Label();
            this.lblDCursorIn = new System.Windows.Forms.Label();
            this.grpWaveTime.SuspendLayout();
            this.grpWaveSrc.SuspendLayout();
            this.grpWaveNeutralCurrent.SuspendLayout();
            this.pnlNeutralCurrent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cursorNeutralCurrent)).BeginInit();
            this.grpWavePhaseCurrents.SuspendLayout();
            this.pnlPhaseCurrents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cursorPhaseCurrents)).BeginInit();
            this.grpWaveVoltages.SuspendLayout();
            this.pnlVoltages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cursorVolts)).BeginInit();
            this.SuspendLayout();
            // 
            // grpWaveTime
            // 
            this.grpWaveTime.BackColor = System.Drawing.Color.AliceBlue;
            this.grpWaveTime.Controls.Add(this.chkBxAutoV);
            this.grpWaveTime.Controls.Add(this.chkBxAutoI);
            this.grpWaveTime.Controls.Add(this.chkBxAutoN);
            this.grpWaveTime.Controls.Add(this.btnRefresh);
            this.grpWaveTime.Controls.Add(this.lblDWaveTime);
            this.grpWaveTime.Controls.Add(this.lblWaveTime);
            this.grpWaveTime.Controls.Add(this.lblDWaveDate);
            this.grpWaveTime.Controls.Add(this.lblWaveDate);
            this.grpWaveTime.Location = new System.Drawing.Point(1020, 39);
            this.grpWaveTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveTime.Name = "grpWaveTime";
            this.grpWaveTime.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveTime.Size = new System.Drawing.Size(141, 554);
            this.grpWaveTime.TabIndex = 36;
            this.grpWaveTime.TabStop = false;
            // 
            // chkBxAutoV
            // 
            this.chkBxAutoV.AutoSize = true;
            this.chkBxAutoV.BackColor = System.Drawing.Color.Transparent;
            this.chkBxAutoV.Location = new System.Drawing.Point(14, 75);
            this.chkBxAutoV.Margin = new System.Windows.Forms.Padding(4);
            this.chkBxAutoV.Name = "chkBxAutoV";
            this.chkBxAutoV.Size = new System.Drawing.Size(15, 14);
            this.chkBxAutoV.TabIndex = 28;
            this.chkBxAutoV.Text = "Autoscaling";
            this.chkBxAutoV.UseVisualStyleBackColor = false;
            this.chkBxAutoV.CheckedChanged += new System.EventHandler(this.chkBxAutoV_Changed);
            // 
            // chkBxAutoI
            // 
            this.chkBxAutoI.AutoSize = true;
            this.chkBxAutoI.BackColor = System.Drawing.Color.Transparent;
            this.chkBxAutoI.Location = new System.Drawing.Point(14, 256);
            this.chkBxAutoI.Margin = new System.Windows.Forms.Padding(4);
            this.chkBxAutoI.Name = "chkBxAutoI";
            this.chkBxAutoI.Size = new System.Drawing.Size(15, 14);
            this.chkBxAutoI.TabIndex = 28;
            this.chkBxAutoI.Text = "Autoscaling";
            this.chkBxAutoI.UseVisualStyleBackColor = false;
            this.chkBxAutoI.CheckedChanged += new System.EventHandler(this.chkBxAutoI_Changed);
            // 
            // chkBxAutoN
            // 
            this.chkBxAutoN.AutoSize = true;
            this.chkBxAutoN.BackColor = System.Drawing.Color.Transparent;
            this.chkBxAutoN.Location = new System.Drawing.Point(14, 438);
            this.chkBxAutoN.Margin = new System.Windows.Forms.Padding(4);
            this.chkBxAutoN.Name = "chkBxAutoN";
            this.chkBxAutoN.Size = new System.Drawing.Size(15, 14);
            this.chkBxAutoN.TabIndex = 28;
            this.chkBxAutoN.Text = "Autoscaling";
            this.chkBxAutoN.UseVisualStyleBackColor = false;
            this.chkBxAutoN.CheckedChanged += new System.EventHandler(this.chkBxAutoN_Changed);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(34, 525);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblDWaveTime
            // 
            this.lblDWaveTime.AutoSize = true;
            this.lblDWaveTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveTime.Location = new System.Drawing.Point(50, 500);
            this.lblDWaveTime.Name = "lblDWaveTime";
            this.lblDWaveTime.Size = new System.Drawing.Size(16, 13);
            this.lblDWaveTime.TabIndex = 9;
            this.lblDWaveTime.Text = "---";
            // 
            // lblWaveTime
            // 
            this.lblWaveTime.AutoSize = true;
            this.lblWaveTime.Location = new System.Drawing.Point(14, 500);
            this.lblWaveTime.Name = "lblWaveTime";
            this.lblWaveTime.Size = new System.Drawing.Size(33, 13);
            this.lblWaveTime.TabIndex = 8;
            this.lblWaveTime.Text = "Time:";
            // 
            // lblDWaveDate
            // 
            this.lblDWaveDate.AutoSize = true;
            this.lblDWaveDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveDate.Location = new System.Drawing.Point(50, 480);
            this.lblDWaveDate.Name = "lblDWaveDate";
            this.lblDWaveDate.Size = new System.Drawing.Size(16, 13);
            this.lblDWaveDate.TabIndex = 7;
            this.lblDWaveDate.Text = "---";
            // 
            // lblWaveDate
            // 
            this.lblWaveDate.AutoSize = true;
            this.lblWaveDate.Location = new System.Drawing.Point(14, 480);
            this.lblWaveDate.Name = "lblWaveDate";
            this.lblWaveDate.Size = new System.Drawing.Size(33, 13);
            this.lblWaveDate.TabIndex = 3;
            this.lblWaveDate.Text = "Date:";
            // 
            // grpWaveSrc
            // 
            this.grpWaveSrc.BackColor = System.Drawing.Color.AliceBlue;
            this.grpWaveSrc.Controls.Add(this.lblDWaveSrc);
            this.grpWaveSrc.Controls.Add(this.lblWaveSrc);
            this.grpWaveSrc.Location = new System.Drawing.Point(7, 2);
            this.grpWaveSrc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveSrc.Name = "grpWaveSrc";
            this.grpWaveSrc.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveSrc.Size = new System.Drawing.Size(1153, 34);
            this.grpWaveSrc.TabIndex = 35;
            this.grpWaveSrc.TabStop = false;
            // 
            // lblDWaveSrc
            // 
            this.lblDWaveSrc.AutoSize = true;
            this.lblDWaveSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveSrc.Location = new System.Drawing.Point(577, 12);
            this.lblDWaveSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveSrc.Name = "lblDWaveSrc";
            this.lblDWaveSrc.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveSrc.TabIndex = 11;
            this.lblDWaveSrc.Text = "----";
            // 
            // lblWaveSrc
            // 
            this.lblWaveSrc.AutoSize = true;
            this.lblWaveSrc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveSrc.Location = new System.Drawing.Point(475, 12);
            this.lblWaveSrc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveSrc.Name = "lblWaveSrc";
            this.lblWaveSrc.Size = new System.Drawing.Size(90, 13);
            this.lblWaveSrc.TabIndex = 10;
            this.lblWaveSrc.Text = "Waveforms From:";
            // 
            // grpWaveNeutralCurrent
            // 
            this.grpWaveNeutralCurrent.BackColor = System.Drawing.Color.AliceBlue;
            this.grpWaveNeutralCurrent.Controls.Add(this.lblDCursorIn);
            this.grpWaveNeutralCurrent.Controls.Add(this.lblCursorN);
            this.grpWaveNeutralCurrent.Controls.Add(this.lblRMSn);
            this.grpWaveNeutralCurrent.Controls.Add(this.lblDWaveIn);
            this.grpWaveNeutralCurrent.Controls.Add(this.lblWaveIn);
            this.grpWaveNeutralCurrent.Controls.Add(this.pnlNeutralCurrent);
            this.grpWaveNeutralCurrent.Location = new System.Drawing.Point(5, 401);
            this.grpWaveNeutralCurrent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveNeutralCurrent.Name = "grpWaveNeutralCurrent";
            this.grpWaveNeutralCurrent.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveNeutralCurrent.Size = new System.Drawing.Size(1008, 181);
            this.grpWaveNeutralCurrent.TabIndex = 34;
            this.grpWaveNeutralCurrent.TabStop = false;
            // 
            // lblRMSn
            // 
            this.lblRMSn.AutoSize = true;
            this.lblRMSn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRMSn.Location = new System.Drawing.Point(80, 55);
            this.lblRMSn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRMSn.Name = "lblRMSn";
            this.lblRMSn.Size = new System.Drawing.Size(31, 13);
            this.lblRMSn.TabIndex = 25;
            this.lblRMSn.Text = "RMS";
            // 
            // lblDWaveIn
            // 
            this.lblDWaveIn.AutoSize = true;
            this.lblDWaveIn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveIn.Location = new System.Drawing.Point(80, 90);
            this.lblDWaveIn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveIn.Name = "lblDWaveIn";
            this.lblDWaveIn.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveIn.TabIndex = 18;
            this.lblDWaveIn.Text = "----";
            // 
            // lblWaveIn
            // 
            this.lblWaveIn.AutoSize = true;
            this.lblWaveIn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveIn.Location = new System.Drawing.Point(9, 90);
            this.lblWaveIn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveIn.Name = "lblWaveIn";
            this.lblWaveIn.Size = new System.Drawing.Size(44, 13);
            this.lblWaveIn.TabIndex = 17;
            this.lblWaveIn.Text = "Neutral:";
            this.lblWaveIn.Visible = false;
            // 
            // pnlNeutralCurrent
            // 
            this.pnlNeutralCurrent.BackColor = System.Drawing.SystemColors.Window;
            this.pnlNeutralCurrent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNeutralCurrent.Controls.Add(this.cursorNeutralCurrent);
            this.pnlNeutralCurrent.Location = new System.Drawing.Point(187, 10);
            this.pnlNeutralCurrent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlNeutralCurrent.Name = "pnlNeutralCurrent";
            this.pnlNeutralCurrent.Size = new System.Drawing.Size(815, 166);
            this.pnlNeutralCurrent.TabIndex = 16;
            this.pnlNeutralCurrent.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlNeutralCurrent_Paint);
            // 
            // grpWavePhaseCurrents
            // 
            this.grpWavePhaseCurrents.BackColor = System.Drawing.Color.AliceBlue;
            this.grpWavePhaseCurrents.Controls.Add(this.lblDCursorIa);
            this.grpWavePhaseCurrents.Controls.Add(this.lblDCursorIb);
            this.grpWavePhaseCurrents.Controls.Add(this.lblDCursorIc);
            this.grpWavePhaseCurrents.Controls.Add(this.lblCursorI);
            this.grpWavePhaseCurrents.Controls.Add(this.lblRMSi);
            this.grpWavePhaseCurrents.Controls.Add(this.lblWaveIa);
            this.grpWavePhaseCurrents.Controls.Add(this.lblDWaveIa);
            this.grpWavePhaseCurrents.Controls.Add(this.lblWaveIb);
            this.grpWavePhaseCurrents.Controls.Add(this.lblDWaveIb);
            this.grpWavePhaseCurrents.Controls.Add(this.lblWaveIc);
            this.grpWavePhaseCurrents.Controls.Add(this.lblDWaveIc);
            this.grpWavePhaseCurrents.Controls.Add(this.pnlPhaseCurrents);
            this.grpWavePhaseCurrents.Location = new System.Drawing.Point(5, 220);
            this.grpWavePhaseCurrents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWavePhaseCurrents.Name = "grpWavePhaseCurrents";
            this.grpWavePhaseCurrents.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWavePhaseCurrents.Size = new System.Drawing.Size(1008, 181);
            this.grpWavePhaseCurrents.TabIndex = 33;
            this.grpWavePhaseCurrents.TabStop = false;
            this.grpWavePhaseCurrents.Text = "Phase Currents";
            // 
            // lblRMSi
            // 
            this.lblRMSi.AutoSize = true;
            this.lblRMSi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRMSi.Location = new System.Drawing.Point(80, 29);
            this.lblRMSi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRMSi.Name = "lblRMSi";
            this.lblRMSi.Size = new System.Drawing.Size(31, 13);
            this.lblRMSi.TabIndex = 25;
            this.lblRMSi.Text = "RMS";
            // 
            // lblWaveIa
            // 
            this.lblWaveIa.AutoSize = true;
            this.lblWaveIa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveIa.Location = new System.Drawing.Point(9, 64);
            this.lblWaveIa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveIa.Name = "lblWaveIa";
            this.lblWaveIa.Size = new System.Drawing.Size(50, 13);
            this.lblWaveIa.TabIndex = 17;
            this.lblWaveIa.Text = "Phase A:";
            // 
            // lblDWaveIa
            // 
            this.lblDWaveIa.AutoSize = true;
            this.lblDWaveIa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveIa.Location = new System.Drawing.Point(80, 64);
            this.lblDWaveIa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveIa.Name = "lblDWaveIa";
            this.lblDWaveIa.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveIa.TabIndex = 18;
            this.lblDWaveIa.Text = "----";
            // 
            // lblWaveIb
            // 
            this.lblWaveIb.AutoSize = true;
            this.lblWaveIb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveIb.Location = new System.Drawing.Point(9, 94);
            this.lblWaveIb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveIb.Name = "lblWaveIb";
            this.lblWaveIb.Size = new System.Drawing.Size(50, 13);
            this.lblWaveIb.TabIndex = 19;
            this.lblWaveIb.Text = "Phase B:";
            // 
            // lblDWaveIb
            // 
            this.lblDWaveIb.AutoSize = true;
            this.lblDWaveIb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveIb.Location = new System.Drawing.Point(80, 94);
            this.lblDWaveIb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveIb.Name = "lblDWaveIb";
            this.lblDWaveIb.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveIb.TabIndex = 20;
            this.lblDWaveIb.Text = "----";
            // 
            // lblWaveIc
            // 
            this.lblWaveIc.AutoSize = true;
            this.lblWaveIc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveIc.Location = new System.Drawing.Point(9, 124);
            this.lblWaveIc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveIc.Name = "lblWaveIc";
            this.lblWaveIc.Size = new System.Drawing.Size(50, 13);
            this.lblWaveIc.TabIndex = 21;
            this.lblWaveIc.Text = "Phase C:";
            // 
            // lblDWaveIc
            // 
            this.lblDWaveIc.AutoSize = true;
            this.lblDWaveIc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveIc.Location = new System.Drawing.Point(80, 124);
            this.lblDWaveIc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveIc.Name = "lblDWaveIc";
            this.lblDWaveIc.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveIc.TabIndex = 22;
            this.lblDWaveIc.Text = "----";
            // 
            // pnlPhaseCurrents
            // 
            this.pnlPhaseCurrents.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPhaseCurrents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPhaseCurrents.Controls.Add(this.cursorPhaseCurrents);
            this.pnlPhaseCurrents.Location = new System.Drawing.Point(187, 10);
            this.pnlPhaseCurrents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlPhaseCurrents.Name = "pnlPhaseCurrents";
            this.pnlPhaseCurrents.Size = new System.Drawing.Size(815, 166);
            this.pnlPhaseCurrents.TabIndex = 16;
            this.pnlPhaseCurrents.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCurrents_Paint);
            // 
            // grpWaveVoltages
            // 
            this.grpWaveVoltages.BackColor = System.Drawing.Color.AliceBlue;
            this.grpWaveVoltages.Controls.Add(this.lblDCursorVc);
            this.grpWaveVoltages.Controls.Add(this.lblDCursorVb);
            this.grpWaveVoltages.Controls.Add(this.lblDCursorVa);
            this.grpWaveVoltages.Controls.Add(this.lblCursorV);
            this.grpWaveVoltages.Controls.Add(this.lblRMSv);
            this.grpWaveVoltages.Controls.Add(this.lblDWaveVc);
            this.grpWaveVoltages.Controls.Add(this.lblWaveVc);
            this.grpWaveVoltages.Controls.Add(this.lblDWaveVb);
            this.grpWaveVoltages.Controls.Add(this.lblWaveVb);
            this.grpWaveVoltages.Controls.Add(this.lblDWaveVa);
            this.grpWaveVoltages.Controls.Add(this.lblWaveVa);
            this.grpWaveVoltages.Controls.Add(this.pnlVoltages);
            this.grpWaveVoltages.Location = new System.Drawing.Point(5, 39);
            this.grpWaveVoltages.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveVoltages.Name = "grpWaveVoltages";
            this.grpWaveVoltages.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpWaveVoltages.Size = new System.Drawing.Size(1008, 181);
            this.grpWaveVoltages.TabIndex = 32;
            this.grpWaveVoltages.TabStop = false;
            this.grpWaveVoltages.Text = "Voltages";
            // 
            // lblRMSv
            // 
            this.lblRMSv.AutoSize = true;
            this.lblRMSv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRMSv.Location = new System.Drawing.Point(80, 25);
            this.lblRMSv.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRMSv.Name = "lblRMSv";
            this.lblRMSv.Size = new System.Drawing.Size(31, 13);
            this.lblRMSv.TabIndex = 24;
            this.lblRMSv.Text = "RMS";
            // 
            // lblDWaveVc
            // 
            this.lblDWaveVc.AutoSize = true;
            this.lblDWaveVc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveVc.Location = new System.Drawing.Point(80, 120);
            this.lblDWaveVc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveVc.Name = "lblDWaveVc";
            this.lblDWaveVc.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveVc.TabIndex = 23;
            this.lblDWaveVc.Text = "----";
            // 
            // lblWaveVc
            // 
            this.lblWaveVc.AutoSize = true;
            this.lblWaveVc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveVc.Location = new System.Drawing.Point(9, 120);
            this.lblWaveVc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveVc.Name = "lblWaveVc";
            this.lblWaveVc.Size = new System.Drawing.Size(50, 13);
            this.lblWaveVc.TabIndex = 22;
            this.lblWaveVc.Text = "--------";
            // 
            // lblDWaveVb
            // 
            this.lblDWaveVb.AutoSize = true;
            this.lblDWaveVb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveVb.Location = new System.Drawing.Point(80, 90);
            this.lblDWaveVb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveVb.Name = "lblDWaveVb";
            this.lblDWaveVb.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveVb.TabIndex = 21;
            this.lblDWaveVb.Text = "----";
            // 
            // lblWaveVb
            // 
            this.lblWaveVb.AutoSize = true;
            this.lblWaveVb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveVb.Location = new System.Drawing.Point(9, 90);
            this.lblWaveVb.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveVb.Name = "lblWaveVb";
            this.lblWaveVb.Size = new System.Drawing.Size(50, 13);
            this.lblWaveVb.TabIndex = 20;
            this.lblWaveVb.Text = "--------";
            // 
            // lblDWaveVa
            // 
            this.lblDWaveVa.AutoSize = true;
            this.lblDWaveVa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDWaveVa.Location = new System.Drawing.Point(80, 60);
            this.lblDWaveVa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDWaveVa.Name = "lblDWaveVa";
            this.lblDWaveVa.Size = new System.Drawing.Size(19, 13);
            this.lblDWaveVa.TabIndex = 19;
            this.lblDWaveVa.Text = "----";
            // 
            // lblWaveVa
            // 
            this.lblWaveVa.AutoSize = true;
            this.lblWaveVa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWaveVa.Location = new System.Drawing.Point(9, 60);
            this.lblWaveVa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWaveVa.Name = "lblWaveVa";
            this.lblWaveVa.Size = new System.Drawing.Size(50, 13);
            this.lblWaveVa.TabIndex = 18;
            this.lblWaveVa.Text = "--------";
            // 
            // pnlVoltages
            // 
            this.pnlVoltages.BackColor = System.Drawing.SystemColors.Window;
            this.pnlVoltages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlVoltages.Controls.Add(this.cursorVolts);
            this.pnlVoltages.Location = new System.Drawing.Point(187, 10);
            this.pnlVoltages.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pnlVoltages.Name = "pnlVoltages";
            this.pnlVoltages.Size = new System.Drawing.Size(815, 166);
            this.pnlVoltages.TabIndex = 12;
            this.pnlVoltages.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlVoltages_Paint);
            // 
            // dataCursor
            // 
            this.dataCursor.Location = new System.Drawing.Point(228, 583);
            this.dataCursor.Maximum = 797;
            this.dataCursor.Minimum = 0;
            this.dataCursor.Name = "dataCursor";
            this.dataCursor.Size = new System.Drawing.Size(790, 22);
            this.dataCursor.TabIndex = 25;
            this.dataCursor.Value = 0;
            this.dataCursor.ValueChanged += new System.EventHandler(this.dataCursor_ValueChanged);
            // 
            // cursorVolts
            // 
            this.cursorVolts.BackColor = System.Drawing.Color.FromArgb(0, 0, 255);
            this.cursorVolts.Location = new System.Drawing.Point(842, 0);
            this.cursorVolts.Name = "cursorVolts";
            this.cursorVolts.Size = new System.Drawing.Size(1, 130);
            this.cursorVolts.TabIndex = 0;
            this.cursorVolts.TabStop = false;
            // 
            // cursorPhaseCurrents
            // 
            this.cursorPhaseCurrents.BackColor = System.Drawing.Color.FromArgb(0, 0, 255);
            this.cursorPhaseCurrents.Location = new System.Drawing.Point(842, 0);
            this.cursorPhaseCurrents.Name = "cursorCurrents";
            this.cursorPhaseCurrents.Size = new System.Drawing.Size(1, 130);
            this.cursorPhaseCurrents.TabIndex = 1;
            this.cursorPhaseCurrents.TabStop = false;
            // 
            // cursorNeutralCurrent
            // 
            this.cursorNeutralCurrent.BackColor = System.Drawing.Color.FromArgb(0, 0, 255);
            this.cursorNeutralCurrent.Location = new System.Drawing.Point(842, 0);
            this.cursorNeutralCurrent.Name = "cursorPowers";
            this.cursorNeutralCurrent.Size = new System.Drawing.Size(1, 130);
            this.cursorNeutralCurrent.TabIndex = 1;
            this.cursorNeutralCurrent.TabStop = false;
            // 
            // lblCursorV
            // 
            this.lblCursorV.AutoSize = true;
            this.lblCursorV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCursorV.Location = new System.Drawing.Point(130, 25);
            this.lblCursorV.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblCursorV.Name = "lblCursorV";
            this.lblCursorV.Size = new System.Drawing.Size(46, 16);
            this.lblCursorV.TabIndex = 25;
            this.lblCursorV.Text = "Cursor";
            // 
            // lblCursorI
            // 
            this.lblCursorI.AutoSize = true;
            this.lblCursorI.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCursorI.Location = new System.Drawing.Point(130, 29);
            this.lblCursorI.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblCursorI.Name = "lblCursorC";
            this.lblCursorI.Size = new System.Drawing.Size(46, 16);
            this.lblCursorI.TabIndex = 26;
            this.lblCursorI.Text = "Cursor";
            // 
            // lblCursorN
            // 
            this.lblCursorN.AutoSize = true;
            this.lblCursorN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCursorN.Location = new System.Drawing.Point(130, 55);
            this.lblCursorN.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblCursorN.Name = "lblCursorN";
            this.lblCursorN.Size = new System.Drawing.Size(46, 16);
            this.lblCursorN.TabIndex = 27;
            this.lblCursorN.Text = "Cursor";
            // 
            // lblDCursorVa
            // 
            this.lblDCursorVa.AutoSize = true;
            this.lblDCursorVa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDCursorVa.Location = new System.Drawing.Point(130, 60);
            this.lblDCursorVa.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblDCursorVa.Name = "lblDCursorVa";
            this.lblDCursorVa.Size = new System.Drawing.Size(23, 16);
            this.lblDCursorVa.TabIndex = 26;
            this.lblDCursorVa.Text = "----";
            // 
            // lblDCursorVc
            // 
            this.lblDCursorVc.AutoSize = true;
            this.lblDCursorVc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDCursorVc.Location = new System.Drawing.Point(130, 120);
            this.lblDCursorVc.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblDCursorVc.Name = "lblDCursorVc";
            this.lblDCursorVc.Size = new System.Drawing.Size(23, 16);
            this.lblDCursorVc.TabIndex = 28;
            this.lblDCursorVc.Text = "----";
            // 
            // lblDCursorVb
            // 
            this.lblDCursorVb.AutoSize = true;
            this.lblDCursorVb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDCursorVb.Location = new System.Drawing.Point(130, 90);
            this.lblDCursorVb.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblDCursorVb.Name = "lblDCursorVb";
            this.lblDCursorVb.Size = new System.Drawing.Size(23, 16);
            this.lblDCursorVb.TabIndex = 27;
            this.lblDCursorVb.Text = "----";
            // 
            // lblDCursorIa
            // 
            this.lblDCursorIa.AutoSize = true;
            this.lblDCursorIa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDCursorIa.Location = new System.Drawing.Point(130, 64);
            this.lblDCursorIa.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblDCursorIa.Name = "lblDCursorIa";
            this.lblDCursorIa.Size = new System.Drawing.Size(23, 16);
            this.lblDCursorIa.TabIndex = 27;
            this.lblDCursorIa.Text = "----";
            // 
            // lblDCursorIb
            // 
            this.lblDCursorIb.AutoSize = true;
            this.lblDCursorIb.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDCursorIb.Location = new System.Drawing.Point(130, 94);
            this.lblDCursorIb.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblDCursorIb.Name = "lblDCursorIb";
            this.lblDCursorIb.Size = new System.Drawing.Size(23, 16);
            this.lblDCursorIb.TabIndex = 28;
            this.lblDCursorIb.Text = "----";
            // 
            // lblDCursorIc
            // 
            this.lblDCursorIc.AutoSize = true;
            this.lblDCursorIc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDCursorIc.Location = new System.Drawing.Point(130, 124);
            this.lblDCursorIc.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblDCursorIc.Name = "lblDCursorIc";
            this.lblDCursorIc.Size = new System.Drawing.Size(23, 16);
            this.lblDCursorIc.TabIndex = 29;
            this.lblDCursorIc.Text = "----";
            // 
            // lblDCursorIn
            // 
            this.lblDCursorIn.AutoSize = true;
            this.lblDCursorIn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDCursorIn.Location = new System.Drawing.Point(130, 90);
            this.lblDCursorIn.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblDCursorIn.Name = "lblDCursorIn";
            this.lblDCursorIn.Size = new System.Drawing.Size(23, 16);
            this.lblDCursorIn.TabIndex = 28;
            this.lblDCursorIn.Text = "----";
            // 
            // Waveforms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpWaveTime);
            this.Controls.Add(this.grpWaveSrc);
            this.Controls.Add(this.grpWaveNeutralCurrent);
            this.Controls.Add(this.grpWavePhaseCurrents);
            this.Controls.Add(this.grpWaveVoltages);
            this.Controls.Add(this.dataCursor);
            this.Name = "Waveforms";
            this.Size = new System.Drawing.Size(1167, 597);
            this.Load += new System.EventHandler(this.Waveforms_Load);
            this.grpWaveTime.ResumeLayout(false);
            this.grpWaveTime.PerformLayout();
            this.grpWaveSrc.ResumeLayout(false);
            this.grpWaveSrc.PerformLayout();
            this.grpWaveNeutralCurrent.ResumeLayout(false);
            this.grpWaveNeutralCurrent.PerformLayout();
            this.pnlNeutralCurrent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cursorNeutralCurrent)).EndInit();
            this.grpWavePhaseCurrents.ResumeLayout(false);
            this.grpWavePhaseCurrents.PerformLayout();
            this.pnlPhaseCurrents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cursorPhaseCurrents)).EndInit();
            this.grpWaveVoltages.ResumeLayout(false);
            this.grpWaveVoltages.PerformLayout();
            this.pnlVoltages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cursorVolts)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
