namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Unit of the angles of a polar chart.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AngleUnit
	{
		Degrees,
		Radians,
		Custom
	}
}
