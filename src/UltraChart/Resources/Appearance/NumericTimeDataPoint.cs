using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A numeric value at a point in time, with a label and paint element.
	/// </summary>
	[ComVisible(true)]
	public class NumericTimeDataPoint : DataPointBase
	{
		private DateTime _TimeValue;
		private double _NumericValue;

		/// <summary>
		/// Creates an empty-valued point with no label.
		/// </summary>
		public NumericTimeDataPoint()
			: this(DateTime.MinValue, 0, "", false)
		{
		}

		/// <summary>
		/// Creates a point with the given values and label.
		/// </summary>
		public NumericTimeDataPoint(DateTime timeValue, double numericValue, string label, bool empty)
			: base(label, empty)
		{
			this.TimeValue = timeValue;
			this.NumericValue = numericValue;
		}

		/// <summary>
		/// The time the value belongs to.
		/// </summary>
		public DateTime TimeValue
		{
			get { return _TimeValue; }
			set { _TimeValue = value; }
		}

		/// <summary>
		/// The value the point plots.
		/// </summary>
		public double NumericValue
		{
			get { return _NumericValue; }
			set { _NumericValue = value; }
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
		public new NumericTimeDataPoint Clone()
		{
			NumericTimeDataPoint point = new NumericTimeDataPoint();
			point.DataBound = this.DataBound;
			point.TimeValue = this.TimeValue;
			point.NumericValue = this.NumericValue;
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
	/// A collection of NumericTimeDataPoint objects.
	/// </summary>
	[ComVisible(true)]
	public class NumericTimeDataPointCollection : DataPointCollection
	{
		/// <summary>
		/// Creates the collection with no chart component.
		/// </summary>
		public NumericTimeDataPointCollection() : this(null)
		{
		}

		/// <summary>
		/// Creates the collection for the given chart component.
		/// </summary>
		public NumericTimeDataPointCollection(Infragistics.UltraChart.Resources.IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// The point at the given index.
		/// </summary>
		public NumericTimeDataPoint this[int index]
		{
			get { return List[index] as NumericTimeDataPoint; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds the point and links it to the collection's chart component.
		/// </summary>
		public int Add(NumericTimeDataPoint point)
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
		public new NumericTimeDataPointCollection Clone()
		{
			NumericTimeDataPointCollection array = new NumericTimeDataPointCollection();
			for (int i = 0; i < this.Count; i++)
				array.Add(this[i].Clone());
			return array;
		}

		/// <summary>
		/// Adds a new default point and returns it.
		/// </summary>
		protected override object OnAddNew()
		{
			return this[this.Add(new NumericTimeDataPoint())];
		}
	}
}
