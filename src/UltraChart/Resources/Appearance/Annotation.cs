using System;
using System.Drawing; 
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.InteropServices;



using Infragistics.UltraChart.Shared.Styles;


using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources.Editor;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Annotations;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Base class for chart annotations
	/// </summary>
	[ComVisible(true)] 
	[ TypeConverter( typeof( Infragistics.UltraChart.Resources.Editor.ChartCollectionObjectConverter ) ) ]
	public abstract class Annotation : IAnnotation, System.ICloneable
	{		
		#region members private

		private IChartComponent			_component;


		private Location _location;
		#endregion members private

		#region methods public

		public abstract void RenderAnnotation( SceneGraph scene, Primitive parent );

		public abstract void RenderAnnotation( SceneGraph	scene, Point renderPoint );
		

		public abstract Annotation Clone();
		#endregion methods public

		#region properties public
		
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public virtual IChartComponent Component
		{
			get
			{
				return this._component;
			}
			set
			{
				this._component = value;
			}
		}

		/// <summary>
		/// Sets the chart component that owns the 
		/// annotation.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The Annotation class hierarchy supports this method because you cannot change the 
		/// chart's Annotations collection. Instead, you can only modify the annotations that 
		/// belong to the collection. Thus, the collection is able to call the SetComponent 
		/// method when you add any item within the collection. This is useful because setting 
		/// the Component property helps make the collection a lot more efficient. Without 
		/// the SetComponent method and the Component property, the collection would have to 
		/// search through the Layers collection for the owner for every call to Invalidate.
		/// </p>
		/// </remarks>
		/// <seealso cref="Component" />
		protected internal virtual void SetComponent( IChartComponent chartComponent )
		{
			this.Component = chartComponent;
			

			this.Location.SetComponent( chartComponent );
		}

		#endregion properties public

		private bool _Visible = true;

		#region Construction

		protected Annotation()
		{	
			// Location is set through the property so it gets the current component, which is null
			// at this point.
			this.Location = new Location();
		}

		#endregion Construction
	
		#region Invalidate
		/// <summary>
		/// Invalidates the cached output of this item. This forces an item
		/// to be repainted.
		/// </summary>
		/// <remarks>
		///		<p class="body">If the flash cache is active it will be flushed. A repaint will occur next time if there is an active component responsible for this element.</p>
		/// </remarks>
		public virtual void Invalidate()
		{
			// Without a component, changes are stored but nothing is redrawn.
			if( Component != null )
				Component.Invalidate( CacheLevel.LayerLevelCache );
		}
#endregion Invalidate


		/// <summary>
		/// Specifies whether this item will be rendered
		/// </summary>
		/// <remarks>
		///		<p class="body">If this property is set to false, the item is not rendered. By default this property is defaulted to true.</p>
		/// </remarks>
		[ Infragistics.Win.UltraWinChart.PersistenceModeAttribute( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[ DefaultValue( true ) ]
		[ NotifyParentProperty( true ) ]
		[ LocalizedDescription( "SR_20062_2" ) ]
		public virtual bool Visible
		{
			get
			{
				return this._Visible;
			}
			set
			{
				this._Visible = value;
				Invalidate();
			}
		}


		/// <summary>
		/// Specifies the location of the Annotation
		/// </summary>
		/// <remarks> Specify the location of the Annotation using information like true height, pixel-offset, and adjusting
		/// for the height of the Annotation. True height allows for the use of representive values, that remains at the same 
		/// relative position during zooms and scrolls.  Pixel offset, alternatively, is the offset in pixels from the true height.
		///  Adjust vertical allows for the nearest edge of the annotation to reach the true height, simulating a bar graph effect. 
		/// </remarks>
		[ NotifyParentProperty( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ Infragistics.Win.UltraWinChart.PersistenceModeAttribute( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty ) ]
		[ LocalizedDescription( "SR_295" ) ]
		[ TypeConverter( typeof(ExpandableObjectConverter ) ) ]
		public virtual Location Location
		{
			get
			{
				return this._location;
			}
			set
			{
				// A new Location receives the current component. Setting null is accepted, but
				// SetComponent and ShouldSerializeLocation then fail.
				this._location = value;
				if( value != null )
				{
					value.SetComponent( Component );
				}
				Invalidate();
			}
		}


		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeLocation()
		{
			return this.Location.ShouldSerialize( );
		}


		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetLocation()
		{
			this.Location = new Location();
		}
		


		object ICloneable.Clone( ) 
		{
			return this.Clone( );
		}

		/// <summary>
		/// Converts this item object to a string representation
		/// </summary>
		/// <returns>A stringified verison of the item's information</returns>
		public override string ToString()
		{
			return this.GetType( ).Name;
		}

		#region Static Methods

		/// <summary>
		/// Returns (-1, -1) when the parent is not a known shape or a Polyline or Polygon has no
		/// points.
		/// </summary>
		public static Point GetRenderPointFromParent( Primitive parent )
		{
			int renderX = -1;
			int renderY = -1;

			if( parent is Box )
			{
				Box box = (Box)parent;
				// Centre of the box: a rect at X 10 and 100 wide gives 60.
				renderX = box.rect.Left + box.rect.Width/2;
				renderY = box.rect.Top + box.rect.Height/2;
			}
			else if( parent is Ellipse )
			{
				Ellipse ellipse = (Ellipse)parent;
				renderX = ellipse.p1.X + ellipse.p2.X/2;
				renderY = ellipse.p1.Y + ellipse.p2.Y/2;
			}
			else if( parent is DataPoint )
			{
				DataPoint point = (DataPoint)parent;
				renderX = point.point.X;
				renderY = point.point.Y;
			} 
			else if( parent is Polyline )
			{
				Polyline poly = (Polyline)parent;
				if( poly.points != null && poly.points.Length > 0 )
				{
					renderX = poly.points[0].point.X;
					renderY = poly.points[0].point.Y;
				}
			}
			else if( parent is Polygon )
			{
				Polygon poly = (Polygon)parent;

				if( poly.Points != null && poly.Points.Length > 0 )
				{
					int minX = int.MaxValue, maxX = int.MinValue;
					int minY = int.MaxValue, maxY = int.MinValue;

					foreach( Point point in poly.Points )
					{ 
						minX = Math.Min( minX, point.X );
						maxX = Math.Max( maxX, point.X );
						minY = Math.Min( minY, point.Y );
						maxY = Math.Max( maxY, point.Y );
					}
					// Centre of the bounding box of the points, not the average of the vertices.
					renderX = ( minX + maxX ) / 2;
					renderY = ( minY + maxY ) / 2;
				}
			}
			else if( parent is Wedge ) 
			{
				Wedge wedge = (Wedge)parent;
				// Point halfway out along the middle angle of the wedge. The angle is truncated to
				// whole degrees before conversion.
				Point renderPoint = Geometry.AngularToCartesian( wedge.Center, wedge.Radius/2, Geometry.DegreeToRadian( (int)( wedge.startAngle + wedge.angleSweep/2f ) ));
				renderX = renderPoint.X;
				renderY = renderPoint.Y;
			}
			else if( parent is Line )
			{
				Line line = (Line)parent;
				Point point = line.MidPoint;
				renderX = point.X;
				renderY = point.Y;
			}
			return new Point( renderX, renderY );

		}

		
		protected void AddRotatedPrimitive( int rotationAngle, Point renderPoint, Primitive primitive, SceneGraph scene )
		{
			scene.AddRotatedPrimitive( rotationAngle, renderPoint, primitive );
		}

		protected void AddRotatedPrimitives( int rotationAngle, Point renderPoint, Primitive[] primitives, SceneGraph scene )
		{
			scene.AddRotatedPrimitives( rotationAngle, renderPoint, primitives );
		}

		protected void SetTextSetting( Text label )
		{
			// Label text is not forced to fit inside a box.
			label.FitsInBox = false;
		}

		#endregion Static Methods
		
	}
}
