namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How colors are assigned to the chart items.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ColorModels
	{
		LinearRange,
		LinearRandom,
		PureRandom,
		CustomLinear,
		CustomRandom,
		CustomSkin,
		DataValueLinearRange,
		DataValueCustomLinear,
		Office2007Style,
		Wireframe
	}
}
