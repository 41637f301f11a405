using System;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// Defines a TreeMap series.
    /// </summary>
    /// <seealso cref="Infragistics.UltraChart.Resources.Appearance.SeriesBase"/>
    /// <seealso cref="Infragistics.UltraChart.Data.Series.IProvideDataPoints"/>
    [ComVisible(true)]
    public class TreeMapSeries : SeriesBase
    {
        private TreeMapDataPointCollection _Points;
        private TreeMapSeriesDataAppearance _Data;

        /// <summary>
        /// Returns a double that is the sum of the IDataPoint.SizeValues.
        /// </summary>
        public double Value
        {
            // Only top-level points are summed. Their child points are not added again.
            get
            {
                double dSum = 0.0;
                foreach (TreeMapDataPoint idp in Points)
                    dSum += idp.SizeValue;
                return dSum;
            }
        }

        /// <summary>
        /// Gets the data appearance.
        /// </summary>
        /// <returns></returns>
        protected override SeriesDataAppearance GetDataAppearance()
        {
            return this.Data;
        }

        /// <summary>
		/// Initializes a new instance of TreeMapSeries.  
		/// </summary>
		public TreeMapSeries() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the TreeMapSeries class with the specified control.
		/// </summary>
		/// <param name="chartComponent">An object supporting the IChartComponent interface creating the TreeMapSeries.</param>
		public TreeMapSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			this._Points = new TreeMapDataPointCollection(chartComponent);
			this.Data = new TreeMapSeriesDataAppearance(chartComponent);
		}

        /// <summary>
        /// A depth-first search that returns the parent of queryPoint, or null if it is not found
        /// below currentPoint. The match is by reference, not by value.
        /// </summary>
        private TreeMapDataPoint _FindParentOf(TreeMapDataPoint queryPoint, TreeMapDataPoint currentPoint, TreeMapDataPoint currentParent)
        {
            if (currentPoint == queryPoint)
            {
                return currentParent;
            }
	        TreeMapDataPoint subFound = null;
	        foreach (TreeMapDataPoint child in currentPoint.Points)
            {
                subFound = _FindParentOf(queryPoint, child, currentPoint);
		        if (subFound != null)
			        return subFound;
	        }
	        return null;
        }

        public TreeMapDataPoint FindParentOf(TreeMapDataPoint point)
        {
            //reassemble something reasonable for decomposition
            TreeMapDataPoint pCombined = new TreeMapDataPoint(this.Label, false);
            foreach (TreeMapDataPoint p in Points)
                pCombined.Points.Add(p);
            TreeMapDataPoint parent = null;
            // Each top-level point is searched with the synthetic root as its parent, so a
            // top-level match returns pCombined, not null.
            foreach (TreeMapDataPoint child in Points)
            {
                parent = _FindParentOf(point, child, pCombined);
                if (parent != null)
                    return parent;
            }
            return null;
        }

        /// <summary>
        /// Gets the collection of IDataPoints that makeup this series.
        /// </summary>
        [LocalizedDescription("SR_20053_34")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        public TreeMapDataPointCollection Points
        {
			get
			{
				return _Points;
			}
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
        [System.ComponentModel.NotifyParentProperty(true)]
        public TreeMapSeriesDataAppearance Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override IProvideDataPoints ProvidePoints()
        {
            return Points;
        }

        /// <summary>
        /// Copy the data of this instance into a new instance.
        /// </summary>
        /// <returns>A cloned instance of TreeMapSeries comprised of the values from this instance.</returns>
        public TreeMapSeries Clone()
        {
            TreeMapSeries output = new TreeMapSeries(ChartComponent);
            // Data is copied, so changing the clone's binding columns leaves the original as it is.
            // The points are cloned one by one.
            output.Data = this.Data == null ? null : (TreeMapSeriesDataAppearance)this.Data.CloneData();
            output.Key = this.Key;
            output.Label = this.Label;
            output.Visible = this.Visible;
            output.SetPEs(this.PEs.Clone());
			foreach (TreeMapDataPoint tmdp in this.Points)
				output.Points.Add(tmdp.Clone());
            return output;
	    }

        /// <summary>
        /// This is a little trick to return a series from within the Clone() method without allowing it to be visible to
        /// other developers using the TreeMapSeries class.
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
            if (this.Data != null && this.Data.DataSource != null && this.Data.ValueColumn != null && this.Data.DataSource is System.Data.DataTable)
            {
                System.Data.DataTable dtbl = ((System.Data.DataTable)this.Data.DataSource);
                for (int i = 0; i < dtbl.Rows.Count; i++)
                {
                    TreeMapDataPoint dp = new TreeMapDataPoint();
                    // Rows marked Deleted throw when they are read, so they are skipped. The point
                    // created above for such a row is simply discarded.
                    if (dtbl.Rows[i].RowState != System.Data.DataRowState.Deleted)
                    {
                        object value = dtbl.Rows[i][this.Data.ValueColumn];
                        string label = "";
                        if (this.Data.LabelColumn != null)
                            label = dtbl.Rows[i][this.Data.LabelColumn].ToString();
                        // Null, DBNull and SQL nulls all mark the point Empty. It is still added
                        // to the points, with SizeValue 0.
                        dp.Empty = (value is DBNull || value == null || (value is System.Data.SqlTypes.INullable && ((System.Data.SqlTypes.INullable)value).IsNull));
                        dp.Label = label;
                        double dValueY = 0;
                        // If parsing fails, the size is 0. The parse uses the current culture, so
                        // "1,5" gives 1.5 only in cultures that use a decimal comma.
                        double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, null, out dValueY);
                        dp.SizeValue = dValueY;
                        dp.DataBound = true;
                        this.Points.Add(dp);
                    }
                }
            }
        }

		/// <summary>
		/// This method will bind the specified DataTable's rows to the series by associating a series data
       ///     column with a data tables column.  Point labels may also be bound.
		/// </summary>
		/// <param name="dataTable">Sets the base data table to be used</param>
		/// <param name="valueColumn">A value being the name of the column supplying the sizing values.</param>
		/// <param name="labelColumn">A value being the name of the column supplying the data point labels</param>
        public void DataBind(System.Data.DataTable dataTable, string valueColumn, string labelColumn)
        {
            // Setting the columns before DataBind matters because DataBind uses InitializeData,
            // which reads these properties.
            this.Data.DataSource = dataTable;
            this.Data.ValueColumn = valueColumn;
            this.Data.LabelColumn = labelColumn;
            this.DataBind();
        }

		/// <summary>
		/// This method will bind the specified DataTable's rows to the series by associating a series data
		/// column with a data tables column.
		/// </summary>
		/// <param name="dataTable">Sets the base data table to be used</param>
		/// <param name="valueColumn">A value being the name of the column supplying the sizing values.</param>
		public void DataBind(System.Data.DataTable dataTable, string valueColumn)
        {
            // LabelColumn is cleared here, so a label column from an earlier binding no longer
            // applies.
            this.Data.DataSource = dataTable;
            this.Data.ValueColumn = valueColumn;
            this.Data.LabelColumn = null;
            this.DataBind();
        }

		/// <summary>
		/// This method will bind the specified DataSet's specified table's rows to the series by associating a series data column with a data table's column.  Point labels may also be bound.
		/// </summary>
		/// <param name="dataSet">Sets the base data set to be used</param>
		/// <param name="tableIndex">Sets the dataset's tableindex to be used for this series.</param>
		/// <param name="valueColumn">A value being the name of the column supplying the sizing values.</param>
		/// <param name="labelColumn">A value being the name of the column supplying the data point labels</param>
        public void DataBind(System.Data.DataSet dataSet, int tableIndex, string valueColumn, string labelColumn)
        {
            // A tableIndex outside the range of dataSet.Tables throws from the DataSet itself.
            if (dataSet == null)
                throw new ArgumentNullException("dataSet");
            this.Data.DataSource = dataSet.Tables[tableIndex];
            this.Data.ValueColumn = valueColumn;
            this.Data.LabelColumn = labelColumn;
            this.DataBind();
        }

		/// <summary>
		/// This method will bind the specified DataSet's specified table's rows to the series by associating a series data column with a data table's column.  Point labels may also be bound.
		/// </summary>
		/// <param name="dataSet">Sets the base data set to be used</param>
		/// <param name="tableIndex">Sets the dataset's tableindex to be used for this series.</param>
		/// <param name="valueColumn">A value being the name of the column supplying the sizing values.</param>
        public void DataBind(System.Data.DataSet dataSet, int tableIndex, string valueColumn)
        {
            if (dataSet == null)
                throw new ArgumentNullException("dataSet");
            // LabelColumn is cleared, as in the DataTable overload.
            this.Data.DataSource = dataSet.Tables[tableIndex];
            this.Data.ValueColumn = valueColumn;
            this.Data.LabelColumn = null;
            this.DataBind();
        }
    }
}
