namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Side of a funnel its labels are drawn on.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum FunnelLabelLocation
	{
		Left,
		Right
	}
}
