namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a paint element fills an area. Null is None: an element of that type is unset, and the series or color model supplies the paint.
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
		Null = None
	}
}
