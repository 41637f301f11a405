/*
 * A width given as a percentage of the available width, optionally limited by a Constraint.
 * Image.Measure and GetBounds multiply the scene width, less horizontal margins, by Value / 100
 * and then apply the constraint if one is set.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;

using Infragistics.Documents;
using Infragistics.Documents.Utils;

#endregion Using directives

namespace Infragistics.Documents.Report
{
	[ComVisible( true )]
	public class RelativeWidth : Width
	{
		#region Members

		private float _value;
		private Constraint _constraint;

		#endregion Members

		#region Constructors

		public  RelativeWidth( float value )
		{
			// Zero and values above 100 are accepted; only negatives throw.
			if ( value < 0 )
			{
				throw new ArgumentOutOfRangeException( "value", "[0.0, ...]" );
			}
			_value = value;
		}

		public  RelativeWidth( float value, float min, float max )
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

		internal override WidthType Type
		{
			get
			{
				return WidthType.Relative;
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
