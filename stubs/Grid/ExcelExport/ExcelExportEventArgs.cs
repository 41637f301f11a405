// Stand-in for the event arguments of UltraGridExcelExporter (Infragistics.Win.UltraWinGrid.ExcelExport) of the absent
// grid library, matching the delegates declared in src/Win/UltraWinGrid/Infragistics.Win.UltraWinGrid.cs.
using System;
using System.ComponentModel;
using Infragistics.Excel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	/// <summary>Where the exporter writes: the worksheet and the current row and column.</summary>
	public abstract class ExcelExportEventArgs : EventArgs
	{
		private readonly Worksheet sheet;
		protected ExcelExportEventArgs(Worksheet sheet, int rowIndex, int columnIndex)
		{
			this.sheet = sheet;
			this.CurrentRowIndex = rowIndex;
			this.CurrentColumnIndex = columnIndex;
		}
		/// <summary>
		/// Only the workbook that holds the sheet is exposed here; the library's export event
		/// arguments also give the worksheet itself and the current outline level.
		/// </summary>
		public Workbook Workbook { get { return this.sheet == null ? null : this.sheet.Workbook; } }
		public int CurrentRowIndex { get; set; }
		public int CurrentColumnIndex { get; set; }
	}

	public abstract class CancelableExcelExportEventArgs : ExcelExportEventArgs
	{
		protected CancelableExcelExportEventArgs(Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { }
		public bool Cancel { get; set; }
	}

	public class BeginExportEventArgs : ExcelExportEventArgs
	{
		private readonly UltraGridLayout layout;
		private readonly RowsCollection rows;
		public BeginExportEventArgs(UltraGridLayout layout, RowsCollection rows, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.layout = layout; this.rows = rows; }
		public UltraGridLayout Layout { get { return this.layout; } }
		public RowsCollection Rows { get { return this.rows; } }
	}

	public class EndExportEventArgs : ExcelExportEventArgs
	{
		private readonly UltraGridLayout layout;
		public EndExportEventArgs(UltraGridLayout layout, Worksheet sheet, int rowIndex) : base(sheet, rowIndex, 0) { this.layout = layout; }
		public UltraGridLayout Layout { get { return this.layout; } }
	}

	/// <summary>Raised once per exported column: the handler sets the Excel number format the column's cells get.</summary>
	public class InitializeColumnEventArgs : EventArgs
	{
		private readonly UltraGridColumn column;
		public InitializeColumnEventArgs(UltraGridColumn column, string frameworkFormatStr) { this.column = column; this.FrameworkFormatStr = frameworkFormatStr; }
		public UltraGridColumn Column { get { return this.column; } }
		public string FrameworkFormatStr { get; set; }
		public string ExcelFormatStr { get; set; }
	}

	public class ExcelExportInitializeRowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		private readonly ProcessRowParams processRowParams;
		public ExcelExportInitializeRowEventArgs(UltraGridRow row, ProcessRowParams processRowParams, int rowIndex) { this.row = row; this.processRowParams = processRowParams; this.CurrentRowIndex = rowIndex; }
		public UltraGridRow Row { get { return this.row; } }
		public int CurrentRowIndex { get; private set; }
		public bool SkipRow { get; set; }
		public bool SkipDescendants { get { return this.processRowParams.SkipDescendants; } set { this.processRowParams.SkipDescendants = value; } }
		public bool SkipSiblings { get { return this.processRowParams.SkipSiblings; } set { this.processRowParams.SkipSiblings = value; } }
		public bool TerminateExport { get { return this.processRowParams.TerminateExport; } set { this.processRowParams.TerminateExport = value; } }
	}

	public class RowExportingEventArgs : CancelableExcelExportEventArgs
	{
		private readonly UltraGridRow row;
		public RowExportingEventArgs(UltraGridRow row, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.row = row; }
		public UltraGridRow GridRow { get { return this.row; } }
	}

	public class RowExportedEventArgs : ExcelExportEventArgs
	{
		private readonly UltraGridRow row;
		public RowExportedEventArgs(UltraGridRow row, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.row = row; }
		public UltraGridRow GridRow { get { return this.row; } }
	}

	public class HeaderRowExportingEventArgs : CancelableExcelExportEventArgs
	{
		private readonly UltraGridBand band;
		public HeaderRowExportingEventArgs(UltraGridBand band, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.band = band; }
		public UltraGridBand Band { get { return this.band; } }
	}

	public class HeaderRowExportedEventArgs : ExcelExportEventArgs
	{
		private readonly UltraGridBand band;
		public HeaderRowExportedEventArgs(UltraGridBand band, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.band = band; }
		public UltraGridBand Band { get { return this.band; } }
	}

	public class CellExportingEventArgs : CancelableExcelExportEventArgs
	{
		private readonly UltraGridRow row;
		private readonly UltraGridColumn column;
		public CellExportingEventArgs(UltraGridRow row, UltraGridColumn column, Worksheet sheet, int rowIndex, int columnIndex, object value) : base(sheet, rowIndex, columnIndex) { this.row = row; this.column = column; this.Value = value; }
		public UltraGridRow GridRow { get { return this.row; } }
		public UltraGridColumn GridColumn { get { return this.column; } }
		public object Value { get; set; }
	}

	public class CellExportedEventArgs : ExcelExportEventArgs
	{
		private readonly UltraGridRow row;
		private readonly UltraGridColumn column;
		public CellExportedEventArgs(UltraGridRow row, UltraGridColumn column, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.row = row; this.column = column; }
		public UltraGridRow GridRow { get { return this.row; } }
		public UltraGridColumn GridColumn { get { return this.column; } }
	}

	public class HeaderCellExportingEventArgs : CancelableExcelExportEventArgs
	{
		private readonly HeaderBase header;
		public HeaderCellExportingEventArgs(HeaderBase header, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.header = header; }
		public HeaderBase GridHeader { get { return this.header; } }
	}

	public class HeaderCellExportedEventArgs : ExcelExportEventArgs
	{
		private readonly HeaderBase header;
		public HeaderCellExportedEventArgs(HeaderBase header, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.header = header; }
		public HeaderBase GridHeader { get { return this.header; } }
	}

	public class SummaryRowExportingEventArgs : CancelableExcelExportEventArgs
	{
		private readonly UltraGridSummaryRow row;
		public SummaryRowExportingEventArgs(UltraGridSummaryRow row, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.row = row; }
		public UltraGridSummaryRow SummaryRow { get { return this.row; } }
	}

	public class SummaryRowExportedEventArgs : ExcelExportEventArgs
	{
		private readonly UltraGridSummaryRow row;
		public SummaryRowExportedEventArgs(UltraGridSummaryRow row, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.row = row; }
		public UltraGridSummaryRow SummaryRow { get { return this.row; } }
	}

	public class SummaryCellExportingEventArgs : CancelableExcelExportEventArgs
	{
		private readonly SummaryValue summary;
		public SummaryCellExportingEventArgs(SummaryValue summary, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.summary = summary; }
		public SummaryValue Summary { get { return this.summary; } }
	}

	public class SummaryCellExportedEventArgs : ExcelExportEventArgs
	{
		private readonly SummaryValue summary;
		public SummaryCellExportedEventArgs(SummaryValue summary, Worksheet sheet, int rowIndex, int columnIndex) : base(sheet, rowIndex, columnIndex) { this.summary = summary; }
		public SummaryValue Summary { get { return this.summary; } }
	}
}
