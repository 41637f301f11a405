namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Shape drawn at the end of a line.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum LineCapStyle
	{
		NoAnchor,
		Flat,
		Square,
		Round,
		Triangle,
		SquareAnchor,
		RoundAnchor,
		DiamondAnchor,
		ArrowAnchor
	}
}
