/*
 * Turns the layer's data grid into a 3D bar or cylinder-bar scene and validates data for that
 * chart. FillSceneGraph takes one of two paths, chosen by Stacked. In each path it shrinks the
 * plot area by the view scale, builds a Scene3D whose value range comes from CalculateDataParams,
 * and configures its axes through SetSceneElements. It then feeds each data cell to a BarChart3D,
 * calls Initialize, collects fill and outline primitives, adds labels and hands everything to
 * PreparePathPrimitives. The Bar3DChartType value should be set before FillSceneGraph runs,
 * because it decides whether bars are drawn as cylinders.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data.Series;

#endregion Using directives




namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Chart layer that draws 3D bar and cylinder bar charts.
	/// </summary>
	[ComVisible(true)]
	public class Bar3DLayer : ChartLayer3D
	{
		/// <summary>
		/// Read by both FillSceneGraph paths. CylinderBar and CylinderStackBar switch on cylinder
		/// drawing; every other value draws boxes.
		/// </summary>
		private Bar3DChartType barType;

		public Bar3DLayer( IChartComponent component, ChartCore core )
			: base( component, core )
		{
		}

		/// <summary>
		/// Exposes barType to the rest of the assembly so the chart type can be chosen before the
		/// scene is filled.
		/// </summary>
		internal Bar3DChartType Bar3DChartType
		{
			get
			{
				return this.barType;
			}
			set
			{
				this.barType = value;
			}
		}

		/// <summary>
		/// Returns the appearance of this layer.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			// Bar3D settings such as BarSpacing are read through this call when the bar width is
			// computed.
			return component.GetChartAppearance( ChartAppearanceTypes.Bar3D );
		}

		#region HandleDataRange

		/// <summary>
		/// Runs the base checks first and can only turn dataIsValid off, never on. A stacked chart
		/// whose data spans zero is rejected; for example, min -3 and max 5 makes it invalid, while
		/// min 0 and max 5 keeps the base result.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();
			BarChart3DAppearance BarAppearance = (BarChart3DAppearance)component.GetChartAppearance( ChartAppearanceTypes.Bar3D );
			double DataMin = this.data.GetDataMin();
			double DataMax = this.data.GetDataMax();

			if ( this.Stacked )
			{
				if ( DataMin < 0 && DataMax > 0 )
					this.dataIsValid = false;
			}
		}

		/// <summary>
		/// The message resource is picked by Stacked alone, matching the extra sign check that
		/// ValidateDataForChart applies only to stacked charts.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			BarChart3DAppearance BarAppearance = (BarChart3DAppearance)component.GetChartAppearance( ChartAppearanceTypes.Bar3D );

			if ( this.Stacked )
				return SR.GetString( "SR_1034" );
			else
				return SR.GetString( "SR_1008" );
		}
		
		#endregion

		// Traverses the scene graph and updates the scene graph (invokes the Fill method)
		public override void FillSceneGraph( SceneGraph scene )
		{
			// In the stacked path each row becomes one bar slot along the scene's y axis, and the
			// column values are piled up within it.
			if ( this.Stacked )
			{
				// get all involved appearances
				BarChart3DAppearance barAppearance = (BarChart3DAppearance)GetAppearance();
				DataAppearance dataAppearance = (DataAppearance)component.GetChartAppearance( ChartAppearanceTypes.Data );
				StackAppearance stackAppearance = (StackAppearance)component.GetChartAppearance( ChartAppearanceTypes.Stack );
				ColorAppearance colorAppearance = (ColorAppearance)component.GetChartAppearance( ChartAppearanceTypes.Color );

				// get some settings
				bool outline = false;
				// When the stack style is Complete, this flag is passed to BarChart3D and also
				// lets every cell be added regardless of the display range.
				bool oneColor = ( stackAppearance.StackStyle == StackStyle.Complete );

				double dataMin = dataAppearance.MinValue;
				double dataMax = dataAppearance.MaxValue;
				bool useMinMax = dataAppearance.UseMinMax;

				// get the dimensions of the grid
				int rows = this.data.GetRowCount();
				int cols = this.data.GetColumnCount();

				// get the grid
				ChartGridAppearance gridAppearance = this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Axis ) as ChartGridAppearance;
				Color backColor = gridAppearance.BackColor;

				// get the view
				View3DAppearance viewAppearance = (View3DAppearance)component.GetChartAppearance( ChartAppearanceTypes.View3D );

				// compute the new scale value in relation to the bounds
				float scale = ( viewAppearance.Scale / 100.0f ) * 0.9f;
				// A Scale of 100 gives 0.9, which ShouldDecreaseScale can halve to 0.45. The next
				// line centres a rectangle of that size inside outerBounds and lifts it by 5% of
				// the height. For outerBounds (0,0,400,300) at 0.9 this gives X 20, Y 0, width 360
				// and height 270.
				if ( ShouldDecreaseScale() )
					scale = scale / 2.0f;


				// matrix element calculation
				RectangleF bounds = new RectangleF( outerBounds.X + ( ( outerBounds.Width * ( 1 - scale ) ) ) / 2, outerBounds.Y - ( ( outerBounds.Height * 0.05f ) ) + ( ( outerBounds.Height * ( 1 - scale ) ) ) / 2, outerBounds.Width * scale, outerBounds.Height * scale );

				double MinDisplayValue;
				double MaxDisplayValue;
				double MinorStep;
				// The X axis appearance supplies the value range the bars are measured against.
				// The same range clips stacked totals and clamps unstacked values below.
				CalculateDataParams( (AxisAppearance)ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisX ),
					out MinDisplayValue,
					out MaxDisplayValue, 
					out MinorStep );

				// The tile size is the height split evenly across rows. The y range 0..rows gives
				// each row a unit-wide slot, and the depth spans one unit because a stacked chart
				// has a single bar per row.
				Scene3D scene3D = new Scene3D(
					bounds,  // bounds
					bounds.Height / rows,  // tile size
					5.0f,   // viewing distance
					MinDisplayValue,  // x axis start
					MaxDisplayValue,  // x axis end
					0.0,  // y axis start -- non existent for this chart
					rows, // y axis end
					0.0,   // z axis start
					1.0,   // z axis end
					backColor		   // background color
					);

				SetSceneElements( scene3D, this );

				bool cylinderbar = false;
				if ( this.barType == Bar3DChartType.CylinderBar || this.barType == Bar3DChartType.CylinderStackBar )
					cylinderbar = true;

				// Wider spacing narrows the bars. A BarSpacing of 0 gives 0.4, and 20 gives 0.2 of
				// a slot.
				double barWidth = 0.4 / ( 1 + barAppearance.BarSpacing / 20f );
				// Rotations arrive in degrees and are converted to radians; X is offset by -120
				// degrees. The stacked path passes true and oneColor where the unstacked path
				// passes false.
				BarChart3D barChart = new BarChart3D( scene3D,
					(float)( ( viewAppearance.XRotation - 120 ) / 180.0 * Math.PI ),
					(float)( ( viewAppearance.YRotation ) / 180.0 * Math.PI ),
					(float)( ( viewAppearance.ZRotation ) / 180.0 * Math.PI ),
					(int)( viewAppearance.Perspective ),
					barWidth, // bar width
					barWidth, // bar length
					viewAppearance.EdgeSize,
					cylinderbar,
					true,
					oneColor,
					MinDisplayValue,
					MaxDisplayValue,
					outline,
					viewAppearance.Outline
					);

				// add objects
				Infragistics.UltraChart.Data.Series.SeriesCollection seriesCollection = this.data as Infragistics.UltraChart.Data.Series.SeriesCollection;

				// The outer loop walks rows (series) and the inner loop walks columns. The same
				// index c selects the optional series, the bar slot and the colour row.
				for ( int c = 0; c < rows; c++ )
				{
					double axisCount = 0;
					Infragistics.UltraChart.Data.Series.ISeries drawingSeries = null;
					if ( seriesCollection != null && seriesCollection.Count > c )
						drawingSeries = seriesCollection[ c ];

					for ( int r = 0; r < cols; r++ ) 
					{
						object myData = null;
						double val = 0;

						// GetData returns true for cells that must be skipped, so only readable
						// cells reach the stack total and the chart.
						if ( !this.GetData( c, r, ref myData, ref val ) )
						{
							axisCount += val;
								// get colors
							Color color;
							Color edgeColor;
							GetColors( out color,
								out edgeColor,
								this.ChartColorModel,
								c, r, val,
								colorAppearance, myData, this.data, false, false );

							// axisCount is the running top of the stack. With MaxDisplayValue 10
							// and values 4, 5, 3, the totals are 4, 9 and 12, so the third segment
							// is dropped unless oneColor is set. Zero values are also dropped.
							if ( ( axisCount >= MinDisplayValue && axisCount <= MaxDisplayValue && val != 0 ) || oneColor )
							{
								// Position c + 0.5 centres the segment in its row slot, and 0.5
								// centres it in the unit depth.
								barChart.Add( c, r, c + 0.5, 0.5, val, 
									color,
									edgeColor,
									myData as IDataPoint,
									drawingSeries );
							}
						}
					}
				}

				// Initialize has to run after all Add calls and before the primitives are
				// requested.
				barChart.Initialize();

				ArrayList fillPrimitives = barChart.GetFillPrimitives( viewAppearance.Light, cylinderbar );
				ArrayList outlinePrimitives = barChart.GetOutlinePrimitives();

				scene3D.AddLabels( bounds, scene, OuterBound );

				// The chart type passed on reflects both the stacking and the cylinder choice.
				ChartType chartType = ChartType.Stack3DBarChart;

				if ( cylinderbar )
					chartType = ChartType.CylinderStackBarChart3D;

				PreparePathPrimitives( outlinePrimitives, fillPrimitives, colorAppearance, scene, viewAppearance, chartType );
			}
			else
			{
				// get all involved appearances
				DataAppearance dataAppearance = (DataAppearance)component.GetChartAppearance( ChartAppearanceTypes.Data );
				View3DAppearance viewAppearance = (View3DAppearance)component.GetChartAppearance( ChartAppearanceTypes.View3D );
				BarChart3DAppearance barAppearance = (BarChart3DAppearance)GetAppearance();
				ColorAppearance colorAppearance = (ColorAppearance)component.GetChartAppearance( ChartAppearanceTypes.Color );

				// get the dimensions of the grid
				int rows = this.data.GetRowCount();
				int cols = this.data.GetColumnCount();

				// get the grid
				object obj = null;

				ChartGridAppearance gridAppearance = this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Axis ) as ChartGridAppearance;
				Color backColor = gridAppearance.BackColor;

				// the actual viewing area is
				//  scale/100 * totalArea

				float scale = ( viewAppearance.Scale / 100.0f ) * 0.9f;
				if ( ShouldDecreaseScale() )
				    scale = scale/ 2.0f;

				// compute the new scale value in relation to the bounds
				RectangleF bounds = new RectangleF( outerBounds.X + ( ( outerBounds.Width * ( 1 - scale ) ) ) / 2, outerBounds.Y - ( ( outerBounds.Height * 0.05f ) ) + ( ( outerBounds.Height * ( 1 - scale ) ) ) / 2, outerBounds.Width * scale, outerBounds.Height * scale );

				// Starts from the full width and is replaced in both branches below, so the grid
				// of cells fits the bounds.
				float tileSizeX = bounds.Width;

				// With more rows than columns, the height is cut to cols/rows of itself and
				// centred. For height 270, 3 rows and 2 columns, the height becomes 180, Y moves
				// down 45, and tileSizeX is 270. Otherwise, with 2 rows, 4 columns and height 270,
				// tileSizeX is 135.
				if ( rows > cols )
				{
					bounds.Y = bounds.Y + ( bounds.Height - ( bounds.Height / ( rows ) ) * cols ) / 2;
					bounds.Height = ( bounds.Height / ( rows ) ) * cols;

					tileSizeX = bounds.Height * rows / cols;
				}
				else
				{
					tileSizeX = bounds.Height * rows / cols;
				}

				// matrix element calculation
				double MinDisplayValue;
				double MaxDisplayValue;
				double MinorStep;

				CalculateDataParams( (AxisAppearance)ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisX ),
					out MinDisplayValue,
					out MaxDisplayValue, 
					out MinorStep );

				// Unlike the stacked path, columns run along the y axis and rows along the z axis,
				// so every cell gets its own grid position.
				Scene3D scene3D = new Scene3D(
					bounds,  // bounds
					tileSizeX,  // tile size
					5.0f,   // viewing distance
					MinDisplayValue,  // x axis start
					MaxDisplayValue, // x axis end
					0.0,  // y axis start
					cols, // y axis end
					0.0,   // z axis start
					rows,   // z axis end
					backColor		   // background color
					);

				SetSceneElements( scene3D, this );

				bool cylinderbar = false;
				if ( this.barType == Bar3DChartType.CylinderBar || this.barType == Bar3DChartType.CylinderStackBar )
					cylinderbar = true;

				double barWidth = 0.4 / ( 1 + barAppearance.BarSpacing / 20f );

				// The two flags the stacked path sets from stacking and oneColor are false here,
				// as is the outline argument.
				BarChart3D barChart = new BarChart3D( scene3D,
					(float)( ( viewAppearance.XRotation -  120 ) / 180.0 * Math.PI ),
					(float)( ( viewAppearance.YRotation ) / 180.0 * Math.PI ),
					(float)( ( viewAppearance.ZRotation ) / 180.0 * Math.PI ),
					(int)( viewAppearance.Perspective ),
					barWidth, // bar width
					barWidth, // bar length
					viewAppearance.EdgeSize,
					cylinderbar,
					false,
					false,
					MinDisplayValue,
					MaxDisplayValue,
					false,
					viewAppearance.Outline
					);

				// add objects
				Infragistics.UltraChart.Data.Series.SeriesCollection seriesCollection = this.data as Infragistics.UltraChart.Data.Series.SeriesCollection;

				// Columns form the outer loop and obj is reset per column. The series is picked by
				// row, matching the GetData(r, c) order.
				for ( int c = 0; c < cols; c++ )
				{
					obj = null;

					for ( int r = 0; r < rows; r++ )
					{
						double val = 0;
						Infragistics.UltraChart.Data.Series.ISeries drawingSeries = null;

						if ( seriesCollection != null && seriesCollection.Count > r )
							drawingSeries = seriesCollection[ r ];

						if ( !this.GetData( r, c, ref obj, ref val ) )
						{
							IDataPoint dp = obj as IDataPoint;

							// get colors
							Color color;
							Color edgeColor;
							GetColors( out color,
								out edgeColor,
								this.ChartColorModel,
								r, c, val,
								colorAppearance, obj, this.data, false, false );

							// In-range values are drawn as they are. Values beyond a positive
							// maximum or below a negative minimum are clamped to that limit and
							// still drawn, and any other out-of-range value is dropped. With range
							// 0..100, 130 is drawn as 100, while -5 is dropped.
							if ( val >= MinDisplayValue && val <= MaxDisplayValue )
							{
								// c + 0.5 and r + 0.5 centre the bar in its column and row cell.
								barChart.Add( r, c, c + 0.5, r + 0.5, val, 
									color,
									edgeColor,
									dp,
									drawingSeries );
							}
							else if ( MaxDisplayValue > 0 && val > MaxDisplayValue )
							{
								val = MaxDisplayValue;
								barChart.Add( r, c, c + 0.5, r + 0.5, val, 
									color,
									edgeColor,
									dp,
									drawingSeries );
							}
							else if ( MinDisplayValue < 0 && val < MinDisplayValue )
							{
								val = MinDisplayValue;
								barChart.Add( r, c, c + 0.5, r + 0.5, val, 
									color,
									edgeColor,
									dp,
									drawingSeries );
							}
						}
					}
				}

				// Initialize has to run after all bars are added and before the primitives are
				// requested.
				barChart.Initialize();

				ArrayList fillPrimitives = barChart.GetFillPrimitives( viewAppearance.Light, cylinderbar );
				ArrayList outlinePrimitives = barChart.GetOutlinePrimitives();

				scene3D.AddLabels( bounds, scene, OuterBound );

				// The unstacked path reports a plain or cylinder 3D bar type.
				ChartType chartType = ChartType.BarChart3D;

				if ( cylinderbar )
					chartType = ChartType.CylinderBarChart3D;

				PreparePathPrimitives( outlinePrimitives, fillPrimitives, colorAppearance, scene, viewAppearance, chartType );
			}
		}


		#region SetSceneAxisElements

		/// <summary>
		/// Configures the scene axes from the chart's axis appearances. X and X2 are numeric value
		/// axes, Y and Y2 carry column labels, and Z and Z2 carry row labels. The Z and Z2 labels
		/// are set only when the layer is not stacked, matching the single-depth scene that the
		/// stacked path builds.
		/// </summary>
		internal static void SetSceneElements( Scene3D scene3D, ChartLayer3D chartLayer )
		{
			AxisAppearance axisX	= (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisX );
			AxisAppearance axisY	= (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisY );
			AxisAppearance axisZ	= (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisZ );
			AxisAppearance axisX2	= (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisX2 );
			AxisAppearance axisY2	= (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisY2 );
			AxisAppearance axisZ2	= (AxisAppearance)chartLayer.ChartComponent.GetChartAppearance( ChartAppearanceTypes.AxisZ2 );
		    
			double minorStep;
			double minDisplayValue;
			double maxDisplayValue;

			// The Y axis appearance is passed to CalculateDataParams here, while FillSceneGraph
			// uses the X axis appearance for its value range.
			chartLayer.CalculateDataParams( axisY, out minDisplayValue, out maxDisplayValue, out minorStep );
			int colCount = chartLayer.GetData().GetColumnCount();
			int rowCount = chartLayer.GetData().GetRowCount();
		    
			//-------------------- X/X2 --------------------
			ChartLayer3D.SetNumericAxisElements( scene3D, chartLayer, axisX,		Axis3DNew.X,		"Grid.X",	true );
			
			ChartLayer3D.SetLabelAxisElements( scene3D, chartLayer, axisY,		Axis3DNew.Y,		"Grid.Y",	AxisLabelType.colLabel, true, LabelPos.posMid );
			if( !chartLayer.Stacked )
				ChartLayer3D.SetLabelAxisElements( scene3D, chartLayer, axisZ,		Axis3DNew.Z,		"Grid.Z",	AxisLabelType.rowLabel, true, LabelPos.posMid );
			
			ChartLayer3D.SetNumericAxisElements( scene3D, chartLayer, axisX2,	Axis3DNew.X2,	"Grid.X2",	false	);
		    
			ChartLayer3D.SetLabelAxisElements( scene3D, chartLayer, axisY2,	Axis3DNew.Y2,	"Grid.Y2",	AxisLabelType.colLabel, false, LabelPos.posMid );
			if( !chartLayer.Stacked )
				ChartLayer3D.SetLabelAxisElements( scene3D, chartLayer, axisZ2,	Axis3DNew.Z2,	"Grid.Z2",	AxisLabelType.rowLabel, false, LabelPos.posMid );
		}
		#endregion

	}
}
