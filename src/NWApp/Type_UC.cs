/*
 * Shows one account type as a spline chart of its historical totals, a pie chart of its accounts'
 * latest amounts, and a read-only grid of those accounts. updateData is the only refresh path. It
 * finds the type's account ids, copies their current-state rows into the control's own dataset for
 * the grid and pie, and fills the history dataset for the line chart. SetType, Load,
 * VisibleChanged, HandleLogUpdate and DataDefinitionsChanged_UpdateUI set isDirty and call it,
 * some of them only while the control is visible. TypeName is static, so every instance shares it,
 * and the instance that last became visible or last called SetType wins.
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
    /// One account type: the history of the type's total per monthly log (line chart), the
    /// share of each of its accounts in the latest log (pie chart), and its accounts with their
    /// latest and previous amounts. Double-clicking an account opens its history.
    /// </summary>
    public class Type_UC : BaseDetailUC
    {
        /// <summary>
        /// Key under which saved line chart settings are looked up on each refresh.
        /// </summary>
        private const string SETTINGS_KEY = "Chart_Type";

        /// <summary>
        /// Name of the type shown; the line chart's tooltips read it.
        /// </summary>
        public static string TypeName = "";

        /// <summary>
        /// Stays -1 until SetType runs, so a control built with the parameterless constructor looks
        /// up type -1.
        /// </summary>
        private int typeID = -1;
        /// <summary>
        /// Starts true so that the first time the control becomes visible it loads its data.
        /// </summary>
        private bool isDirty = true;

        private Panel backgroundPanel;
        private Panel chartPanel;
        private Label titleLbl;
        private UltraChart LNCHART;
        private UltraChart PIECHART;
        private UltraGrid GRID;
        private BindingSource accountsBindingSource;
        private CurrentStateDS accountsDS;
        private NWHistoryDS historyDS;

        public Type_UC()
        {
            InitializeComponent();
        }

        public Type_UC(int typeID, string typeName)
        {
            InitializeComponent();
            // Must follow InitializeComponent, because SetType writes to titleLbl.
            SetType(typeID, typeName);
        }

        private void InitializeComponent()
        {
            accountsDS = new CurrentStateDS();
            historyDS = new NWHistoryDS();
            accountsBindingSource = new BindingSource();
            backgroundPanel = new Panel();
            chartPanel = new Panel();
            titleLbl = new Label();
            LNCHART = new UltraChart();
            PIECHART = new UltraChart();
            GRID = new UltraGrid();

            SuspendLayout();

            titleLbl.Dock = DockStyle.Top;
            titleLbl.Height = 30;
            titleLbl.BackColor = Color.Transparent;
            titleLbl.Font = new Font("Verdana", 12F, FontStyle.Bold);
            titleLbl.ForeColor = Color.DimGray;
            titleLbl.TextAlign = ContentAlignment.MiddleLeft;

            LNCHART.Dock = DockStyle.Fill;
            LNCHART.Name = "LNCHART";
            LineChartSettings.SetupSplineChart(LNCHART, ChartType.SplineChart);
            LNCHART.Data.SwapRowsAndColumns = true;
            LNCHART.BackColor = Color.Transparent;

            PIECHART.Dock = DockStyle.Right;
            PIECHART.Name = "PIECHART";
            PIECHART.Width = 420;
            Pie3DSettings.Setup3DPieChart(PIECHART);

            chartPanel.Dock = DockStyle.Top;
            chartPanel.Height = 330;
            chartPanel.BackColor = Color.Transparent;
            chartPanel.Controls.Add(LNCHART);
            chartPanel.Controls.Add(PIECHART);

            accountsBindingSource.DataSource = accountsDS;
            accountsBindingSource.DataMember = "ACCOUNTS";
            GRID.Dock = DockStyle.Fill;
            GRID.Name = "GRID";
            GRID.InitializeLayout += new InitializeLayoutEventHandler(GRID_InitializeLayout);
            GRID.InitializeRow += new InitializeRowEventHandler(GRID_InitializeRow);
            GRID.DoubleClickRow += new DoubleClickRowEventHandler(GRID_DoubleClickRow);
            GRID.DataSource = accountsBindingSource;

            backgroundPanel.Dock = DockStyle.Fill;
            backgroundPanel.Padding = new Padding(10);
            backgroundPanel.Controls.Add(GRID);
            backgroundPanel.Controls.Add(chartPanel);
            backgroundPanel.Controls.Add(titleLbl);

            Controls.Add(backgroundPanel);
            Name = "Type_UC";
            Size = new Size(1100, 700);
            Load += new EventHandler(Type_UC_Load);
            VisibleChanged += new EventHandler(Type_UC_VisibleChanged);
            ResumeLayout(false);
        }

        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        /// <summary>
        /// Shows another type.
        /// </summary>
        public void SetType(int typeID, string typeName)
        {
            this.typeID = typeID;
            TypeName = typeName;
            titleLbl.Text = typeName;
            isDirty = true;
            // A hidden control only marks itself dirty; VisibleChanged loads the data when it is
            // shown.
            if (Visible)
                updateData();
        }

        private void Type_UC_Load(object sender, EventArgs e)
        {
            RefreshBG();
            // Load refreshes whatever the value of isDirty.
            updateData();
        }

        private void Type_UC_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // The tooltips of the line chart show the name of the type on screen.
                TypeName = titleLbl.Text;
                if (isDirty)
                    updateData();
            }
        }

        public override void HandleLogUpdate()
        {
            isDirty = true;
            updateData();
        }

        public void DataDefinitionsChanged_UpdateUI()
        {
            // A renamed type shows its new name; a deleted one shows nothing.
            AccountDefs2.TYPESRow type = DataStore.AccountSettings2.TYPES.FindByTypeID(typeID);
            titleLbl.Text = (type == null || type.IsTypeNameNull()) ? "" : type.TypeName;
            isDirty = true;
            if (Visible)
                updateData();
        }

        public void RefreshBG()
        {
            backgroundPanel.BackgroundImage = Globals.AppBackgroundImage;
            LNCHART.BackgroundImage = Globals.AppBackgroundImage;
            PIECHART.BackgroundImage = Globals.AppBackgroundImage;
        }

        public void UpdatePieChartLabels()
        {
            PIECHART.PieChart3D.Labels.FormatString = Properties.Settings.Default.ExtendedPieChartLabels
                ? "<ITEM_LABEL>: <DATA_VALUE:C0>" : "<ITEM_LABEL>";
        }

        /// <summary>
        /// Ids of the accounts of a type.
        /// </summary>
        public static List<int> AccountsOfType(int typeID)
        {
            // Accounts whose TypeID is null never match; an unknown type gives an empty list.
            List<int> ids = new List<int>();
            foreach (AccountDefs2.ACCOUNTSRow account in DataStore.AccountSettings2.ACCOUNTS.Rows)
            {
                if (!account.IsTypeIDNull() && account.TypeID == typeID)
                    ids.Add(account.AccountID);
            }
            return ids;
        }

        private void updateData()
        {
            // In the designer nothing is loaded and isDirty stays as it was.
            if (DesignMode)
                return;

            List<int> ids = AccountsOfType(typeID);

            // The grid's rows are rebuilt from scratch, so accounts moved to another type
            // disappear on refresh.
            accountsDS.ACCOUNTS.Rows.Clear();
            foreach (CurrentStateDS.ACCOUNTSRow row in CurrentState.currentState.ACCOUNTS.Rows)
            {
                if (ids.Contains((int)row.AccountID))
                    accountsDS.ACCOUNTS.ImportRow(row);
            }
            // Imported rows keep their row state; this marks them all unchanged.
            accountsDS.ACCOUNTS.AcceptChanges();

            DataTable pieTable = new DataTable();
            pieTable.Columns.Add("Title", typeof(string));
            pieTable.Columns.Add("Value", typeof(double));
            foreach (CurrentStateDS.ACCOUNTSRow row in accountsDS.ACCOUNTS.Rows)
                pieTable.Rows.Add(row.Name, Math.Abs(row.Value));
            // With no accounts, a single empty slice of 0 is bound so the chart still has data.
            if (pieTable.Rows.Count == 0)
                pieTable.Rows.Add("", 0.0);
            UpdatePieChartLabels();
            PIECHART.Data.DataSource = pieTable;
            PIECHART.Data.DataBind();

            NetWorthHist_UC.FillHistory(historyDS, ids);
            DataTable chartTable = new DataTable();
            chartTable.Columns.Add(new DataColumn("timestamp", typeof(DateTime)));
            chartTable.Columns.Add(new DataColumn("Total", typeof(double)));
            chartTable.Columns.Add(new DataColumn("Note", typeof(String)));
            // Both bounds start at 0, so the range always includes zero: totals of 200 and 500
            // give a range of 0 to 500, and -300 and 100 give -300 to 100.
            double max = 0, min = 0;
            foreach (NWHistoryDS.NWHISTORYRow row in historyDS.NWHISTORY.Select("", "TS ASC"))
            {
                chartTable.Rows.Add(row.TS, row.NW, row.Note);
                max = Math.Max(max, row.NW);
                min = Math.Min(min, row.NW);
            }
            // With no history, one zero point on 1 January of the current year is bound.
            if (chartTable.Rows.Count == 0)
                chartTable.Rows.Add(new DateTime(DateTime.Now.Year, 1, 1), 0, "");

            ChartSettings settings = ChartSettings.LoadInstance(SETTINGS_KEY);
            // Saved settings receive the computed max and min along with the other options;
            // without saved settings, only the Y range is set.
            if (settings != null)
                ChartCommandsCtl.ApplySettings(LNCHART, settings, false, max, min);
            else
            {
                LNCHART.Axis.Y.RangeMax = max;
                LNCHART.Axis.Y.RangeMin = min;
            }
            LNCHART.Data.DataSource = chartTable;
            LNCHART.Data.DataBind();

            // Cleared only after both charts and the grid have been rebound.
            isDirty = false;
        }

        private void GRID_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridBand band = e.Layout.Bands[0];
            // The grid only displays data; opening an account's history happens through a
            // double-click.
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
            band.Columns["TypeID"].Hidden = true;
            band.Columns["TypeName"].Hidden = true;
            band.Columns["AccountID"].Hidden = true;
            band.Columns["Name"].Header.Caption = "Account";
            band.Columns["IsAsset"].Header.Caption = "Asset";
            band.Columns["Value"].Header.Caption = "Amount";
            band.Columns["PreviousValue"].Header.Caption = "Previous Amount";
            band.Columns["Value"].Format = "C2";
            band.Columns["PreviousValue"].Format = "C2";
            band.Columns["Value"].CellAppearance.TextHAlign = HAlign.Right;
            band.Columns["PreviousValue"].CellAppearance.TextHAlign = HAlign.Right;
        }

        private void GRID_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Liabilities in red, as in the net worth view.
            object isAsset = e.Row.Cells["IsAsset"].Value;
            // The cell may hold DBNull; only an actual false turns the amount red.
            if (isAsset is bool && !(bool)isAsset)
                e.Row.Cells["Value"].Appearance.ForeColor = Color.Red;
        }

        private void GRID_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Blocks a second dialog while one is already modal; group-by rows carry no account.
            if (MainForm.IsInModalState || e.Row == null || e.Row.IsGroupByRow)
                return;
            try
            {
                MainForm.IsInModalState = true;
                // The cell holds a boxed decimal, so it must be unboxed as decimal before it is
                // converted to int.
                int accountID = (int)(decimal)e.Row.Cells["AccountID"].Value;
                AccountHistoryForm form = new AccountHistoryForm(accountID);
                form.ShowDialog();
            }
            catch
            {
            }
            finally
            {
                // Runs even when the dialog throws, so the modal flag is never left set.
                MainForm.IsInModalState = false;
            }
        }
    }
}
