/*
 * Converts fonts and number formats between workbook objects and their binary records. FONT Load
 * reads its fields in a fixed order and sets only values that differ from the defaults. It then
 * resolves the font against the workbook's font collection and appends it to manager.Fonts, whose
 * positions XF records use as font indexes. FORMAT Load fills manager.NumberFormats by index for
 * XF Load to look up, and each Save writes the font or the index-and-string pair found on the
 * manager's context stack.
 */
#region Using directives
using System;
using System.Drawing;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region FONTRecord

	/// <summary>
	/// A font: height, style flags, color, weight, script, underline and name.
	/// </summary>
	internal class FONTRecord : Biff8RecordBase
	{
		/// <summary>
		/// A loaded font whose height or name equals these defaults is left unset, and Save writes
		/// them when a font has no height or no name.
		/// </summary>
		private const string DefaultFontName = "Arial";
		private const int DefaultFontHeight = 200;

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			WorkbookFontData font = new WorkbookFontData( manager.Workbook );

			ushort height = manager.CurrentRecordStream.ReadUInt16();
			ushort options = manager.CurrentRecordStream.ReadUInt16();
			ushort colorIndex = manager.CurrentRecordStream.ReadUInt16();
			ushort weight = manager.CurrentRecordStream.ReadUInt16();
			ushort script = manager.CurrentRecordStream.ReadUInt16();
			byte underline = manager.CurrentRecordStream.ReadByte();
			// Skips the three bytes that Save writes as family, character set and a zero.
			manager.CurrentRecordStream.ReadByte();
			manager.CurrentRecordStream.ReadByte();
			manager.CurrentRecordStream.ReadByte();
			string name = manager.CurrentRecordStream.ReadFormattedString( LengthType.EightBit ).UnformattedString;

			if ( height != DefaultFontHeight )
				font.Height = height;
			if ( ( options & 0x0002 ) != 0 )
				font.Italic = ExcelDefaultableBoolean.True;
			if ( ( options & 0x0008 ) != 0 )
				font.Strikeout = ExcelDefaultableBoolean.True;
			// Any weight of 700 or more loads as bold; Save writes only 700 or 400.
			if ( weight >= 700 )
				font.Bold = ExcelDefaultableBoolean.True;
			if ( script == 1 )
				font.SuperscriptSubscriptStyle = FontSuperscriptSubscriptStyle.Superscript;
			else if ( script == 2 )
				font.SuperscriptSubscriptStyle = FontSuperscriptSubscriptStyle.Subscript;
			if ( underline != 0 )
				font.UnderlineStyle = (FontUnderlineStyle)underline;
			// 0x7FFF marks no explicit color, the same value Save writes for an empty Color.
			if ( colorIndex != 0x7FFF )
				font.Color = manager.Workbook.Palette.GetColor( colorIndex );
			if ( name != DefaultFontName )
				font.Name = name;

			// Font index 4 does not exist in the format; a placeholder keeps list indexes equal to font indexes.
			if ( manager.Fonts.Count == 4 )
				manager.Fonts.Add( null );

			// Resolve gives the workbook's shared font for these settings; its position in
			// manager.Fonts becomes this record's font index.
			manager.Fonts.Add( manager.Workbook.Fonts.Resolve( font ) );
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			WorkbookFontData font = manager.ContextStack[ typeof( WorkbookFontData ) ] as WorkbookFontData;
			if ( font == null )
				return;

			ushort options = 0;
			if ( font.Italic == ExcelDefaultableBoolean.True )
				options |= 0x0002;
			if ( font.Strikeout == ExcelDefaultableBoolean.True )
				options |= 0x0008;

			ushort script = 0;
			if ( font.SuperscriptSubscriptStyle == FontSuperscriptSubscriptStyle.Superscript )
				script = 1;
			else if ( font.SuperscriptSubscriptStyle == FontSuperscriptSubscriptStyle.Subscript )
				script = 2;

			// A Default underline is written as 0, which Load treats as no underline.
			byte underline = font.UnderlineStyle == FontUnderlineStyle.Default ? (byte)0 : (byte)font.UnderlineStyle;

			// A negative height is taken as unset and written as the default.
			manager.CurrentRecordStream.Write( (ushort)( font.Height < 0 ? DefaultFontHeight : font.Height ) );
			manager.CurrentRecordStream.Write( options );
			manager.CurrentRecordStream.Write( (ushort)( font.Color.IsEmpty ? 0x7FFF : manager.Workbook.Palette.GetIndex( font.Color ) ) );
			manager.CurrentRecordStream.Write( (ushort)( font.Bold == ExcelDefaultableBoolean.True ? 700 : 400 ) );
			manager.CurrentRecordStream.Write( script );
			manager.CurrentRecordStream.Write( underline );
			manager.CurrentRecordStream.Write( (byte)0 );		// family
			manager.CurrentRecordStream.Write( (byte)0 );		// character set
			manager.CurrentRecordStream.Write( (byte)0 );
			// Uses an 8-bit length prefix, matching the EightBit read in Load.
			manager.CurrentRecordStream.Write( String.IsNullOrEmpty( font.Name ) ? DefaultFontName : font.Name, LengthType.EightBit );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.FONT; }
		}
	}

	#endregion FONTRecord

	#region FORMATRecord

	/// <summary>
	/// A number format string and the index cell formats refer to it by.
	/// </summary>
	internal class FORMATRecord : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			ushort index = manager.CurrentRecordStream.ReadUInt16();
			string formatString = manager.CurrentRecordStream.ReadFormattedString( LengthType.SixteenBit ).UnformattedString;
			// A later record with the same index replaces an earlier one; XF Load reads this
			// table, so FORMAT records have to be loaded before the XF records that use them.
			manager.NumberFormats[ index ] = formatString;
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			// The index and format string arrive as a boxed KeyValuePair; when none is on the
			// stack nothing is written.
			object context = manager.ContextStack[ typeof( System.Collections.Generic.KeyValuePair<int, string> ) ];
			if ( context == null )
				return;

			System.Collections.Generic.KeyValuePair<int, string> format = (System.Collections.Generic.KeyValuePair<int, string>)context;
			manager.CurrentRecordStream.Write( (ushort)format.Key );
			manager.CurrentRecordStream.Write( format.Value, LengthType.SixteenBit );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.FORMAT; }
		}
	}

	#endregion FORMATRecord
}
