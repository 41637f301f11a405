/*
 * Reads and writes one differential format style (a dxf entry) through the serialization manager's
 * context stack. On load, a new style is created, pushed for its child elements and added to the
 * list context that the enclosing dxfs element pushed. On save, it takes the next style from that
 * same list context. It then pushes each part that is set before adding the child element that
 * writes that part.
 */
namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    using System;
    using System.Xml;

    internal class DxfElement : XLSXElementBase
    {
        /// <summary>
        /// The new style is wrapped in a ChildDataItem and left on the context stack, so child
        /// elements loaded after it, such as font or fill, can find it.
        /// </summary>
        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            DxfInfo newDxf = new DxfInfo();
            ChildDataItem item = new ChildDataItem(newDxf);
            manager.ContextStack.Push(item);
            // This list context comes from DxfsElement.Load; when no dxfs parent pushed one, the
            // style is still built and pushed but is not added to any list.
            ListContext<DxfInfo> context = (ListContext<DxfInfo>)manager.ContextStack[typeof(ListContext<DxfInfo>)];
            if (context != null)
            {
                context.AddItem(newDxf);
            }
        }

        public const string LocalName = "dxf";
        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // DxfsElement pushes its styles as a list context, and each dxf element takes the next
            // one. Without that context, the element is written empty.
            ListContext<DxfInfo> context = (ListContext<DxfInfo>)manager.ContextStack[typeof(ListContext<DxfInfo>)];
            DxfInfo dxf = context != null ? (DxfInfo)context.ConsumeCurrentItem() : null;
            if (dxf != null)
            {
                // Each part is written only when it is set, in the order the schema's sequence
                // requires. A null part leaves out its whole child element, not just an empty one.
                if (dxf.Font != null)
                {
                    // Each part is pushed just before its child element is added, so that child's
                    // Save finds this style's part on the context stack.
                    manager.ContextStack.Push(dxf.Font);
                    XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/font");
                }
                if (dxf.NumberFormat != null)
                {
                    manager.ContextStack.Push(dxf.NumberFormat);
                    XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/numFmt");
                }
                if (dxf.Fill != null)
                {
                    manager.ContextStack.Push(dxf.Fill);
                    XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/fill");
                }
                if (dxf.Alignment != null)
                {
                    manager.ContextStack.Push(dxf.Alignment);
                    XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/alignment");
                }
                if (dxf.Protection != null)
                {
                    manager.ContextStack.Push(dxf.Protection);
                    XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/protection");
                }
                if (dxf.Border != null)
                {
                    manager.ContextStack.Push(dxf.Border);
                    XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/border");
                }
            }
        }

        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/dxf";
        public override XLSXElementType Type
        {
            get
            {
                return XLSXElementType.dxf;
            }
        }
    }
}
