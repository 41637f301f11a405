namespace NWApp.Forms.Preferences
{
    partial class Accounts2PrefUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ACCOUNTS", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsAsset");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_ACCOUNTS_ACCOUNT_TAGS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_ACCOUNTS_LOG_RECORDS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountType", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ASSET", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TAG1", 2);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TAG2", 3);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TAG3", 4);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_ACCOUNTS_ACCOUNT_TAGS", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NAME", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COLOR", 1);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_ACCOUNTS_LOG_RECORDS", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("PeriodicLogID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Amount");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Note");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Edit selected account", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Delete selected account", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Add new account", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.accountsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.accountDefs2 = new NWApp.DataDef.AccountDefs2();
            this.label1 = new System.Windows.Forms.Label();
            this.editReportBtn = new Infragistics.Win.Misc.UltraButton();
            this.delReportBtn = new Infragistics.Win.Misc.UltraButton();
            this.addReportBtn = new Infragistics.Win.Misc.UltraButton();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).BeginInit();
            this.SuspendLayout();
            // 
            // GRID
            // 
            this.GRID.DataSource = this.accountsBindingSource;
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.BorderColor = System.Drawing.Color.Transparent;
            appearance1.FontData.Name = "Arial";
            appearance1.FontData.SizeInPoints = 8.25F;
            this.GRID.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.Caption = "Account Name";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 245;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.Caption = "Asset / Liability";
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn4.Width = 108;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.VisiblePosition = 9;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.Header.VisiblePosition = 10;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.Header.Caption = "Type";
            ultraGridColumn7.Header.VisiblePosition = 1;
            ultraGridColumn7.Width = 162;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn8.Header.Caption = "Asset / Liability";
            ultraGridColumn8.Header.VisiblePosition = 5;
            ultraGridColumn8.Width = 119;
            ultraGridColumn9.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn9.CellAppearance = appearance2;
            ultraGridColumn9.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn9.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn9.Header.Caption = "";
            ultraGridColumn9.Header.VisiblePosition = 6;
            ultraGridColumn9.MaxWidth = 23;
            ultraGridColumn9.MinWidth = 23;
            ultraGridColumn9.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;
            ultraGridColumn9.Width = 28;
            ultraGridColumn10.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn10.CellAppearance = appearance3;
            ultraGridColumn10.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn10.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn10.Header.Caption = "";
            ultraGridColumn10.Header.VisiblePosition = 7;
            ultraGridColumn10.MaxWidth = 23;
            ultraGridColumn10.MinWidth = 23;
            ultraGridColumn10.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;
            ultraGridColumn10.Width = 28;
            ultraGridColumn11.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn11.CellAppearance = appearance4;
            ultraGridColumn11.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn11.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
            ultraGridColumn11.Header.Caption = "";
            ultraGridColumn11.Header.VisiblePosition = 8;
            ultraGridColumn11.MaxWidth = 23;
            ultraGridColumn11.MinWidth = 23;
            ultraGridColumn11.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;
            ultraGridColumn11.Width = 28;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11});
            ultraGridBand2.ColHeadersVisible = false;
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn12.Header.VisiblePosition = 0;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn13.Header.VisiblePosition = 1;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn14.Header.Caption = "Tag Name";
            ultraGridColumn14.Header.VisiblePosition = 2;
            ultraGridColumn15.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn15.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
            appearance5.ForeColor = System.Drawing.Color.Transparent;
            appearance5.ForeColorDisabled = System.Drawing.Color.Transparent;
            ultraGridColumn15.CellAppearance = appearance5;
            ultraGridColumn15.DataType = typeof(System.Drawing.Color);
            appearance6.ForeColor = System.Drawing.Color.Transparent;
            ultraGridColumn15.FilterCellAppearance = appearance6;
            appearance7.ForeColor = System.Drawing.Color.Transparent;
            ultraGridColumn15.FilterOperatorAppearance = appearance7;
            ultraGridColumn15.Header.Caption = "";
            ultraGridColumn15.Header.VisiblePosition = 3;
            ultraGridColumn15.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;
            ultraGridColumn15.Width = 148;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15});
            ultraGridBand2.Hidden = true;
            ultraGridColumn16.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn16.Header.VisiblePosition = 0;
            ultraGridColumn17.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn17.Header.VisiblePosition = 1;
            ultraGridColumn18.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn18.Header.VisiblePosition = 2;
            ultraGridColumn19.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn19.Header.VisiblePosition = 3;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19});
            ultraGridBand3.Hidden = true;
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.FontData.Name = "Arial";
            appearance8.FontData.SizeInPoints = 8F;
            appearance8.ForeColor = System.Drawing.Color.Gainsboro;
            this.GRID.DisplayLayout.GroupByBox.Appearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.ForeColor = System.Drawing.Color.Gray;
            this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance9;
            this.GRID.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
            this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance10.BackColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance10;
            this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(90)))));
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance11.FontData.BoldAsString = "False";
            appearance11.FontData.Name = "Verdana";
            appearance11.FontData.SizeInPoints = 9F;
            appearance11.ForeColor = System.Drawing.Color.White;
            appearance11.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID.DisplayLayout.Override.HeaderAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance12;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            appearance13.FontData.Name = "Verdana";
            appearance13.FontData.SizeInPoints = 10F;
            appearance13.ForeColor = System.Drawing.Color.DimGray;
            this.GRID.DisplayLayout.Override.RowAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance14;
            this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(128)))), ((int)(((byte)(223)))));
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(148)))), ((int)(((byte)(243)))));
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance15;
            this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.GRID.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID.Location = new System.Drawing.Point(0, 43);
            this.GRID.Name = "GRID";
            this.GRID.Size = new System.Drawing.Size(629, 360);
            this.GRID.TabIndex = 0;
            this.GRID.Visible = false;
            this.GRID.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GRID_AfterCellUpdate);
            this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
            this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
            this.GRID.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.GRID_InitializeGroupByRow);
            this.GRID.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.GRID_DoubleClickRow);
            // 
            // accountsBindingSource
            // 
            this.accountsBindingSource.DataMember = "ACCOUNTS";
            this.accountsBindingSource.DataSource = this.accountDefs2;
            // 
            // accountDefs2
            // 
            this.accountDefs2.DataSetName = "AccountDefs2";
            this.accountDefs2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 17);
            this.label1.TabIndex = 106;
            this.label1.Text = "Accounts";
            // 
            // editReportBtn
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.BorderColor = System.Drawing.Color.Transparent;
            appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.editReportBtn.Appearance = appearance16;
            this.editReportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.editReportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.BorderColor = System.Drawing.Color.Transparent;
            appearance17.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.editReportBtn.HotTrackAppearance = appearance17;
            this.editReportBtn.Location = new System.Drawing.Point(587, 10);
            this.editReportBtn.Name = "editReportBtn";
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.BorderColor = System.Drawing.Color.Transparent;
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.editReportBtn.PressedAppearance = appearance18;
            this.editReportBtn.ShowFocusRect = false;
            this.editReportBtn.ShowOutline = false;
            this.editReportBtn.Size = new System.Drawing.Size(27, 23);
            this.editReportBtn.TabIndex = 111;
            ultraToolTipInfo1.ToolTipText = "Edit selected account";
            this.toolTipManager.SetUltraToolTip(this.editReportBtn, ultraToolTipInfo1);
            this.editReportBtn.UseAppStyling = false;
            this.editReportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.editReportBtn.Click += new System.EventHandler(this.editBtn_Click);
            // 
            // delReportBtn
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.BorderColor = System.Drawing.Color.Transparent;
            appearance19.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.delReportBtn.Appearance = appearance19;
            this.delReportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.delReportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance20.BackColor = System.Drawing.Color.Transparent;
            appearance20.BorderColor = System.Drawing.Color.Transparent;
            appearance20.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.delReportBtn.HotTrackAppearance = appearance20;
            this.delReportBtn.Location = new System.Drawing.Point(556, 10);
            this.delReportBtn.Name = "delReportBtn";
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.BorderColor = System.Drawing.Color.Transparent;
            appearance21.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.delReportBtn.PressedAppearance = appearance21;
            this.delReportBtn.ShowFocusRect = false;
            this.delReportBtn.ShowOutline = false;
            this.delReportBtn.Size = new System.Drawing.Size(27, 23);
            this.delReportBtn.TabIndex = 110;
            ultraToolTipInfo2.ToolTipText = "Delete selected account";
            this.toolTipManager.SetUltraToolTip(this.delReportBtn, ultraToolTipInfo2);
            this.delReportBtn.UseAppStyling = false;
            this.delReportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.delReportBtn.Click += new System.EventHandler(this.deleteBtn_Click);
            // 
            // addReportBtn
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BorderColor = System.Drawing.Color.Transparent;
            appearance22.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.addReportBtn.Appearance = appearance22;
            this.addReportBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.addReportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance23.BackColor = System.Drawing.Color.Transparent;
            appearance23.BorderColor = System.Drawing.Color.Transparent;
            appearance23.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.addReportBtn.HotTrackAppearance = appearance23;
            this.addReportBtn.Location = new System.Drawing.Point(525, 10);
            this.addReportBtn.Name = "addReportBtn";
            appearance24.BackColor = System.Drawing.Color.Transparent;
            appearance24.BorderColor = System.Drawing.Color.Transparent;
            appearance24.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.addReportBtn.PressedAppearance = appearance24;
            this.addReportBtn.ShowFocusRect = false;
            this.addReportBtn.ShowOutline = false;
            this.addReportBtn.Size = new System.Drawing.Size(27, 23);
            this.addReportBtn.TabIndex = 109;
            ultraToolTipInfo3.ToolTipText = "Add new account";
            this.toolTipManager.SetUltraToolTip(this.addReportBtn, ultraToolTipInfo3);
            this.addReportBtn.UseAppStyling = false;
            this.addReportBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.addReportBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // toolTipManager
            // 
            appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance25.ForeColor = System.Drawing.Color.White;
            this.toolTipManager.Appearance = appearance25;
            this.toolTipManager.AutoPopDelay = 3000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.toolTipManager.InitialDelay = 600;
            this.toolTipManager.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            // 
            // Accounts2PrefUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.editReportBtn);
            this.Controls.Add(this.delReportBtn);
            this.Controls.Add(this.addReportBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GRID);
            this.DoubleBuffered = true;
            this.Name = "Accounts2PrefUC";
            this.Size = new System.Drawing.Size(629, 410);
            this.Load += new System.EventHandler(this.AccountsPrefUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.UltraWinGrid.UltraGrid GRID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource accountsBindingSource;
        private NWApp.DataDef.AccountDefs2 accountDefs2;
        private Infragistics.Win.Misc.UltraButton editReportBtn;
        private Infragistics.Win.Misc.UltraButton delReportBtn;
        private Infragistics.Win.Misc.UltraButton addReportBtn;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
    }
}
