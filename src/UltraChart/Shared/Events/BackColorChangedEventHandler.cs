namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a delegate for event handler which get called when the chart area's back color changes.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void BackColorChangedEventHandler(object sender, ChartBackColorChangedEventArgs e);
}
