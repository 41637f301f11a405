namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a method that handles ChartDrawItem event
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void ChartDrawItemEventHandler(object sender, ChartDrawItemEventArgs e);
}
