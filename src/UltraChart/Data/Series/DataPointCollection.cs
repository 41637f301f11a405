using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.UltraChart.Core;	
using Infragistics.UltraChart.Core.Layers;	
using Infragistics.UltraChart.Core.Primitives;	
using Infragistics.UltraChart.Data;	
using Infragistics.UltraChart.Shared.Events;	
using Infragistics.UltraChart.Shared.Styles;	
using Infragistics.UltraChart.Resources.Appearance;	
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Base class for a collection of data points.
	/// </summary>
	[Editor("Infragistics.UltraChart.Resources.Editor.DataPointCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class DataPointCollection	: ChartAppearance, IChartCollection, IProvideChartComponent, ICloneable, IProvideDataPoints, IBindingList, IList, ICollection, IEnumerable
	{
		/// <summary>
		/// List that holds the data values.
		/// </summary>
		ArrayList _List = new ArrayList();
		
		/// <summary>
		/// Called when a clone of the collection is requested.
		/// </summary>
		protected abstract DataPointCollection OnClone();

		/// <summary>
		/// Called when a new item is added to the collection via the <see cref="IBindingList.AddNew"/> method.
		/// </summary>
		protected abstract object OnAddNew();

		#region Member Functions
		/// <summary>
		/// Returns true if the contains the object.
		/// </summary>
		public virtual bool Contains( object obj )
		{
			return this.List.Contains(obj);
		}

		#endregion

		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="DataPointCollection"/> class.
		/// </summary>
		protected DataPointCollection(IChartComponent chartComponent) : base(chartComponent)
		{
		}

		#endregion // ctor

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return this.OnClone();
		}

		#endregion // ICloneable Members

		#region IBindingList Members
		/// <summary>
		/// A single multicast delegate that holds the IBindingList subscribers, combined and
		/// removed by hand in the event accessors.
		/// </summary>
		ListChangedEventHandler _ListChanged;

		void IBindingList.AddIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Subclasses create the item through OnAddNew; GanttItemCollection adds it before
		/// returning it.
		/// </summary>
		object IBindingList.AddNew()
		{
			return this.OnAddNew();
		}

		bool IBindingList.AllowEdit
		{
			get
			{
				return true;
			}
		}

		bool IBindingList.AllowNew
		{
			get
			{
				return true;
			}
		}

		bool IBindingList.AllowRemove
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Sorting, searching and indexing are not offered, which matches SupportsSorting and
		/// SupportsSearching returning false.
		/// </summary>
		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			throw new NotSupportedException();
		}

		int IBindingList.Find(PropertyDescriptor property, object key)
		{
			throw new NotSupportedException();
		}

		bool IBindingList.IsSorted
		{
			get
			{
				return false;
			}
		}

		event ListChangedEventHandler IBindingList.ListChanged
		{
			add
			{
				_ListChanged = (ListChangedEventHandler)Delegate.Combine(_ListChanged, value);
			}

			remove
			{
				_ListChanged = (ListChangedEventHandler)Delegate.Remove(_ListChanged, value);
			}
		}

		void IBindingList.RemoveIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		void IBindingList.RemoveSort()
		{
			throw new NotSupportedException();
		}

		ListSortDirection IBindingList.SortDirection
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		PropertyDescriptor IBindingList.SortProperty
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Reports true because Add, Remove and Clear raise ListChanged. Insert and the indexer
		/// setters raise nothing.
		/// </summary>
		bool IBindingList.SupportsChangeNotification
		{
			get
			{
				return true;
			}
		}

		bool IBindingList.SupportsSearching
		{
			get
			{
				return false;
			}
		}

		bool IBindingList.SupportsSorting
		{
			get
			{
				return false;
			}
		}

		#endregion // IBindingList Members

		#region IChartCollection Members

		/// <summary>
		/// Removes an IDataPoint from the collection.
		/// </summary>
		public void Remove( IDataPoint point )
		{
			// The index is captured before removal, because afterwards IndexOf gives -1. A point
			// that is not present still raises ItemDeleted with -1.
			int index = IndexOf(point);
			this.List.Remove(point);
			this.OnListChanged( ListChangedType.ItemDeleted, index );
			this.UpdateAll(false, true);
		}

		#endregion // IChartCollection Members

		#region IProvideDataPoints Members

		/// <summary>
		/// Gets/sets a data point at the specified index.
		/// </summary>
		IDataPoint IProvideDataPoints.this[int index]
		{
			get
			{
				return this.List[index] as IDataPoint;
			}

			// Replaces the point directly, with no ListChanged and no chart update.
			set
			{
				this.List[index] = value;
			}
		}

		/// <summary>
		/// Returns the index of the point.
		/// </summary>
		public int IndexOf(IDataPoint point)
		{
			return this.List.IndexOf(point);
		}


		#endregion //IProvideDataPoints Members

		#region Protected 

		/// <summary>
		/// Adds an IDataPoint to the collection.
		/// </summary>
		protected virtual int AddPoint( IDataPoint point )
		{
			// The point is added first so its index is known before listeners are told. Data
			// points then get the collection's chart component so they share its chart.
			int index = this.List.Add(point);

			if (point is DataPointBase)
				((DataPointBase)point).ChartComponent = this.ChartComponent;

			// Listeners are notified before UpdateAll, so a bound list sees the new item before
			// the chart refreshes.
			this.OnListChanged( ListChangedType.ItemAdded, index);
			this.UpdateAll(false, true);
			return index;
		}

		internal int AddPointInternal(IDataPoint point)
		{
			return this.AddPoint(point);
		}

		/// <summary>
		/// Called when an item is added, removed, or modified.
		/// </summary>
		protected virtual void OnListChanged( ListChangedType listChangedType, int newIndex)
		{
			// With no subscribers, no event args are created.
			if (null != _ListChanged)
				_ListChanged(this, new ListChangedEventArgs( listChangedType, newIndex));
		}

		/// <summary>
		/// Called when an item's position in the collection is changed.
		/// </summary>
		protected virtual void OnListChanged( ListChangedType listChangedType, int newIndex, int oldIndex)
		{
			if (null != _ListChanged)
				_ListChanged(this, new ListChangedEventArgs( listChangedType, newIndex, oldIndex));
		}

		/// <summary>
		/// Gets/sets the single list instance used to manage the collection.
		/// </summary>
		protected ArrayList List 
		{
			get
			{
				return _List;
			}

			set
			{
				_List = value;
			}
		}

		#endregion // Protected Methods

		#region ICollection Members

		/// <summary>
		/// Copies the items of the collection to an array, starting at the specified index.
		/// </summary>
		public void CopyTo( Array array, int index)
		{
			this.List.CopyTo( array, index);
		}

		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Count
		{
			get
			{
				return this.List.Count;
			}
		}

		/// <summary>
		/// Returns whether access to the collection is synchronized.
		/// </summary>
		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return this.List.IsSynchronized;
			}
		}

		/// <summary>
		/// Returns an object that can be used to synchronize access to the collection.
		/// </summary>
		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return this.List.SyncRoot;
			}
		}

		#endregion ICollection Members

		#region IEnumerable Members

		/// <summary>
		/// Returns an IEnumerator instance.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.List.GetEnumerator();
		}

		#endregion IEnumerable Members

		#region IList Members

		int System.Collections.IList.Add( object obj )
		{
			// A non-IDataPoint value becomes null through the "as" cast, and that null is still
			// added.
			return this.AddPoint(obj as IDataPoint);
		}

		/// <summary>
		/// Clears the points in the collection.
		/// </summary>
		public virtual void Clear()
		{
			this.List.Clear();
			// Reset tells binding clients to reread the whole list, and index 0 carries no meaning
			// here.
			this.OnListChanged( ListChangedType.Reset, 0);
			this.UpdateAll(false, true);
		}

		void System.Collections.IList.Insert( int index, object obj )
		{
			// Inserts without a notification or chart update, and without setting ChartComponent
			// on the point.
			this.List.Insert(index, obj);
		}

		int System.Collections.IList.IndexOf( object obj )
		{
			return this.IndexOf(obj as IDataPoint);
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

		bool System.Collections.IList.Contains( object obj )
		{
			return this.List.Contains(obj);
		}

		void System.Collections.IList.Remove( object obj )
		{
			this.Remove(obj as IDataPoint);
		}

		/// <summary>
		/// Removes the data point at the specified index.
		/// </summary>
		public void RemoveAt( int index )
		{
			// Remove already calls UpdateAll, so removing by index updates the chart twice.
			this.Remove( this.List[index] as IDataPoint);
			this.UpdateAll(false, true);
		}

		object System.Collections.IList.this[ int index ]
		{
			get
			{
				return List[index];
			}

			set
			{
				List[index] = value;
			}
		}

		#endregion // IList Members
	}
}
