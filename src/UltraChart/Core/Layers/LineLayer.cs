using System;
using System.Data;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Primitives;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Core.Util;


namespace Infragistics.UltraChart.Core.Layers
{

	[ComVisible( true )]	
	public class LineLayer : ChartLayer, IMultiEmptyStyles
	{
		#region Member Variables

		private delegate String getLayerID();

		protected float splineTension;

		private getLayerID goGetLayerID;

		#endregion
		#region EmptyStylesUsed

		private ArrayList _EmptyStylesUsed = new ArrayList();

		internal ArrayList EmptyStylesUsed 
		{ 
			get { return _EmptyStylesUsed; }
		}

		ArrayList IMultiEmptyStyles.EmptyStylesUsed 
		{ 
			get { return EmptyStylesUsed; }
		}

		#endregion // EmptyStylesUsed

        #region InterpolateValues

        protected internal override InterpolateValuesEventArgs InterpolateValues(PrimitiveCollection primitives, Type type, int arrayWidth)
        {
            if (type == typeof(object[]))
                return InterpolateNumericTimeValues(primitives, type, this);

            return base.InterpolateValues(primitives, type, arrayWidth);
        }

        #endregion  // InterpolateValues

        #region Constructor

		public LineLayer( IChartComponent component, ChartCore core ) : base( component, core )
		{
			// The layer ID getter is chosen once here from the chart type at construction; a later
			// change of chart type does not switch it.
			goGetLayerID = new getLayerID( getLayerStandardID );

			if( null != core )
			{
				if( core.ChartType == ChartType.ColumnLineChart ||
					core.ChartType == ChartType.ScatterLineChart )
				{
					goGetLayerID = new getLayerID( getLayerHybridID );
				}
			}
		}

		#endregion

		#region GetDataInvalidMessage

		// Check that the line graph contains only positive or only negative values when displayed in stacked format
		public override string GetDataInvalidMessage()
		{
			if ( this.Stacked )
			{
				// only positive or only negative values
				double min_value = this.data.GetDataMin();
				double max_value = this.data.GetDataMax();

				// Stacking is valid only when all values share a sign; zero counts as either sign,
				// so a min of 0 and a max of 5 passes.
				if ( !( min_value >= 0 && max_value >= 0 ) &&
					!( min_value <= 0 && max_value <= 0 ) )
				{
					// The provided data for the stacked chart is not validly stackable
					return SR.GetString( "SR_1073");
				}
			}

			if (data is Infragistics.UltraChart.Data.Series.SeriesCollection)
			{
				bool hasNumericSeries = false;
				foreach( ISeries series in (Infragistics.UltraChart.Data.Series.SeriesCollection)data )
				{
					// Valid once at least one series is numeric; the order of the series does not
					// matter.
					hasNumericSeries =  hasNumericSeries || (series is NumericSeries);
				}

				if (!hasNumericSeries)
				{
					return SR.GetString("SR_20071_1");
				}
			}

			// The data supplied is not the correct format for a Line Chart
			return SR.GetString( "SR_1014");

		}

		#endregion GetDataInvalidMessage

		#region LayerID
		private String getLayerStandardID()
		{
			return base.LayerID;
		}

		private String getLayerHybridID()
		{
			// Hybrid charts report a fixed two-digit ID, so this gives "03".
			int requestedID = 3;
			return requestedID.ToString( "D2" );
		}

		public override String LayerID
		{
			get
			{
				return goGetLayerID();
			}
			set
			{
				base.LayerID = value;
			}
		}

		#endregion
		#region GetAppearance

		public override ChartAppearance GetAppearance()
		{
			ChartAppearance	ap = base.GetAppearance();

			if( ap != null )
			{
				return ap;
			}

			// The appearance falls back by chart type; for any type not named here, the
			// column-line appearance's Line is used.
			if( Core.ChartType == ChartType.LineChart || ChartCore.ChartType == ChartType.StackLineChart )
			{
				return component.GetChartAppearance( ChartAppearanceTypes.Line );
			}

			if( Core.ChartType == ChartType.ScatterLineChart )
			{
				return ((ScatterLineAppearance)component.GetChartAppearance( ChartAppearanceTypes.ScatterLine )).Line;
			}
			return ((ColumnLineChartAppearance)component.GetChartAppearance( ChartAppearanceTypes.ColumnLine )).Line;
		}

