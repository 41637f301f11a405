using Infragistics.Shared;
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Exposes methods for enabling/disabling events on the DockManager.
	/// </summary>
	/// <remarks>
	/// <p class="body">The DockEventManager class is an object that is used to control the enabling and disabling of events raised by a <see cref="UltraDockManager"/> control.</p>
	/// </remarks>
	/// <seealso cref="UltraDockManager"/>
	[ComVisibleAttribute(true)]
	public class DockEventManager : Infragistics.Shared.EventManagerBase
	{
		/// <summary>
		/// This class never replaces the manager after construction, and the constructor rejects
		/// null.
		/// </summary>
		private UltraDockManager manager;

		/// <summary>
		/// Both group arrays are static and built lazily, so every instance shares them; they are
		/// only read after they are built.
		/// </summary>
		private static int[] beforeEventIndexes;
		private static int[] afterEventIndexes;

		/// <summary>
		/// Constructor for DockEventManager.
		/// </summary>
		/// <param name="manager">UltraDockManager that this EventManager is associated with.</param>
		public DockEventManager(UltraDockManager manager) : base( Enum.GetValues(typeof(DockManagerEventIds)).Length)
		{
			// The base class is sized from the number of DockManagerEventIds values, so each id
			// cast to int must fall inside that count.
			if (manager == null)
				throw new System.ArgumentNullException(Infragistics.Shared.SR.GetString("LE_V2_Exception_29"));

			this.manager = manager;
		}
        
		/// <summary>
		/// The UltraDockManager that this DockEventManager object is associated with.
		/// </summary>
		public UltraDockManager DockManager { get { return this.manager; } }

		/// <summary>
		/// Returns true if a an event is in progress
		/// </summary>
		public bool InProgress(DockManagerEventIds eventid)
		{
			// Each wrapper casts the enum id to the int index that the base class keeps its
			// per-event state under.
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Determines if an event is enabled or disabled
		/// </summary>
		public bool IsEnabled(DockManagerEventIds eventid)
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Used to enable or disable events
		/// </summary>
		public void SetEnabled(DockManagerEventIds eventid, bool enabled)
		{
            base.SetEnabled((int)eventid, enabled);
		}

		/// <summary>
		/// Determines if an event group is enabled or disabled.
		/// </summary>
		public bool IsEnabled( DockManagerEventGroups group )
		{
			switch ( group )
			{
				// AllEvents uses the base class's overall switch instead of checking each event
				// index one by one.
				case DockManagerEventGroups.AllEvents:
					return this.AllEventsEnabled;
				case DockManagerEventGroups.BeforeEvents:
					return this.IsEnabled ( this.BeforeEventIndexes );
				case DockManagerEventGroups.AfterEvents:
					return this.IsEnabled ( this.AfterEventIndexes );
			}

			// An unrecognised group value is reported as disabled.
			return false;
		}
		
		/// <summary>
		/// Used to enable or disable event groups.
		/// </summary>
		public void SetEnabled( DockManagerEventGroups group, bool enabled )
		{
			switch ( group )
			{
				// Groups not named in the switch are ignored, so passing an unknown value changes
				// nothing.
				case DockManagerEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;
				case DockManagerEventGroups.BeforeEvents:
					this.SetEnabled( this.BeforeEventIndexes, enabled );
					break;
				case DockManagerEventGroups.AfterEvents:
					this.SetEnabled( this.AfterEventIndexes, enabled );
					break;
			}
		}

		/// <summary>
		/// The after event indexes.
		/// </summary>
		protected int[] AfterEventIndexes 
		{
			get
			{
				// Before and after lists are separate and need not pair up one to one, though each
				// before id here has its matching after entry.
				if ( null == afterEventIndexes )
					afterEventIndexes = new int[] { 
													  (int)DockManagerEventIds.AfterPaneCollectionChanged,
													  (int)DockManagerEventIds.AfterMaximizedElementInFlatModeContainerChanged,
													  (int)DockManagerEventIds.AfterDockChange,
													  (int)DockManagerEventIds.AfterAreaPositioned,
						
													  (int)DockManagerEventIds.AfterPaneZoomCanceled, 
													  (int)DockManagerEventIds.AfterPin
												  };

				return afterEventIndexes;
			}
		}

		/// <summary>
		/// Indexes of the before events. These are the events that have before
		/// and corresponding after events.
		/// </summary>
		protected int[] BeforeEventIndexes 
		{
			get
			{
				if ( null == beforeEventIndexes )
					beforeEventIndexes = new int[] { 
													   (int)DockManagerEventIds.BeforePanesCollectionChanged,
													   (int)DockManagerEventIds.BeforeMaximizedElementInFlatModeContainerChanged,
													   (int)DockManagerEventIds.BeforeDockChange,

													   (int)DockManagerEventIds.BeforeAreaPositioned,
													   (int)DockManagerEventIds.BeforePaneZoomShow,
													   (int)DockManagerEventIds.BeforePin
												   };

				return beforeEventIndexes;
			}
		}

		/// <summary>
		/// Increments the in-progress count for the specified event.
		/// </summary>
		new internal void IncrementInProgress( DockManagerEventIds eventid )
		{
			// Calls to this method are meant to be matched by DecrementInProgress, usually in a
			// finally block, so that InProgress does not stay true after an exception.
			base.IncrementInProgress( (int)eventid );
		}

		/// <summary>
		/// Usually called in the finally block to decrement the count variable set via
		/// calling IncrementInProgress.
		/// </summary>
		new internal void DecrementInProgress( DockManagerEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}

        /// <summary>
		/// Returns true if IsEnabled is true for the specified event.
		/// </summary>
		/// <param name="eventid"></param>
		/// <returns></returns>
		internal bool CanFireEvent( DockManagerEventIds eventid )
		{
			// Only the per-event enabled flag is checked; whether the event is already in progress
			// plays no part here.
			return this.IsEnabled( eventid );
		}
    }
}
