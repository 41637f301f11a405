/*
 * Reads a formula shared by a rectangular block of cells on the current worksheet and applies it
 * to the cached region covering that block. Save writes nothing, so this record is only taken in
 * on load.
 */
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class SHRFMLA : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            // The block comes as first and last row, 16 bits each, then first and last column, one
            // byte each. These are passed to GetCachedRegion in row, column, row, column order.
            ushort firstRow = manager.CurrentRecordStream.ReadUInt16();
            ushort lastRow = manager.CurrentRecordStream.ReadUInt16();

            byte firstColumn = (byte)manager.CurrentRecordStream.ReadByte();
            byte lastColumn = (byte)manager.CurrentRecordStream.ReadByte();

            //not used by Excel thus we skip over these fields when loading
            manager.CurrentRecordStream.ReadByte();
            manager.CurrentRecordStream.ReadByte();

            // The formula tokens start right after the two skipped bytes, so those reads must stay
            // for Formula.Load to begin at the right position.
            Formula formula =
                Formula.Load(manager, manager.CurrentRecordStream, FormulaType.Formula);

            //get the cells this formula belongs to and apply the formula to them
            formula.ApplyTo(sheet.GetCachedRegion(firstRow, firstColumn, lastRow,
                lastColumn));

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
            get { return BIFF8RecordType.SHRFMLA; }
        }
        #endregion Type
    }
}
