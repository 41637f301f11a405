/*
 * Draws spline area charts by reusing the area layer's scene building, after loading the spline
 * tension from the appearance and setting flatBottom. For each row, the buffered points are split
 * into non-empty points and all points, and for polygons both sets are closed down to the mapped
 * baseline. The empty appearance decides which set the first pass draws. Rows holding empty points
 * get a second pass flagged as empty-point rendering, and the buffer is cleared afterwards so the
 * next row starts empty.
 */
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	[ComVisible(true)]
	public class SplineAreaLayer : AreaLayer
	{
		public SplineAreaLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		public override ChartAppearance GetAppearance()
		{
			// The `as` cast yields null when the base appearance is not a spline area appearance,
			// so the component's SplineArea appearance is used instead; FillSceneGraph relies on
			// this because it casts the result directly.
			ChartAppearance chartAppearance = base.GetAppearance() as SplineAreaChartAppearance;
			if (chartAppearance != null)
				return chartAppearance;
			else 
				return component.GetChartAppearance(ChartAppearanceTypes.SplineArea);
		}

		public override string GetDataInvalidMessage()
		{
			if (Stacked)
			{
				double local_dataMin = data.GetDataMin();
				double local_dataMax = data.GetDataMax();
				// Zero counts as either sign: min 0 and max 7 gives the unstacked message, while
				// min -3 and max 5 gives the mixed-sign message.
				if ((local_dataMin >= 0 && local_dataMax >= 0) || (local_dataMin <= 0 && local_dataMax <= 0))
					return SR.GetString("SR_1007");
				else
					return SR.GetString("SR_1073");
			}
			return SR.GetString("SR_1007");
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			SplineAreaChartAppearance splineAreaApp = (SplineAreaChartAppearance)GetAppearance();

			// Tension is read on every fill, so appearance changes take effect on the next render.
			this.splineTension = splineAreaApp.SplineTension;
			this.flatBottom = true;
			base.FillSceneGraph(scene);
		}

		protected override void RenderPointsToScene(AreaChartAppearance areaApp,
			SceneGraph scene, PrimitiveCollection pointsForLineUnderConstruction, 
			int row, bool polygon, int baseLineMapped)
		{
			if (pointsForLineUnderConstruction.Count > 0)
			{
				DataPoint[] dataPts = (DataPoint[])pointsForLineUnderConstruction.ToArray(typeof(DataPoint));
				
				LineStyle ls = new LineStyle(areaApp.LineStartCapStyle,areaApp.LineEndCapStyle,areaApp.LineDrawStyle);
				ls.MidPointAnchors = areaApp.MidPointAnchors;

				PrimitiveCollection dataPtsCollection = new PrimitiveCollection();
				dataPtsCollection.AddRange(dataPts);
				
				PrimitiveCollection noEmptyPtsCollection = new PrimitiveCollection();
				// Records whether any gap exists, which decides if the flagged second pass runs.
				bool hasEmptyPoint = false;

				foreach(DataPoint point in dataPtsCollection)
				{
					if(point.Empty)
						hasEmptyPoint = true;
					else
						noEmptyPtsCollection.Add(point);
				}

				if (polygon)
				{
					// A row made only of empty points has no non-empty outline to close.
					DataPoint first = noEmptyPtsCollection.Count > 0 ? noEmptyPtsCollection[0] as DataPoint : null;
					DataPoint last = noEmptyPtsCollection.Count > 0 ? noEmptyPtsCollection[noEmptyPtsCollection.Count - 1] as DataPoint : null;
					if (first != null && last != null)
					{
						// Adds the last x then the first x at the baseline, so points at x=10..50
						// close through (50,base) and (10,base). With a single non-empty point,
						// the count becomes 3, so the single-point check lets it through.
						noEmptyPtsCollection.Add(new DataPoint(last.point.X, baseLineMapped));
						noEmptyPtsCollection.Add(new DataPoint(first.point.X, baseLineMapped));
					}

					if (hasEmptyPoint)
					{
						// These ends may themselves be empty points, so they are taken from the
						// full collection.
						first = dataPtsCollection[0] as DataPoint;
						last = dataPtsCollection[dataPtsCollection.Count - 1] as DataPoint;
						if (first != null && last != null)
						{
							dataPtsCollection.Add(new DataPoint(last.point.X, baseLineMapped));
							dataPtsCollection.Add(new DataPoint(first.point.X, baseLineMapped));
						}
					}
				}

				// We shouldnt draw if there is only 1 point. GDI+ is not able to draw a polygon/polyline wth a single point.
				if (noEmptyPtsCollection.Count != 1)
				{
					EmptyAppearance local_EmptyAppearance = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Empty) as EmptyAppearance;
					DataPoint[] allDataPts;
					if (polygon)
					{
						// With EnablePE, the main polygon skips the empty points; otherwise it
						// runs through them.
						if (local_EmptyAppearance.EnablePE)
							allDataPts = (DataPoint[])noEmptyPtsCollection.ToArray(typeof(DataPoint));
						else
							allDataPts = (DataPoint[])dataPtsCollection.ToArray(typeof(DataPoint));
						
						Polygon poly = new Polygon(base.GetPolygonPoints(allDataPts, baseLineMapped));
						
						// False marks the normal, non-empty rendering.
						base.AddPolygonToScene(poly, row, false, scene);
					}
					else 
					{
						if (local_EmptyAppearance.EnableLineStyle)
							allDataPts = (DataPoint[])noEmptyPtsCollection.ToArray(typeof(DataPoint));
						else 
							allDataPts = (DataPoint[])dataPtsCollection.ToArray(typeof(DataPoint));
						
						Polyline poly = new Polyline(allDataPts);
						
						base.AddLineToScene(poly, row, false, scene);
					}
					
					// The second pass is flagged as empty-point rendering, so it draws over the
					// normal shape.
					if (hasEmptyPoint)
					{
						if (polygon && local_EmptyAppearance.EnablePE) 
						{
							// Uses every point, plus the baseline corners appended above, for the
							// flagged pass.
							Polygon poly = new Polygon(base.GetPolygonPoints((DataPoint[])dataPtsCollection.ToArray(typeof(DataPoint)), baseLineMapped));
							base.AddPolygonToScene(poly, row, true, scene);
						}
						else if (local_EmptyAppearance.EnableLineStyle)
						{
							// Reuses the array chosen in the first pass.
							Polyline poly = new Polyline(allDataPts);
							base.AddLineToScene(poly, row, true, scene);
						}
					}
				}
				// Clears the caller's buffer so the next row accumulates fresh points.
				pointsForLineUnderConstruction.Clear();
			}
		}

	}
}
