using System ;
using System.Web ;
using System.Runtime.InteropServices;






namespace Infragistics.Win.UltraWinGrid
{
	#region GridRowType
	/// <summary>
	/// This is a Flags enum, so callers may combine the members. DataRow | GroupByRow is 0x03 and
	/// covers both kinds of row. No member is 0, so default(GridRowType) has no name and means
	/// neither kind.
	/// </summary>
	[ Flags, ComVisible(true) ]
	public enum GridRowType
	{
		/// <summary>
		/// These are bit values, 0x01 and 0x02. A new member needs the next free power of two,
		/// 0x04, so combinations stay unambiguous.
		/// </summary>
		DataRow = 0x01,
		GroupByRow = 0x02
	}
	#endregion //GridRowType

	#region GroupByBoxStyle
	/// <summary>
	/// The values are implicit, so Full is 0 and is the default. Reordering the members swaps the
	/// numbers.
	/// </summary>
	[ComVisible(true)]
	public enum GroupByBoxStyle
	{
		Full,
		Compact
	}
	#endregion //GroupByBoxStyle
		
	#region GroupByMode
	/// <summary>
	/// The values after Default are implicit and run in declaration order, from Date = 1 to Year =
	/// 14. The type is visible to COM, so inserting or reordering a member renumbers the ones after
	/// it and changes the numbers COM clients and stored settings see. New members go at the end.
	/// </summary>
	[ComVisible(true)]
	public enum GroupByMode
	{
		/// <summary>
		/// Default is 0 and is the value of a GroupByMode that was never set.
		/// </summary>
		Default = 0,
		Date,
		FirstCharacter,
		First2Characters,
		First3Characters,
		First4Characters,
		Hour,
		Minute,
		Month,
		OutlookDate,
		Quarter,
		Second,
		Text,
		Value,
		Year
	}
	#endregion //GroupByMode

	#region GroupByRowExpansionStyle
	/// <summary>
	/// These values are explicit and visible to COM. Default, 0, is what an unset field holds, and
	/// the other styles are settings that replace it.
	/// </summary>
	[ComVisible(true)]
	public enum GroupByRowExpansionStyle
	{
		/// <summary>
		/// Disabled is 4. The values are explicit, so reordering the members does not renumber
		/// them.
		/// </summary>
		Default = 0,
		ExpansionIndicatorAndDoubleClick = 1,
		ExpansionIndicator = 2,
		DoubleClick = 3,
		Disabled = 4
	}
	#endregion //GroupByRowExpansionStyle

	#region GroupByRowInitialExpansionState
	/// <summary>
	/// Default is 0, so a state that is never assigned is Default, not Collapsed.
	/// </summary>
	[ComVisible(true)]
	public enum GroupByRowInitialExpansionState
	{
		/// <summary>
		/// Collapsed is 1 and Expanded is 2, and neither is the zero value.
		/// </summary>
		Default = 0,
		Collapsed = 1,
		Expanded = 2
	}
	#endregion //GroupByRowInitialExpansionState

	#region GroupBySummaryDisplayStyle
	/// <summary>
	/// The trailing comma after the last member is allowed in C#. The last explicit value is 3, so
	/// a new member must take 4 or above to avoid an existing number.
	/// </summary>
	[ComVisible(true)]
	public enum GroupBySummaryDisplayStyle
	{
		Default = 0,
		Text = 1,
		SummaryCells = 2,
		SummaryCellsAlwaysBelowDescription = 3,
	}
	#endregion //GroupBySummaryDisplayStyle


	#region HeaderCheckBoxAlignment
	/// <summary>
	/// Default is 0. The other positions cover both axes, so a new member needs a value above 5.
	/// </summary>
	[ComVisible(true)]
	public enum HeaderCheckBoxAlignment
	{
		/// <summary>
		/// Left and Right are horizontal, Top and Bottom are vertical.
		/// </summary>
		Default = 0,
		Left = 1,
		Center = 2,
		Right = 3,
		Top = 4,
		Bottom = 5
	}
	#endregion //HeaderCheckBoxAlignment

	#region HeaderCheckBoxSynchronization
	/// <summary>
	/// None (1) is distinct from Default (0). Zero means no setting was made, while None is an
	/// explicit choice.
	/// </summary>
	[ComVisible(true)]
	public enum HeaderCheckBoxSynchronization
	{
		/// <summary>
		/// Band and RowsCollection give the scope over which the header checkbox is synchronized.
		/// </summary>
		Default = 0,
		None = 1,
		Band = 2,
		RowsCollection = 3
	}
	#endregion //HeaderCheckBoxSynchronization

	#region HeaderCheckBoxVisibility
	/// <summary>
	/// Never (1) is distinct from Default (0), so an unset value is not the same as turning the
	/// checkbox off.
	/// </summary>
	[ComVisible(true)]
	public enum HeaderCheckBoxVisibility
	{
		/// <summary>
		/// WhenUsingCheckEditor ties visibility to whether a check editor is used.
		/// </summary>
		Default = 0,
		Never = 1,
		Always = 2,
		WhenUsingCheckEditor = 3
	}
	#endregion //HeaderCheckBoxVisibility

