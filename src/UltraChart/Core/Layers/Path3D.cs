/*
 * Holds projected 3D chart shapes as 2D GraphicsPath objects, together with the drawing
 * attributes, depth point and visibility points used to sort and draw them. Path3D is the plain
 * piece: SetAttributes copies another piece's fields, and IsVisible decides visibility from the
 * turning direction of three projected points. ComplexPath3D is given two GraphicsPath3D outlines
 * through Set, may be transformed, and is then split by Split. Split looks for lines that touch
 * both outlines with every other point on one side, and cuts the surface between the outlines
 * along them into one, two or three polygons, each with its own averaged depth point and
 * visibility triple. Add must follow Split; it turns each piece into a Path3D and hands it to a
 * ZOrder3D.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	#region Using directives
	
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	#endregion // Using directives

	#region Path3D

	// 3D path
	internal class Path3D
	{		
		/// <summary>
		/// Projected 2D outline that is actually drawn; ComplexPath3D.Add replaces it with each
		/// split piece.
		/// </summary>
		internal GraphicsPath Path;
		internal RectangleF Bound;
		internal string Name;
		internal RectangleF BoundingRect;
		internal bool Curve;
		internal Color FillColor;
		internal Plane3D Plane;
		internal bool Inner;
		internal string ObjectName;
		internal Color OutlineColor;
		/// <summary>
		/// At least three points are required by the parameterless IsVisible, which reads indexes 0
		/// to 2.
		/// </summary>
		internal Vector3[] Visibles;
		internal Vector3 YMainPosition = new Vector3();
		internal Vector3 ZMainPosition = new Vector3();
		/// <summary>
		/// Depth point used for ordering; ComplexPath3D sets it to the average of a piece's 3D
		/// points.
		/// </summary>
		internal Vector3 ZOrder;
		internal bool Exploded;
		internal string FillColorName;
		internal Vector3 AnglePosition = new Vector3();
		internal int PointIndex;
		internal Brush Brush;
		internal ValueInfo Info;
		internal bool outlineOnly;
		internal Vector3[] Light;
		internal Vector3[] GradientPoints;
		internal float GradientSize;
		internal float LineWidth = 1.0f;
		internal System.Drawing.Drawing2D.DashStyle LineStyle;
		
		internal Path3D()
		{
		}

		// add it to Z order
		internal virtual void Add( ZOrder3D order )
		{
		}

		// set attributes
		internal void SetAttributes( Path3D value )
		{
			// Field-by-field copy from value. Arrays, the GraphicsPath and the Brush are reference
			// types, so both objects end up sharing the same instances.
			Bound = value.Bound;
			BoundingRect = value.BoundingRect;
			Curve = value.Curve;
			FillColor = value.FillColor;
			Inner = value.Inner;
			Name = value.Name;
			ObjectName = value.ObjectName;
			OutlineColor = value.OutlineColor;
			Path = value.Path;
			Plane = value.Plane;
			Visibles = value.Visibles;
			YMainPosition = value.YMainPosition;
			ZMainPosition = value.ZMainPosition;
			ZOrder = value.ZOrder;
			Exploded = value.Exploded;
			// Taken from the source's FillColor.Name, not from its FillColorName field.
			FillColorName = value.FillColor.Name;
			AnglePosition = value.AnglePosition;
			PointIndex = value.PointIndex;
			Brush = value.Brush;
			Info = value.Info;
			outlineOnly = value.outlineOnly;
			Light = value.Light;
			GradientPoints = value.GradientPoints;
			GradientSize = value.GradientSize;
			LineWidth = value.LineWidth;
			LineStyle = value.LineStyle;
		}

		// check if path is visible
		internal bool IsVisible( )
		{
			// Uses the first three visibility points; throws if Visibles is null or has fewer than
			// three entries.
			Vector3 vt1 = Visibles[0];
			Vector3 vt2 = Visibles[1];
			Vector3 vt3 = Visibles[2];

			return IsVisible( vt1, vt2, vt3 );
		}
		
		// check if the path is visible
		protected bool IsVisible( Vector3 vt1, Vector3 vt2, Vector3 vt3 )
		{
			// Direction of vt1→vt2 and of vt2→vt3, scaled by 180/π into degrees; their difference
			// is the turn made at vt2.
			float atan1 = ZOrder3D.FindAngle( vt1.PointF, vt2.PointF ) * 180 / (float)Math.PI;
			float atan2 = ZOrder3D.FindAngle( vt2.PointF, vt3.PointF ) * 180 / (float)Math.PI;
			float atan  = atan1 - atan2;

			// Folds the turn into the range between -180 and 180. For example, directions of 170
			// and -170 give 340, which becomes -20. An exact 180 becomes -180, which counts as
			// visible.
			if ( Math.Abs( atan ) >= 180 )
			{
				if ( atan > 0 ) 
					atan = atan - 360;
				else if ( atan < 0 ) 
					atan = atan + 360;
			}

			// based on the clockwise/counter-clockwise direction system
			return ( atan > 0 ) ? false : true;
		}
	}

	#endregion // Path3D

	#region ComplexPath3D
	
	// complex path
	internal class ComplexPath3D : Path3D
	{
		/// <summary>
		/// The two outlines the surface runs between; Split reads 2D points from them, and
		/// CalcZOrder and CreateVisiblesMid read their 3D points.
		/// </summary>
		GraphicsPath3D curve1;
		GraphicsPath3D curve2;
		/// <summary>
		/// Number of valid entries in paths, zOrders and Visibles. It stays 1 until Split finds one
		/// or more cuts.
		/// </summary>
		int numPaths = 1;
		GraphicsPath[] paths = new GraphicsPath[3];
		Vector3[] zOrders = new Vector3[3];

		/// <summary>
		/// Per-piece visibility triples. This hides the inherited single-array Visibles, so
		/// SetAttributes(this) copies the base field, and Add then overwrites it per piece.
		/// </summary>
		internal Vector3[][] Visibles = new Vector3[3][];

		internal ComplexPath3D()
		{
		}

		// get the paths
		internal GraphicsPath[] GetPaths()
		{
			// Only the first numPaths pieces are returned. Before Split runs, the single entry is
			// null.
			GraphicsPath[] tmpPath = new GraphicsPath[numPaths];

			for ( int pathID = 0; pathID < numPaths; pathID++ )
				tmpPath[pathID] = paths[pathID];

			return tmpPath;
		}

		// get the Z orders
		internal Vector3[] GetZOrders( )
		{
			Vector3[] zOrderTmp = new Vector3[numPaths];

			for ( int zID = 0; zID < numPaths; zID++ )
				zOrderTmp[zID] = zOrders[zID];

			return zOrderTmp;
		}

		// set the paths
		internal void Set( GraphicsPath3D curve1, GraphicsPath3D curve2 )
		{
			this.curve1 = curve1;
			this.curve2 = curve2;
		}

		// combine them to be one path
		GraphicsPath Get( )
		{
			// Fallback used when there are no cuts: both outlines merged into one path, with the
			// second connected to the end of the first.
			GraphicsPath path = new GraphicsPath();
			path.AddPath( curve1.Get( ), true );
			path.AddPath( curve2.Get( ), true );
			return path;
		}

		// transform
		internal void Transform( Matrix3 matrix )
		{
			// Transform must happen before Split, because Split caches its pieces from the points
			// it reads at that moment.
			curve1.Transform( matrix );
			curve2.Transform( matrix );
		}

		// find extreme points and split the path
		internal void Split( )
		{
			// Every pair made of a point from each outline is tested as a possible cut line. The
			// cost grows with the product of the two point counts, plus a full scan for each pair
			// that passes the quick check.
			PointF[] pathPoints1 = curve1.GetPoints( );
			PointF[] pathPoints2 = curve2.GetPoints( );

			System.Collections.ArrayList cutIndex1 = new System.Collections.ArrayList( );
			System.Collections.ArrayList cutIndex2 = new System.Collections.ArrayList( );
			
			// oldA remembers the X of the last vertical cut, so that several pairs on the same
			// vertical line give only one cut.
			float oldA = float.MinValue;
			float oldArcTan = float.MinValue;
			float oldB = float.MinValue;

			// find the extrem points - find out cut indexes
			for ( int n = 0; n < pathPoints1.Length; n++ )
			{
				for ( int nn = 0; nn < pathPoints2.Length; nn++ )
				{
					float a, b;
					// Line through the pair in y = a·x + b form; a and b are NaN when both points
					// share the same X.
					LineFunction( pathPoints1[n], pathPoints2[nn], out a, out b );

					// Endpoints of either outline are never cut points, since the neighbour tests
					// need a point on each side.
					if ( IsBorderLine( a, b, pathPoints1, pathPoints2, n, nn ) &&
						n != 0 && nn != 0 && n != pathPoints1.Length - 1 && nn != pathPoints2.Length - 1 )
					{
						if ( float.IsNaN( a ) )
						{
							if ( oldA != pathPoints1[n].X )
							{
								cutIndex1.Add( n );
								cutIndex2.Add( nn );

								oldA = pathPoints1[n].X;
							}
						}
						else if ( oldArcTan != a || oldB != b )
						{
							cutIndex1.Add( n );
							cutIndex2.Add( nn );
						}
					}
				}
			}

			// check the validation
			if ( cutIndex1.Count != cutIndex2.Count && cutIndex2.Count > 2 )
				throw new InvalidOperationException( "ComplexPath3D - Error in extreme points." );

			// remove the unwanted points
			for ( int i = 0; i < cutIndex1.Count - 1; i++ )
			{
				// Keeps cuts whose curve1 index rises while the curve2 index falls. This matches
				// the second outline being walked in the opposite direction, and it keeps the
				// index ranges used below in ascending order.
				if ( (int)cutIndex1[i] >= (int)cutIndex1[i+1] || (int)cutIndex2[i] <= (int)cutIndex2[i+1] )
				{
					cutIndex1.RemoveAt(i);
					cutIndex2.RemoveAt(i);
				}
			}

			// if no cut is found
			if ( cutIndex1.Count == 0 )
			{
				paths[0] = Get( );
				zOrders[0] = CalcZOrder( 0, pathPoints1.Length, 0, pathPoints2.Length );
				Visibles[0] = CreateVisiblesMid( 0, pathPoints1.Length, 0, pathPoints2.Length );
				return;
			}

			// if only one cut is found
			if ( cutIndex1.Count == 1 )
			{
				// With one cut (c1, c2), piece 0 is curve1[c1..end] plus curve2[0..c2], and piece
				// 1 is curve1[0..c1] plus curve2[c2..end]. The cut points belong to both pieces.
				// For example, with ten points each and cut (4,5), piece 0 has curve1 4–9 and
				// curve2 0–5.
				paths[0] = ConnectPoints( pathPoints1, pathPoints2, (int)cutIndex1[0], pathPoints1.Length, 0, (int)cutIndex2[0] + 1 );
				paths[1] = ConnectPoints( pathPoints1, pathPoints2, 0, (int)cutIndex1[0] + 1, (int)cutIndex2[0], pathPoints2.Length );
				
				zOrders[0] = CalcZOrder( (int)cutIndex1[0], pathPoints1.Length, 0, (int)cutIndex2[0] + 1 );
				zOrders[1] = CalcZOrder( 0, (int)cutIndex1[0] + 1, (int)cutIndex2[0], pathPoints2.Length );

				Visibles[0] = CreateVisiblesMid( (int)cutIndex1[0], 
					pathPoints1.Length, 0, (int)cutIndex2[0] + 1 );
				Visibles[1] = CreateVisiblesMid( 0, (int)cutIndex1[0] + 1, 
					(int)cutIndex2[0], pathPoints2.Length );

				numPaths = 2;
				
				return;
			}
			
			// if there are two cuts
			int i1 = cutIndex1.Count - 1;
			int i2 = cutIndex2.Count - 1;
			
			// Only the first and last surviving cuts are used; cuts between them are ignored.
			// Because curve2 indexes fall, cutIndex2[i2] is at most cutIndex2[0], which gives the
			// middle piece a valid range.
			paths[0] = ConnectPoints( pathPoints1, pathPoints2, (int)cutIndex1[i1], pathPoints1.Length, 0, (int)cutIndex2[i2] + 1 );
			paths[1] = ConnectPoints( pathPoints1, pathPoints2, (int)cutIndex1[0], (int)cutIndex1[i1] + 1, (int)cutIndex2[i2], (int)cutIndex2[0] + 1 );
			paths[2] = ConnectPoints( pathPoints1, pathPoints2, 0, (int)cutIndex1[0] + 1, (int)cutIndex2[0], pathPoints2.Length );
			
			zOrders[0] = CalcZOrder( (int)cutIndex1[i1], pathPoints1.Length, 0, (int)cutIndex2[i2] + 1 );
			zOrders[1] = CalcZOrder( (int)cutIndex1[0], (int)cutIndex1[i1] + 1, (int)cutIndex2[i2], (int)cutIndex2[0] + 1 );
			zOrders[2] = CalcZOrder( 0, (int)cutIndex1[0] + 1, (int)cutIndex2[0], pathPoints2.Length );
			
			Visibles[0] = CreateVisiblesMid( (int)cutIndex1[i1], 
				pathPoints1.Length, 0, (int)cutIndex2[i2] + 1 );
			Visibles[1] = CreateVisiblesMid( (int)cutIndex1[0], (int)cutIndex1[i1] + 1, 
				(int)cutIndex2[i2], (int)cutIndex2[0] + 1 );
			Visibles[2] = CreateVisiblesMid( 0, (int)cutIndex1[0] + 1, 
				(int)cutIndex2[0], pathPoints2.Length );
			
			numPaths = 3;
		}

		// create visibles
		Vector3[] CreateVisiblesMid( int from1, int to1, int from2, int to2 )
		{
			// create visibles
			Vector3[] visibles = new Vector3[3];
			
			// Three-dimensional points of the outlines, which use the same indexing as the 2D
			// points used for the cut ranges.
			Vector3[] pnts1 = curve1.GetPointsTD( );
			Vector3[] pnts2 = curve2.GetPointsTD( );

			int to1M = ( from1 + to1 ) / 2;
			int to2M = ( from2 + to2 ) / 2;
			bool beg = true;

			// A midpoint test needs to.M+1 to stay inside the curve1 range. When the range holds
			// only one or two points (for example 4..6, where the midpoint is 5), that test is
			// skipped.
			if ( to1M == to1 - 1 )
				beg = false;
			
			// The first test takes the first edge of curve1's range and turns it toward the last
			// point of curve2's range. The second test does the same starting from curve2. The
			// ranges need at least two points each.
			visibles[0] = new Vector3( pnts1[from1+1].X, pnts1[from1+1].Y, pnts1[from1+1].Z );
			visibles[1] = new Vector3( pnts1[from1].X, pnts1[from1].Y, pnts1[from1].Z );
			visibles[2] = new Vector3( pnts2[to2-1].X, pnts2[to2-1].Y, pnts2[to2-1].Z );
			
			bool visible1 = IsVisible( visibles[0], visibles[1], visibles[2] );
			visibles[0] = new Vector3( pnts2[from2+1].X, pnts2[from2+1].Y, pnts2[from2+1].Z );
			visibles[1] = new Vector3( pnts2[from2].X, pnts2[from2].Y, pnts2[from2].Z );
			visibles[2] = new Vector3( pnts1[to1-1].X, pnts1[to1-1].Y, pnts1[to1-1].Z );
			
			bool visible2 = IsVisible( visibles[0], visibles[1], visibles[2] );
			
			bool visible3 = false;
			if ( beg )
			{
				visibles[0] = new Vector3( pnts1[to1M+1].X, pnts1[to1M+1].Y, pnts1[to1M+1].Z );
				visibles[1] = new Vector3( pnts1[to1M].X, pnts1[to1M].Y, pnts1[to1M].Z );
				visibles[2] = new Vector3( pnts2[to2M].X, pnts2[to2M].Y, pnts2[to2M].Z );
				
				visible3 = IsVisible( visibles[0], visibles[1], visibles[2] );
			}

			// The real points are replaced by one of two fixed triangles wound in opposite
			// directions. A later parameterless IsVisible on the piece then yields the decision
			// made here from the winding alone.
			if ( visible1 || visible2 || visible3 )
			{
				visibles[2] = new Vector3( 0, 0, 0 );
				visibles[1] = new Vector3( 0, 10, 0 );
				visibles[0] = new Vector3( 10, 10, 0 );
			}
			else
			{
				visibles[0] = new Vector3( 0, 0, 0 );
				visibles[1] = new Vector3( 0, 10, 0 );
				visibles[2] = new Vector3( 10, 10, 0 );
			}

			return visibles;
		}

		// calc ZOrder
		Vector3 CalcZOrder( int from1, int to1, int from2, int to2 )
		{
			// Averages every 3D point in curve1[from1, to1) and curve2[from2, to2). For example,
			// ranges 4..6 and 0..2 average four points.
			Vector3 point = new Vector3( 0, 0, 0 );
			Vector3[] pnts1 = curve1.GetPointsTD( );
			Vector3[] pnts2 = curve2.GetPointsTD( );
			
			for ( int n = from1; n < to1; n++ )
			{
				point.X += pnts1[n].X;
				point.Y += pnts1[n].Y;
				point.Z += pnts1[n].Z;
			}

			for ( int n = from2; n < to2; n++ )
			{
				point.X += pnts2[n].X;
				point.Y += pnts2[n].Y;
				point.Z += pnts2[n].Z;
			}

			// The divisor counts the points summed in both half-open ranges.
			int size = to1 - from1 + to2 - from2;
			return new Vector3( point.X / size, point.Y / size, point.Z / size );
		}

		// connect the points
		GraphicsPath ConnectPoints( PointF[] pathPoints1, PointF[] pathPoints2, 
			int from1, int to1, int from2, int to2 )
		{
			System.Collections.ArrayList newPoints = new System.Collections.ArrayList( );
			// Builds one polygon from the curve1 range followed by the curve2 range; the closing
			// edge runs from the last curve2 point back to the first curve1 point.
			for ( int n = from1; n < to1; n++ )
				newPoints.Add( pathPoints1[n] );
			
			for ( int n = from2; n < to2; n++ )
				newPoints.Add( pathPoints2[n] );

			// An empty pair of ranges cannot form a path, so an exception is thrown instead.
			if ( newPoints.Count == 0 )
				throw new InvalidOperationException( "Chart 3D - ConnectPoints error - zero size array." );
			
			return CreatePath( newPoints );
		}

		// create path
		GraphicsPath CreatePath( System.Collections.ArrayList newPoints )
		{
			PointF[] points = new PointF[newPoints.Count];
			byte[]   types  = new byte[newPoints.Count];
						
			for ( int n = 0; n < newPoints.Count; n++ )
			{
				// Every point is a line segment except the first, which starts the figure.
				types[n] = (byte)PathPointType.Line;
				points[n] = (PointF)newPoints[n];
			}

			types[0] = (byte)PathPointType.Start;
			return new GraphicsPath( points, types );
		}

		// Function returns if cut is a border line
		bool IsBorderLineFast( float a, float b, PointF[] points1, PointF[] points2, int firstIndex, int secondIndex )
		{
            // Cheap local test run before the full scan in IsBorderLine. An endpoint has no
            // neighbour on one side, so it is rejected here.
            if (firstIndex == 0 || firstIndex == points1.Length - 1 || secondIndex == 0 || secondIndex == points2.Length - 1)
            {
                return false;
            }

			bool isBorderLine1, isBorderLine2;
			
			// For a vertical line, the neighbours of both chosen points must all lie strictly to
			// the right, or all strictly to the left, in X.
			if ( Single.IsNaN( a ) )
			{
				isBorderLine1 = points1[firstIndex-1].X > points1[firstIndex].X && 
					points1[firstIndex+1].X > points1[firstIndex].X && 
					points2[secondIndex-1].X > points2[secondIndex].X && 
					points2[secondIndex+1].X > points2[secondIndex].X;
				
				isBorderLine2 = points1[firstIndex-1].X < points1[firstIndex].X && 
					points1[firstIndex+1].X < points1[firstIndex].X && 
					points2[secondIndex-1].X < points2[secondIndex].X && 
					points2[secondIndex+1].X < points2[secondIndex].X;
				
				return isBorderLine1 || isBorderLine2;
			}

			// The sign of a·x + b − y tells which side of the line a neighbour is on. All four
			// neighbours must give the same strict sign.
			isBorderLine1 = a * points1[firstIndex-1].X + b - points1[firstIndex-1].Y > 0 && 
				a * points1[firstIndex+1].X + b - points1[firstIndex+1].Y > 0 && 
				a * points2[secondIndex-1].X + b - points2[secondIndex-1].Y > 0 && 
				a * points2[secondIndex+1].X + b - points2[secondIndex+1].Y > 0;

			isBorderLine2 = a * points1[firstIndex-1].X + b - points1[firstIndex-1].Y < 0 && 
				a * points1[firstIndex+1].X + b - points1[firstIndex+1].Y < 0 && 
				a * points2[secondIndex-1].X + b - points2[secondIndex-1].Y < 0 && 
				a * points2[secondIndex+1].X + b - points2[secondIndex+1].Y < 0;

			return isBorderLine1 || isBorderLine2;
		}

		// Function returns if cut is a border line
		bool IsBorderLine( float a, float b, PointF[] points1, PointF[] points2, int firstIndex, int secondIndex )
		{
			// Full test: every other point of both outlines must be on one side of the line or on
			// it. The side flags carry over from the first outline to the second, so both must lie
			// on the same side.
			if ( ! IsBorderLineFast( a, b, points1, points2, firstIndex, secondIndex ) )
				return false;

			bool isBorderLine1, isBorderLine2;

			if ( Single.IsNaN( a ) || Single.IsNaN( a ) )
			{
				isBorderLine1 = false;
				isBorderLine2 = false;

				// For a vertical line, the side is found by comparing each point's X with the
				// chosen point's X; points with an equal X count as on the line.
				for ( int n = 0; n < points1.Length; n++ )
				{
					if ( firstIndex == n )
						continue;
				
					if ( points1[firstIndex].X > points1[n].X )
						isBorderLine1 = true;
				
					if ( points1[firstIndex].X < points1[n].X )
						isBorderLine2 = true;

					// check if it is a polygon - not a border
					if ( isBorderLine1 && isBorderLine2 )
						return false;
				}

				for ( int n = 0; n < points2.Length; n++ )
				{
					if ( secondIndex == n )
						continue;
				
					if ( points2[secondIndex].X > points2[n].X )
						isBorderLine1 = true;
				
					if ( points2[secondIndex].X < points2[n].X )
						isBorderLine2 = true;

					// check if it is a polygon - not a border
					if ( isBorderLine1 && isBorderLine2 )
						return false;
				}

				return true;
			}

			// Points exactly on the line set neither flag, so collinear runs do not stop the line
			// from being a border.
			isBorderLine1 = false;
			isBorderLine2 = false;

			for ( int n = 0; n < points1.Length; n++ )
			{
				if ( firstIndex == n )
					continue;
				
				if ( a * points1[n].X + b > points1[n].Y )
					isBorderLine1 = true;
				
				if ( a * points1[n].X + b < points1[n].Y )
					isBorderLine2 = true;

				// check if it is a polygon - not a border
				if ( isBorderLine1 && isBorderLine2 )
					return false;
			}

			for ( int n = 0; n < points2.Length; n++ )
			{
				if ( secondIndex == n )
					continue;
				
				if ( a * points2[n].X + b > points2[n].Y )
					isBorderLine1 = true;

				if ( a * points2[n].X + b < points2[n].Y )
					isBorderLine2 = true;

				// check if it is a polygon - not a border
				if ( isBorderLine1 && isBorderLine2 )
					return false;
			}
			
			return true;
		}

		// find a line equation
		internal static void LineFunction( PointF pnt1, PointF pnt2, out float a, out float b )
		{
			// Vertical lines have no slope form, so both outputs are set to NaN, which callers
			// check for.
			if ( pnt1.X == pnt2.X )
			{
				a = float.NaN;
				b = float.NaN;
				return;
			}

			// For example, (1,2) and (3,6) give a = 2 and b = −2 + 2 = 0.
			a = ( pnt2.Y - pnt1.Y ) / ( pnt2.X - pnt1.X );
			b = -a * pnt1.X + pnt1.Y;
		}
		
		// add it to Z order
		internal override void Add( ZOrder3D order )
		{
			// Split must run first. Without it, one null path is returned and the line that
			// computes Bound below fails.
			GraphicsPath[] tmpPaths = GetPaths( );
			Vector3[]	   zOrders  = GetZOrders( );
			
			for ( int pathID = 0; pathID < tmpPaths.Length; pathID++ )
			{
				Path3D path			= new Path3D();
				// Copies the shared attributes of this complex path. Path, ZOrder, Bound and
				// Visibles are then replaced with the values for this piece.
				path.SetAttributes( this );
				path.Path				= tmpPaths[pathID];
				path.ZOrder				= zOrders[pathID];
				// Positions, light and gradient data come from the first outline, so every piece
				// uses curve1's values.
				path.YMainPosition		= curve1.YMainPosition.Copy();
				path.ZMainPosition		= curve1.ZMainPosition.Copy();
				path.AnglePosition		= curve1.AnglePosition.Copy();
				path.Bound				= path.Path.GetBounds( );
				path.Visibles			= Visibles[pathID];
				path.Light				= curve1.Light;
				path.GradientPoints		= curve1.GradientPoints;
				path.GradientSize		= curve1.GradientSize;
				order.AddPath( path );
			}
		}
	}

	#endregion // ComplexPath3D
	
	#region ColumnInfo

	// a point value for column chart (calculated from a column)
	internal class ColumnInfo : ValueInfo
	{
		/// <summary>
		/// Extra coordinates carried on top of the inherited ValueInfo data for a column point.
		/// </summary>
		internal double X;
		internal double Z;

		public ColumnInfo( ) : base( )
		{
		}
	}

	#endregion // ColumnInfo
}
