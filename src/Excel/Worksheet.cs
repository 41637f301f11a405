/*
 * Holds one sheet's rows, columns, merged regions, data tables, display and print settings,
 * creating its shape collection only when first asked for. Column widths and row heights are
 * turned into twips, with hidden entries counting as zero and missing or negative sizes falling
 * back to the sheet defaults. Before a save, InitSerializationCache walks columns and then rows,
 * handing each the one before it, records the range of rows that hold data and registers the cell
 * formats of merged regions. The worksheet collection hands out sheet ids from a counter and
 * matches names without regard to case. A static helper class supplies index range checks, column
 * letters, RK number packing, HLS colour and tint conversion, and external path encoding.
 */
using System;
using Infragistics.Shared;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.BIFF8.EscherRecords;

namespace Infragistics.Excel
{
	#region Worksheet

	/// <summary>
	/// A sheet of cells in a workbook: its rows, columns, merged regions, shapes and display settings.
	/// </summary>
	[ComVisible( true )]
	public class Worksheet
	{
		#region Member Variables

		private Workbook workbook;
		private string name;
		private int sheetId;
		private WorksheetRowCollection rows;
		private WorksheetColumnCollection columns;
		private WorksheetMergedCellsRegionCollection mergedCellsRegions;
		private WorksheetShapeCollection shapes;
		private WorksheetDisplayOptions displayOptions;
		private PrintOptions printOptions;
		private WorksheetDataTableCollection dataTables;
		private List<WorksheetCellComment> commentShapes = new List<WorksheetCellComment>();
		private Dictionary<long, WorksheetRegion> cachedRegions = new Dictionary<long, WorksheetRegion>();
		/// <summary>
		/// 2048 in 256ths of a character is eight characters wide.
		/// </summary>
		private int defaultColumnWidth = 2048;
		/// <summary>
		/// 255 twips is 12.75 points.
		/// </summary>
		private int defaultRowHeight = 255;
		private bool defaultRowHidden;
		private bool showExpansionIndicatorBelowGroup = true;
		private Image imageBackground;
		/// <summary>
		/// Set only by InitSerializationCache: the index of the first row that has data, or 0 when
		/// no row has data.
		/// </summary>
		private int firstRow;
		/// <summary>
		/// Set only by InitSerializationCache: one past the last row with data, so rows with data
		/// at 3 and 7 give 8; it stays 0 when no row has data.
		/// </summary>
		private int firstRowInUndefinedTail;
		private object dataValidationInfo2007;
		private bool protectedWorksheet;
		internal string drawingRelationshipId;
		internal string imageBackgroundId;
		private string preferredImageBackgroundFormat = "png";

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Takes the next id from the collection's counter, which advances it; the new sheet is not
		/// added to the collection here.
		/// </summary>
		internal Worksheet( string name, WorksheetCollection worksheets )
			: this( name, worksheets.Workbook, worksheets.GetNextSheetId() )
		{
		}

		/// <summary>
		/// Every member collection is built now except shapes, which Shapes or InitShapesCollection
		/// creates on first use.
		/// </summary>
		internal Worksheet( string name, Workbook workbook, int sheetId )
		{
			this.name = name;
			this.workbook = workbook;
			this.sheetId = sheetId;
			this.rows = new WorksheetRowCollection( this );
			this.columns = new WorksheetColumnCollection( this );
			this.mergedCellsRegions = new WorksheetMergedCellsRegionCollection( this );
			this.displayOptions = new WorksheetDisplayOptions( this );
			this.printOptions = new PrintOptions();
			this.dataTables = new WorksheetDataTableCollection( this );
		}

		#endregion // Constructor

		#region Public Properties

		/// <summary>Gets the columns of the worksheet.</summary>
		public WorksheetColumnCollection Columns
		{
			get { return this.columns; }
		}

		/// <summary>Gets or sets the default column width, in 256ths of the '0' character width.</summary>
		public int DefaultColumnWidth
		{
			get { return this.defaultColumnWidth; }
			set { this.defaultColumnWidth = value; }
		}

		/// <summary>Gets or sets the default row height, in twips.</summary>
		public int DefaultRowHeight
		{
			get { return this.defaultRowHeight; }
			set { this.defaultRowHeight = value; }
		}

		/// <summary>Gets the display options of the worksheet.</summary>
		public WorksheetDisplayOptions DisplayOptions
		{
			get { return this.displayOptions; }
		}

