/*
 * Handles the sheetDataSet element by reporting its element type only; Load and Save both return
 * without reading or writing anything.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    internal class SheetDataSetElement : XLSXElementBase
    {
        #region Constants

        public const string LocalName = "sheetDataSet";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetDataSet";
        #endregion Constants

        #region Base Overrides

        #region Type

        public override XLSXElementType Type
        {
            get { return XLSXElementType.sheetDataSet; }
        }

        #endregion Type

        #region Load

        /// <summary>
        /// Nothing is read from the element or its value, so any content is ignored by this class.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            // nothing to do
            return;
        }
        #endregion Load

        #region Save
        // nothing to do
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // The element gets no attributes or child elements from this class when it is saved.
            return;
        }
        #endregion Save

        #endregion Base Overrides
    }
}
