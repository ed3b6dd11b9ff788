/*
 * Declares the per-user settings read and written through Settings.Default: window placement, a
 * login token and cookie string, auto-save and caching switches, and map view options. Each
 * property reads or writes the base indexer under its own name and casts the stored object to its
 * type. DefaultSettingValue strings are converted to that type when no saved value exists. Changes
 * stay in memory until Save is called, as LoginDialog does after storing a token.
 */
using System.Configuration;
using System.Drawing;

namespace Creator.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance, so every caller shares one settings object with
        /// synchronized access.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The type converter for Point turns the default string into Point(-1, -1).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("-1, -1")]
        public Point Location
        {
            get { return (Point)this["Location"]; }
            set { this["Location"] = value; }
        }

        /// <summary>
        /// Converted to a Size of 1280 by 800 when no saved value exists.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1280, 800")]
        public Size Size
        {
            get { return (Size)this["Size"]; }
            set { this["Size"] = value; }
        }

        /// <summary>
        /// Kept as a string rather than an enum, so reading it yields text the caller must
        /// interpret itself.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Normal")]
        public string WindowState
        {
            get { return (string)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LoginToken
        {
            get { return (string)this["LoginToken"]; }
            set { this["LoginToken"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Cookies
        {
            get { return (string)this["Cookies"]; }
            set { this["Cookies"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseAutoSaving
        {
            get { return (bool)this["UseAutoSaving"]; }
            set { this["UseAutoSaving"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("5")]
        public int AutoSavingDelay
        {
            get { return (int)this["AutoSavingDelay"]; }
            set { this["AutoSavingDelay"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseDatabaseCaching
        {
            get { return (bool)this["UseDatabaseCaching"]; }
            set { this["UseDatabaseCaching"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool KeepEditorPersonalSettings
        {
            get { return (bool)this["KeepEditorPersonalSettings"]; }
            set { this["KeepEditorPersonalSettings"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int LayerViewMode
        {
            get { return (int)this["LayerViewMode"]; }
            set { this["LayerViewMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseBlurOnNotCurrentLayer
        {
            get { return (bool)this["UseBlurOnNotCurrentLayer"]; }
            set { this["UseBlurOnNotCurrentLayer"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseCollisionArea
        {
            get { return (bool)this["UseCollisionArea"]; }
            set { this["UseCollisionArea"] = value; }
        }

        /// <summary>
        /// Defaults to 1, the same starting value as EditorState.scale; nothing here clamps it, and
        /// values below 1 are raised only when assigned to that property.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int TileMapScale
        {
            get { return (int)this["TileMapScale"]; }
            set { this["TileMapScale"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseShowEventName
        {
            get { return (bool)this["UseShowEventName"]; }
            set { this["UseShowEventName"] = value; }
        }
    }
}
