namespace Infragistics.UltraChart.Resources.Appearance
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using Infragistics.UltraChart.Data;

    /// <summary>
    /// Collection of <see cref="ChartArea"/> instances.
    /// </summary>
    [Editor("Infragistics.UltraChart.Resources.Editor.ChartAreaCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	[ComVisible(true)]
    public class ChartAreaCollection : ChartAppearance, IChartCollection, IProvideChartComponent, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable, System.ICloneable
    {

		#region List



		/// <summary>
		/// Collection holding the chart areas.
		/// </summary>
		protected System.Collections.ArrayList List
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
		private System.Collections.ArrayList _List = new ArrayList();

		#endregion //List

		#region Constructor
		/// <summary>
		/// Creates a new Collection for the ChartArea class.
		/// </summary>
		public ChartAreaCollection() : this(null) { }

		/// <summary>
		/// Creates a new Collection for the ChartArea class with the specified charting component.
		/// </summary>
		public ChartAreaCollection(IChartComponent chartComponent)
		{
			this.ChartComponent = chartComponent;
		} 
		#endregion // Constructor

		#region ICollection (collection of ChartArea)
		/// <summary>
		/// Supports indexer property [].
		/// </summary>
		public ChartArea this[int index]
		{
			get
			{
				return List[index] as ChartArea;
			}
			set
			{
				List[index] = value;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Adds a item to the ChartArea Collection.
		/// </summary>
		public int Add(ChartArea area)
		{
			// Only an area with no component yet is given this collection's component; one already
			// set, even by another chart, keeps its own.
			if (area.component == null)
				area.SetComponent(this.component);

			// Null and empty keys are both treated as missing, so every area added through here
			// ends up with a non-empty key.
			if (area.Key == null || area.Key.Length == 0)
			{
				// Numbering starts after the current count and climbs until the key is free. With
				// 2 areas the first try is "area3"; if "area3" is taken, "area4" is used.
				int i = this.Count;
				string key;

				do
				{
					++i;
					key = "area" + i.ToString();
				}
				while (FromKey(key) != null);

                area.Key = key;
			}

			// The key is assigned before the area is stored, so FromKey never sees the new area
			// during its own search.
			int addResult = List.Add(area);
			// Every change to the list is followed by a refresh of the chart; the mutating members
			// below keep this pairing.
			UpdateAll(false, true);
			return addResult;
		}

		/// <summary>
		/// Returns a deep copy of the chart area collection.
		/// </summary>
		public ChartAreaCollection Clone()
		{
			// The copy is built with no chart component, and each cloned area goes through Add, so
			// an area clone without a key would receive a fresh automatic one.
			ChartAreaCollection other = new ChartAreaCollection();
			for (int i = 0; i < this.Count; i++)
				other.Add(this[i].Clone());
			return other;
		}

		#region ICloneable
		/// <summary>
		/// Provides a way to return a deep copy of the collection.
		/// </summary>
		object ICloneable.Clone()
		{
			return Clone();
		} 
		#endregion


		/// <summary>
		/// Supports the CopyTo method.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			this.List.CopyTo(array, index);
		}

		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return List.Count;
			}
		}

		#region ICollection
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
		#endregion

		/// <summary>
		/// Returns an enumerator that can iterate through the ChartArea collection.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return List.GetEnumerator();
		}

		#region IList
	
		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		int IList.Add(object item)
		{
			// A value that is not a ChartArea becomes null here, and Add then fails on reading its
			// component.
			return this.Add(item as ChartArea);
		}

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear()
		{
			List.Clear();
			UpdateAll(false, true);
		}

		/// <summary>
		/// Returns a bool indicating whether the ChartArea exists in the collection.
		/// </summary>
		public bool Contains(object item)
		{
			return (this.List.Contains(item));
		}

		/// <summary>
		/// Returns the zero-based index of the specified ChartArea.
		/// </summary>
		public int IndexOf(object item)
		{
			return List.IndexOf(item);
		}

		/// <summary>
		/// Inserts an item into the collection at the specified index.
		/// </summary>
		public void Insert(int index, ChartArea area)
		{
			// Insert, unlike Add, neither sets the component nor assigns a key, so an area
			// inserted here may have no key.
			List.Insert(index, area);
			UpdateAll(false, true);
		}

		/// <summary>
		/// Removes the first occurrence of the specified ChartArea from the collection.
		/// </summary>
		public void Remove(object item)
		{
			// Removing an item that is not present leaves the list unchanged, but the chart is
			// still refreshed.
			List.Remove(item);
			UpdateAll(false, true);
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		public void RemoveAt(int index)
		{
			List.RemoveAt(index);
			UpdateAll(false, true);
		}

		#region IList explicit members
		object IList.this[int index]
		{
			get
			{
				return List[index];
			}
			set
			{
				// A value that is not a ChartArea is stored as null.
				this[index] = (value as ChartArea); ;
			}
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			this.Insert(index, value as ChartArea);
		}

		/// <summary>
		/// Gets a value indicating whether the size of the collection is fixed.
		/// </summary>
		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return List.IsFixedSize;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return List.IsReadOnly;
			}
		} 
		#endregion //IList explicit members

		#endregion //IList

		/// <summary>
		/// Searches the ChartArea values in the collection for an item with the specified key.
		/// </summary>
		public ChartArea FromKey(string key)
		{
			// This is a linear search that returns the first match, so if keys are duplicated,
			// later areas with the same key are never found. The comparison is ordinal and
			// case-sensitive, and a null key matches an area whose key is null.
			foreach (ChartArea area in this)
				if ( area.Key == key)
					return area;

			return null;
		}

		#endregion // ICollection (collection of ChartArea)

    }
}
