namespace Infragistics.UltraChart.Data
{
	using System;
	using System.ComponentModel;

	
	using System.Runtime.InteropServices;
	using System.Data;
	using Infragistics.Win;
    using Infragistics.Shared.Serialization;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Data.Series;


	/// <summary>
	/// Gantt series provide software developers the ability to display a schedule of tasks by depicting either timing of or the progress made on 
	/// a task or set of tasks.
	/// </summary>
	[ComVisible(true)]
	public class GanttSeries : SeriesBase
	{
		private GanttItemCollection _items;
		private GanttSeriesDataAppearance _Data;

		/// <summary>
		/// Returns the data appearance of this series.
		/// </summary>
		/// <returns></returns>
		protected override SeriesDataAppearance GetDataAppearance()
		{
			return this.Data;
		}

		#region Clone

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public GanttSeries Clone()
		{
			// The key passed here is overwritten again on the next line; both leave Key equal to
			// the source key.
			GanttSeries result = new GanttSeries( this.Key );

			result.Key  = this.Key;
			result.Visible = this.Visible;
			// The chart component reference is shared with the source, not copied.
			result.ChartComponent = ChartComponent;
			// Items are cloned one by one so edits to the copy's items never reach the source
			// series.
			foreach( GanttItem item in this.Items )
			{
				result.Items.Add( item.Clone() );
			}
			result.Label = this.Label;
			result.SetPEs( this.PEs.Clone() );
			
			return result;
		}

		/// <summary>
		/// Called by Clone.
		/// </summary>
		/// <returns></returns>
		protected override ISeries OnClone()
		{
			return this.Clone();
		}

		private string _key = "";

		#endregion // Clone

		/// <summary>
		/// Returns an instance of GanttSeries.
		/// </summary>
		public GanttSeries() : this("")
		{
		}

		/// <summary>
		/// Returns an instance of GanttSeries with a specified key.
		/// </summary>
		/// <param name="key">The name of the data series to create.</param>
		public GanttSeries(string key) : this( (IChartComponent)null )
		{
			this.Key = key;
		}

		/// <summary>
		/// Returns an instance of GanttSeries.
		/// </summary>
		/// <param name="chartComponent">A reference to a IChartComponent type object.</param>
		public GanttSeries(IChartComponent chartComponent) : base(chartComponent)
		{
			// The paint element collection, item collection and data appearance are all tied to
			// the same chart component passed in, which may be null when built from a key.
			this.SetPEs ( new PaintElementCollection(chartComponent) );
			this._items		= new GanttItemCollection(chartComponent);
			this.Data = new Infragistics.UltraChart.Data.Series.GanttSeriesDataAppearance( chartComponent );
		}

		/// <summary>
		/// Returns the items of the series as data points.
		/// </summary>
		/// <returns></returns>
		public override IProvideDataPoints ProvidePoints()
		{
			return this.Items;
		}

		/// <summary>
		/// A collection of items that compose the set of data that is to be charted.
		/// </summary>
		[
		LocalizedDescription("SR_20053_35"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty )
		]
		public GanttItemCollection Items
		{
			get
			{ return this._items; }
		}

		/// <summary>
		/// Returns the point collection of the series. The point collection provides access to all data points in the series.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GanttItemCollection Points
		{
			get
			{ return this.Items; }
		}

		/// <summary>
		/// The name of the data series.
		/// </summary>
		[
		LocalizedDescription("SR_20053_36")
		]
		public override string Key
		{
			get
			{ return this._key; }
			set
			{ this._key = value; }
		}

		/// <summary>
		/// Contains the Data that will be loaded into the chart's Series through a DataSource
		/// </summary>
		[ 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Browsable(false),
		Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty )
		]
		public Infragistics.UltraChart.Data.Series.GanttSeriesDataAppearance Data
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

