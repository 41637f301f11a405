namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How axis tick marks are spaced.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AxisTickStyle
	{
		Smart,
		DataInterval,
		Percentage,
		UserControlled
	}
}
