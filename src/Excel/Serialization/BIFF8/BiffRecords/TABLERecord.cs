/*
 * Reads and writes a data table: its cell range, a flag word choosing between one and two input
 * cells, and two row/column pairs for those cells. Load needs a Worksheet on the context stack and
 * adds the table to its DataTables; Save takes a WorksheetDataTable from the stack. The first row
 * and column are stored one greater than the start of the range, and Load subtracts that offset
 * back.
 */
using System;

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region TABLERecord

	internal class TABLERecord : Biff8RecordBase
	{
		#region Methods

		#region Public Methods

		#region Load

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;

			if ( worksheet == null )
				return;

			ushort firstRow = manager.CurrentRecordStream.ReadUInt16();
			ushort lastRow = manager.CurrentRecordStream.ReadUInt16();
			byte firstColumn = (byte)manager.CurrentRecordStream.ReadByte();
			byte lastColumn = (byte)manager.CurrentRecordStream.ReadByte();

			ushort flags = manager.CurrentRecordStream.ReadUInt16();
			// Flag 0x0008 means two inputs, with the row input cell in the first pair and the
			// column input cell in the second. Flag 0x0004 alone means only a row input. Neither
			// flag means only a column input, which is still read from the first pair.
			bool formulaInFirstRow = ( flags & 0x0004 ) == 0x0004;
			bool doubleTable = ( flags & 0x0008 ) == 0x0008;

			ushort inputRow1 = manager.CurrentRecordStream.ReadUInt16();
			ushort inputCol1 = manager.CurrentRecordStream.ReadUInt16();
			ushort inputRow2 = manager.CurrentRecordStream.ReadUInt16();
			ushort inputCol2 = manager.CurrentRecordStream.ReadUInt16();

			WorksheetCell rowInputCell = null;
			WorksheetCell colInputCell = null;

			if ( doubleTable )
			{
				rowInputCell = worksheet.Rows[ inputRow1 ].Cells[ inputCol1 ];
				colInputCell = worksheet.Rows[ inputRow2 ].Cells[ inputCol2 ];
			}
			else if ( formulaInFirstRow )
			{
				rowInputCell = worksheet.Rows[ inputRow1 ].Cells[ inputCol1 ];
			}
			else
			{
				colInputCell = worksheet.Rows[ inputRow1 ].Cells[ inputCol1 ];
			}

			// Subtracting 1 undoes the offset Save adds: a range whose first row is 5 is written
			// as 6 and read back as 5. colInputCell is passed before rowInputCell.
			worksheet.DataTables.Add( worksheet.GetCachedRegion( firstRow - 1, firstColumn - 1, lastRow, lastColumn ),
				colInputCell, rowInputCell );
		}

		#endregion //Load

		#region Save

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			WorksheetDataTable table = manager.ContextStack[ typeof( WorksheetDataTable ) ] as WorksheetDataTable;

			if ( table == null )
				return;

			manager.CurrentRecordStream.Write( (ushort)( table.CellsInTable.FirstRow + 1 ) );
			manager.CurrentRecordStream.Write( (ushort)table.CellsInTable.LastRow );
			manager.CurrentRecordStream.Write( (byte)( table.CellsInTable.FirstColumn + 1 ) );
			manager.CurrentRecordStream.Write( (byte)table.CellsInTable.LastColumn );

			// Any pair a table does not use is written as 0.
			ushort flags = 0;
			ushort inputRow1 = 0;
			ushort inputCol1 = 0;
			ushort inputRow2 = 0;
			ushort inputCol2 = 0;

			if ( table.ColumnInputCell != null && table.RowInputCell != null )
			{
				flags |= 0x0008;
				inputRow1 = (ushort)table.RowInputCell.RowIndex;
				inputCol1 = (ushort)table.RowInputCell.ColumnIndex;
				inputRow2 = (ushort)table.ColumnInputCell.RowIndex;
				inputCol2 = (ushort)table.ColumnInputCell.ColumnIndex;
			}
			else if ( table.RowInputCell != null )
			{
				flags |= 0x0004;
				inputRow1 = (ushort)table.RowInputCell.RowIndex;
				inputCol1 = (ushort)table.RowInputCell.ColumnIndex;
			}
			else
			{
				// Reaching this line needs a ColumnInputCell; a table with neither input cell
				// throws NullReferenceException here.
				inputRow1 = (ushort)table.ColumnInputCell.RowIndex;
				inputCol1 = (ushort)table.ColumnInputCell.ColumnIndex;
			}

			manager.CurrentRecordStream.Write( flags );
			manager.CurrentRecordStream.Write( inputRow1 );
			manager.CurrentRecordStream.Write( inputCol1 );
			manager.CurrentRecordStream.Write( inputRow2 );
			manager.CurrentRecordStream.Write( inputCol2 );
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
				return BIFF8RecordType.TABLE;
			}
		}

		#endregion //Type

		#endregion //Properties
	}

	#endregion //TABLERecord
}
