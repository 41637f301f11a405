using System;


using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    /// <summary>
    /// The layout written matches the one Load skips: a 2-byte record type, a 2-byte frt word, 8
    /// reserved bytes, a 4-byte size, then the 4-byte color.
    /// </summary>
    internal class SHEETEXTRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {

            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            // skip over Frt field - 2 bytes
            manager.CurrentRecordStream.ReadUInt16();

            // skip over Frt field - 2 bytes
            manager.CurrentRecordStream.ReadUInt16();

            // skip over the reserved fields and dwMinus1 - 8 bytes
            manager.CurrentRecordStream.ReadBytes(8);

            // skip over the size field - 4 bytes
            manager.CurrentRecordStream.ReadUInt32();

            // get tab color
            uint tabColorValue = manager.CurrentRecordStream.ReadUInt32();
            // Only the low 7 bits are kept as the tab color index: 0x400A loads as 10.
            sheet.DisplayOptions.TabColorIndex = (int)tabColorValue & ((int)0x007f);
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {

            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            //write out SHEETEXT
            manager.CurrentRecordStream.Write((ushort)Type);

            //frt
            manager.CurrentRecordStream.Write((ushort)0);

            // write out the wreserved and dwMinus1
            manager.CurrentRecordStream.Write(new byte[8]);

            // write out size of fields 18-23 = 20bytes;
            manager.CurrentRecordStream.Write((uint)20);

            // The whole TabColorIndex is written, but Load keeps only the low 7 bits, so only
            // indices 0-127 read back unchanged.
            manager.CurrentRecordStream.Write((uint)
                sheet.DisplayOptions.TabColorIndex);

        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.SHEETEXT; }
        }
        #endregion Type
    }
}
