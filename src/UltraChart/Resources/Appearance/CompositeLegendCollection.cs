using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Collection of CompositeLegend objects.
	/// </summary>
	[
	Editor("Infragistics.UltraChart.Resources.Editor.CompositeLegendCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
	ComVisible(true)	
	]
	public class CompositeLegendCollection : ChartAppearance, IChartCollection, IProvideChartComponent, IList, ICollection, IEnumerable, ICloneable
	{
		#region CompositeLegendCollection [ ... ]

		/// <summary>
		/// CompositeLegendCollection constructor.
		/// </summary>
		public CompositeLegendCollection():this (null){}		

		#endregion //CompositeLegendCollection [ ... ]

		#region List [ ... ]

		/// <summary>
		/// Collection list
		/// </summary>
		private ArrayList _List = new ArrayList();

		#endregion //List [ ... ]

		#region Constructor [...]

		/// <summary>
		/// CompositeLegendCollection constructor.
		/// </summary>
		/// <param name="chartComponent"></param>
		public CompositeLegendCollection (Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent){}
	
		#endregion  Constructor [...]

		#region IProvideChartComponent Members
		Infragistics.UltraChart.Resources.IChartComponent Infragistics.UltraChart.Resources.IProvideChartComponent.ChartComponent
		{
			get
			{
				return this.component;
			}
			set
			{
				this.component = value;
			}
		}																		
		#endregion IProvideChartComponent Members
		/// <summary>
		/// Indexof method for the List object.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int IndexOf(object obj)
		{
			return this.List.IndexOf(obj);
		}

		/// <summary>
		/// List object index indexer.
		/// </summary>
		public CompositeLegend this[int index]
		{
			get
			{
				// An entry placed through IList.Insert or the untyped indexer that is not a
				// CompositeLegend reads back as null here.
				return this.List[index] as CompositeLegend;
			}
			set
			{
				this.List[index] = value;
			}
		}
		
		/// <summary>
		/// Adds a legend and calls UpdateAll().
		/// </summary>
		/// <param name="legend"></param>
		/// <returns></returns>
		public int Add (CompositeLegend legend)
		{			
			// A legend with no component of its own inherits this collection's component, so one
			// added before the collection is attached stays unattached until SetComponent is
			// called on the collection.
			if (legend.component == null && this.component != null)
				legend.SetComponent (this.component);
			// The index returned by ArrayList.Add is passed back unchanged, so IList.Add callers
			// get the new position.
			int number = this.List.Add(legend);
			// Only Add and Remove(CompositeLegend) trigger a redraw; Insert, RemoveAt, Clear and
			// the indexer setters change the list silently.
			this.UpdateAll(false, true);
			return number;
		}

		/// <summary>
		/// Creates a clone of the list object.
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone()
		{
			return this.Clone ();
		}	
		
		/// <summary>
		/// Creates a new instance of the class and adds a deep copy of every
		/// legend in the collection.		
		/// </summary>
		public CompositeLegendCollection Clone ()
		{
			//Create a new CompositeLegendCollection
			CompositeLegendCollection compositeLegendCollection = new CompositeLegendCollection (this.component);
			// Each copy goes through Add, so it takes this collection's component when it has none
			// and triggers one UpdateAll per legend.
			for (int i = 0; i < this.Count; i++)
				compositeLegendCollection.Add (this[i].Clone ());			 
			return compositeLegendCollection;
		}										

		/// <summary>
		/// Sets the current component to be associated with the list.
		/// </summary>
		/// <param name="component"></param>
		public override void SetComponent(Infragistics.UltraChart.Resources.IChartComponent component) 
		{
			base.SetComponent (component);
			// Legends hold their own component reference, so each one must be re-pointed when the
			// collection moves to another chart.
			foreach (CompositeLegend compositeLegend in this)
				compositeLegend.SetComponent(component);
		}
				
		/// <summary>
		/// List object.
		/// </summary>
		protected ArrayList List
		{
			get
			{
				return this._List;
			}
			set
			{
				this._List = value;
			}
		}

		/// <summary>
		/// Count.
		/// </summary>
		public int Count
		{
			get
			{
				return this.List.Count;
			}
		}				

		/// <summary>
		/// Inserts an object at the passed indexed.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		void IList.Insert(int index, object value)
		{
			// Inserted items bypass the component assignment and redraw that Add performs.
			this.List.Insert (index, value);
		}

		/// <summary>
		/// Removes requested item from the List.
		/// </summary>
		/// <param name="item"></param>
		void IList.Remove(object item)
		{
			this.List.Remove (item);
		}		

		/// <summary>
		/// Removes object at specificed index.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt (int index)
		{
			this.List.RemoveAt (index);
		}

		/// <summary>
		/// Removes the requested legend from the collection and updates all.
		/// </summary>
		/// <param name="legend"></param>
		public void Remove (CompositeLegend legend)
		{
			this.List.Remove (legend);
			this.UpdateAll(false, true);
		}

		/// <summary>
		/// Item value.
		/// </summary>
		object IList.this [int index]
		{
			get
			{
				return this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}

		/// <summary>
		/// Whether the list is fixed size.
		/// </summary>
		bool IList.IsFixedSize
		{
			get
			{
				return this.List.IsFixedSize;
			}
		}

		/// <summary>
		/// Whether the list is read only.
		/// </summary>
		bool IList.IsReadOnly
		{
			get
			{
				return this.List.IsReadOnly;
			}
		}

		/// <summary>
		/// CopyTo method.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo (Array array, int index)
		{
			this.List.CopyTo (array, index);
		}

		/// <summary>
		/// Whether the list is synchonized.
		/// </summary>
		bool ICollection.IsSynchronized
		{
			get
			{
				return this.List.IsSynchronized;
			}
		}

		/// <summary>
		/// Synchronization object.
		/// </summary>
		object ICollection.SyncRoot
		{
			get
			{
				return this.List.SyncRoot;
			}
		}

		/// <summary>
		/// Enumerator.
		/// </summary>
		/// <returns></returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.List.GetEnumerator();
		}
		
		/// <summary>
		/// Add implementation.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		int IList.Add(object item)
		{			
			// A non-legend item becomes null through the cast, and Add then dereferences it, so
			// only CompositeLegend instances can be added this way.
			return this.Add (item as CompositeLegend);
		}

		/// <summary>
		/// Clears the list.
		/// </summary>
		public void Clear()
		{
			// Legends removed by Clear keep their component reference and no redraw is requested.
			this.List.Clear();
		}																						

		/// <summary>
		/// Contains method.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains (object item)
		{
			return this.List.Contains(item);
		}

	}	
}
