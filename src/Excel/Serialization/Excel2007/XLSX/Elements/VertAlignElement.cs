/*
 * Copies a font's superscript/subscript style to and from the val attribute of a vertAlign
 * element. Both directions take the font from the serialization manager's context stack, so a font
 * must already be pushed there by surrounding code. When no font is present, nothing is read or
 * written.
 */
using System;
using System.Xml;
using Infragistics.Excel;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	internal class VertAlignElement : XLSXElementBase
	{
		#region Base Overrides

		#region Type
		public override XLSXElementType Type
		{
			get
			{
				return XLSXElementType.vertAlign;
			}
		} 
		#endregion //Type

		#region Load
		protected override void Load(
			Excel2007WorkbookSerializationManager manager, 
			XmlElement element, 
			string value)
		{
			// The font is looked up by its IWorkbookFont type key; a null result means this
			// element has no font to apply to, so it is skipped.
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[typeof(IWorkbookFont)];
			if (font == null)
				return;

			foreach (XmlAttribute attribute in element.Attributes)
			{
				// Attributes are matched by qualified name, so a val carrying a namespace prefix
				// would not match "val".
				string attibuteName = GetQualifiedAttributeName(attribute);

				if (ValAttributeName == attibuteName)
				{
					// The attribute text is parsed as ST_VerticalAlignRun with baseline as the
					// fallback value, and the result is cast straight to the font's style type.
					FontSuperscriptSubscriptStyle style = (FontSuperscriptSubscriptStyle)GetAttributeValue(attribute,
						DataType.ST_VerticalAlignRun, ST_VerticalAlignRun.baseline);

					font.SuperscriptSubscriptStyle = style;
				}
			}
		} 
		#endregion //Load

		#region Save
		protected override void Save(
			Excel2007WorkbookSerializationManager manager, 
			XmlElement element, 
			ref string value)
		{
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[typeof(IWorkbookFont)];
			if (font == null)
				return;

			// val is written unconditionally, so even a baseline style produces the attribute.
			AddAttribute(element, ValAttributeName,
				GetXmlString(font.SuperscriptSubscriptStyle, DataType.ST_VerticalAlignRun));
		} 
		#endregion //Save 

		#endregion //Base Overrides

		#region Constants

		public const string LocalName = "vertAlign";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/vertAlign";

		public const string ValAttributeName = "val";
		#endregion //Constants
	}
}
