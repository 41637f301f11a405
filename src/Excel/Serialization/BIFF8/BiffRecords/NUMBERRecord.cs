#region Using directives
using System;
using Infragistics.Excel.CalcEngine;
using System.Globalization;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region NUMBERRecord
    
	/// <summary>
	/// Cell record holding an 8-byte double value.
	/// </summary>
	internal class NUMBERRecord : CellValueRecordBase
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
							                 out object lastCalculatedCellValue)
		{
			cellValue = manager.CurrentRecordStream.ReadDouble();			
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
			// Convert with the current culture means a string value is parsed by the current
			// culture's number rules; non-numeric values throw.
			manager.CurrentRecordStream.Write( Convert.ToDouble( cellValue, CultureInfo.CurrentCulture ) );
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
				return BIFF8RecordType.NUMBER;
			}
		}
		#endregion Type
	}

	#endregion NUMBERRecord
}
