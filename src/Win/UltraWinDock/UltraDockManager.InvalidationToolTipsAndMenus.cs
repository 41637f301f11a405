/*
 * Part of the dock manager that keeps its dock controls looking and behaving in step with the
 * host. It copies the host font to its areas, tracks which pane caption, tab or sliding group the
 * mouse is over, and repaints dock controls after changes. It keeps a versioned lookup of panes
 * keyed by id string: changes bump the version, and the next UpdatePanesCollection rebuilds the
 * table and clears parent ids that no longer resolve. It also shows and hides a single tooltip and
 * builds the shared context menu's items each time it opens, then routes item clicks back to pane
 * actions through a MenuItemInfo stored in each item's Tag. Property change notifications are
 * filtered before reaching the base class.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using ComponentModel = System.ComponentModel;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.IGControls;

namespace Infragistics.Win.UltraWinDock
{
	#region UltraDockManager

	public partial class UltraDockManager : UltraComponentControlManagerBase, 
		ISerializable, ISupportInitialize, IDeserializationCallback,
		IUltraLicensedComponent, IImageListProvider, IPersistComponentSettings
	{
		#region Private/Internal properties

		/// <summary>
		/// Gives every unpinned tab area, window docking area and the auto-hide control the host
		/// control's current font. It returns without changes when there is no host, and it skips
		/// null entries in the collections.
		/// </summary>
		private void InitializeControlFonts( )
		{
			if ( null == this.HostControl )
				return;

			Font controlFont = this.HostControl.Font;

			foreach ( UnpinnedTabArea uta in this.UnpinnedTabAreas )
			{
				if ( null != uta ) uta.Font = controlFont;
			}

			foreach ( WindowDockingArea wda in this.WindowDockingAreas )
			{
				if ( null != wda )
					wda.Font = controlFont;
			}

			// Moved flyout control to auto-hide control instead of keeping a dedicated
			// FlyoutControl member.
			//
			if ( null != this.AutoHideControl )
				this.AutoHideControl.Font = controlFont;
		}

		#region ContainsOwnedForm

		/// <summary>
		/// Starts at the deepest active control of the active form and walks up through parents, or
		/// through IOwnedForm owners. It returns true when potentialOwner is met on that chain. It
		/// returns false for null input, when there is no active form, or when the permission
		/// assert raises a SecurityException, which is swallowed.
		/// </summary>
		internal static bool ContainsOwnedForm( Control potentialOwner )
		{
			if ( null != potentialOwner )
			{
				try
				{
					// The all-windows UI permission is asserted so that Form.ActiveForm can be
					// read; if the assert fails, the catch below leaves the result false.
					UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
					uiPermission.Assert( );

					Form activeForm = Form.ActiveForm;

					if ( null != activeForm )
					{
						Control ctl = UltraDockManager.GetActiveControlResolved( activeForm );

						while ( null != ctl )
						{
							if ( ctl == potentialOwner )
								return true;

							// We should check for the IOwnedForm interface here because when the Designer disables the containter control,
							// these floating panes are reparented (right at design-time) to the designer's form which owns the container
							// and in turn these won't be the same and hence we won't accurately tell whether the floating pane's
							// owner is the active form or not.
							if (ctl is IOwnedForm)
								ctl = ((IOwnedForm)ctl).Owner;
							else
								ctl = ctl.Parent;
						}
					}
				}
				catch ( SecurityException )
				{
				}
			}

			return false;
		}

		/// <summary>
		/// Follows ActiveControl down through nested container controls. For example, a form whose
		/// active control is a user control that in turn has an active text box resolves to the
		/// text box. It stops at a control that is not a container or has no active control.
		/// </summary>
		private static Control GetActiveControlResolved( Control parent )
		{
			if ( parent is IContainerControl &&
				null != ( (IContainerControl)parent ).ActiveControl )
				return UltraDockManager.GetActiveControlResolved( ( (IContainerControl)parent ).ActiveControl );

			return parent;
		}
		#endregion // ContainsOwnedForm

		#region CanHotTrack

		/// <summary>
		/// Hot tracking is shown only when the HotTracking property is on, no drag is in progress
		/// and the manager is not inside an update batch.
		/// </summary>
		internal bool CanHotTrack
		{
			get
			{
				return this.HotTracking &&
					! this.DragManager.IsDragging &&
					! this.IsUpdating;
			}
		}

		#endregion // CanHotTrack

		#region IsHotTracking

		/// <summary>
		/// Returns true only when hot tracking is allowed right now and both the pane and the area
		/// match the pair last recorded by InternalMouseEnterElement.
		/// </summary>
		internal bool IsHotTracking( DockablePaneBase pane, HotTrackPaneArea area )
		{
			return    this.CanHotTrack
					&& pane == this.hotTrackingPane
					&& area == this.hotTrackingArea;
		}

		#endregion // IsHotTracking

		#region InternalMouseEnterElement

		/// <summary>
		/// Always records the entered element. For caption, tab item or sliding group elements it
		/// also records the pane found through the element's context and the matching area, then
		/// repaints that element. Any other element type leaves the recorded pane and area as they
		/// were.
		/// </summary>
		internal void InternalMouseEnterElement( UIElementEventArgs e )
		{
			// Keep track of the last entered element so when we are exiting from this control
			// to a child control, we don't set the UnpinnedTabAreas hovering to false.
			//
			this.lastEnteredElement = e.Element;

			UIElement element = e.Element;

			if ( element is PaneCaptionUIElement ||
					element is TabItemUIElement ||
					element is PaneSlidingGroupUIElement )
				this.hotTrackingPane = element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
			else
				return;

			if ( element is PaneCaptionUIElement )
				this.hotTrackingArea = HotTrackPaneArea.Caption;
			else if ( element is TabItemUIElement )
				this.hotTrackingArea = HotTrackPaneArea.Tab;
			else if ( element is PaneSlidingGroupUIElement )
				this.hotTrackingArea = HotTrackPaneArea.SlidingGroup;

			// The pane and area are recorded even during a drag or update; only the repaint waits
			// until CanHotTrack is true again.
			if ( this.CanHotTrack )
				element.Invalidate( );
		}

		#endregion // InternalMouseEnterElement

		#region InternalMouseLeaveElement

		/// <summary>
		/// Clears the last entered element for every element. For caption, tab item and sliding
		/// group elements it also resets the hot-tracked pane and area to none, repaints the
		/// element when allowed, and hides any tooltip.
		/// </summary>
		internal void InternalMouseLeaveElement( UIElementEventArgs e )
		{
			// Keep track of the last entered element so when we are exiting from this control
			// to a child control, we don't set the UnpinnedTabAreas hovering to false.
			//
			this.lastEnteredElement = null;

			UIElement element = e.Element;

			if ( element is PaneCaptionUIElement ||
					element is TabItemUIElement ||
					element is PaneSlidingGroupUIElement )
			{
				this.hotTrackingPane = null;
				this.hotTrackingArea = HotTrackPaneArea.None;

				if ( this.CanHotTrack )
					element.Invalidate( );

				this.HideToolTip( );
			}
		}

		#endregion // InternalMouseLeaveElement

		/// <summary>
		/// Returns the flyout pane. If the autohide control does not exist then returns null.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DockableControlPane FlyoutPane
		{
			get
			{
				return null == this.AutoHideControl ? null : this.AutoHideControl.FlyoutPane;
			}
		}
		#endregion // Private/Internal properties

		#region Drawing methods

		#region InvalidateUIElements

		/// <summary>
		/// Optionally dirties a provider's main UI element and then invalidates its control. When
		/// recursive is set, it repeats this for each child control that is both an
		/// IUltraControlElement and a DockControlBase. It returns early for a null provider, for a
		/// DockControlBase that has no control UI element, or when the main element is null.
		/// </summary>
		private void InvalidateUIElements( IUltraControlElement provider, bool dirtyChildElements, 
			bool recursive, bool invalidateChildControls )
		{
			if ( null == provider )
				return;

			// Checking HasControlUIElement first means a dock control that has no UI element is
			// left alone instead of having its MainUIElement read.
			if ( ( provider is DockControlBase ) &&
				! ( (DockControlBase)provider ).HasControlUIElement )
				return;

			ControlUIElementBase mainUIElement = provider.MainUIElement;

			if ( null == mainUIElement )
				return;

			// Added an optional parameter to dirty even the child elements.
			//
			if ( dirtyChildElements )
				mainUIElement.DirtyChildElements( );

			mainUIElement.Control.Invalidate( );

			if ( recursive )
			{
				// --------------------------------------------------------------------------
				foreach ( Control childControl in mainUIElement.Control.Controls )
				{
					if ( childControl is IUltraControlElement && childControl is DockControlBase )
						this.InvalidateUIElements( childControl as IUltraControlElement, dirtyChildElements, recursive, invalidateChildControls );
				}
				// --------------------------------------------------------------------------
			}
		}

		#endregion // InvalidateUIElements

		#region InvalidateAutoHideControl

		/// <summary>
		/// When recalculateSize is set, the auto-hide control's bounds are resynced before it is
		/// invalidated, so the repaint reflects the new size. The call is not recursive, and it
		/// does nothing without an auto-hide control.
		/// </summary>
		private void InvalidateAutoHideControl( bool dirtyChildElements, bool recalculateSize )
		{
			if ( null == this.AutoHideControl )
				return;

			if ( recalculateSize )
				this.AutoHideControl.SyncControlBounds( );

			this.InvalidateUIElements( this.AutoHideControl, dirtyChildElements, false, true );
		}

		#endregion // InvalidateAutoHideControl 

		#region InvalidateUnpinnedTabAreas

		/// <summary>
		/// Skipped while initializing. When recalculateSize is set, every tab group manager in an
		/// area is dirtied and the area's size is updated before that area is invalidated, so the
		/// repaint follows the new layout.
		/// </summary>
		private void InvalidateUnpinnedTabAreas( bool dirtyChildElements, bool recalculateSize ) 
		{
			if ( this.IsInitializing )
				return;

			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
			{
				if ( recalculateSize )
				{
					foreach ( UnpinnedTabManager manager in area.TabGroups )
						manager.Dirty( true, false, true );

					area.UpdateSize( );
				}

				this.InvalidateUIElements( area, dirtyChildElements, false, false );
			}
		}

		#endregion // InvalidateUnpinnedTabAreas

		#region InvalidatePaneControls

		/// <summary>
		/// Invalidates every window docking area and floating window, and also every dockable
		/// window when includeDockableWindows is set. None of these calls recurse into child
		/// controls, and nothing happens while initializing.
		/// </summary>
		private void InvalidatePaneControls( bool dirtyChildElements, 
			bool invalidateChildControls,
			bool includeDockableWindows )
		{		
			if ( this.IsInitializing )
				return;

			foreach ( WindowDockingArea windowDockingArea in this.WindowDockingAreas )
				this.InvalidateUIElements( windowDockingArea, dirtyChildElements, false,
					invalidateChildControls);
    		
			foreach ( FloatingWindowContainer floatingWindowContainer in this.FloatingWindows )
				this.InvalidateUIElements( floatingWindowContainer, dirtyChildElements, false, 
					invalidateChildControls );

			if ( includeDockableWindows )
				foreach ( DockableWindow pane in this.DockableWindows )
					this.InvalidateUIElements( pane, dirtyChildElements, false,
						invalidateChildControls );
		}

		#endregion // InvalidatePaneControls

		#endregion // Draw methods

		#region Item managing methods

		#region UpdatePanesCollection

		// Implementing a fast way of searching panes by guids.
		//
		private void IncrementPanesCollectionVersion( )
		{
			// Wraps from int.MaxValue to int.MinValue instead of overflowing. Because
			// UpdatePanesCollection only compares versions for equality, the wrap still counts as
			// a change.
			if ( this.panesCollectionVersion == int.MaxValue )
				this.panesCollectionVersion = int.MinValue;
			else
				this.panesCollectionVersion++;

			// Emptying the cache right away means no stale entry is found between a change and the
			// next rebuild.
			if ( null != this.panesCollection )
				this.panesCollection.Clear( );
		}

		/// <summary>
		/// Rebuilds the id lookup only when the version has moved since the last build, and never
		/// while unhooking. Dock areas and their nested panes are added first, then any control
		/// panes not already present. Finally, cached parent ids that point to no known pane are
		/// cleared.
		/// </summary>
		private void UpdatePanesCollection( )
		{
			if ( this.IsUnhooking )
				return;
			
			if ( this.lastCheckedPanesCollectionVersion == this.panesCollectionVersion )
				return;

			this.lastCheckedPanesCollectionVersion = this.panesCollectionVersion;

			// The HybridDictionary starts with room for 10 entries and uses case-sensitive keys.
			if ( null == this.panesCollection )
				this.panesCollection = new HybridDictionary( 10, false );
			else
				this.panesCollection.Clear( );

			if ( null != this.dockAreas )
			{
				foreach ( DockAreaPane pane in this.DockAreas )
				{
					// Add throws on a duplicate key, so dock areas and all their descendants must
					// have distinct id strings. Control panes below are checked with Contains
					// because they may already have been added from the tree.
					this.panesCollection.Add( pane.InternalIdString, pane );

					if ( pane.HasChildPanes( ) )
						this.AddChildPanes( pane );
				}
			}

			if ( null != this.controlPanes )
			{
				foreach ( DockableControlPane pane in this.controlPanes )
				{
					if ( ! this.panesCollection.Contains( pane.InternalIdString ) )
						this.panesCollection.Add( pane.InternalIdString, pane );
				}
			}

			// Sanity check to make sure that none the cached parent guids is bogus
			//
			foreach ( DictionaryEntry entry in this.panesCollection )
			{
				// For each pane that is not a dock area but belongs to one, a docked area
				// validates ParentDockedId and any other docked state validates ParentFloatingId.
				// A non-empty id whose ToString() form is not a key in the lookup is reset by
				// passing null to the setter.
				DockablePaneBase pane = entry.Value as DockablePaneBase;

				if ( pane is DockAreaPane )
					continue;

				DockAreaPane area = pane.DockAreaPane;
				if ( null == area )
					continue;

				if ( area.DockedState == DockedState.Docked )
				{
					if ( Guid.Empty != pane.ParentDockedId 
						&& ! this.panesCollection.Contains( pane.ParentDockedId.ToString( ) ) )
						pane.SetParentDocked( null );
				}
				else
				{
					if ( Guid.Empty != pane.ParentFloatingId 
						&& ! this.panesCollection.Contains( pane.ParentFloatingId.ToString( ) ) )
						pane.SetParentFloating( null );
				}
			}
		}

		/// <summary>
		/// Adds each pane of the group depth-first and recurses into nested groups. The group
		/// itself is not added here; the caller adds it.
		/// </summary>
		private void AddChildPanes( DockableGroupPane group )
		{
			if ( null == group )
				return;

			foreach ( DockablePaneBase pane in group.Panes )
			{
				this.panesCollection.Add( pane.InternalIdString, pane );

				if ( pane is DockableGroupPane )
					this.AddChildPanes( (DockableGroupPane)pane );
			}
		}
		#endregion // UpdatePanesCollection

		#region PanesCollectionVersion

		private int PanesCollectionVersion
		{
			get
			{
				return this.panesCollectionVersion;
			}
		}

		#endregion // PanesCollectionVersion

		#region LastCheckedPanesCollectionVersion

		private int LastCheckedPanesCollectionVersion
		{
			get
			{
				return this.lastCheckedPanesCollectionVersion;
			}
		}

		#endregion // LastCheckedPanesCollectionVersion

		#endregion // Item managing methods

		#region General methods 

		#region ShowUnpinnedToolTip

		/// <summary>
		/// Shows the tooltip over the unpinned tab area that holds the pane, always with showAlways
		/// set. Nothing happens for a null or pinned pane, or when no area is found.
		/// </summary>
		internal void ShowUnpinnedToolTip( DockableControlPane pane, string tooltip )
		{
			if ( null == pane || ! pane.IsUnpinned )
				return;

			UnpinnedTabArea area = this.GetUnpinnedAreaForPane( pane );
			if ( null != area )
				this.ShowToolTip( area, tooltip, true );
		}

		#endregion // ShowUnpinnedToolTip

		#region ShowToolTip

		/// <summary>
		/// Throws ArgumentNullException for a null element; otherwise forwards to the control
		/// overload using the element's control.
		/// </summary>
		internal void ShowToolTip( UIElement element, string tooltip, bool showAlways )
		{
			if ( null == element )
				throw new System.ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_49") );

			this.ShowToolTip( null != element ? element.Control : null, tooltip, showAlways );
		}

		/// <summary>
		/// Returns first in design mode or for a null control, and in those cases any current tip
		/// is kept. Otherwise the current tip is hidden before the ShowToolTips and empty-text
		/// checks, so turning tips off or passing empty text still removes an old tip.
		/// </summary>
		internal void ShowToolTip( Control control, string tooltip, bool showAlways )
		{
			if ( this.IsDesignMode )
				return;

			if ( null == control )
				return;

			this.HideToolTip( );

			if ( !this.ShowToolTips )
				return;

			if ( null == tooltip || tooltip.Length == 0 )
				return;

			// With showAlways set, the tip is shown only while the application has an active form.
			// If reading ActiveForm raises a SecurityException, this check is skipped and the tip
			// is shown.
			if ( showAlways )
			{
				UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

				try
				{
					uiPermission.Assert( );

					if ( null == Form.ActiveForm )
						return;

					CodeAccessPermission.RevertAssert();
				}
				catch ( SecurityException )
				{
				}
			}

			// HideToolTip above has already disposed and cleared any earlier tip, so a new ToolTip
			// bound to this control is created on each show.
			if ( null == this.tooltip )
				this.tooltip = new ToolTip( control, ComponentRole );

			this.tooltip.ToolTipText = tooltip;
			this.tooltip.Show( );

			ResetCursorPosition( );
		}

		/// <summary>
		/// Hides, disposes and clears the tooltip. It does nothing in design mode or when no tip
		/// exists.
		/// </summary>
		internal void HideToolTip( )
		{
			if ( this.IsDesignMode )
				return;

			if ( null == this.tooltip )
				return;

			this.tooltip.Hide( );
			this.tooltip.Dispose( );
			this.tooltip = null;
		}

		#endregion // ShowToolTip

		#region Context Menu Methods

		/// <summary>
		/// Creates the shared menu on first access and hooks OnMenuPopup to it. On every access it
		/// sets the menu style from the resolved window style; any style not listed falls back to
		/// OfficeXP.
		/// </summary>
		internal IGContextMenu ContextMenu
		{
			get
			{
				if ( null == this.contextMenuManager )
				{
					this.contextMenuManager = new IGContextMenu( );
					this.contextMenuManager.Popup += new EventHandler( this.OnMenuPopup );
				}

				// Update the IGContextMenu's style to match that of the control.
				// 
				// -------------------------------------------------------------------
				WindowStyle windowStyle = this.WindowStyleResolved;
				
                switch ( windowStyle )
				{
					case WindowStyle.Office2003:
						this.contextMenuManager.Style = MenuStyle.Office2003;
						break;
					case WindowStyle.VisualStudio2005:
						this.contextMenuManager.Style = MenuStyle.VisualStudio2005;
						break;
					case WindowStyle.Office2007:
						this.contextMenuManager.Style = MenuStyle.Office2007;
						break;
					case WindowStyle.VisualStudio2008:
						this.contextMenuManager.Style = MenuStyle.VisualStudio2008;
						break;
					default:
						this.contextMenuManager.Style = MenuStyle.OfficeXP;
						break;
				}
				// -------------------------------------------------------------------

				return this.contextMenuManager;
			}
		}

		private void AddContextMenu( Control control )
		{
			if ( this.IsDesignMode )
				return;

			if ( null == control )
				return;	

			control.ContextMenu = this.ContextMenu;			
		}

		/// <summary>
		/// Only clears the menu when it is this manager's shared menu, so a menu assigned elsewhere
		/// is kept. Reading ContextMenu here creates the shared menu if it does not exist yet.
		/// </summary>
		private void RemoveContextMenu( Control control )
		{
			if ( this.IsDesignMode )
				return;

			if ( null != control && control.ContextMenu == this.ContextMenu )
				control.ContextMenu = null;				
		}

		/// <summary>
		/// Attaches the shared menu when useDefaultContextMenus is set and detaches it otherwise.
		/// </summary>
		private void InitializeContextMenu( Control control )
		{
			if ( this.useDefaultContextMenus )
				this.AddContextMenu( control );
			else
				this.RemoveContextMenu( control );
		}

		/// <summary>
		/// Applies that choice to every unpinned tab area, dockable window, window docking area and
		/// MDI child form; skipped in design mode.
		/// </summary>
		private void InitializeContextMenus( )
		{
			if ( this.IsDesignMode )
				return;

			foreach ( UnpinnedTabArea unpinnedTabArea in this.UnpinnedTabAreas )
				this.InitializeContextMenu( unpinnedTabArea );

			foreach ( DockableWindow dockableWindow in this.DockableWindows )
				this.InitializeContextMenu( dockableWindow );

			foreach ( WindowDockingArea windowDockingArea in this.WindowDockingAreas )
				this.InitializeContextMenu( windowDockingArea );

			foreach ( MdiChildFormBase mdiChild in this.MdiChildForms )
				this.InitializeContextMenu( mdiChild );
		}

		/// <summary>
		/// Caches a single delegate to OnMenuItemClick, created on first use, which every generated
		/// menu item shares.
		/// </summary>
		private System.EventHandler MenuItemClickHandler
		{
			get
			{
				if ( null == this.menuItemClickHandler )
					this.menuItemClickHandler = new System.EventHandler(this.OnMenuItemClick);

				return this.menuItemClickHandler;
			}
		}

		/// <summary>
		/// Reads the MenuItemInfo stored in the item's Tag and runs its action on the pane. Hide
		/// and AutoHide go through the close and pin button handling, Float toggles the dock state,
		/// Activate flies out an unpinned control pane or otherwise activates the pane, and
		/// MdiChild flips IsMdiChild. Exceptions are swallowed, and the IsInView events suspended
		/// at the start are always resumed in the finally block.
		/// </summary>
		private void OnMenuItemClick( object sender, EventArgs e )
		{
			IGMenuItem menuItem = sender as IGMenuItem;

			if ( null == menuItem ) return;

			try
			{
				this.SuspendIsInViewEvents( );

				// An unexpected Tag makes this cast or the field reads below throw, and the empty
				// catch absorbs that.
				UltraDockManager.MenuItemInfo data = (UltraDockManager.MenuItemInfo)menuItem.Tag;

				DockablePaneBase pane = data.pane;
				UltraDockManager.MenuItemAction action = data.action;

				switch ( action )
				{
					case UltraDockManager.MenuItemAction.Hide :
						pane.ProcessButtonClick( PaneButton.Close, null );
						break;

					case UltraDockManager.MenuItemAction.Float :
					{
						pane.ToggleDockState( );
						break;
					}
						
					case UltraDockManager.MenuItemAction.AutoHide :
						pane.ProcessButtonClick( PaneButton.Pin, null );
						break;

					case UltraDockManager.MenuItemAction.Activate :
					{
						DockableControlPane controlPane = pane as DockableControlPane;

						if ( null != controlPane && controlPane.IsUnpinned )
							controlPane.Flyout( true, true );
						else
							pane.Activate( );

						break;
					}
						
					case UltraDockManager.MenuItemAction.MdiChild :
					{
						DockableControlPane controlPane = pane as DockableControlPane;
						if ( null != controlPane )
							controlPane.IsMdiChild = ! controlPane.IsMdiChild;

						break;
					}
				}
			}
			catch	// Suppress errors
			{
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
		}

		/// <summary>
		/// Rebuilds the items each time the menu opens, based on the control it opened on and the
		/// mouse position. Items are cleared first, so a missing or disposed source control leaves
		/// an empty menu.
		/// </summary>
		private void OnMenuPopup( object sender, EventArgs e )
		{
			Point mousePoint = Control.MousePosition;
			Control sourceControl = this.ContextMenu.SourceControl;
			this.ContextMenu.MenuItems.Clear( );

			if ( null == sourceControl || sourceControl.IsDisposed )
				return;

			// An MDI child form gets Hide, Floating and Dockable items for its pane, whatever the
			// mouse position. Here the Dockable item keeps its default state: enabled and
			// unchecked.
			if ( sourceControl is MdiChildFormBase )
			{
				DockableControlPane pane = ((MdiChildFormBase) sourceControl).Pane;

				IGMenuItem menuItemHide = new IGMenuItem( );
				IGMenuItem menuItemFloating = new IGMenuItem( );
				IGMenuItem menuItemDockable = new IGMenuItem( );

				menuItemHide.Text = Shared.SR.GetString( "ContextMenuHide" );
				menuItemFloating.Text = Shared.SR.GetString( "ContextMenuFloating" );
				menuItemDockable.Text = Shared.SR.GetString( "ContextMenuDockable" );

				menuItemHide.Click += this.MenuItemClickHandler;
				menuItemFloating.Click += this.MenuItemClickHandler;
				menuItemDockable.Click += this.MenuItemClickHandler;

				menuItemHide.Tag = new MenuItemInfo( pane, MenuItemAction.Hide );
				menuItemFloating.Tag = new MenuItemInfo( pane, MenuItemAction.Float );
				menuItemDockable.Tag = new MenuItemInfo( pane, MenuItemAction.MdiChild );

				menuItemHide.Enabled = pane.IsButtonEnabled( PaneButton.Close );
				menuItemFloating.Enabled = pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;

				this.ContextMenu.MenuItems.AddRange( new MenuItem[] { 
															   menuItemHide, 
															   menuItemFloating,
															   menuItemDockable } );

				return;
			}
            
			// The mouse position is converted to client coordinates. When it lies over a visible
			// child control, the menu is left empty. If the permission assert raises a
			// SecurityException, this check is skipped.
			mousePoint = sourceControl.PointToClient( mousePoint );
			Rectangle sourceClientRect = sourceControl.ClientRectangle;
			bool isMouseInSourceClientRect = sourceClientRect.Contains( mousePoint );

			if ( isMouseInSourceClientRect )
			{
				try
				{
					UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

					uiPermission.Assert( );

					if ( sourceControl.GetChildAtPoint( mousePoint, GetChildAtPointSkip.Invisible ) != null )
						return;

					CodeAccessPermission.RevertAssert( );
				}
				catch ( SecurityException )
				{
				}	
			}

			// If this is unpinned area then display the tabs in that area
			// in the context menu
			//
			if ( sourceControl is UnpinnedTabArea )
			{
				// An unpinned tab area lists one Activate item per tab across all of its tab
				// groups, in group order.
				UnpinnedTabArea unpinnedTabArea = (UnpinnedTabArea)sourceControl;

				foreach ( UnpinnedTabManager area in unpinnedTabArea.TabGroups )
				{
					foreach ( ITabItem tabItem in area.Tabs )
					{
						DockablePaneBase tabPane = tabItem as DockablePaneBase;

						IGMenuItem item = new IGMenuItem();
						item.Text = tabItem.Text;
						item.Tag = new MenuItemInfo( tabPane, MenuItemAction.Activate );						
						item.Click += this.MenuItemClickHandler;
                        
						this.ContextMenu.MenuItems.Add( item );	
					}
				}

				return;
			}
			// Otherwise look for hovering tabs

			if ( ! ( sourceControl is WindowDockingArea || sourceControl is DockableWindow ) )
				return;

			// Hit-tests the control's main UI element at the mouse point to find the element under
			// the cursor.
			UIElement captionElement = ( (IUltraControlElement)sourceControl ).MainUIElement.ElementFromPoint( mousePoint );
            
			if ( null == captionElement )
				return;

			// Don't show the context menu on the splitters.
			//
			if ( captionElement is PaneSplitterUIElementBase )
				return;

			// Get the pane from the ui element
			//
			DockablePaneBase dockablePane = captionElement.GetContext( 
				typeof( DockablePaneBase ) ) as DockablePaneBase;
			
			// The pane corresponding to a UIElement may be null.
			// In such a case just ignore the context menu.
			//
			if ( null == dockablePane )
				return;

			// When the element sits in a tab row of a group pane, the menu targets the group's
			// selected tab pane instead of the group itself.
			if ( captionElement.GetAncestor( typeof( TabRowUIElement ) ) is TabRowUIElement && 
				dockablePane is DockableGroupPane )
			{
				// Find the active tab
				//
				DockableGroupPane group = (DockableGroupPane)dockablePane;
				dockablePane	= group.SelectedTabPane;
			}

			IGMenuItem itemHide = new IGMenuItem();
			IGMenuItem itemFloating = new IGMenuItem();
			IGMenuItem itemDockable = null;

			bool isFloating = dockablePane.DockedState == DockedState.Floating;

			itemHide.Text = Shared.SR.GetString( "ContextMenuHide" );
			itemFloating.Text = Shared.SR.GetString( "ContextMenuFloating" );

			itemHide.Click += this.MenuItemClickHandler;
			itemFloating.Click += this.MenuItemClickHandler;

			itemHide.Tag = new MenuItemInfo( dockablePane, MenuItemAction.Hide );
			itemFloating.Tag = new MenuItemInfo( dockablePane, MenuItemAction.Float );
                        
			// Dockable Menu Item available only on application forms
			//
			if ( this.CanCreateMdiChildForms && dockablePane is DockableControlPane
				&& dockablePane.SettingsResolved.CanDisplayAsMdiChild == DefaultableBoolean.True )
			{
				itemDockable = new IGMenuItem();

				itemDockable.Text = Shared.SR.GetString( "ContextMenuDockable" );
			
				itemDockable.Click += this.MenuItemClickHandler;

				itemDockable.Tag = new MenuItemInfo( dockablePane, MenuItemAction.MdiChild );

				itemDockable.Checked = true;

				if ( dockablePane.IsUnpinned )
					itemDockable.Enabled = false;

				this.ContextMenu.MenuItems.Add( itemDockable );
			}

			// Disabled the close and floating options if the pane
			// was unpinned.
			//
			if ( dockablePane.IsUnpinned )
			{						
				itemHide.Enabled = false;
				itemFloating.Enabled = false;
			}
			else
			{
				itemHide.Enabled = dockablePane.IsButtonEnabled( PaneButton.Close );

				// For a floating pane the Floating item keeps its default enabled state and is
				// shown checked; clicking it runs ToggleDockState.
				if ( ! isFloating )
					itemFloating.Enabled = dockablePane.SettingsResolved.AllowFloating == DefaultableBoolean.True;
			}

			itemFloating.Checked = isFloating;

			// The Auto Hide item appears only for non-floating panes when the pin button is shown.
			// It is checked when the pane is already unpinned and follows the pin button's enabled
			// state.
			if ( ! isFloating && this.ShowPinButton )
			{
				IGMenuItem itemPin = new IGMenuItem();
				
				itemPin.Text = Shared.SR.GetString( "ContextMenuAutoHide" );
                
				itemPin.Click += this.MenuItemClickHandler;

				itemPin.Tag = new MenuItemInfo( dockablePane, MenuItemAction.AutoHide );

				itemPin.Checked = dockablePane.IsUnpinned;

				itemPin.Enabled = dockablePane.IsButtonEnabled( PaneButton.Pin );

				this.ContextMenu.MenuItems.AddRange( new MenuItem[] { 
															   itemHide, 
															   itemFloating,
															   itemPin } );
			}
			else
			{
				this.ContextMenu.MenuItems.AddRange( new MenuItem[] { 
															   itemHide, 
															   itemFloating } );
			}
		}

		#endregion // Context Menu Methods

		#region OnPropertyChanged

		/// <summary>
		/// First marks cached style values dirty when one of the listed appearance properties
		/// changes. It then keeps the notification from reaching the base class while initializing
		/// in design mode, while disposing or while loading from a stream. The cache is still
		/// dirtied in those cases because that step runs first.
		/// </summary>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{				
			if ( e.ChangeInfo.PropId is PropertyIds )
			{				
				PropertyIds propId = (PropertyIds)e.ChangeInfo.PropId;

				switch ( propId )
				{
					case PropertyIds.WindowStyle:				
					case PropertyIds.CaptionButtonStyle:				
					case PropertyIds.ImageList:	
					case PropertyIds.UnpinnedTabStyle:
					case PropertyIds.DisplayStyle:
					case PropertyIds.ScrollBarLook:
					case PropertyIds.Settings:
						StyleUtils.DirtyCachedPropertyVals( this );						
						break;
				}
			}

			// This flag may have been set the first time the dockmanager
			// serializes its settings to the UltraDockManagerDesigner
			if ( this.IsDesignMode && this.initializingComponent )
				return;

			if ( this.IsDisposing )
				return;

			if ( this.isLoadingFromStream )
				return;

			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#endregion // General methods 

		#region RectangleToScreen

		/// <summary>
		/// Converts through the host control. Without a host, the rectangle is returned unchanged.
		/// </summary>
		internal Rectangle RectangleToScreen( Rectangle rect )
		{
			if ( null == this.HostControl )
				return rect;
			else
				return this.HostControl.RectangleToScreen( rect );
		}

		#endregion // RectangleToScreen

		#region RectangleToClient

		/// <summary>
		/// Like RectangleToScreen, the rectangle is returned unchanged when there is no host
		/// control.
		/// </summary>
		internal Rectangle RectangleToClient( Rectangle rect )
		{
			if ( null == this.HostControl )
				return rect;
			else
				return this.HostControl.RectangleToClient( rect );
		}

		#endregion // RectangleToClient

		#region LogEvent

		/// <summary>
		/// Because of the Conditional attribute, calls to this method are dropped from builds where
		/// DEBUG is not defined; the body is empty in either case.
		/// </summary>
		[ Conditional( "DEBUG" ) ]
		internal static void LogEvent( string message )
		{
		}

		#endregion // LogEvent
	}

	#endregion // UltraDockManager
}
