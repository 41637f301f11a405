using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.Win.UltraWinChart;

using System.Collections;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance
{
	#region GradientEffect Class

	/// <summary>
	/// Applies a Gradient Effect to the Fill of the Chart elements
	/// </summary>
	[ComVisible(true)]
	public class GradientEffect : Effect
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public GradientEffect()
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component"></param>
		public GradientEffect(IChartComponent component):
		base(component)
		{

		}

		#endregion 

		#region Style

		private GradientStyle _style = GradientStyle.ForwardDiagonal;
		/// <summary>
		/// Gets/Sets the orientation of the Gradient.
		/// </summary>
		[LocalizedDescription("SR_363")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		public GradientStyle Style
		{
			get
			{
				return _style;
			}

			set
			{
				_style = value;
			}
		}

		/// <summary>
		/// Returns whether the property value should be serialized or not.  Property browser uses this method to determine 
		/// whether a property should be serialized or not.
		/// </summary>
		/// <returns>Whether the value should be serialized.</returns>
		protected bool ShouldSerializeStyle()
		{
			// The serialization check and Reset both treat ForwardDiagonal as the default, and
			// that must stay matched to the field's initial value.
			return this.Style != GradientStyle.ForwardDiagonal;
		}

		/// <summary>
		/// Method used in the Visual Studio design environment that is invoked when either a serialized value has to be written
		/// to the InitializeComponent method or when the user right clicks on a property in the editor and begins a drag and drop
		/// operation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStyle()
		{
			this.Style = GradientStyle.ForwardDiagonal;
		}

		#endregion

		#region Coloring

		private GradientColoringStyle _coloring = GradientColoringStyle.Darken;

		/// <summary>
		/// Gets/Sets the coloring of the gradients, relative to the base elements color.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_364")]
		public GradientColoringStyle Coloring
		{
			get
			{
				return _coloring;
			}

			set
			{
				_coloring = value;
			}
		}

		/// <summary>
		/// Returns whether the property value should be serialized or not.  Property browser uses this method to determine 
		/// whether a property should be serialized or not.
		/// </summary>
		/// <returns>Whether the value should be serialized.</returns>
		protected bool ShouldSerializeColoring()
		{
			// Darken is the default here, matching the field initializer and ResetColoring.
			return this.Coloring != GradientColoringStyle.Darken;
		}

		/// <summary>
		/// Method used in the Visual Studio design environment that is invoked when either a serialized value has to be written
		/// to the InitializeComponent method or when the user right clicks on a property in the editor and begins a drag and drop
		/// operation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColoring()
		{
			this.Coloring = GradientColoringStyle.Darken;
		}

		#endregion

		#region Clone

		/// <summary>
		/// Creates a Copy of the Effect
		/// </summary>
		/// <returns></returns>
		public override Effect Clone()
		{
			// The copy shares the same Component. It is not a copy of the component.
			GradientEffect clone = new GradientEffect(this.Component);
			clone.Coloring = this.Coloring;
			clone.Enabled = this.Enabled;
			clone.Style  = this.Style;

			return clone;
		}

		#endregion

		#region Apply

		/// <summary>
		/// Applies the Effect to the SceneGraph.
		/// </summary>
		/// <param name="scene">The scene graph that holds the rendering resources.</param>
		public override void Apply(SceneGraph scene)
		{
			// 3D chart types are detected by "3D" in the chart type name and skipped entirely. A
			// null Component does not block the effect.
			if (scene == null ||
                this.Component != null && this.Component.ChartType.ToString().IndexOf("3D") != -1)
			{
				return;
			}

			IEnumerator index = scene.GetEnumerator();
			try
			{
				while (index.MoveNext())
				{
					Primitive prim = index.Current as Primitive;

					// Only user-created primitives get the gradient, and scrollbar parts are left
					// alone whenever they have a Path.
					if ((prim.Caps & Primitive.PrimitiveType.UserCreated) > 0
						&& (prim.Path == null || prim.Path.IndexOf("ScrollBar") < 0))
					{
						// Fills that are already gradients, textures or images keep their look.
						// Only solid or unset fills are converted.
						if (prim.PE.ElementType == PaintElementType.SolidFill ||
							prim.PE.ElementType == PaintElementType.None)
						{
							int tostep = 1;

							System.Drawing.Color baseColor = prim.GetBaseColor();

							// Transparent shapes are skipped, because a gradient stop derived from
							// them would make them visible.
							if (baseColor != System.Drawing.Color.Transparent)
							{
								switch (this.Coloring)
								{
									case GradientColoringStyle.Lighten:
										// The step is capped by the channel with the least
										// headroom, so no channel can pass 255. For base
										// (200,100,50) the step is min(55,155,205) = 55 and the
										// stop color is (255,155,105).
										tostep = System.Math.Min(
											System.Math.Min(255 - baseColor.R, 255 - baseColor.G), 255 - baseColor.B);
										break;
									case GradientColoringStyle.Darken:
										// The step is capped by the smallest channel, so no
										// channel drops below 0. For base (200,100,50) the step is
										// -50 and the stop color is (150,50,0). For any other
										// Coloring value the step stays 1.
										tostep = -1 * System.Math.Min(
											System.Math.Min(baseColor.R, baseColor.G), baseColor.B);
										break;
								}

								// The paint element is cloned before it is changed, so a PE shared
								// with other primitives or with the chart appearance is not
								// modified through this one.
								prim.PE = prim.PE.Clone();
								prim.PE.ElementType = PaintElementType.Gradient;
								prim.PE.FillGradientStyle = this.Style;
								prim.PE.Fill = baseColor;
								// The stop color has no alpha argument, so it is fully opaque
								// whatever the base color's alpha is.
								prim.PE.FillStopColor = System.Drawing.Color.FromArgb(
									baseColor.R + tostep, baseColor.G + tostep, baseColor.B + tostep);
							}
						}
					}
				}
			}
			finally
			{
				IDisposable disp = index as IDisposable;
				if (disp != null) disp.Dispose();
			}
		}

		#endregion
	}

	#endregion // GradientEffect Class

	#region ShadowEffect Class

	/// <summary>
	/// Applies an appearance of having a shadow to the Chart.
	/// </summary>
	[ComVisible(true)]
	public class ShadowEffect : Effect
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ShadowEffect(IChartComponent component):
		base(component)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ShadowEffect()
		{
		}

		#endregion 

		#region Depth

		private int _depth = 5;

		/// <summary>
		/// Gets/Sets the depth of the shadow.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		[LocalizedDescription("SR_365")]
		[DefaultValue(5)]
		public int Depth
		{
			get
			{
				return _depth;
			}

			set
			{
				_depth = value;
			}
		}

		#endregion

		#region Color

		private System.Drawing.Color _color = System.Drawing.Color.DarkGray;

		/// <summary>
		/// Gets/Sets the color of the shadow.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		[LocalizedDescription("SR_366")]
		public System.Drawing.Color Color
		{
			get
			{
				return _color;
			}

			set
			{
				_color = value;
			}
		}

		/// <summary>
		/// Returns whether the property value should be serialized or not.  Property browser uses this method to determine 
		/// whether a property should be serialized or not.
		/// </summary>
		/// <returns>Whether the value should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColor()
		{
			// DarkGray must stay matched to the field initializer, since Color cannot use
			// DefaultValue.
			return this.Color != System.Drawing.Color.DarkGray;
		}

		/// <summary>
		/// Method used in the Visual Studio design environment that is invoked when either a serialized value has to be written
		/// to the InitializeComponent method or when the user right clicks on a property in the editor and begins a drag and drop
		/// operation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColor()
		{
			this.Color = System.Drawing.Color.DarkGray;
		}

		#endregion

		#region Angle

		private double _angle = 45;

		/// <summary>
		/// Gets/Sets the angle of the shadow.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		[LocalizedDescription("SR_367")]
		[DefaultValue(45)]
		public double Angle
		{
			get
			{
				return _angle;
			}

			set
			{
				_angle = value;
			}
		}

		#endregion

		#region Clone

		/// <summary>
		/// Creates a Copy of the Effect
		/// </summary>
		public override Effect Clone()
		{
			ShadowEffect clone = new ShadowEffect(this.Component);
			clone.Angle = this.Angle;
			clone.Color = this.Color;
			clone.Depth = this.Depth;
			clone.Enabled = this.Enabled;

			return clone;
		}

		#endregion

		#region Apply

		/// <summary>
		/// Applies the Shadow Effect to the passed in SceneGraph
		/// </summary>
		/// <param name="scene"></param>
		public override void Apply(SceneGraph scene)
		{
			// Check for null value.
			if (scene == null)
				return;

			// The offset is polar, truncated toward zero. With Depth 5 and Angle 45, cos and sin
			// are both about 0.707, so depthX = depthY = (int)3.54 = 3. Screen Y grows downward,
			// so positive angles push the shadow down and to the right.
			int depthX = (int)(this.Depth * Math.Cos(Math.PI * this.Angle / 180.0));
			int depthY = (int)(this.Depth * Math.Sin(Math.PI * this.Angle / 180.0));

			// Initialize a primitive collection to store of items to be drawn on top of
			// all the shadows
			PrimitiveCollection foregroundEntryPrims = new PrimitiveCollection();

			// Initialize pointer to the first foreground entry primitive
			Primitive firstForeGroundEntryPrim = null;

			// Cache the count now. Inserting shadows changes the count of the scenegraph while this loop
			// is being run, so the counters are adjusted for every inserted shadow.
			int sceneCount = scene.Count;
			for (int i = 0; i < sceneCount; i++)
			{
				Primitive prim = scene[i];
				// Legend items get no shadow, and neither do scrollbar parts.
				if ((prim.Caps & Primitive.PrimitiveType.UserCreated) > 0
					&& (prim.Path == null || prim.Path.IndexOf("ScrollBar") < 0 && prim.Path.IndexOf("Legend") < 0))
				{
					if (prim is Box)
					{
						Box box = prim as Box;
						System.Drawing.Rectangle newRect = new System.Drawing.Rectangle(
							box.rect.X + depthX, box.rect.Y + depthY, box.rect.Width, box.rect.Height);
						Box nbox = new Box(newRect);
						nbox.PE.ElementType = PaintElementType.SolidFill;
						nbox.PE.FillOpacity = box.PE.FillOpacity;
						nbox.PE.Fill = this.Color;
						nbox.PE.StrokeWidth = 0;
						nbox.PE.StrokeOpacity = 0;
	
						// Check to see if we are drawing a stacked chart
						ChartLayer layer = box.Layer as ChartLayer;
						// In a stacked layer, a box's shadow inserted right behind it would land
						// on top of the box below it in the stack. So these shadows are gathered
						// and inserted together further down.
						if (layer != null && layer.Stacked)
						{
							// Add the foreground entry primitive to the collection to be drawn on top later
							foregroundEntryPrims.Add(nbox);

							// and save off the first one, since the shadow gets painted immediately before it
							if (firstForeGroundEntryPrim == null)
								firstForeGroundEntryPrim = box;
						}
						else
						{
							scene.InsertBefore(nbox, box);
							// Increment the counters
							i++;
							sceneCount++;
						}
					}
					else if (prim is Ellipse)
					{
						Ellipse ellipse = prim as Ellipse;
						// Only the first point is shifted. The second point is passed on
						// unchanged, whatever it means to Ellipse.
						Ellipse nellipse =
							new Ellipse(new System.Drawing.Point(ellipse.p1.X + depthX, ellipse.p1.Y + depthY),
							new System.Drawing.Point(ellipse.p2.X, ellipse.p2.Y));
						nellipse.PE.ElementType = PaintElementType.SolidFill;
						nellipse.PE.FillOpacity = ellipse.PE.FillOpacity;
						nellipse.PE.Fill = this.Color;
						nellipse.PE.StrokeWidth = 0;
						nellipse.PE.StrokeOpacity = 0;
						nellipse.PE.Stroke = System.Drawing.Color.Transparent;
						scene.InsertBefore(nellipse, ellipse);
						// Increment the counters
						i++;
						sceneCount++;
					}
					else if (prim is Wedge)
					{
						Wedge wedge = prim as Wedge;
						Wedge nwedge = new Wedge(new System.Drawing.Point(wedge.Center.X + depthX,
							wedge.Center.Y + depthY), wedge.Radius,
							wedge.startAngle, wedge.angleSweep);
						nwedge.PE.Stroke = System.Drawing.Color.Transparent;
						nwedge.RadiusInner = wedge.RadiusInner;
						nwedge.PE.ElementType = PaintElementType.SolidFill;
						nwedge.PE.FillOpacity = wedge.PE.FillOpacity;
						nwedge.PE.Fill = this.Color;
						nwedge.PE.StrokeWidth = 0;
						nwedge.PE.StrokeOpacity = 0;
						scene.InsertBefore(nwedge, wedge);
						// Increment the counters
						i++;
						sceneCount++;
					}
					else if (prim is Polyline)
					{
						Polyline polyline = prim as Polyline;
						DataPoint[] points =
							new DataPoint[polyline.points.Length];
						for (int count = 0; count < polyline.points.Length; count++)
						{
							// Null entries stay null in the copy, so the shadow keeps the same
							// indexing as the source polyline.
							if (polyline.points[count] != null)
							{
								points[count] = new DataPoint(polyline.points[count].point);
								points[count].point.X += depthX;
								points[count].point.Y += depthY;
							}
						}

						Polyline npolyline = new Polyline(points, polyline.lineStyle);
						npolyline.splineTension = polyline.splineTension;
						npolyline.PE.StrokeWidth = polyline.PE.StrokeWidth;
						npolyline.PE.ElementType = PaintElementType.SolidFill;
						npolyline.PE.FillOpacity = polyline.PE.FillOpacity;
						npolyline.PE.Fill = this.Color;
						npolyline.PE.StrokeOpacity = 0;
						scene.InsertBefore(npolyline, polyline);
						// Increment the counters
						i++;
						sceneCount++;
					}
					else if (prim is PointSet)
					{
						PointSet pset = prim as PointSet;
						DataPoint[] points = new DataPoint[pset.points.Length];
						for (int count = 0; count < pset.points.Length; count++)
						{
							// Check for null points
						if (pset.points[count] != null)
						{
							points[count] = new DataPoint(pset.points[count].point);
							points[count].point.X += depthX;
							points[count].point.Y += depthY;
							points[count].PE.StrokeOpacity = pset.points[count].PE.StrokeOpacity;
							points[count].PE.Stroke = this.Color;
							points[count].PE.StrokeWidth = pset.points[count].PE.StrokeWidth;
							points[count].PE.ElementType = PaintElementType.SolidFill;
							points[count].PE.FillOpacity = pset.points[count].PE.FillOpacity;
							points[count].PE.Fill = this.Color;
							// This overwrites the opacity copied a few lines above, so shadow
							// points draw no outline.
							points[count].PE.StrokeOpacity = 0;
						}
						}
						PointSet npset = new PointSet(points, pset.icon, pset.iconSize);
						npset.PE.Stroke = this.Color;
						npset.PE.StrokeOpacity = pset.PE.StrokeOpacity;
						npset.PE.StrokeWidth = pset.PE.StrokeWidth;
						npset.PE.ElementType = PaintElementType.SolidFill;
						npset.PE.FillOpacity = pset.PE.FillOpacity;
						npset.PE.Fill = this.Color;
						npset.PE.StrokeOpacity = 0;
						scene.InsertBefore(npset, pset);
						// Increment the counters
						i++;
						sceneCount++;
					}
					else if (prim is Polygon)
					{
						Polygon polygon = prim as Polygon;
						Polygon npolygon = null;
						// DataPoints take priority over plain Points when both are present. A
						// polygon with neither produces no shadow and shifts no counters.
						if (polygon.DataPoints != null && polygon.DataPoints.Length > 0)
						{
							DataPoint[] dpts = new DataPoint[polygon.DataPoints.Length];
							for (int count = 0; count < polygon.DataPoints.Length; count++)
							{
								dpts[count] = new DataPoint(polygon.DataPoints[count].point);
								dpts[count].point.X += depthX;
								dpts[count].point.Y += depthY;
								dpts[count].PE.StrokeWidth = polygon.DataPoints[count].PE.StrokeWidth;
								dpts[count].PE.ElementType = PaintElementType.SolidFill;
								dpts[count].PE.FillOpacity = polygon.DataPoints[count].PE.FillOpacity;
								dpts[count].PE.Fill = this.Color;
								dpts[count].PE.StrokeOpacity = polygon.DataPoints[count].PE.StrokeOpacity;
								dpts[count].PE.Stroke = this.Color;
							}
							npolygon = new Polygon(dpts);
						}
						else if (polygon.Points != null && polygon.Points.Length > 0)
						{
							System.Drawing.Point[] nsPts = new System.Drawing.Point[polygon.Points.Length];
							for (int count = 0; count < polygon.Points.Length; count++)
							{
								nsPts[count] = new System.Drawing.Point(
									polygon.Points[count].X + depthX, polygon.Points[count].Y + depthY);
							}
							npolygon = new Polygon(nsPts);
						}
						// No shadow was built for an empty polygon, so nothing is inserted and the
						// counters stay as they are.
						if (npolygon != null)
						{
							npolygon.splineTension = polygon.splineTension;
							npolygon.flatBottom = polygon.flatBottom;
							npolygon.PE.ElementType = PaintElementType.SolidFill;
							npolygon.PE.StrokeWidth = 0;
							npolygon.PE.FillOpacity = polygon.PE.FillOpacity;
							npolygon.PE.Fill = this.Color;
							npolygon.PE.Stroke = this.Color;
							npolygon.PE.StrokeOpacity = 0;
							scene.InsertBefore(npolygon, polygon);
							// Increment the counters
							i++;
							sceneCount++;
						}
					}
				}
			}

			// Check to see if we saved off any foreground entries primitives
			if (firstForeGroundEntryPrim != null && foregroundEntryPrims.Count > 0)
			{
				// Insert them below the first one so they are on top of all the shadows
				scene.InsertBefore(
				  foregroundEntryPrims.ToArray(),
				  firstForeGroundEntryPrim);
			}
		}

		#endregion // Apply
	}

	#endregion // ShadowEffect Class

	#region StrokeEffect Class

	/// <summary>
	/// Applies a specific stroke to the outline of the chart.
	/// </summary>
	[ComVisible(true)]
	public class StrokeEffect : Effect
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public StrokeEffect()
		{

		}

		#endregion

		#region Private Vars

		private int				strokeWidth			= 1;
		private System.Drawing.Color	strokeColor			= System.Drawing.Color.Black;
		private byte			strokeOpacity		= 255;
		#endregion

		#region StrokeWidth

		/// <summary>
		/// Gets/Sets the Width of the line.
		/// </summary>
		[LocalizedDescription("SR_231")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		[DefaultValue(1)]
		public int StrokeWidth
		{
			get
			{
				return strokeWidth;
			}

			set
			{
				strokeWidth = value;
			}
		}

		#endregion

		#region StrokeColor

		/// <summary>
		/// Gets/Sets the color of the line
		/// </summary>
		[LocalizedDescription("SR_228")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		public System.Drawing.Color StrokeColor
		{
			get
			{
				return strokeColor;
			}

			set
			{
				strokeColor = value;
			}
		}

		/// <summary>
		/// Returns whether the property value should be serialized or not.  Property browser uses this method to determine 
		/// whether a property should be serialized or not.
		/// </summary>
		/// <returns>Whether the value should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeStrokeColor()
		{
			// Black must stay matched to the field initializer and ResetStrokeColor.
			return this.StrokeColor != System.Drawing.Color.Black;
		}

		/// <summary>
		/// Method used in the Visual Studio design environment that is invoked when either a serialized value has to be written
		/// to the InitializeComponent method or when the user right clicks on a property in the editor and begins a drag and drop
		/// operation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStrokeColor()
		{
			this.StrokeColor = System.Drawing.Color.Black;
		}

		#endregion

		#region StrokeOpacity

		/// <summary>
		/// Gets/Sets the opacity of the line
		/// </summary>
		[LocalizedDescription("SR_230")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		[DefaultValue(255)]
		public byte StrokeOpacity
		{
			get
			{
				return strokeOpacity;
			}

			set
			{
				strokeOpacity = value;
			}
		}

		#endregion

		#region Clone

		/// <summary>
		/// Creates a copy of the Effect that has exactly the same properties and values as the orignal.
		/// </summary>
		/// <returns>A copy of the Effect with the exact same property values as the original.</returns>
		public override Effect Clone()
		{
			StrokeEffect clone = new StrokeEffect();
			clone.Enabled = this.Enabled;
			clone.StrokeColor = this.StrokeColor;
			clone.StrokeWidth = this.StrokeWidth;
			// The copy is made with the parameterless constructor, so it has no Component set.
			clone.StrokeOpacity = strokeOpacity;

			return clone;
		}

		#endregion

		#region Apply(SceneGraph scene)

		/// <summary>
		/// Applies the Stroke Effect to the passed in SceneGraph
		/// </summary>
		/// <param name="scene"></param>
		public override void Apply(SceneGraph scene)
		{
			// Check for null
			if (scene == null)
				return;
			
			IEnumerator index = scene.GetEnumerator();
			try
			{
				while(index.MoveNext())
				{
					Primitive prim = index.Current as Primitive;

					if((prim.Caps & Primitive.PrimitiveType.UserCreated ) > 0
						&& (prim.Path == null || prim.Path.IndexOf("ScrollBar") < 0))
					{
						// A zero width is not applied to lines and polylines, because a line with
						// no stroke would vanish. Filled shapes can take a zero width to drop
						// their outline.
						if (this.StrokeWidth != 0 || 
							(!(prim is Polyline) && !(prim is Line)))
						{
							// The paint element is cloned first, so shared paint elements are not
							// restyled through this primitive.
							prim.PE = prim.PE.Clone();
							prim.PE.Stroke = this.StrokeColor;
							prim.PE.StrokeWidth = this.StrokeWidth;
							prim.PE.StrokeOpacity= this.StrokeOpacity;
						}
					}
				}
			}
			finally
			{
				IDisposable disp = index as IDisposable;
				if (disp != null) disp.Dispose();
			}
		}

		#endregion
	}

	#endregion // StrokeEffect Class

	#region TextureEffect Class

	/// <summary>
	/// Applies a texture to Charts.
	/// </summary>
	[ComVisible(true)]
	public class TextureEffect : Effect
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public TextureEffect(IChartComponent component):
		base(component)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public TextureEffect()
		{

		}

		#endregion // Constructor

		#region Texture

		private TexturePresets _texture = TexturePresets.LightGrain;

		/// <summary>
		/// Gets/Sets the type of preset texture to be used in the effect.
		/// </summary>
		/// <remarks>
		/// Note: This is ignored if you specify a CustomImage value.
		/// </remarks>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		[LocalizedDescription("SR_368")]
		public TexturePresets Texture
		{
			get { return _texture; }
			set { _texture = value; }
		}

		/// <summary>
		/// Returns whether the property value should be serialized or not.  Property browser uses this method to determine 
		/// whether a property should be serialized or not.
		/// </summary>
		/// <returns>Whether the value should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTexture()
		{
			// LightGrain must stay matched to the field initializer and ResetTexture.
			return this.Texture != TexturePresets.LightGrain;
		}

		/// <summary>
		/// Method used in the Visual Studio design environment that is invoked when either a serialized value has to be written
		/// to the InitializeComponent method or when the user right clicks on a property in the editor and begins a drag and drop
		/// operation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTexture()
		{
			this.Texture = TexturePresets.LightGrain;
		}

		#endregion // Texture

		#region CustomImage
		private System.Drawing.Image _customImage;

		/// <summary>
		/// Gets or sets an image to be used rather than one of the presets
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(System.Drawing.ImageConverter))]
		[WebBrowsable(false)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		public System.Drawing.Image CustomImage
		{
			get
			{
				return _customImage;
			}
			set
			{
				_customImage = value;
			}
		}
		#endregion // CustomImage

		#region CustomImagePath
		private string _customImagePath;

		/// <summary>
		/// Gets or sets an image path to be used rather than one of the presets
		/// </summary>
		[WinBrowsable(false)]
		[Browsable(true)]
		[Editor("System.Windows.Forms.Design.FileNameEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		public string CustomImagePath
		{
			get
			{
				return _customImagePath;
			}
			set
			{
				 _customImagePath = value;
			}
		}
		#endregion // CustomImagePath

		#region Clone

		/// <summary>
		/// Creates a copy of the Effect that has exactly the same properties and values as the orignal.
		/// </summary>
		/// <returns>A copy of the Effect with the exact same property values as the original.</returns>
		public override Effect Clone()
		{
			TextureEffect clone = new TextureEffect(this.Component);
			clone.Enabled = this.Enabled;
			clone.Texture = this.Texture;
			clone.ApplyTo = this.ApplyTo;

			// Copy the custom image along with the path selection.
			if (this.CustomImage != null)
				clone.CustomImage = this.CustomImage.Clone() as System.Drawing.Image;
			clone.CustomImagePath = this.CustomImagePath;
			return clone;
		}

		#endregion // Clone

		#region Apply

		/// <summary>
		/// Applies the effect to a .NET Bitmap
		/// </summary>
		/// <param name="chartImage"></param>
		public override void Apply(System.Drawing.Bitmap chartImage)
		{
			// Apply only when ApplyTo property is set to ChartImage
			if (this.ApplyTo == EffectApplicationMode.ChartImage)
			{
				System.Drawing.GraphicsUnit units = System.Drawing.GraphicsUnit.Pixel;
				System.Drawing.RectangleF bounds = chartImage.GetBounds(ref units);

				int width = (int)bounds.Width;
				int height = (int)bounds.Height;

				// The texture comes from the custom image when one is set, otherwise from the
				// preset, and its values are inverted. Each value is then used as the amount to
				// darken a pixel by.
				byte[,] values = Textures.TextureValues.Invert(
					Textures.TextureValues.FromPreset(this.Texture, this.GetImage() as System.Drawing.Bitmap));
		
				int upperBlockWidth = values.GetUpperBound(1);
				int upperBlockHeight = values.GetUpperBound(0);

				// A texture with a zero upper bound in either dimension would make the modulo
				// below divide by zero, so the bitmap is left as it is.
				if (upperBlockWidth == 0 || upperBlockHeight == 0)
					return;

				// GetPixel and SetPixel are called once per pixel, so the cost grows with width
				// times height.
				for(int y=0;y<height;++y)
				{
					for(int x=0;x<width;++x)
					{
						System.Drawing.Color pixel = chartImage.GetPixel(x, y);

						// The texture tiles across the image by wrapping each coordinate with the
						// upper bound of that dimension.
						int blockX = x % upperBlockWidth;
						int blockY = y % upperBlockHeight;

						// subtract the texture value from the pixel value
						int val = (int)values[blockY, blockX];
						// The subtraction is clamped at 0 so a channel never wraps below black,
						// and alpha is kept as it was.
						int r = Math.Max(pixel.R - val, 0);
						int g = Math.Max(pixel.G - val, 0);
						int b = Math.Max(pixel.B - val, 0);

						// re-assign the darkened pixel value to the image
						chartImage.SetPixel(x, y, System.Drawing.Color.FromArgb(pixel.A, r, g, b));
					}
				}
			}
		}

		/// <summary>
		/// Applies the effect to the passed in SceneGraph.
		/// </summary>
		/// <param name="scene"></param>
		public override void Apply(Infragistics.UltraChart.Core.SceneGraph scene)
		{
			if (this.ApplyTo == EffectApplicationMode.Background)
			{
				IEnumerator index = scene.GetEnumerator();
				try
				{
					while(index.MoveNext())
					{
						Primitive prim = index.Current as Primitive;
						// In Background mode only the primitive whose Path is exactly "Border" is
						// textured.
						if (prim.Path == "Border")
						{
							// Unlike the gradient and stroke effects, this writes into the
							// primitive's existing paint element without cloning it first.
							prim.PE.ElementType = PaintElementType.Texture;
							prim.PE.Texture = this.Texture;
							prim.PE.TextureApplication = TextureApplicationStyle.Inverted;
							// GetImage is called once per matched primitive. With only a path set,
							// each call loads the file again.
							prim.PE.FillImage = this.GetImage();
						}
					}
				}
				finally
				{
					IDisposable disp = index as IDisposable;
					if (disp != null) disp.Dispose();
				}
			}
			else if (this.ApplyTo == EffectApplicationMode.Skin)
			{
				IEnumerator index = scene.GetEnumerator();
				try
				{
					while(index.MoveNext())
					{
						Primitive prim = index.Current as Primitive;
						// In Skin mode every user-created primitive outside a scrollbar is
						// textured, whatever fill type it had.
						if ((prim.Caps & Primitive.PrimitiveType.UserCreated ) > 0
							&& (prim.Path == null || prim.Path.IndexOf("ScrollBar") < 0))
						{
							prim.PE.ElementType = PaintElementType.Texture;
							prim.PE.Texture = this.Texture;
							prim.PE.TextureApplication = TextureApplicationStyle.Inverted;
							prim.PE.FillImage = this.GetImage();
						}
					}
				}
				finally
				{
					IDisposable disp = index as IDisposable;
					if (disp != null) disp.Dispose();
				}
			}
		}

		#endregion

		#region ApplyTo
		/// <summary>
		/// No initializer is set, so the starting value is the enum member with value zero.
		/// </summary>
		private EffectApplicationMode _applyTo;

		/// <summary>
		/// Gets or sets where the Texture is applied. ie. the whole chart around the edges, or only inside the chart over the Skin
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), PersistenceMode(PersistenceMode.Attribute)]
		[LocalizedDescription("SR_369")]
		public EffectApplicationMode ApplyTo
		{
			get
			{
				return _applyTo;
			}
			set
			{
				 _applyTo = value;
			}
		}

		/// <summary>
		/// Returns whether the property value should be serialized or not.  Property browser uses this method to determine 
		/// whether a property should be serialized or not.
		/// </summary>
		/// <returns>Whether the value should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeApplyTo()
		{
			// This check treats Background as the default, and the field relies on the enum's zero
			// value for its initial value.
			return this.ApplyTo != EffectApplicationMode.Background;
		}

		/// <summary>
		/// Method used in the Visual Studio design environment that is invoked when either a serialized value has to be written
		/// to the InitializeComponent method or when the user right clicks on a property in the editor and begins a drag and drop
		/// operation.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetApplyTo()
		{
			this.ApplyTo = EffectApplicationMode.Background;
		}

		#endregion

		#region Methods

		private System.Drawing.Image GetImage()
		{
			// Return the image whether it was set through a custom image or from a file.
			// A bad path results in an exception.
			if (this.CustomImage != null)
				return this.CustomImage;
			else if (this.CustomImagePath != null && this.CustomImagePath.Length > 0)
			{
				try 
				{
					return System.Drawing.Image.FromFile(_customImagePath);
				}
				catch (ArgumentException ex)
				{
					// Load failures raised by Image itself, such as an unreadable file or an
					// unsupported format, are turned into an InvalidOperationException with a
					// localized message. Other exceptions are rethrown.
					if (ex.TargetSite != null && ex.TargetSite.DeclaringType == typeof(System.Drawing.Image))
						throw new InvalidOperationException(SR.GetString("SR_373"));
					throw ex;
				}
				catch (System.OutOfMemoryException ex)
				{
					// Image.FromFile reports an invalid image format as OutOfMemoryException, so
					// that case is mapped the same way.
					if (ex.TargetSite != null && ex.TargetSite.DeclaringType == typeof(System.Drawing.Image))
						throw new InvalidOperationException(SR.GetString("SR_373"));
					throw ex;
				}
			}
			
			return null;
		}

		#endregion // Methods
	}

	#endregion // TextureEffect Class
}
