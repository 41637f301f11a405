using System;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Summary description for ChartBackColorChangedEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ChartBackColorChangedEventArgs : EventArgs {

		/// <summary>
		/// Constructor takes the new background color
		/// </summary>
		/// <param name="c">new background color</param>
	public ChartBackColorChangedEventArgs( System.Drawing.Color c ) {
			// The colour is rebuilt from its ARGB values, so the stored value carries no name of a
			// known colour.
			this.clr = System.Drawing.Color.FromArgb(c.A, c);
		}

		/// <summary>
		/// Get a string version of the arg
		/// </summary>
		/// <returns>a String</returns>
	public override string ToString() {
			// The text comes from the localized resource table and does not include the colour.
			return Infragistics.UltraChart.Resources.SR.GetString("SR_161");
		}

		/// <summary>
		/// Get the color involved in this event
		/// </summary>
		/// <returns></returns>
		public System.Drawing.Color getColor() {
			return this.clr;
		}

		//private fields
		private System.Drawing.Color clr;
	}
}
