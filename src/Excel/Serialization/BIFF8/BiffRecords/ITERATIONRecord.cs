#region Using directives
using System;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region ITERATIONRecord
    
	/// <summary>
	/// Maps the ITERATION record to the workbook's iterative calculation flag, stored as a 16-bit
	/// value.
	/// </summary>
	internal class ITERATIONRecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// Any nonzero value loads as true.
			manager.Workbook.IterativeCalculationsEnabled = Convert.ToBoolean( manager.CurrentRecordStream.ReadUInt16() );
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			// true is written as 1 and false as 0.
			manager.CurrentRecordStream.Write( Convert.ToUInt16( manager.Workbook.IterativeCalculationsEnabled ) );
		}

			#endregion Save

		#endregion Methods
		#region Type

		/// <summary>
		/// Retrieves a <typeparamref name="BIFF8RecordType"/> specifying type of record.
		/// </summary>
		public override BIFF8RecordType Type
		{
			get
			{
				return BIFF8RecordType.ITERATION;
			}
		}
		#endregion Type
	}

	#endregion ITERATIONRecord
}
