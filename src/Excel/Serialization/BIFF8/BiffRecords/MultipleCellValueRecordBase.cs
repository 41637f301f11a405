#region Using directives
using Infragistics.Excel.Serialization.BIFF8.EscherRecords;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region MultipleCellValueRecordBase

	/// <summary>
	/// Base for records holding a run of cells in one row. Layout: row, first column, one entry per
	/// cell as defined by the subclass, then last column.
	/// </summary>
	internal abstract class MultipleCellValueRecordBase : Biff8RecordBase
	{
		#region Methods
		
			#region LoadCellValues
		
		/// <summary>
		/// Loads the cell values
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		/// <param name="numberOfCells">The number of cells to load</param>
		/// <returns>An array of cell definitions containing the format index and value</returns>
		protected abstract CellDefinition[] LoadCellValues( BIFF8WorkbookSerializationManager manager,
															int numberOfCells );

			#endregion LoadCellValues

			#region SaveCellValues
		
		/// <summary>
		/// Saves the cell values
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		/// <param name="value">An array of cell definitions containing the format index and value</param>
		protected abstract void SaveCellValues( BIFF8WorkbookSerializationManager manager,
												CellDefinition[] value );

			#endregion SaveCellValues

			#region Load

		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = ( Worksheet )manager.ContextStack[ typeof( Worksheet ) ];
			if ( worksheet == null )
				return;

			ushort rowIndex = manager.CurrentRecordStream.ReadUInt16();

			ushort firstColumnIndex = manager.CurrentRecordStream.ReadUInt16();

			// The last column is stored in the record's final 2 bytes, so it is read before the
			// cell entries to get the cell count.
			manager.CurrentRecordStream.Position = manager.CurrentRecordStream.Length - 2;
			ushort lastColumnIndex = manager.CurrentRecordStream.ReadUInt16();

			// A last column below the first column means the record describes no cells, and
			// nothing is loaded.
			if ( lastColumnIndex < firstColumnIndex )
				return;

			// Back to offset 4, just after the row and first column fields, where the per-cell
			// entries start.
			manager.CurrentRecordStream.Position = 4;
			// Example: columns 2 to 5 give 5 - 2 + 1 = 4 entries.
			CellDefinition[] multipleCellValues = this.LoadCellValues( manager, lastColumnIndex - firstColumnIndex + 1 );

			WorksheetRow row = worksheet.Rows[ rowIndex ];
			int multipleCellValueIndex = 0;
			for ( int columnIndex = firstColumnIndex; columnIndex <= lastColumnIndex; columnIndex++ )
			{
				WorksheetCell cell = row.Cells[ columnIndex ];
				// Format indexes are not range-checked against manager.Formats.
				cell.CellFormat.SetFormatting( manager.Formats[ multipleCellValues[ multipleCellValueIndex ].FormatIndex ] );
				row.Cells[ columnIndex ].Value = multipleCellValues[ multipleCellValueIndex ].Value;
				multipleCellValueIndex++;
			}
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			// The row and cell range come from a MultipleCellValueInfo on the context stack.
			// Without one, the record body stays empty.
			MultipleCellValueInfo multipleCellValueInfo = ( MultipleCellValueInfo )manager.ContextStack[ typeof( MultipleCellValueInfo ) ];
			if ( multipleCellValueInfo == null )
				return;

			manager.CurrentRecordStream.Write( ( ushort )multipleCellValueInfo.RowIndex );

			manager.CurrentRecordStream.Write( ( ushort )multipleCellValueInfo.FirstColumnIndex );

			CellDefinition[] cellDefinitions = new CellDefinition[ multipleCellValueInfo.NumberOfCells ];
			for ( int i = 0; i < multipleCellValueInfo.NumberOfCells; i++ )
			{
				cellDefinitions[ i ].FormatIndex = ( ushort )multipleCellValueInfo.GetCell( i ).ResolvedFormat.IndexInFormatCollection;
				cellDefinitions[ i ].Value = multipleCellValueInfo.GetValue( i );
			}
			this.SaveCellValues( manager, cellDefinitions );

			// Written last to match the layout Load expects, where the final 2 bytes hold the last
			// column.
			manager.CurrentRecordStream.Write( ( ushort )multipleCellValueInfo.LastColumnIndex );
		}

			#endregion Save

		#endregion Methods
	}

	#endregion MultipleCellValueRecordBase
}
