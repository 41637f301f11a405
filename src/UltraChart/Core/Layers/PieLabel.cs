/*
 * Bundles the values for placing one pie chart label: the scene graph, label text, pie appearance,
 * center point, four radii, an angle, a break-slice flag and bounds.
 */
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Has no methods or constructor logic, so code in the same assembly reads and writes these
	/// internal fields directly.
	/// </summary>
	internal class PieLabel
	{
		internal SceneGraph scene;
		internal string labelStr;
		internal PieChartAppearance pieApp;
		internal Point center;
		internal int completeRadius;
		internal int textRadius;
		internal int innerRadius;
		internal int outerRadius;
		internal double theta;
		internal bool breakSlice;
		internal Rectangle bounds;
	}

}
