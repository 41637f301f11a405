using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.ColorModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core.Util;



namespace Infragistics.UltraChart.Core.Layers
{
	#region ChartLayer

	[ComVisible(true)]
	public abstract class ChartLayer : Layer
	{
		#region Protected



		/// <summary>
		/// Draws the Invalid Message to PE:Z 500
		/// </summary>
		/// <param name="scene">The SceneGraph</param>
		/// <param name="message">The string to draw</param>

		protected internal void DrawInvalidMessage(SceneGraph scene, String message) {
			Text t = new Text(GetInnerBounds(), message, new LabelStyle());
			t.labelStyle.FontSizeBestFit = true;
			t.labelStyle.WrapText = true;
			t.labelStyle.FontColor = Color.Red;
			scene.Add(t);
		}

		/// <summary>
		///	Verifies that the data set has a valid range and is positive
		/// </summary>
		protected internal bool ValidateSeriesCollectionForStackedChart(SeriesCollection seriesCol) {
			
			

			
			object obMin = seriesCol.GetDataMinimum(AxisDataType.Numeric);
			object obMax = seriesCol.GetDataMaximum(AxisDataType.Numeric);
			double dblMax = double.NaN;
			double dblMin = double.NaN;
			if(obMin is double) dblMin = (double)obMin;
			if(obMax is double) dblMax = (double)obMax;
			

			// True when the data minimum and maximum have the same sign or either is zero. For
			// example, min -2 and max 5 gives -10, which is false. A bound that is not a double
			// stays NaN, and the test is then false.
			return dblMin * dblMax >= 0;
		}
		#endregion

		#region Vars

		/// <summary>
		/// Maps a layer's runtime type to the chart type it draws inside a composite chart. The
		/// stacked table below is consulted first when the layer is stacked.
		/// </summary>
		static System.Collections.Hashtable ChartTypesForChartLayerTypes = new System.Collections.Hashtable();
		static System.Collections.Hashtable ChartTypesForChartLayerTypesStacked = new System.Collections.Hashtable();

		static ChartLayer()
		{
			ChartTypesForChartLayerTypes.Add(typeof(AreaLayer), ChartType.AreaChart);
			ChartTypesForChartLayerTypes.Add(typeof(BarLayer), ChartType.BarChart);
			ChartTypesForChartLayerTypes.Add(typeof(BubbleLayer), ChartType.BubbleChart);
			ChartTypesForChartLayerTypes.Add(typeof(CandleLayer), ChartType.CandleChart);
			ChartTypesForChartLayerTypes.Add(typeof(ColumnLayer), ChartType.ColumnChart);
			ChartTypesForChartLayerTypes.Add(typeof(DoughnutLayer), ChartType.DoughnutChart);
			ChartTypesForChartLayerTypes.Add(typeof(GanttLayer), ChartType.GanttChart);
			ChartTypesForChartLayerTypes.Add(typeof(HeatMapLayer), ChartType.HeatMapChart);
			ChartTypesForChartLayerTypes.Add(typeof(LineLayer), ChartType.LineChart);
			ChartTypesForChartLayerTypes.Add(typeof(ParetoLayer), ChartType.ParetoChart);
			ChartTypesForChartLayerTypes.Add(typeof(PieLayer), ChartType.PieChart);
			ChartTypesForChartLayerTypes.Add(typeof(PolarLayer), ChartType.PolarChart);
			ChartTypesForChartLayerTypes.Add(typeof(RadarLayer), ChartType.RadarChart);
			ChartTypesForChartLayerTypes.Add(typeof(ScatterLayer), ChartType.ScatterChart);
			ChartTypesForChartLayerTypes.Add(typeof(ProbabilityLayer), ChartType.ProbabilityChart);
			ChartTypesForChartLayerTypes.Add(typeof(SplineAreaLayer), ChartType.SplineAreaChart);
			ChartTypesForChartLayerTypes.Add(typeof(SplineLayer), ChartType.SplineChart);
			ChartTypesForChartLayerTypes.Add(typeof(StepLineLayer), ChartType.StepLineChart);

			ChartTypesForChartLayerTypesStacked.Add(typeof(AreaLayer), ChartType.StackAreaChart);
			ChartTypesForChartLayerTypesStacked.Add(typeof(BarLayer), ChartType.StackBarChart);
			ChartTypesForChartLayerTypesStacked.Add(typeof(ColumnLayer), ChartType.StackColumnChart);
			ChartTypesForChartLayerTypesStacked.Add(typeof(LineLayer), ChartType.StackLineChart);
			ChartTypesForChartLayerTypesStacked.Add(typeof(SplineAreaLayer), ChartType.StackSplineAreaChart);
			ChartTypesForChartLayerTypesStacked.Add(typeof(SplineLayer), ChartType.StackSplineChart);
		}

		// scene data
		/// <summary>
		/// Whether data is empty - reported on ParetoLayer only
		/// </summary>
		protected internal bool EmptyValues {
			get { return _hasEmptyValues; }
			set { _hasEmptyValues = value; }
		}

		/// <summary>
		/// has Empty Values
		/// </summary>
		public bool HasEmptyValues {
			get { return EmptyValues; }
		}

		/// <summary>
		/// handling of null values
		/// </summary>
		protected NullHandling NullHandling {
			get { return _nullHandling; }
			set { _nullHandling = value; }
		}
		private bool _hasEmptyValues;
		private NullHandling _nullHandling;
		#endregion

		#region Protected Methods

