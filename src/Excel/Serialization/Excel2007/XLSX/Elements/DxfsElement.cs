namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    using System;
    using System.Xml;

    internal class DxfsElement : XLSXElementBase
    {
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            // The list context wraps manager.Dxfs, so every nested dxf element appends its style
            // there in document order.
            ListContext<DxfInfo> dxfs = new ListContext<DxfInfo>(manager.Dxfs);
            manager.ContextStack.Push(dxfs);
        }

        public const string LocalName = "dxfs";
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            int count = manager.Dxfs.Count;
            // The count attribute is taken from manager.Dxfs before the loop, so it matches the
            // number of dxf children written.
            XmlElementBase.AddAttribute(element, "count", XmlElementBase.GetXmlString(count, DataType.Integer));
            foreach (DxfInfo dxf in manager.Dxfs)
            {
                // Each style must be on the stack before its element is added, because
                // DxfElement.Save reads it from there.
                manager.ContextStack.Push(dxf);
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
