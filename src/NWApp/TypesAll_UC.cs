/*
 * Builds a read-only, two-level grid of net worth totals: one row per account type, with that
 * type's accounts nested beneath it. getCurrentPerTypeAmounts reads the newest and second-newest
 * periodic logs from DataStore.AccountSettings2 into currentStatePerType. updateData then copies
 * the type totals and account amounts into the typesAll dataset that GRID is bound to. As each row
 * binds, GRID_InitializeRow reads currentStatePerType again to fill the unbound PrevAmount,
 * Liability and Tag cells. Because both steps share that dictionary, it must be rebuilt before the
 * dataset is refilled, which updateData ensures by calling it first.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;

using NWApp;
using NWApp.DataDef;
using NWApp.Properties;


using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinGrid.DocumentExport;

namespace NWApp
{
    public partial class TypesAll_UC : NWApp.BaseDetailUC
    {
        /// <summary>
        /// Holds totals at two levels. In currentStatePerType each value is a type total whose
        /// AccountHash maps AccountID to that account's own TempState; the inner, per-account
        /// states never use their AccountHash.
        /// </summary>
        private class TempState
        {
            /// <summary>
            /// Sum from the newest log; stays 0 for a type or account that appears only in the
            /// previous log.
            /// </summary>
            public double Amount;
            /// <summary>
            /// Sum from the second-newest log; stays 0 when there is only one log or the entry is
            /// missing from it.
            /// </summary>
            public double PrevAmount;
            public Dictionary<int, TempState> AccountHash = new Dictionary<int,TempState>();
        }

        /// <summary>
        /// Keyed by TypeID and rebuilt from scratch on every getCurrentPerTypeAmounts call.
        /// </summary>
        private Dictionary<int, TempState> currentStatePerType = new Dictionary<int, TempState>();

        /// <summary>
        /// Set through IsDirty and cleared in TypesAll_UC_VisibleChanged once a reload has run
        /// while the control is visible.
        /// </summary>
        private bool isDirty = false;
        /// <summary>
        /// Tracks which action the expand button performs next, so button images and tooltip match
        /// the grid state.
        /// </summary>
        private bool isExpanded = false;

		public TypesAll_UC()
		{
			this.InitializeComponent();
            // Runs after InitializeComponent because updateData needs GRID and the typesAll
            // dataset to exist.
            this.updateData();

            this.exportBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.ExportExcel24;
            this.exportBtn.PressedAppearance.ImageBackground = global::NWApp.Properties.Resources.ExportExcel24P;
            this.exportBtn.HotTrackAppearance.ImageBackground = global::NWApp.Properties.Resources.ExportExcel24H;

            this.expandAllBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.ExpandAllN;
            this.expandAllBtn.PressedAppearance.ImageBackground = global::NWApp.Properties.Resources.ExpandAllP;
            this.expandAllBtn.HotTrackAppearance.ImageBackground = global::NWApp.Properties.Resources.ExpandAllH;
            this.ultraToolTipManager.SetUltraToolTip(this.expandAllBtn, new UltraToolTipInfo("Expand all", ToolTipImage.None, null, DefaultableBoolean.Default));

            // Assigned without a null check; RefreshBG is the path that falls back to a plain
            // white background when no image is set.
            this.bgPanel.Appearance.ImageBackground = Globals.AppBackgroundImage;
        }

        public void RefreshBG()
        {
            if (Globals.AppBackgroundImage == null)
            {
                this.bgPanel.Appearance.ImageBackground = null;
                this.bgPanel.Appearance.BackColor = Color.White;
            }
            else
            {
                this.bgPanel.Appearance.ImageBackground = Globals.AppBackgroundImage;
            }
        }

        public bool IsDirty
        {
            get { return this.isDirty; }
            set
            {
                // A true value sets the flag; the setter itself never clears it.
                if (value != this.isDirty) this.isDirty = true;
            }
        }

        /// <summary>
        /// Reuses the visibility handler, so a log change reloads the data only if the control is
        /// currently visible and already marked dirty.
        /// </summary>
        public override void HandleLogUpdate()
        {
            this.TypesAll_UC_VisibleChanged(null, null);
        }

        public void DataDefinitionsChanged_UpdateUI()
        {
            this.updateData();           
        }

        /// <summary>
        /// Rebuilds the bound dataset from the current totals, inside BeginUpdate/EndUpdate so the
        /// grid redraws once. Exceptions inside the fill loops are swallowed, so a failure leaves a
        /// partly filled grid but EndUpdate still runs.
        /// </summary>
        private void updateData()
        {
            // Must come first: both the amounts written here and the PrevAmount cells set later by
            // GRID_InitializeRow come from the dictionary this refills.
            this.getCurrentPerTypeAmounts();

            this.GRID.BeginUpdate();
            
            if (this.typesAll == null)
            {
                this.typesAll = new NWApp.DataDef.TypesAll();
            }
            else
            {
                // Child account rows are cleared before their parent type rows, so no account row
                // is left pointing at a removed type.
                this.typesAll.ACCOUNTS.Rows.Clear();
                this.typesAll.TYPES.Rows.Clear();
            }

            try
            {
                // Every defined type gets a row, even one with no log records; such types show an
                // Amount of 0.
                foreach (NWApp.DataDef.AccountDefs2.TYPESRow row in DataStore.AccountSettings2.TYPES.Rows)
                {
                    if (this.currentStatePerType.ContainsKey(row.TypeID))
                    {
                        TempState state = this.currentStatePerType[row.TypeID];

                        this.typesAll.TYPES.AddTYPESRow(row.TypeID, row.TypeName, state.Amount);
                    }
                    else
                    {
                        this.typesAll.TYPES.AddTYPESRow(row.TypeID, row.TypeName, 0);
                    }
                }

                // Only accounts that appear in at least one of the two logs get child rows; an
                // account with no log record is not listed.
                foreach (int typeID in this.currentStatePerType.Keys)
                {
                    TempState typeState = this.currentStatePerType[typeID];

                    foreach (int accountID in typeState.AccountHash.Keys)
                    {
                        TempState accountState = typeState.AccountHash[accountID];
                        
                        NWApp.DataDef.AccountDefs2.ACCOUNTSRow row =
                            DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(accountID);

                        // Accounts deleted from the definitions since the log was taken are
                        // skipped.
                        if (row != null)
                        {
                            NWApp.DataDef.TypesAll.TYPESRow typeRow = this.typesAll.TYPES.FindByTypeID(typeID);
                            // The dataset stores a liability flag, so the asset flag is inverted;
                            // typeRow sets the parent link that places the row under its type in
                            // the grid.
                            this.typesAll.ACCOUNTS.AddACCOUNTSRow(accountID, row.AccountName, !row.IsAsset,
                                accountState.Amount, typeRow);
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                Exception e2 = e1;
            }

            this.GRID.EndUpdate();
        }

        /// <summary>
        /// Sums log records per account type for the two most recent periodic logs. Example: newest
        /// log has A1 (type 1) = 100 and A2 (type 1) = 50, previous log has A1 = 80 and A3 (type 2)
        /// = 20. The result is type 1 {Amount 150, PrevAmount 80, A1 {100, 80}, A2 {50, 0}} and
        /// type 2 {Amount 0, PrevAmount 20, A3 {0, 20}}.
        /// </summary>
        private void getCurrentPerTypeAmounts()
        {
            try
            {
                // Cleared before the query so an empty log table, or an exception, leaves no
                // totals from an earlier call.
                this.currentStatePerType.Clear();
                // An empty filter selects every log; sorting by LogDate descending puts the newest
                // at index 0 and the one before it at index 1.
                NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow[] logs = (NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate DESC");

                if (logs != null && logs.Length > 0)
                {
                    NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow currentLog = logs[0];
                    NWApp.DataDef.AccountDefs2.PERIODIC_LOGSRow prevLog = null;
                    // Filtering by PeriodicLogID links each record to its log; accounts are
                    // grouped by their current TypeID in ACCOUNTS, not by any type stored in the
                    // log.
                    NWApp.DataDef.AccountDefs2.LOG_RECORDSRow[] currentRecords = (NWApp.DataDef.AccountDefs2.LOG_RECORDSRow[])DataStore.AccountSettings2.LOG_RECORDS.Select("PeriodicLogID=" + currentLog.PeriodicLogID);
                    NWApp.DataDef.AccountDefs2.LOG_RECORDSRow[] prevRecords = null;
                    
                    // With a single log there is no previous period, so every PrevAmount stays 0.
                    if (logs.Length > 1)
                    {
                        prevLog = logs[1];
                        prevRecords = (NWApp.DataDef.AccountDefs2.LOG_RECORDSRow[])DataStore.AccountSettings2.LOG_RECORDS.Select("PeriodicLogID=" + prevLog.PeriodicLogID);
                    }

                    if (currentRecords != null)
                    {
                        // Each account is expected once per log: a second record for the same
                        // AccountID makes AccountHash.Add throw, and the catch below then ends the
                        // rest of this pass.
                        foreach (NWApp.DataDef.AccountDefs2.LOG_RECORDSRow row in currentRecords)
                        {
                            int accountID = row.AccountID;
                            NWApp.DataDef.AccountDefs2.ACCOUNTSRow aRow = DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(accountID);

                            if (aRow != null)
                            {
                                TempState tempState = null;

                                // The first record of a type creates its total and its first
                                // account entry; later records add to the total.
                                if (!this.currentStatePerType.ContainsKey(aRow.TypeID))
                                {
                                    tempState = new TempState();
                                    tempState.Amount = row.Amount;

                                    TempState lastMonth = new TempState();
                                    lastMonth.Amount = row.Amount;
                                    tempState.AccountHash.Add(aRow.AccountID, lastMonth);

                                    this.currentStatePerType.Add(aRow.TypeID, tempState);
                                }
                                else
                                {
                                    tempState = this.currentStatePerType[aRow.TypeID];
                                    tempState.Amount = tempState.Amount + row.Amount;

                                    TempState lastMonth = new TempState();
                                    lastMonth.Amount = row.Amount;
                                    tempState.AccountHash.Add(aRow.AccountID, lastMonth);
                                }
                            }
                        }
                    }

                    // The previous log runs second so it can attach PrevAmount to entries made
                    // from the newest log, or create entries with Amount 0 for types and accounts
                    // missing there.
                    if (prevRecords != null)
                    {
                        foreach (NWApp.DataDef.AccountDefs2.LOG_RECORDSRow row in prevRecords)
                        {
                            int accountID = row.AccountID;
                            NWApp.DataDef.AccountDefs2.ACCOUNTSRow aRow = DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(accountID);

                            if (aRow != null)
                            {
                                TempState tempState = null;

                                if (!this.currentStatePerType.ContainsKey(aRow.TypeID))
                                {
                                    tempState = new TempState();
                                    tempState.PrevAmount = row.Amount;

                                    TempState lastMonth = new TempState();
                                    lastMonth.PrevAmount = row.Amount;
                                    tempState.AccountHash.Add(aRow.AccountID, lastMonth);

                                    this.currentStatePerType.Add(aRow.TypeID, tempState);
                                }
                                else
                                {
                                    tempState = this.currentStatePerType[aRow.TypeID];
                                    tempState.PrevAmount = tempState.PrevAmount + row.Amount;

                                    // An account found in both logs keeps one entry holding both
                                    // amounts; an account only in the previous log gets a new
                                    // entry.
                                    if (tempState.AccountHash.ContainsKey(aRow.AccountID))
                                    {
                                        TempState lastState = tempState.AccountHash[aRow.AccountID];
                                        lastState.PrevAmount = row.Amount;
                                    }
                                    else
                                    {
                                        TempState tempState1 = new TempState();
                                        tempState1.PrevAmount = row.Amount;
                                        tempState.AccountHash.Add(aRow.AccountID, tempState1);
                                    }
                                }
                            }
                        }
                    }
                }                
            }
            catch (Exception e1)
            {
                Exception e2 = e1;
            }
        }

        /// <summary>
        /// Applies the saved layout resource and then adds the unbound PrevAmount columns. A layout
        /// that fails to load is ignored, and the designer layout stays in use.
        /// </summary>
        private void GRID_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            try
            {
                MemoryStream ms = null;

                using (ms = new MemoryStream(Properties.Resources.TypesAll))
                {
                    e.Layout.Load(ms);
                }
            }
            catch (Exception) { }

            // Band 0 is TYPES and band 1 is TYPES_ACCOUNTS. Both get a PrevAmount column with the
            // same key, so GRID_InitializeRow can fill either band by name.
            UltraGridColumn summaryPrevAmountCol =
                e.Layout.Bands[0].Columns.Add("PrevAmount", "Previous Amount");

            summaryPrevAmountCol.Width = 158;
            summaryPrevAmountCol.Format = "C2";
            summaryPrevAmountCol.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            summaryPrevAmountCol.DataType = typeof(double);
            // Takes the Amount column's visible position so the two amount columns sit together.
            summaryPrevAmountCol.Header.VisiblePosition = e.Layout.Bands[0].Columns["Amount"].Header.VisiblePosition;

            UltraGridColumn detailsPrevAmountCol =
                e.Layout.Bands[1].Columns.Add("PrevAmount", "Previous Amount");

            detailsPrevAmountCol.Width = 158;
            detailsPrevAmountCol.Format = "C2";
            detailsPrevAmountCol.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            detailsPrevAmountCol.DataType = typeof(double);
            detailsPrevAmountCol.Header.VisiblePosition = e.Layout.Bands[1].Columns["Amount"].Header.VisiblePosition;

            // Both columns are created and filled on every row but start hidden.
            summaryPrevAmountCol.Hidden = true;
            detailsPrevAmountCol.Hidden = true;

            // Attached here rather than in the designer; contextMenuGrid_Popup enables its first
            // item only for account rows.
            this.GRID.ContextMenu = this.contextMenuGrid;
        }

        /// <summary>
        /// Fills the unbound cells and colours each row as it binds. Any exception, such as a cast
        /// failure, is swallowed, and that row keeps whatever was set before it.
        /// </summary>
        private void GRID_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            try
            {
                if (e.Row.Band.Key.Equals("TYPES"))
                {
                    // The cell holds a boxed decimal, so it is unboxed as decimal before
                    // converting to int; a direct int cast would throw.
                    int typeID = (int)(decimal)e.Row.Cells["TypeID"].Value;

                    if (this.currentStatePerType.ContainsKey(typeID))
                    {
                        TempState tempState = this.currentStatePerType[typeID];
                        e.Row.Cells["PrevAmount"].Value = tempState.PrevAmount;

                        if (tempState.PrevAmount < 0)
                        {
                            e.Row.Cells["PrevAmount"].Appearance.ForeColor = Color.Red;
                        }
                        else
                        {
                            e.Row.Cells["PrevAmount"].Appearance.ForeColor = Color.DarkGreen;
                        }
                    }
                    else
                    {
                        // Types absent from both logs show 0 with no colour set.
                        e.Row.Cells["PrevAmount"].Value = 0d;
                    }

                    // Unboxed as double, so the Amount column's data type must stay double.
                    double currentAmount = (double)e.Row.Cells["Amount"].Value;

                    if (currentAmount < 0)
                    {
                        e.Row.Cells["Amount"].Appearance.ForeColor = Color.Red;
                    }
                    else
                    {
                        e.Row.Cells["Amount"].Appearance.ForeColor = Color.DarkGreen;
                    }

                }
                else if (e.Row.Band.Key.Equals("TYPES_ACCOUNTS"))
                {
                    // Liability is an unbound column in the layout; its text and colour come only
                    // from the bound IsLiability flag.
                    bool isLiability = (bool)e.Row.Cells["IsLiability"].Value;

                    if (isLiability)
                    {
                        e.Row.Cells["Liability"].Value = "Liability";
                        e.Row.Cells["Liability"].Appearance.ForeColor = Color.FromArgb(192,0,0);
                    }
                    else
                    {
                        e.Row.Cells["Liability"].Value = "Asset";
                        e.Row.Cells["Liability"].Appearance.ForeColor = Color.DarkGray;
                    }

                    // Accounts map to the type taken from ACCOUNTS, so at most one type's
                    // AccountHash holds this AccountID, and the loop sets PrevAmount at most once.
                    int accountID = (int)(decimal)e.Row.Cells["AccountID"].Value;
                    TempState state = null;

                    foreach (int typeID in this.currentStatePerType.Keys)
                    {
                        state = this.currentStatePerType[typeID];

                        if (state.AccountHash.ContainsKey(accountID))
                        {
                            TempState accountState = state.AccountHash[accountID];
                            e.Row.Cells["PrevAmount"].Value = accountState.PrevAmount;
                        }
                    }

                    NWApp.DataDef.AccountDefs2.ACCOUNTSRow row =
                        DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(accountID);

                    if (row != null)
                    {
                        // Only the first three tags are shown, one per Tag1–Tag3 column, in the
                        // order the related tag rows are returned.
                        NWApp.DataDef.AccountDefs2.ACCOUNT_TAGSRow[] tags = row.GetACCOUNT_TAGSRows();

                        if (tags != null)
                        {
                            int currTag = 0;

                            foreach (NWApp.DataDef.AccountDefs2.ACCOUNT_TAGSRow accountTag in tags)
                            {
                                int tagColor = accountTag.TAGSRow.TagColor;
                                Bitmap tagImage = null;

                                // TagColor values 0 to 7 select a resource image; any other value
                                // gives null.
                                switch (tagColor)
                                {
                                    case 0:
                                        tagImage = Properties.Resources.empty_r;
                                        break;
                                    case 1:
                                        tagImage = Properties.Resources.red_r;
                                        break;
                                    case 2:
                                        tagImage = Properties.Resources.orange_r;
                                        break;
                                    case 3:
                                        tagImage = Properties.Resources.yellow_r;
                                        break;
                                    case 4:
                                        tagImage = Properties.Resources.green_r;
                                        break;
                                    case 5:
                                        tagImage = Properties.Resources.blue_r;
                                        break;
                                    case 6:
                                        tagImage = Properties.Resources.pink_r;
                                        break;
                                    case 7:
                                        tagImage = Properties.Resources.gray_r;
                                        break;
                                    default:
                                        tagImage = null;
                                        break;
                                }

                                // A copy of the resource bitmap is stored in each cell rather than
                                // the shared resource instance.
                                if (currTag == 0 && tagImage != null)
                                {
                                    e.Row.Cells["Tag1"].Value = new Bitmap(tagImage);
                                }
                                else if (currTag == 1 && tagImage != null)
                                {
                                    e.Row.Cells["Tag2"].Value = new Bitmap(tagImage);
                                }
                                else if (currTag == 2 && tagImage != null)
                                {
                                    e.Row.Cells["Tag3"].Value = new Bitmap(tagImage);
                                }

                                // Advances even when no image was found, so an unknown colour
                                // leaves its slot empty instead of moving later tags forward.
                                currTag++;
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                Exception e2 = e1;
            }
        }

        /// <summary>
        /// Enables the history item only when the active row is an account row; with a type row, a
        /// group-by row or no active row it is disabled.
        /// </summary>
        private void contextMenuGrid_Popup(object sender, System.EventArgs e)
        {
            if (this.GRID.ActiveRow == null || this.GRID.ActiveRow.IsGroupByRow)
            {
                this.ctxEditTagMenuItem.Enabled = false;
            }
            else
            {
                if (this.GRID.ActiveRow.Band.Key.ToUpper().Equals("TYPES_ACCOUNTS"))
                {
                    this.ctxEditTagMenuItem.Enabled = true;
                }
                else
                {
                    this.ctxEditTagMenuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shares the double-click path, so the menu and a double-click open the same history
        /// dialog.
        /// </summary>
        private void ctxEditTagMenuItem_Click(object sender, System.EventArgs e)
        {
            GRID_DoubleClick(null, null);
        }

        /// <summary>
        /// Opens the account history dialog for the active account row; type rows and group-by rows
        /// do nothing.
        /// </summary>
        private void GRID_DoubleClick(object sender, System.EventArgs e)
        {
            // MainForm.IsInModalState stops a second dialog or export from starting while one is
            // already open; finally resets it even when the dialog throws.
            if (!MainForm.IsInModalState)
            {
                try
                {
                    MainForm.IsInModalState = true;

                    // With no active row this dereference throws; the empty catch absorbs it and
                    // finally still clears the modal flag.
                    if (!this.GRID.ActiveRow.IsGroupByRow)
                    {
                        if (this.GRID.ActiveRow.Band.Key.ToUpper().Equals("TYPES_ACCOUNTS"))
                        {
                            int accountID = (int)(decimal)this.GRID.ActiveRow.Cells["AccountID"].Value;

                            AccountHistoryForm form = new AccountHistoryForm(accountID);
                            form.ShowDialog();
                        }
                    }
                }
                catch { }
                finally { MainForm.IsInModalState = false; }
            }
        }

        /// <summary>
        /// Defers reloading until the control is shown, so changes made while it is hidden trigger
        /// one reload on display.
        /// </summary>
        private void TypesAll_UC_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible && this.isDirty)
            {
                this.updateData();
                this.isDirty = false;
            }
        }

        /// <summary>
        /// Toggles between expanding and collapsing every row, then swaps the button images and
        /// tooltip to show the next action.
        /// </summary>
        private void expandAllBtn_Click(object sender, System.EventArgs e)
        {
            if (!this.isExpanded)
            {
                this.isExpanded = true;
                this.GRID.Rows.ExpandAll(false);
            }
            else
            {
                this.isExpanded = false;
                this.GRID.Rows.CollapseAll(false);
            }

            if (isExpanded)
            {
                this.expandAllBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.CollapseN;
                this.expandAllBtn.PressedAppearance.ImageBackground = global::NWApp.Properties.Resources.CollapseP;
                this.expandAllBtn.HotTrackAppearance.ImageBackground = global::NWApp.Properties.Resources.CollapseH;
                this.ultraToolTipManager.SetUltraToolTip(this.expandAllBtn, new UltraToolTipInfo("Collapse all", ToolTipImage.None, null, DefaultableBoolean.Default));
            }
            else
            {
                this.expandAllBtn.Appearance.ImageBackground = global::NWApp.Properties.Resources.ExpandAllN;
                this.expandAllBtn.PressedAppearance.ImageBackground = global::NWApp.Properties.Resources.ExpandAllP;
                this.expandAllBtn.HotTrackAppearance.ImageBackground = global::NWApp.Properties.Resources.ExpandAllH;
                this.ultraToolTipManager.SetUltraToolTip(this.expandAllBtn, new UltraToolTipInfo("Expand all", ToolTipImage.None, null, DefaultableBoolean.Default));
            }
        }

        /// <summary>
        /// Same export as exportBtn_Click, started from the context menu and guarded by the same
        /// modal flag.
        /// </summary>
        private void gridExport_Click(object sender, System.EventArgs e)
        {
            if (!MainForm.IsInModalState)
            {
                try
                {
                    MainForm.IsInModalState = true;
                    FileExport.ExportToExcel(this.GRID, this.ultraGridExcelExporter);
                }
                catch { }
                finally { MainForm.IsInModalState = false; }
            }
        }

        private void exportBtn_Click(object sender, System.EventArgs e)
        {
            if (!MainForm.IsInModalState)
            {
                try
                {
                    MainForm.IsInModalState = true;
                    FileExport.ExportToExcel(GRID, this.ultraGridExcelExporter);
                }
                catch { }
                finally { MainForm.IsInModalState = false; }
            }
        }

        /// <summary>
        /// Sets an explicit Excel number format because the grid's C2 display format does not carry
        /// over to the exported cells.
        /// </summary>
        private void ultraGridExcelExporter_InitializeColumn(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.InitializeColumnEventArgs e)
        {
            if (e.Column.Key.Equals("Amount"))
            {
                // Both bands have an Amount column, so this runs for type and account amounts
                // alike; the PrevAmount columns keep the exporter's default format.
                e.ExcelFormatStr = "$#,##0.00";
            }
        }

    }

}
