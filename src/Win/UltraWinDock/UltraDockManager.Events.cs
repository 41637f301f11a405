using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinTabs;
using System.Configuration;

namespace Infragistics.Win.UltraWinDock
{
	#region Class UltraDockManager

	/// <summary>
	/// UltraDockManager component.
	/// </summary>
	public partial class UltraDockManager : 
		Infragistics.Win.UltraComponentControlManagerBase, 
		Infragistics.Shared.IUltraLicensedComponent,
		ISupportInitialize,
		System.Runtime.Serialization.ISerializable, 
		System.Runtime.Serialization.IDeserializationCallback,
		IImageListProvider,
        IPersistComponentSettings
	{
		#region Methods

		#region ProcessMnemonic

        /// <summary>
        /// Explicitly called to determine if a control responds to a mnemonic
        /// </summary>
        /// <param name="charCode">The mnemonic character.</param>
        /// <param name="control">The control that received the mnemonic.</param>
        /// <returns>True if the mnemonic was processed.</returns>
        protected internal virtual bool ProcessMnemonic(char charCode, Control control)
        {
            // Hidden controls never handle mnemonics, and neither does a disabled or hidden
            // manager.
            if (control == null || !control.Visible)
                return false;

            if (!this.Enabled || !this.Visible)
                return false;
                
            if (control is AutoHideControl)
            {
                // For the auto-hide control, only unpinned panes that belong to a dock area are
                // considered. The first pane whose mnemonic matches handles the character, and its
                // result is returned.
                foreach (DockableControlPane ctrlPane in this.ControlPanes)
                {
                    if (ctrlPane.DockAreaPane == null)
                        continue;

                    if (!ctrlPane.IsUnpinned)
                        continue;

					if (ctrlPane.IsMnemonic(charCode))
						return ctrlPane.ProcessMnemonic(charCode);
                }
            }
            else if (control is DockableWindow)
            {
                DockableWindow dockableWindow = (DockableWindow)control;

                DockablePaneBase pane = dockableWindow.Pane;

                if (pane == null)
                    return false;

                // A dockable window passes the mnemonic straight to its own pane, whether or not
                // that pane declares a match.
                return pane.ProcessMnemonic(charCode);
            }
            else
            if (control is UnpinnedTabArea)
            {
                UnpinnedTabArea unpinnedTabArea = (UnpinnedTabArea)control;
				foreach (UnpinnedTabManager tgroup in unpinnedTabArea.TabGroups)
				{
					// Tabs are searched group by group in order. The first pane that matches wins,
					// and tabs that are not panes are ignored.
					foreach (ITabItem tabItem in tgroup.Tabs)
					{
						DockablePaneBase pane = tabItem as DockablePaneBase;
						if (pane != null && pane.IsMnemonic(charCode))
							return pane.ProcessMnemonic(charCode);
					}
				}
			}
			else if (control is WindowDockingArea)
			{
				WindowDockingArea wda = (WindowDockingArea)control;
				// Docking areas search their whole pane tree through the group overload.
				return this.ProcessMnemonic(charCode, (DockableGroupPane)wda.Pane);
			}

			return false;
		}

		/// <summary>
		/// Determines if a pane of the group responds to a mnemonic
		/// </summary>
		/// <param name="charCode">The mnemonic character.</param>
		/// <param name="group">The group pane to search.</param>
		/// <returns>True if the mnemonic was processed.</returns>
		private bool ProcessMnemonic( char charCode, DockableGroupPane group )
		{
			if ( group == null )
				return false;

			foreach ( Infragistics.Win.UltraWinDock.DockablePaneBase pane in group.Panes )
			{
				// The search is depth first, so a nested group's panes get the character before
				// its siblings do. If a nested group does not process it, the search goes on and
				// the group is also tested as an ordinary pane.
				if ( pane is DockableGroupPane && this.ProcessMnemonic( charCode, (DockableGroupPane)pane ) )
					return true;

				if ( pane.IsMnemonic( charCode ) )
					return pane.ProcessMnemonic( charCode );
			}

			// When no child matches, the group itself gets the mnemonic.
			return group.ProcessMnemonic( charCode );
		}
        #endregion ProcessMnemonic
        
        #region InitializeAllowDrop

        private void InitializeAllowDrop(bool value)
		{
			// Until initialization finishes the dock controls may not exist yet, so the drop
			// setting is not pushed to them.
			if (!this.IsInitialized)
				return;

			if (!this.CanSetAllowDrop)
				return;

			try
			{
				UIPermission uiPermission = new UIPermission( UIPermissionClipboard.AllClipboard );
				// The clipboard permission is demanded before any control is touched. When the
				// demand fails, no control is changed and the SecurityException is swallowed, so
				// AllowDrop keeps its current value everywhere.
				uiPermission.Demand();

				UnpinnedTabArea[] areas = this.UnpinnedTabAreas;
				for ( int i = 0; i < areas.Length; i++ )
				{
					UnpinnedTabArea area = areas[ i ];
					area.AllowDrop = value;
				}

				// Every kind of dock surface gets the same value: unpinned tab areas, docking
				// areas, dockable windows, floating windows and the auto-hide control. This keeps
				// drag-over activation consistent across them.
				foreach ( WindowDockingArea area in this.WindowDockingAreas )
				{
					area.AllowDrop = value;
				}

				foreach ( DockableWindow w in this.DockableWindows )
				{
					w.AllowDrop = value;
				}

				foreach ( FloatingWindowContainer container in this.FloatingWindows )
				{
					container.AllowDrop = value;
				}

				if ( this.AutoHideControl != null )
				{
					this.AutoHideControl.AllowDrop = value;
				}
			}
			catch ( SecurityException )
			{
			}
		}

		private void InitializeAllowDrop( Control control, bool value )
		{
			try
			{
				UIPermission uiPermission = new UIPermission( UIPermissionClipboard.AllClipboard );
				// This is the same permission rule as the bulk version, applied to a single
				// control. If the demand fails, the control is left unchanged.
				uiPermission.Demand();

				control.AllowDrop = value;
			}
			catch ( SecurityException )
			{
			}
		}

		private bool CanSetAllowDrop
		{
			get
			{
				// AllowDrop needs OLE drag-and-drop, which Windows Forms supports only on a
				// single-threaded apartment thread. On other threads setting it throws, so the
				// whole update is skipped.
				return Thread.CurrentThread.GetApartmentState() == ApartmentState.STA;
			}
		}

		#endregion InitializeAllowDrop

		#region ProcessDragDropAction

        /// <summary>
        /// Processes a drag and drop action over one of the dock controls.
        /// </summary>
        /// <param name="control">The dock control being dragged over.</param>
        /// <param name="e">The drag event data.</param>
        /// <param name="action">The drag and drop action.</param>
		protected internal virtual void ProcessDragDropAction( DockControlBase control, DragEventArgs e, DragDropAction action )
		{
            switch (action)
            {
                #region DragDropAction.Reset, DragDropAction.UpdateUI

                case DragDropAction.Reset:
				case DragDropAction.UpdateUI:
				{
					// Clearing the cached element means the next drag-over reacts again, even over
					// the same element it was last over.
					this.dragOverElement = null;
					break;
				}

				#endregion DragDropAction.Reset, DragDropAction.UpdateUI

				#region Default (Unpinned UIs)

                default:
                    {
                        // if the control is the DockableWindow, WindowDockingArea, or
                        // unpinnedtabarea, then get the element from the point
                        if (!(control is UnpinnedTabArea) &&
                            !(control is WindowDockingArea) &&
                            !(control is DockableWindow))
                            break;

                        if (control == null || control.IsDisposed || control.Disposing)
                            break;

                        // see if the control supports hit testing
                        IUltraControlElement elementContainer = control as IUltraControlElement;
                        if (elementContainer == null || elementContainer.MainUIElement == null)
                            break;

                        // get the element
                        ControlUIElementBase mainElement = elementContainer.MainUIElement;
                        Point point = new Point(e.X, e.Y);
                        // The drag coordinates are in screen space and must be converted to client
                        // space before hit testing.
                        point = control.PointToClient(point);
                        UIElement element = mainElement.ElementFromPoint(point);

                        // bail if the element is the same
                        if (element == this.dragOverElement)
                            break;

                        // The element is cached even when it is null or is not a tab. Moving back
                        // onto a tab then counts as a change.
                        this.dragOverElement = element;

                        if (element == null)
                            break;

                        // bail if we are not over tab area or a pane sliding group header
                        if (element.GetAncestor(typeof(Infragistics.Win.UltraWinTabs.TabItemButtonUIElement)) == null &&
                            element.GetAncestor(typeof(Infragistics.Win.UltraWinTabs.TabItemUIElement)) == null &&
                            element.GetAncestor(typeof(PaneSlidingGroupUIElement)) == null)
                            break;

                        // try to get the DockablePaneBase for the tab item or header
                        DockablePaneBase pane = element.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
                        if (pane == null)
                            break;

                        // if the pane is unpinned and a control pane, then show it as a flyout
                        if (pane.IsUnpinned && pane is DockableControlPane)
                        {
                            this.ShowFlyoutPane((DockableControlPane)pane, false, true, DefaultableBoolean.False);
                        }
                        else
                        {
                            pane.IsSelectedTab = true;
                        }

                        break;

                    } //default
                #endregion Default (Unpinned UIs)
            }
        }
		#endregion ProcessDragDropAction
		#region CreateMetricsFont

		internal Font CreateMetricsFont(TabManagerBase tabManager)
		{
			// if the host control (owning form) is null then return null
			if (this.HostControl == null)
				return null;

			int tabCount = tabManager.Tabs.Count;
			// Index 0 is left at the default TabState value. Together with indexes 1 to 3, each
			// tab is resolved in four states so the font covers every look a tab can take.
			TabState[] states = new TabState[4];

			states[1] = TabState.Selected | TabState.Active;
			states[2] = TabState.Hot;
			states[3] = TabState.Selected | TabState.Hot | TabState.Active;

			TabState[] tabStates = states;
			int stateCount = tabStates.Length;

			// There is one slot per tab per state, laid out tab by tab. With 3 tabs that is 12
			// slots, and tab 2 in state 1 sits at offset 2*4+1 = 9.
			AppearanceData[] tabDatas = new AppearanceData[tabCount * stateCount];

			// create an array of all possible appearances per tab and tab state
			for (int t = 0; t < tabCount; t++)
			{
				DockablePaneBase pane = tabManager.Tabs[t] as DockablePaneBase;

				for (int s = 0; s < stateCount; s++)
				{
					int offset = (t * stateCount) + s;

					// Tabs that are not panes keep an empty AppearanceData. That slot adds nothing
					// beyond the host font to the largest-font choice.
					tabDatas[offset] = new AppearanceData();

					if (pane != null)
					{
						AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

						pane.SettingsResolved.ResolveTabAppearance(
							ref tabDatas[offset],
							ref requestedProps,
							tabStates[s],
							false);
					}
				}
			}


			// find the largest font and return it
			return Infragistics.Win.Utilities.CreateLargestFont(
				tabDatas,
				this.HostControl.Font,
				DrawUtility.GetGdiDrawStringFlags(this));
		}

		#endregion CreateMetricsFont

		#region DirtyTabManagers

		internal void DirtyTabManagers(Utilities.TabManagerChangeType changeType)
		{
			foreach (DockAreaPane dap in this.DockAreas)
				dap.DirtyTabInfo(changeType, true);

			// Unpinned tab groups do not belong to any dock area, so they are dirtied separately.
			this.DirtyUnpinnedTabManagers(changeType);
		}

		#endregion DirtyTabManagers

		#region DirtyUnpinnedTabManagers

		private void DirtyUnpinnedTabManagers(Utilities.TabManagerChangeType changeType)
		{
			if (this.UnpinnedTabAreas == null)
				return;

			UnpinnedTabArea[] areas = this.UnpinnedTabAreas;
			for (int i = 0; i < areas.Length; i++)
			{
				UnpinnedTabArea area = areas[i];

				// Null entries in the unpinned area array are skipped.
				if (area != null)
				{
					foreach (UnpinnedTabManager tabGroup in area.TabGroups)
					{
						tabGroup.DirtyTabInfo(changeType);
					}
				} 
			}
		}

		#endregion DirtyUnpinnedTabManagers

		#region NotifyValidateChildren

		internal void NotifyValidateChildren( bool beforeValidate )
		{
			// construct the list of containers we manage if this is the first recursion
			if ( this.validateChildrenCount == 0 && beforeValidate )
			{
				// The list is a snapshot taken at the outermost call. Containers created while
				// validation is running are not in it and are not reset at the end.
				this.validateChildrenList = new List<DockControlBase>();

				if ( this.autoHideControl != null )
					this.validateChildrenList.Add( this.autoHideControl as DockControlBase );

				foreach ( WindowDockingArea wda in this.WindowDockingAreas )
					this.validateChildrenList.Add( wda as DockControlBase );

				foreach ( DockableWindow w in this.DockableWindows )
					this.validateChildrenList.Add( w as DockControlBase );

				// Disposed or disposing containers are skipped, because a container can be torn
				// down between the time the list is built and the time it is walked.
				foreach ( DockControlBase container in this.validateChildrenList )
				{
					if ( !container.Disposing && !container.IsDisposed )
						container.SetContainerControlState( true );
				}
			}

			// reset the state of the containers we manage if this is the last recursion
			else if ( this.validateChildrenCount == 1 && !beforeValidate )
			{
				foreach ( DockControlBase container in this.validateChildrenList )
				{
					if ( !container.Disposing && !container.IsDisposed )
						container.SetContainerControlState( false );
				}
			}

			// The counter tracks how deeply validation calls are nested. It goes up on every
			// "before" call and down on every "after" call, so only the outermost pair builds the
			// list and resets the container state. Callers must always pair a true call with a
			// false call, as the finally in ValidateChildren does, or the count drifts and the
			// state is never reset.
			this.validateChildrenCount += beforeValidate ? 1 : -1;
		}

		/// <summary>
		/// Validate the children of the HostControl.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method will validate the children of the HostControl
		/// and its descendants recursively.
		/// </para>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ValidateChildren()
		{
			return this.ValidateChildren( Infragistics.Win.UltraWinDock.ValidationSource.HostControl, System.Windows.Forms.ValidationConstraints.Selectable );
		}

		/// <summary>
		/// Validate the children of the HostControl with the specified ValidationConstraints.
		/// </summary>
		/// <param name="validationConstraints">A <see cref="System.Windows.Forms.ValidationConstraints"/> enumeration.</param>
		/// <remarks>
		/// <para class="body">
		/// This method will validate the children of the HostControl
		/// and its descendants recursively, using the base Control.ValidateChildren
		/// method.
		/// </para>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ValidateChildren( System.Windows.Forms.ValidationConstraints validationConstraints )
		{
			return this.ValidateChildren( Infragistics.Win.UltraWinDock.ValidationSource.HostControl, validationConstraints );
		}

		/// <summary>
		/// Validate the children of a the specified ValidationSource.
		/// </summary>
		/// <param name="validationSource">A <see cref="Infragistics.Win.UltraWinDock.ValidationSource"/> enumeration.</param>
		/// <remarks>
		/// <para class="body">
		/// This method will validate the children of the specified ValidationSource dock
		/// container control and its descendants recursively. If the ValidationSource is
		/// the HostControl, this method returns true if the HostControl is null.
		/// </para>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ValidateChildren( Infragistics.Win.UltraWinDock.ValidationSource validationSource )
		{
			return this.ValidateChildren( validationSource, System.Windows.Forms.ValidationConstraints.Selectable );
		}

		/// <summary>
		/// Validate the children of a the specified ValidationSource with the specified ValidationConstraints.
		/// </summary>
		/// <param name="validationSource">A <see cref="Infragistics.Win.UltraWinDock.ValidationSource"/> enumeration.</param>
		/// <param name="validationConstraints">A <see cref="System.Windows.Forms.ValidationConstraints"/> enumeration.</param>
		/// <remarks>
		/// <para class="body">
		/// This method will validate the children of the specified ValidationSource dock
		/// container control and its descendants recursively. If the ValidationSource is
		/// the HostControl, this method returns true if the HostControl is null.
		/// </para>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ValidateChildren( Infragistics.Win.UltraWinDock.ValidationSource validationSource, System.Windows.Forms.ValidationConstraints validationConstraints )
		{
			bool retValue = false;

			// This call is matched by the one in the finally block, so the nesting count stays
			// balanced even if validation throws.
			this.NotifyValidateChildren( true );

			try
			{
				switch ( validationSource )
				{
					case Infragistics.Win.UltraWinDock.ValidationSource.HostControl:
					{
						// With no host control there is nothing to validate, and validation is
						// reported as passing.
						retValue = this.hostControl != null ? this.hostControl.ValidateChildren( validationConstraints ) : true;
						break;
					}

					case Infragistics.Win.UltraWinDock.ValidationSource.AllDockAreas:
					{
						bool result = true;

						// The dock areas are copied to an array first. Validation handlers can
						// then dock or undock panes without breaking the enumeration.
						WindowDockingArea[] dockAreas = (WindowDockingArea[])this.WindowDockingAreas.ToArray( typeof( WindowDockingArea ) );

						// Every dock area is validated even after one fails, so every invalid
						// child gets its Validating event. The overall result is false if any area
						// fails.
						foreach ( WindowDockingArea da in dockAreas )
						{
							// run validateChildren for each dock area
							if ( false == da.ValidateChildren( validationConstraints ) )
								result = false;
						}

						retValue = result;
						break;
					}

					// Any validation source without its own case reports failure.
					default:
					{
						retValue = false;
						break;
					}
				}
			}
			finally
			{
				this.NotifyValidateChildren( false );
			}

			return retValue;
		}

		#endregion NotifyValidateChildren

		#region CreateComponentRole

		/// <summary>
		/// Creates a new ComponentRole object.
		/// </summary>
		/// <returns>Newly created ComponentRole object.</returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new UltraDockManagerRole(this);
		}

