using System;
using Infragistics.Shared;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Excel
{
	#region DisplayOptions

	/// <summary>
	/// Display settings shared by a worksheet and its custom views: panes, gridlines, headers.
	/// </summary>
	[ComVisible( true )]
	public abstract class DisplayOptions
	{
		private Worksheet worksheet;
		private FrozenPaneSettings frozenPaneSettings;
		private UnfrozenPaneSettings unfrozenPaneSettings;
		private bool panesAreFrozen;
		private bool showFormulasInCells;
		private bool showGridlines = true;
		private bool showOutlineSymbols = true;
		private bool showRowAndColumnHeaders = true;
		private bool showRulerInPageLayoutView = true;
		private bool showWhitespaceInPageLayoutView = true;
		private bool showZeroValues = true;
		private bool useAutomaticGridlineColor = true;
		private int gridlineColorIndex = 64;
		private WorksheetView view = WorksheetView.Normal;
		private WorksheetVisibility visibility = WorksheetVisibility.Visible;

		internal DisplayOptions( Worksheet worksheet )
		{
			this.worksheet = worksheet;
			this.frozenPaneSettings = new FrozenPaneSettings( this );
			this.unfrozenPaneSettings = new UnfrozenPaneSettings( this );
		}

		internal virtual void InitializeFrom( DisplayOptions displayOptions )
		{
			this.frozenPaneSettings.InitializeFrom( displayOptions.frozenPaneSettings );
			this.unfrozenPaneSettings.InitializeFrom( displayOptions.unfrozenPaneSettings );
			this.panesAreFrozen = displayOptions.panesAreFrozen;
			this.showFormulasInCells = displayOptions.showFormulasInCells;
			this.showGridlines = displayOptions.showGridlines;
			this.showOutlineSymbols = displayOptions.showOutlineSymbols;
			this.showRowAndColumnHeaders = displayOptions.showRowAndColumnHeaders;
			this.showRulerInPageLayoutView = displayOptions.showRulerInPageLayoutView;
			this.showWhitespaceInPageLayoutView = displayOptions.showWhitespaceInPageLayoutView;
			this.showZeroValues = displayOptions.showZeroValues;
			this.useAutomaticGridlineColor = displayOptions.useAutomaticGridlineColor;
			this.gridlineColorIndex = displayOptions.gridlineColorIndex;
			this.view = displayOptions.view;
			this.visibility = displayOptions.visibility;
		}

		/// <summary>Resets the options to their defaults.</summary>
		public virtual void Reset()
		{
			this.frozenPaneSettings.Reset();
			this.unfrozenPaneSettings.Reset();
			this.panesAreFrozen = false;
			this.showFormulasInCells = false;
			this.showGridlines = true;
			this.showOutlineSymbols = true;
			this.showRowAndColumnHeaders = true;
			this.showRulerInPageLayoutView = true;
			this.showWhitespaceInPageLayoutView = true;
			this.showZeroValues = true;
			this.useAutomaticGridlineColor = true;
			this.gridlineColorIndex = 64;
			this.view = WorksheetView.Normal;
			this.visibility = WorksheetVisibility.Visible;
		}

		/// <summary>Gets the settings used while panes are frozen.</summary>
		public FrozenPaneSettings FrozenPaneSettings { get { return this.frozenPaneSettings; } }

		/// <summary>Gets the settings used while panes are split but not frozen.</summary>
		public UnfrozenPaneSettings UnfrozenPaneSettings { get { return this.unfrozenPaneSettings; } }

		/// <summary>Gets or sets the palette index of the gridline color.</summary>
		public int GridlineColorIndex { get { return this.gridlineColorIndex; } set { this.gridlineColorIndex = value; } }

		/// <summary>Gets or sets whether the panes are frozen.</summary>
		public bool PanesAreFrozen { get { return this.panesAreFrozen; } set { this.panesAreFrozen = value; } }

		/// <summary>Gets or sets whether formulas are shown instead of their results.</summary>
		public bool ShowFormulasInCells { get { return this.showFormulasInCells; } set { this.showFormulasInCells = value; } }

		/// <summary>Gets or sets whether gridlines are shown.</summary>
		public bool ShowGridlines { get { return this.showGridlines; } set { this.showGridlines = value; } }

		/// <summary>Gets or sets whether outline symbols are shown.</summary>
		public bool ShowOutlineSymbols { get { return this.showOutlineSymbols; } set { this.showOutlineSymbols = value; } }

		/// <summary>Gets or sets whether row and column headers are shown.</summary>
		public bool ShowRowAndColumnHeaders { get { return this.showRowAndColumnHeaders; } set { this.showRowAndColumnHeaders = value; } }

		/// <summary>Gets or sets whether the ruler is shown in page layout view.</summary>
		public bool ShowRulerInPageLayoutView { get { return this.showRulerInPageLayoutView; } set { this.showRulerInPageLayoutView = value; } }

		/// <summary>Gets or sets whether whitespace is shown in page layout view.</summary>
		public bool ShowWhitespaceInPageLayoutView { get { return this.showWhitespaceInPageLayoutView; } set { this.showWhitespaceInPageLayoutView = value; } }

		/// <summary>Gets or sets whether zero values are shown.</summary>
		public bool ShowZeroValues { get { return this.showZeroValues; } set { this.showZeroValues = value; } }

		/// <summary>Gets or sets whether the gridline color is automatic.</summary>
		public bool UseAutomaticGridlineColor { get { return this.useAutomaticGridlineColor; } set { this.useAutomaticGridlineColor = value; } }

		/// <summary>Gets or sets the view of the worksheet.</summary>
		public WorksheetView View { get { return this.view; } set { this.view = value; } }

		/// <summary>Gets or sets the visibility of the worksheet.</summary>
		public WorksheetVisibility Visibility { get { return this.visibility; } set { this.visibility = value; } }

		/// <summary>Gets the worksheet the options belong to.</summary>
		public Worksheet Worksheet { get { return this.worksheet; } }
	}

	#endregion // DisplayOptions

	#region WorksheetDisplayOptions

	/// <summary>
	/// The display options of a worksheet.
	/// </summary>
	[ComVisible( true )]
	public class WorksheetDisplayOptions : DisplayOptions
	{
		private int magnificationInNormalView = 100;
		private int magnificationInPageBreakView = 60;
		private int magnificationInPageLayoutView = 100;
		private int tabColorIndex = -1;

		internal WorksheetDisplayOptions( Worksheet worksheet )
			: base( worksheet )
		{
		}

		/// <summary>Resets the options to their defaults.</summary>
		public override void Reset()
		{
			base.Reset();
			this.magnificationInNormalView = 100;
			this.magnificationInPageBreakView = 60;
			this.magnificationInPageLayoutView = 100;
			this.tabColorIndex = -1;
		}

		/// <summary>Gets or sets the magnification in normal view.</summary>
		public int MagnificationInNormalView { get { return this.magnificationInNormalView; } set { this.magnificationInNormalView = value; } }

		/// <summary>Gets or sets the magnification in page break preview.</summary>
		public int MagnificationInPageBreakView { get { return this.magnificationInPageBreakView; } set { this.magnificationInPageBreakView = value; } }

		/// <summary>Gets or sets the magnification in page layout view.</summary>
		public int MagnificationInPageLayoutView { get { return this.magnificationInPageLayoutView; } set { this.magnificationInPageLayoutView = value; } }

		/// <summary>Gets or sets the palette index of the tab color, -1 for none.</summary>
		public int TabColorIndex { get { return this.tabColorIndex; } set { this.tabColorIndex = value; } }
	}

	#endregion // WorksheetDisplayOptions

	#region UnfrozenPaneSettings

	/// <summary>
	/// Pane settings used while the worksheet is split but not frozen.
	/// </summary>
	[ComVisible( true )]
	public class UnfrozenPaneSettings : PaneSettingsBase
	{
		private int firstColumnInLeftPane;
		private int firstRowInTopPane;
		private int leftPaneWidth;
		private int topPaneHeight;

		internal UnfrozenPaneSettings( DisplayOptions displayOptions )
			: base( displayOptions )
		{
		}

		internal override bool HasHorizontalSplit { get { return this.topPaneHeight > 0; } }

		internal override bool HasVerticalSplit { get { return this.leftPaneWidth > 0; } }

		internal override void InitializeFrom( PaneSettingsBase paneSettings )
		{
			base.InitializeFrom( paneSettings );
			UnfrozenPaneSettings ps = (UnfrozenPaneSettings)paneSettings;
			this.firstColumnInLeftPane = ps.firstColumnInLeftPane;
			this.firstRowInTopPane = ps.firstRowInTopPane;
			this.leftPaneWidth = ps.leftPaneWidth;
			this.topPaneHeight = ps.topPaneHeight;
		}

		/// <summary>Resets the settings.</summary>
		public override void Reset()
		{
			base.Reset();
			this.firstColumnInLeftPane = 0;
			this.firstRowInTopPane = 0;
			this.leftPaneWidth = 0;
			this.topPaneHeight = 0;
		}

		/// <summary>Gets or sets the first column shown in the left pane.</summary>
		public int FirstColumnInLeftPane { get { return this.firstColumnInLeftPane; } set { this.firstColumnInLeftPane = value; } }

		/// <summary>Gets or sets the first row shown in the top pane.</summary>
		public int FirstRowInTopPane { get { return this.firstRowInTopPane; } set { this.firstRowInTopPane = value; } }

		/// <summary>Gets or sets the width of the left pane in twips.</summary>
		public int LeftPaneWidth { get { return this.leftPaneWidth; } set { this.leftPaneWidth = value; } }

		/// <summary>Gets or sets the height of the top pane in twips.</summary>
		public int TopPaneHeight { get { return this.topPaneHeight; } set { this.topPaneHeight = value; } }

		internal override bool ShouldSerialize()
		{
			return this.leftPaneWidth != 0 || this.topPaneHeight != 0 || base.ShouldSerialize();
		}
	}

	#endregion // UnfrozenPaneSettings

	#region Enums

	/// <summary>The views of a worksheet.</summary>
	public enum WorksheetView
	{
		/// <summary>Normal view.</summary>
		Normal,
		/// <summary>Page break preview.</summary>
		PageBreakPreview,
		/// <summary>Page layout view.</summary>
		PageLayout,
	}

	/// <summary>The visibility of a worksheet.</summary>
	public enum WorksheetVisibility
	{
		/// <summary>Shown.</summary>
		Visible,
		/// <summary>Hidden, can be shown by the user.</summary>
		Hidden,
		/// <summary>Hidden, can be shown only by code.</summary>
		StrongHidden,
	}

	/// <summary>How objects are shown in the workbook.</summary>
	public enum ObjectDisplayStyle
	{
		/// <summary>Objects are shown.</summary>
		ShowAll,
		/// <summary>Placeholders are shown.</summary>
		ShowPlaceholders,
		/// <summary>Objects are hidden.</summary>
		HideAll,
	}

	/// <summary>Which scroll bars are shown.</summary>
	[Flags]
	public enum ScrollBars
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Horizontal.</summary>
		Horizontal = 1,
		/// <summary>Vertical.</summary>
		Vertical = 2,
		/// <summary>Both.</summary>
		Both = 3,
	}

	#endregion // Enums

	#region WorkbookWindowOptions

	/// <summary>
	/// Settings of the workbook window.
	/// </summary>
	[ComVisible( true )]
	public class WorkbookWindowOptions
	{
		private Workbook workbook;
		private Rectangle boundsInPixels = new Rectangle( 0, 0, 16000, 9000 );
		private bool maximized;
		private ObjectDisplayStyle objectDisplayStyle = ObjectDisplayStyle.ShowAll;
		private ScrollBars scrollBars = ScrollBars.Both;
		private Worksheet selectedWorksheet;
		private bool showFormulaBar = true;
		private bool showStatusBar = true;
		private int tabBarWidth = 600;
		private bool tabBarVisible = true;
		private int firstVisibleTabIndex;

		internal WorkbookWindowOptions( Workbook workbook )
		{
			this.workbook = workbook;
		}

		/// <summary>Gets or sets the bounds of the window, in twips.</summary>
		public Rectangle BoundsInPixels { get { return this.boundsInPixels; } set { this.boundsInPixels = value; } }

		/// <summary>Gets or sets the index of the first visible tab.</summary>
		public int FirstVisibleTabIndex { get { return this.firstVisibleTabIndex; } set { this.firstVisibleTabIndex = value; } }

		/// <summary>Gets or sets whether the window is maximized.</summary>
		public bool Maximized { get { return this.maximized; } set { this.maximized = value; } }

		/// <summary>Gets or sets how objects are shown.</summary>
		public ObjectDisplayStyle ObjectDisplayStyle { get { return this.objectDisplayStyle; } set { this.objectDisplayStyle = value; } }

		/// <summary>Gets or sets which scroll bars are shown.</summary>
		public ScrollBars ScrollBars { get { return this.scrollBars; } set { this.scrollBars = value; } }

		/// <summary>Gets or sets the selected worksheet; null selects the first.</summary>
		public Worksheet SelectedWorksheet
		{
			get
			{
				if ( this.selectedWorksheet == null && this.workbook.Worksheets.Count > 0 )
					return this.workbook.Worksheets[ 0 ];

				return this.selectedWorksheet;
			}
			set { this.selectedWorksheet = value; }
		}

		internal int SelectedWorksheetTabId
		{
			get
			{
				Worksheet worksheet = this.SelectedWorksheet;
				return worksheet == null ? 0 : worksheet.Index;
			}
			set
			{
				if ( value >= 0 && value < this.workbook.Worksheets.Count )
					this.selectedWorksheet = this.workbook.Worksheets[ value ];
			}
		}

		/// <summary>Gets or sets whether the formula bar is shown.</summary>
		public bool ShowFormulaBar { get { return this.showFormulaBar; } set { this.showFormulaBar = value; } }

		/// <summary>Gets or sets whether the status bar is shown.</summary>
		public bool ShowStatusBar { get { return this.showStatusBar; } set { this.showStatusBar = value; } }

		/// <summary>Gets or sets whether the tab bar is shown.</summary>
		public bool TabBarVisible { get { return this.tabBarVisible; } set { this.tabBarVisible = value; } }

		/// <summary>Gets or sets the tab bar width in thousandths of the window width.</summary>
		public int TabBarWidth { get { return this.tabBarWidth; } set { this.tabBarWidth = value; } }
	}

	#endregion // WorkbookWindowOptions
}