		/// <summary>Gets or sets the background image of the worksheet.</summary>
		public Image ImageBackground
		{
			get { return this.imageBackground; }
			set { this.imageBackground = value; }
		}

		/// <summary>Gets the index of the worksheet in its workbook.</summary>
		public int Index
		{
			// A linear search through the workbook's list; a sheet that is no longer in the list
			// gives -1.
			get { return this.workbook.Worksheets.IndexOf( this ); }
		}

		/// <summary>Gets the merged regions of the worksheet.</summary>
		public WorksheetMergedCellsRegionCollection MergedCellsRegions
		{
			get { return this.mergedCellsRegions; }
		}

		/// <summary>Gets or sets the name of the worksheet.</summary>
		public string Name
		{
			get { return this.name; }
			set
			{
				// An empty name raises ArgumentNullException as well, not only null.
				if ( String.IsNullOrEmpty( value ) )
					throw new ArgumentNullException( "value" );

				this.name = value;
			}
		}

		/// <summary>Gets the print options of the worksheet.</summary>
		public PrintOptions PrintOptions
		{
			get { return this.printOptions; }
		}

		/// <summary>Gets the rows of the worksheet.</summary>
		public WorksheetRowCollection Rows
		{
			get { return this.rows; }
		}

		/// <summary>Gets the shapes of the worksheet.</summary>
		public WorksheetShapeCollection Shapes
		{
			get
			{
				if ( this.shapes == null )
					this.shapes = new WorksheetShapeCollection( this );

				return this.shapes;
			}
		}

		/// <summary>Gets the workbook that owns the worksheet.</summary>
		public Workbook Workbook
		{
			get { return this.workbook; }
		}

		#endregion // Public Properties

		#region Internal Properties

		internal List<WorksheetCellComment> CommentShapes
		{
			get { return this.commentShapes; }
		}

		internal WorksheetDataTableCollection DataTables
		{
			get { return this.dataTables; }
		}

		internal bool DefaultRowHidden
		{
			get { return this.defaultRowHidden; }
			set { this.defaultRowHidden = value; }
		}

		internal int FirstRow
		{
			get { return this.firstRow; }
		}

		internal int FirstRowInUndefinedTail
		{
			get { return this.firstRowInUndefinedTail; }
		}

		internal bool HasColumns
		{
			// True only once at least one column object has been created.
			get { return this.columns.Count > 0; }
		}

		internal string PreferredImageBackgroundFormat
		{
			get { return this.preferredImageBackgroundFormat; }
			set { this.preferredImageBackgroundFormat = value; }
		}

		internal object DataValidationInfo2007
		{
			get { return this.dataValidationInfo2007; }
			set { this.dataValidationInfo2007 = value; }
		}

		/// <summary>Gets or sets whether the worksheet is protected.</summary>
		public bool Protected
		{
			get { return this.protectedWorksheet; }
			set { this.protectedWorksheet = value; }
		}

		internal int SheetId
		{
			get { return this.sheetId; }
			set { this.sheetId = value; }
		}

		internal bool ShowExpansionIndicatorBelowGroup
		{
			get { return this.showExpansionIndicatorBelowGroup; }
			set { this.showExpansionIndicatorBelowGroup = value; }
		}

		#endregion // Internal Properties

		#region Methods

		/// <summary>
		/// Hands back the same region object for the same bounds, so repeated lookups share one
		/// instance.
		/// </summary>
		internal WorksheetRegion GetCachedRegion( int firstRow, int firstColumn, int lastRow, int lastColumn )
		{
			// Packs the four bounds into one long with shifts and XOR, so different bounds can
			// land on the same key; the stored region's bounds are therefore compared below and a
			// mismatch overwrites the entry with a new region.
			long key = ( (long)firstRow << 44 ) ^ ( (long)firstColumn << 30 ) ^ ( (long)lastRow << 14 ) ^ lastColumn;
			WorksheetRegion region;
			if ( this.cachedRegions.TryGetValue( key, out region ) == false ||
				region.FirstRow != firstRow || region.FirstColumn != firstColumn || region.LastRow != lastRow || region.LastColumn != lastColumn )
			{
				region = new WorksheetRegion( this, firstRow, firstColumn, lastRow, lastColumn );
				this.cachedRegions[ key ] = region;
			}
			return region;
		}