		#endregion

		#region FillSceneGraph

		/// <summary>
		/// Steps:
		///		1.)	For every number of rows, retrieve all the field values ( make sure all fields are the same datatype )
		///		2.) Turn this into a set of DataPoints and sort them by their X value.
		///		3.) Take the DataPoints from N rows and create a single line.
		///		4.) Send the resulting array to a poly line primitive.
		/// </summary>
		/// <param name="scene"></param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph( scene );

			LineChartAppearance lineApp = (LineChartAppearance)GetAppearance();

			bool hybrid;

			if( ChartCore.ChartType == ChartType.ScatterLineChart ||
				ChartCore.ChartType == ChartType.ColumnLineChart )
			{
				hybrid = true;
			}
			else
			{
				hybrid = false;
			}

			// Hybrid charts draw their lines on the secondary X2 and Y2 axes, so the lines stay
			// independent of the column or scatter layer on X and Y.
			IAdvanceAxis x = (IAdvanceAxis)( hybrid ? Grid["X2"] : Grid["X"] );
			IAdvanceAxis y = (IAdvanceAxis)( hybrid ? Grid["Y2"] : Grid["Y"] );

			this.EmptyStylesUsed.Clear();

			// Without both axes nothing can be mapped; the empty style list has already been
			// cleared, so it stays empty for this pass.
			if( x == null || y == null )
			{
				return;
			}

			// HYBRID CHART START
			NullHandling = lineApp.NullHandling;

			// Stacked lines are drawn by the area layer's stacked routine, and the rest of this
			// method is skipped.
			if( lineApp != null && Stacked )
			{
				StackAppearance sa = (StackAppearance)ChartComponent.GetChartAppearance( ChartAppearanceTypes.Stack );
				if( sa != null )
				{
					LineStyle ls = new LineStyle( lineApp.StartStyle, lineApp.EndStyle, lineApp.DrawStyle );
					ls.MidPointAnchors = lineApp.MidPointAnchors;
					AreaLayer.FillSceneGraphStacked( this,sa.StackStyle, lineApp.NullHandling, y, x ,splineTension, scene, lineApp.Thickness, ls );
					return;
				}
			}

			// GEM: Added NullHandling for LineChart
			int rowCount = data.GetRowCount();
			int colCount = data.GetColumnCount();

			double maxValue = (double)y.Maximum;
			double minValue = (double)y.Minimum;
			double baseLineData = 0;

			// The baseline is the axis value closest to zero: the minimum when all values are
			// non-negative, the maximum when all are non-positive, else zero itself. For an axis
			// from 10 to 50 it is 10.
			if ( maxValue >= 0 && minValue >= 0)
			{
				baseLineData = minValue;
			}
			else if ( maxValue <= 0 && minValue <= 0 )
			{
				baseLineData = maxValue;
			}
			else if ( maxValue >= 0 && minValue <=0 )
			{
				baseLineData = 0;
			}
			
			// Mapped to pixel space once here, then cast to int for each row's render call.
			baseLineData = y.Map( baseLineData );

			PrimitiveCollection coll = new PrimitiveCollection();

			Infragistics.UltraChart.Data.Series.SeriesCollection seriesCollection = data as Infragistics.UltraChart.Data.Series.SeriesCollection;

			// global Data Appearance.
			DataAppearance dapp = (DataAppearance)ChartComponent.GetChartAppearance( ChartAppearanceTypes.Data );
			
