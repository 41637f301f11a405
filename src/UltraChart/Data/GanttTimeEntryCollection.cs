namespace Infragistics.UltraChart.Data
{
	using System;
	using System.ComponentModel;
    using Infragistics.Shared.Serialization;
	
	using System.Runtime.InteropServices;
	using System.Drawing.Design;
	
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Data.Series;
	
	/// <summary>
	/// A collection structure that encapsulates a series of gantt timeentries for display in the Infragistics charting engine.
	/// </summary>
	[Editor("Infragistics.UltraChart.Resources.Editor.GanttTimeEntryCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	[ComVisible(true)]
	public class GanttTimeEntryCollection : DataPointCollection
	{
		/// <summary>
		/// Inserts at the specified location a new <see cref="GanttTimeEntry"/> point.
		/// </summary>
		/// <param name="index">Index to insert the item.</param>
		/// <param name="timeEntry">New item.</param>		
		public virtual void Insert(int index, GanttTimeEntry timeEntry)
		{
			// Like Add, inserting raises ItemAdded with the new index.
			this.List.Insert(index, timeEntry);
			base.OnListChanged(System.ComponentModel.ListChangedType.ItemAdded, index);
		}

		/// <summary>
		/// Determines if a <see cref="GanttTimeEntry"/> point exists in the collection.
		/// </summary>
		/// <param name="timeEntry">Item to locate in the collection.</param>
		/// <returns>The value true if the <see cref="GanttTimeEntry"/> point is found; otherwise, false.</returns>
		public virtual bool Contains(GanttTimeEntry timeEntry)
		{
			return this.List.Contains(timeEntry);
		}

		/// <summary>
		/// Copies the <b>GanttTimeEntryCollection</b>'s <see cref="GanttTimeEntry"/> values to a one-dimensional array, starting at the specified index in the array.
		/// </summary>
		/// <param name="timeEntries">Destination array.</param>
		/// <param name="index">Index to start copying from.</param>
		/// <exception cref="ArgumentNullException">Destination array is a null reference</exception>
		/// <exception cref="ArgumentOutOfRangeException">Index is less than zero</exception>
		/// <exception cref="ArgumentException">Array is multidimensional, index is equal to or greater than the length of the array, or the number of elements from index to the end of the source collection is greater than the available space from index to the end of the destination array.</exception>
		public virtual void CopyTo(GanttTimeEntry[] timeEntries, int index)
		{
			base.CopyTo(timeEntries, index);
		}
		

 
	
		/// <summary>
		/// Returns an instance of GanttTimeEntryCollection.
		/// </summary>
		public GanttTimeEntryCollection() : this((IChartComponent)null)
		{
		}

		/// <summary>
		/// Returns an instance of GanttTimeEntryCollection.
		/// </summary>
		/// <param name="chartComponent">A reference to a IChartComponent type object.</param>
		public GanttTimeEntryCollection(IChartComponent chartComponent) : base(chartComponent)  
		{
		}
		
		
		/// <summary>
		/// Adds a plot point with specified start and end times to the collection.
		/// </summary>
		/// <param name="startTime">The start time of the new point.</param>
		/// <param name="endTime">The end time of the new point.</param>
		/// <returns>Position of the new point.</returns>
		public int Add( DateTime startTime, DateTime endTime)
		{
			return this.Add( new GanttTimeEntry( startTime, endTime) );
		}

		/// <summary>
		/// Adds a GanttTimeEntry point to the collection.
		/// </summary>
		/// <param name="timeEntry">GanttTimeEntry object that will be added.</param>
		/// <returns>Index of the added object.</returns>
		public int Add( GanttTimeEntry timeEntry)
		{
			// Add raises ItemAdded with the new index so listeners see the change.
			int index = this.List.Add(timeEntry);
			base.OnListChanged(System.ComponentModel.ListChangedType.ItemAdded, index);
			return index;
		}

		/// <summary>
		/// The GanttTimeEntry point at the specified index.
		/// </summary>                                                   
		/// <param name="index">Index of the GanttTimeEntry point to get or set.</param>
		/// <returns>The GanttTimeEntry point at the specified index.</returns>
		public new GanttTimeEntry this[ int index ]
		{ 
			get {return this.List[index] as GanttTimeEntry;} 
			set {this.List[index] = value;} 
		}

		/// <summary>
		/// Called by the <see cref="Clone"/> method. Invokes the instance <see cref="Clone"/> method.
		/// </summary>
		/// <returns></returns>
		protected override DataPointCollection OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Clones this instance of GanttTimeEntryCollection.
		/// </summary>
		/// <returns></returns>
		public GanttTimeEntryCollection Clone()
		{
			// The clone is built with no chart component, even if this collection had one.
			GanttTimeEntryCollection result = new GanttTimeEntryCollection( );
			
			for ( int i = 0; i < this.Count; i++ )
				result.Add( this[i].Clone() );

			return result;
		}

		/// <summary>
		/// Adds a new entry that starts and ends at the current time and returns it.
		/// </summary>
		/// <returns></returns>
		protected override object OnAddNew()
		{
			// Adds an entry starting and ending now, then looks it up by the index Add returned.
			return this[ this.Add( DateTime.Now, DateTime.Now ) ];
		}
	}
}
