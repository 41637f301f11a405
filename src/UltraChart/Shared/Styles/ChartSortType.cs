namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Sort order of chart items.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ChartSortType
	{
		None,
		Ascending,
		Descending
	}
}
