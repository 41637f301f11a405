/*
 * Keeps shared UI state in static fields: form opacities, grid line colors and the current
 * background choice with its image. Creating a Globals instance reads the saved BG setting and
 * overwrites the background fields, which otherwise start at BG1. At runtime SwitchAppBg changes
 * the background, saves the choice and asks each main view on MainForm.Instance to repaint.
 * CycleBG steps through the choices by calling it.
 */
using System.Drawing;

using NWApp.Properties;

namespace NWApp
{
    public class Globals
    {
        public const string APPLICATION_NAME = "MyNetWorth";
        /// <summary>
        /// Set only by LoadConfig and stays null until that runs.
        /// </summary>
        private static AnyConfig CFG = null;

        private static int emptyFormOpacity = 97;
        private static int preferencesFormOpacity = 100;
        private static int accountEntryFormOpacity = 100;

        private static Color majorGridLineColor = Color.FromArgb(0xC0, 0xC0, 0xC0);
        private static Color minorGridLineColor = Color.FromArgb(0xC8, 0xC8, 0xC8);
        /// <summary>
        /// Starts at BG1 to match the initial image on the next field; the constructor and
        /// SwitchAppBg always change the two together.
        /// </summary>
        public static APPBG_ENUM currentBG = APPBG_ENUM.BG1;

        private static Image appBackgroundImage = Properties.Resources.paperBg10011;

        /// <summary>
        /// The underlying values 0 to 3 are what get stored in Settings.Default.BG, so BG1=0,
        /// BG3=1, BG4=2 and BG8=3, and the constructor's checks follow the same mapping.
        /// </summary>
        public enum APPBG_ENUM
        {
            BG1,
            BG3,
            BG4,
            BG8
        }

        public Globals()
        {
            // Maps the stored integer back to a choice, e.g. a stored 2 gives BG4 and the _4 paper
            // image; any value outside 0 to 3 leaves both static fields as they were.
            if (Settings.Default.BG == 0)
            {
                currentBG = APPBG_ENUM.BG1;
                appBackgroundImage = Properties.Resources.paperBg10011;
            }
            else if (Settings.Default.BG == 1)
            {
                currentBG = APPBG_ENUM.BG3;
                appBackgroundImage = Properties.Resources.paperBg10011_3;
            }
            else if (Settings.Default.BG == 2)
            {
                currentBG = APPBG_ENUM.BG4;
                appBackgroundImage = Properties.Resources.paperBg10011_4;
            }
            else if (Settings.Default.BG == 3)
            {
                currentBG = APPBG_ENUM.BG8;
                appBackgroundImage = Properties.Resources.paperBg2;
            }
        }

        static public void LoadConfig()
        {
            CFG = new AnyConfig();
            // The file name is set before GetValue so that the lookup reads from this config file.
            CFG.cfgFile = "MyNetWorth.exe.config";
            CFG.GetValue("//appSettings//add[@key='InternalVersion']");
        }

        public static Image AppBackgroundImage
        {
            get { return Globals.appBackgroundImage; }
            set { Globals.appBackgroundImage = value; }
        }
        /// <summary>
        /// Follows the fixed cycle BG1, BG3, BG4, BG8 and back to BG1, so four calls return to the
        /// starting background.
        /// </summary>
        static public void CycleBG()
        {
            if (currentBG == APPBG_ENUM.BG1)
            {
                SwitchAppBg(APPBG_ENUM.BG3);
            }
            else if (currentBG == APPBG_ENUM.BG3)
            {
                SwitchAppBg(APPBG_ENUM.BG4);
            }
            else if (currentBG == APPBG_ENUM.BG4)
            {
                SwitchAppBg(APPBG_ENUM.BG8);
            }
            else if (currentBG == APPBG_ENUM.BG8)
            {
                SwitchAppBg(APPBG_ENUM.BG1);
            }
        }

        static public void SwitchAppBg(APPBG_ENUM newBg)
        {
            switch (newBg)
            {
                case APPBG_ENUM.BG1:
                    appBackgroundImage = Properties.Resources.paperBg10011;
                    currentBG = APPBG_ENUM.BG1;
                    break;
                case APPBG_ENUM.BG3:
                    appBackgroundImage = Properties.Resources.paperBg10011_3;
                    currentBG = APPBG_ENUM.BG3;
                    break;
                case APPBG_ENUM.BG4:
                    appBackgroundImage = Properties.Resources.paperBg10011_4;
                    currentBG = APPBG_ENUM.BG4;
                    break;
                case APPBG_ENUM.BG8:
                    appBackgroundImage = Properties.Resources.paperBg2;
                    currentBG = APPBG_ENUM.BG8;
                    break;
                // Sets only the image and leaves currentBG unchanged.
                default:
                    appBackgroundImage = Properties.Resources.paperBg10011;
                    break;
            }

            // The cast stores the enum's value, e.g. BG8 stores 3, which the constructor turns
            // back into BG8 on the next start.
            Settings.Default.BG = (int)newBg;

            // Any exception from saving is swallowed, so the new background still shows for this
            // session even when it is not persisted.
            try
            {
                Settings.Default.Save();
            }
            catch
            {
            }

            // MainForm.Instance and these six views must already exist here, because each view
            // repaints to pick up the new image.
            MainForm.Instance.NWALL.RefreshBG();
            MainForm.Instance.NWTYPEALL.RefreshBG();
            MainForm.Instance.NWDIST.RefreshBG();
            MainForm.Instance.NWREP.RefreshBG();
            MainForm.Instance.NWTYPE.RefreshBG();
            MainForm.Instance.NWHIST.RefreshBG();
            
        }
        public static Color MajorGridLineColor
        {
            get { return Globals.majorGridLineColor; }
            set { Globals.majorGridLineColor = value; }
        }
        public static int EmptyFormOpacity
        {
            get { return Globals.emptyFormOpacity; }
            set { Globals.emptyFormOpacity = value; }
        }

        public static int AccountEntryFormOpacity
        {
            get { return Globals.accountEntryFormOpacity; }
            set { Globals.accountEntryFormOpacity = value; }
        }

        public static int PreferencesFormOpacity
        {
            get { return Globals.preferencesFormOpacity; }
            set { Globals.preferencesFormOpacity = value; }
        }
    }
}
