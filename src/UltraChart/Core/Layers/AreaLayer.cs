/*
 * Builds the drawing primitives for area charts. For each data row, treated as one series, it
 * reads values from the series points or from the grid and applies the layer's null-handling mode.
 * It can interpolate the row, then emits filled polygons closed down to a baseline and outline
 * polylines, split into runs of empty and non-empty points when an empty appearance asks for that.
 * Stacked layers take the static FillSceneGraphStacked path instead, which also accepts other
 * layer types, such as line layers, through its ChartLayer parameter. That path accumulates values
 * per column, or percentages for StackStyle.Complete, and closes each band against the previous
 * row's points. EmptyStylesUsed is cleared at the start of each fill and collects the distinct
 * empty appearances actually applied.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Area chart layer. The type checks for SplineAreaLayer, plus the virtual members
	/// RenderPointsToScene, AddPolygonToScene, AddLineToScene and GetPolygonPoints, let derived
	/// layers change how points become primitives.
	/// </summary>
	[ComVisible(true)]
	public class AreaLayer : ChartLayer, IMultiEmptyStyles
	{
		#region Member Variables

        /// <summary>
        /// Distinct EmptyAppearance instances applied during the latest fill. Each fill clears it
        /// at the start. An appearance is added only when it enables points or a paint element, and
        /// the same instance is never added twice.
        /// </summary>
        private ArrayList _EmptyStylesUsed = new ArrayList();
		/// <summary>
		/// Zero here. In the stacked path, a value above zero selects the spline branch of
		/// BreakUpNullsStacked. It is also the tension given to non-empty outlines when the
		/// appearance has no LineAppearances.
		/// </summary>
		protected float splineTension = 0;
		/// <summary>
		/// Copied onto every polygon that AddPolygonToScene adds.
		/// </summary>
		protected bool flatBottom = false;

		#endregion //Member Variables

		#region Constructor
		
		public AreaLayer(IChartComponent component, ChartCore core) : base(component, core) 
		{
		}

		#endregion //Constructor

		#region EmptyStylesUsed

		/// <summary>
		/// Returns the live list rather than a copy, so callers see, and can change, the same
		/// instance the rendering code fills.
		/// </summary>
		internal ArrayList EmptyStylesUsed
		{
			get
			{
				return _EmptyStylesUsed;
			}
		}

		/// <summary>
		/// Explicit interface implementation so FillSceneGraphStacked, which only knows a
		/// ChartLayer, can clear and fill this same list through IMultiEmptyStyles.
		/// </summary>
		ArrayList IMultiEmptyStyles.EmptyStylesUsed
		{
			get
			{
				return EmptyStylesUsed;
			}
		}

		#endregion //EmptyStylesUsed

		#region Base Overrides

		#region GetAppearance

		/// <summary>
		/// Uses the appearance the base layer resolves. Only when that is null does it fall back to
		/// the component's Area appearance. Callers cast the result to AreaChartAppearance.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			ChartAppearance appearance = base.GetAppearance();

			if (appearance != null)
				return appearance;

			return component.GetChartAppearance(ChartAppearanceTypes.Area);
		}

		#endregion //GetAppearance

		#region GetDataInvalidMessage

		/// <summary>
		/// For stacked layers, data whose minimum and maximum have different signs (for example -2
		/// and 5) gets the stacking-specific message. Every other case, including all non-stacked
		/// layers, gets the generic message. This mirrors the rule in ValidateDataForChart.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			if (this.Stacked)
			{
				double dataMin = data.GetDataMin();
				double dataMax = data.GetDataMax();

				if ((dataMin >= 0 && dataMax >= 0) || (dataMin <= 0 && dataMax <= 0))
				{
					//Not an error, fall through and return the default message instead.
				}
				else
				{
					return SR.GetString("SR_1073");
				}
			}

            return SR.GetString("SR_1007");
		}

		#endregion //GetDataInvalidMessage

		#region InterpolateValues
        /// <summary>
        /// Returns an object containing all interpolated primitives from the parameter that we passed.
        /// </summary>
        ///<param name="primitives">A collection of points.</param> 	
        ///<param name="type">The type of this array of points.</param>
        protected internal override InterpolateValuesEventArgs InterpolateValues(PrimitiveCollection primitives, Type type, int arrayWidth)
        {
            // Only object[]-typed requests are handled here; FillSceneGraph issues these for
            // time-based rows. They go to numeric-time interpolation, and every other element type
            // goes to the base implementation.
            if (type == typeof(object[]))
                return InterpolateNumericTimeValues(primitives, type, this );

            return base.InterpolateValues(primitives, type, arrayWidth);
        }
		#endregion //InterpolateValues

		#region FillSceneGraph
		
		/// <summary>
		/// Unstacked rendering. Each row becomes one outline (currPoints) and one filled area
		/// (emptyArea). Both lists hold the same DataPoint objects, except that points outside the
		/// UseMinMax range are left out. Stacked layers that have a StackAppearance return early
		/// into FillSceneGraphStacked.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph (scene);
            // Cleared after the base call so the list only holds styles applied during this pass.
            this.EmptyStylesUsed.Clear();

			#region Assign apperance, bounds, axis, and validate data
			// The cast assumes GetAppearance yields an AreaChartAppearance; any other type throws
			// here.
			AreaChartAppearance areaApp = (AreaChartAppearance)this.GetAppearance();
			
			IAdvanceAxis X = (IAdvanceAxis)this.Grid["X"];
			IAdvanceAxis Y = (IAdvanceAxis)this.Grid["Y"];
            LineStyle lStyle = new LineStyle(areaApp.LineStartCapStyle, areaApp.LineEndCapStyle, areaApp.LineDrawStyle);
            lStyle.MidPointAnchors = areaApp.MidPointAnchors;

			// Without both axes nothing is drawn, not even the stacked path.
			if( X == null || Y == null )
				return;

			// Stored on the layer because the data loop switches on this.NullHandling rather than
			// on the appearance.
			this.NullHandling = areaApp.NullHandling;
			#endregion //Assign Apperance
			
			#region Stacked
			// Stacked drawing needs a StackAppearance; if the component returns none, rendering
			// falls through to the unstacked path below.
			if(Stacked)
			{
                object stackedAppearance = ChartComponent.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Stack);
                StackAppearance stackedApp = stackedAppearance as StackAppearance;
				if (stackedApp != null)
				{
					FillSceneGraphStacked(this, stackedApp.StackStyle, areaApp.NullHandling,Y,X,this.splineTension, scene,areaApp.LineThickness,lStyle);
					return;
				}
			}
			#endregion //Stacked

            #region Calculations and initialize collections

			#region Calculations
			// These bounds feed only the starting position of the extra point made for
			// single-column rows, and that position is then overwritten by axis mapping.
			double dataMin = this.data.GetDataMin();
			double dataMax = this.data.GetDataMax();
			Point minimum = outerBounds.Location;
			Point maximum = new Point(outerBounds.Right, outerBounds.Bottom);
			// cols is replaced per row by the point count whenever a series supplies points, so
			// rows of series data may differ in length.
			int rows = this.data.GetRowCount(), cols = this.data.GetColumnCount();
			#endregion Calculations

			#region Inizialize Collections
			// Despite its name, this carries the raw y value of the last processed column. The
			// next column reads it as its previous value.
			object xvalue = null;
			object yvalue=null;
			// Null when the data is not series-based. Values then come from the grid through
			// GetObjectValue and GetValue.
			SeriesCollection seriesCollection = this.data as SeriesCollection; 
			DataAppearance DArea = (DataAppearance)this.ChartComponent.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Data);
			// In SVG rendering, outlines for all rows collect here and are added to the scene only
			// after every row is done.
			PrimitiveCollection area = new PrimitiveCollection();

            TimeAxis timeAxis = X as TimeAxis;
			#endregion Initialize Collections

			#endregion Calculations and initializations

            #region Series Loop

            // One pass per row. The row index selects the series when a SeriesCollection is
            // present.
            for (int row = 0; row < rows; row++)
			{
				IProvideDataPoints points = null;
				ISeries ser = null;

				if (seriesCollection != null && seriesCollection.Count > row)
				{
					ser = seriesCollection[row];
					points = ser.GetPoints();
				}

				if (points != null)
				{
					cols = points.Count;
				}

				yvalue = null;
				// currPoints feeds the outline and emptyArea the filled polygon. interpolate
				// becomes true when any point in this row needs interpolation, and then the whole
				// row is interpolated after the data loop.
				PrimitiveCollection currPoints = new PrimitiveCollection();
				PrimitiveCollection emptyArea = new PrimitiveCollection();
				bool interpolate = false;

                #region Data Loop

                for (int col = 0; col < cols; col++)
				{
                    #region Setup environment

                    // These environment entries are read by label keyword replacement in putText.
                    this.Core.Environment["DATA_COLUMN"] = (object)col;
                    this.Core.Environment["DATA_ROW"] = (object)row;
                    #endregion //Setup Environment

                    #region Data Initialization
                    NumericDataPoint dpoint = null;
                    NumericTimeDataPoint timePoint = null;

					// Series branch. Under a time axis, non-time points are skipped, as is any
					// point that is neither numeric nor numeric-time.
					if (points != null)
					{
						dpoint = points[col] as NumericDataPoint;
						timePoint = points[col] as NumericTimeDataPoint;

						if (timeAxis != null && timePoint == null)
							continue;

						if (dpoint != null && timePoint == null)
						{
							// An empty numeric point is handled by mode. Zero writes 0 into the
							// source point itself. DontPlot skips the column, so no DataPoint
							// exists for it. The interpolate modes flag the row. Any other mode
							// leaves the point empty.
							if (dpoint.Empty)
							{
								yvalue = null;
								switch (NullHandling)
								{
									case NullHandling.Zero:
										EmptyValues = true;
										if (dpoint != null)
											dpoint.Value = 0;
										break;

									case NullHandling.DontPlot:
										continue;

									case NullHandling.InterpolateSimple:
									case NullHandling.InterpolateCustom:
										EmptyValues = interpolate = true;
										break;
								}
							}
							else
								yvalue = dpoint.Value;
						}
						else if (dpoint == null && timePoint != null && timePoint.Empty)
						{
							// Empty time point under Zero: it moves to the time axis minimum, or
							// to DateTime.MinValue without a time axis, with value 0, so it is
							// drawn at the left edge.
							switch (NullHandling)
							{
								case NullHandling.Zero:
									EmptyValues = true;
									if (timePoint != null)
									{
										if (timeAxis != null) 
											timePoint.TimeValue = Convert.ToDateTime(timeAxis.Minimum);
										else
											timePoint.TimeValue = DateTime.MinValue;

										timePoint.NumericValue = 0;
									}
									break;

								case NullHandling.DontPlot:
									continue;

								case NullHandling.InterpolateSimple:
								case NullHandling.InterpolateCustom:
									EmptyValues = interpolate = true;
									break;
							}
						}
						else if (dpoint == null && timePoint == null)
							continue;
					}

					// Grid branch, reached only when no series point was found. A time axis needs
					// a date in the column label, and a label that yields DateTime.MinValue skips
					// the whole column.
					if (dpoint == null && timePoint == null)
					{
                        if (X is TimeAxis)
						{
							timePoint = new NumericTimeDataPoint();
							timePoint.Label = this.data.GetColumnLabel(col) as string;
                            timePoint.TimeValue = Infragistics.UltraChart.Data.Util.DateTimeFromObject(this.data.GetColumnLabel(col));

							if (timePoint.TimeValue == DateTime.MinValue)
								continue;

							// A boxed double is used as is. Anything else is parsed with
							// NumberStyles.Any and the current culture, and a failed parse or null
							// gives NaN, which marks the point empty.
							double dVal = double.NaN;
							yvalue = this.data.GetObjectValue(row,col);

							// TryParse is used since it is faster.
							//
							if (yvalue is double)
								timePoint.NumericValue = dVal = (double)yvalue;
							else if (yvalue != null && double.TryParse(yvalue.ToString(), NumberStyles.Any, null, out dVal))
							{
								timePoint.NumericValue = dVal;
							}
							else
								timePoint.NumericValue = double.NaN;

							// Columns with a MinValue time were already skipped, so in practice
							// only a NaN value makes this point empty.
							timePoint.Empty = timePoint.TimeValue == DateTime.MinValue || double.IsNaN(timePoint.NumericValue);

							if (timePoint.Empty)
							{
								switch (NullHandling)
								{
									case NullHandling.Zero:
										EmptyValues = true;
										if (timePoint != null)
										{
											timePoint.TimeValue = DateTime.MinValue;
											timePoint.NumericValue = 0;
										}
										break;
									case NullHandling.DontPlot:
										continue;

									case NullHandling.InterpolateSimple:
									case NullHandling.InterpolateCustom:
										EmptyValues = interpolate = true;
										break;
								}
							}
						}
						else
						{
							// The value starts at 0. A null cell marks the point empty, and any
							// other cell is read again through GetValue as a double.
							dpoint = new NumericDataPoint();
							dpoint.Label = this.data.GetColumnLabel(col) as string;
							yvalue = this.data.GetObjectValue(row,col);
							dpoint.Value = 0;

							if (yvalue == null)
							{
								//Eg. If value is blank in the grid
								dpoint.Empty = true;

								switch (NullHandling)
								{
									case NullHandling.Zero:
										EmptyValues = true;
										dpoint.Value = 0;
										break;

									case NullHandling.DontPlot:
										continue;//Dont do anything

									case NullHandling.InterpolateSimple:
									case NullHandling.InterpolateCustom:
										EmptyValues = interpolate = true;
										break;
								}
							}
							else
								dpoint.Value = this.data.GetValue(row,col);
						}
					}

					// A time point, when present, wins over the numeric one.
					IDataPoint point = null;
					if (timePoint != null)
						point = timePoint;
					else
						point = dpoint;

					// The value of the previous processed column, or null on column 0. A skipped
					// column does not update it, so it can come from two or more columns back.
					object previousYvalue = null;
					if (col != 0)
						previousYvalue = xvalue;
					
					xvalue = yvalue;

					// Used only for the min/max range test.
					double value;
					if (timePoint != null)
						value = timePoint.NumericValue;
					else
						value = dpoint.Value;

					bool use = true;

					#endregion //Data Initialization
					
					// With UseMinMax, MinValue 0 and MaxValue 100, a value of 120 gives use =
					// false. The DataPoint is still built but added to neither list. A NaN value
					// passes, since both comparisons are false.
					if (DArea.UseMinMax)
						use = !(value < DArea.MinValue) && !(value > DArea.MaxValue);
					
					object xValue=null;
					object yValue=null;

					// X is the time value only on a time axis; otherwise the column index is
					// mapped, so columns are evenly spaced.
					if (timePoint != null)
					{
                        if (X is TimeAxis)
							xValue = timePoint.TimeValue;
						else
							xValue = col;

						yValue = timePoint.NumericValue;
					}
					else
					{	
						xValue = col;
						yValue = dpoint.Value;
					}

					int xMapped = (int) X.Map(xValue);

                    DataPoint p = new DataPoint(xMapped, (int)Y.Map(yValue));
					p.DataPoint = point;
					p.Series = ser;
                    // This is the same object that is repositioned below, so the polygon list sees
                    // the final coordinates.
                    if (use)
					    emptyArea.Add(p);

                    #region Point Actually Empty

					// Under Zero, an empty point is placed at its mapped zero value. Under the
					// other modes it is parked at Point.Empty until interpolation. Either way it
					// gets only skin caps, so it has no hit test or tooltip.
					if (point.Empty)
					{
						p.Empty = true;
						if (this.NullHandling == NullHandling.Zero)
						{
							object x;
							object y;
							if (timePoint != null)
							{
                                if (X is TimeAxis)
									x = timePoint.TimeValue;
								else
									x = col;

								y = timePoint.NumericValue;
							}
							else
							{
								x = col;
								y = dpoint.Value;
							}
							int xMap = (int) X.Map(x);
                            p.point.X = xMap;
                            p.point.Y = (int)Y.Map(y);
						}
						else
						{
							p.point = new Point(Point.Empty.X, Point.Empty.Y);
						}
                        p.Caps = PCaps.Skin;
					}
					#endregion HandleEmpty 
                    #region Point is NOT empty 
                    else
					{	
						// A real point is mapped again from its value and gets hit test, skin and
						// tooltip caps.
						object x;
						object y;
						if (timePoint != null)
						{
                            if (X is TimeAxis)
								x = timePoint.TimeValue;
							else
								x = col;

							y = timePoint.NumericValue;
						}
						else
						{
							x = col;
							y = dpoint.Value;
						}
                        int xMap = (int) X.Map(x);
                        p.point.X = xMap;
                        p.point.Y = (int)Y.Map(y);
						p.Caps = PCaps.HitTest | PCaps.Skin |  PCaps.Tooltip;
					} 
                    #endregion

					p.Row = row;
					p.Column = col;
					p.Chart = this.ChartCore.ChartType;
					p.Layer = this;

					// The next value is always read from the grid, even when points come from a
					// series.
					object futureX = null;
					if (col < cols-1)
						futureX = this.data.GetObjectValue(row,col+1);

					// The triple is (previous value, current value, next value); putText uses the
					// middle element as DATA_VALUE.
					p.Value = new object[] { previousYvalue, yvalue, futureX };

					if (use)
						currPoints.Add(p);

					// A single column would give a one-point shape, so a twin point is added at x
					// = 1, or at X.MapMaximum on a time axis, with the same value. Its starting
					// position is replaced by mapping. Both points get triples without neighbours,
					// and the twin bypasses the UseMinMax filter.
					if(cols == 1)
					{
						DataPoint p2;
						object p2X;
						object p2Y;
						if (timePoint != null)
						{
							p2 = new DataPoint(Axis.dataToPointLinearPlane(0, cols, dataMin, dataMax, minimum, maximum, X.MapMaximum, timePoint.NumericValue));
							p2X = X.MapMaximum;
							p2Y = timePoint.NumericValue;
						}
						else
						{
							p2 = new DataPoint(Axis.dataToPointLinearPlane(0, cols, dataMin, dataMax, minimum, maximum, 1, dpoint.Value));
							p2X = 1;
							p2Y = dpoint.Value;
						}
						emptyArea.Add(p2);

						p2.point.X = (int)X.Map(p2X);
						p2.point.Y = (int)Y.Map(p2Y);

						p2.Row = row;
						p2.Column = col;
						p2.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;

						if (timePoint != null)
						{
							p.Value = p2.Value = new object[] { null, timePoint.NumericValue, null };
						}
						else
						{
							p.Value = new object[] { null, dpoint.Value, null };
							p2.Value = new object[] { null, dpoint.Value, null };
						}
						p2.Chart = this.ChartCore.ChartType;
						p2.Layer = this;
						currPoints.Add(p2);
					}

					// Every visible chart text entry that matches this row and column places a
					// label at the point.
					for (int i = 0; i < areaApp.ChartText.Count; i++)
					{
						if (areaApp.ChartText[i].Match(row,col) && areaApp.ChartText[i].Visible == true)
							putText(p,scene,areaApp.ChartText[i]);
					}
				} 

                #endregion //Data Loop

                #region Interpolation loop

                // Time axes and NumericTimeSeries go through the object[] request with width 2,
                // which the InterpolateValues override sends to numeric-time interpolation. Other
                // rows interpolate plain doubles. Both lists are replaced, not changed in place.
                if (interpolate)
				{
                    if (X is TimeAxis || ser is NumericTimeSeries)
					{
						//interpolate numeric values using regular linear interpolation 
						//with doubles converted to oa dates and not the actual strings.
						//
						currPoints = this.InterpolatePrimitives(currPoints, typeof(object[]), 2);
						emptyArea = this.InterpolatePrimitives(emptyArea, typeof(object[]), 2);
					}
					else 
					{
						currPoints = this.InterpolatePrimitives(currPoints, typeof(double));
						emptyArea = this.InterpolatePrimitives(emptyArea, typeof(double));
					}
				}

                #endregion //Interpolation loop

                #region Render points

				Polyline l;

				bool isMultiSegment = this is SplineAreaLayer;
				
				PointsVisibilityFilter vf = new PointsVisibilityFilter((DataPoint[])currPoints.ToArray(typeof(DataPoint)), X, isMultiSegment);
				DataPoint[] chartPoints = vf.GetVisiblePoints();
				l = new Polyline(chartPoints, lStyle);

				l.PE.StrokeWidth = areaApp.LineThickness;
				l.lineStyle = this.GetLineStyle(areaApp);

				// In SVG rendering the outline goes into the deferred list. The polygon below
				// always goes straight to the scene, so in SVG every area is drawn before every
				// outline.
				if (this.ChartComponent != null && this.ChartComponent.RenderingType == RenderingType.Svg)
				{
					RenderPointsToScene(areaApp, area, currPoints, row, false, 0, ser);
				}
				else
				{
					RenderPointsToScene(areaApp, scene, currPoints, row, false, 0, ser);
				}

				// The polygon closes down to this mapped baseline, chosen from the sign range of
				// the Y axis by GetBaseLineMapped.
				int baseLineMapped = AreaLayer.GetBaseLineMapped(Y);
				RenderPointsToScene(areaApp, scene, emptyArea, row, true, baseLineMapped, ser);

                #endregion //Render points
            }

            #endregion //Series Loop

			if (this.ChartComponent != null && this.ChartComponent.RenderingType == RenderingType.Svg)
			{
				scene.AddRange(area.ToArray());
			}
        }
		#endregion //FillSceneGraph

		#endregion //Base Overrides

		#region putText
		/// <summary>
		/// Sets DATA_VALUE from the middle element of a value triple, or from the raw value
		/// otherwise, and ITEM_LABEL from the data point's label. It then expands the item format
		/// string's keywords from the core environment and adds an unclipped Text at the point's
		/// position.
		/// </summary>
		protected internal override void putText(DataPoint b1, SceneGraph scene, ChartTextAppearance chartTextAppearance)
		{
			base.putText (b1, scene, chartTextAppearance);

			string itemFormatString = chartTextAppearance.ItemFormatString;

			if(b1.Value is object[])
			{
				this.ChartCore.Environment["DATA_VALUE"] = ((object[])b1.Value)[1];
			}
			else
				this.ChartCore.Environment["DATA_VALUE"] = b1.Value;
			if(b1.DataPoint != null)
            {
				this.ChartCore.Environment["ITEM_LABEL"] = (object)b1.DataPoint.Label;
			}

			string valueText = Util.LabelFormatter.replaceKeywords( this.Core.Environment, itemFormatString );

			LabelStyle ls = new LabelStyle();
			ls.Font = chartTextAppearance.ChartTextFont;
			ls.FontColor = chartTextAppearance.FontColor;
			ls.VerticalAlign = chartTextAppearance.VerticalAlign;
			ls.HorizontalAlign = chartTextAppearance.HorizontalAlign;
			ls.ClipText = false;
			Text t = new Text(b1.point, valueText, ls);
			scene.Add( t );
		}
		#endregion //putText

		#region GetPolyPE

		private PaintElement GetPolyPE(int row, AreaChartAppearance areaApp)
		{
            return GetPolyPE(row, areaApp, null, null);
		}

		/// <summary>
		/// Caps the fill opacity at 150, then subtracts min(10, fill - (fill - 10) / rows), with a
		/// floor of 10. For example, a fill of 255 with 3 rows is capped to 150; (150 - 10) / 3 =
		/// 46 and 150 - 46 = 104, so 10 is subtracted, giving 140. A fill of 15 with 1 row
		/// subtracts 10, giving 5, which is raised to 10.
		/// </summary>
		private PaintElement GetPolyPE(int row, AreaChartAppearance areaApp, Primitive prim, ISeries series)
		{
            int rows = this.data.GetRowCount();
            byte nMinimalOpacity = 10; 
            byte nMaximalOpacity = 150;
			
			PaintElement pe = this.GetPE(prim, prim.DataPoint, prim.Series, true, areaApp);

            pe.FillOpacity = Math.Min( nMaximalOpacity, pe.FillOpacity );

            byte eroder = (byte)Math.Min(nMinimalOpacity, pe.FillOpacity - (pe.FillOpacity - nMinimalOpacity) / rows);
            pe.FillOpacity = (byte)Math.Max(0, pe.FillOpacity - eroder);

            if (pe.FillOpacity < nMinimalOpacity)
                pe.FillOpacity = nMinimalOpacity;
				
			return pe;
		}

        /// <summary>
        /// Stroke and fill colours come from the colour model for this row at column 0, with each
        /// colour's alpha copied into the matching opacity.
        /// </summary>
        private PaintElement GetPE(int row, AreaChartAppearance areaApp)
        {
            PaintElement pe = new PaintElement();
            Color lineColor = this.ChartColorModel.getOutlineColor(row, 0, ChartData.GetDataMaxRow( row ));
            Color fillColor = this.ChartColorModel.getFillColor(row, 0, ChartData.GetDataMaxRow( row ));

            pe.Stroke = lineColor;
            pe.StrokeOpacity = lineColor.A;
            pe.Fill = fillColor;
            pe.FillOpacity = fillColor.A;
            pe.StrokeWidth = areaApp.LineThickness;
            return pe;
        }

		#endregion //GetPolyPE

        #region GetLineStyle
        /// <summary>
        /// Returns a new LineStyle each call, so a caller can change the one it gets without
        /// touching styles given to other primitives.
        /// </summary>
        private LineStyle GetLineStyle(AreaChartAppearance areaApp)
        {
            LineStyle lStyle = new LineStyle( areaApp.LineStartCapStyle, areaApp.LineEndCapStyle, areaApp.LineDrawStyle);
            lStyle.MidPointAnchors = areaApp.MidPointAnchors;
            lStyle.DrawStyle = areaApp.LineDrawStyle;
            lStyle.EndStyle = areaApp.LineEndCapStyle;
            lStyle.StartStyle = areaApp.LineStartCapStyle;
            return lStyle;
        }
		#endregion //GetLineStyle

		/// <summary>
		/// Forwards with a null series.
		/// </summary>
		protected virtual void AddPolygonToScene(Polygon oly, int row, bool empty, SceneGraph scene)
		{
			this.AddPolygonToScene (oly, row, empty, scene, null);
		}

		#region GetPE
		/// <summary>
		/// Clones the base paint element, so the stroke width set here is not written into the
		/// object the base call returned.
		/// </summary>
		public virtual PaintElement GetPE(Primitive prim, IDataPoint point, ISeries series, bool swapRowsAndColumns, AreaChartAppearance areaApp)
		{
			PaintElement pe = base.GetPE( prim, point, series, swapRowsAndColumns ).Clone();
			pe.StrokeWidth = areaApp.LineThickness;
			return pe;
		}
		#endregion //GetPE

		#region AddPolygonToScene

		/// <summary>
		/// Styles one area polygon and adds it. An empty run uses the row's empty appearance,
		/// chosen by row % count or else the component's Empty appearance, for paint, line style
		/// and tension. A non-empty run gets the opacity-reduced fill with zero stroke width,
		/// because its outline comes from AddLineToScene. Primitives made by ApplyCurrentLineStyle
		/// are added after the polygon, so they draw over it.
		/// </summary>
		protected virtual void AddPolygonToScene(Polygon oly, int row, bool empty, IList scene, ISeries series)
		{
            AreaChartAppearance areaApp = this.GetAppearance() as AreaChartAppearance;

			// Row and Column both carry the row index.
			oly.Row = oly.Column = row;
			if (empty)
			{
                EmptyAppearance app;
                if (areaApp.EmptyStyles != null && areaApp.EmptyStyles.Count > 0)
                    app = areaApp.EmptyStyles[row % areaApp.EmptyStyles.Count];
                else
                    app = this.ChartComponent.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Empty) as EmptyAppearance;

                // Only appearances that enable a point style or a paint element are recorded, and
                // each one only once.
                if (EmptyStylesUsed != null && !EmptyStylesUsed.Contains(app))
                    if (app.EnablePoint || app.EnablePE)
                        EmptyStylesUsed.Add(app);
                
                if (app != null && app.EnablePE)
                    oly.PE = app.PE.Clone();
                else
                    oly.PE = GetPE(oly, null, series, false, areaApp);

                // Line style priority: the empty appearance's own style, then the row's
                // LineAppearance (cycled by row % count), then a style built from the area
                // appearance.
                if (app.EnableLineStyle)
                    oly.lineStyle = app.LineStyle.Clone();
                else if (areaApp.LineAppearances.Count > 0)
                    oly.lineStyle = ((LineAppearance)areaApp.LineAppearances[row % areaApp.LineAppearances.Count]).LineStyle;
                else
                    oly.lineStyle = this.GetLineStyle(areaApp);

                if (areaApp.LineAppearances.Count > 0)
				{
					LineLayer.ApplyCurrentLineStyle((LineAppearance) areaApp.LineAppearances[row % areaApp.LineAppearances.Count], oly, scene);
				}
				else if (areaApp is SplineAreaChartAppearance)
					oly.splineTension = ((SplineAreaChartAppearance)areaApp).SplineTension;
			}
			else
			{
                // Cloned so the zero stroke width set next does not touch the paint element
                // GetPolyPE produced.
                oly.PE = GetPolyPE(row, areaApp, oly, oly.Series).Clone();
				oly.PE.StrokeWidth = 0;
                oly.lineStyle = this.GetLineStyle( areaApp );
			}

            oly.flatBottom = flatBottom;
            oly.Caps = PCaps.Skin;
            
            // Tooltips are left off polygons in SVG rendering; the skin cap is always set.
            if ( this.ChartComponent == null || this.ChartComponent.RenderingType != RenderingType.Svg )
                oly.Caps |= PCaps.Tooltip;

			// Set the path so information in the sprites are populated
			//
			oly.Chart = this.ChartCore.ChartType;
			oly.Layer = this;
			oly.Path = this.Path;
									
			// Extra primitives from ApplyCurrentLineStyle are collected here and added after the
			// polygon, keeping them above it in draw order.
			PrimitiveCollection prims = new PrimitiveCollection();
            if (areaApp.LineAppearances.Count > 0)
            {
                LineLayer.ApplyCurrentLineStyle((LineAppearance)areaApp.LineAppearances[row % areaApp.LineAppearances.Count], oly, prims);
            }
			else if (areaApp is SplineAreaChartAppearance)
				oly.splineTension = ((SplineAreaChartAppearance)areaApp).SplineTension;
			scene.Add(oly);
            foreach (Primitive p in prims)
                scene.Add(p);
		}
		#endregion //AddPolygonToScene

		#region AddLineToScene

		protected virtual void AddLineToScene(Polyline line, int row, bool empty, SceneGraph scene)
		{
			this.AddLineToScene (line, row, empty, scene, null);
		}

		/// <summary>
		/// Styles one outline and adds it. The empty appearance is resolved for every line, because
		/// its point style also decides whether markers are drawn. Non-empty lines take thickness,
		/// style and tension from the row's LineAppearance when any exist. Otherwise they use the
		/// area line thickness, a built style and the layer's splineTension.
		/// </summary>
		protected virtual void AddLineToScene(Polyline line, int row, bool empty, IList scene, ISeries series)
		{
            AreaChartAppearance areaApp = this.GetAppearance() as AreaChartAppearance;

			line.Row = line.Column = row;
            EmptyAppearance app;
            if (areaApp.EmptyStyles.Count > 0)
                app = areaApp.EmptyStyles[row % areaApp.EmptyStyles.Count];
            else
                app = this.ChartComponent.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Empty) as EmptyAppearance;

			if (empty)
			{
				// Recorded once, and only when the appearance enables a paint element or points.
				if (!EmptyStylesUsed.Contains(app))
					if (app.EnablePE || app.EnablePoint)
						EmptyStylesUsed.Add(app);

				if (app != null && app.EnablePE)
                    line.PE = app.PE.Clone();
				else
					line.PE = GetPE(line, null, series, false);

				if (app.EnableLineStyle)
					line.lineStyle = app.LineStyle.Clone();
				else if (areaApp.LineAppearances.Count > 0)
					line.lineStyle = ((LineAppearance)areaApp.LineAppearances[row % areaApp.LineAppearances.Count]).LineStyle;
                else
                    line.lineStyle = this.GetLineStyle( areaApp );

				// Tension comes from the row's LineAppearance, or else from a spline area
				// appearance. Other appearances leave the line's tension untouched.
				if (areaApp.LineAppearances.Count > 0)
					line.splineTension = ((LineAppearance)areaApp.LineAppearances[row % areaApp.LineAppearances.Count]).SplineTension;
                else if (areaApp is SplineAreaChartAppearance)
					line.splineTension = ((SplineAreaChartAppearance)areaApp).SplineTension;
			}
			else
			{
				line.PE = GetPE(line, null, series, false).Clone();
				if (areaApp.LineAppearances.Count > 0)
				{
					line.PE.StrokeWidth = ((LineAppearance)areaApp.LineAppearances[row % areaApp.LineAppearances.Count]).Thickness;
					line.lineStyle = ((LineAppearance)areaApp.LineAppearances[row % areaApp.LineAppearances.Count]).LineStyle;
					line.splineTension = ((LineAppearance)areaApp.LineAppearances[row % areaApp.LineAppearances.Count]).SplineTension;
				}
				else
				{
					line.PE.StrokeWidth = areaApp.LineThickness;
                    line.lineStyle = this.GetLineStyle( areaApp );
                    line.splineTension = splineTension;					
				}
			}

            line.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip; //The skin.linecaps dont apply if we do not use tooltip
			line.Chart = Shared.Styles.ChartType.AreaChart;

			// Set the path so information in the sprites are populated
			//
			line.Path = this.Path;
			// This overwrites the AreaChart value set a few steps earlier, so the line reports the
			// core's chart type.
			line.Chart = this.ChartCore.ChartType;
			line.Layer = this;

			scene.Add(line);

			// Markers go only at the empty points of this line. Icon 0 selects the character glyph
			// in its font; any other value selects an icon of the configured size. The set is
			// added even when the line has no empty points.
			if (app != null && app.EnablePoint)
			{
				PrimitiveCollection emptyPoints = new PrimitiveCollection();
				foreach(DataPoint dp in line.points)
					if (dp.Empty)
						emptyPoints.Add(dp);

				PointSet ps;
				if (app.PointStyle.Icon == 0)
                    ps = new PointSet((DataPoint[])emptyPoints.ToArray(typeof(DataPoint)), app.PointStyle.CharacterFont, app.PointStyle.Character);							
				else
                    ps = new PointSet((DataPoint[])emptyPoints.ToArray(typeof(DataPoint)), app.PointStyle.Icon, app.PointStyle.IconSize);

                ps.PE = app.PointPE.Clone();

				scene.Add(ps);
			}
		}
		#endregion //AddLineToScene

		#region RenderPointsToScene
		/// <summary>
		/// Forwards with a baseline of 0.
		/// </summary>
		private void RenderPointsToScene(AreaChartAppearance areaApp, SceneGraph scene, PrimitiveCollection pointsForLineUnderConstruction, int row, bool polygon)
		{
			RenderPointsToScene(areaApp, scene, pointsForLineUnderConstruction, row, polygon, 0);
		}

		/// <summary>
		/// Forwards with a null series.
		/// </summary>
		protected virtual void RenderPointsToScene(AreaChartAppearance areaApp, SceneGraph scene, PrimitiveCollection pointsForLineUnderConstruction, int row, bool polygon, int baseLineMapped)
		{
            RenderPointsToScene(areaApp, scene, pointsForLineUnderConstruction, row, polygon, baseLineMapped, null);
		}

		/// <summary>
		/// Turns one row's points into primitives. It first drops points outside the X axis through
		/// the visibility filter. When the empty appearance enables what this call draws (line
		/// style for outlines, paint element for polygons), the points are cut into runs of equal
		/// emptiness. Each empty run borrows the neighbouring point on each side so it joins the
		/// solid runs. Otherwise the whole row is one primitive.
		/// </summary>
		protected virtual void RenderPointsToScene(AreaChartAppearance areaApp, IList scene, PrimitiveCollection pointsForLineUnderConstruction, int row, bool polygon, int baseLineMapped, ISeries series)
		{
			if (pointsForLineUnderConstruction.Count > 0)
			{
				DataPoint[] points = (DataPoint[])pointsForLineUnderConstruction.ToArray(typeof(DataPoint));
				
				//Filter out-of-range values
				IAdvanceAxis X = this.Grid["X"] as IAdvanceAxis;

				bool isMultiSegment = this is SplineAreaLayer;
				
				PointsVisibilityFilter vf = new PointsVisibilityFilter((DataPoint[])points, X, isMultiSegment);
				points = vf.GetVisiblePoints();

                LineStyle lineStyle = new LineStyle(areaApp.LineStartCapStyle, areaApp.LineEndCapStyle, areaApp.LineDrawStyle);
                lineStyle.MidPointAnchors = areaApp.MidPointAnchors;
                
			    EmptyAppearance app;
                if (areaApp.EmptyStyles.Count > 0)
                    app = areaApp.EmptyStyles[row % areaApp.EmptyStyles.Count];
                else
                    app = this.ChartComponent.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Empty) as EmptyAppearance;
                
				if (app != null)
				{
					// && binds tighter than ||: line style counts for outlines and paint element
					// counts for polygons.
					if (app.EnableLineStyle && !polygon || app.EnablePE && polygon)
					{
						int cnt = 0, cnt2 = 0;
						ArrayList betweenEmpty = new ArrayList();
						while (cnt < points.Length)
						{
							PrimitiveCollection pointBetweenEmpty = new PrimitiveCollection();
							betweenEmpty.Add(pointBetweenEmpty);
							bool empty = points[cnt].Empty;//empty, checks if the start is empty
							bool going = false;//going, gets us out of the loop
							while (!going)
							{
								// A run ends at the last point or where the next point's emptiness
								// differs. For emptiness F, F, T, F the runs are [0, 1], [2] and
								// [3].
								going = cnt == points.Length-1 ? true : points[cnt].Empty != points[cnt+1].Empty;//keep going, as long as you haven't reached the end.
								pointBetweenEmpty.Add(points[cnt]);
								cnt++;
							}
							int endCounter;
							if (empty)//if it ends with no data beyond it
							{
								// In the F, F, T, F example, the empty run [2] gains points[1] in
								// front (cnt2 > 0) and points[3] behind, since cnt 3 < 4, and is
								// drawn as [1, 2, 3] in the empty style.
								if (cnt2 > 0)
								{
									//put the earlier point in the back
									endCounter = Array.IndexOf(points, pointBetweenEmpty[0]) - 1;
									pointBetweenEmpty.Insert(0, points[endCounter]);
								}
								if (cnt < points.Length)
								{									
									//put a future point in the back
									pointBetweenEmpty.Add(points[cnt]);
								}
							}
							DataPoint[] allPointsBetweenEmptyArray = new DataPoint[pointBetweenEmpty.Count];
							pointBetweenEmpty.CopyTo(allPointsBetweenEmptyArray);
							// A run of one point, such as the final [3] in that example, yields
							// nothing.
							if (pointBetweenEmpty.Count != 1)//if there is a line to draw
							{
								if (polygon)
								{
									Polygon areaPoly = new Polygon(this.GetPolygonPoints(allPointsBetweenEmptyArray, baseLineMapped));
									areaPoly.Series = series;
									this.AddPolygonToScene(areaPoly,row, empty, scene, series);
								}
								else
								{
									Polyline line = new Polyline(allPointsBetweenEmptyArray);
									line.Series = series;
									this.AddLineToScene(line, row, empty, scene, series);
								}
							}
							cnt2++;
						}
					}
					else
					{
						// draw only as polygon/line
						if (polygon)
						{
							Polygon areaPoly = new Polygon(this.GetPolygonPoints(points, baseLineMapped));
							areaPoly.Series = series;
							this.AddPolygonToScene(areaPoly, row, false, scene, series);
						}
						else
						{
							Polyline line = new Polyline(points, lineStyle);
							line.Series = series;
							this.AddLineToScene(line, row, false, scene, series);
						}
					}
				}
				else
				{
					// draw only as polygon/line
					if (polygon)
					{
						Polygon areaPoly = new Polygon(this.GetPolygonPoints(points, baseLineMapped));
						areaPoly.Series = series;
						this.AddPolygonToScene(areaPoly, row, false, scene, series);
					}
					else
					{
						Polyline line = new Polyline(points, lineStyle);
						line.Series = series;
						this.AddLineToScene(line, row, false, scene, series);
					}
				}

				// Empties the caller's collection, so FillSceneGraph's lists are cleared after
				// rendering.
				pointsForLineUnderConstruction.Clear();
			}
		}
		#endregion //RenderPointsToScene

		/// <summary>
		/// Closes a run down to the baseline by appending (last X, baseline) and then (first X,
		/// baseline). For example, (10, 50) and (20, 40) with baseline 100 give (10, 50), (20, 40),
		/// (20, 100), (10, 100). An empty array comes back empty.
		/// </summary>
		protected virtual DataPoint[] GetPolygonPoints(DataPoint[] points, int baseLineMapped)
		{
			PrimitiveCollection temp = new PrimitiveCollection();
			temp.AddRange(points);

			DataPoint start = temp.Count > 0 ? temp[0] as DataPoint : null, end = temp.Count > 0 ? temp[temp.Count-1] as DataPoint : null;
			if (start != null && end != null)
			{
				temp.Add(new DataPoint(end.point.X, baseLineMapped));
				temp.Add(new DataPoint(start.point.X, baseLineMapped));
			}

			return (DataPoint[])temp.ToArray(typeof(DataPoint));
		}

		/// <summary>
		/// Stacked rendering shared by layer types. The first pass builds a DataPoint per row and
		/// column with null handling. Band values are then stacked in row order, and each row is
		/// drawn as outlines plus a polygon between its points and the previous row's points, or
		/// the baseline for row 0. Finally every point gets its column's total, and chart text is
		/// placed on the visible points.
		/// </summary>
		internal static void FillSceneGraphStacked(ChartLayer layer, StackStyle stackedType, NullHandling nullHandling, IAdvanceAxis yAxis, IAdvanceAxis xAxis, float splineTension, SceneGraph scene, int strokeWidth, LineStyle lineStyle)
		{
			IMultiEmptyStyles multi = layer as IMultiEmptyStyles;

			if (multi != null && multi.EmptyStylesUsed != null)
				multi.EmptyStylesUsed.Clear();
				
			IChartData data = layer.GetData();

			#region Assign Appearance, Sec X, and Validate
			int rows = data.GetRowCount();
			int cols = data.GetColumnCount();
			// Cells stay null where a series point of an unsupported type was skipped; later loops
			// test for null.
			DataPoint[,] points = new DataPoint[rows,cols];
			bool[] interpolationRequired = new bool[rows];
            PrimitiveCollection seriesPoints = new PrimitiveCollection();
  			
  			SeriesCollection seriesCollection = data as SeriesCollection;
			// Series data that fails the stacked check draws the invalid-data message instead of
			// the chart.
			if (seriesCollection != null && !layer.ValidateSeriesCollectionForStackedChart(seriesCollection))
			{
				layer.DrawInvalidMessage(scene, layer.GetDataInvalidMessage());
				return;
			}
			if (rows < 1||cols < 1)
				return;

            // The appearance may be a line or an area appearance; only its LineAppearances,
            // EmptyStyles and ChartText are read.
            ChartTypeAppearance chartTypeAppearance= layer.GetAppearance() as ChartTypeAppearance;
            LineChartAppearance lineApp = chartTypeAppearance as LineChartAppearance;
   		    AreaChartAppearance areaApp = chartTypeAppearance as AreaChartAppearance;
            LineAppearanceCollection lineAppColl = null;
            EmptyAppearanceCollection emptyColl = null;

            if (lineApp != null)
            {
                lineAppColl = lineApp.LineAppearances;
                emptyColl = lineApp.EmptyStyles;
            }
            else if (areaApp != null)
            {
                lineAppColl = areaApp.LineAppearances;
                emptyColl = areaApp.EmptyStyles;
            }

            bool timeAxis = (xAxis is TimeAxis);

            #endregion Assign Appearance, Sec X, and Validate

	        #region SERIES-LOOP

            for (int col=0; col<cols ;col++)//col is each series
			{
                for (int row=0; row<rows;row++)//row is each indepedent value
				{
					ISeries ser = null;
					IProvideDataPoints providerPoints = null;
					NumericDataPoint dpoint = null;
					NumericTimeDataPoint timePoint = null;

					// When a series has fewer points than col, both points stay null and the value
					// is read from the grid instead.
					if (seriesCollection != null && seriesCollection.Count > row)
					{
						ser = seriesCollection[row];
						providerPoints = ser.GetPoints();

                        if (providerPoints != null && providerPoints.Count > col)
                        {
                            //Get actual points containing the value, empty of tooltips etc.
                            dpoint = providerPoints[col] as NumericDataPoint;
                            timePoint = providerPoints[col] as NumericTimeDataPoint;

							if (dpoint == null && timePoint == null)
								continue;
						}
					}

					object yvalue = null;					

					if (dpoint != null)
					{
						if (dpoint.Empty)
						{
							yvalue = null;						
						}
						else 
						{
							yvalue = dpoint.Value;
						}
					}
					else if (timePoint != null)
					{
						if (timePoint.Empty)
						{
							yvalue = null;						
						}
						else 
						{
							yvalue = timePoint.NumericValue;
						}
					}
					else if (timeAxis)
					{
						timePoint = new NumericTimeDataPoint();
						timePoint.Label = data.GetColumnLabel(col) as string;
						yvalue = data.GetObjectValue(row,col);
                        timePoint.TimeValue = Infragistics.UltraChart.Data.Util.DateTimeFromObject(data.GetColumnLabel(col));

						double dVal = double.NaN;
						if (yvalue != null && double.TryParse(yvalue.ToString(), NumberStyles.Any, null, out dVal))
							timePoint.NumericValue = dVal;
					}
					else 
					{
						dpoint = new NumericDataPoint();
						dpoint.Label = data.GetColumnLabel(col) as string;
						yvalue = data.GetObjectValue(row,col);
						dpoint.Empty = yvalue == null;
					}

					IDataPoint point;
					if (timePoint != null)
						point = timePoint;
					else
						point = dpoint;

                    DataPoint stackPoint = new DataPoint();
					stackPoint.DataPoint = point;
					stackPoint.Series = ser;
					stackPoint.Empty = point.Empty;
                    stackPoint.Caps = PCaps.Skin;
					stackPoint.Row = row;
					stackPoint.Column = col;
					stackPoint.Layer = layer;
					stackPoint.Chart = layer.ChartCore.ChartType;

                    //If point not empty then hit test, else just skin rendering
                    if (!stackPoint.Empty)
                        stackPoint.Caps |= PCaps.HitTest | PCaps.Tooltip;

					// Missing values: DontPlot stacks a 0, so later rows still have a lower edge.
					// The interpolate modes leave null and flag the row for interpolation. Every
					// other mode stacks 0 and marks the layer as having empty values.
					if(yvalue == null)
					{
						switch(nullHandling)
						{
							case NullHandling.DontPlot:
								yvalue = 0.0;
                                break;
							case NullHandling.InterpolateCustom:
							case NullHandling.InterpolateSimple:
								layer.EmptyValues = interpolationRequired[row] = true;
								break;
							default:
								layer.EmptyValues = true;
								yvalue = 0.0;
								break;
						}
					}

					stackPoint.Value = yvalue;
					points[row, col] = stackPoint;
				}
			}

			#endregion SERIES-LOOP

			#region Calculations
			// maximumData is per column. Under Complete it first holds column totals. Otherwise it
			// grows during drawing into the running stack height. checkStackedValues holds the
			// running percentage for Complete.
			double[] maximumData = new double[cols];
			double[] checkStackedValues = new double[cols];
			// Column totals for percentage stacking; unparsable or null values count as 0. Values
			// 20, 30 and 50 in one column give a total of 100.
			if (stackedType == StackStyle.Complete)
			{
				for (int row=0; row<rows; row++)
				{
					for (int col=0; col<cols; col++)
					{
						double temp = 0;
						if (points[row,col] != null && points[row,col].Value != null)
						{
							double.TryParse(points[row,col].Value.ToString(), NumberStyles.Any, null, out temp);
						}
						maximumData[col] += temp;
					}
				}
			}
			#endregion Calculations

			#region Draw Area Chart
			// Rows must be drawn in order, since each band's lower edge reuses the previous row's
			// already mapped points.
			for (int row1=0;row1 < rows; row1++)//row1=series
			{
				#region Assign app.Empty, ser, interpolate
				EmptyAppearance app = null;
				if (emptyColl != null && emptyColl.Count > 0)
                    app = emptyColl[row1 % emptyColl.Count];
                else
					app = layer.ChartComponent.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Empty) as EmptyAppearance;

                ISeries ser = null;
                if (seriesCollection != null && seriesCollection.Count > row1)
                    ser = seriesCollection[row1];
				
				InterpolateValuesEventArgs interpolatedPoints = null;
                PrimitiveCollection rowPoints = new PrimitiveCollection();
                // The row's cells, nulls included, are interpolated as doubles with width 1. The
                // results are indexed by column, and rowPoints is then reused for the mapped
                // points.
                if (interpolationRequired[row1])
                {
                    for (int col = 0; col < cols; col++)
                        rowPoints.Add(points[row1, col]);

                    interpolatedPoints = layer.InterpolateValues(rowPoints, typeof(double), 1);
                    rowPoints.Clear();
                }
				#endregion Assign app.Empty, ser, interpolate

                #region Assign Y values
                for (int col=0; col<cols; col++)
                {
                    //Absent data points have to be skipped
                    if (points[row1, col] != null)
                    {
                        if (interpolationRequired[row1])
                            points[row1, col].Value = interpolatedPoints.Values.GetValue(col);

                        double avalue = 0;
                        if (points[row1, col] != null && points[row1, col].Value != null)
                        {
                            double.TryParse(points[row1, col].Value.ToString(), NumberStyles.Any, null, out avalue);
                        }
                        double newValue = 0;
                        // Complete stacks percentages without changing Value. A column with a
                        // total of 100 and values 20, 30, 50 reaches 20, 50, 100. A zero total
                        // adds 0. Other styles store the running sum in Value, so 20 then 30
                        // become 20 and 50.
                        if (stackedType == StackStyle.Complete)
                        {
                            checkStackedValues[col] += maximumData[col] != 0 ? 100 * (avalue / maximumData[col]) : 0;
                            newValue = checkStackedValues[col];
                        }
                        else
                        {
                            maximumData[col] += avalue;
                            newValue = maximumData[col];
                            points[row1, col].Value = newValue;
                        }

                        // The time value is used only on a time axis with a time point; otherwise
                        // the column index is mapped.
                        object xValue=null;
                        if (points[row1, col] != null && xAxis is TimeAxis && points[row1, col].DataPoint is NumericTimeDataPoint)
                            xValue = ((NumericTimeDataPoint)points[row1, col].DataPoint).TimeValue;
                        else
                            xValue = col;

                        points[row1, col].point = new Point((int)xAxis.Map(xValue), (int)yAxis.Map(newValue));
                        rowPoints.Add(points[row1, col]);
                    }
                }
                #endregion Assign Y values
            
				#region LINE-LOOP
                // Outline pass. The filtered top-edge points are split by emptiness into
                // polylines, and the spline branch is used when splineTension is above zero.
                DataPoint[] visiblePoints = (DataPoint[])rowPoints.ToArray(typeof(DataPoint));
                bool isMultiSegment = layer is SplineLayer || layer is SplineAreaLayer;
                PointsVisibilityFilter vf = new PointsVisibilityFilter(visiblePoints, xAxis, isMultiSegment);
                DataPoint[] linePoints;
                if (visiblePoints.Length > 0)
                    linePoints = vf.GetVisiblePoints(isMultiSegment);
                else
                    linePoints = visiblePoints;

                //The line is filled continuously from null to null
                // and then the empty area is filled.
                PrimitiveCollection ps = BreakUpNullsStacked(
                    linePoints, app, false, 
                    (splineTension > 0 ? true : false) ) ;
				
                foreach (Polyline p in ps)
                {
                    p.Row = row1;

                    #region Assign PE
                    // The swap flag passed to GetPE is true only for composite charts. The result
                    // is cloned before the stroke width is set.
                    PaintElement pe = layer.GetPE(p, null, ser, layer.ChartCore.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.Composite ).Clone();

                    pe.StrokeWidth = strokeWidth;
					// Empty segments take the empty appearance's style and paint when enabled, and
					// are recorded in EmptyStylesUsed. Other segments take the row's
					// LineAppearance style when any exist, or else the given lineStyle.
					if (app != null && p.Empty)
					{
						//Add the app.Empty to empty app collection (that contains distinct appearances)
						if (multi != null && multi.EmptyStylesUsed != null && !multi.EmptyStylesUsed.Contains(app))
							multi.EmptyStylesUsed.Add(app);

						//Set LineStyle 
						if (app.EnableLineStyle)
							p.lineStyle = app.LineStyle;
						else
							p.lineStyle = lineStyle;

						//Set PaintElement 
						if (app.EnablePE)
							p.PE = app.PE;
						else
							p.PE = pe.Clone();
					}
					else if (lineAppColl != null && lineAppColl.Count > 0)
					{
                        p.lineStyle = lineAppColl[row1 % lineAppColl.Count].LineStyle;
                        p.PE = pe.Clone();
                    }
                    else
                    {
                        p.lineStyle = lineStyle;
                        p.PE = pe.Clone();
                    }
                    #endregion Assign PE

                    p.Caps = PCaps.Skin;
                    p.Chart = layer.ChartCore.ChartType;
                    p.Layer = layer;

                    // Set the path so information in the sprites are populated
                    p.Path = layer.Path;
                    p.Row = p.Column = row1;

                    if (!p.Empty)
                        p.Caps |= PCaps.Tooltip | PCaps.HitTest ;

                    #region Linechartappearance and area app
                    if (lineAppColl != null && lineAppColl.Count > 0)
                    {
                        LineLayer.ApplyCurrentLineStyle(lineAppColl[row1 % lineAppColl.Count],p,scene);
                    }
                    else
                    {
                        p.splineTension = splineTension;
                    }
                    #endregion //Linechartappearance and area app
					if (lineApp != null)
						p.HighLightLine = lineApp.HighLightLines;

                    // Empty segments are left out only under DontPlot.
                    if (!p.Empty || nullHandling != NullHandling.DontPlot)
                        scene.Add(p);

					#region (Layer is LineLayer and app.Enable and p.Value == null)
					// Markers at empty points are drawn here only for line layers; area layers
					// handle them in the polygon pass.
					if ((layer is LineLayer) && app != null && app.EnablePoint && p.Empty)
					{
						DataPoint[] points2 = p.points;
						for (int f=0; f<points2.Length;f++)
						{
							if (points2[f].Empty)
							{
								if (app.PointStyle.Icon == 0)
								{
									Text t = new Text(points2[f].point,(char)app.PointStyle.Character+"");
									t.labelStyle.Font = app.PointStyle.CharacterFont;
                                    t.PE = app.PointPE.Clone();
									scene.Add(t);
								}
								else
								{
									Symbol s = new Symbol(points2[f].point, app.PointStyle.Icon, app.PointStyle.IconSize);
									s.PE = app.PointPE.Clone();
									scene.Add(s);
								}
							}
						}
					}
					#endregion (Layer is LineLayer and app.Enable and p.Value == null)
				}
				#endregion LINE-LOOP

				// Draw bottom part for Areachart
                if (layer is AreaLayer)
                {
                    AreaLayer al = layer as AreaLayer;
                    bool stacked = al.Stacked;

                    // Filtered again with the layer's stacked flag; StartIndex and EndIndex give
                    // the visible column range used for the lower edge.
                    vf = new PointsVisibilityFilter(visiblePoints, xAxis, isMultiSegment);
                    visiblePoints = vf.GetVisiblePoints(stacked);

                    int start = vf.StartIndex;
                    int endCounter = visiblePoints.Length;
                    int end = vf.EndIndex;

                    // Holds the n top points, then n lower-edge points in reverse, then a closing
                    // copy of the first point. With n = 3, start 0 and end 2, columns 2, 1 and 0
                    // go to slots 3, 4 and 5, and slot 6 closes the shape.
                    DataPoint[] chainedPoints = new DataPoint[endCounter * 2 + 1];
                    visiblePoints.CopyTo(chainedPoints, 0);

                    int baseLineMapped = AreaLayer.GetBaseLineMapped(yAxis);

                    //Reverse points of the previous series
                    for (int i=end; i>=start; --i)
                    {
                        int j = endCounter+end-i;

                        chainedPoints[j] = new DataPoint();
						// Row 0 closes against the baseline. Later rows use the previous row's
						// mapped point in the same column. A null previous cell leaves a new
						// DataPoint whose position is not set here.
						if (row1 == 0)
						{
							if (timeAxis)
								chainedPoints[j].point = new Point(points[row1, i].point.X, baseLineMapped);
							else
								chainedPoints[j].point = new Point((int)xAxis.Map(i), baseLineMapped);
						}
						else if (points[row1-1, i] != null)
						{
							chainedPoints[j].point = points[row1-1, i].point;
						}
                    }

					// No visible points means nothing to close, so the row is skipped and adds
					// nothing to seriesPoints.
					if ( chainedPoints[0] == null )
						continue;

                    // Connect the first and last together.
                    chainedPoints[chainedPoints.Length-1] = chainedPoints[0].Clone();

                    PrimitiveCollection prims = AreaLayer.BreakUpNullsStacked(chainedPoints, app, true, (splineTension > 0 ? true : false));
                    foreach(Polygon areaPoly in prims)
                    {
                        areaPoly.Row = row1;
                        PaintElement pe = layer.GetPE(areaPoly, null, ser, layer.ChartCore.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.Composite);

                        // Empty bands are drawn only when the row was interpolated or nulls are
                        // treated as zero.
                        if (areaPoly.Empty == false || interpolationRequired[row1] || nullHandling == NullHandling.Zero)
                        {
                            if (app != null && app.EnablePE && areaPoly.Empty)
                                areaPoly.PE = app.PE.Clone();
                            else
                                areaPoly.PE = pe.Clone();

                            if (app != null && app.EnableLineStyle && areaPoly.Empty && interpolationRequired[row1])
                                areaPoly.lineStyle = app.LineStyle.Clone();
                            else if (lineAppColl != null && lineAppColl.Count > 0)
                                areaPoly.lineStyle = lineAppColl[row1 % lineAppColl.Count].LineStyle;
                            else
                                areaPoly.lineStyle = lineStyle;

                            // Marker glyphs or icons at empty points appear only in interpolated
                            // rows whose empty appearance enables points.
                            if (app != null && app.EnablePoint && areaPoly.Empty && interpolationRequired[row1])
                            {
                                DataPoint[] emptyPointsCollection = areaPoly.DataPoints;
                                for (int f=0; f<emptyPointsCollection.Length;f++)
                                {
                                    if (emptyPointsCollection[f].Empty)
                                    {
                                        if (app.PointStyle.Icon == 0)
                                        {
                                            Text t = new Text(emptyPointsCollection[f].point,(char)app.PointStyle.Character+"");
                                            t.labelStyle.Font = app.PointStyle.CharacterFont;
                                            t.PE = app.PointPE.Clone();
                                            scene.Add(t);
                                        }
                                        else
                                        {
                                            Symbol s = new Symbol(emptyPointsCollection[f].point, app.PointStyle.Icon, app.PointStyle.IconSize);
                                            s.PE = app.PointPE.Clone();
                                            scene.Add(s);
                                        }
                                    }
                                }
                            }

                            areaPoly.Caps = PCaps.Skin;

                            if ((areaPoly.Empty == false && layer.ChartComponent == null) || layer.ChartComponent.RenderingType != RenderingType.Svg)
                                areaPoly.Caps |= PCaps.HitTest | PCaps.Tooltip;

                            if (lineAppColl != null && lineAppColl.Count > 0)
                            {
                                LineLayer.ApplyCurrentLineStyle(lineAppColl[row1 % lineAppColl.Count], areaPoly, scene);
                            }
                            else
                            {
                                areaPoly.splineTension = splineTension;
                            }

                            // Set the path so information in the sprites are populated
                            //
                            areaPoly.Chart = layer.ChartCore.ChartType;
                            areaPoly.Layer = layer;
                            areaPoly.Path = layer.Path;
                            areaPoly.Row = areaPoly.Column = row1;
                            scene.Add(areaPoly);
                        }
                    }
                }

                // Collected for the chart text pass after all rows are drawn.
                seriesPoints.AddRange(visiblePoints);
            }
            #endregion Draw Area Chart

			// After drawing, each column holds its total. Under Complete this is the raw column
			// total; otherwise it is the final stacked height, the same sum reached by
			// accumulation.
			for (int row = 0; row < rows; row++)
			{
				for (int col = 0; col < cols; col++)
				{
					if (points[row, col] != null)
						points[row, col].AccumulatedElementsValue = maximumData[col];
				}
			}

			// Chart text comes from whichever appearance type the layer has; neither type means no
			// labels.
			ChartTextCollection chartText = null;
			if (lineApp != null)
				chartText = lineApp.ChartText;
			else if (areaApp != null)
				chartText = areaApp.ChartText;

			if (chartText != null)
			{
				foreach (DataPoint pt in seriesPoints)
				{
					if (pt != null)
					{
						for (int i = 0; i < chartText.Count; i++)
						{
							if (chartText[i].Match(pt.Row, pt.Column) && chartText[i].Visible == true)
								layer.putText(pt, scene, chartText[i]);
						}
					}
				}
			}
		}

        /// <summary>
        /// Splits stacked points into primitives by emptiness; emptyApp must not be null. The
        /// spline branch returns two primitives: a copy of every point marked empty, then the
        /// non-empty points only. The polygon branch expects the chained layout from
        /// FillSceneGraphStacked. The polyline branch splits on every emptiness change, and runs of
        /// one point are dropped.
        /// </summary>
        private static PrimitiveCollection BreakUpNullsStacked(DataPoint[] points, EmptyAppearance emptyApp, bool polygon, bool spline)
        {
            bool enablePE = emptyApp.EnablePE; 

            PrimitiveCollection prises = new PrimitiveCollection();

            //Special case
            if (spline)
            {
                PrimitiveCollection pointCollection = new PrimitiveCollection();
                PrimitiveCollection alwaysThereCollection = new PrimitiveCollection();
                for (int i=0; i<points.Length; i++)
                {
                    alwaysThereCollection.Add(points[i]);
                    if (!points[i].Empty)
                    {
                        pointCollection.Add(points[i]);
                    }
                }
                Primitive line, lineCopy;
                if (polygon)
                {
                    line = new Polygon((DataPoint[])pointCollection.ToArray(typeof(DataPoint)));
                    lineCopy = new Polygon((DataPoint[])alwaysThereCollection.ToArray(typeof(DataPoint)));
                }
                else
                {
                    line = new Polyline((DataPoint[])pointCollection.ToArray(typeof(DataPoint)));
                    lineCopy = new Polyline((DataPoint[])alwaysThereCollection.ToArray(typeof(DataPoint)));
                }
                lineCopy.Empty = true;
                line.Empty = false;
                prises.Add(lineCopy);
                prises.Add(line);
            }
            else if (polygon)
            {
                // For stacked charts the datapoints that are in range and out of range do not
                // correspond to distinct chunks necessarily - the "first" chunk of datapoints
                // for example may actually be visibile and only the "2nd" chunk out of range.
                int i = 0;
                // Walks only the top half of the chained array. The top point at index k pairs
                // with the lower-edge point at index Length - 2 - k. With Length 7, index 0 pairs
                // with 5 and index 2 with 3.
                while (i < points.Length / 2)
                {
                    int hold = i;
                    bool flag = false;
                    bool nullCheck = points[i].Empty;
                    PrimitiveCollection poly = new PrimitiveCollection();
                    while (!flag)
                    {
                        poly.Add(points[i]);
                        // Runs split at emptiness changes only when the empty appearance enables a
                        // paint element; otherwise the whole top half forms one polygon, marked
                        // with its first point's emptiness.
                        flag = (i >= ((float)points.Length / 2 - 1)) ? true : points[i].Empty != points[i + 1].Empty ? enablePE : false;
                        i++;
                    }
                    int end = i - 1;
                    // An empty run borrows a clone of the point before and after it, so the empty
                    // band meets the solid bands.
                    if (nullCheck)
                    {
                        if (i>1 && hold > 0)
                        {
                            poly.Insert(0, (DataPoint)points[hold - 1].Clone());
                            hold--;
                        }
                        if (i < (float)points.Length / 2 - 1)
                        {
                            end++;
                            poly.Add((DataPoint)points[i].Clone());
                        }
                    }
                    if (poly.Count > 1)
                    {
                        // Adds the lower-edge points that mirror the run's top span, then returns
                        // to points[hold] to close it. For hold 0 and end 2 with Length 7, indices
                        // 3, 4, 5 and then 0 are appended.
                        int start = points.Length - 2 - end;
                        while (start <= points.Length - 2 - hold)
                        {
                            poly.Add(points[start]);
                            start++;
                        }
                        if (hold >= 0 && hold < points.Length)
                        {
                            poly.Add(points[hold]);
                        }
                        Polygon p = new Polygon((DataPoint[])poly.ToArray(typeof(DataPoint)));
                        p.Empty = nullCheck;
                        prises.Add(p);
                    }
                }
            }
            else
            {
                for (int i=0; i<points.Length;)
                {
                    int hold = i;
                    PrimitiveCollection pline = new PrimitiveCollection();
                    bool nullCheck = points[i].Empty;
                    bool idk=false;

                    while (!idk)
                    {
                        pline.Add(points[i]);
                        bool flag;
                        if ( i!=points.Length-1)
                            flag = points[i].Empty != points[i + 1].Empty;
                        else
                            flag = true;
                        idk = flag;
						i++;
                    }

                    // As with polygons, an empty run gains clones of its neighbouring points, so
                    // it joins the solid runs on each side.
                    if (nullCheck)
                    {
                        if (i>1 && hold > 0)
                        {
                            pline.Insert(0, points[hold - 1].Clone());
                            hold--;
                        }
                        if (i<points.Length)
                        {
                            pline.Add(points[i].Clone());
                        }
                    }
                    if (pline.Count > 1)
                    {
                        Polyline p = new Polyline((DataPoint[])pline.ToArray(typeof(DataPoint)));
                        p.Empty = nullCheck;
                        prises.Add(p);
                    }
                }
            }
            return prises;
        }

        /// <summary>
        /// Sums each column over all rows and returns the largest sum, never below 0 because max
        /// starts at 0. Column sums of 5, -3 and 8 give 8; all-negative sums give 0.
        /// </summary>
        internal static double GetStackedMaxSeries(IChartData data)
        {
            double max = 0;

            int cols = data.GetColumnCount();
            int rows = data.GetRowCount();

            for (int h=0; h<cols; h++)
            {
                double val = 0;
                for (int l=0; l<rows; l++)
                {
                    val += data.GetValue(l, h);
                }
                max = Math.Max(max, val);
            }
            return max;
        }

        /// <summary>
        /// Mirror of GetStackedMaxSeries, never above 0. Column sums of 5 and 8 give 0, and adding
        /// a column summing to -3 gives -3.
        /// </summary>
        internal static double GetStackedMinSeries(IChartData data)
        {
            double min = 0;

            int cols = data.GetColumnCount();
            int rows = data.GetRowCount();

            for (int h=0; h<cols; h++)
            {
                double val = 0;
                for (int l=0; l<rows; l++)
                {
                    val += data.GetValue(l, h);
                }
                min = Math.Min(min, val);
            }
            return min;
        }
        
        #region GetBaseLine
        /// <summary>
        /// Picks where areas close. An all-negative axis such as -10..-2 uses the maximum, so areas
        /// hang from the top. An axis such as -10..20 uses zero, and a non-negative axis such as
        /// 0..50 uses the minimum. Y.Minimum and Y.Maximum must hold boxed doubles for the unboxing
        /// casts.
        /// </summary>
        private static int GetBaseLineMapped(IAdvanceAxis Y)
        {
            double dataMin = (double)Y.Minimum;
            double dataMax = (double)Y.Maximum;
            int baseLineMapped;

            if (dataMin < 0 && dataMax <= 0)           
                baseLineMapped = (int)Y.Map( Y.Maximum );
            else if (dataMin < 0 && dataMax > 0)
                baseLineMapped = (int)Y.Map(Y.Zero);
            else
                baseLineMapped = (int)Y.Map( Y.Minimum );

            return baseLineMapped;
		}
        #endregion //GetBaseLine

        /// <summary>
        /// Runs the base checks first. A stacked layer is then marked invalid when its data spans
        /// both signs, for example a minimum of -1 and a maximum of 4.
        /// </summary>
        protected override void ValidateDataForChart()
        {
            base.ValidateDataForChart();

            if (this.Stacked)
            {
                double dataMin = data.GetDataMin();
                double dataMax = data.GetDataMax();

                if (dataMin >= 0 && dataMax >= 0 ||
                    (dataMin <= 0 && dataMax <= 0))
                {
                    //Not an error, fall through and check other rules.
                }
                else
                {
                    this.dataIsValid = false;
                }
            }
        }
	}
}
