using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// Defines an XYZ Series object.
    /// </summary>
    /// <seealso cref="Infragistics.UltraChart.Resources.Appearance.SeriesBase"/>
    /// <seealso cref="Infragistics.UltraChart.Data.Series.IProvideDataPoints"/>
    [ComVisible(true)]
    public class XYZSeries : SeriesBase
    {
        private XYZDataPointCollection _Points;
        private XYZSeriesDataAppearance _Data;

        /// <summary>
        /// Gets the data appearance.
        /// </summary>
        /// <returns></returns>
        protected override SeriesDataAppearance GetDataAppearance()
        {
            return this.Data;
        }

        /// <summary>
		/// Initializes a new instance of XYZSeries.  
		/// </summary>
		public XYZSeries() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the XYZSeries class with the specified control.
		/// </summary>
		/// <param name="chartComponent">An object supporting the IChartComponent interface creating the XYZSeries.</param>
		public XYZSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			this._Points = new XYZDataPointCollection(chartComponent);
			this.Data = new XYZSeriesDataAppearance(chartComponent);
		}

        /// <summary>
        /// Gets the collection of XYZDataPoints of this series.
        /// </summary>
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [LocalizedDescription("SR_20053_34")]
        public XYZDataPointCollection Points
        {
			get
			{
				return _Points;
			}
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [System.ComponentModel.Browsable(false)]
        public XYZSeriesDataAppearance Data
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
        /// Returns a clone of this XYZSeries instance.
        /// </summary>
        /// <returns></returns>
        public XYZSeries Clone()
        {
            // The Label is assigned after the points are copied here, whereas XYSeries assigns it
            // before. Both end with the same state.
            XYZSeries output = new XYZSeries(this.ChartComponent);
            // Data is copied, so binding changes made through the clone leave the original as it is.
            output.Data = this.Data == null ? null : (XYZSeriesDataAppearance)this.Data.CloneData();
            output.Key = this.Key;
            output.Visible = this.Visible;
            output.SetPEs(this.PEs.Clone());
			foreach (XYZDataPoint dp in this.Points)
				output.Points.Add(dp.Clone());
            output.Label = this.Label;
			return output;
	    }

        /// <summary>
        /// This is a little trick to return a series from within the Clone() method without allowing it to be visible to
        /// other developers using the XYZSeries class.
        /// </summary>
        /// <returns></returns>
        protected override ISeries OnClone()
        {
            return Clone();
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
                    XYZDataPoint dp = new XYZDataPoint();
                    object objValueX = dtbl.Rows[i][this.Data.ValueXColumn];
                    object objValueY = dtbl.Rows[i][this.Data.ValueYColumn];
                    // A missing or null Z column name fails the whole binding, even when X and Y
                    // are valid.
                    object objValueZ = dtbl.Rows[i][this.Data.ValueZColumn];
                    if (this.Data.LabelColumn != null)
                    {
                        string label = dtbl.Rows[i][this.Data.LabelColumn].ToString();
                        dp.Label = label;
                    }
                    // Any one null coordinate of the three marks the point Empty. All three values
                    // still parse, with 0 as the fallback.
                    dp.Empty = (objValueX is DBNull || objValueX == null || (objValueX is System.Data.SqlTypes.INullable && ((System.Data.SqlTypes.INullable)objValueX).IsNull) 
                             || objValueY is DBNull || objValueY == null || (objValueY is System.Data.SqlTypes.INullable && ((System.Data.SqlTypes.INullable)objValueY).IsNull)
                         || objValueZ is DBNull || objValueZ == null || (objValueZ is System.Data.SqlTypes.INullable && ((System.Data.SqlTypes.INullable)objValueZ).IsNull));
                    double dValueX = 0;
                    double dValueY = 0;
                    double dValueZ = 0;
                    // Parsing uses the current culture and NumberStyles.Any, so currency symbols
                    // and thousands separators are accepted.
                    double.TryParse(objValueX.ToString(), NumberStyles.Any, null, out dValueX);
                    double.TryParse(objValueY.ToString(), NumberStyles.Any, null, out dValueY);
                    double.TryParse(objValueZ.ToString(), NumberStyles.Any, null, out dValueZ);
                    dp.ValueX = dValueX;
                    dp.ValueY = dValueY;
                    dp.ValueZ = dValueZ;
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
		/// <param name="valueZColumn">A value being the name of the column supplying the ZValues.</param>
		/// <param name="labelColumn">A value being the name of the column supplying the data point labels</param>
        public void DataBind(System.Data.DataTable dataTable, string valueXColumn, string valueYColumn, string valueZColumn, string labelColumn)
        {
            // The columns must be assigned before DataBind, which reads them during
            // InitializeData.
            this.Data.DataSource = dataTable;
            this.Data.ValueXColumn = valueXColumn;
            this.Data.ValueYColumn = valueYColumn;
            this.Data.ValueZColumn = valueZColumn;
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
		/// <param name="valueZColumn">A value being the name of the column supplying the ZValues.</param>
		public void DataBind(System.Data.DataTable dataTable, string valueXColumn, string valueYColumn, string valueZColumn)
        {
            // LabelColumn is left as it was, so an earlier label binding still applies.
            this.Data.DataSource = dataTable;
            this.Data.ValueXColumn = valueXColumn;
            this.Data.ValueYColumn = valueYColumn;
            this.Data.ValueZColumn = valueZColumn;
            this.DataBind();
        }

		/// <summary>
		/// This method will bind the specified DataSet's specified table's rows to the series by associating a series data column with a data table's column.  Point labels may also be bound.
		/// </summary>
		/// <param name="dataSet">Sets the base data set to be used</param>
		/// <param name="tableIndex">Sets the dataset's tableindex to be used for this series.</param>
		/// <param name="valueXColumn">A value being the name of the column supplying the XValues.</param>
		/// <param name="valueYColumn">A value being the name of the column supplying the YValues.</param>
		/// <param name="valueZColumn">A value being the name of the column supplying the ZValues.</param>
		/// <param name="labelColumn">A value being the name of the column supplying the data point labels</param>
        public void DataBind(System.Data.DataSet dataSet, int tableIndex, string valueXColumn, string valueYColumn, string valueZColumn, string labelColumn)
        {
            // A null dataSet throws a NullReferenceException, and a tableIndex out of range throws
            // from the Tables indexer.
            this.Data.DataSource = dataSet.Tables[tableIndex];
            this.Data.ValueXColumn = valueXColumn;
            this.Data.ValueYColumn = valueYColumn;
            this.Data.ValueZColumn = valueZColumn;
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
		/// <param name="valueZColumn">A value being the name of the column supplying the ZValues.</param>
        public void DataBind(System.Data.DataSet dataSet, int tableIndex, string valueXColumn, string valueYColumn, string valueZColumn)
        {
            // LabelColumn keeps whatever value it had before.
            this.Data.DataSource = dataSet.Tables[tableIndex];
            this.Data.ValueXColumn = valueXColumn;
            this.Data.ValueYColumn = valueYColumn;
            this.Data.ValueZColumn = valueZColumn;
            this.DataBind();
        }
    }
}
