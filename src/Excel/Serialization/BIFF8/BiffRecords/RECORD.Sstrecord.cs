using System;
using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
using Infragistics.Excel.Serialization.BIFF8;

using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.Excel2007;


namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class SSTRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {

            // cTotal - unused while loading
            manager.CurrentRecordStream.ReadUInt32();

            // cUnique - Predicts total number of strings in the string table.
            // NOTE: This value can be different from the number of strings in the string table.
            uint uniqueStrings = manager.CurrentRecordStream.ReadUInt32();

            // cUnique drives the loop and cTotal is discarded. Shared strings are referred to by
            // index, and each string's index in SharedStringTable is its read order, so entries
            // must be added in stream order.
            for (int i = 0; i < (long)uniqueStrings; i++)
            {

                // Read the string
                WorkbookSerializationManager.FormattedStringHolder structure =
                    new WorkbookSerializationManager.FormattedStringHolder(
                    manager.CurrentRecordStream.ReadFormattedString(LengthType.SixteenBit),
                    manager.CurrentRecordStream.PositionInCurrentBlock,
                    manager.WorkbookStream.Position);

                manager.SharedStringTable.Add(structure);

            }

        }


        #endregion //Load

        #region Save

        /// <summary>
        /// Writes the total count, then the unique count, then every string in table order.
        /// </summary>
        public override void Save(BIFF8WorkbookSerializationManager manager)
        {

            //Write out total number of strings used in this document
            manager.CurrentRecordStream.Write(manager.TotalStringsUsedInDocument);

            //write out total number of strings in this record.
            manager.CurrentRecordStream.Write((uint)
                manager.SharedStringTable.Count);

            // Write out each string with its corresponding character
            // information.
            foreach (WorkbookSerializationManager.FormattedStringHolder
                structure in manager.SharedStringTable)
            {
                // Both positions are captured before the string is written, so they mark where the
                // string starts.
                structure.AbsolutePosition =
                    manager.CurrentRecordStream.Position;

                structure.OffsetInRecordBlock =
                    manager.CurrentRecordStream.PositionInCurrentBlock;

                manager.CurrentRecordStream.Write(structure.Value, LengthType.SixteenBit);


            }
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.SST; }
        }
        #endregion Type
    }
}
