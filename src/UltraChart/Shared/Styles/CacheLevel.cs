namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// What the chart keeps between paints.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum CacheLevel
	{
		NoCaching,
		LayerLevelCache,
		SceneGraphLevelCache,
		ImageLevelCache,
		AdornmentLayerCache
	}
}