		/// <summary>
		/// Method which packages the primitive values into an object[] or object[,] for the InterpolateValues event to
		/// this packing is semantic (i.e., it knows whether it is packing off of z or y, etc.)
		/// </summary>
		/// <param name="primitives">The collections of Primitives</param>
		/// <param name="type">The target type of the InterpolateValues event</param>
		/// <param name="arrayWidth">The width of the object array x (if it is an array)</param>
		protected internal virtual InterpolateValuesEventArgs InterpolateValues(
			PrimitiveCollection primitives, Type type, int arrayWidth) {
			// Values is one-dimensional for typeof(double) and [count, arrayWidth] for double[] or
			// Object[]. Any other type leaves Values unset.
			InterpolateValuesEventArgs ev = new InterpolateValuesEventArgs();
			ev.Type = type;
			if (type == typeof(double)) {
				ev.Values = new Object[primitives.Count];
			} else if (type == typeof(double[]) || type == typeof(Object[])) {
				ev.Values = new Object[primitives.Count, arrayWidth];
			}
			System.Collections.ArrayList nullVals = new ArrayList();
			for (int i = 0; i < primitives.Count; i++) {
				Primitive prim = primitives[i];
				if (prim.Value is Array) {
					Array values = (Array)prim.Value;
					int length = values.Length;
					switch (length) {
						// A two-element value is a (y, z) pair. The row is recorded as null if
						// either part is null.
						case 2: // y z
							object y = values.GetValue(0);
							object z = values.GetValue(1);
							ev.Values.SetValue(y, i, 0);
							ev.Values.SetValue(z, i, 1);
							if (y == null || z == null) {
								nullVals.Add(i);
							}
							break;

						default: // x y [optional]setLabelID [optional] timeValue

							// With width 3, a row counts as null when any of x, y or the set label
							// is null.
							if (arrayWidth == 3) { // x, y, optional setLabelID											
								object x = values.GetValue(0);
								object y1 = values.GetValue(1);
								object setlabelid = values.GetValue(2);
								ev.Values.SetValue(x, i, 0);
								ev.Values.SetValue(y1, i, 1);
								ev.Values.SetValue(setlabelid, i, 2);
								if (x == null || y1 == null || setlabelid == null) {
									nullVals.Add(i);
								}
							} else { // must be abitrary, so just use the second element
								object val = null;
								// When y is missing but the third element is a
								// NumericTimeDataPoint, its numeric value stands in for y.
								if(values.GetValue(1) == null && values.GetValue(2) is NumericTimeDataPoint) {
									val = ((NumericTimeDataPoint)values.GetValue(2)).NumericValue;
								} else {
									val = values.GetValue(1);
								}
								
								ev.Values.SetValue(val, i);
								if (val == null) {
									nullVals.Add(i);
								}
							}
							break;
					}
				} else {
					// Non-array primitives that are marked Empty are recorded as null even when
					// they carry a Value.
					if (prim == null || prim.Empty) {
						nullVals.Add(i);
						ev.Values.SetValue(null, i);
					} else {
						ev.Values.SetValue(prim.Value, i);
					}
				}
			}
			// NullValueIndices keeps ascending primitive order, because the loop walks forward.
			ev.NullValueIndices = new int[nullVals.Count];
			nullVals.CopyTo(ev.NullValueIndices);

			NullHandling nullHandling = this.NullHandling;
			
			
			

			// In design mode custom interpolation is downgraded to simple averaging, so the
			// InterpolateValues event is raised only at run time.
			if ( nullHandling == NullHandling.InterpolateCustom && ChartComponent.IsDesignMode() ) 
				nullHandling = NullHandling.InterpolateSimple;

			switch (nullHandling) {
				case NullHandling.InterpolateCustom:
					// With custom handling the event handler fills ev.Values itself, and no simple
					// averaging is applied afterwards.
					this.ChartComponent.OnInterpolateValues(ev);
					break;
				default:
					ev.Values = InterpolateSimple(ev);
					break;
			}
			return ev;
		}

		/// <summary>
		/// This method takes PrimitiveCollection with null data and if NullHandling.InterpolateValues has been selected
		/// returns a PrimitiveCollection with interpolated values... otherwise returns the inputed primitiveCollection
		/// Caution: For ChartType.ScatterLineChart, primitives may include DataPoints of type Primitive whose Value is double (if type = double[])
		/// </summary>
		/// <param name="primitives">The primitives to interpolate, must be array type</param>
		/// <param name="type">Type typeof(double) for just y, typeof(double[]) for y, z</param>
		/// <returns>PrimitiveCollection with/without interpolated data [must check for nulls]</returns>
		protected virtual PrimitiveCollection InterpolatePrimitives(PrimitiveCollection primitives, Type type) {
			return InterpolatePrimitives(primitives, type, 1);
		}
		#endregion

		private Infragistics.UltraChart.Shared.Styles.ChartType GetChartTypeForCompositeChart()
		{
			System.Type layerType = this.GetType();

			// A stacked layer uses its stacked chart type when one is registered. Otherwise the
			// plain mapping is used, and an unregistered layer type resolves to Composite.
			if (this.Stacked && 
				ChartTypesForChartLayerTypesStacked.ContainsKey(layerType) && 
				ChartTypesForChartLayerTypesStacked[layerType] is Infragistics.UltraChart.Shared.Styles.ChartType) 
			{
				return (Infragistics.UltraChart.Shared.Styles.ChartType)ChartTypesForChartLayerTypesStacked[layerType];
			}
			else if (ChartTypesForChartLayerTypes.ContainsKey(layerType) && ChartTypesForChartLayerTypes[layerType] is Infragistics.UltraChart.Shared.Styles.ChartType) 
			{
				return (Infragistics.UltraChart.Shared.Styles.ChartType)ChartTypesForChartLayerTypes[layerType];
			}
			return Infragistics.UltraChart.Shared.Styles.ChartType.Composite;
		}

		/// <summary>
		/// This method first interpolates NumericTimeValues and returns 
		/// </summary>
		/// <param name="primitives">Object interpolate</param>
		/// <param name="type">Type of InterpolateValue Event</param>
		/// <param name="layer">Layer object if applicable</param>
		/// <returns>returns the EventArgs</returns>
		internal static InterpolateValuesEventArgs InterpolateNumericTimeValues(PrimitiveCollection primitives, Type type, ChartLayer layer) {
			InterpolateValuesEventArgs ev = new InterpolateValuesEventArgs();
			ev.Type = type;
			ev.Values = new Object[primitives.Count, 2];
			ArrayList nullVals = new ArrayList();

			for (int i = 0; i < primitives.Count; i++) {
				if (primitives[i] != null) {
					int row1 = primitives[i].Row;

					object x = null;
					object y = null;

					// A NumericTimeDataPoint marked Empty leaves x and y null, so it is listed as
					// a null index and filled in.
					if (primitives[i].DataPoint != null && primitives[i].DataPoint is NumericTimeDataPoint) {
						NumericTimeDataPoint pd1 = (NumericTimeDataPoint)primitives[i].DataPoint;
						if (!pd1.Empty) {
							x = pd1.TimeValue;
							y = pd1.NumericValue;
						}
					} else {
						x = layer.data.GetObjectValue(row1, 0);
						y = layer.data.GetObjectValue(row1, 1);
					}

					ev.Values.SetValue(x, i, 0);
					ev.Values.SetValue(y, i, 1);

					if (x == null || y == null) {
						nullVals.Add(i);
					}
				}
			}
			// The indices are collected as boxed ints, so ToArray(typeof(int)) is needed to get an
			// int[].
			ev.NullValueIndices = (int[])nullVals.ToArray(typeof(int));

			NullHandling nullHandling = layer.NullHandling;
			
			
			

			if ( nullHandling == NullHandling.InterpolateCustom && layer.ChartComponent.IsDesignMode() ) 
				nullHandling = NullHandling.InterpolateSimple;

			switch (nullHandling) {
				case NullHandling.InterpolateCustom:
					layer.ChartComponent.OnInterpolateValues(ev);
					break;
				default:
					ev.Values = layer.InterpolateSimple(ev);
					break;
			}
			return ev;

		}

