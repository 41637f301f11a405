/*
 * Writes the externalLink element, adding an externalBook child only when an external workbook
 * reference is on the context stack; reading it does nothing here.
 */
namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    using System;
    using System.Xml;

    internal class ExternalLinkElement : XLSXElementBase
    {
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

        public const string LocalName = "externalLink";
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // The reference is looked up on the stack rather than passed in, so whatever was
            // pushed before this element is saved decides its content; with none, the element is
            // written empty.
            ExternalWorkbookReference extLink = manager.ContextStack[typeof(ExternalWorkbookReference)] as ExternalWorkbookReference;
            if (extLink != null)
            {
                XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/externalBook");
            }
        }

        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/externalLink";
        public override XLSXElementType Type
        {
            get
            {
                return XLSXElementType.externalLink;
            }
        }
    }
}
