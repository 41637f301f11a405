namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// What an effect is applied to.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum EffectApplicationMode
	{
		ChartImage,
		Background,
		Skin
	}
}
