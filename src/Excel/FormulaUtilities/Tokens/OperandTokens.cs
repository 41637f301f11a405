/*
 * Defines the formula tokens that push a value: numbers, small integers, strings, omitted
 * arguments, and single-cell or rectangular references. Each class handles its part of the record
 * stream with Load and Save, and its GetSize counts the identifier byte plus the data those two
 * handle. GetCalcValue turns a token into what the calculation works with: a double, a string, a
 * cell reference, a region reference, or a #REF error. ToString gives the token's formula text.
 * Clone copies a token into another formula, and the reference tokens also override GetOffsetToken
 * so the copy points at moved addresses.
 */
using System;
using Infragistics.Excel.FormulaUtilities;
using System.Globalization;
using Infragistics.Excel.CalcEngine;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.BIFF8;

namespace Infragistics.Excel.FormulaUtilities.Tokens
{
	#region NumberToken

	/*
	 * num - 0x1F: 8 byte IEEE double
	 */
	internal class NumberToken : OperandToken
	{
		/// <summary>
		/// Filled either by the constructor or by Load. A token made with the one-argument
		/// constructor and never loaded holds 0.
		/// </summary>
		private double value;

		public NumberToken( Formula formula ) : base( formula, TokenClass.Value )
		{
		}

		public NumberToken( Formula formula, double value ) : this( formula )
		{
			this.value = value;
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			return new NumberToken( newOwningFormula, this.value );
		}

		public override void Load( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			this.value = stream.ReadDouble();
		}

		public override byte GetSize( BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// One identifier byte plus the eight bytes of the double.
			return 1 + 8;
		}

		public override void Save( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			stream.Write( this.value );
		}

		public override object GetCalcValue( Workbook workbook, IWorksheetCell formulaOwner )
		{
			return this.value;
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			// Invariant culture keeps the decimal point a period whatever the current locale, so
			// 1.5 always prints as "1.5".
			return this.value.ToString( CultureInfo.InvariantCulture );
		}

		public override Token Token
		{
			get { return Token.Number; }
		}
	}

	#endregion // NumberToken

	#region IntToken

	/*
	 * int - 0x1E: 2 byte unsigned integer
	 */
	internal class IntToken : OperandToken
	{
		/// <summary>
		/// Unsigned 16-bit, so only whole numbers from 0 to 65535 fit in this token.
		/// </summary>
		private ushort value;

		public IntToken( Formula formula ) : base( formula, TokenClass.Value )
		{
		}

		public IntToken( Formula formula, ushort value ) : this( formula )
		{
			this.value = value;
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			return new IntToken( newOwningFormula, this.value );
		}

		public override void Load( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			this.value = stream.ReadUInt16();
		}

		public override byte GetSize( BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// One identifier byte plus the two-byte integer.
			return 1 + 2;
		}

		public override void Save( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			stream.Write( this.value );
		}

		public override object GetCalcValue( Workbook workbook, IWorksheetCell formulaOwner )
		{
			// The value is widened to double so calculation sees it exactly as it would a
			// NumberToken. For example, a stored 7 becomes 7.0.
			return (double)this.value;
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			return this.value.ToString( CultureInfo.InvariantCulture );
		}

		public override Token Token
		{
			get { return Token.Int; }
		}
	}

	#endregion // IntToken

	#region StrToken

	/*
	 * str - 0x17: string with 8 bit length
	 */
	internal class StrToken : OperandToken
	{
		private string value;

		public StrToken( Formula formula ) : base( formula, TokenClass.Value )
		{
		}

		public StrToken( Formula formula, string value ) : this( formula )
		{
			this.value = value;
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			return new StrToken( newOwningFormula, this.value );
		}

		public override void Load( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			this.value = stream.ReadFormattedString( LengthType.EightBit ).UnformattedString;
		}

		public override byte GetSize( BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// Counts the identifier byte, the length byte, one more byte, and two bytes per
			// character. "abc" gives 1+1+1+6 = 9. The result is capped at 255 so it fits the byte
			// return type, which means a 200-character string reports 255 rather than 403.
			return (byte)Math.Min( 255, 1 + 1 + 1 + this.value.Length * 2 );
		}