		#endregion CreateComponentRole
	    
        #region IsInView

        internal void SuspendIsInViewEvents()
		{
			++this.isInViewEventsSuspendedCount;
		}

		internal void ResumeIsInViewEvents( bool verifyState )
		{
			// A resume with no matching suspend is ignored, so the count can never go negative.
			if ( this.isInViewEventsSuspendedCount > 0 )
			{
				// The in-view state is checked only when the last suspension is about to be
				// released, and only if the caller asks for it. Doing it before the decrement
				// means events raised by the check are still queued rather than fired one by one.
				if ( this.isInViewEventsSuspendedCount == 1 && verifyState )
					this.VerifyIsInViewState();

				--this.isInViewEventsSuspendedCount;

				// Queued in-view events are fired once, when the count reaches zero. If
				// suspensions are nested three deep, nothing fires until the third resume.
				if ( this.isInViewEventsSuspendedCount == 0 )
					this.FirePendingIsInViewEvents();
			}
		}

		internal bool AreIsInViewEventsSuspended
		{
			get
			{
				return this.isInViewEventsSuspendedCount > 0;
			}
		}

		private void FirePendingIsInViewEvents()
		{
			for ( int i = 0; i < this.DockAreas.Count; i++ )
				this.FirePendingIsInViewEvents( this.DockAreas[i] as DockablePaneBase );
		}

