/*
 * Draws chart primitives (wedges, text, polylines, polygons, symbols, point sets, lines, images,
 * ellipses, boxes, arcs, paths and callouts) through one GraphicsImage backend. Setting G picks
 * that backend: GraphicsSvg when an SvgContainer is attached, GraphicsFlash when a FlashContainer
 * is attached, plain GraphicsImage otherwise, so containers must be assigned first. Most Draw
 * overloads build pens with GetLinePen and brushes with PaintElement.GetBrush, draw, then dispose
 * what they made while leaving CustomBrush brushes alive. Draw(GraphicsContext) sets the clip,
 * smoothing, transform, clipRect, useClip and ClippingText state that later Box, Polyline and Text
 * draws read. Text drawing pushes a rotate and flip transform for the duration of one call, and
 * best-fit font sizing searches in 15% steps.
 */
namespace Infragistics.UltraChart.Render {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core.Util;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// The linePen, fillBrush, drawPath and fillPen fields are shared scratch objects that many
	/// Draw overloads reassign rather than keeping locals, so each call overwrites what the
	/// previous one left there; Dispose releases whatever they hold at that moment.
	/// </summary>
	[ComVisible(true)]
	public sealed class IFGGraphics2D : IDisposable
	{
		internal const int MAX_UNIT = 1073741951;
		internal const int MIN_UNIT = -1073741951;
		/// <summary>
		/// Point-size bounds used by the parameterless FindBestFitFont overloads; the search never
		/// steps below 6.5 pt, stops growing past 100 pt, and the final result is clamped into this
		/// range.
		/// </summary>
		internal const float FONT_SIZE_MINIMUM = 6.5f;
		internal const float FONT_SIZE_MAXIMUM = 100;

		/// <summary>
		/// Backing store for ClippingText. Draw(GraphicsContext) overwrites it from gc.ClipText,
		/// and both bounded text methods then clip even when the label style itself does not ask
		/// for clipping.
		/// </summary>
		bool _ClippingText = false;

		/// <summary>
		/// When non-null at the time G is set, the backend becomes GraphicsSvg; Polyline and
		/// PointSet drawing also emit per-point hover areas through it.
		/// </summary>
		private SvgContainer svgContainer;
		/// <summary>
		/// Flash counterpart of svgContainer; it is only consulted when svgContainer is null,
		/// because the G setter checks SVG first.
		/// </summary>
		private FlashContainer flashContainer;
		/// <summary>
		/// The active backend that every drawing call goes through; it stays null until G is
		/// assigned, so G must be set before any Draw overload that touches it.
		/// </summary>
		private GraphicsImage graphics;
		/// <summary>
		/// Last positive clip rectangle recorded by Draw(GraphicsContext); Draw(Box) intersects
		/// with it when useClip is set, and Polyline inflates it before handing it to the Clipper.
		/// </summary>
		private Rectangle clipRect;
		/// <summary>
		/// True only after Draw(GraphicsContext) applied a positive clip rectangle; a clip reset
		/// sets it back to false, while a path clip leaves it untouched.
		/// </summary>
		private bool useClip;
		private Pen linePen;
		private Brush fillBrush;
		private GraphicsPath drawPath;
		private Pen fillPen;
		/// <summary>
		/// These six fields are used only by Draw(PaintElement, GraphicsPath), which clears and
		/// refills them on every call.
		/// </summary>
		private Brush SolidFillBrush;
		private Brush ImageBrush;
		private Brush HatchBrush;
		private Brush GradientBrush;
		private Pen StrokePen;
		private Brush ExtraBrush;

		#region ClippingText

