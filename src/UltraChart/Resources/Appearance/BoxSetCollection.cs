using System;
using Infragistics.UltraChart.Resources;
using System.ComponentModel;
using Infragistics.Win;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A collection of <see cref="BoxSet"/> objects.
	/// </summary>
	[Editor("Infragistics.UltraChart.Resources.Editor.BoxSetCollectionEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	[ComVisible(true)]
	public class BoxSetCollection : Infragistics.UltraChart.Data.Series.DataPointCollection
	{
		#region Methods
		
		public virtual void CopyTo(BoxSet[] array, int index)
		{
			base.CopyTo(array, index);
		}
		#endregion Methods

		#region Constructor
		public BoxSetCollection() : this(null) {}
		public BoxSetCollection(IChartComponent chartComponent)
			:base(chartComponent)
		{
		}
		#endregion Constructor

		#region Public Methods
		public double GetMaximum()
		{
			// Returns double.MinValue when the collection is empty. Callers must treat that value
			// as meaning no data.
			double retVal = double.MinValue;
			
			// Every item is cast to BoxSet, so any other item type in the list throws here. Empty
			// boxes are also included, with whatever values they hold.
			foreach(BoxSet boxSet in this)
				retVal = Math.Max(retVal,boxSet.Max);

			return retVal;
		}
		public double GetMinimum()
		{
			// Returns double.MaxValue when the collection is empty.
			double retVal = double.MaxValue;

			foreach(BoxSet boxSet in this)
				retVal = Math.Min(retVal,boxSet.Min);

			return retVal;
		}
		protected override object OnAddNew()
		{
			// Adds a new box with empty label and all zero values, then returns it by the index
			// that Add reports.
			return this[this.Add(new BoxSet())];
		}
		#endregion Public Methods

		#region Protected Methods
		protected override Infragistics.UltraChart.Data.Series.DataPointCollection OnClone()
		{
			return this.Clone();
		}
		public BoxSetCollection Clone()
		{
			// The clone is created without a component and gets it assigned afterwards. Each box
			// is deep-cloned through BoxSet.Clone.
			BoxSetCollection retVal = new BoxSetCollection();
			retVal.component = this.component;
			foreach(BoxSet boxSet in this)
				retVal.Add(boxSet.Clone());

			return retVal;
		}
		#endregion Protected Methods

		#region Indexer

		/// <summary>
		/// Retrieves a <see cref="BoxSet"/> object at the specified position.
		/// </summary>
		/// <param name="index">The position of the <see cref="BoxSet"/> object within the collection.</param>
		/// <value>A <see cref="BoxSet"/> object.</value>
		public BoxSet this[int index]
		{
			get
			{
				return (BoxSet)List[index];
			}
			set { List[index] = value; }
		}
		#endregion
		#region Methods

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="value"><b>BoxSet</b> to add to the collection.</param>
		/// <returns>A zero-based integer index value.</returns>
		public int Add(BoxSet value)
		{
			// Add goes through AddPoint, while Insert, Remove and the indexer setter go straight
			// to List. Any work AddPoint does beyond storing the point applies only to Add.
			int index = this.AddPoint(value);
			return index;
		}
		/// <summary>
		/// Determines the index of a specific item in the collection.
		/// </summary>
		/// <param name="value">The BoxSet to locate in the collection.</param>
		/// <returns>The index of value if found in the collection; otherwise, -1.</returns>
		public int IndexOf(BoxSet value)
		{
			return List.IndexOf(value);
		}
		/// <summary>
		/// Inserts an item to the collection at the specified index.
		/// </summary>
		/// <param name="index">Zero-based index where the item should be inserted.</param>
		/// <param name="value"><b>BoxSet</b> to insert into the collection.</param>
		public void Insert(int index, BoxSet value)
		{
			List.Insert(index, value);
		}
		/// <summary>
		/// Removes the first occurrence of an item from the collection.
		/// </summary>
		/// <param name="value">The BoxSet to remove from the collection.</param>
		public void Remove(BoxSet value)
		{
			List.Remove(value);
		}
		/// <summary>
		/// Determines whether an item is in the collection.
		/// </summary>
		/// <param name="value">The BoxSet to locate in the collection.</param>
		/// <returns><b>true</b> if the item is found in the collection; otherwise, <b>false</b>.</returns>
		public bool Contains(BoxSet value)
		{
			return List.Contains(value);
		}
		#endregion
	}
}
