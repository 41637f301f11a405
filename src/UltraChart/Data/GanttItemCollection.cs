using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Editor;
using System.Drawing.Design;
using Infragistics.UltraChart.Data;
using System.Runtime.InteropServices;
namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Defines a collection of points for the <see cref="GanttSeries"/> class.
	/// </summary>
	[Editor("Infragistics.UltraChart.Resources.Editor.DataPointCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class GanttItemCollection : DataPointCollection
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the GanttItemCollection class.
		/// </summary>
		public GanttItemCollection() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the GanttItemCollection class.
		/// </summary>
		public GanttItemCollection(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent)
		{
		}
		#endregion // Constructors
		
		#region Public Methods
		/// <summary>
		/// Attempts to find a GanttItem with the key specified.
		/// If a item with the key cannot be found, null is returned.
		/// </summary>
		public GanttItem FromKey(string key)
		{
			// A linear scan that returns the first match, so with duplicate keys the later items
			// cannot be reached by key.
			foreach (GanttItem i in this)
			{
				if (i.Key == key)
					return i;
			}
			return null;
		}
		#endregion // Public Methods
		
		#region Public Properties

		/// <summary>
		/// Gets or sets an <see cref="GanttItem"/> by index or key.  If the indexOrKey argument is an integer value, the GanttItem will be accessed by the index.
		/// If the indexOrKey argument is a string, the GanttItem will be accessed by key.  If the key cannot be found, an IndexOutOfRangeException will be thrown.
		/// </summary>
		public GanttItem this[object indexOrKey]
		{
			get
			{
				// A boxed int means an index. Other numeric types, such as long, fall through to
				// the ArgumentException.
				if (indexOrKey is int)
				{
					int index = (int)indexOrKey;
					return List[index] as GanttItem;
				}
				string key = indexOrKey as string;
				if (key != null)
				{
					// The getter returns null for a missing key, while the setter throws.
					return FromKey( key );
				}
				throw new ArgumentException ("indexOrKey must be a string or an integer.");
			}

			set
			{
				if (indexOrKey is int)
				{
					int index = (int)indexOrKey;
					List[index] = value;
					return;
				}
				string key = indexOrKey as string;
				if (key != null)
				{
					GanttItem i = FromKey( key );
					if (i != null)
					{
						int index = IndexOf(i);
						// The range check guards against an index lost between FromKey and
						// IndexOf.
						if (index >= 0 && index < Count)
						{
							// Replaces the item in place with no ListChanged or chart update.
							List[ index ] = value;
							return;
						}
					}
					throw new IndexOutOfRangeException("key: " + key + " not found.");
				}
				throw new ArgumentException ("indexOrKey must be a string or an integer.");
			}
		}

		/// <summary>
		/// Adds a new GanttItem to the end of the collection.
		/// </summary>
		public GanttItem Add( GanttItem value )
		{
			// A null key gets the first free name of the form "item" + n, starting from Count + 1.
			// For example, with 3 items it tries "item4", then "item5" and so on. An empty string
			// key is kept as it is.
			if (value.Key == null)
			{
				int i = Count;
				string key;
				do
				{
					i++;
					key = "item" + i;
				}
				while (FromKey(key) != null);
					
				value.Key = key;
			}

			// AddPoint returns an int that is boxed into the object indexer, so this returns the
			// stored item by position.
			return this[ AddPoint( value ) ];
		}

		/// <summary>
		/// Adds a new GanttItem with the specified key to the end of the collection.
		/// </summary>
		public GanttItem Add( string key )
		{
			return Add( new GanttItem( key ) );
		}

		/// <summary>
		/// Returns a new collection that is a clone of this collection and all child objects.
		/// </summary>
		public GanttItemCollection Clone()
		{
			// The clone shares the same chart component and gets deep copies of each item, with
			// keys kept through Add.
			GanttItemCollection clone = new GanttItemCollection(component);
			foreach (GanttItem item in this)
			{
				clone.Add(item.Clone());
			}
			return clone;
		}
		#endregion //Public Properties

		#region Protected

		/// <summary>
		/// Called when a clone is requested.
		/// </summary>
		protected override DataPointCollection OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Called when data is added via the <see cref="IBindingList"/> interface.
		/// </summary>
		protected override object OnAddNew()
		{
			// The new item has a null key, so Add assigns it a generated "itemN" key.
			return this.Add(new GanttItem());
		}

		#endregion
	}
}
