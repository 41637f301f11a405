#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;
using System.ComponentModel;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Resources;
using System.Data.SqlTypes;
using System.Data;

#endregion // Using directives

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Data Series with int X and double Y values.
	/// </summary>
	/// <seealso cref="ChartSeriesCollection"/>
	[ComVisible(true)]	
	public class NumericTimeSeries : SeriesBase
	{

		#region Data

		// private members

		private NumericTimeDataPointCollection _Points;

		private NumericTimeSeriesDataAppearance _Data;

		#endregion Data

		#region GetDataAppearance

		/// <summary>
		/// implements the abstract method
		/// </summary>
		/// <returns></returns>
		protected override SeriesDataAppearance GetDataAppearance()
		{
			return Data;
		}

		#endregion //GetDataAppearance

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public NumericTimeSeries() : this(null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent">Parent Chart Component</param>
		public NumericTimeSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			// Points and Data get the same chartComponent, which is null when the parameterless
			// constructor is used.
			this._Points = new NumericTimeDataPointCollection(chartComponent);
			this.Data = new NumericTimeSeriesDataAppearance(chartComponent);
		}

		#endregion // Constructor

		#region Points

		/// <summary>
		/// Collection of Data Points
		/// </summary>
		[LocalizedDescription("SR_20053_34")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		public NumericTimeDataPointCollection Points
		{
			get
			{
				return this._Points;
			}
		}

		#endregion // Points

		#region ProvidePoints

		/// <summary>
		/// Implements IDataPointFactory method to obtain access to the DataPoints
		/// </summary>
		/// <returns>Returns the Points collection</returns>
		public override IProvideDataPoints ProvidePoints()
		{
			return Points;
		}

		#endregion // ProvidePoints

		#region Clone

		/// <summary>
		/// Copy the contents of this NumericTimeSeries into a new object.
		/// <para><seealso cref="SeriesBase.OnClone()">OnClone</seealso></para>
		/// </summary>
		/// <returns></returns>
		public NumericTimeSeries Clone()
		{
			// The copy is attached to the same ChartComponent as this series.
			NumericTimeSeries series = (NumericTimeSeries)(new NumericTimeSeries(ChartComponent));
			
			// Data may be null because its setter accepts null; the clone then keeps the null
			// instead of calling CloneData.
			series.Data = Data == null ? null : (NumericTimeSeriesDataAppearance)Data.CloneData();
			series.Key = Key;
			series.Label = Label;
			series.Visible = Visible;
			
			// The clone gets its own PaintElementCollection object rather than sharing this
			// series' collection.
			series.SetPEs((PaintElementCollection)PEs.Clone());

			// clone data points
			foreach( NumericTimeDataPoint Point in	this.Points)
			{
				// The new series starts with an empty Points collection, so each point is cloned
				// in order and added exactly once.
				series.Points.Add(Point.Clone() as NumericTimeDataPoint);
			}

			return series;
		}

		#endregion // Clone

		#region OnClone

		/// <summary>
		/// Implements abstract method Clone()
		/// </summary>
		/// <returns></returns>
		
		protected override ISeries OnClone()
		{
			return this.Clone();
		}

		#endregion //OnClone

		#region Data

		/// <summary>
		/// Series Data Appearance
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[Browsable(false)]
		public NumericTimeSeriesDataAppearance  Data 
		{
			get 
			{
				return this._Data;
			} 
			set 
			{
				this._Data = value; 
			}
		}

		#endregion  // Data

		#region InitializeData
		/// <summary>
		/// Implement DataBind to initialize the series from the datasource.
		/// </summary>
		protected override void InitializeData()
		{
			base.InitializeData();

			// Check to make sure we have something to bind to.
			if (this.Data != null && this.Data.DataSource != null && 
				this.Data.ValueColumn != null &&
				this.Data.DataSource is DataTable )
			{
				// Only a DataTable source with ValueColumn set gets this far; any other source
				// type adds no points and raises no error.
				DataTable dt = (DataTable)this.Data.DataSource;
				// The label column is resolved once before the loop. A null name, or one the table
				// lacks, gives every point an empty label instead of throwing.
				bool isLabelColumn = (this.Data.LabelColumn!=null) ? dt.Columns.Contains(this.Data.LabelColumn) : false;
				// This loop appends to Points without clearing it, and Deleted rows are skipped,
				// so fewer points than Rows.Count can be added.
				for( int i = 0; i < dt.Rows.Count; i++)
				{
					// Create a new NumericTimeDataPoint for this sample.
					NumericTimeDataPoint Point = new NumericTimeDataPoint();

					// Skip over rows that are marked for deletion.
					if (dt.Rows[i].RowState == DataRowState.Deleted)
						continue;

					// A ValueColumn name the table does not contain throws ArgumentException from
					// the DataRow indexer.
					object rawValue = dt.Rows[i][this.Data.ValueColumn];
					string labelValue = isLabelColumn ? dt.Rows[i][this.Data.LabelColumn].ToString() : "";
					
					// A point is empty for DBNull, a null reference, or a SqlTypes value whose
					// IsNull is true; NumericValue and TimeValue are still assigned.
					Point.Empty = rawValue is System.DBNull || rawValue == null || (rawValue is INullable && ((INullable)rawValue).IsNull);
					Point.Label = labelValue; 
					
					// Convert this object into a string because there is no direct conversion to double.
					double value = 0;
					// The TryParse result is ignored, so unparsable text, a DBNull cell included,
					// leaves value at 0. The parse uses the current culture, so under one with '.'
					// decimals "1,234.50" gives 1234.5.
					double.TryParse(rawValue.ToString(), System.Globalization.NumberStyles.Any, null, out value);
					
					// Set the value now that we have it.
					Point.NumericValue = value;

					// TimeValueColumn is not part of the guard above, so a null or missing
					// TimeValueColumn throws here on the first non-deleted row even when
					// ValueColumn is valid.
					Point.TimeValue = Infragistics.UltraChart.Data.Util.DateTimeFromObject(dt.Rows[i][this.Data.TimeValueColumn]);
					
					Point.DataBound = true;

					this.Points.Add(Point);
				}
			}
		}
		#endregion // InitializeData

		#region DataBind
		/// <summary>
		/// Data bind a new series to the specified datatable, value, and label columns.
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="timeValueColumn"></param>
		/// <param name="valueColumn"></param>
		/// <param name="labelColumn"></param>
		public void DataBind(DataTable dataTable, string timeValueColumn, string valueColumn, string labelColumn)
		{
			this.Data.DataSource = dataTable;
			this.Data.TimeValueColumn = timeValueColumn;
			this.Data.ValueColumn = valueColumn;
			this.Data.LabelColumn = labelColumn;
			// The source and all columns must be set before DataBind() is called, because binding
			// reads them from Data.
			this.DataBind();
        }
		
		/// <summary>
		/// Data bind a new series to the specified datatable and valuecolumn.
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="timeValueColumn"></param>
		/// <param name="valueColumn"></param>
		public void DataBind(DataTable dataTable, string timeValueColumn, string valueColumn)
		{
			this.Data.DataSource = dataTable;
			this.Data.TimeValueColumn = timeValueColumn;
			this.Data.ValueColumn = valueColumn;
			// LabelColumn keeps any value set by an earlier bind; labels are read only if that
			// name exists in this table.
			this.DataBind();
		}
		
		/// <summary>
		/// Data bind a new series to the specified dataset, table, and valuecolumn with an optional label column.
		/// </summary>
		/// <param name="dataSet"></param>
		/// <param name="tableIndex"></param>
		/// <param name="timeValueColumn"></param>
		/// <param name="valueColumn"></param>
		/// <param name="labelColumn"></param>
		public void DataBind(DataSet dataSet, int tableIndex, string timeValueColumn, string valueColumn, string labelColumn)
		{
			// There is no null check here: a null dataSet fails on the Tables access, and an
			// out-of-range tableIndex throws from the Tables indexer.
			this.Data.DataSource = dataSet.Tables[ tableIndex ];
			this.Data.TimeValueColumn = timeValueColumn;
			this.Data.ValueColumn = valueColumn;
			this.Data.LabelColumn = labelColumn;
			this.DataBind();
		}
		
		/// <summary>
		/// Data bind a new series to the specified dataset, table, and valuecolumn with an optional label column.
		/// </summary>
		/// <param name="dataSet"></param>
		/// <param name="tableIndex"></param>
		/// <param name="timeValueColumn"></param>
		/// <param name="valueColumn"></param>
		public void DataBind(DataSet dataSet, int tableIndex, string timeValueColumn, string valueColumn)
		{
			// Same preconditions as the five-argument overload; LabelColumn keeps its earlier
			// value.
			this.Data.DataSource = dataSet.Tables[ tableIndex ];
			this.Data.TimeValueColumn = timeValueColumn;
			this.Data.ValueColumn = valueColumn;
			this.DataBind();
		}
		#endregion //DataBind
	}
}

