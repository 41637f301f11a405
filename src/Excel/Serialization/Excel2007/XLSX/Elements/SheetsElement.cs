/*
 * Writes the sheets element of the workbook part with one sheet child per worksheet in the
 * workbook; loading reads no attributes.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region SheetsElement

	internal class SheetsElement : XLSXElementBase
	{
		#region Member Variables

		public const string LocalName = "sheets";
		public const string QualifiedName =
			Excel2007WorkbookSerializationManager.XLSXNamespaceURI +
			Excel2007WorkbookSerializationManager.NamespaceSeperator +
			LocalName;

		#endregion //Member Variables

		#region Base Overrides

		#region Type

		public override XLSXElementType Type { get { return XLSXElementType.sheets; } }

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
			WorksheetCollection worksheets = manager.Workbook.Worksheets;

			// The worksheets are pushed as a list context so that each sheet child can take the
			// next worksheet in order.
			ListContext<Worksheet> sheetList = new ListContext<Worksheet>(worksheets);
			manager.ContextStack.Push(sheetList);


			// The loop count equals the list length: with 2 worksheets, two sheet elements are
			// added, one per item. With none, the list is still pushed but no child is added.
			int worksheetCount = worksheets.Count;
			for (int i = 0; i < worksheetCount; i++)
			{
				XmlElementBase.AddElement(element, SheetElement.QualifiedName);
			}
		}

		#endregion //Save

		#endregion //Base Overrides
	}

	#endregion // SheetsElement
}
