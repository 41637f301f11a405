using System;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Infragistics.Documents.Utils;

namespace Infragistics.Documents.Graphics
{
    /// <summary>
    /// One byte array per hatch style, handed out by HatchBrush.GetStylePattern.
    /// </summary>
    internal static class HatchStylePattern
    {
        public static byte[] BackwardDiagonal = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

        public static byte[] Cross = { 0xff, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80 };

        public static byte[] DiagonalBrick = { 0x01, 0x02, 0x04, 0x08, 0x18, 0x24, 0x42, 0x81 };

        public static byte[] DiagonalCross = { 0x82, 0x44, 0x28, 0x10, 0x28, 0x44, 0x82, 0x01 };

        public static byte[] Divot = { 0x05, 0x00, 0x00, 0x50, 0x20, 0x00, 0x00, 0x02 };

        public static byte[] ForwardDiagonal = { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };

        public static byte[] Horizontal = { 0xff, 0, 0, 0, 0, 0, 0, 0 };

        public static byte[] HorizontalBrick = { 0xff, 0x80, 0x80, 0x80, 0xff, 0x08, 0x08, 0x08 };

        public static byte[] OutlinedDiamond = { 0x82, 0x44, 0x28, 0x10, 0x28, 0x44, 0x82, 0x01 };

        public static byte[] Percent05 = { 0x80, 0, 0, 0, 0x08, 0, 0, 0 };

        public static byte[] Percent10 = { 0x80, 0, 8, 0, 0x80, 0, 8, 0 };

        public static byte[] Percent20 = { 0x88, 0, 0x22, 0, 0x88, 0, 0x22, 0 };

        public static byte[] Percent25 = { 0x88, 0x22, 0x88, 0x22, 0x88, 0x22, 0x88, 0x22 };

        public static byte[] Percent30 = { 0xaa, 0x44, 0xaa, 0x11, 0xaa, 0x44, 0xaa, 0x11 };

        public static byte[] Percent40 = { 0xaa, 0x55, 0xaa, 0x51, 0xaa, 0x55, 0xaa, 0x15 };

        public static byte[] Percent50 = { 0xaa, 0x55, 0xaa, 0x55, 0xaa, 0x55, 0xaa, 0x55 };

        public static byte[] Percent60 = { 0xee, 0x55, 0xbb, 0x55, 0xee, 0x55, 0xbb, 0x55 };

        public static byte[] Percent70 = { 0x77, 0xdd, 0x77, 0xdd, 0x77, 0xdd, 0x77, 0xdd };

        public static byte[] Percent75 = { 0x77, 0xff, 0xdd, 0xff, 0x77, 0xff, 0xdd, 0xff };

        public static byte[] Percent80 = { 0xef, 0xff, 0xfe, 0xff, 0xef, 0xff, 0xfe, 0xff };

        public static byte[] Percent90 = { 0xff, 0xff, 0xff, 0xf7, 0xff, 0xff, 0xff, 0x7f };

        public static byte[] Shingle = { 0x03, 0x84, 0x48, 0x30, 0x0c, 0x02, 0x01, 0x01 };

        public static byte[] SolidDiamond = { 0x10, 0x38, 0x7c, 0xfe, 0x7c, 0x38, 0x10, 0x00 };

        public static byte[] Sphere = { 0x77, 0x89, 0x8f, 0x8f, 0x77, 0x98, 0xf8, 0xf8 };

        public static byte[] Trellis = { 0xff, 0x66, 0xff, 0x99, 0xff, 0x66, 0xff, 0x99 };

        public static byte[] Vertical = { 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80 };

        public static byte[] Wave = { 0x00, 0x18, 0x25, 0xc0, 0x00, 0x18, 0x25, 0xc0 };

        public static byte[] Weave = { 0x88, 0x54, 0x22, 0x45, 0x88, 0x14, 0x22, 0x51 };

        public static byte[] ZigZag = { 0x81, 0x42, 0x24, 0x18, 0x81, 0x42, 0x24, 0x18 };
    }

