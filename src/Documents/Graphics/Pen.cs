using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics
{
	/// <summary>
	/// Represents an object used to draw lines and curves.
	/// </summary>
	[ComVisible(true)]
	public class Pen : SealableBase
	{
		#region Fields

		/// <summary>
		/// These mirror the GDI+ pen settings. Every setter clears _nativePen so that ToNative
		/// rebuilds with the new values.
		/// </summary>
		private Color _color;
		private float _width;
		private DashStyle _style;
		private LineCap _cap;
		private LineJoin _join;
		private float _miterLimit;

		#region Members for fast access to native pen

		/// <summary>
		/// Weak, so the cached native pen never outlives its last user just because this object
		/// exists.
		/// </summary>
		WeakReference _nativePen;

		#endregion // Members for fast access to native pen

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class.
		/// </summary>
		/// <param name="color">The <see cref="Color"/> of the new <see cref="Pen"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="color"/> is a null reference.</exception>
		/// <seealso cref="Pen(Color, float)"/>
		/// <seealso cref="Pen(Color, DashStyle)"/>
		/// <seealso cref="Pen(Color, float, DashStyle)"/>
		/// <seealso cref="Pen(Color, float, DashStyle, LineCap, LineJoin, float)"/>
		/// <seealso cref="Pen(Pen)"/>
		public Pen(Color color)
			: this(color, 1.0f, DashStyle.Solid)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class.
		/// </summary>
		/// <param name="color">The <see cref="Color"/> of the new <see cref="Pen"/>.</param>
		/// <param name="width">The width of the new <see cref="Pen"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="color"/> is a null reference.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="width"/> is zero or negative.</exception>
		/// <seealso cref="Pen(Color)"/>
		/// <seealso cref="Pen(Color, DashStyle)"/>
		/// <seealso cref="Pen(Color, float, DashStyle)"/>
		/// <seealso cref="Pen(Color, float, DashStyle, LineCap, LineJoin, float)"/>
		/// <seealso cref="Pen(Pen)"/>
		public Pen(Color color, float width)
			: this(color, width, DashStyle.Solid)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class.
		/// </summary>
		/// <param name="color">The <see cref="Color"/> of the new <see cref="Pen"/>.</param>
		/// <param name="style">The <see cref="DashStyle"/> of the new <see cref="Pen"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="color"/> is a null reference.</exception>
		/// <seealso cref="Pen(Color)"/>
		/// <seealso cref="Pen(Color, float)"/>
		/// <seealso cref="Pen(Color, float, DashStyle)"/>
		/// <seealso cref="Pen(Color, float, DashStyle, LineCap, LineJoin, float)"/>
		/// <seealso cref="Pen(Pen)"/>
		public Pen(Color color, DashStyle style)
			: this(color, 1f, style)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class.
		/// </summary>
		/// <param name="color">The <see cref="Color"/> of the new <see cref="Pen"/>.</param>
		/// <param name="width">The width of the new <see cref="Pen"/>.</param>
		/// <param name="style">The <see cref="DashStyle"/> of the new <see cref="Pen"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="color"/> is a null reference.</exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <ul class="body">
		/// <li><paramref name="width"/> is zero or negative.</li>
		/// </ul>
		/// </exception>
		/// <seealso cref="Pen(Color)"/>
		/// <seealso cref="Pen(Color, float)"/>
		/// <seealso cref="Pen(Color, DashStyle)"/>
		/// <seealso cref="Pen(Color, float, DashStyle, LineCap, LineJoin, float)"/>
		/// <seealso cref="Pen(Pen)"/>
		public Pen(Color color, float width, DashStyle style)
		{
			if (color == null)
				throw new ArgumentNullException("color");

			// The width must be greater than 0, so 0 is rejected.
			if (width <= 0)
				throw new ArgumentOutOfRangeException("width", "(0.0, ...]");

			_color = color;
			_width = width;
			_style = style;
			// The defaults are a flat cap, a miter join and a miter limit of 10.
			_cap = LineCap.Flat;
			_join = LineJoin.Miter;
			_miterLimit = 10;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class.
		/// </summary>
		/// <param name="color">The <see cref="Color"/> of the new <see cref="Pen"/>.</param>
		/// <param name="width">The width of the new <see cref="Pen"/>.</param>
		/// <param name="style">The <see cref="DashStyle"/> of the new <see cref="Pen"/>.</param>
		/// <param name="cap">The <see cref="LineCap"/> style used to draw the end of the new <see cref="Pen"/>.</param>
		/// <param name="join">The <see cref="LineJoin"/> style that specifies how joints between lines are drawn.</param>
		/// <param name="miterLimit">The limit of the thickness of the join on a mitered corner.</param>
		/// <exception cref="ArgumentNullException"><paramref name="color"/> is a null reference.</exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <ul class="body">
		/// <li><paramref name="width"/> is zero or negative.</li>
		/// </ul>
		/// </exception>
		/// <seealso cref="Pen(Color)"/>
		/// <seealso cref="Pen(Color, float)"/>
		/// <seealso cref="Pen(Color, float, DashStyle)"/>
		/// <seealso cref="Pen(Color, DashStyle)"/>
		/// <seealso cref="Pen(Pen)"/>
		public Pen(Color color, float width, DashStyle style, LineCap cap, LineJoin join, float miterLimit)
		{
			if (color == null)
				throw new ArgumentNullException("color");

			if (width <= 0)
				throw new ArgumentOutOfRangeException("width", "(0.0, ...]");

			_color = color;
			_width = width;
			_style = style;
			_cap = cap;
			_join = join;
			_miterLimit = miterLimit;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class.
		/// </summary>
		/// <param name="pen">The <see cref="System.Drawing.Pen"/> to use for the new <see cref="Pen"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="pen"/> is a null reference.</exception>
		/// <seealso cref="Pen(Color)"/>
		/// <seealso cref="Pen(Color, float)"/>
		/// <seealso cref="Pen(Color, DashStyle)"/>
		/// <seealso cref="Pen(Color, float, DashStyle)"/>
		/// <seealso cref="Pen(Color, float, DashStyle, LineCap, LineJoin, float)"/>
		/// <seealso cref="ToNative"/>
		public Pen(System.Drawing.Pen pen)
		{
			if (pen == null)
				throw new ArgumentNullException("pen");

			_color = new Color(pen.Color);
			_width = pen.Width;

			// A dash style not listed here, such as Custom, leaves _style at its default value.
			switch (pen.DashStyle)
			{
				case System.Drawing.Drawing2D.DashStyle.Solid:
				{
					_style = DashStyle.Solid;
					break;
				}

				case System.Drawing.Drawing2D.DashStyle.Dash:
				{
					_style = DashStyle.Dash;
					break;
				}

				case System.Drawing.Drawing2D.DashStyle.Dot:
				{
					_style = DashStyle.Dot;
					break;
				}

				case System.Drawing.Drawing2D.DashStyle.DashDot:
				{
					_style = DashStyle.DashDot;
					break;
				}

				case System.Drawing.Drawing2D.DashStyle.DashDotDot:
				{
					_style = DashStyle.DashDotDot;
					break;
				}
			}

			// Only the start cap is read. ToNative later writes that cap to both ends.
			switch (pen.StartCap)
			{
				case System.Drawing.Drawing2D.LineCap.Flat:
				{
					_cap = LineCap.Flat;
					break;
				}

				case System.Drawing.Drawing2D.LineCap.Square:
				{
					_cap = LineCap.Square;
					break;
				}

				case System.Drawing.Drawing2D.LineCap.Round:
				{
					_cap = LineCap.Round;
					break;
				}
			}

			// Joins not listed here, such as MiterClipped, leave _join at its default value.
			switch (pen.LineJoin)
			{
				case System.Drawing.Drawing2D.LineJoin.Miter:
				{
					_join = LineJoin.Miter;
					break;
				}

				case System.Drawing.Drawing2D.LineJoin.Bevel:
				{
					_join = LineJoin.Bevel;
					break;
				}

				case System.Drawing.Drawing2D.LineJoin.Round:
				{
					_join = LineJoin.Round;
					break;
				}
			}

			_miterLimit = pen.MiterLimit;
		}

		#endregion // Constructors

		#region Properties

		#region Public

		/// <summary>
		/// Gets or sets the <see cref="LineCap"/> style used by this <see cref="Pen"/>.
		/// </summary>
		public LineCap Cap
		{
			get
			{
				return _cap;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_cap = value;
				_nativePen = null;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Color"/> of this <see cref="Pen"/>.
		/// </summary>
		/// <exception cref="ArgumentNullException">The value specified is a null reference.</exception>
		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				if (value == null)
					throw new ArgumentNullException();

				_color = value;
				_nativePen = null;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="LineJoin"/> style used by this <see cref="Pen"/>.
		/// </summary>
		public LineJoin Join
		{
			get
			{
				return _join;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_join = value;
				_nativePen = null;
			}
		}

		/// <summary>
		/// Gets or sets the limit of the thickness of the join on a mitered corner of this <see cref="Pen"/>.
		/// </summary>
		public float MiterLimit
		{
			get
			{
				return _miterLimit;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_miterLimit = value;
				_nativePen = null;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="DashStyle"/> of this <see cref="Pen"/>.
		/// </summary>
		public DashStyle Style
		{
			get
			{
				return _style;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				_style = value;
				_nativePen = null;
			}
		}

		/// <summary>
		/// Gets or sets the width of this <see cref="Pen"/>.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">The value specified is zero or negative.</exception>
		public float Width
		{
			get
			{
				return _width;
			}
			set
			{
				SealableBase.VerifyNotSealed(this);

				// The same rule as the constructors applies: a width of 0 or below throws before
				// anything changes.
				if (value <= 0)
					throw new ArgumentOutOfRangeException(null, "(0.0, ...]");

				_width = value;
				_nativePen = null;
			}
		}

		#endregion // Public

		#endregion // Properties

		#region Methods

		#region Public

		/// <summary>
		/// Indicates whether the 2 specified <see cref="Pen"/> object are equal.
		/// </summary>
		/// <param name="pen">The other <see cref="Pen"/> object to test for equality.</param>
		/// <seealso cref="object.Equals(object)"/>
		public bool Equals(Pen pen)
		{
			if (pen == null)
				return false;

			// The same instance is always equal to itself.
			if (pen == this)
				return true;

			// Every setting must match exactly, including the float width and the miter limit.
			if (_color.Equals(pen.Color) &&
				_width == pen.Width &&
				_style == pen.Style &&
				_cap == pen.Cap &&
				_join == pen.Join &&
				_miterLimit == pen.MiterLimit)
				return true;

			return false;
		}

		#endregion // Public

		#region Internal

		internal float[] GetStylePattern()
		{
			return GetStylePattern(this);
		}

		#region HashKey class

		/// <summary>
		/// A value key built from the same six settings as Pen. Equals and GetHashCode must use the
		/// same fields, so a field added to one must be added to the other.
		/// </summary>
		internal class HashKey
		{
			private Color _color;
			private float _width;
			private DashStyle _style;
			private LineCap _cap;
			private LineJoin _join;
			private float _miterLimit;

			public HashKey(Color color, float width, DashStyle style, LineCap cap, LineJoin join, float miterLimit)
			{
				if (color == null)
					throw new ArgumentNullException("color");

				if (width <= 0)
					throw new ArgumentOutOfRangeException("width", "(0.0, ...]");

				_color = color;
				_width = width;
				_style = style;
				_cap = cap;
				_join = join;
				_miterLimit = miterLimit;
			}

			public LineCap Cap
			{
				get { return _cap; }
			}

			public Color Color
			{
				get { return _color; }
			}

			public LineJoin Join
			{
				get { return _join; }
			}

			public float MiterLimit
			{
				get { return _miterLimit; }
			}

			public DashStyle Style
			{
				get { return _style; }
			}

			public float Width
			{
				get { return _width; }
			}

			public override bool Equals(object key)
			{
				if (key == null)
					return false;

				if (key == this)
					return true;

				if (key is HashKey)
				{
					HashKey hashKey = (HashKey)key;

					if (_color.Equals(hashKey.Color) &&
						_width == hashKey.Width &&
						_style == hashKey.Style &&
						_cap == hashKey.Cap &&
						_join == hashKey.Join &&
						_miterLimit == hashKey.MiterLimit)
						return true;
				}

				return false;
			}

			public override int GetHashCode()
			{
				// XOR of the field hashes. Keys that differ only by swapping equal-hash fields
				// collide, which Equals then resolves.
				return (int)_color.ToARGB() ^ _width.GetHashCode() ^ _style.GetHashCode() ^ _cap.GetHashCode() ^ _join.GetHashCode() ^ _miterLimit.GetHashCode();
			}
		}

		#endregion // HashKey class

		#endregion // Internal

		#region Static

		/// <summary>
		/// Returns one of the shared DashStylePattern arrays, not a copy, so callers must not write
		/// into the result. Solid returns an empty array, meaning no dashes.
		/// </summary>
		internal static float[] GetStylePattern(Pen pen)
		{
			float[] dashPattern = DashStylePattern.Solid;

			switch (pen.Style)
			{
				case DashStyle.Solid:
				{
					dashPattern = DashStylePattern.Solid;
					break;
				}

				case DashStyle.Dash:
				{
					dashPattern = DashStylePattern.Dash;
					break;
				}

				case DashStyle.DashDot:
				{
					dashPattern = DashStylePattern.DashDot;
					break;
				}

				case DashStyle.DashDotDot:
				{
					dashPattern = DashStylePattern.DashDotDot;
					break;
				}

				case DashStyle.Dot:
				{
					dashPattern = DashStylePattern.Dot;
					break;
				}
			}

			return dashPattern;
		}

		#endregion // Static

		#region ToNative

		internal System.Drawing.Pen ToNative()
		{
			// A live cached pen is returned as is, so callers share one native pen until a setter
			// clears the cache.
			object nativePen = Utils.Utilities.GetWeakReferenceTarget(_nativePen);
			if (nativePen != null)
				return (System.Drawing.Pen)nativePen;

			System.Drawing.Pen pen = new System.Drawing.Pen(_color.ToNative(), _width);

			switch (_style)
			{
				case DashStyle.Solid:
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					break;
				}

				case DashStyle.Dash:
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					break;
				}

				case DashStyle.DashDot:
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
					break;
				}

				case DashStyle.DashDotDot:
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
					break;
				}

				case DashStyle.Dot:
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
				}
			}

			switch (_cap)
			{
				case LineCap.Flat:
				{
					// The single cap setting applies to both the start and the end of the line.
					pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
					pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
					break;
				}

				case LineCap.Round:
				{
					pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
					pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
					break;
				}

				case LineCap.Square:
				{
					pen.StartCap = System.Drawing.Drawing2D.LineCap.Square;
					pen.EndCap = System.Drawing.Drawing2D.LineCap.Square;
					break;
				}
			}

			switch (_join)
			{
				case LineJoin.Miter:
				{
					pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
					break;
				}

				case LineJoin.Round:
				{
					pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
					break;
				}

				case LineJoin.Bevel:
				{
					pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
					break;
				}
			}

			// The miter limit is copied even when the join is not Miter.
			pen.MiterLimit = _miterLimit;

			// Remembered weakly, so a rebuild happens once the pen has been collected or a setting
			// changes.
			_nativePen = new WeakReference(pen);
			return pen;
		}

		#endregion // ToNative

		#endregion // Methods
	}
}
