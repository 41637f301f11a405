namespace Infragistics.UltraChart.Core.Layers {
	using System;
	using System.Diagnostics;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Core.Primitives;
	using System.Drawing;
	using System.Collections;
	using Infragistics.UltraChart.Data.Series;
	using System.Collections.Generic;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Shared.Events;
	using Infragistics.UltraChart.Data;
	using System.Runtime.InteropServices;

	

	/// <summary>
	/// SteplineChartLayer class.
	/// </summary>
	[ComVisible(true)]
	public class StepLineLayer : ChartLayer {
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="component">The Chart component to be drawn.</param>
		/// <param name="core">The calling core.</param>
		public StepLineLayer(IChartComponent component, ChartCore core) : base(component, core) {
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <param name="core">The core.</param>
		/// <param name="f">if set to <c>true</c> the area under the step line is filled.</param>
		public StepLineLayer(IChartComponent component, ChartCore core, bool f) : base(component, core) {
			this.fillIn = f;
		}


		NullHandling _nullHandler;
		/// <summary>
		/// Gets or sets the null handler.
		/// </summary>
		/// <value>The null handler.</value>
        protected virtual NullHandling nullHandler
        {
			get
			{
                return this._nullHandler;
			}
			set
			{
				this._nullHandler = value;
			}
		}

		/// <summary>
		/// Gets the appearance associated with this layer.
		/// </summary>
		/// <returns>Returns the appearance object for this layer.</returns>
		public override ChartAppearance GetAppearance()
		{
			ChartAppearance appearance = base.GetAppearance();
			if (appearance != null)
				return appearance;
			// With no explicit appearance, the filled variant uses the Area settings and the plain
			// variant uses the Line settings.
			if (this.fillIn)
				return ChartComponent.GetChartAppearance(ChartAppearanceTypes.Area);
			else
				return ChartComponent.GetChartAppearance(ChartAppearanceTypes.Line);
		}

		/// <summary>
		/// Validates the data to ensure validity.
		/// </summary>
		protected override void ValidateDataForChart()
		{
            // We should consider series collections as well.
            //
            SeriesCollection multiSeries = this.data as SeriesCollection;
            if (multiSeries != null)
            {
                bool hasSeries = false;
                // there has to be at least one series
                foreach (ISeries series in multiSeries)
                {
                    // A series needs at least two points to count as drawable data, but one such
                    // series is enough to accept the whole collection.
                    if (series is NumericTimeSeries && series.GetPoints().Count > 1)
                    {
                        hasSeries = true;
                        break;
                    }
                }

                this.dataIsValid = hasSeries;
                return;
            }

            // Table data needs a DateTime first column, a numeric second column and at least one
            // row. The data must not be swapped, because rows are read as points.
            this.dataIsValid =
                this.data != null &&
                //column 0 must be time
                this.data.IsColumnDateTime(0) &&
                //column 1 must be a value
                this.data.IsColumnNumeric(1) &&
                //must be 2 columns
                this.data.GetColumnCount() > 1 &&
                //must have data for both of these or else its null data
                this.data.GetRowCount() > 0 &&
                //must not be transposed.
                !((DataAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Data)).SwapRowsAndColumns;
		}

		/// <summary>
		/// Returns the invalid data message.
		/// </summary>
		/// <returns></returns>
		public override string GetDataInvalidMessage()
		{
			if (!this.fillIn)
				return SR.GetString("SR_1032");
			return SR.GetString("SR_1033");
		}

		/// <summary>
		/// Fills the sceneGraph with scene objects.
		/// </summary>
		/// <param name="scene">The scene.</param>
		public override void FillSceneGraph(SceneGraph scene) {
            // Similar to the line chart we need to walk the series collection.
            // 
            // this is the column of the numeric value
            int DataColumn = 1;

            // this is the column of the date/time value
            int DateColumn = 0;

            ChartAppearance chartApp = this.GetAppearance();

            LineChartAppearance appear = chartApp as LineChartAppearance;
            AreaChartAppearance appear2 = chartApp as AreaChartAppearance;
            ChartTextCollection chartText = null;

            if (appear != null)
            {
                this.NullHandling = appear.NullHandling;
                chartText = appear.ChartText;
            }
            else if (appear2 != null)
            {
                this.NullHandling = appear2.NullHandling;
                chartText = appear2.ChartText;
            }


            // by default not to display missing values
            this.EmptyValues = false;

            // get the data appearance
            DataAppearance dataApp = this.component.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance;

            // Per the chart utility we should look for NumericTimeSeries in a
            // SeriesCollection.
            //
            SeriesCollection seriesCollection = this.data as SeriesCollection;
            ISeries summaryLine = null;
            int valueCount = 0;

            IProvideDataPoints dataPoints = null;
            PrimitiveCollection list = new PrimitiveCollection();

            if (seriesCollection != null)
            {
                // first make sure that there is a time series
                SeriesCollection temp = new SeriesCollection();

                foreach (ISeries series in seriesCollection)
                {
                    if (series is NumericTimeSeries)
                        temp.Add(series);
                }

                if (temp.Count > 0)
                {
                    int i = 0;

                    foreach (ISeries series in temp)
                    {
                        dataPoints = series.GetPoints();

                        if (dataPoints != null)
                        {
                            valueCount = dataPoints.Count;

                            // In series mode the running index is passed as the value column, so
                            // each series gets its own colour and column number on its points.
                            RenderTheLine(this.data, chartApp, i++, 
                                DateColumn, valueCount, dataPoints, series, list, dataApp);
                        }
                    }
                }
            }
            else
            {
                // Without a series collection, every row of the table is one point. Dates come
                // from column 0 and values from column 1.
                valueCount = this.data.GetRowCount();
                // Now render the lines
                RenderTheLine(this.data, chartApp, DataColumn, DateColumn, valueCount, dataPoints, summaryLine, list, dataApp);
            }

            // Finally, draw out the primitives
            scene.AddRange(list.ToArray());

            foreach (Primitive primitive in list)
            {
                Polyline line = primitive as Polyline;
                if (line != null)
                {
                    // Labels are placed only on polyline vertices, including the corners inserted
                    // for steps, and only where a ChartText entry matches the vertex's row and
                    // column.
                    foreach (DataPoint p in line.points)
                    {
                        for (int i = 0; i < chartText.Count; i++)
                        {
                            if (chartText[i].Match(p.Row, p.Column))
                            {
                                if (chartText[i].Visible)
                                    this.putText(p, scene, chartText[i]);
                            }
                        }
                    }
                }
            }
		}

		#region putText(DataPoint b1, SceneGraph scene, ChartTextAppearance chartTextAppearance)
		/// <summary>
		/// Places a point label in the scene.
		/// </summary>
		/// <param name="b1">The data point responsible for the text.</param>
		/// <param name="scene">The scene in which to draw the text.</param>
		/// <param name="chartTextAppearance">The text appearance that dictates how the text will look.</param>
        protected internal override void putText(DataPoint b1, SceneGraph scene, ChartTextAppearance chartTextAppearance)
		{
            base.putText(b1, scene, chartTextAppearance);

			string label = chartTextAppearance.ItemFormatString;

            // These environment keys feed the keyword substitution in ItemFormatString. Keys left
            // over from an earlier point stay set when this point has no value, data point or
            // series.
            this.ChartCore.Environment["ITEM_NUMBER"] = this.ChartCore.Environment["DATA_COLUMN"] = b1.Column;
            this.ChartCore.Environment["DATA_ROW"] = b1.Row;
            
            if (b1.Value != null)
				this.ChartCore.Environment["DATA_VALUE"] = b1.Value;
			if (b1.DataPoint != null) 
				this.ChartCore.Environment["ITEM_LABEL"] = b1.DataPoint.Label;
			if (b1.Series != null)
				this.ChartCore.Environment["SERIES_LABEL"] = b1.Series.Label;

            string strText = LabelFormatter.replaceKeywords(this.Core.Environment, label);
			LabelStyle ls = new LabelStyle();
			// Labels may extend past the plotting area rather than being cut off.
			ls.ClipText = false;
            ls.Font = chartTextAppearance.ChartTextFont;
            ls.FontColor = chartTextAppearance.FontColor;
            ls.VerticalAlign = chartTextAppearance.VerticalAlign;
            ls.HorizontalAlign = chartTextAppearance.HorizontalAlign;
			
			Text text = new Text(b1.point, strText, ls);
			scene.Add(text);
		}
		#endregion // putText

		#region RenderTheLine
		/// <summary>
		/// Renders the line.
		/// </summary>
		/// <param name="theData">The data.</param>
		/// <param name="chartApp">The chart appearance.</param>
		/// <param name="ValueColumn">The value column.</param>
		/// <param name="DateColumn">The date column.</param>
		/// <param name="pointCount">The point count.</param>
		/// <param name="dataPointProvider">The data point provider.</param>
		/// <param name="series">The series.</param>
		/// <param name="scene">The scene.</param>
		/// <param name="dataApp">The data application.</param>
        private void RenderTheLine(IChartData theData, ChartAppearance chartApp,
            int ValueColumn, 
            int DateColumn, 
            int pointCount, 
            IProvideDataPoints dataPointProvider, 
            ISeries series, 
            IList scene, 
            DataAppearance dataApp)
        {
			#region Data Member
			// determine min and max values for graphable data
			double minValue = dataApp.MinValue;
			double maxValue = dataApp.MaxValue;
			bool limitGraph = dataApp.UseMinMax;

			IAdvanceAxis horizontalAxis = (IAdvanceAxis)this.Grid["X"];
			IAdvanceAxis verticalAxis = (IAdvanceAxis)this.Grid["Y"];

            // Without both axes, no positions can be mapped, so the series is skipped.
            if (null == horizontalAxis || null == verticalAxis)
                return;
			#endregion // Data Member

			#region Chart Appearance
			// This layer can be used for stepchart and areachart
			LineCapStyle startCap;
			LineCapStyle endCap;
			LineDrawStyle ldstyle;
			int thickness;
			bool midpointAnchor;

            LineChartAppearance lineApp = chartApp as LineChartAppearance;
            AreaChartAppearance areaApp = chartApp as AreaChartAppearance;

            if (lineApp != null)
            {
                startCap = lineApp.StartStyle;
                endCap = lineApp.EndStyle;
                ldstyle = lineApp.DrawStyle;
                thickness = lineApp.Thickness;
                midpointAnchor = lineApp.MidPointAnchors;
            }
            else if (areaApp != null)
            {
                startCap = areaApp.LineStartCapStyle;
                endCap = areaApp.LineEndCapStyle;
                ldstyle = areaApp.LineDrawStyle;
                thickness = areaApp.LineThickness;
                midpointAnchor = areaApp.MidPointAnchors;
            }
            else
            {
                // we should not reach this point
                Debug.Assert(false, "Unhandled chart app - " + chartApp.GetType());
                // Defaults keep drawing possible if an appearance that is neither a line nor an
                // area type is passed.
                endCap = startCap = LineCapStyle.NoAnchor;
                ldstyle = LineDrawStyle.Solid;
                thickness = 1;
                midpointAnchor = false;
            }
            #endregion // Chart Appearance

			#region Point
			// create a collection to hold the data points, which will be passed to primitive later
			PrimitiveCollection points = new PrimitiveCollection();
			// Starting from the axis minimum means the first value is compared against the bottom
			// of the vertical axis.
			double lastvalue = (double)verticalAxis.Minimum;
			bool nullsPresent = false;
			
            // early exit case: no datapoints to graph
            if (pointCount < 1)
                return;

            // for each point in line, add data to points collection
			for (int i = 0; i < pointCount; i++) 
			{
				NumericTimeDataPoint thisPoint = null;
				// A provider can hold fewer points than pointCount. Missing entries, and the
				// no-provider case, are rebuilt from the table row instead.
				if(dataPointProvider != null && dataPointProvider.Count > i )		//Make sure the rendering doesn't blow up
					thisPoint = dataPointProvider[i] as NumericTimeDataPoint;

				if(thisPoint == null)		//Make sure the rendering doesn't blow up
				{
					thisPoint = new NumericTimeDataPoint();
                    // This is the fallback date when the cell is neither a DateTime nor parseable
                    // text.
                    thisPoint.TimeValue = DateTime.MinValue;
					object dateObject = theData.GetObjectValue(i, DateColumn);
                    object valueObject = theData.GetObjectValue(i, ValueColumn);

                    if (dateObject is DateTime)
                        thisPoint.TimeValue = (DateTime)dateObject;
                    else if (dateObject != null)
                    {
                        try
                        {
                            thisPoint.TimeValue = DateTime.Parse(dateObject.ToString());
                        }
                        catch (System.FormatException)
                        {
                            // value isn't valid
                            dateObject = null;
                        }
                    }

                    // A point is empty when either its date or its value cell is null, or its date
                    // could not be read.
                    thisPoint.Empty = dateObject == null || valueObject == null;
                    thisPoint.NumericValue = theData.GetValue(i, ValueColumn);
				}
				
				// check for emptiness - more rules
				if (thisPoint.Empty == true) 
				{
					// Zero marks the point and keeps plotting it at its stored value. DontPlot
					// drops the point entirely, so no corner is made for it. Both interpolation
					// modes also set nullsPresent so that InterpolatePrimitives runs after the
					// loop.
					switch (NullHandling) 
					{
						// ignore empty values
						case NullHandling.Zero:
                            EmptyValues = true;
                            break;

						case NullHandling.DontPlot:
                            // continue skips the range check and the lastvalue update for this
                            // row.
                            continue;
           
						case NullHandling.InterpolateSimple:
						case NullHandling.InterpolateCustom:
                            // mark for missing values
                            nullsPresent = true;
                            EmptyValues = true;
                            break;
					} // switch				
				} // if
				

				// With UseMinMax set, values equal to MinValue or MaxValue are excluded as well,
				// since both comparisons are strict. Excluded points are not plotted and do not
				// update lastvalue.
				if (!limitGraph || (thisPoint.NumericValue > minValue  && thisPoint.NumericValue < maxValue)) {
					// The first point (i is 0) always takes this branch regardless of its value.
					if (thisPoint.NumericValue != lastvalue && i > 0)
                    {
						// calculate horizontal and vertical pixel positions for center of bar
						int X = (int)horizontalAxis.Map(thisPoint.TimeValue);
						int Y = (int)verticalAxis.Map(thisPoint.NumericValue);

						DataPoint dp = new DataPoint(X, Y);
						dp.Caps = PCaps.HitTest | PCaps.Tooltip;
						dp.Value = thisPoint.NumericValue;
						dp.Row = i;
						dp.Column = ValueColumn;
						
                        dp.Chart = fillIn ? ChartType.AreaStepLine : ChartType.StepLine;
						dp.Layer = this;
						dp.DataPoint = thisPoint;
						dp.Series = series;

                        // Handle empty values here, otherwise the skin fails in FillSceneGraph
                        if (thisPoint.Empty)
                        {
                            // Empty points lose their value and keep only skin drawing. Labels and
                            // tooltips then show nothing for a value that was never supplied.
                            dp.Empty = true;
                            dp.Caps = PCaps.Skin; // NOTE: The text might be hittable but can't skin if this piece of code is executed
                            dp.Value = null;
                        }

                        
                        points.Add(dp);
					}
					else
					{
						DataPoint dp2 = new DataPoint(
                            (int)horizontalAxis.Map(thisPoint.TimeValue),
                            (int)verticalAxis.Map(thisPoint.NumericValue));
						dp2.Caps = PCaps.HitTest | PCaps.Tooltip;
						dp2.Value = thisPoint.NumericValue;
						dp2.Row = i;
						dp2.Column = ValueColumn;
						
                        dp2.Chart = fillIn ? ChartType.AreaStepLine : ChartType.StepLine;
						dp2.Layer = this;
						dp2.DataPoint = thisPoint;
						dp2.Series = series;

                        // Handle empty values here, otherwise the skin fails in FillSceneGraph
                        if (thisPoint.Empty)
                        {
                            dp2.Empty = true;
                            dp2.Caps = PCaps.Skin; // NOTE: The text might be hittable but can't skin if this piece of code is executed
                            dp2.Value = null;
                        }
						points.Add(dp2);
					}
                    // Only values that passed the range filter become the reference for the next
                    // comparison.
                    lastvalue = thisPoint.NumericValue;
				}
			}

            // interpolate primitves if interpolation is being used
			if (nullsPresent)
            {
				// The third argument is the array width of two, matching date and value per point.
				points = this.InterpolatePrimitives(points, typeof(object[]), 2);
			}

			// Everything was filtered out or dropped, so nothing is drawn for this series.
			if (points == null || points.Count == 0)
				return;

			// add perpindicular draw out points
			int lastYValue = ((DataPoint)points[0]).point.Y;
			// Before each data point after the first, insert a corner point at that point's X but
			// at the previous point's Y. This makes every change a horizontal run followed by a
			// vertical jump. Points with Y values 10, 30, 20 become (x0,10) (x1,10) (x1,30)
			// (x2,30) (x2,20).
			for (int i = 1; i < points.Count; i++)
            {
				DataPoint p = points[i] as DataPoint;

				if (p != null) {
					DataPoint newP = new DataPoint(p.point.X, lastYValue);
					newP.Empty = p.Empty;
					// The inserted corner takes the empty flag of the point it leads into.
					// BreakUpNulls then keeps the rising edge in the same run as that point.
					points.Insert(i, newP);
					lastYValue = p.point.Y;
					// Skip past the corner just inserted so that the next pass lands on the
					// following original point. Without this, the loop would keep inserting in
					// front of the same point.
					i++;
				}
			}

            // break up primitives per empty values, if null handling is not 'dontplot'
			PrimitiveCollection[] broken = BreakUpNulls((DataPoint[])points.ToArray(typeof(DataPoint)));

            // build the empty element appearance, if any
			EmptyAppearance emptyApp = null;
            if (nullsPresent)
            {
				emptyApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) 
                    as EmptyAppearance;
			}
					
            // break up any polylines that exceed axes bounds
			foreach(PrimitiveCollection subPoints in broken) {

				points = subPoints;
				if (points.Count > 0)
                {
					DataPoint[] converted = (DataPoint[]) points.ToArray(typeof(DataPoint));
				
					bool missingValues = false;
					if (nullsPresent)
                    {
						// calculating missing values 
						PrimitiveCollection newPoints = new PrimitiveCollection();
						for (int i = 0; i < converted.Length; i++)
                        {
							// Segments holding empty points are drawn with the empty appearance.
							// Only empty points that still carry a value, as interpolation can
							// supply, get a marker symbol.
							if (converted[i] == null || converted[i].Empty) {
								missingValues = true;

                                // there are cases where no value is set
								if (converted[i].Value != null) {
									DataPoint newDP = new DataPoint(converted[i].point);
									newPoints.Add(newDP);
								}
							}
						}

						// Markers are added only when the Empty appearance exists, which is looked
						// up only when interpolation is active.
						if (newPoints.Count > 0 && emptyApp != null) {
							PointSet ps;

                            // character or icon display per appearance
							if (emptyApp.PointStyle.Icon == SymbolIcon.Character)
							{
								ps = new PointSet((DataPoint[])newPoints.ToArray(typeof(DataPoint)), emptyApp.PointStyle.CharacterFont, emptyApp.PointStyle.Character);
							}
							else
							{
								ps = new PointSet((DataPoint[])newPoints.ToArray(typeof(DataPoint)), emptyApp.PointStyle.Icon, emptyApp.PointStyle.IconSize);
							}

							ps.PE = emptyApp.PointPE;

							scene.Add(ps);
						}
					}
                                        		
					
						
					LineStyle ls = new LineStyle(startCap, endCap, ldstyle);
                    ls.MidPointAnchors = midpointAnchor;

					// break up any polylines that exceed the graphing area boundary
					ArrayList arrayArrayList = new ArrayList();
					// Clamping changes the X and Y of the points in converted in place. The fill
					// polygon below is built from the same objects, so it follows the clamped
					// positions too.
					SplitPointArray(converted, horizontalAxis, verticalAxis, arrayArrayList);

					foreach (ArrayList arrayConverted in arrayArrayList) {
						Polyline polyline = new Polyline((DataPoint[])arrayConverted.ToArray(typeof(DataPoint)), ls);
						// Row and column come from the segment's first point so that the polyline
						// is matched with that data cell.
						if (converted.Length > 0 && converted[ 0 ] != null)
                        {
							polyline.Column = converted[ 0 ].Column;
							polyline.Row = converted[ 0 ].Row;
						}
						else
                        {
							polyline.Column = polyline.Row = 0;
						}
						polyline.Series = series;
						polyline.Chart = fillIn ? ChartType.AreaStepLine : ChartType.StepLine;
						Color missingOutlineColor = Color.Empty, missingFillColor = Color.Empty;

						if (missingValues && emptyApp != null) 
						{
							if (emptyApp.EnablePE) 
							{
								polyline.PE = emptyApp.PE;
							} 
							else 
							{
								// The colours come from the series' column, so missing-value
								// segments stay in the series colour when the empty PE is off.
								missingOutlineColor = ChartColorModel.getOutlineColor(0, ValueColumn, 0);
								missingFillColor = ChartColorModel.getFillColor(0, ValueColumn, 0);
								polyline.PE.Stroke = missingOutlineColor;
								polyline.PE.StrokeOpacity = missingOutlineColor.A;
								polyline.PE.Fill = missingFillColor;
								polyline.PE.FillOpacity = missingFillColor.A;
							}
							
							if (emptyApp.EnableLineStyle == true) 
							{
								polyline.lineStyle = emptyApp.LineStyle;
							} 
							else 
							{
								polyline.lineStyle = new LineStyle(startCap, endCap, ldstyle);
								polyline.lineStyle.MidPointAnchors = midpointAnchor;
							}
							polyline.Caps = PCaps.Skin;
						} 
						else 
						{
							// Inside pe color
							missingOutlineColor = ChartColorModel.getOutlineColor(0, ValueColumn, 0); 
							missingFillColor = ChartColorModel.getFillColor(0, ValueColumn, 0);
							polyline.PE = this.GetPE(
                                polyline, polyline.DataPoint, polyline.Series, false).Clone();
							polyline.PE.StrokeWidth = thickness;
							polyline.lineStyle = new LineStyle(startCap, endCap, ldstyle);
                            polyline.lineStyle.MidPointAnchors = midpointAnchor;
							polyline.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
						}
						
						polyline.Path = this.Path;
						// This replaces the Chart value set a few lines above with the core's
						// chart type.
						polyline.Chart = this.ChartCore.ChartType;
                        polyline.Layer = this;
                        polyline.HighLightLine = lineApp != null ? lineApp.HighLightLines : false;

						// Draw the line
						scene.Add(polyline);
						
						// Add areaChart sin under the line graph
						if (fillIn && arrayConverted == arrayArrayList[0]) {
							// add two matching points on the x-axis.
							// this will make the line graph into area chart fancy.
							DataPoint sub_max_dp = (DataPoint)points[points.Count - 1];
							DataPoint sub_min_dp = (DataPoint)points[0];
                            
							DataPoint max_dp = new DataPoint(sub_max_dp.point);
							max_dp.point.Y = (int)(verticalAxis.Map(verticalAxis.WindowMinimum));
                            max_dp.Layer = this;
							points.Add(max_dp);
							
							DataPoint min_dp = new DataPoint(sub_min_dp.point);
							min_dp.point.Y = (int)(verticalAxis.Map(verticalAxis.WindowMinimum));
                            min_dp.Layer = this;
							points.Add(min_dp);
							
							// The polygon takes the whole segment, not the split runs, so the
							// shaded area is one shape even when the line is split at the border.
							DataPoint[] buf = (DataPoint[])points.ToArray(typeof(DataPoint));
							Polygon sin = new Polygon(buf);
							if (buf.Length > 0 && buf[ 0 ] != null)
                            {
								sin.Column = buf[ 0 ].Column;
								sin.Row = buf[ 0 ].Row;
							}
							else
                            {
								sin.Column = sin.Row = 0;
							}
							sin.Series = series;
							// The fill shares the polyline's PE and line style, so the area
							// matches the line colour.
							sin.PE = polyline.PE;
							sin.lineStyle = polyline.lineStyle;
							sin.Caps = PCaps.Skin;
							sin.Path = this.Path;
							sin.Chart = this.ChartCore.ChartType;
							sin.Layer = this;
							// This overrides the row and column set just above with zero.
							sin.Column = sin.Row = 0;
							
							scene.Add(sin);

						}
					}
					// Clearing empties the current collection from broken once it has been drawn.
					points.Clear();
				}
			}

			#endregion // point
		}
        #endregion // RenderTheLine

		#region IsPointVisible(Rectangle rect, Point point)
		/// <summary>
		/// Determines whether the specified point location is within the specified rectangular bounds.
		/// </summary>
		/// <param name="point">The location being checked</param>
		/// <param name="axisX">The X-Axis</param>
		/// <param name="axisY">The Y-Axis</param>
		/// <returns></returns>
        bool IsPointVisible(Point point, IAdvanceAxis axisX, IAdvanceAxis axisY)
		{
			// The Y checks are reversed relative to X because the vertical axis maps its minimum
			// to the larger pixel value.
			return 
                (point.X >= axisX.MapMinimum) &&
				(point.X <= axisX.MapMaximum) && 
				(point.Y <= axisY.MapMinimum) &&
				(point.Y >= axisY.MapMaximum);
		}
		#endregion IsPointVisible(Rectangle rect, Point point)

		#region SplitPointArray(DataPoint[] points, IAdvanceAxis axisX, IAdvanceAxis axisY, ArrayList pointArrays)
		/// <summary>
		/// Splits a data points array into several arrays.
		/// </summary>
		/// <param name="points">The original data points array</param>
		/// <param name="axisX">The X-Axis</param>
		/// <param name="axisY">The Y-Axis</param>
		/// <param name="pointArrays">The ArrayList that will get the new arrays of data points</param>
        private void SplitPointArray(Infragistics.UltraChart.Core.Primitives.DataPoint[] points,
            IAdvanceAxis axisX,
            IAdvanceAxis axisY,
            ArrayList pointArrays)
        {
			ArrayList tempPointArray = new ArrayList();
			int index = 0;
			while (index < points.Length)
            {
				// Visible points go on the current run. An off-area point is clamped to the border
				// and ends the run. The next visible point, also clamped, starts a new one. A line
				// that leaves and re-enters the area is therefore drawn as separate polylines
				// along the border.
				if (IsPointVisible(points[ index ].point, axisX, axisY))
                {
					// If the point is visible then add it to the current data point array
					tempPointArray.Add(points[ index ]);
					index++;
				}
                else
                {
					// If the point isn't visible then move it into the visible region
					points[ index ].point.X = (int)Math.Min(Math.Max(axisX.MapMinimum, points[ index ].point.X), axisX.MapMaximum);
					points[ index ].point.Y = (int)Math.Min(Math.Max(axisY.MapMaximum, points[ index ].point.Y), axisY.MapMinimum);
					// Clamped points lose hit testing and tooltips so that a border position is
					// not reported as a real value.
					points[ index ].Caps = PCaps.None;    // pass this information on to the skin drawing code.
					tempPointArray.Add(points[ index ]);
					// A run with a single point cannot form a line, so it is dropped rather than
					// kept.
					if (tempPointArray.Count > 1)
                    {
						// If the data point array count is 2 or higher add it to the list of data point arrays
						pointArrays.Add(tempPointArray);
						tempPointArray = new ArrayList();
					}
                    else
                    {
						// If the data point array is 1 then clear it's contents
						tempPointArray.Clear();
					}
					
					// Move the index to the next point outside of the visible area
					while ((index + 1 < points.Length) && (!IsPointVisible(
                        points[ index + 1].point, axisX, axisY)))
                    {
						index++;
					}

					// Move the next point found inside the visible area just inside the window border and 
					//  add it to the data point array
					points[ index ].point.X = (int)Math.Min(Math.Max(axisX.MapMinimum, points[ index ].point.X), axisX.MapMaximum);
					points[ index ].point.Y = (int)Math.Min(Math.Max(axisY.MapMaximum, points[ index ].point.Y), axisY.MapMinimum);
					tempPointArray.Add(points[ index ]);

					// Move to the next point
					index++;
				}
			}
			// A trailing run is only kept when it has at least two points. A lone final point
			// produces no polyline.
			if (tempPointArray.Count > 1)
				pointArrays.Add(tempPointArray);
		}
		#endregion SplitPointArray(DataPoint[] points, IAdvanceAxis axisX, IAdvanceAxis axisY, ArrayList pointArrays)
		#region SetupDataFilter
		/// <summary>
		/// Sets up the data filter for subsequent drawings.
		/// </summary>
        public override void SetupDataFilter()
        {
            base.SetupDataFilter();

			// The x-axis date column is kept in the data filter so that each row still carries its
			// time value.
			IChartDataFilter filter = (IChartDataFilter)this.data;

			if (filter == null)
				return;

			// just filter out the x-axis column
			filter.IncludeColumn(0, true);
		}
		#endregion SetupDataFilter

		#region InterpolateValues
        /// <summary>
		/// Called to interpolate values.
		/// </summary>
		/// <param name="primitives">The primitives to interpolate.</param>
		/// <returns></returns>
        protected internal override Infragistics.UltraChart.Shared.Events.InterpolateValuesEventArgs InterpolateValues(Infragistics.UltraChart.Core.Primitives.PrimitiveCollection primitives, Type type, int arrayWidth)
        {
            return ChartLayer.InterpolateNumericTimeValues(primitives, type, this);
        }
		#endregion // InterpolateValues

		#region BreakUpNulls(DataPoint[] points)
		/// <summary>
		/// Splits the points into consecutive runs that are all empty or all non-empty. A run of
		/// empty points also gets the neighbouring non-empty point on each side, so its segment
		/// joins the solid line at both ends. The flags E E N N E give the runs [E E +N], [N N], [N
		/// +E +…].
		/// </summary>
		private PrimitiveCollection[] BreakUpNulls(DataPoint[] points)
        {
			int i = 0;
			int j = 0;
			PrimitiveCollection distinctPoints = new PrimitiveCollection();
			distinctPoints.AddRange(points);
			ArrayList arraylist = new ArrayList();
			while (i < points.Length)
            {
				PrimitiveCollection newCollection = new PrimitiveCollection();
				arraylist.Add(newCollection);
				bool bFlag1 = points[i].Empty;
				bool bFlag2 = false;

				while (!bFlag2)
                {
					// A run ends at the last point, or where the next point's empty flag differs
					// from this one.
					bFlag2 =
						(
						(i != points.Length - 1) && 
						(points[i].Empty != points[i + 1].Empty)
						)
						||
						(i == points.Length - 1);

					newCollection.Add(points[i]);
					i++;

				}

				// Add the last non empty value
				if (bFlag1)
                {
					// For the first run (j is 0) there is no earlier point to borrow, so only a
					// following point can be added.
					if (j > 0)
                    {
						// The position is taken from the untouched copy in distinctPoints, because
						// newCollection already starts at the run's first point. The point just
						// before it is the last non-empty value.
						int idx = distinctPoints.IndexOf(newCollection[0]) - 1;
						newCollection.Insert(0, points[idx]);
					}
					// When the empty run reaches the end of the data, there is no following point
					// to append.
					if (i < points.Length)
                    {
						newCollection.Add(points[i]);
					}
				}

				DataPoint[] checkPoints = new DataPoint[newCollection.Count];

				newCollection.CopyTo(checkPoints);

				j++;
			}
			return (PrimitiveCollection[])arraylist.ToArray(typeof(PrimitiveCollection));
		}

		/// <summary>
		/// stepline chart area this variable.
		/// </summary>
        bool fillIn;
        #endregion // BreakUpNulls
	}
}
