/*
 * Label contract: Font and Brush, a string Text placed at X and Y, and an Angle.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ILabel
	{
		Font Font { get; set; }
		Brush Brush { get; set; }
		
		float X { get; set; }
		float Y { get; set; }
		string Text { get; set; }
		float Angle { get; set; }
	}
}
