/*
 * Describes one rounded corner as a pen and a radius, and takes part in sealing: sealing a corner
 * also seals its pen, and the corner reports its members sealed only when any pen it holds is
 * sealed.
 */
namespace Infragistics.Documents.Report
{
	#region Using directives

	using System;
	using System.Runtime.InteropServices;

	using Infragistics.Documents.Graphics;
	using Infragistics.Documents.Report;
	using Infragistics.Documents.Utils;

	#endregion Using directives

	[ComVisible( true )]
	public class Corner : SealableBase
	{

		#region Members

		private Pen _pen;
		private float _radius;

		#endregion Members

		#region Constructors

		public Corner()
		{
		}
		/// <summary>
		/// Constructs this instance
		/// </summary>
		public Corner(Pen pen, float radius)
		{
			// Zero is accepted, so a corner with radius 0 is valid; only negative values throw.
			if ( radius < 0.0f )
			{
				throw new ArgumentOutOfRangeException( "radius", "[0.0, ...]" );
			}
			_pen = pen;
			_radius = radius;
		}

		#endregion Constructors

		#region Properties

		#region Public

		public Pen Pen
		{
			get
			{
				return _pen;
			}
			set
			{
				// The base sealed check runs before the field is written.
				VerifyNotSealed ( this );
				_pen = value;
			}
		}

		public float Radius
		{
			get
			{
				return _radius;
			}
			set
			{
				VerifyNotSealed ( this );

				if ( value < 0 )
				{
					throw new ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}
				_radius = value;
			}
		}
		#endregion Public

		#endregion Properties

		#region Methods

		#region Public
		public override void Seal()
		{
			// Base sealing runs first, then the pen is sealed if there is one; a null pen is
			// skipped.
			base.Seal();
			if ( Pen != null )
			{
				Pen.Seal();
			}
		}
		#endregion Public

		internal override bool VerifyMembersSealed()
		{
			// A missing pen counts as sealed; false comes only from a pen that exists and is not
			// sealed.
			if ( this.Pen != null && !this.Pen.IsSealed )
			{
				return false;
			}

			return true;
		}
		#endregion Methods
	}
}
