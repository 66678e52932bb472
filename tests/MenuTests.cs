/*
 * Drives the main form's menu items with PerformClick on the one offline form the App collection
 * shares, and checks what each changes: the selected tab, phase colours, the stored logo and its
 * printout, a saved screenshot, timing and log settings, a zipped log bundle, the About text and
 * offline unit settings. A modal dialog blocks the click until it closes, so each test first arms
 * Answer, whose timer ticks inside that dialog's message loop and fills the dialog in. Tests that
 * change persisted settings reload them to prove they were saved, and put fixed values back in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using AppSettings = ELVOVIO.Properties.Settings;

namespace ELVOVIO.Tests
{
    /// <summary>
    /// View, Help and offline Device menu items, clicked as a user does; their dialogs are
    /// answered as they open.
    /// </summary>
    [Collection("App")]
    public class MenuTests
    {
        /// <summary>
        /// The form shared by every test in the App collection, so state one test leaves is seen by
        /// the next.
        /// </summary>
        readonly FormMain _form;
        public MenuTests(AppFixture app)
        {
            _form = app.Form;
            // Chooses the same unit type before every test, since another test in the collection
            // may have left a different unit chosen; the list entry is found by its type (P1) and
            // chosen by its name (P2).
            Ui.ChooseUnit(_form, Ranges.TRIP_UNITS.First(u => u.P1 == MODBUS.UNIT_TYPE.ELVOVIO_II).P2);
        }

        /// <summary>
        /// Reads a private field of the form by reflection, searching its base types as well.
        /// </summary>
        T Field<T>(string name) => Ui.Field<T>(_form, name);

        void Click(string item) => Field<ToolStripMenuItem>(item).PerformClick();

        /// <summary>The View menu's item for the tab of that title.</summary>
        ToolStripMenuItem TabItem(string title) => Field<ToolStripMenuItem[]>("_viewMenuItems").First(i => i.Text == title);

        /// <summary>
        /// Acts on the first visible form that matches once it shows, from a timer that runs in
        /// the modal dialog's message loop.
        /// </summary>
        static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            // Armed before the click: PerformClick does not return while the dialog is modal, and
            // a Windows Forms timer still ticks every 50 ms in the dialog's nested message loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                // Disposed before acting, so the tick cannot fire again while act runs or after it
                // closes the dialog; if nothing ever matches, the timer keeps ticking.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Matches by form type; the cast holds because the match has just checked it.
        /// </summary>
        static void Answer<T>(Action<T> act) where T : Form => Answer(f => f is T, f => act((T)f));

        /// <summary>Types the path into a (Mono) file dialog and confirms it.</summary>
        static void AnswerFile(FileDialog dialog, string path) =>
            Answer(f => f == Ui.Field<Form>(dialog, "form"), f =>
            {
                // Reaches the Mono dialog's private file-name box and open/save button by field
                // name, then confirms as a user would.
                Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Ui.Field<Button>(dialog, "openSaveButton").PerformClick();
            });

        /// <summary>
        /// A new GUID name on each call, so runs do not share a file.
        /// </summary>
        static string TempFile(string ext) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);

        [Fact]
        public void ViewTabItemSelectsItsTab()
        {
            TabItem("Trip History").PerformClick();
            Assert.Same(Field<TabPage>("tabTripHistory"), Field<TabControl>("tabControl").SelectedTab);
            // Checked shows that the View item follows the selected tab.
            Assert.True(TabItem("Trip History").Checked);
        }

        [Fact]
        public void PhaseColorsRecolourTheWaveformsAndAreKept()
        {
            try
            {
                Click("phaseColorsEUToolStripMenuItem");
                Assert.Equal(DisplayConv.COLORS_EU[0], Ui.Field<Label>(Field<Waveforms>("waveformsCtrl"), "lblWaveVa").ForeColor);
                // Reload rereads the stored settings, so the next assertion proves the choice was
                // saved, not just held in memory.
                AppSettings.Default.Reload();
                Assert.Equal("PhaseColorsEU", AppSettings.Default.PhaseColors);
            }
            finally
            {
                // Restores the USA colours so later tests on the shared form see them.
                Click("phaseColorsUSAToolStripMenuItem");
            }
        }

        [Fact]
        public void LoadLogoKeepsThePictureInTheProgramsFolderAndRemoveLogoForgetsIt()
        {
            string logo = TempFile(".png");
            // A flat magenta 40×20 image, a colour the print check below can pick out among the
            // page's pixels.
            using (var bmp = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Magenta);
                bmp.Save(logo);
            }
            // Armed before the click: the logo path goes into the Open dialog that Load Logo
            // shows.
            AnswerFile(Field<OpenFileDialog>("openFileDialog1"), logo);
            Click("loadLogoToolStripMenuItem");
            // The Waveforms tab is selected and a capture opened into it, so File > Print has a
            // Waveforms report to draw.
            TabItem("Waveforms").PerformClick();
            AnswerFile(Field<OpenFileDialog>("openFileDialog1"), FileTests.Data("waveforms.cff"));
            Click("openToolStripMenuItem");
            // The Waveforms report sets the logo right of the capture date, in the top right of the page.
            Func<bool> printed = () =>
            {
                // Ui.Print draws a portrait page on an 850×1100 bitmap. The check counts columns
                // in the right half (x 425 to 849) holding a magenta pixel in the top fifth (y 0
                // to 219); more than 10 such columns means the logo was drawn.
                Bitmap page = Ui.Print(_form, new List<string>())[0];
                return Enumerable.Range(page.Width / 2, page.Width / 2).Count(x => Enumerable.Range(0, page.Height / 5)
                    .Any(y => page.GetPixel(x, y).ToArgb() == Color.Magenta.ToArgb())) > 10;
            };
            Assert.True(printed());

            // MakeTimeStampedName returns a path in the program's folder; only its directory is
            // used, to find where the logo was copied.
            string folder = Path.GetDirectoryName((string)Ui.Call(_form, "MakeTimeStampedName", "x", ".x"));
            Assert.True(File.Exists(Path.Combine(folder, Path.GetFileName(logo))));
            Assert.Equal(Path.GetFileName(logo), AppSettings.Default.LogoFile);
            Assert.True(Field<ToolStripMenuItem>("removeLogoToolStripMenuItem").Enabled);

            // Mono's message box class is matched by type name; Yes confirms the removal.
            Answer(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.Yes);
            Click("removeLogoToolStripMenuItem");
            Assert.Equal("", AppSettings.Default.LogoFile);
            Assert.False(Field<ToolStripMenuItem>("removeLogoToolStripMenuItem").Enabled);
            // The same print check now fails, so the logo is gone from the report.
            Assert.False(printed());
            // Cleans up both the copy in the program's folder and the temp source image.
            File.Delete(Path.Combine(folder, Path.GetFileName(logo)));
            File.Delete(logo);
        }

        [Fact]
        public void SaveScreenWritesThePageWithItsControls()
        {
            TabItem("Settings").PerformClick();
            string png = TempFile(".png");
            // The save path goes into the Save dialog that Save Screen opens.
            AnswerFile(Field<SaveFileDialog>("saveFileDialog1"), png);
            Click("saveScreenToolStripMenuItem");

            using (var image = new Bitmap(png))
            {
                // The saved image is the selected tab page at its own size.
                Assert.Equal(Field<TabControl>("tabControl").SelectedTab.Size, image.Size);
                // Samples every fourth pixel in each direction and counts distinct colours; a page
                // with its controls drawn gives more than 10, a bare background far fewer.
                var colours = Enumerable.Range(0, image.Width / 4).SelectMany(x => Enumerable.Range(0, image.Height / 4)
                    .Select(y => image.GetPixel(x * 4, y * 4))).Distinct().Count();
                Assert.True(colours > 10, colours + " colours: the controls are missing");
            }
        }

        [Fact]
        public void TimingIsSavedAndAppliedToTheTimers()
        {
            try
            {
                // Values chosen to differ from the 1, 2 and 3 that finally and the fixtures set,
                // so a change is visible.
                Answer<FormTiming>(f =>
                {
                    Ui.Field<NumericUpDown>(f, "numUpDnScanPeriod").Value = 3;
                    Ui.Field<NumericUpDown>(f, "numUpDnResponseTimeout").Value = 1.5m;
                    Ui.Field<NumericUpDown>(f, "numUpDnRetries").Value = 5;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                });
                Click("timingToolStripMenuItem");

                AppSettings.Default.Reload();
                // Compared as boxed objects, so the types must match too: ushort for period and
                // retries, decimal for the timeout.
                Assert.Equal(new object[] { (ushort)3, 1.5m, (ushort)5 },
                    new object[] { AppSettings.Default.ScanPeriod, AppSettings.Default.ResponseTimeout, AppSettings.Default.RetriesPerRequest });
                // The model is reached through the presenter's private field; its timers take
                // milliseconds, so a 3 s scan gives 3000 and a 1.5 s timeout gives 1500.
                object model = Ui.Field<object>(Ui.Field<Presenter>(_form, "_presenter"), "_model");
                Assert.Equal(3000, Ui.Field<Timer>(model, "_timerRequest").Interval);
                Assert.Equal(1500, Ui.Field<Timer>(model, "_timerTimeout").Interval);
            }
            finally
            {
                // Puts back 1, 2 and 3 and saves them, the same timing the Modbus and Unit
                // fixtures set.
                AppSettings.Default.ScanPeriod = 1;
                AppSettings.Default.ResponseTimeout = 2;
                AppSettings.Default.RetriesPerRequest = 3;
                AppSettings.Default.Save();
            }
        }

        [Fact]
        public void ConfigureLogsSavesTheLogLevel()
        {
            try
            {
                Answer<FormDiagnostics>(f =>
                {
                    // 0 differs from the 1 restored in finally, so the reloaded value shows the
                    // dialog's OK took effect.
                    Ui.Field<NumericUpDown>(f, "numUpDnLogLevel").Value = 0;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                });
                Click("configureLogsToolStripMenuItem");
                AppSettings.Default.Reload();
                Assert.Equal(0, AppSettings.Default.LogLevel);
            }
            finally
            {
                AppSettings.Default.LogLevel = 1;
                AppSettings.Default.Save();
            }
        }

        [Fact]
        public void GetLogsToDesktopZipsTheLogWithSettingsAndTests()
        {
            // The desktop is pointed at a fresh temp folder through XDG_DESKTOP_DIR, which Mono
            // reads for its Desktop folder, so the zip lands where the test can find it and
            // nowhere else.
            string desktop = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(desktop);
            string old = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);     // Mono's Desktop folder
            try
            {
                // The save-location box is found by its Desktop button and answered with that
                // button.
                Answer(f => f is FormMsgBox && f.Controls.Cast<Control>().Any(c => c.Text == "Desktop"),
                       f => f.Controls.Cast<Control>().OfType<Button>().First(b => b.Text == "Desktop").PerformClick());
                Click("getLogsToolStripMenuItem");

                // Single fails if the command wrote no zip or more than one.
                string zip = Directory.GetFiles(desktop, "Logs*.zip").Single();
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    // Entry names are compared in order, so the archive must list them in exactly
                    // this sequence.
                    Assert.Equal(new[] { "Settings.xml", "Diagnostics.xml", "Timing.xml", "Trends.xml", "TripHistory.cff", "Waveforms.cff",
                                         "TCC.xml", "BreakerTests.csv", "TripUnitTests.csv", "Screen.png", CommonStrings.APP_NAME + ".log" },
                                 archive.Entries.Select(e => e.FullName));
                    using (var reader = new StreamReader(archive.GetEntry(CommonStrings.APP_NAME + ".log").Open()))
                        Assert.Contains("Saving logs", reader.ReadToEnd());
                }
            }
            finally
            {
                // Restores the earlier value; a null value removes the variable again. Deleting
                // the folder takes the zip with it.
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", old);
                Directory.Delete(desktop, true);
            }
        }

        [Fact]
        public void AboutNamesTheUnit()
        {
            // Stays null if the About box never opened, and Assert.Contains then fails.
            string text = null;
            Answer<AboutBox>(f =>
            {
                text = Ui.Field<TextBox>(f, "textBoxDescription").Text;
                Ui.Field<Button>(f, "okButton").PerformClick();
            });
            Click("aboutToolStripMenuItem");
            Assert.Contains("Trip Unit: " + Settings.GetUnitName(MODBUS.UNIT_TYPE.ELVOVIO_II), text);
        }

        [Fact]
        public void SystemSettingsOfflineSetTheChosenUnitsSystemSettings()
        {
            TabItem("Settings").PerformClick();
            Answer<FormSysSet>(f =>
            {
                ComboBox version = Ui.Field<ComboBox>(f, "cBoxFrmVer");
                // Chooses the last firmware version in the list.
                version.SelectedIndex = version.Items.Count - 1;
                Ui.Field<NumericUpDown>(f, "numUpDownCT").Value = 1200;
                Ui.Field<RadioButton>(f, "radBtnFreq50").Checked = true;
                Ui.Field<Button>(f, "buttonOK").PerformClick();
            });
            Click("systemSettingsToolStripMenuItem");
            // The dialog's 1200 A CT rating and 50 Hz are looked for in the Settings control's
            // displayed system settings.
            SystemSettings sys = Field<Settings>("settingsCtrl").DispSettings.SysSettings;
            Assert.Equal(1200, sys.CTRating);
            Assert.Equal(50, sys.Frequency);
        }

        [Fact]
        public void ModbusConfigIsKeptForTheNextApply()
        {
            TabItem("Settings").PerformClick();
            Answer<FormRS485>(f =>
            {
                // Choosing serial shows up as Enabled = 1 in the kept configuration, together with
                // address 5.
                Ui.Field<RadioButton>(f, "radBtnSerial").Checked = true;
                Ui.Field<NumericUpDown>(f, "numUpDnAddr").Value = 5;
                Ui.Field<Button>(f, "buttonOK").PerformClick();
            });
            Click("modbusConfigToolStripMenuItem");
            RS485Configuration config = Field<Settings>("settingsCtrl").ModbusConfig;
            Assert.Equal(1, config.Enabled);
            Assert.Equal(5, config.RS485Addr);
        }
    }
}
