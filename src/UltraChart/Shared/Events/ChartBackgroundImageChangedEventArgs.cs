using System;

namespace Infragistics.UltraChart.Shared.Events
{
	/// <summary>
	/// Summary description for ChartBackgroundImageChangedEventArgs.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class ChartBackgroundImageChangedEventArgs : EventArgs {

		/// <summary>
		/// constructor sets
		/// </summary>
		/// <param name="img">new background image used</param>
		public ChartBackgroundImageChangedEventArgs( System.Drawing.Image img ) {
			// The image is stored by reference; disposing it elsewhere affects this argument.
			this.image = img;
		}

		/// <summary>
		/// Get the new image
		/// </summary>
		/// <returns>image that was set</returns>
		public System.Drawing.Image getImage() {
			return this.image;
		}

		//private fields
		private System.Drawing.Image image;
	}
}
