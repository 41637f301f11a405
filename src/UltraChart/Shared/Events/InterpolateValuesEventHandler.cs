namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a method that handles InterpolateValues event.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void InterpolateValuesEventHandler(object sender, InterpolateValuesEventArgs e);
}
