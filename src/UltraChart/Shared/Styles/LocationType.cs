namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a location is measured.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum LocationType
	{
		Percentage,
		Pixels,
		RowColumn,
		DataValues,
		ValueXY,
		Absolute,
		NavigationValue,
		Auto
	}
}