		/// <summary>
		/// This method takes PrimitiveCollection with null data and if NullHandling.InterpolateValues has been selected
		/// returns a PrimitiveCollection with interpolated values... otherwise returns the inputed primitiveCollection
		/// Caution: For ChartType.ScatterLineChart, primitives may include DataPoints of type Primitive whose Value is double (if type = double[])
		/// </summary>
		/// <param name="primitives">The primitives to interpolate, must be array type</param>
		/// <param name="type">Type typeof(double) for just y, typeof(double[]) for y, z</param>
		/// <param name="arrayWidth">The length of the double [array], MUST be the same for all primitives</param>
		/// <returns>PrimitiveCollection with/without interpolated data [must check for nulls]</returns>
		protected virtual PrimitiveCollection InterpolatePrimitives(PrimitiveCollection primitives, Type type, int arrayWidth) {
			// interpolate nulls for primitive 

			InterpolateValuesEventArgs ev = InterpolateValues(primitives, type, arrayWidth);

			// create new primitive for each of the primitives in the primitive collection passed in and determine chart type based on layer type
			PrimitiveCollection returnVal = new PrimitiveCollection();

		
			IAdvanceAxis xAxis = this.Grid["X"] as IAdvanceAxis;
			IAdvanceAxis yAxis = this.Grid["Y"] as IAdvanceAxis;
			IAdvanceAxis x2Axis = this.Grid["X2"] as IAdvanceAxis;
			IAdvanceAxis y2Axis = this.Grid["Y2"] as IAdvanceAxis;

			object val = null;

			for (int i = 0; i < primitives.Count; i++) {
				Primitive newPrim = null;
				// Composite primitives take the chart type implied by this layer's own type. That
				// keeps one layer of a composite chart on the same placement rules as the
				// standalone chart.
				ChartType chartType = (primitives[i].Chart == ChartType.Composite) ? GetChartTypeForCompositeChart() : primitives[i].Chart; 

				
				

				switch (chartType) {
					case ChartType.ColumnChart:
					case ChartType.BarChart:
					case ChartType.StackBarChart:
					case ChartType.StackColumnChart:
						Box pBox = (primitives[i] as Box);

						if(pBox != null) {
							val = ev.Values.GetValue(i);
							if (val == null) {
								newPrim = primitives[i];
							} else {
								switch(chartType) {
									case ChartType.ColumnChart:
									case ChartType.StackColumnChart:
									case ChartType.ParetoChart:

										// The box keeps its original left edge and width, and is
										// re-spanned between the axis zero and the filled value.
										// For example, zero mapping to 200 and the value to 150
										// gives top 150 and height 50. A negative value mapping to
										// 260 gives top 200 and height 60.
										double if1Left = pBox.rect.Left;
										double if1Width = pBox.rect.Width;

										double val1Map = yAxis.Map(yAxis.Zero);
										double val2Map = yAxis.Map(val);
										double if1Top;
										double if1Height;
										if (val2Map <= val1Map) {
											if1Top = val2Map;
											if1Height = (val1Map - if1Top);
										} else {
											if1Top = val1Map;
											if1Height = (val2Map - val1Map);
										}
										newPrim = new Box(
											new Rectangle((int)if1Left, (int)if1Top,(int)if1Width, (int)if1Height));
										break;
									default:
										double if2Top = pBox.rect.Top;
										double if2Height = pBox.rect.Height;

										// Bar boxes keep their top and height, and span
										// horizontally between the x-axis zero and the filled
										// value.
										val1Map = xAxis.Map(xAxis.Zero);
										double val3Map = xAxis.Map(val);
										double if2Left;
										double if2Width;
										if (val3Map >= val1Map) {
											if2Left = val1Map;
											if2Width = val3Map - val1Map;
										} else {
											if2Left = val3Map;
											if2Width = (val1Map - val3Map);
										}
										newPrim = new Box(
											new Rectangle((int)if2Left, (int)if2Top, (int)if2Width, (int)if2Height));
										break;
								} // end of switch
							}// end of if val == null else
						}
						break;
					case ChartType.AreaChart:
					case ChartType.SplineAreaChart:
					case ChartType.StackAreaChart:
					case ChartType.StackSplineAreaChart:
						
						// Time axes and Object[] data carry (x, y) pairs. Other area data is a
						// single y value placed at its index.
						if( xAxis is TimeAxis || type == typeof(Object[]) ) {
							object x = ev.Values.GetValue(i,0);
							object y = ev.Values.GetValue(i,1);
							if(x != null && y != null) {
								Point p;
								object toMap;
								if (xAxis is SetLabelAxis) {
									// A set-label axis maps by position, so the primitive index is
									// used instead of the x value.
									toMap = i;
								} else {
									toMap = x;
								}
								p = new Point((int)xAxis.Map(toMap), (int)yAxis.Map(y));
								newPrim = new DataPoint(p);
							} else {
								newPrim = primitives[i];
							}

						} else {
							val = ev.Values.GetValue(i);
							if( val != null) {
								newPrim = new DataPoint((int)xAxis.Map(i), (int)yAxis.Map(val));
							} else {
								newPrim = primitives[i];
							}
						}
						break;
					case ChartType.LineChart:
					case ChartType.SplineChart:
					case ChartType.StackLineChart:
					case ChartType.StackSplineChart:
						if( xAxis is TimeAxis ) {
							object x = ev.Values.GetValue(i,0);
							object y = ev.Values.GetValue(i,1);
							if(x != null && y != null) {
								Point p = new Point((int)xAxis.Map(x), (int)yAxis.Map(y));
								newPrim = new DataPoint(p);
							} else {
								newPrim = primitives[i];
							}
						} else {
							val = ev.Values.GetValue(i);
							if(val != null) {
								newPrim = new DataPoint((int)xAxis.Map(i), (int)yAxis.Map(val));
							} else {
								newPrim = primitives[i];
							}
						}
						break;
					case ChartType.PieChart:
						break;
					case ChartType.BubbleChart:
					{
						object x1 = ev.Values.GetValue(i,0);
						object y = ev.Values.GetValue(i,1);
						object z = ev.Values.GetValue(i,2);
						if(x1 != null && y != null && z != null) {
							// The bubble size comes from mapping z on the Y2 axis, and its centre
							// comes from x and y on the primary axes.
							int z_ = (int)y2Axis.Map(z);
							Point shapeCenter = new Point((int) xAxis.Map(x1), (int) yAxis.Map(y));

							BubbleChartAppearance appearance = null;
							// A composite chart uses the layer's own bubble appearance when it has
							// one. Otherwise it falls back to the component-wide bubble
							// appearance.
							if (this.ChartCore.ChartType == ChartType.Composite) {
								appearance = this.GetAppearance() as BubbleChartAppearance;
							}
							if (appearance == null) {
								appearance = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Bubble) as BubbleChartAppearance;
							}
							newPrim = BubbleLayer.GetShape(appearance.BubbleShape, z_, shapeCenter);
							newPrim.PE = primitives[i].PE;
							((PrimitiveShape)newPrim).lineStyle = ((PrimitiveShape)primitives[i]).lineStyle;
						}
						else {
							newPrim = primitives[i];
						}
						break;
					}
					case ChartType.ScatterChart:
					case ChartType.ProbabilityChart:
						object x2 = ev.Values.GetValue(i,0);
						object y2 = ev.Values.GetValue(i,1);
						if(x2 != null && y2 != null) {
							Point p = new Point((int)xAxis.Map(x2), (int)yAxis.Map(y2));

							newPrim = new DataPoint(p);
						} else {
							newPrim = primitives[i];
						}
						break;
					case ChartType.HeatMapChart:
						break;
					case ChartType.BarChart3D:
						break;
					case ChartType.ColumnChart3D:
						break;
					case ChartType.AreaChart3D:
						break;
					case ChartType.LineChart3D:
						break;
					case ChartType.HeatMapChart3D:
						break;
					case ChartType.PieChart3D:
						break;
					case ChartType.CandleChart:
						break;
					case ChartType.Stack3DColumnChart:
						break;
					case ChartType.Stack3DBarChart:
						break;
					case ChartType.RadarChart:
						// Radar and Pareto keep the same primitive object and only receive the
						// filled value.
						newPrim = primitives[i];
						newPrim.Value = ev.Values.GetValue(i); // for RadarLayer
						break;
					case ChartType.DoughnutChart:
						break;
					case ChartType.ColumnLineChart:
						val = ev.Values.GetValue(i);
						if(val != null) {
							

							if(primitives[i] is Box) {
								Rectangle pRect = ((Box)primitives[i]).rect;
								double if3Left = pRect.Left;
								double if3Width = pRect.Width;
								double fVal1 = yAxis.Map(yAxis.Zero);
								double fVal2 = yAxis.Map(val);
								double if3Top;
								double if3Height;
								if (fVal2 <= fVal1) {
									if3Top = fVal2;
									if3Height = (fVal1 - if3Top);
								} else {
									if3Top = fVal1;
									if3Height = (fVal2 - fVal1);
								}
								newPrim = new Box(
									new Rectangle((int)if3Left, (int)if3Top, (int)if3Width, (int)if3Height));
							} else if(primitives[i] is DataPoint) {
								// For column-line charts the line part is placed on the secondary
								// axes, by index and value.
								newPrim = new DataPoint(
									(int)x2Axis.Map(i), (int)y2Axis.Map(ev.Values.GetValue(i)));
							}
						} else {
							newPrim = primitives[i];
						}
						break;
					case ChartType.ScatterLineChart:
						// this could be true for scatter line if NaN interpolation is off
						if(primitives[i] is DataPoint) {
							if(primitives[i].Value is double) {
								val = ev.Values.GetValue(i);
								if(val != null) {
									newPrim = new DataPoint(
										(int)x2Axis.Map(i),(int)y2Axis.Map(val));
								} else {
									newPrim = primitives[i];
								}
							} else if (primitives[i].Value is Array) {
								object x = ev.Values.GetValue(i,0);
								object y = ev.Values.GetValue(i,1);

								if(x != null && y != null) {
									Point p = new Point((int)xAxis.Map(x), (int)yAxis.Map(y));

									newPrim = new DataPoint(p);
								} else {
									newPrim = primitives[i];
								}
							}
						}
						break;
					case ChartType.StepLineChart:
					case ChartType.StepAreaChart:
						object x3 = ev.Values.GetValue(i,0);
						object y3 = ev.Values.GetValue(i,1);
						if(x3 != null && y3 != null) {
							Point p = new Point((int)xAxis.Map(x3), (int)yAxis.Map(y3));

							newPrim = new DataPoint(p);
						} else {
							newPrim = primitives[i];
						}
						break;
					case ChartType.GanttChart:
						break;
					case ChartType.PolarChart:
					{
						PolarLayer polarLayer = this as PolarLayer;
						if (polarLayer != null) {
							object x = ev.Values.GetValue(i, 0);
							object y = ev.Values.GetValue(i, 1);
							if(x != null && !(x is double)) {
								double result = double.NaN;
								// Non-double coordinates are parsed with NumberStyles.Any and the
								// current culture. Values that fail to parse are left as they are,
								// and the point then keeps its original primitive.
								if(double.TryParse(x.ToString(), NumberStyles.Any, null, out result)) {
									x = result;
								}
							}
							if(y != null && !(y is double)) {
								double result = double.NaN;
								if(double.TryParse(y.ToString(), NumberStyles.Any, null, out result)) {
									y = result;
								}
							}
							if (x != null && y != null && x is double && y is double) {
								// The y value mapped to screen is the radius and the x value is
								// the angle in radians. The point is centre + (r·cos a, r·sin a).
								// For example, r 100 and a 0 puts it 100 pixels right of the
								// centre.
								double radius = Math.Abs(yAxis.Map(y));
								double angleAsRadians = xAxis.Map(x);
								Point center = polarLayer.CenterResolved;
								int newX = center.X + (int)(radius * Math.Cos(angleAsRadians));
								center = polarLayer.CenterResolved;
								int newY = center.Y + (int)(radius * Math.Sin(angleAsRadians));
								Point p = new Point(newX, newY);
								newPrim = new DataPoint(p);
							} else {
								newPrim = primitives[i];
							}
						}
					} break;
					case ChartType.ParetoChart:
						newPrim = primitives[i];
						newPrim.Value = ev.Values.GetValue(i); // for ParetoLayer
						break;
					case ChartType.Composite:
						break;
					case ChartType.DoughnutChart3D:
						break;
					case ChartType.CylinderStackColumnChart3D:
						break;
					case ChartType.CylinderStackBarChart3D:
						break;
					case ChartType.CylinderColumnChart3D:
						break;
					case ChartType.CylinderBarChart3D:
						break;
					case ChartType.BoxChart:
						break;
				}
				// Chart kinds that set no primitive are left out of the returned collection. Its
				// count can therefore be smaller than the input's.
				if (newPrim != null) {
					if(primitives[i] != null) {
						// When newPrim is the input primitive itself, these copies assign each
						// field to itself. The filled Value set above for Radar and Pareto
						// therefore survives. New primitives get the original Value back, not the
						// filled one.
						newPrim.Empty = primitives[i] != null ? primitives[i].Empty : true;
						newPrim.Caps = primitives[i].Caps;
						newPrim.Value = primitives[i].Value;
						newPrim.Row = primitives[i].Row;
						newPrim.Column = primitives[i].Column;
						newPrim.Layer = primitives[i].Layer;
						newPrim.Chart = primitives[i].Chart;
						newPrim.Tags = primitives[i].Tags;
						newPrim.DataPoint = primitives[i].DataPoint;
						newPrim.Series = primitives[i].Series;
					}
					returnVal.Add(newPrim);
				}
			}
			return returnVal;
		}

