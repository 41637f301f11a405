namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How an image fills an area.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ImageFitStyle
	{
		StretchedFit,
		Centered,
		Tiled
	}
}
