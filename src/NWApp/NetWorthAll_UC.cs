/*
 * Shows a net-worth dashboard made of three totals labels, an account grid grouped by type, a pie
 * or doughnut chart of balances and a history chart of net worth over time. The totals, the grid
 * and the pie read CurrentState, while the history chart reads the PERIODIC_LOGS and LOG_RECORDS
 * tables of DataStore.AccountSettings2 through lineChartUpdate. Both charts are built in code by
 * initPIECHART and initLINECHART, first in the constructor and again in LateInit, and
 * rearangeControls then fits them to the panel. The toggle buttons write NW_Short, NW_Donut and
 * NWHistAllBarStyle to Properties.Settings, and Load reads them back. Several handlers share the
 * MainForm.IsInModalState flag so a second action cannot start while one is running.
 */
using System; using System.Collections; using System.Collections.Generic; using System.Text; using System.Windows.Forms; using System.Data; using System.Drawing;
using System.ComponentModel; using System.IO; using System.Xml.Serialization; using System.Net;
using Infragistics.Win.UltraWinChart; using Infragistics.UltraChart.Shared.Styles; using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win.UltraWinGrid; using System.Diagnostics; using System.Drawing.Printing;
using NWApp.DataDef;

namespace NWApp {
    /// <summary>
    /// User control holding the whole net-worth view, derived from BaseDetailUC. It overrides
    /// HandleLogUpdate so that log changes refresh it through the visibility and dirty-flag path.
    /// Its chart controls are replaced on every init call, so the PIECHART and LNCHART fields
    /// always point at the newest instance.
    /// </summary>
    public class NetWorthAll_UC : BaseDetailUC {

        #region -- Chart variables ----
        /// <summary>
        /// Largest net worth seen by lineChartUpdate. It starts at 10000, is only ever raised and
        /// is never reset, so it carries across redraws. It becomes the Y-axis maximum when
        /// auto-ranging, and the settings dialog receives it as MaxChartValue.
        /// </summary>
        private double maxChartValue = 10000;
        /// <summary>
        /// Smallest net worth seen. It starts at 99999999 so that the first plotted point replaces
        /// it, and afterwards it is only lowered. Example: logs with net 1200 and 900 leave it at
        /// 900, and maxChartValue stays at 10000 because neither value exceeds it.
        /// </summary>
        private double minChartValue = 99999999;

        /// <summary>
        /// Label formats taken from the first pie chart built. They are filled only while still
        /// empty, and UpdatePieChartLabels builds every pie and doughnut label format from them.
        /// </summary>
        private string defaultPieChartFormatString = "";
        private string defaultDoughnutChartFormatString = "";

        /// <summary>
        /// Label formats read back on every initPIECHART call, unlike the defaults above, which
        /// keep the values from the first call.
        /// </summary>
        string pieFormatString = "";
        string doughnutFormatString = "";

        /// <summary>
        /// Date range for the history chart. MAX leaves the start date at DateTime.MinValue, so
        /// every log is plotted. The value is replaced from saved Chart_All settings and from the
        /// settings dialog's RangeChanged event.
        /// </summary>
        ChartRangeEnum chartRange = ChartRangeEnum.MAX;
        #endregion

        /// <summary>
        /// Variant that pieChartUpdate should draw. The chart control's ChartType is switched to
        /// match it when they differ.
        /// </summary>
        enum chartTypeEnum { PIE, DOUGHNUT };

        /// <summary>
        /// Static, so all instances share it. LateInit sets it in a finally block, so it becomes
        /// true even when the chart rebuild threw.
        /// </summary>
        public static bool LateInitIsDone;
        /// <summary>
        /// The starting variant follows the saved NW_Donut setting. Load and chartTypeBtn_Click
        /// keep the field and the setting in step afterwards.
        /// </summary>
        private chartTypeEnum displayedChartType = Properties.Settings.Default.NW_Donut ? chartTypeEnum.DOUGHNUT : chartTypeEnum.PIE;

        #region --- H-append ---
		/// <summary>
		/// Container with which the designer registers the binding source, the tooltip manager and
		/// both grid exporters. Dispose releases them through it.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraPanel backgroundPanel;
        private Infragistics.Win.Misc.UltraPanel ultraPanel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel assetsLbl;
		private Infragistics.Win.Misc.UltraLabel netWorthLbl;
		private Infragistics.Win.Misc.UltraLabel liabilityLbl;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		/// <summary>
		/// Account grid. Its rows come through stateBindingSource, whose DataMember is ACCOUNTS.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGrid GRID;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager;
		/// <summary>
		/// Starts on the designer's empty currentStateDS. Load repoints it to
		/// CurrentState.currentState and keeps the ACCOUNTS member.
		/// </summary>
		private System.Windows.Forms.BindingSource stateBindingSource;
        private NWApp.DataDef.CurrentStateDS currentStateDS;
        /// <summary>
        /// InitializeComponent does not create either chart. initPIECHART and initLINECHART build
        /// them and put them in backgroundPanel.
        /// </summary>
        private Infragistics.Win.UltraWinChart.UltraChart PIECHART;
        private Infragistics.Win.UltraWinChart.UltraChart LNCHART;
        private System.Windows.Forms.ContextMenu contextMenuGrid;
        private System.Windows.Forms.MenuItem ctxEditTagMenuItem;
        private ContextMenu contextMenuPieCHart;
        private MenuItem savePieChartImageAction;
        private ContextMenu contextMenuSaveLineChart;
        private MenuItem saveLnChartImageAction;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter;
        private MenuItem pieCHartToCLipboard;
        private MenuItem lnChartToCLipboard;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private MenuItem menuItem1;
        private MenuItem exportToExcelAction;
        private Infragistics.Win.Misc.UltraButton exportBtn;
        private Infragistics.Win.Misc.UltraButton chartConfigBtn;
        private Infragistics.Win.Misc.UltraButton chartTypeBtn;
        private Infragistics.Win.Misc.UltraButton detailedChartBtn;
        private Infragistics.Win.Misc.UltraButton barSwitchBtn;
        private Label chartTypeLabel;
        private Label pieDetailLabel;
        private Label pieTypeLabel;
        private Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter ultraGridDocumentExporter1;
		#endregion

