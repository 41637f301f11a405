namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// DrillDown Events capture more information
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public delegate void DrillDownEventHandler(object sender, ChartDataEventArgs e);
}
