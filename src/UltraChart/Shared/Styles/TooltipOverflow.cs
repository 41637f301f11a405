namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Where a tooltip may extend to.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum TooltipOverflow
	{
		None,
		ChartArea,
		ClientArea
	}
}