        private  bool ClippingText {
			get { return this._ClippingText; }
			set { this._ClippingText = value; }
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Releases the backend and the four shared scratch objects; several Draw overloads dispose
		/// these themselves, so Dispose may reach objects already released by an earlier draw.
		/// </summary>
		public void Dispose() 
		{
            if (this.graphics != null) this.graphics.Dispose();
			if ( this.linePen != null )		this.linePen.Dispose();
			if ( this.fillBrush != null )	this.fillBrush.Dispose();
			if ( this.drawPath != null )	this.drawPath.Dispose();
			if ( this.fillPen != null )		this.fillPen.Dispose();
		}
		#endregion

		// USED WHEN WORKING WITH GRAPHICSSVG.
		internal SvgContainer SvgContainer
		{
			// Must be assigned before G, because the G setter reads this field only at the moment
			// it builds the backend.
			get { return this.svgContainer; }
			set { this.svgContainer = value; }
		}

        // USED WHEN WORKING WITH GRAPHICSFLASH.
        internal FlashContainer FlashContainer
        {
            get { return this.flashContainer; }
            set { this.flashContainer = value; }
        }

        /// <summary>
        /// Write-only. Each assignment builds a fresh backend around the given Graphics; the SVG
        /// container wins over the Flash container when both are present.
        /// </summary>
        public System.Drawing.Graphics G
        {
            set
            {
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
                    this.graphics = new GraphicsImage();

                // The raw Graphics is attached last, after the vector backend already knows its
                // container.
                this.graphics.Graphics = value;
            }
        }

        #region Helper Methods

        /// <summary>
        /// Convenience overload that centres the pen on the geometry.
        /// </summary>
        public static Pen GetLinePen(Color lineColor, int thickness, LineStyle lineStyle)
        {
            return GetLinePen(lineColor, thickness, lineStyle, PenAlignment.Center);
        }

        /// <summary>
        /// Translates a chart LineStyle into a GDI+ Pen. A null style is replaced with a default
        /// LineStyle, a DrawStyle not listed (such as Solid) keeps the pen's default solid dashes,
        /// and an unlisted cap keeps the pen's default flat cap. The caller owns and disposes the
        /// returned pen.
        /// </summary>
        public static Pen GetLinePen(Color lineColor, int thickness, LineStyle lineStyle, PenAlignment alignment)
        {
            if (lineStyle == null)
                lineStyle = new LineStyle();

            // The integer thickness becomes the float pen width unchanged, so a thickness of 0
            // yields a zero-width GDI+ pen, which GDI+ renders as a one-pixel line.
            Pen pen = new Pen(lineColor, (float)thickness);

            switch (lineStyle.DrawStyle)
            {
				case LineDrawStyle.Dash:
	                pen.DashStyle = DashStyle.Dash;
	                break;
				case LineDrawStyle.DashDot:
	                pen.DashStyle = DashStyle.DashDot;
	                break;
				case LineDrawStyle.DashDotDot:
	                pen.DashStyle = DashStyle.DashDotDot;
	                break;
				case LineDrawStyle.Dot:
	                pen.DashStyle = DashStyle.Dot;
	                break;
            }

            // Start and end caps map one to one onto LineCap values of the same name.
            switch (lineStyle.StartStyle)
            {
				case LineCapStyle.ArrowAnchor:
	                pen.StartCap = LineCap.ArrowAnchor;
	                break;
				case LineCapStyle.DiamondAnchor:
	                pen.StartCap = LineCap.DiamondAnchor;
	                break;
				case LineCapStyle.Flat:
	                pen.StartCap = LineCap.Flat;
	                break;
				case LineCapStyle.Round:
	                pen.StartCap = LineCap.Round;
	                break;
				case LineCapStyle.RoundAnchor:
	                pen.StartCap = LineCap.RoundAnchor;
	                break;
				case LineCapStyle.Square:
	                pen.StartCap = LineCap.Square;
	                break;
				case LineCapStyle.SquareAnchor:
	                pen.StartCap = LineCap.SquareAnchor;
	                break;
				case LineCapStyle.Triangle:
	                pen.StartCap = LineCap.Triangle;
	                break;
            }

            switch (lineStyle.EndStyle)
            {
				case LineCapStyle.ArrowAnchor:
	                pen.EndCap = LineCap.ArrowAnchor;
	                break;
				case LineCapStyle.DiamondAnchor:
	                pen.EndCap = LineCap.DiamondAnchor;
	                break;
				case LineCapStyle.Flat:
	                pen.EndCap = LineCap.Flat;
	                break;
				case LineCapStyle.Round:
	                pen.EndCap = LineCap.Round;
	                break;
				case LineCapStyle.RoundAnchor:
	                pen.EndCap = LineCap.RoundAnchor;
	                break;
				case LineCapStyle.Square:
	                pen.EndCap = LineCap.Square;
	                break;
				case LineCapStyle.SquareAnchor:
	                pen.EndCap = LineCap.SquareAnchor;
	                break;
				case LineCapStyle.Triangle:
	                pen.EndCap = LineCap.Triangle;
	                break;
            }

            pen.Alignment = alignment;
            return pen;
        }

        /// <summary>
        /// Builds the pen with centre alignment, then replaces only its alpha; for example, opacity
        /// 128 on pure red yields ARGB (128, 255, 0, 0), whatever alpha lineColor carried.
        /// </summary>
        public static Pen GetLinePen(Color lineColor, int thickness, LineStyle lineStyle, byte opacity)
        {
            Pen pen = GetLinePen(lineColor, thickness, lineStyle);
            pen.Color = System.Drawing.Color.FromArgb(opacity, pen.Color.R, pen.Color.G, pen.Color.B);
            return pen;
        }

        #endregion

        #region Draw Classes

        /// <summary>
        /// Draws a pie slice, or a ring segment when RadiusInner is positive, then optionally
        /// overlays a highlight for the Raise gradient. A radius below 1 is raised to 1 and written
        /// back into the wedge. The ring case strokes before filling, while the pie case fills
        /// first and strokes afterwards.
        /// </summary>
        public void Draw(Wedge w)
        {
            if (w.Radius < 1)
                w.Radius = 1;

            // Arcs and pies are given by bounding box, so a radius of 50 becomes a 100-pixel
            // square whose corner sits at Center minus 50 on both axes.
            int diameter = 2 * w.Radius;

            float start = w.startAngle;
            float sweep = w.angleSweep;

            // IF THERE IS AN INNER RING, do special handling
            if (w.RadiusInner > 0)
            {
                drawPath = new GraphicsPath();
                drawPath.AddArc(w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, start, sweep);
                // The inner arc runs backwards from start + sweep by -sweep, so the figure closes
                // into a band. For example, with start 30 and sweep 60, the outer arc goes 30→90,
                // the inner arc goes 90→30, and CloseFigure joins the two ends.
                drawPath.AddArc(w.Center.X - w.RadiusInner, w.Center.Y - w.RadiusInner, 2 * w.RadiusInner, 2 * w.RadiusInner, start + sweep, -sweep);
                drawPath.CloseFigure();

                // We need to stroke the path here first, filling might cover some of the stroke.
                if (w.PE != null && w.PE.Stroke.A > 0)
                {
                    Color actualColor = Color.FromArgb(w.PE.StrokeOpacity, w.PE.Stroke);

                    using (Pen aPen = GetLinePen(actualColor, w.PE.StrokeWidth, w.lineStyle, w.PE.StrokeAlignment))
                    {
                        graphics.DrawPath(aPen, drawPath);
                    }
                }

                if (w.PE != null)
                {
                    // The brush is sized to the ring path so gradients span the visible band
                    // rather than the full circle.
                    fillBrush = PaintElement.GetBrush(w.PE, drawPath);

                    // Brushes.Transparent is a shared static instance, so a reference comparison
                    // detects a "no fill" result and skips the fill.
                    if (fillBrush != Brushes.Transparent)
                        graphics.FillPath(fillBrush, drawPath);

                    // Dispose of the brush, but keep the cached brushes alive
                    if (w.PE.ElementType != PaintElementType.CustomBrush)
                        fillBrush.Dispose();
                }
                else if (fillBrush != null)
                {
                    fillBrush.Dispose();
                }
            }
            else
            {
                if (w.PE != null)
                {
                    // A plain pie sizes its brush from the wedge's own bounds rather than from a
                    // path.
                    fillBrush = PaintElement.GetBrush(w.PE, w.GetBounds());

                    if (fillBrush != Brushes.Transparent)
                        graphics.FillPie(fillBrush, w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, w.startAngle, w.angleSweep);

                    // Dispose of the brush, but keep the cached brushes alive
                    if (w.PE.ElementType != PaintElementType.CustomBrush)
                        fillBrush.Dispose();
                }
                else if (fillBrush != null)
                {
                    fillBrush.Dispose();
                }

                if (w.PE != null && w.PE.Stroke.A > 0)
                {
                    // A sweep of 360 or more is stroked as an ellipse, because DrawPie would also
                    // draw the radius edge from the centre.
                    if (w.angleSweep >= 360)		// draw full circle
                    {
                        Color actualColor = Color.FromArgb(w.PE.StrokeOpacity, w.PE.Stroke);

                        using (Pen aPen = GetLinePen(actualColor, w.PE.StrokeWidth, w.lineStyle, w.PE.StrokeAlignment))
                        {
                            graphics.DrawEllipse(aPen, w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter);
                        }
                    }
                    else
                    {
                        Color actualColor = Color.FromArgb(w.PE.StrokeOpacity, w.PE.Stroke);

                        using (Pen aPen = GetLinePen(actualColor, w.PE.StrokeWidth, w.lineStyle, w.PE.StrokeAlignment))
                        {
                            graphics.DrawPie(aPen, w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, w.startAngle, w.angleSweep);
                        }
                    }
                }
            }

            // For the Raise style, the wedge shape is rebuilt, used as a clip, and filled again
            // with a lighter highlight brush. The brightening amount is the average of the RGB
            // channels divided by 5; for example, a fill of (200, 100, 0) gives an average of 100
            // and an adjustment of 20.
            if (w.PE != null && 
                w.PE.FillGradientStyle == GradientStyle.Raise)
            {
                drawPath = new GraphicsPath();
                if (w.RadiusInner > 0)
                {
                    drawPath.AddArc(w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, start, sweep);
                    drawPath.AddArc(w.Center.X - w.RadiusInner, w.Center.Y - w.RadiusInner, 2 * w.RadiusInner, 2 * w.RadiusInner, start + sweep, -sweep);
                    drawPath.CloseFigure();
                }
                else
                    drawPath.AddPie(w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, w.startAngle, w.angleSweep);

                Color aColor = Color.FromArgb(w.PE.FillOpacity, w.PE.Fill);
                int gv = (aColor.R + aColor.G + aColor.B) / 3;
                int adjust = gv / 5;

                fillBrush = PaintElement.GetHilightBrush(w.PE, drawPath, MiscFunctions.BrightenColor(aColor, adjust));

                // The existing clip is saved so that the highlight FillPie, which covers the whole
                // pie, only shows inside the ring path; the clip is restored afterwards.
                Region clip = graphics.Clip;
                graphics.SetClip(drawPath);

                graphics.FillPie(fillBrush, w.Center.X - w.Radius, w.Center.Y - w.Radius, diameter, diameter, w.startAngle, w.angleSweep);

                graphics.Clip = clip;
                drawPath.Dispose();
                fillBrush.Dispose();
            }
        }

        /// <summary>
        /// Chooses a text layout. With a non-zero size, Custom orientation at an angle that is not
        /// a multiple of 90 uses the rotated-bounds path, and every other case uses the plain
        /// bounds path; for example, 45° goes to the rotated path while -270° does not, since
        /// Math.Abs(-270) % 90 is 0. With zero size but a non-zero location, the location is used
        /// as an anchor point; when both are empty, nothing is drawn.
        /// </summary>
        public void Draw(Text t)
        {
            if (t.bounds.Size != Size.Empty)
            {
                bool modRotOrigin = t.labelStyle.Orientation == TextOrientation.Custom && Math.Abs(t.labelStyle.RotationAngle) % 90 != 0;

                if (modRotOrigin)
                    DrawWithRotatedBounds(t);
                else
                    DrawWithBounds(t);

                return;
            }

            if (t.bounds != Rectangle.Empty)
                DrawWithoutBounds(t);
        }
		
        /// <summary>
        /// Draws a label anchored at bounds.Location rather than inside a box. Fixed orientations
        /// override the style's Flip and RotationAngle, while Custom keeps them. The string is
        /// measured unwrapped with trailing spaces, within a 10000-pixel width.
        /// </summary>
        public void DrawWithoutBounds(Text t)
        {
            Point boundsLoc = t.bounds.Location;

            if (t.labelStyle == null)
                t.labelStyle = new LabelStyle();

            bool Flip = t.labelStyle.Flip;
			int RotationAngle = t.labelStyle.RotationAngle;

			// The angle is later negated for Matrix.Rotate; with y pointing down,
			// VerticalRightFacing (-90) turns the text 90° clockwise, and VerticalLeftFacing adds
			// a 180° flip so it reads the other way.
			switch (t.labelStyle.Orientation)
			{
				case TextOrientation.VerticalLeftFacing:
					Flip = true;
					RotationAngle = -90;
					break;
				case TextOrientation.VerticalRightFacing:
					Flip = false;
					RotationAngle = -90;
					break;
				case TextOrientation.Horizontal:
					Flip = false;
					RotationAngle = 0;
					break;
			}
            
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces);
            SizeF origSize = graphics.MeasureString(t.GetTextString(), t.labelStyle.Font, 10000, format);

			// Indexed by the alignment enum value (Near 0, Center 1, Far 2). Near shifts right by
			// half the width, Center not at all, and Far left by half, so after subtracting half
			// the size the anchor is the left edge, the centre or the right edge of the text.
			int [] multipliers = { 1, 0, -1 };

            int textAlignmentXAdjustment = (int) ((float)origSize.Width * multipliers[ (int)t.labelStyle.HorizontalAlign ] / 2);
            int textAlignmentYAdjustment = (int)((float)origSize.Height * multipliers[ (int)t.labelStyle.VerticalAlign] / 2);

            // For example, with anchor x = 100 and a width of 80: Near gives 100 + 40 - 40 = 100,
            // Center gives 100 - 40 = 60, and Far gives 100 - 40 - 40 = 20.
            int labelX = (int)(boundsLoc.X + textAlignmentXAdjustment - origSize.Width / 2);
            int labelY = (int)(boundsLoc.Y + textAlignmentYAdjustment - origSize.Height / 2);

            Graphics graphics2D;
            GraphicsState gsave;

            // The matrix rotates about the anchor by translating it to the origin, rotating and
            // translating back, then appends the style's Dx and Dy offset.
            using (Matrix m = new Matrix())
            {
				m.Translate(- boundsLoc.X, - boundsLoc.Y);
				m.Rotate(- RotationAngle, MatrixOrder.Append);
				m.Translate(boundsLoc.X, boundsLoc.Y, MatrixOrder.Append);

                m.Translate(t.labelStyle.Dx, t.labelStyle.Dy, MatrixOrder.Append);

                // The label centre is pushed through the same matrix, so the optional flip pivots
                // on where the text centre ends up after rotation and offset.
                Point rotationPoint = new Point((int)(labelX + origSize.Width / 2), (int)(labelY + origSize.Height / 2));

                Point[] points = { rotationPoint, boundsLoc };
                m.TransformPoints(points);

                if (Flip)
                {
                    using (Matrix flip = new Matrix())
                    {
                        int rotX = points[0].X;
                        int rotY = points[0].Y;
                        
                        // The flip is a 180° turn about that transformed centre, appended after
                        // the rotation so the text stays in place but reads upside down.
                        flip.Translate(- rotX, - rotY, MatrixOrder.Append);
                        flip.Rotate(180.0F, MatrixOrder.Append);
                        flip.Translate(rotX, rotY, MatrixOrder.Append);

                        m.Multiply(flip, MatrixOrder.Append);
                    }
                }

                graphics2D = graphics.Graphics;
                // The Graphics state is saved before the transform is prepended, and restored at
                // the end of the method; when the backend exposes no Graphics, nothing is saved or
                // restored here.
                gsave = graphics2D != null ? graphics2D.Save() : null;
                // Prepending makes the label transform act in the text's own coordinates before
                // any transform already set by Draw(GraphicsContext).
                graphics.MultiplyTransform(m, MatrixOrder.Prepend);
            }

            string theLabelString;
            // ReverseText reverses the characters, for example "abc" becomes "cba"; it does not
            // apply any bidirectional text layout.
            if (t.labelStyle.ReverseText)
            {
                char[] labelString = t.GetTextString().ToCharArray();
                Array.Reverse(labelString);
                theLabelString = new string(labelString);
            }
            else
                theLabelString = t.GetTextString();

            PointF alignedLabelPos = new PointF(labelX, labelY);

            Brush labelBrush;

            if (t.PE == null || t.labelStyle == null)
            {
                labelBrush = new SolidBrush(t.labelStyle.FontColor);
            }
            else
            {
                // A transparent or empty fill on the paint element is overwritten with the font
                // colour; this change is stored on t.PE and persists after the call.
                if (t.PE.Fill == Color.Transparent || t.PE.Fill == Color.Empty)
                    t.PE.Fill = t.labelStyle.FontColor;

                SizeF sizePixels = Platform.GetStringSizePixels(theLabelString, t.labelStyle.Font);
                Size pixelStringSize = new Size((int)sizePixels.Width, (int)sizePixels.Height);

                // The brush is sized to the string's pixel extent at the unrotated label position,
                // so a gradient spans the text itself.
                labelBrush = PaintElement.GetBrush(t.PE, new Rectangle(new Point(labelX, labelY), pixelStringSize));
            }

            // When ClipText is off, the clip is cleared just for this DrawString and the saved
            // region is put back immediately afterwards.
            Region saveClip = graphics.Clip;

            if (!t.labelStyle.ClipText)
                graphics.ResetClip();

            graphics.DrawString(theLabelString, t.labelStyle.Font, labelBrush, alignedLabelPos.X, alignedLabelPos.Y);

            graphics.Clip = saveClip;

            // We only want to dispose of the non-custom brushes.
            if (t.PE == null || t.PE.ElementType != PaintElementType.CustomBrush)
                labelBrush.Dispose();

            if (graphics2D != null) graphics2D.Restore(gsave);
        }

        /// <summary>
        /// Draws a label inside t.bounds, rotated about the centre of the bounds. Bounds of 1 pixel
        /// or less in either direction are skipped. The StringFormat takes its alignment, trimming,
        /// wrapping and clipping from the label style. Best-fit sizing, when enabled, replaces the
        /// style's font before drawing.
        /// </summary>
        public void DrawWithBounds( Text t ) 
        {
            // bounds are 1 pixel wide or high, don't bother
            if (t.bounds.Width <= 1 || t.bounds.Height <= 1)
                return;

            Point boundsLoc = t.bounds.Location;

            bool Flip = t.labelStyle.Flip;
            int RotationAngle = t.labelStyle.RotationAngle;

            switch (t.labelStyle.Orientation)
            {
                case TextOrientation.VerticalLeftFacing:
                    Flip = true;
                    RotationAngle = -90;
                    break;
                case TextOrientation.VerticalRightFacing:
                    Flip = false;
                    RotationAngle = -90;
                    break;
                case TextOrientation.Horizontal:
                    Flip = false;
                    RotationAngle = 0;
                    break;
            }

            Rectangle boundsExamine = t.bounds;
            // bwHalf and bhHalf are the absolute centre of the bounds; for example, bounds (10,
            // 20, 100, 40) give a pivot of (60, 40).
            int bwHalf = boundsLoc.X + boundsExamine.Width / 2;
            int bhHalf = boundsLoc.Y + boundsExamine.Height / 2;

            Graphics graphics2D;
            GraphicsState gsave;

            using (Matrix m = new Matrix())
            {
                m.RotateAt(- RotationAngle, new PointF(bwHalf, bhHalf), MatrixOrder.Append);
                m.Translate(t.labelStyle.Dx, t.labelStyle.Dy, MatrixOrder.Append);

                Point rotationPoint = new Point(bwHalf + boundsExamine.Width / 2, bhHalf + boundsExamine.Height / 2);

                Point[] points = { rotationPoint, boundsLoc };
                m.TransformPoints(points);

                if (Flip)
                {
                    using (Matrix flip = new Matrix())
                    {
                        // The flip is a 180° turn about the same centre, so the text stays inside
                        // the box.
                        flip.RotateAt(180f, new PointF(bwHalf, bhHalf), MatrixOrder.Append);
                        m.Multiply(flip, MatrixOrder.Append);
                    }
                }

                graphics2D = graphics.Graphics;
                gsave = graphics2D != null ? graphics2D.Save() : null;

                graphics.MultiplyTransform(m, MatrixOrder.Prepend);
            }

            StringFormat stringFormat = new StringFormat();

            // Flags start empty: NoWrap is added only when wrapping is off, and NoClip only when
            // clipping is off.
            StringFormatFlags flags = (StringFormatFlags)0;

            if (!t.labelStyle.WrapText)
                flags |= StringFormatFlags.NoWrap;

			stringFormat.Trimming = t.labelStyle.Trimming;

            if (!t.labelStyle.ClipText)
                flags |= StringFormatFlags.NoClip;

            stringFormat.Alignment = t.labelStyle.HorizontalAlign;
            stringFormat.LineAlignment = t.labelStyle.VerticalAlign;

            stringFormat.FormatFlags = flags;

            // This must run before the brush and the DrawString, because it replaces
            // t.labelStyle.Font with the fitted font.
            if (t.labelStyle.FontSizeBestFit)
                this.ScaleFontBestFit(t);

            // Used when the appropriately sized bounds need to be used
            if (t.FitsInBox)
                boundsExamine = System.Drawing.Rectangle.Round(Geometry.InnerBoundingBox(boundsExamine, RotationAngle));

            Region saveClip = graphics.Clip;

            // The clip is set after the transform has been applied, so the rectangle is in the
            // text's rotated space and turns with it. The current clip bounds are intersected in
            // so that any existing clip is kept.
            if (this.ClippingText || t.labelStyle.ClipText)
            {
                if (this.graphics.graphics != null)
                {
                    this.graphics.SetClip(Rectangle.Intersect(boundsExamine, Rectangle.Truncate(this.graphics.graphics.ClipBounds)));
                }
                else 
                {
                    this.graphics.SetClip(boundsExamine);
                }
            }

            Brush labelBrush;

            if (t.PE == null)
            {
                labelBrush = new SolidBrush(t.labelStyle.FontColor);
            }
            else
            {
                // Unlike the anchored text method, only a Transparent fill is replaced with the
                // font colour, and never for CustomBrush elements.
                if (t.PE.Fill == Color.Transparent && t.PE.ElementType != PaintElementType.CustomBrush)
                    t.PE.Fill = t.labelStyle.FontColor;

                labelBrush = PaintElement.GetBrush(t.PE, boundsExamine);
            }

            char[] revStr;
            string theLabelString;
			if ( t.labelStyle.ReverseText )
			{
				revStr = t.GetTextString().ToCharArray();
				Array.Reverse( revStr );
				theLabelString = new string( revStr );
			}
			else
			{
				theLabelString = t.GetTextString();
			}

            if (labelBrush != Brushes.Transparent)
            {
                graphics.DrawString(theLabelString, t.labelStyle.Font, labelBrush, boundsExamine, stringFormat);
            }

            if (t.PE == null || t.PE.ElementType != PaintElementType.CustomBrush)
                labelBrush.Dispose();

            // The clip is restored before the saved Graphics state, so both return to what they
            // were on entry.
            graphics.Clip = saveClip;
            if (graphics2D != null) graphics2D.Restore(gsave);
        }

