/*
 * Adds no members of its own; Area3DLayer.FillSceneGraph detects this type and turns on splined
 * edges with the SplineArea3D flatness.
 */
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Summary description for SplineArea3DLayer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class SplineArea3DLayer : Area3DLayer
    {
        public SplineArea3DLayer( IChartComponent component, ChartCore core ) : base( component, core )
        {
        }
    }
}