    /// <summary>
    /// Used to define a developer friendly hatch brush object that supports bounds.
    /// </summary>
    /// <inheritdoc cref="Brush"/>
    [ComVisible(true)]
    public class HatchBrush : DirectBrush
    {
        /// <summary>
        /// Creates a new instance of the <see cref="HatchBrush"/> object.
        /// </summary>
        /// <param name="style">Specifies the hatch style for the new hatch brush.</param>
        /// <param name="foreColor">Specifies the line color for the new hatch brush.</param>
        /// <param name="backColor">Specifies the fill color for the new hatch brush.</param>
        public HatchBrush(HatchStyle style, Color foreColor, Color backColor)
        {
            if (foreColor == null)
                throw new ArgumentNullException("foreColor");

            if (backColor == null)
                throw new ArgumentNullException("backColor");

            _style = style;
            _foreColor = foreColor;
            _backColor = backColor;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="HatchBrush"/> object with the specified native hatch brush.
        /// </summary>
        /// <param name="brush"></param>
        public HatchBrush(System.Drawing.Drawing2D.HatchBrush brush)
        {
            if (brush == null)
                throw new ArgumentNullException("brush");

            // Only native styles that this enum also names are mapped. Other native styles, such
            // as LightDownwardDiagonal or Plaid, leave _style at default(HatchStyle).
            switch (brush.HatchStyle)
            {
                case System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal:
                    this._style = HatchStyle.BackwardDiagonal;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Cross:
                    this._style = HatchStyle.Cross;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.DiagonalBrick:
                    this._style = HatchStyle.DiagonalBrick;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.DiagonalCross:
                    this._style = HatchStyle.DiagonalCross;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Divot:
                    this._style = HatchStyle.Divot;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal:
                    this._style = HatchStyle.ForwardDiagonal;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Horizontal:
                    this._style = HatchStyle.Horizontal;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Vertical:
                    this._style = HatchStyle.Vertical;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.HorizontalBrick:
                    this._style = HatchStyle.HorizontalBrick;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.OutlinedDiamond:
                    this._style = HatchStyle.OutlinedDiamond;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent05:
                    this._style = HatchStyle.Percent05;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent10:
                    this._style = HatchStyle.Percent10;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent20:
                    this._style = HatchStyle.Percent20;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent25:
                    this._style = HatchStyle.Percent25;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent30:
                    this._style = HatchStyle.Percent30;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent40:
                    this._style = HatchStyle.Percent40;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent50:
                    this._style = HatchStyle.Percent50;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent60:
                    this._style = HatchStyle.Percent60;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent70:
                    this._style = HatchStyle.Percent70;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent75:
                    this._style = HatchStyle.Percent75;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent80:
                    this._style = HatchStyle.Percent80;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Percent90:
                    this._style = HatchStyle.Percent90;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.ZigZag:
                    this._style = HatchStyle.ZigZag;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Wave:
                    this._style = HatchStyle.Wave;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Weave:
                    this._style = HatchStyle.Weave;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Shingle:
                    this._style = HatchStyle.Shingle;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Trellis:
                    this._style = HatchStyle.Trellis;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.Sphere:
                    this._style = HatchStyle.Sphere;
                    break;
                case System.Drawing.Drawing2D.HatchStyle.SolidDiamond:
                    this._style = HatchStyle.SolidDiamond;
                    break;
            }
            // The colors are wrapped in this library's Color type. The native brush itself is not
            // kept, so _nativeBrush starts empty.
            this._foreColor = new Color(brush.ForegroundColor);
            this._backColor = new Color(brush.BackgroundColor);
        }

        /// <summary>
        /// Gets or sets the fill color for this hatch brush.
        /// </summary>
        public Color BackColor
        {
            get { return _backColor; }
            set
            {
                // The sealed check runs before the null check, so a sealed brush rejects every
                // assignment, null included.
                SealableBase.VerifyNotSealed(this);
                if (value == null)
                    throw new ArgumentNullException();

                _backColor = value;
                // Clearing the weak reference makes the next ToNative use the new color. A native
                // brush handed out earlier keeps the old one.
                _nativeBrush = null;
            }
        }

        /// <summary>
        /// Gets or sets the color of the lines for this hatch brush.
        /// </summary>
        public Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                if (value == null)
                    throw new ArgumentNullException();

                _foreColor = value;
                _nativeBrush = null;
            }
        }

        /// <summary>
        /// Gets or sets the hatch style of this hatch brush.
        /// </summary>
        public HatchStyle Style
        {
            get { return _style; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                _style = value;
                _nativeBrush = null;
            }
        }

        /// <summary>
        /// Gets the brush type of this object.
        /// </summary>
        public override BrushType Type { get { return BrushType.Hatch; } }

        /// <inheritdoc cref="Brush.Clone"/>
        public override Brush Clone()
        {
            // Builds a new, unsealed brush from the current style and colors. The cached native
            // brush is not carried over.
            HatchBrush h = new HatchBrush(this.Style, this.ForeColor, this.BackColor);
            return h;
        }

