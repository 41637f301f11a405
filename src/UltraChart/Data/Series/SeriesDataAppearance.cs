using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// Where a series takes its data from: the data source and the column holding the point labels.
	/// The derived appearances add the columns holding the values.
	/// </summary>
	[ComVisible(true)]
	public abstract class SeriesDataAppearance : ChartAppearance
	{
		private object _DataSource;
		private string _LabelColumn;

		/// <summary>
		/// Creates the appearance with no chart component.
		/// </summary>
		protected SeriesDataAppearance() : this(null)
		{
		}

		/// <summary>
		/// Creates the appearance for the given chart component.
		/// </summary>
		protected SeriesDataAppearance(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent)
		{
		}

		/// <summary>
		/// The object the series reads its points from.
		/// </summary>
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource
		{
			get { return _DataSource; }
			set { _DataSource = value; }
		}

		/// <summary>
		/// The column holding the labels of the points.
		/// </summary>
		[DefaultValue(null)]
		public string LabelColumn
		{
			get { return _LabelColumn; }
			set { _LabelColumn = value; }
		}

		/// <summary>
		/// A copy of these data settings, so a cloned series changes its own and not the original's.
		/// </summary>
		internal SeriesDataAppearance CloneData()
		{
			return (SeriesDataAppearance)this.MemberwiseClone();
		}
	}
}
