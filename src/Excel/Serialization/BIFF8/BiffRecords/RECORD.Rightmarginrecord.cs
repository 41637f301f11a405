/*
 * Loads and saves the right margin as an 8-byte double. The margin is taken from the PrintOptions
 * object on the context stack rather than from a worksheet, so it applies to whichever print
 * options are currently pushed.
 */
using System;
using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class RIGHTMARGINRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {
            PrintOptions opts =
                manager.ContextStack[typeof(PrintOptions)] as PrintOptions;

            // Without print options on the context stack, the record is neither read nor written.
            if (opts == null)
                return;

            // The double is stored as read, with no unit conversion or range check.
            opts.RightMargin = manager.CurrentRecordStream.ReadDouble();
        }

        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            PrintOptions opts =
                manager.ContextStack[typeof(PrintOptions)] as PrintOptions;

            if (opts == null)
                return;

            manager.CurrentRecordStream.Write(opts.RightMargin);
        }


        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.RIGHTMARGIN; }
        }
        #endregion Type
    }
}
