using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace ELVOVIO
{
    /// <summary>
    /// The Trip History tab: the trip counters, the stored trips (buffer 0 is the newest) and the
    /// waveforms captured with each stored trip. Sample storage, scaling descriptors, drawing and
    /// the COMTRADE parts of the file are the Waveforms statics, with one set per trip buffer.
    /// </summary>
    public partial class TripHistory : UserControl, ITrips
    {
        public enum PHASE { A, B, C }

        /// <summary>
        /// One descriptor per trip cause; Counter is read from Totals.Trips at the TRIP_TYPE value.
        /// The aliases INST_ANALOG and INST_QT_ANALOG share the INST and INST_QT slots.
        /// </summary>
        private static readonly Tuple<TRIP_TYPE, string, string>[] TRIP_NAMES = {
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_LT, "Long Time (LT)", "LT"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_ST, "Short Time (ST)", "ST"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_GF, "Ground Fault (GF)", "GF"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_GF_QT, "QUICK-TRIP Ground Fault (QT-GF)", "QT-GF"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_INST, "Instantaneous Analog (I)", "I-A"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_INST_DIGITAL, "Instantaneous (I)", "I"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_INST_QT, "QUICK-TRIP Instantaneous Analog (QT-I)", "QT-I-A"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_INST_QT_DIGITAL, "QUICK-TRIP Instantaneous (QT-I)", "QT-I"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_I_OVRD, "Instantaneous Override (I-OVRD)", "I-OVRD"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_I_CLOSE, "Instantaneous on Close (I-CLOS)", "I-CLOS"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_REMOTE, "Remote Trip (Remote)", "Remote"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_ACTUATOR_TEST, "Actuator Test (Test)", "Test"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_NOL, "Neutral Overload (NOL)", "NOL"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_UI, "Current Unbalance (UI)", "UI"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_UV, "Undervoltage (UV)", "UV"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_OV, "Overvoltage (OV)", "OV"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_V_PH_LOSS_REV, "Phase Loss / Reversal (PL)", "PL"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_UB, "Unbalanced (UB)", "UB"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_UF, "Underfrequency (UF)", "UF"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_OF, "Overfrequency (OF)", "OF"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_REV_PWR, "Reverse Power (RP)", "RP"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_FORCED, "Forced Trips (Forced)", "Forced"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_SAFETY, "SAFE-T", "SAFE-T"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_REVPCT, "Reversed Phase CT (REV-P)", "REV-P"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_REVNCT, "Reversed Neutral CT (REV-N)", "REV-N"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_GF_TEST, "Ground Fault Test (GF-T)", "GF-T"),
            new Tuple<TRIP_TYPE, string, string>(TRIP_TYPE.TRIP_TYPE_NP, "Neutral Protection (NP)", "NP"),
        };

        /// <summary>
        /// Start of each trip record's section header; the number after it counts up from the
        /// oldest stored trip, so the newest has the highest number.
        /// </summary>
        private const string TRIP_SECTION = "[" + CommonStrings.MANUFACTURER + " trip_#";

        /// <summary>
        /// One set of five 63-sample groups per trip buffer; set i belongs to TripBuf[i].
        /// </summary>
        private SampleGroup[,] _samples = new SampleGroup[ProtocolConst.NUM_TRIP_BUFFERS, ProtocolConst.NUM_SAMPLE_GRPS];
        private ConvDesc[] _convDesc = new ConvDesc[ProtocolConst.NUM_TRIP_BUFFERS];
        private TripHist _tripHist = new TripHist();
        private DATA_SOURCE _tripHistorySource = DATA_SOURCE.DATA_DEFAULT;
        private MODBUS.UNIT_TYPE _unit;
        private SwVer _frmRev;
        // Buffer index of the trip whose waveforms are shown.
        private int _trip = 0;
        // Read from an opened file; saving and printing use them while the history comes from it.
        private string _brkName = "";
        private string _frmRevTU = "";
        private string _frmRevLD = "";
        private string _serialNumberTU = "";
        private string _serialNumberLD = "";

        public event EventHandler Command;

        public TripHistory()
        {
            InitializeComponent();
            Waveforms.InitSamplesStorage(_samples);
            Waveforms.InitConvDescriptors(_convDesc);
            SetColors();
        }

        #region Properties

        [DefaultValue(DATA_SOURCE.DATA_NONE)]
        public DATA_SOURCE TripHistorySource
        {
            get { return _tripHistorySource; }
            set { _tripHistorySource = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TripHist TripHist
        {
            get { return _tripHist; }
            set { _tripHist = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MODBUS.UNIT_TYPE UnitType
        {
            get { return _unit; }
            set { _unit = value; }
        }

        /// <summary>
        /// The unit's firmware; decides line-to-line voltage channels when the history carries no
        /// version of its own.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SwVer FrmRev
        {
            get { return _frmRev; }
            set { _frmRev = value; }
        }

        #endregion

        #region Statics shared with ELVOVIO and the model

        public static TripDescriptor[] GetTripDescriptors(TripHist tripHist)
        {
            return TRIP_NAMES.Select(t => new TripDescriptor
            {
                TripType = t.Item1,
                Name = t.Item2,
                ShortName = t.Item3,
                Counter = tripHist.Totals.Trips[(int)t.Item1]
            }).ToArray();
        }

        public static uint GetTotalTripsNum(TripHist tripHist)
        {
            uint total = 0;
            foreach (TripDescriptor tripDesc in GetTripDescriptors(tripHist))
                total += tripDesc.Counter;
            return total;
        }

        /// <summary>
        /// Trip current of one phase as shown and printed: "n/a" when the trip status marks it
        /// invalid or phantom, "LOW" below a tenth of the CT rating, and a leading "&gt;" when it
        /// was above the measuring range. revCT appends " (R)" when that phase's CT was reversed.
        /// </summary>
        public static string GetPhaseCurrentText(uint status, PHASE phase, uint current, ushort ct, MODBUS.UNIT_TYPE unit, bool revCT)
        {
            int p = (int)phase;
            if ((status & ((TRIP_STATUS.TRIP_INVALID_CURRENT_A | TRIP_STATUS.TRIP_PHASE_A_PHANTOM) << p)) != 0)
                return "n/a";

            string text = Readings.GetCurrentText(current, (uint)(ct / 10));
            if ((status & (TRIP_STATUS.TRIP_HIGH_CURRENT_A << p)) != 0)
                text = ">" + text;
            if (revCT && (status & (TRIP_STATUS.TRIP_REV_CT_PHASE_A << p)) != 0)
                text += " (R)";
            return text;
        }

        public static TripHist FromMsg(MsgRspTripHist1 rsp) => FromMsg(rsp.Hist.Trips, rsp.Hist.NumBufs, rsp.Hist.Bufs, Settings.REL_1_VERSION);

        public static TripHist FromMsg(MsgRspTripHist2 rsp) => FromMsg(rsp.Hist.Trips, rsp.Hist.NumBufs, rsp.Hist.Bufs, Settings.REL_1_8_VERSION);

        public static TripHist FromMsg(MsgRspTripHist3 rsp) => FromMsg(rsp.Hist.Trips, rsp.Hist.NumBufs, rsp.Hist.Bufs, Settings.VERSION_L_L_VOLTAGE);

        public static TripHist FromMsg(MsgRspTripHist4 rsp) => FromMsg(rsp.Hist.Trips, rsp.Hist.NumBufs, rsp.Hist.Bufs, Settings.REL_4_VERSION);

        /// <summary>
        /// Copies the counters and each wire trip buffer, field by field under the same names, into
        /// a new TripHist. Fields a generation does not carry stay zero.
        /// </summary>
        private static TripHist FromMsg(ushort[] trips, byte numBufs, Array bufs, SwVer version)
        {
            TripHist hist = new TripHist { NumBufs = numBufs, Version = version };
            hist.Totals.Trips = (ushort[])trips.Clone();
            for (int i = 0; i < bufs.Length; i++)
                hist.TripBuf[i] = (TripData)Support.CopyObjects(bufs.GetValue(i), hist.TripBuf[i]);
            return hist;
        }

        #endregion

        #region Trip waveforms

        /// <summary>
        /// Number of trip buffers that have waveforms: at most 8, however many trips are counted.
        /// </summary>
        public int GetMaxTrip()
        {
            return (int)Math.Min(ProtocolConst.NUM_TRIP_BUFFERS, _tripHist.NumBufs);
        }

        /// <summary>
        /// set is the 0-based trip buffer and group 0..4.
        /// </summary>
        public void SetSampleGroup(byte set, byte group, SampleGroup samples)
        {
            _samples[set, group] = samples;
        }

        /// <summary>
        /// One channel of one cycle from the Modbus registers; every group of a trip gets the
        /// trip's time.
        /// </summary>
        public void SetSampleGroup(int set, int cycle, int type, TimeDate time, short[] samples)
        {
            Waveforms.SetSampleGroup(_samples, set, cycle, type, time, samples);
            _samples[set, cycle].Time = time;
        }

        /// <summary>
        /// Scales the channels of one set from its trip buffer: 7 channels when the voltage module
        /// was attached and powered at the trip, the neutral or ground-return channel from the GF
        /// flags. Secondaries are kept in hundredths of an amp.
        /// </summary>
        public void InitConvDescriptors(int set, TripHist h)
        {
            TripData buf = h.TripBuf[set];
            uint vdm = TRIP_STATUS.TRIP_VDM_ATTACHED | TRIP_STATUS.TRIP_VDM_POWERED;
            // Replies before release 4 carry no frequency: 0 falls back to 60 Hz, as in Waveforms.
            Waveforms.InitConvDescriptors(_convDesc[set], buf.CTRating, buf.CTSecondary / 100.0, buf.CTNeutralSec / 100.0, (ushort)(buf.Frequency != 0 ? buf.Frequency : 60),
                (ushort)((buf.TripStatus & vdm) == vdm ? 7 : 4),
                (buf.TripStatus & TRIP_STATUS.TRIP_GF_RETURN) != 0 ? "Ground Return" : "Neutral",
                (h.Version ?? _frmRev) >= Settings.VERSION_L_L_VOLTAGE);
        }

        /// <summary>
        /// Differences the voltages of every stored set once; the Modbus samples arrive phase to
        /// neutral.
        /// </summary>
        public void ConvertToLineToLine()
        {
            for (int set = 0; set < GetMaxTrip(); set++)
                for (int group = 0; group < _samples.GetLength(1); group++)
                    _samples[set, group] = Waveforms.ConvertToLineToLine(_samples[set, group]);
        }

        public void DisplayTripWaveforms()
        {
            bool shown = _trip < GetMaxTrip();
            grpWaveforms.Text = shown ? "Trip Waveforms: Trip " + (GetMaxTrip() - _trip) : "Trip Waveforms";

            // The legend takes the channel names of the shown trip (Va or Vab, In or Ig).
            ConvDesc conv = _convDesc[_trip];
            Label[] legend = { lblVa, lblVb, lblVc, lblIa, lblIb, lblIc, lblIn };
            for (int i = 0; i < legend.Length; i++)
            {
                int chan = (i == Waveforms.OFFSET_NEUTRAL && conv.Current != "Neutral") ? Waveforms.OFFSET_GROUND : i;
                legend[i].Text = conv.Channels[chan]?.Name ?? legend[i].Text;
            }
            SetColors();

            pnlVoltages.Invalidate();
            pnlPhaseCurrents.Invalidate();
            pnlNeutralCurrent.Invalidate();
        }

        public void SetColors()
        {
            // Colour indexes follow the channel offsets; the last legend entry is neutral or ground.
            Label[] legend = { lblVa, lblVb, lblVc, lblIa, lblIb, lblIc };
            for (int i = 0; i < legend.Length; i++)
                legend[i].ForeColor = DisplayConv.COLORS[i];
            lblIn.ForeColor = DisplayConv.COLORS[_convDesc[_trip]?.Current == "Ground Return" ? Waveforms.OFFSET_GROUND : Waveforms.OFFSET_NEUTRAL];
        }

        /// <summary>
        /// Converts one stored trip read from the Modbus trip registers; flags is the trip status.
        /// </summary>
        public TripData FromModbus(int t, MODBUS.TripDataRegs2 td, uint flags, ushort ct, ushort ctSec, ushort ctNeu, byte freq, SwVer rev)
        {
            return new TripData
            {
                TripType = (byte)td.Type,
                // The registers hold the full year; TimeDate counts from 2000.
                Time = new TimeDate { Year = (byte)Math.Max(td.Year - 2000, 0), Month = (byte)td.Month, Day = (byte)td.Day,
                                      Hour = (byte)td.Hour, Minute = (byte)td.Minute, Second = (byte)td.Second },
                TripStatus = flags,
                CTRating = ct,
                CTSecondary = ctSec,
                CTNeutralSec = ctNeu,
                Frequency = freq,
                Ia = td.Ia,
                Ib = td.Ib,
                Ic = td.Ic,
                In = td.In,
                Ig = td.Ig,
                Vab = td.Vab,
                Vbc = td.Vbc,
                Vca = td.Vca,
                Unbalance = (byte)td.Unbalance
            };
        }

        #endregion

        #region ITrips

        public void UpdateStatus(bool available)
        {
            btnClrTripHist.Enabled = available && (_tripHist.NumBufs > 0);
        }

        public void DisplayTripHistory(string from)
        {
            lblDSrc.Text = from;

            lstViewCounts.Items.Clear();
            uint total = 0;
            foreach (TripDescriptor tripDesc in GetTripDescriptors(_tripHist))
            {
                if (tripDesc.Counter > 0)
                {
                    total += tripDesc.Counter;
                    lstViewCounts.Items.Add(new ListViewItem(new string[] { tripDesc.Name, tripDesc.Counter.ToString() }));
                }
            }
            lblDTotal.Text = total.ToString();

            lstViewTrips.Items.Clear();
            for (int i = 0; i < GetMaxTrip(); i++)
                lstViewTrips.Items.Add(new ListViewItem(GetTripRow(i, false)));

            // The newest trip is shown first.
            _trip = 0;
            if (lstViewTrips.Items.Count > 0)
                lstViewTrips.Items[0].Selected = true;
            DisplayTripWaveforms();
        }

        /// <summary>
        /// Writes the INF trip history: the counters, then per stored trip (newest first) its record
        /// and its waveforms as a CFG, INF (RMS) and DAT block. Writes into st, rewinds it and
        /// returns the text; disposing the reader closes st.
        /// </summary>
        public string SaveTripHistory(Stream st, byte freq, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            StreamWriter file = new StreamWriter(st) { AutoFlush = true };
            if (TripHistorySource == DATA_SOURCE.DATA_FILE)
            {
                brkName = _brkName;
                snTU = _serialNumberTU;
                snLD = _serialNumberLD;
                revTU = _frmRevTU;
                revLD = _frmRevLD;
            }

            file.WriteLine(SaveTags.FileTypeINF);
            file.WriteLine(SaveTags.PublicRecord);
            // Waveforms.ParseExtras reads the unit type and the revisions back from this line.
            file.WriteLine(Waveforms.SOURCE_TU + Ranges.TRIP_UNITS.FirstOrDefault(u => u.P1 == UnitType)?.P2 + ", " +
                           SaveTags.VersionInfoPro + Assembly.GetEntryAssembly().GetName().Version + "-" +
                           SaveTags.VersionLD + revLD + "-" + SaveTags.VersionTU + revTU);
            file.WriteLine(SaveTags.RecordTrip);
            file.WriteLine("");

            // ParseExtras reads the three lines after the header in this order.
            file.WriteLine(SaveTags.PrivateTripHist);
            file.WriteLine(SaveTags.Breaker + "=" + brkName);
            file.WriteLine(SaveTags.SerialNumberLD + "=" + snLD);
            file.WriteLine(SaveTags.SerialNumberTU + "=" + snTU);
            DateTime now = DateTime.Now;
            file.WriteLine(string.Format("SaveTime={0:D2}/{1:D2}/{2:D4},{3:D2}:{4:D2}:{5:D2}", now.Day, now.Month, now.Year, now.Hour, now.Minute, now.Second));
            file.WriteLine(SaveTags.TotalTrips + "=" + GetTotalTripsNum(_tripHist));
            foreach (TripDescriptor tripDesc in GetTripDescriptors(_tripHist))
            {
                if (tripDesc.Counter > 0)
                    file.WriteLine(tripDesc.TripType + "=" + tripDesc.Counter);
            }
            file.WriteLine("");

            for (int i = 0; i < GetMaxTrip(); i++)
            {
                SaveTripEvent(file, i);
                SaveTripWaveforms(file, i, brkName);
            }

            st.Position = 0;
            using (StreamReader sr = new StreamReader(st))
            {
                return sr.ReadToEnd();
            }
        }

        private void SaveTripEvent(StreamWriter file, int index)
        {
            TripData buf = _tripHist.TripBuf[index];
            file.WriteLine(TRIP_SECTION + (GetMaxTrip() - index) + "]");
            file.WriteLine(SaveTags.TripType + "=" + (TRIP_TYPE)buf.TripType);
            // Same time format as the waveform time stamps; a time never set is left empty.
            DateTime time = TimeDate.ToDateTime(buf.Time);
            file.WriteLine(SaveTags.TripTime + "=" + (buf.Time.Month > 0 ? string.Format("{0:D2}/{1:D2}/{2:D4},{3:D2}:{4:D2}:{5:D2}.{6:D6}",
                time.Day, time.Month, time.Year, time.Hour, time.Minute, time.Second, 0) : ""));
            file.WriteLine(SaveTags.TripStatus + "=" + buf.TripStatus);
            file.WriteLine(SaveTags.CT + "=" + buf.CTRating);
            file.WriteLine(SetTags.CTSecondary + "=" + buf.CTSecondary);
            file.WriteLine(SetTags.CTNeutralSec + "=" + buf.CTNeutralSec);
            file.WriteLine(SetTags.Frequency + "=" + buf.Frequency);
            file.WriteLine(SaveTags.PhaseABVoltage + "=" + buf.Vab);
            file.WriteLine(SaveTags.PhaseBCVoltage + "=" + buf.Vbc);
            file.WriteLine(SaveTags.PhaseCAVoltage + "=" + buf.Vca);
            file.WriteLine(SaveTags.PhaseACurrent + "=" + buf.Ia);
            file.WriteLine(SaveTags.PhaseBCurrent + "=" + buf.Ib);
            file.WriteLine(SaveTags.PhaseCCurrent + "=" + buf.Ic);
            file.WriteLine(SaveTags.NeutralCurrent + "=" + buf.In);
            file.WriteLine(SaveTags.GroundFaultCurrent + "=" + buf.Ig);
            file.WriteLine(SaveTags.Unbalanced + "=" + buf.Unbalance);
            file.WriteLine("");
        }

        /// <summary>
        /// The same blocks SaveWaveforms writes, for the trip's set; the RMS values are the trip's.
        /// </summary>
        private void SaveTripWaveforms(StreamWriter file, int index, string brkName)
        {
            // A trip whose samples never arrived still gets descriptors, so the block is complete.
            if (_convDesc[index].NumChan == 0)
                InitConvDescriptors(index, _tripHist);
            ConvDesc conv = _convDesc[index];
            TripData buf = _tripHist.TripBuf[index];
            bool vdm = conv.NumChan == 7;

            file.WriteLine(SaveTags.FileTypeCFG);
            Waveforms.SaveHeaderFile(file, conv, TimeDate.ToDateTime(_samples[index, 0].Time), TimeDate.ToDateTime(_samples[index, 1].Time), vdm, (byte)conv.Frequency, brkName);
            file.WriteLine("");

            file.WriteLine(SaveTags.FileTypeINF);
            file.WriteLine(SaveTags.PrivateRMS);
            file.WriteLine(SaveTags.CT + "=" + buf.CTRating);
            file.WriteLine(SaveTags.Current + "=" + conv.Current);
            uint[] rms = { buf.Vab, buf.Vbc, buf.Vca, buf.Ia, buf.Ib, buf.Ic, buf.In, buf.Ig };
            for (int i = vdm ? Waveforms.OFFSET_VOLTAGES : Waveforms.OFFSET_CURRENTS; i < 7; i++)
            {
                // As in SaveHeaderFile, ground return takes the neutral line.
                if (i == Waveforms.OFFSET_NEUTRAL && conv.Current == "Ground Return") i++;
                file.WriteLine(conv.Channels[i].Name + "=" + rms[i]);
            }
            file.WriteLine("");

            file.WriteLine(SaveTags.FileTypeDAT);
            Waveforms.SaveSamples(_samples, file, index, vdm);
            file.WriteLine("");
        }

        /// <summary>
        /// Reads back what SaveTripHistory writes; each trip's waveforms go into its set.
        /// </summary>
        public void ParseTripHist(string fileName, StreamReader file)
        {
            Waveforms.ParseExtras(file, SaveTags.PrivateTripHist, ref _unit, ref _brkName, ref _frmRevLD, ref _frmRevTU, ref _serialNumberLD, ref _serialNumberTU);

            TripHist hist = new TripHist();
            string line = "";
            while (line != SaveTags.PrivateTripHist && !file.EndOfStream)
                line = file.ReadLine();

            // The header lines up to the blank line; only the TRIP_TYPE_ counters are kept.
            line = file.ReadLine();
            while (!string.IsNullOrEmpty(line))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && Enum.TryParse(line.Substring(0, eq), out TRIP_TYPE type))
                    hist.Totals.Trips[(int)type] = Convert.ToUInt16(line.Substring(eq + 1));
                line = file.ReadLine();
            }

            byte count = 0;
            line = ReadNextLine(file);
            while (line != null && line.StartsWith(TRIP_SECTION))
            {
                ParseTripEvent(file, hist, count);
                // ParseWaveforms starts at the CFG marker after the record's blank line.
                file.ReadLine();
                Waveforms.ParseWaveforms(_samples, _convDesc, new ValuesRMS(), count, file);
                count++;
                line = ReadNextLine(file);
            }
            hist.NumBufs = count;

            _tripHist = hist;
            TripHistorySource = DATA_SOURCE.DATA_FILE;
            DisplayTripHistory(fileName);
        }

        private static string ReadNextLine(StreamReader file)
        {
            string line;
            do
            {
                line = file.ReadLine();
            } while (line != null && line.Length == 0);
            return line;
        }

        /// <summary>
        /// The record lines in the order SaveTripEvent writes them.
        /// </summary>
        private static void ParseTripEvent(StreamReader file, TripHist hist, int index)
        {
            Func<string, string> value = key => Support.GetAfterString(file.ReadLine(), key + "=");

            hist.TripBuf[index].TripType = Enum.TryParse(value(SaveTags.TripType), out TRIP_TYPE type) ? (byte)type : (byte)0;
            hist.TripBuf[index].Time = DisplayConv.ParseTime(value(SaveTags.TripTime));
            hist.TripBuf[index].TripStatus = Convert.ToUInt32(value(SaveTags.TripStatus));
            hist.TripBuf[index].CTRating = Convert.ToUInt16(value(SaveTags.CT));
            hist.TripBuf[index].CTSecondary = Convert.ToUInt16(value(SetTags.CTSecondary));
            hist.TripBuf[index].CTNeutralSec = Convert.ToUInt16(value(SetTags.CTNeutralSec));
            hist.TripBuf[index].Frequency = Convert.ToByte(value(SetTags.Frequency));
            hist.TripBuf[index].Vab = Convert.ToUInt32(value(SaveTags.PhaseABVoltage));
            hist.TripBuf[index].Vbc = Convert.ToUInt32(value(SaveTags.PhaseBCVoltage));
            hist.TripBuf[index].Vca = Convert.ToUInt32(value(SaveTags.PhaseCAVoltage));
            hist.TripBuf[index].Ia = Convert.ToUInt32(value(SaveTags.PhaseACurrent));
            hist.TripBuf[index].Ib = Convert.ToUInt32(value(SaveTags.PhaseBCurrent));
            hist.TripBuf[index].Ic = Convert.ToUInt32(value(SaveTags.PhaseCCurrent));
            hist.TripBuf[index].In = Convert.ToUInt32(value(SaveTags.NeutralCurrent));
            hist.TripBuf[index].Ig = Convert.ToUInt32(value(SaveTags.GroundFaultCurrent));
            hist.TripBuf[index].Unbalance = Convert.ToByte(value(SaveTags.Unbalanced));
        }

        /// <summary>
        /// Page 1 holds the counters and the list of stored trips, then one page per stored trip
        /// shows its waveforms.
        /// </summary>
        public void PrintTripHistoryPage(PrintPageEventArgs e, ushort page, string fileName, string brkName, string snTU, string snLD, string revTU, string revLD)
        {
            Font font = new Font("Arial", 10, FontStyle.Regular);
            Graphics g = e.Graphics;
            float left = e.MarginBounds.X;
            float top = e.MarginBounds.Y;
            float line = font.GetHeight(g) * 1.25f;
            int pages = 1 + GetMaxTrip();

            g.FillRectangle(Brushes.White, e.MarginBounds);
            if (TripHistorySource != DATA_SOURCE.DATA_FILE)
                Printer.PrintHeader(e, font, "Trip History Report", fileName, brkName, snTU, snLD, revTU, revLD, ref left, ref top);
            else
                Printer.PrintHeader(e, font, "Trip History Report", fileName, _brkName, _serialNumberTU, _serialNumberLD, _frmRevTU, _frmRevLD, ref left, ref top);
            top += 2 * line;

            if (page == 1)
            {
                ListPrinter.PrintList(e, font, GetCountsList(), ref left, ref top);
                top += line;
                ListPrinter.PrintList(e, font, GetTripsList(), ref left, ref top);
            }
            else
            {
                PrintTripWaveforms(e, font, page - 2, left, top + line);
            }

            Printer.PrintFooter(e, font, page, pages);
            e.HasMorePages = page < pages;
            font.Dispose();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The columns of the trip list; short names fit the printed table.
        /// </summary>
        private string[] GetTripRow(int index, bool shortName)
        {
            TripData buf = _tripHist.TripBuf[index];
            TripDescriptor tripDesc = GetTripDescriptors(_tripHist).LastOrDefault(d => d.TripType == (TRIP_TYPE)buf.TripType);
            DateTime time = TimeDate.ToDateTime(buf.Time);
            bool timed = buf.Time.Month > 0;
            uint limit = (uint)(buf.CTRating / 10);

            return new string[] {
                (GetMaxTrip() - index).ToString(),
                timed ? time.ToString("MMM dd, yyyy") : "",
                timed ? time.ToString("HH:mm:ss") : "",
                (shortName ? tripDesc?.ShortName : tripDesc?.Name) ?? "",
                GetPhaseCurrentText(buf.TripStatus, PHASE.A, buf.Ia, buf.CTRating, _unit, true),
                GetPhaseCurrentText(buf.TripStatus, PHASE.B, buf.Ib, buf.CTRating, _unit, true),
                GetPhaseCurrentText(buf.TripStatus, PHASE.C, buf.Ic, buf.CTRating, _unit, true),
                buf.In > limit ? buf.In.ToString() : "",
                buf.Ig > limit ? buf.Ig.ToString() : "",
                buf.Unbalance.ToString()
            };
        }

        private string[,] GetCountsList()
        {
            TripDescriptor[] counted = GetTripDescriptors(_tripHist).Where(d => d.Counter > 0).ToArray();
            string[,] list = new string[counted.Length + 2, 2];
            list[0, 0] = "Trip Type";
            list[0, 1] = "Count";
            for (int i = 0; i < counted.Length; i++)
            {
                list[i + 1, 0] = counted[i].Name;
                list[i + 1, 1] = counted[i].Counter.ToString();
            }
            list[counted.Length + 1, 0] = "Total Trips";
            list[counted.Length + 1, 1] = GetTotalTripsNum(_tripHist).ToString();
            return list;
        }

        private string[,] GetTripsList()
        {
            string[,] list = new string[GetMaxTrip() + 1, lstViewTrips.Columns.Count];
            for (int c = 0; c < list.GetLength(1); c++)
                list[0, c] = lstViewTrips.Columns[c].Text;
            for (int r = 0; r < GetMaxTrip(); r++)
            {
                string[] row = GetTripRow(r, true);
                for (int c = 0; c < list.GetLength(1); c++)
                    list[r + 1, c] = row[c];
            }
            return list;
        }

        /// <summary>
        /// The trip's line of the list, then voltages, phase currents and neutral or ground current
        /// in three bands filling the page above the footer.
        /// </summary>
        private void PrintTripWaveforms(PrintPageEventArgs e, Font font, int index, float left, float top)
        {
            Graphics g = e.Graphics;
            float line = font.GetHeight(g) * 1.25f;
            string[] row = GetTripRow(index, false);
            g.DrawString(string.Format("Trip {0}:  {1}  {2} {3}   Phase A: {4}  Phase B: {5}  Phase C: {6}  Neutral: {7}  Ground Fault: {8}",
                row[0], row[3], row[1], row[2], row[4], row[5], row[6], row[7], row[8]), font, Brushes.Black, left, top);
            top += 2 * line;

            ConvDesc conv = _convDesc[index];
            bool neutral = conv.Current == "Neutral";
            var bands = new[] {
                Tuple.Create("Voltages", Waveforms.OFFSET_VOLTAGES, Waveforms.NUMBER_VOLTAGES, conv.NumChan == 7),
                Tuple.Create("Phase Currents", Waveforms.OFFSET_CURRENTS, Waveforms.NUMBER_CURRENTS, conv.NumChan > 0),
                Tuple.Create((neutral ? "Neutral" : "Ground") + " Current", neutral ? Waveforms.OFFSET_NEUTRAL : Waveforms.OFFSET_GROUND,
                             neutral ? Waveforms.NUMBER_NEUTRALS : Waveforms.NUMBER_GROUNDS, conv.NumChan > 0)
            };
            int height = (int)((e.MarginBounds.Bottom - top - line) / bands.Length);
            using (Pen pen = new Pen(Color.Black, 1))
            {
                foreach (var band in bands)
                {
                    Rectangle rct = new Rectangle(e.MarginBounds.X, (int)top, e.MarginBounds.Width, height - 4);
                    g.DrawRectangle(pen, rct);
                    g.DrawString(band.Item1, font, Brushes.Black, rct.X + 4, rct.Y + 2);
                    Rectangle rctGraph = new Rectangle(rct.X + 1, rct.Y + (int)line, rct.Width - 2, rct.Height - (int)line - 1);
                    if (band.Item4)
                        Waveforms.DrawWaveforms(_samples, _convDesc, index, band.Item2, band.Item3, rctGraph, g, false);
                    top += height;
                }
            }
        }

        private void DrawPanel(Panel pnl, Graphics g, int idx, int total, bool available)
        {
            Rectangle rctPlot = new Rectangle(new Point(0, 0), pnl.Size);
            if (available && _trip < GetMaxTrip())
                Waveforms.DrawWaveforms(_samples, _convDesc, _trip, idx, total, rctPlot, g, false);
            else
                Waveforms.ShowDisabledPanel(g, rctPlot, grpWaveforms.BackColor);
        }

        private void pnlVoltages_Paint(object sender, PaintEventArgs e)
        {
            DrawPanel(pnlVoltages, e.Graphics, Waveforms.OFFSET_VOLTAGES, Waveforms.NUMBER_VOLTAGES, _convDesc[_trip].NumChan == 7);
        }

        private void pnlPhaseCurrents_Paint(object sender, PaintEventArgs e)
        {
            DrawPanel(pnlPhaseCurrents, e.Graphics, Waveforms.OFFSET_CURRENTS, Waveforms.NUMBER_CURRENTS, _convDesc[_trip].NumChan > 0);
        }

        private void pnlNeutralCurrent_Paint(object sender, PaintEventArgs e)
        {
            if (_convDesc[_trip].Current == "Neutral")
                DrawPanel(pnlNeutralCurrent, e.Graphics, Waveforms.OFFSET_NEUTRAL, Waveforms.NUMBER_NEUTRALS, _convDesc[_trip].NumChan > 0);
            else
                DrawPanel(pnlNeutralCurrent, e.Graphics, Waveforms.OFFSET_GROUND, Waveforms.NUMBER_GROUNDS, _convDesc[_trip].NumChan > 0);
        }

        private void lstViewTrips_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstViewTrips.SelectedIndices.Count > 0)
            {
                _trip = lstViewTrips.SelectedIndices[0];
                DisplayTripWaveforms();
            }
        }

        private void btnClrTripHist_Click(object sender, EventArgs e)
        {
            if ((MessageBox.Show("Trip history will be completely erased!", CommonStrings.APP_NAME,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) && (Command != null))
            {
                Command(this, new CmdEventArgs(COMMAND_TYPE.CMD_TYPE_SEND_MSG, new MsgClrTripHist(new MsgHdr(MsgCode.CLR_TRIP_HIST, 0, 0, 0))));
            }
        }

        #endregion
    }
}
