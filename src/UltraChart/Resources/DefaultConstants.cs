using System;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Default values of the chart's appearances. Each must agree with the DefaultValue attribute,
	/// ShouldSerialize test and Reset method of the property it seeds.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public static class DefaultConstants
	{
		private static Font DefaultFont()
		{
			return new Font("Microsoft Sans Serif", 7.8f);
		}

		/// <summary>Axis draw flags: line, major ticks, major labels and major gridlines.</summary>
		public static readonly int D_AxisDrawStyle = (int)(AxisDrawStyle.ShowLine | AxisDrawStyle.DrawTicks | AxisDrawStyle.DrawMajorText | AxisDrawStyle.MajorGridLine);
		/// <summary>Font of axis labels.</summary>
		public static readonly Font D_AxisLabelFont = DefaultFont();
		/// <summary>Line style of axis lines.</summary>
		public static readonly LineStyle D_AxisLineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, LineDrawStyle.Solid);
		/// <summary>Line style of major gridlines.</summary>
		public static readonly LineStyle D_AxisMajorGridLineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, LineDrawStyle.Dot);
		/// <summary>Line style of minor gridlines.</summary>
		public static readonly LineStyle D_AxisMinorGridLineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, LineDrawStyle.Dot);
		/// <summary>Color of major gridlines.</summary>
		public static readonly Color D_AxisMajorGridLineColor = Color.Gainsboro;
		/// <summary>Color of minor gridlines.</summary>
		public static readonly Color D_AxisMinorGridLineColor = Color.LightGray;

		/// <summary>Label style of the X axis.</summary>
		public static readonly LabelStyle D_AxisXLabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Near, StringAlignment.Center, TextOrientation.VerticalLeftFacing);
		/// <summary>Label style of the Y axis.</summary>
		public static readonly LabelStyle D_AxisYLabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Far, StringAlignment.Center, TextOrientation.Horizontal);
		/// <summary>Label style of the Z axis.</summary>
		public static readonly LabelStyle D_AxisZLabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Near, StringAlignment.Center, TextOrientation.Horizontal);
		/// <summary>Label style of the X2 axis.</summary>
		public static readonly LabelStyle D_AxisX2LabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Far, StringAlignment.Center, TextOrientation.VerticalLeftFacing);
		/// <summary>Label style of the Y2 axis.</summary>
		public static readonly LabelStyle D_AxisY2LabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Near, StringAlignment.Center, TextOrientation.Horizontal);
		/// <summary>Series label style of the X axis.</summary>
		public static readonly LabelStyle D_AxisXGroupLabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Center, StringAlignment.Near, TextOrientation.Horizontal);
		/// <summary>Series label style of the Y axis.</summary>
		public static readonly LabelStyle D_AxisYGroupLabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Center, StringAlignment.Center, TextOrientation.VerticalLeftFacing);
		/// <summary>Series label style of the Z axis.</summary>
		public static readonly LabelStyle D_AxisZGroupLabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Center, StringAlignment.Center, TextOrientation.Horizontal);
		/// <summary>Series label style of the X2 axis.</summary>
		public static readonly LabelStyle D_AxisX2GroupLabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Center, StringAlignment.Far, TextOrientation.Horizontal);
		/// <summary>Series label style of the Y2 axis.</summary>
		public static readonly LabelStyle D_AxisY2GroupLabelStyle = new LabelStyle(DefaultFont(), Color.Black, true, false, false, StringAlignment.Center, StringAlignment.Center, TextOrientation.VerticalLeftFacing);

		/// <summary>Color of the chart border.</summary>
		public static readonly Color D_BorderColor = Color.Black;
		/// <summary>Font of the message shown when the data can not be charted.</summary>
		public static readonly Font D_ChartErrorFont = DefaultFont();
		/// <summary>Size of a new chart.</summary>
		public static readonly Size D_ChartSize = new Size(400, 300);
		/// <summary>Font of chart texts.</summary>
		public static readonly Font D_ChartTextFont = DefaultFont();
		/// <summary>First color of the linear color models.</summary>
		public static readonly Color D_ColorStart = Color.DarkGoldenrod;
		/// <summary>Last color of the linear color models.</summary>
		public static readonly Color D_ColorEnd = Color.Navy;
		/// <summary>Color of the XY plane of 3D grids.</summary>
		public static readonly Color D_Grid3DXYPlaneColor = Color.Cornsilk;
		/// <summary>Color of the XZ plane of 3D grids.</summary>
		public static readonly Color D_Grid3DXZPlaneColor = Color.Cornsilk;
		/// <summary>Color of the YZ plane of 3D grids.</summary>
		public static readonly Color D_Grid3DYZPlaneColor = Color.Cornsilk;
		/// <summary>Font of labels.</summary>
		public static readonly Font D_LabelFont = DefaultFont();
		/// <summary>Background of the legend.</summary>
		public static readonly Color D_LegendBackgroundColor = Color.FloralWhite;
		/// <summary>Border of the legend.</summary>
		public static readonly Color D_LegendBorderColor = Color.Navy;
		/// <summary>Margins of the legend.</summary>
		public static readonly Margins D_LegendMargins = new Margins(5, 5, 5, 5);
		/// <summary>Text color of the legend.</summary>
		public static readonly Color D_LegendTextColor = Color.Black;
		/// <summary>Text font of the legend.</summary>
		public static readonly Font D_LegendTextFont = DefaultFont();
		/// <summary>Border of pie labels.</summary>
		public static readonly Color D_PieChartLabelBorderColor = Color.Empty;
		/// <summary>Fill of pie labels.</summary>
		public static readonly Color D_PieChartLabelFillColor = Color.Empty;
		/// <summary>Style of pie labels.</summary>
		public static readonly LabelStyle D_PieChartLabelStyle = new LabelStyle(DefaultFont(), Color.Black, false, false, false, StringAlignment.Near, StringAlignment.Center, TextOrientation.Horizontal);
		/// <summary>Font of pie labels.</summary>
		public static readonly Font D_PieChartLabelStyleFont = DefaultFont();
		/// <summary>Leader line of pie labels.</summary>
		public static readonly LineStyle D_PieChartLineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.RoundAnchor, LineDrawStyle.Solid);
		/// <summary>Start color of strip lines.</summary>
		public static readonly Color D_StripLineStartColor = Color.LightGray;
		/// <summary>End color of strip lines.</summary>
		public static readonly Color D_StripLineEndColor = Color.White;
		/// <summary>Outline of strip lines.</summary>
		public static readonly Color D_StripLineStroke = Color.Transparent;
		/// <summary>Color of text and axis lines.</summary>
		public static readonly Color D_TextColor = Color.Black;
		/// <summary>Font of text.</summary>
		public static readonly Font D_TextFont = DefaultFont();
		/// <summary>Font of titles.</summary>
		public static readonly Font D_TitleFont = DefaultFont();
		/// <summary>Color of titles.</summary>
		public static readonly Color D_TitleFontColor = Color.Black;
		/// <summary>Font of footer titles.</summary>
		public static readonly Font D_TitleFontFooter = DefaultFont();
		/// <summary>Background of the title layer.</summary>
		public static readonly Color D_TitleLayerBackgroundColor = Color.Transparent;
		/// <summary>Margins of titles.</summary>
		public static readonly Margins D_TitleMargins = new Margins(5, 5, 5, 5);
		/// <summary>Time that navigation offsets on a time axis are measured from.</summary>
		public static readonly DateTime DefTimeValue = DateTime.MinValue;
		/// <summary>Background of tooltips, before their alpha is applied.</summary>
		public static readonly Color D_TooltipBackColor = Color.White;
		/// <summary>Fill of the highlight drawn under the mouse.</summary>
		public static readonly Color D_TooltipHighlightFillColor = Color.Yellow;
		/// <summary>Outline of the highlight drawn under the mouse.</summary>
		public static readonly Color D_TooltipHighlightOutlineColor = Color.Black;
	}
}