        /// <summary>
        /// Used for Custom orientation at angles that are not multiples of 90. It follows the same
        /// steps as the plain bounds method, except that the pivot can come from t.RotationOrigin,
        /// orientation never overrides the style, and the box is not shrunk for FitsInBox.
        /// </summary>
        public void DrawWithRotatedBounds( Text t ) 
        {
            // bounds are 1 pixel wide or high, don't bother
            if (t.bounds.Width <= 1 || t.bounds.Height <= 1)
                return;

            Point boundsLoc = t.bounds.Location;

            bool Flip = t.labelStyle.Flip;
            int RotationAngle = t.labelStyle.RotationAngle;

            Rectangle boundsExamine = t.bounds;

            int bwHalf;
            int bhHalf;

            // DETERMINE WHICH ROTATION ORIGIN TO USE (GENERAL CENTER OR USER SPECIFIED)
            if (t.RotationOrigin.IsEmpty)
            {
                bwHalf = boundsLoc.X + boundsExamine.Width / 2;
                bhHalf = boundsLoc.Y + boundsExamine.Height / 2;
            }
            else
            {
                bwHalf = t.RotationOrigin.X;
                bhHalf = t.RotationOrigin.Y;
            }

            Graphics graphics2D;
            GraphicsState gsave;

            using (Matrix m = new Matrix())
            {
                m.RotateAt(- RotationAngle, new PointF(bwHalf, bhHalf), MatrixOrder.Append);
                m.Translate(t.labelStyle.Dx, t.labelStyle.Dy, MatrixOrder.Append);

                Point rotationPoint = new Point(bwHalf + boundsExamine.Width / 2, bhHalf + boundsExamine.Height / 2);

                Point[] points = { rotationPoint, boundsLoc };
                m.TransformPoints(points);

                if (Flip)
                {
                    using (Matrix flip = new Matrix())
                    {
                        flip.RotateAt(180f, new PointF(bwHalf, bhHalf), MatrixOrder.Append);
                        m.Multiply(flip, MatrixOrder.Append);
                    }
                }

                graphics2D = graphics.Graphics;
                gsave = graphics2D != null ? graphics2D.Save() : null;
                graphics.MultiplyTransform(m, MatrixOrder.Prepend);
            }

            StringFormat stringFormat = new StringFormat();

            StringFormatFlags flags = (StringFormatFlags)0;

            if (!t.labelStyle.WrapText)
                flags |= StringFormatFlags.NoWrap;

			stringFormat.Trimming = t.labelStyle.Trimming;

            if (!t.labelStyle.ClipText)
                flags |= StringFormatFlags.NoClip;

            stringFormat.Alignment = t.labelStyle.HorizontalAlign;
            stringFormat.LineAlignment = t.labelStyle.VerticalAlign;

            stringFormat.FormatFlags = flags;

            if (t.labelStyle.FontSizeBestFit)
                this.ScaleFontBestFit(t);

            Region SaveClip = graphics.Clip;

            if (this.ClippingText || t.labelStyle.ClipText)
            {
                if (this.graphics.graphics != null)
                {
                    this.graphics.SetClip(Rectangle.Intersect(boundsExamine, Rectangle.Truncate(this.graphics.graphics.ClipBounds)));
                }
                else 
                {
                    this.graphics.SetClip(boundsExamine);
                }
            }

            Brush labelBrush;

            if (t.PE == null)
            {
                labelBrush = new SolidBrush(t.labelStyle.FontColor);
            }
            else
            {
                if (t.PE.Fill == Color.Transparent && t.PE.ElementType != PaintElementType.CustomBrush)
                    t.PE.Fill = t.labelStyle.FontColor;

                labelBrush = PaintElement.GetBrush(t.PE, boundsExamine);
            }

            char[] revStr;
            string theLabelString;
            if (t.labelStyle.ReverseText)
            {
                revStr = t.GetTextString().ToCharArray();
                Array.Reverse(revStr);
                theLabelString = new string(revStr);
            }
            else
            {
                theLabelString = t.GetTextString();
            }

            if (labelBrush != Brushes.Transparent)
            {
                graphics.DrawString(theLabelString, t.labelStyle.Font, labelBrush, boundsExamine, stringFormat);
            }
            
            // We only want to dispose of the non-custom brushes.
            if (labelBrush != null && (t.PE == null || t.PE.ElementType != PaintElementType.CustomBrush))
                labelBrush.Dispose();

            graphics.Clip = SaveClip;

            if (graphics2D != null) 
                graphics2D.Restore(gsave);
        }

        /// <summary>
        /// Creates a temporary GraphicsImage for the search and disposes it before returning the
        /// font.
        /// </summary>
        internal static Font FindBestFitFont(Text t)
        {
            return IFGGraphics2D.FindBestFitFont(t, IFGGraphics2D.FONT_SIZE_MINIMUM, IFGGraphics2D.FONT_SIZE_MAXIMUM);
        }

        internal static Font FindBestFitFont(Text t, float minimumSize, float maximumSize)
        {
            GraphicsImage g = new GraphicsImage();
            Font retFont = FindBestFitFont(t, g, minimumSize, maximumSize);
            g.Dispose();
            return retFont;
        }

        private static Font FindBestFitFont(Text t, GraphicsImage graphics)
        {
            return IFGGraphics2D.FindBestFitFont(t, graphics, IFGGraphics2D.FONT_SIZE_MINIMUM, IFGGraphics2D.FONT_SIZE_MAXIMUM);
        }

