using System;
using System.Data;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// This class acts as a bridge between the ADO.NET <see cref="DataTable"/> and the 
	/// <see cref="Infragistics.UltraChart.Core"/> object model.
	/// </summary>
	[ComVisible(true)]
	public class DataTableToChartAdapter : ChartDataAdapter
	{
		private DataTable tableConnectedTo;
		

		public DataTableToChartAdapter(System.Data.DataTable connectTo)
		{
			// The table is referenced, not copied, so edits to it show up immediately.
			this.tableConnectedTo = connectTo;
		}

		public override int GetRowCount()
		{
			return this.tableConnectedTo.Rows.Count;
		}

		public override int GetColumnCount()
		{
			return this.tableConnectedTo.Columns.Count;
		}


		/// <summary>
		/// Gets the value for that row and column formated as a double.
		/// </summary>
		/// <param name="row">Specifies the row</param>
		/// <param name="column">Specifies the column</param>
		/// <returns>Returns the value at the given row and column, as a double</returns>
		public override double GetValue(int row, int column)
		{
			double retVal = 0;
			if (row < this.GetRowCount() && column < this.GetColumnCount() )
			{
				// GetObjectValue turns DBNull and SQL nulls into null, which this method then
				// reports as 0.
				object val = this.GetObjectValue(row, column);

				if (val != null)
				{
					try
					{
						retVal = Convert.ToDouble(val);
					}
					catch
					{
						// Fallback for values that don't implement IConvertible or fail
						// conversion: parse their text with any number style in the current
						// culture, and use 0 if that fails.
						if (!Double.TryParse(val.ToString(), System.Globalization.NumberStyles.Any, null, out retVal))
						{
							retVal = 0;
						}
					}
				}
			}
			return retVal;
		}


		/// <summary>
		/// Overrides <see cref="Infragistics.UltraChart.Core.ChartCore.GetObjectValue"/>
		/// </summary>
		/// <param name="row">Specifies the row</param>
		/// <param name="column">Specifies the column</param>
		/// <returns>Returns the value at the given row and column, as an System.Object</returns>
		public override object GetObjectValue(int row, int column)
		{
			object retVal = null;
            // Reading a deleted row's current value throws, so deleted rows are treated as empty
            // and return null.
            if (row < this.GetRowCount() && column < this.GetColumnCount() &&  row >= 0 && column >= 0 && (this.tableConnectedTo.Rows[row].RowState & DataRowState.Deleted) == 0)
			{
				retVal = this.tableConnectedTo.Rows[row][column];
			}
			// SQL types such as SqlInt32 represent null by themselves rather than as DBNull. Both
			// forms are normalised to null.
			System.Data.SqlTypes.INullable objectToTest = retVal as System.Data.SqlTypes.INullable;
			if (retVal is System.DBNull || (objectToTest != null && objectToTest.IsNull))
			{
				retVal = null;
			}
			return retVal;
		}

		/// <summary>
		/// This method returns the string value at the cell located at the row and column.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		public override string GetStringValue(int row, int column)
		{
			object val = this.GetObjectValue(row, column);
			if (this.IsColumnString(column))
			{
				// A null cell in a string column returns null, while other column types return the
				// text "null".
				return (string)val;
			}
			else
			{
				return (val == null) ? "null" : val.ToString();
			}
		}

		public override object GetRowLabel(int row)
		{
			object label = null;
			if (this.useRowLabel && rowLabelsColumn >=0 && rowLabelsColumn < this.tableConnectedTo.Columns.Count)
			{
				// The row and item array are checked before reading, so a short row doesn't throw.
				if (this.tableConnectedTo.Rows.Count > row && this.tableConnectedTo.Rows[row] != null && this.tableConnectedTo.Rows[row].ItemArray != null
					&& this.tableConnectedTo.Rows[row].ItemArray.Length > rowLabelsColumn)
				{
					label = this.tableConnectedTo.Rows[row][this.rowLabelsColumn];
				}
				// Out-of-range rows fall back to the generated demo label.
				if (row >= this.GetRowCount() || this.rowLabelsColumn >=this.GetColumnCount())
				{
					label = DataConstString.DemoRowLabel + row;
				}
			}
			else
			{
				label = DataConstString.DemoRowLabel + row.ToString();
			}
			
			return label;
		}

		/// <summary>
		/// Gets the column label.
		/// </summary>
		/// <param name="column">The column for which label needs to be retrieved.</param>
		/// <returns>Column Label.</returns>
		public override Object GetColumnLabel(int column)
		{
			// Not sure if this will ever happen, but to be safe test for column out of range.
			if (column >= this.tableConnectedTo.Columns.Count) 
			{
				return DataConstString.DemoColLabel + column.ToString();
			}
			return this.tableConnectedTo.Columns[column].ColumnName;
		}

		/// <summary>
		/// Is the table definition valid.
		/// </summary>
		/// <returns>Whether table is valid.</returns>
		public bool IsTableDataValid()
		{
			if (this.tableConnectedTo.DesignMode)
				return false;

			if (tableConnectedTo.Columns.Count < 2)
				return false;

			if (tableConnectedTo.Rows.Count < 1)
				return false;

			return true;
		}

		/// <summary>
		/// Is the column required to have numeric values.
		/// </summary>
		/// <param name="column">Column</param>
		/// <returns>Whether column is required to have numeric values.</returns>
		public override bool IsColumnNumeric(int column)
		{
			if (column < 0 || column >= GetColumnCount())
				return false;
			
			if (tableConnectedTo == null || column >= tableConnectedTo.Columns.Count)
				return false;

			Type columnType = tableConnectedTo.Columns[column].DataType;
			if (columnType == typeof(string) || columnType == typeof(DateTime))
				return false;

			return true;
		}

		/// <summary>
		/// Is the column required to have DateTime values.
		/// </summary>
		/// <param name="column">Column</param>
		/// <returns>Whether column is required to have DateTime values.</returns>
		public override bool IsColumnDateTime(int column)
		{
			if (column < 0 || column >= GetColumnCount())
				return false;
			
			if (tableConnectedTo == null || column >= tableConnectedTo.Columns.Count)
				return false;

			System.Type columnType = tableConnectedTo.Columns[column].DataType;
			// This adapter also recognises SqlDateTime columns, unlike the collection and view
			// adapters.
			if (columnType == typeof(DateTime) || columnType == typeof(System.Data.SqlTypes.SqlDateTime))
				return true;
			
			return false;
		}
      

		/// <summary>
		/// Is the column required to have character values.
		/// </summary>
		/// <param name="column">Column</param>
		/// <returns>Whether column is required to have character values.</returns>
		public override bool IsColumnString(int column)
		{
			if (column < 0 || column >= GetColumnCount())
				return false;
			
			if (tableConnectedTo == null || column >= tableConnectedTo.Columns.Count)
				return false;

			System.Type columnType = tableConnectedTo.Columns[column].DataType;
			if (columnType == typeof(string))
				return true;
			
			return false;
		}

		/// <summary>
		/// Required to be defined by subclasses.
		/// This has to take two rows : row and column so that the pivot table can seed the value with the 
		/// two pivot values on the row and column and the data value inside that section.
		/// </summary>
		/// <param name="row">Row</param>
		/// <param name="column">Column</param>
		/// <returns>Whether column is required to have numeric values.</returns>
		public override bool IsColumnNumeric( int row, int column )
		{
			return this.IsColumnNumeric(column);
		}
	}
}
