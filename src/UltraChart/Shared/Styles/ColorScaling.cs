namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How colors of a color model are scaled across items.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ColorScaling
	{
		None,
		Tall,
		Wide,
		TallAndWide
	}
}
