/*
 * Names the PLS record type through Type but moves no data. Load reads nothing and Save writes
 * nothing, so none of the record's content is kept on load or produced on save.
 */
using System;


using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class PLSRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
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
            get { return BIFF8RecordType.PLS; }
        }
        #endregion //Type
    }
}
