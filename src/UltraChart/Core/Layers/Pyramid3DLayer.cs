/*
 * Pyramid variant of the shared 3D hierarchical renderer. It uses the base appearance when
 * non-null and otherwise the Pyramid3D appearance. Its view turns an extra 180 degrees about X and
 * 40 about Y, and its primitives are tagged PyramidChart3D.
 */
namespace Infragistics.UltraChart.Core.Layers;

using System.Runtime.InteropServices;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;

[ComVisible(true)]
public class Pyramid3DLayer : Hierarchical3DLayer
{
	#region Constructor

	public Pyramid3DLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core) : base(component, core)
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

		return this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Pyramid3D);
	}

	#endregion

	protected override float TransformOffsetX
	{
		get
		{
			return 180f;
		}
	}

	protected override float TransformOffsetY
	{
		get
		{
			return 40f;
		}
	}


	protected override ChartType ForChartType
	{
		get
		{
			return ChartType.PyramidChart3D;
		}
	}
}
