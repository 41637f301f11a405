namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Use this collection to organize a group of IDataPoint
	/// e.g., <see cref="Infragistics.UltraChart.Core.ChartCore.FilterPointsBy()"/>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IProvideDataPoints
	{
		/// <summary>
		/// index runs from 0 to Count minus 1.
		/// </summary>
		IDataPoint this[int index]{get;set;}
		/// <summary>
		/// Total Count of these points
		/// </summary>
		int Count{get;}
		/// <summary>
		/// Gives the position of the point in this collection.
		/// </summary>
		int IndexOf(IDataPoint point);
	}
}
