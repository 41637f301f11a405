/*
 * Builds the 3D pieces of one pie or doughnut chart, one slice at a time, in a local frame where
 * the pie lies in the XZ plane centred on the origin and its thickness runs along Y. Each AddSlice
 * call appends wall, bevel, cap and optional side pieces to elements, tagged with the slice index
 * and a depth band offset. Transform passes a Matrix3 to every piece, and Add hands the pieces to
 * a ZOrderPie3D. The builders read the shared fields rect, innerRect, edge, fill, outline and
 * dataInfo, which AddSlice sets or shifts before building.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

namespace Infragistics.UltraChart.Core.Layers
{
	internal class Pie3D
	{
		#region Properties

		/// <summary>
		/// Multiplied by 10 in the constructor so each pie gets its own band of depth offsets: pie
		/// 2 uses 20 plus offsets 2 to 9.
		/// </summary>
		private int pieOrder;

		/// <summary>
		/// Added to the bounding rectangles given to the curved pieces.
		/// </summary>
		private PointF absoluteCenter;

		/// <summary>
		/// Bevel width between walls and caps; it is the doubled constructor value, clamped, and
		/// AddSlice may set it to zero.
		/// </summary>
		private float edge;
		
		/// <summary>
		/// Outer ellipse bounds, centred on the local origin; AddSlice shifts it during an exploded
		/// slice.
		/// </summary>
		private RectangleF rect;
	
		/// <summary>
		/// Hole bounds, centred inside rect.
		/// </summary>
		private RectangleF innerRect;

		private float height;

		private Color fill;

		private Color outline;

		private float explodedRadius;

		private float radius;

		private float innerRadius;

		internal PieType PieType
		{
			get{return pieType;}
			set{pieType = value;}
		}

		/// <summary>
		/// Holds the GraphicsPath3D and ComplexPath3D pieces of all slices in the order they were
		/// built.
		/// </summary>
		private ArrayList elements = new ArrayList();

		/// <summary>
		/// Counts built slices and becomes the PointIndex of their pieces; it does not advance for
		/// slices skipped as empty.
		/// </summary>
		private int sliceIndex;

		private ValueInfo dataInfo;

		/// <summary>
		/// Flatten tolerance for arcs, used for every arc except the inner wall.
		/// </summary>
		private float flatten = 0.1f;

		private PointF center = new PointF (0, 0);
		#endregion Properties

		private	PieType pieType = PieType.Doughnut;

		/// <summary>
		/// radius and innerRadius are used as the full widths of square bounds, not half-widths.
		/// Example: radius 100 gives rect (−50, −50, 100, 100); innerRadius 40 gives innerRect
		/// (−20, −20, 40, 40).
		/// </summary>
		internal Pie3D(PieType pieType, float radius, float innerRadius, float height, float explodedRadius, int pieOrder, PointF absoluteCenter, float edge) 
		{
			this.absoluteCenter = absoluteCenter;
			this.pieType = pieType;
			rect = new RectangleF (center.X - radius / 2, 
				center.Y - radius / 2, 
				radius, 
				radius);
			innerRect = new RectangleF (
				rect.X + (rect.Width - innerRadius) / 2, 
				rect.Y + (rect.Height - innerRadius) / 2,
				innerRadius,
				innerRadius);		
			this.pieOrder = pieOrder * 10;
			this.height = height;
			this.explodedRadius = explodedRadius;		
			this.radius = radius;
			this.innerRadius = innerRadius;
			// The bevel is doubled and then limited to a fifth of the height: edge 3 becomes 6,
			// and with height 20 (less than 30) it drops to 4.
			this.edge = (edge * 2);
			if (this.height < this.edge * 5)
				this.edge = this.height / 5;	
		}

		/// <summary>
		/// Every piece receives objectName, and complex pieces are split before they are handed
		/// over.
		/// </summary>
		internal void Add(ZOrderPie3D order, string objectName) 
		{
			int k = 0;

			foreach (object o in elements) 
			{
				k++;
				if (o is GraphicsPath3D) 
				{
					((GraphicsPath3D)o).ObjectName = objectName;
					order.Add((GraphicsPath3D)o);
				}
				if (o is ComplexPath3D) 
				{
					((ComplexPath3D)o).ObjectName = objectName;
					((ComplexPath3D)o).Split();
					order.Add((ComplexPath3D)o);
				}
			}
		}

		/// <summary>
		/// Builds one slice; angles are in degrees.
		/// </summary>
		internal void AddSlice(float startAngle, float sweepAngle, Color fill, Color outline, bool exploded, bool side, ValueInfo info) 
		{
			dataInfo = info;
			RectangleF tmpRect = rect;
			RectangleF tmpInnerRect = innerRect;
			// Offset toward the slice's mid angle: start 0 and sweep 90 with explodedRadius 10
			// give about (7.07, 7.07).
			PointF explodedCenter = GetPointFromAngle(startAngle + sweepAngle/2, explodedRadius);		
			if (exploded)
			{
				rect.X += explodedCenter.X;
				rect.Y += explodedCenter.Y;
				innerRect.X += explodedCenter.X;
				innerRect.Y += explodedCenter.Y;
			}
			this.fill = fill;
			this.outline = outline;
			// Too small for the bevel: edge is set to zero in the field, so this slice and every
			// later slice of this pie are built without bevels.
			if (rect.Width <= edge * 2 || rect.Height <= edge * 2 || innerRect.Width <= edge * 2 || innerRect.Height <= edge * 2)
				edge = 0;
			// A slice is skipped, without advancing sliceIndex, when either rectangle has no area;
			// this holds for the inner rectangle in Pie mode too.
			if (rect.Width <= 0 || rect.Height <= 0 || innerRect.Width <= 0 || innerRect.Height <= 0)
				return;
			// Pie mode uses solid wedges as caps; doughnut mode adds the hole wall and ring-shaped
			// caps.
			AddMainCurve(startAngle, sweepAngle, exploded);
			if (PieType == PieType.Pie)
			{
				AddTopPie(startAngle, sweepAngle, height/2, exploded);
				AddTopPie(startAngle, sweepAngle, -height/2, exploded);
			}
			else
			{
				AddInnerCurve(startAngle, sweepAngle);
				AddTop(startAngle, sweepAngle, height/2);
				AddTop(startAngle, sweepAngle, -height/2);
			}		
			// The bevels link the outer wall to each cap.
			AddUpCurve(startAngle, sweepAngle, exploded);		
			AddDownCurve(startAngle, sweepAngle, exploded);		
			// side adds the flat faces at the start and end angles.
			if (side)
			{			
				AddSide(startAngle, sweepAngle, false, height/2, PieType == PieType.Pie, exploded);
				AddSide(startAngle, sweepAngle, true,  height/2, PieType == PieType.Pie, exploded);
			}
			// Puts the rectangles back so the next slice starts unshifted.
			if (exploded)
			{
				rect = tmpRect;
				innerRect = tmpInnerRect;
			}
			sliceIndex ++;			
		}

		internal void Transform(Matrix3 matrix) 
		{
			foreach (object o in elements) 
			{
				if (o is GraphicsPath3D) 
					((GraphicsPath3D)o).Transform(matrix);
				if (o is ComplexPath3D) 
					((ComplexPath3D)o).Transform(matrix);
			}			
		}

		/// <summary>
		/// Outer wall between the two bevels: one arc at y = height/2 − edge runs backwards from
		/// the end angle, the other at y = −height/2 + edge runs forwards. Set with (X, Z) places
		/// 2D X on X, 2D Y on Z and the height on Y. Depth offset 7, or 9 when exploded.
		/// </summary>
		private void AddMainCurve(float startAngle, float sweepAngle, bool exploded) 
		{
			GraphicsPath3D curveElement2D = new GraphicsPath3D();
			GraphicsPath3D upCurveElement2D = new GraphicsPath3D();
			ComplexPath3D curveElement = new ComplexPath3D();
			curveElement.FillColor = fill;
			curveElement.OutlineColor = outline;
			curveElement.Name = "MainCurve";
			curveElement.PointIndex = sliceIndex;
			curveElement.Exploded = exploded;

			GraphicsPath tmpPath = new GraphicsPath(); 
			tmpPath.AddArc(rect, startAngle + sweepAngle, - sweepAngle);		
			tmpPath.Flatten(new Matrix(), flatten);							
			curveElement2D.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, height/2 - edge);
			curveElement2D.CurveCenter = new Vector3(0, height/2 - edge, 0);

			tmpPath = new GraphicsPath(); 
			tmpPath.AddArc(rect, startAngle, sweepAngle);
			tmpPath.Flatten(new Matrix(), flatten);							
			upCurveElement2D.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, -height/2 + edge);
			upCurveElement2D.CurveCenter = new Vector3(0, -height/2 + edge, 0);
			
			curveElement.Set(curveElement2D, upCurveElement2D);			

			int tmpOrder = 7 + pieOrder;
			if (exploded) tmpOrder = 9 + pieOrder;
			curveElement.Curve = true;
			curveElement.Info = dataInfo;			
			curveElement.BoundingRect = rect;
			curveElement.BoundingRect.Offset(absoluteCenter);
			curveElement2D.YMainPosition = new Vector3(0, 0, 0);
			curveElement2D.ZMainPosition = new Vector3(0, 0, tmpOrder);
			upCurveElement2D.YMainPosition = new Vector3(0, 0, 0);
			upCurveElement2D.ZMainPosition = new Vector3(0, 0, tmpOrder);
			elements.Add(curveElement);
		}


		/// <summary>
		/// Upper bevel: the arc inset by edge at the cap height height/2 joins the full-width arc
		/// at height/2 − edge, where the outer wall begins. With edge zero both arcs coincide.
		/// Depth offset 6, or 8 when exploded.
		/// </summary>
		private void AddUpCurve(float startAngle, float sweepAngle, bool exploded) 
		{										  
			GraphicsPath3D curveElement2D = new GraphicsPath3D();
			GraphicsPath3D upCurveElement2D = new GraphicsPath3D();	
			ComplexPath3D curveElement = new ComplexPath3D();
			curveElement.FillColor = fill;
			curveElement.OutlineColor = outline;
			curveElement.Name = "UpCurve";
			curveElement.PointIndex = sliceIndex;

			GraphicsPath tmpPath = new GraphicsPath(); 
			tmpPath.AddArc(new RectangleF(rect.X + edge, rect.Y + edge, rect.Width - edge * 2, rect.Height - edge * 2), startAngle + sweepAngle, - sweepAngle);
			tmpPath.Flatten(new Matrix(), flatten);							
			curveElement2D.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, height/2);
			curveElement2D.CurveCenter = new Vector3(0, height/2, 0);

			tmpPath = new GraphicsPath(); 
			tmpPath.AddArc(rect, startAngle, sweepAngle);
			tmpPath.Flatten(new Matrix(), flatten);							
			upCurveElement2D.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, height/2 - edge);			
			upCurveElement2D.CurveCenter = new Vector3(0, height/2 - edge, 0);

			curveElement.Set(curveElement2D, upCurveElement2D);

			int tmpOrder = 6 + pieOrder;
			if (exploded) tmpOrder = 8 + pieOrder;
			curveElement.Curve = true;
			curveElement.Info = dataInfo;
			curveElement.BoundingRect = rect;
			curveElement.BoundingRect.Offset(absoluteCenter);
			curveElement2D.YMainPosition = new Vector3(0, height/2 - edge, 0);
			curveElement2D.ZMainPosition = new Vector3(0, 0, tmpOrder);
			upCurveElement2D.YMainPosition = new Vector3(0, height/2 - edge, 0);
			upCurveElement2D.ZMainPosition = new Vector3(0, 0, tmpOrder);
			elements.Add(curveElement);
		}

		/// <summary>
		/// Lower bevel, mirroring AddUpCurve below the centre plane with the arc directions
		/// swapped.
		/// </summary>
		private void AddDownCurve(float startAngle, float sweepAngle, bool exploded) 
		{
			GraphicsPath3D curveElement2D = new GraphicsPath3D();
			GraphicsPath3D upCurveElement2D = new GraphicsPath3D();
			ComplexPath3D curveElement = new ComplexPath3D();
			curveElement.FillColor = fill;
			curveElement.OutlineColor = outline;
			curveElement.Name = "DownCurve";
			curveElement.PointIndex = sliceIndex;

			GraphicsPath tmpPath = new GraphicsPath(); 
			tmpPath.AddArc(new RectangleF(rect.X + edge, rect.Y + edge, rect.Width - edge * 2, rect.Height - edge * 2), startAngle, sweepAngle);
			tmpPath.Flatten(new Matrix(), flatten);							
			curveElement2D.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, -height/2);
			curveElement2D.CurveCenter = new Vector3(0, -height/2, 0);

			tmpPath = new GraphicsPath(); 
			tmpPath.AddArc(rect, startAngle + sweepAngle, - sweepAngle);
			tmpPath.Flatten(new Matrix(), flatten);							
			upCurveElement2D.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, -height/2 + edge);
			upCurveElement2D.CurveCenter = new Vector3(0, -height/2 + edge, 0);

			curveElement.Set(curveElement2D, upCurveElement2D);

			int tmpOrder = 6 + pieOrder;
			if (exploded) tmpOrder = 8 + pieOrder;
			curveElement.Curve = true;
			curveElement.Info = dataInfo;
			curveElement.BoundingRect = rect;
			curveElement.BoundingRect.Offset(absoluteCenter);
			curveElement2D.YMainPosition = new Vector3(0, - height/2 + edge, 0);
			curveElement2D.ZMainPosition = new Vector3(0, 0, tmpOrder);
			upCurveElement2D.YMainPosition = new Vector3(0, - height/2 + edge, 0);
			upCurveElement2D.ZMainPosition = new Vector3(0, 0, tmpOrder);
			elements.Add(curveElement);
		}

		/// <summary>
		/// Hole wall from y = height/2 to −height/2 along innerRect, built only for doughnuts;
		/// depth offset 2 with no exploded variant. Its arcs use the default GraphicsPath flatness
		/// rather than the flatten field.
		/// </summary>
		private void AddInnerCurve(float startAngle, float sweepAngle) 
		{
			GraphicsPath3D curveElement2D = new GraphicsPath3D();
			GraphicsPath3D upCurveElement2D = new GraphicsPath3D();
			ComplexPath3D curveElement = new ComplexPath3D();
			curveElement.FillColor = fill;
			curveElement.OutlineColor = outline;
			curveElement.Name = "InnerCurve";
			curveElement.Inner = true;
			curveElement.PointIndex = sliceIndex;
			
			GraphicsPath tmpPath = new GraphicsPath(); 
			tmpPath.AddArc(innerRect, startAngle, sweepAngle);
			tmpPath.Flatten();							
			curveElement2D.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, height/2);
			curveElement2D.CurveCenter = new Vector3(0, height/2, 0);

			tmpPath = new GraphicsPath(); 
			tmpPath.AddArc(innerRect, startAngle + sweepAngle, - sweepAngle);
			tmpPath.Flatten();							
			upCurveElement2D.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, -height/2);
			upCurveElement2D.CurveCenter = new Vector3(0, -height/2, 0);
			
			curveElement.Set(curveElement2D, upCurveElement2D);

			curveElement.Curve = true;
			curveElement.Info = dataInfo;
			curveElement.BoundingRect = rect;
			curveElement.BoundingRect.Offset(absoluteCenter);
			curveElement2D.YMainPosition = new Vector3(0, 0, 0);
			curveElement2D.ZMainPosition = new Vector3(0, 0, 2 + pieOrder);
			upCurveElement2D.YMainPosition = new Vector3(0, 0, 0);
			upCurveElement2D.ZMainPosition = new Vector3(0, 0, 2 + pieOrder);
			elements.Add(curveElement);
		}

		/// <summary>
		/// Ring-shaped cap at height z: the inset outer arc runs forwards and the inner arc
		/// backwards, closed into one figure.
		/// </summary>
		private void AddTop(float startAngle, float sweepAngle, float z) 
		{
			GraphicsPath3D curveElement = new GraphicsPath3D();
			curveElement.FillColor = fill;
			curveElement.OutlineColor = outline;
			curveElement.Name = "Top";
			GraphicsPath tmpPath = new GraphicsPath();
			tmpPath.AddArc(new RectangleF(rect.X + edge, rect.Y + edge, rect.Width - edge * 2, rect.Height - edge * 2), startAngle, sweepAngle);
			tmpPath.AddArc(innerRect, startAngle + sweepAngle, - sweepAngle);
			tmpPath.CloseFigure();
			tmpPath.Flatten(new Matrix(), flatten);							
			curveElement.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, z);
			// Three reference points on the cap, relative to the origin: outer and inner at the
			// start angle, and inner again 10 degrees further.
			PointF tmpPointA = GetPointFromAngle(startAngle, (rect.Width - edge * 2)/2);
			PointF tmpPointB = GetPointFromAngle(startAngle, (innerRect.Width)/2);
			PointF tmpPointC = GetPointFromAngle(startAngle + 10, (innerRect.Width)/2);
			curveElement.Curve = false;
			curveElement.Info = dataInfo;
			curveElement.Visibles = new Vector3[3];
			// The lower cap stores them in reverse order, so the two caps have opposite winding.
			if (z < 0) 
			{
				curveElement.YMainPosition = new Vector3(0, z, 0);
				curveElement.Visibles[2] = new Vector3(tmpPointA.X, z, tmpPointA.Y);
				curveElement.Visibles[1] = new Vector3(tmpPointB.X, z, tmpPointB.Y);
				curveElement.Visibles[0] = new Vector3(tmpPointC.X, z, tmpPointC.Y);
			} 
			else 
			{
				curveElement.YMainPosition = new Vector3(0, z, 0);
				curveElement.Visibles[0] = new Vector3(tmpPointA.X, z, tmpPointA.Y);
				curveElement.Visibles[1] = new Vector3(tmpPointB.X, z, tmpPointB.Y);
				curveElement.Visibles[2] = new Vector3(tmpPointC.X, z, tmpPointC.Y);
			}
			elements.Add(curveElement);
		}

		/// <summary>
		/// Solid wedge cap for Pie mode.
		/// </summary>
		private void AddTopPie(float startAngle, float sweepAngle, float z, bool exploded) 
		{
			GraphicsPath3D curveElement = new GraphicsPath3D();
			curveElement.FillColor = fill;
			curveElement.OutlineColor = outline;
			curveElement.Name = "Top";
			
			PointF tmpPointA = GetPointFromAngle(startAngle, (rect.Width - edge * 2)/2);
			PointF tmpPointB = GetPointFromAngle(startAngle, 0);
			PointF tmpPointBB = GetPointFromAngle(startAngle + sweepAngle, (rect.Width - edge * 2)/2);

			if (exploded)
			{
				tmpPointA = GetPointFromAngle(startAngle, (rect.Width - edge * 2)/2 + explodedRadius);
				// When exploded, the tip is the shifted centre, matching the offset AddSlice
				// applied to rect.
				tmpPointB = GetPointFromAngle(startAngle + sweepAngle/2, explodedRadius);
				tmpPointBB = GetPointFromAngle(startAngle + sweepAngle, (rect.Width - edge * 2)/2 + explodedRadius);
			}
			PointF tmpPointC = GetPointFromAngle(startAngle + 10, (rect.Width - edge * 2)/2);

			GraphicsPath tmpPath = new GraphicsPath();
			// A zero-length line starts the figure at the tip, so the arc and CloseFigure form a
			// wedge back to it.
			tmpPath.AddLine(tmpPointB, tmpPointB);
			tmpPath.AddArc(new RectangleF(rect.X + edge, rect.Y + edge, rect.Width - edge * 2, rect.Height - edge * 2), startAngle, sweepAngle);
			tmpPath.CloseFigure();
			tmpPath.Flatten(new Matrix(), flatten);							
			curveElement.Set(tmpPath, Axis3DNew.X, Axis3DNew.Z, z);
			curveElement.Curve = false;
			curveElement.Info = dataInfo;
			curveElement.Visibles = new Vector3[3];
			curveElement.YMainPosition = new Vector3(0, z, 0);
			if (z < 0) 
			{
				curveElement.Visibles[2] = new Vector3(tmpPointA.X, z, tmpPointA.Y);
				curveElement.Visibles[1] = new Vector3(tmpPointB.X, z, tmpPointB.Y);
				curveElement.Visibles[0] = new Vector3(tmpPointC.X, z, tmpPointC.Y);
			} 
			else 
			{
				curveElement.Visibles[0] = new Vector3(tmpPointA.X, z, tmpPointA.Y);
				curveElement.Visibles[1] = new Vector3(tmpPointB.X, z, tmpPointB.Y);
				curveElement.Visibles[2] = new Vector3(tmpPointC.X, z, tmpPointC.Y);
			}
			elements.Add(curveElement);
		}

		/// <summary>
		/// Flat radial face at the start angle, or at the end angle when end is set, spanning from
		/// the hole (or the centre in Pie mode) to the outer wall, with its bevel corners.
		/// </summary>
		private void AddSide(float startAngle, float sweepAngle, bool end, float z, bool pie, bool exploded) 
		{
			GraphicsPath3D curveElement = new GraphicsPath3D();
			curveElement.FillColor = fill;
			curveElement.OutlineColor = outline;
			curveElement.Name = "SideMid";
			curveElement.Exploded = exploded;
			curveElement.PointIndex = sliceIndex;
			Vector3[] tmpPoints = new Vector3[7];
			float newAngle = startAngle;

			if (end)
				newAngle = startAngle + sweepAngle;
			// Direction of the face, taken at radius 100 in the XZ plane.
			curveElement.AnglePosition.X = GetPointFromAngle(newAngle, 100).X;
			curveElement.AnglePosition.Y = 0;
			curveElement.AnglePosition.Z = GetPointFromAngle(newAngle, 100).Y;
			PointF tmpPI = GetPointFromAngle(newAngle, (innerRect.Width)/2);
			if (pie)
			{
				tmpPI = GetPointFromAngle(newAngle, 0);
			}
			PointF tmpPO = GetPointFromAngle(newAngle, rect.Width / 2);
			PointF tmpPOB = GetPointFromAngle(newAngle, (rect.Width - edge * 2)/2);
			// Points are offset by the rectangles' centres, so an exploded slice's side follows
			// its shifted rect.
			tmpPI.X += innerRect.Left + innerRect.Width / 2;
			tmpPI.Y += innerRect.Top + innerRect.Height / 2;
			tmpPO.X += rect.Left + rect.Width / 2;
			tmpPO.Y += rect.Top + rect.Height / 2;		
			tmpPOB.X += rect.Left + rect.Width / 2;
			tmpPOB.Y += rect.Top + rect.Height / 2;		
			// With z = height/2 the outline runs: outer wall top (y = z − edge), its bottom, bevel
			// corner at −z, inner bottom, inner top, bevel corner at z, then back to the first
			// point to close it.
			Vector3 v1 = new Vector3(tmpPO.X, + z - edge, tmpPO.Y),
					v2 = new Vector3(tmpPO.X, - z + edge, tmpPO.Y),
					v3 = new Vector3(tmpPOB.X, - z, tmpPOB.Y),
					v4 = new Vector3(tmpPI.X, - z, tmpPI.Y),
					v5 = new Vector3(tmpPI.X,z, tmpPI.Y),
					v6 = new Vector3(tmpPOB.X, z, tmpPOB.Y); 
			tmpPoints[0] = v1;
			tmpPoints[1] = v2;
			tmpPoints[2] = v3;
			tmpPoints[3] = v4;
			tmpPoints[4] = v5;
			tmpPoints[5] = v6;
			tmpPoints[6] = new Vector3(tmpPO.X, z - edge, tmpPO.Y);
			
			curveElement.YMainPosition = new Vector3(0, 0, 0);
			// Depth offset 4.
			curveElement.ZMainPosition = new Vector3(0, 0, 4 + pieOrder);
			// The plane runs through the outer edge and the inner bottom point.
			curveElement.Plane = new Plane3D(v1, v2, v4);
			curveElement.Curve = false;
			curveElement.Info = dataInfo;
			// The start and end faces keep their three visibility points in opposite orders,
			// giving them opposite winding.
			if (!end) 
			{
				curveElement.Visibles = new Vector3[3];
				curveElement.Visibles[0] = new Vector3(tmpPoints[0]);
				curveElement.Visibles[1] = new Vector3(tmpPoints[1]);
				curveElement.Visibles[2] = new Vector3(tmpPoints[3]);
			} 
			else 
			{
				curveElement.Visibles = new Vector3[3];
				curveElement.Visibles[0] = new Vector3(tmpPoints[3]);
				curveElement.Visibles[1] = new Vector3(tmpPoints[1]);
				curveElement.Visibles[2] = new Vector3(tmpPoints[0]);
			}
			curveElement.Set(tmpPoints);
			
			elements.Add(curveElement);
		}

		/// <summary>
		/// The angle is in degrees measured from +X, relative to the origin: angle 90 and radius 10
		/// give about (0, 10).
		/// </summary>
		internal PointF GetPointFromAngle(float angle, float radius)
		{
			return new PointF(radius * (float)Math.Cos(angle * Math.PI / 180), radius * (float)Math.Sin(angle * Math.PI / 180));
		}
	}
}
