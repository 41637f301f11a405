/*
 * Handles the cell records whose value is a formula, nothing, or a boolean or error, on top of
 * CellValueRecordBase. FORMULA stores the last calculated result in an 8-byte field, then the
 * option flags and the formula tokens. That field holds either a double or a tagged value, and for
 * non-empty text the tag only flags it while GetResultString gives the text for the following
 * STRING record. BLANK carries no value bytes, and BOOLERR stores a value byte followed by a flag
 * saying whether that byte is an error code.
 */
#region Using directives
using System;
using System.Globalization;
using Infragistics.Excel.Serialization.Excel2007;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region FORMULARecord

	/// <summary>
	/// A cell holding a formula: the last calculated result, options, and the formula tokens. A text
	/// result is written in the STRING record that follows.
	/// </summary>
	internal class FORMULARecord : CellValueRecordBase
	{
		private const ushort CalculateOnLoad = 0x0002;

		protected override void LoadCellValue( BIFF8WorkbookSerializationManager manager, out object cellValue, out object lastCalculatedCellValue )
		{
			// The 8 bytes are a double unless bytes 6 and 7 are both 0xFF; then byte 0 tags the
			// type and byte 2 holds the boolean or error code, so 01 00 01 00 00 00 FF FF loads as
			// true.
			byte[] result = manager.CurrentRecordStream.ReadBytes( 8 );
			// Skips the option flags and the 32-bit field after them; length is the byte count of
			// the formula tokens.
			manager.CurrentRecordStream.ReadUInt16();
			manager.CurrentRecordStream.ReadUInt32();
			int length = manager.CurrentRecordStream.ReadUInt16();

			lastCalculatedCellValue = null;
			if ( result[ 6 ] == 0xFF && result[ 7 ] == 0xFF )
			{
				// A tag outside 0 to 3 leaves the result null.
				switch ( result[ 0 ] )
				{
					case 0:
						// The text follows in a STRING record.
						manager.ExpectFormulaString();
						break;
					case 1:
						lastCalculatedCellValue = result[ 2 ] != 0;
						break;
					case 2:
						lastCalculatedCellValue = ErrorValue.FromValue( result[ 2 ] );
						break;
					case 3:
						lastCalculatedCellValue = string.Empty;
						break;
				}
			}
			else
				lastCalculatedCellValue = BitConverter.ToDouble( result, 0 );

			try
			{
				// When the tokens cannot be read, cellValue becomes the stored result, so the base
				// Load sets it as a plain value and may still turn a double into a date.
				cellValue = Formula.Load( manager, manager.CurrentRecordStream, length, FormulaType.Formula );
			}
			catch ( NotSupportedException )
			{
				// Tokens this library does not read: the cell keeps the last calculated result.
				cellValue = lastCalculatedCellValue;
			}
		}

		protected override void SaveCellValue( BIFF8WorkbookSerializationManager manager, object cellValue, object lastCalculatedCellValue )
		{
			Formula formula = cellValue as Formula;
			WorksheetCell cell = (WorksheetCell)manager.ContextStack[ typeof( WorksheetCell ) ];
			// The result type is taken from cell.Value, and the tags mirror LoadCellValue: empty
			// text and null both write tag 3, so both load back as an empty string.
			object result = cell == null ? null : cell.Value;

			byte[] bytes = new byte[ 8 ];
			if ( result is string || result is FormattedString )
			{
				// Non-empty text gets tag 0; GetResultString supplies its text.
				bytes[ 0 ] = (byte)( result.ToString().Length == 0 ? 3 : 0 );
				bytes[ 6 ] = bytes[ 7 ] = 0xFF;
			}
			else if ( result is bool )
			{
				bytes[ 0 ] = 1;
				bytes[ 2 ] = (byte)( (bool)result ? 1 : 0 );
				bytes[ 6 ] = bytes[ 7 ] = 0xFF;
			}
			else if ( result is ErrorValue )
			{
				bytes[ 0 ] = 2;
				bytes[ 2 ] = ( (ErrorValue)result ).Value;
				bytes[ 6 ] = bytes[ 7 ] = 0xFF;
			}
			else if ( result == null )
			{
				bytes[ 0 ] = 3;
				bytes[ 6 ] = bytes[ 7 ] = 0xFF;
			}
			else
			{
				// Any other value, such as an int or decimal, is converted with the invariant
				// culture, and a DateTime becomes its OLE automation date.
				double number = result is DateTime ? ( (DateTime)result ).ToOADate() : Convert.ToDouble( result, CultureInfo.InvariantCulture );
				bytes = BitConverter.GetBytes( number );
			}

			manager.CurrentRecordStream.Write( bytes );
			// The option word and the zero 32-bit field fill the two fields LoadCellValue skips.
			manager.CurrentRecordStream.Write( CalculateOnLoad );
			manager.CurrentRecordStream.Write( (uint)0 );
			formula.Save( manager, manager.CurrentRecordStream, true, false );
		}

		/// <summary>Gets the text result of a formula cell, which goes in a STRING record; null for other results.</summary>
		internal static string GetResultString( WorksheetCell cell )
		{
			// Empty text returns null, consistent with SaveCellValue writing tag 3 and no text for
			// it.
			object result = cell.Value;
			if ( result is string || result is FormattedString )
			{
				string text = result.ToString();
				return text.Length == 0 ? null : text;
			}
			return null;
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.FORMULA; }
		}
	}

	#endregion FORMULARecord

	#region BLANKRecord

	/// <summary>
	/// A cell with a format and no value.
	/// </summary>
	internal class BLANKRecord : CellValueRecordBase
	{
		protected override void LoadCellValue( BIFF8WorkbookSerializationManager manager, out object cellValue, out object lastCalculatedCellValue )
		{
			cellValue = null;
			lastCalculatedCellValue = null;
		}

		protected override void SaveCellValue( BIFF8WorkbookSerializationManager manager, object cellValue, object lastCalculatedCellValue )
		{
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.BLANK; }
		}
	}

	#endregion BLANKRecord

	#region BOOLERRRecord

	/// <summary>
	/// A cell holding a boolean or an error value.
	/// </summary>
	internal class BOOLERRRecord : CellValueRecordBase
	{
		protected override void LoadCellValue( BIFF8WorkbookSerializationManager manager, out object cellValue, out object lastCalculatedCellValue )
		{
			byte value = manager.CurrentRecordStream.ReadByte();
			// The value byte comes first, then the error flag; a non-zero flag makes the value an
			// error code, otherwise any non-zero value is true.
			bool isError = manager.CurrentRecordStream.ReadByte() != 0;

			if ( isError )
				cellValue = ErrorValue.FromValue( value );
			else
				cellValue = value != 0;

			// For these cells the stored value also serves as the last calculated value.
			lastCalculatedCellValue = cellValue;
		}

		protected override void SaveCellValue( BIFF8WorkbookSerializationManager manager, object cellValue, object lastCalculatedCellValue )
		{
			ErrorValue error = cellValue as ErrorValue;
			if ( error != null )
			{
				manager.CurrentRecordStream.Write( error.Value );
				manager.CurrentRecordStream.Write( (byte)1 );
				return;
			}

			// Only a boxed true writes 1; false and any non-boolean value write 0.
			manager.CurrentRecordStream.Write( (byte)( true.Equals( cellValue ) ? 1 : 0 ) );
			manager.CurrentRecordStream.Write( (byte)0 );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.BOOLERR; }
		}
	}

	#endregion BOOLERRRecord
}
