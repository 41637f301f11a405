/*
 * Shows one account's amount across every monthly log as a line chart above a read-only grid. The
 * constructor fills historyTable with BuildHistory, binds it to the grid, and then bindChart
 * copies the same rows, oldest first, into a separate table for the chart. The grid's
 * InitializeLayout handler formats the columns once the table is bound, so its column names must
 * stay in step with BuildHistory.
 */
using System;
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
    /// The amounts of one account in every monthly log: a line chart and a grid with the change
    /// from the log before.
    /// </summary>
    public class AccountHistoryForm : EmptyForm
    {
        private const string SETTINGS_KEY = "Chart_AccHistory";

        private int accountID;
        private UltraChart LNCHART;
        private UltraGrid GRID;
        private DataTable historyTable;

        public AccountHistoryForm(int accountID)
        {
            this.accountID = accountID;
            // InitializeComponent creates LNCHART and GRID, so it has to run before anything below
            // touches them.
            InitializeComponent();

            AccountDefs2.ACCOUNTSRow account = DataStore.AccountSettings2.ACCOUNTS.FindByAccountID(accountID);
            FormTitle = "Account history: " + ((account == null || account.IsAccountNameNull()) ? "" : account.AccountName);
            // historyTable must be filled before bindChart runs, because bindChart reads it.
            historyTable = BuildHistory(accountID);
            GRID.DataSource = historyTable;
            bindChart();
        }

        private void InitializeComponent()
        {
            LNCHART = new UltraChart();
            GRID = new UltraGrid();
            SuspendLayout();

            // EmptyForm paints its own frame and title and cuts its window shape to its size when
            // it loads, so the window has no system border and keeps its size.
            AutoScale = false;
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(720, 600);
            StartPosition = FormStartPosition.CenterParent;

            LNCHART.Location = new Point(10, 26);
            LNCHART.Size = new Size(700, 290);
            LNCHART.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LNCHART.Name = "LNCHART";
            LineChartSettings.SetupSplineChart(LNCHART, ChartType.SplineChart);
            LNCHART.Data.SwapRowsAndColumns = true;
            System.Collections.Hashtable lh = new System.Collections.Hashtable();
            lh.Add("MY_VALUE", new MyLabelRendererB());
            lh.Add("MyTooltip", new CustomToolTips());
            LNCHART.LabelHash = lh;

            GRID.Location = new Point(10, 324);
            GRID.Size = new Size(700, 240);
            GRID.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GRID.Name = "GRID";
            GRID.InitializeLayout += new InitializeLayoutEventHandler(GRID_InitializeLayout);

            Controls.Add(LNCHART);
            Controls.Add(GRID);
            Name = "AccountHistoryForm";
            ResumeLayout(true);
        }

        /// <summary>
        /// One row per monthly log, newest first: the month, the account's amount (0 when the log
        /// has none for it), the change from the log before and the log's note.
        /// </summary>
        public static DataTable BuildHistory(int accountID)
        {
            DataTable table = new DataTable("History");
            table.Columns.Add("Month", typeof(DateTime));
            table.Columns.Add("Amount", typeof(double));
            table.Columns.Add("Change", typeof(double));
            table.Columns.Add("Note", typeof(string));

            // Sorting oldest first lets previous always hold the amount of the log just before.
            // The rows are then inserted at the top, so the table ends up newest first.
            AccountDefs2.PERIODIC_LOGSRow[] logs = (AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate ASC");
            double previous = 0;
            bool first = true;
            foreach (AccountDefs2.PERIODIC_LOGSRow log in logs)
            {
                AccountDefs2.LOG_RECORDSRow rec = DataStore.AccountSettings2.LOG_RECORDS.FindByAccountIDPeriodicLogID(accountID, log.PeriodicLogID);
                // A log with no record for this account, or a null amount, counts as 0. The next
                // change is then the whole new amount.
                double amount = (rec == null || rec.IsAmountNull()) ? 0 : rec.Amount;
                DataRow row = table.NewRow();
                // For amounts of 100, 150 and 120, oldest first, the changes are 0, 50 and -30.
                // The oldest log shows 0 rather than its full amount.
                row.ItemArray = new object[] { log.LogDate, amount, first ? 0 : amount - previous, log.IsNoteNull() ? "" : log.Note };
                table.Rows.InsertAt(row, 0);
                previous = amount;
                first = false;
            }
            table.AcceptChanges();
            return table;
        }

        private void bindChart()
        {
            DataTable chartTable = new DataTable();
            chartTable.Columns.Add(new DataColumn("timestamp", typeof(DateTime)));
            chartTable.Columns.Add(new DataColumn("Amount", typeof(double)));
            chartTable.Columns.Add(new DataColumn("Note", typeof(String)));
            // Both bounds start at 0, so the range always includes zero. For example, amounts of
            // 200 and 300 give a range of 0 to 300.
            double max = 0, min = 0;
            // Walks the newest-first table backwards, so the chart gets the points in date order.
            for (int i = historyTable.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = historyTable.Rows[i];
                double amount = (double)row["Amount"];
                chartTable.Rows.Add(row["Month"], amount, row["Note"]);
                max = Math.Max(max, amount);
                min = Math.Min(min, amount);
            }
            // With no logs the chart gets a single zero point on January 1 of the current year.
            if (chartTable.Rows.Count == 0)
                chartTable.Rows.Add(new DateTime(DateTime.Now.Year, 1, 1), 0, "");

            // Saved settings are applied together with the computed range. Without them the Y axis
            // is set straight to that range.
            ChartSettings settings = ChartSettings.LoadInstance(SETTINGS_KEY);
            if (settings != null)
                ChartCommandsCtl.ApplySettings(LNCHART, settings, false, max, min);
            else
            {
                LNCHART.Axis.Y.RangeMax = max;
                LNCHART.Axis.Y.RangeMin = min;
            }
            LNCHART.Data.DataSource = chartTable;
            LNCHART.Data.DataBind();
        }

        private void GRID_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridBand band = e.Layout.Bands[0];
            // The grid is display only, so no cell can be edited.
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
            band.Columns["Month"].Format = "MMM yyyy";
            band.Columns["Amount"].Format = "C2";
            band.Columns["Change"].Format = "C2";
            band.Columns["Amount"].CellAppearance.TextHAlign = HAlign.Right;
            band.Columns["Change"].CellAppearance.TextHAlign = HAlign.Right;
        }
    }
}
