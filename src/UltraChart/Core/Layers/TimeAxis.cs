/*
 * Draws a date-and-time chart axis and forwards every range, window and mapping query to one
 * TimeRuler that holds all of its state. The interval-percentage, interval-count and
 * window-interval members keep nothing, because tick spacing comes from the AxisAppearance when
 * the axis is drawn. FillSceneGraph sets the axis end points, applies scroll and scale to the
 * ruler and picks a label format. It then either steps across the data window at a regular
 * interval or marks the dates found in the chart data, and finally passes the visible labels to
 * the base class's layout behaviors. ChalkIt and ChalkMinor place each mark; ChalkIt stores the
 * current date in the chart environment before its label keywords are replaced.
 */
namespace Infragistics.UltraChart.Core.Layers
{ 
    using System;
    using System.Collections;
    using System.Drawing;
    
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Infragistics.UltraChart.Core;
    using Infragistics.UltraChart.Core.Primitives;
    using Infragistics.UltraChart.Core.Util;
    using Infragistics.UltraChart.Data;
    using Infragistics.UltraChart.Data.Series;
    using Infragistics.UltraChart.Resources;
    using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Shared.Styles;
    
    /// <summary>
    /// A time-based axis whose range, window and mapping all live in the private ruler; the
    /// overrides below only read or write that ruler.
    /// </summary>
    [ComVisible(true)]
    public class TimeAxis : Axis
    {
		/// <summary>
		/// Converts an axis value to a double through the ruler, and InverseNumericOf below
		/// converts it back, so both conversions use the same scale.
		/// </summary>
		public override double NumericOf(object d_i)
		{
			return ruler.NumericOf(d_i);
		}

		public override object InverseNumericOf(double d_i)
		{
			return ruler.InverseNumericOf(d_i);
		}

		/// <summary>
		/// Index of the data column that holds dates; it is only read through DateColumn in the
		/// bar-chart branch of FillSceneGraph and defaults to the first column.
		/// </summary>
		int _dateColumn = 0;

        /// <summary>
        /// Owns the minimum, maximum, window, map range, ruler type, scroll and scale, so any
        /// change made through this axis goes straight into this object.
        /// </summary>
        TimeRuler ruler = new TimeRuler();

        /// <summary>
        /// A TimeAxis provides an axis based on DateTime values for each item in a ChartDataModel.
        /// </summary>
        /// <param name="component">The IChartComponent.</param>
        /// <param name="chartcore"></param>
        /// <param name="axisNumber">The origin this Axis represents.</param>
        public TimeAxis(IChartComponent component, Infragistics.UltraChart.Core.ChartCore chartcore, AxisNumber axisNumber) : base(component, chartcore, axisNumber) {}

