namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for IProvideChartComponent.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IProvideChartComponent
	{
		/// <summary>
		/// Links an object to the chart component that owns it.
		/// </summary>
		IChartComponent ChartComponent {get;set;}
	}
}
