#region Using directives
using System;
using Infragistics.Excel.Serialization.BIFF8.EscherRecords;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region MSODRAWINGSELECTIONRecord
    
	/// <summary>
	/// Drawing selection. Load parses it through the Escher records, but Save writes an empty body.
	/// </summary>
	internal class MSODRAWINGSELECTIONRecord : Biff8RecordBase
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
				return BIFF8RecordType.MSODRAWINGSELECTION;
			}
		}
		#endregion Type
	}

	#endregion MSODRAWINGSELECTIONRecord
}
