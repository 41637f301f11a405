namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Whether an axis range is computed from the data or set by the user.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AxisRangeType
	{
		Automatic,
		Custom,
		Auto = Automatic
	}
}
