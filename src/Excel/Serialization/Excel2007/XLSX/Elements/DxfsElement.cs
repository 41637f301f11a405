/*
 * Reads and writes the dxfs collection that holds the workbook's differential format styles, kept
 * in the manager's Dxfs list. Both directions push a list context over that list, which DxfElement
 * uses to add or take one style per dxf child.
 */
namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    using System;
    using System.Xml;

    internal class DxfsElement : XLSXElementBase
    {
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            // Each dxf child's Load adds its new style through this context.
            ListContext<DxfInfo> dxfs = new ListContext<DxfInfo>(manager.Dxfs);
            manager.ContextStack.Push(dxfs);
        }

        public const string LocalName = "dxfs";
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            int count = manager.Dxfs.Count;
            // The count attribute matches the number of dxf children added below, e.g. three
            // styles give count 3 and three dxf elements.
            XmlElementBase.AddAttribute(element, "count", XmlElementBase.GetXmlString(count, DataType.Integer));
            // The dxf children are written after this method returns, so each one takes the next
            // style from this list context rather than from a style pushed here.
            manager.ContextStack.Push(new ListContext<DxfInfo>(manager.Dxfs));
            foreach (DxfInfo dxf in manager.Dxfs)
            {
                XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/dxf");
            }
        }

        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/dxfs";
        public override XLSXElementType Type
        {
            get
            {
                return XLSXElementType.dxfs;
            }
        }
    }
}
