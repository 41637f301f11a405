namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Texture used by a texture effect.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum TexturePresets
	{
		LightGrain,
		CustomImage
	}
}
