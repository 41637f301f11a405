/*
 * Draws three-dimensional column or cylinder charts, either stacked or side by side.
 * FillSceneGraph takes the Y range from CalculateDataParams, sizes a Scene3D from the view
 * settings and feeds each readable cell, with its colors, into a ColumnChart3D. It then calls
 * Initialize, gets the fill and outline primitives, adds labels and passes everything to
 * PreparePathPrimitives. The stacked branch makes each row one stack along X, while the other
 * branch lays columns along X and rows along Z. barType picks cylinder or box shapes and the chart
 * type that is reported. Static helpers map between DashStyle and LineDrawStyle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Collections;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	[ComVisible(true)]
	public class Column3DLayer:ChartLayer3D
	{		
		/// <summary>
		/// Set from StackAppearance only in the stacked branch; the Complete style makes every
		/// readable value be added, whatever the running sum.
		/// </summary>
		private StackStyle stackStyle;

		/// <summary>
		/// In this class only the two cylinder values change anything, switching to cylinder
		/// geometry and the cylinder chart types.
		/// </summary>
		private Bar3DChartType barType;

		public Column3DLayer(IChartComponent component, ChartCore core) : base(component, core) 
		{
		}

		internal Bar3DChartType Bar3DChartType
		{
			get { return this.barType; }
			set
			{				
				this.barType = value; 
			}
		}

		/// <summary>
		/// Stacked data whose minimum is below zero and whose maximum is above zero is rejected.
		/// Stacks that are all positive or all negative, and any unstacked data, keep the base
		/// result.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();

			ColumnChart3DAppearance app = (ColumnChart3DAppearance)component.GetChartAppearance(ChartAppearanceTypes.Column3D);
			double min = data.GetDataMin();
			double max = data.GetDataMax();
			if ( this.Stacked && min < 0 && max > 0 )
				this.dataIsValid = false;
		}

		/// <summary>
		/// FillSceneGraph casts this to ColumnChart3DAppearance to read ColumnSpacing.
		/// </summary>
		public override ChartAppearance GetAppearance()
		{
			return component.GetChartAppearance(ChartAppearanceTypes.Column3D);
		}

		/// <summary>
		/// Picks the message by Stacked, which matches the one stacked rule in
		/// ValidateDataForChart; unstacked failures all get the other message.
		/// </summary>
		public override string GetDataInvalidMessage()
		{
			ColumnChart3DAppearance app = (ColumnChart3DAppearance)component.GetChartAppearance(ChartAppearanceTypes.Column3D);

			if(this.Stacked)
			{
				return SR.GetString("SR_1031");
			}
			else
			{
				return SR.GetString("SR_1003");					
			}
		}

		public override void FillSceneGraph(SceneGraph scene) 
		{
			// Assumptions
			//
			// is column there are no label positions
			// always in mid of the Chart3D.
			// Applies to min and max values 

			if(Stacked)
			{
				StackAppearance stackAppearance = (StackAppearance)component.GetChartAppearance(ChartAppearanceTypes.Stack); 
				stackStyle = stackAppearance.StackStyle;


				DataAppearance dataAppearance = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);						
				ColumnChart3DAppearance app = (ColumnChart3DAppearance)this.GetAppearance();
				ColorAppearance color = (ColorAppearance)component.GetChartAppearance(ChartAppearanceTypes.Color);

				bool forceOutline = false;			

				int rowCount = this.data.GetRowCount();
				int columnCount = this.data.GetColumnCount();

				ChartGridAppearance areaAppearance = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Axis) as ChartGridAppearance;

				Color backColor = areaAppearance.BackColor;

				View3DAppearance view3d = (View3DAppearance)component.GetChartAppearance(ChartAppearanceTypes.View3D); 
				// The stacked box uses 90 percent of View3D.Scale and is raised by 5 percent of
				// the bounds height, where the unstacked box uses 80 and 10.
				float scale = view3d.Scale / 100.0f * 0.9f;

				if (this.ShouldDecreaseScale())
					scale = scale / 2.0f;

				// calculate X and Y position size
				RectangleF rect = new RectangleF(
					outerBounds.X + outerBounds.Width * (1 - scale) / 2, 
					outerBounds.Y - outerBounds.Height * 0.05f + outerBounds.Height * (1 - scale) / 2,
					outerBounds.Width * scale,
					outerBounds.Height * scale);

				double minY, maxY, Step;
				this.CalculateDataParams( (AxisAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY), out minY, out maxY, out Step );  

				// X runs from 0 to rowCount, one unit per stack, with a side of rect.Width divided
				// by rowCount, so 4 rows in a box 400 wide give 100. Z is a single slot from 0 to
				// 1.
				Scene3D scene3d = new Scene3D(rect, rect.Width/rowCount, 
					5.0f, 
					0, (double)rowCount, minY, maxY, 0, 1, backColor);
				ChartLayer3D.SetSceneElements(scene3d, this, LabelPos.posMid );

				bool cylinder = false;

				if (barType == Bar3DChartType.CylinderColumn ||	barType == Bar3DChartType.CylinderStackColumn)
					cylinder = true;

				// Gap factor used for both directions: ColumnSpacing 0 gives 0.4 and 20 gives 0.2,
				// so larger settings yield a smaller value.
				double spacing = 0.4/(1.0f + (float)app.ColumnSpacing / 20);
				bool completeStack = (this.stackStyle == StackStyle.Complete);

				ColumnChart3D columnChart3d = new ColumnChart3D(scene3d, 
					(float)(((view3d.XRotation - 114) / 180.0f) * Math.PI), 
					(float)(((view3d.YRotation) / 180.0f) * Math.PI), 
					(float)(((view3d.ZRotation) / 180.0f) * Math.PI),
					(int)view3d.Perspective, spacing, spacing, view3d.EdgeSize, cylinder, true, completeStack, minY, maxY, forceOutline, view3d.Outline);

				SeriesCollection serieses = this.data as SeriesCollection;

				// sum is the running stack height within one row. A segment is added only while
				// the sum stays in the Y range and the value is nonzero, unless the stack is
				// complete. With values 3 and 4 and a maxY of 6, the 3 is drawn and the 4 is
				// skipped because the sum reaches 7. Every segment sits at X equal to the row
				// index plus 0.5.
				for (int i = 0; i < rowCount; i++)
				{
					ISeries series = null;
					if (serieses != null && serieses.Count > i)
					{
						series = serieses[i];
					}

					double theValue = 0;
					double sum = 0;
					for (int j = 0; j < columnCount; j++)
					{
						object objectValue = null;
						theValue = 0;

						if (!GetData(i, j, ref objectValue, ref theValue))
						{
							sum += theValue;						

							Color startColor; Color endColor;
							GetColors(out startColor, out endColor, this.ChartColorModel, i, j, theValue, color, objectValue, this.data, false, false);

							if ((sum >= minY && sum <= maxY && theValue != 0) || completeStack) 
							{
								columnChart3d.Add(i, j, i + 0.5, 0.5, 
									theValue, 
									startColor, 
									endColor,
									objectValue as IDataPoint, series);
							}

						}		
					}
				}

				// Initialize runs after every Add and before the primitives are requested.
				columnChart3d.Initialize();

				ArrayList fillPolygons = columnChart3d.GetFillPrimitives(view3d.Light, cylinder);
				ArrayList outlinePolygons = columnChart3d.GetOutlinePrimitives();

				scene3d.AddLabels(rect, scene, this.OuterBound);

				// Cylinder types replace the box type, so PreparePathPrimitives gets the chart
				// type matching the geometry.
				ChartType chartType = ChartType.Stack3DColumnChart;
				if(cylinder)
					chartType = ChartType.CylinderStackColumnChart3D;
				this.PreparePathPrimitives(outlinePolygons, fillPolygons, color, scene, view3d, chartType);	

			}
			else			
			{
				DataAppearance dataAppearance = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance;
				// User limits apply only when UseMinMax is on, and values outside them are skipped
				// before any clamping to the axis range.
				double userMinValue = double.MinValue;
				double userMaxValue = double.MaxValue;

				if (dataAppearance != null && dataAppearance.UseMinMax)
				{
					userMinValue = dataAppearance.MinValue;
					userMaxValue = dataAppearance.MaxValue;
				}


				// Assumptions
				//
				// is column there are no label positions
				// always in mid of the Chart3D.
				// Applies to min and max values 

				View3DAppearance view3d = (View3DAppearance)component.GetChartAppearance(ChartAppearanceTypes.View3D); 
				ColumnChart3DAppearance app = (ColumnChart3DAppearance)this.GetAppearance();
				ColorAppearance color = (ColorAppearance)component.GetChartAppearance(ChartAppearanceTypes.Color);

				int rowCount = this.data.GetRowCount();
				int columnCount = this.data.GetColumnCount(); // category

				object objectValue = null;
					
				{

					ChartGridAppearance areaAppearance = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Axis) as ChartGridAppearance;

					Color backColor = areaAppearance.BackColor;

					float scale = view3d.Scale / 100.0f * 0.8f;
					if (this.ShouldDecreaseScale())
						scale = scale / 2.0f;

					// calculate X and Y position size
					RectangleF rect = new RectangleF(
						outerBounds.X + outerBounds.Width * (1 - scale) / 2, 
						outerBounds.Y - outerBounds.Height * 0.10f + outerBounds.Height * (1 - scale) / 2,
						outerBounds.Width * scale,
						outerBounds.Height * scale);

					// When there are more rows than columns, the box is narrowed to columnCount
					// over rowCount of its width and centered, and the side goes back to the
					// original width. Otherwise the side is the width times rowCount over
					// columnCount. A width of 400 with 4 rows and 2 columns gives a box 200 wide,
					// 100 in from the left, with side 400; 2 rows and 4 columns give a side of
					// 200.
					float sideLength = rect.Width;
					if (rowCount > columnCount) //To make the tickmarks on each axis even
					{
						rect.X = rect.X + (rect.Width - rect.Width/rowCount*columnCount)/2;
						rect.Width = rect.Width/rowCount*columnCount;
						sideLength = rect.Width * rowCount / columnCount;
					}
					else
					{
						sideLength = rect.Width * rowCount / columnCount; 
					}

					double minY, maxY, Step;
					this.CalculateDataParams( (AxisAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY), out minY, out maxY, out Step );  

					// X spans the columns and Z spans the rows, one unit per cell.
					Scene3D scene3d = new Scene3D(rect, sideLength, 
						5.0f, 
						0, (double)columnCount, minY, maxY, 0, (double)rowCount, backColor);
					ChartLayer3D.SetSceneElements(scene3d, this, LabelPos.posMid );

					bool cylinder = false;
					bool bLight = false;

					if (barType == Bar3DChartType.CylinderColumn ||	barType == Bar3DChartType.CylinderStackColumn)
						cylinder = true;

					double spacing = 0.4/(1.0f + (float)app.ColumnSpacing / 20);
					ColumnChart3D columnChart3d = new ColumnChart3D(scene3d, 
						(float)(((view3d.XRotation - 114) / 180.0f) * Math.PI), 
						(float)(((view3d.YRotation) / 180.0f) * Math.PI), 
						(float)(((view3d.ZRotation) / 180.0f) * Math.PI),
						(int)view3d.Perspective, spacing, spacing, view3d.EdgeSize, cylinder, false, bLight, minY, maxY, bLight, view3d.Outline);

					SeriesCollection serieses = this.data as SeriesCollection;

					// Columns form the outer loop and rows the inner one. Each column sits at the
					// center of its X and Z cell, and row j supplies the series.
					for (int i = 0; i < columnCount; i++)
					{
						objectValue = null;
						for (int j = 0; j < rowCount; j++)
						{
							ISeries series = null;
							if (serieses != null && serieses.Count > j)
							{
								series = serieses[j];
							}
							double theValue = 0;
							if (!GetData(j, i, ref objectValue, ref theValue))
							{

								//if data values are outside of (userMin <= value <= userMax), then skip.
								if (theValue < userMinValue || theValue > userMaxValue)
									continue;

								IDataPoint point = objectValue as IDataPoint;
								Color startColor; Color endColor;
								GetColors(out startColor, out endColor, this.ChartColorModel, j, i, theValue, color, objectValue, this.data, false, false);

								// Values inside the Y range are drawn as they are. Values above
								// maxY are drawn at maxY only when maxY is positive, values below
								// minY are drawn at minY only when minY is negative, and all
								// others are dropped. With a range of 0 to 100, 150 is drawn at
								// 100 while -5 is dropped.
								if (theValue >= minY && theValue <= maxY) 
								{
									columnChart3d.Add(j, i, i + 0.5, j + 0.5, theValue, startColor, endColor, point, series);
								} 
								else if (maxY > 0 && theValue > maxY)  //min and max are not actual chart min and max , but user specified chart min and max
								{
									theValue = maxY;
									columnChart3d.Add(j, i, i + 0.5, j + 0.5, theValue, startColor, endColor, point, series);
								} 
								else if (minY < 0 && theValue < minY)	//min and max are not actual chart min and max , but user specified chart min and max
								{
									theValue = minY;
									columnChart3d.Add(j, i, i + 0.5, j + 0.5, theValue, startColor, endColor, point, series);
								}
							}		
						}
					}


					columnChart3d.Initialize();

					ArrayList fillPolygons = columnChart3d.GetFillPrimitives(view3d.Light, cylinder);
					ArrayList outlinePolygons = columnChart3d.GetOutlinePrimitives();

					scene3d.AddLabels(rect, scene, this.OuterBound);

					ChartType chartType = ChartType.ColumnChart3D;
					if(cylinder)
						chartType = ChartType.CylinderColumnChart3D;

					this.PreparePathPrimitives(outlinePolygons, fillPolygons, color, scene, view3d, chartType);					
				}
			}
		}		

		/// <summary>
		/// Converts the system dash style value to one that can be used for a 
		/// Ultrachart line style object.
		/// </summary>
		/// <param name="style"><see cref="System.Drawing.Drawing2D.DashStyle"/> object.</param>
		/// <returns><see cref="Infragistics.UltraChart.Shared.Styles.LineStyle"/></returns>
		internal static LineStyle GetLineStyle( DashStyle style )
		{
			// Each call returns a new LineStyle; Custom and any other unlisted style fall back to
			// Solid.
			LineStyle lineStyle = new LineStyle();
			switch( style )
			{
				case DashStyle.Solid:
					lineStyle.DrawStyle = LineDrawStyle.Solid;
					break;
				case DashStyle.Dash:
					lineStyle.DrawStyle = LineDrawStyle.Dash;
					break;
				case DashStyle.Dot:
					lineStyle.DrawStyle = LineDrawStyle.Dot;
					break;
				case DashStyle.DashDot:
					lineStyle.DrawStyle = LineDrawStyle.DashDot;
					break;
				case DashStyle.DashDotDot:
					lineStyle.DrawStyle = LineDrawStyle.DashDotDot;
					break;
				default:
					lineStyle.DrawStyle = LineDrawStyle.Solid;
					break;
			}

			return lineStyle;
		} 

		/// <summary>
		/// Gets the matching <see cref="System.Drawing.Drawing2D.DashStyle"/> 
		/// based of the incoming UltraChart style object.
		/// </summary>
		/// <param name="style">A <see cref="Infragistics.UltraChart.Shared.Styles.LineDrawStyle"/> value.</param>
		/// <returns><see cref="System.Drawing.Drawing2D.DashStyle"/></returns>
		internal static DashStyle GetDashStyle( LineDrawStyle style )
		{
			// Unlisted values fall back to Solid, so the five styles named by both helpers map
			// back and forth unchanged.
			switch( style )
			{
				case LineDrawStyle.Solid:
					return DashStyle.Solid;
				case LineDrawStyle.Dash:
					return DashStyle.Dash;
				case LineDrawStyle.DashDot:
					return DashStyle.DashDot;
				case LineDrawStyle.DashDotDot:
					return DashStyle.DashDotDot;
				case LineDrawStyle.Dot:
					return DashStyle.Dot;
				default:
					return DashStyle.Solid;
			}
		}
	}
}
