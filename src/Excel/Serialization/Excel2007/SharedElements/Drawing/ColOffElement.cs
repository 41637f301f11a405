/*
 * Carries the column offset of a cell-anchor position between XML text and a CellAnchor. Load
 * takes the CellAnchor from the manager's context stack and stores the parsed long as the
 * ColOffset of CurrentCellPos. Save reaches the anchor through the WorksheetShape on the context
 * stack and its Excel 2007 shape serialization manager, and writes the offset as text. The lookups
 * match ColElement and DrawingMLRowElement, which fill the column and row of the same position.
 */
using System.Xml;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	/// <summary>
    /// Represents the the /xl/worksheets/sheet?.xml/ws/colOff element
	/// </summary>
	internal class ColOffElement : XmlElementBase
	{
		#region Constants (Public)

		/// <summary>
		/// The name of the element
		/// </summary>
		public new const string LocalName = @"colOff";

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
            // The anchor is found by its type key on the context stack.
            CellAnchor cellAnchor = manager.ContextStack[typeof(CellAnchor)] as CellAnchor;

            // When no CellAnchor is in context, the element is ignored and the offset keeps its
            // previous value.
            if (cellAnchor == null)
                return;

            // GetValue is asked for a long, with 0 as its third argument.
            object longValue = GetValue(value, DataType.Long, 0);

            // The unboxing cast succeeds only if the returned object is a boxed long; a boxed int
            // or another type would throw InvalidCastException.
            cellAnchor.CurrentCellPos.ColOffset = (long)longValue;
        }

            #endregion //Load

            #region Save

        protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element, ref string value)
        {
            // Save uses the shape being saved, not a CellAnchor on the stack, to find the anchor.
            WorksheetShape worksheetShape = manager.ContextStack[typeof(WorksheetShape)] as WorksheetShape;

            WorksheetShapeSerializationManager shapeSerializationManager = worksheetShape.Excel2007ShapeSerializationManager;

            CellAnchor cellAnchor = shapeSerializationManager.CellAnchor;

            // The long is written in its plain text form; for example, an offset of 190500 becomes
            // "190500".
            value = cellAnchor.CurrentCellPos.ColOffset.ToString();
        }

            #endregion //Save

        #endregion //Overrides
	}
}
