/*
 * Round-trips the workbook's cell reference mode as a 16-bit number cast directly to and from the
 * CellReferenceMode enum.
 */
using System;


using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class REFMODERecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            // Any number read is accepted as an enum value without checking that it names a
            // member; Save writes the same number back unchanged.
            manager.Workbook.CellReferenceMode = (CellReferenceMode)manager.CurrentRecordStream.ReadUInt16();
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            manager.CurrentRecordStream.Write((ushort)manager.Workbook.CellReferenceMode);
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.REFMODE; }
        }
        #endregion Type
    }
}
