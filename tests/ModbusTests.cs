/*
 * Runs the main form against a Modbus TCP server on the local machine that serves a UnitState, and
 * checks readings, getting and applying settings, clearing alarms and trip history, and breaker
 * control. The fixture lets the form start offline, closes its no-unit form, then builds and
 * connects a Presenter itself. Each test changes or reads the unit state under lock(_unit) and
 * pumps the message loop until the form and the unit agree, giving up after 10 s.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TripUnit;
using Xunit;

namespace ELVOVIO.Tests
{
    /// <summary>
    /// FormMain started by a host over Modbus TCP against the stand-in's registers. The runner's
    /// arguments make FormMainShown take the standalone branch (no unit found, offline); then the
    /// fixture runs what its hosted branch runs for "127.0.0.1:PORT ADDR UNIT X".
    /// </summary>
    public class ModbusFixture : IDisposable
    {
        public const ushort PORT = 50502;
        public UnitState Unit { get; } = new UnitState();
        public FormMain Form { get; }
        readonly ModbusServer _server;

        public ModbusFixture()
        {
            // Timing is set in memory before the form is built, so the model made below starts
            // with a 1 s scan, a 2 s timeout and 3 retries.
            Properties.Settings.Default["ScanPeriod"] = (ushort)1;
            Properties.Settings.Default["ResponseTimeout"] = 2m;
            Properties.Settings.Default["RetriesPerRequest"] = (ushort)3;
            _server = new ModbusServer(Unit);
            _server.Start(PORT);
            Ui.ForgetFormMain();
            Form = new FormMain();
            Form.Show();
            // Waits up to 30 s for the offline search to give up and show its no-unit form before
            // the hosted start replaces it.
            Ui.PumpUntil(() => Ui.Field<Form>(Form, "_frmNoTripUnit")?.Visible == true, 30);
            Form.CloseNoTripUnit();
            Presenter presenter = new Presenter((Model)Ui.Call(Form, "InitModel", CommIntf.CONNECTION.NET_MODBUS), Form);
            // The presenter lives in a private static field of FormMain, so it is set by
            // reflection; ForgetFormMain cleared it above.
            typeof(FormMain).GetField("_presenter", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, presenter);
            presenter.GetConnected(CommIntf.CONNECTION.NET_MODBUS, string.Empty, "127.0.0.1", PORT, Unit.RS485.RS485Addr, Unit.UnitType);
            Form.ShowConnectionStatus();
        }

        /// <summary>
        /// Disconnected as closing the form does, which stops the updates.
        /// </summary>
        public void Dispose()
        {
            // Disconnects first so updates stop before the form is disposed and the server
            // stopped.
            Ui.Field<Presenter>(Form, "_presenter").Disconnect();
            Form.Dispose();
            _server.Stop();
            Ui.ForgetFormMain();
        }
    }

    [CollectionDefinition("Modbus")]
    public class ModbusCollection : ICollectionFixture<ModbusFixture> { }

    [Collection("Modbus")]
    public class ModbusTests
    {
        readonly FormMain _form;
        readonly UnitState _unit;
        readonly Settings _settings;

        public ModbusTests(ModbusFixture app)
        {
            _form = app.Form;
            _unit = app.Unit;
            _settings = Ui.Field<Settings>(_form, "settingsCtrl");
            // Every test starts with the Settings tab selected.
            Ui.Field<TabControl>(_form, "tabControl").SelectedTab = Ui.Field<TabPage>(_form, "tabSettings");
        }

        static Action<Form> Press(string button) => f => f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();

        /// <summary>
        /// Runs the check under the same lock the tests take when they write the unit state.
        /// </summary>
        bool Locked(Func<bool> done) { lock (_unit) return done(); }

        /// <summary>Get Current Settings, once the unit's settings differ from the shown ones.</summary>
        void GetSettings()
        {
            // Raising ST pickup by 600 makes the unit's value differ from the shown one, so the
            // wait below can only pass after a fresh read.
            lock (_unit) _unit.DevSettings.STPickup += 600;
            Ui.Call(_form, "BtnGetCurrentSettings_Click", null, EventArgs.Empty);
            Assert.True(Ui.PumpUntil(() => Locked(() => _settings.CollectSettings().STPickup == _unit.DevSettings.STPickup), 10));
        }

        [Fact]
        public void HostedStartShowsReadingsAndGetShowsTheUnitsSettings()
        {
            Assert.True(Ui.PumpUntil(() => UnitTests.Text(_form, "readingsCtrl", "segIa") == _unit.Ia.ToString(), 10));
            Assert.Equal("Connected to: " + _unit.BreakerName, Ui.Field<ToolStripStatusLabel>(_form, "toolStripStatusLabelConnected").Text);
            Assert.Contains("Settings", Ui.TabTitles(_form));
            GetSettings();
            Assert.Equal(DATA_SOURCE.DATA_TRIP_UNIT, _settings.SettingsSource);
        }

        [Fact]
        public void ApplyWritesTheDeviceSettingsToTheUnit()
        {
            GetSettings();
            NumericUpDown stPickup = Ui.Field<NumericUpDown>(_settings, "numUpDownSTpickup");
            // One increment above the shown value, so applying must change the unit's value.
            decimal wanted = stPickup.Value + stPickup.Increment;
            stPickup.Value = wanted;
            // The first dialog takes the last four characters of the trip unit serial as the
            // security code; the second is confirmed with Yes.
            UnitTests.Answer(() => Ui.Call(_form, "BtnSendSettings_Click", null, EventArgs.Empty),
                f => UnitTests.Type(f, _unit.SerialTU.Substring(_unit.SerialTU.Length - 4)), Press("Yes"));
            Assert.True(Ui.PumpUntil(() => Locked(() => _unit.DevSettings.STPickup == wanted), 10));
            // Read back: the form shows the unit's settings as unchanged again.
            Assert.True(Ui.PumpUntil(() => !Ui.Field<bool>(_form, "_settingsChanged"), 10));
        }

        [Fact]
        public void ClearAlarmsAndClearTripHistoryWriteTheirCommandsAndReadBack()
        {
            Readings readings = Ui.Field<Readings>(_form, "readingsCtrl");
            TripHistory trips = Ui.Field<TripHistory>(_form, "tripHistoryCtrl");
            // Waits until the unit reports an alarm, so clearing has something to remove.
            Assert.True(Ui.PumpUntil(() => Ui.Field<Dynamics>(readings, "_dynamics").RelAlarms.Alarms != 0, 10));
            UnitTests.Answer(() => Ui.Call(readings, "btnRstAlarms_Click", null, EventArgs.Empty), Press("OK"));
            UnitTests.Answer(() => Ui.Call(trips, "btnClrTripHist_Click", null, EventArgs.Empty), Press("OK"));
            // Both commands are checked by reading back: no alarms, no trip buffers, and trip
            // history that comes from the unit.
            Assert.True(Ui.PumpUntil(() => Ui.Field<Dynamics>(readings, "_dynamics").RelAlarms.Alarms == 0 && trips.TripHist.NumBufs == 0
                                           && trips.TripHistorySource == DATA_SOURCE.DATA_TRIP_UNIT, 10));
            Assert.True(Locked(() => _unit.Trips.Count == 0));
        }

        [Fact]
        public void BreakerControlTripsAndClosesTheBreaker()
        {
            lock (_unit)
            {
                // Forced trip is enabled and the relay set to force close, then read into the form
                // before the control dialog is used.
                _unit.DevSettings.ForcedTripEn = 1;
                _unit.DevSettings.ProgRelay = (byte)Ranges.SETTING_STATES.FORCE_CL;
            }
            GetSettings();
            ListView status = Ui.Field<ListView>(Ui.Field<Readings>(_form, "readingsCtrl"), "lstViewStatus");
            foreach ((string button, bool open, string shown) in new[] { ("btnTrip", true, "Breaker open"), ("btnClose", false, "Breaker closed") })
            {
                // BeginInvoke defers the button click and Close until the tick handler has
                // returned; the confirmation the click raises is then answered with Yes by a later
                // tick.
                UnitTests.Answer(() => Ui.Call(_form, "ControlBreakerToolStripMenuItem_Click", null, EventArgs.Empty),
                    f => f.BeginInvoke((Action)(() => { Ui.Field<Button>(f, button).PerformClick(); f.Close(); })), Press("Yes"));
                // Passes only once both the unit's breaker state and the status list's text match
                // the pressed button.
                Assert.True(Ui.PumpUntil(() => Locked(() => _unit.BreakerOpen == open) && status.Items.Cast<ListViewItem>().Any(i => i.Text == shown), 10));
            }
        }
    }
}