	#region HeaderClickAction

	/// <summary>
	/// Determines the action to take when the header is clicked.
	/// </summary>
	/// <seealso cref="UltraGridSortInfo"/>
	/// <seealso cref="UltraGridBand.SortInfo"/>
	/// <seealso cref="UltraGridColumn.Header"/>
	/// <seealso cref="HeaderUIElement"/>
	/// <seealso cref="Selected"/>
	/// <seealso cref="SelectedCollection"/>
	/// <seealso cref="HeaderBase.Clicked"/>
	[ComVisible(true)]
	public enum HeaderClickAction
	{
		/// <summary>
		/// The header's click action is determined by other properties (GridBand.SortInfo.AllowSort, etc) (Default).
		/// </summary>
		Default = 0,
		/// <summary>
		/// When clicked, select the column header.
		/// </summary>
		Select = 1,
		/// <summary>
		/// When clicked, sort the band by this column, removing any previously sorted columns.
		/// </summary>
		SortSingle = 2,
		/// <summary>
		/// When clicked, sort the band by this column, retaining any previously sorted columns.
		/// </summary>
		SortMulti = 3,
		/// <summary>
		/// When clicked, sort the band by this column and fire the UltraGridSortInfo.BeforeSort and UltraGridSortInfo.AfterSort events, removing any previously sorted columns.
		/// </summary>
		/// <remarks>
		/// Setting this value to ExternalSortSingle will cause the grid to fire the UltraGridSortInfo.BeforeSort and UltraGridSortInfo.AfterSort events.
		/// Other than firing the events the band will still be sorted and the old sorting-related properties on the GridBand (SortOrder and SortIndicator) 
		/// will be updated but not respected.
		/// </remarks>
		ExternalSortSingle = 4,
		/// <summary>
		/// When clicked, sort the band by this column and fire the UltraGridSortInfo.BeforeSort and UltraGridSortInfo.AfterSort events, retaining any previously sorted columns.
		/// </summary>
		/// <remarks>
		/// Setting this value to ExternalSortMulti will cause the grid to fire the UltraGridSortInfo.BeforeSort and UltraGridSortInfo.AfterSort events.
		/// Other than firing the events the band will still be sorted and the old sorting-related properties on the GridBand (SortOrder and SortIndicator) 
		/// will be updated but not respected.
		/// </remarks>
		ExternalSortMulti = 5
	}
	#endregion //HeaderClickAction

	#region HeaderPlacement
	/// <summary>
	/// Default is 0, and the four placements that follow take explicit values 1 to 4.
	/// </summary>
	[ComVisible(true)]
	public enum HeaderPlacement
	{
		/// <summary>
		/// Default is 0 and the placements run from 1 to 4.
		/// </summary>
		Default = 0,
		RepeatOnBreak = 1,
		FixedOnTop = 2,
		OncePerRowIsland = 3,
		OncePerGroupedRowIsland = 4
	}
	#endregion //HeaderPlacement

	#region IFilterUIProvider

	/// <summary>
	/// An interface used to provider user interface for column filtering
	/// </summary>
	[ComVisible(true)]
	public interface IFilterUIProvider
	{
		/// <summary>
		/// The flag says whether changes made in the filter UI are kept or dropped when it closes.
		/// </summary>
		void Close(bool applyChanges);
		/// <summary>
		/// exclusionRect is the screen area the shown UI is positioned around. values is the list
		/// offered to the user for this column's filter.
		/// </summary>
		void Show(ColumnFilter columnFilter, RowsCollection rows, System.Drawing.Rectangle exclusionRect, ValueList values);
		/// <summary>
		/// Returns the editor used for the filter cell of the given column.
		/// </summary>
		EmbeddableEditorBase GetFilterCellEditor(UltraGridColumn column);
	}

	#endregion //IFilterUIProvider
	
	#region IGroupByEvaluator

