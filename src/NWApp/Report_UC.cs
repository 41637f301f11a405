/*
 * Shows one report's net worth history in three ways: a grid grouped by year, a line or column
 * chart over time, and a pie or doughnut chart of account amounts for the selected period, plus a
 * list of the report's accounts with their tag colors. updateDate first rebuilds the report's tag
 * and account sets from DataStore.AccountSettings2, then sums each periodic log's records into
 * NWHISTORY rows with period-over-period deltas; lineChartUpdate and pieChartUpdate read those
 * rows and the two sets. Report_UC_Load, SetType and Report_UC_VisibleChanged all call updateDate,
 * then lineChartUpdate, then pieChartUpdate, and the first two also select GRID's first data row
 * so the pie chart has a period to show. ReportID and ReportName are static, so every instance
 * shares them. Dialogs and exports run only while MainForm.IsInModalState is false and set it for
 * their duration.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using NWApp.DataDef;

// UI components
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using System.IO;

namespace NWApp
{
    public partial class Report_UC : BaseDetailUC
    {
        /// <summary>
        /// Chooses which format updateChartLabels gives the pie and doughnut slice labels: currency
        /// amounts, or each slice's share of the total.
        /// </summary>
        private enum chartLabelEnum
        {
            DOLLAR,
            PERCENT
        }

        /// <summary>
        /// Static, so every Report_UC instance shares the current report id and name; the
        /// two-argument constructor and SetType overwrite them, and lineChartUpdate uses ReportName
        /// as the chart's value column name.
        /// </summary>
        public static String ReportName;
        public static int ReportID;

        /// <summary>
        /// Forces the first SetType call to reload even when typeID already equals the shared
        /// ReportID, for instance after the two-argument constructor stored it; cleared on that
        /// first reload.
        /// </summary>
        bool firstTimeReportRowSelected = true;

        bool isDirty;
        /// <summary>
        /// The setter can only raise the flag, never lower it; the field is cleared only in
        /// Report_UC_VisibleChanged after a reload made while the control is visible.
        /// </summary>
        public bool IsDirty
        {
            get { return isDirty; }
            set
            {
                if (value != isDirty)
                {
                    isDirty = true;
                }
            }
        }

        /// <summary>
        /// Backing data for GRID: created on the first updateDate call and afterwards only cleared,
        /// so the same instance stays attached to stateBindingSource from Report_UC_Load on.
        /// </summary>
        private NWHistoryDS historyDS;
        /// <summary>
        /// Accounts that belong to the current report, keyed by AccountID; updateDate rebuilds it,
        /// and only these accounts count toward the history sums and the pie slices.
        /// </summary>
        Dictionary<int, AccountDefs2.ACCOUNTSRow> reportAccounts = new Dictionary<int, AccountDefs2.ACCOUNTSRow>();
        /// <summary>
        /// Tags linked to the current report, keyed by TagID; used for the AND check in updateDate
        /// and by handleTagImage, which draws only tags found here.
        /// </summary>
        Dictionary<int, AccountDefs2.TAGSRow> reportTags = new Dictionary<int, AccountDefs2.TAGSRow>();
        /// <summary>
        /// When true, allows late loaded rows to be selected 
        /// and thus the pie chart to update. False locks out
        /// group by rows from being able to update the pie chart.
        /// </summary>
        bool allowRowSelect;
        /// <summary>
        /// Starts at DOLLAR to match the dollar icon and the currency labels that Report_UC_Load
        /// sets.
        /// </summary>
        chartLabelEnum displayedChartLabel = chartLabelEnum.DOLLAR;
        /// <summary>
        /// Date range for the line chart; replaced by the saved Chart_Report settings in
        /// lineChartUpdate(bool) and by the settings form's RangeChanged event.
        /// </summary>
        ChartRangeEnum chartRange = ChartRangeEnum.MAX;

        public Report_UC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reuses the visibility handler, so new log data is reloaded only when the control is
        /// visible and IsDirty has been raised; otherwise nothing happens until it is shown.
        /// </summary>
        public override void HandleLogUpdate()
        {
            Report_UC_VisibleChanged(null, null);
        }

        /// <summary>
        /// The report is stored in the shared static fields before InitializeComponent, while
        /// typeNameCtl exists only after it, so the label is set last. Data loading waits for
        /// Report_UC_Load.
        /// </summary>
        public Report_UC(int typeID, string typeStr)
        {
            ReportID = typeID;
            ReportName = typeStr;
            InitializeComponent();

            typeNameCtl.Text = ReportName;
        }
        
        /// <summary>
        /// Without an application background image, both charts and the panel fall back to plain
        /// white; with one, the same image goes to all three and their back colors are left as they
        /// were.
        /// </summary>
        public void RefreshBG()
        {
            if (Globals.AppBackgroundImage == null)
            {
                backgroundPanel.Appearance.ImageBackground = null;
                backgroundPanel.Appearance.BackColor = Color.White;
                PIECHART.BackgroundImage = null;
                PIECHART.BackColor = Color.White;
                LNCHART.BackgroundImage = null;
                LNCHART.BackColor = Color.White;
                return;
            }
            backgroundPanel.Appearance.ImageBackground = Globals.AppBackgroundImage;
            LNCHART.BackgroundImage = Globals.AppBackgroundImage;
            PIECHART.BackgroundImage = Globals.AppBackgroundImage;
        }

        /// <summary>
        /// Reloads only when the report id changes or on the very first call, so selecting the same
        /// report again costs nothing. Order matters: reload data, pick the first data row so the
        /// pie chart has a period, then rebuild both charts.
        /// </summary>
        public void SetType(int typeID, string typeStr)
        {
            if (ReportID != typeID || firstTimeReportRowSelected)
            {
                firstTimeReportRowSelected = false;
                // setting the Report type
                ReportID = typeID;
                ReportName = typeStr;
               
                // Reloading the underlying datatable for the report          
                typeNameCtl.Text = ReportName;
                // Refills historyDS, both dictionaries and the account list before the grid rows
                // are inspected below.
                updateDate();

                // With year grouping, Rows[0] is a group-by row and its first child band holds the
                // data rows; without grouping Rows[0] is already a data row. pieChartUpdate below
                // reads the ActiveRow chosen here.
                if (GRID.Rows.Count > 0)
                {
                    // ensure that the first row is select for the first group
                    // and it's first child is selecte. This is done to ensure
                    // that the pie chard and others can be pre-populated with data
                    // without the user actually having to click a row in the NW history grid first.
                    if (GRID.Rows[0].IsGroupByRow == false) // no group by rows found
                    {
                        GRID.Rows[0].Selected = true;
                        GRID.ActiveRow = GRID.Rows[0];
                    }
                    else if (GRID.Rows[0].ChildBands[0].Rows.Count > 0
                        && GRID.Rows[0].ChildBands[0].Rows[0].IsGroupByRow == false)
                    {
                        GRID.Rows[0].ChildBands[0].Rows[0].Selected = true;
                        GRID.ActiveRow = GRID.Rows[0].ChildBands[0].Rows[0];
                    }
                }

                // lineChartUpdate reads historyDS and pieChartUpdate reads GRID.ActiveRow, so both
                // must follow the reload and the row selection above.
                lineChartUpdate(true); // data has been reloaded
                pieChartUpdate(true);  // new type selected. Regenerate chart
            }
        }

        /// <summary>
        /// This method is called when a change to any
        /// data definitions has been made by the user and 
        /// saved to the settings file.
        /// 
        /// Any UI updates to objects dependent on the data defs
        /// settings are implemented into this method.
        /// </summary>
        public void DataDefinitionsChanged_UpdateUI()
        {
            // Rebuilds the report data only; the charts are redrawn by their own update calls.
            updateDate();
        }

        /// <summary>
        /// Rebuilds all report data from DataStore.AccountSettings2 in three stages: the report's
        /// tags and accounts, then one NWHISTORY row per periodic log, then the account list shown
        /// in TAGGRID. An exception in the first two stages ends them and leaves whatever was built
        /// so far.
        /// </summary>
        private void updateDate()
        {
            if (historyDS == null)
            {
                historyDS = new NWHistoryDS();
            }
            else
            {
                // Clearing rather than replacing keeps stateBindingSource attached to this same
                // table after Report_UC_Load.
                historyDS.NWHISTORY.Rows.Clear();
            }

            reportAccounts.Clear();
            reportTags.Clear();

            // Building list of tags and accounts in this report/type group
            try
            {
                // find first the report
                AccountDefs2.TAGGED_REPORTRow tgRepRow = DataStore.AccountSettings2.TAGGED_REPORT.FindByReportID(ReportID);
                // Without a TAGGED_REPORT row both dictionaries stay empty, so every period sums
                // to zero and the pie chart shows its placeholder slice.
                if (tgRepRow != null)
                {
                    // Collects every tag linked to the report and, through each tag, every account
                    // carrying it; the ContainsKey checks drop repeats when one account has
                    // several of the report's tags. This is an OR search; the region below narrows
                    // it when the report is flagged as AND.
                    foreach (AccountDefs2.TAG_REPORTSRow tagRepsRow in tgRepRow.GetTAG_REPORTSRows())
                    {
                        if (reportTags.ContainsKey(tagRepsRow.TagID) == false)
                        {
                            reportTags.Add(tagRepsRow.TagID, tagRepsRow.TAGSRow);
                        }
                        foreach (AccountDefs2.ACCOUNT_TAGSRow accTagsRow in tagRepsRow.TAGSRow.GetACCOUNT_TAGSRows())
                        {
                            if (reportAccounts.ContainsKey(accTagsRow.AccountID) == false)
                            {
                                reportAccounts.Add(accTagsRow.AccountID, accTagsRow.ACCOUNTSRow);
                            }
                        }
                    }
                }

                #region Case search where an account has to contain all tags configured for a report
                // A report with no TAGGED_REPORT row has no tags, so there is nothing to prune.
                if (tgRepRow != null && tgRepRow.IsIsANDNull() == false && string.IsNullOrEmpty(tgRepRow.IsAND) == false && tgRepRow.IsAND.ToLower().Equals("y"))
                {
                    // The tag and account search for this report are set up in an AND search. This means that only accounts
                    // having all selected tags may be qualified to be a part of this report.
                    // Is this is the case we remove any account that doesn't contain all of the selected tags.
                    List<int> removeTheseAccounts = new List<int>();
                    // Example: with report tags {1, 2}, an account tagged {1} is removed, while an
                    // account tagged {1, 2, 5} stays, because extra tags do not matter.
                    foreach (int accountId in reportAccounts.Keys)
                    {
                        AccountDefs2.ACCOUNTSRow account = reportAccounts[accountId];
                        if (account != null)
                        {
                            // Check if account contains all tags. If not add accountId to list of accounts
                            // to be removed.
                            AccountDefs2.ACCOUNT_TAGSRow[] accountTagRows = account.GetACCOUNT_TAGSRows();
                            // The check stops at the first report tag the account lacks.
                            bool removeAccount = false;
                            foreach (int tagId in reportTags.Keys)
                            {
                                bool containsTagId = false;
                                foreach (AccountDefs2.ACCOUNT_TAGSRow accountTagRow in accountTagRows)
                                {
                                    if (accountTagRow.TagID == tagId)
                                    {
                                        // This account has the tag associated with it
                                        containsTagId = true;
                                        break;
                                    }
                                }
                                if (containsTagId == false)
                                {
                                    // This account does not belong to this report
                                    removeAccount = true;
                                    break;
                                }
                            }

                            if (removeAccount == true)
                            {
                                removeTheseAccounts.Add(accountId);
                            }
                        }
                    }

                    // Go through the list of account ids that should be removed and remove them
                    // from the report
                    foreach (int accountId in removeTheseAccounts)
                    {
                        // Ids are collected first and removed only here because removing from a
                        // Dictionary while enumerating its Keys throws.
                        reportAccounts.Remove(accountId);
                    }
                }
                #endregion

                // Can only query accounts if we have periodic records in the database
                AccountDefs2.PERIODIC_LOGSRow[] periodicLogRows = (AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate ASC");
                // Periods are sorted by LogDate ascending so that each row's deltas compare it
                // with the previous period in time. With no periods, historyDS stays empty.
                if (periodicLogRows != null && periodicLogRows.Length > 0)
                {
                    // Totals of the previous period; they start at zero but are only read from the
                    // second period on, through the periodNdx check.
                    double accum_prevAssets = 0.0F;
                    double accum_prevLiabs = 0.0F;
                    double accum_prevState = 0.0F;

                    int periodNdx = 0;
                    foreach (AccountDefs2.PERIODIC_LOGSRow logRow in periodicLogRows)
                    {
                        // Gathers this period's records with a DataTable filter on PeriodicLogID.
                        AccountDefs2.LOG_RECORDSRow[] logRecordsRows = (AccountDefs2.LOG_RECORDSRow[])DataStore.AccountSettings2.LOG_RECORDS.Select("PeriodicLogID=" + logRow.PeriodicLogID);

                        String note = logRow.Note;
                        DateTime timestamp = logRow.LogDate;
                        double assets = 0.0F;
                        double liabilities = 0.0F;
                        double state = 0.0F;
                        double deltaAssets = 0.0F;
                        double deltaLiabs = 0.0F;
                        double deltaState = 0.0F;
                        double deltaAssetsQ = 0.0F;
                        double deltaLiabsQ = 0.0F;
                        double deltaStateQ = 0.0F;

                        foreach (AccountDefs2.LOG_RECORDSRow recordRow in logRecordsRows)
                        {
                            int accountId = recordRow.AccountID;
                            AccountDefs2.ACCOUNTSRow account = DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(accountId);
                            // Records whose account row is missing or outside the report are
                            // skipped. Asset amounts add with their sign, while other accounts add
                            // by absolute value, so a liability logged as -2000 or 2000 counts the
                            // same.
                            if (account != null && reportAccounts.ContainsKey(accountId) == true) // only add the to state if it is a part of this report
                            {
                                if (account.IsAsset == true)
                                {
                                    assets += recordRow.Amount;
                                }
                                else
                                {
                                    liabilities += Math.Abs(recordRow.Amount);
                                }
                            }
                        }
                        // Example: assets 5000 and one liability of 2000 give state 3000; the row
                        // later stores Liabilities as -2000.
                        state = assets - liabilities;

                        // Calculate delta numbers to make best time series
                        if (periodNdx > 0)
                        {
                            // Example: previous assets 1000 and current 1100 give AssetsDelta 100
                            // and AssetsDeltaPercent 0.1, which the grid's "#.0%" format shows as
                            // 10.0%. A quotient is computed only when the previous value is above
                            // zero, so growth from zero or from a negative net worth keeps 0. The
                            // first period keeps every delta at 0.
                            deltaAssets = assets - accum_prevAssets;
                            deltaLiabs = liabilities - accum_prevLiabs;
                            deltaState = state - accum_prevState;

                            if (accum_prevAssets > 0)
                            {
                                deltaAssetsQ = deltaAssets / accum_prevAssets;
                            }
                            if (accum_prevLiabs > 0)
                            {
                                deltaLiabsQ = deltaLiabs / accum_prevLiabs;
                            }
                            if (accum_prevState > 0)
                            {
                                deltaStateQ = deltaState / accum_prevState;
                            }
                        }

                        // Add NW history stuff
                        NWHistoryDS.NWHISTORYRow nwRow = historyDS.NWHISTORY.NewNWHISTORYRow();
                        nwRow.LogID = logRow.PeriodicLogID;
                        nwRow.Note = note;
                        nwRow.TS = timestamp;
                        nwRow.Assets = assets;
                        // Stored negative for display, while LiabilityDelta and its percentage are
                        // computed from the positive totals.
                        nwRow.Liabilities = -liabilities;
                        nwRow.NW = state;
                        nwRow.AssetsDelta = deltaAssets;
                        nwRow.LiabilityDelta = deltaLiabs;
                        nwRow.NWDelta = deltaState;
                        nwRow.AssetsDeltaPercent = deltaAssetsQ;
                        nwRow.LiabilityDeltaPercent = deltaLiabsQ;
                        nwRow.NWDeltaPercent = deltaStateQ;
                        historyDS.NWHISTORY.AddNWHISTORYRow(nwRow);

                        periodNdx += 1;
                        // The current totals become the baseline for the next period's deltas.
                        accum_prevAssets = assets;
                        accum_prevLiabs = liabilities;
                        accum_prevState = state;
                    }
                }
            }
            catch (Exception ex)
            {
                ex = ex;
            }

            // This stage runs even when the history stage stopped early; it builds a fresh
            // ReportAccountsDS on every call and hands it to TAGGRID.
            try
            {
                // Build the properties for the tag/account tables in in the bottom right corner
                ReportAccountsDS accReportDs = new ReportAccountsDS();

                foreach (int accountId in reportAccounts.Keys)
                {
                    AccountDefs2.ACCOUNTSRow row = reportAccounts[accountId];

                    if (row != null)
                    {
                        // Find tags as well
                        AccountDefs2.ACCOUNT_TAGSRow[] accountTags = row.GetACCOUNT_TAGSRows();
                        // Only the first three tags of an account get columns, in the order
                        // GetACCOUNT_TAGSRows returns them; -1 marks an empty slot, which
                        // TAGGRID_InitializeRow skips.
                        int tagId1 = -1;
                        int tagId2 = -1;
                        int tagId3 = -1;
                        int cnt = 0;
                        foreach (AccountDefs2.ACCOUNT_TAGSRow accTagRow in accountTags)
                        {
                            if (cnt == 0) { tagId1 = accTagRow.TagID; }
                            else if (cnt == 1) { tagId2 = accTagRow.TagID; }
                            else if (cnt == 2) { tagId3 = accTagRow.TagID; }
                            cnt += 1;
                        }

                        // Add rows to display list
                        accReportDs.ReportAccounts.AddReportAccountsRow(accountId, row.AccountName, tagId1, tagId2, tagId3);
                    }
                }

                // Replaces the designer's binding to reportAccountsDS1 with the newly built data
                // set.
                TAGGRID.DataSource = accReportDs;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Load order: build data, bind the grid, set button and tab images, select the first data
        /// row, draw the line chart, apply line or column style from settings, then set up and fill
        /// the pie chart. The row selection must come before pieChartUpdate, which reads
        /// GRID.ActiveRow.
        /// </summary>
        private void Report_UC_Load(object sender, EventArgs e)
        {
            updateDate();
            GRID.BeginUpdate();
            // BeginUpdate and EndUpdate hold back grid painting while the data source is attached.
            stateBindingSource.DataSource = historyDS;
            GRID.EndUpdate();

            /* Initializing button images */
            exportBtn.Appearance.ImageBackground = NWApp.Properties.Resources.ExportExcel24;
            exportBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.ExportExcel24P;
            exportBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.ExportExcel24H;

            chartConfigBtn.Appearance.ImageBackground = NWApp.Properties.Resources.SmallSettings;
            chartConfigBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.SmallSettingsP;
            chartConfigBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.SmallSettingsP;

            historyTabCtl.Tabs[0].Appearance.Image = NWApp.Properties.Resources.SpreadsheetIcon;
            historyTabCtl.Tabs[1].Appearance.Image = NWApp.Properties.Resources.ChartIcon;

            changeSwitchCtl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            // Starts with the dollar icon and a tooltip offering the percent view, matching
            // displayedChartLabel's DOLLAR start.
            changeSwitchCtl.Appearance.ImageBackground = NWApp.Properties.Resources.SwitchDollar;
            changeSwitchCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.SwitchDollarH;
            changeSwitchCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.SwitchDollar;
            ultraToolTipManager.SetUltraToolTip(changeSwitchCtl, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Switch to % values", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));

            /* Loading container background image */
            backgroundPanel.Appearance.ImageBackground = Globals.AppBackgroundImage;
            LNCHART.BackgroundImage = Globals.AppBackgroundImage;

            // Same first-row selection as in SetType: a plain first row, or the first child of the
            // first group.
            if (GRID.Rows.Count > 0)
            {
                // ensure that the first row is select for the first group
                // and it's first child is selecte. This is done to ensure
                // that the pie chard and others can be pre-populated with data
                // without the user actually having to click a row in the NW history grid first.
                if (GRID.Rows[0].IsGroupByRow == false) // no group by rows found
                {
                    GRID.Rows[0].Selected = true;
                    GRID.ActiveRow = GRID.Rows[0];
                }
                else if (GRID.Rows[0].ChildBands[0].Rows.Count > 0
                    && GRID.Rows[0].ChildBands[0].Rows[0].IsGroupByRow == false)
                {
                    GRID.Rows[0].ChildBands[0].Rows[0].Selected = true;
                    GRID.ActiveRow = GRID.Rows[0].ChildBands[0].Rows[0];
                }
            }

            // Drawn once here; onChangeToColumnChart or onChangeToLineChart below apply the saved
            // style and redraw it.
            lineChartUpdate(true);

            /* Initializing button images */
            barSwitchBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            // The button shows the style the user can switch to, not the current one: with line
            // style saved it offers a bar graph, and the reverse.
            if (NWApp.Properties.Settings.Default.ReportBarStyle == false)
            {
                barSwitchBtn.Appearance.ImageBackground = NWApp.Properties.Resources.ChartStyleN;
                barSwitchBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.ChartStyleH;
                barSwitchBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.ChartStyleN;
                ultraToolTipManager.SetUltraToolTip(barSwitchBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display as bar graph", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
            else
            {
                barSwitchBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BarStyleN;
                barSwitchBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BarStyleH;
                barSwitchBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BarStyleN;
                ultraToolTipManager.SetUltraToolTip(barSwitchBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display as line graph", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }

            if (NWApp.Properties.Settings.Default.ReportBarStyle == true)
            {
                onChangeToColumnChart();
            }
            else
            {
                onChangeToLineChart();
            }

            LNCHART.Axis.X.ScrollScale.Visible = true;

            // Pie3DSettings applies shared 3D pie styling, after which the report-specific
            // tooltips, labels and chart type below override parts of it.
            initPieCharts_designer();
            
            PIECHART.Tooltips.Overflow = TooltipOverflow.ChartArea;
            // The report's own slice tooltips.
            Hashtable pieLabelHash = new Hashtable();
            // The key PIETooltip is what the "<PIETooltip>" format string below names, so the
            // chart renders slice tooltips through ReportPIEToolTips.
            pieLabelHash.Add("PIETooltip", new ReportPIEToolTips());
            PIECHART.LabelHash = pieLabelHash;
            PIECHART.Tooltips.Format = TooltipStyle.Custom;
            PIECHART.Tooltips.FormatString = "<PIETooltip>";
          
            PIECHART.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
            PIECHART.Transform3D.Scale = 100.0f;

            // The control ends up as a 3D doughnut and is given the pie's label settings; the pie
            // and doughnut label formats are set together everywhere in this class.
            PIECHART.ChartType = ChartType.DoughnutChart3D;
            PIECHART.Transform3D.Scale = 100.0f;
            PIECHART.DoughnutChart3D.Labels = PIECHART.PieChart3D.Labels;
            PIECHART.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";

            // Fills the slices for the row selected above, then UpdatePieChartLabels applies the
            // extended-label setting.
            pieChartUpdate(true);       
            UpdatePieChartLabels();

            // One context menu serves both charts; the save and clipboard handlers find the chart
            // through the menu's SourceControl.
            PIECHART.ContextMenu = contextMenuChart;
            LNCHART.ContextMenu = contextMenuChart;
        }

        /// <summary>
        /// Extended labels put the account name before the amount; either way the labels show
        /// currency values, whatever displayedChartLabel holds.
        /// </summary>
        public void UpdatePieChartLabels()
        {
            if (NWApp.Properties.Settings.Default.ExtendedPieChartLabels)
            {
                PIECHART.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
                PIECHART.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
            }
            else
            {
                PIECHART.PieChart3D.Labels.FormatString = "<DATA_VALUE:C2>";
                PIECHART.DoughnutChart3D.Labels.FormatString = "<DATA_VALUE:C2>";
            }
        }

        /// <summary>
        /// Rebuilds the pie slices for the period in GRID's active row: one slice per record of
        /// that periodic log whose account belongs to the report, titled by account name and sized
        /// by the signed amount. Does nothing in the designer or when updateData is false.
        /// </summary>
        private void pieChartUpdate(bool updateData)
        {
            if (this.DesignMode == true)
            {
                return;
            }
            if (updateData == true)
            {
                int logID = -1;
                if (GRID.ActiveRow != null && GRID.ActiveRow.IsGroupByRow == false)
                {
                    try
                    {
                        // The cell value is unboxed as decimal and then converted, because
                        // unboxing a boxed decimal straight to int fails. Any failure leaves logID
                        // at -1, which yields the placeholder slice.
                        logID = (int)(decimal)GRID.ActiveRow.Cells["LogID"].Value;
                    }
                    catch
                    {
                    }                    
                }

                DataTable table = new DataTable();
                table.Columns.Add("Title", typeof(string));
                table.Columns.Add("Value", typeof(double));

                if (logID >= 0)
                {
                    AccountDefs2.PERIODIC_LOGSRow periodicLogRow = DataStore.AccountSettings2.PERIODIC_LOGS.FindByPeriodicLogID(logID);
                    if (periodicLogRow != null)
                    {
                        AccountDefs2.LOG_RECORDSRow[] logRecordsRows = (AccountDefs2.LOG_RECORDSRow[])DataStore.AccountSettings2.LOG_RECORDS.Select("PeriodicLogID=" + periodicLogRow.PeriodicLogID);

                        foreach (AccountDefs2.LOG_RECORDSRow recRow in logRecordsRows)
                        {
                            // Records whose account row is missing are skipped along with those
                            // outside the report.
                            if (recRow.ACCOUNTSRow != null && reportAccounts.ContainsKey(recRow.ACCOUNTSRow.AccountID) == true)
                            {
                                table.Rows.Add(recRow.ACCOUNTSRow.AccountName, recRow.Amount);
                            }
                        }

                    }
                }

                // if no tags or accounts in this report, make sure at least one empty row is in the chart
                if (table.Rows.Count == 0)
                {
                    // Also reached when no data row is active or the selected period has no
                    // records for the report's accounts.
                    table.Rows.Add("", 0.0f);
                }

                PIECHART.Data.DataSource = table;
                PIECHART.Data.DataBind();
            }
        }

        private void nwChartTypeBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes the range from the settings saved under Chart_Report, keeping the current
        /// chartRange when none load, and redraws with those settings.
        /// </summary>
        private void lineChartUpdate(bool updateData)
        {
            ChartSettings currSettings = null;
            try
            {
                // Chart_Report is the same key ChartCtl_ChartSettingsChanged saves under, so
                // changes made in the settings form are picked up here.
                currSettings = ChartSettings.LoadInstance("Chart_Report");
                if (currSettings != null)
                {
                    chartRange = currSettings.Range;
                }
            }
            catch
            {
            }

            lineChartUpdate(chartRange, currSettings);
        }

        /// <summary>
        /// Builds a timestamp, value and note table from historyDS for the chosen range, charting
        /// net worth or its change per period according to the History and Changes radio buttons,
        /// then sets the Y range and binds LNCHART.
        /// </summary>
        void lineChartUpdate(ChartRangeEnum range, ChartSettings chartSettings)
        {
            // do not paint when no Data is loaded
            if (DataStore.AccountSettings2 == null)
            {
                return;
            }

            // Both limits start at zero, so the computed range always includes zero: net worth
            // values 500 and 1200 give 0 to 1200, and changes of -300 and 200 give -300 to 200.
            double yMin = 0.0f;
            double yMax = 0.0f;

            DateTime now = DateTime.Now;
            DateTime rangeBegin = DateTime.MinValue;
            // The ranges are approximate: 6 * 31 days for SIX_MONTHS and 365 days per year. MAX keeps
            // DateTime.MinValue, so every row passes the filter.
            if (range == ChartRangeEnum.SIX_MONTHS)
            {
                rangeBegin = now.Subtract(new TimeSpan(6 * 31, 0, 0, 0));
            }
            else if (range == ChartRangeEnum.ONE_YEAR)
            {
                rangeBegin = now.Subtract(new TimeSpan(365, 0, 0, 0));
            }
            else if (range == ChartRangeEnum.FIVE_YEARS)
            {
                rangeBegin = now.Subtract(new TimeSpan(5 * 365, 0, 0, 0));
            }
            else if (range == ChartRangeEnum.YTD)
            {
                rangeBegin = new DateTime(now.Year, 1, 1);
            }

            DataTable table = new DataTable();
            table.Columns.Add("timestamp", typeof(DateTime));
            if (nwChartCtl.Checked == true)
            {
                // The value column is named after the report, which gives the series its name.
                table.Columns.Add(ReportName, typeof(double));
            }
            else
            { 
                table.Columns.Add(ReportName, typeof(double));                
            }
            
            table.Columns.Add("Note", typeof(string));
            foreach (NWHistoryDS.NWHISTORYRow row in historyDS.NWHISTORY.Rows)
            {
                DateTime ts = row.TS;
                // With MAX, rangeBegin is DateTime.MinValue, so every timestamp passes this test.
                if (ts.CompareTo(rangeBegin) >= 0)
                {
                    double toCompare = 0.0f;
                    if (nwChartCtl.Checked == true)
                    {
                        toCompare = row.NW;
                        table.Rows.Add(row.TS, row.NW, row.Note);                        
                    }
                    else
                    {
                        toCompare = row.NWDelta;
                        table.Rows.Add(row.TS, row.NWDelta, row.Note);                        
                    }
                    
                    if (toCompare > yMax)
                    {
                        yMax = toCompare;
                    }
                    if (toCompare < yMin)
                    {
                        yMin = toCompare;
                    }
                }
            }

            if (table.Rows.Count == 0)
            {
                // A single zero point at January 1 of the current year stands in when no period
                // falls in the range.
                table.Rows.Add(new DateTime(now.Year, 1, 1), 0, "");
            }

            // apply user defined ranges         
            if (chartSettings != null)
            {
                // A custom range from the settings form wins over the computed limits; with
                // AutoRange the computed yMin and yMax are applied without changing RangeType.
                if (chartSettings.AutoRange == false)
                {
                    LNCHART.Axis.Y.RangeMax = chartSettings.RangeTo;
                    LNCHART.Axis.Y.RangeMin = chartSettings.RangeFrom;
                    LNCHART.Axis.Y.RangeType = AxisRangeType.Custom;
                }
                else
                {
                    LNCHART.Axis.Y.RangeMax = yMax;
                    LNCHART.Axis.Y.RangeMin = yMin;                    
                }
            }
            else if (LNCHART.Axis.Y.RangeType == AxisRangeType.Automatic)
            {
                // Without settings, as when ChartCtl_RangeChanged passes null, the computed limits
                // are applied only while the axis is still automatic, so a custom range set
                // earlier stays.
                LNCHART.Axis.Y.RangeMax = yMax;
                LNCHART.Axis.Y.RangeMin = yMin;
            }

            LNCHART.Data.DataSource = table;
            LNCHART.Data.DataBind();   
         
            LNCHART.Data.DataSource = table;
            LNCHART.Data.DataBind();   
         
        }

        /// <summary>
        /// Groups GRID by the Year column, which GRID_InitializeRow fills from TS, expands the
        /// top-level rows without recursing, and attaches the grid's context menu.
        /// </summary>
        private void GRID_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            GRID.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
            GRID.DisplayLayout.Bands[0].SortedColumns.Add("Year", true, true);
            GRID.Rows.ExpandAll(false);
            GRID.ContextMenu = contextMenuReportGrid;
        }

        /// <summary>
        /// updateDate does not fill Year; it is derived here for each data row from the TS cell's
        /// year. Group-by rows have no TS and are skipped.
        /// </summary>
        private void GRID_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            try
            {
                if (e.Row.IsGroupByRow == false)
                {
                    DateTime timestamp = (DateTime)e.Row.Cells["TS"].Value;
                    int year = timestamp.Year;
                    e.Row.Cells["Year"].Value = year;                    
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Expands again as each group row is created, so newly formed year groups show their
        /// periods.
        /// </summary>
        private void GRID_InitializeGroupByRow(object sender, Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventArgs e)
        {
            GRID.Rows.ExpandAll(false);
        }

        /// <summary>
        /// Both radio buttons share this handler, so one click runs it for the button being
        /// unchecked and for the one being checked; each run reloads the saved settings and redraws
        /// under a wait cursor.
        /// </summary>
        private void nwChartCtl_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                lineChartUpdate(true);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void initPieCharts_designer()
        {
            // Suspends layout while the shared 3D pie setup changes many chart properties.
            this.SuspendLayout();
            Pie3DSettings.Setup3DPieChart(PIECHART);
            this.ResumeLayout();
        }

        private void ultraTabPageControl1_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sizes the pie chart from the tab page and stacks the tag title and TAGGRID under it,
        /// then stretches both grids to the page bottom minus 7 pixels.
        /// </summary>
        private void PIECHART_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();
                PIECHART.SuspendLayout();

                // First calculate chart width and hegiht
                int width = ultraTabPageControl1.Size.Width - 548;
                // Example with the designer page size 1095 x 647: width 1095 - 548 = 547 and
                // height (647 - 36) / 2.2 = 277; the tag title then sits at 36 + 277 + 5 = 318,
                // TAGGRID at 345 with height 647 - 345 - 7 = 295, and GRID gets 647 - 33 - 7 =
                // 607. The values 548 and 36 match PIECHART's designer position, and the 300, 200
                // and 200 minimums apply on small pages.
                if (width < 300)
                {
                    width = 300;
                }
                int height = (int)((ultraTabPageControl1.Size.Height - 36) / 2.2);
                if (height < 200)
                {
                    height = 200;
                }

                PIECHART.Size = new Size(width, height);
                title3Lbl.Location = new Point(title3Lbl.Location.X, PIECHART.Location.Y + PIECHART.Size.Height + 5);
                TAGGRID.Location = new Point(TAGGRID.Location.X, title3Lbl.Location.Y + 27);
                int TAGGRIDHeight = ultraTabPageControl1.Size.Height - TAGGRID.Location.Y - 7;
                if (TAGGRIDHeight < 200)
                {
                    TAGGRIDHeight = 200;
                }
                TAGGRID.Size = new Size(TAGGRID.Size.Width, TAGGRIDHeight);

                int GRIDHeight = ultraTabPageControl1.Size.Height - GRID.Location.Y - 7;
                GRID.Size = new Size(GRID.Size.Width, GRIDHeight);
            }
            finally
            {
                PIECHART.ResumeLayout();
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Toggles the label mode like changeSwitchCtl_Click but leaves the button icon and tooltip
        /// as they are.
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            if (displayedChartLabel == chartLabelEnum.PERCENT)
            {
                displayedChartLabel = chartLabelEnum.DOLLAR;
            }
            else
            { 
                displayedChartLabel = chartLabelEnum.PERCENT;
            }
            updateChartLabels();
        }

        /// <summary>
        /// Toggles between currency and percent labels, then swaps the icon and tooltip so they
        /// offer the other mode.
        /// </summary>
        private void changeSwitchCtl_Click(object sender, EventArgs e)
        {
            if (displayedChartLabel == chartLabelEnum.PERCENT)
            {
                displayedChartLabel = chartLabelEnum.DOLLAR;
            }
            else
            {
                displayedChartLabel = chartLabelEnum.PERCENT;
            }
            updateChartLabels();
            if (displayedChartLabel == chartLabelEnum.DOLLAR)
            {
                changeSwitchCtl.Appearance.ImageBackground = NWApp.Properties.Resources.SwitchDollar;
                changeSwitchCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.SwitchDollarH;
                changeSwitchCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.SwitchDollar;
                ultraToolTipManager.SetUltraToolTip(changeSwitchCtl, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Switch to % values", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
            else
            {
                changeSwitchCtl.Appearance.ImageBackground = NWApp.Properties.Resources.SwitchPercent;
                changeSwitchCtl.PressedAppearance.ImageBackground = NWApp.Properties.Resources.SwitchPercentH;
                changeSwitchCtl.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.SwitchPercent;
                ultraToolTipManager.SetUltraToolTip(changeSwitchCtl, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Switch to $ values", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
        }

        /// <summary>
        /// PERCENT_VALUE is a slice's share of the total, e.g. 250 out of 1000 shows as 25.00%.
        /// InvalidateLayers makes the chart redraw so the new format appears.
        /// </summary>
        private void updateChartLabels()
        {
            if (displayedChartLabel == chartLabelEnum.PERCENT)
            {
                PIECHART.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <PERCENT_VALUE:#0.00>%";
                PIECHART.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <PERCENT_VALUE:#0.00>%";
            }
            else
            {
                PIECHART.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
                PIECHART.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
            }

            PIECHART.InvalidateLayers();
        }

        private void GRID_AfterRowActivate(object sender, EventArgs e)
        {
            // Regenerates the pie chart only when the row just activated is a data row, as
            // GRID_BeforeRowActivate recorded.
            if (allowRowSelect == true)
            {
                pieChartUpdate(true);
            }
        }
        
        private void GRID_BeforeRowActivate(object sender, RowEventArgs e)
        {
            // Group-by rows clear the flag, so activating a year header leaves the pie chart on
            // its current period.
            allowRowSelect = !e.Row.IsGroupByRow;
        }

        private void GRID_BeforeSelectChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventArgs e)
        {
            // Only select rows and not group by rows
            try
            {
                // Cancels the selection when the first newly selected row is a group-by row; if
                // there is no first row the indexer throws and the catch leaves e.Cancel as it
                // was.
                if (e.NewSelections != null && e.NewSelections.Rows != null
                    && e.NewSelections.Rows[0].IsGroupByRow == false)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the grid layout with one stored in the ReportAccounts resource; if loading
        /// throws, the designer layout stays. The tag context menu is attached afterwards in either
        /// case.
        /// </summary>
        private void TAGGRID_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // load layout
            MemoryStream sr = null;
            try
            {
                sr = new MemoryStream(NWApp.Properties.Resources.ReportAccounts);
                e.Layout.Load(sr);
            }
            catch
            {
            }
            finally
            {
                sr.Dispose();
            }

            TAGGRID.ContextMenu = contextMenuTagGrid;
        }

        /// <summary>
        /// Maps the tag's color code to a small image and puts a new Bitmap made from it into
        /// TagImg1, TagImg2 or TagImg3 for tagIndex 0, 1 or 2. Tags missing from reportTags and
        /// unknown colors leave the cell unchanged.
        /// </summary>
        private void handleTagImage(int tagIndex, int tagID, UltraGridRow row)
        {
            if (reportTags.ContainsKey(tagID))
            {
                AccountDefs2.TAGSRow tagRow = reportTags[tagID];
                int color = tagRow.TagColor;
                Bitmap img = null;

                switch (color)
                {
                    case (int)AccountDefs2.TAGSRow.TAG_COLOR.NONE:
                        img = NWApp.Properties.Resources.empty_r;
                        break;

                    case (int)AccountDefs2.TAGSRow.TAG_COLOR.RED:
                        img = NWApp.Properties.Resources.red_r;
                        break;

                    case (int)AccountDefs2.TAGSRow.TAG_COLOR.ORANGE:
                        img = NWApp.Properties.Resources.orange_r;
                        break;

                    case (int)AccountDefs2.TAGSRow.TAG_COLOR.YELLOW:
                        img = NWApp.Properties.Resources.yellow_r;
                        break;

                    case (int)AccountDefs2.TAGSRow.TAG_COLOR.GREEN:
                        img = NWApp.Properties.Resources.green_r;
                        break;

                    case (int)AccountDefs2.TAGSRow.TAG_COLOR.BLUE:
                        img = NWApp.Properties.Resources.blue_r;
                        break;

                    case (int)AccountDefs2.TAGSRow.TAG_COLOR.PINK:
                        img = NWApp.Properties.Resources.pink_r;
                        break;

                    case (int)AccountDefs2.TAGSRow.TAG_COLOR.GRAY:
                        img = NWApp.Properties.Resources.gray_r;
                        break;

                    default:
                        img = null;
                        break;
                }

                if (tagIndex == 0 && img != null)
                {
                    row.Cells["TagImg1"].Value = new Bitmap(img);
                }
                else if (tagIndex == 1 && img != null)
                {
                    row.Cells["TagImg2"].Value = new Bitmap(img);
                }
                else if (tagIndex == 2 && img != null)
                {
                    row.Cells["TagImg3"].Value = new Bitmap(img);
                }
            }
        }
        
        private void TAGGRID_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // The TagID cells are unboxed as decimal before the int conversion; negative ids are
            // the -1 empty slots written by updateDate.
            int tag1 = (int)(decimal)e.Row.Cells["TagID1"].Value;
            int tag2 = (int)(decimal)e.Row.Cells["TagID2"].Value;
            int tag3 = (int)(decimal)e.Row.Cells["TagID3"].Value;

            if (tag1 >= 0)
            {
                handleTagImage(0, tag1, e.Row);
            }
            if (tag2 >= 0)
            {
                handleTagImage(1, tag2, e.Row);
            }
            if (tag3 >= 0)
            {
                handleTagImage(2, tag3, e.Row);
            }
        }

        private void contextMenuReportGrid_Popup(object sender, EventArgs e)
        {
            // Edit is enabled only for an active data row, since GRID_DoubleClick reads that row's
            // LogID.
            if (GRID.ActiveRow == null || GRID.ActiveRow.IsGroupByRow == true)
            {
                editCtxMenuItem.Enabled = false;
            }
            else
            {
                editCtxMenuItem.Enabled = true; 
            }
        }

        private void contextMenuTagGrid_Popup(object sender, EventArgs e)
        {
            // Enabled only for an active data row, since TAGGRID_DoubleClick reads that row's
            // AccountID.
            if (TAGGRID.ActiveRow == null || TAGGRID.ActiveRow.IsGroupByRow == true)
            {
                ctxEditTagMenuItem.Enabled = false;
            }
            else
            {
                ctxEditTagMenuItem.Enabled = true;
            }             
        }

        private void editCtxMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item goes through the double-click handler, so both share the same modal
            // check.
            GRID_DoubleClick(null, null);
        }

        private void editCtxMenuTagItem_Click(object sender, EventArgs e)
        {
            TAGGRID_DoubleClick(null,null);
        }

        /// <summary>
        /// Opens StateInputForm for the active period's LogID. MainForm.IsInModalState blocks a
        /// second dialog while one is open and is reset in finally, even when the handler throws,
        /// for example with no active row.
        /// </summary>
        private void GRID_DoubleClick(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState == false) 
            {
                try
                {
                    MainForm.IsInModalState = true;
                    if (GRID.ActiveRow.IsGroupByRow == false)
                    {
                        int logID = (int)(decimal)GRID.ActiveRow.Cells["LogID"].Value;
                        StateInputForm inputForm = new StateInputForm("Edit financial state record", logID);
                        inputForm.ShowDialog();
                    }
                }
                catch
                {
                }
                finally
                {
                    MainForm.IsInModalState = false;
                }
            }
        }

        /// <summary>
        /// Opens AccountHistoryForm for the active account row's AccountID, under the same modal
        /// check as GRID_DoubleClick.
        /// </summary>
        private void TAGGRID_DoubleClick(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState == false)
            {
                try
                {
                    MainForm.IsInModalState = true;
                    if (TAGGRID.ActiveRow.IsGroupByRow == false)
                    {
                        int accountID = (int)(decimal)TAGGRID.ActiveRow.Cells["AccountID"].Value;
                        AccountHistoryForm form = new AccountHistoryForm(accountID);
                        form.ShowDialog();
                    }
                }
                catch
                {
                }
                finally
                {
                    MainForm.IsInModalState = false;
                }
            }
        }

        /// <summary>
        /// Reloads data and both charts only when shown while dirty, then clears the flag, so
        /// updates made while hidden wait until the control is seen.
        /// </summary>
        private void Report_UC_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == true && isDirty == true)
            {
                updateDate();
                lineChartUpdate(true);
                pieChartUpdate(true);
                isDirty = false;
            }
        }

        /// <summary>
        /// The chart to save is the control that opened the context menu, so the one item serves
        /// PIECHART and LNCHART; the modal flag blocks other dialogs while saving runs.
        /// </summary>
        private void saveChartImageAction_Click(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState == false)
            {
                try
                {
                    MainForm.IsInModalState = true;
                    try
                    {
                        if (sender is MenuItem &&
                            ((ContextMenu)((MenuItem)sender).Parent).SourceControl is UltraChart)
                        {
                            FileExport.SaveChartImage((UltraChart)((ContextMenu)((MenuItem)sender).Parent).SourceControl);
                        }
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    MainForm.IsInModalState = false;
                }
            }
        }

        /// <summary>
        /// Finds the chart the same way as saveChartImageAction_Click and copies its image to the
        /// clipboard.
        /// </summary>
        private void chartToCLipboard_Click(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState == false)
            {
                try
                {
                    MainForm.IsInModalState = true;
                    try
                    {
                        if (sender is MenuItem &&
                            ((ContextMenu)((MenuItem)sender).Parent).SourceControl is UltraChart)
                        {
                            FileExport.CopyChartToClipboard((UltraChart)((ContextMenu)((MenuItem)sender).Parent).SourceControl);
                        }
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    MainForm.IsInModalState = false;
                }
            }
        }

        /// <summary>
        /// Exports GRID through ultraGridExcelExporter under the modal check; exportBtn_Click runs
        /// the same export.
        /// </summary>
        private void gridExportCtx_Click(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState == false)
            {
                try
                {
                    MainForm.IsInModalState = true;
                    FileExport.ExportToExcel(GRID, ultraGridExcelExporter);
                }
                catch
                {
                }
                finally
                {
                    MainForm.IsInModalState = false;
                }
            }
        }

        private void exportBtn_Click(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState == false)
            {
                try
                {
                    MainForm.IsInModalState = true;
                    FileExport.ExportToExcel(GRID, ultraGridExcelExporter);
                }
                catch
                {
                }
                finally
                {
                    MainForm.IsInModalState = false;
                }
            }
        }

        /// <summary>
        /// Gives the exported NW, NWDelta, NWDeltaPercent and TS cells Excel formats that mirror
        /// GRID's display formats; other columns keep the exporter's defaults.
        /// </summary>
        private void ultraGridExcelExporter_InitializeColumn(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.InitializeColumnEventArgs e)
        {
            if (e.Column.Key.Equals("NW"))
            {
                e.ExcelFormatStr = "$#,##0";
            }

            if (e.Column.Key.Equals("NWDelta"))
            {
                e.ExcelFormatStr = "$#,##0";
            }

            if (e.Column.Key.Equals("NWDeltaPercent"))
            {
                e.ExcelFormatStr = "#.0%";
            }
            if (e.Column.Key.Equals("TS"))
            {
                e.ExcelFormatStr = "mmm yyyy";
            }
        }

        /// <summary>
        /// Opens the settings form for LNCHART, preloaded with the settings saved under
        /// Chart_Report. While it is open, its events save settings and redraw on range changes;
        /// ApplySettings runs only on OK. RestrictLogScale follows the Changes radio button.
        /// </summary>
        private void chartConfigBtn_Click(object sender, EventArgs e)
        {
            if (MainForm.IsInModalState == false)
            {
                try
                {
                    MainForm.IsInModalState = true;
                    ChartSettingsForm chartCfgForm = new ChartSettingsForm();
                    chartCfgForm.LineChart = LNCHART;
                    chartCfgForm.Titles = new string[] { "Report chart" };
                    chartCfgForm.RestrictLogScale = nwChangesChartCtl.Checked;
                    chartCfgForm.DisableScaleChange = true;
                    chartCfgForm.ChartSettingsChanged += new ChartSettingsChangedEventHandler(ChartCtl_ChartSettingsChanged);
                    chartCfgForm.RangeChanged += new RangeChangedEventHandler(ChartCtl_RangeChanged);

                    // load the last saved settings
                    ChartSettings lastSavedSettings = ChartSettings.LoadInstance("Chart_Report");
                    if (lastSavedSettings != null)
                    {
                        chartCfgForm.Settings = lastSavedSettings;
                        chartCfgForm.ChartRange = lastSavedSettings.Range;
                    }
                    chartCfgForm.ReadyForChanges = true;
                    chartCfgForm.Location = MainForm.Instance.PointToScreen(new Point(290, 10));
                    DialogResult result = chartCfgForm.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        chartCfgForm.ApplySettings(nwChangesChartCtl.Checked);
                    }
                }
                catch
                {
                }
                finally
                {
                    MainForm.IsInModalState = false;
                }
            }
        }

        void ChartCtl_RangeChanged(object sender, ChartRangeEnum range)
        {
            // Passes null settings, so lineChartUpdate leaves the axis range type as it is.
            chartRange = range;
            lineChartUpdate(chartRange, null);
        }

        void ChartCtl_ChartSettingsChanged(object sender, ChartSettings newSettings)
        {
            // Macking sure the report chart doesn't revert to settings
            // in MainChart_ChartSettings.xml when changing chart settings		
            newSettings.SerializeThis("Chart_Report");

            // Column bars get a diagonal gradient ending in the fill lightened by 80 per channel
            // and capped at 255: a fill of (100, 200, 30) ends at (180, 255, 110). Alpha is kept.
            if (LNCHART.ChartType == ChartType.ColumnChart)
            {
                foreach (PaintElement pe in LNCHART.ColorModel.Skin.PEs)
                {
                    pe.ElementType = PaintElementType.Gradient;
                    pe.FillGradientStyle = GradientStyle.BackwardDiagonal;
                    int r = pe.Fill.R;
                    int rSet = 80;
                    r += rSet;
                    if (r >= 255)
                    { r = 255; }

                    int g = pe.Fill.G;
                    g += rSet;
                    if (g >= 255)
                    { g = 255; }

                    int b = pe.Fill.B;
                    b += rSet;
                    if (b >= 255)
                    { b = 255; }

                    pe.FillStopColor = Color.FromArgb(pe.Fill.A, r, g, b);
                }
            }
        }

        /// <summary>
        /// Applies spline styling, registers label and tooltip renderers under the keys that the
        /// "&lt;MY_VALUE&gt;" and "&lt;MyTooltip&gt;" format strings name, then applies the saved
        /// Chart_Report settings and redraws, or redraws with defaults when none are saved.
        /// </summary>
        void onChangeToLineChart()
        {
            LineChartSettings.SetupSplineChart(LNCHART, ChartType.SplineChart);

            Hashtable ht = new Hashtable();
            ht.Add("MY_VALUE", new NWReport_MyLabelRendererB());
            ht.Add("MyTooltip", new NWReport_CustomToolTips());

            LNCHART.Axis.X.Labels.Visible = true;

            LNCHART.LabelHash = ht;
            LNCHART.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.Custom;
            LNCHART.Axis.Y.Labels.ItemFormatString = "<MY_VALUE>";
            LNCHART.Tooltips.Format = TooltipStyle.Custom;
            LNCHART.Tooltips.FormatString = "<MyTooltip>";
            LNCHART.Tooltips.Overflow = TooltipOverflow.ChartArea;

            ChartSettings currSettings = ChartSettings.LoadInstance("Chart_Report");
            if (currSettings != null)
            {
                ChartCommandsCtl.ApplySettings(LNCHART, currSettings, false, 0.0f, 0.0f);
                lineChartUpdate(currSettings.Range, currSettings);
            }
            else
            {
                lineChartUpdate(true);
            }   
        }

        /// <summary>
        /// Column style: missing values draw as zero, and with DataInterval ticks a label falls
        /// every 6 data points. The renderers and saved settings follow as in onChangeToLineChart,
        /// and the bars are lightened last.
        /// </summary>
        void onChangeToColumnChart()
        {
            LineChartSettings.SetupSplineChart(LNCHART, ChartType.ColumnChart);

            LNCHART.ColumnChart.NullHandling = NullHandling.Zero;
            LNCHART.ColumnChart.ColumnSpacing = 1;
            LNCHART.Axis.X.TickmarkStyle = AxisTickStyle.DataInterval;
            LNCHART.Axis.X.TickmarkInterval = 6.0;
            
            Hashtable ht = new Hashtable();
            ht.Add("MY_VALUE", new NWReport_MyLabelRendererB());
            ht.Add("MyTooltip", new NWReport_CustomToolTips());
           
            LNCHART.LabelHash = ht;
            LNCHART.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.Custom;
            LNCHART.Axis.Y.Labels.ItemFormatString = "<MY_VALUE>";
            LNCHART.Tooltips.Format = TooltipStyle.Custom;
            LNCHART.Tooltips.FormatString = "<MyTooltip>";

            LNCHART.Tooltips.Overflow = TooltipOverflow.ChartArea;

            // Loading user settings
            ChartSettings currSettings = ChartSettings.LoadInstance("Chart_Report");
            if (currSettings != null)
            {
                ChartCommandsCtl.ApplySettings(LNCHART, currSettings, false, 0.0f, 0.0f);
                lineChartUpdate(currSettings.Range, currSettings);
            }
            else
            {
                lineChartUpdate(true);
            }

            // Same lightening as ChartCtl_ChartSettingsChanged, but with ForwardDiagonal and
            // leaving ElementType unchanged.
            foreach (PaintElement pe in LNCHART.ColorModel.Skin.PEs)
            {
                pe.FillGradientStyle = GradientStyle.ForwardDiagonal;
                int r = pe.Fill.R;
                int rSet = 80;
                r += rSet;
                if (r >= 255)
                { r = 255; }

                int g = pe.Fill.G;
                g += rSet;
                if (g >= 255)
                { g = 255; }

                int b = pe.Fill.B;
                b += rSet;
                if (b >= 255)
                { b = 255; }

                pe.FillStopColor = Color.FromArgb(pe.Fill.A, r, g, b);
            }
        }

        private void barSwitchBtn_Click(object sender, EventArgs e)
        {
            // Toggles and saves ReportBarStyle, the setting Report_UC_Load reads for the initial
            // style.
            NWApp.Properties.Settings.Default.ReportBarStyle = !NWApp.Properties.Settings.Default.ReportBarStyle;
            if (NWApp.Properties.Settings.Default.ReportBarStyle == false)
            {
                barSwitchBtn.Appearance.ImageBackground = NWApp.Properties.Resources.ChartStyleN;
                barSwitchBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.ChartStyleH;
                barSwitchBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.ChartStyleN;
                ultraToolTipManager.SetUltraToolTip(barSwitchBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display as bar graph", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
                onChangeToLineChart();
            }
            else
            {
                barSwitchBtn.Appearance.ImageBackground = NWApp.Properties.Resources.BarStyleN;
                barSwitchBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.BarStyleH;
                barSwitchBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.BarStyleN;
                ultraToolTipManager.SetUltraToolTip(barSwitchBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display as line graph", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
                onChangeToColumnChart();
            }
            // Saving persists the toggled style, so the next Report_UC_Load opens in it.
            NWApp.Properties.Settings.Default.Save();
        }
    }   
}
