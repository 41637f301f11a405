/*
 * Manages the borders collection of the styles data. Load and save both push a list context over
 * the manager's Borders list, through which each child border element adds or takes one
 * BorderInfo. Save also writes a count attribute and adds one border child per entry.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
    #region BordersElement Class

    internal class BordersElement : XLSXElementBase
    {
        #region Constants

        public const string LocalName = "borders";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/borders";

        #endregion //Constants

        #region Base Class Overrides

        #region Type

        public override XLSXElementType Type { get { return XLSXElementType.borders; } }

        #endregion //Type

        #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            // Wraps the manager's Borders list for the child border elements that follow to use.
            ListContext<BorderInfo> context = new ListContext<BorderInfo>(manager.Borders);
            manager.ContextStack.Push(context);
        }

        #endregion //Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            List<BorderInfo> borderInfos = manager.Borders;
            int borderCount = borderInfos.Count;

            // The count attribute equals the list size, e.g. four borders write count as 4 and add
            // four border children below.
            XmlElementBase.AddAttribute(element, "count", XmlElementBase.GetXmlString(borderCount, DataType.Integer));

            // Pushed before the children are added so that each BorderElement.Save takes its
            // BorderInfo from this context and not from an older one.
            manager.ContextStack.Push(new ListContext<BorderInfo>(borderInfos));

            for (int i = 0; i < borderCount; i++)
            {
                XmlElementBase.AddElement(element, BorderElement.QualifiedName);
            }
        }

        #endregion //Save

        #endregion //Base Class Overrides
    }

    #endregion //BordersElement Class
}