		/// <summary>
		/// The search includes index itself and walks downward. It returns -1 when nothing at or
		/// before it is non-null.
		/// </summary>
		private int GetIndexOfPreviousNonNullValue(int index, object[] values) {
			for (int i = index; i >= 0; i--) {
				if (values[i] != null) return i;
			}
			return -1;
		}

		/// <summary>
		/// The search includes index itself and walks upward. It returns -1 when nothing at or
		/// after it is non-null.
		/// </summary>
		private int GetIndexOfNextNonNullValue(int index, object[] values) {
			for (int i = index; i < values.Length; i++) {
				if (values[i] != null) return i;
			}
			return -1;
		}

		private object[] InterpolateDateTimesSimple(Array values) {
			object[] ret = new object[values.Length];
			values.CopyTo(ret, 0);

			for (int i = 0; i < ret.Length; i++) {
				if (ret[i] == null) {
					// A leading null copies the first later time, or DateTime.MinValue if every
					// entry is null.
					if (i == 0) {
						int j = GetIndexOfNextNonNullValue(i, ret);
						if (j == -1) {
							ret[i] = DateTime.MinValue;
						} else {
							ret[i] = ret[j];
						}
					} else if (i == ret.Length - 1) {
						// A trailing null copies the nearest earlier time. Earlier gaps are
						// already filled by then, so this is normally the value just before it.
						int j = GetIndexOfPreviousNonNullValue(i, ret);
						if (j == -1) {
							ret[i] = DateTime.MaxValue;
						} else {
							ret[i] = ret[j];
						}
					} else {
						int h = this.GetIndexOfNextNonNullValue(i, ret);
						int j = this.GetIndexOfPreviousNonNullValue(i, ret);
						DateTime hVal = DateTime.MinValue;
						DateTime jVal = DateTime.MinValue;
						if (h != -1) {
							if (ret[h] is DateTime)
								hVal = (DateTime)ret[h];
							else
								hVal = DateTime.Parse(ret[h].ToString());
						}

						if (j != -1) {
							if (ret[j] is DateTime)
								jVal = (DateTime)ret[j];
							else
								jVal = DateTime.Parse(ret[j].ToString());
						}

						if (h == -1 && j != -1) {
							hVal = jVal;
						}
						if (h != -1 && j == -1) {
							jVal = hVal;
						}
						// Each tick count is halved before adding, so two times near
						// DateTime.MaxValue do not overflow Int64. An odd tick on each side can
						// lose one tick.
						ret[i] = new DateTime(jVal.Ticks / 2 + hVal.Ticks / 2);
					} 
				}
			}

