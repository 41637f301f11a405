namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a method that handles ChartDataClick event
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void ChartDataClickedEventHandler(object sender, ChartDataEventArgs e);
}
