namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Icon of a 3D point.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum SymbolIcon3D
	{
		Sphere,
		Cube,
		Pyramid,
		PyramidDown,
		Diamond,
		Square
	}
}
