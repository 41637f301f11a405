using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	public abstract partial class Axis
	{
		/// <summary>
		/// The part of every axis fill that the derived axes build on: the axis takes its line,
		/// gridline, label and tick settings from its appearance and, unless range assignment is
		/// shut off, its range type and custom range. The derived axes then draw their ticks,
		/// labels and gridlines and render the axis line themselves.
		/// </summary>
		private void WorkerFillSceneGraph(SceneGraph scene)
		{
			this.RetrieveAppearanceProperties();
			if (this.ShutOffRangeAssignment)
				return;
			AxisAppearance axisApp = this.GetAppearance() as AxisAppearance;
			if (axisApp == null)
				return;
			this.RangeType = axisApp.RangeType;
			this.RangeMin = axisApp.RangeMin;
			this.RangeMax = axisApp.RangeMax;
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
