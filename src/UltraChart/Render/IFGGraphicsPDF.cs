/*
 * Draws chart primitives (wedges, text, polylines, polygons, symbols, point sets, lines, images,
 * ellipses, boxes, arcs, paths and callouts) through a GraphicsImage wrapper. The wrapper is a
 * GraphicsSvg or GraphicsFlash instead when the matching container is set. Set SvgContainer or
 * FlashContainer before G, because the G setter picks the wrapper type from those fields at the
 * moment of assignment. A GraphicsContext passed to Draw changes clipping, smoothing, transform
 * and the text-clipping flag, and every later Draw call inherits those settings. The pen, brush
 * and path fields are scratch slots that several Draw methods reuse. Dispose releases whatever
 * those fields last referenced.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Render
{
    /// <summary>
    /// Sealed renderer that owns its drawing wrapper and scratch GDI+ objects, so callers must
    /// dispose it once all primitives are drawn.
    /// </summary>
    internal sealed class IFGGraphicsPDF : IDisposable
    {
        internal const int                 MAX_UNIT = 1073741951;
        internal const int                 MIN_UNIT = -1073741951;
        /// <summary>
        /// Default point-size range for FindBestFitFont: shrinking never goes below 6.5 and growing
        /// stops once a step would pass 100, and the final font is clamped into this range.
        /// </summary>
        internal const float                            FONT_SIZE_MINIMUM = 6.5f;
        internal const float                            FONT_SIZE_MAXIMUM = 100f;
        /// <summary>
        /// Text-clipping flag taken from the last GraphicsContext. When it is true, DrawWithBounds
        /// clips each label to its box even when the label style does not ask for clipping.
        /// </summary>
        private bool _ClippingText;

        /// <summary>
        /// When this is non-null at the moment G is set, output goes through a GraphicsSvg bound to
        /// it. Draw(Polyline) also brackets each data point's marker with primitive values in this
        /// container.
        /// </summary>
        private SvgContainer svgContainer;
        private FlashContainer flashContainer;

        /// <summary>
        /// Drawing wrapper used by every Draw method without a null check, so G must be assigned
        /// before the first Draw call.
        /// </summary>
        private GraphicsImage           graphics;
        /// <summary>
        /// Last rectangular clip applied by Draw(GraphicsContext), with useClip telling whether it
        /// is in force. Draw(Box) intersects its rectangle with it, and a clip reset turns useClip
        /// off. Setting a clip path leaves both untouched.
        /// </summary>
        private          Rectangle              clipRect;
        private          bool                   useClip;
        /// <summary>
        /// Scratch pen, brush and path reassigned by many Draw methods. Dispose releases whatever
        /// they point to last.
        /// </summary>
        private          Pen                    linePen;
        private          Brush                  fillBrush;
        private          GraphicsPath           drawPath;
        private          Pen                    fillPen;

        /// <summary>
        /// Per-call brushes and pen for Draw(PaintElement, GraphicsPath). That method clears all of
        /// them on entry, so no value survives from one call to the next.
        /// </summary>
        private Brush SolidFillBrush;
        private Brush ImageBrush;
        private Brush HatchBrush;
        private Brush GradientBrush;
        private Pen StrokePen;
        private Brush ExtraBrush;

        private bool ClippingText
        {
            get
            {
                return this._ClippingText;
            }
            set
            {
                this._ClippingText = value;
            }
        }

        private StringFormatParser formatParser = new StringFormatParser();
        /// <summary>
        /// Does no setup. The wrapper only exists after G is assigned.
        /// </summary>
        public IFGGraphicsPDF()
        {
        }

        /// <summary>
        /// Releases the drawing wrapper and the pen, brush and path that the scratch fields last
        /// referenced. Only the fields that are non-null are touched.
        /// </summary>
        public void Dispose()
        {
            if(this.graphics != null)
                this.graphics.Dispose();

            if(this.linePen != null)
                this.linePen.Dispose();

            if(fillBrush != null)
                fillBrush.Dispose();

            if(drawPath != null)
                drawPath.Dispose();

            if(fillPen != null)
                fillPen.Dispose();
        }

        /// <summary>
        /// Must be assigned before G for SVG output to be chosen. Assigning it afterwards does not
        /// change the wrapper already built.
        /// </summary>
        internal SvgContainer SvgContainer
        {
            get
            {
                return this.svgContainer;
            }
            set
            {
                this.svgContainer = value;
            }
        }

        /// <summary>
        /// Used only when SvgContainer is null at the time G is set, because the SVG check comes
        /// first.
        /// </summary>
        internal FlashContainer FlashContainer
        {
            get
            {
                return this.flashContainer;
            }
            set
            {
                this.flashContainer = value;
            }
        }

        /// <summary>
        /// Write-only. Each assignment builds a fresh wrapper and hands it the GDI+ Graphics. The
        /// wrapper type follows the containers set at that moment.
        /// </summary>
        public Graphics G
        {
            set
            {

                // Order of precedence: SVG when its container is set, then Flash, otherwise plain
                // image drawing.
                if (this.svgContainer != null)
                {
                    this.graphics = new GraphicsSvg();
                    ((GraphicsSvg)this.graphics).SvgContainer = this.svgContainer;
                }
                else if (this.flashContainer != null)
                {
                    this.graphics = new GraphicsFlash();
                    ((GraphicsFlash)this.graphics).FlashContainer = this.flashContainer;
                }
                else
                {
                    this.graphics = new GraphicsImage();
                }

                // The target Graphics is attached after the container link, so the wrapper already
                // knows its output container when it receives the surface.
                this.graphics.Graphics = value;
            }
        }

        /// <summary>
        /// Factory method to get a pen from the LineStyle
        /// </summary>
        /// <param name="lineColor">Line color</param>
        /// <param name="thickness">Pen width</param>
        /// <param name="lineStyle">Pen style</param>
        public static Pen GetLinePen(Color lineColor, int thickness, LineStyle lineStyle)
        {
            // Uses Center alignment, the GDI+ default, for callers that do not choose one.
            return GetLinePen(lineColor, thickness, lineStyle, PenAlignment.Center);
        }
		
        /// <summary>
        /// Factory method to get a pen from the LineStyle
        /// </summary>
        /// <param name="lineColor">Line color</param>
        /// <param name="thickness">Pen width</param>
        /// <param name="lineStyle">Pen style</param>
        /// <param name="alignment">Pen alignment</param>
        public static Pen GetLinePen(Color lineColor, int thickness, LineStyle lineStyle, PenAlignment alignment)
        {
            // A null style is replaced by a new default LineStyle, so callers may pass null and
            // still get a plain pen.
            if(lineStyle == null)
                lineStyle = new LineStyle();

            // The pen is new on every call, and the caller owns it and must dispose it. The using
            // blocks and explicit Dispose calls throughout this class follow that rule.
            Pen result = new Pen(lineColor, thickness);

            // Only the four dashed styles are mapped. Any other DrawStyle (for example Solid)
            // leaves the pen at its default solid dash style.
            switch (lineStyle.DrawStyle)
            {
                case LineDrawStyle.Dash:
                    result.DashStyle = DashStyle.Dash;
                    break;
                case LineDrawStyle.DashDot:
                    result.DashStyle = DashStyle.DashDot;
                    break;
                case LineDrawStyle.DashDotDot:
                    result.DashStyle = DashStyle.DashDotDot;
                    break;
                case LineDrawStyle.Dot:
                    result.DashStyle = DashStyle.Dot;
                    break;
            }

            // Maps the start cap one-to-one onto the GDI+ LineCap of the same name. Values not
            // listed keep the pen's default Flat cap.
            switch (lineStyle.StartStyle)
            {
                case LineCapStyle.ArrowAnchor:
                    result.StartCap = LineCap.ArrowAnchor;
                    break;
                case LineCapStyle.DiamondAnchor:
                    result.StartCap = LineCap.DiamondAnchor;
                    break;
                case LineCapStyle.Flat:
                    result.StartCap = LineCap.Flat;
                    break;
                case LineCapStyle.Round:
                    result.StartCap = LineCap.Round;
                    break;
                case LineCapStyle.RoundAnchor:
                    result.StartCap = LineCap.RoundAnchor;
                    break;
                case LineCapStyle.Square:
                    result.StartCap = LineCap.Square;
                    break;
                case LineCapStyle.SquareAnchor:
                    result.StartCap = LineCap.SquareAnchor;
                    break;
                case LineCapStyle.Triangle:
                    result.StartCap = LineCap.Triangle;
                    break;
            }

            // Same mapping as the start cap, applied to the end of the line.
            switch (lineStyle.EndStyle)
            {
                case LineCapStyle.ArrowAnchor:
                    result.EndCap = LineCap.ArrowAnchor;
                    break;
                case LineCapStyle.DiamondAnchor:
                    result.EndCap = LineCap.DiamondAnchor;
                    break;
                case LineCapStyle.Flat:
                    result.EndCap = LineCap.Flat;
                    break;
                case LineCapStyle.Round:
                    result.EndCap = LineCap.Round;
                    break;
                case LineCapStyle.RoundAnchor:
                    result.EndCap = LineCap.RoundAnchor;
                    break;
                case LineCapStyle.Square:
                    result.EndCap = LineCap.Square;
                    break;
                case LineCapStyle.SquareAnchor:
                    result.EndCap = LineCap.SquareAnchor;
                    break;
                case LineCapStyle.Triangle:
                    result.EndCap = LineCap.Triangle;
                    break;
            }

            // Alignment changes where the stroke width falls relative to the geometry. Inset, for
            // example, keeps a border inside a shape's outline.
            result.Alignment = alignment;

            return result;
        }

        /// <summary>
        /// Factory method to get a pen from the LineStyle
        /// </summary>
        /// <param name="lineColor">Line color</param>
        /// <param name="thickness">Pen width</param>
        /// <param name="lineStyle">Pen style</param>
        /// <param name="opacity">Line opacity</param>
        public static Pen GetLinePen(Color lineColor, int thickness, LineStyle lineStyle, byte opacity)
        {
            // Builds the pen through the three-argument overload, so its alignment is always
            // Center here.
            Pen result = GetLinePen(lineColor, thickness, lineStyle);

            // Replaces only the alpha and keeps the RGB. For example, an opaque red with opacity
            // 128 becomes red at alpha 128, whatever alpha lineColor had.
            result.Color = Color.FromArgb(opacity, result.Color.R, result.Color.G, result.Color.B);

            return result;
        }

        /// <summary>
        /// Draws a pie slice, or a ring segment when RadiusInner is positive. For solid wedges with
        /// a visible stroke it fills and outlines, and otherwise it only fills. A Raise gradient
        /// adds a brightened highlight on top, clipped to the wedge shape.
        /// </summary>
        public void Draw(Wedge w)
        {
            // A radius below 1 is raised to 1 on the wedge object itself, so the primitive keeps
            // the corrected value after this call. A radius of 0 therefore draws with diameter 2.
            if (w.Radius < 1)
            {
                w.Radius = 1;
            }
            // GDI+ pie and ellipse calls take the bounding square, so every call below passes the
            // top-left corner (center minus radius) and this diameter.
            int diameter = 2 * w.Radius;

            float start = w.startAngle;
            float sweep = w.angleSweep;

            // Ring segment: the outer arc runs forward from start, then the inner arc runs back
            // over the same angle, and closing the figure joins the two ends. With start 0 and
            // sweep 90, the outer arc goes from 0 to 90 and the inner arc from 90 back to 0.
            if (w.RadiusInner > 0)
            {
                this.drawPath = new GraphicsPath();
                this.drawPath.AddArc(w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, start, sweep);
                this.drawPath.AddArc(w.Center.X - w.RadiusInner, w.Center.Y - w.RadiusInner, 2 * w.RadiusInner, 2 * w.RadiusInner, start + sweep, -sweep);
                this.drawPath.CloseFigure();

                // In the ring case the stroke is drawn first and the fill second. It is skipped
                // when the stroke color's own alpha is 0.
                if (w.PE != null && w.PE.Stroke.A > 0)
                {
                    // FromArgb(alpha, color) keeps the stroke's RGB and takes the alpha from
                    // StrokeOpacity.
                    Color lineColor = Color.FromArgb(w.PE.StrokeOpacity, w.PE.Stroke);
                    using (Pen linePen = GetLinePen(lineColor, w.PE.StrokeWidth, w.lineStyle, w.PE.StrokeAlignment))
                    {
                        this.graphics.DrawPath(linePen, this.drawPath);
                    }
                }

                if (w.PE != null)
                {
                    // The brush is built from the ring path, so gradients and images span the
                    // segment. The reference check skips only the shared Brushes.Transparent
                    // instance.
                    this.fillBrush = PaintElement.GetBrush(w.PE, this.drawPath);
                    if (this.fillBrush != Brushes.Transparent)
                        this.graphics.FillPath( this.fillBrush, this.drawPath );

                    // Brushes of CustomBrush elements are never disposed here, the same rule each
                    // Draw method in this class applies to brushes from PaintElement.GetBrush.
                    if (w.PE.ElementType != PaintElementType.CustomBrush)
                    {
                        fillBrush.Dispose();
                    }
                }
                else
                    if(this.fillBrush != null)
                        this.fillBrush.Dispose();

            }
            else
            {
            
            // Solid wedge with a visible stroke: fill and outline are drawn together here. The
            // block further down fills only when the stroke is invisible.
            if(w.PE != null && w.PE.Stroke.A > 0)			
			{
				// A sweep below 360 uses pie calls. A full turn uses an ellipse instead, because
				// DrawPie also strokes the two radii from the center.
				if(w.angleSweep < 360)
				{
                    Color lineColor = Color.FromArgb(w.PE.StrokeOpacity, w.PE.Stroke);
					using(Brush brush = PaintElement.GetBrush(w.PE, w.GetBounds()))
						graphics.FillPie
							(brush, w.Center.X - w.Radius, w.Center.Y - w.Radius, 
							diameter, diameter, w.startAngle, w.angleSweep);

                    using(Pen linePen = GetLinePen(lineColor, w.PE.StrokeWidth, w.lineStyle, w.PE.StrokeAlignment))
					    graphics.DrawPie
						    (linePen, w.Center.X - w.Radius, w.Center.Y - w.Radius, 
						    diameter, diameter, w.startAngle, w.angleSweep);
				}
				else
				{
					// Full circle: the same fill-then-outline order as the pie branch, using the
					// wedge bounds for the brush.
					Color lineColor = Color.FromArgb(w.PE.StrokeOpacity, w.PE.Stroke);
					using(Brush brush = PaintElement.GetBrush(w.PE, w.GetBounds()))
						graphics.FillEllipse(brush, 
											w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter);

                    using(Pen linePen = GetLinePen(lineColor, w.PE.StrokeWidth, w.lineStyle, w.PE.StrokeAlignment))
					    graphics.DrawEllipse
						    (linePen,
								w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter);
				}
			}
                // Second fill pass. It paints only when Stroke.A is 0, because a visible stroke
                // means the block above has already filled the wedge.
                if (w.PE != null)
                {
                    this.fillBrush = PaintElement.GetBrush(w.PE, w.GetBounds());

                    if (this.fillBrush != Brushes.Transparent)
                    {
                        // With stroke alpha 0 this is the only fill. With a visible stroke the
                        // brush is created and released without being used.
                        if (w.PE.Stroke.A == 0)
                            this.graphics.FillPie(this.fillBrush, w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, w.startAngle, w.angleSweep);
                        // The dispose sits inside the transparent check, so when GetBrush returns
                        // Brushes.Transparent nothing is disposed.
                        if (w.PE.ElementType != PaintElementType.CustomBrush)
                        {
                            fillBrush.Dispose();
                        }
                    }
                }
                else
                    if(this.fillBrush != null)
                        this.fillBrush.Dispose();
            }
			
            // Raise gradient: a highlight brush is painted over the wedge area while the clip is
            // limited to the wedge path.
            if (w.PE != null &&
                w.PE.FillGradientStyle == GradientStyle.Raise)
            {
                // A fresh path is built. For rings it gets the same outer/inner outline as above,
                // and for solid wedges no figure is added.
                drawPath = new GraphicsPath();
                
                if(w.RadiusInner > 0)
                {
                    this.drawPath.AddArc(w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, start, sweep);
                    this.drawPath.AddArc(w.Center.X - w.RadiusInner, w.Center.Y - w.RadiusInner, 2 * w.RadiusInner, 2 * w.RadiusInner, start + sweep, -sweep);
                    this.drawPath.CloseFigure();
                }
			  // Shade more for lighter colors and less for darker colors
			  Color sampleColor = Color.FromArgb( w.PE.FillOpacity, w.PE.Fill );
			  // Lighter fills brighten more. A fill of (200, 100, 30) averages 110, giving a
			  // brighten amount of 22, while a near-black fill gets almost none.
			  int averageColor = ( sampleColor.R + sampleColor.G + sampleColor.B ) / 3;
			  int scale        = averageColor / 5;
			  Color brightenColor = MiscFunctions.BrightenColor( sampleColor, scale ); 
			  this.fillBrush = PaintElement.GetHilightBrush( w.PE, this.drawPath, brightenColor );
			  // The current clip is saved and put back after the highlight, so later primitives
			  // are not confined to this wedge.
			  Region oldClip = this.graphics.Clip;
			  graphics.SetClip( drawPath );
		      this.graphics.FillPie( this.fillBrush, w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, w.startAngle, w.angleSweep );
			  graphics.Clip = oldClip;
			  
			  // Both highlight objects are released right after use and are not kept for Dispose.
			  drawPath.Dispose();
			  fillBrush.Dispose();
            }
            
        }

		#region Draw( Text )

        /// <summary>
        /// Chooses layout by bounds. A non-zero size lays the text out inside the rectangle. A zero
        /// size with a non-zero location anchors the text at that point. Fully empty bounds draw
        /// nothing. Bounds (10, 20, 0, 0), for example, go to DrawWithoutBounds.
        /// </summary>
        public void Draw( Text t )
        {
            
            if (t.bounds.Size != Size.Empty)
            {
                DrawWithBounds( t );
            }
            else if ( t.bounds != Rectangle.Empty )
            {
                // Reached only when the size is empty, so the location serves as the anchor point.
                DrawWithoutBounds( t );
            }
        }
		#endregion

        #region DrawWithoutBounds
        /// <summary>
        /// Draws a single unwrapped line of text positioned around an anchor point. It measures the
        /// string, offsets it according to the horizontal and vertical alignment, and prepends a
        /// rotation (plus an optional half-turn flip) about the anchor to the surface transform.
        /// The transform is undone through a saved GDI+ state at the end.
        /// </summary>
        public void DrawWithoutBounds( Text t )
        {
            Point p = t.bounds.Location;
            // A missing label style is replaced on the Text object itself, so later calls see the
            // default style too.
            if(t.labelStyle == null)
                t.labelStyle = new LabelStyle();
            bool  flip;
            int   rotation;
            flip = t.labelStyle.Flip;
            rotation = t.labelStyle.RotationAngle;
            TextOrientation orientation = t.labelStyle.Orientation;
            // Horizontal and the two vertical orientations override the style's Flip and
            // RotationAngle. Any other orientation keeps the style's own values.
            switch (orientation)
            {
                case TextOrientation.VerticalLeftFacing:
                    flip = true;
                    rotation = -90;
                    break;

                case TextOrientation.VerticalRightFacing:
                    flip = false;
                    rotation = -90;
                    break;

                case TextOrientation.Horizontal:
                    flip = false;
                    rotation = 0;
                    break;
            }
            // Measures one unwrapped line, including trailing spaces, with a 10000-pixel width
            // limit, so the size reflects the full string.
            StringFormat flags = new StringFormat( StringFormatFlags.MeasureTrailingSpaces|StringFormatFlags.NoWrap );
            SizeF sf = this.graphics.MeasureString(t.GetTextString(), t.labelStyle.Font, 10000, flags);
            // Indexed by the alignment value (Near 0, Center 1, Far 2). For a 40-pixel-wide
            // string, Near gives +20, Center gives 0 and Far gives -20.
            int[] horizontalOffsetMultiplier = { 1, 0, -1 };
            int fontCenterX = (int)(sf.Width * horizontalOffsetMultiplier[(int)t.labelStyle.HorizontalAlign] / 2.0f);
            int[] verticalOffsetMultiplier = { 1, 0, -1 };
            int fontCenterY = (int)(sf.Height * verticalOffsetMultiplier[(int)t.labelStyle.VerticalAlign] / 2.0f);

            // With the offsets above, X = anchor + offset - width/2. For width 40 and anchor X
            // 100: Near starts the text at 100, Center at 80 and Far at 60, so the text begins at,
            // is centered on, or ends at the anchor. Y follows the same rule with the height.
            int X = (int)(p.X + fontCenterX - sf.Width / 2.0f);
            int Y = (int)(p.Y + fontCenterY - sf.Height / 2.0f);

            Graphics oldGraphics;
            GraphicsState gstate = null;
            // Rotation about the anchor: move the anchor to the origin, rotate by the negated
            // angle, move back, then append the style's Dx/Dy shift. RotationAngle -90 therefore
            // becomes a 90-degree GDI+ rotation, which is clockwise on a y-down surface.
            using (Matrix m = new Matrix())
            {
                m.Translate(-p.X, -p.Y);
                m.Rotate(-rotation, MatrixOrder.Append);
                m.Translate(p.X, p.Y, MatrixOrder.Append);
                m.Translate(t.labelStyle.Dx, t.labelStyle.Dy, MatrixOrder.Append);

                // The text box center is pushed through the matrix so that a flip can turn the
                // text about its already rotated center.
                Point center = new Point((int)(X + sf.Width / 2), (int)(Y + sf.Height / 2));
                Point[] pts = { center, p };
                m.TransformPoints(pts);

                // Flip appends a 180-degree turn about the transformed center, so the text stays
                // in place but reads the other way. VerticalLeftFacing combines this with the
                // 90-degree turn.
                if (flip)
                {
                    using (Matrix m2 = new Matrix())
                    {
                        int cx = pts[0].X;
                        int cy = pts[0].Y;
                        m2.Translate(-cx, -cy, MatrixOrder.Append);
                        m2.Rotate(180, MatrixOrder.Append);
                        m2.Translate(cx, cy, MatrixOrder.Append);

                        m.Multiply(m2, MatrixOrder.Append);
                    }
                }

                // The underlying Graphics state is saved before the matrix is applied, and Restore
                // at the end returns both transform and clip. This only happens when the wrapper
                // exposes a Graphics.
                oldGraphics = this.graphics.Graphics;
                if (oldGraphics != null)
                    gstate = oldGraphics.Save();
                // Prepend applies the text rotation in the label's own coordinates, ahead of any
                // transform set earlier through a GraphicsContext.
                this.graphics.MultiplyTransform(m, MatrixOrder.Prepend);
            }

            // Support for reverse text.
            String s;
            // ReverseText draws the characters in reverse order, so "abc" is drawn as "cba".
            if (t.labelStyle.ReverseText)
            {
                char[] ca = t.GetTextString().ToCharArray();
                Array.Reverse( ca );
                s = new String( ca );
            }
            else
            {
                s = t.GetTextString();
            }

            Brush solidBrush;
            // Without a paint element the text is drawn in the style's FontColor.
            if ( t.PE == null || t.labelStyle == null)
                solidBrush = new SolidBrush( t.labelStyle.FontColor );
            else
            {
                // A transparent or empty fill is replaced with FontColor on the paint element
                // itself, so the change persists after this call.
                if (t.PE.Fill == Color.Transparent ||
                    t.PE.Fill == Color.Empty)
                {
                    t.PE.Fill = t.labelStyle.FontColor;
                }
			    // The brush area is the measured text placed at X,Y, so gradient or image brushes
			    // span the drawn string.
			    SizeF size   = Platform.GetStringSizePixels( s, t.labelStyle.Font );            
			    Size  bounds = new Size( (int) size.Width, (int) size.Height );
			    solidBrush = PaintElement.GetBrush( t.PE, new Rectangle( new Point( X, Y ), bounds ) );
            }

            // When ClipText is false the clip is lifted so the label may extend past the current
            // clip region. The saved clip is put back right after drawing.
            Region oldClip = this.graphics.Clip;
        
           if( !t.labelStyle.ClipText )
             this.graphics.ResetClip();

            this.graphics.DrawString( s, t.labelStyle.Font, solidBrush, X, Y );

			graphics.Clip = oldClip;

          
            // Only brushes made here, or non-CustomBrush ones, are disposed.
            if ( t.PE == null ||
                 t.PE.ElementType != PaintElementType.CustomBrush)
            {
                solidBrush.Dispose();
            }

            // Restores the state saved before the transform, so later primitives draw without this
            // label's rotation.
            if (oldGraphics != null)
                oldGraphics.Restore(gstate);
        }
        #endregion

        #region DrawWithBounds
        /// <summary>
        /// Draws text laid out inside its bounds rectangle. It rotates (and optionally flips) about
        /// a pivot near the box center, builds a StringFormat from the label style, and optionally
        /// shrinks or grows the font to fit. It can also clip to the box. Transform and clip are
        /// restored at the end.
        /// </summary>
        public void DrawWithBounds( Text t )
        {
            // A box one pixel wide or tall, or smaller, cannot hold text, so nothing is drawn.
            if (t.bounds.Width <=1 || t.bounds.Height <= 1)
            {
                return;
            }


            Point p = t.bounds.Location;
            // labelStyle is read directly here. Unlike DrawWithoutBounds, no default style is
            // substituted, so it must already be set.
            bool flip = t.labelStyle.Flip;
            int  rotation = t.labelStyle.RotationAngle;
            TextOrientation orientation = t.labelStyle.Orientation;
            switch (orientation)
            {
                case TextOrientation.VerticalLeftFacing:
                    flip = true;
                    rotation = -90;
                    break;

                case TextOrientation.VerticalRightFacing:
                    flip = false;
                    rotation = -90;
                    break;

                case TextOrientation.Horizontal:
                    flip = false;
                    rotation = 0;
                    break;
            }

            // The layout box loses two pixels on the left while keeping its right edge. Bounds
            // (10, 5, 100, 20) become (12, 5, 98, 20).
            Rectangle bb = t.bounds;
		    bb.X      = bb.X + 2;
		    bb.Width  = bb.Width - 2;

            // The pivot is the original top-left corner plus half the narrowed size. With the box
            // above it is (10 + 49, 5 + 10) = (59, 15).
            int cx = p.X + bb.Width / 2;
            int cy = p.Y + bb.Height / 2;
			
            Graphics oldGraphics;
            GraphicsState gstate = null;
            using (Matrix m = new Matrix())
            {
                // Rotates about the pivot, then appends the style's Dx/Dy shift.
                m.RotateAt(-rotation, new PointF(cx, cy), MatrixOrder.Append);
                m.Translate(t.labelStyle.Dx, t.labelStyle.Dy, MatrixOrder.Append);

                Point center = new Point(cx + bb.Width / 2, cy + bb.Height / 2);
                Point[] pts = { center, p };
                m.TransformPoints(pts);

                // Flip adds a half-turn about the same pivot, so the text reads upside down in the
                // same area.
                if (flip)
                {
                    using (Matrix m2 = new Matrix())
                    {
                        m2.RotateAt(180, new PointF(cx, cy), MatrixOrder.Append);

                        m.Multiply(m2, MatrixOrder.Append);
                    }
                }

                // Same save-and-prepend pattern as DrawWithoutBounds: the label transform applies
                // in local coordinates and is undone by Restore at the end.
                oldGraphics = this.graphics.Graphics;
                if (oldGraphics != null)
                    gstate = oldGraphics.Save();
                this.graphics.MultiplyTransform(m, MatrixOrder.Prepend);
            }

            // NoWrap is set when wrapping is off, and NoClip when ClipText is off, so unclipped
            // text may spill past the layout rectangle.
            StringFormat sf = new StringFormat();
            StringFormatFlags flags = 0;

            if (!t.labelStyle.WrapText)
            {
                flags |= StringFormatFlags.NoWrap;
            }

		   sf.Trimming = t.labelStyle.Trimming;
		   if( !t.labelStyle.ClipText )
                {
                    flags |= StringFormatFlags.NoClip;
                }
            
            // The style's alignments go straight to the format, Near/Center/Far horizontally and
            // Near/Center/Far for the line.
            sf.Alignment = t.labelStyle.HorizontalAlign;
            sf.LineAlignment = t.labelStyle.VerticalAlign;

            sf.FormatFlags = flags;
			
            // Best fit replaces the label style's Font before drawing, and the new font stays on
            // the style afterwards.
            if(t.labelStyle.FontSizeBestFit)
                ScaleFontBestFit( t );

            // The layout box is replaced by Geometry.InnerBoundingBox for the current rotation,
            // rounded to whole pixels. Clip, brush and drawing below all use this box.
            bb = Rectangle.Round( Geometry.InnerBoundingBox( bb, rotation ) );

            Region oldClip = this.graphics.Clip;

            // Clips when either the context flag or the style asks for it. The box is intersected
            // with the current clip bounds, so an existing clip is never widened.
            if (ClippingText || t.labelStyle.ClipText)
            {
                if(this.graphics.graphics != null)
                    this.graphics.SetClip(Rectangle.Intersect(bb, Rectangle.Truncate(this.graphics.graphics.ClipBounds)));
                else
                    this.graphics.SetClip(bb);
            }

            // Unlike DrawWithoutBounds, only a Transparent fill is replaced with FontColor here
            // (not Empty), and CustomBrush elements keep their fill.
            Brush solidBrush;
            if (t.PE == null)
                solidBrush = new SolidBrush(t.labelStyle.FontColor);
            else
            {
                if (t.PE.Fill == Color.Transparent &&
                    t.PE.ElementType != PaintElementType.CustomBrush)
                {
                    t.PE.Fill = t.labelStyle.FontColor;
                }

                solidBrush = PaintElement.GetBrush(t.PE, bb);
            }

            // Support for reverse text.
            String s;
            if (t.labelStyle.ReverseText)
            {
                char[] ca = t.GetTextString().ToCharArray();
                Array.Reverse( ca );
                s = new String( ca );
            }
            else
            {
                s = t.GetTextString();
            }

            // Drawing is skipped only for the shared Brushes.Transparent instance.
            if ( solidBrush != Brushes.Transparent )
            {
                // GetBestFitString receives the box by reference, so the string and rectangle
                // drawn are the ones it leaves.
                String bestFit = Platform.GetBestFitString( s, t.labelStyle.Font, ref bb, sf );
            	this.graphics.DrawString( bestFit, t.labelStyle.Font, solidBrush, bb, sf );
            }
			
			
			// Brushes of CustomBrush elements are left alone, and all others are disposed.
			if ( t.PE == null ||
                 t.PE.ElementType != PaintElementType.CustomBrush)
            {
                solidBrush.Dispose();
            }


            // The clip is restored first, then the saved Graphics state, which removes the label
            // transform.
            graphics.Clip = oldClip;
            if (oldGraphics != null)
                oldGraphics.Restore(gstate);
        }
        #endregion

        #region FindBestFitFont
        /// <summary>
        /// Searches within the default range of 6.5 to 100 points.
        /// </summary>
        internal static Font FindBestFitFont( Text t )
        {
            return FindBestFitFont( t, FONT_SIZE_MINIMUM, FONT_SIZE_MAXIMUM );
        }

        /// <summary>
        /// Uses a temporary GraphicsImage that is disposed once the font is chosen, so this
        /// overload needs no drawing surface.
        /// </summary>
        internal static Font FindBestFitFont( Text t, float minimumSize, float maximumSize )
        {
            GraphicsImage IG = new GraphicsImage();
            Font font = FindBestFitFont( t, IG, minimumSize, maximumSize );
            IG.Dispose();
            return font;
        }

        /// <summary>
        /// Finds the best-fit font for the text object given the text's size and orientation preferences.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private static Font FindBestFitFont( Text t, GraphicsImage graphics )
        {
            return FindBestFitFont( t, graphics, FONT_SIZE_MINIMUM, FONT_SIZE_MAXIMUM );
        }

        /// <summary>
        /// Starts from the label style's font. If the text overflows its bounds it shrinks in 15%
        /// steps (up to 40 tries). If it is clearly narrower than the available width it grows in
        /// 15% steps (up to 20 tries). With wrapping on, the available width is the box width times
        /// the number of lines that fit vertically. The result is clamped into [minimumSize,
        /// maximumSize].
        /// </summary>
        private static Font FindBestFitFont( Text t, GraphicsImage graphics, float minimumSize, float maximumSize )
        {
            LabelStyle ls = t.GetLabelStyle();

            Font bestFit = ls.Font;
            // A copy of the font is made only to read its size in points, then released.
            Font origFont = new Font(ls.Font, ls.Font.Style);
            float size = origFont.SizeInPoints;

            origFont.Dispose();

            // Zero or negative bounds skip the search, and the style's font only goes through the
            // final clamp.
            if (t.bounds.Width > 0 && t.bounds.Height > 0)
            {
                using (Font font = new Font(ls.Font, ls.Font.Style))
                {
                    SizeF sf = Platform.GetLabelSizePixels(t.GetTextString(), t.labelStyle, font);

                    bool fits = true;
                    Rectangle bounds = t.bounds;
                    // clientHeight holds the box width too and serves below as the width of one
                    // wrapped line. boundHeight is the real height.
                    float clientWidth = bounds.Width;
                    float clientHeight = clientWidth;
                    float boundHeight = bounds.Height;
                    // Text narrower than 85% of the box width is treated as too small. A 200-pixel
                    // box gives 170.
                    float WW = clientWidth - (clientWidth * 0.15f);
                    float minWidth = WW;
                    double minWidthRatio = .6;
                    // Horizontal wrapped text: capacity = width × lines that fit. For a 200 × 50
                    // box and 14-pixel-high text, 3 lines give capacity 600 and a lower limit of
                    // 360. A measured width of 400 lies between the two, so the font is kept as
                    // is.
                    if (ls.WrapText)
                    {
                        TextOrientation orientation = ls.Orientation;
                        if (orientation == TextOrientation.Horizontal)
                        {
                            int cols = (int)Math.Floor(boundHeight / sf.Height);
                            clientWidth = clientHeight * cols;
                            minWidth = (int)((double)clientWidth * minWidthRatio);
                            if (sf.Width < clientWidth && sf.Width > minWidth)
                            {
                                fits = false;
                            }
                        }
                    }
                    // Too large when the text is wider than the available width or taller than the
                    // box. When fits is false, neither resize branch runs.
                    bool tooLarge = fits && (sf.Width > clientWidth || sf.Height > boundHeight);
                    if (tooLarge)
                    {
                        Font chosenFont = ls.Font;
                        Font presize = null;
                        // Each pass shrinks by 15% and never goes below the minimum. Starting at
                        // 10 points: 8.5, then 7.225, then 6.5 (6.14 raised to the floor).
                        for (int i = 0; i < 40; i++)
                        {
                            size -= size * 0.15f;
                            size = Math.Max(size, minimumSize);

                            presize = new Font(chosenFont.FontFamily, size, chosenFont.Style);

                            sf = Platform.GetLabelSizePixels(t.GetTextString(), t.labelStyle, presize);
	
                            bestFit = presize;
						
                            chosenFont = presize;

                            // With wrapping, each pass recomputes how many lines fit and takes 10%
                            // of one line's width off the capacity. It keeps shrinking while the
                            // text is at least that wide and stops as soon as it is narrower. The
                            // minimum-size exit below is not reached on this path.
                            if (ls.WrapText)
                            {
                                int cols = (int)Math.Floor(boundHeight / sf.Height);
                                clientWidth = clientHeight * cols - (int)(clientHeight * 0.1);
                                minWidth = (int)(clientWidth * minWidthRatio);
                                if (sf.Width >= clientWidth)
                                    continue;

                                break;
                            }

                            // Without wrapping it stops at the minimum size or once both width and
                            // height fit.
                            if (size <= minimumSize
                                || (sf.Width <= clientWidth && sf.Height <= boundHeight))
                            {
                                break;
                            }
                        }
                    }
                    else if (fits && sf.Width < minWidth)
                    {
                        // Growth pass: each step enlarges by 15% (10 points gives 11.5, then
                        // 13.225) and stops before passing maximumSize.
                        Font chosenFont = ls.Font;
                        Font postsize = null;
                        for (int i = 0; i < 20; i++)
                        {
                            size += size * 0.15f;
                            if (size > maximumSize)
                                break;

                            postsize = new Font(chosenFont.FontFamily, size, chosenFont.Style);

                            sf = Platform.GetLabelSizePixels(t.GetTextString(), t.labelStyle, postsize);

                            // With wrapping, the first size whose width falls between 60% and 100%
                            // of the recomputed capacity is taken, and the loop ends.
                            if (ls.WrapText)
                            {
                                int cols = (int)Math.Floor(boundHeight / sf.Height);
                                clientWidth = clientHeight * cols - (int)(clientHeight * 0.1);
                                minWidth = (int)(clientWidth * minWidthRatio);

                                if (sf.Width < clientWidth && sf.Width > minWidth)
                                {
                                    bestFit = postsize;

                                    // The font replaced by the accepted size is released unless it
                                    // is the label style's own font.
                                    if (chosenFont != null && chosenFont != ls.Font)
                                        chosenFont.Dispose();

                                    break;
                                }
                            }
                            else
                            {
                                // Without wrapping there is no break. Every size that still fits
                                // is accepted, so the result is the last fitting size found within
                                // 20 steps or before the maximum.
                                if (sf.Width < clientWidth && sf.Height <= boundHeight)
                                {
                                    bestFit = postsize;

                                    if (chosenFont != null && chosenFont != ls.Font)
                                        chosenFont.Dispose();
                                }
                            }
                        }
                    }
                }
            }

            // The chosen font's size is read again in points for the final range check.
            using (Font font = new Font(bestFit, bestFit.Style))
            {
                size = font.SizeInPoints;
            }

            // Out-of-range results are rebuilt at the nearest limit. A 5-point result with a 6.5
            // minimum becomes 6.5, and the font it replaces is disposed.
            if (size < minimumSize || size > maximumSize)
            {
                Font oldFont = bestFit;
                bestFit = new Font(bestFit.FontFamily, Math.Min(maximumSize, Math.Max(minimumSize, size)), bestFit.Style);
                oldFont.Dispose();
            }
            return bestFit;
        }
        #endregion

        /// <summary>
        /// Replaces the label style's font with the best fit, so the change lasts beyond this draw.
        /// </summary>
        private void ScaleFontBestFit(Text t)
        {
            t.labelStyle.Font = FindBestFitFont( t, graphics );
        }

        #region Draw Polyline
        /// <summary>
        /// Draws a polyline with a stroke pen and a fill pen one pixel thinner. When the fill color
        /// is visible, the fill pen is drawn instead of the stroke pen. A single point becomes a
        /// dot. MidPointAnchors lines also mark each point, and for SVG or Flash output they emit a
        /// transparent 8-pixel circle per data point inside that point's primitive values. Both
        /// pens are released at the end.
        /// </summary>
        public void Draw(Polyline polyline)
        {
            // A stroke width below 1 draws nothing, including markers.
            if (polyline.PE.StrokeWidth < 1)
                return;

            // Any primitive values still open in the container are closed before this line's
            // output.
            if (this.svgContainer != null)
            {
                this.SvgContainer.ClosePrimitiveValues();
            }

            if (this.flashContainer != null)
            {
                this.FlashContainer.ClosePrimitiveValues();
            }

            // Both colors take their alpha from the opacity settings, not from the original
            // colors.
            Color lineColor = Color.FromArgb(polyline.PE.StrokeOpacity, polyline.PE.Stroke);
            Color fillColor = Color.FromArgb(polyline.PE.FillOpacity, polyline.PE.Fill);

            this.linePen = GetLinePen(lineColor, polyline.PE.StrokeWidth, polyline.lineStyle, polyline.PE.StrokeAlignment);
            // The fill pen is one pixel thinner than the stroke. A stroke of 1 gives a zero-width
            // pen, which GDI+ draws one pixel wide.
            this.fillPen = GetLinePen(fillColor, polyline.PE.StrokeWidth - 1, polyline.lineStyle, polyline.PE.StrokeAlignment);

            // A single point is drawn as a filled circle of diameter 4 × stroke width centered on
            // it. Stroke 2 gives an 8-pixel dot.
            if (polyline.points != null && polyline.points.Length == 1)
            {
                using(SolidBrush fillBrush = new SolidBrush(fillColor))
                    graphics.FillEllipse(fillBrush, polyline.points[0].point.X - polyline.PE.StrokeWidth * 2, polyline.points[0].point.Y - polyline.PE.StrokeWidth * 2, polyline.PE.StrokeWidth * 4, polyline.PE.StrokeWidth * 4);
            }
            else if (polyline.lineStyle.MidPointAnchors)
            {
                // Holds the curve points. The loop below fills every slot except the last.
                Point[] curvePoints = new Point[polyline.points.Length];

                //Fill in points
                for (int i = 0; i < polyline.points.Length - 1; i++)
                {
                    #region Polyline Points
                    // Tension 0 draws straight segments. The fill pen wins whenever its alpha is
                    // above 0, otherwise the stroke pen is used.
                    if (polyline.splineTension == 0)
                    {
                        if (fillPen != null && fillPen.Color.A > 0)
                        {
                            graphics.DrawLine(fillPen, polyline.points[i].point, polyline.points[i + 1].point);
                            continue;
                        }
                        else if (linePen != null)
                            graphics.DrawLine(linePen, polyline.points[i].point, polyline.points[i + 1].point);
                    }
                    else
                    {
                        // For curves the point is stored and a 4-pixel circle is drawn around it.
                        // The first point gets one only when the curve is closed, and the last
                        // point is never reached by this loop.
                        curvePoints[i] = polyline.points[i].point;
                        if (i != 0 || polyline.ClosedCurve)
                            graphics.DrawEllipse(linePen, curvePoints[i].X - 2, curvePoints[i].Y - 2, 4, 4);
                    }
                    #endregion
                }
                //Fill Polyline
                if (polyline.splineTension > 0)
                {
                    // The path is disposed when the using block ends.
                    using( this.drawPath = new GraphicsPath())
                    {
                        if (polyline.ClosedCurve)
                        {
                            // The last slot was never filled, so it is dropped before building the
                            // closed curve. Otherwise a default (0,0) point would join the figure.
                            ArrayList points = new ArrayList(curvePoints);
                            points.RemoveAt(points.Count - 1);
                            drawPath.AddClosedCurve((Point[])points.ToArray(typeof(Point)), (float)polyline.splineTension);
                        }
                        else
                        {
                            // For open curves the final point is filled in here so the curve
                            // reaches the end.
                            curvePoints[polyline.points.Length - 1] = polyline.points[polyline.points.Length - 1].point;
                            drawPath.AddCurve(curvePoints, (float)polyline.splineTension);
                        }
                        // Same pen choice as the straight segments: a visible fill pen replaces
                        // the stroke pen.
                        if (fillPen != null && fillPen.Color.A > 0)
                        {
                            graphics.DrawPath(fillPen, drawPath);
                        }
                        else if (linePen != null)
                            graphics.DrawPath(linePen, drawPath);
                    }
                }

                //Draw Markers
                for (int j = 0; j < polyline.points.Length - 1; j++)
                {
                    // Each data point's marker is wrapped in its own primitive values block. The
                    // last point is handled together with the second-to-last, since the loop stops
                    // one short. Three points give passes 0 and 1, and pass 1 also emits point 2.
                    if (this.svgContainer != null)
                    {
						Point[] localCurvedPoints = new Point[polyline.points.Length];
                        localCurvedPoints[j] = polyline.points[j].point;
                        this.SvgContainer.SetPrimitiveValues(polyline.points[j]);
                        graphics.FillEllipse(new SolidBrush(Color.Transparent), localCurvedPoints[j].X - 4, localCurvedPoints[j].Y - 4, 8, 8);
                        this.SvgContainer.ClosePrimitiveValues();

                        if (j == polyline.points.Length - 2)
                        {
                            localCurvedPoints[j] = polyline.points[j + 1].point;
                            this.SvgContainer.SetPrimitiveValues(polyline.points[j + 1]);
                            graphics.FillEllipse(new SolidBrush(Color.Transparent), localCurvedPoints[j].X - 4, localCurvedPoints[j].Y - 4, 8, 8);
                            this.SvgContainer.ClosePrimitiveValues();
                        }
                    }
                    // Same per-point marker output for Flash containers.
                    if (this.flashContainer != null)
                    {
                        Point[] localCurvedPoints = new Point[polyline.points.Length];
                        localCurvedPoints[j] = polyline.points[j].point;

                        this.FlashContainer.SetPrimitiveValues(polyline.points[j]);
                        graphics.FillEllipse(new SolidBrush(Color.Transparent), localCurvedPoints[j].X - 4, localCurvedPoints[j].Y - 4, 8, 8);
                        this.FlashContainer.ClosePrimitiveValues();

                        if (j == polyline.points.Length - 2)
                        {
                            localCurvedPoints[j] = polyline.points[j + 1].point;
                            this.FlashContainer.SetPrimitiveValues(polyline.points[j + 1]);
                            graphics.FillEllipse(new SolidBrush(Color.Transparent), localCurvedPoints[j].X - 4, localCurvedPoints[j].Y - 4, 8, 8);
                            this.FlashContainer.ClosePrimitiveValues();
                        }
                    }
                }
            }
            else
            {
                // Null entries are skipped, so the array is compacted. Points [A, null, B] become
                // [A, B].
                int size = 0;
                #region Find the final point count, they may not match due to nulls
                for (int i = 0; i < polyline.points.Length; i++)
                {
                    if (polyline.points[i] != null)
                        size++;
                }
                #endregion

                Point[] points = new Point[size];

                int j = 0;
                for (int i = 0; i < polyline.points.Length; i++)
                {
                    #region Polyline Points
                    if (polyline.points[i] != null)
                    {
                        points[j] = polyline.points[i].point;
                        j++;
                    }
                    #endregion
                }

                #region Polyline
                // Straight polyline through all non-null points, drawn with the visible fill pen
                // if any, otherwise the stroke pen.
                if (polyline.splineTension == 0)
                {
                    if (fillPen != null && fillPen.Color.A > 0)
                    {
                        graphics.DrawLines(this.fillPen, points);
                    }
                    else if (linePen != null)
                        graphics.DrawLines(this.linePen, points);
                }
                else
                {
                    // A cardinal curve needs at least two points. Exceptions while building or
                    // drawing it are swallowed, and the path is always released.
                    if(points.Length > 1)
                    {
                        drawPath = null;
                        try
                        {
                            drawPath = new GraphicsPath();
                            drawPath.AddCurve(points, (float)polyline.splineTension);
                            if (fillPen != null && fillPen.Color.A > 0)
                                graphics.DrawPath(this.fillPen, drawPath);
                            else if (linePen != null)
                                graphics.DrawPath(this.linePen, drawPath);
                        }
                        catch { }
                        finally
                        {
                            if(drawPath != null)
                                drawPath.Dispose();
                        }
                    }
                }
                #endregion
            }

            // Both pens are released here, while the fields keep pointing at them.
            if (linePen != null)
                linePen.Dispose();

            if (fillPen != null)
                fillPen.Dispose();
        }
        #endregion

        #region Polygon-like shapes (funnel, triangle)
        /// <summary>
        /// Draws a polygon outline and fill. When Points is null, a cardinal curve is built from
        /// DataPoints and closed back to the axis with an explicit line. The fill uses the paint
        /// element's brush, and straight polygons use winding fill.
        /// </summary>
        public void Draw( Polygon poly )
        {
            Point[] points = poly.Points;

            drawPath = new GraphicsPath();

            // Without explicit points the shape comes from the data points. If both are missing
            // nothing is drawn.
            if (points == null)
            {
                if (poly.DataPoints == null)
                    return;

                int dataPointsCount = poly.DataPoints.Length;

                // A flat-bottomed spline leaves the last two data points out of the curve. With 10
                // data points the curve runs through the first 8.
                if (poly.flatBottom && (poly.splineTension != 0))
                {
                    dataPointsCount = dataPointsCount - 2;
                }

                points = new Point[dataPointsCount];
                for (int n = 0; n < points.Length; n++)
                    points[n] = poly.DataPoints[n].point;

                // The closing line is added after the curve. Polar and radar charts join the first
                // data point to the last, and other charts join the second-to-last to the last.
                drawPath.AddCurve(points, poly.splineTension);

                // The last point is to connect back to the axis.  This is going to 
                // be different for radars and polar charts where the last point will not be on the axis
                // point. Points listed in [lastIndex] and [lastIndex - 1]
                // are the same, and the first point should be connected to the latter.
                if (poly.Chart == ChartType.PolarChart || poly.Chart == ChartType.RadarChart)
                    drawPath.AddLine(poly.DataPoints[0].point, poly.DataPoints[poly.DataPoints.Length - 1].point);
                else
                    drawPath.AddLine(poly.DataPoints[poly.DataPoints.Length - 2].point, poly.DataPoints[poly.DataPoints.Length - 1].point);

            }
            
            // The outline is skipped only when Stroke equals Color.Transparent exactly.
            if( poly.PE.Stroke == Color.Transparent )
            {
            }
            else
            {
                // The using block disposes the pen, which stays referenced by the field
                // afterwards.
                Color lineColor = Color.FromArgb(poly.PE.StrokeOpacity, poly.PE.Stroke);
                using( this.linePen = GetLinePen(lineColor, poly.PE.StrokeWidth, poly.lineStyle, poly.PE.StrokeAlignment))
                {
                    // Tension 0 outlines the point list as a polygon. Curves stroke the built
                    // path.
                    if (poly.splineTension == 0)
                    {
                        graphics.DrawPolygon(this.linePen, points);
                    }
                    else
                    {
                        graphics.DrawPath(this.linePen, drawPath);
                    }
                }                
            }
            // Fill section. It runs unless the fill is exactly Transparent.
            if( poly.PE.Fill != Color.Transparent)
            {
                if (poly.PE != null &&
                    (poly.PE.Fill != Color.Transparent ||
                     poly.PE.ElementType == PaintElementType.CustomBrush))
                {
                    // When explicit points were given the path is still empty, so they are added
                    // as lines first. GetBrush then has real bounds for gradients or images.
                    if (drawPath.PointCount == 0 && poly.Points != null && poly.Points.Length > 0)
                        drawPath.AddLines(poly.Points);

                    drawPath.GetBounds();

                    fillBrush = PaintElement.GetBrush(poly.PE, drawPath);
                }
                else
                    this.fillBrush = Brushes.Transparent;

                // Straight polygons are filled through their own path, so the curve path is not
                // used.
                if (poly.splineTension == 0)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddPolygon(points);

                        // Winding mode fills self-overlapping parts too, which Alternate mode
                        // would leave hollow.
                        path.FillMode = FillMode.Winding;

                        // Shapes one pixel wide or tall or less are not filled.
                        RectangleF rect = path.GetBounds();

                        // Don't try to draw a polygon that has 0 width or 0 height.
                        if (rect.Width > 1 && rect.Height > 1)
                            graphics.FillPath(this.fillBrush, path);
                    }
                }
                else
                {
                    if(fillBrush != Brushes.Transparent)
                        this.graphics.FillPath( this.fillBrush, drawPath );
                }  
                // Non-CustomBrush brushes are disposed after the fill.
                if (poly.PE == null || poly.PE.ElementType != PaintElementType.CustomBrush)
                {
                    this.fillBrush.Dispose();
                }
            }
			
            drawPath.Dispose();
        }
        #endregion

        #region Draw Symbol
        /// <summary>
        /// Draws one symbol: the icon outline path is moved so the icon is centered on the symbol's
        /// point. The path is then filled with the fill color and outlined with a one-pixel
        /// stroke-color pen.
        /// </summary>
        public void Draw( Symbol sym )
        {
            Color drawColor = Color.FromArgb( sym.PE.StrokeOpacity, sym.PE.Stroke );
            Color fillColor = Color.FromArgb( sym.PE.FillOpacity, sym.PE.Fill );
            // The icon bitmap is built with the same size and colors but is not drawn by this
            // method. The output is the vector path below.
            Bitmap bitmap = GetSymbolIconBitmap( sym.icon, sym.iconSize, drawColor, fillColor );

            GraphicsPath gpath = new GraphicsPath();

            gpath = GetSymbolIconPath( sym.icon, sym.iconSize );

            using(Matrix m = new Matrix())
            {
                // The icon size's numeric value is its side length in pixels. A 10-pixel icon at
                // (50, 50) is moved to start at (45, 45).
                m.Translate(sym.point.X - (int)sym.iconSize / 2, sym.point.Y - (int)sym.iconSize / 2);
                gpath.Transform( m );
            }

            // Fill first, outline second, so the outline stays on top.
            using( SolidBrush b = new SolidBrush( fillColor ) )
                graphics.FillPath( b, gpath );

            using( Pen p = new Pen( drawColor ) )
                graphics.DrawPath( p, gpath );
        }
        #endregion

        #region DrawBitmap
        /// <summary>
        /// Draws a symbol bitmap centered on a point. It uses half the width for both axes because
        /// symbol bitmaps are square.
        /// </summary>
        private void DrawBitmap( GraphicsImage g, Bitmap bitmap, Point centerPoint )
        {
            if(bitmap != null)
            {
                ImageAttributes attrs = new ImageAttributes();
                // Pixels of the mask color become transparent, so only the painted shape shows.
                attrs.SetColorKey(Symbol.MaskColor, Symbol.MaskColor);
                int adjustment = bitmap.Width / 2;
                Rectangle r = new Rectangle(centerPoint.X - adjustment, centerPoint.Y - adjustment, bitmap.Width, bitmap.Height);
                g.DrawImage(bitmap, r, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, attrs);
            }
        }
        #endregion

        #region GetSymbolIconBitmap
        /// <summary>
        /// Builds a square bitmap whose side equals the icon size's numeric value. The bitmap is
        /// filled with Symbol.MaskColor and the shape is painted over it. Character and Random
        /// produce only the mask. The caller owns and must dispose the bitmap.
        /// </summary>
        private Bitmap GetSymbolIconBitmap( SymbolIcon icon, SymbolIconSize iconSize, Color drawColor, Color fillColor )
        {
            int width = (int)iconSize;
            int height = width;
			
            Bitmap bitmap = new Bitmap( width, height );
            Graphics canvas = Graphics.FromImage(bitmap);

            // The mask background marks the pixels that DrawBitmap's color key turns transparent.
            Brush maskBrush = new SolidBrush( Symbol.MaskColor );
            canvas.FillRectangle( maskBrush, 0, 0, bitmap.Width, bitmap.Height );
            maskBrush.Dispose();
	
            SolidBrush symbolBrush = null;
            
            if (fillColor != Color.Transparent)
            {
                symbolBrush = new SolidBrush(fillColor);
            }

            // Bar pen for Plus and X, width side/5 - 1. A 10-pixel icon gives a 1-pixel bar.
            Pen fillLinePen = null;
            if (fillColor != Color.Transparent)
            {
				fillLinePen = new Pen(fillColor, width / 5 - 1 );
            }

            Pen outlinePen = null;
            Pen padding = null;
            if (drawColor != Color.Transparent)
            {
				outlinePen = new Pen( drawColor, 1 );
				// Outline pen for Plus and X, width 2 × (side/5) - 1. A 10-pixel icon gives 3
				// pixels, so drawing the bar over it leaves a stroke-colored border of one pixel
				// each side.
				padding = new Pen( drawColor, width / 5 - 1 + ( width / 5 ) );
            }

            // Shapes use side - 1 as their extent so they end on the last pixel instead of beyond
            // the bitmap edge.
            width = width - 1;
            height = width;

            Point[] listofPoints = null;

            switch (icon)
            {
                case SymbolIcon.Character:
                    break;
                case SymbolIcon.Random:
                    break;
                // Plus: a vertical and a horizontal bar through the center, each outline drawn
                // before its fill bar.
                case SymbolIcon.Plus:
					if (padding != null)
					{
                    	canvas.DrawLine( padding, width / 2, 0, width / 2, height );
                    	canvas.DrawLine( padding, 0, height / 2, width, height / 2 );
					}
					if (fillLinePen != null)
					{
						canvas.DrawLine( fillLinePen, width / 2, 0, width / 2, height );
                    	canvas.DrawLine( fillLinePen, 0, height / 2, width, height / 2 );
                    }
                    break;
                // X: the two diagonals, outline first, fill bar on top.
                case SymbolIcon.X:
					if (padding != null)
					{
		                canvas.DrawLine( padding, 0, 0, width, height );
		                canvas.DrawLine( padding, 0, height, width, 0 );

					}
					if (fillLinePen != null)
					{
						canvas.DrawLine( fillLinePen, 0, 0, width, height );
		                canvas.DrawLine( fillLinePen, 0, height, width, 0 );

                    }
                    break;
                // Base along the bottom edge, apex at the top middle.
                case SymbolIcon.Triangle:
                    listofPoints = new Point[3] {
							 new Point(0, height), 
							 new Point(width, height), 
							 new Point(width / 2, 0)};
					if (symbolBrush != null)
					{
                    	canvas.FillPolygon( symbolBrush, listofPoints );
					}
					if (outlinePen != null)
					{
						canvas.DrawPolygon( outlinePen, listofPoints );
                    }
                    break;
                // Fill then one-pixel outline, both over the full extent.
                case SymbolIcon.Square:
					if (symbolBrush != null)
					{
                    	canvas.FillRectangle( symbolBrush, 0, 0, width, height );
					}
					if (outlinePen != null)
					{
						canvas.DrawRectangle( outlinePen, 0, 0, width, height );
                    }
                    break;
                // Ellipse inscribed in the full extent, filled then outlined.
                case SymbolIcon.Circle:
					if (symbolBrush != null)
					{
                    	canvas.FillEllipse( symbolBrush, 0, 0, width, height );
					}
					if (outlinePen != null)
					{
						canvas.DrawEllipse( outlinePen, 0, 0, width, height );
                    }
                    break;
                // Corners at the midpoints of the four edges.
                case SymbolIcon.Diamond:
                    listofPoints = new Point[4] {
							 new Point(width / 2, 0), 
							 new Point(width, height / 2), 
							 new Point(width / 2, height), 
							 new Point(0, height / 2)};
					if (symbolBrush != null)
					{
                    	canvas.FillPolygon( symbolBrush, listofPoints );
					}
					if (outlinePen != null)
					{
						canvas.DrawPolygon( outlinePen, listofPoints );
                    }
                    break;
                // Base along the top edge, apex at the bottom middle.
                case SymbolIcon.UpsideDownTriangle:
                    listofPoints = new Point[3] {
							 new Point(0, 0), 
							 new Point(width / 2, height), 
							 new Point(width, 0)};
					if (symbolBrush != null)
					{
                    	canvas.FillPolygon( symbolBrush, listofPoints );
					}
					if (outlinePen != null)
					{
						canvas.DrawPolygon( outlinePen, listofPoints );
					}
                    break;
            }

            // Every pen and brush made here is released, along with the canvas, before the bitmap
            // is returned.
            if (symbolBrush != null)
                symbolBrush.Dispose();

            if (outlinePen != null)
                outlinePen.Dispose();

            if (fillLinePen != null)
                fillLinePen.Dispose();

            if (padding != null)
                padding.Dispose();

            canvas.Dispose();
            return bitmap;
        }
        #endregion

        #region GetSymbolIconPath
        /// <summary>
        /// Returns the symbol shape as a path in icon-local coordinates, with the same geometry as
        /// GetSymbolIconBitmap and no colors. Character and Random give an empty path.
        /// </summary>
        private GraphicsPath GetSymbolIconPath( SymbolIcon icon, SymbolIconSize iconSize )
        {
            GraphicsPath ret = new GraphicsPath();

            int width = (int)iconSize;
            int height = width;

            // Same side - 1 extent as the bitmap version, so paths and bitmaps line up.
            width = width - 1;
            height = width;
            Point[] listofPoints = null;

            switch (icon)
            {
                case SymbolIcon.Character:
                    break;
                case SymbolIcon.Random:
                    break;
                // StartFigure keeps the two bars as separate figures, so they are not joined into
                // one connected stroke.
                case SymbolIcon.Plus:
                    ret.AddLine(width / 2, 0, width / 2, height);
                    ret.StartFigure();
                    ret.AddLine(0, height / 2, width, height / 2);
                    break;
                // Both diagonals are added to the same figure.
                case SymbolIcon.X:
                    ret.AddLine(0, 0, width, height);
                    ret.AddLine(0, height, width, 0);
                    break;
                case SymbolIcon.Triangle:
                    listofPoints = new Point[3] {
							 new Point(0, height), 
							 new Point(width, height), 
							 new Point(width / 2, 0)};
                    ret.AddPolygon(listofPoints);
                    break;
                case SymbolIcon.Square:
                    ret.AddRectangle(new Rectangle(0, 0, width, height));
                    break;
                case SymbolIcon.Circle:
                    ret.AddEllipse(0, 0, width, height);
                    break;
                case SymbolIcon.Diamond:
                    listofPoints = new Point[4] {
							 new Point(width / 2, 0), 
							 new Point(width, height / 2), 
							 new Point(width / 2, height), 
							 new Point(0, height / 2)}; 
                    ret.AddPolygon(listofPoints);
                    break;
                case SymbolIcon.UpsideDownTriangle:
                    listofPoints = new Point[3] {
							 new Point(0, 0), 
							 new Point(width / 2, height), 
							 new Point(width, 0)}; 
                    ret.AddPolygon(listofPoints);
                    break;
            }

            return ret;
        }
        #endregion

        #region Draw PointSet
        /// <summary>
        /// Draws the same marker at every visible point in the set. Icon shapes are filled and
        /// outlined per point, a character is drawn centered per point, and without a usable
        /// character or font small black dots are used. A None icon draws nothing.
        /// </summary>
        public void Draw( Infragistics.UltraChart.Core.Primitives.PointSet PointSet )
        {
            // Allow for PointSet to not have icons.
            if ( PointSet.icon == SymbolIcon.None )
                return;

            Bitmap bitmap = null;
            GraphicsPath gpath = new GraphicsPath();

            // Shape icons: the bitmap is built only to learn the icon's pixel size for centering.
            if (PointSet.icon != SymbolIcon.Character)
            {
                Color drawColor = Color.FromArgb( PointSet.PE.StrokeOpacity, PointSet.PE.Stroke );
                Color fillColor = Color.FromArgb( PointSet.PE.FillOpacity, PointSet.PE.Fill );
                bitmap = GetSymbolIconBitmap( PointSet.icon, PointSet.iconSize, drawColor, fillColor );

                // Null and invisible points are skipped.
                for ( int i = 0;i < PointSet.points.GetLength(0);i++ )
                {
                    if ( PointSet.points[i] != null &&
                         PointSet.points[i].Visible )
                    {
                        gpath = GetSymbolIconPath( PointSet.icon, PointSet.iconSize );

                        // Top-left corner of the icon box: a 10-pixel icon at (50, 50) starts at
                        // (45, 45).
                        int adjustment = bitmap.Width / 2;
                        Rectangle r = new Rectangle( PointSet.points[i].point.X - adjustment,
                                                     PointSet.points[i].point.Y - adjustment,
                                                     bitmap.Width,
                                                     bitmap.Height );

                        // The path is moved onto the point, filled, outlined, and then moved back
                        // by the same amount.
                        using(Matrix m = new Matrix())
                        {
                            m.Translate(r.X, r.Y);
                            gpath.Transform( m );
                        }
					
                        using( SolidBrush b = new SolidBrush( fillColor ) )
                            this.graphics.FillPath( b, gpath );

                        using(Pen p = new Pen( drawColor ) )
                            this.graphics.DrawPath( p, gpath );
						
                        using(Matrix m = new Matrix())
                        {
                            m.Translate(-r.X, -r.Y);
                            gpath.Transform( m );
                        }
                    }
                }
            }
            else
            {
                // Character markers need a non-empty character and a font. Otherwise dots are
                // drawn.
                if (PointSet.character.ToString().Length > 0 && PointSet.font != null)
                {
                    Color drawColor = Color.FromArgb( PointSet.PE.StrokeOpacity, PointSet.PE.Stroke );

                    String s = PointSet.character.ToString();
                    Brush solidBrush;
                    // The brush is sized from the measured character at the set's own point, and
                    // that one brush is shared by all points.
                    SizeF size = graphics.MeasureString( s, PointSet.font );
                    solidBrush = PaintElement.GetBrush( PointSet.PE, new Rectangle( PointSet.point, new Size( (int)size.Width, (int)size.Height ) ) );

                    // Halving the measured size and subtracting it centers the character on each
                    // point.
                    size.Height = size.Height / 2;
                    size.Width = size.Width / 2;
                    for ( int i = 0;i < PointSet.points.GetLength(0);i++ )
                    {
                        if ( PointSet.points[i] != null &&
                             PointSet.points[i].Visible )
                        {
                            graphics.DrawString( s, PointSet.font, solidBrush, PointSet.points[i].point.X - size.Width, PointSet.points[i].point.Y - size.Height );
                        }
                    }
                    solidBrush.Dispose();
                }
                else
                {
                    // Fallback: a 3 × 3 black dot with its top-left corner on each visible point.
                    using (SolidBrush redBrush = new SolidBrush(Color.Black ))
                    {
                        for ( int i = 0;i < PointSet.points.GetLength(0);i++ )
                        {
                            if ( PointSet.points[i] != null &&
                                 PointSet.points[i].Visible )
                            {									   
							    graphics.FillEllipse( redBrush, PointSet.points[i].point.X, PointSet.points[i].point.Y, 3, 3 );
                            }
                        }
                    }
                }
            }
  		}
        #endregion

        #region Draw Line
        /// <summary>
        /// Draws a line with the stroke pen and, for solid lines, a thinner fill-colored line on
        /// top. It then draws an explicit end cap computed from the line's angle and stroke width.
        /// The cap uses the color of the last pen used, so it matches the fill when one was drawn.
        /// </summary>
        public void Draw(Line l)
        {
            Point p1 = l.p1;
            Point p2 = l.p2;

            // x2 is modified to solve the jaggies problem at the end point
            if(l.lineStyle.EndStyle == LineCapStyle.DiamondAnchor
                || l.lineStyle.EndStyle == LineCapStyle.Flat
                || l.lineStyle.EndStyle == LineCapStyle.RoundAnchor
                || l.lineStyle.EndStyle == LineCapStyle.Square
                || l.lineStyle.EndStyle == LineCapStyle.SquareAnchor
                || l.lineStyle.EndStyle == LineCapStyle.Triangle )
            {
                    // For these end styles, horizontal lines lose one stroke width at the end and
                    // vertical lines gain one downward. A width-3 line from (0,10) to (100,10)
                    // ends at (97,10). The cap math below still uses the original end point.
                    if(p1.Y == p2.Y)
                        p2.X-=l.PE.StrokeWidth;

                    if(p1.X == p2.X)
                        p2.Y+=l.PE.StrokeWidth;
            }

                    // Tracks the color of the last pen drawn, which the end cap reuses.
                    Color fillLineColor = Color.Transparent;
                    // The stroke is skipped for a Transparent stroke color or zero width. Drawing
                    // errors are swallowed.
                    if (l.PE.Stroke != Color.Transparent && l.PE.StrokeWidth > 0)
					{
                        Color lineColor = Color.FromArgb(l.PE.StrokeOpacity, l.PE.Stroke);

                        using(Pen linePen = GetLinePen(lineColor, l.PE.StrokeWidth, l.lineStyle, l.PE.StrokeAlignment))
                        {
                            fillLineColor = linePen.Color;
                            try
                            {
						        graphics.DrawLine(linePen, p1, p2);
                            }
					        catch(Exception){}
                        }
                    }
				    
                    // Fill line: only for solid lines, one pixel thinner than the stroke, drawn
                    // over it. A width-1 stroke has no room and gets none.
                    if (l.PE.Fill != Color.Transparent)
                    {
                        if (l.lineStyle.DrawStyle == LineDrawStyle.Solid)
                        {
                            int fillLength = l.PE.StrokeWidth - 1;
                            if (fillLength > 0)
                            {
                                // draws thick line fill
                                Color fillColor = Color.FromArgb(l.PE.FillOpacity, l.PE.Fill);
                                using(Pen fillPen = GetLinePen(fillColor, fillLength, l.lineStyle, l.PE.StrokeAlignment))
                                {
                                    fillLineColor = fillPen.Color;
                                    graphics.DrawLine(fillPen, p1.X, p1.Y, p2.X, p2.Y);
                                }
                            }
                        }
                    }

					// draws the end cap
                    double angle = Math.Atan((1.0 * l.p2.Y - l.p1.Y) / (1.0 * l.p2.X - l.p1.X)) * 180 / Math.PI;
					// The angle is the slope's arctangent in degrees, so it only covers -90 to 90,
					// and vertical lines give ±90 through an infinite ratio. The tip is pushed one
					// stroke width past the end along the line, with the sign chosen by direction.
					// From (0,0) to (10,0) with width 2 the tip is (12,0), and leftward to (-10,0)
					// it is (-12,0).
					PointF arrowTip = l.p2;
					if (l.p2.X > l.p1.X)
					{
						arrowTip = new PointF((float)(l.p2.X + Math.Cos(angle * Math.PI / 180) * l.PE.StrokeWidth),
							(float)(l.p2.Y + Math.Sin(angle * Math.PI / 180) * l.PE.StrokeWidth));
					}
					else
					{
						arrowTip = new PointF((float)(l.p2.X - Math.Cos(angle * Math.PI / 180) * l.PE.StrokeWidth), 
							(float)(l.p2.Y - Math.Sin(angle * Math.PI / 180) * l.PE.StrokeWidth));
					}

                    // Every cap below is filled with a new solid brush of fillLineColor.
                    switch (l.lineStyle.EndStyle)
                    {
                        case LineCapStyle.ArrowAnchor:
                            // Arrow: the tip plus two points 2 × width back from it at ±30 degrees
                            // from the line. Rightward with width 2 and tip (12,0) this gives
                            // (8.54,-2) and (8.54,2).
                            PointF[] triangle = new PointF[3];
                            if (l.p2.X < l.p1.X)
                            {
                                triangle[0] = arrowTip;
                                triangle[1] = new PointF((float)(arrowTip.X + Math.Sin((90.0 - angle - 30.0) * Math.PI / 180) * 2.0 * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y + Math.Cos((90.0 - angle - 30.0) * Math.PI / 180) * 2.0 * l.PE.StrokeWidth));
                                triangle[2] = new PointF((float)(arrowTip.X + Math.Sin((90.0 - angle + 30.0) * Math.PI / 180) * 2.0 * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y + Math.Cos((90.0 - angle + 30.0) * Math.PI / 180) * 2.0 * l.PE.StrokeWidth));
                            }
                            else
                            {
                                triangle[0] = arrowTip;
                                triangle[1] = new PointF((float)(arrowTip.X - Math.Sin((90.0 - angle - 30.0) * Math.PI / 180) * 2.0 * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y - Math.Cos((90.0 - angle - 30.0) * Math.PI / 180) * 2.0 * l.PE.StrokeWidth));
                                triangle[2] = new PointF((float)(arrowTip.X - Math.Sin((90.0 - angle + 30.0) * Math.PI / 180) * 2.0 * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y - Math.Cos((90.0 - angle + 30.0) * Math.PI / 180) * 2.0 * l.PE.StrokeWidth));
                            }
                            graphics.FillPolygon(new SolidBrush(fillLineColor), triangle);
                            break;

                        // Diamond: tip, two side corners one width away at ±45 degrees, and a far
                        // corner width × √2 back along the line. Rightward with width 2 and tip
                        // (12,0) this gives (10.59,-1.41), (9.17,0) and (10.59,1.41).
                        case LineCapStyle.DiamondAnchor:
                            PointF[] diamond = new PointF[4];
                            double tmpVal = Math.Sqrt(2.0 * Math.Pow(l.PE.StrokeWidth, 2.0));
                            if (l.p2.X < l.p1.X)
                            {
                                diamond[0] = arrowTip;
                                diamond[1] = new PointF((float)(arrowTip.X + Math.Sin((90.0 - angle - 45.0) * Math.PI / 180) * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y + Math.Cos((90.0 - angle - 45.0) * Math.PI / 180) * l.PE.StrokeWidth));
                                diamond[2] = new PointF((float)(arrowTip.X + Math.Sin((90.0 - angle) * Math.PI / 180) * tmpVal),
                                            (float)(arrowTip.Y + Math.Cos((90.0 - angle) * Math.PI / 180) * tmpVal));
                                diamond[3] = new PointF((float)(arrowTip.X + Math.Sin((90.0 - angle + 45.0) * Math.PI / 180) * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y + Math.Cos((90.0 - angle + 45.0) * Math.PI / 180) * l.PE.StrokeWidth));
                            }
                            else
                            {
                                diamond[0] = arrowTip;
                                diamond[1] = new PointF((float)(arrowTip.X - Math.Sin((90.0 - angle - 45.0) * Math.PI / 180) * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y - Math.Cos((90.0 - angle - 45.0) * Math.PI / 180) * l.PE.StrokeWidth));
                                diamond[2] = new PointF((float)(arrowTip.X - Math.Sin((90.0 - angle) * Math.PI / 180) * tmpVal),
                                            (float)(arrowTip.Y - Math.Cos((90.0 - angle) * Math.PI / 180) * tmpVal));
                                diamond[3] = new PointF((float)(arrowTip.X - Math.Sin((90.0 - angle + 45.0) * Math.PI / 180) * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y - Math.Cos((90.0 - angle + 45.0) * Math.PI / 180) * l.PE.StrokeWidth));
                            }
                            graphics.FillPolygon(new SolidBrush(fillLineColor), diamond);
                            break;

                        // Flat and Square add nothing beyond the pen's own caps.
                        case LineCapStyle.Flat:
                            break;

                        // Round: a circle of diameter equal to the stroke width, centered on the
                        // original end point.
                        case LineCapStyle.Round:
                            float diameter = l.PE.StrokeWidth * 1f;
                            graphics.FillEllipse(new SolidBrush(fillLineColor), l.p2.X - (diameter / 2), l.p2.Y - (diameter / 2), diameter, diameter);
                            break;

                        // RoundAnchor: a circle of radius equal to the stroke width, twice the
                        // Round cap's size.
                        case LineCapStyle.RoundAnchor:
                            diameter = l.PE.StrokeWidth * 1f;
                            graphics.FillEllipse(new SolidBrush(fillLineColor), l.p2.X - diameter, l.p2.Y - diameter, diameter * 2, diameter * 2);
                            break;

                        case LineCapStyle.Square:
                            break;

                        // SquareAnchor: a 2w × 2w square whose front edge passes through the tip.
                        // Rightward with width 2 and tip (12,0) the corners are (12,-2), (8,-2),
                        // (8,2) and (12,2).
                        case LineCapStyle.SquareAnchor:
                            PointF[] rec = new PointF[4];
                            if (l.p2.X < l.p1.X)
                            {
                                rec[0] = new PointF((float)(arrowTip.X + Math.Sin((90.0 - angle - 90) * Math.PI / 180) * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y + Math.Cos((90.0 - angle - 90) * Math.PI / 180) * l.PE.StrokeWidth));
                                rec[1] = new PointF((float)(rec[0].X + Math.Sin((90.0 - angle) * Math.PI / 180) * l.PE.StrokeWidth * 2.0),
                                            (float)(rec[0].Y + Math.Cos((90.0 - angle) * Math.PI / 180) * l.PE.StrokeWidth * 2.0));
                                rec[2] = new PointF((float)(rec[1].X + Math.Sin((90.0 - angle + 90) * Math.PI / 180) * l.PE.StrokeWidth * 2.0),
                                            (float)(rec[1].Y + Math.Cos((90.0 - angle + 90) * Math.PI / 180) * l.PE.StrokeWidth * 2.0));
                                rec[3] = new PointF((float)(arrowTip.X + Math.Sin((90.0 - angle + 90.0) * Math.PI / 180) * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y + Math.Cos((90.0 - angle + 90.0) * Math.PI / 180) * l.PE.StrokeWidth));
                            }
                            else
                            {
                                rec[0] = new PointF((float)(arrowTip.X - Math.Sin((90.0 - angle - 90) * Math.PI / 180) * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y - Math.Cos((90.0 - angle - 90) * Math.PI / 180) * l.PE.StrokeWidth));
                                rec[1] = new PointF((float)(rec[0].X - Math.Sin((90.0 - angle) * Math.PI / 180) * l.PE.StrokeWidth * 2.0),
                                            (float)(rec[0].Y - Math.Cos((90.0 - angle) * Math.PI / 180) * l.PE.StrokeWidth * 2.0));
                                rec[2] = new PointF((float)(rec[1].X - Math.Sin((90.0 - angle + 90) * Math.PI / 180) * l.PE.StrokeWidth * 2.0),
                                            (float)(rec[1].Y - Math.Cos((90.0 - angle + 90) * Math.PI / 180) * l.PE.StrokeWidth * 2.0));
                                rec[3] = new PointF((float)(arrowTip.X - Math.Sin((90.0 - angle + 90.0) * Math.PI / 180) * l.PE.StrokeWidth),
                                            (float)(arrowTip.Y - Math.Cos((90.0 - angle + 90.0) * Math.PI / 180) * l.PE.StrokeWidth));
                            }

                            graphics.FillPolygon(new SolidBrush(fillLineColor), rec);
                            break;

                        // Triangle: the base spans half a width each side of the original end
                        // point, perpendicular to the line, and the apex is the tip. Rightward
                        // with width 2 this gives (10,-1), (10,1) and (12,0).
                        case LineCapStyle.Triangle:
                            PointF[] arrow = new PointF[3];
                            if (l.p2.X < l.p1.X)
                            {
                                arrow[0] = arrowTip;
                                arrow[1] = new PointF((float)(l.p2.X + Math.Sin((90.0 - angle - 90) * Math.PI / 180) * l.PE.StrokeWidth / 2.0),
                                            (float)(l.p2.Y + Math.Cos((90.0 - angle - 90) * Math.PI / 180) * l.PE.StrokeWidth / 2.0));
                                arrow[2] = new PointF((float)(l.p2.X + Math.Sin((90.0 - angle + 90) * Math.PI / 180) * l.PE.StrokeWidth / 2.0),
                                            (float)(l.p2.Y + Math.Cos((90.0 - angle + 90) * Math.PI / 180) * l.PE.StrokeWidth / 2.0));
                            }
                            else
                            {
                                arrow[0] = arrowTip;
                                arrow[1] = new PointF((float)(l.p2.X - Math.Sin((90.0 - angle - 90) * Math.PI / 180) * l.PE.StrokeWidth / 2.0),
                                            (float)(l.p2.Y - Math.Cos((90.0 - angle - 90) * Math.PI / 180) * l.PE.StrokeWidth / 2.0));
                                arrow[2] = new PointF((float)(l.p2.X - Math.Sin((90.0 - angle + 90) * Math.PI / 180) * l.PE.StrokeWidth / 2.0),
                                            (float)(l.p2.Y - Math.Cos((90.0 - angle + 90) * Math.PI / 180) * l.PE.StrokeWidth / 2.0));
                            }
                            graphics.FillPolygon(new SolidBrush(fillLineColor), arrow);
                            break;
                    }
        }
        #endregion

        #region Draw Image
        /// <summary>
        /// Draws an image into its bounds in one of three fit styles. Other fit styles draw
        /// nothing.
        /// </summary>
        public void Draw(ChartImage chartImage)
		{
            Image image = chartImage.image;
            switch(chartImage.FitStyle)
            {
                // Tiled: a texture brush fills the bounds. The wrap mode comes from the paint
                // element when there is one, otherwise Tile.
                case ImageFitStyle.Tiled:
                    System.Drawing.Drawing2D.WrapMode wrap = System.Drawing.Drawing2D.WrapMode.Tile;
                    if (chartImage.PE != null)
                           wrap = chartImage.PE.ImageWrapMode;

                    using (TextureBrush textureBrush = new TextureBrush(image,wrap))
                    {
                        graphics.FillRectangle(textureBrush, chartImage.bounds);
                    }
                    break;

                // StretchedFit: the whole image is scaled into the bounds.
                case ImageFitStyle.StretchedFit:
                    graphics.DrawImage(chartImage.image,
                        chartImage.bounds,
                        0,
                        0,
                        chartImage.image.Width,
                        chartImage.image.Height, GraphicsUnit.Pixel);
		            break;

	            case ImageFitStyle.Centered:
                    int left;
                    int top;
                    int width;
                    int height;
                  
                    // Centered: the image's center is placed on the bounds' center. For bounds
                    // (0,0,100,50) and a 40 × 80 image, left = 30 and top = -15.
                    left = chartImage.bounds.Left + chartImage.bounds.Width/2 - chartImage.image.Width/2;
                    top  = chartImage.bounds.Top  + chartImage.bounds.Height/2 - chartImage.image.Height/2;

                    // The destination is limited to the smaller of bounds and image size. In the
                    // example above that is 40 × 50.
                    width  = Math.Min( chartImage.bounds.Width, chartImage.image.Width );
                    height = Math.Min( chartImage.bounds.Height, chartImage.image.Height );

                    // The clip is narrowed to the bounds so the overhang is cut off, then the
                    // saved clip is put back with Replace.
                    Region clipRegion = graphics.Clip;
                    graphics.SetClip(chartImage.bounds);

                    graphics.DrawImageUnscaled( chartImage.image, new Rectangle( left,
                                                                                  top,
                                                                                  width,
                                                                                  height ) );

                    graphics.SetClip( clipRegion, CombineMode.Replace );
					break;
            }
        }
        #endregion

        /// <summary>
        /// Applies drawing state for the primitives that follow, in this order: optional clip
        /// reset, then a clip path or clip rectangle, rendering mode, optional transform reset, an
        /// appended transform, and the text-clipping flag. The state persists until another context
        /// changes it.
        /// </summary>
        public void Draw(GraphicsContext gc)
        {
			// The reset happens before any new clip is set, so one context can clear the old clip
			// and set a new one.
			if(gc.GetResetClip())
			{
                this.graphics.ResetClip();
                useClip = false;
			}

            // A clip path takes priority over clip bounds and leaves clipRect and useClip as they
            // were, so Draw(Box) does not see it.
            if(gc.ClipPath != null)
            {
                this.graphics.SetClip(gc.ClipPath);
            }
            else
            {
                Rectangle clip = gc.GetClipBounds();
                // Only a rectangle with positive width and height is applied. Empty bounds leave
                // the current clip as it is.
                if(clip.Width > 0 && clip.Height > 0)
                    {
                        this.graphics.SetClip(clip);
                        clipRect = clip;
                        useClip = true;
                    }
                }

			// The smoothing mode changes only when the context says to apply it.
			if (gc.ApplyRenderingMode())
            {
				this.graphics.SmoothingMode = gc.GetRenderingMode();
            }

			// The reset comes before the multiply, so a context can replace the transform instead
			// of adding to it.
			if (gc.ResetTransform)
            {
                this.graphics.ResetTransform();
            }
			
			// Append applies the context transform after the existing one.
			if (gc.Transform != null)
			{
                this.graphics.MultiplyTransform(gc.Transform, MatrixOrder.Append);
			}
			    
			// Overwritten on every context, so a context without ClipText turns forced text
			// clipping off.
			ClippingText = gc.ClipText;
        }

        #region Draw Ellipse
        /// <summary>
        /// Draws an ellipse from e.p1 as top-left corner and e.p2 used as width and height, not as
        /// a second corner. Image fills are clipped to the ellipse. Other fills use the paint
        /// element's brush and are followed by a one-pixel-inset outline. A Raise gradient fills
        /// with a lightened highlight brush instead. With no paint element nothing is drawn.
        /// </summary>
        public void Draw(Ellipse e)
        {
            if (e.PE != null)
            {
                if ( e.PE.FillGradientStyle != GradientStyle.Raise )
                {
                    // Image fills are drawn through a clip intersected with the ellipse, so the
                    // image is cut to the round shape.
                    if(e.PE.ElementType == PaintElementType.Image && e.PE.FillImage != null)
                    {
                        this.drawPath = new GraphicsPath();
                        this.drawPath.AddEllipse(e.p1.X, e.p1.Y, e.p2.X, e.p2.Y);

                        Region clipRegion = this.graphics.Clip;
                           
                        this.graphics.SetClip(this.drawPath, CombineMode.Intersect);

                        switch(e.PE.ImageFitStyle)
                        {
                            case ImageFitStyle.Tiled:
                                this.fillBrush = PaintElement.GetBrush(e.PE, this.drawPath);
                                this.graphics.FillPath(this.fillBrush, this.drawPath);
                                break;

                            case ImageFitStyle.StretchedFit:
                                GraphicsUnit unit = GraphicsUnit.Pixel;
                                // StretchedFit scales the whole image into the ellipse's bounding
                                // box.
                                this.graphics.DrawImage(e.PE.FillImage,
                                        new Rectangle(e.p1, new Size(e.p2.X, e.p2.Y)),
                                        e.PE.FillImage.GetBounds(ref unit),
                                        GraphicsUnit.Pixel);
                                break;

                            case ImageFitStyle.Centered:
                                // Centered places the image's center on the box center at its
                                // natural size.
                                this.graphics.DrawImage(e.PE.FillImage, e.p1.X + ( e.p2.X - e.PE.FillImage.Width ) / 2,
                                                          e.p1.Y + ( e.p2.Y - e.PE.FillImage.Height ) / 2,
                                                          e.PE.FillImage.Width, e.PE.FillImage.Height);
                                break;
                        }
						
						// The clip saved before the image is put back.
						this.graphics.Clip = clipRegion;
                    }
                    else
                    {
                        // The brush covers the ellipse's bounding box. The shared transparent
                        // brush is neither used nor disposed.
                        this.fillBrush = PaintElement.GetBrush( e.PE, new Rectangle( e.p1.X, e.p1.Y, e.p2.X, e.p2.Y ) );
                        if ( this.fillBrush != Brushes.Transparent )
                        {
                            // A zero or negative size is skipped, and ArgumentException from GDI+
                            // is swallowed. The brush is released in finally unless it is a
                            // CustomBrush.
                            try
                            {
                                // Ensure the size is not zero, causes visual corruption
                                if(e.p2.X > 0 && e.p2.Y > 0)
                                    this.graphics.FillEllipse(this.fillBrush, e.p1.X, e.p1.Y, e.p2.X, e.p2.Y);
                            }
                            catch(ArgumentException)
                            {
                            }
                            finally
                            {
                                if ( e.PE == null || 
                                     e.PE.ElementType != PaintElementType.CustomBrush )
                                {
                                    this.fillBrush.Dispose();
                                }
                            }
                        }
                    }

                    // The outline is skipped for a Transparent color or zero width.
                    Color lineColor = Color.FromArgb( e.PE.StrokeOpacity, e.PE.Stroke );
                    if ( lineColor != Color.Transparent && e.PE.StrokeWidth > 0)
                    {
                        this.linePen = GetLinePen(lineColor, e.PE.StrokeWidth, e.lineStyle, e.PE.StrokeAlignment);
                        try
                        {
                            // The outline is inset one pixel on each side. Box (0,0,20,10) is
                            // stroked as (1,1,18,8).
                            this.graphics.DrawEllipse(this.linePen, e.p1.X + 1, e.p1.Y + 1, e.p2.X - 2, e.p2.Y - 2 );
                        }
                        catch(Exception)
                        {
                        }
                        finally
                        {
                            this.linePen.Dispose();
                        }
                    }
                }
                else
                {
                    // Raise: the fill color lightened by 50 feeds a highlight brush, which
                    // replaces the normal fill. No outline is drawn on this path.
                    this.drawPath = new GraphicsPath();
                    try
                    {
                        this.drawPath.AddEllipse(e.p1.X, e.p1.Y, e.p2.X, e.p2.Y);
                        Color sampleColor = Color.FromArgb( e.PE.FillOpacity, e.PE.Fill );
                        this.fillBrush = PaintElement.GetHilightBrush( e.PE, this.drawPath, MiscFunctions.LightenColor( sampleColor, 50 ) );
                        this.graphics.FillEllipse( this.fillBrush, e.p1.X, e.p1.Y, e.p2.X, e.p2.Y );
                    }
                    catch(ArgumentException)
                    {
                    }
                    finally
                    {
                        this.fillBrush.Dispose();
                        this.drawPath.Dispose();
                    }
                }
            }
            else
            {
                if(e.PE != null && e.PE.Fill != Color.Transparent)
                {
                    this.fillBrush = new SolidBrush( e.PE.Fill );

                    try
                    {
                        this.graphics.FillEllipse(this.fillBrush, e.p1.X, e.p1.Y, e.p2.X, e.p2.Y);
                    }
                    catch(ArgumentException)
                    {
                    }
                    finally
                    {
                        this.fillBrush.Dispose();
                    }
                }
            }
        }
        #endregion

        #region Draw Box
        /// <summary>
        /// Draws a rounded rectangle: one arc per corner joined by straight edges into a closed
        /// path. The path is filled (image fills through WIC386Fix), optionally given a Raise
        /// highlight, and stroked.
        /// </summary>
        public void Draw(Box b, int roundness)
        {
            Rectangle rect = new Rectangle(b.rect.X, b.rect.Y, b.rect.Width, b.rect.Height);
            // The corner radius is capped at a third of the shorter side. A 90 × 30 box with
            // roundness 20 gets 10.
            roundness = Math.Min(Math.Min(rect.Width, rect.Height) / 3, roundness);
            Rectangle midRect = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
            // Shrinking by the radius on every side marks where the straight edges begin.
            midRect.Inflate(-roundness, -roundness);
            this.drawPath = new GraphicsPath();

            // Each corner arc sits in a square of side 2 × radius placed in its corner of the box.
            // With radius 10 the top-left arc box is (x, y, 20, 20).
            Rectangle arc1 = new Rectangle(rect.X, rect.Y, (midRect.X - rect.X) * 2, (midRect.Y - rect.Y) * 2);
            Rectangle arc2 = new Rectangle(midRect.Right - (rect.Right - midRect.Right),
                rect.Y, (rect.Right - midRect.Right) * 2, (midRect.Y - rect.Y) * 2);
            Rectangle arc3 = new Rectangle(midRect.Right - (rect.Right - midRect.Right),
                                            midRect.Bottom - (rect.Bottom - midRect.Bottom),
                                            (rect.Right - midRect.Right) * 2,
                                            (rect.Bottom - midRect.Bottom) * 2);
            Rectangle arc4 = new Rectangle(rect.X, midRect.Bottom - (rect.Bottom - midRect.Bottom),
                                            (midRect.X - rect.X) * 2,
                                            (rect.Bottom - midRect.Bottom) * 2);

            // Path order: top-left arc (180 to 270), top edge, top-right arc, right edge,
            // bottom-right arc, bottom edge, bottom-left arc, then close.
            this.drawPath.AddArc(arc1, 180, 90);
            this.drawPath.AddLine(arc1.X + arc1.Width / 2, arc1.Y, arc2.X + arc2.Width / 2, arc2.Y);
            this.drawPath.AddArc(arc2, 270, 90);
            this.drawPath.AddLine(arc2.Right, arc2.Y + arc2.Height / 2, arc3.Right, arc3.Y + arc3.Width / 2);
            this.drawPath.AddArc(arc3, 0, 90);
            this.drawPath.AddLine(arc3.X + arc3.Width / 2, arc3.Bottom, arc4.X + arc4.Width / 2, arc4.Bottom);
            this.drawPath.AddArc(arc4, 90, 90);
            this.drawPath.CloseFigure();

            if (b.PE != null)
            {
                // The paint element's brush is used for visible or custom fills. A Transparent
                // fill gets a new transparent brush, so the FillPath below paints nothing visible.
                if (b.PE.Fill != Color.Transparent || b.PE.ElementType == PaintElementType.CustomBrush)
                {
                    this.fillBrush = PaintElement.GetBrush(b.PE, rect);
                }
                else
                {
                    this.fillBrush = new SolidBrush(b.PE.Fill);
                }
            }
            else
            {
                this.fillBrush = new SolidBrush(Color.Transparent);
            }

            // Image fills go through WIC386Fix, which clips to the rounded path before filling.
            if ( b.PE != null && b.PE.ElementType == PaintElementType.Image &&
                b.PE.FillImage != null )
			{
				WIC386Fix(b);
			}
			else			
				this.graphics.FillPath(this.fillBrush, drawPath);

            // Clean up
            if ( b.PE == null || 
                 b.PE.ElementType != PaintElementType.CustomBrush )
            {
                this.fillBrush.Dispose();
            }

            // Raise: the highlight brush is brightened by a fifth of the fill's average RGB. Here
            // a null Path gives borderCorrect false.
            if (b.PE != null && b.PE.FillGradientStyle == GradientStyle.Raise)
            {
                
                Color sampleColor = Color.FromArgb(b.PE.FillOpacity, b.PE.Fill);
                bool borderCorrect;
                // borderCorrect is true only when the Path text does not contain "Border".
                if (b.Path != null)
                    borderCorrect = (b.Path.IndexOf("Border") < 0);
                else
                    borderCorrect = false;

                int averageColor = (sampleColor.R + sampleColor.G + sampleColor.B) / 3;
                int scale = averageColor / 5;
                Color brightenColor = MiscFunctions.BrightenColor(sampleColor, scale); 
                
                // The highlight brush is released and the field cleared, so the cleanup below
                // skips it.
                this.fillBrush = PaintElement.GetHilightBrush(b.PE, drawPath, brightenColor, borderCorrect );
                this.graphics.FillPath(this.fillBrush, this.drawPath);
                this.fillBrush.Dispose();
                this.fillBrush = null;
            }
            
            // The outline is drawn last over the fill and highlight, and only with a positive
            // width and a non-Transparent stroke.
            if (b.PE != null && b.PE.StrokeWidth > 0 && b.PE.Stroke != Color.Transparent)
            {
                Color lineColor = Color.FromArgb(b.PE.StrokeOpacity, b.PE.Stroke);
                this.linePen = GetLinePen(lineColor, b.PE.StrokeWidth, b.lineStyle, b.PE.StrokeAlignment);
                this.graphics.DrawPath(this.linePen, drawPath);
                this.linePen.Dispose();
            }
            
            // Final release of the path and any brush or pen the fields still hold.
            if (drawPath != null)
                drawPath.Dispose();

            if (this.fillBrush != null && (b.PE == null || b.PE.ElementType != PaintElementType.CustomBrush))
                this.fillBrush.Dispose();

            if (this.linePen != null)
                this.linePen.Dispose();
		}
		#endregion
		
		/// <summary>
		/// Fills the current drawPath with the paint element's image brush while the clip is
		/// limited to that path. The saved clip is restored. The caller must set drawPath first and
		/// dispose fillBrush afterwards. Fit styles other than the three listed draw nothing.
		/// </summary>
		internal void WIC386Fix(Box b)
		{
			Region saveClip = graphics.Clip;
			graphics.SetClip(drawPath);
			// All three fit styles take the same route, and GetBrush builds the brush from the
			// paint element and the path.
			switch(b.PE.ImageFitStyle)
			{
				case ImageFitStyle.Tiled:
				case ImageFitStyle.StretchedFit:
				case ImageFitStyle.Centered:
					fillBrush = PaintElement.GetBrush(b.PE, drawPath);
					graphics.FillPath(this.fillBrush,drawPath);
					break;
			}
			graphics.Clip = saveClip;
		}


        #region Draw Box
        /// <summary>
        /// Draws a plain filled, optionally highlighted and outlined rectangle. A skin element
        /// overrides all of this. Boxes whose effective corner radius exceeds 3 are handed to the
        /// rounded version. The rectangle is first cut to the last rectangular clip.
        /// </summary>
        public void Draw(Box b)
        {
            // Don't try to draw the box if it's so small the int overflows,
            // causes multiple problems.
            if(b.rect.Width * b.rect.Height < 2)
                return;

            // The product test rejects boxes of area below 2, such as 1 × 1 or anything with zero
            // or negative width. The brush field is cleared so no earlier brush is reused.
            this.fillBrush = null;

            Rectangle rect = new Rectangle(b.rect.X, b.rect.Y, b.rect.Width, b.rect.Height);

            if (b.Roundness > 0)
            {
                // The radius is capped at a third of the shorter side. A 30 × 30 box with
                // roundness 20 gets 10, which exceeds 3 and goes to the rounded version. Roundness
                // 3 or less draws square corners.
                int roundness = Math.Min(Math.Min(rect.Width, rect.Height) / 3, b.Roundness);
                if (roundness > 3)
                {
                    // The uncapped roundness is passed on, and the rounded version applies the
                    // same cap again.
                    Draw(b, b.Roundness);
                    return;
                }
            }

            // The box is cut to the last rectangular clip from a GraphicsContext, so fill,
            // highlight and outline follow the visible part.
            if(this.useClip)
                {
                rect = Rectangle.Intersect(rect, this.clipRect);
                }
			
			// A skin element replaces all paint element drawing. Only Stretched draws, using the
			// uncut box. TileX and TileY draw nothing, and the method returns in every case.
			if (b.SE != null)
			{
				switch( b.SE.Tile )
				{
					case SkinTile.Stretched:
						{
							this.drawPath =  new GraphicsPath();
							drawPath.AddRectangle(b.rect);
							// The skin image is wrapped in a temporary PaintElement so GetBrush
							// can build an image brush over the box.
							PaintElement PE = new PaintElement(b.SE.Image);
							this.graphics.FillPath( PaintElement.GetBrush(PE, b.rect), drawPath);
						}
						break;
					case SkinTile.TileX:
						break;
					case SkinTile.TileY:
					break;
				}
				return;
			}
			
            if (b.PE != null)
            {
                // The brush covers the clipped rectangle.
                this.fillBrush = PaintElement.GetBrush(b.PE, rect);

                if (this.fillBrush != null && this.fillBrush != Brushes.Transparent)
                {
                    try
                    {
                        // Image fills go through WIC386Fix with a rectangle path. Boxes at least
                        // two pixels each way use FillRectangle.
                        if (b.PE.ElementType == PaintElementType.Image && b.PE.FillImage != null)
                        {
			                this.drawPath = new GraphicsPath();
                            drawPath.AddRectangle(rect);
                            WIC386Fix(b);
                        }
                        else if(rect.Height > 1 && rect.Width > 1)
                        this.graphics.FillRectangle(this.fillBrush, rect);
						else if(rect.Height == 1 || rect.Width == 1)
						{
							// A box one pixel thin is drawn as a line from the top-left corner to
							// Right/Bottom, which are X + Width and Y + Height. Any drawing error
							// in this block is swallowed.
							Pen p = new Pen(fillBrush,1);
							graphics.DrawLine(p,new Point(rect.Left, rect.Top),new Point(rect.Right, rect.Bottom));
							p.Dispose();
						}
                    }
                    catch{}

                    // Non-CustomBrush brushes are disposed after the fill.
                    if ( b.PE == null ||
                         b.PE.ElementType != PaintElementType.CustomBrush )
                    {
                        this.fillBrush.Dispose();
                    }

                }
                // Raise highlight painted over the fill. Here a null Path gives borderCorrect
                // true, unlike the rounded version.
                if (b.PE.FillGradientStyle == GradientStyle.Raise)
                {
			        this.drawPath = new GraphicsPath();
			        drawPath.AddRectangle(rect);
                    Color sampleColor = Color.FromArgb( b.PE.FillOpacity, b.PE.Fill );
                    bool borderCorrect;
                    if (b.Path != null)
                        borderCorrect = ( b.Path.IndexOf("Border") < 0 );
                    else
                        borderCorrect = true;
					
                	Color fill = b.PE.Fill;

				  // The brighten amount comes from the fill's RGB average. Fill (250, 250, 250)
				  // gives 250, so the amount is 50, while the brightened color keeps the
				  // opacity-adjusted alpha.
				  int averageColor = ( fill.R + fill.G + fill.B ) / 3;
				  int scale        = averageColor / 5;
				  Color brightenColor = MiscFunctions.BrightenColor( sampleColor, scale ); 

                    this.fillBrush = PaintElement.GetHilightBrush( b.PE, drawPath, brightenColor, borderCorrect );
                    this.graphics.FillRectangle(this.fillBrush, rect );
                    this.fillBrush.Dispose();
                    drawPath.Dispose();
                }
                // The outline is drawn last, and drawing errors are written to debug output
                // instead of being raised.
                if ( b.PE.StrokeWidth > 0 && b.PE.Stroke != Color.Transparent)
                {
                    Color lineColor = Color.FromArgb( b.PE.StrokeOpacity, b.PE.Stroke );
                    this.linePen = GetLinePen(lineColor, b.PE.StrokeWidth, b.lineStyle, b.PE.StrokeAlignment);

                    try
                    {
                        this.graphics.DrawRectangle(this.linePen, rect);
                    }
                    catch(Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                    }
                    this.linePen.Dispose();
                 }
			}
        }
        #endregion

        #region Draw Arc
        /// <summary>
        /// Strokes an arc on the circle of the given center and radius.
        /// </summary>
        public void Draw(Arc a)
        {   
		  Color lineColor = Color.FromArgb( a.PE.StrokeOpacity, a.PE.Stroke );
		  
            this.linePen = GetLinePen(lineColor, a.PE.StrokeWidth, a.lineStyle, a.PE.StrokeAlignment);
            // The start angle is negated and the sweep passed unchanged. Start 30 with sweep 60
            // runs from -30 to 30 degrees in GDI+ terms, clockwise on a y-down surface.
            this.graphics.DrawArc(this.linePen, a.Center.X - a.Radius, a.Center.Y - a.Radius, a.Radius * 2, a.Radius * 2, -a.startAngle, a.angleSweep);
            this.linePen.Dispose();
        }
        #endregion

        #region Draw Path
        /// <summary>
        /// Draws a prepared GraphicsPath in one of several modes. A highlighted path gets its
        /// highlight fill and a one-pixel outline. A path with its own brush is filled, outlined or
        /// both. A path without a brush is stroked with the paint element's pen and, unless
        /// outline-only, closed and filled with the paint element's brush.
        /// </summary>
        public void Draw(Path path)
        {
		  // Highlight mode ignores the path's own brush and paint element.
		  if(path.Highlighted)
		  {
			  using (SolidBrush highlightBrush = new SolidBrush( path.HighlightPE.Fill ))
				  graphics.FillPath(highlightBrush,path.GraphicsPath);
		  
			  using (Pen highlightPen = new Pen( path.HighlightPE.Stroke, 1 ))
				  graphics.DrawPath(highlightPen,path.GraphicsPath);
		  }
		  else
		  {
			  if(path.Brush != null)
			  {
				  // Outline-only with a brush: a zero-width pen made from the brush is recolored
				  // to Transparent before drawing.
				  if(path.OutlineOnly)
				  {
				  Pen outlinePen = new Pen(path.Brush, 0);
				  outlinePen.Color = Color.Transparent;
				  graphics.DrawPath(outlinePen, path.GraphicsPath);
				  outlinePen.Dispose();
			  }
				  else
				  {
					  // Fill-only mode skips paths whose brush is a PathGradientBrush and draws
					  // nothing for them.
					  if(!path.Outline)
					  {
						  if(path.Brush as PathGradientBrush != null)
							  return;

						  graphics.FillPath(path.Brush, path.GraphicsPath);
					  }
					  else
					  {
						  // 3D heat map paths are closed first so each cell is filled and outlined
						  // as a closed shape.
						  if(path.Chart == ChartType.HeatMapChart3D)
							  path.GraphicsPath.CloseAllFigures();

						  // A path gradient is replaced on the path itself by a vertical linear
						  // gradient over the same rectangle, from the center color to the first
						  // surround color.
						  PathGradientBrush pgBrush = path.Brush as PathGradientBrush;
						  if(pgBrush != null)
							  path.Brush = new LinearGradientBrush(pgBrush.Rectangle, pgBrush.CenterColor, pgBrush.SurroundColors[0], LinearGradientMode.Vertical);

                        // Fill first, then a one-pixel outline in the paint element's stroke color
                        // with its opacity.
                        graphics.FillPath(path.Brush, path.GraphicsPath);
                        Pen p = new Pen(Color.FromArgb(path.PE.StrokeOpacity, path.PE.Stroke), 1);

						  graphics.DrawPath(p, path.GraphicsPath);

						  p.Dispose();
					  }
				  }
			  }
			  else
			  {
				  // No brush, outline only: stroked with the paint element's pen and not filled.
				  if(path.OutlineOnly)
				  {
				    Color lineColor = Color.FromArgb( path.PE.StrokeOpacity, path.PE.Stroke );

				    using(linePen = GetLinePen(lineColor,
                                            path.PE.StrokeWidth,
									       path.LineStyle, path.PE.StrokeAlignment))
					   graphics.DrawPath(this.linePen,path.GraphicsPath);
				  }
				  else
				  {
                    GraphicsPath closedPath = path.GraphicsPath;
                    // Closing all figures changes the path object itself, so its later users get
                    // closed figures too.
                    closedPath.CloseAllFigures();

                    Color lineColor = Color.FromArgb(path.PE.StrokeOpacity, path.PE.Stroke);
                    using (linePen = GetLinePen(lineColor,
                                                path.PE.StrokeWidth,
                                                path.LineStyle, path.PE.StrokeAlignment))
                        graphics.DrawPath(this.linePen, closedPath);

                    // The fill is drawn after the outline. It is skipped only when the brush is a
                    // SolidBrush whose color equals Transparent.
                    this.fillBrush = PaintElement.GetBrush(path.PE, closedPath);

                    if (!(this.fillBrush is SolidBrush) || ((SolidBrush)this.fillBrush).Color != Color.Transparent)
                        this.graphics.FillPath(this.fillBrush, closedPath);

                    // Non-CustomBrush brushes are disposed after the fill.
                    if (path.PE == null ||
                        path.PE.ElementType != PaintElementType.CustomBrush)
				    {
					        fillBrush.Dispose();
				    }
				  }
			  }
		  }
        }
        #endregion

        #region Draw Callout
        public void Draw(Callout callout)
		{
            int    lineW        = 1;						// Width of callout outline.
            int    cornerR      = callout.CornerRadius;		// Radius of callout white space inner corner arc.

            // Radius of callout white space inner corner arc can not be bigger than half of the callout's min width or height.
            cornerR = Math.Max( lineW, Math.Min( cornerR, Math.Min( callout.BubbleRectangle.Width / 2, callout.BubbleRectangle.Height / 2 ) ) );

            // The corner radius is kept between 1 and half the bubble's shorter side. An 80 × 30
            // bubble with CornerRadius 20 gets 15. On a y-down surface tl, tl_left and tr lie on
            // or next to the bottom edge and bl, br on the top edge. The path below uses them in
            // that sense.
            Point tl      = new Point( callout.BubbleRectangle.Left  + cornerR, callout.BubbleRectangle.Bottom );
            Point tl_left = new Point( callout.BubbleRectangle.Left,            callout.BubbleRectangle.Bottom - cornerR );
            Point tl_top  = new Point( callout.BubbleRectangle.Left,            callout.BubbleRectangle.Top    + cornerR );
            Point bl      = new Point( callout.BubbleRectangle.Left+ cornerR,   callout.BubbleRectangle.Top );
            Point br      = new Point( callout.BubbleRectangle.Right- cornerR,  callout.BubbleRectangle.Top );
            Point br_top  = new Point( callout.BubbleRectangle.Right,           callout.BubbleRectangle.Top    + cornerR );
            Point br_btm  = new Point( callout.BubbleRectangle.Right,           callout.BubbleRectangle.Bottom - cornerR );
            Point tr      = new Point( callout.BubbleRectangle.Right - cornerR, callout.BubbleRectangle.Bottom );


            // The pointer side is chosen from where Origin lies. Below the bubble (larger Y) puts
            // the pointer base on the bottom edge, and above it puts the base on the top edge.
            // Left and right are checked only when neither applies. An Origin level with the
            // bubble on both axes gives no pointer.
            bool fromTop    = ( callout.Origin.Y > callout.BubbleRectangle.Bottom ) && ( callout.Origin.Y > callout.BubbleRectangle.Top );
            bool fromBottom = ( callout.Origin.Y < callout.BubbleRectangle.Bottom ) && ( callout.Origin.Y < callout.BubbleRectangle.Top );
            bool fromRight  = callout.Origin.X > callout.BubbleRectangle.Right;
            bool fromLeft   = callout.Origin.X < callout.BubbleRectangle.Left;

            Point left  = Point.Empty;
            Point right = Point.Empty;


            // The pointer base spans 3/8 to 5/8 of the edge. For bubble (100, 100, 80, 40) and
            // Origin (140, 200) it runs from (130, 140) to (150, 140).
            if ( fromTop )
            {
                left  = new Point( callout.BubbleRectangle.Left  + callout.BubbleRectangle.Width * 3 / 8, callout.BubbleRectangle.Bottom );
                right = new Point( callout.BubbleRectangle.Left  + callout.BubbleRectangle.Width * 5 / 8, callout.BubbleRectangle.Bottom );
            }
            else if ( fromBottom )
            {
                left  = new Point( callout.BubbleRectangle.Left  + callout.BubbleRectangle.Width * 3 / 8, callout.BubbleRectangle.Top );
                right = new Point( callout.BubbleRectangle.Left  + callout.BubbleRectangle.Width * 5 / 8, callout.BubbleRectangle.Top );
            }
            else if ( fromRight )
            {
                left  = new Point( callout.BubbleRectangle.Right,callout.BubbleRectangle.Top  + callout.BubbleRectangle.Height * 3 / 8 );
                right = new Point( callout.BubbleRectangle.Right,callout.BubbleRectangle.Top  + callout.BubbleRectangle.Height * 5 / 8 );
            }
            else if ( fromLeft )
            {
                left  = new Point( callout.BubbleRectangle.Left, callout.BubbleRectangle.Top  + callout.BubbleRectangle.Height * 3 / 8 );
                right = new Point( callout.BubbleRectangle.Left, callout.BubbleRectangle.Top  + callout.BubbleRectangle.Height * 5 / 8 );
            }

            using (GraphicsPath gp = new GraphicsPath())
            {
                // The pointer triangle goes in as its own figure before the bubble outline, so it
                // is stroked and filled with the same pen and brush.
                if (left != Point.Empty && right != Point.Empty)
                    gp.AddPolygon(new Point[] { callout.Origin, left, right });

                // Each corner arc lies in a square of side 2 × radius set into its corner of the
                // bubble.
                Rectangle tlRect = new Rectangle(callout.BubbleRectangle.Left, callout.BubbleRectangle.Top, cornerR * 2, cornerR * 2);
                Rectangle trRect = new Rectangle(callout.BubbleRectangle.Right - cornerR * 2, callout.BubbleRectangle.Top, cornerR * 2, cornerR * 2);
                Rectangle brRect = new Rectangle(callout.BubbleRectangle.Right - cornerR * 2, callout.BubbleRectangle.Bottom - cornerR * 2, cornerR * 2, cornerR * 2);
                Rectangle blRect = new Rectangle(callout.BubbleRectangle.Left, callout.BubbleRectangle.Bottom - cornerR * 2, cornerR * 2, cornerR * 2);

                // The bubble runs clockwise on screen: top edge, top-right arc, right edge,
                // bottom-right arc, bottom edge, bottom-left arc, left edge, top-left arc.
                gp.AddLine(bl, br);
                gp.AddArc(trRect, 270, 90);
                gp.AddLine(br_top, br_btm);
                gp.AddArc(brRect, 0, 90);
                gp.AddLine(tr, tl);
                gp.AddArc(blRect, 90, 90);
                gp.AddLine(tl_left, tl_top);
                gp.AddArc(tlRect, 180, 90);

                // A missing line style or paint element is replaced with a default on the callout
                // itself, so later draws reuse it.
                if (callout.LineStyle == null)
                    callout.LineStyle = new LineStyle();

				if (callout.PE == null)
					callout.PE = new PaintElement();

                // The stroke keeps its RGB and takes the alpha from StrokeOpacity.
                Color bubbleLineColor = Color.FromArgb(callout.PE.StrokeOpacity, callout.PE.Stroke.R, callout.PE.Stroke.G, callout.PE.Stroke.B);
                this.linePen = GetLinePen(bubbleLineColor, callout.PE.StrokeWidth, callout.LineStyle, callout.PE.StrokeAlignment);

                this.graphics.DrawPath(this.linePen, gp);


                // The brush is built even when no fill follows. The fill is skipped for
                // Transparent or Empty, and the brush is still disposed below unless it is a
                // CustomBrush.
                this.fillBrush = PaintElement.GetBrush(callout.PE, gp);

                if (callout.PE.Fill != Color.Transparent && callout.PE.Fill != Color.Empty)
                    this.graphics.FillPath(this.fillBrush, gp);


                if (callout.PE == null ||
                    callout.PE.ElementType != PaintElementType.CustomBrush)
                {
                    fillBrush.Dispose();
                }
            }
        }
		#endregion

        // Make sure that you don't have three sequential points that are collinear.
        #region Area
        private static double Area( Point[] simplePolygon )
        {
            // Signed area by the trapezoid rule: each edge adds (y1 + y2)(x1 - x2)/2. For (0,0),
            // (2,0), (2,2), (0,2) only the edge from (2,2) to (0,2) contributes, giving 4. The
            // reverse order gives -4.
            double result = 0;

            for(int i = 0; i < simplePolygon.Length; ++i)
            {
                double x1 = simplePolygon[i].X;
                double y1 = simplePolygon[i].Y;

                // The modulo closes the polygon by pairing the last vertex with the first.
                double x2 = simplePolygon[(i+1)%simplePolygon.Length].X;
                double y2 = simplePolygon[(i+1)%simplePolygon.Length].Y;

                result += ( (y1 + y2) * (x1-x2) ) / 2.0;
            }

            return result;
        }
        #endregion

        #region Draw GraphicsPath with PaintElement
        /// <summary>
        /// Draws a GraphicsPath using a paint element. Without one it draws a one-pixel black
        /// outline. Otherwise it strokes the path with a pen built from the element's stroke,
        /// opacity and width.
        /// </summary>
        public void Draw( PaintElement PE, GraphicsPath gpath )
        {
            if(gpath != null)
            {
                // Pens.Black is a shared system pen, so it is neither created nor disposed here.
                if(PE == null)
                {
                    graphics.DrawPath( Pens.Black, gpath );
                    return;
                }

                // All per-call brush and pen fields are cleared on entry, so nothing from a
                // previous call is drawn or disposed again.
                SolidFillBrush = null;
                ImageBrush = null;
                HatchBrush = null;
                GradientBrush = null;
                StrokePen = null;
                ExtraBrush = null;

                // The stroke pen keeps the element's RGB, takes its alpha from StrokeOpacity and
                // its width from StrokeWidth.
                StrokePen = new Pen( Color.FromArgb( PE.StrokeOpacity,
				                                     PE.Stroke ),
                                     PE.StrokeWidth );

                if(SolidFillBrush != null)
                {
                    graphics.FillPath(SolidFillBrush, gpath);
                    SolidFillBrush.Dispose();
                }

                if(ImageBrush != null)
                {
                    graphics.FillPath(ImageBrush, gpath);
                    ImageBrush.Dispose();
                }

                if(HatchBrush != null)
                {
                    graphics.FillPath(HatchBrush, gpath);
                    HatchBrush.Dispose();
                }

                if(GradientBrush != null)
                {
                    graphics.FillPath(GradientBrush, gpath);
                    GradientBrush.Dispose();
                }

                if(ExtraBrush != null)
                {
                    graphics.FillPath(ExtraBrush, gpath);
                    GradientBrush.Dispose();
                }

                // The stroke is drawn after any fills so the outline stays on top, and the pen is
                // released at once.
                if(StrokePen != null)
                {
                    graphics.DrawPath(StrokePen, gpath);
                    StrokePen.Dispose();
                }
            }
		}
		#endregion
    }
}
