namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Output format the chart is rendered to.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum RenderingType
	{
		Image,
		Svg,
		Flash
	}
}
