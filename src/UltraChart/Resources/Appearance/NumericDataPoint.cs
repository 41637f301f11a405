using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A single numeric value with a label and paint element.
	/// </summary>
	[ComVisible(true)]
	public class NumericDataPoint : DataPointBase
	{
		private double _Value;

		/// <summary>
		/// Creates an empty-valued point with no label.
		/// </summary>
		public NumericDataPoint()
			: this(0, "", false)
		{
		}

		/// <summary>
		/// Creates a point with the given values and label.
		/// </summary>
		public NumericDataPoint(double value, string label, bool empty)
			: base(label, empty)
		{
			this.Value = value;
		}

		/// <summary>
		/// The value the point plots.
		/// </summary>
		public double Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		/// <summary>
		/// Clones the point through the typed Clone.
		/// </summary>
		protected override DataPointBase OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Copies the values, label, empty flag and paint element of this point.
		/// </summary>
		public new NumericDataPoint Clone()
		{
			NumericDataPoint point = new NumericDataPoint();
			point.DataBound = this.DataBound;
			point.Value = this.Value;
			point.Empty = this.Empty;
			point.Label = this.Label;
			point.PE = this.PE.Clone();
			return point;
		}
	}
}

namespace Infragistics.UltraChart.Data.Series
{
	using Infragistics.UltraChart.Resources.Appearance;

	/// <summary>
	/// A collection of NumericDataPoint objects.
	/// </summary>
	[ComVisible(true)]
	public class NumericDataPointCollection : DataPointCollection
	{
		/// <summary>
		/// Creates the collection with no chart component.
		/// </summary>
		public NumericDataPointCollection() : this(null)
		{
		}

		/// <summary>
		/// Creates the collection for the given chart component.
		/// </summary>
		public NumericDataPointCollection(Infragistics.UltraChart.Resources.IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// The point at the given index.
		/// </summary>
		public NumericDataPoint this[int index]
		{
			get { return List[index] as NumericDataPoint; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds the point and links it to the collection's chart component.
		/// </summary>
		public int Add(NumericDataPoint point)
		{
			return AddPoint(point);
		}

		/// <summary>
		/// Clones the collection through the typed Clone.
		/// </summary>
		protected override DataPointCollection OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Clones every point into a new collection with no chart component.
		/// </summary>
		public new NumericDataPointCollection Clone()
		{
			NumericDataPointCollection array = new NumericDataPointCollection();
			for (int i = 0; i < this.Count; i++)
				array.Add(this[i].Clone());
			return array;
		}

		/// <summary>
		/// Adds a new default point and returns it.
		/// </summary>
		protected override object OnAddNew()
		{
			return this[this.Add(new NumericDataPoint())];
		}

		/// <summary>
		/// Adds every point of the array in order.
		/// </summary>
		public void AddRange(NumericDataPoint[] points)
		{
			foreach (NumericDataPoint point in points)
				this.Add(point);
		}

		/// <summary>
		/// The points in collection order.
		/// </summary>
		public NumericDataPoint[] ToArray()
		{
			return (NumericDataPoint[])this.List.ToArray(typeof(NumericDataPoint));
		}

		/// <summary>
		/// Orders the points by ascending value.
		/// </summary>
		public void Sort()
		{
			this.List.Sort(new ValueComparer());
		}

		/// <summary>
		/// Reverses the order of the points.
		/// </summary>
		public void Reverse()
		{
			this.List.Reverse();
		}

		private class ValueComparer : System.Collections.IComparer
		{
			public int Compare(object x, object y)
			{
				return ((NumericDataPoint)x).Value.CompareTo(((NumericDataPoint)y).Value);
			}
		}
	}
}
