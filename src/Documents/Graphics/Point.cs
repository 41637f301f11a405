/*
 * Holds a mutable two-dimensional point with float coordinates that converts to and from
 * System.Drawing.PointF; each setter calls VerifyNotSealed from SealableBase before assigning.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Graphics {
	/// <exclude/>
	[ ComVisible( true ) ]
	public class Point : SealableBase {

		#region Fields

		private float _x;
		private float _y;

		#endregion Fields

		#region Constructors

		/// <exclude/>
		public Point() {
		}

		/// <exclude/>
		public Point( float x, float y ) {
			_x = x;
			_y = y;
		}

		/// <exclude/>
		public Point( PointF point ) {
			_x = point.X;
			_y = point.Y;
		}

		#endregion Constructors

		#region Public Properties

		/// <exclude/>
		public bool IsEmpty {
			get {
				// Empty means both coordinates are exactly zero, so a point at (0, 5) is not
				// empty.
				if ( _x == 0 && _y == 0 )
					return true;
				return false;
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

		#region Public Methods

		/// <exclude/>
		public Point Clone() {
			return new Point( _x, _y );
		}

		/// <exclude/>
		public bool Equals( Point point ) {
			if ( point == null )
				return false;
			if ( (object)point == (object)this )
				return true;
			// Exact float comparison, so a NaN coordinate never compares equal and such a point
			// equals only itself through the reference check above.
			if ( _x == point.X && _y == point.Y )
				return true;
			return false;
		}

		/// <exclude/>
		public PointF ToNative() {
			return new PointF( _x, _y );
		}

		#endregion Public Methods

	}

}
