namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Unit of a time axis interval.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AxisIntervalType
	{
		NotSet,
		Ticks,
		Milliseconds,
		Seconds,
		Minutes,
		Hours,
		Days,
		Weeks,
		Months,
		Years
	}
}
