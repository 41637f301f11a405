using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Data
{
    /// <summary>
    /// Base class that maps a data source to a two-dimensional grid of chart data.
    /// </summary>
	[ComVisible(true)]
	public abstract class ChartDataAdapter : IChartData
	{
		/// <summary> Max value in data
		/// </summary>
		private double _dataMax = double.MinValue;

		/// <summary> Min value in data
		/// </summary>
		private double _dataMin = double.MaxValue;

		/// <summary> Whether to align min and max to zero
		/// </summary>
		private bool _zeroAligned = true;

		/// <summary> Max value of data in a column.  Index is column index.
		/// </summary>
		private double[] _dataMaxColumn;

		/// <summary> Min value of data in a column.  Index is column index.
		/// </summary>
		private double[] _dataMinColumn;

		/// <summary> Max value of data in a row.  Index is row index.
		/// </summary>
		private double[] _dataMaxRow;

		/// <summary> Min value of data in a row.  Index is row index.
		/// </summary>
		private double[] _dataMinRow;

		/// <summary> Flag meaning that a new min and max will need to be calculated before use
		/// </summary>
		private bool _staleMinMax = true;

		/// <summary> Column containing the labels for rows
		/// </summary>
		private int _rowLabelsColumn = -1;

		/// <summary> Whether to use row labels
		/// </summary>
		private bool _useRowLabel = false;

		/// <summary>
		/// Protected Constructor for ChartDataAdapter
		/// </summary>
		protected ChartDataAdapter()
		{
		}

		#region Abstract Methods

		/// <summary> Gets the number of rows in the data.
		/// </summary>
		/// <returns> the number of rows in the data.
		/// </returns>
		public abstract int GetRowCount();

		/// <summary> Gets the number of columns in the data.
		/// </summary>
		/// <returns> the number of columns in the data.
		/// </returns>
		public abstract int GetColumnCount();

		/// <summary> Gets the value at the given row and column as a double.
		/// </summary>
		/// <param name="row"> Row in table.  0 at top.
		/// </param>
		/// <param name="column"> Column in table.  0 at left.
		/// </param>
		/// <returns> the value at the given row and column as a double.
		/// </returns>
		public abstract double GetValue(int row, int column);

		/// <summary> Gets the value at the given row and column as an object.
		/// </summary>
		/// <param name="row"> Row in table.  0 at top.
		/// </param>
		/// <param name="column"> Column in table.  0 at left.
		/// </param>
		/// <returns> the value at the given row and column as an object.
		/// </returns>
		public abstract object GetObjectValue(int row, int column);

		/// <summary> Gets the value at the given row and column as a string.
		/// </summary>
		/// <param name="row"> Row in table.  0 at top.
		/// </param>
		/// <param name="column"> Column in table.  0 at left.
		/// </param>
		/// <returns> the value at the given row and column as a string.
		/// </returns>
		public abstract string GetStringValue(int row, int column);

		/// <summary> Gets the row label at the given row.
		/// </summary>
		/// <param name="row"> Row in table.  0 at top.
		/// </param>
		/// <returns> the row label at the given row.
		/// </returns>
		public abstract object GetRowLabel(int row);

		/// <summary> Gets the column label at the given column.
		/// </summary>
		/// <param name="column"> Column in table.  0 at left.
		/// </param>
		/// <returns> the column label at the given column.
		/// </returns>
		public abstract object GetColumnLabel(int column);

		/// <summary> Whether all of the values in a column can be treated as numbers.
		/// </summary>
		/// <param name="column"> the column index to check.
		/// </param>
		/// <returns> <b>true</b> if the column contains all numbers, <b>false</b> if not.
		/// </returns>
		public abstract bool IsColumnNumeric(int column);

		/// <summary> Whether the value at the given row and column can be treated as a number.
		/// </summary>
		/// <param name="row"> the row index to check.
		/// </param>
		/// <param name="column"> the column index to check.
		/// </param>
		/// <returns> <b>true</b> if the value is numeric, <b>false</b> if not.
		/// </returns>
		public abstract bool IsColumnNumeric(int row, int column);

		/// <summary> Whether all of the values in a column can be treated as DateTimes.
		/// </summary>
		/// <param name="column"> the column index to check.
		/// </param>
		/// <returns> <b>true</b> if the column contains all DateTimes, <b>false</b> if not.
		/// </returns>
		public abstract bool IsColumnDateTime(int column);

		/// <summary> Whether all of the values in a column can be treated as strings.
		/// </summary>
		/// <param name="column"> the column index to check.
		/// </param>
		/// <returns> <b>true</b> if the column contains all strings, <b>false</b> if not.
		/// </returns>
		public abstract bool IsColumnString(int column);
		#endregion Abstract Methods

		#region Protected access to internal variables

		/// <summary>
		/// Starts at double.MinValue so the first value compared in calculateMinMax replaces it;
		/// readers should go through GetDataMax, which recalculates while staleMinMax is set.
		/// </summary>
		protected virtual double dataMax
		{
			get { return _dataMax; }
			set { _dataMax = value; }
		}

		protected virtual double dataMin
		{
			get { return _dataMin; }
			set { _dataMin = value; }
		}

		protected virtual bool zeroAligned
		{
			get { return _zeroAligned; }
			set { _zeroAligned = value; }
		}

		protected virtual double[] dataMaxColumn
		{
			get { return _dataMaxColumn; }
			set { _dataMaxColumn = value; }
		}

		protected virtual double[] dataMinColumn
		{
			get { return _dataMinColumn; }
			set { _dataMinColumn = value; }
		}

		protected virtual double[] dataMaxRow
		{
			get { return _dataMaxRow; }
			set { _dataMaxRow = value; }
		}

		protected virtual double[] dataMinRow
		{
			get { return _dataMinRow; }
			set { _dataMinRow = value; }
		}

		protected virtual bool useRowLabel
		{
			get { return _useRowLabel; }
			set { _useRowLabel = value; }
		}

		protected virtual int rowLabelsColumn
		{
			get { return _rowLabelsColumn; }
			set { _rowLabelsColumn = value; }
		}

		/// <summary>
		/// Not virtual, unlike the other accessors, so subclasses cannot redirect the flag that the
		/// min/max getters test before recalculating.
		/// </summary>
		protected bool staleMinMax
		{
			get { return _staleMinMax; }
			set { _staleMinMax = value; }
		}
		#endregion Protected access to internal variables

		#region	Factory method

		/// <summary>
		/// Gets a ChartDataAdapter from the given data source.
		/// </summary>
		/// <param name="data">The data source to use when getting a ChartDataAdapter</param>
		/// <param name="dataMember">The specified DataMember when using in conjuction with BindingManager Current</param>
		/// <param name="cm">The binding manager used to get the ChartDataAdapter</param>
		/// <param name="relationName">The specified relation name when setting the ChartDataAdapter</param>
		/// <returns>A ChartDataAdapter corresponding to a data type.</returns>
		public static IChartData CreateAdapter(object data, string dataMember, BindingManagerBase cm, string relationName)
		{
			// Stays null when a string does not end in ".xml" or when an array's element type
			// fails the numeric check, so callers can receive null rather than an exception.
			IChartData adapter = null;

			if (data is GanttDataSource)
			{
				adapter = new GanttDataAdapter(data as GanttDataSource);
			}
			else if (data is string)
			{
				// The suffix test is case-sensitive, so a path ending in ".XML" yields no adapter.
				if ((data as string).EndsWith(".xml"))
				{
					DataSet dsXML = new DataSet();
					dsXML.ReadXml(data as string);
					// Only the first table read from the XML file is charted.
					XMLToChartAdapter xmlAdapter = new XMLToChartAdapter(dsXML.Tables[0]);
					adapter = xmlAdapter;
					xmlAdapter.calculateMinMax();
				}
			}
			else if (data is DataSet && dataMember != null && cm != null && relationName != null)
			{
				// cm.Current must be a DataRowView; the child rows of that current parent row
				// through relationName become the chart rows.
				DataRowView currentdatarview = (DataRowView)cm.Current;
				DataRow currentdatarow = currentdatarview.Row;
				DataRow[] childRows = currentdatarow.GetChildRows(relationName);

				//Construct DataTable
				DataTable childrenTable = new DataTable();
				childrenTable.Locale = CultureInfo.InvariantCulture;

				// This enumerator is reset but never read; the columns actually copied come from
				// the child rows' own table.
				System.Collections.IEnumerator columnEnumerator = ((DataSet)data).Tables[dataMember].Columns.GetEnumerator();
				columnEnumerator.Reset();

				// Throws IndexOutOfRangeException when the current row has no children, since the
				// schema is taken from the first child row.
				DataTable parentTable = childRows[0].Table;
				System.Collections.IEnumerator orginColumnEnumerator = parentTable.Columns.GetEnumerator();
				DataColumn originaldc;
				DataColumn newdc;

				while (orginColumnEnumerator.MoveNext())
				{
					originaldc = (DataColumn)orginColumnEnumerator.Current;
					newdc = new DataColumn();
					newdc.ColumnName = originaldc.ColumnName;
					newdc.DataType = originaldc.DataType;
					childrenTable.Columns.Add(newdc);
				}
				for (int i = 0; i < childRows.Length; i++)
				{
					// ItemArray order matches the copied column order, so each child row lands in
					// the same columns.
					childrenTable.Rows.Add(childRows[i].ItemArray);
				}
				DataTableToChartAdapter dtAdapter = new DataTableToChartAdapter(childrenTable);
				adapter = dtAdapter;
				dtAdapter.calculateMinMax();
			}
			else if (data.GetType().Name.IndexOf("UltraDataSource") > -1)
			{
				IBindingList blist = (IBindingList)((IListSource)data).GetList();
				ITypedList itlist = (ITypedList)blist;
				PropertyDescriptorCollection pdc = itlist.GetItemProperties(null);

				// The first property is expected to be the child-band list; its value on the first
				// parent row supplies the rows charted below.
				PropertyDescriptor pdcTest = pdc[0];
				
				PropertyDescriptor[] pdcTest1 = (PropertyDescriptor[]) Array.CreateInstance(typeof(PropertyDescriptor), pdc.Count);

				pdc.CopyTo(pdcTest1, 0);

				// Passing the full descriptor array as the accessor path asks the typed list for
				// the child band's properties rather than the root band's.
				pdc = itlist.GetItemProperties(pdcTest1);

				DataTable dt = new DataTable();
				dt.Locale = CultureInfo.InvariantCulture;

				foreach (PropertyDescriptor p in pdc)
				{
					dt.Columns.Add(p.Name, p.PropertyType);
				}

				IBindingList children = (IBindingList)pdcTest.GetValue(blist[0]);

				foreach (object o in children)
				{
					DataRow row = dt.NewRow();
					foreach (PropertyDescriptor p in pdc)
					{
						object value = p.GetValue(o);
						if (value == null)
						{
							// A DataRow does not accept null, so missing values are stored as
							// DBNull.
							row[p.Name] = System.DBNull.Value;
						}
						else
						{
							row[p.Name] = value;
						}
					}
					dt.Rows.Add(row);
				}

				DataTableToChartAdapter dtAdapter = new DataTableToChartAdapter(dt);
				adapter = dtAdapter;
				dtAdapter.calculateMinMax();
			}
			else if (data is DataView)
			{
				DataViewToChartAdapter dvAdapter = new DataViewToChartAdapter((DataView)data);
				adapter = dvAdapter;
				dvAdapter.calculateMinMax();
			}
			else if (data is IBindingList)
			{
				// Checked before CollectionBase, Array and IList, so any IBindingList goes to
				// IListToChartAdapter2, and its min/max are left stale to be computed on first
				// read.
				adapter = new IListToChartAdapter2((IList)data);
			}			
			else if (data is CollectionBase)
			{
				CollectionToChartAdapter colAdapter = new CollectionToChartAdapter((CollectionBase)data);
				adapter = colAdapter;
				colAdapter.calculateMinMax();
			}
			else if (data is StreamReader)
			{
				FileStreamToChartAdapter fsAdapter = new FileStreamToChartAdapter((StreamReader)data);
				adapter = fsAdapter;
				// Computing min/max here reads the stream through the adapter at creation time.
				fsAdapter.calculateMinMax();
			}
			else if (data is DataTable || data is DataSet)
			{
				DataTable dataTable;
				if (data is DataSet)
				{
					if (dataMember != null && dataMember.Length > 0)
					{
						dataTable = ((DataSet)data).Tables[dataMember];
					}
					else
					{
						dataTable = ((DataSet)data).Tables[0];
					}
				}
				else
				{
					dataTable = (DataTable)data;
				}
				DataTableToChartAdapter dtAdapter = new DataTableToChartAdapter(dataTable);
				adapter = dtAdapter;
				dtAdapter.calculateMinMax();
			}
			else if (data is object[])
			{
				object[] dataArray = (object[])data;
				ChartDataAdapter adapterArray;
				// Only the first element decides the layout: an array there means an array of
				// arrays, anything else means a list of objects.
				if (dataArray.Length > 0 && dataArray[0] is Array)
				{
					adapterArray = new ArrayToChartAdapter2((object[])data);
				}
				else
				{
					adapterArray = new IListToChartAdapter2(new ArrayList(dataArray));
				}
				adapter = adapterArray;
				adapterArray.calculateMinMax();
			}
			else if (data is Array)
			{
				ArrayToChartAdapter arrayAdapter = null;

				// is the array rectangular
				Type elementType = ((Array)data).GetType().GetElementType();
				// Throws if the element type is missing from Util.NumericTypes; a type mapped to
				// false leaves the adapter null.
				if (Util.NumericTypes[elementType].Equals(true))
				{
					arrayAdapter = new ArrayToChartAdapter((Array)data);
				}
				if (arrayAdapter != null)
				{
					adapter = arrayAdapter;
					arrayAdapter.calculateMinMax();
				}
			}
			else if (data is IList)
			{
				IList list = (IList)data;
				// A non-empty list of reference-type items uses the object adapter; an empty list
				// or value-type items use IListToChartAdapter.
				if (list.Count > 0 && !list[0].GetType().IsValueType)
				{
					adapter = new IListToChartAdapter2(list);
				}
				else
				{
					adapter = new IListToChartAdapter(list);
				}
			}
            else if (data is IListSource)
            {
                IList listsource = ((IListSource)data).GetList();
                if (listsource.Count > 0 && !listsource[0].GetType().IsValueType)
                {
                    adapter = new IListToChartAdapter2(listsource);
                }
                else
                {
                    adapter = new IListToChartAdapter(listsource);
                }
            }
			else
			{
				// Reached also when data is null, since the type tests above are all false for
				// null; the later branches that call data.GetType() are skipped only because an
				// earlier test matches.
				throw new ArgumentException(DataConstString.DataExcpText);
			}
			return adapter;
		}

		#endregion	End Factory method

		#region	IChartDataMethods

		#region Min and Max methods

		/// <summary> Sets ChartDataAdapter to align maximum and minimum in a zeroAligned
        /// direction.
		/// </summary>
		/// <param name="zero">	If true, min and max are aligned in zero direction.  If false, no alignment.
		/// </param>
        public void SetZeroAlignment(bool zero)
        {
            // Recalculates only on a real change; the recalculation always treats null as zero,
            // dropping any earlier ReCalculateMinMax(false) choice.
            if (zero != zeroAligned)
            {
                zeroAligned = zero;
                calculateMinMax();
            }
        }

		/// <summary> Calculate the maximum and minimum data points.
		/// </summary>
		protected void calculateMinMax()
		{
			calculateMinMax(true);
		}

		/// <summary> Calculate the maximum and minimum data points.
		/// </summary>
		/// <param name="treatNullAsZero"> If true, datapoints that are null will be treated as 0.  If false, they will not be used in calulations.
		/// </param>
		protected void calculateMinMax(bool treatNullAsZero)
		{
			// Arrays are reallocated on every call so their lengths follow the current row and
			// column counts.
			int columnCount = GetColumnCount();
			int rowCount = GetRowCount();
			dataMax = double.MinValue;
			dataMin = double.MaxValue;
			dataMaxColumn = new double[columnCount];
			dataMinColumn = new double[columnCount];
			dataMaxRow = new double[rowCount];
			dataMinRow = new double[rowCount];
			for (int row = 0; row < rowCount; row++)	// initialize arrays
			{
				dataMaxRow[row] = double.MinValue;
				dataMinRow[row] = double.MaxValue;
			}
			for (int col = 0; col < columnCount; col++)
			{
				dataMaxColumn[col] = double.MinValue;
				dataMinColumn[col] = double.MaxValue;
				for (int row = 0; row < rowCount; row++)
				{
					// Only cells that report numeric count; a row or column with no numeric cell
					// keeps MaxValue/MinValue sentinels, which zero alignment and the getters pass
					// through unchanged.
					if (IsColumnNumeric(row,col))
					{
						if(!treatNullAsZero)
						{
							// With treatNullAsZero false, null cells are skipped; DBNull is not
							// null and is not skipped here.
							object oval = this.GetObjectValue(row, col);
							if(oval == null)
							{
								continue;//skip this value, since the user doesn't want us to treat null as zero during our max min calculations
							}
						}
						double val = GetValue(row, col);
						if (val > dataMax)
						{
							dataMax = val;
						}
						if (val < dataMin)
						{
							dataMin = val;
						}
						if (val > dataMaxColumn[col])
						{
							dataMaxColumn[col] = val;
						}
						if (val < dataMinColumn[col])
						{
							dataMinColumn[col] = val;
						}
						if (val > dataMaxRow[row])
						{
							dataMaxRow[row] = val;
						}
						if (val < dataMinRow[row])
						{
							dataMinRow[row] = val;
						}
					}
				}
			}
            // Change data max/min if no numeric data
            if (this.dataMin == double.MaxValue || this.dataMax == double.MinValue)
            {
                this.dataMin = 0; this.dataMax = 0;
            }

			// adjust values if zero aligned must be within bounds before calculating this...
			if (zeroAligned)
			{
                if (dataMin < 0 && dataMax < 0)
				{
					dataMax = 0;
				}
                else if (dataMin > 0 && dataMax > 0)
				{
					dataMin = 0;
				}
				for (int i = 0; i < dataMinColumn.Length; i++)
				{
                    if (dataMinColumn[i] < 0 && dataMaxColumn[i] < 0)
					{
						dataMaxColumn[i] = 0;
					}
                    else if (dataMinColumn[i] > 0 && dataMaxColumn[i] > 0)
					{
						dataMinColumn[i] = 0;
					}
				}
				for (int i = 0; i < dataMinRow.Length; i++)
				{
                    if (dataMinRow[i] < 0 && dataMaxRow[i] < 0)
					{
						dataMaxRow[i] = 0;
					}
                    else if (dataMinRow[i] > 0 && dataMaxRow[i] > 0)
					{
						dataMinRow[i] = 0;
					}
				}
			}
            // Keep the data range non-empty
            if (Math.Abs(this.dataMax - this.dataMin) < 1e-323)
            {
                this.dataMax = this.dataMin + 1;
            }
			staleMinMax = false;
		}

		/// <summary> Gets the maximum value in the data.
		/// </summary>
		/// <returns> Higher corner
		/// </returns>
		virtual public double GetDataMax()
		{
			// Lazy: the first read, or any read after staleMinMax is set again, triggers a full
			// recalculation that treats null as zero.
			if (staleMinMax)
			{
				calculateMinMax();
			}
			return dataMax;
		}

		/// <summary> Gets minimum value in the data.
		/// </summary>
		/// <returns> Lower corner
		/// </returns>
		virtual public double GetDataMin()
		{
			if (staleMinMax)
			{
				calculateMinMax();
			}
			return dataMin;
		}

		/// <summary> Gets the maximum value in the specified column.
		/// </summary>
		/// <param name="column"> a column index
		/// </param>
		/// <returns> Higher corner for specified column.
		/// </returns>
		public double GetDataMaxColumn(int column)
		{
			if (staleMinMax)
			{
				calculateMinMax();
			}
			// Out-of-range indexes return 0 rather than throwing.
			if (column < 0 || column >= GetColumnCount())
			{
				return 0;
			}
			else
			{
				return dataMaxColumn[column];
			}
		}

		/// <summary> Gets the minimum value in the specified column.
		/// </summary>
		/// <param name="column"> a column index
		/// </param>
		/// <returns> Lower corner for specified column.
		/// </returns>
		public double GetDataMinColumn(int column)
		{
			if (staleMinMax)
			{
				calculateMinMax();
			}
			if (column < 0 || column >= GetColumnCount())
			{
				return 0;
			}
			else
			{
				return dataMinColumn[column];
			}
		}

		/// <summary> Gets the maximum value in the specified row.
		/// </summary>
		/// <param name="row"> a row index
		/// </param>
		/// <returns> Higher corner for specified row.
		/// </returns>
		public double GetDataMaxRow(int row)
		{
			if (staleMinMax)
			{
				calculateMinMax();
			}
			if (row < 0 || row >= GetRowCount())
			{
				return 0;
			}
			else
			{
				return dataMaxRow[row];
			}
		}

		/// <summary> Gets the minimum value in the specified row.
		/// </summary>
		/// <param name="row"> a row index
		/// </param>
		/// <returns> Lower corner for specified row.
		/// </returns>
		public double GetDataMinRow(int row)
		{
			if (staleMinMax)
			{
				calculateMinMax();
			}
			if (row < 0 || row >= GetRowCount())
			{
				return 0;
			}
			else
			{
				return dataMinRow[row];
			}
		}
		#endregion Min and Max methods

		#region	Labels Related Methods

		/// <summary> Sets the row labels column.
		/// </summary>
		/// <param name="column"> Column in table that contains labels.
		/// </param>
		public void SetRowLabelsColumn(int column)
		{
			//column can be from 0 to numCols
			if (column >= 0 && column < GetColumnCount())
			{
				rowLabelsColumn = column;
			}
		}

		/// <summary> Gets the column of row labels.
		/// </summary>
		public int GetRowLabelsColumn()
		{
			return rowLabelsColumn;
		}

		/// <summary> Sets whether to use the row labels column as labels.
		/// </summary>
		/// <param name="use"> If true, use row labels column.  If false, do not use row labels column.
		/// </param>
		public void SetUseRowLabels(bool use)
		{
			useRowLabel = use;
		}

		/// <summary> Gets whether to use the row labels column as labels.
		/// </summary>
		/// <returns> If true, use row labels column.  If false, do not use row labels column.
		/// </returns>
		public bool GetUseRowLabels()
		{
			return useRowLabel;
		}

		#endregion Labels Related Methods

		#region	Other Methods

		/// <summary> Outputs debugging information.
		/// </summary>
		public override string ToString()
		{
			// Calls every getter, so it can trigger a min/max recalculation and throws wherever a
			// subclass getter throws.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("int    GetRowCount()        =" + GetRowCount());
			sb.Append("\nint    GetColumnCount()     =" + GetColumnCount());
			sb.Append("\ndouble GetDataMax()         =" + GetDataMax());
			sb.Append("\ndouble GetDataMin()         =" + GetDataMin());
			sb.Append("\nint    GetRowLabelsColumn() =" + GetRowLabelsColumn());
			sb.Append("\nbool   GetUseRowLabels()    =" + GetUseRowLabels());
			sb.Append("\ndouble GetValue      ={");
			int rows = GetRowCount();
			int columns = GetColumnCount();
			for (int ro = 0; ro < rows; ro++)
			{
				sb.Append("{");
				for (int col = 0; col < columns; col++)
				{
					sb.Append(this.GetValue(ro, col) + ",");
				}
				sb.Append("}, ");
			}
			sb.Append("}\n");
			sb.Append("object GetObjectValue={");
			for (int ro = 0; ro < rows; ro++)
			{
				sb.Append("{");
				for (int col = 0; col < columns; col++)
				{
					Object o = this.GetObjectValue(ro, col);
					if (o == null)
					{
						sb.Append("null");
					}
					else
					{
						sb.Append(o.ToString());
					}
					sb.Append(",");
				}
				sb.Append("}, ");
			}
			sb.Append("}\n");
			sb.Append("string GetStringValue={");
			for (int ro = 0; ro < rows; ro++)
			{
				sb.Append("{");
				for (int col = 0; col < columns; col++)
				{
					Object o = this.GetStringValue(ro, col);
					if (o == null)
					{
						sb.Append("null");
					}
					else
					{
						sb.Append(o.ToString());
					}
					sb.Append(",");
				}
				sb.Append("}, ");
			}
			sb.Append("}\n");
			sb.Append("object GetRowLabel   ={");
			for (int ro = 0; ro < rows; ro++)
			{
				Object o = this.GetRowLabel(ro);
				if (o == null)
				{
					sb.Append("null");
				}
				else
				{
					sb.Append(o.ToString());
				}
				sb.Append(",");
			}
			sb.Append("}\n");
			sb.Append("object GetColumnLabel={");
			for (int col = 0; col < columns; col++)
			{
				Object o = this.GetColumnLabel(col);
				if (o == null)
				{
					sb.Append("null");
				}
				else
				{
					sb.Append(o.ToString());
				}
				sb.Append(",");
			}
			sb.Append("}\n");
			sb.Append("double Col {min, max}={");
			for (int col = 0; col < columns; col++)
			{
				double vmax = this.GetDataMaxColumn(col);
				double vmin = this.GetDataMinColumn(col);
				sb.Append("{" + vmin + ", " + vmax + "}, ");
			}
			sb.Append("}\n");
			sb.Append("double Row {min, max}={");
			for (int ro = 0; ro < rows; ro++)
			{
				double vmax = this.GetDataMaxRow(ro);
				double vmin = this.GetDataMinRow(ro);
				sb.Append("{" + vmin + ", " + vmax + "}, ");
			}
			sb.Append("}\n");

			sb.Append("bool IsColumnNumeric={");
			for (int col = 0; col < columns; col++)
			{
				sb.Append(IsColumnNumeric(col).ToString());
				sb.Append(", ");
			}
			sb.Append("}\n");

			sb.Append("bool IsColumnDateTime={");
			for (int col = 0; col < columns; col++)
			{
				sb.Append(IsColumnDateTime(col).ToString());
				sb.Append(", ");
			}
			sb.Append("}\n");

			sb.Append("bool IsColumnString={");
			for (int col = 0; col < columns; col++)
			{
				sb.Append(IsColumnString(col).ToString());
				sb.Append(", ");
			}
			sb.Append("}\n");

			return sb.ToString();
		}

		/// <summary> Recalculates the maximum and minimum data points.
		/// </summary>
		public void ReCalculateMinMax(bool treatNullAsZero)
		{
			calculateMinMax(treatNullAsZero);
		}
		#endregion Other Methods

		#endregion	IChartDataMethods
	}

    /// <summary>
    /// Extends <see cref="ChartDataAdapter"/> by creating a mapping layer for chart data to an <see cref="Array"/>.
    /// </summary>
    [ComVisible(true)]
    public class ArrayToChartAdapter : ChartDataAdapter
    {
        /// <summary>
        /// A member level reference to the array passed in during instantiation.
        /// </summary>
        private Array arrayConnectedTo;

        /// <summary>
        /// Stores the rank of the array for future use. 
        /// </summary>
        private int arrayRank; // One dimensional or Two dimensional array

        /// <summary>
        /// Sets zero alignment before the first min/max calculation so the initial range uses it; a
        /// null array leaves rank 0, which is treated like two dimensions.
        /// </summary>
        internal ArrayToChartAdapter(Array connectTo, bool zeroAligned)
        {
            this.zeroAligned = zeroAligned;
            this.arrayConnectedTo = connectTo;
            if (connectTo != null)
            {
                arrayRank = this.arrayConnectedTo.Rank;
            }
        }

        /// <summary>
        /// Instatiates a new instance of the ArrayToChartAdapter class.
        /// </summary>
        /// <param name="connectTo">
        /// An instance of an <see cref="Array"/> used to connect to <see cref="ChartDataAdapter"/>.
        /// </param> 
        public ArrayToChartAdapter(Array connectTo)
        {
            this.arrayConnectedTo = connectTo;
            if (connectTo != null)
            {
                arrayRank = this.arrayConnectedTo.Rank;
            }
        }

        /// <summary>
        /// Returns the number of rows based on the array passed in via the constructor.
        /// </summary>
        /// <returns>The row count of the <see cref="Array"/> assigned to the adapter.</returns>
        public override int GetRowCount()
        {
            return arrayConnectedTo.GetLength(0);
        }

        /// <summary>
        /// Returns the number of columns based on the array passed in via the constructor.
        /// </summary>
        /// <returns>The column count of the <see cref="Array"/> assigned to the adapter.</returns>
        public override int GetColumnCount()
        {
            // A one-dimensional array is shown as a single column with one row per element.
            if (arrayRank == 1)
            { // One dimensional
                return 1;
            }
            else
            { // Two dimensional
                return arrayConnectedTo.GetLength(1);
            }
        }

        /// <summary>
        /// Zero based retrieval of the numerical value using 2D based indexing.
        /// </summary>
        /// <param name="row">The row of the 2D array.</param>
        /// <param name="column">The column of the 2D array.</param>
        /// <returns>The value of the data point within the 2D array.</returns>
        public override double GetValue(int row, int column)
        {
            if (arrayRank == 1)
            { // One dimensional
                // Out-of-range indexes fall through to 0; negative indexes are not checked and
                // throw in Array.GetValue.
                if (row < this.arrayConnectedTo.GetLength(0))
                {
                    return Convert.ToDouble(arrayConnectedTo.GetValue(row));
                }
            }
            else
            { // Two dimensional
                if (row < this.arrayConnectedTo.GetLength(0) && column < this.arrayConnectedTo.GetLength(1))
                {
                    return Convert.ToDouble(arrayConnectedTo.GetValue(row, column));
                }
            }
            return 0;
        }

        /// <summary>
        /// Zero based retrieval of an object using 2D based indexing.
        /// </summary>
        /// <param name="row">The row of the 2D array.</param>
        /// <param name="column">The column of the 2D array.</param>
        /// <returns>The <see cref="double"/> value of the data point within the 2D array.</returns>
        public override object GetObjectValue(int row, int column)
        {
            return GetValue(row, column);
        }

        /// <summary>
        /// Uses the <see cref="GetValue"/> method to return a string value of the element at: rowIndex, columnIndex.
        /// </summary>
        /// <param name="row">The row of the 2D array.</param>
        /// <param name="column">The column of the 2D array.</param>
        /// <returns>The string value of the data point within the 1D or 2D array.</returns>
        public override string GetStringValue(int row, int column)
        {
            double val = GetValue(row, column);
            return val.ToString();
        }

        /// <summary>
        /// If useRowLabels is set to true and the row labels column is not negative, returns the string value of
        /// an index within the specified row of the label column.
        /// Otherwise returns a preset label of
        /// <see cref="DataConstString.DemoRowLabel"/> + <paramref name="row"/>.
        /// </summary>
        /// <param name="row">The row to get the row labels from.</param>
        /// <returns>String value of a row label.</returns>
        public override object GetRowLabel(int row)
        {
            if (this.useRowLabel && this.rowLabelsColumn >= 0)
            {
                return GetStringValue(row, rowLabelsColumn);
            }
            // Label is the demo prefix followed by the row index, e.g. row 3 gives the prefix plus
            // "3".
            return DataConstString.DemoRowLabel + row;
        }

        /// <summary>
        /// Returns a preset label of <see cref="DataConstString.DemoColLabel"/> + <paramref name="column"/>.
        /// </summary>
        /// <param name="column">The column to get the label from.</param>
        /// <returns>The preset label of the column.</returns>
        public override object GetColumnLabel(int column)
        {
            return DataConstString.DemoColLabel + column;
        }

        /// <summary>
        /// If the rank is one dimensional, returns whether the column is zero, otherwise returns whether the column is within the array. 
        /// </summary>
        /// <param name="column">The column of the 1D or 2D array.</param>
        /// <returns>A boolean value indicating if the column of the 1D or 2D array contain numeric values.</returns>
        public override bool IsColumnNumeric(int column)
        { // Primatives CLS guaranteed to be numeric
            // Reports true for any in-range column without inspecting element types.
            if (arrayRank == 1)
            { // One dimensional
                if (column == 0)
                {
                    return true;
                }
            }
            else
            { // Two dimensional
                if (column >= 0 && column < this.arrayConnectedTo.GetLength(1))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
		/// Checks the containing class type in a column.
		/// </summary>
		/// <param name="column">The column of the 1D or 2D array.</param>
		/// <returns>Always set to false, does not need to check the data type because all arrays must contain same types.</returns>
		public override bool IsColumnDateTime(int column)
        {
            return false;
        }

		/// <summary>
		/// Checks if the column data type is of type string.
		/// </summary>
		/// <param name="column">The column of the 1D or 2D array.</param>
		/// <returns>Always set to false, does not need to check the data type because contents of big array must be same types.</returns>
		public override bool IsColumnString(int column)
        {
            return false;
        }

        /// <summary>
        /// Whether the value at the given row and column can be treated as a number.
        /// </summary>
        /// <param name="row">The row to check.</param>
        /// <param name="column">The column to check.</param>
        /// <returns>Always true.</returns>
        public override bool IsColumnNumeric(int row, int column) { return true; }

    }
}
