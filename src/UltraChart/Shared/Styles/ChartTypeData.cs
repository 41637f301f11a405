namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Which data of a chart a legend shows.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ChartTypeData
	{
		DefaultData,
		ColumnData,
		LineData,
		ScatterData,
		SplitData
	}
}
