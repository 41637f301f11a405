using System;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The 3D bar chart: bars are built as the 3D column chart builds its columns, in the box
	/// with the value and category ranges exchanged, so each bar's length follows its value.
	/// </summary>
	internal class BarChart3D : ColumnChart3D
	{
		internal BarChart3D(Scene3D scene, float angleX, float angleY, float angleZ, int perspective, double barSizeX, double barSizeZ, float edgeSize, bool cylinder, bool stacked, bool percent, double min, double max, bool flashMode, bool outlineMode)
			: base(scene.SwapXY(), angleX, angleY, angleZ, perspective, barSizeX, barSizeZ, edgeSize, cylinder, stacked, percent, min, max, flashMode, outlineMode)
		{
		}
	}
}
