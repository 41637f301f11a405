#region Using directives
using System;
#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region INDEXRecord
    
	/// <summary>
	/// Row index record for a worksheet. Load only consumes the fields to keep the stream aligned
	/// and stores nothing on the worksheet.
	/// </summary>
	internal class INDEXRecord : Biff8RecordBase
	{
		#region Constants

		/// <summary>
		/// Position of the DefColWidth
		/// </summary>
		public const long PositionOfDefColWidthAddress = 12;
		/// <summary>
		/// Postion of the addresses of DBCells
		/// </summary>
		public const long PositionOfDBCellAddresses = 16;

		#endregion Constants

		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
			uint temp = manager.CurrentRecordStream.ReadUInt32();
			uint firstRowIndex = manager.CurrentRecordStream.ReadUInt32();
			uint firstRowInUndefinedTail = manager.CurrentRecordStream.ReadUInt32();
			temp = manager.CurrentRecordStream.ReadUInt32( );

			// When the first row equals the first row of the undefined tail, the sheet has no rows
			// and the record carries no DBCell addresses.
			if ( firstRowIndex != firstRowInUndefinedTail )
			{
				// One address per block of 32 rows, rounded up. For example rows 0 to 64 (tail 65)
				// give (65 - 0 - 1) / 32 + 1 = 3 addresses.
				int numberOfDBCellAddresses = (int)( ( firstRowInUndefinedTail - firstRowIndex - 1 ) / 32 ) + 1;
				for ( int i = 0; i < numberOfDBCellAddresses; i++ )
					manager.CurrentRecordStream.ReadUInt32( );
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
			// grab the associated worksheet
			Worksheet worksheet = ( Worksheet )manager.ContextStack[ typeof( Worksheet ) ];
			// Without a worksheet in context the record body stays empty.
			if ( worksheet == null )
				return;

			manager.CurrentRecordStream.Write( 0u );			//	dwRowAccumOffset
			manager.CurrentRecordStream.Write( (uint)worksheet.FirstRow );		//	rwMic
			manager.CurrentRecordStream.Write( (uint)worksheet.FirstRowInUndefinedTail );		//	rwMac
			manager.CurrentRecordStream.Write( 0u );			//	Unused

			// The count must use the same formula as Load so a file written here reads back with
			// the same record length.
			if ( worksheet.FirstRow != worksheet.FirstRowInUndefinedTail )
			{
				// number of DBCell addresses
				int numberOfDBCellAddresses = (worksheet.FirstRowInUndefinedTail - worksheet.FirstRow - 1) / 32 + 1;
				for ( int i = 0; i < numberOfDBCellAddresses; i++ )
				{
					// Every address is written as zero.
					manager.CurrentRecordStream.Write( 0u );	//	DBCell address
				}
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
				return BIFF8RecordType.INDEX;
			}
		}
		#endregion Type
	}

	#endregion INDEXRecord
}
