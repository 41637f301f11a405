/*
 * Gives typed getters over the embedded resource set NWApp.Properties.Resources. One lazily
 * created ResourceManager serves every property. Each getter looks up its key under the culture
 * held in Culture and casts the result to Bitmap or byte[], or reads it as a string. Nothing is
 * cached here except the manager, so every property read goes back to it.
 */
using System.Drawing;

namespace NWApp.Properties
{
    /// <summary>
    /// Typed access to Properties/Resources.resx. Every image there is one blank placeholder;
    /// BaseDB is an empty document, DemoDB the protected demo document, TypesAll and
    /// ReportAccounts saved grid layouts.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Created on the first read of the ResourceManager property and shared by every getter
        /// after that.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null until Culture is set; a null culture makes ResourceManager search the current
        /// thread's CurrentUICulture, then the neutral resources.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Every member is static; the constructor sets nothing up.
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        /// The base name must match the manifest name of the embedded .resources file, or the first
        /// lookup throws MissingManifestResourceException.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built from the base name and the assembly that holds this type,
                // then reused.
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("NWApp.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Affects every getter below, since each one passes resourceCulture to GetObject or
        /// GetString.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// This is the pattern for every Bitmap getter. GetObject returns null when the key is
        /// absent from every culture searched, and the cast then gives null rather than throwing. A
        /// key whose stored value is not a Bitmap makes the cast throw InvalidCastException.
        /// </summary>
        internal static Bitmap AboutBtn_H
        {
            get { return (Bitmap)ResourceManager.GetObject("AboutBtn_H", resourceCulture); }
        }

        internal static Bitmap AboutBtn_N
        {
            get { return (Bitmap)ResourceManager.GetObject("AboutBtn_N", resourceCulture); }
        }

        internal static Bitmap AboutBtn_P
        {
            get { return (Bitmap)ResourceManager.GetObject("AboutBtn_P", resourceCulture); }
        }

        internal static Bitmap BarStyleH
        {
            get { return (Bitmap)ResourceManager.GetObject("BarStyleH", resourceCulture); }
        }

        internal static Bitmap BarStyleN
        {
            get { return (Bitmap)ResourceManager.GetObject("BarStyleN", resourceCulture); }
        }

        /// <summary>
        /// Keys are matched case-sensitively, since IgnoreCase is left false on the manager. Each
        /// literal must equal its resx name exactly; the property name plays no part in the lookup.
        /// </summary>
        internal static Bitmap BlackAddH
        {
            get { return (Bitmap)ResourceManager.GetObject("BlackAddH", resourceCulture); }
        }

        internal static Bitmap BlackAddN
        {
            get { return (Bitmap)ResourceManager.GetObject("BlackAddN", resourceCulture); }
        }

        internal static Bitmap BlackAddP
        {
            get { return (Bitmap)ResourceManager.GetObject("BlackAddP", resourceCulture); }
        }

        internal static Bitmap BlackDelH
        {
            get { return (Bitmap)ResourceManager.GetObject("BlackDelH", resourceCulture); }
        }

        internal static Bitmap BlackDelN
        {
            get { return (Bitmap)ResourceManager.GetObject("BlackDelN", resourceCulture); }
        }

        internal static Bitmap BlackDelP
        {
            get { return (Bitmap)ResourceManager.GetObject("BlackDelP", resourceCulture); }
        }

        internal static Bitmap BlackEditH
        {
            get { return (Bitmap)ResourceManager.GetObject("BlackEditH", resourceCulture); }
        }

        internal static Bitmap BlackEditN
        {
            get { return (Bitmap)ResourceManager.GetObject("BlackEditN", resourceCulture); }
        }

        internal static Bitmap BlackEditP
        {
            get { return (Bitmap)ResourceManager.GetObject("BlackEditP", resourceCulture); }
        }

        internal static Bitmap BtnSettingH
        {
            get { return (Bitmap)ResourceManager.GetObject("BtnSettingH", resourceCulture); }
        }

        internal static Bitmap BtnSettingN
        {
            get { return (Bitmap)ResourceManager.GetObject("BtnSettingN", resourceCulture); }
        }

        internal static Bitmap BtnSettingP
        {
            get { return (Bitmap)ResourceManager.GetObject("BtnSettingP", resourceCulture); }
        }

        internal static Bitmap CancelH
        {
            get { return (Bitmap)ResourceManager.GetObject("CancelH", resourceCulture); }
        }

        internal static Bitmap CancelN
        {
            get { return (Bitmap)ResourceManager.GetObject("CancelN", resourceCulture); }
        }

        internal static Bitmap CancelP
        {
            get { return (Bitmap)ResourceManager.GetObject("CancelP", resourceCulture); }
        }

        internal static Bitmap ChartIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("ChartIcon", resourceCulture); }
        }

        internal static Bitmap ChartSettings
        {
            get { return (Bitmap)ResourceManager.GetObject("ChartSettings", resourceCulture); }
        }

        internal static Bitmap ChartStyleH
        {
            get { return (Bitmap)ResourceManager.GetObject("ChartStyleH", resourceCulture); }
        }

        internal static Bitmap ChartStyleN
        {
            get { return (Bitmap)ResourceManager.GetObject("ChartStyleN", resourceCulture); }
        }

        /// <summary>
        /// Close, CloseDisabled, CloseHot and ClosePressed are four separate keys. Maximize,
        /// Minimize and Restore further down use the same three suffixes, and each getter fetches
        /// only its own key.
        /// </summary>
        internal static Bitmap Close
        {
            get { return (Bitmap)ResourceManager.GetObject("Close", resourceCulture); }
        }

        internal static Bitmap CloseDisabled
        {
            get { return (Bitmap)ResourceManager.GetObject("CloseDisabled", resourceCulture); }
        }

        internal static Bitmap CloseHot
        {
            get { return (Bitmap)ResourceManager.GetObject("CloseHot", resourceCulture); }
        }

        internal static Bitmap ClosePressed
        {
            get { return (Bitmap)ResourceManager.GetObject("ClosePressed", resourceCulture); }
        }

        internal static Bitmap CollapseH
        {
            get { return (Bitmap)ResourceManager.GetObject("CollapseH", resourceCulture); }
        }

        internal static Bitmap CollapseN
        {
            get { return (Bitmap)ResourceManager.GetObject("CollapseN", resourceCulture); }
        }

        internal static Bitmap CollapseP
        {
            get { return (Bitmap)ResourceManager.GetObject("CollapseP", resourceCulture); }
        }

        /// <summary>
        /// A binary entry returned as the stored byte[]. The cast throws if the entry was stored as
        /// another type, and null comes back when the key is absent.
        /// </summary>
        internal static byte[] DemoDB
        {
            get { return (byte[])ResourceManager.GetObject("DemoDB", resourceCulture); }
        }

        internal static Bitmap DetailSwitch
        {
            get { return (Bitmap)ResourceManager.GetObject("DetailSwitch", resourceCulture); }
        }

        internal static Bitmap DetailSwitchH
        {
            get { return (Bitmap)ResourceManager.GetObject("DetailSwitchH", resourceCulture); }
        }

        internal static Bitmap DisplayB_39
        {
            get { return (Bitmap)ResourceManager.GetObject("DisplayB_39", resourceCulture); }
        }

        internal static Bitmap DonutSwitch
        {
            get { return (Bitmap)ResourceManager.GetObject("DonutSwitch", resourceCulture); }
        }

        internal static Bitmap DonutSwitchH
        {
            get { return (Bitmap)ResourceManager.GetObject("DonutSwitchH", resourceCulture); }
        }

        internal static Bitmap EditAccountForm
        {
            get { return (Bitmap)ResourceManager.GetObject("EditAccountForm", resourceCulture); }
        }

        /// <summary>
        /// Empty and empty_r, further down, are distinct keys; the lookup does not treat them as
        /// related.
        /// </summary>
        internal static Bitmap Empty
        {
            get { return (Bitmap)ResourceManager.GetObject("Empty", resourceCulture); }
        }

        internal static Bitmap ExpandAllH
        {
            get { return (Bitmap)ResourceManager.GetObject("ExpandAllH", resourceCulture); }
        }

        internal static Bitmap ExpandAllN
        {
            get { return (Bitmap)ResourceManager.GetObject("ExpandAllN", resourceCulture); }
        }

        internal static Bitmap ExpandAllP
        {
            get { return (Bitmap)ResourceManager.GetObject("ExpandAllP", resourceCulture); }
        }

        internal static Bitmap ExportExcel24
        {
            get { return (Bitmap)ResourceManager.GetObject("ExportExcel24", resourceCulture); }
        }

        internal static Bitmap ExportExcel24H
        {
            get { return (Bitmap)ResourceManager.GetObject("ExportExcel24H", resourceCulture); }
        }

        internal static Bitmap ExportExcel24P
        {
            get { return (Bitmap)ResourceManager.GetObject("ExportExcel24P", resourceCulture); }
        }

        internal static Bitmap FileOpen_A
        {
            get { return (Bitmap)ResourceManager.GetObject("FileOpen_A", resourceCulture); }
        }

        internal static Bitmap FileOpen_H
        {
            get { return (Bitmap)ResourceManager.GetObject("FileOpen_H", resourceCulture); }
        }

        internal static Bitmap FileOpen_R
        {
            get { return (Bitmap)ResourceManager.GetObject("FileOpen_R", resourceCulture); }
        }

        internal static Bitmap Frame
        {
            get { return (Bitmap)ResourceManager.GetObject("Frame", resourceCulture); }
        }

        internal static Bitmap Frame2
        {
            get { return (Bitmap)ResourceManager.GetObject("Frame2", resourceCulture); }
        }

        internal static Bitmap Frame3
        {
            get { return (Bitmap)ResourceManager.GetObject("Frame3", resourceCulture); }
        }

        internal static Bitmap Help
        {
            get { return (Bitmap)ResourceManager.GetObject("Help", resourceCulture); }
        }

        internal static Bitmap HelpHot
        {
            get { return (Bitmap)ResourceManager.GetObject("HelpHot", resourceCulture); }
        }

        internal static Bitmap HelpPress
        {
            get { return (Bitmap)ResourceManager.GetObject("HelpPress", resourceCulture); }
        }

        internal static Bitmap KeyEmpty
        {
            get { return (Bitmap)ResourceManager.GetObject("KeyEmpty", resourceCulture); }
        }

        internal static Bitmap KeyPress
        {
            get { return (Bitmap)ResourceManager.GetObject("KeyPress", resourceCulture); }
        }

        internal static Bitmap LeftSeparator
        {
            get { return (Bitmap)ResourceManager.GetObject("LeftSeparator", resourceCulture); }
        }

        internal static Bitmap LeftTxt_3
        {
            get { return (Bitmap)ResourceManager.GetObject("LeftTxt_3", resourceCulture); }
        }

        internal static Bitmap Loading
        {
            get { return (Bitmap)ResourceManager.GetObject("Loading", resourceCulture); }
        }

        internal static Bitmap Maximize
        {
            get { return (Bitmap)ResourceManager.GetObject("Maximize", resourceCulture); }
        }

        internal static Bitmap MaximizeDisabled
        {
            get { return (Bitmap)ResourceManager.GetObject("MaximizeDisabled", resourceCulture); }
        }

        internal static Bitmap MaximizeHot
        {
            get { return (Bitmap)ResourceManager.GetObject("MaximizeHot", resourceCulture); }
        }

        internal static Bitmap MaximizePressed
        {
            get { return (Bitmap)ResourceManager.GetObject("MaximizePressed", resourceCulture); }
        }

        internal static Bitmap Minimize
        {
            get { return (Bitmap)ResourceManager.GetObject("Minimize", resourceCulture); }
        }

        internal static Bitmap MinimizeDisabled
        {
            get { return (Bitmap)ResourceManager.GetObject("MinimizeDisabled", resourceCulture); }
        }

        internal static Bitmap MinimizeHot
        {
            get { return (Bitmap)ResourceManager.GetObject("MinimizeHot", resourceCulture); }
        }

        internal static Bitmap MinimizePressed
        {
            get { return (Bitmap)ResourceManager.GetObject("MinimizePressed", resourceCulture); }
        }

        internal static Bitmap NewStateForm
        {
            get { return (Bitmap)ResourceManager.GetObject("NewStateForm", resourceCulture); }
        }

        internal static Bitmap OffSwitch
        {
            get { return (Bitmap)ResourceManager.GetObject("OffSwitch", resourceCulture); }
        }

        internal static Bitmap OffSwitchH
        {
            get { return (Bitmap)ResourceManager.GetObject("OffSwitchH", resourceCulture); }
        }

        internal static Bitmap OkH
        {
            get { return (Bitmap)ResourceManager.GetObject("OkH", resourceCulture); }
        }

        internal static Bitmap OkN
        {
            get { return (Bitmap)ResourceManager.GetObject("OkN", resourceCulture); }
        }

        internal static Bitmap OkP
        {
            get { return (Bitmap)ResourceManager.GetObject("OkP", resourceCulture); }
        }

        internal static Bitmap OnSwitch
        {
            get { return (Bitmap)ResourceManager.GetObject("OnSwitch", resourceCulture); }
        }

        internal static Bitmap OnSwitchH
        {
            get { return (Bitmap)ResourceManager.GetObject("OnSwitchH", resourceCulture); }
        }

        internal static Bitmap PieSwitch
        {
            get { return (Bitmap)ResourceManager.GetObject("PieSwitch", resourceCulture); }
        }

        internal static Bitmap PieSwitchH
        {
            get { return (Bitmap)ResourceManager.GetObject("PieSwitchH", resourceCulture); }
        }

        internal static Bitmap PinBck
        {
            get { return (Bitmap)ResourceManager.GetObject("PinBck", resourceCulture); }
        }

        internal static Bitmap PinBck2
        {
            get { return (Bitmap)ResourceManager.GetObject("PinBck2", resourceCulture); }
        }

        internal static Bitmap PreferencesForm
        {
            get { return (Bitmap)ResourceManager.GetObject("PreferencesForm", resourceCulture); }
        }

        internal static Bitmap RepDate1
        {
            get { return (Bitmap)ResourceManager.GetObject("RepDate1", resourceCulture); }
        }

        /// <summary>
        /// Read the same way as DemoDB: a byte[] cast of the stored binary entry, null when the key
        /// is missing.
        /// </summary>
        internal static byte[] ReportAccounts
        {
            get { return (byte[])ResourceManager.GetObject("ReportAccounts", resourceCulture); }
        }

        internal static Bitmap ReportBtn_A
        {
            get { return (Bitmap)ResourceManager.GetObject("ReportBtn_A", resourceCulture); }
        }

        internal static Bitmap ReportBtn_H
        {
            get { return (Bitmap)ResourceManager.GetObject("ReportBtn_H", resourceCulture); }
        }

        internal static Bitmap ReportBtn_N
        {
            get { return (Bitmap)ResourceManager.GetObject("ReportBtn_N", resourceCulture); }
        }

        internal static Bitmap ReportSeparator
        {
            get { return (Bitmap)ResourceManager.GetObject("ReportSeparator", resourceCulture); }
        }

        internal static Bitmap Restore
        {
            get { return (Bitmap)ResourceManager.GetObject("Restore", resourceCulture); }
        }

        internal static Bitmap RestoreDisabled
        {
            get { return (Bitmap)ResourceManager.GetObject("RestoreDisabled", resourceCulture); }
        }

        internal static Bitmap RestoreHot
        {
            get { return (Bitmap)ResourceManager.GetObject("RestoreHot", resourceCulture); }
        }

        internal static Bitmap RestorePressed
        {
            get { return (Bitmap)ResourceManager.GetObject("RestorePressed", resourceCulture); }
        }

        internal static Bitmap Settings
        {
            get { return (Bitmap)ResourceManager.GetObject("Settings", resourceCulture); }
        }

        internal static Bitmap SettingsH
        {
            get { return (Bitmap)ResourceManager.GetObject("SettingsH", resourceCulture); }
        }

        internal static Bitmap SettingsP
        {
            get { return (Bitmap)ResourceManager.GetObject("SettingsP", resourceCulture); }
        }

        internal static Bitmap SmallSettings
        {
            get { return (Bitmap)ResourceManager.GetObject("SmallSettings", resourceCulture); }
        }

        internal static Bitmap SmallSettingsP
        {
            get { return (Bitmap)ResourceManager.GetObject("SmallSettingsP", resourceCulture); }
        }

        internal static Bitmap SpreadsheetIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("SpreadsheetIcon", resourceCulture); }
        }

        internal static Bitmap SwitchDollar
        {
            get { return (Bitmap)ResourceManager.GetObject("SwitchDollar", resourceCulture); }
        }

        internal static Bitmap SwitchDollarH
        {
            get { return (Bitmap)ResourceManager.GetObject("SwitchDollarH", resourceCulture); }
        }

        internal static Bitmap SwitchPercent
        {
            get { return (Bitmap)ResourceManager.GetObject("SwitchPercent", resourceCulture); }
        }

        internal static Bitmap SwitchPercentH
        {
            get { return (Bitmap)ResourceManager.GetObject("SwitchPercentH", resourceCulture); }
        }

        internal static Bitmap Title3_69
        {
            get { return (Bitmap)ResourceManager.GetObject("Title3_69", resourceCulture); }
        }

        internal static Bitmap TopSeparator
        {
            get { return (Bitmap)ResourceManager.GetObject("TopSeparator", resourceCulture); }
        }

        internal static Bitmap Totals_5
        {
            get { return (Bitmap)ResourceManager.GetObject("Totals_5", resourceCulture); }
        }

        internal static Bitmap TxtLogo_03
        {
            get { return (Bitmap)ResourceManager.GetObject("TxtLogo_03", resourceCulture); }
        }

        /// <summary>
        /// Another byte[] entry, read like DemoDB and ReportAccounts.
        /// </summary>
        internal static byte[] TypesAll
        {
            get { return (byte[])ResourceManager.GetObject("TypesAll", resourceCulture); }
        }

        /// <summary>
        /// From here on several keys start with a lower-case letter; the literal must keep that
        /// case to be found.
        /// </summary>
        internal static Bitmap bg
        {
            get { return (Bitmap)ResourceManager.GetObject("bg", resourceCulture); }
        }

        internal static Bitmap blue_r
        {
            get { return (Bitmap)ResourceManager.GetObject("blue_r", resourceCulture); }
        }

        internal static Bitmap del
        {
            get { return (Bitmap)ResourceManager.GetObject("del", resourceCulture); }
        }

        internal static Bitmap delh
        {
            get { return (Bitmap)ResourceManager.GetObject("delh", resourceCulture); }
        }

        internal static Bitmap empty_r
        {
            get { return (Bitmap)ResourceManager.GetObject("empty_r", resourceCulture); }
        }

        internal static Bitmap gray_r
        {
            get { return (Bitmap)ResourceManager.GetObject("gray_r", resourceCulture); }
        }

        internal static Bitmap green_r
        {
            get { return (Bitmap)ResourceManager.GetObject("green_r", resourceCulture); }
        }

        /// <summary>
        /// The keys from k0 to kexitp are looked up exactly as written; a getter with an h or p
        /// suffix reads a key of its own, not a variant of the plain one.
        /// </summary>
        internal static Bitmap k0
        {
            get { return (Bitmap)ResourceManager.GetObject("k0", resourceCulture); }
        }

        internal static Bitmap k0h
        {
            get { return (Bitmap)ResourceManager.GetObject("k0h", resourceCulture); }
        }

        internal static Bitmap k1
        {
            get { return (Bitmap)ResourceManager.GetObject("k1", resourceCulture); }
        }

        internal static Bitmap k1h
        {
            get { return (Bitmap)ResourceManager.GetObject("k1h", resourceCulture); }
        }

        internal static Bitmap k1p
        {
            get { return (Bitmap)ResourceManager.GetObject("k1p", resourceCulture); }
        }

        internal static Bitmap k2
        {
            get { return (Bitmap)ResourceManager.GetObject("k2", resourceCulture); }
        }

        internal static Bitmap k2h
        {
            get { return (Bitmap)ResourceManager.GetObject("k2h", resourceCulture); }
        }

        internal static Bitmap k3
        {
            get { return (Bitmap)ResourceManager.GetObject("k3", resourceCulture); }
        }

        internal static Bitmap k3h
        {
            get { return (Bitmap)ResourceManager.GetObject("k3h", resourceCulture); }
        }

        internal static Bitmap k4
        {
            get { return (Bitmap)ResourceManager.GetObject("k4", resourceCulture); }
        }

        internal static Bitmap k4h
        {
            get { return (Bitmap)ResourceManager.GetObject("k4h", resourceCulture); }
        }

        internal static Bitmap k5
        {
            get { return (Bitmap)ResourceManager.GetObject("k5", resourceCulture); }
        }

        internal static Bitmap k5h
        {
            get { return (Bitmap)ResourceManager.GetObject("k5h", resourceCulture); }
        }

        internal static Bitmap k6
        {
            get { return (Bitmap)ResourceManager.GetObject("k6", resourceCulture); }
        }

        internal static Bitmap k6h
        {
            get { return (Bitmap)ResourceManager.GetObject("k6h", resourceCulture); }
        }

        internal static Bitmap k7
        {
            get { return (Bitmap)ResourceManager.GetObject("k7", resourceCulture); }
        }

        internal static Bitmap k7h
        {
            get { return (Bitmap)ResourceManager.GetObject("k7h", resourceCulture); }
        }

        internal static Bitmap k8
        {
            get { return (Bitmap)ResourceManager.GetObject("k8", resourceCulture); }
        }

        internal static Bitmap k8h
        {
            get { return (Bitmap)ResourceManager.GetObject("k8h", resourceCulture); }
        }

        internal static Bitmap k9
        {
            get { return (Bitmap)ResourceManager.GetObject("k9", resourceCulture); }
        }

        internal static Bitmap k9h
        {
            get { return (Bitmap)ResourceManager.GetObject("k9h", resourceCulture); }
        }

        internal static Bitmap kexit
        {
            get { return (Bitmap)ResourceManager.GetObject("kexit", resourceCulture); }
        }

        internal static Bitmap kexith
        {
            get { return (Bitmap)ResourceManager.GetObject("kexith", resourceCulture); }
        }

        internal static Bitmap kexitp
        {
            get { return (Bitmap)ResourceManager.GetObject("kexitp", resourceCulture); }
        }

        internal static Bitmap orange_r
        {
            get { return (Bitmap)ResourceManager.GetObject("orange_r", resourceCulture); }
        }

        /// <summary>
        /// paperBg1001, paperBg10011, paperBg10011_3, paperBg10011_4 and paperBg2 are five distinct
        /// keys, each read by its own literal.
        /// </summary>
        internal static Bitmap paperBg1001
        {
            get { return (Bitmap)ResourceManager.GetObject("paperBg1001", resourceCulture); }
        }

        internal static Bitmap paperBg10011
        {
            get { return (Bitmap)ResourceManager.GetObject("paperBg10011", resourceCulture); }
        }

        internal static Bitmap paperBg10011_3
        {
            get { return (Bitmap)ResourceManager.GetObject("paperBg10011_3", resourceCulture); }
        }

        internal static Bitmap paperBg10011_4
        {
            get { return (Bitmap)ResourceManager.GetObject("paperBg10011_4", resourceCulture); }
        }

        internal static Bitmap paperBg2
        {
            get { return (Bitmap)ResourceManager.GetObject("paperBg2", resourceCulture); }
        }

        internal static Bitmap pink_r
        {
            get { return (Bitmap)ResourceManager.GetObject("pink_r", resourceCulture); }
        }

        internal static Bitmap red_r
        {
            get { return (Bitmap)ResourceManager.GetObject("red_r", resourceCulture); }
        }

        internal static Bitmap segmentHover
        {
            get { return (Bitmap)ResourceManager.GetObject("segmentHover", resourceCulture); }
        }

        internal static Bitmap segmentNormal
        {
            get { return (Bitmap)ResourceManager.GetObject("segmentNormal", resourceCulture); }
        }

        internal static Bitmap sgmentActive
        {
            get { return (Bitmap)ResourceManager.GetObject("sgmentActive", resourceCulture); }
        }

        internal static Bitmap yellow_r
        {
            get { return (Bitmap)ResourceManager.GetObject("yellow_r", resourceCulture); }
        }

        /// <summary>
        /// Unlike the binary entries, this one is read with GetString, which returns the stored
        /// text directly. It throws InvalidOperationException if the stored value is not a string,
        /// and returns null when the key is absent.
        /// </summary>
        internal static string BaseDB
        {
            get { return ResourceManager.GetString("BaseDB", resourceCulture); }
        }

        /// <summary>
        /// CloseH, CloseN and CloseP are keys separate from Close, CloseHot and ClosePressed above,
        /// and are read the same way.
        /// </summary>
        internal static Bitmap CloseH
        {
            get { return (Bitmap)ResourceManager.GetObject("CloseH", resourceCulture); }
        }

        internal static Bitmap CloseN
        {
            get { return (Bitmap)ResourceManager.GetObject("CloseN", resourceCulture); }
        }

        internal static Bitmap CloseP
        {
            get { return (Bitmap)ResourceManager.GetObject("CloseP", resourceCulture); }
        }

        /// <summary>
        /// The Pref getters come in G and H pairs. Each name in a pair is its own key, read like
        /// the other bitmaps.
        /// </summary>
        internal static Bitmap PrefAccountsG
        {
            get { return (Bitmap)ResourceManager.GetObject("PrefAccountsG", resourceCulture); }
        }

        internal static Bitmap PrefAccountsH
        {
            get { return (Bitmap)ResourceManager.GetObject("PrefAccountsH", resourceCulture); }
        }

        internal static Bitmap PrefGeneralG
        {
            get { return (Bitmap)ResourceManager.GetObject("PrefGeneralG", resourceCulture); }
        }

        internal static Bitmap PrefGeneralH
        {
            get { return (Bitmap)ResourceManager.GetObject("PrefGeneralH", resourceCulture); }
        }

        internal static Bitmap PrefTagsG
        {
            get { return (Bitmap)ResourceManager.GetObject("PrefTagsG", resourceCulture); }
        }

        internal static Bitmap PrefTagsH
        {
            get { return (Bitmap)ResourceManager.GetObject("PrefTagsH", resourceCulture); }
        }

        /// <summary>
        /// Last of the Pref pairs; like every Bitmap getter, each read goes back to ResourceManager
        /// with the current resourceCulture.
        /// </summary>
        internal static Bitmap PrefTypesG
        {
            get { return (Bitmap)ResourceManager.GetObject("PrefTypesG", resourceCulture); }
        }

        internal static Bitmap PrefTypesH
        {
            get { return (Bitmap)ResourceManager.GetObject("PrefTypesH", resourceCulture); }
        }
    }
}
