/*
 * Handles the workbook's bookViews container, which carries no data of its own. Load ignores the
 * element, and save only adds a single workbookView child for that child's own handler to fill in.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region BookViewsElement Class
	
	internal class BookViewsElement : XLSXElementBase
	{
        #region Constants

        public const string LocalName = "bookViews";
        public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/bookViews";

        #endregion //Constants

        #region Base Class Overrides

        #region Type

        public override XLSXElementType Type { get { return XLSXElementType.bookViews; } } 

        #endregion //Type

        #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
            
		} 

        #endregion //Load

        #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {			
			// Exactly one workbookView child is written regardless of manager state, since this
			// method reads nothing from the manager or the workbook.
			XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/workbookView");
		} 

        #endregion //Save

        #endregion //Base Class Overrides
    }

	#endregion //BookViewsElement Class
}
