/*
 * Converts a worksheet's zoom percentage to and from a numerator and denominator pair. The sheet's
 * current View decides which of three magnification properties is read or set, so the view must
 * already be loaded when this record is read. Without a worksheet nothing is read or written.
 */
using System;

using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class SCLRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {

            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            ushort numerator = manager.CurrentRecordStream.ReadUInt16();
            ushort denominator = manager.CurrentRecordStream.ReadUInt16();

            // The ratio becomes a percentage and the int cast truncates it. For example, 3 over 2
            // gives 1.5 * 100 = 150, while 1 over 3 gives 33.
            int magnification =
                (int)((double)numerator / (double)denominator * 100);

            // Any view other than Normal and PageBreakPreview falls through to the page layout
            // magnification.
            if (sheet.DisplayOptions.View == WorksheetView.Normal)
                sheet.DisplayOptions.MagnificationInNormalView = magnification;
            else if (sheet.DisplayOptions.View == WorksheetView.PageBreakPreview)
                sheet.DisplayOptions.MagnificationInPageBreakView = magnification;
            else
                sheet.DisplayOptions.MagnificationInPageLayoutView =
                    magnification;

        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            Worksheet sheet =
                manager.ContextStack[typeof(Worksheet)] as Worksheet;

            if (sheet == null)
                return;

            int value;

            if (sheet.DisplayOptions.View == WorksheetView.Normal)
                value = sheet.DisplayOptions.MagnificationInNormalView;
            else if (sheet.DisplayOptions.View == WorksheetView.PageBreakPreview)
                value = sheet.DisplayOptions.MagnificationInPageBreakView;
            else
                value = sheet.DisplayOptions.MagnificationInPageLayoutView;

            // The percentage becomes the numerator over 100, and ReduceFraction updates both terms
            // in place before they are written. Load gets the same percentage back from any
            // equivalent pair: 150/100 and 3/2 both load as 150.
            int numerator = value;
            int denominator = 100;

            Utilities.ReduceFraction(ref numerator, ref denominator);


            manager.CurrentRecordStream.Write((ushort)numerator);
            manager.CurrentRecordStream.Write((ushort)denominator);
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.SCL; }
        }
        #endregion Type


    }
}
