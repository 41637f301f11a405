/*
 * Arc contract: a Pen but no Brush, unlike IPie, plus settable floats X, Y, Width, Height,
 * StartAngle, EndAngle and Angle.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IArc
	{
		Pen Pen { get; set; }

		float X { get; set; }
		float Y { get; set; }
		float Width { get; set; }
		float Height { get; set; }
		float StartAngle { get; set; }
		float EndAngle { get; set; }
		float Angle { get; set; }
	}
}