		/// <summary>
		/// Control panes are the leaves, and each fires its own pending event. Group panes only
		/// recurse into their children, and any other pane type is ignored.
		/// </summary>
		private void FirePendingIsInViewEvents( DockablePaneBase pane )
		{
			// fire all pending is in view events for this pane
			if ( pane is DockableControlPane )
			{
				((DockableControlPane)pane).FireIsInViewEventIfNecessary();
				return;
			}

			// now fire all pending events for child panes
			DockableGroupPane groupPane = pane as DockableGroupPane;

			if ( groupPane != null )
			{
				for ( int i = 0; i < groupPane.Panes.Count; i++ )
					this.FirePendingIsInViewEvents( groupPane.Panes[i] );
				return;
			}
		}

		internal void VerifyIsInViewState()
		{
			// The check suspends events itself so that pane changes made during it are queued. The
			// resume passes false so it does not call back into this method and recurse.
			this.SuspendIsInViewEvents();

			try
			{
				for ( int i = 0; i < this.DockAreas.Count; i++ )
					this.DockAreas[i].VerifyIsInViewState( true );
			}
			finally
			{
				// Resuming in the finally block keeps the suspend count balanced even when a
				// pane's check throws.
				this.ResumeIsInViewEvents( false );
			}
		}

		#endregion IsInView

