/*
 * Stores a cell reference as row and column indexes, and converts it to and from A1 text.
 */
using System;
using Microsoft.VisualBasic;

namespace Infragistics.Excel.Serialization.Excel2007.XLSX
{
	internal class CellRef
	{
		private int row;
		private int column;
		
		public CellRef( int row, int column )
		{
			this.row = row;
			this.column = column;
		}

		/// <summary>
		/// Returns null for a null or empty string. If parsing throws, the message is shown in a
		/// message box and null is returned.
		/// </summary>
		public static CellRef FromString( string value )
		{
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}

			CellRef result = null;
			try
			{
				short tmpColumn;
				int tmpRow;
				Utilities.ParseA1CellAddress(value, WorkbookFormat.Excel2007, out tmpColumn, out tmpRow );
				result = new CellRef(tmpRow, tmpColumn);
			}
			catch (System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
			return result;
		}

		public override string ToString()
		{
			// The limits passed below are 16384 columns and 1048576 rows, which cap the column and
			// row strings that are produced.
			const CellReferenceMode mode = CellReferenceMode.A1;
			string colString = Infragistics.Excel.FormulaUtilities.CellAddress.GetColumnString(this.column, true, 
				16384, null, false, mode );
			string rowString = Infragistics.Excel.FormulaUtilities.CellAddress.GetRowString( this.row, true, 
				1048576, null, false, mode );

			return string.Format( "{0}{1}", colString, rowString );
		}

		public int Column
		{
			get{ return this.column; }
		}
 
		public int Row
		{
			get{ return this.row; }
		}
	}
}
