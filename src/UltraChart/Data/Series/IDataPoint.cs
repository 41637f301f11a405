namespace Infragistics.UltraChart.Data.Series
{
	using Infragistics.UltraChart.Resources.Appearance;

	/// <summary>
	/// IDataPoint is a stock point used for drill funcionality within <see cref="Infragistics.UltraChart.Core.ChartCore"/>
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
	public interface IDataPoint
	{
		/// <summary>
		/// An Empty point is treated as a missing value rather than zero.
		/// </summary>
		string Label{get;set;}
		bool Empty{get;set;}
		/// <summary>
		/// Paint element overriding the appearance of this point.
		/// </summary>
		PaintElement PE{get;set;}
	}
}
