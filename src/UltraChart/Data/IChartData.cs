namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Abstract Interface to the IDataModel.  
	/// Implements three very high level methods.
	/// <list type="bullet">
	///		<item>
	///			<description>Parsing
	///			</description>
	///		</item>
	///		<item>
	///			<description>Transposition
	///			</description>
	///		</item>
	///		<item>
	///			<description>Reporting to Do List
	///			</description>
	///		</item>
	/// </list>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IChartData
	{
		/// <summary>
		/// Returns the total number of series rows.
		/// </summary>
		int GetRowCount();

		/// <summary>
		/// Returns the total number of columns.
		/// </summary>
		int GetColumnCount();

		/// <summary>
		/// Returns the maximum numeric value in the entire data source.
		/// </summary>
		/// <returns>The maximum value.</returns>
		double GetDataMax();

		/// <summary>
		/// Returns the minimum numeric value in the entire data source.
		/// </summary>
		/// <returns>The mainimum value.</returns>
		double GetDataMin();

		/// <summary>
		/// Returns the numeric value at the specified row and column.
		/// </summary>
		/// <param name="row">The row to access.</param>
		/// <param name="column">The column to access.</param>
		/// <returns>The numeric value at the specified location.</returns>
		double GetValue(int row, int column);

		/// <summary>
		/// Returns the string value at the specified row and column.
		/// </summary>
		/// <param name="row">The row to access.</param>
		/// <param name="column">The column to access.</param>
		/// <returns>The string value at the specified location.</returns>
		string GetStringValue(int row, int column);

		/// <summary>
		/// Returns the object value at the specified row and column.
		/// </summary>
		/// <param name="row">The row to access.</param>
		/// <param name="column">The column to access.</param>
		/// <returns>The object value at the specified location.</returns>
		object GetObjectValue(int row, int column); 

		/// <summary>
		/// Returns the value of the row at the specified row.
		/// </summary>
		/// <param name="row">The row to return the label.</param>
		/// <returns>The object label for the corresponding row.</returns>
		object GetRowLabel(int row);
		/// <summary>
		/// Returns the label of the specified column.
		/// </summary>
		/// <param name="column">The column to return the label.</param>
		/// <returns>The object label for the corresponding column.</returns>
		object GetColumnLabel(int column);

		/// <summary>
		/// Chooses which data column supplies the row labels; this takes effect only while
		/// SetUseRowLabels is true.
		/// </summary>
		void SetRowLabelsColumn(int column);
		int GetRowLabelsColumn();

		void SetUseRowLabels(bool use);
		bool GetUseRowLabels();

		/// <summary>
		/// Per-column and per-row bounds, used when each series is scaled on its own.
		/// </summary>
		double GetDataMaxColumn(int column);
		double GetDataMinColumn(int column);
		double GetDataMaxRow(int row);
		double GetDataMinRow(int row);

		/// <summary>
		/// Three checks on the column type; callers choose how to read values, such as GetValue or
		/// GetStringValue, from their results.
		/// </summary>
		bool IsColumnNumeric(int column);
		bool IsColumnDateTime(int column);
		bool IsColumnString(int column);

		/// <summary>
		/// Determines whether the value at the specified
		/// position is numeric.
		/// </summary>
		/// <param name="row">Row of the value to check.</param>
		/// <param name="column">Column of the value to check</param>
		/// <returns><B>true</B> if the value at the specified
		/// position is numeric, otherwise <B>false</B>.</returns>
		bool IsColumnNumeric(int row, int column);
	}
}
