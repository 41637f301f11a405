using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	///	Transform: Provides a way to send axis points to various drivers for rendering on specific data/output devices.
	/// </summary>
	[ComVisible(true)]
	public class Transform
	{
		/// <summary>
		/// Allows you to make a viewing transform from the source rectangle to the destination rectangle. The transformed points are returned in a new array.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="destination"></param>
		/// <param name="p1"></param>
		/// <param name="keepAspectRatio"></param>
		public static Point[] viewingTransform(Rectangle source, Rectangle destination, Point[] p1, bool keepAspectRatio)
		{
			Point[] p2 = new Point[p1.Length];

			// A zero-width or zero-height source divides by zero, giving infinity or NaN, and the
			// int casts that follow give undefined values.
			double xScale = (double)destination.Width / (double)source.Width;
			double yScale = (double)destination.Height / (double)source.Height;

			if (keepAspectRatio)
			{
				// The smaller scale is used on both axes, so the whole source fits inside the
				// destination.
				if (xScale * source.Height > destination.Height)
				{
					xScale = yScale;
				}
				else if (yScale * source.Width > destination.Width)
				{
					yScale = xScale;
				}
			}

			for (int i = 0; i < p1.Length; i++)
			{
				p2[i].X = p1[i].X - source.X;
				p2[i].Y = p1[i].Y - source.Y;
				// Relative to the source origin, scaled, then moved to the destination origin;
				// each cast truncates toward zero.
				p2[i].X = (int)(xScale * p2[i].X);
				p2[i].Y = (int)(yScale * p2[i].Y);
				p2[i].X = p2[i].X + destination.X;
				p2[i].Y = p2[i].Y + destination.Y;
			}

			return p2;
		}
	}
}
