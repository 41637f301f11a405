namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Handles the event raised when the chart's data is not valid for the chart type.
	/// </summary>
	public delegate void InvalidDataEventHandler(object sender, string info);
}
