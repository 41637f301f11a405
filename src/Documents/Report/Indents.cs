#region Using directives

using System;
using System.Runtime.InteropServices;

#endregion Using directives

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Four non-negative side values. Every constructor and setter throws on a negative value, and
	/// zero is allowed.
	/// </summary>
	[ComVisible( true )]
	public class Indents
	{
		float _left = 0.0f;
		float _right = 0.0f;
		float _top = 0.0f;
		float _bottom = 0.0f;

		#region Constructors

		public Indents( )
		{
		}

		/// <summary>
		/// The same value applies to all four sides.
		/// </summary>
		public Indents( float value )
		{
			if ( value < 0.0f )
			{
				throw new ArgumentOutOfRangeException( "value", "[0.0, ...]" );
			}
			_left = value;
			_right = value;
			_top = value;
			_bottom = value;
		}

		/// <summary>
		/// h sets left and right, and v sets top and bottom.
		/// </summary>
		public Indents( float h, float v )
		{
			if ( h < 0.0f )
			{
				throw new ArgumentOutOfRangeException( "h", "[0.0, ...]" );
			}
			if ( v < 0.0f )
			{
				throw new ArgumentOutOfRangeException( "v", "[0.0, ...]" );
			}
			_left = h;
			_right = h;
			_top = v;
			_bottom = v;
		}

		/// <summary>
		/// Each side is checked in turn, so the first negative argument names the exception and no
		/// field is changed.
		/// </summary>
		public Indents( float left, float right, float top, float bottom )
		{
			
			if ( left < 0.0f )
			{
				throw new ArgumentOutOfRangeException( "left", "[0.0, ...]" );
			}
			if ( right < 0.0f )
			{
				throw new ArgumentOutOfRangeException( "right", "[0.0, ...]" );
			}
			if ( top < 0.0f )
			{
				throw new ArgumentOutOfRangeException( "top", "[0.0, ...]" );
			}
			if ( bottom < 0.0f )
			{
				throw new ArgumentOutOfRangeException( "bottom", "[0.0, ...]" );
			}
			_left = left;
			_right = right;
			_top = top;
			_bottom = bottom;
		}

		#endregion //Constructors

		#region Public Properties

		/// <summary>
		/// Sets the same indent value for the four sizes
		/// </summary>
		public float All
		{
			set
			{
				if ( value < 0.0f)
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}
				_left   = value;
				_right  = value;
				_top    = value;
				_bottom = value;
			}
		}

		/// <summary>
		/// Gets or sets the bottom indent
		/// </summary>
		public float Bottom 
		{
			get
			{
				return _bottom;
			}
			set
			{
				if ( value < 0.0f)
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}
				_bottom = value;
			}
		}
	
		/// <summary>
		/// Sets the same indent value for both left and right
		/// </summary>
		public float Horizontal
		{
			set
			{
				if ( value < 0.0f)
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}
				_left  = value;
				_right = value;
			}
		}

		/// <summary>
		/// Gets or sets the left hand indents 
		/// </summary>
		public float Left 
		{
			get
			{
				return _left;
			}
			set
			{
				if ( value < 0.0f)
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}
				_left = value;
			}
		}

		/// <summary>
		/// Gets or sets the right hand indent
		/// </summary>
		public float Right
		{
			get
			{
				return _right;
			}
			set
			{
				if ( value < 0.0f)
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}
				_right = value;
			}
		}

		/// <summary>
		/// Gets or sets the top indent
		/// </summary>
		public float Top 
		{
			get
			{
				return _top;
			}
			set
			{
				if ( value < 0.0f)
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}
				_top = value;
			}
		}
	
		/// <summary>
		/// Sets the same indent value for both top and bottom
		/// </summary>
		public float Vertical
		{
			set
			{
				if ( value < 0.0f)
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}
				_top = value;
				_bottom = value;
			}
		}

		#endregion //Public Properties
	}
}
