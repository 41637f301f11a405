namespace NWApp.Forms.Preferences
{
	partial class AccTypes2PrefUC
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Delete selected type", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Add new type", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TYPES", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn66 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn67 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_TYPES_ACCOUNTS");
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_TYPES_ACCOUNTS", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn62 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn63 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn64 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn65 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsAsset");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn80 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_ACCOUNTS_ACCOUNT_TAGS");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn89 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_ACCOUNTS_LOG_RECORDS");
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_ACCOUNTS_ACCOUNT_TAGS", 1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn81 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn82 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_ACCOUNTS_LOG_RECORDS", 1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn90 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn91 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PeriodicLogID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn92 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Amount");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn93 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Note");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Edit selected type", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			this.label1 = new System.Windows.Forms.Label();
			this.deleteBtn = new Infragistics.Win.Misc.UltraButton();
			this.addBtn = new Infragistics.Win.Misc.UltraButton();
			this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.accountTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.accountDefs = new NWApp.DataDef.AccountDefs2();
			this.editBtn = new Infragistics.Win.Misc.UltraButton();
			this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.accountTypesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.accountDefs)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Gray;
			this.label1.Location = new System.Drawing.Point(3, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(115, 17);
			this.label1.TabIndex = 108;
			this.label1.Text = "Account Types";
			// 
			// deleteBtn
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			appearance1.BorderColor = System.Drawing.Color.Transparent;
			appearance1.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.deleteBtn.Appearance = appearance1;
			this.deleteBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.deleteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.deleteBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.BorderColor = System.Drawing.Color.Transparent;
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.deleteBtn.HotTrackAppearance = appearance2;
			this.deleteBtn.Location = new System.Drawing.Point(556, 10);
			this.deleteBtn.Name = "deleteBtn";
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.BorderColor = System.Drawing.Color.Transparent;
			appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.deleteBtn.PressedAppearance = appearance3;
			this.deleteBtn.ShowFocusRect = false;
			this.deleteBtn.ShowOutline = false;
			this.deleteBtn.Size = new System.Drawing.Size(27, 23);
			this.deleteBtn.TabIndex = 113;
			ultraToolTipInfo3.ToolTipText = "Delete selected type";
			this.toolTipManager.SetUltraToolTip(this.deleteBtn, ultraToolTipInfo3);
			this.deleteBtn.UseAppStyling = false;
			this.deleteBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.deleteBtn.Click += new System.EventHandler(this.deleteBtn_Click);
			// 
			// addBtn
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			appearance5.BorderColor = System.Drawing.Color.Transparent;
			appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.addBtn.Appearance = appearance5;
			this.addBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.addBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance6.BackColor = System.Drawing.Color.Transparent;
			appearance6.BorderColor = System.Drawing.Color.Transparent;
			appearance6.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.addBtn.HotTrackAppearance = appearance6;
			this.addBtn.Location = new System.Drawing.Point(525, 10);
			this.addBtn.Name = "addBtn";
			appearance7.BackColor = System.Drawing.Color.Transparent;
			appearance7.BorderColor = System.Drawing.Color.Transparent;
			appearance7.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.addBtn.PressedAppearance = appearance7;
			this.addBtn.ShowFocusRect = false;
			this.addBtn.ShowOutline = false;
			this.addBtn.Size = new System.Drawing.Size(27, 23);
			this.addBtn.TabIndex = 112;
			ultraToolTipInfo2.ToolTipText = "Add new type";
			this.toolTipManager.SetUltraToolTip(this.addBtn, ultraToolTipInfo2);
			this.addBtn.UseAppStyling = false;
			this.addBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
			// 
			// GRID
			// 
			this.GRID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.GRID.DataSource = this.accountTypesBindingSource;
			appearance9.BackColor = System.Drawing.Color.Transparent;
			appearance9.FontData.Name = "Arial";
			appearance9.FontData.SizeInPoints = 8.25F;
			this.GRID.DisplayLayout.Appearance = appearance9;
			ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn1.Header.Caption = "Type Name";
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Width = 607;
			ultraGridColumn66.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn66.Header.VisiblePosition = 1;
			ultraGridColumn66.Hidden = true;
			ultraGridColumn67.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn67.Header.VisiblePosition = 2;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn66,
            ultraGridColumn67});
			ultraGridColumn62.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn62.Header.VisiblePosition = 0;
			ultraGridColumn62.Width = 337;
			ultraGridColumn63.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn63.Header.VisiblePosition = 1;
			ultraGridColumn64.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn64.Header.VisiblePosition = 2;
			ultraGridColumn65.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn65.Header.VisiblePosition = 3;
			ultraGridColumn80.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn80.Header.VisiblePosition = 4;
			ultraGridColumn89.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn89.Header.VisiblePosition = 5;
			ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn62,
            ultraGridColumn63,
            ultraGridColumn64,
            ultraGridColumn65,
            ultraGridColumn80,
            ultraGridColumn89});
			ultraGridBand2.Hidden = true;
			ultraGridColumn81.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn81.Header.VisiblePosition = 0;
			ultraGridColumn82.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn82.Header.VisiblePosition = 1;
			ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn81,
            ultraGridColumn82});
			ultraGridColumn90.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn90.Header.VisiblePosition = 0;
			ultraGridColumn91.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn91.Header.VisiblePosition = 1;
			ultraGridColumn92.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn92.Header.VisiblePosition = 2;
			ultraGridColumn93.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn93.Header.VisiblePosition = 3;
			ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn90,
            ultraGridColumn91,
            ultraGridColumn92,
            ultraGridColumn93});
			this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
			this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
			this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
			this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			appearance14.BackColor = System.Drawing.Color.LightGray;
			appearance14.FontData.Name = "Arial";
			appearance14.FontData.SizeInPoints = 8F;
			this.GRID.DisplayLayout.GroupByBox.Appearance = appearance14;
			appearance15.BackColor = System.Drawing.Color.Transparent;
			appearance15.ForeColor = System.Drawing.Color.Gray;
			this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance15;
			this.GRID.DisplayLayout.MaxColScrollRegions = 1;
			this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
			this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			appearance10.BackColor = System.Drawing.Color.Transparent;
			this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance10;
			this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(90)))));
			appearance12.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
			appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance12.FontData.BoldAsString = "False";
			appearance12.FontData.Name = "Verdana";
			appearance12.FontData.SizeInPoints = 9F;
			appearance12.ForeColor = System.Drawing.Color.White;
			appearance12.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.GRID.DisplayLayout.Override.HeaderAppearance = appearance12;
			appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
			this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance11;
			appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
			appearance4.FontData.Name = "Verdana";
			appearance4.FontData.SizeInPoints = 10F;
			appearance4.ForeColor = System.Drawing.Color.DimGray;
			this.GRID.DisplayLayout.Override.RowAppearance = appearance4;
			appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
			appearance20.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance20;
			this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(128)))), ((int)(((byte)(223)))));
			appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(148)))), ((int)(((byte)(243)))));
			appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance21;
			this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.GRID.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
			this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GRID.Location = new System.Drawing.Point(0, 43);
			this.GRID.Name = "GRID";
			this.GRID.Size = new System.Drawing.Size(633, 360);
			this.GRID.TabIndex = 114;
			this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
			this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
			this.GRID.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.GRID_DoubleClickRow);
			// 
			// accountTypesBindingSource
			// 
			this.accountTypesBindingSource.DataMember = "TYPES";
			this.accountTypesBindingSource.DataSource = this.accountDefs;
			// 
			// accountDefs
			// 
			this.accountDefs.DataSetName = "AccountDefs2";
			this.accountDefs.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// editBtn
			// 
			appearance25.BackColor = System.Drawing.Color.Transparent;
			appearance25.BorderColor = System.Drawing.Color.Transparent;
			appearance25.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.editBtn.Appearance = appearance25;
			this.editBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.editBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.editBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance26.BackColor = System.Drawing.Color.Transparent;
			appearance26.BorderColor = System.Drawing.Color.Transparent;
			appearance26.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.editBtn.HotTrackAppearance = appearance26;
			this.editBtn.Location = new System.Drawing.Point(587, 10);
			this.editBtn.Name = "editBtn";
			appearance27.BackColor = System.Drawing.Color.Transparent;
			appearance27.BorderColor = System.Drawing.Color.Transparent;
			appearance27.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.editBtn.PressedAppearance = appearance27;
			this.editBtn.ShowFocusRect = false;
			this.editBtn.ShowOutline = false;
			this.editBtn.Size = new System.Drawing.Size(27, 23);
			this.editBtn.TabIndex = 115;
			ultraToolTipInfo1.ToolTipText = "Edit selected type";
			this.toolTipManager.SetUltraToolTip(this.editBtn, ultraToolTipInfo1);
			this.editBtn.UseAppStyling = false;
			this.editBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.editBtn.Click += new System.EventHandler(this.editBtn_Click);
			// 
			// toolTipManager
			// 
			appearance28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
			appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			appearance28.ForeColor = System.Drawing.Color.White;
			this.toolTipManager.Appearance = appearance28;
			this.toolTipManager.AutoPopDelay = 3000;
			this.toolTipManager.ContainingControl = this;
			this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
			this.toolTipManager.InitialDelay = 600;
			this.toolTipManager.ToolTipImage = Infragistics.Win.ToolTipImage.None;
			// 
			// AccTypes2PrefUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.editBtn);
			this.Controls.Add(this.GRID);
			this.Controls.Add(this.deleteBtn);
			this.Controls.Add(this.addBtn);
			this.Controls.Add(this.label1);
			this.DoubleBuffered = true;
			this.Name = "AccTypes2PrefUC";
			this.Size = new System.Drawing.Size(633, 407);
			this.Load += new System.EventHandler(this.AccTypesPrefUC_Load);
			((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountTypesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountDefs)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private Infragistics.Win.Misc.UltraButton deleteBtn;
		private Infragistics.Win.Misc.UltraButton addBtn;
		private Infragistics.Win.UltraWinGrid.UltraGrid GRID;
		private System.Windows.Forms.BindingSource accountTypesBindingSource;
		private Infragistics.Win.Misc.UltraButton editBtn;
		private NWApp.DataDef.AccountDefs2 accountDefs;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
	}
}
