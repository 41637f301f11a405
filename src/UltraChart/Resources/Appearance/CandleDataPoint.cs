using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// One period of a candle chart: its date, its open, high, low and close values and its volume.
	/// </summary>
	[ComVisible(true)]
	public class CandleDataPoint : DataPointBase
	{
		private DateTime _Date;
		private double _Open;
		private double _High;
		private double _Low;
		private double _Close;
		private double _Volume;

		/// <summary>
		/// Creates an empty-valued point with no label.
		/// </summary>
		public CandleDataPoint()
			: this(DateTime.MinValue, 0, 0, 0, 0, 0, "", false)
		{
		}

		/// <summary>
		/// Creates a point with the given values and label.
		/// </summary>
		public CandleDataPoint(DateTime date, double open, double high, double low, double close, double volume, string label, bool empty)
			: base(label, empty)
		{
			this.Date = date;
			this.Open = open;
			this.High = high;
			this.Low = low;
			this.Close = close;
			this.Volume = volume;
		}

		/// <summary>
		/// The date of the period.
		/// </summary>
		public DateTime Date
		{
			get { return _Date; }
			set { _Date = value; }
		}

		/// <summary>
		/// The value at the start of the period.
		/// </summary>
		public double Open
		{
			get { return _Open; }
			set { _Open = value; }
		}

		/// <summary>
		/// The highest value of the period.
		/// </summary>
		public double High
		{
			get { return _High; }
			set { _High = value; }
		}

		/// <summary>
		/// The lowest value of the period.
		/// </summary>
		public double Low
		{
			get { return _Low; }
			set { _Low = value; }
		}

		/// <summary>
		/// The value at the end of the period.
		/// </summary>
		public double Close
		{
			get { return _Close; }
			set { _Close = value; }
		}

		/// <summary>
		/// The volume traded in the period.
		/// </summary>
		public double Volume
		{
			get { return _Volume; }
			set { _Volume = value; }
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
		public new CandleDataPoint Clone()
		{
			CandleDataPoint point = new CandleDataPoint();
			point.DataBound = this.DataBound;
			point.Date = this.Date;
			point.Open = this.Open;
			point.High = this.High;
			point.Low = this.Low;
			point.Close = this.Close;
			point.Volume = this.Volume;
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
	/// A collection of CandleDataPoint objects.
	/// </summary>
	[ComVisible(true)]
	public class CandleDataPointCollection : DataPointCollection
	{
		/// <summary>
		/// Creates the collection with no chart component.
		/// </summary>
		public CandleDataPointCollection() : this(null)
		{
		}

		/// <summary>
		/// Creates the collection for the given chart component.
		/// </summary>
		public CandleDataPointCollection(Infragistics.UltraChart.Resources.IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// The point at the given index.
		/// </summary>
		public CandleDataPoint this[int index]
		{
			get { return List[index] as CandleDataPoint; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds the point and links it to the collection's chart component.
		/// </summary>
		public int Add(CandleDataPoint point)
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
		public new CandleDataPointCollection Clone()
		{
			CandleDataPointCollection array = new CandleDataPointCollection();
			for (int i = 0; i < this.Count; i++)
				array.Add(this[i].Clone());
			return array;
		}

		/// <summary>
		/// Adds a new default point and returns it.
		/// </summary>
		protected override object OnAddNew()
		{
			return this[this.Add(new CandleDataPoint())];
		}
	}
}
