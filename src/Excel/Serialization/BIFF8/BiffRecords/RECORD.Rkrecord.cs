/*
 * Supplies the value part of a cell record as a 32-bit RK number through the two
 * CellValueRecordBase overrides: one decodes the number on load, the other encodes it on save.
 */
using System;


using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class RKRecord : CellValueRecordBase
    {
        #region Load

        protected override void LoadCellValue(BIFF8WorkbookSerializationManager manager, out object cellValue,
            out object lastCalculatedCellValue)
        {
            uint value = manager.CurrentRecordStream.ReadUInt32();

            cellValue = Utilities.DecodeRKValue(value);
            // An RK value is a plain number, not a formula result, so the cell value also serves
            // as its last calculated value.
            lastCalculatedCellValue = cellValue;
        }

        #endregion //Load

        #region Save

        protected override void SaveCellValue(BIFF8WorkbookSerializationManager manager, object cellValue,
            object lastCalculatedCellValue)
        {
            uint rk = 0;

            if (Utilities.TryEncodeRKValue(Convert.ToDouble(cellValue, System.Globalization.CultureInfo.CurrentCulture), out rk))
            {
                manager.CurrentRecordStream.Write(rk);
            }
            else
            {
                manager.CurrentRecordStream.Write((uint)0);
            }
        }
        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.RK; }
        }
        #endregion Type
    }
}
