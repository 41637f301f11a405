/*
 * Reads and writes the cellStyles collection through the manager's CellStyles list. Load pushes a
 * list context over that list onto the context stack. Save writes the list's count, pushes a
 * matching context, and then adds one cellStyle child for each entry.
 */
using System;
using System.Collections.Generic;
using Infragistics.Excel.Serialization.Excel2007.XLSX.Elements;
using System.Xml;
using Infragistics.Excel.FormulaUtilities.CalcEngine;
using Infragistics.Excel.FormulaUtilities;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region CellStylesElement Class

	internal class CellStylesElement : XLSXElementBase
	{


		public const string LocalName = "cellStyles";
		public const string QualifiedName = MSOOXML.Namespace + CellStylesElement.LocalName;

		public override XLSXElementType Type
		{
			get { return XLSXElementType.cellStyles; }

		}

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{

			ListContext<StyleInfo> context = new ListContext<StyleInfo>(manager.CellStyles);
			manager.ContextStack.Push(context);

		}

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			List<StyleInfo> cellStyles = manager.CellStyles;

			var count = cellStyles.Count;
			AddAttribute(element, "count", GetXmlString(count, DataType.Integer));

			manager.ContextStack.Push(new ListContext<StyleInfo>(cellStyles));

			// Each entry gets its own child, so three styles give count="3" and three cellStyle
			// children, while an empty list adds none.
			for (var i = 0; i < count; i++)
				AddElement(element, CellStyleElement.QualifiedName);
		}
	}
	#endregion // CellStylesElement Class
}
