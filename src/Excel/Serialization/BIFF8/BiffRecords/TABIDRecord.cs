/*
 * Writes and reads the worksheet ids in tab order: Save writes each worksheet's SheetId as a
 * 16-bit word, and Load maps each id to its position in manager.WorksheetIndices.
 */
using System;

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region TABIDRecord

	internal class TABIDRecord : Biff8RecordBase
	{
		#region Methods

		#region Public Methods

		#region Load

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			// The id count comes from the record length, so a 7-byte record yields 3 ids and the
			// odd byte is never read.
			int sheetCount =
				(int)manager.CurrentRecordStream.Length / 2;

			for ( int i = 0; i < sheetCount; i++ )
			{
				ushort sheetId = manager.CurrentRecordStream.ReadUInt16();

				// A bad file may contain the same sheet id more than once,
				// so only the first occurrence is added.
				if ( manager.WorksheetIndices.ContainsKey( sheetId ) == false )
					manager.WorksheetIndices.Add( sheetId, i );
			}
		}

		#endregion //Load

		#region Save

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			for ( int i = 0; i < manager.Workbook.Worksheets.Count; i++ )
			{
				// SheetId is truncated to 16 bits.
				manager.CurrentRecordStream.Write( (ushort)manager.Workbook.Worksheets[ i ].SheetId );
			}
		}

		#endregion //Save

		#endregion //Public Methods

		#endregion //Methods

		#region Properties

		#region Type

		public override BIFF8RecordType Type
		{
			get
			{
				return BIFF8RecordType.TABID;
			}
		}

		#endregion //Type

		#endregion //Properties
	}

	#endregion //TABIDRecord
}
