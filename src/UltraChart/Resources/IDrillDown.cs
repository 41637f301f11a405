/*
 * IDrillDown takes a drill request for a row, column, chart type and data source; IDrillDown2 adds
 * a settable Cancel flag and a PostDrill call with the same arguments.
 */
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for IDrillDown.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface IDrillDown
	{
		void Drill(int row, int column, ChartType chartType, object dataSource);
	}

	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IDrillDown2 : IDrillDown
	{
		bool Cancel {get;set;}
		void PostDrill(int row, int column, ChartType chartType, object dataSource);
	}
}
