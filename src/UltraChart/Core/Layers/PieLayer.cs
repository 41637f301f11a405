namespace Infragistics.UltraChart.Core.Layers
{
	using Infragistics.UltraChart.Core;
	using Infragistics.UltraChart.Core.ColorModel;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	public class PieLayer : ChartLayer, IPointsInOthers
	{
		private NumericDataPoint _OthersPoint;

		// Labels collected while rendering; they are positioned and drawn
		// together once all rings have been rendered.
		//
		private ArrayList pieLabelList = new ArrayList();
		private int sliceCount;
		
		private ArrayList othersArrayList = new ArrayList();
		private Font fontDef = null;
		protected double othersCumulativeTotal;
		
		private double totalVal;

		private NumericDataPoint OthersPoint
		{
			get
			{
				return _OthersPoint;
			}
			set
			{
				_OthersPoint = value;
			}
		}

		#region IPointsInOthers Interface Implementation

		IDataPoint IPointsInOthers.OthersPoint
		{
			get
			{
				return this.OthersPoint;
			}
			set
			{
				this.OthersPoint = value as NumericDataPoint;
			}
		}

		IList IPointsInOthers.PointsInOthers
		{
			get
			{
				return this.PointsInOthersWedge;
			}
		}
		#endregion //IPointsInOthers Interface Implementation

		/// <summary>
		/// The point groups in the Others slice.
		/// </summary>
		private ArrayList _PointsInOthersWedge = new ArrayList();

		#region PointsInOthersWedge

		/// <summary>
		/// Returns the list of points in the Others Group.
		/// </summary>
		public ArrayList PointsInOthersWedge
		{
			get
			{
				return this._PointsInOthersWedge;
			}
		} // PointsInOthersWedge
		#endregion

		protected int innerRadius;
		public PieLayer(IChartComponent component, ChartCore chartcore) : base(component, chartcore)
		{
		}

		public override ChartAppearance GetAppearance()
		{
			ChartAppearance appearance = base.GetAppearance();
			if (appearance != null)
				return appearance;

			return component.GetChartAppearance(ChartAppearanceTypes.Pie);
		}

		public override void SetData(IChartData data)
		{
			base.SetData(data);
			sliceCount = -1;
		}

		/// <summary>
		/// Renders one ring for column col. Slices whose share is at or below OthersCategoryPercent
		/// are pooled into one Others wedge placed after the visible slices. Labels are only queued
		/// here and drawn later by DrawLabels. The method writes ChartCore.Environment keys, so the
		/// format strings read values set for the current slice.
		/// </summary>
		private void RenderRing(int col, int outerRadius, int innerRadius, int totalRadius, PieChartAppearance pieApp, Point center, IList breakAwayFlag, IChartDataFilter filter, double minVisible, double maxVisible, bool useMinMax, SceneGraph scene)
		{
			int rowCount = 0;
			double cumulative = 0;
			SeriesCollection series = data as SeriesCollection;
			ISeries lineSeries = null;
			NumericSeries newSeries = null;
			IProvideDataPoints pointProvider = null;

			// With a SeriesCollection, rows come from the series points; with other data, rows come
			// from the data. Both paths total absolute values.
			if (series != null && series.Count > 0)
			{
				if ( pieApp.Concentric )
					lineSeries = series [col];
				else
					lineSeries = series [0];

				if (null != lineSeries)
				{
					pointProvider = lineSeries.GetPoints();

					// Iterate over all the data points and accumulate the cumulative value.
					//
					for (int i = 0; i < pointProvider.Count; i++)
					{
						NumericDataPoint dataPoint = pointProvider[i] as NumericDataPoint;

						if ( null != dataPoint )
						{
							rowCount ++;
							cumulative += Math.Abs(dataPoint.Value);
						}
					}

					// Set the linear color model items count to the number of data points.
					//
					LinearColorModel linearCM = this.ChartColorModel as LinearColorModel;
					if ( null != linearCM )
						linearCM.ItemCount = rowCount;
				}
			}
			else
			{
				rowCount = data.GetRowCount();

				for (int j = 0; j < rowCount; j++)
				{
					cumulative = cumulative + Math.Abs(data.GetValue(j, col));
				}
				newSeries = new NumericSeries();
			}

			// An all-zero column has no angles to split, and dividing by it would give NaN, so
			// only a "0.0" label is queued.
			if (cumulative == 0 )
			{
				AddTextLabelsToScene (scene, "0.0", pieApp, center, 0, 0);
				return;
			}
			
			// Set the appropriate LabelRenderLocation setting before each call to the 
			// GetDisplayText so format keywords like PercentValue get evaluated for each ring.
			//
			ChartCore.Environment[ "LABEL_RENDER_LOCATION" ] = LabelRenderLocation.ChartLayer; 

			//Environment for format string
			ChartCore.Environment["DATA_COLUMN"] = col;

			double theta = Geometry.DegreeToRadian(pieApp.StartAngle);
			double theta2 = 0;
			bool breakSlice = pieApp.BreakAllSlices || pieApp.BreakOthersSlice || pieApp.BreakAlternatingSlices || ( breakAwayFlag != null ? breakAwayFlag.Count > 0 : false );
			othersCumulativeTotal = 0;

			othersArrayList.Clear();
			this.PointsInOthersWedge.Clear();

			// Others slices never set their own break flag, so their entries stay false.
			bool[] breakArray = new bool[rowCount];
			bool isDoughnut = this is DoughnutLayer;

			PrimitiveCollection wedges = new PrimitiveCollection();

			int row;
			for (row = 0; row < rowCount; row++)
			{
				// Added the DataRow context key value pair to identify this primitive.
				// 
				ChartCore.Environment[ "DATA_ROW" ] = row;

				NumericDataPoint point = null;

				if ( null != pointProvider && pointProvider.Count > row && null != pointProvider[row] )
					point = pointProvider[row] as NumericDataPoint;

				if ( null == point )
				{
					point = new NumericDataPoint( );
					point.Value = data.GetValue( row, col );

					object rowLabelObj = data.GetRowLabel( row );
					if ( null != rowLabelObj )
						point.Label = rowLabelObj.ToString( );
				}

				// we need to keep track of the total of the data
				// points in case the pie is partial
				//
				if (point.Value != 0)
				{
					ChartCore.Environment[ "DATA_VALUE" ] = point.Value;
					ChartCore.Environment[ "ITEM_LABEL" ] = point.Label;
					ChartCore.Environment[ "PERCENT_VALUE" ] = Math.Abs( point.Value ) * 100 / cumulative;

					// totalVal is reset only in FillSceneGraph, so it adds up over every ring.
					totalVal += point.Value;

					int realRow;
					if ( null != filter )
						realRow = filter.GetRealRowNumber( row );
					else
						realRow = row;

					// Do Others calculation here
					//
					// PercentValue calculated for each data point group
					//
					double percentValue = Math.Abs( point.Value ) * 100 / cumulative;

					// With OthersCategoryPercent at 0, a slice never goes to Others unless its
					// percent is 0 or less.
					if ( percentValue <= pieApp.OthersCategoryPercent )
					{
						this.othersArrayList.Add( Math.Abs( point.Value ) );

						this.PointsInOthersWedge.Add( point );

						this.othersCumulativeTotal += Math.Abs( point.Value );

						// Add the points that fall in the others category to the new series.
						if ( null != newSeries )
							newSeries.Points.Add( point );
					}
					else
					{
						// Maps the slice value onto [0, 2π] in proportion to the total. For
						// example, 25 out of 100 gives π/2.
						double theta1 = Axis.dataToAngleLinear(0, cumulative, 0, 2 * Math.PI, Math.Abs(point.Value));
						Point wedgeCenter = new Point(center.X, center.Y);

						// the offset is to hide the inner layer to be seen from around the corners
						int outerWedgeRadius = outerRadius;
						int totalWedgeRadius = totalRadius;
						
						if ( breakSlice )
						{
							// When any slice may break away, every wedge is shrunk by the break
							// distance so broken slices still fit inside the bounds. The shrink
							// uses outerRadius for both values so they move by the same amount.
							outerWedgeRadius = outerRadius - (int)( (double)pieApp.BreakDistancePercentage * outerRadius / 100.0 );
							totalWedgeRadius = totalRadius - (int)( (double)pieApp.BreakDistancePercentage * outerRadius / 100.0 );
						}
						
						breakArray[ row ] = pieApp.BreakAllSlices || 
							( pieApp.BreakAlternatingSlices && ( row % 2 == 0 ) ) ||
							( null != breakAwayFlag && breakAwayFlag.Count > 0 && breakAwayFlag.Contains( realRow ) );

						if ( breakArray[row] )
							wedgeCenter = Geometry.AngularToCartesian(center, pieApp.BreakDistancePercentage, theta + theta1 / 2);

						float start, sweep;
						
						// When the value is equal to the cumulative value draw the full circle
						// instead of just a part of circle.
						//
						if ( point.Value == cumulative )
						{
							start = 0;
							sweep = 360;
						}
						else
						{
							start = (float)Geometry.RadianToDegree(theta );
							sweep = (float)Geometry.RadianToDegree(theta1);
						}

						Wedge wedge = new Wedge(wedgeCenter, outerWedgeRadius, start, sweep);
						// The inner radius is clamped to [0, Radius-1] so a doughnut hole can
						// never swallow the wedge.
						wedge.RadiusInner = Math.Max( Math.Min( innerRadius, wedge.Radius - 1 ), 0 );
						
						// Added the DataRow context key value pair to identify this primitive.
						// 
						this.ChartCore.Environment[ "DATA_ROW" ] = wedge.Row = row;
						this.ChartCore.Environment[ "DATA_COLUMN" ] = wedge.Column = col;

						wedge.PE = GetPE(wedge, point, lineSeries, this.ChartCore.ChartType == ChartType.Composite);

						// When no series was supplied, use the series built from the data;
						// otherwise use the series provided by the user.
						//
						if ( null != newSeries )
						{
							newSeries.Points.Add( point );
							wedge.Series = newSeries;
						}
						else
							wedge.Series = lineSeries;

						wedge.DataPoint = point;
						wedge.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
						if (isDoughnut)
							wedge.Chart = ChartType.DoughnutChart;
						else
							wedge.Chart = ChartType.PieChart;

						wedge.Layer = this;
						wedge.Value = point.Value;
						wedge.Path = Path;

						if (useMinMax)
						{
							// theta2 is never changed from 0, so these checks test only whether 0
							// lies within [minVisible, maxVisible].
							if (( minVisible <= theta2 ) && (maxVisible >= theta2))
							{
								scene.Add(wedge);
								wedges.Add(wedge);
							}
						}
						else
						{
							scene.Add(wedge);
							wedges.Add(wedge);
						}

						for ( int textCounter = 0; textCounter < pieApp.ChartText.Count; textCounter++ )
						{
							if ( pieApp.ChartText[textCounter].Match( wedge.Row, -2) &&
								pieApp.ChartText[textCounter].Visible )
							{
								// The percentage is calculated from the values present in the wedge's
								// data point rather than the filtered data.
								//
								putText( wedge, scene,  pieApp.ChartText[textCounter], percentValue );
							}
						}

						ChartCore.Environment[ "LABEL_RENDER_LOCATION" ] = LabelRenderLocation.ChartLayer; 

						if ( pieApp.Labels.Format != PieLabelFormat.None )
						{
							ChartCore.Environment["DATA_VALUE"] = point.Value;
							// Percent is stored on the wedge and in the environment before the
							// format string is expanded.
							wedge.Percent = ChartCore.Environment["PERCENT_VALUE"] = percentValue;
							string tempLabel = LabelFormatter.replaceKeywords(this.Core.Environment, pieApp.Labels.FormatString);

							if (useMinMax)
							{
								if (( minVisible <= theta2 ) && (maxVisible >= theta2))
								{
									AddTextLabelsToScene (scene,tempLabel,pieApp, center, totalWedgeRadius, innerRadius, outerRadius, theta + theta1 /2, breakArray[row]);
								}
							}
							else
							{
								AddTextLabelsToScene (scene,tempLabel,pieApp, center, totalWedgeRadius, innerRadius, outerRadius, theta + theta1 /2, breakArray[row]);
							}
						}

						theta += theta1;
					}
				}
			}

			//this appends others slice data to slice object
			if ( othersCumulativeTotal > 0 && pieApp.OthersCategoryPercent > 0 )
			{
				double percentValue = Math.Abs( othersCumulativeTotal ) * 100 / cumulative;

				double theta1 = Axis.dataToAngleLinear(0, cumulative, 0, 2 * Math.PI, Math.Abs(othersCumulativeTotal));
				Point wedgeCenter = new Point(center.X, center.Y);


				// the offset is to hide the inner layer to be seen from around the the corners
				int outerWedgeRadius = outerRadius;
				int totalWedgeRadius = totalRadius;

				if ( breakSlice )
				{
					outerWedgeRadius = outerRadius - (int)( (double)pieApp.BreakDistancePercentage * outerRadius / 100.0 );
					totalWedgeRadius = totalRadius - (int)( (double)pieApp.BreakDistancePercentage * outerRadius / 100.0 );
				}

				if (( pieApp.BreakAllSlices || pieApp.BreakOthersSlice ) )
					wedgeCenter = Geometry.AngularToCartesian(center, pieApp.BreakDistancePercentage, theta + theta1 / 2);


				Wedge wedge = new Wedge(wedgeCenter, outerWedgeRadius, (float)Geometry.RadianToDegree(theta), (float)Geometry.RadianToDegree(theta1));

				// Since we're adding an item to the Tags collection, create it if it's null.
				//
				if( wedge.Tags == null )
					wedge.Tags = new System.Collections.Hashtable( );
				// The pooled values are copied, so clearing othersArrayList on the next ring does
				// not change this wedge's list.
				wedge.Tags[ "OthersList" ] = new ArrayList(this.othersArrayList);

				wedge.RadiusInner = Math.Max( Math.Min( innerRadius, wedge.Radius - 1 ), 0 );

				Color wedgeColor;
				if ( null != lineSeries )
				{
					// With a CustomColorModel and a negative column, rowCount is used as the
					// colour index instead.
					if ( ChartColorModel is CustomColorModel && col < 0 )
						col = rowCount;

					wedgeColor = ChartColorModel.getFillColor( lineSeries.GetPoints( ).Count, col, theta2); 
				}
				else if ( ChartColorModel is SimpleColorModel && ((SimpleColorModel)ChartColorModel).GetColorByRow() )
					wedgeColor = ChartColorModel.getFillColor( data.GetRowCount(), col, theta2);
				else
					wedgeColor = ChartColorModel.getFillColor( col, data.GetColumnCount(), theta2); 

				wedge.PE.Fill = wedgeColor;
				wedge.PE.FillOpacity = wedgeColor.A;

				// Environment for format string
				this.ChartCore.Environment[ "DATA_ROW" ] = wedge.Row = rowCount;
				this.ChartCore.Environment[ "DATA_COLUMN" ] = wedge.Column = col;
				this.ChartCore.Environment[ "ITEM_LABEL" ] = pieApp.OthersCategoryText;

				wedge.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
				if (isDoughnut)
					wedge.Chart = ChartType.DoughnutChart;
				else
					wedge.Chart = ChartType.PieChart;


				wedge.Layer = this;
				wedge.Value = othersCumulativeTotal;
				wedge.Path = Path;

				if (useMinMax)
				{
					if (( minVisible <= theta2 ) && (maxVisible >= theta2))
					{
						scene.Add(wedge);
						wedges.Add(wedge);
					}
				}
				else
				{
					scene.Add(wedge);
					wedges.Add(wedge);
				}

				for ( int textCounter = 0; textCounter < pieApp.ChartText.Count; textCounter++ )
				{
					if ( pieApp.ChartText[textCounter].Match(wedge.Row, -2) &&
						pieApp.ChartText[textCounter].Visible )
					{
						putText( wedge, scene, pieApp.ChartText[textCounter], percentValue );
					}
				}


				// if row value goes out of the color model increment the row value
				// so that it gets
				rowCount++;

				ChartCore.Environment[ "LABEL_RENDER_LOCATION" ] = LabelRenderLocation.ChartLayer; 

				if ( pieApp.Labels.Format != PieLabelFormat.None )
				{
					this.ChartCore.Environment[ "ITEM_LABEL" ] = pieApp.OthersCategoryText;
					ChartCore.Environment["DATA_VALUE"] = this.othersCumulativeTotal;
					wedge.Percent = this.ChartCore.Environment[ "PERCENT_VALUE" ] = percentValue;

					OthersPoint = new NumericDataPoint( );
					OthersPoint.Value = othersCumulativeTotal;

					wedge.DataPoint = OthersPoint;

					// When no series was supplied, use the series built from the data;
					// otherwise use the series provided by the user.
					//
					if ( null != newSeries )
						wedge.Series = newSeries;
					else
						wedge.Series = lineSeries;


					String newLabel = LabelFormatter.replaceKeywords(this.Core.Environment, pieApp.Labels.FormatString);

					// An empty expansion falls back to a resource string so the Others slice still
					// has a label.
					if (newLabel.Length < 1)
					{
						newLabel = SR.GetString("SR_1019");
					}

					// Take into account the break slice settings.
					//
					if ( useMinMax )
					{
						if ( ( minVisible <= theta2 ) && ( maxVisible >= theta2 ) )
							AddTextLabelsToScene (scene, newLabel, pieApp, center, totalWedgeRadius, innerRadius, outerRadius, theta + theta1 /2, ( null != breakArray && breakArray.Length > row ) ? breakArray[row] : false );
					}
					else
					{
						AddTextLabelsToScene (scene, newLabel, pieApp, center, totalWedgeRadius, innerRadius, outerRadius, theta + theta1 /2 , ( null != breakArray && breakArray.Length > row ) ? breakArray[row] : false );
					}
				}

				theta += theta1;
			}

			sliceCount += wedges.Count;

			// We don't want to raise primitive click events for the cloned wedges since
			// they are treated as part of the original wedge and only support hit-testing.
			//
			if ( null != ChartComponent && RenderingType.Svg == ChartComponent.RenderingType )
			{
				foreach ( Wedge wedge in wedges )
				{
					Wedge hitTestWedge = new Wedge( wedge.Center, wedge.Radius, wedge.startAngle, wedge.angleSweep, wedge.lineStyle );
					hitTestWedge.RadiusInner = Math.Max( Math.Min( this.innerRadius, hitTestWedge.Radius - 1 ), 0 );
					hitTestWedge.PE.Stroke = wedge.PE.Stroke;
					hitTestWedge.PE.StrokeOpacity = wedge.PE.StrokeOpacity;
					hitTestWedge.PE.Fill = Color.Transparent;
					hitTestWedge.PE.FillOpacity = 0;
					hitTestWedge.Row = wedge.Row;
					hitTestWedge.Column = wedge.Column;
					hitTestWedge.Caps = PCaps.SkinStrokeOnly;
					scene.Add( hitTestWedge );
				}
			}
		}

		/// <summary>
		/// Returns a copy of the base paint element with an inset stroke alignment,
		/// so the paint element stored in the chart's cache is not modified.
		/// </summary>
		/// <param name="prim"></param>
		/// <param name="point"></param>
		/// <param name="series"></param>
		/// <param name="swapRowsAndColumns"></param>
		/// <returns></returns>
		public override PaintElement GetPE( Primitive prim, IDataPoint point, ISeries series, bool swapRowsAndColumns )
		{
			PaintElement pe = base.GetPE( prim, point, series, swapRowsAndColumns );
					
			// Since we're modifying the paint element, we need to clone it. Otherwise we will be modifying
			// the paint element that is stored in the chart's cache.
			//
			pe = pe.Clone( );

			pe.StrokeAlignment = PenAlignment.Inset;

			return pe;
		}

		/// <summary>
		/// Chooses the column to chart. With a filter, -1 gives the first numeric column, or -1 if
		/// there is none, and any other value is mapped to its filtered index and clamped to at
		/// least 0. Demo data always uses -1.
		/// </summary>
		internal static int GetPieColumnIndex( IChartData data, int columnIndexSetting )
		{
			IChartDataFilter filter = data as IChartDataFilter;

			if ( null != filter )
			{
				// When the ColumnIndex is -1 we chart the first numeric column.
				//
				if ( -1 == columnIndexSetting )
				{
					for ( int i = 0; i < data.GetColumnCount( ); i++ )
					{
						if ( data.IsColumnNumeric( i ) )
							return i;
					}

					return columnIndexSetting;
				}
									
				return Math.Max( 0, filter.GetFilteredColumnNumber( columnIndexSetting ) );
			}
			
			if ( data is ChartDemoData )
				return -1;
			
			return columnIndexSetting;
		}

		/// <summary>
		/// Finds the pie centre and radius, then renders either one ring or one ring per column or
		/// series, then places every queued label. The label list and totalVal are reset first
		/// because each ring adds to them.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			Point center = new Point(outerBounds.X + outerBounds.Width / 2, outerBounds.Y + outerBounds.Height / 2);
			
			// Reinitialize the label list.
			//
			pieLabelList.Clear( );

			totalVal = 0;

			base.FillSceneGraph(scene);
			DataAppearance dataApp = ( DataAppearance )component.GetChartAppearance(ChartAppearanceTypes.Data);
			double minVisible = dataApp.MinValue;
			double maxVisible = dataApp.MaxValue;

			bool useMinMax = dataApp.UseMinMax;

			PieChartAppearance pieApp = (PieChartAppearance)GetAppearance();
			sliceCount = 0;
			IList breakAwayFlag;
			breakAwayFlag = pieApp.GetOnlyExplicitlyBrokenSlices();
			
			IChartDataFilter filter = ChartData as IChartDataFilter;
			int col = GetPieColumnIndex(ChartData, pieApp.ColumnIndex);

			int margins = 15;
			// we care about the min not the max
			int bounds = (Math.Min(outerBounds.Width, outerBounds.Height) / 2) - (((pieApp.Labels.Visible) ? margins : 0)); 
			
			bounds = bounds * pieApp.RadiusFactor / 100;

			if (pieApp.Concentric)
			{
				// Draw concentric rings.

				int innerRadiusPixels = (int)( bounds * ( this.innerRadius / 100.0 ) );
				int ringArea = bounds - innerRadiusPixels;

				SeriesCollection seriesCollection = data as SeriesCollection;
				int numOfColumns;
				int totalCount;

				if ( null != seriesCollection )
				{
					// Series data always starts at the first series, no matter the ColumnIndex.
					col = 0;
					numOfColumns = seriesCollection.Count;
					totalCount = numOfColumns;
				}
				else
				{
					numOfColumns = data.GetColumnCount( );
					totalCount = numOfColumns - col;
				}

				if ( 0 == totalCount )
					return;

				// ringArea / totalCount is integer division, so the remainder is lost before the
				// spacing split. For example, 108 / 5 gives 21, not 21.6.
				double ringWidthTemp = ringArea / totalCount;
				double spacingWidth = ringWidthTemp * pieApp.ConcentricSpacing;
				double ringWidth = ( ringArea - spacingWidth * totalCount ) / totalCount;

				// loop through columns drawing rings as we go
				int counter = 0;
				while ( col < numOfColumns )
				{
					int outerRadius = (int)( bounds - counter * ringWidth - counter * spacingWidth );
					int innerRadius = (int)( bounds - ( counter + 1 ) * ringWidth - counter * spacingWidth );

					// The innermost ring reaches down to the hole so rounding does not leave a
					// gap.
					if ( col == numOfColumns - 1 )
						innerRadius = (int)(bounds * ( this.innerRadius / 100.0 ));

					RenderRing( col, outerRadius, innerRadius, bounds, pieApp, center, breakAwayFlag, filter, minVisible, maxVisible, useMinMax, scene );
					col++;
					counter++;
				}
			}
			else
			{
				// In the single-ring case, the innerRadius field is a percentage of the radius.
				RenderRing(col, bounds, (int)(bounds * ( innerRadius / 100.0 )), bounds, pieApp, center, breakAwayFlag, filter, minVisible, maxVisible, useMinMax, scene );
			}

			DrawLabels();
		}

		// Takes in the percentage value as parameter instead of calculating it inside.
		//
		private void putText(Wedge b1, SceneGraph scene, ChartTextAppearance chartTextAppearance, double dataPercentage )
		{
			String dataItemStr = chartTextAppearance.ItemFormatString;

			ChartCore.Environment[ "DATA_VALUE" ] = b1.Value;
			ChartCore.Environment[ "PERCENT_VALUE" ] = dataPercentage;

			String returnStr = LabelFormatter.replaceKeywords( this.Core.Environment, dataItemStr );

			LabelStyle labelStyle = new LabelStyle();
			labelStyle.Font = chartTextAppearance.ChartTextFont;
			labelStyle.FontColor = chartTextAppearance.FontColor;
			labelStyle.VerticalAlign = chartTextAppearance.VerticalAlign;
			labelStyle.HorizontalAlign = chartTextAppearance.HorizontalAlign;

			 
			// The text sits along the mid-angle at PositionFromRadius percent of (inner + outer
			// radius). For example, radii of 0 and 100 with 50 give 50 px.
			Point offsetCenter = Geometry.AngularToCartesian(b1.Center, (b1.RadiusInner + b1.Radius) * chartTextAppearance.PositionFromRadius / 100, 
				Geometry.DegreeToRadian(b1.startAngle + b1.angleSweep / 2));

			Text text = new Text(offsetCenter, returnStr, labelStyle);

			scene.Add(text);
		}

		/// <summary>
		/// Rounds the degrees to two places, then wraps the result into [0, 360]. An exact 360 is
		/// kept as 360.
		/// </summary>
		public double RadianToDegree(double theta)
		{
			double degrees;

			//converts radians to degrees and rounds it to two decimal places
			degrees = Math.Round((theta * 180) / Math.PI, 2);

			//take away any extra full circles
			while (degrees > 360)
				degrees = degrees - 360;
			while (degrees < 0)
				degrees = degrees + 360;
			return degrees;
		}

		[Obsolete("Please use Infragistics.UltraChart.Core.Util.Geometry.DegreeToRadian instead.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double DegreeToRadian(double degree)
		{
			return Geometry.DegreeToRadian( degree );
		}
		
		protected void AddTextLabelsToScene (
			SceneGraph scene, 
			string labelStr, 
			PieChartAppearance pieApp, 
			Point center, 
			int radius, 
			double theta)
		{
			AddTextLabelsToScene( scene, labelStr, pieApp, center, radius, radius, radius, theta );
		}
		
		private void AddTextLabelsToScene (
			SceneGraph scene, 
			string labelStr, 
			PieChartAppearance pieApp, 
			Point center,
			int completeRadius, 
			int innerRadius, 
			int outerRadius, 
			double theta)
		{
			AddTextLabelsToScene( scene, labelStr, pieApp, center, completeRadius, innerRadius, outerRadius, theta, false );
		}
		
		// Whenever a slice is broken away, the label placement takes the break
		// away into account so labels don't overflow the chart or overlap the bar.
		//
		private void AddTextLabelsToScene (
			SceneGraph scene, 
			string labelStr, 
			PieChartAppearance pieApp, 
			Point center,
			int completeRadius, 
			int innerRadius, 
			int outerRadius, 
			double theta,
			bool breakSlice )
		{
			AddTextLabelsToSceneList( scene, labelStr, pieApp, center, completeRadius, innerRadius, outerRadius, theta, breakSlice );
		}

		// Takes the existing bounds of the other labels into account so labels don't get positioned
		// over each other.
		//
		private void AddTextLabels(Rectangle bounds, 
			SceneGraph scene, 
			string labelStr,
			PieChartAppearance pieApp, 
			Point center,
			int completeRadius, 
			int innerRadius, 
			int outerRadius, 
			double theta,
			bool breakSlice )
		{
			// Moves the rectangle back inside OuterBound on each axis without changing its size.
			// For example, a box that ends 5 px past the right edge moves left 5 px.
			bounds.Offset( Math.Max( OuterBound.Left - bounds.Left, 0 ) - Math.Max( bounds.Right - OuterBound.Right, 0 ),
				Math.Max( OuterBound.Top - bounds.Top, 0 ) - Math.Max( bounds.Bottom - OuterBound.Bottom, 0 ) );

			LabelStyle lblStyle = new LabelStyle();
			lblStyle.Font = this.fontDef;
			lblStyle.FontColor = pieApp.Labels.FontColor;
			lblStyle.HorizontalAlign = StringAlignment.Center;

			Text text = new Text(bounds, labelStr, lblStyle);

			if ( pieApp.Labels.LeaderLinesVisible )
			{
				int segLengthToUse = ( outerRadius + innerRadius ) / 2;

				// Calculate the radius of the other end of leader line to end outside the
				// broken slice.
				//
				if ( breakSlice )
				{
					// BreakDistancePercentage is added here as pixels, but elsewhere it is used as
					// a percentage of the radius.
					segLengthToUse += pieApp.BreakDistancePercentage;
					completeRadius += pieApp.BreakDistancePercentage;
				}

				double [ ] distances = new double[4];

				distances[0] = Math.Sqrt( Math.Pow( center.X - bounds.Left, 2 ) + Math.Pow( center.Y - bounds.Top, 2 ) );
				distances[1] = Math.Sqrt( Math.Pow( center.X - bounds.Right, 2 ) + Math.Pow( center.Y - bounds.Top, 2 ) );
				distances[2] = Math.Sqrt( Math.Pow( center.X - bounds.Right, 2 ) + Math.Pow( center.Y - bounds.Bottom, 2 ) );
				distances[3] = Math.Sqrt( Math.Pow( center.X - bounds.Left, 2 ) + Math.Pow( center.Y - bounds.Bottom, 2 ) );

				double shortest = Double.MaxValue;
				int shortestIndex = 0;

				for ( int i = 0; i < distances.Length; i++ )
				{
					if ( distances[i] < shortest )
					{
						shortest = distances[i];
						shortestIndex = i;
					}
				}

				// The text end of the leader line is the vertical middle of whichever side holds
				// the corner nearest the centre.
				Point textDot = Point.Empty;

				switch ( shortestIndex )
				{
					case 0 :
						textDot = new Point( bounds.Left, ( bounds.Top + bounds.Bottom ) / 2 );
						break;
					case 1 :
						textDot = new Point( bounds.Right, ( bounds.Top + bounds.Bottom ) / 2 );
						break;
					case 2 :
						textDot = new Point( bounds.Right, ( bounds.Top + bounds.Bottom ) / 2 );
						break;
					case 3 :
						textDot = new Point( bounds.Left, ( bounds.Top + bounds.Bottom ) / 2 );
						break;
				}

				Point pieDot = Geometry.AngularToCartesian( center , segLengthToUse, theta );

				LineStyle ls = new LineStyle();
				ls.DrawStyle = pieApp.Labels.LeaderDrawStyle;
				ls.EndStyle = pieApp.Labels.LeaderEndStyle;
				
				Line line = new Line(pieDot, textDot, ls); // linestyle required
                
				if ( pieApp.Labels.LeaderLineColor != Color.Empty )
					line.PE.Stroke = pieApp.Labels.LeaderLineColor;

				line.PE.StrokeWidth = pieApp.Labels.LeaderLineThickness;

				line.Path = Path;

				scene.Add(line);
			}

			Box box = new Box(bounds, 
				new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, pieApp.Labels.BorderDrawStyle));
			box.PE.StrokeOpacity = pieApp.Labels.BorderColor.A;
			box.PE.Stroke = pieApp.Labels.BorderColor;
			box.PE.StrokeWidth = pieApp.Labels.BorderThickness;
			box.PE.Fill = pieApp.Labels.FillColor;
			box.PE.FillOpacity = pieApp.Labels.FillColor.A;

			// If the border thickness is 0 then make the stroke's color same as that
			// of the fill to get a borderless rectangle.
			//
			if ( 0 == pieApp.Labels.BorderThickness )
			{
				box.PE.Stroke = pieApp.Labels.FillColor;
				box.PE.StrokeOpacity = pieApp.Labels.FillColor.A;
			}

			box.Path = Path;
			scene.Add(box);

			text.Path = Path;

			if (pieApp.Labels.Visible)
				scene.Add(text);

		}

		#region APIs for AnalysisTools

		/// <summary>
		/// Returns the Slicecount of the current layer. This is used in bounds query tool.
		/// </summary>
		/// <returns></returns>
		public int GetSliceCount()
		{
			return this.sliceCount;
		}

		public ArrayList GetOthersListValue()
		{
			return this.othersArrayList;
		}

		public double GetOthersValue()
		{
			return this.othersCumulativeTotal;
		}

		#endregion

		private bool columnIndexIsValid;
		public override string GetDataInvalidMessage()
		{
			string msg = SR.GetString("SR_1016");	
			if (!this.columnIndexIsValid)
			{
				msg = SR.GetString("SR_1036");
			}

			return msg;
		}

		/// <summary>
		/// An explicit ColumnIndex must map to an in-range numeric column. Otherwise the data is
		/// marked invalid, and GetDataInvalidMessage returns the column-index message.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();
			
			PieChartAppearance app = (PieChartAppearance)	GetAppearance();
			int filteredColIndex;
			IChartDataFilter filter = data as IChartDataFilter ;
			if ( null != filter )
				filteredColIndex = filter.GetFilteredColumnNumber( app.ColumnIndex );
			else
				filteredColIndex = app.ColumnIndex;

			// if the columnindex set by the user is -1 then there is not need for the
			// validation as we will always have the first numeric column in the beginning
			// when we repaint the chart.
			if ( app.ColumnIndex != -1 )
			{
				if ((filteredColIndex >= this.data.GetColumnCount()) 
					|| (filteredColIndex < 0) 
					|| (!this.data.IsColumnNumeric(filteredColIndex)))
				{
					dataIsValid = false;
					this.columnIndexIsValid = false;
				}
			}
		}

		// This will add the PieLabels to a list which will then be iterated over to draw the labels
		// in the FillSceneGraph routine.
		//
		private void AddTextLabelsToSceneList (
			SceneGraph scene, 
			string labelStr, 
			PieChartAppearance pieApp, 
			Point center,
			int completeRadius, 
			int innerRadius, 
			int outerRadius, 
			double theta,
			bool breakSlice )
		{
			PieLabel pl = new PieLabel( );
			pl.scene = scene;
			pl.labelStr = labelStr;
			pl.pieApp = pieApp;
			pl.center = center;
			pl.breakSlice = breakSlice;
			// Account for the extra height/width due to the break away.
			//
			pl.completeRadius = completeRadius + ( breakSlice ? pieApp.BreakDistancePercentage * outerRadius / 100 : 0 );
			pl.innerRadius = innerRadius;
			pl.outerRadius = outerRadius;

			// Normalize theta to be in between 0 and 360 degrees.
			if ( System.Math.Abs( theta ) > 2 * System.Math.PI )
			{
				int multiplier = (int)( theta / ( 2 * System.Math.PI ) );
				theta -= multiplier * 2 * System.Math.PI;
			}
			pl.theta = theta;

			this.pieLabelList.Add( pl );
		}

		/// <summary>
		/// Shrinks the font one point at a time until CalcYPositions reports a fit or the size
		/// reaches 1, then lays out once more at the final size, snaps the labels to text slots and
		/// draws them. fontDef has to be set before CalcOldPosition, which measures with it.
		/// </summary>
		private void DrawLabels()
		{
			this.fontDef= new System.Drawing.Font(((PieChartAppearance)GetAppearance()).Labels.Font,((PieChartAppearance)GetAppearance()).Labels.Font.Style);
			bool bLabelsOverlap;
			do
			{
				CalcOldPosition();
				bLabelsOverlap = CalcYPositions();
                
				if (bLabelsOverlap)
				{
					this.fontDef = new System.Drawing.Font(this.fontDef.Name,fontDef.Size -1,this.fontDef.Style);

				}
			}while(fontDef.Size > 1 && bLabelsOverlap);


			// This runs again because the loop's last pass may have shrunk the font after
			// measuring, and the bounds must match the final font.
			CalcOldPosition();
			bLabelsOverlap = CalcYPositions();
                

			// The label split and slots in ResolveOverlaps use the whole outer bound's centre, not
			// the pie centre kept on each label.
			Point center = new Point( OuterBound.Left + OuterBound.Width / 2, OuterBound.Top + OuterBound.Height / 2 );
			this.fontDef = ResolveOverlaps(this.fontDef, center, pieLabelList, OuterBound);

			foreach (PieLabel pl in pieLabelList)
			{
				this.AddTextLabels(pl.bounds,
					pl.scene,
					pl.labelStr,
					pl.pieApp,
					pl.center,
					pl.completeRadius,
					pl.innerRadius,
					pl.outerRadius,
					pl.theta,
					pl.breakSlice );
			}
		}

		// Distributes the labels over evenly spaced text slots on each side of the chart.
		//
		internal static System.Drawing.Font ResolveOverlaps( System.Drawing.Font fontDef, 
			Point center, 
			ArrayList pieLabelList, 
			Rectangle outerBound )
		{
			// divide labels into two lists, one for labels left of the vertical centerline
			// and second for right of it.
			//
			ArrayList leftRow = new ArrayList();
			ArrayList rightRow = new ArrayList();
			
			foreach (PieLabel pl in pieLabelList)
			{
				if (pl.bounds.Left < center.X)
					leftRow.Add(pl);
				else
					rightRow.Add(pl);
			}

			// iterate through this loop so long as there are more labels than slots
			// and until the font gets smaller than we will allow
			float stringHeight;
			int slotCount;
			bool overlapExists;
			do
			{
				// The line height is measured on fixed sample text plus 2 pixels of padding, so
				// every slot has the same height.
				stringHeight = Platform.GetStringSizePixels("Test String",fontDef).Height;
				stringHeight = stringHeight + 2;
				slotCount = (int)(outerBound.Height / stringHeight);

				// Overlap here means more labels on one side than there are slots.
				overlapExists = slotCount < leftRow.Count || slotCount < rightRow.Count;

				if( overlapExists )
					fontDef = new Font(fontDef.Name,Math.Max(fontDef.Size - 1, 0.1f),fontDef.Style);
			}while(fontDef.Size > 1 && overlapExists );
	
			{
				// as an initial condition, our text slots are spaced evenly over each column

				if ( slotCount < 0 )
					return fontDef;

				Pie3DLayer.TextSlot [ ] leftSlots = new Pie3DLayer.TextSlot[ slotCount ];
				Pie3DLayer.TextSlot [ ] rightSlots = new Pie3DLayer.TextSlot[ slotCount ];
				for (int i=0; i < slotCount; ++i)
				{
					int slotY = (int)( outerBound.Top + i * stringHeight);
					Point leftlabelPos = new Point(outerBound.Left + 10,slotY);
					Point rightLabelPos = new Point(outerBound.Right - 10,slotY);

					leftSlots[i] = new Pie3DLayer.TextSlot(leftlabelPos);
					rightSlots[i] = new Pie3DLayer.TextSlot(rightLabelPos);
				}
			
				// consider left labels
				if (leftSlots.Length > 0)
				{
					foreach (PieLabel pl in leftRow)
					{
						// Rounds to the nearest slot, so a label 0.5 slots or more below a slot
						// line goes to the next one. Indexes are clamped into the array, so
						// off-bound labels go to the first or last slot.
						int slotPos = pl.bounds.Y  - outerBound.Top;

						int slotIndex = (int)(slotPos / stringHeight); 
						int rem = (int)(slotPos % stringHeight);

						if ( rem >= stringHeight / 2 && slotIndex + 1 < leftSlots.Length )
							++slotIndex;

						if ( slotIndex < 0 )
							slotIndex = 0;
						if ( slotIndex >= leftSlots.Length )
							slotIndex = leftSlots.Length - 1;

						leftSlots[slotIndex].Labels.Add(pl);
					}
				}

				// consider right labels
				if (rightSlots.Length > 0)
				{
					foreach (PieLabel pl in rightRow)
					{
						int slotPos = pl.bounds.Y   - outerBound.Top ;

						int slotIndex = (int)(slotPos / stringHeight); 
						int rem = (int)(slotPos % stringHeight);

						if ( rem >= stringHeight / 2 && slotIndex + 1 < rightSlots.Length )
							++slotIndex;

						if ( slotIndex < 0 )
							slotIndex = 0;
						// This bound uses leftSlots, which works because both arrays are created
						// with the same slotCount.
						if ( slotIndex >= leftSlots.Length )
							slotIndex = leftSlots.Length - 1;

						rightSlots[slotIndex].Labels.Add(pl);
					}
				}
			
				// spread the labels even if we don't have any positions to spread before that.
				//
				Spread( leftSlots );
				Spread( rightSlots );

				// reassign items to slots
				foreach ( Pie3DLayer.TextSlot slot in leftSlots )
				{
					foreach ( PieLabel l in slot.Labels )
					{
						l.bounds.Y = slot.Position.Y;
					}
				}
				
				foreach ( Pie3DLayer.TextSlot slot in rightSlots )
				{
					foreach ( PieLabel l in slot.Labels )
					{
						l.bounds.Y = slot.Position.Y;
					}
				}
			}

			return fontDef;
		}

		/// <summary>
		/// Repeatedly moves the extra labels from crowded slots to the next slot down, then to the
		/// next slot up, until no slot holds more than one label. The run is capped at 100 passes,
		/// so when there are more labels than slots it stops with some slots still shared.
		/// </summary>
		internal static void Spread( Pie3DLayer.TextSlot [ ] slots )
		{
			// spread items over empty slots
			bool backTrack = false;

			// The loop counter keeps the loop from running too many times.
			int loopCounter = 0;
			while ( ! backTrack && loopCounter++ < 100 )
			{
				backTrack = true;

				// first check all lower slots
				for (int i=0; i < slots.Length ; i++)
				{
					if (slots[i].Labels.Count > 1)
					{
						backTrack = false;

						if (i+1 < slots.Length)
							PushOneLabelUpFrom(slots, i);
					}
				}

				// now check all upper slots
				for (int i = slots.Length - 1; i >= 0 ; --i)
				{
					if (slots[i].Labels.Count > 1)
					{
						backTrack = false;
						if (i - 1 >= 0)
							PushOneLabelDownFrom(slots, i);
					}
				}
			}
		}

		/// <summary>
		/// Moves the lowest label of slot i, the one with the largest Y, into slot i+1, so labels
		/// keep their vertical order. The caller must make sure that i+1 exists.
		/// </summary>
		internal static void PushOneLabelUpFrom( Pie3DLayer.TextSlot [ ] slots, int i )
		{
			PieLabel label = (PieLabel)slots[i].Labels[0];
			foreach ( PieLabel l in slots[i].Labels )
			{
				if (l.bounds.Y > label.bounds.Y)
					label = l;
			}
			slots[i].Labels.Remove(label);
			slots[i+1].Labels.Add(label);
		}

		/// <summary>
		/// Moves the highest label of slot i, the one with the smallest Y, into slot i-1. The
		/// caller must make sure that i-1 exists.
		/// </summary>
		internal static void PushOneLabelDownFrom( Pie3DLayer.TextSlot [ ] slots, int i )
		{
			PieLabel label = (PieLabel) slots[i].Labels[0];
			foreach ( PieLabel l in slots[i].Labels )
			{
				if (l.bounds.Y < label.bounds.Y)
					label = l;
			}
			slots[i].Labels.Remove(label);
			slots[i-1].Labels.Add(label);
		}

		/// <summary>
		/// Puts each label at 1.3 times its slice radius along the mid-angle. On the left half,
		/// theta in [π/2, 1.5π], the label ends at that point, and elsewhere it starts there. The
		/// label is centred vertically on the point, and its size is measured with fontDef plus 2
		/// pixels.
		/// </summary>
		private void CalcOldPosition()
		{
			foreach (PieLabel pl in pieLabelList)
			{ 
				SizeF s = Platform.GetStringSizePixels( pl.labelStr, fontDef );
				// Added 2 to the height and width because of the GDI bug that reports 
				// width/height to different from what is actually used in rendering
				// the text.
				s.Width += 2;
				s.Height += 2;
			
				pl.textRadius = (int)(pl.completeRadius * 1.3);

				if ((pl.theta >= Math.PI / 2) && (pl.theta <= (1.5 * Math.PI)))
				{
					Point textDot = Geometry.AngularToCartesian(pl.center, pl.textRadius, pl.theta);
                    
					pl.bounds = new System.Drawing.Rectangle(
						new Point((int)(textDot.X - s.Width), (int)(textDot.Y - s.Height / 2)),
						s.ToSize());

				}
				else
				{
					Point textDot = Geometry.AngularToCartesian(pl.center, pl.textRadius, pl.theta);
				
					pl.bounds = new System.Drawing.Rectangle(
						new Point(textDot.X, (int)(textDot.Y - s.Height / 2)),
						s.ToSize());
				}
			}
		}

		/// <summary>
		/// Groups labels by side, sorts each side by centre Y and packs overlapping runs. Returns
		/// true only when one side needs more height than the 2.5 * completeRadius square can hold,
		/// which tells DrawLabels to shrink the font and try again.
		/// </summary>
		private bool CalcYPositions()
		{
			double labelHeight = 0;
			ArrayList rightRows = new ArrayList();
			ArrayList leftRows = new ArrayList();

			int index = 0;
			//Sort the labels on to the left or right
			foreach (PieLabel pl in pieLabelList)
			{
				PieRow pr;
				if ((pl.theta < Math.PI / 2) || (pl.theta > (1.5 * Math.PI)))
				{
					pr.Y = pl.bounds.Y + pl.bounds.Height / 2;
					pr.Number = 1;
					pr.Index = index;
					rightRows.Add(pr);
					labelHeight = pl.bounds.Height;
				}
				else
				{
					pr.Y = pl.bounds.Y + pl.bounds.Height / 2;
					pr.Number = 1;
					pr.Index = index;
					leftRows.Add(pr);
					labelHeight = pl.bounds.Height;
				}

				index++;
			}
				
			SortLabels(rightRows);
			SortLabels(leftRows);

			// ArrangeLabels is given the right-side rows here and writes its result into
			// leftOverlap, and the left-side rows go to rightOverlap. Only the OR of the two is
			// used below.
			bool leftOverlap = ArrangeLabels(rightRows, labelHeight);
			bool rightOverlap = ArrangeLabels(leftRows, labelHeight);

			Point center = System.Drawing.Point.Empty;
			Rectangle rect = System.Drawing.Rectangle.Empty;

			// The bounding square is built from the first label's center and radius only. With no
			// labels it stays empty, and its zero height makes the check below fail only when a
			// side holds rows.
			if (pieLabelList.Count > 0)
			{
				center = ((PieLabel)pieLabelList[0]).center;
				int radius = (int) (((PieLabel)pieLabelList[0]).completeRadius * 2.5) ;
				rect = new Rectangle(center.X - radius/2, center.Y - radius/2, radius, radius);
			}

			// If the stacked heights of one side exceed the square, no arrangement can fit, so the
			// caller is told to use a smaller font.
			if ((rect.Height < (leftRows.Count * labelHeight)) || 
				(rect.Height < (rightRows.Count * labelHeight)))
				return true;

			if (rightOverlap || leftOverlap)
			{
				// Packed rows can still go above or below the square, so TrimLabel slides them
				// back inside before the bounds are written.
				TrimLabel(rightRows, labelHeight, rect);
				TrimLabel(leftRows, labelHeight, rect);

				foreach (PieRow pr in rightRows)
				{
					((PieLabel)pieLabelList[pr.Index]).bounds.Y = (int)(pr.Y - labelHeight/2);
					((PieLabel)pieLabelList[pr.Index]).bounds.X = 
						CalcXPosition((PieLabel)pieLabelList[pr.Index]);
				}

				foreach (PieRow pr in leftRows)
				{
					((PieLabel)pieLabelList[pr.Index]).bounds.Y = (int)(pr.Y - labelHeight/2);
					((PieLabel)pieLabelList[pr.Index]).bounds.X = 
						CalcXPosition((PieLabel)pieLabelList[pr.Index]);
				}
			}
			return false;
		}

		/// <summary>
		/// Moves rows down if the first one starts above rect, carrying the shift on until a gap of
		/// at least height absorbs it, then does the same upward from the bottom. It works on
		/// PieRow struct copies, so each row is written back by index.
		/// </summary>
		private void TrimLabel(ArrayList labels, double height, Rectangle rect)
		{
			if(labels.Count == 0)
				return;

			if (((PieRow) labels[0]).Y < rect.Y)
			{
				double diff = rect.Y - ((PieRow)labels[0]).Y;

				for (int i = 0; i <= labels.Count - 1; i++)
				{
					PieRow pi = (PieRow) labels[i];
					pi.Y = pi.Y + diff;
					labels[i] = pi;
					if (i < labels.Count - 1)
					{
						if (((PieRow)labels[i]).Y + height < ((PieRow)labels[i + 1]).Y)
							break;
						else
						{
							diff = ((PieRow)labels[i]).Y + height - ((PieRow)labels[i + 1]).Y;
						}
					}
				}
			}
			if ( ((PieRow)labels[labels.Count - 1]).Y + height > rect.Bottom)
			{
				double diff = ((PieRow)labels[labels.Count - 1]).Y + height - rect.Bottom;

				for (int i = labels.Count - 1; i >= 0; i--)
				{
					PieRow pi = (PieRow) labels[i];
					pi.Y = pi.Y - diff;
					labels[i] = pi;
					if (i > 0)
					{
						if (((PieRow)labels[i]).Y > ((PieRow)labels[i-1]).Y + height)
							break;
						else
						{
							diff = ((PieRow)labels[i - 1]).Y + height - ((PieRow)labels[i]).Y;
						}
					}
				}
			}
		}

		/// <summary>
		/// Places the label horizontally on a circle of radius textRadius * 1.2 at the label's
		/// vertical offset. The Asin input is clamped to [-1, 1], so labels pushed far from the
		/// centre line get a cosine of 0 and sit at center.X.
		/// </summary>
		private int CalcXPosition(PieLabel label)
		{
			double temp = System.Math.Abs(label.center.Y - label.bounds.Y) / (label.textRadius * 1.2);
			if (temp > 1)
				temp = 1;
			if (temp < -1)
				temp = -1;

			double theta = System.Math.Asin(temp);

			// Left-side labels are anchored by their right edge, so the width is subtracted.
			if ((label.theta >= Math.PI / 2) && (label.theta <= (1.5 * Math.PI)))
			{
				return (int)(label.center.X - label.bounds.Width - 
					label.textRadius * System.Math.Cos(theta));
			}
			else
				return (int)(label.center.X + label.textRadius * 
					System.Math.Cos(theta));
		}

		/// <summary>
		/// Merges the first pair of adjacent rows whose spans overlap into one row centred on their
		/// count-weighted mean, recurses on the shorter list, then unpacks the pair so they sit
		/// edge to edge inside the merged span. For example, rows at Y=100 and Y=105 with height 20
		/// merge to Y=102.5, Number=2, and unpack to Y=92.5 and Y=112.5. Returns true when any
		/// merge happened, and rows must already be sorted by Y.
		/// </summary>
		private bool ArrangeLabels(ArrayList rows, double height)
		{
			int index = -1;
			for (int i = 0; i < rows.Count - 1; i++)
			{
				double y1 = ((PieRow)rows[i]).Y;
				double groupHeight1 = ((PieRow)rows[i]).Number * height;
				double y2 = ((PieRow)rows[i + 1]).Y;
				double groupHeight2 = ((PieRow)rows[i + 1]).Number * height;
				if (y1 + groupHeight1/2 > y2 - groupHeight2/2)
				{
					index = i;
					break;
				}
			}
			ArrayList mergedRows = new ArrayList();
			for (int i = 0; i < rows.Count; i++)
			{
				if (i != index && (i != index + 1))				
				{
					PieRow t = (PieRow)rows[i];
					mergedRows.Add(t);
				} 
				else if (i == index)
				{
					PieRow t1 = (PieRow)rows[i];
					PieRow t2 = (PieRow)rows[i + 1];
					PieRow t3 = new PieRow();
					// Weighting by Number keeps a merged group centred on the mean of every label
					// it already holds, not only on the two row centres.
					t3.Y = (t1.Y * t1.Number + t2.Y * t2.Number) / (t1.Number + t2.Number);
					t3.Number = t1.Number + t2.Number;
					mergedRows.Add(t3);
				}
			}

			if (index != -1)
			{
				// Each recursion removes one row, so the depth is at most the number of rows.
				ArrangeLabels(mergedRows, height);
				for (int i = 0; i < rows.Count; i ++)
				{
					if ((i != index) && (i != index + 1))
					{
						if (i < index)
							rows[i] = mergedRows[i];
						else
							rows[i] = mergedRows[i - 1];
					} 
					else if (i == index)
					{
						PieRow t1 = (PieRow)rows[index];
						PieRow t2 = (PieRow)rows[index + 1];
						PieRow t3 = (PieRow)mergedRows[index];
						
						// The first row takes the top part of the merged span and the second row
						// starts right below it, so the group fills exactly t3.Number * height.
						t1.Y = t3.Y - t3.Number * height / 2 
							+ t1.Number * height / 2;
						rows[index] = t1;
						t2.Y = t3.Y - t3.Number * height / 2 
							+ t1.Number * height + t2.Number * height / 2;
						rows[index + 1] = t2;
					}
				}
			}

			return index != -1;
		}

		private void SortLabels(ArrayList rows)
		{
			for (int a = 0; a < rows.Count - 1; a++)
			{
				for (int b = a + 1; b < rows.Count; b++)
				{
					PieRow row1 = (PieRow)rows[a];
					PieRow row2 = (PieRow)rows[b];
					if (row1.Y > row2.Y)
					{
						PieRow row3 = row1;
						rows[a] = row2;
						rows[b] = row3;
					}
				}
			}
		}
	}
}
