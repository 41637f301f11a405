namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Format of the series labels of an axis.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AxisSeriesLabelFormat
	{
		None,
		SeriesLabel,
		Custom
	}
}
