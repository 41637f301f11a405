/*
 * Builds a 3D funnel, cone or pyramid chart from a list of values and gets it ready to paint.
 * Callers add part data with AddPartInfo and then call Initialize. Initialize sizes each part's
 * height and its top and bottom radius from the values and the appearance settings. It then builds
 * round or square frustum primitives and one label anchor per part around the origin, rotates them
 * and moves them into Bounds, and hands the primitives to a shared z order that it sorts. Painting
 * code then reads the sorted fill and outline primitives and the Labels list.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	using System;


	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Util;
	using System.Collections;
	using Infragistics.UltraChart.Resources.Appearance;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Shared;

	/// <summary>
	/// Represents a 3d funnel chart.
	/// </summary>
	internal class FunnelChart3D : ChartType3D
	{
		/// <summary>
		/// Tolerance passed to GraphicsPath.Flatten for every round rim and cap. A smaller value
		/// gives more and shorter segments on each outline, which the note below says the z
		/// ordering depends on.
		/// </summary>
		private const float FLATNESS = 0.1f;
		/// <summary>
		/// Smallest half-width AddMainSides allows for a square section, so a part that narrows to
		/// nothing still has faces with area.
		/// </summary>
		private const float EDGE_SIZE = 0.2f;
			//This is used controls how many points that are on the outer
			//edge of the parts of the funnel chart.  We need this for the z
			//order algorithm because we need to test the outer edge of parts
			//as if they were flat and having too few points really mess things up.
			
		/// <summary>
		/// Creates a new funnel chart.
		/// </summary>
		/// <param name="bounds"></param>
		/// <param name="angleX"></param>
		/// <param name="angleY"></param>
		/// <param name="angleZ"></param>
		/// <param name="perspective"></param>
		/// <param name="funnelApp"></param>
		internal FunnelChart3D(RectangleF bounds, float angleX, float angleY, float angleZ, int perspective
			, Hierarchical3DAppearance funnelApp) : base(angleX, angleY, angleZ, perspective)
		{
			this.Bounds = bounds;
			this.angleX = angleX;
			this.angleY = angleY;
			this.angleZ = angleZ;
			this.perspective = perspective;
			// Initialize reads Spacing, Sort, Axis and ChartComponent from this appearance without
			// a null check, so a chart that has parts needs a non-null appearance.
			this._FunnelApp = funnelApp;
		}

		private Hierarchical3DAppearance _FunnelApp = null;

		private Hierarchical3DAppearance FunnelApp
		{
			get
			{
				return this._FunnelApp;
			}
		}

		private RectangleF _Bounds;

		private RectangleF Bounds
		{
			get
			{
				return this._Bounds;
			}
			set
			{
				this._Bounds = value;
			}
		}


		/// <summary>
		/// Geometry is built around the origin and only moved to this point by the translation in
		/// Initialize.
		/// </summary>
		private PointF Center
		{
			get
			{
				return new PointF(Bounds.Left + Bounds.Width / 2f, Bounds.Top + Bounds.Height / 2f);
			}
		}



		/// <summary>
		/// Part descriptions in the order they were added; that order is the top-to-bottom stacking
		/// order in Initialize.
		/// </summary>
		private ArrayList _FunnelParts	= new ArrayList();

		private ArrayList FunnelParts
		{
			get
			{
				return this._FunnelParts;
			}
		}


		/// <summary>
		/// Mix of GraphicsPath3D and ComplexPath3D primitives built by AddPart; they stay in model
		/// space until Transform runs.
		/// </summary>
		private ArrayList _Elements = new ArrayList();

		private ArrayList Elements
		{
			get
			{
				return this._Elements;
			}
		}


		/// <summary>
		/// Receives every primitive after transformation and sorts them; GetFillPrimitives and
		/// GetOutlinePrimitives read from it.
		/// </summary>
		private ZOrderFunnel3D _ZOrder = new ZOrderFunnel3D();

		private ZOrderFunnel3D ZOrder
		{
			get
			{
				return this._ZOrder;
			}
		}


		/// <summary>
		/// One Label3DPosition per part, added in the same loop as the part and moved by the same
		/// matrices.
		/// </summary>
		private ArrayList _Labels = new ArrayList();

		internal ArrayList Labels
		{
			get
			{
				return this._Labels;
			}
		}



		/// <summary>
		/// Adds information about a funnel part to the list
		/// </summary>
		/// <param name="value"></param>
		/// <param name="fillColor"></param>
		/// <param name="outlineColor"></param>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <param name="percentValue"></param>
		/// <param name="label"></param>
		/// <param name="dataPoint"></param>
		/// <param name="series"></param>
		internal void AddPartInfo(double value, Color fillColor, Color outlineColor
			, int row, int column, IDataPoint dataPoint, ISeries series, double percentValue, string label)
		{
			// Only records data; no geometry exists until Initialize, so every part must be added
			// before Initialize runs.
			FunnelPartInfo partInfo = new FunnelPartInfo();
			partInfo.DataPoint = dataPoint;
			partInfo.Series = series;
			partInfo.Value = value;
			partInfo.FillColor = fillColor;
			partInfo.OutlineColor = outlineColor;
			partInfo.Column = column;
			partInfo.Row = row;
			partInfo.PercentValue = percentValue;
			partInfo.Label = label;

			this.FunnelParts.Add(partInfo);
		}


		/// <summary>
		/// Adds a percentage and label text to the base value data; one instance is shared through
		/// Info by all primitives of its part and is copied into its label.
		/// </summary>
		internal class FunnelPartInfo : ValueInfo	
		{
			public FunnelPartInfo()
			{
			}

			public virtual double PercentValue
			{
				get
				{
					return this._PercentValue;
				}
				set
				{
					this._PercentValue = value;
				}
			}

			private double _PercentValue;

			

			public virtual string Label
			{
				get
				{
					return this._Label;
				}
				set
				{
					this._Label = value;
				}
			}
			/// <summary>
			/// Starts empty rather than null.
			/// </summary>
			private string _Label = "";
		}


		#region AddPart

		/// <summary>
		/// Adds a funnel part to the list
		/// </summary>
		/// <param name="info"></param>
		/// <param name="topRadius"></param>
		/// <param name="bottomRadius"></param>
		/// <param name="topZ"></param>
		/// <param name="bottomZ"></param>
		/// <param name="includeTop"></param>
		/// <param name="includeBottom"></param>
		/// <param name="flat"></param>
		private void AddPart(FunnelPartInfo info, float topRadius, float bottomRadius, 
			float topZ, float bottomZ, bool includeTop, bool includeBottom, bool flat)
		{
			// Every primitive of the part, caps included, gets this same midpoint as its
			// YMainPosition.
			float midPoint = (topZ + bottomZ) / 2f;

			// Flat parts get square sections, others round ones; caps are optional, and Initialize
			// asks for them only at the ends or when parts are spaced apart.
			if (flat)
			{
				if (includeTop)
				{
					this.AddPlane(info, topRadius, topZ, true, midPoint);
				}
				this.AddMainSides(info, topRadius, bottomRadius, topZ, bottomZ);


				if (includeBottom)
				{
					this.AddPlane(info, bottomRadius, bottomZ, false, midPoint);
				}
			}
			else
			{
				if (includeTop)
				{
					this.AddCircularPlane(info, topRadius, topZ, true, midPoint);
				}

				this.AddMainCurve(info, topRadius, bottomRadius, topZ, bottomZ);

				if (includeBottom)
				{
					this.AddCircularPlane(info, bottomRadius, bottomZ, false, midPoint);
				}
			}
		}

		
			

		/// <summary>
		/// Builds a round cap of the given radius at vertical level z, flattened to a polygon.
		/// </summary>
		private void AddCircularPlane(FunnelPartInfo info, float radius, float z, bool top, float midPoint)
		{
			GraphicsPath3D primitive = new GraphicsPath3D();
			primitive.FillColor = info.FillColor;
			primitive.OutlineColor = info.OutlineColor;
			primitive.Name = "Top";


			RectangleF r = new RectangleF(this.Center.X - radius, this.Center.Y - radius,
				radius * 2, radius * 2);
			PointF point = new PointF(this.Center.X, this.Center.Y - radius);

			GraphicsPath path = new GraphicsPath();
			// The ellipse is centered on the origin, not on Center; the translation in Initialize
			// moves it later.
			path.AddEllipse((float)(-radius), (float)(-radius), (float)(radius * 2), (float)(radius * 2));
			path.Flatten(new Matrix(), FunnelChart3D.FLATNESS);				
			// The 2D outline goes onto the X and Z axes at level z, so the funnel's vertical
			// coordinate is the Vector3 Y component throughout this class.
			primitive.Set(path, Axis3DNew.X, Axis3DNew.Z, z);			
			
			primitive.BoundingRect = this.Bounds;
			primitive.Curve = false;
			primitive.Info = info;
			primitive.YMainPosition = new Vector3(0f, midPoint, 0f);
			primitive.AnglePosition = new Vector3(0f, 0f, 10000f);

			primitive.Visibles = new Vector3[3];
			// The upper and lower caps list the same three points in opposite order, giving them
			// opposite winding.
			if (top)
			{
				primitive.Name = "Top Up";
				primitive.Visibles[0] = new Vector3(0f, z, 1f);
				primitive.Visibles[1] = new Vector3(0f, z, 0f);
				primitive.Visibles[2] = new Vector3(1f, z, 0f);
				primitive.Light = new Vector3[2];
				primitive.Light[0] = new Vector3(0f, -10f, 0f);
				primitive.Light[1] = new Vector3(0f, 10f, 0f);
			}
			else
			{
				primitive.Name = "Top Down";
				primitive.Visibles[0] = new Vector3(1f, z, 0f);
				primitive.Visibles[1] = new Vector3(0f, z, 0f);
				primitive.Visibles[2] = new Vector3(0f, z, 1f);
				primitive.Light = new Vector3[2];
				primitive.Light[0] = new Vector3(0f, 10f, 0f);
				primitive.Light[1] = new Vector3(0f, 10f, 0f);
			}

			this.Elements.Add(primitive);
		}


		/// <summary>
		/// Square counterpart of AddCircularPlane for flat parts: a cap with corners at (±radius,
		/// z, ±radius).
		/// </summary>
		private void AddPlane(FunnelPartInfo info, float radius, float z, bool top, float midPoint)
		{
			GraphicsPath3D primitive = new GraphicsPath3D();
			primitive.FillColor = info.FillColor;
			primitive.OutlineColor = info.OutlineColor;
			primitive.Name = "Top";


			RectangleF r = new RectangleF(this.Center.X - radius, this.Center.Y - radius,
				radius * 2, radius * 2);
			PointF point = new PointF(this.Center.X, this.Center.Y - radius);
			



			// With radius 50 and z -100 the corners run (-50,-100,-50), (50,-100,-50),
			// (50,-100,50), (-50,-100,50).
			Vector3[] points = new Vector3[4];
			points[0] = new Vector3(-radius, z, -radius);
			points[1] = new Vector3(radius, z, -radius);
			points[2] = new Vector3(radius, z, radius);
			points[3] = new Vector3(-radius, z, radius);





			primitive.Set(points);
			primitive.Curve  = false;
			primitive.Info = info;
			primitive.YMainPosition = new Vector3(0f, midPoint, 0f);
			primitive.AnglePosition	= new Vector3(0f, 0f, 10000f);

			primitive.Visibles = new Vector3[3];
			if (top)
			{
				primitive.Name = "Top Up";
				primitive.Visibles[0] = new Vector3(0f, z, 1f);
				primitive.Visibles[1] = new Vector3(0f, z, 0f);
				primitive.Visibles[2] = new Vector3(1f, z, 0f);
				primitive.Light = new Vector3[2];
				primitive.Light[0] = new Vector3(0f, -10f, 0f);
				primitive.Light[1] = new Vector3(0f, 10f, 0f);
			}
			else
			{
				primitive.Name = "Top Down";
				primitive.Visibles[0] = new Vector3(1f, z, 0f);
				primitive.Visibles[1] = new Vector3(0f, z, 0f);
				primitive.Visibles[2] = new Vector3(0f, z, 1f);
				primitive.Light = new Vector3[2];
				primitive.Light[0] = new Vector3(0f, 10f, 0f);
				primitive.Light[1] = new Vector3(0f, -10f, 0f);
			}

			this.Elements.Add(primitive);
		}



		/// <summary>
		/// Builds the curved side wall as one ComplexPath3D that joins a top rim and a bottom rim.
		/// </summary>
		private void AddMainCurve(FunnelPartInfo info, float topRadius, float bottomRadius, float topZ, float bottomZ)
		{
			// Radii below 0.5 are raised to 0.5, so a part that tapers to zero still has rims 1
			// unit across, and pr1 and pr2 are at least 1 by 1.
			if (topRadius < .5)
				topRadius = .5f;
			if (bottomRadius < .5)
				bottomRadius = .5f;

			GraphicsPath3D primitiveTop = new GraphicsPath3D();
			GraphicsPath3D primitiveBottom = new GraphicsPath3D();
			ComplexPath3D primitive = new ComplexPath3D();

			primitive.FillColor = info.FillColor;
			primitive.OutlineColor = info.OutlineColor;
			primitive.Info = info;
			primitive.Name = "MainCurve";

			RectangleF pr1 = new RectangleF(-topRadius, -topRadius, topRadius * 2, topRadius * 2);
			RectangleF pr2 = new RectangleF(-bottomRadius, -bottomRadius, bottomRadius * 2, bottomRadius * 2);

			if (pr1.Size.Height <= 0 || pr1.Size.Width <= 0)
				pr1.Size = new SizeF(1, 1);

			if (pr2.Size.Height <= 0 || pr2.Size.Width <= 0)
				pr2.Size = new SizeF(1, 1);

			
			GraphicsPath path = new GraphicsPath();
			// The top rim starts at -180 degrees and sweeps +360, while the bottom rim starts at
			// 180 and sweeps -360, so the two rims run in opposite directions when joined below.
			path.AddArc(pr1, -180, 360);
			path.Flatten(new Matrix(), FunnelChart3D.FLATNESS);				
			primitiveTop.Set(path, Axis3DNew.X, Axis3DNew.Z, topZ);			
			primitiveTop.CurveCenter = new Vector3(0f, topZ, 0f);
			primitiveTop.YMainPosition = new Vector3(0f, (topZ + bottomZ) / 2f, 0f);
			primitiveTop.AnglePosition	= new Vector3(0f, 0f, 10000f);


			path = new GraphicsPath();
			path.AddArc(pr2, 180, -360);
			path.Flatten(new Matrix(), FunnelChart3D.FLATNESS);				
			primitiveBottom.Set(path, Axis3DNew.X, Axis3DNew.Z, bottomZ);			
			primitiveBottom.CurveCenter = new Vector3(0f, bottomZ, 0f);
			primitiveBottom.YMainPosition = new Vector3(0f, (topZ + bottomZ) / 2f, 0f);
			primitiveBottom.AnglePosition = new Vector3(0f, 0f, 10000f);

			primitive.Set(primitiveTop, primitiveBottom);
			primitive.YMainPosition = new Vector3(0f, (topZ + bottomZ) / 2f, 0f);
			primitive.AnglePosition = new Vector3(0f, 0f, 10000f);
			primitive.Curve = true;
			// The bounding rectangle is the top rim's square around the origin, not Bounds.
			primitive.BoundingRect = pr1;

			this.Elements.Add(primitive);
		}


		/// <summary>
		/// Builds the four trapezoid faces of a square frustum. They connect a square of half-width
		/// topRadius at topZ to one of half-width bottomRadius at bottomZ.
		/// </summary>
		private void AddMainSides(FunnelPartInfo info, float topRadius, float bottomRadius, 
			float topZ, float bottomZ)
		{
			if (topRadius < FunnelChart3D.EDGE_SIZE)
				topRadius = FunnelChart3D.EDGE_SIZE;
			if (bottomRadius < FunnelChart3D.EDGE_SIZE)
				bottomRadius = FunnelChart3D.EDGE_SIZE;

			GraphicsPath3D primitive;
			Vector3[] points;





			//back right
			primitive = new GraphicsPath3D();
			primitive.FillColor = info.FillColor;
			primitive.OutlineColor = info.OutlineColor;
			primitive.Info = info;
			primitive.Name = "";
			primitive.Curve = false;

			// This face lies at z = -radius; the points go top-left, bottom-left, bottom-right,
			// top-right.
			points = new Vector3[4];
			points[0] = new Vector3(-topRadius, topZ, -topRadius);
			points[1] = new Vector3(-bottomRadius, bottomZ, -bottomRadius);
			points[2] = new Vector3(bottomRadius, bottomZ, -bottomRadius);
			points[3] = new Vector3(topRadius, topZ, -topRadius);
			primitive.Set(points);
			primitive.YMainPosition = new Vector3(0f, (topZ + bottomZ) / 2f, 0f);
			primitive.Visibles = new Vector3[3];
			primitive.Visibles[0] = new Vector3(points[0]);
			primitive.Visibles[1] = new Vector3(points[1]);
			primitive.Visibles[2] = new Vector3(points[2]);
			primitive.Light = new Vector3[2];
			// Light[0] is perpendicular to this face's slope and points outward. The slope edge is
			// (0, h, topRadius - bottomRadius) with h = bottomZ - topZ, and its dot product with
			// (0, topRadius - bottomRadius, -h) is zero. With radii 100 and 75 and h 50 the result
			// is (0, 25, -50).
			primitive.Light[0] = new Vector3(0, topRadius - bottomRadius, -(bottomZ - topZ));
			primitive.Light[1] = new Vector3(0, 0, 10);

			this.Elements.Add(primitive);


			//front right
			primitive = new GraphicsPath3D();
			primitive.FillColor = info.FillColor;
			primitive.OutlineColor = info.OutlineColor;
			primitive.Info = info;
			primitive.Name = "";
			primitive.Curve = false;

			// Mirror of the previous face at z = +radius: Visibles take its corners in reverse,
			// and Light[0] flips its Z sign to point toward +z.
			points = new Vector3[4];
			points[0] = new Vector3(-topRadius, topZ, topRadius);
			points[1] = new Vector3(-bottomRadius, bottomZ, bottomRadius);
			points[2] = new Vector3(bottomRadius, bottomZ, bottomRadius);
			points[3] = new Vector3(topRadius, topZ, topRadius);
			primitive.Set(points);
			primitive.YMainPosition = new Vector3(0f, (topZ + bottomZ) / 2f, 0f);
			primitive.Visibles = new Vector3[3];
			primitive.Visibles[0] = new Vector3(points[2]);
			primitive.Visibles[1] = new Vector3(points[1]);
			primitive.Visibles[2] = new Vector3(points[0]);
			primitive.Light = new Vector3[2];
			primitive.Light[0] = new Vector3(0, topRadius - bottomRadius, bottomZ - topZ);
			primitive.Light[1] = new Vector3(0, 0, 10);

			this.Elements.Add(primitive);







			//back left
			primitive = new GraphicsPath3D();
			primitive.FillColor = info.FillColor;
			primitive.OutlineColor = info.OutlineColor;
			primitive.Info = info;
			primitive.Name = "";
			primitive.Curve = false;

			// Face at x = -radius; Light[0] is the same perpendicular with the height term moved
			// to X.
			points = new Vector3[4];
			points[0] = new Vector3(-topRadius, topZ, -topRadius);
			points[1] = new Vector3(-bottomRadius, bottomZ, -bottomRadius);
			points[2] = new Vector3(-bottomRadius, bottomZ, bottomRadius);
			points[3] = new Vector3(-topRadius, topZ, topRadius);
			primitive.Set(points);
			primitive.YMainPosition = new Vector3(0f, (topZ + bottomZ) / 2f, 0f);
			primitive.Visibles = new Vector3[3];
			primitive.Visibles[0] = new Vector3(points[2]);
			primitive.Visibles[1] = new Vector3(points[1]);
			primitive.Visibles[2] = new Vector3(points[0]);
			primitive.Light = new Vector3[2];
			primitive.Light[0] = new Vector3(-(bottomZ - topZ), topRadius - bottomRadius, 0);
			primitive.Light[1] = new Vector3(0, 0, 10);

			this.Elements.Add(primitive);



			//front left
			primitive = new GraphicsPath3D();
			primitive.FillColor = info.FillColor;
			primitive.OutlineColor = info.OutlineColor;
			primitive.Info = info;
			primitive.Name = "";
			primitive.Curve = false;

			// Face at x = +radius, mirroring the previous one, with Light[0] pointing toward +X.
			points = new Vector3[4];
			points[0] = new Vector3(topRadius, topZ, -topRadius);
			points[1] = new Vector3(bottomRadius, bottomZ, -bottomRadius);
			points[2] = new Vector3(bottomRadius, bottomZ, bottomRadius);
			points[3] = new Vector3(topRadius, topZ, topRadius);
			primitive.Set(points);
			primitive.YMainPosition = new Vector3(0f, (topZ + bottomZ) / 2f, 0f);
			primitive.Visibles = new Vector3[3];
			primitive.Visibles[0] = new Vector3(points[0]);
			primitive.Visibles[1] = new Vector3(points[1]);
			primitive.Visibles[2] = new Vector3(points[2]);
			primitive.Light = new Vector3[2];
			primitive.Light[0] = new Vector3(bottomZ - topZ, topRadius - bottomRadius, 0);
			primitive.Light[1] = new Vector3(0, 0, 10);

			this.Elements.Add(primitive);
		}


		#endregion AddPart


		/// <summary>
		/// Prepares the funnel for a drawing
		/// </summary>
		internal void Initialize()
		{
			// Rotates about X, then Y, then Z; the angles are radians, as the degree conversion
			// for the labels below shows.
			Matrix3 m = new Matrix3();
			m.RotateX(this.angleX);
			m.RotateY(this.angleY);
			m.RotateZ(this.angleZ);

			// Eye distance grows as perspective drops. For 400 by 300 bounds and perspective 50 it
			// is 300 * 1.2 + 50 * 5 = 610, and at perspective 100 it is 360.
			m.EyeDistance = (float)(Math.Min(this.Bounds.Width, this.Bounds.Height) 
				* 1.2f + (100 - this.perspective) * 5);

			Matrix3 m2 = new Matrix3();
			// Applied after the rotation, so the funnel turns about its own center before it moves
			// to the middle of Bounds.
			m2.Translate(new Vector3(this.Center.X, this.Center.Y, 0));

			double total = 0;
			double max = double.MinValue;

			// With no parts nothing is built and the z order stays empty.
			if (this.FunnelParts == null || this.FunnelParts.Count == 0)
				return;

			// Heights are scaled by total so the parts share Bounds.Height; radii are scaled by
			// max so the largest value maps to footMax.
			foreach(FunnelPartInfo info in this.FunnelParts)
			{
				total += info.Value;
				max = Math.Max(max, (double)info.Value);
			}



			// Any appearance other than a funnel appearance gets a widest radius of half the
			// height, a narrowest of zero, and square sections only for pyramids.
			Funnel3DAppearance fa = this.FunnelApp as Funnel3DAppearance;
			double radiusMax;
			double radiusMin;
			bool flat;
			if (fa != null)
			{
				radiusMax = fa.RadiusMax;
				radiusMin = fa.RadiusMin;
				flat = fa.Flat;
			}
			else
			{
				radiusMax = .5;
				radiusMin = 0;
				flat = (this.FunnelApp as Pyramid3DAppearance) != null;
			}
			



			// Radius limits are fractions of the height, not the width: height 200 with RadiusMax
			// 0.5 gives footMax 100.
			double footMax = this.Bounds.Height * radiusMax;
			double footMin = this.Bounds.Height * radiusMin;
			NumericRuler valueRuler = new NumericRuler(0d, (double)total);
			valueRuler.MapMinimum = 0d;
			valueRuler.MapMaximum = this.Bounds.Height;


			NumericRuler radiusRuler = new NumericRuler(0d, (double)max);
			radiusRuler.MapMinimum = footMin;
			radiusRuler.MapMaximum = footMax;


			
			bool startFull;
			// Caps between parts are drawn only when Spacing is above zero and the chart colors
			// are fully opaque (alpha 255) or no chart component is attached.
			if(this.FunnelApp.ChartComponent!=null)
                startFull = ((ColorAppearance)this.FunnelApp.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Color)).AlphaLevel == 255;
			else
                startFull = true;
			
			
			bool includeFirstTop = (this.FunnelApp.Spacing > 0 && startFull);
			bool includeLastBottom = (this.FunnelApp.Spacing > 0 && startFull);
			
			
			// Per-part radius step, and in Radius mode half of each part's height: footMax 100,
			// footMin 0 and 4 parts give 25.
			float deltaY = (float)((footMax - footMin) / this.FunnelParts.Count);

			// prevY carries the radius, and prevX the vertical level, from the bottom of one part
			// to the top of the next.
			float prevY = (float)footMax;
			bool ascending = false;

			// Outside the increment and slope modes, Sort changes the first part's top radius;
			// inside them the first part always starts at footMax.
			if (this.FunnelApp.Axis != HierarchicalChartAxis.HeightWithRadiusIncrementConstant
				&& this.FunnelApp.Axis != HierarchicalChartAxis.HeightWithSlopeConstant)
			{
				bool pyramidOrCone = (this.FunnelApp as Pyramid3DAppearance) != null
					|| (this.FunnelApp as Cone3DAppearance) != null;
				switch (this.FunnelApp.Sort)
				{
					// Unsorted funnels start at the first value's own radius, so in Radius and
					// HeightAndRadius modes the first part has equal top and bottom radii.
					case SortStyle.None:
						if (fa != null && this.FunnelParts.Count > 0)
						{
							prevY = (float)radiusRuler.Map(((FunnelPartInfo)this.FunnelParts[0]).Value);
						}
						break;
					// Ascending funnels and descending pyramids or cones start narrow, at footMin.
					case SortStyle.Ascending:
						if (!pyramidOrCone)
						{
							prevY = (float)footMin;
							ascending = true;
						}
						break;
					case SortStyle.Descending:
						if (pyramidOrCone)
						{
							prevY = (float)footMin;
							ascending = true;
						}
						break;
				}
			}


			// Stacking starts at -Height/2 so the column, whose slots add up to Height in the
			// height modes, is centered on the origin.
			float prevX = this.Bounds.Height / -2;
			// Elements and Labels are appended to and not cleared here, so every call adds another
			// full set.
			for(int i = 0; i < this.FunnelParts.Count; i++)
			{			
				FunnelPartInfo info = this.FunnelParts[i] as FunnelPartInfo;
				float topRadius = (float)prevY;
				float topZ = (float)prevX;
				double heightValue = valueRuler.Map(info.Value);
				double radiusValue = radiusRuler.Map(info.Value);
				float bottomRadius;
				float bottomZ;

				switch(this.FunnelApp.Axis)
				{
					// Every part gets the same height, 2 * deltaY; only the radius follows the
					// value.
					case HierarchicalChartAxis.Radius:
						bottomRadius = (float)radiusValue;
						//this is correct, dont add the width of the lights, add the spacing between it.
						bottomZ = topZ + deltaY * 2f;
						break;
					case HierarchicalChartAxis.HeightAndRadius:
						bottomRadius = (float)radiusValue;
						bottomZ = topZ + (float)heightValue;
						break;
					// The radius changes by the same deltaY for every part, while the height
					// follows the value.
					case HierarchicalChartAxis.HeightWithRadiusIncrementConstant:
						bottomRadius	= (ascending ? topRadius + deltaY : topRadius - deltaY);
						bottomZ = topZ + (float)heightValue;
						break;
					// With height 200, footMax 100, footMin 0 and a value of 25 out of a total of
					// 100, the height is 50 and the radius drops by 50 / 200 * 100 = 25.
					case HierarchicalChartAxis.HeightWithSlopeConstant:
						bottomZ = topZ + (float)heightValue;
						float height = bottomZ - topZ;
						float part = (height / this.Bounds.Height);
						float diff2 = (float)(footMax - footMin);
						float val = part * diff2;
						bottomRadius = topRadius - val;
						break;
					// Any other axis value gives a fixed 1 unit radius and a bottom at level 1.
					default:
						bottomRadius	=(float)1;
						bottomZ = (float)1;
						break;
				}
				// Spacing is a fraction of the slot: a 50 unit slot with Spacing 0.2 gives a gap
				// of 5, so the part is drawn from 5 to 45 within the slot.
				float gap = (float)((bottomZ - topZ) * this.FunnelApp.Spacing / 2d);
				topZ += gap;
				bottomZ -= gap;
				
				// The first part's top cap and the last part's bottom cap are always drawn; inner
				// caps are drawn only when includeFirstTop or includeLastBottom is set.
				this.AddPart(info, topRadius, bottomRadius
					, topZ, bottomZ
					, includeFirstTop || i == 0
					, includeLastBottom || i == this.FunnelParts.Count - 1
					, flat);

				// The label sits at the part's middle height, at the mean of its top and bottom
				// radii. Its axis end is shifted along X by footMax minus that radius, so narrower
				// parts get a longer offset.
				float labelZ = topZ + (bottomZ - topZ) / 2f;
				float labelRadius = topRadius + (bottomRadius - topRadius) / 2f;
				float labelOffset = (float)footMax - labelRadius;
				double degreesX = Geometry.RadianToDegree(this.angleX);
				double degreesY = Geometry.RadianToDegree(this.angleY);
				// The label goes on the +Z side unless the Y rotation, as degrees from 90 to 270,
				// turns that side away; an X rotation in that same range flips the choice again.
				bool front = !MathFunctions.Between(90d, 270d, Math.Abs(degreesY) % 360d);
				if (MathFunctions.Between(90d, 270d, Math.Abs(degreesX) % 360d))
					front = !front;
				if (front)
					this.AddLabel(new PointF(0f, labelRadius), new PointF(labelOffset, labelRadius), labelZ, labelZ, info);
				else
					this.AddLabel(new PointF(0f, -labelRadius), new PointF(labelOffset, -labelRadius), labelZ, labelZ, info);
				
				// Restores the slot's full bottom so the next part starts below the gap and
				// spacing does not change the total height.
				bottomZ += gap;
				prevY = bottomRadius;
				prevX = bottomZ;
			}
			


			// Rotates, then translates, then fills and sorts the z order, so the sort works on
			// final positions.
			this.Transform(m);
			this.Transform(m2);
            InitializeZOrder();
			ZOrder.Sort();
		}

		

		/// <summary>
		/// Creates a label position and adds it to the list
		/// </summary>
		/// <param name="startLoc"></param>
		/// <param name="endLoc"></param>
		/// <param name="startY"></param>
		/// <param name="endY"></param>
		/// <param name="info"></param>
		private void AddLabel(PointF startLoc, PointF endLoc, float startY, float endY, FunnelPartInfo info)
		{

			// Bounds with no area get no labels, though the parts are still built.
			if (this.Bounds.Width <= 0 || this.Bounds.Height <= 0)
				return;


			Label3DPosition pos = new Label3DPosition();

			// startLoc and endLoc are horizontal (X, depth) pairs: their Y goes into the Vector3 Z
			// component, and the vertical level goes into Y.
			pos.LabelPosition = new Vector3(startLoc.X, startY, startLoc.Y);


			pos.AxisPosition = new Vector3(endLoc.X, endY, endLoc.Y);

			pos.color = info.FillColor;
			pos.Value = info.Value;
			pos.PercentValue = info.PercentValue;
			pos.Label = info.Label;

			this.Labels.Add(pos);
		}





		
        /// <summary>
        /// Meaningful after Initialize has sorted the z order; center is passed straight through to
        /// it.
        /// </summary>
        internal ArrayList GetFillPrimitives(PointF center)
        {
			return ZOrder.GetFillPrimitives(center);
		}

		internal ArrayList GetOutlinePrimitives()
		{
			
            return ZOrder.GetOutlinePrimitives();
        }



        /// <summary>
        /// Curved walls are split before they are added, while plain paths are added whole;
        /// Initialize calls this after both transforms.
        /// </summary>
        internal void InitializeZOrder()
        {
            foreach (object o in Elements)
            {
				GraphicsPath3D gp3d = o as GraphicsPath3D;
                if (gp3d != null)
                    gp3d.Add(ZOrder);
                else
                {
                    ComplexPath3D cp3d = o as ComplexPath3D;
                    if (cp3d != null)
                    {
                        cp3d.Split();
                        cp3d.Add(ZOrder);
                    }
                }
            }
        }

        /// <summary>
        /// Applies one matrix to every element and to both ends of every label; Initialize calls it
        /// once for each matrix.
        /// </summary>
        internal void Transform( Matrix3 matrix )
		{
		
			foreach(object o in this.Elements)
			{
				GraphicsPath3D gp3d = o as GraphicsPath3D;
				if (gp3d != null)
					gp3d.Transform(matrix);
				else
				{
					ComplexPath3D cp3d = o as ComplexPath3D;
					if (cp3d != null)
						cp3d.Transform(matrix);
				}
			}
			
			
			
			//transform the 3d labels.
			foreach(Label3DPosition label3d in Labels)
			{
				matrix.Transform(label3d.LabelPosition);
				matrix.Transform(label3d.AxisPosition);
			}
				
		}
	}
}
