/*
 * Reads and writes one workbook style entry: a 16-bit word whose low 12 bits index the style's
 * cell format and whose top bit marks a built-in style. That word is followed either by a built-in
 * type byte and an outline level byte, or by a name with a 16-bit length. Load resolves the format
 * through manager.Formats and adds the style to Workbook.Styles; Save takes the style from the
 * context stack.
 */
using System;

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region STYLERecord

	internal class STYLERecord : Biff8RecordBase
	{
		#region Methods

		#region Public Methods

		#region Load

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			ushort temp = manager.CurrentRecordStream.ReadUInt16();

			// Bits 0–11 are the format index and bit 15 is the built-in flag, so 0x8003 gives
			// format 3 of a built-in style and 0x0010 gives format 16 of a user-defined one.
			int xfIndex = temp & 0x0FFF;
			bool isBuiltIn = ( temp & 0x8000 ) == 0x8000;

			Infragistics.Excel.WorksheetCellFormatData xf = manager.Formats[ xfIndex ];

			if ( isBuiltIn == true )
			{
				BuiltInStyleType builtInType = (BuiltInStyleType)manager.CurrentRecordStream.ReadByte();
				byte outlineStyleLevel = (byte)manager.CurrentRecordStream.ReadByte();

				WorkbookBuiltInStyle builtInStyle = new WorkbookBuiltInStyle( manager.Workbook, xf,
					builtInType, outlineStyleLevel );

				manager.Workbook.Styles.Add( builtInStyle );
			}
			else
			{
				string styleName = manager.CurrentRecordStream.ReadFormattedString(
					LengthType.SixteenBit ).UnformattedString;

				WorkbookUserDefinedStyle userDefinedStyle = new WorkbookUserDefinedStyle(
					manager.Workbook, xf, styleName );

				manager.Workbook.Styles.Add( userDefinedStyle );
			}
		}

		#endregion Load

		#region Save

		public override void Save( BIFF8WorkbookSerializationManager manager) 
		{
			// Get the style from the stack.
			//
			WorkbookStyle style = (WorkbookStyle)manager.ContextStack[ typeof( WorkbookStyle ) ];

			// If there was no style on the stack, there is nothing for us
			// to do.
			//
			if (style == null)
				return;

			int element = style.StyleFormatInternal.Element.IndexInFormatCollection;

			// A style format with no position in the format collection has a negative index and is
			// written as format 0.
			if ( element < 0 )
				element = 0;

			WorkbookBuiltInStyle builtInStyle = style as WorkbookBuiltInStyle;

			// Build the first word of the style record.
			//
			ushort temp = 0;
			temp |= (ushort)element;

			if ( builtInStyle != null )
			{
				temp |= 0x8000;
			}

			// Write the first word.
			//
			manager.CurrentRecordStream.Write( temp );

			if ( builtInStyle != null )
			{
				// The type byte comes before the outline level, the same order Load reads them
				// back.
				manager.CurrentRecordStream.Write( (byte)builtInStyle.Type );
				manager.CurrentRecordStream.Write( builtInStyle.OutlineLevel );
			}
			else
			{
				// Any style that is not built-in must be user-defined here, since the cast throws
				// InvalidCastException for any other WorkbookStyle type.
				WorkbookUserDefinedStyle userDefinedStyle = (WorkbookUserDefinedStyle)style;

				manager.CurrentRecordStream.Write( userDefinedStyle.Name, LengthType.SixteenBit );
			}
		}
		#endregion //Save

		#endregion //Public Methods

		#endregion //Methods

		#region Properties

		#region Type

		public override BIFF8RecordType Type
		{
			get
			{
				return BIFF8RecordType.STYLE;
			}
		}

		#endregion //Type

		#endregion //Properties
	}

	#endregion //STYLERecord
}
