using System;
using System.Drawing;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// What a 3D chart piece stands for: the row and column of its value, the value, its fill and
	/// outline colors, and the series and data point it came from. The pieces' primitives copy
	/// these for hit testing and tooltips.
	/// </summary>
	internal class ValueInfo
	{
		internal int Row;
		internal int Column;
		internal double Value;
		internal Color FillColor;
		internal Color OutlineColor;
		internal ISeries Series;
		internal IDataPoint DataPoint;
	}

	/// <summary>
	/// One segment of a 3D area or line chart, from xStart to xEnd at depth Z, whose value runs
	/// from valueStart to valueEnd. startSide and endSide say whether the ends are closed.
	/// </summary>
	internal class AreaLineInfo : ValueInfo
	{
		internal double xStart;
		internal double xEnd;
		internal double Z;
		internal double valueStart;
		internal double valueEnd;
		internal bool startSide;
		internal bool endSide;
	}

	/// <summary>
	/// One cell of a 3D heat map: its corners in X and Z, the values at the corners and the colors
	/// of the corner points.
	/// </summary>
	internal class HeatMapInfo : AreaLineInfo
	{
		internal double xHeat;
		internal double zStart;
		internal double zEnd;
		internal double zHeat;
		internal double valueHeat;
		internal Color colPt1;
		internal Color colPt2;
		internal Color colPt3;
	}

	/// <summary>
	/// One bubble of a 3D bubble chart: its center and radius.
	/// </summary>
	internal class BubbleInfo : AreaLineInfo
	{
		internal double X;
		internal double Y;
		internal double R;
	}
}
