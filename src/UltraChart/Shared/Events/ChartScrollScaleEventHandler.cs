namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// ChartScrollHandler is a place holder for a scroll handler on the UI 
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void ChartScrollScaleEventHandler(object sender, ChartScrollScaleEventArgs e);
}
