/*
 * Builds the drawable scene for a scatter plot: one set of symbols or characters per series,
 * optional connecting lines, and per-point text labels. FillSceneGraph reads one of three sources:
 * a series collection, a plain table, or a table split into groups by a group-by column (counted
 * first by CreateSeriesHashtable into the shared map and orderedKeys). It maps each point through
 * the X and Y axes and treats empty values according to the null-handling mode. BreakUpNulls then
 * splits each series into runs of plotted and empty points, and GetEmptyPointSet styles the empty
 * runs. The series count and labels recorded along the way are what the GetSeries* helpers return,
 * so they reflect the most recent FillSceneGraph call.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	using System; 
	using System.Drawing; 
	using System.Collections;
	using System.Runtime.InteropServices;

	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.ColorModel;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Shared.Events;
	using Infragistics.UltraChart.Shared.Styles; 

	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Resources.Appearance; 

	/// <summary>
	/// Scatter layer on an X/Y grid; the same drawing path also serves probability charts and the
	/// scatter half of scatter-line charts, chosen by chart type.
	/// </summary>
	[ComVisible(true)]
	public class ScatterLayer : XYChartLayer
	{
		/// <summary>
		/// Thresholds for automatic icon size: a series with fewer than 25 rows gets large icons,
		/// fewer than 100 gets medium, otherwise small.
		/// </summary>
		public const int SmallIconPointCount  = 25;
		public const int MediumIconPointCount = 100;

		/// <summary>
		/// Display label per series, rebuilt on every FillSceneGraph; null until the first call.
		/// </summary>
		protected object[]     seriesLabels;
		protected int          seriesCount = 1;

		/// <summary>
		/// Group-by key mapped to its row count; the count sizes that group's point array in
		/// FillSceneGraph.
		/// </summary>
		protected Hashtable    map         = new Hashtable();
		/// <summary>
		/// Group keys in order of first appearance, so series index n always refers to the same
		/// group as map lookups.
		/// </summary>
		private ArrayList      orderedKeys = new ArrayList();

		/// <summary>
		/// Inclusive count of icons between firstIcon and lastIcon, used as the modulus when
		/// cycling random icons.
		/// </summary>
		protected int               symbolIconCount;
		internal const SymbolIcon   SYMBOLICON_FIRST = SymbolIcon.Plus;
		internal const SymbolIcon   SYMBOLICON_LAST  = SymbolIcon.UpsideDownTriangle;
		protected SymbolIcon        firstIcon        = SYMBOLICON_FIRST;
		protected SymbolIcon        lastIcon         = SYMBOLICON_LAST;
		/// <summary>
		/// Per-layer starting point for random icons, so different layers tend to begin with
		/// different symbols.
		/// </summary>
		protected SymbolIcon        randomStartIcon;

		/// <summary>
		/// Interpolation of object[] values (time/number pairs) goes to the numeric-time routine;
		/// FillSceneGraph asks for this type when the X axis is a time axis.
		/// </summary>
		protected internal override InterpolateValuesEventArgs InterpolateValues(PrimitiveCollection primitives, Type type, int arrayWidth)
		{
			if(type == typeof(object[]))
			{
				return ChartLayer.InterpolateNumericTimeValues(primitives, type, this);
			}
			return base.InterpolateValues(primitives, type, arrayWidth);
		}

		/// <summary>
		/// Getter for LayerID, picked once in the constructor by chart type.
		/// </summary>
		private delegate string getLayerID();

		private getLayerID goGetLayerID;

		/// <summary>
		/// Any chart type other than scatter-line keeps the standard ID; a null core also falls
		/// back to the standard ID.
		/// </summary>
		public ScatterLayer(IChartComponent component, ChartCore core)
			: base(component, core)
		{
			// Random.Next treats its upper bound as exclusive, so the start is drawn from
			// firstIcon up to, but not including, lastIcon.
			this.randomStartIcon = (SymbolIcon)ChartCore.RANDOM.Next( (int)this.firstIcon, (int)this.lastIcon );
			this.symbolIconCount = (int)this.lastIcon - (int)this.firstIcon + 1;

			this.goGetLayerID = new getLayerID(this.getLayerStandardID);

			if ( core != null && core.ChartType == Shared.Styles.ChartType.ScatterLineChart )
				this.goGetLayerID = new getLayerID(this.getLayerHybridID);
		}

		/// <summary>
		/// An appearance from the base takes priority; otherwise it is chosen by chart type.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			ChartAppearance app = base.GetAppearance();
			if ( app != null )
				return app;

			switch ( this.Core.ChartType )
			{
				case ChartType.ScatterChart:
				{
					return ChartComponent.GetChartAppearance( ChartAppearanceTypes.Scatter );
				}

				case ChartType.ProbabilityChart:
				{
					return ChartComponent.GetChartAppearance( ChartAppearanceTypes.Probability );
				}

				default:
				{
					// Every other chart type is expected to carry a scatter-line appearance, whose
					// scatter part is returned.
					return ((ScatterLineAppearance)component.GetChartAppearance( ChartAppearanceTypes.ScatterLine ) ).Scatter;
				}
			}
		}

		public override void SetupDataFilter()
		{
			base.SetupDataFilter( );
		}
		/// <summary>
		/// Only ever clears dataIsValid, never sets it, so a failure found by the base check
		/// stands.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();

			if (data == null)
			{
				dataIsValid = false;
				return;
			}

			// A series collection is valid when at least one XY or numeric-time series has a
			// point; other series types are ignored, and the tabular size check below is skipped.
			if(data is SeriesCollection) 
			{
				SeriesCollection seriesCollection = data as SeriesCollection;
				bool atLeastOneNonEmptySeries = false;
				foreach(ISeries s in seriesCollection)
				{
					if (s is XYSeries || s is NumericTimeSeries)
					{
						if (s.GetPoints().Count > 0)
						{
							atLeastOneNonEmptySeries = true;
							break;
						}
					}
				}

				if (atLeastOneNonEmptySeries == false)
					this.dataIsValid = false;

				return;
			}

			// Tabular data needs an X and a Y column and at least one row, e.g. 1 column by 10
			// rows is rejected.
			int columnCount = data.GetColumnCount();
			if (columnCount < 2 
				||
				data.GetRowCount() < 1 )
			{
				dataIsValid = false;
			}
		}

		public override string  GetDataInvalidMessage()
		{
			return SR.GetString("SR_1017");
		}

		#region LayerID

		private string getLayerStandardID( )
		{
			return base.LayerID;
		}

		/// <summary>
		/// Formats the constant 6 with two digits, yielding "06"; the stored base ID is not
		/// consulted.
		/// </summary>
		private string getLayerHybridID( )
		{
			int charsToAdd = 6;
			return charsToAdd.ToString( "D2" ) ;
		}

		/// <summary>
		/// The setter always writes the base value, but under the hybrid getter that stored value
		/// is not read back.
		/// </summary>
		public override string LayerID
		{
			get
			{
				return this.goGetLayerID( );
			}
			set
			{
				base.LayerID = value;
			}
		}

		#endregion //LayerID

		/// <summary>
		/// Turns the layer's data into point sets, lines and text in the scene; it returns early
		/// with nothing added if either axis is missing or is not an IAdvanceAxis.
		/// </summary>
		public override void FillSceneGraph(SceneGraph  scene)
		{
			base.FillSceneGraph( scene );

			ScatterChartAppearance  sca = (ScatterChartAppearance) GetAppearance();
			this.NullHandling = sca.NullHandling;
			IAdvanceAxis xAxis = (IAdvanceAxis) Grid["X"];
			IAdvanceAxis yAxis = (IAdvanceAxis) Grid["Y"];

			if(xAxis == null || yAxis == null)
				return;

			int column_x = sca.ColumnX;
			int column_y = sca.ColumnY;

			IChartDataFilter chartDataFilter = this.data as IChartDataFilter;
			SeriesCollection seriesCollection = this.data as SeriesCollection;
			// Demo data is always read from columns 1 and 2, whatever the appearance says.
			if(this.data is ChartDemoData ) 
			{
				column_x = 1;
				column_y = 2;
			} 
			else if (this.data is IChartDataFilter) 
			{
				// Appearance column numbers refer to the unfiltered table and are translated to
				// filtered positions; if either has been filtered out (-1), columns 0 and 1 are
				// used instead.
				column_x = chartDataFilter.GetFilteredColumnNumber(sca.ColumnX);
				column_y = chartDataFilter.GetFilteredColumnNumber(sca.ColumnY);					
				
				if(column_x == -1 || column_y == -1) 
				{
					column_x = 0;
					column_y = 1;
				}
			}

			int rows = data.GetRowCount();
			PointSet pSet = null;
			DataPoint[] points = null;

			// Series count: one per collection entry, one per distinct group-by value, or a single
			// series for a plain table.
			if(seriesCollection != null)
				seriesCount = seriesCollection.Count;
			else if (sca.UseGroupByColumn)
				seriesCount = this.CreateSeriesHashtable(sca);
			else
				seriesCount = 1;

			this.seriesLabels = new string[this.seriesCount];

			// Telling a linear color model how many items there are lets it spread its colors
			// across the series.
			LinearColorModel linearColorModel = this.GetColorModel() as LinearColorModel;
			if (linearColorModel != null)
				linearColorModel.ItemCount = this.seriesCount;

			object  label = null;
			if(seriesCollection != null)
			{
				if (seriesCollection.Count > 0)
					label = seriesCollection[0].Label;
			}
			else 
				label = data.GetColumnLabel(column_y);

			object seriesName = "";
			int step = 1;
			Resources.Appearance.DataAppearance da = (Resources.Appearance.DataAppearance) ChartComponent.GetChartAppearance(Resources.Appearance.ChartAppearanceTypes.Data);
			int currentPointIndex = -1;
			// Each pass builds, splits and styles one series and adds its primitives to the scene.
			for(int series = 0; series < this.seriesCount; series++) 
			{
				ISeries s = null;
				IProvideDataPoints points1 = null;

				// For a series collection, column_x becomes the series index and is stored as each
				// point's Column; rows becomes that series' point count.
				if(seriesCollection != null && seriesCollection.Count > series)
				{
					column_x = series;
					s = seriesCollection[series];
					if (s != null)
					{
						points1 = s.GetPoints();
						if (points1 != null)
							rows = points1.Count;
					}
					seriesName = s.Label;
					points = new DataPoint[rows];
				}
				else if(sca.UseGroupByColumn)
				{
					// The group's array is sized by its count from CreateSeriesHashtable, while
					// the loop below still visits every table row and fills only matching ones.
					seriesName = this.orderedKeys[series];
					points = new DataPoint[((int)this.map[seriesName])];
				}
				else
				{
					seriesName = label;
					points = new DataPoint[rows];
				}

				if (s == null)
					s = new Resources.Appearance.XYSeries();

				int  index = 0;
				object  xval = null;
				object  yval = null;

				bool runSecondPass = false;
				// Skipped rows (continue) do not advance index, so their slots in points stay
				// null; BreakUpNulls later drops null slots.
				for(int k = 0; k < rows; k++) 
				{
					currentPointIndex++;
					XYDataPoint xyPoint = null;
					NumericTimeDataPoint numericTimePoint = null;
					if (points1 != null && points1.Count > k)
					{
						xyPoint = points1[k] as XYDataPoint;
						numericTimePoint = points1[k] as NumericTimeDataPoint;

						// A numeric X axis only plots XY points and a time axis only numeric-time
						// points; points of the other kind are skipped.
						if (xAxis is NumericAxis && xyPoint == null ||	xAxis is TimeAxis && numericTimePoint == null)
							continue;

						label = s.Label;
					}

					if (xyPoint != null)
					{
						if (xyPoint.Empty)
						{
							yval = null;
							xval = null;
							// DontPlot leaves no point; the interpolate modes keep an empty point
							// and request the interpolation pass after the loop.
							switch(this.NullHandling)
							{
								case NullHandling.DontPlot: { continue;									  }
								case NullHandling.InterpolateSimple:
								case NullHandling.InterpolateCustom:
															{	runSecondPass = true;
																this.EmptyValues = true; } break;
								// The default mode writes zeros into the series' own data point,
								// so it is plotted at (0, 0) when null handling is Zero.
								default:					{	this.EmptyValues = true;
																xyPoint.ValueX = 0;
																xyPoint.ValueY = 0; } break;
							}
						} 
						else
						{
							xval = xyPoint.ValueX;
							yval = xyPoint.ValueY;
						}
					} 
					else if (numericTimePoint != null)
					{
						if (numericTimePoint.Empty)
						{
							switch(this.NullHandling)
							{
								case NullHandling.DontPlot: { continue;									  }
								case NullHandling.InterpolateSimple:
								case NullHandling.InterpolateCustom:
															{	runSecondPass = true;
																this.EmptyValues = true; } break;
								default:					{	this.EmptyValues = true;
																numericTimePoint.NumericValue = 0;
																numericTimePoint.TimeValue = DateTime.MinValue; } break;
							}
						}
					} 
					else
					{
						// Tabular rows get a fresh XY point built from the chosen columns.
						xyPoint = new Resources.Appearance.XYDataPoint();

						// The group value is normalized exactly as in CreateSeriesHashtable (null
						// to "_null", "" to "_empty", then trimmed) so it matches the keys there.
						if (sca.UseGroupByColumn			&&
							chartDataFilter != null )
						{
							string strGroupByValue = chartDataFilter.GetRawData().GetStringValue(k, sca.GroupByColumn);
							if (strGroupByValue == null)
								strGroupByValue = "_null";
							else if (strGroupByValue.Length == 0)
								strGroupByValue = "_empty";

							label = strGroupByValue.Trim();
						}

						// Rows belonging to another group are skipped for this series.
						if (sca.UseGroupByColumn				&&
							label != null						&&
							seriesName != null					&&
							!((string)label).Equals((string)seriesName) )
						{
							continue;
						}

						xval = data.GetObjectValue(k, column_x);
						yval = data.GetObjectValue(k, column_y);

						// A missing X or Y marks the point empty; the default mode zeroes only the
						// missing coordinate.
						if (xval == null || yval == null)
						{
							xyPoint.Empty = true;
							switch(this.NullHandling)
							{
								case NullHandling.DontPlot: { continue;									  }
								case NullHandling.InterpolateSimple:
								case NullHandling.InterpolateCustom:
								{
									runSecondPass = true;
									this.EmptyValues = true;
									break;
								}
								default:					{ 
									this.EmptyValues = true;
									if (xval == null)
										xyPoint.ValueX = 0;
										
									if (yval == null)
										xyPoint.ValueY = 0;

									break;
								}
							}
						}

						// Values are parsed as text in the current culture with any number style;
						// text that fails to parse becomes 0, e.g. "abc" gives 0.
						if (xval != null)
						{
							double xDoubleVal = 0;
							double.TryParse(xval.ToString(),System.Globalization.NumberStyles.Any, null,out xDoubleVal);
							xyPoint.ValueX = xDoubleVal;
						}

						if (yval != null)
						{
							double yDoubleVal = 0;
							double.TryParse(yval.ToString(),System.Globalization.NumberStyles.Any, null,out yDoubleVal);
							xyPoint.ValueY = yDoubleVal;
						}
					}

					// Each kept row becomes a DataPoint; Value keeps the raw pair, while the
					// plotted position comes from the axis mapping.
					points[index] = new Primitives.DataPoint();
					points[index].Series = s;

					object mapX;
					object mapY;
					if (numericTimePoint != null)
					{
						points[index].DataPoint = numericTimePoint;
						points[index].Empty = numericTimePoint.Empty;

						mapX = numericTimePoint.TimeValue;
						mapY = numericTimePoint.NumericValue;

						points[index].Value = new object[]{ numericTimePoint.TimeValue, 
															numericTimePoint.NumericValue };
					}
					else
					{
						points[index].DataPoint = xyPoint;
						points[index].Empty = xyPoint.Empty;

						mapX = xyPoint.ValueX;
						mapY = xyPoint.ValueY;

						points[index].Value = new object[] { xval, yval };
					}
					
					// Empty points are placed at Point.Empty and lose hit-testing and tooltips,
					// except under Zero handling, where they are mapped like real points.
					if ( points[index].Empty && this.NullHandling != NullHandling.Zero)
					{
						points[index].point = System.Drawing.Point.Empty;
						points[index].Caps = PCaps.Skin;
					}
					else
					{
						points[index].Caps = PCaps.HitTest|PCaps.Skin|PCaps.Tooltip;
						points[index].point.X = (int)xAxis.Map(mapX);
						points[index].point.Y = (int)yAxis.Map(mapY);
					}

					points[index].Row    = k;
					points[index].Column = column_x;

					if (this is ProbabilityLayer )
						points[index].Chart = ChartType.ProbabilityChart;
					else
						points[index].Chart = ChartType.ScatterChart;
					
					points[index].Layer = this;

					// With min/max filtering on, a point whose X or Y lies outside the range is
					// dropped by nulling its slot, e.g. range 0–100 drops (50, 120).
					if (xyPoint != null)
					{
						if (da.UseMinMax)
						{
							if (xyPoint.ValueX < da.MinValue		||
								xyPoint.ValueX > da.MaxValue		||
								xyPoint.ValueY < da.MinValue		||
								xyPoint.ValueY > da.MaxValue )
							{
								points[index] = null;
							}
						}
					}

					index++;
				}

				// The interpolation pass fills the empty points, using object[] pairs on a time
				// axis and double[] pairs otherwise.
				if (runSecondPass)
				{
					PrimitiveCollection pcnew = new PrimitiveCollection();
					pcnew.AddRange(points);
					if (xAxis is TimeAxis)
						pcnew = this.InterpolatePrimitives(pcnew, typeof(object[]), 2);
					else
						pcnew = this.InterpolatePrimitives(pcnew, typeof(double[]), 2);
					
					points = (DataPoint[]) pcnew.ToArray(typeof( DataPoint ));
				}

				// A name that is blank after trimming falls back to a numbered label, e.g. "  "
				// for series 2 becomes "Series #2"; otherwise the untrimmed name is kept.
				string d = "";

				if (seriesName != null)
					d = seriesName.ToString().Trim();

				if (d.Length > 0)
					d = seriesName.ToString();
				else
					d = "Series #" + series;

				this.seriesLabels[series] = d;

				if(sca.Icon != SymbolIcon.DontDraw) 
				{
					SymbolIcon icon = GetSeriesSymbolIcon(series, sca);
					SymbolIconSize iconSize = sca.IconSize;
					// Auto size uses rows, the data row or point count, not the number actually
					// plotted: 40 rows gives Medium.
					if(sca.IconSize == SymbolIconSize.Auto) 
					{
						if(rows < SmallIconPointCount) 
							iconSize = SymbolIconSize.Large;
						else if(rows < MediumIconPointCount) 
							iconSize = SymbolIconSize.Medium;
						else 
							iconSize = SymbolIconSize.Small;
					}
					
					pSet = new PointSet(points, icon, iconSize);
				} 
				else 
				{
					// Without icons, each series draws a character offset from the configured one
					// by its series number.
					char character = GetSeriesCharacter(series, sca.Character);
					pSet = new PointSet(points, sca.CharacterFont, character);
				}

				pSet.Series = s;

				Color colorOfFill = Color.Empty;

				// The series is split into runs so empty and non-empty points can be drawn and
				// hit-tested differently.
				PrimitiveCollection         pieces = BreakUpNulls(pSet);
				PrimitiveCollection         connectedPoints = new PrimitiveCollection();
				PrimitiveCollection         connectedPointsNotEmpty = new PrimitiveCollection();

				foreach(PointSet temp in pieces)
				{
					pSet     = temp;
					pSet.Row = series;

					if(!temp.Empty)
					{
						// Only non-empty runs get a series paint element; empty runs keep the
						// styling set by GetEmptyPointSet.
						pSet.PE		= GetPE(pSet, pSet.DataPoint, pSet.Series, !(ChartCore.ChartType == ChartType.ScatterChart || ChartCore.ChartType == ChartType.ProbabilityChart)).Clone();

						colorOfFill = Color.FromArgb( (int)pSet.PE.FillOpacity, pSet.PE.Fill );
						// The outline is the fill darkened by 20% when the fill is visible,
						// otherwise the color model's outline color for this series.
						Color newColor = ( pSet.PE.FillOpacity > 0 ) ? MiscFunctions.DarkenColor( colorOfFill, 0.20d ) : ChartColorModel.getOutlineColor( series * step, 0, 0d );

						pSet.PE.Stroke = newColor;
						pSet.PE.StrokeOpacity = newColor.A;

						pSet.Caps = PCaps.HitTest|PCaps.Skin|PCaps.Tooltip;
						connectedPointsNotEmpty.AddRange( pSet.points );
					}
					else
					{
						pSet.Caps = PCaps.Skin;
					}

					connectedPoints.AddRange( pSet.points );
					pSet.Path = Path;
					pSet.Chart = ChartCore.ChartType;
					pSet.Layer = this;
					pSet.Row =  series;
					pSet.Column = column_x;

					scene.Add( pSet );
				}

				// The solid line joins only non-empty points and takes its stroke from the first
				// run; fill falls back to the stroke when the last fill color was fully
				// transparent.
				if (sca.ConnectWithLines)
				{
					if (connectedPoints.Count > 1)
					{
						pSet = (PointSet)pieces[0];

						if (connectedPointsNotEmpty.Count > 1)
						{
							Polyline line = new Polyline((DataPoint[])connectedPointsNotEmpty.ToArray(typeof(DataPoint)));
							line.Row    = series;
							line.Column = column_x;
						
							line.PE.Stroke		  = pSet.PE.Stroke;
							line.PE.StrokeOpacity = pSet.PE.StrokeOpacity;

							if (colorOfFill.A > 0)
							{
								line.PE.Fill          = pSet.PE.Fill;
								line.PE.FillOpacity   = pSet.PE.FillOpacity;
							}
							else
							{
								line.PE.Fill          = line.PE.Stroke;
								line.PE.FillOpacity   = line.PE.StrokeOpacity;
							}

							line.splineTension    = sca.LineAppearance.SplineTension;
							line.lineStyle.DrawStyle = sca.LineAppearance.DrawStyle;
							line.PE.StrokeWidth  = sca.LineAppearance.Thickness;
						
							line.Path       = Path;
							line.Caps = PCaps.Skin;

							scene.Add(line);
						}

						// After interpolation, a second line through every point, empty ones
						// included, is drawn in the empty-value style when that appearance exists.
						if (runSecondPass)
						{
							Polyline line = new Polyline((DataPoint[])connectedPoints.ToArray(typeof(DataPoint)));
							line.Row    = series;
							line.Column = column_x;
						
							line.Path       = Path;
							line.splineTension    = sca.LineAppearance.SplineTension;

							EmptyAppearance emptyApp = ChartComponent.GetChartAppearance( ChartAppearanceTypes.Empty ) as EmptyAppearance;
							if (emptyApp != null)
							{
								if (emptyApp.EnableLineStyle)
									line.lineStyle = emptyApp.LineStyle;
								else
									line.lineStyle.DrawStyle = sca.LineAppearance.DrawStyle;

								if (emptyApp.EnablePE)
									line.PE = emptyApp.PE;
								else
								{
									line.PE.Stroke		= pSet.PE.Stroke;
									line.PE.StrokeOpacity = pSet.PE.StrokeOpacity;
									if (colorOfFill.A > 0)
									{
										line.PE.Fill          = pSet.PE.Fill;
										line.PE.FillOpacity   = pSet.PE.FillOpacity;
									}
									else
									{
										line.PE.Fill          = line.PE.Stroke;
										line.PE.FillOpacity   = line.PE.StrokeOpacity;
									}
									line.PE.StrokeWidth  = sca.LineAppearance.Thickness;
								}
							}
						
							scene.Add(line);
						}
					}
				}

				// Text labels are matched on each point's data row; null slots left in a run are
				// skipped.
				for (int i = 0; i < pieces.Count; i++)
				{
					pSet = pieces[i] as PointSet;
					for (int j = 0; j < pSet.points.Length; j++)
					{
						foreach(ChartTextAppearance ctap in sca.ChartText)
						{
							if (pSet.points[j] != null && ctap.Match(pSet.points[j].Row, -2) && ctap.Visible)
								this.putText(pSet.points[j],scene, ctap);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds one text primitive at the point's mapped position from the appearance's format
		/// string.
		/// </summary>
		protected virtual void putText(DataPoint b1, SceneGraph scene, Resources.Appearance.ChartTextAppearance chartTextAppearance)
		{
			String formatted = chartTextAppearance.ItemFormatString;

			formatted = this.DrawScatterSpecificToolTips(formatted, b1.DataPoint);
			
			// Keywords are replaced from the shared core environment, so row, column and value
			// entries must be written before replaceKeywords runs.
			this.ChartCore.Environment["DATA_COLUMN"] = b1.Column;
			this.ChartCore.Environment["DATA_ROW"] = b1.Row;
			String contents = Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords(this.Core.Environment, formatted);
			LabelStyle ls = new LabelStyle();
			ls.Font = chartTextAppearance.ChartTextFont;
			ls.FontColor = chartTextAppearance.FontColor;
			ls.VerticalAlign = chartTextAppearance.VerticalAlign;
			ls.HorizontalAlign = chartTextAppearance.HorizontalAlign;
			Infragistics.UltraChart.Core.Primitives.Text text = new  Infragistics.UltraChart.Core.Primitives.Text( b1.point, contents, ls );
			text.Row = b1.Row;
			text.Column = b1.Column;
			scene.Add( text );
		}

		#region Helper Methods

		/// <summary>
		/// Exposes an XY point's values to the format keywords, with DATA_VALUE set to X; the
		/// format string itself is returned unchanged.
		/// </summary>
		private string DrawScatterSpecificToolTips(string toolTipFormatString, IDataPoint dataPoint)
		{
			XYDataPoint xyPoint = dataPoint as XYDataPoint;
			if (xyPoint != null)
			{
				this.ChartCore.Environment["DATA_VALUE_X"] = xyPoint.ValueX;
				this.ChartCore.Environment["DATA_VALUE_Y"] = xyPoint.ValueY;					
				this.ChartCore.Environment["DATA_VALUE"] = xyPoint.ValueX;
				this.ChartCore.Environment["ITEM_LABEL"] = xyPoint.Label;
			}
			
			return toolTipFormatString;
		}

		/// <summary>
		/// Counts rows per group key, from the group-by column of filtered data or from each
		/// series' label (key when the label is empty), and returns the number of distinct keys.
		/// </summary>
		protected int CreateSeriesHashtable(ScatterChartAppearance scatterApp)
		{
			this.map.Clear();

			this.orderedKeys.Clear();

			int rows = 0;
			IChartDataFilter chartDataFilter = this.data as IChartDataFilter;
			SeriesCollection seriesCollection = this.data as SeriesCollection;
			if (chartDataFilter != null)
				rows = this.data.GetRowCount();

			if (seriesCollection != null)
				rows = seriesCollection.Count;

			for (int i = 0; i < rows; i++)
			{
				string key = null;
				if (chartDataFilter != null)
					key = chartDataFilter.GetRawData().GetStringValue( i , scatterApp.GroupByColumn );
				else if (seriesCollection != null)
				{
					key = seriesCollection[i].Label;
					if (key == null || key.Length == 0)
						key = seriesCollection[i].Key;
				}

				// Normalizing null and empty to named keys and trimming makes " a" and "a" the
				// same group.
				if (key == null)
					key = "_null";
				else if (key.Length == 0)
					key = "_empty";

				key = key.Trim();
				// Repeated keys only raise the count; orderedKeys gets each key once, in order of
				// first appearance.
				if (this.map.ContainsKey(key ))
					this.map[key ] = ( (int) this.map[ key ] ) + 1;
				else
				{
					this.map.Add(key , 1);
					this.orderedKeys.Add(key );
				}
			}

			return this.map.Count;
		}


		/// <summary>
		/// Random mode cycles through the icon range by series number; any other icon is used for
		/// every series.
		/// </summary>
		public SymbolIcon GetSeriesSymbolIcon(int seriesNumber, ScatterChartAppearance scatterApp)
		{
			if (scatterApp.Icon == SymbolIcon.Random)
			{
				// For example, with icon values 1 to 6 (count 6) and a start of 3, series 4 gives
				// (3 + 4) % 6 + 1 = 2.
				int symbolIndex =
					((int)this.randomStartIcon + seriesNumber) % this.symbolIconCount;
				symbolIndex += (int) this.firstIcon;
				return (SymbolIcon) symbolIndex;
			}
			else
				return scatterApp.Icon;
		}

		/// <summary>
		/// Adds the series number to the character code, e.g. 'A' for series 2 gives 'C'; the
		/// ushort cast wraps sums beyond 65535, and a negative series throws OverflowException.
		/// </summary>
		public char GetSeriesCharacter(int series, char character)
		{
			ushort newChar = (ushort)( System.Convert.ToUInt16(character) + 
				Convert.ToUInt16(series));

			char  c = System.Convert.ToChar(newChar);
			return c;
		}

		public int    GetSeriesCount()
		{
			return seriesCount;
		}

		public object GetSeriesLabel(int index)
		{
			return seriesLabels[index];
		}

		public object[] GetSeriesLabels()
		{
			return seriesLabels;
		}

		#endregion //Helper Methods

		#region BreakUpNulls

		/// <summary>
		/// Splits a point set into consecutive runs in which both null-ness and emptiness stay the
		/// same; nulls themselves are dropped from the runs.
		/// </summary>
		protected virtual PrimitiveCollection BreakUpNulls(PointSet pointSet)
		{
			PrimitiveCollection      returnValue    = new PrimitiveCollection();
			PrimitiveCollection      collection     = new PrimitiveCollection();
			
			// copy points from the data series to the set
			// so we can get the real length after we
			// take out the nulls
			for(int i = 0; i < pointSet.points.Length; i++) 
			{
				if(pointSet.points[i] != null)
				{
					collection.Add(pointSet.points[i]);
				}
			}

			int            count       = 0,
				index       = 0;
			ArrayList      arrayList   = new ArrayList();
			
			// For example [A, B, null, C(empty), D] yields runs [A, B], [] (from the null, treated
			// as empty), [C] and [D]; an empty input yields no runs.
			while(count < pointSet.points.Length) 
			{
				PrimitiveCollection points1      = new PrimitiveCollection();
				arrayList.Add(points1);

				bool   isEmpty       = (pointSet.points[count] != null)? pointSet.points[count].Empty: true;
				bool   foundNull     = false;

				// find the next null
				while(!foundNull)
				{
					// A run ends at the last slot or where the next slot differs in being null or,
					// for non-null pairs, in emptiness.
					foundNull = (count == pointSet.points.Length - 1) || 
						((pointSet.points[count] == null) != (pointSet.points[count + 1] == null));

					if (!foundNull && pointSet.points[count] != null )
						foundNull = (pointSet.points[count].Empty != pointSet.points[count + 1].Empty);

					if (pointSet.points[count] != null)
					{
						points1.Add(pointSet.points[count]);
					}
					count++;
				}

				DataPoint[]  points  = new DataPoint[points1.Count];
				points1.CopyTo(points);
				PointSet    pset = null;
				// Empty runs take the empty-value style, and when GetEmptyPointSet returns null
				// the run is left out entirely.
				if(isEmpty)
				{
					pset = this.GetEmptyPointSet(points, pointSet);
				}
				else if(pointSet.icon == SymbolIcon.DontDraw)
				{
					pset = new PointSet(points, pointSet.font, pointSet.character);
				}
				else
				{
					pset = new PointSet(points, pointSet.icon, pointSet.iconSize);
				}

				if (pset != null)
				{
					pset.DataPoint	 = pointSet.DataPoint;
					pset.Series		 = pointSet.Series;
					pset.Row		 = pointSet.Row;
					pset.Column		 = pointSet.Column;
					returnValue.Add(pset);
				}
				
				index++;
			}
			
			return returnValue;
		}

		/// <summary>
		/// Returns null unless the empty appearance exists, has a point style and enables points.
		/// </summary>
		protected virtual PointSet GetEmptyPointSet(DataPoint[] points,PointSet original)
		{
			PointSet point = null;
			EmptyAppearance emptyApp = ChartComponent.GetChartAppearance( ChartAppearanceTypes.Empty ) as EmptyAppearance;
			// The icon or character comes from the empty point style; the paint comes from the
			// empty appearance only when its PE is enabled, otherwise from the original set.
			if (emptyApp != null	&&
				emptyApp.PointStyle != null &&
				emptyApp.EnablePoint)
			{
				if (emptyApp.PointStyle.Icon == SymbolIcon.DontDraw)
				{
					point = new PointSet(points, emptyApp.PointStyle.CharacterFont, emptyApp.PointStyle.Character);
				}
				else
				{
					point = new PointSet(points, emptyApp.PointStyle.Icon, emptyApp.PointStyle.IconSize);
				}

				if (emptyApp.EnablePE)
					point.PE = emptyApp.PointPE;
				else
					point.PE = original.PE;

				point.Empty = true;
			}
			
			return point;
		}

		#endregion  // BreakUpNulls	
	} // end class ScatterLayer
} // end namespace
