namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// IProviderGroupedLabels
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IProvideGroupedLabels
	{

		/// <summary>
		/// Returns the number of Items in Series 
		/// </summary>
		int ItemCountTotal{get;}

		/// <summary>
		/// Returns the total series
		/// </summary>
		int SeriesCountTotal{get;}

		/// <summary>
		/// Returns the number of items in a series
		/// </summary>
		int GetItemCountSeries(int seriesIndex);

		/// <summary>
		/// seriesIndex runs from 0 to SeriesCountTotal minus 1, and itemIndex is below
		/// GetItemCountSeries for that series.
		/// </summary>
		string GetSeriesLabel(int seriesIndex);
		string GetItemLabel(int seriesIndex, int itemIndex);
	}
}