			for (int r = 0; r < rowCount; r++)
			{
				IProvideDataPoints pointsForSeries = null;
				ISeries currentSeries = null;
				if ( seriesCollection != null )
				{
					if ( seriesCollection.Count > r )
					{
						currentSeries = seriesCollection[r];
						if ( currentSeries != null )
						{
							pointsForSeries = currentSeries.GetPoints();
						}
					}
				}
				
				// On a time axis, each series supplies its own point count, so colCount is
				// replaced per row and may differ between rows.
				if ( pointsForSeries != null && x is TimeAxis )
				{
					colCount = pointsForSeries.Count;
				}

				coll.Clear();
				bool hasNulls = false;

				for (int c = 0; c < colCount; c++)
				{
					// Data labels read DATA_COLUMN and DATA_ROW from the environment, so they are
					// set before any point or text is built for this cell.
					this.Core.Environment[ "DATA_COLUMN" ] = c;
					this.Core.Environment[ "DATA_ROW" ] = r;
					NumericDataPoint ndp = null;
					NumericTimeDataPoint ntdp = null;

					if ( pointsForSeries != null )
					{
						ndp = pointsForSeries[ c ] as NumericDataPoint;
						ntdp = pointsForSeries[ c ] as NumericTimeDataPoint;

						// Only time points are charted on a time axis.
						if ( x is TimeAxis && ntdp == null )
							continue;
					}
						
					if ( ndp == null && ntdp == null )
					{
						// Without a series point, each cell is built from the table: as a time
						// point keyed by the column label, or, when DateTime is treated as string,
						// as a plain numeric point keyed by column index.
						if ( !lineApp.TreatDateTimeAsString )
						{
							ntdp = new NumericTimeDataPoint();

							// Add the label to the point object so clients
							// can access it if they later retrieve the Point.
							ntdp.Label = data.GetColumnLabel( c ) as string;

							// We should be using the TimeValue here, not the NumericValue.
							ntdp.TimeValue = Infragistics.UltraChart.Data.Util.DateTimeFromObject( data.GetColumnLabel( c ) );

							// DateTime.MinValue signifies that the DateTime could not be parsed.
							if ( ntdp.TimeValue == DateTime.MinValue )
								continue;

							// We also need to add the value to the TimePoint from the category data.
							object newNumericValue = data.GetObjectValue( r, c );
							double numericDouble = double.NaN;
							// A cell value that is not a double is parsed from its text; anything
							// that fails becomes NaN, which marks the point empty.
							if ( newNumericValue is double )
								ntdp.NumericValue = (double)newNumericValue;
							else if ( newNumericValue != null && double.TryParse( newNumericValue.ToString( ), System.Globalization.NumberStyles.Any, null, out numericDouble ) )
								ntdp.NumericValue = numericDouble;
							else
								ntdp.NumericValue = double.NaN;

							// If either of the values could not be retrieved empty points should be used.
							ntdp.Empty = ntdp.TimeValue == DateTime.MinValue || double.IsNaN( ntdp.NumericValue );
						}
						else
						{
							ndp = new NumericDataPoint( );
							ndp.Label = data.GetColumnLabel( c ) as string;
							ndp.Empty = data.GetObjectValue(r, c) == null;
							if (!ndp.Empty)
							{
								ndp.Value = data.GetValue( r, c );
							}
						}
					}

					IDataPoint dp = null;

					if ( ntdp != null )
						dp = ntdp;
					else
						dp = ndp;

					if (dp.Empty)
					{
						switch (NullHandling)
						{
							case NullHandling.Zero:
								EmptyValues = true;
								// Only a plain numeric point gets its value set to zero; a time
								// point keeps its NaN value, which is then mapped as is.
								if ( ndp != null ) // GEM: Added this check
								{
									ndp.Value = 0.0;
								}
								break;
							case NullHandling.DontPlot:
								// DontPlot flushes the points gathered so far as a finished line
								// and skips this point, so the row breaks into separate lines at
								// each empty value.
								RenderPointsToScene(lineApp, scene, coll, r, (int)baseLineData, currentSeries);
								continue;
							case NullHandling.InterpolateSimple:
							case NullHandling.InterpolateCustom:
								hasNulls = EmptyValues = true;
								break;
						}
					}
					
					DataPoint point = new DataPoint( );

					if (dp.Empty)
					{
						point.Empty = true;
						if (NullHandling == NullHandling.Zero)
						{
							// If in a Global TimeAxis, use TimeValue in numeric TimePoints rather than NumericValue
							object pAxisValue, pDataValue;
							if ( ntdp != null )
							{
								pAxisValue = x is TimeAxis ? (object)ntdp.TimeValue : (object)c;
								pDataValue = ntdp.NumericValue;
							}
							else
							{
								pAxisValue = c;
								pDataValue = ndp.Value;
							}

							point.point.X = (int)( x.Map( pAxisValue ) );
							point.point.Y = (int)( y.Map( pDataValue ) );
							if ( ntdp != null )
								point.Value = ntdp.NumericValue;
							else
								point.Value = ndp.Value;
						}
						else
						{
							point.point = Point.Empty;
							point.Value = null;
						}

						point.Caps = PCaps.Skin;
					}
					else
					{
						// If in a Global TimeAxis, use TimeValue in numeric TimePoints rather than NumericValue
						object pAxisValue, pDataValue;
						if ( ntdp != null )
						{
							pAxisValue = x is TimeAxis ? (object)ntdp.TimeValue : (object)c;
							pDataValue = ntdp.NumericValue;
						}
						else
						{
							pAxisValue = c;
							pDataValue = ndp.Value;
						}

						point.point.X = (int)( x.Map( pAxisValue ) );
						point.point.Y = (int)( y.Map( pDataValue ) );
						if ( ntdp != null )
							point.Value = ntdp.NumericValue;
						else
							point.Value = ndp.Value;
						
						point.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
					}
					
					point.Row = r;
					point.Column = c;
					point.Chart = ChartCore.ChartType;
					point.Layer = this;
					point.DataPoint = dp;
					point.Series = currentSeries;
					double value1;
					if ( ntdp != null )
						value1 = ntdp.NumericValue;
					else
						value1 = ndp.Value;

					// Data Appearance for Global Filter 
					if ( ! dapp.UseMinMax || ! ( value1 < dapp.MinValue || value1 > dapp.MaxValue ) )
						coll.Add(point);
					
					for( int ct = 0; ct < lineApp.ChartText.Count; ct++ )
					{
						if( lineApp.ChartText[ ct ].Match(r,c) && lineApp.ChartText[ ct ].Visible && y.ItemVisible( point.Value ) )
						{
							point.DataPoint = dp;
							
							putText(point, scene, lineApp.ChartText[ ct ]);
						}
					}
				}

				// Interpolation runs only when a row had empty values under an interpolate
				// setting; on a time axis the points are handled as object pairs of time and
				// value.
				if (hasNulls)
				{
					if ( x is TimeAxis )
					{
						coll = InterpolatePrimitives( coll, typeof( object[] ), 2 );
					}
					else
					{
						coll = InterpolatePrimitives( coll, typeof( double ) );
					}
				}

				// A single point can't form a line, so a copy at the far right of the X axis with
				// the same Y is added; the row then draws as a flat line.
				if ( coll.Count == 1 )
				{
					DataPoint dpSingle = (DataPoint)coll[ 0 ];

					DataPoint dpExtraExtreme = new DataPoint( );
					dpExtraExtreme.point.X = (int)x.MapMaximum;
					dpExtraExtreme.point.Y = dpSingle.point.Y;

					dpExtraExtreme.Row = dpSingle.Row;
					dpExtraExtreme.Column = dpSingle.Column;
					dpExtraExtreme.Caps = dpSingle.Caps;
					dpExtraExtreme.Chart = dpSingle.Chart;
					dpExtraExtreme.Layer = dpSingle.Layer;
					dpExtraExtreme.Value = dpSingle.Value;
					dpExtraExtreme.DataPoint = dpSingle.DataPoint;

					coll.Add( dpExtraExtreme );
				}

				RenderPointsToScene(lineApp, scene, coll, r, (int)baseLineData, currentSeries);
			}
		}


