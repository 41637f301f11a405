/*
 * Writes the fonts collection of the styles part: a count attribute holding the number of fonts
 * the manager has, then one font child per font. Loading reads no attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region FontsElement

	internal class FontsElement : XLSXElementBase
	{
		#region Member Variables

		public const string LocalName = "fonts";
		public const string QualifiedName =
			Excel2007WorkbookSerializationManager.XLSXNamespaceURI +
			Excel2007WorkbookSerializationManager.NamespaceSeperator +
			LocalName;


		#endregion //Member Variables

		#region Base Overrides

		#region Type

		public override XLSXElementType Type { get { return XLSXElementType.fonts; } }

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
			List<WorkbookFontData> fonts = manager.Fonts;
			int fontCount = fonts.Count;

			XmlElementBase.AddAttribute(element, "count", XmlElementBase.GetXmlString(fontCount, DataType.Integer));

			// The font list is pushed as a list context so that each font child can consume the
			// next font in order. For 3 fonts, count="3" is written and three font elements are
			// added, each taking one item.
			manager.ContextStack.Push(new ListContext<WorkbookFontData>(fonts));

			for (int i = 0; i < fontCount; i++)
			{
				XmlElementBase.AddElement(element, FontElement.QualifiedName);
			}
		}

		#endregion //Save

		#endregion //Base Overrides
	}

	#endregion // FontsElement
}
