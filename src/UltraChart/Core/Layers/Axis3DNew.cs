/*
 * Names the X, Y and Z axes and a second axis of each.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	internal enum Axis3DNew 
	{
		X,
		Y,
		Z,
		X2,
		Y2,
		Z2
	}

}
