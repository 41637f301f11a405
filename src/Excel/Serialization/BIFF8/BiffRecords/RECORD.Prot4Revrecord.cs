/*
 * Reads and discards the record's single 16-bit value on load and always writes zero on save, so
 * nothing from this record reaches the workbook model.
 */
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class PROT4REVRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            // The value is read and ignored
            manager.CurrentRecordStream.ReadUInt16();
        }

        #endregion //Load

        #region Save

        /// <summary>
        /// Whatever value the loaded file held, a saved file always carries zero here.
        /// </summary>
        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            //Always Save a 0          
            manager.CurrentRecordStream.Write((ushort)0);


        }
        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.PROT4REV; }
        }
        #endregion Type
    }
}