		public override void Save( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// The length goes out as a single byte ahead of the characters, matching the eight-bit
			// length that Load reads back.
			stream.Write( (byte)this.value.Length );
			stream.Write( this.value );
		}

		public override object GetCalcValue( Workbook workbook, IWorksheetCell formulaOwner )
		{
			return this.value;
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			// Embedded quotes are doubled and the whole string is wrapped in quotes, so the text
			// He said "hi" prints as "He said ""hi""".
			return "\"" + this.value.Replace( "\"", "\"\"" ) + "\"";
		}

		public override Token Token
		{
			get { return Token.Str; }
		}

		public string Value
		{
			get { return this.value; }
		}
	}

	#endregion // StrToken

	#region MissArgToken

	/*
	 * missarg - 0x16: an omitted argument
	 */
	internal class MissArgToken : OperandToken
	{
		public MissArgToken( Formula formula ) : base( formula, TokenClass.Value )
		{
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			return new MissArgToken( newOwningFormula );
		}

		public override byte GetSize( BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// An omitted argument has no data, only its identifier byte.
			return 1;
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			// Gives empty text, so a skipped argument contributes nothing between the separators
			// around it.
			return string.Empty;
		}

		public override Token Token
		{
			get { return Token.MissArg; }
		}
	}

	#endregion // MissArgToken



	#region RefToken

	/*
	 * ref - 0x24, 0x44, 0x64: row (2 bytes), column with relative flags (2 bytes)
	 */
	internal class RefToken : OperandToken
	{
		private CellAddress address;

		/// <summary>
		/// A reference loaded from the stream starts in the Reference class. The other constructor
		/// lets the caller choose Value or Array instead.
		/// </summary>
		public RefToken( Formula formula ) : base( formula, TokenClass.Reference )
		{
		}

		public RefToken( Formula formula, CellAddress address, TokenClass tokenClass ) : base( formula, tokenClass )
		{
			this.address = address;
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			return new RefToken( newOwningFormula, this.address, this.TokenClass );
		}

		public override FormulaToken GetOffsetToken( Formula newOwningFormula, int rowOffset, int columnOffset )
		{
			// The copy keeps this token's class, and the address is moved by CellAddress.Offset
			// for the cell the new formula belongs to.
			return new RefToken( newOwningFormula, this.address.Offset( rowOffset, columnOffset ), this.TokenClass );
		}

		public override void Load( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			this.address.Load( stream );
		}

		public override byte GetSize( BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// One identifier byte, two bytes for the row and two for the packed column word.
			return 1 + 4;
		}

		public override void Save( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// Row first, then the column word, the same layout that CellAddress.Load reads back.
			stream.Write( (ushort)this.address.Row );
			stream.Write( this.address.ColumnBits );
		}

		public override object GetCalcValue( Workbook workbook, IWorksheetCell formulaOwner )
		{
			Worksheet worksheet = formulaOwner.Worksheet;
			// The sheet comes from the formula's owner cell, not from the workbook argument. A row
			// or column below 0, or at or beyond the workbook's maximum count, produces a #REF
			// error value instead of a reference.
			if ( this.address.Row < 0 || worksheet.Workbook.MaxRowCount <= this.address.Row ||
				this.address.Column < 0 || worksheet.Workbook.MaxColumnCount <= this.address.Column )
				return new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference );

			return CalcEngine.CalcUtilities.GetCellReference( worksheet, this.address.Row, this.address.Column );
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			return this.address.ToString();
		}

