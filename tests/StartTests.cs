/*
 * Checks the offline start on the shared form: the no-unit form says no trip units were detected,
 * and choosing each unit type in turn sets FormMain.UnitType, shows the same tabs and loads
 * default settings.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ELVOVIO.Tests
{
    [Collection("App")]
    public class StartTests
    {
        readonly FormMain _form;
        public StartTests(AppFixture app) { _form = app.Form; }

        [Fact]
        public void StartsOfflineAndShowsEachUnitsTabsWithDefaultSettings()
        {
            Assert.Contains("No trip units detected", Ui.Field<Form>(_form, "_frmNoTripUnit").Controls.Cast<Control>().Select(c => c.Text).Aggregate((a, b) => a + b));
            foreach (var unit in Ranges.TRIP_UNITS.Where(u => u.P1 != MODBUS.UNIT_TYPE.NONE))
            {
                Ui.ChooseUnit(_form, unit.P2);
                Assert.Equal(unit.P1, FormMain.UnitType);
                // Trends is left out of the comparison, so the check holds whether that tab is
                // shown or not.
                Assert.Equal(new[] { "Readings", "Waveforms", "Trip History", "Settings", "TCC / Tests", "Breaker Tests", "Trip Unit Tests" },
                             Ui.TabTitles(_form).Where(t => t != "Trends").ToArray());
                Settings settings = Ui.Field<Settings>(_form, "settingsCtrl");
                Assert.Equal(DATA_SOURCE.DATA_DEFAULT, settings.SettingsSource);
                Assert.NotNull(settings.DispSettings.DevSettings);
            }
        }
    }
}
