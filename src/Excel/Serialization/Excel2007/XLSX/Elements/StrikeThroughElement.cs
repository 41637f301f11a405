/*
 * Reads and writes the strike setting of the font currently on the manager's context stack; both
 * directions do nothing when no font is found there.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region StrikeThroughElement

	internal class StrikeThroughElement : XLSXElementBase
	{
		#region Member Variables

		public const string LocalName = "strike";
		public const string QualifiedName =
			Excel2007WorkbookSerializationManager.XLSXNamespaceURI +
			Excel2007WorkbookSerializationManager.NamespaceSeperator +
			LocalName;

		public const string ValAttributeName = "val";

		#endregion //Member Variables

		#region Base Overrides

		#region Type

		public override XLSXElementType Type { get { return XLSXElementType.strike; } }

		#endregion // Type

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			IWorkbookFont font = (IWorkbookFont) manager.ContextStack[typeof(IWorkbookFont)];
			if (font == null)
				return;

			// Only the val attribute is read. For example, <strike/> on a font still at Default
			// ends as True, and <strike val="0"/> ends as False.
			foreach (XmlAttribute attribute in element.Attributes)
			{
				string attributeName = XmlElementBase.GetQualifiedAttributeName(attribute);
				switch (attributeName)
				{
					case ValAttributeName:
						// A parsed true sets Strikeout to True and anything else sets False, so an
						// explicit val always leaves a non-Default value that the check after the
						// loop keeps.
						bool setting = (bool) XmlElementBase.GetAttributeValue(attribute, DataType.Boolean, true);

						if (setting)
							font.Strikeout = ExcelDefaultableBoolean.True;
						else
							font.Strikeout = ExcelDefaultableBoolean.False;
						break;
				}
			}

			// If no val was specified, the attribute only specified on the element,
			// that itself means strike through is set to true
			if (font.Strikeout == ExcelDefaultableBoolean.Default)
				font.Strikeout = ExcelDefaultableBoolean.True;
		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			IWorkbookFont font = (IWorkbookFont)manager.ContextStack[typeof(IWorkbookFont)];
			if (font != null)
			{
				// On save, val="false" is written only for False or Default. For True, the element
				// carries no val, which Load reads back as true.
				if (font.Strikeout == ExcelDefaultableBoolean.False || font.Strikeout == ExcelDefaultableBoolean.Default)
					XmlElementBase.AddAttribute(element, ValAttributeName, XmlElementBase.GetXmlString(false, DataType.Boolean));
			}
		}

		#endregion //Save

		#endregion //Base Overrides
	}

	#endregion // StrikeThroughElement
}
