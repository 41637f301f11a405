#region Using directives
using System;
using Infragistics.Excel.Serialization.BIFF8.EscherRecords;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region MSODRAWINGRecord
    
	/// <summary>
	/// Per-sheet drawing data, delegated to the Escher records like the drawing group.
	/// </summary>
	internal class MSODRAWINGRecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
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
			// A new container is built from the manager's current state on each save.
			DrawingContainer drawing = new DrawingContainer( manager );
			drawing.Save( manager );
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
				return BIFF8RecordType.MSODRAWING;
			}
		}
		#endregion Type
	}

	#endregion MSODRAWINGRecord
}