        /// <summary>
        /// Interval for window ticks (percentage).
        /// </summary>
        public override double IntervalPercentageWindow 
        {
            get 
            {
                // Returns zero and ignores any value set, because regular tick spacing is read
                // from AxisAppearance.TickmarkInterval or TickmarkPercentage in FillSceneGraph.
                return 0.0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Interval for total range (percentage).
        /// </summary>
        public override double IntervalPercentageTotal 
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Interval that makes the window contain |n| ticks (count).
        /// </summary>
        /// <param name="n">Number of ticks to shoot for in window range.</param>
        public override void IntervalCountWindow(int n)
        {
        }
        
        /// <summary>
        /// Interval that read the range |n| times (count).
        /// </summary>
        /// <param name="n">Number of times to go over range.</param>
        public override void IntervalCountTotal(int n)
        {
        }

        /// <summary>
        /// Interval that ensures all items on the axis will be on
        /// screen.  Data window placed over data range accordingly.
        /// </summary>
        /// <param name="totalWidth">Total width of axis over which data_i should be visible.</param>
        /// <param name="itemWidth">Width of a single item.</param>
        public override void IntervalFit(double totalWidth, double itemWidth) 
        {
        }

        /// <summary>
        /// Tick Mark interval.  Always 0 for a time axis; setting it has no effect.
        /// </summary>
        public override object WindowInterval 
        {
            get 
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets and sets the minimum data value of this axis. Values will be coerced to accommodate the RulerType.
        /// </summary>
        public override object Minimum 
        {
            get 
            {
                return ruler.Minimum;
            }
            set 
            {
                ruler.Minimum = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the maximum data value of this axis. Values will be coerced to accommodate the RulerType.
        /// </summary>
        public override object Maximum 
        {
            get 
            {
                return ruler.Maximum;
            }
            set 
            {
                ruler.Maximum = value;
            }
        }

        /// <summary>
        /// Mapped origin of the axis.
        /// </summary>
        public override double MapMinimum 
        {
            get 
            {
                return ruler.MapMinimum;
            }
            set 
            {
                ruler.MapMinimum = value;
            }
        }
        
        /// <summary>
        /// Difference between the mapped start point and the MapMaximum.
        /// </summary>
        public override double MapRange 
        {
            get 
            {
                // Read-only here; it comes from the ruler's MapMinimum and MapMaximum, and
                // FillSceneGraph uses its absolute value to size the automatic tick count.
                return ruler.MapRange;
            }
        }

        /// <summary>
        /// Mapped destination of the axis.
        /// </summary>
        public override double MapMaximum 
        {
            get 
            {
                return ruler.MapMaximum;
            }
            set 
            {
                ruler.MapMaximum = value;
            }
        }

        /// <summary>
        /// Gets and sets the minimum data value to be displayed on this axis. Values will be coerced to accommodate
        /// the RulerType.
        /// </summary>
        public override object WindowMinimum
        {
            get 
            {
                return ruler.WindowMinimum;
            }
            set 
            {
                ruler.WindowMinimum = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the maximum data value to be displayed on this axis. Values will be coerced to accommodate
        /// the RulerType.
        /// </summary>
        public override object WindowMaximum
        {
            get
            {
                return ruler.WindowMaximum;
            }
            set
            {
                ruler.WindowMaximum = value;
            }
        }

        /// <summary>
        /// Width of data window.
        /// </summary>
        public override object WindowRange
        {
            get 
            {
                return ruler.WindowRange;
            }
        }

        /// <summary>
        /// Full data range.
        /// </summary>
        public override object TotalRange
        {
            get 
            {
                return ruler.TotalRange;
            }
        }

        /// <summary>
        /// Maps data point to graphical location (auto translated to pixel
        /// location on drawing).
        /// </summary>
        /// <param name="d_i">Data number to be mapped.</param>
        public override double Map(object d_i)
        {
            // The result is a double in mapped space; ChalkIt, ChalkMinor and the extra-label code
            // cut it to an int pixel x.
            return ruler.Map(d_i);
        }

        /// <summary>
        /// Maps graphical location to data point; used for hit-testing.
        /// </summary>
        /// <param name="m_i">Mapped value to be converted into data coordinates.</param>
        public override object MapInverse(double m_i) 
        {
            return ruler.MapInverse(m_i);
        }

        /// <summary>
        /// Is a certain value visible in the current data window?
        /// </summary>
        /// <param name="d_i">Data value to be mapped.</param>
        public override bool ItemVisible(object d_i) 
        {
            return ruler.ItemVisible(d_i);
        }

        /// <summary>
        /// Gets and sets the RulerType.
        /// </summary>
        public override NumericAxisType RulerType 
        {
            get 
            {
                return ruler.RulerType;
            }
            set 
            {
                ruler.RulerType = value;
            }
        }

        /// <summary>
        /// Returns the ChartAppearance for this Axis from the ChartComponent, or a default internal appearance.
        /// </summary>
        /// <returns>ChartAppearance</returns>
        public override ChartAppearance GetAppearance()
        {
            // The base appearance takes priority; only when it is null is an appearance fetched
            // from the component, using axisNumber as an index into the mapping table.
            ChartAppearance deflt = base.GetAppearance();
            if (deflt != null) return deflt;
            
            int i = (int) this.axisNumber;
            return component.GetChartAppearance(mapping[i]);
        }

        /// <summary>
        /// Every tick label shares this baseline, 8 pixels lower except on composite charts; for
        /// example, startPoint.Y 300 and LabelDy 5 give 313, or 305 on a composite chart.
        /// </summary>
        private int GetLabelsYLocation()
        {
            ChartType chartType = this.ChartCore.ChartType;
            int yAdjust = ( chartType == ChartType.Composite ) ? 0 : 8;

            return startPoint.Y + LabelDy + yAdjust;
        }

        #region FillSceneGraph

        /// <summary>
        /// Dump the axis into a PrimitiveCollection.
        /// </summary>
        /// <param name="scene">Collection of primitives comprising axis.</param>
        public override void FillSceneGraph(SceneGraph scene)
        {
            // With no scene, the axis end points are not set either.
            if (scene == null)
                return;

            // The end points come first because tick positions and GetLabelsYLocation read
            // startPoint.
            this.SetStartAndEndPoints();
            this.FillSceneGraphTime(scene);

            AxisAppearance app = (AxisAppearance)this.GetAppearance();
            TimeAxisAppearance tapp = app.TimeAxisStyle;

            // A MaxValue minimum paired with a MinValue maximum, or equal bounds, leaves no range,
            // so the method returns before scroll, scale, labels and layout are touched.
            if((Minimum.Equals(DateTime.MaxValue) && Maximum.Equals(DateTime.MinValue)) || Minimum.Equals(Maximum))
                return;

            ScrollScaleAppearance sapp = app.ScrollScale;
            // Scroll and scale reach the ruler before WindowMinimum and WindowRange are read
            // below, and before the visibility check, so a hidden axis still takes them.
            ruler.Scroll = sapp.Scroll;
            ruler.Scale = sapp.Scale;

            if (!app.Visible) return;
            MajorLabelStyle = app.Labels.LabelStyle;
            string labelFmtMajor = app.Labels.ItemFormatString;

            // Starting point of the regular stepping loop in continuous style; the other branches
            // overwrite it with data dates.
            DateTime current = (DateTime) WindowMinimum;

            AxisLabelInfoCollection itemLabels = new AxisLabelInfoCollection();

            // TIS is the window width in units of the tick interval type; weeks, months and years
            // use 7, 30 and 365 days. For example, a 60-day window with Months gives 2.0, and
            // NotSet or Ticks gives raw 100-nanosecond ticks.
            TimeSpan twr = (TimeSpan) WindowRange;
            double TIS;
            switch(app.TickmarkIntervalType)
            {
                case AxisIntervalType.Milliseconds:
                    TIS = twr.TotalMilliseconds;
                    break;
                case AxisIntervalType.Seconds:
                    TIS = twr.TotalSeconds;
                    break;
                case AxisIntervalType.Minutes:
                    TIS = twr.TotalMinutes;
                    break;
                case AxisIntervalType.Hours:
                    TIS = twr.TotalHours;
                    break;
                case AxisIntervalType.Days:
                    TIS = twr.TotalDays;
                    break;
                case AxisIntervalType.Weeks:
                    TIS = twr.TotalDays/7.0;
                    break;
                case AxisIntervalType.Months:
                    TIS = twr.TotalDays/30.0;
                    break;
                case AxisIntervalType.Years:
                    TIS = twr.TotalDays/365.0;
                    break;
                default:
                    TIS = twr.Ticks;
                    break;
            }
            

            // A plain item label gets a date format that suits the tick interval.
            if (labelFmtMajor == "<ITEM_LABEL>" || labelFmtMajor == "<DATA_VALUE>") 
            {
                AxisIntervalType intervalType;
                // With no interval type set, one is picked from the full Minimum and Maximum, not
                // the window.
                if (app.TickmarkIntervalType == AxisIntervalType.NotSet) 
                {
                    // Limit the number of ticks by the length of the axis and the label font height.
                    int numTicks = (int)(Math.Abs(this.MapRange) / (this.MajorLabelStyle.Font.Height * 1.2f));
                    numTicks = Math.Min(10, Math.Max(1, numTicks)); 

                    intervalType = DateTimeInterval.GetScale((DateTime)this.Minimum, (DateTime)this.Maximum, numTicks).IntervalType;
                } 
                else 
                {
                    intervalType = app.TickmarkIntervalType;
                }

                // The letters after the colon match .NET's standard DateTime specifiers: T long
                // time, t short time, g general date and short time, d short date. A NotSet result
                // keeps the plain keyword.
                switch (intervalType) 
                {
                    case AxisIntervalType.NotSet: break;
                    case AxisIntervalType.Ticks:
                    case AxisIntervalType.Milliseconds:
                    case AxisIntervalType.Seconds:
                        labelFmtMajor = "<ITEM_LABEL:T>";
                        break;
                    case AxisIntervalType.Minutes:
                        labelFmtMajor = "<ITEM_LABEL:t>";
                        break;
                    case AxisIntervalType.Hours:
                        labelFmtMajor = "<ITEM_LABEL:g>";
                        break;
                    case AxisIntervalType.Days:
                    case AxisIntervalType.Weeks:
                    case AxisIntervalType.Months:
                    case AxisIntervalType.Years:
                        labelFmtMajor = "<ITEM_LABEL:d>";
                        break;
                    default:
                        break;
                }

            }

            // A zero-width window ends drawing here, so no ticks, no labels and no layout
            // behaviors are applied.
            if(TIS == 0)
                return;

            if (tapp.TimeAxisStyle == RulerGenre.Continuous)
            {
                // Base the labels on the data window rather than the full data range.
                DateTime max = (DateTime)this.WindowMaximum;
                DateTime min = (DateTime)this.WindowMinimum;
                TimeSpan span = max.Subtract(min);

                long min_tint; // minor tick interval (ticks)
                // DataInterval treats TickmarkInterval as a raw tick count for this step;
                // otherwise the step is that percentage of the window. For example, 10 percent of
                // a 10-day window (8,640,000,000,000 ticks) is 864,000,000,000 ticks, one day.
                if (app.TickmarkStyle == AxisTickStyle.DataInterval)
                    min_tint = (long)Math.Round( app.TickmarkInterval );
                else // percentage
                    min_tint = (long)Math.Round(span.Ticks*app.TickmarkPercentage/100.0);

                // From here span is the step length, used for the minor mark at half a step and
                // for Percentage stepping.
                span = new TimeSpan(min_tint);

                // Marks a step that is tiny next to the window in interval units; for example, an
                // interval of 1 with Milliseconds over a 20,000 ms window gives 0.00005, so the
                // loop is skipped and no regular ticks are drawn.
                bool fuzzy = min_tint/TIS < .0001;
                DateTime previousMajorLabelItem = DateTime.MinValue;

                PrimitiveCollection labelsCol = new PrimitiveCollection();
                
                if ((min_tint > 0) && (!fuzzy))
                {
                    // The loop stops once the next tick is within 10 ticks (one microsecond) of
                    // the window maximum, so no tick is placed on the maximum itself; the extra
                    // label below can cover that spot.
                    TimeSpan epsilon = new TimeSpan(10);
                    DateTime wmaxTS = (DateTime)WindowMaximum;
                    while ( wmaxTS.Subtract(current) > epsilon )
                    {                  
                        // The step is passed so that ChalkIt can place a minor grid line halfway
                        // to the next tick.
                        ChalkIt(scene, current, labelFmtMajor, app, span, labelsCol, itemLabels);

                        ChalkMinor(scene, current.Add( new TimeSpan( span.Ticks/2 ) ), app);
                        
                        // Kept so that the free space after the last regular label can be measured
                        // once the loop ends.
                        previousMajorLabelItem = current;

                        // DataInterval and Smart advance by calendar units of TickmarkIntervalType
                        // using TickmarkInterval; Percentage, and an unset or Ticks interval type,
                        // advance by the computed span.
                        switch (app.TickmarkStyle)
                        {
                            case AxisTickStyle.DataInterval:
                            case AxisTickStyle.Smart:
                                switch (app.TickmarkIntervalType) 
                                {
                                    case AxisIntervalType.Milliseconds:
                                        current = current.AddMilliseconds(app.TickmarkInterval);
                                        break;
                                    case AxisIntervalType.Seconds:
                                        current = current.AddSeconds(app.TickmarkInterval);
                                        break;
                                    case AxisIntervalType.Minutes:
                                        current = current.AddMinutes(app.TickmarkInterval);
                                        break;
                                    case AxisIntervalType.Hours:
                                        current = current.AddHours(app.TickmarkInterval);
                                        break;
                                    case AxisIntervalType.Days:
                                        // If adding the days would pass DateTime.MaxValue, current
                                        // is set to MaxValue instead; the loop condition is then
                                        // false, because the window maximum minus MaxValue is
                                        // never positive.
                                        if (DateTime.Compare(current, DateTime.MaxValue.AddDays(-app.TickmarkInterval)) <= 0)
                                            current = current.AddDays(app.TickmarkInterval);
                                        else
                                            current = DateTime.MaxValue; // artificial termination.
                                        break;
                                    case AxisIntervalType.Weeks:
                                        // A week is seven days, so an interval of 2 moves current
                                        // forward 14 days.
                                        current = current.AddDays(7d*app.TickmarkInterval);
                                        break;
                                    case AxisIntervalType.Months:
                                        // Months and Years drop any fraction of the interval and
                                        // step at least one unit. For example, 1.5 steps one month.
                                        current = current.AddMonths(Math.Max(1, (int)app.TickmarkInterval));
                                        break;
                                    case AxisIntervalType.Years:
                                        current = current.AddYears(Math.Max(1, (int)app.TickmarkInterval));
                                        break;
                                    case AxisIntervalType.NotSet:
                                    case AxisIntervalType.Ticks:
                                    default:
                                        current = current.Add(span);
                                        break;
                                }
                                break;
                            case AxisTickStyle.Percentage:
                            default:
                                current = current.Add(span);
                                break;
                        }

                    }

                    #region Add Extra Label if space permits

                    // Runs only when this drawingStyle bit is set, the same bit that lets ChalkIt
                    // draw labels. It tries to add a label at the window maximum if the label fits
                    // in the pixels left after the last regular label.
                    if ((this.drawingStyle & 262144) > 0)
                    {
                        double xloc = this.Map(previousMajorLabelItem);
                        double xlast = this.Map(this.WindowMaximum);
                        double freeSpace = xlast - xloc;

						Hashtable env = this.ChartCore.Environment;

						// The environment must hold the window maximum before the keywords are
						// replaced, because ChalkIt left the last stepped date there.
						env["DATA_VALUE"] = env["ITEM_LABEL"] = this.WindowMaximum;

                        string maxLbl = LabelFormatter.replaceKeywords(env, labelFmtMajor);

                        SizeF maxSize = Platform.GetLabelSizePixels(maxLbl, this.MajorLabelStyle);
                        // For example, with the last label at x 420 and the maximum at x 500 there
                        // are 80 free pixels, so a 64-pixel-wide label is drawn and a 90-pixel one
                        // is not.
                        if (maxSize.Width < freeSpace)
                        {
                            // Unlike the labels placed by ChalkIt, this one is not shifted by
                            // LabelDx.
                            Point p = new Point((int)xlast, this.GetLabelsYLocation());
                            Text t = new Text( p, maxLbl, this.MajorLabelStyle);
                            scene.Add( t );
                            
                            // add the max label to the label column
                            labelsCol.Add( t );

                            // Recorded like the other labels so that ApplyLayoutBehaviors can
                            // treat it together with them.
                            AxisLabelInfo label = new AxisLabelInfo( );
                            label.ValueToMap = this.WindowMaximum;
                            label.TextPrimitive = t;
							if( this.ItemVisible(label.ValueToMap) )
								itemLabels.Add(label);
                        }
                    }

                    #endregion //Add Extra Label if space permits

                }
            

                #region Adjust label positions

                // Only x-axis labels collected in continuous style are adjusted; other styles
                // leave labelsCol empty.
                if (axisNumber == AxisNumber.X_Axis)
                {
                    // Tracks the largest distance by which any label's top rises above
                    // startPoint.Y + 4; for example, a label top at 298 with startPoint.Y 300
                    // gives 6.
                    int maxToNegativeTop = 0;

                    foreach (Text labelText in labelsCol)
                    {
                        if ( axisNumber == AxisNumber.X_Axis )// only worry about labels under the x axis.
                        {
                            if( labelText.GetActualBounds().Y < this.startPoint.Y + 4)
                            {
                                maxToNegativeTop = Math.Max(maxToNegativeTop, this.startPoint.Y + 4 - labelText.GetActualBounds().Y);
                            }
                        }
                    }

                    // Every label moves down by the same amount, so they stay level while all of
                    // them clear the axis line.
                    foreach (Text labelsToUpdate in labelsCol)
                    {
                        labelsToUpdate.bounds.Offset(0, maxToNegativeTop);
                    }
                }

                #endregion //Adjust label positions

            } 
            else 
            {		
                // In non-continuous style, marks go at the dates in the data instead of at regular
                // steps. Gantt data gets a major mark at the start and end of each time entry and
                // a minor mark at their midpoint.
                GanttDataAdapter gda = data as GanttDataAdapter;
                if (gda != null)
                {
                    foreach (GanttSeries series in gda.GanttData.Series)
                    {
                        foreach (GanttItem item in series.Items)
                        {
                            foreach (GanttTimeEntry delta in item.Times)
                            {
                                this.ChalkIt(scene, delta.Start, labelFmtMajor, app, TimeSpan.Zero, null, itemLabels);
                                // The midpoint is the average of the two tick counts; for example,
                                // starts at 100 ticks and ends at 300 ticks give 200.
                                DateTime minorTick = new DateTime((delta.Start.Ticks + delta.End.Ticks) / 2);
                                this.ChalkMinor(scene, minorTick, app);
                                this.ChalkIt(scene, delta.End, labelFmtMajor, app, TimeSpan.Zero, null, itemLabels);
                            }
                        }
                    }
                }
                else 
                {                    
                    // In a series collection, only NumericTimeDataPoint and GanttItem points give
                    // marks; any other point type is passed over.
                    SeriesCollection series = data as SeriesCollection;

                    if (series != null)
                    {
                        foreach ( ISeries iSeries in series )
                        {
                            IProvideDataPoints providePointsIntf = iSeries.GetPoints();
							int count = providePointsIntf.Count;
							for ( int i = 0; i < count; i++ )
							{
                                IDataPoint p = providePointsIntf[i];
                                if (p is NumericTimeDataPoint) {
                                    current = ((NumericTimeDataPoint)p).TimeValue;
									ChalkIt(scene, current, labelFmtMajor, app, TimeSpan.Zero, null, itemLabels);
								} else if (p is GanttItem) {
									GanttItem giap = (GanttItem)p;
									foreach (GanttTimeEntry delta in giap.Times) {
										ChalkIt(scene, delta.Start, labelFmtMajor, app, TimeSpan.Zero, null, itemLabels);
										DateTime minorTick = new DateTime((delta.Start.Ticks + delta.End.Ticks) / 2);
										ChalkMinor(scene, minorTick, app);
										ChalkIt(scene, delta.End, labelFmtMajor, app, TimeSpan.Zero, null, itemLabels);
									}
								}
							}
                        }
                    }
                    else 
                    {
                        // Plain data: bar charts read a date from DateColumn in each row (the loop
                        // variable indexes rows), and other chart types convert each column label
                        // to a date.
                        switch( this.ChartCore.ChartType )
                        {
                            case ChartType.BarChart:
                            case ChartType.HorizontalBarChart:
                                for (int col=0; col<data.GetRowCount(); col++) 
                                {
                                    current = (DateTime)data.GetObjectValue(col, this.DateColumn);
                                    ChalkIt(scene, current, labelFmtMajor, app, TimeSpan.Zero, null, itemLabels);
                                }
                                break;
                            default:
                                for (int col=0; col<data.GetColumnCount(); col++) 
                                {
                                    current = Infragistics.UltraChart.Data.Util.DateTimeFromObject( data.GetColumnLabel(col));
                                    // A column label whose conversion yields DateTime.MinValue
                                    // gets no mark.
                                    if ( current != DateTime.MinValue )
                                        ChalkIt(scene, current, labelFmtMajor, app, TimeSpan.Zero, null, itemLabels);
                                }
                                break;
                        }
                    }
                }
                
            }

			int spanH;

            // Scrollbar space is reserved for the label bounds when the scroll scale is shown or
            // when the scroll scene is being drawn.
            if (app.ScrollScale.Visible || scene == this.ChartCore.ScrollScene)
                spanH = this.GetScrollbarSpan(app);
            else
                spanH = 0;

            // itemLabels holds only labels whose dates passed ItemVisible, so layout behaviors
            // never see labels outside the window.
            this.ApplyLayoutBehaviors(this.GetLabelBounds(spanH), app, itemLabels, null );
            
        }

        #endregion //FillSceneGraph

		#region ChalkMinor

		/// <summary>
		/// Draws a minor mark without a label: a full grid line and/or a short tick at the mapped
		/// date, each under its own drawingStyle bit, and nothing at all unless bit 32768 is set.
		/// </summary>
		private void ChalkMinor( SceneGraph scene,
			DateTime minorItem,
			AxisAppearance app ) 
		{
			// Dates outside the current window get no mark.
			if( !this.ItemVisible(minorItem) )
				return;

			int x = (int)Map(minorItem);
			if ((drawingStyle & 32768) > 0) 
			{
				System.Drawing.Point p = new Point(0, 0);
				p.X= x;
					
				p.Y=startPoint.Y - 2;
				
				// The grid line runs from span_1 to span_2 and uses the minor grid style, color
				// and thickness.
				if ((drawingStyle & 512) > 0) 
				{
					Point start = new Point(p.X, this.span_1);
					Point end = new Point(p.X, this.span_2);
					Line l = new Line(start, end);
					l.lineStyle = minorGridLineStyle;
					l.PE.Stroke = this.minorGridLineColor;
					l.PE.StrokeOpacity = this.minorGridLineColor.A;
					l.PE.StrokeWidth = minorGridLineThickness;
					l.Path = Path;
					scene.Add(l);
				}

				if ((drawingStyle & 64) > 0) 
				{
					// p.Y is startPoint.Y - 2, so the tick spans from startPoint.Y - 5 to
					// startPoint.Y + 6; it takes the axis line color but the minor grid thickness.
					Point pt1 = new Point(p.X, p.Y-3);
					Point pt2 = new Point(p.X, p.Y+8);
					Line l = new Line(pt1, pt2);
					l.lineStyle = minorGridLineStyle;
					l.PE.Stroke = app.LineColor;
					l.PE.StrokeOpacity = app.LineColor.A;
					l.PE.StrokeWidth = minorGridLineThickness;
					l.Path = Path;
					scene.Add(l);
				}
			}
		}
		#endregion //ChalkMinor

		/// <summary>
        /// Display the Tick Mark for the current item as
        /// well as the modified label that accompanies it.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="item"></param>
        /// <param name="majorFmt"></param>
        /// <param name="app"></param>
        public void ChalkIt(SceneGraph scene, DateTime item, string majorFmt, AxisAppearance app)
        {
            // Public entry with no step: no mid-step minor grid line is drawn, and the label is
            // not collected for layout behaviors.
            this.ChalkIt(scene, item, majorFmt, app, TimeSpan.Zero);
        }

        /// <summary>
        /// Display the Tick Mark for the current item as
        /// well as the modified label that accompanies it.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="item"></param>
        /// <param name="majorFmt"></param>
        /// <param name="app"></param>
        /// <param name="delta"></param>
        public void ChalkIt(SceneGraph scene, DateTime item, string majorFmt, AxisAppearance app, TimeSpan delta)
        {
            // Passes null collections, so labels drawn through this overload are neither moved by
            // the x-axis adjustment nor given to ApplyLayoutBehaviors.
            this.ChalkIt( scene, item, majorFmt, app, delta, null, null );
        }

        /// <summary>
        /// Draws a major mark at item: grid line, short tick and label, each under its own
        /// drawingStyle bit. When a non-zero delta is given it also adds a minor grid line halfway
        /// to item + delta. Labels go into labelsCol and itemLabels when those are given.
        /// </summary>
        private void ChalkIt(SceneGraph scene, DateTime item, string majorFmt, AxisAppearance app, TimeSpan delta, PrimitiveCollection labelsCol, AxisLabelInfoCollection itemLabels )
        {
			Hashtable env = this.ChartCore.Environment;

			// The environment is written before the visibility test, so a hidden date is still the
			// last value left in DATA_VALUE and ITEM_LABEL.
			env["DATA_VALUE"] = env["ITEM_LABEL"] = item;

			if (!this.ItemVisible(item))
                return;

            int x = (int)Map(item);

            if ((drawingStyle & 32768) > 0) 
            {
                Point p = new Point(0, 0);
                p.X= x;
					
                p.Y=startPoint.Y - 2;
				
                // The major grid line spans span_1 to span_2 with the major grid style, color and
                // thickness.
                if ((drawingStyle & 256) > 0) 
                {
                    Point start= new Point(p.X, this.span_1);
                    Point end = new Point(p.X, this.span_2);
                    Line l = new Line(start, end);
                    l.lineStyle = majorGridLineStyle;
                    l.PE.Stroke = this.majorGridLineColor;
                    l.PE.StrokeOpacity = this.majorGridLineColor.A;
                    l.PE.StrokeWidth = majorGridLineThickness;
                    l.Path = Path;
                    scene.Add(l);
                }

                // The short tick spans from startPoint.Y - 5 to startPoint.Y + 6 in the axis line
                // color.
                if ((drawingStyle & 32) > 0) 
                {
                    Point pt1 = new Point(p.X, p.Y-3);
                    Point pt2 = new Point(p.X, p.Y+8);
                    Line l = new Line(pt1, pt2);
                    l.lineStyle = majorGridLineStyle;
                    l.PE.Stroke = app.LineColor;
                    l.PE.StrokeOpacity = app.LineColor.A;
                    l.PE.StrokeWidth = majorGridLineThickness;
                    l.Path = Path;
                    scene.Add(l);
                }

                // The label text comes from replacing keywords in majorFmt with the date stored
                // above; labelsCol receives it so the x-axis adjustment in FillSceneGraph can move
                // it.
                if ((drawingStyle & 262144) > 0) 
                {					
					// The label is placed at the labels' y location and shifted by LabelDx.
                    Text t = new Text(new Point(p.X + this.LabelDx, this.GetLabelsYLocation()), 
                        LabelFormatter.replaceKeywords(this.Core.Environment, majorFmt), MajorLabelStyle); 
                    t.Path = Path;
                    
                    if ( labelsCol != null ) labelsCol.Add( t );

                    scene.Add(t);

                    
                    // add the label info to the collection if the label is visible

                    if (itemLabels != null)
                    {
                        AxisLabelInfo label = new AxisLabelInfo();
                        label.ValueToMap = item;
                        label.TextPrimitive = t;
						if( this.ItemVisible(label.ValueToMap) )
							itemLabels.Add(label);
                    }
                }
				
                if (((drawingStyle & 512) > 0) && (delta != TimeSpan.Zero)) 
                {
                    int z = (int) Map( item.Add( new TimeSpan( delta.Ticks/2 ) ) );
                    Point start= new Point(z, this.span_1);
                    Point end = new Point(z, this.span_2);
                    Line l = new Line(start, end);
                    l.lineStyle = minorGridLineStyle;
                    l.PE.Stroke = this.minorGridLineColor;
                    l.PE.StrokeOpacity = this.minorGridLineColor.A;
                    l.PE.StrokeWidth = minorGridLineThickness;
                    l.Path = Path;
                    scene.Add(l);
                }
            }
        }

		/// <summary>
		/// Set internally to choose which column the bar-chart branch of FillSceneGraph reads dates
		/// from.
		/// </summary>
		internal int DateColumn
		{
			get { return _dateColumn; }
			set { _dateColumn = value; }
		}
	}
}
