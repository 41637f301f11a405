/*
 * Turns a row and column index, each with a relative flag, into A1 or R1C1 address text, and moves
 * such addresses between their in-memory form and the two 16-bit fields a BIFF record stream
 * holds. The static helpers build the row and column parts separately and join them in the order
 * the mode needs. Instances are read by Load, shifted by Offset and packed again through
 * ColumnBits.
 */
using System;
using System.Globalization;
using Infragistics.Excel.Serialization;

namespace Infragistics.Excel.FormulaUtilities
{
	#region CellAddress

	/// <summary>
	/// A row or column index with whether it is relative, as cell references store them.
	/// </summary>
	internal struct CellAddress
	{
		/// <summary>Gets the column part of an address: letters in A1 mode, C or C[n] in R1C1 mode.</summary>
		internal static string GetColumnString( int column, bool isRelative, int maxColumnCount, IWorksheetCell originCell, bool useRelativeOffsets, CellReferenceMode mode )
		{
			if ( mode == CellReferenceMode.R1C1 )
			{
				// Relative R1C1 parts are written as offsets from the origin cell: column 5 seen
				// from column 2 gives C[3], and the same column gives a plain C.
				if ( isRelative && originCell != null )
					return column == originCell.ColumnIndex ? "C" : "C[" + ( column - originCell.ColumnIndex ).ToString( CultureInfo.InvariantCulture ) + "]";

				// Absolute R1C1 parts, and relative ones with no origin cell, use the one-based
				// index, so column 0 gives C1.
				return "C" + ( column + 1 ).ToString( CultureInfo.InvariantCulture );
			}
			return ( isRelative ? string.Empty : "$" ) + Utilities.GetColumnString( column );
		}

		/// <summary>Gets the row part of an address: the number in A1 mode, R or R[n] in R1C1 mode.</summary>
		internal static string GetRowString( int row, bool isRelative, int maxRowCount, IWorksheetCell originCell, bool useRelativeOffsets, CellReferenceMode mode )
		{
			if ( mode == CellReferenceMode.R1C1 )
			{
				if ( isRelative && originCell != null )
					return row == originCell.RowIndex ? "R" : "R[" + ( row - originCell.RowIndex ).ToString( CultureInfo.InvariantCulture ) + "]";

				return "R" + ( row + 1 ).ToString( CultureInfo.InvariantCulture );
			}
			// A1 rows are one-based, with $ marking an absolute row: row 2, absolute, gives $3.
			return ( isRelative ? string.Empty : "$" ) + ( row + 1 ).ToString( CultureInfo.InvariantCulture );
		}

		/// <summary>Gets the text of a cell address, such as $B$3 or R3C2.</summary>
		internal static string GetCellReferenceString( int row, int column, bool isRelativeRow, bool isRelativeColumn, WorkbookFormat format, IWorksheetCell originCell, bool useRelativeOffsets, CellReferenceMode mode )
		{
			string rowString = GetRowString( row, isRelativeRow, Workbook.GetMaxRowCount( format ), originCell, useRelativeOffsets, mode );
			string columnString = GetColumnString( column, isRelativeColumn, Workbook.GetMaxColumnCount( format ), originCell, useRelativeOffsets, mode );
			// R1C1 puts the row first (R3C2), while A1 puts the column first ($B$3).
			return mode == CellReferenceMode.R1C1 ? rowString + columnString : columnString + rowString;
		}

		internal int Row;
		internal int Column;
		internal bool RowRelative;
		internal bool ColumnRelative;

		internal CellAddress( int row, int column, bool rowRelative, bool columnRelative )
		{
			this.Row = row;
			this.Column = column;
			this.RowRelative = rowRelative;
			this.ColumnRelative = columnRelative;
		}

		internal CellAddress Offset( int rowOffset, int columnOffset )
		{
			// Only relative parts move; an absolute row or column keeps its index, so $A1 offset
			// by one row and one column becomes $A2.
			return new CellAddress(
				this.RowRelative ? this.Row + rowOffset : this.Row,
				this.ColumnRelative ? this.Column + columnOffset : this.Column,
				this.RowRelative, this.ColumnRelative );
		}

		internal void Load( BiffRecordStream stream )
		{
			this.Row = stream.ReadUInt16();
			ushort column = stream.ReadUInt16();
			// The low 14 bits hold the column and the top two bits hold the relative flags: 0xC002
			// reads as column 2 with both row and column relative.
			this.Column = column & 0x3FFF;
			this.ColumnRelative = ( column & 0x4000 ) != 0;
			this.RowRelative = ( column & 0x8000 ) != 0;
		}

		internal ushort ColumnBits
		{
			get
			{
				// Packs the reverse of Load, so the column is masked to 14 bits before the flags
				// are added.
				int bits = this.Column & 0x3FFF;
				if ( this.ColumnRelative ) bits |= 0x4000;
				if ( this.RowRelative ) bits |= 0x8000;
				return (ushort)bits;
			}
		}

		public override string ToString()
		{
			return ( this.ColumnRelative ? "" : "$" ) + Utilities.GetColumnString( this.Column ) +
				( this.RowRelative ? "" : "$" ) + ( this.Row + 1 ).ToString( CultureInfo.InvariantCulture );
		}
	}

	#endregion // CellAddress
}
