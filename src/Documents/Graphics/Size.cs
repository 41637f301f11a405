/*
 * Holds a mutable width and height pair as floats that converts to and from System.Drawing.SizeF.
 * Each setter calls VerifyNotSealed before assigning, and Clone and ToNative copy the current
 * values into new objects.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Graphics {
	/// <exclude/>
	[ ComVisible( true ) ]
	public class Size : SealableBase {

		#region Fields

		private float _width;
		private float _height;

		#endregion Fields

		#region Constructors

		/// <exclude/>
		public Size() {
		}

		/// <exclude/>
		public Size( float width, float height ) {
			_width = width;
			_height = height;
		}

		/// <exclude/>
		public Size( SizeF size ) {
			_width = size.Width;
			_height = size.Height;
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
				// Empty needs both dimensions to be exactly zero, so (0, 3) is not empty; nothing
				// in this class rejects negative values.
				if ( _width == 0 && _height == 0 )
					return true;
				return false;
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

		#endregion Public Properties

		#region Public Methods

		/// <exclude/>
		public Size Clone() {
			return new Size( _width, _height );
		}

		/// <exclude/>
		public bool Equals( Size size ) {
			if ( size == null )
				return false;
			if ( (object)size == (object)this )
				return true;
			// Exact float comparison, so values that differ only by rounding, such as 0.1f + 0.2f
			// and 0.3f, may compare unequal.
			if ( _width == size.Width && _height == size.Height )
				return true;
			return false;
		}

		/// <exclude/>
		public SizeF ToNative() {
			return new SizeF( _width, _height );
		}

		#endregion Public Methods

	}

}
