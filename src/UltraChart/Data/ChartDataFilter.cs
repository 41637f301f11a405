#region Using directives

using System;
using System.Collections;

using Infragistics.Shared;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources;
using System.Runtime.InteropServices;

#endregion // Using directives

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// <h2>Summary</h2>
	/// The <b>ChartDataFilter</b> is an <see cref="IChartData"/> interface implementing class that provides filtered access to another <see cref="IChartData"/> interface implementing class.  
	/// It works by associating a remote column with each local column and returning the values in the remote column without ever copying it.
	/// </summary>
	[ComVisible(true)]
	public class ChartDataFilter : ChartDataAdapter, IChartDataFilter
	{
		/// <summary>
		/// Constructs the filter based on another object that implements <see cref="IChartData"/>.
		/// </summary>
		/// <param name="connectTo"></param> 
		/// <param name="zeroAligned"></param>
		public ChartDataFilter(IChartData connectTo, bool zeroAligned)
		{
			this.connectTo = connectTo;
			this.zeroAligned = zeroAligned;
			// Capacity is only a sizing hint taken from the source's column count; no columns are
			// included until IncludeColumn is called, so the filter starts with zero columns.
			this.columns.Capacity = this.connectTo.GetColumnCount();
			// Min and max are recomputed whenever the set of included columns changes, so that
			// every change to the column list stays paired with a recalculation.
			this.calculateMinMax();
		}

		/// <summary>
		/// Constructs the filter based on another object that implements <see cref="IChartData"/>.
		/// </summary>
		/// <param name="connectTo"></param>
		public ChartDataFilter(IChartData connectTo)
		{
			this.connectTo = connectTo;
			// This overload leaves zeroAligned at its default value, unlike the two-argument
			// constructor.
			this.columns.Capacity = this.connectTo.GetColumnCount();
			this.calculateMinMax();
		}

		// public methods

		/// <summary>
		/// This method returns the raw data associated with the filter.
		/// </summary>
		public IChartData GetRawData()
		{
			return connectTo;
		}

		/// <summary>
		/// Gets the real row number associated with the row parameter.
		/// </summary>
		/// <param name="row">The row number in the filtered array.</param>
		/// <returns>The row number in the non-filtered array.</returns>
		public int GetRealRowNumber(int row)
		{
			// Rows are never filtered, only columns, so a row number in the filter is always the
			// same as the row number in the source.
			return row;
		}

		/// <summary>
		/// Gets the real column number associated with the column parameter.
		/// </summary>
		/// <param name="column">The column number in the filtered array.</param>
		/// <returns>The column number in the non-filtered array.</returns>
		public int GetRealColumnNumber(int column)
		{
			// An index outside the included list is passed through unchanged instead of failing,
			// so callers can't tell a mapped column from an unmapped one.
			if (column >= 0 && column < this.columns.Count)
				return (int)this.columns[column];

			return column;
		}

		/// <summary>
		/// Looks for the row <paramref name="row"/> in the filtered rows, returns -1 if it isn't found.
		/// </summary>
		/// <param name="row">The unfiltered row number.</param>
		/// <returns>The filtered row number maching the unfiltered row number.</returns>
		public int GetFilteredRowNumber(int row)
		{
			// When swapped, the filter's rows are the included source columns, so a source row
			// number has to be looked up in the column list.
			if (this.swapRowsAndColumns)
			{
				for (int i = 0; i < this.columns.Count; i++)
					if ((int)columns[i] == row)
						return i;
				return -1;
			}
			else
			{
				// When not swapped, rows pass through one to one, so only the bounds against the
				// source's row count are checked.
				if (row < 0 || row >= this.connectTo.GetRowCount())
					return -1;

				return row;
			}
		}

		/// <summary>
		/// Looks for the column <paramref name="column"/> in the filtered columns, returns -1 if it isn't found.
		/// </summary>
		/// <param name="column">The unfiltered column number.</param>
		/// <returns>The filtered column number matching the unfiltered column number.</returns>
		public int GetFilteredColumnNumber(int column)
		{
			// This mirrors GetFilteredRowNumber: when swapped, filter columns are source rows and
			// map one to one.
			if (this.swapRowsAndColumns)
			{
				if (column < 0 || column >= this.connectTo.GetRowCount())
					return -1;
				return column;
			}
			else
			{
				// A linear scan is used because the list holds source column numbers in ascending
				// order and is expected to be short.
				for (int i = 0; i < this.columns.Count; i++)
					if ((int)this.columns[i] == column)
						return i;
				return -1;
			}
		}

		public bool GetZeroAlignment()
		{
			return zeroAligned;
		}


		public override int GetRowCount()
		{
			// When swapped, the filter's row count is the number of included columns and its
			// column count is the source's row count.
			if (this.swapRowsAndColumns)
				return this.columns.Count;
			else
				return this.connectTo.GetRowCount();
		}

		public override int GetColumnCount()
		{
			if (this.swapRowsAndColumns)
				return this.connectTo.GetRowCount();
			else
				return this.columns.Count;
		}

		public override double GetValue(int row, int column)
		{
			// When swapped, the row index selects an included source column and the column index
			// becomes the source row. For example, with columns {2,5}, GetValue(1,3) reads source
			// (3,5).
			if (this.swapRowsAndColumns)
			   return this.connectTo.GetValue(column, (int)this.columns[row]);
			else
			   return this.connectTo.GetValue(row, (int)this.columns[column]);
		}

		/////////////////////////////////////////////////////////////////////////////
		/// <Events>
		/// ResetEvent  None
		/// </Events>
		/// <summary>
		/// Overrides <see cref="ChartCore.GetObjectValue"/>
		/// </summary>
		/// <param name="row">Specifies the row</param>
		/// <param name="column">Specifies the column</param>
		/// <returns>Returns the value at the given row and column, as an System.Object</returns>
		/////////////////////////////////////////////////////////////////////////////
		public override object GetObjectValue(int row, int column)
		{
			if (this.swapRowsAndColumns)
				return this.connectTo.GetObjectValue(column, (int)this.columns[row]);
			else
				return this.connectTo.GetObjectValue(row, (int)this.columns[column]);
		}

		/// <summary>
		/// This method returns the string value at the cell located at the row and column.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		public override string GetStringValue(int row, int column)
		{
			if (this.swapRowsAndColumns)
				return this.connectTo.GetStringValue(column, (int)this.columns[row]);
			else
				return this.connectTo.GetStringValue(row, (int)this.columns[column]);
		}

		public override Object GetRowLabel(int row)
		{
			if (this.swapRowsAndColumns)
			{
				// Override labels are indexed modulo the array length, so a short array repeats.
				// For example, with three labels, row 4 gets label 1. An empty array would divide
				// by zero.
				if (this.columnLabelArray != null)
					return this.columnLabelArray[row%this.columnLabelArray.Length];
				else
					return this.connectTo.GetColumnLabel((int)this.columns[row]);
			}
			else
			{
				if (this.rowLabelArray != null)
					return this.rowLabelArray[row%this.rowLabelArray.Length];
				else
					return this.connectTo.GetRowLabel(row);
			}
		}

		public override Object GetColumnLabel(int column)
		{
			if (this.swapRowsAndColumns)
			{
				// When swapped, row-label overrides label the columns, because filter columns are
				// source rows.
				if (this.rowLabelArray != null)
					return this.rowLabelArray[column%this.rowLabelArray.Length];
				else
					return this.connectTo.GetRowLabel(column);
			}
			else
			{
				if (this.columnLabelArray != null)
				{
					return this.columnLabelArray[column%this.columnLabelArray.Length];
				}
				else
				{
					Object val = this.connectTo.GetColumnLabel((int)this.columns[column]);
					return val;
				}
			}
		}

		public override bool IsColumnNumeric(int column)
		{
			// This single-argument overload always maps through the column list, even when
			// swapped, unlike the two-argument overload below.
			return this.connectTo.IsColumnNumeric((int)this.columns[column]);
		}

		public override bool IsColumnNumeric(int row, int column)
		{
			if (this.swapRowsAndColumns)
				return this.connectTo.IsColumnNumeric((int)this.columns[row]);
			else
				return this.connectTo.IsColumnNumeric((int)this.columns[column]);
		}

		public override bool IsColumnDateTime(int column)
		{
			return this.connectTo.IsColumnDateTime((int)this.columns[column]);
		}
      

		public override bool IsColumnString(int column)
		{
			return this.connectTo.IsColumnString((int)this.columns[column]);
		}
		

		/// <summary>
		/// This method gets whether rows and columns are swapped.
		/// </summary>
		/// <returns></returns>
		public bool GetSwapRowsAndColumns()
		{
			return this.swapRowsAndColumns;
		}

		/// <summary>
		/// This method determines whether the filter swaps the roles of rows and columns.  
		/// </summary>
		/// <param name="swap">If true then the rows and columns are reversed.</param>
		/// <remarks>
		/// When roles are swapped, the a "Column Number" in your IChartData capable object
		/// will be interpreted as a "Row Number"; and likewise, a "Row Number" in your 
		/// IChartData capable object will be interpreted as a "Column Number".
		/// As a result, calls to the GetValue(row, column) method will actually call your 
		/// IChartData capable objects GetValue(column, row) instead.
		/// 
		/// This effectively gives you a way to work with the data without "manually" 
		/// building a swapped copy where the roles of rows and columns are reversed.
		/// </remarks>
		public void SetSwapRowsAndColumns(bool swap)
		{
			// Min and max are not marked stale here, unlike ChartDemoData.SetSwapRowsAndColumns.
			this.swapRowsAndColumns = swap;
		}


		/// <summary>
		/// This method resets the list of columns included.  If no call are made to IncludeColumn, no columns are included.
		/// </summary>
		public void ResetColumnList()
		{
			// After clearing, the filter has zero columns until IncludeColumn adds some back.
			this.columns.Clear();
		}


		/// <summary>
		/// This method allows you to tell the data filter to consider a specific column in your data source and treat it as a column in the filter.
		/// </summary>
		/// <param name="realColumnNum">The number of a column in the underlying IChartData capable object.</param>
		/// <param name="include">If true, the column will be included in the filter, otherwise it will be "hidden" from the filter.</param>
		public void IncludeColumn(int realColumnNum, bool include)
		{
			// The list is kept sorted ascending with no duplicates. insertIndex is where to insert
			// when including, or where to remove when excluding.
			int insertIndex = -1;

			for (int i = 0; i < this.columns.Count; i++)
			{
				if ((int)this.columns[i] == realColumnNum)
				{
					// If the column is already present, excluding removes it at i, and including
					// is a no-op because there must be no duplicates.
					if (!include)
						insertIndex = i;
					else
						return;
					break;
				}
				else if ((int)this.columns[i] > realColumnNum)
				{
					if (include)
					{
						insertIndex = i;
					}
					if (include || insertIndex != -1)
						break;
					else
						return;
				}
			}
			// A non-negative index means either an insert inside the list or a removal of an
			// existing entry. Both change the columns, so min and max are recomputed.
			if (insertIndex >= 0)
			{
				if (include)
				{
					this.columns.Insert(insertIndex, realColumnNum);
					this.calculateMinMax();
				}
				else
				{
					this.columns.RemoveAt(insertIndex);
					this.calculateMinMax();
				}
			}
			else
			{
                // The loop ended without finding a larger value, so a new column goes at the end,
                // which keeps the list sorted.
                if (include)
                {
                    if (insertIndex == -1)
                    {
                        this.columns.Add(realColumnNum);
                        this.calculateMinMax();
                    }
                    else
                    {
                        this.columns.Insert(insertIndex, realColumnNum);
                        this.calculateMinMax();
                    }
                }
			}
		}

		/// <summary>
		/// This method determines whether a particular column in your underlying data source is
		/// included in the filter or not.
		/// </summary>
		/// <param name="realColumnNum">The number of a column in your data source</param>
		/// <returns>True if the column is included in the filter, otherwise, false.</returns>
		public bool IsColumnIncluded(int realColumnNum)
		{
			// Stops early at the first larger value; this relies on the ascending order that
			// IncludeColumn maintains.
			for (int i = 0; i < this.columns.Count; i++)
				if ((int)this.columns[i] == realColumnNum)
					return true;
				else if ((int)this.columns[i] > realColumnNum)
					return false;
			return false;
		}


		/// <summary>
		/// This method overrides the row label values for the IChartData.
		/// </summary>
		/// <param name="labels"></param>
		public void SetRowLabels(string[] labels)
		{
			this.rowLabelArray = labels;
		}

		/// <summary>
		/// This method gets the row label array.
		/// </summary>
		/// <returns></returns>
		public string[] GetRowLabels()
		{
			return this.rowLabelArray;
		}


		/// <summary>
		/// This method overrides the column label values for the IChartData.
		/// </summary>
		/// <param name="labels"></param>
		public void SetColumnLabels(string[] labels)
		{
			this.columnLabelArray = labels;
		}

		/// <summary>
		/// This method sets the column of the underlying data that holds the row labels.
		/// </summary>
		/// <param name="column">The column to use for the row labels.</param>
		public void SetRowLabelsColumn(int column)
		{
			// Out-of-range column numbers are ignored and the previous row-label column is kept.
			if (column >= 0 && column < this.connectTo.GetColumnCount())
				this.rowLabelsColumn = column;
		}

		#region Properties
		#endregion // Properties

		#region Private Methods
		#endregion // Private Methods

		#region Private Members

		// The chart data this object is connected to.
		private IChartData connectTo;

		// This is the list of columns in the currently connected table.
		private ArrayList columns = new ArrayList();

		// Whether rows and columns are swapped.
		private bool swapRowsAndColumns;

		// The list of row labels to override.
		protected string[] rowLabelArray;

		// The list of column labels to override.
		protected string[] columnLabelArray;
		#endregion // Private Members
	}
}
