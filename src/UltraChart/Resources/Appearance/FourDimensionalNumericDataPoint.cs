using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Four numeric values (X, Y, Z and W) with a label and paint element.
	/// </summary>
	[ComVisible(true)]
	public class FourDimensionalNumericDataPoint : DataPointBase
	{
		private double _ValueW;
		private double _ValueX;
		private double _ValueY;
		private double _ValueZ;

		/// <summary>
		/// Creates an empty-valued point with no label.
		/// </summary>
		public FourDimensionalNumericDataPoint()
			: this(0, 0, 0, 0, "", false)
		{
		}

		/// <summary>
		/// Creates a point with the given values and label.
		/// </summary>
		public FourDimensionalNumericDataPoint(double valueW, double valueX, double valueY, double valueZ, string label, bool empty)
			: base(label, empty)
		{
			this.ValueW = valueW;
			this.ValueX = valueX;
			this.ValueY = valueY;
			this.ValueZ = valueZ;
		}

		/// <summary>
		/// The fourth value, drawn as the size of the point.
		/// </summary>
		public double ValueW
		{
			get { return _ValueW; }
			set { _ValueW = value; }
		}

		/// <summary>
		/// The X value.
		/// </summary>
		public double ValueX
		{
			get { return _ValueX; }
			set { _ValueX = value; }
		}

		/// <summary>
		/// The Y value.
		/// </summary>
		public double ValueY
		{
			get { return _ValueY; }
			set { _ValueY = value; }
		}

		/// <summary>
		/// The Z value.
		/// </summary>
		public double ValueZ
		{
			get { return _ValueZ; }
			set { _ValueZ = value; }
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
		public new FourDimensionalNumericDataPoint Clone()
		{
			FourDimensionalNumericDataPoint point = new FourDimensionalNumericDataPoint();
			point.DataBound = this.DataBound;
			point.ValueW = this.ValueW;
			point.ValueX = this.ValueX;
			point.ValueY = this.ValueY;
			point.ValueZ = this.ValueZ;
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
	/// A collection of FourDimensionalNumericDataPoint objects.
	/// </summary>
	[ComVisible(true)]
	public class FourDimensionalNumericDataPointCollection : DataPointCollection
	{
		/// <summary>
		/// Creates the collection with no chart component.
		/// </summary>
		public FourDimensionalNumericDataPointCollection() : this(null)
		{
		}

		/// <summary>
		/// Creates the collection for the given chart component.
		/// </summary>
		public FourDimensionalNumericDataPointCollection(Infragistics.UltraChart.Resources.IChartComponent component) : base(component)
		{
		}

		/// <summary>
		/// The point at the given index.
		/// </summary>
		public FourDimensionalNumericDataPoint this[int index]
		{
			get { return List[index] as FourDimensionalNumericDataPoint; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds the point and links it to the collection's chart component.
		/// </summary>
		public int Add(FourDimensionalNumericDataPoint point)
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
		public new FourDimensionalNumericDataPointCollection Clone()
		{
			FourDimensionalNumericDataPointCollection array = new FourDimensionalNumericDataPointCollection();
			for (int i = 0; i < this.Count; i++)
				array.Add(this[i].Clone());
			return array;
		}

		/// <summary>
		/// Adds a new default point and returns it.
		/// </summary>
		protected override object OnAddNew()
		{
			return this[this.Add(new FourDimensionalNumericDataPoint())];
		}
	}
}
