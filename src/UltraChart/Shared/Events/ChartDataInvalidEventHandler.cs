namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a method that handles ChartDataInvalid event
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void ChartDataInvalidEventHandler(object sender, ChartDataInvalidEventArgs e);
}
