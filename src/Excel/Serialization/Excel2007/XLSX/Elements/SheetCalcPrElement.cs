using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    /// <summary>
    /// Writes the sheetCalcPr element with fullCalcOnLoad set to true on every save, and reads
    /// nothing back on load.
    /// </summary>
    internal class SheetCalcPrElement : XLSXElementBase
    {
        #region Constants

        public const string LocalName = "sheetCalcPr";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetCalcPr";

        private const string FullCalcOnLoadAttributeName = "fullCalcOnLoad";
        #endregion Constants

        #region Base Overrides

        #region Type

        public override XLSXElementType Type
        {
            get { return XLSXElementType.sheetCalcPr; }
        }

        #endregion Type

        #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

        #endregion Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // The value is constant: the flag is saved as true whatever the workbook's state,
            // formatted by GetXmlString as an XML boolean.
            string text = GetXmlString(true, DataType.Boolean);

            // Load is empty, so a fullCalcOnLoad value in a file being read is ignored.
            AddAttribute(element, FullCalcOnLoadAttributeName, text);
        }

        #endregion Save

        #endregion Base Overrides
    }
}