		#endregion

		#region GetPE

		private PaintElement GetPE( int row, LineChartAppearance lineApp, Primitive line, IDataPoint point, ISeries series)
		{
			PaintElement pe = base.GetPE( line, point, series, true ).Clone();

			if( lineApp.LineAppearances != null && lineApp.LineAppearances.Count > 0 )
			{
				// Line appearances cycle by row: with 3 appearances, row 4 uses index 1.
				pe.StrokeWidth = (lineApp.LineAppearances[ row % lineApp.LineAppearances.Count ]).Thickness;
			}
			else
			{
				pe.StrokeWidth = lineApp.Thickness;
			}

			return pe;
		}

		#endregion	// GetPE
		#region GetLineStyle

		private LineStyle GetLineStyle( LineChartAppearance lineApp )
		{
			LineStyle ls = new LineStyle( lineApp.StartStyle, lineApp.EndStyle, lineApp.DrawStyle );
			ls.MidPointAnchors = lineApp.MidPointAnchors;
			return ls;
		}
		#endregion

		#region ApplyCurrentLineStyle

		// Puts the points of the passed in line in the passed in
		// scene collection.
		// 
		internal static void ApplyCurrentLineStyle(LineAppearance currentLineApp, Primitive prim, IList scene)
		{
			Polyline prim_as_line = prim as Polyline;
			Polygon prim_as_polygon = prim as Polygon;

			// Get the datapoints in the line.
			//
			DataPoint[] points;

			if( prim_as_line != null )
			{
				prim_as_line.splineTension = currentLineApp.SplineTension;
				points = prim_as_line.points;
			}
			else if( prim_as_polygon != null )
			{
				prim_as_polygon.splineTension = currentLineApp.SplineTension;
				points = prim_as_polygon.DataPoints;
			}
			else
			{
				return;
			}


			// Area layers draw their own fill, so point markers are skipped for area polylines;
			// polygons always get them.
			if( !( prim.Layer is AreaLayer ) || prim_as_line == null ) //area doesnot need points on the line
			{
				PointSet pointSet;
			
                // If the IconAppearance has an Icon of None, then allow the PointSet to draw with the CharacterFont and Character we specified to it.
                if ( currentLineApp.IconAppearance.Icon == SymbolIcon.None )
				{
					pointSet = new PointSet(
						points,
						currentLineApp.IconAppearance.CharacterFont,
						currentLineApp.IconAppearance.Character );
				}
				else
				{
					SymbolIcon icon;
					SymbolIconSize size;

					if( currentLineApp.IconAppearance.Icon == SymbolIcon.Random )
					{
						// A random icon is picked from enum values 2 through 7, since Next
						// excludes its upper bound of 8.
						icon = (SymbolIcon)ChartCore.RANDOM.Next( 2, 8 );
					}
					else
					{
						icon = currentLineApp.IconAppearance.Icon;
					}

					if( currentLineApp.IconAppearance.IconSize == SymbolIconSize.Auto )
					{
						if( prim.Series != null )
						{
							int sizecount = prim.Series.GetPoints().Count;
					
							// Auto size is chosen from the series point count: under 6 gives
							// Large, 6 to 10 gives Medium, otherwise Small.
							if( sizecount < 6 )
							{
								size = SymbolIconSize.Large;
							}
							else if( sizecount < 11 )
							{
								size = SymbolIconSize.Medium;
							}
							else
							{
								size = SymbolIconSize.Small;
							}
						}
						else
						{
							size = SymbolIconSize.Medium;
						}
					}
					else
					{
						size = currentLineApp.IconAppearance.IconSize;
					}

					pointSet = new PointSet(points,icon, size );
				}

				if( currentLineApp.IconAppearance.PE != null && currentLineApp.IconAppearance.PE.ElementType != PaintElementType.None )
				{
					pointSet.PE = currentLineApp.IconAppearance.PE;
				}
				else
				{
					pointSet.PE = prim.PE;
				}
				scene.Add( pointSet );
			}
		}

