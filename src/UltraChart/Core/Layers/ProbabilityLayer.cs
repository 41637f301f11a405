/*
 * Declares a chart layer that reuses ScatterLayer behaviour unchanged and adds no members of its
 * own.
 */
namespace Infragistics.UltraChart.Core.Layers
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public class ProbabilityLayer : ScatterLayer
    {
        /// <summary>
        /// Only forwards both arguments to the ScatterLayer constructor.
        /// </summary>
        public ProbabilityLayer(Infragistics.UltraChart.Resources.IChartComponent chartComponent, ChartCore chartCore) : base(chartComponent, chartCore)
        {
        }
    }
}
