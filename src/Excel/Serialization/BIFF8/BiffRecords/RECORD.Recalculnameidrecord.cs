using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    /// <summary>
    /// Load consumes the 8-byte body, two 16-bit words and a 32-bit value, and discards it. Save
    /// writes nothing.
    /// </summary>
    internal class RECALCIDRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            /**
            Runtime identifier for Microsoft Office Excel recalculation used to store or restore upcoming recalculations.

            this record is never written so reading this field is not useful
            */

            manager.CurrentRecordStream.ReadUInt16();
            manager.CurrentRecordStream.ReadUInt16();
            manager.CurrentRecordStream.ReadUInt32();
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.RECALCID; }
        }
        #endregion Type
    }
}
