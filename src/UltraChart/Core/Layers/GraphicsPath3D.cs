/*
 * Holds one pie part as a list of 3D points. The points come either from raw Vector3 values or
 * from a flattened 2D GraphicsPath lifted onto a chosen pair of axes at a fixed third coordinate.
 * Transform sends the points, plus the position, plane, gradient, visibility and light data the
 * object carries, through a Matrix3. Get, GetPoints and GetZOrder then read back the projected X/Y
 * outline and the centroid. Add packages that result as a plain Path3D for a ZOrder3D.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraChart.Core.Layers
{
	internal class GraphicsPath3D: Path3D
	{
		/// <summary>
		/// The working points; every getter reads them and Transform rewrites them through the
		/// matrix.
		/// </summary>
		private Vector3[] pathPointsTD; 
		private GraphicsPath graphicsPath;
		private PointF[] pathPoints;
		private byte[] pathTypes;

		private Vector3 curveCenter = new Vector3();

		public GraphicsPath3D()
		{
		}

		internal void Set(Vector3[] points)
		{
			// Copies into a new array, so later changes to the caller's array itself do not reach
			// this path.
			pathPointsTD = new Vector3[points.Length];
			for (int i=0; i<points.Length; i++)
				pathPointsTD[i] = points[i];
		}

		/// <summary>
		/// 2D X goes to axis x, 2D Y goes to axis y, and z fills the remaining axis; for example
		/// with (X, Z) and z = 5, point (3, 4) becomes (3, 5, 4). A pair naming the same axis twice
		/// matches no branch and leaves each point as constructed.
		/// </summary>
		internal void Set(GraphicsPath path, Axis3DNew x, Axis3DNew y, float z)
		{
			if (path.PointCount == 0)
				throw new InvalidOperationException("Empty path points – GraphicsPath3D:Set.");
			
			// The path is cloned so the caller's later changes to its own path do not reach this
			// one.
			graphicsPath = (GraphicsPath)path.Clone();

			pathPoints = graphicsPath.PathPoints;
			pathTypes = graphicsPath.PathTypes;

			pathPointsTD = new Vector3[pathPoints.Length];
			for (int i=0; i<pathPoints.Length; i++) 
			{
				pathPointsTD[i] = new Vector3();
				if (x == Axis3DNew.X && y == Axis3DNew.Y) 
				{
					pathPointsTD[i].X = pathPoints[i].X;
					pathPointsTD[i].Y = pathPoints[i].Y;
					pathPointsTD[i].Z = z;
				} 
				else if (x == Axis3DNew.Y && y == Axis3DNew.X) 
				{
					pathPointsTD[i].Y = pathPoints[i].X;
					pathPointsTD[i].X = pathPoints[i].Y;
					pathPointsTD[i].Z = z;
				} 
				else if (x == Axis3DNew.X && y == Axis3DNew.Z) 
				{
					pathPointsTD[i].X = pathPoints[i].X;
					pathPointsTD[i].Z = pathPoints[i].Y;
					pathPointsTD[i].Y = z;
				} 
				else if (x == Axis3DNew.Z && y == Axis3DNew.X) 
				{
					pathPointsTD[i].Z = pathPoints[i].X;
					pathPointsTD[i].X = pathPoints[i].Y;
					pathPointsTD[i].Y = z;
				} 
				else if (x == Axis3DNew.Y && y == Axis3DNew.Z) 
				{
					pathPointsTD[i].Y = pathPoints[i].X;
					pathPointsTD[i].Z = pathPoints[i].Y;
					pathPointsTD[i].X = z;
				} 
				else if (x == Axis3DNew.Z && y == Axis3DNew.Y) 
				{
					pathPointsTD[i].Z = pathPoints[i].X;
					pathPointsTD[i].Y = pathPoints[i].Y;
					pathPointsTD[i].X = z;
				}
			}	
		}

		/// <summary>
		/// Projects by dropping Z and rebuilds the outline as one start point followed by straight
		/// lines, so the original point types are not kept; at least one point is required, since
		/// index 0 is written.
		/// </summary>
		internal GraphicsPath Get()
		{
			PointF[] pathPoints = new PointF[pathPointsTD.Length];
			byte[] pathTypes;

			pathTypes = new byte[pathPointsTD.Length];
			for (int i=0; i<pathPoints.Length;i ++)
			{
				pathPoints[i].X = (float)pathPointsTD[i].X;
				pathPoints[i].Y = (float)pathPointsTD[i].Y;
				pathTypes[i] = (byte)PathPointType.Line;
			}	
			pathTypes[0] = (byte)PathPointType.Start;
			return new GraphicsPath(pathPoints, pathTypes);
		}

		internal PointF[] GetPoints()
		{
			PointF[] pathPoints = new PointF[pathPointsTD.Length];

			for (int i=0; i<pathPoints.Length;i ++)
			{
				pathPoints[i].X = (float)pathPointsTD[i].X;
				pathPoints[i].Y = (float)pathPointsTD[i].Y;
			}	
			return pathPoints;
		}

		internal Vector3[] GetPointsTD()
		{
			return pathPointsTD;
		}

		internal float[] GetZPoints()
		{
			float[] zPoints = new float[pathPointsTD.Length];

			for (int i=0; i<zPoints.Length; i++) 
			{
				zPoints[i] = (float)pathPointsTD[i].Z;
			}
			return zPoints;
		}

		/// <summary>
		/// Returns the mean of all points, which Add stores as the Path3D's ZOrder; expects at
		/// least one point.
		/// </summary>
		internal Vector3 GetZOrder()
		{
			Vector3 tmpSum = new Vector3(0, 0,0);

			for (int i=0; i<pathPointsTD.Length; i++)
			{
				tmpSum.X += pathPointsTD[i].X;
				tmpSum.Y += pathPointsTD[i].Y;
				tmpSum.Z += pathPointsTD[i].Z;
			}
			return new Vector3((tmpSum.X / pathPointsTD.Length), 
				(tmpSum.Y / pathPointsTD.Length), 
				(tmpSum.Z / pathPointsTD.Length));
		}

		/// <summary>
		/// Every point, the curve center and the position vectors go through perspective; only the
		/// two Light vectors skip it. Plane, GradientPoints, Visibles and Light are transformed
		/// only when set, and are indexed with the fixed counts shown.
		/// </summary>
		internal void Transform(Matrix3 matrix)
		{
			for (int i=0; i<pathPointsTD.Length; i++)
				matrix.Transform(pathPointsTD[i]);
			matrix.Transform(curveCenter);
			matrix.Transform(YMainPosition, true);
			matrix.Transform(AnglePosition);
			if (Plane != null)
				Plane.Transform(matrix);
			if (GradientPoints != null)
			{
				matrix.Transform(GradientPoints[0], true);
				matrix.Transform(GradientPoints[1], true);
			}
			if (Visibles != null)
			{
				matrix.Transform(Visibles[0], true);
				matrix.Transform(Visibles[1], true);
				matrix.Transform(Visibles[2], true);
			}
			if (Light != null)
			{
				matrix.Transform(Light[0], false);
				matrix.Transform(Light[1], false);
			}		
		}	

		internal Vector3 CurveCenter
		{
			get {return curveCenter;}
			set {curveCenter = value;}
		}

		/// <summary>
		/// Reads the points as they are at call time, so Transform must already have run for the
		/// path, centroid and bounds to hold projected values.
		/// </summary>
		internal override void Add(ZOrder3D order)
		{
			Path3D p = new Path3D();
			p.SetAttributes(this);
			p.Path = Get();
			p.ZOrder = GetZOrder();
			p.Bound = p.Path.GetBounds();
			order.AddPath(p);
		}
	}
}
