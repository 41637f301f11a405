using System.Windows.Forms;
using System;
using System.Drawing;
using Infragistics.Win;

namespace NWApp.Forms.Preferences
{
	partial class TagsPrefUC
	{
        protected override void Dispose( bool disposing )
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Designer Generated Code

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
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo2 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Delete selected tag", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo3 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Add a new tag", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand11 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TAGS", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn73 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagColor");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_TAGS_ACCOUNT_TAGS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_TAGS_TAG_REPORTS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn150 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COLOR", 0);
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand12 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_TAGS_ACCOUNT_TAGS", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand13 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_TAGS_TAG_REPORTS", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReportID", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.None, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn151 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo4 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("Edit selected tag", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            this.label1 = new System.Windows.Forms.Label();
            this.deleteBtn = new Infragistics.Win.Misc.UltraButton();
            this.addBtn = new Infragistics.Win.Misc.UltraButton();
            this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.tagsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.accountDefs2 = new NWApp.DataDef.AccountDefs2();
            this.editBtn = new Infragistics.Win.Misc.UltraButton();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tagsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).BeginInit();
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
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 108;
            this.label1.Text = "Tags";
            // 
            // deleteBtn
            // 
            appearance29.BackColor = System.Drawing.Color.Transparent;
            appearance29.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.deleteBtn.Appearance = appearance29;
            this.deleteBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.deleteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance30.BackColor = System.Drawing.Color.Transparent;
            appearance30.BorderColor = System.Drawing.Color.Transparent;
            appearance30.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.deleteBtn.HotTrackAppearance = appearance30;
            this.deleteBtn.Location = new System.Drawing.Point(556, 10);
            this.deleteBtn.Name = "deleteBtn";
            appearance31.BackColor = System.Drawing.Color.Transparent;
            appearance31.BorderColor = System.Drawing.Color.Transparent;
            appearance31.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.deleteBtn.PressedAppearance = appearance31;
            this.deleteBtn.ShowFocusRect = false;
            this.deleteBtn.ShowOutline = false;
            this.deleteBtn.Size = new System.Drawing.Size(27, 23);
            this.deleteBtn.TabIndex = 111;
            ultraToolTipInfo2.ToolTipText = "Delete selected tag";
            this.toolTipManager.SetUltraToolTip(this.deleteBtn, ultraToolTipInfo2);
            this.deleteBtn.UseAppStyling = false;
            this.deleteBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.deleteBtn.Click += new System.EventHandler(this.deleteBtn_Click);
            // 
            // addBtn
            // 
            appearance32.BackColor = System.Drawing.Color.Transparent;
            appearance32.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.addBtn.Appearance = appearance32;
            this.addBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.addBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance33.BackColor = System.Drawing.Color.Transparent;
            appearance33.BorderColor = System.Drawing.Color.Transparent;
            appearance33.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.addBtn.HotTrackAppearance = appearance33;
            this.addBtn.Location = new System.Drawing.Point(525, 10);
            this.addBtn.Name = "addBtn";
            appearance34.BackColor = System.Drawing.Color.Transparent;
            appearance34.BorderColor = System.Drawing.Color.Transparent;
            appearance34.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.addBtn.PressedAppearance = appearance34;
            this.addBtn.ShowFocusRect = false;
            this.addBtn.ShowOutline = false;
            this.addBtn.Size = new System.Drawing.Size(27, 23);
            this.addBtn.TabIndex = 110;
            ultraToolTipInfo3.ToolTipText = "Add a new tag";
            this.toolTipManager.SetUltraToolTip(this.addBtn, ultraToolTipInfo3);
            this.addBtn.UseAppStyling = false;
            this.addBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // GRID
            // 
            this.GRID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GRID.DataSource = this.tagsBindingSource;
            appearance35.BackColor = System.Drawing.Color.Transparent;
            appearance35.FontData.Name = "Arial";
            appearance35.FontData.SizeInPoints = 8.25F;
            this.GRID.DisplayLayout.Appearance = appearance35;
            ultraGridColumn73.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn73.Header.Caption = "Tag Name";
            ultraGridColumn73.Header.VisiblePosition = 0;
            ultraGridColumn73.Width = 561;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.Caption = "Tag Color";
            ultraGridColumn1.Header.VisiblePosition = 2;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Width = 103;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.VisiblePosition = 4;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.VisiblePosition = 5;
            ultraGridColumn150.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            appearance36.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance36.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraGridColumn150.CellAppearance = appearance36;
            ultraGridColumn150.DataType = typeof(System.Drawing.Bitmap);
            ultraGridColumn150.Header.Caption = "";
            ultraGridColumn150.Header.VisiblePosition = 3;
            ultraGridColumn150.MaxWidth = 23;
            ultraGridColumn150.MinWidth = 23;
            ultraGridColumn150.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;
            ultraGridColumn150.Width = 45;
            ultraGridBand11.Columns.AddRange(new object[] {
            ultraGridColumn73,
            ultraGridColumn2,
            ultraGridColumn1,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn150});
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn5.Header.VisiblePosition = 0;
            ultraGridColumn5.Width = 151;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn6.Header.VisiblePosition = 1;
            ultraGridColumn6.Width = 103;
            ultraGridBand12.Columns.AddRange(new object[] {
            ultraGridColumn5,
            ultraGridColumn6});
            ultraGridBand12.Hidden = true;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn7.Header.VisiblePosition = 0;
            ultraGridColumn7.Width = 151;
            ultraGridColumn151.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn151.Header.VisiblePosition = 1;
            ultraGridColumn151.Width = 103;
            ultraGridBand13.Columns.AddRange(new object[] {
            ultraGridColumn7,
            ultraGridColumn151});
            ultraGridBand13.Hidden = true;
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand11);
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand12);
            this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand13);
            this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            appearance37.BackColor = System.Drawing.Color.LightGray;
            appearance37.FontData.Name = "Arial";
            appearance37.FontData.SizeInPoints = 8F;
            this.GRID.DisplayLayout.GroupByBox.Appearance = appearance37;
            appearance38.BackColor = System.Drawing.Color.Transparent;
            appearance38.ForeColor = System.Drawing.Color.Gray;
            this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance38;
            this.GRID.DisplayLayout.MaxColScrollRegions = 1;
            this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
            this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance39.BackColor = System.Drawing.Color.Transparent;
            this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance39;
            this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(90)))));
            appearance40.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance40.FontData.BoldAsString = "False";
            appearance40.FontData.Name = "Verdana";
            appearance40.FontData.SizeInPoints = 9F;
            appearance40.ForeColor = System.Drawing.Color.White;
            appearance40.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.GRID.DisplayLayout.Override.HeaderAppearance = appearance40;
            appearance41.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance41;
            appearance45.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            appearance45.FontData.Name = "Verdana";
            appearance45.FontData.SizeInPoints = 10F;
            appearance45.ForeColor = System.Drawing.Color.DimGray;
            this.GRID.DisplayLayout.Override.RowAppearance = appearance45;
            appearance46.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(213)))));
            appearance46.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance46;
            this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance47.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(128)))), ((int)(((byte)(223)))));
            appearance47.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(148)))), ((int)(((byte)(243)))));
            appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance47;
            this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.GRID.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GRID.Location = new System.Drawing.Point(0, 43);
            this.GRID.Name = "GRID";
            this.GRID.Size = new System.Drawing.Size(633, 360);
            this.GRID.TabIndex = 112;
            this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
            this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
            this.GRID.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.GRID_DoubleClickRow);
            // 
            // tagsBindingSource
            // 
            this.tagsBindingSource.DataMember = "TAGS";
            this.tagsBindingSource.DataSource = this.accountDefs2;
            // 
            // accountDefs2
            // 
            this.accountDefs2.DataSetName = "AccountDefs2";
            this.accountDefs2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // editBtn
            // 
            appearance48.BackColor = System.Drawing.Color.Transparent;
            appearance48.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.editBtn.Appearance = appearance48;
            this.editBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.editBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.editBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance49.BackColor = System.Drawing.Color.Transparent;
            appearance49.BorderColor = System.Drawing.Color.Transparent;
            appearance49.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.editBtn.HotTrackAppearance = appearance49;
            this.editBtn.Location = new System.Drawing.Point(587, 10);
            this.editBtn.Name = "editBtn";
            appearance50.BackColor = System.Drawing.Color.Transparent;
            appearance50.BorderColor = System.Drawing.Color.Transparent;
            appearance50.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
            this.editBtn.PressedAppearance = appearance50;
            this.editBtn.ShowFocusRect = false;
            this.editBtn.ShowOutline = false;
            this.editBtn.Size = new System.Drawing.Size(27, 23);
            this.editBtn.TabIndex = 116;
            ultraToolTipInfo4.ToolTipText = "Edit selected tag";
            this.toolTipManager.SetUltraToolTip(this.editBtn, ultraToolTipInfo4);
            this.editBtn.UseAppStyling = false;
            this.editBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.editBtn.Click += new System.EventHandler(this.editBtn_Click);
            // 
            // toolTipManager
            // 
            appearance51.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            appearance51.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance51.ForeColor = System.Drawing.Color.White;
            this.toolTipManager.Appearance = appearance51;
            this.toolTipManager.AutoPopDelay = 3000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.toolTipManager.InitialDelay = 600;
            this.toolTipManager.ToolTipImage = Infragistics.Win.ToolTipImage.None;
            // 
            // TagsPrefUC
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
            this.Name = "TagsPrefUC";
            this.Size = new System.Drawing.Size(633, 407);
            this.Load += new System.EventHandler(this.TagsPrefUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tagsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
        private Label label1;
        private Infragistics.Win.Misc.UltraButton deleteBtn;
        private Infragistics.Win.Misc.UltraButton addBtn;
        private Infragistics.Win.UltraWinGrid.UltraGrid GRID;
        private Infragistics.Win.Misc.UltraButton editBtn;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
	}
}