		/// <summary>
		/// Rebuilds items from a DataTable source only; any other kind of DataSource leaves Items
		/// untouched here.
		/// </summary>
		protected override void InitializeData()
		{
			base.InitializeData ();
			if ( this.Data != null && this.Data.DataSource != null && this.Data.DataSource is DataTable )
			{
				DataTable dataTable = (DataTable)this.Data.DataSource;
				for( int i = 0 ; i < dataTable.Rows.Count ; i++ )
				{
					// Rows sharing a label are grouped into one GanttItem, each row adding one
					// time entry to it.
					string label = dataTable.Rows[ i ][ this.Data.LabelColumn ].ToString();
					// An item is created only the first time its label appears, so repeated labels
					// never produce duplicate items.
					if ( this.Items[ label ] == null )
					{
						this.Items.Add( new GanttItem( label ) );
					}

					// Start and end go through ToString and DateTime.Parse, so a DBNull or
					// unparsable cell throws and stops the whole load.
					DateTime start = DateTime.Parse(dataTable.Rows[i][this.Data.StartTimeColumn].ToString() );
					DateTime end = DateTime.Parse(dataTable.Rows[i][this.Data.EndTimeColumn].ToString() );
					// The index returned by Add is kept so the following lines set fields on the
					// entry just added.
					int index = this.Items[ label ].Times.Add( new GanttTimeEntry( start, end ) );
					
					
					// The numeric columns are read through double.TryParse, so a missing or
					// unparsable value leaves 0 instead of throwing.
					double dblTemp = 0;
					
					double.TryParse(dataTable.Rows[i][Data.TimeEntryIDColumn].ToString(), System.Globalization.NumberStyles.Any, null, out dblTemp);
					// The parsed double is truncated toward zero, so "3.9" gives ID 3; an
					// unparsable cell gives 0, not the -1 default of a new entry.
					this.Items[ label ].Times[ index ].ID = (int)dblTemp;
					

					
					// Reset before each TryParse; a failed parse also sets the out value to 0, so
					// this only makes the default explicit.
					dblTemp = 0;
					double.TryParse(dataTable.Rows[i][Data.LinkToIDColumn].ToString(), System.Globalization.NumberStyles.Any, null, out dblTemp);
					this.Items[label].Times[index].LinkToID = (int)dblTemp;
					

					dblTemp = 0;
					// Stored as parsed without scaling, so a column holding 50 gives 50, not 0.5.
					double.TryParse(dataTable.Rows[i][Data.PercentCompleteColumn].ToString(), System.Globalization.NumberStyles.Any, null, out dblTemp);
					this.Items[label].Times[index].PercentComplete = dblTemp;

					
					this.Items[ label ].Times[ index ].Owner  = dataTable.Rows[ i ][ this.Data.OwnerColumn ].ToString();
					// Marks the item as filled from the data source.
					this.Items[ label ].DataBound = true;
				}
			}
		}

		/// <summary>
		/// Binds the series to a DataTable that contains start and end times for an appointment on a Gantt chart.
		/// </summary>
		/// <param name="dataTable">DataTable that contains the appointment information.</param>
		/// <param name="endTimeColumn">Name of the column in dataTable that contains end times for appointments.</param>
		/// <param name="linkToIDColumn">Name of the column in dataTable that contains IDs of items to which appointments are linked.</param>
		/// <param name="ownerColumn">Name of the column in dataTable that contains the name of the person or persons responsible for an appointment.</param>
		/// <param name="percentCompleteColumn">Name of the column in dataTable that contains percent complete information for appointments.</param>
		/// <param name="startTimeColumn">Name of the column in dataTable that contains start times for appointments.</param>
		/// <param name="timeEntryIDColumn">Name of the column in dataTable that contains the appointment ID.</param>
		/// <param name="labelColumn">A string representing the column in the data source that contains the values that should become labels for the chart.</param>
		public void DataBind(DataTable dataTable, string endTimeColumn, string linkToIDColumn, string ownerColumn,
			string percentCompleteColumn, string startTimeColumn, string timeEntryIDColumn, string labelColumn)
		{
			// Stores the table and column names on Data, then base.DataBind presumably drives the
			// load; the columns must be set before that call.
			this.Data.DataSource = dataTable;
			this.Data.EndTimeColumn = endTimeColumn;
			this.Data.LinkToIDColumn = linkToIDColumn;
			this.Data.OwnerColumn = ownerColumn;
			this.Data.PercentCompleteColumn = percentCompleteColumn;
			this.Data.StartTimeColumn = startTimeColumn;
			this.Data.TimeEntryIDColumn = timeEntryIDColumn;
			this.Data.LabelColumn = labelColumn;
			base.DataBind();
		}

