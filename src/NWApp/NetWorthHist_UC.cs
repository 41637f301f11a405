/*
 * Turns the stored monthly logs into a history table and plots it. FillHistory sums each log's
 * records into assets, liabilities and net worth, with log-to-log changes, and writes them into
 * the NWHISTORY table that the grid is bound to. lineChartUpdate then copies the rows inside the
 * chosen range into a separate table for the line chart. updateData runs both in that order and
 * clears isDirty. Log and definition changes set the flag, and a hidden view waits until it is
 * visible before reloading. Chart settings are read and written under one key, and a range change
 * redraws only the chart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;

using NWApp.DataDef;

namespace NWApp
{
    /// <summary>
    /// Net worth per monthly log: a line chart of net worth, assets and liabilities with its chart
    /// commands, and the history grid (NWHistoryDS) with the changes from log to log.
    /// Double-clicking a log opens it for editing.
    /// </summary>
    public class NetWorthHist_UC : BaseDetailUC
    {
        /// <summary>
        /// Key under which chart settings are loaded in Load and lineChartUpdate, and saved when
        /// chartCtl reports a change.
        /// </summary>
        private const string SETTINGS_KEY = "Chart_History";

        private Panel backgroundPanel;
        private Panel chartPanel;
        private Label titleLbl;
        private UltraChart LNCHART;
        private ChartCommandsCtl chartCtl;
        private UltraGrid GRID;
        private BindingSource historyBindingSource;
        private NWHistoryDS historyDS;

        /// <summary>
        /// MAX is not a case in RangeStart, so with this default every log is charted.
        /// </summary>
        private ChartRangeEnum chartRange = ChartRangeEnum.MAX;
        /// <summary>
        /// Y axis bounds from the last lineChartUpdate; both restart at 0 on each call, so the
        /// plotted range always includes zero.
        /// </summary>
        private double maxChartValue;
        private double minChartValue;
        /// <summary>
        /// Starts true so that the first load, or the first time the view becomes visible, fills
        /// the history.
        /// </summary>
        private bool isDirty = true;

        public NetWorthHist_UC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Docked controls are laid out in the reverse of the order they were added. titleLbl,
        /// added last, takes the top, chartPanel sits beneath it, and GRID, added first, fills the
        /// rest. In the same way chartCtl claims the right edge of chartPanel before LNCHART fills
        /// it, so reordering the Controls.Add calls changes the layout. The grid reaches NWHISTORY
        /// through historyBindingSource, and FillHistory refills that table in place, so the grid
        /// needs no rebinding.
        /// </summary>
        private void InitializeComponent()
        {
            historyDS = new NWHistoryDS();
            historyBindingSource = new BindingSource();
            backgroundPanel = new Panel();
            chartPanel = new Panel();
            titleLbl = new Label();
            LNCHART = new UltraChart();
            chartCtl = new ChartCommandsCtl();
            GRID = new UltraGrid();

            SuspendLayout();

            titleLbl.Dock = DockStyle.Top;
            titleLbl.Height = 30;
            titleLbl.BackColor = Color.Transparent;
            titleLbl.Font = new Font("Verdana", 12F, FontStyle.Bold);
            titleLbl.ForeColor = Color.DimGray;
            titleLbl.Text = "Net Worth history";
            titleLbl.TextAlign = ContentAlignment.MiddleLeft;

            chartCtl.Dock = DockStyle.Right;
            chartCtl.Width = 270;

            LNCHART.Dock = DockStyle.Fill;
            LNCHART.Name = "LNCHART";
            LineChartSettings.SetupSplineChart(LNCHART, ChartType.SplineChart);
            LNCHART.Data.SwapRowsAndColumns = true;
            LNCHART.BackColor = Color.Transparent;
            // Net worth tooltips instead of the per-type ones LineChartSettings installs.
            System.Collections.Hashtable lh = new System.Collections.Hashtable();
            lh.Add("MY_VALUE", new MyLabelRendererB());
            lh.Add("MyTooltip", new CustomToolTips());
            LNCHART.LabelHash = lh;

            chartPanel.Dock = DockStyle.Top;
            chartPanel.Height = 330;
            chartPanel.BackColor = Color.Transparent;
            chartPanel.Controls.Add(LNCHART);
            chartPanel.Controls.Add(chartCtl);

            historyBindingSource.DataSource = historyDS;
            historyBindingSource.DataMember = "NWHISTORY";
            GRID.Dock = DockStyle.Fill;
            GRID.Name = "GRID";
            GRID.InitializeLayout += new InitializeLayoutEventHandler(GRID_InitializeLayout);
            GRID.DoubleClickRow += new DoubleClickRowEventHandler(GRID_DoubleClickRow);
            GRID.DataSource = historyBindingSource;

            backgroundPanel.Dock = DockStyle.Fill;
            backgroundPanel.Padding = new Padding(10);
            backgroundPanel.Controls.Add(GRID);
            backgroundPanel.Controls.Add(chartPanel);
            backgroundPanel.Controls.Add(titleLbl);

            Controls.Add(backgroundPanel);
            Name = "NetWorthHist_UC";
            Size = new Size(1100, 700);
            Load += new EventHandler(NetWorthHist_UC_Load);
            VisibleChanged += new EventHandler(NetWorthHist_UC_VisibleChanged);
            ResumeLayout(false);
        }

        /// <summary>
        /// Lets other code mark the view stale; setting it alone reloads nothing until
        /// VisibleChanged fires with Visible true.
        /// </summary>
        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        private void NetWorthHist_UC_Load(object sender, EventArgs e)
        {
            RefreshBG();

            chartCtl.LineChart = LNCHART;
            chartCtl.Titles = new String[] { "Net Worth", "Assets", "Liabilities" };
            // Saved settings, when present, restore the range before any data is drawn; a null
            // result keeps the MAX default.
            ChartSettings settings = ChartSettings.LoadInstance(SETTINGS_KEY);
            if (settings != null)
            {
                chartRange = settings.Range;
                chartCtl.Settings = settings;
                chartCtl.ChartRange = settings.Range;
            }
            // The handlers are attached only after the restored settings are assigned, so any
            // event those assignments raise is not handled here.
            chartCtl.ChartSettingsChanged += new ChartSettingsChangedEventHandler(chartCtl_ChartSettingsChanged);
            chartCtl.RangeChanged += new RangeChangedEventHandler(chartCtl_RangeChanged);

            updateData();
            // Set only after the first data load has filled the chart.
            chartCtl.ReadyForChanges = true;
        }

        private void NetWorthHist_UC_VisibleChanged(object sender, EventArgs e)
        {
            // Only a view that is shown and stale reloads; hiding it does nothing.
            if (Visible && isDirty)
                updateData();
        }

        /// <summary>
        /// Reloads at once even while hidden, unlike DataDefinitionsChanged_UpdateUI, which waits
        /// until the view is shown.
        /// </summary>
        public override void HandleLogUpdate()
        {
            isDirty = true;
            updateData();
        }

        public void DataDefinitionsChanged_UpdateUI()
        {
            isDirty = true;
            if (Visible)
                updateData();
        }

        public void RefreshBG()
        {
            backgroundPanel.BackgroundImage = Globals.AppBackgroundImage;
            LNCHART.BackgroundImage = Globals.AppBackgroundImage;
        }

        private void updateData()
        {
            // In the designer nothing is loaded and isDirty stays set.
            if (DesignMode)
                return;
            // Must run before lineChartUpdate, which reads its rows from historyDS; null includes
            // every account.
            FillHistory(historyDS, null);
            lineChartUpdate();
            isDirty = false;
        }

        /// <summary>
        /// Fills the history with one row per monthly log, oldest first: the assets, liabilities
        /// (negative) and net worth of the given accounts (all accounts when null), and the
        /// change from the log before in amount and ratio.
        /// </summary>
        public static void FillHistory(NWHistoryDS ds, ICollection<int> accountIds)
        {
            // Cleared and refilled in place so that bindings to this table stay attached.
            ds.NWHISTORY.Rows.Clear();
            // An empty filter selects every log, and the ascending LogDate order makes each row's
            // changes compare with the log just before it.
            AccountDefs2.PERIODIC_LOGSRow[] logs = (AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate ASC");
            bool first = true;
            double prevAssets = 0, prevLiabs = 0, prevNW = 0;
            foreach (AccountDefs2.PERIODIC_LOGSRow log in logs)
            {
                double assets = 0, liabs = 0;
                foreach (AccountDefs2.LOG_RECORDSRow rec in log.GetLOG_RECORDSRows())
                {
                    AccountDefs2.ACCOUNTSRow account = rec.ACCOUNTSRow;
                    // Records with no account, no amount, or an account outside accountIds are
                    // left out, so an empty accountIds gives all-zero rows.
                    if (account == null || rec.IsAmountNull() || (accountIds != null && !accountIds.Contains(account.AccountID)))
                        continue;
                    // Only an account whose IsAsset is set and true counts as an asset; a null
                    // IsAsset counts as a liability. Liabilities are summed as absolute values, so
                    // -3000 and 3000 both add 3000.
                    if (!account.IsIsAssetNull() && account.IsAsset)
                        assets += rec.Amount;
                    else
                        liabs += Math.Abs(rec.Amount);
                }
                // Example: assets 10000 and liabilities 3000 give nw 7000, and the row below
                // stores Liabilities as -3000.
                double nw = assets - liabs;

                NWHistoryDS.NWHISTORYRow row = ds.NWHISTORY.NewNWHISTORYRow();
                row.LogID = log.PeriodicLogID;
                row.Note = log.IsNoteNull() ? "" : log.Note;
                row.TS = log.LogDate;
                row.Assets = assets;
                row.Liabilities = -liabs;
                row.NW = nw;
                // Changes are 0 on the first row. LiabilityDelta comes from the positive sums, so
                // growing debt gives a positive change even though the Liabilities column is
                // negative.
                row.AssetsDelta = first ? 0 : assets - prevAssets;
                row.LiabilityDelta = first ? 0 : liabs - prevLiabs;
                row.NWDelta = first ? 0 : nw - prevNW;
                // Ratios are 0 on the first row and whenever the earlier value is not above 0.
                // Continuing the example, a next log with assets 12000, liabilities 2000 and nw
                // 10000 gives 0.2, about -0.333 and about 0.429.
                row.AssetsDeltaPercent = (!first && prevAssets > 0) ? (assets - prevAssets) / prevAssets : 0;
                row.LiabilityDeltaPercent = (!first && prevLiabs > 0) ? (liabs - prevLiabs) / prevLiabs : 0;
                row.NWDeltaPercent = (!first && prevNW > 0) ? (nw - prevNW) / prevNW : 0;
                ds.NWHISTORY.AddNWHISTORYRow(row);

                first = false;
                prevAssets = assets;
                prevLiabs = liabs;
                prevNW = nw;
            }
            // Marks the rebuilt rows as unchanged, so the dataset reports no pending edits.
            ds.NWHISTORY.AcceptChanges();
        }

        /// <summary>
        /// First date a chart range shows; MinValue for everything.
        /// </summary>
        public static DateTime RangeStart(ChartRangeEnum range, DateTime now)
        {
            // The spans are fixed day counts taken from now, keeping now's time of day, with no
            // allowance for leap days. YTD starts at midnight on January 1 of now's year. MAX and
            // any other value fall through to MinValue, which excludes nothing.
            switch (range)
            {
                case ChartRangeEnum.SIX_MONTHS: return now - new TimeSpan(186, 0, 0, 0);
                case ChartRangeEnum.ONE_YEAR: return now - new TimeSpan(365, 0, 0, 0);
                case ChartRangeEnum.FIVE_YEARS: return now - new TimeSpan(1825, 0, 0, 0);
                case ChartRangeEnum.YTD: return new DateTime(now.Year, 1, 1);
            }
            return DateTime.MinValue;
        }

        private void lineChartUpdate()
        {
            DateTime startDate = RangeStart(chartRange, DateTime.Now);
            // A new table on every call; its column names are the series labels the chart shows.
            DataTable chartTable = new DataTable();
            chartTable.Columns.Add(new DataColumn("timestamp", typeof(DateTime)));
            chartTable.Columns.Add(new DataColumn("Net Worth", typeof(double)));
            chartTable.Columns.Add(new DataColumn("Assets", typeof(double)));
            chartTable.Columns.Add(new DataColumn("Liabilities", typeof(double)));
            chartTable.Columns.Add(new DataColumn("Note", typeof(String)));

            maxChartValue = 0;
            minChartValue = 0;
            foreach (NWHistoryDS.NWHISTORYRow row in historyDS.NWHISTORY.Select("", "TS ASC"))
            {
                if (row.TS < startDate)
                    continue;
                // Liabilities are negated back to positive, so the liability line is drawn above
                // zero.
                chartTable.Rows.Add(row.TS, row.NW, row.Assets, -row.Liabilities, row.Note);
                // The maximum covers all three series, the minimum only net worth. Example: rows
                // with nw -5000 and 7000, assets up to 12000 and liabilities 3000 give max 12000
                // and min -5000.
                maxChartValue = Math.Max(maxChartValue, Math.Max(row.NW, Math.Max(row.Assets, -row.Liabilities)));
                minChartValue = Math.Min(minChartValue, row.NW);
            }
            // With no row in range, one zero row dated January 1 of this year is added so the
            // chart still has data to bind.
            if (chartTable.Rows.Count == 0)
                chartTable.Rows.Add(new DateTime(DateTime.Now.Year, 1, 1), 0, 0, 0, "");

            chartCtl.MaxChartValue = maxChartValue;
            chartCtl.MinChartValue = minChartValue;

            // Settings are read from the store again on each redraw, so a change saved by
            // chartCtl_ChartSettingsChanged shows on the next update. Without saved settings the Y
            // axis takes the computed bounds directly.
            ChartSettings settings = ChartSettings.LoadInstance(SETTINGS_KEY);
            if (settings != null)
                ChartCommandsCtl.ApplySettings(LNCHART, settings, false, maxChartValue, minChartValue);
            else
            {
                LNCHART.Axis.Y.RangeMax = maxChartValue;
                LNCHART.Axis.Y.RangeMin = minChartValue;
            }

            // Data is bound only after the axis range has been set.
            LNCHART.Data.DataSource = chartTable;
            LNCHART.Data.DataBind();
        }

        private void chartCtl_ChartSettingsChanged(object sender, ChartSettings newSettings)
        {
            newSettings.SerializeThis(SETTINGS_KEY);
        }

        private void chartCtl_RangeChanged(object sender, ChartRangeEnum range)
        {
            // Only the chart is redrawn; the grid keeps showing every log.
            chartRange = range;
            lineChartUpdate();
        }

        private void GRID_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridBand band = e.Layout.Bands[0];
            // The grid is read-only; edits go through the dialog opened on double-click.
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
            // LogID stays in the band, hidden, because GRID_DoubleClickRow reads it.
            band.Columns["LogID"].Hidden = true;
            band.Columns["TS"].Header.Caption = "Month";
            band.Columns["TS"].Format = "MMM yyyy";
            // The indicator shows the newest log first, although FillHistory adds rows oldest
            // first.
            band.Columns["TS"].SortIndicator = SortIndicator.Descending;
            band.Columns["NW"].Header.Caption = "Net Worth";
            band.Columns["NWDelta"].Header.Caption = "Change";
            band.Columns["NWDeltaPercent"].Header.Caption = "Change %";
            band.Columns["AssetsDelta"].Header.Caption = "Assets change";
            band.Columns["AssetsDeltaPercent"].Header.Caption = "Assets change %";
            band.Columns["LiabilityDelta"].Header.Caption = "Liabilities change";
            band.Columns["LiabilityDeltaPercent"].Header.Caption = "Liabilities change %";
            // C0 formats currency without decimals. These keys must match the NWHistoryDS column
            // names, or the column lookup fails.
            foreach (string key in new string[] { "Assets", "Liabilities", "NW", "NWDelta", "AssetsDelta", "LiabilityDelta" })
            {
                band.Columns[key].Format = "C0";
                band.Columns[key].CellAppearance.TextHAlign = HAlign.Right;
            }
            foreach (string key in new string[] { "NWDeltaPercent", "AssetsDeltaPercent", "LiabilityDeltaPercent" })
            {
                // P1 shows ratios as percentages with one decimal; 0.429 appears as about 42.9 %,
                // with the exact form depending on the culture.
                band.Columns[key].Format = "P1";
                band.Columns[key].CellAppearance.TextHAlign = HAlign.Right;
            }
        }

        private void GRID_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Returns while another modal dialog is flagged open, and for missing or group-by
            // rows, which have no LogID cell.
            if (MainForm.IsInModalState || e.Row == null || e.Row.IsGroupByRow)
                return;
            try
            {
                // Set before the dialog opens so a second double-click cannot open another;
                // finally clears it even when something throws.
                MainForm.IsInModalState = true;
                // The cell value is unboxed as decimal and then converted; unboxing a boxed
                // decimal straight to int would throw.
                int logID = (int)(decimal)e.Row.Cells["LogID"].Value;
                StateInputForm inputForm = new StateInputForm("Edit financial state record", logID);
                inputForm.ShowDialog();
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
}
