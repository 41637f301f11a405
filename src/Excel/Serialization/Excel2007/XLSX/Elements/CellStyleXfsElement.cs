/*
 * Reads and writes the cellStyleXfs collection by binding it to the manager's CellStyleXfs list.
 * Load only pushes a list context over that list onto the context stack. Save writes a count
 * attribute, pushes the same kind of context, and then adds one format child element for each list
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
	#region Class CellStyleXfsElement

	internal class CellStyleXfsElement : XLSXElementBase
	{
		#region Class Members

		#region LocalName

		public new const string LocalName = "cellStyleXfs";
		public new const string QualifiedName = MSOOXML.Namespace + CellStyleXfsElement.LocalName;

		#endregion // LocalName

		#endregion // Class Members

		#region Base Overrides

		public override XLSXElementType Type { get { return XLSXElementType.cellStyleXfs; } }

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			ListContext<FormatInfo> context = new ListContext<FormatInfo>(manager.CellStyleXfs);
			manager.ContextStack.Push(context);
		}

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			List<FormatInfo> cellStyleXfs = manager.CellStyleXfs;
			var count = cellStyleXfs.Count;
			AddAttribute(element, "count", GetXmlString(count, DataType.Integer));

			// The context is pushed before the per-entry children are added, so it is already on
			// the stack when they are created.
			manager.ContextStack.Push(new ListContext<FormatInfo>(cellStyleXfs));

			// With an empty list the count attribute is 0 and no child element is added.
			for (var i = 0; i < count; i++)
				AddElement(element, FormatElement.QualifiedName);
		}

		#endregion // Base Overrides
	}

	#endregion // CellStyleXfsElement
}
