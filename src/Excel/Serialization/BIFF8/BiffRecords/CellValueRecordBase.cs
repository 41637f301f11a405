/*
 * Reads and writes the part shared by every single-cell record: three 16-bit fields for row,
 * column and format index, then a value that each derived record handles through LoadCellValue and
 * SaveCellValue. Load takes the worksheet from the manager's context stack and looks the format up
 * in manager.Formats. When that format shows dates, it turns a number into a DateTime, then either
 * applies a formula or sets a plain value. Save does the reverse for the cell on the context
 * stack, first turning strings, dates, time spans and other text-written values into the forms the
 * derived writers expect.
 */
#region Using directives
using System;
using System.Globalization;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region CellValueRecordBase

	/// <summary>
	/// A record for one cell: row, column and format index, then the value the derived record reads
	/// and writes.
	/// </summary>
	internal abstract class CellValueRecordBase : Biff8RecordBase
	{
		#region Methods

		/// <summary>
		/// Called once the row, column and format index have been read, so the stream sits on the
		/// first value byte; when cellValue is a Formula, lastCalculatedCellValue is its stored
		/// result.
		/// </summary>
		protected abstract void LoadCellValue( BIFF8WorkbookSerializationManager manager, out object cellValue, out object lastCalculatedCellValue );

		/// <summary>
		/// Receives the value as Save has already converted it: strings as FormattedString,
		/// DateTime and TimeSpan as a double count of days.
		/// </summary>
		protected abstract void SaveCellValue( BIFF8WorkbookSerializationManager manager, object cellValue, object lastCalculatedCellValue );

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = (Worksheet)manager.ContextStack[ typeof( Worksheet ) ];
			if ( worksheet == null )
				return;

			// The three header fields must be read in this order before LoadCellValue runs,
			// because the record stream is read sequentially.
			ushort rowIndex = manager.CurrentRecordStream.ReadUInt16();
			ushort columnIndex = manager.CurrentRecordStream.ReadUInt16();
			ushort formatIndex = manager.CurrentRecordStream.ReadUInt16();

			object cellValue;
			object lastCalculatedCellValue;
			this.LoadCellValue( manager, out cellValue, out lastCalculatedCellValue );

			WorksheetCell cell = worksheet.Rows[ rowIndex ].Cells[ columnIndex ];
			manager.LastLoadedCell = cell;
			// An index past the end of manager.Formats gives no format, so the cell keeps its
			// formatting and no date conversion happens; a format equal to the workbook default is
			// not copied onto the cell.
			WorksheetCellFormatData format = formatIndex < manager.Formats.Count ? manager.Formats[ formatIndex ] : null;
			if ( format != null && format.HasSameData( manager.Workbook.CellFormats.DefaultElement ) == false )
				cell.CellFormat.SetFormatting( format );

			// Dates are stored as day counts with the time as a fraction, so under a date format
			// 2.25 becomes a DateTime six hours into the day two days after the OLE automation
			// base.
			if ( cellValue is double && format != null && CellValueRecordBase.IsDateFormat( format.FormatString ) )
				cellValue = DateTime.FromOADate( (double)cellValue );

			// When FORMULARecord cannot read the tokens it hands back the stored result instead of
			// a Formula, so that case goes to the else branch as a plain value.
			if ( cellValue is Formula )
			{
				( (Formula)cellValue ).ApplyTo( cell );
				cell.LastCalculatedValue = lastCalculatedCellValue;
			}
			else
				cell.InternalSetValue( cellValue, false );
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			WorksheetCell cell = (WorksheetCell)manager.ContextStack[ typeof( WorksheetCell ) ];
			if ( cell == null )
				return;

			// A resolved format that is not in the collection falls back to the first cell format
			// index.
			int formatIndex = cell.ResolvedFormat.IndexInFormatCollection;
			if ( formatIndex < 0 )
				formatIndex = BIFF8WorkbookSerializationManager.FirstCellFormatIndex;

			manager.CurrentRecordStream.Write( (ushort)cell.RowIndex );
			manager.CurrentRecordStream.Write( (ushort)cell.ColumnIndex );
			manager.CurrentRecordStream.Write( (ushort)formatIndex );

			// For example a TimeSpan of 36 hours becomes 1.5, a DateTime becomes its OLE
			// automation date, and any other value WorksheetCell.IsWrittenAsText accepts becomes
			// its ToString text.
			object value = cell.ValueInternal;
			if ( value is string )
				value = new FormattedString( (string)value );
			else if ( value is DateTime )
				value = ( (DateTime)value ).ToOADate();
			else if ( value is TimeSpan )
				value = ( (TimeSpan)value ).TotalDays;
			else if ( WorksheetCell.IsWrittenAsText( value ) )
				value = new FormattedString( value.ToString() );

			this.SaveCellValue( manager, value, cell.LastCalculatedValue );
		}

		/// <summary>Whether a value is written as a number.</summary>
		internal static bool IsNumeric( object value )
		{
			// DateTime and TimeSpan count as numeric because Save writes both as a double count of
			// days.
			return value is double || value is float || value is decimal || value is int || value is long || value is short ||
				value is byte || value is uint || value is ulong || value is ushort || value is sbyte || value is DateTime || value is TimeSpan;
		}

		/// <summary>
		/// Whether a number format shows dates or times: it has date or time codes outside quoted
		/// text and brackets.
		/// </summary>
		internal static bool IsDateFormat( string formatString )
		{
			// Scans left to right and the first deciding character wins, skipping quoted text, any
			// character after a backslash and anything in square brackets. "yyyy-mm-dd" is true at
			// 'y', "[Red]0.00" is false at '0', and "[h]:mm" skips the bracketed h and is true at
			// 'm'. Only the exact string "General" is excluded.
			if ( String.IsNullOrEmpty( formatString ) || formatString == "General" )
				return false;

			bool inQuotes = false;
			bool inBrackets = false;
			for ( int i = 0; i < formatString.Length; i++ )
			{
				char c = formatString[ i ];
				if ( c == '"' ) { inQuotes = !inQuotes; continue; }
				if ( inQuotes ) continue;
				if ( c == '\\' ) { i++; continue; }
				if ( c == '[' ) { inBrackets = true; continue; }
				if ( c == ']' ) { inBrackets = false; continue; }
				if ( inBrackets ) continue;

				switch ( char.ToLowerInvariant( c ) )
				{
					case 'd':
					case 'm':
					case 'y':
					case 'h':
					case 's':
						return true;
					case '0':
					case '#':
					case '?':
						return false;
				}
			}
			// A string with no deciding character, such as "@", is not treated as a date format.
			return false;
		}

		#endregion Methods
	}

	#endregion CellValueRecordBase

	#region CellDefinition

	/// <summary>The format index and value of one cell of a MULRK or MULBLANK record.</summary>
	internal struct CellDefinition
	{
		public ushort FormatIndex;
		public object Value;
	}

	#endregion CellDefinition

	#region MultipleCellValueInfo

	/// <summary>A run of cells of one row written with one MULRK or MULBLANK record.</summary>
	internal class MultipleCellValueInfo
	{
		private WorksheetRow row;
		private int firstColumnIndex;
		private int lastColumnIndex;

		internal MultipleCellValueInfo( WorksheetRow row, int firstColumnIndex, int lastColumnIndex )
		{
			this.row = row;
			this.firstColumnIndex = firstColumnIndex;
			this.lastColumnIndex = lastColumnIndex;
		}

		internal int FirstColumnIndex { get { return this.firstColumnIndex; } }
		internal int LastColumnIndex { get { return this.lastColumnIndex; } }
		/// <summary>
		/// Both ends are inclusive: columns 3 to 7 give 5 cells.
		/// </summary>
		internal int NumberOfCells { get { return this.lastColumnIndex - this.firstColumnIndex + 1; } }
		internal int RowIndex { get { return this.row.Index; } }

		/// <summary>
		/// The index is relative to the first column: with firstColumnIndex 3, GetCell(2) returns
		/// the cell in column 5 of the row.
		/// </summary>
		internal WorksheetCell GetCell( int index )
		{
			return this.row.Cells[ this.firstColumnIndex + index ];
		}

		internal object GetValue( int index )
		{
			return this.GetCell( index ).ValueInternal;
		}
	}

	#endregion MultipleCellValueInfo
}
