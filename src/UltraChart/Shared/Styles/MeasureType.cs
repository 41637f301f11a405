namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Unit of a measure.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum MeasureType
	{
		Percentage,
		Pixels
	}
}
