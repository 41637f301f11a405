/*
 * Lays out and draws a category chart axis into a scene graph: item labels, series (group) labels,
 * tickmarks, major and minor grid lines and strip lines, and then passes the collected label info
 * to ApplyLayoutBehaviors. FillSceneGraph is the entry point. It reads the axis appearance, sets
 * scale and scroll, runs the base drawing, then hands off to the stacked or non-stacked builder,
 * and both send date data to FillSceneGraphDateData. SetMinAndMax sets the axis range from data
 * counts and group spacing, and the builders then call Map on slot indexes plus accumulated
 * spacing offsets to get pixel positions in that range. Label text is built by writing keywords
 * into the shared Core.Environment table just before each LabelFormatter.replaceKeywords call, so
 * those writes must stay ahead of the call.
 */
using System;
using System.Drawing;

using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Util;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// A label axis whose positions are item slots, not numeric values. Which slots exist, and how
	/// they are grouped, depends on axisType together with the stacking flag.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class SetLabelAxis : LabelAxisBase
	{
		/// <summary>
		/// Chooses one of three layouts: GroupBySeries (rows as groups of column items),
		/// ContinuousData (one group of items) or DateData (candle or date rows). It is set only in
		/// the constructor.
		/// </summary>
		internal SetLabelAxisType axisType;

		/// <summary>
		/// Measures every series label with GroupLabelStyle and every data point label with
		/// MajorLabelStyle, and returns the largest pixel width and height of each kind. Widths and
		/// heights are swapped when a style's text is vertical, so "widest" always means extent
		/// across the screen. Y and Y2 axes use these predicted sizes to reserve fixed label
		/// rectangles.
		/// </summary>
		private void GetMaxLabelSizes(
			SeriesCollection seriesCol,
			out int widestItemLabel, out int tallestItemLabel,
			out int widestSeriesLabel, out int tallestSeriesLabel)
		{
			// -1 means "nothing measured". Callers test for > -1 or > 0 before using a size, so
			// data that is not a SeriesCollection leaves all four at -1 and labels fall back to
			// point anchoring.
			widestItemLabel = tallestItemLabel = widestSeriesLabel = tallestSeriesLabel = -1;
			if (seriesCol == null)
				return;

			for (int i = 0; i < seriesCol.Count; i++)
			{
				// get the size of the series label
				SizeF seriesLabelSize = Platform.GetLabelSizePixels(seriesCol[i].Label, this.GroupLabelStyle);
				widestSeriesLabel = Math.Max(widestSeriesLabel, (int)seriesLabelSize.Width);
				tallestSeriesLabel = Math.Max(tallestSeriesLabel, (int)seriesLabelSize.Height);

				// get the size of the data point labels
				IProvideDataPoints series = seriesCol[i].GetPoints();
				if (series != null)
				{
					for (int j = 0; j < series.Count; j++)
					{
						SizeF sizef =
						Platform.GetLabelSizePixels(series[j].Label,
						this.MajorLabelStyle);
						widestItemLabel = Math.Max(widestItemLabel, (int)sizef.Width);
						tallestItemLabel = Math.Max(tallestItemLabel, (int)sizef.Height);
					}
				}
			}
			// ROTATE THE LABEL WIDTHS AND HEIGHTS IF NECESSARY
			switch (this.MajorLabelStyle.Orientation)
			{
				// Text turned to vertical takes its measured height as its on-screen width. For
				// example, a 60x12 item label becomes widest 12 and tallest 60.
				case TextOrientation.VerticalLeftFacing:
				case TextOrientation.VerticalRightFacing:
					int tmp = widestItemLabel;
					widestItemLabel = tallestItemLabel;
					tallestItemLabel = tmp;
					break;
			}
			// Same swap for group labels, based on GroupLabelStyle's own orientation, which can
			// differ from the item labels'.
			switch (this.GroupLabelStyle.Orientation)
			{
				case TextOrientation.VerticalLeftFacing:
				case TextOrientation.VerticalRightFacing:
					int tmp = widestSeriesLabel;
					widestSeriesLabel = tallestSeriesLabel;
					tallestSeriesLabel = tmp;
					break;
			}
		}

		/// <summary>
		/// Both layouts use the item label template. Continuous data gets an empty series template,
		/// so its series labels format to empty text unless the format is changed later.
		/// </summary>
		public SetLabelAxis(IChartComponent component, ChartCore core, AxisNumber axisNumber, SetLabelAxisType labelAxisType)
			: base(component, core, axisNumber)
		{
			this.axisType = labelAxisType;
			if (axisType == SetLabelAxisType.ContinuousData)
			{
				this.itemLabelFormat = "<ITEM_LABEL>";
				this.seriesLabelFormat = ""; // by default, no series label format for continuous data
			}
			else
			{
				this.itemLabelFormat = "<ITEM_LABEL>";
				this.seriesLabelFormat = "<SERIES_LABEL>";
			}
		}

		/// <summary>
		/// Sets Scale, Scroll, Minimum and Maximum in slot units before any mapping. A custom range
		/// is used as given. Otherwise Maximum comes from data counts per layout, and Minimum is
		/// reset to Zero at the end. GetNumItems reads Maximum for Pareto and box charts, so this
		/// must run before it.
		/// </summary>
		internal void SetMinAndMax(IGroupSpacing groupSpacing)
		{
			AxisAppearance a = (AxisAppearance)this.GetAppearance();
			Scale = a.ScrollScale.Scale;
			Scroll = a.ScrollScale.Scroll;

			if (this.RangeType == AxisRangeType.Custom)
			{
				Maximum = this.RangeMax;
				Minimum = this.RangeMin;
				return;
			}
			// This is null when the data is a plain table rather than a SeriesCollection. Several
			// branches below switch on that.
			SeriesCollection seriesCol = ((this.data as SeriesCollection));

			switch (this.axisType)
			{
				case SetLabelAxisType.GroupBySeries:
					// On the X2 axis of a multiple-chart layout, the range covers every cell of
					// that axis's own data: columns times rows.
					if (this.axisNumber == AxisNumber.X2_Axis && Core.getProperDataForMultipleChart(axisNumber) != null)
					{
						Maximum = Core.getProperDataForMultipleChart(axisNumber).GetColumnCount() * Core.getProperDataForMultipleChart(axisNumber).GetRowCount();
					}
					else if (groupSpacing != null)
					{
						// With group spacing, Maximum counts every slot plus every gap.
						// Non-stacked, with r=2 rows, c=3 columns, SeriesSpacing 1 and ItemSpacing
						// 1: 6 + 1 + (2*1*2) = 11. Stacked, each row is one slot with ItemSpacing
						// gaps, so r=3 and ItemSpacing 1 give 3 + 2 = 5.
						int r, c;
						// calculate min/max manually and adjust for group spacing
						// check for series collection
						if (data is SeriesCollection)
						{
							r = data.GetRowCount();
							c = data.GetColumnCount();
						}
						else
						{
							r = Core.GetChartLayer().ChartData.GetRowCount();
							c = Core.GetChartLayer().ChartData.GetColumnCount();
						}
						if (stackIt)
							this.Maximum = r + ((r - 1) * groupSpacing.ItemSpacing);
						else
							Maximum = r * c + ((r - 1) * groupSpacing.SeriesSpacing) + (((c - 1) * groupSpacing.ItemSpacing) * r);
					}
					else
					{
						// Without group spacing the range is the plain slot count, or the column
						// count minus one when stacked.
						if (stackIt)
							this.Maximum = Core.GetChartLayer().ChartData.GetColumnCount() - 1;
						else
							this.Maximum = Core.GetChartLayer().ChartData.GetColumnCount() * Core.GetChartLayer().ChartData.GetRowCount();
					}

					break;
				// For continuous data the item count depends on chart type. Pareto uses the point
				// count of the first NumericSeries, box charts use the first BoxSetSeries (or the
				// row count for tables), the default uses columns minus one, and composite,
				// frequency polygon and density charts leave Maximum as it already was.
				case SetLabelAxisType.ContinuousData:
					switch (Core.ChartType)
					{
						case ChartType.ParetoChart:
							{
								ChartLayer l = Core.GetChartLayer();
								if (l != null && l.ChartData is SeriesCollection)
								{
									SeriesCollection sc = (SeriesCollection)l.ChartData;
									foreach (ISeries s in sc)
										if (s is NumericSeries)
										{
											this.Maximum = (s as NumericSeries).GetPoints().Count;
											break;
										}
								}
								else
									this.Maximum = Core.GetChartLayer().ChartData.GetColumnCount();
								break;
							}
						case ChartType.Composite:
						case ChartType.FrequencyPolygonChart:
                        case ChartType.DensityChart:
                            break;
						case ChartType.BoxChart:
							if (seriesCol != null)
							{
								foreach (ISeries s in seriesCol)
									if (s is BoxSetSeries)
									{
										this.Maximum = (s as BoxSetSeries).GetPoints().Count;
										break;
									}
							}
							else
								this.Maximum = Core.GetChartLayer().ChartData.GetRowCount();
							break;
						default:
							this.Maximum = Core.GetChartLayer().ChartData.GetColumnCount() - 1;
							break;
					}
					break;
				// Date axes span the point count of the first CandleSeries. If there is none,
				// Maximum is left unchanged.
				case SetLabelAxisType.DateData:
					if (seriesCol != null)
					{
						foreach (ISeries s in seriesCol)
							if (s is CandleSeries)
							{
								Minimum = Zero;
								Maximum = (s as CandleSeries).GetPoints().Count;
								break;
							}
					}
					break;
			}
			// Every non-custom path ends here, so Minimum is always Zero whatever the branch set
			// earlier.
			Minimum = Zero;
		}

		/// <summary>
		/// Returns how many bars each group holds and how many groups exist. Callers pass their own
		/// variable names, so the first output is always the per-group count. Continuous and date
		/// layouts have one group, and they also reset both spacing fields to zero as a side effect
		/// that later width calculations see. The default layout uses rows as groups and columns as
		/// bars.
		/// </summary>
		private void BarsAndGroups(out int bars, out int groups)
		{
			switch (this.axisType)
			{
				case SetLabelAxisType.ContinuousData:
					groups = 1;
					bars = data.GetColumnCount() - 1;
					this.interItemSpacing = 0;
					this.interSeriesSpacing = 0;
					break;
				case SetLabelAxisType.DateData:
					groups = 1;
					if (this.data is SeriesCollection)
						bars = ((IProvideGroupedLabels)data).ItemCountTotal;
					else
						bars = data.GetRowCount() - 1;
					this.interItemSpacing = 0;
					this.interSeriesSpacing = 0;
					break;
				default:
					groups = data.GetRowCount();
					bars = data.GetColumnCount();
					break;
			}
		}

		/// <summary>
		/// Adds one full-span grid line at pixel position loc, but only when loc passes
		/// BetweenOrEqualTo against the map bounds. With the VerticalAxis flag, positions run along
		/// x and the line is vertical between span_1 and span_2. Otherwise it is horizontal.
		/// </summary>
		private void DrawGridLine(bool major, int loc, SceneGraph scene)
		{
			if (MathFunctions.BetweenOrEqualTo(MapMinimum, MapMaximum, loc))
			{
				Line l;

				if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
					l = new Line(new Point(loc, span_1), new Point(loc, span_2));
				else
					l = new Line(new Point(span_1, loc), new Point(span_2, loc));

				// Major and minor lines differ only in style, color and thickness. Stroke opacity
				// is taken from the color's alpha channel.
				LineStyle ls;
				Color c;
				int lt;
				if (major)
				{
					ls = this.majorGridLineStyle;
					c = this.majorGridLineColor;
					lt = this.majorGridLineThickness;
				}
				else
				{
					ls = this.minorGridLineStyle;
					c = this.minorGridLineColor;
					lt = this.minorGridLineThickness;
				}
				l.lineStyle = ls;
				l.PE.Stroke = c;
				l.PE.StrokeOpacity = c.A;
				l.PE.StrokeWidth = lt;
				l.Path = this.Path;
				scene.Add(l);
			}
		}

		/// <summary>
		/// Draws a date axis one data item at a time. It puts strip lines every StripLines.Interval
		/// items, and labels, tickmarks and major grid lines on every (DateSkipN+1)th item. Then it
		/// runs the layout with item label info only. The date range comes from the first
		/// CandleSeries in the collection.
		/// </summary>
		private void FillSceneGraphDateData(SceneGraph scene, SeriesCollection seriesCol, AxisAppearance axisApp)
		{
			// SETUP
			AxisLabelInfoCollection labelInfo = new AxisLabelInfoCollection();
			this.axisLineStart.X -= interItemSpacing;
			int skip = 0;

			TimeSpan currentInterval = new TimeSpan(1, 0, 0, 0);  // one day
			CandleSeries series = null;

			if (seriesCol != null)
			{
				// The fields start at opposite extremes so the first candle series replaces both.
				// The loop stops after that first series, so only its dates count.
				this.startDate = DateTime.MaxValue;
				this.endDate = DateTime.MinValue;

				foreach (ISeries s in seriesCol)
					if (s is CandleSeries)
					{
						series = (CandleSeries)s;
						DateTime startDate = ((CandleSeries)s).GetStartDate();
						DateTime endDate = ((CandleSeries)s).GetEndDate();

						if (startDate.CompareTo(this.startDate) < 0)
						{
							this.startDate = startDate;
						}

						if (endDate.CompareTo(this.endDate) > 0)
						{
							this.endDate = endDate;
						}
						break;
					}

				// A series collection without any candle series returns here, and no labels,
				// strips or layout are produced.
				if (series == null)
					return;

			}

			// DON'T USE DATE INTERVAL IF TICK PERCENTAGE IS SET
			if ((drawingStyle & AxisStyle.WindowInversion) > 0)
			{
				// With the WindowInversion flag, the interval is tickPercentage percent of the
				// date span. For example, a 10-day span at 20 gives 2 days.
				currentInterval = new TimeSpan((long)(
				  ((double)(this.endDate.Ticks - this.startDate.Ticks) *
				  this.tickPercentage) / 100));
			}
			else
			{
				currentInterval = DateInterval;
			}


			// A candle chart appearance supplies DateSkipN, overriding any value already held.
			if (ChartLayerAppearance is CandleChartAppearance)
			{
				DateSkipN = (ChartLayerAppearance as CandleChartAppearance).SkipN;
			}

			// Skipping widens the interval by DateSkipN more intervals. For example, 1 day with
			// DateSkipN 2 becomes 3 days.
			if (DateSkipN > 0)
				currentInterval = currentInterval.Add(new TimeSpan(
				currentInterval.Ticks * DateSkipN));

			// DETERMINE WIDTH OF AXIS
			int axisLength = 0;
			// The axis length is measured along the direction the items run: width for the
			// VerticalAxis flag, and start minus end in y for the HorizontalAxis flag, because y
			// grows downward. It falls back to the axis line when outerBounds is empty.
			if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
			{
				if (this.outerBounds == Rectangle.Empty)
					axisLength = this.axisLineEnd.X - axisLineStart.X;
				else
					axisLength = this.outerBounds.Width;
			}
			if ((drawingStyle & AxisStyle.HorizontalAxis) > 0)
			{
				if (this.outerBounds == Rectangle.Empty)
					axisLength = this.axisLineStart.Y - this.axisLineEnd.Y;
				else
					axisLength = this.outerBounds.Height;
			}

			// CALCULATE LABEL WIDTH SO THAT WE CAN CENTER THEM
			int dataItems;
			// Candle point count when a candle series exists, otherwise the row count. labelWidth
			// is one item's share of the axis, with no spacing.
			if (series != null)
				dataItems = series.Points.Count;
			else
				dataItems = data.GetRowCount();
			int labelWidth =
				(int)Axis.setDataItemWidth(dataItems, 1, 0, 0, axisLength);

			// PLOT THE DATA
			bool true_odd = false;
			// Pixels per slot across the visible window. For example, 400 px over a window of 0 to
			// 20 gives 20 px per item.
			double currentScale = this.MapRange /
				((double)this.WindowMaximum - (double)this.WindowMinimum);
			int skipLast = 0;
			int n = 0;
			int interval, intervalCounter;
			bool everyOther = false;

			// The counter starts at interval and drops once per item, so the first strip comes at
			// item index interval. Without strip lines, int.MaxValue never reaches zero within the
			// loop.
			if ((this.drawingStyle & AxisStyle.StripLines) != 0)
			{
				interval = axisApp.StripLines.Interval;
				intervalCounter = interval;
			}
			else
			{
				interval = 0;
				intervalCounter = int.MaxValue;
			}

			for (int t = 0; t < dataItems; t++)
			{
				if (intervalCounter == 0)
				{
					Point pt = new Point((int)Math.Round(Map(t)), this.OuterBound.Top);

					// true_odd flips on each strip slot, so only every other slot is filled and
					// alternate bands stay empty.
					true_odd = !true_odd;
					if (true_odd || everyOther)
					{
						Box b = null;
						if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
						{
							int height = this.span_2 - this.span_1 - 2;
							int width;

							// The width covers the items since the last strip. For example, at 20
							// px per item, t=6 and skipLast=3 give 60 px.
							if (everyOther)
								width = (int)currentScale;
							else
								width = (int)((t - skipLast) * currentScale);

							if (height > 0)
							{
								int left = (int)(pt.X - (currentScale / 2.0));
								int right = width + 1;

								// The box is clipped to the axis ends. A left edge before
								// startPoint.X is moved up to it and the width shrinks by the same
								// amount; a right edge past endPoint.X is cut back.
								if (startPoint.X > left)
								{
									right -= startPoint.X - left;
									left = startPoint.X;
								}

								if ((left + right) > endPoint.X)
									right = endPoint.X - left;

								b = new Box(new Point(left, span_1), right, height);
							}
						}
						if (b != null)
						{
							b.PE = axisApp.StripLines.PE;
							b.Path = this.Path;
							scene.Add(b);
						}
					}
					intervalCounter = interval;
					skipLast = t;
				}

				// n counts down once per item and labels are drawn only at zero. After that it is
				// reset to DateSkipN+1, so DateSkipN 2 labels items 0, 3, 6 and so on.
				if (n == 0)
				{
					DateTime date;
					// The date is read from the candle point when one exists for this index.
					// Otherwise it comes from the DateDataColumn of the table and is cast to
					// DateTime.
					if (series != null && series.Points.Count > t)
					{
						date = series.Points[t].Date;
					}
					else
					{
						// date
						date = (DateTime)data.GetObjectValue(t, DateDataColumn);
					}
					// setDataItemLinear gives the item's start, and half a label width moves it to
					// the item centre before converting to an on-screen point.
					int point = Axis.setDataItemLinear(dataItems, 1, 0, 0, axisLength, t);
					point += labelWidth / 2;
					int axismin = 0; int axismax = 0;
					Point axisZero;
					if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
					{
						axisZero = Axis.dataToPointLinearHorizontal(
								  0.0, this.outerBounds.Width, this.startPoint, this.endPoint, point);
						// For the VerticalAxis flag, grid lines run the length of the Y axis line.
						// This cast requires the grid layer to be a TwoDGridLayer whose Y is a
						// NumericAxis.
						NumericAxis y = (NumericAxis)((TwoDGridLayer)this.Core.GetGridLayer()).Y;
						axismin = y.axisLineStart.Y;
						axismax = y.axisLineEnd.Y;
					}
					else if ((drawingStyle & AxisStyle.HorizontalAxis) > 0)
					{
						axisZero = Axis.dataToPointLinearVertical(
								  0.0, this.outerBounds.Height, this.startPoint, this.endPoint, point);
					}
					else
						axisZero = Point.Empty;


					if ((this.drawingStyle & AxisStyle.ItemLabelsVisible) > 0)
					{
						// ITEM_LABEL and DATA_VALUE both hold the date, so the item template can
						// format either keyword.
						this.Core.Environment["ITEM_LABEL"] = date;
						this.Core.Environment["DATA_VALUE"] = date;
						this.Core.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
						string evaluatedLabel = LabelFormatter.replaceKeywords(this.Core.Environment, this.itemLabelFormat);
						int lowerBound = (int)Math.Round(Map((double)t));
						int upperBound = (int)Math.Round(Map((double)(t + 1)));
						// The label sits halfway between this item's mapped start and the next
						// item's. Its layout value t+0.5 is the same slot centre in axis units.
						int labelLoc = (int)Math.Round(Map((double)t)) + (upperBound - lowerBound) / 2;
						Text th = new Text(
							new Point(labelLoc,
							axisZero.Y + LabelDy), evaluatedLabel);
						AxisLabelInfo ti = new AxisLabelInfo();
						ti.ValueToMap = t + 0.5;
						ti.TextPrimitive = th;
						// Layout info and scene membership are decided separately. Layout takes
						// labels the window shows, and the scene takes labels within the map range
						// with one pixel of slack.
						if (this.ItemVisible(ti.ValueToMap))
						{
							labelInfo.Add(ti);
						}
						th.labelStyle = MajorLabelStyle;
						th.Path = this.Path;
						if (labelLoc - 1 < this.MapMaximum && this.MapMinimum < labelLoc + 1)
						{
							scene.Add(th);
						}
					}

					// A 4-pixel tick crosses the axis line at the item's converted position.
					if ((this.drawingStyle & AxisStyle.Tickmarks) > 0)
					{
						Line major = null;
						if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
							major = new Line(new Point(axisZero.X, this.startPoint.Y - 2), new Point(axisZero.X, this.startPoint.Y + 2));
						if ((drawingStyle & AxisStyle.HorizontalAxis) > 0)
							major = new Line(new Point(this.startPoint.X - 2, axisZero.Y), new Point(this.startPoint.X + 2, axisZero.Y));
						if (major != null)
						{
							major.Path = this.Path;
							scene.Add(major);
						}
					}

					// The grid line sits at the item's mapped start, limited to the map range. On
					// the VerticalAxis flag it spans the Y axis line, and on the HorizontalAxis
					// flag it spans span_1 to span_2.
					if ((this.drawingStyle & AxisStyle.MajorGridLines) > 0)
					{
						Line majorGridLine = null;
						int loc = 1;
						if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
						{
							int x = (int)Math.Round(Map((double)t));
							loc = x;
							majorGridLine = new Line(new Point(x, axismin), new Point(x, axismax));
						}
						if ((drawingStyle & AxisStyle.HorizontalAxis) > 0)
						{
							// On horizontal axes the gridline position uses t, as on vertical
							// axes.
							int y = (int)Math.Round(Map((double)t));
							loc = y;
							majorGridLine = new Line(new Point(span_1, y), new Point(span_2, y));
						}
						majorGridLine.lineStyle = this.majorGridLineStyle;
						majorGridLine.PE.Stroke = this.majorGridLineColor;
						majorGridLine.PE.StrokeOpacity = this.majorGridLineColor.A;
						majorGridLine.PE.StrokeWidth = this.majorGridLineThickness;
						if (majorGridLine != null)
						{
							majorGridLine.Path = this.Path;

							if (loc >= this.MapMinimum && loc <= this.MapMaximum)
								scene.Add(majorGridLine);
						}
					}
					n = DateSkipN + 1;
				}
				intervalCounter--;
				n--;
			}

			// BUILD THIS MANUALLY, BECAUSE OTHER STUFF GETS IN THE WAY AND THROWS OFF
			// THE LAYOUT
			int scrollbarSize;

			// The scrollbar only takes space from the label bounds when scroll scale is visible or
			// when drawing into the scroll scene itself.
			if (axisApp.ScrollScale.Visible || scene == this.Core.ScrollScene)
				scrollbarSize = this.GetScrollbarSpan(axisApp);
			else
				scrollbarSize = 0;

			this.ApplyLayoutBehaviors(this.GetLabelBounds(scrollbarSize), axisApp, labelInfo, null);

		}

		/// <summary>
		/// Draws unstacked group and continuous axes. For each group it maps the group's start and
		/// end, draws a strip line and series label, then walks the group's items to add labels,
		/// ticks and grid lines, and finally draws group ticks and end grid lines. Slot positions
		/// add accumulated spacing through skipSeries, so they match the Maximum set by
		/// SetMinAndMax.
		/// </summary>
		private void FillSceneGraphNonStacked(SceneGraph scene)
		{
			// Spacing comes from this axis's chart layer appearance first, then from the main
			// chart layer's. GetGroupSpacing repeats this lookup.
			IGroupSpacing groupSpacing = this.ChartLayerAppearance as IGroupSpacing;

			if (groupSpacing == null)
			{
				groupSpacing = this.Core.GetChartLayer().GetAppearance() as IGroupSpacing;
			}
			SeriesCollection seriesCol = ((this.data as SeriesCollection));

			BoxSetSeries boxSetSeries = null;

			// Only the first BoxSetSeries is kept. Its box set labels take priority for item text.
			if (seriesCol != null)
				foreach (ISeries s in seriesCol)
					if (s is BoxSetSeries)
					{
						boxSetSeries = (BoxSetSeries)s;
						break;
					}

			// Histogram charts skip range setup here and keep their existing Minimum and Maximum.
			if (this.Core.ChartType != ChartType.HistogramChart)
				SetMinAndMax(groupSpacing);

			AxisAppearance axisApp = (AxisAppearance)this.GetAppearance();
			if (axisApp == null)
				return;


			// GET THE NUMBER OF ITEMS IN EACH GROUP
			int numItems = this.GetNumItems();

			int scrollbarSize;
			if (axisApp.ScrollScale.Visible || scene == this.Core.ScrollScene)
				scrollbarSize = this.GetScrollbarSpan(axisApp);
			else
				scrollbarSize = 0;

			int seriesCount, groupCount;
            this.BarsAndGroups(out seriesCount, out groupCount);

			// With no groups or bars nothing is drawn and no layout runs. For example, continuous
			// data with one column gives columns-1 = 0 bars, so that single column's label is
			// centred in the whole label bounds instead.
			if (groupCount == 0 || seriesCount == 0)
			{
				if (axisType == SetLabelAxisType.ContinuousData && numItems == 1)
				{
					this.Core.Environment["ITEM_LABEL"] = this.ChartData.GetColumnLabel(0);
                    scene.Add(new Text(this.GetLabelBounds(scrollbarSize), LabelFormatter.replaceKeywords(this.Core.Environment, axisApp.Labels.ItemFormatString), MajorLabelStyle));
				}
				return;
			}








			//
			// BEGIN COMPLEX SPAGHETTI CODE MODE
			//
			AxisLabelInfoCollection labelInfo = new AxisLabelInfoCollection();
			// Item labels and series labels go to separate collections. The series one is flagged
			// so the layout treats it as the group label row.
			AxisLabelInfoCollection seriesLabelInfo = new AxisLabelInfoCollection();
			seriesLabelInfo.SetForSeries(true);
			//now set up bounds and spacing

			switch (this.axisType)
			{
				case SetLabelAxisType.GroupBySeries:
				case SetLabelAxisType.ContinuousData:
					int skipSeries = 0;
					int totalBars = (groupCount) * seriesCount;

					if (groupSpacing != null)
					{
						totalBars += ((groupCount - 1) * groupSpacing.SeriesSpacing +
							(seriesCount - 1) * groupSpacing.ItemSpacing * (groupCount));
						double currentScale = this.MapRange / totalBars;
					}
					else
					{
						Axis.setDataItemWidth((groupCount) * seriesCount, seriesCount, interSeriesSpacing, interItemSpacing, (int)MapRange);
					}

					// Series gaps are never narrower than item gaps.
					interSeriesSpacing = Math.Max(interSeriesSpacing, interItemSpacing);

					// Indexed by group and filled only when series labels are shown for
					// GroupBySeries. The adjustment pass after the loop reads every entry under
					// the same condition.
					var seriesLabels = new Text[groupCount];
					int largestTickmarkSpan = 0;

					// Stripline calculation
					bool true_odd = false;
					int interval, intervalCounter;
					// The counter starts one lower than in the date path, so with interval 2 the
					// first strip falls on index 1. It drops per group for group axes and per item
					// for continuous ones.
					if ((this.drawingStyle & AxisStyle.StripLines) != 0)
					{
						interval = axisApp.StripLines.Interval;
						intervalCounter = interval - 1;
					}
					else
					{
						interval = 0;
						intervalCounter = int.MaxValue;
					}
					bool isLineStyle = (axisType == SetLabelAxisType.GroupBySeries);

					int predictedSeriesLabelHeight;
					int predictedSeriesLabelWidth;
					int predictedItemLabelHeight;
					int predictedItemLabelWidth;
					this.GetMaxLabelSizes(seriesCol, out predictedItemLabelWidth, out predictedItemLabelHeight, out predictedSeriesLabelWidth, out predictedSeriesLabelHeight);
                    int tankTestForType = 0;
					for (int group = 0; group < groupCount; group++)
					{
						Point groupStart;
						// The first slot snaps to MapMinimum rather than a rounded Map value, so
						// the first group starts exactly at the axis edge.
						if (group == 0 && skipSeries == 0 && object.Equals(Minimum, Zero))
							//			ROUND THIS ONE SO THAT THE FIRST ONE BEGINS EXACTLY RIGHT
							groupStart = new Point((int)this.MapMinimum, 0);
						else
							groupStart = new Point((int)Math.Round(Map(((numItems * group) + skipSeries))), 0);

						Point groupEnd;
						// With spacing, the group end includes the item gaps inside the group. For
						// example, 3 items with ItemSpacing 1 add 2 slots.
						if (groupSpacing != null)
						{
							groupEnd = new Point((int)Math.Round(Map(((numItems * (group + 1)) + skipSeries + ((numItems - 1) * groupSpacing.ItemSpacing)))), 0);
						}
						else
						{
							groupEnd = new Point((int)Math.Round(Map(((numItems * (group + 1)) + skipSeries))), 0);
						}

						int middle = (groupStart.X + groupEnd.X) / 2;
						this.Core.Environment["DATA_ROW"] = group;

						// DRAW THE STRIPLINE SPLIT LEFT
						if (this.axisType == SetLabelAxisType.GroupBySeries &&
							intervalCounter == 0)
							{
							true_odd = !true_odd;
							if (true_odd || isLineStyle)
							{
								// CALCULATE STRIPLINE SPAN (FOR LEFT OR TOP STRIPLINE)
								int spanStripLine = span_2 - span_1;
								if (spanStripLine > 0)
								{
									// CALCULATE THE LENGTH OF THE STRIPLINE
									int diffStripLine =
										Math.Abs(groupEnd.X - groupStart.X);

									Rectangle b;
									if ((this.drawingStyle & AxisStyle.VerticalAxis) != 0)
									{
										b = new Rectangle(groupStart.X,
											span_1, diffStripLine, spanStripLine);
									}
									else
									{
										// For the HorizontalAxis flag, the strip's top is the
										// larger of the group end and the axis end, and its height
										// runs down to the smaller of the axis start and the
										// group's far edge.
										int bX = Math.Max(groupEnd.X, endPoint.Y);
										b = new Rectangle(span_1, bX,
											spanStripLine, Math.Min(startPoint.Y, groupEnd.X + diffStripLine) - bX);
									}
									var box = new Box(b);

									// make sure the box is within the bounds of the axis
									if (((this.drawingStyle & AxisStyle.HorizontalAxis) == 0 || (!(box.rect.Bottom < this.MapMaximum) && !(box.rect.Top > this.MapMinimum))) &&
										((this.drawingStyle & AxisStyle.VerticalAxis) == 0 || (!(box.rect.Right > this.MapMaximum) && !(box.rect.Left < this.MapMinimum))))
									{
										box.PE = axisApp.StripLines.PE;
										box.Path = this.Path;
										scene.Add(box);
									}
									intervalCounter = interval;
								}
							}
						}
                    
						// correctY is the group's midpoint along the axis. otherSeriesCoordinate
						// is the cross-axis position for the series label: 7 px below the X axis,
						// 7 px above X2, and 2 px right of the Y and Y2 line.
						int correctY = middle;
						int otherSeriesCoordinate;
						switch (this.axisNumber)
						{
							case AxisNumber.X_Axis:
								otherSeriesCoordinate = startPoint.Y + 7;
								break;
							case AxisNumber.Y_Axis:
							case AxisNumber.Y2_Axis:
								otherSeriesCoordinate = this.startPoint.X + 2;
								break;
							case AxisNumber.X2_Axis:
								otherSeriesCoordinate = this.startPoint.Y - 7;
								break;
							default:
								otherSeriesCoordinate = 0;
								break;
						}
						if (axisApp.Labels.SeriesLabels.Visible && this.axisType ==
							SetLabelAxisType.GroupBySeries)
						{
							this.Core.Environment["SERIES_LABEL"] = data.GetRowLabel(group);
							this.Core.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
							string seriesLabel = LabelFormatter.replaceKeywords(this.Core.Environment, this.seriesLabelFormat);
							AxisLabelInfo categoryLabelInfo = new AxisLabelInfo();
							seriesLabelInfo.Add(categoryLabelInfo);
							categoryLabelInfo.ValueToMap = this.MapInverse(correctY);

							Size labelSize = Size.Round(Platform.GetLabelSizePixels(seriesLabel, this.GroupLabelStyle));
							int padding = 2;

							// On X, a label whose top would cross the axis line is pushed down.
							// For example, with axis y 300, coordinate 307 and a 20 px label,
							// 307-10-2 = 295, so it moves to 312. On Y, tankTestForType records
							// the furthest half-width reach, which is later used to shift labels
							// left.
							switch (this.axisNumber)
							{
								case AxisNumber.X_Axis:
									int categoryMidPoint = otherSeriesCoordinate - labelSize.Height / 2 - padding;
									if (categoryMidPoint < this.startPoint.Y)
										otherSeriesCoordinate += this.startPoint.Y - categoryMidPoint;
									break;
								case AxisNumber.Y_Axis:
									tankTestForType = Math.Max(otherSeriesCoordinate + labelSize.Width / 2, tankTestForType);
									break;
								case AxisNumber.X2_Axis:
									int categoryLoc = otherSeriesCoordinate + labelSize.Height / 2 + padding;
									if (categoryLoc > this.startPoint.Y)
										otherSeriesCoordinate -= categoryLoc - this.startPoint.Y;
									break;
							}

							Point seriesTextLoc = CalculateTextLoc(groupStart.X, correctY, groupEnd.X, otherSeriesCoordinate, labelSize);

							Text seriesText = new Text(seriesTextLoc, seriesLabel);
							categoryLabelInfo.TextPrimitive = seriesText;
							seriesText.labelStyle = this.GroupLabelStyle;
							seriesLabels[group] = seriesText;
							seriesText.Path = this.Path;
							// The scene test reverses its bounds for the HorizontalAxis flag,
							// matching a map that decreases along that direction. The label still
							// stays in seriesLabels and the layout info either way.
							if ((this.drawingStyle & AxisStyle.HorizontalAxis) > 0 && correctY > this.MapMaximum && correctY < this.MapMinimum ||
								(this.drawingStyle & AxisStyle.VerticalAxis) > 0 && correctY < this.MapMaximum && correctY > this.MapMinimum)
								scene.Add(seriesText);
						}

						// GO THROUGH THE ITEMS
						ParetoLayer layer = this.MainChartLayer as ParetoLayer;
						for (int j = 0; j < numItems; j++)
						{
							// CREATE LABEL INFO OBJECT (WHICH DESCRIBES WHERE EACH
							// LABEL IS)
							AxisLabelInfo itemLabelInfo =
								new AxisLabelInfo();

							// FIX FOR PARETO CHART (PRODUCES AN EXCEPTION, COLUMNS COLLECTION SHOULD
							// BE THE SOURCE OF THE COLUMN NUMBER
							if (layer != null)
							{
								if (j < layer.Columns.Count && layer.Columns[j] != null)
									this.Core.Environment["DATA_COLUMN"] = layer.Columns[j].Column;
								else
									this.Core.Environment["DATA_COLUMN"] = -1;
							}
							else
								this.Core.Environment["DATA_COLUMN"] = j;

							// DRAW THE STRIPLINE SPLIT RIGHT
							if (axisType == SetLabelAxisType.ContinuousData &&
								intervalCounter == 0)
							{
								true_odd = !true_odd;
								if (true_odd)
								{
									// CALCULATE STRIPLINE SPAN (FOR LEFT OR TOP STRIPLINE)
									int spanStripLine = span_2 - span_1 - 2;
									if (spanStripLine > 0)
									{
										Box b = null;
										if ((this.drawingStyle & AxisStyle.VerticalAxis) != 0)
										{
											int x_1 = (int)Math.Round(
												Map((double)j));
											int x_2 = (int)Math.Round(
												Map((double)Math.Min(j + interval, numItems - 1)));
											int length = x_2 - x_1;
											b = new Box(new Point(x_1, span_1),
												length, spanStripLine);
										}
										else if ((this.drawingStyle & AxisStyle.HorizontalAxis) != 0)
										{
											int y_1 = (int)Math.Round(
												Map((double)j));
											int y_2 = (int)Math.Round(
												Map((double)Math.Min(j + interval, numItems - 1)));
											int length = y_1 - y_2;
											b = new Box(new Point(span_1, y_2),
												spanStripLine, length);
										}
										if (b != null)
										{
											b.PE = axisApp.StripLines.PE;
											b.Path = this.Path;
											scene.Add(b);
										}
									}
								}
								intervalCounter = interval;
							} /* END STRIPLINE DRAWING */

							if (this.HorzVertLabelOffset == true)
							{
								int oldHalf = (int)Axis.setDataItemWidth((groupCount) * seriesCount,
									seriesCount, interSeriesSpacing, interItemSpacing,
									(int)MapRange) / 2;
							}

							// Cross-axis anchor for item labels: one pixel off the axis line,
							// above it on X2 and below it on the other VerticalAxis-flag axes.
							int mapCoordinate;
							if ((this.drawingStyle & AxisStyle.VerticalAxis) > 0)
							{
								if (axisNumber == AxisNumber.X2_Axis)
									mapCoordinate = this.startPoint.Y - 1;
								else
									mapCoordinate = this.startPoint.Y + 1;
							}
							else
								mapCoordinate = this.startPoint.X;

							IProvideDataPoints series = null;
							if (seriesCol != null && seriesCol.Count > group)
							{
								series = seriesCol[group].GetPoints();
							}
							// lowerBound is the item's slot including all earlier gaps. With 3
							// items, 2 groups and both spacings 1, group 1 item 2 has skipSeries
							// 5, so it gets slot 10 to 11, which ends at the Maximum of 11.
							int lowerBound = j + numItems * group + skipSeries;
							int upperBound = j + 1 + numItems * group + skipSeries;
							double exactCenter = (lowerBound + upperBound) / 2.0;
							int idealLowerMapCoordinate;
							// The very first slot snaps to MapMinimum, as the group start does, so
							// its centre is not shifted by rounding.
							if (lowerBound == 0 && object.Equals(Minimum, Zero))
								idealLowerMapCoordinate = (int)MapMinimum;
							else
								idealLowerMapCoordinate = (int)Math.Round(Map(lowerBound));
							int correctUpperMapCoordinate = (int)Math.Round(Map(upperBound));
							int idealCenterMapCoordinate = (idealLowerMapCoordinate + correctUpperMapCoordinate) / 2;
							if ((this.drawingStyle & AxisStyle.ItemLabelsVisible) > 0)
							{
								// A label appears for every item under percentage tick style.
								// Otherwise it appears only when j is a multiple of the absolute
								// tickmark interval.
								if (axisApp.TickmarkStyle == AxisTickStyle.Percentage ||
									!(j % Math.Abs(axisApp.TickmarkInterval) > 1e-323))
								{
									// Label text source in priority order: Pareto column, box set,
									// row label for box charts, series point label, and finally
									// the column label.
									object l = "";
									if (layer != null)
									{
										if (j < layer.Columns.Count && layer.Columns[j] != null)
											l = data.GetColumnLabel(layer.Columns[j].Column);
									}
									else if (boxSetSeries != null && j < boxSetSeries.BoxSets.Count)
									{
										l = boxSetSeries.BoxSets[j].Label;
									}
									else if (Core.ChartType == ChartType.BoxChart)
									{
										l = data.GetRowLabel(j); // horizontal box chart
									}
									else if (series != null && series.Count > j)
									{
										l = series[j].Label;
									}
									else
									{
										l = data.GetColumnLabel(j);
									}
									this.Core.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
									this.Core.Environment["ITEM_LABEL"] = l;
									// DATA_VALUE is set only when group and j are inside the
									// table. Filtered data using a row label column that is
									// neither numeric nor string overrides it with that row's
									// DateTime from the raw data.
									if (data.GetRowCount() > group && data.GetColumnCount() > j)
										this.Core.Environment["DATA_VALUE"] = !data.IsColumnNumeric(group, j) ? data.GetStringValue(group, j) : data.GetValue(group, j);
									if (data is IChartDataFilter)
									{
										IChartDataFilter filter = (IChartDataFilter)data;
										IChartData filteredData = filter.GetRawData();
										if (data.GetUseRowLabels())
										{
											int rowLabelCol = data.GetRowLabelsColumn();
											if (rowLabelCol > -1 && !filteredData.IsColumnNumeric(rowLabelCol) && !filteredData.IsColumnString(rowLabelCol))
											{
												DateTime a = (DateTime)filteredData.GetObjectValue(group, rowLabelCol);
												this.Core.Environment["DATA_VALUE"] = a;
											}
										}
									}
									string categoryLabel = LabelFormatter.replaceKeywords(this.Core.Environment, this.itemLabelFormat);
									// An item whose template formats to empty text gets no label,
									// no label info and no share in largestTickmarkSpan.
									if (categoryLabel != "")
									{
										SizeF labelSize = Platform.GetLabelSizePixels(categoryLabel, MajorLabelStyle);

										int labelSideDimension;
										// The label's depth away from the axis drives the later
										// series label offset. Near-aligned custom rotations
										// between 0 and 180 degrees count as zero depth.
										if (MajorLabelStyle.HorizontalAlign == StringAlignment.Near && MajorLabelStyle.Orientation == TextOrientation.Custom && MajorLabelStyle.RotationAngle > 0 && MajorLabelStyle.RotationAngle < 180)
											// Means label is increasing vertically
											labelSideDimension = 0;
										else if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
											labelSideDimension = (int)labelSize.Height;
										else
											labelSideDimension = (int)labelSize.Width;
										if (labelSideDimension > largestTickmarkSpan)
											largestTickmarkSpan = labelSideDimension;

										Rectangle tickmarkPosition = Rectangle.Empty;
										switch (this.RulerType)
										{
											case NumericAxisType.Linear:
												itemLabelInfo.ValueToMap = exactCenter;
												break;
											case NumericAxisType.Logarithmic:
												itemLabelInfo.ValueToMap = this.MapInverse(idealCenterMapCoordinate);
												break;
										}

										int labelLoc;
										// Group axes centre the label in its slot. On Y and Y2
										// with measured sizes, the label instead fills a rectangle
										// beside the axis that spans the slot and is the widest
										// item label plus 2 px wide.
										if (axisType == SetLabelAxisType.GroupBySeries)
										{
											if (predictedItemLabelHeight > -1 && predictedItemLabelWidth > -1)
											{
												switch (this.axisNumber)
												{
													case AxisNumber.Y_Axis:
														tickmarkPosition = new Rectangle(mapCoordinate - predictedItemLabelWidth, correctUpperMapCoordinate, predictedItemLabelWidth + 2, idealLowerMapCoordinate - correctUpperMapCoordinate);
														break;
													case AxisNumber.Y2_Axis:
														tickmarkPosition = new Rectangle(mapCoordinate, correctUpperMapCoordinate, predictedItemLabelWidth + 2, idealLowerMapCoordinate - correctUpperMapCoordinate);
														break;
												}
											}
											labelLoc = idealCenterMapCoordinate;
										}
										else if (Math.Abs((double)Maximum - (double)Minimum) <= 1e-323)
										{
											idealCenterMapCoordinate = 0;
											labelLoc = 0;
										}
										else
										{
											double itemValue = j;
											// Pareto and box items, including those in a composite
											// with such a layer, add 0.5 so the label sits at the
											// slot centre rather than its start.
											if (j == 0)
												itemValue = (double)Zero;
											switch (this.Core.ChartType)
											{
												case ChartType.ParetoChart:
												case ChartType.BoxChart:
													itemValue += 0.5;
													break;
												case ChartType.Composite:
													if (boxSetSeries != null || layer != null)
														itemValue += 0.5;
													break;
											}
											itemLabelInfo.ValueToMap = itemValue;
											labelLoc = (int)Math.Round(Map(itemValue));
										}

										Text itemLabel;
										if (tickmarkPosition == Rectangle.Empty)
										{
											Point textPosition = Point.Empty;
											switch (this.axisNumber)
											{
												case AxisNumber.X_Axis:
												case AxisNumber.X2_Axis:
													textPosition = new Point(labelLoc, mapCoordinate + LabelDy);
													break;
												case AxisNumber.Y_Axis:
												case AxisNumber.Y2_Axis:
													textPosition = new Point(mapCoordinate + LabelDx, labelLoc);
													break;
											}
											itemLabel = new Text(textPosition, categoryLabel)
											{ labelStyle = this.MajorLabelStyle };
										}
										else
											itemLabel = new Text(tickmarkPosition, categoryLabel, this.MajorLabelStyle);

										itemLabelInfo.TextPrimitive = itemLabel;
										itemLabel.Path = this.Path;
										// Same reversed-bound test as for series labels, with one
										// pixel of slack on the VerticalAxis side.
										if ((labelLoc - 1 < this.MapMaximum && this.MapMinimum < labelLoc + 1 && (this.drawingStyle & AxisStyle.VerticalAxis) > 0) ||
											(labelLoc > this.MapMaximum && this.MapMinimum > labelLoc && (this.drawingStyle & AxisStyle.HorizontalAxis) > 0))
											scene.Add(itemLabel);
										// Only labels the window shows feed layout. Their string
										// bounds grow labelInfo's widest and tallest values.
										if (this.ItemVisible(itemLabelInfo.ValueToMap))
										{
											labelInfo.Add(itemLabelInfo);
											Rectangle bounds = itemLabel.GetStringBounds();
											labelInfo.Widest = Math.Max(bounds.Width, labelInfo.Widest);
											labelInfo.Tallest = Math.Max(bounds.Height, labelInfo.Tallest);
										}
									}
								}
							}

							// Minor ticks mark each item centre, 2 px either side of the axis
							// line.
							if ((drawingStyle & AxisStyle.MinorTickmarks) > 0)
							{
								Line minor = null;
								if ((this.drawingStyle & AxisStyle.VerticalAxis) > 0)
									minor = new Line(
										new Point(idealCenterMapCoordinate, mapCoordinate - 2),
										new Point(idealCenterMapCoordinate, mapCoordinate + 2));
								if ((this.drawingStyle & AxisStyle.HorizontalAxis) > 0)
									minor = new Line(
										new Point(mapCoordinate - 2, idealCenterMapCoordinate),
										new Point(mapCoordinate + 2, idealCenterMapCoordinate));
								if (minor != null)
								{
									minor.Path = this.Path;
									scene.Add(minor);
								}
							}

							if ((this.drawingStyle & AxisStyle.MinorGridLines) > 0)
							{
								Line minorGridLine = null;
								bool doit =
									MathFunctions.BetweenOrEqualTo(
									MapMinimum, MapMaximum, idealCenterMapCoordinate);
								if (doit)
								{
									if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
										minorGridLine = new Line(
											new Point(idealCenterMapCoordinate, span_1),
											new Point(idealCenterMapCoordinate, span_2));
									if ((drawingStyle & AxisStyle.HorizontalAxis) > 0)
									{
										minorGridLine = new Line(
											new Point(span_1, idealCenterMapCoordinate),
											new Point(span_2, idealCenterMapCoordinate));
									}
									if (minorGridLine != null)
									{
										minorGridLine.lineStyle =
											this.minorGridLineStyle;
										minorGridLine.PE.Stroke =
											this.minorGridLineColor;
										minorGridLine.PE.StrokeOpacity =
											this.minorGridLineColor.A;
										minorGridLine.PE.StrokeWidth =
											this.minorGridLineThickness;
										minorGridLine.Path = this.Path;
										scene.Add(minorGridLine);
									}
								}

							}

							// Line, area and histogram layers get one major grid line per item at
							// the slot's lower edge. Floor and ceiling widen the range so an edge
							// landing exactly on a bound is kept.
							if ((this.drawingStyle & AxisStyle.MajorGridLines) > 0)
							{
								// Only draw one gridline per 'group' of labels if we are a line chart.
								if (this.MainChartLayer is LineLayer || this.MainChartLayer is AreaLayer || this.MainChartLayer is HistogramLayer)
								{
									Line majorGridLine = null;
									bool doit =
										MathFunctions.BetweenOrEqualTo(
										Math.Floor(MapMinimum), Math.Ceiling(MapMaximum), idealLowerMapCoordinate);
									if (doit)
									{
										if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
											majorGridLine = new Line(
												new Point(idealLowerMapCoordinate, span_1),
												new Point(idealLowerMapCoordinate, span_2));
										if ((drawingStyle & AxisStyle.HorizontalAxis) > 0)
											majorGridLine = new Line(
												new Point(span_1, idealLowerMapCoordinate),
												new Point(span_2, idealLowerMapCoordinate));
										if (majorGridLine != null)
										{
											majorGridLine.lineStyle =
												this.majorGridLineStyle;
											majorGridLine.PE.Stroke =
												this.majorGridLineColor;
											majorGridLine.PE.StrokeOpacity =
												this.majorGridLineColor.A;
											majorGridLine.PE.StrokeWidth =
												this.majorGridLineThickness;
											majorGridLine.Path = this.Path;
											scene.Add(majorGridLine);
										}
									}
								}
							}

							// Item gaps come only between items, never after the last one in a
							// group.
							if (j != numItems - 1 && groupSpacing != null)//here's where to get our itemspacing
							{
								skipSeries += groupSpacing.ItemSpacing;
							}
							if (axisType == SetLabelAxisType.ContinuousData)
								intervalCounter--;
						} // END ITEMS ITERATOR

						// DRAW THE SERIES TICKMARKS
						if ((drawingStyle & AxisStyle.Tickmarks) > 0)
						{
							Line major = null;
							if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
								major = new Line(
									new Point(correctY, startPoint.Y - 2),
									new Point(correctY, startPoint.Y + 2));
							if ((drawingStyle & AxisStyle.HorizontalAxis) > 0)
								major = new Line(
									new Point(startPoint.X - 2, correctY),
									new Point(startPoint.X + 2, correctY));
							if (major != null)
							{
								major.Path = Path;
								scene.Add(major);
							}
						}
						// Other chart types get a major grid line at each group end, drawn through
						// DrawGridLine's range check.
						if ((this.drawingStyle & AxisStyle.MajorGridLines) > 0)
						{
							if (
								this.Core.ChartType != ChartType.AreaChart &&
								this.Core.ChartType != ChartType.LineChart)
								DrawGridLine(true, groupEnd.X, scene);
						}



						// The series gap is added after every group, which shifts every later
						// group's slots by SeriesSpacing.
						if (groupSpacing != null)//here's where to get our groupingspacing
						{
							skipSeries += groupSpacing.SeriesSpacing;
						}
						intervalCounter--;
					} // END GROUP ITERATION
					// DRAW THE SERIES LABELS
					if (axisApp.Labels.SeriesLabels.Visible)
					{
						// correct is one text line's height plus 5, grown by 10 percent. For
						// example, 13 px becomes 18 and then 19. largestTickmarkSpan also grows by
						// 10 percent, so 40 becomes 44.
						SizeF stringSize = Platform.GetStringSizePixels("M",
							this.MajorLabelStyle.Font);
						int correct = (int)stringSize.Height + 5;
						correct += (int)((float)correct * 0.1);
						largestTickmarkSpan += (int)((float)largestTickmarkSpan * 0.1);
						if (this.axisType != SetLabelAxisType.ContinuousData)
						{
							for (int i = 0; i < groupCount; i++)
							{
								// On Y and Y2 with measured sizes, series labels get fixed
								// rectangles outside the item label column. On Y the left edge is
								// the axis minus the item width minus the series width.
								if (predictedSeriesLabelHeight > 0 && predictedSeriesLabelWidth > 0)
								{
									switch (this.axisNumber)
									{
										case AxisNumber.Y_Axis:
											seriesLabels[i].bounds = new Rectangle(this.startPoint.X - predictedItemLabelWidth - predictedSeriesLabelWidth, seriesLabels[i].bounds.Y - predictedSeriesLabelHeight / 2, predictedSeriesLabelWidth + 2, predictedSeriesLabelHeight);
											continue;
										case AxisNumber.Y2_Axis:
											seriesLabels[i].bounds = new Rectangle(startPoint.X + predictedItemLabelWidth, seriesLabels[i].bounds.Y - predictedSeriesLabelHeight / 2, predictedSeriesLabelWidth + 2, predictedSeriesLabelHeight);
											continue;
										default:
											break;
									}
								}
								// Otherwise series labels move past the deepest item label, in
								// whichever direction the axis grows.
								if ((this.drawingStyle & AxisStyle.VerticalAxis) > 0)
								{
									if ((this.drawingStyle & AxisStyle.IncreaseDownwards) > 0)
										seriesLabels[i].bounds.Y -= largestTickmarkSpan;
									else
										seriesLabels[i].bounds.Y += largestTickmarkSpan;
								}
								if ((this.drawingStyle & AxisStyle.HorizontalAxis) > 0)
								{
									if ((this.drawingStyle & AxisStyle.IncreaseLeftwards) > 0)
									{
										seriesLabels[i].bounds.X += largestTickmarkSpan + correct;
									}
									else
									{
										// On the left, labels also move by however far the widest
										// series label's half-width reached past the axis line.
										int labelOverlap = Math.Max(0, tankTestForType - this.startPoint.X);
										seriesLabels[i].bounds.X -= largestTickmarkSpan + labelOverlap;
									}
									if (axisApp.Labels.SeriesLabels.Layout.Behavior == AxisLabelLayoutBehaviors.None)
									{
										seriesLabels[i].labelStyle.VerticalAlign = StringAlignment.Near;
									}
								}
							}
						}// END PHANTOM IF STATEMENT */
					} // END SERIES LABEL GROUP
					break;
				case SetLabelAxisType.DateData:
					this.FillSceneGraphDateData(scene, seriesCol, axisApp);
					break;
			}


			// END COMPLEX SPAGHETTI CODE MODE




			// BUILD THIS MANUALLY, BECAUSE OTHER STUFF GETS IN THE WAY AND THROWS OFF
			// THE LAYOUT
			this.ApplyLayoutBehaviors(this.GetLabelBounds(scrollbarSize), axisApp, labelInfo, seriesLabelInfo);
		} // END FUNCTION

		/// <summary>
		/// Picks the series label anchor from the group label rotation. Multiples of 90 use the
		/// group middle. Angles strictly between 90 and 180 or 270 and 360 shift half the text size
		/// from the middle or start. Any other angle pulls back half the text size from the end.
		/// For example, 45 degrees with an end at 200 and a 60 px width gives x = 170.
		/// </summary>
		private Point CalculateTextLoc(int seriesStartLoc, int seriesMidLoc, int seriesEndLoc, int otherSeriesCoordinate, Size textSize)
		{
			Point result;
			if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
			{
				if (GroupLabelStyle.RotationAngle % 90 == 0)
				{
					result = new Point(seriesMidLoc, otherSeriesCoordinate + LabelDy);
				}
				else if (GroupLabelStyle.RotationAngle > 90 && GroupLabelStyle.RotationAngle < 180 || GroupLabelStyle.RotationAngle > 270 && GroupLabelStyle.RotationAngle < 360)
				{
					result = new Point(seriesMidLoc + (textSize.Width / 2), otherSeriesCoordinate + LabelDy);
				}
				else
				{
					result = new Point(seriesEndLoc - (textSize.Width / 2), otherSeriesCoordinate + LabelDy);
				}
			}
			else
			{
				if (GroupLabelStyle.RotationAngle % 90 == 0)
				{
					result = new Point(otherSeriesCoordinate + LabelDx, seriesMidLoc);
				}
				else if (GroupLabelStyle.RotationAngle > 90 && GroupLabelStyle.RotationAngle < 180 || GroupLabelStyle.RotationAngle > 270 && GroupLabelStyle.RotationAngle < 360)
				{
					result = new Point(otherSeriesCoordinate + LabelDx, seriesStartLoc - (textSize.Height / 2));
				}
				else
				{
					result = new Point(otherSeriesCoordinate + LabelDx, seriesMidLoc + (textSize.Height / 2));
				}
			}

			return result;
		}

		/// <summary>
		/// Items per group. Pareto and box charts, including composites whose main layer is one,
		/// use Maximum, so SetMinAndMax must have set it first. Every other chart type uses the
		/// column count.
		/// </summary>
		private int GetNumItems()
		{
			switch (this.Core.ChartType)
			{
				case ChartType.ParetoChart:
				case ChartType.BoxChart:
					return Convert.ToInt32(this.Maximum);
				case ChartType.Composite:
					if (MainChartLayer is ParetoLayer ||
						MainChartLayer is BoxChartLayer)
						return Convert.ToInt32(Maximum);
					else
						return data.GetColumnCount();
				default:
					return data.GetColumnCount();
			}
		}

		#region SCALE
		
		/// <summary>
		/// Column and bar charts on X axes measure label bounds from the bar slots. All other cases
		/// keep the base width.
		/// </summary>
		protected override int GetCorrectLabelBoundsWidth(int scrollbarSize, int originalWidth)
		{
			if (this.axisNumber == AxisNumber.X_Axis || this.axisNumber == AxisNumber.X2_Axis)
			{
				if (this.Core.ChartType == ChartType.ColumnChart || this.Core.ChartType == ChartType.BarChart)
				{
					return this.CorrectLabelBoundsWidthForBars();
				}
			}

			return base.GetCorrectLabelBoundsWidth(scrollbarSize, originalWidth);
		}

		/// <summary>
		/// Returns the pixel distance from slot 0 to the start of the last slot, scaled by m_Scale.
		/// With 2 groups, 3 items and both spacings 1, gaps are 2*2+1 = 5, so it spans Map(0) to
		/// Map(10), matching the last slot found by FillSceneGraphNonStacked. Calling BarsAndGroups
		/// here also resets spacing fields for continuous and date axes.
		/// </summary>
		private int CorrectLabelBoundsWidthForBars()
		{
			int barCountPerGroup;
			int groupCount;
			this.BarsAndGroups(out barCountPerGroup, out groupCount);

			int numItems = GetNumItems();

			// A single item takes the whole mapped range.
			if (numItems == 1)
			{
				// in the case of a single item on the axis, always return the map range
				return (int)this.MapRange;
			}

			if (stackIt)	 // we have to do this because every time we stick all the bars together, we're deceiving ourselves about barCountPerGroup and numItems
			{
				barCountPerGroup = 1;
				numItems = 1;
			}

			IGroupSpacing groupSpacing = ChartLayerAppearance as IGroupSpacing;
			if (groupSpacing == null)
				groupSpacing = this.Core.GetChartLayer().GetAppearance() as IGroupSpacing;

			int lowerBound = 0;
			// Slot 0 is mapped before lowerBound is reused to hold the gap total, so the start
			// stays at Map(0).
			int idealLowerMapCoordinate = (int)Math.Round(Map(lowerBound));
			int correctUpperMapCoordinate;
			if (groupSpacing != null)
			{
				lowerBound = groupCount * ((numItems - 1) * groupSpacing.ItemSpacing);
				int spacing;
				if (stackIt)
					spacing = groupSpacing.ItemSpacing;
				else
					spacing = groupSpacing.SeriesSpacing;

				lowerBound += (groupCount - 1) * spacing;
			}
			correctUpperMapCoordinate = (int)Math.Round(Map(numItems * groupCount + lowerBound - 1));

			int coordDiff = Math.Abs(correctUpperMapCoordinate - idealLowerMapCoordinate);
			coordDiff = (int)(coordDiff * this.m_Scale);
			return coordDiff;
		}

		#endregion //SCALE

		/// <summary>
		/// Returns without drawing when there is no appearance or it is hidden. A non-linear axis
		/// type is written back as linear on the appearance itself. The base axis is drawn before
		/// the data check, so an axis with no rows still gets the base output. The axis line comes
		/// last unless it is delayed or this is the scroll scene.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			AxisAppearance appearance = (AxisAppearance)this.GetAppearance();
			if (appearance == null)
				return;

			if (appearance.Visible == false)
				return;

			Scale = appearance.ScrollScale.Scale;
			Scroll = appearance.ScrollScale.Scroll;

			// Non numeric axes have to be linear.
			if (appearance.NumericAxisType != NumericAxisType.Linear)
				appearance.NumericAxisType = NumericAxisType.Linear;

			MajorLabelStyle = appearance.Labels.LabelStyle.Clone();

			this.SetStartAndEndPoints();

			base.FillSceneGraph(scene);

			if (this.data == null || data.GetRowCount() == 0)
				return;

			if (stackIt)
				FillSceneGraphStacked(scene);
			else
				FillSceneGraphNonStacked(scene);

			if (!delayAxisLineRender && scene != Core.ScrollScene)
				RenderAxisLine(scene, axisLineStart, axisLineEnd);
		}

		/// <summary>
		/// Draws stacked axes, where each group is one slot with ItemSpacing gaps between groups.
		/// For each group it adds a series label, a tick at the slot centre, a major grid line at
		/// the slot end and a minor one at the centre. Only series label info goes to layout.
		/// </summary>
		private void FillSceneGraphStacked(SceneGraph scene)
		{
			AxisAppearance axisApp = (AxisAppearance)this.GetAppearance();
			if (axisApp == null)
				return;

			SeriesCollection seriesCol = ((this.data as SeriesCollection));
			int seriesCount = this.data.GetColumnCount();

			int barCount, groupCount;
			this.BarsAndGroups(out barCount, out groupCount);
			if (groupCount == 0 || barCount == 0)
				return;

			AxisLabelInfoCollection seriesLabelInfo = new AxisLabelInfoCollection();
			seriesLabelInfo.SetForSeries(true);

			SetLabelAxisType type = this.axisType;

			// DATE DATA
			if (type == SetLabelAxisType.DateData)
			{
				this.FillSceneGraphDateData(scene, seriesCol, axisApp);
			}
			else
			{
				// for setting SeriesLabelInfo
				int skipSeries = 0;
				int totalBars = (barCount) * groupCount;

				IGroupSpacing groupSpacing = GetGroupSpacing();
				// With spacing, item gaps go to zero and series gaps become ItemSpacing times the
				// truncated pixels per slot. For example, 500 px over 10 slots with ItemSpacing 1
				// gives 50.
				if (groupSpacing != null)
				{
					totalBars += (groupCount - 1) * groupSpacing.ItemSpacing;
					double currentScale = MapRange / totalBars;

					interItemSpacing = 0;
					interSeriesSpacing = groupSpacing.ItemSpacing * (int)currentScale;
				}
				else
				{
					double currentScale =
					Axis.setDataItemWidth((barCount) * groupCount,
					barCount, interSeriesSpacing, interItemSpacing, (int)MapRange);
				}

				interSeriesSpacing = Math.Max(interSeriesSpacing, interItemSpacing);

				// for the series labels
				Text[] seriesLabels = new Text[groupCount];

				int largestTickmarkSpan = 0;

				int predictedSeriesLabelHeight;
				int predictedSeriesLabelWidth;
				int predictedItemLabelHeight;
				int predictedItemLabelWidth;
				this.GetMaxLabelSizes(seriesCol, out predictedItemLabelWidth, out predictedItemLabelHeight, out predictedSeriesLabelWidth, out predictedSeriesLabelHeight);

				for (int i = 0; i < groupCount; i++)
				{
					int otherSeriesCoordinate;
					switch (this.axisNumber)
					{
						case AxisNumber.X_Axis:
							otherSeriesCoordinate = this.startPoint.Y + 7 + LabelDy;
							break;
						case AxisNumber.Y_Axis:
							otherSeriesCoordinate = this.startPoint.X + 2 + LabelDx;
							break;
						case AxisNumber.X2_Axis:
							otherSeriesCoordinate = this.startPoint.Y - 2 + LabelDy;
							break;
						case AxisNumber.Y2_Axis:
							otherSeriesCoordinate = this.startPoint.X + this.span_2 + this.LabelDx;
							break;
						default:
							otherSeriesCoordinate = 0;
							break;
					}

					// DETERMINE IDEAL AND CORRECT SPOTS FOR SERIES
					int correctMapMinimum = (int)Math.Round(Map(i + skipSeries));
					int correctMapMaximum =
						(int)Math.Round(Map(i + skipSeries + 1));
					int correctY = (correctMapMinimum + correctMapMaximum) / 2;

					// DRAW SERIES LABELS
					// but only if one was actually specified
					if (axisApp.Labels.SeriesLabels.Visible && Infragistics.UltraChart.Core.Util.MathFunctions.Between(this.MapMinimum, this.MapMaximum, correctY))
					{
						// DISPLAY SERIES LABEL INFO
						if ((this.drawingStyle & AxisStyle.HorizontalAxis) > 0)
						{
							// On the HorizontalAxis flag, label lookup runs from the last series
							// or row backward, so the first slot shows the last label.
							if (seriesCol != null && seriesCol.Count - i > -1 && seriesCol[seriesCol.Count - i - 1] != null)
							{
								this.Core.Environment["SERIES_LABEL"] = seriesCol[seriesCol.Count - i - 1].Label;
							}
							else if (data.GetRowLabel(groupCount - i - 1) != null)
							{
								this.Core.Environment["SERIES_LABEL"] = data.GetRowLabel(groupCount - i - 1).ToString();
							}
						}
						else
						{
							if (seriesCol != null && seriesCol.Count > i)
							{
								this.Core.Environment["SERIES_LABEL"] = seriesCol[i].Label;
							}
							else
							{
								this.Core.Environment["SERIES_LABEL"] = this.data.GetRowLabel(i);
							}
						}
						this.Core.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
						string seriesLabel = LabelFormatter.replaceKeywords(this.Core.Environment, this.seriesLabelFormat);

						int padding = 2;

						// Group labels on the VerticalAxis flag are kept 2 px clear of the axis
						// line, on whichever side it grows. For example, a top at 295 with the
						// axis at 300 moves the label down 5 px.
						if (this.axisType == SetLabelAxisType.GroupBySeries &&
							(this.drawingStyle & AxisStyle.VerticalAxis) > 0 && seriesLabel != null && seriesLabel.Length > 0)
						{
							SizeF stringSize = Platform.GetLabelSizePixels(seriesLabel, GroupLabelStyle);
							if ((this.drawingStyle & AxisStyle.IncreaseDownwards) > 0)
							{
								int bottom = (int)((float)otherSeriesCoordinate + stringSize.Height / 2) + padding;
								if (bottom > this.startPoint.Y)
									otherSeriesCoordinate -= (bottom - startPoint.Y);
							}
							else
							{
								int top = (int)((float)otherSeriesCoordinate - stringSize.Height / 2) - padding;
								if (top < this.startPoint.Y)
									otherSeriesCoordinate += (this.startPoint.Y - top);
							}
						}

						int lowerBound;
						int higherBound;
						// The VerticalAxis flag anchors at (slot centre, cross position). The
						// HorizontalAxis flag swaps the two.
						if ((this.drawingStyle & AxisStyle.VerticalAxis) > 0)
						{
							lowerBound = correctY;
							higherBound = otherSeriesCoordinate;
						}
						else
						{
							lowerBound = otherSeriesCoordinate;
							higherBound = correctY;
						}

						// GENERATE AND ADD IT TO THE SCENE
						Text axisText =
							new Text(new Point(lowerBound, higherBound), seriesLabel);
						axisText.labelStyle = this.GroupLabelStyle;

						AxisLabelInfo categoryLabelInfo = new AxisLabelInfo();
						categoryLabelInfo.TextPrimitive = axisText;
						categoryLabelInfo.ValueToMap = i + skipSeries + 0.5;
						seriesLabelInfo.Add(categoryLabelInfo);

						if ((this.drawingStyle & AxisStyle.IncreaseDownwards) > 0)
							axisText.labelStyle.VerticalAlign = StringAlignment.Far;

						seriesLabels[i] = axisText;
						axisText.Path = this.Path;
						scene.Add(axisText);
					} // END PHANTOM RENDERING SPACE FOR EMPTY SERIES LABEL (GROUP)

					if ((this.drawingStyle & AxisStyle.Tickmarks) > 0)
					{
						Line major =
							null;
						if ((drawingStyle & AxisStyle.VerticalAxis) > 0)
							major = new Line(
								new Point(correctY, startPoint.Y - 2),
								new Point(correctY, startPoint.Y + 2));
						if ((drawingStyle & AxisStyle.HorizontalAxis) > 0)
							major = new Line(
								new Point(startPoint.X - 2, correctY),
								new Point(startPoint.X + 2, correctY));
						if (major != null)
						{
							major.Path = Path;
							scene.Add(major);
						}
					}

					// Major grid lines mark slot ends and minor grid lines mark slot centres, both
					// limited to the map range by DrawGridLine.
					if ((this.drawingStyle & AxisStyle.MajorGridLines) > 0)
						DrawGridLine(true, correctMapMaximum, scene);
					if ((this.drawingStyle & AxisStyle.MinorGridLines) > 0)
						DrawGridLine(false, correctY, scene);

					// The gap comes only between groups, which matches the stacked Maximum of r +
					// (r-1)*ItemSpacing.
					if (i != groupCount - 1 && groupSpacing != null)//here's where to get our groupingspacing
					{
						skipSeries += groupSpacing.ItemSpacing;
					}
				} // END SERIES ITERATOR

				// DRAW THE SERIES LABELS
				if (axisApp.Labels.SeriesLabels.Visible)
				{
					SizeF stringSize =
						Platform.GetStringSizePixels("M", MajorLabelStyle.Font);
					int correct = (int)stringSize.Height + 5;
					correct += (int)((float)correct * 0.1);
					largestTickmarkSpan += (int)((float)largestTickmarkSpan * 0.1);


					if (this.axisType !=
						SetLabelAxisType.ContinuousData)
					{
						for (int i = 0; i < groupCount; i++)
						{
							if (seriesLabels[i] != null)
							{
								// On Y and Y2 with measured sizes, labels get fixed rectangles
								// directly beside the axis line and skip the adjustments below.
								if (predictedSeriesLabelHeight > 0 && predictedSeriesLabelWidth > 0)
								{
									switch (this.axisNumber)
									{
										case AxisNumber.Y_Axis:
											seriesLabels[i].bounds = new Rectangle(this.startPoint.X - predictedSeriesLabelWidth, seriesLabels[i].bounds.Y - predictedSeriesLabelHeight / 2, predictedSeriesLabelWidth + 2, predictedSeriesLabelHeight);
											continue;
										case AxisNumber.Y2_Axis:
											seriesLabels[i].bounds = new Rectangle(this.startPoint.X, seriesLabels[i].bounds.Y - predictedSeriesLabelHeight / 2, predictedSeriesLabelWidth + 2, predictedSeriesLabelHeight);
											continue;
										default:
											break;
									}
								}

								if ((this.drawingStyle & AxisStyle.VerticalAxis) > 0)
								{
									seriesLabels[i].bounds.Y += largestTickmarkSpan;
									seriesLabels[i].labelStyle.HorizontalAlign = StringAlignment.Center;
								}
								if ((drawingStyle & AxisStyle.HorizontalAxis) > 0)
								{
									seriesLabels[i].bounds.X -= largestTickmarkSpan + correct;

									if (axisApp.Labels.Layout.Behavior == AxisLabelLayoutBehaviors.None)
									{

										seriesLabels[i].labelStyle.VerticalAlign = StringAlignment.Near;
									}
									else if (axisApp.Labels.Orientation == TextOrientation.Horizontal)
									{
										seriesLabels[i].labelStyle.VerticalAlign = StringAlignment.Center;
									}
									// On the Y axis each label is slid back inside the area
									// between OuterBound.Left and the axis line. For example, a
									// label 5 px past the outer edge shifts right by 5.
									if (AxisNumber == AxisNumber.Y_Axis)
									{
										Rectangle actualBounds = seriesLabels[i].GetActualBounds();
										int leftDiff = Math.Max(0, this.OuterBound.Left - actualBounds.Left);
										int rightDiff = Math.Max(0, actualBounds.Right - this.startPoint.X);
										int xOffset = leftDiff - rightDiff;
										seriesLabels[i].bounds.Offset(xOffset, 0);
									}
								}
							}
						}
					}// END PHANTOM IF STATEMENT */
				} // END SERIES LABEL GROUP
			} // END IF IN NORMAL LABELLING MODE

			// BUILD THIS MANUALLY, BECAUSE OTHER STUFF GETS IN THE WAY AND THROWS OFF
			// THE LAYOUT
			int scrollbarSize;

			if (axisApp.ScrollScale.Visible || scene == this.Core.ScrollScene)
				scrollbarSize = this.GetScrollbarSpan(axisApp);
			else
				scrollbarSize = 0;
			this.ApplyLayoutBehaviors(this.GetLabelBounds(scrollbarSize), axisApp, null, seriesLabelInfo);
		}

		/// <summary>
		/// Spacing from this axis's chart layer appearance, or else from the main chart layer's.
		/// Returns null when neither implements IGroupSpacing.
		/// </summary>
		internal IGroupSpacing GetGroupSpacing()
		{
			IGroupSpacing groupSpacing = this.ChartLayerAppearance as IGroupSpacing;

			if (groupSpacing == null)
			{
				groupSpacing = this.Core.GetChartLayer().GetAppearance() as IGroupSpacing;
			}

			return groupSpacing;
		}
	}
}
