// Stand-in for the event arguments and delegates of the absent UltraWinGrid control that the program handles.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	public class InitializeLayoutEventArgs : EventArgs
	{
		private readonly UltraGridLayout layout;
		public InitializeLayoutEventArgs(UltraGridLayout layout) { this.layout = layout; }
		public UltraGridLayout Layout { get { return this.layout; } }
	}

	/// <summary>
	/// The row initialization arguments here carry only the row; the library's also tell whether
	/// the row is being initialized again.
	/// </summary>
	public class InitializeRowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		public InitializeRowEventArgs(UltraGridRow row) { this.row = row; }
		public UltraGridRow Row { get { return this.row; } }
	}

	public class InitializeGroupByRowEventArgs : EventArgs
	{
		private readonly UltraGridGroupByRow row;
		public InitializeGroupByRowEventArgs(UltraGridGroupByRow row) { this.row = row; }
		public UltraGridGroupByRow Row { get { return this.row; } }
	}

	public class InitializeRowsCollectionEventArgs : EventArgs
	{
		private readonly RowsCollection rows;
		public InitializeRowsCollectionEventArgs(RowsCollection rows) { this.rows = rows; }
		public RowsCollection Rows { get { return this.rows; } }
	}

	public class InitializeTemplateAddRowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		public InitializeTemplateAddRowEventArgs(UltraGridRow row) { this.row = row; }
		public UltraGridRow TemplateAddRow { get { return this.row; } }
	}

	public class RowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		public RowEventArgs(UltraGridRow row) { this.row = row; }
		public UltraGridRow Row { get { return this.row; } }
	}

	public class CancelableRowEventArgs : CancelEventArgs
	{
		private readonly UltraGridRow row;
		public CancelableRowEventArgs(UltraGridRow row) { this.row = row; }
		public UltraGridRow Row { get { return this.row; } }
	}

	public enum RowArea { Unknown = 0, Cell, RowSelector, GroupByRowArea, RowPreview }

	public class DoubleClickRowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		private readonly RowArea rowArea;
		public DoubleClickRowEventArgs(UltraGridRow row, RowArea rowArea) { this.row = row; this.rowArea = rowArea; }
		public UltraGridRow Row { get { return this.row; } }
		public RowArea RowArea { get { return this.rowArea; } }
	}

	public class CellEventArgs : EventArgs
	{
		private readonly UltraGridCell cell;
		public CellEventArgs(UltraGridCell cell) { this.cell = cell; }
		public UltraGridCell Cell { get { return this.cell; } }
	}

	public class CancelableCellEventArgs : CancelEventArgs
	{
		private readonly UltraGridCell cell;
		public CancelableCellEventArgs(UltraGridCell cell) { this.cell = cell; }
		public UltraGridCell Cell { get { return this.cell; } }
	}

	public class BeforeCellUpdateEventArgs : CancelEventArgs
	{
		private readonly UltraGridCell cell;
		private readonly object newValue;
		public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { this.cell = cell; this.newValue = newValue; }
		public UltraGridCell Cell { get { return this.cell; } }
		public object NewValue { get { return this.newValue; } }
	}

	public class BeforeSelectChangeEventArgs : CancelEventArgs
	{
		private readonly Type type;
		private readonly Selected newSelections;
		public BeforeSelectChangeEventArgs(Type type, Selected newSelections) { this.type = type; this.newSelections = newSelections; }
		public Type Type { get { return this.type; } }
		public Selected NewSelections { get { return this.newSelections; } }
	}

	public class AfterSelectChangeEventArgs : EventArgs
	{
		private readonly Type type;
		public AfterSelectChangeEventArgs(Type type) { this.type = type; }
		public Type Type { get { return this.type; } }
	}

	public class BeforeRowsDeletedEventArgs : CancelEventArgs
	{
		private readonly UltraGridRow[] rows;
		public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg) { this.rows = rows; this.DisplayPromptMsg = displayPromptMsg; }
		public UltraGridRow[] Rows { get { return this.rows; } }
		public bool DisplayPromptMsg { get; set; }
	}

	/// <summary>
	/// These three print event arguments hold nothing but Cancel in this stub, whereas the
	/// library's also give the print document, the page layout details and the page being printed.
	/// </summary>
	public class CancelableLogicalPrintPageEventArgs : CancelEventArgs { }
	public class CancelablePrintEventArgs : CancelEventArgs { }
	public class CancelablePrintPreviewEventArgs : CancelEventArgs { }

	public delegate void RowEventHandler(object sender, RowEventArgs e);
	public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);
	public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
	public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);
	public delegate void BeforeSelectChangeEventHandler(object sender, BeforeSelectChangeEventArgs e);
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
	public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
}
