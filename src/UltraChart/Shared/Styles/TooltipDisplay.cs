namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// When a tooltip is shown.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum TooltipDisplay
	{
		Never,
		MouseMove,
		MouseClick,
		MouseCursor,
		None
	}
}
