/*
 * Holds the four corners of a box, each of which may be absent. Reading a corner property creates
 * an empty Corner on first access and stores it, so a read alone turns the matching Has property
 * true. The Has properties test the fields directly, so they answer without creating anything.
 * Setting All stores one shared instance in every slot.
 */
namespace Infragistics.Documents.Report
{
	#region Using directives

	using System;
	using System.Runtime.InteropServices;

	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Utils;

	#endregion Using directives

	[ComVisible( true )]
	public class Corners : SealableBase
	{

		#region Members

		private Corner _topLeft;
		private Corner _topRight;
		private Corner _bottomLeft;
		private Corner _bottomRight;

		#endregion Members

		#region Constructors

		public Corners()
		{
		}

		/// <summary>
		/// Constructs this instance and supplies the same corner for all four corners
		/// </summary>
		public Corners(Pen pen, float radius)
		{
			// One Corner is built and put in all four slots, so later changes to its pen or radius
			// show on every corner; a negative radius throws from the Corner constructor.
			this.All = new Corner(pen, radius);
		}

		#endregion Constructors

		#region Properties
		#region Public

		public Corner All
		{
			set
			{
				// Null is rejected here, unlike the single-corner setters, which accept null and
				// leave that slot empty until its getter is read.
				if (value == null) throw new ArgumentNullException();

				_topLeft = value;
				_topRight = value;
				_bottomLeft = value;
				_bottomRight = value;
			}
		}

		public Corner BottomLeft
		{
			get
			{
				if( _bottomLeft == null )
				{
					_bottomLeft = new Corner();
				}
				return _bottomLeft;
			}
			set
			{
				VerifyNotSealed ( this );
				_bottomLeft = value;
			}
		}

		public Corner BottomRight
		{
			get
			{
				if( _bottomRight == null )
				{
					_bottomRight = new Corner();
				}
				return _bottomRight;
			}
			set
			{
				VerifyNotSealed ( this );
				_bottomRight = value;
			}
		}

		public bool HasAll
		{
			get
			{
				return HasBottomLeft && HasBottomRight && HasTopLeft && HasTopRight;
			}
		}

		public bool HasBottomLeft
		{
			get
			{
				return _bottomLeft != null;
			}
		}

		public bool HasBottomRight
		{
			get
			{
				return _bottomRight != null;
			}
		}

		public bool HasTopLeft
		{
			get
			{
				return _topLeft != null;
			}
		}

		public bool HasTopRight
		{
			get
			{
				return _topRight != null;
			}
		}

		public Corner TopLeft
		{
			get
			{
				if( _topLeft == null )
				{
					_topLeft = new Corner();
				}
				return _topLeft;
			}
			set
			{
				VerifyNotSealed ( this );
				_topLeft = value;
			}
		}

		public Corner TopRight
		{
			get
			{
				if( _topRight == null )
				{
					_topRight = new Corner();
				}
				return _topRight;
			}
			set
			{
				VerifyNotSealed ( this );
				_topRight = value;
			}
		}
		#endregion Public
		#endregion Properties
	}
}
