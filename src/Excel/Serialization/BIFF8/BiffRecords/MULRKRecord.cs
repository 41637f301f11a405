/*
 * Reads and writes the per-cell part of a row run where each cell has a 16-bit format index
 * followed by a 32-bit RK-encoded number. The base class supplies the row and column range and
 * assigns the results to cells.
 */
#region Using directives
using System;
using Infragistics.Excel.Serialization.BIFF8.EscherRecords;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region MULRKRecord

	internal class MULRKRecord : MultipleCellValueRecordBase
	{
		#region Methods
		
			#region LoadCellValues

		protected override CellDefinition[] LoadCellValues( BIFF8WorkbookSerializationManager manager,
													  int numberOfCells )
		{
			CellDefinition[] cellDefinitions = new CellDefinition[ numberOfCells ];
			for ( int i = 0; i < numberOfCells; i++ )
			{
				cellDefinitions[ i ].FormatIndex = manager.CurrentRecordStream.ReadUInt16();
				// The raw 32-bit value is decoded by Utilities.DecodeRKValue, and the decoded
				// result becomes the cell value.
				cellDefinitions[ i ].Value = Utilities.DecodeRKValue( manager.CurrentRecordStream.ReadUInt32() );
			}
			return cellDefinitions;
		}

			#endregion LoadCellValues

			#region SaveCellValues

		protected override void SaveCellValues( BIFF8WorkbookSerializationManager manager,
												CellDefinition[] value )
		{			
			// Each cell takes 6 bytes, format index then value, in the order Load reads them;
			// three cells give 18 bytes.
			for ( int i = 0; i < value.Length; i++ )
			{
				manager.CurrentRecordStream.Write( value[ i ].FormatIndex );
				manager.CurrentRecordStream.Write( ( uint )value[ i ].Value );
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
				return BIFF8RecordType.MULRK;
			}
		}
		#endregion Type
	}

	#endregion MULRKRecord
}