		public override Token Token
		{
			get { return Token.Ref; }
		}
	}

	#endregion // RefToken

	#region AreaToken

	/*
	 * area - 0x25, 0x45, 0x65: first row, last row, first column, last column (2 bytes each)
	 */
	internal class AreaToken : OperandToken
	{
		/// <summary>
		/// The two corners as stored. Nothing requires first to be above or left of last;
		/// GetCalcValue sorts them out.
		/// </summary>
		private CellAddress first;
		private CellAddress last;

		public AreaToken( Formula formula ) : base( formula, TokenClass.Reference )
		{
		}

		public AreaToken( Formula formula, CellAddress first, CellAddress last, TokenClass tokenClass ) : base( formula, tokenClass )
		{
			this.first = first;
			this.last = last;
		}

		public override FormulaToken Clone( Formula newOwningFormula )
		{
			return new AreaToken( newOwningFormula, this.first, this.last, this.TokenClass );
		}

		public override FormulaToken GetOffsetToken( Formula newOwningFormula, int rowOffset, int columnOffset )
		{
			return new AreaToken( newOwningFormula, this.first.Offset( rowOffset, columnOffset ), this.last.Offset( rowOffset, columnOffset ), this.TokenClass );
		}

		public override void Load( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// The stream holds both rows before both column words, so the reads follow that order
			// rather than corner by corner.
			this.first.Row = stream.ReadUInt16();
			this.last.Row = stream.ReadUInt16();
			ushort firstColumn = stream.ReadUInt16();
			ushort lastColumn = stream.ReadUInt16();
			// Each column word packs three things: the column in its low 14 bits, bit 0x4000 for a
			// relative column and bit 0x8000 for a relative row. For example, 0xC003 gives column
			// 3 with both the row and column relative.
			this.first.Column = firstColumn & 0x3FFF;
			this.first.ColumnRelative = ( firstColumn & 0x4000 ) != 0;
			this.first.RowRelative = ( firstColumn & 0x8000 ) != 0;
			this.last.Column = lastColumn & 0x3FFF;
			this.last.ColumnRelative = ( lastColumn & 0x4000 ) != 0;
			this.last.RowRelative = ( lastColumn & 0x8000 ) != 0;
		}

		public override byte GetSize( BiffRecordStream stream, bool isForExternalNamedReference )
		{
			// One identifier byte plus four two-byte fields.
			return 1 + 8;
		}

		public override void Save( WorkbookSerializationManager manager, BiffRecordStream stream, bool isForExternalNamedReference )
		{
			stream.Write( (ushort)this.first.Row );
			stream.Write( (ushort)this.last.Row );
			// Written in Load's order of row, row, column, column, with ColumnBits holding each
			// corner's packed column word.
			stream.Write( this.first.ColumnBits );
			stream.Write( this.last.ColumnBits );
		}

		public override object GetCalcValue( Workbook workbook, IWorksheetCell formulaOwner )
		{
			Worksheet worksheet = formulaOwner.Worksheet;
			// Min and Max normalise the corners, so an area stored from (row 4, col 2) to (row 0,
			// col 0) is evaluated as rows 0 to 4 and columns 0 to 2.
			int firstRow = Math.Min( this.first.Row, this.last.Row );
			int lastRow = Math.Max( this.first.Row, this.last.Row );
			int firstColumn = Math.Min( this.first.Column, this.last.Column );
			int lastColumn = Math.Max( this.first.Column, this.last.Column );

			// Only the outer edges need checking after normalising. A negative start or an end at
			// or past the workbook's limits gives #REF.
			if ( firstRow < 0 || firstColumn < 0 || worksheet.Workbook.MaxRowCount <= lastRow || worksheet.Workbook.MaxColumnCount <= lastColumn )
				return new ExcelCalcErrorValue( ExcelCalcErrorCode.Reference );

			// The region comes from the worksheet's cache and is wrapped so the calculation sees a
			// single reference covering the whole rectangle.
			return new RegionCalcReference( worksheet.GetCachedRegion( firstRow, firstColumn, lastRow, lastColumn ) );
		}

		public override string ToString( IWorksheetCell sourceCell, CellReferenceMode cellReferenceMode )
		{
			// The corners are printed in stored order, without the normalising that GetCalcValue
			// applies.
			return this.first.ToString() + ":" + this.last.ToString();
		}

		public override Token Token
		{
			get { return Token.Area; }
		}
	}

	#endregion // AreaToken
}
