namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Aligns the rendering of the value, either for all positive values,
	/// all negative values, or on a positive side and a negative side.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ValueAlignment
	{
		/// <summary>
		/// PositiveAndNegative draws positive values on one side and negative values on the other.
		/// </summary>
		Positive,
		Negative,
		PositiveAndNegative,
		/// <summary>Labels sit at the zero end of the bar.</summary>
		MaximumToZero,
		/// <summary>Labels sit at the zero end of negative bars only.</summary>
		AutomaticFromZero,
		/// <summary>Labels sit past the end of the column.</summary>
		Outside,
		/// <summary>Labels sit past the end of negative columns only.</summary>
		Dynamic
	}
}
