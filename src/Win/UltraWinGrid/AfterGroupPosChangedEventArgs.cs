using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The arguments supplied when <see cref="UltraGrid.AfterGroupPosChanged"/> is fired.
    /// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
    public class AfterGroupPosChangedEventArgs : System.EventArgs
    {
		private PosChanged posChanged;
		/// <summary>
		/// The array is returned as stored, without a copy, so changes made by a handler affect the
		/// array the sender passed in.
		/// </summary>
		private GroupHeader[] groupHeaders;

        /// <summary>
        /// AfterGroupPosChanged event arguments constructor
        /// </summary>
        /// <param name="posChanged">A value indicating what actions changed the position of the group.</param>
        /// <param name="groupHeaders">An array containing the groups for which the Pos property changed.</param>
        public AfterGroupPosChangedEventArgs( PosChanged posChanged, GroupHeader[] groupHeaders )
        {
			this.posChanged = posChanged;
			// Only groups whose Pos changed are included, as the parameter describes.
			this.groupHeaders = groupHeaders;
        }

        #region Public Properties

        /// <summary>
        /// Gets the value that indicates what actions changed the position of the group.
        /// </summary>
		public PosChanged PosChanged
		{
			get
			{
                return this.posChanged;
            }
		}

		/// <summary>
		/// Gets the array containing the <see cref="GroupHeader"/> objects that has a different <see cref="UltraGridGroup.Pos"/> property.
		/// </summary>
		public GroupHeader[] GroupHeaders
		{
			get
			{
                return this.groupHeaders;
			}
        }

        #endregion Public Properties
    }
}
