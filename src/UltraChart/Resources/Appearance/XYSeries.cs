using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// Defines an XYSeries object.  An XYSeries is a series of tuple data using XYDataPoints as the data elements.
    /// </summary>
    /// <seealso cref="Infragistics.UltraChart.Resources.Appearance.SeriesBase"/>
    /// <seealso cref="Infragistics.UltraChart.Data.Series.IProvideDataPoints"/>
    [ComVisible(true)]
    public class XYSeries : SeriesBase
    {
        private XYDataPointCollection _Points;
        private XYSeriesDataAppearance _Data;

        /// <summary>
        /// Gets the data appearance.
        /// </summary>
        /// <returns></returns>
        protected override SeriesDataAppearance GetDataAppearance()
        {
            return this.Data;
        }

        /// <summary>
		/// Initializes a new instance of XYSeries.
		/// </summary>
		public XYSeries() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the XYSeries class with the specified control.
		/// </summary>
		/// <param name="chartComponent">An object supporting the IChartComponent interface creating the XYSeries.</param>
		public XYSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			this._Points = new XYDataPointCollection(chartComponent);
			this.Data = new XYSeriesDataAppearance(chartComponent);
		}

        /// <summary>
        /// Gets the collection of XYDataPoints of this series.
        /// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
       [LocalizedDescription("SR_20053_34")]
        public XYDataPointCollection Points
        {
			get
			{
				return _Points;
			}
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [System.ComponentModel.Browsable(false)]
        public XYSeriesDataAppearance Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }

        public override IProvideDataPoints ProvidePoints()
        {
            return Points;
        }

        /// <summary>
        /// Returns a clone of this XYSeries instance.
        /// </summary>
        /// <returns></returns>
        public XYSeries Clone()
        {
            XYSeries output = new XYSeries(this.ChartComponent);
            // The Data appearance is copied, and the points are cloned one by one.
            output.Data = this.Data == null ? null : (XYSeriesDataAppearance)this.Data.CloneData();
            output.Key = this.Key;
            output.Visible = this.Visible;
            output.SetPEs(this.PEs.Clone());
            output.Label = this.Label;
			foreach (XYDataPoint dp in this.Points)
				output.Points.Add(dp.Clone());
            return output;
	    }

        /// <summary>
        /// This is a little trick to return a series from within the Clone() method without allowing it to be visible to
        /// other developers using the XYSeries class.
        /// </summary>
        /// <returns></returns>
        protected override ISeries OnClone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the Maximum value of all of the series X-Axis Values contained in this series.
        /// </summary>
        /// <returns></returns>
        public double GetXMaximum()
        {
            // With no points this returns double.MinValue, so callers must handle an empty series.
            double max = double.MinValue;
            foreach (XYDataPoint xydp in Points)
                max = Math.Max(max, xydp.ValueX);
            
            return max;
        }

        /// <summary>
        /// Returns the Minimum value of all of the series X-Axis Values contained in this series.
        /// </summary>
        /// <returns></returns>
        public double GetXMinimum()
        {
            // With no points this returns double.MaxValue, so the minimum is then greater than the
            // maximum.
            double min = double.MaxValue;
            foreach (XYDataPoint xydp in Points)
                min = Math.Min(min, xydp.ValueX);
            
            return min;
        }

        /// <summary>
        /// Returns the Maximum value of all of the series Y-Axis Values contained in this series.
        /// </summary>
        /// <returns></returns>
        public double GetYMaximum()
        {
            // An empty series returns double.MinValue. Empty points still count here, with their
            // stored values.
            double max = double.MinValue;
            foreach (XYDataPoint xydp in Points)
                max = Math.Max(max, xydp.ValueY);
            
            return max;
        }

        /// <summary>
        /// Returns the Minimum value of all of the series Y-Axis Values contained in this series.
        /// </summary>
        /// <returns></returns>
        public double GetYMinimum()
        {
            // An empty series returns double.MaxValue.
            double min = double.MaxValue;
            foreach (XYDataPoint xydp in Points)
                min = Math.Min(min, xydp.ValueY);
            
            return min;
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            // databinding
            if (this.Data != null && this.Data.DataSource != null && this.Data.DataSource is System.Data.DataTable)
            {
                System.Data.DataTable dtbl = ((System.Data.DataTable)this.Data.DataSource);
                for (int i = 0; i < dtbl.Rows.Count; i++)
                {
                    XYDataPoint dp = new XYDataPoint();
                    // Both value columns must be set and exist in the table, otherwise the row
                    // indexer throws.
                    object objValueX = dtbl.Rows[i][this.Data.ValueXColumn];
                    object objValueY = dtbl.Rows[i][this.Data.ValueYColumn];
                    if (this.Data.LabelColumn != null)
                    {
                        string label = dtbl.Rows[i][this.Data.LabelColumn].ToString();
                        dp.Label = label;
                    }
                    // The point is Empty if either coordinate is null. Its values then default to
                    // 0, but it is still added.
                    dp.Empty = (objValueX is DBNull || objValueX == null || (objValueX is System.Data.SqlTypes.INullable && ((System.Data.SqlTypes.INullable)objValueX).IsNull)
                         || objValueY is DBNull || objValueY == null || (objValueY is System.Data.SqlTypes.INullable && ((System.Data.SqlTypes.INullable)objValueY).IsNull));
                    double dValueX = 0;
                    double dValueY = 0;
                    // A failed parse leaves 0. Parsing uses the current culture.
                    double.TryParse(objValueX.ToString(), NumberStyles.Any, null, out dValueX);
                    double.TryParse(objValueY.ToString(), NumberStyles.Any, null, out dValueY);
                    dp.ValueX = dValueX;
                    dp.ValueY = dValueY;
                    dp.DataBound = true;
                    this.Points.Add(dp);
                }
            }
        }

		/// <summary>
		/// This method will bind the specified DataTable's rows to the series by associating a series data
       ///     column with a data tables column.  Point labels may also be bound.
		/// </summary>
		/// <param name="dataTable">Sets the base data table to be used</param>
		/// <param name="valueXColumn">A value being the name of the column supplying the XValues.</param>
		/// <param name="valueYColumn">A value being the name of the column supplying the YValues.</param>
		/// <param name="labelColumn">A value being the name of the column supplying the data point labels</param>
        public void DataBind(System.Data.DataTable dataTable, string valueXColumn, string valueYColumn, string labelColumn)
        {
            // The properties must be set before DataBind, which rebuilds the points from them.
            this.Data.DataSource = dataTable;
            this.Data.ValueXColumn = valueXColumn;
            this.Data.ValueYColumn = valueYColumn;
            this.Data.LabelColumn = labelColumn;
            this.DataBind();
        }

		/// <summary>
		/// This method will bind the specified DataTable's rows to the series by associating a series data
		/// column with a data tables column.
		/// </summary>
		/// <param name="dataTable">Sets the base data table to be used</param>
		/// <param name="valueXColumn">A value being the name of the column supplying the XValues.</param>
		/// <param name="valueYColumn">A value being the name of the column supplying the YValues.</param>
		public void DataBind(System.Data.DataTable dataTable, string valueXColumn, string valueYColumn)
        {
            // An earlier LabelColumn stays in effect here.
            this.Data.DataSource = dataTable;
            this.Data.ValueXColumn = valueXColumn;
            this.Data.ValueYColumn = valueYColumn;
            this.DataBind();
        }

		/// <summary>
		/// This method will bind the specified DataSet's specified table's rows to the series by associating a series data column with a data table's column.  Point labels may also be bound.
		/// </summary>
		/// <param name="dataSet">Sets the base data set to be used</param>
		/// <param name="tableIndex">Sets the dataset's tableindex to be used for this series.</param>
		/// <param name="valueXColumn">A value being the name of the column supplying the XValues.</param>
		/// <param name="valueYColumn">A value being the name of the column supplying the YValues.</param>
		/// <param name="labelColumn">A value being the name of the column supplying the data point labels</param>
        public void DataBind(System.Data.DataSet dataSet, int tableIndex, string valueXColumn, string valueYColumn, string labelColumn)
        {
            // A null dataSet gives a NullReferenceException here, not an ArgumentNullException as
            // in the tree map. A tableIndex out of range also throws.
            this.Data.DataSource = dataSet.Tables[tableIndex];
            this.Data.ValueXColumn = valueXColumn;
            this.Data.ValueYColumn = valueYColumn;
            this.Data.LabelColumn = labelColumn;
            this.DataBind();
        }

		/// <summary>
		/// This method will bind the specified DataSet's specified table's rows to the series by associating a series data column with a data table's column.  Point labels may also be bound.
		/// </summary>
		/// <param name="dataSet">Sets the base data set to be used</param>
		/// <param name="tableIndex">Sets the dataset's tableindex to be used for this series.</param>
		/// <param name="valueXColumn">A value being the name of the column supplying the XValues.</param>
		/// <param name="valueYColumn">A value being the name of the column supplying the YValues.</param>
        public void DataBind(System.Data.DataSet dataSet, int tableIndex, string valueXColumn, string valueYColumn)
        {
            this.Data.DataSource = dataSet.Tables[tableIndex];
            this.Data.ValueXColumn = valueXColumn;
            this.Data.ValueYColumn = valueYColumn;
            this.DataBind();
        }
    }
}
