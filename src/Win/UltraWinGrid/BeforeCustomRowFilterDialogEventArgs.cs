using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the BeforeCustomRowFilterDialog event
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class BeforeCustomRowFilterDialogEventArgs : System.ComponentModel.CancelEventArgs
	{
		// instance members	
		private UltraGridColumn				column;
		/// <summary>
		/// A null rows value means the whole list is being filtered.
		/// </summary>
		private RowsCollection				rows;
		/// <summary>
		/// The dialog instance is exposed so a handler can adjust it, or cancel it, before it is
		/// shown.
		/// </summary>
		private CustomRowFiltersDialog	customRowFiltersDialog;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="column">The UltraGridColumn on which to show the SummaryDialog</param>
		/// <param name="rows">The RowsCollection to be filtered, or null if operating on the complete list</param>
		/// <param name="customRowFiltersDialog">The CustomRowFiltersDialog about to be shown</param>
		public BeforeCustomRowFilterDialogEventArgs( UltraGridColumn column,
                                                     RowsCollection rows,
													 CustomRowFiltersDialog customRowFiltersDialog)
		{
			this.column = column;
			this.rows = rows;
			this.customRowFiltersDialog = customRowFiltersDialog;
		}

		#region Public Properties (Read Only)

		/// <summary>
		/// Returns the column to filter on
		/// </summary>
        public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the RowsCollection to be filtered, or null if operating on the complete list
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}

		/// <summary>
		/// Returns the CustomRowFiltersDialog about to be shown
		/// </summary>
		public CustomRowFiltersDialog CustomRowFiltersDialog
		{
			get { return this.customRowFiltersDialog; }
		}

		#endregion //Public Properties (Read Only)
	}
}
