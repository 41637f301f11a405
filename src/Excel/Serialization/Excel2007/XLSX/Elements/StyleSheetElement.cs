/*
 * Writes the child elements of the styles part's root from the styles the manager has collected;
 * loading reads no attributes.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region StyleSheetElement

	internal class StyleSheetElement : XLSXElementBase
	{
		#region Member Variables

		public const string LocalName = "styleSheet";
		public const string QualifiedName = 
			Excel2007WorkbookSerializationManager.XLSXNamespaceURI + 
			Excel2007WorkbookSerializationManager.NamespaceSeperator + 
			LocalName;


		#endregion //Member Variables

		#region Base Overrides

		#region Type

		public override XLSXElementType Type { get { return XLSXElementType.styleSheet; } }

		#endregion // Type

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			// No attributes to handle
		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			// Number formats are written only when the manager collected any, and the colors
			// element only when there are indexed colors.
			if ( manager.NumberFormats.Count > 0 )
				XmlElementBase.AddElement(element, NumberFormatsElement.QualifiedName);

			// The children are added in the sequence SpreadsheetML requires for styleSheet: number
			// formats, fonts, fills, borders, cell style formats, cell formats, cell styles, then
			// colors. Reordering these calls can produce a part that readers reject.
			XmlElementBase.AddElement(element, FontsElement.QualifiedName);
			XmlElementBase.AddElement(element, FillsElement.QualifiedName);
			XmlElementBase.AddElement(element, BordersElement.QualifiedName);

			XmlElementBase.AddElement(element, CellStyleXfsElement.QualifiedName);
			XmlElementBase.AddElement(element, CellXfsElement.QualifiedName);
			XmlElementBase.AddElement(element, CellStylesElement.QualifiedName);

			if ( manager.IndexedColors.Count > 0)
				XmlElementBase.AddElement(element, ColorsElement.QualifiedName);
		}

		#endregion //Save

		#endregion //Base Overrides
	}

	#endregion // StyleSheetElement
}
