/*
 * Draws spline lines by loading the spline tension from the appearance and then running the line
 * layer's fill. For each row, the buffered points are split into non-empty points and all points.
 * The non-empty line is drawn first, and a second all-points line flagged as empty follows
 * whenever a point is empty. The buffer is cleared afterwards.
 */
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	[ComVisible(true)]
	public class SplineLayer : LineLayer
	{

		#region Constructor
		public SplineLayer(IChartComponent component, ChartCore core) : base(component,core)
		{
		}
		#endregion

		public override string GetDataInvalidMessage()
		{
			if (Stacked)
			{
				double local_dataMin = data.GetDataMin();
				double local_dataMax = data.GetDataMax();
				// Same sign rule as for spline areas: mixed signs in stacked data select a
				// different message.
				if ((local_dataMin >= 0 && local_dataMax >= 0) || (local_dataMin <= 0 && local_dataMax <= 0))
					return SR.GetString("SR_1014");
				else
					return SR.GetString("SR_1073");
			}
			return SR.GetString("SR_1014");
		}

		public override ChartAppearance GetAppearance()
		{
			// Falls back to the component's Spline appearance when the base result is not a spline
			// appearance.
			ChartAppearance chartAppearance = base.GetAppearance() as SplineChartAppearance;
			if (chartAppearance != null)
				return chartAppearance;
			else 
				return component.GetChartAppearance(ChartAppearanceTypes.Spline);
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			SplineChartAppearance splineApp = (SplineChartAppearance)this.GetAppearance();

			this.splineTension = splineApp.SplineTension;
			base.FillSceneGraph(scene);
		}

		protected override void RenderPointsToScene(LineChartAppearance lineApp, 
			SceneGraph scene, PrimitiveCollection pointsForLineUnderConstruction, int row, int baseLineDataMapped)
		{
			if (pointsForLineUnderConstruction.Count > 0)
			{

				DataPoint[] dataPts = (DataPoint[])pointsForLineUnderConstruction.ToArray(typeof(DataPoint));
				
				LineStyle ls = new LineStyle(lineApp.StartStyle,lineApp.EndStyle,lineApp.DrawStyle);
				ls.MidPointAnchors = lineApp.MidPointAnchors;

				PrimitiveCollection all_Pts = new PrimitiveCollection();
				PrimitiveCollection nonEmpty_Pts = new PrimitiveCollection();
				all_Pts.AddRange(dataPts);
				bool hasEmptyPoint = false;
				foreach(DataPoint point in all_Pts)
				{
					if(!point.Empty)
						nonEmpty_Pts.Add(point);
					else
						hasEmptyPoint = true;
				}

				EmptyAppearance local_EmptyAppearance = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;
				// Without empty points, the normal line is always drawn. With empty points and
				// both empty flags off, it is skipped, leaving only the flagged pass below.
				if(local_EmptyAppearance == null || (!hasEmptyPoint || local_EmptyAppearance.EnableLineStyle || local_EmptyAppearance.EnablePE))
				{
					DataPoint[] noEmpty_Pts = (DataPoint[]) nonEmpty_Pts.ToArray(typeof(DataPoint));
					Polyline poly = new Polyline(noEmpty_Pts);
					base.AddLineToScene(poly, row, false,scene);
				}

				if(hasEmptyPoint)
				{
					// The flagged line keeps the empty points in order.
					DataPoint[] all_PtsArray = (DataPoint[]) all_Pts.ToArray(typeof(DataPoint));
					Polyline poly = new Polyline(all_PtsArray);
					base.AddLineToScene(poly, row, true, scene);
				}

				// Resets the buffer for the next row.
				pointsForLineUnderConstruction.Clear();
			}
		}

	}
}
