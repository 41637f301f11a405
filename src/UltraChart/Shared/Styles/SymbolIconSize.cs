namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Size of a data point icon. The renderer draws an icon as a square of the value's pixels.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum SymbolIconSize
	{
		Auto,
		Small = 5,
		Medium = 10,
		Large = 15
	}
}
