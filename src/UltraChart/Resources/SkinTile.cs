namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Specifies how the skin image is tiled in the <see cref="ChartCore.SkinBackground"/> layer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum SkinTile
	{
		/// <summary>
		/// Stretched scales the image to fill the area; TileX and TileY repeat it along one
		/// direction.
		/// </summary>
		Stretched,
		TileX,
		TileY
	}
}
