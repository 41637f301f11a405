/*
 * A borderless dialog with rounded corners that creates or edits a tagged report: a name, an
 * OR/AND match type, and a set of checked tags shown in a grid. The constructor used sets the
 * mode. The title-only constructor marks a new report, and the title-and-ID constructor stores the
 * ID of an existing report to look up. Load clips the window shape, then loadData binds the grid
 * to the shared DataStore.AccountSettings2 tables and pre-checks the report's existing tags. OK
 * turns the checked rows into TAG_REPORTS link rows, accepts the changes and exposes the saved ID
 * through ReportID. On first activation, a timer fades the form in from low opacity.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using NWApp.DataDef;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NWApp
{
	internal class ReportEntryForm : Form
	{
		/// <summary>
		/// Load replaces this with 9.5 before the window region is built.
		/// </summary>
		private float radius = 11f;

		private Color borderColor = Color.Black;

		private Color gradientColor = Color.DarkGray;

		private Color gradientColorBack = Color.FromArgb(16, 16, 16);

		private int extent = 2;

		private string formTitle = "";

		/// <summary>
		/// Stays -1 until a constructor or a successful OK sets it; after OK it holds the saved
		/// report's ID.
		/// </summary>
		public int reportID = -1;

		/// <summary>
		/// TagIDs linked to the edited report when the form loaded; OK compares the checked set
		/// against it to decide which links to remove and which to add.
		/// </summary>
		private List<int> reportTagList = new List<int>();

		private IContainer components;

		internal Label lblDrag;

		private UltraButton cancelBtn;

		private UltraToolTipManager toolTipManager;

		private HelpProvider helpProvider;

		private UltraButton okBtn;

		private Label label1;

		private Infragistics.Win.UltraWinEditors.UltraTextEditor nameCtl;

		private UltraGrid GRID;

		private BindingSource tagsBindingSource;

		private AccountDefs2 accountDefs2;

		private Label label3;

		private UltraButton closeBtn;

		private Label label2;

		private Infragistics.Win.UltraWinEditors.UltraOptionSet typeCtl;

		private UltraButton ultraButton1;

		private Timer timer;

		private bool formDragging;

		private Point pointClicked;

		/// <summary>
		/// True only when the title-only constructor was used.
		/// </summary>
		private bool isNewReport;

		/// <summary>
		/// The report row being edited; null for new reports or when the lookup in loadData finds
		/// nothing.
		/// </summary>
		private AccountDefs2.TAGGED_REPORTRow editReport;

		private bool loaded;

		private static ReportEntryForm thisInstance;

		/// <summary>
		/// Limits the fade-in so it starts only on the first activation.
		/// </summary>
		private bool acivationDone;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand7 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TAGS", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagColor");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_TAGS_ACCOUNT_TAGS");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FK_TAGS_TAG_REPORTS");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("COLOR", 0);
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CHECKED", 1);
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand11 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_TAGS_ACCOUNT_TAGS", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AccountID");
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand12 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FK_TAGS_TAG_REPORTS", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ReportID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TagID");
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
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			this.lblDrag = new System.Windows.Forms.Label();
			this.cancelBtn = new Infragistics.Win.Misc.UltraButton();
			this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.okBtn = new Infragistics.Win.Misc.UltraButton();
			this.label1 = new System.Windows.Forms.Label();
			this.nameCtl = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.GRID = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.tagsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.accountDefs2 = new NWApp.DataDef.AccountDefs2();
			this.label3 = new System.Windows.Forms.Label();
			this.closeBtn = new Infragistics.Win.Misc.UltraButton();
			this.label2 = new System.Windows.Forms.Label();
			this.typeCtl = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.timer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.nameCtl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GRID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tagsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.typeCtl)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDrag
			// 
			this.lblDrag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDrag.BackColor = System.Drawing.Color.Transparent;
			this.lblDrag.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDrag.Location = new System.Drawing.Point(7, -1);
			this.lblDrag.Name = "lblDrag";
			this.lblDrag.Size = new System.Drawing.Size(453, 40);
			this.lblDrag.TabIndex = 9;
			this.lblDrag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblDrag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseDown);
			this.lblDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseMove);
			this.lblDrag.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDrag_MouseUp);
			// 
			// cancelBtn
			// 
			this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance12.BackColor = System.Drawing.Color.Transparent;
			appearance12.BorderColor = System.Drawing.Color.Transparent;
			appearance12.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.cancelBtn.Appearance = appearance12;
			this.cancelBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.cancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpProvider.SetHelpKeyword(this.cancelBtn, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
			this.helpProvider.SetHelpNavigator(this.cancelBtn, System.Windows.Forms.HelpNavigator.Topic);
			appearance11.BackColor = System.Drawing.Color.Transparent;
			appearance11.BorderColor = System.Drawing.Color.Transparent;
			appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.cancelBtn.HotTrackAppearance = appearance11;
			this.cancelBtn.Location = new System.Drawing.Point(410, 411);
			this.cancelBtn.Name = "cancelBtn";
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.BorderColor = System.Drawing.Color.Transparent;
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.cancelBtn.PressedAppearance = appearance2;
			this.cancelBtn.ShowFocusRect = false;
			this.helpProvider.SetShowHelp(this.cancelBtn, true);
			this.cancelBtn.ShowOutline = false;
			this.cancelBtn.Size = new System.Drawing.Size(67, 25);
			this.cancelBtn.TabIndex = 4;
			this.cancelBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// toolTipManager
			// 
			appearance9.BackColor = System.Drawing.Color.White;
			appearance9.BackColor2 = System.Drawing.Color.PaleGoldenrod;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			appearance9.BorderColor = System.Drawing.Color.DarkGray;
			appearance9.ForeColor = System.Drawing.Color.MediumBlue;
			this.toolTipManager.Appearance = appearance9;
			this.toolTipManager.AutoPopDelay = 3000;
			this.toolTipManager.ContainingControl = this;
			this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;
			this.toolTipManager.InitialDelay = 600;
			this.toolTipManager.ToolTipImage = Infragistics.Win.ToolTipImage.Info;
			appearance1.ForeColor = System.Drawing.Color.Navy;
			this.toolTipManager.ToolTipTitleAppearance = appearance1;
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "Help\\SelleTraHelp.chm";
			// 
			// okBtn
			// 
			this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.BorderColor = System.Drawing.Color.Transparent;
			appearance3.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.okBtn.Appearance = appearance3;
			this.okBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.okBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpProvider.SetHelpKeyword(this.okBtn, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
			this.helpProvider.SetHelpNavigator(this.okBtn, System.Windows.Forms.HelpNavigator.Topic);
			appearance4.BackColor = System.Drawing.Color.Transparent;
			appearance4.BorderColor = System.Drawing.Color.Transparent;
			appearance4.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.okBtn.HotTrackAppearance = appearance4;
			this.okBtn.Location = new System.Drawing.Point(341, 411);
			this.okBtn.Name = "okBtn";
			appearance5.BackColor = System.Drawing.Color.Transparent;
			appearance5.BorderColor = System.Drawing.Color.Transparent;
			appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;
			this.okBtn.PressedAppearance = appearance5;
			this.okBtn.ShowFocusRect = false;
			this.helpProvider.SetShowHelp(this.okBtn, true);
			this.okBtn.ShowOutline = false;
			this.okBtn.Size = new System.Drawing.Size(67, 25);
			this.okBtn.TabIndex = 3;
			this.okBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.LightGray;
			this.label1.Location = new System.Drawing.Point(7, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 105;
			this.label1.Text = "Name:";
			// 
			// nameCtl
			// 
			appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			appearance6.BorderColor = System.Drawing.Color.Gray;
			appearance6.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.nameCtl.Appearance = appearance6;
			this.nameCtl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.nameCtl.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.nameCtl.Location = new System.Drawing.Point(52, 61);
			this.nameCtl.MaxLength = 64;
			this.nameCtl.Name = "nameCtl";
			this.nameCtl.Size = new System.Drawing.Size(175, 20);
			this.nameCtl.TabIndex = 0;
			this.nameCtl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.nameCtl.Enter += new System.EventHandler(this.nameCtl_Enter);
			// 
			// GRID
			// 
			this.GRID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GRID.DataSource = this.tagsBindingSource;
			appearance7.AlphaLevel = ((short)(178));
			appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			appearance7.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			appearance7.FontData.Name = "Arial";
			appearance7.FontData.SizeInPoints = 8.25F;
			this.GRID.DisplayLayout.Appearance = appearance7;
			ultraGridColumn40.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn40.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
			ultraGridColumn40.Header.Caption = "Tag Name";
			ultraGridColumn40.Header.VisiblePosition = 1;
			ultraGridColumn40.Width = 329;
			ultraGridColumn41.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn41.Header.VisiblePosition = 2;
			ultraGridColumn41.Hidden = true;
			ultraGridColumn42.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn42.Header.Caption = "Tag Color";
			ultraGridColumn42.Header.VisiblePosition = 3;
			ultraGridColumn42.Hidden = true;
			ultraGridColumn42.Width = 103;
			ultraGridColumn43.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn43.Header.VisiblePosition = 5;
			ultraGridColumn44.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn44.Header.VisiblePosition = 6;
			ultraGridColumn45.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn45.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
			appearance23.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance23.ImageVAlign = Infragistics.Win.VAlign.Middle;
			ultraGridColumn45.CellAppearance = appearance23;
			ultraGridColumn45.DataType = typeof(System.Drawing.Bitmap);
			ultraGridColumn45.Header.Caption = "";
			ultraGridColumn45.Header.VisiblePosition = 4;
			ultraGridColumn45.MaxWidth = 23;
			ultraGridColumn45.MinWidth = 23;
			ultraGridColumn45.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Color;
			ultraGridColumn45.Width = 40;
			ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn1.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
			ultraGridColumn1.DataType = typeof(bool);
			ultraGridColumn1.Header.Caption = "";
			ultraGridColumn1.Header.VisiblePosition = 0;
			ultraGridColumn1.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
			ultraGridBand7.Columns.AddRange(new object[] {
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42,
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45,
            ultraGridColumn1});
			ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn2.Header.VisiblePosition = 0;
			ultraGridColumn2.Width = 151;
			ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			ultraGridColumn3.Header.VisiblePosition = 1;
			ultraGridColumn3.Width = 103;
			ultraGridBand11.Columns.AddRange(new object[] {
            ultraGridColumn2,
            ultraGridColumn3});
			ultraGridBand11.Hidden = true;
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
			this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand7);
			this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand11);
			this.GRID.DisplayLayout.BandsSerializer.Add(ultraGridBand12);
			this.GRID.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance24.BackColor = System.Drawing.Color.LightGray;
			appearance24.FontData.Name = "Arial";
			appearance24.FontData.SizeInPoints = 8F;
			this.GRID.DisplayLayout.GroupByBox.Appearance = appearance24;
			appearance25.BackColor = System.Drawing.Color.Transparent;
			appearance25.ForeColor = System.Drawing.Color.Gray;
			this.GRID.DisplayLayout.GroupByBox.PromptAppearance = appearance25;
			this.GRID.DisplayLayout.MaxColScrollRegions = 1;
			this.GRID.DisplayLayout.MaxRowScrollRegions = 1;
			this.GRID.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.GRID.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.GRID.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance26.BackColor = System.Drawing.Color.Transparent;
			this.GRID.DisplayLayout.Override.CardAreaAppearance = appearance26;
			this.GRID.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			appearance27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(90)))));
			appearance27.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
			appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance27.FontData.BoldAsString = "False";
			appearance27.FontData.Name = "Verdana";
			appearance27.FontData.SizeInPoints = 9F;
			appearance27.ForeColor = System.Drawing.Color.White;
			appearance27.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.GRID.DisplayLayout.Override.HeaderAppearance = appearance27;
			appearance28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
			this.GRID.DisplayLayout.Override.RowAlternateAppearance = appearance28;
			appearance29.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
			appearance29.FontData.Name = "Verdana";
			appearance29.FontData.SizeInPoints = 10F;
			appearance29.ForeColor = System.Drawing.Color.DimGray;
			this.GRID.DisplayLayout.Override.RowAppearance = appearance29;
			appearance30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
			appearance30.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
			appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GRID.DisplayLayout.Override.RowSelectorAppearance = appearance30;
			this.GRID.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(128)))), ((int)(((byte)(223)))));
			appearance31.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(148)))), ((int)(((byte)(243)))));
			appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GRID.DisplayLayout.Override.SelectedRowAppearance = appearance31;
			this.GRID.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GRID.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.GRID.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GRID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GRID.Location = new System.Drawing.Point(51, 136);
			this.GRID.Name = "GRID";
			this.GRID.Size = new System.Drawing.Size(424, 271);
			this.GRID.TabIndex = 113;
			this.GRID.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GRID_AfterCellUpdate);
			this.GRID.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GRID_InitializeLayout);
			this.GRID.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GRID_InitializeRow);
			this.GRID.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.GRID_BeforeCellUpdate);
			this.GRID.Enter += new System.EventHandler(this.GRID_Enter);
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
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.LightGray;
			this.label3.Location = new System.Drawing.Point(7, 135);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 13);
			this.label3.TabIndex = 114;
			this.label3.Text = "Tags:";
			// 
			// closeBtn
			// 
			appearance32.BackColor = System.Drawing.Color.Transparent;
			this.closeBtn.Appearance = appearance32;
			this.closeBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.closeBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance33.BackColor = System.Drawing.Color.Transparent;
			appearance33.BorderColor = System.Drawing.Color.Transparent;
			this.closeBtn.HotTrackAppearance = appearance33;
			this.closeBtn.Location = new System.Drawing.Point(458, 5);
			this.closeBtn.Name = "closeBtn";
			appearance34.BackColor = System.Drawing.Color.Transparent;
			this.closeBtn.PressedAppearance = appearance34;
			this.closeBtn.ShowOutline = false;
			this.closeBtn.Size = new System.Drawing.Size(23, 23);
			this.closeBtn.TabIndex = 115;
			this.closeBtn.UseAppStyling = false;
			this.closeBtn.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.closeBtn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.closeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.closeBtn.Click += new System.EventHandler(this.ultraButton1_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.LightGray;
			this.label2.Location = new System.Drawing.Point(7, 93);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 13);
			this.label2.TabIndex = 116;
			this.label2.Text = "Type:";
			// 
			// typeCtl
			// 
			appearance35.BackColor = System.Drawing.Color.Transparent;
			appearance35.ForeColor = System.Drawing.Color.LightGray;
			this.typeCtl.Appearance = appearance35;
			this.typeCtl.BackColor = System.Drawing.Color.Transparent;
			this.typeCtl.BackColorInternal = System.Drawing.Color.Transparent;
			this.typeCtl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem3.CheckState = System.Windows.Forms.CheckState.Checked;
			valueListItem3.DataValue = "Default Item";
			valueListItem3.DisplayText = "OR - includes all accounts that have at least one of checked tags";
			valueListItem4.DataValue = "ValueListItem1";
			valueListItem4.DisplayText = "AND - includes accounts that have all of the checked tags";
			this.typeCtl.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
			this.typeCtl.Location = new System.Drawing.Point(52, 92);
			this.typeCtl.Name = "typeCtl";
			this.typeCtl.Size = new System.Drawing.Size(344, 32);
			this.typeCtl.TabIndex = 117;
			// 
			// ultraButton1
			// 
			appearance36.BackColor = System.Drawing.Color.Transparent;
			this.ultraButton1.Appearance = appearance36;
			this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.ultraButton1.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance37.BackColor = System.Drawing.Color.Transparent;
			appearance37.BorderColor = System.Drawing.Color.Transparent;
			this.ultraButton1.HotTrackAppearance = appearance37;
			this.ultraButton1.Location = new System.Drawing.Point(462, 4);
			this.ultraButton1.Name = "ultraButton1";
			appearance38.BackColor = System.Drawing.Color.Transparent;
			this.ultraButton1.PressedAppearance = appearance38;
			this.ultraButton1.ShowOutline = false;
			this.ultraButton1.Size = new System.Drawing.Size(23, 23);
			this.ultraButton1.TabIndex = 115;
			this.ultraButton1.UseAppStyling = false;
			this.ultraButton1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.ultraButton1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.ultraButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
			// 
			// timer
			// 
			this.timer.Interval = 50;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// ReportEntryForm
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
			this.BackgroundImage = global::NWApp.Properties.Resources.EditAccountForm;
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new System.Drawing.Size(487, 441);
			this.ControlBox = false;
			this.Controls.Add(this.typeCtl);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.closeBtn);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.GRID);
			this.Controls.Add(this.nameCtl);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.cancelBtn);
			this.Controls.Add(this.lblDrag);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.helpProvider.SetHelpKeyword(this, "ImageDisplayAndProcessing\\Processing\\BrightnessContrast.htm");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "ReportEntryForm";
			this.helpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Activated += new System.EventHandler(this.ReportEntryForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AccountEntryForm_Closing);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccountEntryForm_FormClosing);
			this.Load += new System.EventHandler(this.IrregularlyShapedForms_Load);
			((System.ComponentModel.ISupportInitialize)(this.nameCtl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GRID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tagsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountDefs2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.typeCtl)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public ReportEntryForm()
		{
            // Every constructor starts the form nearly transparent so timer_Tick can fade it in.
            this.Opacity = 0.1;
			InitializeComponent();
            this.Opacity = 0.1;
            setUI();
		}

		public ReportEntryForm(string formTitle)
		{
            this.Opacity = 0.1;
			isNewReport = true;
			this.formTitle = formTitle;
			InitializeComponent();
            setUI();
        }

        public ReportEntryForm(string formTitle, int accountID)
        {
            this.Opacity = 0.1;
            this.formTitle = formTitle;
			// The accountID argument is stored as the report ID that loadData looks up.
			reportID = accountID;
            InitializeComponent();
            setUI();
        }
        /// <summary>
        /// Must run after InitializeComponent, because the appearance objects whose images are set
        /// here are created there.
        /// </summary>
        private void setUI()
        {
            cancelBtn.Appearance.ImageBackground = NWApp.Properties.Resources.CancelN;
            cancelBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.CancelP;
            cancelBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.CancelH;
            
            okBtn.Appearance.ImageBackground = NWApp.Properties.Resources.OkN;
            okBtn.PressedAppearance.ImageBackground = NWApp.Properties.Resources.OkP;
            okBtn.HotTrackAppearance.ImageBackground = NWApp.Properties.Resources.OkH;

            this.closeBtn.PressedAppearance.Image  = Properties.Resources.ClosePressed;
            this.closeBtn.HotTrackAppearance.Image = Properties.Resources.CloseHot;
            this.closeBtn.Appearance.Image = Properties.Resources.Close;
        }

        /// <summary>
        /// Draws the title twice at a fixed position: black offset by one pixel, then WhiteSmoke,
        /// which gives a drop shadow.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			Brush black = new SolidBrush(Color.Black);
			Brush nice = new SolidBrush(Color.WhiteSmoke);
			int x = 206;
			int y = 12;
            
            e.Graphics.DrawString (formTitle, lblDrag.Font, black, x + 1, y + 1);
            e.Graphics.DrawString (formTitle, lblDrag.Font, nice, x, y);
		}

		public string FormTitle
		{
			get
			{
				return formTitle;
			}
			set
			{
				formTitle = value;
			}
		}

		public int ReportID
		{
			get
			{
				return reportID;
			}
		}

		private void IrregularlyShapedForms_Load(object sender, System.EventArgs e)
		{
			radius = 9.5f;
			// Inset by one pixel on each side. Setting Region clips drawing and mouse input to the
			// rounded path, so the corners outside it are transparent.
			System.Drawing.RectangleF b = new RectangleF(1f, 1f, Width - 2, Height - 2);
			GraphicsPath path = GetRoundedRect(b, radius);
			Region = new Region(path);
			nameCtl.Focus();
			thisInstance = this;
			loadData();
		}

		/// <summary>
		/// A radius of zero or less gives a plain rectangle, and a radius of at least half the
		/// shorter side gives a capsule. Otherwise four arcs of diameter 2r are added clockwise
		/// from the top-left. With a 485-wide rectangle at X=1 and radius 9.5, the diameter is 19
		/// and the right-hand arcs sit at X = 1+485-19 = 467.
		/// </summary>
		private GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
		{
			if (radius <= 0f)
			{
				GraphicsPath graphicsPath = new GraphicsPath();
				graphicsPath.AddRectangle(baseRect);
				graphicsPath.CloseFigure();
				return graphicsPath;
			}
			if (radius >= (float)System.Math.Min(baseRect.Width, baseRect.Height) / 2.0)
			{
				return GetCapsule(baseRect);
			}
			float num = radius * 2f;
			SizeF size = new SizeF(num, num);
			RectangleF rect = new RectangleF(baseRect.Location, size);
			GraphicsPath graphicsPath2 = new GraphicsPath();
			graphicsPath2.AddArc(rect, 180f, 90f);
			rect.X = baseRect.Right - num;
			graphicsPath2.AddArc(rect, 270f, 90f);
			rect.Y = baseRect.Bottom - num;
			graphicsPath2.AddArc(rect, 0f, 90f);
			rect.X = baseRect.Left;
			graphicsPath2.AddArc(rect, 90f, 90f);
			graphicsPath2.CloseFigure();
			return graphicsPath2;
		}

		/// <summary>
		/// Sets the round end caps across the shorter side: left and right half-circles when wider
		/// than tall, top and bottom when taller, and a full ellipse when square or if adding the
		/// arcs throws.
		/// </summary>
		private GraphicsPath GetCapsule(RectangleF baseRect)
		{
			GraphicsPath graphicsPath = new GraphicsPath();
			try
			{
				RectangleF rect;
				if (baseRect.Width > baseRect.Height)
				{
					float width = baseRect.Height;
					SizeF size = new SizeF(width, width);
					rect = new RectangleF(baseRect.Location, size);
					graphicsPath.AddArc(rect, 90f, 180f);
					rect.X = baseRect.Right - width;
					graphicsPath.AddArc(rect, 270f, 180f);
				}
				else if (baseRect.Width < baseRect.Height)
				{
					float width = baseRect.Width;
					SizeF size2 = new SizeF(width, width);
					rect = new RectangleF(baseRect.Location, size2);
					graphicsPath.AddArc(rect, 180f, 180f);
					rect.Y = baseRect.Bottom - width;
					graphicsPath.AddArc(rect, 0f, 180f);
				}
				else
				{
					graphicsPath.AddEllipse(baseRect);
				}
			}
			catch (System.Exception)
			{
				graphicsPath.AddEllipse(baseRect);
			}
			finally
			{
				graphicsPath.CloseFigure();
			}
			return graphicsPath;
		}

		private void lblDrag_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			formDragging = true;
			// Remembers where inside the label the press happened, so the window can move without
			// jumping.
			pointClicked = new System.Drawing.Point(e.X, e.Y);
		}

		private void lblDrag_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (formDragging)
			{
				// Subtracting the press offset keeps the grabbed point under the cursor as the
				// form moves.
				System.Drawing.Point point = PointToScreen(new Point(e.X, e.Y));
				point.Offset(-pointClicked.X, -pointClicked.Y);
				Location = point;
			}
		}

		private void lblDrag_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			formDragging = false;
		}

		private void AccountEntryForm_Closing(object sender, CancelEventArgs e)
		{
		}

		private void okBtn_Click(object sender, System.EventArgs e)
		{
			if (!verifyContent())
			{
				return;
			}
			List<int> list = new List<int>();
			foreach (UltraGridRow row in GRID.Rows)
			{
				// A CHECKED value that is null or not a bool counts as unchecked.
				bool flag = row.Cells["CHECKED"].Value is bool && (bool)row.Cells["CHECKED"].Value;
				if (flag)
				{
					list.Add((int)row.Cells["TagID"].Value);
				}
			}
			// Tags linked at load but now unchecked lose their link row. For example, the filter
			// becomes "TagID=5 AND ReportID=12", and only the first match is removed.
			if (!isNewReport)
			{
				foreach (int item in reportTagList)
				{
					if (!list.Contains(item))
					{
						object[] expr = new object[]
						{
							"TagID=",
							item,
							" AND ReportID=",
                            editReport.ReportID
						};
						AccountDefs2.TAG_REPORTSRow[] array = (AccountDefs2.TAG_REPORTSRow[])DataStore.AccountSettings2.TAG_REPORTS.Select(string.Concat(expr));
						if (array != null && array.Length > 0)
						{
							DataStore.AccountSettings2.TAG_REPORTS.RemoveTAG_REPORTSRow(array[0]);
						}
					}
				}
			}
			string isAND = "";
			// The second option, AND, is stored as "Y"; OR is stored as an empty string.
			if (typeCtl.CheckedIndex == 1)
			{
				isAND = "Y";
			}
			if (isNewReport)
			{
				// Adding the report row first supplies the ReportID that each new link row refers
				// to.
				AccountDefs2.TAGGED_REPORTRow tAGGED_REPORTRow = DataStore.AccountSettings2.TAGGED_REPORT.AddTAGGED_REPORTRow(nameCtl.Text, isAND);
				if (list.Count > 0)
				{
					foreach (int current in list)
					{
						if (!reportTagList.Contains(current))
						{
							AccountDefs2.TAG_REPORTSRow tAG_REPORTSRow = (AccountDefs2.TAG_REPORTSRow)DataStore.AccountSettings2.TAG_REPORTS.NewTAG_REPORTSRow();
							tAG_REPORTSRow.ReportID = tAGGED_REPORTRow.ReportID;
							tAG_REPORTSRow.TagID = current;
							DataStore.AccountSettings2.TAG_REPORTS.AddTAG_REPORTSRow(tAG_REPORTSRow);
						}
					}
				}
				DataStore.AccountSettings2.AcceptChanges();
				reportID = tAGGED_REPORTRow.ReportID;
			}
			else if (editReport != null)
			{
				editReport.ReportName = nameCtl.Text;
                editReport.IsAND   = isAND;
				if (list.Count > 0)
				{
					// Only tags not already in reportTagList are added, so existing links are not
					// duplicated. With original {1,2} and checked {2,3}, link 1 was removed above,
					// 3 is added here and 2 is kept.
					foreach (int current2 in list)
					{
						if (!reportTagList.Contains(current2))
						{
							AccountDefs2.TAG_REPORTSRow tAG_REPORTSRow2 = (AccountDefs2.TAG_REPORTSRow)DataStore.AccountSettings2.TAG_REPORTS.NewTAG_REPORTSRow();
							tAG_REPORTSRow2.ReportID = editReport.ReportID;
							tAG_REPORTSRow2.TagID = current2;
							DataStore.AccountSettings2.TAG_REPORTS.AddTAG_REPORTSRow(tAG_REPORTSRow2);
						}
					}
				}
				DataStore.AccountSettings2.AcceptChanges();
				reportID = editReport.ReportID;
			}
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		/// <summary>
		/// okBtn sets DialogResult to OK, so this check cancels the close when the name is empty,
		/// even though the button itself would close the form.
		/// </summary>
		private void AccountEntryForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == System.Windows.Forms.DialogResult.OK && !verifyContent())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Only an empty name fails; a name made only of whitespace passes. On failure an error
		/// balloon is shown on nameCtl.
		/// </summary>
		private bool verifyContent()
		{
			if (string.IsNullOrEmpty(nameCtl.Text))
			{
				UltraToolTipInfo info = new UltraToolTipInfo("The account name cannot be empty!", Infragistics.Win.ToolTipImage.Error, "Error", Infragistics.Win.DefaultableBoolean.True);
				toolTipManager.SetUltraToolTip(nameCtl, info);
				toolTipManager.ShowToolTip(nameCtl);
				return false;
			}
			return true;
		}

		private void loadData()
		{
			if (!isNewReport)
			{
				// If the report cannot be found, the method returns before the grid is rebound or
				// the type option is set.
				editReport = DataStore.AccountSettings2.TAGGED_REPORT.FindByReportID(reportID);
				if (editReport == null)
				{
					return;
				}
			}
			// Replaces the designer's own dataset so the grid lists the shared TAGS table.
			tagsBindingSource.DataSource = DataStore.AccountSettings2;
			if (!isNewReport)
			{
				nameCtl.Text = editReport.ReportName;
				
                foreach (AccountDefs2.TAG_REPORTSRow tAG_REPORTSRow in DataStore.AccountSettings2.TAG_REPORTS.Rows)
                {
                    if (tAG_REPORTSRow.ReportID == editReport.ReportID)
                    {
                        reportTagList.Add(tAG_REPORTSRow.TagID);
                    }
                }
			}
			loaded = true;
			if (!isNewReport)
			{
				// Checks each grid row whose TagID has a link to this report. UpdateData then
				// commits those cell edits to the bound source.
				foreach (UltraGridRow row in GRID.Rows)
				{
					int num = (int)row.Cells["TagID"].Value;
					foreach (AccountDefs2.TAG_REPORTSRow tAG_REPORTSRow2 in DataStore.AccountSettings2.TAG_REPORTS.Rows)
					{
						if (tAG_REPORTSRow2.ReportID == editReport.ReportID && num == tAG_REPORTSRow2.TagID)
						{
							row.Cells["CHECKED"].Value = true;
						}
					}
				}
				GRID.UpdateData();
			}
			// A case-insensitive "y" selects AND. New reports and a null or other IsAND fall
			// through to OR.
			if (editReport != null && !editReport.IsIsANDNull() && editReport.IsAND.ToLower().Equals("y"))
			{
				typeCtl.Items[1].CheckState = CheckState.Checked;
				typeCtl.CheckedIndex = 1;
				return;
			}
			typeCtl.Items[0].CheckState = CheckState.Checked;
			typeCtl.CheckedIndex = 0;
		}

		private void GRID_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
		}

		/// <summary>
		/// Each known TagColorEnum value maps to a resource image. The COLOR cell receives a new
		/// Bitmap copied from that image.
		/// </summary>
		private void GRID_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			_ = e.Row.Cells["COLOR"];
			UltraGridCell ultraGridCell = e.Row.Cells["TagColor"];
			TagColorEnum tagColorEnum = (TagColorEnum)ultraGridCell.Value;
			Bitmap bitmap = null;
			switch (tagColorEnum)
			{
			case TagColorEnum.None:
				bitmap = Properties.Resources.empty_r;
				break;
			case TagColorEnum.Red:
				bitmap = Properties.Resources.red_r;
				break;
			case TagColorEnum.Orange:
				bitmap = Properties.Resources.orange_r;
				break;
			case TagColorEnum.Yellow:
				bitmap = Properties.Resources.yellow_r;
				break;
			case TagColorEnum.Green:
				bitmap = Properties.Resources.green_r;
				break;
			case TagColorEnum.Blue:
				bitmap = Properties.Resources.blue_r;
				break;
			case TagColorEnum.Pink:
				bitmap = Properties.Resources.pink_r;
				break;
			case TagColorEnum.Gray:
				bitmap = Properties.Resources.gray_r;
				break;
			default:
				bitmap = null;
				break;
			}
			e.Row.Cells["COLOR"].Value = new Bitmap(bitmap);
		}

		private void GRID_AfterCellUpdate(object sender, CellEventArgs e)
		{
		}

		private void GRID_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
		{
		}

		private void GRID_Enter(object sender, System.EventArgs e)
		{
			// Replacing the tooltip with an empty one clears any error balloon left by
			// verifyContent.
			toolTipManager.SetUltraToolTip(GRID, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo());
		}

		private void nameCtl_Enter(object sender, System.EventArgs e)
		{
			toolTipManager.SetUltraToolTip(nameCtl, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo());
		}

		/// <summary>
		/// Both close buttons use this handler; it closes without saving.
		/// </summary>
		private void ultraButton1_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// At a 50 ms interval, adding 0.1 per tick takes the form from 0.1 to full opacity in
		/// about nine ticks.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			if (Opacity >= 1)
			{
				timer.Stop();
				return;
			}
			Opacity += 0.1;
		}

		private void ReportEntryForm_Activated(object sender, EventArgs e)
		{
			if (!lblDrag.Visible)
			{
				lblDrag.Visible = true;
			}
			if (!acivationDone)
			{
				acivationDone = true;
				timer.Start();
			}
		}
	}
}