		/// <summary>
		/// Gets the width of a column in twips; -1 gives the default width.
		/// </summary>
		internal int GetColumnWidthInTwips( int columnIndex )
		{
			// An index of -1 skips the lookup and uses the default width.
			int width = this.defaultColumnWidth;
			if ( columnIndex >= 0 )
			{
				WorksheetColumn column = this.columns.GetIfCreated( columnIndex );
				if ( column != null )
				{
					if ( column.Hidden )
						return 0;
					// A negative column width means no width of its own, so the default is kept.
					if ( column.Width >= 0 )
						width = column.Width;
				}
			}
			// 256ths of a character, a character of the default font being about 7 pixels (105 twips).
			return (int)Math.Round( width * 105 / 256.0 );
		}

		/// <summary>
		/// Gets the height of a row in twips; -1 gives the default height.
		/// </summary>
		internal int GetRowHeightInTwips( int rowIndex )
		{
			// An index of -1 skips the lookup and gives the default height.
			if ( rowIndex >= 0 )
			{
				WorksheetRow row = this.rows.GetIfCreated( rowIndex );
				if ( row != null )
				{
					if ( row.Hidden )
						return 0;
					// A negative row height means no height of its own, so the default below is
					// returned.
					if ( row.Height >= 0 )
						return row.Height;
				}
			}
			return this.defaultRowHeight;
		}

		internal List<EscherRecordBase> GetSolverRecords()
		{
			return new List<EscherRecordBase>();
		}

		/// <summary>
		/// Makes sure the collection exists and then adds the shapes of the holder in their order;
		/// a null holder leaves the collection as it was, possibly empty.
		/// </summary>
		internal void InitShapesCollection( Infragistics.Excel.Serialization.Excel2007.WorksheetShapesHolder holder )
		{
			this.InitShapesCollection();
			if ( holder == null )
				return;

			foreach ( WorksheetShape shape in holder.Shapes )
				this.shapes.Add( shape );
		}

		internal void InitShapesCollection()
		{
			if ( this.shapes == null )
				this.shapes = new WorksheetShapeCollection( this );
		}

		internal bool IsColumnHidden( int columnIndex )
		{
			WorksheetColumn column = this.columns.GetIfCreated( columnIndex );
			// A column with no object is treated as visible.
			return column != null && column.Hidden;
		}

		internal bool IsRowHidden( int rowIndex )
		{
			WorksheetRow row = this.rows.GetIfCreated( rowIndex );
			// A row with no object takes the sheet's default hidden flag, unlike columns, which
			// are visible when missing.
			return row != null ? row.Hidden : this.defaultRowHidden;
		}

		internal void OnCurrentFormatChanged()
		{
			this.rows.OnCurrentFormatChanged();
			this.columns.OnCurrentFormatChanged();
		}

		internal void VerifyFormatLimits( FormatLimitErrors limitErrors, WorkbookFormat testFormat )
		{
			// Rows and columns report into the same limitErrors object, so one call collects the
			// problems of both.
			this.rows.VerifyFormatLimits( limitErrors, testFormat );
			this.columns.VerifyFormatLimits( limitErrors, testFormat );
		}

		/// <summary>
		/// Prepares the rows, columns and cells for a save and records the used row range.
		/// </summary>
		internal void InitSerializationCache( WorkbookSerializationManager serializationManager, ref bool hasShapes )
		{
			WorksheetCellFormatData defaultFormat = this.workbook.CellFormats.DefaultElement;

			// Each column gets the one before it in enumeration order; the first gets null.
			WorksheetColumn previousColumn = null;
			foreach ( WorksheetColumn column in this.columns )
			{
				column.InitSerializationCache( serializationManager, previousColumn );
				previousColumn = column;
			}

			// Reset on every pass so that a second save does not keep the range from the first.
			this.firstRow = 0;
			this.firstRowInUndefinedTail = 0;

			WorksheetRow previousRow = null;
			foreach ( WorksheetRow row in this.rows )
			{
				// The rows can also set hasShapes through the ref parameter.
				row.InitSerializationCache( serializationManager, previousRow, defaultFormat, this.defaultRowHidden, ref hasShapes );
				previousRow = row;

				if ( row.HasData )
				{
					// firstRowInUndefinedTail is 0 only until the first row with data is seen,
					// since afterwards it is at least 1; so only that first row sets firstRow.
					if ( this.firstRowInUndefinedTail == 0 )
						this.firstRow = row.Index;

					// Rows are handled in the order the row collection enumerates them, and the
					// last row with data seen sets the tail.
					this.firstRowInUndefinedTail = row.Index + 1;
				}
			}

			foreach ( WorksheetMergedCellsRegion region in this.mergedCellsRegions )
			{
				// Merged regions with a format of their own register it with the serialization
				// manager so that it is written with the other formats.
				if ( region.HasCellFormat )
					serializationManager.AddFormat( region.CellFormatInternal.Element );
			}

			// hasShapes is only ever set to true here, never cleared, so across sheets it ends up
			// true if any sheet has shapes.
			if ( this.shapes != null && this.shapes.Count > 0 )
				hasShapes = true;
		}

