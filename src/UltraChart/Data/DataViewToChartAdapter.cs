#region NameSpace

using System;
using System.Data;
using System.Runtime.InteropServices;

#endregion // Using Statements

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// A class that takes a DataView and returns data formatted for the charting engine.
	/// </summary>
	[ComVisible(true)]
	public class DataViewToChartAdapter : ChartDataAdapter
	{
		private DataView dataViewConnectedTo;
		
		public DataViewToChartAdapter(System.Data.DataView connectTo)
		{
			// The view is referenced, so sorting and filtering applied to it later change the rows
			// reported here.
			this.dataViewConnectedTo = connectTo;
		}

		/// <summary>
		/// Returns the row count when there possibly is a row label. Relevant when connected to a pie chart, or finance doughnut.
		/// </summary>
		/// <returns>Returns the number of rows.</returns>
		public override int GetRowCount()
		{
			// Count is the number of rows visible through the view's filter, not the table's
			// total.
			return this.dataViewConnectedTo.Count;
		}

		/// <summary>
		/// Returns the number of columns of the table behind the view, or 0 when there is no table.
		/// </summary>
		/// <returns></returns>
		public override int GetColumnCount()
		{
			// Columns come from the underlying table, because a view has no column list of its
			// own.
			if (this.dataViewConnectedTo.Table != null)
				return this.dataViewConnectedTo.Table.Columns.Count;
			else
				return 0;
		}

		/// <summary>
		/// Gets the value for that row and column formated as a double.
		/// </summary>
		/// <param name="row">The row number.</param>
		/// <param name="column">The column number.</param>
		/// <returns></returns>
		public override double GetValue(int row, int column)
		{
			double retVal = 0;
			if (row < this.GetRowCount() && column < this.GetColumnCount() )
			{
				object val = this.dataViewConnectedTo[row][column];
				try
				{
					retVal = Convert.ToDouble(val);
				}
				catch
				{
					// Same fallback as the table adapter: parse the value's text with any number
					// style, or use 0.
					if (!Double.TryParse(val.ToString(), System.Globalization.NumberStyles.Any, null, out retVal))
					{
						retVal = 0;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// This method retrieves the value at the given row and column in an <see cref="Object">object</see>.
		/// </summary>
		/// <param name="row">The 0-based row index.</param>
		/// <param name="column">The 0-based column index.</param>
		/// <returns>An object containing the value of the row/column in the grid.</returns>
		public override object GetObjectValue(int row, int column)
		{
			object retVal = null;
			if (row < this.GetRowCount() && column < this.GetColumnCount() )
			{
				retVal = this.dataViewConnectedTo[row][column];
			}
			
			System.Data.SqlTypes.INullable objectToTest = retVal as System.Data.SqlTypes.INullable;
			if (retVal is System.DBNull || (objectToTest != null && objectToTest.IsNull))
			{
				return null;
			}
			return retVal;
		}

		/// <summary>
		/// This method returns the string value at the cell located at the row and column.
		/// </summary>
		/// <param name="row">The 0-based row index.</param>
		/// <param name="column">The 0-based column index.</param>
		/// <returns>A string representation of the data in the row/column.</returns>
		public override string GetStringValue(int row, int column)
		{
			if (this.IsColumnString(column))
			{
				// Reading through GetObjectValue turns a DBNull cell into null before the cast.
				return (string)this.GetObjectValue(row, column);
			}
			else
			{
				double val = this.GetValue(row, column);
				return val.ToString();
			}
		}

		/// <summary>
		/// This method returns the row label at the row index.
		/// </summary>
		/// <param name="row">The 0-based row to retrieve from.</param>
		/// <returns>The value of the row.</returns>
		/// <remarks>
		/// The value is returned as an <see cref="Object">object</see>.  This is done because the chart engine
		/// does check the type of every returned value.
		/// </remarks>
		public override object GetRowLabel(int row)
		{
			object label = "";
			// Unlike GetColumnCount, this dereferences Table without a null check.
			if (useRowLabel && rowLabelsColumn >=0 && rowLabelsColumn < this.dataViewConnectedTo.Table.Columns.Count)
			{
				// The cell is read before the row bounds check, so an out-of-range row throws.
				label = this.dataViewConnectedTo[row][this.rowLabelsColumn];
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
			if (column >= this.dataViewConnectedTo.Table.Columns.Count) 
			{
				return DataConstString.DemoColLabel + column.ToString();
			}
			return this.dataViewConnectedTo.Table.Columns[column].ColumnName;
		}

		/// <summary>
		/// Is the table definition valid.
		/// </summary>
		/// <returns>Whether table is valid.</returns>
		public bool IsTableDataValid()
		{
			if (dataViewConnectedTo.DesignMode)
				return false;

			if (dataViewConnectedTo.Table.Columns.Count < 2)
				return false;

			if (dataViewConnectedTo.Count < 1)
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
			if (dataViewConnectedTo == null || column >= dataViewConnectedTo.Table.Columns.Count)
				return false;
			
			Type columnType = dataViewConnectedTo.Table.Columns[column].DataType;
			// bool and other non-string, non-DateTime types count as numeric.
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
			if (dataViewConnectedTo == null || column >= dataViewConnectedTo.Table.Columns.Count)
				return false;

			System.Type columnType = dataViewConnectedTo.Table.Columns[column].DataType;
			if (columnType == typeof(DateTime))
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
			if (dataViewConnectedTo == null || column >= dataViewConnectedTo.Table.Columns.Count)
				return false;

			System.Type columnType = dataViewConnectedTo.Table.Columns[column].DataType;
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
