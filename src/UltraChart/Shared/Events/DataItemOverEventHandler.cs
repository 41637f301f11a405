namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a method that handles DataItemOver event.
	/// </summary>
	/// <seealso cref="DataItemOutEventHandler"/>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void DataItemOverEventHandler(object sender, ChartDataEventArgs e);
}
