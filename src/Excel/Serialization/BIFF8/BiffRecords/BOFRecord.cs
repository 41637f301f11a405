#region Using directives
using System;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region BOFRecord

	/// <summary>
	/// Beginning of a substream: the workbook globals, or a worksheet.
	/// </summary>
	internal class BOFRecord : Biff8RecordBase
	{
		internal const ushort WorkbookGlobals = 0x0005;
		internal const ushort Worksheet = 0x0010;

		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.ReadUInt16();
			ushort substreamType = manager.CurrentRecordStream.ReadUInt16();

			if ( substreamType == WorkbookGlobals )
			{
				manager.ContextStack.Push( manager.Workbook );
				return;
			}

			// Every other substream is a sheet listed by a BOUNDSHEET record, in order; only
			// worksheets were created, other sheets get a placeholder.
			object sheet = manager.GetNextWorksheetToLoad();
			manager.ContextStack.Push( sheet ?? new object() );
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			object substreamType = manager.ContextStack[ typeof( ushort ) ];

			manager.CurrentRecordStream.Write( (ushort)0x0600 );							// BIFF8
			manager.CurrentRecordStream.Write( substreamType == null ? WorkbookGlobals : (ushort)substreamType );
			manager.CurrentRecordStream.Write( (ushort)0x0DBB );							// build
			manager.CurrentRecordStream.Write( (ushort)0x07CC );							// build year
			manager.CurrentRecordStream.Write( (uint)0x000100C1 );						// file history
			manager.CurrentRecordStream.Write( (uint)0x00000406 );						// lowest version
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.BOF; }
		}
	}

	#endregion BOFRecord

	#region EOFRecord

	/// <summary>
	/// End of a substream.
	/// </summary>
	internal class EOFRecord : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			manager.ContextStack.Pop();
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.EOF; }
		}
	}

	#endregion EOFRecord

	#region CODEPAGERecord

	/// <summary>
	/// The code page of 8-bit strings; strings are written as UTF-16 (1200).
	/// </summary>
	internal class CODEPAGERecord : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.Write( (ushort)1200 );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.CODEPAGE; }
		}
	}

	#endregion CODEPAGERecord

	#region DATEMODERecord

	/// <summary>
	/// Which date system serial numbers count from: 0 for 1900, 1 for 1904.
	/// </summary>
	internal class DATEMODERecord : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			manager.CurrentRecordStream.Write( (ushort)0 );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.DATEMODE; }
		}
	}

	#endregion DATEMODERecord

	#region DEFAULTROWHEIGHTRecord

	/// <summary>
	/// The height of rows that have no ROW record.
	/// </summary>
	internal class DEFAULTROWHEIGHTRecord : Biff8RecordBase
	{
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			ushort options = manager.CurrentRecordStream.ReadUInt16();
			worksheet.DefaultRowHidden = ( options & 0x02 ) != 0;
			worksheet.DefaultRowHeight = manager.CurrentRecordStream.ReadUInt16();
		}

		public override void Save( BIFF8WorkbookSerializationManager manager )
		{
			Worksheet worksheet = manager.ContextStack[ typeof( Worksheet ) ] as Worksheet;
			if ( worksheet == null )
				return;

			manager.CurrentRecordStream.Write( (ushort)( worksheet.DefaultRowHidden ? 0x02 : 0x00 ) );
			manager.CurrentRecordStream.Write( (ushort)worksheet.DefaultRowHeight );
		}

		public override BIFF8RecordType Type
		{
			get { return BIFF8RecordType.DEFAULTROWHEIGHT; }
		}
	}

	#endregion DEFAULTROWHEIGHTRecord
}
