/*
 * Mirrors chart drawing into an SVG document. Each overridden fill, outline and text call first
 * draws on the GDI+ surface through the base class. Then, when a container with a writer is set,
 * it writes one path or text element to that writer. PathData moves each shape by the surface's
 * current transform and flattens it to straight segments, so the SVG carries final coordinates and
 * no transform attributes. Colors come from the brush or pen through BrushColor and SetAttribute,
 * and numbers use the invariant culture. Calls not overridden here, such as DrawImage, reach only
 * the GDI+ surface.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// The SVG surface: every fill, outline and text is written as an SVG element to the
	/// container's writer, with the current transform applied to the coordinates. The GDI+
	/// surface underneath is still drawn on, so text measuring and clipping behave as for images.
	/// </summary>
	internal class GraphicsSvg : GraphicsImage
	{
		/// <summary>
		/// Null until set; while it is null, or its writer is null, nothing is written.
		/// </summary>
		private SvgContainer svgContainer;

		/// <summary>
		/// The document the elements are written to.
		/// </summary>
		internal SvgContainer SvgContainer
		{
			get { return this.svgContainer; }
			set { this.svgContainer = value; }
		}

		/// <summary>
		/// Looked up on each use, so a container swapped in takes effect on the next call.
		/// </summary>
		private XmlTextWriter Writer
		{
			get { return this.svgContainer == null ? null : this.svgContainer.TextWriter; }
		}

		/// <summary>
		/// Writes a color attribute as rgb(), with a separate opacity attribute when the color is
		/// not opaque; a transparent color is written as none.
		/// </summary>
		internal static void SetAttribute(string name, Color color, XmlTextWriter writer)
		{
			// A fully transparent color becomes none, and no opacity attribute follows it.
			if (color.A == 0)
			{
				writer.WriteAttributeString(name, "none");
				return;
			}
			writer.WriteAttributeString(name, "rgb(" + color.R + "," + color.G + "," + color.B + ")");
			// Alpha is written as a fraction in a name-opacity attribute such as fill-opacity, so
			// A of 128 gives 0.502; opaque colors get no such attribute.
			if (color.A < 255)
				writer.WriteAttributeString(name + "-opacity", (color.A / 255.0).ToString("0.###", CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// At most two decimals, with a dot separator in any culture: 3.14159 becomes 3.14 and 2.0
		/// becomes 2.
		/// </summary>
		private static string Num(float value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// SVG gets one flat color: a gradient gives its first color, a hatch its foreground color,
		/// and any other brush type gray.
		/// </summary>
		private static Color BrushColor(Brush brush)
		{
			SolidBrush solid = brush as SolidBrush;
			if (solid != null)
				return solid.Color;
			LinearGradientBrush gradient = brush as LinearGradientBrush;
			if (gradient != null)
				return gradient.LinearColors[0];
			HatchBrush hatch = brush as HatchBrush;
			if (hatch != null)
				return hatch.ForegroundColor;
			return Color.Gray;
		}

		private string PathData(GraphicsPath path)
		{
			// An empty path gives an empty d attribute.
			if (path.PointCount == 0)
				return "";
			// Works on a clone, so the caller's path keeps its own coordinates and curves.
			using (GraphicsPath copy = (GraphicsPath)path.Clone())
			{
				copy.Transform(this.graphics.Transform);
				// After flattening, curves are straight segments. Each point is written as a move
				// when it starts a figure and as a line otherwise. For example, an untransformed
				// 10 by 5 rectangle at the origin gives M0 0 L10 0 L10 5 L0 5 Z.
				copy.Flatten();
				PointF[] points = copy.PathPoints;
				byte[] types = copy.PathTypes;
				StringBuilder d = new StringBuilder();
				for (int i = 0; i < points.Length; i++)
				{
					byte type = (byte)(types[i] & (byte)PathPointType.PathTypeMask);
					d.Append(type == (byte)PathPointType.Start ? "M" : "L");
					d.Append(Num(points[i].X)).Append(' ').Append(Num(points[i].Y)).Append(' ');
					// The close flag sits on a figure's last point, so Z follows that point's
					// coordinates.
					if ((types[i] & (byte)PathPointType.CloseSubpath) != 0)
						d.Append("Z ");
				}
				// Drops the space left after the last point or Z.
				return d.ToString().TrimEnd();
			}
		}

		private void WritePath(GraphicsPath path, Brush fill, Pen stroke)
		{
			XmlTextWriter w = this.Writer;
			if (w == null)
				return;
			w.WriteStartElement("path");
			w.WriteAttributeString("d", this.PathData(path));
			// A missing brush is written as fill none, so outline-only shapes stay hollow; a
			// missing pen writes no stroke attributes.
			SetAttribute("fill", fill == null ? Color.Transparent : BrushColor(fill), w);
			if (stroke != null)
			{
				SetAttribute("stroke", stroke.Color, w);
				w.WriteAttributeString("stroke-width", Num(stroke.Width));
			}
			// A non-empty tooltip on the container becomes a title child of each path element
			// written while it is set.
			if (this.svgContainer.TooltipString != null && this.svgContainer.TooltipString.Length > 0)
				w.WriteElementString("title", this.svgContainer.TooltipString);
			w.WriteEndElement();
		}

		/// <summary>
		/// The path is built and disposed within this call, after WritePath has turned it into the
		/// d attribute.
		/// </summary>
		private void WriteShape(Action<GraphicsPath> build, Brush fill, Pen stroke)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				build(path);
				this.WritePath(path, fill, stroke);
			}
		}

		public override void FillPath(Brush brush, GraphicsPath path)
		{
			base.FillPath(brush, path);
			this.WritePath(path, brush, null);
		}

		public override void DrawPath(Pen pen, GraphicsPath path)
		{
			base.DrawPath(pen, path);
			this.WritePath(path, null, pen);
		}

		public override void FillRectangle(Brush brush, Rectangle rect)
		{
			base.FillRectangle(brush, rect);
			this.WriteShape(p => p.AddRectangle(rect), brush, null);
		}

		public override void FillRectangle(Brush brush, RectangleF rect)
		{
			base.FillRectangle(brush, rect);
			this.WriteShape(p => p.AddRectangle(rect), brush, null);
		}

		public override void DrawRectangle(Pen pen, Rectangle rect)
		{
			base.DrawRectangle(pen, rect);
			this.WriteShape(p => p.AddRectangle(rect), null, pen);
		}

		public override void FillEllipse(Brush brush, float x, float y, float width, float height)
		{
			base.FillEllipse(brush, x, y, width, height);
			this.WriteShape(p => p.AddEllipse(x, y, width, height), brush, null);
		}

		public override void FillEllipse(Brush brush, int x, int y, int width, int height)
		{
			// Widens the integers and goes through the float override, so GDI+ draws once and the
			// element is written once.
			this.FillEllipse(brush, (float)x, (float)y, (float)width, (float)height);
		}

		public override void DrawEllipse(Pen pen, float x, float y, float width, float height)
		{
			base.DrawEllipse(pen, x, y, width, height);
			this.WriteShape(p => p.AddEllipse(x, y, width, height), null, pen);
		}

		public override void FillPolygon(Brush brush, PointF[] points)
		{
			base.FillPolygon(brush, points);
			this.WriteShape(p => p.AddPolygon(points), brush, null);
		}

		public override void FillPolygon(Brush brush, Point[] points)
		{
			base.FillPolygon(brush, points);
			this.WriteShape(p => p.AddPolygon(points), brush, null);
		}

		public override void DrawLine(Pen pen, PointF pt1, PointF pt2)
		{
			base.DrawLine(pen, pt1, pt2);
			this.WriteShape(p => p.AddLine(pt1, pt2), null, pen);
		}

		public override void DrawLine(Pen pen, Point pt1, Point pt2)
		{
			this.DrawLine(pen, (PointF)pt1, (PointF)pt2);
		}

		public override void DrawLines(Pen pen, PointF[] points)
		{
			base.DrawLines(pen, points);
			this.WriteShape(p => p.AddLines(points), null, pen);
		}

		public override void FillPie(Brush brush, float x, float y, float width, float height, float startAngle, float sweepAngle)
		{
			base.FillPie(brush, x, y, width, height, startAngle, sweepAngle);
			this.WriteShape(p => p.AddPie(x, y, width, height, startAngle, sweepAngle), brush, null);
		}

		public override void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
		{
			base.DrawString(s, font, brush, layoutRectangle, format);
			XmlTextWriter w = this.Writer;
			// A null string writes nothing, but an empty string still writes an empty text
			// element.
			if (w == null || s == null)
				return;
			// SVG places text by its baseline, while the layout rectangle gives the top. So y is
			// moved down by 0.8 of the font's line height on this surface; a line height of 20
			// puts it 16 lower. Only this one origin point goes through the transform.
			PointF[] origin = new PointF[] { new PointF(layoutRectangle.X, layoutRectangle.Y + font.GetHeight(this.graphics) * 0.8f) };
			this.graphics.Transform.TransformPoints(origin);
			w.WriteStartElement("text");
			w.WriteAttributeString("x", Num(origin[0].X));
			w.WriteAttributeString("y", Num(origin[0].Y));
			w.WriteAttributeString("font-family", font.FontFamily.Name);
			// Points to pixels at 96 over 72, so 9 points give 12.
			w.WriteAttributeString("font-size", Num(font.SizeInPoints * 96f / 72f));
			// Text color uses the same brush mapping as shapes, so a gradient brush writes its
			// first color.
			SetAttribute("fill", BrushColor(brush), w);
			w.WriteString(s);
			w.WriteEndElement();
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
