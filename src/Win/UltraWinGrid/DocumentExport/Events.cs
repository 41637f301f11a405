using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;


namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
	/// <summary>
	/// argument class for BeginExport event
	/// </summary>	
	[ComVisible(true)]
	public class BeginExportEventArgs : System.EventArgs
	{
		/// <summary>
		/// The three fields are set only in the constructor; these event args expose them
		/// read-only.
		/// </summary>
		private UltraGridLayout layout;
		private RowsCollection rows;
		private Infragistics.Documents.Report.Section.ISection section;

		/// <summary>
		/// ctor
		/// </summary>
		public BeginExportEventArgs( UltraGridLayout layout, RowsCollection rows, Infragistics.Documents.Report.Section.ISection section )
		{
			this.layout  = layout;
			this.rows    = rows;
			this.section = section;
		}
		/// <summary>
		/// Layout being exported. Gives you access to the UltraGridBand objects as well
		/// as to the UltraGrid being exported.
		/// </summary>
		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}
		/// <summary>
		/// Rows being exported. Useful for exporting the children of a particular row or
		/// for a sub-set of rows.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}
		/// <summary>
		/// Document section to which the exporter will output the grid. You can custom-output
		/// content into this object before and after the exporter does its work (i.e. you could
		/// add text above and below a grid you're exporting but in the same document).
		/// </summary>
		public Infragistics.Documents.Report.Section.ISection Section
		{
			get { return this.section; }
		}
	}

	/// <summary>
	/// argument class for InitializeRow event
	/// </summary>
	[ComVisible(true)]
	public class DocumentExportInitializeRowEventArgs : System.EventArgs
	{
		/// <summary>
		/// Only SkipRow is stored here. The other skip flags and the terminate flag live in the
		/// shared ProcessRowParams, so the exporter sees a handler's changes to them directly.
		/// </summary>
		private UltraGridRow row;
		private bool skipRow;
        private ProcessRowParams processRowParams;

		/// <summary>
		/// The exporterHelper argument is accepted but not stored.
		/// </summary>
		internal DocumentExportInitializeRowEventArgs( UltraGridExporterHelper exporterHelper, ProcessRowParams processRowParams, UltraGridRow row )
		{
			this.row = row;
            this.processRowParams = processRowParams;
			// Starts false so that a row is exported unless a handler opts out.
			this.skipRow = false;
		}

		/// <summary>
		/// The row we're about to export (or not if you set SkipRow to be true).
		/// </summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		/// <summary>
		/// true to skip this row from being exported, false (the default) to have
		/// the row exported normally.
		/// </summary>
		public bool SkipRow
		{
			get
			{ return this.skipRow; }
			set
			{ this.skipRow = value; }
		}

        /// <summary>
        /// true to skip descendants from being exported, false (the default) to have
        /// the child rows exported normally.
        /// </summary>
        public bool SkipDescendants
        {
            // Writes through to processRowParams, so the value lasts after this args object is
            // dropped and a null processRowParams throws here.
            get
            { return this.processRowParams.SkipDescendants; }
            set
            { this.processRowParams.SkipDescendants = value; }
        }

        /// <summary>
        /// true to skip the rest of the siblings from being exported, false (the default) to have
        /// the rows exported normally.
        /// </summary>
        public bool SkipSiblings
        {
            // Writes through to processRowParams, so the value lasts after this args object is
            // dropped and a null processRowParams throws here.
            get
            { return this.processRowParams.SkipSiblings; }
            set
            { this.processRowParams.SkipSiblings = value; }
        }

		/// <summary>
		/// true to terminate the export process, false (the default) to continue.
		/// </summary>
		public bool TerminateExport
		{
            // Writes through to processRowParams, so every later step that reads those params sees
            // the change.
            get { return this.processRowParams.TerminateExport; }
			set { this.processRowParams.TerminateExport = value; }
		}
	}

	/// <summary>
	/// argument class for EndExport event
	/// </summary>	
	[ComVisible(true)]
	public class EndExportEventArgs : System.EventArgs
	{
		/// <summary>
		/// Fixed at construction; handlers can read it but not change it.
		/// </summary>
		private bool canceled;


		/// <summary>
		/// ctor
		/// </summary>
        public EndExportEventArgs(bool canceled)
        {
            this.canceled = canceled;
		}
        /// <summary>
        /// Property which indicates if export was canceled
        /// </summary>
        public bool Canceled
        {
            get { return this.canceled; }
        }
	}

    /// <summary>
    /// argument class for HeaderRowExporting event
    /// </summary>	
    [ComVisible(true)]
    public class HeaderRowExportingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Only the container that fits isFixedHeader is expected to be meaningful; callers may
        /// pass null for the other.
        /// </summary>
        private bool isFixedHeader;
        private UltraGridBand band;
        private Infragistics.Documents.Report.Tree.INode fixedHeaderContainer;
        private Infragistics.Documents.Report.Table.ITableHeader headerContainer;


        /// <summary>
        /// ctor
        /// </summary>
        public HeaderRowExportingEventArgs(UltraGridBand band, bool isFixedHeader, Infragistics.Documents.Report.Tree.INode fixedHeaderContainer, Infragistics.Documents.Report.Table.ITableHeader headerContainer)
        {
            this.band = band;
            this.isFixedHeader = isFixedHeader;
            this.fixedHeaderContainer = fixedHeaderContainer;
            this.headerContainer = headerContainer;
        }

        /// <summary>
        /// Property which denotes band of current header row is about to be exported
        /// </summary>
        public UltraGridBand Band
        {
            get { return this.band; }
        }

        /// <summary>
        /// Property which denotes whether current head row is fixed or not
        /// </summary>
        public bool IsFixedHeader
        {
            get { return this.isFixedHeader; }
        }

        /// <summary>
        /// Property which denotes fixed header container is about to be exported
        /// </summary>
        public Infragistics.Documents.Report.Tree.INode FixedHeaderContainer
        {
            get { return this.fixedHeaderContainer; }
        }

        /// <summary>
        /// Property which denotes header container is about to be exported
        /// </summary>
        public Infragistics.Documents.Report.Table.ITableHeader HeaderContainer
        {
            get { return this.headerContainer; }
        }
    }

    /// <summary>
    /// argument class for RowExporting event
    /// </summary>	
    [ComVisible(true)]
    public class RowExportingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Cancel starts false through base(false), so the row is exported unless a handler sets
        /// Cancel.
        /// </summary>
        private UltraGridRow gridRow;
        private Infragistics.Documents.Report.Table.ITable containingTable;

        /// <summary>
        /// ctor
        /// </summary>
        public RowExportingEventArgs( UltraGridRow gridRow, Infragistics.Documents.Report.Table.ITable containingTable ) : base( false )
        {
            this.gridRow         = gridRow;
            this.containingTable = containingTable;
        }

        /// <summary>
        /// UltraGridRow (either Group-By or Normal) being exported.
        /// </summary>
        public UltraGridRow    GridRow
        {
            get { return this.gridRow; }
        }

        /// <summary>
        /// Multi-Row Table object that will contain one or more rows (one exported spanning each column).
        /// This is the object exported to the Document object.
        /// </summary>
        public Infragistics.Documents.Report.Table.ITable ContainingTable
        {
            get { return this.containingTable; }
        }
    }

    /// <summary>
    /// argument class for SummaryRowExporting event
    /// </summary>
    [ComVisible(true)]
    public class SummaryRowExportingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// The parameterless CancelEventArgs constructor also leaves Cancel false.
        /// </summary>
        private UltraGridSummaryRow gridSummaryRow;
        private Infragistics.Documents.Report.Table.ITable containingTable;

        /// <summary>
        /// ctor
        /// </summary>
        public SummaryRowExportingEventArgs( UltraGridSummaryRow gridSummaryRow, Infragistics.Documents.Report.Table.ITable containingTable )
        {
            this.gridSummaryRow  = gridSummaryRow;
            this.containingTable = containingTable;
        }

        /// <summary>
        /// UltraGridSummaryRow being exported.
        /// </summary>
        public UltraGridSummaryRow GridSummaryRow
        {
            get { return this.gridSummaryRow; }
        }

        /// <summary>
        /// Multi-Row Table object that will contain one or more rows (one exported spanning each column).
        /// This is the object exported into the Document object.
        /// </summary>
        public Infragistics.Documents.Report.Table.ITable ContainingTable
        {
            get { return this.containingTable; }
        }
    }

    /// <summary>
    /// argument class for HeaderRowExported event
    /// </summary>
    [ComVisible(true)]
    public class HeaderRowExportedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Holds the same values as HeaderRowExportingEventArgs, plus the table that was produced.
        /// </summary>
        private bool isFixedHeader;
        private UltraGridBand band;
        private Infragistics.Documents.Report.Tree.INode fixedHeaderContainer;
        private Infragistics.Documents.Report.Table.ITableHeader headerContainer;
        private Infragistics.Documents.Report.Table.ITable reportHeaderRow;


        /// <summary>
        /// ctor
        /// </summary>
        public HeaderRowExportedEventArgs(UltraGridBand band, bool isFixedHeader, Infragistics.Documents.Report.Tree.INode fixedHeaderContainer, Infragistics.Documents.Report.Table.ITableHeader headerContainer, Infragistics.Documents.Report.Table.ITable reportHeaderRow)
        {
            this.band = band;
            this.isFixedHeader = isFixedHeader;
            this.fixedHeaderContainer = fixedHeaderContainer;
            this.headerContainer = headerContainer;
            this.reportHeaderRow = reportHeaderRow;
        }

        /// <summary>
        /// Property which denotes band of current header row that was exported
        /// </summary>
        public UltraGridBand Band
        {
            get { return this.band; }
        }

        /// <summary>
        /// Property which denotes whether current head row is fixed or not
        /// </summary>
        public bool IsFixedHeader
        {
            get { return this.isFixedHeader; }
        }

        /// <summary>
        /// Property which denotes fixed header container that was exported
        /// </summary>
        public Infragistics.Documents.Report.Tree.INode FixedHeaderContainer
        {
            get { return this.fixedHeaderContainer; }
        }

        /// <summary>
        /// Property which denotes header container that was exported
        /// </summary>
        public Infragistics.Documents.Report.Table.ITableHeader HeaderContainer
        {
            get { return this.headerContainer; }
        }

        /// <summary>
        /// Property which denotes Multi-Row Table object that will contain one or more rows (one exported spanning each column).
        /// This is the object exported to the Document object.
        /// </summary>
        public Infragistics.Documents.Report.Table.ITable ReportHeaderRow
        {
            get { return this.reportHeaderRow; }
        }
    }

    /// <summary>
    /// argument class for RowExported event
    /// </summary>	
    [ComVisible(true)]
    public class RowExportedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Cancel is not offered here because the row has already been written.
        /// </summary>
        private UltraGridRow gridRow;
        private Infragistics.Documents.Report.Table.ITable containingTable;
        private Infragistics.Documents.Report.Table.ITable reportRow;

        /// <summary>
        /// ctor
        /// </summary>
        public RowExportedEventArgs( UltraGridRow gridRow, Infragistics.Documents.Report.Table.ITable containingTable, Infragistics.Documents.Report.Table.ITable reportRow )
        {
            this.gridRow         = gridRow;
            this.containingTable = containingTable;
            this.reportRow       = reportRow;
        }

        /// <summary>
        /// UltraGridRow that was exported.
        /// </summary>
        public UltraGridRow GridRow
        {
            get { return this.gridRow; }
        }

        /// <summary>
        /// Multi-Row Table object that contained one or more rows (one exported spanning each column).
        /// This is the object exported to the Document object.
        /// </summary>
        public Infragistics.Documents.Report.Table.ITable ContainingTable
        {
            get { return this.containingTable; }
        }

        /// <summary>
        /// Table object that was exported as this row to the ContainingTable.
        /// </summary>
        public Infragistics.Documents.Report.Table.ITable ReportRow
        {
            get { return this.reportRow; }
        }
    }

    /// <summary>
    /// argument class for SummaryRowExported event
    /// </summary>
    [ComVisible(true)]
    public class SummaryRowExportedEventArgs : System.EventArgs
    {
        private UltraGridSummaryRow gridSummaryRow;
        private Infragistics.Documents.Report.Table.ITable containingTable;
        private Infragistics.Documents.Report.Table.ITable reportSummaryRow;

        /// <summary>
        /// ctor
        /// </summary>
        public SummaryRowExportedEventArgs( UltraGridSummaryRow gridSummaryRow, Infragistics.Documents.Report.Table.ITable containingTable, Infragistics.Documents.Report.Table.ITable reportSummaryRow )
        {
            this.gridSummaryRow  = gridSummaryRow;
            this.containingTable = containingTable;
            this.reportSummaryRow = reportSummaryRow;
        }

        /// <summary>
        /// UltraGridSummaryRow that was exported.
        /// </summary>
        public UltraGridSummaryRow GridSummaryRow
        {
            get { return this.gridSummaryRow; }
        }

        /// <summary>
        /// Multi-Row Table object that contained one or more rows (one exported spanning each column).
        /// This is the object exported into the Document object.
        /// </summary>
        public Infragistics.Documents.Report.Table.ITable ContainingTable
        {
            get { return this.containingTable; }
        }

        /// <summary>
        /// Table object that was exported as this Summary row to the ContainingTable.
        /// </summary>
        public Infragistics.Documents.Report.Table.ITable ReportSummaryRow
        {
            get { return this.reportSummaryRow; }
        }
    }

    /// <summary>
    /// argument class for CellExporting event
    /// </summary>	
    [ComVisible(true)]
    public class CellExportingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// CellValue is read from the grid row on every call, while ExportValue keeps its own copy.
        /// </summary>
        private UltraGridRow    gridRow;
        private UltraGridColumn gridColumn;
        private Infragistics.Documents.Report.Grid.IGridCell reportCell;

        /// <summary>
        /// Takes CellValue's value in the constructor, so later changes to the grid cell do not
        /// reach ExportValue unless it is set again.
        /// </summary>
        private object  exportValue;
        /// <summary>
        /// Lets the exporter tell an explicit value, including null or the same value, from the
        /// default copy of CellValue.
        /// </summary>
        private bool    isExportValueSet;

        /// <summary>
        /// ctor
        /// </summary>
        public CellExportingEventArgs( UltraGridRow gridRow, UltraGridColumn gridColumn, Infragistics.Documents.Report.Grid.IGridCell reportCell )
        {
            this.gridRow    = gridRow;
            this.gridColumn = gridColumn;
            this.reportCell = reportCell;
            // Calls the CellValue getter, so gridRow and gridColumn must already be set; a null
            // row throws here.
            this.exportValue= this.CellValue;
        }

        /// <summary>
        /// UltraGridRow object that the cell will be exported from.
        /// </summary>
        public UltraGridRow GridRow
        {
            get { return this.gridRow; }
        }

        /// <summary>
        /// UltraGridColumn object that the cell will be exported from.
        /// </summary>
        public UltraGridColumn GridColumn
        {
            get { return this.gridColumn; }
        }

        /// <summary>
        /// Value of the cell in the grid row for the grid column.
        /// </summary>
        public object CellValue
        {
            // Calls the grid every time it is read, not a cached value.
            get { return this.gridRow.GetCellValue( this.gridColumn ); }
        }

        /// <summary>
        /// Value to be added to the Report Cell object if Cancel=false. If not set, CellValue is used.
        /// </summary>
        public object ExportValue
        {
            get { return this.exportValue; }
            // Any assignment marks the value as set, even assigning back the current value.
            set
            {
                this.exportValue = value;
                this.isExportValueSet = true;
            }
        }
        /// <summary>
        /// Returns true if ExportValue has been set
        /// </summary>
        internal bool IsExportValueSet
        {
            get { return this.isExportValueSet; }
        }

        /// <summary>
        /// Gives access to the exporting cell in DD.NET.
        /// </summary>
        public Infragistics.Documents.Report.Grid.IGridCell ReportCell
        {
            get { return this.reportCell; }
        }
    }

    /// <summary>
    /// argument class for HeaderCellExporting event
    /// </summary>
    [ComVisible(true)]
    public class HeaderCellExportingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Only the container that fits headerType is expected to be meaningful; the others may be
        /// null.
        /// </summary>
        private HeaderBase gridHeader;
        private HeaderTypes headerType;
        private Infragistics.Documents.Report.Grid.IGridCell columnHeaderContainer;
        private Infragistics.Documents.Report.Table.ITableCell groupHeaderContainer;
        private Infragistics.Documents.Report.Table.ITableCell bandHeaderContainer;

        /// <summary>
        /// ctor
        /// </summary>
        public HeaderCellExportingEventArgs(HeaderBase gridHeader, HeaderTypes headerType, Infragistics.Documents.Report.Grid.IGridCell columnHeaderContainer, Infragistics.Documents.Report.Table.ITableCell groupHeaderContainer, Infragistics.Documents.Report.Table.ITableCell bandHeaderContainer)
        {
            this.gridHeader = gridHeader;
            this.headerType = headerType;
            this.columnHeaderContainer = columnHeaderContainer;
            this.groupHeaderContainer = groupHeaderContainer;
            this.bandHeaderContainer = bandHeaderContainer;
        }

        /// <summary>
        /// grid header which is about to be exported
        /// </summary>
        public HeaderBase GridHeader
        {
            get { return this.gridHeader; }
        }
        /// <summary>
        /// gridHeader type
        /// </summary>
        public HeaderTypes HeaderType
        {
            get { return this.headerType; }
        }

        /// <summary>
        /// Property which denotes ColumnHeaderContainer container which is about to exported
        /// </summary>
        public Infragistics.Documents.Report.Grid.IGridCell ColumnHeaderContainer
        {
            get { return this.columnHeaderContainer; }
        }

        /// <summary>
        /// Property which denotes GroupHeader container which is about to exported
        /// </summary>
        public Infragistics.Documents.Report.Table.ITableCell GroupHeaderContainer
        {
            get { return this.groupHeaderContainer; }
        }

        /// <summary>
        /// Property which denotes BandHeader container which is about to exported
        /// </summary>
        public Infragistics.Documents.Report.Table.ITableCell BandHeaderContainer
        {
            get { return this.bandHeaderContainer; }
        }
    }


    /// <summary>
    /// argument class for SummaryCellExporting event
    /// </summary>	
    [ComVisible(true)]
    public class SummaryCellExportingEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// summaryLevel is meaningful only for group-by summaries and is ignored for summaries that
        /// span a band.
        /// </summary>
        private SummaryValue summary;
        private int summaryLevel;
        private Infragistics.Documents.Report.Grid.IGridCell reportCell;

        /// <summary>
        /// ctor
        /// </summary>
        public SummaryCellExportingEventArgs( SummaryValue summary, int summaryLevel, Infragistics.Documents.Report.Grid.IGridCell reportCell )
        {
            this.summary      = summary;
            this.summaryLevel = summaryLevel;
            this.reportCell   = reportCell;
        }

        /// <summary>
        /// SummaryValue object with which the cell is associated.
        /// </summary>
        public SummaryValue Summary
        {
            get { return this.summary; }
        }

        /// <summary>
        /// If the summary is associated with a particular group-by band level,
        /// the index of that band in the group-by hierarchy. This is ignored
        /// for summaries spanning all rows in a band.
        /// </summary>
        public int SummaryLevel
        {
            get { return this.summaryLevel; }
        }

        /// <summary>
        /// DD.NET Grid cell to which the content of the cell in the grid will
        /// be mapped.
        /// </summary>
        public Infragistics.Documents.Report.Grid.IGridCell ReportCell
        {
            get { return this.reportCell; }
        }
    }

    /// <summary>
    /// argument class for CellExported event
    /// </summary>	
    [ComVisible(true)]
    public class CellExportedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Only the row and column are kept; Value reads from and writes to the live grid.
        /// </summary>
        private UltraGridRow    gridRow;
        private UltraGridColumn gridColumn;
        private Infragistics.Documents.Report.Grid.IGridCell reportCell;

        /// <summary>
        /// ctor
        /// </summary>
        public CellExportedEventArgs( UltraGridRow gridRow, UltraGridColumn gridColumn, Infragistics.Documents.Report.Grid.IGridCell reportCell )
        {
            this.gridRow    = gridRow;
            this.gridColumn = gridColumn;
            this.reportCell = reportCell;
        }

        /// <summary>
        /// UltraGridRow object that the cell is being exported from.
        /// </summary>
        public UltraGridRow GridRow
        {
            get { return this.gridRow; }
        }

        /// <summary>
        /// UltraGridColumn object that the cell is being exported from.
        /// </summary>
        public UltraGridColumn GridColumn
        {
            get { return this.gridColumn; }
        }

        /// <summary>
        /// Value of the cell in the grid; setting it changes the grid cell's value.
        /// </summary>
        public object    Value
        {
            // Reads the live grid value, so it reflects any change made since export began.
            get { return this.gridRow.GetCellValue( this.gridColumn ); }
            // Writes into the grid itself, not the report cell, and may raise the grid's own
            // validation or update events.
            set { this.gridRow.Cells[this.gridColumn].Value = value; }
        }

        /// <summary>
        /// Gives access to the exporting cell in DD.NET.
        /// </summary>
        public Infragistics.Documents.Report.Grid.IGridCell ReportCell
        {
            get { return this.reportCell; }
        }
    }

    /// <summary>
    /// argument class for HeaderCellExported event
    /// </summary>
    [ComVisible(true)]
    public class HeaderCellExportedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Holds the same values as HeaderCellExportingEventArgs, sent after the header is written,
        /// so there is no Cancel.
        /// </summary>
        private HeaderBase gridHeader;
        private HeaderTypes headerType;
        private Infragistics.Documents.Report.Grid.IGridCell columnHeaderContainer;
        private Infragistics.Documents.Report.Table.ITableCell groupHeaderContainer;
        private Infragistics.Documents.Report.Table.ITableCell bandHeaderContainer;

        /// <summary>
        /// ctor
        /// </summary>
        public HeaderCellExportedEventArgs(HeaderBase gridHeader, HeaderTypes headerType, Infragistics.Documents.Report.Grid.IGridCell columnHeaderContainer, Infragistics.Documents.Report.Table.ITableCell groupHeaderContainer, Infragistics.Documents.Report.Table.ITableCell bandHeaderContainer)
        {
            this.gridHeader = gridHeader;
            this.headerType = headerType;
            this.columnHeaderContainer = columnHeaderContainer;
            this.groupHeaderContainer = groupHeaderContainer;
            this.bandHeaderContainer = bandHeaderContainer;
        }

        /// <summary>
        /// grid header which has already been exported
        /// </summary>
        public HeaderBase GridHeader
        {
            get { return this.gridHeader; }
        }
        /// <summary>
        /// grid header type
        /// </summary>
        public HeaderTypes HeaderType
        {
            get { return this.headerType; }
        }

        /// <summary>
        /// Property which denotes ColumnHeaderContainer container which has already been exported
        /// </summary>
        public Infragistics.Documents.Report.Grid.IGridCell ColumnHeaderContainer
        {
            get { return this.columnHeaderContainer; }
        }

        /// <summary>
        /// Property which denotes GroupHeader container which has already been exported
        /// </summary>
        public Infragistics.Documents.Report.Table.ITableCell GroupHeaderContainer
        {
            get { return this.groupHeaderContainer; }
        }

        /// <summary>
        /// Property which denotes BandHeader container which has already been exported
        /// </summary>
        public Infragistics.Documents.Report.Table.ITableCell BandHeaderContainer
        {
            get { return this.bandHeaderContainer; }
        }
    }


    /// <summary>
    /// argument class for SummaryCellExported event
    /// </summary>	
    [ComVisible(true)]
    public class SummaryCellExportedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Holds the same values as SummaryCellExportingEventArgs, sent after the cell is written,
        /// so there is no Cancel.
        /// </summary>
        private SummaryValue summary;
        private int summaryLevel;
        private Infragistics.Documents.Report.Grid.IGridCell reportCell;

        /// <summary>
        /// ctor
        /// </summary>
        public SummaryCellExportedEventArgs( SummaryValue summary, int summaryLevel, Infragistics.Documents.Report.Grid.IGridCell reportCell )
        {
            this.summary      = summary;
            this.summaryLevel = summaryLevel;
            this.reportCell   = reportCell;
        }

        /// <summary>
        /// SummaryValue object with which the cell is/was associated.
        /// </summary>
        public SummaryValue Summary
        {
            get { return this.summary; }
        }

        /// <summary>
        /// If the summary is/was associated with a particular group-by band level,
        /// the index of that band in the group-by hierarchy. This is ignored
        /// for summaries spanning all rows in a band.
        /// </summary>
        public int SummaryLevel
        {
            get { return this.summaryLevel; }
        }

        /// <summary>
        /// DD.NET Grid cell to which the content of the cell in the grid
        /// is/was mapped.
        /// </summary>
        public Infragistics.Documents.Report.Grid.IGridCell ReportCell
        {
            get { return this.reportCell; }
        }
    }
}
