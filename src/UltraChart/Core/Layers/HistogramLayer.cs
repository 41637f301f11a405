/*
 * Builds a histogram chart from numeric values. InitializeChartData reads the values from the
 * numeric series, or from the raw data grid when there are none, and sorts them. It counts them
 * into bins, one per distinct value or one per fixed-width interval taken from the X axis tick
 * settings, and computes the mean and population standard deviation. FillSceneGraph runs that step
 * first, then draws one Box per bin on the X and Y axes. When the line appearance is visible and
 * the values are not all equal, it also samples a normal curve at 21 points on the X2 and Y2 axes,
 * drawn as a filled area or a polyline. The two methods share their state through the fields
 * (Data, Bins, BinSize, LineMin, LineMax, Mean, StdDev, LineData), so the data must be rebuilt
 * before each draw.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
    /// <summary>
    /// This layer is good for generating a Histogram chart. 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class HistogramLayer : ChartLayer
    {
        /// <summary>
        /// Raw values collected by InitializeChartData; sorted ascending once collection finishes.
        /// </summary>
        ArrayList _data;
        SceneGraph _scene;
        IChartData _histogramData;
        IChartData _lineData;
        /// <summary>
        /// Maps a bin key to its count. The key is a distinct value or an interval start, and the
        /// sorted keys make index order match left-to-right bar order.
        /// </summary>
        SortedList<double, int> _bins;
        /// <summary>
        /// Height of the normal density at the mean, 1/(StdDev·√(2π)).
        /// </summary>
        double _linePeak;
        /// <summary>
        /// LineMin and LineMax bound the X range over which the curve is sampled; they start as the
        /// data extremes.
        /// </summary>
        double _lineMin;
        double _lineMax;
        double _mean;
        double _stdDev;
        /// <summary>
        /// Width of one numeric bin in X units. At 0 or below, bars are placed by index rather than
        /// by value.
        /// </summary>
        double _binSize;

        internal ArrayList Data
        {
			set
			{
				this._data = value; 
			}
            get
            {
                return this._data; 
            }
        }

        internal SceneGraph Scene
        {
			set
			{
				this._scene = value; 
			}
            get
            {
                return this._scene;
            }
        }

        internal IChartData HistogramData
        {
			set
			{
				this._histogramData = value; 
			}
            get
            {
                return this._histogramData;
            }
        }

        internal IChartData LineData
        {
			set
			{
				this._lineData = value; 
			}
            get
            {
                return this._lineData;
            }
        }

        internal SortedList<double, int> Bins
        {
			set
			{
				this._bins = value; 
			}
            get
            {
                return this._bins;
            }
        }

        internal double LinePeak
        {
			set
			{
				this._linePeak = value; 
			}
            get
            {
                return this._linePeak;
            }
        }

        internal double LineMin
        {
			set
			{
				this._lineMin = value; 
			}
            get
            {
                return this._lineMin;
            }
        }


        internal double LineMax
        {
			set
			{
				this._lineMax = value; 
			}
            get
            {
                return this._lineMax;
            }
        }


        internal double Mean
        {
			set
			{
				this._mean = value; 
			}
            get
            {
                return this._mean;
            }
        }

        internal double StdDev
        {
			set
			{
				this._stdDev = value; 
			}
            get
            {
                return this._stdDev;
            }
        }

        internal double BinSize
        {
			set
			{
				this._binSize = value; 
			}
            get
            {
                return this._binSize;
            }
        }

        #region Public Methods

        /// <summary>
        /// Default constructor for the layer. Usually not used.
        /// </summary>
        public HistogramLayer(Resources.IChartComponent component, ChartCore core) : base(component, core)  
        {
            // Data and Bins are created once here; InitializeChartData clears and refills them
            // rather than replacing them.
            this.Data = new ArrayList();
            this.Bins = new SortedList<double, int>();
        }



        /// <summary>
        /// Fill SceneGraph with Primitives that represent chart data.
        /// </summary>
        /// <param name="scene"></param>
        public override void FillSceneGraph(SceneGraph scene) 
        {

            base.FillSceneGraph(scene);
            // Rebuilds bins and statistics from the current data before any of them is read below.
            this.InitializeChartData();

            // Set up the line data.
            
            DataPoint[] line = new DataPoint[21];
            // Fractions from 0 to 1 in steps of 0.05, 21 in all to match the length of line; each
            // one picks a sample position between LineMin and LineMax.
            double[] markers = {0, 0.05, 0.1, 0.15, 0.2, 0.25, 0.3, 0.35, 0.4, 0.45, 0.5, 0.55, 0.6, 0.65, 0.7, 0.75, 0.8, 0.85, 0.9, 0.95, 1};
            IAdvanceAxis primaryX = (IAdvanceAxis)this.Grid["X"];
            IAdvanceAxis primaryY = (IAdvanceAxis)this.Grid["Y"];
            IAdvanceAxis lineX = (IAdvanceAxis)this.Grid["X2"];
            IAdvanceAxis lineY = (IAdvanceAxis)this.Grid["Y2"];
            // All four axes are needed; without any one of them nothing is added to the scene.
            if (primaryX == null || primaryY == null || lineX == null || lineY == null)
                return;
           


            // Draw the bars.
            HistogramChartAppearance appearance = this.GetAppearance() as HistogramChartAppearance;
            PrimitiveCollection barEntries = new PrimitiveCollection();
            if (appearance != null && appearance.ColumnAppearance != null && appearance.ColumnAppearance.Visible) 
            {
                // A negative spacing is treated as no spacing.
                double spacingFactor = appearance.ColumnAppearance.ColumnSpacing;
                if (spacingFactor < 0)
                    spacingFactor = 0;
				// Span of the bars in X units: the bin count on a string axis or when there is no
				// bin size, otherwise count times BinSize (4 bins of 2.5 give 10).
				double dist = this.Bins.Count;
				if (!appearance.ColumnAppearance.StringAxis && BinSize > 0) {
					dist = dist * BinSize;
				}
                double drawWidth = primaryX.Map(dist) - primaryX.Map(0);
                // For example, 300 px across 4 bins with spacing 0.5 gives 300 / (4 + 3 × 0.5) ≈
                // 54.5 px per bar. Each bar is still placed at its own mapped X, so spacing only
                // narrows the bars.
                double barWidth = drawWidth / (this.Bins.Count + (this.Bins.Count - 1) * spacingFactor); // spacingFactor = approx. 1/2 bar-widths.  The most spacing we would get would be a 1-1 ratio (spacingFactor = 1)
				
				int x = 0;
                NumericSeries histogramSeries = new NumericSeries();
                foreach (KeyValuePair<double, int> pair in this.Bins) 
                {
                    double value = Convert.ToDouble((int)pair.Value);
                    // Pixel Y grows downward, so the axis bottom minus the mapped count is the bar
                    // height in pixels.
                    double barHeight = primaryY.MapMinimum - primaryY.Map(value);
					double binValue = x;
					if (!appearance.ColumnAppearance.StringAxis && BinSize > 0) {
						// Numeric bins start at the axis minimum plus x bin widths; with a minimum
						// of 10 and a BinSize of 5, the third bar (x = 2) starts at 20.
						binValue = (x * BinSize) + Convert.ToDouble(primaryX.Minimum);
					}
					
					double barX = primaryX.Map(binValue);
                    // Position and width are truncated to whole pixels, while the height is
                    // rounded up so a fractional height is not cut to a shorter bar.
                    Rectangle barBounds = new Rectangle((int)barX, (int)primaryY.Map(value), (int)barWidth, (int)System.Math.Ceiling(barHeight));
                    Box barEntry = new Box(barBounds);


                    // add a NumericDataPoint to the set
                    double dataValue = value;
                    // Each bar gets a matching point whose label is the bin key as text, all
                    // collected in one series.
                    NumericDataPoint histogramEntry = new NumericDataPoint(dataValue, pair.Key.ToString(), false);
                    histogramSeries.Points.Add(histogramEntry);

                    barEntry.Row = 0;
                    barEntry.Column = x;
                    barEntry.Layer = this;
                    barEntry.Path = String.Empty;
                    barEntry.Value = value;
                    barEntry.Visible = true;
                    barEntry.Chart = ChartType.HistogramChart;
                    barEntry.Caps = PCaps.Skin | PCaps.HitTest | PCaps.Tooltip;
                    // The count and bin key are placed in the environment before GetPE so the
                    // paint element chosen for this bar can depend on them.
                    this.ChartCore.Environment["DATA_VALUE"] = value;
                    this.ChartCore.Environment["ITEM_LABEL"] = pair.Key;

                    barEntry.PE = this.GetPE(barEntry, barEntry.DataPoint, barEntry.Series);
					barEntry.DataPoint = histogramEntry;
                    barEntry.Series = histogramSeries;

                    barEntries.Add(barEntry);

                    x++;
                }
            }
            // Draw the line, if applicable.
            if (appearance != null &&
                appearance.LineAppearance != null &&
                appearance.LineAppearance.Visible &&
                this.LineData != null &&
                this.Data.Count > 0) 
            {
                // Adjust the line axis to draw within the existing area.  This is somewhat contrary to Excel's
                // method, but it's a more stable plot as it doesn't change the scaling of the axis at all
                // and is immediately consistent with the bar chart.
                if (lineX != null && (lineX.RangeType == AxisRangeType.Custom || ((AxisAppearance)((Axis)lineX).GetAppearance()).TickmarkStyle == AxisTickStyle.Smart))
                {
                    LineMin = (double)lineX.Minimum;
                    LineMax = (double)lineX.Maximum;
                }
                NumericSeries lineSeries = new NumericSeries();
                for (int x = 0; x < markers.Length; x++)
                {
                    // Sample position; with LineMin 0, LineMax 40 and marker 0.25 this is 10.
                    double i = LineMin + (LineMax - LineMin) * markers[x];
                    // Normal density with the computed Mean and StdDev; at i = Mean with StdDev 2
                    // it gives 1/(2 × 2.5066) ≈ 0.1995.
                    double j = (1 / (StdDev * System.Math.Sqrt(2 * System.Math.PI))) *
                               System.Math.Pow(Math.E, (Math.Pow(i - Mean, 2) / (2 * StdDev * StdDev) * -1));
                    // Pixel coordinates are rounded to the nearest integer.
                    line[x] = new DataPoint(Convert.ToInt32(lineX.Map(i)), Convert.ToInt32(lineY.Map(j)));
                    // The point label shows the density with at most two decimals.
                    NumericDataPoint lineEntry = new NumericDataPoint(j, j.ToString("0.##"), false);
                    lineSeries.Points.Add(lineEntry);
                    line[x].Row = x;
                    line[x].Column = 0;
                    line[x].Layer = this;
                    line[x].Path = "";
                    line[x].Value = j;
                    line[x].Visible = true;
                    line[x].Chart = ChartType.HistogramChart;
                    line[x].Caps = PCaps.Skin | PCaps.HitTest | PCaps.Tooltip;
                    line[x].DataPoint = lineEntry;
                    line[x].Series = lineSeries;
                }

                if (appearance.LineAppearance.FillArea) {

                    // Two extra points close the area along the bottom of the outer bounds,
                    // bottom-right first and then bottom-left, so the outline runs along the curve
                    // from left to right and back along the bottom edge.
                    DataPoint[] area = new DataPoint[line.Length + 2];
                    area[area.Length - 1] = new DataPoint(this.OuterBound.Left, this.OuterBound.Bottom);
                    area[area.Length - 2] = new DataPoint(this.OuterBound.Right, this.OuterBound.Bottom);

                    for (int i = 0; i < line.Length; i++) {
                        area[i] = line[i];
                    }

                    // Draw a line for the area.
                    Polygon plgling = new Polygon(area);
                    plgling.PE = appearance.LineAppearance.PE;
                    plgling.splineTension = 0.5f;
                    plgling.flatBottom = true;

                    // generate the LineStyle for the Area
                    plgling.lineStyle = new LineStyle(appearance.LineAppearance.StartStyle,
                        appearance.LineAppearance.EndStyle,
                        appearance.LineAppearance.DrawStyle);

                    plgling.Row = plgling.Column = 0;
                    plgling.Layer = this;
                    plgling.Path = "";
                    plgling.Value = 0;
                    plgling.Visible = true;
                    plgling.Chart = ChartType.HistogramChart;
                    plgling.Caps = PCaps.Skin | PCaps.HitTest | PCaps.Tooltip;

                    // The area goes into the scene ahead of the bars.
                    scene.Add(plgling);
                    scene.AddRange(barEntries.ToArray());
                }
                else
                {
                    // Without fill, the bars are added first and the polyline after them.
                    scene.AddRange(barEntries.ToArray());
                    Polyline plgling = new Polyline(line);
                    plgling.PE = appearance.LineAppearance.PE;
                    plgling.splineTension = 0.5f;

                    // generate the LineStyle for the line
                    plgling.lineStyle = new LineStyle(appearance.LineAppearance.StartStyle,
                        appearance.LineAppearance.EndStyle,
                        appearance.LineAppearance.DrawStyle);

                    plgling.Row = plgling.Column = 0;
                    plgling.Layer = this;
                    plgling.Path = String.Empty;
                    plgling.Value = 0;
                    plgling.Visible = true;
                    plgling.Chart = ChartType.HistogramChart;
                    plgling.Caps = PCaps.Skin | PCaps.HitTest | PCaps.Tooltip;

                    scene.Add(plgling);
                }
            }
            else
                scene.AddRange(barEntries.ToArray());
        }



        /// <summary>
        /// Check to see if the data is valid before entering the drawing cycle.
        /// </summary>
        protected override void ValidateDataForChart()
        {
            // Validation is left entirely to the base layer.
            base.ValidateDataForChart();
            return;
        }

        /// <summary>
        /// Gets a message describing why drawing failed.
        /// </summary>
        public override string GetDataInvalidMessage()
        {
            // The same fixed message is returned whatever the cause.
            string message = "Histogram Chart Error: You must provide at least one row and one numeric column.";

            return message;
        }



        #endregion


        #region Private Methods

        /// <summary>
        /// Returns the largest count in a non-generic sorted list, or 0 when it is empty or every
        /// count is 0 or below. Each value must be a boxed int for the cast to succeed.
        /// </summary>
        int GetLargestTotal(SortedList list)
        {
            int largest = 0;
            // obtain the largest sum
            foreach (DictionaryEntry pair in list)
            {
                if ((int)pair.Value > largest)
                    largest = (int)pair.Value;
            }
            return largest;
        }

        /// <summary>
        /// For this layer only, the Histogram data is actually gotten
        /// when the casing is drawn. This allows it to inspect the
        /// Axis information and other appearances to build the data.
        /// </summary>
        internal void InitializeChartData()
        {
            // Gets one row with one double column per bin, in key order.
            DataTable histogramTable = new DataTable();   // holds the histogram data
            // Clearing first keeps repeated draws from adding the same values again.
            this.Bins.Clear();
            this.Data.Clear();
            HistogramChartAppearance app = this.GetAppearance() as HistogramChartAppearance;
            Infragistics.UltraChart.Data.Series.SeriesCollection seriesCol = this.component.GetChartAppearance(ChartAppearanceTypes.Series) as Infragistics.UltraChart.Data.Series.SeriesCollection; 
            // A valid ColumnIndex narrows the series to the one at that index; Clear and Add act
            // on the Clone result.
            if (app != null && app.ColumnIndex >= 0 && app.ColumnIndex < seriesCol.Count) 
            {
                seriesCol = seriesCol.Clone();

                ISeries keepThisOne = seriesCol[app.ColumnIndex];
                seriesCol.Clear();
                seriesCol.Add(keepThisOne);
            }

            // Series data is used when present; otherwise values are read from the chart's data
            // grid.
            if (seriesCol != null && seriesCol.Count > 0) 
            {
                ISeries[] series = seriesCol.ToArray();
                for (int i = 0; i < series.Length; i++) 
                {
                    ISeries currentSeries = series[i];
                    // Series that are not numeric contribute nothing.
                    NumericSeries numSeries = currentSeries as NumericSeries;
                    if (numSeries != null)
                    {
                        foreach (NumericDataPoint entry in numSeries.Points) // cast down to NumericDataPoint
                        {
                            // now build the row
                            this.Data.Add(entry.Value); // add data

                            // At this stage each distinct value is its own bin, so 3, 3, 5 give
                            // {3: 2, 5: 1}. The numeric-axis step below can replace these bins.
                            double binValue = entry.Value;

                            // Bin the sets into their groups
                            if (!this.Bins.ContainsKey(binValue))
                            {
                                this.Bins.Add(binValue, 1);
                            }
                            else
                            {
                                this.Bins[binValue] = this.Bins[binValue] + 1;
                            }
                        }
                    }
                }
            }
            else
            {
                // Without series, every cell of every row is binned unless ColumnIndex selects one
                // column.
                for (int i = 0; i < this.data.GetRowCount(); i++)
                {
                    for (int j = 0; j < this.data.GetColumnCount(); j++)
                    {
                        double binValue;

                        if (app != null && app.ColumnIndex >= 0 && app.ColumnIndex < this.data.GetColumnCount()) 
                        {
                            binValue = Convert.ToDouble(this.data.GetObjectValue(i, app.ColumnIndex));
                            // Pushing j to the column count ends the inner loop, so only one value
                            // is read per row.
                            j = this.data.GetColumnCount();
                        } 
                        else 
                        {
                            binValue = Convert.ToDouble(this.data.GetObjectValue(i,j));
                        }
                        this.Data.Add(binValue); // add data

                        // Bin the sets into their groups
                        if (!this.Bins.ContainsKey(binValue))
                        {
                            this.Bins.Add(binValue, 1);
                        }
                        else
                        {
                            this.Bins[binValue] = this.Bins[binValue] + 1;
                        }
                    }
                }
            }

            // With no values, Bins and Data stay empty and HistogramData and LineData are not
            // reassigned. FillSceneGraph then draws no bars and skips the curve.
            if (this.Data.Count == 0)
                return;

            // Sort the Data to make life easier
            this.Data.Sort();

            // A string axis keeps the distinct-value bins; a numeric X axis replaces them with
            // fixed-width intervals.
            if (app != null && !app.ColumnAppearance.StringAxis) {
                // Sorting makes the first and last entries the minimum and maximum.
                double min = Convert.ToDouble(this.Data[0]);
                double max = Convert.ToDouble(this.Data[this.Data.Count - 1]);
                AxisAppearance xAppearance = null;
                Axis xAxis = this.Grid["X"] as Axis;

                if (xAxis is NumericAxis) {
                    xAppearance = xAxis.GetAppearance() as AxisAppearance;
                    xAppearance.SetNoUpdate(true);

                    // Labels are switched to show data values unless a custom format is set.
                    if (xAppearance.Labels.ItemFormat != AxisItemLabelFormat.Custom) {
                        xAppearance.Labels.ItemFormat = AxisItemLabelFormat.DataValue;
                    }

                    xAppearance.SetNoUpdate(false);
                }

                // xAppearance is set only when X is a NumericAxis; otherwise the distinct-value
                // bins are kept.
                if (xAppearance != null) {

                    // Use range and tick settings for Numeric axes to adjust min and max to give
                    // clean numbers
                    if (xAppearance.RangeType == AxisRangeType.Custom) {
                        min = xAppearance.RangeMin;
                        max = xAppearance.RangeMax;

                        // An inverted custom range collapses to a single point, which produces no
                        // bins.
                        if (min > max) {
                            min = max;
                        }
                    } 
                    
                    // BinSize is not reset in this method, so a tick style other than these two
                    // keeps the width from the previous call.
                    switch (xAppearance.TickmarkStyle) {
                        case AxisTickStyle.DataInterval:
                            BinSize = xAppearance.TickmarkInterval;
                            break;
                        case AxisTickStyle.Percentage:
                            if (xAppearance.TickmarkPercentage != 0) {
                                // For example, a range of 0 to 50 at 10 percent gives bins 5 wide.
                                BinSize = (max - min) * xAppearance.TickmarkPercentage / 100.0;
                            } else {
                                BinSize = 1;
                            }
                            break;
                    }

                    // A zero width becomes 1 so the bin loop can advance.
                    if (BinSize == 0) {
                        BinSize = 1;
                    }
                    
                    this.Bins.Clear();
                    // Bin keys run min, min + BinSize, … while below max; 0 to 50 by 5 gives keys
                    // 0 through 45, 10 bins.
                    for (double i = min; i < max; i += BinSize) {
                        this.Bins.Add(i, 0);
                    }

                    if (this.Bins.Count > 0) {
                        for (int i = 0; i < this.Data.Count; i++) {
                            double y = Convert.ToDouble(this.Data[i]);
                            if (y < min)
                                continue;
                            // Bin index is floor((y − min) / BinSize), clamped to the last bin.
                            // With min 0 and width 5, y = 12 lands in bin 2 (key 10), and y = 50
                            // gives 10, clamped to 9 (key 45). Values below min were skipped
                            // above.
                            int index = (int)Math.Min(this.Bins.Count - 1, Math.Floor((Math.Abs(y - min) / BinSize)));
                            double key = this.Bins.Keys[index];
                            this.Bins[key] = this.Bins[key] + 1;
                        }
                    }
                }
            }

            // For the data points, use the sorted list of values to make life a little easier
            if (this.Bins.Count > 0) {
                // Counts are placed by each key's index so the row lines up with the columns added
                // in the same loop.
                object[] table = new object[this.Bins.Count];

                // build the data table
                foreach (KeyValuePair<double, int> pair in this.Bins)
                {
                    // Column names are the bin keys as text.
                    histogramTable.Columns.Add(pair.Key.ToString(), typeof(double));
                    table[this.Bins.IndexOfKey(pair.Key)] = pair.Value;
                }
                histogramTable.Rows.Add(table);
            }

            // go get interfaces for the tables

            this.HistogramData = new DataTableToChartAdapter(histogramTable);

            if (this.Data.Count > 0) {

                // The curve range is reset to the data extremes; FillSceneGraph may replace it
                // with the X2 axis range.
                this.LineMin = Convert.ToDouble(this.Data[0]);
                this.LineMax = Convert.ToDouble(this.Data[this.Data.Count - 1]);

                // Clear lineseries if no info.
                if (this.LineMin == this.LineMax) {
                    this.LineData = null;
                    return;
                }

                double a = this.Data.Count;

                // Average the data set
                double sum = 0;
                for (int i = 0; i < a; i++) {
                    sum += (double)this.Data[i];
                }
                // Arithmetic mean of all collected values, duplicates included.
                this.Mean = sum / a;

                // Standard Deviation for the bunch
                double sum2 = 0;
                for (int i = 0; i < a; i++) {
                    sum2 += Math.Pow((double)this.Data[i] - this.Mean, 2);
                }
                // Population standard deviation, dividing by n; for 2, 4 and 6 the mean is 4, the
                // squared deviations sum to 8, and √(8/3) ≈ 1.633.
                this.StdDev = Math.Sqrt(sum2 / a);

                // Y - Height of the peak of our distribution
                this.LinePeak = 1 / (this.StdDev * Math.Sqrt(2 * Math.PI));

                // A non-null LineData is one of the conditions FillSceneGraph checks before
                // drawing the curve.
                this.LineData = new IListToChartAdapter(this.Data);
            }
        }

        #endregion

        #region ChartLayer Implementations

		/// <summary>
		/// A Histogram Layer draws Histogram Charts.
		/// </summary>
		/// <returns>The appearance used by this layer.</returns>
		public override ChartAppearance GetAppearance() {
			// An appearance supplied through the base layer takes precedence.
			ChartAppearance appearance = base.GetAppearance ();
			
			if (appearance != null) return appearance;

			
			// Otherwise the component's histogram appearance is used; the direct cast throws if
			// that object is of another type.
			return (HistogramChartAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Histogram);
		}

        #endregion
    }
}
