using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TripUnit;
using Xunit;

namespace ELVOVIO.Tests
{
    /// <summary>
    /// A trip unit stand-in on 127.0.0.1 and one FormMain connected to it over the network route,
    /// as the Network menu's Connect handler does it (the menu itself stays hidden).
    /// </summary>
    public class UnitFixture : IDisposable
    {
        public FormMain Form { get; }
        public Unit Unit { get; } = new Unit(new UnitState());
        public UnitState State => Unit.State;
        /// <summary>
        /// A new folder per fixture, named by GUID and deleted in Dispose.
        /// </summary>
        public string TrendsDir { get; } = Path.Combine(Path.GetTempPath(), "unit_trends_" + Guid.NewGuid().ToString("N"));
        /// <summary>Where the program's log stood before connecting.</summary>
        public int LogStart { get; }

        public UnitFixture()
        {
            Directory.CreateDirectory(TrendsDir);
            var settings = Properties.Settings.Default;
            // Timing and trend settings are set in memory before the form is built, so the form
            // starts with them; trends are stored into TrendsDir.
            settings["ScanPeriod"] = (ushort)1;
            settings["ResponseTimeout"] = 2m;
            settings["RetriesPerRequest"] = (ushort)3;
            settings["TrendsEnabled"] = true;
            settings["TrendsStorePeriod"] = (ushort)1;
            settings["TrendsStoreTime"] = (ushort)1;
            settings["TrendsLocation"] = TrendsDir;
            // A record left by an earlier session, so the read at connect finds one.
            var writer = new TrendsWriter();
            // The trend file is named from the unit's breaker name, the same name the trends test
            // looks up through the form.
            TrendDescriptor earlier = writer.ConfigureTrend(Trends.TrendName(State.BreakerName), 0, 1, 1);
            writer.StoreTrend(earlier, 1, 1, (uint)TimeDate.DateTimeToSec(DateTime.Now.AddMinutes(-1)), 1200);
            TrendsWriter.CloseTrend(earlier);
            Unit.Start();
            Ui.ForgetFormMain();
            Form = new FormMain();
            Form.Show();
            Ui.PumpUntil(() => Ui.Field<Form>(Form, "_frmNoTripUnit")?.Visible == true, 30);
            Ui.Field<Form>(Form, "_frmNoTripUnit").Hide();
            // Log length at this point; the trends test searches only the text written after it
            // for errors.
            LogStart = LogWriter.Instance.GetLog().Length;
            // The unit is chosen by its display name in the Device menu box.
            Ui.ChooseUnit(Form, "AC-PRO-II");
            // The connect handler is called by reflection, and its address prompt is answered with
            // 127.0.0.1.
            UnitTests.Answer(() => Ui.Call(Form, "NetworkConnectToolStripMenuItem_Click", null, EventArgs.Empty), f => UnitTests.Type(f, "127.0.0.1"));
            // The connection counts as made once phase A current shows 612, the unit state's
            // value.
            Ui.PumpUntil(() => UnitTests.Text(Form, "readingsCtrl", "segIa") == "612", 30);
        }

        public void Dispose()
        {
            // The close test may already have closed and disposed the form.
            if (!Form.IsDisposed) Form.Dispose();
            Ui.ForgetFormMain();
            Unit.Stop();
            // Trend storing is switched off again in the settings, so forms built afterwards start
            // with it off.
            Properties.Settings.Default["TrendsEnabled"] = false;
            Directory.Delete(TrendsDir, true);
        }
    }

    [CollectionDefinition("Unit")]
    public class UnitCollection : ICollectionFixture<UnitFixture> { }

    [Collection("Unit")]
    public class UnitTests
    {
        readonly FormMain _form;
        readonly UnitState _unit;
        readonly int _logStart;

        public UnitTests(UnitFixture app)
        {
            _form = app.Form;
            _unit = app.State;
            _logStart = app.LogStart;
        }

        /// <summary>Runs run, answering the modal dialogs it opens, in order, with the given steps.</summary>
        internal static void Answer(Action run, params Action<Form>[] steps) => Answer(run, true, steps);

