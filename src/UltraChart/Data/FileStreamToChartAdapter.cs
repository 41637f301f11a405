#region Using Directives

using System;
using System.IO;
using System.Data;
using System.Runtime.InteropServices;
using System.Globalization;

#endregion

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// This class uses a StreamReader to connect to the data table.
	/// </summary>
	[ComVisible(true)]
	public class FileStreamToChartAdapter : ChartDataAdapter, IDisposable
	{
		#region Members

		/// <summary>
		/// Provides access to the connected to DataTable.
		/// </summary>
		private DataTable tableConnectedTo;
		/// <summary>
		/// Provides access to the connected to StreamReader
		/// </summary>
		private StreamReader reader;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connectTo">The StreamReader connection.</param>
		public FileStreamToChartAdapter(StreamReader connectTo)
		{
			reader = connectTo;

			tableConnectedTo = new DataTable();
			// The invariant culture keeps type conversion of the file's text independent of the
			// machine's locale.
			tableConnectedTo.Locale = CultureInfo.InvariantCulture;

			//Fill the table when connecting...
			FillTable();
		}

		#endregion

		#region Disposing

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Only the table is disposed. The StreamReader is left to whoever passed it in.
			if(disposing && tableConnectedTo != null)
			{
				this.tableConnectedTo.Dispose();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Calls CreateTable to set the columns and then FillData to populate the table.
		/// </summary>
		private void FillTable()
		{
			//Create the table first...
			CreateTable();

			//Fill the created table...
			FillData();
		}
		
		/// <summary>
		/// Creates a table when one isn't created.
		/// Assumes that the first row will split on ',', '\t' and ' '.
		/// Assumes that first row has the column name / datatype combination information
		/// with the column name and the datatype separated by a '.' such as
		/// Open.double and High.decimal.
		/// </summary>
		private void CreateTable()
		{
			string line = reader.ReadLine();

			// Spaces also separate the header, so a column name cannot contain a space. Empty
			// chunks from two delimiters in a row, or from a trailing delimiter, are dropped.
			string[] chunks = line.Split(new char[]{' ', ',', '\t'}, StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<chunks.Length; i++)
			{
				// Each chunk must look like Name.type. For "Open.double" that gives
				// ["Open","double"]. A chunk without a '.' throws IndexOutOfRangeException. A
				// chunk with an unrecognized type name adds no column, which shifts every later
				// value in the data rows.
				string[] seperateTypeFromColumnName = chunks[i].Split(new char[]{'.'});

				// Type names are compared case-sensitively, so "Int" is not recognized.
				if(seperateTypeFromColumnName[1].Equals("int"))
				{
					tableConnectedTo.Columns.Add(seperateTypeFromColumnName[0], typeof(int));
				}
				else if(seperateTypeFromColumnName[1].Equals("string"))
				{
					tableConnectedTo.Columns.Add(seperateTypeFromColumnName[0], typeof(string));
				}
				else if(seperateTypeFromColumnName[1].Equals("byte"))
				{
					tableConnectedTo.Columns.Add(seperateTypeFromColumnName[0], typeof(byte));
				}
				else if(seperateTypeFromColumnName[1].Equals("decimal"))
				{
					tableConnectedTo.Columns.Add(seperateTypeFromColumnName[0], typeof(decimal));
				}
				else if(seperateTypeFromColumnName[1].Equals("float"))
				{
					tableConnectedTo.Columns.Add(seperateTypeFromColumnName[0], typeof(float));
				}
				else if(seperateTypeFromColumnName[1].Equals("double"))
				{
					tableConnectedTo.Columns.Add(seperateTypeFromColumnName[0], typeof(double));
				}
				else if(seperateTypeFromColumnName[1].Equals("date"))
				{
					tableConnectedTo.Columns.Add(seperateTypeFromColumnName[0], typeof(DateTime));
				}
			}
		}

		/// <summary>
		/// Fills the data table.
		/// Splits on '\t' and ','.
		/// </summary>
		private void FillData()
		{
			while(reader.Peek() != -1)
			{
				string line = reader.ReadLine();
				// Data lines do not split on spaces, unlike the header. This lets string values
				// contain spaces, but a line laid out with spaces lands in one field.
				string[] elements = line.Split(new char[]{'\t', ','});

                System.Data.DataRow row = tableConnectedTo.NewRow();

				// The strings are converted to the column types. A line with more fields than
				// columns, or an unparsable value, throws and ends the load. Fewer fields leave
				// the remaining cells at their defaults.
				row.ItemArray = elements;

				tableConnectedTo.Rows.Add(row);
			}
			//now that the reader has reached the end, let's go back to the beginning
			//so that other methods on this same object can continue to peak at the
			//stream, and let the methods that act on the data table use it.
			reader.BaseStream.Seek(0L, SeekOrigin.Begin);
		}

		/// <summary>
		/// Gets the number of rows in the DataTable.
		/// </summary>
		/// <returns>The count of all rows in the DataTable as an int.</returns>
		public override int GetRowCount()
		{
			return tableConnectedTo.Rows.Count;
		}

		/// <summary>
		/// Gets the number of columns in the DataTable.
		/// </summary>
		/// <returns>The count of all columns in the DataTable as an int.</returns>
		public override int GetColumnCount()
		{
			return tableConnectedTo.Columns.Count;
		}

		/// <summary>
		/// Gets the value in the specified cell as a double.
		/// </summary>
		/// <param name="row">Row index.</param>
		/// <param name="column">Column index.</param>
		/// <returns>The value in the specified cell as a double.</returns>
		public override double GetValue(int row, int column)
		{
			double value = 0d;

			// Negative indices are not checked and will throw. An index past the end returns 0.
			if(row < this.GetRowCount() &&
				column < this.GetColumnCount())
			{
				object cellValue = tableConnectedTo.Rows[row][column];

				try
				{
					value = Convert.ToDouble(cellValue);
				}
				catch(Exception e)
				{
					// A conversion failure, such as text or a DBNull cell, makes the value 0
					// instead of throwing.
					e.ToString();
				}
			}

			return value;
		}

		/// <summary>
		/// Gets the value in the specified cell as an object.
		/// </summary>
		/// <param name="row">Row index.</param>
		/// <param name="column">Column index.</param>
		/// <returns>The value in the specified cell as an object.</returns>
		public override object GetObjectValue(int row, int column)
		{
			object value = null;

			if(row < this.GetRowCount() &&
				column < this.GetColumnCount())
			{
				value = tableConnectedTo.Rows[row][column];
			}

			return value;
		}

		/// <summary>
		/// Gets the value in the specified cell as a string.
		/// </summary>
		/// <param name="row">Row index.</param>
		/// <param name="column">Column index.</param>
		/// <returns>The value in the specified cell as a string.</returns>
		public override string GetStringValue(int row, int column)
		{
			if(IsColumnString(column))
			{
				// A DBNull cell is returned as an empty string.
				// There is no range check here, unlike GetValue.
				return Convert.ToString(tableConnectedTo.Rows[row][column], CultureInfo.InvariantCulture);
			}
			else
			{
				// A date column also takes this path and is converted to a double, which falls
				// back to 0.
				double value = this.GetValue(row, column);

				//^^ Influenced by the IsColumnString call first, so don't convert to anything but to string.

				return value.ToString();
			}
		}

		/// <summary>
		/// Gets the label that should be assigned to a row.
		/// </summary>
		/// <param name="row">The row to get the label of.</param>
		/// <returns>The row label.</returns>
		public override object GetRowLabel(int row)
		{
			object value = null;

			// The label column must be in range. Otherwise the label is built from DemoRowLabel
			// and the row number.
			if(useRowLabel && (this.rowLabelsColumn >= 0) && (this.rowLabelsColumn < tableConnectedTo.Columns.Count))
			{
				if(row >= GetRowCount() || rowLabelsColumn >= GetColumnCount())
				{
					value = DataConstString.DemoRowLabel + row.ToString();
				}
				else
				{
					value = tableConnectedTo.Rows[row][rowLabelsColumn];
				}
			}
			else
			{
				value = DataConstString.DemoRowLabel + row.ToString();
			}

			return value;
		}

		/// <summary>
		/// Gets the label from a column.
		/// </summary>
		/// <param name="column">The column to get the label of.</param>
		/// <returns>The column label.</returns>
		public override object GetColumnLabel(int column)
		{
			// if row/col is greater then the existing table, create a demo value
			if(column >= tableConnectedTo.Columns.Count)
				return DataConstString.DemoColLabel + column.ToString();

			// otherwise return the real value
			return tableConnectedTo.Columns[column].ColumnName;
		}

		/// <summary>
		/// Checks the validity of the DataTable.
		/// </summary>
		/// <returns> A bool, true for valid, false for invalid. </returns>
		public bool IsTableDataValid()
		{
			// A table in design mode never counts as valid.
			if(tableConnectedTo.DesignMode)
				return false;

			// A valid table needs at least two columns, typically a label and a value, and at
			// least one data row.
			if(tableConnectedTo.Columns.Count < 2)
				return false;

			if(tableConnectedTo.Rows.Count < 1)
				return false;

			return true;
		}

		/// <summary>
		/// Checks to see if the column is a numeric data type column.
		/// </summary>
		/// <param name="column">The column to check.</param>
		/// <returns>Returns true if the column is numeric, false if it is not.</returns>
		public override bool IsColumnNumeric(int column)
		{
			if(tableConnectedTo == null || column >= tableConnectedTo.Columns.Count)
				return false;

			// get column datatype
			Type colType = tableConnectedTo.Columns[column].DataType;
			// if column datatype is string or date
			if(colType==typeof(string) || colType==typeof(DateTime))
				return false;
			// otherwise return true for numeric
			return true;
		}

		/// <summary>
		/// Checks to see if the column is a DateTime data type column.
		/// </summary>
		/// <param name="column">The column to check.</param>
		/// <returns>Returns true if the column is DateTime, false if it is not.</returns>
		public override bool IsColumnDateTime(int column)
		{
			if(tableConnectedTo == null || column >= tableConnectedTo.Columns.Count)
				return false;

			// get column datatype
			Type colType = tableConnectedTo.Columns[column].DataType;
			// if column datatype is DateTime
			if(colType==typeof(DateTime))
				return true;
			return false;
		}

		/// <summary>
		/// Checks to see if the column is a string data type column.
		/// </summary>
		/// <param name="column">The column to check.</param>
		/// <returns>Returns true if the column is a string, false if it is not.</returns>
		public override bool IsColumnString(int column)
		{
			if(tableConnectedTo == null || column >= tableConnectedTo.Columns.Count)
				return false;

			// get column datatype
			Type colType = tableConnectedTo.Columns[column].DataType;
			// if column datatype is string
			if(colType==typeof(string))
				return true;
			return false;
		}

		/// <summary>
		/// Checks to see if the column is a numeric data type column.
		/// </summary>
		/// <param name="row">The row to check the column in, maybe row influenced.</param>
		/// <param name="column">The column to check.</param>
		/// <returns>Returns true if the column is numeric, false if it is not.</returns>
		public override bool IsColumnNumeric(int row, int column)
		{
			// Numeric status comes only from the column type, so the row is ignored.
			return IsColumnNumeric(column);
		}

		#endregion Methods
	}
}
