using System.Windows.Forms;

namespace NWApp
{
    /// <summary>
    /// The splash window shown while the main window is built; MainForm closes it on its first
    /// layout.
    /// </summary>
    public static class SplashScreen
    {
        public static Form SplashForm;

        public static void ShowForm()
        {
            if (SplashForm != null)
                return;
            SplashForm = new LoadingForm();
            SplashForm.TopMost = true;
            SplashForm.Show();
            SplashForm.Update();
        }

        public static void CloseForm()
        {
            if (SplashForm == null)
                return;
            Form f = SplashForm;
            SplashForm = null;
            f.Close();
        }
    }

    /// <summary>
    /// The loading window shown while a document is read before the main window exists;
    /// MainForm hides it shortly after it loads.
    /// </summary>
    public static class LoadingFormEx
    {
        public static Form LForm;
    }
}
