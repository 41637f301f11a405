/*
 * Names four sides for 3D labels: left, right, top and bottom.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Label3DOrientation
	/// </summary>
	internal enum Label3DOrientation
	{
		Left,
		Right,
		Top,
		Bottom
	}

}
