#region Using directives

using System;


using Infragistics.Excel.Serialization.BIFF8.EscherRecords;


#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region HIDEOBJRecord
    
	/// <summary>
	/// Maps the HIDEOBJ record to the workbook's object display style. The record body is one
	/// 16-bit value holding the style.
	/// </summary>
	internal class HIDEOBJRecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// The raw value is cast straight to the enum, so an unrecognized value loads as an
			// undefined ObjectDisplayStyle rather than failing.
			manager.Workbook.WindowOptions.ObjectDisplayStyle = ( ObjectDisplayStyle)manager.CurrentRecordStream.ReadUInt16( );
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			// Written as 16 bits to mirror Load, so a style read from a file saves back unchanged.
			manager.CurrentRecordStream.Write( (ushort)manager.Workbook.WindowOptions.ObjectDisplayStyle );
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
				return BIFF8RecordType.HIDEOBJ;
			}
		}

		#endregion Type
	}

	#endregion HIDEOBJRecord
}
