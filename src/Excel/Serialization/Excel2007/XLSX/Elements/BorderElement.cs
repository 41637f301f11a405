/*
 * Reads and writes one border entry of the styles data. On load, it creates a BorderInfo, appends
 * it to a borders list context if present, and attaches it to a DxfInfo when the parent data item
 * holds one. It then copies the diagonal and outline flags from the attributes and pushes the info
 * for child elements. On save, it takes the current BorderInfo from the list context, or else one
 * already on the stack, and pushes it. It writes only the flags that are true, then adds the side
 * children in a fixed order.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region BorderElement Class
	
	internal class BorderElement : XLSXElementBase
	{
        #region Constants

        public const string LocalName = "border";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/border";

        public const string DiagonalDownAttributeName = "diagonalDown";
        public const string DiagonalUpAttributeName = "diagonalUp";
        public const string OutlineAttributeName = "outline";

        #endregion //Constants

        #region Base Class Overrides

        #region Type

        public override XLSXElementType Type { get { return XLSXElementType.border; } } 

        #endregion //Type

        #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
            // BorderInfo is a reference type, so values set below or by child elements reach both
            // the list entry and the dxf that share this instance.
            BorderInfo borderInfo = new BorderInfo();

			ListContext<BorderInfo> context = (ListContext<BorderInfo>)manager.ContextStack[typeof(ListContext<BorderInfo>)];

            if (context != null)
                context.AddItem(borderInfo);

            // For a differential format, the parent data item holds a DxfInfo and the border
            // becomes its Border; any other parent data is left untouched.
            ChildDataItem parent = (ChildDataItem)manager.ContextStack[typeof(ChildDataItem)];
            if (parent != null)
            {
                DxfInfo dxfInfo = parent.Data as DxfInfo;
                if (dxfInfo != null)
                    dxfInfo.Border = borderInfo;
            }                

			foreach (XmlAttribute attribute in element.Attributes)
			{
                // Only names that come back exactly as one of the three constants match a case;
                // every other attribute is skipped.
                string attributeName = XmlElementBase.GetQualifiedAttributeName(attribute);

                switch (attributeName)
                {
                    case DiagonalDownAttributeName:
                        borderInfo.DiagonalDown = (bool)XmlElementBase.GetAttributeValue(attribute, DataType.Boolean, true);
                        break;
                    case DiagonalUpAttributeName:
                        borderInfo.DiagonalUp = (bool)XmlElementBase.GetAttributeValue(attribute, DataType.Boolean, true);
                        break;
                    case OutlineAttributeName:
                        borderInfo.Outline = (bool)XmlElementBase.GetAttributeValue(attribute, DataType.Boolean, true);
                        break;
                }
			}

			// Pushed last so that child elements processed afterwards can find this BorderInfo on
			// the stack by type.
			manager.ContextStack.Push(borderInfo);
		} 

        #endregion //Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            #region Grab active BorderInfo
            BorderInfo borderInfo = null;

            // even for dxfs, this is the way we keep track of the borders
            ListContext<BorderInfo> context = manager.ContextStack[typeof(ListContext<BorderInfo>)] as ListContext<BorderInfo>;
            if (context != null)
                borderInfo = context.ConsumeCurrentItem() as BorderInfo;

            // Falls back to a BorderInfo already on the stack when there is no list context or it
            // yields no BorderInfo.
            if (borderInfo == null)
                borderInfo = manager.ContextStack[typeof(BorderInfo)] as BorderInfo;

            // With neither source available, the element is left with no attributes and no
            // children.
            if (borderInfo == null)
                return;

            // Pushed so the side elements added below can look up the border they belong to.
            manager.ContextStack.Push(borderInfo);
            #endregion //Grab active BorderInfo

			// The text for true is built once and reused; a flag that is false gets no attribute
			// at all.
			string xmlString = XmlElementBase.GetXmlString(true, DataType.Boolean);

            if (borderInfo.DiagonalDown)
                XmlElementBase.AddAttribute(element, DiagonalDownAttributeName, xmlString);

            if (borderInfo.DiagonalUp)
                XmlElementBase.AddAttribute(element, DiagonalUpAttributeName, xmlString);

            if (borderInfo.Outline)
                XmlElementBase.AddAttribute(element, OutlineAttributeName, xmlString);

            // Sides are added in a fixed sequence, left, right, top, bottom, diagonal, and appear
            // in the output in that order.
            XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/left");
            XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/right");
            XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/top");
            XmlElementBase.AddElement(element, BottomElement.QualifiedName);
            XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/diagonal");

            // A border under a dxf node is told apart only by the parent's local name; only then
            // are horizontal and vertical children added after diagonal.
            bool isDxf = String.Equals(element.ParentNode.LocalName, "dxf");

            if (isDxf)
            {
                XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/horizontal");
                XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/vertical");
            }
        }
        #endregion //Save

        #endregion //Base Class Overrides
    }

	#endregion //BorderElement Class
}
