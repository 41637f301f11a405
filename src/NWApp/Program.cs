using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using NWApp.DataDef;

namespace NWApp
{
    static class Program
    {
        /// <summary>
        /// Restores the saved background, makes sure a document exists (the demo document on a
        /// first start), loads it, then runs the PIN form when a PIN is stored, else the main
        /// window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            new Globals();

            SplashScreen.ShowForm();

            string path = Properties.Settings.Default.LastDocumentPath;
            if (String.IsNullOrEmpty(path) || !File.Exists(path))
            {
                try
                {
                    FileHandling.InitDemoDB();
                }
                catch (Exception ex)
                {
                    WR("Program: InitDemoDB failed: " + ex.Message);
                }
            }

            LoadDocument(Properties.Settings.Default.LastDocumentPath);

            if (PinForm.HaveToUsePIN())
            {
                SplashScreen.CloseForm();
                PinForm pinForm = new PinForm();
                pinForm.SetSource(PINSource.OPEN);
                Application.Run(pinForm);
            }
            else
            {
                Application.Run(new MainForm());
            }
        }

        /// <summary>
        /// Loads the document into DataStore and CurrentState. A document that can't be read is
        /// reported and forgotten for this session, so nothing is saved over it.
        /// </summary>
        internal static void LoadDocument(string path)
        {
            try
            {
                if (String.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    DataStore.UpdateMenuStores();
                    CurrentState.Reset();
                    return;
                }
                if (Properties.Settings.Default.NoPass)
                    DataStore.ReadUnencrypted(path);
                else
                    DataStore.Read(path);
            }
            catch (Exception ex)
            {
                SplashScreen.CloseForm();
                MessageBox.Show("Error: " + ex.Message + " - Unable to open the document " + path + "!",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Properties.Settings.Default.LastDocumentPath = "";
                DataStore.UpdateMenuStores();
                CurrentState.Reset();
            }
        }

        /// <summary>
        /// Writes a line to the debug trace.
        /// </summary>
        public static void WR(string text)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
        }
    }
}
