/*
 * Draws each data row as a 3D line ribbon, or as a spline through Spline3DLayer. FillSceneGraph
 * sizes a Scene3D box from the outer bounds and the row/column proportions and takes the value
 * range from the Y axis. It adds one segment per pair of neighbouring columns in each row to an
 * AreaLineChart3D and converts its primitives into scene path primitives. A single-column series
 * is widened to two slots so that a flat segment can still be drawn.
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
public class Line3DLayer : ChartLayer3D
{
	#region Constructor
	public Line3DLayer(Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core) : base(component, core)
	{
	}
	#endregion

	
	#region GetAppearance()

	public override ChartAppearance GetAppearance()
	{
		return this.component.GetChartAppearance(ChartAppearanceTypes.Line);
	}

	#endregion

	public override string GetDataInvalidMessage()
	{
		return SR.GetString("SR_1005");
	}

	#region FillSceneGraph

	public override void FillSceneGraph(SceneGraph scene)
	{
		DataAppearance dataAppear = (DataAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Data);
		View3DAppearance viewAppear = (View3DAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.View3D);
		ColorAppearance colors = (ColorAppearance) this.component.GetChartAppearance(ChartAppearanceTypes.Color);

        int rowCount = data.GetRowCount();
        int colCount = data.GetColumnCount();

        object resultDataPoint = null;
        ChartGridAppearance axGrid = this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Axis) as ChartGridAppearance;
        Color background = axGrid.BackColor;

		// Calculate the scale factor for this chart
		float scale = viewAppear.Scale / 100.0f * 0.8f;
		//ScaleDownChart for AllowChartShrinking property set to False
		if (this.ShouldDecreaseScale())
		{
			scale = scale / 2.0f;
		}


		// Centres the scaled rectangle and lifts it by a tenth of the outer height, as the other
		// 3D layers do.
		RectangleF rect = new RectangleF(
			outerBounds.X + outerBounds.Width * (1 - scale) / 2,
			outerBounds.Y - (outerBounds.Height * 0.1f) + outerBounds.Height * (1 - scale) / 2,
			outerBounds.Width * scale,
			outerBounds.Height * scale);

        //Create a scene3D that represents the data area.
        float depth = rect.Width;

		// 23352 - A line needs at least 2 points. When a series holds only one entry,
		// an extra slot is used so that the single value is drawn across both.
		bool useTempColCount = colCount == 1;
		// From here on colCount is 2, so the scene width, the depth ratio and the segment loop all
		// treat the data as two columns.
		if (useTempColCount)
		{
			colCount = 2;
		}

        // set the depth to be a multiple of the lengths
        if (rowCount > colCount)
        {
            // The width is narrowed so columns and rows get equal length; width 300 with 6 rows
            // and 3 columns gives width 150 and depth 300.
            rect.X += (rect.Width - (rect.Width / rowCount) * colCount) / 2;
            rect.Width = (rect.Width / rowCount) * colCount;

            depth = rect.Width * rowCount / colCount;
        }
        else
        {
            depth = rect.Width * rowCount / colCount;
        }

        double minValue;
        double maxValue;
        double smartInterval;

        // Value range and interval are derived from the Y axis settings and returned through out
        // parameters.
        CalculateDataParams((AxisAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY), out minValue, out maxValue, out smartInterval);

		// X spans 0 to colCount and Z spans 0 to rowCount, so the half-step positions used below
		// put each point in the middle of its slot.
		Scene3D scene3D = new Scene3D(rect, depth, 5, 0,
			colCount, minValue, maxValue, 0, rowCount, background);

		ChartLayer3D.SetSceneElements (scene3D, this, LabelPos.posMid);

        // Same rotation handling as the heat map, with X offset by -114 degrees before conversion
        // to radians.
        AreaLineChart3D temp = new AreaLineChart3D(scene3D,
					(float)(((viewAppear.XRotation - 114) / 180)*Math.PI),
					(float)((viewAppear.YRotation / 180) * Math.PI),
					(float)((viewAppear.ZRotation / 180) * Math.PI),
					(int)viewAppear.Perspective,
					0.4,viewAppear.EdgeSize,minValue,
					maxValue, false,
					viewAppear.Outline, minValue, AreaLineType.Line);

        SeriesCollection seriesCollection = this.data as SeriesCollection;

		SplineChart3DAppearance appear;
		// Spline3DLayer shares this method; for it the chart is set to splined, and Flatness comes
		// from the Spline3D appearance.
		if (this is Spline3DLayer) 
		{
			temp.Splined = true;
			appear = (SplineChart3DAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Spline3D);
			temp.Flatness = ((SplineChart3DAppearance)appear).Flatness;
		}

        // One segment joins each pair of neighbouring columns, giving colCount-1 per row, or
        // exactly one for the widened single column.
        for (int colIndex0 = 0; colIndex0 < colCount-1; colIndex0++)
        {
            // Reset per column; GetData may overwrite it by reference for each row.
            resultDataPoint = null;

            for (int rowIndex0 = 0; rowIndex0 < rowCount; rowIndex0++)
            {
                ISeries series = null; 
                if (seriesCollection != null && seriesCollection.Count > rowIndex0)
                        series = (ISeries)seriesCollection[rowIndex0];

                double s1 = 0.0;
                double s2 = 0.0;

                bool result = GetData( rowIndex0, colIndex0, ref resultDataPoint, ref s1);

                if (result == false)
                {
					// A single value becomes a flat segment whose end equals its start.
					if ( useTempColCount )
					{
						s2 = s1;
					}
					else
					{
						// When the lookup for the next column returns true, no segment is drawn
						// for this pair.
						result = GetData( rowIndex0, colIndex0 + 1, ref resultDataPoint, ref s2);

						if (result == true)
							continue;
					}

                    // Taken after the lookups above, so with two or more columns it holds whatever
                    // the next-column call left in resultDataPoint.
                    IDataPoint point1 = resultDataPoint as IDataPoint;

					Color tempColor, tempColor2;
					this.GetColors( out tempColor, out tempColor2, this.ChartColorModel, rowIndex0, colIndex0, s1, colors, resultDataPoint, this.data, false, false);

					// Only the start value is checked against the range; a segment starting
					// outside it is skipped, and the end value is not tested.
					if ((s1 >= minValue && s1 <= maxValue))
					{
						// The segment runs from X colIndex0+0.5 to colIndex0+1.5 at Z
						// rowIndex0+0.5; the two flags mark the first segment and the last
						// (colIndex0 == colCount-2).
						temp.Add(rowIndex0, colIndex0 + 1,
                            colIndex0 + 0.5, colIndex0 + 1.5,
                            rowIndex0 + 0.5, s1, s2, tempColor, tempColor2,
							colIndex0 == 0, colIndex0 == colCount - 2,
                            point1, series);
                    }
                }
            }
        }

        // Prepare data
        temp.Initialize();

		// Read only after Initialize, with the fill lit by the view's light setting.
		ArrayList fillPrims = temp.GetFillPrimitives( viewAppear.Light, false ); 
		ArrayList outlinePrims	= temp.GetOutlinePrimitives();

        // Draw the rectangular walls for the Scene.
        scene3D.AddLabels( rect, scene, this.OuterBound );
 
		// Tags primitives with the core's current chart type, so line and spline charts share this
		// path.
		this.PreparePathPrimitives( outlinePrims, fillPrims, colors, scene, viewAppear, this.ChartCore.ChartType );
    }

	#endregion
}
