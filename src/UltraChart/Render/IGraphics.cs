/*
 * Wraps the GDI+ drawing calls the chart uses behind one interface: fills, outlines, images, text
 * and its measurement, clipping, transforms and smoothing. The underlying Graphics object is still
 * exposed through a settable property.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// Summary description for IGraphics.
	/// Just provides a simple wrapper to the Graphics object.  This is done so that
	/// we can control the usage of the Graphics object in the future, if need be.
	/// </summary>
	internal interface IGraphics
	{
		/// <summary>
		/// Fill and draw calls come in both int and float coordinate overloads, so callers can pass
		/// Point or PointF data without converting it first.
		/// </summary>
		void FillPolygon(Brush brush, PointF[] points);
		void FillEllipse(Brush brush, float x, float y, float width, float height);
		void FillPolygon(Brush brush, Point[] points, FillMode fillMode);
		void FillPie(Brush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);
		void FillPath(Brush brush, GraphicsPath path);
		void FillRectangle(Brush brush, Rectangle rect);
		void FillEllipse(Brush brush, int x, int y, int width, int height);
		/// <summary>
		/// The source rectangle picks the part of the image to draw, and that part is scaled into
		/// the destination rectangle, measured in srcUnit.
		/// </summary>
		void DrawImage(Image image, RectangleF destRect, RectangleF srcRect, GraphicsUnit srcUnit);
		void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit);
		void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
		void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format);
		void DrawLines(Pen pen, Point[] points);
		void DrawLine(Pen pen, Point pt1, Point pt2);
		void DrawPath(Pen pen, GraphicsPath path);
		void DrawImage(Image image, int x, int y, int width, int height);
		void DrawEllipse(Pen pen, int x, int y, int width, int height);
		void DrawPie(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle);
		void DrawString(string s, Font font, Brush brush, float x, float y);
		void DrawPolygon(Pen pen, Point[] points);
		/// <summary>
		/// This overload adds an ImageAttributes argument, which can change image colors as the
		/// image is drawn.
		/// </summary>
		void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit, ImageAttributes imageAttr);
		void DrawImageUnscaled(Image image, Rectangle rect);
		void DrawRectangle(Pen pen, Rectangle rect);
		void DrawArc(Pen pen, float x, float y, float width, float height, float 	startAngle, float sweepAngle);
		void DrawPolygon(Pen pen, PointF[] points);
		void DrawEllipse(Pen pen, float x, float y, float width, float height);
		void DrawLine(Pen pen, float x1, float y1, float x2, float y2);
		/// <summary>
		/// Dispose is declared here directly instead of by inheriting IDisposable, so a variable of
		/// this interface type cannot be used in a using statement.
		/// </summary>
		void Dispose();
		void SetClip(Rectangle rect);
		Region Clip { get; set; }
		SizeF MeasureString(string text, Font font);
		void SetClip(GraphicsPath path);
		void SetClip(GraphicsPath path, CombineMode combineMode);
		Matrix Transform { get; set; }
		SizeF MeasureString(string text, Font font, int width, StringFormat format);
		void ResetTransform();
		/// <summary>
		/// The CombineMode argument sets how the region is joined with the clip already in place,
		/// for example intersected or replaced.
		/// </summary>
		void SetClip(Region region, CombineMode combineMode);
		void ResetClip();
		SmoothingMode SmoothingMode { get; set; }
		/// <summary>
		/// MatrixOrder sets whether the matrix is applied before or after the current Transform,
		/// and the order changes the result when rotation and translation are mixed.
		/// </summary>
		void MultiplyTransform(Matrix matrix, MatrixOrder order);
        
        /// <summary>
        /// Callers who use this Graphics object directly skip the wrapper's methods.
        /// </summary>
        Graphics Graphics
        {
            get;
            set;
        }
	}
}
