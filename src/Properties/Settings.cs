using System.Configuration;

namespace ELVOVIO.Properties
{
    /// <summary>
    /// User settings, stored per user. The code reads them by name through the indexer and unboxes
    /// them, so each property's type is the type the readers expect.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Phase colour set: "PhaseColorsUSA", "PhaseColorsCanada" or "PhaseColorsEU".
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("PhaseColorsUSA")]
        public string PhaseColors { get { return (string)this["PhaseColors"]; } set { this["PhaseColors"] = value; } }

        /// <summary>
        /// File name of the user's logo for printed pages; empty for none.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string LogoFile { get { return (string)this["LogoFile"]; } set { this["LogoFile"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TrendsEnabled { get { return (bool)this["TrendsEnabled"]; } set { this["TrendsEnabled"] = value; } }

        /// <summary>
        /// Days of trends kept.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("30")]
        public ushort TrendsStoreTime { get { return (ushort)this["TrendsStoreTime"]; } set { this["TrendsStoreTime"] = value; } }

        /// <summary>
        /// Seconds between stored trend records.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("40")]
        public ushort TrendsStorePeriod { get { return (ushort)this["TrendsStorePeriod"]; } set { this["TrendsStorePeriod"] = value; } }

        /// <summary>
        /// Folder of the trend files; chosen in the Trends dialog.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string TrendsLocation { get { return (string)this["TrendsLocation"]; } set { this["TrendsLocation"] = value; } }

        /// <summary>
        /// 1 to 4 log only the header of received messages; other values log them whole.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public ushort LogLevel { get { return (ushort)this["LogLevel"]; } set { this["LogLevel"] = value; } }

        /// <summary>
        /// Seconds between reading requests.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public ushort ScanPeriod { get { return (ushort)this["ScanPeriod"]; } set { this["ScanPeriod"] = value; } }

        /// <summary>
        /// Seconds to wait for a response.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2")]
        public decimal ResponseTimeout { get { return (decimal)this["ResponseTimeout"]; } set { this["ResponseTimeout"] = value; } }

        [UserScopedSetting, DefaultSettingValue("3")]
        public ushort RetriesPerRequest { get { return (ushort)this["RetriesPerRequest"]; } set { this["RetriesPerRequest"] = value; } }
    }
}
