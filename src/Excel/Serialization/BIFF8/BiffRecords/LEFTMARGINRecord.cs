#region Using directives
using System;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region LEFTMARGINRecord
    
	/// <summary>
	/// Maps the LEFTMARGIN record to the PrintOptions on the context stack, as an 8-byte double.
	/// </summary>
	internal class LEFTMARGINRecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			PrintOptions printOptions = ( PrintOptions)manager.ContextStack[ typeof( PrintOptions ) ];
			// With no PrintOptions in context, Load leaves the record unread and Save writes an
			// empty body.
			if ( printOptions == null )
				return;

			printOptions.LeftMargin = manager.CurrentRecordStream.ReadDouble();
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			PrintOptions printOptions = ( PrintOptions)manager.ContextStack[ typeof( PrintOptions ) ];
			if ( printOptions == null )
				return;

			manager.CurrentRecordStream.Write( printOptions.LeftMargin );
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
				return BIFF8RecordType.LEFTMARGIN;
			}
		}
		#endregion Type
	}

	#endregion LEFTMARGINRecord
}
