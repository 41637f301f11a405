namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Marks a collection that belongs to a chart.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IChartCollection : IProvideChartComponent, System.ICloneable
	{
	}
}