		#endregion
		#region AddLineToScene

		protected virtual void AddLineToScene(Polyline line, int row, bool empty, SceneGraph scene)
		{
			AddLineToScene( line, row, empty, scene, null);
		}

		protected virtual void AddLineToScene(Polyline line, int row, bool empty, SceneGraph scene, ISeries series)
		{
			LineChartAppearance lineApp = GetAppearance() as LineChartAppearance;

			line.Row = row;
			line.Column = row;

			if( empty )
			{
				EmptyAppearance ep;
				if( lineApp.EmptyStyles.Count > 0 )
				{
					ep = lineApp.EmptyStyles[ row % lineApp.EmptyStyles.Count ];
					// Each empty style is recorded once, and only if it changes the line paint or
					// the points.
					if( !EmptyStylesUsed.Contains( ep ) )
					{
						if( ep.EnablePE || ep.EnablePoint )
							EmptyStylesUsed.Add( ep );
					}
				}
				else
				{
					ep = ChartComponent.GetChartAppearance( ChartAppearanceTypes.Empty ) as EmptyAppearance;
				}

				if( ep.EnablePE )
				{
					line.PE = ep.PE.Clone();
				}
				else
				{
					line.PE = GetPE( row, lineApp, line, line.DataPoint, series );
				}

				if( ep.EnableLineStyle )
				{
					line.lineStyle = ep.LineStyle.Clone();
				}
				else if( lineApp.LineAppearances.Count > 0 )
				{
					line.lineStyle = lineApp.LineAppearances[ row % lineApp.LineAppearances.Count ].LineStyle;
				}
				else
				{
					line.lineStyle = GetLineStyle( lineApp );
				}

				// Pass the line appearance for the row (if available) to the
				// ApplyCurrentLineStyle method.
				//
				if( lineApp.LineAppearances.Count > 0 )
				{
                    ApplyCurrentLineStyle((LineAppearance)lineApp.LineAppearances[row % lineApp.LineAppearances.Count], line, scene);
				}
				else if( lineApp is SplineChartAppearance )
				{
					line.splineTension = (float)((SplineChartAppearance)lineApp).SplineTension;
				}

				// If we are marking the line as empty, get all of the empty points and add them to their proper PointSet
				//
				ArrayList emptyPoints = new ArrayList();
					
				int i;
				// Only positions are copied into new points, so the empty point markers carry no
				// row, value or hit-test data.
				for( i = 0; i < line.points.Length; i++ )
				{
					if( line.points[ i ] != null && line.points[ i ].Empty )
					{
						DataPoint dp = new DataPoint( line.points[ i ].point );
						emptyPoints.Add( dp );
					}
				}

				if( ep.EnablePoint )
				{
					DataPoint[] points = new DataPoint[ emptyPoints.Count ];
					emptyPoints.CopyTo( points );

					PointSet pointSet = ep.GetPointSet( points );
						
					scene.Add( pointSet );
				}
			}
			else
			{
				line.PE = GetPE( row, lineApp, line, line.DataPoint, series );

				if( lineApp.LineAppearances.Count > 0 )
				{
					LineAppearance currentLineApp = lineApp.LineAppearances[ row % lineApp.LineAppearances.Count ];

					line.lineStyle = currentLineApp.LineStyle;

                    ApplyCurrentLineStyle(currentLineApp, line, scene);
				}
				else
				{
					line.lineStyle = this.GetLineStyle(lineApp);
					line.splineTension = splineTension;
				}
			}

			line.Caps  = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
			line.Chart = ChartType.LineChart;
			line.Path = Path;
			// Set the Chart property of the primitive.
			// 
			line.Chart = this.ChartCore.ChartType;

			line.Layer = this;

			line.HighLightLine = lineApp.HighLightLines;

			// finaly add our Polyline to the scene
			scene.Add(line);
		}

