/*
 * Funnel variant of the shared 3D hierarchical renderer: it uses the base layer's appearance when
 * one is returned and otherwise the Funnel3D appearance, keeps both rotation offsets at zero, and
 * tags its primitives FunnelChart3D.
 */
namespace Infragistics.UltraChart.Core.Layers;

using System.Runtime.InteropServices;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;

[ComVisible(true)]
public class Funnel3DLayer : Hierarchical3DLayer
{
	#region Constructor

	public Funnel3DLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core) : base(component, core)
	{
	}
	#endregion

	#region GetAppearance()

	public override ChartAppearance GetAppearance()
	{
		ChartAppearance appearance;

		appearance = base.GetAppearance();
		if (appearance != null)
		{
			return appearance;
		}

		return this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Funnel3D);
	}

	#endregion

	protected override ChartType ForChartType
	{
		get
		{
			return ChartType.FunnelChart3D;
		}
	}
}
