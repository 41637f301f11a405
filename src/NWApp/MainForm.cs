/*
 * Connects MainForm to its detail views and its start-up work. Definition changes, log updates and
 * dirty flags are passed on to the view user controls. After the window is activated, the views
 * not yet created are built one per idle pass. A one-shot start timer hides the PIN and loading
 * forms, and a one-shot GUI timer runs the registration check. The PDF report, about, help and
 * file-menu commands also live here. The view fields, backgroundGUIInstantiationInProgress and the
 * static didCheck and IsRegistered are shared with MainForm_Grid.cs, whose row-activation handler
 * reads the same view fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Net.Sockets;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using NWApp;
using NWApp.DataDef;
using Infragistics.Win;
using System.Diagnostics;

using System.Xml.Serialization;

using System.ComponentModel;

namespace NWApp{
    [DesignerCategory("form")]
    public partial class MainForm : LonghornForm{

        /// <summary>
        /// called either when there is a change to defs or prefs
        /// </summary>
        public void DataDefinitionsChanged_UpdateUI()
        {
            // The parameterless overload passes false, so the views are refreshed but the types
            // menu store is left as it is.
            DataDefinitionsChanged_UpdateUI(false);
        }

        /// <summary>
        /// called either when there is a change to defs or prefs
        /// </summary>
        public void DataDefinitionsChanged_UpdateUI(bool refreshTypes)
        {
            //pass to the sub UCs

            this.nwUC.DataDefinitionsChanged_UpdateUI();
            // Every view field is dereferenced without a null test. All six views must therefore
            // exist before this runs: nwUC is created on first activation of a net-worth group
            // row, and the other five are built by Application_Idle.
            typesAllUC.DataDefinitionsChanged_UpdateUI();

            nwHistUC.DataDefinitionsChanged_UpdateUI();
            typeUC.DataDefinitionsChanged_UpdateUI();
            reportUC.DataDefinitionsChanged_UpdateUI();
            distribUC.DataDefinitionsChanged_UpdateUI();

            // With refreshTypes true, the types menu is rebuilt from DataStore after the views
            // have already been told about the change.
            if (refreshTypes)
            {
                DataStore.UpdateMenuStore_Types();
            }
        }

        /// <summary>
        /// called from the log when data values are changed
        /// </summary>
        public void UpdateAllUI()
        {
            // The five views marked dirty here refresh later, and nwUC is rebuilt at once through
            // UpdateAll. As in DataDefinitionsChanged_UpdateUI, every field must already be
            // non-null.
            nwHistUC.IsDirty = true;
            typeUC.IsDirty = true;
            reportUC.IsDirty = true;
            distribUC.IsDirty = true;
            typesAllUC.IsDirty = true;

            nwUC.UpdateAll();
            UpdateTotals("", CurrentState.CurrentNWStr);
        }

        /// <summary>
        /// set the start page within a method that reps can call since we are async creating NWUC
        /// </summary>
        public void SetStartPage()
        {
            // Retries the start-page selection for up to 15 failed attempts with a 50 ms sleep
            // after each, so a grid that never gets rows costs about 750 ms. The loop then gives
            // up without an error.
            bool completed = false;
            int count = 0;

            do
            {
                try
                {
                    // Rows[0] on an empty row collection throws instead of returning null, and
                    // that exception is what the catch below turns into another retry.
                    if ((GRID_NetWorth != null && GRID_NetWorth.Rows != null && GRID_NetWorth.Rows[0] != null))
                    {
                        GRID_NetWorth.ActiveRow = GRID_NetWorth.Rows[0];
                        GRID_NetWorth.ActiveRow.Selected = true;
                        // The handler is called directly with a null EventArgs, so the view switch
                        // happens even if setting ActiveRow raised no event.
                        GRID_NetWorth_AfterRowActivate(GRID_NetWorth, null);
                        completed = true;
                    }
                }
                catch
                {
                    // Sleeping here blocks the calling thread, so the grid can only fill from work
                    // that does not need this thread.
                    System.Threading.Thread.Sleep(50);
                    count++;
                }
            }
            while (!completed && count < 15);
        }

        private void GRID_Report_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            try
            {
                // Cancels a selection whose first new row is a group-by row, so only report rows
                // can be selected in the report grid. An empty NewSelections makes Rows[0] throw,
                // and the empty catch lets that selection stand.
                if (e.NewSelections.Rows != null && e.NewSelections.Rows[0].IsGroupByRow)
                {
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        private void startTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick run once. MainForm_Load sets the interval to 750 ms
            // and starts the timer.
            startTimer.Stop();

            if (PinForm.Instance != null)
            {
                PinForm.Instance.Hide();
            }
            if (PinForm.LForm != null)
            {
                PinForm.LForm.Hide();
            }
            if (LoadingFormEx.LForm != null)
            {
                LoadingFormEx.LForm.Hide();
            }

            try
            {
                // Shows the last opened document's path from user settings; any failure leaves the
                // current name unchanged.
                UpdateDocumentName(Properties.Settings.Default.LastDocumentPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// postInit assigns this method to LogUpdateMethod, so it runs on each log update. The
        /// order is: mark every existing view dirty, reset CurrentState, then redraw the totals
        /// from the freshly reset CurrentNWStr.
        /// </summary>
        private void logUpdateDelegateHandler()
        {
            SetDirty();
            CurrentState.IsDirty = true;
            CurrentState.Reset();
            UpdateTotals("", CurrentState.CurrentNWStr);

            // Only a visible view derived from BaseDetailUC is told directly; the other views
            // refresh from their dirty flags when shown again.
            if(ActiveCtl is BaseDetailUC)
            {
                ((BaseDetailUC)ActiveCtl).HandleLogUpdate();
            }
        }

        #region SizeMessages

        private void contentPanel_Resize(object sender, EventArgs e)
        {
            Program.WR("MainForm:contentPanel_Resize");
        }

        private void rightPanel_Resize(object sender, EventArgs e)
        {
            Program.WR("MainForm:rightPanel_Resize");
        }

        #endregion

        /// <summary>
        /// Builds the PDF report for the most recent periodic log. With no logs nothing happens,
        /// and any exception is swallowed, with the cursor restored in finally.
        /// </summary>
        private void pdfReportBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // An empty filter selects every PERIODIC_LOGS row, and "LogDate DESC" puts the
                // newest first. For example, logs dated March and May give May at index 0.
                AccountDefs2.PERIODIC_LOGSRow[] periodicLogRows = (AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate DESC");

                if (periodicLogRows != null && periodicLogRows.Length > 0)
                {
                    MainReportcs.MainReport(periodicLogRows[0].PeriodicLogID);
                }
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #region Help-label

        private void MainForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The designer sets HelpButton true, so the title-bar help button ends here.
            ShowHelp();
        }

        protected override void ShowHelp()
        {
            // Process.Start with a web address hands it to the shell, which opens the default
            // browser on the help page.
            string helpURL = "http://www.vendor.example/windows/mynetworth/help.html";

            // Launches default browser to specified URL, with shell elements
            System.Diagnostics.Process.Start(helpURL);
        }
        #endregion

        #region Footer


        private void addLogAction_Click(object sender, EventArgs e)
        {

        }

        #endregion

        private void addReportAction_Click(object sender, EventArgs e)
        {

        }                       

        /// <summary>
        /// MainForm_Load also calls this directly. guiCreateTimer is disposed and set to null after
        /// its first tick, so later activations only re-hook the idle handler.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (guiCreateTimer != null)
                guiCreateTimer.Start();

            // Hooked once, however often the window is activated.
            Application.Idle -= new EventHandler(this.Application_Idle);
            Application.Idle += new EventHandler(this.Application_Idle);
        }

        /// <summary>
        /// Builds at most one missing view per idle event and returns, spreading construction over
        /// several idle passes. The order is history, distribution, all types, type, report. The
        /// handler stays hooked after that, but the done flag turns later calls into no-ops.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            if (!isDOneInitializingGUIOnIdleTimer)
            {

                if (nwHistUC == null)
                {
                    // While this flag is true, guiCreateTimer_Tick returns early and
                    // GRID_NetWorth_AfterRowActivate waits. The finally clears it even if a
                    // constructor throws.
                    backgroundGUIInstantiationInProgress = true;

                    try
                    {
                        Console.WriteLine("Begin NWHIST");
                        nwHistUC = new NetWorthHist_UC();

                        nwHistUC.Dock = DockStyle.Fill;
                        this.contentPanel.Controls.Add(nwHistUC);

                        nwHistUC.Hide();
                        Console.WriteLine("End NWHIST");
                    }
                    finally
                    {
                        backgroundGUIInstantiationInProgress = false;
                    }
                    // Returning here leaves the next view for the next idle event, so one pass
                    // never builds two views.
                    return;
                }
                else if (distribUC == null)
                {
                    backgroundGUIInstantiationInProgress = true;

                    try
                    {
                        Console.WriteLine("Begin distribUC");
                        distribUC = new Distribution_UC();

                        distribUC.Dock = DockStyle.Fill;
                        this.contentPanel.Controls.Add(distribUC);

                        distribUC.Hide();
                        Console.WriteLine("End distribUC");
                    }
                    finally
                    {
                        backgroundGUIInstantiationInProgress = false;
                    }
                    return;
                }
                else if (typesAllUC == null)
                {
                    backgroundGUIInstantiationInProgress = true;

                    try
                    {
                        Console.WriteLine("Begin typesAllUC");
                        typesAllUC = new TypesAll_UC();
                        typesAllUC.Dock = DockStyle.Fill;
                        this.contentPanel.Controls.Add(typesAllUC);

                        typesAllUC.Hide();
                        Console.WriteLine("End typesAllUC");
                    }
                    finally
                    {
                        backgroundGUIInstantiationInProgress = false;
                    }
                    return;
                }
                else if (typeUC == null)
                {
                    backgroundGUIInstantiationInProgress = true;

                    try
                    {
                        Console.WriteLine("Begin typeUC");
                        typeUC = new Type_UC();
                        typeUC.Dock = DockStyle.Fill;
                        this.contentPanel.Controls.Add(typeUC);

                        typeUC.Hide();
                        Console.WriteLine("End typeUC");
                    }
                    finally
                    {
                        backgroundGUIInstantiationInProgress = false;
                    }
                    return;
                }
                else if (reportUC == null)
                {
                    backgroundGUIInstantiationInProgress = true;

                    try
                    {
                        Console.WriteLine("Begin reportUC");
                        reportUC = new Report_UC();
                        reportUC.Dock = DockStyle.Fill;
                        this.contentPanel.Controls.Add(reportUC);

                        reportUC.Hide();
                        Console.WriteLine("End reportUC");
                    }
                    finally
                    {
                        backgroundGUIInstantiationInProgress = false;
                    }
                    return;
                }

                // Reached only when all five fields are non-null, which includes views created
                // earlier by GRID_NetWorth_AfterRowActivate.
                isDOneInitializingGUIOnIdleTimer = true;
            }
        }

        private void showRegisterForm(bool registered)
        {
            // Shown modally, so the caller resumes only after the registration form closes.
            RegisterForm regForm = new RegisterForm("Registration form", registered);
            regForm.ShowDialog();
        }

        private void guiCreateTimer_Tick(object sender, EventArgs e)
        {
            // The progress flag starts true, so the tick does nothing until the first idle
            // construction has finished and cleared it.
            if (backgroundGUIInstantiationInProgress)
                return;

            backgroundGUIInstantiationInProgress = true;

            guiCreateTimer.Stop();
            // Disposing and setting the field to null makes the null test in MainForm_Activated
            // skip restarting the timer, so this body runs once.
            guiCreateTimer.Dispose();
            guiCreateTimer = null;

            backgroundGUIInstantiationInProgress = false;

            if (!didCheck)
            {
                // didCheck is static, so the registration check runs once per process even if
                // another MainForm is created.
                didCheck = true;

                LInfo dc_LInfo = new LInfo();

                // If LInfo.Restore fails, the registration form opens in unregistered mode and
                // IsRegistered stays false. On success, IsRegistered is set, and aboutBtn_Click
                // later passes it to the same form.
                if (!dc_LInfo.Restore())
                {
                    showRegisterForm(false);
                    return;
                }
                else
                {
                    IsRegistered = true;
                }
            }
        }

        /// <summary>
        /// The designer wires this to the "PDF Report" button. It uses the same newest-log lookup
        /// as pdfReportBtn_Click.
        /// </summary>
        private void reportButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                AccountDefs2.PERIODIC_LOGSRow[] periodicLogRows = (AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate DESC");

                if (periodicLogRows != null && periodicLogRows.Length > 0)
                {
                    MainReportcs.MainReport(periodicLogRows[0].PeriodicLogID);
                }
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void aboutBtn_Click(object sender, EventArgs e)
        {
            // Reuses the registration form as the about box, in registered or unregistered mode
            // according to the result of the start-up check.
            showRegisterForm(IsRegistered);
        }

        #region FILE MENU

        private void newBtn_Click(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, and PointToClient converts it so the menu
            // opens where the button was clicked. initFileMenu, called from the constructor,
            // assigns this menu.
            newBtn.ContextMenu.Show(newBtn, newBtn.PointToClient(Cursor.Position));
        }

        private void fileMenuNEW_Click(object sender, EventArgs e)
        {
            // The file commands only delegate to FileHandling.
            FileHandling.NEW();
        }

        private void fileMenuOPEN_Click(object sender, EventArgs e)
        {
            FileHandling.OPEN();
        }

        private void fileMenuOPEN_NP_Click(object sender, EventArgs e)
        {
            FileHandling.OPENNP();
        }

        private void fileMenuSAVE_Click(object sender, EventArgs e)
        {

        }

        private void fileMenuSAVE_AS_Click(object sender, EventArgs e)
        {
            FileHandling.SAVE_AS();
        }

        private void fileMenuSAVE_AS_NP_Click(object sender, EventArgs e)
        {
            FileHandling.SAVE_ASNP();
        }

        private void initFileMenu()
        {
            // Builds the menu shown by newBtn_Click.
            fileMenu = new ContextMenu();

            MenuItem m1 = new MenuItem();
            MenuItem m2 = new MenuItem();
            MenuItem m3 = new MenuItem();
            MenuItem m4 = new MenuItem();
            MenuItem m5 = new MenuItem();
            MenuItem m6 = new MenuItem();

            m1.Index = 0;
            m1.Text = "New ...";
            m1.Click += new EventHandler(fileMenuNEW_Click);

            m2.Index = 1;
            // A menu item whose text is "-" is drawn as a separator line.
            m2.Text = "-";

            m3.Index = 2;
            m3.Text = "Open ...";
            m3.Click += new EventHandler(fileMenuOPEN_Click);

            m4.Index = 4;
            m4.Text = "Save As ...";
            m4.Click += new EventHandler(fileMenuSAVE_AS_Click);

            // TEM_NO_PASS is initialised to false, so with that value the menu gets four items:
            // New, separator, Open and Save As.
            if (TEM_NO_PASS)
            {
                m5.Index = 5;
                m5.Text = "Open NP ...";
                m5.Click += new EventHandler(fileMenuOPEN_NP_Click);

                m6.Index = 6;
                m6.Text = "Save As ...";
                m6.Click += new EventHandler(fileMenuSAVE_AS_NP_Click);

                fileMenu.MenuItems.AddRange(new MenuItem[] { m1, m2, m3, m4, m5, m6 });
            }
            else
            {
                fileMenu.MenuItems.AddRange(new MenuItem[] { m1, m2, m3, m4 });
            }

            // Attaching the menu to newBtn is what lets newBtn_Click reach it through
            // newBtn.ContextMenu.
            newBtn.ContextMenu = fileMenu;

        }



        #endregion
    }
}