		#endregion

		#region RenderPointsToScene

		/// <summary>
		/// Renders the points to scene.
		/// </summary>
		/// <param name="scene">Scene.</param>
		/// <param name="pointsForLineUnderConstruction">Points for line under construction.</param>
		/// <param name="row">Row.</param>
		protected virtual void RenderPointsToScene( LineChartAppearance lineApp, 
													SceneGraph scene,
													PrimitiveCollection pointsForLineUnderConstruction, 
													int row, 
													int baseLineDataMapped )
		{
			RenderPointsToScene( lineApp, scene, pointsForLineUnderConstruction, row, baseLineDataMapped, null );
		}

		// This method overload takes the series into account so we can pass it on to any DataPoints created here.
		/// <summary>
		/// Renders the points to scene.
		/// </summary>
		/// <param name="scene">Scene.</param>
		/// <param name="pointsForLineUnderConstruction">Points for line under construction.</param>
		/// <param name="row">Row.</param>
		protected virtual void RenderPointsToScene( LineChartAppearance lineApp, 
													SceneGraph scene,
													PrimitiveCollection pointsForLineUnderConstruction, 
													int row, 
													int baseLineDataMapped,
													ISeries series )
		{
			if (pointsForLineUnderConstruction.Count>0)
			{
				// Retrieve the first point from the series to be assigned to the lines created here.
				IDataPoint associatedPoint = null;
				if ( series != null )
				{
					IProvideDataPoints pointsForSeries = series.GetPoints();
					if ( pointsForSeries != null && pointsForSeries.Count > 0 )
					{
						associatedPoint = pointsForSeries[ 0 ];
					}
				}

				DataPoint[] points = (DataPoint[])pointsForLineUnderConstruction.ToArray( typeof( DataPoint ) );
				bool hybrid;

				if( ChartCore.ChartType == ChartType.ScatterLineChart ||
					ChartCore.ChartType == ChartType.ColumnLineChart )
				{
					hybrid = true;
				}
				else
				{
					hybrid = false;
				}

				IAdvanceAxis x = (IAdvanceAxis)( hybrid ? Grid["X2"] : Grid["X"] );

				bool isspline = this is SplineLayer;

				PointsVisibilityFilter filter =
					new PointsVisibilityFilter( points, x, isspline );

				// Retrieve the visible data points 
				points = filter.GetVisiblePoints( );

				LineStyle ls = new LineStyle( lineApp.StartStyle, lineApp.EndStyle, lineApp.DrawStyle );
				ls.MidPointAnchors = lineApp.MidPointAnchors;

				int pointsTotal = 0,arraycount = 0;
				ArrayList pointsList = new ArrayList();
				// Loop through the visible points, creating a new column for
				// each sequences of empty and non-empty pounts
				while (pointsTotal < points.Length)
				{
					PrimitiveCollection pointArray = new PrimitiveCollection();
					pointsList.Add(pointArray);

					bool empty = points[ pointsTotal ].Empty;
					bool end = false;
					while (!end)
					{
						// Loop thorugh pints until the empty flag is
						// different on the next point or we are at the end
						// of the points
						if (pointsTotal == points.Length - 1 ||
							points[pointsTotal].Empty != points[pointsTotal+1].Empty)
							end = true;
						pointArray.Add( points[ pointsTotal ] );
						pointsTotal++;
					}

					// If the point is empty, add in the endpoints
					if (empty)
					{
						// The first run has no earlier point, so an empty run at the very start
						// gets no leading endpoint.
						if (arraycount > 0)
						{
							int previndex = pointsForLineUnderConstruction.IndexOf(pointArray[0]) - 1;
							// just handle the existing series
							previndex -= filter.StartIndex;
							// Maps the point just before this empty run back into the visible
							// array: its index in the full collection minus the filter's start
							// offset, so the empty segment starts at the last real point.
							pointArray.Insert(0, points[previndex]);
						}
						// A trailing endpoint is added only when a non-empty point follows; an
						// empty run at the end stays open on the right.
						if (pointsTotal < points.Length)
						{
							pointArray.Add(points[pointsTotal]);
						}
						
						
					}

					DataPoint[] dp = new DataPoint[pointArray.Count];
					pointArray.CopyTo( dp );

					// Don't add lines  with just 1 point.
					// 
					if ( 1 != pointArray.Count )
					{
						Polyline tmp = new Polyline( dp );

						tmp.Series = series;
						tmp.DataPoint = associatedPoint;

						this.AddLineToScene( tmp, row, empty, scene, series );
					}

					arraycount++;
				}
				// Clearing here matters for the DontPlot path, which calls this mid-row; the
				// points already drawn must not be drawn again when the row finishes.
				pointsForLineUnderConstruction.Clear( );
			}

		}

