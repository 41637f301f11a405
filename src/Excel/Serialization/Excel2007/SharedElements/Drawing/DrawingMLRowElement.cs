/*
 * Carries the row index of a cell-anchor position between XML text and a CellAnchor. Load takes
 * the CellAnchor from the manager's context stack and stores the parsed integer as the Row of
 * CurrentCellPos. Save reaches the anchor through the WorksheetShape on the context stack and its
 * Excel 2007 shape serialization manager, and writes the row as text. The class name differs from
 * the local name "row", but ElementName returns the qualified name built from that local name.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/row element
	/// </summary>
	internal class DrawingMLRowElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"row";

		/// <summary>
		/// The qualified name of the element element
		/// </summary>
		public new const string QualifiedName = @"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/" + LocalName;

		#endregion //Constants (Public)

		#region Base Class Overrides
 
			#region ElementName

		public override string ElementName
		{
			get { return QualifiedName; }
		}

			#endregion //ElementName 

		#endregion //Base Class Overrides

        #region Overrides

            #region Load

        protected override void Load(Excel2007WorkbookSerializationManager manager, XmlElement element, string value)
        {
            // The anchor is looked up by its type key on the context stack.
            CellAnchor cellAnchor = manager.ContextStack[typeof(CellAnchor)] as CellAnchor;

            // When no CellAnchor is in context, the element is skipped and Row keeps its previous
            // value.
            if (cellAnchor == null)
                return;
            
            // GetValue is asked for the integer data type with 0 as its third argument. The boxed
            // result is converted by Utilities.ToInteger.
            object intValue = GetValue(value, DataType.Integer, 0);

            cellAnchor.CurrentCellPos.Row = Utilities.ToInteger(intValue);
        }

            #endregion //Load

            #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // Save goes through the shape being saved rather than a CellAnchor on the stack.
            WorksheetShape worksheetShape = manager.ContextStack[typeof(WorksheetShape)] as WorksheetShape;

            WorksheetShapeSerializationManager shapeSerializationManager = worksheetShape.Excel2007ShapeSerializationManager;

            CellAnchor cellAnchor = shapeSerializationManager.CellAnchor;

            // The row is written in its plain text form; for example, row 12 becomes "12".
            value = cellAnchor.CurrentCellPos.Row.ToString();
        }

            #endregion //Save

        #endregion //Overrides
	}
}
