/*
 * Handles the spreadsheetDrawing from element, which is the start corner of a cell anchor. Load
 * and Save both point the anchor's CurrentCellPos at CellPosFrom. Position elements such as rowOff
 * then read and write the from corner through CurrentCellPos. ToElement does the same with
 * CellPosTo. Load expects the CellAnchor that OneCellAnchorElement.Load pushes onto the context
 * stack. Save expects a WorksheetShape on that stack.
 */
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	#region FromElement class

	internal class FromElement : ToFromElementBase
	{
		#region Constants

		public const string LocalName = "from";

		public const string QualifiedName = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		#endregion Constants

		#region Base Class Overrides

		#region ElementName

		public override string ElementName
		{ get { return FromElement.QualifiedName; } }

		#endregion ElementName

		#region Load

		protected override void Load( Excel2007WorkbookSerializationManager manager, XmlElement element, string value )
		{
			CellAnchor cellAnchor = manager.ContextStack[ typeof( CellAnchor ) ] as CellAnchor;

			// There is no null check here. If no CellAnchor is on the context stack, this
			// dereference throws.
			cellAnchor.CurrentCellPos = cellAnchor.CellPosFrom;
		}

		#endregion Load

		#region Save

		protected override void Save( Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value )
		{
			WorksheetShape drawingShape = manager.ContextStack[ typeof( WorksheetShape ) ] as WorksheetShape;
			WorksheetShapeSerializationManager drawingShapeManager = 
				drawingShape.Excel2007ShapeSerializationManager;

			// This must run before base.Save, which adds the col, colOff, row and rowOff children
			// whose Save reads CurrentCellPos.
			drawingShapeManager.CellAnchor.CurrentCellPos = drawingShapeManager.CellAnchor.CellPosFrom;

			base.Save( manager, element, ref value );
		}

		#endregion Save

		#endregion Base Class Overrides
	}

	#endregion FromElement class
}
