using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the BeforeRowFilterDropDown event
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class BeforeRowFilterDropDownEventArgs : System.ComponentModel.CancelEventArgs
	{
		// instance members	
		private UltraGridColumn column;
		/// <summary>
		/// A null rows value means the filter applies to the complete list rather than to one rows
		/// collection.
		/// </summary>
		private RowsCollection rows;
		/// <summary>
		/// This is the same ValueList instance the drop-down will show, so a handler can edit its
		/// contents before display.
		/// </summary>
		private ValueList valueList;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="column">The UltraGridColumn on which to show the filter dropdown</param>
		/// <param name="rows">The RowsCollection to be filtered, or null if operating on the complete list</param>
		/// <param name="filterDropDownContents">The ValueList containing the distinct values of the column</param>
		public BeforeRowFilterDropDownEventArgs(UltraGridColumn column,
													RowsCollection rows,
													ValueList filterDropDownContents)
		{
			this.column = column;
			this.rows = rows;
			this.valueList = filterDropDownContents;
		}

		#region Public Properties (Read Only)

		/// <summary>
		/// Returns the column holding the filter dropdown
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the distinct values for the column
		/// </summary>
		public ValueList ValueList
		{
			get { return this.valueList;}
		}

		/// <summary>
		/// Returns the RowsCollection to be filtered, or null if operating on the complete list
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}

		#endregion //Public Properties (Read Only)
	}
}
