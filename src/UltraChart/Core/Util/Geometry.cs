using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Util: Provides static methods for calculating points, etc.
	/// </summary>
	[ComVisible(true)]
	public class Geometry
	{
		/// <summary>
		/// Tells if a point is in the rectangle or not.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="rectangle"></param>
		/// <returns></returns>
		public static bool PointInsideRectangle(Point point, Rectangle rectangle)
		{
			// Strict comparisons, so a point lying exactly on any edge counts as outside;
			// Rectangle.Contains would include the left and top edges.
			if (
				point.X > rectangle.Left &&
				point.Y > rectangle.Top &&
				point.X < rectangle.Right &&
				point.Y < rectangle.Bottom)
				return true;
			else
				return false;
		}

		#region Constants

		/// <summary>
		/// Value for converting degree to radian.
		/// </summary>
		private const double DegreeAsRadian = 0.01745329251994329576923690768489;

		/// <summary>
		/// Value for converting radian to degree.
		/// </summary>
		private const double RadianAsDegree = 57.295779513082320876798154814105;

		#endregion Constants

		/// <summary>
		/// Constructor
		/// </summary>
		private Geometry()
		{
		}

		/// <summary>
		/// Gets the Pythagorean distance between the two points.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public static double Distance(Point p1, Point p2)
		{
			// Squaring makes the Math.Abs redundant; for (0,0) and (3,4) this returns 5.
			return Math.Sqrt(Math.Pow(Math.Abs(p1.X - p2.X), 2) + Math.Pow(Math.Abs(p1.Y - p2.Y), 2));
		}

		/// <summary>
		/// Gets the Pythagorean distance between the two points.
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		public static double Distance(PointF p1, PointF p2)
		{
			return Math.Sqrt((Math.Pow(Math.Abs(p1.X - p2.X), 2)) + Math.Pow(Math.Abs(p1.Y - p2.Y), 2));
		}

		/// <summary>
		/// Computes the inner bounding box.
		/// </summary>
		/// <param name="sourceRect"></param>
		/// <param name="rotationAngle"></param>
		/// <returns></returns>
		public static RectangleF InnerBoundingBox(RectangleF sourceRect, float rotationAngle)
		{
			//Setup the matrix that will be used to perform the transformations:
			Matrix matrix = new Matrix();

			//Find the center of the rectangle:
			PointF rotateCenter = new PointF(
				sourceRect.Left + (sourceRect.Width / 2),
				sourceRect.Top + (sourceRect.Height / 2));

			//Perform the rotation sighted at the center of the rectangle:
			matrix.RotateAt(rotationAngle, rotateCenter);

			//Create a set of points that correspond to the corners of the rectangle:
			PointF[] points = new PointF[]
				{
					new PointF(sourceRect.Left, sourceRect.Top),
					new PointF(sourceRect.Right, sourceRect.Top),
					new PointF(sourceRect.Left, sourceRect.Bottom),
					new PointF(sourceRect.Right, sourceRect.Bottom)
				};

			//Apply the transform to the points:
			matrix.TransformPoints(points);

			//Find the total distance from the left and top edges that the transformation shifted things:
			float distXOffset = Math.Min(points[0].X, Math.Min(
				points[1].X, Math.Min(points[2].X, points[3].X)));
			// Minimum X and Y over the rotated corners give the top-left of the axis-aligned box
			// that encloses the rotated rectangle.
			float distYOffset = Math.Min(points[0].Y, Math.Min(
				points[1].Y, Math.Min(points[2].Y, points[3].Y)));

			//Find the distance from the left and top edges that the original rectangle is offset by:
			float initDistXOffset = sourceRect.Left - distXOffset;
			// How far the rotated corners reach past the original left and top edges; the box
			// grows by this much on each side.
			float initDistYOffset = sourceRect.Top - distYOffset;

			//How much does the rectangle need to be scaled by?
			float xScale = sourceRect.Width / (sourceRect.Width + (2 * initDistXOffset));
			// Shrink factor that pulls the enclosing box back to the original size, e.g. width 100
			// and offset 10 gives 100 / 120 ≈ 0.833. A zero width or height divides zero by zero
			// and yields NaN.
			float yScale = sourceRect.Height / (sourceRect.Height + (2 * initDistYOffset));

			//Perform the scaling at the center of rotation:
			xScale = Math.Min(xScale, yScale); //We only want a uniform scale
			// The order is translate, scale, translate back, so the scale is about the rectangle's
			// center and the center stays fixed.
			matrix = new Matrix();
			matrix.Translate(rotateCenter.X, rotateCenter.Y);
			matrix.Scale(xScale, xScale);
			matrix.Translate(-rotateCenter.X, -rotateCenter.Y);
			//Apply this transform to the points:
			matrix.TransformPoints(points);

			//The points have been transformed in a way that caused them to be too large again.
			//We need to rotate them in the opposite direction that we rotated them before:
			matrix = new Matrix();
			// Undoing the rotation leaves the corners axis-aligned again, so the rectangle can be
			// read straight from corner 0, corner 1 and corner 3.
			matrix.RotateAt(-rotationAngle, rotateCenter);
			matrix.TransformPoints(points);

			//Get our rectangle out of the points:
			RectangleF newRect = new RectangleF(points[0].X, points[0].Y, points[1].X - points[0].X, points[3].Y - points[1].Y);
			// Only for exact odd multiples of 90 degrees (90, 270, -90); the width and height are
			// then swapped, so the result is inflated to fit the original height across and the
			// original width down.
			if(Math.Abs(rotationAngle) / 90 % 2 == 1)
				newRect.Inflate((sourceRect.Height - newRect.Width) / 2, (sourceRect.Width - newRect.Height) / 2);
			return newRect;
		}

		/// <summary>
		/// Tells weather or not two rectangles overlap when they are rotated by a specified amount.
		/// </summary>
		/// <param name="rotationAngle"></param>
		/// <param name="rectA"></param>
		/// <param name="rectB"></param>
		/// <returns></returns>
		public static bool RectanglesCollide(float rotationAngle, RectangleF rectA, RectangleF rectB)
		{
			// The Matrix, GraphicsPath and Region objects wrap GDI+ handles; only the region is
			// released here with using.
			Matrix matrixA = new Matrix();
			Matrix matrixB = new Matrix();

			//Find the center of the rectangles:
			PointF rotCenterA = new PointF(
				rectA.Left + (rectA.Width / 2),
				rectA.Top + (rectA.Height / 2));

			PointF rotCenterB = new PointF(
				rectB.Left + (rectB.Width / 2),
				rectB.Top + (rectB.Height / 2));

			//Create a set of points that correspond to the corners of the rectangles:
			PointF[] ptsA = new PointF[]
				{
					new PointF(rectA.Left, rectA.Top),
					new PointF(rectA.Right, rectA.Top),
					new PointF(rectA.Right, rectA.Bottom),
					new PointF(rectA.Left, rectA.Bottom)
				};

			PointF[] ptsB = new PointF[]
				{
					new PointF(rectB.Left, rectB.Top),
					new PointF(rectB.Right, rectB.Top),
					new PointF(rectB.Right, rectB.Bottom),
					new PointF(rectB.Left, rectB.Bottom)
				};

			//Perform the rotation sighted at the center of the rectangles:
			matrixA.RotateAt(rotationAngle, rotCenterA);
			// Each rectangle turns about its own center by the same angle, not about a shared
			// point.
			matrixB.RotateAt(rotationAngle, rotCenterB);

			//Apply the transforms:
			matrixA.TransformPoints(ptsA);
			matrixB.TransformPoints(ptsB);

			//Generate Paths from the rotated points:
			GraphicsPath pathA = new GraphicsPath();
			GraphicsPath pathB = new GraphicsPath();
			pathA.AddPolygon(ptsA);
			pathB.AddPolygon(ptsB);

			//Create a region out of the first one:
			Region temp = new Region(pathA);

			//Intersect it with the second one:
			using(temp)
			{
				// The intersection is computed as regions rather than by comparing bounds, so
				// rotated rectangles whose corners come near but do not overlap give false.
				temp.Intersect(pathB);

				//Create a graphics object, we'll need one to inspect the region:
				using(Bitmap bmp = new Bitmap(1, 1))
				{
					// Region.IsEmpty needs a Graphics, so a throwaway 1x1 bitmap supplies one.
					using(Graphics g = Graphics.FromImage(bmp))
					{
						return !temp.IsEmpty(g);
					}
				}
			}
		}

		/// <summary>
		/// Tells weather or not any two rectangles from the set are overlapping at the specified amount of rotation angle.
		/// </summary>
		/// <param name="rotationAngle"></param>
		/// <param name="rects"></param>
		/// <returns></returns>
		public static bool RectanglesCollide(float rotationAngle, RectangleF[] rects)
		{
			//Work our way through the list comparing all combos...
			for(int i = 0; i < rects.Length; i++)
			{
				// Starting j at i + 1 tests each unordered pair exactly once and skips self-pairs,
				// giving n(n-1)/2 tests. Arrays of 0 or 1 items give false.
				for(int j = i + 1; j < rects.Length; j++)
				{
					if(RectanglesCollide(rotationAngle, rects[i], rects[j]))
						return true;
				}
			}

			return false;
		}

	/// <summary>
	/// Removes the rectangle second rectangle from the first and returns the new bounds.
	/// </summary>
	/// <param name="sourceRect"></param>
	/// <param name="removeRect"></param>
	/// <returns></returns>
	public static RectangleF RectangleExclude(RectangleF sourceRect, RectangleF removeRect)
	{
		using (Region outterRegion = new Region(sourceRect))
		{
			// The result is the bounding box of what remains, so cutting a hole from the middle
			// returns the whole source rectangle.
			outterRegion.Exclude(removeRect);
			using (Bitmap bmp = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					// If removeRect covers sourceRect completely, the region is empty and
					// GetBounds returns an empty rectangle.
					RectangleF boundingRect = outterRegion.GetBounds(g);
					return boundingRect;
				}
			}
		}
	}

		/// <summary>
		/// Gets the Cartesian coordinates that result from adding the specified values to the coordinates of the center point.
		/// </summary>
		/// <param name="center"></param>
		/// <param name="radius"></param>
		/// <param name="theta"></param>
		/// <returns></returns>
		public static PointF AngularToCartesian(PointF center, double radius, double theta)
		{
			// Theta is in radians, measured from the +X axis. With screen Y pointing down,
			// positive angles turn clockwise on screen.
			float x = (float)(center.X + radius * Math.Cos(theta));
			float y = (float)(center.Y + radius * Math.Sin(theta));

			return new PointF(x, y);
		}

		/// <summary>
		/// Gets the Cartesian coordinates that result from adding the specified values to the center point, with the angle measured from the Y axis.
		/// </summary>
		/// <param name="center"></param>
		/// <param name="radius"></param>
		/// <param name="theta"></param>
		/// <returns></returns>
		public static PointF AngularToCartesianReverse(PointF center, double radius, double theta)
		{
			// Sin and cos are swapped, so theta = 0 points along +Y, i.e. straight down in screen
			// coordinates.
			float x = (float)(center.X + radius * Math.Sin(theta));
			float y = (float)(center.Y + radius * Math.Cos(theta));

			return new PointF(x, y);
		}

		/// <summary>
		/// Gets the Cartesian coordinates that result from adding the specified values to the center point.
		/// </summary>
		/// <param name="center"></param>
		/// <param name="radius"></param>
		/// <param name="theta"></param>
		/// <returns></returns>
		public static Point AngularToCartesian(Point center, double radius, double theta)
		{
			// Point.Round rounds to the nearest integer rather than truncating toward zero.
			return Point.Round(AngularToCartesian(new PointF(center.X, center.Y), radius, theta));
		}

		/// <summary>
		/// Gets the Cartesian coordinates that result from adding the specified values to the center point, with the angle measured from the Y axis.
		/// </summary>
		/// <param name="center"></param>
		/// <param name="radius"></param>
		/// <param name="theta"></param>
		/// <returns></returns>
		public static Point AngularToCartesianReverse(Point center, double radius, double theta)
		{
			return Point.Round(AngularToCartesianReverse(new PointF(center.X, center.Y), radius, theta));
		}

		/// <summary>
		/// Converts degree to radian.
		/// </summary>
		/// <param name="degree"></param>
		public static double DegreeToRadian(double degree)
		{
			return (degree * DegreeAsRadian);
		}

		/// <summary>
		/// Converts radian to degree.
		/// </summary>
		/// <param name="theta"></param>
		public static double RadianToDegree(double theta)
        {
            // Wraps into the range (0, 360], with 0 kept as 0 and exactly 360 kept as 360; e.g.
            // -π/2 gives 270 and 3π gives 180.
            double ret = (theta * RadianAsDegree);
            while(ret > 360)
                ret -= 360;
            while(ret < 0)
                ret += 360;
			return (ret);
		}
	}
}
