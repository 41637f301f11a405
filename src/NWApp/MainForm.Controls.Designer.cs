using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using NWApp;
using NWApp.DataDef;
using Infragistics.Win;
using System.IO;


using System.ComponentModel;

namespace NWApp{
    public partial class MainForm : LonghornForm{

        /// <summary>
        /// called when there is an update to the data from the log
        /// </summary>
        public void UpdatePieChartLabels()
        {
            nwUC.UpdatePieChartLabels();
            typeUC.UpdatePieChartLabels();
            reportUC.UpdatePieChartLabels();
            distribUC.UpdatePieChartLabels();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Edit the selected report", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Delete the selected report", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Add a new report", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo4 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("New financial state      Ctrl+N", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo5 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Preferences", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo6 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("PDF Report", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo7 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Application info", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo8 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("File menu", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MenuTable", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SectionName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, true);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SectionItem");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NumberColumn1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StringColumn1");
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
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MenuTable", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SectionName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, true);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SectionItem");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NumberColumn1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StringColumn1");
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion1 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(224);
            Infragistics.Win.UltraWinGrid.ColScrollRegion colScrollRegion2 = new Infragistics.Win.UltraWinGrid.ColScrollRegion(-7);
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook2 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MenuTable", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SectionName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, true);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SectionItem");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NumberColumn1");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StringColumn1");
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook3 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            this.ultraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.editReportBtn = new Infragistics.Win.Misc.UltraButton();
            this.delReportBtn = new Infragistics.Win.Misc.UltraButton();
            this.addReportBtn = new Infragistics.Win.Misc.UltraButton();
            this.newStateBtn = new Infragistics.Win.Misc.UltraButton();
            this.preferencesBtn = new Infragistics.Win.Misc.UltraButton();
            this.reportButton = new Infragistics.Win.Misc.UltraButton();
            this.aboutBtn = new Infragistics.Win.Misc.UltraButton();
            this.newBtn = new Infragistics.Win.Misc.UltraButton();
            this.rstSzBtn = new Infragistics.Win.Misc.UltraButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.versionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Reports = new System.Windows.Forms.TableLayoutPanel();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.GRID_Report = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.bindingSource_REP = new System.Windows.Forms.BindingSource(this.components);
            this.menuDS_NW = new NWApp.DataDef.MenuDS();
            this.GRID_Types = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.menuBindingSource_TYP = new System.Windows.Forms.BindingSource(this.components);
            this.GRID_NetWorth = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.menuBindingSource_NW = new System.Windows.Forms.BindingSource(this.components);
            this.leftTopPanel = new Infragistics.Win.Misc.UltraPanel();
            this.ultraGroupBoxTop = new Infragistics.Win.Misc.UltraGroupBox();
            this.leftBottomPanel = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.testInputBtn = new Infragistics.Win.Misc.UltraButton();
            this.testBtn = new Infragistics.Win.Misc.UltraButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.startTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuGrid = new System.Windows.Forms.ContextMenu();
            this.ctxEditTagMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.exportToExcelAction = new System.Windows.Forms.MenuItem();
            this.contextMenuAdd = new System.Windows.Forms.ContextMenu();
            this.addLogAction = new System.Windows.Forms.MenuItem();
            this.addReportAction = new System.Windows.Forms.MenuItem();
            this.guiCreateTimer = new System.Windows.Forms.Timer(this.components);
            this.menuBindingSource_AL = new System.Windows.Forms.BindingSource(this.components);
            this.accountsBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.accountDefs2 = new NWApp.DataDef.AccountDefs2();
            this.menuDS_AL = new NWApp.DataDef.MenuDS();
            this.menuDS_Typ = new NWApp.DataDef.MenuDS();
            this.menuDS_Report = new NWApp.DataDef.MenuDS();
            this.statusStrip.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel_Reports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID_Report)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_REP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuDS_NW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID_Types)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBindingSource_TYP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID_NetWorth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBindingSource_NW)).BeginInit();
            this.leftTopPanel.ClientArea.SuspendLayout();
            this.leftTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftBottomPanel)).BeginInit();
            this.leftBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBindingSource_AL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsBindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuDS_AL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuDS_Typ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuDS_Report)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraToolTipManager
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(82, 82, 82);
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance1.ForeColor = System.Drawing.Color.White;
            this.ultraToolTipManager.Appearance = appearance1;
            this.ultraToolTipManager.ContainingControl = this;
            this.ultraToolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.ultraToolTipManager.InitialDelay = 300;
            // 
            // editReportBtn
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            this.editReportBtn.Appearance = appearance2;
            this.editReportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.editReportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editReportBtn.Enabled = false;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            this.editReportBtn.HotTrackAppearance = appearance3;
            this.editReportBtn.Location = new System.Drawing.Point(69, 16);
            this.editReportBtn.Name = "editReportBtn";
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            this.editReportBtn.PressedAppearance = appearance4;
            this.editReportBtn.ShowFocusRect = false;
            this.editReportBtn.ShowOutline = false;
            this.editReportBtn.Size = new System.Drawing.Size(27, 23);
            this.editReportBtn.TabIndex = 24;
            ultraToolTipInfo1.ToolTipText = "Edit the selected report";
            this.ultraToolTipManager.SetUltraToolTip(this.editReportBtn, ultraToolTipInfo1);
            this.editReportBtn.UseAppStyling = false;
            this.editReportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.editReportBtn.Click += new System.EventHandler(this.editReportBtn_Click);
            // 
            // delReportBtn
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            this.delReportBtn.Appearance = appearance5;
            this.delReportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.delReportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.delReportBtn.Enabled = false;
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.Transparent;
            this.delReportBtn.HotTrackAppearance = appearance6;
            this.delReportBtn.Location = new System.Drawing.Point(38, 16);
            this.delReportBtn.Name = "delReportBtn";
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            this.delReportBtn.PressedAppearance = appearance7;
            this.delReportBtn.ShowFocusRect = false;
            this.delReportBtn.ShowOutline = false;
            this.delReportBtn.Size = new System.Drawing.Size(27, 23);
            this.delReportBtn.TabIndex = 23;
            ultraToolTipInfo2.ToolTipText = "Delete the selected report";
            this.ultraToolTipManager.SetUltraToolTip(this.delReportBtn, ultraToolTipInfo2);
            this.delReportBtn.UseAppStyling = false;
            this.delReportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.delReportBtn.Click += new System.EventHandler(this.delReportBtn_Click);
            // 
            // addReportBtn
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            this.addReportBtn.Appearance = appearance8;
            this.addReportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.addReportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.BorderColor = System.Drawing.Color.Transparent;
            this.addReportBtn.HotTrackAppearance = appearance9;
            this.addReportBtn.Location = new System.Drawing.Point(7, 16);
            this.addReportBtn.Name = "addReportBtn";
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.BorderColor = System.Drawing.Color.Transparent;
            this.addReportBtn.PressedAppearance = appearance10;
            this.addReportBtn.ShowFocusRect = false;
            this.addReportBtn.ShowOutline = false;
            this.addReportBtn.Size = new System.Drawing.Size(27, 23);
            this.addReportBtn.TabIndex = 22;
            ultraToolTipInfo3.ToolTipText = "Add a new report";
            this.ultraToolTipManager.SetUltraToolTip(this.addReportBtn, ultraToolTipInfo3);
            this.addReportBtn.UseAppStyling = false;
            this.addReportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.addReportBtn.Click += new System.EventHandler(this.addReportBtn_Click);
            // 
            // newStateBtn
            // 
            this.newStateBtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.newStateBtn.Appearance = appearance11;
            this.newStateBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.newStateBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.BorderColor = System.Drawing.Color.Transparent;
            appearance12.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.newStateBtn.HotTrackAppearance = appearance12;
            this.newStateBtn.Location = new System.Drawing.Point(188, 6);
            this.newStateBtn.Name = "newStateBtn";
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.BorderColor = System.Drawing.Color.Transparent;
            appearance13.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.newStateBtn.PressedAppearance = appearance13;
            this.newStateBtn.ShowFocusRect = false;
            this.newStateBtn.ShowOutline = false;
            this.newStateBtn.Size = new System.Drawing.Size(27, 23);
            this.newStateBtn.TabIndex = 23;
            ultraToolTipInfo4.ToolTipText = "New financial state      Ctrl+N";
            this.ultraToolTipManager.SetUltraToolTip(this.newStateBtn, ultraToolTipInfo4);
            this.newStateBtn.UseAppStyling = false;
            this.newStateBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.newStateBtn.Click += new System.EventHandler(this.newStateBtn_Click);
            // 
            // preferencesBtn
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.BorderColor = System.Drawing.Color.Transparent;
            appearance14.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.preferencesBtn.Appearance = appearance14;
            this.preferencesBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.preferencesBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.BorderColor = System.Drawing.Color.Transparent;
            appearance15.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.preferencesBtn.HotTrackAppearance = appearance15;
            this.preferencesBtn.Location = new System.Drawing.Point(3, -1);
            this.preferencesBtn.Name = "preferencesBtn";
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BorderColor = System.Drawing.Color.Transparent;
            appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.preferencesBtn.PressedAppearance = appearance16;
            this.preferencesBtn.ShowFocusRect = false;
            this.preferencesBtn.ShowOutline = false;
            this.preferencesBtn.Size = new System.Drawing.Size(40, 36);
            this.preferencesBtn.TabIndex = 22;
            ultraToolTipInfo5.ToolTipText = "Preferences";
            this.ultraToolTipManager.SetUltraToolTip(this.preferencesBtn, ultraToolTipInfo5);
            this.preferencesBtn.UseAppStyling = false;
            this.preferencesBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.preferencesBtn.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // reportButton
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BorderColor = System.Drawing.Color.Transparent;
            appearance17.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.reportButton.Appearance = appearance17;
            this.reportButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.reportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.reportButton.HotTrackAppearance = appearance18;
            this.reportButton.Location = new System.Drawing.Point(41, -1);
            this.reportButton.Name = "reportButton";
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BorderColor = System.Drawing.Color.Transparent;
            appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.reportButton.PressedAppearance = appearance19;
            this.reportButton.ShowFocusRect = false;
            this.reportButton.ShowOutline = false;
            this.reportButton.Size = new System.Drawing.Size(40, 36);
            this.reportButton.TabIndex = 24;
            ultraToolTipInfo6.ToolTipText = "PDF Report";
            this.ultraToolTipManager.SetUltraToolTip(this.reportButton, ultraToolTipInfo6);
            this.reportButton.UseAppStyling = false;
            this.reportButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.reportButton.Click += new System.EventHandler(this.reportButton_Click);
            // 
            // aboutBtn
            // 
            appearance20.BackColor = System.Drawing.Color.Transparent;
            appearance20.BorderColor = System.Drawing.Color.Transparent;
            appearance20.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.aboutBtn.Appearance = appearance20;
            this.aboutBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.aboutBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.BorderColor = System.Drawing.Color.Transparent;
            appearance21.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.aboutBtn.HotTrackAppearance = appearance21;
            this.aboutBtn.Location = new System.Drawing.Point(186, 9);
            this.aboutBtn.Name = "aboutBtn";
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BorderColor = System.Drawing.Color.Transparent;
            appearance22.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.aboutBtn.PressedAppearance = appearance22;
            this.aboutBtn.ShowFocusRect = false;
            this.aboutBtn.ShowOutline = false;
            this.aboutBtn.Size = new System.Drawing.Size(40, 36);
            this.aboutBtn.TabIndex = 25;
            ultraToolTipInfo7.ToolTipText = "Application info";
            this.ultraToolTipManager.SetUltraToolTip(this.aboutBtn, ultraToolTipInfo7);
            this.aboutBtn.UseAppStyling = false;
            this.aboutBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.aboutBtn.Click += new System.EventHandler(this.aboutBtn_Click);
            // 
            // newBtn
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            appearance23.BorderColor = System.Drawing.Color.Transparent;
            appearance23.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.newBtn.Appearance = appearance23;
            this.newBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.newBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance24.BackColor = System.Drawing.Color.Transparent;
            appearance24.BorderColor = System.Drawing.Color.Transparent;
            appearance24.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.newBtn.HotTrackAppearance = appearance24;
            this.newBtn.Location = new System.Drawing.Point(79, -1);
            this.newBtn.Name = "newBtn";
            appearance25.BackColor = System.Drawing.Color.Transparent;
            appearance25.BorderColor = System.Drawing.Color.Transparent;
            appearance25.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.newBtn.PressedAppearance = appearance25;
            this.newBtn.ShowFocusRect = false;
            this.newBtn.ShowOutline = false;
            this.newBtn.Size = new System.Drawing.Size(40, 36);
            this.newBtn.TabIndex = 25;
            ultraToolTipInfo8.ToolTipText = "Log file menu";
            this.ultraToolTipManager.SetUltraToolTip(this.newBtn, ultraToolTipInfo8);
            this.newBtn.UseAppStyling = false;
            this.newBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.newBtn.Click += new System.EventHandler(this.newBtn_Click);
            // 
            // rstSzBtn
            // 
            this.rstSzBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.rstSzBtn.Location = new System.Drawing.Point(115, 18);
            this.rstSzBtn.Name = "rstSzBtn";
            this.rstSzBtn.Size = new System.Drawing.Size(34, 23);
            this.rstSzBtn.TabIndex = 18;
            this.rstSzBtn.Text = "Rst";
            this.rstSzBtn.Visible = false;
            this.rstSzBtn.Click += new System.EventHandler(this.rstSzBtn_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.Gainsboro;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.versionStatusLabel,
            this.statusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 715);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1022, 22);
            this.statusStrip.TabIndex = 20;
            this.statusStrip.Text = "statusStrip1";
            // 
            // versionStatusLabel
            // 
            this.versionStatusLabel.AutoSize = false;
            this.versionStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.versionStatusLabel.Name = "versionStatusLabel";
            this.versionStatusLabel.Size = new System.Drawing.Size(100, 17);
            this.versionStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusLabel
            // 
            this.statusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // rightPanel
            // 
            this.rightPanel.BackColor = System.Drawing.Color.White;
            this.rightPanel.Controls.Add(this.contentPanel);
            this.rightPanel.Controls.Add(this.leftPanel);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.Location = new System.Drawing.Point(0, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(1022, 715);
            this.rightPanel.TabIndex = 21;
            this.rightPanel.Resize += new System.EventHandler(this.rightPanel_Resize);
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.Transparent;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(230, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(792, 715);
            this.contentPanel.TabIndex = 20;
            this.contentPanel.Resize += new System.EventHandler(this.contentPanel_Resize);
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.Color.FromArgb(217, 222, 231);
            this.leftPanel.Controls.Add(this.tableLayoutPanel1);
            this.leftPanel.Controls.Add(this.GRID_NetWorth);
            this.leftPanel.Controls.Add(this.leftTopPanel);
            this.leftPanel.Controls.Add(this.leftBottomPanel);
            this.leftPanel.Controls.Add(this.panel2);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(230, 715);
            this.leftPanel.TabIndex = 19;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_Reports, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.GRID_Types, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 103);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(230, 567);
            this.tableLayoutPanel1.TabIndex = 25;
            // 
            // tableLayoutPanel_Reports
            // 
            this.tableLayoutPanel_Reports.ColumnCount = 1;
            this.tableLayoutPanel_Reports.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Reports.Controls.Add(this.ultraGroupBox1, 0, 0);
            this.tableLayoutPanel_Reports.Controls.Add(this.GRID_Report, 0, 1);
            this.tableLayoutPanel_Reports.Location = new System.Drawing.Point(3, 343);
            this.tableLayoutPanel_Reports.Name = "tableLayoutPanel_Reports";
            this.tableLayoutPanel_Reports.RowCount = 2;
            this.tableLayoutPanel_Reports.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel_Reports.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Reports.Size = new System.Drawing.Size(224, 198);
            this.tableLayoutPanel_Reports.TabIndex = 26;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Header3D;
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ultraGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(218, 2);
            this.ultraGroupBox1.TabIndex = 25;
            this.ultraGroupBox1.Visible = false;
            // 
            // GRID_Report
            // 
            this.GRID_Report.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GRID_Report.DataSource = this.bindingSource_REP;
            appearance26.BackColor = System.Drawing.Color.Transparent;
            appearance26.BackColor2 = System.Drawing.Color.Transparent;
            appearance26.FontData.Name = "Arial";
            appearance26.FontData.SizeInPoints = 8.25F;
            this.GRID_Report.DisplayLayout.Appearance = appearance26;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.Caption = "Section Name";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 100;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.Caption = "";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 210;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.Caption = "";
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn4.Width = 36;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            ultraGridBand1.GroupHeadersVisible = false;
            ultraGridBand1.Indentation = 0;
            ultraGridBand1.IndentationGroupByRow = 0;
            this.GRID_Report.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.GRID_Report.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance27.BackColor = System.Drawing.Color.Transparent;
            this.GRID_Report.DisplayLayout.EmptyRowSettings.CellAppearance = appearance27;
            appearance28.BackColor = System.Drawing.Color.Transparent;
            this.GRID_Report.DisplayLayout.EmptyRowSettings.EmptyAreaAppearance = appearance28;
            appearance29.BackColor = System.Drawing.Color.Transparent;
            this.GRID_Report.DisplayLayout.EmptyRowSettings.RowAppearance = appearance29;
            appearance30.BackColor = System.Drawing.Color.Transparent;
            appearance30.FontData.Name = "Arial";
            appearance30.FontData.SizeInPoints = 8F;
            this.GRID_Report.DisplayLayout.GroupByBox.Appearance = appearance30;
            appearance31.BackColor = System.Drawing.Color.Transparent;
            appearance31.BackColor2 = System.Drawing.Color.Transparent;
            this.GRID_Report.DisplayLayout.GroupByBox.BandLabelAppearance = appearance31;
            this.GRID_Report.DisplayLayout.GroupByBox.BandLabelBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_Report.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_Report.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_Report.DisplayLayout.GroupByBox.ButtonConnectorStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_Report.DisplayLayout.GroupByBox.Hidden = true;
            appearance32.BackColor = System.Drawing.Color.Transparent;
            appearance32.ForeColor = System.Drawing.Color.Gray;
            this.GRID_Report.DisplayLayout.GroupByBox.PromptAppearance = appearance32;
            this.GRID_Report.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID_Report.DisplayLayout.MaxRowScrollRegions = 1;
            appearance33.BackColor = System.Drawing.Color.FromArgb(111, 166, 222);
            appearance33.BackColor2 = System.Drawing.Color.FromArgb(30, 108, 187);
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID_Report.DisplayLayout.Override.ActiveRowAppearance = appearance33;
            this.GRID_Report.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID_Report.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.GRID_Report.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.GRID_Report.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.GRID_Report.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.GRID_Report.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance34.BackColor = System.Drawing.Color.Transparent;
            this.GRID_Report.DisplayLayout.Override.CardAreaAppearance = appearance34;
            this.GRID_Report.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.GRID_Report.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            appearance35.BackColor = System.Drawing.Color.Transparent;
            appearance35.BackColor2 = System.Drawing.Color.Transparent;
            this.GRID_Report.DisplayLayout.Override.GroupByColumnHeaderAppearance = appearance35;
            appearance36.BackColor = System.Drawing.Color.Transparent;
            appearance36.BackColor2 = System.Drawing.Color.Transparent;
            appearance36.BorderColor = System.Drawing.Color.Transparent;
            this.GRID_Report.DisplayLayout.Override.GroupByRowAppearance = appearance36;
            this.GRID_Report.DisplayLayout.Override.GroupByRowExpansionStyle = Infragistics.Win.UltraWinGrid.GroupByRowExpansionStyle.Disabled;
            this.GRID_Report.DisplayLayout.Override.GroupByRowInitialExpansionState = Infragistics.Win.UltraWinGrid.GroupByRowInitialExpansionState.Expanded;
            this.GRID_Report.DisplayLayout.Override.GroupByRowSpacingAfter = 5;
            this.GRID_Report.DisplayLayout.Override.GroupByRowSpacingBefore = 5;
            appearance37.BackColor = System.Drawing.Color.FromArgb(98, 98, 90);
            appearance37.BackColor2 = System.Drawing.Color.FromArgb(36, 36, 36);
            appearance37.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance37.FontData.BoldAsString = "False";
            appearance37.FontData.Name = "Arial";
            appearance37.FontData.SizeInPoints = 8.25F;
            appearance37.ForeColor = System.Drawing.Color.White;
            appearance37.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID_Report.DisplayLayout.Override.HeaderAppearance = appearance37;
            this.GRID_Report.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.GRID_Report.DisplayLayout.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
            appearance38.BackColor = System.Drawing.Color.FromArgb(241, 245, 250);
            this.GRID_Report.DisplayLayout.Override.RowAlternateAppearance = appearance38;
            appearance39.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            appearance39.FontData.Name = "Arial";
            appearance39.FontData.SizeInPoints = 8F;
            appearance39.ForeColor = System.Drawing.Color.DimGray;
            this.GRID_Report.DisplayLayout.Override.RowAppearance = appearance39;
            appearance40.BackColor = System.Drawing.Color.FromArgb(89, 135, 214);
            appearance40.BackColor2 = System.Drawing.Color.FromArgb(7, 59, 150);
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID_Report.DisplayLayout.Override.RowSelectorAppearance = appearance40;
            this.GRID_Report.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.GRID_Report.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance41.BackColor = System.Drawing.Color.FromArgb(61, 128, 223);
            appearance41.BackColor2 = System.Drawing.Color.FromArgb(81, 148, 243);
            appearance41.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID_Report.DisplayLayout.Override.SelectedRowAppearance = appearance41;
            this.GRID_Report.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID_Report.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance42.BackColor = System.Drawing.Color.Red;
            appearance42.BorderColor = System.Drawing.Color.Lime;
            scrollBarLook1.ThumbAppearance = appearance42;
            this.GRID_Report.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.GRID_Report.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID_Report.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.GRID_Report.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID_Report.Location = new System.Drawing.Point(3, 13);
            this.GRID_Report.Name = "GRID_Report";
            this.GRID_Report.Size = new System.Drawing.Size(218, 182);
            this.GRID_Report.TabIndex = 25;
            this.GRID_Report.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_Accounts2_InitializeLayout);
            this.GRID_Report.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_Accounts2_InitializeRow);
            this.GRID_Report.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.GRID_Accounts2_InitializeGroupByRow);
            this.GRID_Report.AfterRowActivate += new System.EventHandler(this.GRID_NetWorth_AfterRowActivate);
            this.GRID_Report.AfterRowsDeleted += new System.EventHandler(this.GRID_Report_AfterRowsDeleted);
            this.GRID_Report.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.GRID_BeforeRowActivate);
            this.GRID_Report.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.GRID_Report_BeforeSelectChange);
            this.GRID_Report.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.GRID_Report_BeforeRowsDeleted);
            this.GRID_Report.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.GRID_Report_DoubleClickRow);
            // 
            // bindingSource_REP
            // 
            this.bindingSource_REP.DataMember = "MenuTable";
            this.bindingSource_REP.DataSource = this.menuDS_NW;
            // 
            // menuDS_NW
            // 
            this.menuDS_NW.DataSetName = "MenuDS";
            this.menuDS_NW.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // GRID_Types
            // 
            this.GRID_Types.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GRID_Types.DataSource = this.menuBindingSource_TYP;
            appearance43.BackColor = System.Drawing.Color.Transparent;
            appearance43.BackColor2 = System.Drawing.Color.Transparent;
            appearance43.FontData.Name = "Arial";
            appearance43.FontData.SizeInPoints = 8.25F;
            this.GRID_Types.DisplayLayout.Appearance = appearance43;
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.Caption = "Section Name";
            ultraGridColumn5.Header.VisiblePosition = 0;
            ultraGridColumn5.Width = 100;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            ultraGridColumn6.Header.Caption = "";
            ultraGridColumn6.Header.VisiblePosition = 1;
            ultraGridColumn6.Width = 190;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.Header.VisiblePosition = 2;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn8.Header.Caption = "";
            ultraGridColumn8.Header.VisiblePosition = 3;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Width = 36;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8});
            ultraGridBand2.GroupHeadersVisible = false;
            ultraGridBand2.Indentation = 0;
            ultraGridBand2.IndentationGroupByRow = 0;
            this.GRID_Types.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.GRID_Types.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_Types.DisplayLayout.ColScrollRegions.Add(colScrollRegion1);
            this.GRID_Types.DisplayLayout.ColScrollRegions.Add(colScrollRegion2);
            appearance44.BackColor = System.Drawing.Color.Transparent;
            this.GRID_Types.DisplayLayout.EmptyRowSettings.CellAppearance = appearance44;
            appearance45.BackColor = System.Drawing.Color.Transparent;
            this.GRID_Types.DisplayLayout.EmptyRowSettings.EmptyAreaAppearance = appearance45;
            appearance46.BackColor = System.Drawing.Color.Transparent;
            this.GRID_Types.DisplayLayout.EmptyRowSettings.RowAppearance = appearance46;
            appearance47.BackColor = System.Drawing.Color.Transparent;
            appearance47.FontData.Name = "Arial";
            appearance47.FontData.SizeInPoints = 8F;
            this.GRID_Types.DisplayLayout.GroupByBox.Appearance = appearance47;
            appearance48.BackColor = System.Drawing.Color.Transparent;
            appearance48.BackColor2 = System.Drawing.Color.Transparent;
            this.GRID_Types.DisplayLayout.GroupByBox.BandLabelAppearance = appearance48;
            this.GRID_Types.DisplayLayout.GroupByBox.BandLabelBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_Types.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_Types.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_Types.DisplayLayout.GroupByBox.ButtonConnectorStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_Types.DisplayLayout.GroupByBox.Hidden = true;
            appearance49.BackColor = System.Drawing.Color.Transparent;
            appearance49.ForeColor = System.Drawing.Color.Gray;
            this.GRID_Types.DisplayLayout.GroupByBox.PromptAppearance = appearance49;
            this.GRID_Types.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID_Types.DisplayLayout.MaxRowScrollRegions = 1;
            appearance50.BackColor = System.Drawing.Color.FromArgb(111, 166, 222);
            appearance50.BackColor2 = System.Drawing.Color.FromArgb(30, 108, 187);
            appearance50.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID_Types.DisplayLayout.Override.ActiveRowAppearance = appearance50;
            this.GRID_Types.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID_Types.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.GRID_Types.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.GRID_Types.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.GRID_Types.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID_Types.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance51.BackColor = System.Drawing.Color.Transparent;
            this.GRID_Types.DisplayLayout.Override.CardAreaAppearance = appearance51;
            this.GRID_Types.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.GRID_Types.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            appearance52.BackColor = System.Drawing.Color.Transparent;
            appearance52.BackColor2 = System.Drawing.Color.Transparent;
            this.GRID_Types.DisplayLayout.Override.GroupByColumnHeaderAppearance = appearance52;
            appearance53.BackColor = System.Drawing.Color.Transparent;
            appearance53.BackColor2 = System.Drawing.Color.Transparent;
            appearance53.BorderColor = System.Drawing.Color.Transparent;
            this.GRID_Types.DisplayLayout.Override.GroupByRowAppearance = appearance53;
            this.GRID_Types.DisplayLayout.Override.GroupByRowExpansionStyle = Infragistics.Win.UltraWinGrid.GroupByRowExpansionStyle.Disabled;
            this.GRID_Types.DisplayLayout.Override.GroupByRowInitialExpansionState = Infragistics.Win.UltraWinGrid.GroupByRowInitialExpansionState.Expanded;
            this.GRID_Types.DisplayLayout.Override.GroupByRowSpacingAfter = 5;
            this.GRID_Types.DisplayLayout.Override.GroupByRowSpacingBefore = 5;
            appearance54.BackColor = System.Drawing.Color.FromArgb(98, 98, 90);
            appearance54.BackColor2 = System.Drawing.Color.FromArgb(36, 36, 36);
            appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance54.FontData.BoldAsString = "False";
            appearance54.FontData.Name = "Arial";
            appearance54.FontData.SizeInPoints = 8.25F;
            appearance54.ForeColor = System.Drawing.Color.White;
            appearance54.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID_Types.DisplayLayout.Override.HeaderAppearance = appearance54;
            this.GRID_Types.DisplayLayout.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
            appearance55.BackColor = System.Drawing.Color.FromArgb(241, 245, 250);
            this.GRID_Types.DisplayLayout.Override.RowAlternateAppearance = appearance55;
            appearance56.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            appearance56.FontData.Name = "Arial";
            appearance56.FontData.SizeInPoints = 8F;
            appearance56.ForeColor = System.Drawing.Color.DimGray;
            this.GRID_Types.DisplayLayout.Override.RowAppearance = appearance56;
            appearance57.BackColor = System.Drawing.Color.FromArgb(89, 135, 214);
            appearance57.BackColor2 = System.Drawing.Color.FromArgb(7, 59, 150);
            appearance57.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID_Types.DisplayLayout.Override.RowSelectorAppearance = appearance57;
            this.GRID_Types.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.GRID_Types.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance58.BackColor = System.Drawing.Color.FromArgb(61, 128, 223);
            appearance58.BackColor2 = System.Drawing.Color.FromArgb(81, 148, 243);
            appearance58.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID_Types.DisplayLayout.Override.SelectedRowAppearance = appearance58;
            this.GRID_Types.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID_Types.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance59.BackColor = System.Drawing.Color.Red;
            appearance59.BorderColor = System.Drawing.Color.Lime;
            scrollBarLook2.ThumbAppearance = appearance59;
            this.GRID_Types.DisplayLayout.ScrollBarLook = scrollBarLook2;
            this.GRID_Types.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID_Types.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.GRID_Types.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID_Types.Location = new System.Drawing.Point(3, 3);
            this.GRID_Types.Name = "GRID_Types";
            this.GRID_Types.Size = new System.Drawing.Size(224, 334);
            this.GRID_Types.TabIndex = 24;
            this.GRID_Types.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_Accounts2_InitializeLayout);
            this.GRID_Types.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_Accounts2_InitializeRow);
            this.GRID_Types.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.GRID_Accounts2_InitializeGroupByRow);
            this.GRID_Types.AfterRowActivate += new System.EventHandler(this.GRID_NetWorth_AfterRowActivate);
            this.GRID_Types.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.GRID_BeforeRowActivate);
            // 
            // menuBindingSource_TYP
            // 
            this.menuBindingSource_TYP.DataMember = "MenuTable";
            this.menuBindingSource_TYP.DataSource = this.menuDS_NW;
            // 
            // GRID_NetWorth
            // 
            this.GRID_NetWorth.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GRID_NetWorth.DataSource = this.menuBindingSource_NW;
            appearance60.BackColor = System.Drawing.Color.Transparent;
            appearance60.BackColor2 = System.Drawing.Color.Transparent;
            appearance60.FontData.Name = "Arial";
            appearance60.FontData.SizeInPoints = 8.25F;
            this.GRID_NetWorth.DisplayLayout.Appearance = appearance60;
            ultraGridBand3.ColHeadersVisible = false;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn9.Header.Caption = "Section Name";
            ultraGridColumn9.Header.VisiblePosition = 0;
            ultraGridColumn9.Width = 100;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn10.Header.Caption = "";
            ultraGridColumn10.Header.VisiblePosition = 1;
            ultraGridColumn10.Width = 190;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn11.Header.VisiblePosition = 2;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn12.Header.Caption = "";
            ultraGridColumn12.Header.VisiblePosition = 3;
            ultraGridColumn12.Width = 36;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12});
            ultraGridBand3.GroupHeadersVisible = false;
            ultraGridBand3.Indentation = 0;
            ultraGridBand3.IndentationGroupByRow = 0;
            this.GRID_NetWorth.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.GRID_NetWorth.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance61.BackColor = System.Drawing.Color.Transparent;
            this.GRID_NetWorth.DisplayLayout.EmptyRowSettings.CellAppearance = appearance61;
            appearance62.BackColor = System.Drawing.Color.Transparent;
            this.GRID_NetWorth.DisplayLayout.EmptyRowSettings.EmptyAreaAppearance = appearance62;
            appearance63.BackColor = System.Drawing.Color.Transparent;
            this.GRID_NetWorth.DisplayLayout.EmptyRowSettings.RowAppearance = appearance63;
            appearance64.BackColor = System.Drawing.Color.Transparent;
            appearance64.FontData.Name = "Arial";
            appearance64.FontData.SizeInPoints = 8F;
            this.GRID_NetWorth.DisplayLayout.GroupByBox.Appearance = appearance64;
            appearance65.BackColor = System.Drawing.Color.Transparent;
            appearance65.BackColor2 = System.Drawing.Color.Transparent;
            this.GRID_NetWorth.DisplayLayout.GroupByBox.BandLabelAppearance = appearance65;
            this.GRID_NetWorth.DisplayLayout.GroupByBox.BandLabelBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_NetWorth.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_NetWorth.DisplayLayout.GroupByBox.ButtonBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_NetWorth.DisplayLayout.GroupByBox.ButtonConnectorStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.GRID_NetWorth.DisplayLayout.GroupByBox.Hidden = true;
            appearance66.BackColor = System.Drawing.Color.Transparent;
            appearance66.ForeColor = System.Drawing.Color.Gray;
            this.GRID_NetWorth.DisplayLayout.GroupByBox.PromptAppearance = appearance66;
            this.GRID_NetWorth.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID_NetWorth.DisplayLayout.MaxRowScrollRegions = 1;
            appearance67.BackColor = System.Drawing.Color.FromArgb(111, 166, 222);
            appearance67.BackColor2 = System.Drawing.Color.FromArgb(30, 108, 187);
            appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID_NetWorth.DisplayLayout.Override.ActiveRowAppearance = appearance67;
            this.GRID_NetWorth.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID_NetWorth.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.GRID_NetWorth.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.GRID_NetWorth.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.GRID_NetWorth.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID_NetWorth.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance68.BackColor = System.Drawing.Color.Transparent;
            this.GRID_NetWorth.DisplayLayout.Override.CardAreaAppearance = appearance68;
            this.GRID_NetWorth.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.GRID_NetWorth.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            appearance69.BackColor = System.Drawing.Color.Transparent;
            appearance69.BackColor2 = System.Drawing.Color.Transparent;
            this.GRID_NetWorth.DisplayLayout.Override.GroupByColumnHeaderAppearance = appearance69;
            appearance70.BackColor = System.Drawing.Color.Transparent;
            appearance70.BackColor2 = System.Drawing.Color.Transparent;
            appearance70.BorderColor = System.Drawing.Color.Transparent;
            this.GRID_NetWorth.DisplayLayout.Override.GroupByRowAppearance = appearance70;
            this.GRID_NetWorth.DisplayLayout.Override.GroupByRowExpansionStyle = Infragistics.Win.UltraWinGrid.GroupByRowExpansionStyle.Disabled;
            this.GRID_NetWorth.DisplayLayout.Override.GroupByRowInitialExpansionState = Infragistics.Win.UltraWinGrid.GroupByRowInitialExpansionState.Expanded;
            this.GRID_NetWorth.DisplayLayout.Override.GroupByRowSpacingAfter = 5;
            this.GRID_NetWorth.DisplayLayout.Override.GroupByRowSpacingBefore = 5;
            appearance71.BackColor = System.Drawing.Color.FromArgb(98, 98, 90);
            appearance71.BackColor2 = System.Drawing.Color.FromArgb(36, 36, 36);
            appearance71.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance71.FontData.BoldAsString = "False";
            appearance71.FontData.Name = "Arial";
            appearance71.FontData.SizeInPoints = 8.25F;
            appearance71.ForeColor = System.Drawing.Color.White;
            appearance71.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID_NetWorth.DisplayLayout.Override.HeaderAppearance = appearance71;
            this.GRID_NetWorth.DisplayLayout.Override.HeaderPlacement = Infragistics.Win.UltraWinGrid.HeaderPlacement.FixedOnTop;
            appearance72.BackColor = System.Drawing.Color.FromArgb(241, 245, 250);
            this.GRID_NetWorth.DisplayLayout.Override.RowAlternateAppearance = appearance72;
            appearance73.BorderColor = System.Drawing.Color.FromArgb(217, 217, 217);
            appearance73.FontData.Name = "Arial";
            appearance73.FontData.SizeInPoints = 8F;
            appearance73.ForeColor = System.Drawing.Color.DimGray;
            this.GRID_NetWorth.DisplayLayout.Override.RowAppearance = appearance73;
            appearance74.BackColor = System.Drawing.Color.FromArgb(89, 135, 214);
            appearance74.BackColor2 = System.Drawing.Color.FromArgb(7, 59, 150);
            appearance74.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID_NetWorth.DisplayLayout.Override.RowSelectorAppearance = appearance74;
            this.GRID_NetWorth.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.GRID_NetWorth.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance75.BackColor = System.Drawing.Color.FromArgb(61, 128, 223);
            appearance75.BackColor2 = System.Drawing.Color.FromArgb(81, 148, 243);
            appearance75.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID_NetWorth.DisplayLayout.Override.SelectedRowAppearance = appearance75;
            this.GRID_NetWorth.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID_NetWorth.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance76.BackColor = System.Drawing.Color.Red;
            appearance76.BorderColor = System.Drawing.Color.Lime;
            scrollBarLook3.ThumbAppearance = appearance76;
            this.GRID_NetWorth.DisplayLayout.ScrollBarLook = scrollBarLook3;
            this.GRID_NetWorth.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            this.GRID_NetWorth.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID_NetWorth.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.GRID_NetWorth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID_NetWorth.Location = new System.Drawing.Point(0, 41);
            this.GRID_NetWorth.Name = "GRID_NetWorth";
            this.GRID_NetWorth.Size = new System.Drawing.Size(224, 65);
            this.GRID_NetWorth.TabIndex = 22;
            this.GRID_NetWorth.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_Accounts2_InitializeLayout);
            this.GRID_NetWorth.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_Accounts2_InitializeRow);
            this.GRID_NetWorth.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.GRID_Accounts2_InitializeGroupByRow);
            this.GRID_NetWorth.AfterRowActivate += new System.EventHandler(this.GRID_NetWorth_AfterRowActivate);
            this.GRID_NetWorth.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.GRID_BeforeRowActivate);
            // 
            // menuBindingSource_NW
            // 
            this.menuBindingSource_NW.DataMember = "MenuTable";
            this.menuBindingSource_NW.DataSource = this.menuDS_NW;
            // 
            // leftTopPanel
            // 
            appearance77.BackColor = System.Drawing.Color.Transparent;
            this.leftTopPanel.Appearance = appearance77;
            this.leftTopPanel.ClientArea.Controls.Add(this.newBtn);
            this.leftTopPanel.ClientArea.Controls.Add(this.reportButton);
            this.leftTopPanel.ClientArea.Controls.Add(this.newStateBtn);
            this.leftTopPanel.ClientArea.Controls.Add(this.preferencesBtn);
            this.leftTopPanel.ClientArea.Controls.Add(this.ultraGroupBoxTop);
            this.leftTopPanel.Location = new System.Drawing.Point(0, 0);
            this.leftTopPanel.Name = "leftTopPanel";
            this.leftTopPanel.Size = new System.Drawing.Size(230, 40);
            this.leftTopPanel.TabIndex = 21;
            // 
            // ultraGroupBoxTop
            // 
            this.ultraGroupBoxTop.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Header3D;
            this.ultraGroupBoxTop.Location = new System.Drawing.Point(4, 37);
            this.ultraGroupBoxTop.Name = "ultraGroupBoxTop";
            this.ultraGroupBoxTop.Size = new System.Drawing.Size(221, 3);
            this.ultraGroupBoxTop.TabIndex = 2;
            this.ultraGroupBoxTop.Visible = false;
            // 
            // leftBottomPanel
            // 
            appearance78.BackColor = System.Drawing.Color.Transparent;
            appearance78.BackColor2 = System.Drawing.Color.Transparent;
            this.leftBottomPanel.Appearance = appearance78;
            this.leftBottomPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.leftBottomPanel.Controls.Add(this.aboutBtn);
            this.leftBottomPanel.Controls.Add(this.ultraGroupBox2);
            this.leftBottomPanel.Controls.Add(this.editReportBtn);
            this.leftBottomPanel.Controls.Add(this.delReportBtn);
            this.leftBottomPanel.Controls.Add(this.addReportBtn);
            this.leftBottomPanel.Controls.Add(this.testInputBtn);
            this.leftBottomPanel.Controls.Add(this.testBtn);
            this.leftBottomPanel.Controls.Add(this.rstSzBtn);
            this.leftBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.leftBottomPanel.Location = new System.Drawing.Point(0, 667);
            this.leftBottomPanel.Name = "leftBottomPanel";
            this.leftBottomPanel.Size = new System.Drawing.Size(230, 47);
            this.leftBottomPanel.TabIndex = 1;
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Header3D;
            this.ultraGroupBox2.Location = new System.Drawing.Point(5, 1);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(221, 3);
            this.ultraGroupBox2.TabIndex = 25;
            // 
            // testInputBtn
            // 
            this.testInputBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.testInputBtn.Location = new System.Drawing.Point(115, 18);
            this.testInputBtn.Name = "testInputBtn";
            this.testInputBtn.Size = new System.Drawing.Size(34, 23);
            this.testInputBtn.TabIndex = 21;
            this.testInputBtn.Text = "In";
            this.testInputBtn.Visible = false;
            this.testInputBtn.Click += new System.EventHandler(this.testInputBtn_Click);
            // 
            // testBtn
            // 
            this.testBtn.Location = new System.Drawing.Point(115, 9);
            this.testBtn.Name = "testBtn";
            this.testBtn.Size = new System.Drawing.Size(25, 23);
            this.testBtn.TabIndex = 20;
            this.testBtn.Text = "T";
            this.testBtn.Visible = false;
            this.testBtn.Click += new System.EventHandler(this.testBtn_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(207, 212, 221);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 714);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(230, 1);
            this.panel2.TabIndex = 0;
            // 
            // startTimer
            // 
            this.startTimer.Interval = 500;
            this.startTimer.Tick += new System.EventHandler(this.startTimer_Tick);
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxEditTagMenuItem,
            this.menuItem1,
            this.exportToExcelAction});
            // 
            // ctxEditTagMenuItem
            // 
            this.ctxEditTagMenuItem.DefaultItem = true;
            this.ctxEditTagMenuItem.Index = 0;
            this.ctxEditTagMenuItem.Tag = "edit";
            this.ctxEditTagMenuItem.Text = "Show account history ... ";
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
            // 
            // contextMenuAdd
            // 
            this.contextMenuAdd.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.addLogAction,
            this.addReportAction});
            // 
            // addLogAction
            // 
            this.addLogAction.DefaultItem = true;
            this.addLogAction.Index = 0;
            this.addLogAction.Text = "Add new monthly financial state";
            this.addLogAction.Click += new System.EventHandler(this.addLogAction_Click);
            // 
            // addReportAction
            // 
            this.addReportAction.Index = 1;
            this.addReportAction.Tag = "addLog";
            this.addReportAction.Text = "Add new report";
            this.addReportAction.Click += new System.EventHandler(this.addReportAction_Click);
            // 
            // guiCreateTimer
            // 
            this.guiCreateTimer.Interval = 500;
            this.guiCreateTimer.Tick += new System.EventHandler(this.guiCreateTimer_Tick);
            // 
            // menuBindingSource_AL
            // 
            this.menuBindingSource_AL.DataMember = "MenuTable";
            this.menuBindingSource_AL.DataSource = this.menuDS_NW;
            // 
            // accountsBindingSource2
            // 
            this.accountsBindingSource2.DataMember = "ACCOUNTS";
            this.accountsBindingSource2.DataSource = this.accountDefs2;
            // 
            // accountDefs2
            // 
            this.accountDefs2.DataSetName = "AccountDefs2";
            this.accountDefs2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // menuDS_AL
            // 
            this.menuDS_AL.DataSetName = "MenuDS";
            this.menuDS_AL.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // menuDS_Typ
            // 
            this.menuDS_Typ.DataSetName = "MenuDS";
            this.menuDS_Typ.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // menuDS_Report
            // 
            this.menuDS_Report.DataSetName = "MenuDS";
            this.menuDS_Report.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1022, 737);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.statusStrip);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.MinimumSize = new System.Drawing.Size(700, 480);
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.Text = "Net Worth Tracker";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MainForm_HelpButtonClicked);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResizeBegin += new System.EventHandler(this.MainForm_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.MainForm_ResizeEnd);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.MainForm_Layout);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.rightPanel.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel_Reports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID_Report)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_REP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuDS_NW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID_Types)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBindingSource_TYP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRID_NetWorth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBindingSource_NW)).EndInit();
            this.leftTopPanel.ClientArea.ResumeLayout(false);
            this.leftTopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftBottomPanel)).EndInit();
            this.leftBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuBindingSource_AL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsBindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuDS_AL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuDS_Typ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuDS_Report)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager;
        private Infragistics.Win.Misc.UltraButton rstSzBtn;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel versionStatusLabel;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraGroupBox leftBottomPanel;
        private Infragistics.Win.Misc.UltraButton testBtn;
        private Infragistics.Win.Misc.UltraPanel leftTopPanel;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxTop;
        private Infragistics.Win.Misc.UltraButton testInputBtn;
        private System.Windows.Forms.Panel contentPanel;
        private Infragistics.Win.Misc.UltraButton preferencesBtn;
        private System.Windows.Forms.BindingSource accountsBindingSource2;
        private NWApp.DataDef.AccountDefs2 accountDefs2;
        private Infragistics.Win.UltraWinGrid.UltraGrid GRID_NetWorth;
        private NWApp.DataDef.MenuDS menuDS_NW;
        private System.Windows.Forms.BindingSource menuBindingSource_NW;
        private Infragistics.Win.UltraWinGrid.UltraGrid GRID_Types;
        private NWApp.DataDef.MenuDS menuDS_AL;
        private NWApp.DataDef.MenuDS menuDS_Typ;
        private System.Windows.Forms.BindingSource menuBindingSource_AL;
        private System.Windows.Forms.BindingSource menuBindingSource_TYP;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Infragistics.Win.UltraWinGrid.UltraGrid GRID_Report;
        private NWApp.DataDef.MenuDS menuDS_Report;
        private System.Windows.Forms.BindingSource bindingSource_REP;
        private Infragistics.Win.Misc.UltraButton delReportBtn;
        private Infragistics.Win.Misc.UltraButton addReportBtn;
        private Infragistics.Win.Misc.UltraButton editReportBtn;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Reports;
        private System.Windows.Forms.Timer startTimer;
        public Infragistics.Win.Misc.UltraButton newStateBtn;
        private System.Windows.Forms.ContextMenu contextMenuGrid;
        private System.Windows.Forms.MenuItem ctxEditTagMenuItem;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem exportToExcelAction;
        private System.Windows.Forms.ContextMenu contextMenuAdd;
        private System.Windows.Forms.MenuItem addReportAction;
        private System.Windows.Forms.MenuItem addLogAction;
        private System.Windows.Forms.Timer guiCreateTimer;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.Misc.UltraButton reportButton;
        private Infragistics.Win.Misc.UltraButton aboutBtn;
        private Infragistics.Win.Misc.UltraButton newBtn;
    }
}
