#region Using directives

using System;

using Infragistics.Shared;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Core;
using System.Runtime.InteropServices;

#endregion // Using directives

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// The <c>ChartDemoData</c> class creates a table of information for use as demo data.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// This class can be used as a source of data for an <c>UltraChart</c> when there is no data source. 
	/// For example the Quick Start toolbar uses the <c>ChartDemoData</c> to fill an <c>UltraChart</c> with data.
	/// </p>
	/// </remarks>
	/// <seealso cref="Infragistics.UltraChart.Core.ChartCore.Data"/>
	[ComVisible(true)]
	public class ChartDemoData : ChartDataAdapter, IChartData
	{
		private int _MaxRows ;
		private int _MaxColumns ;
		private double _MaxData ;
		private double _MinData ;
		private string[] _rowLabels;
		private string[] _columnLabels;
		private double[,] data;
		private bool swapRowsAndColumns = false;

       
		/// <summary>
		/// The maximum number of rows to generate a random data set.
		/// </summary>
		public virtual int MaxRows
		{
			get
			{
				return _MaxRows;
			}
			set
			{
				_MaxRows = value;
			}
		}

		/// <summary>
		/// The maximum number of columns to generate random data.
		/// </summary>
		public virtual int MaxColumns
		{
			get
			{
				return _MaxColumns;
			}
			set
			{
				_MaxColumns = value;
			}
		}

		/// <summary>
		/// The maximum value to bound the random data with.
		/// </summary>
		public virtual double MaxData
		{
			get
			{
				return _MaxData;
			}
			set
			{
				_MaxData = value;
			}
		}

		/// <summary>
		/// The minimum value to bound the random data with.
		/// </summary>
		public virtual double MinData
		{
			get
			{
				return _MinData ;
			}
			set
			{
				_MinData = value;
			}
		}


		public virtual string[] rowLabels
		{
			get
			{
				return _rowLabels;
			}
			set
			{
				_rowLabels = value;
			}
		}


		public string[] columnLabels
		{
			get
			{
				return _columnLabels;
			}
			set
			{
				_columnLabels = value;
			}
		}
		
		public override bool IsColumnNumeric(int column)
		{
			return true;
		}

		public override bool IsColumnNumeric(int row, int column)
		{
			return true;
		}

		public override bool IsColumnDateTime(int column)
		{
			return false;
		}

		public override bool IsColumnString(int column)
		{
			return false;
		}

        
		/// <summary>
		/// Constructor with default values.
		/// </summary>
		public ChartDemoData()
		{
			_MaxRows = 5;
			_MaxColumns = 5;
			_MaxData = 50;
			_MinData = -50;

			_rowLabels = new string[] { "Avery", "Blake", "Casey", "Drew", "Emery", "Finley", "Gale" };
			_columnLabels = new string[] { "Pizza", "Cookies", "Sandwich", "IceCream", "Cheese Steak"};

			// The array is sized from the defaults of 5 by 5 set just above, so the property
			// values must be assigned before this line.
			data = new double[MaxRows, MaxColumns];

			double range = MaxData - MinData;
            
			for (int row = 0; row < MaxRows; row++)
			{
				for (int column = 0; column < MaxColumns; column++)	
				{
                    
					// Values fall in [-range/2, range/2), centred on zero rather than on MinData.
					// For example, with -50..50 the range is 100, so values lie in [-50, 50).
					double val = (ChartCore.RANDOM.NextDouble() - .5) * range;
                    
					// These running updates to dataMax and dataMin are followed by calculateMinMax
					// below.
					if (val > this.dataMax)
						this.dataMax = val;

					if (val < this.dataMin)
						this.dataMin = val;
                    
					data [row, column] = val;
                
              
				}
			}
		
            // Recomputed after the fill, so min and max reflect the generated data.
            calculateMinMax();
		}

		internal ChartDemoData(int rows, int columns, double maxD, double minD, bool addRowLabels, bool zeroAligned)
		{
			_MaxRows = 5;
			_MaxColumns = 5;
			_MaxData = 50;
			_MinData = -50;

			_rowLabels = new string[] { "Avery", "Blake", "Casey", "Drew", "Emery", "Finley", "Gale" };
			_columnLabels = new string[] { "Pizza", "Cookies", "Sandwich", "IceCream", "Cheese Steak"};

			this.zeroAligned = zeroAligned;

			// Caller arguments replace the defaults before allocation, so the array takes the
			// requested size.
			MaxRows = rows;
			MaxColumns = columns;
			MaxData = maxD;
			MinData = minD;
            
			data = new double [MaxRows, MaxColumns];

			double range = MaxData - MinData;
            
			// When row labels are requested, column 0 is skipped here and later filled with small
			// integers.
			int colBegin = addRowLabels ? 1 : 0;
			for (int row = 0; row < MaxRows ; row++)
			{
				for (int column = colBegin; column < MaxColumns ; column++)
				{
					// Unlike the parameterless constructor, values lie in [MinData, MaxData). For
					// example, with min -50 and max 50, the range is 100 and the values span -50
					// to just under 50.
					double newVal = (double)(MinData + (ChartCore.RANDOM.NextDouble()*range));
					data [row, column] = newVal;
				}
			}

			// Min and max are computed before column 0 is overwritten, so the label indices are
			// not counted in them.
			calculateMinMax();

			if (addRowLabels)
			{
				// Random.Next's upper bound is exclusive. With 7 default labels, range2 falls in
				// 1..6, and each row then gets an index from 0 to range2-1.
				int range2 = ChartCore.RANDOM.Next(1,this.rowLabels.Length);
				for (int row = 0; row < MaxRows; row++)
					data [row, 0] = ChartCore.RANDOM.Next(0,range2);
			}
		}


		/// <summary>
		/// Constructor with parameters as specified.
		/// </summary>
		/// <param name="rows">Number of rows.</param>
		/// <param name="columns">Number of columns.</param>
		/// <param name="maxD">Maximum bounding value.</param>
		/// <param name="minD">Minimum bounding Value.</param>
		/// <param name="addRowLabels">True to include random row labels.</param>
		public ChartDemoData(int rows, int columns, double maxD, double minD, bool addRowLabels) : this(rows,columns,maxD,minD,addRowLabels,true)
		{
			
		}

		/// <summary>
		/// This method causes the data to be used with the rows and columns swapped.
		/// </summary>
		/// <param name="swap">A boolean that tells whether rows and columns should be swapped or not.</param>
		public void SetSwapRowsAndColumns(bool swap)
		{
			this.swapRowsAndColumns = swap;
			// Swapping changes what rows and columns mean, so cached min and max are flagged for
			// recomputation.
			this.staleMinMax = true;
		}

		/// <summary>
		/// This method returns whether rows and columns are swapped.
		/// </summary>
		/// <returns></returns>
		public bool GetSwapRowsAndColumns()
		{
			return this.swapRowsAndColumns;
		}


		/// <summary>
		/// Override of GetRowCount
		/// </summary>
		/// <returns>Returns the number of rows</returns>
		public override int GetRowCount()
		{
			if (this.swapRowsAndColumns)
				return MaxColumns;
			else
				return MaxRows;
		}

		
		/// <summary>
		/// Overide of GetColumnCount
		/// </summary>
		/// <returns>Returns the number of columns</returns>
		public override int GetColumnCount()
		{
			if (this.swapRowsAndColumns)
				return MaxRows;
			else
				return MaxColumns;
		}

		
		/// <summary>
		/// Overide of GetValue
		/// </summary>
		/// <param name="row">Specifies the row</param>
		/// <param name="column">Specifies the column</param>
		/// <returns>Returns the value at the given row and column</returns>
		public override double GetValue(int row, int column)
		{
			if (this.swapRowsAndColumns)
				return data[column, row];
			else
				return data[row, column];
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
				return data[column, row];
			else
				return data[row, column];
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
				return data[column, row].ToString();
			else
				return data[row, column].ToString();
		}

		public override object GetRowLabel(int row)
		{
			// Both branches build the same text from DemoRowLabel.
			if (this.swapRowsAndColumns)
				return DataConstString.DemoRowLabel + row.ToString();
			else
				return DataConstString.DemoRowLabel + row.ToString();
		}

		public override Object GetColumnLabel(int column)
		{			
			// When swapped, column labels use the row label text, because columns then stand for
			// the original rows.
			if (this.swapRowsAndColumns)
				return DataConstString.DemoRowLabel + column.ToString();
			else
				return DataConstString.DemoColLabel + column.ToString();
		}
	}
}
