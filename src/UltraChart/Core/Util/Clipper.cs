using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.UltraChart.Core.Util
{
    /// <summary>
    /// Clips a line to a rectangle
    /// </summary>
    /// <remarks>
    /// <para>Clips a line or a polygon to a rectangular window.</para>
    /// </remarks>
	static internal class Clipper
	{
        /// <summary>
        /// Gets the bounding rectangle of an arbitrary enumerable set of PointF
        /// </summary>
        /// <param name="points">The points to determine the bounding rectangle for</param>
        /// <returns>The bounding rectangle of the specified points</returns>
		public static RectangleF GetBounds(IEnumerable<PointF> points)
		{
			// The bounds start at the infinities so that the first point always replaces them. If
			// no points are given, they stay infinite.
			float left = float.PositiveInfinity;
			float top = float.PositiveInfinity;
			float right = float.NegativeInfinity;
			float bottom = float.NegativeInfinity;
			foreach (PointF pt in points)
			{
				left = Math.Min(left, pt.X);
				top = Math.Min(top, pt.Y);
				right = Math.Max(right, pt.X);
				bottom = Math.Max(bottom, pt.Y);
			}

			// Only an empty point set leaves these values infinite, and then an empty rectangle is
			// returned. Points that are themselves infinite also end up here.
			if (float.IsInfinity(left) ||
				float.IsInfinity(top) ||
				float.IsInfinity(top) ||
				float.IsInfinity(bottom))
				return RectangleF.Empty;

			return new RectangleF(left, top, right - left, bottom - top);
		}

        /// <summary>
        /// Clips the specified set of points to the specified rectangle using floating point arithmetic.
        /// </summary>
        /// <param name="list">The list to add points to.</param>
        /// <param name="points">The points that should be clipped to the rectangle</param>
        /// <param name="isClosed">Whether the points should be processed as an open or closed polygon</param>
        /// <param name="rect">The bounding rectangle of the point array. If specified as Rectangle.Empty, then the rectangle will be determined automatically.</param>
        /// <param name="window">The rectangle to clip the points to</param>
		static public void ClipTo(IList<PointF> list, IList<PointF> points, bool isClosed,
			RectangleF rect, RectangleF window)
		{
			// Fewer than two points, or an empty window, adds nothing to list. list is not cleared
			// in that case.
			if (points == null || points.Count < 2 || window.IsEmpty)
				return;

            if (rect.IsEmpty)
                rect = GetBounds(points);

			// When the points lie wholly outside the window, nothing is added.
			if (!window.IntersectsWith(rect))
				return;

			// This builds a chain of clippers, Top, then Right, then Bottom, then Left, each
			// passing its output on to the next, with the last one writing into list. Adding to
			// holder feeds the chain, so a point passes through all four edges in turn.
			IList<PointF> holder = list;
			holder = new EdgeClipper.Left
			{
				 Edge = window.Left,
				 Dst = holder,
				 IsClosed = isClosed
			};
			holder = new EdgeClipper.Bottom
			{
				Edge = window.Bottom,
				Dst = holder,
				IsClosed = isClosed
			};
			holder = new EdgeClipper.Right
			{
				Edge = window.Right,
				Dst = holder,
				IsClosed = isClosed
			};
			holder = new EdgeClipper.Top
			{
				Edge = window.Top,
				Dst = holder,
				IsClosed = isClosed
			};

			foreach (PointF pt in points)
				holder.Add(pt);

			// Clear flushes the chain: every stage that is a closed polygon re-adds its first
			// point, which closes the last side against that edge.
			if(holder is EdgeClipper)
				(holder as EdgeClipper).Clear();
		}

        /// <summary>
        /// Clips the specified set of points to the specified rectangle using integer arithmetic
        /// </summary>
        /// <param name="list">The list to add points to.</param>
        /// <param name="points">The points that should be clipped to the rectangle</param>
        /// <param name="isClosed">Whether the points should be processed as an open or closed polygon</param>
        /// <param name="rect">The bounding rectangle of the point array. If specified as Rectangle.Empty, then the rectangle will be determined automatically.</param>
        /// <param name="window">The rectangle to clip the points to</param>
        static public void ClipTo(IList<Point> list, IList<Point> points, bool isClosed,
            Rectangle rect, Rectangle window)
		{
			// This works in floats and rounds at the end, so integer input and float input clip
			// the same way apart from rounding.
			List<PointF> ptlistList = new List<PointF>(), ptlistPoints = new List<PointF>();

			for (int i = 0; i < points.Count; i++)
				ptlistPoints.Add(new PointF(points[i].X, points[i].Y));

			ClipTo((IList<PointF>)ptlistList, (IList<PointF>)ptlistPoints, isClosed,
                new RectangleF(rect.X, rect.Y, rect.Width, rect.Height),
                new RectangleF(window.X, window.Y, window.Width, window.Height));

			// The result replaces what was in list. This differs from the float overload, which
			// appends.
			list.Clear();
			foreach (PointF pt in ptlistList)
				list.Add(Point.Round(pt));
		}

		/// <summary>
		/// Clips a stream of points against a single edge and passes the result on to the Dst list.
		/// </summary>
		abstract class EdgeClipper : IList<PointF>
		{
            /// <summary>
            /// A value indicating whether this instance is reading of first point
            /// </summary>
            bool init = true;

            /// <summary>
            /// The first point
            /// </summary>
			PointF First;

            /// <summary>
            /// The previous point
            /// </summary>
			PointF Prev;

            /// <summary>
            /// A value indicating whether the previous point is on the inside of the edge
            /// </summary>
			bool PrevInside;

            /// <summary>
            /// A value indicating whether the points form a closed polygon
            /// </summary>
			public bool IsClosed;
			
            /// <summary>
            /// A value indicating whether the starting point of an open line has been output
            /// </summary>
			bool IsOutput;

            /// <summary>
            /// the destination list for this clipper to send output to
            /// </summary>
            public IList<PointF> dst;
            /// <summary>
            /// Gets or sets the Dst.
            /// </summary>
            public IList<PointF> Dst
			{
				get { return dst; }
				set
				{
					// Changing the destination restarts the stream, so the next point is treated
					// as a new first point.
					if (dst != value)
					{
						init = true;
						dst = value;
					}
				}
			}

            /// <summary>
            /// Processes a point and sends points to the Dst list as needed.
            /// </summary>
            /// <param name="cur">The next point to clip</param>
 			public void Add(PointF cur)
			{
				// The first point only records the start. Output for a point depends on whether it
				// and the previous point are inside, as in Sutherland–Hodgman clipping.
				bool curIn = IsInside(cur);
				if (init)
				{
					init = false;
					First = cur;
				}
				else
				{
					if(curIn)
					{
						// An edge that enters the inside adds the crossing point and then the
						// current point.
						if (!PrevInside)
							Dst.Add(Intersection(Prev, cur));
						else if(!IsClosed && !IsOutput)
						{ Dst.Add(Prev); IsOutput = true; }

						Dst.Add(cur);
					}
					else if(PrevInside)
					{
						// An edge that leaves the inside adds only the crossing point. An edge
						// that stays outside adds nothing.
						if (!IsClosed && !IsOutput)
						{ Dst.Add(Prev); IsOutput = true; }

						Dst.Add(Intersection(Prev, cur));
					}
				}
				Prev = cur;
				PrevInside = curIn;
			}

			/// <summary>
			/// Call this method when the final point of the set of points has been passed.
			/// This method will add a synthetic point on the edge to close out the polygon.
			/// </summary>
			public void Clear()
			{
				// Feeding the first point again adds the closing side. For open lines nothing is
				// added.
				if (IsClosed)
					Add(First);
				if(Dst is Infragistics.UltraChart.Core.Util.Clipper.EdgeClipper)
                    (Dst as Infragistics.UltraChart.Core.Util.Clipper.EdgeClipper).Clear();
			}

			/// <summary>
			/// Must return true if the point is on the inside of the desired edge
			/// </summary>
			/// <param name="pt">point to test</param>
			/// <returns>true if point is onthe inside of the edge</returns>
			protected abstract bool IsInside(PointF pt);

			/// <summary>
			/// Given two points on either side of the edge, perform intersection computation
			/// and return the intersection point
			/// </summary>
			/// <param name="b">point before</param>
			/// <param name="e">point after</param>
			/// <returns></returns>
			protected abstract PointF Intersection(PointF b, PointF e);

            #region IList<PointF> Members

            /// <summary>
            /// This type only sends points on to Dst. Reading members return null, 0 or defaults,
            /// so it cannot be enumerated or read back.
            /// </summary>
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return null;
            }

            /// <summary>
            /// Gets the enumerator.
            /// </summary>
            /// <returns></returns>
            public IEnumerator<PointF> GetEnumerator()
            {
                return null;
            }

            /// <summary>
            /// Gets whether this clipper is read only.
            /// </summary>
            public bool IsReadOnly
			{
				get { return false; }
			}

			/// <summary>
			/// Gets number of points in the output.
			/// </summary>
			public int Count
			{
				get { return 0; }
            }

			/// <summary>
			/// Unused: see Dst.Remove
			/// </summary>
			/// <param name="pt"></param>
			/// <returns></returns>
			public bool Remove(PointF pt)
			{
				return false;
            }

			/// <summary>
			/// Unused: see Dst.RemoveAt
			/// </summary>
			/// <param name="n"></param>
			public void RemoveAt(int n)
			{
            }

			/// <summary>
			/// Unused: see Dst.CopyTo
			/// </summary>
			/// <param name="pt"></param>
			/// <param name="n"></param>
			public void CopyTo(PointF[] pt, int n)
			{
            }

			/// <summary>
			/// Unused: see Dst.Contains
			/// </summary>
			/// <param name="pt"></param>
			/// <returns></returns>
			public bool Contains(PointF pt)
			{
				return false;
            }

			/// <summary>
			/// Indexer
			/// </summary>
			/// <param name="n"></param>
			/// <returns></returns>
			public PointF this[int n]
			{
				get
				{
					return new PointF(0, 0);
				}
				set
				{
                }
            }

			/// <summary>
			/// Unused: see Dst.Insert
			/// </summary>
			/// <param name="n"></param>
			/// <param name="pt"></param>
			public void Insert(int n, PointF pt)
			{
            }

			/// <summary>
			/// Unused: see Dst.IndexOf
			/// </summary>
			/// <param name="pt"></param>
			/// <returns></returns>
			public int IndexOf(PointF pt)
			{
				return -1;
			}

            #endregion

			/// <summary>
			/// Class used to clip lines against a vertical line
			/// </summary>
			public class Left : Clipper.EdgeClipper
			{
	            /// <summary>
	            /// The location of the vertical line this clipper is clipping against
	            /// </summary>
				public float Edge;

	            /// <summary>
	            /// See base
	            /// </summary>
	            /// <param name="pt">See base</param>
	            /// <returns>See Base</returns>
				protected override bool IsInside(PointF pt)
				{
					// Points lying exactly on the edge count as inside for all four edges, so
					// touching points are kept.
					return pt.X >= Edge;
				}

	            /// <summary>
	            /// See base
	            /// </summary>
	            /// <param name="b">See base</param>
	            /// <param name="e">See base</param>
	            /// <returns>See base</returns>
				protected override PointF Intersection(PointF b, PointF e)
				{
					// Intersection is only called when b and e are on opposite sides, so e.X - b.X
					// is never zero here. For example, Edge 0, b (-2, 0), e (2, 4) gives (0, 2).
					float t = (Edge - b.X) / (e.X - b.X);
					return new PointF(Edge, b.Y + (e.Y - b.Y) * (Edge - b.X) / (e.X - b.X));
				}
			}

			/// <summary>
			/// Class used to clip lines against a horizontal line
			/// </summary>
			public class Bottom : Clipper.EdgeClipper
			{
	            /// <summary>
	            /// The location of the horizontal line this clipper is clipping against
	            /// </summary>
	            public float Edge;

	            /// <summary>
	            /// See base
	            /// </summary>
	            /// <param name="pt">See base</param>
	            /// <returns>See Base</returns>
				protected override bool IsInside(PointF pt)
				{
					// Bottom keeps points with Y at or above the window's bottom value, as screen
					// Y grows downward.
					return pt.Y <= Edge;
				}

	            /// <summary>
	            /// See base
	            /// </summary>
	            /// <param name="b">See base</param>
	            /// <param name="e">See base</param>
	            /// <returns>See base</returns>
				protected override PointF Intersection(PointF b, PointF e)
				{
					// b and e are on opposite sides, so e.Y - b.Y is never zero. For example, Edge
					// 10, b (0, 5), e (10, 15) gives (5, 10).
					float t = (Edge - b.Y) / (e.Y - b.Y);
					return new PointF(b.X + (e.X - b.X) * (Edge - b.Y) / (e.Y - b.Y), Edge);
				}
			}

			/// <summary>
			/// Class used to clip lines against a vertical line
			/// </summary>
			public class Right : Clipper.EdgeClipper
			{
	            /// <summary>
	            /// The location of the vertical line this clipper is clipping against
	            /// </summary>
				public float Edge;

	            /// <summary>
	            /// See base
	            /// </summary>
	            /// <param name="pt">See base</param>
	            /// <returns>See Base</returns>
				protected override bool IsInside(PointF pt)
				{
					return pt.X <= Edge;
				}

	            /// <summary>
	            /// See base
	            /// </summary>
	            /// <param name="b">See base</param>
	            /// <param name="e">See base</param>
	            /// <returns>See base</returns>
				protected override PointF Intersection(PointF b, PointF e)
				{
					float t = (Edge - b.X) / (e.X - b.X);
					return new PointF(Edge, b.Y + (e.Y - b.Y) * (Edge - b.X) / (e.X - b.X));
				}
			}

			/// <summary>
			/// Class used to clip lines against a horizontal line
			/// </summary>
			public class Top : Clipper.EdgeClipper
			{
	            /// <summary>
	            /// The location of the horizontal line this clipper is clipping against
	            /// </summary>
				public float Edge;

	            /// <summary>
	            /// See base
	            /// </summary>
	            /// <param name="pt">See base</param>
	            /// <returns>See Base</returns>
				protected override bool IsInside(PointF pt)
				{
					return pt.Y >= Edge;
				}

	            /// <summary>
	            /// See base
	            /// </summary>
	            /// <param name="b">See base</param>
	            /// <param name="e">See base</param>
	            /// <returns>See base</returns>
				protected override PointF Intersection(PointF b, PointF e)
				{
					float t = (Edge - b.Y) / (e.Y - b.Y);
					return new PointF(b.X + (e.X - b.X) * (Edge - b.Y) / (e.Y - b.Y), Edge);
				}
			}
        }
	}
}
