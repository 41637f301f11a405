/*
 * Prepares the data-driven parts of a 3D chart layer. It maps axis numbers to grid axes and gives
 * them world and screen ranges, turns projected 3D paths into scene primitives for drawing and
 * hit-testing, and picks fill and outline colors through a chain of precedence. It also works out
 * axis ranges and tick steps, with stacked row sums and 100% stacks as special cases. The static
 * Set*Elements methods use CalculateDataParams, which runs FindStackMinMax or the data's own
 * min/max, then the custom range, then CalculateInterval or AxisSmartScale, and fill a Scene3D
 * with gridlines, striplines and labels. The code shares the layer's data, Stacked and
 * NullHandling, and writes ChartCore.Environment keys before formatting each label.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Drawing.Drawing2D;

	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Shared;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Core.ColorModel;

	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Core.Primitives;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	public class ChartLayer3D : Infragistics.UltraChart.Core.Layers.ChartLayer
	{
        public ChartLayer3D(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core ): base(component, core)
		{
		}

		
		/// <summary>
		/// Looks up the grid axis for axisNum and sets its world range from the data or a custom
		/// range, then maps it to the screen span; returns null when the grid has no such axis.
		/// </summary>
		protected override IAdvanceAxis InitAdvanceAxis( AxisNumber axisNum, double worldMax, double worldMin, int screenMax, int screenMin )
		{
			IAdvanceAxis advCore = null;
			switch( axisNum )
			{
				case AxisNumber.X_Axis:
                    advCore = this.Grid["X"] as IAdvanceAxis;
					break;
				case AxisNumber.Y_Axis:
                    advCore = this.Grid["Y"] as IAdvanceAxis;
					break;
				case AxisNumber.Z_Axis:
                    advCore = this.Grid["Z"] as IAdvanceAxis;
					break;
				case AxisNumber.X2_Axis:
                    advCore = this.Grid["X2"] as IAdvanceAxis;
					break;
				case AxisNumber.Y2_Axis:
                    advCore = this.Grid["Y2"] as IAdvanceAxis;
					break;
			}

			// A missing axis leaves advCore null, so the first member access throws and the empty
			// catch turns that into a null return.
			try
			{
                switch (advCore.RangeType)
                {
                    case AxisRangeType.Automatic:
                        advCore.Maximum = worldMax;
                        advCore.Minimum = worldMin;
                        break;
                    case AxisRangeType.Custom:
                        double max, min;
                        // Non-stacked bar, column, line and heatmap layers keep the custom range
                        // as given. Other layers widen it to take in the data: RangeMin 0,
                        // RangeMax 50 with world 0..80 becomes 0..80.
                        if (this.Stacked == false && (this is Bar3DLayer || this is Column3DLayer || this is Line3DLayer || this is Heatmap3DLayer))
                        {
                            max = (double)advCore.RangeMax;
                            min = (double)advCore.RangeMin;
                        }
                        else
                        {
                            max = Math.Max((double)advCore.RangeMax, worldMax);
                            min = Math.Min((double)advCore.RangeMin, worldMin);
                        }
                        advCore.Maximum = max;
                        advCore.Minimum = min;
                        break;
                }
                advCore.MapMaximum = screenMax;
                advCore.MapMinimum = screenMin;
            }   
            catch (NullReferenceException) // null reference because the axis is not present in the grid
            {
            }
            return advCore;
        }

        /// <summary>
        /// Adds one scene primitive per Path3D. Paths in invisible only make hit regions. Paths in
        /// visible are drawn and carry row, column, series and value so tooltips and hit tests can
        /// identify the data point.
        /// </summary>
        internal void PreparePathPrimitives(ArrayList invisible, ArrayList visible, ColorAppearance colApp, SceneGraph scene, View3DAppearance viewApp, ChartType chartType)
        {
            // Primitives that will be added are not visible and their purpose is just to create the interest regions
            foreach (Path3D path3D in invisible)
            {
                Infragistics.UltraChart.Core.Primitives.Path path = new Infragistics.UltraChart.Core.Primitives.Path();

                // These outline-only primitives have only the HitTest cap, so they can be hit but
                // not drawn or given a tooltip.
                path.OutlineOnly = true;
                path.Caps = PCaps.HitTest;

                // Outside wireframe mode the brush and fill alpha give the hit region; in
                // wireframe mode the outline color and width stand in for them.
                if (colApp.ModelStyle != ColorModels.Wireframe)
                {
                    path.PE.StrokeOpacity = path3D.FillColor.A;
                    path.Brush = path3D.Brush;
                }
                else
                {
                    path.PE.Stroke = path3D.OutlineColor;
                    path.PE.StrokeWidth = (int)path3D.LineWidth;
                }

                path.GraphicsPath = path3D.Path;
                scene.Add(path);
            }

            // Going thru all the visible primitives that will have their own tooltip 
            foreach (Path3D path3D in visible)
            {
                Infragistics.UltraChart.Core.Primitives.Path path = new Infragistics.UltraChart.Core.Primitives.Path();
                path.Chart = ChartType.PieChart3D;

                if (path3D.Info != null)
                {
                    path.Row = path3D.Info.Row;
                    path.Column = path3D.Info.Column;
                    path.Series = path3D.Info.Series;
                    path.DataPoint = path3D.Info.DataPoint;
                    // Empty data points can still be hit, but they get no Tooltip cap.
                    if (path.DataPoint != null && path.DataPoint.Empty)
                    {
                        path.Caps = PCaps.HitTest;
                    }
                    else
                        path.Caps = PCaps.HitTest | PCaps.Tooltip;

                    // Each chart type keeps its value on a different Info subclass, and the cast
                    // must match chartType: area and line use valueEnd, heatmap uses valueEnd,
                    // point and bubble use Y, and the rest use the base Value.
                    if (chartType == ChartType.AreaChart3D)
                        path.Value = ((AreaLineInfo)path3D.Info).valueEnd;
                    else if (chartType == ChartType.LineChart3D)
                        path.Value = ((AreaLineInfo)path3D.Info).valueEnd;
                    else if (chartType == ChartType.HeatMapChart3D)
                        path.Value = ((HeatMapInfo)path3D.Info).valueEnd;
                    else if (chartType == ChartType.PointChart3D || chartType == ChartType.BubbleChart3D)
                        path.Value = ((BubbleInfo)path3D.Info).Y;
                    else
                        path.Value = path3D.Info.Value;
                }
                else     // back cap
                {
                    // Paths without Info are treated as the back cap; -1 row and column and a null
                    // value mark them as not tied to a data cell.
                    path.Row = -1;
                    path.Column = -1;
                    path.Value = null;
                }

                path.Layer = this;

                path.PE.Fill = path3D.FillColor;
                path.PE.FillOpacity = path3D.FillColor.A;
                path.PE.Stroke = path3D.OutlineColor;
                path.PE.StrokeWidth = (int)path3D.LineWidth;

                // Outline turns on from the view setting, from a per-path outline-only flag, in
                // wireframe mode, or for any heatmap; none of these later checks turns it back
                // off.
                path.Outline = viewApp.Outline;
                if (path3D.outlineOnly)
                    path.Outline = true;
                if (colApp.ModelStyle == ColorModels.Wireframe)
                    path.Outline = true;

                // The lit brush is used only when lighting is enabled; otherwise the fill color
                // from PE is used.
                if (viewApp.Light)
                    path.Brush = path3D.Brush;

                if (chartType == ChartType.HeatMapChart3D)
                    path.Outline = true;

                path.Chart = chartType;

                path.GraphicsPath = path3D.Path;
                scene.Add(path);
            }
        }

        /// <summary>
        /// Resolves colors in order of precedence. A point's own PaintElement wins, then the series
        /// PEs; otherwise the color model runs, then a custom skin, and finally every matching
        /// Override, applied last.
        /// </summary>
        internal void GetColors(out Color clrFill, out Color clrOutline, IColorModel chartColorModel, int row, int column, double val, ColorAppearance colApp, object objectValue, IChartData data, bool stacked, bool pie)
        {
            SeriesCollection sc = data as SeriesCollection;
            if (sc != null && objectValue is NumericDataPoint)
            {
                NumericDataPoint point = objectValue as NumericDataPoint;
                NumericSeries series = null;
                // Stacked and hierarchical layers index series by column; other layers index them
                // by row.
                if (stacked || this is Hierarchical3DLayer)
                    series = sc[column] as NumericSeries;
                else
                    series = sc[row] as NumericSeries;

                // 2. Populated, evaluate PE
                if ((point.PE.ElementType != PaintElementType.None))
                {
                    clrFill = Color.FromArgb(point.PE.FillOpacity, point.PE.Fill);
                    clrOutline = Color.FromArgb(point.PE.StrokeOpacity, point.PE.Stroke);
                    return;
                }
                // 3. If series has something and
                else if (series != null && series.PEs.Count > 0)
                {
                    // Index only applies to those series that have their point indexable
                    int index = series.Points.IndexOf(point);
                    // Only stacked, doughnut, pie and hierarchical layers cycle through the series
                    // PEs by point position; other layers always use the first PE.
                    bool nonindexable = !stacked && !(this is Doughnut3DLayer) && !(this is Pie3DLayer) && !(this is Hierarchical3DLayer);

                    int Rule = 0;
                    // A point missing from the series (index -1) also falls back to PE 0. Example:
                    // 3 PEs and point index 4 gives PE 1.
                    if (nonindexable || index < 0)
                        Rule = 0;
                    else
                        Rule = index % series.PEs.Count;

                    // A PE whose ElementType is None is passed over, and the color model decides
                    // instead.
                    if (series.PEs.Count > Rule && series.PEs[Rule].ElementType != PaintElementType.None)
                    {
                        PaintElement pe = series.PEs[Rule];
                        clrFill = Color.FromArgb(pe.FillOpacity, pe.Fill);
                        clrOutline = Color.FromArgb(pe.StrokeOpacity, pe.Stroke);
                        return;
                    }
                }
            }

            clrFill = chartColorModel.getFillColor(row, column, val);
            clrOutline = chartColorModel.getOutlineColor(row, column, val);
            // Skin PEs cycle by row when ApplyRowWise is set, and by column otherwise. Example: 2
            // skin PEs and row 3 gives PE 1.
            if( colApp.ModelStyle == ColorModels.CustomSkin && colApp.Skin.PEs.Count > 0 )
            {
                int nPeIndex = row;
                if (!colApp.Skin.ApplyRowWise) nPeIndex = column;
                nPeIndex = nPeIndex % colApp.Skin.PEs.Count;
                clrFill = Color.FromArgb(colApp.Skin.PEs[nPeIndex].FillOpacity, colApp.Skin.PEs[nPeIndex].Fill);
                clrOutline = Color.FromArgb(colApp.Skin.PEs[nPeIndex].StrokeOpacity, colApp.Skin.PEs[nPeIndex].Stroke);
            }
            // -2 in Row or Column matches any row or column. Each matching override replaces the
            // colors, so the last match in the collection wins.
            foreach (Override o in ChartComponent.Override.Overrides)
            {
                if ((o.Row == row && o.Column == column) ||
                    (o.Row == row && o.Column == -2) ||
                    (o.Row == -2 && o.Column == column) ||
                    (o.Row == -2 && o.Column == -2))
                {
                    clrFill = Color.FromArgb(o.PE.FillOpacity, o.PE.Fill);
                    clrOutline = Color.FromArgb(o.PE.StrokeOpacity, o.PE.Stroke);
                }
            }
        }

        /// <summary>
        /// Reads the cell at row and column. Returns true when the caller should skip it: a
        /// non-numeric data point (dValue untouched) or a null cell under DontPlot. Otherwise
        /// dValue holds the cell's value, or 0 for a null cell.
        /// </summary>
        internal bool GetData(int row, int column, ref object objectValue, ref double dValue)
        {
            objectValue = data.GetObjectValue(row, column);

            // Data point is not numeric
            if (objectValue != null && objectValue is DataPointBase &&
                !(objectValue is NumericDataPoint))
                return true;

            // ...else get the value
            dValue = 0;	//Provide a default value.
            if (objectValue == null)
            {
                if (this.NullHandling == NullHandling.Zero)
                    dValue = 0;	// already defaulted above
                else if (this.NullHandling == NullHandling.DontPlot)
                    return true;
            }
            else
                dValue = data.GetValue(row, column);

            return false;
        }

        /// <summary>
        /// Works out the axis range for stacked data. Each row's values are summed across columns,
        /// and minimum and maximum are taken over those row totals.
        /// </summary>
        internal void FindStackMinMax(ref double minimum, ref double maximum)
        {
            int rowCount = data.GetRowCount();
            int columnCount = data.GetColumnCount();

            minimum = double.MaxValue;
            maximum = double.MinValue;

            for (int row = 0; row < rowCount; row++)
            {
                double current = 0;
                for (int col = 0; col < columnCount; col++)
                {
                    object obj = data.GetObjectValue(row, col);
                    // Null cells are left out of the total only under DontPlot; with other null
                    // handling, GetValue's result for the null cell is added.
                    if (obj == null && this.NullHandling == NullHandling.DontPlot)
                        continue;
                    current += data.GetValue(row, col);
                }
                minimum = Math.Min(current, minimum);
                maximum = Math.Max(current, maximum);
            }

            // Stacked totals always include zero. If any row total is negative, the top is raised
            // to at least 0; otherwise the bottom is pinned to 0. Example: totals {3, 7} give 0..7.
            if (minimum < 0)
            {
                maximum = Math.Max(maximum, 0);
            }
            else
            {
                minimum = 0;
            }
        }

        /// <summary>
        /// Returns the tick step and may change dataMin and dataMax, which are passed by reference.
        /// A tick style not handled here leaves the step at 0.
        /// </summary>
        private double CalculateInterval(AxisAppearance axisApp, ref double dataMin, ref double dataMax)
		{
			double interval = 0;
			if (Stacked)
			{
                StackAppearance sa = (StackAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Stack);
                if (sa.StackStyle == StackStyle.Complete)
                    if (axisApp.TickmarkStyle == AxisTickStyle.Smart)
                    {
                        // A 100% stack with Smart ticks always uses steps of 20, giving ticks at
                        // 0, 20, ..., 100 over the fixed 0..100 range.
                        interval = 20;
                        return interval;
                    }
			}
			switch (axisApp.TickmarkStyle)
			{
				case AxisTickStyle.DataInterval:
					// An explicit TickmarkInterval wins; otherwise the step is a share of the
					// span. Example: span 200 at 10 percent gives 20.
					if (axisApp.TickmarkInterval > 0)
						interval = axisApp.TickmarkInterval;
					else
						interval = (dataMax - dataMin) * axisApp.TickmarkPercentage / 100d;
					break;
				case AxisTickStyle.Percentage:
					interval = (dataMax - dataMin) * axisApp.TickmarkPercentage / 100d;
					break;
				case AxisTickStyle.Smart:
					// Smart scaling also rounds dataMin and dataMax to fit the chosen step.
					this.AxisSmartScale(ref dataMin, ref dataMax, out interval);
					break;
			}
			return interval;
		}

        /// <summary>
        /// Order matters here. The data range comes first, then a valid custom range replaces it,
        /// then a 100% stack forces 0..100, then an empty range is widened, and the interval is
        /// computed last, which may move the bounds again.
        /// </summary>
        public void CalculateDataParams(AxisAppearance axisApp, out double dataMin, out double dataMax, out double interval)
		{
			if (this.Stacked)
			{
				dataMin = dataMax = 0;
				FindStackMinMax(ref dataMin, ref dataMax);
			}
			else
			{
				dataMin = data.GetDataMin();
				dataMax = data.GetDataMax();
			}

            // A custom range is used only when RangeMin is below RangeMax; otherwise the data
            // range stays.
            if (axisApp.RangeType == AxisRangeType.Custom && axisApp.RangeMin < axisApp.RangeMax)
            {
                dataMin = axisApp.RangeMin;
                dataMax = axisApp.RangeMax;
            }
			if ((Stacked))
			{
                StackAppearance sa = (StackAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Stack);
                if (sa.StackStyle == StackStyle.Complete)
				{
					dataMin = 0;
					dataMax = 100;
				}	
			}		
			// A zero span would give a zero step, so the range is widened by one: 5..5 becomes
			// 5..6.
			if (dataMin == dataMax) dataMax = dataMin + 1;			
			interval = CalculateInterval(axisApp, ref dataMin, ref dataMax);
		}

		/// <summary>
		/// Picks a rounded step of about a fifth of the span. p is the power of ten that brings the
		/// step into the 1-10 range; min, max and interval are scaled by 10^p, rounded, and scaled
		/// back.
		/// </summary>
		internal void AxisSmartScale(ref double min, ref double max, out double interval)
		{
			interval = (max-min) / 5.0;
			int p = 0;
			
			// Steps below 1 are multiplied by 10 until they pass 1, and p counts the
			// multiplications; larger steps are divided by 10 until they drop below 10, and p goes
			// negative. Example: 0..37 gives 7.4, which is already below 10, so p = 0 and the step
			// is 7.
			if (interval < 1)
			{
				for (p = 0; p <= 308; p++)
				{
					if (interval > 1)
					{	// found power range
						interval = Math.Floor(interval);
						break;
					}
					interval = interval * 10.0;
				}
			}
			else
			{
				for (p = 0; p >= -308; p--)
				{
					if (interval < 10)
					{
                        interval = Math.Floor(interval);
						break;
					}
					interval = interval/10.0;
				}
			}

			// min is floored in scaled units, so the range starts on a whole number there.
			min = Math.Floor(min*Math.Pow(10,p));
			max = max*Math.Pow(10,p);
			
			// If more than 7 steps would be needed, the step is doubled to keep the tick count
			// down. Example: 37 / 7 rounds up to 6 steps, so 7 stays.
			double intervalNew = Math.Ceiling((max-min)/interval);
			if (intervalNew > 7)
				interval = interval * 2.0;
			intervalNew = Math.Ceiling((max-min)/interval);

			// max is moved up to a whole number of steps: 0 + 7 × 6 = 42, so the example range
			// becomes 0..42.
			max = min + (interval*intervalNew);

            // When the scaled span is exactly 40, 50, 60 or 70, the step becomes 10.
            double check = (max - min) / 10.0;
            if (check == 4.0 || check == 5.0 || check == 6.0 || check == 7.0)
                interval = 10.0;

			// Converts back to data units. Example: with max 370, p = -1 gives step 7 and max 42
			// in scaled units, which is 70 and 420 in data units.
			min = min/Math.Pow(10,p);
			max = max/Math.Pow(10,p);
			interval = interval / Math.Pow(10,p);
		}



        /// <summary>
        /// Fills the scene with axis gridlines and labels: X and X2 get column labels, Y and Y2 get
        /// numeric values, and Z and Z2 get row labels. Primary axes are passed front = true and
        /// secondary axes front = false.
        /// </summary>
        internal static void SetSceneElements(Scene3D scene3D, ChartLayer3D chartLayer, LabelPos labelPos)
        {
            AxisAppearance axisApp = (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX);
            AxisAppearance axisYApp = (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY);
            AxisAppearance axisZApp = (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisZ);

            AxisAppearance axisAppX2 = (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX2);
            AxisAppearance axisYAppY2 = (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY2);
            AxisAppearance axisZAppZ2 = (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisZ2);

            double dataMin, dataMax, interval;
            chartLayer.CalculateDataParams(axisYApp, out dataMin, out dataMax, out interval);

            SetLabelAxisElements(scene3D, chartLayer, axisApp, Axis3DNew.X, "Grid.X", AxisLabelType.colLabel, true, labelPos);
            SetNumericAxisElements(scene3D, chartLayer, axisYApp, Axis3DNew.Y, "Grid.Y", true);
            // Stacked layers get no Z or Z2 label axis; their rows and columns are swapped in
            // SetLabelAxisElements.
            if (!chartLayer.Stacked)
                SetLabelAxisElements(scene3D, chartLayer, axisZApp, Axis3DNew.Z, "Grid.Z", AxisLabelType.rowLabel, true, labelPos);

            SetLabelAxisElements(scene3D, chartLayer, axisAppX2, Axis3DNew.X2, "Grid.X2", AxisLabelType.colLabel, false, labelPos);
            SetNumericAxisElements(scene3D, chartLayer, axisYAppY2, Axis3DNew.Y2, "Grid.Y2", false);
            if (!chartLayer.Stacked)
                SetLabelAxisElements(scene3D, chartLayer, axisZAppZ2, Axis3DNew.Z2, "Grid.Z2", AxisLabelType.rowLabel, false, labelPos);
        }

        /// <summary>
        /// Adds one gridline and one label per category index. For stacked layers the category
        /// count and label source swap rows and columns.
        /// </summary>
        internal static void SetLabelAxisElements(Scene3D scene3D, ChartLayer3D chartLayer, AxisAppearance axisApp,
            Axis3DNew axisId, string labelPath, AxisLabelType labelType, bool front, LabelPos labelPos)
        {
            int count = 0;
            if (chartLayer.Stacked)
            {
                count = (labelType == AxisLabelType.rowLabel ? chartLayer.GetData().GetColumnCount() : chartLayer.GetData().GetRowCount());
            }
            else
                count = (labelType == AxisLabelType.rowLabel ? chartLayer.GetData().GetRowCount() : chartLayer.GetData().GetColumnCount());
            int min, max;
            // A custom range is clamped to the available categories, and RangeMax counts as
            // inclusive, hence the +1. Example: 10 categories with range 2.3..5 gives indices 3, 4
            // and 5.
            if (axisApp.RangeType == AxisRangeType.Custom)
            {
                min = Convert.ToInt32(Math.Ceiling(Math.Max(0, axisApp.RangeMin)));
                max = Convert.ToInt32(Math.Floor(Math.Min(count, axisApp.RangeMax + 1)));
            }
            else
            {
                min = 0;
                max = count;
            }
            if (axisApp.MajorGridLines.Visible)	// Only 3D axis have gridlines
            {
                for (double num = min; num < max; num++)
                {
                    System.Drawing.Color clrGridcolor = System.Drawing.Color.FromArgb((byte)axisApp.MajorGridLines.AlphaLevel, axisApp.MajorGridLines.Color);
                    scene3D.AddGridline(axisId, num, clrGridcolor, Column3DLayer.GetDashStyle(axisApp.MajorGridLines.DrawStyle), axisApp.MajorGridLines.Thickness);
                }
            }
            if (axisApp.Labels.Visible && axisApp.Visible)
            {
                int c = min;
                while (c < max)
                {
                    object oLabel;
                    if (chartLayer.Stacked)
                    {
                        oLabel = (labelType == AxisLabelType.rowLabel ? chartLayer.GetData().GetColumnLabel(c)
                            : chartLayer.GetData().GetRowLabel(c));
                    }
                    else
                        oLabel = (labelType == AxisLabelType.rowLabel ? chartLayer.GetData().GetRowLabel(c)
                            : chartLayer.GetData().GetColumnLabel(c));

                    string format = axisApp.Labels.ItemFormatString;
                    // These Environment keys must be set before replaceKeywords, so that keywords
                    // in the format string resolve for this label.
                    chartLayer.ChartCore.Environment["SERIES_LABEL"] = oLabel;
                    chartLayer.ChartCore.Environment["ITEM_LABEL"] = oLabel;
                    chartLayer.ChartCore.Environment["DATA_VALUE"] = (double)c;
                    chartLayer.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                    string fstr = Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(chartLayer.ChartCore.Environment, format);
                    // An empty format uses the raw label; a label that is not a string gives null
                    // text.
                    if (format == "")
                        fstr = oLabel as string;  // backwards compatability

                    // Each label gets its own copy of the style, so later changes to one label
                    // don't reach the others or the axis appearance.
                    Infragistics.UltraChart.Shared.Styles.LabelStyle lblStyle = axisApp.Labels.LabelStyle.Copy();
                    Infragistics.UltraChart.Core.Primitives.Text text = new Infragistics.UltraChart.Core.Primitives.Text(new Rectangle(0, 0, 0, 0), fstr, lblStyle);
                    text.Path = labelPath;
                    // With ticks, labels sit on the category boundary c; otherwise they sit at c +
                    // 0.5, the category's middle.
                    scene3D.AddLabel(axisId, labelPos == LabelPos.ticks ? c : c + 0.5, text);
                    c++;
                }
            }
        }

        /// <summary>
        /// Adds numeric gridlines, striplines and labels at each step from dataMin to dataMax. A
        /// zero interval adds nothing.
        /// </summary>
        internal static void SetNumericAxisElements(Scene3D scene3D, ChartLayer3D chartLayer, AxisAppearance axisApp,
            Axis3DNew axisId, string labelPath, bool front)
        {
            double dataMin, dataMax, interval;
            chartLayer.CalculateDataParams(axisApp, out dataMin, out dataMax, out interval);
            double step = interval;
            if (step == 0)
                return;
            if (axisApp.MajorGridLines.Visible)	// Only 3D axis have gridlines
            {
                // Gridlines cover both ends. Example: 0..42 with step 7 gives lines at 0, 7, ...,
                // 42.
                for (double num = dataMin; num <= dataMax; num = num + step)
                {
                    System.Drawing.Color clrGridcolor = System.Drawing.Color.FromArgb((byte)axisApp.MajorGridLines.AlphaLevel, axisApp.MajorGridLines.Color);
                    scene3D.AddGridline(axisId, num, clrGridcolor, Column3DLayer.GetDashStyle(axisApp.MajorGridLines.DrawStyle), axisApp.MajorGridLines.Thickness);
                }
            }
            if (axisApp.StripLines.Visible)
            {
                // Strip bands start every StripLines.Interval steps and are one step wide. The
                // loop ends at dataMax - step, so no band passes the top.
                for (double num = dataMin; num <= dataMax - step; num = num + step * axisApp.StripLines.Interval)
                {
                    System.Drawing.Color clrStripColor = System.Drawing.Color.FromArgb(axisApp.StripLines.PE.FillOpacity, axisApp.StripLines.PE.Fill);
                    // Transparent strips are not added to the scene.
                    if (axisApp.StripLines.PE.Fill != Color.Transparent)
                    {
                        scene3D.AddStripline(axisId, num, step, clrStripColor);
                    }
                }
            }

            if (axisApp.Labels.Visible && axisApp.Visible)
            {
                // The half-step slack lets a last value pushed just past dataMax by floating-point
                // sums still get a label; it is clamped to dataMax so that label sits exactly on
                // the maximum.
                for (double num = dataMin; num <= dataMax + step / 2.0; num = num + step)
                {
                    if (num > dataMax)
                        num = dataMax;

                    // The raw number becomes ITEM_LABEL; the final text comes from
                    // ItemFormatString through replaceKeywords.
                    string oLabel = (num).ToString();
                    string format = axisApp.Labels.ItemFormatString;
                    chartLayer.ChartCore.Environment["ITEM_LABEL"] = oLabel;
                    chartLayer.ChartCore.Environment["DATA_VALUE"] = num;
                    chartLayer.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
                    string fstr = Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(chartLayer.ChartCore.Environment, format);
                    Infragistics.UltraChart.Shared.Styles.LabelStyle lblStyle = axisApp.Labels.LabelStyle.Copy();
                    Infragistics.UltraChart.Core.Primitives.Text text = new Infragistics.UltraChart.Core.Primitives.Text(new Rectangle(0, 0, 0, 0), fstr, lblStyle);
                    text.Path = labelPath;
                    scene3D.AddLabel(axisId, num, text);
                }
            }
        }


        /// <summary>
        /// Returns true only when the 3D view's Scale is exactly 65 and at least one secondary axis
        /// (X2, Y2 or Z2) is visible.
        /// </summary>
        public bool ShouldDecreaseScale()
        {
            View3DAppearance scene3DApp = (View3DAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.View3D);
            if (scene3DApp.Scale == 65)
            {
                AxisAppearance axisXApp2 = (AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisX2);
                AxisAppearance axisYApp2 = (AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisY2);
                AxisAppearance axisZApp2 = (AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisZ2);
                if (axisXApp2.Visible || axisYApp2.Visible || axisZApp2.Visible)
                {
                    return true;
                }
            }
            return false;
        }

    }
}	// namespace Infragistics.UltraChart.Core.Layers
