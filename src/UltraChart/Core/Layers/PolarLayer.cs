/*
 * Draws a polar chart layer by turning angle and magnitude values into points around a circle.
 * FillSceneGraph first works out a circular plot area (centre and radius) from the layer's outer
 * bounds. It uses the X axis as the angle axis and the Y axis as the magnitude axis. It then adds
 * magnitude grid circles, the magnitude axis, radial spokes with angle labels, and each series'
 * points, optional polygons or polylines, and chart text to the scene. Data comes either from a
 * SeriesCollection of XY series or from a table whose angle and magnitude columns are set in the
 * polar appearance, optionally split into series by a group-by column. The resolved centre and
 * radius persist in fields exposed by CenterResolved and RadiusResolved, so they reflect the
 * latest FillSceneGraph call.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Text;

	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;

	/// <summary>
	/// Core implementation/wrapping of a <b>PolarLayer</b>.
	/// </summary>
	/// <seealso cref="ScatterLayer"/>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PolarLayer : ScatterLayer
	{
		#region Private Members
		/// <summary>
		/// Pixel centre of the polar circle, recomputed from the outer bounds at the start of every
		/// FillSceneGraph; the (0,0) default is only seen before the first fill.
		/// </summary>
		private Point	_CenterResolved = new Point(0,0);
		/// <summary>
		/// Pixel radius of the outermost ring, recomputed on every fill; the value 100 is only seen
		/// before the first fill.
		/// </summary>
		private int		_RadiusResolved = 100;
		#endregion //Private Members

		#region Constructor
        /// <summary>
        /// Initializes a new PolarLayer.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="core"></param>
        public PolarLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core)
            : base(component, core)
        {
            // Random.Next excludes its upper bound, so the start icon ranges from firstIcon up to
            // but not including lastIcon, while the count below includes both ends; for icons
            // numbered 2 through 6 the start is 2 to 5 and the count is 5.
            this.randomStartIcon = (SymbolIcon)ChartCore.RANDOM.Next((int)this.firstIcon, (int)this.lastIcon);
            this.symbolIconCount = (int)this.lastIcon - (int)this.firstIcon + 1;
        }
		#endregion //Constructor	

		#region GetAppearance
        /// <summary>
        /// Returns a properly cast ChartAppearance.
        /// </summary>
        /// <returns></returns>
        public override ChartAppearance GetAppearance()
		{
			// The base appearance is kept only when it is already polar; otherwise the component's
			// polar appearance is fetched, and the explicit cast throws InvalidCastException if a
			// non-null object of another type comes back.
			ChartAppearance a = base.GetAppearance();
			if ( a != null && a is PolarChartAppearance )
			{
				return a;
			}

			return (PolarChartAppearance)component.GetChartAppearance( ChartAppearanceTypes.Polar );
		}

		#endregion //GetAppearance

		#region GetDataInvalidMessage

        /// <summary>
        /// Returns an error message indicating a problem with the data.
        /// </summary>
        /// <returns></returns>
        public override string GetDataInvalidMessage()
		{
			// The message text is looked up in the resource table under this key.
			return SR.GetString("SR_374");
		}
		#endregion //GetDataInvalidMessage

		#region Properties

		/// <summary>
		/// Returns the 2d cartesian center of the circle in pixels.
		/// </summary>
        /// <value></value>
        public System.Drawing.Point CenterResolved
		{
			get { return _CenterResolved;}
		}
		/// <summary>
		/// Returns the resolved radius of the Polar System
		/// </summary>
        /// <value></value>
        public int RadiusResolved
		{
			// The radius is already reduced for label space and any free-standing axis, so a point
			// at the magnitude maximum lands exactly this many pixels from the centre.
			get{ return _RadiusResolved;}
		}
		#endregion Properties

		#region FillSceneGraph
        /// <summary>
        /// Implementation interface between Core and wrapped public class's.
        /// </summary>
        /// <param name="scene"></param>
        public override void FillSceneGraph( SceneGraph scene )
		{
			#region Setup

			// Cleared on each fill and set again below whenever a null or empty value is zeroed or
			// interpolated.
			EmptyValues = false;

			PolarChartAppearance polarAppearance = (PolarChartAppearance)GetAppearance();
			// Cached on the layer because the row loop switches on this.NullHandling for every
			// point.
			NullHandling = polarAppearance.NullHandling;

			// X carries angles and Y carries magnitudes; missing axes are created here so later
			// code can use both without null checks.
			NumericAxis	Rad		= Grid["X"] as NumericAxis;
			NumericAxis	Mag = Grid["Y"] as NumericAxis;

			if (Rad == null)
				Grid["X"] = Rad = new NumericAxis( this.ChartComponent, this.ChartCore, AxisNumber.X_Axis, LinearAxisType.NumericData );
			if (Mag == null)
				Grid["Y"] = Mag = new NumericAxis( this.ChartComponent, this.ChartCore, AxisNumber.Y_Axis, LinearAxisType.NumericData );

			//Canvas is cartesian grid that represents a square the size of the outer bounds of a Polar System
            int size = Math.Min(this.outerBounds.Width / 2, this.outerBounds.Height / 2);
			// The circle fits the smaller half-dimension; for outer bounds of 400 by 300 at
			// (10,20), size and radius both start at 150.
			this._RadiusResolved = size;

			this._CenterResolved = new Point(this.outerBounds.Width/2, this.outerBounds.Height/2);
			// Shifting by the bounds origin puts the centre in scene coordinates; with the example
			// above the centre becomes (210,170).
			this._CenterResolved.Offset(this.outerBounds.X, this.outerBounds.Y);

			AxisAppearance appRad= null;
			AxisAppearance appMag = null;

			// Only composite charts take per-axis appearances from the axes themselves; otherwise,
			// or when that lookup yields no AxisItem, the global X and Y axis appearances are
			// used.
			if (this.ChartCore.ChartType == ChartType.Composite )
			{
				appRad = Rad.GetAppearance() as AxisItem;
				appMag = Mag.GetAppearance() as AxisItem;
			}

			if (appRad == null)
				appRad = (AxisAppearance)ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisX );

			if (appMag == null)
				appMag = (AxisAppearance)ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisY );

			// The height of one letter in the label font serves as a text line height for
			// reserving room around the circle.
			SizeF stringsize = Platform.GetStringSizePixels( "M", appRad.Labels.Font );

			//The radius in the cartesian system must be less than half the box size.
			size		   -= (int)stringsize.Height;

			// Size shrinks by one line height and the radius by two, so angle labels placed at
			// size sit one line outside the outer ring; with a 12 pixel line height, 150 becomes
			// 138 for labels and 126 for the radius.
			this._RadiusResolved -= (int)(2*stringsize.Height);
			int adj = appMag.Extent;
			int chartdiff = 0;

			//Adjust the layer for free standing axis.
			if (polarAppearance.FreeStandingAxis)
			{
				// Extra width beyond the height is free space that can hold the free-standing
				// magnitude axis; for 400 by 300 bounds chartdiff is 100.
				if (this.outerBounds.Width > this.outerBounds.Height)
				{
					chartdiff = this.outerBounds.Width - this.outerBounds.Height;
				}
				// Only the part of the axis extent that does not fit into that free space is taken
				// from the radius; an extent of 120 with chartdiff 100 reduces both radius and
				// size by 20, and a tall or square layer loses the full extent.
				if (chartdiff < adj)
				{
					this._RadiusResolved -= (adj - chartdiff);
					size -= adj - chartdiff;
				}
			}

			//Set up NumericAxes.
			Rad.MapMinimum = 0;
			// Angles are always mapped onto 0 to 2π, whatever the angle unit, so Rad.Map returns
			// radians that Math.Cos and Math.Sin can use directly.
			Rad.MapMaximum = 2.0 * Math.PI;

			Mag.MapMinimum = 0;
			// These magnitude map bounds are overwritten further down with pixel rows from the
			// centre to the top of the circle before any point is mapped.
			Mag.MapMaximum = this._RadiusResolved;

			//Data columns.
			int rColumn = polarAppearance.ColumnX;
			int mColumn = polarAppearance.ColumnY;

			//Setup the column mapping for ChartDemoData.
			if ( this.data is ChartDemoData )
			{
				// Demo data is read from fixed columns 1 and 2, ignoring the configured column
				// numbers.
				rColumn = 1;
				mColumn = 2;
			}
			else if ( this.data is IChartDataFilter )
			{
				IChartDataFilter tmp = (IChartDataFilter)this.data;

				rColumn = tmp.GetFilteredColumnNumber( polarAppearance.ColumnX );
				mColumn = tmp.GetFilteredColumnNumber( polarAppearance.ColumnY );
				
				// When a configured column is not among the filtered columns, both fall back to
				// the first two columns of the filtered data.
				if (rColumn == -1 || mColumn == -1)
				{
					rColumn = 0;
					mColumn = 1;
				}
			}

			//Setup Chart ranges if necessary.
			SeriesCollection sc = this.data as SeriesCollection;

			AngleUnit ang = polarAppearance.AngleUnit;

			// Degrees and Radians fix the angle range to one full turn; only Custom takes the
			// range from the data or from the axis range settings.
			switch (ang)
			{
				case AngleUnit.Degrees:
					Rad.Maximum = 360;
					Rad.Minimum = 0;
					//BREAK.
					break;
				case AngleUnit.Radians:
					Rad.Maximum = 2.0 * Math.PI;
					Rad.Minimum = 0;
					//BREAK.
					break;
				case AngleUnit.Custom:
				{
					AxisRangeType art = Rad.RangeType;
					switch (art)
					{
						case AxisRangeType.Automatic:
						{
							// Series data spans all XY series together; for X values from -10 to 5
							// in one series and 0 to 20 in another, the range becomes -10 to 20.
							if ( sc != null )
							{
								//When we have SeriesCollection, we can specify the angle range using their values.
								double min = double.MaxValue;
								double max = double.MinValue;

								foreach ( ISeries iser in sc )
								{
									if ( iser is XYSeries )
									{
										XYSeries xys = (XYSeries)iser;

										//Treat them individually.	
										min = Math.Min( min, xys.GetXMinimum() );
										max = Math.Max( max, xys.GetXMaximum() );
									}
								}

								//Check if min and max are not at there defaults.
								if ( min == double.MaxValue )
									min = 0;

								if ( max == double.MinValue )
									max = 0;

								Rad.Maximum = max;
								Rad.Minimum = min;
							}
							else
							{
								// Table data takes the angle range from the minimum and maximum of
								// the angle column.
								Rad.Maximum = this.data.GetDataMaxColumn( rColumn );
								Rad.Minimum = this.data.GetDataMinColumn( rColumn );
							}
							//BREAK.
							break;
						}
						case AxisRangeType.Custom:
						{
							Rad.Maximum = Rad.RangeMax;
							Rad.Minimum = Rad.RangeMin;
							//BREAK.
							break;
						}
					}
				//BREAK.
				break;
				}
			}

			//Mag description.
			AxisRangeType art1 = appMag.RangeType;
			// The magnitude range follows the same automatic or custom choice, but reads the range
			// type from the Y axis appearance instead of the axis object.
			switch (art1)
			{
				case AxisRangeType.Automatic:
				{
					if ( sc != null )
					{
						//When we have SeriesCollection, we can specify the angle range using their values.
						double min = double.MaxValue;
						double max = double.MinValue;

						foreach ( ISeries iser in sc )
						{
							if ( iser is XYSeries )
							{
								XYSeries xys = (XYSeries)iser;

								//Treat them individually.	
								min = Math.Min( min, xys.GetYMinimum() );
								max = Math.Max( max, xys.GetYMaximum() );
							}
						}

						//Check if min and max are not at there defaults.
						if ( min == double.MaxValue )
							min = 0;

						if ( max == double.MinValue )
							max = 0;

						Mag.Maximum = max;
						Mag.Minimum = min;
					}
					else
					{
						Mag.Maximum = this.data.GetDataMaxColumn( mColumn );
						Mag.Minimum = this.data.GetDataMinColumn( mColumn );
					}
					//BREAK.
					break;
				}
				case AxisRangeType.Custom:
				{
					Mag.Maximum = appMag.RangeMax;
					Mag.Minimum = appMag.RangeMin;
					//BREAK.
					break;
				}
			}

			//Let's add an offset to the ranges if the ranges are equal.
			if ( Math.Abs((double)Rad.TotalRange) < 1E-323 )
			{
				// The threshold is below almost every nonzero double, so in effect this catches
				// equal minimum and maximum; a range of 5 to 5 becomes 5 to 6 so that mapping
				// never divides by zero.
				Rad.Maximum = (double)Rad.Minimum + 1;
			}

			if ( Math.Abs((double)Mag.TotalRange) < 1E-323 )
			{
				Mag.Maximum = (double)Mag.Minimum + 1;
			}

			int rowCount = this.data.GetRowCount();
			PointSet set = null;
			DataPoint[] points = null;

			#region Create ChartSeries structure indexed by Z s.t. Z >= 0.

			if ( sc != null )
			{
				// Series collections give one series per entry, a group-by column gives one per
				// distinct group counted into map, and plain table data is one series.
				this.seriesCount = sc.Count;
			}
			else if ( polarAppearance.UseGroupByColumn )
			{
				this.seriesCount = CreateSeriesHashtable( polarAppearance );
			}
			else
			{
				this.seriesCount = 1;
			}

			this.seriesLabels = new string[this.seriesCount];

			if ( this.seriesCount == 1 )
			{
				this.seriesCount = 1;
			}

			// Reset then MoveNext places the enumerator on the first group key; it advances once
			// per series at the end of the loop, so series s reads the s-th key of map.
			IEnumerator myEnum = this.map.Keys.GetEnumerator();

			myEnum.Reset();
			myEnum.MoveNext();

			object seriesName = null;

			if ( sc != null )
			{
				if ( sc.Count > 0 )
				{
					seriesName = sc[0].Label;
				}
			}
			else
				seriesName = data.GetColumnLabel( mColumn );

			object label = "";
			int colorMultiplier = 1;

			#endregion //Create ChartSeries.

			SceneGraph axes = new SceneGraph();
			// Top of the outer ring, directly above the centre; the magnitude axis runs from here
			// down to the centre.
			Point axisUptopRight = new Point(this._CenterResolved.X, this._CenterResolved.Y - this._RadiusResolved);
			NumericAxis axisMag = Mag;
			Point oldStart = axisMag.startPoint;
			Point oldEnd = axisMag.endPoint;

			if (polarAppearance.FreeStandingAxis)//adjust for freestanding axis
			{
				// A free-standing axis is drawn as a vertical line left of the label ring, one
				// line height further out, instead of on the vertical radius.
				axisMag.startPoint = axisMag.axisLineStart = new Point(this._CenterResolved.X - size - (int)stringsize.Height, axisUptopRight.Y);
				axisMag.endPoint = axisMag.axisLineEnd = new Point(this._CenterResolved.X - size - (int)stringsize.Height, this._CenterResolved.Y);
			}
			else
			{
				axisMag.startPoint = axisMag.axisLineStart = axisUptopRight;
				axisMag.endPoint = axisMag.axisLineEnd = this._CenterResolved;
			}

			axisMag.Minimum = Mag.Minimum;
			axisMag.Maximum = Mag.Maximum;
			// The pixel rows are swapped on purpose: the minimum maps to the centre row and the
			// maximum to the top row, so Mag.Map returns screen Y values and the distance from the
			// centre grows with magnitude.
			axisMag.MapMaximum = axisUptopRight.Y;
			axisMag.MapMinimum = this._CenterResolved.Y;
			axisMag.Scroll = appMag.ScrollScale.Scroll;
			axisMag.Scale = appMag.ScrollScale.Scale;
			axisMag.addStyle(65536);
			axisMag.addStyle(262144);
			Mag.RulerType = appMag.NumericAxisType;

			// Lets the appearance adjust the axis tick settings before the interval below is read
			// from it.
			appMag.SmartAxisTickmarks( axisMag );

			double axisInterval = 10;

			// Any other tick style keeps the default interval of 10; Percentage takes a share of
			// the range, so 10 percent of a 0 to 50 range gives 5.
			switch (appMag.TickmarkStyle)
			{
				case	AxisTickStyle.Smart:
				case	AxisTickStyle.DataInterval:
					axisInterval = appMag.TickmarkInterval;
					break;

				case	AxisTickStyle.Percentage:
					axisInterval = appMag.TickmarkPercentage * (double)Mag.TotalRange/100.0;
					break;
			}

			LineStyle magLine = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, appMag.MajorGridLines.DrawStyle);
			LineStyle magMinorLine = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, appMag.MinorGridLines.DrawStyle);

			int value = 0;

			if (axisInterval > 0)
			{
				double half = axisInterval/2.0;
				// Rings start one interval above the window minimum, so no ring is drawn at the
				// centre; the added half interval keeps the last ring when float sums land just
				// past the maximum, for example min 0, max 50, interval 10 draws 10 through 50.
				for(double t = (double)Mag.WindowMinimum + axisInterval; t <= (double)Mag.WindowMaximum + half; t+= axisInterval)
				{
					if (Mag.ItemVisible(t))
					{
						if (appMag.MajorGridLines.Visible)
						{
							// Because Map returns a screen row, the centre row minus that row is
							// the ring's radius in pixels.
							value = this._CenterResolved.Y - (int)Mag.Map(t);
							// Rings of five pixels or less are skipped, as they would crowd around
							// the centre.
							if (value > 5)
							{
								Ellipse major = new Ellipse(this._CenterResolved, value, magLine);
								major.PE.Stroke = appMag.MajorGridLines.Color;
								major.PE.StrokeOpacity = appMag.MajorGridLines.AlphaLevel;
								major.PE.StrokeWidth = appMag.MajorGridLines.Thickness;
								major.PE.FillOpacity = 0;

								// SVG output puts rings straight into the scene; other renderers
								// collect them in the axes graph, which is appended after each
								// series.
								if (this.ChartComponent != null && this.ChartComponent.RenderingType == RenderingType.Svg)
								{
									scene.Add(major);
								}
								else
								{
									axes.Add(major);
								}
							}
						}

                        // Minor rings sit halfway between major values and are only drawn while
                        // still inside the window maximum.
                        if (appMag.MinorGridLines.Visible && (t + half < (double)Mag.WindowMaximum))
						{
							value = this._CenterResolved.Y - (int)Mag.Map(t + half);
							if (value > 5)
							{
								Ellipse minor = new Ellipse(this._CenterResolved, value, magMinorLine);
								minor.PE.Stroke = appMag.MinorGridLines.Color;
								minor.PE.StrokeOpacity = appMag.MinorGridLines.AlphaLevel;
								minor.PE.StrokeWidth = appMag.MinorGridLines.Thickness;
								minor.PE.FillOpacity = 0;
								if (this.ChartComponent != null && this.ChartComponent.RenderingType == RenderingType.Svg)
								{
									scene.Add(minor);
								}
								else
								{
									axes.Add(minor);
								}
							}
						}
					}
				}
			}

			bool origVis = appMag.Visible;
			bool origNoUpdate = appMag.GetNoUpdate();
			// The axis appearance is made visible and its major grid lines hidden just for this
			// call, so the axis draws its line and labels but no straight grid lines, since the
			// circles above already serve as grid lines; every flag is restored right after.
			appMag.SetNoUpdate(true);
			appMag.Visible = true;
			bool majorVis = appMag.MajorGridLines.Visible;
			appMag.MajorGridLines.Visible = false;

			//Label and annotate this axis.
			axisMag.FillSceneGraph(axes);
			appMag.MajorGridLines.Visible = majorVis;

			appMag.Visible = origVis;
			appMag.SetNoUpdate(origNoUpdate);

			// The axis end points changed above are put back so other users of this axis see the
			// positions it had before the fill.
			axisMag.startPoint = oldStart;
			axisMag.endPoint = oldEnd;

			//Rad description.
			int radInterval = 30;

			// Angle ticks are in whole degrees; the default of 30 gives 12 spokes, Percentage 10
			// gives 36 degrees, and Math.Max stops a zero or tiny setting from causing an endless
			// loop.
			switch (appRad.TickmarkStyle)
			{
				case	AxisTickStyle.DataInterval:
					radInterval = (int)Math.Max(1, appRad.TickmarkInterval);
					break;

				case	AxisTickStyle.Percentage:
					radInterval = (int)Math.Max(1, 360*appRad.TickmarkPercentage/100.0);
					break;
			}

			if (appRad.Labels.Visible || appRad.MajorGridLines.Visible)
			{
				LineStyle radLine = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, appRad.MajorGridLines.DrawStyle);

				// Spokes and labels always walk 0 to 359 degrees in screen space, independent of
				// the angle unit and the data range.
				for(int t = 0; t < 360; t += radInterval)
				{
					//Create ticks on axing.
					Point corner = Geometry.AngularToCartesian(this._CenterResolved, this._RadiusResolved, t * (Math.PI / 180.0));

					if (appRad.MajorGridLines.Visible && radInterval > 0)
					{
						Line l = new Line(this._CenterResolved, corner, radLine);
						l.PE.Stroke = appRad.MajorGridLines.Color;
						l.PE.StrokeWidth = appRad.MajorGridLines.Thickness;
						scene.Add(l);
					}

					if ( appRad.Labels.Visible && radInterval > 0)
					{
						// These environment keys feed the label format string; DATA_VALUE maps the
						// spoke's radian angle back into the angle axis' data range.
						this.ChartCore.Environment["DEGREES_VALUE"] = t;
						this.ChartCore.Environment["RADIANS_VALUE"] = Geometry.DegreeToRadian(t);
						this.ChartCore.Environment["DATA_VALUE"] = Rad.MapInverse(Geometry.DegreeToRadian(t));
						string strlabel = LabelFormatter.replaceKeywords(ChartCore.Environment, appRad.Labels.ItemFormatString);
						Text radText = new Text(Geometry.AngularToCartesian(this._CenterResolved, size, t * (Math.PI / 180.0)), strlabel);
						radText.labelStyle.Font = appRad.Labels.Font;
						radText.labelStyle.FontColor = appRad.Labels.FontColor;
						radText.labelStyle.VerticalAlign = StringAlignment.Center;
						radText.labelStyle.HorizontalAlign = StringAlignment.Center;
						radText.labelStyle.Orientation = TextOrientation.Custom;
						// The rotation turns each label with its spoke; at t of 0 the label is
						// turned 270 degrees and at 90 degrees it is turned 180.
						radText.labelStyle.RotationAngle = 270-t;

						//flip the labels that satisfy the specified requirement.
						if (polarAppearance.EnableLabelFlipping && polarAppearance.LabelFlippingStartAngle <= t && t <= polarAppearance.LabelFlippingEndAngle)
						{
							// Flipping applies only when t lies within the start and end angles,
							// both ends included.
							radText.labelStyle.Flip = true;
						}

						scene.Add(radText);
					}
				}
			}

			if ( sc != null )
			{
				// The series count is set again from the collection before the series loop.
				this.seriesCount = sc.Count;
			}

			#region 9.1 For Each Series
			
			for (int s = 0; s < this.seriesCount; s++)
			{
				#region Each Series Row Columns.

				ISeries ser = null;
				IProvideDataPoints pts = null;

				// Series points are read only when the collection actually holds an entry for this
				// index; otherwise the table path below is used.
				if ( sc != null && sc.Count > s )
				{
					ser = sc[(int)s];
					pts = ser.GetPoints();
				}


				if ( ser != null && pts != null )
				{
					label = ser.Label;
					points = new DataPoint[pts.Count];
				}
				else if ( polarAppearance.UseGroupByColumn )
				{
					// The group key names this series, and its row count in map sizes the point
					// array exactly.
					label = myEnum.Current.ToString();
					points = new DataPoint[(int) map[label]];
				}
				else
				{
					label = seriesName;
					// Without grouping, every table row may produce a point, so the array is sized
					// to the full row count.
					points = new DataPoint[rowCount];
				}

				int	intPoints = 0;
				object nrObj = null;
				object mgObj = null;
				bool filled = false;
				if ( ser == null || pts == null )
				{
					XYSeries series = new XYSeries();

					for (int r=0; r != rowCount; r++)
					{
						#region Find the GroupBy & Plot.

						if ( polarAppearance.UseGroupByColumn )
						{
							IChartDataFilter tableOper = data as IChartDataFilter;
							IChartData plotTable = tableOper.GetRawData();
							// The group value is read from the raw, unfiltered data, and only rows
							// whose value equals this series' key are plotted.
							seriesName = plotTable.GetStringValue( r, polarAppearance.GroupByColumn ).ToString();
						}
						if  ( !polarAppearance.UseGroupByColumn || ((string )seriesName).Equals( (string)label ) )
						{
							XYDataPoint point = new XYDataPoint();

							nrObj = data.GetObjectValue(r, rColumn);
							mgObj = data.GetObjectValue(r, mColumn);
						
							switch( this.NullHandling )
							{
								case NullHandling.DontPlot:
									// DontPlot skips the row without advancing intPoints, so the
									// array can end with null slots; code further down checks for
									// nulls before using entries.
									if ( nrObj == null || mgObj == null ) continue;
									break;
								case NullHandling.InterpolateCustom:
								case NullHandling.InterpolateSimple:
									if ( nrObj == null || mgObj == null )
									{
										this.EmptyValues = filled = true;
									}
									break;
								case NullHandling.Zero:
								default:
									// Zero handling substitutes each axis' zero value, so the
									// point is plotted rather than marked empty.
									this.EmptyValues = true;
			
									if ( nrObj == null )
										nrObj = Rad.Zero;

									if ( mgObj == null )
										mgObj = Mag.Zero;

									break;
							}
							
							series.Points.Add(point);
							points[intPoints] = new DataPoint();
							points[intPoints].DataPoint = point;
							points[intPoints].Series = series;

							point.ValueY = 0;
							point.ValueX = 0;

							if (mgObj != null)
							{
								// Subtracting the screen-row distance from the radius gives the
								// pixel distance from the centre; with radius 126 and top row 44,
								// the minimum maps to row 170, giving 0, and the maximum maps to
								// row 44, giving 126.
								point.ValueY = this._RadiusResolved - (Math.Abs(Mag.Map(mgObj)) - axisUptopRight.Y);
							}

							if (nrObj != null)
							{
								// ValueX holds the angle in radians because the angle axis maps
								// onto 0 to 2π.
								point.ValueX = Rad.Map(nrObj);
							}

							//Set if the data point is empty (same as calculating this.NullHandling).
							points[intPoints].Empty = point.Empty = nrObj == null || mgObj == null;

							if (points[intPoints].Empty)
							{
								points[intPoints].point = Point.Empty;
								points[intPoints].Caps = PCaps.Skin;
							}
							else
							{
								points[intPoints].Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
								// Polar to screen conversion with Y growing downward, so angles
								// run clockwise from the right; a distance of 100 at π/2 lands 100
								// pixels below the centre.
								points[intPoints].point.X = this._CenterResolved.X + (int)(point.ValueY * Math.Cos(point.ValueX));
								points[intPoints].point.Y = this._CenterResolved.Y + (int)(point.ValueY * Math.Sin(point.ValueX));
							}

							points[intPoints].Row = r;
							points[intPoints].Column = rColumn;
							points[intPoints].Chart = this.ChartCore.ChartType;
							points[intPoints].Layer = this;
							// The angle and magnitude pair stored here is what the tooltip code
							// unpacks into its X and Y keywords.
							points[intPoints].Value = new object[]{nrObj, mgObj};

							intPoints++;
						}
						
						#endregion
					}
				}
				else //Series based polar chart, values are stored in Series.
				{
					// Mapping window maximum plus window minimum minus the value reflects it
					// across the window, so the screen row measures up from the centre the same
					// way as on the table path; the minimum lands at distance 0 and the maximum at
					// the full radius.
					double geometric = (double)Mag.WindowMaximum + (double)Mag.WindowMinimum;

					for (int r=0; r != pts.Count; r++)
					{
						IDataPoint seriesPoint = pts[r];
					
						if ( seriesPoint is XYDataPoint )
						{
							//Get the point.
							XYDataPoint point = (XYDataPoint)seriesPoint;

							if ( seriesPoint.Empty )
							{
								nrObj = mgObj = null;

								switch( this.NullHandling )
								{
									case NullHandling.Zero:
										this.EmptyValues = true;
										// Zero handling writes zeros into the series' own point
										// object before it is mapped.
										point.ValueX = point.ValueY = 0;
										break;
									case NullHandling.DontPlot:
										continue;
									case NullHandling.InterpolateCustom:
									case NullHandling.InterpolateSimple:
										this.EmptyValues = filled = true;
										break;
								}
							}

							// Despite the names, nrValue is the pixel distance from the centre and
							// mgValue the angle in radians.
							double nrValue = Math.Abs(Mag.Map(geometric - point.ValueY)) - axisUptopRight.Y;
							double mgValue = Rad.Map(point.ValueX);
						
							//Add point to the layer.
							points[intPoints] = new DataPoint();
							points[intPoints].DataPoint = seriesPoint;
							points[intPoints].Series = ser;
							points[intPoints].Empty = seriesPoint.Empty;

							//Set if the data point is empty (same as calculating this.NullHandling).
							if (points[intPoints].Empty)
							{
								points[intPoints].point = Point.Empty;
								points[intPoints].Caps = PCaps.Skin;
							}
							else
							{
								nrObj = point.ValueX;
								mgObj = point.ValueY;

								points[intPoints].Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
								points[intPoints].point.X = this._CenterResolved.X + (int)(nrValue * Math.Cos(mgValue));
								points[intPoints].point.Y = this._CenterResolved.Y + (int)(nrValue * Math.Sin(mgValue));
							}

							points[intPoints].Row = r;
							// For series data the column index is set to the point's index within
							// the series.
							points[intPoints].Column = r;
							points[intPoints].Chart = this.ChartCore.ChartType;
							points[intPoints].Layer = this;
							points[intPoints].Value = new object[]{nrObj, mgObj};

							intPoints++;
						}
					}
				}
			
				if (filled)
				{
					PrimitiveCollection points2 = new PrimitiveCollection();
					points2.AddRange(points);
					// Interpolation fills the gaps left by empty points; any entry still null or
					// positioned at Point.Empty is then removed.
					points2 = InterpolatePrimitives(points2, typeof(double[]), 2);
					//Cleanup by removing the empty datapoints from the collection.
					for (int i=0; i != points2.Count; i++)
					{
						DataPoint dp = points2[i] as DataPoint;
						if (dp == null || dp.point == Point.Empty)
						{
							points2.Remove(dp);
							// Stepping back after a removal makes the next pass read the item that
							// slid into this index.
							i--;
						}
					}
					points = (DataPoint[])points2.ToArray(typeof(DataPoint));
				}

				string strLabel = "";

				if (label != null)
				{
					strLabel = label.ToString().Trim();
				}
				if (strLabel.Length > 0)
				{
					strLabel = label.ToString();
				}
				else
				{
					// Blank or whitespace labels get a numbered name, for example series 2 becomes
					// "Series #2".
					strLabel = "Series #" + s;
				}

				this.seriesLabels[s] = strLabel;
            
				if (polarAppearance.Icon != SymbolIcon.NotSet)
				{
					SymbolIcon icon = this.GetSeriesSymbolIcon(s, polarAppearance);
					SymbolIconSize iconSize = polarAppearance.IconSize;

					if (polarAppearance.IconSize == SymbolIconSize.Auto)
					{
						// Automatic icon size follows the table row count: fewer than 25 rows is
						// large, fewer than 100 medium, otherwise small; series data uses the same
						// table count.
						if (rowCount < 25)
						{
							iconSize = SymbolIconSize.Large;
						}
						else if (rowCount < 100)
						{
							iconSize = SymbolIconSize.Medium;
						}
						else
						{
							iconSize = SymbolIconSize.Small;
						}
					}

					set = new PointSet(points, icon, iconSize);

					if ( points != null && points.Length > 0 && points[0] != null )
					{
						set.DataPoint = points[0].DataPoint;
						set.Series = points[0].Series;
					}
				}
				else
				{
					char c = GetSeriesCharacter(s, polarAppearance.Character);
					SizeF szText = Infragistics.UltraChart.Core.Util.Platform.GetStringSizePixels(c.ToString(), polarAppearance.CharacterFont);
					for ( int p = 0; p < points.Length; p++ )
					{
						if ( points[p] != null )
						{
							// Each point moves left and up by half the glyph's measured size.
							points[p].point.X -= (int)szText.Width/2;
							points[p].point.Y -= (int)szText.Height/2;
						}
					}

					set = new PointSet(points, polarAppearance.CharacterFont, c);
					set.Column = set.Row = s;

					if ( points != null && points.Length > 0 && points[0] != null )
					{
						set.DataPoint = points[0].DataPoint;
						set.Series = points[0].Series;
					}
				}

				Color strokeColor = System.Drawing.Color.Empty;
				set.Row = set.Column = s;

				// BreakUpNulls splits the set into several point sets; each is coloured and added
				// to the scene separately.
				PrimitiveCollection noNulls = BreakUpNulls( set );

				PrimitiveCollection positive = new PrimitiveCollection();
				PrimitiveCollection totalpositive = new PrimitiveCollection();

				for (IEnumerator pts3 = noNulls.GetEnumerator(); pts3.MoveNext();)
				{
					#region Primitive for each data-point

					set = (PointSet)pts3.Current;				

					if ( !set.Empty )
					{
						// The colour comes from the series index, so all sets of one series share
						// a colour; the border is that colour darkened by 20 percent unless the
						// fill is transparent, in which case the model's outline colour is used.
						strokeColor = ChartColorModel.getFillColor( s * colorMultiplier, 0, 0 );
						set.PE.Fill = strokeColor;
						set.PE.FillOpacity = strokeColor.A;

						if (strokeColor != System.Drawing.Color.Transparent)
						{
							Color borderColor = MiscFunctions.DarkenColor( strokeColor,0.20);
							set.PE.StrokeOpacity = borderColor.A;
							set.PE.Stroke = borderColor;
						}
						else
						{
							Color outlinecolor = ChartColorModel.getOutlineColor( s * colorMultiplier, 0, 0 );
							set.PE.StrokeOpacity = outlinecolor.A;
							set.PE.Stroke = outlinecolor;
						}
					
						// GetPE replaces the whole paint element, so the colours set just above
						// only remain if it carries them over.
						set.PE = GetPE(set, set.DataPoint, set.Series, false);
						totalpositive.AddRange(set.points);
					}

					// positive gathers points from every set, including empty ones, while
					// totalpositive holds only points from non-empty sets; the outline uses the
					// latter and the interpolated outline uses the former.
					positive.AddRange(set.points);
					set.Path = this.Path;

					if (set.Empty)
					{
						set.Caps = PCaps.Skin;
					}
					else
					{
						set.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
					}

					set.Chart = this.ChartCore.ChartType;
					set.Layer = this;
					scene.Add(set);

					#endregion
				}

				// Advances to the next group key for the next series.
				myEnum.MoveNext();

				//Setup the outline
				if (polarAppearance.FillArea && (positive.Count > 1))
				{
					Polygon one;

					// The polygon traces the non-empty points in plot order, closing the shape
					// through the centre-relative positions.
					if ( totalpositive.Count > 1 )
					{
						one = new Polygon((DataPoint[])totalpositive.ToArray( typeof( DataPoint ) ) );
						one.Row = s;
						one.Column = rColumn;
						one.Chart = this.ChartCore.ChartType;
						one.PE.Stroke = set.PE.Stroke;
						one.PE.StrokeOpacity = set.PE.StrokeOpacity;
                        
						// A fill with zero alpha falls back to the stroke colour and opacity so
						// the area is still visible.
						if (strokeColor.A > 0)
						{
							one.PE.Fill = set.PE.Fill;
							one.PE.FillOpacity = set.PE.FillOpacity;
						}
						else
						{
							one.PE.Fill = one.PE.Stroke;
							one.PE.FillOpacity = one.PE.StrokeOpacity;
						}

						one.splineTension = polarAppearance.LineAppearance.SplineTension;
						one.lineStyle.DrawStyle = polarAppearance.LineAppearance.DrawStyle;
						one.PE.StrokeWidth = polarAppearance.LineAppearance.Thickness;

						one.Path = this.Path;
						scene.Add(one);
					}

					// When gaps were interpolated, a second shape through all points is drawn
					// using the empty-value appearance when it enables its own line style or paint
					// element.
					if (filled)
					{
						one = new Polygon((DataPoint[])positive.ToArray( typeof( DataPoint ) ) );
						one.Row = s;
						one.Column = rColumn;
						one.Path = this.Path;
						one.splineTension = polarAppearance.LineAppearance.SplineTension;
						EmptyAppearance ea = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;
						if (ea != null)
						{
							if (ea.EnableLineStyle)
							{
								one.lineStyle = ea.LineStyle;
							}
							else
							{
								one.lineStyle.DrawStyle = polarAppearance.LineAppearance.DrawStyle;
							}
							if (ea.EnablePE)
							{
								one.PE = ea.PE;
							}
							else
							{
								one.PE.Stroke = set.PE.Stroke;
								one.PE.StrokeOpacity = set.PE.StrokeOpacity;
                        
								if (strokeColor.A > 0)
								{
									one.PE.Fill = set.PE.Fill;
									one.PE.FillOpacity = set.PE.FillOpacity;
								}
								else
								{
									one.PE.Fill = one.PE.Stroke;
									one.PE.FillOpacity = one.PE.StrokeOpacity;
								}
								one.PE.StrokeWidth = polarAppearance.LineAppearance.Thickness;
							}
						}

						scene.Add(one);
					}
				}

				//Setup the outline
				if (polarAppearance.ConnectWithLines && (positive.Count > 1))
				{
					Polyline one;

					// Same choice as for the polygon, but as an open line through the points of
					// the series.
					if ( totalpositive.Count > 1 )
					{
						one = new Polyline((DataPoint[])totalpositive.ToArray( typeof( DataPoint ) ) );
						one.Row = s;
						one.Column = rColumn;
						one.PE.Stroke = set.PE.Stroke;
						one.PE.StrokeOpacity = set.PE.StrokeOpacity;
                        
						if (strokeColor.A > 0)
						{
							one.PE.Fill = set.PE.Fill;
							one.PE.FillOpacity = set.PE.FillOpacity;
						}
						else
						{
							one.PE.Fill = one.PE.Stroke;
							one.PE.FillOpacity = one.PE.StrokeOpacity;
						}

						one.splineTension = polarAppearance.LineAppearance.SplineTension;
						one.lineStyle.DrawStyle = polarAppearance.LineAppearance.DrawStyle;
						one.PE.StrokeWidth = polarAppearance.LineAppearance.Thickness;

						one.Path = this.Path;
						scene.Add(one);
					}

					if (filled)
					{
						one = new Polyline((DataPoint[])positive.ToArray( typeof( DataPoint ) ) );
						one.Row = s;
						one.Column = rColumn;
						one.Path = this.Path;
						one.splineTension = polarAppearance.LineAppearance.SplineTension;
						EmptyAppearance ea = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;
						if (ea != null)
						{
							if (ea.EnableLineStyle)
							{
								one.lineStyle = ea.LineStyle;
							} else
							{
								one.lineStyle.DrawStyle = polarAppearance.LineAppearance.DrawStyle;
							}

							if (ea.EnablePE)
							{
								one.PE = ea.PE;
							}
							else
							{
								one.PE.Stroke = set.PE.Stroke;
								one.PE.StrokeOpacity = set.PE.StrokeOpacity;
                        
								if (strokeColor.A > 0)
								{
									one.PE.Fill = set.PE.Fill;
									one.PE.FillOpacity = set.PE.FillOpacity;
								}
								else
								{
									one.PE.Fill = one.PE.Stroke;
									one.PE.FillOpacity = one.PE.StrokeOpacity;
								}
								one.PE.StrokeWidth = polarAppearance.LineAppearance.Thickness;
							}
						}

						scene.Add(one);
					}
				}

				#endregion //For each datapoint in the series.

				// The collected ring and axis primitives are appended to the scene inside the
				// series loop.
				foreach (Primitive p in axes)
				{
					scene.Add(p);
				}

				#region Chart Text

				// Chart text is matched against the row of each point in the last point set of
				// this series, and only visible entries are drawn.
				for ( int chartText = 0; chartText < set.points.Length; chartText++ )
				{
					for ( int cti = 0; cti < polarAppearance.ChartText.Count; cti++ )
					{
						if ( set.points[chartText] != null && polarAppearance.ChartText[(int)cti].Match( set.points[chartText].Row, -2 ) )
						{
							if ( polarAppearance.ChartText[(int)cti].Visible )
							{
								putText( set.points[chartText], scene, polarAppearance.ChartText[(int)cti] );
							}
						}
					}
				}

				#endregion //Chart Text

				#endregion
			}

			#endregion
		}
		#endregion //FillSceneGraph

		#region DrawPolarSpecificToolTips

		/// <summary>
		/// Copies the point's angle and magnitude values, stored as a two-element array, into the
		/// tooltip environment keys; vals must be an object array of at least two entries or the
		/// cast or indexing throws.
		/// </summary>
		private string DrawPolarSpecificToolTips(string toolTipFormatString, object vals)
		{
			object[] dualvalues = (object[]) vals;

			this.ChartCore.Environment["DATA_VALUE_X"] = dualvalues[0];
			this.ChartCore.Environment["DATA_VALUE_Y"] = dualvalues[1];
			//For Backward Compatibility we support the old keyword, <DATA_VALUE>.
			this.ChartCore.Environment["DATA_VALUE"]   = dualvalues[0];

			// The format string is returned unchanged; keyword replacement happens elsewhere using
			// the environment values set here.
			return toolTipFormatString;
		}

		#endregion DrawPolarSpecificToolTips
	}
}
