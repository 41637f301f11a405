/*
 * Polygon contract: Pen, Brush and a settable Point array; IPolyline has no Brush.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IPolygon
	{
		Pen Pen { get; set; }
		Brush Brush { get; set; }

		Point[] Points { get; set; }
	}
}
