/*
 * Reads and writes the per-cell part of a record covering a run of cells in one row, where each
 * cell is a single 16-bit format index with no value. The base class reads the row and column
 * range and assigns the results to cells.
 */
#region Using directives
using System;
using Infragistics.Excel.Serialization.BIFF8.EscherRecords;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region MULBLANKRecord

	internal class MULBLANKRecord : MultipleCellValueRecordBase
	{
		#region Methods
		
			#region LoadCellValues

		protected override CellDefinition[] LoadCellValues( BIFF8WorkbookSerializationManager manager,
															int numberOfCells )
		{
			// One entry per column from first to last; for columns 3 to 5 the base class passes 3,
			// so three format indexes (6 bytes) are read.
			CellDefinition[] cellDefinitions = new CellDefinition[ numberOfCells ];
			for ( int i = 0; i < numberOfCells; i++ )
			{
				cellDefinitions[i].FormatIndex = manager.CurrentRecordStream.ReadUInt16();
			}
			return cellDefinitions;
		}

			#endregion LoadCellValues

			#region SaveCellValues

		protected override void SaveCellValues( BIFF8WorkbookSerializationManager manager,
												CellDefinition[] value )
		{			
			for ( int i = 0; i < value.Length; i++ )
			{
				manager.CurrentRecordStream.Write( value[ i ].FormatIndex );
			}
		}

			#endregion SaveCellValues

		#endregion Methods
		#region Type

		/// <summary>
		/// Retrieves a <typeparamref name="BIFF8RecordType"/> specifying type of record.
		/// </summary>
		public override BIFF8RecordType Type
		{
			get
			{
				return BIFF8RecordType.MULBLANK;
			}
		}
		#endregion Type
	}

	#endregion MULBLANKRecord
}
