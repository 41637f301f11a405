/*
 * Holds a numeric position with a ColorInfo, and compares two such stops by value rather than by
 * reference.
 */
namespace Infragistics.Excel.Serialization.Excel2007
{
    internal class StopInfo
    {
        #region Member Variables

        /// <summary>
        /// Starts at -1.0 until set, so an unset stop matches another unset stop but not one placed
        /// at 0.
        /// </summary>
        private double position = -1.0;
        private ColorInfo colorInfo;

        #endregion // Member Variables

        #region Public Properties

        public double Position
        {
            get { return this.position;}    
            set { this.position = value;}
        }

        public ColorInfo ColorInfo
        {
            get { return this.colorInfo; }
            set { this.colorInfo = value; }
        }
        #endregion // Public Properties

        #region Methods

        #region HasSameData

        /// <summary>
        /// Two nulls count as the same and a single null as different; otherwise the colors must
        /// match through ColorInfo.HasSameData and the positions must be exactly equal.
        /// </summary>
        internal static bool HasSameData(StopInfo stop1, StopInfo stop2)
        {
            if (object.ReferenceEquals(stop1, null) && object.ReferenceEquals(stop2, null))
                return true;

            if (object.ReferenceEquals(stop1, null) || object.ReferenceEquals(stop2, null))
                return false;

            if (!ColorInfo.HasSameData(stop1.colorInfo, stop2.colorInfo))
                return false;

            return stop1.position == stop2.position;
        }

        #endregion HasSameData

        #endregion Methods
    }
}
