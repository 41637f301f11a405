/*
 * Builds a hierarchy of TreeMapDataPoints and draws it into a scene graph as nested boxes, packed
 * circles or ring wedges. FillSceneGraph takes the first TreeMapSeries, or groups tabular rows
 * into points through _convertChartDataToTreeMapData, puts the top-level points under a root point
 * and hands it to the drawer for the chosen TreeMapType. Each drawer lays out a node's children
 * inside the node's own shape, passes every shape to _addToScene or _addToList for paint and tags,
 * and recurses into children that have children. ROW and COL are shared counters reset at the
 * start of FillSceneGraph and written onto every shape. The three column-index fields are set on
 * the tabular path and read by the converter and by _getPE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using System.Data;
namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Chart layer that renders tree map charts. The hierarchy of TreeMapDataPoints is drawn as nested rectangles, 
	/// packed circles or concentric rings, depending on the TreeMapType of the TreeMapChartAppearance.
	/// </summary>
	[ComVisible( true )]
    public class TreeMapLayer : ChartLayer
	{
		#region Private Members

		/// <summary>
		/// Scale of the virtual layout space for circle packing: _getRadiusForWeight turns a
		/// child's share of its parent's size into share * 1000 units. For example, 0.25 becomes a
		/// radius of 250, and the packed result is later rescaled to the real bounding circle.
		/// </summary>
		private const double VIRTUAL_RADIUS = 1000;
		/// <summary>
		/// ROW is a running index that increases by one for every shape stamped, so Row gives
		/// drawing order. COL is increased on each entry to a recursive drawer; the rings drawer
		/// also decreases it after each child's recursion.
		/// </summary>
		private int ROW, COL;
		/// <summary>
		/// Column indexes used as grouping levels by the converter: entry d names the string column
		/// whose distinct values form the points at depth d.
		/// </summary>
		private int[] _indexOrder;
		/// <summary>
		/// Column summed into each point's SizeValue; -1 from the appearance makes FillSceneGraph
		/// choose the first numeric column.
		/// </summary>
		private int _sizeValueIndex;
		/// <summary>
		/// Column summed into each point's ColorValue; -1 also makes _getPE skip colour-value
		/// colouring for leaves.
		/// </summary>
		private int _colorValueIndex;

		/// <summary>
		/// Pairs a Box primitive with the size, colour, label, depth and point that _addToScene
		/// needs to paint and tag it; Depth -1 marks the root box.
		/// </summary>
		private class TMBox
		{
			private Box _box;
			private double _weight;
			private double _colorWeight;
			private String _label;
			private int _depth;
			private TreeMapDataPoint _dataPoint;

			public TMBox( Box B )
			{
				_box = B;
			}

			public Box Box
			{ get { return _box; } set { _box = value; } }

			public double SizeValue
			{ get { return _weight; } set { _weight = value; } }

			public double ColorValue
			{ get { return _colorWeight; } set { _colorWeight = value; } }

			public String Label
			{ get { return _label; } set { _label = value; } }

            public int Depth
            { get { return _depth; } set { _depth = value; } }

			public TreeMapDataPoint DataPoint
			{ get { return _dataPoint; } set { _dataPoint = value; } }
		}

		/// <summary>
		/// A circle in integer layout coordinates that the packing code moves, scales and rotates
		/// in place before it becomes an Ellipse.
		/// </summary>
		private class TMCircle
		{
			private System.Drawing.Point _center;
			private int _radius;
			private String _label;
			private int _depth;
			private TreeMapDataPoint _dataPoint;
			private double _weight;
			private double _colorWeight;

			public TMCircle()
			{
				this._center = new Point( 0, 0 );
				this._radius = 0;
			}
			public TMCircle( Point center, int radius )
			{
				this._center = center;
				this._radius = radius;
			}
			public TMCircle( Point center, int radius, String label, double weight, double colorWeight )
			{
				this._center = center;
				this._radius = radius;
				this._label = label;
				_weight = weight;
				_colorWeight = colorWeight;
			}

			public Point Center
			{ get { return _center; } set { _center = value; } }

			public int Radius
			{ get { return _radius; } set { _radius = value; } }

			public String Label
			{ get { return _label; } set { _label = value; } }

            public int Depth
            { get { return _depth; } set { _depth = value; } }

			public double SizeValue
			{ get { return _weight; } set { _weight = value; } }

			public double ColorValue
			{ get { return _colorWeight; } set { _colorWeight = value; } }

			public TreeMapDataPoint DataPoint
			{ get { return _dataPoint; } set { _dataPoint = value; } }

			/// <summary>
			/// Copies the geometry, label and values but not Depth or DataPoint; the packer only
			/// uses the copy as an enclosing-circle accumulator.
			/// </summary>
			public TreeMapLayer.TMCircle Copy()
			{
				return new TMCircle( _center, _radius, _label, _weight, _colorWeight );
			}

			public void Translate( int delta_x, int delta_y )
			{
				int x_coord = (int) _center.X + delta_x;
				int y_coord = (int) _center.Y + delta_y;
				_center = new Point( x_coord, y_coord );
			}

			/// <summary>
			/// Rotates the centre by a number of degrees about centerOfRotation and rounds to whole
			/// pixels; the radius is unchanged. For example, (10,0) rotated 90 degrees about (0,0)
			/// gives x = 0 and y = -10.
			/// </summary>
			public void RotateAround( System.Drawing.Point centerOfRotation, double angleOfRotation )
			{
				double angle = Math.PI/180 * angleOfRotation;
				double newX = (double) Center.X;
				double newY = (double) Center.Y;
				double cori_x = (double) centerOfRotation.X;
				double cori_y = (double) centerOfRotation.Y;
				newX -= cori_x;
				newY -= cori_y;
				double finalX = newX * Math.Cos( angle ) + newY * Math.Sin( angle );
				double finalY = newY * Math.Cos( angle ) - newX * Math.Sin( angle );
				finalX += cori_x;
				finalY += cori_y;
				this.Center = new System.Drawing.Point( Convert.ToInt32( finalX ), Convert.ToInt32( finalY ) );
			}

			/// <summary>
			/// Scales the centre about the origin as well as the radius, so callers must first move
			/// the layout's centre to (0,0); casts truncate toward zero, and a negative scale still
			/// leaves a positive radius.
			/// </summary>
			public void Scale( double scale )
			{
				int x = (int) ( _center.X * scale );
				int y = (int) ( _center.Y * scale );
				_center = new Point( x, y );
				_radius = (int) ( _radius * scale );
				if ( _radius < 0 )
					_radius = -_radius;
			}

			/// <summary>
			/// Returns the circle spanning from the far side of this circle to the far side of c
			/// along their centre line, or this circle if that span is not larger. Example: this
			/// (0,0) r10 and c (30,0) r5 give the span -10..35, so middle (12,0) and r 22. With c
			/// at (2,0) r1 the span is -10..3, giving r 6, so this is kept.
			/// </summary>
			public TMCircle ExpandedAround( TreeMapLayer.TMCircle c )
			{
				TMCircle c1 = this;
				TMCircle c2 = c;

				Point comp = new Point( c2.Center.X - c1.Center.X, c2.Center.Y - c1.Center.Y );
				double dist = TreeMapLayer._distanceBetweenPoints( new Point( 0, 0 ), comp );
				Point start = new Point( comp.X, comp.Y );
				start.X = (int)( start.X * ( (double)c1.Radius / dist ) );
				start.Y = (int)( start.Y * ( (double)c1.Radius / dist ) );

				Point end = new Point( comp.X, comp.Y );
				end.X = (int)( end.X * ( (double)c2.Radius / dist ) );
				end.Y = (int)( end.Y * ( (double)c2.Radius / dist ) );

				Point startPoint = new Point( c1.Center.X, c1.Center.Y );
				startPoint.X -= start.X;
				startPoint.Y -= start.Y;

				Point endPoint = new Point( c2.Center.X, c2.Center.Y );
				endPoint.X += end.X;
				endPoint.Y += end.Y;

				Point middle = new Point( ( startPoint.X + endPoint.X ) / 2, ( startPoint.Y + endPoint.Y ) / 2 );
				double r = TreeMapLayer._distanceBetweenPoints( startPoint, endPoint ) / 2;
				TMCircle comb = new TMCircle( middle, (int)r );
				if ( comb.Radius > this.Radius )
					return comb;
				else
					return this;
			}

			/// <summary>
			/// Each radius is reduced by 1 before the test, so tangent circles whose centres were
			/// rounded to integers do not count as overlapping. For example, two radius-10 circles
			/// 19 apart compare 19 &gt;= 18 and report no overlap.
			/// </summary>
			public bool DoesOverlapWith( TreeMapLayer.TMCircle c )
			{
				// distance stuff
				double t_x = Center.X;
				double t_y = Center.Y;
				double t_r = (double) Radius;
				double c_x = c.Center.X;
				double c_y = c.Center.Y;
				double c_r = (double) c.Radius;

				t_r -= 1.0F;
				c_r -= 1.0F;
				double dx = c_x - t_x;
				double dy = c_y - t_y;
				double dist = Math.Sqrt( dy * dy + dx * dx );

				if ( dist >= ( t_r + c_r ) )
					return false;
				else
					return true;
			}

			public Ellipse GetEllipse()
			{
				return new Ellipse( this._center, this._radius );
			}
		}

		/// <summary>
		/// An ordered pair of placed circles that a new circle may touch; the order decides which
		/// side of the line from Circle1 to Circle2 GetCircle places the new centre on.
		/// </summary>
		private class Gap
		{
			private TMCircle _circle1;
			private TMCircle _circle2;

			public Gap( TMCircle c1, TMCircle c2 )
			{
				_circle1 = c1;
				_circle2 = c2;
			}

			public TMCircle Circle1
			{ get { return _circle1; } set { _circle1 = value; } }

			public TMCircle Circle2
			{ get { return _circle2; } set { _circle2 = value; } }

			/// <summary>
			/// Finds where a radius-r circle touches both circles by intersecting the two circles
			/// grown by r, and returns null when the grown circles do not meet. Example: circle1
			/// (0,0) r10, circle2 (20,0) r10, r 10 gives R = r_b = 20, R_B = 20, x_1 = 10, y_h2 ≈
			/// 17.32, Q = (10,0), so the centre is (10,17). That is the positive-y side when going
			/// from circle1 to circle2.
			/// </summary>
			public TMCircle GetCircle( int r )
			{
				double R = _circle1.Radius + r;
				double r_b = _circle2.Radius + r;
				double R_B = _distanceBetweenPoints( this._circle2.Center, 	this._circle1.Center );

				// no intersection
				if ( R_B > R + r_b || R_B < Math.Abs( R - r_b ) )
					return null;

				// calc point on line between centers for the intersection
				double x_1 = ( R * R - r_b * r_b + R_B * R_B ) / ( 2.0D * R_B );

				// calc vertical point from line through intersection point of line and circles
				double y_h2 = Math.Sqrt( R * R - x_1 * x_1 );

				// just an intersection point between the two circles
				double pointX_Q = this._circle1.Center.X + ( this._circle2.Center.X - this._circle1.Center.X ) * x_1 * ( 1.0D / R_B );
				double pointY_Q = this._circle1.Center.Y + ( this._circle2.Center.Y - this._circle1.Center.Y ) * x_1 * ( 1.0D / R_B );

				// return the circle which will have the tangent points where t is the ellipse to be gapped to
				double pointX = pointX_Q - ( ( y_h2 * ( this._circle2.Center.Y - this._circle1.Center.Y ) ) / R_B );
				double pointY = pointY_Q + ( ( y_h2 * ( this._circle2.Center.X - this._circle1.Center.X ) ) / R_B );
				Point returnThisCircleCenterPoint = new Point( (int) ( pointX ), (int) ( pointY ) );
				return new TreeMapLayer.TMCircle( returnThisCircleCenterPoint, r );
			}
		}

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Creates a tree map layer for the given chart component and chart core.
		/// </summary>
		public TreeMapLayer( IChartComponent component, ChartCore core ) : base( component, core )
		{
		}

		#endregion Constructor

		#region Base Class Overrides
		
		#region ValidateDataForChart

		/// <summary>
		/// Checks whether the layer can render the current data. The data is valid when it is not a series collection, 
		/// or when at least one series is a TreeMapSeries with at least one point.
		/// </summary>
		protected override void ValidateDataForChart( )
		{
			base.ValidateDataForChart();

			// Starts false so a series collection without a TreeMapSeries that has points stays
			// invalid; the loop stops at the first qualifying series.
			dataIsValid = false;
			SeriesCollection sc = this.ChartData as SeriesCollection;
			if ( sc == null )
			{
				dataIsValid = true;
				return;
			}

			if ( sc != null )
			{
				foreach ( ISeries series in sc )
				{
					TreeMapSeries ts = series as TreeMapSeries;
					if ( ts != null && ts.Points.Count > 0 )
					{
						dataIsValid = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the message displayed when the data is not valid for a tree map chart.
		/// </summary>
		/// <returns></returns>
		public override string GetDataInvalidMessage()
		{
			IChartData data = this.ChartData;
			TreeMapChartAppearance Appearance = (TreeMapChartAppearance)this.GetAppearance();
			// The same fixed text is returned whatever the data or appearance holds.
			return "Tree Map Chart Error: At least one of the series in the chart's series collection must be a TreeMapSeries with at least one TreeMapDataPoint in its Points collection.";
		}

		#endregion ValidateDataForChart

		#region FillSceneGraph

		/// <summary>
		/// TreeMapLayer Essential Virtual Extension, determines the physical appearance and text labeling of the diagram captured in the SceneGraph framework.
		/// </summary>
		/// <param name="scene">A UltraChart.Core framework to store graphics and text.</param>
		public override void FillSceneGraph( SceneGraph scene )
		{
			// Resetting here makes Row and Column numbering start from zero on every fill instead
			// of carrying over from an earlier fill.
			ROW=0;
			COL=0;

			// Non-series data is drawn only if it is an IChartDataFilter, whose raw table is
			// grouped into a tree below; any other data returns without drawing.
			SeriesCollection sc = this.ChartData as SeriesCollection;
			SeriesCollection toUse = new SeriesCollection();
			TreeMapChartAppearance Appearance = (TreeMapChartAppearance) this.GetAppearance();
			IChartData data = null;

			if ( sc == null )
			{
				if ( this.ChartData is IChartDataFilter )
				{
					IChartDataFilter cdf = this.ChartData as IChartDataFilter;
					data = cdf.GetRawData();
						
					// These fields are assigned only on this tabular path; on the series path they
					// keep whatever values they already held.
					_indexOrder = Appearance.IndexOrder;
					// The size and colour indexes both fall back to the first numeric column when
					// set to -1, so by default they point at the same column. If no column is
					// numeric they stay -1.
					_sizeValueIndex = Appearance.SizeValueIndex;
					_colorValueIndex = Appearance.ColorValueIndex;

					// if they don't specify it, I shall make a list out of the string columns from left->right
					if ( null == _indexOrder )
					{
						// The default hierarchy is every string column from left to right. For
						// example, columns Region (text), City (text) and Sales (number) give the
						// index order [0, 1].
						ArrayList al = new ArrayList();
						for ( int q = 0; q < data.GetColumnCount(); q++ )
							if ( data.IsColumnString( q ) )
								al.Add( q );
						_indexOrder = new int[al.Count];
						for ( int q = 0; q < al.Count; q++ )
							_indexOrder[q] = (int) al[q];
					}

					// if it isn't specified, have an attempt to find the first viable numeric column
					if ( -1 == _sizeValueIndex )
						for ( int q = 0; q < data.GetColumnCount(); q++ )
							if ( data.IsColumnNumeric( q ) )
							{
								_sizeValueIndex = q;
								break;
							}

					// if it isn't specified, have an attempt to find the first viable numeric column
					if ( -1 == _colorValueIndex )
						for ( int q = 0; q < data.GetColumnCount(); q++ )
							if ( data.IsColumnNumeric( q ) )
							{
								_colorValueIndex = q;
								break;
							}
				}
				else
				{
					return;
				}
			}
			   
			if ( sc != null )
			{
				// Only the first TreeMapSeries is drawn; later series are ignored.
				foreach ( ISeries series in sc )
				{
					if ( series is TreeMapSeries )
					{
						toUse.Add( series );
						break; // only draw from one series
					}
				}
			}

			// build the tree from the raw data
			if ( sc == null )
			{

				int rows = data.GetRowCount();
				int cols = data.GetColumnCount();

				System.Data.DataTable dt_in = new System.Data.DataTable();
				for ( int q = 0; q < cols; q++ )
				{
					dt_in.Columns.Add( data.GetColumnLabel( q ) as String);
				}
				for ( int q = 0; q < rows; q++ )
				{
					object[] row_in = new object[cols];
					for ( int p = 0; p < cols; p++ )
						row_in[p] = data.GetObjectValue( q, p );

					dt_in.Rows.Add( row_in );
				}

				// A temporary root collects the top-level groups, which are then moved into a new
				// series so both data paths continue from toUse[0].
				TreeMapDataPoint theRoot = new TreeMapDataPoint();
				this._convertChartDataToTreeMapData( theRoot, dt_in, 0 );

				TreeMapSeries ts = new TreeMapSeries();
				foreach ( TreeMapDataPoint point in theRoot.Points )
					ts.Points.Add( point );

				toUse.Add( ts );									 
				
			}

			// Root point over the chosen series' points; the drawers divide each child's size by
			// this point's SizeValue. The label falls back to the chart title when the series
			// label is empty.
			TreeMapDataPoint parent = new TreeMapDataPoint();
			parent.Label = toUse[0].Label;
			if ( "" == parent.Label )
				parent.Label = Appearance.ChartTitle;

			foreach ( TreeMapDataPoint point in ( (TreeMapSeries) toUse[0] ).Points )
				parent.Points.Add( point );

			if ( Appearance.TreeMapType == TreeMapType.Circular )
			{

				// The bounding circle is centred in OuterBound with a radius of half the smaller
				// side, so the packing always fits the plot area.
				Rectangle ob = this.OuterBound;
				int l = ob.Left + ob.Width / 2;
				ob = this.OuterBound;
				int t = ob.Top + ob.Height / 2;
				Point center = new Point( l, t );
				ob = this.OuterBound;
				int inner_r = Math.Min( ob.Height / 2, ob.Width / 2 );
				TreeMapLayer.TMCircle RealBoundingCircle = new TMCircle( center, inner_r );
				RealBoundingCircle.Label		 = parent.Label;
				RealBoundingCircle.SizeValue	 = parent.SizeValue;
				RealBoundingCircle.ColorValue	 = parent.ColorValue;
				RealBoundingCircle.Depth		 = -1;
				RealBoundingCircle.DataPoint	 = null;	
				// The bounding circle is drawn first with Depth -1 and no data point, so it takes
				// the root paint and the packed children draw over it.
				this._addToScene( scene, Appearance, RealBoundingCircle, toUse[0] );

				this._recursiveDrawCircular( parent, RealBoundingCircle, 0, scene, Appearance, toUse[0] );

			}
			else if ( Appearance.TreeMapType == TreeMapType.Rings )
			{

				Rectangle ob = this.OuterBound;
				int l = ob.Left + ob.Width / 2;
				ob = this.OuterBound;
				int t = ob.Top + ob.Height / 2;
				Point center = new Point( l, t );
				ob = this.OuterBound;
				int outer_r = Math.Min( ob.Height / 2, ob.Width / 2 );
				// The root disc takes 30% of the available radius. Rings are first built outward
				// from it in unscaled units and then rescaled so the outermost wedge reaches
				// outer_r.
				double inner_r = outer_r * 0.30;

				List<Wedge> Wedges = new List<Wedge>();
				double endAngle = inner_r;
				// The first band runs from r0 to r0 * sqrt 2, and each deeper band is chosen by
				// the rings drawer to give radii r0 * sqrt(k + 1). With r0 = 60 the ring radii are
				// about 85, 103, 120 and so on.
				double next = Math.Sqrt( 2 * ( endAngle * endAngle ) );
				_recursiveDrawRings( parent, center, endAngle, next, 0, 360, scene, Appearance, 0, Wedges, toUse[0] );

				// resize to the bounding circle
				double maxRad = 0;
				// The largest wedge radius is the outer edge of the deepest branch, which is the
				// size that has to fit inside outer_r.
				foreach ( Wedge wedge in Wedges )
					if ( wedge.Radius > maxRad )
						maxRad = wedge.Radius;
				double conversionScale = 1;
				if ( maxRad > 0 )
				{
					// Example: outer_r 200 and r0 60 with two levels give a largest radius of 103,
					// so the scale is about 1.94 and the root disc grows to 116.
					conversionScale = ( outer_r )/( Convert.ToDouble( maxRad ) );
					for ( int q = 0; q < Wedges.Count; q++ )
					{
						Wedge wedge = Wedges[q];
						wedge.Radius = (int)( wedge.Radius * conversionScale );
						// Wedges whose scaled radius truncates to zero are dropped, and q is
						// stepped back so the element that moved into slot q is not skipped.
						if ( wedge.Radius <= 0 )
						{
							Wedges.Remove( wedge );
							q--;
							continue;
						}
						// The inner radius is clamped to the range 0 to Radius - 1, so every wedge
						// keeps at least one pixel of thickness after rounding.
						wedge.RadiusInner = Math.Max( Math.Min( (int)( wedge.RadiusInner * conversionScale ), wedge.Radius - 1 ), 0 );
					}
				}

				// resize the root circle
				inner_r *= conversionScale;
				// The root disc is built here, rather than by a helper, because it is an Ellipse
				// at the centre; it gets depth -1 for its paint, Column 0, and counts as a leaf
				// when the root has no children.
				Ellipse rootEllipse = new Ellipse( center, (int) inner_r );
				rootEllipse.PE = this._getPE( !parent.HasChildren, -1, parent.SizeValue, parent.ColorValue, Appearance, null, toUse[0] );
				rootEllipse.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
				rootEllipse.Chart = ChartType.TreeMapChart;
				rootEllipse.Layer = this;
				rootEllipse.Row = ROW;
				rootEllipse.Column = 0;
				rootEllipse.Value = parent.SizeValue;
				rootEllipse.Series = toUse[0];
				ROW++;
				rootEllipse.DataPoint = null;
				rootEllipse.Tags = new Hashtable();
				rootEllipse.Tags.Add( "ShapeLabel", parent.Label );
				rootEllipse.Tags.Add( "SizeValueLabel", Appearance.SizeValueLabel );
				rootEllipse.Tags.Add( "SizeValue", parent.SizeValue );
				rootEllipse.Tags.Add( "ColorValueLabel", Appearance.ColorValueLabel );
				rootEllipse.Tags.Add( "ColorValue", parent.ColorValue );
				scene.Add( rootEllipse );

				// The style is cloned so that centring the root label below leaves the
				// appearance's own LabelStyle unchanged.
				LabelStyle labelStyle = Appearance.LabelStyle;
				if ( null != labelStyle )
					labelStyle = labelStyle.Clone();
				Text rootText = new Text( center, parent.Label, labelStyle );
				rootText.labelStyle.HorizontalAlign = StringAlignment.Center;
				rootText.labelStyle.VerticalAlign = StringAlignment.Center;
				scene.Add( rootText );

				foreach ( Wedge wedge in Wedges )
					scene.Add( wedge );
			}
			else
			{

				// Rectangular layout: the root box fills OuterBound with Depth -1 and is added
				// before its children so they are drawn over it.
				double size_val = parent.SizeValue;
				double color_val = parent.ColorValue;
				String label_val = parent.Label;

				// rectangular TreeMap
				Box thebox = new Box( this.OuterBound );
				TreeMapLayer.TMBox tmbox = new TMBox( thebox );
				tmbox.SizeValue = size_val;
				tmbox.ColorValue = color_val;
				tmbox.Label = label_val;
				tmbox.Depth = -1;
				tmbox.DataPoint = null;
				this._addToScene( scene, Appearance, tmbox, toUse[0] );

				// first calculate the "root" label/box stuff
				LabelStyle theParentStyle = null;
				if ( null != Appearance.LabelStyle )
					theParentStyle = Appearance.LabelStyle.Clone();
				// Font height of the cloned style sets the height of the root header strip;
				// without a style or font the strip has zero height.
				int theParentHeight;
				if ( ( null != theParentStyle ) && null != theParentStyle.Font )
					theParentHeight = (int)( theParentStyle.Font.Height );
				else
					theParentHeight = 0;

				if ( Appearance.ShowLabels )
				{
					// The root header is a strip along the top of OuterBound. Whether the root
					// label is non-empty is passed on to the drawer as hasHeaderText and decides
					// whether the first level reserves room for header text.
					Rectangle theParentRectangle = new Rectangle( this.OuterBound.X, this.OuterBound.Y, this.OuterBound.Width, theParentHeight );			
					Infragistics.UltraChart.Core.Primitives.Text AA = new Infragistics.UltraChart.Core.Primitives.Text( theParentRectangle, parent.Label, theParentStyle );
					scene.Add( AA );
				}

				// y - reference to use TreeMap Algorithm
				this._recursiveDrawRectangular( parent, this.OuterBound, 0, scene, Appearance, theParentStyle, ( null != parent.Label ) && ( parent.Label.Length > 0 ), toUse[0] );

			}
		}

		#endregion FillSceneGraph

		#endregion Base Class Overrides

		#region Internal Classes

		/// <summary>
		/// Slice-based layout: each child, taken from the end of the sorted list, gets a
		/// full-height column or a full-width row of the space still free. The slice's share of
		/// that space equals the child's share of the size not yet placed, and the orientation
		/// closer to square is chosen. Children that have children are then laid out inside their
		/// own rectangle.
		/// </summary>
		private void _recursiveDrawRectangular( TreeMapDataPoint parent, Rectangle bounds, int depth, SceneGraph scene, TreeMapChartAppearance Appearance, LabelStyle labelStyle, bool hasHeaderText, ISeries series )
		{
			COL++;

			Rectangle remaining = new Rectangle( bounds.X, bounds.Y, bounds.Width, bounds.Height );

			// remaining_c shrinks by each placed size, so the last child placed takes all of the
			// space left. Example: parent 100 with children 50, 30 and 20 in 400x200: 50 gets a
			// 200-wide column, 30 a 200x120 row, and 20 the last 200x80.
			double remaining_c = parent.SizeValue;

			List<TreeMapDataPoint> points = new List<TreeMapDataPoint>();
			foreach ( TreeMapDataPoint point in parent.Points )
			{
				// Ignore empty points.
				if ( ! point.Empty )
					points.Add( point );
			}
			// The order comes from TreeMapDataPoint's own comparison; the loop below reads the
			// list from its end.
			points.Sort( );

			// we must get the height of the text itself here in order to fix things
			int textHeight;
			// textHeight sizes the one-line label strip drawn over parent boxes; it is separate
			// from the header space reserved below.
			if ( ( null != labelStyle ) && null != labelStyle.Font )
				textHeight = (int)( labelStyle.Font.Height );
			else
				textHeight = 0;

			// place the largest points first
			for ( int q = 0; q < points.Count; q++ )
			{
				int theIndex = points.Count - 1;
				TreeMapDataPoint p = points[theIndex - q];
				// Zero-size points would get no area, so they are skipped and neither consume
				// space nor reduce remaining_c.
				if ( p.SizeValue == 0 )
					continue;
				if ( p.Empty )
					continue;
				// The absolute size is used, so a negative value takes the same area as its
				// positive counterpart.
				double percentage = ( Math.Abs( p.SizeValue ) / ( remaining_c ) );

				// node to be placed within scene
				Rectangle node = new Rectangle( );

				int thisPointLeft = 0;
				int thisPointTop = 0;
				int thisPointWidth = 0;
				int thisPointHeight = 0;
				// The margin insets each box on all sides, while the free area still advances by
				// the full slice, which leaves gutters of twice the margin between siblings.
				int theParentOffset = Appearance.Margin;
				int theTextHeight = 0;
				// Header room is reserved only when labels are shown and either the parent has a
				// label or headers are forced for unlabeled points. It equals the label font's
				// pixel size minus the margin, and nothing when the margin is larger.
				if ( Appearance.ShowLabels )
				{
					if ( ( Appearance.ShowHeadersForUnlabeledPoints ) || ( hasHeaderText ) )
					{
						if(Infragistics.UltraChart.Core.Util.ChartResources.Points2Pixels(Appearance.LabelStyle.Font)>Appearance.Margin)
							theTextHeight = (int)Infragistics.UltraChart.Core.Util.ChartResources.Points2Pixels(Appearance.LabelStyle.Font) - Appearance.Margin;
					}
				}

				int possX = (int)( percentage * remaining.Width );
				int possY = (int)( remaining.Height - ( theTextHeight ) );

				int otherX = (int)( remaining.Width );
				int otherY = (int)( percentage * ( remaining.Height -( theTextHeight ) ) ); 

				// Compares how far each option is from a square: a column with width = share of
				// the width and full height, or a row with full width and height = share of the
				// height. The column wins only when strictly closer; ties go to the row.
				int aspectFitness0 = Math.Abs( possX - possY );
				int aspectFitness1 = Math.Abs( otherX - otherY ); // bigger is worse
				if ( aspectFitness0 < aspectFitness1 )
				{
					thisPointLeft = remaining.X + theParentOffset;
					thisPointTop = remaining.Y + theParentOffset + theTextHeight;
					thisPointWidth = possX;
					thisPointHeight = possY;

					node = new Rectangle( thisPointLeft, thisPointTop, thisPointWidth - theParentOffset * 2, thisPointHeight - theParentOffset * 2 );
					// A column slice moves the free area's left edge right by the slice width.
					remaining = new Rectangle( remaining.X + thisPointWidth, remaining.Y, remaining.Width - thisPointWidth, remaining.Height );
				}
				else
				{
					thisPointLeft = remaining.X + theParentOffset;
					thisPointTop = remaining.Y + theParentOffset + theTextHeight;
					thisPointWidth = otherX;
					thisPointHeight = otherY;

					node = new Rectangle( thisPointLeft, thisPointTop, thisPointWidth - theParentOffset * 2, thisPointHeight - theParentOffset * 2 );
					// A row slice moves the free area's top edge down by the slice height.
					remaining = new Rectangle( remaining.X, remaining.Y + thisPointHeight, remaining.Width, remaining.Height - thisPointHeight );
				}

				TreeMapLayer.TMBox tmb = new TMBox( new Box( node ) );
				tmb.SizeValue = p.SizeValue;
				tmb.ColorValue = p.ColorValue;
				tmb.Label = p.Label;
				tmb.Depth = depth;
				tmb.DataPoint = p;
				this._addToScene( scene, Appearance, tmb, series );
				// Deducted after placement so the next child's percentage is taken of the size
				// that is still unplaced.
				remaining_c -= Math.Abs( p.SizeValue );

				if ( Appearance.ShowLabels )
				{
					Rectangle textRectangle;
					// Parent boxes get their label in a one-line strip at the top so it does not
					// hide the children; leaves use the whole box.
					if ( p.HasChildren )
						textRectangle = new Rectangle( node.Left,node.Top, node.Width, textHeight );
					else
						textRectangle = node;

					Infragistics.UltraChart.Core.Primitives.Text theText = new Infragistics.UltraChart.Core.Primitives.Text( textRectangle, p.Label, labelStyle );
					scene.Add( theText );
				}

				// Recursion uses the inset rectangle as the new bounds, so nested margins build up
				// with depth.
				if ( p.HasChildren )
					this._recursiveDrawRectangular( tmb.DataPoint, node, depth + 1, scene, Appearance, labelStyle, ( null != p.Label ) && ( p.Label.Length > 0 ), series );
			}
		}

		/// <summary>
		/// Packs the children as circles in virtual space with radius proportional to their share,
		/// each new circle touching two placed ones. It also tracks a circle enclosing the layout,
		/// then moves and scales everything into RealBoundingCircle. Each child is then drawn and
		/// its own children are packed inside it.
		/// </summary>
		private void _recursiveDrawCircular( TreeMapDataPoint parent, TMCircle RealBoundingCircle, int depth, 
			SceneGraph scene, TreeMapChartAppearance Appearance, ISeries series )
		{
			COL++;

			ArrayList al = new ArrayList();
			ArrayList gaps = new ArrayList();

			TMCircle newCircle = new TMCircle();
			double size_val = parent.SizeValue;

			// A zero total would make every share a division by zero, so nothing under this node
			// is drawn.
			if ( size_val == 0 )
				return;

			List<TreeMapDataPoint> points = new List<TreeMapDataPoint>();
			foreach ( TreeMapDataPoint point in parent.Points )
			{
				// Ignore empty points.
				if ( ! point.Empty )
					points.Add( point );
			}

			points.Sort();

			for ( int q = 0; q < points.Count; q++ )
			{
				int theIndex = points.Count - 1;
				TreeMapDataPoint p = points[theIndex - q];
				// The radius grows linearly with the share, so a child with half the parent's size
				// gets a radius of 500 virtual units.
				int radius = _getRadiusForWeight( Math.Abs( p.SizeValue ) / size_val );

				// Shares below 1/1000 truncate to radius 0 and are left out of the layout.
				if ( radius == 0 )
					continue;

				TMCircle temp = new TMCircle( new Point( 0, 0 ), radius );

				//only one circle to close, don't need any gaps.
				if ( q == 0 )
				{
				}
				// two circles to close, simple
				else if ( q == 1 )
				{
					// The second circle is placed to the right of the first, touching it along the
					// x axis.
					temp.Center = new Point( ( (TMCircle)al[0] ).Radius + radius, 0 );
					// Both orders of the pair are stored so the third circle can be tried on
					// either side of the first two.
					gaps.Add( new Gap( (TMCircle) al[0], temp ) );
					gaps.Add( new Gap( temp, (TMCircle) al[0] ) );
				}
				// three or more circles to close, complicated
				else
				{
					// Gaps are tried in list order and the first candidate that overlaps no placed
					// circle is taken. If none is clear, theGap and ctsit end up as the last gap
					// tried and its candidate.
					Gap theGap = (Gap) gaps[0];
					TMCircle ctsit = ((Gap) gaps[0]).GetCircle( radius );
					for ( int i = 0; i < gaps.Count; i++ )
					{
						theGap = (Gap) gaps[i];
						ctsit = ((Gap) gaps[i]).GetCircle( radius );
						if ( ctsit == null ) continue;

						bool hasAnOverlap = false;
						for ( int j = 0; j < al.Count; j++ )
						{
							if ( ((TMCircle)al[j]).DoesOverlapWith( ctsit ) )
							{
								hasAnOverlap = true;
								break;
							}
						}

						// no overlaps found; found close circle
						if ( false == hasAnOverlap )
							break;
					}

					// found close circle
					temp = ctsit;

					// dont forget to delete this gap and replace with new gaps where this circle is formed from gap
					if ( null != theGap )
					{
						// The used gap is removed, re-added at the end of the list so it is tried
						// last, and joined by the two gaps the new circle forms with its
						// neighbours.
						gaps.Remove( theGap );
						Gap g1 = new Gap( theGap.Circle1, theGap.Circle2 );
						Gap g2 = new Gap( theGap.Circle1, temp );
						Gap g3 = new Gap( temp, theGap.Circle2 );
						gaps.Add( g1 );
						gaps.Add( g2 );
						gaps.Add( g3 );
					}
				}

                temp.SizeValue = p.SizeValue;
                temp.ColorValue = p.ColorValue;
                temp.Label = p.Label;
                temp.Depth = depth;
                temp.DataPoint = p;

				al.Add( temp );
				// The first circle is copied so that later translation of the placed circles
				// cannot move the enclosing circle too.
				if ( 0 == q )
					newCircle = temp.Copy();
				else
					newCircle = newCircle.ExpandedAround( temp );
			}

			// we need to translate the new circle, and all of the others interior to it
			// determine translation
			Point offset = newCircle.Center;
			// Moves the enclosing circle and all children so that its centre sits at (0,0), which
			// Scale needs because it also scales coordinates about the origin.
			int delta_x = - offset.X;
			int delta_y = - offset.Y;
			newCircle.Translate( delta_x, delta_y );
			for ( int q = 0; q < al.Count; q++ )
				((TMCircle) al[q]).Translate( delta_x, delta_y );

			// scale
			if ( 1 != al.Count || ! ( ( (TMCircle) al[0] ).Label == "" ) )
				RealBoundingCircle.Radius = Math.Max( 0, RealBoundingCircle.Radius - Appearance.Margin );
			// The bound has just been shrunk by Margin unless the only child is unlabeled, which
			// lets a single unnamed level fill its parent. Example: an enclosing radius of 1500
			// and a bound of 300 give a scale of 0.2.
			double s7 = (double) RealBoundingCircle.Radius / (double) newCircle.Radius;
			for ( int q = 0; q < al.Count; q++ )
				((TMCircle)al[q]).Scale( s7 );

			// The enclosing centre is still at (0,0), so this offset is the bound's centre and
			// moves the scaled layout into place.
			delta_x = RealBoundingCircle.Center.X - newCircle.Center.X;
			delta_y = RealBoundingCircle.Center.Y - newCircle.Center.Y;

			// translate
			for ( int q = 0; q < al.Count; q++ )
				((TMCircle) al[q]).Translate( delta_x, delta_y );

			// perform the drawing routines
			for ( int q = 0; q < al.Count; q++ )
			{
				// _addToScene rotates a circle only while drawing it, so c is back in unrotated
				// coordinates when it is used as the bound for its children.
				TMCircle c = ((TMCircle) al[q]);
				this._addToScene( scene, Appearance, c, series );

				TreeMapDataPoint point = c.DataPoint;
				if ( point.HasChildren )
					this._recursiveDrawCircular( point, c, depth + 1, scene, Appearance, series );
			}
		}

		/// <summary>
		/// Splits the angular span startAngle..endAngle among the children in proportion to size,
		/// as wedges in the band from inner_r to outer_r. Each child's children then share that
		/// child's span in the next band out. Children keep their data order here.
		/// </summary>
		private void _recursiveDrawRings( TreeMapDataPoint parent, Point center, double inner_r, double outer_r, double startAngle, double endAngle, SceneGraph scene, TreeMapChartAppearance Appearance, int depth, List<Wedge> Wedges, ISeries series )
		{
			COL++;

			// arbitrarily partition 0deg,360deg
			double mySum = parent.SizeValue;

			// Points marked empty are left out of the layout here, as in the other two drawers.
			List<TreeMapDataPoint> points = new List<TreeMapDataPoint>();
			foreach ( TreeMapDataPoint point in parent.Points )
			{
				// Ignore empty points.
				if ( ! point.Empty )
					points.Add( point );
			}

			// next = sqrt(2 * outer_r^2 - inner_r^2) makes every band's squared width equal to the
			// first one's. Starting from r0 and r0 * sqrt 2 this gives r0 * sqrt 3, then 2 * r0,
			// so each ring has the same area as the root disc.
			double thisStart = startAngle;

			// this looks incredibly funky, but it will in fact provide the right values
			double next = Math.Sqrt( 2 * ( outer_r * outer_r ) - ( inner_r * inner_r ) );
			foreach ( TreeMapDataPoint p in points )
			{
				if ( p.SizeValue == 0 )
					continue;
				if ( p.Empty )
					continue;
				// Example: parent 100 with children 25 and 75 over 0..360 gives a first wedge from
				// 0 sweeping 90 degrees and a second from 90 sweeping 270.
				double percentage = ( Math.Abs( p.SizeValue ) / mySum );
				double thisScaleAngle = percentage * ( endAngle - startAngle );
				// The wedge's outer radius is truncated to an integer; wedges are collected in a
				// list for rescaling and only then added to the scene.
				Wedge wedge = new Wedge( center, (int) outer_r, (float) thisStart, (float) thisScaleAngle );
				// Both branches clamp the inner radius to the range 0 to Radius - 1.
				if ( p.HasChildren )
					wedge.RadiusInner = Math.Max( Math.Min( (int) inner_r, (int)wedge.Radius - 1), 0);
				else
					wedge.RadiusInner = Math.Max( Math.Min( (int) inner_r, (int)wedge.Radius - 1), 0);
				// add it to the scene now
				this._addToList( Wedges, Appearance, wedge, series, p, depth );
				// The child's band starts at this band's outer radius, and its span is exactly
				// this wedge's angle range.
				this._recursiveDrawRings( p, center, outer_r, next, thisStart, thisStart + thisScaleAngle,scene, Appearance, depth + 1, Wedges, series );
				// Cancels the child call's COL++, so every wedge's Column ends up equal to its
				// depth + 1.
				COL--;

				// next start
				thisStart += thisScaleAngle;
			}
		}


		#endregion Internal Classes

		#region Internal Helpers

		/// <summary>
		/// Builds the point tree from a table. At each depth the rows are split by the distinct
		/// text values of column _indexOrder[depth], and each group's size and colour cells are
		/// summed. Example: rows (East,A,10), (East,B,5) and (West,A,7) with order [0,1] give East
		/// 15 with leaves A 10 and B 5, and West 7 with leaf A 7.
		/// </summary>
		private void _convertChartDataToTreeMapData( TreeMapDataPoint parent, System.Data.DataTable dt_in, int depth )
		{
			System.Collections.Specialized.StringCollection vals = new System.Collections.Specialized.StringCollection();
			// Select with no filter returns all rows of the table, which is the subset for this
			// branch.
			DataRow[] rows_out = dt_in.Select();

			// With no grouping columns every row becomes its own leaf, labeled by its position.
			if ( 0 == _indexOrder.Length )
			{
				for ( int q = 0; q < rows_out.Length; q++ )
				{
					DataRow row_i = rows_out[q];
					TreeMapDataPoint tmdp = new TreeMapDataPoint();
					// Null cells and values that cannot be converted to double become 0, so a bad
					// cell does not stop the build.
					try
					{
						// assign data
                        if ( Convert.IsDBNull( row_i[_sizeValueIndex] ) )
                            tmdp.SizeValue = 0d;
                        else
                            tmdp.SizeValue = Convert.ToDouble( row_i[_sizeValueIndex] );
					}
					catch ( Exception e )
					{
						tmdp.SizeValue = 0d;
					}

					try
					{
                        if (Convert.IsDBNull(row_i[_colorValueIndex]))
                            tmdp.ColorValue = 0d;
                        else
                            tmdp.ColorValue = Convert.ToDouble( row_i[_colorValueIndex] );
					}
					catch ( Exception e )
					{
						tmdp.ColorValue = 0d;
					}

					// what should the label value be here?
					tmdp.Label = "ROW " + q;
					// Each row's leaf is added directly under the given parent, so rows are not
					// merged.
					parent.Points.Add( tmdp );
				}
			}
			else
			{
				// return a list of distinct values
				int col_out = _indexOrder[depth];
				// Distinct values are kept in first-seen order, which becomes the children's
				// order.
				foreach ( DataRow rows_out_i in rows_out )
				{
					String temp = rows_out_i[col_out] as string;
					if ( !vals.Contains( temp ) ) 
						vals.Add( temp );
				}

				// case last one
				if ( depth == ( _indexOrder.Length - 1 ) )
				{
					// Last grouping level: one leaf per distinct value, with sizes and colours
					// summed over its rows.
					foreach ( String val in vals )
					{
						// set aside temporarily
						TreeMapDataPoint tmdp = new TreeMapDataPoint();
						tmdp.Label = val;
						double sizeValue = 0;
                        double colorValue = 0;
						foreach ( DataRow rows_out_i in rows_out )
						{
							if ( ( rows_out_i[col_out] as string ) == val )
							{
								double size_wt_i;
								double color_wt_i;
								try
								{
									// assign data
                                    if (Convert.IsDBNull(rows_out_i[_sizeValueIndex]))
                                        size_wt_i = 0d;
                                    else
                                        size_wt_i = Convert.ToDouble(rows_out_i[_sizeValueIndex]);

								}
								catch (Exception e)
								{
                                    size_wt_i = 0d;
								}

								try
								{
                                    if (Convert.IsDBNull(rows_out_i[_colorValueIndex]))
                                        color_wt_i = 0d;
                                    else
                                        color_wt_i = Convert.ToDouble(rows_out_i[_colorValueIndex]);
                            }
								catch ( Exception e )
								{
                                    color_wt_i = 0d;
								}

                                // Colour values are summed like sizes, not averaged, so a group's
                                // ColorValue grows with its row count.
                                sizeValue += size_wt_i;
								colorValue += color_wt_i;
							}
						}

                        tmdp.SizeValue = sizeValue;
						tmdp.ColorValue = colorValue;
						// A level whose only value is the empty string adds no leaf, so a column
						// that is blank throughout leaves no extra node.
						if ( val == "" && 1 == vals.Count )
							continue;
						else
							parent.Points.Add( tmdp );
					}
				}
				else
				{
					foreach ( String val in vals )
					{
						TreeMapDataPoint tmdp = new TreeMapDataPoint();
						tmdp.Label = val;

						// build divided datasets
						DataTable dt_sub = dt_in.Clone();
                        // The subset table is built with Clone, which copies only the schema, and
                        // then ImportRow adds each matching row.
                        double sizeValue = 0;
                        double colorValue = 0;
						foreach ( DataRow rows_out_i in rows_out )
							if ( ( rows_out_i[col_out] as string ) == val )
							{
								dt_sub.ImportRow( rows_out_i );

								double size_wt_i;
								double color_wt_i;
								try
								{
									// assign data
                                    if (Convert.IsDBNull(rows_out_i[_sizeValueIndex]))
                                        size_wt_i = 0d;
                                    else
                                        size_wt_i = Convert.ToDouble(rows_out_i[_sizeValueIndex]);
                                }
								catch (Exception e)
								{
                                    size_wt_i = 0d;
								}

								try
								{
                                    if (Convert.IsDBNull(rows_out_i[_colorValueIndex]))
                                        color_wt_i = 0d;
                                    else
                                        color_wt_i = Convert.ToDouble(rows_out_i[_colorValueIndex]);
								}
								catch ( Exception e )
								{
                                    color_wt_i = 0;
								}

                                sizeValue += size_wt_i;
                                colorValue += color_wt_i;
							}

						tmdp.SizeValue = sizeValue;
                        tmdp.ColorValue = colorValue;

						// When the level's only value is empty, its rows are grouped by the next
						// column straight under the current parent, so no unlabeled intermediate
						// node appears.
						if ( val == "" && 1 == vals.Count )
							// well, we flatten out where there is one child
							this._convertChartDataToTreeMapData( parent, dt_sub, depth+1 );
						else
						{
							parent.Points.Add( tmdp );
							this._convertChartDataToTreeMapData( tmdp, dt_sub, depth+1 );
						}
					}
				}
			}
		}

		/// <summary>
		/// Picks a paint element in order of priority: the point's own paint if its type is not
		/// None, then the series' paints cycled by depth, then for leaves the static leaf paint or
		/// a colour from the colour value, then the appearance's paints cycled by depth + 1, and
		/// last the colour model's fill with the border set. Every result is a clone or a new
		/// object, so callers can change its stroke.
		/// </summary>
		private Infragistics.UltraChart.Resources.Appearance.PaintElement _getPE( bool isLeaf, int depth, double value, double colorValue, TreeMapChartAppearance Appearance, TreeMapDataPoint dataPoint, ISeries series )
		{
			if ( null != dataPoint && null != dataPoint.PE && PaintElementType.None != dataPoint.PE.ElementType )
				return dataPoint.PE.Clone( );

			// Math.Max keeps the root's depth of -1 at index 0. For example, with 3 series paints
			// depths -1 and 0 use index 0 and depth 4 uses index 1.
			if ( null != series && null != series.PEs && series.PEs.Count > 0 )
				return series.PEs[ Math.Max( 0, depth ) % series.PEs.Count ].Clone( );

			if ( isLeaf )
			{
				if ( Appearance.UseStaticLeafPE )
					return Appearance.StaticLeafPE.Clone();
				// Colour-value colouring is used only when it is enabled and a colour column
				// exists. Explicit colour intervals take precedence over a range taken from the
				// data.
				if ( !Appearance.DisableColorValues && -1 != _colorValueIndex )
				{
					Color x;
					if ( Appearance._colorIntervals.Count > 0 )
						x = Appearance.GetColorForValue( colorValue );
					else
					{
						TreeMapChartAppearance.ColorInterval ci = this._getColorIntervalFromColorModel();
						x = Appearance.GetColorForValueAndInterval( colorValue, ci );
					}

					this.colorModel.GetAlpha();

					return new PaintElement( x );
				}
			}

			// Shifting by one gives the root (-1) index 0 and the first level index 1. With two
			// paints the levels alternate from the root outward.
			if ( Appearance.PEs.Count != 0 )
				return Appearance.PEs[ ( depth + 1 ) % Appearance.PEs.Count ].Clone( );

			this.colorModel.GetAlpha();

			// The colour model is asked for a colour at depth + 1 with the colour value.
			Color temp = this.colorModel.getFillColor( 0, depth + 1, colorValue );
			Infragistics.UltraChart.Resources.Appearance.PaintElement Returnable = new Infragistics.UltraChart.Resources.Appearance.PaintElement( temp );
			Returnable.Stroke = Appearance.BorderColor;
			Returnable.StrokeWidth = Appearance.BorderWidth;
			return Returnable;
		}

		/// <summary>
		/// Builds one colour interval from the smallest to the largest colour value in the data,
		/// running from the colour appearance's begin colour to its end colour.
		/// </summary>
		private TreeMapChartAppearance.ColorInterval _getColorIntervalFromColorModel( )
		{
			// if I can't find them in the color range spec... use this one...
			double dataMin = double.MaxValue;
			// Start values chosen so the first real value replaces them. If no value is found, the
			// interval keeps these extremes.
			double dataMax = double.MinValue;

            // Find min max in the data
            SeriesCollection seriesCollection1 = this.ChartData as SeriesCollection;

            if (null == seriesCollection1)
            {
                IChartDataFilter cdf = ChartData as IChartDataFilter;
                // The raw colour column number is translated to the filter's column number before
                // the min and max are looked up.
                int fColNum = this._colorValueIndex;
                if (null != cdf)
                    fColNum = cdf.GetFilteredColumnNumber(this._colorValueIndex);
                dataMin = ChartData.GetDataMinColumn(fColNum);
                dataMax = ChartData.GetDataMaxColumn(fColNum);
            }
			else
			{
				foreach ( ISeries series in seriesCollection1 )
				{
					TreeMapSeries ts = series as TreeMapSeries;
					if ( null == ts )
						continue;

					// Only top-level points are visited here; the helpers recurse into their
					// children.
					foreach ( TreeMapDataPoint point in ts.Points )
					{
						double mn = _findMinColorValue( point );
						if ( mn < dataMin ) dataMin = mn;

						double mx = _findMaxColorValue( point );
						if ( mx > dataMax ) dataMax = mx;
					}
				}
			}

			ColorAppearance colorAppearance = this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Color ) as ColorAppearance;
			Color colorBegin = colorAppearance.ColorBegin;
			Color colorEnd = colorAppearance.ColorEnd;

			// With a single value, both ends get the begin colour, so every leaf is painted alike.
			if ( dataMin == dataMax )
				colorEnd = colorBegin;

			TreeMapChartAppearance.ColorInterval ci = new TreeMapChartAppearance.ColorInterval( dataMin, colorBegin, dataMax, colorEnd );
			return ci;
		}

		/// <summary>
		/// Paints a box and stamps it with chart, layer, position, value, point, series and tooltip
		/// tags before adding it to the scene; each call uses a new ROW value.
		/// </summary>
		private void _addToScene( SceneGraph scene, TreeMapChartAppearance Appearance, TMBox tmb, ISeries series )
		{
			Box b = tmb.Box;

			b.PE = this._getPE( tmb.DataPoint != null && ( ! tmb.DataPoint.HasChildren ), tmb.Depth, tmb.SizeValue, tmb.ColorValue, Appearance, tmb.DataPoint, series );

			// The appearance border is applied only when the paint did not come from the point's
			// own paint element, so a point's own stroke settings are kept.
			if ( null == tmb.DataPoint || null == tmb.DataPoint.PE || PaintElementType.None == tmb.DataPoint.PE.ElementType )
			{
				b.PE = b.PE.Clone( );
				b.PE.Stroke = Appearance.BorderColor;
				b.PE.StrokeWidth = Appearance.BorderWidth;
			}

			b.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
			b.Chart = ChartType.TreeMapChart;
			b.Layer = this;
			b.Row = ROW;
			b.Column = COL;
			ROW++;
			b.Value = tmb.SizeValue;
			b.DataPoint = tmb.DataPoint;
			b.Series = series;
			// The same five tag keys are set on boxes, circles, wedges and the ring root, holding
			// the label and the size and colour values with their captions.
			b.Tags = new Hashtable();
			b.Tags.Add( "ShapeLabel", tmb.Label );
			b.Tags.Add( "SizeValueLabel", Appearance.SizeValueLabel );
			b.Tags.Add( "SizeValue", tmb.SizeValue );
			b.Tags.Add( "ColorValueLabel", Appearance.ColorValueLabel );
			b.Tags.Add( "ColorValue", tmb.ColorValue );
            scene.Add( b );
		}

		/// <summary>
		/// Draws a circle rotated about the plot centre by Appearance.Rotation degrees, then
		/// rotates it back. Layout and recursion stay in unrotated coordinates while all circles
		/// share one rotation.
		/// </summary>
		private void _addToScene( SceneGraph scene, TreeMapChartAppearance Appearance, TMCircle circle, ISeries series )
		{
			Rectangle ob = this.OuterBound;
			int l = ob.Left + ob.Width / 2;
			ob = this.OuterBound;
			int t = ob.Top + ob.Height / 2;
			// The pivot is the centre of OuterBound, which is also the centre of the root bounding
			// circle.
			Point center = new Point( l, t );

			// rotate the circle
			circle.RotateAround( center, Appearance.Rotation );

			// The ellipse is taken while the circle is in its rotated position.
			Ellipse e = circle.GetEllipse();

			e.PE = this._getPE( circle.DataPoint != null && ( ! circle.DataPoint.HasChildren ), circle.Depth, circle.SizeValue, circle.ColorValue, Appearance, circle.DataPoint, series );
			// Unlike boxes, circles always get the appearance border, even when the point supplies
			// its own paint.
			e.PE.Stroke = Appearance.BorderColor;
			e.PE.StrokeWidth = Appearance.BorderWidth;
			e.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
			e.Chart = ChartType.TreeMapChart;
			e.Layer = this;
			e.Row = ROW;
			e.Column = COL;
			e.Value = circle.SizeValue;
			ROW++;
			e.DataPoint = circle.DataPoint;
			e.Series = series;
			e.Tags = new Hashtable();
			e.Tags.Add( "ShapeLabel", circle.Label );
			e.Tags.Add( "SizeValueLabel", Appearance.SizeValueLabel );
			e.Tags.Add( "SizeValue", circle.SizeValue );
			e.Tags.Add( "ColorValueLabel", Appearance.ColorValueLabel );
			e.Tags.Add( "ColorValue", circle.ColorValue );
            // The reverse rotation undoes the first, except for rounding to whole pixels.
            scene.Add( e );

			// rotate back for previous calculations
			circle.RotateAround( center, (-Appearance.Rotation) );
		}

		/// <summary>
		/// Stamps a wedge like _addToScene does, but adds it to the list so FillSceneGraph can
		/// rescale all wedges before they enter the scene.
		/// </summary>
		private void _addToList( List<Wedge> Wedges, TreeMapChartAppearance Appearance, Wedge wedge, ISeries series, TreeMapDataPoint point, int depth )
		{
			wedge.PE = this._getPE( ! point.HasChildren, depth, point.SizeValue, point.ColorValue, Appearance, point, series );
			wedge.PE.Stroke = Appearance.BorderColor;
			wedge.PE.StrokeWidth = Appearance.BorderWidth;
			wedge.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
			wedge.Chart = ChartType.TreeMapChart;
			wedge.Layer = this;
			wedge.Row = ROW;
			wedge.Column = COL;
			wedge.Value = point.SizeValue;
			ROW++;
			wedge.DataPoint = point;
			wedge.Series = series;
			wedge.Tags = new Hashtable();
			wedge.Tags.Add( "ShapeLabel", point.Label );
			wedge.Tags.Add( "SizeValueLabel", Appearance.SizeValueLabel );
			wedge.Tags.Add( "SizeValue", point.SizeValue );
			wedge.Tags.Add( "ColorValueLabel", Appearance.ColorValueLabel );
			wedge.Tags.Add( "ColorValue", point.ColorValue );
			Wedges.Add( wedge );
		}

		/// <summary>
		/// Math.Pow with exponent 1 and the factor 2 * 1000 / 2 reduce this to weight * 1000,
		/// truncated. For example, 0.37 gives 370.
		/// </summary>
		private int _getRadiusForWeight( double weight )
		{
			return (int) ( Math.Pow( weight, 1.0F ) * ( 2.0F * VIRTUAL_RADIUS / 2.0F ) );
		}
	

		#endregion Internal Helpers

        #region GetAppearance

        /// <summary>
        /// Returns the appearance for the layer.
        /// </summary>
        /// <returns></returns>
        public override ChartAppearance GetAppearance()
        {
            // When the base class supplies no appearance, the component's tree map appearance is
            // used.
            ChartAppearance quiver = base.GetAppearance();

            if (null == quiver)
            {
                quiver = this.component.GetChartAppearance(ChartAppearanceTypes.TreeMap);
            }

            return quiver;
        }

        #endregion GetAppearance

		#region Private Static Helpers

		/// <summary>
		/// The result is truncated to a whole number: (0,0) to (3,4) gives 5, and (0,0) to (1,1)
		/// gives 1.
		/// </summary>
		private static double _distanceBetweenPoints( Point p1, Point p2 )
		{
			return (int) Math.Sqrt( (double) ( ( p2.X - p1.X ) * ( p2.X - p1.X ) + ( p2.Y - p1.Y ) * ( p2.Y - p1.Y ) ) );
		}

		/// <summary>
		/// Leaves return their own colour value, while inner nodes return only the minimum of their
		/// non-empty children. A node whose children are all empty returns double.MaxValue, which
		/// never lowers a minimum.
		/// </summary>
		internal static double _findMinColorValue( TreeMapDataPoint point )
		{
			if ( point.Points.Count == 0 )
				return point.ColorValue;

			double res = double.MaxValue;
			foreach ( TreeMapDataPoint p in point.Points )
			{
				if( ! p.Empty )
					res = Math.Min( res, _findMinColorValue( p ) );
			}
			return res;
		}

		/// <summary>
		/// Mirror of the minimum search: a node whose children are all empty returns
		/// double.MinValue, which never raises a maximum.
		/// </summary>
		internal static double _findMaxColorValue( TreeMapDataPoint point )
		{
			if ( point.Points.Count == 0 )
				return point.ColorValue;

			double res = double.MinValue;
			foreach ( TreeMapDataPoint p in point.Points )
			{
				if( ! p.Empty )
					res = Math.Max( res, _findMaxColorValue( p ) );
			}
			return res;
		}

		#endregion Private Static Helpers
	}
}