		#endregion // Methods
	}

	#endregion // Worksheet

	#region WorksheetCollection

	/// <summary>
	/// The worksheets of a workbook.
	/// </summary>
	[ComVisible( true )]
	public class WorksheetCollection : IList<Worksheet>, IEnumerable
	{
		private Workbook workbook;
		private List<Worksheet> worksheets = new List<Worksheet>();
		/// <summary>
		/// Ids start at 1 and only grow; removing or clearing sheets does not give an id back.
		/// </summary>
		private int nextSheetId = 1;

		internal WorksheetCollection( Workbook workbook )
		{
			this.workbook = workbook;
		}

		/// <summary>Adds a new worksheet with the given name.</summary>
		public Worksheet Add( string name )
		{
			if ( String.IsNullOrEmpty( name ) )
				throw new ArgumentNullException( "name" );

			// Names are compared in the current culture without regard to case, so "Sheet1" and
			// "SHEET1" clash and the second raises ArgumentException.
			foreach ( Worksheet existing in this.worksheets )
			{
				if ( String.Compare( existing.Name, name, StringComparison.CurrentCultureIgnoreCase ) == 0 )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_WorksheetNameAlreadyExists", name ), "name" );
			}

			// Post-increment: the first sheet gets id 1 and the counter moves to 2.
			Worksheet worksheet = new Worksheet( name, this.workbook, this.nextSheetId++ );
			this.worksheets.Add( worksheet );
			return worksheet;
		}

		internal Workbook Workbook
		{
			get { return this.workbook; }
		}

		internal int GetNextSheetId()
		{
			// Returns the current id and then advances the counter, like Add does.
			return this.nextSheetId++;
		}

		/// <summary>Adds a worksheet created while a file is read.</summary>
		internal void Add( Worksheet worksheet )
		{
			this.worksheets.Add( worksheet );
		}

		/// <summary>Removes every worksheet.</summary>
		public void Clear()
		{
			// The id counter is not reset, so sheets added afterwards continue the old numbering.
			this.worksheets.Clear();
		}

		/// <summary>Whether the worksheet is in the collection.</summary>
		public bool Contains( Worksheet worksheet )
		{
			return this.worksheets.Contains( worksheet );
		}

		/// <summary>
		/// Adds the worksheet with no name check, unlike the public Add.
		/// </summary>
		void ICollection<Worksheet>.Add( Worksheet worksheet )
		{
			this.worksheets.Add( worksheet );
		}

		void ICollection<Worksheet>.CopyTo( Worksheet[] array, int arrayIndex )
		{
			this.worksheets.CopyTo( array, arrayIndex );
		}

		bool ICollection<Worksheet>.IsReadOnly
		{
			get { return false; }
		}

		void IList<Worksheet>.Insert( int index, Worksheet item )
		{
			this.worksheets.Insert( index, item );
		}

		void IList<Worksheet>.RemoveAt( int index )
		{
			this.worksheets.RemoveAt( index );
		}

		Worksheet IList<Worksheet>.this[ int index ]
		{
			get { return this.worksheets[ index ]; }
			set { this.worksheets[ index ] = value; }
		}

		/// <summary>Gets the number of worksheets.</summary>
		public int Count
		{
			get { return this.worksheets.Count; }
		}

		/// <summary>Gets the worksheet at an index.</summary>
		public Worksheet this[ int index ]
		{
			get { return this.worksheets[ index ]; }
		}

		/// <summary>Gets the worksheet with a name.</summary>
		public Worksheet this[ string name ]
		{
			// Case-insensitive lookup; a missing name raises InvalidOperationException rather than
			// returning null.
			get
			{
				foreach ( Worksheet worksheet in this.worksheets )
				{
					if ( String.Compare( worksheet.Name, name, StringComparison.CurrentCultureIgnoreCase ) == 0 )
						return worksheet;
				}
				throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_WorksheetNotFound", name ) );
			}
		}

