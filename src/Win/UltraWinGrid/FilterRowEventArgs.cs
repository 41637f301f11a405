using System;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The arguments supplied when processing the <see cref="UltraGridBase.FilterRow"/> event.
    /// </summary>
	/// <remarks>
	/// <para class="body">The <see cref="UltraGridBase.FilterRow"/> event is used to handle row filtering for rows in
	/// an <see cref="RowsCollection"/>, when the rows are not being filtered automatically.</para>
	/// </remarks>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class FilterRowEventArgs : System.EventArgs
	{
		UltraGridRow	row;

		/// <summary>
		/// Starts as the built-in filter's verdict; a handler may overwrite it to decide whether
		/// the row is filtered out.
		/// </summary>
		bool rowFilteredOut;

		/// <summary>
		/// FilterRow event arguments constructor.
		/// </summary>
		/// <param name="row">UltraGridRow that is being filtered.</param>
		/// <param name="isRowFilteredOut">
		/// Whether the built-in row filtering will filter out the row based on the column filters.
		/// </param>
		public FilterRowEventArgs( UltraGridRow row, bool isRowFilteredOut )
		{
			this.row = row;
			this.rowFilteredOut = isRowFilteredOut;
		}

		
		#region Public Properties

        /// <summary>
        /// The <see cref="UltraGridRow"/> being filtered.
        /// </summary>
		public UltraGridRow Row 
		{
			get
			{
				return this.row; 
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="UltraGridRow"/> being processed should be filtered out or not.
		/// </summary>
		public bool RowFilteredOut 
		{
			get
			{
				return this.rowFilteredOut; 
			}
			set
			{
                this.rowFilteredOut = value;
            }
		}
		
		#endregion
	}
}
