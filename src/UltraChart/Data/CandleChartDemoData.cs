using System;
using System.Runtime.InteropServices;
namespace Infragistics.UltraChart.Data
{
    /// <summary>
    /// CandleChart Demo Data.
    /// </summary>
    [ComVisible(true)]
    public class CandleChartDemoData : ChartDataAdapter, IChartData
    {
        #region	Member Variables

        /// <summary>
        /// MaxData and MinData are set to ±50 but never read by the code shown; the range actually
        /// used comes from dataMax and dataMin.
        /// </summary>
        public double MaxData;
        public double MinData;
        public string[] columnLabels;

        #region	Private Member Variables

        private object[,] data;

        #endregion	Private Member Variables

        #endregion	Member Variables

        #region	Constructors

        public CandleChartDemoData(bool zeroAligned)
        {
            MaxData = 50;
            MinData = -50;
            this.columnLabels = new string[]
				{
					"Date",
					"Open",
					"High",
					"Low",
					"Close",
					"Volume",
					"Adj. Close"
					}

            ;
            this.zeroAligned = zeroAligned;
            setData();
            // Overall range is High column maximum down to Low column minimum, e.g. 9.4 down to
            // 5.7 without zero alignment; with it the minimum becomes 0.
            dataMax = GetDataMaxColumn(2);
            dataMin = GetDataMinColumn(3);
        }

        /// <summary>
        /// Zero alignment keeps its default of true here.
        /// </summary>
        public CandleChartDemoData()
        {
            MaxData = 50;
            MinData = -50;
            this.columnLabels = new string[]
				{
					"Date",
					"Open",
					"High",
					"Low",
					"Close",
					"Volume",
					"Adj. Close"
					}

            ;
            setData();
            dataMax = GetDataMaxColumn(2);
            dataMin = GetDataMinColumn(3);
        }

        #endregion	Constructors

        private void setData()
        {
            // Rows have six values while columnLabels lists seven names; GetColumnCount reports
            // six, so the last label is never requested.
            this.data = new object[,]
						{
							{new System.DateTime(2,1,21),8.0d,8.34d,8.0d,8.25d,62300d},
							{new System.DateTime(2,1,14),8.34d,8.42d,7.88d,7.92d,94900d},
							{new System.DateTime(2,1,7),8.5d,8.98d,8.35d,8.37d,103100d},
							{new System.DateTime(1,12,31),8.85d,8.89d,8.11d,8.49d,146100d},
							{new System.DateTime(1,12,24),9.2d,9.2d,8.64d,8.95d,51200d},
							{new System.DateTime(1,12,17),7.95d,9.4d,7.8d,9.4d,183000d},
							{new System.DateTime(1,12,10),7.4d,8.0d,7.3d,7.91d,135500d},
							{new System.DateTime(1,12,3),6.49d,7.35d,6.01d,7.34d,213000d},
							{new System.DateTime(1,11,26),7.25d,7.35d,6.43d,6.58d,257500d},
							{new System.DateTime(1,11,19),7.12d,7.5d,6.75d,7.15d,58500d},
							{new System.DateTime(1,11,12),7.7d,7.95d,6.83d,7.02d,84600d},
							{new System.DateTime(1,11,5),7.55d,7.88d,6.85d,7.8d,79000d},
							{new System.DateTime(1,10,29),8.14d,8.4d,7.1d,7.55d,92800d},
							{new System.DateTime(1,10,22),7.6d,8.4d,7.5d,8.04d,90300d},
							{new System.DateTime(1,10,15),7.85d,7.88d,7.1d,7.5d,81900d},
							{new System.DateTime(1,10,8),7.45d,8.0d,7.15d,7.95d,151800d},
							{new System.DateTime(1,10,1),5.95d,7.45d,5.7d,7.45d,118500d},
						}

            ;

            // Replaces the literal dates with today plus i days, so row labels change with the run
            // date and rise down the table.
            for (int i = 0; i < this.data.GetLength(0); i++)
            {
                this.data[i, 0] = System.DateTime.Now.Add(new TimeSpan(i, 0, 0, 0));
            }
        }