		/// <summary>Gets the index of a worksheet, or -1.</summary>
		public int IndexOf( Worksheet worksheet )
		{
			return this.worksheets.IndexOf( worksheet );
		}

		bool ICollection<Worksheet>.Remove( Worksheet worksheet )
		{
			return this.worksheets.Remove( worksheet );
		}

		/// <summary>Gets an enumerator over the worksheets.</summary>
		public IEnumerator<Worksheet> GetEnumerator()
		{
			return this.worksheets.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.worksheets.GetEnumerator();
		}
	}

	#endregion // WorksheetCollection

	#region WorksheetMergedCellsRegionCollection

	/// <summary>
	/// The merged regions of a worksheet.
	/// </summary>
	[ComVisible( true )]
	public class WorksheetMergedCellsRegionCollection : IEnumerable<WorksheetMergedCellsRegion>, IEnumerable
	{
		private Worksheet worksheet;
		private List<WorksheetMergedCellsRegion> regions = new List<WorksheetMergedCellsRegion>();

		internal WorksheetMergedCellsRegionCollection( Worksheet worksheet )
		{
			this.worksheet = worksheet;
		}

		/// <summary>Merges a block of cells into one region.</summary>
		public WorksheetMergedCellsRegion Add( int firstRow, int firstColumn, int lastRow, int lastColumn )
		{
			// Bounds are inclusive, so equal first and last values describe a single row or
			// column.
			if ( lastRow < firstRow || lastColumn < firstColumn )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_InvalidRegion" ) );

			// A region must cover at least two cells.
			if ( firstRow == lastRow && firstColumn == lastColumn )
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_MergedRegionOneCell" ) );

			foreach ( WorksheetMergedCellsRegion existing in this.regions )
			{
				// Two blocks clash when their row ranges and column ranges both intersect: an
				// existing block of rows 2-4 and columns 0-1 clashes with rows 4-5 and columns 1-3
				// at the cell in row 4, column 1, while rows 5-6 would only touch it and be
				// allowed.
				if ( existing.FirstRow <= lastRow && firstRow <= existing.LastRow &&
					existing.FirstColumn <= lastColumn && firstColumn <= existing.LastColumn )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_MergedRegionOverlap" ) );
			}

			WorksheetMergedCellsRegion region = new WorksheetMergedCellsRegion( this.worksheet, firstRow, firstColumn, lastRow, lastColumn );
			this.regions.Add( region );
			return region;
		}

		/// <summary>Gets the number of merged regions.</summary>
		public int Count
		{
			get { return this.regions.Count; }
		}

		/// <summary>Gets the merged region at an index.</summary>
		public WorksheetMergedCellsRegion this[ int index ]
		{
			get { return this.regions[ index ]; }
		}

		/// <summary>Unmerges a region.</summary>
		public void Remove( WorksheetMergedCellsRegion region )
		{
			// The region is told of its removal only when it was actually in this collection.
			if ( this.regions.Remove( region ) )
				region.OnRemovedFromCollection();
		}

		/// <summary>Gets an enumerator over the regions.</summary>
		public IEnumerator<WorksheetMergedCellsRegion> GetEnumerator()
		{
			return this.regions.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.regions.GetEnumerator();
		}
	}

	#endregion // WorksheetMergedCellsRegionCollection

	#region WorksheetDataTableCollection

	/// <summary>
	/// The what-if data tables of a worksheet.
	/// </summary>
	internal class WorksheetDataTableCollection : IEnumerable<WorksheetDataTable>
	{
		private Worksheet worksheet;
		private List<WorksheetDataTable> tables = new List<WorksheetDataTable>();

		internal WorksheetDataTableCollection( Worksheet worksheet )
		{
			this.worksheet = worksheet;
		}

		internal WorksheetDataTable Add( WorksheetRegion cellsInTable, WorksheetCell columnInputCell, WorksheetCell rowInputCell )
		{
			// The table is stored as given, with no check of its region or input cells.
			WorksheetDataTable table = new WorksheetDataTable( cellsInTable, columnInputCell, rowInputCell );
			this.tables.Add( table );
			return table;
		}

		internal int Count
		{
			get { return this.tables.Count; }
		}

		public IEnumerator<WorksheetDataTable> GetEnumerator()
		{
			return this.tables.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.tables.GetEnumerator();
		}
	}

	/// <summary>
	/// A what-if data table: a region whose interior is calculated from input cells.
	/// </summary>
	internal class WorksheetDataTable
	{
		private WorksheetRegion cellsInTable;
		private WorksheetCell columnInputCell;
		private WorksheetCell rowInputCell;

