/*
 * Exposes five user-scoped settings as typed properties over the string-keyed store of
 * ApplicationSettingsBase. Each property reads and writes the entry whose key equals its own name,
 * casting the stored object to the property's type. Where the user's file holds no value, the
 * DefaultSettingValue attribute on the property supplies it.
 */
namespace My
{
    /// <summary>
    /// The program's user settings, read as My.Settings.Default. ApplicationSettingsBase keeps them
    /// in the user's configuration file; Save writes them there.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps this single instance so that access from several threads is
        /// serialized. Every caller of Default gets this same object, so a change made anywhere is
        /// seen everywhere.
        /// </summary>
        private static Settings defaultInstance = ((Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings()));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LanguageCode
        {
            get
            {
                // The indexer key must match the property name exactly, because an unknown key
                // fails at run time rather than at compile time.
                return ((string)(this["LanguageCode"]));
            }
            set
            {
                this["LanguageCode"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowNotes
        {
            get
            {
                // The cast to bool works because the "True" or "False" default text is converted
                // to the property's bool type when loaded. Until a user value is saved, ShowNotes
                // reads true and AutomaticBackup reads false.
                return ((bool)(this["ShowNotes"]));
            }
            set
            {
                this["ShowNotes"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutomaticBackup
        {
            get
            {
                return ((bool)(this["AutomaticBackup"]));
            }
            set
            {
                this["AutomaticBackup"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutomaticBackupPath
        {
            get
            {
                // An empty string is what a reader gets until a path has been set, as with
                // LastManualBackupPath and LanguageCode.
                return ((string)(this["AutomaticBackupPath"]));
            }
            set
            {
                this["AutomaticBackupPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastManualBackupPath
        {
            get
            {
                return ((string)(this["LastManualBackupPath"]));
            }
            set
            {
                this["LastManualBackupPath"] = value;
            }
        }
    }
}
