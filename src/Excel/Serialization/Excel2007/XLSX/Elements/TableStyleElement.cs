/*
 * Handles the tableStyle element of the styles part without reading or writing anything. Load
 * ignores its attributes and Save adds neither attributes nor children, so this class stores no
 * table style data.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region TableStyleElement

	internal class TableStyleElement : XLSXElementBase
	{
		#region Member Variables

		public const string LocalName = "tableStyle";
		public const string QualifiedName =
			Excel2007WorkbookSerializationManager.XLSXNamespaceURI +
			Excel2007WorkbookSerializationManager.NamespaceSeperator +
			LocalName;


		#endregion //Member Variables

		#region Base Overrides

		#region Type

		public override XLSXElementType Type { get { return XLSXElementType.tableStyle; } }

		#endregion // Type

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			// No attributes to handle
		}

		#endregion //Load

		#region Save

		/// <summary>
		/// Any tableStyle element written through this class is left empty.
		/// </summary>
		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			// No elements to add
		}

		#endregion //Save

		#endregion //Base Overrides
	}

	#endregion // TableStyleElement
}
