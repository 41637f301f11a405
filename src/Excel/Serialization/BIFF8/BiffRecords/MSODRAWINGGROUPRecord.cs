#region Using directives
using System;
using Infragistics.Excel.Serialization.BIFF8.EscherRecords;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region MSODRAWINGGROUPRecord
    
	/// <summary>
	/// Workbook-level drawing group. The Escher data is parsed and built by the Escher record
	/// classes, not here.
	/// </summary>
	internal class MSODRAWINGGROUPRecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// LoadRecord reads from the current record stream through the manager.
			EscherRecordBase.LoadRecord( manager );
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			// The container is built from the manager's state at save time.
			DrawingGroupContainer drawingGroup = new DrawingGroupContainer( manager );
			drawingGroup.Save( manager );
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
				return BIFF8RecordType.MSODRAWINGGROUP;
			}
		}
		#endregion Type
	}

	#endregion MSODRAWINGGROUPRecord
}
