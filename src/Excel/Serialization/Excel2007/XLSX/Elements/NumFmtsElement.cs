/*
 * Writes the manager's number formats as a SpreadsheetML "numFmts" element and reads nothing from
 * it. Save pushes a list of the formats onto the context stack, then writes the count and that
 * many empty numFmt children, which line up with the list by position.
 */
using System;
using System.Xml;
using Infragistics.Excel.Serialization;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	internal class NumFmtsElement : XLSXElementBase
	{
		public const string LocalName			= "numFmts";
		public const string QualifiedName		= "http://schemas.openxmlformats.org/spreadsheetml/2006/main/" + LocalName;

		#region Base class overrides

		#region Type

		public override XLSXElementType Type
		{
			get { return XLSXElementType.numFmts; }
		}

		#endregion //Type

		#region Load

		/// <summary>
		/// Load has no body, so this element's attributes are ignored on read.
		/// </summary>
		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
		}

		#endregion //Load

		#region Save 

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			// The list is pushed before the children are added and is not popped here.
			manager.ContextStack.Push( new ListContext<NumberFormatInfo>(manager.NumberFormats) );

			int count = manager.NumberFormats.Count;
			// The count is written as a signed integer, and the same count sets how many numFmt
			// children are added.
			XmlElementBase.AddAttribute(element, "count", XmlElementBase.GetXmlString(count, DataType.Integer));
			XmlElementBase.AddElements(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/numFmt", count);
		}

		#endregion //Save 

		#endregion //Base class overrides
	}
}
