/*
 * Exposes a DataTable to the chart through the ChartDataAdapter overrides. Row and column counts
 * come straight from the table, and values are read cell by cell. Each column's DataType decides
 * whether it is treated as numeric, string or date. Indexes at or past the end of the table
 * produce defaults such as 0, null or demo labels instead of exceptions.
 */
namespace Infragistics.UltraChart.Data
{
	using System;
	using System.Data;
	using Infragistics.UltraChart.Shared.Styles;


	///<summary>
	/// Chart data adapter that reads its values and labels from a <see cref="DataTable"/>.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class XMLToChartAdapter : ChartDataAdapter
	{
		/// <summary>
		/// Set only by the constructor. The IsColumn methods check it for null, but the count,
		/// value and label methods dereference it directly.
		/// </summary>
		private DataTable tableConnectedTo;

		public XMLToChartAdapter(DataTable connectTo)
		{
			tableConnectedTo = connectTo;
		}

		public override int GetRowCount()
		{
			return tableConnectedTo.Rows.Count;
		}

		public override int GetColumnCount()
		{
			return tableConnectedTo.Columns.Count;
		}

		public override double GetValue(int row, int column)
		{
			double valueReturned = 0;
			// Only the upper bounds are checked, so a cell past the last row or column yields 0
			// rather than an exception.
			if ( (row < GetRowCount()) && (column < GetColumnCount()) )
			{
				object val = tableConnectedTo.Rows[row][column];
				try 
				{
					valueReturned = Convert.ToDouble(val);
				}
				catch (Exception exc)
				{
					exc.ToString();
				}
			}
			return valueReturned;
		}

		public override object GetObjectValue(int row, int column)
		{
			object obj = null;
			if ((row < GetRowCount()) && (column < GetColumnCount()))
				obj = tableConnectedTo.Rows[row][column];
			
			return obj;
		}

		public override string GetStringValue(int row, int column)
		{
			// String columns are returned as stored. Every other column is formatted from
			// GetValue's double, so a cell that fails conversion shows as "0".
			if (IsColumnString(column))
				return Convert.ToString(tableConnectedTo.Rows[row][column]);

			double val = GetValue(row, column);

			return val.ToString();
		}

		public override object GetRowLabel(int row)
		{
            object label = null;

            // A real label is used only when row labels are turned on and rowLabelsColumn falls
            // inside the table. Otherwise row 3 becomes DemoRowLabel followed by "3".
            if ( useRowLabel && ( rowLabelsColumn >= 0 && rowLabelsColumn < tableConnectedTo.Columns.Count ) )
            {
                if ( row >= GetRowCount( ) || rowLabelsColumn >= GetColumnCount( ) )
                    label = DataConstString.DemoRowLabel + row;
                else
                    label = tableConnectedTo.Rows[row][rowLabelsColumn];
            }
            else
                label = DataConstString.DemoRowLabel + row.ToString( );

            return label;
		}

		public override object GetColumnLabel(int column)
		{
			// Column 5 of a four-column table gets DemoColLabel followed by "5". Columns inside
			// the table return their ColumnName.
			if (column >= tableConnectedTo.Columns.Count)
				return DataConstString.DemoColLabel + column.ToString();
			else
				return tableConnectedTo.Columns[column].ColumnName;
		}

		/// <summary>
		/// Data counts as chartable only outside design mode, with at least two columns and at
		/// least one row.
		/// </summary>
		public bool IsTableDataValid()
		{
			if (tableConnectedTo.DesignMode)
				return false;

            if ( tableConnectedTo.Columns.Count < 2 )
                return false;

            if ( tableConnectedTo.Rows.Count < 1 )
                return false;

			return true;
		}

        public override bool IsColumnNumeric( int column )
        {
            if(tableConnectedTo == null)			
                return false;

            if(column >= tableConnectedTo.Columns.Count)
                return false;
                
            Type dataType = tableConnectedTo.Columns[column].DataType;
            // Any type other than string or DateTime counts as numeric, including bool and object
            // columns.
            if(dataType == typeof(string) || dataType == typeof(DateTime))
                return false;

            return true;
        }

        public override bool IsColumnDateTime( int column )
        {
            if(tableConnectedTo == null)			
                return false;

            if(column >= tableConnectedTo.Columns.Count)
                return false;
                
            Type dataType = tableConnectedTo.Columns[column].DataType;
            if(dataType == typeof(DateTime))
                return true;
            
            return false;
        }

		public override bool IsColumnString( int column )
		{
            if ( tableConnectedTo == null )
                return false;

            if ( column >= tableConnectedTo.Columns.Count )
                return false;
                
            Type dataType = tableConnectedTo.Columns[column].DataType;
            if ( dataType == typeof( string ) )
                return true;

            return false;
		}

        /// <summary>
        /// The row is ignored, so all cells in a column share one answer.
        /// </summary>
        public override bool IsColumnNumeric( int row, int column )
        {
			return this.IsColumnNumeric( column );
        }
	}
}
