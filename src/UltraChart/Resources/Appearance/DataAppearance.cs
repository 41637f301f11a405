using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core.Primitives;

using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// DataAppearance class.
	/// </summary>
	[ComVisible(true)]	
	public class DataAppearance : ChartAppearance
	{
		#region Fields [ ... ]

		private object dataSource;
		private DataTable dataTable;
		private DataColumnChangeEventHandler columnChangeEvent;
		private DataRowChangeEventHandler rowChangeEvent;

		/// <summary>
		/// Relation name taken from the part of the DataMember after the '.'.
		/// </summary>
		public string relationName;

		private bool useRowLabelsColumn;
		private bool dataBindCalled;
		private BindingManagerBase bindingManager;

		/// <summary>
		/// Currency manager of the bound data source.
		/// </summary>
		public CurrencyManager cm;

		#endregion //Fields [ ... ]

		#region DataAppearance [ ... ]

		/// <summary>
		/// Constructor
		/// </summary>
		public DataAppearance():this (null){}	

		#endregion //DataAppearance [ ... ]

		#region Properties [ ... ]

		#region EmptyStyle [ ... ]
		/// <summary>
		/// EmptyStyle
		/// </summary>
		private EmptyAppearance _emptyStyle;
		[
		PersistenceMode (PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedDescription("SR_1080"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public EmptyAppearance EmptyStyle
		{
			get
			{
				return this._emptyStyle;
			}
		}
	
		/// <summary>
		/// Method to determine if the EmptyStyle needs to be serialized.
		/// </summary>
		/// <returns>True if the properties are non default.</returns>
		[
		EditorBrowsable (EditorBrowsableState.Never)
		]
		protected bool ShouldSerializeEmptyStyle()
		{
			return this.EmptyStyle.ShouldSerialize();
		}

		/// <summary>
		/// Method to reset to the default state.
		/// </summary>
		[
		EditorBrowsable (EditorBrowsableState.Never)
		]
		public void ResetEmptyStyle()
		{
			this.EmptyStyle.Reset();
		}
		#endregion // EmptyStyle

		/// <summary>
		/// Constructor that takes in an IChartComponent.
		/// </summary>
		/// <param name="component">An object whose class implements the IChartComponent interface.</param>
		public DataAppearance(IChartComponent component) : base(component)
		{
			this._emptyStyle = new EmptyAppearance(component);			
			this.columnChangeEvent = new DataColumnChangeEventHandler(OnDataTableColumnChanged);
			this.rowChangeEvent = new DataRowChangeEventHandler(OnDataTableRowChanged);
		}

		#region GetDataBindCalled / SetDataBindCalled
		/// <summary>
		///  Get the DataBindCalled flag.
		/// </summary>
		/// <returns>The DataBindCalled flag</returns>
		/// <exclude/>
		[
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public bool GetDataBindCalled()
		{
			return this.dataBindCalled;
		}
		/// <summary>
		/// Sets the DataBindCalled flag.
		/// </summary>
		/// <param name="flag">A boolean value.</param>
		/// <exclude/>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public void SetDataBindCalled(bool flag)
		{
			this.dataBindCalled = flag;
		}
		#endregion //GetDataBindCalled/SetDataBindCalled

		#region DataSource
		/// <summary>
		/// This is the datasource property on the appearance object.
		/// </summary>
		[
		LocalizedCategory("SR_32"),
		LocalizedDescription("SR_71"),
		NotifyParentProperty(true),
		Bindable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public object DataSource 
		{
			get
			{
				return this.dataSource;
			}
			set 
			{				
				// Reassigning an equal source returns early, so no rebind or redraw happens;
				// assigning null when already null falls through and rebinds.
				if (this.dataSource != null && this.dataSource.Equals(value))
					return;

				// The Disposed handler is detached from the old source before replacing it so a
				// disposed former source cannot clear the new one.
				if (this.dataSource != null && this.dataSource is System.ComponentModel.IComponent)
					((System.ComponentModel.IComponent)this.dataSource).Disposed -= new System.EventHandler(this.DataSource_Disposed);

				this.dataSource = value;

				if (this.dataSource is System.ComponentModel.IComponent)
					((System.ComponentModel.IComponent)this.dataSource).Disposed += new System.EventHandler(this.DataSource_Disposed);
			
				// if we have reset the datasource, the flag must be false
				// otherwise we cannot do autotrending
				if (value == null)
					SetDataBindCalled(false);

				// AutoBind runs after the field is set because it reads DataSource to pick a
				// binding manager.
				this.AutoBind();
				this.SetDirty(true);
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Method to determine if the DataSoure needs to be serialized.
		/// </summary>
		/// <returns>True if the property is non default.</returns>
		/// <remarks>
		/// Overridden to ensure the DataSource is not serialized.
		/// </remarks>
		protected bool ShouldSerializeDataSource()
		{
			// The data source is never serialized; it must be assigned at run time.
			return false;
		}

		/// <summary>
		/// Method to reset to the default value.
		/// </summary>
		public void ResetDataSource()
		{
			this.DataSource = null;
		}

		private void AutoBind()
		{
			// Binding managers come from a UserControl's BindingContext, so only a UserControl
			// component is wired, and never in design mode.
			if (!(this.component is UserControl))
				return;
			if (this.component.IsDesignMode())
				return;
			// get the managers for this.dataSource and unsubscribe to the events
			this.cm = this.bindingManager as CurrencyManager;
			if (this.cm != null)
			{
				this.cm.CurrentChanged -= new EventHandler(CurrentChanged);
				this.cm.ItemChanged -= new ItemChangedEventHandler(ItemChanged);
				this.cm.PositionChanged -= new EventHandler(PositionChanged);
			}
			if (this.cm != null && this.cm.List is IBindingList)
			{
				IBindingList blist = this.cm.List as IBindingList;
				if (blist != null)
					blist.ListChanged -= new ListChangedEventHandler(BindingListChanged);
			}
			//Get currencymanger for the newtable and subscribe to the changed events
			if (this.DataSource != null && this.DataSource is DataSet && ((UserControl) this.component).BindingContext != null) 
				this.bindingManager = ((UserControl) this.component).BindingContext[this.DataSource, this.DataMember];
			// This test is an else-if of the DataSet test, so the manager found for a DataSet
			// is kept.
			else if (this.DataSource != null && (this.DataSource is DataTable || this.DataSource is DataView) && ((UserControl) this.component).BindingContext != null) 
				this.bindingManager = ((UserControl) this.component).BindingContext[this.DataSource];
			else
			{
				BindingSource bs = this.DataSource as BindingSource;
				if (bs != null)
					this.bindingManager = bs.CurrencyManager;
				else
					this.bindingManager = null;
			}
			this.cm = this.bindingManager as CurrencyManager;
			if (this.cm != null && this.cm.List is IBindingList)
			{
				IBindingList blist = this.cm.List as IBindingList;
				if (blist != null)
					blist.ListChanged += new ListChangedEventHandler(BindingListChanged);

			}
			// CurrentChanged, ItemChanged and PositionChanged are attached on every AutoBind and
			// detached from the previous manager at its start.
			if (this.cm != null) 
			{
				this.cm.CurrentChanged += new EventHandler(CurrentChanged);
				this.cm.ItemChanged += new ItemChangedEventHandler(ItemChanged);
				this.cm.PositionChanged += new EventHandler(PositionChanged);
			}
			else if (this.DataSource != null && this.DataSource.GetType().Name.IndexOf("UltraDataSource") >= 0)
			{
				// this is extremely ugly becuase we use reflection as the UltraDataSource is sold
				// separately and we don't want to create a hard dependency on their binaries
				PropertyInfo rowsProp = this.DataSource.GetType().GetProperty("Rows");
				EventInfo eventInfo = rowsProp.PropertyType.GetEvent("ListChanged");
				eventInfo.AddEventHandler(rowsProp.GetValue(this.DataSource, null), new ListChangedEventHandler(BindingListChanged));
			}
			// subscribe to events for IList types which are also of type IBindingList
			else if (this.DataSource is IListSource)
			{
				IListSource lsource = this.DataSource as IListSource;
				IBindingList blist = lsource.GetList() as IBindingList;
				if (blist != null)
					blist.ListChanged += new ListChangedEventHandler(BindingListChanged);
			}

			// give the series a chance to do bind also so it can reposition itself
			//
			if (this.component != null && this.component.Series != null)
			{
				for (int i=0;i<this.component.Series.Count;i++)
				{
					SeriesBase s = this.component.Series[i] as SeriesBase;
					if (s != null)
						s.DataBind();
				}
			}
		}

		/// <summary>
		/// All binding notifications mark the data dirty and request a full redraw, since any of
		/// them can alter what is plotted.
		/// </summary>
		private void CurrentChanged(object sender, EventArgs e)
		{
			this.SetDirty(true);
			this.UpdateAll(true, true);
		}

		private void PositionChanged(object sender, EventArgs e)
		{
			this.SetDirty(true);
			this.UpdateAll(true, true);
		}

		private void ItemChanged(object sender, ItemChangedEventArgs e)
		{
			this.SetDirty(true);
			this.UpdateAll(true, true);
		}

		private void BindingListChanged(object sender, ListChangedEventArgs e)
		{
			this.SetDirty(true);
			this.UpdateAll(true, true);
		}

		/// <summary>
		/// DataMember is cleared before DataSource so the rebind in the DataSource setter does not
		/// look up the old member on a cleared source.
		/// </summary>
		private void DataSource_Disposed(object sender, System.EventArgs e)
		{
			// if the underlying datasource is disposed, then we
			// need to clear out the reference
			this.DataMember = null;

			this.DataSource = null;

			// Set again after the DataSource setter; with a null value that setter has already
			// cleared the flag.
			this.SetDataBindCalled(false);
		}
		#endregion //DataSource

		#region UseRowLabelsColumn
		/// <summary>
		/// Property for the UseRowLabelsColumn of the appearance object.
		/// </summary>
		[
		LocalizedCategory("SR_32"),
		DefaultValue (false),
		LocalizedDescription("SR_72"),
		NotifyParentProperty(true)
		]
		public bool UseRowLabelsColumn	
		{
			get
			{
				return this.useRowLabelsColumn;
			}
			set 
			{
				this.useRowLabelsColumn = value;
				this.SetDirty(true);
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Method to determine if the UseRowLabelsColumn needs to be serialized.
		/// </summary>
		/// <returns>True if the porperty is non default.</returns>
		protected bool ShouldSerializeUseRowLabelsColumn()
		{
			return this.UseRowLabelsColumn;
		}

		/// <summary>
		/// Method to reset to the default state.
		/// </summary>
		public void ResetUseRowLabelsColumn()
		{
			this.UseRowLabelsColumn = false;
		}
		#endregion //UseRowLabelsColumn

		#region RowLabelsColumn
		private int rowLabelsColumn = -1;
		/// <summary>
		/// Property for the RowLabelsColumn of the appearance object.
		/// </summary>
		[
		LocalizedCategory("SR_32"),
		DefaultValue (-1),
		LocalizedDescription("SR_73"),
		NotifyParentProperty(true)
		]
		public int RowLabelsColumn
		{
			get
			{
				return this.rowLabelsColumn;
			}
			set 
			{
				this.rowLabelsColumn = value;
				this.SetDirty(true);
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Method to determine if the RowLabelsCoulmn needs to be serialized.
		/// </summary>
		/// <returns>True if the porperty is non default.</returns>
		protected bool ShouldSerializeRowLabelsColumn ()
		{
			return this.RowLabelsColumn != -1;
		}
		
		/// <summary>
		/// Method to reset to a default state.
		/// </summary>
		public void ResetRowLabelsColumn ()
		{
			this.RowLabelsColumn = -1;
		}
		#endregion //RowLabelsColumn

		#region DataMember
		private string dataMember = string.Empty;
		[
		NotifyParentProperty(true),
		Bindable(true),
		LocalizedCategory("SR_32"),
		DefaultValue (""),
		LocalizedDescription("SR_76")
		]
		public string DataMember
		{
			get
			{
				return this.dataMember;
			}
			set
			{
				// if we have reset the datasource, the flag must be false
				// otherwise we cannot do autotrending				
				if (value == null)
					SetDataBindCalled(false);
				// RelationName and DataMember are together combined
				// so that we can create databindings. For Example: "TableName.RelationName"
				if (value != null)
				{
					// A member of the form "Table.Relation" is split at the first dot;
					// "Orders.Details" gives dataMember "Orders" and relationName "Details", and
					// parts after a second dot are ignored.
					string[] memberSplit = value.Split ('.');
					this.dataMember = memberSplit.GetValue(0).ToString();
					// With no relation part, relationName keeps its earlier value rather than
					// being cleared.
					if (memberSplit.Length > 1 && (string)memberSplit.GetValue(1) != null && (string)memberSplit.GetValue(1) != string.Empty && (string)memberSplit.GetValue(1) != "")
						this.relationName = memberSplit.GetValue(1).ToString();
				}
				else
					this.dataMember = this.relationName = string.Empty;
				this.SetDirty (true);
				// AutoBind needs the new member because a DataSet's binding manager is looked up
				// by DataSource and DataMember.
				this.AutoBind();
				this.UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Method to determine if the DataMember needs to be serialized.
		/// </summary>
		/// <returns>True if the porperty is non default.</returns>
		protected bool ShouldSerializeDataMember ()
		{
			return this.dataMember != string.Empty;
		}

		/// <summary>
		/// Method to reset to the default state.
		/// </summary>
		public void ResetDataMember ()
		{
			this.DataMember = string.Empty;
		}

		#endregion //DataMember

		#region MaxValue
		/// <summary>
		/// double.MaxValue and double.MinValue serve as the "no limit" defaults that
		/// ShouldSerializeMaxValue and ShouldSerializeMinValue compare against.
		/// </summary>
		private double maxValue = double.MaxValue;
		/// <summary>
		/// Property that is passed to the graph to determine its MaxDataValue
		/// </summary>
		[
		LocalizedCategory("SR_32"),
		DefaultValue (double.MaxValue),
		LocalizedDescription("SR_214"),
		NotifyParentProperty(true)
		]
		public double MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set 
			{
				this.maxValue = value;
				this.SetDirty (true);
				this.UpdateAll(true, true);
			}
		}
		
		/// <summary>
		/// Method to determine if the MaxValue needs to be serialized.
		/// </summary>
		/// <returns>True if the porperty is non default.</returns>
		protected bool ShouldSerializeMaxValue ()
		{
			return this.maxValue != double.MaxValue;
		}

		/// <summary>
		/// Method to reset to a default state.
		/// </summary>
		public void ResetMaxValue()
		{
			// Resetting writes the field directly, so unlike the setter it does not mark the data
			// dirty or redraw.
			this.maxValue = double.MaxValue;
		}

		#endregion //MaxValue
		#region MinValue
		private double minValue = double.MinValue; 
		/// <summary>
		/// Property that is passed to the graph to determine its MinDataValue
		/// </summary>
		[
		LocalizedCategory("SR_32"),
		DefaultValue (double.MinValue),
		LocalizedDescription("SR_215"),
		NotifyParentProperty(true)
		]
		public double MinValue
		{
			get
			{
				return this.minValue;
			}
			set 
			{
				this.minValue = value;
				this.SetDirty (true);
				this.UpdateAll(true, true);
			}
		}

		/// <summary>
		/// Method to determine if the MinValue needs to be serialized.
		/// </summary>
		/// <returns>True if the porperty is non default.</returns>
		protected bool ShouldSerializeMinValue ()
		{
			return this.minValue != double.MinValue;
		}

		/// <summary>
		/// Method to reset to a default state.
		/// </summary>
		public void ResetMinValue()
		{
			// Resetting writes the field directly, so unlike the setter it does not mark the data
			// dirty or redraw.
			this.minValue = double.MinValue;
		}

		#endregion //MinValue

		#region UseMinMax
		private bool useMinMax = false;
		/// <summary>
		/// Property to assign UseMinMax on the chart
		/// </summary>
		[
		LocalizedCategory("SR_32"),
		DefaultValue (false),
		LocalizedDescription("SR_216"),
		NotifyParentProperty(true)
		]
		public bool UseMinMax
		{
			get
			{
				return this.useMinMax;
			}
			set 
			{
				this.useMinMax = value;
				this.SetDirty (true);
				this.UpdateAll(true, true);
			}
		}

		/// <summary>
		/// Method to determine if the UseMixMax needs to be serialized.
		/// </summary>
		/// <returns>True if the porperty is non default.</returns>
		protected bool ShouldSerializeUseMinMax ()
		{
			return this.UseMinMax != false;
		}

		/// <summary>
		/// Method to reset to a default state.
		/// </summary>
		public void ResetUseMinMax()
		{
			this.UseMinMax = false;
		}

		#endregion //UseMinMax
		#region RowLabels / ColumnLabels
		private string[] rowLabels = null;
		private string[] columnLabels = null;

		/// <summary>
		/// Method to assign the rowLabels on the appearance.
		/// </summary>
		/// <param name="labelStrings">Array of labels.</param>
		public void SetRowLabels(string[] labelStrings)
		{
			// The array is kept by reference and handed to the data filter in
			// InitializeAppearance; null means no labels are applied.
			this.rowLabels = labelStrings;

			this.SetDirty(true);
			this.UpdateAll(false, true);
		}

		/// <summary>
		/// Method to retrieve the rowLabels on the appearance.
		/// </summary>
		/// <returns>Array of labels.</returns>
		public string[] GetRowLabels()
		{
			return this.rowLabels;
		}

		/// <summary>
		/// Method to assign the columnLabels on the appearance.
		/// </summary>
		/// <param name="labelStrings">Array of labels.</param>
		public void SetColumnLabels(string[] labelStrings)
		{
			this.columnLabels = labelStrings;

			this.SetDirty(true);
			this.UpdateAll(false, true);
		}

		/// <summary>
		/// Retrieves the columnLabels on the appearance.
		/// </summary>
		/// <returns>Array of labels.</returns>
		public string[] GetColumnLabels()
		{
			return this.columnLabels;
		}
		#endregion //RowLabels / ColumnLabels

		#region DataFilter
		/// <summary>
		/// A list to keep track of excluded columns.
		/// </summary>
		public ArrayList excludedColumns = new ArrayList();

		/// <summary>
		/// Filter columns out of the ChartData.
		/// </summary>
		/// <param name="dataColumn">The DataColumn to exclude.</param>
		/// <param name="include">true=new column included, false=column excluded.</param>
		/// <remarks>
		/// Datasource must be a DataTable for this to work.
		/// </remarks>
		public void IncludeColumn(DataColumn dataColumn, bool include)
		{			
			if (dataColumn == null)
				return;

			if (!include)
			{
				// Excluding looks the table up from DataSource when none is cached; including uses
				// only the table cached by an earlier call.
				if (this.dataTable == null)
					this.dataTable = GetTable(this.DataSource);
				for (int x = 0; x < this.dataTable.Columns.Count; x++)
				{
					if (this.dataTable.Columns[x] == dataColumn)
					{
						IncludeColumn( x, false );
						return;
					}
				}
				return;
			}
			else
			{
				bool found = false;
				int index = 0;
				// On the include path the cached table is read without a null check, so including
				// a column before any table has been resolved throws.
				for (int x = 0; x < this.dataTable.Columns.Count; x++)
				{
					if (this.dataTable.Columns[x] == dataColumn)
					{
						found = true;
						index = x;
						break;
					}
				}
				if (found)
					IncludeColumn( index, include );
			}
		}

		/// <summary>
		/// Filter columns out of the ChartData.
		/// </summary>
		/// <param name="dataColumnName">The DataColumn Name to exclude.</param>
		/// <param name="include">true=new column included, false=column excluded.</param>
		/// <remarks>
		/// Datasource must be a DataTable for this to work.
		/// </remarks>
		public void IncludeColumn(string dataColumnName, bool include)
		{
			if (dataColumnName == null)
				return;			

			if (!include)
			{
				if (this.dataTable == null)
					this.dataTable = GetTable(this.DataSource);
				// The name overload reports a missing table through an ArgumentException; the
				// DataColumn overload has no such check.
				if (this.dataTable == null)
					throw new ArgumentException(SR.GetString("SR_CannotCallIncludeColumn_NoDataTable"));

				// look for the column by name and include/exclude appropriately
				for (int x = 0; x < this.dataTable.Columns.Count; x++)
				{
					// The column name is compared with an exact, case-sensitive String.Equals.
					if (this.dataTable.Columns[x].ColumnName.Equals(dataColumnName))
					{
						IncludeColumn(x, false);
						return;
					}
				}
				return;
			}
			else
			{
				bool found = false;
				int index = 0;
				for (int x = 0; x < this.dataTable.Columns.Count; x++)
				{
					if (this.dataTable.Columns[x].ColumnName.Equals(dataColumnName))
					{
						found = true;
						index = x;
						break;
					}
				}
				if (found)
					IncludeColumn( index, include );
			}
		}

		/// <summary>
		/// Filter columns out of the ChartData.
		/// </summary>
		/// <param name="columnNum">Column Index to exclude.</param>
		/// <param name="include">true=new column included, false=column excluded.</param>
		public void IncludeColumn(int columnNum, bool include)
		{	
			// Indexes are stored unchecked, so excluding a column past the table's width is kept
			// and passed on to the data filter.
			if (!include)
			{
				if (!this.excludedColumns.Contains(columnNum))
					this.excludedColumns.Add(columnNum);
			}
			else
			{
				if (this.excludedColumns.Contains(columnNum))
					this.excludedColumns.Remove(columnNum);
			}

			this.SetDirty(true);
			this.UpdateAll(false, true);
		}

		/// <summary>
		/// Method to determine whether the column is excluded.
		/// </summary>
		/// <param name="columnNum">The column index.</param>
		/// <returns>True if column is excluded.</returns>
		public bool IsColumnExcluded (int columnNum)
		{
			return this.excludedColumns.Contains(columnNum);
		}

		/// <summary>
		/// Reset all the properties on the DataFilter.
		/// </summary>
		public void ResetDataFilter()
		{
			// Fields are cleared directly so only one dirty mark and one redraw happen.
			this.swapRowsAndColumns = false;
			this.excludedColumns.Clear();
			this.rowLabels = null;
			this.columnLabels = null;
			this.SetDirty(true);
			this.UpdateAll(true, true);
		}

		#region SwapRowsAndColumns
		private bool swapRowsAndColumns = false;
		/// <summary>
		/// Property to swap rows and columns on the chart.
		/// </summary>
		[
		NotifyParentProperty(true),
		LocalizedCategory("SR_32"),
		DefaultValue (false),
		LocalizedDescription("SR_74")
		]
		public bool SwapRowsAndColumns
		{
			get
			{
				return this.swapRowsAndColumns;
			}
			set 
			{
				this.swapRowsAndColumns = value;
				this.SetDirty (true);
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Method to determine if the SwapRowsAndColumns needs to be serialized.
		/// </summary>
		/// <returns>True if the porperty is non default.</returns>
		protected bool ShouldSerializeSwapRowsAndColumns ()
		{
			return this.SwapRowsAndColumns;
		}

		/// <summary>
		/// Method to reset to a default state.
		/// </summary>
		public void ResetSwapRowsAndColumns()
		{
			this.SwapRowsAndColumns = false;
		}

		#endregion //SwapRowsAndColumns
		#region ZeroAligned
		private bool zeroAlign = false;

		/// <summary>
		/// Property to represent wether the chart is zero aligned.
		/// </summary>
		[
		LocalizedCategory("SR_32"),
		DefaultValue (false),
		LocalizedDescription("SR_75"),
		NotifyParentProperty(true)
		]
		public bool ZeroAligned
		{
			get
			{
				return zeroAlign;
			}
			set 
			{
				this.zeroAlign = value;
				this.SetDirty (true);
				this.UpdateAll(false, true);
			}
		}
	
		/// <summary>
		/// Method to determine if the ZeroAligned needs to be serialized.
		/// </summary>
		/// <returns>True if the porperty is non default.</returns>
		protected bool ShouldSerializeZeroAligned()
		{
			return this.zeroAlign;
		}

		/// <summary>
		/// Method to reset to a default state.
		/// </summary>
		public void ResetZeroAligned()
		{
			this.ZeroAligned = false;
		}
		#endregion //ZeroAligned

		#endregion //DataFilter

		#endregion //Properties

		#region Methods [ ... ]

		/// <summary>
		/// Method to reset to the demo state.
		/// </summary>
		public void ResetDemoData()
		{
			this.component.ResetDemoData();
			this.SetDirty (true);
			this.UpdateAll (false, true);
		}

		/// <summary>
		/// Method to explicitly databind the ultrawebchart control.		 
		/// </summary>
		/// <remarks>
		/// Explicit call to databind allows DataSource to only be assigned
		/// in codebehind and not at design time.		
		/// </remarks>		
		public void DataBind ()
		{
			// DataBindMe signals the component to pull data from the source on its next update.
			if (this.component != null)
				this.component.DataBindMe = true;

			this.SetDirty (true);
			this.UpdateAll (false, true);		
			// The flag is set after the update request; the DataSource and DataMember setters
			// clear it on null.
			SetDataBindCalled (true);
		}
	
		/// <summary>
		/// Method to retrieve a DataTable from an underlying structure.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		DataTable GetTable(Object obj) 
		{
			DataTable t = null;	
			if (obj is DataTable) {
				t = (DataTable)obj;
			} else if (obj is DataView) {
				t = ((DataView)obj).Table;
			} else if (obj is DataSet) {
				DataSet d = (DataSet)obj;
				// A DataSet uses the table named by DataMember, else the first table; a DataSet
				// with no tables makes Tables[0] throw rather than return null.
				if (d.Tables[this.DataMember] != null)
					t = d.Tables[this.DataMember];
				else
					if (d.Tables[0] != null)
					t = d.Tables[0];				
			}
			return t;	
		}

		/// <summary>
		/// Method to initialize the appearance using the relevant appearance data.
		/// </summary>
		/// <param name="data"></param>
		public void InitializeAppearance(Infragistics.UltraChart.Data.IChartData data)
		{
			if (data == null)
				return;

			// Row-label settings are pushed only when a labels column is chosen; with -1,
			// UseRowLabelsColumn is never applied.
			if (this.rowLabelsColumn != -1)
			{
				data.SetUseRowLabels (this.useRowLabelsColumn);
				data.SetRowLabelsColumn (this.rowLabelsColumn);
			}

			if (data is IChartDataFilter)
			{
				// here we don't re-set any data items if their are left to their default state				
				IChartDataFilter filter = (IChartDataFilter)data;

				// Only exclusions are sent; columns left at their default are never touched on the
				// data.
				for (int i = 0; i < this.excludedColumns.Count; i++)
					filter.IncludeColumn ( (int)this.excludedColumns[i], false);

				if (data is ChartDataFilter)
				{
					ChartDataFilter customFilter = (ChartDataFilter)data;
					if (this.rowLabels != null)
						customFilter.SetRowLabels(this.rowLabels);
					if (this.columnLabels != null)
						customFilter.SetColumnLabels(this.columnLabels);
				}

				// keep track of the datasource -- hook events so that we can redata
				// bind when the data changes underneath				

				// use GetTable(DataSource) so that filtered table can update UCW								
				DataTable tempTable = GetTable(this.DataSource);

				// we need to unhook events here because we are sometimes called
				// when UltraChart is about to dispose
				if (this.dataTable != null)
				{
					if (!this.dataTable.Equals (tempTable))
					{
						this.dataTable.ColumnChanged -= this.columnChangeEvent;
						this.dataTable.RowChanged -= this.rowChangeEvent;

						if (tempTable != null)
						{
							tempTable.ColumnChanged += this.columnChangeEvent;
							tempTable.RowChanged += this.rowChangeEvent;
						}
					}
				}
				else
				{
					if (tempTable != null)
					{
						tempTable.ColumnChanged += this.columnChangeEvent;
						tempTable.RowChanged += this.rowChangeEvent;
					}
				}

				// track table here -- controlled event management above
				this.dataTable = tempTable;
			}
		}

		/// <summary>
		/// Method to remove any event handlers associated with the data table.
		/// </summary>
		internal void RemoveTableEventHandlers()
		{
			// remove event handlers when being disposed
			if (this.dataTable != null)
			{
				this.dataTable.ColumnChanged -= this.columnChangeEvent;
				this.dataTable.RowChanged -= this.rowChangeEvent;
			}
		}
		/// <summary>
		/// Method to handle the DataTable change event.
		/// </summary>		
		private void OnDataTableColumnChanged(object sender, DataColumnChangeEventArgs args)
		{
			// A cell or row edit triggers DataBind, which requests a redraw for every change.
			this.DataBind ();
		}

		/// <summary>
		/// Method to handle the DataTable change event.
		/// </summary>		
		private void OnDataTableRowChanged(object sender, DataRowChangeEventArgs args)
		{
			this.DataBind ();
		}

		#region Properties
		// All of the above properties have ShouldSerialize and Reset methods, 
		// which are the preferred ways to dymanically determine if a property 
		// should be serialized, and how one can clear the contents of a property.		

		/// <summary>
		/// Method to determine if the collection ought to be serialized.
		/// </summary>
		/// <returns>True if the collection ought to be serialized.</returns>
		[
		EditorBrowsable (EditorBrowsableState.Never)
		]
		public bool ShouldSerialize()
		{	
			// ShouldSerializeDataSource always returns false, so a data source alone never causes
			// this appearance to be serialized.
			return this.ShouldSerializeDataSource ()
				|| this.ShouldSerializeRowLabelsColumn ()
				|| this.ShouldSerializeSwapRowsAndColumns ()
				|| this.ShouldSerializeUseRowLabelsColumn ()
				|| this.ShouldSerializeZeroAligned()
				|| this.ShouldSerializeMinValue ()
				|| this.ShouldSerializeMaxValue ()		
				|| this.ShouldSerializeUseMinMax ()
				|| this.ShouldSerializeDataMember ()
				|| this.ShouldSerializeEmptyStyle();
		}
		#endregion //Properties

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (this.dataSource != null)
				return this.dataSource.ToString();
			else
				return SR.GetString("SR_18");
		}
		#endregion //Methods [ ... ]
	}
}