        /// <summary>Any other dialog, or a step that fails, closes its dialog and fails the test.</summary>
        static void Answer(Action run, bool all, params Action<Form>[] steps)
        {
            // Steps are used in the order dialogs appear; the set records dialogs already handled,
            // so a dialog still open after its step is not handled twice.
            var queue = new Queue<Action<Form>>(steps);
            var done = new HashSet<Form>();
            Exception error = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last matching form is the most recently opened, so a confirmation raised
                    // from inside another dialog is answered before that dialog.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !done.Contains(x));
                    if (f == null) return;
                    done.Add(f);
                    try
                    {
                        // A dialog with no step left is an error: its texts go into the message,
                        // it is closed, and the error is rethrown once run returns.
                        if (queue.Count == 0) throw new Exception("Unexpected dialog: " + Describe(f));
                        queue.Dequeue()(f);
                    }
                    catch (Exception ex)
                    {
                        // Only the first error is kept; closing the dialog lets the blocked call
                        // go on, so run can return.
                        error = error ?? ex;
                        f.Close();
                    }
                };
                timer.Start();
                // run blocks while its dialogs are modal; the timer ticks every 100 ms inside
                // their message loops.
                run();
            }
            // Errors raised in the tick handler reach the test here, after the timer is disposed.
            if (error != null) throw error;
            // With all set, every step must have found its dialog; GetSettings passes false
            // because its Yes step is needed only when a discard prompt shows.
            if (all) Assert.Empty(queue);
        }

        /// <summary>A dialog's title and texts (a message box keeps its text in a field).</summary>
        static string Describe(Form f) =>
            string.Join(" | ", new[] { f.Text }.Concat(f.Controls.Cast<Control>().Select(c => c.Text))
                .Concat(f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))));

        internal static void Type(Form f, string text)
        {
            // Fills the first text box and presses the accept button; a dialog with no
            // AcceptButton throws here.
            f.Controls.OfType<TextBox>().First().Text = text;
            ((Button)f.AcceptButton).PerformClick();
        }

        /// <summary>
        /// Mnemonic ampersands are removed, so Yes matches a button whose text is &amp;Yes.
        /// </summary>
        static void Click(Form f, string button) =>
            f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();

        static Action<Form> Press(string button) => f => Click(f, button);

        /// <summary>A message box that must say text, answered with button.</summary>
        static Action<Form> Expect(string text, string button) => f =>
        {
            Assert.Contains(text, Describe(f));
            Click(f, button);
        };

        /// <summary>
        /// Reads a box's text inside one of the form's user controls, such as segIa in
        /// readingsCtrl.
        /// </summary>
        internal static string Text(FormMain form, string ctrl, string box) => Ui.Field<Control>(Ui.Field<Control>(form, ctrl), box).Text;

        T Get<T>(string name) => Ui.Field<T>(_form, name);

        /// <summary>
        /// Changes tab inside Answer with no steps, so any dialog the change opens fails the test;
        /// 0.3 s of pumping lets the tab load.
        /// </summary>
        void Select(string tab) => Answer(() =>
        {
            Get<TabControl>("tabControl").SelectedTab = Get<TabPage>(tab);
            Ui.PumpUntil(() => false, 0.3);
        });

        /// <summary>Pumps until done holds; a message box popping up meanwhile is closed and fails the test.</summary>
        bool Wait(Func<bool> done)
        {
            // Set by the tick when a modal box appears; that ends the pumping at once and fails
            // the assertion below.
            string popup = null;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible);
                    if (f == null) return;
                    popup = Describe(f);
                    f.Close();
                };
                timer.Start();
                // Up to 15 s; the condition runs under the unit lock, so it reads the unit state
                // the same way the tests write it.
                bool ok = Ui.PumpUntil(() => popup != null || Locked(done), 15);
                Assert.Null(popup);
                return ok;
            }
        }

        bool Locked(Func<bool> done) { lock (_unit) return done(); }

        void Menu(string item, params Action<Form>[] steps) => Answer(() => Get<ToolStripMenuItem>(item).PerformClick(), steps);

        /// <summary>Get Current Settings on the Settings tab; local changes left by another test are given up.</summary>
        Settings GetSettings()
        {
            Select("tabSettings");
            // all is false: the Yes step answers a discard prompt if one shows and is left unused
            // otherwise.
            Answer(() => Get<ToolStripMenuItem>("getSettingsToolStripMenuItem").PerformClick(), false, Press("Yes"));
            Settings settings = Get<Settings>("settingsCtrl");
            // Passes once the settings control's data comes from the unit.
            Assert.True(Wait(() => settings.SettingsSource == DATA_SOURCE.DATA_TRIP_UNIT));
            return settings;
        }

        /// <summary>
        /// The last four characters of SerialLD.
        /// </summary>
        string SecurityCode => _unit.SerialLD.Substring(_unit.SerialLD.Length - 4);

        [Fact]
        public void ConnectsOverTheNetworkAndRefreshesReadings()
        {
            Assert.Equal(CommIntf.CONNECTION.NET, Get<Presenter>("_presenter").Connection);
            Assert.Equal(_unit.TuVersion, _form.FrmRev);
            Assert.Equal(_unit.LdVersion.ToString(), Get<string>("_frmRevLD"));
            Assert.Equal(_unit.SerialTU, Get<string>("_serialNumberTU"));
            Assert.Equal(_unit.SerialLD, Get<string>("_serialNumberLD"));
            Assert.Equal("Connected to: " + _unit.BreakerName, Get<ToolStripStatusLabel>("toolStripStatusLabelConnected").Text);
            // The connected form shows Trends as the third tab.
            Assert.Equal(new[] { "Readings", "Waveforms", "Trends", "Trip History", "Settings" }, Ui.TabTitles(_form).Take(5));

            // 733 differs from the shown value, so the wait proves a refresh; 598 is written back
            // afterwards for the tests that follow.
            lock (_unit) _unit.Ib = 733;
            Assert.True(Wait(() => Text(_form, "readingsCtrl", "segIb") == "733"));
            Assert.Equal("480", Text(_form, "readingsCtrl", "segVa"));
            lock (_unit) _unit.Ib = 598;
        }

        [Fact]
        public void GetsAndAppliesSettingsWithTheSecurityCode()
        {
            // Delay and pickup are scaled by 10 between unit and form: 40 shows as 4.0, and 6.0 is
            // written back as 60.
            lock (_unit) _unit.DevSettings.LTDelay = 40;
            Settings settings = GetSettings();
            var ltDelay = Ui.Field<NumericUpDown>(settings, "numUpDownLTdelay");
            Assert.Equal("1200", Ui.Field<TextBox>(settings, "txtCT").Text);
            Assert.Equal(4.0m, ltDelay.Value);
            Assert.Equal(_unit.DevSettings.LTPickup / 10m, Ui.Field<NumericUpDown>(settings, "numUpDownLTpickup").Value);

            ltDelay.Value = 6.0m;
            Menu("applySettingsToolStripMenuItem", f => Type(f, SecurityCode), Press("Yes"));
            Assert.True(Wait(() => _unit.DevSettings.LTDelay == 60));
            // Applying the settings leaves the CT rating at 1200.
            Assert.Equal(1200, _unit.SysSettings.CTRating);

            lock (_unit) _unit.DevSettings.LTDelay = 50;
            GetSettings();
            Assert.Equal(5.0m, ltDelay.Value);

            // Another tab chosen before the reply comes: the unbalance setting loads all the same.
            lock (_unit) _unit.DevSettings.UBMode = 1;
            Answer(() => Get<ToolStripMenuItem>("getSettingsToolStripMenuItem").PerformClick(), false, Press("Yes"));
            Get<TabControl>("tabControl").SelectedTab = Get<TabPage>("tabReadings");
            Assert.True(Wait(() => Ui.Field<ComboBox>(settings, "cBoxUBMode").SelectedIndex == 1));
            lock (_unit) _unit.DevSettings.UBMode = 0;
            Select("tabSettings");
            Assert.False(Ui.Field<GroupBox>(settings, "grpNOL").Visible);
        }

        [Fact]
        public void AWrongSecurityCodeChangesNothing()
        {
            Settings settings = GetSettings();
            uint pickup;
            lock (_unit) pickup = _unit.DevSettings.STPickup;
            Ui.Field<NumericUpDown>(settings, "numUpDownSTpickup").Value = 4000m;
            // 0000 is not the code, so the expected box says Wrong Security Code and is closed
            // with OK.
            Menu("applySettingsToolStripMenuItem", f => Type(f, "0000"), Expect("Wrong Security Code", "OK"));
            // Two seconds of pumping give any write time to reach the unit before the value is
            // compared.
            Ui.PumpUntil(() => false, 2);
            Assert.Equal(pickup, _unit.DevSettings.STPickup);
        }

        [Fact]
        public void SetsDateAndTime()
        {
            var time = new DateTime(2031, 5, 17, 8, 30, 0);
            Menu("setDateAndTimeToolStripMenuItem", f => { Ui.Field<DateTimePicker>(f, "dateTimePicker").Value = time; Click(f, "OK"); });
            // A 60 s tolerance covers the unit clock running on after the write.
            Assert.True(Wait(() => Math.Abs((_unit.Now - time).TotalSeconds) < 60));
        }

        [Fact]
        public void SetsTheBreakerName()
        {
            Menu("setBreakerNameToolStripMenuItem", f => Type(f, "FEEDER 7"));
            // Type answers the name prompt; the status bar then shows the new name, and the unit
            // holds it.
            Assert.True(Wait(() => Get<ToolStripStatusLabel>("toolStripStatusLabelConnected").Text == "Connected to: FEEDER 7"));
            Assert.Equal("FEEDER 7", _unit.BreakerName);
        }

        [Fact]
        public void SetsTheServiceReminder()
        {
            DateTime date = DateTime.Today.AddDays(100);
            Menu("toolStripMenuItemSetServiceInfo", f =>
            {
                Ui.Field<CheckBox>(f, "ChkBxServiceReminder").Checked = true;
                Ui.Field<DateTimePicker>(f, "DatePicker").Value = date;
                Click(f, "OK");
            });
            // The unit keeps the year as an offset from 2000, so 2000 is taken off the picked year
            // before comparing.
            Assert.True(Wait(() => _unit.Service.ServiceDate.Year == date.Year - 2000 && _unit.Service.ServiceDate.Month == date.Month && _unit.Service.ServiceDate.Day == date.Day));
            // The presenter's copy of the service date is checked as well.
            Assert.True(Wait(() => Get<Presenter>("_presenter").SrvInfo.ServiceDate.Day == date.Day));
        }

        [Fact]
        public void DecommissionsTheTripUnit()
        {
            // A non-default LT delay, so the factory reset shows when it returns to a new
            // UnitState's default.
            lock (_unit) _unit.DevSettings.LTDelay = 120;
            Select("tabSettings");
            Menu("resetToFactoryDefaultsToolStripMenuItem", f => Type(f, SecurityCode), Press("Yes"));
            Assert.True(Wait(() => Get<ToolStripStatusLabel>("toolStripStatusLabelCommissioned").Text == "Unit un-commissioned"));
            Assert.Equal(new UnitState().DevSettings.LTDelay, _unit.DevSettings.LTDelay);
        }

        [Fact]
        public void ResetsTheBreakerOperationsCounter()
        {
            // 17 must show in the status list before the reset, so the later 0 proves the counter
            // was cleared.
            lock (_unit) _unit.OpsCount = 17;
            Select("tabReadings");
            var status = Ui.Field<ListView>(Get<Readings>("readingsCtrl"), "lstViewStatus");
            Assert.True(Wait(() => status.Items.Cast<ListViewItem>().Any(i => i.Text == "Breaker operations: 17")));
            Menu("toolStripMenuItemResetBreakerOperationsCounter", Press("OK"));
            Assert.True(Wait(() => status.Items.Cast<ListViewItem>().Any(i => i.Text == "Breaker operations: 0")));
        }

        [Fact]
        public void GetsWaveformsComputedFromTheUnitsCurrents()
        {
            Select("tabWaveforms");
            Waveforms waveforms = Get<Waveforms>("waveformsCtrl");
            // Reset to default first, so the wait passes only after a new read; Get on the
            // Waveforms tab fetches the waveforms, and no dialog may appear.
            waveforms.WaveformsSource = DATA_SOURCE.DATA_DEFAULT;
            Menu("getSettingsToolStripMenuItem");
            Assert.True(Wait(() => waveforms.WaveformsSource == DATA_SOURCE.DATA_TRIP_UNIT));
            Assert.Equal(612u, Ui.Field<ValuesRMS>(waveforms, "_waveform_rms").Ia);
            // Peak of 612 A on a 1200:1 A CT at 4096 counts per secondary ampere.
            short peak = Ui.Field<SampleGroup[,]>(waveforms, "_samples")[0, 2].Ia.Max();
            // 612 A on a 1200:1 A CT is 0.51 A secondary; as a sine its peak is 0.51 × 1.414 ≈
            // 0.721 A, and × 4096 ≈ 2954 counts, inside 2930 to 2960.
            Assert.InRange(peak, 2930, 2960);
        }

        [Fact]
        public void GetsAndClearsTheTripHistoryWithItsWaveforms()
        {
            // Records a short-time trip at 5 times the unit's currents, stamped with the unit's
            // present time.
            lock (_unit) _unit.RecordTrip(TRIP_TYPE.TRIP_TYPE_ST, _unit.Now, 5.0);
            Select("tabTripHistory");
            TripHistory trips = Get<TripHistory>("tripHistoryCtrl");
            Menu("getSettingsToolStripMenuItem");
            // Waits for the trip count and for the waveform samples, which load after it; cell
            // [0,4] must be filled.
            Assert.True(Wait(() => trips.TripHist?.NumBufs == _unit.Trips.Count && Ui.Field<SampleGroup[,]>(trips, "_samples")[0, 4] != null));
            Assert.Equal((byte)TRIP_TYPE.TRIP_TYPE_ST, trips.TripHist.TripBuf[0].TripType);
            // With Ia at 612 the stored trip current is 5 × 612 = 3060. Its peak: 3060 / 1200 =
            // 2.55 A, × 1.414 ≈ 3.606 A, × 4096 ≈ 14771 counts, inside 14700 to 14780.
            Assert.Equal((uint)(5 * _unit.Ia), trips.TripHist.TripBuf[0].Ia);
            // The captured phase A current: a peak of 3060 A on the 1200:1 A CT at 4096 counts per secondary ampere.
            Assert.InRange(Ui.Field<SampleGroup[,]>(trips, "_samples")[0, 0].Ia.Max(), 14700, 14780);

            // OK answers the Clear button's confirmation; the unit's trip list must end empty too.
            Answer(() => Ui.Field<Button>(trips, "btnClrTripHist").PerformClick(), Press("OK"));
            Assert.True(Wait(() => trips.TripHist?.NumBufs == 0));
            Assert.Empty(_unit.Trips);
        }

        [Fact]
        public void ClearsEnergy()
        {
            Select("tabReadings");
            Readings readings = Get<Readings>("readingsCtrl");
            // 5e6 Wh shows as 5000 on the real energy display, the value divided by 1000.
            lock (_unit) _unit.WHr = 5e6;
            Assert.True(Wait(() => Text(_form, "readingsCtrl", "segEnergyReal") == "5000"));
            Answer(() => Ui.Field<Button>(readings, "btnRstEnergy").PerformClick(), Press("OK"));
            Assert.True(Wait(() => Text(_form, "readingsCtrl", "segEnergyReal") == "0"));
        }

        [Fact]
        public void ClearsAlarms()
        {
            // Three alarm bits: two land in the first alarm list and one, 0x1000, in the second.
            lock (_unit) _unit.Alarms = 0x0040 | 0x0080 | 0x1000;
            Select("tabReadings");
            Readings readings = Get<Readings>("readingsCtrl");
            var alarms = Ui.Field<ListView>(readings, "lstViewAlarms");
            var alarms2 = Ui.Field<ListView>(readings, "lstViewAlarms2");
            Assert.True(Wait(() => alarms.Items.Count == 2 && alarms2.Items.Count == 1));
            Answer(() => Ui.Field<Button>(readings, "btnRstAlarms").PerformClick(), Press("OK"));
            Assert.True(Wait(() => alarms.Items.Count == 0));
            // The second list's entry survives the reset; 0x1000 is bit 12, the index read from
            // StatusAlarm.Alarms.
            Assert.Equal(StatusAlarm.Alarms[12], alarms2.Items[0].Text);
        }

        [Fact]
        public void ResetsPowerDemand()
        {
            // 900 must show as peak demand first; after the reset the peak display equals the last
            // demand display, and the unit's peak equals its last value.
            lock (_unit) _unit.Demand.PeakKWD = 900;
            Select("tabReadings");
            Readings readings = Get<Readings>("readingsCtrl");
            Assert.True(Wait(() => Text(_form, "readingsCtrl", "segPwrDRP") == "900"));
            Answer(() => Ui.Field<Button>(readings, "btnRstPowerDemand").PerformClick(), Press("OK"));
            Assert.True(Wait(() => Text(_form, "readingsCtrl", "segPwrDRP") == Text(_form, "readingsCtrl", "segPwrDRL")));
            Assert.Equal(_unit.Demand.LastKWD, _unit.Demand.PeakKWD);
        }

        /// <summary>View > Trends... (hidden as the code leaves it) while connected: trends off, then on again, stored in folder.</summary>
        void SwitchTrendsOn(string folder)
        {
            // Storing is switched off, then on again, with the folder typed both times, each
            // confirmed with OK.
            foreach (bool on in new[] { false, true })
                Answer(() => Ui.Call(_form, "TrendsToolStripMenuItem_Click", null, EventArgs.Empty), f =>
                {
                    Ui.Field<CheckBox>(f, "ckbStore").Checked = on;
                    Ui.Field<TextBox>(f, "txtStoreFolder").Text = folder;
                    Click(f, "OK");
                });
        }

        [Fact]
        public void WritesTrendsWhileConnectedAndTheTrendsTabReadsThem()
        {
            // The trend file path comes from the breaker name the form holds.
            string file = Trends.TrendName(Get<string>("_brkName"));
            // Waits until the file holds more than 200 bytes, so records written while connected
            // sit beside the fixture's earlier one.
            Assert.True(Wait(() => File.Exists(file) && new FileInfo(file).Length > 200));
            SwitchTrendsOn(Path.GetDirectoryName(file));
            Assert.Equal(new[] { "Readings", "Waveforms", "Trends", "Trip History", "Settings" }, Ui.TabTitles(_form).Take(5));
            Select("tabTrends");
            Trends trends = Get<Trends>("trendsCtrl");
            Menu("getSettingsToolStripMenuItem");
            TrendRecord[] records = Ui.Field<TrendRecord[]>(trends, "_records");
            // At least the fixture's record and one from the live unit, whose Ia is 612 and CT
            // 1200.
            Assert.True(records.Length >= 2);
            Assert.Equal(612u, records.Last().Ia);
            Assert.Equal(1200, records.Last().CT);
            // Into a new folder: the new file is read at once, before its first record.
            SwitchTrendsOn(Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(file), "new")).FullName);
            // One second of pumping, then the log written since connecting must hold no error
            // line.
            Ui.PumpUntil(() => false, 1);
            Assert.DoesNotContain("error: ", LogWriter.Instance.GetLog().Substring(_logStart));
        }

        [Fact]
        public void AdapterSetupTakesNoOctetOver255()
        {
            Answer(() => Ui.Call(_form, "NetworkSetupToolStripMenuItem_Click", null, EventArgs.Empty), f =>
            {
                // 300 is out of range for an octet; the box shows 255 in its place.
                Ui.Field<IPBox>(f, "ipBoxIP").Text = "10.0.0.300";
                Assert.Equal("10.0.0.255", Ui.Field<IPBox>(f, "ipBoxIP").Text);
                Click(f, "Cancel");
            });
        }
    }

    /// <summary>Closing the program drops its connection to the unit.</summary>
    [CollectionDefinition("UnitClose")]
    public class UnitCloseCollection : ICollectionFixture<UnitFixture> { }

    [Collection("UnitClose")]
    public class UnitCloseTests
    {
        /// <summary>
        /// Its own fixture, so closing the form here leaves the Unit collection's form connected.
        /// </summary>
        readonly UnitFixture _app;
        public UnitCloseTests(UnitFixture app) { _app = app; }

        [Fact]
        public void ClosingTheProgramDisconnects()
        {
            // One client while connected; the count must reach 0 within 10 s of closing the form.
            Assert.Equal(1, _app.Unit.Clients);
            _app.Form.Close();
            Assert.True(Ui.PumpUntil(() => _app.Unit.Clients == 0, 10));
        }
    }
}
