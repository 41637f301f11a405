/*
 * Stores the worksheet's print row-and-column-headers flag as a 16-bit value, taken from the
 * worksheet on the context stack; without a worksheet nothing is read or written.
 */
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class PRINTHEADERSRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                 manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            // Any non-zero value loads as true, so 1 and 2 both turn header printing on.
            sheet.PrintOptions.PrintRowAndColumnHeaders = Convert.ToBoolean(
                 manager.CurrentRecordStream.ReadUInt16());
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            // PrintRowAndColumnHeaders becomes 1 for true or 0 for false, the only two values Save
            // ever writes.
            ushort printHeaderAndFooters = Convert.ToUInt16(
                 sheet.PrintOptions.PrintRowAndColumnHeaders);

            manager.CurrentRecordStream.Write(printHeaderAndFooters);
        }
        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.PRINTHEADERS; }
        }
        #endregion Type
    }
}
