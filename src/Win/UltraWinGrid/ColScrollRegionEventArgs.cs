using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Arguments for col scroll region events
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class ColScrollRegionEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the region the event was raised for; there is no setter, so it cannot be replaced.
		/// </summary>
		private ColScrollRegion colScrollRegion;
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="colScrollRegion">The col scroll region object</param>
		public ColScrollRegionEventArgs( ColScrollRegion colScrollRegion )
		{
			this.colScrollRegion = colScrollRegion;
		} 


		/// <summary>
		/// The ColScrollRegion object associated with the event
		/// </summary>
		public ColScrollRegion ColScrollRegion
		{
			get
			{
				return this.colScrollRegion;
			}
		}
	}
}
