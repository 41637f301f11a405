namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Side of the chart a title sits on.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum TitleLocation
	{
		Top,
		Bottom,
		Left,
		Right
	}
}
