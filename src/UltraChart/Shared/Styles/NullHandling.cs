namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How null values in the data are plotted.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum NullHandling
	{
		Zero,
		DontPlot,
		InterpolateSimple,
		InterpolateCustom,
		InterpolateValues
	}
}
