namespace Infragistics.UltraChart.Data
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.ComponentModel;
	

	using System.Runtime.InteropServices;
	using System.Drawing.Design;
    using Infragistics.Shared.Serialization;
	
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Data.Series;
	

	/// <summary>
	/// Represents a set of gantt series.
	/// </summary>
	[ComVisible(true)]
	public class GanttSeriesCollection : DictionaryBase, IProvideGroupedLabels
	{
		/// <summary>
		/// Called by the default constructor.
		/// </summary>
		public GanttSeriesCollection() : base()
		{

		}

		/// <summary>
		/// Keeps insertion order of keys, because the dictionary itself has no order and index
		/// access depends on it.
		/// </summary>
		private StringCollection OrderedKeys
		{
			get {return this._orderedKeys;}
		}
		private StringCollection _orderedKeys = new StringCollection();

		/// <summary>
		/// Returns a GanttSeries object from the specfied key.
		/// </summary>
		public GanttSeries this[string key]
		{
			get{ return this.Dictionary[key] as GanttSeries; }
			set{ if ( !this.Dictionary.Contains( key ) ) this.OrderedKeys.Add( key ); this.Dictionary[key] = value; }
		}

		/// <summary>
		/// Returns a GanttSeries object from the specfied key.
		/// </summary>
		public GanttSeries this[int index]
		{
			get{ return this.Dictionary[ this.OrderedKeys[index] ] as GanttSeries; }
			// Setting by index replaces the value under an existing key; it never adds a key to
			// the order list.
			set{ this.Dictionary[ this.OrderedKeys[index] ] = value; }
		}

		/// <summary>
		/// Adds a GanttSeries to the collection.
		/// </summary>
		/// <param name="value">GanttSeries object that will be added.</param>
		/// <returns>GanttSeries object that was added.</returns>
		public GanttSeries Add(GanttSeries value)
		{
			// The key is recorded in order before the dictionary add; a duplicate key throws from
			// Dictionary.Add after the order list already holds it.
			this.OrderedKeys.Add( value.Key );
			this.Dictionary.Add(value.Key, value);
			return this[value.Key];
		}

		/// <summary>
		/// Adds a GanttSeries to the collection with the specified key.
		/// </summary>
		/// <param name="key">The key that will passed to the GanttSeries when it is created.</param>
		/// <returns>GanttSeries object that was added.</returns>
		public GanttSeries Add(string key)
		{
			return this.Add( new GanttSeries( key ) );
		}

		/// <summary>
		/// Returns an enumerator over the series in the collection.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IEnumerator GetEnumerator()
		{
			
			// Enumerates dictionary values, whose order need not match OrderedKeys or the int
			// indexer.
			return this.Dictionary.Values.GetEnumerator(); 
		}

		#region IProvideGroupedLabels Members

		int IProvideGroupedLabels.GetItemCountSeries(int seriesIndex)
		{
			return this[seriesIndex].Items.Count;
		}

		string IProvideGroupedLabels.GetItemLabel(int seriesIndex, int itemIndex)
		{
			return this[seriesIndex].Items[itemIndex].Key;
		}

		string IProvideGroupedLabels.GetSeriesLabel(int seriesIndex)
		{
			return this[seriesIndex].Key;
		}

		/// <summary>
		/// Returns the total number of items associated with this series collection.
		/// </summary>
		public int ItemCountTotal
		{
			
			get
			{
				int value = 0;
				// Sums item counts across all series; 0 for an empty collection.
				foreach( GanttSeries series in this ) value += series.Items.Count;
				return value;
			}
		}

		/// <summary>
		/// Returns true if there are times.
		/// </summary>
		public bool HasTimeEntries
		{
			get
			{
				foreach( GanttSeries gantSeries in this )
				{
					foreach( GanttItem item in gantSeries.Items )
					{
						// Stops at the first item with any time entry; false when there are no
						// series, items or entries.
						if ( item.Times.Count > 0 )
							return true;
					}
				}
				return false;
			}
		}

		int IProvideGroupedLabels.SeriesCountTotal
		{
			get
			{
				return this.Count;
			}
		}

		/// <summary>
		/// The latest start time or end time for this GanttSeriesCollection.
		/// </summary>
		public DateTime MaxDateTime
		{
			get
			{
				// Starts at DateTime.MinValue, which is also the result when there are no time
				// entries.
				DateTime dt = DateTime.MinValue;
				foreach( GanttSeries series in this) 
				{
					foreach( GanttItem item in series.Items)
					{
						foreach( GanttTimeEntry timeEntry in item.Times)
						{
							// Both Start and End are checked, so an entry whose End precedes Start
							// is still handled.
							if( timeEntry.Start.CompareTo(dt) >=0 ) dt = timeEntry.Start;
							if( timeEntry.End.CompareTo(dt) >= 0 ) dt = timeEntry.End;
						}
					} 
				}
				return dt;
			}
		}

		/// <summary>
		/// The earliest start time or end time for this GanttSeriesCollection
		/// </summary>
		public DateTime MinDateTime
		{
			get
			{
				// Starts at DateTime.MaxValue, which is also the result when there are no time
				// entries.
				DateTime dt = DateTime.MaxValue;
				foreach( GanttSeries series in this) 
				{
					foreach( GanttItem item in series.Items)
					{
						foreach( GanttTimeEntry timeEntry in item.Times)
						{
							if( timeEntry.End.CompareTo(dt) <= 0 ) dt = timeEntry.End;
							if( timeEntry.Start.CompareTo(dt) <= 0 ) dt = timeEntry.Start;
						}
					} 
				}
				return dt;
			}
		}

		/// <summary>
		/// Returns the label associated with the point at the specified index.
		/// </summary>
		/// <param name="index">The index of the point whose label is required.</param>
		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public string GetItemLabel(int index)
		{
			// Walks series in index order and counts items across them; for two series of 3 and 2
			// items, index 4 is the second item of the second series.
			int baseIndex = 0;
			for ( int s = 0; s < this.Count; s++ )
			{
				for ( int i = 0; i < this[s].Items.Count; i++ )
				{
					if ( baseIndex == index ) return this[s].Items[i].Key;
					else baseIndex++;
				}
			}
			// An index beyond the total item count gives an empty string rather than throwing.
			return "";
		}

		#endregion //IProvideGroupedLabels Members
	}
}
