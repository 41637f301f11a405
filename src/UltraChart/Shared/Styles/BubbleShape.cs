namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Shape of a bubble.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum BubbleShape
	{
		Circle,
		Square,
		Triangle,
		InvertedTriangle
	}
}