		/// <summary>
		/// Whether the value at the given row and column can be treated as a number.
		/// </summary>
		/// <param name="row">Row in table.  0 is top.
		/// </param>
		/// <param name="column">Column in table. 0 is left.
		/// </param>
		public override bool IsColumnNumeric(int row, int column)
        {
            bool b = false;

            // Cells are checked by runtime type, so the DateTime column is excluded from min/max
            // without relying on IsColumnNumeric(int).
            if (this.data[row, column] is int ||
                this.data[row, column] is double ||
                this.data[row, column] is float ||
                this.data[row, column] is Int64)
                b = true;

            return b;
        }

		#region	IChartData Members

		/// <summary> Gets the number of rows in the data.
		/// </summary>
		/// <returns> the number of rows in the data.
		/// </returns>
		public override int GetRowCount()
        {
            int r = this.data.GetLength(0);
            return r;
        }

		/// <summary> Gets the number of columns in the data.
		/// </summary>
		/// <returns> the number of columns in the data.
		/// </returns>
		public override int GetColumnCount()
        {
            int c = this.data.GetLength(1);
            return c;
        }

		/// <summary> Gets the value at the given row and column as a double.
		/// </summary>
		/// <param name="row"> Row in table.  0 at top.
		/// </param>
		/// <param name="column"> Column in table.  0 at left.
		/// </param>
		/// <returns> the value at the given row and column as a double.
		/// </returns>
		public override double GetValue(int row, int column)
        {
            // Unboxes directly, so it throws for column 0 (DateTime); only numeric columns should
            // be read here.
            double v = (double)this.data[row, column];
            return v;
        }

		/// <summary> Gets the value at the given row and column as an object.
		/// </summary>
		/// <param name="row"> Row in table.  0 at top.
		/// </param>
		/// <param name="column"> Column in table.  0 at left.
		/// </param>
		/// <returns> the value at the given row and column as an object.
		/// </returns>
		public override object GetObjectValue(int row, int column)
        {
            return this.data[row, column];
        }

		/// <summary> Gets the value at the given row and column as a string.
		/// </summary>
		/// <param name="row"> Row in table.  0 at top.
		/// </param>
		/// <param name="column"> Column in table.  0 at left.
		/// </param>
		/// <returns> the value at the given row and column as a string.
		/// </returns>
		public override string GetStringValue(int row, int column)
        {
            string s = this.data[row, column].ToString();
            return s;
        }

		/// <summary> Gets the row label at the given row.
		/// </summary>
		/// <param name="row"> Row in table.  0 at top.
		/// </param>
		/// <returns> the row label at the given row.
		/// </returns>
		public override object GetRowLabel(int row)
        {
            // Assumes column 0 of every row holds a DateTime, which setData guarantees.
            DateTime dt = (System.DateTime)this.data[row, 0];
            // The format uses the current culture's month names, e.g. "25-Mar-04".
            return dt.ToString("yy-MMM-dd");
        }

		/// <summary> Gets the column label at the given column.
		/// </summary>
		/// <param name="column"> Column in table.  0 at left.
		/// </param>
		/// <returns> the column label at the given column.
		/// </returns>
		public override object GetColumnLabel(int column)
        {
            return this.columnLabels[column];
        }

		/// <summary> Whether all of the values in a column can be treated as numbers.
		/// </summary>
		/// <param name="column"> the column index to check.
		/// </param>
		/// <returns> <b>true</b> if the column contains all numbers, <b>false</b> if not.
		/// </returns>
		public override bool IsColumnNumeric(int column)
        {
            // Column 0 is the date; all others hold doubles.
            return column > 0;
        }

		/// <summary> Whether all of the values in a column can be treated as dateTimes.
		/// </summary>
		/// <param name="column"> the column index to check.
		/// </param>
		/// <returns> <b>true</b> if the column contains all dateTimes, <b>false</b> if not.
		/// </returns>
		public override bool IsColumnDateTime(int column)
        {
            return column == 0;
        }

		/// <summary> Whether all of the values in a column can be treated as strings.
		/// </summary>
		/// <param name="column"> the column index to check.
		/// </param>
		/// <returns> <b>true</b> if the column contains all strings, <b>false</b> if not.
		/// </returns>
		public override bool IsColumnString(int column)
        {
            return false;
        }

		#endregion
	}
}
