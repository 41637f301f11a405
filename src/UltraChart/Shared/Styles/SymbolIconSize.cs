namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Size of a data point icon.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum SymbolIconSize
	{
		Auto,
		Small,
		Medium,
		Large
	}
}
