using System;
using System.Data;
using System.Runtime.InteropServices;
namespace Infragistics.UltraChart.Data
{
    /// <summary>
    /// Mapping layer between an array of arrays and the chart. 
    /// </summary>
    [ComVisible(true)]
    public class ArrayToChartAdapter2 : ChartDataAdapter
    {
        /// <summary>
        /// A member level reference to the array passed in during instantiation.
        /// </summary>
        private object[] arrayConnectedTo;

        /// <summary>
        /// Instatiates a new instance of the ArrayToChartAdapter2 class.
        /// </summary>
        /// <param name="connectTo">
        /// An array of arrays used to connect to <see cref="ChartDataAdapter"/>.
        /// </param>
        public ArrayToChartAdapter2(object[] connectTo)
        {
            this.arrayConnectedTo = connectTo;
        }

        /// <summary>
        /// Returns the number of rows based on the array passed in via the constructor.
        /// </summary>
        /// <returns>The row count of the <see cref="Array"/> assigned to the adapter (defaults to 0).</returns>
        public override int GetRowCount()
        {
            if (this.arrayConnectedTo != null)
            {
                return this.arrayConnectedTo.Length;
            }
            return 0;
        }

        /// <summary>
        /// Returns the number of columns based on the array passed in via the constructor.
        /// </summary>
        /// <returns>The column count of the <see cref="Array"/> assigned to the adapter (defaults to 0)</returns>
        public override int GetColumnCount()
        {
            // Column count is taken from the first inner array only; shorter later rows can throw
            // on access.
            if (this.arrayConnectedTo != null && this.GetRowCount() > 0)
            {
                return ((Array)this.arrayConnectedTo[0]).Length;
            }
            return 0;
        }

        /// <summary>
        /// Zero based retrieval of a numerical value using 2D based indexing.
        /// </summary>
        /// <param name="row">The row of the 2D array.</param>
        /// <param name="column">The column of the 2D array.</param>
        /// <returns>The <see cref="double"/> value of the data point within the 2D array, or 0 if it cannot be converted.</returns>
        public override double GetValue(int row, int column)
        {
            try
            {
                // Failed conversions are swallowed and read as 0, so non-numeric cells still add 0
                // to the range.
                double d = Convert.ToDouble(this.GetObjectValue(row, column));
                return d;
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Zero based retrieval of an object using 2D based indexing.
        /// </summary>
        /// <param name="row">The row of the 2D array.</param>
        /// <param name="column">The column of the 2D array.</param>
        /// <returns>The <see cref="object"/> value of the data point within the 2D array.</returns>
        public override object GetObjectValue(int row, int column)
        {
            // The bounds test uses >=, so column == count or row == count passes and throws from
            // the array access; negative indexes are not checked.
            if (this.arrayConnectedTo != null && this.GetColumnCount() >= column && this.GetRowCount() >= row)
            {
                return ((Array)this.arrayConnectedTo[row]).GetValue(column);
            }
            return null;
        }

        /// <summary>
        /// Uses the <see cref="GetValue"/> method to return a string value of the element at: rowIndex, columnIndex.
        /// </summary>
        /// <param name="row">The row of the 2D array.</param>
        /// <param name="column">The column of the 2D array.</param>
        /// <returns>The string value of the data point within the 1D or 2D array.</returns>
        public override string GetStringValue(int row, int column)
        {
            object obj = this.GetObjectValue(row, column);
            if (obj is string)
            {
                return (string)obj;
            }
            double val = this.GetValue(row, column);
            // String cells are returned as they are; other values come through GetValue.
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
        public override object GetRowLabel(int row) {
            if(this.useRowLabel && this.rowLabelsColumn >= 0) {
                return GetStringValue(row,this.rowLabelsColumn);
            }
            return DataConstString.DemoRowLabel + row;
        }

        /// <summary>
        /// Returns a preset label of <see cref="DataConstString.DemoColLabel"/> + <paramref name="column"/>.
        /// </summary>
        /// <param name="column">The column to get the label from.</param>
        /// <returns>The preset label of the column.</returns>
        public override object GetColumnLabel(int column) {
            return DataConstString.DemoColLabel + column;
        }

        /// <summary>
        /// Checks whether the first value in the column is of a numeric type. 
        /// </summary>
        /// <param name="column">The column of the 2D array.</param>
        /// <returns>A boolean value indicating if the column of the 2D array contains numeric values.</returns>
        public override bool IsColumnNumeric(int column)
        {
            // Judged from row 0 only; throws when there are no rows. Types such as uint or sbyte
            // count as non-numeric.
            object obj = this.GetObjectValue(0, column);
            return obj is double || obj is float || obj is int || obj is long || obj is decimal || obj is short || obj is byte;
        }

        /// <summary>
        /// Checks whether the first value in the column is a <see cref="DateTime"/>.
        /// </summary>
        /// <param name="column">The column of the 2D array.</param>
        /// <returns>True if the first value in the column is a <see cref="DateTime"/>.</returns>
        public override bool IsColumnDateTime(int column)
        {
            object obj = this.GetObjectValue(0, column);
            return obj is DateTime;
        }

		/// <summary>
		/// Checks whether the first value in the column is a string.
		/// </summary>
		/// <param name="column">The column of the 2D array.</param>
		/// <returns>True if the first value in the column is a string.</returns>
		public override bool IsColumnString(int column)
        {
            object obj = this.GetObjectValue(0, column);
            return obj is string;
		}

		/// <summary>
		/// Whether the values in the given column can be treated as numbers.
		/// </summary>
		/// <param name="row">Row in table.  0 is top.
		/// </param>
		/// <param name="column">Column in table. 0 is left.
		/// </param>
		public override bool IsColumnNumeric(int row, int column) { return IsColumnNumeric(column); }

    }
}
