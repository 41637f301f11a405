/*
 * Carries the column index of a cell-anchor position between XML text and a CellAnchor. Load finds
 * a CellAnchor on the manager's context stack by its type and stores the parsed integer as the
 * column of CurrentCellPos. Save reaches a CellAnchor through the WorksheetShape on the context
 * stack and that shape's Excel 2007 shape serialization manager, and writes the column as text.
 * DrawingMLRowElement and ColOffElement use the same lookups to fill Row and ColOffset of the same
 * CurrentCellPos.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/col element
	/// </summary>
	internal class ColElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"col";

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
            // The lookup is keyed by type, so it finds the CellAnchor registered under
            // typeof(CellAnchor), if any.
            CellAnchor cellAnchor = manager.ContextStack[typeof(CellAnchor)] as CellAnchor;

            // With no CellAnchor in context the element is skipped and the position is left
            // unchanged.
            if (cellAnchor == null)
                return;
            
            // GetValue is asked for the integer data type with 0 as its third argument. The result
            // comes back as an object, so it is converted by Utilities.ToInteger.
            object intValue = GetValue(value, DataType.Integer, 0);

            cellAnchor.CurrentCellPos.Col = Utilities.ToInteger(intValue);
        }

            #endregion //Load

            #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // Save locates the anchor differently from Load: it goes through the shape being saved
            // rather than a CellAnchor on the stack.
            WorksheetShape worksheetShape = manager.ContextStack[typeof(WorksheetShape)] as WorksheetShape;

            WorksheetShapeSerializationManager shapeSerializationManager = worksheetShape.Excel2007ShapeSerializationManager;

            CellAnchor cellAnchor = shapeSerializationManager.CellAnchor;

            // The integer is written in its plain text form; for example, column 3 becomes "3".
            value = cellAnchor.CurrentCellPos.Col.ToString();
        }

            #endregion //Save

        #endregion //Overrides
	}
}
