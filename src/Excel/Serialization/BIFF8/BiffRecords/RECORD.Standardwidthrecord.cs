/*
 * Stores the worksheet's default column width as a 16-bit value, taken from the worksheet on the
 * context stack; without a worksheet nothing is read or written.
 */
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class STANDARDWIDTHRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            ushort standardWidthInChars = manager.CurrentRecordStream.ReadUInt16();

            // The value is assigned unchanged, with no unit conversion, so a width that is loaded
            // and not changed is saved back as the same number.
            sheet.DefaultColumnWidth = standardWidthInChars;
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            // Only the 16 bits the field holds are written, which is the same width Load assigns.
            manager.CurrentRecordStream.Write((ushort)sheet.DefaultColumnWidth);
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.STANDARDWIDTH; }
        }
        #endregion Type
    }
}
