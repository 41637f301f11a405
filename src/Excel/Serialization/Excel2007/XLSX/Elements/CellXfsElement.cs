/*
 * Reads and writes the cellXfs collection through the manager's CellXfs list. Load only pushes a
 * list context over the list onto the context stack. Save writes a count attribute equal to the
 * list's size, pushes the same kind of context, and then adds one format child element for each
 * entry.
 */
using System;
using System.Collections.Generic;
using Infragistics.Excel.Serialization.Excel2007.XLSX.Elements;
using System.Xml;
using Infragistics.Excel.FormulaUtilities.CalcEngine;
using Infragistics.Excel.FormulaUtilities;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region Class CellXfsElement

	internal class CellXfsElement : XLSXElementBase
	{
		#region Class Members

		#region LocalName

		public new const string LocalName = "cellXfs";
		public new const string QualifiedName = MSOOXML.Namespace + CellXfsElement.LocalName;

		#endregion // LocalName

		#endregion // Class Members

		#region Base Overrides

		public override XLSXElementType Type { get { return XLSXElementType.cellXfs; } }

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			ListContext<FormatInfo> context = new ListContext<FormatInfo>(manager.CellXfs);
			manager.ContextStack.Push(context);
		}

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			List<FormatInfo> cellXfs = manager.CellXfs;
			var count = cellXfs.Count;
			AddAttribute(element, "count", GetXmlString(count, DataType.Integer));

			manager.ContextStack.Push(new ListContext<FormatInfo>(cellXfs));

			// For two entries this writes count="2" and two format children; an empty list writes
			// count="0" and no children.
			for (var i = 0; i < count; i++)
				AddElement(element, FormatElement.QualifiedName);
		}

		#endregion // Base Overrides
	}

	#endregion // CellXfsElement
}
