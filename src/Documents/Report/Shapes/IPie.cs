/*
 * Pie contract with the same float members as IArc, but adding a Brush alongside the Pen.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IPie
	{
		Pen Pen { get; set; }
		Brush Brush { get; set; }

		float X { get; set; }
		float Y { get; set; }
		float Width { get; set; }
		float Height { get; set; }
		float StartAngle { get; set; }
		float EndAngle { get; set; }
		float Angle { get; set; }
	}
}
