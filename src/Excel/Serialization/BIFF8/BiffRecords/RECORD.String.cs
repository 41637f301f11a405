/*
 * Moves the text of the ChildDataItem on the context stack to and from a formatted string with a
 * 16-bit length; on load only the plain characters are kept.
 */
using System;


using Infragistics.Excel.Serialization.BIFF8.BiffRecords;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.BIFF8.BiffRecords
{
    internal class STRINGRecord : Biff8RecordBase
    {
        #region Load

        public override void Load(BIFF8WorkbookSerializationManager manager)
        {

            ChildDataItem item = manager.ContextStack[typeof(ChildDataItem)] as ChildDataItem;

            if (item == null)
                return;

            // Read the string
            string tempResult =
                manager.CurrentRecordStream.ReadFormattedString
                (LengthType.SixteenBit).UnformattedString;

            // Any run formatting read with the string is dropped; Data receives plain text only.
            item.Data = tempResult;
        }


        #endregion //Load

        #region Save

        public override void Save(BIFF8WorkbookSerializationManager manager)
        {
            ChildDataItem item = manager.ContextStack[typeof(ChildDataItem)] as ChildDataItem;

            if (item == null)
                return;

            // When Data is not a string, such as a number or null, Save returns and no bytes are
            // written for the text.
            string text = item.Data as string;

            if( text == null )
                return;

            manager.CurrentRecordStream.Write(text, LengthType.SixteenBit);
        }

        #endregion //Save

        #region Type
        public override BIFF8RecordType Type
        {
            get { return BIFF8RecordType.STRING; }
        }
        #endregion Type
    }
}
