using System.Runtime.InteropServices;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Layers 
{
	/// <summary>
	/// DoughnutLayer generates the scene graph for a Doughnut chart type.
	/// </summary>
	[ComVisible(true)]
	public class DoughnutLayer : PieLayer
	{
		/// <summary>
		/// Constructs a DoughnutLayer.
		/// </summary>
		/// <param name="component">The chart object to which this layer belongs.</param>
		/// <param name="chartcore">The chart core for this layer.</param>
		public DoughnutLayer(IChartComponent component, ChartCore chartcore) : base(component, chartcore){}

		/// <summary>
		/// Gets the Doughnut Chart Appearance holding all visual properties for a Doughnut Chart and pass to be used when this
		/// layer is drawing itself.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			// A base appearance is used only when it is a DoughnutChartAppearance. Anything else
			// falls back to the component's doughnut appearance, so the cast in FillSceneGraph
			// always receives a doughnut appearance.
			ChartAppearance ca = base.GetAppearance() as DoughnutChartAppearance;
			if (ca != null)
				return ca;
			return component.GetChartAppearance(ChartAppearanceTypes.Doughnut);
		}

		/// <summary>
		/// Converts the data into primitives for drawing this chart type to the overall scene.
		/// </summary>
		/// <param name="scene">The SceneGraph object that will contain each primitive representing a single data point.</param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			DoughnutChartAppearance ca = (DoughnutChartAppearance)GetAppearance();

			// The inner radius must be set before the base call, because the base pass draws the
			// slices from it.
			this.innerRadius = ca.InnerRadius;
			base.FillSceneGraph(scene);
		}

		/// <summary>
		/// Returns the error message for the <see cref="DoughnutLayer"/>.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_1016");
		}
	}
}
