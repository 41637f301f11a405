#region Using directives
using System;
using Infragistics.Excel.CalcEngine;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region LABELRecord

	/// <summary>
	/// Cell record holding an inline formatted string. Save writes nothing for the value, so this
	/// record is load-only here.
	/// </summary>
	internal class LABELRecord : CellValueRecordBase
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
			// The string length prefix is 16 bits.
			cellValue = manager.CurrentRecordStream.ReadFormattedString( LengthType.SixteenBit );			
			
			// A constant cell's last calculated value is the value itself.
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
				return BIFF8RecordType.LABEL;
			}
		}
		#endregion Type
	}

	#endregion LABELRecord
}
