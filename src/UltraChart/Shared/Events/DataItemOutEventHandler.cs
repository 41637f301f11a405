namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Represents a method that handles DataItemOut event.
	/// </summary>
	/// <seealso cref="DataItemOverEventHandler"/>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void DataItemOutEventHandler(object sender, ChartDataEventArgs e);
}
