/*
 * Holds four non-negative margin sizes, which section page layout uses by subtracting left plus
 * right from the page width and top plus bottom from the height. Every constructor and setter
 * rejects a negative value with ArgumentOutOfRangeException before assigning anything, so a failed
 * call leaves the existing values as they were. All, Horizontal and Vertical are write-only
 * shortcuts that set several sides at once; only the individual sides can be read back.
 */
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Report
{
	[ComVisible(true)]
	public class Margins
	{
		/// <summary>
		/// All four sides stay at zero when the parameterless constructor is used.
		/// </summary>
		private float _left;
		private float _right;
		private float _top;
		private float _bottom;

		/// <summary>
		/// Constructor
		/// </summary>
		public Margins()
		{}

		/// <summary>
		/// Constructor
		/// </summary>
		public Margins(float value)
		{
			if (value < 0)
			{
				throw new ArgumentOutOfRangeException("value", "[0.0, ...]");
			}
			_left =
			_right =
			_top =
			_bottom = value;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Margins(float h, float v)
		{
			// h sets left and right, v sets top and bottom; both are checked before any field is
			// assigned, so a bad v never leaves a half-set object.
			if (h < 0)
			{
				throw new ArgumentOutOfRangeException("h", "[0.0, ...]");
			}
			if (v < 0)
			{
				throw new ArgumentOutOfRangeException("v", "[0.0, ...]");
			}
			_left =
			_right = h;
			_top =
			_bottom = v;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Margins(float left, float right, float top, float bottom)
		{
			// All four arguments are checked first, so the fields are assigned only when every
			// side is non-negative.
			if (left < 0)
			{
				throw new ArgumentOutOfRangeException("left", "[0.0, ...]");
			}
			if (right < 0)
			{
				throw new ArgumentOutOfRangeException("right", "[0.0, ...]");
			}
			if (top < 0)
			{
				throw new ArgumentOutOfRangeException("top", "[0.0, ...]");
			}
			if (bottom < 0)
			{
				throw new ArgumentOutOfRangeException("bottom", "[0.0, ...]");
			}
			_left = left;
			_right = right;
			_top = top;
			_bottom = bottom;
		}

		/// <summary>
		/// Set all margins
		/// </summary>
		public float All
		{
			// Write-only: setting 5 makes Left, Right, Top and Bottom all 5, and the value can
			// only be read back through a single side.
			set
			{
				if (value < 0)
				{
					// The parameter name is null because a setter has no named argument; the
					// message gives the accepted range.
					throw new ArgumentOutOfRangeException(null, "[0.0, ...]");
				}
				_left =
				_right =
				_top =
				_bottom = value;
			}
		}

		/// <summary>
		/// Get/set bottom margin
		/// </summary>
		public float Bottom
		{
			get { return _bottom; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(null, "[0.0, ...]");
                }
                _bottom = value;
            }
		}

		/// <summary>
		/// Set horizontal margins
		/// </summary>
		public float Horizontal
		{
			// Write-only shortcut for the two side margins; reading them back goes through Left
			// and Right.
			set
			{ 
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(null, "[0.0, ...]");
                }
                _left = value;
                _right = value;
            }
		}

		/// <summary>
		/// Get/set the left margin
		/// </summary>
		public float Left
		{
			get { return _left; }
			set 
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(null, "[0.0, ...]");
                }
                _left = value;
            }
		}

		/// <summary>
		/// Get/set the right margin
		/// </summary>
		public float Right
		{
			get { return _right; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(null, "[0.0, ...]");
                }
                _right = value;
            }
		}

		/// <summary>
		/// Get/set the top margin
		/// </summary>
		public float Top
		{
			get { return _top; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(null, "[0.0, ...]");
                }
                _top = value;
            }
		}

		/// <summary>
		/// Set vertical margins
		/// </summary>
		public float Vertical
		{
			// Write-only shortcut for the top and bottom margins; reading them back goes through
			// Top and Bottom.
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException(null, "[0.0, ...]");
				}
				_top = value;
				_bottom = value;
			}
		}
	}
}
