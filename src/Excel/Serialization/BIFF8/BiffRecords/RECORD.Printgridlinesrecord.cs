/*
 * Stores the worksheet's print-gridlines flag as a 16-bit value. Both directions take the
 * worksheet from the context stack and skip the record when there is none.
 */
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class PRINTGRIDLINESRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            // Convert.ToBoolean treats any non-zero value as true, so 1 and 2 both turn gridline
            // printing on.
            sheet.PrintOptions.PrintGridlines =
                Convert.ToBoolean(manager.CurrentRecordStream.ReadUInt16());
        }

        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            // Convert.ToUInt16 on a bool gives 1 for true and 0 for false, so only those two
            // values are ever written.
            manager.CurrentRecordStream.Write(Convert.ToUInt16(
                sheet.PrintOptions.PrintGridlines));
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.PRINTGRIDLINES; }
        }
        #endregion Type
    }
}
