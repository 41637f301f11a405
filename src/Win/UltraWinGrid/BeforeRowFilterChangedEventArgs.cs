using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Event Arguments for the BeforeRowFilterChanged event
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible(true) ]
	public class BeforeRowFilterChangedEventArgs : CancelEventArgs
	{
		// Private Member Variables
		private ColumnFilter newColumnFilter;
		private ProcessMode processMode;

		#region Constructor
		/// <summary>
		/// BeforeRowFilterChanged event arguments constructor
		/// </summary>
		public BeforeRowFilterChangedEventArgs( ColumnFilter newColumnFilter )
		{
			this.newColumnFilter = newColumnFilter;
			// Lazy is the default, so rows are refiltered only when needed unless a handler sets
			// Immediate.
			this.processMode = ProcessMode.Lazy;
		}

		#endregion Constructor

		#region Public Properties

		/// <summary>
		/// The column filter being assigned.
		/// </summary>
		public ColumnFilter NewColumnFilter
		{
			get
			{
				return this.newColumnFilter;
			}
		}

		/// <summary>
		/// Set this to Immediate to have the rows in the grid immediately filtered or unfiltered based on the new filter.
		/// </summary>
		public ProcessMode ProcessMode
		{
			get
			{
				return this.processMode;
			}
			set
			{
				this.processMode = value;
			}
		}

		#endregion Public Properties
	}
}
