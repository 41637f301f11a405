namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a texture is applied.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum TextureApplicationStyle
	{
		Normal,
		Inverted
	}
}
