using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Arguments for row scroll region events
    /// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
    public class RowScrollRegionEventArgs : EventArgs
    {
		/// <summary>
		/// Holds the region the event was raised for; there is no setter, so it cannot be replaced.
		/// </summary>
		private RowScrollRegion rowScrollRegion;
	
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rowScrollRegion">The row scroll region object</param>
		public RowScrollRegionEventArgs( RowScrollRegion rowScrollRegion )
        {
			this.rowScrollRegion = rowScrollRegion;
        } 


		/// <summary>
		/// The RowScrollRegion object associated with the event
		/// </summary>
		public RowScrollRegion RowScrollRegion
		{
			get
			{
				return this.rowScrollRegion;
			}
		}

    }
}
