namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Dash pattern of a line.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum LineDrawStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}
}
