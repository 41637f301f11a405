/*
 * Models a rectangular box in a report projection and renders its clip, fill and border outline
 * through IGraphics. Its position is relative to the parent Composition. LeftOffset and TopOffset
 * sum the Left and Top of every ancestor, so ClientToView can turn local coordinates into page
 * coordinates. Draw calls the static helpers in a fixed order: ClipBounds sets a clip shaped like
 * the rounded border, DrawBackground fills it, and DrawBorders strokes the outline. ResetScene
 * derives the inner Scene rectangle that content is laid out in by removing half of each border
 * pen and the paddings.
 */
using System;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report.Projection
{
	internal class Area
	{
		public const int MaxHeight = 65535;
		
		/// <summary>
		/// Shared defaults: every new Area points at the same Borders and Margins instances, so
		/// mutating Borders or Margins on one area through its getter alters every area still
		/// using the default. Paddings and Background are created per area.
		/// </summary>
		protected static Borders _defaultBorders = new Borders();
		protected static Margins _defaultMargins = new Margins();
		protected static Paddings _defaultPaddings = new Paddings();
		protected static Background _defaultBackground = new Background();

		/// <summary>
		/// Read only on an area with no parent; any area with a parent reports its root's page
		/// through Page.
		/// </summary>
		protected ProjectionPage _page = null;
		protected Composition _parent;
		
		/// <summary>
		/// Inner layout rectangle in the area's own coordinates; it reflects Width, Height, Borders
		/// and Paddings only after ResetScene runs.
		/// </summary>
		protected Scene _scene;

		/// <summary>
		/// Position relative to the parent's origin, not the page; ClientToView adds the ancestors'
		/// offsets.
		/// </summary>
		protected float _left    = 0;
		protected float _top     = 0;
		protected float _width   = 0;
		protected float _height  = 0;
		/// <summary>
		/// Read by Composition.Draw, which rotates the graphics around this area's top-left corner
		/// when the angle is not zero.
		/// </summary>
		protected float _rotationAngle = 0;
		
		protected Borders     _borders;
		protected Paddings    _paddings;
		protected Background  _background;
		
		/// <summary>
		/// Only the flag here; Composition overrides Empty to also report true when every child is
		/// empty.
		/// </summary>
		protected bool  _empty = false;
		/// <summary>
		/// A fake area keeps its size and position, but Draw skips its clip, background and
		/// borders; a fake Composition still draws its children.
		/// </summary>
		protected bool  _fake  = false;
		
		/// <summary>
		/// May become null through the Margins setter; readers go through MarginsResolved, which
		/// falls back to the shared default.
		/// </summary>
		protected Margins _margins;
		
		public Area()
		{
			_scene		  = new Scene();
			_borders	  = _defaultBorders;
			_paddings	  = new Paddings();
			_background   = new Background();
			_margins      = _defaultMargins;
		}

		public Background Background
		{
			get
			{
				// The constructor assigns an instance, so this lazy creation only runs after
				// the property was set to null.
				if (_background == null )
					_background = new Background();
				return _background;
			}
			set
			{
				_background = value;
			}
		}

		public Borders Borders
		{
			get
			{
				return _borders;
			}
			set
			{
				_borders = value;
			}
		}

		public bool Fake
		{
			get
			{
				return _fake;
			}
			set
			{
				_fake = value;
			}
		}

		public float Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}

		public float Left
		{
			get
			{
				return _left;
			}
			set
			{
				_left = value;
			}
		}

		/// <summary>
		/// Sum of the Left of every ancestor, which is the page x of the parent's origin. Example:
		/// a parent at Left 10 whose own parent is a root at Left 5 gives 10 + 5 + 0 = 15. A root
		/// area returns 0.
		/// </summary>
		public float LeftOffset
		{
			get
			{
				if ( _parent != null )
					return _parent.Left + _parent.LeftOffset;
				return 0;
			}
		}

		public Paddings Paddings
		{
			get
			{
				// Lazy creation covers a property that was set to null, so callers always get an
				// instance to edit.
				if ( _paddings == null )
					_paddings = new Paddings();
				return _paddings;
			}
			set
			{
				_paddings = value;
			}
		}

		public ProjectionPage Page
		{
			get
			{
				// Walks up to the root, so setting Page on a child has no visible effect while it
				// has a parent.
				if ( _parent != null )
					return _parent.Page;
				return _page;
			}
			set
			{
				_page = value;
			}
		}

		public Composition Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		public float RotationAngle
		{
			get
			{
				return _rotationAngle;
			}
			set
			{
				_rotationAngle = value;
			}
		}

		public Scene Scene
		{
			get
			{
				return _scene;
			}
		}

		/// <summary>
		/// Write-only; assigning null makes MarginsResolved return the shared default instance.
		/// </summary>
		public Margins Margins
		{
			set
			{
				_margins = value;
			}
		}

		internal Margins MarginsResolved
		{
			get
			{
                return (_margins == null) ? _defaultMargins : _margins;
			}
		}

		public float Top
		{
			get
			{
				return _top;
			}
			set
			{
				_top = value;
			}
		}

		public float TopOffset
		{
			get
			{
				// Same recursion as LeftOffset, on the vertical axis.
				if ( _parent != null )
					return _parent.Top + _parent.TopOffset;
				return 0;
			}
		}

		public float Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}

		public virtual bool Empty
		{
			get
			{
				return _empty;
			}
			set
			{
				_empty = value;
			}
		}

		/// <summary>
		/// Maps a point in this area's own coordinates to the page, so (0,0) is the area's
		/// top-left. Example: Left 20 inside a parent whose origin is at page x 15 maps x = 3 to
		/// 38.
		/// </summary>
		public Point ClientToView(float x, float y)
		{
			return new Point( x + LeftOffset + _left, y + TopOffset + _top);
		}
		
		public virtual void Draw(IGraphics graphics)
		{
		    // Nothing is drawn for a zero or negative size, including the background.
		    if ( _width <= 0 || _height <= 0)
		        return;
			if ( !_fake )
			{
			    graphics.SaveState();
                
                Point origin = ClientToView(0, 0);
                float x = origin.X;
                float y = origin.Y;

                // The clip is set before the fill so the background is cut to the rounded corners,
                // and all of it happens inside the SaveState/RestoreState pair.
                ClipBounds(graphics, x, y, _width, _height, _borders);
                
			    DrawBackground(graphics, x, y, _width, _height, _background);
			    DrawBorders(graphics, x, y, _width, _height, _borders);
			    graphics.RestoreState();
			}
        }
		
		/// <summary>
		/// Rebuilds the scene from zero on each call, so repeated calls do not stack the insets.
		/// Only half of each pen width is removed because the border path runs along the box edge
		/// and a stroke is centred on its path, leaving half of it inside. Example: width 100, left
		/// and right pens 2 wide and left and right paddings of 5 give Scene.Left 1 + 5 = 6 and
		/// Scene.Width 100 - 1 - 1 - 10 = 88.
		/// </summary>
		public virtual void ResetScene() 
        {
			_scene.Left    = 0;
			_scene.Top     = 0;
			_scene.Width   = _width;
			_scene.Height  = _height;

			if (_borders != null) 
            {
				if (_borders.HasLeft && _borders.Left.Pen != null) 
                {
					_scene.Left  += _borders.Left.Pen.Width / 2;
					_scene.Width -= _borders.Left.Pen.Width / 2;
				}

                if (_borders.HasTop && _borders.Top.Pen != null) {
					_scene.Top    += _borders.Top.Pen.Width / 2;
					_scene.Height -= _borders.Top.Pen.Width / 2;
				}

                if (_borders.HasRight && _borders.Right.Pen != null) {
					// The right and bottom pens shrink only the size; they do not move the origin.
					_scene.Width -= _borders.Right.Pen.Width / 2;
				}
                if (_borders.HasBottom && _borders.Bottom.Pen != null) {
					_scene.Height -= _borders.Bottom.Pen.Width / 2;
				}
			}

			// Paddings is null only if the property was set to null.
			if (_paddings != null) {
				_scene.Left   += _paddings.Left;
				_scene.Top    += _paddings.Top;
				_scene.Width  -= _paddings.Left + _paddings.Right;
				_scene.Height -= _paddings.Top  + _paddings.Bottom;
			}
		}
		

        /// <summary>
        /// Builds a clipping path along the outer edge of the border box. Radii come from the
        /// corners that are present; when all four are zero, a plain rectangle is traced and true
        /// is passed as the second argument of StartShape.
        /// </summary>
        public static void ClipBounds(IGraphics graphics, float left, float top, float width, float height, Borders borders)
        {
			float rtl = 0;
			float rtr = 0;
			float rbr = 0;
			float rbl = 0;

			Corners corners;

            if (borders != null)
            {
				corners = borders.Corners;
                if (corners.HasTopLeft)
                    rtl = corners.TopLeft.Radius;
                if (corners.HasTopRight)
                    rtr = corners.TopRight.Radius;
                if (corners.HasBottomRight)
                    rbr = corners.BottomRight.Radius;
                if (corners.HasBottomLeft)
                    rbl = corners.BottomLeft.Radius;
			}

            bool norm = rtl == 0 && rtr == 0 && rbr == 0 && rbl == 0;

            graphics.StartShape(PaintMode.Clipping, norm);

            if ( norm ) {
				float l  = left;
				float t  = top;
				float r  = l + width;
				float b  = t + height;

                graphics.MoveTo(l, t);
                graphics.LineTo(r, t);
                graphics.LineTo(r, b);
                graphics.LineTo(l, b);
                graphics.ClosePath();
			}
			else
			{
				// Each side is shortened by the radii of its two corners, and each corner with a
				// positive radius is joined by a cubic Bézier quarter arc. With a zero radius,
				// both ends of the corner coincide, so the path keeps a sharp corner.
				float l = left;
				float t = top;

				float lt_l = l + rtl;
				float lt_t = t;

				float rt_l = l + width - rtr;
				float rt_t = t;

				// (rb_r, rb_t) is where the top-right arc meets the right side.
				float rb_r = l + width;
				float rb_t = t + rtr;

				float rb_r_ = l + width;
				float rb_b_ = t + height - rbr;

				float rb_l_ = l + width - rbr;
				float rb_b  = t + height;

				float lb_l  = l + rbl;
				float lb_b  = t + height;

				float lb_b_ = t + height - rbl;
				float lb_l_ = l;

				float lt_l_ = l;
				float lt_t_ = t + rtl;

				float c1_x  = 0, c1_y = 0;
				float c1x_  = 0, c1x_y = 0;

				float c2_x  = 0, c2_y = 0;
				float c2__x = 0, c2__y = 0;

				float c3_x  = 0, c3_y = 0;
				float c3__x = 0, c3__y = 0;

				float c4_x  = 0, c4_y = 0;
				float c4__x = 0, c4__y = 0;

                if ( rtr > 0 )
                {
					double start = 0;
					double end = Math.PI / 2;
					float s = (float) Math.Sin(start);
					float c = (float) Math.Cos(start);

					float s2 = (float) Math.Sin(end);
					float c2 = (float) Math.Cos(end);

					// The half-angle form equals 4/3·tan(θ/4), the standard cubic Bézier factor
					// for a circular arc of sweep θ. For this 90° sweep it is about 0.5523, so
					// each control point sits 0.5523 radius along the tangent from its arc end.
					float alpha = (float) (4.0 * (1.0 - Math.Cos((end - start) / 2)) / Math.Sin((end - start) / 2) / 3);

					// Unit-circle points are scaled by the radius, with sine negated because y
					// grows downward. The first control point comes from the end angle because the
					// path runs each arc from its end angle back to its start. Adding the arc
					// centre (rt_l, rb_t), which sits one radius in from the corner, places the
					// arc. Example: l 0, t 0, width 100 and rtr 10 give an arc from (90,0) to
					// (100,10) with controls near (95.5,0) and (100,4.5).
					c1_x  = rtr * (c2 + alpha * s2);
					c1_y  = -rtr * (s2 - alpha * c2);
					c1x_  = rtr * (c - alpha * s);
					c1x_y = -rtr * (s + alpha * c);

					c1_x  += rt_l;
					c1_y  += rb_t;
					c1x_  += rt_l;
					c1x_y += rb_t;

				}

                // Bottom-right arc with centre (rb_l_, rb_b_), running from the right side to the
                // bottom side.
                if ( rbr > 0 )
                {
					double start = 3 * Math.PI / 2;
					double end = 2 * Math.PI;
					float s = (float) Math.Sin(start);
					float c = (float) Math.Cos(start);
					float s2 = (float) Math.Sin(end);
					float c2 = (float) Math.Cos(end);

					float alpha = (float) (4.0 * (1 - Math.Cos((end - start) / 2.0)) / Math.Sin((end - start) / 2.0) / 3);

					c2_x  = rbr * (c2 + alpha * s2);
					c2_y  = -rbr * (s2 - alpha * c2);
					c2__x = rbr * (c - alpha * s);
					c2__y = -rbr * (s + alpha * c);

					c2_x  += rb_l_;
					c2_y  += rb_b_;
					c2__x += rb_l_;
					c2__y += rb_b_;

				}

				// Bottom-left arc with centre (lb_l, lb_b_), running from the bottom side up to
				// the left side.
				if ( rbl > 0 )
				{
					double start = Math.PI;
					double end = 3.0 * Math.PI / 2.0;

					float s = (float) Math.Sin(start);
					float c = (float) Math.Cos(start);
					float s2 = (float) Math.Sin(end);
					float c2 = (float) Math.Cos(end);

					float alpha = (float)(4.0 * (1.0 - Math.Cos((end - start) / 2)) / Math.Sin((end - start) / 2) / 3);

					c3_x  = rbl * (c2 + alpha * s2);
					c3_y  = -rbl * (s2 - alpha * c2);
					c3__x = rbl * (c - alpha * s);
					c3__y = -rbl * (s + alpha * c);

					c3_x  += lb_l;
					c3_y  += lb_b_;
					c3__x += lb_l;
					c3__y += lb_b_;

				}

				// Top-left arc with centre (lt_l, lt_t_), running from the left side up to the top
				// side, where the path began.
				if ( rtl > 0 )
				{
					double start = Math.PI * 1.0 / 2.0;
					double end = Math.PI;

					float s = (float)Math.Sin(start);
					float c = (float)Math.Cos(start);
					float s2 = (float)Math.Sin(end);
					float c2 = (float)Math.Cos(end);
					float alpha = (float)(4.0 * (1.0 - Math.Cos((end - start) / 2)) / Math.Sin((end - start) / 2) / 3.0);

					c4_x  = rtl * (c2 + alpha * s2);
					c4_y  = -rtl * (s2 - alpha * c2);
					c4__x = rtl * (c - alpha * s);
					c4__y = -rtl * (s + alpha * c);

					c4_x  += lt_l;
					c4_y  += lt_t_;
					c4__x += lt_l;
					c4__y += lt_t_;

				}

				// The path runs clockwise on screen from the end of the top-left arc. Curves are
				// emitted only for positive radii, matching the control points computed above.
				graphics.MoveTo(lt_l, lt_t);
				graphics.LineTo(rt_l, rt_t);

				if (rtr > 0)
				{
					graphics.CurveTo(c1_x, c1_y, c1x_, c1x_y, rb_r, rb_t);
				}

				graphics.LineTo(rb_r_, rb_b_);

				if (rbr > 0)
				{
					graphics.CurveTo(c2_x, c2_y, c2__x, c2__y, rb_l_, rb_b);
				}

				graphics.LineTo(lb_l, lb_b);

				if (rbl > 0)
				{
					graphics.CurveTo(c3_x, c3_y, c3__x, c3__y, lb_l_, lb_b_);
				}

				graphics.LineTo(lt_l_, lt_t_);

				if (rtl > 0)
				{
					graphics.CurveTo(c4_x, c4_y, c4__x, c4__y, lt_l, lt_t);
				}

                graphics.ClosePath();
			}

            graphics.EndShape();
        }

		/// <summary>
		/// The brush fills first, and then the Drawing callback paints over the same rectangle;
		/// either one may be absent. The rectangle itself is square, so rounded corners come only
		/// from a clip set beforehand, as Draw does.
		/// </summary>
		public static void DrawBackground(IGraphics graphics, float left, float top, float width, float height, Background background)
		{
            if (background == null) return;

            if (background.Brush != null)
            {
                graphics.Brush = background.Brush;
                graphics.FillRectangle(left, top, width, height);
			}

            if (background.Drawing != null) {
                background.Drawing.OnDraw(graphics, left, top, width, height);
			}
		}

		/// <summary>
		/// Strokes each side and rounded corner that has a pen, clockwise from the top-left.
		/// Consecutive pieces join into one shape while their pens compare equal. A new shape
		/// starts when the pen changes or a piece is missing.
		/// </summary>
		public static void DrawBorders(IGraphics graphics, float left, float top, float width, float height, Borders borders)
		{
			float rtl = 0;
			float rtr = 0;
			float rbr = 0;
			float rbl = 0;

			Corners corners = null;
		    
            if (borders != null)
            {
				corners = borders.Corners;
                if (corners.HasTopLeft)
                   rtl = corners.TopLeft.Radius;
                if (corners.HasTopRight)
                    rtr = corners.TopRight.Radius;
                if (corners.HasBottomRight)
                    rbr = corners.BottomRight.Radius;
                if (corners.HasBottomLeft)
                    rbl = corners.BottomLeft.Radius;
			}

            // Fast path: square corners and one non-null pen on all four sides give a single
            // closed rectangle. Corners stays null when borders is null, and the later checks test
            // for that.
            if (rtl == 0 && rtr == 0 && rbr == 0 && rbl == 0 && borders != null && borders.HasAll && borders.Top.Pen != null && borders.Top.Pen == borders.Right.Pen && borders.Top.Pen == borders.Bottom.Pen && borders.Top.Pen == borders.Left.Pen) {
				float l = left;
				float t = top;
				float r = l + width;
				float b = t + height;

				graphics.Pen = borders.Top.Pen;
				graphics.StartShape(PaintMode.Stroke);

				graphics.MoveTo(l, t);
				graphics.LineTo(r, t);
				graphics.LineTo(r, b);
				graphics.LineTo(l, b);
                
				graphics.ClosePath();
				graphics.EndShape();
				return;
			}

			// Outline points: each side stops where its corner arcs begin, shortened by those
			// radii. With a zero radius, both ends of that corner coincide.
			float lt_l = left;
			float lt_t = top;

			float lt_l_ = lt_l + rtl;
			float lt_t_ = lt_t;

			float rt_l = lt_l + width - rtr;
			float rt_t = top;

			float rt_r = lt_l + width;
			float rt_t_ = lt_t + rtr;

			float rb_r = lt_l + width;
			float rb_t = lt_t + height - rbr;

			float rb_r_ = lt_l + width - rbr;
			float rb_b = lt_t + height;

			float lb_l = lt_l + rbl;
			float lb_b = lt_t + height;

			float lb_l_ = lt_l;
			float lb_b_ = lt_t + height - rbl;

			float lt_l__ = lt_l;
			float lt_t__ = lt_t + rtl;

			float c1_x  = 0, c1_y = 0;
			float c1x_  = 0, c1x_y = 0;

			float c2_x  = 0, c2_y = 0;
			float c2x   = 0, c2x_y = 0;

			float c3_x  = 0, c3_y = 0;
			float c3x   = 0, c3x_y = 0;

			float c4_x  = 0, c4_y = 0;
			float c4x   = 0, c4x_y = 0;

            // Control points follow the same scheme as ClipBounds; the pair listed first is the
            // one used first in CurveTo.
            if (rtl > 0)
            {
				double start = Math.PI * 1.0 / 2.0;
				double end = Math.PI;

				float s = (float) Math.Sin(start);
				float c = (float) Math.Cos(start);
				float s2 = (float) Math.Sin(end);
				float c2 = (float) Math.Cos(end);

				float alpha = (float) (4.0 * (1 - Math.Cos((end - start) / 2)) / Math.Sin((end - start) / 2) / 3);

				c1_x  = rtl * (c2 + alpha * s2);
				c1_y  = -rtl * (s2 - alpha * c2);
				c1x_  = rtl * (c - alpha * s);
				c1x_y = -rtl * (s + alpha * c);

				c1_x  += lt_l_;
				c1_y  += lt_t__;
				c1x_  += lt_l_;
				c1x_y += lt_t__;
			}

			if (rtr > 0)
			{
				double start = 0;
				double end = Math.PI / 2;

				float s = (float)Math.Sin(start);
				float c = (float)Math.Cos(start);
				float s2 = (float)Math.Sin(end);
				float c2 = (float)Math.Cos(end);
				float alpha = (float)(4.0 * (1.0 - Math.Cos((end - start) / 2)) / Math.Sin((end - start) / 2) / 3);

				c2x   = rtr * (c2 + alpha * s2);
				c2x_y = -rtr * (s2 - alpha * c2);
				c2_x  = rtr * (c - alpha * s);
				c2_y  = -rtr * (s + alpha * c);

				c2x   += rt_l;
				c2x_y += rt_t_;
				c2_x  += rt_l;
				c2_y  += rt_t_;
			}

			if (rbr > 0)
			{
				double start = 3 * Math.PI / 2;
				double end = 2 * Math.PI;
				float s = (float)Math.Sin(start);
				float c = (float)Math.Cos(start);
				float s2 = (float)Math.Sin(end);
				float c2 = (float)Math.Cos(end);

				float alpha = (float)(4.0 * (1 - Math.Cos((end - start) / 2)) / Math.Sin((end - start) / 2) / 3);

				c3x   = rbr * (c2 + alpha * s2);
				c3x_y = -rbr * (s2 - alpha * c2);
				c3_x  = rbr * (c - alpha * s);
				c3_y  = -rbr * (s + alpha * c);

				c3x   += rb_r_;
				c3x_y += rb_t;
				c3_x  += rb_r_;
				c3_y  += rb_t;
			}

			if (rbl > 0)
			{
				double start = Math.PI;
				double end = 3.0 * Math.PI / 2.0;

				float s = (float)Math.Sin(start);
				float c = (float)Math.Cos(start);
				float s2 = (float)Math.Sin(end);
				float c2 = (float)Math.Cos(end);

				float alpha = (float)(4.0 * (1.0 - Math.Cos((end - start) / 2)) / Math.Sin((end - start) / 2) / 3);

				c4x   = rbl * (c2 + alpha * s2);
				c4x_y = -rbl * (s2 - alpha * c2);
				c4_x  = rbl * (c - alpha * s);
				c4_y  = -rbl * (s + alpha * c);

				c4x   += lb_l;
				c4x_y += lb_b_;
				c4_x  += lb_l;
				c4_y  += lb_b_;
			}

			// shapeStarted tracks an open stroke shape. contourClosed becomes true once the
			// outline is broken anywhere, so ClosePath is issued only when one shape ran all the
			// way around.
			bool shapeStarted  = false;
			bool contourClosed = false;

            if (borders != null && borders.HasTop && borders.Top.Pen != null)
            {
				graphics.Pen = borders.Top.Pen;
				graphics.StartShape(PaintMode.Stroke);

				shapeStarted = true;

				graphics.MoveTo(lt_l_, lt_t_);
				graphics.LineTo(rt_l, rt_t);
			}
            else
            {
                // Without a top side, no later shape can close back onto the start.
                contourClosed = true;
            }


            // The top-right arc continues the open shape only when its pen matches the top's pen;
            // otherwise it starts a fresh shape at the arc's start point. A rounded corner with no
            // pen ends any open shape, so the right side cannot connect across the gap.
            if (rtr > 0 && corners != null && corners.HasTopRight && corners.TopRight.Pen != null)
            {
                if (shapeStarted) {
                    if (borders == null || !borders.HasTop || borders.Top.Pen != corners.TopRight.Pen) {
						graphics.EndShape();
						shapeStarted = false;
						contourClosed = true;
					}
                }
                if (!shapeStarted) {
					graphics.Pen = corners.TopRight.Pen;
					graphics.StartShape(PaintMode.Stroke);
					shapeStarted = true;
					graphics.MoveTo(rt_l, rt_t);
				}

				graphics.CurveTo(c2x, c2x_y, c2_x, c2_y, rt_r, rt_t_);
            }
            else if (shapeStarted && rtr > 0)
            {
				graphics.EndShape();
				shapeStarted = false;
				contourClosed = true;
			}


            // The right side may join the open shape only if the piece before it uses the same
            // pen. That piece is the top-right arc when rtr > 0, or the top side when rtr is 0. A
            // missing right side ends the shape and marks the outline as broken.
            if (borders != null && borders.HasRight && borders.Right.Pen != null) {
				if ( shapeStarted ) {
					if (rtr > 0 && (!borders.HasRight || corners == null || borders.Right.Pen != corners.TopRight.Pen)
						|| (rtr == 0 && (!borders.HasRight || !borders.HasTop || borders.Right.Pen != borders.Top.Pen)))
					{
						graphics.EndShape();
						shapeStarted = false;
						contourClosed = true;
					}
				}
                if (!shapeStarted) {
					graphics.Pen = borders.Right.Pen;
					graphics.StartShape(PaintMode.Stroke);

					shapeStarted = true;

					graphics.MoveTo(rt_r, rt_t_);
				}

				graphics.LineTo(rb_r, rb_t);
            }
            else {
                if (shapeStarted)
                {
					graphics.EndShape();
					shapeStarted = false;
				}
				contourClosed = true;
			}

            // Same rule as the top-right arc, checked against the right side's pen.
            if (rbr > 0 && corners != null && corners.HasBottomRight && corners.BottomRight.Pen != null) {
                if (shapeStarted) {
                    if (borders == null || !borders.HasRight || borders.Right.Pen != corners.BottomRight.Pen) {
						graphics.EndShape();
						shapeStarted = false;
						contourClosed = true;
					}
				}

                if (!shapeStarted) {
					graphics.Pen = corners.BottomRight.Pen;
					graphics.StartShape(PaintMode.Stroke);
					shapeStarted = true;
					graphics.MoveTo(rb_r, rb_t);
				}

				graphics.CurveTo(c3x, c3x_y, c3_x, c3_y, rb_r_, rb_b);
            }
            else if (shapeStarted && rbr > 0)
            {
				graphics.EndShape();
				shapeStarted = false;
				contourClosed = true;
			}


            // Joins only when the bottom-right arc, or the right side when rbr is 0, has the same
            // pen.
            if (borders != null && borders.HasBottom && borders.Bottom.Pen != null)
            {
				if ( shapeStarted ) {
					if (rbr > 0 && (corners == null || !corners.HasBottomRight || borders.Bottom.Pen != corners.BottomRight.Pen)
						|| (rbr == 0 && (!borders.HasRight || borders.Bottom.Pen != borders.Right.Pen)))
					{
						graphics.EndShape();
						shapeStarted = false;
						contourClosed = true;
					}
				}

                if (!shapeStarted)
                {
					graphics.Pen = borders.Bottom.Pen;
					graphics.StartShape(PaintMode.Stroke);

					shapeStarted = true;

					graphics.MoveTo(rb_r_, rb_b);
				}

				graphics.LineTo(lb_l, lb_b);
            }
            else
            {
                if (shapeStarted)
                {
					graphics.EndShape();
					shapeStarted = false;
				}
				contourClosed = true;
			}


            // Same rule as the other arcs, checked against the bottom side's pen.
            if (rbl > 0 && corners != null && corners.HasBottomLeft && corners.BottomLeft.Pen != null) {
                if (shapeStarted) {
                    if (borders == null || !borders.HasBottom || borders.Bottom.Pen != corners.BottomLeft.Pen) {
						graphics.EndShape();
						shapeStarted = false;
						contourClosed = true;
					}
				}
                if (!shapeStarted) {
					graphics.Pen = corners.BottomLeft.Pen;
					graphics.StartShape(PaintMode.Stroke);

					shapeStarted = true;

					graphics.MoveTo(lb_l, lb_b);
				}

				graphics.CurveTo(c4x, c4x_y, c4_x, c4_y, lb_l_, lb_b_);
            }
            else if (shapeStarted && rbl > 0)
            {
				graphics.EndShape();
				shapeStarted = false;
				contourClosed = true;
			}


            // Joins only when the bottom-left arc, or the bottom side when rbl is 0, has the same
            // pen.
            if (borders != null && borders.HasLeft && borders.Left.Pen != null)
            {
				if ( shapeStarted ) {
					if (rbl > 0 && (corners == null || !corners.HasBottomLeft || borders.Left.Pen != corners.BottomLeft.Pen)
						|| (rbl == 0 && (!borders.HasBottom || borders.Left.Pen != borders.Bottom.Pen)))
					{
						graphics.EndShape();
						shapeStarted = false;
						contourClosed = true;
					}
				}

                if (!shapeStarted)
                {
					graphics.Pen = borders.Left.Pen;
					graphics.StartShape(PaintMode.Stroke);

					shapeStarted = true;

					graphics.MoveTo(lb_l_, lb_b_);
				}

				graphics.LineTo(lt_l__, lt_t__);
            }
            else
            {
                if (shapeStarted)
                {
					graphics.EndShape();
					shapeStarted = false;
				}
				contourClosed = true;
			}

            // The last arc ends at (lt_l_, lt_t_), the point where the top side began.
            if (rtl > 0 && corners != null && corners.HasTopLeft && corners.TopLeft.Pen != null)
            {
                if (shapeStarted) {
                    if (borders == null || !borders.HasLeft || borders.Left.Pen != corners.TopLeft.Pen) {
						graphics.EndShape();
						shapeStarted = false;
						contourClosed = true;
					}
                }
                if (!shapeStarted) {
					graphics.Pen = corners.TopLeft.Pen;
					graphics.StartShape(PaintMode.Stroke);
					shapeStarted = true;
					graphics.MoveTo(lt_l__, lt_t__);
				}

				graphics.CurveTo(c1_x, c1_y, c1x_, c1x_y, lt_l_, lt_t_);

            }
            else if (shapeStarted && rtl > 0)
            {
				graphics.EndShape();
				shapeStarted = false;
				contourClosed = true;
			}

            // Example: four sides and four rounded corners sharing one pen never break, so a
            // single shape is closed. If the left side has a different pen, the outline splits and
            // no ClosePath is issued.
            if (shapeStarted) {
                if ( !contourClosed )
					graphics.ClosePath();
				graphics.EndShape();
			}
		}

	}
}
