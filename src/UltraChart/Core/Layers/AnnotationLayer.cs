/*
 * Adds the chart's configured annotations to the scene graph. FillSceneGraph puts a clip-reset
 * graphics context into the scene, gives line annotations default offsets, and passes each
 * annotation to AddAnnotation. AddAnnotation resolves the annotation's location, and its offset if
 * it has one. A location becomes either a pixel point (GetPointFromLocation) or the primitives
 * already in the scene that sit at a row-column position (GetLocationParents with Match). The
 * AddAnnotationForAllParents overloads then render every resulting pairing. Row-column annotations
 * can only attach to primitives already added to the scene, so this layer must fill after the
 * chart primitives exist.
 */
#region Using directives

using System;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;

#endregion Using directives

namespace Infragistics.UltraChart.Core.Layers 
{
	/// <summary>
	/// Layer that renders the chart's annotations.
	/// GetAppearance() returns the chart component's annotation appearance.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class AnnotationLayer : Layer 
	{
		/// <summary>
		/// In Match, a row or column equal to this value on either side matches any row or column
		/// on the other side.
		/// </summary>
		private const int EntireDataSeries = -2;

		/// <summary>
		/// Written by GetPointFromLocation for ValueXY locations and kept between calls. If a
		/// composite chart has no usable first layer grid, the axes from the previous call are used
		/// again.
		/// </summary>
		private IAdvanceAxis xAxis;
		private IAdvanceAxis yAxis;

		#region Methods
		/// <summary>
		/// Pass in the IChartComponent for the base constructor
		/// </summary>
		/// <param name="component"></param>
		public AnnotationLayer(Resources.IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// FillSceneGraph casts this result to AnnotationsAppearance.
		/// </summary>
		public override Resources.Appearance.ChartAppearance GetAppearance()
		{
			return ChartComponent.GetChartAppearance(ChartAppearanceTypes.Annotations);
		}

		#endregion // Methods

		#region Match

		/// <summary>
		/// Example: location (Row 3, Column -2) matches primitives at (3,0) and (3,5), but not
		/// (2,0) or (3,-1).
		/// </summary>
		private bool Match(Location location, Primitive primitive)
		{
			// Annotations are not shown on legend primitives
			if (primitive.Path != null && primitive.Path.IndexOf("Legend") >= 0)
				return false;

			// When the data filter swaps rows and columns, the primitive's row and column are
			// swapped too. The annotation location is then compared against unswapped data
			// coordinates.
			ChartDataFilter filter = ChartCore.GetGridLayer().ChartData as ChartDataFilter;
			int loc_Row, loc_Col;
			if (filter != null && filter.GetSwapRowsAndColumns())
			{
				loc_Row = primitive.Column;
				loc_Col = primitive.Row;
			}
			else
			{
				loc_Row = primitive.Row;
				loc_Col = primitive.Column;
			}

			// A -1 on either side never matches, even against the -2 wildcard.
			if (location.Row != -1 && location.Column != -1 && loc_Row != -1 && loc_Col != -1)
				if (location.Row == loc_Row || location.Row == EntireDataSeries || loc_Row == EntireDataSeries)
					if (location.Column == loc_Col || location.Column == EntireDataSeries || loc_Col == EntireDataSeries)
						return true;

			return false;
		}

		private Point GetPointFromLocation(Resources.Appearance.Location location)
		{
			Point point = Point.Empty;
			switch (location.Type)
			{
				case LocationType.ValueXY:
				{
					// Composite charts take their axes from the grid of the first chart layer
					// only.
					if (this.ChartCore.ChartType == ChartType.Composite)
					{
						CompositeChartAppearance cca = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Composite) as CompositeChartAppearance;

						if (cca != null && cca.ChartLayers != null && 
							cca.ChartLayers.Count > 0 &&
							cca.ChartLayers[0].ChartLayer != null &&
							cca.ChartLayers[0].ChartLayer.Grid != null)
						{
							this.xAxis = cca.ChartLayers[0].ChartLayer.Grid["X"] as IAdvanceAxis;
							this.yAxis = cca.ChartLayers[0].ChartLayer.Grid["Y"] as IAdvanceAxis;
						}
					}
					else
					{
						this.xAxis = this.ChartCore.GetChartLayer().Grid["X"] as IAdvanceAxis;
						this.yAxis = this.ChartCore.GetChartLayer().Grid["Y"] as IAdvanceAxis;
					}

					// If either axis is missing or is not an IAdvanceAxis, the point stays (0,0).
					if (this.xAxis != null && this.yAxis != null)
					{
						// X values on a TimeAxis go through InverseNumericOf before Map. Every
						// other axis maps ValueX directly.
						if (this.xAxis is TimeAxis)
							point.X = (int)this.xAxis.Map(this.xAxis.InverseNumericOf(location.ValueX));
						else
							point.X = (int)this.xAxis.Map(location.ValueX);

						point.Y = (int)this.yAxis.Map(location.ValueY);
					}
					break;
				}
				// Row-column locations are resolved to primitives by GetLocationParents, so this
				// case returns Point.Empty.
				case LocationType.RowColumn:
					break;
				case LocationType.Pixels:
					point = new Point((int)location.LocationX, (int)location.LocationY);
					break;
				// Each coordinate is a percentage of the outer size minus its origin. Example:
				// Left 10, Width 410 and LocationX 50 give (410 - 10) * 0.5 = 200. Values of zero
				// or below give 0.
				case LocationType.Percentage:
				{
					Rectangle rect = this.ChartCore.GetBorderLayer().GetOuterBounds();
					if (location.LocationX > 0)
						point.X = (int)((rect.Width - rect.Left) * (location.LocationX / 100));
					else
						point.X = 0;
					if (location.LocationY > 0)
						point.Y = (int)((rect.Height - rect.Top) * (location.LocationY / 100));
					else
						point.Y = 0;
					break;
				}
				default:
					break;
			}

			return point;
		}

		private Infragistics.UltraChart.Core.Primitives.PrimitiveCollection GetLocationParents(SceneGraph scene, 
			Infragistics.UltraChart.Resources.Appearance.Location location)
		{
			Infragistics.UltraChart.Core.Primitives.PrimitiveCollection primitives = 
				new Infragistics.UltraChart.Core.Primitives.PrimitiveCollection();

			// Any other location type returns an empty collection, so nothing is rendered for it.
			if (location.Type == LocationType.RowColumn)
			{
				foreach(Primitive prim in scene)
				{
					// For point sets, polylines and non-hierarchical polygons, each data point is
					// matched individually and the container itself is never added.
					if (prim is PointSet || prim is Polyline || prim is Polygon)
					{
						Infragistics.UltraChart.Core.Primitives.DataPoint [] dataPnts = null;

						if (prim is PointSet)
							dataPnts = ((Infragistics.UltraChart.Core.Primitives.PointSet)prim).points;
						else if (prim is Polyline)
							dataPnts = ((Infragistics.UltraChart.Core.Primitives.Polyline)prim).points;
						else if (prim is Polygon)
						{
							// If the layer is Hierarchical, just add the prim. 
							if ( prim.Layer is HierarchicalLayer )
							{
								// Hierarchical polygons are added whole, without any row-column
								// check.
								primitives.Add(prim);
							}
							else
							{
								dataPnts = ((Polygon)prim).DataPoints;
							}
						}

						if (dataPnts != null)
							foreach(Infragistics.UltraChart.Core.Primitives.DataPoint dp in dataPnts)
								if (dp != null && Match(location, dp))
									primitives.Add(dp);
					}
					else if (Match(location, prim))
					{
						primitives.Add(prim);
					}
				}
			}

			return primitives;
		}

		/// <summary>
		/// Adds the annotations on top of what the base layer adds.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{   
			base.FillSceneGraph(scene);

			// The context goes into the scene before the annotations, so their drawing is not
			// limited by a clip set earlier.
			GraphicsContext gc = new GraphicsContext();
			gc.ResetClip();

			scene.Add(gc);

			AnnotationsAppearance annotationsAppearance = (AnnotationsAppearance)GetAppearance();

			if (annotationsAppearance.Visible)
			{					
				// Example: for 400x300 bounds, line annotations default to a width offset of 100
				// and a height offset of 75.
				Rectangle outerBounds = this.Core.GetChartLayer().GetOuterBounds();

				foreach (Resources.Appearance.IAnnotation ia in annotationsAppearance.Annotations)
				{					
					Resources.Appearance.Annotation annotation = ia as Resources.Appearance.Annotation;
					// IAnnotation implementations that are not Annotation skip the visibility
					// check and the defaults, but are still added below.
					if (annotation != null)
					{
						if (!annotation.Visible)
							continue;

						if (annotation is Resources.Appearance.LineAnnotation)
						{
							Resources.Appearance.LineAnnotation la = (Resources.Appearance.LineAnnotation)annotation;

							la.DefaultOffsetHeight = outerBounds.Height / 4;
							la.DefaultOffsetWidth = outerBounds.Width / 4;
						}
						else if (annotation is Resources.Appearance.LineImageAnnotation)
						{
							Resources.Appearance.LineImageAnnotation lia = (Resources.Appearance.LineImageAnnotation)annotation;

							lia.DefaultOffsetHeight = outerBounds.Height / 4;
							lia.DefaultOffsetWidth = outerBounds.Width / 4;
						}
					}					

					AddAnnotation(scene, ia);
				}
			}
		}

