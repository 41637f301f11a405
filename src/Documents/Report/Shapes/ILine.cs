/*
 * Line contract with a Pen, no Brush, and coordinate pairs X1, Y1 and X2, Y2 as floats.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ILine
	{
		Pen Pen { get; set; }

		float X1 { get; set; }
		float Y1 { get; set; }
		float X2 { get; set; }
		float Y2 { get; set; }
	}
}
