using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Annotations
{
	/// <summary>
	/// A collection class for storing Annotation objects
	/// </summary>
	[ ListBindable( false ) ]
	[ ComVisible(true) ]
	public class AnnotationCollection : CollectionBase , IChartCollection 
	{
		/// <summary>
		/// Owner passed to every annotation as it is added, inserted or set, so an annotation can
		/// invalidate the chart.
		/// </summary>
		private IChartComponent _component;

		#region IProvideChartComponent Interface Implementation

		IChartComponent Infragistics.UltraChart.Resources.IProvideChartComponent.ChartComponent
		{
			
			get
			{
				return this.Component;
			}
			set
			{
				this.Component = value;
			}
		}

		#endregion IProvideChartComponent Interface Implementation

		/// <summary>
		/// Creates a new instance of AnnotationCollection.
		/// </summary>
		/// <param name="component">A ChartComponent to which this collection belongs.</param>
		public AnnotationCollection( IChartComponent component )
		{
			this.Component = component;				
		}

		/// <summary>
		/// Gets or sets the component that owns this object.
		/// </summary>
		internal IChartComponent Component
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


		#region Collection methods
		
		/// <summary>
		/// Returns an Annotation item contained in this collection.
		/// </summary>
		/// <param name="index">Index of the item to return.</param>
		/// <returns>Item at the specified location.</returns>
		public Infragistics.UltraChart.Resources.Appearance.IAnnotation this[int index]
		{
			get
			{
				return (Infragistics.UltraChart.Resources.Appearance.IAnnotation)List[index];
			}
			set
			{
				// The item is stored before its component is set, and no invalidation happens
				// here, unlike Add and Insert.
				List[index] = value;

				Infragistics.UltraChart.Resources.Appearance.Annotation annotation = 
					value as Infragistics.UltraChart.Resources.Appearance.Annotation;

				if( annotation != null )
					annotation.SetComponent( this.Component );
			}
		}
	
		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="annotation">The item to add</param>
		public int Add( Infragistics.UltraChart.Resources.Appearance.IAnnotation annotation )
		{			
			// Only items that derive from Annotation receive the component. Other IAnnotation
			// items are stored unchanged.
			int ret = this.List.Add( annotation );

			
			Infragistics.UltraChart.Resources.Appearance.Annotation a = 
				annotation as Infragistics.UltraChart.Resources.Appearance.Annotation;
			
			if( a != null )
				a.SetComponent( this.Component );

			if( null != this.Component )
				this.Component.Invalidate( CacheLevel.LayerLevelCache );

			return ret;
		}

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="annotation">The item to remove</param>
		public void Remove( Infragistics.UltraChart.Resources.Appearance.IAnnotation annotation )
		{			
			// Removed items keep their old component.
			this.List.Remove( annotation );

			if( null != this.Component )
				this.Component.Invalidate( CacheLevel.LayerLevelCache );
		}

		/// <summary>
		/// Removes an item at a particular index from the collection.
		/// </summary>
		/// <param name="index">The index to remove</param>
		public new void RemoveAt( int index )
		{			
			base.RemoveAt( index );

			if( null != this.Component )
				this.Component.Invalidate( CacheLevel.LayerLevelCache );

		}
	
		/// <summary>
		/// Inserts an item to this collection at a certain index
		/// </summary>
		/// <param name="index">Index to insert the annotation into</param>
		/// <param name="annotation">The annotation to be inserted into collection</param>
		public void Insert( int index, Infragistics.UltraChart.Resources.Appearance.IAnnotation annotation )
		{
			this.List.Insert( index, annotation );

			Infragistics.UltraChart.Resources.Appearance.Annotation a = 
				annotation as Infragistics.UltraChart.Resources.Appearance.Annotation;
			
			if( a != null )
				a.SetComponent( this.Component );

			if( null != this.Component )
				this.Component.Invalidate( CacheLevel.LayerLevelCache );
		}

		#endregion Collection methods

		#region ICloneable Interface Implementation

		object ICloneable.Clone()
		{
            return this.Clone();
		}

		/// <summary>
		/// Annotation items are cloned through Add, so each clone gets this collection's component.
		/// Other IAnnotation items are shared by reference with the copy.
		/// </summary>
		public AnnotationCollection Clone()
		{
			AnnotationCollection newColl = new AnnotationCollection( this.Component );

			foreach( Infragistics.UltraChart.Resources.Appearance.IAnnotation annotation in this )
			{
				Infragistics.UltraChart.Resources.Appearance.Annotation ann = 
					annotation as Infragistics.UltraChart.Resources.Appearance.Annotation;
				if( ann != null )
					newColl.Add( ann.Clone() );
				else
					newColl.Add( annotation );
			}

			return newColl;
		}

		#endregion ICloneable Interface Implementation
		
	} // end of AnnotationCollection
}
