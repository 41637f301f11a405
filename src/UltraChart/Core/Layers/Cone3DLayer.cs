/*
 * Supplies the cone settings for the shared 3D hierarchical renderer. It uses the base appearance
 * when that is non-null and otherwise the Cone3D appearance. It turns the view an extra 180
 * degrees about X and tags primitives ConeChart3D.
 */
namespace Infragistics.UltraChart.Core.Layers;

using System.Runtime.InteropServices;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;

[ComVisible(true)]
public class Cone3DLayer : Hierarchical3DLayer
{
	#region Constructor

	public Cone3DLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core) : base(component, core)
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

		return this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Cone3D);
	}

	#endregion

	protected override float TransformOffsetX
	{
		get
		{
			return 180f;
		}
	}

	protected override ChartType ForChartType
	{
		get
		{
			return ChartType.ConeChart3D;
		}
	}
}
