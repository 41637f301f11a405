/*
 * Lists eight 3D bar layouts: plain, stacked and cylinder forms of bars and columns.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Bar3DChartType
	/// </summary>
	internal enum Bar3DChartType
	{
		Bar, Column, StackBar, StackColumn, CylinderBar, CylinderColumn, CylinderStackBar, CylinderStackColumn
	}
}
