/*
 * Orders Primitive objects by their Value read as a number, for non-generic sorting APIs that take
 * a System.Collections.IComparer.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.UltraChart.Core.Primitives
{
	class PrimitiveComparer : System.Collections.IComparer
	{
		#region IComparer Members

		int System.Collections.IComparer.Compare(object x, object y)
		{
			Primitive primitiveX = x as Primitive;
			Primitive primitiveY = y as Primitive;
			// Any argument that is not a Primitive throws NotSupportedException instead of being
			// sorted to one end.
			if ( primitiveX == null || primitiveY == null )
				throw new NotSupportedException( "PrimitiveComparer can only compare primitives." );

			// Use non-top-type data for comparision.
			double valueX = 0.0;
			// A null Value or text that fails to parse leaves 0.0, so such primitives compare
			// equal to a Value of 0.
			double valueY = 0.0;

			if ( primitiveX.Value != null )
				double.TryParse( primitiveX.Value.ToString( ), System.Globalization.NumberStyles.Any, null, out valueX ); // Value.ToString because Value is an object
			
			if ( primitiveY.Value != null )
                double.TryParse(primitiveY.Value.ToString(), System.Globalization.NumberStyles.Any, null, out valueY); // Value.ToString because Value is an object

			if ( valueX > valueY )
				return 1;
			else if ( valueX < valueY )
				return -1;

			return 0;

		}

		#endregion
	}
}
