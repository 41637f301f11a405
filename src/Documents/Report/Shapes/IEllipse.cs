/*
 * Ellipse contract with both Pen and Brush, settable X, Y, Width and Height, and an Angle float.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IEllipse
	{
		Pen Pen { get; set; }
		Brush Brush { get; set; }

		float X { get; set; }
		float Y { get; set; }
		float Width { get; set; }
		float Height { get; set; }
		float Angle { get; set; }
	}
}
