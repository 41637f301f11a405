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
using System.Security.Permissions;
using System.Security;

#endregion // Using directives

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Data Series for NumericSeries.
	/// </summary>
	/// <seealso cref="ChartSeriesCollection"/>
	[ComVisible(true)]
	public class NumericSeries : SeriesBase
	{

		#region Data

		// private members

		private NumericDataPointCollection _Points;

		private NumericSeriesDataAppearance _Data;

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
		public NumericSeries() : this(null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent">Parent ChartComponent</param>
		public NumericSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			// Points and Data get the same chartComponent, which is null when the parameterless
			// constructor is used.
			this._Points = new NumericDataPointCollection(chartComponent);
			this.Data = new NumericSeriesDataAppearance(chartComponent);
		}

		#endregion // Constructor

		#region Points

		/// <summary>
		/// Collection of Data Points
		/// </summary>
		[LocalizedDescription("SR_20053_34")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		public NumericDataPointCollection Points
		{
			get
			{
				return this._Points;
			}
		}

		#endregion // Points
		
		#region Data

		/// <summary>
		/// Series Data Appearance
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[Browsable(false)]
		public NumericSeriesDataAppearance  Data 
		{
			get 
			{
				return this._Data;
			} 
			set 
			{
				// Null is accepted here; InitializeData then adds no points and Clone copies the
				// null.
				this._Data = value; 
			}
		}

		#endregion  // Data

		#region ProvidePoints

		/// <summary>
		/// Implements IDataPointFactory method to obtain access to the DataPoints
		/// </summary>
		/// <returns>Returns the Points collection</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override IProvideDataPoints ProvidePoints()
		{
			return Points;
		}

		#endregion // ProvidePoints

		#region Clone

		/// <summary>
		/// Copy the contents of this NumericSeries into a new object.
		/// <para><seealso cref="SeriesBase.OnClone()">OnClone</seealso></para>
		/// </summary>
		/// <returns></returns>
		public NumericSeries Clone()
		{
			// The copy is attached to the same ChartComponent as this series.
			NumericSeries series = (NumericSeries)new NumericSeries(ChartComponent);
			
			// Data may be null because its setter accepts null; the clone then keeps null instead
			// of calling CloneData.
			series.Data = Data == null ? null : (NumericSeriesDataAppearance)Data.CloneData();
			series.Key = Key;
			series.Label = Label;
			series.Visible = Visible;
			
			// The clone gets its own PaintElementCollection object rather than a reference to this
			// series' collection.
			series.SetPEs((PaintElementCollection)PEs.Clone());

			// clone data points
			foreach( NumericDataPoint Point in	this.Points)
			{
				// The new series starts with an empty Points collection from its constructor, so
				// each point is cloned in order and added exactly once.
				series.Points.Add(Point.Clone() as NumericDataPoint);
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
				// The guard admits only a DataTable source with ValueColumn set; any other source
				// type, such as a DataView or DataSet, adds no points and raises no error.
				DataTable dt = (DataTable)this.Data.DataSource;

				// This loop appends to Points without clearing it, and rows in the Deleted state
				// are skipped, so fewer points than Rows.Count can be added.
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					// Create a new NumericDataPoint for this sample.
					NumericDataPoint Point = new NumericDataPoint();

					// Skip over rows that are marked for deletion.
					if (dt.Rows[i].RowState == DataRowState.Deleted) 
						continue;
						
					// A ValueColumn name the table does not contain throws ArgumentException from
					// the DataRow indexer.
					object rawValue = dt.Rows[i][this.Data.ValueColumn];
					string labelValue = "";
					
					// LabelColumn is not checked against dt.Columns, so a name missing from the
					// table throws on every row; with no LabelColumn every label is empty.
					if (this.Data.LabelColumn != null)
					{
						labelValue = dt.Rows[i][this.Data.LabelColumn].ToString();
					}

					// A point is empty for DBNull, a null reference, or a System.Data.SqlTypes
					// value whose IsNull is true; its Value is still assigned below.
					Point.Empty = rawValue is System.DBNull || rawValue == null || (rawValue is INullable && ((INullable)rawValue).IsNull);
					Point.Label = labelValue;
					
					// Convert this object into a string because there is no direct conversion to double.
					double value = 0;
					// The cell goes through its string form in the current culture and the
					// TryParse result is ignored, so text that does not parse, a DBNull cell
					// included, leaves value at 0. With NumberStyles.Any, under a culture using
					// ',' for groups and '.' for decimals, "1,234.50" gives 1234.5 and "(5)" gives
					// -5.
					double.TryParse(rawValue.ToString(), System.Globalization.NumberStyles.Any, null, out value);
					
					// Set the value now that we have it.
					Point.Value = value;

					Point.DataBound = true;

					this.Points.Add(Point);
				}
			}
		}
		#endregion // InitializeData
		
		#region DataBind
		/// <summary>
		/// Data bind a new series to the specified datatable and valuecolumn with an optional label column.
		/// </summary>
		/// <param name="dataTable">The datatable.</param>
		/// <param name="valueColumn">The valuecolumn.</param>
		/// <param name="labelColumn">The (optional) label column.</param>
		public void DataBind(DataTable dataTable, string valueColumn, string labelColumn)
		{
			this.Data.DataSource = dataTable;
			this.Data.ValueColumn = valueColumn;
			this.Data.LabelColumn = labelColumn;
			// The source and columns must all be set before DataBind() is called, because binding
			// reads them from Data.
			this.DataBind();
		}
		
		/// <summary>
		/// Data bind a new series to the specified datatable and valuecolumn with an optional label column.
		/// </summary>
		/// <param name="dataTable">The datatable.</param>
		/// <param name="valueColumn">The valuecolumn.</param>
		public void DataBind(DataTable dataTable, string valueColumn)
		{
			// LabelColumn is left unchanged, so a label column set by an earlier bind stays in
			// effect.
			this.Data.DataSource = dataTable;
			this.Data.ValueColumn = valueColumn;
			this.DataBind();
		}

		/// <summary>
		/// Data bind a new series to the specified dataset, table, and valuecolumn with an optional label column.
		/// </summary>
		/// <param name="dataSet">The dataset.</param>
		/// <param name="tableIndex">The index of the table in the dataset.</param>
		/// <param name="valueColumn">The valuecolumn.</param>
		/// <param name="labelColumn">The (optional) label column.</param>
		public void DataBind(DataSet dataSet, int tableIndex, string valueColumn, string labelColumn)
		{
			if (dataSet == null)
				throw new ArgumentNullException("dataSet" );

			// An out-of-range tableIndex throws from the Tables indexer before any column is
			// assigned.
			this.Data.DataSource = dataSet.Tables[ tableIndex ];
			this.Data.ValueColumn = valueColumn;
			this.Data.LabelColumn = labelColumn;
			this.DataBind();
		}
		
		/// <summary>
		/// Data bind a new series to the specified dataset, table, and valuecolumn with an optional label column.
		/// </summary>
		/// <param name="dataSet">The dataset.</param>
		/// <param name="tableIndex">The index of the table in the dataset.</param>
		/// <param name="valueColumn">The valuecolumn.</param>
		public void DataBind(DataSet dataSet, int tableIndex, string valueColumn)
		{
			if (dataSet == null)
				throw new ArgumentNullException("dataSet" );
			
			this.Data.DataSource = dataSet.Tables[ tableIndex ];
			this.Data.ValueColumn = valueColumn;
			this.DataBind();
		}
		#endregion //DataBind
	}
}

namespace Infragistics.UltraChart.Data.Series
{
	#region NumericSeriesDataAppearance Class
	
	/// <summary>
	/// this is where data access columns live.  if this were to become polymorphic and sit behind
	/// a data adapter, I would imagine that the column properties would go away.
	/// </summary>
	[ComVisible(true)]	
	public class NumericSeriesDataAppearance : SeriesDataAppearance
	{
		/// <summary>
		/// Null by default; while it is null, InitializeData adds no points.
		/// </summary>
		private string _ValueColumn = null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public NumericSeriesDataAppearance() : this(null)
		{
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent">Parent ChartComponent</param>
		public NumericSeriesDataAppearance(IChartComponent chartComponent) : base (chartComponent)
		{
		}

		#region ValueColumn

		/// <summary>
		/// the name of a numeric column that has the data for this arrangement
		/// </summary>
		[DefaultValue((string)null)]
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",  typeof(System.Drawing.Design.UITypeEditor))]
		[Infragistics.Win.UltraWinChart.PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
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
		
	}
	
	#endregion //NumericSeriesDataAppearance
}
