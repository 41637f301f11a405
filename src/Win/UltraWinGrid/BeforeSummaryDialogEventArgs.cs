using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the BeforeSummaryDialog event
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class BeforeSummaryDialogEventArgs : System.ComponentModel.CancelEventArgs
	{
		// instance members	
		private UltraGridColumn column;
		/// <summary>
		/// The dialog is passed through as given; it may be configured before it is shown, and
		/// setting Cancel stops it from being shown.
		/// </summary>
		private SummaryDialog summaryDialog;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="column">The UltraGridColumn on which to show the SummaryDialog</param>
		/// <param name="summaryDialog">The SummaryDialog that's about to be shown</param>
        public BeforeSummaryDialogEventArgs(UltraGridColumn column,
											SummaryDialog summaryDialog)
		{
			this.column = column;
			this.summaryDialog = summaryDialog;
		}

		#region Public Properties (Read Only)

		/// <summary>
		/// Returns the column holding the SummaryDialog
		/// </summary>
        public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the SummaryDialog about to be shown
		/// </summary>
		public SummaryDialog SummaryDialog
		{
			get { return this.summaryDialog; }
		}

		#endregion //Public Properties (Read Only)
	}
}
