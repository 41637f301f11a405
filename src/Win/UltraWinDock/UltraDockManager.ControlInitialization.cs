using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Configuration;
using System.Resources;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using System.Diagnostics;
using Infragistics.Win.UltraWinDock.Design;


namespace Infragistics.Win.UltraWinDock
{
	#region UltraDockManager Class

	public partial class UltraDockManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{

		#region CMP Methods

		private void InitializePaneControls()
		{
			// Because this control is being reinitialized we
			// should track what the panes were before we re-init the chain.
			//
			for (int index = this.DockableWindows.Count - 1; index >= 0; index--)
			{
				// DockableWindows and WindowDockingAreas are walked from the end because entries
				// are removed while iterating; walking forward would skip the item after each
				// removal.
				Control control = this.DockableWindows[index] as Control;

				// Containers that are already disposed or disposing are left in place; only live
				// ones are parked in the unused lists so they can be reused or destroyed later.
				if (!control.IsDisposed && !control.Disposing)
				{
					UnusedDockableWindows.Add(control);
					this.DockableWindows.Remove(control);
				}
			}
			for (int index = this.WindowDockingAreas.Count - 1; index >= 0; index--)
			{
				Control control = this.WindowDockingAreas[index] as Control;

				if (!control.IsDisposed && !control.Disposing)
				{
					UnusedWindowDockingAreas.Add(control);
					this.WindowDockingAreas.Remove(control);
				}
			}

			// The dock areas and control panes are re-bound to this manager before the unpinned
			// tab areas and auto hide control are set up, since those rely on the pane tree.
			DockAreas.InitControl(this);
			ControlPanes.InitControl(this);

			InitializeUnpinnedTabAreas();

			// Place the auto hide control in the host control.
			//
			this.ReparentControl( this.AutoHideControl, this.HostControl );


			// Rebuild the panes collection.
			//
			IncrementPanesCollectionVersion();
			// The version is bumped first so UpdatePanesCollection rebuilds panesCollection rather
			// than returning the cached set.
			this.UpdatePanesCollection();


			// There could be ControlPanes sitting in the collection that
			// don't have Controls associated with them. Remove any such panes now.
			int i;
			// Walked from the end because panes are removed from ControlPanes inside the loop.
			for (i = this.ControlPanes.Count - 1; i >= 0; i--)
			{
				DockableControlPane cPane = this.ControlPanes[i];

				if (cPane.Control == null)
					this.ControlPanes.Remove(cPane);
			}
			
			foreach (DockAreaPane pane in this.DockAreas)
			{
				this.PaneAdded(pane);
				pane.ResumeLayout();
			}

			// Wrap this code in a try/catch block so if any items were already
			// removed from the original set of collections we can ignore it
			//
			try
			{
				// go through all the unused dock windows and destroy them to save memory
				if (!this.DesignMode && this.UnusedWindowDockingAreas.Count > 0)
				{
					// Outside design mode, the containers parked at the start are destroyed before
					// the live lists are rebuilt from the current panes.
					foreach (WindowDockingArea container in this.UnusedWindowDockingAreas)
						this.DestroyControl(container);
				}

				// go through all the unused control containers and destroy them to save memory
				if (!this.DesignMode && this.UnusedDockableWindows.Count > 0)
				{
					foreach (DockableWindow window in this.UnusedDockableWindows)
						this.DestroyControl(window);
				}

				// Now also remove the containers from the unused list since
				// we are destroying the control referenced by its list
				//
				this.UnusedWindowDockingAreas.Clear();
				// Both unused lists are emptied here and then refilled below with whatever
				// containers are no longer claimed by a pane.
				this.UnusedDockableWindows.Clear();

				// The WindowDockingAreas array contains windows that are in
				// use; move them to the unused collection and add back
				// the ones that belong to a dock area below
				//
				foreach (WindowDockingArea container in this.WindowDockingAreas)
					this.UnusedWindowDockingAreas.Add (container);
				
				// WindowDockingAreas is rebuilt only from dock areas' containers; anything not
				// claimed by a DockAreaPane stays in the unused list and is destroyed below.
				this.WindowDockingAreas.Clear();

				foreach (DockAreaPane pane in this.DockAreas)
				{
					if (this.UnusedWindowDockingAreas.Contains (pane.Container))
						this.UnusedWindowDockingAreas.Remove (pane.Container);
					this.WindowDockingAreas.Add (pane.Container);
				}

				// The DockableWindows array contains windows that are in use;
				// move them to the unused collection and add back the ones
				// that belong to a control pane below
				//
				foreach (DockableWindow window in this.DockableWindows)
					this.UnusedDockableWindows.Add (window);
				// Same rebuild for DockableWindows: only containers still referenced by a control
				// pane come back into the live list.
				this.DockableWindows.Clear();


				foreach (DockableControlPane cPane in this.ControlPanes)
				{
					// A control pane with no container yet has nothing to claim and is skipped.
					if (cPane.Container != null)
					{
						if (this.UnusedDockableWindows.Contains(cPane.Container))
							this.UnusedDockableWindows.Remove(cPane.Container);

						this.DockableWindows.Add(cPane.Container);
					}
				}

				// Floating windows go through the same claim step: all are marked unused, then the
				// parent of each non-docked dock area's container is taken back.
				foreach (FloatingWindowContainer window in this.FloatingWindows)
					this.UnusedFloatingWindows.Add (window);

				this.FloatingWindows.Clear();

				foreach (DockAreaPane pane in this.DockAreas)
				{
					if (pane.DockedState != DockedState.Docked && pane.Container != null)
					{
						// For a non-docked dock area the floating window is the parent of its
						// container, so the parent is what is claimed.
						Control c = Utilities.GetParent(pane.Container) as Control;

						if (c != null)
						{
							if (this.UnusedFloatingWindows.Contains(c))
								this.UnusedFloatingWindows.Remove(c);

							this.FloatingWindows.Add(c);
						}
					}
				}

				// We have to call DestroyControl on each unused container
				// after clearing its reference to the pane
				//
				foreach (DockableWindow window in this.UnusedDockableWindows)
				{
					// clear the reference to the container
					window.ControlPane = null;

					// The pane reference is cleared before destruction so the destroyed container
					// no longer points at a pane that is still in use.
					this.DestroyControl (window);
				}

				foreach (WindowDockingArea container in this.UnusedWindowDockingAreas)
				{
					// clear the reference to the container
					container.DockAreaPane = null;

					this.DestroyControl (container);
				}

				foreach (FloatingWindowContainer window in this.UnusedFloatingWindows)
				{
					// Unclaimed floating windows are destroyed without clearing a pane reference
					// first.
					this.DestroyControl (window);
				}

				this.UnusedFloatingWindows.Clear();

				// DestroyControl may keep a container instead of disposing it (inherited design
				// components or loading), so only the entries that were actually disposed are
				// dropped from the unused lists.
				this.RemoveDisposedControls(this.UnusedDockableWindows);
				this.RemoveDisposedControls(this.UnusedWindowDockingAreas);
			}
			catch( Exception )
			{
			}

			// PaneAdded and ResumeLayout run a second time because the destroy pass above can
			// clear container references that these panes still need.
			foreach (DockAreaPane pane in this.DockAreas)
			{
				// Reset the reference to the pane otherwise a GC could make
				// the container think the pane is gone and wipe out the
				// contained controls
				//
				this.PaneAdded(pane);
				pane.ResumeLayout();
			}

			// Lazily initialize all panes that haven't been initialized.
			//
			foreach ( DictionaryEntry entry in this.panesCollection )
			{
				// Panes that were never initialized raise InitializePane here, after all
				// containers exist, with false as the second argument.
				DockablePaneBase pane = entry.Value as DockablePaneBase;
				if (pane.IsInitialized == false)
					this.OnInitializePane(new InitializePaneEventArgs(pane, false));
			}
		}

