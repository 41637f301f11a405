/*
 * Moves a worksheet's print header between PrintOptions and the text of the SpreadsheetML
 * "oddHeader" element. Load takes the element text and stores it as the header. Save hands the
 * header back through the value parameter. Each direction needs both a worksheet and a
 * PrintOptions on the context stack, or it does nothing.
 */
using System;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    internal class OddHeaderElement : XLSXElementBase
    {
		public const string LocalName			= "oddHeader";
		public const string QualifiedName		= "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

        #region Base class overrides

        #region Type

        public override XLSXElementType Type
        {
            get { return XLSXElementType.oddHeader; }
        }

        #endregion //Type

        #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            // Load finds the sheet through a ChildDataItem's Data, while Save looks for a
            // Worksheet directly.
            ChildDataItem item = manager.ContextStack[typeof(ChildDataItem)] as ChildDataItem;
            if (item == null)
                return;

            // The sheet is used only as a check that the item belongs to a worksheet.
            Worksheet sheet = item.Data as Worksheet;
            if (sheet == null)
                return;

            // string.Empty is passed as the fallback for the conversion. The text is read before
            // the PrintOptions check, so with no PrintOptions it is discarded.
            string header = (string)XmlElementBase.GetValue(value, DataType.String, string.Empty);

            PrintOptions options = manager.ContextStack[typeof(PrintOptions)] as PrintOptions;
            if (options == null)
                return;

            options.Header = header;
        }

        #endregion //Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // When either lookup fails, value keeps whatever it held on entry.
            Worksheet sheet = manager.ContextStack[typeof(Worksheet)] as Worksheet;
            if( sheet == null )
                return;

            PrintOptions options = manager.ContextStack[typeof(PrintOptions)] as PrintOptions;
            if (options == null)
                return;

            value = options.Header;
        }

        #endregion //Save

        #endregion //Base class overrides
    }
}