		#endregion RenderPointsToScene

		#region putText

		/// <summary>
		/// Creates a primitive Text and sets its properties based on the supplied DataPoint, which contains 
		/// the text as well as the point for placement.  Will apply text information based on the specific layer.  Should 
		/// be overriden in inheriting layers to expand Text parameters.
		/// </summary>
		/// <param name="b1"></param>
		/// <param name="scene"></param>
		/// <param name="chartTextAppearance"></param>
		protected internal override void putText(DataPoint b1, SceneGraph scene, ChartTextAppearance chartTextAppearance)
		{
			base.putText( b1, scene, chartTextAppearance );

			String fs = chartTextAppearance.ItemFormatString;
			// DATA_VALUE and ITEM_LABEL must be set before the keywords in the format string are
			// replaced.
			ChartCore.Environment[ "DATA_VALUE" ] = b1.Value;
			if ( null != b1.DataPoint )
				ChartCore.Environment[ "ITEM_LABEL" ] = b1.DataPoint.Label;
			String sFinal = Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords( Core.Environment, fs );
			
			LabelStyle labelStyle = new LabelStyle();
			labelStyle.ClipText = false;
			labelStyle.Font = chartTextAppearance.ChartTextFont;
			labelStyle.FontColor = chartTextAppearance.FontColor;
			labelStyle.VerticalAlign = chartTextAppearance.VerticalAlign;
			labelStyle.HorizontalAlign = chartTextAppearance.HorizontalAlign;

			Text text = new Text( b1.point, sFinal, labelStyle );
		
			scene.Add( text );
		}

