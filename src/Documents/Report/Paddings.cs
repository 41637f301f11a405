#region Using directives

using System;
using System.Runtime.InteropServices;

#endregion Using directives

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Four non-negative inner spacings. Image measuring adds them to the content size, so zero
	/// means no spacing, and negatives throw everywhere.
	/// </summary>
	[ComVisible( true )]
	public class Paddings
	{	
		float _left = 0.0f;
		float _right = 0.0f;
		float _top = 0.0f;
		float _bottom = 0.0f;

		#region Constructors

		public Paddings( )
		{
		}
		/// <summary>
		/// The same value applies to all four sides.
		/// </summary>
		public Paddings( float value )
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
		public Paddings( float h, float v )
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
		/// Sides are checked left, right, top, bottom, and the first negative one is named in the
		/// exception before any field is set.
		/// </summary>
		public Paddings( float left, float right, float top, float bottom )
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
		/// Sets all the sides at once as if it's called four times for each side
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
		/// Returns or sets the padding from the bottom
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
		/// Sets the same value for left and right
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
		/// Returns or sets the padding from the left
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
		/// Returns or sets the padding from the right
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
		/// Returns or sets the padding from the top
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
		/// Sets the same value for top and bottom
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
