/*
 * Polyline contract with a Pen and a settable Point array, but no Brush.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IPolyline
	{
		Pen Pen { get; set; }

		Point[] Points { get; set; }
	}
}
