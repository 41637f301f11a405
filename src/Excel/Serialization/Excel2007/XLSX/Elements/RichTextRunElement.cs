using System;
using System.Xml;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	/// <summary>
	/// Class for C# XML element named r in the namespace http://schemas.openxmlformats.org/spreadsheetml/2006/main.
	/// </summary>
	internal class RichTextRunElement : XLSXElementBase
	{
		#region Constants

		/// <summary>
		/// Local name of this element.  This is the original name before any adjustments were made.
		/// </summary>
		public new const string LocalName = "r";

		/// <summary>
		/// The qualified name for the namespace http://schemas.openxmlformats.org/spreadsheetml/2006/main and the local name of this element. This is the original name before any adjustments were made. 
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/spreadsheetml/2006/main/r";

		#endregion // Constants

		#region Base class overrides

		#region Type
		/// <summary>
		/// Returns XLSXElementType.r
		/// </summary>
		public override XLSXElementType Type
		{ 
			get
			{
				return XLSXElementType.r;
			}
		} 
		#endregion //Type

		#region Load
		/// <summary>
		/// Loads the element into the model.
		/// </summary>
		/// <param name="manager">The serialization manager.</param>
		/// <param name="element">The element being loaded.</param>
		/// <param name="value">The value that was found in an attribute.</param>
		protected override void Load(Excel2007WorkbookSerializationManager manager, System.Xml.XmlElement element, string value)
		{
			// Runs are only loaded while a formatted string is being built. Outside one, the
			// element is ignored and nothing is pushed.
			WorkbookSerializationManager.FormattedStringHolder holder = manager.ContextStack[typeof(WorkbookSerializationManager.FormattedStringHolder)] as WorkbookSerializationManager.FormattedStringHolder;

			if (null == holder)
				return;

			// A new run starts where the text loaded so far ends. A null string means this is the
			// first run, which starts at 0. After "Total: " (7 characters), the next run starts at
			// 7.
			int existingRunLength = 0;
			string unformattedString = holder.Value.UnformattedString;

			// retrieve existing run length if any
			if (null != unformattedString)
				existingRunLength = holder.Value.UnformattedString.Length;

			// create new run
			FormattingRun run = new FormattingRun(holder.Value, existingRunLength, manager.Workbook);
			// add it to the end of the runs collection
			holder.Value.FormattingRuns.Add(run);

			// The run's font is tied to a fresh font data object before that object is pushed, so
			// child elements can fill it from the context stack.
			WorkbookFontData fontData = new WorkbookFontData(manager.Workbook);
			run.Font.SetFontFormatting(fontData);
			manager.ContextStack.Push(fontData);

			ColorInfo colorInfo = new ColorInfo();
			manager.ContextStack.Push(colorInfo);

		} 
		#endregion //Load

		#region OnAfterLoadChildElements
		/// <summary>
		/// Called after the children of this element have been loaded.
		/// </summary>
		/// <param name="manager">The serialization manager.</param>
		/// <param name="elementCache">An element cache used during loading.</param>
		protected override void OnAfterLoadChildElements(Excel2007WorkbookSerializationManager manager, ElementDataCache elementCache)
		{
			ColorInfo colorInfo = manager.ContextStack[typeof(ColorInfo)] as ColorInfo;
			if (null == colorInfo)
				return;

			WorkbookFontData workbookFontData = manager.ContextStack[typeof(WorkbookFontData)] as WorkbookFontData;
			if (null == workbookFontData)
				return;

			// A default color leaves the font's color untouched.
			if (false == colorInfo.IsDefault)
				workbookFontData.Color = colorInfo.ResolveColor(manager);

			WorkbookSerializationManager.FormattedStringHolder holder = manager.ContextStack[typeof(WorkbookSerializationManager.FormattedStringHolder)] as WorkbookSerializationManager.FormattedStringHolder;
			if (null == holder)
				return;

			// The font data is applied to the run's font again after the children have changed it,
			// this time in its resolved form.
			FormattingRun run = holder.Value.FormattingRuns[holder.Value.FormattingRuns.Count - 1];
			run.Font.SetFontFormatting(workbookFontData.ResolvedFontData());
		} 
		#endregion //OnAfterLoadChildElements

		#region Save
		/// <summary>
		/// Saves the element to an element.
		/// </summary>
		/// <param name="manager">The serialization manager.</param>
		/// <param name="element">The element being loaded.</param>
		/// <param name="value">The value that was found in an attribute.</param>
		protected override void Save(Excel2007WorkbookSerializationManager manager, System.Xml.XmlElement element, ref string value)
		{
			// type checking
			FormattedString formattedString = manager.ContextStack[typeof(FormattedString)] as FormattedString;
			if (null == formattedString)
				return;
			// Each r element consumes one run from the list, so runs are written in list order.
			ListContext<FormattingRun> fontFormatListContext = manager.ContextStack[typeof(ListContext<FormattingRun>)] as ListContext<FormattingRun>;
			if (null == fontFormatListContext)
				return;
			// get the current item in the list before it gets consumed
			FormattingRun formattingRun = fontFormatListContext.ConsumeCurrentItem() as FormattingRun;

			// get the unformatted string from the current item.
			string unformattedString = formattingRun.UnformattedString;

			// read the fontformatting off the current item first
			if (false == formattingRun.Font.HasDefaultValue)
			{
				int fontIndex = formattingRun.Font.Element.IndexInFontCollection;
				// A font index past the manager's font list writes no rPr, and the run is saved
				// without its own formatting.
				if (manager.Fonts.Count > fontIndex)
				{
					// The font and color are pushed before rPr is added, so they are on the
					// context stack when that child is written.
					manager.ContextStack.Push(manager.Fonts[fontIndex]);

					ColorInfo colorInfo = new ColorInfo();
					colorInfo.RGB = formattingRun.Font.Color;
					manager.ContextStack.Push(colorInfo);

					// create <rPr> element if fontformatting is not default. 
					AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/rPr");
				}
			}

			// pop font format and then delegate to children
			manager.ContextStack.Push(unformattedString);
			// create <t> element
			AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/t");

		} 
		#endregion //Save

		#endregion //Base class overrides
	}
}
