using System;
using System.Reflection;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using System.Collections;
using Infragistics.UltraChart.Core.Layers;

namespace Infragistics.UltraChart.Resources
{
	#region ChartCollectionBase

	/// <summary>
	/// Base class used by all of the collection-oriented UltraChart objects.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class ChartCollectionBase : Infragistics.UltraChart.Resources.Appearance.ChartAppearance, IChartCollection, IProvideChartComponent, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable, System.ICloneable
	{
		/// <summary>
		/// Converts the collection into a one-dimensional Array.
		/// </summary>
		/// <param name="type">The type of objects in the array.</param>
		/// <returns>Returns a converted array.</returns>
		public virtual object ToArray( Type type )
		{
			// The array is a shallow copy of the list at call time; later adds and removes do not
			// change it. Throws if an item cannot be cast to the given type.
			return List.ToArray( type );
		}
		private ArrayList _List = new ArrayList();

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chartComponent">A reference to the main UltraChart control.</param>
		protected ChartCollectionBase( IChartComponent chartComponent )
			: base( chartComponent )
		{
		}

		#endregion //Constructor

		#region Methods

		#region Public

		/// <summary>
		/// Returns the index of a specific item in the collection. -1 if not contained in the collection.
		/// </summary>
		/// <param name="obj">The object to return the index of.</param>
		/// <returns>Returns the index of the item.</returns>
		public int IndexOf( object obj )
		{
			return this.List.IndexOf( obj );
		}

		#endregion //Public

		#region Protected

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="obj">The item to remove.</param>
		protected void Remove( object obj )
		{
			// Removing an item that is not in the list does nothing, but the chart is still asked
			// to update.
			this.List.Remove( obj );
			this.UpdateAll( false, true );
		}

		/// <summary>
		/// For providing a way to add an item to the collection that does not go throught host-collection sanitization.
		/// </summary>
		/// <param name="obj">The object to add to the collection.</param>
		/// <returns>Returns the index of the item, after it is added to the collection.</returns>
		/// <remarks>
		/// <p class="note"><b>Note: </b>This method is not for public consumption, it is protected instead.</p>
		/// </remarks>
		protected virtual int AddItem( object obj )
		{
			// An item that already belongs to a chart keeps its own chart; only items with none
			// are attached to this collection's chart.
			IProvideChartComponent provider = obj as IProvideChartComponent;
			if ( provider != null &&
						provider.ChartComponent == null )
			{
				provider.ChartComponent = this.component;
			}

			// ArrayList allows duplicates and null, so the same object can be added twice and gets
			// two indexes.
			int index = this.List.Add( obj );
			this.UpdateAll( false, true );
			return index;
		}

		/// <summary>
		/// Adds a range of objects to the collection.
		/// </summary>
		/// <param name="objs">The objects array to add to the collection.</param>
		/// <remarks>
		/// <p class="note"><b>Note: </b> These will still be checked by the host-collection's AddItem method.</p>
		/// </remarks>
		protected virtual void AddItems( object[] objs )
		{
			// Each item goes through AddItem, so a subclass override of AddItem applies here and
			// UpdateAll runs once for every item. A null array throws before anything is added.
			foreach ( object obj in objs )
				this.AddItem( obj );
		}

		#endregion //Protected

		#region Private

		#region Infragistics Method

		object ICloneable.Clone()
		{
			return this.Clone( );
		}

		/// <summary>
		/// Creates a deep copy of the ChartCollectionBase.
		/// </summary>
		/// <returns>Returns a cloned ChartCollectionBase, if successful. Null if failed.</returns>
		public virtual ChartCollectionBase Clone( )
		{
			// Cloning builds the new collection through reflection, so a subclass needs a public
			// constructor that takes one IChartComponent. Without it the result is null.
			Type pi = this.GetType( );
			ConstructorInfo ci = pi.GetConstructor( new Type[] { typeof( IChartComponent ) } );
			if ( ci != null )
			{
				ChartCollectionBase collection = ( ci.Invoke( new object[] { this.component } ) as ChartCollectionBase );
				if ( collection != null )
				{
					for ( int i = 0; i < this.Count; i++ )
					{
						// Items that are not ICloneable are left out of the copy, so the clone can
						// hold fewer items than the source. Indexes then shift down.
						ICloneable cloneableItem = this.GetItem( i ) as ICloneable;
						if ( cloneableItem != null )
							collection.AddItem( cloneableItem.Clone( ) );
					}

					return collection;
				}
			}
			return null;
		}

		#endregion //Infragistics Method

		#endregion //Private

		#endregion //Methods

		#region Properties

		/// <summary>
		/// An array of objects for the collection.
		/// </summary>
		protected virtual ArrayList List
		{
			get
			{
				return _List;
			}
		}

		#endregion //Properties

		#region SetComponent
		/// <summary>
		///  Sets the chart component the chart object uses.
		/// </summary>
		/// <param name="chartComponent">the UltraChart control</param>
		/// <remarks>
		/// <p class="body">The SetChartComponent method is intended to be used when creating an empty object, say for building within a usercontrol that inherits from the UltraChart control itself. After you build your chart from within the usercontrol, by adding layers and such, you then call the SetChartComponent, passing the constructor the inherited usercontrol that stands in for the UltraChart control. It prevents exceptions from occurring that are related to the Infragistics UltraChart engine set up.</p>
        ///	<p class="body">This method may also be used to integrate the UltraChart with another third party chart engine; since the UltraChart is a component that implements the partial IChartComponent interface. You build your own chart engine, and then pass it in to this method, casting it as the IChartComponent-defined parameter.</p>
		/// </remarks>
		public override void SetComponent( IChartComponent chartComponent )
		{
			base.SetComponent( chartComponent );
			// Every provider is rebound, even one that had its own chart. This differs from
			// AddItem, which only fills in a missing chart.
			foreach ( object obj in this )
			{
				IProvideChartComponent provider = obj as IProvideChartComponent;
				if ( provider != null )
				{
					provider.ChartComponent = chartComponent;
				}
			}
		}

		#endregion // SetChartComponent

		#region Infragistics Members

		#region ICollection

		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		public virtual int Count
		{
			get
			{
				return this.List.Count;
			}
		}

		#endregion //ICollection

		#region System.Collections.ICollection
		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return this.List.IsSynchronized;
			}
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return this.List.SyncRoot;
			}
		}
		#endregion //System.Collections.ICollection

		#region System.Collections.IEnumerable
		IEnumerator System.Collections.IEnumerable.GetEnumerator( )
		{
			return this.List.GetEnumerator( );
		}
		#endregion //System.Collections.IEnumerable

		#region System.Collections.IList
		/// <summary>
		/// IList.Add goes through AddItem, so designer and serializer adds get the same chart
		/// binding and update as typed adds.
		/// </summary>
		int System.Collections.IList.Add( object item )
		{
			return this.AddItem( item );
		}

		/// <summary>
		/// Removes all of the items in the collection.
		/// </summary>
		public virtual void Clear( )
		{
			this.List.Clear( );
			this.UpdateAll( false, true );
		}

		/// <summary>
		/// Returns true if the object is contained in the collection, else false.
		/// </summary>
		/// <param name="layer">The item to check if contained in the collection.</param>
		/// <returns>Returns true if the object is contained in the collection, else false.</returns>
		public bool Contains( ChartLayerAppearance layer )
		{
			return this.List.Contains( layer );
		}
		/// <summary>
		/// Searches for the item as given, whatever its type.
		/// </summary>
		bool System.Collections.IList.Contains( object item )
		{
			return this.List.Contains( item );
		}

		/// <summary>
		/// Searches for the item as given, whatever its type. Returns -1 if it is not in the
		/// collection.
		/// </summary>
		int System.Collections.IList.IndexOf( object item )
		{
			return this.IndexOf( item );
		}

		object System.Collections.IList.this[ int index ]
		{
			get
			{
				return this.List[ index ];
			}
			// This setter writes to the list directly. Unlike SetItem it does not call UpdateAll
			// and does not bind the chart.
			set
			{
				this.List[ index ] = value;
			}
		}

		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return this.List.IsFixedSize;
			}
		}

		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return this.List.IsReadOnly;
			}
		}

		/// <summary>
		/// Copies the items of the collection into an array, starting at the given index.
		/// </summary>
		/// <param name="array">The array to copy into.</param>
		/// <param name="index">The index in the array at which copying begins.</param>
		public virtual void CopyTo( Array array, int index )
		{
			this.List.CopyTo( array, index );
		}

		/// <summary>
		/// Inserted items are not given a chart here, unlike items added through AddItem.
		/// </summary>
		void System.Collections.IList.Insert( int index, object value )
		{
			this.Insert( index, value );
		}

		void System.Collections.IList.Remove( object item )
		{
			this.Remove( item );
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to remove.</param>
		public void RemoveAt( int index )
		{
			// An index out of range throws before UpdateAll, so the chart is not refreshed on
			// failure.
			this.List.RemoveAt( index );
			this.UpdateAll( false, true );
		}
		#endregion //System.Collections.IList

		#endregion //Infragistics Members

		#region Protected
		/// <summary>
		/// Inserts an object into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index to insert at.</param>
		/// <param name="obj">The object to insert.</param>
		protected virtual void Insert( int index, object obj )
		{
            // The index may equal Count to append; anything past that throws
            // ArgumentOutOfRangeException.
            this.List.Insert( index, obj );
			this.UpdateAll( false, true );
		}

		/// <summary>
		/// Retrives an item at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to retrieve.</param>
		/// <returns>Returns the item at the index, or an Exception if the index is outside of the range.</returns>
		protected virtual object GetItem( int index )
		{
			return this.List[ index ];
		}

		/// <summary>
		/// Sets an item for the specified index to a given object.
		/// </summary>
		/// <param name="index">The index for the object to replace.</param>
		/// <param name="obj">The object to set.</param>
		protected virtual void SetItem( int index, object obj )
		{
            this.List[ index ] = obj;
			this.UpdateAll( false, true );
		}
		#endregion //Protected
	}
	#endregion //ChartCollectionBase
}
