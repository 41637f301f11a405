/*
 * Declares add, subtract, divide, multiply, min, max and conversion to and from double over values
 * passed as object, so axis code can work without knowing their concrete type; ordering comes from
 * IComparer.
 */
namespace Infragistics.UltraChart.Core
{
	/// <summary>
	/// IOperate contains all the mathamatical operators
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IOperate:System.Collections.IComparer
	{
		object Add(object addendum, object addendee);
		object Subtract(object subtractum, object subtractee);
		object Divide(object dividend, object divisor);
		object Multiply(object multiplicand, object multiplier);
		double NumericOf(object d_i);
		object InverseNumericOf(double d_i);
		object Max(object left, object right);
		object Min(object left, object right);
		object NullValue(object input);
	}
}
