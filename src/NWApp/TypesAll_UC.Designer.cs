namespace NWApp 
{
	partial class TypesAll_UC
	{
		private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraPanel bgPanel;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Export grid to Excel", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TYPES", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Amount");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TYPES_ACCOUNTS");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TYPES_ACCOUNTS", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsLiability");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Amount");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Liability", 0);
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tag1", 1);
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tag2", 2);
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tag3", 3);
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
            this.bgPanel = new Infragistics.Win.Misc.UltraPanel();
            this.exportBtn = new Infragistics.Win.Misc.UltraButton();
            this.expandAllBtn = new Infragistics.Win.Misc.UltraButton();
            this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.typesAll = new NWApp.DataDef.TypesAll();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuGrid = new System.Windows.Forms.ContextMenu();
            this.ctxEditTagMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.gridExport = new System.Windows.Forms.MenuItem();
            this.ultraGridExcelExporter = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.bgPanel.ClientArea.SuspendLayout();
            this.bgPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typesAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bgPanel
            // 
            this.bgPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Tiled;
            this.bgPanel.Appearance = appearance1;
            // 
            // bgPanel.ClientArea
            // 
            this.bgPanel.ClientArea.Controls.Add(this.exportBtn);
            this.bgPanel.ClientArea.Controls.Add(this.expandAllBtn);
            this.bgPanel.ClientArea.Controls.Add(this.GRID);
            this.bgPanel.Location = new System.Drawing.Point(0, 0);
            this.bgPanel.Name = "bgPanel";
            this.bgPanel.Size = new System.Drawing.Size(1089, 684);
            this.bgPanel.TabIndex = 0;
            // 
            // exportBtn
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            this.exportBtn.Appearance = appearance7;
            this.exportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.exportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            this.exportBtn.HotTrackAppearance = appearance8;
            this.exportBtn.Location = new System.Drawing.Point(553, 14);
            this.exportBtn.Name = "exportBtn";
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.BorderColor = System.Drawing.Color.Transparent;
            this.exportBtn.PressedAppearance = appearance9;
            this.exportBtn.ShowFocusRect = false;
            this.exportBtn.ShowOutline = false;
            this.exportBtn.Size = new System.Drawing.Size(24, 24);
            this.exportBtn.TabIndex = 136;
            ultraToolTipInfo1.ToolTipText = "Export grid to Excel";
            this.ultraToolTipManager.SetUltraToolTip(this.exportBtn, ultraToolTipInfo1);
            this.exportBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.exportBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.exportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            // 
            // expandAllBtn
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BorderColor = System.Drawing.Color.Transparent;
            appearance2.TextHAlignAsString = "Center";
            appearance2.TextVAlignAsString = "Middle";
            this.expandAllBtn.Appearance = appearance2;
            this.expandAllBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.expandAllBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BorderColor = System.Drawing.Color.Transparent;
            this.expandAllBtn.HotTrackAppearance = appearance3;
            this.expandAllBtn.Location = new System.Drawing.Point(31, 14);
            this.expandAllBtn.Name = "expandAllBtn";
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            this.expandAllBtn.PressedAppearance = appearance4;
            this.expandAllBtn.ShowFocusRect = false;
            this.expandAllBtn.ShowOutline = false;
            this.expandAllBtn.Size = new System.Drawing.Size(67, 25);
            this.expandAllBtn.TabIndex = 132;
            this.expandAllBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.expandAllBtn.Click += new System.EventHandler(this.expandAllBtn_Click);
            // 
            // GRID
            // 
            this.GRID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GRID.DataSource = this.typesAll;
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.BorderColor = System.Drawing.Color.DarkGray;
            appearance10.FontData.Name = "Arial";
            appearance10.FontData.SizeInPoints = 8.25F;
            this.GRID.DisplayLayout.Appearance = appearance10;
            ultraGridColumn16.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn16.Header.VisiblePosition = 0;
            ultraGridColumn16.Hidden = true;
            ultraGridColumn16.Width = 347;
            ultraGridColumn17.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn17.Header.Caption = "Type Name";
            ultraGridColumn17.Header.VisiblePosition = 1;
            ultraGridColumn17.Width = 402;
            ultraGridColumn18.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance11.FontData.BoldAsString = "True";
            appearance11.TextHAlignAsString = "Right";
            ultraGridColumn18.CellAppearance = appearance11;
            ultraGridColumn18.Format = "C2";
            appearance12.TextHAlignAsString = "Center";
            ultraGridColumn18.Header.Appearance = appearance12;
            ultraGridColumn18.Header.Caption = "Current Amount";
            ultraGridColumn18.Header.VisiblePosition = 2;
            ultraGridColumn18.Width = 153;
            ultraGridColumn19.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn19.Header.VisiblePosition = 3;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19});
            ultraGridColumn22.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn22.Header.VisiblePosition = 0;
            ultraGridColumn22.Hidden = true;
            ultraGridColumn22.Width = 328;
            ultraGridColumn23.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn23.Header.Caption = "Account Name";
            ultraGridColumn23.Header.VisiblePosition = 1;
            ultraGridColumn23.Width = 383;
            ultraGridColumn24.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn24.Header.VisiblePosition = 3;
            ultraGridColumn24.Hidden = true;
            ultraGridColumn25.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance13.TextHAlignAsString = "Right";
            ultraGridColumn25.CellAppearance = appearance13;
            ultraGridColumn25.Format = "C2";
            appearance14.TextHAlignAsString = "Center";
            ultraGridColumn25.Header.Appearance = appearance14;
            ultraGridColumn25.Header.Caption = "Current Amount";
            ultraGridColumn25.Header.VisiblePosition = 2;
            ultraGridColumn25.Width = 153;
            ultraGridColumn26.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn26.Header.VisiblePosition = 4;
            ultraGridColumn26.Hidden = true;
            ultraGridColumn27.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance18.FontData.SizeInPoints = 7F;
            appearance18.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance18.TextHAlignAsString = "Center";
            appearance18.TextVAlignAsString = "Middle";
            ultraGridColumn27.CellAppearance = appearance18;
            appearance19.TextHAlignAsString = "Center";
            ultraGridColumn27.Header.Appearance = appearance19;
            ultraGridColumn27.Header.Caption = "Kind";
            ultraGridColumn27.Header.VisiblePosition = 5;
            ultraGridColumn27.Width = 100;
            ultraGridColumn28.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance23.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance23.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn28.CellAppearance = appearance23;
            appearance24.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            ultraGridColumn28.CellButtonAppearance = appearance24;
            ultraGridColumn28.DataType = typeof(System.Drawing.Bitmap);
            appearance25.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            ultraGridColumn28.FilterCellAppearance = appearance25;
            ultraGridColumn28.Header.Caption = "";
            ultraGridColumn28.Header.VisiblePosition = 6;
            appearance26.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            ultraGridColumn28.MergedCellAppearance = appearance26;
            ultraGridColumn28.Width = 30;
            ultraGridColumn29.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance27.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance27.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn29.CellAppearance = appearance27;
            ultraGridColumn29.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn29.Header.Caption = "";
            ultraGridColumn29.Header.VisiblePosition = 7;
            ultraGridColumn29.Width = 30;
            ultraGridColumn30.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance28.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance28.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn30.CellAppearance = appearance28;
            ultraGridColumn30.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn30.Header.Caption = "";
            ultraGridColumn30.Header.VisiblePosition = 8;
            ultraGridColumn30.Width = 30;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30});
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance29.BackColor = System.Drawing.Color.Transparent;
            appearance29.BorderColor = System.Drawing.Color.Transparent;
            appearance29.FontData.Name = "Arial";
            appearance29.FontData.SizeInPoints = 8F;
            this.GRID.DisplayLayout.GroupByBox.Appearance = appearance29;
            appearance30.BorderColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.GroupByBox.BandLabelAppearance = appearance30;
            this.GRID.DisplayLayout.GroupByBox.BandLabelBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance31.BackColor = System.Drawing.Color.Transparent;
            appearance31.ForeColor = System.Drawing.Color.Gray;
            this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance31;
            this.GRID.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
            this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance32.BackColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance32;
            this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance33.BorderColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.GroupByColumnHeaderAppearance = appearance33;
            appearance34.BorderColor = System.Drawing.Color.Transparent;
            appearance34.FontData.BoldAsString = "True";
            this.GRID.DisplayLayout.Override.GroupByRowAppearance = appearance34;
            appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(90)))));
            appearance35.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance35.FontData.BoldAsString = "False";
            appearance35.FontData.Name = "Verdana";
            appearance35.FontData.SizeInPoints = 9F;
            appearance35.ForeColor = System.Drawing.Color.White;
            appearance35.TextHAlignAsString = "Left";
            appearance35.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID.DisplayLayout.Override.HeaderAppearance = appearance35;
            appearance36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            appearance36.BorderColor = System.Drawing.Color.Gainsboro;
            this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance36;
            appearance37.BorderColor = System.Drawing.Color.Gainsboro;
            appearance37.FontData.Name = "Verdana";
            appearance37.FontData.SizeInPoints = 10F;
            appearance37.ForeColor = System.Drawing.Color.DimGray;
            this.GRID.DisplayLayout.Override.RowAppearance = appearance37;
            appearance38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance38.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance38;
            this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(128)))), ((int)(((byte)(223)))));
            appearance39.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(148)))), ((int)(((byte)(243)))));
            appearance39.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance39;
            this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.GRID.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID.Location = new System.Drawing.Point(10, 45);
            this.GRID.MinimumSize = new System.Drawing.Size(820, 471);
            this.GRID.Name = "GRID";
            this.GRID.Size = new System.Drawing.Size(1065, 624);
            this.GRID.TabIndex = 131;
            this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
            this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
            this.GRID.DoubleClick += new System.EventHandler(this.GRID_DoubleClick);
            // 
            // typesAll
            // 
            this.typesAll.DataSetName = "TypesAll";
            this.typesAll.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bindingSource
            // 
            this.bindingSource.DataMember = "TYPES";
            this.bindingSource.DataSource = this.typesAll;
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxEditTagMenuItem,
            this.menuItem1,
            this.gridExport});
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
            // gridExport
            // 
            this.gridExport.Index = 2;
            this.gridExport.Text = "Export to Excel ...";
            this.gridExport.Click += new System.EventHandler(this.gridExport_Click);
            // 
            // ultraGridExcelExporter
            // 
            this.ultraGridExcelExporter.InitializeColumn += new Infragistics.Win.UltraWinGrid.ExcelExport.InitializeColumnEventHandler(this.ultraGridExcelExporter_InitializeColumn);
            // 
            // ultraToolTipManager
            // 
            appearance40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance40.BorderColor = System.Drawing.Color.Silver;
            appearance40.ForeColor = System.Drawing.Color.White;
            this.ultraToolTipManager.Appearance = appearance40;
            this.ultraToolTipManager.ContainingControl = this;
            this.ultraToolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // TypesAll_UC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.bgPanel);
            this.DoubleBuffered = true;
            this.Name = "TypesAll_UC";
            this.Size = new System.Drawing.Size(1089, 684);
            this.VisibleChanged += new System.EventHandler(this.TypesAll_UC_VisibleChanged);
            this.bgPanel.ClientArea.ResumeLayout(false);
            this.bgPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typesAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid GRID;
		private NWApp.DataDef.TypesAll typesAll;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.ContextMenu contextMenuGrid;
        private System.Windows.Forms.MenuItem ctxEditTagMenuItem;
        public Infragistics.Win.Misc.UltraButton expandAllBtn;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem gridExport;
        private Infragistics.Win.Misc.UltraButton exportBtn;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager;
	}
}
