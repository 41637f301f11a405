/*
 * Reads and writes the merged-cell regions of the worksheet on the context stack. Loading reads
 * repeated groups, each a count followed by that many regions of four 16-bit values, and adds
 * every region to the worksheet. Saving writes the regions in groups, fitting as many as the
 * current block holds, then patching each group's count and capping the block before the next
 * group.
 */
#region Using directives

using System;


using Infragistics.Excel.Serialization.BIFF8.EscherRecords;


#endregion Using directives

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
	#region MERGEDCELLSRecord
    
	internal class MERGEDCELLSRecord : Biff8RecordBase
	{
		#region Methods
		
			#region Load
		
		/// <summary>
		/// Loads data from the specified stream and the BIFF8 WorkbookSerializationManager supplied.
		/// </summary>
		/// <param name="manager">Current BIFF8 WorkbookSerializationManager</param>
		public override void Load( BIFF8WorkbookSerializationManager manager )
		{
            Worksheet worksheet = ( Worksheet )manager.ContextStack[ typeof( Worksheet ) ];

            if ( worksheet == null )
                return;

            // The record can hold more than one count-and-regions group, so reading continues
            // until the whole record stream is consumed.
            while ( manager.CurrentRecordStream.Position < manager.CurrentRecordStream.Length )
            {
                int count = manager.CurrentRecordStream.ReadUInt16();

                for ( int i = 0; i < count; i++ )
                {
                    // Each region is stored as first row, last row, first column, last column,
                    // which differs from the argument order of Add below.
                    int firstRow = manager.CurrentRecordStream.ReadUInt16();
                    int lastRow = manager.CurrentRecordStream.ReadUInt16();
                    int firstColumn = manager.CurrentRecordStream.ReadUInt16();
                    int lastColumn = manager.CurrentRecordStream.ReadUInt16();

                    worksheet.MergedCellsRegions.Add( firstRow, firstColumn, lastRow, lastColumn );
                } 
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
            Worksheet worksheet = ( Worksheet )manager.ContextStack[ typeof( Worksheet ) ];
            
            if ( worksheet == null )
                return;

            WorksheetMergedCellsRegion region;

            // Kept across iterations so each group resumes at the first unwritten region; because
            // this is a do-while, a group with a count of 0 is still written when the worksheet
            // has no regions.
            int currentMergedCellsIndex = 0;
            do
            {
                long currentPosition = manager.CurrentRecordStream.Position;

                int numberWritten = 0;

                // Placeholder for this group's count, overwritten once the number of regions that
                // fit is known.
                manager.CurrentRecordStream.Write( (ushort)0 );

                for ( ; currentMergedCellsIndex < worksheet.MergedCellsRegions.Count; currentMergedCellsIndex++ )
                {
                    region = worksheet.MergedCellsRegions[ currentMergedCellsIndex ];

                    // A region takes 8 bytes; when fewer remain in the block, the loop stops and
                    // the remaining regions go to the next group.
                    if ( manager.CurrentRecordStream.BytesAvailableInCurrentBlock < 8 )
                        break;

                    manager.CurrentRecordStream.Write( (ushort)region.FirstRow );
                    manager.CurrentRecordStream.Write( (ushort)region.LastRow );
                    manager.CurrentRecordStream.Write( (ushort)region.FirstColumn );
                    manager.CurrentRecordStream.Write( (ushort)region.LastColumn );

                    numberWritten++;
                }

                // Remember the end of the written data, go back to write the real count, then
                // return to the end.
                long currentWritePosition = manager.CurrentRecordStream.Position;
                manager.CurrentRecordStream.Position = currentPosition;
                manager.CurrentRecordStream.Write( (ushort)numberWritten );

                manager.CurrentRecordStream.Position = currentWritePosition;
                manager.CurrentRecordStream.CapCurrentBlock();

            } while ( currentMergedCellsIndex < worksheet.MergedCellsRegions.Count );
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
				return BIFF8RecordType.MERGEDCELLS;
			}
		}
		#endregion Type
	}

	#endregion MERGEDCELLSRecord
}