        /// <summary>
        /// Searches for a font size that fits the label in t.bounds. With wrapping off, a label
        /// already narrower than 85% of the width is grown, one that overflows is shrunk, and one
        /// in between is kept. With horizontal wrapping, the width budget is the width multiplied
        /// by the number of lines that fit. The result is clamped into the minimum and maximum
        /// sizes; the caller owns the returned font unless it is the style's own font.
        /// </summary>
        private static Font FindBestFitFont(Text t, GraphicsImage graphics, float minimumSize, float maximumSize)
        {
            LabelStyle labelStyle = t.GetLabelStyle();

            // keep the standard font so we can copy the style for custom sized fonts
            Font bestFittingFont = labelStyle.Font;

            // The starting size is taken from a copy of the style font, so the style's own font
            // object is never disposed here.
            Font baseFont = new Font(labelStyle.Font, labelStyle.Font.Style);
            float fsize = baseFont.SizeInPoints;
            baseFont.Dispose();

            // Zero or negative bounds skip the search, and only the final clamp applies.
            if ( t.bounds.Width > 0 && t.bounds.Height > 0 )
            {
                // get the initial size label (assumes current font)
                Font tempFont = new Font(labelStyle.Font, labelStyle.Font.Style);
                SizeF labelSize = Platform.GetLabelSizePixels(t.GetTextString(), t.labelStyle, tempFont);
                tempFont.Dispose();

                // the font may be rescaled unless wrapped text already fills its lines well
                bool adjust = true;

                // rectangle we want to fit the label into
                Rectangle tempRect = t.bounds;
                float ww = tempRect.Width;
                float availableWidth = ww;	// biggest width we can use
                float availableHeight = tempRect.Height;

                // For example, a 200-pixel-wide box gives a threshold of 170: narrower unwrapped
                // text is treated as having room to grow.
                float minWidth = ww - ww * 0.15f;	// min length we should scale to
                float minimumWidth = minWidth;

                double wrapShrinkFactor = 0.6;	// percentage at which we should wrap the text

                // this section is for when text is wrapped
                if (labelStyle.WrapText)
                {
                    // for wraps, our allowed height depends on how much we could fit if this were a single line (number of lines)
                    switch (labelStyle.Orientation)
                    {
                        case TextOrientation.Horizontal:
                            // calculate the number of lines that would fit based on the height of the bounds and the single height
                            int numLines = (int)Math.Floor(availableHeight / labelSize.Height);

                            // expand the available width by the number lines that could fit since we can wrap
                            availableWidth = ww * numLines;
                            minimumWidth = (int)(availableWidth * wrapShrinkFactor);	// for wrapping, we need a smaller minimum

                            if (labelSize.Width < availableWidth)
                            {
                                if (labelSize.Width > minimumWidth)
                                {
                                    adjust = false;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }

                // Shrinking is chosen when either dimension overflows; wrapped text is compared
                // against the multi-line width budget instead of the box width.
                bool shrink = adjust &&
                    (labelSize.Width > availableWidth ||
                    labelSize.Height > availableHeight);

                const int  MAX_ATTEMPTS = 40;

                if (shrink)	// doesn't fit -- shrink it
                {
                    // get the current font style
                    Font tempFont1 = labelStyle.Font;
                    Font newFont = null;

                    // Each step multiplies the size by 0.85 and floors it at the minimum; for
                    // example, 12 → 10.2 → 8.67 → 7.37 → 6.5. The search stops after at most 40
                    // attempts.
                    for (int i = 0; i < MAX_ATTEMPTS; i++)
                    {
                        // shrink the font by 15%
                        fsize = fsize - fsize * 0.15f;
                        fsize = Math.Max(fsize, minimumSize);

                        newFont = new Font(tempFont1.FontFamily, fsize, tempFont1.Style);

                        // Get the label size
                        labelSize = Platform.GetLabelSizePixels(t.GetTextString(), t.labelStyle, newFont);

                        bestFittingFont = newFont;
                        tempFont1 = newFont;

                        if (labelStyle.WrapText)
                        {
                            // recalculate for wrap text
                            int numWrapLines = (int)Math.Floor(availableHeight / labelSize.Height);
                            // Ten percent of the box width is held back from the wrap budget; for
                            // example, a 200-wide box with 3 lines allows 600 - 20 = 580.
                            availableWidth = ww * numWrapLines - (int)(ww * 0.10);	// we subtract a little more off since there is a chance we will just wrap into a partial line
                            minimumWidth = (int)(availableWidth * wrapShrinkFactor);

                            if (labelSize.Width < availableWidth)	// stop shrinking, we now fit
                                break;  
                        }
                        else
                        {
                            // Unwrapped text stops shrinking once it reaches the minimum size or
                            // once both dimensions fit.
                            if (fsize <= minimumSize	||	// can't shrink further (min font size)
                                (labelSize.Width <= availableWidth && labelSize.Height <= availableHeight))	
																// shrink until both the width and height fit
                                break;
                        }
                    }
                }
                else if (adjust && labelSize.Width < minimumWidth)		// fits, and could be scaled bigger
                {
                    // try a little wider for text that leaves a lot of width space
                    // get the current font style
                    Font tempFont1 = labelStyle.Font;
                    Font newFont = null;

                    // Growth multiplies the size by 1.15 for at most 20 steps and stops as soon as
                    // a step would exceed the maximum.
                    for (int i = 0; i < 20; i++)
                    {
                        fsize = fsize + fsize * 0.15f;

                        if (fsize > maximumSize)
                            break;

                        newFont = new Font(tempFont1.FontFamily, fsize, tempFont1.Style);

                        // Get the new font dimensions
                        labelSize = Platform.GetLabelSizePixels(t.GetTextString(), t.labelStyle, newFont);

                        if (labelStyle.WrapText)
                        {
                            int numWrapLines = (int)Math.Floor(availableHeight / labelSize.Height);
                            availableWidth = ww * numWrapLines - (int)(ww * 0.10);	// we subtract a little more off since there is a chance we will just wrap into a partial line
                            minimumWidth = (int)(availableWidth * wrapShrinkFactor);

                            // Wrapped text accepts the first larger size whose width lands between
                            // 60% of the budget and the full budget, then stops.
                            if (labelSize.Width < availableWidth && labelSize.Width > minimumWidth)
                            {
                                // this check ensures there is at least some space left to consider shrinking
                                bestFittingFont = newFont;

                                // Get rid of the old font object
                                if (tempFont1 != null && tempFont1 != labelStyle.Font)
                                    tempFont1.Dispose();

                                break;  // stop growing, we now fit
                            }
                        }
                        else
                        {
                            // keep growing
                            if (labelSize.Width < availableWidth && labelSize.Height <= availableHeight)
                            {
                                bestFittingFont = newFont;

                                // Get rid of the old font object
                                if (tempFont1 != null && tempFont1 != labelStyle.Font)
                                    tempFont1.Dispose();
                            }
                        }
                    }
                }
            } // if width or height is not 0

            // If the font size is too big or too small then scale it 
            // back down, but don't scale it back up.. it is already the
            // best fit.
            //
            Font tempFont3 = new Font(bestFittingFont, bestFittingFont.Style);
            float fsize2;

            try
            {
                fsize2 = tempFont3.SizeInPoints;
            }
            finally
            {
                tempFont3.Dispose();
            }

            // The final clamp covers fonts that never entered the search, such as zero bounds or a
            // style font already outside the range. The replaced font is disposed unless it is
            // the style's own font.
            if (fsize2 < minimumSize || fsize2 > maximumSize)
            {
                Font oldFont = bestFittingFont;
                bestFittingFont = new Font(bestFittingFont.FontFamily, Math.Min(maximumSize, Math.Max(minimumSize, fsize2)), bestFittingFont.Style);
                if (oldFont != labelStyle.Font)
                    oldFont.Dispose();
            }

            return bestFittingFont;
        }

        /// <summary>
        /// Runs the best-fit search and stores the result as the label style's font. The NoUpdate
        /// flag is restored to its previous value rather than cleared, so a caller that had already
        /// set it keeps it.
        /// </summary>
        private void ScaleFontBestFit(Text t)
        {
            // Set the noupdate flag so pasting will not wipe out our newly calculated font
            bool oldNoUpdate = t.labelStyle.GetNoUpdate();
            t.labelStyle.SetNoUpdate(true);
            t.labelStyle.Font = IFGGraphics2D.FindBestFitFont(t, this.graphics);
            t.labelStyle.SetNoUpdate(oldNoUpdate);
		}
		// ----------------------------------------------------
		public void Draw( Polyline polyline ) 
		{
			if ( polyline.PE.StrokeWidth < 1 || polyline.points.Length == 0 ) 
				return ;

			// Any primitive left open in an SVG or Flash container is closed first, so this line's
			// output is not attributed to it.
			if(svgContainer!=null) this.SvgContainer.ClosePrimitiveValues();
			if(flashContainer!=null) this.FlashContainer.ClosePrimitiveValues();

			Color strokeColor = Color.FromArgb( polyline.PE.StrokeOpacity, polyline.PE.Stroke );
			Color fillColor = Color.FromArgb( polyline.PE.FillOpacity, polyline.PE.Fill );

			this.linePen = IFGGraphics2D.GetLinePen( strokeColor, polyline.PE.StrokeWidth, polyline.lineStyle, polyline.PE.StrokeAlignment );
			this.fillPen = IFGGraphics2D.GetLinePen( fillColor, polyline.PE.StrokeWidth - 1, polyline.lineStyle, polyline.PE.StrokeAlignment );

			if ( polyline.points != null && polyline.points.Length == 1 )
			{
				using ( SolidBrush sb = new SolidBrush( fillColor ) )
				{
					// The dot's diameter is four times the stroke width, centred on the point; for
					// example, a width of 2 gives an 8-pixel circle whose corner is 4 pixels up
					// and to the left of the point.
					graphics.FillEllipse( sb, polyline.points[0].point.X - polyline.PE.StrokeWidth * 2, polyline.points[0].point.Y - polyline.PE.StrokeWidth * 2, polyline.PE.StrokeWidth * 4,  polyline.PE.StrokeWidth * 4 );
				}
			}
			// midpoint anchor
			else if ( polyline.lineStyle.MidPointAnchors )
			{
				// pts has one slot per point, but the loop below fills only the first Length - 1
				// entries; the curve code deals with the final slot.
				Point[] pts = new Point[ polyline.points.Length ];

				for ( int i = 0; i < polyline.points.Length - 1; i++ )
				{
					if ( polyline.splineTension == 0.0D )
					{
						if ( fillPen != null && fillPen.Color.A > 0 )
							graphics.DrawLine( this.fillPen, polyline.points[i].point, polyline.points[i + 1].point );
						else if ( this.linePen != null )
							graphics.DrawLine( this.linePen, polyline.points[i].point, polyline.points[i + 1].point );
					}
					else
					{
						pts[i] = polyline.points[i].point;
						// Each interior point gets a 4-pixel anchor circle; the first point gets
						// one only when the curve is closed.
						if ( i != 0 || polyline.ClosedCurve )
							graphics.DrawEllipse( this.linePen, pts[i].X - 2, pts[i].Y - 2, 4, 4 );
					}
				}

				// draw curves for area
				if ( polyline.splineTension > 0.0D )
				{
					drawPath = new GraphicsPath();
					if ( polyline.ClosedCurve )
					{
						// The last slot of pts was never filled by the loop, so it is dropped
						// before adding a closed curve.
						ArrayList newList = new ArrayList( pts );
						newList.RemoveAt( newList.Count - 1 );

						drawPath.AddClosedCurve( (Point[])newList.ToArray( typeof( System.Drawing.Point ) ), polyline.splineTension );
					}
					else
					{
						// For an open curve, the final point is copied into its slot so the curve
						// reaches the end of the series.
						pts[polyline.points.Length - 1] = polyline.points[polyline.points.Length - 1].point;	// last point not transformed yet
						drawPath.AddCurve( pts, polyline.splineTension );
					}

					if ( fillPen != null && fillPen.Color.A > 0 )	// test for anti aliasing
						graphics.DrawPath( fillPen, drawPath );
					else if ( this.linePen != null )
						graphics.DrawPath( linePen, drawPath );

					drawPath.Dispose();
				}

				// draw the pts
				for ( int i = 0; i < polyline.points.Length - 1; i++ )
				{
					// For SVG, each segment's start point gets an invisible 8-pixel circle wrapped
					// in its own primitive values to act as a hover target; on the last segment,
					// the end point gets one as well, so every point receives exactly one target.
					if ( svgContainer != null )
					{
						Point[] pts2 = new Point[ polyline.points.Length ];
						pts2[i] = polyline.points[i].point;
						this.SvgContainer.SetPrimitiveValues( polyline.points[i] );
						graphics.FillEllipse(new SolidBrush(Color.Transparent), pts2[i].X-4, pts2[i].Y-4, 8, 8);

						this.SvgContainer.ClosePrimitiveValues();

						if (i == polyline.points.Length-2)
						{
							// The last point gets its own hover area as well,
							// so the path coords are expanded and left unclosed.
							pts2[i] = polyline.points[i+1].point;
							this.SvgContainer.SetPrimitiveValues( polyline.points[i+1] );
							graphics.FillEllipse(new SolidBrush(Color.Transparent), pts2[i].X-4, pts2[i].Y-4, 8, 8);
							this.SvgContainer.ClosePrimitiveValues();
						}
					}

					if ( flashContainer != null )
					{
						Point[] pts2 = new Point[ polyline.points.Length ];
						pts2[i] = polyline.points[i].point;
						this.FlashContainer.SetPrimitiveValues( polyline.points[i] );
						graphics.FillEllipse(new SolidBrush(Color.Transparent), pts2[i].X-4, pts2[i].Y-4, 8, 8);
						this.FlashContainer.ClosePrimitiveValues();

						if (i == polyline.points.Length-2)
						{
							// The last point gets its own hover area as well,
							// so the path coords are expanded and left unclosed.
							pts2[i] = polyline.points[i+1].point;
							this.FlashContainer.SetPrimitiveValues( polyline.points[i+1] );
							graphics.FillEllipse(new SolidBrush(Color.Transparent), pts2[i].X-4, pts2[i].Y-4, 8, 8);
							this.FlashContainer.ClosePrimitiveValues();
						}
					}
				}
			}
			else
			{
				int ptCount = 0;

				// count the actual points so we get rid of the default constructed points that the array was initialized with
				for ( int i = 0; i < polyline.points.Length; i++ )
				{
					if ( polyline.points[i] != null )
						ptCount++;
				}

				// build out final point array
				Point[] pts = new Point[ptCount];
				int j = 0;
				for ( int i = 0; i < pts.Length; i++ )
				{
					if ( polyline.points[i] != null )
					{
						pts[j] = polyline.points[i].point;
						j++;
					}
				}

				if ( polyline.splineTension == 0.0D )
				{
					List<Point> clipped = new List<Point>();
					// Straight segments are clipped against the clip rectangle inflated by twice
					// the fill pen width, rounded up, so thick strokes at the edge are not cut
					// short; for example, a stroke width of 3 gives a fill pen of 2 and an
					// inflation of 4.
					Clipper.ClipTo( clipped, pts, false,  Rectangle.Empty, Rectangle.Inflate(this.clipRect, (int)System.Math.Ceiling(fillPen.Width * 2), (int)System.Math.Ceiling(fillPen.Width * 2)));

					pts = clipped.ToArray();

	
					// If clipping removes every point, nothing is drawn.
					if (pts.Length > 0)
					{
						if (fillPen != null && fillPen.Color.A > 0)	// test for anti aliasing
							graphics.DrawLines(this.fillPen, pts);
						else if (this.linePen != null)
							graphics.DrawLines(this.linePen, pts);
					}
				}
				else
				{
                    // A curve needs at least two points; any exception from building or drawing it
                    // is swallowed and the path is still disposed.
                    if (pts.Length > 1)
                    {
                        drawPath = null;
                        try
                        {
                            drawPath = new GraphicsPath();
                            drawPath.AddCurve(pts, polyline.splineTension);
                            if (fillPen != null && fillPen.Color.A > 0)
                                graphics.DrawPath(this.fillPen, drawPath);
                            else if (this.linePen != null)
                                graphics.DrawPath(this.linePen, drawPath);
                        }
                        catch
                        { }
                        finally
                        {
                            if (drawPath != null)
                            {
                                drawPath.Dispose();
                            }
                        }
                    }
				}
			}

			// Both pens are disposed here, although the fields keep referring to them until the
			// next draw reassigns them.
			if ( this.linePen != null )
				this.linePen.Dispose();

			if ( this.fillPen != null )
				this.fillPen.Dispose();
		}
		// ----------------------------------------------------

		public void Draw( Polygon poly ) 
		{
			Point [] clippedPoly = poly.Points;
			drawPath = new GraphicsPath();

			if ( clippedPoly == null )
			{
				if ( poly.DataPoints == null || poly.DataPoints.Length < 3 )
					return;
				
				int count = poly.DataPoints.Length;
				
				// With a flat bottom and a spline, the last two data points form the baseline and
				// are kept out of the curve; for example, 10 data points give a curve through the
				// first 8.
				if ( poly.flatBottom && poly.splineTension != 0.0f ) 
				{
					count = count - 2 ;
				}

				clippedPoly = new Point [ count ];
				for ( int i = 0; i < clippedPoly.Length; i++ )
					clippedPoly[i] = poly.DataPoints[i].point;
				
				drawPath.AddCurve( clippedPoly, poly.splineTension );
				// Polar and radar areas close with a straight line from the first data point to
				// the last.
				if ( poly.Chart == ChartType.PolarChart || poly.Chart == ChartType.RadarChart ) 
					drawPath.AddLine( poly.DataPoints[0].point, poly.DataPoints[poly.DataPoints.Length - 1].point );
				else
				{
					// Other charts join the two baseline points with a straight line, then close
					// back to the start of the curve.
					drawPath.AddLine( poly.DataPoints[poly.DataPoints.Length - 2].point, poly.DataPoints[poly.DataPoints.Length - 1].point );
					drawPath.CloseAllFigures();
				}
			}

			if ( poly.PE.Stroke != Color.Transparent )
			{
				Color actualColor = Color.FromArgb( poly.PE.StrokeOpacity, poly.PE.Stroke );

				this.linePen = GetLinePen(actualColor, poly.PE.StrokeWidth, poly.lineStyle, poly.PE.StrokeAlignment);

				// The using block disposes the field pen as soon as the outline is drawn.
				using (this.linePen)
				{
					// Make sure to use tension that the user specified.
					if ( poly.splineTension == 0.0f )
						graphics.DrawPolygon(this.linePen, clippedPoly);
					else
						graphics.DrawPath(this.linePen, drawPath);
				}
			}

			// When the polygon came from Points, the path is still empty at this point; it is
			// filled from Points so that brush sizing and image clipping have a shape.
			if ( drawPath.PointCount == 0 && poly.Points != null && poly.Points.Length > 0 )
				drawPath.AddLines( poly.Points );

			if (poly.PE.ElementType == PaintElementType.Image)
            {
                // Image elements size their brush from the path bounds truncated to whole pixels.
                RectangleF bounds = drawPath.GetBounds();
                Rectangle aRect = new Rectangle((int)bounds.X, (int)bounds.Y, (int)bounds.Width, (int)bounds.Height);
                fillBrush = PaintElement.GetBrush(poly.PE, aRect);
            }
            else
            {
                fillBrush = PaintElement.GetBrush(poly.PE, drawPath);
            }

			if ( poly.splineTension == 0.0f )
			{
				// Straight polygons are filled from a separate path with the Winding rule, so
				// self-overlapping parts are filled rather than left as holes; shapes 1 pixel or
				// less across are skipped.
				GraphicsPath localPath = new GraphicsPath();
				try
				{
					localPath.AddPolygon(clippedPoly);
					localPath.FillMode = FillMode.Winding;

					RectangleF rect = localPath.GetBounds();
					if (rect.Width > 1 && rect.Height > 1)
					{
						if (poly.PE != null && poly.PE.ElementType == PaintElementType.Image &&
                            poly.PE.FillImage != null)
						{
							FillImageBrush( poly, rect );
						}
						else
						{
							graphics.FillPath(fillBrush, localPath);
						}
					}
				}
				finally
				{
					localPath.Dispose();
				}
			}
			else
			{
				if ( fillBrush != Brushes.Transparent )
				{
					if (poly.PE != null && poly.PE.ElementType == PaintElementType.Image &&
							poly.PE.FillImage != null)
					{
						FillImageBrush( poly, drawPath.GetBounds() );
					}
					else
					{
						graphics.FillPath(fillBrush, drawPath);
					}
				}
			}

			// only dispose of the non-custom brush
			if (poly.PE == null || poly.PE.ElementType != PaintElementType.CustomBrush)
				fillBrush.Dispose();

			drawPath.Dispose();
		}
		// ----------------------------------------------------

        public void Draw( Symbol sym ) 
        {
            Color c1 = Color.FromArgb(sym.PE.StrokeOpacity, sym.PE.Stroke);
            Color c2 = Color.FromArgb(sym.PE.FillOpacity, sym.PE.Fill);
            Bitmap bmp = GetSymbolIconBitmap(sym.icon, sym.iconSize, c1, c2);

            DrawBitmap(graphics, bmp, sym.point);
            bmp.Dispose();

            if (this.SvgContainer != null || this.FlashContainer != null)
            {
                GraphicsPath path = new GraphicsPath();
                path = GetSymbolIconPath(sym.icon, sym.iconSize);

                // move it to the correct point
                using (Matrix m = new Matrix())
                {
                    // The path is built with its corner at the origin, so shifting it by half the
                    // icon size centres it on the point; for example, a 10-pixel icon at (50, 50)
                    // starts at (45, 45).
                    m.Translate(sym.point.X - (int)sym.iconSize / 2, sym.point.Y - (int)sym.iconSize / 2);
                    path.Transform(m);
                }

                using (SolidBrush sb = new SolidBrush(c2))
                {
                    graphics.FillPath(sb, path);
                }

                using (Pen pen = new Pen(c1))
                {
                    graphics.DrawPath(pen, path);
                }
            }
        }

        /// <summary>
        /// Draws a square icon bitmap centred on the point, with the mask colour made fully
        /// transparent. Half the width is used for both axes; for example, a 10-pixel bitmap at
        /// (50, 50) lands at (45, 45, 10, 10).
        /// </summary>
        private void DrawBitmap(GraphicsImage g, Bitmap bitmap, Point centerPoint)
        {
            if (bitmap != null)
            {
                ImageAttributes ia = new ImageAttributes();
                ia.SetColorKey(Symbol.MaskColor, Symbol.MaskColor);

                // determine original unscaled size of bitmap
                int w = bitmap.Width / 2;
                Rectangle r = new Rectangle(centerPoint.X - w, centerPoint.Y - w, bitmap.Width, bitmap.Height);
                g.DrawImage(bitmap, r, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, ia);
            }
        }

        /// <summary>
        /// Renders an icon into a new square bitmap whose side is the SymbolIconSize value,
        /// pre-filled with the mask colour. Character and Random draw nothing, so they come out
        /// fully masked. The caller owns and disposes the bitmap.
        /// </summary>
        private Bitmap GetSymbolIconBitmap( SymbolIcon icon, SymbolIconSize iconSize, Color drawColor, Color fillColor)
        {
            int size = (int) iconSize;
            int h = size;

            Bitmap bmp = new Bitmap(size, size);
            Graphics g = Graphics.FromImage(bmp);

            // fill it with a mask color; for GIF images, this must be inherited to all colors near this to create the transparency
            using (Brush b = new SolidBrush(Symbol.MaskColor))
            {
                g.FillRectangle(b, 0, 0, bmp.Width, bmp.Height);
            }

            // get brushes and pens
            SolidBrush fillBrush = null;
            if (fillColor != Color.Transparent)
                fillBrush = new SolidBrush(fillColor);

            Pen fillPen = null;
            if (fillColor != Color.Transparent)
                fillPen = new Pen(fillColor, (float)(size / 5 - 1));

            Pen drawPen = null;
            Pen drawPenThin = null;
            if (drawColor != Color.Transparent)
            {
                drawPen = new Pen(drawColor, (float)(size / 5 - 1 + size / 5));
                drawPenThin = new Pen(drawColor, 1);
            }
            // Shapes are drawn in a box of size - 1, so their right and bottom edges land on the
            // last pixel of the bitmap instead of just outside it.
            size--;	// compensate for the extra pixel needed for drawing the drawing path

            h = size;

            System.Drawing.Point[] points = null;
            switch (icon)
            {
                case SymbolIcon.Character:
                    break;
                case SymbolIcon.Random:
                    break;
                case SymbolIcon.Plus:
                    if (drawPen != null)
                    {
                        g.DrawLine(drawPen, size / 2, 0, size / 2, h);
                        g.DrawLine(drawPen, 0, h / 2, size, h / 2);
                    }
                    if (fillPen != null)
                    {
                        g.DrawLine(fillPen, size / 2, 0, size / 2, h);
                        g.DrawLine(fillPen, 0, h / 2, size, h / 2);
                    }
                    break;

                case SymbolIcon.X:
                    if (drawPen != null)
                    {
                        g.DrawLine(drawPen, 0, 0, size, h);
                        g.DrawLine(drawPen, 0, h, size, 0);
                    }
                    if (fillPen != null)
                    {
                        g.DrawLine(fillPen, 0, 0, size, h);
                        g.DrawLine(fillPen, 0, h, size, 0);
                    }
                    break;

                case SymbolIcon.Triangle:
                    points = new System.Drawing.Point[3];
                    points[0] = new Point(0, h);
                    points[1] = new Point(size, h);
                    points[2] = new Point(size / 2, 0);

                    if (fillBrush != null)
                        g.FillPolygon(fillBrush, points);

                    if (drawPenThin != null)
                        g.DrawPolygon(drawPenThin, points);
                    break;

                case SymbolIcon.Square:
                    if (fillBrush != null)
                        g.FillRectangle(fillBrush, 0, 0, size, h);

                    if (drawPenThin != null)
                        g.DrawRectangle(drawPenThin, 0, 0, size, h);
                    break;

                case SymbolIcon.Circle:
                    if (fillBrush != null)
                        g.FillEllipse(fillBrush, 0, 0, size, h);

                    if (drawPenThin != null)
                        g.DrawEllipse(drawPenThin, 0, 0, size, h);
                    break;

                case SymbolIcon.Diamond:
                    points = new System.Drawing.Point[4];
                    points[0] = new Point(size / 2, 0);
                    points[1] = new Point(size, h / 2);
                    points[2] = new Point(size / 2, h);
                    points[3] = new Point(0, h / 2);

                    if (fillBrush != null)
                        g.FillPolygon(fillBrush, points);

                    if (drawPenThin != null)
                        g.DrawPolygon(drawPenThin, points);
                    break;

                case SymbolIcon.UpsideDownTriangle:
                    points = new System.Drawing.Point[3];

                    points[0] = new Point(0, 0);
                    points[1] = new Point(size / 2, h);
                    points[2] = new Point(size, 0);

                    if (fillBrush != null)
                        g.FillPolygon(fillBrush, points);

                    if (drawPenThin != null)
                        g.DrawPolygon(drawPenThin, points);

                    break;
            }
            if (fillBrush != null)
                fillBrush.Dispose();

            if (drawPenThin != null)
                drawPenThin.Dispose();

            if (fillPen != null)
                fillPen.Dispose();

            if (drawPen != null)
                drawPen.Dispose();

            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Vector version of the icon shapes, using the same size - 1 box as the bitmap. Plus is
        /// built from two crossing lines, as in the bitmap.
        /// </summary>
        private GraphicsPath GetSymbolIconPath(SymbolIcon icon, SymbolIconSize iconSize)
        {
            // The box matches the bitmap version, size - 1, so the vector marker lines up with the
            // raster one. Character and Random return an empty path.
            GraphicsPath path = new GraphicsPath();

            int size = (int)iconSize;
            int h = size;
            size = size - 1;	// compensate for the extra pixel needed for drawing the drawing path
            h = size;

            System.Drawing.Point[] points = null;
            switch (icon)
            {
                case SymbolIcon.Character:
                    break;
                case SymbolIcon.Random:
                    break;
                case SymbolIcon.Plus:
                    path.AddLine(size / 2, 0, size / 2, h);
                    // StartFigure keeps the horizontal bar from being joined to the end of the
                    // vertical bar.
                    path.StartFigure();
                    path.AddLine(0, h / 2, size, h / 2);
                    break;

                case SymbolIcon.X:
                    path.AddLine(0, 0, size, h);
                    path.AddLine(0, h, size, 0);
                    break;

                case SymbolIcon.Triangle:
                    points = new System.Drawing.Point[3];
                    points[0] = new Point(0, h);
                    points[1] = new Point(size, h);
                    points[2] = new Point(size / 2, 0);
                    path.AddPolygon(points);
                    break;

                case SymbolIcon.Square:
                    path.AddRectangle(new Rectangle(0, 0, size, h));
                    break;

                case SymbolIcon.Circle:
                    path.AddEllipse(0, 0, size, h);
                    break;

                case SymbolIcon.Diamond:
                    points = new System.Drawing.Point[4];
                    points[0] = new Point(size / 2, 0);
                    points[1] = new Point(size, h / 2);
                    points[2] = new Point(size / 2, h);
                    points[3] = new Point(0, h / 2);
                    path.AddPolygon(points);
                    break;

                case SymbolIcon.UpsideDownTriangle:
                    points = new System.Drawing.Point[3];
                    points[0] = new Point(0, 0);
                    points[1] = new Point(size / 2, h);
                    points[2] = new Point(size, 0);
                    path.AddPolygon(points);
                    break;
            }

            return path;
        }
		// ----------------------------------------------------
		public void Draw( PointSet PointSet )
		{
			if (PointSet.icon == SymbolIcon.None)
				return;

			Bitmap bmpIcon = null;
			
			// keep the gp, not calling primitive draw here
			GraphicsPath gp = new GraphicsPath();

			if (this.svgContainer != null || this.flashContainer != null)
			{
                // always draw with the icon method
                if (PointSet.icon != SymbolIcon.None)
                {
                    // The template path sits at the origin; the loop below moves it to each point
                    // and back again.
                    gp = GetSymbolIconPath(PointSet.icon, PointSet.iconSize);
                }
            }

            if (PointSet.icon != SymbolIcon.None && PointSet.icon != SymbolIcon.Character)
            {
                Color c1 = Color.FromArgb(PointSet.PE.StrokeOpacity, PointSet.PE.Stroke);
                Color c2 = Color.FromArgb(PointSet.PE.FillOpacity, PointSet.PE.Fill);
                bmpIcon = GetSymbolIconBitmap(PointSet.icon, PointSet.iconSize, c1, c2);
            }
			
			if ( bmpIcon != null )
			{
				int n;

				for ( n = 0; n < PointSet.points.GetLength( 0 ); n++ )
				{
					if ( PointSet.points[n] != null && PointSet.points[n].Visible )
					{
						if (this.SvgContainer != null || this.FlashContainer != null)
						{
							// Each marker is tagged with its point's primitive values, through
							// whichever container is active, before it is drawn.
							if (this.svgContainer != null)
								this.SvgContainer.SetPrimitiveValues(PointSet.points[n]);
							else
								this.flashContainer.SetPrimitiveValues(PointSet.points[n]);

							Color c1 = Color.FromArgb(PointSet.PE.StrokeOpacity, PointSet.PE.Stroke);
							Color c2 = Color.FromArgb(PointSet.PE.FillOpacity, PointSet.PE.Fill);
							
							// move it to the correct point
							int w = bmpIcon.Width / 2;
							Rectangle r = new Rectangle(PointSet.points[n].point.X - w, PointSet.points[n].point.Y - w, bmpIcon.Width, bmpIcon.Height);

							using (Matrix m = new Matrix())
							{
								m.Translate(r.X, r.Y);
								gp.Transform(m);
							}

							using (SolidBrush sb = new SolidBrush(c2))
							{
								this.graphics.FillPath(sb, gp);
							}

							using (Pen pen = new Pen(c1))
							{
								this.graphics.DrawPath(pen, gp);
							}

							// REVERT
							using (Matrix m = new Matrix())
							{
								m.Translate(- r.X, - r.Y);
								gp.Transform(m);
							}
						}
						else
							this.DrawBitmap( this.graphics, bmpIcon,PointSet.points[n].point );
					}
				}
			}
			else if ( PointSet.character.ToString().Length > 0 && PointSet.font != null )
			{
				string theString =  PointSet.character.ToString();
				SizeF gutterLetterSize = graphics.MeasureString( theString , PointSet.font );

				// It is necessary to use the size of the letter so the paintelement can adequately calculate the actual size region to draw in
				Brush characterBrush = PaintElement.GetBrush( PointSet.PE , new Rectangle( PointSet.point , new Size( (int) gutterLetterSize.Width, (int) gutterLetterSize.Height) ) );

				// Half the measured size is subtracted from each point, so the character is
				// centred on it.
				PointF gutterLetterHalfSizePF = new PointF( gutterLetterSize.Width / 2, gutterLetterSize.Height / 2 );

				for ( int n = 0; n < PointSet.points.GetLength( 0 ); n++ )
				{
					if ( PointSet.points[n] != null  && PointSet.points[n].Visible )
						graphics.DrawString( theString, PointSet.font, characterBrush, PointSet.points[n].point.X - gutterLetterHalfSizePF.X, PointSet.points[n].point.Y - gutterLetterHalfSizePF.Y );
				}

				characterBrush.Dispose();
			}
			else
			{
                using (SolidBrush eliminateSymbolArtifact = new SolidBrush(Color.Black))
                {
                    for ( int n = 0; n < PointSet.points.GetLength( 0 ); n++ )
				    {
					    if ( PointSet.points[n] != null && PointSet.points[n].Visible )
						    graphics.FillEllipse( eliminateSymbolArtifact, PointSet.points[ n ].point.X, PointSet.points[n].point.Y, 3, 3 );
				    }
                } 
			}
		}
		// ----------------------------------------------------
        public void Draw( Line l ) 
		{
			Point p1 = l.p1;
			Point p2 = l.p2;
			Pen linePen = null;

			if (l.lineStyle.EndStyle == LineCapStyle.DiamondAnchor ||
				l.lineStyle.EndStyle == LineCapStyle.Flat ||
				l.lineStyle.EndStyle == LineCapStyle.RoundAnchor ||
				l.lineStyle.EndStyle == LineCapStyle.Square ||
				l.lineStyle.EndStyle == LineCapStyle.SquareAnchor ||
				l.lineStyle.EndStyle == LineCapStyle.Triangle)
			{
				if (p1.Y == p2.Y)
					p2.X -= l.PE.StrokeWidth;

				if (p1.X == p2.X)
					p2.Y += l.PE.StrokeWidth;
			}
			if ( l.PE.Stroke != Color.Transparent && l.PE.StrokeWidth > 0)
			{
				linePen = GetLinePen( Color.FromArgb( l.PE.StrokeOpacity, l.PE.Stroke ), l.PE.StrokeWidth, l.lineStyle, l.PE.StrokeAlignment );

				try
				{
					graphics.DrawLine( linePen, p1, p2 );
				}
				catch (Exception) 
				{ 
					// Eat any exception thrown since even though we have previously
					// checked for valid width the line style might cause the line not
					// to be drawn.
                }
				
				linePen.Dispose();
			}
			// The inner fill line is one pixel narrower than the stroke and is drawn only for
			// solid lines; for example, a width of 4 gives a 3-pixel fill, and a width of 1 gives
			// no fill line.
			if ( l.PE.Fill != Color.Transparent && l.lineStyle.DrawStyle == LineDrawStyle.Solid )
			{
				int f = l.PE.StrokeWidth - 1;
				if ( f > 0 )
				{
					linePen = GetLinePen( Color.FromArgb( l.PE.FillOpacity, l.PE.Fill), f, l.lineStyle, l.PE.StrokeAlignment );
					graphics.DrawLine( linePen, p1.X, p1.Y, p2.X, p2.Y );
					linePen.Dispose();
				}
			}
		}
		// ----------------------------------------------------
		public void Draw( ChartImage chartImage ) 
		{
			Image image = chartImage.image;

			switch ( chartImage.FitStyle ) 
			{
				case ImageFitStyle.Tiled: // use the image attributes to make the background image tiled
					WrapMode wmode = WrapMode.Tile;
					if ( chartImage.PE != null ) 
						wmode = chartImage.PE.ImageWrapMode;
                
					TextureBrush brush = new TextureBrush( image, wmode );
					graphics.FillRectangle( brush, chartImage.bounds );
					brush.Dispose();
					return;

				case ImageFitStyle.StretchedFit:
					graphics.DrawImage( chartImage.image, chartImage.bounds, 0, 0, chartImage.image.Width, chartImage.image.Height, GraphicsUnit.Pixel );
					return;

				case ImageFitStyle.Centered:
					// For example, bounds (0, 0, 200, 100) and a 50×40 image give a left of 75 and
					// a top of 30; an image larger than the bounds gets a negative offset and is
					// cropped by the clip.
					int imageLeft = chartImage.bounds.Left + ((chartImage.bounds.Width / 2) - (chartImage.image.Width / 2));
					int imageTop = chartImage.bounds.Top + ((chartImage.bounds.Height / 2) - (chartImage.image.Height / 2));

					int widthtoDraw = Math.Min(chartImage.bounds.Width, chartImage.image.Width);
					int heighttoDraw = Math.Min(chartImage.bounds.Height, chartImage.image.Height);

					Region savedClip = graphics.Clip;
					graphics.SetClip(chartImage.bounds);
					graphics.DrawImageUnscaled(chartImage.image, new Rectangle(imageLeft, imageTop, widthtoDraw, heighttoDraw));
					// The saved region is put back with Replace, so the clip set for the image
					// does not remain.
					graphics.SetClip(savedClip, CombineMode.Replace);
					return;
			}
		}
		// ----------------------------------------------------
		public void Draw( GraphicsContext gc ) 
		{
			// set clipping
			if ( gc.GetResetClip() ) 
			{
				graphics.ResetClip();
				this.useClip = false;
			}

			if ( gc.ClipPath != null ) 
			{
				graphics.SetClip( gc.ClipPath );
			}
			else 
			{
				Rectangle r = gc.GetClipBounds();
				if ( r.Width > 0 && r.Height > 0 ) 
				{
					graphics.SetClip( r );
					this.clipRect = r;
					this.useClip = true;
				}
			}

			// set rendering mode
			if ( gc.ApplyRenderingMode() ) 
			{
				// The smoothing mode changes only when the context asks for it, so earlier
				// settings otherwise carry over.
				graphics.SmoothingMode = gc.GetRenderingMode();
			}

			// transform
			if ( gc.ResetTransform ) 
			{
				// Resetting happens before the context transform is appended, so a context can
				// replace the current transform instead of stacking on it.
				graphics.ResetTransform();
			}

			if ( gc.Transform != null ) 
			{
				graphics.MultiplyTransform( gc.Transform, MatrixOrder.Append );
			}

			// Overwritten on every context, so text clipping follows the most recent context
			// applied.
			this.ClippingText = gc.ClipText;
		}


		// -----------------------------------------------
		public void Draw(Ellipse e)
		{			
			if ( e.PE != null )
			{
				if ( e.PE.FillGradientStyle != GradientStyle.Raise )
				{
					if (e.PE.ElementType == PaintElementType.Image &&
							e.PE.FillImage != null)
					{
						drawPath = new GraphicsPath();
						drawPath.AddEllipse(e.p1.X, e.p1.Y, e.p2.X, e.p2.Y);

						Region clip = graphics.Clip;
						// Intersecting keeps any clip already set by a graphics context, in
						// addition to the ellipse.
						graphics.SetClip(drawPath, CombineMode.Intersect);

						switch ( e.PE.ImageFitStyle )
						{
							case ImageFitStyle.Tiled:
								fillBrush = PaintElement.GetBrush( e.PE, drawPath );
								graphics.FillPath( fillBrush, drawPath );
								break;

							case ImageFitStyle.StretchedFit:
								GraphicsUnit gu = GraphicsUnit.Pixel;
								graphics.DrawImage( e.PE.FillImage, new Rectangle( e.p1, new Size(e.p2.X, e.p2.Y ) ), e.PE.FillImage.GetBounds(ref gu), GraphicsUnit.Pixel );
								break;

							case ImageFitStyle.Centered:
								graphics.DrawImage( e.PE.FillImage, 
									e.p1.X + ((e.p2.X - e.PE.FillImage.Width) / 2), 
									e.p1.Y + ((e.p2.Y - e.PE.FillImage.Height) / 2), 
									e.PE.FillImage.Width, 
									e.PE.FillImage.Height );
								break;
						}
						graphics.Clip = clip;
					}
					else
					{
						fillBrush = PaintElement.GetBrush( e.PE, new Rectangle( e.p1.X, e.p1.Y, e.p2.X, e.p2.Y ) );

						if ( fillBrush != Brushes.Transparent )
						{
							// we may be filling outside of a valid range causing an exception, fail silently since we don't really
							// know if it will fail up front.
							try
							{
								// Zero or negative sizes are not filled at all; any remaining
								// argument errors from GDI+ are swallowed.
								if ( e.p2.X > 0 && e.p2.Y > 0 )
								{
									graphics.FillEllipse( fillBrush, e.p1.X, e.p1.Y, e.p2.X, e.p2.Y );
								}
							}
							catch ( ArgumentException ) 
							{}
							finally
							{
								// only dispose of the non-custom brush
								if (e.PE == null || e.PE.ElementType != PaintElementType.CustomBrush)
									fillBrush.Dispose();
							}
						}
					}
				}
				else
				{
					drawPath = new GraphicsPath();
					try
					{
						// we may be filling outside of a valid range causing an exception, fail silently since we don't really
						// know if it will fail up front.
						try 
						{
							drawPath.AddEllipse( e.p1.X, e.p1.Y, e.p2.X, e.p2.Y );

							Color aColor = Color.FromArgb( e.PE.FillOpacity, e.PE.Fill );

							fillBrush = PaintElement.GetHilightBrush( e.PE, drawPath, MiscFunctions.LightenColor( aColor, 50 ) );

							graphics.FillEllipse( fillBrush, e.p1.X, e.p1.Y, e.p2.X, e.p2.Y ); 
						}
						catch (ArgumentException) 
						{}
					}
					finally
					{
						fillBrush.Dispose();
						drawPath.Dispose();
					}
				}

				Color actualColor = Color.FromArgb( e.PE.StrokeOpacity, e.PE.Stroke );

				if ( actualColor != Color.Transparent  && e.PE.StrokeWidth > 0 )
				{
					// we may be drawing outside of a valid range causing an exception, fail silently since we don't really
					// know if it will succeed up front.
					linePen = GetLinePen( actualColor, e.PE.StrokeWidth, e.lineStyle, e.PE.StrokeAlignment );
					try 
					{ 
						// The outline is inset by one pixel on every side; for example, (10, 10,
						// 40, 40) is stroked at (11, 11, 38, 38).
						graphics.DrawEllipse( linePen, e.p1.X + 1, e.p1.Y + 1, e.p2.X - 2, e.p2.Y - 2 ); 
					}
					catch(Exception) 
					{}
					linePen.Dispose();
				}
			}
			else if ( e.PE != null && e.PE.Fill != Color.Transparent ) 
			{
				fillBrush = new SolidBrush( e.PE.Fill );

				// we may be filling outside of a valid range causing an exception, fail silently since we don't really
				// know if it will fail up front.
				try
				{
					graphics.FillEllipse( fillBrush, e.p1.X, e.p1.Y, e.p2.X, e.p2.Y );
				}
				catch (ArgumentException)
				{}
				finally
				{
					fillBrush.Dispose();
				}
			}
		}

		// ----------------------------------------------------
		public void Draw(Box b, int roundness)
		{
			Rectangle rect = new Rectangle(b.rect.X, b.rect.Y, b.rect.Width, b.rect.Height);
			int maxRoundness = (roundness > Math.Min(rect.Width,rect.Height) / 3) ? Math.Min(rect.Width, rect.Height) / 3 : roundness;

			Rectangle rect2 = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);

			// Shrinking by r on every side gives the inner rectangle, whose offsets from the outer
			// edges size the four corner squares.
			rect2.Inflate(-maxRoundness, -maxRoundness);

			drawPath = new GraphicsPath();
			Rectangle rect1 = new Rectangle(rect.X, rect.Y, 2 * (rect2.X - rect.X), 2 * (rect2.Y - rect.Y));
			Rectangle rect3 = new Rectangle(rect2.Right - (rect.Right - rect2.Right), rect.Y, 2 * (rect.Right - rect2.Right), 2 * (rect2.Y - rect.Y));
			Rectangle rect4 = new Rectangle(rect2.Right - (rect.Right - rect2.Right), rect2.Bottom - (rect.Bottom - rect2.Bottom), 2 * (rect.Right - rect2.Right), 2 * (rect.Bottom - rect2.Bottom));
			Rectangle rect5 = new Rectangle(rect.X, rect2.Bottom - (rect.Bottom - rect2.Bottom), 2 * (rect2.X - rect.X), 2 * (rect.Bottom - rect2.Bottom));

			//connections points of arcs and lines
			Point a0 = new Point(rect1.X + rect1.Width / 2, rect1.Y); // a0 = start of a1
			Point a1 = new Point(rect3.X + rect3.Width / 2, rect3.Y); // end of a1

			Point b0 = new Point(rect3.Right, rect3.Y + rect3.Height / 2); // b0 = start of a2
			// The corner squares are square, so using the width for this y offset gives the same
			// value as the height would.
			Point b1 = new Point(rect4.Right, rect4.Y + rect4.Width / 2); // end of a2

			Point c0 = new Point(rect4.X + rect4.Width / 2, rect4.Bottom); // c0 = start of a3
			Point c1 = new Point(rect5.X + rect5.Width / 2, rect5.Bottom); // end of a3

			// The arcs start at 180, 270, 0 and 90 degrees with 90-degree sweeps, tracing the
			// top-left, top-right, bottom-right and bottom-left corners in order.
			drawPath.AddArc(rect1, 180, 90); // a0
			drawPath.AddLine(a0, a1); // line between a0 and a1
			drawPath.AddArc(rect3, 270, 90); // a1
			drawPath.AddLine(b0, b1); // line between a1 and a2
			drawPath.AddArc(rect4, 0, 90); // a2

			drawPath.AddLine(c0, c1); // line between a2 and a3
			drawPath.AddArc(rect5, 90, 90); // a3

			// For SVG, the figure is closed by an explicit line from the last point back to the
			// first rather than by CloseFigure.
			if( this.graphics is GraphicsSvg )
			{
				drawPath.AddLine(drawPath.PathPoints[drawPath.PathPoints.Length-1],drawPath.PathPoints[0]);
			}
			else
			{
				drawPath.CloseFigure(); // line between a3 and a0
			}

			// reset the fill paintelement
			if (b.PE != null)
			{
				// A transparent fill that is not a custom brush becomes a plain transparent solid
				// brush instead of a PaintElement brush.
				if ( b.PE.Fill != Color.Transparent || b.PE.ElementType == PaintElementType.CustomBrush)
					fillBrush = PaintElement.GetBrush( b.PE, rect );
				else
					fillBrush = new System.Drawing.SolidBrush( b.PE.Fill );
			}
			else
				fillBrush = new System.Drawing.SolidBrush( Color.Transparent );

			if (b.PE != null && b.PE.ElementType == PaintElementType.Image &&
					b.PE.FillImage != null)
			{
				// Image elements are drawn clipped to the rounded path, with the image laid out
				// over the unrounded rectangle.
				this.FillImageBrush( b, (RectangleF)b.rect );
			}
			else
			{
				graphics.FillPath(fillBrush, drawPath);
			}

			// only dispose of the non-custom brush
			if (b.PE == null || b.PE.ElementType != PaintElementType.CustomBrush)
				fillBrush.Dispose();

			if (b.PE != null && b.PE.FillGradientStyle == GradientStyle.Raise )
			{
				Color aColor = Color.FromArgb( b.PE.FillOpacity, b.PE.Fill );

				bool isRaisedGauge;

				// The highlight is treated as a raised gauge unless the box's Path string contains
				// "Border".
				if ( b.Path != null )
					isRaisedGauge = ( b.Path.IndexOf( "Border" ) < 0 );
				else
					isRaisedGauge = true;

				// The brightening amount is the average of the RGB channels divided by 5; for
				// example, (150, 150, 150) gives 30.
				int gv = ( b.PE.Fill.R + b.PE.Fill.G + b.PE.Fill.B ) / 3;
				int adjust = gv / 5;
				Color newColor = MiscFunctions.BrightenColor( aColor,  adjust );

				fillBrush = PaintElement.GetHilightBrush( b.PE, drawPath, newColor, isRaisedGauge );

				graphics.FillPath(fillBrush, drawPath);
				fillBrush.Dispose();
				fillBrush = null;
			}

			if ( b.PE != null && b.PE.StrokeWidth > 0 && b.PE.Stroke != Color.Transparent )
			{
				Color actualColor = Color.FromArgb( b.PE.StrokeOpacity, b.PE.Stroke );
				
				linePen = GetLinePen( actualColor, b.PE.StrokeWidth, b.lineStyle, b.PE.StrokeAlignment );
				graphics.DrawPath( linePen, drawPath );
				linePen.Dispose();
			}

			if ( drawPath != null )
				drawPath.Dispose();

			if ( fillBrush != null && (b.PE == null || b.PE.ElementType != PaintElementType.CustomBrush) )
				fillBrush.Dispose();

			if ( linePen != null )
				linePen.Dispose();
		}
		// ----------------------------------------------------
		internal void WIC386Fix( Box b )
		{
			Region svgClip = graphics.Clip;
			graphics.SetClip(drawPath);

			// Draw the image here rather than in the brush.
			//
			switch ( b.PE.ImageFitStyle )
			{
				case ImageFitStyle.Tiled:
					fillBrush = PaintElement.GetBrush(b.PE, drawPath);
					graphics.FillPath( fillBrush, drawPath );
					break;

				case ImageFitStyle.StretchedFit:
					GraphicsUnit gu = GraphicsUnit.Pixel;
					graphics.DrawImage( b.PE.FillImage, (RectangleF)b.rect, b.PE.FillImage.GetBounds(ref gu), GraphicsUnit.Pixel );
					break;

				case ImageFitStyle.Centered:
					graphics.DrawImage( b.PE.FillImage, 
						b.rect.X + ((b.rect.Width - b.PE.FillImage.Width) / 2),
						b.rect.Y + ((b.rect.Height - b.PE.FillImage.Height) / 2), 
						b.PE.FillImage.Width, 
						b.PE.FillImage.Height );
					break;
			}	

			graphics.Clip = svgClip;
		}
		// ----------------------------------------------------

		// ----------------------------------------------------
		public void Draw(Box b) 
		{
			if (b.rect.Width * b.rect.Height < 2)
				return;

			// reset the member
			this.fillBrush = null;

			#region Experimental Box with Round Corners
			Rectangle r = new Rectangle( b.rect.X , b.rect.Y, b.rect.Width , b.rect.Height );
			if ( b.Roundness > 0 )
			{
				int maxRoundness = (b.Roundness > Math.Min(r.Width,r.Height) / 3) ? Math.Min(r.Width, r.Height) / 3 : b.Roundness;
				if ( maxRoundness > 0 )
				{
					// The unclamped roundness is passed on, because the rounded overload applies
					// the same one-third limit itself.
					this.Draw( b, b.Roundness );
					return;
				}
			}
			#endregion
            
			// The rectangle is cut to the recorded clip, so fills and borders stop at the clip
			// edge.
			if ( useClip )
				r = Rectangle.Intersect( r, clipRect );

			// SE gets priority before PE
			if ( b.SE != null )
			{
				// A skin element takes precedence and always ends the draw; only Stretched draws
				// anything, other tile modes draw nothing.
				switch ( b.SE.Tile )
				{
					case SkinTile.Stretched: 
						// The SE image is an "atlas" where multiple images are stacked within a single image.
						// we're using the stretch logic here to pull our source pane out and stretch it as a Box
						graphics.DrawImage( b.SE.Image, b.rect, 0, 0, b.SE.Image.Width - 1, b.SE.Image.Height - 1, GraphicsUnit.Pixel );
						break;
				}
				return;
			}

			if ( b.PE != null )
			{
				// The brush is sized from the clipped rectangle r, so gradients span only the
				// visible part.
				fillBrush = PaintElement.GetBrush( b.PE, r );
				if( fillBrush!=null && fillBrush!=Brushes.Transparent )
				{
					try
					{
						if ( b.PE.ElementType == PaintElementType.Image &&
							b.PE.FillImage != null)
						{
							// drawPath is set to r so that FillImageBrush can clip to it, while
							// the image itself is laid out over the unclipped b.rect.
							drawPath = new GraphicsPath();
							drawPath.AddRectangle( r );
							this.FillImageBrush( b, (RectangleF)b.rect );
						}
						else if ( r.Height > 1 && r.Width > 1 )
						{
							graphics.FillRectangle( fillBrush, r );	// r is just passed to dimension the brush for gradients
						}
						else if ( r.Height == 1 || r.Width == 1 )
						{
							Pen p = new Pen( fillBrush, 1 );
							try
							{
								graphics.DrawLine( p, new Point( r.Left, r.Top ), new Point( r.Right, r.Bottom ) );
							}
							finally
							{
								p.Dispose();
							}
						}
					}
					catch (System.Exception) {}

					// only dispose of the non-custom brush
					if (b.PE == null || b.PE.ElementType != PaintElementType.CustomBrush)
						fillBrush.Dispose();
				}

				// The Raise overlay fills r again with a lighter highlight brush sized from a
				// rectangle path.
				if ( b.PE.FillGradientStyle == GradientStyle.Raise )
				{
					drawPath = new GraphicsPath();
					drawPath.AddRectangle( r ); // must be a solid colored box

					Color aColor = Color.FromArgb( b.PE.FillOpacity, b.PE.Fill );
				
					bool isRaisedGauge;
					if ( b.Path != null )
						isRaisedGauge = ( b.Path.IndexOf( "Border" ) < 0 );
					else
						isRaisedGauge = true;
				
					int gv = ( b.PE.Fill.R + b.PE.Fill.G + b.PE.Fill.B ) / 3;

					int adjust = gv / 5;

					Color newColor = MiscFunctions.BrightenColor( aColor,  adjust );
				
					fillBrush = PaintElement.GetHilightBrush( b.PE, drawPath, newColor, isRaisedGauge );

					graphics.FillRectangle( fillBrush, r );
					fillBrush.Dispose();
					drawPath.Dispose();
				}

				if ( b.PE.StrokeWidth > 0 && b.PE.Stroke != Color.Transparent )
				{
					Color actualColor = Color.FromArgb( b.PE.StrokeOpacity, b.PE.Stroke );
					linePen = GetLinePen( actualColor, b.PE.StrokeWidth, b.lineStyle, b.PE.StrokeAlignment );
					try
					{
						// We should draw the border using the actual bounds so they are correct.
						Rectangle aoRect = r;
						// The border follows the clipped rectangle, so a box cut by the clip gets
						// a border along the clip edge.
						graphics.DrawRectangle( linePen, aoRect);
					}
					catch(Exception) 
					{}
					linePen.Dispose();
				}
			}
		}

		// ----------------------------------------------------
		public void Draw( Arc a ) 
		{
			Color actualColor = Color.FromArgb( a.PE.StrokeOpacity, a.PE.Stroke );
			Pen p = GetLinePen( actualColor, a.PE.StrokeWidth, a.lineStyle, a.PE.StrokeAlignment );

			try
			{
	            graphics.DrawArc( p, a.Center.X - a.Radius, a.Center.Y - a.Radius, a.Radius * 2, a.Radius * 2, -a.startAngle, a.angleSweep );
			}
			finally
			{
				p.Dispose();
			}
		}
		// ----------------------------------------------------
		public void Draw(Path path)
		{
			if (path.Highlighted)
			{
				using (SolidBrush sb = new SolidBrush(path.HighlightPE.Fill))
				{
					this.graphics.FillPath(sb, path.GraphicsPath);
				}
				
				using (Pen pHighlight = new Pen(path.HighlightPE.Stroke))
				{
					this.graphics.DrawPath(pHighlight, path.GraphicsPath);
				}
			}
			else if ( path.Brush != null )
			{
				if (path.OutlineOnly)
				{
					//Don't fill with any color and stroke in color
					using (Pen p = new Pen(path.Brush, 0))
					{
						// The outline takes its color from the path's brush.

						this.graphics.DrawPath(p, path.GraphicsPath);
					}
				}
				else if (path.Outline == false)
				{
					// no stroke color ... fill and draw
					this.graphics.FillPath(path.Brush, path.GraphicsPath);
					// The hairline in the same brush covers the anti-aliased seam along the fill
					// edge.
					using (Pen p = new Pen(path.Brush, 0))
					{
						this.graphics.DrawPath(p, path.GraphicsPath);
					}
				}
				else
				{
                    // 3D heat map paths are closed before filling; this changes the path object
                    // itself.
                    if (path.Chart == ChartType.HeatMapChart3D)
                        path.GraphicsPath.CloseAllFigures();

				    this.graphics.FillPath(path.Brush, path.GraphicsPath);

					using (Pen pOutline = new Pen(Color.FromArgb(path.PE.StrokeOpacity, path.PE.Stroke), 1))
						this.graphics.DrawPath(pOutline, path.GraphicsPath);
				}
			}
			else
			{
				if (path.OutlineOnly)
				{
					using (Pen p = GetLinePen(Color.FromArgb(path.PE.StrokeOpacity, path.PE.Stroke), path.PE.StrokeWidth, path.LineStyle, path.PE.StrokeAlignment))
					{
						this.graphics.DrawPath(p, path.GraphicsPath);
					}
				}
				else
				{
					//Bring back the path and fill it with the fillBrush/HatchBrush
					GraphicsPath polygon = path.GraphicsPath;

				    // Closing all figures changes the shared path object, not a copy.
				    polygon.CloseAllFigures();

					//Create a Pen for Stroking.
					using (Pen p = GetLinePen(Color.FromArgb(path.PE.StrokeOpacity, path.PE.Stroke), path.PE.StrokeWidth, path.LineStyle, path.PE.StrokeAlignment))
					{
						this.graphics.DrawPath(p, polygon);
					}

					//Create the Fill brush,
					//Stroke it first, fill the brush using DrawPath
					fillBrush = PaintElement.GetBrush( path.PE, polygon );
					if (fillBrush != null)
					{
						// The fill is skipped only when the brush is a SolidBrush whose colour
						// equals Color.Transparent.
						if(!(fillBrush is SolidBrush)
						   || (fillBrush is SolidBrush && ((SolidBrush)fillBrush).Color != Color.Transparent))
						{
							this.graphics.FillPath(fillBrush, polygon);
						}
					}

					// only dispose of the non-custom brush
					if (path.PE == null || path.PE.ElementType != PaintElementType.CustomBrush)
						fillBrush.Dispose();
				}
			}
		}
		// ----------------------------------------------------
		public void Draw( Callout callout ) 
		{
			int minRoundness = 1;
			int maxRoundness = callout.CornerRadius;
			int roundness = Math.Max(minRoundness, Math.Min(maxRoundness, Math.Min(callout.BubbleRectangle.Width / 2, callout.BubbleRectangle.Height / 2)));

			Point ra1 = new Point(callout.BubbleRectangle.Left + roundness, callout.BubbleRectangle.Bottom);
			Point ary1 = new Point(callout.BubbleRectangle.Left, callout.BubbleRectangle.Bottom - roundness);
			Point ara1 = new Point(callout.BubbleRectangle.Left, callout.BubbleRectangle.Top + roundness);
			Point au1 = new Point(callout.BubbleRectangle.Left + roundness, callout.BubbleRectangle.Top);
			Point u1 = new Point(callout.BubbleRectangle.Right - roundness, callout.BubbleRectangle.Top);
			Point uar1 = new Point(callout.BubbleRectangle.Right, callout.BubbleRectangle.Top + roundness);
			Point ar1 = new Point(callout.BubbleRectangle.Right, callout.BubbleRectangle.Bottom - roundness);
			Point aru1 = new Point(callout.BubbleRectangle.Right - roundness, callout.BubbleRectangle.Bottom);

			Point u21 = Point.Empty;
			Point u22 = Point.Empty;

			// The tail sits on the edge facing Origin, checked in the order below, above, right,
			// left; for example, a bubble 80 wide with its left edge at 10 gets a tail base from x
			// = 40 to x = 60. An origin inside the bubble gets no tail.
			if (callout.Origin.Y > callout.BubbleRectangle.Bottom && callout.Origin.Y > callout.BubbleRectangle.Top)
			{
				u21 = new Point(callout.BubbleRectangle.Left + callout.BubbleRectangle.Width * 3 / 8, callout.BubbleRectangle.Bottom);
				u22 = new Point(callout.BubbleRectangle.Left + callout.BubbleRectangle.Width * 5 / 8, callout.BubbleRectangle.Bottom);
			}
			else if (callout.Origin.Y < callout.BubbleRectangle.Top)
			{
				u21 = new Point(callout.BubbleRectangle.Left + callout.BubbleRectangle.Width * 3 / 8, callout.BubbleRectangle.Top); 
				u22 = new Point(callout.BubbleRectangle.Left + callout.BubbleRectangle.Width * 5 / 8, callout.BubbleRectangle.Top);
			}
			else if (callout.Origin.X > callout.BubbleRectangle.Right)
			{
				u21 = new Point(callout.BubbleRectangle.Right, callout.BubbleRectangle.Top + callout.BubbleRectangle.Height * 3 / 8); 
				u22 = new Point(callout.BubbleRectangle.Right, callout.BubbleRectangle.Top + callout.BubbleRectangle.Height * 5 / 8);
			}
			else if (callout.Origin.X < callout.BubbleRectangle.Left)
			{
				u21 = new Point(callout.BubbleRectangle.Left, callout.BubbleRectangle.Top + callout.BubbleRectangle.Height * 3 / 8); 
				u22 = new Point(callout.BubbleRectangle.Left, callout.BubbleRectangle.Top + callout.BubbleRectangle.Height * 5 / 8);
			}

			GraphicsPath path = new GraphicsPath();

			// The triangle is added as its own figure before the rectangle outline.
			if (u21 != Point.Empty && u22 != Point.Empty)
				path.AddPolygon(new Point[] { callout.Origin, u21, u22 });			// this draws the triangle

			Rectangle rect1 = new Rectangle(callout.BubbleRectangle.Left, callout.BubbleRectangle.Top, roundness * 2, roundness * 2);
			Rectangle rect2 = new Rectangle(callout.BubbleRectangle.Right - roundness * 2, callout.BubbleRectangle.Top, roundness * 2, roundness * 2);
			Rectangle rect3 = new Rectangle(callout.BubbleRectangle.Right - roundness * 2, callout.BubbleRectangle.Bottom - roundness * 2, roundness * 2, roundness * 2);
			Rectangle rect4 = new Rectangle(callout.BubbleRectangle.Left, callout.BubbleRectangle.Bottom - roundness * 2, roundness * 2, roundness * 2);

			// The outline runs clockwise from the top edge, alternating straight edges and
			// 90-degree corner arcs.
			path.AddLine(au1, u1);
			path.AddArc(rect2, 270, 90);
			path.AddLine(uar1, ar1);
			path.AddArc(rect3, 0, 90);
			path.AddLine(aru1, ra1);
			path.AddArc(rect4, 90, 90);
			path.AddLine(ary1, ara1);
			path.AddArc(rect1, 180, 90);

			if (callout.LineStyle == null)
				callout.LineStyle = new LineStyle();

			if ( callout.PE == null )
				callout.PE = new PaintElement();
            
			Color actualColor = Color.FromArgb( callout.PE.StrokeOpacity, callout.PE.Stroke.R, callout.PE.Stroke.G, callout.PE.Stroke.B );
			this.linePen = GetLinePen( actualColor, callout.PE.StrokeWidth, callout.LineStyle, callout.PE.StrokeAlignment );

			// The outline is drawn before the fill, and the fill is applied only when the fill
			// colour is neither Transparent nor Empty.
			graphics.DrawPath( this.linePen, path );
			fillBrush = PaintElement.GetBrush( callout.PE, path );
			if ( callout.PE.Fill != Color.Transparent && callout.PE.Fill != Color.Empty )
				graphics.FillPath( fillBrush, path );

			if ( callout.PE == null || callout.PE.ElementType != PaintElementType.CustomBrush )
				fillBrush.Dispose();
		}
		
		// ----------------------------------------------------
		// calculates the signed area of a polygon
		private static double Area( Point[] simplePolygon ) 
		{
			double A = 0;
			for ( int i = 0; i < simplePolygon.Length; i++ ) 
			{
				double xi = simplePolygon[i].X;
				double yi = simplePolygon[i].Y;
				double xj = simplePolygon[ (i + 1) % simplePolygon.Length].X;
				double yj = simplePolygon[ (i + 1) % simplePolygon.Length].Y;

				A += ((yi + yj) * (xi - xj)) / 2;
			}
			return A;
		}

		// Draws the paint element's image inside the current draw path.
		//
		private void FillImageBrush( Primitive p, RectangleF bounds )
		{
			Region clip = graphics.Clip;
			graphics.SetClip( drawPath );
			
			switch ( p.PE.ImageFitStyle )
			{
				case ImageFitStyle.Tiled:
					graphics.FillPath( fillBrush, drawPath );
					break;

				case ImageFitStyle.StretchedFit:
					GraphicsUnit gu = GraphicsUnit.Pixel;
					graphics.DrawImage( p.PE.FillImage, bounds, p.PE.FillImage.GetBounds(ref gu), GraphicsUnit.Pixel );
					break;

				case ImageFitStyle.Centered:
					graphics.DrawImage( p.PE.FillImage, 
						(int)(bounds.X + ((bounds.Width - p.PE.FillImage.Width) / 2)),
						(int)(bounds.Y + ((bounds.Height - p.PE.FillImage.Height) / 2)), 
						p.PE.FillImage.Width, 
						p.PE.FillImage.Height );
					break;
			}	

			graphics.Clip = clip;
		}

		// ----------------------------------------------------
		public void Draw(PaintElement PE, GraphicsPath gpath)
		{
			// A null path draws nothing; a null paint element draws a black outline.
			if ( gpath != null )
			{
				if ( PE == null )
				{
					graphics.DrawPath(Pens.Black ,gpath);
				}
				else
				{
					this.SolidFillBrush = null; 
					this.ImageBrush = null; 
					this.HatchBrush = null; 
					this.GradientBrush = null; 
					this.StrokePen = null;
					this.ExtraBrush = null;
					
					// The stroke pen takes its colour from the stroke colour with StrokeOpacity as
					// alpha, and its width from StrokeWidth.
					this.StrokePen = new Pen(Color.FromArgb( PE.StrokeOpacity, PE.Stroke ),(float)PE.StrokeWidth);
			
					if( SolidFillBrush != null )
					{
						graphics.FillPath( SolidFillBrush, gpath );
						SolidFillBrush.Dispose();
					}

					if( ImageBrush != null )
					{
						graphics.FillPath( ImageBrush, gpath );
						ImageBrush.Dispose();
					}

					if( HatchBrush != null )
					{
						graphics.FillPath( HatchBrush, gpath );
						HatchBrush.Dispose();
					}

					if( GradientBrush != null )
					{
						graphics.FillPath( GradientBrush, gpath );
						GradientBrush.Dispose();
					}

					if ( this.ExtraBrush != null )
					{
						graphics.FillPath( ExtraBrush, gpath );
						GradientBrush.Dispose();
					}

					if( StrokePen != null )
					{
						// The stroke is drawn last, over any fill, and its pen is disposed right
						// away.
						graphics.DrawPath( StrokePen, gpath );
						StrokePen.Dispose();
					}
				}
			}
		}
		
		#endregion

		private StringFormatParser formatParser = new StringFormatParser();
	}
}