		/// <summary>
		/// Renders the annotation once on each parent. An empty collection renders nothing.
		/// </summary>
		private void AddAnnotationForAllParents(SceneGraph scene, IAnnotation annotation, PrimitiveCollection parents)
		{
			foreach (Primitive prim in parents)
				annotation.RenderAnnotation(scene, prim);
		}

		/// <summary>
		/// Renders every render/offset pairing. Example: 3 render parents and 2 offset parents give
		/// 6 renders.
		/// </summary>
		private void AddAnnotationForAllParents(SceneGraph scene, OffsetableAnnotation offsetable, 
			PrimitiveCollection renderParents, PrimitiveCollection offsetParents)
		{
			foreach (Primitive renderPrim in renderParents)
				foreach (Primitive offsetPrim in offsetParents)
					offsetable.RenderAnnotation(scene, renderPrim, offsetPrim);
		}

		private void AddAnnotationForAllParents(SceneGraph scene, OffsetableAnnotation offsetable, 
			PrimitiveCollection renderParents, Point offsetPoint)
		{
			foreach (Primitive prim in renderParents)
				offsetable.RenderAnnotation(scene, prim, offsetPoint);
		}

		private void AddAnnotationForAllParents(SceneGraph scene, OffsetableAnnotation offsetable, 
			Point renderPoint, PrimitiveCollection offsetParents)
		{
			foreach (Primitive prim in offsetParents)
				offsetable.RenderAnnotation(scene, renderPoint, prim);
		}

