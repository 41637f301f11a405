namespace Infragistics.UltraChart.Data
{
	using System;
	using System.Collections;
	
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// A object implementing the <see cref="Infragistics.UltraChart.Data.IChartDataAdapter"/> that transforms an object implementing the IList interface into a format usable by the charting engine.
	/// </summary>
	/// <remarks>
	/// <para class="body">Use this adapter to transform an object implementing the IList interface so that it can be used as the DataSource of a chart. Each list item becomes one row of a single column.</para>
	/// </remarks>
	[ComVisible(true)]
	public class IListToChartAdapter : ChartDataAdapter
	{
		/// <summary>
		/// The list is held by reference, so later changes to it show through every call.
		/// </summary>
		private IList connectedTo;

		/// <summary>
		/// Creates a new instance of the IListToChartAdapter class.
		/// </summary>
		/// <param name="list">An object that implements the IList interface.</param>
		public IListToChartAdapter(IList list)
		{
			this.connectedTo = list;
		}

		/// <summary>
		/// Returns the number of rows the underlying object returns.
		/// </summary>
		/// <returns>An integer indicating the total number of rows the underlying object returns.</returns>
		public override int GetRowCount()
		{
			return this.connectedTo.Count;
		}
		
		/// <summary>
		/// Returns the number of columns the underlying object returns.
		/// </summary>
		/// <returns>An integer indicating the total number of columns the underlying object returns.</returns>
		public override int GetColumnCount()
		{
			// Always exactly one column; the column argument is ignored by every accessor.
			return 1;
		}
		
		/// <summary>
		/// Returns a numeric value for the specified cell in the underlying object.
		/// </summary>
		/// <param name="row">The row of the item whose value is required.</param>
		/// <param name="column">The column of the item whose value is required.</param>
		/// <returns>A double value at the specified row and column.</returns>
		public override double GetValue(int row, int column)
		{
			// Only the upper bound is checked; a negative row throws from the list indexer.
			if (row < this.GetRowCount())
			{
				return Convert.ToDouble(this.connectedTo[row]);
			}
			else 
			{
				return 0.0;
			}
		}

		/// <summary>
		/// Returns an object for the specified cell in the underlying object.
		/// </summary>
		/// <param name="row">The row of the item whose value is required.</param>
		/// <param name="column">The column of the item whose value is required.</param>
		/// <returns>An object at the specified row and column.</returns>
		public override object GetObjectValue(int row, int column)
		{
			if (row < this.GetRowCount())
			{
				return this.connectedTo[row];
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Returns a string representation for the specified cell in the underlying object.
		/// </summary>
		/// <param name="row">The row of the item whose value is required.</param>
		/// <param name="column">The column of the item whose value is required.</param>
		/// <returns>A string representation of the object at the specified row and column.</returns>
		/// <exception cref="NullReferenceException">A null reference is encountered.</exception>
		public override string GetStringValue(int row, int column)
		{
			// A null item or out-of-range row makes GetObjectValue return null, and this call then
			// throws.
			return this.GetObjectValue(row, column).ToString();
		}

		/// <summary>
		/// Returns an object that represents the label of the specified row.
		/// </summary>
		/// <param name="row">The row of the label being required.</param>
		/// <returns>An object representing a row label at the specified index.</returns>
		/// <remarks>
		/// This method uses the demo row label followed by the index value to define the row label.
		/// </remarks>
		public override object GetRowLabel(int row)
		{
			// For row 3 the label is the demo row label followed by 3.
			return DataConstString.DemoRowLabel + row;
		}

		/// <summary>
		/// Returns the label of the specified column.
		/// </summary>
		/// <param name="column">The column of the label being required.</param>
		/// <returns>A column label object.</returns>
		/// <remarks>
		/// This method uses the demo column label followed by the index value to define the column label.
		/// </remarks>
		public override object GetColumnLabel(int column)
		{
			return DataConstString.DemoColLabel + column;
		}
		
		/// <summary>
		/// Determines whether the given column represents numeric data in underlying object.
		/// </summary>
		/// <param name="column">The column to analyze.</param>
		/// <returns>True if the column contains strictly numeric data.</returns>
		public override bool IsColumnNumeric(int column) 
		{
			// Looks only at the first item; an empty list or a null first item throws, and types
			// other than double, float and int count as non-numeric.
			if ((GetObjectValue(0,column).GetType() == typeof(double)) ||
				(GetObjectValue(0,column).GetType() == typeof(float)) || 
				(GetObjectValue(0,column).GetType() == typeof(int))) 
				return true;
			else
				return false;
		}

		/// <summary>
		/// Determines whether the given column represents datetime data in underlying object.
		/// </summary>
		/// <param name="column">The column to analyze.</param>
		/// <returns>True if the column contains strictly DateTime data.</returns>
		public override bool IsColumnDateTime(int column)
		{
			if (GetObjectValue(0,column).GetType() == typeof(System.DateTime))
				return true;
			return false;
		}
		
		/// <summary>
		/// Determines whether the given column represents strings in underlying object.
		/// </summary>		
		/// <param name="column">The column to analyze.</param>
		/// <returns>True if the column contains strictly string data.</returns>
		public override bool IsColumnString(int column)
		{
			if (GetObjectValue(0,column).GetType() == typeof(System.String))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Indicates if the given item is numeric.
		/// </summary>
		/// <param name="row">The row of the item to analyze.</param>
		/// <param name="column">The column of the item to analyze.</param>
		/// <returns>True if the item at the specified row and column is numeric.</returns>
		public override bool IsColumnNumeric(int row, int column) 
		{
			// Counts the same types as the column check: double, float and int.
			if ((GetObjectValue(row,column).GetType() == typeof(double)) ||
				(GetObjectValue(row,column).GetType() == typeof(float)) || 
				(GetObjectValue(row,column).GetType() == typeof(int)))
				return true;
			return false;
		}
	}
}
