/*
 * Builds the scene graph for a 3D area chart. It fits a square-ish plot box inside the layer's
 * outer bounds and creates a Scene3D whose x axis counts columns, y axis spans the data range and
 * z axis counts rows. It then feeds each row's value pairs into an AreaLineChart3D as ribbon
 * segments, initializes that chart and turns its fill and outline primitives into scene paths. A
 * single data column is drawn as a flat ribbon by treating it as two equal columns.
 */
using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// Summary description for Area3DLayer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class Area3DLayer : ChartLayer3D
    {
        public Area3DLayer( IChartComponent component, ChartCore core ) : base( component, core )
        {
        }

        public override ChartAppearance GetAppearance()
        {
            return this.component.GetChartAppearance( ChartAppearanceTypes.Area );
        }

        public override string	GetDataInvalidMessage()
        {
            return Infragistics.UltraChart.Resources.SR.GetString("SR_1000");
        }
        
        public override void FillSceneGraph( SceneGraph scene )
        {
            #region Initialization

            DataAppearance dA = (DataAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Data);
			View3DAppearance v3A = (View3DAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.View3D);
			ColorAppearance colA = (ColorAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Color);

            int rowCount = this.data.GetRowCount();
			int columnCount = this.data.GetColumnCount();
			object d_ij;

			ChartGridAppearance cgA = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Axis) as ChartGridAppearance;
			Color back = cgA.BackColor;
			// Example: a View3D Scale of 100 gives 0.8, which becomes 0.4 when ShouldDecreaseScale
			// is true.
			float scale = v3A.Scale/100 * 0.8F;
            if( this.ShouldDecreaseScale() )
            {
				scale /= 2;
            }
			// Centres the scaled box horizontally and raises it by 10% of the outer height.
			// Example: outer bounds 0,0,500,400 at scale 0.8 give X 50, Y 0, width 400, height
			// 320.
			RectangleF boundsP = new RectangleF(this.outerBounds.X + this.outerBounds.Width*(1 - scale)/2,
                this.outerBounds.Y - this.outerBounds.Height*0.1F + this.outerBounds.Height*(1 - scale)/2,
                this.outerBounds.Width*scale,
                this.outerBounds.Height*scale);
			float newWidthP = boundsP.Width;

            // With one column there is no pair of neighbouring columns to join, so the count
            // becomes 2 and the second value is copied from the first in the loop below.
            bool wrappdy = 1 == columnCount;
            if (wrappdy)
            {
				columnCount = 2;
            }

			// Keeps the drawn face proportional to columns against rows. Example: width 400 with 4
			// rows and 2 columns narrows to 200, shifts X by 100, and keeps a depth width of 400.
			// With 2 rows and 4 columns, the width stays 400 and the depth width is 200.
			if (rowCount > columnCount)
            {
				boundsP.X += (boundsP.Width - boundsP.Width/rowCount*columnCount)/2;
				boundsP.Width	= boundsP.Width/rowCount*columnCount;
				newWidthP		= boundsP.Width*rowCount/columnCount;
            }
			else
            {
				newWidthP = boundsP.Width*rowCount/columnCount;
            }

			double	yMinP, yMaxP, sizeP;
			this.CalculateDataParams( (AxisAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.AxisY), out yMinP, out yMaxP, out sizeP );

			// Sets up the scene: x runs 0..columnCount, y runs yMinP..yMaxP, and z runs
			// 0..rowCount.
			Scene3D pA = new Scene3D(boundsP, newWidthP, 5, 0, columnCount,
                yMinP, yMaxP,
                0, rowCount,
				back);

            ChartLayer3D.SetSceneElements(pA, this, LabelPos.posMid);

			// The visible floor of the area is clamped to zero, so negative minimums still fill
			// from the zero plane.
			double visibleMinY = yMinP;
            if (visibleMinY < 0)
            {
				visibleMinY = 0;
            }

			// The X rotation is offset by 114 degrees before conversion to radians. The Y and Z
			// rotations are only converted.
			AreaLineChart3D	altA = new AreaLineChart3D(pA,
				(float)((v3A.XRotation - 114)/180*Math.PI),
				(float)(v3A.YRotation/180*Math.PI),
				(float)(v3A.ZRotation/180*Math.PI),
				(int)v3A.Perspective,
				0.4, v3A.EdgeSize,
				yMinP, yMaxP,
				false, v3A.Outline, visibleMinY,
				AreaLineType.Area
                );
			// The subclass is detected here, so it needs no code of its own.
			if (this is SplineArea3DLayer)
            {
				altA.Splined = true;
				altA.Flatness = 
					((SplineAreaChart3DAppearance)this.ChartComponent.GetChartAppearance(ChartAppearanceTypes.SplineArea3D)).Flatness;
            }

			SeriesCollection seriesCollection = data as SeriesCollection;

            // Builds one segment per adjacent column pair, j to j+1, for every row.
            for(int j=0; j < columnCount-1; j++)
            {
				d_ij = null;

                for(int i = 0; i < rowCount; i++)
                {

					ISeries series = null;
					if (null != seriesCollection)
					{
						if (seriesCollection.Count > i)
						{
							series = seriesCollection[i];
						}
					}

					double rowValue1 = 0;
					double rowValue2 = 0;
					// A true return from GetData skips the point. In the multi-column case, a true
					// return for column j+1 skips the segment as well.
					if (!GetData(i, j, ref d_ij, ref rowValue1) )
					{
						if (wrappdy)
						{
							rowValue2 = rowValue1;
						}
						else
						{
							if (GetData(i, j+1, ref d_ij, ref rowValue2) )
								continue;
						}

						Color	c1, c2;
						Object	obj = d_ij;
						GetColors( out c1, out c2, ChartColorModel, i, j, rowValue1, colA, d_ij, data, false, false );
						// Values outside the axis range are not drawn. The two flags tell the
						// chart which segment is the first and which is the last, so it can close
						// the ribbon ends.
						if( rowValue1 >= yMinP && rowValue1 <= yMaxP )
							altA.Add( i, j+1, j+.5, j+1.5, i+.5, rowValue1, rowValue2, c1, c2, j == 0, j == columnCount-2, obj as IDataPoint, series );
					}
                }
            }

			// Must run after every Add and before either primitive list is requested.
			altA.Initialize();

			ArrayList fillPrimitives = altA.GetFillPrimitives(v3A.Light, false);
			ArrayList outPrimitives = altA.GetOutlinePrimitives();

			pA.AddLabels(boundsP, scene, OuterBound);

			PreparePathPrimitives( outPrimitives, fillPrimitives, colA, scene, v3A, this.ChartCore.ChartType );
            #endregion //Initialization
        }
    }

    
}
