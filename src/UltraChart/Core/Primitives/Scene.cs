namespace Infragistics.UltraChart.Core.Primitives {
	using System;
	using System.Collections;
    using System.ComponentModel;
	using System.Runtime.InteropServices;
    
	using System.Drawing;
    using System.Drawing.Drawing2D;

    using Infragistics.Shared;
	using Infragistics.UltraChart.Data;
    using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Core.Layers;
	
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Shared;

	/// <summary>
	/// The base class used to manage all objects in a Chart.
	/// </summary>
    [ComVisible(true)]
	public partial class Primitive {

		private static PaintElement defaultPE = new PaintElement();
		bool _empty;

		/// <summary>
		/// Whether the primitive represents an empty value.
		/// </summary>
		public bool Empty { get{return _empty;} set{_empty = value;} }

		/// <summary>
		/// The accumulated value of the elements represented by the primitive.
		/// </summary>
		public double AccumulatedElementsValue;

		// SubObject (series, dataPoint, legendItem) that created this prim.
		private IDataPoint _DataPoint;

		/// <summary>
		/// The data point that created this primitive.
		/// </summary>
		public Infragistics.UltraChart.Data.Series.IDataPoint DataPoint { get{return _DataPoint;} set{_DataPoint = value;} }
		ISeries _Series;

		/// <summary>
		/// The series that created this primitive.
		/// </summary>
		public ISeries Series   { get{return _Series;}   set{_Series = value; } }
		ChartType chartType;

		bool _Visible = true;
		/// <summary>
		/// Whether the primitive is visible.
		/// </summary>
		public bool Visible  { get{return _Visible;} set{_Visible = value;} }

		internal Color GetBaseColor()
		{
			// A transparent or missing fill yields Transparent, so callers get a usable color
			// either way.
			if (PE!=null)
			{
				if (PE.Fill != Color.Transparent )
					return PE.Fill;
			}
			return Color.Transparent;
		}

		/// <summary>
		/// The default paint element, which will be used if a PE is not assigned.
		/// </summary>
		public static PaintElement DefaultPE { get { return defaultPE; } }

		ILayer _Layer;

		/// <summary>
		/// The ILayer object which this Primitive originates from, can be null.
		/// </summary>
		public ILayer Layer { get { return _Layer; } set { _Layer = value; } }

		PaintElement _PE;
		/// <summary>
		/// The Paint Element property used to affect all the layout and colors for the primitive.
		/// </summary>
		public PaintElement PE { get{return _PE;} set{_PE = value;} }

		SkinElement _SE;
		/// <summary>
		/// The Skin Element which allows the primitive to use different Paint Elements for different cases (normal, hot, selected, blurred, etc ...).
		/// </summary>
		public SkinElement SE { get{return _SE;} set{_SE = value;} }

		string _Path;
		/// <summary>
		/// The path is used for advanced behavior, which allows one to rearrange items in a chart dynamically using the PrimitiveHitTest event.
		/// </summary>
		public string Path { get{return _Path;} set{_Path = value;} }

		int row=-1;
		/// <summary>
		/// The row index of the data the primitive represents.
		/// </summary>
		public int Row     { get{return row;}    set{row = value;} }

		int column=-1;
		/// <summary>
		/// The column index of the data the primitive represents.
		/// </summary>
		public int Column  { get{return column;} set{column = value; } }

		object _Value;
		/// <summary>
		/// The value represented by the primitive.
		/// </summary>
		public object Value { get{return _Value;} set{_Value = value;} }

		/// <summary>
		/// FxCop: Marked as Obsolete
		/// deprecated, please specify PE.Stroke
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("drawColor is obsolete.  Please use PE.Stroke instead.")]
		[Browsable(false)]
		public Color drawColor
		{
			// The stroke color and its opacity are kept separately in the PaintElement, so the
			// getter rebuilds the alpha from StrokeOpacity.
			get { return Color.FromArgb( PE.StrokeOpacity, PE.Stroke.R, PE.Stroke.G, PE.Stroke.B); }
			set
			{
				PE.Stroke=value;
				// The alpha is stored separately from the color.
				PE.StrokeOpacity=value.A;
			}
		}
		// Caps
        
		/// <summary>
		/// describes interactive capabilities of primitive
		/// </summary>
		public PCaps Caps
		{
			get
			{
				return caps;
			}

			set
			{
				caps = value;
			}
		}

		PCaps caps;

		Hashtable _tags;
		/// <summary>
		/// Not Applicable
		/// </summary>
		public Hashtable Tags { get { return _tags; } set { _tags = value;} }

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Primitive() : this(-1,-1, null)
		{
		}

		/// <summary>
		/// Constructs a primitive for the given row, column and layer.
		/// </summary>
		public Primitive(int row, int column, ILayer layerRef)
		{
			this.row = row;
			this.column = column;
			_Layer = layerRef;
			// Every primitive starts with its own PaintElement with an opaque black stroke.
			PE = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			PE.Stroke = Color.Black;
			PE.StrokeOpacity = 255;
		}

		/// <summary>
		/// Deprecated. Can get ChartType if setTag has been called with ChartType parameter.
		/// </summary>
		public virtual ChartType Chart { get{return chartType;} set{chartType = value;} }

		/// <summary>
		/// Internal routine for retrieving child Primitives (for LightSIDE interactive graphs).
		/// </summary>
		public virtual IList GetPrimitives() { return null; }

		/// <summary>
		/// Internal routine for hit testing for mouse locations (for LightSIDE interactive graphs).
		/// </summary>
		public virtual bool HitTest(Point point) { return false; }

		/// <summary>
		/// If the ChartType is Composite, then the location where the mouse is, is checked to be sure the point is contained
		/// within the current CompositeChartAppearance's current ChartAppearance.InnerBounds.
		/// </summary>
		/// <param name="point">The point where the mouse is presently located.</param>
		/// <returns>True if the mouse is within the zone which has the same ChartType of the Primitive, false otherwise.</returns>
		protected virtual bool IsMyChartAreaVisibleAt(Point point)
		{
			// Only composite charts restrict hit testing to their own area. Any other chart type,
			// a missing layer, or a layer with no matching chart area counts as visible.
			if ( Layer != null && 
			     Layer.ChartComponent != null && 
			     Layer.ChartCore != null &&
			     Layer.ChartCore.ChartType == ChartType.Composite)
			{
				CompositeChartAppearance cca = Layer.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Composite ) as CompositeChartAppearance;
				foreach (ChartLayerAppearance cla in cca.ChartLayers)
				{
					if ( cla.ChartLayer == Layer && cla.ChartArea != null ) 
					{
						Rectangle rectChartAreaBack = cla.ChartArea.InnerBounds;
						// The 1x1 rectangle makes this test whether the single pixel at the point
						// lies within the area's InnerBounds.
						return rectChartAreaBack.IntersectsWith(new Rectangle(point.X, point.Y, 1, 1));
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Used for interactivity (LightSIDE). Typically used in HitTest to highlight the current item the mouse is over.
		/// </summary>
		/// <param name="scene">A SceneGraph object that you add primitives to. GraphicsEngine used by chart will display them.</param>
		/// <param name="outlineColor">A color for outlining your primitives.</param>
		/// <param name="fillColor">A color for filling your shapes.</param>
		public virtual void Highlight( SceneGraph scene, Color outlineColor, Color fillColor )
		{
		}

		/// <summary>
		/// Internal routine
		/// </summary>
		protected static bool InsideRectangle( Rectangle rect, Point point )
		{
			// A point on the left edge does not count as inside, while points on the top, right
			// and bottom edges do. For (0,0,10,10), (0,5) misses and (10,10) hits.
			if ( point.X > rect.Left && point.Y >= rect.Top && point.X <= rect.Right && point.Y <= rect.Bottom)
				return true;
			else
				return false;
		}
	}

	/// <summary>
	/// Describes Primitives that have at least one shape. Typically a standard primitive will have a Path, Fill , and Outline shape.
	/// </summary>
    [ComVisible(true)]
	public class PrimitiveShape : Primitive {

        /// <summary>
		/// Deprecated. Set or retrieve the line style.
		/// </summary>
		public LineStyle lineStyle;

		/// <summary>
		/// FxCop: Marked as Obsolete
		/// deprecated, please specify PE.Fill
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("fillColor is obsolete.  Please use PE.Fill instead.")]
		[Browsable(false)]
		public Color fillColor
		{
			get
			{
				if (PE==null)
					return Color.Transparent;
				// The fill alpha comes from FillOpacity, not from the stored fill color.
				return	Color.FromArgb(PE.FillOpacity, PE.Fill.R, PE.Fill.G, PE.Fill.B); 
			}
			set
			{
				PE.Fill = value;
				PE.FillOpacity = value.A;
			}
		}

		/// <summary>
		/// Shape constructor, to be used with custom Primitive construction.
		/// </summary>
		public PrimitiveShape() : this(new LineStyle())
		{
		}

		/// <summary>
		/// Shape constructor, to be used with custom Primitive construction.
		/// </summary>
		public PrimitiveShape(LineStyle lineStyle) 
		{
			this.lineStyle = lineStyle;
			// The PE assigned by the base constructor already exists here, so shapes start
			// unfilled.
			PE.Fill = Color.Transparent;
		}
		/// <summary>
		/// Enables hit testing and tooltips for the shape and assigns its chart type and layer.
		/// </summary>
		protected internal virtual void EnableTooltip(ChartType chartType, ILayer refLayer) 
		{
			// The capability flags are OR-ed in, so any existing capabilities stay set.
			Caps |= PCaps.HitTest | PCaps.Tooltip;
			Chart = chartType;
			Layer = refLayer;
		}
	}


	//
	// ARC
	//
	/// <summary>
	/// Draws an elliptical or circular arc, which has the same appearance as a pie slice without the two radial lines.
	/// </summary>
	[ComVisible(true)]
	public class Arc : PrimitiveShape
	{
		/// <summary>
		/// The center location of the Arc.
		/// </summary>
		public Point Center;

		/// <summary>
		/// The radius of the Arc, the same as half the width.
		/// </summary>
		public int Radius;

		/// <summary>
		/// The angle in degrees, with zero corresponding to a horizontal line on the east, measured from the center that begins the arc.
		/// </summary>
		public float startAngle;

		/// <summary>
		/// In degrees, describes how large of an area of the circular slice is to be covered.  Typically you need to wrap your sweepAngle near the 360 value (i.e. use positive and negative sweepAngles to approach and depart from 360.(
		/// </summary>
		public float angleSweep;

			/// <summary>
		/// Constructor for an arc in a chart.
		/// </summary>
		public Arc( Point location , int radius , float startAngle, float angleSweep )
		{
			// The radius is clamped to at least 1, so a zero or negative value still draws a
			// minimal arc.
			if ( radius < 1 )
				radius = 1;
			
			// center and radius are in Scene Coordinates
			Center = location;
			Radius = radius;
			this.startAngle = startAngle;
			this.angleSweep = angleSweep;
		}

		/// <summary>
		/// Constructor for an arc in a chart, however the LineStyle should describe it's outline's appearance.
		/// </summary>
		public Arc( Point location , int radius , float startAngle, float angleSweep, LineStyle style) : base(style)
		{
			// The radius is clamped to at least 1, so a zero or negative value still draws a
			// minimal arc.
			if ( radius < 1 )
				radius = 1;
			
			// center and radius are in Scene Coordinates
			Center = location;
			Radius = radius;
			this.startAngle = startAngle;
			this.angleSweep = angleSweep;
		}
	} // Arc



	//
	// BOX     bounding Rectangle or square
	//
	/// <summary>
	/// Draws a square or a rectangle, with an outline and optional fill appearance.  It has a user-set roundness to control whether or not its sizes is square or rounded edges.
	/// </summary>
	[ComVisible(true)]
	public class Box : PrimitiveShape
	{
		/// <summary>
		/// The rectangle (aka the bounding box) which defines the size and location of the square or rectangle.
		/// </summary>
		public Rectangle rect;

		//Corner Roundness: Integer values: 0 -> Square corner, 20-> Rounded corners (thumbnail value)
		int mRoundness;
		
		/// <summary>
		/// Provides a roundedness factor to be used when rendering the Box. Higher numbers will produce rounder edges.
		/// </summary>
		public int Roundness
		{
			get
			{
				return mRoundness;
			}
			set
			{
				mRoundness = value;
			}
		}
	
		/// <summary>
		/// Constructs from the top left point, a width, and the height, using the LineStyle defaults for drawing.
		/// </summary>
		public Box( Point topLeft , int width , int height )
		{
			rect = new Rectangle(topLeft.X,topLeft.Y,width,height);
		}

		/// <summary>
		/// Constructs from the top left point, a width, the height, and a specified LineOStyle for drawing.
		/// </summary>
		public Box( Point topLeft , int width , int height , LineStyle style) : base(style)
		{
			rect = new Rectangle(topLeft.X,topLeft.Y,width,height);
		}

		/// <summary>
		/// Constructs from a Rectangle for the location and dimensions.
		/// </summary>
		public Box( Rectangle rect )
		{
			this.rect = rect;
		}

		/// <summary>
		/// Constructs from a Rectangle for the location and dimensions, and uses the indicated LineStyle to draw the outline.
		/// </summary>
		public Box( Rectangle rect, LineStyle style) : base(style)
		{
			this.rect = rect;
		}

		/// <summary>
		/// Internal routine
		/// </summary>
		public override bool HitTest(Point point)
		{
			if ( (Caps & PCaps.HitTest) > 0 && Primitive.InsideRectangle(rect, point))
				return IsMyChartAreaVisibleAt( point );

			return false;
		}

		/// <summary>
		/// Internal routine
		/// </summary>
		public override void Highlight( SceneGraph scene, Color outlineColor, Color fillColor )
		{
			// if box is too small (and thin) then it just fills the rect that it is highlighted.
			int smallestSide = Math.Min( rect.Width, rect.Height );
			int strokeWidth;
			// Thin boxes get a smaller or zero stroke so the highlight is not swallowed by its
			// outline. A 10x3 box has smallest side 3, so stroke 1 and the highlight is 8x1.
			if ( smallestSide <= 2 )
				// if its 1 or 2 then just make it a little smaller and it will be be entirely filled with the hightlight.
				strokeWidth = 0;
			else if ( smallestSide <= 4 )
				strokeWidth = 1;
			else
				strokeWidth = 2;

			// Inflating by a negative amount shrinks each side by strokeWidth, keeping the center
			// in place.
			Box b = new Box(Rectangle.Inflate(rect, -strokeWidth, -strokeWidth));
			// inflate preserves center

			b.PE.Fill = fillColor;
			b.PE.FillOpacity = fillColor.A;
			b.PE.Stroke = outlineColor;
			b.PE.StrokeOpacity = outlineColor.A;
			// The highlight copies Path so it stays tied to the same item for PrimitiveHitTest
			// handling.
			b.Path = this.Path;

			b.PE.StrokeWidth = strokeWidth;
			scene.Add( b );
		}

		internal Point[] GetHull()
		{
			Point[] hull = new Point[4];
			hull[0] = rect.Location;
			hull[1] = new Point( rect.Right, rect.Top );
			hull[2] = new Point( rect.Right, rect.Bottom );
			hull[3] = new Point( rect.Left, rect.Bottom );
			return hull;
		}
	} // Box

	/// <summary>
    /// Callout primitive. Not supported.
    /// </summary>
    [ComVisible(true)]
    public class Callout : Primitive
    {
        private LineStyle _lineStyle;
        private Point _origin;
        private Rectangle _bubbleRectangle;
        private int _cornerRadius;
        /// <summary>
        /// Callout primitive. Not supported.
        /// </summary>
        public LineStyle LineStyle { get { return _lineStyle; } set { _lineStyle = value;} }
        /// <summary>
        /// Callout primitive. Not supported.
        /// </summary>
        public Point Origin { get { return _origin; } set { _origin = value; } }
        /// <summary>
        /// Callout primitive. Not supported.
        /// </summary>
        public Rectangle BubbleRectangle { get { return _bubbleRectangle; } set { _bubbleRectangle = value;} }
        /// <summary>
        /// Callout primitive. Not supported.
        /// </summary>
        public int CornerRadius { get { return _cornerRadius; } set { _cornerRadius = value;} }
    }
	/// <summary>
    /// Represents an image for a chart area. Not supported.
	/// </summary>
    [ComVisible(true)]
	public class ChartImage : Primitive
	{
		/// <summary>
		/// The Image used.
		/// </summary>
		public Image image;

		/// <summary>
		/// The bounds to render the image.
		/// </summary>
		public Rectangle bounds;
		/// <summary>
		/// How to fit the image in the destination rectangle.
		/// </summary>
		public ImageFitStyle FitStyle;

		/// <summary>
		/// Constructor.  Provide the Image and the Rectangle where you would like to draw it in the chart.
		/// </summary>
		public ChartImage(Image image, Rectangle rect)
		{
			this.image = image;
			bounds = rect;

		}
	} // ChartImage
    /// <summary>
    /// Describes a datapoint in chart.  Typically this is an item in a collection contained in Polyline or Polygons.
    /// </summary>
    [ComVisible(true)]
    public class DataPoint: Primitive, ICloneable
    {
        /// <summary>
        /// The point (x,y) scene graph coordinates for the datapoint.
        /// </summary>
        public Point point;

	    private Polyline polyLineParent;



        /// <summary>
        /// Default constructor.
        /// </summary>
        public DataPoint()
        {
            point = new Point(0,0);
        }

        /// <summary>
        /// Constructor, with a changeable x and y in scene graph coordinates.
        /// </summary>
        public DataPoint( Point p )
        {
            point = p;
        }

        /// <summary>
        /// Constructor, with a changeable x and y in scene graph coordinates, individually provided to this constructor.
        /// </summary>
        public DataPoint( int x, int y )
        {
            point = new Point(x,y);
        }

		/// <summary>
		/// The polyline that contains this data point.
		/// </summary>
	    public Polyline PolylineParent { get { return polyLineParent; } set { polyLineParent = value; } }



        /// <summary>
        /// Constant for hit test, the square radius used to determine a hit test for this datapoint.
        /// </summary>
        public int hitTestRadius = 4;

        /// <summary>
        /// Internal code for testing a point
        /// </summary>
        public override bool HitTest(Point point)
        {
            if ( (Caps & PCaps.HitTest) > 0 )
            {
                // The hit square spans hitTestRadius on each side of the point, so a radius of 4
                // at (100, 50) gives the rectangle from (96, 46) to (104, 54).
                if ( Primitive.InsideRectangle( new Rectangle( this.point.X - hitTestRadius , this.point.Y - hitTestRadius , hitTestRadius + hitTestRadius, hitTestRadius + hitTestRadius) , point ) )
				{
					return IsMyChartAreaVisibleAt( point );
				}
            }
            return false;
        }

        /// <summary>
        /// Internal code for highlighting.
        /// </summary>
        public override void Highlight( SceneGraph scene, Color outlineColor, Color fillColor )
        {			
			// The ring is a circle of radius 10 centered on the point, with no fill, whatever the
			// hit radius is.
			Ellipse e = new Ellipse(point, 10);
			e.PE.Fill = Color.Transparent;
			e.PE.FillOpacity = 0;
			e.PE.Stroke = outlineColor;
			e.PE.StrokeOpacity = outlineColor.A;
			e.PE.StrokeWidth = 3;
			e.Path = this.Path;
			scene.Add(e);
			// The owning polyline is highlighted too, but only when its HighLightLine flag is set.
			if (polyLineParent != null && polyLineParent.HighLightLine ) 
			{
				polyLineParent.Highlight(scene, outlineColor, fillColor);
			}
        }

        /// <summary>
        /// Clones this object.
        /// </summary>
        public DataPoint Clone()
        {
            DataPoint cloned = new DataPoint();

            cloned.AccumulatedElementsValue = this.AccumulatedElementsValue;
            cloned.point = this.point;
            cloned.Caps = this.Caps;
            cloned.Chart = this.Chart;
            cloned.Column = this.Column;
            cloned.Empty = this.Empty;
            cloned.Layer = this.Layer;
            cloned.Path = this.Path;
            // The parent reference is copied, not the polyline, so the clone still points back to
            // the original line.
            cloned.PolylineParent = this.PolylineParent;
            // The clone shares the same PaintElement instance, so changing colors on one changes
            // the other.
            cloned.PE = this.PE;
            cloned.Row = this.Row;
            cloned.Value = this.Value;
            cloned.Visible = this.Visible;
            cloned.DataPoint = this.DataPoint;
            cloned.Series = this.Series;
            return cloned;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    } // DataPoint

    //
	// ELLIPSE
	//
	/// <summary>
	/// An ellipse primitive, typically used to draw symbols in a chart.
	/// </summary>
	[ComVisible(true)]
	public class Ellipse : PrimitiveShape
	{
		/// <summary>
		/// Top left of the bounding box or square.
		/// </summary>
		public Point p1;

		/// <summary>
		/// Bottom right anchor of the ellipse.
		/// </summary>
		public Point p2;
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Ellipse()
		{
			p1 = new Point(0,0);
			p2 = new Point(0,0);
		}
		
		/// <summary>
		/// Constructor that defines the bounding box or square.
		/// </summary>
		/// <param name="p1">The top left of the begginning of the ellipse.</param>
		/// <param name="p2">The bottom right dimmensions of the ellipse.</param>
		public Ellipse( Point p1, Point p2 )
		{
			this.p1 = p1;
			this.p2 = p2;
		}

		/// <summary>
		/// Constructor that defines the bounding box or square.
		/// </summary>
		/// <param name="p1">The top left of the begginning of the ellipse.</param>
		/// <param name="p2">The bottom right dimmensions of the ellipse.</param>
		/// <param name="style">The LineStyle the describes the type of outline for the ellipse.</param>
		public Ellipse( Point p1, Point p2, LineStyle style ) : base(style)
		{
			this.p1 = p1;
			this.p2 = p2;
		}

		/// <param name="p1">Top left of the begginning of the square box that the enveloplops the ellipse.</param>
		/// <param name="radius">Any arbitrary radius, which bounds the ellipse to a perfect circle.</param>
		public Ellipse( Point p1, int radius )
		{
			this.p1 = new Point( p1.X - radius, p1.Y - radius );
			// p2 stores the diameter as a size rather than a bottom-right corner. HitTest and
			// GetCenterPoint read it that way.
			p2 = new Point( radius*2 , radius*2 );
		}

		/// <param name="p1">Top left of the begginning of the square box that the enveloplops the ellipse.</param>
		/// <param name="radius">Any arbitrary radius, which bounds the ellipse to a perfect circle.</param>
		/// <param name="style">The LineStyle the describes the type of outline for the ellipse.</param>
		public Ellipse( Point p1, int radius, LineStyle style ) : base(style)
		{
			this.p1 = new Point( p1.X - radius, p1.Y - radius );
			p2 = new Point( radius*2 , radius*2 );
		}

		/// <summary>
		/// Internal routine
		/// </summary>
		public override bool HitTest(Point point)
		{
			GraphicsPath gp = new GraphicsPath();
			// p2 is passed as width and height, which matches the radius constructors that store
			// the diameter in p2.
			gp.AddEllipse(p1.X,p1.Y,p2.X,p2.Y);
			return gp.IsVisible(point);
		}

		/// <summary>
		/// Internal routine
		/// </summary>
		public override void Highlight( SceneGraph scene, Color outlineColor, Color fillColor )
		{
			Ellipse e = new Ellipse(p1,p2);
			e.PE.Fill = fillColor;
			e.PE.FillOpacity = fillColor.A;
			e.PE.Stroke = outlineColor;
			e.PE.StrokeOpacity = outlineColor.A;
			e.PE.StrokeWidth = 3;
			e.Path = this.Path;
			scene.Add(e);
		}
		/// <summary>
		/// Gets the center of the ellipse.
		/// </summary>
		public Point GetCenterPoint()
		{
			// p2 holds width and height here, not a corner, which is why half of it is added to
			// p1. A circle built at (50,40) with radius 10 has p1 (40,30) and p2 (20,20), so the
			// center comes back as (50,40).
			return new Point( p1.X + p2.X / 2 , p1.Y + p2.Y / 2 );
		}
	} // Ellipse

	/// <summary>
	/// This class contains information that is used when painting the graphics context.
	/// </summary>
    [ComVisible(true)]
	public class GraphicsContext : Primitive
	{
		Rectangle clipBounds = new Rectangle(0 ,0 ,0 , 0);
		bool resetClip = false;
		SmoothingMode renderingMode = SmoothingMode.AntiAlias;
		bool setRenderingMode = false;


	
		/// <summary>
		/// Default constructor.
		/// </summary>
		public GraphicsContext(){}

	
	

		bool _ClipText;
		internal bool ClipText{get{return _ClipText;} set{_ClipText = value;}}
		internal void SetClipBounds(Rectangle rect, bool clipText)
		{
			this.clipBounds = rect;
			// Setting explicit bounds cancels any pending reset, so the renderer clips to the new
			// rectangle.
			resetClip = false;
			ClipText = clipText;
		}

		/// <summary>
		/// Sets the clip bounds to the rectangle defined.
		/// </summary>
		/// <param name="rect">The bounds to which to clip the chart for subsequent primitives.</param>
		public void SetClipBounds(Rectangle rect)
		{
			SetClipBounds(rect, false);
		}

		Matrix _transform;
		/// <summary>
		/// The transform to use.
		/// </summary>
		public Matrix Transform { get { return _transform; } set { _transform = value; } }

		bool _resetTransform;
		/// <summary>
		/// Whether to reset the transform to an identity transform.
		/// </summary>
		public bool ResetTransform { get { return _resetTransform; } set { _resetTransform = value; } }

		GraphicsPath _ClipPath;
		/// <summary>
		/// Clips to a graphics path.
		/// </summary>
		public GraphicsPath ClipPath { get { return _ClipPath; } set { _ClipPath = value; resetClip = (value == null); } }

		/// <summary>
		/// Returns the clip set bounds.
		/// </summary>
		public Rectangle GetClipBounds()
		{
			return clipBounds;
		}
		/// <summary>
		/// Resets/clears the clip bounds.
		/// </summary>
		public void ResetClip()
		{
			// A reset leaves an empty rectangle, and the reset flag tells the renderer to clear
			// clipping.
			clipBounds = new Rectangle(0, 0, 0, 0);
			resetClip = true;
		}
		/// <summary>
		/// Returns where to reset the clip bounds.
		/// </summary>
		public bool GetResetClip()
		{
			return resetClip;
		}

		/// <summary>
		/// Returns where to render the mode.
		/// </summary>
		public bool ApplyRenderingMode()
		{
			return setRenderingMode;
		}
		/// <summary>
		/// Gets the smoothing mode.
		/// </summary>
		public SmoothingMode GetRenderingMode()
		{
			return renderingMode;
		}
		/// <summary>
		/// Gets the smoothing mode.
		/// </summary>
		public void SetRenderingMode( SmoothingMode renderingMode )
		{
			this.renderingMode = renderingMode;
			// The mode is applied only after this has been called once; until then
			// ApplyRenderingMode returns false.
			setRenderingMode = true;
		}

	} // GraphicsContext

	//
	// LINE
	//
	/// <summary>
	/// A primitive line in a chart, used for defining lines and axes.
	/// </summary>
	[ComVisible(true)]
	public class Line : PrimitiveShape
	{
		/// <summary>
		/// Defines one end of the line.
		/// </summary>
		public Point p1;

		/// <summary>
		/// Defines the other end of the line.
		/// </summary>
		public Point p2;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Line() : this(new Point(0,0), new Point(0,0), new LineStyle())
		{}

		/// <summary>
		/// Constructs a line with points, using the default linestyle for rendering.
		/// </summary>
		/// <param name="p1">Performs the same as the literal x1,y1.</param>
		/// <param name="p2">Performa the same as the literal x2,y2.</param>
		public Line( Point p1 , Point p2 ) : this(p1,p2,new LineStyle())
		{}
        
		/// <summary>
		/// Constructs a line with points, and using a desired linestyle for rendering.
		/// </summary>
		/// <param name="p1">Defines an endpoint of the line.</param>
		/// <param name="p2">Defines the other endpoint of the line.</param>
		/// <param name="lineStyle">A LineStyle object which has all the information needed to render the line.</param>
		public Line( Point p1 , Point p2 , LineStyle lineStyle) : base(lineStyle)
		{
			this.p1 = p1;
			this.p2 = p2;
		}

		/// <summary>
		/// Provides the midpoint of the line.
		/// </summary>
		public Point MidPoint 
		{
			get
			{
				// Integer division truncates toward zero, so (0,0) to (3,5) gives (1,2).
				return new Point((p1.X + p2.X )/2 , (p1.Y + p2.Y )/2 );
			}
		}
    } // Line

	//
	// PATH
	//
	/// <summary>
	/// Defines the outline of Graphics along with its visual characteristics.
	/// </summary>
	[ComVisible(true)]
	public class Path : Primitive
	{
		private System.Drawing.Brush brush;
		private PaintElement highlightPE;
		private bool highlighted;
		private bool outlineOnly;
		private bool outline;
		internal object Percent;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Drawing.Brush Brush { get { return brush; } set { brush = value; } }

		internal PaintElement HighlightPE { get { return highlightPE; } set { highlightPE = value; } }
		internal bool OutlineOnly { get { return outlineOnly; } set { outlineOnly = value;} }
		internal bool Highlighted { get { return highlighted; } set { highlighted = value;} }
		internal bool Outline { get { return outline; } set { outline = value;} }

		GraphicsPath _graphicsPath;
		/// <summary>
		/// Outline object which defines the shape.
		/// </summary>
		public GraphicsPath GraphicsPath { get { return _graphicsPath; } set { _graphicsPath = value; } }

		LineStyle _lineStyle;
		/// <summary>
		/// LineStyle object, describes the appearance of the lines which make up this path.
		/// </summary>
		public LineStyle LineStyle { get { return _lineStyle; } set { _lineStyle = value; } }

		Point exclusivePoint = Point.Empty;
		/// <summary>
		/// A point associated exclusively with this path.
		/// </summary>
		public Point ExclusivePoint { get { return exclusivePoint; } set { exclusivePoint = value;} }
		
		/// <summary>
		/// Default constructor for a Path.  Does is not used elswhere, and at present has no use.
		/// </summary>
		public Path()
		{
		}

		/// <summary>
		/// Used by the Rendering engine to test for a mouse over this specific graphic.
		/// </summary>
		/// <returns>True if the supplied point is found to be inside this graphic object.</returns>
		public override bool HitTest( Point point )
		{
			RectangleF rect = _graphicsPath.GetBounds();
			
			// Should prevent an exception when attempting to create the region
			// after performing a transform such as when the polar chart is sorted.
			//
			if ( float.IsNaN(rect.X) || float.IsNaN(rect.Y)
				)
				return false;

			// The point is tested against the path's interior, with no check of the HitTest
			// capability flag.
			return _graphicsPath.IsVisible(point);
		}
        /// <summary>
        /// Provides the COM visible namespace a way to call this method.
        /// </summary>
        public override void Highlight( SceneGraph scene, Color outlineColor, Color fillColor )
        {
        }
    } // Path


	//
	// SYMBOL
	//
	/// <summary>
	/// Provides a point with a symbol at that location.  The symbol is scaleable and can be changed via properties and settings in the ChartCore object.
	/// </summary>
	[ComVisible(true)]
	public class Symbol : Primitive
	{
		/// <summary>
        /// The secret color used to make background Transparent for symbol glyph fonts.
		/// </summary>
        public static readonly Color MaskColor = Color.Transparent; //DO NOT CHANGE VALUE
		
		/// <summary>
		/// The center point of the symbol.
		/// </summary>
		public Point point;

		/// <summary>
		/// The type of font or geometry to draw for the symbol.
		/// </summary>
		public SymbolIcon icon;

		/// <summary>
		/// Corresponds to font size or geometry size.
		/// </summary>
		public SymbolIconSize iconSize = SymbolIconSize.Medium;
		/// <summary>
		/// If the icon is one other than ::SymbolIcon.None, then this is the color used to draw vector-based, non-font symbols with.
		/// </summary>
		public Color fillColor = Color.Red;

		/// <summary>
		/// default constructor to use with series (PointSet) where its subclass manages everything.
		/// </summary>
		public Symbol() {}
		/// <summary>
		/// constructor to use for setting center and optionally icon or icon size
		/// </summary>
		public Symbol(Point centerPoint, SymbolIcon icon, SymbolIconSize iconSize)
		{
			this.point = centerPoint;
			this.icon = icon;
			this.iconSize = iconSize;
		}
		/// <summary>
		/// constructor to use for setting icon or icon size
		/// </summary>
		public Symbol(SymbolIcon icon, SymbolIconSize iconSize)
		{
			this.point = new Point(0,0);
			this.icon = icon;
			this.iconSize = iconSize;
		}
		/// <summary>
		/// Hit Test for symbol, used for mouse environments.
		/// </summary>
		public override bool HitTest(Point point)
		{
			// The space character is passed only to satisfy the signature; for non-font icons the
			// radius depends on icon size alone.
			int radius = PointSet.DetermineHitTestRadius(icon, iconSize, ' ', Infragistics.UltraChart.Resources.DefaultConstants.D_TextFont);

			// Hit testing applies only when the HitTest capability is set.
			if ( (Caps & PCaps.HitTest) > 0 )
            {
                if ( Primitive.InsideRectangle( new Rectangle( this.point.X - radius , this.point.Y - radius , radius + radius, radius + radius) , point ) )
					return  IsMyChartAreaVisibleAt( point );
            }
            return false;
		}
	} // Symbol

	//
	// POINTSET
	//
	/// <summary>
	/// Defines a set of symbols in a collection (array).
	/// </summary>
	[ComVisible(true)]
	public class PointSet : Symbol
	{

		/// <summary>
		/// Constant for knowing when the iconsize is not specified by the DefaultSymbolCharacterSize or DefaultSymbolGeometrySize properties.  Will observe font size increase if using Font.
		/// </summary>
		public const int IconSizeAuto = -1;

		/// <summary>
		/// This holds the collection of points. 
		/// </summary>
		public DataPoint[] points;

		/// <summary>
		/// This contains the font information for drawing symbols.
		/// </summary>
		public Font font;
		/// <summary>
		/// The character to use as the symbol.
		/// </summary>
		public char character;

		/// <summary>
		/// Constructor for PointSet, while creating symbols at all points specified (Strings are constructed using any of the Font and Character).
		/// </summary>
		public PointSet(DataPoint[] points, Font font, char character)
		{
			this.points = points;
			this.font = font;
			this.character = character;
			// The radius must be computed after font and character are assigned, because a font
			// symbol is measured from them.
			ComputeHitTestRadius();
		}

		/// <summary>
		/// Constructor for PointSet, creates symbols at all points using the desired glyph to use as a symbol.
		/// </summary>
		public PointSet(DataPoint[] points, SymbolIcon icon, SymbolIconSize iconSize) : base(icon, iconSize)
		{
			this.points = points;
			// The base constructor has already set icon and iconSize, which the radius depends on.
			ComputeHitTestRadius();
		}

		internal static int DetermineHitTestRadius( SymbolIcon icon, SymbolIconSize iconSize, char character, Font font )
		{
			// If this is a string based symbol then we should get the string and get it's width and height.
			if( icon == SymbolIcon.None )
			{
				SizeF sf = SizeF.Empty;

				// A zero character leaves the size empty, so the radius comes out as 0. A glyph
				// measuring 12 by 16 pixels gives the larger half, 8.
				if ( character != 0 )
					sf = Platform.GetStringSizePixels( character.ToString() , font );
				if( sf.Width > sf.Height )
					return (int)( sf.Width / 2 );
				else
					return (int)( sf.Height / 2 );
			}
			// Geometric symbols use half the numeric value of the size enum as the radius.
			return (int)iconSize / 2;
		}

		private void ComputeHitTestRadius()
		{
			// One radius is computed for the whole set and pushed into every non-null DataPoint,
			// so their own HitTest uses the symbol size.
			int radius = DetermineHitTestRadius( icon, iconSize, character, font );

			if ( points != null)
			{
				for (int i = 0; i < points.Length; i++ )
				{
					if ( points[i] != null )
						points[i].hitTestRadius = radius;
				}
			}
		}  // ComputeHitTestRadius

		/// <summary>
		/// Internal method used in other classes.
		/// </summary>
		public override IList GetPrimitives() 
		{
			return points;
		}
	} // Point set

	//
	// Polygon... number of points is variable.
	//
	/// <summary>
	/// An object for describing a series of muliple points, which eventually can form a polygon as determined by dimensional data.
	/// </summary>
	[ComVisible(true)]
	public class Polygon : PrimitiveShape
	{
		/// <summary>
		/// Points defined by DataPoint objects that connect to each other form a complete polygon.
		/// </summary>
		public DataPoint[] DataPoints;
		/// <summary>
		/// Points defined by the Point object that connect to each other form a complete polygon.
		/// </summary>
		public Point[] Points;

		/// <summary>
		/// Typically used to make nice curves (near or around 0.3 is a good value) for curvy polygons.  Default is 0, which is just straight lines to make a polygon.
		/// </summary>
		public float splineTension;

		/// <summary>
		/// The area bounded by the polygon has clear line at the bottom, which means the line at the bottom will never have any points, and will make the entire polygon flatish.  It is used for radar areas.
		/// </summary>
		public bool flatBottom;

		/// <summary>
		/// The constructor for points that are referenced by DataPoint objects.
		/// </summary>
		public Polygon(DataPoint[] points )
		{
		    DataPoints = points;
		}

		/// <summary>
		/// The constructor for points that are referenced by Point objects.
		/// </summary>
		public Polygon(Point[] points )
		{
		    Points = points;
		}
		
		/// <summary>
		/// The constructor for points that are referenced by DataPoint objects, and using a specified LineStyle object for rendering the appearance.
		/// </summary>
		public Polygon(DataPoint[] points, LineStyle style) : base(style)
		{
		    DataPoints = points;
		}

		/// <summary>
		/// The constructor for points that are referenced by Point objects, and using a specified LineStyle object for rendering the appearance.
		/// </summary>
		public Polygon(Point[] points, LineStyle style) : base(style)
		{
		    Points = points;
		}

		/// <summary>
		/// Internal routine
		/// </summary>
		public override IList GetPrimitives() 
		{
			return DataPoints;
		}

		/// <summary>
		/// Internal routine
		/// </summary>
		public override bool HitTest( Point point )
		{
			// Only the Point array is tested; a polygon built from DataPoints alone never reports
			// a hit.
			if ( (Caps & PCaps.HitTest) > 0 && Points != null )
			{
				System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
				// Winding fill counts self-overlapping regions as inside, so a point in a crossed
				// area still hits.
				gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
				gp.AddPolygon(Points);
				if(gp.IsVisible(point))
					return IsMyChartAreaVisibleAt( point );

			}
			return false;
		}

		/// <summary>
		/// Internal routine
		/// </summary>
		public override void Highlight( SceneGraph scene, Color outlineColor, Color fillColor )
		{
			// The highlight carries both point arrays so it renders whichever form the original
			// uses.
			Polygon p = new Polygon(DataPoints);
			p.Points = Points;
			p.PE.Fill = fillColor;
			p.PE.FillOpacity = fillColor.A;
			p.PE.Stroke = outlineColor;
			p.PE.StrokeOpacity = outlineColor.A;
			p.PE.StrokeWidth = 3;
			p.Path = this.Path;
			scene.Add(p);
		}
	} // Polygon

	//
	// POLYLINE multi-line structure w/o fill (e.g required for areas that don't cover base)
	//
	/// <summary>
	/// Defines a long series of connected lines, and is typically used to make jagged edged objects in charts.
	/// </summary>
    [ComVisible(true)]
	public class Polyline : PrimitiveShape
	{
		/// <summary>
		/// Typically used to make nice curves (near or around 0.3 is a good value) for curvy long lines.  Default is 0, which is just straight lines to make a polyline.
		/// </summary>
		public float splineTension;

		/// <summary>
		/// The DataPoint objects that connect to each other to form the Polyline polygon.
		/// </summary>
		public DataPoint[] points;

		/// <summary>
		/// Constructor for points that are referenced by DataPoint objects.
		/// </summary>
		public Polyline(DataPoint[] points)
		{
		    this.points = points;
		    setPolyLineAsParent();
		}

		/// <summary>
		/// Constructor for points that are referenced by DataPoint objects, and using a specified LineStyle.
		/// </summary>
		public Polyline(DataPoint[] points, LineStyle style) : base(style)
		{
		    this.points = points;
		    setPolyLineAsParent();
		}

		private void setPolyLineAsParent()
		{
			// points must not be null; null entries in it are skipped.
			for (int i = 0; i < points.Length; i++)
			{
				if (points[i] != null)
				{
	    			points[i].PolylineParent = this;
				}
			}
		}

		/// <summary>
		/// Deprecated. Internal routine.
		/// </summary>
		public override IList GetPrimitives() 
		{
			return points;
		}

		/// <summary>
		/// Deprecated. Can get ChartType if setTag has been called with ChartType parameter.
		/// </summary>
		public override ChartType Chart 
		{ 
			get
			{
				return base.Chart;
			}

			set
			{
				base.Chart = value;

				// Null entries are skipped because the array may contain unused slots.
				if (points != null)
				{
					// Points should be checked for an empty reference.
					// For instance when adding a larger WIG to an existing WIG,
					// we add nulls into the unused spots.
					//
					int count = points.Length;
					for( int i = 0; i < count; i++ )
						if ( points[i] != null )
							points[i].Chart = value;
				}
			}
		}

		bool highLightLine;
		/// <summary>
		/// Whether the line itself is highlighted.
		/// </summary>
		public bool HighLightLine {
			get {
				return highLightLine;
			}
			set {
				highLightLine = value;
			}
		}

		/// <summary>
		/// Internal routine
		/// </summary>
		public override void Highlight( SceneGraph scene, Color outlineColor, Color fillColor )
		{
			// Only highlight the Line if told to. We don't want to highlight areas, because
			// highlighting a scatter point also highlights the entire area, including the columns and axis.
			if (HighLightLine) 
			{
				// Hightlight the polyline, which is ex. the line in a LineChart
				Polyline p = new Polyline(points);
				p.PE.Stroke = outlineColor;
				p.PE.StrokeOpacity = outlineColor.A;
				p.PE.Fill = fillColor;
				p.PE.FillOpacity = fillColor.A;;
                // The highlight keeps this line's stroke width so the overlay matches the drawn
                // line.
                p.PE.StrokeWidth = this.PE.StrokeWidth;
                // The copy is marked so that its own points, which now reference it, will
                // highlight the line as well.
                p.highLightLine = true;
				scene.Add( p );
			}
		}

        internal bool _ClosedCurve;
        internal bool ClosedCurve { get { return _ClosedCurve; } set { _ClosedCurve = value; } }
    } // Polyline


	/// <summary>
	/// Internal Routine
    /// </summary>
    [ComVisible(true)]
    public class PrimitiveCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Internal Routine
		/// </summary>
		public int Add(Primitive p)
		{
			return this.List.Add(p);
		}

		/// <summary>
		/// Internal Routine
		/// </summary>
		public Primitive this[int index]
		{
			get
			{
				return (Primitive) this.List[index];
			}
				
			set
			{
				this.List[index] = value;
			} 
		}

		/// <summary>
		/// Internal Routine
		/// </summary>
		public void CopyTo(Array array)
		{
			this.List.CopyTo(array,0);
		}

		/// <summary>
		/// Internal Routine
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			this.List.CopyTo(array,index);
		}

		/// <summary>
		/// Internal Routine
		/// </summary>
		public virtual Array ToArray(Type type)
		{
			Array array = Array.CreateInstance(type, this.Count);
			this.CopyTo(array);
			return array;
		}
		/// <summary>
		/// Internal Routine
		/// </summary>
		public virtual Primitive [] ToArray()
		{
			Primitive[] array = new Primitive[this.Count];
			this.CopyTo((Array)array);
			return array;
		}
		/// <summary>
		/// Internal Routine
		/// </summary>
		public int IndexOf(Primitive primitive)
		{
			return this.List.IndexOf(primitive);
		}
		/// <summary>
		/// Internal Routine
		/// </summary>
		public void Insert(int index, Primitive primitive)
		{
			this.List.Insert(index, primitive);
		}
		/// <summary>
		/// Internal Routine
		/// </summary>
		public void AddRange( Primitive[] p )
		{
			// A null array is rejected outright, unlike null items, which are skipped.
			if ( p == null )
				throw new ArgumentNullException("p");
			
			for ( int index = 0; index < p.Length; index++ )
			{
				// Null entries are skipped silently rather than added.
				if ( p[index] != null )
					Add( p[index] );
			}
		}

		/// <summary>
		/// Internal Routine
		/// </summary>
		public void Sort(IComparer comparer, bool ascending) 
		{
			ArrayList list = new ArrayList();
			// The items are copied out first because the inner list is cleared before being
			// refilled in the chosen order.
			list.AddRange(ToArray(typeof(Object))); 
			list.Sort(comparer);
			this.List.Clear();
			int start;
			int end;
			int step;
			if (ascending)
			{
				start = 0;
				end = list.Count;
				step = 1;
			} 
			else 
			{
				start = list.Count-1;
				end = -1;
				step = -1;
			}
			// Using != with a signed step walks either direction with one loop. Descending reads
			// indexes Count-1 down to 0, and stops at -1.
			for (int i = start; i != end; i += step)
				List.Add(list[i]);
		} 

		/// <summary>
		/// Internal Routine
		/// </summary>
		public void Remove(Primitive primitive) 
		{
			this.List.Remove(primitive);
		}

		/// <summary>
		/// Internal Routine
		/// </summary>
		public void Reverse() 
		{
			PrimitiveCollection list = new PrimitiveCollection();
			for (int i = Count-1; i >= 0; i--)
				list.Add(this[i]);
			this.Clear();
			// AddRange skips null entries, so any nulls in the collection are dropped by
			// reversing.
			this.AddRange((Primitive[])list.ToArray(typeof(Primitive)));
		} 
	}
}
