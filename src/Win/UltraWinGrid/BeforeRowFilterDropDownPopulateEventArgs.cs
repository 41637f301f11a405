using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the BeforeRowFilterDropDownPopulate event
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class BeforeRowFilterDropDownPopulateEventArgs : System.EventArgs
	{
		// instance members	
		private UltraGridColumn column;
		/// <summary>
		/// A null rows value means the whole list is being filtered.
		/// </summary>
		private RowsCollection rows;
		private ValueList valueList;
		/// <summary>
		/// Starts false; a handler sets it to true after filling the ValueList itself.
		/// </summary>
		private bool handled;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="column">The UltraGridColumn on which to show the filter dropdown</param>
		/// <param name="filterDropDown">The ValueList which will be populated with the values</param>
		/// <param name="rows">The RowsCollection to be filtered, or null if operating on the complete list</param>
		public BeforeRowFilterDropDownPopulateEventArgs( UltraGridColumn column, RowsCollection rows,
			ValueList filterDropDown )
		{
			this.column = column;
			this.rows = rows;
			this.valueList = filterDropDown;
		}

		#region Public Properties (Read Only)

		/// <summary>
		/// Returns the column for which the distinct values are needed
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the ValueList which will be populated with the contents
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

		/// <summary>
		/// The dev sets this value to true to indicate that the code has handled
		/// filling the valueList
		/// </summary>
		public bool Handled
		{
			get { return this.handled; }
			set { this.handled = value; }
		}

		#endregion //Public Properties (Read Only)
	}
}
