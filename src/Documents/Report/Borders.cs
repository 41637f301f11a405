using System;
using System.Runtime.InteropServices;
using Infragistics.Documents.Graphics;

namespace Infragistics.Documents.Report
{
	/// <summary>
	/// Represents border settings for an object.
	/// </summary>
	/// <seealso cref="Border"/>
	[ComVisible(true)]
	public class Borders : SealableBase
	{
		#region Member Variables

		private Border _left;
		private Border _right;
		private Border _top;
		private Border _bottom;

		private Corners _corners;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Cretae an empty instance.
		/// </summary>
		public Borders()
		{
		}

		/// <summary>
		/// Creates a Borders using the specified pen.
		/// </summary>
		/// <param name="pen">The pen.</param>
		public Borders(Pen pen)
		{
			// Every side shares the same Border instance, not four copies.
			All = new Border(pen);
		}

		/// <summary>
		/// Creates the <see cref="Borders"/> using the specified pen and radius for all corners.
		/// </summary>
		/// <param name="pen">The pen.</param>
		/// <param name="radius">The radius.</param>
		public Borders(Pen pen, float radius) : this(pen)
		{
			// Runs after this(pen), so all four sides are set before the corners get the same pen
			// and radius.
			_corners = new Corners(pen, radius);
		}

		/// <summary>
		/// Cretae a Borders using the specified pens.
		/// </summary>
		/// <param name="h">The horizontal pen.</param>
		/// <param name="v">The vertical pen.</param>
		public Borders(Pen h, Pen v)
		{
			// A null pen leaves that pair of sides unset, so HasLeft/HasTop stay false for it.
			if (h != null)
				Horizontal = new Border(h);
			if (v != null)
				Vertical = new Border(v);
		}

		/// <summary>
		/// Cretae a Borders using the specified pens.
		/// </summary>
		/// <param name="left">The left pen.</param>
		/// <param name="right">The right pen.</param>
		/// <param name="top">The top pen.</param>
		/// <param name="bottom">The bottom pen.</param>
		public Borders(Pen left, Pen right, Pen top, Pen bottom)
		{
			// Unlike the two-pen form, null pens are not skipped: every side becomes "specified"
			// even if its Pen is null.
			_left   = new Border(left);
			_right  = new Border(right);
			_top    = new Border(top);
			_bottom = new Border(bottom);
		}

		#endregion // Constructor

		#region Properties

		#region All

		/// <summary>
		/// Sets-only. Sets the border for all four sides.
		/// </summary>
		public Border All
		{
			set
			{
				// Checked before the null test, so a sealed instance fails even when the value is
				// null.
				VerifyNotSealed(this);

				// All and Bottom reject null, while Left, Right, Top, Horizontal and Vertical
				// accept it and so can clear a side.
				if (value == null)
					throw new ArgumentNullException();

				_left   = value;
				_right  = value;
				_top    = value;
				_bottom = value;
			}
		}
		
		#endregion // All

		#region Bottom

		/// <summary>
		/// Gets or sets the border for the bottom side.
		/// </summary>
		public Border Bottom
		{
			get
			{
				// Reading a side creates an empty Border and stores it, so afterwards the matching
				// Has property reports true.
				if (_bottom == null)
					_bottom = new Border();

				return _bottom;
			}
			set
			{
				VerifyNotSealed(this);

				if (value == null)
					throw new ArgumentNullException();

				_bottom = value;
			}
		}
		
		#endregion // Bottom

		#region Corners

		/// <summary>
		/// Gets or sets the corners.
		/// </summary>
		public Corners Corners
		{
			get
			{
				// Lazily creates corners even on a sealed instance; Seal relies on this to always
				// have a Corners to seal.
				if (_corners == null)
					_corners = new Corners();

				return _corners;
			}
			set
			{
				// Null is accepted here; the next read of Corners then creates a fresh empty one.
				VerifyNotSealed(this);

				_corners = value;
			}
		}
		
		#endregion // Corners

		#region Has_____

		/// <summary>
		/// Returns true if all borders are specified.
		/// </summary>
		public bool HasAll
		{
			// Reads the fields through the Has properties, so checking never creates missing
			// sides.
			get { return HasBottom && HasLeft && HasRight && HasTop; }
		}
		
		/// <summary>
		/// Returns true if the bottom border is specified.
		/// </summary>
		public bool HasBottom
		{
			get { return _bottom != null; }
		}

		/// <summary>
		/// Returns true if the left border is specified.
		/// </summary>
		public bool HasLeft
		{
			get { return _left != null; }
		}

		/// <summary>
		/// Returns true if the right border is specified.
		/// </summary>
		public bool HasRight
		{
			get { return _right != null; }
		}

		/// <summary>
		/// Returns true if the top border is specified.
		/// </summary>
		public bool HasTop
		{
			get { return _top != null; }
		}
		
		#endregion // Has_____

		#region Horizontal

		/// <summary>
		/// Sets-only. Sets the horiziontal (vertical line) border for the left and right sides.
		/// </summary>
		public Border Horizontal
		{
			set
			{
				VerifyNotSealed(this);

				// Left and right share one instance, and a null value clears both.
				_left  = value;
				_right = value;
			}
		}
		
		#endregion // Horizontal

		#region Left

		/// <summary>
		/// Gets or sets the border for the left side.
		/// </summary>
		public Border Left
		{
			get
			{
				if (_left == null)
					_left = new Border();

				return _left;
			}
			set
			{
				VerifyNotSealed(this);

				_left = value;
			}
		}

		#endregion // Left

		#region Right

		/// <summary>
		/// Gets or sets the border for the right side.
		/// </summary>
		public Border Right
		{
			get
			{
				if (_right == null)
					_right = new Border();

				return _right;
			}
			set
			{
				VerifyNotSealed(this);

				_right = value;
			}
		}
		
		#endregion // Right

		#region Top

		/// <summary>
		/// Gets or sets the border for the top side.
		/// </summary>
		public Border Top
		{
			get
			{
				if (_top == null)
					_top = new Border();

				return _top;
			}
			set
			{
				VerifyNotSealed(this);

				_top = value;
			}
		}
		
		#endregion // Top

		#region Vertical

		/// <summary>
		/// Sets-only. Sets the vertical (horizontal line) border for the top and bottom sides.
		/// </summary>
		public Border Vertical
		{
			set
			{
				VerifyNotSealed(this);

				// Top and bottom share one instance, and a null value clears both.
				_top    = value;
				_bottom = value;
			}
		}

		#endregion // Vertical

		#endregion // Properties

		#region Base Overrides

		#region Seal

		/// <summary>
		/// Seals this instance to make it immutable.
		/// </summary>
		public override void Seal()
		{
			// The Corners getter below may create an empty Corners just to seal it, so corners are
			// never left unsealed once this has run.
			base.Seal();

			Corners.Seal();
		}

		#endregion // Seal

		#region VerifyMembersSealed

		internal override bool VerifyMembersSealed()
		{
			// Unset corners count as sealed; only an existing, unsealed Corners fails the check.
			if (_corners != null && _corners.IsSealed == false)
				return false;

			return true;
		}

		#endregion // VerifyMembersSealed
		#endregion // Base Overrides
	}
}
