using System;


using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    /// <summary>
    /// Selections are not modelled. Load reads and discards the whole record: 9 header bytes plus 6
    /// bytes per reference. The count must be read so the right number of references is skipped.
    /// Save always writes one fixed 15-byte selection.
    /// </summary>
    internal class SELECTIONRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            //pane that these selections apply to see PaneLocation Enum
            manager.CurrentRecordStream.ReadByte();
            //row of the active cell
            manager.CurrentRecordStream.ReadUInt16();
            //column of the active cell
            manager.CurrentRecordStream.ReadUInt16();
            //index within the cell reference array that corresponds to the active cell.
            manager.CurrentRecordStream.ReadUInt16();

            //Number of items in the cell reference arrays in the following field of type REF
            ushort numberOfReferenceArrays = manager.CurrentRecordStream.ReadUInt16();

            for (int i = 0; i < numberOfReferenceArrays; i++)
            {
                //first row of the selected cell reference 
                manager.CurrentRecordStream.ReadUInt16();

                //last row of the selected cell reference 
                manager.CurrentRecordStream.ReadUInt16();

                //Zero based index of the first column in the selected cell reference
                manager.CurrentRecordStream.ReadByte();

                //Zero based index of the last column in the selected cell reference
                manager.CurrentRecordStream.ReadByte();
            }

        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)

        {
            //Write out Exceldefault
            manager.CurrentRecordStream.Write((byte)0x3);
            // The active cell is row 0, column 0, and the single reference covers only that cell,
            // whatever the loaded file selected.
            manager.CurrentRecordStream.Write((ushort)0);
            manager.CurrentRecordStream.Write((ushort)0);
            //The Index Value
            manager.CurrentRecordStream.Write((ushort)0);
            //Write out that we have one data item
            manager.CurrentRecordStream.Write((ushort)0x1);
            //Write Out First and Last Row and column
            manager.CurrentRecordStream.Write((ushort)0x0);
            manager.CurrentRecordStream.Write((ushort)0x0);
            manager.CurrentRecordStream.Write((byte)0x0);
            manager.CurrentRecordStream.Write((byte)0x0);
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.SELECTION; }
        }
        #endregion Type
    }
}
