#region Using directives
using System;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region INTERFACEENDRecord
    
	/// <summary>
	/// Marker record with no body; both Load and Save leave the stream untouched.
	/// </summary>
	internal class INTERFACEENDRecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{			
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
				return BIFF8RecordType.INTERFACEEND;
			}
		}
		#endregion Type
	}

	#endregion INTERFACEENDRecord
}
