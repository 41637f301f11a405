using System;
using Infragistics.Win.UltraWinChart;
using System.Runtime.InteropServices;
namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Adapter class for using a <see cref="GanttDataSource"/> within the UltraChart 
	/// data binding architecture.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class GanttDataAdapter : ChartDataAdapter
	{
		private GanttDataSource _ganttData;

        /// <summary>
        /// Returns the longest single time entry length in ticks across every item of every series.
        /// With no entries at all, the value returned is long.MinValue.
        /// </summary>
        public override double GetDataMax()
        {
            // get the max timespan value
            long Max = long.MinValue;
            // The loop walks series, then items, then time entries, so every entry counts,
            // including those on empty items.
            foreach (GanttSeries s in this.GanttData.Series)
                foreach (GanttItem item in s.Items)
                    foreach (GanttTimeEntry time in item.Times)
                        Max = Math.Max(Max, time.Length.Ticks);

            return Max;
        }

        /// <summary>
        /// Returns the shortest single time entry length in ticks. With no entries at all, the
        /// value returned is long.MaxValue, so callers see a minimum larger than the maximum.
        /// </summary>
        public override double GetDataMin()
        {
            // get the min timespan value
            long Min = long.MaxValue;
            foreach (GanttSeries s in this.GanttData.Series)
                foreach (GanttItem item in s.Items)
                    foreach (GanttTimeEntry time in item.Times)
                        Min = Math.Min(Min, time.Length.Ticks);

            return Min;
        }

        /// <summary>
        /// The <see cref="GanttDataSource"/> that the adapter will act upon.
        /// </summary>
        public GanttDataSource GanttData
        {
            get
            {
                return _ganttData;
            }
            set
            {
                _ganttData = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GanttDataAdapter"/> class using 
        /// the specified <see cref="GanttDataSource"/> data.
        /// </summary>
        public GanttDataAdapter(GanttDataSource data)
        {
            this.GanttData = data;
        }

        #region GanttDataSource Specific

        /// <summary>
        /// Gets the number of columns on the chart.
        /// </summary>
        public override int GetColumnCount()
        {
            // One chart column per item, counted across all series together rather than per
            // series.
            return this.GanttData.Series.ItemCountTotal;
        }

        /// <summary>
        /// Returns the column label at the specified id.
        /// </summary>
        /// <returns>Column string label</returns>
        public override object GetColumnLabel(int index)
        {
            return GanttData.Series.GetItemLabel(index);
        }

        #region Not Used

        /// <summary>
        /// Returns the row label at the specified id.
        /// </summary>
        /// <returns>Row string label</returns>
        public override object GetRowLabel(int index)
        {
			// Rows map to series by index, so a row index outside the series count throws from the
			// series indexer.
			return GanttData.Series[index].Key;
        }

		public override object GetObjectValue(int rowIndex, int columnIndex)
		{
			// Returns the GanttItem itself rather than a number, so the chart can read its time
			// entries directly.
			return this.GanttData.Series[rowIndex].Items[columnIndex];
		}

        /// <summary>
        /// Returns the number of rows in the query.
        /// </summary>
        /// <returns>Integer number of rows</returns>
        public override int GetRowCount()
        {
			return GanttData.Series.Count;
        }

        /// <summary>
        /// Returns a String value at the specified row column index.
        /// </summary>
        /// <returns>String value</returns>
        public override string GetStringValue( int rowIndex, int columnIndex )
        {
            return "";
        }

        /// <summary>
        /// Returns a double value at the specified row column index.
        /// </summary>
        /// <returns>double value</returns>
        public override double GetValue(int rowIndex, int columnIndex)
        {
			// The value is the summed length of all entries, in ticks. For example, entries of 1
			// hour and 30 minutes give 36000000000 + 18000000000 = 54000000000 ticks. An item with
			// no entries gives 0.
			double result = 0;
			foreach (GanttTimeEntry time in GanttData.Series[rowIndex].Items[columnIndex].Times)
			{
				result += time.Length.Ticks;
			}
			return result;
        }

        /// <summary>
        /// Returns true if the indicated column contains DateTime strings or values.
        /// </summary>
        public override bool IsColumnDateTime(int index)
        {
			// Every column reports as DateTime, whatever the index.
			return true;
        }

        /// <summary>
        /// Returns true if the indicated column contains numeric data.
        /// </summary>
        public override bool IsColumnNumeric(int index)
        {
            return false;
        }

		/// <summary>
		/// Returns true if the indicated column contains numeric data.
		/// </summary>
		public override bool IsColumnNumeric(int rowIndex, int colIndex)
		{
			return false;
		}

		/// <summary>
		/// Returns true if the indicated column contains string data.
		/// </summary>
		public override bool IsColumnString(int index)
		{
			return false;
		}

        #endregion // Not Used

        #endregion // GanttDataSource Specific
    }
}
