/*
 * Typed access to per-user settings: each property reads and writes the base store under a key
 * equal to its name, and the DefaultSettingValue string is converted to the property type while
 * nothing is saved yet. Default is one shared instance wrapped by Synchronized for use from
 * several threads.
 */
using System.Configuration;

namespace Clipboard_History.Properties
{
    /// <summary>
    /// User-scoped settings, saved per user by Settings.Default.Save().
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("蓝海")]
        public string Theme
        {
            get { return (string)this["Theme"]; }
            set { this["Theme"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CopyQuit
        {
            get { return (bool)this["CopyQuit"]; }
            set { this["CopyQuit"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoStart
        {
            get { return (bool)this["AutoStart"]; }
            set { this["AutoStart"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool RecordTime
        {
            get { return (bool)this["RecordTime"]; }
            set { this["RecordTime"] = value; }
        }

        /// <summary>
        /// MainWindow uses only the first character, upper-cased, as a Ctrl+letter hotkey; the
        /// default gives Ctrl+Z.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Z")]
        public string HotKey
        {
            get { return (string)this["HotKey"]; }
            set { this["HotKey"] = value; }
        }
    }
}
