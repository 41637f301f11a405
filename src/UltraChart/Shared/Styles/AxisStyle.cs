using System;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Summary description for AxisStyle.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class AxisStyle
	{
		#region Constants

		/// <summary>
		/// Log 
		/// Handle Math Transformation Logorithmic 
		/// </summary>
		public const int MathStyleLog					= 0x1;

		/// <summary>
		/// Linear
		/// Handle Math Transformation Linear 
		/// </summary>
		public const int MathStyleLinear				= 0x2;

		/// <summary>
		/// Percentage
		/// </summary>
		public const int TickStylePercentage			= 0x4;

		/// <summary>
		/// Show the major divisions based off of the difference between
		/// min and max values and the number of major divisions. 
		/// </summary>
		public const int TickStyleDataInterval			= 0x8;

		/// <summary>
		/// Show the major divisions based off of the actual data points in the source. 
		/// </summary>
		public const int TickStyleDataValue				= 0x10;

		/// <summary>
		/// Major ticks are visible. 
		/// </summary>
		public const int MajorTickVisible				= 0x20;

		/// <summary>
		/// Minor ticks are visible
		/// </summary>
		public const int MinorTickVisible				= 0x40;

		/// <summary>
		/// Major gridlines are visible on this axis
		/// </summary>
		public const int MajorGridLineVisible			= 0x100;

		/// <summary>
		/// Minor gridlines are visible on this axis
		/// </summary>
		public const int MinorGridLineVisible			= 0x200;

		/// <summary>
		/// Docked at the left of the container
		/// </summary>
		public const int DockingStyleLeft				= 0x400;

		/// <summary>
		/// Docked at the right of the container
		/// </summary>
		public const int DockingStyleRight				= 0x800;

		/// <summary>
		/// Docked at the top of the container
		/// </summary>
		public const int DockingStyleTop				= 0x1000;

		/// <summary>
		/// Docked at the bottom of the container
		/// </summary>
		public const int DockingStyleBottom				= 0x2000;

		/// <summary>
		/// Axis is oriented Horizontally. 
		/// </summary>
		public const int OrientationHorizontal			= 0x8000;

		/// <summary>
		/// Axis is oriented Vertically. 
		/// </summary>
		public const int OrientationVertical			= 0x10000;

		/// <summary>
		/// Axis is oriented angularly
		/// </summary>
		public const int OrientationAngular				= 0x20000;

		/// <summary>
		/// Major labels are visible on the axis
		/// </summary>
		public const int MajorLabelVisible				= 0x40000;

		/// <summary>
		/// Minor labels are visible on the axis
		/// </summary>
		public const int MinorLabelVisible				= 0x80000;

		/// <summary>
		/// Axis line is visible on the axis
		/// </summary>
		public const int AxisLineVisible				= 0x100000;

		/// <summary>
		/// StripLine is visible on the axis
		/// </summary>
		public const int StripLineVisible				= 0x200000;
		/// <summary>The axis draws vertical tick marks and gridlines: it runs horizontally.</summary>
		public const int VerticalAxis					= OrientationHorizontal;
		/// <summary>The axis draws horizontal tick marks and gridlines: it runs vertically.</summary>
		public const int HorizontalAxis					= OrientationVertical;
		/// <summary>Major gridlines are drawn.</summary>
		public const int MajorGridLines					= MajorGridLineVisible;
		/// <summary>Minor gridlines are drawn.</summary>
		public const int MinorGridLines					= MinorGridLineVisible;
		/// <summary>Major tick marks are drawn.</summary>
		public const int Tickmarks						= MajorTickVisible;
		/// <summary>Minor tick marks are drawn.</summary>
		public const int MinorTickmarks					= MinorTickVisible;
		/// <summary>Item labels are drawn.</summary>
		public const int ItemLabelsVisible				= MajorLabelVisible;
		/// <summary>Strip lines are drawn.</summary>
		public const int StripLines						= StripLineVisible;
		/// <summary>The axis crosses the other axis at zero.</summary>
		public const int ZeroAlign						= 0x4000;
		/// <summary>Values grow downwards.</summary>
		public const int IncreaseDownwards				= 0x400000;
		/// <summary>Values grow leftwards.</summary>
		public const int IncreaseLeftwards				= 0x800000;
		/// <summary>The axis may be panned.</summary>
		public const int AllowPan						= 0x1000000;
		/// <summary>The axis may be panned backwards.</summary>
		public const int AllowReversePan				= 0x2000000;
		/// <summary>The axis may stretch its range to fit.</summary>
		public const int AllowStretchToFit				= 0x4000000;
		/// <summary>The scroll window is inverted.</summary>
		public const int WindowInversion				= 0x8000000;
		#endregion Constants

		/// <summary>
		/// Constructor
		/// </summary>
		public AxisStyle() 
		{
		}
	}
}
