/*
 * Reuses the 3D line renderer as it is; Line3DLayer.FillSceneGraph detects this type, marks the
 * chart as splined and takes Flatness from the Spline3D appearance.
 */
namespace Infragistics.UltraChart.Core.Layers;

using System.Runtime.InteropServices;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Shared.Styles;

[ComVisible(true)]
public class Spline3DLayer : Line3DLayer
{
	#region Constructor
	public Spline3DLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core) : base(component, core)
	{
	}
	#endregion
}
