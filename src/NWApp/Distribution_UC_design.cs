/*
 * Builds the control tree, appearances and event wiring for Distribution_UC. The grid's TYPES band
 * has columns TypeName, Amount and TypeID, bound to a TypesListDS through stateBindingSource, and
 * handlers from the other part are attached here. Dispose releases the components container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

using NWApp;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Appearance = Infragistics.Win.Appearance;

namespace NWApp
{
    public partial class Distribution_UC : BaseDetailUC
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on explicit disposal.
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
            Appearance appearance1 = new Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance columnLineChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.DoughnutChartAppearance doughnutChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.DoughnutChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance ganttChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement3 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.RadarChartAppearance radarChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.RadarChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.SplineAreaChart3DAppearance splineAreaChart3DAppearance1 = new Infragistics.UltraChart.Resources.Appearance.SplineAreaChart3DAppearance();
            Infragistics.UltraChart.Resources.Appearance.SplineChart3DAppearance splineChart3DAppearance1 = new Infragistics.UltraChart.Resources.Appearance.SplineChart3DAppearance();
            Infragistics.UltraChart.Resources.Appearance.TreeMapChartAppearance treeMapChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.TreeMapChartAppearance();
            Appearance appearance2 = new Appearance();
            UltraToolTipInfo toolTipInfo1 = new UltraToolTipInfo("Pie chart/Donut chart", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default);
            Appearance appearance3 = new Appearance();
            Appearance appearance4 = new Appearance();
            Appearance appearance5 = new Appearance();
            Appearance appearance6 = new Appearance();
            UltraToolTipInfo toolTipInfo2 = new UltraToolTipInfo("Pie chart/Donut chart", Infragistics.Win.ToolTipImage.None, null, Infragistics.Win.DefaultableBoolean.Default);
            Appearance appearance7 = new Appearance();
            Appearance appearance8 = new Appearance();
            Appearance appearance9 = new Appearance();
            Appearance appearance10 = new Appearance();
            Appearance appearance11 = new Appearance();
            UltraToolTipInfo toolTipInfo3 = new UltraToolTipInfo("Export grid to Excel", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Appearance appearance12 = new Appearance();
            Appearance appearance23 = new Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TYPES", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Amount");
            Appearance appearance13 = new Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeID");
            Appearance appearance14 = new Appearance();
            Appearance appearance15 = new Appearance();
            Appearance appearance16 = new Appearance();
            Appearance appearance17 = new Appearance();
            Appearance appearance18 = new Appearance();
            Appearance appearance19 = new Appearance();
            Appearance appearance20 = new Appearance();
            Appearance appearance21 = new Appearance();
            Appearance appearance24 = new Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement4 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance columnLineChartAppearance2 = new Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.DoughnutChartAppearance doughnutChartAppearance2 = new Infragistics.UltraChart.Resources.Appearance.DoughnutChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance ganttChartAppearance2 = new Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement5 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement6 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.RadarChartAppearance radarChartAppearance2 = new Infragistics.UltraChart.Resources.Appearance.RadarChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.SplineAreaChart3DAppearance splineAreaChart3DAppearance2 = new Infragistics.UltraChart.Resources.Appearance.SplineAreaChart3DAppearance();
            Infragistics.UltraChart.Resources.Appearance.SplineChart3DAppearance splineChart3DAppearance2 = new Infragistics.UltraChart.Resources.Appearance.SplineChart3DAppearance();
            Infragistics.UltraChart.Resources.Appearance.TreeMapChartAppearance treeMapChartAppearance2 = new Infragistics.UltraChart.Resources.Appearance.TreeMapChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement7 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance columnLineChartAppearance3 = new Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.DoughnutChartAppearance doughnutChartAppearance3 = new Infragistics.UltraChart.Resources.Appearance.DoughnutChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance ganttChartAppearance3 = new Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement8 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement9 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.RadarChartAppearance radarChartAppearance3 = new Infragistics.UltraChart.Resources.Appearance.RadarChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.SplineAreaChart3DAppearance splineAreaChart3DAppearance3 = new Infragistics.UltraChart.Resources.Appearance.SplineAreaChart3DAppearance();
            Infragistics.UltraChart.Resources.Appearance.SplineChart3DAppearance splineChart3DAppearance3 = new Infragistics.UltraChart.Resources.Appearance.SplineChart3DAppearance();
            Infragistics.UltraChart.Resources.Appearance.TreeMapChartAppearance treeMapChartAppearance3 = new Infragistics.UltraChart.Resources.Appearance.TreeMapChartAppearance();
            Appearance appearance22 = new Appearance();

           
            this.backgroundPanel = new Infragistics.Win.Misc.UltraPanel();
            this.pieDetailLabel = new System.Windows.Forms.Label();
            this.pieTypeLabel = new System.Windows.Forms.Label();
            this.chartTypeBtn = new Infragistics.Win.Misc.UltraButton();
            this.changeSwitchCtl = new Infragistics.Win.Misc.UltraButton();
            this.lblAssets = new System.Windows.Forms.Label();
            this.hSeparator = new Infragistics.Win.Misc.UltraGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
            this.exportBtn = new Infragistics.Win.Misc.UltraButton();
            this.label1 = new System.Windows.Forms.Label();
            this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.stateBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.typesListDS = new NWApp.DataDef.TypesListDS();
            this.PIECHART2 = new Infragistics.Win.UltraWinChart.UltraChart();
            this.PIECHART = new Infragistics.Win.UltraWinChart.UltraChart();
            this.PIECHART3 = new Infragistics.Win.UltraWinChart.UltraChart();
            this.contextMenuChart = new System.Windows.Forms.ContextMenu();
            this.saveChartImageAction = new System.Windows.Forms.MenuItem();
            this.chartToCLipboard = new System.Windows.Forms.MenuItem();
            this.contextMenuGrid = new System.Windows.Forms.ContextMenu();
            this.gridExport = new System.Windows.Forms.MenuItem();
            this.ultraGridExcelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.backgroundPanel.ClientArea.SuspendLayout();
            this.backgroundPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hSeparator)).BeginInit();
            this.ultraPanel2.ClientArea.SuspendLayout();
            this.ultraPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typesListDS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART3)).BeginInit();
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
            // 
            // backgroundPanel.ClientArea
            // 
            this.backgroundPanel.ClientArea.Controls.Add(this.pieDetailLabel);
            this.backgroundPanel.ClientArea.Controls.Add(this.pieTypeLabel);
            this.backgroundPanel.ClientArea.Controls.Add(this.chartTypeBtn);
            this.backgroundPanel.ClientArea.Controls.Add(this.changeSwitchCtl);
            this.backgroundPanel.ClientArea.Controls.Add(this.lblAssets);
            this.backgroundPanel.ClientArea.Controls.Add(this.hSeparator);
            this.backgroundPanel.ClientArea.Controls.Add(this.label3);
            this.backgroundPanel.ClientArea.Controls.Add(this.ultraPanel2);
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(1097, 668);
            this.backgroundPanel.TabIndex = 4;
            this.backgroundPanel.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.backgroundPanel.Resize += new System.EventHandler(this.backgroundPanel_Resize);
            // 
            // pieDetailLabel
            // 
            this.pieDetailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pieDetailLabel.AutoSize = true;
            this.pieDetailLabel.ForeColor = System.Drawing.Color.DimGray;
            this.pieDetailLabel.Location = new System.Drawing.Point(960, 23);
            this.pieDetailLabel.Name = "pieDetailLabel";
            this.pieDetailLabel.Size = new System.Drawing.Size(65, 13);
            this.pieDetailLabel.TabIndex = 146;
            this.pieDetailLabel.Text = "Chart labels:";
            // 
            // pieTypeLabel
            // 
            this.pieTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pieTypeLabel.AutoSize = true;
            this.pieTypeLabel.ForeColor = System.Drawing.Color.DimGray;
            this.pieTypeLabel.Location = new System.Drawing.Point(837, 23);
            this.pieTypeLabel.Name = "pieTypeLabel";
            this.pieTypeLabel.Size = new System.Drawing.Size(58, 13);
            this.pieTypeLabel.TabIndex = 145;
            this.pieTypeLabel.Text = "Chart type:";
            // 
            // chartTypeBtn
            // 
            this.chartTypeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.chartTypeBtn.Appearance = appearance2;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            this.chartTypeBtn.HotTrackAppearance = appearance3;
            this.chartTypeBtn.Location = new System.Drawing.Point(901, 17);
            this.chartTypeBtn.Name = "chartTypeBtn";
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            this.chartTypeBtn.PressedAppearance = appearance4;
            this.chartTypeBtn.ShowFocusRect = false;
            this.chartTypeBtn.ShowOutline = false;
            this.chartTypeBtn.Size = new System.Drawing.Size(50, 25);
            this.chartTypeBtn.TabIndex = 136;
            toolTipInfo1.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            toolTipInfo1.ToolTipText = "Pie chart/Donut chart";
            toolTipInfo1.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
            appearance5.BackColor = System.Drawing.Color.Ivory;
            appearance5.BorderColor = System.Drawing.Color.Khaki;
            toolTipInfo1.ToolTipTitleAppearance = appearance5;
            this.ultraToolTipManager.SetUltraToolTip(this.chartTypeBtn, toolTipInfo1);
            this.chartTypeBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.chartTypeBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.chartTypeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.chartTypeBtn.Click += new System.EventHandler(this.chartTypeBtn2_Click);
            // 
            // changeSwitchCtl
            // 
            this.changeSwitchCtl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.changeSwitchCtl.Appearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            this.changeSwitchCtl.HotTrackAppearance = appearance7;
            this.changeSwitchCtl.Location = new System.Drawing.Point(1029, 17);
            this.changeSwitchCtl.Name = "changeSwitchCtl";
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            this.changeSwitchCtl.PressedAppearance = appearance8;
            this.changeSwitchCtl.ShowFocusRect = false;
            this.changeSwitchCtl.ShowOutline = false;
            this.changeSwitchCtl.Size = new System.Drawing.Size(50, 25);
            this.changeSwitchCtl.TabIndex = 135;
            toolTipInfo2.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            toolTipInfo2.ToolTipText = "Pie chart/Donut chart";
            toolTipInfo2.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Raw;
            appearance9.BackColor = System.Drawing.Color.Ivory;
            appearance9.BorderColor = System.Drawing.Color.Khaki;
            toolTipInfo2.ToolTipTitleAppearance = appearance9;
            this.ultraToolTipManager.SetUltraToolTip(this.changeSwitchCtl, toolTipInfo2);
            this.changeSwitchCtl.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.changeSwitchCtl.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.changeSwitchCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.changeSwitchCtl.Click += new System.EventHandler(this.changeSwitchCtl_Click);
            // 
            // lblAssets
            // 
            this.lblAssets.AutoSize = true;
            this.lblAssets.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAssets.ForeColor = System.Drawing.Color.DimGray;
            this.lblAssets.Location = new System.Drawing.Point(565, 22);
            this.lblAssets.Name = "lblAssets";
            this.lblAssets.Size = new System.Drawing.Size(65, 18);
            this.lblAssets.TabIndex = 132;
            this.lblAssets.Text = "Assets";
            // 
            // hSeparator
            // 
            this.hSeparator.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Header3D;
            this.hSeparator.Location = new System.Drawing.Point(7, 318);
            this.hSeparator.Name = "hSeparator";
            this.hSeparator.Size = new System.Drawing.Size(1072, 10);
            this.hSeparator.TabIndex = 27;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(18, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 18);
            this.label3.TabIndex = 134;
            this.label3.Text = "Liabilities";
            // 
            // ultraPanel2
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            this.ultraPanel2.Appearance = appearance10;
            // 
            // ultraPanel2.ClientArea
            // 
            this.ultraPanel2.ClientArea.Controls.Add(this.exportBtn);
            this.ultraPanel2.ClientArea.Controls.Add(this.label1);
            this.ultraPanel2.ClientArea.Controls.Add(this.GRID);
            this.ultraPanel2.Location = new System.Drawing.Point(8, 333);
            this.ultraPanel2.Name = "ultraPanel2";
            this.ultraPanel2.Size = new System.Drawing.Size(391, 300);
            this.ultraPanel2.TabIndex = 19;
            this.ultraPanel2.TextRenderingMode = Infragistics.Win.TextRenderingMode.GDIPlus;
            // 
            // exportBtn
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.BorderColor = System.Drawing.Color.Transparent;
            this.exportBtn.Appearance = appearance11;
            this.exportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.exportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            this.exportBtn.HotTrackAppearance = appearance12;
            this.exportBtn.Location = new System.Drawing.Point(340, 18);
            this.exportBtn.Name = "exportBtn";
            appearance23.BackColor = System.Drawing.Color.Transparent;
            appearance23.BorderColor = System.Drawing.Color.Transparent;
            this.exportBtn.PressedAppearance = appearance23;
            this.exportBtn.ShowFocusRect = false;
            this.exportBtn.ShowOutline = false;
            this.exportBtn.Size = new System.Drawing.Size(24, 24);
            this.exportBtn.TabIndex = 135;
            toolTipInfo3.ToolTipText = "Export grid to Excel";
            this.ultraToolTipManager.SetUltraToolTip(this.exportBtn, toolTipInfo3);
            this.exportBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.exportBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.exportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(261, 18);
            this.label1.TabIndex = 131;
            this.label1.Text = "Distribution by account types";
            // 
            // GRID
            // 
            this.GRID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GRID.DataSource = this.stateBindingSource;
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.FontData.Name = "Arial";
            appearance13.FontData.SizeInPoints = 8.25F;
            this.GRID.DisplayLayout.Appearance = appearance13;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.Caption = "Type Name";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 196;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Format = "C2";
            appearance14.TextHAlignAsString = "Center";
            ultraGridColumn2.Header.Appearance = appearance14;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 158;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Hidden = true;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.FontData.Name = "Arial";
            appearance15.FontData.SizeInPoints = 8F;
            this.GRID.DisplayLayout.GroupByBox.Appearance = appearance15;
            this.GRID.DisplayLayout.GroupByBox.Hidden = true;
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.ForeColor = System.Drawing.Color.Gray;
            this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.GRID.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
            this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance17.BackColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance17;
            this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(90)))));
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance18.FontData.BoldAsString = "False";
            appearance18.FontData.Name = "Verdana";
            appearance18.FontData.SizeInPoints = 9F;
            appearance18.ForeColor = System.Drawing.Color.White;
            appearance18.TextHAlignAsString = "Left";
            appearance18.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID.DisplayLayout.Override.HeaderAppearance = appearance18;
            appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            appearance20.FontData.Name = "Verdana";
            appearance20.FontData.SizeInPoints = 10F;
            appearance20.ForeColor = System.Drawing.Color.DimGray;
            this.GRID.DisplayLayout.Override.RowAppearance = appearance20;
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance21;
            this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(128)))), ((int)(((byte)(223)))));
            appearance24.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(148)))), ((int)(((byte)(243)))));
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance24;
            this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.GRID.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID.Location = new System.Drawing.Point(8, 54);
            this.GRID.Name = "GRID";
            this.GRID.Size = new System.Drawing.Size(376, 216);
            this.GRID.TabIndex = 130;
            this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
            this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
            this.GRID.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.GRID_InitializeGroupByRow);
            // 
            // stateBindingSource
            // 
            this.stateBindingSource.DataMember = "TYPES";
            this.stateBindingSource.DataSource = this.typesListDS;
            // 
            // typesListDS
            // 
            this.typesListDS.DataSetName = "TypesListDS";
            this.typesListDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // PIECHART2
            // 
            this.PIECHART2.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement1.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement1.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.PIECHART2.Axis.PE = paintElement1;
            this.PIECHART2.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART2.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.PIECHART2.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART2.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART2.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART2.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.X.MajorGridLines.Visible = true;
            this.PIECHART2.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART2.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.X.MinorGridLines.Visible = false;
            this.PIECHART2.Axis.X.Visible = true;
            this.PIECHART2.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART2.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.PIECHART2.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART2.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART2.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.X2.Labels.Visible = false;
            this.PIECHART2.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART2.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.X2.MajorGridLines.Visible = true;
            this.PIECHART2.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART2.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.X2.MinorGridLines.Visible = false;
            this.PIECHART2.Axis.X2.Visible = false;
            this.PIECHART2.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART2.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.PIECHART2.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART2.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART2.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART2.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.Y.MajorGridLines.Visible = true;
            this.PIECHART2.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART2.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.Y.MinorGridLines.Visible = false;
            this.PIECHART2.Axis.Y.Visible = true;
            this.PIECHART2.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART2.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.PIECHART2.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART2.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART2.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Y2.Labels.Visible = false;
            this.PIECHART2.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART2.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.Y2.MajorGridLines.Visible = true;
            this.PIECHART2.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART2.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.Y2.MinorGridLines.Visible = false;
            this.PIECHART2.Axis.Y2.Visible = false;
            this.PIECHART2.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART2.Axis.Z.Labels.ItemFormatString = "";
            this.PIECHART2.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART2.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART2.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART2.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.Z.MajorGridLines.Visible = true;
            this.PIECHART2.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART2.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.Z.MinorGridLines.Visible = false;
            this.PIECHART2.Axis.Z.Visible = false;
            this.PIECHART2.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART2.Axis.Z2.Labels.ItemFormatString = "";
            this.PIECHART2.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART2.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART2.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART2.Axis.Z2.Labels.Visible = false;
            this.PIECHART2.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART2.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.Z2.MajorGridLines.Visible = true;
            this.PIECHART2.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART2.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART2.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART2.Axis.Z2.MinorGridLines.Visible = false;
            this.PIECHART2.Axis.Z2.Visible = false;
            this.PIECHART2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PIECHART2.ColorModel.AlphaLevel = ((byte)(150));
            columnLineChartAppearance1.Column.SeriesSpacing = 0;
            this.PIECHART2.ColumnLineChart = columnLineChartAppearance1;
            this.PIECHART2.DoughnutChart3D = doughnutChartAppearance1;
            paintElement2.Fill = System.Drawing.Color.Yellow;
            ganttChartAppearance1.CompletePercentagesPE = paintElement2;
            paintElement3.Fill = System.Drawing.Color.White;
            ganttChartAppearance1.EmptyPercentagesPE = paintElement3;
            ganttChartAppearance1.LinkLineStyle.EndStyle = Infragistics.UltraChart.Shared.Styles.LineCapStyle.ArrowAnchor;
            ganttChartAppearance1.OwnersLabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.PIECHART2.GanttChart = ganttChartAppearance1;
            this.PIECHART2.Location = new System.Drawing.Point(0, 0);
            this.PIECHART2.Name = "PIECHART2";
            radarChartAppearance1.SplineTension = 0F;
            this.PIECHART2.RadarChart = radarChartAppearance1;
            this.PIECHART2.Size = new System.Drawing.Size(400, 300);
            this.PIECHART2.SplineAreaChart3D = splineAreaChart3DAppearance1;
            this.PIECHART2.SplineChart3D = splineChart3DAppearance1;
            this.PIECHART2.TabIndex = 0;
            treeMapChartAppearance1.IndexOrder = null;
            treeMapChartAppearance1.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            treeMapChartAppearance1.LabelStyle.VerticalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART2.TreeMapChart = treeMapChartAppearance1;
            // 
            // PIECHART
            // 
            this.PIECHART.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement4.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement4.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.PIECHART.Axis.PE = paintElement4;
            this.PIECHART.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.PIECHART.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.X.MajorGridLines.Visible = true;
            this.PIECHART.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.X.MinorGridLines.Visible = false;
            this.PIECHART.Axis.X.Visible = true;
            this.PIECHART.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.PIECHART.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.X2.Labels.Visible = false;
            this.PIECHART.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.X2.MajorGridLines.Visible = true;
            this.PIECHART.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.X2.MinorGridLines.Visible = false;
            this.PIECHART.Axis.X2.Visible = false;
            this.PIECHART.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.PIECHART.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Y.MajorGridLines.Visible = true;
            this.PIECHART.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Y.MinorGridLines.Visible = false;
            this.PIECHART.Axis.Y.Visible = true;
            this.PIECHART.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.PIECHART.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Y2.Labels.Visible = false;
            this.PIECHART.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Y2.MajorGridLines.Visible = true;
            this.PIECHART.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Y2.MinorGridLines.Visible = false;
            this.PIECHART.Axis.Y2.Visible = false;
            this.PIECHART.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.Z.Labels.ItemFormatString = "";
            this.PIECHART.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Z.MajorGridLines.Visible = true;
            this.PIECHART.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Z.MinorGridLines.Visible = false;
            this.PIECHART.Axis.Z.Visible = false;
            this.PIECHART.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.Axis.Z2.Labels.ItemFormatString = "";
            this.PIECHART.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART.Axis.Z2.Labels.Visible = false;
            this.PIECHART.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Z2.MajorGridLines.Visible = true;
            this.PIECHART.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART.Axis.Z2.MinorGridLines.Visible = false;
            this.PIECHART.Axis.Z2.Visible = false;
            this.PIECHART.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PIECHART.ColorModel.AlphaLevel = ((byte)(150));
            columnLineChartAppearance2.Column.SeriesSpacing = 0;
            this.PIECHART.ColumnLineChart = columnLineChartAppearance2;
            this.PIECHART.DoughnutChart3D = doughnutChartAppearance2;
            paintElement5.Fill = System.Drawing.Color.Yellow;
            ganttChartAppearance2.CompletePercentagesPE = paintElement5;
            paintElement6.Fill = System.Drawing.Color.White;
            ganttChartAppearance2.EmptyPercentagesPE = paintElement6;
            ganttChartAppearance2.LinkLineStyle.EndStyle = Infragistics.UltraChart.Shared.Styles.LineCapStyle.ArrowAnchor;
            ganttChartAppearance2.OwnersLabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.PIECHART.GanttChart = ganttChartAppearance2;
            this.PIECHART.Location = new System.Drawing.Point(0, 0);
            this.PIECHART.Name = "PIECHART";
            radarChartAppearance2.SplineTension = 0F;
            this.PIECHART.RadarChart = radarChartAppearance2;
            this.PIECHART.Size = new System.Drawing.Size(400, 300);
            this.PIECHART.SplineAreaChart3D = splineAreaChart3DAppearance2;
            this.PIECHART.SplineChart3D = splineChart3DAppearance2;
            this.PIECHART.TabIndex = 0;
            treeMapChartAppearance2.IndexOrder = null;
            treeMapChartAppearance2.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            treeMapChartAppearance2.LabelStyle.VerticalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART.TreeMapChart = treeMapChartAppearance2;
            // 
            // PIECHART3
            // 
            this.PIECHART3.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement7.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement7.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.PIECHART3.Axis.PE = paintElement7;
            this.PIECHART3.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART3.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART3.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.PIECHART3.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART3.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART3.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART3.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.X.LineThickness = 1;
            this.PIECHART3.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART3.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.X.MajorGridLines.Visible = true;
            this.PIECHART3.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART3.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.X.MinorGridLines.Visible = false;
            this.PIECHART3.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART3.Axis.X.Visible = true;
            this.PIECHART3.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART3.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART3.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.PIECHART3.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART3.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART3.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART3.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.X2.Labels.Visible = false;
            this.PIECHART3.Axis.X2.LineThickness = 1;
            this.PIECHART3.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART3.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.X2.MajorGridLines.Visible = true;
            this.PIECHART3.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART3.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.X2.MinorGridLines.Visible = false;
            this.PIECHART3.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART3.Axis.X2.Visible = false;
            this.PIECHART3.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART3.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.PIECHART3.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.PIECHART3.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART3.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART3.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART3.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Y.LineThickness = 1;
            this.PIECHART3.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART3.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.Y.MajorGridLines.Visible = true;
            this.PIECHART3.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART3.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.Y.MinorGridLines.Visible = false;
            this.PIECHART3.Axis.Y.TickmarkInterval = 50D;
            this.PIECHART3.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART3.Axis.Y.Visible = true;
            this.PIECHART3.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART3.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART3.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.PIECHART3.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART3.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART3.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.PIECHART3.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Y2.Labels.Visible = false;
            this.PIECHART3.Axis.Y2.LineThickness = 1;
            this.PIECHART3.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART3.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.Y2.MajorGridLines.Visible = true;
            this.PIECHART3.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART3.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.Y2.MinorGridLines.Visible = false;
            this.PIECHART3.Axis.Y2.TickmarkInterval = 50D;
            this.PIECHART3.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART3.Axis.Y2.Visible = false;
            this.PIECHART3.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART3.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART3.Axis.Z.Labels.ItemFormatString = "";
            this.PIECHART3.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART3.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.PIECHART3.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART3.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Z.LineThickness = 1;
            this.PIECHART3.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART3.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.Z.MajorGridLines.Visible = true;
            this.PIECHART3.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART3.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.Z.MinorGridLines.Visible = false;
            this.PIECHART3.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART3.Axis.Z.Visible = false;
            this.PIECHART3.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART3.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART3.Axis.Z2.Labels.ItemFormatString = "";
            this.PIECHART3.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART3.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.PIECHART3.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.PIECHART3.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.PIECHART3.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.PIECHART3.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.PIECHART3.Axis.Z2.Labels.Visible = false;
            this.PIECHART3.Axis.Z2.LineThickness = 1;
            this.PIECHART3.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.PIECHART3.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.Z2.MajorGridLines.Visible = true;
            this.PIECHART3.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.PIECHART3.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.PIECHART3.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.PIECHART3.Axis.Z2.MinorGridLines.Visible = false;
            this.PIECHART3.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.PIECHART3.Axis.Z2.Visible = false;
            this.PIECHART3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PIECHART3.ColorModel.AlphaLevel = ((byte)(150));
            this.PIECHART3.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.PIECHART3.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.PIECHART3.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            columnLineChartAppearance3.Column.SeriesSpacing = 0;
            this.PIECHART3.ColumnLineChart = columnLineChartAppearance3;
            this.PIECHART3.DoughnutChart3D = doughnutChartAppearance3;
            this.PIECHART3.Effects.Effects.Add(gradientEffect1);
            paintElement8.Fill = System.Drawing.Color.Yellow;
            ganttChartAppearance3.CompletePercentagesPE = paintElement8;
            paintElement9.Fill = System.Drawing.Color.White;
            ganttChartAppearance3.EmptyPercentagesPE = paintElement9;
            ganttChartAppearance3.LinkLineStyle.EndStyle = Infragistics.UltraChart.Shared.Styles.LineCapStyle.ArrowAnchor;
            ganttChartAppearance3.OwnersLabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.PIECHART3.GanttChart = ganttChartAppearance3;
            this.PIECHART3.Location = new System.Drawing.Point(8, 43);
            this.PIECHART3.Name = "PIECHART3";
            radarChartAppearance3.SplineTension = 0F;
            this.PIECHART3.RadarChart = radarChartAppearance3;
            this.PIECHART3.Size = new System.Drawing.Size(317, 193);
            this.PIECHART3.SplineAreaChart3D = splineAreaChart3DAppearance3;
            this.PIECHART3.SplineChart3D = splineChart3DAppearance3;
            this.PIECHART3.TabIndex = 135;
            this.PIECHART3.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.PIECHART3.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            this.PIECHART3.Tooltips.TooltipControl = null;
            treeMapChartAppearance3.IndexOrder = null;
            treeMapChartAppearance3.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            treeMapChartAppearance3.LabelStyle.VerticalAlign = System.Drawing.StringAlignment.Near;
            this.PIECHART3.TreeMapChart = treeMapChartAppearance3;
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
            // contextMenuGrid
            // 
            this.contextMenuGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.gridExport});
            // 
            // gridExport
            // 
            this.gridExport.DefaultItem = true;
            this.gridExport.Index = 0;
            this.gridExport.Tag = "edit";
            this.gridExport.Text = "Export to Excel ...";
            this.gridExport.Click += new System.EventHandler(this.gridExport_Click);
            // 
            // ultraGridExcelExporter
            // 
            this.ultraGridExcelExporter.InitializeColumn += new Infragistics.Win.UltraWinGrid.ExcelExport.InitializeColumnEventHandler(this.ultraGridExcelExporter_InitializeColumn);
            // 
            // ultraToolTipManager
            // 
            appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance22.ForeColor = System.Drawing.Color.White;
            this.ultraToolTipManager.Appearance = appearance22;
            this.ultraToolTipManager.ContainingControl = this;
            this.ultraToolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // Distribution_UC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.backgroundPanel);
            this.DoubleBuffered = true;
            this.Name = "Distribution_UC";
            this.Size = new System.Drawing.Size(1097, 668);
            this.Load += new System.EventHandler(this.Distribution_UC_Load);
            this.VisibleChanged += new System.EventHandler(this.Distribution_UC_VisibleChanged);
            this.backgroundPanel.ClientArea.ResumeLayout(false);
            this.backgroundPanel.ClientArea.PerformLayout();
            this.backgroundPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hSeparator)).EndInit();
            this.ultraPanel2.ClientArea.ResumeLayout(false);
            this.ultraPanel2.ClientArea.PerformLayout();
            this.ultraPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typesListDS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PIECHART3)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
