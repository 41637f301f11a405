/*
 * Carries one protection flag. It applies to the current worksheet, or to the whole workbook when
 * no worksheet is on the context stack; the same lookup picks the target in Load and Save.
 */
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class PROTECTRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            // The value is read before the context lookup, so the record's bytes are taken whether
            // the flag lands on a sheet or on the workbook.
            ushort isProtected = manager.CurrentRecordStream.ReadUInt16();
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;
            // Only exactly 1 counts as protected; 2 or any other non-zero value loads as
            // unprotected, unlike the records here that use Convert.ToBoolean.
            if (sheet != null)
                sheet.Protected = isProtected == 1;
            else
                manager.Workbook.Protected = isProtected == 1;

        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;


            // Save writes 1 or 0 through Convert.ToUInt16, so its output always loads back to the
            // same flag.
            if (sheet != null)
                manager.CurrentRecordStream.Write(Convert.ToUInt16(
                    sheet.Protected));
            else
                manager.CurrentRecordStream.Write(Convert.ToUInt16(
                    manager.Workbook.Protected));

        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.PROTECT; }
        }
        #endregion Type
    }
}