		internal WorksheetDataTable( WorksheetRegion cellsInTable, WorksheetCell columnInputCell, WorksheetCell rowInputCell )
		{
			this.cellsInTable = cellsInTable;
			this.columnInputCell = columnInputCell;
			this.rowInputCell = rowInputCell;
		}

		internal WorksheetRegion CellsInTable
		{
			get { return this.cellsInTable; }
		}

		internal WorksheetCell ColumnInputCell
		{
			get { return this.columnInputCell; }
		}

		internal WorksheetCell RowInputCell
		{
			get { return this.rowInputCell; }
		}
	}

	#endregion // WorksheetDataTableCollection



	#region Utilities

	/// <summary>
	/// Checks of row and column indexes and counts against the workbook's format.
	/// </summary>
	internal static class Utilities
	{
		internal static void VerifyColumnCount( Workbook workbook, int value, string paramName )
		{
			// A count may equal the maximum while an index must be below it: with 256 columns a
			// count of 256 passes and an index of 256 is rejected.
			if ( value < 0 || workbook.MaxColumnCount < value )
				throw new ArgumentOutOfRangeException( paramName, value, SR.GetString( "LE_ArgumentOutOfRangeException_ColumnCount" ) );
		}

		internal static void VerifyColumnIndex( Workbook workbook, int value, string paramName )
		{
			if ( value < 0 || workbook.MaxColumnCount <= value )
				throw new ArgumentOutOfRangeException( paramName, value, SR.GetString( "LE_ArgumentOutOfRangeException_ColumnIndex" ) );
		}

		internal static void VerifyRowCount( Workbook workbook, int value, string paramName )
		{
			if ( value < 0 || workbook.MaxRowCount < value )
				throw new ArgumentOutOfRangeException( paramName, value, SR.GetString( "LE_ArgumentOutOfRangeException_RowCount" ) );
		}

		internal static void VerifyRowIndex( Workbook workbook, int value, string paramName )
		{
			if ( value < 0 || workbook.MaxRowCount <= value )
				throw new ArgumentOutOfRangeException( paramName, value, SR.GetString( "LE_ArgumentOutOfRangeException_RowIndex" ) );
		}

		/// <summary>
		/// Gets the column letters of a zero-based column index (0 is A, 26 is AA).
		/// </summary>
		internal static string GetColumnString( int columnIndex )
		{
			// Letters follow a base-26 system that has no zero digit; a negative index yields an
			// empty string.
			string result = string.Empty;
			columnIndex++;
			while ( columnIndex > 0 )
			{
				// For index 27 the value becomes 28: 27 % 26 = 1 gives "B", then 27 / 26 = 1 gives
				// "A" in front, so the result is "AB".
				int remainder = ( columnIndex - 1 ) % 26;
				result = (char)( 'A' + remainder ) + result;
				columnIndex = ( columnIndex - 1 ) / 26;
			}
			return result;
		}

		/// <summary>
		/// Gets the serial date number Excel uses for a date (days since 1899-12-30).
		/// </summary>
		internal static double DateTimeToExcelDate( DateTime date )
		{
			return date.ToOADate();
		}

		internal static DateTime ExcelDateToDateTime( double value )
		{
			return DateTime.FromOADate( value );
		}

		/// <summary>
		/// Decodes an RK value: bit 0 divides by 100, bit 1 marks a 30-bit integer, otherwise the
		/// upper 30 bits are the upper bits of a double.
		/// </summary>
		internal static double DecodeRKValue( uint value )
		{
			double result;
			// Bit 1 set: the upper 30 bits are a signed integer, and the arithmetic shift keeps
			// the sign, so 0xFFFFFFFE decodes to -1.
			if ( ( value & 0x02 ) != 0 )
				result = (int)value >> 2;
			else
				result = BitConverter.Int64BitsToDouble( (long)( value & 0xFFFFFFFC ) << 32 );

			// Bit 0 scales either form down by 100, so 0x0000000B decodes to 2 and then to 0.02.
			if ( ( value & 0x01 ) != 0 )
				result /= 100;

			return result;
		}

