using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the BeforeDropDown event of an Custom Editor
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class CancelableDropDownEventArgs : System.ComponentModel.CancelEventArgs
	{
		// instance members	
		private System.Windows.Forms.Control owner;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">The Control whose dropdown has fired</param>
		public CancelableDropDownEventArgs(System.Windows.Forms.Control owner)
		{
			// The control whose drop-down is about to open; setting Cancel stops the drop-down.
			this.owner = owner;
		}

		#region Public Properties (Read Only)

		/// <summary>
		/// Returns the Control whose dropdown has fired
		/// </summary>
		public System.Windows.Forms.Control Owner
		{
			get { return this.owner; }
		}

		#endregion //Public Properties (Read Only)
	}
}
