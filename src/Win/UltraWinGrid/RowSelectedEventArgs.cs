using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the BeforeRowOrCellActivated event of an Custom Editor
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class RowSelectedEventArgs : System.EventArgs
	{
		// instance members	
		private Control owner;
		private UltraGridRow row;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">The Control for which the row activation has occurred</param>
		/// <param name="row">The row that will be selected</param>
		public RowSelectedEventArgs(Control owner, UltraGridRow row)
		{
			// Both values are stored as given and are read-only afterwards.
			this.owner = owner;
			this.row = row;
		}

		#region Public Properties (Read Only)

		/// <summary>
		/// The Control for which the row's activation has been requested
		/// </summary>
		public Control Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// The row that will be selected
		/// </summary>
		public UltraGridRow Row
		{
			get { return this.row; }
		}

		#endregion //Public Properties (Read Only)
	}
}
