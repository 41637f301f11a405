namespace Infragistics.UltraChart.Core.Layers
{
	using System;
	using System.Text;
	using System.Resources;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;

	using System.Runtime.InteropServices;

	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Shared;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Core.Primitives;

	
/// <summary>
/// The RadarLayer class is the main class for the Radar chart draw layer
/// </summary>
	[ComVisible(true)]
	public class RadarLayer : ChartLayer
	{
		private bool _zeroAligned;

		private bool ZeroAligned
		{
			get
			{
				return _zeroAligned;
			}
			set
			{
				_zeroAligned = value;
			}
		}

		//=========================================================================================
		/// <summary>
		/// Radar chart draw layer constructor 
		/// </summary> 
		/// <param name="component">The component that the chart layer to be initialized on.</param>
		/// <param name="chartcore">The ChartCore that the chart layer to be initialized on.</param>
		public RadarLayer(IChartComponent component, ChartCore chartcore):base(component,chartcore)
		{
		}

		//=========================================================================================
		/// <summary>
		/// The method is used to obtain the appearance of a specific chart
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			ChartAppearance result;
			result = base.GetAppearance();
			if (result != null)
				return result;
			return component.GetChartAppearance(ChartAppearanceTypes.Radar);
		}

		//=========================================================================================
		/// <summary>
		/// The method is the main part of the draw layer.  It adds the drawing to the seengraph of the chart 
		/// </summary>
		/// <param name="scene">The scene to add the chart drawing to</param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			RadarChartAppearance radarApp = (RadarChartAppearance)GetAppearance();
			// Set before any drawing, because the null-handling switches in DrawDataOfChart read
			// this value.
			this.NullHandling = radarApp.NullHandling;
			this.ZeroAligned = ((DataAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Data)).ZeroAligned;

			// Get the center of the chart
			Point center = new Point(outerBounds.X + outerBounds.Width / 2, outerBounds.Y + outerBounds.Height / 2);

			//Get the appearance of both axes
			AxisAppearance ayApp = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY);
			AxisAppearance axApp = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisX);

			NumericAxis axMain = new NumericAxis(component, this.Core,Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis, LinearAxisType.NumericData);
			axMain.SetData(this.data);
			axMain.Path = "Border.Title.Grid.Y";

			//
			//	Pre-calculate the radius of the radar chart, so that all strings can be shown
			//
			int inflation; //The inflation factor
			// A SpacingAroundChart of -1 means the margin is worked out from the widest category
			// label; any other value is used as it is.
			if (radarApp.SpacingAroundChart != -1)
				inflation = radarApp.SpacingAroundChart;
			else
			{
				int maxWidth = 0;//Declare a variable to store the max width of a label

				SeriesCollection seriesCol = this.data as SeriesCollection;
				if (axApp.Labels.Visible)
				{
					//Getting the width of a label
					if (seriesCol != null)
					{
						foreach (ISeries series in seriesCol)
						{
							NumericSeries ns = series as NumericSeries;
							if (ns != null)
							{
								foreach (NumericDataPoint ndp in ns.Points)
								{
									// The label format string is expanded against these
									// environment keys, so they must be set for each point before
									// replaceKeywords is called.
									this.ChartCore.Environment["DATA_VALUE"] = ndp.Value;
									this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
									this.ChartCore.Environment["ITEM_LABEL"] = ndp.Label;

									string contents = Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(this.Core.Environment, axApp.Labels.ItemFormatString);
									maxWidth = Convert.ToInt32(Math.Max((float)maxWidth, Platform.GetStringSizePixels(contents,axApp.Labels.Font).Width));
								}
							}
						}
					}
					else
					{
						for (int i = 0; i < this.data.GetColumnCount(); i++)
						{
							object contents = this.data.GetColumnLabel(i);
								
							this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
							this.ChartCore.Environment["ITEM_LABEL"] = contents;

							string s_contents = Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(this.Core.Environment, axApp.Labels.ItemFormatString);
							maxWidth = Convert.ToInt32(Math.Max((float)maxWidth, Platform.GetStringSizePixels(s_contents,axApp.Labels.Font).Width));
						}
					}
				}
				inflation = maxWidth;

				//To be on the safe side for pie scaling, we'll calculate
				double height = OuterBound.Height, width = OuterBound.Width;
				// When height is the smaller side and the sides differ by at least the label
				// width, the wider side already has room for labels, so only half the label width
				// is taken off the radius.
				if (Math.Min(height, width) == OuterBound.Height)
				{
					//Height is the limiting factor in scaling the width
					if (Math.Abs(OuterBound.Height - OuterBound.Width) >= inflation)
						inflation = inflation / 2;
				}
				// If the label width is larger than the whole chart, 15 pixels are used instead,
				// so the radius is not made negative.
				if (inflation > Math.Min(OuterBound.Height, OuterBound.Width))
					inflation = 15;
				//Take the smallest of the max width of the label or a quarter the size of chart
				inflation = Math.Min(inflation, OuterBound.Width / 4);
			}
			//Now we calculate the radius of the radar chart
			int radius = (int)(Math.Min(OuterBound.Width, OuterBound.Height) / 2.0 - inflation);

			//Get the max and min values
			double max, min;
			if (ayApp.RangeType == AxisRangeType.Custom)
			{
				min = ayApp.RangeMin;
				max = ayApp.RangeMax;
			}
			else
			{
				min = this.data.GetDataMin();
				max = this.data.GetDataMax();
				// When every value is positive and ZeroAligned is set, the scale starts at zero,
				// so the lengths of the spokes stay proportional to the values.
				if (min > 0.0 && ZeroAligned)
					min = 0.0;
			}

			double modulusSum = max;
			modulusSum	= GetRange(min,max);

			/* 
			Let's keep the following comment to explain.
			The purpose is to leave room between the center and the first tick so that when the
			axisline is stroked using a brush (with a line width), part of the line will not go
			below the center (the centroid of the polygon)
			We try get a rough estimate of how much we need to inflate 
			*/
			double resultInflation = 3d/2d; //This should more than suffice

			// Spoke ends are pushed out by resultInflation (1.5 here), so the clip polygon reaches
			// beyond the web and the stroked axis lines and data near the rim are not cut off.
			Point[] results = DrawRadialAxis(radius, center, radarApp, scene, axMain, axApp,resultInflation);
			// A polygon needs at least three vertices. With one or two categories the first spoke
			// end is repeated three times, which makes a degenerate polygon that clips everything,
			// so the data is hidden.
			if (results.Length == 1 || results.Length == 2)
			{
				Point[] nResult = new Point[3];
				nResult[0] = results[0];
				nResult[1] = results[0];
				nResult[2] = results[0];
				results = nResult;
			}

			GraphicsPath clipPath;
			GraphicsContext clipped;
			// Set the clipping region
			if (results.Length > 0)
			{
				clipPath = new GraphicsPath();
				clipPath.AddPolygon(results);
				clipPath.CloseFigure();
				clipped = new GraphicsContext();
				clipped.ClipPath = clipPath;
				scene.Add(clipped);
			}

			// If the axis type is smart, re-calculate the max, min anyway
			if (ayApp.TickmarkStyle == AxisTickStyle.Smart)
			{
				min = (double)axMain.Minimum;
				max = (double)axMain.Maximum;
				if (min > 0  && ZeroAligned &&
					axMain.RangeType != AxisRangeType.Custom)
				{
					min = 0;
					axMain.Minimum = 0;
				}
				modulusSum	= GetRange(min,max);
			}

			// Whether to draw grid line
			if (ayApp.MajorGridLines.Visible)
				DrawGridLine(radius, center, radarApp, scene, modulusSum, ayApp);

			//Finally, Draw the chart data.
			DrawDataOfChart(radius, center, radarApp, scene, modulusSum, max, min);

			// Every draw between the clip context and here is clipped to the spoke polygon.
			// Resetting the clip stops later layers in the scene being clipped as well.
			GraphicsContext clipEnd = new GraphicsContext();
			clipEnd.ResetClip();
			scene.Add(clipEnd);
		}
		
		//=========================================================================================
		/// <summary>
		/// A helper function to calculate the range
		/// </summary>
		/// <param name="min">The min value to use</param>
		/// <param name="max">The max value to use</param>
		/// <returns>The range</returns>
		private double GetRange(double min, double max)
		{
			// Gives the value span the radius has to cover. For min -20 and max 30 it returns 50;
			// for min 10 and max 30 it returns 20; for min 0 and max 30 it returns 30. When max is
			// at most zero the span is |max - min|, for example -40 to -10 gives 30.
			if (max <= 0)
			{
				return Math.Abs(max - min); 
			}
			if (min* max < 0)
			{
				return max + Math.Abs(min); 
			}
			if (min > 0)
			{
				return (max - min);
			}
			// Only reached when min is zero or below zero with max positive and min*max not
			// negative, which leaves min equal to zero, so the span is max.
			return max;

		}

		//=========================================================================================
		/// <summary>
		/// Drawing the radial axes
		/// </summary>
		/// <param name="radius">The radius for the chart</param>
		/// <param name="center">The center coordinate</param>
		/// <param name="radarApp">The appearance of the radar chart</param>
		/// <param name="scene">The scene to draw the chart in</param>
		/// <param name="axMain">The Y-axis</param>
		/// <param name="axisAppX">The x-axis appearance</param>
        /// <returns>The points making up the spokes of the radar chart</returns>
		public Point[] DrawRadialAxis(int radius, Point center, RadarChartAppearance radarApp, SceneGraph scene, NumericAxis axMain, AxisAppearance axisAppX)
		{
			return DrawRadialAxis(radius, center, radarApp, scene, axMain, axisAppX,1d);
		}
        /// <summary>
        /// Drawings for the radial spokes
        /// </summary>
        /// <param name="radius">The radius which the spokes should span</param>
        /// <param name="center">The center of the radar chart</param>
        /// <param name="radarApp">The radar appearance settings</param>
        /// <param name="scene">The drawing scene</param>
        /// <param name="axMain">The axis object used to draw the x-axis</param>
        /// <param name="axisAppX">The x-axis appearance settings</param>
        /// <param name="resultInflation">The inflation value for the result</param>
        /// <returns>The ending location of the spokes</returns>
		private Point[] DrawRadialAxis(int radius, Point center, RadarChartAppearance radarApp, SceneGraph scene, NumericAxis axMain, AxisAppearance axisAppX, double resultInflation)
		{
			//Get the number of categories
			int columnCount = this.data.GetColumnCount();

			//Create the array to store the points where the results of the charts should be connected to
			Point[] results = new Point[columnCount];

			//Calculate the overall increment
			double i = 360.0 / columnCount;
			//The angle to the y-axis starts off the center by 90 degrees
			double angle = -90;

			//Get the max and min of the data
			double max = this.data.GetDataMax();
			double min = this.data.GetDataMin();

			for (int j = 0; j < columnCount; j++)
			{
				//First draw the chart radii
				Point _mainEndPoint = Geometry.AngularToCartesian(center, radius, Geometry.DegreeToRadian(angle));

				//Set up all the value that are used in drawing each axis
				axMain.axisLineStart = center;
				axMain.axisLineEnd = _mainEndPoint;
				axMain.startPoint = center;
				axMain.endPoint = _mainEndPoint;
				//Cartesian location of the minimum
				axMain.MapMinimum = center.Y;
				//Cartesian location of the maximum
				axMain.MapMaximum = _mainEndPoint.Y;

				//Next calculate the last point to be linked on the perimeter
				Point result = Geometry.AngularToCartesian(center, radius*resultInflation, Geometry.DegreeToRadian(angle));
				results[j] = result;

				AxisAppearance ayApp = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY);
				if (ayApp.RangeType == AxisRangeType.Custom)
				{
					axMain.Minimum = ayApp.RangeMin;
					axMain.Maximum = ayApp.RangeMax;
				}
				else
				{
					axMain.Maximum = max;
					if (min > 0  && ZeroAligned && axMain.RangeType != AxisRangeType.Custom)
						axMain.Minimum = 0.0;
					else
						axMain.Minimum = min;
				}
				
				//Objects are passed by reference, so this will become the changed tickmark values if smart is ON
				axMain.addStyle(65536);
				AxisAppearance radialAxisApp = (AxisAppearance)axMain.GetAppearance();
				if (j > 0)
					axMain.setStyle(262144, false);
				else
				{
					// Ruler type and smart ticks are set up only on the first spoke. That pass may
					// change Maximum and Minimum, and the later spokes reuse the adjusted values.
					axMain.RulerType =	radialAxisApp.NumericAxisType;
					radialAxisApp.SmartAxisTickmarks(axMain);
					max = (double)axMain.Maximum;//get the new max
					min = (double)axMain.Minimum;//get the new min
				}
				// A logarithmic ruler cannot place zero, so a zero minimum is replaced by the
				// appearance's LogZero value.
				if ((double) axMain.Minimum == 0.0 && axMain.RulerType == NumericAxisType.Logarithmic)
					axMain.Minimum = radialAxisApp.LogZero;

				//Only show the scrollbar for the zero-th axis
				axMain.ShowScrollbar =  (j == 0);
					
				axMain.FillSceneGraph(scene, false);
              
				//Next draw the categories on the perimeter
				if (axisAppX.Labels.Visible)
				{					
					object content = this.data.GetColumnLabel(j);
                    Text t = new Text(_mainEndPoint, content.ToString());
                    //If this is the first item, move the bounds up by 5 for some vertical padding.
					if (j == 0)
                        t.bounds.Y -= 5;
					t.labelStyle.FontColor = axisAppX.Labels.FontColor;
					t.labelStyle.Font = axisAppX.Labels.Font;
 
					this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Axis;
					this.ChartCore.Environment["ITEM_LABEL"] = content;
                    string s_content = Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(this.Core.Environment, axisAppX.Labels.ItemFormatString);
					t.SetTextString(s_content);
                    // Labels on the right half (-90 to 90 degrees) are anchored at their near
                    // edge, so they grow away from the spoke. Labels on the left half are anchored
                    // at their far edge, and the spokes straight up and down are centred.
                    if (angle > -90 && angle < 90)
                        t.labelStyle.HorizontalAlign = StringAlignment.Near;
                    else if (angle == 90 || angle == -90)
                        t.labelStyle.HorizontalAlign = StringAlignment.Center;
                    else
                        t.labelStyle.HorizontalAlign = StringAlignment.Far;
                    if (angle > 0 && angle < 180)
                        t.labelStyle.VerticalAlign = StringAlignment.Near;
                    else if (angle == 0 || angle == 180)
                        t.labelStyle.VerticalAlign = StringAlignment.Center;
                    else
                        t.labelStyle.VerticalAlign = StringAlignment.Far;
					
                    Rectangle rect = t.GetActualBounds();
                    // The label bounds are shifted back inside OuterBound by whatever amount
                    // sticks out on each side. Alignment is then reset to centre, because the
                    // rectangle now already sits where it should.
                    int rightPad = Math.Max(0, rect.Right - OuterBound.Right);
                    int leftPad = Math.Max(0, OuterBound.Left - rect.Left);
                    int topPad = Math.Max(0, OuterBound.Top - rect.Top);
                    int bottomPad = Math.Max(0, rect.Bottom - OuterBound.Bottom);
					rect.Offset(leftPad - rightPad, topPad - bottomPad);
					t.labelStyle.VerticalAlign = t.labelStyle.HorizontalAlign = StringAlignment.Center;
					t.bounds = rect;
                    t.Path = this.Path;

					scene.Add(t);
				}
				angle += i;
			}
			return results;
		}

		//=========================================================================================
		/// <summary>
		/// The method to draw grid line for the chart
		/// </summary>
		/// <param name="radius">The drawing radius of the chart</param>
		/// <param name="center">The center coordinate of the chart Y</param>
		/// <param name="radarApp">The radar chart appearance</param>
		/// <param name="scene">The scene to be drawn in</param>
		/// <param name="modulusSum">The total scale value</param>
		/// <param name="axisApp">The Y-axis of the chart</param>
		public void DrawGridLine(int radius, Point center, RadarChartAppearance radarApp, SceneGraph scene, double modulusSum, AxisAppearance axisApp)
		{
			//Stores of the # of categories
			int columnCount = this.data.GetColumnCount();
			int rowCount = this.data.GetRowCount();
			// Returns early because 360/0 would give an infinite angle step, and with no rows
			// there is nothing to measure.
			if (columnCount == 0 || rowCount == 0)
				return;

			//Calculate the overall increment
			double i = (360.0 / columnCount);
			//The angle to the y-axis starts off the center by 90 degrees
			double angle = -90;


			// Five web rings are the default. With Percentage or Smart ticks the ring count is the
			// range divided by the interval, rounded up, and the interval is kept at 1 or more;
			// for example a range of 50 with interval 10 gives 5 rings.
			int nInterval =5;
			if (axisApp.TickmarkStyle == AxisTickStyle.Percentage ||
				axisApp.TickmarkStyle == AxisTickStyle.Smart)
			{
				if (axisApp.TickmarkInterval!=0.0)
					nInterval = (int)Math.Ceiling(modulusSum / Math.Max(axisApp.TickmarkInterval,1.0));
			}
			float circleIncrement = radius * 1f / nInterval;
			//Draw n web spider lines
			for (int k = 1; k <= nInterval; k++)
			{
				//Start the angle back from the center
				angle = -90;
				// Each ring starts at the top spoke and walks through columnCount segments, ending
				// back at -90 + 360 degrees, so the ring is closed.
				Point oldPoint = Geometry.AngularToCartesian(center, (float)(circleIncrement * k), Geometry.DegreeToRadian(angle));
				for (int j = 0; j < columnCount; j++)
				{
					angle += i;

					//Next point on the web
					Point currentPoint = Geometry.AngularToCartesian(center, (float)(circleIncrement * k), Geometry.DegreeToRadian(angle));

					//Now to draw the web segment
					Line line = new Line(oldPoint, currentPoint);

					line.PE.StrokeOpacity = axisApp.MajorGridLines.AlphaLevel;
					line.PE.Stroke = axisApp.MajorGridLines.Color;
					line.PE.StrokeWidth = axisApp.MajorGridLines.Thickness;
					line.lineStyle.DrawStyle = axisApp.MajorGridLines.DrawStyle;
                    line.Path = this.Path;
					scene.Add(line);
					oldPoint = line.p2;
				}
			}
		}

		//=========================================================================================
		/// <summary>
		/// Main method to draw the chart data for the radar chart
		/// </summary>
		/// <param name="radius">The drawing radius of the chart</param>
		/// <param name="center">The center coordinate of the chart Y</param>
		/// <param name="radarApp">The radar chart appearance</param>
		/// <param name="scene">The scene to be drawn in</param>
		/// <param name="modulusSum">The total scale value</param>
		/// <param name="max">The maximum value represented in the chart</param>
		/// <param name="min">The minimum value represented in the chart</param>
		public void DrawDataOfChart(int radius, Point center, RadarChartAppearance radarApp, SceneGraph scene, double modulusSum, double max, double min)
		{
			AxisAppearance ayApp = (AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY);
			//Stores no. of categories
			int columnCount = this.data.GetColumnCount();
			int rowCount = this.data.GetRowCount();
			if (columnCount == 0 || rowCount == 0)
				return;

			//Stores the overall increment
			double inc = (360.0 / columnCount);
			//Stores the angle that the y-axis starts of directly above the center = -90 degrees
			double angle = -90;
			
			// Pixels per data unit. Example: a radius of 110 over a span of 50 gives 2.2 pixels
			// per unit.
			double ratio = radius / modulusSum;
			double val = this.data.GetValue(0, 0);
		
			//Stores alphalevel of zeroth row
			Color col = ChartColorModel.getFillColor(0, 0, 0);
			int alphaLevel = col.A;

			//Take into consideration where zero pixel is
			double translation = 0;
			
			//If the chart begins from zero, then no translation is necessary, continue
			//If the range is custom, then translation is necessary because the range of the
			//chart may not begin at zero
			if (ayApp.RangeType == AxisRangeType.Custom || !ZeroAligned || min < 0)
			{
				translation = min * ratio;
			}
			SeriesCollection seriesCol = this.data as SeriesCollection;

			DataAppearance dataApp = (DataAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Data);

			//We're drawing row by rows (that is, all radii aren't the same length 
			//because the data sets aren't equal)
			for (int row = 0; row < rowCount; row++)
			{
				IProvideDataPoints points = null;
				ISeries series = null;

				if (seriesCol != null && seriesCol.Count > row)
				{
					series = seriesCol[row];
					points = series.GetPoints();
				}
				
				angle = -90;
				// One slot per category plus one extra, which repeats the first point and closes
				// the outline.
				DataPoint[] dataPoints = new DataPoint[this.data.GetColumnCount()+1];
				NumericDataPoint first = null;
				if (points != null)
				{
					// Series data sets the number of columns per row. min2 below keeps that count
					// within the array built from the table's column count.
					columnCount = points.Count;
					first = points[0] as NumericDataPoint;
				}
				
				if (first == null)
				{
					first = new NumericDataPoint();
					first.Value = this.data.GetValue(row,0);
				}

				Point start = Geometry.AngularToCartesian(center, ratio * first.Value - translation, Geometry.DegreeToRadian(angle));

				
				//Declare a variable to store the index of the current data point
				int count0 = 0;

				//Declare a variable to store whether this points has been simulated
				bool simulated = false;

				object dataValue = null;
				//We'll draw the data points, including the fifth connecting point one more later
				int min2 = Math.Min(columnCount, dataPoints.Length - 1);
				for (count0 = 0; count0 < min2; count0++)
				{
					NumericDataPoint ndp = null;

					if (points != null && points.Count > count0)
					{
						ndp = points[count0] as NumericDataPoint;

						if (ndp == null)
							continue;
						else if (ndp.Empty)
							dataValue = null;
						else
							dataValue = ndp.Value;
					}

					if (ndp == null)
					{
						ndp = new NumericDataPoint();
						ndp.Value = this.data.GetValue(row, count0);
						dataValue = this.data.GetObjectValue(row, count0);
						if (dataValue == null)
							ndp.Empty = true;
					}

					//Create the data points on a radius 
					dataPoints[count0] = new DataPoint(Geometry.AngularToCartesian(center, ratio * ndp.Value - translation, Geometry.DegreeToRadian(angle)));
					dataPoints[count0].Chart = this.ChartCore.ChartType;
					dataPoints[count0].Layer = this;
					dataPoints[count0].Column = count0;
					dataPoints[count0].Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
					dataPoints[count0].DataPoint = ndp;
					dataPoints[count0].Series = series;
					dataPoints[count0].Value = dataValue;

					//If the drawing style is set to Interpolate, simulate
					if (ndp.Empty)
					{
						dataPoints[count0].Empty = true;

						switch (this.NullHandling)
						{
							case NullHandling.DontPlot:
								dataPoints[count0] = null;
								angle += inc;
								// DontPlot leaves a null slot but still moves the angle forward,
								// so later points stay on their own spokes.
								continue;

							case NullHandling.Zero:
								break;

							case NullHandling.InterpolateSimple:
							case NullHandling.InterpolateCustom:
								simulated = true;
								this.EmptyValues = true;
								break;

							default:
								this.EmptyValues = true;
								break;
						}

						dataPoints[count0].Caps = PCaps.Skin;
					}

					dataPoints[count0].Row = row;
					angle += inc;

					// Points outside the data appearance's MinValue..MaxValue are dropped after
					// the angle has moved, so the spacing of the spokes is kept.
					if (dataApp.UseMinMax && (ndp.Value < dataApp.MinValue || ndp.Value > dataApp.MaxValue))
					{
						dataPoints[count0] = null;
					}
				}

				// The closing point uses the position of the first category. It is not re-scaled,
				// so it has to match dataPoints[0] for the outline to close cleanly.
				dataPoints[count0] = new DataPoint(start);
				dataPoints[count0].Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
				dataPoints[count0].Chart = this.ChartCore.ChartType;
				dataPoints[count0].Layer = this;
				dataPoints[count0].Column = 0;
				val = first.Value;

				dataPoints[count0].Series = series;

				dataPoints[count0].DataPoint = first;
				dataValue = this.data.GetObjectValue(row, 0);
				if (first.Empty)
				{
					dataValue =  null;
				}

				bool dataValueIsEmpty = (dataValue == null);
				dataPoints[count0].Value = dataValue;
				dataPoints[count0].Empty = dataValueIsEmpty;

				if (dataValueIsEmpty)
				{
					switch(this.NullHandling)
					{
						case NullHandling.Zero:
							break;

						case NullHandling.DontPlot:
							break;

						case NullHandling.InterpolateSimple:
						case NullHandling.InterpolateCustom:
							simulated = true;
							this.EmptyValues = true;
							break;

						default:
							this.EmptyValues = true;
							break;
					}
				}

				dataPoints[count0].Row = row;

				PrimitiveCollection interpolatedPrimitives = new PrimitiveCollection();

				//If we need to simulate the empty point, we need to return it to the centers,
				//because the DataPoint now contains interpolated data
				//We will connect the points in the first Polyline, so don't display the empty points just for display
				if (simulated)
				{
					for (int q1 = 0; q1 < dataPoints.Length; q1++)
					{
						if (dataPoints[q1] != null)
							interpolatedPrimitives.Add(dataPoints[q1]);
					}

					//We must perform reverse interpolation in order to draw the path of the radar chart correctly.
					interpolatedPrimitives = 
						this.InterpolatePrimitives(interpolatedPrimitives, typeof(Double), 1);
					dataPoints = (DataPoint[])interpolatedPrimitives.ToArray(typeof(DataPoint));

					angle = -90;
					for (int q1 = 0; q1 < dataPoints.Length; q1++)
					{
						if (dataPoints[q1] != null && dataPoints[q1].Value != null)
						{
							val = 0;
							double.TryParse(dataPoints[q1].Value.ToString(), System.Globalization.NumberStyles.Any, null, out val);
							// In this rebuild the translation is subtracted, as in the first pass,
							// so rebuilt positions match the first pass.
							dataPoints[q1].point = Geometry.AngularToCartesian(center, ratio * val - translation, Geometry.DegreeToRadian(angle));
						}
						angle += inc;
					}
				}


				//Dynamically break them up into groups of emptiness and non - emptiness
				PointSet[] psArray = BreakUpNulls(dataPoints);

				//Now draw the polylines
				for (int q1 = 0; q1 < psArray.Length; q1++)
				{
					PointSet pSet = psArray[q1];

					if (pSet == null || pSet.points == null || pSet.points.Length <= 0)
						continue;

					dataPoints = pSet.points;

					//Start the polygon from the top (north), and go in a clockwise direction till we meet the north again

					//Draw the line which connects each of the datapoints
					if (dataPoints.Length > 1)
					{
						Polyline pLine = new Polyline(dataPoints, new Shared.Styles.LineStyle());
						pLine.ClosedCurve = true;
						pLine.Row = pLine.Column = row;
						pLine.Series = series;

						EmptyAppearance eApp = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;
						// Slot 1 is the outline that runs through the empty points, so it takes
						// the Empty appearance when there is one.
						if (pSet.Empty && q1 == 1 && eApp != null)
						{
							if (eApp.EnablePE)
								pLine.PE = eApp.PE.Clone();
							else
								pLine.PE = this.GetPE(pLine, pLine.DataPoint, pLine.Series, true, radarApp);

							if (eApp.EnableLineStyle)
								pLine.lineStyle = eApp.LineStyle;
							else
								pLine.lineStyle.DrawStyle = radarApp.LineDrawStyle;

							//Skinning
							if (count0 < dataPoints.Length && dataPoints[count0] != null)
								dataPoints[count0].Caps = PCaps.Skin;
						}
						else
						{
							pLine.lineStyle.DrawStyle = radarApp.LineDrawStyle;
							pLine.PE = GetPE(pLine, pLine.DataPoint, pLine.Series, true, radarApp);
						}
						pLine.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
						pLine.Chart = this.ChartCore.ChartType;
						pLine.Layer = this;
						pLine.splineTension = radarApp.SplineTension;

						Polygon p = new Polygon(dataPoints);
						p.Series = series;

						if (dataPoints[0] != null)
						{
							pLine.DataPoint = dataPoints[0].DataPoint;
							p.DataPoint = dataPoints[0].DataPoint;
						}

						//If the fill isn't skinned, fill it with a color based on the level of alpha 
						//for that slice and plane
						Color fillColor = ChartColorModel.getFillColor(row, 0, 0);
						fillColor = Color.FromArgb(alphaLevel,fillColor.R,fillColor.G,fillColor.B);
						// Each row's default fill is more transparent than the one before,
						// dropping by 100/rowCount alpha and never below 0. With 4 rows that is
						// 255, 230, 205 and so on.
						alphaLevel -= 100/rowCount;
						alphaLevel = Math.Max(alphaLevel,0);

						if (pSet.Empty && eApp.EnablePE)
						{
							p.PE = eApp.PE.Clone();
							p.Caps = PCaps.Skin;
						}
						else
						{
							p.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
							p.PE.StrokeWidth = 1;

							// A paint element from GetPE takes the place of the alpha-stepped
							// fill, so fillColor is used only when GetPE returns null.
							if (pLine.PE != null)
								p.PE = pLine.PE;
							else
							{
								p.PE.Fill = fillColor;
								p.PE.FillOpacity = fillColor.A;
							}
						}

						//First we draw a fill which connects all the outermost points
						if (radarApp.ColorFill)
						{
							p.Path = this.Path;
							p.Chart = this.ChartCore.ChartType;
							p.Layer = this;
							p.Row = p.Column = row;
							p.splineTension = radarApp.SplineTension;
							scene.Add(p);
						}
						//Then we connect them with lines

						pLine.lineStyle.EndStyle = radarApp.LineEndCapStyle;
						pLine.lineStyle.MidPointAnchors = radarApp.MidPointAnchors;

						pLine.Path = this.Path;
						scene.Add(pLine);
					}

					// Markers for the empty points are added only when those points were
					// interpolated.
					if (simulated && pSet.Empty && q1 == 2)
						scene.Add(pSet);
				}
			}
		}

		//=========================================================================================
		/// <summary>
		/// Method to dynamically create the independent pointsets containing both null and 
		/// non - null subsets
		/// </summary>
		/// <param name="points">The points to analyze/group</param>
		/// <returns>The PointSet array</returns>
		private PointSet[] BreakUpNulls(DataPoint[] points)
		{
			PrimitiveCollection total = new PrimitiveCollection();
			PrimitiveCollection usable = new PrimitiveCollection();
			PrimitiveCollection empties = new PrimitiveCollection();
			//Add the total stuff
			int itemCount;
			for (itemCount = 0; itemCount < points.Length; itemCount++)
			{
				if (points[itemCount] != null)
					total.Add(points[itemCount]);
			}

			//Add the usable non - empties
			for (itemCount = 0; itemCount < points.Length; itemCount++)
			{
				if (points[itemCount] != null)
				{
					if (points[itemCount].Empty == false)
						usable.Add(points[itemCount]);
					else
						empties.Add(points[itemCount]);
				}
			}

			//If there are some null things, break it up. 
			PointSet pointSet = new PointSet((DataPoint[])usable.ToArray(typeof(DataPoint)),SymbolIcon.None,SymbolIconSize.Small);
			PointSet totalSet= null;
			PointSet emptySet = null;

			//Add all that we must display if we can't display all the data
			if (total.Count != usable.Count)
			{
				// The total set is built from the raw array, not from total, so any null slots in
				// it are kept.
				totalSet = new PointSet((DataPoint[])points,SymbolIcon.None,SymbolIconSize.Small);
				totalSet.Empty = true;
			}
			if(empties.Count >0)
			{
				emptySet = GetEmptyPointSet((DataPoint[])empties.ToArray(typeof(DataPoint)));
			}

			PointSet[] returnValue = new PointSet[3];
			returnValue[0] = pointSet;
			returnValue[1] = totalSet;
			returnValue[2] = emptySet;
			return returnValue;
		}
		
		#region Empty
		//=========================================================================================
		/// <summary>
		/// Method to return the empty pointset
		/// </summary>
		/// <param name="points">The empty points</param>
		/// <returns>The pointset for the empty points, or null</returns>
		protected virtual PointSet GetEmptyPointSet(DataPoint[] points)
		{
			PointSet emptySet = null;
			EmptyAppearance eApp = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;
			// An empty-point set is made only when empty-point markers are turned on. With Icon
			// None a character from PointStyle is drawn in place of an icon.
			if (eApp != null && eApp.PointStyle != null && eApp.EnablePoint)
			{
				if (eApp.PointStyle.Icon == SymbolIcon.None)
				{
					emptySet = new Infragistics.UltraChart.Core.Primitives.PointSet(points, eApp.PointStyle.CharacterFont, eApp.PointStyle.Character);
				}
				else
				{
					emptySet = new Infragistics.UltraChart.Core.Primitives.PointSet(points, eApp.PointStyle.Icon, eApp.PointStyle.IconSize);
				}
				if (eApp.EnablePE)
					emptySet.PE = eApp.PointPE;

				emptySet.Empty = true;
			}

			return emptySet;
		}
		#endregion
		private PaintElement GetPE(Primitive line, IDataPoint point, ISeries series, bool swapRowsAndColumns, RadarChartAppearance radarApp)
		{
			//Get all the information from the sequence, series, etc etc
			//and then pass it onto Style's BrushProcessor, which should return
			//the resulting PaintElement			
			PaintElement element = base.GetPE(line, point, series, swapRowsAndColumns).Clone();

			//Set the desired line thickness
			element.StrokeWidth = radarApp.LineThickness;

			return element;
		}

		//=========================================================================================
		/// <summary>
		/// A radian to degree converter which also forces the degree to a normalized range from 0 to 360 degrees
		/// </summary>
		/// <param name="theta">The radian to convert</param>
		/// <returns>The converted value</returns>
        public double RadianToDegree(double theta)
        {
            // Folds the result into the range 0 to 360 with both ends included; an input of 2π
            // stays at 360, not 0.
            double degree = theta * 180.0 / Math.PI;
            while (degree > 360) degree = degree - 360;
            while (degree < 0) degree = degree + 360;
            return degree;
        }
		
		//=========================================================================================
		/// <summary>
		/// Obsolete.  Use Geometry.DegreeToRadian instead
		/// </summary>
		[Obsolete("Please use Infragistics.UltraChart.Core.Util.Geometry.DegreeToRadian instead.")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public double DegreeToRadian(double degree)
		{
			return Geometry.DegreeToRadian(degree);
		}

		/// <summary>
		/// Returns a message that appears to the user when the current data 
		/// is out of range for this chart type
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			return SR.GetString("SR_1052");
		}
	}
}
