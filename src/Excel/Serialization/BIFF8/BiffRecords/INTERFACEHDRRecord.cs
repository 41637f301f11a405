#region Using directives
using System;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region INTERFACEHDRRecord
    
	/// <summary>
	/// Load reads and discards the 16-bit code page. Save always writes the Unicode code page.
	/// </summary>
	internal class INTERFACEHDRRecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			ushort value = manager.CurrentRecordStream.ReadUInt16();
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			// Encoding.Unicode.CodePage is 1200, which fits in 16 bits.
			manager.CurrentRecordStream.Write( ( ushort )System.Text.Encoding.Unicode.CodePage );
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
				return BIFF8RecordType.INTERFACEHDR;
			}
		}
		#endregion Type
	}

	#endregion INTERFACEHDRRecord
}
