/*
 * Renders a grid of values as a 3D heat-map surface. FillSceneGraph works out the value and axis
 * ranges and sizes a Scene3D box from the outer bounds. It then walks each cell formed by
 * neighbouring rows and columns and gives two shaded triangles per cell to an AreaLineChart3D,
 * whose fill and outline primitives become scene path primitives. GetAltitudeColor colours a value
 * by stepping from the colour model's low fill colour toward its high one, in proportion to the
 * value's place in the data range.
 */
namespace Infragistics.UltraChart.Core.Layers;

using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Drawing;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Shared.Styles;

[ComVisible(true)]
public class Heatmap3DLayer : ChartLayer3D
{
	#region Constructor
	public Heatmap3DLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core) : base(component, core)
	{
	}
	#endregion

	
	#region GetAppearance()

	public override ChartAppearance GetAppearance()
	{
		return this.component.GetChartAppearance(ChartAppearanceTypes.HeatMap);
	}

	#endregion

	public override String GetDataInvalidMessage( )
	{
		return SR.GetString("SR_1004");
	}

	#region FillSceneGraph

	public override void FillSceneGraph(SceneGraph scene)
	{

		DataAppearance dataAppear = (DataAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Data);
		View3DAppearance viewAppear = (View3DAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.View3D);
		ColorAppearance colors = (ColorAppearance) this.component.GetChartAppearance(ChartAppearanceTypes.Color);

        int rowCount = data.GetRowCount();
        int colCount = data.GetColumnCount();

        double dMinValue = data.GetDataMin();
        double dMaxValue = data.GetDataMax();

        AxisAppearance xAxis = (AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisX);
        AxisAppearance yAxis = (AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisY);
        AxisAppearance zAxis = (AxisAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.AxisZ);

        object resultDataPoint = null;

        double smartInterval = 0.0;

		// A custom Y range replaces the data extremes only when its minimum is below its maximum;
		// an inverted or empty custom range leaves the data min and max in force.
		if( yAxis.RangeType == AxisRangeType.Custom && yAxis.RangeMin < yAxis.RangeMax )
		{
			dMinValue = yAxis.RangeMin;
			dMaxValue = yAxis.RangeMax;
		}

        double xMin, xMax;

        // With no custom range, X spans column indices 0 to colCount-1, so each column sits at a
        // whole-number X position and each cell is one unit wide.
        if (xAxis.RangeType == AxisRangeType.Custom)
        {
            xMin = xAxis.RangeMin;
            xMax = xAxis.RangeMax;
        }
        else
        {
            xMin = 0;
            xMax = colCount - 1;
        }

        double zMin, zMax;

        // Z follows the same rule for rows: by default it spans 0 to rowCount-1.
        if (zAxis.RangeType == AxisRangeType.Custom)
        {
            zMin = zAxis.RangeMin;
            zMax = zAxis.RangeMax;
        }
        else
        {
            zMin = 0;
            zMax = rowCount - 1;
        }

		// For smart tickmarks, AxisSmartScale may adjust the min and max by reference before they
		// size the scene.
		if ( yAxis.TickmarkStyle == AxisTickStyle.Smart )
			AxisSmartScale ( ref dMinValue, ref dMaxValue, out smartInterval );

        ChartGridAppearance axGrid = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Axis) as ChartGridAppearance;
        Color background = axGrid.BackColor;

		// Calculate the scale factor for this chart
		float scale = (viewAppear.Scale / 100.0f) * 0.8f;
		//ScaleDownChart for AllowChartShrinking property set to False
		if (this.ShouldDecreaseScale())
		{
			// Halving shrinks the plot to half size on each side while keeping it centred.
			scale = scale / 2.0f;
		}

		// Centres the scaled rectangle and lifts it by a tenth of the outer height; with an outer
		// width of 500 and Scale 100, scale is 0.8, so the width is 400 and X is offset by 50.
		RectangleF rect = new RectangleF(
			outerBounds.X + outerBounds.Width * (1 - scale) / 2,
			outerBounds.Y - (outerBounds.Height * 0.1f) + outerBounds.Height * (1 - scale) / 2,
			outerBounds.Width * scale,
			outerBounds.Height * scale);

        float depth = rect.Width;

        // This chart doesn't use a front wall, so we need to make the depth adjustment based off
        // the proportion of columns and rows, not just the row count.
        if (rowCount > colCount)
        {
            // With more rows than columns, the width is narrowed so that one column and one row
            // get the same length: width 400, 8 rows and 4 columns give width 200, X shifted by
            // 100 and depth 200*8/4 = 400.
            rect.X += (rect.Width - rect.Width / rowCount * colCount) / 2;
            rect.Width = rect.Width / rowCount * colCount;

            depth = rect.Width * rowCount / colCount;
        }
        else
        {
            // Here the width is kept: width 400 with 4 rows and 8 columns gives depth 400*4/8 =
            // 200, again 50 per row and per column.
            depth = rect.Width * rowCount / colCount;
        }

		Scene3D scene3D = new Scene3D(rect, depth,
							5,
							xMin, xMax, dMinValue,
							dMaxValue, zMin, zMax,
							background);

		ChartLayer3D.SetSceneElements (scene3D, this, LabelPos.posBeg);

        // The X rotation is offset by -114 degrees before conversion to radians, and the value
        // range is passed again as the surface's own limits.
        AreaLineChart3D temp = new AreaLineChart3D(scene3D,
					(float)(((viewAppear.XRotation - 114) / 180)*Math.PI),
					(float)((viewAppear.YRotation / 180) * Math.PI),
					(float)((viewAppear.ZRotation / 180) * Math.PI),
					(int)viewAppear.Perspective,
					(double)0,viewAppear.EdgeSize,dMinValue,
					dMaxValue, false,
					viewAppear.Outline, dMinValue, AreaLineType.HeatMap);

        SeriesCollection seriesCollection = this.data as SeriesCollection;

        int seriesIndex = 0;

        ISeries series = null;

        // Each cell needs the next column and row, so the loops stop one short of the last; e.g. 5
        // columns with the default xMax 4 give cells at columns 0 to 3. A custom xMax or zMax can
        // stop them earlier.
        for (int colIndex0 = 0; colIndex0 < colCount - 1; colIndex0++)
        {
            if (colIndex0 >= xMax) break;

            // resultDataPoint is reset for each column, and every GetData call below may overwrite
            // it by reference.
            resultDataPoint = null;
            for (int rowIndex0 = 0; rowIndex0 < rowCount - 1; rowIndex0++)
            {
                if (rowIndex0 >= zMax) break;

                series = null;
                // The row index picks the series from a SeriesCollection; for other data sources,
                // series stays null.
                if (seriesCollection != null && seriesCollection.Count > rowIndex0)
                        series = (ISeries)seriesCollection[rowIndex0];

                double s1 = 0.0;
                double s2 = 0.0;
                double s3 = 0.0;
                double s4 = 0.0;

                bool result = GetData(rowIndex0, colIndex0, ref resultDataPoint, ref s1);

                Color tempColor;
                if (result == false)
                {
					// The top-left point is captured before the next three GetData calls overwrite
					// resultDataPoint, so both triangles of the cell report this point.
					IDataPoint topLeftDataPoint = resultDataPoint as IDataPoint;
                    // Because && short-circuits, the first neighbour lookup that returns true
                    // stops the checks and the whole cell is skipped; a cell is drawn only when
                    // all four corner lookups return false.
                    if (!GetData(rowIndex0, colIndex0 + 1, ref resultDataPoint, ref s2) &&
                        !GetData(rowIndex0 + 1, colIndex0, ref resultDataPoint, ref s3) &&
                        !GetData(rowIndex0 + 1, colIndex0 + 1, ref resultDataPoint, ref s4))
                    {
                        Color tempColor2 = Color.White;
                        // Only tempColor2 from GetColors is kept; tempColor is recomputed below
                        // from the altitude gradient.
                        this.GetColors(out tempColor, out tempColor2, this.ChartColorModel, rowIndex0, colIndex0, s1, colors, resultDataPoint, this.data, false, false);

                        // The gradient ends come from the colour model: the fill colour at the
                        // first cell with value 0, and the fill colour at the last cell with the
                        // data maximum.
                        Color MinColor = this.ChartColorModel.getFillColor(0, 0, 0);

                        double maxValue = (double) this.data.GetDataMax();
                        Color MaxColor = this.ChartColorModel.getFillColor(rowCount - 1, colCount - 1, maxValue);

                        // First triangle: top-left, top-right and bottom-left corners, coloured by
                        // the mean of those three values.
                        tempColor = GetAltitudeColor(MinColor, MaxColor, (s1 + s2 + s3) / 3);

                        Color topLeftColor = GetAltitudeColor(MinColor, MaxColor, s1);
                        Color topRightColor = GetAltitudeColor(MinColor, MaxColor, s2);
                        Color bottomLeftColor = GetAltitudeColor(MinColor, MaxColor, s3);
                        Color bottomRightColor = GetAltitudeColor(MinColor, MaxColor, s4);

                        // After the row and column indices come three X (column) positions and
                        // then three Z (row) positions, one per vertex.
                        temp.Add(rowIndex0, colIndex0, colIndex0,
                                colIndex0 + 1, colIndex0,
                                rowIndex0, rowIndex0, rowIndex0 + 1,
                                s1, s2, s3, tempColor, tempColor2, topLeftColor, topRightColor, bottomLeftColor,
                                topLeftDataPoint, series);

                        // Second triangle: top-right, bottom-right and bottom-left, sharing the
                        // diagonal with the first, so the two triangles together cover the cell.
                        tempColor = GetAltitudeColor(MinColor, MaxColor, (s2 + s3 + s4) / 3);
                        temp.Add(rowIndex0, colIndex0 + 1, colIndex0 + 1,
                                colIndex0 + 1, colIndex0,
                                rowIndex0, rowIndex0 + 1, rowIndex0 + 1,
                                s2, s4, s3, tempColor, tempColor2, topRightColor, bottomRightColor, bottomLeftColor,
                                topLeftDataPoint, series);
                    }
                }
            }
        }
        // Prepare data
        temp.Initialize();

		// Primitives are taken only after Initialize has prepared the data, and the fill is lit by
		// the view's light setting.
		ArrayList fillPrims = temp.GetFillPrimitives( viewAppear.Light, false ); 
		ArrayList outlinePrims	= temp.GetOutlinePrimitives();

        // Draw the rectangular walls for the Scene.
        scene3D.AddLabels( rect, scene, this.OuterBound );
 
		ChartType ct = ChartType.HeatMapChart3D;

		// Turns the outline and fill lists into scene path primitives tagged as a 3D heat map.
		this.PreparePathPrimitives( outlinePrims, fillPrims, colors, scene, viewAppear, ct );
    }
	#endregion

    /// <summary>
    /// Method for calculating color based on data value
    /// </summary>
    /// <param name="startColor">Color assigned to the mindata value</param>
    /// <param name="endColor">Color assigned to the MaxData value</param>
    /// <param name="val">double calculated by the passed in double value minus the MinData value divided by the max data minus the MinData</param>
    /// <returns>A Color using the altitude scale value to determine RGB value</returns>
    protected Color GetAltitudeColor(Color startColor, Color endColor, double val)
    {
        // If we're assigning the same color to the minimum and maxium colors, we should dispatch the rest
        // of the color processing.
        if (startColor.Equals(endColor))
            return Color.FromArgb((int)ChartColorModel.GetAlpha(), startColor);

        // Signed per-channel steps from the start colour to the end colour.
        int rDiff = endColor.R - startColor.R;
        int gDiff = endColor.G - startColor.G;
        int bDiff = endColor.B - startColor.B;

        // diff is the floored Euclidean distance between the colours in RGB space; from (0,0,255)
        // to (255,0,0) it is floor(sqrt(130050)) = 360.
        int diff = (int)Math.Floor(Math.Sqrt((rDiff * rDiff) + (gDiff * gDiff) + (bDiff * bDiff)));
        // Equals compares more than the RGB channels, so colours with the same RGB can reach this
        // point; a zero distance returns the start colour and avoids dividing by zero below.
        if (diff == 0)
            return Color.FromArgb((int)ChartColorModel.GetAlpha(), startColor);

        // Equal data minimum and maximum give a zero range; the start colour is used then.
        double dataRange = data.GetDataMax() - data.GetDataMin();
        // The raw value is normalised against the data's own min and max; e.g. with data 0..100
        // and val 25, val1 is 0.25 and adjust1 is (int)(360*0.25) = 90.
        double val1 = dataRange == 0 ? 0 : (val - data.GetDataMin()) / dataRange;
        int adjust1 = (int)(diff * val1);

        // With that example, R = 0 + 90*255/360 = 63 and B = 255 + 90*(-255)/360 = 192 (integer
        // division truncates), and clamping keeps every channel within 0..255.
        int R = Math.Min(Math.Max(startColor.R + ((adjust1 * rDiff) / diff), 0), 255);
        int G = Math.Min(Math.Max(startColor.G + ((adjust1 * gDiff) / diff), 0), 255);
        int B = Math.Min(Math.Max(startColor.B + ((adjust1 * bDiff) / diff), 0), 255);

        // Alpha always comes from the colour model, not from either input colour.
        Color newColor = Color.FromArgb((int)ChartColorModel.GetAlpha(), R, G, B);

        return newColor;
    }

    /// <summary>
    /// Averages the RGB channels of the two colours using integer division and keeps the alpha of
    /// the first; (10,20,30) and (21,40,60) give (15,30,45).
    /// </summary>
    protected Color ScaleColor(Color color1, Color color2)
    {
        return Color.FromArgb(color1.A, (color1.R + color2.R)/2, (color1.G + color2.G)/2, (color1.B + color2.B)/2);
    }

    /// <summary>
    /// A cell needs two rows and two columns, so data with fewer than two of either is marked
    /// invalid.
    /// </summary>
    protected override void ValidateDataForChart()
    {
        if (data.GetColumnCount() < 2 || data.GetRowCount() < 2)
        {
            dataIsValid = false;
            return;
        }
        dataIsValid = true;
    }
}
