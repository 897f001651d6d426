namespace LANBENO.Common.Properties
{
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so the run thread and the UI thread can use it together.
        /// ScriptRunner reads ConfigProfileName off the UI thread.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Empty means the folder of the assembly (Helper.GetWorkingDirectory).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WorkingDirectory
        {
            get { return ((string)(this["WorkingDirectory"])); }
            set { this["WorkingDirectory"] = value; }
        }

        /// <summary>
        /// This is a file name only. SettingsManager joins it to the working directory with a
        /// backslash.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LANBENOConfiguration.xml")]
        public string Configfilename
        {
            get { return ((string)(this["Configfilename"])); }
            set { this["Configfilename"] = value; }
        }

        /// <summary>
        /// GetCurrentScriptSettings takes the ScriptSetting row whose ProfileName equals this
        /// value. A name with no row gives a new, empty row.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public string ConfigProfileName
        {
            get { return ((string)(this["ConfigProfileName"])); }
            set { this["ConfigProfileName"] = value; }
        }
    }
}
