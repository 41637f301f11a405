namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Side of the chart the legend sits on.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum LegendLocation
	{
		Left,
		Right,
		Top,
		Bottom
	}
}
