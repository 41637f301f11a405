namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// What the items of a legend stand for.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum LegendItemType
	{
		Auto,
		Series,
		Point
	}
}
