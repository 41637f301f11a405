/*
 * Rectangle contract with Pen and Brush, position and size floats, plus Angle and Radius; it is
 * the only shape interface here with a Radius.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IRectangle
	{
		Pen Pen { get; set; }
		Brush Brush { get; set; }

		float X { get; set; }
		float Y { get; set; }
		float Width { get; set; }
		float Height { get; set; }
		float Radius { get; set; }
		float Angle { get; set; }
	}
}