		/// <summary>Encodes a number as an RK value when that keeps it exact.</summary>
		internal static bool TryEncodeRKValue( double value, out uint rk )
		{
			long bits = BitConverter.DoubleToInt64Bits( value );
			// If the low 34 bits of the double are zero, its high word with the two flag bits
			// clear holds it exactly; 1.0 gives 0x3FF00000.
			if ( ( bits & 0x00000003FFFFFFFF ) == 0 )
			{
				rk = (uint)( bits >> 32 ) & 0xFFFFFFFC;
				return true;
			}

			// The range -536870912 to 536870911 is what a signed 30-bit field holds; 1234567 needs
			// too many mantissa bits for the first form, so it comes here and gives (1234567 << 2)
			// | 2 = 4938270.
			if ( value == Math.Floor( value ) && value >= -536870912 && value <= 536870911 )
			{
				rk = ( (uint)(int)value << 2 ) | 0x02;
				return true;
			}

			// Last try: a value whose hundredfold is a 30-bit integer is stored that way with both
			// flag bits set.
			double hundred = value * 100;
			if ( hundred == Math.Floor( hundred ) && hundred >= -536870912 && hundred <= 536870911 )
			{
				rk = ( (uint)(int)hundred << 2 ) | 0x03;
				return true;
			}

			// Neither form fits, so the caller has to store the full double.
			rk = 0;
			return false;
		}

		internal static void ReduceFraction( ref int numerator, ref int denominator )
		{
			// Euclid's algorithm on the absolute values gives the greatest common divisor.
			int a = Math.Abs( numerator );
			int b = Math.Abs( denominator );
			while ( b != 0 )
			{
				int t = a % b;
				a = b;
				b = t;
			}
			// 6/-8 becomes 3/-4 with the signs left where they were; 0/5 becomes 0/1, and 0/0 is
			// left unchanged.
			if ( a > 1 )
			{
				numerator /= a;
				denominator /= a;
			}
		}

		/// <summary>Decodes the path of an external workbook as it is stored (with 0x01-0x05 control characters).</summary>
		internal static string DecodeURL( string basePath, string encoded )
		{
			if ( String.IsNullOrEmpty( encoded ) )
				return encoded;

			System.Text.StringBuilder result = new System.Text.StringBuilder();
			// A leading 0x01 marks an encoded path and is skipped; a later 0x01 introduces a drive
			// letter.
			int start = encoded[ 0 ] == (char)0x01 ? 1 : 0;
			for ( int i = start; i < encoded.Length; i++ )
			{
				char c = encoded[ i ];
				switch ( (int)c )
				{
					case 0x01:
						// The character after 0x01 becomes a drive such as "C:\"; a 0x01 at the
						// very end adds nothing.
						if ( i + 1 < encoded.Length )
							result.Append( encoded[ ++i ] ).Append( ":\\" );
						break;
					case 0x02:
					case 0x03:
						result.Append( System.IO.Path.DirectorySeparatorChar );
						break;
					case 0x04:
						// 0x04 means going up one directory, so "\x01\x04dir\x03a.xls" gives
						// "..\dir\a.xls" with the platform's separator.
						result.Append( ".." ).Append( System.IO.Path.DirectorySeparatorChar );
						break;
					case 0x05:
						break;
					default:
						result.Append( c );
						break;
				}
			}
			return result.ToString();
		}

		/// <summary>Encodes the path of an external workbook the way it is stored.</summary>
		internal static string EncodeURL( string path )
		{
			// Both slash kinds become 0x03 after a 0x01 marker, so "a\b" becomes "\x01a\x03b",
			// which DecodeURL turns back into "a", separator, "b"; null encodes as the marker
			// alone.
			return (char)0x01 + ( path ?? string.Empty ).Replace( '\\', (char)0x03 ).Replace( '/', (char)0x03 );
		}

		internal static void ConvertRGBToHLS( Color color, out int hue, out int luminosity, out int saturation )
		{
			double h = color.GetHue();
			double l = color.GetBrightness();
			double s = color.GetSaturation();
			// The hue of System.Drawing runs 0-360 and brightness and saturation run 0-1; all
			// three are scaled to 0-240, so pure red gives hue 0, luminosity 120 and saturation
			// 240.
			hue = (int)Math.Round( h * 240 / 360 );
			luminosity = (int)Math.Round( l * 240 );
			saturation = (int)Math.Round( s * 240 );
		}

