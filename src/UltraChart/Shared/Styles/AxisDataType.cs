namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Kind of data an axis shows.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AxisDataType
	{
		Numeric,
		String,
		Time,
		DateTime
	}
}
