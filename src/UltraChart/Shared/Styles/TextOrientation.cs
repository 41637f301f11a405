namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Orientation of text.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum TextOrientation
	{
		Horizontal,
		VerticalLeftFacing,
		VerticalRightFacing,
		Custom
	}
}
