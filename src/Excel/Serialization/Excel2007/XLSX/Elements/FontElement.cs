/*
 * Reads and writes one font of the workbook styles. Load pushes a new WorkbookFontData and a
 * ColorInfo onto the manager's context stack for child elements to fill in. Once the children are
 * read, OnAfterLoadChildElements copies the color into the font and registers the font with the
 * manager. Save takes the next font from a list context, or else the font on the stack, and adds a
 * child for each non-default setting plus size, color, name and family.
 */
using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	#region FontElement

	internal class FontElement : XLSXElementBase
	{
		#region Member Variables

		public const string LocalName = "font";
		public const string QualifiedName =
			Excel2007WorkbookSerializationManager.XLSXNamespaceURI +
			Excel2007WorkbookSerializationManager.NamespaceSeperator +
			LocalName;


		#endregion //Member Variables

		#region Base Overrides

		#region Type

		public override XLSXElementType Type { get { return XLSXElementType.font; } }

		#endregion // Type

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			// No attributes to handle
			WorkbookFontData fontData = new WorkbookFontData(manager.Workbook);
			manager.ContextStack.Push(fontData);

			ColorInfo color = new ColorInfo();
			manager.ContextStack.Push(color);
		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			IWorkbookFont font = null;

			// First look to see if we were called from the FontsElement
			ListContext<WorkbookFontData> fontList = manager.ContextStack[typeof(ListContext<WorkbookFontData>)] as ListContext<WorkbookFontData>;
			if (fontList != null)
			{
				// Each call consumes one font in list order, so the font elements written must
				// match the list one to one.
				font = fontList.ConsumeCurrentItem() as IWorkbookFont;
			}

			// Otherwise, look to see if the IWorkbookFont is in the context stack
			if (font == null)
			{
				font = (IWorkbookFont)manager.ContextStack[typeof(IWorkbookFont)];
			}


			if (font != null)
			{
				// Even though we don't support the sub-elements contained
				// within the font element, we must properly define elements
				// with values different than the default values.  
				if (font.Bold == ExcelDefaultableBoolean.True)
					XmlElementBase.AddElement(element, BoldElement.QualifiedName);

				// Default and None both mean no underline, so the element is written only for a
				// real style; superscript/subscript below works the same way.
				if (font.UnderlineStyle != FontUnderlineStyle.Default && font.UnderlineStyle != FontUnderlineStyle.None)
					XmlElementBase.AddElement(element, UnderlineElement.QualifiedName);

				if (font.Italic == ExcelDefaultableBoolean.True)
					XmlElementBase.AddElement(element, ItalicElement.QualifiedName);

				if (font.Strikeout == ExcelDefaultableBoolean.True)
					XmlElementBase.AddElement(element, StrikeThroughElement.QualifiedName);

				if (font.SuperscriptSubscriptStyle != FontSuperscriptSubscriptStyle.Default && font.SuperscriptSubscriptStyle != FontSuperscriptSubscriptStyle.None)
					XmlElementBase.AddElement(element, VerticalAlignElement.QualifiedName);

				// Always add the FontSize element
				XmlElementBase.AddElement(element, FontSizeElement.QualifiedName);


				ColorInfo colorInfo = new ColorInfo();
				WorkbookFontData fontData = font as WorkbookFontData;
				if (fontData != null)
				{
					// A ColorIndex other than 32767 is written as an indexed color; 32767 leaves
					// Indexed null, which is the automatic color.
					if (fontData.ColorIndex != 32767)
						colorInfo.Indexed = System.Convert.ToUInt32(fontData.ColorIndex);
					else
						colorInfo.Indexed = null; // keep this as null for automatic
				}

				if (font.Color != System.Drawing.Color.Empty)
					colorInfo.RGB = font.Color;

				// Font and color info are pushed after the bold through size elements are added
				// and just before the color element is added.
				manager.ContextStack.Push(font);
				manager.ContextStack.Push(colorInfo);
				XmlElementBase.AddElement(element, ColorElement.QualifiedName);

				XmlElementBase.AddElement(element, FontNameElement.QualifiedName);
				XmlElementBase.AddElement(element, FontFamilyElement.QualifiedName);
			}
		}
		#endregion //Save
		
		#region OnAfterLoadChildElements
		protected override void OnAfterLoadChildElements(Excel2007WorkbookSerializationManager manager, ElementDataCache elementCache)
		{
			// If either object pushed by Load is missing, the font is not registered.
			WorkbookFontData fontData = (WorkbookFontData)manager.ContextStack[typeof(WorkbookFontData)];
			if (fontData == null)
				return;

			ColorInfo colorInfo = (ColorInfo)manager.ContextStack[typeof(ColorInfo)];
			if (colorInfo == null)
				return;

			// ColorIndex changes only when the color element supplied an index, and it is set
			// before the RGB color is resolved.
			uint? id = colorInfo.Indexed;
			if (id.HasValue)
				fontData.ColorIndex = (int)id.Value;

			fontData.Color = colorInfo.ResolveColor(manager, true);

			// The first font read, while manager.Fonts is still empty, becomes the workbook's
			// default font; later fonts take positions in the order their elements appear.
			if (manager.Fonts.Count == 0)
				manager.Workbook.Fonts.DefaultElement = fontData;

			manager.Fonts.Add(fontData);

			// Set the formatting so that the settings applied through the direct properties are preserved.
			//
			fontData.SetFontFormatting(fontData.ResolvedFontData());
		}
		#endregion //OnAfterLoadChildElements

		#endregion //Base Overrides
	}

	#endregion // FontElement
}
