/*
 * Implements the new, open, demo and save-as file commands. Each command except InitDemoDB shows a
 * file dialog that starts in the folder of Settings.LastDocumentPath, or in a folder derived from
 * a user profile path when that is empty. The chosen path goes to a DataStore read or write call.
 * Only after that call succeeds is the path stored back into LastDocumentPath and the
 * MainForm.Instance title refreshed. Exceptions from the data layer become an error message box,
 * while failures saving the settings are swallowed so they cannot undo a load or save that already
 * happened.
 */
using System;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using NWApp.Properties;
using NWApp.DataDef;

namespace NWApp
{
    class FileHandling
    {
        /// <summary>
        /// Copies everything left in input into output through an 8192-byte buffer until Read
        /// returns 0. Only bytesRead bytes are written each pass because the last read can be
        /// short: 20000 bytes arrive as 8192, 8192 and 3616, then 0 ends the loop. Neither stream
        /// is closed or rewound here.
        /// </summary>
        public static void CopyStream(System.IO.Stream input, System.IO.Stream output)
        {
            byte[] buffer = new byte[8192];
            int bytesRead;
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }

        /// <summary>
        /// Creates a fresh document and makes it current. It writes the BaseDB resource text to the
        /// chosen file and loads it with DataStore.ReadNew. It then records the path, calls
        /// DataStore.Save and redraws the whole UI.
        /// </summary>
        public static void NEW()
        {
            string pathName = "";
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            // When NoPass is set, the dialog uses the filter string that labels the files as *.nw.
            // Otherwise the label reads *.nwc.
            if (NWApp.Properties.Settings.Default.NoPass)
            {
                saveFileDialog1.Filter = "myNet Worth files (*.nw)|*.nwc|All files (*.*)|*.*";
            }
            else
            {
                saveFileDialog1.Filter = "myNet Worth files (*.nwc)|*.nwc|All files (*.*)|*.*";
            }
            saveFileDialog1.FilterIndex = 0;

            // Picks the starting folder: the directory of the last document if one is recorded and
            // has a directory part, else the parent of the Documents folder.
            if (String.IsNullOrEmpty(NWApp.Properties.Settings.Default.LastDocumentPath))
            {
                // GetParent of the Personal (Documents) folder gives the folder that contains
                // Documents, normally the user's profile folder.
                pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).FullName;
                if (String.IsNullOrEmpty(pathName))
                {
                    pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).FullName;
                }
            }
            else
            {
                // GetDirectoryName returns null or empty for a bare file name or a root path. Such
                // a value falls through to the Documents-parent fallback below.
                pathName = Path.GetDirectoryName(NWApp.Properties.Settings.Default.LastDocumentPath);
                if (String.IsNullOrEmpty(pathName))
                {
                    pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).FullName;
                    if (String.IsNullOrEmpty(pathName))
                    {
                        pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).FullName;
                    }
                }
            }
            saveFileDialog1.InitialDirectory = pathName;

            // With OverwritePrompt the dialog asks before an existing file is picked. This matters
            // because File.Create below truncates that file without asking.
            saveFileDialog1.OverwritePrompt = true;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string sFullPath = saveFileDialog1.FileName;
                string sDirPath = Path.GetDirectoryName(sFullPath);
                string sFileName = Path.GetFileName(sFullPath);
                // A dialog that returns OK with no file name part does nothing.
                if (!String.IsNullOrEmpty(sFileName))
                {
                    // write the new database
                    try
                    {
                        // The resource is a string and is written as ASCII bytes. Any character
                        // outside ASCII in it would be stored as '?'.
                        byte[] bdata = System.Text.Encoding.ASCII.GetBytes(Resources.BaseDB);

                        Stream streamBB = System.Reflection.Assembly.GetExecutingAssembly()
                                                   .GetManifestResourceStream("NWApp.BaseDB.xml");
                        try
                        {
                            // The using block closes the new file before DataStore.ReadNew opens
                            // the same path, so the read sees the complete content.
                            using (Stream streamNW = File.Create(sFullPath))
                            {
                                streamNW.Write(bdata, 0, bdata.Length);
                            }
                        }
                        finally
                        {
                            if (streamBB != null)
                                streamBB.Dispose();
                        }

                        // read in the new database, save it as our current DB
                        DataStore.ReadNew(sFullPath);

                        // Settings and the first DataStore.Save share one empty catch. A failure
                        // in either is ignored and does not stop the UI update that follows.
                        try
                        {
                            NWApp.Properties.Settings.Default.LastDocumentPath = sFullPath;
                            NWApp.Properties.Settings.Default.Save();
                            DataStore.Save();
                        }
                        catch { }

                        // Update UI
                        MainForm.Instance.UpdateDocumentName(NWApp.Properties.Settings.Default.LastDocumentPath);
                        // UpdateAllUI runs after ReadNew and Save, so the screens show the newly
                        // loaded data.
                        MainForm.Instance.UpdateAllUI();
                    }
                    catch (Exception ex)
                    {
                        // Reports failures from creating the file, ReadNew or the UI refresh.
                        // Nothing is loaded or recorded past the step that threw.
                        MessageBox.Show("Error: " + ex.Message + " - Unable to save the document!",
                                         "Error",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the embedded DemoDB bytes to DemoDB.nwc in the parent of the Documents folder and
        /// sets LastDocumentPath to it. It does not load the file or touch the UI. An existing
        /// DemoDB.nwc there is overwritten without a prompt. Errors from File.Create or Write are
        /// not caught here and reach the caller.
        /// </summary>
        public static void InitDemoDB()
        {
            string pathName = "";
            string fileName = "DemoDB.nwc";

            pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).FullName;
            if (String.IsNullOrEmpty(pathName))
            {
                pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).FullName;
            }

            // Path.Combine joins the folder and file name, for example a profile folder plus
            // DemoDB.nwc.
            string sFullPath = Path.Combine(pathName, fileName);

            // This resource is already a byte array, so it is written as is, unlike the
            // ASCII-encoded text in NEW.
            byte[] bdata = NWApp.Properties.Resources.DemoDB;

            Stream streamBB = System.Reflection.Assembly.GetExecutingAssembly()
                                       .GetManifestResourceStream("NWApp.DemoDB.nwc");
            try
            {
                using (Stream streamNW = File.Create(sFullPath))
                {
                    streamNW.Write(bdata, 0, bdata.Length);
                }
            }
            finally
            {
                if (streamBB != null)
                    streamBB.Dispose();
            }

            // The settings save is wrapped in an empty catch, but only after the file write has
            // succeeded.
            try
            {
                NWApp.Properties.Settings.Default.LastDocumentPath = sFullPath;
                NWApp.Properties.Settings.Default.Save();
            }
            catch { }
        }

        /// <summary>
        /// Open a new file
        /// </summary>
        public static void OPEN()
        {
            // Loads a chosen file as the current document. NoPass decides between
            // DataStore.ReadUnencrypted and DataStore.Read. The layout of MainForm is suspended
            // around the load and the start page is shown whatever the outcome.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            string pathName = "";

            if (NWApp.Properties.Settings.Default.NoPass)
            {
                openFileDialog1.Filter = "myNet Worth files (*.nw)|*.nwc|All files (*.*)|*.*";
            }
            else
            {
                openFileDialog1.Filter = "myNet Worth files (*.nwc)|*.nwc|All files (*.*)|*.*";
            }
            openFileDialog1.FilterIndex = 0;

            if (String.IsNullOrEmpty(NWApp.Properties.Settings.Default.LastDocumentPath))
            {
                // With no last document, the folder starts at the parent of the roaming
                // ApplicationData folder.
                pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
            	// On OS major version 6 and later, ApplicationData normally sits one level deeper
            	// (profile\AppData\Roaming) than on earlier Windows (profile\Application Data).
            	// Climbing one more level lands in the profile folder in both cases.
            	if (Environment.OSVersion.Version.Major >= 6)
		        {
                    pathName = System.IO.Directory.GetParent(pathName).FullName;
            	}
            }
            else
            {
                // Reuses the last document's folder. A null or empty directory part falls back to
                // the ApplicationData-based profile folder above.
                pathName = Path.GetDirectoryName(NWApp.Properties.Settings.Default.LastDocumentPath);
                if (String.IsNullOrEmpty(pathName))
                {
                    pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
                    if (Environment.OSVersion.Version.Major >= 6)
		            {
                        pathName = System.IO.Directory.GetParent(pathName).FullName;
            	    }
                }
            }
            openFileDialog1.InitialDirectory = pathName;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string sFullPath = openFileDialog1.FileName;
                string sDirPath = Path.GetDirectoryName(sFullPath);
                string sFileName = Path.GetFileName(sFullPath);
                if (!String.IsNullOrEmpty(sFileName))
                {
                    try
                    {
                        // SuspendLayout is called before the data is replaced. The finally block's
                        // ResumeLayout balances it even when the read throws.
                        MainForm.Instance.SuspendLayout();

                        // The NoPass setting chooses the reader. A file must match the mode
                        // currently set, or the read is expected to throw and end in the error
                        // box.
                        if (NWApp.Properties.Settings.Default.NoPass)
                        {
                            DataStore.ReadUnencrypted(sFullPath);
                        }
                        else
                        {
                            DataStore.Read(sFullPath);
                        }
                        try
                        {
                            // LastDocumentPath is only updated after a successful read, so a
                            // failed open leaves the previous path recorded.
                            NWApp.Properties.Settings.Default.LastDocumentPath = sFullPath;
                            NWApp.Properties.Settings.Default.Save();
                        }
                        catch { }

                        MainForm.Instance.UpdateDocumentName(NWApp.Properties.Settings.Default.LastDocumentPath);
                        MainForm.Instance.UpdateAllUI();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.Message + " - Unable to open the document!",
                                         "Error",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // SetStartPage runs in the finally, so the main form returns to its start
                        // page after both successful and failed opens.
                        MainForm.Instance.SetStartPage();
                        MainForm.Instance.ResumeLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as OPEN, except that the file is always read with DataStore.ReadUnencrypted
        /// and the NoPass setting is not consulted.
        /// </summary>
        public static void OPENNP()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            string pathName = "";

            // The filter is fixed to the *.nw-labelled string and does not depend on NoPass.
            openFileDialog1.Filter = "myNet Worth files (*.nw)|*.nwc|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 0;

            if (String.IsNullOrEmpty(NWApp.Properties.Settings.Default.LastDocumentPath))
            {
                pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
            	if (Environment.OSVersion.Version.Major >= 6)
		        {
                    pathName = System.IO.Directory.GetParent(pathName).FullName;
            	}
            }
            else
            {
                pathName = Path.GetDirectoryName(NWApp.Properties.Settings.Default.LastDocumentPath);
                if (String.IsNullOrEmpty(pathName))
                {
                    pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
                    if (Environment.OSVersion.Version.Major >= 6)
		            {
                        pathName = System.IO.Directory.GetParent(pathName).FullName;
            	    }
                }
            }
            openFileDialog1.InitialDirectory = pathName;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string sFullPath = openFileDialog1.FileName;
                string sDirPath = Path.GetDirectoryName(sFullPath);
                string sFileName = Path.GetFileName(sFullPath);
                if (!String.IsNullOrEmpty(sFileName))
                {
                    try
                    {
                        MainForm.Instance.SuspendLayout();

                        // The read always goes through ReadUnencrypted here, whatever NoPass
                        // holds.
                        DataStore.ReadUnencrypted(sFullPath);

                        try
                        {
                            NWApp.Properties.Settings.Default.LastDocumentPath = sFullPath;
                            NWApp.Properties.Settings.Default.Save();
                        }
                        catch { }

                        MainForm.Instance.UpdateDocumentName(NWApp.Properties.Settings.Default.LastDocumentPath);
                        MainForm.Instance.UpdateAllUI();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.Message + " - Unable to open the document!",
                                         "Error",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // As in OPEN, the start page is shown and layout resumed whether or not
                        // the read succeeded.
                        MainForm.Instance.SetStartPage();
                        MainForm.Instance.ResumeLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Save an existing file with a new name
        /// </summary>
        public static void SAVE_AS()
        {
            // Writes the current data to a newly chosen path with DataStore.Save(path) and makes
            // that path the current document. Unlike NEW and OPEN it refreshes only the document
            // name, not the rest of the UI, since the data itself is unchanged.
            string pathName = "";
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            if (NWApp.Properties.Settings.Default.NoPass)
            {
                saveFileDialog1.Filter = "myNet Worth files (*.nw)|*.nwc|All files (*.*)|*.*";
            }
            else
            {
                saveFileDialog1.Filter = "myNet Worth files (*.nwc)|*.nwc|All files (*.*)|*.*";
            }
            saveFileDialog1.FilterIndex = 0;

            if (String.IsNullOrEmpty(NWApp.Properties.Settings.Default.LastDocumentPath))
            {
                pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
            	if (Environment.OSVersion.Version.Major >= 6)
		        {
                    pathName = System.IO.Directory.GetParent(pathName).FullName;
            	}
            }
            else
            {
                pathName = Path.GetDirectoryName(NWApp.Properties.Settings.Default.LastDocumentPath);
                if (String.IsNullOrEmpty(pathName))
                {
                    pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
            	    if (Environment.OSVersion.Version.Major >= 6)
		            {
                        pathName = System.IO.Directory.GetParent(pathName).FullName;
            	    }
                }
            }
            saveFileDialog1.InitialDirectory = pathName;

            // Asks before overwriting a file that already exists.
            saveFileDialog1.OverwritePrompt = true;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string sFullPath = saveFileDialog1.FileName;
                string sDirPath = Path.GetDirectoryName(sFullPath);
                string sFileName = Path.GetFileName(sFullPath);
                if (!String.IsNullOrEmpty(sFileName))
                {
                    try
                    {
                        // The NoPass setting decides how the file is written, as OPEN reads it.
                        // SAVE_ASNP always writes it unencrypted.
                        DataStore.Save(sFullPath);

                        try
                        {
                            // The new path replaces LastDocumentPath only after the save
                            // succeeded.
                            NWApp.Properties.Settings.Default.LastDocumentPath = sFullPath;
                            NWApp.Properties.Settings.Default.Save();
                        }
                        catch { }

                        MainForm.Instance.UpdateDocumentName(NWApp.Properties.Settings.Default.LastDocumentPath);
                    }
                    catch (Exception ex)
                    {
                        // A failed save leaves LastDocumentPath and the displayed name on the
                        // previous document.
                        MessageBox.Show("Error: " + ex.Message + " - Unable to save the document!",
                                         "Error",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as SAVE_AS, but the data is written with DataStore.WriteNP and the dialog
        /// filter is fixed to the *.nw-labelled string.
        /// </summary>
        public static void SAVE_ASNP()
        {
            string pathName = "";
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "myNet Worth files (*.nw)|*.nwc|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 0;

            if (String.IsNullOrEmpty(NWApp.Properties.Settings.Default.LastDocumentPath))
            {
                pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
            	if (Environment.OSVersion.Version.Major >= 6)
		        {
                    pathName = System.IO.Directory.GetParent(pathName).FullName;
            	}
            }
            else
            {
                pathName = Path.GetDirectoryName(NWApp.Properties.Settings.Default.LastDocumentPath);
                if (String.IsNullOrEmpty(pathName))
                {
                    pathName = System.IO.Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName;
            	    if (Environment.OSVersion.Version.Major >= 6)
		            {
                        pathName = System.IO.Directory.GetParent(pathName).FullName;
            	    }
                }
            }
            saveFileDialog1.InitialDirectory = pathName;

            saveFileDialog1.OverwritePrompt = true;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string sFullPath = saveFileDialog1.FileName;
                string sDirPath = Path.GetDirectoryName(sFullPath);
                string sFileName = Path.GetFileName(sFullPath);
                if (!String.IsNullOrEmpty(sFileName))
                {
                    try
                    {
                        // WriteNP is called whatever NoPass holds. Unlike SAVE_AS, this command
                        // does not depend on the setting to choose how the file is written.
                        DataStore.WriteNP(sFullPath);

                        try
                        {
                            NWApp.Properties.Settings.Default.LastDocumentPath = sFullPath;
                            NWApp.Properties.Settings.Default.Save();
                        }
                        catch { }

                        // Only the document name is refreshed. The data on screen is the same data
                        // that was just written.
                        MainForm.Instance.UpdateDocumentName(NWApp.Properties.Settings.Default.LastDocumentPath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.Message + " - Unable to save the document!",
                                         "Error",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
