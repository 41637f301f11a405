/*
 * Moves the row offset of the anchor corner that FromElement or ToElement selected most recently.
 * Load parses the element's text as a long and stores it in CurrentCellPos.RowOffset of the
 * CellAnchor on the context stack. Save writes that field from the shape's serialization-manager
 * anchor back out as the element's text.
 */
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;
using DataType	= Infragistics.Excel.Serialization.Excel2007.Excel2007WorkbookSerializationManagerBase.DataType;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	#region RowOffElement class
	
	internal class RowOffElement : XmlElementBase
	{
		#region Constants

		public const string LocalName = "rowOff";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
			{ get { return RowOffElement.QualifiedName; } }

		#endregion ElementName

		#region Load

		protected override void Load(Excel2007WorkbookSerializationManager manager, 
									XmlElement element, 
									string value)
		{
			CellAnchor cellAnchor = manager.ContextStack[ typeof( CellAnchor ) ] as CellAnchor;

			// If rowOff is loaded with no CellAnchor on the context stack, it is skipped quietly
			// rather than throwing.
			if ( null == cellAnchor )
				return;

			// The text is parsed as DataType.Long. For example, the text "12700" stores 12700 into
			// the current corner's RowOffset.
			long rowOffset = (long)XmlElementBase.GetValue( value, 
															DataType.Long, 
															(object)0 );

			cellAnchor.CurrentCellPos.RowOffset = rowOffset;
		}

		#endregion Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager,
									XmlElement element,
									ref string value)
		{
			WorksheetShape drawingShape = manager.ContextStack[ typeof( WorksheetShape ) ] as WorksheetShape;
			WorksheetShapeSerializationManager drawingShapeManager = 
				drawingShape.Excel2007ShapeSerializationManager;
			CellAnchor cellAnchor = drawingShapeManager.CellAnchor;

			// The offset is returned through the value parameter, so it becomes the element's
			// text, not an attribute. Which corner it comes from depends on the CurrentCellPos set
			// by the enclosing from or to element.
			value = cellAnchor.CurrentCellPos.RowOffset.ToString();
		}

		#endregion Save

		#endregion Base Class Overrides
	}

	#endregion RowOffElement class

}