		/// <summary>
		/// The Location type picks the branch. For offsetable annotations, the OffsetMode and the
		/// Offset type then choose which RenderAnnotation overload is used.
		/// </summary>
		private void AddAnnotation(SceneGraph scene, IAnnotation annotation)
		{
			if (annotation.Location.Type == LocationType.RowColumn)
			{
				// Get the parent chart primitives that are found at this row-column location
				Infragistics.UltraChart.Core.Primitives.PrimitiveCollection parents =
					GetLocationParents(scene, annotation.Location);

				if (annotation is OffsetableAnnotation)
				{
					OffsetableAnnotation offsetable = (OffsetableAnnotation)annotation;

					// In Automatic mode the Offset location is not resolved at all.
					if (offsetable.OffsetMode == Infragistics.UltraChart.Shared.Styles.LocationOffsetMode.Automatic)
					{
						AddAnnotationForAllParents(scene, offsetable, parents);
					}
					else
					{
						// The offset is resolved just like the main location: to primitives for
						// row-column, otherwise to a point.
						if (offsetable.Offset.Type == LocationType.RowColumn)
						{
							Infragistics.UltraChart.Core.Primitives.PrimitiveCollection offsets = 
								GetLocationParents(scene, offsetable.Offset);
							AddAnnotationForAllParents(scene, offsetable, parents, offsets);
						}
						else
						{
							Point offsetPoint = GetPointFromLocation(offsetable.Offset);
							AddAnnotationForAllParents(scene, offsetable, parents, offsetPoint);
						}
					}
				}
				else
				{
					AddAnnotationForAllParents(scene, annotation, parents);
				}
			}
			else
			{
				Point renderPoint = GetPointFromLocation(annotation.Location);
				// A point with any coordinate outside ±1073741951 is dropped, and the annotation
				// is not rendered.
				if (renderPoint.X < -1073741951 || renderPoint.X > 1073741951 ||
				    renderPoint.Y < -1073741951 || renderPoint.Y > 1073741951)
					return;

				if (annotation is OffsetableAnnotation)
				{
					OffsetableAnnotation offsetable = (OffsetableAnnotation)annotation;

					if (offsetable.OffsetMode == Infragistics.UltraChart.Shared.Styles.LocationOffsetMode.Automatic)
					{
						// Automatic mode renders at the point alone.
						offsetable.RenderAnnotation(scene, renderPoint);
					}
					else
					{
						if (offsetable.Offset.Type == LocationType.RowColumn)
						{
							Infragistics.UltraChart.Core.Primitives.PrimitiveCollection offsets = 
								GetLocationParents(scene, offsetable.Offset);
							// One render per primitive found at the row-column offset.
							AddAnnotationForAllParents(scene, offsetable, renderPoint, offsets);
						}
						else
						{
							Point offsetPoint = GetPointFromLocation(offsetable.Offset);
							offsetable.RenderAnnotation(scene, renderPoint, offsetPoint);
						}
					}
				}
				else
				{
					annotation.RenderAnnotation(scene, renderPoint);
				}
			}			
		}

		#endregion // Match
	}
}
