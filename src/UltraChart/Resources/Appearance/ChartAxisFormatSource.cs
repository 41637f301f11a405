/*
 * Supplies default axis-label settings for each chart type and axis by reading fixed jagged
 * tables, using the integer value of ChartType as the row and AxisNumber as the column. The tables
 * cover label format tokens, default visibility, item and group label orientation, series-label
 * placement, and horizontal alignment. Format requests go through a delegate taken from
 * formattersForChart for the chart type. Most chart types share the plain itemFormats lookup,
 * while the candle handler returns a fixed date-style item label token for the X and X2 axes when
 * a string is asked for. The string indexer caches the last chart type and its handler in two
 * instance fields and swaps them only when the chart changes. GetItemFormats and the other lookups
 * read the static tables directly, so the row order must stay in step with ChartType and the
 * column order with AxisNumber.
 */
using System.Runtime.InteropServices;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// ChartAxisFormatSource handles the axis labels for an axis. It was created because
	/// we needed to specify the format of the ItemLabel and DataValue tags for each axis
	/// by chart and needed a uniform way of determining which ones we should fill in with
	/// these tags.
	/// </summary>
	[ComVisible(true)]
	public class ChartAxisFormatSource
	{
		/// <summary>
		/// Constants to simplifiy the matrices below
		/// </summary>
		//Label Orientation
		const TextOrientation VT = TextOrientation.VerticalLeftFacing;
		/// <summary>
		/// VT and Horz exist so that the orientation tables below fit in aligned columns. Every
		/// cell of labelOrientation and groupLabelOrientation is one of these two values, so
		/// changing either constant changes every cell that uses it across all chart types at once.
		/// </summary>
		const TextOrientation Horz = TextOrientation.Horizontal;
		
		//Label H align
		const StringAlignment Center = StringAlignment.Center;
		/// <summary>
		/// Left is StringAlignment.Near, which places text against the start edge of the layout
		/// rectangle. With left-to-right text that edge is the left, but with right-to-left text
		/// Near is the right edge, so the short name describes only the usual reading direction.
		/// </summary>
		const StringAlignment Left = StringAlignment.Near;
		/// <summary>
		/// Right is StringAlignment.Far, the end edge of the layout rectangle, and like Left it
		/// swaps sides under right-to-left text. Center is the only one of the three whose position
		/// does not depend on reading direction. These three constants are the only values used in
		/// SeriesLabelHAlign and labelHAlign.
		/// </summary>
		const StringAlignment Right = StringAlignment.Far;

		/// <summary>
		/// Matrix of basic format
		/// </summary>
		private static readonly AxisItemLabelFormat[][] itemFormats = 
				new AxisItemLabelFormat[][]
		{ 
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.Custom,    AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.Custom,    AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.Custom,    AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.Custom,    AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.Custom,    AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.Custom,    AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.Custom,    AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None,      AxisItemLabelFormat.Custom,    AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None,      AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
			new AxisItemLabelFormat[] {AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None,      AxisItemLabelFormat.None}
		};


		/// <summary>
		/// Matrix showing who has labels that move along with the series
		/// </summary>
		private static readonly AxisSeriesLabelFormat[][] seriesFormats = 
			new AxisSeriesLabelFormat[][]
			{ 
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.SeriesLabel},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.SeriesLabel},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.SeriesLabel},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
			};


		/// <summary>
		/// Matrix showing who has labels that move along with the series
		/// </summary>
		private static readonly AxisSeriesLabelFormat[][] secondarySeriesFormats = 
			new AxisSeriesLabelFormat[][]
			{ 
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.SeriesLabel},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.SeriesLabel},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.SeriesLabel},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[] {AxisSeriesLabelFormat.None,        AxisSeriesLabelFormat.None},
			}; 

		/// <summary>
		/// Matrix showing who has visible (by default) axes
		/// </summary>
		private static readonly bool[][] visibleByDefault = 
			new bool[][]
			{ 
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {false, false, false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {false, false, false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, true,  true,  false},
				new bool[] {true,  true,  false, true,  true,  false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  false, false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  true,  false, false, false},
				new bool[] {true,  true,  false, false, true,  false},
				new bool[] {false, false, false, false, false, false}
			};

		/// <summary>
		/// Matrix of ItemLabel orientations
		/// </summary>
		private static readonly TextOrientation[][] labelOrientation = 
			new TextOrientation[][]
			{ 
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz}
			};

		/// <summary>
		/// Group Label Orientation
		/// </summary>
		private static readonly TextOrientation[][] groupLabelOrientation = 
			new TextOrientation[][]
			{ 
				new TextOrientation[] {Horz, VT,   Horz, Horz, VT,   Horz},
				new TextOrientation[] {VT,   VT,   Horz, VT,   VT,   VT},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, VT,   Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, VT,   Horz, Horz, VT,   Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   VT,   Horz, Horz, VT,   Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, VT,   Horz, Horz, VT,   Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {VT,   Horz, Horz, VT,   Horz, Horz},
				new TextOrientation[] {Horz, Horz, Horz, Horz, Horz, Horz}
			};

		/// <summary>
		/// Matrix of where SeriesLabels ought to be aligned by default
		/// </summary>
		private static readonly StringAlignment[][] SeriesLabelHAlign = 
			new StringAlignment[][]
			{ 
				new StringAlignment[] {Center, Right,  Left,  Center, Left,   Left},
				new StringAlignment[] {Right,  Center, Left,  Right,  Center, Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Left,   Left,  Left,   Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Right,  Center, Left,  Right,  Left,   Left},
				new StringAlignment[] {Center, Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Left,   Left,  Left,   Left,   Left},
				new StringAlignment[] {Left,   Left,   Left,  Left,   Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Right,  Center, Left,  Left,   Right,  Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Left,   Left,  Left,   Left,   Left},
			};

		/// <summary>
		/// Matrix of Label Alignments
		/// </summary>
		private static readonly StringAlignment[][] labelHAlign = 
			new StringAlignment[][]
			{ 
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Right,  Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Left,   Left,  Left,   Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Right,  Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Left,   Left,  Left,   Left,   Left},
				new StringAlignment[] {Left,   Left,   Left,  Left,   Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Right,  Center, Left,  Left,   Right,  Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Left,  Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Right,  Right, Right,  Left,   Left},
				new StringAlignment[] {Left,   Left,   Left,  Left,   Left,   Left},
			};
		
		/// <summary>
		/// List of methods with signatures identical to getChartFormatString
		/// </summary>
		delegate object ChartHandler(ChartType chart, AxisNumber axis, bool asString);

		/// <summary>
		/// As the title says, a list of what handlers go with which chart
		/// </summary>
		private static readonly ChartHandler[] formattersForChart = 
			new ChartHandler[]
		{ 
			new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D),
			new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleCandleChart), new ChartHandler(handleChart2D),
			new ChartHandler(handleChart2D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D),
			new ChartHandler(handleChart2D), new ChartHandler(handleCandleChart), new ChartHandler(handleCandleChart), new ChartHandler(handleCandleChart), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D),
			new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D),
			new ChartHandler(handleChart2D), new ChartHandler(handleChart2D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart2D), new ChartHandler(handleChart3D), new ChartHandler(handleChart2D), new ChartHandler(handleChart3D),
			new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart3D), new ChartHandler(handleChart2D), new ChartHandler(handleChart2D)
		};

		/// <summary>
		/// Holds the delegate taken from formattersForChart for the chart recorded in chartType, so
		/// the indexer can call it without another array lookup. It is assigned only from
		/// createChartHandler, which also sets chartType, so the two fields always describe the
		/// same chart after an assignment completes.
		/// </summary>
		private ChartHandler getChartFormatString;
		/// <summary>
		/// Records the chart type that getChartFormatString was last chosen for. The indexer
		/// compares each requested chart against this field to decide whether the cached delegate
		/// can be reused. The constructor sets it to ColumnChart.
		/// </summary>
		private ChartType chartType;

		//-----------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Constructor that sets the current handler to ColumnChart
		/// </summary>
		public ChartAxisFormatSource()
		{
			// Choosing a handler here means getChartFormatString is never null when the indexer
			// first runs. Because chartType starts as ColumnChart, a first request for a column
			// chart reuses this delegate, and a request for any other chart type replaces it.
			getChartFormatString = createChartHandler(ChartType.ColumnChart);
		}
		/// <summary>
		/// Sets the current handler based on the ChartType passed in
		/// </summary>
		private ChartHandler createChartHandler(ChartType chart)
		{
			// Setting chartType inside this method, rather than in each caller, keeps the recorded
			// chart and the returned delegate paired. The indexer's comparison relies on that
			// pairing to decide whether a new lookup is needed.
			chartType = chart;
			// The enum's integer value is used directly as the array position, so the entries in
			// formattersForChart must follow the declaration order of ChartType. A value past the
			// end of the array throws IndexOutOfRangeException. The handlers are static, and the
			// array holds one delegate object per chart, so the same instance comes back each time
			// for a given chart.
			return formattersForChart[(int)chart];
		}
		/// <summary>
		/// A method to convert from a constant to a string
		/// </summary>
		public static string FormatStringFrom(AxisItemLabelFormat formatID)
		{
			// The cast is to the parameter's own type and changes nothing. The switch below works
			// on exactly the value that was passed in.
			AxisItemLabelFormat format = (AxisItemLabelFormat)formatID;
			// Each case maps one AxisItemLabelFormat value to a label template, where the tag
			// inside angle brackets names what the label shows. These strings are what the indexer
			// ultimately hands back to its callers, through handleChart2D, handleChart3D or
			// handleCandleChart.
			switch(format)
			{
				// ItemLabel and DataValue are the values that fill most itemFormats cells, so
				// these two cases produce nearly every non-empty template the indexer returns.
				case (AxisItemLabelFormat.ItemLabel):
					// A bare item label tag with nothing after the name. Compare the candle
					// handler, which returns the same tag with a date pattern appended for its X
					// axes instead of reaching this case.
					return "<ITEM_LABEL>"; 
				// DataValue cells in itemFormats come here whenever a string is requested, whether
				// through the 2D, 3D or candle handler.
				case (AxisItemLabelFormat.DataValue):
					// The data value tag carries the text 00.## after a colon. Every axis whose
					// itemFormats cell is DataValue gets this same pattern, because the table
					// stores only the enum and the pattern is fixed here.
					return "<DATA_VALUE:00.##>"; 
				// No row of itemFormats holds Label_and_Data, so none of the handlers produce this
				// combined template. This case is reached only when a caller passes the value to
				// FormatStringFrom directly.
				case (AxisItemLabelFormat.Label_and_Data): 
					// Combines the two tags above into one template, with the data value inside
					// parentheses after the item label, using the same 00.## pattern as the plain
					// DataValue case.
					return "<ITEM_LABEL> (<DATA_VALUE:00.##>)";
				// Several itemFormats rows put Custom in their first and fourth columns. Those
				// axes receive an empty template, the same result as None.
				case (AxisItemLabelFormat.Custom):
					// Because Custom and None both yield an empty string, a caller cannot tell
					// them apart from the indexer's result. GetItemFormats returns the enum value
					// itself for callers that need the distinction.
					return string.Empty;
				// None has an explicit case that shares the default branch, so it and any unlisted
				// value end up in the same return.
				case (AxisItemLabelFormat.None):
				default:
					// Any value without its own case falls through to an empty string rather than
					// throwing. This includes an integer cast to AxisItemLabelFormat that names no
					// member.
					return string.Empty;
			}
		}
		#region Handling for the Formats

		/// <summary>
		/// Looks up the item format of the 2D chart passed in
		/// </summary>
		private static object handleChart2D(ChartType chart, AxisNumber axis, bool asString)
		{
			// Both branches read the same itemFormats cell. When asString is true,
			// FormatStringFrom turns the cell into its template; otherwise the enum is returned
			// boxed as object. For example, for a row {DataValue, ItemLabel, None, ...}, column 1
			// gives ItemLabel, or the string "<ITEM_LABEL>" when asString is true. A chart or axis
			// index outside the table throws IndexOutOfRangeException.
			if ( asString ) 
				return FormatStringFrom( itemFormats[(int)chart][(int)axis]);
			else
				return itemFormats[(int)chart][(int)axis];
		}
		/// <summary>
		/// Looks up the item format of the 3D chart passed in
		/// </summary>
		private static object handleChart3D(ChartType chart, AxisNumber axis, bool asString)
		{
			// The body matches handleChart2D exactly, so choosing between the two handlers in
			// formattersForChart changes no result. Any chart type mapped to either one gets the
			// same itemFormats lookup and the same FormatStringFrom conversion.
			if ( asString ) 
				return FormatStringFrom( itemFormats[(int)chart][(int)axis]);
			else
				return itemFormats[(int)chart][(int)axis];
		}
		/// <summary>
		/// Special handling for CandleCharts
		/// </summary>
		private static object handleCandleChart(ChartType chart, AxisNumber axis, bool asString)
		{
			// The flag starts false, so a request for the enum value (asString false) passes false
			// on to handleChart2D. That request gets the AxisItemLabelFormat back for every axis,
			// X axes included.
			bool labelFormatStringAvailable = false;
			// Only string requests get special treatment. GetItemFormats always calls with
			// asString false, so for candle charts it skips this block and receives the plain
			// itemFormats entry.
			if (asString) //Request for format string
			{
				// Both X_Axis and X2_Axis take the fixed-template path, whatever itemFormats holds
				// for them. Editing those two cells in a candle chart's row therefore changes what
				// GetItemFormats returns, but not the string the indexer returns.
				if ( axis == AxisNumber.X_Axis || axis == AxisNumber.X2_Axis )
				{
					// The returned template is the item label tag followed by a colon and the
					// pattern MM-dd-yy. It is written inline rather than produced by
					// FormatStringFrom, which has no case that emits a pattern after the item
					// label tag.
					return "<ITEM_LABEL:MM-dd-yy>";
				}
				else
				{
					// For any axis other than X_Axis or X2_Axis a string was requested, so the
					// flag is set to true to have handleChart2D convert the table cell through
					// FormatStringFrom.
					labelFormatStringAvailable = true;
				}
			}
			// The X axes have already returned when asString is true, so at this point the flag
			// always equals asString. For example, asString true with any axis other than X_Axis
			// or X2_Axis sets the flag and returns FormatStringFrom of the cell. With asString
			// false and X_Axis, the block is skipped and the enum cell is returned.
			return handleChart2D ( chart, axis, labelFormatStringAvailable );
		}
		
		#endregion
		
		/// <summary>
		/// Provides access to the format strings
		/// </summary>
		public string this[ChartType chart, AxisNumber axis]
		{
			// Every read asks the handler for a string and casts the object it returns. Each
			// handler returns a string whenever asString is true, either from FormatStringFrom or,
			// for candle X axes, from a literal, so the cast succeeds for any chart and axis the
			// tables cover.
			get 
			{ 
				// Only a change of chart type replaces the cached handler, and createChartHandler
				// updates chartType at the same time. Repeated reads for one chart skip the
				// formattersForChart lookup entirely.
				if (chart != chartType) getChartFormatString = createChartHandler(chart);
				// The chart is still passed into the handler because the handlers are static and
				// take their itemFormats row from this argument, not from the cached field. The
				// cache decides only which handler runs, such as the candle handler with its fixed
				// X-axis template versus the plain lookup.
				return (string) getChartFormatString(chart, axis, true);
			}
		}

		/// <summary>
		/// Determines whether the axis by default is visible
		/// </summary>
		public bool IsVisible(ChartType chart, AxisNumber axis)
		{
			// Reads the default visibility straight from visibleByDefault, with no handler
			// involved. A row {true, true, false, false, false, false} makes only the first two
			// axes visible. A row with the third column also true adds that axis, and a row that
			// is all false reports every axis of that chart as hidden by default.
			return visibleByDefault[(int)chart][(int)axis];
		}
		/// <summary>
		/// Determine what the label orientation should default to
		/// </summary>
		public TextOrientation LabelOrientation(ChartType chart, AxisNumber axis)
		{
			// Most rows put VerticalLeftFacing in the first and fourth columns and Horizontal
			// elsewhere. Rows that are all Horizontal leave every axis's item labels unrotated.
			// This is an instance method, but it reads no instance state, so the cached chartType
			// plays no part in the result.
			return labelOrientation[(int)chart][(int)axis];
		}

		/// <summary>
		/// Determine what the label orientation of the group labels should default to
		/// </summary>
		public static TextOrientation GroupLabelOrientation(ChartType chart, AxisNumber axis)
		{
			// Works like LabelOrientation but reads a separate table whose rows do not always
			// match it. For instance, the first row {Horz, VT, Horz, Horz, VT, Horz} turns group
			// labels vertical on the second and fifth columns. The first row of labelOrientation
			// instead turns item labels vertical on the first and fourth.
			return groupLabelOrientation[(int)chart][(int)axis];
		}
		/// <summary>
		/// Determine whether the series labels are on the axes by default
		/// </summary>
		public static AxisSeriesLabelFormat SeriesLabelFormat(ChartType chart, AxisNumber axis)
		{
			// Each row of seriesFormats has only two entries, so this lookup accepts only axis
			// values whose integer is 0 or 1. A larger axis value throws IndexOutOfRangeException
			// rather than returning None. Most rows are {None, None}, and a row that does place
			// series labels marks exactly one of its two columns with SeriesLabel.
			return seriesFormats[(int)chart][(int)axis];
		}
		/// <summary>
		/// Determine whether the secondary series labels are on the axes by default
		/// </summary>
		public static AxisSeriesLabelFormat SecondarySeriesLabelFormat(ChartType chart, AxisNumber axis)
		{
			// Has the same two-column shape and the same 0-or-1 axis limit as SeriesLabelFormat,
			// but reads secondarySeriesFormats instead. The rows of the two tables are not all
			// identical, so the two methods can return different values for the same chart and
			// axis.
			return secondarySeriesFormats[(int)chart][(int)axis];
		}
		/// <summary>
		/// Determine what the horizontal alignment of the labels ought to be
		/// </summary>
		public StringAlignment HorizontalAlign(ChartType chart, AxisNumber axis)
		{
			// Reads labelHAlign, where Left and Right stand for StringAlignment.Near and Far. A
			// typical row {Left, Right, Left, Right, Left, Left} puts columns 1 and 3 at the far
			// edge. Rows whose third column is Right also push that axis's labels to the far edge,
			// and rows that are all Left keep every axis at the near edge.
			return labelHAlign[(int)chart][(int)axis];
		}
		/// <summary>
		/// Determine what the horizontal alignment of the labels ought to be
		/// </summary>
		internal StringAlignment SeriesLabelHorizontalAlign(ChartType chart, AxisNumber axis)
		{
			// Reads SeriesLabelHAlign, a table separate from labelHAlign, and some of its rows use
			// Center where labelHAlign does not. Its first row {Center, Right, Left, Center, Left,
			// Left} centers series labels on columns 0 and 3, where labelHAlign's first row has
			// Left and Right. Being internal, this method is visible only within the same
			// assembly.
			return SeriesLabelHAlign[(int)chart][(int)axis];
		}
		/// <summary>
		/// Get the AxisItemLabelFormats
		/// </summary>
		public AxisItemLabelFormat GetItemFormats(ChartType chart, AxisNumber axis)
		{
			// Unlike the indexer, this call indexes formattersForChart directly and leaves
			// getChartFormatString and chartType untouched. With asString false, every handler
			// returns the AxisItemLabelFormat boxed as object, and the cast unboxes it. For a
			// candle chart this returns the itemFormats cell even for the X axes, where the
			// indexer would give the fixed date template instead.
			return (AxisItemLabelFormat) formattersForChart[(int)chart](chart, axis, false);
		}
	}
}
