/*
 * Reads and writes three BIFF8 records of the workbook: the sheet list, a worksheet's used range
 * and per-column settings. Each handler works on the manager's current record stream. Saving finds
 * its target, a Worksheet or a WorksheetColumn, on the manager's context stack and writes nothing
 * when none is there. Loading the sheet list adds worksheets to the workbook and appends one
 * LoadedWorksheets entry per listed sheet, in file order, with null for sheets that are not
 * worksheets. Loading column settings indexes worksheet.Columns, which creates each column the
 * first time it is asked for.
 */
#region Using directives
using System;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region BOUNDSHEETRecord

	/// <summary>
	/// A sheet of the workbook: where its substream starts, its visibility, kind and name.
	/// </summary>
	internal class BOUNDSHEETRecord : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// The stream position of the sheet's BOF is skipped, because sheets are matched to
			// their substreams by order instead.
			manager.CurrentRecordStream.ReadUInt32();
			byte visibility = manager.CurrentRecordStream.ReadByte();
			byte sheetType = manager.CurrentRecordStream.ReadByte();
			string name = manager.CurrentRecordStream.ReadFormattedString( LengthType.EightBit ).UnformattedString;

			// A sheet of any kind other than 0 (a worksheet) still takes a null slot, so the
			// entries after it keep their positions.
			if ( sheetType != 0 )
			{
				manager.LoadedWorksheets.Add( null );
				return;
			}

			Worksheet worksheet = manager.Workbook.Worksheets.Add( name );
			// Only the low two bits choose the visibility. A value of 0 or 3 leaves the new
			// worksheet at its default.
			switch ( visibility & 0x03 )
			{
				case 1: worksheet.DisplayOptions.Visibility = WorksheetVisibility.Hidden; break;
				case 2: worksheet.DisplayOptions.Visibility = WorksheetVisibility.StrongHidden; break;
			}
			manager.LoadedWorksheets.Add( worksheet );
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			// The stream position of the worksheet's BOF record is filled in once it is known.
			manager.CurrentRecordStream.Write( (uint)0 );

			// Any visibility other than the two hidden kinds is written as 0.
			byte visibility = 0;
			switch ( worksheet.DisplayOptions.Visibility )
			{
				case WorksheetVisibility.Hidden: visibility = 1; break;
				case WorksheetVisibility.StrongHidden: visibility = 2; break;
			}
			manager.CurrentRecordStream.Write( visibility );
			// Sheet kind 0 marks the sheet as a worksheet.
			manager.CurrentRecordStream.Write( (byte)0 );
			manager.CurrentRecordStream.Write( worksheet.Name, LengthType.EightBit );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.BOUNDSHEET; }
		}
	}

	#endregion BOUNDSHEETRecord

	#region DIMENSIONSRecord

	/// <summary>
	/// The used range of a worksheet: first row, row after the last, first column, column after the last.
	/// </summary>
	internal class DIMENSIONSRecord : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			int firstColumn = int.MaxValue;
			int lastColumn = -1;
			foreach ( WorksheetRow row in worksheet.Rows )
			{
				// Rows with no data, or whose undefined tail starts at column 0, add nothing to
				// the column bounds.
				if ( row.HasData == false || row.FirstCellInUndefinedTail == 0 )
					continue;

				firstColumn = Math.Min( firstColumn, row.FirstCell );
				// The upper bound is one past the last column. For example, cells in columns 2 to
				// 5 give a FirstCell of 2 and a tail start of 6, so 2 and 6 are written.
				lastColumn = Math.Max( lastColumn, row.FirstCellInUndefinedTail );
			}
			// When no row qualifies, both bounds become 0, an empty range, instead of int.MaxValue
			// and -1.
			if ( lastColumn < 0 )
				firstColumn = lastColumn = 0;

			manager.CurrentRecordStream.Write( (uint)worksheet.FirstRow );
			manager.CurrentRecordStream.Write( (uint)worksheet.FirstRowInUndefinedTail );
			manager.CurrentRecordStream.Write( (ushort)firstColumn );
			manager.CurrentRecordStream.Write( (ushort)lastColumn );
			manager.CurrentRecordStream.Write( (ushort)0 );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.DIMENSIONS; }
		}
	}

	#endregion DIMENSIONSRecord

	#region COLINFORecord

	/// <summary>
	/// Width, format, hidden state and outline level of a column.
	/// </summary>
	internal class COLINFORecord : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			ushort firstColumn = manager.CurrentRecordStream.ReadUInt16();
			ushort lastColumn = manager.CurrentRecordStream.ReadUInt16();
			ushort width = manager.CurrentRecordStream.ReadUInt16();
			ushort formatIndex = manager.CurrentRecordStream.ReadUInt16();
			ushort options = manager.CurrentRecordStream.ReadUInt16();

			// The range is clamped so that indexing Columns stays in range. For example, a last
			// column of 256 becomes 255 when MaxColumnCount is 256.
			lastColumn = (ushort)Math.Min( lastColumn, manager.Workbook.MaxColumnCount - 1 );
			for ( int i = firstColumn; i <= lastColumn; i++ )
			{
				WorksheetColumn column = worksheet.Columns[ i ];
				column.Width = width;
				column.Hidden = ( options & 0x0001 ) != 0;
				// Bits 8 to 10 hold the level, which is always 0 to 7, so the OutlineLevel setter
				// never throws here.
				column.OutlineLevel = ( options >> 8 ) & 0x07;

				// An out-of-range index, or a format equal to the workbook default, is not
				// applied, so the column gets no cell format of its own.
				if ( formatIndex < manager.Formats.Count && manager.Formats[ formatIndex ].HasSameData( manager.Workbook.CellFormats.DefaultElement ) == false )
					column.CellFormat.SetFormatting( manager.Formats[ formatIndex ] );
			}
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			WorksheetColumn column = manager.ContextStack[ typeof( WorksheetColumn ) ] as WorksheetColumn;
			if ( column == null )
				return;

			// A column with no format of its own, or whose format has no collection index, falls
			// back to the manager's first cell format index.
			int formatIndex = column.HasCellFormat ? column.CellFormatInternal.Element.IndexInFormatCollection : -1;
			if ( formatIndex < 0 )
				formatIndex = BIFF8WorkbookSerializationManager.FirstCellFormatIndex;

			ushort options = (ushort)( ( column.OutlineLevel & 0x07 ) << 8 );
			if ( column.Hidden )
				options |= 0x0001;
			if ( column.HasCollapseIndicator )
				options |= 0x1000;

			// Each record covers one column, so its first and last column are both the column's
			// index.
			manager.CurrentRecordStream.Write( (ushort)column.Index );
			manager.CurrentRecordStream.Write( (ushort)column.Index );
			// A negative width stands for unset, and the worksheet's default column width is
			// written in its place.
			manager.CurrentRecordStream.Write( (ushort)( column.Width < 0 ? column.Worksheet.DefaultColumnWidth : column.Width ) );
			manager.CurrentRecordStream.Write( (ushort)formatIndex );
			manager.CurrentRecordStream.Write( options );
			manager.CurrentRecordStream.Write( (ushort)0 );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.COLINFO; }
		}
	}

	#endregion COLINFORecord
}
