namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// AxisLabelType are the two types of designated axices
	/// </summary>
	internal enum AxisLabelType
	{
		/// <summary>
		/// Tells whether axis labels come from column labels or row labels.
		/// </summary>
		colLabel,
		rowLabel
	}
}
