using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using System.Runtime.InteropServices;

using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// Represents a wedge for a doughnut, there is a hole in the center.
	/// </summary>
	/// <remarks><P>
	/// The <b>Wedge</b> class represents a wedge for a doughnut chart, there is a hole in the center.  
	/// Set <b>RadiusInner</b> to zero if using this wedge for a pie chart
	/// A wedge is essentially an arc at the base with lines to the center point at each end.
	/// <p>
	/// <ul>
	/// <li><see cref="Center"/></li> 
	/// <li><see cref="Radius"/></li>
	/// <li><see cref="RadiusInner"/></li>
	/// <li><see cref="StartAngle"/></li>
	/// <li><see cref="AngleSweep"/></li> 
	/// </ul>
	/// </P></remarks>
	[ComVisible(true)]
	public class Wedge : Arc
	{
		#region Member Variables

		//Holder of the integer value representing the radius of the wedge's hole
		/// <remarks><P>
		/// This is the radius for the wedges hole.
		/// </P></remarks>
		private int radiusInner;

		//Holder of the object value usually representing the percent the wedge occupies
		/// <remarks><P>
		/// This is the percentage value of the wedge when pies are drawn by percentage.
		/// </P></remarks>
		public Object Percent;

		#endregion Member Variables

		#region Properties

		//RadiusInner
		/// <summary>
		/// Get/Set Property
		/// </summary>
		/// <remarks>
		/// This is the internal radius that is the size of the wedge when its a doughnut chart.  Set to zero if its a pie chart.
		/// </remarks>
		public int RadiusInner
		{
			get { return radiusInner; }
			set
			{
				// Zero is allowed and means a plain pie slice. The upper bound is exclusive, so
				// the hole is always smaller than the outer radius. Radius must be set first,
				// because the check compares against its current value.
				if (value >= 0 && value < Radius)
					radiusInner = value;
				else
					throw new System.ArgumentException(
						string.Format(SR.GetString("SR_1028"), value, "RadiusInner", 0, Radius)
						,
						"RadiusInner");
			}
		}

		#endregion Properties

		#region Constructors

		//Wedge
		/// <summary>
		/// Constructor for a wedge
		/// <see cref="Wedge"/>
		/// </summary>
		/// <param name="location">The center point</param>
		/// <param name="radius">The outer most point</param>
		/// <param name="startAngle">The start angle</param>
		/// <param name="angleSweep">The sweep angle</param>
		public Wedge(Point location, int radius, float startAngle, float angleSweep)
			: base(location, radius, startAngle, angleSweep)
		{
		}

		/// <summary> Constructor for a wedge with a lineStyle.</summary>
		public Wedge(Point location, int radius, float startAngle, float angleSweep, Shared.Styles.LineStyle style)
			: base(location, radius, startAngle, angleSweep, style)
		{
		}

		#endregion Constructors

		//HitTest
		/// <summary>
		/// See base
		/// </summary>
		/// <param name="point">See base</param>
		/// <returns>See base</returns>
		public override bool HitTest(Point point)
		{
			// The path is built the same way as in GetBounds, so hit testing and bounds always
			// describe one outline.
			GraphicsPath gpath = new GraphicsPath();
			bool results = false;

			//Deal with the wedge
			if (this.RadiusInner > 0)
			{
				//For the dish wedge
				float start = this.startAngle;
				// The inner arc runs from start + sweep back by -sweep, so the outline traces the
				// outer edge forward and the inner edge backward. This keeps the ring slice a
				// single closed loop instead of two crossing arcs.
				float sweep = this.angleSweep;
				gpath.AddArc(this.Center.X - this.Radius, this.Center.Y - this.Radius, 2 * this.Radius, 2 * this.Radius, start, sweep);
				gpath.AddArc(this.Center.X - this.RadiusInner, this.Center.Y - this.RadiusInner, 2 * this.RadiusInner, 2 * this.RadiusInner, start + sweep, -sweep);
				gpath.CloseFigure();

                // GDI+ IsVisible is tested in path coordinates with no transform applied, so the
                // point must already be in chart space.
                results = gpath.IsVisible(point);
			}
			else
			{
				//For the pie wedge
				gpath.AddPie(this.Center.X - this.Radius, this.Center.Y - this.Radius, this.Radius * 2, this.Radius * 2, startAngle, angleSweep);

                // AddPie adds the two straight edges to the center, so a point inside the slice
                // tests as a hit, not only points near the arc.
                results = gpath.IsVisible(point);
			}

			//Test the wedge
			if (results)
				return IsMyChartAreaVisibleAt(point);
			else
				return results;
		}

		//Highlight
		/// <summary>
		/// See base.
		/// </summary>
		/// <param name="scene">See base</param>
		/// <param name="outlineColor">See base</param>
		/// <param name="fillColor">See base</param>
		public override void Highlight(SceneGraph scene, Color outlineColor, Color fillColor)
		{
			// The copy is painted on top of the original slice and gets the highlight colours.
			// Only geometry and Path are carried over; the original's other appearance settings
			// are not copied.
			Wedge hw = new Wedge(Center, Radius, this.startAngle, this.angleSweep);
			hw.RadiusInner = this.RadiusInner;

			hw.PE.Fill = fillColor;
			// The opacity comes from the colour's own alpha channel, so a fully transparent
			// fillColor gives an invisible fill.
			hw.PE.FillOpacity = fillColor.A;

			hw.PE.Stroke = outlineColor;
			hw.PE.StrokeOpacity = outlineColor.A;
			hw.PE.StrokeWidth = 1;

			// The path is shared with the original, so the highlight lands in the same drawing
			// group as the slice.
			hw.Path = this.Path;

			scene.Add(hw);
		}

        /// <summary>
        /// Converts the specified integer value representing the number of degrees to a double representing that angle in radians
        /// </summary>
        /// <param name="degrees">The integer value representing degrees to be converted</param>
        /// <returns>The number of radians equal to the specified angle in degrees</returns>
        [Obsolete("Please use Infragistics.UltraChart.Core.Util.Geometry.DegreeToRadian instead.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static double DegToRadians(int degrees)
		{
			return Util.Geometry.DegreeToRadian(degrees);
		}

        //GetBounds
        /// <summary>
        /// Method for getting the requested profile information from the primitive
        /// </summary>
        /// <returns>A Rectangle which has the x,y,width and height properties representing the smallest rectangle that the Wedge will fit into</returns>
        /// <remarks>
        /// <para>This method returns the smallest rectangle that the wedge (pie slice/circle piece) can draw in. This definition is used in identifing the 
        /// left-most and right-most boundaries of the slice, the top and bottom boundaries of the slice, and the width and height of the box that the 
        /// slice can fit into.</para>
        /// </remarks>
        public Rectangle GetBounds()
        {
            // The path is measured rather than built from quadrant pieces, so any start angle and
            // any sweep direction, including negative sweeps, give an exact box.
            GraphicsPath gp = new GraphicsPath();

            if (this.RadiusInner > 0)
            {
              float start = this.startAngle;
              float sweep = this.angleSweep;
              gp.AddArc(this.Center.X - this.Radius, this.Center.Y - this.Radius, 2 * this.Radius, 2 * this.Radius, start, sweep);
              gp.AddArc(this.Center.X - this.RadiusInner, this.Center.Y - this.RadiusInner, 2 * this.RadiusInner, 2 * this.RadiusInner, start + sweep, -sweep);
              gp.CloseFigure();
            }
            else
            {
              gp.AddPie(this.Center.X - this.Radius, this.Center.Y - this.Radius, this.Radius * 2, this.Radius * 2, this.startAngle, this.angleSweep);
            }

            RectangleF bounds = gp.GetBounds();

            // Left and top round down and width and height round up, so the integer box never cuts
            // into the slice. For example, bounds of (10.4, 5.6, 20.2, 3.1) become (10, 5, 21, 4).
            return new Rectangle((int)Math.Floor(bounds.Left), (int)Math.Floor(bounds.Top), (int)Math.Ceiling(bounds.Width), (int)Math.Ceiling(bounds.Height)); 
        }

        /// <summary>
        /// This older version only copes with angles between 0 and 360 and positive sweeps. It uses
        /// offsets around (radius, radius) rather than Center, and scales heights by AspectRatio.
        /// </summary>
        private Rectangle GetBounds_bak()
        {
            //First, create a rectangle for each quadrant the wedge passes through

            Rectangle[] rects = new Rectangle[4];
            int i = 0;

            // Given a start/end angle, create rectangle for the first segment ( 0 - 90 degrees)
            int radius = this.Radius;
            int startAngle = (int)this.startAngle;
            // The sweep is rounded to whole degrees and added to a truncated start angle, so the
            // quadrant tests work on integers.
            int endAngle = startAngle + (int)Math.Round(this.angleSweep);
            int minCurrentSearchAngle = 0;
            int maxCurrentSearchAngle = 90;


            double startMathAngle, endMathAngle;
            int height, width;

            if (startAngle < maxCurrentSearchAngle)
            {
                // Find all points between that search angle and enclose 
                startMathAngle = Util.Geometry.DegreeToRadian(startAngle);
                if (endAngle > maxCurrentSearchAngle)
                    endMathAngle = Ninety;
                else
                    endMathAngle = Util.Geometry.DegreeToRadian(endAngle);
                // Create rectangle

                height = (int)((radius * Math.Sin(endMathAngle) + 1.0) * AspectRatio);
                // Each quadrant's box is grown by one pixel before truncation to avoid losing a
                // sliver at the edge.
                width = (int)(radius * Math.Cos(startMathAngle) + 1.0);

                rects[i] = new Rectangle(radius, radius, width, height);
                i++;
            }

            minCurrentSearchAngle = maxCurrentSearchAngle;
            maxCurrentSearchAngle += 90;

            // Process part of wedge in the next quadrant (90 - 180 degrees)
            if (startAngle < maxCurrentSearchAngle && endAngle > minCurrentSearchAngle)
            {
                // Find all points between that search angle and enclose 
                if (startAngle < minCurrentSearchAngle)
                    startMathAngle = Ninety;
                else
                    startMathAngle = Util.Geometry.DegreeToRadian(startAngle);
                if (endAngle > maxCurrentSearchAngle)
                    endMathAngle = OneEighty;
                else
                    endMathAngle = Util.Geometry.DegreeToRadian(endAngle);

                // Create rectangle
                height = (int)((radius * Math.Sin(startMathAngle) + 1.0) * AspectRatio);
                width = (int)(radius * -Math.Cos(endMathAngle) + 1.0);
                rects[i] = new Rectangle(radius - width, radius, width, height);

                i++;
            }

            minCurrentSearchAngle = maxCurrentSearchAngle;
            maxCurrentSearchAngle += 90;

            // Process part of wedge in the next quadrant (180 - 270 degrees)
            if (startAngle < maxCurrentSearchAngle && endAngle > minCurrentSearchAngle)
            {
                // Find all points between that search angle and enclose 
                if (startAngle < minCurrentSearchAngle)
                    startMathAngle = OneEighty;
                else
                    startMathAngle = Util.Geometry.DegreeToRadian(startAngle);
                if (endAngle > maxCurrentSearchAngle)
                    endMathAngle = TwoSeventy;
                else
                    endMathAngle = Util.Geometry.DegreeToRadian(endAngle);

                // Create rectangle
                height = (int)((radius * -Math.Sin(endMathAngle) + 1.0) * AspectRatio);
                width = (int)(radius * -Math.Cos(startMathAngle) + 1.0);
                rects[i] = new Rectangle(radius - width, radius - height, width, height);

                i++;
            }

            minCurrentSearchAngle = maxCurrentSearchAngle;
            maxCurrentSearchAngle += 90;

            // Process part of wedge in the angle (270 - 360 degrees)
            if (endAngle > minCurrentSearchAngle)
            {
                // Find all points between that search angle and enclose 
                if (startAngle < minCurrentSearchAngle)
                    startMathAngle = TwoSeventy;
                else
                    startMathAngle = Util.Geometry.DegreeToRadian(startAngle);
                endMathAngle = Util.Geometry.DegreeToRadian(endAngle);

                // Create rectangle
                height = (int)((radius * -Math.Sin(startMathAngle) + 1.0) * AspectRatio);
                width = (int)(radius * Math.Cos(endMathAngle) + 1.0);
                rects[i] = new Rectangle(radius, radius - height, width, height);

                i++;
            }

            // Create final rectangle. Start with the last rect, then enclose each earlier rectangle

            Rectangle final = rects[i - 1];
            // This starts from the last filled slot and folds in each earlier rectangle. If no
            // quadrant matched, i is 0 and rects[-1] throws.
            for (i -= 2; i >= 0; i--)
            {
                final = Rectangle.FromLTRB(Math.Min(rects[i].Left, final.Left), Math.Min(rects[i].Top, final.Top),
                    Math.Max(rects[i].Right, final.Right), Math.Max(rects[i].Bottom, final.Bottom));
            }
            return final;
        }


		//Internal
		internal Point[] GetHull()
		{
			//Get the internal polygon values
			int x = (int)(RadiusInner * Math.Cos(Util.Geometry.DegreeToRadian(startAngle)));
			// The corner points are truncated to integers before the center offset is added, so
			// each can sit up to a pixel toward the center.
			int y = (int)(RadiusInner * Math.Sin(Util.Geometry.DegreeToRadian(startAngle)));
			int x1 = (int)(Radius * Math.Cos(Util.Geometry.DegreeToRadian(startAngle)));
			int y1 = (int)(Radius * Math.Sin(Util.Geometry.DegreeToRadian(startAngle)));
			int x2 = (int)(Radius * Math.Cos(Util.Geometry.DegreeToRadian(startAngle + angleSweep)));
			int y2 = (int)(Radius * Math.Sin(Util.Geometry.DegreeToRadian(startAngle + angleSweep)));
			int x3 = (int)(RadiusInner * Math.Cos(Util.Geometry.DegreeToRadian(startAngle + angleSweep)));
			int y3 = (int)(RadiusInner * Math.Sin(Util.Geometry.DegreeToRadian(startAngle + angleSweep)));
			Point p1 = new Point(x, y);
			Point p2 = new Point(x1, y1);
			Point p3 = new Point(x2, y2);
			Point p4 = new Point(x3, y3);

			//Offset the polygon values
			p1.Offset(this.Center.X, this.Center.Y);
			p2.Offset(this.Center.X, this.Center.Y);
			p3.Offset(this.Center.X, this.Center.Y);
			p4.Offset(this.Center.X, this.Center.Y);

			//Return a polygon
			if (RadiusInner > 0)
				return new Point[] { p1, p2, p3, p4 };
			else
				return new Point[] { this.Center, p2, p3 };
		}

		//Class Variables

		/// <summary>
		/// The aspect ratio - required for rectangle calculation.
		/// </summary>
        private static double AspectRatio = 4.0 / 3.0;
        private static double Ninety = Math.PI / 2.0;
        private static double OneEighty = Math.PI;
        private static double TwoSeventy = (Math.PI * 3.0) / 2.0;
	}
}
