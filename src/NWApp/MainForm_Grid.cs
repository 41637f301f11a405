/*
 * Chooses the detail view in contentPanel from the row activated in one of the three left-hand
 * menu grids. Only one grid keeps an active row, and activeCtl holds the one visible view. The
 * same file handles adding, editing and deleting reports through ReportEntryForm and DataStore,
 * and it holds Ctrl+N, the preferences and new-state dialogs and the reset-size button. The static
 * IsInModalState flag keeps a second dialog from opening while one is up. deleteReportID carries
 * the report ID from BeforeRowsDeleted to AfterRowsDeleted.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using System.Drawing;
using System.Net.Sockets;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using NWApp;
using NWApp.DataDef;
using Infragistics.Win;

using System.Xml.Serialization;


namespace NWApp{
    public partial class MainForm : LonghornForm{

        /// <summary>
        /// -1 means no delete is pending. BeforeRowsDeleted sets it from the row being deleted, and
        /// AfterRowsDeleted uses it and resets it to -1.
        /// </summary>
        private int deleteReportID = -1;

        #region Grid

        /// <summary>
        /// The designer wires all three grids to this handler, and MainForm_Load and SetStartPage
        /// call it directly with a null EventArgs. It first waits for background view construction,
        /// clears the other grids, then picks a view from the sender and the active row. Each
        /// branch that switches views returns at once.
        /// </summary>
        private void GRID_NetWorth_AfterRowActivate(object sender, EventArgs e)
        {
            // Polls the flag 21 times at 100 ms, at most about 2.1 s. The sleep runs on the UI
            // thread, where Application_Idle cannot run, so a call made before the first idle
            // pass, as from MainForm_Load, waits the full time.
            if (backgroundGUIInstantiationInProgress)
            {
                int i = 0;
                do
                {
                    System.Threading.Thread.Sleep(100);
                    i++;
                }
                while (i <= 20 && backgroundGUIInstantiationInProgress);
            }

            // Clearing the other two grids keeps one highlighted row across all three menus.
            if (sender == GRID_NetWorth)
            {
                GRID_Types.ActiveRow = null;
                GRID_Types.Selected.Rows.Clear();
                GRID_Report.ActiveRow = null;
                GRID_Report.Selected.Rows.Clear();


                GRID_Types.Update();
                GRID_Report.Update();
            }
            else if (sender == GRID_Types)
            {
                GRID_NetWorth.ActiveRow = null;
                GRID_NetWorth.Selected.Rows.Clear();
                GRID_Report.ActiveRow = null;
                GRID_Report.Selected.Rows.Clear();

                GRID_NetWorth.Update();
                GRID_Report.Update();
            }
            else if (sender == GRID_Report)
            {
                // Activating a report group-by row leaves the other grids' selections alone; only
                // a real report row takes the selection from them.
                if (GRID_Report.ActiveRow != null && !GRID_Report.ActiveRow.IsGroupByRow)
                {
                    GRID_NetWorth.ActiveRow = null;
                    GRID_NetWorth.Selected.Rows.Clear();
                    GRID_Types.ActiveRow = null;
                    GRID_Types.Selected.Rows.Clear();

                    GRID_NetWorth.Update();
                    GRID_Types.Update();
                }

                if (GRID_Report.Selected.Rows != null && GRID_Report.Selected.Rows.Count > 0)
                {
                    try
                    {
                        // A null ChildBands marks a plain report row rather than a group header,
                        // and only such a row enables delete and edit. GRID_BeforeRowActivate has
                        // already made both buttons visible.
                        if (GRID_Report.Selected.Rows[0].ChildBands == null)
                        {
                            delReportBtn.Enabled = true;
                            editReportBtn.Enabled = true;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // A group-by row in the net-worth grid selects the NetWorthAll_UC view. That view is
            // created only here, never by Application_Idle.
            if (sender == GRID_NetWorth && GRID_NetWorth.ActiveRow != null && GRID_NetWorth.ActiveRow.IsGroupByRow)
            {
                bool requiresUpdate = false;

                // requiresUpdate is false only when the wanted view is already the active one. In
                // that case nothing is switched and control falls through to the later checks.
                if (activeCtl == null)
                    requiresUpdate = true;
                else
                {
                    if (!(activeCtl is NetWorthAll_UC))
                        requiresUpdate = true;
                }
                if (requiresUpdate)
                {
                    if (nwUC == null)
                    {
                        try
                        {
                            SuspendLayout();
                            // A newly added control is visible by default, so this branch hides
                            // the old view without calling Show on the new one.
                            nwUC = new NetWorthAll_UC();

                            nwUC.Dock = DockStyle.Fill;
                            this.contentPanel.Controls.Add(nwUC);

                            if (activeCtl != null)
                                activeCtl.Hide();
                            activeCtl = nwUC;

                        }
                        finally
                        {
                            // ResumeLayout(false) resumes layout without forcing an immediate
                            // layout pass.
                            ResumeLayout(false);
                        }
                    }
                    else
                    {
                        // Showing the view before hiding the previous one avoids a moment in which
                        // neither view is visible.
                        nwUC.Show();
                        if (activeCtl != null)
                            activeCtl.Hide();
                        activeCtl = nwUC;
                    }

                    
                    return;
                }
            }
            // The history view is chosen by exact, case-sensitive match of the row's SectionItem
            // text "Net Worth history"; any other label falls through.
            if (sender == GRID_NetWorth && GRID_NetWorth.ActiveRow != null && !GRID_NetWorth.ActiveRow.IsGroupByRow &&
                GRID_NetWorth.ActiveRow.Cells["SectionItem"].Value.ToString().Equals("Net Worth history") == true)
            {
                bool requiresUpdate = false;

                if (activeCtl == null)
                    requiresUpdate = true;
                else
                {
                    if (!(activeCtl is NetWorthHist_UC))
                        requiresUpdate = true;
                }
                if (requiresUpdate)
                {
                    if (nwHistUC == null)
                    {
                        try
                        {
                            SuspendLayout();
                            Cursor = Cursors.WaitCursor;
                            nwHistUC = new NetWorthHist_UC();

                            nwHistUC.Dock = DockStyle.Fill;
                            this.contentPanel.Controls.Add(nwHistUC);

                            if (activeCtl != null)
                                activeCtl.Hide();
                            activeCtl = nwHistUC;

                        }
                        finally
                        {
                            ResumeLayout(false);
                            Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        nwHistUC.Show();
                        if (activeCtl != null)
                            activeCtl.Hide();
                        activeCtl = nwHistUC;
                    }

                    
                    return;
                }
            }

            // Same pattern as the history branch, matched on the label "Net Worth distribution".
            if (sender == GRID_NetWorth && GRID_NetWorth.ActiveRow != null && !GRID_NetWorth.ActiveRow.IsGroupByRow &&
                GRID_NetWorth.ActiveRow.Cells["SectionItem"].Value.ToString().Equals("Net Worth distribution") == true)
            {
                bool requiresUpdate = false;

                if (activeCtl == null)
                    requiresUpdate = true;
                else
                {
                    if (!(activeCtl is Distribution_UC))
                        requiresUpdate = true;
                }
                if (requiresUpdate)
                {
                    if (distribUC == null)
                    {
                        try
                        {
                            SuspendLayout();
                            Cursor = Cursors.WaitCursor;
                            distribUC = new Distribution_UC();

                            distribUC.Dock = DockStyle.Fill;
                            this.contentPanel.Controls.Add(distribUC);

                            if (activeCtl != null)
                                activeCtl.Hide();
                            activeCtl = distribUC;

                        }
                        finally
                        {
                            ResumeLayout(false);
                            Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        distribUC.Show();
                        if (activeCtl != null)
                            activeCtl.Hide();
                        activeCtl = distribUC;
                    }


                    return;
                }
            }
            // A group-by row in the types grid selects the TypesAll_UC view.
            if (sender == GRID_Types && GRID_Types.ActiveRow != null && GRID_Types.ActiveRow.IsGroupByRow)
            {

                bool requiresUpdate = false;

                if (activeCtl == null)
                    requiresUpdate = true;
                else
                {
                    if (!(activeCtl is TypesAll_UC))
                        requiresUpdate = true;
                }

                if (requiresUpdate)
                {
                    if (typesAllUC == null)
                    {
                        try
                        {
                            SuspendLayout();
                            Cursor = Cursors.WaitCursor;
                            typesAllUC = new TypesAll_UC();
                            typesAllUC.Dock = DockStyle.Fill;
                            this.contentPanel.Controls.Add(typesAllUC);


                            if (activeCtl != null)
                                activeCtl.Hide();
                            activeCtl = typesAllUC;

                        }
                        finally
                        {
                            ResumeLayout(false);
                            Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        typesAllUC.Show();
                        if (activeCtl != null)
                            activeCtl.Hide();
                        activeCtl = typesAllUC;
                    }
                    
                    return;
                }
            }

            // Any other active row in the types grid selects Type_UC, retargeted to the row's
            // type.
            if (sender == GRID_Types && GRID_Types.ActiveRow != null)
            {
                bool requiresUpdate = false;

                if (activeCtl == null)
                    requiresUpdate = true;
                else
                {
                    if (!(activeCtl is Type_UC))
                        requiresUpdate = true;
                }
                if (requiresUpdate)
                {
                    if (typeUC == null)
                    {
                        try
                        {
                            SuspendLayout();
                            Cursor = Cursors.WaitCursor;
                            try
                            {
                                // The designer's band order is SectionName, SectionItem,
                                // NumberColumn1, StringColumn1, so cell 1 is the name and cell 2
                                // the numeric ID. The ID is boxed as decimal, so it is unboxed to
                                // decimal first and then cast: 12m becomes 12, while a direct
                                // (int) unbox would throw InvalidCastException.
                                string type = (string)GRID_Types.ActiveRow.Cells[1].Value;
                                int tid = (int)(decimal)GRID_Types.ActiveRow.Cells[2].Value;


                                // If reading the cells throws, the catch leaves typeUC null and
                                // activeCtl unchanged, so the previous view stays on screen.
                                typeUC = new Type_UC(tid, type);
                                typeUC.Dock = DockStyle.Fill;
                                this.contentPanel.Controls.Add(typeUC);


                                if (activeCtl != null)
                                    activeCtl.Hide();
                                activeCtl = typeUC;
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            ResumeLayout(false);
                            Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        try
                        {
                            string type = (string)GRID_Types.ActiveRow.Cells[1].Value;
                            int tid = (int)(decimal)GRID_Types.ActiveRow.Cells[2].Value;
                            // The existing view is retargeted before it is shown. If the cells
                            // cannot be read, it shows the type it already had.
                            typeUC.SetType(tid, type);
                        }
                        catch
                        {
                        }
                        typeUC.Show();
                        if (activeCtl != null)
                            activeCtl.Hide();
                        activeCtl = typeUC;
                    }
                    
                    return;
                }
                else
                {
                    // Type_UC is already visible, so only its type changes; no Show or Hide is
                    // needed.
                    try
                    {
                        string type = (string)GRID_Types.ActiveRow.Cells[1].Value;
                        int tid = (int)(decimal)GRID_Types.ActiveRow.Cells[2].Value;
                        typeUC.SetType(tid, type);
                    }
                    catch
                    {
                    }
                }



            }

            // An active report row selects Report_UC; group-by rows are ignored here.
            if (sender == GRID_Report && GRID_Report.ActiveRow != null && !GRID_Report.ActiveRow.IsGroupByRow)
            {
                bool requiresUpdate = false;

                if (activeCtl == null)
                    requiresUpdate = true;
                else
                {
                    if (!(activeCtl is Report_UC))
                        requiresUpdate = true;
                }

                // If the cells cannot be read, the view receives an empty name and ID -1.
                string name = "";
                int id = -1;

                try
                {
                    name = (string)GRID_Report.ActiveRow.Cells[1].Value;
                    id = (int)(decimal)GRID_Report.ActiveRow.Cells[2].Value;
                }
                catch
                { }

                if (requiresUpdate)
                {
                    if (reportUC == null)
                    {
                        try
                        {
                            SuspendLayout();
                            Cursor = Cursors.WaitCursor;
                            // This constructor path is taken only if Application_Idle has not yet
                            // built reportUC. Otherwise the existing view is retargeted with
                            // SetType.
                            reportUC = new Report_UC(id, name);
                            reportUC.Dock = DockStyle.Fill;
                            this.contentPanel.Controls.Add(reportUC);

                            if (activeCtl != null)
                                activeCtl.Hide();
                            activeCtl = reportUC;


                        }
                        finally
                        {
                            ResumeLayout(false);
                            Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        reportUC.SetType(id, name);

                        reportUC.Show();

                        if (activeCtl != null)
                            activeCtl.Hide();
                        activeCtl = reportUC;
                    }
                    
                    return;
                }
                else
                {
                    // Report_UC is already showing, so only the report changes.
                    // editReportBtn_Click sets Report_UC.ReportID to -1 before reselecting, so an
                    // edited report is loaded again here.
                    reportUC.SetType(id, name);
                }
                
            }
        }

        /// <summary>
        /// The grid row is already gone from the bound menu table. This step also removes the
        /// matching TAGGED_REPORT row and saves the store. With deleteReportID -1, as after a
        /// group-by row, nothing is touched, and the ID is reset either way.
        /// </summary>
        private void GRID_Report_AfterRowsDeleted(object sender, EventArgs e)
        {
            if (deleteReportID >= 0)
            {                
                try
                {
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;                        

                        AccountDefs2.TAGGED_REPORTRow tagRow = DataStore.AccountSettings2.TAGGED_REPORT.FindByReportID(deleteReportID);

                        if (tagRow != null)
                        {
                            // Saving only after a row was found means a report with no
                            // TAGGED_REPORT row causes no write.
                            DataStore.AccountSettings2.TAGGED_REPORT.Rows.Remove(tagRow);
                            DataStore.Save();
                        }
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            deleteReportID = -1;
        }

        

        private void GRID_Report_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Cleared first so that an ID left from an earlier delete cannot reach
            // AfterRowsDeleted.
            deleteReportID = -1;

            // Only the first row is examined; the designer allows single row selection in this
            // grid.
            UltraGridRow aRow = e.Rows[0];

            // Turns off the grid's own confirmation prompt so the report-specific message box
            // below is the only prompt.
            e.DisplayPromptMsg = false;            

            if (aRow != null && !aRow.IsGroupByRow)
            {
                string name = (string)aRow.Cells["SectionItem"].Value;
                // The ID is recorded before the user answers. Answering No cancels the delete, and
                // the next BeforeRowsDeleted clears the recorded ID.
                deleteReportID = (int)(decimal)aRow.Cells["NumberColumn1"].Value;

                DialogResult dr = MessageBox.Show("Please confirm that you want to delete the selected report (" + name + ")", "Delete Report", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                if (dr == DialogResult.No)
                    e.Cancel = true;
            }
        }

        private void GRID_Report_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A double-click takes the same path as the edit button, including its IsInModalState
            // guard and its plain-row check.
            editReportBtn_Click(sender, null);
        } //end method

        #endregion

        #region KEYBOARD

        private void initKeyboardHooks()
        {
            // KeyPreview lets the form see key presses before the focused control does, so Ctrl+N
            // works from inside the grids. MainForm_Load calls this method.
            KeyPreview = true;
            this.KeyDown += new KeyEventHandler(MainForm_KeyDown);
          
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Control modifier is tested, so Ctrl+Shift+N also opens the new-state
            // dialog.
            if ((e.Control) && (e.KeyCode.ToString() == "N"))
            {
                ctrlNPressed();
            }
        }

        private void ctrlNPressed()
        {
            newStateBtn_Click(null, null);
        }


        #endregion

        #region Footer

        /// <summary>
        /// Centres the window on the primary screen. On screens wider than 1024 the width is 80% of
        /// the screen and the height follows the 1.65 ratio. For a 1920×1080 screen: width 1536,
        /// height (int)(1536/1.65)=930, position ((1920-1536)/2, (1080-930)/2) = (192, 75).
        /// </summary>
        private void rstSzBtn_Click(object sender, EventArgs e)
        {
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;

            //ratio: 1.65

            int xpos = 0;
            int ypos = 0;

            int idealWidth = 1024;
            int idealHeight = 768;

            if (screenWidth > 1024)
            {
                idealWidth = (int)(screenWidth * 0.8);
                idealHeight = (int)(idealWidth / 1.65);
                // If the height would not fit, height becomes 80% of the screen and width follows.
                // For 2560×1080: width 2048 gives height 1241, which is more than 1080, so height
                // is 864 and width is (int)(864×1.65)=1425.
                if (idealHeight > screenHeight)
                {
                    idealHeight = (int)(screenHeight * 0.8);
                    idealWidth = (int)(idealHeight * 1.65);
                }
            }
            else
            {
                // At 1024 wide or less, the window takes the full screen width, and the full
                // height when the screen is 768 or less. A 1024×768 screen gives a 1024×768 window
                // at (0, 0).
                if (screenWidth <= 1024)
                    idealWidth = screenWidth;
                if (screenHeight <= 768)
                    idealHeight = screenHeight;
            }

            int residueWidth = screenWidth - idealWidth;
            xpos = residueWidth / 2;

            residueWidth = screenHeight - idealHeight;
            ypos = residueWidth / 2;

            Location = new Point(xpos, ypos);
            Size = new Size(idealWidth, idealHeight);
        }

        private void testBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The designer wires the preferences button to this handler. IsInModalState makes a second
        /// click or dialog request do nothing while a dialog is open, and the finally clears the
        /// flag even if the dialog throws.
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            if (!IsInModalState)
            {
                try
                {
                    IsInModalState = true;

                    // The preferences form is created once and kept in a static field, so later
                    // opens reuse the same instance, and the title and slider settings are applied
                    // only on creation.
                    if (preferences2 == null)
                    {
                        preferences2 = new PreferencesForm2();
                        preferences2.ShowOpacitySlider = true;
                        preferences2.TitlebarHeight = 75;
                        preferences2.TitleXLocation = 250;
                    }

                    preferences2.ShowDialog();
                }
                catch
                {
                }
                finally
                {
                    IsInModalState = false;
                }
            }
        }
        #endregion

        #region Add, Delete, Edit Reports

        /// <summary>
        /// Opens the report entry dialog modally. On OK, it rebuilds the report menu store, saves,
        /// and then selects the new report's row. Selecting that row switches the content view to
        /// it through GRID_NetWorth_AfterRowActivate.
        /// </summary>
        private void addReportBtn_Click(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.None;
            ReportEntryForm ref1 = null;

            if (!IsInModalState)
            {
                try
                {
                    IsInModalState = true;
                        ref1 = new ReportEntryForm("New Report");
                        dr = ref1.ShowDialog();
                }
                catch
                {

                }
                finally
                {
                    IsInModalState = false;
                }
                // A dialog that throws leaves dr as None, so the store is neither rebuilt nor
                // saved.
                if (ref1 != null && dr == DialogResult.OK)
                {
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;

                        DataStore.UpdateMenuStore_Reports();
                        DataStore.Save();

                        // Clearing the selection first means that, if the new ID is not found, the
                        // grid ends with no active report.
                        GRID_Report.ActiveRow = null;
                        GRID_Report.Selected.Rows.Clear();

                        IEnumerator rowsEnum = GRID_Report.Rows.GetEnumerator();
                        try
                        {

                            while (rowsEnum.MoveNext())
                            {
                                UltraGridRow row = (UltraGridRow)rowsEnum.Current;

                                // In the group-by view, report rows exist only as children of
                                // group headers, so only the first child band of each group is
                                // searched.
                                if (row.IsGroupByRow)
                                {
                                    IEnumerator rowsEnum2 = row.ChildBands[0].Rows.GetEnumerator();

                                    try
                                    {

                                        while (rowsEnum2.MoveNext())
                                        {
                                            UltraGridRow row2 = (UltraGridRow)rowsEnum2.Current;

                                            int rid = (int)(decimal)row2.Cells["NumberColumn1"].Value;

                                            if (rid == ref1.ReportID)
                                            {
                                                GRID_Report.Selected.Rows.Add(row2);
                                                // Setting ActiveRow raises the grid's activation
                                                // events, which show the edit and delete buttons and
                                                // load the report view. The return skips the
                                                // remaining groups, and the finally blocks still
                                                // dispose the enumerators and restore the cursor.
                                                GRID_Report.ActiveRow = row2;
                                                return;
                                            }
                                        }

                                    }
                                    finally
                                    {
                                        IDisposable disposable2 = rowsEnum2 as IDisposable;
                                        if (disposable2 != null) disposable2.Dispose();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            IDisposable disposable = rowsEnum as IDisposable;
                            if (disposable != null) disposable.Dispose();
                        }


                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }


            }
        }

        /// <summary>
        /// The argument false asks the grid not to show its own prompt.
        /// GRID_Report_BeforeRowsDeleted shows the confirmation box, and IsInModalState stays set
        /// while that box is open.
        /// </summary>
        private void delReportBtn_Click(object sender, EventArgs e)
        {
            if (!IsInModalState)
            {
                try
                {
                    IsInModalState = true;

                    GRID_Report.DeleteSelectedRows(false);

                }
                catch
                {
                }
                finally
                {
                    IsInModalState = false;
                }
            }
        }

        /// <summary>
        /// Opens the edit dialog for the active report row. On OK, it rebuilds and saves the report
        /// menu, then reselects that row by ID in the same way as addReportBtn_Click.
        /// IsInModalState stays true through the reselection and is cleared by the outer finally.
        /// </summary>
        private void editReportBtn_Click(object sender, EventArgs e)
        {
            if (!IsInModalState)
            {
                try
                {
                    IsInModalState = true;
                    int id = -1;

                    // With no active row, or with a group header active, no dialog opens.
                    if (GRID_Report.ActiveRow != null && GRID_Report.ActiveRow.ChildBands == null)
                    {
                        id = (int)(decimal)GRID_Report.ActiveRow.Cells["NumberColumn1"].Value;

                        ReportEntryForm ref2 = new ReportEntryForm("Edit Report", id);

                        DialogResult dr = ref2.ShowDialog();

                        if (dr == DialogResult.OK)
                        {
                            try
                            {
                                this.Cursor = Cursors.WaitCursor;

                                DataStore.UpdateMenuStore_Reports();
                                DataStore.Save();
                                // The view reloads the edited report when its row is activated below.
                                Report_UC.ReportID = -1;

                                GRID_Report.ActiveRow = null;
                                GRID_Report.Selected.Rows.Clear();

                                IEnumerator rowsEnum = GRID_Report.Rows.GetEnumerator();
                                try
                                {

                                    while (rowsEnum.MoveNext())
                                    {
                                        UltraGridRow row = (UltraGridRow)rowsEnum.Current;

                                        if (row.IsGroupByRow)
                                        {
                                            IEnumerator rowsEnum2 = row.ChildBands[0].Rows.GetEnumerator();

                                            try
                                            {

                                                while (rowsEnum2.MoveNext())
                                                {
                                                    UltraGridRow row2 = (UltraGridRow)rowsEnum2.Current;

                                                    int rid = (int)(decimal)row2.Cells["NumberColumn1"].Value;

                                                    if (rid == id)
                                                    {
                                                        GRID_Report.Selected.Rows.Add(row2);
                                                        GRID_Report.ActiveRow = row2;
                                                        return;
                                                    }
                                                }

                                            }
                                            finally
                                            {
                                                IDisposable disposable2 = rowsEnum2 as IDisposable;
                                                if (disposable2 != null) disposable2.Dispose();
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    IDisposable disposable = rowsEnum as IDisposable;
                                    if (disposable != null) disposable.Dispose();
                                }
                                
                            }
                            finally
                            {
                                this.Cursor = Cursors.Default;
                            }
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    IsInModalState = false;
                }

            }
        }
        #endregion

        #region context menu, and menu events

        public void NewLogItem()
        {
            // Public entry for other classes; it opens the same dialog as Ctrl+N.
            newStateBtn_Click(null, null);
        }

        #endregion

        private void newStateBtn_Click(object sender, EventArgs e)
        {
            if (!IsInModalState)
            {
                try
                {
                    IsInModalState = true;

                    // The dialog result is not used here.
                    StateInputForm q = new StateInputForm("New financial state record");

                    q.ShowDialog();

                }
                catch
                {
                }
                finally
                {
                    IsInModalState = false;
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Composited painting makes Windows paint the window and all its child controls
                // bottom to top in one double-buffered pass, which keeps the layered panels from
                // flickering during resize.
                cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }
    }
}
