using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ELVOVIO.Tests
{
    /// <summary>
    /// Answers the program's modal dialogs from a timer, as a user would: a file dialog gets a
    /// path and its Open/Save button, a print dialog its Print (or Cancel) button, a message box
    /// is read and closed with its first button; any other form goes to <c>other</c>.
    /// </summary>
    static class Dialogs
    {
        public static List<string> Answer(Action act, string path = null, bool cancel = false, Action<Form> other = null)
        {
            var msgs = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        msgs.Add(Ui.Field<string>(f, "msgbox_text"));
                        Ui.Field<Button[]>(f, "buttons").First(b => b != null).PerformClick();
                    }
                    else if (f.GetType().Name == "DialogForm")
                    {
                        object dlg = Ui.Field<object>(f, "owner");
                        // Clicks are posted, so a box the click opens is answered by a later tick.
                        if (dlg is FileDialog)
                        {
                            Ui.Field<ComboBox>(dlg, "fileNameComboBox").Text = path;
                            f.BeginInvoke((Action)Ui.Field<Button>(dlg, "openSaveButton").PerformClick);
                        }
                        else if (dlg is PrintDialog)
                            Ui.Field<Button>(dlg, cancel ? "cancel_button" : "accept_button").PerformClick();
                    }
                    else if (f.Modal)
                        other?.Invoke(f);
                }
            };
            timer.Start();
            try { act(); Ui.PumpUntil(() => false, 0.3); }
            finally { timer.Stop(); timer.Dispose(); }
            return msgs;
        }
    }

    [Collection("App")]
    public class FileTests : IDisposable
    {
        readonly FormMain _form;
        readonly string _dir;

        public FileTests(AppFixture app)
        {
            _form = app.Form;
            _dir = Path.Combine(Path.GetTempPath(), "elvovio-file-tests");
            Directory.CreateDirectory(_dir);
            // Emptied rather than removed, as the trends Store As never overwrites a file.
            foreach (string file in Directory.GetFiles(_dir)) File.Delete(file);
            // Mono's file dialogs start in the last folder any run used (~/.mono/mwf_config), else
            // the Desktop, and refuse every name while that folder is missing; a user would first
            // browse to one that exists.
            Get<OpenFileDialog>("openFileDialog1").InitialDirectory = Get<SaveFileDialog>("saveFileDialog1").InitialDirectory = _dir;
        }

        /// <summary>
        /// Leaves the shared window as a fresh start has it for the next test: default settings
        /// (there is no menu way back from a file's settings) on the first unit.
        /// </summary>
        public void Dispose()
        {
            Get<Settings>("settingsCtrl").SettingsSource = DATA_SOURCE.DATA_DEFAULT;
            var msgs = Dialogs.Answer(() =>
            {
                Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_GF).P2);
                Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_II).P2);
            });
            Assert.Empty(msgs);
        }

        T Get<T>(string name) => Ui.Field<T>(_form, name);

        /// <summary>A file of tests/data, in the format the program's own save writes.</summary>
        internal static string Data(string name) =>
            Path.Combine(Path.GetDirectoryName(typeof(FileTests).Assembly.Location), "..", "..", "..", "data", name);

        /// <summary>The file without its lines that name the program version or the save time.</summary>
        static string[] Content(string file) =>
            File.ReadAllLines(file).Where(l => !l.StartsWith("SaveTime=") && !l.StartsWith("Source=")).ToArray();

        void Select(string tab) { Get<TabControl>("tabControl").SelectedTab = Get<TabPage>(tab); Application.DoEvents(); }

        /// <summary>
        /// Clicks a menu item or toolbar button, or one of the item's sub-items, as a user does: both
        /// must be enabled.
        /// </summary>
        List<string> Click(string item, string path = null, Action<Form> other = null, int sub = -1)
        {
            ToolStripItem menu = Get<ToolStripItem>(item);
            Assert.True(menu.Enabled, menu.Text + " is disabled");
            if (sub >= 0)
            {
                menu = ((ToolStripMenuItem)menu).DropDownItems[sub];
                Assert.True(menu.Enabled, menu.Text + " is disabled");
            }
            return Dialogs.Answer(() => menu.PerformClick(), path, other: other);
        }

        List<Bitmap> Print(List<string> msgs, ToolStripItem menu = null) => Ui.Print(_form, msgs, menu);

        /// <summary>Pages with ink on them beyond the header lines.</summary>
        static bool Inked(Bitmap page)
        {
            int dark = 0;
            for (int y = 0; y < page.Height; y += 2)
                for (int x = 0; x < page.Width; x += 2)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5) dark++;
            return dark > 500;
        }

        /// <summary>Whether the right part of a page, between two heights, holds a trace of this colour.</summary>
        static bool Traced(Bitmap page, Color color, float top, float bottom)
        {
            int n = 0;
            for (int y = (int)(top * page.Height); y < bottom * page.Height; y++)
                for (int x = page.Width / 3; x < page.Width * 9 / 10; x++)
                {
                    Color c = page.GetPixel(x, y);
                    if (Math.Abs(c.R - color.R) + Math.Abs(c.G - color.G) + Math.Abs(c.B - color.B) < 60) n++;
                }
            return n > 100;
        }

        /// <summary>Device > System Settings, choosing the newest firmware, as offline work starts.</summary>
        void SystemSettings()
        {
            Select("tabSettings");
            Click("systemSettingsToolStripMenuItem", other: f =>
            {
                var fw = Ui.Field<ComboBox>(f, "cBoxFrmVer");
                fw.SelectedIndex = fw.Items.Count - 1;
                Ui.Field<Button>(f, "buttonOK").PerformClick();
            });
        }

        [Fact]
        public void SettingsSaveOpenPrintAndAlteredFileRefused()
        {
            Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_II).P2);
            var settings = Get<Settings>("settingsCtrl");
            settings.FrmRev = null;   // as at start, before System Settings names one
            Select("tabSettings");
            Assert.True(settings.SettingsAvailable);
            var lt = Ui.Field<NumericUpDown>(settings, "numUpDownLTpickup");
            lt.Text = (lt.Maximum + 1000).ToString();
            Assert.Equal(lt.Maximum, lt.Value);
            lt.Value = lt.Minimum;
            // Ground fault switched off and on again, then a type chosen: its delay and slope boxes offer their first entries.
            var gfMode = Ui.Field<ComboBox>(settings, "cBoxGFMode");
            gfMode.SelectedIndex = 0;
            gfMode.SelectedIndex = 1;
            Ui.Field<ComboBox>(settings, "cBoxGFType").SelectedIndex = 0;
            Assert.Equal(0, Ui.Field<ComboBox>(settings, "cBoxGFdelay").SelectedIndex);
            Assert.Equal(0, Ui.Field<ComboBox>(settings, "cBoxGFSlope").SelectedIndex);

            string file = Path.Combine(_dir, "settings.xml");
            Assert.Empty(Click("saveAsToolStripMenuItem", file));
            Assert.Empty(Click("saveToolStripMenuItem"));
            lt.Value = lt.Maximum;
            Assert.Equal(new[] { "Settings changed locally!\r\nContinue opening file?" }, Click("openToolStripMenuItem", file));
            Assert.Equal(DATA_SOURCE.DATA_FILE, settings.SettingsSource);
            Assert.Equal(lt.Minimum, lt.Value);

            File.WriteAllText(file, File.ReadAllText(file).Replace("<LTDelay>", "<LTDelay>1"));
            Assert.Contains("The File Has Been Altered!", Click("openToolStripMenuItem", file).Last());
            Assert.Equal(lt.Minimum, lt.Value);

            var msgs = new List<string>();
            var pages = Print(msgs);
            Assert.Empty(msgs);
            Assert.Equal(5, pages.Count);
            Assert.All(pages, p => Assert.True(Inked(p)));
        }

        [Fact]
        public void TccFollowsSettingsSavesOpensPrints()
        {
            Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_II).P2);
            SystemSettings();
            var dev = Get<Settings>("settingsCtrl").DispSettings.DevSettings;
            Select("tabTCC");
            var tcc = Get<TCC>("tccCtrl");
            // Plot TCC asks whether to clear the test data: Yes.
            Assert.Single(Dialogs.Answer(() => Ui.Field<Button>(tcc, "btnPlotTCC").PerformClick()));
            var grid = Ui.Field<DataGridView>(tcc, "gridTCCTripData");
            double pickup = dev.LTPickup / 10D, delay = dev.LTDelay / 10D;
            grid.Rows[0].Cells[0].Value = "LT";
            grid.Rows[0].Cells[1].Value = (3 * pickup).ToString();
            grid.Rows[0].Cells[2].Value = (4 * delay).ToString();
            Assert.Equal((4 * delay * 0.8264).ToString("F2") + " - " + (4 * delay * 1.2345).ToString("F2"), grid.Rows[0].Cells[3].Value);
            Assert.Equal("PASS", grid.Rows[0].Cells[4].Value);

            string file = Path.Combine(_dir, "tcc.xml");
            Assert.Empty(Click("saveAsToolStripMenuItem", file));
            Assert.Empty(Click("saveToolStripMenuItem"));
            Dialogs.Answer(() => Ui.Field<Button>(tcc, "btnClearTCCtrips").PerformClick());
            Assert.Equal("", grid.Rows[0].Cells[1].Value);
            Assert.Empty(Click("openToolStripMenuItem", file));
            Assert.Equal((3 * pickup).ToString(), grid.Rows[0].Cells[1].Value);
            Assert.Equal("PASS", grid.Rows[0].Cells[4].Value);

            var msgs = new List<string>();
            var pages = Print(msgs);
            Assert.Empty(msgs);
            Assert.Equal(8, pages.Count);
        }

        [Fact]
        public void TccSavedBeforeAnyFirmwareIsChosenReopens()
        {
            Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_II).P2);
            Get<Settings>("settingsCtrl").FrmRev = null;   // as at start, before System Settings names one
            Select("tabTCC");
            var tcc = Get<TCC>("tccCtrl");
            var mech = Ui.Field<TextBox>(tcc, "txtBoxMechTime");
            mech.Text = "42";
            Ui.Call(tcc, "txtBoxMechTime_Leave", mech, EventArgs.Empty);
            string file = Path.Combine(_dir, "tcc.xml");
            Assert.Empty(Click("saveAsToolStripMenuItem", file));
            mech.Text = "";
            Assert.Empty(Click("openToolStripMenuItem", file));
            Assert.Equal("42", mech.Text);
        }

        [Theory]
        [InlineData("tabTests", "testsCtrl", "gridBrkTestIn", 3)]
        [InlineData("tabTestsTU", "testsTripUnitCtrl", "gridTripUnitTests", 2)]
        public void TestRowsSaveOpenPrint(string tab, string ctrl, string gridName, int pageCount)
        {
            Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_II).P2);
            Select(tab);
            var grid = Ui.Field<TextGridView>(Get<UserControl>(ctrl), gridName);
            var cell = grid.Cells.SelectMany(r => r).First(c => !c.ReadOnly && c.WidthType != TextGridCell.WIDTH_TYPE.NONE);
            var other = Ui.Field<TextGridView>(Get<UserControl>(ctrl), "gridOther").Cells[0][0];
            cell.Text = "12.5";
            other.Text = "Contacts \"A\", B cleaned";

            // Through the toolbar this time.
            string file = Path.Combine(_dir, "tests.csv");
            Assert.Empty(Click("toolStripButtonSaveAs", file));
            Assert.Empty(Click("toolStripButtonSave"));
            cell.Text = other.Text = "";
            Assert.Empty(Click("toolStripButtonOpen", file));
            Assert.Equal("12.5", cell.Text);
            Assert.Equal("Contacts \"A\", B cleaned", other.Text);

            var msgs = new List<string>();
            Assert.Equal(pageCount, Print(msgs).Count);
            Assert.Empty(msgs);
        }

        [Theory]
        [InlineData("tabWaveforms", "waveforms.cff")]
        [InlineData("tabTripHistory", "triphistory.cff")]
        public void CaptureFileOpensSavesPrints(string tab, string data)
        {
            Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_II).P2);
            Select(tab);
            Assert.Empty(Click("openToolStripMenuItem", Data(data)));
            string file = Path.Combine(_dir, data);
            Assert.Empty(Click("saveAsToolStripMenuItem", file));
            Assert.Equal(Content(Data(data)), Content(file));
            Assert.Empty(Click("openToolStripMenuItem", file));
            Assert.Empty(Click("saveToolStripMenuItem"));
            Assert.Equal(Content(Data(data)), Content(file));

            var msgs = new List<string>();
            var pages = Print(msgs);
            Assert.Empty(msgs);
            Assert.All(pages, p => Assert.True(Inked(p)));
            // The 7-channel capture prints its voltage traces in the top band, offline too.
            if (tab == "tabWaveforms")
                Assert.True(Traced(pages[0], DisplayConv.COLORS[1], 0.15f, 0.4f));
        }

        [Fact]
        public void TrendsOpenCsvStoreAsBinAndCsv()
        {
            Properties.Settings.Default["TrendsEnabled"] = true;
            try
            {
                Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_GF).P2);
                Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_II).P2);
                Select("tabTrends");
                Assert.Empty(Click("openToolStripMenuItem", Data("trends.csv")));
                // The first record's status shows as an event marker; a redraw disposes the old one.
                Control marker = Ui.Field<Panel>(Get<Trends>("trendsCtrl"), "pnlEvents").Controls[0];
                string bin = Path.Combine(_dir, "trends.bin"), csv = Path.Combine(_dir, "trends.csv");
                Assert.Empty(Click("saveAsToolStripMenuItem", bin));
                Assert.Empty(Click("openToolStripMenuItem", bin));
                Assert.True(marker.IsDisposed);
                Assert.Empty(Click("saveAsToolStripMenuItem", csv));
                // The lines past the program version and save time are the records as they were.
                Assert.Equal(File.ReadAllLines(Data("trends.csv")).Skip(5), File.ReadAllLines(csv).Skip(5));
                Assert.False(Get<ToolStripMenuItem>("saveToolStripMenuItem").Enabled);
            }
            finally
            {
                Properties.Settings.Default["TrendsEnabled"] = false;
            }
        }

        void Link(CommIntf.CONNECTION link) =>
            typeof(Model).GetField("_connection", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Ui.Field<Model>(Ui.Field<Presenter>(_form, "_presenter"), "_model"), link);

        /// <summary>
        /// The AC-PRO page comes with an AC-PRO unit on the link ConfigureTabs gives it (USBD); its
        /// File items carry Settings and Trip History sub-items.
        /// </summary>
        [Fact]
        public void ElvovioTabSettingsAndTripHistorySubItems()
        {
            try
            {
                // Nothing here makes a USBD link, so the model is told it has one, as it would be
                // on connecting, and the presenter's reconfiguration is run as the model runs it.
                Link(CommIntf.CONNECTION.USBD);
                FormMain.UnitType = MODBUS.UNIT_TYPE.ELVOVIO;
                Assert.Empty(Dialogs.Answer(() => _form.ReconfigureUnit(CommIntf.CONNECTION.USBD)));
                // The unit's settings and last trip, as the model hands over its register blocks.
                var ac = Get<ELVOVIO>("elvovioCtrl");
                var fed = Dialogs.Answer(() =>
                {
                    ac.DevSettingsRegs1Ex = new MODBUS.DevSettingsRegs1Ex { RangeMultiplier = 1 };
                    ac.DevSettingsRegs1 = new MODBUS.DevSettingsRegs1 { CTRating = 80, LTPickup = 60, LTDelay = 8, STPickup = 240, STDelay = 2, GFPickup = 24, GFDelay = 1, InstantPickup = 480, UBPickup = 20, UBDelay = 10 };
                    ac.DevSettingsRegs1Ex2 = new MODBUS.DevSettingsRegs1Ex2 { QTInstPickup = 240 };
                    _form.SetSystemSettings(ac.DevSettingsRegs1);
                    _form.ProcessSettings3(new MODBUS.DevSettingsRegs1Ex3());
                    _form.ProcessTripHist(new MODBUS.TripHistRegs1 { Type = 1, LT = 2, ST = 1, Ia = 95, Ib = 90, Ic = 98 });
                    _form.ProcessTripHistExt(new MODBUS.TripHistRegs1Ex());
                });
                Assert.Empty(fed);
                var lt = Ui.Field<NumericUpDown>(ac, "numUpDownLTpickup");
                Assert.Equal(600, lt.Value);
                string settings = Path.Combine(_dir, "acpro.xml"), trips = Path.Combine(_dir, "acpro.cff");
                Assert.Empty(Click("saveAsToolStripMenuItem", settings, sub: 0));
                Assert.Empty(Click("saveAsToolStripMenuItem", trips, sub: 1));
                lt.Value = lt.Minimum;
                Assert.Equal(new[] { "Settings changed locally!\r\nContinue opening file?" }, Click("openToolStripMenuItem", settings, sub: 0));
                Assert.Equal(600, lt.Value);
                Assert.Equal(DATA_SOURCE.DATA_FILE, ac.SettingsSource);
                ac.TripHist = new TripHist();
                Assert.Empty(Click("openToolStripMenuItem", trips, sub: 1));
                Assert.Equal(DATA_SOURCE.DATA_FILE, ac.TripHistorySource);
                Assert.Equal(950u, ac.TripHist.TripBuf[0].Ia);
                Assert.Empty(Click("saveToolStripMenuItem", sub: 0));
                Assert.Empty(Click("saveToolStripMenuItem", sub: 1));

                var msgs = new List<string>();
                var print = Get<ToolStripMenuItem>("printToolStripMenuItem");
                Assert.True(print.Enabled);
                Assert.NotEmpty(Print(msgs, print.DropDownItems[0]));
                Assert.NotEmpty(Print(msgs, print.DropDownItems[1]));
                Assert.Empty(msgs);
            }
            finally
            {
                Link(CommIntf.CONNECTION.NONE);
            }
        }
    }
}
