using System;
using System.Xml;
using System.Collections.Generic;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.LegacyDrawing
{
	#region XmlLegacyElement Class

	/// <summary>
	/// Root of the legacy drawing part that holds the comment shapes of one worksheet.
	/// </summary>
	internal class XmlLegacyElement : XmlElementBase
	{
		public const string LocalName = "xml";
		public const string QualifiedName = "xml";
		
		#region ElementName

		public override string ElementName
		{
			get
			{
				return XmlLegacyElement.QualifiedName;
			}
		}

		#endregion //ElementName

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
		{
			// Create a list to store the LegacyShapeDatas
			ChildDataItem item = manager.ContextStack[typeof(ChildDataItem)] as ChildDataItem;
			List<LegacyShapeData> legacyShapes = new List<LegacyShapeData>();
			// The list is attached even when no ChildDataItem exists, so the context below still
			// collects shapes.
			if (item != null)
				item.Data = legacyShapes;

			// Push in a new LegacyShape contextItem
			ListContext<LegacyShapeData> context = new ListContext<LegacyShapeData>(legacyShapes);
			// The context is pushed here and is not popped in this method.
			manager.ContextStack.Push(context);
		}

		#endregion //Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
		{
			Worksheet worksheet = manager.ContextStack[typeof(Worksheet)] as Worksheet;

			// Nothing is written without a Worksheet on the context stack.
			if (worksheet == null)
				return;

			// Add in the namespace declarations for vml, office and excel
            XmlElementBase.AddNamespaceDeclaration(element, "v", "urn:schemas-microsoft-com:vml");
            // The child elements use the v, o and x prefixes, so they are declared once on the
            // root.
            XmlElementBase.AddNamespaceDeclaration(element, "o", "urn:schemas-microsoft-com:office:office");
            XmlElementBase.AddNamespaceDeclaration(element, "x", "urn:schemas-microsoft-com:office:excel");

            // Create a list to store the LegacyShapeDatas
			List<LegacyShapeData> legacyShapes = new List<LegacyShapeData>();

            // One LegacyShapeData per comment, kept in the order of CommentShapes.
            foreach (WorksheetCellComment comment in worksheet.CommentShapes)
            {
                // Create a new LegacyShapeData
                LegacyShapeData shapeData = new LegacyShapeData();

                // Initialize the anchor data from the comment's dimensions
                shapeData.InitializeAnchorData(comment);

                // Set the hidden attributes based on whether the row and column of the comment's cell are hidden or not
                shapeData.ColHidden = worksheet.IsColumnHidden(comment.Cell.ColumnIndex);
                shapeData.ColumnIndex = comment.Cell.ColumnIndex;
				shapeData.RowHidden = worksheet.IsRowHidden(comment.Cell.RowIndex);
				shapeData.RowIndex = comment.Cell.RowIndex;
                // ShapeId is narrowed to int.
                shapeData.ShapeId =(int)comment.ShapeId;
                shapeData.Visible = comment.Visible;

                // Add the LegacyShapeData to the list
                legacyShapes.Add(shapeData);
            }

            // Push in a new LegacyShape contextItem
			ListContext<LegacyShapeData> context = new ListContext<LegacyShapeData>(legacyShapes);
			// The context is pushed before the child elements are added and is not popped in this
			// method.
			manager.ContextStack.Push(context);

            XmlElementBase.AddElement(element, "urn:schemas-microsoft-com:vml/shapetype");
			// The number of shape elements equals the number of list entries, since both come from
			// CommentShapes.
			XmlElementBase.AddElements(element, "urn:schemas-microsoft-com:vml/shape", worksheet.CommentShapes.Count);
		}

		#endregion //Save

	} 

	#endregion //XmlLegacyElement Class
}
