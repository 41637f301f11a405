namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Represents a mathematical library.
	/// </summary>
	internal sealed class MathFunctions
	{
		private MathFunctions()
		{
		}

		/// <summary>
		/// Evaluates if value is between or equal to limitA and limitB.
		/// </summary>
		/// <param name="limitA"></param>
		/// <param name="limitB"></param>
		/// <param name="value"></param>
		public static bool BetweenOrEqualTo(double limitA, double limitB, double value)
		{
			// The limits may be given in either order; inclusive at both ends.
			return (
				(value >= limitA && value <= limitB) ||
				(value <= limitA && value >= limitB)
				);
		}

		/// <summary>
		/// Evaluates if value is between but not equals to limitA and limitB.
		/// </summary>
		/// <param name="limitA"></param>
		/// <param name="limitB"></param>
		/// <param name="value"></param>
		public static bool Between(double limitA, double limitB, double value)
		{
			// Exclusive at both ends; equal limits always give false.
			return (
				(value > limitA && value < limitB) ||
				(value < limitA && value > limitB)
				);
		}
	}
}
