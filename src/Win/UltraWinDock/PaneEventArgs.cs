using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinDock
{
    #region PaneEventArgs

    /// <summary>
	/// Event arguments for floating window events fired from an <see cref="UltraDockManager"/>.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class PaneEventArgs : System.EventArgs
	{
		/// <summary>
		/// The pane is stored as given, with no null check, and can never change after
		/// construction.
		/// </summary>
		private DockablePaneBase pane = null;

		/// <summary>
		/// Initializes a new PaneEventArgs
		/// </summary>
		/// <param name="pane">Pane</param>
		public PaneEventArgs( DockablePaneBase pane )
		{
			// Handlers receive exactly the reference passed in; no copy is made.
			this.pane = pane;
		}

		/// <summary>
		/// Gets the pane. 
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				return this.pane;
			}
		}
	}

    #endregion // PaneEventArgs    
    
    #region ControlPaneEventArgs

    /// <summary>
	/// Event arguments for control pane events fired from an <see cref="UltraDockManager"/>.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class ControlPaneEventArgs : System.EventArgs
	{
		/// <summary>
		/// This field is typed as DockableControlPane, so only control panes can be passed, unlike
		/// PaneEventArgs, which accepts any DockablePaneBase.
		/// </summary>
		private DockableControlPane pane	= null;

		/// <summary>
		/// Initializes a new ControlPaneEventArgs
		/// </summary>
		/// <param name="pane">The pane.</param>
		public ControlPaneEventArgs( DockableControlPane pane )
		{
			this.pane	= pane;
		}

		/// <summary>
		/// The pane that was clicked or changed. 
		/// </summary>
		public DockableControlPane Pane
		{
			get
			{
				return this.pane;
			}
		}
	}

    #endregion // ControlPaneEventArgs

    #region CancelablePaneEventArgs

    /// <summary>
	/// Event arguments for floating window events fired from an <see cref="UltraDockManager"/>.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class CancelablePaneEventArgs : System.ComponentModel.CancelEventArgs
	{
		private DockablePaneBase pane = null;

		/// <summary>
		/// Initializes a new CancelablePaneEventArgs
		/// </summary>
		/// <param name="pane">Pane</param>
		public CancelablePaneEventArgs( DockablePaneBase pane )
		{
			// Cancel comes from CancelEventArgs and starts as false; the code that raises the
			// event reads it back afterwards.
			this.pane = pane;
		}

		/// <summary>
		/// Gets the pane. 
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				return this.pane;
			}
		}
	}

    #endregion // CancelablePaneEventArgs

    #region PaneButtonEventArgs

    /// <summary>
	/// Provides data for the <see cref="UltraDockManager.PaneButtonClick"/>. event.
	/// </summary>
	/// <seealso cref="UltraDockManager.PaneButtonClick"/>
	/// <seealso cref="DockableControlPane.CustomButtons"/>
	/// <seealso cref="CustomPaneButton"/>
	[ComVisibleAttribute(true)]
	public class PaneButtonEventArgs : System.EventArgs
	{
		// a CustomButton object
		private PaneButton button;

		// The pane that holds the CustomButton collection
		private DockablePaneBase pane		= null;

		/// <summary>
		/// Initializes a new instance of the PaneButtonEventArgs class
		/// </summary>
		/// <param name="pane">The pane</param>
		/// <param name="button">The custom button that was clicked by the user.</param>
		public PaneButtonEventArgs( DockablePaneBase pane, PaneButton button )
		{
			// Pane and button are stored separately; neither is checked against the other or for
			// null.
			this.pane = pane;
			this.button = button;
		}

		/// <summary>
		/// The <see cref="PaneButton"/> that was clicked or changed.
		/// </summary>
		/// <seealso cref="PaneButton"/>
		/// <seealso cref="DockableControlPane.VisibleButtons"/>
		/// <seealso cref="DockableControlPane.FloatingButtons"/> 
		/// <seealso cref="DockableControlPane.SlidingButtons"/> 
		public PaneButton Button
		{
			get
			{
				return button;
			}
		}

		/// <summary>
		/// The <see cref="DockableControlPane"/> that was clicked or changed.
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				return this.pane;
			}
		}
	}

    #endregion // PaneButtonEventArgs

    #region CancelablePaneButtonEventArgs

    /// <summary>
	/// Provides data for the <see cref="UltraDockManager.BeforePaneButtonDropDown"/> event.
	/// </summary>
	/// <seealso cref="UltraDockManager.BeforePaneButtonDropDown"/>
	/// <seealso cref="DockableControlPane.CustomButtons"/>
	/// <seealso cref="CustomPaneButton"/>
	[ComVisibleAttribute(true)]
	public class CancelablePaneButtonEventArgs : System.ComponentModel.CancelEventArgs
	{		
		// a CustomButton object
		private PaneButton button;

		// The pane that holds the CustomButton collection
		private DockablePaneBase pane		= null;

		/// <summary>
		/// Initializes a new instance of the CancelablePaneButtonEventArgs class
		/// </summary>
		/// <param name="pane">The pane.</param>
		/// <param name="button">The custom button that was just clicked by the user.</param>
		public CancelablePaneButtonEventArgs( DockablePaneBase pane, PaneButton button )
		{
			// The button stored here is the one the drop-down is about to open for; setting Cancel
			// lets handlers stop it.
			this.pane = pane;
			this.button = button;
		}
		
		/// <summary>
		/// The <see cref="PaneButton"/> that was clicked or changed.
		/// </summary>
		/// <seealso cref="PaneButton"/>
		/// <seealso cref="DockableControlPane.VisibleButtons"/>
		/// <seealso cref="DockableControlPane.FloatingButtons"/> 
		/// <seealso cref="DockableControlPane.SlidingButtons"/> 
		public PaneButton Button
		{
			get
			{
				return button;
			}
		}

		/// <summary>
		/// The <see cref="DockableControlPane"/> that was clicked or changed.
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				return this.pane;
			}
		}
	}

    #endregion // CancelablePaneButtonEventArgs

    #region PanesEventArgs

    /// <summary>
	/// Event arguments for pane collection events fired from an <see cref="UltraDockManager"/>.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class PanesEventArgs : System.EventArgs
	{
		/// <summary>
		/// The array reference itself is stored and returned, so any change a handler makes to its
		/// elements is seen by the caller that raised the event.
		/// </summary>
		private DockablePaneBase[] panes = null;

		/// <summary>
		/// Constructor for PanesEventArgs
		/// </summary>
		/// <param name="panes">The panes.</param>
		public PanesEventArgs( DockablePaneBase[] panes )
		{
			this.panes = panes;
		}

		/// <summary>
		/// The panes involved in the operation.
		/// </summary>
		public DockablePaneBase[] Panes
		{
			get
			{
				return this.panes;
			}
		}
	}

    #endregion // PanesEventArgs

    #region CancelablePanesEventArgs

    /// <summary>
	/// Event arguments for pane collection events fired from an <see cref="UltraDockManager"/>.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class CancelablePanesEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// As with PanesEventArgs, the caller's array is shared rather than copied.
		/// </summary>
		private DockablePaneBase[] panes = null;

		/// <summary>
		/// Constructor for CancelablePanesEventArgs.
		/// </summary>
		/// <param name="panes">The panes.</param>
		public CancelablePanesEventArgs( DockablePaneBase[] panes )
		{
			this.panes = panes;
		}

		/// <summary>
		/// The panes involved in the operation.
		/// </summary>
		public DockablePaneBase[] Panes
		{
			get
			{
				return this.panes;
			}
		}
	}

    #endregion // CancelablePanesEventArgs

    #region InitializePaneEventArgs

    /// <summary>
	/// Event arguments for floating window events fired from an <see cref="UltraDockManager"/>.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class InitializePaneEventArgs : System.EventArgs
	{
		/// <summary>
		/// Both values are fixed at construction; createdAutomatically tells handlers whether the
		/// manager made the pane itself.
		/// </summary>
		private DockablePaneBase pane = null;
		private bool createdAutomatically = false;

		/// <summary>
		/// Initializes a new InitializePaneEventArgs
		/// </summary>
		/// <param name="pane">Pane</param>
		/// <param name="createdAutomatically">True if this was created automatically by UltraDockManager, false otherwise. Happens when a pane needs to be displayed which was not previously created.</param>
		public InitializePaneEventArgs( DockablePaneBase pane, bool createdAutomatically )
		{
			this.pane = pane;
			this.createdAutomatically = createdAutomatically;
		}

		/// <summary>
		/// Gets the pane. 
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				return this.pane;
			}
		}

		/// <summary>
		/// True if this was created automatically by UltraDockManager, false otherwise. Happens when a pane needs to be displayed which was not previously created.
		/// </summary>
		public bool CreatedAutomatically
		{
			get
			{
				return this.createdAutomatically;
			}
		}
	}

    #endregion // InitializePaneEventArgs

    #region BeforeDockChangeEventArgs

    /// <summary>
	/// Event arguments for floating window events fired from an <see cref="UltraDockManager"/>.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class BeforeDockChangeEventArgs : CancelablePaneEventArgs
	{
		/// <summary>
		/// These fields describe where the move will land; Pane, passed to the base class, is the
		/// pane being moved, and Cancel can reject the move.
		/// </summary>
		private DockedLocation newLocation;
		private DockChangeType changeType;
		private DockableGroupPane parent = null;
		/// <summary>
		/// newIndex is stored without any range check against the parent's pane count.
		/// </summary>
		private int newIndex = 0;

		/// <summary>
		/// Initializes a new BeforeDockChangeEventArgs
		/// </summary>
		/// <param name="newLocation">Location</param>
		/// <param name="changeType">ChangeType</param>
		/// <param name="parent">Parent</param>
		/// <param name="newIndex">NewIndex</param>
		/// <param name="pane">Pane</param>
		public BeforeDockChangeEventArgs( DockedLocation newLocation, DockChangeType changeType, DockableGroupPane parent, int newIndex, DockablePaneBase pane ) : base( pane )
		{
			this.newLocation = newLocation;
			this.changeType = changeType;
			this.parent = parent;
			this.newIndex = newIndex;
		}

		/// <summary>
		/// Gets the location that the window will be in position in when the change type is applied. 
		/// </summary>
		public DockedLocation NewDockedLocation
		{
			get
			{
				return this.newLocation;
			}
		}

		/// <summary>
		/// Gets the DockChangeType. 
		/// </summary>
		public DockChangeType ChangeType
		{
			get
			{
				return this.changeType;
			}
		}

		/// <summary>
		/// Gets the parent that the pane will be placed in. 
		/// </summary>
		public DockableGroupPane Parent
		{
			get
			{
				return this.parent;
			}
		}

		/// <summary>
		/// Gets the index that the pane being moved will be in in the parent. 
		/// </summary>
		public int NewIndex
		{
			get
			{
				return this.newIndex;
			}
		}
	}

    #endregion // BeforeDockChangeEventArgs

    #region CancelableControlPaneEventArgs

    /// <summary>
	/// Event arguments for control pane events fired from an <see cref="UltraDockManager"/>.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class CancelableControlPaneEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Control-pane-only version of CancelablePaneEventArgs; any pane other than a
		/// DockableControlPane cannot be passed to it.
		/// </summary>
		private DockableControlPane pane	= null;

		/// <summary>
		/// Constructor for CancelableControlPaneEventArgs.
		/// </summary>
		/// <param name="pane">The pane.</param>
		public CancelableControlPaneEventArgs( DockableControlPane pane )
		{
			this.pane	= pane;
		}

		/// <summary>
		/// The pane being displayed.
		/// </summary>
		public DockableControlPane Pane
		{
			get
			{
				return this.pane;
			}
		}
	}

    #endregion // CancelableControlPaneEventArgs

    #region PaneDisplayedEventArgs

    /// <summary>
	/// Provides data for the <see cref="UltraDockManager.PaneDisplayed"/> event.
	/// </summary>
	/// <seealso cref="UltraDockManager.PaneDisplayed"/>
	[ComVisibleAttribute(true)]
	public class PaneDisplayedEventArgs : ControlPaneEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the PaneDisplayedEventArgs class
		/// </summary>
		/// <param name="pane">The pane.</param>
		public PaneDisplayedEventArgs( DockableControlPane pane ) : base( pane ) 
		{
		}
	}

    #endregion // PaneDisplayedEventArgs

    #region PaneHiddenEventArgs

    /// <summary>
	/// Provides data for the <see cref="UltraDockManager.PaneHidden"/> event.
	/// </summary>
	/// <seealso cref="UltraDockManager.PaneHidden"/>
	[ComVisibleAttribute(true)]
	public class PaneHiddenEventArgs : ControlPaneEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the PaneHiddenEventArgs class
		/// </summary>
		/// <param name="pane">The pane.</param>
		public PaneHiddenEventArgs( DockableControlPane pane ) : base( pane ) 
		{
		}
	}

    #endregion // PaneHiddenEventArgs
}
