/*
 * Mirrors chart drawing into a Flash movie. Each overridden fill, outline and text call first
 * draws on the GDI+ surface through the base class. Then, when a container is set, it rebuilds the
 * same figure as a new GraphicsPath and hands it to the container's BasicFlashDrawing. The Fill
 * and Draw helpers hold the shared steps, so each override only supplies a lambda that adds its
 * figure. Setting Graphics passes the surface and the container's FlashDocument on to the drawing,
 * so the container must be set before Graphics. Calls not overridden here, such as DrawEllipse or
 * DrawImage, reach only the GDI+ surface.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Render.Flash;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// The Flash surface: fills, outlines and text are turned into shapes of the container's
	/// movie. The GDI+ surface underneath is still drawn on, so text measuring and clipping
	/// behave as for images.
	/// </summary>
	internal class GraphicsFlash : GraphicsImage
	{
		/// <summary>
		/// Null until a caller sets it; while it is null, every override draws on GDI+ only.
		/// </summary>
		private FlashContainer flashContainer;

		/// <summary>
		/// The movie the shapes are written to.
		/// </summary>
		internal FlashContainer FlashContainer
		{
			get { return this.flashContainer; }
			set { this.flashContainer = value; }
		}

		/// <summary>
		/// The GDI+ surface; the movie's drawing reads its transform and clip from it.
		/// </summary>
		public override Graphics Graphics
		{
			get { return base.Graphics; }
			set
			{
				base.Graphics = value;
				// The base setter has already released the 1 by 1 measuring surface; without a
				// container there is no drawing to pass the new surface to.
				if (this.flashContainer != null)
				{
					this.flashContainer.BasicFlashDrawing.FlashDocument = this.flashContainer.FlashDocument;
					this.flashContainer.BasicFlashDrawing.Graphics = value;
				}
			}
		}

		/// <summary>
		/// Looked up on each use rather than stored, so a container swapped in takes effect on the
		/// next call.
		/// </summary>
		private BasicFlashDrawing Drawing
		{
			get { return this.flashContainer == null ? null : this.flashContainer.BasicFlashDrawing; }
		}

		/// <summary>
		/// The figure is built in a path owned by this call, and a figure with no points never
		/// reaches the movie; the path is disposed as soon as FillFlashPath returns.
		/// </summary>
		private void Fill(Brush brush, Action<GraphicsPath> build)
		{
			if (this.Drawing == null)
				return;
			using (GraphicsPath path = new GraphicsPath())
			{
				build(path);
				if (path.PointCount > 0)
					this.Drawing.FillFlashPath(brush, path);
			}
		}

		private void Draw(Pen pen, Action<GraphicsPath> build)
		{
			if (this.Drawing == null)
				return;
			using (GraphicsPath path = new GraphicsPath())
			{
				build(path);
				if (path.PointCount > 0)
					this.Drawing.DrawFlashPath(pen, path);
			}
		}

		public override void FillPath(Brush brush, GraphicsPath path)
		{
			base.FillPath(brush, path);
			// The caller's path is copied in with connect false, so the caller's own path is
			// neither handed on nor disposed here.
			this.Fill(brush, p => p.AddPath(path, false));
		}

		public override void DrawPath(Pen pen, GraphicsPath path)
		{
			base.DrawPath(pen, path);
			this.Draw(pen, p => p.AddPath(path, false));
		}

		public override void FillRectangle(Brush brush, Rectangle rect)
		{
			base.FillRectangle(brush, rect);
			this.Fill(brush, p => p.AddRectangle(rect));
		}

		public override void FillRectangle(Brush brush, RectangleF rect)
		{
			base.FillRectangle(brush, rect);
			this.Fill(brush, p => p.AddRectangle(rect));
		}

		public override void DrawRectangle(Pen pen, Rectangle rect)
		{
			base.DrawRectangle(pen, rect);
			this.Draw(pen, p => p.AddRectangle(rect));
		}

		public override void FillEllipse(Brush brush, float x, float y, float width, float height)
		{
			base.FillEllipse(brush, x, y, width, height);
			this.Fill(brush, p => p.AddEllipse(x, y, width, height));
		}

		public override void FillEllipse(Brush brush, int x, int y, int width, int height)
		{
			// Widens the integers and goes through the float override, so GDI+ draws once and the
			// movie still gets the ellipse.
			this.FillEllipse(brush, (float)x, (float)y, (float)width, (float)height);
		}

		public override void FillPolygon(Brush brush, PointF[] points)
		{
			base.FillPolygon(brush, points);
			this.Fill(brush, p => p.AddPolygon(points));
		}

		public override void FillPolygon(Brush brush, Point[] points)
		{
			base.FillPolygon(brush, points);
			this.Fill(brush, p => p.AddPolygon(points));
		}

		public override void DrawLine(Pen pen, PointF pt1, PointF pt2)
		{
			base.DrawLine(pen, pt1, pt2);
			this.Draw(pen, p => p.AddLine(pt1, pt2));
		}

		public override void DrawLine(Pen pen, Point pt1, Point pt2)
		{
			this.DrawLine(pen, (PointF)pt1, (PointF)pt2);
		}

		public override void DrawLines(Pen pen, PointF[] points)
		{
			base.DrawLines(pen, points);
			this.Draw(pen, p => p.AddLines(points));
		}

		public override void FillPie(Brush brush, float x, float y, float width, float height, float startAngle, float sweepAngle)
		{
			base.FillPie(brush, x, y, width, height, startAngle, sweepAngle);
			this.Fill(brush, p => p.AddPie(x, y, width, height, startAngle, sweepAngle));
		}

		/// <summary>
		/// Text becomes filled glyph outlines in the movie.
		/// </summary>
		public override void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
		{
			base.DrawString(s, font, brush, layoutRectangle, format);
			// Text reaches the movie only for a non-empty string drawn with a SolidBrush; any
			// other brush leaves it on the GDI+ surface alone.
			if (this.Drawing == null || string.IsNullOrEmpty(s) || !(brush is SolidBrush))
				return;
			using (GraphicsPath path = new GraphicsPath())
			{
				// AddString takes the em size in pixels: points times 96 over 72, so a 12 point
				// font becomes 16. A null format falls back to StringFormat.GenericDefault.
				path.AddString(s, font.FontFamily, (int)font.Style, font.SizeInPoints * 96f / 72f, layoutRectangle, format ?? StringFormat.GenericDefault);
				this.Drawing.FillPathString(brush, path);
			}
		}

		public override void DrawString(string s, Font font, Brush brush, PointF point)
		{
			// A zero-size rectangle at the point stands in for the point overloads, so every text
			// call ends in the full overload above.
			this.DrawString(s, font, brush, new RectangleF(point, SizeF.Empty), null);
		}

		public override void DrawString(string s, Font font, Brush brush, float x, float y)
		{
			this.DrawString(s, font, brush, new RectangleF(x, y, 0, 0), null);
		}

		public override void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle)
		{
			this.DrawString(s, font, brush, layoutRectangle, null);
		}

		public override void DrawString(string s, Font font, Brush brush, PointF point, StringFormat format)
		{
			this.DrawString(s, font, brush, new RectangleF(point, SizeF.Empty), format);
		}

		public override void DrawString(string s, Font font, Brush brush, float x, float y, StringFormat format)
		{
			this.DrawString(s, font, brush, new RectangleF(x, y, 0, 0), format);
		}
	}
}
