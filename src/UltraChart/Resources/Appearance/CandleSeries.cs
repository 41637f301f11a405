using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A series of candle chart periods, bound to a DataTable through its Data columns or filled
	/// point by point.
	/// </summary>
	[ComVisible(true)]
	public class CandleSeries : SeriesBase
	{
		private CandleDataPointCollection _Points;
		private CandleSeriesDataAppearance _Data;

		/// <summary>
		/// An empty series with no chart.
		/// </summary>
		public CandleSeries() : this(null)
		{
		}

		/// <summary>
		/// An empty series of the given chart.
		/// </summary>
		public CandleSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			this._Points = new CandleDataPointCollection(chartComponent);
			this._Data = new CandleSeriesDataAppearance(chartComponent);
		}

		/// <summary>
		/// The periods of the series.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CandleDataPointCollection Points
		{
			get { return this._Points; }
		}

		/// <summary>
		/// The data source and columns the series is bound to.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public CandleSeriesDataAppearance Data
		{
			get { return this._Data; }
			set { this._Data = value; }
		}

		/// <summary>
		/// The data appearance of the series.
		/// </summary>
		protected override SeriesDataAppearance GetDataAppearance()
		{
			return this.Data;
		}

		/// <summary>
		/// The periods of the series.
		/// </summary>
		public override IProvideDataPoints ProvidePoints()
		{
			return this.Points;
		}

		/// <summary>
		/// A copy of the series and its periods.
		/// </summary>
		public CandleSeries Clone()
		{
			CandleSeries series = new CandleSeries(this.ChartComponent);
			series.Data = this.Data == null ? null : (CandleSeriesDataAppearance)this.Data.CloneData();
			series.Key = this.Key;
			series.Label = this.Label;
			series.Visible = this.Visible;
			series.SetPEs((PaintElementCollection)this.PEs.Clone());
			foreach (CandleDataPoint point in this.Points)
				series.Points.Add(point.Clone());
			return series;
		}

		/// <summary>
		/// A copy of the series.
		/// </summary>
		protected override ISeries OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Reads the periods from the bound DataTable, skipping deleted rows.
		/// </summary>
		protected override void InitializeData()
		{
			base.InitializeData();
			DataTable dt = this.Data == null ? null : this.Data.DataSource as DataTable;
			if (dt == null || this.Data.DateColumn == null)
				return;
			bool hasLabels = this.Data.LabelColumn != null && dt.Columns.Contains(this.Data.LabelColumn);
			foreach (DataRow row in dt.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
					continue;
				CandleDataPoint point = new CandleDataPoint();
				point.Date = Infragistics.UltraChart.Data.Util.DateTimeFromObject(row[this.Data.DateColumn]);
				point.Open = ToDouble(row, this.Data.OpenColumn);
				point.High = ToDouble(row, this.Data.HighColumn);
				point.Low = ToDouble(row, this.Data.LowColumn);
				point.Close = ToDouble(row, this.Data.CloseColumn);
				point.Volume = ToDouble(row, this.Data.VolumeColumn);
				point.Label = hasLabels ? row[this.Data.LabelColumn].ToString() : "";
				point.DataBound = true;
				this.Points.Add(point);
			}
		}

		private static double ToDouble(DataRow row, string column)
		{
			if (column == null || !row.Table.Columns.Contains(column) || row[column] is DBNull)
				return 0;
			double value;
			double.TryParse(row[column].ToString(), System.Globalization.NumberStyles.Any, null, out value);
			return value;
		}

		/// <summary>The date of the earliest period; DateTime.MaxValue when there is none.</summary>
		public DateTime GetStartDate()
		{
			DateTime result = DateTime.MaxValue;
			foreach (CandleDataPoint point in this.Points)
				if (point.Date < result)
					result = point.Date;
			return result;
		}

		/// <summary>The date of the latest period; DateTime.MinValue when there is none.</summary>
		public DateTime GetEndDate()
		{
			DateTime result = DateTime.MinValue;
			foreach (CandleDataPoint point in this.Points)
				if (point.Date > result)
					result = point.Date;
			return result;
		}

		/// <summary>The lowest of the open, high, low and close values; 0 when there is none.</summary>
		public double GetDataMinimumForOpenLowHighClose()
		{
			double result = double.MaxValue;
			foreach (CandleDataPoint p in this.Points)
				result = Math.Min(result, Math.Min(Math.Min(p.Open, p.Close), Math.Min(p.High, p.Low)));
			return this.Points.Count == 0 ? 0 : result;
		}

		/// <summary>The highest of the open, high, low and close values; 0 when there is none.</summary>
		public double GetDataMaximumForOpenLowHighClose()
		{
			double result = double.MinValue;
			foreach (CandleDataPoint p in this.Points)
				result = Math.Max(result, Math.Max(Math.Max(p.Open, p.Close), Math.Max(p.High, p.Low)));
			return this.Points.Count == 0 ? 0 : result;
		}

		/// <summary>The lowest volume; 0 when there is none.</summary>
		public double GetDataMinimumForVolume()
		{
			double result = double.MaxValue;
			foreach (CandleDataPoint p in this.Points)
				result = Math.Min(result, p.Volume);
			return this.Points.Count == 0 ? 0 : result;
		}

		/// <summary>The highest volume; 0 when there is none.</summary>
		public double GetDataMaximumForVolume()
		{
			double result = double.MinValue;
			foreach (CandleDataPoint p in this.Points)
				result = Math.Max(result, p.Volume);
			return this.Points.Count == 0 ? 0 : result;
		}
	}
}

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The columns a candle series reads its periods from.
	/// </summary>
	[ComVisible(true)]
	public class CandleSeriesDataAppearance : SeriesDataAppearance
	{
		/// <summary>Creates the appearance with no chart.</summary>
		public CandleSeriesDataAppearance() : this(null) { }

		/// <summary>Creates the appearance for the given chart.</summary>
		public CandleSeriesDataAppearance(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent) { }

		/// <summary>Column of the dates.</summary>
		public string DateColumn { get; set; }
		/// <summary>Column of the open values.</summary>
		public string OpenColumn { get; set; }
		/// <summary>Column of the high values.</summary>
		public string HighColumn { get; set; }
		/// <summary>Column of the low values.</summary>
		public string LowColumn { get; set; }
		/// <summary>Column of the close values.</summary>
		public string CloseColumn { get; set; }
		/// <summary>Column of the volumes.</summary>
		public string VolumeColumn { get; set; }
	}
}
