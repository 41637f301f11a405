using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event arguments for the AfterDropDown event of an Custom Editor
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class DropDownEventArgs : System.EventArgs
	{
		// instance members	
		private System.Windows.Forms.Control owner;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">The Control whose dropdown has fired</param>
		public DropDownEventArgs(System.Windows.Forms.Control owner)
		{
			// The control whose drop-down has opened; this event cannot be cancelled.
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
