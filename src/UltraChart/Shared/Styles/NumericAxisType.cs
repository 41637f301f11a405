namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Scale of a numeric axis.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum NumericAxisType
	{
		Linear,
		Logarithmic
	}
}
