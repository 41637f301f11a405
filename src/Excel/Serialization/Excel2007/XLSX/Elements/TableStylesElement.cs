/*
 * Handles the tableStyles element of the styles part: loading reads no attributes, and saving
 * writes only a count attribute.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region TableStylesElement

	internal class TableStylesElement : XLSXElementBase
	{
		#region Member Variables

		public const string LocalName = "tableStyles";
		public const string QualifiedName =
			Excel2007WorkbookSerializationManager.XLSXNamespaceURI +
			Excel2007WorkbookSerializationManager.NamespaceSeperator +
			LocalName;


		#endregion //Member Variables

		#region Base Overrides

		#region Type

		public override XLSXElementType Type { get { return XLSXElementType.tableStyles; } }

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
			// since we aren't serializing the tableStyles there shouldn't be any so the count is zero
			int tableStyleCount = 0;

			// The count is fixed at zero rather than taken from any collection. The element is
			// therefore always written as count="0", and no tableStyle children are added here.
			XmlElementBase.AddAttribute(element, "count", XmlElementBase.GetXmlString(tableStyleCount, DataType.Integer));
		}

		#endregion //Save

		#endregion //Base Overrides
	}

	#endregion // TableStylesElement
}
