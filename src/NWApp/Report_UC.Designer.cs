namespace NWApp
{
    partial class Report_UC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Pie chart/Donut chart", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Export grid to Excel", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ReportAccounts", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID2");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID3");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagImg1", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagImg2", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagImg3", 2);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("NWHISTORY", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TS", -1, null, 1, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LogID");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Note");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Assets");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Liabilities");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NW");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NWDelta");
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NWDeltaPercent");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AssetsDelta");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AssetsDeltaPercent");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LiabilityDelta");
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LiabilityDeltaPercent");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Year", 0, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, true);
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement13 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement15 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement3 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement19 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement21 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement17 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement6 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.PieChartAppearance pieChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.PieChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement5 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.View3DAppearance view3DAppearance1 = new Infragistics.UltraChart.Resources.Appearance.View3DAppearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Pie chart/Donut chart", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo4 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Chart settings", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement7 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.FontScalingAxisLabelLayoutBehavior fontScalingAxisLabelLayoutBehavior1 = new Infragistics.UltraChart.Resources.Appearance.FontScalingAxisLabelLayoutBehavior();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement8 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement9 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect2 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.SplineChartAppearance splineChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.SplineChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.LineAppearance lineAppearance1 = new Infragistics.UltraChart.Resources.Appearance.LineAppearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement4 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement16 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.View3DAppearance view3DAppearance2 = new Infragistics.UltraChart.Resources.Appearance.View3DAppearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pieTypeLabel = new System.Windows.Forms.Label();
            this.changeSwitchCtl = new Infragistics.Win.Misc.UltraButton();
            this.exportBtn = new Infragistics.Win.Misc.UltraButton();
            this.TAGGRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.reportAccountsDS1 = new NWApp.DataDef.ReportAccountsDS();
            this.title3Lbl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.stateBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nwHistoryDS = new NWApp.DataDef.NWHistoryDS();
            this.PIECHART = new Infragistics.Win.UltraWinChart.UltraChart();
            this.typeNameCtl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label3 = new System.Windows.Forms.Label();
            this.barSwitchBtn = new Infragistics.Win.Misc.UltraButton();
            this.nwChangesChartCtl = new System.Windows.Forms.RadioButton();
            this.chartConfigBtn = new Infragistics.Win.Misc.UltraButton();
            this.nwChartCtl = new System.Windows.Forms.RadioButton();
            this.LNCHART = new Infragistics.Win.UltraWinChart.UltraChart();
            this.backgroundPanel = new Infragistics.Win.Misc.UltraPanel();
            this.historyTabCtl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.contextMenuReportGrid = new System.Windows.Forms.ContextMenu();
            this.editCtxMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.gridExportCtx = new System.Windows.Forms.MenuItem();
            this.contextMenuTagGrid = new System.Windows.Forms.ContextMenu();
            this.ctxEditTagMenuItem = new System.Windows.Forms.MenuItem();
            this.contextMenuChart = new System.Windows.Forms.ContextMenu();
            this.saveChartImageAction = new System.Windows.Forms.MenuItem();
            this.chartToCLipboard = new System.Windows.Forms.MenuItem();
            this.ultraGridExcelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TAGGRID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportAccountsDS1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nwHistoryDS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LNCHART)).BeginInit();
            this.backgroundPanel.ClientArea.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyTabCtl)).BeginInit();
            this.historyTabCtl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.AutoScroll = true;
            this.ultraTabPageControl1.Controls.Add(this.pieTypeLabel);
            this.ultraTabPageControl1.Controls.Add(this.changeSwitchCtl);
            this.ultraTabPageControl1.Controls.Add(this.exportBtn);
            this.ultraTabPageControl1.Controls.Add(this.TAGGRID);
            this.ultraTabPageControl1.Controls.Add(this.title3Lbl);
            this.ultraTabPageControl1.Controls.Add(this.label2);
            this.ultraTabPageControl1.Controls.Add(this.GRID);
            this.ultraTabPageControl1.Controls.Add(this.PIECHART);
            this.ultraTabPageControl1.Controls.Add(this.typeNameCtl);
            this.ultraTabPageControl1.Controls.Add(this.label1);
            this.ultraTabPageControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 20);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(1095, 647);
            this.ultraTabPageControl1.Resize += new System.EventHandler(this.ultraTabPageControl1_Resize);
            // 
            // pieTypeLabel
            // 
            this.pieTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pieTypeLabel.AutoSize = true;
            this.pieTypeLabel.ForeColor = System.Drawing.Color.DimGray;
            this.pieTypeLabel.Location = new System.Drawing.Point(967, 33);
            this.pieTypeLabel.Name = "pieTypeLabel";
            this.pieTypeLabel.Size = new System.Drawing.Size(58, 13);
            this.pieTypeLabel.TabIndex = 146;
            this.pieTypeLabel.Text = "Chart type:";
            // 
            // changeSwitchCtl
            // 
            this.changeSwitchCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance29.BackColor = System.Drawing.Color.Transparent;
            appearance29.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance29.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance29.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance29.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.changeSwitchCtl.Appearance = appearance29;
            appearance30.BorderColor = System.Drawing.Color.Transparent;
            this.changeSwitchCtl.HotTrackAppearance = appearance30;
            this.changeSwitchCtl.Location = new System.Drawing.Point(1030, 27);
            this.changeSwitchCtl.Name = "changeSwitchCtl";
            appearance31.BorderColor = System.Drawing.Color.Transparent;
            this.changeSwitchCtl.PressedAppearance = appearance31;
            this.changeSwitchCtl.ShowFocusRect = false;
            this.changeSwitchCtl.ShowOutline = false;
            this.changeSwitchCtl.Size = new System.Drawing.Size(50, 25);
            this.changeSwitchCtl.TabIndex = 139;
            ultraToolTipInfo2.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            ultraToolTipInfo2.ToolTipText = "Pie chart/Donut chart";
            ultraToolTipInfo2.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
            appearance5.BackColor = System.Drawing.Color.Ivory;
            appearance5.BorderColor = System.Drawing.Color.Khaki;
            ultraToolTipInfo2.ToolTipTitleAppearance = appearance5;
            this.ultraToolTipManager.SetUltraToolTip(this.changeSwitchCtl, ultraToolTipInfo2);
            this.changeSwitchCtl.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.changeSwitchCtl.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.changeSwitchCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.changeSwitchCtl.Click += new System.EventHandler(this.changeSwitchCtl_Click);
            // 
            // exportBtn
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            this.exportBtn.Appearance = appearance8;
            this.exportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            this.exportBtn.HotTrackAppearance = appearance1;
            this.exportBtn.Location = new System.Drawing.Point(489, 40);
            this.exportBtn.Name = "exportBtn";
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            this.exportBtn.PressedAppearance = appearance2;
            this.exportBtn.ShowFocusRect = false;
            this.exportBtn.ShowOutline = false;
            this.exportBtn.Size = new System.Drawing.Size(24, 24);
            this.exportBtn.TabIndex = 138;
            ultraToolTipInfo3.ToolTipText = "Export grid to Excel";
            this.ultraToolTipManager.SetUltraToolTip(this.exportBtn, ultraToolTipInfo3);
            this.exportBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.exportBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.exportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            // 
            // TAGGRID
            // 
            this.TAGGRID.DataMember = "ReportAccounts";
            this.TAGGRID.DataSource = this.bindingSource1;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.FontData.Name = "Arial";
            appearance3.FontData.SizeInPoints = 8.25F;
            this.TAGGRID.DisplayLayout.Appearance = appearance3;
            ultraGridColumn25.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn25.Header.VisiblePosition = 0;
            ultraGridColumn25.Hidden = true;
            ultraGridColumn26.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn26.Header.VisiblePosition = 1;
            ultraGridColumn26.Width = 373;
            ultraGridColumn27.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn27.Header.VisiblePosition = 2;
            ultraGridColumn27.Hidden = true;
            ultraGridColumn28.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn28.Header.VisiblePosition = 3;
            ultraGridColumn28.Hidden = true;
            ultraGridColumn29.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn29.Header.VisiblePosition = 4;
            ultraGridColumn29.Hidden = true;
            ultraGridColumn30.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn30.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn30.Header.Caption = "";
            ultraGridColumn30.Header.VisiblePosition = 5;
            ultraGridColumn30.Width = 40;
            ultraGridColumn31.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn31.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn31.Header.Caption = "";
            ultraGridColumn31.Header.VisiblePosition = 6;
            ultraGridColumn31.Width = 40;
            ultraGridColumn32.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn32.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn32.Header.Caption = "";
            ultraGridColumn32.Header.VisiblePosition = 7;
            ultraGridColumn32.Width = 35;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31,
            ultraGridColumn32});
            ultraGridBand1.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            this.TAGGRID.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.TAGGRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.FontData.Name = "Arial";
            appearance4.FontData.SizeInPoints = 8F;
            this.TAGGRID.DisplayLayout.GroupByBox.Appearance = appearance4;
            appearance6.BorderColor = System.Drawing.Color.Transparent;
            this.TAGGRID.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            this.TAGGRID.DisplayLayout.GroupByBox.BandLabelBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.ForeColor = System.Drawing.Color.Gray;
            this.TAGGRID.DisplayLayout.GroupByBox.PromptAppearance = appearance9;
            this.TAGGRID.DisplayLayout.MaxColScrollRegions = 1;
            this.TAGGRID.DisplayLayout.MaxRowScrollRegions = 1;
            this.TAGGRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.TAGGRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.TAGGRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance10.BackColor = System.Drawing.Color.Transparent;
            this.TAGGRID.DisplayLayout.Override.CardAreaAppearance = appearance10;
            this.TAGGRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance11.FontData.SizeInPoints = 8F;
            this.TAGGRID.DisplayLayout.Override.GroupByColumnAppearance = appearance11;
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            this.TAGGRID.DisplayLayout.Override.GroupByColumnHeaderAppearance = appearance12;
            appearance13.BorderColor = System.Drawing.Color.Transparent;
            appearance13.FontData.BoldAsString = "True";
            appearance13.FontData.SizeInPoints = 10F;
            this.TAGGRID.DisplayLayout.Override.GroupByRowAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(90)))));
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.FontData.BoldAsString = "False";
            appearance14.FontData.Name = "Verdana";
            appearance14.FontData.SizeInPoints = 9F;
            appearance14.ForeColor = System.Drawing.Color.White;
            appearance14.TextHAlignAsString = "Left";
            appearance14.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.TAGGRID.DisplayLayout.Override.HeaderAppearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.TAGGRID.DisplayLayout.Override.RowAlternateAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            appearance16.FontData.Name = "Verdana";
            appearance16.FontData.SizeInPoints = 10F;
            appearance16.ForeColor = System.Drawing.Color.DimGray;
            this.TAGGRID.DisplayLayout.Override.RowAppearance = appearance16;
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance17.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.TAGGRID.DisplayLayout.Override.RowSelectorAppearance = appearance17;
            this.TAGGRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(128)))), ((int)(((byte)(223)))));
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(148)))), ((int)(((byte)(243)))));
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.TAGGRID.DisplayLayout.Override.SelectedRowAppearance = appearance18;
            this.TAGGRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.TAGGRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.TAGGRID.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.TAGGRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.TAGGRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TAGGRID.Location = new System.Drawing.Point(557, 409);
            this.TAGGRID.Name = "TAGGRID";
            this.TAGGRID.Size = new System.Drawing.Size(513, 235);
            this.TAGGRID.TabIndex = 137;
            this.TAGGRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.TAGGRID_InitializeLayout);
            this.TAGGRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.TAGGRID_InitializeRow);
            this.TAGGRID.DoubleClick += new System.EventHandler(this.TAGGRID_DoubleClick);
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = this.reportAccountsDS1;
            this.bindingSource1.Position = 0;
            // 
            // reportAccountsDS1
            // 
            this.reportAccountsDS1.DataSetName = "ReportAccountsDS";
            this.reportAccountsDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // title3Lbl
            // 
            this.title3Lbl.AutoSize = true;
            this.title3Lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title3Lbl.ForeColor = System.Drawing.Color.DimGray;
            this.title3Lbl.Location = new System.Drawing.Point(554, 378);
            this.title3Lbl.Name = "title3Lbl";
            this.title3Lbl.Size = new System.Drawing.Size(261, 17);
            this.title3Lbl.TabIndex = 136;
            this.title3Lbl.Text = "Report tags and included accounts";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(554, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(322, 17);
            this.label2.TabIndex = 134;
            this.label2.Text = "Account distribution for the selected period";
            // 
            // GRID
            // 
            this.GRID.DataSource = this.stateBindingSource;
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.FontData.Name = "Arial";
            appearance21.FontData.SizeInPoints = 8.25F;
            this.GRID.DisplayLayout.Appearance = appearance21;
            ultraGridColumn1.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            appearance25.FontData.BoldAsString = "True";
            appearance25.TextHAlignAsString = "Right";
            appearance25.TextVAlignAsString = "Middle";
            ultraGridColumn1.CellAppearance = appearance25;
            ultraGridColumn1.Format = "MMM yyyy";
            appearance26.TextHAlignAsString = "Center";
            appearance26.TextVAlignAsString = "Middle";
            ultraGridColumn1.Header.Appearance = appearance26;
            ultraGridColumn1.Header.Caption = "Period";
            ultraGridColumn1.Header.VisiblePosition = 1;
            ultraGridColumn1.Width = 105;
            ultraGridColumn33.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn33.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance27.TextHAlignAsString = "Center";
            appearance27.TextVAlignAsString = "Middle";
            ultraGridColumn33.Header.Appearance = appearance27;
            ultraGridColumn33.Header.VisiblePosition = 12;
            ultraGridColumn33.Hidden = true;
            ultraGridColumn34.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn34.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance32.TextVAlignAsString = "Middle";
            ultraGridColumn34.CellAppearance = appearance32;
            appearance33.TextHAlignAsString = "Left";
            appearance33.TextVAlignAsString = "Middle";
            ultraGridColumn34.Header.Appearance = appearance33;
            ultraGridColumn34.Header.Caption = "Notes";
            ultraGridColumn34.Header.VisiblePosition = 11;
            ultraGridColumn34.Hidden = true;
            ultraGridColumn34.Width = 564;
            ultraGridColumn35.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn35.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance34.FontData.BoldAsString = "True";
            appearance34.ForeColor = System.Drawing.Color.DarkGreen;
            appearance34.TextHAlignAsString = "Right";
            appearance34.TextVAlignAsString = "Middle";
            ultraGridColumn35.CellAppearance = appearance34;
            ultraGridColumn35.Format = "C0";
            appearance35.TextHAlignAsString = "Center";
            appearance35.TextVAlignAsString = "Middle";
            ultraGridColumn35.Header.Appearance = appearance35;
            ultraGridColumn35.Header.VisiblePosition = 5;
            ultraGridColumn35.Hidden = true;
            ultraGridColumn35.Width = 109;
            ultraGridColumn37.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn37.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance36.FontData.BoldAsString = "True";
            appearance36.ForeColor = System.Drawing.Color.Maroon;
            appearance36.TextHAlignAsString = "Right";
            appearance36.TextVAlignAsString = "Middle";
            ultraGridColumn37.CellAppearance = appearance36;
            ultraGridColumn37.Format = "C0";
            appearance37.TextHAlignAsString = "Center";
            appearance37.TextVAlignAsString = "Middle";
            ultraGridColumn37.Header.Appearance = appearance37;
            ultraGridColumn37.Header.VisiblePosition = 8;
            ultraGridColumn37.Hidden = true;
            ultraGridColumn37.Width = 102;
            ultraGridColumn4.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance38.FontData.BoldAsString = "True";
            appearance38.FontData.SizeInPoints = 10F;
            appearance38.TextHAlignAsString = "Right";
            appearance38.TextVAlignAsString = "Middle";
            ultraGridColumn4.CellAppearance = appearance38;
            ultraGridColumn4.Format = "C0";
            appearance39.TextHAlignAsString = "Center";
            appearance39.TextVAlignAsString = "Middle";
            ultraGridColumn4.Header.Appearance = appearance39;
            ultraGridColumn4.Header.Caption = "Amount";
            ultraGridColumn4.Header.VisiblePosition = 2;
            ultraGridColumn4.Width = 154;
            ultraGridColumn14.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn14.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance40.FontData.SizeInPoints = 8F;
            appearance40.TextHAlignAsString = "Right";
            appearance40.TextVAlignAsString = "Middle";
            ultraGridColumn14.CellAppearance = appearance40;
            ultraGridColumn14.Format = "C0";
            appearance41.FontData.SizeInPoints = 8F;
            appearance41.TextHAlignAsString = "Center";
            appearance41.TextVAlignAsString = "Middle";
            ultraGridColumn14.Header.Appearance = appearance41;
            ultraGridColumn14.Header.Caption = "Change";
            ultraGridColumn14.Header.VisiblePosition = 3;
            ultraGridColumn14.Width = 113;
            ultraGridColumn7.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance42.FontData.SizeInPoints = 8F;
            appearance42.TextHAlignAsString = "Right";
            appearance42.TextVAlignAsString = "Middle";
            ultraGridColumn7.CellAppearance = appearance42;
            ultraGridColumn7.Format = "#.0%";
            appearance43.FontData.SizeInPoints = 8F;
            appearance43.TextHAlignAsString = "Center";
            appearance43.TextVAlignAsString = "Middle";
            ultraGridColumn7.Header.Appearance = appearance43;
            ultraGridColumn7.Header.Caption = "Change [%]";
            ultraGridColumn7.Header.VisiblePosition = 4;
            ultraGridColumn7.Width = 117;
            ultraGridColumn8.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance44.FontData.SizeInPoints = 8F;
            appearance44.TextHAlignAsString = "Right";
            appearance44.TextVAlignAsString = "Middle";
            ultraGridColumn8.CellAppearance = appearance44;
            ultraGridColumn8.Format = "C0";
            appearance45.FontData.SizeInPoints = 8F;
            appearance45.TextHAlignAsString = "Center";
            appearance45.TextVAlignAsString = "Middle";
            ultraGridColumn8.Header.Appearance = appearance45;
            ultraGridColumn8.Header.Caption = "Change";
            ultraGridColumn8.Header.VisiblePosition = 6;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Width = 113;
            ultraGridColumn17.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn17.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance46.FontData.SizeInPoints = 8F;
            appearance46.TextHAlignAsString = "Right";
            appearance46.TextVAlignAsString = "Middle";
            ultraGridColumn17.CellAppearance = appearance46;
            ultraGridColumn17.Format = "#.0%";
            appearance47.FontData.SizeInPoints = 8F;
            appearance47.TextHAlignAsString = "Center";
            appearance47.TextVAlignAsString = "Middle";
            ultraGridColumn17.Header.Appearance = appearance47;
            ultraGridColumn17.Header.Caption = "Change [%]";
            ultraGridColumn17.Header.VisiblePosition = 7;
            ultraGridColumn17.Hidden = true;
            ultraGridColumn18.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn18.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance48.FontData.SizeInPoints = 8F;
            appearance48.TextHAlignAsString = "Right";
            appearance48.TextVAlignAsString = "Middle";
            ultraGridColumn18.CellAppearance = appearance48;
            ultraGridColumn18.Format = "C0";
            appearance49.FontData.SizeInPoints = 8F;
            appearance49.TextHAlignAsString = "Center";
            appearance49.TextVAlignAsString = "Middle";
            ultraGridColumn18.Header.Appearance = appearance49;
            ultraGridColumn18.Header.Caption = "Change";
            ultraGridColumn18.Header.VisiblePosition = 9;
            ultraGridColumn18.Hidden = true;
            ultraGridColumn11.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance50.FontData.SizeInPoints = 8F;
            appearance50.TextHAlignAsString = "Right";
            appearance50.TextVAlignAsString = "Middle";
            ultraGridColumn11.CellAppearance = appearance50;
            ultraGridColumn11.Format = "#.0%";
            appearance51.FontData.SizeInPoints = 8F;
            appearance51.TextHAlignAsString = "Center";
            appearance51.TextVAlignAsString = "Middle";
            ultraGridColumn11.Header.Appearance = appearance51;
            ultraGridColumn11.Header.Caption = "Change [%]";
            ultraGridColumn11.Header.VisiblePosition = 10;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn36.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn36.DataType = typeof(short);
            appearance52.TextHAlignAsString = "Center";
            appearance52.TextVAlignAsString = "Middle";
            ultraGridColumn36.Header.Appearance = appearance52;
            ultraGridColumn36.Header.VisiblePosition = 0;
            ultraGridColumn36.Width = 48;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn33,
            ultraGridColumn34,
            ultraGridColumn35,
            ultraGridColumn37,
            ultraGridColumn4,
            ultraGridColumn14,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn11,
            ultraGridColumn36});
            ultraGridBand2.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance53.BackColor = System.Drawing.Color.Transparent;
            appearance53.BorderColor = System.Drawing.Color.Transparent;
            appearance53.FontData.Name = "Arial";
            appearance53.FontData.SizeInPoints = 8F;
            this.GRID.DisplayLayout.GroupByBox.Appearance = appearance53;
            appearance55.BorderColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.GroupByBox.BandLabelAppearance = appearance55;
            this.GRID.DisplayLayout.GroupByBox.BandLabelBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance20.BackColor = System.Drawing.Color.Transparent;
            appearance20.ForeColor = System.Drawing.Color.Gray;
            this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance20;
            this.GRID.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
            this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance7;
            this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance19.FontData.SizeInPoints = 8F;
            this.GRID.DisplayLayout.Override.GroupByColumnAppearance = appearance19;
            appearance22.BorderColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.GroupByColumnHeaderAppearance = appearance22;
            appearance23.BorderColor = System.Drawing.Color.Transparent;
            appearance23.FontData.BoldAsString = "True";
            appearance23.FontData.SizeInPoints = 10F;
            this.GRID.DisplayLayout.Override.GroupByRowAppearance = appearance23;
            appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(90)))));
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance24.FontData.BoldAsString = "False";
            appearance24.FontData.Name = "Verdana";
            appearance24.FontData.SizeInPoints = 9F;
            appearance24.ForeColor = System.Drawing.Color.White;
            appearance24.TextHAlignAsString = "Left";
            appearance24.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID.DisplayLayout.Override.HeaderAppearance = appearance24;
            appearance56.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance56;
            appearance57.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            appearance57.FontData.Name = "Verdana";
            appearance57.FontData.SizeInPoints = 10F;
            appearance57.ForeColor = System.Drawing.Color.DimGray;
            this.GRID.DisplayLayout.Override.RowAppearance = appearance57;
            appearance54.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance54.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance54;
            this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance58.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(128)))), ((int)(((byte)(223)))));
            appearance58.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(148)))), ((int)(((byte)(243)))));
            appearance58.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance58;
            this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.GRID.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID.Location = new System.Drawing.Point(5, 33);
            this.GRID.Name = "GRID";
            this.GRID.Size = new System.Drawing.Size(525, 611);
            this.GRID.TabIndex = 130;
            this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
            this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
            this.GRID.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.GRID_InitializeGroupByRow);
            this.GRID.AfterRowActivate += new System.EventHandler(this.GRID_AfterRowActivate);
            this.GRID.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.GRID_BeforeRowActivate);
            this.GRID.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.GRID_BeforeSelectChange);
            this.GRID.DoubleClick += new System.EventHandler(this.GRID_DoubleClick);
            // 
            // stateBindingSource
            // 
            this.stateBindingSource.DataMember = "NWHISTORY";
            this.stateBindingSource.DataSource = this.nwHistoryDS;
            // 
            // nwHistoryDS
            // 
            this.nwHistoryDS.DataSetName = "NWHistoryDS";
            this.nwHistoryDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // PIECHART
            // 
            this.PIECHART.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.PieChart3D;
            this.PIECHART.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PIECHART.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement13.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement13.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.PIECHART.Axis.PE = paintElement13;
            this.PIECHART.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.PIECHART.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.PIECHART.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X.Labels.Visible = false;
            this.PIECHART.Axis.X.LineThickness = 1;
            this.PIECHART.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.X.MajorGridLines.Visible = true;
            this.PIECHART.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.X.MinorGridLines.Visible = false;
            this.PIECHART.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART.Axis.X.Visible = false;
            this.PIECHART.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART.Axis.X2.Labels.ItemFormatString = "";
            this.PIECHART.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.PIECHART.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X2.Labels.Visible = false;
            this.PIECHART.Axis.X2.LineThickness = 1;
            this.PIECHART.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.X2.MajorGridLines.Visible = true;
            this.PIECHART.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.X2.MinorGridLines.Visible = false;
            this.PIECHART.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART.Axis.X2.Visible = false;
            this.PIECHART.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.PIECHART.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.PIECHART.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y.Labels.Visible = false;
            this.PIECHART.Axis.Y.LineThickness = 1;
            this.PIECHART.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Y.MajorGridLines.Visible = true;
            this.PIECHART.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Y.MinorGridLines.Visible = false;
            this.PIECHART.Axis.Y.TickmarkInterval = 10;
            this.PIECHART.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART.Axis.Y.Visible = false;
            this.PIECHART.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.Y2.Labels.ItemFormatString = "";
            this.PIECHART.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y2.Labels.Visible = false;
            this.PIECHART.Axis.Y2.LineThickness = 1;
            this.PIECHART.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Y2.MajorGridLines.Visible = true;
            this.PIECHART.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Y2.MinorGridLines.Visible = false;
            this.PIECHART.Axis.Y2.TickmarkInterval = 10;
            this.PIECHART.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART.Axis.Y2.Visible = false;
            this.PIECHART.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART.Axis.Z.Labels.ItemFormatString = "";
            this.PIECHART.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z.Labels.Visible = false;
            this.PIECHART.Axis.Z.LineThickness = 1;
            this.PIECHART.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Z.MajorGridLines.Visible = true;
            this.PIECHART.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Z.MinorGridLines.Visible = false;
            this.PIECHART.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART.Axis.Z.Visible = false;
            this.PIECHART.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.Z2.Labels.ItemFormatString = "";
            this.PIECHART.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z2.Labels.Visible = false;
            this.PIECHART.Axis.Z2.LineThickness = 1;
            this.PIECHART.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Z2.MajorGridLines.Visible = true;
            this.PIECHART.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Z2.MinorGridLines.Visible = false;
            this.PIECHART.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART.Axis.Z2.Visible = false;
            this.PIECHART.BackColor = System.Drawing.Color.Transparent;
            this.PIECHART.BackgroundImage = global::NWApp.Properties.Resources.paperBg1001;
            this.PIECHART.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PIECHART.BackgroundImageStyle = Infragistics.UltraChart.Shared.Styles.ImageFitStyle.Tiled;
            this.PIECHART.Border.Color = System.Drawing.Color.Transparent;
            this.PIECHART.Border.Thickness = 0;
            this.PIECHART.ColorModel.AlphaLevel = ((byte)(255));
            this.PIECHART.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;
            paintElement15.Fill = System.Drawing.Color.Green;
            paintElement15.FillOpacity = 230;
            paintElement15.Stroke = System.Drawing.Color.DimGray;
            paintElement1.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(0)))), ((int)(((byte)(5)))));
            paintElement1.FillOpacity = 230;
            paintElement1.Stroke = System.Drawing.Color.DimGray;
            paintElement3.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(162)))), ((int)(((byte)(36)))));
            paintElement19.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(204)))), ((int)(((byte)(3)))));
            paintElement21.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(122)))), ((int)(((byte)(10)))));
            paintElement17.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(55)))), ((int)(((byte)(162)))));
            paintElement6.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(41)))), ((int)(((byte)(107)))));
            this.PIECHART.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
            paintElement15,
            paintElement1,
            paintElement3,
            paintElement19,
            paintElement21,
            paintElement17,
            paintElement6});
            this.PIECHART.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PIECHART.Data.EmptyStyle.LineStyle.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dash;
            this.PIECHART.Effects.Effects.Add(gradientEffect1);
            this.PIECHART.EmptyChartText = "";
            this.PIECHART.Legend.BackgroundColor = System.Drawing.Color.Transparent;
            this.PIECHART.Legend.BorderColor = System.Drawing.Color.Transparent;
            this.PIECHART.Legend.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART.Legend.FormatString = " <ITEM_LABEL>";
            this.PIECHART.Legend.Margins.Left = 0;
            this.PIECHART.Legend.Margins.Top = 210;
            this.PIECHART.Location = new System.Drawing.Point(548, 36);
            this.PIECHART.Name = "PIECHART";
            pieChartAppearance1.Labels.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            pieChartAppearance1.Labels.FontColor = System.Drawing.Color.DimGray;
            pieChartAppearance1.Labels.FormatString = "<DATA_VALUE:C2>";
            this.PIECHART.PieChart3D = pieChartAppearance1;
            this.PIECHART.Size = new System.Drawing.Size(532, 339);
            this.PIECHART.TabIndex = 133;
            this.PIECHART.TitleBottom.Visible = false;
            this.PIECHART.TitleTop.Visible = false;
            this.PIECHART.Tooltips.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.PIECHART.Tooltips.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C2>";
            this.PIECHART.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.PIECHART.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            paintElement5.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            paintElement5.Stroke = System.Drawing.Color.Khaki;
            this.PIECHART.Tooltips.PE = paintElement5;
            view3DAppearance1.Scale = 100F;
            view3DAppearance1.XRotation = 35F;
            view3DAppearance1.YRotation = 58F;
            this.PIECHART.Transform3D = view3DAppearance1;
            this.PIECHART.SizeChanged += new System.EventHandler(this.PIECHART_SizeChanged);
            // 
            // typeNameCtl
            // 
            this.typeNameCtl.AutoSize = true;
            this.typeNameCtl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.typeNameCtl.ForeColor = System.Drawing.Color.DimGray;
            this.typeNameCtl.Location = new System.Drawing.Point(87, 10);
            this.typeNameCtl.Name = "typeNameCtl";
            this.typeNameCtl.Size = new System.Drawing.Size(81, 15);
            this.typeNameCtl.TabIndex = 132;
            this.typeNameCtl.Text = "Real Estate";
            this.typeNameCtl.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 131;
            this.label1.Text = "Selected report:";
            this.label1.Visible = false;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.label3);
            this.ultraTabPageControl2.Controls.Add(this.barSwitchBtn);
            this.ultraTabPageControl2.Controls.Add(this.nwChangesChartCtl);
            this.ultraTabPageControl2.Controls.Add(this.chartConfigBtn);
            this.ultraTabPageControl2.Controls.Add(this.nwChartCtl);
            this.ultraTabPageControl2.Controls.Add(this.LNCHART);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(1095, 647);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(197, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 141;
            this.label3.Text = "Chart type:";
            // 
            // barSwitchBtn
            // 
            appearance59.BackColor = System.Drawing.Color.Transparent;
            appearance59.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance59.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance59.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance59.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.barSwitchBtn.Appearance = appearance59;
            appearance60.BorderColor = System.Drawing.Color.Transparent;
            this.barSwitchBtn.HotTrackAppearance = appearance60;
            this.barSwitchBtn.Location = new System.Drawing.Point(259, 7);
            this.barSwitchBtn.Name = "barSwitchBtn";
            appearance61.BorderColor = System.Drawing.Color.Transparent;
            this.barSwitchBtn.PressedAppearance = appearance61;
            this.barSwitchBtn.ShowFocusRect = false;
            this.barSwitchBtn.ShowOutline = false;
            this.barSwitchBtn.Size = new System.Drawing.Size(50, 25);
            this.barSwitchBtn.TabIndex = 140;
            ultraToolTipInfo1.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            ultraToolTipInfo1.ToolTipText = "Pie chart/Donut chart";
            ultraToolTipInfo1.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
            appearance62.BackColor = System.Drawing.Color.Ivory;
            appearance62.BorderColor = System.Drawing.Color.Khaki;
            ultraToolTipInfo1.ToolTipTitleAppearance = appearance62;
            this.ultraToolTipManager.SetUltraToolTip(this.barSwitchBtn, ultraToolTipInfo1);
            this.barSwitchBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.barSwitchBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.barSwitchBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.barSwitchBtn.Click += new System.EventHandler(this.barSwitchBtn_Click);
            // 
            // nwChangesChartCtl
            // 
            this.nwChangesChartCtl.AutoSize = true;
            this.nwChangesChartCtl.ForeColor = System.Drawing.Color.DimGray;
            this.nwChangesChartCtl.Location = new System.Drawing.Point(106, 10);
            this.nwChangesChartCtl.Name = "nwChangesChartCtl";
            this.nwChangesChartCtl.Size = new System.Drawing.Size(70, 17);
            this.nwChangesChartCtl.TabIndex = 25;
            this.nwChangesChartCtl.Text = "Changes ";
            this.nwChangesChartCtl.UseVisualStyleBackColor = true;
            this.nwChangesChartCtl.CheckedChanged += new System.EventHandler(this.nwChartCtl_CheckedChanged);
            // 
            // chartConfigBtn
            // 
            appearance63.BackColor = System.Drawing.Color.Transparent;
            appearance63.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance63.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance63.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.chartConfigBtn.Appearance = appearance63;
            this.chartConfigBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            appearance64.BorderColor = System.Drawing.Color.Gainsboro;
            this.chartConfigBtn.HotTrackAppearance = appearance64;
            this.chartConfigBtn.Location = new System.Drawing.Point(5, 11);
            this.chartConfigBtn.Name = "chartConfigBtn";
            this.chartConfigBtn.ShowFocusRect = false;
            this.chartConfigBtn.ShowOutline = false;
            this.chartConfigBtn.Size = new System.Drawing.Size(16, 16);
            this.chartConfigBtn.TabIndex = 135;
            ultraToolTipInfo4.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            ultraToolTipInfo4.ToolTipText = "Chart settings";
            ultraToolTipInfo4.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
            appearance74.BackColor = System.Drawing.Color.Ivory;
            appearance74.BorderColor = System.Drawing.Color.Khaki;
            ultraToolTipInfo4.ToolTipTitleAppearance = appearance74;
            this.ultraToolTipManager.SetUltraToolTip(this.chartConfigBtn, ultraToolTipInfo4);
            this.chartConfigBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.chartConfigBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.chartConfigBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.chartConfigBtn.Click += new System.EventHandler(this.chartConfigBtn_Click);
            // 
            // nwChartCtl
            // 
            this.nwChartCtl.AutoSize = true;
            this.nwChartCtl.Checked = true;
            this.nwChartCtl.ForeColor = System.Drawing.Color.DimGray;
            this.nwChartCtl.Location = new System.Drawing.Point(46, 10);
            this.nwChartCtl.Name = "nwChartCtl";
            this.nwChartCtl.Size = new System.Drawing.Size(57, 17);
            this.nwChartCtl.TabIndex = 24;
            this.nwChartCtl.TabStop = true;
            this.nwChartCtl.Text = "History";
            this.nwChartCtl.UseVisualStyleBackColor = true;
            this.nwChartCtl.CheckedChanged += new System.EventHandler(this.nwChartCtl_CheckedChanged);
            // 
            // LNCHART
            // 
            this.LNCHART.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.SplineChart;
            this.LNCHART.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LNCHART.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement7.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement7.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.LNCHART.Axis.PE = paintElement7;
            this.LNCHART.Axis.X.Extent = 30;
            this.LNCHART.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.LNCHART.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.LNCHART.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.LNCHART.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.X.Labels.Layout.Padding = 10;
            this.LNCHART.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.LNCHART.Axis.X.Labels.OrientationAngle = 35;
            this.LNCHART.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.LNCHART.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.LNCHART.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.LNCHART.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.LNCHART.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.X.LineThickness = 1;
            this.LNCHART.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.LNCHART.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.X.MajorGridLines.Visible = true;
            this.LNCHART.Axis.X.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
            this.LNCHART.Axis.X.Margin.Far.Value = 10D;
            this.LNCHART.Axis.X.Margin.Near.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
            this.LNCHART.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.LNCHART.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.X.MinorGridLines.Visible = false;
            this.LNCHART.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
            this.LNCHART.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.LNCHART.Axis.X.Visible = true;
            this.LNCHART.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.LNCHART.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.LNCHART.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.LNCHART.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.LNCHART.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.LNCHART.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.LNCHART.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.LNCHART.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.LNCHART.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.X2.Labels.Visible = false;
            this.LNCHART.Axis.X2.LineThickness = 1;
            this.LNCHART.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.LNCHART.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.X2.MajorGridLines.Visible = true;
            this.LNCHART.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.LNCHART.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.X2.MinorGridLines.Visible = false;
            this.LNCHART.Axis.X2.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
            this.LNCHART.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.LNCHART.Axis.X2.Visible = false;
            this.LNCHART.Axis.Y.Extent = 30;
            this.LNCHART.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.LNCHART.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.LNCHART.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.LNCHART.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.Y.Labels.Layout.BehaviorCollection.AddRange(new Infragistics.UltraChart.Resources.Appearance.AxisLabelLayoutBehavior[] {
            fontScalingAxisLabelLayoutBehavior1});
            this.LNCHART.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.LNCHART.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.LNCHART.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.LNCHART.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.LNCHART.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.LNCHART.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.Y.LineThickness = 1;
            this.LNCHART.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.LNCHART.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.Y.MajorGridLines.Visible = true;
            this.LNCHART.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.LNCHART.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.Y.MinorGridLines.Visible = false;
            this.LNCHART.Axis.Y.TickmarkInterval = 10D;
            this.LNCHART.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.LNCHART.Axis.Y.Visible = true;
            this.LNCHART.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.LNCHART.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.LNCHART.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.LNCHART.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.LNCHART.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.LNCHART.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.LNCHART.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.LNCHART.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.LNCHART.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.Y2.Labels.Visible = false;
            this.LNCHART.Axis.Y2.LineThickness = 1;
            this.LNCHART.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.LNCHART.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.Y2.MajorGridLines.Visible = true;
            this.LNCHART.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.LNCHART.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.Y2.MinorGridLines.Visible = false;
            this.LNCHART.Axis.Y2.TickmarkInterval = 10D;
            this.LNCHART.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.LNCHART.Axis.Y2.Visible = false;
            this.LNCHART.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.LNCHART.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.LNCHART.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.LNCHART.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.LNCHART.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.LNCHART.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.LNCHART.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.LNCHART.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.Z.Labels.Visible = false;
            this.LNCHART.Axis.Z.LineThickness = 1;
            this.LNCHART.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.LNCHART.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.Z.MajorGridLines.Visible = true;
            this.LNCHART.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.LNCHART.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.Z.MinorGridLines.Visible = false;
            this.LNCHART.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.LNCHART.Axis.Z.Visible = false;
            this.LNCHART.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.LNCHART.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.LNCHART.Axis.Z2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.LNCHART.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.LNCHART.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.LNCHART.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.LNCHART.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.LNCHART.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.LNCHART.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.LNCHART.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.LNCHART.Axis.Z2.Labels.Visible = false;
            this.LNCHART.Axis.Z2.LineThickness = 1;
            this.LNCHART.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.LNCHART.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.Z2.MajorGridLines.Visible = true;
            this.LNCHART.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.LNCHART.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.LNCHART.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.LNCHART.Axis.Z2.MinorGridLines.Visible = false;
            this.LNCHART.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.LNCHART.Axis.Z2.Visible = false;
            this.LNCHART.BackColor = System.Drawing.Color.Transparent;
            this.LNCHART.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.LNCHART.BackgroundImageStyle = Infragistics.UltraChart.Shared.Styles.ImageFitStyle.Tiled;
            this.LNCHART.Border.Color = System.Drawing.Color.Transparent;
            this.LNCHART.ColorModel.AlphaLevel = ((byte)(150));
            this.LNCHART.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.LNCHART.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.LNCHART.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;
            paintElement9.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
            paintElement9.Fill = System.Drawing.Color.RoyalBlue;
            paintElement9.FillGradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle.BackwardDiagonal;
            paintElement9.FillOpacity = 109;
            paintElement9.FillStopColor = System.Drawing.Color.LightSteelBlue;
            paintElement9.Stroke = System.Drawing.Color.DimGray;
            paintElement9.StrokeWidth = 4;
            paintElement2.Fill = System.Drawing.Color.Red;
            paintElement2.Stroke = System.Drawing.Color.DimGray;
            paintElement2.StrokeWidth = 4;
            paintElement4.Fill = System.Drawing.Color.ForestGreen;
            paintElement4.StrokeWidth = 9;
            this.LNCHART.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
            paintElement9,
            paintElement2,
            paintElement4});
            this.LNCHART.Data.SwapRowsAndColumns = true;
            this.LNCHART.Effects.Effects.Add(gradientEffect2);
            this.LNCHART.Legend.BackgroundColor = System.Drawing.Color.Transparent;
            this.LNCHART.Legend.BorderColor = System.Drawing.Color.Transparent;
            this.LNCHART.Legend.Font = new System.Drawing.Font("Verdana", 8F);
            this.LNCHART.Legend.FontColor = System.Drawing.Color.DimGray;
            this.LNCHART.Legend.FormatString = " <ITEM_LABEL>";
            this.LNCHART.Legend.Location = Infragistics.UltraChart.Shared.Styles.LegendLocation.Bottom;
            this.LNCHART.Legend.Margins.Left = 15;
            this.LNCHART.Legend.SpanPercentage = 6;
            this.LNCHART.Legend.Visible = true;
            this.LNCHART.Location = new System.Drawing.Point(0, 29);
            this.LNCHART.Name = "LNCHART";
            this.LNCHART.Size = new System.Drawing.Size(1095, 618);
            paintElement8.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            lineAppearance1.IconAppearance.PE = paintElement8;
            lineAppearance1.SplineTension = 0.2F;
            splineChartAppearance1.LineAppearances.Add(lineAppearance1);
            this.LNCHART.SplineChart = splineChartAppearance1;
            this.LNCHART.TabIndex = 23;
            this.LNCHART.Tooltips.Font = new System.Drawing.Font("Verdana", 9F);
            this.LNCHART.Tooltips.FontColor = System.Drawing.Color.DimGray;
            this.LNCHART.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:C0>";
            this.LNCHART.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.LNCHART.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            paintElement16.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            paintElement16.Stroke = System.Drawing.Color.Khaki;
            this.LNCHART.Tooltips.PE = paintElement16;
            view3DAppearance2.Perspective = 10F;
            view3DAppearance2.Scale = 100F;
            view3DAppearance2.XRotation = 120F;
            view3DAppearance2.YRotation = 10F;
            this.LNCHART.Transform3D = view3DAppearance2;
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance65.BackColor = System.Drawing.Color.White;
            appearance65.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            this.backgroundPanel.Appearance = appearance65;
            this.backgroundPanel.AutoScroll = true;
            this.backgroundPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.backgroundPanel.CausesValidation = false;
            // 
            // backgroundPanel.ClientArea
            // 
            this.backgroundPanel.ClientArea.Controls.Add(this.historyTabCtl);
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(1097, 668);
            this.backgroundPanel.TabIndex = 4;
            this.backgroundPanel.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            // 
            // historyTabCtl
            // 
            appearance66.BackColor = System.Drawing.Color.Transparent;
            this.historyTabCtl.Appearance = appearance66;
            this.historyTabCtl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.historyTabCtl.Controls.Add(this.ultraTabPageControl1);
            this.historyTabCtl.Controls.Add(this.ultraTabPageControl2);
            this.historyTabCtl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.historyTabCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyTabCtl.Location = new System.Drawing.Point(0, 0);
            this.historyTabCtl.MinimumSize = new System.Drawing.Size(400, 400);
            this.historyTabCtl.Name = "historyTabCtl";
            this.historyTabCtl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.historyTabCtl.Size = new System.Drawing.Size(1097, 668);
            this.historyTabCtl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.historyTabCtl.TabIndex = 24;
            appearance67.BorderColor = System.Drawing.Color.Transparent;
            appearance67.FontData.BoldAsString = "True";
            appearance67.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            ultraTab1.ActiveAppearance = appearance67;
            appearance68.BackColor = System.Drawing.Color.Transparent;
            appearance68.FontData.Name = "Verdana";
            appearance68.FontData.SizeInPoints = 8F;
            appearance68.ForeColor = System.Drawing.Color.DimGray;
            ultraTab1.Appearance = appearance68;
            appearance69.BackColor = System.Drawing.Color.Transparent;
            ultraTab1.ClientAreaAppearance = appearance69;
            ultraTab1.FixedWidth = 90;
            ultraTab1.Key = "GRID";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Grid view";
            appearance70.BorderColor = System.Drawing.Color.Transparent;
            appearance70.FontData.BoldAsString = "True";
            appearance70.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            ultraTab2.ActiveAppearance = appearance70;
            appearance71.FontData.Name = "Verdana";
            appearance71.FontData.SizeInPoints = 8F;
            appearance71.ForeColor = System.Drawing.Color.DimGray;
            ultraTab2.Appearance = appearance71;
            ultraTab2.FixedWidth = 90;
            ultraTab2.Key = "CHART";
            appearance72.BorderColor = System.Drawing.Color.Transparent;
            ultraTab2.SelectedAppearance = appearance72;
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Chart view";
            this.historyTabCtl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1095, 647);
            // 
            // ultraToolTipManager
            // 
            appearance73.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            appearance73.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance73.ForeColor = System.Drawing.Color.White;
            this.ultraToolTipManager.Appearance = appearance73;
            this.ultraToolTipManager.ContainingControl = this;
            this.ultraToolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // contextMenuReportGrid
            // 
            this.contextMenuReportGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.editCtxMenuItem,
            this.menuItem1,
            this.gridExportCtx});
            this.contextMenuReportGrid.Popup += new System.EventHandler(this.contextMenuReportGrid_Popup);
            // 
            // editCtxMenuItem
            // 
            this.editCtxMenuItem.DefaultItem = true;
            this.editCtxMenuItem.Index = 0;
            this.editCtxMenuItem.Tag = "edit";
            this.editCtxMenuItem.Text = "Edit ... ";
            this.editCtxMenuItem.Click += new System.EventHandler(this.editCtxMenuItem_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // gridExportCtx
            // 
            this.gridExportCtx.Index = 2;
            this.gridExportCtx.Text = "Export to Excel ...";
            this.gridExportCtx.Click += new System.EventHandler(this.gridExportCtx_Click);
            // 
            // contextMenuTagGrid
            // 
            this.contextMenuTagGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxEditTagMenuItem});
            this.contextMenuTagGrid.Popup += new System.EventHandler(this.contextMenuTagGrid_Popup);
            // 
            // ctxEditTagMenuItem
            // 
            this.ctxEditTagMenuItem.DefaultItem = true;
            this.ctxEditTagMenuItem.Index = 0;
            this.ctxEditTagMenuItem.Tag = "edit";
            this.ctxEditTagMenuItem.Text = "Show account history ... ";
            this.ctxEditTagMenuItem.Click += new System.EventHandler(this.editCtxMenuTagItem_Click);
            // 
            // contextMenuChart
            // 
            this.contextMenuChart.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.saveChartImageAction,
            this.chartToCLipboard});
            // 
            // saveChartImageAction
            // 
            this.saveChartImageAction.DefaultItem = true;
            this.saveChartImageAction.Index = 0;
            this.saveChartImageAction.Tag = "edit";
            this.saveChartImageAction.Text = "Save to file ...";
            this.saveChartImageAction.Click += new System.EventHandler(this.saveChartImageAction_Click);
            // 
            // chartToCLipboard
            // 
            this.chartToCLipboard.Index = 1;
            this.chartToCLipboard.Text = "Send to clipboard";
            this.chartToCLipboard.Click += new System.EventHandler(this.chartToCLipboard_Click);
            // 
            // ultraGridExcelExporter
            // 
            this.ultraGridExcelExporter.InitializeColumn += new Infragistics.Win.UltraWinGrid.ExcelExport.InitializeColumnEventHandler(this.ultraGridExcelExporter_InitializeColumn);
            // 
            // Report_UC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.backgroundPanel);
            this.DoubleBuffered = true;
            this.Name = "Report_UC";
            this.Size = new System.Drawing.Size(1097, 668);
            this.Load += new System.EventHandler(this.Report_UC_Load);
            this.VisibleChanged += new System.EventHandler(this.Report_UC_VisibleChanged);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TAGGRID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportAccountsDS1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nwHistoryDS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LNCHART)).EndInit();
            this.backgroundPanel.ClientArea.ResumeLayout(false);
            this.backgroundPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.historyTabCtl)).EndInit();
            this.historyTabCtl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.Misc.UltraPanel backgroundPanel;
        private Infragistics.Win.UltraWinGrid.UltraGrid GRID;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager;
        private System.Windows.Forms.BindingSource stateBindingSource;
        private Infragistics.Win.UltraWinChart.UltraChart LNCHART;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl historyTabCtl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private NWApp.DataDef.NWHistoryDS nwHistoryDS;
        private System.Windows.Forms.RadioButton nwChangesChartCtl;
        private System.Windows.Forms.RadioButton nwChartCtl;
        private System.Windows.Forms.Label typeNameCtl;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.UltraWinChart.UltraChart PIECHART;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label title3Lbl;
        private NWApp.DataDef.ReportAccountsDS reportAccountsDS1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private Infragistics.Win.UltraWinGrid.UltraGrid TAGGRID;
        private System.Windows.Forms.ContextMenu contextMenuReportGrid;
        private System.Windows.Forms.MenuItem editCtxMenuItem;
        private System.Windows.Forms.ContextMenu contextMenuTagGrid;
        private System.Windows.Forms.MenuItem ctxEditTagMenuItem;
        private System.Windows.Forms.ContextMenu contextMenuChart;
        private System.Windows.Forms.MenuItem saveChartImageAction;
        private System.Windows.Forms.MenuItem chartToCLipboard;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem gridExportCtx;
        private Infragistics.Win.Misc.UltraButton exportBtn;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter;
        private Infragistics.Win.Misc.UltraButton chartConfigBtn;
        private Infragistics.Win.Misc.UltraButton changeSwitchCtl;
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.Misc.UltraButton barSwitchBtn;
        private System.Windows.Forms.Label pieTypeLabel;
    }
}