        internal override System.Drawing.Brush ToNative()
        {
            // Reuses the last native brush while it is still alive. The Style, ForeColor and
            // BackColor setters clear this cache.
            System.Drawing.Brush brush = (System.Drawing.Brush)Utilities.GetWeakReferenceTarget(_nativeBrush);
            if (brush != null)
                return brush;

            // Cross is the result when _style matches no case below.
            System.Drawing.Drawing2D.HatchStyle hstyle = System.Drawing.Drawing2D.HatchStyle.Cross;
            switch (this._style)
            {
                case HatchStyle.BackwardDiagonal:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
                    break;
                case HatchStyle.Cross:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Cross;
                    break;
                case HatchStyle.DiagonalBrick:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.DiagonalBrick;
                    break;
                case HatchStyle.DiagonalCross:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.DiagonalCross;
                    break;
                case HatchStyle.Divot:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Divot;
                    break;
                case HatchStyle.ForwardDiagonal:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal;
                    break;
                case HatchStyle.Horizontal:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Horizontal;
                    break;
                case HatchStyle.HorizontalBrick:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.HorizontalBrick;
                    break;
                case HatchStyle.OutlinedDiamond:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.OutlinedDiamond;
                    break;
                case HatchStyle.Percent05:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent05;
                    break;
                case HatchStyle.Percent10:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent10;
                    break;
                case HatchStyle.Percent20:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent20;
                    break;
                case HatchStyle.Percent25:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent25;
                    break;
                case HatchStyle.Percent30:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent30;
                    break;
                case HatchStyle.Percent40:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent40;
                    break;
                case HatchStyle.Percent50:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent50;
                    break;
                case HatchStyle.Percent60:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
                    break;
                case HatchStyle.Percent70:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent70;
                    break;
                case HatchStyle.Percent75:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent75;
                    break;
                case HatchStyle.Percent80:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent80;
                    break;
                case HatchStyle.Percent90:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Percent90;
                    break;
                case HatchStyle.Shingle:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Shingle;
                    break;
                case HatchStyle.SolidDiamond:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.SolidDiamond;
                    break;
                case HatchStyle.Sphere:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Sphere;
                    break;
                case HatchStyle.Trellis:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Trellis;
                    break;
                case HatchStyle.Vertical:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Vertical;
                    break;
                case HatchStyle.Wave:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Wave;
                    break;
                case HatchStyle.Weave:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.Weave;
                    break;
                case HatchStyle.ZigZag:
                    hstyle = System.Drawing.Drawing2D.HatchStyle.ZigZag;
                    break;
            }

            var returnBrush = new System.Drawing.Drawing2D.HatchBrush(hstyle, this._foreColor.ToNative(), this._backColor.ToNative());
            _nativeBrush = new WeakReference(returnBrush);

            return returnBrush;
        }

        internal byte[] GetStylePattern()
        {
            return GetStylePattern(this);
        }

        /// <summary>
        /// Returns the shared array from HatchStylePattern, not a copy, so every brush with the
        /// same style receives the same instance. Styles with no case get the Cross pattern, the
        /// same fallback ToNative uses.
        /// </summary>
        internal static byte[] GetStylePattern(HatchBrush brush)
        {
            byte[] pattern = HatchStylePattern.Cross;

            switch (brush.Style)
            {
                case HatchStyle.BackwardDiagonal:
                    pattern = HatchStylePattern.BackwardDiagonal;
                    break;
                case HatchStyle.Cross:
                    pattern = HatchStylePattern.Cross;
                    break;
                case HatchStyle.DiagonalBrick:
                    pattern = HatchStylePattern.DiagonalBrick;
                    break;
                case HatchStyle.DiagonalCross:
                    pattern = HatchStylePattern.DiagonalCross;
                    break;
                case HatchStyle.Divot:
                    pattern = HatchStylePattern.Divot;
                    break;
                case HatchStyle.ForwardDiagonal:
                    pattern = HatchStylePattern.ForwardDiagonal;
                    break;
                case HatchStyle.Horizontal:
                    pattern = HatchStylePattern.Horizontal;
                    break;
                case HatchStyle.HorizontalBrick:
                    pattern = HatchStylePattern.HorizontalBrick;
                    break;
                case HatchStyle.OutlinedDiamond:
                    pattern = HatchStylePattern.OutlinedDiamond;
                    break;
                case HatchStyle.Percent05:
                    pattern = HatchStylePattern.Percent05;
                    break;
                case HatchStyle.Percent10:
                    pattern = HatchStylePattern.Percent10;
                    break;
                case HatchStyle.Percent20:
                    pattern = HatchStylePattern.Percent20;
                    break;
                case HatchStyle.Percent25:
                    pattern = HatchStylePattern.Percent25;
                    break;
                case HatchStyle.Percent30:
                    pattern = HatchStylePattern.Percent30;
                    break;
                case HatchStyle.Percent40:
                    pattern = HatchStylePattern.Percent40;
                    break;
                case HatchStyle.Percent50:
                    pattern = HatchStylePattern.Percent50;
                    break;
                case HatchStyle.Percent60:
                    pattern = HatchStylePattern.Percent60;
                    break;
                case HatchStyle.Percent70:
                    pattern = HatchStylePattern.Percent70;
                    break;
                case HatchStyle.Percent75:
                    pattern = HatchStylePattern.Percent75;
                    break;
                case HatchStyle.Percent80:
                    pattern = HatchStylePattern.Percent80;
                    break;
                case HatchStyle.Percent90:
                    pattern = HatchStylePattern.Percent90;
                    break;
                case HatchStyle.Shingle:
                    pattern = HatchStylePattern.Shingle;
                    break;
                case HatchStyle.SolidDiamond:
                    pattern = HatchStylePattern.SolidDiamond;
                    break;
                case HatchStyle.Sphere:
                    pattern = HatchStylePattern.Sphere;
                    break;
                case HatchStyle.Trellis:
                    pattern = HatchStylePattern.Trellis;
                    break;
                case HatchStyle.Vertical:
                    pattern = HatchStylePattern.Vertical;
                    break;
                case HatchStyle.Wave:
                    pattern = HatchStylePattern.Wave;
                    break;
                case HatchStyle.Weave:
                    pattern = HatchStylePattern.Weave;
                    break;
                case HatchStyle.ZigZag:
                    pattern = HatchStylePattern.ZigZag;
                    break;
            }

            return pattern;
        }

