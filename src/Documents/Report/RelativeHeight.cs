/*
 * A height given as a percentage of the available height, optionally limited by a Constraint.
 * Image.Measure multiplies the composition's remaining height, less vertical margins, by Value /
 * 100 and then applies the constraint if one is set.
 */
namespace Infragistics.Documents.Report
{
	#region Using directives

	using System;
	using System.Runtime.InteropServices;
	
	using Infragistics.Documents;
	using Infragistics.Documents.Utils;

	#endregion Using directives

	[ComVisible( true )]
	public class RelativeHeight : Height
	{
		#region Members

		private float _value;
		private Constraint _constraint;

		#endregion Members

		#region Constructors

		public  RelativeHeight( float value )
		{
			// Zero and values above 100 are accepted; only negatives throw.
			if ( value < 0 )
			{
				throw new ArgumentOutOfRangeException( "value", "[0.0, ...]" );
			}
			_value = value;
		}

		public  RelativeHeight( float value, float min, float max )
		{
			if ( value < 0 )
			{
				throw new ArgumentOutOfRangeException( "value", "[0.0, ...]" );
			}
			_value = value;

			// Only this constructor creates a constraint; the single-value one leaves it null.
			_constraint = new Constraint( min, max );
		}

		#endregion Constructors

		#region Properties

		#region Internal

		internal override HeightType Type
		{
			get
			{
				return HeightType.Relative;
			}
		}
		#endregion Internal

		#region Public

		/// <summary>
		/// Null means no constraint is applied; setting null removes one.
		/// </summary>
		public Constraint Constraint
		{
			get
			{
				return _constraint;
			}
			set
			{
				_constraint = value;
			}
		}

		public float Value
		{
			get
			{
				return _value;
			}
			set
			{
				if ( value < 0 )
				{
					throw new  ArgumentOutOfRangeException( null, "[0.0, ...]" );
				}
				_value = value;
			}
		}
		#endregion Public

		#endregion Properties
	}
}
