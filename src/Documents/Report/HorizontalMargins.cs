using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Represents the left and right margins of an item with respect to adjacent items.
	/// </summary>
	[ ComVisible( true )]
	public class HorizontalMargins
	{
		private float _left = 0f;
		private float _right = 0f;

		/// <summary>
		/// Both margins start at zero.
		/// </summary>
		public HorizontalMargins()
		{ }

		/// <summary>
		/// Initializes a new instance of HorizontalMargins.
		/// </summary>
		/// <param name="value">The initial margin for both sides. Must be nonnegative. Expressed in points.</param>
		public HorizontalMargins( float value )
		{
			if ( value < 0f )
			{
				throw new ArgumentOutOfRangeException( "value", "[0.0, ...]" );
			}

			_left = value;
			_right = value;
		}

		/// <summary>
		/// Initializes a new instance of HorizontalMargins.
		/// </summary>
		/// <param name="left">The initial value for the left margin. Must be nonnegative. Expressed in points.</param>
		/// <param name="right">The initial value for the right margin. Must be nonnegative. Expressed in
		/// points.</param>
		public HorizontalMargins( float left, float right )
		{
			if ( left < 0f )
			{
				throw new ArgumentOutOfRangeException( "left", "[0.0, ...]" );
			}
			if ( right < 0f )
			{
				throw new ArgumentOutOfRangeException( "right", "[0.0, ...]" );
			}

			_left = left;
			_right = right;
		}

		/// <summary>
		/// Sets all horizontal margins to same value.
		/// </summary>
		public float All
		{
			// Write-only, because a single value cannot be read back once Left and Right differ.
			set
			{
				if ( value < 0f )
				{
					// No parameter name is passed to the exception, because it comes from a
					// property setter.
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}

				_left = value;
				_right = value;
			}
		}

		/// <summary>
		/// Gets or sets the left margin. Must be nonnegative. Expressed in points.
		/// </summary>
		public float Left
		{
			get
			{
				return _left;
			}

			set
			{
				if ( value < 0f )
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}

				_left = value;
			}
		}

		/// <summary>
		/// Gets or sets the right margin. Must be nonnegative. Expressed in points.
		/// </summary>
		public float Right
		{
			get
			{
				return _right;
			}

			set
			{
				if ( value < 0f )
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}

				_right = value;
			}
		}
	}
}
