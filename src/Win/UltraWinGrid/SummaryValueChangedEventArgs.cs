using System;

namespace Infragistics.Win.UltraWinGrid
{

	/// <summary>
	/// Event arguments for the SummaryValue events ValueChanged
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class SummaryValueChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Holds the summary value whose value changed.
		/// </summary>
		private SummaryValue summaryValue;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="summaryValue">The SummaryValue which has changed</param>
		public SummaryValueChangedEventArgs(SummaryValue summaryValue)
		{
			this.summaryValue = summaryValue;
		}

		/// <summary>
		/// Returns the SummaryValue which has changed
		/// </summary>
		public SummaryValue SummaryValue
		{
			get { return this.summaryValue; }
		}
	}
}