		/// <summary>
		/// Binds the series to a DataTable that contains start and end times for an appointment on a Gantt chart.
		/// </summary>
		/// <param name="dataTable">DataTable that contains the appointment information.</param>
		/// <param name="endTimeColumn">Name of the column in dataTable that contains end times for appointments.</param>
		/// <param name="linkToIDColumn">Name of the column in dataTable that contains IDs of items to which appointments are linked.</param>
		/// <param name="ownerColumn">Name of the column in dataTable that contains the name of the person or persons responsible for an appointment.</param>
		/// <param name="percentCompleteColumn">Name of the column in dataTable that contains percent complete information for appointments.</param>
		/// <param name="startTimeColumn">Name of the column in dataTable that contains start times for appointments.</param>
		/// <param name="timeEntryIDColumn">Name of the column in dataTable that contains the appointment ID.</param>
		public void DataBind(DataTable dataTable, string endTimeColumn, string linkToIDColumn, string ownerColumn,
			string percentCompleteColumn, string startTimeColumn, string timeEntryIDColumn)
		{
			// Same as the overload above but leaves LabelColumn at whatever it held before.
			this.Data.DataSource = dataTable;
			this.Data.EndTimeColumn = endTimeColumn;
			this.Data.LinkToIDColumn = linkToIDColumn;
			this.Data.OwnerColumn = ownerColumn;
			this.Data.PercentCompleteColumn = percentCompleteColumn;
			this.Data.StartTimeColumn = startTimeColumn;
			this.Data.TimeEntryIDColumn = timeEntryIDColumn;
			base.DataBind();
		}

		/// <summary>
		/// Binds the series to a DataSet.
		/// </summary>
		/// <param name="dataSet">DataSet that contains the data to display in the chart.</param>
		/// <param name="tableIndex">Index of the table to use as data.</param>
		/// <param name="endTimeColumn">Name of the column in endTimeColumn that contains appointment end times.</param>
		/// <param name="linkToIDColumn">Name of the column in dataTable that contains IDs of items to which appointments are linked.</param>
		/// <param name="ownerColumn">Name of the column in dataTable that contains the name of the person or persons responsible for an appointment.</param>
		/// <param name="percentCompleteColumn">Name of the column in dataTable that contains percent complete information for appointments.</param>
		/// <param name="startTimeColumn">Name of the column in endTimeColumn that contains appointment start times.</param>
		/// <param name="timeEntryIDColumn">Name of the column in dataTable that contains the appointment ID.</param>
		/// <param name="labelColumn">A string representing the column in the data source that contains the values that should become labels for the chart.</param>
		public void DataBind(DataSet dataSet, int tableIndex, string endTimeColumn, string linkToIDColumn, string ownerColumn,
			string percentCompleteColumn, string startTimeColumn, string timeEntryIDColumn, string labelColumn)
		{
			if (dataSet == null)
			{
				throw new ArgumentNullException("dataSet");
			}
			// An out-of-range tableIndex throws from the Tables indexer before any column is set.
			this.Data.DataSource = dataSet.Tables[tableIndex];
			this.Data.EndTimeColumn = endTimeColumn;
			this.Data.LinkToIDColumn = linkToIDColumn;
			this.Data.OwnerColumn = ownerColumn;
			this.Data.PercentCompleteColumn = percentCompleteColumn;
			this.Data.StartTimeColumn = startTimeColumn;
			this.Data.TimeEntryIDColumn = timeEntryIDColumn;
			this.Data.LabelColumn = labelColumn;
			base.DataBind();
		}

		/// <summary>
		/// Binds the series to a DataSet.
		/// </summary>
		/// <param name="dataSet">DataSet that contains the data to display in the chart.</param>
		/// <param name="tableIndex">Index of the table to use as data.</param>
		/// <param name="endTimeColumn">Name of the column in endTimeColumn that contains appointment end times.</param>
		/// <param name="linkToIDColumn">Name of the column in dataTable that contains IDs of items to which appointments are linked.</param>
		/// <param name="ownerColumn">Name of the column in dataTable that contains the name of the person or persons responsible for an appointment.</param>
		/// <param name="percentCompleteColumn">Name of the column in dataTable that contains percent complete information for appointments.</param>
		/// <param name="startTimeColumn">Name of the column in endTimeColumn that contains appointment start times.</param>
		/// <param name="timeEntryIDColumn">Name of the column in dataTable that contains the appointment ID.</param>
		public void DataBind(DataSet dataSet, int tableIndex, string endTimeColumn, string linkToIDColumn, string ownerColumn,
			string percentCompleteColumn, string startTimeColumn, string timeEntryIDColumn)
		{
			if (dataSet == null)
			{
				throw new ArgumentNullException("dataSet");
			}
			// Same as the overload above but leaves LabelColumn at whatever it held before.
			this.Data.DataSource = dataSet.Tables[tableIndex];
			this.Data.EndTimeColumn = endTimeColumn;
			this.Data.LinkToIDColumn = linkToIDColumn;
			this.Data.OwnerColumn = ownerColumn;
			this.Data.PercentCompleteColumn = percentCompleteColumn;
			this.Data.StartTimeColumn = startTimeColumn;
			this.Data.TimeEntryIDColumn = timeEntryIDColumn;
			base.DataBind();
		}
	}
}