		/// <summary>
		/// Walked from the end because entries are removed by index; entries that are not controls
		/// stay in the list.
		/// </summary>
		private void RemoveDisposedControls( ArrayList controlList )
		{
			for (int i = controlList.Count - 1; i >= 0; i--)
			{
				Control ctrl = controlList[i] as Control;
				if (ctrl != null && ctrl.IsDisposed)
					controlList.RemoveAt(i);
			}
		}

		private bool IsContainedPaneBeingRepositioned( DockAreaPane dockArea )
		{
			// A null, disposed or foreign dock area, or a manager being disposed, is never
			// reported as holding a pane being moved.
			if ( dockArea == null || this.IsDisposing == true || this.DockAreas.Contains(dockArea) == false || dockArea.Disposed )
				return false;

			return null != FindPaneWithCriteria( dockArea, new DoesPaneMeetCriteria(ContainsPaneBeingReparented));
		}

		/// <summary>
		/// Criteria callback for FindPaneWithCriteria: true only when the pane is being
		/// repositioned and belongs to the dock area passed as criteria, through its docked or
		/// floating parent matching the area's own state.
		/// </summary>
		private bool ContainsPaneBeingReparented(DockablePaneBase pane, object criteria){
			if ( pane.IsBeingRepositioned == false )
				return false;

			DockAreaPane area = criteria as DockAreaPane;

			// check if the pane's parent is the dock area or the dock
			// area is contained within the pane's parent
			if ( area.DockedState == DockedState.Docked &&
				 pane.ParentDocked != null &&
				 ( area == pane.ParentDocked || area.Contains(pane.ParentDocked, true) ) )
			{
				return true;
			}

			// check the floating window
			if ( area.DockedState == DockedState.Floating && 
				 pane.ParentFloating != null &&
				 ( area.Contains(pane.ParentFloating, true) || area == pane.ParentFloating ) )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// A floating window stays visible while one of its panes is being repositioned, even if
		/// the dock area itself would report not visible.
		/// </summary>
		internal bool IsFloatingWindowVisible( FloatingWindowContainer floater )
		{
			if (null == floater.DockAreaPane)
				return false;

			if ( this.Visible == false || this.ShowFloatingWindows == false )
				return false;

			// If we're hiding the floating windows we should do it without regard to
			// where they are hosted.
			//
			if (this.HideFloatingWindowsAtDesignTime == true && this.IsDesignMode)
				return false;

			if ( this.HostControl == null || this.HostControl.Visible == false )
				return false;

			if ( this.IsContainedPaneBeingRepositioned(floater.DockAreaPane) )
				return true;


			return floater.DockAreaPane.IsVisible;
		}

		internal bool IsMdiChildVisible( MdiChildFormBase mdiChild ) 
		{
            if (mdiChild.Pane == null) 
			{
                return false;
            }

            if ( this.Visible == false || mdiChild.Pane.Closed == true ) 
			{
                return false;
            }

			return true;

		}

		internal bool IsWindowDockingAreaVisible( WindowDockingArea dockingArea )
		{
			if ( dockingArea.DockAreaPane == null )
				return false;

			if ( this.Visible == false )
				return false;

			// Only a floating dock area stays visible because of a pane being moved; docked areas
			// always follow IsVisible.
			if ( dockingArea.DockAreaPane.DockedState == DockedState.Floating && 
				 this.IsContainedPaneBeingRepositioned(dockingArea.DockAreaPane))
			{
				return true;
			}
			return dockingArea.DockAreaPane.IsVisible;
		}


		/// <summary>
		/// Reuses the pane's container when it is still alive and only takes it off the unused
		/// list; otherwise creates one, and for floating panes also wraps it in a new floating
		/// window owned by the host form.
		/// </summary>
		private WindowDockingArea CreateDockAreaContainer( DockAreaPane pane)
		{
			bool floating = false;

			if ( pane.DockedLocation == DockedLocation.Floating )
				floating = true;

			WindowDockingArea container = pane.Container;

			if ( container == null ||
				 container.Disposing ||
				 container.IsDisposed )
			{
				container = this.CreateDockingArea(this.IsInheritedPane(pane), false);
				container.DockAreaPane = pane;
				pane.Container = container;

				// A new container starts at the pane's stored size so the layout does not change
				// when a container is swapped out.
				container.Size = pane.Size;

				if ( floating )
				{
					FloatingWindowContainer floatingWindow = this.CreateFloatingWindow();

					this.ReparentControl(container, floatingWindow);

					// The owner is set before Initialize so the floating window stays above the
					// host form from the start.
					floatingWindow.Owner = this.hookedHostControlForm;
					floatingWindow.Initialize(pane);

					this.InitializeFloatingWindowContainer(floatingWindow);
				}
				else
					this.ReparentControl(container, this.HostControl);  
			}
			else
			{
				if (this.UnusedWindowDockingAreas.Contains(container))
					this.UnusedWindowDockingAreas.Remove(container);
			}

			// Leave the dock style alone when the container already fills
			// as the fill pane so we don't dirty the control if not necessary
			//
			if (container.Dock != DockStyle.Fill ||
				this.FillPane != pane)
			{
				container.Dock = DockAreaPane.DockedLocationToDockStyle(pane.DockedLocation);
			}

			return container;
		}

		/// <summary>
		/// Used as a collecting visitor: it adds each control pane to the collection passed in
		/// once, skipping duplicates, and always returns false so FindPaneWithCriteria visits every
		/// pane.
		/// </summary>
		private bool DoesControlPaneExist(DockablePaneBase pane, object collection){
			if (pane is DockableControlPane)
			{
				DockableControlPanesCollection panes = collection as DockableControlPanesCollection;

				// only add the pane to the collection if it isn't
				//
				if (panes != null && !panes.Contains(pane))
				{
					panes.Add((DockableControlPane)pane);
				}
			}

			return false;
		}

		private bool DoesPaneIdMatch(DockablePaneBase pane, object id){
			// Case-sensitive comparison under the current culture; a null id only equals a null
			// InternalIdString.
			return string.Compare(id as string, pane.InternalIdString,
									false, CultureInfo.CurrentCulture) == 0;
		}

		private bool DoesPaneKeyMatch(DockablePaneBase pane, object key){
			return string.Compare(key as string, pane.Key, false, CultureInfo.CurrentCulture) == 0;
		}

		private DockablePaneBase FindPaneWithCriteria( object criteria, DoesPaneMeetCriteria criteriaCheck )
		{
			if (criteriaCheck == null)
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_48"));

			// The panes collection is refreshed first so searches always see the current pane
			// tree.
			this.UpdatePanesCollection();

			foreach (DictionaryEntry entry in this.panesCollection)
			{
				DockablePaneBase pane = entry.Value as DockablePaneBase;

				// Use the pane criteria function.
				//
				if ( null != pane && criteriaCheck( pane, criteria ) )
					return pane;
			}

			return null;
		}

		private void OnOffice2007ColorSchemeChanged(object sender, EventArgs e)
		{
			Control hostControl = this.HostControl;

			// Needed to handle being on off thread callback.
			//
			if (hostControl != null && hostControl.InvokeRequired)
			{
				try
				{
					// Re-runs this handler on the host control's UI thread; failures are swallowed
					// because the handle may be gone or not yet created.
					hostControl.Invoke(new EventHandler(this.OnOffice2007ColorSchemeChanged));
				}
				catch
				{
					// Most likely we've been disposed in between invoke re-checks or the
					// handle hasn't been created yet
				}

				return;
			}

			if (this.WindowStyleResolved == Infragistics.Win.UltraWinDock.WindowStyle.Office2007)
				this.DirtyChildElements();
		}
    
		/// <summary>
		/// Docked control panes are numbered after the host's highest existing TabIndex, so with
		/// children at 0, 1 and 4 the first pane gets 5.
		/// </summary>
		private void SetTabOrder() {
			int maxTabIndex = -1;

			if (null != this.HostControl) 
			{
				foreach (Control c in this.HostControl.Controls) 
					maxTabIndex = Math.Max(maxTabIndex, c.TabIndex);
			}

			int nextControlPaneTabIndex = maxTabIndex + 1;

			foreach (DockAreaPane dockArea in this.DockAreas)
				this.SetTabOrder( dockArea, ref nextControlPaneTabIndex );
		}

		private void SetTabOrder( DockablePaneBase pane, ref int nextControlPaneTabIndex )
		{
			if ( pane == null )
				return;

			DockableControlPane cPane = pane as DockableControlPane;

			if ( cPane != null )
			{
				// Only set the tab order of visible ControlPanes.
				//
				if (cPane.ContainingControl != null)
				{
					// With no host controls the starting value is 0 after the clamp; this also
					// guards the -1 start when HostControl is null.
					if ( nextControlPaneTabIndex < 0 ) 
						nextControlPaneTabIndex = 0;

					cPane.ContainingControl.TabIndex = nextControlPaneTabIndex++;
				}

				return;
			}
			
			DockableGroupPane groupPane = pane as DockableGroupPane;
			if ( groupPane != null )
			{
				foreach ( DockablePaneBase childPane in groupPane.Panes )
					this.SetTabOrder( childPane, ref nextControlPaneTabIndex );
			}
		}

		internal void OnMdiChildDisposed(MdiChildFormBase mdiChild) 
		{
			// While unhooking, the child list is being iterated and disposed in
			// UninitializeComponent, so it is not changed here.
			if (this.isUnhooking == false)
				this.MdiChildForms.Remove(mdiChild);
		}

		/// <summary>
		/// Same reuse rule as CreateDockAreaContainer: a live container is taken back from the
		/// unused list, otherwise a new one is bound to the pane both ways.
		/// </summary>
		private DockableWindow GetPaneContainer( DockableControlPane pane )
		{
			DockableWindow controlContainer = pane.Container;

			if ( controlContainer == null ||
				 controlContainer.Disposing ||
				 controlContainer.IsDisposed)
			{
				controlContainer = this.CreateDockableWindow(this.IsInheritedPane(pane), false);
				controlContainer.ControlPane = pane;
				pane.Container = controlContainer;
			}
			else
			{
				if (this.UnusedDockableWindows.Contains(controlContainer))
					this.UnusedDockableWindows.Remove(controlContainer);
			}

			// The container follows the manager's Enabled state every time it is fetched.
			controlContainer.Enabled = this.Enabled;

			return controlContainer;
		}

		/// <summary>
		/// Returns a collection that contains a list of floating windows ordered by their z-order.
		/// </summary>
		private System.Collections.Generic.List<FloatingWindowContainer> GetOrderedFloatingWindowsByZOrder()
		{
			System.Collections.Generic.List<FloatingWindowContainer> orderedFloatingWindows = new System.Collections.Generic.List<FloatingWindowContainer>( this.floatingWindows.Count );
			ArrayList floatingWindowsNotOrdered = new ArrayList( this.floatingWindows );

			try
			{
				// Windows the z-order walk cannot place stay in floatingWindowsNotOrdered and are
				// added after it, in their original order.
				this.GetOrderedFloatingWindowsByZOrderUnsafe( orderedFloatingWindows, floatingWindowsNotOrdered );
			}
			catch ( SecurityException )
			{
				// We are in a low trust environment and using GetWindow in this fashion is not secure. For sure this will
				// not work. Therefore skip that all together.
			}
			
			foreach ( FloatingWindowContainer floatingWindow in floatingWindowsNotOrdered )
			{
				orderedFloatingWindows.Add( floatingWindow );
			}

			return orderedFloatingWindows;
		}

		/// <summary>
		/// Gets the ordered floating windows by z order assuming that we have a fully trusted environment.
		/// </summary>
		/// <param name="orderedFloatingWindows"></param>
		/// <param name="floatingWindowsNotOrdered"></param>
		/// <returns></returns>
		private System.Collections.Generic.List<FloatingWindowContainer> GetOrderedFloatingWindowsByZOrderUnsafe( System.Collections.Generic.List<FloatingWindowContainer> orderedFloatingWindows, ArrayList floatingWindowsNotOrdered )
		{
			// GW_HWNDPREV steps to the window above in z-order, starting from the host form or,
			// for an MDI child, its MDI parent.
			const uint GW_HWNDPREV = 3;

			Form hostForm = this.FindHostForm();

			if ( hostForm != null && hostForm.IsMdiChild )
				hostForm = hostForm.MdiParent;

			if ( hostForm == null )
				return orderedFloatingWindows;

			if ( !hostForm.IsHandleCreated )
				return orderedFloatingWindows;

			IntPtr handle = hostForm.Handle;

			while ( floatingWindowsNotOrdered.Count > 0 )
			{
				// We want to go Up the zorder hierachy, ie. from bottom to top.
				handle = NativeWindowMethods.GetWindow( handle, GW_HWNDPREV );

				if ( handle == IntPtr.Zero )
					break;

				FloatingWindowContainer floater = Control.FromHandle( handle ) as FloatingWindowContainer;

				if ( null != floater )
				{
					int index = floatingWindowsNotOrdered.IndexOf( floater );

					if ( index >= 0 )
					{
						// The walk goes upward from the host, so each newly found window is placed
						// at the front; the topmost ends up first.
						orderedFloatingWindows.Insert( 0, floater );
						floatingWindowsNotOrdered.RemoveAt( index );

						if( floatingWindowsNotOrdered.Count == 0 )
							break;
					}
				}                
			}

			return orderedFloatingWindows;
		}

        #region UnhookMdiParentForm

        private void OnMdiParentDisposed(object sender, EventArgs e) 
		{
            // the MDI parent container is being disposed, so we won't
            // be focused anymore. Just clean up our references and
            // events.
            //
            this.UnhookMdiParentForm();
        }

        private void OnMdiParentLoad(object sender, EventArgs e) 
		{
            // the MDI parent form has been loaded, so we can start
            // to make our child forms visible. 
            //
            this.UnhookMdiParentForm();

            // Loading the MDI parent unhooks first, so child forms are shown only once even if no
            // children are queued.
            if (this.childFormsToShow == null) 
			{
                return;
            }

            // clone the collection, and then clear the original.
            // This way, if exceptions are caused by our actions,
            // we won't end up banging on hte same collection
            // over and over.
            //
            List<MdiChildFormBase> children = new List<MdiChildFormBase>(this.childFormsToShow);
            // The queue is cleared before showing children so a failure while showing one does not
            // leave the same queue to be processed again.
            this.childFormsToShow = null;

            foreach (MdiChildFormBase mdiChild in children) 
			{
                // get the display state from the child
                //
                mdiChild.Visible = this.IsMdiChildVisible(mdiChild);
            }
        }

        private void UnhookMdiParentForm() 
		{
            if (this.hookedMdiParent == null) 
			{
                return;
            }

            this.hookedMdiParent.Disposed -= new EventHandler(this.OnMdiParentDisposed);
            this.hookedMdiParent.Load -= new EventHandler(this.OnMdiParentLoad);

            this.hookedMdiParent = null;
        }

        #endregion UnhookMdiParentForm





		internal bool InitializingComponent { get { return this.initializingComponent; } }

		internal void InitializeComponent()
		{
			// Ignore this call while the base class settings are being loaded.
			//
			if ( this.loadingBaseClassSettings == true )
				return;


			//Suspend layout to ensure it cannot be called as it is being initialized and settings
			//are being loaded
			this.SuspendLayout();

			this.initializing			= true;
			this.initializingComponent	= true;

			// cache the updating state so we don't assert in EndUpdate
			//
			bool prevUpdatingState = this.IsUpdating;

			if (!prevUpdatingState)
				this.BeginUpdate();

			this.SuspendIsInViewEvents( );
			try
			{
				if (this.HostControl != null )
				{
					// Create all the managed controls (AutoHideControl, the UnpinnedTabAreas and the
					// ContextMenus )
					this.CreateManagedControls();  

					this.initializing = false;

					// Initialize the controls of all the pane controls.
					//
					this.InitializePaneControls();

					this.initializing = true;

					// Initialize the context menus.
					//
					this.InitializeContextMenus();
					this.InitializeControlFonts();
				}

				if ( this.autoHideControl != null )
					this.autoHideControl.Visible = false;

				// Hook in events on the host control or form.
				//
				this.HookHostControl();

				// Initialize the state variables.
				//
				this.activePane =  null;

				// Based on whether the host control is active or not set the IsInTray property (of
				// dockable group panes) and the enabled state of the split bars in the dock areas panes.
				//
				this.InitializeHostFormActivationState();

				foreach ( DockAreaPane pane in this.DockAreas )
				{
					// flush any property change notifications
					// that were queued up during initialization
					pane.VerifyTabInfoCollection();
				}
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}

			this.NotifyPossibleActivePaneChange();

			// Call private method to initialize the control drop target
			// so we can control any setting order interdependencies
			//
			this.InitializeAllowDrop( this.AllowDrop );
 
			// End update if we were not updating before.
			//
			if (!prevUpdatingState)
				this.EndUpdate();

			this.initializing			= false;
			this.initializingComponent	= false;
			this.ResumeLayout();
		}

        internal bool IsUnhooking { get { return this.isUnhooking; } }

		private void UninitializeComponent()
		{
			if ( this.HostControl == null )
				return;

			// cache the updating state so we don't assert in EndUpdate
			//
			bool prevUpdatingState = this.IsUpdating;

			// The previous suspended state is kept so layout is resumed only if this call
			// suspended it.
			bool prevSuspended = this.SuspendLayout();

			if (!prevUpdatingState)
				this.BeginUpdate();

			try
			{
                this.isUnhooking = true;

                // Records whether this unhook runs because the host form itself is being disposed.
                this.isUnhookingDuringDispose = this.isDisposing && this.hookedHostControlForm != null && (this.hookedHostControlForm.IsDisposed || this.hookedHostControlForm.Disposing);

                // Unhook from the host control.
                //
                this.UnhookHostControl();

                foreach ( DockableControlPane pane in this.ControlPanes )
                {
                    // Always return floating control panes inside their
                    // container, because the container might be a host
                    // form, and we need to remove the control from
                    // the host form containment.
                    //
                    pane.IsBeingRepositioned = true;
                    this.RemoveControlPaneContainer(pane);
                    pane.IsBeingRepositioned = false;
                }

                foreach ( DockAreaPane pane in this.DockAreas )
                {
                    // Also put any floating containers back in the host
                    // control, for the same reason as the floating control
                    // panes above.
                    //
                    this.RemoveDockAreaContainer(pane);
                }

                foreach (MdiChildFormBase mdiChild in this.MdiChildForms) 
				{
                    // Remove any MDI document child forms from the host control,
                    // since they are about to go away.
                    //
					this.RemoveContextMenu(mdiChild);
                    // MDI child forms are disposed while isUnhooking is set, so OnMdiChildDisposed
                    // does not change MdiChildForms during this loop.
                    mdiChild.Dispose();
                }

				this.DestroyManagedControls();

			}
			catch
			{
				throw;
			}
			finally
			{
                // The flags are reset in finally so an exception while unhooking does not leave
                // them set; EndUpdate and ResumeLayout are then skipped on that path.
                this.isUnhookingDuringDispose = false;
                this.isUnhooking = false;
			}

			// End update if we were not updating before.
			//
			if (!prevUpdatingState)
				this.EndUpdate();

			// Restore the suspend layout state
			//
			if ( !prevSuspended )
				this.ResumeLayout();
		}

        internal bool IsInitializing { get { return this.initializing; } }

        internal bool IsInitialized { get { return !this.initializing; } }

		private void DestroyManagedControls() 
		{
			// Don't destroy the managed controls if we are loading the dock manager settings.
			//
			if ( this.loadingBaseClassSettings )
				return;

			// First destroy all the UnpinnedTabAreas
			//
			foreach( UnpinnedTabArea tabForm in tabAreas )
			{
				this.RemoveContextMenu( tabForm );
				if ( tabForm != null && this.IsLoadingFromStream == true )
					tabForm.TabGroups.Clear();

				this.DestroyControl(tabForm);
			}

			if (this.autoHideControl != null)
			{
				this.DestroyControl(this.autoHideControl);
				
				// While loading from a stream the auto hide control object is reset and kept
				// rather than dropped.
				if (this.IsLoadingFromStream == true)
					autoHideControl.Reset();
				else
					this.autoHideControl = null;
			}
		}

		private System.ComponentModel.Design.IDesignerHost DesignerHost
		{
			get
			{
				return this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			}
		}

		private void DestroyControl( Control control )
		{
			if (null == control)
				return;

			// The skipDestroyComponent flag on the DockControlBase
			// prevents the DestroyControl method from doing anything.
			//
			DockControlBase dockControl = control as DockControlBase;
			if ( null != dockControl && dockControl.skipDestroyComponent )
				return;

			IDesignerHost host = this.DesignerHost;

			// Only these container types hold user controls that must survive; outside design mode
			// during dispose, they are destroyed together with their contents.
			bool reparentContainedControls = 
				control is DockableWindow || control is WindowDockingArea || control is AutoHideControl;

			if ( reparentContainedControls )
				reparentContainedControls = !this.IsDisposing || this.IsDesignMode;

			if ( reparentContainedControls )
			{
				// Move the contained controls out of the container into the
				// host control so they are not destroyed with the container.
				//
				foreach ( Control ctrl in new ArrayList( control.Controls ) )
				{
					if ( null != ctrl )
					{
						if ( ctrl is DockableWindow )
						{
							// A nested DockableWindow's own children are moved out first, then the
							// window itself.
							foreach ( Control wndCtl in new ArrayList( ctrl.Controls ) )
							{
								if ( null != wndCtl && !wndCtl.Disposing && !wndCtl.IsDisposed )
									this.ReparentControl( wndCtl, this.HostControl );
							}
						}

						if ( !ctrl.Disposing && !ctrl.IsDisposed )
							this.ReparentControl( ctrl, this.HostControl );
					}
				}
			}

			if (control.IsDisposed)
				return;


			if ( this.IsInheritedDesignComponent( control ) || 
				// When loading we don't know whether it's an inherited component or not.
				// Therefore don't destroy them. Just add them to the unused lists.
				// 
				this.IsLoadingFromStream || this.initializingCollections )
			{
				// If the container is an inherited container then save it for reuse. Otherwise
				// we'll lose the container, forcing creation of a new one - which will cause 
				// the end user to lose all state info on the container. Of course, we remove 
				// the container from the layout management as well....
				control.Visible = false;

                // Inherited or loading containers are hidden, unlinked from their pane and kept in
                // an unused list for reuse, except while the manager is being disposed.
                if (!this.IsDisposing)
                {
                    if ((control is DockableWindow))
                    {
                        // clear the reference to the control pane
                        ((DockableWindow)control).ControlPane = null;

                        if (!this.UnusedDockableWindows.Contains(control))
                            this.UnusedDockableWindows.Add(control);
                    }
                    else if ((control is WindowDockingArea))
                    {
                        ((WindowDockingArea)control).DockAreaPane = null;

                        if (!this.UnusedWindowDockingAreas.Contains(control))
                            this.UnusedWindowDockingAreas.Add(control);
                    }
                    else if ((control is UnpinnedTabArea))
                    {
                        ((UnpinnedTabArea)control).TabGroups.Clear();

                        if (!this.UnusedUnpinnedTabAreas.Contains(control))
                            this.UnusedUnpinnedTabAreas.Add(control);
                    }
                    else
                        Debug.Assert(false);

                    // We must reparent inherited control too. Note that in this case
                    // control pane's container is reparented and is not destroyed.
                    //
                        this.ReparentControl( control, this.HostControl );
                }
			}
			// Call destroy component and let the designer take care of reparenting the controls.
			// When the designer host is not present, we do the manual disposing down below.
			//
			else if ( null != host )
			{
                try
                {
                    bool destroyControl = false;

                    if ( !( control is DockableWindow ) )
                    {
                        destroyControl = true;
                    }
                    else
                    {
                        // At design time a DockableWindow is destroyed only when it has no parent
                        // or its parent has a parent of its own.
                        Control parent = Utilities.GetParent(control);
                        if (null == parent || null != Utilities.GetParent(parent))
                            destroyControl = true;
                    }

                    if ( destroyControl )
                        host.DestroyComponent(control);
                }
				catch
				{
				}
			}
			else if ( !control.Disposing )
			{
				// Before disposing off the control if it is focused then clear the focus
				// in order to avoid it from taking focus when Dispose is called.
				//
				if ( this.HostControl.ActiveControl == control )
					Utilities.SetActiveControl( this.HostControl, null );

				// Before destroying the control set the parent component to null because we
				// don't need it.
				//
				// -----------------------------------------------------
				this.ReparentControl( control, null );
                
                // Inside a closing nested host designer, a control that still has a parent after
                // reparenting is left undisposed.
                if (Utilities.GetParent(control) == null || !this.IsWithinClosingNestedHostDesigner)
				    control.Dispose();
				// -----------------------------------------------------
			}

		}

		internal bool IsInheritedDesignComponent( System.ComponentModel.Component component )
		{
			IDesignerHost host = this.DesignerHost;

			if ( null == host )
				return false;

			// The control's own designer answers first; the inheritance service is the fallback
			// for other components.
			DockableControlDesignerBase del = host.GetDesigner( component ) as DockableControlDesignerBase;
			if ( del != null )
				return del.IsInheritedControl;

			IInheritanceService inheritanceService = 
				this.GetService( typeof( IInheritanceService ) ) as IInheritanceService;
			if ( null == inheritanceService )
				return false;

			InheritanceAttribute ia = 
				inheritanceService.GetInheritanceAttribute( component );

			return InheritanceAttribute.Inherited == ia || InheritanceAttribute.InheritedReadOnly == ia;
		}

		private bool IsInheritedReadOnly
		{
			get
			{
				IInheritanceService inheritanceService = 
					this.GetService( typeof( IInheritanceService ) ) as IInheritanceService;

				if ( null == inheritanceService )
					return false;

				InheritanceAttribute ia = 
					inheritanceService.GetInheritanceAttribute( this );

				return InheritanceAttribute.InheritedReadOnly == ia;
			}
		}

		#endregion CMP Methods
	}

	#endregion // UltraDockManager Class
}
