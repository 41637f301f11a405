namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Icon drawn at a data point. The drawable icons run contiguously from Plus to UpsideDownTriangle; random icons are picked from that range.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum SymbolIcon
	{
		None = 0,
		Random = 1,
		Plus = 2,
		Circle = 3,
		Diamond = 4,
		Square = 5,
		X = 6,
		Triangle = 7,
		UpsideDownTriangle = 8,
		Character = 9,
		CharacterIcon = 10,
		DontDraw = 11,
		NotSet = 12
	}
}
