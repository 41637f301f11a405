using System;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Summary description for ChartDataEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ChartDataEventArgs : EventArgs {

		private int				row;
		private int				col;
		private double			data;
		private string			layerID;
		private object			rowLabel;
		private object			colLabel;
		private Primitive		_Primitive;

		/// <summary>
		/// Get the data <code>row</code> that actually came from the data source
		/// </summary>
		[LocalizedDescription( "SR_162" )]
		public int DataRow {
			get {
				return this.row;
			}
		}

		/// <summary>
		/// Get the data <code>column</code> that actually came from the data source
		/// </summary>
		[LocalizedDescription( "SR_163" )]
		public int DataColumn {
			get {
				return this.col;
			}
		}
		
		/// <summary>
		/// Get the data actually valid for this value
		/// </summary>
		[LocalizedDescription( "SR_164" )]
		public double DataValue {
			get {
				return this.data;
			}
		}

		/// <summary>
		/// Get the label for <code>row</code> as a string
		/// </summary>
		[LocalizedDescription( "SR_165" )]
		public string RowLabel {
			get {
				// A null row label reads as an empty string, never null.
				if ( rowLabel != null ) {
					return rowLabel.ToString();
				} else {
					return "";
				}
			}
		}

		/// <summary>
		/// Get the <em>string or data</em> equivocal for <code>column</code>
		/// </summary>
		[LocalizedDescription( "SR_166" )]
		public string ColumnLabel {
			get {
				// A null column label reads as an empty string, never null.
				if ( colLabel != null ) {
					return colLabel.ToString();
				} else {
					return "";
				}
			}
		}

		/// <summary>
		/// Returns the ID for the Layer
		/// </summary>
		[LocalizedDescription( "SR_246" )]
		public string LayerID {
			get {
				return this.layerID;
			}
		}

		/// <summary>
		/// Gets the Primitive that was clicked on
		/// </summary>
		public Primitive Primitive
		{
			get
			{
				return _Primitive;
			}
            set 
            { 
                // Handlers may replace the primitive after construction.
                _Primitive = value; 
            }
		}

		/// <summary>
		/// construct a new arg package for the given parameters.
		/// </summary>
		/// <param name="row">data row</param>
		/// <param name="column">data column</param>
		/// <param name="data">data value</param>
		/// <param name="layerID">where this was built in the chart / label</param>
		/// <param name="rowLabel"></param>
		/// <param name="colLabel"></param>
		public ChartDataEventArgs( int row, int column, double data, string layerID, object rowLabel, object colLabel ) : this( row, column, data, layerID, rowLabel, colLabel, null )
		{
		}

		/// <summary>
		/// construct a new arg package for the given parameters.
		/// </summary>
		/// <param name="row">data row</param>
		/// <param name="column">data column</param>
		/// <param name="data">data value</param>
		/// <param name="layerID">where this was built in the chart / label</param>
		/// <param name="rowLabel"></param>
		/// <param name="colLabel"></param>
		/// <param name="primitive">primitive associated with this chart data</param>
		public ChartDataEventArgs( int row, int column, double data, string layerID, object rowLabel, object colLabel, Primitive primitive )
		{
			// Row and column are the indexes in the data source, not positions on screen.
			this.row		= row;
			this.col		= column;
			this.data		= data;
			this.layerID	= layerID;
			this.rowLabel	= rowLabel;
			this.colLabel	= colLabel;
			// Null when the six-argument constructor was used.
			_Primitive = primitive;
		}

		/// <summary>
		/// Convert the argument into a string 
		/// </summary>
		/// <returns>a string</returns>
		public override string ToString() 
		{
			// For labels "A","B", row 1, column 2, layer "L" and value 3.5 this gives
			// ChartDataEventArgs[A, B]@(1, 2, L)=3.5.
			string s = "ChartDataEventArgs[" + RowLabel + ", " +
				ColumnLabel + "]@(" + 
				this.row + ", " + this.col + ", " + this.layerID + ")=" + this.DataValue;
			return s;
		}


	}
}