			return ret;
		}

		// Assumption is that yDirection and xDirection will be one of these 4 combinations
		// {-1, 0} (up), {1, 0} (down), {0, -1} (left), {0, 1} (right)
		private int[] GetIndexOfNextNonNull(int yDirection, int xDirection, int[] startIndex, object[,] matrix)	{
			// The direction pairs are one step up, down, left or right. The cell at startIndex is
			// never examined itself.
			if (startIndex.Length != 2) {
				throw new ArgumentException("startIndex must be 2 integers.", "startIndex");
			}
			if (matrix.Rank != 2) {
				throw new ArgumentException("matrix must be a 2-dimensional array.", "matrix");
			}

			// GetUpperBound + 1 gives the length of each dimension, with row as the first index
			// and column as the second.
			int height = matrix.GetUpperBound(0) + 1;
			int width = matrix.GetUpperBound(1) + 1;

			if (yDirection == -1 && xDirection == 0) {
				for (int i = startIndex[0] - 1; i > -1; i--) {
					if (matrix[i, startIndex[1]] != null) {
						return new int[] {i, startIndex[1]};
					}
				}
				return new int[] {-1, -1};

			} else if (yDirection == 1 && xDirection == 0) {
				for (int i = startIndex[0] + 1; i < height; i++) {
					if (matrix[i, startIndex[1]] != null) {
						return new int[] {i, startIndex[1]};
					}
				}
				return new int[] {-1, -1};

			} else if (yDirection == 0 && xDirection == -1) {
				for (int i = startIndex[1] - 1; i > -1; i--) {
					if (matrix[startIndex[0], i] != null) {
						return new int[] {startIndex[0], i};
					}
				}
				return new int[] {-1, -1};

			} else if (yDirection == 0 && xDirection == 1) {
				for (int i = startIndex[1] + 1; i < width; i++) {
					if (matrix[startIndex[0], i] != null) {
						return new int[] {startIndex[0], i};
					}
				}
				return new int[] {-1, -1};
			}

			throw new ArgumentException("yDirection and xDirection must be one of the following combinations: " +
				"{-1, 0} (up), {1, 0} (down), {0, -1} (left), {0, 1} (right)");

		}

