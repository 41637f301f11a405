/*
 * Holds a mutable axis-aligned rectangle as a float origin plus width and height, and converts to
 * and from System.Drawing.RectangleF and the Point and Size types. Setters call VerifyNotSealed
 * before assigning. Geometry methods treat the rectangle as running from X to X+Width and from Y
 * to Y+Height. Intersection and Union return new rectangles and leave this one unchanged. Their
 * Rectangle and Point overloads reject null, then call the float overloads.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Graphics {

	/// <exclude/>
	[ ComVisible( true ) ]
	public class Rectangle : SealableBase {

		#region Fields

		private float _x;
		private float _y;
		private float _width;
		private float _height;

		#endregion Fields

		#region Constructors

		/// <exclude/>
		public Rectangle() {
		}

		/// <exclude/>
		public Rectangle( Point point, Size size ) : this( point.X, point.Y, size.Width, size.Height ) {
		}

		/// <exclude/>
		public Rectangle( float x, float y, float width, float height ) {
			_x = x;
			_y = y;
			_width = width;
			_height = height;
		}

		/// <exclude/>
		public Rectangle( RectangleF rectangle ) {
			_x = rectangle.X;
			_y = rectangle.Y;
			_width = rectangle.Width;
			_height = rectangle.Height;
		}

		#endregion Constructors

		#region Public Properties

		/// <exclude/>
		public float Height {
			get {
				return _height;
			}
			set {
				VerifyNotSealed( this );
				_height = value;
			}
		}

		/// <exclude/>
		public bool IsEmpty {
			get {
				// Empty only when origin and size are all zero; a zero-size rectangle away from
				// the origin is not empty.
				if ( _x == 0 && _y == 0 && _width == 0 && _height == 0 )
					return true;
				return false;
			}
		}

		/// <exclude/>
		public Point Location {
			// Location and Size build new objects from the fields on each call, so changing a
			// returned object does not move or resize this rectangle.
			get {
				return new Point( _x, _y );
			}
			set {
				VerifyNotSealed( this );
				if ( value == null )
					throw new ArgumentNullException();
				_x = value.X;
				_y = value.Y;
			}
		}

		/// <exclude/>
		public Size Size {
			get {
				return new Size( _width, _height );
			}
			set {
				VerifyNotSealed( this );
				if ( value == null )
					throw new ArgumentNullException();
				_width = value.Width;
				_height = value.Height;
			}
		}

		/// <exclude/>
		public float Width {
			get {
				return _width;
			}
			set {
				VerifyNotSealed( this );
				_width = value;
			}
		}

		/// <exclude/>
		public float X {
			get {
				return _x;
			}
			set {
				VerifyNotSealed( this );
				_x = value;
			}
		}

		/// <exclude/>
		public float Y {
			get {
				return _y;
			}
			set {
				VerifyNotSealed( this );
				_y = value;
			}
		}

		#endregion Public Properties

		#region Internal Methods

		internal RectangleF ToNative() {
			return new RectangleF( _x, _y, _width, _height );
		}

		#endregion Internal Methods

		#region Public Methods

		/// <exclude/>
		public Rectangle Clone() {
			return new Rectangle( _x, _y, _width, _height );
		}

		/// <exclude/>
		public bool Equals( Rectangle rectangle ) {
			if ( rectangle == null )
				return false;
			if ( (object)rectangle == (object)this )
				return true;
			if ( _x == rectangle.X && _y == rectangle.Y && _width == rectangle.Width && _height == rectangle.Height )
				return true;
			return false;
		}

		/// <exclude/>
		public Rectangle Intersection( float x, float y, float width, float height ) {
			// Clips this rectangle's edges to the other's, so (0,0,10,10) with (5,5,10,10) gives
			// (5,5,5,5). Returns null whenever Intersects is false, which includes rectangles that
			// only share an edge.
			if ( Intersects( x, y, width, height ) ) {
				float x1 = _x;
				float y1 = _y;
				float x2 = x1 + _width;
				float y2 = y1 + _height;
				float x3 = x;
				float y3 = y;
				float x4 = x3 + width;
				float y4 = y3 + height;
				if ( x1 < x3 ) x1 = x3;
				if ( y1 < y3 ) y1 = y3;
				if ( x2 > x4 ) x2 = x4;
				if ( y2 > y4 ) y2 = y4;
				return new Rectangle( x1, y1, x2 - x1, y2 - y1 );
			}
			return null;
		}

		/// <exclude/>
		public Rectangle Intersection( Rectangle rectangle ) {
			if ( rectangle == null ) throw new ArgumentNullException( "rectangle" );
			return Intersection( rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height );
		}

		/// <exclude/>
		public bool Intersects( float x, float y, float width, float height ) {
			float x1 = _x;
			float y1 = _y;
			float w1 = _width;
			float h1 = _height;
			float x2 = x;
			float y2 = y;
			float w2 = width;
			float h2 = height;
			// Strict overlap test: the rectangles miss when one ends at or before the other starts
			// on either axis. (0,0,10,10) and (10,0,5,5) touch at x=10, so 10 >= 0 + 10 holds and
			// the result is false.
			return !( x2 + w2 <= x1 || y2 + h2 <= y1 || x2 >= x1 + w1 || y2 >= y1 + h1 );
		}

		/// <exclude/>
		public bool Intersects( Rectangle rectangle ) {
			if ( rectangle == null ) throw new ArgumentNullException( "rectangle" );
			return Intersects( rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height );
		}

		/// <exclude/>
		public bool IsPointInside( float x, float y ) {
			// Half-open test: the left and top edges are inside but the right and bottom edges are
			// not, so (10, 5) is outside (0,0,10,10). A zero or negative width or height contains
			// no point.
			if ( x >= _x && x - _x < _width && y >= _y && y - _y < _height )
				return true;
			return false;
		}

		/// <exclude/>
		public bool PointInside( Point point ) {
			if ( point == null ) throw new ArgumentNullException( "point" );
			return IsPointInside( point.X, point.Y );
		}

		/// <exclude/>
		public override void Seal() {
			base.Seal();
			if ( Location != null )
				Location.Seal();
			if ( Size != null )
				Size.Seal();
		}

		/// <exclude/>
		public Rectangle Union( float x, float y, float width, float height ) {
			// Smallest box covering both rectangles: (0,0,10,10) with (20,5,5,5) gives minX 0,
			// minY 0, maxX 25 and maxY 10, which is (0,0,25,10).
			float minX = Math.Min( _x, x );
			float minY = Math.Min( _y, y );
			float maxX = Math.Max( _x + _width, x + width );
			float maxY = Math.Max( _y + _height, y + height );
			return new Rectangle( minX, minY, maxX - minX, maxY - minY );
		}

		/// <exclude/>
		public Rectangle Union( Rectangle rectangle ) {
			if ( rectangle == null ) throw new ArgumentNullException( "rectangle" );
			return Union( rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height );
		}

		/// <exclude/>
		public Rectangle Union( float x, float y ) {
			// Grows the box just far enough to reach the point, so (0,0,10,10) with (15,-5) gives
			// (0,-5,15,15).
			float minX = Math.Min( _x, x );
			float minY = Math.Min( _y, y );
			float maxX = Math.Max( _x + _width, x );
			float maxY = Math.Max( _y + _height, y );
			return new Rectangle( minX, minY, maxX - minX, maxY - minY );
		}

		/// <exclude/>
		public Rectangle Union( Point point ) {
			if ( point == null ) throw new ArgumentNullException( "point" );
			return Union( point.X, point.Y );
		}

		#endregion Public Methods

	}

}