        private HatchStyle _style;
        private Color _foreColor;
        private Color _backColor;
        /// <summary>
        /// Weak cache of the last native brush. It is null before the first ToNative and after any
        /// setter.
        /// </summary>
        private WeakReference _nativeBrush;
    }

    /// <summary>
    /// Used to define a developer friendly radial gradient brush object that supports bounds.
    /// </summary>
    /// <inheritdoc cref="Brush"/>
    [ComVisible(true)]
    public class RadialGradientDirectBrush : DirectBrush
    {
        /// <summary>
        /// Creates a new instance of the <see cref="RadialGradientDirectBrush"/> object.
        /// </summary>
        /// <param name="blend">The starting and ending <see cref="Color"/> and relative position of these colors for the brush.</param>
        /// <param name="center">The center point of the <see cref="RadialGradientBrush"/> object.</param>
        /// <param name="radiusX">The x-axis length of the gradient ellipse.</param>
        /// <param name="radiusY">The y-axis length of the gradient ellipse.</param>
        /// <param name="focus">Specifies the location of the center of the <see cref="Focus"/>.</param>
        /// <param name="transform">The transform matrix that defines a local geometric transform for this brush.</param>
        public RadialGradientDirectBrush(ColorBlend blend, Point center, float radiusX, float radiusY, Point focus, Matrix transform)
        {
            // Only the reference arguments are checked. The radii accept any float value.
            if (blend == null)
                throw new ArgumentNullException("blend");

            if (center == null)
                throw new ArgumentNullException("center");

            if (focus == null)
                throw new ArgumentNullException("focus");

            if (transform == null)
                throw new ArgumentNullException("transform");

            _blend = blend;
            _center = center;
            _radiusX = radiusX;
            _radiusY = radiusY;
            _focus = focus;
            _transform = transform;
        }

		/// <summary>
		/// Creates a new instance of the <see cref="RadialGradientDirectBrush"/> object with the specified native path gradient brush.
		/// </summary>
		/// <param name="brush"></param>
		public RadialGradientDirectBrush(System.Drawing.Drawing2D.PathGradientBrush brush)
		{      
			if (brush == null)
				throw new ArgumentNullException("brush");

			// Reading InterpolationColors can throw when the native brush has no interpolation
			// blend. The fallback builds a two-stop blend from CenterColor and the first
			// SurroundColors entry; any further surround colors are dropped.
			try
			{
				this._blend = new ColorBlend(brush.InterpolationColors);
			}
			catch
			{
				this._blend = new ColorBlend();
				this._blend.Add(new Color(brush.CenterColor), 0);
				this._blend.Add(new Color(brush.SurroundColors[0]), 1);
			}

			// The native rectangle is the ellipse's bounding box. For example, Rectangle(10, 20,
			// 80, 40) gives radii 40 and 20 and a center of (50, 40).
			_radiusX = brush.Rectangle.Width / 2;
			_radiusY = brush.Rectangle.Height / 2;
			_center = new Point(brush.Rectangle.Left + _radiusX, brush.Rectangle.Top + _radiusY);
		  // The native CenterPoint becomes the focus, not the center. Circular is not read from
		  // the native brush and stays false.
		  _focus = new Point(brush.CenterPoint.X, brush.CenterPoint.Y);
		  _transform = new Matrix(brush.Transform);
	  }

        /// <summary>
        /// Gets the brush type of this object.
        /// </summary>
        public override BrushType Type { get { return BrushType.RadialGradientDirect; } }

        /// <summary>
        /// Gets or sets the <see cref="Color"/> and relative position of these colors along a gradient.
        /// </summary>
        public ColorBlend Blend
        {
            get { return _blend; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                if (value == null)
                    throw new ArgumentNullException();

                _blend = value;
                _nativeBrush = null;
            }
        }

		/// <summary>
        /// Gets or sets the <see cref="Drawing.Point"/> that represents the center of <see cref="RadialGradientBrush"/> object.
        /// </summary>
        public Point Center
        {
            get { return _center; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                if (value == null)
                    throw new ArgumentNullException();

                _center = value;
                _nativeBrush = null;
            }
        }

		/// <summary>
		/// Gets or sets if the brush is a circular path gradient brush
		/// </summary>
	  public bool Circular
	  {
		  get { return _circular; }
		  set
		  {
			  SealableBase.VerifyNotSealed(this);
			  _circular = value;
			  _nativeBrush = null;
		  }
	  }

		/// <summary>
        /// Gets or sets the <see cref="Drawing.Point"/> that represents the valid focus point for the <see cref="RadialGradientBrush"/> object.
        /// </summary>
        public Point Focus
        {
            get { return _focus; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                if (value == null)
                    throw new ArgumentNullException();

                _focus = value;
                _nativeBrush = null;
            }
        }

		/// <summary>
        /// Gets or sets the length of the x-axis for the gradient ellipse.
        /// </summary>
        public float RadiusX
        {
            get { return _radiusX; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                _radiusX = value;
                _nativeBrush = null;
            }
        }

		/// <summary>
		/// Gets or sets the length of the y-axis for the gradient ellipse.
		/// </summary>
		public float RadiusY
		{
			get { return _radiusY; }
			set
			{
				SealableBase.VerifyNotSealed(this);
				_radiusY = value;
				_nativeBrush = null;
			}
		}

		/// <summary>
        /// Gets or sets the <see cref="Drawing.Matrix">transformation matrix</see> for the brush.
        /// </summary>
        public Matrix Transform
        {
            get { return _transform; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                if (value == null)
                    throw new ArgumentNullException();

                _transform = value;
                _nativeBrush = null;
            }
        }

        /// <inheritdoc cref="Brush.Clone"/>
        public override Brush Clone()
        {
            // The constructor stores its arguments as given, so the clone refers to the same
            // blend, center, focus and transform objects. Circular is not a constructor parameter
            // and is copied separately. The clone is unsealed even when this brush is sealed.
            RadialGradientDirectBrush b = new RadialGradientDirectBrush(this.Blend, this.Center, this.RadiusX, this.RadiusY, this.Focus, this.Transform);
            b.Circular = this.Circular;
            return b;
        }

        /// <inheritdoc cref="SealableBase.Seal"/>
        public override void Seal()
        {
            // The brush itself is sealed first, then its blend, center and focus.
            // VerifyMembersSealed checks the same three members.
            base.Seal();

            if (this.Blend != null)
                this.Blend.Seal();

            if (this.Center != null)
                this.Center.Seal();

            if (this.Focus != null)
                this.Focus.Seal();
        }

        internal override System.Drawing.Brush ToNative()
        {
            // The native brush is held only weakly, so it can be collected once no caller keeps
            // it; a collected or cleared entry makes this method build a new one. Every setter
            // that changes the output sets _nativeBrush to null to force that rebuild.
            System.Drawing.Brush cachedBrush = (System.Drawing.Brush)Utilities.GetWeakReferenceTarget(_nativeBrush);
            if (cachedBrush != null)
                return cachedBrush;

			int count = _blend.Count;

			// A gradient needs at least two stops. An empty blend falls back to black, and a
			// single stop becomes a solid brush of that color. These solid brushes are created on
			// every call and never stored in _nativeBrush.
			if (count == 0)
				return new System.Drawing.SolidBrush(System.Drawing.Color.Black);

			if (count == 1)
				return new System.Drawing.SolidBrush(_blend[0].Color.ToNative());

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

			float rx, ry;
			// Circular uses the larger radius for both axes. For example, rx 30 and ry 20 become a
			// circle of radius 30 with a 60 × 60 box. Equal radii take the else branch and give
			// the same result.
			if (this.Circular)
			{
				if (_radiusX > _radiusY)
				{
					float r = _radiusX;
					rx = r;
					ry = r;
				}
				else
				{
					float r = _radiusY;
					rx = r;
					ry = r;
				}
			}
			else
			{
				rx = _radiusX;
				ry = _radiusY;
			}
            // Bounding box of the ellipse around the center. For example, center (100, 50) with rx
            // 30 and ry 20 gives RectangleF(70, 30, 60, 40).
            path.AddEllipse(
				new System.Drawing.RectangleF(
				this._center.X - rx, this._center.Y - ry,
				rx * 2, ry * 2));

            System.Drawing.Drawing2D.PathGradientBrush radial = new System.Drawing.Drawing2D.PathGradientBrush(path);
            // In a path gradient, blend positions run from the path boundary (0) to CenterPoint
            // (1), so the first stop colors the ellipse edge and the last stop colors the focus.
            radial.InterpolationColors = this._blend.Complete().ToNative();
            // The focus becomes the native center point. It is independent of _center, which only
            // places the ellipse.
            radial.CenterPoint = new System.Drawing.PointF(this._focus.X, this._focus.Y);
            // The transform is set on the brush after the path is built. It therefore moves the
            // whole gradient, ellipse included, instead of being baked into the path coordinates.
            radial.Transform = this._transform.ToNative();

            this._nativeBrush = new WeakReference(radial);

            return radial;
        }

        /// <summary>
        /// Returns false while any member sealed by Seal is still unsealed. A null member counts as
        /// sealed.
        /// </summary>
        internal override bool VerifyMembersSealed()
        {
            if (this.Blend != null && this.Blend.IsSealed == false)
                return false;

            if (this.Center != null && this.Center.IsSealed == false)
                return false;

            if (this.Focus != null && this.Focus.IsSealed == false)
                return false;

            return true;
        }

        private ColorBlend _blend;
        private Point _center;
        private float _radiusX;
        private float _radiusY;
        private Point _focus;
        private Matrix _transform;
        private WeakReference _nativeBrush;
		/// <summary>
		/// Defaults to false and is never set by either constructor; only the property changes it.
		/// </summary>
		private bool _circular;
    }

    /// <summary>
    /// Used to define a developer friendly texture brush object that supports bounds.
    /// </summary>
    /// <inheritdoc cref="Brush"/>
    [ComVisible(true)]
    public class TextureBrush : IndirectBrush
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextureBrush"/> class that uses the specified image.
        /// </summary>
        /// <param name="image">The <see cref="Drawing.Image"/> object with which this <see cref="TextureBrush"/> object fills 
        /// interiors.</param>
        public TextureBrush(Image image)
            :
            this(image, 0, 1, 1, 0, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextureBrush"/> class that uses the specified image and scale ratio.
        /// </summary>
        /// <param name="image">The <see cref="Drawing.Image"/> object with which this <see cref="TextureBrush"/> object fills 
        /// interiors.</param>
        /// <param name="angle">Describes the clockwise angle used to rotate the texture.</param>
        /// <param name="scaleX">the width scale percent.</param>
        /// <param name="scaleY">the height scale percent.</param>
        public TextureBrush(Image image, float angle, float scaleX, float scaleY)
            :
            this(image, angle, scaleX, scaleY, 0, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextureBrush"/> class that uses the specified image, scale ratio, offset, and angle.
        /// </summary>
        /// <param name="image">The <see cref="Drawing.Image"/> object with which this <see cref="TextureBrush"/> object fills interiors.</param>
        /// <param name="angle">Describes the clockwise angle used to rotate the texture.</param>
        /// <param name="scaleX">The x-axis scale ratio of the texture.</param>
        /// <param name="scaleY">The y-axis scale ratio of the texture.</param>
        /// <param name="offsetX">The x-axis offset used when positioning the texture.</param>
        /// <param name="offsetY">The y-axis offset used when positioning the texture.</param>
        public TextureBrush(Image image, float angle, float scaleX, float scaleY, float offsetX, float offsetY)
        {
            // Only the image is checked. Angle, scales and offsets accept any float, zero
            // included.
            if (image == null)
                throw new ArgumentNullException("image");

            _image = image;
            _angle = angle;
            _scaleX = scaleX;
            _scaleY = scaleY;
            _offsetX = offsetX;
            _offsetY = offsetY;
        }

        /// <summary>
        /// Gets the brush type of this object.
        /// </summary>
        public override BrushType Type { get { return BrushType.Texture; } }

        /// <summary>
        /// Gets or sets the clockwise angle used to rotate the texture.
        /// </summary>
        public float Angle
        {
            get { return _angle; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                // Texture brushes keep no native cache, so nothing needs resetting. The new value
                // is used at the next SetBounds.
                _angle = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Drawing.Image"/> object with which this <see cref="TextureBrush"/> object fills interiors.
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                if (value == null)
                    throw new ArgumentNullException();

                _image = value;
            }
        }

        /// <summary>
        /// Gets or sets the x-axis offset used when positioning the texture.
        /// </summary>
        public float OffsetX
        {
            get { return _offsetX; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                _offsetX = value;
            }
        }

        /// <summary>
        /// Gets or sets the y-axis offset used when positioning the texture.
        /// </summary>
        public float OffsetY
        {
            get { return _offsetY; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                _offsetY = value;
            }
        }

        /// <summary>
        /// Gets or sets the x-axis scale ratio of the texture.
        /// </summary>
        public float ScaleX
        {
            get { return _scaleX; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                _scaleX = value;
            }
        }

        /// <summary>
        /// Gets or sets the y-axis scale ratio of the texture.
        /// </summary>
        public float ScaleY
        {
            get { return _scaleY; }
            set
            {
                SealableBase.VerifyNotSealed(this);
                _scaleY = value;
            }
        }

        /// <inheritdoc cref="Brush.Clone"/>
        public override Brush Clone()
        {
            // Copies the angle, scales and offsets and shares the image object. The new brush is
            // unsealed.
            TextureBrush b = new TextureBrush(this.Image, this.Angle, this.ScaleX, this.ScaleY, this.OffsetX, this.OffsetY);
            return b;
        }

        /// <inheritdoc cref="IndirectBrush.SetBounds"/>
        public override DirectBrush SetBounds(float x, float y, float width, float height)
        {
            // Starts from identity, so with angle 0, both scales 1 and no offset, the result is a
            // pure translation to (x, y).
            Matrix m = new Matrix();
            // Angle is in degrees. For 90 the result is rad = π/2, so cos ≈ 0 and sin = 1, and the
            // rotation matrix is (0, 1, -1, 0). That maps the x axis onto the y axis, which is a
            // clockwise turn when y points down.
            double rad = _angle * Math.PI / 180f;
            float cos = (float)Math.Cos(rad);
            float sin = (float)Math.Sin(rad);

            // Create the transformation matrix by:
            // - Performing scaling on the original matrix
            // - Texture rotation is performed in the transform matrix
            // - Transform matrix is translated to the X/Y real position
            // - The optional offset shifts the texture from the original brush origin

            // - Set up scaling
            m.Multiply(new Matrix(_scaleX, 0, 0, _scaleY, 0, 0), MatrixOrder.Append);

            // - Set up the rotation
            m.Multiply(new Matrix(cos, sin, -sin, cos, 0, 0), MatrixOrder.Append);

            // - Set up the translation
            m.Multiply(new Matrix(1, 0, 0, 1, x + _offsetX, y + _offsetY), MatrixOrder.Append);

            // The three steps above are each appended, so the finished matrix is Scale ×
            // Rotate × Translate. System.Drawing applies a matrix to a row vector, so a point is first
            // scaled, then rotated, then moved by (x + offsetX, y + offsetY), which means the
            // translation is not rotated or scaled. For example, with angle 0, both scales 2, x =
            // 10 and offsetX = 0, the texture origin (0, 0) ends up at (10, 0).
            TextureDirectBrush br = new TextureDirectBrush(_image, m);
            return br;
        }

        /// <inheritdoc cref="SealableBase.Seal"/>
        public override void Seal()
        {
            base.Seal();

            // Sealing the brush also seals its image, the only member VerifyMembersSealed checks.
            if (this.Image != null)
                this.Image.Seal();
        }

        internal override bool VerifyMembersSealed()
        {
            if (this.Image != null && this.Image.IsSealed == false)
                return false;

            return true;
        }

        private Image _image;
        private float _angle;
        private float _scaleX;
        private float _scaleY;
        private float _offsetX;
        private float _offsetY;
    }

	/// <summary>
	/// Used to define a developer friendly linear gradient brush object that supports bounds.
	/// </summary>
	/// <inheritdoc cref="Brush"/>
	[ComVisible(true)]
	public class LinearGradientDirectBrush : DirectBrush
	{
		/// <summary>
		/// Creates a new instance of the <see cref="LinearGradientDirectBrush"/> object.
		/// </summary>
		/// <param name="blend">The starting and ending <see cref="Color"/> and relative position of these colors for the brush.</param>
		/// <param name="rectangle">The <see cref="Rectangle"/> used to define the bounds of the linear gradient.</param>
		/// <param name="transform">The transform matrix that defines a local geometric transform for this brush.</param>
		public LinearGradientDirectBrush(ColorBlend blend, Rectangle rectangle, Matrix transform)
		{
			if (blend == null)
				throw new ArgumentNullException("blend");

			if (rectangle == null)
				throw new ArgumentNullException("rectangle");

			if (transform == null)
				throw new ArgumentNullException("transform");

			this._blend = blend;
			this._rectangle = rectangle;
			this._transform = transform;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="LinearGradientDirectBrush"/> object with a native brush.
		/// </summary>
		/// <param name="brush">The native linear gradient brush.</param>
		public LinearGradientDirectBrush(System.Drawing.Drawing2D.LinearGradientBrush brush)
		{
			if (brush == null)
				throw new ArgumentNullException("brush");

			// Reading InterpolationColors can throw when the native brush has only its two linear
			// colors. In that case the start color is placed at 0 and the end color at 1.
			try
			{
				this._blend = new ColorBlend(brush.InterpolationColors);
			}
			catch
			{
				this._blend = new ColorBlend();
				this._blend.Add(new Color(brush.LinearColors[0]), 0.0f);
				this._blend.Add(new Color(brush.LinearColors[1]), 1.0f);
			}

			// The rectangle and transform are taken from the native brush, which is not kept
			// itself. The first ToNative therefore builds a new native brush.
			_rectangle = new Rectangle(brush.Rectangle);
			_transform = new Matrix(brush.Transform);
		}


		/// <summary>
		/// Gets or sets the <see cref="Color"/> and relative position of these colors along a gradient.
		/// </summary>
		public ColorBlend Blend
		{
			get { return _blend; }
			set
			{
				SealableBase.VerifyNotSealed(this);
				if (value == null)
					throw new ArgumentNullException();

				_blend = value;
				_nativeBrush = null;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Rectangle"/> object that defines the boundaries of the linear gradient.
		/// </summary>
		public Rectangle Rectangle
		{
			get { return _rectangle; }
			set
			{
				SealableBase.VerifyNotSealed(this);
				if (value == null)
					throw new ArgumentNullException();

				_rectangle = value;
				_nativeBrush = null;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Drawing.Matrix">transformation matrix</see> for the brush.
		/// </summary>
		public Matrix Transform
		{
			get { return _transform; }
			set
			{
				SealableBase.VerifyNotSealed(this);
				if (value == null)
					throw new ArgumentNullException();

				_transform = value;
				_nativeBrush = null;
			}
		}

		/// <summary>
		/// Gets the brush type of this object.
		/// </summary>
		public override BrushType Type { get { return BrushType.LinearGradientDirect; } }

		/// <inheritdoc cref="Brush.Clone"/>
		public override Brush Clone()
		{
			// The constructor keeps the passed objects as they are, so the clone shares them. The
			// clone is not sealed.
			LinearGradientDirectBrush b = new LinearGradientDirectBrush(this.Blend, this.Rectangle, this.Transform);
			return b;
		}

		/// <inheritdoc cref="SealableBase.Seal"/>
		public override void Seal()
		{
			// Seals the brush first, then its blend, rectangle and transform. VerifyMembersSealed
			// checks the same three members.
			base.Seal();

			if (this.Blend != null)
				this.Blend.Seal();

			if (this.Rectangle != null)
				this.Rectangle.Seal();

			if (this.Transform != null)
				this.Transform.Seal();
		}

		internal override System.Drawing.Brush ToNative()
		{
			// Returns the cached native brush while it is still alive. The three setters clear the
			// cache.
			System.Drawing.Brush cachedBrush = (System.Drawing.Brush)Utilities.GetWeakReferenceTarget(_nativeBrush);
			if (cachedBrush != null)
				return cachedBrush;

			int count = _blend.Count;

			// Same fallbacks as the radial brush: zero stops give black, one stop gives its solid
			// color, and neither result is cached.
			if (count == 0)
				return new System.Drawing.SolidBrush(System.Drawing.Color.Black);

			if (count == 1)
				return new System.Drawing.SolidBrush(_blend[0].Color.ToNative());

			// The native constructor needs two colors and an angle. Angle 0 runs the gradient
			// along the rectangle's x axis, and the two colors are replaced by the full blend on
			// the next line. Count is at least 2 here, so _blend[1] exists.
			System.Drawing.Drawing2D.LinearGradientBrush linear = new System.Drawing.Drawing2D.LinearGradientBrush(this._rectangle.ToNative(), this._blend[0].Color.ToNative(), this._blend[1].Color.ToNative(), 0.0f);
			linear.InterpolationColors = this._blend.Complete().ToNative();
			// The transform is assigned after the blend and replaces the brush's matrix. Any
			// rotation or skew therefore comes only from _transform.
			linear.Transform = this._transform.ToNative();

			this._nativeBrush = new WeakReference(linear);

			return linear;
		}

		/// <summary>
		/// Returns false while the blend, rectangle or transform is unsealed. A null member counts
		/// as sealed.
		/// </summary>
		internal override bool VerifyMembersSealed()
		{
			if (this.Blend != null && this.Blend.IsSealed == false)
				return false;

			if (this.Rectangle != null && this.Rectangle.IsSealed == false)
				return false;

			if (this.Transform != null && this.Transform.IsSealed == false)
				return false;

			return true;
		}


		private ColorBlend _blend;
		private Rectangle _rectangle;
		private Matrix _transform;
		private WeakReference _nativeBrush;
	}
}
