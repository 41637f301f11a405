/*
 * Stores the workbook's RefreshAll flag as a 16-bit value, with no worksheet lookup because the
 * setting belongs to the workbook.
 */
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class REFRESHALLRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            // Any non-zero value loads as true, so 1 and 2 both set RefreshAll.
            manager.Workbook.RefreshAll = Convert.ToBoolean(
                manager.CurrentRecordStream.ReadUInt16());
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            // Written as 1 for true and 0 for false.
            manager.CurrentRecordStream.Write(Convert.ToUInt16(
                manager.Workbook.RefreshAll));
        }

        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.REFRESHALL; }
        }
        #endregion Type
    }
}