        #region --- Component Designer generated code ---
        /// <summary>
        /// Releases the designer container when called with disposing true. The charts built in
        /// code are children of backgroundPanel's client area, so they go with the control tree.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the panels, the totals labels, the grid with its six ACCOUNTS
        /// columns (TypeName set to sort ascending), the three context menus, the exporters, the
        /// tooltips and all event wiring. The two charts are added later in code.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Pie chart/Donut chart", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Pie chart/Donut chart", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Pie chart/Donut chart", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo4 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Chart settings", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo5 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Export grid to Excel", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ACCOUNTS", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsAsset");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PreviousValue");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, true);
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            this.backgroundPanel = new Infragistics.Win.Misc.UltraPanel();
            this.pieDetailLabel = new System.Windows.Forms.Label();
            this.pieTypeLabel = new System.Windows.Forms.Label();
            this.chartTypeLabel = new System.Windows.Forms.Label();
            this.barSwitchBtn = new Infragistics.Win.Misc.UltraButton();
            this.detailedChartBtn = new Infragistics.Win.Misc.UltraButton();
            this.chartTypeBtn = new Infragistics.Win.Misc.UltraButton();
            this.chartConfigBtn = new Infragistics.Win.Misc.UltraButton();
            this.exportBtn = new Infragistics.Win.Misc.UltraButton();
            this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.stateBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.currentStateDS = new NWApp.DataDef.CurrentStateDS();
            this.ultraPanel4 = new Infragistics.Win.Misc.UltraPanel();
            this.liabilityLbl = new Infragistics.Win.Misc.UltraLabel();
            this.assetsLbl = new Infragistics.Win.Misc.UltraLabel();
            this.netWorthLbl = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.contextMenuGrid = new System.Windows.Forms.ContextMenu();
            this.ctxEditTagMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.exportToExcelAction = new System.Windows.Forms.MenuItem();
            this.contextMenuPieCHart = new System.Windows.Forms.ContextMenu();
            this.savePieChartImageAction = new System.Windows.Forms.MenuItem();
            this.pieCHartToCLipboard = new System.Windows.Forms.MenuItem();
            this.contextMenuSaveLineChart = new System.Windows.Forms.ContextMenu();
            this.saveLnChartImageAction = new System.Windows.Forms.MenuItem();
            this.lnChartToCLipboard = new System.Windows.Forms.MenuItem();
            this.ultraGridExcelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.ultraGridDocumentExporter1 = new Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter(this.components);
            this.backgroundPanel.ClientArea.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentStateDS)).BeginInit();
            this.ultraPanel4.ClientArea.SuspendLayout();
            this.ultraPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            this.backgroundPanel.Appearance = appearance1;
            this.backgroundPanel.AutoScroll = true;
            this.backgroundPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.backgroundPanel.CausesValidation = false;
            this.backgroundPanel.ClientArea.Controls.Add(this.pieDetailLabel);
            this.backgroundPanel.ClientArea.Controls.Add(this.pieTypeLabel);
            this.backgroundPanel.ClientArea.Controls.Add(this.chartTypeLabel);
            this.backgroundPanel.ClientArea.Controls.Add(this.barSwitchBtn);
            this.backgroundPanel.ClientArea.Controls.Add(this.detailedChartBtn);
            this.backgroundPanel.ClientArea.Controls.Add(this.chartTypeBtn);
            this.backgroundPanel.ClientArea.Controls.Add(this.chartConfigBtn);
            this.backgroundPanel.ClientArea.Controls.Add(this.exportBtn);
            this.backgroundPanel.ClientArea.Controls.Add(this.GRID);
            this.backgroundPanel.ClientArea.Controls.Add(this.ultraPanel4);
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(1097, 668);
            this.backgroundPanel.TabIndex = 4;
            this.backgroundPanel.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.backgroundPanel.Resize += new System.EventHandler(this.backgroundPanel_Resize);
            // 
            // pieDetailLabel
            // 
            this.pieDetailLabel.AutoSize = true;
            this.pieDetailLabel.ForeColor = System.Drawing.Color.DimGray;
            this.pieDetailLabel.Location = new System.Drawing.Point(596, 328);
            this.pieDetailLabel.Name = "pieDetailLabel";
            this.pieDetailLabel.Size = new System.Drawing.Size(81, 13);
            this.pieDetailLabel.TabIndex = 144;
            this.pieDetailLabel.Text = "Level of details:";
            // 
            // pieTypeLabel
            // 
            this.pieTypeLabel.AutoSize = true;
            this.pieTypeLabel.ForeColor = System.Drawing.Color.DimGray;
            this.pieTypeLabel.Location = new System.Drawing.Point(519, 328);
            this.pieTypeLabel.Name = "pieTypeLabel";
            this.pieTypeLabel.Size = new System.Drawing.Size(58, 13);
            this.pieTypeLabel.TabIndex = 143;
            this.pieTypeLabel.Text = "Chart type:";
            // 
            // chartTypeLabel
            // 
            this.chartTypeLabel.AutoSize = true;
            this.chartTypeLabel.ForeColor = System.Drawing.Color.DimGray;
            this.chartTypeLabel.Location = new System.Drawing.Point(550, 18);
            this.chartTypeLabel.Name = "chartTypeLabel";
            this.chartTypeLabel.Size = new System.Drawing.Size(58, 13);
            this.chartTypeLabel.TabIndex = 142;
            this.chartTypeLabel.Text = "Chart type:";
            // 
            // barSwitchBtn
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.barSwitchBtn.Appearance = appearance2;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            this.barSwitchBtn.HotTrackAppearance = appearance3;
            this.barSwitchBtn.Location = new System.Drawing.Point(494, 11);
            this.barSwitchBtn.Name = "barSwitchBtn";
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            this.barSwitchBtn.PressedAppearance = appearance4;
            this.barSwitchBtn.ShowFocusRect = false;
            this.barSwitchBtn.ShowOutline = false;
            this.barSwitchBtn.Size = new System.Drawing.Size(50, 25);
            this.barSwitchBtn.TabIndex = 133;
            ultraToolTipInfo1.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            ultraToolTipInfo1.ToolTipText = "Pie chart/Donut chart";
            ultraToolTipInfo1.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
            appearance5.BackColor = System.Drawing.Color.Ivory;
            appearance5.BorderColor = System.Drawing.Color.Khaki;
            ultraToolTipInfo1.ToolTipTitleAppearance = appearance5;
            this.ultraToolTipManager.SetUltraToolTip(this.barSwitchBtn, ultraToolTipInfo1);
            this.barSwitchBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.barSwitchBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.barSwitchBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.barSwitchBtn.Click += new System.EventHandler(this.barSwitchBtn_Click);
            // 
            // detailedChartBtn
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.detailedChartBtn.Appearance = appearance6;
            this.detailedChartBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            this.detailedChartBtn.HotTrackAppearance = appearance7;
            this.detailedChartBtn.Location = new System.Drawing.Point(500, 384);
            this.detailedChartBtn.Name = "detailedChartBtn";
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            this.detailedChartBtn.PressedAppearance = appearance8;
            this.detailedChartBtn.ShowFocusRect = false;
            this.detailedChartBtn.ShowOutline = false;
            this.detailedChartBtn.Size = new System.Drawing.Size(50, 25);
            this.detailedChartBtn.TabIndex = 132;
            ultraToolTipInfo2.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            ultraToolTipInfo2.ToolTipText = "Pie chart/Donut chart";
            ultraToolTipInfo2.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
            appearance9.BackColor = System.Drawing.Color.Ivory;
            appearance9.BorderColor = System.Drawing.Color.Khaki;
            ultraToolTipInfo2.ToolTipTitleAppearance = appearance9;
            this.ultraToolTipManager.SetUltraToolTip(this.detailedChartBtn, ultraToolTipInfo2);
            this.detailedChartBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.detailedChartBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.detailedChartBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.detailedChartBtn.Click += new System.EventHandler(this.detailedChartBtn_Click);
            // 
            // chartTypeBtn
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance10.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.chartTypeBtn.Appearance = appearance10;
            this.chartTypeBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance11.BorderColor = System.Drawing.Color.Transparent;
            this.chartTypeBtn.HotTrackAppearance = appearance11;
            this.chartTypeBtn.Location = new System.Drawing.Point(500, 415);
            this.chartTypeBtn.Name = "chartTypeBtn";
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            this.chartTypeBtn.PressedAppearance = appearance12;
            this.chartTypeBtn.ShowFocusRect = false;
            this.chartTypeBtn.ShowOutline = false;
            this.chartTypeBtn.Size = new System.Drawing.Size(50, 25);
            this.chartTypeBtn.TabIndex = 131;
            ultraToolTipInfo3.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            ultraToolTipInfo3.ToolTipText = "Pie chart/Donut chart";
            ultraToolTipInfo3.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
            appearance13.BackColor = System.Drawing.Color.Ivory;
            appearance13.BorderColor = System.Drawing.Color.Khaki;
            ultraToolTipInfo3.ToolTipTitleAppearance = appearance13;
            this.ultraToolTipManager.SetUltraToolTip(this.chartTypeBtn, ultraToolTipInfo3);
            this.chartTypeBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.chartTypeBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.chartTypeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.chartTypeBtn.Click += new System.EventHandler(this.chartTypeBtn_Click);
            // 
            // chartConfigBtn
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance14.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance14.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.chartConfigBtn.Appearance = appearance14;
            this.chartConfigBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance15.BorderColor = System.Drawing.Color.Gainsboro;
            this.chartConfigBtn.HotTrackAppearance = appearance15;
            this.chartConfigBtn.Location = new System.Drawing.Point(466, 11);
            this.chartConfigBtn.Name = "chartConfigBtn";
            this.chartConfigBtn.ShowFocusRect = false;
            this.chartConfigBtn.ShowOutline = false;
            this.chartConfigBtn.Size = new System.Drawing.Size(16, 16);
            this.chartConfigBtn.TabIndex = 21;
            ultraToolTipInfo4.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            ultraToolTipInfo4.ToolTipText = "Chart settings";
            ultraToolTipInfo4.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
            appearance16.BackColor = System.Drawing.Color.Ivory;
            appearance16.BorderColor = System.Drawing.Color.Khaki;
            ultraToolTipInfo4.ToolTipTitleAppearance = appearance16;
            this.ultraToolTipManager.SetUltraToolTip(this.chartConfigBtn, ultraToolTipInfo4);
            this.chartConfigBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.chartConfigBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.chartConfigBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.chartConfigBtn.Click += new System.EventHandler(this.chartConfigBtn_Click);
            // 
            // exportBtn
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BorderColor = System.Drawing.Color.Transparent;
            appearance17.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance17.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.exportBtn.Appearance = appearance17;
            this.exportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.exportBtn.HotTrackAppearance = appearance18;
            this.exportBtn.Location = new System.Drawing.Point(398, 197);
            this.exportBtn.Name = "exportBtn";
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BorderColor = System.Drawing.Color.Transparent;
            appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.exportBtn.PressedAppearance = appearance19;
            this.exportBtn.ShowFocusRect = false;
            this.exportBtn.ShowOutline = false;
            this.exportBtn.Size = new System.Drawing.Size(24, 24);
            this.exportBtn.TabIndex = 21;
            ultraToolTipInfo5.ToolTipText = "Export grid to Excel";
            this.ultraToolTipManager.SetUltraToolTip(this.exportBtn, ultraToolTipInfo5);
            this.exportBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.exportBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.exportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            // 
            // GRID
            // 
            this.GRID.DataSource = this.stateBindingSource;
            appearance20.BackColor = System.Drawing.Color.Transparent;
            appearance20.BorderColor = System.Drawing.Color.Transparent;
            appearance20.BorderColor2 = System.Drawing.Color.Transparent;
            appearance20.FontData.Name = "Arial";
            appearance20.FontData.SizeInPoints = 8.25F;
            this.GRID.DisplayLayout.Appearance = appearance20;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.Caption = "Account Name";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 240;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance21.TextHAlignAsString = "Right";
            ultraGridColumn3.CellAppearance = appearance21;
            ultraGridColumn3.Format = "C";
            appearance22.TextHAlignAsString = "Center";
            ultraGridColumn3.Header.Appearance = appearance22;
            ultraGridColumn3.Header.Caption = "Amount";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 139;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.Header.Caption = "Type";
            ultraGridColumn6.Header.VisiblePosition = 5;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6});
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance23.BackColor = System.Drawing.Color.Transparent;
            appearance23.FontData.Name = "Arial";
            appearance23.FontData.SizeInPoints = 8F;
            this.GRID.DisplayLayout.GroupByBox.Appearance = appearance23;
            appearance24.BackColor = System.Drawing.Color.Transparent;
            appearance24.ForeColor = System.Drawing.Color.Gray;
            this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
            this.GRID.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
            this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance25.BackColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance25;
            this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance26.BackColor = System.Drawing.Color.FromArgb(98, 98, 90);
            appearance26.BackColor2 = System.Drawing.Color.FromArgb(36, 36, 36);
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.FontData.BoldAsString = "False";
            appearance26.FontData.Name = "Verdana";
            appearance26.FontData.SizeInPoints = 9F;
            appearance26.ForeColor = System.Drawing.Color.White;
            appearance26.TextHAlignAsString = "Left";
            appearance26.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID.DisplayLayout.Override.HeaderAppearance = appearance26;
            appearance27.BackColor = System.Drawing.Color.FromArgb(241, 245, 250);
            this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance27;
            appearance28.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            appearance28.FontData.Name = "Verdana";
            appearance28.FontData.SizeInPoints = 10F;
            appearance28.ForeColor = System.Drawing.Color.DimGray;
            this.GRID.DisplayLayout.Override.RowAppearance = appearance28;
            appearance29.BackColor = System.Drawing.Color.FromArgb(89, 135, 214);
            appearance29.BackColor2 = System.Drawing.Color.FromArgb(7, 59, 150);
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance29;
            this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance30.BackColor = System.Drawing.Color.FromArgb(61, 128, 223);
            appearance30.BackColor2 = System.Drawing.Color.FromArgb(81, 148, 243);
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance30;
            this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.GRID.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID.Location = new System.Drawing.Point(8, 190);
            this.GRID.Name = "GRID";
            this.GRID.Size = new System.Drawing.Size(422, 454);
            this.GRID.TabIndex = 130;
            this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
            this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
            this.GRID.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.GRID_InitializeGroupByRow);
            this.GRID.DoubleClick += new System.EventHandler(this.GRID_DoubleClick);
            // 
            // stateBindingSource
            // 
            this.stateBindingSource.DataMember = "ACCOUNTS";
            this.stateBindingSource.DataSource = this.currentStateDS;
            // 
            // currentStateDS
            // 
            this.currentStateDS.DataSetName = "CurrentStateDS";
            this.currentStateDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ultraPanel4
            // 
            appearance31.BackColor = System.Drawing.Color.Transparent;
            this.ultraPanel4.Appearance = appearance31;
            this.ultraPanel4.ClientArea.Controls.Add(this.liabilityLbl);
            this.ultraPanel4.ClientArea.Controls.Add(this.assetsLbl);
            this.ultraPanel4.ClientArea.Controls.Add(this.netWorthLbl);
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraLabel11);
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraGroupBox1);
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraLabel4);
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraLabel3);
            this.ultraPanel4.ClientArea.Controls.Add(this.ultraLabel1);
            this.ultraPanel4.Location = new System.Drawing.Point(8, 8);
            this.ultraPanel4.Name = "ultraPanel4";
            this.ultraPanel4.Size = new System.Drawing.Size(422, 176);
            this.ultraPanel4.TabIndex = 2;
            this.ultraPanel4.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // liabilityLbl
            // 
            appearance32.BackColor = System.Drawing.Color.White;
            appearance32.FontData.BoldAsString = "True";
            appearance32.FontData.Name = "Courier New";
            appearance32.FontData.SizeInPoints = 14F;
            appearance32.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            appearance32.TextHAlignAsString = "Right";
            appearance32.TextVAlignAsString = "Middle";
            this.liabilityLbl.Appearance = appearance32;
            this.liabilityLbl.Location = new System.Drawing.Point(115, 83);
            this.liabilityLbl.Name = "liabilityLbl";
            this.liabilityLbl.Size = new System.Drawing.Size(274, 16);
            this.liabilityLbl.TabIndex = 4;
            this.liabilityLbl.Text = "-";
            this.liabilityLbl.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // assetsLbl
            // 
            appearance33.BackColor = System.Drawing.Color.White;
            appearance33.FontData.BoldAsString = "True";
            appearance33.FontData.Name = "Courier New";
            appearance33.FontData.SizeInPoints = 14F;
            appearance33.ForeColor = System.Drawing.Color.DimGray;
            appearance33.TextHAlignAsString = "Right";
            appearance33.TextVAlignAsString = "Middle";
            this.assetsLbl.Appearance = appearance33;
            this.assetsLbl.Location = new System.Drawing.Point(115, 61);
            this.assetsLbl.Name = "assetsLbl";
            this.assetsLbl.Size = new System.Drawing.Size(274, 16);
            this.assetsLbl.TabIndex = 1;
            this.assetsLbl.Text = "-";
            this.assetsLbl.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // netWorthLbl
            // 
            appearance34.BackColor = System.Drawing.Color.White;
            appearance34.FontData.BoldAsString = "True";
            appearance34.FontData.Name = "Courier New";
            appearance34.FontData.SizeInPoints = 15F;
            appearance34.ForeColor = System.Drawing.Color.FromArgb(30, 98, 13);
            appearance34.TextHAlignAsString = "Right";
            appearance34.TextVAlignAsString = "Middle";
            this.netWorthLbl.Appearance = appearance34;
            this.netWorthLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.netWorthLbl.Location = new System.Drawing.Point(115, 111);
            this.netWorthLbl.Name = "netWorthLbl";
            this.netWorthLbl.Size = new System.Drawing.Size(274, 27);
            this.netWorthLbl.TabIndex = 5;
            this.netWorthLbl.Text = "-";
            this.netWorthLbl.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // ultraLabel11
            // 
            appearance35.BackColor = System.Drawing.Color.White;
            appearance35.FontData.BoldAsString = "False";
            appearance35.FontData.Name = "Arial Black";
            appearance35.FontData.SizeInPoints = 12F;
            appearance35.ForeColor = System.Drawing.Color.DimGray;
            appearance35.TextHAlignAsString = "Left";
            appearance35.TextVAlignAsString = "Middle";
            this.ultraLabel11.Appearance = appearance35;
            this.ultraLabel11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel11.Location = new System.Drawing.Point(10, 5);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(223, 39);
            this.ultraLabel11.TabIndex = 18;
            this.ultraLabel11.Text = "Current Net Worth";
            this.ultraLabel11.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.ultraGroupBox1.Location = new System.Drawing.Point(121, 104);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(268, 10);
            this.ultraGroupBox1.TabIndex = 6;
            // 
            // ultraLabel4
            // 
            appearance36.BackColor = System.Drawing.Color.White;
            appearance36.FontData.BoldAsString = "False";
            appearance36.FontData.Name = "Verdana";
            appearance36.FontData.SizeInPoints = 8F;
            appearance36.ForeColor = System.Drawing.Color.DimGray;
            appearance36.TextHAlignAsString = "Left";
            appearance36.TextVAlignAsString = "Middle";
            this.ultraLabel4.Appearance = appearance36;
            this.ultraLabel4.Location = new System.Drawing.Point(33, 116);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(76, 16);
            this.ultraLabel4.TabIndex = 3;
            this.ultraLabel4.Text = "Net Worth:";
            this.ultraLabel4.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // ultraLabel3
            // 
            appearance37.BackColor = System.Drawing.Color.White;
            appearance37.FontData.BoldAsString = "False";
            appearance37.FontData.Name = "Verdana";
            appearance37.FontData.SizeInPoints = 8F;
            appearance37.ForeColor = System.Drawing.Color.DimGray;
            appearance37.TextHAlignAsString = "Left";
            appearance37.TextVAlignAsString = "Middle";
            this.ultraLabel3.Appearance = appearance37;
            this.ultraLabel3.Location = new System.Drawing.Point(33, 83);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(67, 16);
            this.ultraLabel3.TabIndex = 2;
            this.ultraLabel3.Text = "Liabilities:";
            this.ultraLabel3.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // ultraLabel1
            // 
            appearance38.BackColor = System.Drawing.Color.White;
            appearance38.FontData.BoldAsString = "False";
            appearance38.FontData.Name = "Verdana";
            appearance38.FontData.SizeInPoints = 8F;
            appearance38.ForeColor = System.Drawing.Color.DimGray;
            appearance38.TextHAlignAsString = "Left";
            appearance38.TextVAlignAsString = "Middle";
            this.ultraLabel1.Appearance = appearance38;
            this.ultraLabel1.Location = new System.Drawing.Point(33, 61);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(67, 16);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "Assets:";
            this.ultraLabel1.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDI;
            // 
            // ultraToolTipManager
            // 
            appearance39.BackColor = System.Drawing.Color.FromArgb(82, 82, 82);
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance39.ForeColor = System.Drawing.Color.White;
            this.ultraToolTipManager.Appearance = appearance39;
            this.ultraToolTipManager.ContainingControl = this;
            this.ultraToolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.ultraToolTipManager.InitialDelay = 300;
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxEditTagMenuItem,
            this.menuItem1,
            this.exportToExcelAction});
            this.contextMenuGrid.Popup += new System.EventHandler(this.contextMenuGrid_Popup);
            // 
            // ctxEditTagMenuItem
            // 
            this.ctxEditTagMenuItem.DefaultItem = true;
            this.ctxEditTagMenuItem.Index = 0;
            this.ctxEditTagMenuItem.Tag = "edit";
            this.ctxEditTagMenuItem.Text = "Show account history ... ";
            this.ctxEditTagMenuItem.Click += new System.EventHandler(this.ctxEditTagMenuItem_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // exportToExcelAction
            // 
            this.exportToExcelAction.Index = 2;
            this.exportToExcelAction.Text = "Export to Excel ...";
            this.exportToExcelAction.Click += new System.EventHandler(this.exportToExcelAction_Click);
            // 
            // contextMenuPieCHart
            // 
            this.contextMenuPieCHart.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.savePieChartImageAction,
            this.pieCHartToCLipboard});
            // 
            // savePieChartImageAction
            // 
            this.savePieChartImageAction.DefaultItem = true;
            this.savePieChartImageAction.Index = 0;
            this.savePieChartImageAction.Tag = "edit";
            this.savePieChartImageAction.Text = "Save to file ...";
            this.savePieChartImageAction.Click += new System.EventHandler(this.savePieChartImageAction_Click);
            // 
            // pieCHartToCLipboard
            // 
            this.pieCHartToCLipboard.Index = 1;
            this.pieCHartToCLipboard.Text = "Send to clipboard";
            this.pieCHartToCLipboard.Click += new System.EventHandler(this.pieCHartToCLipboard_Click);
            // 
            // contextMenuSaveLineChart
            // 
            this.contextMenuSaveLineChart.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.saveLnChartImageAction,
            this.lnChartToCLipboard});
            // 
            // saveLnChartImageAction
            // 
            this.saveLnChartImageAction.DefaultItem = true;
            this.saveLnChartImageAction.Index = 0;
            this.saveLnChartImageAction.Tag = "edit";
            this.saveLnChartImageAction.Text = "Save to file ...";
            this.saveLnChartImageAction.Click += new System.EventHandler(this.saveLnChartImageAction_Click);
            // 
            // lnChartToCLipboard
            // 
            this.lnChartToCLipboard.Index = 1;
            this.lnChartToCLipboard.Text = "Send to clipboard";
            this.lnChartToCLipboard.Click += new System.EventHandler(this.lnChartToCLipboard_Click);
            // 
            // ultraGridExcelExporter
            // 
            this.ultraGridExcelExporter.InitializeColumn += new Infragistics.Win.UltraWinGrid.ExcelExport.InitializeColumnEventHandler(this.ultraGridExcelExporter_InitializeColumn);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "PNG|*.png|JPEG|*.jpg|BMP|*.bmp";
            this.saveFileDialog.Title = "Save the chart as an image";
            // 
            // ultraGridDocumentExporter1
            // 
            this.ultraGridDocumentExporter1.BeginExport += new System.EventHandler<Infragistics.Win.UltraWinGrid.DocumentExport.BeginExportEventArgs>(this.ultraGridDocumentExporter1_BeginExport);
            // 
            // NetWorthAll_UC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.backgroundPanel);
            this.DoubleBuffered = true;
            this.Name = "NetWorthAll_UC";
            this.Size = new System.Drawing.Size(1097, 668);
            this.Load += new System.EventHandler(this.NetWorthAll_UC_Load);
            this.ClientSizeChanged += new System.EventHandler(this.NetWorthAll_UC_ClientSizeChanged);
            this.DockChanged += new System.EventHandler(this.NetWorthAll_UC_DockChanged);
            this.SizeChanged += new System.EventHandler(this.NetWorthAll_UC_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.NetWorthAll_UC_VisibleChanged);
            this.Resize += new System.EventHandler(this.NetWorthAll_UC_Resize);
            this.backgroundPanel.ClientArea.ResumeLayout(false);
            this.backgroundPanel.ClientArea.PerformLayout();
            this.backgroundPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currentStateDS)).EndInit();
            this.ultraPanel4.ClientArea.ResumeLayout(false);
            this.ultraPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The designer controls must exist first, because both chart builders add to
        /// backgroundPanel and attach context menus created there.
        /// </summary>
        public NetWorthAll_UC() {
            InitializeComponent();
            initPIECHART();
            initLINECHART();
        }

        /// <summary>
        /// Rebuilds both charts with layout suspended. Any exception is swallowed and the done flag
        /// is still set.
        /// </summary>
        public void LateInit() {
            this.SuspendLayout();
            try {
                initPIECHART();
                initLINECHART();
                onLoadChartInit();
            }
            catch (Exception) { }
            finally {
                LateInitIsDone = true;
            }
            this.ResumeLayout(false);
            // Runs after ResumeLayout so the new charts, which start at fixed positions, get sized
            // to the panel. It needs the control to already have a Parent.
            rearangeControls();
        }

        #region -- initPIECHART - Code ----
        /// <summary>
        /// This creates the initial pie chart and adds it to the
        /// background panel.  Initializes variables with default values for the
        /// chart.
        /// </summary>
        private void initPIECHART() {
            #region ---  init --------
            // Each call replaces the chart in the panel with a new one. Both the constructor and
            // LateInit call this.
            if (this.PIECHART != null) {
                // Removing and disposing the previous chart leaves exactly one pie in the panel
                // after repeated calls.
                this.backgroundPanel.ClientArea.Controls.Remove(this.PIECHART);
                this.PIECHART.Dispose();
            }
            // A fresh control on each call, so settings applied to an earlier instance do not
            // carry over. Everything below is set again.
            this.PIECHART = new Infragistics.Win.UltraWinChart.UltraChart();
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART)).BeginInit();
            // Add to page
            this.backgroundPanel.ClientArea.Controls.Add(this.PIECHART);
            // Attached to each new instance so that Save to file and Send to clipboard keep
            // working after a rebuild.
            this.PIECHART.ContextMenu = this.contextMenuPieCHart;

            // The 3D pie is the starting type. pieChartUpdate switches to the doughnut when
            // displayedChartType asks for it.
            PIECHART.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.PieChart3D;
            
            // PIECHART.Axis
            PIECHART.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            // All six pie axes (X, X2, Y, Y2, Z, Z2) end up with Visible false, so the label and
            // grid-line settings that follow are set but not drawn.
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement27 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement27.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement27.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            PIECHART.Axis.PE = paintElement27;
            PIECHART.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            PIECHART.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            PIECHART.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            PIECHART.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            PIECHART.Axis.X.Labels.SeriesLabels.FormatString = "";
            PIECHART.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            PIECHART.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.X.Labels.Visible = false;
            PIECHART.Axis.X.LineThickness = 1;
            PIECHART.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            PIECHART.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.X.MajorGridLines.Visible = true;
            PIECHART.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            PIECHART.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.X.MinorGridLines.Visible = false;
            PIECHART.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            PIECHART.Axis.X.Visible = false;
            PIECHART.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            PIECHART.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            PIECHART.Axis.X2.Labels.ItemFormatString = "";
            PIECHART.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            PIECHART.Axis.X2.Labels.SeriesLabels.FormatString = "";
            PIECHART.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            PIECHART.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.X2.Labels.Visible = false;
            PIECHART.Axis.X2.LineThickness = 1;
            PIECHART.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            PIECHART.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.X2.MajorGridLines.Visible = true;
            PIECHART.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            PIECHART.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.X2.MinorGridLines.Visible = false;
            PIECHART.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            PIECHART.Axis.X2.Visible = false;
            PIECHART.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            PIECHART.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            PIECHART.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            PIECHART.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            PIECHART.Axis.Y.Labels.SeriesLabels.FormatString = "";
            PIECHART.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            PIECHART.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.Y.Labels.Visible = false;
            PIECHART.Axis.Y.LineThickness = 1;
            PIECHART.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            PIECHART.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.Y.MajorGridLines.Visible = true;
            PIECHART.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            PIECHART.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.Y.MinorGridLines.Visible = false;
            PIECHART.Axis.Y.TickmarkInterval = 10;
            PIECHART.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            PIECHART.Axis.Y.Visible = false;
            PIECHART.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            PIECHART.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            PIECHART.Axis.Y2.Labels.ItemFormatString = "";
            PIECHART.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            PIECHART.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            PIECHART.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            PIECHART.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.Y2.Labels.Visible = false;
            PIECHART.Axis.Y2.LineThickness = 1;
            PIECHART.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            PIECHART.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.Y2.MajorGridLines.Visible = true;
            PIECHART.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            PIECHART.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.Y2.MinorGridLines.Visible = false;
            PIECHART.Axis.Y2.TickmarkInterval = 10;
            PIECHART.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            PIECHART.Axis.Y2.Visible = false;
            PIECHART.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            PIECHART.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            PIECHART.Axis.Z.Labels.ItemFormatString = "";
            PIECHART.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            PIECHART.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            PIECHART.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.Z.Labels.Visible = false;
            PIECHART.Axis.Z.LineThickness = 1;
            PIECHART.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            PIECHART.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.Z.MajorGridLines.Visible = true;
            PIECHART.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            PIECHART.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.Z.MinorGridLines.Visible = false;
            PIECHART.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            PIECHART.Axis.Z.Visible = false;
            PIECHART.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            PIECHART.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            PIECHART.Axis.Z2.Labels.ItemFormatString = "";
            PIECHART.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            PIECHART.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            PIECHART.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            PIECHART.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            PIECHART.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            PIECHART.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            PIECHART.Axis.Z2.Labels.Visible = false;
            PIECHART.Axis.Z2.LineThickness = 1;
            PIECHART.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            PIECHART.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.Z2.MajorGridLines.Visible = true;
            PIECHART.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            PIECHART.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            PIECHART.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            PIECHART.Axis.Z2.MinorGridLines.Visible = false;
            PIECHART.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            PIECHART.Axis.Z2.Visible = false;
            PIECHART.BackColor = System.Drawing.Color.Empty;

            PIECHART.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            PIECHART.BackgroundImageStyle = Infragistics.UltraChart.Shared.Styles.ImageFitStyle.Tiled;
            PIECHART.Border.Color = System.Drawing.Color.Transparent;
            PIECHART.Border.Thickness = 0;
            PIECHART.ColorModel.AlphaLevel = ((byte)(255));
            // CustomSkin makes the slice colours come from the paint elements added to Skin.PEs
            // below.
            PIECHART.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;

            // new color Model
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            // Seven fill elements in total. Only the first two also set a fill opacity of 250 and
            // a DimGray stroke; the other five set a fill colour only.
            paintElement1.Fill = System.Drawing.Color.Green;
            paintElement1.FillOpacity = ((byte)(250));
            paintElement1.Stroke = System.Drawing.Color.DimGray;

            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement2.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(0)))), ((int)(((byte)(5)))));
            paintElement2.FillOpacity = ((byte)(250));
            paintElement2.Stroke = System.Drawing.Color.DimGray;

            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement3 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement3.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(162)))), ((int)(((byte)(36)))));

            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement4 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement4.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(204)))), ((int)(((byte)(3)))));

            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement5 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement5.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(122)))), ((int)(((byte)(10)))));

            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement6 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement6.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(55)))), ((int)(((byte)(162)))));

            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement7 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement7.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(41)))), ((int)(((byte)(107)))));

            // The seven elements are added in the order they were defined.
            PIECHART.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
            paintElement1,
            paintElement2,
            paintElement3,
            paintElement4,
            paintElement5,
            paintElement6,
            paintElement7});

            this.PIECHART.Cursor = System.Windows.Forms.Cursors.Hand;
            // Empty data points are drawn with a dashed line style.
            PIECHART.Data.EmptyStyle.LineStyle.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dash;

            // add gradient effect
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
 	        // The gradient effect shades every slice.
 	        PIECHART.Effects.Effects.Add(gradientEffect1);
            // PIECHART.Legend
            PIECHART.Legend.BackgroundColor = System.Drawing.Color.Transparent;
            PIECHART.Legend.BorderColor = System.Drawing.Color.Transparent;
            PIECHART.Legend.Font = new System.Drawing.Font("Verdana", 7F);
            // The legend shows only each item's label, with a leading space.
            PIECHART.Legend.FormatString = " <ITEM_LABEL>";
            PIECHART.Legend.Margins.Left = 0;
            PIECHART.Legend.Margins.Top = 210;


            PIECHART.Location = new System.Drawing.Point(441, 354);
            // The minimum size equals the starting size of 636 by 290. rearangeControls later
            // sizes the pie from LNCHART's minimum of 636 by 328 instead.
            PIECHART.MinimumSize = new System.Drawing.Size(636, 290);
            PIECHART.Name = "PIECHART";
            Infragistics.UltraChart.Resources.Appearance.PieChartAppearance pieChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.PieChartAppearance();
            pieChartAppearance1.Labels.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            pieChartAppearance1.Labels.FontColor = System.Drawing.Color.DimGray;
            // Slice labels show currency with two decimals. This is the format captured as the pie
            // default further down.
            pieChartAppearance1.Labels.FormatString = "<DATA_VALUE:C2>";

            this.PIECHART.PieChart3D = pieChartAppearance1;
            this.PIECHART.Size = new System.Drawing.Size(636, 290);
            this.PIECHART.TabIndex = 0;
            this.PIECHART.TitleBottom.Visible = false;
            this.PIECHART.TitleTop.Visible = false;
            this.PIECHART.Tooltips.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.PIECHART.Tooltips.FontColor = System.Drawing.Color.DimGray;
            // Replaced by the custom tooltip setup after EndInit.
            this.PIECHART.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
            this.PIECHART.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.PIECHART.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            this.PIECHART.Tooltips.Overflow = Infragistics.UltraChart.Shared.Styles.TooltipOverflow.ChartArea;

            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement28 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement28.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            paintElement28.Stroke = System.Drawing.Color.Khaki;
            this.PIECHART.Tooltips.PE = paintElement28;
            Infragistics.UltraChart.Resources.Appearance.View3DAppearance view3DAppearance6 = new Infragistics.UltraChart.Resources.Appearance.View3DAppearance();
            // The pie is drawn at scale 100. pieChartUpdate uses 90 when it switches to the
            // doughnut.
            view3DAppearance6.Scale = 100F;
            view3DAppearance6.XRotation = 35F;
            view3DAppearance6.YRotation = 58F;

            PIECHART.Transform3D = view3DAppearance6;
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART)).EndInit();
            #endregion

            // Globals.AppBackgroundImage may be null. RefreshBG covers that case by falling back
            // to white.
            PIECHART.BackgroundImage = Globals.AppBackgroundImage;

            PIECHART.Tooltips.Overflow = TooltipOverflow.ChartArea;
            PIECHART.Tooltips.Font = new Font("Verdana", 8F);
            // Filled only while still empty, so the defaults come from the first chart built and
            // stay fixed for the life of the control.
            if (String.IsNullOrEmpty(defaultPieChartFormatString)) {
                defaultPieChartFormatString = PIECHART.PieChart3D.Labels.FormatString;
                defaultDoughnutChartFormatString = PIECHART.DoughnutChart3D.Labels.FormatString;
            }

            pieFormatString = PIECHART.PieChart3D.Labels.FormatString;
            doughnutFormatString = PIECHART.DoughnutChart3D.Labels.FormatString;

            // Add the label hashtable to the chart
            Hashtable labelhash = new Hashtable();

            // The key PIETooltip is the name used in the <PIETooltip> tooltip format set below.
            // CustomPIEToolTips supplies the tooltip text through the label hash.
            labelhash.Add("PIETooltip", new CustomPIEToolTips());
            PIECHART.LabelHash = labelhash;

            // Set the properties for our tooltips
            PIECHART.Tooltips.Format = TooltipStyle.Custom;
            // With the Custom tooltip style, this string is resolved through LabelHash rather than
            // shown as typed.
            PIECHART.Tooltips.FormatString = "<PIETooltip>";

            PIECHART.PieChart3D.Labels.Font = new Font("Verdana", 8F);
            // The label colour comes from a shared constant, so the pie matches other charts using
            // it.
            PIECHART.PieChart3D.Labels.FontColor = Constants.PIECHART_LABEL_COLOR;
            PIECHART.BackColor = Color.Transparent;

            // Applies the chosen type and label format and binds the current data. pieChartUpdate
            // returns at once in design mode.
            pieChartUpdate(true);
        }
        #endregion

        #region --- initLINECHART - generated ----
        /// <summary>
        /// Builds the history chart in code and replaces any previous instance. It then hands the
        /// chart to the line or column setup chosen by NWHistAllBarStyle, and that setup also loads
        /// the data.
        /// </summary>
        private void initLINECHART() {
            #region ---- init --------
            // Like the pie, each call replaces the chart control.
            if (this.LNCHART != null) {
                this.backgroundPanel.ClientArea.Controls.Remove(this.LNCHART);
                this.LNCHART.Dispose();
            }
            this.LNCHART = new Infragistics.Win.UltraWinChart.UltraChart();
            ((System.ComponentModel.ISupportInitialize)(this.LNCHART)).BeginInit();
            // Add to page
            this.backgroundPanel.ClientArea.Controls.Add(this.LNCHART);
            // As with the pie, the menu is attached to each new instance so that saving and
            // clipboard copies keep working.
            this.LNCHART.ContextMenu = this.contextMenuSaveLineChart;

            // Spline is only the starting type. The setup calls at the end reconfigure the chart
            // through LineChartSettings.SetupSplineChart.
            LNCHART.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.SplineChart;
            LNCHART.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement931 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement931.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement931.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            LNCHART.Axis.PE = paintElement931;
            // Reserves 30 pixels for the X labels, which are drawn at 35 degrees.
            LNCHART.Axis.X.Extent = 30;
            LNCHART.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LNCHART.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            LNCHART.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            LNCHART.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.X.Labels.Layout.Padding = 10;
            LNCHART.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Custom;
            LNCHART.Axis.X.Labels.OrientationAngle = 35;
            LNCHART.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            LNCHART.Axis.X.Labels.SeriesLabels.FormatString = "";
            LNCHART.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            LNCHART.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            LNCHART.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.X.LineThickness = 1;
            LNCHART.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            LNCHART.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.X.MajorGridLines.Visible = true;
            LNCHART.Axis.X.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
            LNCHART.Axis.X.Margin.Far.Value = 10;
            LNCHART.Axis.X.Margin.Near.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
            LNCHART.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            LNCHART.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.X.MinorGridLines.Visible = false;
            // Tick marks on the time axis are spaced by weeks. The column setup later changes this
            // to a data interval of 6.
            LNCHART.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
            LNCHART.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            LNCHART.Axis.X.Visible = true;
            LNCHART.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            LNCHART.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            LNCHART.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            LNCHART.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            LNCHART.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            LNCHART.Axis.X2.Labels.SeriesLabels.FormatString = "";
            LNCHART.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            LNCHART.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            LNCHART.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.X2.Labels.Visible = false;
            LNCHART.Axis.X2.LineThickness = 1;
            LNCHART.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            LNCHART.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.X2.MajorGridLines.Visible = true;
            LNCHART.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            LNCHART.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.X2.MinorGridLines.Visible = false;
            LNCHART.Axis.X2.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
            LNCHART.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            LNCHART.Axis.X2.Visible = false;
            LNCHART.Axis.Y.Extent = 30;
            LNCHART.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 9F);
            LNCHART.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            LNCHART.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            // onChangeToLineChart and onChangeToColumnChart later replace this with <MY_VALUE> for
            // the custom label renderer.
            LNCHART.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            LNCHART.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            Infragistics.UltraChart.Resources.Appearance.FontScalingAxisLabelLayoutBehavior fontScalingAxisLabelLayoutBehavior1 = new Infragistics.UltraChart.Resources.Appearance.FontScalingAxisLabelLayoutBehavior();
            // Font scaling lets the Y labels shrink when they do not fit.
            LNCHART.Axis.Y.Labels.Layout.BehaviorCollection.AddRange(new Infragistics.UltraChart.Resources.Appearance.AxisLabelLayoutBehavior[] {
            fontScalingAxisLabelLayoutBehavior1});
            LNCHART.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            LNCHART.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            LNCHART.Axis.Y.Labels.SeriesLabels.FormatString = "";
            LNCHART.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            LNCHART.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            LNCHART.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.Y.LineThickness = 1;
            LNCHART.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            LNCHART.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.Y.MajorGridLines.Visible = true;
            LNCHART.Axis.Y.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
            LNCHART.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            LNCHART.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.Y.MinorGridLines.Visible = false;
            // Y tick interval of 20, the same as the hidden Y2 axis.
            LNCHART.Axis.Y.TickmarkInterval = 20;
            LNCHART.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            LNCHART.Axis.Y.Visible = true;
            LNCHART.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            LNCHART.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            LNCHART.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            LNCHART.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            LNCHART.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            LNCHART.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            LNCHART.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            LNCHART.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            LNCHART.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.Y2.Labels.Visible = false;
            LNCHART.Axis.Y2.LineThickness = 1;
            LNCHART.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            LNCHART.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.Y2.MajorGridLines.Visible = true;
            LNCHART.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            LNCHART.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.Y2.MinorGridLines.Visible = false;
            LNCHART.Axis.Y2.TickmarkInterval = 20;
            LNCHART.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            LNCHART.Axis.Y2.Visible = false;
            LNCHART.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            LNCHART.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            LNCHART.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
            LNCHART.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            LNCHART.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            LNCHART.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            LNCHART.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            LNCHART.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.Z.Labels.Visible = false;
            LNCHART.Axis.Z.LineThickness = 1;
            LNCHART.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            LNCHART.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.Z.MajorGridLines.Visible = true;
            LNCHART.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            LNCHART.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.Z.MinorGridLines.Visible = false;
            LNCHART.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            LNCHART.Axis.Z.Visible = false;
            LNCHART.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            LNCHART.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            LNCHART.Axis.Z2.Labels.ItemFormatString = "<ITEM_LABEL>";
            LNCHART.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            LNCHART.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            LNCHART.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            LNCHART.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            LNCHART.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            LNCHART.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            LNCHART.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            LNCHART.Axis.Z2.Labels.Visible = false;
            LNCHART.Axis.Z2.LineThickness = 1;
            LNCHART.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            LNCHART.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.Z2.MajorGridLines.Visible = true;
            LNCHART.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            LNCHART.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            LNCHART.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            LNCHART.Axis.Z2.MinorGridLines.Visible = false;
            LNCHART.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            LNCHART.Axis.Z2.Visible = false;
            LNCHART.BackColor = System.Drawing.Color.Empty;
            LNCHART.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            LNCHART.BackgroundImageStyle = Infragistics.UltraChart.Shared.Styles.ImageFitStyle.Tiled;
            LNCHART.Border.Color = System.Drawing.Color.Transparent;
            // Alpha 150 makes the colour model partly transparent.
            LNCHART.ColorModel.AlphaLevel = ((byte)(150));
            LNCHART.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            LNCHART.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            LNCHART.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;
            // PaintElement1
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement93 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            // The first series element is a RoyalBlue to LightSteelBlue diagonal gradient with a
            // 4-pixel stroke.
            paintElement93.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
            paintElement93.Fill = System.Drawing.Color.RoyalBlue;
            paintElement93.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.BackwardDiagonal;
            paintElement93.FillOpacity = ((byte)(230));
            paintElement93.FillStopColor = System.Drawing.Color.LightSteelBlue;
            paintElement93.Stroke = System.Drawing.Color.DimGray;
            paintElement93.StrokeWidth = 4;
            // PaintElement2
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement94 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement94.Fill = System.Drawing.Color.Red;
            paintElement94.Stroke = System.Drawing.Color.DimGray;
            paintElement94.StrokeWidth = 4;

            // Two series paint elements. The column setup and ChartCtl_ChartSettingsChanged later
            // derive their gradient stop colours from these fills.
            LNCHART.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
            paintElement93,
            paintElement94});

            // Swaps how rows and columns of the bound table map to series and points.
            // lineChartUpdate binds one row per log, with timestamp, net value and note columns.
            LNCHART.Data.SwapRowsAndColumns = true;
            // add gradient effect
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect5 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            LNCHART.Effects.Effects.Add(gradientEffect5);
            LNCHART.Location = new System.Drawing.Point(431, 11);
            LNCHART.MinimumSize = new System.Drawing.Size(636, 328);
            LNCHART.Name = "LNCHART";
            LNCHART.Size = new System.Drawing.Size(636, 328);
            LNCHART.TabIndex = 23;
            LNCHART.Tooltips.Font = new System.Drawing.Font("Verdana", 9F);
            LNCHART.Tooltips.FontColor = System.Drawing.Color.DimGray;
            // Replaced by the custom <MyTooltip> format in both setup methods.
            LNCHART.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C0>";
            LNCHART.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            LNCHART.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement932 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            paintElement932.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            paintElement932.Stroke = System.Drawing.Color.Khaki;
            LNCHART.Tooltips.PE = paintElement932;
            Infragistics.UltraChart.Resources.Appearance.View3DAppearance view3DAppearance7 = new Infragistics.UltraChart.Resources.Appearance.View3DAppearance();
            view3DAppearance7.Perspective = 10F;
            view3DAppearance7.Scale = 100F;
            view3DAppearance7.XRotation = 120F;
            view3DAppearance7.YRotation = 10F;

            LNCHART.Transform3D = view3DAppearance7;
            ((System.ComponentModel.ISupportInitialize)(this.LNCHART)).EndInit();
            #endregion

            LNCHART.BackgroundImage = Globals.AppBackgroundImage;

            LNCHART.BackColor = System.Drawing.Color.Transparent;

            // Either path applies any saved Chart_All settings and binds data through
            // lineChartUpdate.
            if (Properties.Settings.Default.NWHistAllBarStyle)
            {
                onChangeToColumnChart();
            }
            else
            {
                onChangeToLineChart();
            }

            // Shows the scroll and scale bar on the time axis.
            LNCHART.Axis.X.ScrollScale.Visible = true;
        }
        #endregion

        #region --- U.I. collect ctls & event handler ----
        /// <summary>
        /// Re-applies the shared background image. With no image set, both charts and the panel
        /// fall back to white. With an image, only the image is assigned and the back colours stay
        /// as they were.
        /// </summary>
        public void RefreshBG() {
            if (Globals.AppBackgroundImage == null) {
                PIECHART.BackgroundImage = null;
                PIECHART.BackColor = Color.White;
                LNCHART.BackgroundImage = null;
                LNCHART.BackColor = Color.White;
                backgroundPanel.Appearance.ImageBackground = null;
                backgroundPanel.Appearance.BackColor = Color.White;
                return;
            }
            PIECHART.BackgroundImage = Globals.AppBackgroundImage;
            LNCHART.BackgroundImage = Globals.AppBackgroundImage;
            backgroundPanel.Appearance.ImageBackground = Globals.AppBackgroundImage;
        }

        /// <summary>
        /// Returns the current chart instance. LateInit replaces it, so callers should read the
        /// property again afterwards instead of keeping an old reference.
        /// </summary>
        public UltraChart MainNWChartCtl {
            get { return LNCHART; }
        }

        /// <summary>
        /// Like MainNWChartCtl, this returns the pie instance current at the time of the call.
        /// </summary>
        public UltraChart MainNWPieCtl {
            get { return PIECHART; }
        }

        /// <summary>
        /// Marks that data changed while the view may be hidden. NetWorthAll_UC_VisibleChanged
        /// refreshes the view and clears the flag.
        /// </summary>
        private bool isDirty = false;
        public bool IsDirty {
            get { return isDirty; }
            // Assigning true sets the flag. Assigning false while it is set leaves it set, so only
            // the visibility refresh clears it.
            set {
                if(value != isDirty)
                    isDirty = true;
            }
        }


        /// <summary>
        /// Entry point after account definitions change. It does the same work as UpdateAll.
        /// </summary>
        public void DataDefinitionsChanged_UpdateUI() {
            UpdateAll();
        }

        /// <summary>
        /// Reruns the Load handler (state reset, labels, grid, icons, totals) and then both charts
        /// with data rebinding. The handler does not read its null sender and arguments.
        /// </summary>
        public void UpdateAll() {
            NetWorthAll_UC_Load(null, null);
            pieChartUpdate(true);
            lineChartUpdate(true);
        }
        #endregion

        #region ---- Behaviors - Events --------
        /// <summary>
        /// Refreshes only when the control is visible and IsDirty is set. Otherwise nothing happens
        /// until it becomes visible.
        /// </summary>
        public override void HandleLogUpdate() {
            NetWorthAll_UC_VisibleChanged(null, null);  // refresh all if necessary
        }

        /// <summary>
        /// Resets CurrentState, fills the totals and the grid, and sets each toggle button's icons
        /// and tooltip from the saved settings. It runs on Load and again from UpdateAll.
        /// </summary>
        private void NetWorthAll_UC_Load(object sender, EventArgs e) {
            // Reset comes first, and the labels and the grid rebinding below read CurrentState
            // after it.
            CurrentState.Reset();
            setLabelValues();

            // Painting is held off while the data source is swapped. Setting a new source makes
            // GRID_InitializeLayout run again.
            GRID.BeginUpdate();
            stateBindingSource.DataSource = CurrentState.currentState;
            GRID.EndUpdate();

            backgroundPanel.Appearance.ImageBackground = Globals.AppBackgroundImage;
            // The totals panel always returns to the Frame image here, whichever frame
            // noteBtn_Click had left.
            ultraPanel4.Appearance.ImageBackground = Properties.Resources.Frame;

            this.chartConfigBtn.Appearance.ImageBackground = Properties.Resources.SmallSettings;
            this.chartConfigBtn.PressedAppearance.ImageBackground = Properties.Resources.SmallSettingsP;
            this.chartConfigBtn.HotTrackAppearance.ImageBackground = Properties.Resources.SmallSettingsP;

            // The icon shows the current variant and the tooltip offers the other one.
            // chartTypeBtn_Click uses the same pairing.
            if (!Properties.Settings.Default.NW_Donut)
            {
                this.displayedChartType = chartTypeEnum.PIE;
                this.chartTypeBtn.Appearance.ImageBackground = Properties.Resources.PieSwitch;
                this.chartTypeBtn.PressedAppearance.ImageBackground = Properties.Resources.PieSwitchH;
                this.chartTypeBtn.HotTrackAppearance.ImageBackground = Properties.Resources.PieSwitch;

                this.ultraToolTipManager.SetUltraToolTip(chartTypeBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Switch to Donut chart type", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
            else
            {
                this.displayedChartType = chartTypeEnum.DOUGHNUT;
                this.chartTypeBtn.Appearance.ImageBackground = Properties.Resources.DonutSwitch;
                this.chartTypeBtn.PressedAppearance.ImageBackground = Properties.Resources.DonutSwitchH;
                this.chartTypeBtn.HotTrackAppearance.ImageBackground = Properties.Resources.DonutSwitch;

                this.ultraToolTipManager.SetUltraToolTip(chartTypeBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Switch to Pie chart type", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
            
            // NW_Short false means the detailed per-account pie, so the button offers fewer
            // details.
            if (!Properties.Settings.Default.NW_Short)
            {
                detailedChartBtn.Appearance.ImageBackground = Properties.Resources.DetailSwitch;
                this.detailedChartBtn.PressedAppearance.ImageBackground = Properties.Resources.DetailSwitchH;
                this.detailedChartBtn.HotTrackAppearance.ImageBackground = Properties.Resources.DetailSwitch;

                this.ultraToolTipManager.SetUltraToolTip(detailedChartBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display less details", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
            else {
                // In the short view the detail button reuses the PieSwitch icons.
                detailedChartBtn.Appearance.ImageBackground = Properties.Resources.PieSwitch;
                this.detailedChartBtn.PressedAppearance.ImageBackground = Properties.Resources.PieSwitchH;
                this.detailedChartBtn.HotTrackAppearance.ImageBackground = Properties.Resources.PieSwitch;

                this.ultraToolTipManager.SetUltraToolTip(detailedChartBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display more details", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }

            this.barSwitchBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;


            // With chartConfigBtn at (466, 11), the label goes to (503, 11). The bar switch button
            // goes to x = 503 + label width + 5 and y = 5, six pixels above. The label is
            // AutoSize, so its width is measured at run time.
            chartTypeLabel.Location = new Point(chartConfigBtn.Location.X + 37, chartConfigBtn.Location.Y);
            barSwitchBtn.Location = new Point(chartTypeLabel.Location.X + chartTypeLabel.Size.Width + 5, chartConfigBtn.Location.Y - 6);

            // Line style offers the bar graph and bar style offers the line graph, matching
            // barSwitchBtn_Click.
            if (!Properties.Settings.Default.NWHistAllBarStyle)
            {
                barSwitchBtn.Appearance.ImageBackground = Properties.Resources.ChartStyleN;
                barSwitchBtn.PressedAppearance.ImageBackground = Properties.Resources.ChartStyleH;
                barSwitchBtn.HotTrackAppearance.ImageBackground = Properties.Resources.ChartStyleN;
                this.ultraToolTipManager.SetUltraToolTip(barSwitchBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display as bar graph", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }
            else {
                barSwitchBtn.Appearance.ImageBackground = Properties.Resources.BarStyleN;
                barSwitchBtn.PressedAppearance.ImageBackground = Properties.Resources.BarStyleH;
                barSwitchBtn.HotTrackAppearance.ImageBackground = Properties.Resources.BarStyleN;
                this.ultraToolTipManager.SetUltraToolTip(barSwitchBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display as line graph", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
            }


            exportBtn.Appearance.ImageBackground = NWApp.Properties.Resources.ExportExcel24;
            exportBtn.PressedAppearance.ImageBackground = Properties.Resources.ExportExcel24P;
            exportBtn.HotTrackAppearance.ImageBackground = Properties.Resources.ExportExcel24H;

            // Only a stored value of "false", in any letter case, turns dollar display off. An
            // empty or any other value leaves it on.
            bool asDollars = true;

            var setting = Properties.Settings.Default.Chart_All_ChangesAsDollars;
            if (String.IsNullOrEmpty(setting) == false) {
                if (setting.ToLower().Equals("false"))
                    asDollars = false;
            }
            // Overwrites the net worth label that setLabelValues set, with the same figure.
            displayTotals(asDollars);
            onLoadChartInit();
        }

        private void onLoadChartInit() {
        }

        /// <summary>
        /// Formats the three totals as currency with no decimals.
        /// </summary>
        private void setLabelValues() {
            assetsLbl.Text = CurrentState.CurrentAssets.ToString("C0");
            liabilityLbl.Text = CurrentState.CurrentLiability.ToString("C0");
            // Liability is subtracted as an absolute value, so it may be stored negative or
            // positive. Assets 250000 with a liability of -80000 or 80000 both show 170000.
            double total = CurrentState.CurrentAssets - Math.Abs(CurrentState.CurrentLiability);
            netWorthLbl.Text = total.ToString("C0");
        }

        /// <summary>
        /// This toggles the pie chart between showing the asset and liability totals
        /// or the detailed list of accounts.
        /// </summary>
        private void detailedChartBtn_Click(object sender, EventArgs e) {
            // Ignored while another guarded action is running. The flag is set here and cleared in
            // finally, even when an exception is swallowed.
            if (MainForm.IsInModalState) return;
            try {
                MainForm.IsInModalState = true;
                // The new value is not written to disk here. barSwitchBtn_Click and
                // changeSwitchCtl_Click do call Save.
                Properties.Settings.Default.NW_Short = !Properties.Settings.Default.NW_Short;
                if (!Properties.Settings.Default.NW_Short) {
                    detailedChartBtn.Appearance.ImageBackground = Properties.Resources.DetailSwitch;
                    this.detailedChartBtn.PressedAppearance.ImageBackground = Properties.Resources.DetailSwitchH;
                    this.detailedChartBtn.HotTrackAppearance.ImageBackground = Properties.Resources.DetailSwitch;

                    this.ultraToolTipManager.SetUltraToolTip(detailedChartBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display less details", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
                }
                else
                {
                    detailedChartBtn.Appearance.ImageBackground = Properties.Resources.PieSwitch;
                    this.detailedChartBtn.PressedAppearance.ImageBackground = Properties.Resources.PieSwitchH;
                    this.detailedChartBtn.HotTrackAppearance.ImageBackground = Properties.Resources.PieSwitch;

                    this.ultraToolTipManager.SetUltraToolTip(detailedChartBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display more details", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
                }

                // Rebinding is required because the short and detailed views build different
                // tables.
                pieChartUpdate(true);
            }
            catch { }
            finally {
                // Cleared in finally so that a swallowed exception cannot leave the whole form
                // blocked.
                MainForm.IsInModalState = false;
            }
        }

        /// <summary>
        /// Flips between pie and doughnut, keeping displayedChartType and NW_Donut in step. It then
        /// swaps the icon and the tooltip naming the other variant.
        /// </summary>
        private void chartTypeBtn_Click(object sender, EventArgs e) {
            if (MainForm.IsInModalState) return;
            try {
                MainForm.IsInModalState = true;
                if (!Properties.Settings.Default.NW_Donut) {

                    this.displayedChartType = chartTypeEnum.DOUGHNUT;
                    Properties.Settings.Default.NW_Donut = true;
                    this.chartTypeBtn.Appearance.ImageBackground = Properties.Resources.DonutSwitch;
                    this.chartTypeBtn.PressedAppearance.ImageBackground = Properties.Resources.DonutSwitchH;
                    this.chartTypeBtn.HotTrackAppearance.ImageBackground = Properties.Resources.DonutSwitch;

                    this.ultraToolTipManager.SetUltraToolTip(chartTypeBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Switch to Pie chart type", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
                }
                else
                {
                    this.displayedChartType = chartTypeEnum.PIE;
                    Properties.Settings.Default.NW_Donut = false;
                    this.chartTypeBtn.Appearance.ImageBackground = Properties.Resources.PieSwitch;
                    this.chartTypeBtn.PressedAppearance.ImageBackground = Properties.Resources.PieSwitchH;
                    this.chartTypeBtn.HotTrackAppearance.ImageBackground = Properties.Resources.PieSwitch;

                    this.ultraToolTipManager.SetUltraToolTip(chartTypeBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Switch to Donut chart type", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));
                }
                // Passes true so the data is rebound too. The chart type change itself happens
                // inside pieChartUpdate.
                pieChartUpdate(true);
            }
            catch {
            }
            finally {
                MainForm.IsInModalState = false;
            }
        }

        /// <summary>
        /// Sets the same format on the pie and the doughnut labels. NW_Short picks the base, not
        /// the chart type: the short view uses the captured pie default and the detailed view the
        /// doughnut default. With ExtendedPieChartLabels on, "&lt;ITEM_LABEL&gt;: " is prefixed, so
        /// a default of &lt;DATA_VALUE:C2&gt; becomes &lt;ITEM_LABEL&gt;: &lt;DATA_VALUE:C2&gt;.
        /// </summary>
        public void UpdatePieChartLabels() {
            if (Properties.Settings.Default.ExtendedPieChartLabels) {
                if (Properties.Settings.Default.NW_Short) {
                        PIECHART.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: " + defaultPieChartFormatString;
                        PIECHART.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: " + defaultPieChartFormatString;
                } else {
                        PIECHART.PieChart3D.Labels.FormatString = "<ITEM_LABEL>: " + defaultDoughnutChartFormatString;
                        PIECHART.DoughnutChart3D.Labels.FormatString = "<ITEM_LABEL>: " + defaultDoughnutChartFormatString;
                }
            }
            else {
                // Without extended labels the defaults are used unchanged, so turning the option
                // off undoes the prefix.
                if (Properties.Settings.Default.NW_Short) {
                    PIECHART.PieChart3D.Labels.FormatString = defaultPieChartFormatString;
                    PIECHART.DoughnutChart3D.Labels.FormatString = defaultPieChartFormatString;
                } else {
                    PIECHART.PieChart3D.Labels.FormatString = defaultDoughnutChartFormatString;
                    PIECHART.DoughnutChart3D.Labels.FormatString = defaultDoughnutChartFormatString;
                }
            }
        }

        /// <summary>
        /// This draws the pie chart based off of the CurrentState dataset.  The function
        /// can specify whether or not the datasource for the chart should be updated.
        /// </summary>
        private void pieChartUpdate(bool updateData) {
            // Skips all work inside the designer.
            if (this.DesignMode) return;

            // ChartType is changed only when it differs, so repeated updates do not reset the
            // scale.
            if (this.displayedChartType == chartTypeEnum.PIE && PIECHART.ChartType != ChartType.PieChart3D) {
                PIECHART.ChartType = ChartType.PieChart3D;
                PIECHART.Transform3D.Scale = 100f;
            }
            else if (this.displayedChartType == chartTypeEnum.DOUGHNUT && PIECHART.ChartType != ChartType.DoughnutChart3D) {
                PIECHART.ChartType = ChartType.DoughnutChart3D;
                // The doughnut is drawn at scale 90 against 100 for the pie, and it takes the
                // pie's label appearance.
                PIECHART.Transform3D.Scale = 90f;
                PIECHART.DoughnutChart3D.Labels = PIECHART.PieChart3D.Labels;
            }

            // Runs on every call so that a changed NW_Short or ExtendedPieChartLabels setting
            // shows even without rebinding.
            UpdatePieChartLabels();

            if (updateData) {
                // Builds a table with Title and Value columns. The short view gets two rows,
                // Assets and Liabilities, from the CurrentState totals. The detailed view gets one
                // row per ACCOUNTS row, with its name and value in table order.
                DataTable cswTable = new DataTable();
                cswTable.Columns.Add("Title", typeof(string));
                cswTable.Columns.Add("Value", typeof(double));
                if (Properties.Settings.Default.NW_Short) {
                    cswTable.Rows.Add("Assets", CurrentState.CurrentAssets);
                    cswTable.Rows.Add("Liabilities", CurrentState.CurrentLiability);
                }
                else {
                    foreach (CurrentStateDS.ACCOUNTSRow row in CurrentState.currentState.ACCOUNTS.Rows) {
                        cswTable.Rows.Add(row.Name, row.Value);
                    }
                }

                // Binding a new table replaces all earlier chart data.
                PIECHART.Data.DataSource = cswTable;
                PIECHART.Data.DataBind();
            }
        }

        private void nwChartTypeBtn_Click(object sender, EventArgs e) {
        }


        /// <summary>
        /// Loads the saved Chart_All settings, adopts their range and redraws. If loading throws,
        /// the error is swallowed and the last chartRange is used with null settings.
        /// </summary>
        private void lineChartUpdate(bool updateData) {
            ChartSettings settings = null;
            try {
                settings = ChartSettings.LoadInstance("Chart_All");
                
                if (settings != null) {
                    chartRange = settings.Range;
                }
            }
            catch { }
            // With null settings, the Y range is touched only while the axis is automatic.
            lineChartUpdate(chartRange, settings);
        }

        /// <summary>
        /// Updates the spline chart.
        /// </summary>
        private void lineChartUpdate(ChartRangeEnum range, ChartSettings nwAllSettings) {
            // Returns without touching the chart while the account store is not loaded.
            if (DataStore.AccountSettings2 == null) return;
            // Find start and ending dates.

            DateTime rightNow = DateTime.Now;
            // Start date for each range: SIX_MONTHS is 186 days back, ONE_YEAR 365, FIVE_YEARS
            // 1825 and YTD 1 January of the current year, all counted from the current time. MAX
            // and any other value keep DateTime.MinValue, so every log passes the date test.
            DateTime startDate = DateTime.MinValue;
            if (range == ChartRangeEnum.SIX_MONTHS)
                startDate = rightNow - new TimeSpan(186, 0, 0, 0);
            else if (range == ChartRangeEnum.ONE_YEAR)
                startDate = rightNow - new TimeSpan(365, 0, 0, 0);
            else if (range == ChartRangeEnum.FIVE_YEARS)
                startDate = rightNow - new TimeSpan(1825, 0, 0, 0);
            else if (range == ChartRangeEnum.YTD)
                startDate = new DateTime(rightNow.Year, 1, 1);

            // One row per plotted log: its date, its net value and its note.
            DataTable chartTable = new DataTable();

            chartTable.Columns.Add(new System.Data.DataColumn("timestamp", typeof(System.DateTime)));
            chartTable.Columns.Add(new System.Data.DataColumn("Asset", typeof(double)));
            chartTable.Columns.Add(new System.Data.DataColumn("Note", typeof(String)));

            // An empty filter selects every log, sorted ascending by LogDate, so points are added
            // in time order.
            AccountDefs2.PERIODIC_LOGSRow[] logs = (AccountDefs2.PERIODIC_LOGSRow[])DataStore.AccountSettings2.PERIODIC_LOGS.Select("", "LogDate ASC");
            foreach (AccountDefs2.PERIODIC_LOGSRow periodicLogRow in logs) {
                double assets = 0.0;
                double liabilities = 0.0;
                DateTime dt = (DateTime)periodicLogRow.LogDate;
                // Logs on or after startDate are plotted, and earlier ones are skipped.
                if (dt.CompareTo(startDate) >= 0) {
                    // inspect row
                    AccountDefs2.LOG_RECORDSRow[] recordRows = periodicLogRow.GetLOG_RECORDSRows();
                    // Net for one log: asset records are added with their sign, while liability
                    // records are added as absolute values and then subtracted. Example: assets of
                    // 1000 and 500 and a liability of -300 give 1500 - 300 = 1200.
                    foreach (AccountDefs2.LOG_RECORDSRow record in recordRows) {
                        if (record.ACCOUNTSRow.IsAsset) {
                            assets += record.Amount;
                        } else {
                            liabilities += Math.Abs(record.Amount);
                        }
                    }
                    // The extremes only widen across calls. A redraw over a shorter range keeps
                    // bounds reached by earlier, longer ranges.
                    if ((assets - liabilities) > maxChartValue)
                        maxChartValue = assets - liabilities;
                    if ((assets - liabilities) < minChartValue)
                        minChartValue = assets - liabilities;
                    chartTable.Rows.Add(periodicLogRow.LogDate, assets - liabilities, periodicLogRow.Note);
                }
            }
            // A range with no logs still gets one zero point dated 1 January of the current year,
            // so the chart never binds an empty table.
            if (chartTable.Rows.Count == 0) {
                chartTable.Rows.Add(new DateTime(rightNow.Year, 1, 1), 0, "");
            }

            // Use the settings to decide the chart ranges.

            if (nwAllSettings != null) {
                // With a fixed range, RangeFrom and RangeTo become the Y bounds and RangeType
                // becomes Custom. With auto range, the tracked extremes are used and RangeType is
                // left as it is.
                if (!nwAllSettings.AutoRange) {
                    LNCHART.Axis.Y.RangeMax = (double)nwAllSettings.RangeTo;
                    LNCHART.Axis.Y.RangeMin = (double)nwAllSettings.RangeFrom;
                    LNCHART.Axis.Y.RangeType = AxisRangeType.Custom;
                }
                else {
                    LNCHART.Axis.Y.RangeMax = maxChartValue;
                    LNCHART.Axis.Y.RangeMin = minChartValue;
                }
            }
            else if (LNCHART.Axis.Y.RangeType == AxisRangeType.Automatic) {
                LNCHART.Axis.Y.RangeMax = maxChartValue;
                LNCHART.Axis.Y.RangeMin = minChartValue;
            }

            LNCHART.Data.DataSource = chartTable;
            LNCHART.Data.DataBind();
        }

        /// <summary>
        /// Index into a three-frame cycle for the totals panel background.
        /// </summary>
        private int panelCnt = 0;
        /// <summary>
        /// Each click shows the next frame: 0 shows Frame2, 1 shows Frame3 and 2 shows Frame, then
        /// the counter wraps to 0.
        /// </summary>
        private void noteBtn_Click(object sender, EventArgs e) {
            if(panelCnt == 0)
                ultraPanel4.Appearance.ImageBackground = Properties.Resources.Frame2;
            else if(panelCnt == 1)
                ultraPanel4.Appearance.ImageBackground = Properties.Resources.Frame3;
            else if (panelCnt == 2)
                ultraPanel4.Appearance.ImageBackground = Properties.Resources.Frame;
            
            ++panelCnt;
            if (panelCnt >= 3) panelCnt = 0;
            // Repaints at once so the new frame shows without waiting for the next paint cycle.
            ultraPanel4.Update();
        }

        /// <summary>
        /// Runs whenever the grid builds its layout, including after Load swaps the data source. It
        /// re-applies captions, widths, hidden columns and grouping so they survive rebinding.
        /// </summary>
        private void GRID_InitializeLayout(object sender, InitializeLayoutEventArgs e) {
            #region --- init --

            GRID.DisplayLayout.Bands[0].Columns["Name"].Header.Caption = "Account Name";
            // A width of 230 here replaces the designer's 240.
            GRID.DisplayLayout.Bands[0].Columns["Name"].Width = 230;

            GRID.DisplayLayout.Bands[0].Columns["Value"].Header.Caption = "Amount";
            GRID.DisplayLayout.Bands[0].Columns["Value"].Format = "C";
            GRID.DisplayLayout.Bands[0].Columns["Value"].Width = 139;
            GRID.DisplayLayout.Bands[0].Columns["Value"].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

            // IsAsset, PreviousValue and TypeID stay in the data for code and export but are not
            // shown.
            GRID.DisplayLayout.Bands[0].Columns["IsAsset"].Hidden = true;
            GRID.DisplayLayout.Bands[0].Columns["PreviousValue"].Hidden = true;
            GRID.DisplayLayout.Bands[0].Columns["TypeID"].Hidden = true;

            GRID.DisplayLayout.Bands[0].Columns["TypeName"].Header.Caption = "Type";
            GRID.DisplayLayout.Bands[0].Columns["TypeName"].Hidden = false;
            GRID.DisplayLayout.Bands[0].Columns["TypeName"].Width = 100;

            GRID.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;

            // Adds TypeName, ascending, as a group-by column (the arguments are key, descending,
            // group-by), which gives one group row per account type.
            GRID.DisplayLayout.Bands[0].SortedColumns.Add("TypeName", false, true);

            // Adds AccountID as a hidden decimal column when the bound data lacks it.
            // GRID_DoubleClick reads that cell to open the account history.
            if (!GRID.DisplayLayout.Bands[0].Columns.Contains("AccountID")) {
                GRID.DisplayLayout.Bands[0].Columns.Add("AccountID");
                GRID.DisplayLayout.Bands[0].Columns["AccountID"].DataType = typeof(decimal);
                GRID.DisplayLayout.Bands[0].Columns["AccountID"].Hidden = true;
            }
            else {
                GRID.DisplayLayout.Bands[0].Columns["AccountID"].Hidden = true;
            }
            // Expands the group rows without recursing, so accounts show under each type.
            GRID.Rows.ExpandAll(false);
            #endregion
            // Attached here rather than in the designer, so it is set again on every layout pass.
            GRID.ContextMenu = contextMenuGrid;
        }

        /// <summary>
        /// This shows negative amounts in red and the others in black.
        /// </summary>
        private void GRID_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            try
            {
                // Only ACCOUNTS rows are coloured: negative amounts red, all others black. A Value
                // that is not a boxed double, such as DBNull, makes the cast throw, and the catch
                // leaves the row uncoloured.
                if (e.Row.Band.Key.Equals("ACCOUNTS"))
                {
                    // Negative Value check.
                    double amount = (double)e.Row.Cells["Value"].Value;

                    if (amount < 0)
                    {
                        e.Row.Cells["Value"].Appearance.ForeColor = Color.Red;
                    }
                    else
                    {
                        e.Row.Cells["Value"].Appearance.ForeColor = Color.Black;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Expands every time a group row is created, so groups appearing after a rebind also open.
        /// </summary>
        private void GRID_InitializeGroupByRow(object sender, InitializeGroupByRowEventArgs e) {
            GRID.Rows.ExpandAll(false);
        }
        #region -- resize ---
        private void NetWorthAll_UC_Resize(object sender, EventArgs e) {
            // Logging only; resizing is handled in NetWorthAll_UC_ClientSizeChanged.
            Program.WR("NW_ALL:NetWorthAll_UC_Resize ->  UC size = " + Size.Width + "x" + Size.Height);
        }

        private void NetWorthAll_UC_SizeChanged(object sender, EventArgs e) {
            Program.WR("NW_ALL:NetWorthAll_UC_SizeChanged");
        }

        private void NetWorthAll_UC_DockChanged(object sender, EventArgs e) {
            Program.WR("NW_ALL:NetWorthAll_UC_DockChanged");
        }

        /// <summary>
        /// Static counter shared by all instances, used only to number the resize log lines.
        /// </summary>
        private static int mainSzCnt = 0;
        private Size gridPanelSz = new Size(100, 100);
        private void backgroundPanel_Resize(object sender, EventArgs e) {
            Program.WR("NW_ALL:backgroundPanel_Resize " + (mainSzCnt++));
        }
        
        /// <summary>
        /// Lays out the grid and the charts from backgroundPanel's size. At the designer size of
        /// 1097 by 668: 668 - 220 = 448 is below 475, so the grid gets height 475; nwHeight is 324
        /// and splitHeight 329; chartWidth is 1097 - 441 - 20 = 636; the chart height of 314 is
        /// under LNCHART's minimum of 328, so 14 is added and splitHeight becomes 343. Both charts
        /// become 636 by 328, with the pie at (441, 343).
        /// </summary>
        private void rearangeControls() {
            if (PIECHART == null || LNCHART == null)
                return;

            // Backgrounds switch to plain white while layout is suspended, and the end of the
            // method restores the app image and transparency.
            PIECHART.BackgroundImage = null;
            LNCHART.BackgroundImage = null;

            PIECHART.BackColor = Color.White;
            LNCHART.BackColor = Color.White;

            GRID.DisplayLayout.Appearance.BackColor = Color.Transparent;
            GRID.DisplayLayout.Appearance.BorderColor = Color.Transparent;
            GRID.DisplayLayout.Appearance.BorderColor2 = Color.Transparent;

            pieDetailLabel.BackColor = Color.White;
            pieTypeLabel.BackColor = Color.White;
            chartTypeBtn.Appearance.BackColor = Color.White;
            detailedChartBtn.Appearance.BackColor = Color.White;

            // Parent must be set; if it is null this call throws.
            this.Parent.SuspendLayout();
            this.SuspendLayout();

            int extraAreaHeight = 220;
            // The grid fills the panel height minus 220 but is never shorter than 475.
            if ((backgroundPanel.Size.Height - extraAreaHeight) >= 475) {
                    GRID.Size = new Size(GRID.Size.Width, backgroundPanel.Size.Height - extraAreaHeight);
            } else {
                    GRID.Size = new Size(GRID.Size.Width, 475);
            }

            // The panel's height is split in half, with the history chart on top and the pie below
            // the split.
            int nwHeight = backgroundPanel.Size.Height / 2 - 10;
            int splitHeight = nwHeight + 5;
            int verticalBuffer = 20;
            // 441 is the fixed x of the pie, right of the grid column; 20 is a right margin. The
            // width never falls below LNCHART's minimum.
            int chartWidth = backgroundPanel.Size.Width - 441 - verticalBuffer; // screen size - left controls - buffer
            int fakeVarEtcHeight = nwHeight - 10;
            int minWidthExtraAllowedVertically = 0;

            // We need to restrict minimum Widths
            if (chartWidth < LNCHART.MinimumSize.Width) {
                chartWidth = LNCHART.MinimumSize.Width;
            }
            // This gets remaining height (minimum height we have to reserve that we could not use
            if (fakeVarEtcHeight < LNCHART.MinimumSize.Height) {
                minWidthExtraAllowedVertically = LNCHART.MinimumSize.Height - fakeVarEtcHeight;
                fakeVarEtcHeight = LNCHART.MinimumSize.Height;
            }

            // The jump where the pie chart will start in the left
            // impacted vertically by the chart height
            splitHeight = splitHeight + minWidthExtraAllowedVertically;
            // Both charts get the same size. LNCHART keeps its position, and only its size changes
            // here.
            LNCHART.Size = new Size(chartWidth, fakeVarEtcHeight);
            PIECHART.Location = new Point(441, splitHeight);
            PIECHART.Size = new Size(chartWidth, fakeVarEtcHeight);
            // The pie's labels sit 6 pixels below the split and its buttons level with it, with
            // the type pair 150 pixels right of the detail pair. At split 343 the detail label is
            // at (508, 349), the detail button at (593, 343), the type label at (658, 349) and the
            // type button at (723, 343).
            pieDetailLabel.Location = new Point(508, splitHeight + 6);
            detailedChartBtn.Location = new Point(593, splitHeight);

            int pieTypeBtnOffset = 150;
            pieTypeLabel.Location = new Point(pieTypeBtnOffset + 508, splitHeight + 6);
            chartTypeBtn.Location = new Point(pieTypeBtnOffset + 573, splitHeight);


            this.ResumeLayout();
            this.Parent.ResumeLayout();

            // Restored to the app image and transparent backgrounds, whatever they were before the
            // call.
            PIECHART.BackgroundImage = Globals.AppBackgroundImage;
            LNCHART.BackgroundImage = Globals.AppBackgroundImage;

            PIECHART.BackColor = Color.Transparent;
            LNCHART.BackColor = Color.Transparent;

            GRID.DisplayLayout.Appearance.BackColor = Color.Transparent;
            GRID.DisplayLayout.Appearance.BorderColor = Color.Transparent;
            GRID.DisplayLayout.Appearance.BorderColor2 = Color.Transparent;

            pieDetailLabel.BackColor = Color.Transparent;
            pieTypeLabel.BackColor = Color.Transparent;
            chartTypeBtn.Appearance.BackColor = Color.Transparent;
            detailedChartBtn.Appearance.BackColor = Color.Transparent;
        }
        #endregion

        private void contextMenuGrid_Popup(object sender, EventArgs e) {
            // The history item needs a real account row. Group rows and an empty selection disable
            // it.
            if (GRID.ActiveRow == null || GRID.ActiveRow.IsGroupByRow) {
                ctxEditTagMenuItem.Enabled = false;
            }
            else {
                ctxEditTagMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Reuses the double-click path, including its modal guard.
        /// </summary>
        private void ctxEditTagMenuItem_Click(object sender, EventArgs e) {
            GRID_DoubleClick(null, null);
        }

        /// <summary>
        /// Opens AccountHistoryForm modally for the active account. Group rows are ignored. A null
        /// ActiveRow or a missing AccountID value throws, the empty catch swallows it, and the
        /// modal flag is still cleared.
        /// </summary>
        private void GRID_DoubleClick(object sender, EventArgs e) {
            if (MainForm.IsInModalState) return;
            try {
                MainForm.IsInModalState = true;
                if (!GRID.ActiveRow.IsGroupByRow) {
                    // AccountID is held as a decimal and must be unboxed as decimal before
                    // narrowing to int; a direct int cast of the boxed value would throw.
                    int accountID = (int)((decimal)GRID.ActiveRow.Cells["AccountID"].Value);
                    AccountHistoryForm historyForm = new AccountHistoryForm(accountID);
                    historyForm.ShowDialog();
                }
            }
            catch { }
            finally {
                MainForm.IsInModalState = false;
            }
        }

        /// <summary>
        /// Refreshes the labels and both charts with data, then clears the dirty flag. A hidden or
        /// clean control does nothing.
        /// </summary>
        private void NetWorthAll_UC_VisibleChanged(object sender, EventArgs e) {
            if (this.Visible && isDirty) {
                setLabelValues();
                pieChartUpdate(true);
                lineChartUpdate(true);
                isDirty = false;
            }
        }

        /// <summary>
        /// Saving either chart goes through FileExport under the modal guard, and any failure is
        /// swallowed.
        /// </summary>
        private void savePieChartImageAction_Click(object sender, EventArgs e) {
            if (MainForm.IsInModalState) return;
            try {
                MainForm.IsInModalState = true;
                FileExport.SaveChartImage(PIECHART);
            }
            catch { }
            finally {
                MainForm.IsInModalState = false;
            }
        }

        private void saveLnChartImageAction_Click(object sender, EventArgs e) {
            if (MainForm.IsInModalState) return;
            try {
                MainForm.IsInModalState = true;
                FileExport.SaveChartImage(LNCHART);
            }
            catch { }
            finally {
                MainForm.IsInModalState = false;
            }
        }

        /// <summary>
        /// Clipboard copies do not take the modal flag.
        /// </summary>
        private void pieCHartToCLipboard_Click(object sender, EventArgs e) {
            FileExport.CopyChartToClipboard(PIECHART);
        }

        private void lnChartToCLipboard_Click(object sender, EventArgs e) {
            FileExport.CopyChartToClipboard(LNCHART);
        }

        /// <summary>
        /// The context-menu item and exportBtn run the same Excel export.
        /// </summary>
        private void exportToExcelAction_Click(object sender, EventArgs e) {
            if (MainForm.IsInModalState) return;
            try {
                MainForm.IsInModalState = true;
                FileExport.ExportToExcel(GRID, ultraGridExcelExporter);
            }
            catch { }
            finally {
                MainForm.IsInModalState = false;
            }
        }

        private void exportBtn_Click(object sender, EventArgs e) {
            if (MainForm.IsInModalState) return;
            try {
                MainForm.IsInModalState = true;
                FileExport.ExportToExcel(GRID, ultraGridExcelExporter);
            }
            catch { }
            finally {
                MainForm.IsInModalState = false;
            }
        }

        /// <summary>
        /// Both amount columns get a dollar format with thousands separators and two decimals in
        /// the workbook. Other columns keep the exporter's default.
        /// </summary>
        private void ultraGridExcelExporter_InitializeColumn(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.InitializeColumnEventArgs e) {
            if (e.Column.Key.Equals("Value")) {
                e.ExcelFormatStr = "$#,##0.00";
            }
            if (e.Column.Key.Equals("PreviousValue")) {
                e.ExcelFormatStr = "$#,##0.00";
            }
        }

        /// <summary>
        /// Opens the settings dialog for the history chart with the current extremes and any saved
        /// Chart_All settings. While it is open, RangeChanged redraws at once and
        /// ChartSettingsChanged saves the settings. On OK, ApplySettings(false) is called.
        /// </summary>
        private void chartConfigBtn_Click(object sender, EventArgs e) {
            if (MainForm.IsInModalState) return;
            try {
                MainForm.IsInModalState = true;
                ChartSettingsForm settingsForm = new ChartSettingsForm();
                settingsForm.LineChart = LNCHART;
                // One title, because the history chart plots one net-worth series.
                settingsForm.Titles = new String[] { "Net Worth" };
                settingsForm.ChartSettingsChanged += new ChartSettingsChangedEventHandler(ChartCtl_ChartSettingsChanged);
                settingsForm.RangeChanged += new RangeChangedEventHandler(ChartCtl_RangeChanged);
                settingsForm.MaxChartValue = maxChartValue;
                settingsForm.MinChartValue = minChartValue;
                var settings = ChartSettings.LoadInstance("Chart_All");
                if (settings != null) {
                    settingsForm.Settings = settings;
                    settingsForm.ChartRange = settings.Range;
                }
                // Set after Settings and ChartRange are assigned, so those assignments are made
                // before the form is marked ready.
                settingsForm.ReadyForChanges = true;
                // Point (730, 10) in MainForm client coordinates, converted to screen coordinates
                // for the dialog.
                settingsForm.Location = MainForm.Instance.PointToScreen(new Point(730, 10));
                DialogResult res = settingsForm.ShowDialog();
                if (res == DialogResult.OK) {
                    settingsForm.ApplySettings(false);
                }
            }
            catch { }
            finally {
                MainForm.IsInModalState = false;
            }
        }

        /// <summary>
        /// Redraws with null settings, so a custom Y range stays, and auto-ranging happens only
        /// when the axis is automatic.
        /// </summary>
        private void ChartCtl_RangeChanged(object sender, ChartRangeEnum range) {
            this.chartRange = range;
            lineChartUpdate(chartRange, null);
        }

        /// <summary>
        /// Saves under the Chart_All key. For column charts it then re-derives each series
        /// gradient: the stop colour is the fill lightened by 80 per channel, capped at 255,
        /// keeping alpha. Example: RoyalBlue (65, 105, 225) gets the stop (145, 185, 255).
        /// </summary>
        private void ChartCtl_ChartSettingsChanged(object sender, ChartSettings newSettings) {
            newSettings.SerializeThis("Chart_All");
            if (LNCHART.ChartType == ChartType.ColumnChart) {
                foreach (PaintElement pe in LNCHART.ColorModel.Skin.PEs) {
                    pe.ElementType = PaintElementType.Gradient;
                    pe.FillGradientStyle = GradientStyle.BackwardDiagonal;
                    int r = pe.Fill.R;
                    int bump = 80;
                    r += bump;
                    if (r >= 255)
                        r = 255;
                    int g = pe.Fill.G;
                    g += bump;
                    if (g >= 255)
                        g = 255;
                    int b = pe.Fill.B;
                    b += bump;
                    if (b >= 255)
                        b = 255;
                    pe.FillStopColor = Color.FromArgb(pe.Fill.A, r, g, b);
                }
            }
        }

        /// <summary>
        /// Flips the stored dollar-display flag and saves it. bool.ToString writes "True" or
        /// "False", and the case-insensitive check reads either back.
        /// </summary>
        private void changeSwitchCtl_Click(object sender, EventArgs e) {
            var asDollars = true;

            var setting = Properties.Settings.Default.Chart_All_ChangesAsDollars;
            if (String.IsNullOrEmpty(setting) == false) {
                if (setting.ToLower().Equals("false"))
                    asDollars = false;
            }

            asDollars = !asDollars;
            Properties.Settings.Default.Chart_All_ChangesAsDollars = asDollars.ToString();
            Properties.Settings.Default.Save();
            displayTotals(asDollars);
        }

        /// <summary>
        /// This updates the net worth label.
        /// </summary>
        /// <param name="displayAsDollars">Whether changes are shown as dollar values.</param>
        private void displayTotals(bool displayAsDollars) {
            // Assets minus the absolute liability, shown as whole currency. This is the same
            // figure setLabelValues writes.
            double currentNW = CurrentState.CurrentAssets - Math.Abs(CurrentState.CurrentLiability);
            double prevAssets = CurrentState.PreviousAssets;
            double prevLiab = Math.Abs(CurrentState.PreviousLiability);

            netWorthLbl.Text = currentNW.ToString("C0");
        }

        private void dollarValueCtl_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Reconfigures LNCHART as a spline with custom label and tooltip renderers, then applies
        /// saved settings and redraws. The MY_VALUE and MyTooltip keys are the names used in the
        /// &lt;MY_VALUE&gt; and &lt;MyTooltip&gt; formats below.
        /// </summary>
        void onChangeToLineChart() {
            LineChartSettings.SetupSplineChart(LNCHART, ChartType.SplineChart);
            Hashtable lh = new Hashtable();                         // Label
            lh.Add("MY_VALUE", new MyLabelRendererB());
            lh.Add("MyTooltip", new CustomToolTips());
            // X labels are turned on here after the setup call.
            LNCHART.Axis.X.Labels.Visible = true;
            LNCHART.LabelHash = lh;

            LNCHART.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.Custom;
            LNCHART.Axis.Y.Labels.ItemFormatString = "<MY_VALUE>"; // This item format is used by the label renderer 

            LNCHART.Tooltips.Format = TooltipStyle.Custom;
            LNCHART.Tooltips.FormatString = "<MyTooltip>";
            LNCHART.Tooltips.Overflow = TooltipOverflow.ChartArea;


            var settings = ChartSettings.LoadInstance("Chart_All");
            if (settings != null) {
                // ApplySettings receives the extremes as they were before this redraw updates
                // them. On the first build they still hold 10000 and 99999999.
                ChartCommandsCtl.ApplySettings(LNCHART, settings, false, maxChartValue, minChartValue);
                lineChartUpdate(settings.Range, settings);
            }
            else {
                // With no saved settings, the bool overload tries loading them again and otherwise
                // keeps chartRange.
                lineChartUpdate(true);
            }
        }

        /// <summary>
        /// Same setup as the line chart, but as columns with a tick every 6 data points, nulls
        /// drawn as zero and a column spacing of 1. Each series then gets a forward-diagonal
        /// gradient whose stop is the fill lightened by 80 per channel, capped at 255. Example: Red
        /// (255, 0, 0) gets the stop (255, 80, 80).
        /// </summary>
        void onChangeToColumnChart() {
            LineChartSettings.SetupSplineChart(LNCHART, ChartType.ColumnChart);
            LNCHART.Axis.X.TickmarkStyle = AxisTickStyle.DataInterval;
            LNCHART.Axis.X.TickmarkInterval = 6;

            LNCHART.ColumnChart.NullHandling = NullHandling.Zero;
            // set the column spacing between this subject group
            LNCHART.ColumnChart.ColumnSpacing = 1;
            Hashtable lh = new Hashtable();                         // Label
            lh.Add("MY_VALUE", new MyLabelRendererB());
            lh.Add("MyTooltip", new CustomToolTips());
            LNCHART.LabelHash = lh;

            LNCHART.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.Custom;
            LNCHART.Axis.Y.Labels.ItemFormatString = "<MY_VALUE>"; // This item format is used by the label renderer 

            LNCHART.Tooltips.Format = TooltipStyle.Custom;
            LNCHART.Tooltips.FormatString = "<MyTooltip>";
            LNCHART.Tooltips.Overflow = TooltipOverflow.ChartArea;

            var settings = ChartSettings.LoadInstance("Chart_All");
            if (settings != null) {
                ChartCommandsCtl.ApplySettings(LNCHART, settings, false, maxChartValue, minChartValue);
                lineChartUpdate(settings.Range, settings);
            }
            else {
                lineChartUpdate(true);
            }

            // Runs after the data is bound, and applies to both skin elements whether or not a
            // series uses them.
            foreach (PaintElement pe in LNCHART.ColorModel.Skin.PEs) {
                pe.FillGradientStyle = GradientStyle.ForwardDiagonal;
                int r = pe.Fill.R;
                int bump = 80;
                r += bump;
                if (r >= 255)
                    r = 255;
                int g = pe.Fill.G;
                g += bump;
                if (g >= 255)
                    g = 255;
                int b = pe.Fill.B;
                b += bump;
                if (b >= 255)
                    b = 255;
                pe.FillStopColor = Color.FromArgb(pe.Fill.A, r, g, b);
            }
        }

        /// <summary>
        /// Flips the saved bar style, swaps the icon and tooltip, rebuilds LNCHART in the new style
        /// and saves the settings. It is not guarded by the modal flag.
        /// </summary>
        private void barSwitchBtn_Click(object sender, EventArgs e) {
            Properties.Settings.Default.NWHistAllBarStyle = !Properties.Settings.Default.NWHistAllBarStyle;

            if (!Properties.Settings.Default.NWHistAllBarStyle)
            {
                // Curved View
                barSwitchBtn.Appearance.ImageBackground = Properties.Resources.ChartStyleN;
                barSwitchBtn.PressedAppearance.ImageBackground = Properties.Resources.ChartStyleH;
                barSwitchBtn.HotTrackAppearance.ImageBackground = Properties.Resources.ChartStyleN;

                this.ultraToolTipManager.SetUltraToolTip(barSwitchBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display as bar graph", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));

                onChangeToLineChart();
            }
            else {
                // Bar View
                barSwitchBtn.Appearance.ImageBackground = Properties.Resources.BarStyleN;
                barSwitchBtn.PressedAppearance.ImageBackground = Properties.Resources.BarStyleH;
                barSwitchBtn.HotTrackAppearance.ImageBackground = Properties.Resources.BarStyleN;

                this.ultraToolTipManager.SetUltraToolTip(barSwitchBtn, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Display as line graph", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default));

                onChangeToColumnChart();
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Every client-size change re-runs the full layout.
        /// </summary>
        private void NetWorthAll_UC_ClientSizeChanged(object sender, EventArgs e) {
            Program.WR("NW_ALL:NetWorthAll_UC_ClientSizeChanged");
            rearangeControls();
        }

        private void ultraGridDocumentExporter1_BeginExport(object sender, Infragistics.Win.UltraWinGrid.DocumentExport.BeginExportEventArgs e) {

        }

        /// <summary>
        /// Exports the grid to tempgrid.pdf in the temp folder and returns that path; each export
        /// overwrites the last one. Page sizes are in points: 612 by 792 is 8.5 by 11 inches at 72
        /// points per inch, and the other size works out to 210 by 297 millimetres.
        /// </summary>
        public string ExportMainToPDF(Boolean usetLetterSize) {
            string strTempFile = Path.GetTempPath() + "tempgrid.pdf";

            if (usetLetterSize)
                ultraGridDocumentExporter1.TargetPaperSize = new Infragistics.Documents.Report.PageSize(612.0F, 792.0F);
            else
                ultraGridDocumentExporter1.TargetPaperSize = new Infragistics.Documents.Report.PageSize(595.2744F, 841.8888F);

            // Exports GRID as currently shown, so grouping and hidden columns follow the grid
            // layout.
            ultraGridDocumentExporter1.Export(GRID, strTempFile, Infragistics.Win.UltraWinGrid.DocumentExport.GridExportFileFormat.PDF);


            return strTempFile;
        }


        #endregion

    }
}
