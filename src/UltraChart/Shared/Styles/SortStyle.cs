namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Sort order of items.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum SortStyle
	{
		None,
		Ascending,
		Descending
	}
}