		#endregion Methods

		#region Events

		#region BeforeToggleDockState

		/// <summary>
		/// Occurs before the toggle dock state action is processed.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDockManager.AfterToggleDockState"/>
		/// <seealso cref="CancelablePaneEventArgs"/>
		/// <seealso cref="CancelablePaneEventHandler"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Layout" ) ]
		[ LocalizedDescription( "LD_UltraDockManager_E_BeforeToggleDockState" )]
		public event CancelablePaneEventHandler BeforeToggleDockState 
		{
			add { this.Events.AddHandler(EventBeforeToggleDockState, value); }
			remove { this.Events.RemoveHandler(EventBeforeToggleDockState, value); }
		}

		#endregion BeforeToggleDockState

		#region AfterToggleDockState

		/// <summary>
		/// Occurs after the toggle dock state action is processed.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDockManager.BeforeToggleDockState"/>
		/// <seealso cref="PaneEventArgs"/>
		/// <seealso cref="PaneEventHandler"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Layout" ) ]
		[ LocalizedDescription( "LD_UltraDockManager_E_AfterToggleDockState" )]
		public event PaneEventHandler AfterToggleDockState
		{
			add { this.Events.AddHandler(EventAfterToggleDockState, value);}
			remove { this.Events.RemoveHandler(EventAfterToggleDockState, value);}
		}

