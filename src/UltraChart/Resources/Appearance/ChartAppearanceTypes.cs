/*
 * Names each appearance area of a chart: border, legend and titles, the axes, settings for each 2D
 * and 3D chart type, and shared features such as tooltips, skins, effects and annotations.
 */
namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// ChartAppearanceTypes is an enumeration that distinctly identifies 
	/// a single appearance layer within a chart.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ChartAppearanceTypes
	{
		/// <summary>
		/// The members have no explicit values, so each number follows declaration order, and
		/// inserting a member in the middle shifts every later value.
		/// </summary>
		Border, Legend, TitleTop, TitleLeft, TitleRight, TitleBottom,
		Color, Tooltip, Data,
		AxisX, AxisY, AxisY2, AxisX2, AxisZ, AxisZ2,
		Bar, Column, Area, Line, Pie, Bubble, Scatter, 
		HeatMap, HeatMap3D, Pie3D,Column3D,Bar3D,View3D,
		Candle,Background,Axis,Radar,Stack,Doughnut, 
		Spline, SplineArea, ColumnLine, ScatterLine, 
        Skin,  Drill, TimeAxis, Annotations, Effects, Override, Gantt,
		Polar, Section508, Empty, Pareto, Series, Composite, BoxChart, Probability, Point3D, Funnel, Funnel3D,
		Pyramid, Pyramid3D, Cone3D, SplineArea3D, Spline3D, Histogram, TreeMap, StepArea, StepLine	
	}
}
