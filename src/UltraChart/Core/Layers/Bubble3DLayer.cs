/*
 * Draws a three-dimensional bubble chart into a scene graph. FillSceneGraph gets the X, Y and Z
 * ranges from MinMaxValues, lets custom axis ranges and smart tick scaling replace them, and
 * builds a Scene3D on those ranges. It then reads each cell through GetData and hands the points
 * that fall inside all three ranges to an AreaLineChart3D of bubble type, whose primitives go to
 * PreparePathPrimitives. The data is either a SeriesCollection of four-dimensional series or a
 * table whose columns 0 to 3 hold x, y, z and bubble size. Static helpers build ellipse paths with
 * gradient brushes for shading a sphere.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	[ComVisible(true)]
	public class Bubble3DLayer : Point3DLayer
	{
		public Bubble3DLayer(IChartComponent component, ChartCore core) : base(component, core) 
		{
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			DataAppearance data = (DataAppearance)component.GetChartAppearance(ChartAppearanceTypes.Data);
			View3DAppearance view3D = (View3DAppearance)component.GetChartAppearance(ChartAppearanceTypes.View3D);
			ColorAppearance color = (ColorAppearance)component.GetChartAppearance(ChartAppearanceTypes.Color);

			int rowCount = this.data.GetRowCount();
			int columnCount = this.data.GetColumnCount();

			AxisAppearance AxisX = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisX);
			AxisAppearance AxisY = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisY);
			AxisAppearance AxisZ = (AxisAppearance)component.GetChartAppearance(ChartAppearanceTypes.AxisZ);
			double labelStepX = 0;
			double labelStepY = 0;
			double labelStepZ = 0;
			double minX, minY, minZ, maxX, maxY, maxZ;

			MinMaxValues(out minX, out minY, out minZ, out maxX, out maxY, out maxZ);
			// A custom range replaces the padded data range only when RangeMin is below RangeMax;
			// an equal or inverted pair leaves the data range in place.
			if (AxisX.RangeType == AxisRangeType.Custom && AxisX.RangeMin < AxisX.RangeMax)
			{
				minX = AxisX.RangeMin;
				maxX = AxisX.RangeMax;
			}
			if (AxisY.RangeType == AxisRangeType.Custom && AxisY.RangeMin < AxisY.RangeMax)
			{
				minY = AxisY.RangeMin;
				maxY = AxisY.RangeMax;
			}
			if (AxisZ.RangeType == AxisRangeType.Custom && AxisZ.RangeMin < AxisZ.RangeMax)
			{
				minZ = AxisZ.RangeMin;
				maxZ = AxisZ.RangeMax;
			}
			// Smart scaling runs after the custom override, so it adjusts whichever range was
			// kept, and an axis not set to Smart keeps a label step of 0.
			if (AxisY.TickmarkStyle == AxisTickStyle.Smart)
				//smart scale for y axis
				AxisSmartScale(ref minY, ref maxY, out labelStepY);
			if (AxisX.TickmarkStyle == AxisTickStyle.Smart)
				//smart scale for x axis
				AxisSmartScale(ref minX, ref maxX, out labelStepX);
			if (AxisZ.TickmarkStyle == AxisTickStyle.Smart)
				//smart scale for z axis
				AxisSmartScale(ref minZ, ref maxZ, out labelStepZ);

			object objectValue = null;

			ChartGridAppearance areaAppearance = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Axis) as ChartGridAppearance;

			Color backColor = areaAppearance.BackColor;

			// The box is 80 percent of View3D.Scale as a fraction of the bounds, halved when
			// ShouldDecreaseScale asks for it. With Scale 100 and bounds 500 wide, the box is 400
			// wide, starts 50 in from the left, and is raised by a tenth of the bounds height.
			float scale = view3D.Scale / 100.0f * 0.8f;
			if (ShouldDecreaseScale())
				scale = scale / 2.0f;

			// calculate X and Y position size
			RectangleF rect = new RectangleF(
				outerBounds.X + outerBounds.Width * (1 - scale) / 2, 
				outerBounds.Y - outerBounds.Height * 0.10f + outerBounds.Height * (1 - scale) / 2,
				outerBounds.Width * scale,
				outerBounds.Height * scale);

			// The cube side equals the box width, so all three axes share one length on screen.
			float sideLength = rect.Width;

			Scene3D scene3d = new Scene3D(rect, sideLength, 
				5.0f, 
				minX, maxX, minY, maxY, minZ, maxZ, backColor);

			this.SetSceneElements(scene3d, minX, minY, minZ, maxX, maxY, maxZ, labelStepX, labelStepY, labelStepZ, this);

			double x = 0;
			double y = 0;
			double z = 0;
			double r = 0; 

			// Degrees become radians, with 114 taken off the X rotation, so XRotation 114 gives 0
			// radians.
			AreaLineChart3D areaLineChart3d = new AreaLineChart3D(scene3d, 
				(float)(((view3D.XRotation - 114) / 180.0f) * Math.PI), 
				(float)(((view3D.YRotation) / 180.0f) * Math.PI), 
				(float)(((view3D.ZRotation) / 180.0f) * Math.PI),
				(int)view3D.Perspective, 0, 1, minY, maxY, false, view3D.Outline, minY, AreaLineType.Bubble);

			// Series data reads one row per series and as many columns as that series has points;
			// table data reads columnCount columns in every row.
			SeriesCollection serieses = this.data as SeriesCollection;
			int rowsToLoop = (serieses != null) ? serieses.Count : rowCount;
			for (int i = 0; i < rowsToLoop; i++)
			{
				objectValue = null;
				ISeries series = null;
				int columnsToLoop = 0;
				if (serieses != null && serieses.Count > i)
				{
					series = serieses[i];
					columnsToLoop = series.GetPoints().Count;
				}
				else
					columnsToLoop = columnCount;

				for (int j = 0; j < columnsToLoop; j++)
				{
					// GetData returns false when it produced a point, so the negation keeps
					// readable cells and skips the rest.
					if (!GetData(i, j, ref objectValue, ref x, ref y, ref z, ref r))
					{
						IDataPoint point = objectValue as IDataPoint;
						Color colorStart; Color colorEnd;
						GetColors(out colorStart, out colorEnd, this.ChartColorModel, i, j, y, color, objectValue, this.data);

						// A point outside any one of the three ranges is dropped rather than
						// clamped.
						if (y >= minY && y <= maxY && 
							x >= minX && x <= maxX && 
							z >= minZ && z <= maxZ)
						{
							
							areaLineChart3d.Add(i, j, x, y, z, r, colorStart, colorEnd, point, series);

						}
					}
				}		
			}

			// Initialize runs once, after every Add and before the fill and outline primitives are
			// requested.
			areaLineChart3d.Initialize();

			ArrayList fillPolygons = areaLineChart3d.GetFillPrimitives(view3D.Light, false);
			ArrayList outlinePolygons = areaLineChart3d.GetOutlinePrimitives();	

			scene3d.AddLabels(rect, scene, this.OuterBound);

			ChartType chartType = ChartType.BubbleChart3D;		

			PreparePathPrimitives(outlinePolygons, fillPolygons, color, scene, view3D, chartType);
		}  

		/// <summary>
		/// Starts each bound at the opposite extreme so the first point sets it, then widens all
		/// six bounds by two thirds of the largest bubble size so edge bubbles stay inside the box.
		/// X values from 2 to 10 with a largest size of 3 are padded by 2, giving 0 to 12. Series
		/// data counts only FourDimensionalNumericSeries points, with sizes taken as absolute
		/// values; table data reads columns 0 to 3 of each row and uses column 3 as it is.
		/// </summary>
		internal void MinMaxValues(out double minX, out double minY, out double minZ, out double maxX, out double maxY, out double maxZ)
		{
			minX = System.Double.MaxValue;
			minY = System.Double.MaxValue;
			minZ = System.Double.MaxValue;
			maxX = System.Double.MinValue;
			maxY = System.Double.MinValue;
			maxZ = System.Double.MinValue;
			double maxW = System.Double.MinValue;

			if (this.data is SeriesCollection)
			{
				SeriesCollection serieses = this.data as SeriesCollection;
				foreach (SeriesBase series in serieses)
				{

					if (series is FourDimensionalNumericSeries)
					{
						FourDimensionalNumericSeries nSeries = series as FourDimensionalNumericSeries;
						foreach (FourDimensionalNumericDataPoint dataPoint in nSeries.Points)
						{
							minX = Math.Min(minX, dataPoint.ValueX);
							minY = Math.Min(minY, dataPoint.ValueY);
							minZ = Math.Min(minZ, dataPoint.ValueZ);
							maxX = Math.Max(maxX, dataPoint.ValueX);
							maxY = Math.Max(maxY, dataPoint.ValueY);
							maxZ = Math.Max(maxZ, dataPoint.ValueZ);
							maxW = Math.Max(maxW, Math.Abs(dataPoint.ValueW));
						}
					}
				}

				// to prevent circles bleeding, increase all bounries on the 
				// width of biggest sphere

				maxW = maxW / 1.5;

				maxX = maxX + maxW;
				minX = minX - maxW;
				maxY = maxY + maxW;
				minY = minY - maxW;
				maxZ = maxZ + maxW;
				minZ = minZ - maxW;
				return;
			}
			else
			{
				int rows = this.data.GetRowCount();
				for (int i = 0; i < rows; i++)
				{
					minX = Math.Min(minX, this.data.GetValue(i, 0));
					minY = Math.Min(minY, this.data.GetValue(i, 1));
					minZ = Math.Min(minZ, this.data.GetValue(i, 2));
					maxX = Math.Max(maxX, this.data.GetValue(i, 0));
					maxY = Math.Max(maxY, this.data.GetValue(i, 1));
					maxZ = Math.Max(maxZ, this.data.GetValue(i, 2));
					maxW = Math.Max(maxW, this.data.GetValue(i, 3));
				}
			}

			// to prevent circles bleeding, increase all bounries on the 
			// width of biggest sphere

			maxW = maxW / 1.5;

			maxX = maxX + maxW;
			minX = minX - maxW;
			maxY = maxY + maxW;
			minY = minY - maxW;
			maxZ = maxZ + maxW;
			minZ = minZ - maxW;
		}

		/// <summary>
		/// Returns false on success and true for a cell it cannot use, such as null. A
		/// four-dimensional point supplies its own values. A numeric cell makes it read columns 0
		/// to 3 of that row, whatever column was asked for, and wrap them in a new
		/// FourDimensionalNumericDataPoint with an empty label, so the caller still gets a data
		/// point object.
		/// </summary>
		internal bool GetData(int row, int column, ref object objectValue, ref double x, ref double y, ref double z, ref double r)
		{
			objectValue = this.data.GetObjectValue(row, column);

			// Verify the object is either a 
			// 1.) FourDimensionalNumericDataPoint
			// 2.) numeric value which will be converted to a FourDimensionalNumericDataPoint

			if (objectValue is FourDimensionalNumericDataPoint)
			{
				FourDimensionalNumericDataPoint sdp = objectValue as FourDimensionalNumericDataPoint;
				x = sdp.ValueX;
				y = sdp.ValueY;
				z = sdp.ValueZ;
				r = sdp.ValueW;
				return false;
			}
			else if (objectValue != null && Infragistics.UltraChart.Data.Util.NumericTypes.ContainsKey(objectValue.GetType()))
			{
				x = this.data.GetValue(row, 0);
				y = this.data.GetValue(row, 1);
				z = this.data.GetValue(row, 2);
				r = this.data.GetValue(row, 3);
				objectValue = new FourDimensionalNumericDataPoint(r, x, y, z, string.Empty, false);
				return false;
			}
			else
				return true;			
		}		

		/// <summary>
		/// Returns a new ellipse path and a -45 degree linear gradient running from 40 percent of
		/// the way between black and the color up to the color itself; the caller owns both
		/// disposable objects. A zero width or height is grown by one, because LinearGradientBrush
		/// rejects an empty rectangle.
		/// </summary>
		internal static void FillSphereLight(out GraphicsPath path, out Brush brush, RectangleF rect, Color color)
		{
			if (rect.Width == 0.0f || rect.Height == 0.0f)
			{
				rect.Width = rect.Width + 1;
				rect.Height = rect.Height + 1;
			}

			brush = new LinearGradientBrush(rect, 
													GradientColor(Color.Black, color, 0.4f), 
													GradientColor(Color.White, color, 1), 
													(float)-45);
			path = new GraphicsPath();
			path.AddEllipse(rect);

		}

		/// <summary>
		/// Builds a white highlight for a sphere. The returned path is the full ellipse, but the
		/// gradient comes from an ellipse 90 percent the size, moved right by a sixth of the width
		/// and up by an eighth of the height, and fading to transparent at its edge.
		/// </summary>
		internal static void FillSphereLightSpot(out GraphicsPath path, out Brush brush, RectangleF rect, Color color)
		{
            if (rect.Width == 0.0f || rect.Height == 0.0f)
            {
                rect.Width = rect.Width + 1;
                rect.Height = rect.Height + 1;
            }
			
            // adapted to avoid overlay on the top of sphere and make light spot spread 
            // from upper-left to lower-right corner of the sphere.

            //The initial settings of light spot
            //adjust the rectangle to make it smaller than the true sphere
			float minW = RGBtoLuminance(color) / 240.0f;
			RectangleF rectLight = new RectangleF(rect.X + rect.Width/6,rect.Y-rect.Height/8,rect.Width*0.9f,rect.Height*0.9f);
	        GraphicsPath lightPath = new GraphicsPath();
            lightPath.AddEllipse(rectLight);
            // minW is the brightness scaled to the range 0 to just under 1, and the center color
            // moves toward transparent by a coefficient: 1 minus minW above 0.7, minW minus 0.1 in
            // the middle band, minW plus 0.1 below. Pure red gives a minW of about 0.496 and a
            // coefficient of 0.396, so the center is white with alpha 154.
            PathGradientBrush glightBrush = new PathGradientBrush(lightPath);

            //configure the center color
			if(minW > 0.7)
			{
				glightBrush.CenterColor = GradientColor(Color.White , Color.Transparent , 1-minW);
			}
			else if((minW <= 0.7)&&(minW > 0.3))
			{
				glightBrush.CenterColor = GradientColor(Color.White , Color.Transparent , minW-0.1f);
			}
			else if(minW <= 0.3)
			{
				glightBrush.CenterColor = GradientColor(Color.White , Color.Transparent , minW+0.1f);
			}	

			// A single transparent surround color fades the spot to nothing at the edge of the
			// smaller ellipse.
			glightBrush.SurroundColors =  new Color[] {Color.Transparent};
			brush = glightBrush;
			path = new GraphicsPath();
			path.AddEllipse(rect);
		}

		/// <summary>
		/// Returns HSL lightness, the mean of the largest and smallest channel, on a 0 to 239 scale
		/// and truncated: white gives 239, black 0 and pure red 119.
		/// </summary>
		private static int RGBtoLuminance(Color color)	// brightness
		{
			//Turn the values of R,G,B to a scale from 0.0 to 1.0,
			//find the max and min and then re-scale it from 0 to 239 
			float R = color.R/(float)255;
			float G = color.G/(float)255;
			float B = color.B/(float)255;

			float max;
			if(R > G)
				max = (R > B) ? R :B;
			else
				max = (G > B) ? G : B;

			float min;
			if(R < G)
                min = (R < B) ? R : B;
			else
				min = (G < B) ? G :B;

			float brightness;
			brightness = (max + min) / 2;

			return (int)(brightness * 239);

		}   

		/// <summary>
		/// Clamps the coefficient to the range 0 through 1 and blends every channel, alpha
		/// included, so 0 gives colorStart and 1 gives colorEnd.
		/// </summary>
		private static Color GradientColor(Color colorStart, Color colorEnd, float coefficient)
		{
            if (coefficient < 0) coefficient = 0;
            if (coefficient > 1) coefficient = 1;
            int a = (int)(colorStart.A + (colorEnd.A - colorStart.A) * coefficient);
            int r = (int)(colorStart.R + (colorEnd.R - colorStart.R) * coefficient);
            int g = (int)(colorStart.G + (colorEnd.G - colorStart.G) * coefficient);
            int b = (int)(colorStart.B + (colorEnd.B - colorStart.B) * coefficient);
            return Color.FromArgb(a, r, g, b);

		}
		
		/// <summary>
		/// ANDs its result into dataIsValid, so a failure found by the base check stays. Series
		/// data needs at least one FourDimensionalNumericSeries; table data needs one row and the
		/// four columns that GetData and MinMaxValues read.
		/// </summary>
		protected override void ValidateDataForChart()
		{
			base.ValidateDataForChart();

			SeriesCollection serieses = this.data as SeriesCollection;
			

			FourDimensionalNumericSeries series = null;
			if (serieses != null)
			{
				foreach (ISeries s in serieses)
				{
					series = s as FourDimensionalNumericSeries;
					if (series != null)
						break;
				}

				this.dataIsValid &= (series != null);
			}
			else
			{
				this.dataIsValid &= (this.data.GetRowCount() > 0 && this.data.GetColumnCount() > 3);
			}	
		}
	}
}
