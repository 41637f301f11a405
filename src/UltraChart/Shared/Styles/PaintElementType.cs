namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a paint element fills an area.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum PaintElementType
	{
		None,
		SolidFill,
		Gradient,
		Hatch,
		Image,
		Texture,
		CustomBrush,
		Null
	}
}