		#endregion

		#region ValidateDataForChart
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();

			if( this.Stacked )
			{
				// only positive or only negative values
				double min_value = this.data.GetDataMin();
				double max_value = this.data.GetDataMax();

				if ( !( min_value >= 0 && max_value >= 0 ) &&
					!( min_value <= 0 && max_value <= 0 ) )
				{
					this.dataIsValid = false;
				}
			}

			LineChartAppearance lineApp = GetAppearance() as LineChartAppearance;

			if (lineApp != null && !lineApp.TreatDateTimeAsString)
			{
				Infragistics.UltraChart.Data.Series.SeriesCollection seriesCollection = this.ChartData as Infragistics.UltraChart.Data.Series.SeriesCollection;
				if (seriesCollection != null)
				{
					// If using SeriesCollection Data, determine if any of the series is NumericTimeSeries type.

					bool foundNumTimeSeries = false;

					foreach (ISeries iSeries in seriesCollection)
				    {
						if (iSeries is NumericTimeSeries)
							foundNumTimeSeries = true;
					}

					// When DateTime is not treated as string, series data must include at least
					// one NumericTimeSeries; this only clears validity and never sets it.
					this.dataIsValid = this.dataIsValid && foundNumTimeSeries;
				}
				else if (this.ChartData != null)
				{
					int count = ChartData.GetColumnCount();

					bool foundTimeColumn = false;

					for (int i = 0; i < count; ++i)
					{
						// In table data, one column label that parses as a DateTime is enough to
						// keep the data valid.
						if (Infragistics.UltraChart.Data.Util.DateTimeFromObject(ChartData.GetColumnLabel(i)) != DateTime.MinValue)
						{
							foundTimeColumn = true;
							break;
						}
					}

					if (!foundTimeColumn)
						this.dataIsValid = false;
				}
			}
		}
		#endregion
	}
}
