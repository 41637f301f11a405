namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How empty points are shown in a legend.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum LegendEmptyDisplayType
	{
		PE,
		Point
	}
}