namespace Infragistics.UltraChart.Data.Series
{
	#region NumericTimeSeriesDataAppearance Class
	
	/// <summary>
	/// this is where data access columns live.  if this were to become polymorphic and sit behind
	/// a data adapter, I would imagine that the column properties would go away.
	/// </summary>
	[ComVisible(true)]	
	public class NumericTimeSeriesDataAppearance : SeriesDataAppearance
	{
		private string _ValueColumn = null;
		/// <summary>
		/// Null by default and not checked by the InitializeData guard, so it must be set before
		/// binding a table that has live rows.
		/// </summary>
		private string _TimeValueColumn = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public NumericTimeSeriesDataAppearance() : this(null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent">Parent ChartComponent</param>
		public NumericTimeSeriesDataAppearance(IChartComponent chartComponent) : base (chartComponent)
		{
		}
		#region ValueColumn

		/// <summary>
		/// the name of a numeric column that has the data for this arrangement
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",  typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueColumn 
		{
			get 
			{
				return this._ValueColumn;
			}
			set
			{
				this._ValueColumn = value;
			}
		}
		
		#endregion // ValueColumn
		
		#region TimeValueColumn

		/// <summary>
		/// the name of a datetime column that has the time data for this arrangement
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesDateTimeDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",  typeof(System.Drawing.Design.UITypeEditor))]
		public string TimeValueColumn 
		{
			get 
			{
				return this._TimeValueColumn;
			}
			set
			{
				this._TimeValueColumn = value;
			}
		}
		
		#endregion // TimeValueColumn

	}
	
	#endregion //NumericTimeSeriesDataAppearance
}
