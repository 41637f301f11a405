/*
 * Handles the fileVersion element by type only: both Load and Save are empty, so the element's
 * attributes are neither read nor written here.
 */
namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    using System;
    using System.Xml;

    internal class FileVersionElement : XLSXElementBase
    {
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
        }

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
        }

        public override XLSXElementType Type
        {
            get
            {
                return XLSXElementType.fileVersion;
            }
        }
    }
}
