using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// FourDimensionalNumericSeries represents a FourDimensionalNumericSeries in the chart's 
	/// collection of series (DataMap.Series[x])
	/// </summary>
	[ComVisible(true)]
	public class FourDimensionalNumericSeries : SeriesBase
	{
		#region Private Members

		private FourDimensionalNumericDataPointCollection _Points;
		#region Deprecated
		private FourDimensionalNumericSeriesDataAppearance _Data;
		#endregion

		#endregion Private Members

		#region Overriden Methods

		/// <summary>
		/// Accessor to the base clones virtual accessor
		/// </summary>
		/// <returns></returns>
		protected override SeriesDataAppearance GetDataAppearance() 
		{ 
			return this.Data; 
		}

		#endregion Overriden Methods

		#region Constructor
		/// <summary>
		/// This is the default constructor. It initiates an instance 
		/// of the FourDimensionalNumericFourDimensionalNumericSeries class.
		/// </summary>
		public FourDimensionalNumericSeries():this(null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="chartComponent"></param>
		public FourDimensionalNumericSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			// The points collection and the data settings share the chart component passed in,
			// which is null for the parameterless constructor.
			this._Points = new FourDimensionalNumericDataPointCollection(chartComponent);
			this.Data = new FourDimensionalNumericSeriesDataAppearance(chartComponent);
		}
		#endregion Constructor

		#region Properties
		#region Public Properties

		#region Points
		#region Getter
		/// <summary>
		/// This is the FourDimensionalNumericSeries, points collection.
		/// </summary>
		[LocalizedDescription("SR_20053_34")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public FourDimensionalNumericDataPointCollection Points 
		{
			get
			{
				return this._Points;
			}
		}
		#endregion
		#endregion

		#region ProvidePoints
		/// <summary>
		/// This method returns an object that provides the points collection for this series
		/// </summary>
		/// <returns></returns>
		public override IProvideDataPoints ProvidePoints()
		{
			return Points;
		}
		#endregion

		#region Clone

		/// <summary>
		/// This method creates a copy of this chart series and returns it.
		/// </summary>
		/// <returns></returns>
		public new FourDimensionalNumericSeries Clone()
		{
			FourDimensionalNumericSeries series = new FourDimensionalNumericSeries(this.ChartComponent);
			// The data settings are copied, so a change to the binding of the clone leaves this
			// series as it is.
			series.Data = this.Data == null ? null : (FourDimensionalNumericSeriesDataAppearance)this.Data.CloneData();
			series.Key = this.Key;
			series.Visible = this.Visible;
			// The paint elements are cloned, so the two series can be styled apart.
			series.SetPEs  ( this.PEs.Clone () );

			// Each point is cloned into the new series; the points added by data binding are
			// copied as they stand.
			foreach ( FourDimensionalNumericDataPoint dp in this.Points )
				series.Points.Add( dp.Clone() );

			series.Label = this.Label;

			return series;

		}
		#endregion

		#region OnClone
		/// <summary>
		/// This method takes care of class specific nuances when cloning an 
		/// object derived from this class. 
		/// </summary>
		/// <returns></returns>
		protected override ISeries OnClone()
		{
			return this.Clone();
		}
		#endregion
		#endregion

		#region Deprecated properties and methods.

		#region Data
		
		/// <summary>
		/// This holds the properties used to bind this series to data.
		/// </summary>
		[Browsable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FourDimensionalNumericSeriesDataAppearance Data 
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
		#endregion Data

		#region InitializeData

		/// <summary>
		/// This fills the points collection from the bound DataTable.
		/// </summary>
		protected override void InitializeData()
		{
			// The base class runs first, before any rows from the bound table are added.
			base.InitializeData();

			// Only a DataTable source fills points; any other source type leaves the collection as
			// the base class left it.
			if (this.Data != null)
				if (this.Data.DataSource != null)
					if (this.Data.DataSource is DataTable)
					{
						DataTable dt = (DataTable)this.Data.DataSource;
						// Every row becomes one point, added in table order after whatever points
						// the collection already holds.
						for (int i = 0; i < dt.Rows.Count; i++)
						{
							FourDimensionalNumericDataPoint dp = new FourDimensionalNumericDataPoint();
							// Each column lookup throws if a column name is not in the table. The W
							// and label columns are optional: an unset W column gives 0 and an
							// unset label column leaves the label empty.
							object valueO = Data.ValueWColumn != null && Data.ValueWColumn.Length > 0 ? dt.Rows[i][Data.ValueWColumn] : 0;
							object valueX = dt.Rows[i][Data.ValueXColumn];
							object valueY = dt.Rows[i][Data.ValueYColumn];
							object valueZ = dt.Rows[i][Data.ValueZColumn];
							// A DBNull label becomes an empty string through ToString.
							if (Data.LabelColumn != null)
							{
								string label = dt.Rows[i][Data.LabelColumn].ToString();
								dp.Label = label;
							}
							// A point is empty when X, Y or Z is null or DBNull; the W value does
							// not affect this.
							dp.Empty = (valueX is DBNull || valueX == null || valueY is DBNull || valueY == null || valueZ is DBNull || valueZ is DBNull || valueZ is DBNull || valueZ == null);
							// A value that is missing or cannot be parsed leaves 0, so empty
							// points still carry zeros.
							double doubleValueO = 0, doubleValueX = 0, doubleValueY = 0, doubleValueZ = 0;
							// The parse uses NumberStyles.Any and the current culture, so
							// separators follow the machine's culture settings.
							double.TryParse(valueO.ToString(), System.Globalization.NumberStyles.Any, null, out doubleValueO);
							double.TryParse(valueX.ToString(), System.Globalization.NumberStyles.Any, null, out doubleValueX);
							double.TryParse(valueY.ToString(), System.Globalization.NumberStyles.Any, null, out doubleValueY);
							double.TryParse(valueZ.ToString(), System.Globalization.NumberStyles.Any, null, out doubleValueZ);
							dp.ValueW = doubleValueO;
							dp.ValueX = doubleValueX;
							dp.ValueY = doubleValueY;
							dp.ValueZ = doubleValueZ;
							// Marking the point as data bound is what tells it apart from points
							// added by hand.
							dp.DataBound = true;
							this.Points.Add(dp);
						}
					}
		}
		#endregion InitializeData

		#region DataBind

		/// <summary>
		/// This method binds a FourDimensionalNumericSeries to data contained within a DataTable. The FourDimensionalNumericSeries
		/// appearance can be driven by the numeric values within the DataTable. 
		/// </summary>
		/// <param name="dataTable">The Data Table that contains the data</param>
		/// <param name="valueXColumn">The name of the Value X column</param>
		/// <param name="valueYColumn">The name of the Value Y column</param>
		/// <param name="valueZColumn">The name of the Value Z column</param>
		/// <param name="labelColumn">The name of the Label column</param>
		public void DataBind(DataTable dataTable, string valueXColumn, string valueYColumn, string valueZColumn, string labelColumn) 
		{ 
			this.Data.DataSource = dataTable;
			this.Data.ValueXColumn = valueXColumn;
			this.Data.ValueYColumn = valueYColumn;
			this.Data.ValueZColumn = valueZColumn;
			this.Data.LabelColumn = labelColumn;
			// None of the DataBind overloads set ValueWColumn; set it on Data before the call to
			// bind W, or every W is 0.
			this.DataBind();
		}

		/// <summary>
		/// This method binds a FourDimensionalNumericSeries to data contained within a DataTable. The FourDimensionalNumericSeries
		/// appearance can be driven by the numeric values within the DataTable. 
		/// </summary>
		/// <param name="dataTable">The Data Table that contains the data</param>
		/// <param name="valueXColumn">The name of the Value X column</param>
		/// <param name="valueYColumn">The name of the Value Y column</param>
		/// <param name="valueZColumn">The name of the Value Z column</param>
		public void DataBind(DataTable dataTable, string valueXColumn, string valueYColumn, string valueZColumn) 
		{ 
			this.Data.DataSource = dataTable;
			this.Data.ValueXColumn = valueXColumn;
			this.Data.ValueYColumn = valueYColumn;
			this.Data.ValueZColumn = valueZColumn;
			// This overload leaves LabelColumn as it was, so an earlier label binding still applies.
			this.DataBind();
		}

		/// <summary>
		/// This method binds a FourDimensionalNumericSeries to data contained within a DataTable. The FourDimensionalNumericSeries
		/// appearance can be driven by the numeric values within the DataTable. 
		/// </summary>
		/// <param name="dataSet">The Data Table that contains the data</param>
		/// <param name="tableIndex">The index of the table in the collection</param>
		/// <param name="valueXColumn">The name of the Value X column</param>
		/// <param name="valueYColumn">The name of the Value Y column</param>
		/// <param name="valueZColumn">The name of the Value Z column</param>
		/// <param name="labelColumn">The name of the Label column</param>
		public void DataBind(DataSet dataSet, int tableIndex, string valueXColumn, string valueYColumn, string valueZColumn, string labelColumn) 
		{ 
			// The table is taken by index from the set, so an index out of range throws before any
			// setting is changed.
			this.Data.DataSource = dataSet.Tables[tableIndex];
			this.Data.ValueXColumn = valueXColumn;
			this.Data.ValueYColumn = valueYColumn;
			this.Data.ValueZColumn = valueZColumn;
			this.Data.LabelColumn = labelColumn;
			this.DataBind();
		}

		/// <summary>
		/// This method binds a FourDimensionalNumericSeries to data contained within a DataTable. The FourDimensionalNumericSeries
		/// appearance can be driven by the numeric values within the DataTable. 
		/// </summary>
		/// <param name="dataSet">The Data Table that contains the data</param>
		/// <param name="tableIndex">The index of the table in the collection</param>
		/// <param name="valueXColumn">The name of the Value X column</param>
		/// <param name="valueYColumn">The name of the Value Y column</param>
		/// <param name="valueZColumn">The name of the Value Z column</param>
		public void DataBind(DataSet dataSet, int tableIndex, string valueXColumn, string valueYColumn, string valueZColumn) 
		{ 
			// As in the other overloads, the label and W columns keep whatever was set on Data
			// before.
			this.Data.DataSource = dataSet.Tables[tableIndex];
			this.Data.ValueXColumn = valueXColumn;
			this.Data.ValueYColumn = valueYColumn;
			this.Data.ValueZColumn = valueZColumn;
			this.DataBind();
		}
		#endregion DataBind
		#endregion Deprecated
		#endregion Properties
	}
}

namespace Infragistics.UltraChart.Data.Series 
{
	#region FourDimensionalNumericSeriesDataAppearance
	/// <summary>
	/// FourDimensionalNumericSeriesDataAppearance contains properties used to bind a series to data.
	/// </summary>
	[ComVisible(true)]
	public class FourDimensionalNumericSeriesDataAppearance : SeriesDataAppearance
	{
		/// <summary>
		/// FourDimensionalNumericSeriesDataAppearance Constructor
		/// </summary>
		public FourDimensionalNumericSeriesDataAppearance() : this(null)
		{
		}

		/// <summary>
		/// The column names start as empty strings rather than null, which matches the DefaultValue
		/// attributes on the properties.
		/// </summary>
		private string _ValueWColumn = "";
		private string _ValueXColumn = "";
		private string _ValueYColumn = "";
		private string _ValueZColumn = "";

		/// <summary>
		/// FourDimensionalNumericSeriesDataAppearance Constructor
		/// </summary>
		/// <param name="chartComponent"></param>
		public FourDimensionalNumericSeriesDataAppearance(Infragistics.UltraChart.Resources.IChartComponent chartComponent) : base(chartComponent)
		{
		}

		/// <summary>
		/// Name of the W Value Column
		/// </summary>
		[DefaultValue("")]
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueWColumn
		{
			get { return _ValueWColumn; }
			set { _ValueWColumn = value; }
		}

		/// <summary>
		/// This method determines whether to persist this property or not. Generally,
		/// if this property is assigned, it indicates that the user wants it to
		/// be assigned, despite what the 'default' value may be.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueWColumn()
		{
			// A null or empty name is treated as unset and is not persisted; any other name is
			// persisted.
			return this.ValueWColumn != null && this.ValueWColumn.Length > 0;
		}

		/// <summary>
		/// Resets the ValueWColumn to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetValueWColumn()
		{
			// Reset restores the empty default, which a later data binding treats as unset, so
			// every W is 0.
			this.ValueWColumn= "";
		}

		/// <summary>
		/// Name of the X Value Column
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		public string ValueXColumn
		{
			get { return _ValueXColumn; }
			set { _ValueXColumn = value; }
		}

		/// <summary>
		/// This method determines whether to persist this property or not. Generally,
		/// if this property is assigned, it indicates that the user wants it to
		/// be assigned, despite what the 'default' value may be.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueXColumn()
		{
			// Only a non-empty name is persisted.
			return this.ValueXColumn != null && this.ValueXColumn.Length > 0;
		}

		/// <summary>
		/// Resets the ValueXColumn to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetValueXColumn()
		{
			this.ValueXColumn= "";
		}


		/// <summary>
		/// Name of the Y Value Column
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		public string ValueYColumn
		{
			get { return _ValueYColumn; }
			set { _ValueYColumn = value; }
		}

		/// <summary>
		/// This method determines whether to persist this property or not. Generally,
		/// if this property is assigned, it indicates that the user wants it to
		/// be assigned, despite what the 'default' value may be.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueYColumn()
		{
			// Only a non-empty name is persisted.
			return this.ValueYColumn != null && this.ValueYColumn.Length > 0;
		}

		/// <summary>
		/// Resets the ValueYColumn to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetValueYColumn()
		{
			this.ValueYColumn= "";
		}

		/// <summary>
		/// Name of the Z Value Column
		/// </summary>
		[DefaultValue("")]
		[Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Infragistics2.Win.UltraChart.v9.2.Design, Version=9.2.20092.1003, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public string ValueZColumn
		{
			get { return _ValueZColumn; }
			set { _ValueZColumn = value; }
		}

		/// <summary>
		/// This method determines whether to persist this property or not. Generally,
		/// if this property is assigned, it indicates that the user wants it to
		/// be assigned, despite what the 'default' value may be.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeValueZColumn()
		{
			// Only a non-empty name is persisted.
			return this.ValueZColumn != null && this.ValueZColumn.Length > 0;
		}

		/// <summary>
		/// Resets the ValueZColumn to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetValueZColumn()
		{
			this.ValueZColumn= "";
		}

	}
	#endregion FourDimensionalNumericSeriesDataAppearance
}