	/// <summary>
	/// Interface implemented by classes used to evaluate what group a row should be in.
	/// </summary>
	/// <seealso cref="GroupByRowCollection.GroupByEvaluator"/>
	[ComVisible(true)]
	public interface IGroupByEvaluator 
	{
		/// <summary>
		/// Returns the value that identifies the group a row falls in. groupByRow is the group row
		/// being evaluated.
		/// </summary>
		object GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row );
		/// <summary>
		/// Answers whether the row belongs in the given group row's group.
		/// </summary>
		bool DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row );
	}
	#endregion //IGroupByEvaluator

	#region IGroupByEvaluatorEx

	/// <summary>
	/// Extends IGroupByEvaluator with a comparison of two cells, so an implementer supplies both
	/// the grouping and an ordering of cells.
	/// </summary>
	[ComVisible(true)]
	public interface IGroupByEvaluatorEx : IGroupByEvaluator
	{
		/// <summary>
		/// Compares two cells and returns an int.
		/// </summary>
		int Compare        (UltraGridCell cell1, UltraGridCell cell2);
	}
	#endregion //IGroupByEvaluatorEx

	#region IMeetsCriteria

	/// <summary>
	/// For internal use only.
	/// </summary>
	internal interface IMeetsCriteria
	{
		/// <summary>
		/// Used internally. Reports whether an item meets the implementer's criteria.
		/// </summary>
		bool MeetsCriteria(object item);
	}

	#endregion //IMeetsCriteria
	
	#region IMergedCellEvaluator

	/// <summary>
	/// Interface implemented by classes used to evaluate if cells in successive rows
	/// should be merged. 
	/// </summary>
	/// <seealso cref="UltraGridLayout.MergedCellEvaluator"/>
	/// <seealso cref="UltraGridOverride.MergedCellEvaluator"/>
	/// <seealso cref="MergedCellEvaluationType"/>
	/// <seealso cref="MergedCellStyle"/>
	[ComVisible(true)]
	public interface IMergedCellEvaluator
	{
		/// <summary>
		/// Called for a pair of rows in one column and decides whether their cells in that column
		/// are merged.
		/// </summary>
		bool ShouldCellsBeMerged( UltraGridRow row1, UltraGridRow row2, UltraGridColumn column );
	}

	#endregion //IMergedCellEvaluator

	#region IProvideRowLayoutColumnInfo

	/// <summary>
	/// Supplies a column's band, its RowLayoutColumnInfo, its size limits and its layout items for
	/// row layout.
	/// </summary>
	[ComVisible(true)]
	public interface IProvideRowLayoutColumnInfo
	{
		UltraGridBand			 Band			 { get; }
		RowLayoutColumnInfo		 RowLayoutColumnInfo { get; }
		
		/// <summary>
		/// MinWidth is a single width, while the other size members are full System.Drawing.Size
		/// values for the header and the content.
		/// </summary>
		int						 MinWidth			{ get; }
		System.Drawing.Size		 MinimumSize		{ get; }
		System.Drawing.Size		 MinimumHeaderSize	{ get; }
		System.Drawing.Size		 PreferredHeaderSize{ get; }
		System.Drawing.Size		 PreferredSize		{ get; }


		/// <summary>
		/// The header has both a grid-bag constraint and a layout item. The content and the resize
		/// handle each have their own layout item.
		/// </summary>
		Layout.IGridBagConstraint  HeaderConstraint	{ get; }
		Layout.ILayoutItem			 HeaderLayoutItem	{ get; }
		Layout.ILayoutItem			 ContentLayoutItem	{ get; }
		HeaderBase					 Header				{ get; }
		Layout.ILayoutItem			 ResizeLayoutItem	{ get; }
	}

	#endregion //IProvideRowLayoutColumnInfo

	#region IRowCallback
	/// <summary>
	/// For internal use only.
	/// </summary>
	internal interface IRowCallback
	{
		/// <summary>
		/// Used internally. Called once for each row visited, and the bool it returns goes back to
		/// the caller doing the walk.
		/// </summary>
		bool ProcessRow( UltraGridRow row );
	}
	#endregion //IRowCallback

	#region IRowsCollectionCallback
	/// <summary>
	/// For internal use only.
	/// </summary>
	internal interface IRowsCollectionCallback
	{
		/// <summary>
		/// Used internally. Same pattern as IRowCallback, but called once for each RowsCollection.
		/// </summary>
		bool ProcessRowsCollection( RowsCollection rows );
	}
	#endregion //IRowsCollectionCallback

	#region ISelectionStrategyProvider
	/// <summary>
	/// For internal use only.
	/// </summary>
	internal interface ISelectionStrategyProvider
	{
		/// <summary>
		/// Used internally. One selection strategy each for cells, rows, columns and group-by rows.
		/// </summary>
		SelectionStrategyBase SelectionStrategyCell			{ get; }
		SelectionStrategyBase SelectionStrategyRow			{ get; }
		SelectionStrategyBase SelectionStrategyColumn		{ get; }
		SelectionStrategyBase SelectionStrategyGroupByRow	{ get; }
	}
	#endregion //ISelectionStrategyProvider

	#region IncludeRowTypes
	/// <summary>
	/// Because DataRowsOnly is 0, HasFlag(DataRowsOnly) and (x &amp; DataRowsOnly) == DataRowsOnly
	/// are true for every value. Only the SpecialRows bit can be tested, and leaving it clear means
	/// data rows only.
	/// </summary>
	[ Flags ]
	internal enum IncludeRowTypes
	{
		/// <summary>
		/// SpecialRows is 0x01. Any later member needs 0x02 or a higher bit.
		/// </summary>
		DataRowsOnly = 0,
		SpecialRows	 = 0x01,
	}
	#endregion //IncludeRowTypes

	#region InitializeGroupByRowEventHandler

	/// <summary>
	/// The event handler delegate for the InitializeGroupByRow event.
	/// </summary>
	/// <param name="sender">The source of the event. </param>
	/// <param name="e">A <see cref="Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventArgs">InitializeGroupByRowEventArgs</see> object that contains the event data.</param>
	/// <seealso cref="UltraGrid.InitializeGroupByRow"/>
	/// <seealso cref="UltraGrid.BeforeGroupByRowInitialize"/>
	/// <seealso cref="UltraGrid.AfterGroupByRowAdd"/>
	[ ComVisible(true) ]
	public delegate void InitializeGroupByRowEventHandler( object sender, InitializeGroupByRowEventArgs e );

	#endregion //InitializeGroupByRowEventHandler

	#region InitializeLayoutEventHandler

	/// <summary>
	/// The event handler delegate for the InitializeLayout event.
	/// </summary>
	/// <param name="sender">The source of the event. </param>
	/// <param name="e">A <see cref="InitializeLayoutEventArgs">InitializeLayoutEventArgs</see> object that contains the event data.</param>
	/// <seealso cref="UltraGrid.InitializeLayout"/>
	[ ComVisible(true) ]
	public delegate void InitializeLayoutEventHandler( object sender, InitializeLayoutEventArgs e );

	#endregion // InitializeLayoutEventHandler

	#region InitializeLogicalPrintPageEventHandler

	/// <summary>
	/// Represents the event handler delegate used for responding to the InitializeLogicalPrintPage event.
	/// </summary>
	/// <param name="sender">The source of the event. </param>
	/// <param name="e">A <see cref="CancelableLogicalPrintPageEventArgs"/> object that contains the event data.</param>
	/// <seealso cref="UltraGrid.InitializeLogicalPrintPage"/>
	[ComVisible(true)]
	public delegate void InitializeLogicalPrintPageEventHandler(object sender, CancelableLogicalPrintPageEventArgs e);

	#endregion // InitializeLogicalPrintPageEventHandler

	#region InitializePrintEventHandler

	/// <summary>
	/// Represents the event handler delegate used for responding to the InitializePrint event.
	/// </summary>
	/// <param name="sender">The source of the event. </param>
	/// <param name="e">A <see cref="CancelablePrintEventArgs"/> object that contains the event data.</param>
	/// <seealso cref="UltraGrid.InitializePrint"/>
	[ ComVisible(true) ]
	public delegate void InitializePrintEventHandler( object sender, CancelablePrintEventArgs e );	

	#endregion // InitializePrintEventHandler

	#region InitializePrintPreviewEventHandler

	/// <summary>
	/// Represents the event handler delegate used for responding to the InitializePrintPreview event.
	/// </summary>
	/// <param name="sender">The source of the event. </param>
	/// <param name="e">A <see cref="CancelablePrintPreviewEventArgs"/> object that contains the event data.</param>
	/// <seealso cref="UltraGrid.InitializePrintPreview"/>
	[ComVisible(true)]
	public delegate void InitializePrintPreviewEventHandler(object sender, CancelablePrintPreviewEventArgs e);	

	#endregion // InitializePrintPreviewEventHandler

	#region InitializeRowEventHandler
	/// <summary>
	/// The event handler delegate for the InitializeRow event.
	/// </summary>
	/// <param name="sender">The source of the event. </param>
	/// <param name="e">A <see cref="InitializeRowEventArgs">InitializeRowEventArgs</see> object that contains the event data.</param>
	/// <seealso cref="UltraGrid.InitializeRow"/>
	/// <seealso cref="UltraGrid.BeforeRowInitialize"/>
	/// <seealso cref="UltraGrid.AfterRowAdd"/>
	/// <seealso cref="UltraGrid.BeforeRowExpanded"/>
	/// <seealso cref="UltraGrid.AfterRowsFilteredOut"/>
	/// <seealso cref="UltraGrid.BeforeRowFilterDropDownPopulate"/>
	/// <seealso cref="UltraGrid.AfterRowActivate"/>
	[ ComVisible(true) ]
	public delegate void InitializeRowEventHandler( object sender, InitializeRowEventArgs e );
	#endregion //InitializeRowEventHandler

	#region InitializeRowsCollectionEventHandler

	/// <summary>
	/// The event handler delegate for the InitializeRowsCollection event.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="Infragistics.Win.UltraWinGrid.InitializeRowsCollectionEventArgs">InitializeRowsCollectionEventArgs</see> object that contains the event data.</param>
	/// <seealso cref="UltraGrid.InitializeRowsCollection"/>
	[ ComVisible(true) ]
	public delegate void InitializeRowsCollectionEventHandler( object sender, InitializeRowsCollectionEventArgs e );

	#endregion //InitializeRowsCollectionEventHandler

	#region InitializeTemplateAddRowEventHandler
	/// <summary>
	/// Represents the method that will handle the <see  cref="UltraGrid.InitializeTemplateAddRow"/> event.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">An <see cref="InitializeTemplateAddRowEventArgs"/> that contains the event data.</param>
	/// <seealso cref="UltraGrid.InitializeTemplateAddRow"/>
	[ ComVisible(true) ]
	public delegate void InitializeTemplateAddRowEventHandler( object sender, InitializeTemplateAddRowEventArgs e );
	#endregion //InitializeTemplateAddRowEventHandler

	#region InvalidValueBehavior
	/// <summary>
	/// Determines what action to take when the user has attempted to enter a value that is not valid in the cell.
	/// </summary>
	[ComVisible(true)]
	public enum InvalidValueBehavior
	{
		/// <summary>
		/// Uses the setting of the InvalidValueBehavior property for the cell's band, row, or column respectively.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Retains the user-supplied value in the cell and keeps the focus in the cell.
		/// </summary>
		RetainValueAndFocus = 1,

		/// <summary>
		/// Reverts to the prior cell value, readjusting the focus if necessary.
		/// </summary>
		RevertValue = 2,

		/// <summary>
		/// Reverts to the prior cell value and keeps the focus in the cell.
		/// </summary>
		RevertValueAndRetainFocus = 3
	}
	#endregion //InvalidValueBehavior
	
	#region ItemNotInListEventHandler

	/// <summary>
	/// Event handler delegate for the ItemNotInList event.
	/// </summary>
	/// <param name="sender">The object that fired this event.</param>
	/// <param name="e">A ValidationErrorEventArgs object containing data related to this event.</param>
	/// <seealso cref="Infragistics.Win.UltraWinEditors.UltraComboEditor"/>
	/// <seealso cref="Infragistics.Win.UltraWinEditors.UltraDropDownEditor" />
	/// <seealso cref="Infragistics.Win.UltraWinGrid.ValueListItem"/>
	/// <seealso cref="Infragistics.Win.UltraWinGrid.ValueList"/>
	/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridColumn.ValueList"/>
	/// <seealso cref="Infragistics.Win.UltraWinGrid.ValueListsCollection"/>
	[ComVisible(true)]
	public delegate void ItemNotInListEventHandler( object sender , Infragistics.Win.UltraWinEditors.ValidationErrorEventArgs e );

	#endregion //ItemNotInListEventHandler
	
	#region LabelPosition
	/// <summary>
	/// Default is 0. LabelOnly, 6, is the highest value.
	/// </summary>
	[ComVisible(true)]
	public enum LabelPosition
	{
		/// <summary>
		/// None (1) is distinct from Default (0).
		/// </summary>
		Default = 0,
		None = 1,
		Left = 2,
		Top = 3,
		Right = 4,
		Bottom = 5,
		LabelOnly = 6
	}
	#endregion //LabelPosition

	#region LoadStyle
	/// <summary>
	/// Used to specify how an <see cref="UltraGridBand"/> will initially load its child objects.
	/// </summary>
	/// <seealso cref="UltraGridBand.LoadStyle"/>
	[ComVisible(true)]
	public enum LoadStyle
	{
		/// <summary>
		/// Uses the data structure's enumerator to enumerate and create the rows' child objects.
		/// </summary>
		PreloadRows = 0,
		/// <summary>
		/// Uses the data structure's <see cref="IList"/> implementation (i.e. get_Item) to resolve the rows' child objects.
		/// Note that this option  implies that the Rows collection will be constructed in a lazy fashion 
		/// (<see cref="ProcessMode.Lazy"/>).
		/// </summary>
		LoadOnDemand = 1
	}
	#endregion // LoadStyle

	#region MergedCellContentArea
	/// <summary>
	/// Used to specify how wide the area will be where the contents of a <see cref="Infragistics.Win.UltraWinGrid.MergedCellStyle">merged</see> cell will be painted.
	/// </summary>
	/// <seealso cref="UltraGridLayout.MergedCellContentArea"/>
	/// <seealso cref="UltraGridOverride.MergedCellContentArea"/>
	[ComVisible(true)]
	public enum MergedCellContentArea
	{
		/// <summary>
		/// Uses the setting of the <b>MergedCellContentArea</b> property for the row's band's override which determines how wide the area will be where the contents of a <see cref="Infragistics.Win.UltraWinGrid.MergedCellStyle">merged</see> cell will be painted.
		/// </summary>
		Default = 0,
		
		/// <summary>
		/// Makes the merged cell content area equal to the width of the cell in the virtual region as shown below.  The virtual width is the width of all the columns in the band combined.  Because of this, the merged cell may be visible with a width smaller than the width that is specified using this option if part of the band's width is scrolled out of view.
		/// <p/>
		/// <table border="1" width="100%"><TR><TD bgcolor="White"><img width="426" height="136" src="images/MergedCells_UnifiedWidthArea.gif"/></TD></TR></table>
		/// </summary>
		VirtualRect = 1,
		
		/// <summary>
		/// Makes the merged cell content area equal to the width of the cell in the visible region as shown below.  The visible rectangle represents the band region that is actually displayed at the moment.  For example, if the band is scrolled, the merged cell content area will only be as wide as the part of the column that is still visible on the screen.
		/// <p/>
		/// <table border="1" width="100%"><TR><TD bgcolor="White"><img width="426" height="147" src="images/MergedCells_UnifiedWidthArea_VisibleRect.gif"/></TD></TR></table>
		/// <p/>
		/// This option is useful if you plan on merging many cells and does not want the merged cell content to draw them quite yet.  This option loads the cells' contents lazily, preventing this loading process until they are absolutely needed.
		/// </summary>
		VisibleRect = 2
	}
	#endregion //MergedCellContentArea

	#region MergedCellEvaluationType
	/// <summary>
	/// Used to specify how <see cref="Infragistics.Win.UltraWinGrid.MergedCellStyle">merged</see> cells will be evaluated.
	/// </summary>
	/// <seealso cref="UltraGridLayout.MergedCellEvaluationType"/>
	/// <seealso cref="UltraGridOverride.MergedCellEvaluationType"/>
	[ComVisible(true)]
	public enum MergedCellEvaluationType
	{
		/// <summary>
		/// Uses the setting of the <b>MergedCellEvaluationType</b> property for the row's band's override which determines how <see cref="Infragistics.Win.UltraWinGrid.MergedCellStyle">merged</see> cells will be evaluated.
		/// </summary>
		Default = 0,
		
		/// <summary>
		/// When this option is used, cells will be merged based on whether the cells have equal values.  This option is used when cells can have values that are of different types, i.e. a number cell and text cell can be merged using this option but not when the <b>MergedCellEvaluationType</b> is set to <b>MergeSameText</b>
		/// </summary>
		MergeSameValue  = 1,
		
		/// <summary>
		/// When this option is used, cells will be merged based on whether the cells have equal text.  This option requires a consistent data type between the cells being evaluated, i.e. a number cell and text cell cannot be merged using this option but could using the <b>MergeSameValue</b> option.
		/// </summary>
		MergeSameText  = 2
	}
	#endregion //MergedCellEvaluationType

	#region MergedCellStyle
	/// <summary>
	/// Used to specify when <b>AutoMerge</b> cells will be evaluated.
	/// </summary>
	[ComVisible(true)]
	public enum MergedCellStyle
	{
		/// <summary>
		/// Uses the setting of the <b>MergedCellStyle</b> property for the row's band's override which determines when <see cref="Infragistics.Win.UltraWinGrid.MergedCellStyle">merged</see> cells will be evaluated.
		/// </summary>
		Default = 0,
		
		/// <summary>
		/// Cells will be evaluated for merging if the column's <see cref="AllowMerging"/> or <see cref="AllowRowMerging"/> property is set to true unless <b>MergedCellStyle=Never</b> is set in which case no cells will be merged.
		/// </summary>
		Always = 1,
		
		/// <summary>
		/// Cells will be evaluated for merging only when the rows are sorted by this column (<see cref="Infragistics.Win.UltraWinGrid.UltraGridSortIndicator.Ascending"/> or  <see cref="Infragistics.Win.UltraWinGrid.UltraGridSortIndicator.Descending"/>) and the column's <see cref="AllowMerging"/> property is set to true.
		/// </summary>
		OnlyWhenSorted = 2,
		
		/// <summary>
		/// Among other things disables merging cells when set to this value.
		/// </summary>
		Never = 3
	}
	#endregion //MergedCellStyle

	#region MultiCellOperation
	/// <summary>
	/// Copy is 0, so an unassigned MultiCellOperation reads as Copy, not as no operation. Code that
	/// needs to detect an unset value cannot rely on 0.
	/// </summary>
	[ComVisible(true)]
	public enum MultiCellOperation
	{
		/// <summary>
		/// The values run from 0 to 5 in declaration order, and they are also set explicitly.
		/// </summary>
		Copy			= 0,
		Cut				= 1,
		Delete			= 2,									
		Paste			= 3,
		Undo			= 4,
		Redo			= 5
	}
	#endregion //MultiCellOperation

	#region MultiCellSelectionMode
	/// <summary>
	/// Specifies when the user has multiple cells selected what shape the selection will be in.
	/// </summary>
	/// <seealso cref="UltraGridLayout.SelectionOverlayColor"/>
	/// <seealso cref="UltraGridOverride.SelectionOverlayColor"/>
	/// <seealso cref="UltraGridOverride.MultiCellSelectionMode"/>
	/// <seealso cref="UltraGridLayout.MultiCellSelectionMode"/>
	[ComVisible(true)]
	public enum MultiCellSelectionMode
	{
		/// <summary>
		/// Uses the setting of the <b>MultiCellSelectionMode</b> property for the row's band's override which determines the shape of the selection overlay.
		/// </summary>
		Default = 0,

		/// <summary>
		/// The standard selection mode.  In this mode, the selection overlay will be rectangular in shape.
		/// </summary>
		Standard = 1,
		
		/// <summary>
		/// This mode paints the selection overlay so that it appears that the focus will snake over all of the selected cells, without having to select every column in a row by pressing SHIFT+RIGHT ARROW key.
		/// </summary>
		Snaking = 2,
		


	}
	#endregion //MultiCellSelectionMode

	#region MultipleBandSupport

	/// <summary>
	/// Used to determine how to display a layout that contains columns from multiple bands.
	/// </summary>
	/// <seealso cref="Layout.MultipleBandSupport"/>
	[ComVisible(true)]
	public enum MultipleBandSupport
	{
		/// <summary>
		/// Show band selection user interface that the user can use to specify what band to display. 
		/// </summary>
		ShowBandSelectionUI = 0,

		/// <summary>
		/// Display the columns from all the bands in a single row.
		/// </summary>
		DisplayColumnsFromAllBands = 1,
		
		/// <summary>
		/// Display only the columns from the primary band.
		/// </summary>
		SingleBandOnly = 2,
	}

	#endregion //MultipleBandSupport

	#region NewBandLoadStyle

	/// <summary>
	/// Specifies how new bands should be loaded.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.NewBandLoadStyle"/>
	[ComVisible(true)]
	public enum NewBandLoadStyle
	{
		/// <summary>
		/// New bands get displayed when encountered.
		/// </summary>
		Show = 0,


		/// <summary>
		/// New bands are hidden when encountered.
		/// </summary>
		Hide = 1,
	}
	#endregion //NewBandLoadStyle

	#region NewColumnLoadStyle
	/// <summary>
	/// Show is 0, so a value that is never set means new columns are shown.
	/// </summary>
	[ComVisible(true)]
	public enum NewColumnLoadStyle
	{
		/// <summary>
		/// Hide is 1, the only value other than the default Show.
		/// </summary>
		Show = 0,
		Hide = 1
	}
	#endregion //NewColumnLoadStyle

	#region Nullable
	/// <summary>
	/// Used to specify how <b>Nullable</b> behaviors work.
	/// </summary>
	/// <seealso cref="UltraGridColumn.Nullable"/>
	[ComVisible(true)]
	public enum Nullable
	{
		/// <summary>
		/// The nullable value is automatically determined by the grid.  If the column's data type can support nulls, then the grid uses either the DBNull value if the column can hold it (i.e. underlying type is object), else the null is determined based on the type.  Nullable=Automatic for columns that have a <see cref="ValueList"/> attached to them, causes the column to prevent the user from setting a value that is not in the list; i.e. the column will always behave as if Nullable==EmptyString if a valuelist is attached.
		/// </summary>
		Automatic = 0,

		/// <summary>
		/// Sets the cell's value to null when the user leaves the cell if it is empty. Has no impact on columns that have ValueLists attached to them or whose data type cannot hold nulls.
		/// </summary>
		Null = 1,
		
		/// <summary>
		/// Leaves the empty string in the cell if the user leaves the cell with no text and the cell's underlying type is a string.  Has no impact on columns that have ValueLists attached to them.
		/// </summary>
		EmptyString = 2,
		
		/// <summary>
		/// Converts an empty string ("") into the Nothing (object =null) if the user leaves an empty cell and uses an empty/null pairing of values. Columns that have a ValueList attached to them perform a variation of this behavior by converting the empty string value to the <b>ValueListItem</b> that has a DataValue set to DBNull.Value (or null) thereby causing the cell's value in the data source to be set to that value of the ValueListItem.DataValue.
		/// </summary>
		Nothing = 3,
		
		/// <summary>
		/// Disallows the user from leaving a cell when it is empty by not allowing the cell to be deactivated.
		///</summary>
		Disallow = 4
	}
	#endregion //Nullable

	#region PerformAutoSizeTypes

	/// <summary>
	/// Specifies the manner by which columns will be resized when user double-clicks a border of the header using auto-size cursor.
	/// </summary>
	/// <value>Data type = <see cref="PerformAutoSizeType"/></value>
    /// <seealso cref="HeaderUIElement.DblClick"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGrid.ColumnResizedByDoubleClick"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGrid.ColumnSpanResizedByDoubleClick"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGrid.PerformAutoResizeColumn(Int32, PerformAutoSizeType, Boolean)"/>
    /// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGrid.PerformAutoResizeColumns(Boolean)"/>
    [ComVisible(true)]
    public enum PerformAutoSizeType
	{
		/// <summary>
		/// Indicates that auto-sizing of column should be performed only for the visible rows. When auto-sizing is performed, this means that the header of the band must be visible for this option to work correctly.
		/// </summary>
		VisibleRows = 0,

		/// <summary>
		/// Indicates that all rows in the band should be auto-sized. If bands are nested, columns in all subordinate bands are auto-sized.
		/// </summary>
		AllRowsInBand = 1,

		/// <summary>
		/// No auto-sizing of rows.
		/// </summary>
		None = 2
	}
	#endregion //PerformAutoSizeTypes

	#region PosChanged

	/// <summary>
	/// Identifies the change that was made to a row or column in the grid.
	/// </summary>
	/// <seealso cref="UltraGridColumn.PosChanged"/>
	/// <seealso cref="RowColRegionIntersectionUIElement"/>
	/// <seealso cref="UIElements.ColScrollRegionHeaderUIElement"/>
	/// <seealso cref="UIElements.SplitterUIElement.SplitterPositionChanged"/>
	/// <seealso cref="UIElements.SplitterUIElement.CanChangeSplitterPosition"/>
	/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGrid.AddNewColumn(bool)"/>
	/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridColumn.SetPosition(int, bool)"/>
	[ComVisible(true)]
	public enum PosChanged
	{
		/// <summary>
		/// The column was moved from one position to the other so the order of the columns for the whole grid was changed (if there was a group that was resized, then this value will be used for any column in that group).
		/// </summary>
		Moved = 0,

		/// <summary>
		/// The column was moved from one position to another and the two columns that got switched were the only columns in the layout.
		/// </summary>
		Swapped = 1,

		/// <summary>
		/// If there was a group involved and the chaged caused the columns to move around in that group, then this will be used for any column in the that group.
		/// </summary>
		Sized = 2,

		/// <summary>
		/// The column's Hidden state changed.
		/// </summary>
		HiddenStateChanged = 3
	}
	#endregion // PosChanged	

	#region ProcessMode

	/// <summary>
	/// Specifies how the grid should process row-level events.
	/// </summary>
	[ComVisible(true)]
	public enum ProcessMode
	{
		/// <summary>
		/// Row-level events are processed only for those rows that are actually loaded (expanded) thus reducing the resolution cost associated with those events.
		/// </summary>
		Lazy = 0,

		/// <summary>
		/// Row-level events are processed for all rows in a bottom-up fashion so that the grid can report data consistency errors to the caller asynchronously. This option is equivalent to the FilterEvaluationTrigger property's Immediate option in earlier versions of the grid.
		/// </summary>
		Synchronous = 1,


		/// <summary>
		/// Row-level events are processed for all rows including rows in collections that are hitherto unexpanded in a bottom-up fashion. This options provides the same benefits as "Synchronous" but ensures that all expansion indicators that may be present are initialized.
		/// </summary>
		SynchronousExpanded = 2
	}
	#endregion //ProcessMode

	#region PropertyCategories

	/// <summary>
	/// Categories of grid properties.
	/// </summary>
	[ComVisible(true)]
	public enum PropertyCategories
	{
		/// <summary>
		/// Apart from All, the values here are not single bits and the enum has no Flags attribute,
		/// so several categories share bits. AppearanceCollection uses bit 0x01 and no category
		/// uses 0x02. Test a category with an exact bitwise match (value &amp; cat) == cat rather
		/// than a nonzero test, or Bands will match half the list.
		/// </summary>
		AppearanceCollection    = 0x00000001,
		/// <summary>
		/// Bit 0x04 is shared. Groups, UnboundColumns, SortedColumns, Summaries and ColumnFilters
		/// all contain it, so each of them also implies Bands.
		/// </summary>
		Bands					= 0x00000004,
		/// <summary>
		/// 0x0c is 0x08 | 0x04, that is Groups' own bit plus the Bands bit.
		/// </summary>
		Groups					= 0x0000000c,
		/// <summary>
		/// 0x14 is 0x10 | 0x04, the UnboundColumns bit plus the Bands bit.
		/// </summary>
		UnboundColumns			= 0x00000014,
		/// <summary>
		/// 0x24 is 0x20 | 0x04, the SortedColumns bit plus the Bands bit.
		/// </summary>
		SortedColumns			= 0x00000024,
		/// <summary>
		/// ColScrollRegions, RowScrollRegions, General and ValueLists are single bits (0x40, 0x80,
		/// 0x100, 0x400) that no other category shares. Bit 0x200 is not used.
		/// </summary>
		ColScrollRegions		= 0x00000040,
		RowScrollRegions		= 0x00000080,
		General					= 0x00000100,
		ValueLists				= 0x00000400,
		/// <summary>
		/// 0x804 is 0x800 | 0x04, the Summaries bit plus the Bands bit.
		/// </summary>
		Summaries				= 0x00000804,
		/// <summary>
		/// 0x1004 is 0x1000 | 0x04, the ColumnFilters bit plus the Bands bit.
		/// </summary>
		ColumnFilters			= 0x00001004,
		/// <summary>
		/// The enum's underlying type is int, so 0xffffffff has to be cast with unchecked. The
		/// result is -1, with every bit set. All therefore contains every category above and any
		/// bit added later.
		/// </summary>
		All						= unchecked ( (int) 0xffffffff )
	}
	#endregion //PropertyCategories
}
