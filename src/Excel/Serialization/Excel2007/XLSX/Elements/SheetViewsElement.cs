/*
 * Represents the SpreadsheetML sheetViews container element. Loading reads nothing from this
 * element itself. Saving only appends an empty sheetView child and leaves that child's content to
 * the code that handles sheetView.
 */
using System;
using System.Xml;
using Infragistics.Excel;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	internal class SheetViewsElement : XLSXElementBase
	{
		#region Base Overrides

		#region Type
		public override XLSXElementType Type
		{
			get
			{
				return XLSXElementType.sheetViews;
			}
		} 
		#endregion //Type

		#region Load
		protected override void Load(
			Excel2007WorkbookSerializationManager manager,
			XmlElement element,
			string value)
		{
			// don't do anything - the child element will handle it
		}
		#endregion //Load

		#region Save
		protected override void Save(
			Excel2007WorkbookSerializationManager manager,
			XmlElement element,
			ref string value)
		{
			// The child is named in the same namespace-plus-local-name form as QualifiedName, with
			// a slash joining the two.
			XmlElementBase.AddElement(element,
				"http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetView");
		} 
		#endregion //Save

		#endregion //Base Overrides

		#region Constants

		public const string LocalName = "sheetViews";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetViews";

		#endregion //Constants
	}
}