		#endregion AfterToggleDockState

		#region AfterDockChange

		/// <summary>
		/// Occurs after the dock position of a pane has changed.
		/// </summary>
		[ LocalizedCategory( "LC_Layout" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_AfterDockChange" )]
		public event PaneEventHandler AfterDockChange
		{
			add { this.Events.AddHandler(EventAfterDockChange, value); }
			remove { this.Events.RemoveHandler(EventAfterDockChange, value); }
		}

		#endregion AfterDockChange

		#region AfterPaneButtonClick

		/// <summary>
		/// Occurs after the pane button is clicked.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_AfterPaneButtonClick" )]
		public event PaneButtonEventHandler AfterPaneButtonClick
		{
			add { this.Events.AddHandler(EventAfterPaneButtonClick, value); }
			remove { this.Events.RemoveHandler(EventAfterPaneButtonClick, value); }
		}

		#endregion AfterPaneButtonClick

		#region AfterSplitterDrag

		/// <summary>
		/// Occurs after the user drags a splitter between panes.
		/// </summary>
		[ LocalizedCategory( "LC_Layout" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_AfterSplitterDrag" )]
		public event PanesEventHandler AfterSplitterDrag
		{
			add { this.Events.AddHandler(EventAfterSplitterDrag, value); }
			remove { this.Events.RemoveHandler(EventAfterSplitterDrag, value); }
		}

		#endregion AfterSplitterDrag

		#region BeforeDockChangeStart

		/// <summary>
		/// Occurs when a Pane is changing dock.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDockManager.BeforeDockChange"/>
		/// <seealso cref="CancelablePaneEventArgs"/>
		/// <seealso cref="CancelablePaneEventHandler"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Layout" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_BeforeDockChangeStart" )]
		public event CancelablePaneEventHandler BeforeDockChangeStart
		{
			add { this.Events.AddHandler(EventBeforeDockChangeStart, value); }
			remove { this.Events.RemoveHandler(EventBeforeDockChangeStart, value); }
		}

		#endregion	BeforeDockChangeStart

		#region BeforeDockChange

		/// <summary>
		/// Occurs before the dock position of a pane changes.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDockManager.AfterDockChange"/>
		/// <seealso cref="BeforeDockChangeEventArgs"/>
		/// <seealso cref="BeforeDockChangeEventHandler"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Layout" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_BeforeDockChange" ) ]
		public event BeforeDockChangeEventHandler BeforeDockChange
		{
			add { this.Events.AddHandler(EventBeforeDockChange, value); }
			remove { this.Events.RemoveHandler(EventBeforeDockChange, value); }
		}	

		#endregion	BeforeDockChange

		#region BeforePaneButtonClick

		/// <summary>
		/// Occurs before the pane button is clicked.
		/// </summary>
		[ LocalizedCategory( "LC_Action" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_BeforePaneButtonClick" ) ]
		public event CancelablePaneButtonEventHandler BeforePaneButtonClick
		{
			add { this.Events.AddHandler(EventBeforePaneButtonClick, value); }
			remove { this.Events.RemoveHandler(EventBeforePaneButtonClick, value); }
		}

		#endregion BeforePaneButtonClick

		#region BeforeSplitterDrag

		/// <summary>
		/// Occurs before the splitter is dragged.
		/// </summary>
		[ LocalizedCategory( "LC_Layout" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_BeforeSplitterDrag" )]
		public event CancelablePanesEventHandler BeforeSplitterDrag
		{
			add { this.Events.AddHandler(EventBeforeSplitterDrag, value); }
			remove { this.Events.RemoveHandler(EventBeforeSplitterDrag, value); }
		}	

		#endregion BeforeSplitterDrag

		#region DoubleClickSplitterBar

		/// <summary>
		/// Occurs after the splitter bar is double clicked.
		/// </summary>
		[ LocalizedCategory( "LC_Action" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_DoubleClickSplitterBar" ) ]
		public event PanesEventHandler DoubleClickSplitterBar
		{
			add { this.Events.AddHandler(EventDoubleClickSplitterBar, value); }
			remove { this.Events.RemoveHandler(EventDoubleClickSplitterBar, value); }
		}	

		#endregion DoubleClickSplitterBar

		#region InitializePane

		/// <summary>
		/// Occurs when a pane is initialized.
		/// </summary>
		/// <remarks>
		/// <seealso cref="InitializePaneEventArgs"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Behavior" )]
		[ LocalizedDescription( "LD_MenuItemInfo_E_InitializePane" ) ]
		public event InitializePaneEventHandler InitializePane
		{
			add { this.Events.AddHandler(EventInitializePane, value); }
			remove { this.Events.RemoveHandler(EventInitializePane, value); }
		}

		#endregion InitializePane

		#region PaneActivate

		/// <summary>
		/// Occurs when a control pane is activated.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ControlPaneEventArgs"/>
		/// <seealso cref="ControlPaneEventHandler"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Focus" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_PaneActivate" ) ]
		public event ControlPaneEventHandler PaneActivate
		{
			add { this.Events.AddHandler(EventPaneActivate, value); }
			remove { this.Events.RemoveHandler(EventPaneActivate, value); }
		}

		#endregion PaneActivate

		#region PaneDeactivate

		/// <summary>
		/// Occurs when a control pane is deactivated.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ControlPaneEventArgs"/>
		/// <seealso cref="ControlPaneEventHandler"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Focus" ) ]
		[ LocalizedDescription( "LD_MenuItemInfo_E_PaneDeactivate" )]
		public event ControlPaneEventHandler PaneDeactivate
		{
			add { this.Events.AddHandler(EventPaneDeactivate, value); }
			remove { this.Events.RemoveHandler(EventPaneDeactivate, value); }
		}

		#endregion PaneDeactivate

		#region BeforeShowFlyout


		/// <summary>
		/// Occurs before an unpinned control pane is displayed as a flyout window.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDockManager.AfterHideFlyout"/>
		/// <seealso cref="CancelableControlPaneEventArgs"/>
		/// <seealso cref="CancelableControlPaneEventHandler"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Action" ) ]
		[ LocalizedDescription( "LD_UltraDockManager_E_BeforeShowFlyout" )]
		public event CancelableControlPaneEventHandler BeforeShowFlyout
		{
			add { this.Events.AddHandler(EventBeforeShowFlyout, value); }
			remove { this.Events.RemoveHandler(EventBeforeShowFlyout, value); }
		}

		#endregion BeforeShowFlyout

		#region AfterHideFlyout

		/// <summary>
		/// Occurs after a flyout control pane is hidden.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDockManager.BeforeShowFlyout"/>
		/// <seealso cref="ControlPaneEventArgs"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Action" ) ]
		[ LocalizedDescription( "LD_UltraDockManager_E_AfterHideFlyout" )]
		public event ControlPaneEventHandler AfterHideFlyout
		{
			add { this.Events.AddHandler(EventAfterHideFlyout, value); }
			remove { this.Events.RemoveHandler(EventAfterHideFlyout, value); }
		}

		#endregion AfterHideFlyout

		#region BeforeNavigatorDisplayed
		/// <summary>
		/// This event is fired just before the Navigator dialog is displayed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before the Navigator dialog is displayed</p>
		/// <seealso cref="BeforeNavigatorDisplayedHandler"/>
		/// <seealso cref="BeforeNavigatorDisplayedEventArgs"/>
		/// <seealso cref="InitializeNavigatorItemHandler"/>
		/// <seealso cref="InitializeNavigatorItemEventArgs"/>
		/// <seealso cref="InitializeNavigatorItemDescriptionHandler"/>
		/// <seealso cref="InitializeNavigatorItemDescriptionEventArgs"/>
		/// <seealso cref="AfterNavigatorClosedHandler"/>
		/// <seealso cref="AfterNavigatorClosedEventArgs"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_E_BeforeNavigatorDisplayed")]
		[LocalizedCategory("LC_Action")]
		public event BeforeNavigatorDisplayedHandler BeforeNavigatorDisplayed 
		{
			add { this.Events.AddHandler(EventBeforeNavigatorDisplayed, value); }
			remove { this.Events.RemoveHandler(EventBeforeNavigatorDisplayed, value); }
		}

		#endregion // BeforeNavigatorDisplayed

		#region InitializeNavigatorItem

		/// <summary>
		/// This event is fired while the Navigator is initializing a top-level window item in the list of windows
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired while the Navigator is initializing a top-level window item in the list of windows</p>
		/// <seealso cref="InitializeNavigatorItemHandler"/>
		/// <seealso cref="InitializeNavigatorItemEventArgs"/>
		/// <seealso cref="BeforeNavigatorDisplayedHandler"/>
		/// <seealso cref="BeforeNavigatorDisplayedEventArgs"/>
		/// <seealso cref="InitializeNavigatorItemDescriptionHandler"/>
		/// <seealso cref="InitializeNavigatorItemDescriptionEventArgs"/>
		/// <seealso cref="AfterNavigatorClosedHandler"/>
		/// <seealso cref="AfterNavigatorClosedEventArgs"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_E_InitializeNavigatorItem")]
		[LocalizedCategory("LC_Action")]
		public event InitializeNavigatorItemHandler InitializeNavigatorItem 
		{
			add { this.Events.AddHandler(EventInitializeNavigatorItem, value); }
			remove { this.Events.RemoveHandler(EventInitializeNavigatorItem, value); }
		}

		#endregion // InitializeNavigatorItem

		#region InitializeNavigatorItemDescription

		/// <summary>
		/// This event is fired while the Navigator is initializing the description/path for the selected window. Its purpose is to allow the NavigatorItemDescription of the selected window to be modified or generated.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired while the Navigator is initializing the description/path for the selected window. Its purpose is to allow the NavigatorItemDescription of the selected window to be modified or generated.</p>
		/// <seealso cref="InitializeNavigatorItemDescriptionHandler"/>
		/// <seealso cref="InitializeNavigatorItemDescriptionEventArgs"/>
		/// <seealso cref="BeforeNavigatorDisplayedHandler"/>
		/// <seealso cref="BeforeNavigatorDisplayedEventArgs"/>
		/// <seealso cref="InitializeNavigatorItemHandler"/>
		/// <seealso cref="InitializeNavigatorItemEventArgs"/>
		/// <seealso cref="AfterNavigatorClosedHandler"/>
		/// <seealso cref="AfterNavigatorClosedEventArgs"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_E_InitializeNavigatorItemDescription")]
		[LocalizedCategory("LC_Action")]
		public event InitializeNavigatorItemDescriptionHandler InitializeNavigatorItemDescription 
		{
			add { this.Events.AddHandler(EventInitializeNavigatorItemDescription, value); }
			remove { this.Events.RemoveHandler(EventInitializeNavigatorItemDescription, value); }
		}
	    
        #endregion // InitializeNavigatorItemDescription

        #region AfterNavigatorClosed

        /// <summary>
		/// This event is fired after the Navigator dialog is closed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the Navigator dialog is closed</p>
		/// <seealso cref="AfterNavigatorClosedHandler"/>
		/// <seealso cref="AfterNavigatorClosedEventArgs"/>
		/// <seealso cref="BeforeNavigatorDisplayedHandler"/>
		/// <seealso cref="BeforeNavigatorDisplayedEventArgs"/>
		/// <seealso cref="InitializeNavigatorItemHandler"/>
		/// <seealso cref="InitializeNavigatorItemEventArgs"/>
		/// <seealso cref="InitializeNavigatorItemDescriptionHandler"/>
		/// <seealso cref="InitializeNavigatorItemDescriptionEventArgs"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_E_AfterNavigatorClosed")]
		[LocalizedCategory("LC_Action")]
		public event AfterNavigatorClosedHandler AfterNavigatorClosed 
		{
			add { this.Events.AddHandler(EventAfterNavigatorClosed, value); }
			remove { this.Events.RemoveHandler(EventAfterNavigatorClosed, value); }
		}

		#endregion // AfterNavigatorClosed

		#region PaneDisplayed
		
		/// <summary>
		/// Occurs when a pane is displayed.
		/// </summary>
		/// <remarks>
		/// <seealso cref="PaneDisplayedEventArgs"/>
		/// <seealso cref="PaneDisplayedEventHandler"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Action" ) ]
		[ LocalizedDescription( "LD_UltraDockManager_E_PaneDisplayed" ) ]
		public event PaneDisplayedEventHandler PaneDisplayed
		{
			add { this.Events.AddHandler(EventPaneDisplayed, value); }
			remove { this.Events.RemoveHandler(EventPaneDisplayed, value); }
		}
			
		#endregion PaneDisplayed

		#region PaneHidden
		
		/// <summary>
		/// Occurs when a pane is hidden.
		/// </summary>
		/// <remarks>
		/// <seealso cref="PaneHiddenEventArgs"/>
		/// <seealso cref="PaneHiddenEventHandler"/>
		/// </remarks>
		[ LocalizedCategory( "LC_Action" ) ]
		[ LocalizedDescription( "LD_UltraDockManager_E_PaneHidden" ) ]
		public event PaneHiddenEventHandler PaneHidden
		{
			add { this.Events.AddHandler(EventPaneHidden, value); }
			remove { this.Events.RemoveHandler(EventPaneHidden, value); }
		}
			
		#endregion PaneHidden

		#region Infrastructure

		internal void FireEvent( DockManagerEventIds id, EventArgs e )
		{
			// First make sure that we can fire this event
			//
			if ( !this.EventManager.CanFireEvent( id ) )
				return;
			// Make sure this event id is defined in the enumeration
			//
			if ( !Enum.IsDefined( typeof( DockManagerEventIds ), id ) )
				return;
			// Ok, mark this event as being fired
			//
			this.EventManager.IncrementInProgress( id );
			try
			{
				switch ( id )
				{
					// These events change what is on screen, so the overlay is scheduled for
					// repaint before the handlers run.
					case DockManagerEventIds.AfterDockChange:
					case DockManagerEventIds.AfterPaneButtonClick:
					case DockManagerEventIds.AfterSplitterDrag:
					case DockManagerEventIds.AfterToggleDockState:
					case DockManagerEventIds.BeforeShowFlyout:
					case DockManagerEventIds.AfterHideFlyout:
						DelayInvalidateOverlayControl();
						break;
				}

				switch ( id )
				{
					// Each id is matched with its own argument type through "as". A mismatched
					// argument arrives as null, and the On method then throws its argument
					// exception.
					case DockManagerEventIds.AfterDockChange:			this.OnAfterDockChange( e as PaneEventArgs );						break;
					case DockManagerEventIds.AfterPaneButtonClick:		this.OnAfterPaneButtonClick( e as PaneButtonEventArgs );			break;
					case DockManagerEventIds.AfterSplitterDrag:			this.OnAfterSplitterDrag( e as PanesEventArgs );					break;
					case DockManagerEventIds.BeforeDockChange:			this.OnBeforeDockChange( e as BeforeDockChangeEventArgs );			break;
					case DockManagerEventIds.BeforeDockChangeStart:		this.OnBeforeDockChangeStart( e as CancelablePaneEventArgs );		break;
					case DockManagerEventIds.BeforeSplitterDrag:		this.OnBeforeSplitterDrag( e as CancelablePanesEventArgs );			break;
					case DockManagerEventIds.DoubleClickSplitterBar:	this.OnDoubleClickSplitterBar( e as PanesEventArgs );				break;
					case DockManagerEventIds.InitializePane:			this.OnInitializePane( e as InitializePaneEventArgs );				break;
					case DockManagerEventIds.PaneActivate:				this.OnPaneActivate( e as ControlPaneEventArgs );					break;
					case DockManagerEventIds.PaneDeactivate:			this.OnPaneDeactivate( e as ControlPaneEventArgs );					break;
					case DockManagerEventIds.BeforePaneButtonClick:		this.OnBeforePaneButtonClick( e as CancelablePaneButtonEventArgs ); break;
					case DockManagerEventIds.BeforeToggleDockState:		this.OnBeforeToggleDockState( e as CancelablePaneEventArgs );		break;
					case DockManagerEventIds.AfterToggleDockState:		this.OnAfterToggleDockState( e as PaneEventArgs );					break;
					case DockManagerEventIds.BeforeShowFlyout:			this.OnBeforeShowFlyout( e as CancelableControlPaneEventArgs );		break;
					case DockManagerEventIds.AfterHideFlyout:			this.OnAfterHideFlyout( e as ControlPaneEventArgs );				break;
					case DockManagerEventIds.BeforeNavigatorDisplayed:	this.OnBeforeNavigatorDisplayed( e as BeforeNavigatorDisplayedEventArgs ); break;
					case DockManagerEventIds.InitializeNavigatorItem:	this.OnInitializeNavigatorItem( e as InitializeNavigatorItemEventArgs ); break;
					case DockManagerEventIds.InitializeNavigatorItemDescription:	this.OnInitializeNavigatorItemDescription( e as InitializeNavigatorItemDescriptionEventArgs ); break;
					case DockManagerEventIds.AfterNavigatorClosed:		this.OnAfterNavigatorClosed( e as AfterNavigatorClosedEventArgs );  break;
					case DockManagerEventIds.PaneDisplayed:				this.OnPaneDisplayed( e as PaneDisplayedEventArgs );				break;
					case DockManagerEventIds.PaneHidden:				this.OnPaneHidden( e as PaneHiddenEventArgs );						break;
				}
			}
			catch ( System.Exception exc )
			{
				throw exc;
			}
			finally
			{
				// Ok, done firing event
				//
				this.EventManager.DecrementInProgress( id );
			}
		}

		#endregion Infrastructure

		/// <summary>
		/// Called when the mouse enters an element.
		/// </summary>
		/// <param name="e">A UIElementEventArgs that contains the event data.</param>
		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{
			// Internal hover handling runs first and always, even when the public event is
			// disabled.
			this.InternalMouseEnterElement( e );

			// First make sure that we can fire this event
			if ( !this.EventManager.CanFireEvent( DockManagerEventIds.MouseEnterElement ) )
				return;

			// The null check comes after the internal handler, so that handler is called even with
			// null arguments.
			if ( e == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_50" ) );

			// Ok, mark this event as being fired
			//
			this.EventManager.IncrementInProgress( DockManagerEventIds.MouseEnterElement );

			try
			{
				base.OnMouseEnterElement( e );
			}
			catch
			{
				throw;
			}
			finally
			{
				// Ok, done firing event
				//
				this.EventManager.DecrementInProgress( DockManagerEventIds.MouseEnterElement );
			}
		}

		/// <summary>
		/// Called when the mouse leaves an element.
		/// </summary>
		/// <param name="e">A UIElementEventArgs that contains the event data.</param>
		protected override void OnMouseLeaveElement( UIElementEventArgs e )
		{
			// Internal handling always runs first, as it does for mouse enter.
			this.InternalMouseLeaveElement( e );

			// First make sure that we can fire this event
			if ( !this.EventManager.CanFireEvent( DockManagerEventIds.MouseLeaveElement ) )
				return;

			if ( e == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_50" ) );

			// Ok, mark this event as being fired
			//
			this.EventManager.IncrementInProgress( DockManagerEventIds.MouseLeaveElement );

			try
			{
				base.OnMouseLeaveElement( e );
			}
			catch
			{
				throw;
			}
			finally
			{
				// Ok, done firing event
				//
				this.EventManager.DecrementInProgress( DockManagerEventIds.MouseLeaveElement );
			}
		}

		/// <summary>
		/// Called when [after dock change].
		/// </summary>
		/// <param name="e">The <see cref="Infragistics.Win.UltraWinDock.PaneEventArgs"/> instance containing the event data.</param>
		protected virtual void OnAfterDockChange( PaneEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_50" ) );

			// Handlers are kept in the component's event list under a key, so there is no backing
			// delegate field. A missing key means no subscribers.
			PaneEventHandler eh = (PaneEventHandler)this.Events[EventAfterDockChange];

			if ( eh != null )
				eh( this, e );
		}

		/// <summary>
		/// Called when [after pane button click].
		/// </summary>
		/// <param name="e">The <see cref="Infragistics.Win.UltraWinDock.PaneButtonEventArgs"/> instance containing the event data.</param>
		protected virtual void OnAfterPaneButtonClick( PaneButtonEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_50" ) );

			PaneButtonEventHandler eh = (PaneButtonEventHandler)this.Events[EventAfterPaneButtonClick];

			if ( eh != null )
				eh( this, e );
		}

		/// <summary>
		/// Called when [after splitter drag].
		/// </summary>
		/// <param name="e">The <see cref="Infragistics.Win.UltraWinDock.PanesEventArgs"/> instance containing the event data.</param>
		protected virtual void OnAfterSplitterDrag( PanesEventArgs e )
		{
			if ( e == null )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_50" ) );

			PanesEventHandler eh = (PanesEventHandler)this.Events[EventAfterSplitterDrag];

			if ( eh != null )
				eh( this, e );
		}
        
        #endregion Events
    }
	
	#endregion Class UltraDockManager
}
