/*
 * Reads and writes the SpreadsheetML "i" (italic) element against the IWorkbookFont on the
 * serialization manager's context stack. Load maps the val attribute to True or False and treats
 * an element that leaves the font at Default as italic. Save writes val="false" only for a
 * non-italic font, so on a later load an italic font is marked by the bare element alone.
 */
using System;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.Excel2007;
using System.Diagnostics;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    internal class ItalicElement : XLSXElementBase
    {
		public const string LocalName			= "i";
		public const string QualifiedName		= "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;
		public const string ValAttributeName	= "val";

        #region Base Class Overrides

        #region Type

        public override XLSXElementType Type
        {
            get { return XLSXElementType.i; }
        }

        #endregion //Type

        #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            Debug.Assert(XmlElementBase.GetQualifiedName(element) == QualifiedName, "Unexpected element passed to Load");

            // With no IWorkbookFont on the context stack there is nothing to update, so the
            // element is ignored.
            IWorkbookFont font = (IWorkbookFont)manager.ContextStack[typeof(IWorkbookFont)];
            if (font == null)
                return;

            // Only the val attribute is handled; any other attribute falls through the switch
            // unchanged.
            foreach (XmlAttribute attribute in element.Attributes)
            {
                string qname = XmlElementBase.GetQualifiedAttributeName(attribute);
                switch (qname)
                {
                    case ValAttributeName:
                        // An explicit val moves the font off Default, so the fallback after the
                        // loop cannot turn a val of false into italic.
                        bool italic = (bool)XmlElementBase.GetAttributeValue(attribute, DataType.Boolean, true);
                        if (italic)
                            font.Italic = ExcelDefaultableBoolean.True;
                        else
                            font.Italic = ExcelDefaultableBoolean.False;
                        break;
                }
            }

            // for backwards compatibility reasons, we assume that if italic isn't specified, 
            // but the i element exists that italic=true
            if (font.Italic == ExcelDefaultableBoolean.Default)
                font.Italic = ExcelDefaultableBoolean.True;
        }

        #endregion //Load

        #region Save

        /// <summary>
        /// Save and Load are built to pair up: Default and False both write val="false" and read
        /// back as False, while True writes no attribute and reads back as True through the
        /// fallback in Load.
        /// </summary>
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // With no font on the context stack, the element is left without attributes.
            IWorkbookFont font = (IWorkbookFont)manager.ContextStack[typeof(IWorkbookFont)];
            if (font != null)
            {
                if (font.Italic == ExcelDefaultableBoolean.Default || font.Italic == ExcelDefaultableBoolean.False)
                    XmlElementBase.AddAttribute(element, ValAttributeName, XmlElementBase.GetXmlString(false, DataType.Boolean));
            }
        }

        #endregion //Save

        #endregion //Base Class Overrides
    }
}
