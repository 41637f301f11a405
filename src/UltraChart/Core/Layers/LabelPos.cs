using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// An enum that chooses one of the points in a line. This is used for band labels only.
	/// </summary>
	internal enum LabelPos
	{
		/// <summary>
		/// posBeg takes the start point of the line, posMid its midpoint.
		/// </summary>
		posBeg,
		posMid,
		/// <summary>
		/// On the tick marks.
		/// </summary>
		ticks
	}
}
