namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a method that handles ChartTransform3D event
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void ChartTransform3DEventHandler(object sender, ChartTransform3DEventArgs e);
}
