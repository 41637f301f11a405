using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// The surface the chart renderers draw on. This one draws straight onto a GDI+ Graphics, so
	/// the chart ends up as an image; the vector outputs derive from it and write each call to
	/// their own document as well.
	/// </summary>
	internal class GraphicsImage : IDisposable
	{
		/// <summary>
		/// The GDI+ surface drawn on.
		/// </summary>
		internal Graphics graphics;

		private Bitmap ownBitmap;
		private Graphics ownGraphics;

		/// <summary>
		/// Starts on a 1 by 1 pixel surface of its own, enough to measure text on; setting
		/// <see cref="Graphics"/> moves it to the real surface.
		/// </summary>
		public GraphicsImage()
		{
			this.ownBitmap = new Bitmap(1, 1);
			this.ownGraphics = Graphics.FromImage(this.ownBitmap);
			this.graphics = this.ownGraphics;
		}

		/// <summary>
		/// The GDI+ surface drawn on.
		/// </summary>
		public virtual Graphics Graphics
		{
			get { return this.graphics; }
			set
			{
				this.ReleaseOwnSurface();
				this.graphics = value;
			}
		}

		private void ReleaseOwnSurface()
		{
			if (this.ownGraphics != null)
			{
				this.ownGraphics.Dispose();
				this.ownGraphics = null;
			}
			if (this.ownBitmap != null)
			{
				this.ownBitmap.Dispose();
				this.ownBitmap = null;
			}
		}

		/// <summary>
		/// The clip region of the surface.
		/// </summary>
		public virtual Region Clip
		{
			get { return this.graphics.Clip; }
			set { this.graphics.Clip = value; }
		}

		/// <summary>
		/// The smoothing mode of the surface.
		/// </summary>
		public virtual SmoothingMode SmoothingMode
		{
			get { return this.graphics.SmoothingMode; }
			set { this.graphics.SmoothingMode = value; }
		}

		/// <summary>
		/// Removes the clip.
		/// </summary>
		public virtual void ResetClip()
		{
			this.graphics.ResetClip();
		}

		/// <summary>
		/// Removes the transform.
		/// </summary>
		public virtual void ResetTransform()
		{
			this.graphics.ResetTransform();
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawArc"/>.</summary>
		public virtual void DrawArc(Pen pen, Rectangle rect, float startAngle, float sweepAngle)
		{
			this.graphics.DrawArc(pen, rect, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawArc"/>.</summary>
		public virtual void DrawArc(Pen pen, RectangleF rect, float startAngle, float sweepAngle)
		{
			this.graphics.DrawArc(pen, rect, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawArc"/>.</summary>
		public virtual void DrawArc(Pen pen, int x, int y, int width, int height, int startAngle, int sweepAngle)
		{
			this.graphics.DrawArc(pen, x, y, width, height, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawArc"/>.</summary>
		public virtual void DrawArc(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle)
		{
			this.graphics.DrawArc(pen, x, y, width, height, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawEllipse"/>.</summary>
		public virtual void DrawEllipse(Pen pen, Rectangle rect)
		{
			this.graphics.DrawEllipse(pen, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawEllipse"/>.</summary>
		public virtual void DrawEllipse(Pen pen, RectangleF rect)
		{
			this.graphics.DrawEllipse(pen, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawEllipse"/>.</summary>
		public virtual void DrawEllipse(Pen pen, int x, int y, int width, int height)
		{
			this.graphics.DrawEllipse(pen, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawEllipse"/>.</summary>
		public virtual void DrawEllipse(Pen pen, float x, float y, float width, float height)
		{
			this.graphics.DrawEllipse(pen, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, Point point)
		{
			this.graphics.DrawImage(image, point);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, PointF point)
		{
			this.graphics.DrawImage(image, point);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, int x, int y)
		{
			this.graphics.DrawImage(image, x, y);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, float x, float y)
		{
			this.graphics.DrawImage(image, x, y);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, Rectangle rect)
		{
			this.graphics.DrawImage(image, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, RectangleF rect)
		{
			this.graphics.DrawImage(image, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, int x, int y, int width, int height)
		{
			this.graphics.DrawImage(image, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, float x, float y, float width, float height)
		{
			this.graphics.DrawImage(image, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, Rectangle destRect, Rectangle srcRect, GraphicsUnit srcUnit)
		{
			this.graphics.DrawImage(image, destRect, srcRect, srcUnit);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit)
		{
			this.graphics.DrawImage(image, destRect, srcX, srcY, srcWidth, srcHeight, srcUnit);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit srcUnit, System.Drawing.Imaging.ImageAttributes imageAttr)
		{
			this.graphics.DrawImage(image, destRect, srcX, srcY, srcWidth, srcHeight, srcUnit, imageAttr);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, RectangleF destRect, RectangleF srcRect, GraphicsUnit srcUnit)
		{
			this.graphics.DrawImage(image, destRect, srcRect, srcUnit);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, Point[] destPoints)
		{
			this.graphics.DrawImage(image, destPoints);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImage"/>.</summary>
		public virtual void DrawImage(Image image, PointF[] destPoints)
		{
			this.graphics.DrawImage(image, destPoints);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImageUnscaled"/>.</summary>
		public virtual void DrawImageUnscaled(Image image, Point point)
		{
			this.graphics.DrawImageUnscaled(image, point);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImageUnscaled"/>.</summary>
		public virtual void DrawImageUnscaled(Image image, int x, int y)
		{
			this.graphics.DrawImageUnscaled(image, x, y);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawImageUnscaled"/>.</summary>
		public virtual void DrawImageUnscaled(Image image, Rectangle rect)
		{
			this.graphics.DrawImageUnscaled(image, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawLine"/>.</summary>
		public virtual void DrawLine(Pen pen, Point pt1, Point pt2)
		{
			this.graphics.DrawLine(pen, pt1, pt2);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawLine"/>.</summary>
		public virtual void DrawLine(Pen pen, PointF pt1, PointF pt2)
		{
			this.graphics.DrawLine(pen, pt1, pt2);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawLine"/>.</summary>
		public virtual void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
		{
			this.graphics.DrawLine(pen, x1, y1, x2, y2);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawLine"/>.</summary>
		public virtual void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
		{
			this.graphics.DrawLine(pen, x1, y1, x2, y2);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawLines"/>.</summary>
		public virtual void DrawLines(Pen pen, Point[] points)
		{
			this.graphics.DrawLines(pen, points);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawLines"/>.</summary>
		public virtual void DrawLines(Pen pen, PointF[] points)
		{
			this.graphics.DrawLines(pen, points);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawPath"/>.</summary>
		public virtual void DrawPath(Pen pen, GraphicsPath path)
		{
			this.graphics.DrawPath(pen, path);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawPie"/>.</summary>
		public virtual void DrawPie(Pen pen, Rectangle rect, float startAngle, float sweepAngle)
		{
			this.graphics.DrawPie(pen, rect, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawPie"/>.</summary>
		public virtual void DrawPie(Pen pen, RectangleF rect, float startAngle, float sweepAngle)
		{
			this.graphics.DrawPie(pen, rect, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawPie"/>.</summary>
		public virtual void DrawPie(Pen pen, int x, int y, int width, int height, int startAngle, int sweepAngle)
		{
			this.graphics.DrawPie(pen, x, y, width, height, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawPie"/>.</summary>
		public virtual void DrawPie(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle)
		{
			this.graphics.DrawPie(pen, x, y, width, height, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawPolygon"/>.</summary>
		public virtual void DrawPolygon(Pen pen, Point[] points)
		{
			this.graphics.DrawPolygon(pen, points);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawPolygon"/>.</summary>
		public virtual void DrawPolygon(Pen pen, PointF[] points)
		{
			this.graphics.DrawPolygon(pen, points);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawRectangle"/>.</summary>
		public virtual void DrawRectangle(Pen pen, Rectangle rect)
		{
			this.graphics.DrawRectangle(pen, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawRectangle"/>.</summary>
		public virtual void DrawRectangle(Pen pen, int x, int y, int width, int height)
		{
			this.graphics.DrawRectangle(pen, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawRectangle"/>.</summary>
		public virtual void DrawRectangle(Pen pen, float x, float y, float width, float height)
		{
			this.graphics.DrawRectangle(pen, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawString"/>.</summary>
		public virtual void DrawString(string s, Font font, Brush brush, PointF point)
		{
			this.graphics.DrawString(s, font, brush, point);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawString"/>.</summary>
		public virtual void DrawString(string s, Font font, Brush brush, float x, float y)
		{
			this.graphics.DrawString(s, font, brush, x, y);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawString"/>.</summary>
		public virtual void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle)
		{
			this.graphics.DrawString(s, font, brush, layoutRectangle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawString"/>.</summary>
		public virtual void DrawString(string s, Font font, Brush brush, PointF point, StringFormat format)
		{
			this.graphics.DrawString(s, font, brush, point, format);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawString"/>.</summary>
		public virtual void DrawString(string s, Font font, Brush brush, float x, float y, StringFormat format)
		{
			this.graphics.DrawString(s, font, brush, x, y, format);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.DrawString"/>.</summary>
		public virtual void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
		{
			this.graphics.DrawString(s, font, brush, layoutRectangle, format);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillEllipse"/>.</summary>
		public virtual void FillEllipse(Brush brush, Rectangle rect)
		{
			this.graphics.FillEllipse(brush, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillEllipse"/>.</summary>
		public virtual void FillEllipse(Brush brush, RectangleF rect)
		{
			this.graphics.FillEllipse(brush, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillEllipse"/>.</summary>
		public virtual void FillEllipse(Brush brush, int x, int y, int width, int height)
		{
			this.graphics.FillEllipse(brush, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillEllipse"/>.</summary>
		public virtual void FillEllipse(Brush brush, float x, float y, float width, float height)
		{
			this.graphics.FillEllipse(brush, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillPath"/>.</summary>
		public virtual void FillPath(Brush brush, GraphicsPath path)
		{
			this.graphics.FillPath(brush, path);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillPie"/>.</summary>
		public virtual void FillPie(Brush brush, Rectangle rect, float startAngle, float sweepAngle)
		{
			this.graphics.FillPie(brush, rect, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillPie"/>.</summary>
		public virtual void FillPie(Brush brush, int x, int y, int width, int height, int startAngle, int sweepAngle)
		{
			this.graphics.FillPie(brush, x, y, width, height, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillPie"/>.</summary>
		public virtual void FillPie(Brush brush, float x, float y, float width, float height, float startAngle, float sweepAngle)
		{
			this.graphics.FillPie(brush, x, y, width, height, startAngle, sweepAngle);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillPolygon"/>.</summary>
		public virtual void FillPolygon(Brush brush, Point[] points)
		{
			this.graphics.FillPolygon(brush, points);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillPolygon"/>.</summary>
		public virtual void FillPolygon(Brush brush, PointF[] points)
		{
			this.graphics.FillPolygon(brush, points);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillPolygon"/>.</summary>
		public virtual void FillPolygon(Brush brush, Point[] points, FillMode fillMode)
		{
			this.graphics.FillPolygon(brush, points, fillMode);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillPolygon"/>.</summary>
		public virtual void FillPolygon(Brush brush, PointF[] points, FillMode fillMode)
		{
			this.graphics.FillPolygon(brush, points, fillMode);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillRectangle"/>.</summary>
		public virtual void FillRectangle(Brush brush, Rectangle rect)
		{
			this.graphics.FillRectangle(brush, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillRectangle"/>.</summary>
		public virtual void FillRectangle(Brush brush, RectangleF rect)
		{
			this.graphics.FillRectangle(brush, rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillRectangle"/>.</summary>
		public virtual void FillRectangle(Brush brush, int x, int y, int width, int height)
		{
			this.graphics.FillRectangle(brush, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.FillRectangle"/>.</summary>
		public virtual void FillRectangle(Brush brush, float x, float y, float width, float height)
		{
			this.graphics.FillRectangle(brush, x, y, width, height);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.MultiplyTransform"/>.</summary>
		public virtual void MultiplyTransform(Matrix matrix)
		{
			this.graphics.MultiplyTransform(matrix);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.MultiplyTransform"/>.</summary>
		public virtual void MultiplyTransform(Matrix matrix, MatrixOrder order)
		{
			this.graphics.MultiplyTransform(matrix, order);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.SetClip"/>.</summary>
		public virtual void SetClip(Graphics g)
		{
			this.graphics.SetClip(g);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.SetClip"/>.</summary>
		public virtual void SetClip(Rectangle rect)
		{
			this.graphics.SetClip(rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.SetClip"/>.</summary>
		public virtual void SetClip(RectangleF rect)
		{
			this.graphics.SetClip(rect);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.SetClip"/>.</summary>
		public virtual void SetClip(GraphicsPath path)
		{
			this.graphics.SetClip(path);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.SetClip"/>.</summary>
		public virtual void SetClip(Region region, CombineMode combineMode)
		{
			this.graphics.SetClip(region, combineMode);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.SetClip"/>.</summary>
		public virtual void SetClip(Rectangle rect, CombineMode combineMode)
		{
			this.graphics.SetClip(rect, combineMode);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.SetClip"/>.</summary>
		public virtual void SetClip(RectangleF rect, CombineMode combineMode)
		{
			this.graphics.SetClip(rect, combineMode);
		}

		/// <summary>Draws through <see cref="System.Drawing.Graphics.SetClip"/>.</summary>
		public virtual void SetClip(GraphicsPath path, CombineMode combineMode)
		{
			this.graphics.SetClip(path, combineMode);
		}

		/// <summary>Measures through <see cref="System.Drawing.Graphics.MeasureString(string, Font)"/>.</summary>
		public virtual SizeF MeasureString(string text, Font font)
		{
			return this.graphics.MeasureString(text, font);
		}

		/// <summary>Measures through <see cref="System.Drawing.Graphics.MeasureString(string, Font)"/>.</summary>
		public virtual SizeF MeasureString(string text, Font font, int width)
		{
			return this.graphics.MeasureString(text, font, width);
		}

		/// <summary>Measures through <see cref="System.Drawing.Graphics.MeasureString(string, Font)"/>.</summary>
		public virtual SizeF MeasureString(string text, Font font, SizeF layoutArea)
		{
			return this.graphics.MeasureString(text, font, layoutArea);
		}

		/// <summary>Measures through <see cref="System.Drawing.Graphics.MeasureString(string, Font)"/>.</summary>
		public virtual SizeF MeasureString(string text, Font font, int width, StringFormat format)
		{
			return this.graphics.MeasureString(text, font, width, format);
		}

		/// <summary>Measures through <see cref="System.Drawing.Graphics.MeasureString(string, Font)"/>.</summary>
		public virtual SizeF MeasureString(string text, Font font, SizeF layoutArea, StringFormat stringFormat)
		{
			return this.graphics.MeasureString(text, font, layoutArea, stringFormat);
		}

		/// <summary>Measures through <see cref="System.Drawing.Graphics.MeasureString(string, Font)"/>.</summary>
		public virtual SizeF MeasureString(string text, Font font, PointF origin, StringFormat stringFormat)
		{
			return this.graphics.MeasureString(text, font, origin, stringFormat);
		}

		/// <summary>
		/// Releases the GDI+ surface only when this object created it; a surface handed in stays
		/// with its owner.
		/// </summary>
		public virtual void Dispose()
		{
			this.ReleaseOwnSurface();
		}
	}
}
