namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Render quality of a heat map.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum HeatMapRenderQuality
	{
		LowQuality,
		HighQuality
	}
}