		private Array InterpolateMatrixOfDoublesSimple(Array values) {
			object[,] array = values as object[,];
			object[,] ret = array.Clone() as object[,];
			int width = array.GetUpperBound(1) + 1;
			int height = array.GetUpperBound(0) + 1;

			if (array != null)	{
				for (int y = 0; y < height; y++) {
					for (int x = 0; x < width; x++) {
						// Neighbours are looked up in the untouched source array, so cells filled
						// in this pass never feed later cells. This differs from the
						// one-dimensional fill.
						if (array[y, x] == null) {
							// Find the next non-null value in each of the four directions.
							int[] up = this.GetIndexOfNextNonNull(-1, 0, new int[] {y, x}, array);
							int[] down = this.GetIndexOfNextNonNull(1, 0, new int[] {y, x}, array);
							int[] left = this.GetIndexOfNextNonNull(0, -1, new int[] {y, x}, array);
							int[] right = this.GetIndexOfNextNonNull(0, 1, new int[] {y, x}, array);

							// A direction with no non-null value contributes 0, but the divisor is
							// fixed by the cell's position. For example, an interior cell with 4
							// above, 8 below and nothing to either side gets (4 + 8 + 0 + 0) / 4 =
							// 3.
							double upqravg = 0;
							double downqravg = 0;
							double leftqravg = 0;
							double rightqravg = 0;

							// If it finds the non-null value (by getting a non -1 index for both dimensions),
							// set that average (to 0 for double because it needs to be added)
							if (up[0] > -1 && up[1] > -1) {
								upqravg = double.Parse(array[up[0], up[1]].ToString());
							}
							if (down[0] > -1 && down[1] > -1) {
								downqravg = double.Parse(array[down[0], down[1]].ToString());
							}
							if (left[0] > -1 && left[1] > -1) {
								leftqravg = double.Parse(array[left[0], left[1]].ToString());
							}
							if (right[0] > -1 && right[1] > -1) {
								rightqravg = double.Parse(array[right[0], right[1]].ToString());
							}

							// Each one of these if statements performs the calculations of averages taking 
							// into account that there could be x number of known adjacent values.
							if (x == 0 && y == 0) {
								ret[y, x] = (downqravg + rightqravg) / 2;
							} else if (x == width - 1 && y == 0) {
								ret[y, x] = (downqravg + leftqravg) / 2;
							} else if (x == 0 && y == height - 1) {
								ret[y, x] = (upqravg + rightqravg) / 2;
							} else if (x == width - 1 && y == height - 1) {
								ret[y, x] = (upqravg + leftqravg) / 2;
							} else if (x == 0) {
								ret[y, x] = (upqravg + downqravg + rightqravg) / 3;
							} else if (x == width - 1) {
								ret[y, x] = (upqravg + downqravg + leftqravg) / 3;
							} else if (y == 0) {
								ret[y, x] = (downqravg + leftqravg + rightqravg) / 3;
							} else if (y == height - 1) {
								ret[y, x] = (upqravg + leftqravg + rightqravg) / 3;
							} else {
								ret[y, x] = (upqravg + downqravg + leftqravg + rightqravg) / 4;
							}
						}
					}
				}
				return ret;
			}

			return values;
		}

		private object[] InterpolateDoublesSimple(Array values) {
			object[] ret = new object[values.Length];
			values.CopyTo(ret, 0);

