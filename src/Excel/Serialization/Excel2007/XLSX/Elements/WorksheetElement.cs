using System;
using System.Collections.Generic;
using System.Xml;
using Infragistics.Excel;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX.Elements
{
	internal class WorksheetElement : XLSXElementBase
	{
		public const string LocalName = "worksheet";
		public const string QualifiedName = "http://schemas.openxmlformats.org/spreadsheetml/2006/main/worksheet";

		internal const string RelationshipsNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
		private const string RelationshipsNamespacePrefix = "r";

		#region Base Overrides

		#region Type

		public override XLSXElementType Type
		{
			get { return XLSXElementType.worksheet; }
		}

		#endregion //Type
		
		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			Worksheet worksheet = new Worksheet(null, manager.Workbook.Worksheets);

			// The default behavior in Excel seems to be showing the indication below
			// the detail due to some code in Excel periodically verifying the settings
			// of the worksheet (like on an iteration or save).
			worksheet.ShowExpansionIndicatorBelowGroup = true;

			// A ChildDataItem on the context stack receives the new worksheet as its data; without
			// one the worksheet is only pushed below.
			ChildDataItem loadedParentChildItem = manager.ContextStack[typeof(ChildDataItem)] as ChildDataItem;
			
			if (null != loadedParentChildItem)
				loadedParentChildItem.Data = worksheet;

			// The worksheet and then its PrintOptions stay on the context stack so child elements
			// can look them up by type while they load.
			manager.ContextStack.Push(worksheet);

			manager.ContextStack.Push(worksheet.PrintOptions);

			// The base implementation is not called because it supports child attributes,
			// while a worksheet's worksheet part is really a child item, unlike other parts.
		}

		#endregion //Load

		#region OnAfterLaodChildElements

		protected override void OnAfterLoadChildElements(Excel2007WorkbookSerializationManager manager, ElementDataCache elementCache)
		{
			base.OnAfterLoadChildElements(manager, elementCache);

			Worksheet worksheet = (Worksheet)manager.ContextStack[typeof(Worksheet)];

			if (null == worksheet)
				return;

			// Call helper method to verify and cleanup any
			// invalid shape objects
			worksheet.Shapes.RemoveInvalidShapes();
		}
		#endregion //OnAfterLaodChildElements

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			Worksheet worksheet = manager.ContextStack[typeof(Worksheet)] as Worksheet;

			// Without a worksheet on the context stack nothing is written, not even the namespace
			// declaration.
			if (null == worksheet)
				return;

				// Declares the r prefix on the root element so child elements can write
				// relationship attributes with it.
				XmlElementBase.AddNamespaceDeclaration(element, RelationshipsNamespacePrefix, RelationshipsNamespace);

				// We should just add the PrintOptions type itself since when loading
				// it uses the nearest PrintOptions type
				PrintOptions printOptions = worksheet.PrintOptions;
				// Pushed before any child element is added so print settings elements can find it
				// by type.
				manager.ContextStack.Push(printOptions);

				// This is order is for the elements is defined in the schema
				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetPr");
				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/dimension");
				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetViews");
				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetFormatPr");

				if (worksheet.HasColumns)
				{
					List<WorkbookSerializationManager.ColumnBlockInfo> chunks = WorkbookSerializationManager.GetColumnBlocks(worksheet);
						
					// The cols element is written only for a non-empty block list, and that list
					// is pushed so the element can read the blocks; a null or empty list writes
					// and pushes nothing.
					if (null != chunks && chunks.Count > 0)
					{
						XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/cols");

						// Just push the result of the method since its the current chunk
						manager.ContextStack.Push(chunks);
					}
				}

				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetData");
				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/sheetCalcPr");
				
				// Custom sheet views depend on the workbook flag, not on this worksheet.
				if (manager.Workbook.HasCustomViews)
					XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/customSheetViews");
				
				if (worksheet.MergedCellsRegions.Count > 0)
					XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/mergeCells");

				if (null != worksheet.DataValidationInfo2007)
					XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/dataValidations");

				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/printOptions");

				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/pageMargins");

				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/pageSetup");
				
				XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/headerFooter");
				
				if (worksheet.Shapes.Count > 0)
					XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/drawing");

				// Comment shapes go through legacyDrawing, other shapes through drawing above.
				if (0 != worksheet.CommentShapes.Count)
					XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/legacyDrawing");

				if (null != worksheet.ImageBackground)
					XmlElementBase.AddElement(element, "http://schemas.openxmlformats.org/spreadsheetml/2006/main/picture");
		}

		#endregion //Save

		#endregion //Base Overrides

	}
}
