// Stand-in for the grid enumerations of the absent UltraWinGrid control (the ones src/Win/UltraWinGrid/Enums.cs lacks).
namespace Infragistics.Win.UltraWinGrid
{
	public enum AllowAddNew { Default = 0, Yes, No, TemplateOnBottom, TemplateOnTop, TemplateOnTopWithTabRepeat, FixedAddRowOnTop, FixedAddRowOnBottom }
	public enum AllowColMoving { Default = 0, NotAllowed, WithinBand, WithinGroup }
	public enum AllowColSizing { Default = 0, None, Free, Synchronized }
	public enum AllowColSwapping { Default = 0, NotAllowed, WithinBand, WithinGroup }
	public enum AllowGroupMoving { Default = 0, NotAllowed, WithinBand }
	public enum AllowGroupSwapping { Default = 0, NotAllowed, WithinBand }
	public enum AllowRowSummaries { Default = 0, False, True, BasedOnDataType, SingleSummary, SingleSummaryBasedOnDataType }
	public enum RowFilterAction { Default = 0, DisableFilteredOutRows, HideFilteredOutRows, AppearancesOnly }
	public enum RowFilterMode { Default = 0, AllRowsInBand, SiblingRowsOnly }
	public enum CellClickAction { Default = 0, Edit, RowSelect, CellSelect, EditAndSelectText, ActivateOnly }
	public enum SelectType { Default = 0, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
	public enum ScrollStyle { Deferred = 0, Immediate = 1 }
	public enum Scrollbars { Default = 0, None, Horizontal, Vertical, Both, Automatic }
	public enum ShowExpansionIndicator { Default = 0, Always, Never, CheckOnExpand, CheckOnDisplay }
	public enum RowSizing { Default = 0, Fixed, Free, Sychronized, AutoFixed, AutoFree }
	public enum SortIndicator { None = 0, Ascending, Descending, Disabled }
	public enum TipStyle { Default = 0, Show, Hide }
	public enum RefreshRow { RefreshDisplay = 0, FireInitializeRow, ReloadData }
	public enum ColumnStyle { Default = 0, Edit, EditButton, CheckBox, TriStateCheckBox, DropDown, DropDownList, DropDownValidate, Button, DropDownCalendar, Date, DateTime, Time, Color, Currency, Double, Integer, Image, URL }
	public enum Activation { AllowEdit = 0, ActivateOnly, NoEdit, Disabled }
	public enum ColumnAutoSizeMode { Default = 0, None, VisibleRows, SiblingRowsOnly, AllRowsInBand }
	public enum ExcludeFromColumnChooser { Default = 0, True, False }
	public enum UltraGridAction { EnterEditMode = 0, ExitEditMode, NextRow, PrevRow, FirstRowInGrid, LastRowInGrid, ActivateCell, ToggleRowExpansion, DeleteRows, UndoCell, UndoRow }
	public enum RowLayoutStyle { None = 0, GroupLayout, ColumnLayout }
	public enum RowLayoutLabelStyle { Separate = 0, WithCellData }
	public enum AutoFitStyle { None = 0, ResizeAllColumns, ExtendLastColumn }
	public enum RowConnectorStyle { Default = 0, None, Dotted, Dashed, Solid, Inset, Raised }
	public enum FixedRowIndicator { Default = 0, None, Button }
	public enum FixedRowSortOrder { Default = 0, Sorted, FixOrder }
	public enum FixedRowStyle { Default = 0, Top, Bottom }
	public enum SpecialRowSeparator { Default = 0, None, FilterRow, TemplateAddRow, FixedRows, SummaryRow, All = 30 }
	public enum SummaryType { Average = 0, Count, Custom, Formula, Maximum, Minimum, Sum }
	public enum SummaryPosition { Left = 0, Center, Right, UseSummaryPositionColumn }
	public enum CardStyle { StandardLabels = 0, MergedLabels, Compressed, VariableHeight }

	/// <summary>Property ids the grid's sub-objects announce in their change notifications.</summary>
	public enum PropertyIds
	{
		AllowAddNew, AllowColMoving, AllowColSizing, AllowColSwapping, AllowDelete, AllowGroupBy, AllowGroupMoving, AllowGroupSwapping,
		AllowRowFiltering, AllowRowSummaries, AllowUpdate, BorderStyleCardArea, BorderStyleCell, BorderStyleRow, BorderStyleSummaryFooter,
		BorderStyleSummaryFooterCaption, BorderStyleSummaryValue, GroupByColumnsHidden, RowFilterAction, RowFilterMode, SummaryFooterCaptionVisible,
		Appearance, Override, Bands, Columns, Hidden, Width, Caption, Format, SortIndicator, ViewStyleBand, DataSource
	}

	/// <summary>Slots of the Override's appearance store.</summary>
	internal enum OverrideAppearanceIndex
	{
		Row, RowPreview, RowAlternate, RowSelector, SelectedRow, ActiveRow, Header, Cell, SelectedCell, ActiveCell, CardArea, GroupByRow,
		GroupByColumnHeader, GroupByColumn, FixedRow, SpecialRowSeparator, FilteredOutRowAppearance, FilteredOutCellAppearance,
		FilteredInRowAppearance, FilteredInCellAppearance, SummaryFooterAppearance, SummaryFooterCaptionAppearance, SummaryValueAppearance,
		Count
	}
}
