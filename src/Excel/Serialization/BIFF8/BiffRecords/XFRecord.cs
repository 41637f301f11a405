/*
 * Converts cell and style formats to and from the extended format record. Load unpacks a fixed
 * 20-byte layout of bit fields into a new format, taking fonts and number formats from
 * manager.Fonts and manager.NumberFormats, so FONT and FORMAT records must be loaded first. It
 * resolves the result against the workbook's cell formats and appends it to manager.Formats, whose
 * positions are the format indexes cell records use. Save packs the format on the context stack
 * into the same layout, with GetBorderBits and GetColorIndex turning defaults and empty colors
 * into values Load reads as unset or automatic.
 */
#region Using directives
using System;
using System.Drawing;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region XFRecord

	/// <summary>
	/// An extended format: font, number format, protection, alignment, borders and fill of a cell
	/// format or a style format.
	/// </summary>
	internal class XFRecord : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			WorksheetCellFormatData format = new WorksheetCellFormatData( manager.Workbook );
			WorkbookColorCollection palette = manager.Workbook.Palette;

			ushort fontIndex = manager.CurrentRecordStream.ReadUInt16();
			ushort numberFormatIndex = manager.CurrentRecordStream.ReadUInt16();
			ushort protection = manager.CurrentRecordStream.ReadUInt16();
			byte alignment = manager.CurrentRecordStream.ReadByte();
			byte rotation = manager.CurrentRecordStream.ReadByte();
			byte indentation = manager.CurrentRecordStream.ReadByte();
			// Skips the byte that Save writes as usedAttributes.
			manager.CurrentRecordStream.ReadByte();
			uint borders1 = manager.CurrentRecordStream.ReadUInt32();
			uint borders2 = manager.CurrentRecordStream.ReadUInt32();
			ushort fill = manager.CurrentRecordStream.ReadUInt16();

			// Skips indexes out of range and the null placeholder FONT Load puts at index 4.
			if ( fontIndex < manager.Fonts.Count && manager.Fonts[ fontIndex ] != null )
				format.FontInternal = manager.Fonts[ fontIndex ];

			string formatString;
			// Index 0 and the string "General" both leave the format string unset.
			if ( numberFormatIndex != 0 && manager.NumberFormats.TryGetValue( numberFormatIndex, out formatString ) && formatString != "General" )
				format.FormatString = formatString;

			// Bit 0x0004 marks a style format; a cleared 0x0001 bit is recorded as explicitly
			// unlocked, while a set bit leaves Locked at its default.
			format.Style = ( protection & 0x0004 ) != 0;
			if ( ( protection & 0x0001 ) == 0 )
				format.Locked = ExcelDefaultableBoolean.False;

			// Alignment byte: bits 0-2 horizontal, bit 3 wrap, bits 4-6 vertical; for 0x2A that is
			// horizontal 2, wrap on, vertical 2.
			if ( ( alignment & 0x07 ) != 0 )
				format.Alignment = (HorizontalCellAlignment)( alignment & 0x07 );
			if ( ( alignment & 0x08 ) != 0 )
				format.WrapText = ExcelDefaultableBoolean.True;
			int vertical = ( alignment >> 4 ) & 0x07;
			// Bottom stays unset, matching Save, which writes Default as Bottom.
			if ( vertical != (int)VerticalCellAlignment.Bottom )
				format.VerticalAlignment = (VerticalCellAlignment)vertical;

			if ( rotation != 0 )
				format.Rotation = rotation;
			// The low 4 bits are the indent and bit 0x10 is shrink to fit.
			if ( ( indentation & 0x0F ) != 0 )
				format.Indent = indentation & 0x0F;
			if ( ( indentation & 0x10 ) != 0 )
				format.ShrinkToFit = ExcelDefaultableBoolean.True;

			// borders1 packs four 4-bit line styles (left, right, top, bottom) in bits 0-15 and
			// 7-bit color indexes for left at bit 16 and right at bit 23; borders2 holds the top
			// and bottom colors at bits 0 and 7 and the fill pattern in bits 26-31.
			format.LeftBorderStyle = GetBorderStyle( borders1 & 0x0F );
			format.RightBorderStyle = GetBorderStyle( ( borders1 >> 4 ) & 0x0F );
			format.TopBorderStyle = GetBorderStyle( ( borders1 >> 8 ) & 0x0F );
			format.BottomBorderStyle = GetBorderStyle( ( borders1 >> 12 ) & 0x0F );
			// A border color is read only when its side has a line style.
			if ( format.LeftBorderStyle != CellBorderLineStyle.Default )
				format.LeftBorderColor = palette.GetColor( (int)( ( borders1 >> 16 ) & 0x7F ) );
			if ( format.RightBorderStyle != CellBorderLineStyle.Default )
				format.RightBorderColor = palette.GetColor( (int)( ( borders1 >> 23 ) & 0x7F ) );
			if ( format.TopBorderStyle != CellBorderLineStyle.Default )
				format.TopBorderColor = palette.GetColor( (int)( borders2 & 0x7F ) );
			if ( format.BottomBorderStyle != CellBorderLineStyle.Default )
				format.BottomBorderColor = palette.GetColor( (int)( ( borders2 >> 7 ) & 0x7F ) );

			int pattern = (int)( ( borders2 >> 26 ) & 0x3F );
			// The fill word holds the foreground color in bits 0-6 and the background in bits
			// 7-13; both are read only when there is a pattern.
			if ( pattern != 0 )
			{
				format.FillPattern = (FillPatternStyle)pattern;
				format.FillPatternForegroundColor = palette.GetColor( fill & 0x7F );
				format.FillPatternBackgroundColor = palette.GetColor( ( fill >> 7 ) & 0x7F );
			}

			// Resolve gives the shared instance, and its position in manager.Formats becomes this
			// record's format index.
			manager.Formats.Add( manager.Workbook.CellFormats.Resolve( format ) );
		}

		private static CellBorderLineStyle GetBorderStyle( uint value )
		{
			// 0 means no line and maps to Default, which GetBorderBits turns back into 0 on save.
			return value == 0 ? CellBorderLineStyle.Default : (CellBorderLineStyle)value;
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			WorksheetCellFormatData format = manager.ContextStack[ typeof( WorksheetCellFormatData ) ] as WorksheetCellFormatData;
			if ( format == null )
				return;

			WorkbookColorCollection palette = manager.Workbook.Palette;

			// A font not found in the collection falls back to font index 0.
			int fontIndex = format.FontInternal.IndexInFormatCollection;
			if ( fontIndex < 0 )
				fontIndex = 0;

			// An unknown format string falls back to index 0, which Load reads as General.
			int numberFormatIndex = manager.GetNumberFormatIndex( format.FormatString );
			if ( numberFormatIndex < 0 )
				numberFormatIndex = 0;

			ushort protection = 0;
			// Locked is written unless it is explicitly False, the inverse of Load.
			if ( format.Locked != ExcelDefaultableBoolean.False )
				protection |= 0x0001;
			if ( format.Style )
				protection |= 0x0004 | 0xFFF0;		// style formats have no parent

			byte alignment = 0;
			if ( format.Alignment != HorizontalCellAlignment.Default )
				alignment |= (byte)( (int)format.Alignment & 0x07 );
			if ( format.WrapText == ExcelDefaultableBoolean.True )
				alignment |= 0x08;
			VerticalCellAlignment vertical = format.VerticalAlignment == VerticalCellAlignment.Default ? VerticalCellAlignment.Bottom : format.VerticalAlignment;
			alignment |= (byte)( ( (int)vertical & 0x07 ) << 4 );

			// Indent is clamped to the 4 available bits: -1 becomes 0 and 20 becomes 15.
			byte indentation = (byte)( format.Indent < 0 ? 0 : Math.Min( 15, format.Indent ) );
			if ( format.ShrinkToFit == ExcelDefaultableBoolean.True )
				indentation |= 0x10;

			// Packs the same layout Load unpacks; an empty color becomes the automatic index 64,
			// except the fill background, which uses 65.
			uint borders1 = GetBorderBits( format.LeftBorderStyle ) |
				( GetBorderBits( format.RightBorderStyle ) << 4 ) |
				( GetBorderBits( format.TopBorderStyle ) << 8 ) |
				( GetBorderBits( format.BottomBorderStyle ) << 12 ) |
				( (uint)GetColorIndex( palette, format.LeftBorderColor, 64 ) << 16 ) |
				( (uint)GetColorIndex( palette, format.RightBorderColor, 64 ) << 23 );

			uint pattern = format.FillPattern == FillPatternStyle.Default ? 0u : (uint)format.FillPattern;
			uint borders2 = (uint)GetColorIndex( palette, format.TopBorderColor, 64 ) |
				( (uint)GetColorIndex( palette, format.BottomBorderColor, 64 ) << 7 ) |
				( pattern << 26 );

			ushort fill = (ushort)( GetColorIndex( palette, format.FillPatternForegroundColor, 64 ) |
				( GetColorIndex( palette, format.FillPatternBackgroundColor, 65 ) << 7 ) );

			// Cell formats mark every attribute group as their own; style formats mark none.
			byte usedAttributes = format.Style ? (byte)0 : (byte)0xFC;

			manager.CurrentRecordStream.Write( (ushort)fontIndex );
			manager.CurrentRecordStream.Write( (ushort)numberFormatIndex );
			manager.CurrentRecordStream.Write( protection );
			manager.CurrentRecordStream.Write( alignment );
			manager.CurrentRecordStream.Write( (byte)( format.Rotation < 0 ? 0 : format.Rotation ) );
			manager.CurrentRecordStream.Write( indentation );
			manager.CurrentRecordStream.Write( usedAttributes );
			manager.CurrentRecordStream.Write( borders1 );
			manager.CurrentRecordStream.Write( borders2 );
			manager.CurrentRecordStream.Write( fill );
		}

		private static uint GetBorderBits( CellBorderLineStyle style )
		{
			// Only the low 4 bits are kept, since each side has 4 bits.
			return style == CellBorderLineStyle.Default ? 0u : (uint)style & 0x0F;
		}

		private static int GetColorIndex( WorkbookColorCollection palette, Color color, int automaticIndex )
		{
			return color.IsEmpty ? automaticIndex : palette.GetIndex( color );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.XF; }
		}
	}

	#endregion XFRecord
}
