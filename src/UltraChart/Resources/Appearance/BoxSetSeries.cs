using System;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using System.Data;
using Infragistics.UltraChart.Data.Series;
using PersistenceMode = Infragistics.Win.UltraWinChart.PersistenceMode;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Box-plot series. Its points come from the BoxSets collection, which can be filled by hand or
	/// from a DataTable through Data.
	/// </summary>
	[ComVisible(true)]
	public class BoxSetSeries : SeriesBase
	{
		private BoxSetCollection _BoxSets;
		private BoxSetSeriesDataAppearance _Data;

		/// <summary>
		/// The base class reaches the column mapping through Data.
		/// </summary>
		protected override Infragistics.UltraChart.Data.Series.SeriesDataAppearance GetDataAppearance()
		{
			return this.Data;
		}

		public BoxSetSeries()
			: this(null)
		{
		}

		public BoxSetSeries(IChartComponent chartComponent)
			: base(chartComponent)
		{
			// The data appearance and collection get the same component as the series, which may
			// be null when the parameterless constructor is used.
			this._Data = new BoxSetSeriesDataAppearance(chartComponent);
			this._BoxSets = new BoxSetCollection(chartComponent);
		}

		#region Serializable Properties

		[PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BoxSetCollection BoxSets
		{
			get { return this._BoxSets; }
		}

		#endregion Serializable Properties

		#region Public Methods

		protected override ISeries OnClone()
		{
			return this.Clone();
		}

		public BoxSetSeries Clone()
		{
			BoxSetSeries rslt = new BoxSetSeries(this.ChartComponent);
			// Data, box sets and PEs are copied, so the clone does not share them with the source.
			rslt.Data = this.Data == null ? null : (BoxSetSeriesDataAppearance)this.Data.CloneData();
			rslt._BoxSets = this.BoxSets.Clone();
			rslt.Key = this.Key;
			rslt.Label = this.Label;
			rslt.SetPEs(this.PEs.Clone());
			return rslt;
		}
		public override IProvideDataPoints ProvidePoints()
		{
			return this.BoxSets;
		}

		#endregion Public Methods

		#region Serializable Properties

		[Browsable(false),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BoxSetSeriesDataAppearance Data
		{
			get { return this._Data; }
			set { this._Data = value; }
		}
		#endregion Serializable Properties

		#region Protected Methods

		protected override void InitializeData()
		{
			base.InitializeData();
			// Rows are read only when the data source is a DataTable. Any other source leaves
			// BoxSets exactly as the base class left it.
			if (
				this.Data != null &&
				this.Data.DataSource != null &&
				this.Data != null
				&& this.Data.DataSource is System.Data.DataTable
				)
			{
				DataTable dt = (DataTable)this.Data.DataSource;
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					BoxSet newBoxSet = new BoxSet();
					// Indexing a row by a null or unknown column name throws. All five value
					// columns must therefore be set before binding.
					object min = dt.Rows[i][this.Data.MinColumn];
					object max = dt.Rows[i][this.Data.MaxColumn];
					object q1 = dt.Rows[i][this.Data.Q1Column];
					object q2 = dt.Rows[i][this.Data.Q2Column];
					object q3 = dt.Rows[i][this.Data.Q3Column];
					string label = "";
					// The label column is optional. When it is not set, every box gets an empty
					// label.
					if (this.Data.LabelColumn != null)
					{
						label = dt.Rows[i][this.Data.LabelColumn].ToString();
					}
					// A null or DBNull in any of the five columns marks the box as Empty. The box
					// is still added, with the values it could parse.
					newBoxSet.Empty =
						((min is System.DBNull) || (min == null))
						|| ((max is System.DBNull) || (max == null))
						|| ((q1 is System.DBNull) || (q1 == null))
						|| ((q2 is System.DBNull) || (q2 == null))
						|| ((q3 is System.DBNull) || (q3 == null))
						;
					newBoxSet.Label = label;
					double _min = 0, _max = 0, _q1 = 0, _q2 = 0, _q3 = 0;
					// Parsing uses the current culture and NumberStyles.Any. A DBNull becomes an
					// empty string, fails to parse, and leaves 0. A true null would throw in
					// ToString before reaching this point.
					double.TryParse(min.ToString(), System.Globalization.NumberStyles.Any, null, out _min);
					double.TryParse(max.ToString(), System.Globalization.NumberStyles.Any, null, out _max);
					double.TryParse(q1.ToString(), System.Globalization.NumberStyles.Any, null, out _q1);
					double.TryParse(q2.ToString(), System.Globalization.NumberStyles.Any, null, out _q2);
					double.TryParse(q3.ToString(), System.Globalization.NumberStyles.Any, null, out _q3);
					newBoxSet.Min = _min;
					newBoxSet.Max = _max;
					newBoxSet.Q1 = _q1;
					newBoxSet.Q2 = _q2;
					newBoxSet.Q3 = _q3;
					newBoxSet.DataBound = true;
					// Rows are appended one per box. Nothing in this method clears BoxSets first,
					// so if the base class does not clear it, rebinding keeps the earlier boxes.
					this.BoxSets.Add(newBoxSet);
				}
			}
		}
		#endregion Protected Methods

		#region Data Binding
		/// <summary>
		/// Data binds BoxSet values to the Minimum, 1st, 2nd (aka Median, and or 50th percentile), 3rd (aka 75th percentile) and Maximum values of the generated BoxChart.
		/// </summary>
		/// <param name="dataTable">A .NET DataTable Instance</param>
		/// <param name="minColumn">The name of the column that contains the Minimum Value</param>
		/// <param name="maxColumn">The name of the column that contains the Maximum Value</param>
		/// <param name="q1Column">The name of the column that contains the 1st Quartile Value</param>
		/// <param name="q2Column">The name of the column that contains the 2nd Quartile (Median) Value</param>
		/// <param name="q3Column">The name of the column that contains the 3rd Quartile Value</param>
		/// <param name="labelColumn">The name of the column that contains the label values that will be used for each BoxSet value</param>
		public void DataBind(DataTable dataTable, string minColumn, string maxColumn, string q1Column, string q2Column, string q3Column, string labelColumn)
		{
			this.Data.DataSource = dataTable;
			this.Data.MinColumn = minColumn;
			this.Data.MaxColumn = maxColumn;
			this.Data.Q1Column = q1Column;
			this.Data.Q2Column = q2Column;
			this.Data.Q3Column = q3Column;
			// The overloads without a label column leave any earlier LabelColumn in place, so
			// labels from a previous bind can still be applied.
			this.Data.LabelColumn = labelColumn;
			this.DataBind();
		}
		/// <summary>
		/// Data binds BoxSet values to the Minimum, 1st, 2nd (aka Median, and or 50th percentile), 3rd (aka 75th percentile) and Maximum values of the generated BoxChart.
		/// </summary>
		/// <param name="dataTable">A .NET DataTable Instance</param>
		/// <param name="minColumn">The name of the column that contains the Minimum Value</param>
		/// <param name="maxColumn">The name of the column that contains the Maximum Value</param>
		/// <param name="q1Column">The name of the column that contains the 1st Quartile Value</param>
		/// <param name="q2Column">The name of the column that contains the 2nd Quartile (Median) Value</param>
		/// <param name="q3Column">The name of the column that contains the 3rd Quartile Value</param>
		public void DataBind(DataTable dataTable, string minColumn, string maxColumn, string q1Column, string q2Column, string q3Column)
		{
			this.Data.DataSource = dataTable;
			this.Data.MinColumn = minColumn;
			this.Data.MaxColumn = maxColumn;
			this.Data.Q1Column = q1Column;
			this.Data.Q2Column = q2Column;
			this.Data.Q3Column = q3Column;
			this.DataBind();
		}
		/// <summary>
		/// Data binds BoxSet values to the Minimum, 1st, 2nd (aka Median, and or 50th percentile), 3rd (aka 75th percentile) and Maximum values of the generated BoxChart.
		/// </summary>
		/// <param name="dataSet">A .NET DataSet Instance</param>
		/// <param name="tableIndex">The zero based index of the table within the DataSet that contains the columns to data bind</param>
		/// <param name="minColumn">The name of the column that contains the Minimum Value</param>
		/// <param name="maxColumn">The name of the column that contains the Maximum Value</param>
		/// <param name="q1Column">The name of the column that contains the 1st Quartile Value</param>
		/// <param name="q2Column">The name of the column that contains the 2nd Quartile (Median) Value</param>
		/// <param name="q3Column">The name of the column that contains the 3rd Quartile Value</param>
		/// <param name="labelColumn">The name of the column that contains the label values that will be used for each BoxSet value</param>
		public void DataBind(DataSet dataSet, int tableIndex, string minColumn, string maxColumn, string q1Column, string q2Column, string q3Column, string labelColumn)
		{
			// tableIndex must be a valid index into dataSet.Tables, otherwise this line throws
			// before any binding setting changes.
			this.Data.DataSource = dataSet.Tables[tableIndex];
			this.Data.MinColumn = minColumn;
			this.Data.MaxColumn = maxColumn;
			this.Data.Q1Column = q1Column;
			this.Data.Q2Column = q2Column;
			this.Data.Q3Column = q3Column;
			this.Data.LabelColumn = labelColumn;
			this.DataBind();
		}
		/// <summary>
		/// Data binds BoxSet values to the Minimum, 1st, 2nd (aka Median, and or 50th percentile), 3rd (aka 75th percentile) and Maximum values of the generated BoxChart.
		/// </summary>
		/// <param name="dataSet">A .NET DataSet Instance</param>
		/// <param name="tableIndex">The zero based index of the table within the DataSet that contains the columns to data bind</param>
		/// <param name="minColumn">The name of the column that contains the Minimum Value</param>
		/// <param name="maxColumn">The name of the column that contains the Maximum Value</param>
		/// <param name="q1Column">The name of the column that contains the 1st Quartile Value</param>
		/// <param name="q2Column">The name of the column that contains the 2nd Quartile (Median) Value</param>
		/// <param name="q3Column">The name of the column that contains the 3rd Quartile Value</param>
		public void DataBind(DataSet dataSet, int tableIndex, string minColumn, string maxColumn, string q1Column, string q2Column, string q3Column)
		{
			this.Data.DataSource = dataSet.Tables[tableIndex];
			this.Data.MinColumn = minColumn;
			this.Data.MaxColumn = maxColumn;
			this.Data.Q1Column = q1Column;
			this.Data.Q2Column = q2Column;
			this.Data.Q3Column = q3Column;
			this.DataBind();
		}
		#endregion Data Binding
	}
}
