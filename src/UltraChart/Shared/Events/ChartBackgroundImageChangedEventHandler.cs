namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a method that handles ChartBackgoundImageChangedEventHandler event
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void ChartBackgroundImageChangedEventHandler(object sender, ChartBackgroundImageChangedEventArgs e);
}
