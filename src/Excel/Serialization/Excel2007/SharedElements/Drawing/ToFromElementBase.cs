/*
 * Base class shared by the from and to elements. ElementName throws NotSupportedException, so
 * every subclass has to override it. Load does nothing. Save adds the four position children that
 * describe a cell corner. Subclasses set CurrentCellPos before calling base.Save, so those
 * children write the intended corner.
 */
using System;
using System.Xml;
using Infragistics.Excel;
using Infragistics.Excel.Serialization.Excel2007;

namespace Infragistics.Excel.Serialization.Excel2007.SharedElements.Drawing
{
	#region ToFromElementBase class

	internal class ToFromElementBase : XmlElementBase
	{
		#region Base Class Overrides

		#region ElementName

		public override string ElementName
		{ get { throw new NotSupportedException( "This should have been overridden." ); } }
		
		#endregion ElementName

		#region Load
		
		protected override void Load(Excel2007WorkbookSerializationManager manager, 
									XmlElement element, 
									string value)
		{
		}

		#endregion Load

		#region Save

		protected override void Save(Excel2007WorkbookSerializationManager manager, XmlElement element,
			ref string value)
		{
			// The children are added in the order col, colOff, row, rowOff. This is the sequence
			// the spreadsheetDrawing marker type requires, so reordering these calls would produce
			// out-of-order XML.
			XmlElementBase.AddElement( element, "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/col" );
			XmlElementBase.AddElement( element, "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/colOff" );
			XmlElementBase.AddElement( element, "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/row" );
			XmlElementBase.AddElement( element, "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing/rowOff" );
		}

		#endregion Save 

		#endregion Base Class Overrides
	}

	#endregion ToFromElementBase class

}
