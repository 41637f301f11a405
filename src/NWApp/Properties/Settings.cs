/*
 * Gives the program typed, per-user values through one shared instance. Each property reads and
 * writes the base class's string-keyed indexer and casts the stored object back to its declared
 * type. When nothing has been stored for a key, the value comes from the DefaultSettingValue
 * attribute, converted from its text form to the property's type.
 */
namespace NWApp.Properties
{
    /// <summary>
    /// The program's user settings, kept per user by the settings provider and written by Save().
    /// FormPositions holds the encrypted PIN (empty when none is set).
    /// </summary>
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the new instance so that indexer reads and writes from different
        /// threads are serialized. The static initializer runs once, on first use of the class, so
        /// every caller shares this one wrapped object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            // Every caller gets the same object, so a value set here by one part of the program is
            // seen by every other reader in the same run.
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string LastDocumentPath
        {
            // The key string must match the property's name exactly; the indexer looks up the
            // setting by that text, and a mismatch would throw rather than return a default. The
            // default is an empty string, so a path that was never stored reads as "" rather than
            // null.
            get { return ((string)(this["LastDocumentPath"])); }
            set { this["LastDocumentPath"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool NoPass
        {
            // The default text "False" is converted to the boolean false, and the cast unboxes it.
            // An unset flag therefore reads as false, not as a missing value.
            get { return ((bool)(this["NoPass"])); }
            set { this["NoPass"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string FormPositions
        {
            // Starts as an empty string, so callers must treat "" as the case where nothing has
            // been stored.
            get { return ((string)(this["FormPositions"])); }
            set { this["FormPositions"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0")]
        public int BG
        {
            // Defaults to 0 when unset, like the other int settings below.
            get { return ((int)(this["BG"])); }
            set { this["BG"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool IsMaximized
        {
            // Starts as false, so a user who has never stored this value reads false.
            get { return ((bool)(this["IsMaximized"])); }
            set { this["IsMaximized"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0")]
        public int LocationX
        {
            // This value and LocationY default to 0, so before anything is stored they read as the
            // point (0, 0).
            get { return ((int)(this["LocationX"])); }
            set { this["LocationX"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0")]
        public int LocationY
        {
            get { return ((int)(this["LocationY"])); }
            set { this["LocationY"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0")]
        public int Width
        {
            // This value and Height default to 0. A caller cannot tell an unset size from a stored
            // 0 without checking for 0 itself.
            get { return ((int)(this["Width"])); }
            set { this["Width"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0")]
        public int Height
        {
            get { return ((int)(this["Height"])); }
            set { this["Height"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string Chart_All
        {
            // This value and the other Chart_ strings default to empty text, so each reads ""
            // until something is stored under its own key.
            get { return ((string)(this["Chart_All"])); }
            set { this["Chart_All"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string Chart_History
        {
            get { return ((string)(this["Chart_History"])); }
            set { this["Chart_History"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string Chart_Type
        {
            get { return ((string)(this["Chart_Type"])); }
            set { this["Chart_Type"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string Chart_Report
        {
            get { return ((string)(this["Chart_Report"])); }
            set { this["Chart_Report"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string Chart_AccHistory
        {
            get { return ((string)(this["Chart_AccHistory"])); }
            set { this["Chart_AccHistory"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string Chart_All_ChangesAsDollars
        {
            get { return ((string)(this["Chart_All_ChangesAsDollars"])); }
            set { this["Chart_All_ChangesAsDollars"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool NWHistAllBarStyle
        {
            // This flag and the other bool settings below default to false through the same
            // "False" conversion, so each is off until set and saved.
            get { return ((bool)(this["NWHistAllBarStyle"])); }
            set { this["NWHistAllBarStyle"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool ReportBarStyle
        {
            get { return ((bool)(this["ReportBarStyle"])); }
            set { this["ReportBarStyle"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool NW_Donut
        {
            get { return ((bool)(this["NW_Donut"])); }
            set { this["NW_Donut"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool NW_Short
        {
            get { return ((bool)(this["NW_Short"])); }
            set { this["NW_Short"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool Distrib_Donut
        {
            get { return ((bool)(this["Distrib_Donut"])); }
            set { this["Distrib_Donut"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool ExtendedPieChartLabels
        {
            get { return ((bool)(this["ExtendedPieChartLabels"])); }
            set { this["ExtendedPieChartLabels"] = value; }
        }
    }
}