			// The array is filled in place from left to right, so an interior gap uses the value
			// just filled before it. For example, [2, null, null, 8] becomes [2, 5, 6.5, 8].
			for (int i = 0; i < ret.Length; i++) {
				if (ret[i] == null) {
					// A leading null copies the first later value. An all-null array becomes all
					// 0.0.
					if (i == 0) {
						int j = GetIndexOfNextNonNullValue(i, ret);
						if (j == -1) {
							ret[i] = 0.0;
						} else {
							ret[i] = ret[j];
						}
					} else if (i == ret.Length - 1) {
						int j = GetIndexOfPreviousNonNullValue(i, ret);
						if (j == -1) {
							ret[i] = 0.0;
						} else {
							ret[i] = ret[j];
						}
					} else {
						int h = this.GetIndexOfNextNonNullValue(i, ret);
						int j = this.GetIndexOfPreviousNonNullValue(i, ret);
						double hVal = 0;
						double jVal = 0;
						if (h != -1) {
							// A NumericDataPoint contributes its Value. Other entries are parsed
							// from their string form.
							if (ret[h] is NumericDataPoint)
								hVal = ((NumericDataPoint)ret[h]).Value;
							else
								hVal = double.Parse(ret[h].ToString());
						}

						if (j != -1) {
							if (ret[j] is NumericDataPoint)
								jVal = ((NumericDataPoint)ret[j]).Value;
							else
								jVal = double.Parse(ret[j].ToString());
						}

						// With only one side known, the gap copies that side, because averaging a
						// value with itself returns it.
						if (h == -1 && j != -1) {
							hVal = jVal;
						}
						if (h != -1 && j == -1) {
							jVal = hVal;
						}
						// Halving each side before adding keeps the sum within double range for
						// very large values. For example, 2 and 6 give 1 + 3 = 4.
						ret[i] = jVal / 2 + hVal / 2;
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Replaces null values with either a computed simple average or a default value.  This interpolation is
		/// considered "simple" since the neighboring points need not be classified.
		/// </summary>
		/// <param name="e">The event being modified/evaluated -- the array being illustrated may be obtained from e.Values</param>
		protected internal Array InterpolateSimple(InterpolateValuesEventArgs e) {
			Array ret = null;
			if (e.Type == typeof(double)) {
				ret = InterpolateDoublesSimple(e.Values);
			} else if (e.Type == typeof(double[]) && e.Values.Rank == 2) {
				ret = (Array)e.Values.Clone();
				int primCount = e.Values.GetLength(0);
				int innerElementCount = e.Values.GetUpperBound(1) + 1;
				Object[] yValues = new Object[primCount];
				Object[] zValues = new Object[primCount];
				Object[] optValues = null;
				// The third column is only handled when the rows are exactly three wide.
				if (innerElementCount == 3) optValues = new Object[primCount];
				for (int i = 0; i < primCount; i++) {
					yValues[i] = e.Values.GetValue(i, 0);
					zValues[i] = e.Values.GetValue(i, 1);
					if (innerElementCount == 3) optValues[i] = e.Values.GetValue(i, 2);
				}
				yValues = InterpolateDoublesSimple(yValues);
				zValues = InterpolateDoublesSimple(zValues);
				if (innerElementCount == 3) optValues = InterpolateDoublesSimple(optValues);
				for (int i = 0; i < primCount; i++) {
					ret.SetValue(yValues[i], i, 0);
					ret.SetValue(zValues[i], i, 1);
					if (innerElementCount == 3) ret.SetValue(optValues[i], i, 2);
				}
			} else if (e.Type == typeof(object[]) && e.Values.Rank == 2) {
				ret = (Array)e.Values.Clone();
				int primCount = e.Values.GetLength(0);
				int innerElementCount = e.Values.GetUpperBound(1) + 1;
				if (innerElementCount == 2 && primCount > 0) {
					Object[] xValues = new Object[primCount];
					Object[] yValues = new Object[primCount];
					for (int i = 0; i < primCount; i++) {
						xValues[i] = e.Values.GetValue(i, 0);
						yValues[i] = e.Values.GetValue(i, 1);
					}

					int firstNotNullIndex = this.GetIndexOfNextNonNullValue(0, xValues);
					// The type of the first non-null x decides the path. DateTime x values are
					// averaged as times with y values filled alongside them, and anything else
					// goes through the matrix fill.
					if (firstNotNullIndex != -1 && ret.GetValue(firstNotNullIndex, 0) is DateTime) {
						xValues = InterpolateDateTimesSimple(xValues);
						yValues = InterpolateDoublesSimple(yValues);
						for (int i = 0; i < primCount; i++) {
							ret.SetValue(xValues[i], i, 0);
							ret.SetValue(yValues[i], i, 1);
						}
					} else {
						ret = InterpolateMatrixOfDoublesSimple(ret);
					}
				} else {
					ret = InterpolateMatrixOfDoublesSimple(ret);
				}
			}
			return ret;
		}

		/// <summary>
		/// Gets the PaintElement for the primitive (GetPE equivalent for new Layer system). Overridable.
		/// </summary>
		/// <param name="prim">Primitive to query for PaintElement</param>
		/// <param name="point">IDataPoint to query for PaintElement</param>
		/// <param name="series">ISeries to query for PaintElement</param>
		/// <returns>PaintElement for primitive or null if none is returned</returns>
		protected virtual PaintElement GetPE(Primitive prim, IDataPoint point, ISeries series) {
			return GetPE(prim, point, series, false);
		}

		/// <summary>
		/// Gets the PaintElement for the primitive (GetPE equivalent for new Layer system). Overridable.
		/// </summary>
		/// <param name="prim">Primitive to query for PaintElement</param>
		/// <param name="point">IDataPoint to query for PaintElement</param>
		/// <param name="series">ISeries to query for PaintElement</param>
		/// <param name="swapRowsAndColumns">Whether to swapRowsAndColumns or not</param>
		/// <returns>PaintElement for primitive or null if none is returned</returns>
		public virtual PaintElement GetPE(Primitive prim, IDataPoint point, ISeries series, bool swapRowsAndColumns) {
			return GetPE(prim, point, series, swapRowsAndColumns, true);
		}
				
		/// <summary>
		/// Gets the PaintElement for the primitive (GetPE equivalent for new Layer system).
		/// </summary>
		/// <param name="prim">Primitive to query for PaintElement</param>
		/// <param name="point">IDataPoint to query for PaintElement</param>
		/// <param name="series">ISeries to query for PaintElement</param>
		/// <param name="swapRowsAndColumns">Whether to swapRowsAndColumns or not</param>
		/// <param name="allowFromColorModel">Allow from color model.</param>
		/// <returns>PaintElement for primitive or null if none is returned</returns>
		internal PaintElement GetPE(Primitive prim, IDataPoint point, ISeries series, bool swapRowsAndColumns, bool allowFromColorModel) {
			
			if (point != null) {
				// The order of precedence is the point's own element, then the series palette by
				// point index, then the palette by primitive column, then the first series
				// element, and finally the colour model.
				if (point.PE != null && point.PE.ElementType != PaintElementType.Null) return point.PE;
				if (series != null && series.PEs != null && series.PEs.Count > 0) {
					PaintElement tmpPE = null;
					IProvideDataPoints pts = series.GetPoints() as IProvideDataPoints;

					if (pts != null) {
						int ptIndex = pts.IndexOf(point);

						if (ptIndex >= 0) {
							// The modulo cycles the palette. For example, with 3 elements, point
							// index 4 uses element 1.
							tmpPE = series.PEs[ptIndex % series.PEs.Count] as PaintElement;
							if (tmpPE != null && tmpPE.ElementType != PaintElementType.Null) return tmpPE;
						}
					}

					if (prim != null && prim.Column >= 0) {
						tmpPE = series.PEs[prim.Column % series.PEs.Count] as PaintElement;
						if (tmpPE != null && tmpPE.ElementType != PaintElementType.Null) return tmpPE;
					}
				}
			}
			
			if (series != null && series.PEs != null && series.PEs.Count > 0) return series.PEs[0] as PaintElement;
            
			// Without colour-model fallback this returns null rather than a generated element.
			if(!allowFromColorModel) return null;

			if (prim != null) {
				double value = 0;
				if(prim.Value != null) {
					// A value that cannot be parsed leaves value at 0 for the colour model.
					double.TryParse(prim.Value.ToString(), NumberStyles.Any, null, out value);
				}
				Color c1, c2;

				if (swapRowsAndColumns) {
					// Negative row or column indices are clamped to 0 before the colour model is
					// queried. swapRowsAndColumns only changes the order of the two arguments.
					c1 = ChartColorModel.getFillColor(Math.Max(prim.Column, 0), Math.Max(prim.Row, 0), value);
					c2 = ChartColorModel.getOutlineColor(Math.Max(prim.Column, 0), Math.Max(prim.Row, 0), value);
				} else {
					c1 = ChartColorModel.getFillColor(Math.Max(prim.Row, 0), Math.Max(prim.Column, 0), value);
					c2 = ChartColorModel.getOutlineColor(Math.Max(prim.Row, 0), Math.Max(prim.Column, 0), value);
				}
				PaintElement retPE = new PaintElement();
				retPE.ElementType = PaintElementType.SolidFill;
				retPE.Fill = c1;
				// Each opacity takes the alpha of its colour, so a colour-model transparency
				// carries through.
				retPE.FillOpacity = c1.A;
				retPE.Stroke = c2;
				retPE.StrokeOpacity = c2.A;
				if (prim.Layer != null && prim.Layer is AreaLayer) {
					retPE.StrokeWidth = ((AreaChartAppearance)((AreaLayer)prim.Layer).GetAppearance()).LineThickness;
				}
				return retPE;
			}
			return new PaintElement();
		}

		/// <summary>
		/// Used by the composite chart
		/// </summary>
		public bool Stacked {
			get { return stacked; }
			set { stacked = value; }
		}

		private bool stacked;

		
		#region Protected Helper Methods

		/// <summary>
		/// Explicitly initializes a single z-type Axis and supplies the information from the current
		/// layer regarding data max and min (which may be cached, for example)
		/// </summary>
		/// <protected></protected>
		/// <param name="axisNum">The axis to Init</param>
		/// <param name="worldMax">The max data value for the axis</param>
		/// <param name="worldMin">The min data value for the axis</param>
		/// <param name="screenMax">The maximum value passed to the constructor</param>
		/// <param name="screenMin">The minimum value passed to the constructor</param>
		/// <returns>The initialized axis, or null if none is found.</returns>
		protected virtual IAdvanceAxis InitAdvanceAxis(AxisNumber axisNum, double worldMax, 
			double worldMin, int screenMax, int screenMin) {
			
			IAdvanceAxis retVal = null;
			switch(axisNum) {
				case AxisNumber.X_Axis:
					retVal = this.Grid["X"] as IAdvanceAxis;
					break;
				case AxisNumber.Y_Axis:
					retVal = this.Grid["Y"] as IAdvanceAxis;
					break;
				case AxisNumber.Z_Axis:
					retVal = this.Grid["Z"] as IAdvanceAxis;
					break;
				case AxisNumber.X2_Axis:
					retVal = this.Grid["X2"] as IAdvanceAxis;
					break;
				case AxisNumber.Y2_Axis:
					retVal = this.Grid["Y2"] as IAdvanceAxis;
					break;
			}

			// When no axis matches axisNum, retVal is null. The exception is swallowed and null is
			// returned.
			try {
				switch (retVal.RangeType) {
					case AxisRangeType.Automatic:
						retVal.Maximum = worldMax;
						retVal.Minimum = worldMin;
						break;
					case AxisRangeType.Custom:
						// A custom range ignores worldMax and worldMin and uses the axis's own
						// RangeMax and RangeMin.
						retVal.Maximum = retVal.RangeMax;
						retVal.Minimum = retVal.RangeMin;
						break;
				}
				retVal.MapMaximum = screenMax;
				retVal.MapMinimum = screenMin;
			}
			catch (System.NullReferenceException) {
				// Axis may not be set yet
			}
			return retVal;
		}

		/// <summary>
		/// Calculates the zero line for the axis - ONLY CALL AFTER INITIALIZING THE AXIS!
		/// </summary>
		/// <param name="axis">The axis to determine the zero line of</param>
		/// <returns>The value of the zero line for this axis</returns>
		protected virtual double CalculateZeroLine(IAdvanceAxis axis) {
			// The zero line is 0 when the range spans zero. It is the maximum when everything is
			// negative and the minimum when everything is positive. For example, min 10 and max 50
			// gives 10, and min -50 and max -10 gives -10.
			if (axis.Minimum is double && axis.Maximum is double) {
				double ret = 0.0;
				double min = (double)axis.Minimum;
				double max = (double)axis.Maximum;
				if (max < 0) {
					ret = max;
				} else if (min > 0) {
					ret = min;
				}
				return ret;
			}
			// Non-double bounds, such as a time axis, fall back to the data's own minimum and
			// maximum.
			return this.CalculateZeroLine();
		}

		/// <summary>
		/// Calculates the zero line for the axis - ONLY CALL AFTER INITIALIZING THE AXIS!
		/// </summary>
		/// <returns>The value of the zero line for this axis</returns>
		protected virtual double CalculateZeroLine() {
			double ret = 0.0;
			double min = this.data.GetDataMin();
			double max = this.data.GetDataMax();
			if (max < 0) {
				ret = max;
			} else if (min > 0) {
				ret = min;
			}
			return ret;
		}
		#endregion "Protected Helper Methods"

		protected ChartLayer(IChartComponent component, ChartCore core): base (component, core) {
			// LayerID is the numeric chart type padded to two digits, for example 5 becomes "05".
			if (core != null) this.LayerID = ((int)core.ChartType).ToString("D2");
		}

		public void SetColorModel(IColorModel clrMdl) {
			this.colorModel = clrMdl;
		}

		/// <summary>
		/// Gets the underlying color model.
		/// </summary>
		/// <returns>The IColorModel being used by the layer.</returns>
		public IColorModel GetColorModel() {
			return this.colorModel;
		}


		public override void SetData(IChartData data) {
			base.SetData(data);
			// The data filter is set up only for ChartDataFilter data, and only after the base
			// class has stored the data.
			if (data is Infragistics.UltraChart.Data.ChartDataFilter) {
				SetupDataFilter();
			}
		}

		/// <summary>
		/// Runs through the processing pipeline to return a new SceneGraph
		/// based on current data.
		/// </summary>
		/// <param name="scene">The new SceneGraph to be filled</param>
		public override void FillSceneGraph(SceneGraph scene) {
			base.FillSceneGraph(scene);
			// The empty-values flag is cleared after each fill for every layer except Pareto, so
			// only ParetoLayer reports it.
			if (!(this is ParetoLayer)) this.EmptyValues = false;
		}

		protected override void ValidateDataForChart() {
			// Data is valid only when it exists and has at least one row and one column.
			if (this.data == null || this.data.GetColumnCount() < 1 || this.data.GetRowCount() < 1) {
				this.dataIsValid = false;
			} else {
				this.dataIsValid = true;
			}
		}

		public bool IsDataValidForChart() {
			
			// Demo data is always treated as valid and skips the row and column check.
			if ( this.data is Infragistics.UltraChart.Data.ChartDemoData )
				return true;
			
			
			this.ValidateDataForChart();
			return this.dataIsValid;
			
		}

		public override string GetDataInvalidMessage() {
			return SR.GetString("SR_1011");
		}

		#region TEXT
		/// <summary>
		/// puts text in scene
		/// </summary>
		protected internal virtual void putText(DataPoint b1, SceneGraph scene, ChartTextAppearance chartTextAppearance) {}
		#endregion
	}
	#endregion
}
