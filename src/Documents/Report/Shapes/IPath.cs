/*
 * Path contract with Pen and Brush, built by calls: MoveTo and LineTo take one point, CurveTo
 * three, ClosePath none.
 */
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IPath
	{
		Pen Pen { get; set; }
		Brush Brush { get; set; }

		void MoveTo( float x, float y );
		void LineTo( float x, float y );
		void CurveTo( float x1, float y1, float x2, float y2, float x3, float y3 );
		void ClosePath();
	}
}
