#region Using directives
using System;
using Infragistics.Excel.CalcEngine;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region LABELSSTRecord

	/// <summary>
	/// Cell record whose value is a 32-bit index into the shared string table.
	/// </summary>
	internal class LABELSSTRecord : CellValueRecordBase
	{
		#region Methods
		
			#region LoadCellValue

		/// <summary>
		/// Loads the cell value
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		/// <param name="cellValue">The current cell value</param>
		/// <param name="lastCalculatedCellValue">The last calculated cell value</param>
		protected override void LoadCellValue( BIFF8WorkbookSerializationManager manager,
																	 out object cellValue,
																	 out object lastCalculatedCellValue )
		{
			int index = manager.CurrentRecordStream.ReadInt32();
			// The index is not range-checked, so an index beyond the table makes the indexer fail.
			FormattedString formattedString = manager.SharedStringTable[ index ].Value;
			// Plain text is stored as a string. Formatted text is cloned so the cell does not
			// share the table's instance.
			if ( formattedString.HasFormatting == false )
				cellValue = formattedString.UnformattedString;
			else
				cellValue = formattedString.Clone();
			lastCalculatedCellValue = cellValue;
		}

			#endregion LoadCellValue

			#region SaveCellValue

		/// <summary>
		/// Saves the cell value
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		/// <param name="cellValue">The current cell value</param>
		/// <param name="lastCalculatedCellValue">The last calculated cell value</param>
		protected override void SaveCellValue( BIFF8WorkbookSerializationManager manager, 
											  object cellValue, 
											  object lastCalculatedCellValue )
		{
			// Non-FormattedString values fall back to index 0.
			FormattedString formattedString = cellValue as FormattedString;
			if ( formattedString == null )
			{
				manager.CurrentRecordStream.Write( 0 );
				return;
			}

			// BinarySearch needs the shared string table sorted by the holder's comparison. The 0
			// and 0L arguments only build a search key.
			int index = manager.SharedStringTable.BinarySearch( new WorkbookSerializationManager.FormattedStringHolder( formattedString, 0, 0L ) );
			// A string missing from the table also writes index 0, pointing the cell at the first
			// shared string.
			if ( index < 0 )
			{
				manager.CurrentRecordStream.Write( 0 );
				return;
			}

			manager.CurrentRecordStream.Write( index );
		}

			#endregion SaveCellValue

		#endregion Methods

		#region Type

		/// <summary>
		/// Retrieves a <typeparamref name="BIFF8RecordType"/> specifying type of record.
		/// </summary>
		public override BIFF8RecordType Type
		{
			get
			{
				return BIFF8RecordType.LABELSST;
			}
		}
		#endregion Type
	}

	#endregion LABELSSTRecord
}
