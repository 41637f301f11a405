using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NorvaVio
{
	/// <summary>
	/// Wraps a Graphics and adds rectangles with rounded corners. A radius of 0 or less draws a
	/// plain rectangle.
	/// </summary>
	public class ExtendedGraphics
	{
		private Graphics graphics;

		public ExtendedGraphics(Graphics graphics)
		{
			this.graphics = graphics;
		}

		/// <summary>
		/// Fills the rectangle at (x, y) of the given size, its corners rounded by radius.
		/// </summary>
		public void FillRoundRectangle(Brush brush, float x, float y, float width, float height, float radius)
		{
			using (GraphicsPath path = GetRoundRectangle(x, y, width, height, radius))
			{
				graphics.FillPath(brush, path);
			}
		}

		/// <summary>
		/// Outlines the rectangle at (x, y) of the given size, its corners rounded by radius.
		/// </summary>
		public void DrawRoundRectangle(Pen pen, float x, float y, float width, float height, float radius)
		{
			using (GraphicsPath path = GetRoundRectangle(x, y, width, height, radius))
			{
				graphics.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// Builds the outline clockwise from the top-left corner. The corner diameter is limited
		/// to the shorter side, so a radius larger than half the rectangle gives a pill.
		/// </summary>
		private static GraphicsPath GetRoundRectangle(float x, float y, float width, float height, float radius)
		{
			GraphicsPath path = new GraphicsPath();
			float diameter = Math.Min(radius * 2, Math.Min(width, height));
			if (diameter <= 0)
			{
				path.AddRectangle(new RectangleF(x, y, width, height));
				return path;
			}
			path.AddArc(x, y, diameter, diameter, 180, 90);
			path.AddArc(x + width - diameter, y, diameter, diameter, 270, 90);
			path.AddArc(x + width - diameter, y + height - diameter, diameter, diameter, 0, 90);
			path.AddArc(x, y + height - diameter, diameter, diameter, 90, 90);
			path.CloseFigure();
			return path;
		}
	}
}
