namespace ELVOVIO
{
    /// <summary>
    /// One complete set of settings. Fields, not properties, because callers pass them by ref.
    /// </summary>
    public class UserSettings
    {
        public SystemSettings SysSettings = new SystemSettings();
        public DeviceSettings DevSettings = new DeviceSettings();
    }
}
