using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Represents the top and bottom margin of an item with respect to adjacent items.
	/// </summary>
	[ ComVisible( true )]
	public class VerticalMargins
	{
		private float _top = 0f;
		private float _bottom = 0f;

		/// <summary>
		/// Both margins start at zero.
		/// </summary>
		public VerticalMargins()
		{ }

		/// <summary>
		/// Initializes a new instance of VerticalMargins.
		/// </summary>
		/// <param name="value">The initial margin for both sides. Must be nonnegative. Expressed in points.</param>
		public VerticalMargins( float value )
		{
			if ( value < 0f )
			{
				throw new ArgumentOutOfRangeException( "value", "[0.0, ...]" );
			}

			_top = value;
			_bottom = value;
		}

		/// <summary>
		/// Initializes a new instance of VerticalMargins.
		/// </summary>
		/// <param name="top">The initial value for the top margin. Must be nonnegative. Expressed in points.</param>
		/// <param name="bottom">The initial value for the bottom margin. Must be nonnegative. Expressed in
		/// points.</param>
		public VerticalMargins( float top, float bottom )
		{
			if ( top < 0f )
			{
				throw new ArgumentOutOfRangeException( "top", "[0.0, ...]" );
			}
			if ( bottom < 0f )
			{
				throw new ArgumentOutOfRangeException( "bottom", "[0.0, ...]" );
			}

			_top = top;
			_bottom = bottom;
		}

		/// <summary>
		/// Sets all vertical margins to same value.
		/// </summary>
		public float All
		{
			// Write-only, because a single value cannot be read back once Top and Bottom differ.
			set
			{
				if ( value < 0f )
				{
					// No parameter name is passed to the exception, because it comes from a
					// property setter.
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}

				_top = value;
				_bottom = value;
			}
		}

		/// <summary>
		/// Gets or sets the bottom margin. Must be nonnegative. Expressed in points.
		/// </summary>
		public float Bottom
		{
			get
			{
				return _bottom;
			}

			set
			{
				if ( value < 0f )
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}

				_bottom = value;
			}
		}

		/// <summary>
		/// Gets or sets the top margin. Must be nonnegative. Expressed in points.
		/// </summary>
		public float Top
		{
			get
			{
				return _top;
			}

			set
			{
				if ( value < 0f )
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}

				_top = value;
			}
		}
	}
}
