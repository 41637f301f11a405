using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The arguments supplied when <see cref="UltraGrid.AfterColPosChanged"/> is fired.
    /// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
    public class AfterColPosChangedEventArgs : System.EventArgs
    {
		private PosChanged posChanged;
		/// <summary>
		/// The array is returned as stored, without a copy, so changes made by a handler affect the
		/// array the sender passed in.
		/// </summary>
		private ColumnHeader[] columnHeaders;

        /// <summary>
        /// AfterColPosChanged event arguments constructor
        /// </summary>
        /// <param name="posChanged">A value indicating what actions changed the position of the column.</param>
        /// <param name="columnHeaders">An array containing the columns for which the Pos property changed.</param>
        public AfterColPosChangedEventArgs( PosChanged posChanged, ColumnHeader[] columnHeaders )
        {
			this.posChanged = posChanged;
			// Only columns whose Pos changed are included, as the parameter describes.
			this.columnHeaders = columnHeaders;
        }

        #region Public Properties

        /// <summary>
        /// Gets the value that indicates what actions changed the position of the column.
        /// </summary>
		public PosChanged PosChanged
		{
			get
			{
                return this.posChanged;
            }
		}

		/// <summary>
		/// Gets the array containing the <see cref="ColumnHeader"/> objects that has a different <see cref="UltraGridColumn.Pos"/> property.
		/// </summary>
        public ColumnHeader[] ColumnHeaders
		{
			get
			{
                return this.columnHeaders;
			}
        }

        #endregion Public Properties
    }
}
