namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Flags of what an axis draws. The bits are those of the <see cref="AxisStyle"/> constants,
	/// so the values combine with the int drawing style of an axis.
	/// </summary>
	[System.Flags]
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AxisDrawStyle
	{
		DrawTickPercent = AxisStyle.TickStylePercentage,
		DrawTickInterval = AxisStyle.TickStyleDataInterval,
		DrawTickData = AxisStyle.TickStyleDataValue,
		DrawTicks = AxisStyle.MajorTickVisible,
		MajorGridLine = AxisStyle.MajorGridLineVisible,
		MinorGridLine = AxisStyle.MinorGridLineVisible,
		Vertical = AxisStyle.OrientationVertical,
		DrawMajorText = AxisStyle.MajorLabelVisible,
		DrawMinorText = AxisStyle.MinorLabelVisible,
		ShowLine = AxisStyle.AxisLineVisible,
		RotateValue = 0x80
	}

	/// <summary>
	/// Bits of the int drawing style of an axis, named as the numeric axis reads them.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class DrawingStyles
	{
		private DrawingStyles() { }
		public const int MajorTickmarks_Percentage = AxisStyle.TickStylePercentage;
		public const int MajorTickmarks = AxisStyle.MajorTickVisible;
		public const int MinorTickmarks = AxisStyle.MinorTickVisible;
		public const int MajorGridlines = AxisStyle.MajorGridLineVisible;
		public const int MinorGridlines = AxisStyle.MinorGridLineVisible;
		public const int Bottom = AxisStyle.DockingStyleBottom;
		public const int Horizontal = AxisStyle.OrientationHorizontal;
		public const int Vertical = AxisStyle.OrientationVertical;
		public const int MajorLabels = AxisStyle.MajorLabelVisible;
		public const int ItemLabels = AxisStyle.MajorLabelVisible;
	}
}

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Bits of the int drawing style of a 3D axis.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class DrawingStyle
	{
		private DrawingStyle() { }
		/// <summary>The axis runs vertically.</summary>
		public const int Style3DVertical = AxisStyle.OrientationVertical;
	}

	/// <summary>
	/// Values of the int scroll type of the chart core: which axes scroll.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class ScrollType
	{
		private ScrollType() { }
		/// <summary>Only the X axis scrolls.</summary>
		public const int X = 0;
		/// <summary>Only the Y axis scrolls.</summary>
		public const int Y = 1;
		/// <summary>Both axes scroll.</summary>
		public const int Continuous = 2;
	}

	/// <summary>
	/// Index in the chart's appearance table of the chart types read through it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public sealed class ChartTypes
	{
		private ChartTypes() { }
		public const int ConeChart3D = (int)ChartType.ConeChart3D;
		public const int FunnelChart3D = (int)ChartType.FunnelChart3D;
		public const int PyramidChart = (int)ChartType.PyramidChart;
		public const int PyramidChart3D = (int)ChartType.PyramidChart3D;
		public const int SplineAreaChart3D = (int)ChartType.SplineAreaChart3D;
		public const int SplineChart3D = (int)ChartType.SplineChart3D;
		public const int TreeMapChart = (int)ChartType.TreeMapChart;
	}
}
