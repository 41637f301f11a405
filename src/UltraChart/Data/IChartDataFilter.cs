/*
 * Wraps raw chart data behind a filter: row and column numbers convert between real and filtered
 * positions, single columns are included or excluded by their real number, and zero alignment and
 * row-column swapping are toggled.
 */
namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Summary description for IChartDataFilter.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IChartDataFilter
	{
		IChartData GetRawData();

		int GetRealRowNumber(int row);
		int GetRealColumnNumber(int column);
		int GetFilteredRowNumber(int row);
		int GetFilteredColumnNumber(int column);

		void ResetColumnList();
		void IncludeColumn(int realColumnNum, bool include);
		bool IsColumnIncluded(int realColumnNum);

		bool GetZeroAlignment();
		void SetZeroAlignment(bool zero);

		bool GetSwapRowsAndColumns();
		void SetSwapRowsAndColumns(bool swap);
	}
}
