/*
 * Declares one set of members for a trip unit's settings display, so a caller can use either
 * implementer through a single type. The members cover loading settings from a file or the unit,
 * showing them in controls, collecting them back, and writing them to a stream or a printed page.
 */
using System.IO;
using System.Drawing.Printing;
using System.Xml.Linq;

namespace ELVOVIO
{
    /// <summary>
    /// Settings tab of a trip unit: implemented by the Settings control and by the ELVOVIO control.
    /// </summary>
    public interface ISettings
    {
        UserSettings DispSettings { get; set; }
        UserSettings InSettings { get; set; }
        DATA_SOURCE SettingsSource { get; set; }
        NetworkBasicConfig NetworkBasicConfig { get; set; }
        RS485Configuration ModbusConfig { get; set; }
        StatusTU StatusTU { get; set; }
        /// <summary>
        /// These five members have only getters here, so code that holds an ISettings can read them
        /// but cannot set them.
        /// </summary>
        SwVer FrmRev { get; }
        Personality Pers { get; }
        bool SettingsAvailable { get; }
        string Source { get; }
        string SerNumTU { get; }

        /// <summary>
        /// A null rev keeps the firmware revision the implementer already holds.
        /// </summary>
        void UpdateStatus(CommIntf.CONNECTION connection, SwVer rev = null);
        bool ParseSettings(string settingsFile, string snTU);
        XDocument SaveSettings(Stream st, string brkr, string revTU, string revLD, string snTU, string snLD);
        void PrintSettingsPage(PrintPageEventArgs e, ushort page, string fileName, string brkName, string snTU, string snLD, string revTU, string revLD);
        /// <summary>
        /// Both enable methods take the firmware revision as well as the enable flag, and the
        /// settings one also takes the unit type.
        /// </summary>
        void EnableSettingsGrps(bool enable, MODBUS.UNIT_TYPE unit, SwVer rev);
        void EnableVoltageGrps(bool enable, SwVer rev);
        void DisplaySysSettings(string brkr);
        void DisplaySettings(string brkr, DeviceSettings settings);
        void SetPersonality(Personality pers);
        DeviceSettings CollectSettings();
        bool OpenSysSet(CommIntf.CONNECTION connection, MODBUS.UNIT_TYPE unit);
        void PopulateControls();
    }
}
