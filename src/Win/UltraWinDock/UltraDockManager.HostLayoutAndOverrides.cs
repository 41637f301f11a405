/*
 * Keeps the dock manager's host control, its dock areas, unpinned tab areas, floating windows and
 * MDI child forms in step with the manager's own state. Host layout suspension is counted so that
 * callers can ask whether it is still suspended, and every SuspendHostControlLayout must be
 * matched by a ResumeHostControlLayout. BeginGroupClose and EndGroupClose form a pair that holds
 * back activation changes while a group closes, so the active pane moves once at the end instead
 * of once per closed child. Property changes from sub-objects are routed to invalidation and to
 * NotifyPropChange, and Dispose detaches and releases those sub-objects. SetupPaneControl walks a
 * pane tree recursively and places each control pane in a dock area, the unpinned tab area or an
 * MDI child form.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

using Infragistics.Shared;
using Infragistics.Win.IGControls;


namespace Infragistics.Win.UltraWinDock
{
    public partial class UltraDockManager : UltraComponentControlManagerBase,
        IUltraLicensedComponent,
        ISupportInitialize,
        ISerializable,
        IDeserializationCallback,
        IImageListProvider,
        IPersistComponentSettings
    {
        #region VerifyPaneControlElements

        /// <summary>
        /// Sets the control's main UI element to the client rectangle and verifies its child
        /// elements, then repeats this for each child control through the single-argument overload.
        /// Every early return also skips the children, because the recursion is only reached after
        /// all checks pass.
        /// </summary>
        internal void VerifyPaneControlElements( Control control, bool forceControlElementCreation )
        {
            // Controls that are not DockControlBase are ignored, and so are the controls nested
            // inside them.
            DockControlBase dockControl = control as DockControlBase;

            if ( null == dockControl )
                return;

            if ( control.IsDisposed )
                return;

            // Unless creation is forced, only controls that already have a control element are
            // verified, so verifying never builds an element as a side effect.
            if ( !forceControlElementCreation && !dockControl.HasControlUIElement )
                return;

            // A hidden control has no useful client rectangle to size against, so it and its
            // children are skipped.
            if ( !control.Visible )
                return;

            ((IUltraControlElement)control).MainUIElement.Rect = control.ClientRectangle;
            ((IUltraControlElement)control).MainUIElement.VerifyChildElements( true );

            foreach ( Control childControl in control.Controls )
                this.VerifyPaneControlElements( childControl );
        }

        #endregion // VerifyPaneControlElements

        #region OnFlyoutSizeChanged

        /// <summary>
        /// Resynchronizes the auto-hide flyout only when the pane that changed is the pane
        /// currently flown out. The call is ignored during initialization, loading from a stream,
        /// suspended layout or disposal, and when no auto-hide control exists.
        /// </summary>
        internal void OnFlyoutSizeChanged( DockableControlPane pane )
        {
            if ( null == pane || pane != this.FlyoutPane ) return;

            if ( this.IsInitializing || this.IsLoadingFromStream ||
				 this.IsLayoutSuspended || this.IsDisposing )
                return;

            if ( null == this.autoHideControl ) return;

            this.autoHideControl.ResynchronizeFlyoutSize( );
        }

        #endregion // OnFlyoutSizeChanged

		#region SuspendHostControlLayout (Internal)

		/// <summary>
		/// Each call raises hostControlLayoutCount by one and suspends the host's layout. With no
		/// host control neither the counter nor any layout changes, and the matching resume call
		/// behaves the same way.
		/// </summary>
		internal void SuspendHostControlLayout()
		{
			Control h = this.HostControl;
			if ( null != h )
			{
				this.hostControlLayoutCount++;
				h.SuspendLayout( );
			}
		}

		#endregion // SuspendHostControlLayout (Internal)

		#region ResumeHostControlLayout (Internal)
		
		/// <summary>
		/// Passes Default, which makes the private overload call the parameterless
		/// Control.ResumeLayout; in WinForms that call behaves like ResumeLayout(true).
		/// </summary>
		internal void ResumeHostControlLayout( )
		{
			this.ResumeHostControlLayout( DefaultableBoolean.Default );
		}
		
		/// <summary>
		/// Maps the bool to True or False so the private overload calls ResumeLayout(bool) with
		/// exactly this value.
		/// </summary>
		internal void ResumeHostControlLayout( bool performLayout )
		{
			this.ResumeHostControlLayout( performLayout ? DefaultableBoolean.True : DefaultableBoolean.False );
		}

		private void ResumeHostControlLayout( DefaultableBoolean performLayout )
		{
			Control h = this.HostControl;
			if ( null != h )
			{
				// Mirrors the increment in SuspendHostControlLayout. It is done only when a host
				// exists, so the counter stays balanced only if the host is the same for both
				// calls.
				this.hostControlLayoutCount--;
				if ( performLayout == DefaultableBoolean.Default )
					h.ResumeLayout( );
				else
					h.ResumeLayout( performLayout == DefaultableBoolean.True );
			}
		}

		#endregion // ResumeHostControlLayout (Internal)

		#region IsHostLayoutSuspended

		/// <summary>
		/// True while some suspension is unmatched. For example, two suspends followed by one
		/// resume leave the count at 1, so this returns true; a second resume brings it to 0 and it
		/// returns false.
		/// </summary>
		internal bool IsHostLayoutSuspended
		{
			get
			{
				return this.hostControlLayoutCount > 0;
			}
		}

		#endregion // IsHostLayoutSuspended

        #region InvalidateOverlayControl

        /// <summary>
        /// Works only in design mode. It resolves the designer's ISelectionUIService type by name
        /// from System.Design, gets that service and calls its SyncSelection method through
        /// reflection. A missing type, service or method makes the call do nothing, and any
        /// exception thrown by the invoke is swallowed.
        /// </summary>
        internal void InvalidateOverlayControl()
        {
            if ( ! this.IsDesignMode )
                return;

            Type t = Type.GetType( "System.Windows.Forms.Design.ISelectionUIService, System.Design" );

            if ( null == t )
                return;

            object o = this.GetService( t );

            if ( null == o )
                return;

            try
            {
                MethodInfo method = t.GetMethod("SyncSelection");
                if (method != null)
                {
                    // SyncSelection is invoked with an empty argument array.
                    method.Invoke(o, new object[0]);
                }
            }
            catch { }
        }

        #endregion // InvalidateOverlayControl

        #region DelayInvalidateOverlayControl

        /// <summary>
        /// Posts InvalidateOverlayControl to the host's message queue so that it runs later instead
        /// of inside the current call. If delayedOverlayInvalidation holds an invocation that has
        /// not completed yet, nothing more is queued.
        /// </summary>
        internal void DelayInvalidateOverlayControl( )
        {
            if ( null != this.delayedOverlayInvalidation &&
                ! this.delayedOverlayInvalidation.IsCompleted )
                return;

            // BeginInvoke needs a created handle, and posting to a disposing or disposed host, or
            // while the manager itself is disposing, is avoided. The work is also limited to
            // design mode, where InvalidateOverlayControl has an effect.
            if ( this.HostControl != null &&
                this.HostControl.IsHandleCreated &&
                this.IsDesignMode &&
                ! this.HostControl.Disposing &&
                ! this.HostControl.IsDisposed && 
                ! this.IsDisposing )
            {
				// The BeginInvoke result is not kept here.
				this.HostControl.BeginInvoke( new MethodInvoker( this.InvalidateOverlayControl ) );
            }
        }

        #endregion // DelayInvalidateOverlayControl

        #region RefreshHostAndOwnedForms

        internal void RefreshHostAndOwnedForms( )
        {
            if ( null != this.HostControl && this.HostControl.IsHandleCreated && ! this.HostControl.IsDisposed )
                this.HostControl.Refresh( );

            // The host control's docking child controls don't get refreshed
            // when the host control is refreshed so explicitly refresh the 
            // owned forms.
            //
            if ( null != this.hookedHostControlForm && this.hookedHostControlForm.IsHandleCreated && !this.hookedHostControlForm.IsDisposed )
            {
                // Each owned form is checked on its own, so a form without a handle or a disposed
                // form is skipped while the others still repaint.
                Form[] ownedForms = this.hookedHostControlForm.OwnedForms;
                for ( int i = 0; i < ownedForms.Length; i++ )
                {
                    Form ownedForm = ownedForms[i];

                    if ( null != ownedForm && ownedForm.IsHandleCreated && !ownedForm.IsDisposed )
                        ownedForm.Refresh();
                }
            }
        }

        #endregion // RefreshHostAndOwnedForms

        #region UpdateHostAndOwnedForms

        // The host control's docking child controls don't get updated
        // when the host control is updated so explicitly update the 
        // owned forms.
        //
        internal void UpdateHostAndOwnedForms()
        {
            // Update paints regions that are already invalid and adds no new ones, whereas
            // RefreshHostAndOwnedForms invalidates everything first.
            if ( null != this.HostControl && this.HostControl.IsHandleCreated && !this.HostControl.IsDisposed )
                this.HostControl.Update( );

            if ( null != this.hookedHostControlForm && this.hookedHostControlForm.IsHandleCreated && !this.hookedHostControlForm.IsDisposed )
            {
                Form[] ownedForms = this.hookedHostControlForm.OwnedForms;
                for ( int i = 0; i < ownedForms.Length; i++ )
                {
                    Form ownedForm = ownedForms[i];

                    if ( null != ownedForm && ownedForm.IsHandleCreated && !ownedForm.IsDisposed )
                        ownedForm.Update();
                }
            }
        }

        #endregion // UpdateHostAndOwnedForms

		#region BeginGroupClose

		/// <summary>
		/// IsInView events are suspended on every call, even for a null group or a nested close, so
		/// every BeginGroupClose must be followed by EndGroupClose. Only the first active group is
		/// recorded; later calls leave it unchanged until it is cleared.
		/// </summary>
		internal void BeginGroupClose( DockableGroupPane group )
		{
			this.SuspendIsInViewEvents( );

			// A group that is not active is never recorded, so closing it does not defer
			// OnPaneClosed's activation change.
			if ( null != this.activeGroupBeingClosed || null == group ) return;

			if ( group.IsActive )
				this.activeGroupBeingClosed = group;
		}

		#endregion // BeginGroupClose

		#region EndGroupClose

		/// <summary>
		/// The finally block resumes IsInView events on every path, including the early returns,
		/// which balances the suspend done in BeginGroupClose. Only the group that was recorded
		/// clears the field and leads to a single ChangeActivePaneIfHidden call.
		/// </summary>
		internal void EndGroupClose( DockableGroupPane group )
		{
			try
			{
				if ( this.activeGroupBeingClosed != group || null == group )
					return;

				this.activeGroupBeingClosed = null;
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}

			// Runs after the IsInView events have been resumed and after the field has been
			// cleared, so OnPaneClosed calls made during activation are no longer held back.
			this.ChangeActivePaneIfHidden( );
		}

		#endregion // EndGroupClose

		#region OnPaneClosed

		/// <summary>
		/// While a group close is in progress, the check is left to EndGroupClose. For example,
		/// closing a group of three panes checks activation once rather than three times.
		/// </summary>
		internal void OnPaneClosed( DockablePaneBase pane )
		{
			if ( null != this.activeGroupBeingClosed )
				return;

			this.ChangeActivePaneIfHidden( );
		}

		#endregion // OnPaneClosed

		#region ChangeActivePaneIfHidden

		/// <summary>
		/// Does something only when the active pane is closed itself or sits under a closed
		/// ancestor. Depending on the pane, it then activates a nearby visible pane, clears the
		/// active MDI child, or moves focus to the next control after the pane's container.
		/// </summary>
		private void ChangeActivePaneIfHidden( )
		{
			DockableControlPane cPane = this.ActivePane;

			if ( null != cPane )
			{
				if ( cPane.Closed || cPane.IsAncestorClosed )
				{
					// If we're unpinned, then we just activate the nav window. 
					// Otherwise we try various other panes. 
					//
						bool activateNavWindow;
					
						#region NON-UNPINNED PANES
						// Pinned panes that are not MDI children look for a sibling to activate,
						// and only fall back to moving focus when none is found.
						if (!cPane.IsUnpinned)
						{ 
							if ( !cPane.IsMdiChild )
							{
								activateNavWindow = true;

								DockableGroupPane parent = cPane.Parent;
								DockablePaneBase cParent = cPane;
								// Walks outward from the pane, looking for a visible sibling at
								// each level. It activates the next one, falling back to the
								// previous one, and stops there, so the nearest level with a
								// visible sibling decides the result.
								for ( ; null != parent; parent = parent.Parent )
								{
									// Can't call GetNextVisiblePane if the parent is closed, since the 
									// visible states of the panes will no longer be accurate.
									if ( !parent.Closed )
									{
										// Prefers the next visible pane and falls back to the
										// previous one. For example, closing the last tab of a
										// group activates the tab before it.
										DockablePaneBase visiblePane = parent.GetNextVisiblePane(cParent);

										if (null == visiblePane)
											visiblePane = parent.GetPreviousVisiblePane(cParent);

										if (null != visiblePane)
										{
											visiblePane.Activate();
											activateNavWindow = false;
											break;
										}
									}

									// Moves up one level. For a pane P in group G1 inside G2, once
									// G1 has no other visible pane, G2 is asked for the pane next
									// to G1.
									cParent = parent;
								}
							}
							else
							{
								// A closed MDI child pane never moves focus through the host; it
								// only clears the MDI child form's active control.
								activateNavWindow = false;

								// If the active pane is an MDI child pane and we are closing it, set
								// the active control to null so the MDI parent form's MDI active child
								// nulls out.
								//
								MdiChildForm mdiChild = Utilities.GetParent( cPane.Container ) as MdiChildForm;
								if ( null != mdiChild )
								{
									Utilities.SetActiveControl( mdiChild, null );
								}
							}
						} 
						#endregion // NON-UNPINNED PANES
						else
						{
							// An unpinned pane skips the sibling search and goes straight to
							// moving focus.
							activateNavWindow = true;
						}

						if ( activateNavWindow )
						{
							// SelectNextControl searches forward from the pane's container, stops
							// only at tab stops, includes nested controls and wraps around. With
							// no container there is no starting point, so the host's active
							// control is cleared instead.
							if ( null != cPane.Container )
							{
								// The tab-stop state is prepared before the selection and restored
								// in the finally block, even if selection throws. PrepareTabStops
								// may return null, which is checked before Restore.
								UltraDockManager.MdiTabStopHelper mdiTabStopHelper = MdiTabStopHelper.PrepareTabStops( this.HostControl as Form );
								try
								{
									this.HostControl.SelectNextControl( cPane.Container, true, true, true, true );
								}
								finally
								{
									if ( null != mdiTabStopHelper )
										mdiTabStopHelper.Restore( );
								}
							}
							else
							{
								Utilities.SetActiveControl( this.HostControl, null );
							}
						}
				}
			}
		}

		#endregion // ChangeActivePaneIfHidden

        #region SetControlVisibility

        /// <summary>
        /// Changes the control's Visible inside the same prepare-and-restore tab-stop wrapper that
        /// ChangeActivePaneIfHidden uses. When the control is being shown inside a floating window,
        /// that window's dock area properties are synchronized before the control becomes visible.
        /// </summary>
        internal void SetControlVisibility( Control control, bool isVisible )
        {
            UltraDockManager.MdiTabStopHelper mdiTabStopHelper = MdiTabStopHelper.PrepareTabStops( this.HostControl as Form );
            try
            {
                if ( isVisible )
                {
                    FloatingWindowContainer floatingWindow = Utilities.GetParent( control ) as FloatingWindowContainer;
                    if ( null != floatingWindow )
                        floatingWindow.SynchronizeDockAreaProperties( );
                }

                control.Visible = isVisible;
            }
            finally
            {
                if ( null != mdiTabStopHelper )
                    mdiTabStopHelper.Restore( );
            }
        }

        #endregion // SetControlVisibility

        #region OnAppStyleChanged

        /// <summary>
        /// Does nothing during initialization. Cached style property values are dirtied first, then
        /// the tab managers, and only after that are the tab areas, the auto-hide control and the
        /// pane controls invalidated.
        /// </summary>
        internal void OnAppStyleChanged( )
        {
            if ( this.IsInitializing )
                return;

            // A single flag set covers metrics, invalidation and font, because an app style change
            // can affect all three at once.
            Utilities.TabManagerChangeType changeType = Utilities.TabManagerChangeType.AllMetrics | 
                Utilities.TabManagerChangeType.Invalidate | Utilities.TabManagerChangeType.Font;

            StyleUtils.DirtyCachedPropertyVals( this );
            this.DirtyUnpinnedTabManagers( changeType );
            this.DirtyTabManagers( changeType );
            this.InvalidateUnpinnedTabAreas( true, true );
            this.InvalidateAutoHideControl( true, true );
            this.InvalidatePaneControls( true, false, true );
        }

        #endregion // OnAppStyleChanged

        #region SyncFloatingPaneVisibilityWithFormActive

        /// <summary>
        /// When HideFloatingPanesWhenDeactivated is set and the manager is not in design mode,
        /// floating windows are shown only while the host's form, one of its owned forms or one of
        /// the floating windows is active. A null host passes a null form to the check.
        /// </summary>
        internal void SyncFloatingPaneVisibilityWithFormActive( )
        {
            if ( ! this.HideFloatingPanesWhenDeactivated ||
                this.DesignMode )
                return;

            Form ownerForm = null;
            if ( null != this.HostControl )
                ownerForm = Infragistics.Win.Utilities.FindForm( this.HostControl );

			this.ResetFloatingWindowVisibility(Utilities.IsFormOrOwnedFormActive(ownerForm, this.floatingWindows));
        }

        #endregion // SyncFloatingPaneVisibilityWithFormActive

        #region ChangeControlsVisibleState

        /// <summary>
        /// Applies the manager's Visible value to the unpinned tab areas, dock areas and floating
        /// windows. BeginUpdate and EndUpdate are called only when no update was already running,
        /// so a nested call never ends an outer update early. The is-in-view state is verified in
        /// the finally block, after EndUpdate.
        /// </summary>
        protected override void ChangeControlsVisibleState( )
        {
            if ( !this.IsInitialized )
                return;

            this.UpdatePanesCollection( );

            bool newVisibleState = this.Visible;

            bool wasUpdating = this.IsUpdating;
            if ( !wasUpdating )
                this.BeginUpdate( );

            try
            {
                // The tabAreas array is read at indexes 0 through 3, so it must hold four non-null
                // entries.
                for ( int i = 0; i < 4; i++ )
                {
                    UnpinnedTabArea area = this.tabAreas[i];
                    area.UpdateSize( );
                }

                // Synchronize visibility state of all the dock areas.
                //
                foreach ( WindowDockingArea dockArea in this.WindowDockingAreas )
                {
                    // A hidden manager hides every dock area. When the manager is visible, a dock
                    // area without a pane is still hidden, and any other dock area follows its
                    // pane's IsVisible.
                    if ( !newVisibleState || null == dockArea.DockAreaPane )
                        dockArea.Visible = false;
                    else
                        dockArea.Visible = dockArea.DockAreaPane.IsVisible;
                }

				this.ResetFloatingWindowVisibility(newVisibleState);
            }
            finally
            {
                if ( !wasUpdating )
                    this.EndUpdate( );

				// We need to verify that the is-in-view collection is updated.
				//
				this.VerifyIsInViewState();
            }
        }

        #endregion // ChangeControlsVisibleState

        #region ChangeControlsEnabledState

        /// <summary>
        /// Uses the same update wrapping as ChangeControlsVisibleState to copy Enabled to the four
        /// tab areas, every dock area and every floating window. It ends without verifying the
        /// is-in-view state.
        /// </summary>
        protected override void ChangeControlsEnabledState( )
        {
            if ( !this.IsInitialized )
                return;

            this.UpdatePanesCollection( );

            bool newState = this.Enabled;

            bool wasUpdating = this.IsUpdating;
            if ( !wasUpdating )
                this.BeginUpdate( );

            try
            {
                for ( int i = 0; i < 4; i++ )
                {
                    UnpinnedTabArea area = this.tabAreas[i];
                    area.Enabled = newState;
                }

                foreach ( WindowDockingArea area in this.WindowDockingAreas )
                    area.Enabled = newState;

                foreach ( FloatingWindowContainer container in this.FloatingWindows )
                    container.Enabled = newState;
            }
            finally
            {
                if ( !wasUpdating )
                    this.EndUpdate( );
            }
        }

        #endregion // ChangeControlsEnabledState

        #region DirtyChildElements

        /// <summary>
        /// Does nothing before initialization. It passes true as the first argument to the
        /// invalidate methods, unlike InvalidateControls, which passes false.
        /// </summary>
        protected override void DirtyChildElements( )
        {
            if ( !this.IsInitialized )
                return;

            this.InvalidateAutoHideControl( true, false );
            this.InvalidateUnpinnedTabAreas( true, false );
            this.InvalidatePaneControls( true, false, true);
        }

        #endregion // DirtyChildElements

        #region InitializeFloatingWindowContainer

        /// <summary>
        /// Empty by default; derived classes can override it to adjust a floating window container.
        /// </summary>
        protected virtual void InitializeFloatingWindowContainer( FloatingWindowContainer floatingWindowContainer )
        {
        }

        #endregion // InitializeFloatingWindowContainer

        #region InvalidateControls

        /// <summary>
        /// Unlike DirtyChildElements, this passes false as the first argument and does not touch
        /// the auto-hide control.
        /// </summary>
        protected override void InvalidateControls( )
        {
            if ( !this.IsInitialized )
                return;

            this.InvalidateUnpinnedTabAreas( false, false );
            this.InvalidatePaneControls( false, false, true );
        }

        #endregion // InvalidateControls

        #region OnSubObjectPropChanged

        /// <summary>
        /// Removes unreferenced dock areas for some properties, reacts to Pinned and ShowCaption
        /// triggers, and then forwards the change through exactly one source-specific branch.
        /// Design-mode Size changes stop before that forwarding.
        /// </summary>
        protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
        {
            if ( ! this.IsInitializing )
            {
                switch ( (PropertyIds)propChangeInfo.PropId )
                {
                    case PropertyIds.ResizingEnabled:
                    case PropertyIds.DefaultGroupSettings:
                        this.RemoveUnreferencedDockAreas( );
                        break;
                }
            }

            // PropId is typed as Enum and may belong to another enum type, so each comparison
            // first checks that it is a PropertyIds value.
            Enum triggerID = propChangeInfo.FindTrigger(null).PropId;

            if ( triggerID is PropertyIds && (PropertyIds)triggerID == PropertyIds.Pinned )
                this.InvalidateUnpinnedTabAreas( true, true );

            // If ShowCaption changes, dirty the child elements and verify the
            // pane control elements of the dock areas.
            //
            if ( ! this.IsLayoutSuspended && triggerID is PropertyIds && (PropertyIds)triggerID == PropertyIds.ShowCaption )
            {
                // After the child elements are dirtied, each live dock area container is verified
                // again, so caption space is recalculated only for controls that already have
                // elements.
                this.DirtyChildElements( );

                foreach ( DockAreaPane dockArea in this.DockAreas )
                {
                    if ( null != dockArea.Container && ! dockArea.Container.IsDisposed )
                        this.VerifyPaneControlElements( dockArea.Container );
                }
            }

            // In design mode a change triggered by Size stops here, so it is not forwarded through
            // NotifyPropChange at all.
            if ( this.IsDesignMode && triggerID is PropertyIds && (PropertyIds)triggerID == PropertyIds.Size )
                return;

            // The branches compare Source by reference, so a change is handled by the first
            // sub-object it matches and by no other.
            if ( this.HasSplitterBarAppearance && propChangeInfo.Source == this.splitterBarAppearanceHolder.RootAppearance )
            {
                this.InvalidateAutoHideControl( true, false );
                this.InvalidatePaneControls( false, false, false );
                this.NotifyPropChange( PropertyIds.SplitterBarAppearance, propChangeInfo );
            }
            else if ( this.HasUnpinnedTabAreaAppearance && propChangeInfo.Source == this.unpinnedTabAreaAppearanceHolder.RootAppearance )
            {
                this.InvalidateUnpinnedTabAreas( true, false );
                this.NotifyPropChange( PropertyIds.UnpinnedTabAreaAppearance, propChangeInfo );
            }
            else if ( propChangeInfo.Source == this.controlPanes )
            {
                // Only a change raised directly by the pane collection, with no trigger, bumps the
                // collection version; changes that come from properties of the panes inside it do
                // not. Dock area changes bump the version every time.
                if ( null == propChangeInfo.Trigger )
                    this.IncrementPanesCollectionVersion( );

                this.NotifyPropChange( PropertyIds.ControlPanes, propChangeInfo );
            }
            else if ( propChangeInfo.Source == this.appearances )
            {
                this.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
            }
            else if ( propChangeInfo.Source == this.dockAreas )
            {
                this.IncrementPanesCollectionVersion( );
                this.NotifyPropChange( PropertyIds.DockAreas, propChangeInfo );
            }
            else if ( propChangeInfo.Source == this.defaultGroupSettings )
            {
                // Default group settings affect pane controls, tab managers and cached style
                // values, so all three are refreshed before each dock area's ResumeLayout is
                // called.
                this.InvalidatePaneControls( true, false, true );
                this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.DefaultGroupSettings, propChangeInfo ) );

                StyleUtils.DirtyCachedPropertyVals( this );

                foreach ( DockAreaPane area in this.DockAreas )
                    area.ResumeLayout( );

                this.NotifyPropChange( PropertyIds.DefaultGroupSettings, propChangeInfo );
            }
            else if ( propChangeInfo.Source == this.defaultPaneSettings )
            {
                // Unlike the group defaults branch, this one also invalidates the unpinned tab
                // areas.
                this.InvalidateUnpinnedTabAreas( true, true );
                this.InvalidatePaneControls( true, false, true );
                this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.DefaultPaneSettings, propChangeInfo ) );

                StyleUtils.DirtyCachedPropertyVals( this );

                foreach ( DockAreaPane area in this.DockAreas )
                    area.ResumeLayout( );

                this.NotifyPropChange( PropertyIds.DefaultPaneSettings, propChangeInfo );
            }
            else if ( propChangeInfo.Source == this.navigatorSettings )
            {
                this.NotifyPropChange( PropertyIds.NavigatorSettings, propChangeInfo );
            }
        }

        #endregion // OnSubObjectPropChanged

        #region Dispose

        protected override void Dispose( bool disposing )
        {
          if (disposing)
          {
            // Set first so that IsDisposing checks elsewhere, such as in OnFlyoutSizeChanged and
            // DelayInvalidateOverlayControl, bail out during teardown.
            this.isDisposing = true;

			// Settings are saved while the sub-objects still exist, and never in design mode.
			if ( this.saveSettings && !this.DesignMode )
				this.SaveComponentSettings( );

			// The host is released before the sub-objects are torn down.
			this.HostControl = null;

			if ( null != this.tooltip )
			{
				this.tooltip.Dispose();
				this.tooltip = null;
			}

            if ( null != this.unpinnedTabAreaAppearanceHolder )
            {
                // Each handler is detached before its object is reset or disposed, so changes
                // raised while it is torn down do not reach OnSubObjectPropChanged.
                this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.unpinnedTabAreaAppearanceHolder.Reset( );
                this.unpinnedTabAreaAppearanceHolder = null;
            }

            if ( null != this.splitterBarAppearanceHolder )
            {
                this.splitterBarAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.splitterBarAppearanceHolder.Reset( );
                this.splitterBarAppearanceHolder = null;
            }

            // The Disposed checks stop an object that was already disposed from being disposed a
            // second time.
            if ( null != this.appearances && ! this.appearances.Disposed )
            {
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearances.Dispose( );
                this.appearances = null;
            }

            if ( null != this.dockAreas && ! this.dockAreas.Disposed )
            {
                this.dockAreas.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.dockAreas.Dispose( );
                this.dockAreas = null;
            }			

            if ( null != this.controlPanes && ! this.controlPanes.Disposed )
            {
                this.controlPanes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;                
                this.controlPanes.Dispose( );
                this.controlPanes = null;
            }

            if ( null != this.defaultGroupSettings && ! this.defaultGroupSettings.Disposed )
            {
                this.defaultGroupSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.defaultGroupSettings.Dispose( );
                this.defaultGroupSettings = null;
            }

            if ( null != this.defaultPaneSettings && ! this.defaultPaneSettings.Disposed )
            {
                this.defaultPaneSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;                
                this.defaultPaneSettings.Dispose( );
                this.defaultPaneSettings = null;
            }

            
			// Whenever the image collection exists, the stream collection is enumerated as well,
			// so the two must always be set together. Both are set to null afterward.
			if ( this.paneButtonImages != null )
			{
				foreach ( Image image in this.paneButtonImages )
				{
					if ( null != image )
						image.Dispose();
				}

				foreach ( System.IO.Stream stream in this.paneButtonImageStreams )
				{
					if ( null != stream )
						stream.Close();
				}

				this.paneButtonImages = null;
				this.paneButtonImageStreams = null;
			}

			if ( null != this.contextMenuManager )
			{
				// Detaching Popup before Dispose keeps the menu manager from calling back into
				// this manager.
				this.contextMenuManager.Popup -= new EventHandler( this.OnMenuPopup );
				this.contextMenuManager.Dispose( );
				this.contextMenuManager = null;
			}

			this.DeleteSavedManagerSettings( );

			if ( null != this.parentManager )
				this.parentManager.Clear( );

			// ColorSchemeChanged is a static event, so without this unsubscription it would keep a
			// reference to this manager after disposal.
			Office2007ColorTable.ColorSchemeChanged -= new EventHandler(OnOffice2007ColorSchemeChanged);
          }
                
          // The base class is disposed on both the disposing and the finalizer path.
          base.Dispose(disposing);
        }

        #endregion // Dispose

        #region OnBeginInit

        /// <summary>
        /// Called before the ultra dock manager is initialized.
        /// </summary>
        protected virtual void OnBeginInit( )
        {
        }

        #endregion // OnBeginInit

        #region OnEndInit

        /// <summary>
        /// Called after the ultra dock manager is initialized.
        /// </summary>
        protected virtual void OnEndInit( )
        {
        }

        #endregion // OnEndInit

        #region GetObjectData

        /// <summary>
        /// Copies the state of the object and stores the data into the SerializationInfo object.
        /// </summary>
        /// <param name="info">Object SerializationInfo</param>
        /// <param name="context">Object StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData( SerializationInfo info, 
            StreamingContext context )
        {
        }

        #endregion

        #region OnDeserialization

        /// <summary>
        /// Empty by default; derived classes may override it.
        /// </summary>
        protected virtual void OnDeserialization(Object sender)
        {
        }

        #endregion

		#region SetupMdiChildPane

		/// <summary>
		/// Skipped in design mode. The pane's docking window is set to fill the space, and an MDI
		/// child form it is already inside is reused; otherwise a new one is created with the host
		/// form as its MDI parent. The container is reparented into the form before the control is
		/// reparented into the container, so the control always ends up inside the form.
		/// </summary>
		private void SetupMdiChildPane( DockableControlPane pane )
		{
			if ( this.DesignMode )
				return;

			// Get the base docking window.
			//
			DockableWindow paneContainer = this.GetPaneContainer( pane );

			// Dock it to fill the mdi client area.
			//
			paneContainer.Dock = DockStyle.Fill;

			// The existing form is found by looking at the docking window's parent, so calling
			// this again for the same pane reuses its form instead of creating another.
			MdiChildFormBase mdiChildForm = Utilities.GetParent( paneContainer ) as MdiChildFormBase;
			Form hcForm = this.HostControl as Form;

			if ( null == mdiChildForm ) 
			{
				mdiChildForm = CreateMdiChildForm( pane );
				mdiChildForm.MdiParent = hcForm;
			}

			// Reparent the base docking container into the form.
			//
			this.ReparentControl( pane.Container, mdiChildForm );

			// Reparent the pane's control into the base docking container.
			//
			this.ReparentControl( pane.Control, pane.Container );

			// Figure out pinned state of the child window for the first time.
			//
			pane.InitializePinnedState( true );

			// The visibility is computed once and then applied to the docking window, and to the
			// form either now or once the MDI parent loads.
			bool visible = this.IsMdiChildVisible( mdiChildForm );

			paneContainer.Visible = visible;

			// Only show the MDI child form if the mdi parent form has already been loaded. If it hasn't been
			// loaded yet, show it when the parent form loads.
			// 
			if ( null != hcForm && ! hcForm.IsHandleCreated )
			{
				// The Load and Disposed handlers and the list are set up only once; later panes
				// are just appended to the list.
				if ( null == this.hookedMdiParent )
				{
					this.hookedMdiParent = hcForm;
					this.hookedMdiParent.Load += new EventHandler( this.OnMdiParentLoad );
					this.hookedMdiParent.Disposed += new EventHandler( this.OnMdiParentDisposed );

					this.childFormsToShow = new List<MdiChildFormBase>( );
				}

				this.childFormsToShow.Add( mdiChildForm );
			}
			else
			{
				mdiChildForm.Visible = visible;
			}

			pane.VerifyIsInViewState( );
		}
		
		#endregion // SetupMdiChildPane

        #region SetupPaneControl

        /// <summary>
        /// Walks a pane tree recursively. For each pane it creates the dock area container for that
        /// pane's DockAreaPane and suspends its layout. It then places control panes, recurses into
        /// a group's child panes, sets the dock style, verifies the fill pane and resumes the
        /// layout. Any pane that was not initialized yet raises InitializePane at the end.
        /// </summary>
        private void SetupPaneControl( DockablePaneBase pane )
        {
			WindowDockingArea dockArea = null;

			DockAreaPane floatingPane = pane.DockAreaPane;
			
			dockArea = this.CreateDockAreaContainer(floatingPane);
			dockArea.SuspendLayout( );

			if ( pane is DockableControlPane )
            {
                DockableControlPane paneControl = (DockableControlPane)pane;
                
				// The Contains check keeps a pane that is set up again from being added to
				// ControlPanes twice.
				if ( !this.ControlPanes.Contains( pane ) )
					this.ControlPanes.Add( paneControl );

				if ( this.CanCreateMdiChildForms && paneControl.IsMdiChild )
				{
					// At design time, and for inherited design components, the container is still
					// created but kept hidden under the auto-hide control, because
					// SetupMdiChildPane returns early in design mode.
					if ( this.IsDesignMode || IsInheritedDesignComponent( this ) )
					{
						this.CreatePaneContainer( paneControl, dockArea );
						paneControl.Container.Visible = false;

						this.ReparentControl( paneControl.Container, this.AutoHideControl );
					}

					this.SetupMdiChildPane( paneControl );
				}
				else
				{
					this.CreatePaneContainer(paneControl, dockArea);

					// Unpinned panes are registered with their tab area, and their containers live
					// under the auto-hide control, not inside the dock area.
					if ( pane.IsUnpinned )
					{
						UnpinnedTabArea tabArea = this.GetUnpinnedAreaForPane( paneControl );
						tabArea.AddUnpinnedPane( paneControl );

						this.ReparentControl( paneControl.Container, this.AutoHideControl );
					}
					else
					{
						this.ReparentControl( paneControl.Container, dockArea );		
					}
				}
            }
            else if ( pane is DockableGroupPane )
            {
                DockableGroupPane paneGroup = (DockableGroupPane)pane;
                
				if ( paneGroup.HasChildPanes() )
					foreach ( DockablePaneBase childPane in paneGroup.Panes )
						this.SetupPaneControl( childPane );
            }

			// Only set the dock style if necessary.
			//
			if ( dockArea.Dock != DockStyle.Fill || this.FillPane != floatingPane )
				dockArea.Dock = DockAreaPane.DockedLocationToDockStyle(floatingPane.DockedLocation);

            // Runs after the dock style is set, which happens only when the area is not already
            // the fill pane's filling area, so the current fill pane's Fill docking is kept.
            this.VerifyFillPane( false );

			dockArea.ResumeLayout( true );

            // Only panes that are not initialized raise the event, and the event arguments carry
            // whether the pane was generated automatically.
            if ( !pane.IsInitialized )
                this.OnInitializePane( new InitializePaneEventArgs( pane, pane.AutomaticallyGenerated ) );
        }

        #endregion // SetupPaneControl
    }
}
