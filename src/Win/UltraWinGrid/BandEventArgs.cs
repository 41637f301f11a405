using System;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinGrid
{
   /// <summary>
   /// Event arguments for the GroupByBandLabelVisibilityChanged and GroupBySortIndicatorVisibilityChanged events.
   /// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
    public class BandEventArgs : System.EventArgs
    {
        private UltraGridBand	band;

        #region Constructor
        /// <summary>
        /// BandEventArgs Constructor
        /// </summary>
        public BandEventArgs ( UltraGridBand band  ) : base()
        {
			// A null band is checked only in debug builds; release builds store it unchanged.
			Debug.Assert(band != null, "Null ultragridband for bandeventargs");
			
			this.band = band;
        }
		#endregion Constructor

        #region Public Properties

        /// <summary>
		/// Returns the UltraGridBand related to this event.
        /// </summary>
		public UltraGridBand Band
		{
			get
			{
				return this.band;
			}
        }

        #endregion Public Properties
    }
}
