#region Using directives
using System;
using System.Drawing;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region PALETTERecord
    
	/// <summary>
	/// Custom colour palette. Each entry is four bytes: red, green, blue and an unused byte.
	/// </summary>
	internal class PALETTERecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// Any PALETTE record switches the workbook to custom palette mode, even one with zero
			// entries.
			manager.Workbook.Palette.PaletteMode = WorkbookPaletteMode.CustomPalette;

			WorkbookColorCollection colors = manager.Workbook.Palette;

			ushort numberOfEntries = manager.CurrentRecordStream.ReadUInt16();

			for ( int i = 0; i < numberOfEntries; i++ )
			{
				int red = manager.CurrentRecordStream.ReadByte();
				int green = manager.CurrentRecordStream.ReadByte();
				int blue = manager.CurrentRecordStream.ReadByte();
				// The fourth byte is skipped, so colours load fully opaque.
				manager.CurrentRecordStream.ReadByte();

				colors.AddInternal( i, Color.FromArgb( red, green, blue ) );
			}
		}

			#endregion Load

			#region Save

		/// <summary>
		/// Saves data in the specified stream.
		/// </summary>
		/// <param name="manager"></param>
		public override void Save(BIFF8WorkbookSerializationManager manager)
		{
			WorkbookColorCollection colors = manager.Workbook.Palette;

			manager.CurrentRecordStream.Write( ( ushort )colors.Count );
			foreach ( Color color in colors )
			{
				// Alpha is not written, and the fourth byte is always zero.
				manager.CurrentRecordStream.Write( color.R );
				manager.CurrentRecordStream.Write( color.G );
				manager.CurrentRecordStream.Write( color.B );
				manager.CurrentRecordStream.Write( ( byte )0 );
			}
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
				return BIFF8RecordType.PALETTE;
			}
		}
		#endregion Type
	}

	#endregion PALETTERecord
}
