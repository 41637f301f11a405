using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	public abstract partial class Axis
	{
		/// <summary>
		/// Draws what every axis draws: its line from startPoint to endPoint. The derived axes
		/// draw their ticks, labels and gridlines in their own FillSceneGraph.
		/// </summary>
		private void WorkerFillSceneGraph(SceneGraph scene)
		{
			this.RenderAxisLine(scene, this.startPoint, this.endPoint);
		}

		/// <summary>
		/// Drawing-style bits that place an axis: its direction and the side its labels are on.
		/// </summary>
		public sealed class Style
		{
			private Style() { }
			/// <summary>A horizontal axis with its labels below it.</summary>
			public const int HORZ_ANNOTATION = AxisStyle.OrientationHorizontal | AxisStyle.DockingStyleBottom;
			/// <summary>A horizontal axis with its labels above it.</summary>
			public const int HORZ_AXIS = AxisStyle.OrientationHorizontal | AxisStyle.DockingStyleTop;
			/// <summary>A vertical axis with its labels on its left.</summary>
			public const int VERT_ANNOTATION = AxisStyle.OrientationVertical | AxisStyle.DockingStyleLeft;
			/// <summary>A vertical axis with its labels on its right.</summary>
			public const int VERT_AXIS = AxisStyle.OrientationVertical | AxisStyle.DockingStyleRight;
			/// <summary>Strip lines are drawn.</summary>
			public const int STRIPLINE = AxisStyle.StripLineVisible;
		}
	}
}