		internal static Color ConvertHLSToRGB( int hue, int luminosity, int saturation )
		{
			// The hue is wrapped into 0-239 even when negative (-10 becomes 230), while luminosity
			// and saturation are clamped to 0-240.
			double h = ( hue % 240 + 240 ) % 240 / 240.0;
			double l = Math.Max( 0, Math.Min( 240, luminosity ) ) / 240.0;
			double s = Math.Max( 0, Math.Min( 240, saturation ) ) / 240.0;

			// With no saturation every channel equals the luminosity, giving a gray.
			if ( s == 0 )
			{
				int gray = (int)Math.Round( l * 255 );
				return Color.FromArgb( gray, gray, gray );
			}

			// Standard HSL to RGB: for red, l = 0.5 and s = 1 give q = 1 and p = 0, and the three
			// channel lookups below give 255, 0 and 0.
			double q = l < 0.5 ? l * ( 1 + s ) : l + s - l * s;
			double p = 2 * l - q;
			return Color.FromArgb(
				(int)Math.Round( HueToRgb( p, q, h + 1 / 3.0 ) * 255 ),
				(int)Math.Round( HueToRgb( p, q, h ) * 255 ),
				(int)Math.Round( HueToRgb( p, q, h - 1 / 3.0 ) * 255 ) );
		}

		private static double HueToRgb( double p, double q, double t )
		{
			// Each channel's hue offset is wrapped once back into 0-1 and then mapped piece by
			// piece: rising, flat at q, falling, then p.
			if ( t < 0 ) t += 1;
			if ( t > 1 ) t -= 1;
			if ( t < 1 / 6.0 ) return p + ( q - p ) * 6 * t;
			if ( t < 1 / 2.0 ) return q;
			if ( t < 2 / 3.0 ) return p + ( q - p ) * ( 2 / 3.0 - t ) * 6;
			return p;
		}

		/// <summary>Lightens (positive tint) or darkens (negative tint) a color.</summary>
		internal static Color ApplyTint( Color color, double tint )
		{
			if ( tint == 0 )
				return color;

			int hue, luminosity, saturation;
			ConvertRGBToHLS( color, out hue, out luminosity, out saturation );
			double l = luminosity;
			// A negative tint scales luminosity toward 0 and a positive one moves it toward 240
			// (the second term is 240 * tint): luminosity 120 with tint 0.5 gives 180, and with
			// -0.5 gives 60.
			l = tint < 0 ? l * ( 1 + tint ) : l * ( 1 - tint ) + ( 240 - 240 * ( 1 - tint ) );
			return ConvertHLSToRGB( hue, (int)Math.Round( l ), saturation );
		}

		internal static int ToInteger( object value )
		{
			// Null gives 0; other values go through Convert.ToInt32 with the invariant culture, so
			// strings are parsed culture-independently and 2.5 rounds to even, giving 2.
			return value == null ? 0 : Convert.ToInt32( value, System.Globalization.CultureInfo.InvariantCulture );
		}

		/// <summary>Twips to English Metric Units (635 EMUs a twip).</summary>
		internal static int TwipsToEMU( int twips )
		{
			// 914400 EMUs an inch over 1440 twips an inch is 635, so 1440 twips give 914400.
			return twips * 635;
		}

		internal static Worksheet GetWorksheet( Infragistics.Excel.Serialization.ContextStack contextStack )
		{
			// The as cast gives null when the entry is not a Worksheet.
			return contextStack[ typeof( Worksheet ) ] as Worksheet;
		}

		/// <summary>Reads an A1 address such as "B3" or "$B$3" into zero-based column and row.</summary>
		internal static void ParseA1CellAddress( string address, WorkbookFormat format, out short column, out int row )
		{
			Infragistics.Excel.FormulaUtilities.CellAddress parsed;
			// A string that cannot be parsed raises FormatException with the address as its
			// message.
			if ( Infragistics.Excel.FormulaUtilities.FormulaParser.TryParseCellAddress( address, out parsed ) == false )
				throw new FormatException( address );

			// The column is narrowed to a short for the caller.
			column = (short)parsed.Column;
			row = parsed.Row;
		}

		/// <summary>Gets the worksheet part of a reference, "Sheet1!" or "'My sheet'!".</summary>
		internal static string CreateReferenceString( string workbookName, string worksheetName )
		{
			// The workbook name, when given, is put in brackets in front, so "Book2.xls" and
			// "Data" become "[Book2.xls]Data"; quoting is left to QuoteWorksheetName and "!" is
			// appended after it.
			string name = ( workbookName == null ? string.Empty : "[" + workbookName + "]" ) + worksheetName;
			return Infragistics.Excel.Serialization.WorkbookReferenceBase.QuoteWorksheetName( name ) + "!";
		}
	}

	#endregion // Utilities
}
