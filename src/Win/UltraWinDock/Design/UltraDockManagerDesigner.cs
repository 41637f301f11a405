using System;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using Microsoft.Win32;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinDock.Design
{
	[ ComVisible( true )]
	[ PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]
	[ PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
	public class UltraDockManagerDesigner : Infragistics.Win.Design.UltraComponentManagerDesigner, IServiceProvider
	{
		#region Private Members

		/// <summary>
		/// The default value of this subkey under HKEY_CURRENT_USER holds 1 or 0 and decides
		/// whether quick help is shown when a component is created.
		/// </summary>
		private const string QuickDialogRegistryKey = @"Software\Infragistics\UltraWinDock\QuickHelp";

		private bool verbsAdded;

		// flag to determine whether the Key hooks have been installed or not
		private bool hooksInstalled;

		// reference to the Global verb
		private DesignerVerb globalDockVerb;

		// flag to indicate whether the ComponentChangedService transactions are hooked
		private bool hookedTransaction;

		// list of ControlPanes to possibly remove at the end of a removal transaction
		// (we get multiple callbacks when a control is deleted)
		private System.Collections.ArrayList controlPanesToRemove;

		// instance of a Transaction Manager that handles the state of transactions
		private TransactionManager transactionMgr;

		// flag to determine whether we've hooked up manager event handlers
		private bool hookedManagerEvents;

		//handle of the IDE window. We save this away in Initialize.
		private IntPtr ideHwnd = IntPtr.Zero;

		// flag to indicate whether the hooks for transactions are hooked or not
		private bool hookedAllDesignerTransactions;

		// collection of actions lists
		private DesignerActionListCollection actionLists;

		#endregion Private Members

		#region Constructor


		/// <summary>
		/// Designer method to instantiate this designer.
		/// </summary>
		public UltraDockManagerDesigner()
		{
			this.transactionMgr = new TransactionManager( this );
		}

		#endregion Constructor

		#region DockManager

		/// <summary>
		/// Provides access to the late bound UltraDockManager instance for this designer.
		/// </summary>
		public UltraDockManager DockManager
		{
			// Null only before Initialize, or for a component that Initialize has rejected.
			get{ return this.Component as UltraDockManager; }
		}

		#endregion DockManager

		#region DesignerHost

		/// <summary>
		/// Provides access to the IDesignerHost provided the Copmonent has been sited.
		/// </summary>
		private IDesignerHost DesignerHost
		{
			// Null until the component is sited.
			get{ return this.GetService( typeof( IDesignerHost ) ) as IDesignerHost; }
		}

		#endregion DesignerHost

		#region Verbs

		/// <summary>
		/// Returns the list of DesignerVerbs available to this designer.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection verbs = base.Verbs;

				// we cannot create verbs until we know we are in a design time environment
				// so we wait until we have the host control and haven't added the verbs
				// and then create them and add them to the verb collection
				if ( !this.verbsAdded && this.DockManager != null && this.DockManager.HostControl != null )
				{
					this.verbsAdded = true;

					// if we are inherited... we don't want 
					// load/save layout available
					DesignerVerb verb;
					verb = new DesignerVerb( SR.GetString( "DesignerVerbLoadSaveLayout" ), new EventHandler( this.LoadSaveLayout ) );
					// Inherited managers keep the load/save verb visible but disabled.
					// LoadSaveLayout checks the same condition itself.
					if ( this.Inherited )
					   verb.Enabled = false;

					verbs.Add( verb );

					verbs.Add(  new DesignerVerb( SR.GetString( "DesignerVerbShowHiddenPanes" ), new EventHandler( this.ShowHiddenPanes ) ) );
					verbs.Add(  new DesignerVerb( SR.GetString( "DesignerVerbQuickHelp" ), new EventHandler( this.ShowQuickHelp ) ) );
					verbs.Add(  new DesignerVerb( SR.GetString( "DesignerVerbHideFloatingWindows" ), new EventHandler( this.HideFloatingWindows ) ) );
				}
				
				return verbs;
			}
		}
		
		#endregion Verbs

		#region Initialize

		/// <summary>
		/// Instantiated by the Designer Framework to give instance this component.
		/// </summary>
		/// <param name="component">Component reference.</param>
		/// <exception cref="NotSupportedException">Thrown if the component isn't an UltraDockingManager.</exception>
		public override void Initialize( IComponent component )
		{
			// Other component types are rejected before base.Initialize, so DockManager is never
			// null after a successful Initialize.
			if ( !(component is UltraDockManager) )
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_51" ) );

			base.Initialize( component );

			// store away the handle for sending to the DropDownManager
			this.StoreIDEHwnd();

			
			// make sure this is the only instance of an DockManager for this control
			this.EnsureOnlyOneInstance();

			// hook up the SelectionService. Have to do it each time because VS recycles designers
			this.HookSelectionService();

			// hook up the componentchangedservice for live-updating and removal
			this.HookComponentChangeService();

			// hook up the Designer activation/deactivation
			this.HookDesignerHostService();

			// hook up the DropDown activation event
			try
			{
				// The assert covers only the subscription to the static DropDownManager event. If
				// it fails, the exception is swallowed and activation tracking stays off.
				SecurityPermission perm = new SecurityPermission(
					SecurityPermissionFlag.UnmanagedCode );

				perm.Assert();
				DropDownManager.ActivationChanged += new DropDownManager.ActivationChangedEventHandler(this.OnActivationChanged);
			
				CodeAccessPermission.RevertAssert();
			}
			catch {}

			// the loading may occur AFTER the designer is created (e.g. when
			// the control is in a user control), so we hook up the loadcomplete
			// event from the designer host in order to wait until the load is complete.
			//
			IDesignerHost host = this.DesignerHost;
			// There are three paths: wait for LoadComplete, wait for the current transaction to
			// close, or run at once. Each path runs SetHostControl, then InitializeComponent, then
			// InstallHooks. InitializeComponent needs HostControl already set.
			if (host != null && host.Loading)
				host.LoadComplete += new EventHandler(this.OnDesignerHostLoadComplete);
			else
			{
				// if the designer is in a transaction, we must 
				// wait until the transaction closes otherwise we have no way 
				// to destroy the additional controls we docked correctly
				// which would result in the additional controls remaining on 
				// the FormDesigner
				if (host != null && host.InTransaction)
				{
					host.TransactionClosed += new DesignerTransactionCloseEventHandler(OnDesignerTransactionClosed);
				}
				else
				{
					// set our host control reference
					this.SetHostControl();

					// initialize all the UltraControlBase objects
					// just in case a user creates the component manually
					// first so the UIElements and designer are correct
					this.DockManager.InitializeComponent();

					// start hooking the keyboard in the designer
					this.InstallHooks();
				}
			}

			// The dock verb is not part of the Verbs collection. It is added to
			// IMenuCommandService when the selection changes and removed again in Dispose.
			this.globalDockVerb = new DesignerVerb(SR.GetString( "DesignerVerbDockControls" ), new EventHandler(this.OnGlobalDockControl));

			// start listening for manager property changes - specifically ModifiersChanged
			HookManagerEvents();
		}

		/// <summary>
		/// Handles the TransactionClosed event of the IDesignerHost.
		/// </summary>
		/// <param name="sender">Designer host</param>
		/// <param name="e">Event arg.</param>
		private void OnDesignerTransactionClosed(object sender, DesignerTransactionCloseEventArgs e)
		{
			// get rid of our transaction reference
			IDesignerHost host = this.DesignerHost;

			// Each of these host handlers detaches itself, so it runs once per wait.
			if (null != host)
				host.TransactionClosed -= new DesignerTransactionCloseEventHandler(OnDesignerTransactionClosed);

			SetHostControl();

			DockManager.InitializeComponent();

			InstallHooks();
		}

		/// <summary>
		/// Forms tear-down called by Form Designer
		/// </summary>
		/// <param name="disposing">true to dispose.</param>
		protected override void Dispose( bool disposing )
		{
			// unhook the transaction discovery
			// every time we are disposed, we need to
			// unhook our event handlers...
			
			if ( disposing )
			{
				// unhook the SelectionService
				this.UnhookSelectionService();
				
				// unhook the ComponentChangeService
				this.UnhookComponentChangeService();

				// unhook the DesignerHostService
				this.UnhookDesignerHostService();

				// unhook the manager events
				this.UnhookManagerEvents();

				// Same assert as in Initialize, used to remove the static handler. A static event
				// would otherwise keep this designer reachable.
				try
				{
					SecurityPermission perm = new SecurityPermission(
						SecurityPermissionFlag.UnmanagedCode );

					perm.Assert();
					DropDownManager.ActivationChanged -= new DropDownManager.ActivationChangedEventHandler(this.OnActivationChanged);
				
					CodeAccessPermission.RevertAssert();
				}
				catch {}


				// unhook the keyboard
				UninstallHooks();


				// globalDockVerb is cleared only when the menu service can be reached to remove
				// it.
				if (null != this.globalDockVerb)
				{
					IMenuCommandService menuService = this.GetService(typeof(IMenuCommandService)) as IMenuCommandService;

					if (null != menuService)
					{
						menuService.RemoveVerb(this.globalDockVerb);
						this.globalDockVerb = null;
					}
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Handles the LoadComplete event of the IDesignerHost.
		/// </summary>
		/// <param name="sender">Designer host</param>
		/// <param name="e">Event arg.</param>
		private void OnDesignerHostLoadComplete(object sender, EventArgs e)
		{
			IDesignerHost host = this.DesignerHost;

			if (null != host)
				host.LoadComplete -= new EventHandler(this.OnDesignerHostLoadComplete);

			// set our host control reference
			this.SetHostControl();

			// initialize all the UltraControlBase objects
			// just in case a user creates the component manually
			// first so the UIElements and designer are correct
			this.DockManager.InitializeComponent();

			// start hooking the keyboard in the designer
			this.InstallHooks();

			// Now that the load is complete, we need to go thru and destroy
			// controls that shouldn't be in the design component collection.
			// We need to do this through a BeginInvoke though or the designer
			// will get confused and will cause problems when the component
			// is added in the first place, was moved into a user control, and
			// saved and reloaded.
			//
			if (this.DockManager.HostControl != null)
				this.DockManager.HostControl.BeginInvoke(new MethodInvoker(this.DestroyControls));
		}

		/// <summary>
		/// Destroys DockControlBase components owned by this manager that appear in neither the
		/// active nor the unused area and window collections. It skips inherited components and any
		/// area or window that still has a pane.
		/// </summary>
		private void DestroyControls()
		{
			IDesignerHost host = this.DesignerHost;

			// go thru the design component and destroy duplicate controls
			if (null != host && null != host.Container)
			{
				// The components are copied to an array first, because DestroyComponent changes
				// the container's collection while the loop runs.
				IComponent[] items = new IComponent[host.Container.Components.Count];

				host.Container.Components.CopyTo(items, 0);

				foreach (object comp in items)
				{
					DockControlBase p = comp as DockControlBase;

					if (p != null && p.Owner == this.DockManager)
					{
						// determine if we likely created this control
						bool possiblyCreatedControl = false;

						if (p is WindowDockingArea)
						{
							if (!this.DockManager.WindowDockingAreas.Contains((WindowDockingArea)p) &&
								!this.DockManager.UnusedWindowDockingAreas.Contains((WindowDockingArea)p))
								possiblyCreatedControl = true;
						}
						else if (p is DockableWindow)
						{
							if (!this.DockManager.DockableWindows.Contains((DockableWindow)p) &&
								!this.DockManager.UnusedDockableWindows.Contains((DockableWindow)p))
								possiblyCreatedControl = true;
						}

						if (possiblyCreatedControl)
						{
							if (!DockManager.IsInheritedDesignComponent(p))
							{
								if (!(p is WindowDockingArea) || ((WindowDockingArea)p).Pane == null)
								{
									if (!(p is DockableWindow) || ((DockableWindow)p).Pane == null)
									{
										host.DestroyComponent(p);
									}
								}
							}
						}
					}
				}
			}
		}

		#endregion Initialize

		#region Private Methods

		/// <summary>
		/// Stores the handle of the IDE window.
		/// </summary>
		/// <returns>True if the handle could be obtained.</returns>
		private bool StoreIDEHwnd()
		{
			// On failure ideHwnd stays IntPtr.Zero, and OnActivationChanged compares against that
			// value.
			IUIService uiService = GetService( typeof( IUIService ) ) as IUIService;

			if ( uiService == null )
				return false;

			IWin32Window owner = uiService.GetDialogOwnerWindow();

			if ( owner == null )
				return false;

			this.ideHwnd = owner.Handle;
			return true;
		}

		/// <summary>
		/// Throws NotSupportedException when the container already holds another UltraDockManager.
		/// The enumerator is disposed even when that happens.
		/// </summary>
		private void EnsureOnlyOneInstance()
		{
			IDesignerHost host = this.DesignerHost;

			if ( null == host )
				return;

			IComponent rootComponent = host.RootComponent;

			if ( null == host.Container )
				return;

			// Only one DockManager per ContainerControl is supported
			//
			IEnumerator components = host.Container.Components.GetEnumerator();

			try
			{
				while ( components.MoveNext() )
				{
					object currComponent = components.Current;

					if ( currComponent is UltraDockManager && currComponent != this.DockManager )
						throw new NotSupportedException( SR.GetString( "LE_V2_Exception_53" ) );
				}
			}
			finally
			{
				IDisposable disposable = components as IDisposable;

				if (disposable != null)
					disposable.Dispose();
			}
			
		}

		/// <summary>
		/// HostControl becomes null when the root is not a ContainerControl. Without a host it is
		/// left unchanged.
		/// </summary>
		private void SetHostControl()
		{
			// set the HostControl only if we have a valid DesignerHost
			//
			IDesignerHost host = this.DesignerHost;

			if ( null != host )
			{
				ContainerControl hostControl = host.RootComponent as ContainerControl;

				this.DockManager.HostControl = hostControl;
			}
		}

		#region Transaction Debugging

		/// <summary>
		/// Conditional("DEBUG") removes calls to this method and its unhook partner from release
		/// builds.
		/// </summary>
		[ Conditional( "DEBUG" ) ]
		private void HookDesignerTransactions()
		{
			if ( this.hookedAllDesignerTransactions )
				return;

			IDesignerHost host = this.DesignerHost;

			if ( null == host )
				return;

			this.hookedAllDesignerTransactions = true;

			host.TransactionOpening += new EventHandler(this.OnTransactionOpening);
			host.TransactionOpened  += new EventHandler(this.OnTransactionOpened);
			host.TransactionClosing += new DesignerTransactionCloseEventHandler(this.OnTransactionClosing);
			host.TransactionClosed  += new DesignerTransactionCloseEventHandler(this.OnTransactionClosed);
		}

		private void OnTransactionOpening(object sender, EventArgs e)
		{
			this.LogTransactionInfo("Opening");
		}

		private void LogTransactionInfo(string prefix)
		{
			IDesignerHost host = this.DesignerHost;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append(prefix);

			if (null == host)
			{
				sb.Append( " - DesignerHost Unavailable" );
			}
			else
			{
				if (host.InTransaction)
				{
					sb.Append( " [In Transaction] ");
					sb.AppendFormat( " - {0}", host.TransactionDescription );
				}
				else
					sb.Append( " [Not In Trans] ");
			}
		}

		private void OnTransactionOpened(object sender, EventArgs e)
		{
			this.LogTransactionInfo("Opened");
		}

		private void OnTransactionClosing(object sender, DesignerTransactionCloseEventArgs e)
		{
			this.LogTransactionInfo("Closing");
		}

		private void OnTransactionClosed(object sender, DesignerTransactionCloseEventArgs e)
		{
			this.LogTransactionInfo("Closed");
		}

		[ Conditional( "DEBUG" ) ]
		private void UnhookDesignerTransactions()
		{
			if ( !this.hookedAllDesignerTransactions )
				return;

			IDesignerHost host = this.DesignerHost;

			if ( null == host )
				return;

			this.hookedAllDesignerTransactions = false;

			host.TransactionOpening -= new EventHandler(this.OnTransactionOpening);
			host.TransactionOpened  -= new EventHandler(this.OnTransactionOpened);
			host.TransactionClosing -= new DesignerTransactionCloseEventHandler(this.OnTransactionClosing);
			host.TransactionClosed  -= new DesignerTransactionCloseEventHandler(this.OnTransactionClosed);
		}

		#endregion Transaction Debugging
	
		#region Manager Event Handling

		/// <summary>
		/// Provides access to the <see cref="TransactionManager"/> instance.
		/// </summary>
		private TransactionManager TransactionMgr
		{
			get{ return this.transactionMgr; }
		}

		/// <summary>
		/// Hooks up UltraDockManager drag and drop routines.
		/// </summary>
		private void HookManagerEvents()
		{
			// don't rehook the events.
			if ( this.hookedManagerEvents )
				return;

			// The flag is set only after the null check, so a later call can still hook once
			// DockManager exists.
			if ( this.DockManager == null )
				return;

			this.hookedManagerEvents = true;

			this.DockManager.DragManager.Dropping += new System.ComponentModel.CancelEventHandler(OnPaneDropping);
			this.DockManager.DragManager.Dropped += new EventHandler(OnPaneDropped);

			this.DockManager.BeforeToggleDockState += new CancelablePaneEventHandler(this.OnBeforeToggledDockedState);
			this.DockManager.AfterToggleDockState += new PaneEventHandler(this.OnAfterToggledDockedState);

			this.DockManager.ControlPanes.BeforeClear += new EventHandler(OnBeforeControlPanesClear);
            this.DockManager.ControlPanes.AfterClear += new EventHandler(OnAfterControlPanesClear);
            
            this.DockManager.BeforeSplitterDrag += new CancelablePanesEventHandler(this.OnBeforeSplitterBarDrag);
			this.DockManager.AfterSplitterDrag += new PanesEventHandler(this.OnAfterSplitterBarDrag);
		}

        private void UnhookManagerEvents()
		{
			if ( !this.hookedManagerEvents )
				return;

			this.hookedManagerEvents = false;

			this.DockManager.DragManager.Dropping -= new System.ComponentModel.CancelEventHandler(OnPaneDropping);
			this.DockManager.DragManager.Dropped -= new EventHandler(OnPaneDropped);

			this.DockManager.BeforeToggleDockState -= new CancelablePaneEventHandler(this.OnBeforeToggledDockedState);
			this.DockManager.AfterToggleDockState -= new PaneEventHandler(this.OnAfterToggledDockedState);

			this.DockManager.ControlPanes.BeforeClear -= new EventHandler(OnBeforeControlPanesClear);
            this.DockManager.ControlPanes.AfterClear -= new EventHandler(OnAfterControlPanesClear);
            
            this.DockManager.BeforeSplitterDrag -= new CancelablePanesEventHandler(this.OnBeforeSplitterBarDrag);
			this.DockManager.AfterSplitterDrag -= new PanesEventHandler(this.OnAfterSplitterBarDrag);
		}

		/// <summary>
		/// Called just before a pane is removed from the PaneCollection...allowing us to 
		/// reposition the controlpane.
		/// </summary>
		/// <param name="sender">Instance that raised the event.</param>
		/// <param name="e">CancelableDragEventArgs ref</param>
		private void OnPaneDropping(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// start the Drag transaction
			if ( TransactionMgr.StartTransaction( TransactionType.DragPanes, "Repositioning DockableControlPane" ) )
			{
				this.DirtyAssociatedControls( false );
			}
		}

		/// <summary>
		/// Called just after a pane is docked...allowing us to 
		/// reposition the controlpane.
		/// </summary>
		/// <param name="sender">Instance that raised the event.</param>
		/// <param name="e">CancelableDragEventArgs ref</param>
		private void OnPaneDropped(object sender, EventArgs e)
		{
			// close the Drag transaction
			if ( TransactionMgr.CommitTransaction( TransactionType.DragPanes ) )
				this.ResetSelection();
		}

		/// <summary>
		/// Called before toggling between floating and docked...
		/// </summary>
		/// <param name="sender">Instance that raised the event.</param>
		/// <param name="e">PaneEventArgs ref</param>
		private void OnBeforeToggledDockedState(object sender, CancelablePaneEventArgs e)
		{
			// start the Drag transaction
			if ( TransactionMgr.StartTransaction( TransactionType.ToggleState, "Toggle Pane Docked State" ) )
			{
				this.DirtyAssociatedControls( false );
			}
		}

		/// <summary>
		/// Called after toggling between floating and docked...
		/// </summary>
		/// <param name="sender">Instance that raised the event.</param>
		/// <param name="e">PaneEventArgs ref</param>
		private void OnAfterToggledDockedState(object sender, PaneEventArgs e)
		{
			if ( TransactionMgr.CommitTransaction( TransactionType.ToggleState ) )
				this.ResetSelection();
		}

		/// <summary>
		/// Called before the control pane collection is cleared
		/// </summary>
		/// <param name="sender">Instance that raised the event.</param>
		/// <param name="e">CEventArgs ref</param>
		private void OnBeforeControlPanesClear(object sender, EventArgs e)
		{
            // No clear transaction is started while the manager is initializing its collections.
            if (this.DockManager == null || this.DockManager.IsInitializingCollections)
				return;

			// start the Drag transaction
            if ( TransactionMgr.StartTransaction( TransactionType.ClearCollection, "Clear Control Panes" ) )
            {
                this.DirtyAssociatedControls( false );
            }
        }

        /// <summary>
        /// Called after the control pane collection is cleared.
        /// </summary>
        /// <param name="sender">Instance that raised the event.</param>
        /// <param name="e">CEventArgs ref</param>
        private void OnAfterControlPanesClear(object sender, EventArgs e)
        {
            if ( TransactionMgr.CommitTransaction( TransactionType.ClearCollection ) )
				this.ResetSelection();
		}

		/// <summary>
		/// Marks the Associated Components Dirty
		/// </summary>
		/// <param name="managerOnly">Only mark the manager dirty if true.</param>
		private void DirtyAssociatedControls(bool managerOnly)
		{
			// Raises Changing and Changed with a null member for the manager, every non-inherited
			// docking area and dockable window, their child controls and the autohide control's
			// children. A null member marks the whole component as changed, so it is serialized
			// again and recorded for undo. managerOnly only skips the children of dockable
			// windows. Each call apart from the manager's is wrapped so one failure does not stop
			// the rest.
			IComponentChangeService ccSVC = GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

			if (null == ccSVC)
				return;

			if ( this.DockManager == null )
				return;

			// mark the manager as dirty
			ccSVC.OnComponentChanging( this.DockManager, null );
			ccSVC.OnComponentChanged( this.DockManager, null, null, null );

			// mark the dockingareas dirty
			foreach( WindowDockingArea area in this.DockManager.WindowDockingAreas )
			{
				if ( this.DockManager.IsInheritedDesignComponent( area ) )
					continue;

				try
				{
					ccSVC.OnComponentChanging( area, null );
					ccSVC.OnComponentChanged( area, null, null, null );
				}
				catch {}
			}

			// mark the associated windows dirty
			foreach( DockableWindow window in this.DockManager.DockableWindows )
			{
				if ( this.DockManager.IsInheritedDesignComponent( window ) )
					continue;

				// HACK! dirty each of the containers controls
				foreach( Control childControl in window.Controls )
				{
					if ( this.DockManager.IsInheritedDesignComponent( childControl ) )
						continue;

					// With managerOnly the loop stops at the first non-inherited child, so no
					// child of this window is marked. The window itself still is.
					if ( managerOnly )
						break;

					try
					{
						ccSVC.OnComponentChanging( childControl, null );
						ccSVC.OnComponentChanged( childControl, null, null, null );
					}
					catch{}
				}

				try
				{
					ccSVC.OnComponentChanging( window, null );
					ccSVC.OnComponentChanged( window, null, null, null );
				}
				catch {}
			}

			// We should mark the autohide control dirty as well
			//
			foreach (Control c in this.DockManager.AutoHideControl.Controls)
			{
				if ( this.DockManager.IsInheritedDesignComponent( c ) )
					continue;

				try
				{
					ccSVC.OnComponentChanging( c, null );
					ccSVC.OnComponentChanged( c, null, null, null );
				}
				catch{}
			}
		}

		/// <summary>
		/// Called from Remove prior to removing the DockableControlPane.
		/// </summary>
		/// <param name="pane">DockableControlPane being removed.</param>
		internal void RemovingDockableControlPane( DockableControlPane pane )
		{
			// When a TransactionMgr transaction is open, its start handler has already marked
			// everything, so marking again is skipped.
			if (!this.TransactionMgr.IsInTransaction)
				this.DirtyAssociatedControls( true );
		}

		/// <summary>
		/// Called prior to dragging a pane splitter bar
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">CancelablePanesEventArgs ref</param>
		private void OnBeforeSplitterBarDrag(object sender, CancelablePanesEventArgs e)
		{
			// start the transaction
			if ( TransactionMgr.StartTransaction( TransactionType.SplitterDrag, "Splitter Bar Reposition" ) )
			{
				this.DirtyAssociatedControls( false );
			}
		}

		/// <summary>
		/// Called after dragging a pane splitter bar
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">PanesEventArgs ref</param>
		private void OnAfterSplitterBarDrag(object sender, PanesEventArgs e)
		{
			// close the transaction
			TransactionMgr.CommitTransaction( TransactionType.SplitterDrag );
			// This selection reset runs whatever CommitTransaction returns, unlike the other After
			// handlers.
			this.ResetSelection();
		}
		#endregion Manager Event Handling

		#region Selection Service Hooks

		/// <summary>
		/// Hooks the SelectionService events.
		/// </summary>
		private void HookSelectionService()
		{
			// Not guarded by a flag. Initialize subscribes once per designer instance and Dispose
			// unsubscribes.
			ISelectionService svc = GetService( typeof( ISelectionService ) ) as ISelectionService;

			if (svc != null)
			{
				svc.SelectionChanging += new EventHandler(this.OnDesignerSelectionChanging);
				svc.SelectionChanged += new EventHandler(this.OnDesignerSelectionChanged);
			}
		}

		/// <summary>
		/// Unhooks the SelectionService events.
		/// </summary>
		private void UnhookSelectionService()
		{
			ISelectionService svc = GetService( typeof( ISelectionService ) ) as ISelectionService;

			if( svc != null )
			{
				svc.SelectionChanging -= new EventHandler( this.OnDesignerSelectionChanging );
				svc.SelectionChanged -= new EventHandler( this.OnDesignerSelectionChanged );
			}
		}

		private void OnDesignerSelectionChanged(object sender, EventArgs e)
		{
			if ( this.DockManager.IsUnhooking )
				return;

			if ( this.DockManager != null )
			{
				this.DockManager.DesignTimeSelectionChanged();

				// hide the flyout if manager is in the selection
				this.PotentialHideFlyoutPane();
			}

			// only mess with the globalVerb if we have hooked the HostControl
			if ( this.DockManager != null && this.DockManager.HostControl != null )
			{
				// need to remove verb first, and then re-add it - to get correct orientation
				IMenuCommandService menuService = this.GetService(typeof(IMenuCommandService)) as IMenuCommandService;

				if (menuService != null)
				{
					menuService.RemoveVerb(this.globalDockVerb);
					menuService.AddVerb(this.globalDockVerb);
				}

				// update the global verb's state
				this.UpdateGlobalVerbState();
			}
		}

		/// <summary>
		/// Updates the verbs state based on the <see cref="DockControlBase"/>s selected.
		/// </summary>
		internal void UpdateGlobalVerbState()
		{
			// Works out the dock verb from the current selection. Any inherited control hides it.
			// So does a non-control, the root component, or a non-pane control that is
			// Fill-docked, not dockable, a TabPage, or a ToolStripPanel inside a
			// ToolStripContainer. Only panes gives checked and enabled, which means undock. Only
			// non-panes gives unchecked and enabled, which means dock. A mix of both gives checked
			// but disabled. The Fill and dockability checks apply only to controls that are not
			// already panes.
			if ( null == this.globalDockVerb )
				return;

			// Check for null because we are being called via UnpinnedTab.Remove
			// when it is disposed (which happens during removal of a pane).
			//
			if ( null == this.DockManager || this.DockManager.IsUnhooking || 
				this.DockManager.HostControl == null || this.DockManager.IsDisposing )
			{
				this.globalDockVerb.Enabled = false;
				return;
			}

			ISelectionService selServer = this.GetService( typeof( ISelectionService ) ) as ISelectionService;

			if ( null == selServer )
			{
				this.globalDockVerb.Enabled = false;
				return;
			}

			ICollection selComps = selServer.GetSelectedComponents();

			if ( selComps == null || selComps.Count == 0 )
			{
				this.globalDockVerb.Enabled = false;
				return;
			}

			IDesignerHost designerHost = this.DesignerHost;
			// The root is read once into a local, because after a removal the host may no longer
			// report a RootComponent.
			IComponent rootComp = designerHost != null ? designerHost.RootComponent : null;


			// cycle thru components, ignoring DockControlBase-derived objects. 
			// Any other component will disable the verb! Also, any non-container control
			// will dsiable too (no docking a standard control...).  If we see any ManagerCP,
			// mark us crossed. If we see any manager thing, mark us docked...mark us crossed
			// if we find one of the DockManagers controlpanes  but not them all...too confusing
			
			bool foundManagerCP = false;
			// Despite its name, foundManagerCPs is set for selected controls that are not control
			// panes of the manager.
			bool foundManagerCPs = false;
			bool foundBadComp = false;
			// Set when the root component is in the selection; the root can never be docked.
			bool foundUltraDockManager = false;
			bool foundFilledControl = false;
			bool foundUndockableControl = false;
			bool foundInheritedControl = false;

			foreach (object o in selComps)
			{
				Control ctl = o as Control;

				// not a control - not allowed
				if ( ctl == null )
				{
					foundBadComp = true;
					continue;
				}

				// make sure the control is not from an inherited control
				if ( this.DockManager.IsInheritedDesignComponent( ctl ) )
				{
					foundInheritedControl = true;
				}

				// the root component (the host control) cannot be docked. We use
				// the local variable instead of the property since once a control
				// is removed by the component changed service, the IDesignerHost
				// no longer has a reference to the RootComponent
				//
				if ( ctl == rootComp )
					foundUltraDockManager = true;

				// if it's a controlpane of the manager, mark it...
				if ( this.DockManager.ControlPanes.Contains( ctl ) )
					foundManagerCP = true;
				else
				{
					// if the control is using DockStyle.Fill, disable the verb (can't dock a filled control)
					if( ctl.Dock == DockStyle.Fill )
					{
						foundFilledControl = true;
					}

					// if it's not one of the controlpanes...mark it
					foundManagerCPs = true;

					// check if we can't dock the controls, because the type says we cannot
					if (ctl is IDockableControl && !((IDockableControl)ctl).AllowDocking)
						foundUndockableControl = true;
					else if( ctl is TabPage )
						foundUndockableControl = true;
					else if(ctl is ToolStripPanel && Utilities.GetParent(ctl) is ToolStripContainer )
						foundUndockableControl = true;
				}
			}

			if (foundInheritedControl)
			{
				globalDockVerb.Enabled = false;
				globalDockVerb.Checked = false;
				globalDockVerb.Visible = false;
				return;
			}

			if ( foundBadComp ||
				 foundUltraDockManager || 
				 // if any control is using DockStyle.Fill, disable the verb (can't dock a filled control)
				 foundFilledControl ||
				 foundUndockableControl)
			{
				globalDockVerb.Enabled = false;
				globalDockVerb.Checked = false;
				globalDockVerb.Visible = false;
				return;
			}

			// keep the verb state
			//
			if ( foundManagerCP )
			{
				globalDockVerb.Checked = true;
				globalDockVerb.Enabled = !foundManagerCPs;
				globalDockVerb.Visible = true;
			}
			else if ( foundManagerCPs )
			{
				globalDockVerb.Checked = false;
				globalDockVerb.Enabled = !foundManagerCP;
				globalDockVerb.Visible = true;
			}
		}

		private void PotentialHideFlyoutPane()
		{
			if ( this.DockManager == null || this.DockManager.FlyoutPane == null )
				return;

			Control container = this.DockManager.FlyoutPane.Container;

			ISelectionService svc = GetService( typeof( ISelectionService ) ) as ISelectionService;
			
			if ( svc != null && container != null )
			{
				ICollection comps = svc.GetSelectedComponents();

				if (comps != null)
				{
					foreach (object obj in comps)
					{
						if ( this.IsContainedByFlyout( container, obj as Control ) )
							return;
					}
				}
			}

			// if we made it here the selection service
			// contains 0 or more components, none of
			// which are or are associated with the manager
			// so we can close the flyout
			this.DockManager.HideFlyoutPane( true );
		}

		/// <summary>
		/// Walks up the parent chain. This is true when the flyout container contains the control
		/// or any of its ancestors, and it stops at a control with no parent.
		/// </summary>
		private bool IsContainedByFlyout( Control flyoutControl, Control control )
		{
			if ( control == null )
				return false;

			if (flyoutControl.Contains(control))
				return true;
			
			return this.IsContainedByFlyout( flyoutControl, Utilities.GetParent(control) );
		}

		#region OnSelectionServerChanging
		/// <summary>
		/// Determines when we get a multiple selection.
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">Event args.</param>
		private void OnDesignerSelectionChanging(object sender, EventArgs e)
		{
			// don't mess with the selection if we're unhooking
			if ( this.DockManager.IsUnhooking )
				return;

			// don't care if the HostControl is null (e.g. we're in a user control)
			if ( this.DockManager.HostControl == null )
				return;

			ISelectionService svc = GetService( typeof( ISelectionService ) ) as ISelectionService;

			ICollection originalSelection = svc.GetSelectedComponents();

			// Don't do anyting if the selection is null
			if ( originalSelection == null )
				return;

			// first check if we care about the selection...if not, get outta here because
			// we calling Clear on the selection and that sometimes messes up the orientation
			// of our verbs...but we need to do this when we get a new selection
			bool caresAboutSelection = false;
			foreach( object c in originalSelection )
			{
				if ( c is UnpinnedTabArea || c is AutoHideControl || c is DockableWindow || c is WindowDockingArea || c is FloatingWindowContainer )
				{
					caresAboutSelection = true;
					break;
				}
			}

			if ( !caresAboutSelection )
				return;
			
			// remove any new components
			ArrayList newSelection = new ArrayList( originalSelection );

			// The loop walks backwards so that RemoveAt does not shift items that have not been
			// checked yet.
			for(int i = newSelection.Count - 1; i >= 0; i--)
			{
				if( newSelection[i] is UnpinnedTabArea ||
					newSelection[i] is AutoHideControl ||
					newSelection[i] is DockableWindow ||
					newSelection[i] is WindowDockingArea ||
					newSelection[i] is FloatingWindowContainer)
					newSelection.RemoveAt( i );
			}

			if ( newSelection.Count == 0 )
				newSelection.Add( this.DockManager );

			svc.SetSelectedComponents( newSelection, SelectionTypes.Replace );
		}

		/// <summary>
		/// Resets the selection so that the menu verbs are properly initialized.
		/// </summary>
		internal void ResetSelection()
		{
			// Clearing and then restoring the selection raises change notifications even though
			// the final selection is the same. That makes the verbs recompute. An empty selection
			// is left as it is.
			ISelectionService svc= GetService( typeof( ISelectionService ) ) as ISelectionService;
			ICollection originalSelection = null; 

			if (svc == null)
			{
				return;
			}

			originalSelection = svc.GetSelectedComponents();

			if ( originalSelection != null && originalSelection.Count > 0 )
			{
				svc.SetSelectedComponents( new object[0], SelectionTypes.Replace );
				svc.SetSelectedComponents( originalSelection, SelectionTypes.Replace );
			}
		}
		#endregion OnSelectionServerChanging
		#endregion Selection Service Hooks

		#region Component Change Service

		/// <summary>
		/// Hooks the ComponentChangeService events.
		/// </summary>
		private void HookComponentChangeService()
		{
			IComponentChangeService svc = GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			
			if ( svc != null )
			{
				svc.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
				svc.ComponentRemoved += new ComponentEventHandler(this.OnComponentRemoved);
				svc.ComponentRename += new ComponentRenameEventHandler(this.OnComponentRename);
				svc.ComponentChanged += new ComponentChangedEventHandler(this.OnComponentChanged);
			}
		}

		/// <summary>
		/// Unhooks the ComponentChangeService events.
		/// </summary>
		private void UnhookComponentChangeService()
		{
			IComponentChangeService svc = GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

			if( svc != null )
			{
				svc.ComponentRemoving -= new ComponentEventHandler( this.OnComponentRemoving );
				svc.ComponentRemoved -= new ComponentEventHandler( this.OnComponentRemoved );
				svc.ComponentRename -= new ComponentRenameEventHandler( this.OnComponentRename );
				svc.ComponentChanged -= new ComponentChangedEventHandler(this.OnComponentChanged);
			}
		}

		/// <summary>
		/// A change to the manager's Modifiers is copied to every docking area, dockable window,
		/// unpinned tab area and the autohide control. The manager's own property descriptor is
		/// used to set it on each of them.
		/// </summary>
		private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			// Our modifiers property if obtained via PropertyDescriptor does not send a 
			// change notification...resulting in our not updating the property grid
			// Unfortunately there is no way to hook this up conditionally
			if ( e.Component == this.DockManager && e.Member != null && e.Member.Name == "Modifiers" )
			{
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( this.DockManager );
				PropertyDescriptor pd = properties["Modifiers"];

				foreach( WindowDockingArea area in this.DockManager.WindowDockingAreas )
				{
					pd.SetValue( area, e.NewValue );
				}

				foreach( DockableWindow window in this.DockManager.DockableWindows )
				{
					pd.SetValue( window, e.NewValue );
				}

				foreach( UnpinnedTabArea area in this.DockManager.UnpinnedTabAreas )
				{
					pd.SetValue( area, e.NewValue );
				}

				pd.SetValue( this.DockManager.AutoHideControl, e.NewValue );
			}
		}

		/// <summary>
		/// Created on first use with room for four panes. RemoveUnreferencedControlPanes empties
		/// it.
		/// </summary>
		private System.Collections.ArrayList ControlPanesToRemove
		{
			get
			{
				if ( this.controlPanesToRemove == null )
					this.controlPanesToRemove = new System.Collections.ArrayList(4);

				return this.controlPanesToRemove;
			}
		}

		/// <summary>
		/// Called by the ComponentChanged service when a component is removed...notifying us
		/// so we can prepare for removing an Infragistics control.
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">Event args.</param>
		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			if ( this.DockManager == null )
				return;

			// don't do anything if we're unhooking
			if ( this.DockManager.IsUnhooking || this.DockManager.IsDisposing )
				return;


			// Every DockControlBase being removed gets skipDestroyComponent set, including areas
			// and windows whose children are moved out below.
			DockControlBase dockControl = e.Component as DockControlBase;

			if (null != dockControl)
				dockControl.skipDestroyComponent = true;

			// store a reference to the component to see if we need to remove a corresponding pane (for after it's been removed)
			if ( e.Component == this.DockManager )
			{
				// The DockManager can be set for the root of the form/usercontrol and other objects
				// so we need to make sure the DockManager's RootComponent is no longer set at this
				// point.
				//
				this.DockManager.HostControl = null;

				// don't care if a custom DockManager has been removed
				return;
			}

			// WindowDockingAreas and DockableWindows being removed are passed to the
			// DockManager so their child controls are reparented to the HostControl.
			//
			if ( e.Component is WindowDockingArea || e.Component is DockableWindow)
			{
				// we need to reparent the controls from the pane back to 
				// the host control before the window docking area is destroyed
				Control docking = e.Component as Control;

				if (null != docking)
				{
					// Child controls of an area or window being removed are moved to HostControl
					// before it is destroyed, so the user's controls survive. For a DockableWindow
					// inside an area, its own children are moved out first and then the window.
					// Controls that are disposing or disposed are left alone.
					foreach (Control childControl in new ArrayList(docking.Controls))
					{
						if (null != childControl)
						{
							if (childControl is DockableWindow)
							{
								foreach (Control grandchildControl in new ArrayList(childControl.Controls))
								{
									if (grandchildControl != null && !grandchildControl.Disposing && !grandchildControl.IsDisposed)
										this.DockManager.ReparentControl(grandchildControl, this.DockManager.HostControl);
								}
							}

							if (!childControl.Disposing && !childControl.IsDisposed)
								this.DockManager.ReparentControl(childControl, this.DockManager.HostControl);
						}

					}
				}
			}
			else
			{
				// one of our controls or one of the DockManagers ControlPanes?
				foreach( DockableControlPane pane in this.DockManager.ControlPanes )
				{
					// The pane is pinned before its control goes, so the removal of its unpinned
					// tab is noticed. The pane itself is only removed later from
					// OnComponentRemoved.
					if ( pane.Control == e.Component )
					{
						// mark the controls dirty because we could be removing a tab...which means
						// the tab could be removed which means the pane would be removed...
						this.DirtyAssociatedControls( false );
				
						// pin the pane so the availability of the tab is recognized...the pane doesn't get fully
						// destroyed until the component is removed anyway
						if ( pane.IsUnpinned )
							pane.Pin();

						break;
					}
				}
			}
		}

		/// <summary>
		/// Called by the ComponentChanged service after a component is removed...notifying us
		/// so we can determine what Infragistics control is removed.
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">Event args.</param>
		private void OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			// If we are in the process of unhooking, do nothing...this locks up the VS ide
			if ( this.DockManager.IsUnhooking )
				return;

			// Removing a control raises several callbacks, so the pane is only queued here. When a
			// host transaction is open, removal waits for TransactionClosing, and every pane
			// queued in that transaction is handled in one pass. hookedTransaction keeps the
			// closing handler from being attached more than once per transaction. Outside a
			// transaction the queue is processed at once.
			if ( this.DockManager.IsDisposing )
				return;

			// it's a control pane...the component has been removed so it doesn't get destroyed, but
			// needs to still be removed since it's a pane...but what do we have???
			foreach( DockableControlPane pane in this.DockManager.ControlPanes )
			{
				// need to get the affected DockingManager...what do we know about it?
				if ( pane.Control == e.Component )
				{
					this.ControlPanesToRemove.Add( pane );
					break;
				}
			}


			// hook into the Transaction to remove the ControlPane when everything is over allowing all
			// containers to remove references to the pane when the ControlPane is disposed in 
			// ControlPanes.Remove callback
			if ( this.ControlPanesToRemove.Count > 0 && !this.hookedTransaction )
			{
				IDesignerHost host = this.DesignerHost;
					
				if ( host != null && host.InTransaction )
				{
					host.TransactionClosing += new DesignerTransactionCloseEventHandler(this.RemovingControlPanesTransaction);
					this.hookedTransaction = true;
				}
				else
					this.RemoveUnreferencedControlPanes();
			}
		}

		/// <summary>
		/// Removes ControlPanes that don't have any references left.
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">Event args.</param>
		private void RemovingControlPanesTransaction(object sender, DesignerTransactionCloseEventArgs e)
		{
			// get rid of our transaction reference
			IDesignerHost host = this.DesignerHost;
			if (null != host)
				host.TransactionClosing -= new DesignerTransactionCloseEventHandler(this.RemovingControlPanesTransaction);

			if ( this.DockManager == null )
				return;
				
			// remove the control panes that are unreferenced
			this.RemoveUnreferencedControlPanes();
			this.hookedTransaction = false;
			
			// need to reset the selection to get the verbs updated properly...
			this.ResetSelection();
		}

		/// <summary>
		/// Removes ControlPanes that are no longer referenced.
		/// </summary>
		private void RemoveUnreferencedControlPanes()
		{
			// A queued pane is removed only when its control is null, disposing or has no parent.
			// A control that ended up parented somewhere else keeps its pane. The queue is cleared
			// either way, so a kept pane is not looked at again.
			foreach( DockableControlPane pane in this.ControlPanesToRemove )
			{
				if ( pane.Control == null || pane.Control.Disposing || Utilities.GetParent( pane.Control ) == null )
					this.DockManager.ControlPanes.Remove( pane );
			}

			this.ControlPanesToRemove.Clear();

			// remove any areas that don't contain panes
			this.DockManager.RemoveUnreferencedDockAreas();
		}

		/// <summary>
		/// Called by the ComponentChanged service after a component was renamed.
		/// </summary>
		/// <param name="sender">Sender instance.</param>
		/// <param name="e">Event args.</param>
		private void OnComponentRename(object sender, ComponentRenameEventArgs e)
		{
			// When the host is renamed, the site names of the four unpinned tab areas and the
			// autohide control are recomputed from the manager.
			if ( e.Component == this.DockManager.HostControl )
			{
				// re-Key the objects in the collections, and rename their associated sites...
				// HACK! renaming sites doesn't seem to affect the dropdown window titles...
				this.DockManager.GetTabArea( DockedSide.Left ).Site.Name = this.DockManager.GetUnpinnedTabAreaName( DockedSide.Left );
				this.DockManager.GetTabArea( DockedSide.Right ).Site.Name = this.DockManager.GetUnpinnedTabAreaName( DockedSide.Right );
				this.DockManager.GetTabArea( DockedSide.Top ).Site.Name = this.DockManager.GetUnpinnedTabAreaName( DockedSide.Top );
				this.DockManager.GetTabArea( DockedSide.Bottom ).Site.Name = this.DockManager.GetUnpinnedTabAreaName( DockedSide.Bottom );
				this.DockManager.AutoHideControl.Site.Name = this.DockManager.GetAutoHideControlName();
			}
		}
		#endregion Component Change Service

		#region Designer Host Service

		/// <summary>
		/// Hooks the DesignerHost service to listen for Activation and Deactivation events.
		/// </summary>
		private void HookDesignerHostService()
		{
			IDesignerHost host = this.DesignerHost;
			
			if ( null != host )
			{
				host.Activated += new EventHandler(this.OnDesignerHostActivated);
				host.Deactivated += new EventHandler(this.OnDesignerHostDeactivated);
			}
		}

		/// <summary>
		/// Unhooks the DesignerHost service Activation and Deactivation events.
		/// </summary>
		private void UnhookDesignerHostService()
		{
			IDesignerHost host = this.DesignerHost;
			
			if ( null != host )
			{
				host.Activated -= new EventHandler(this.OnDesignerHostActivated);
				host.Deactivated -= new EventHandler(this.OnDesignerHostDeactivated);
			}
		}

		/// <summary>
		/// Called when the DesignerHost for the DockManager's associated component is activated.
		/// </summary>
		/// <param name="sender">Instance that raised the event.</param>
		/// <param name="e">Object that contains the event data.</param>
		private void OnDesignerHostActivated(object sender, EventArgs e)
		{
			this.DockManager.DesignerActivated();
			this.InstallHooks();
		}

		/// <summary>
		/// Called when the DesignerHost for the DockManager's associated component is deactivated.
		/// </summary>
		/// <param name="sender">Instance that raised the event.</param>
		/// <param name="e">Object that contains the event data.</param>
		private void OnDesignerHostDeactivated(object sender, EventArgs e)
		{
			this.DockManager.DesignerDeactivated();
			this.UninstallHooks();
		}
		#endregion Designer Host Service

		#region DropDown Activation

		/// <summary>
		/// Only application-level activation counts, compared against the IDE handle stored in
		/// Initialize. Deactivation always drops the keyboard hook. Activation restores it only
		/// when this designer's host is the active designer, since several designers can share one
		/// IDE window.
		/// </summary>
		private void OnActivationChanged( object sender, DropDownManager.ActivationChangedEventArgs e )
		{
			if (e.Type != DropDownManager.ActivationChangeType.ActivateApp)
				return;

			if ( (IntPtr)this.ideHwnd == e.HwndDeactivated )
			{
				this.DockManager.DesignerDeactivated();
				UninstallHooks();
				return;
			}
			else if ( (IntPtr)this.ideHwnd == e.HwndActivated )
			{
				IDesignerHost host = this.DesignerHost;
				IDesignerEventService designerEventService = GetService(typeof(IDesignerEventService)) as IDesignerEventService;
				
				// only process hotkeys if the designer is, in fact, active.
				//
				if (null != host && null != designerEventService && designerEventService.ActiveDesigner == host)
				{
					DockManager.DesignerActivated();
					InstallHooks();
				}
			}
		}
		#endregion DropDown Activation

		#region Verb Handling

		private void LoadSaveLayout(object sender, EventArgs e)
		{
			// don't allow the dialog to run if we are inherited
			if ( this.Inherited )
				return;

			if ( this.DockManager == null || this.DockManager.HostControl == null )
				return;

			LoadSaveDialog dialog = new LoadSaveDialog( this.DockManager );

			this.ShowDialog( dialog );
		}

		private void ShowHiddenPanes(object sender, EventArgs e)
		{
			this.DockManager.ShowAll();
		}

		/// <summary>
		/// The verb state is recomputed first, because the selection may have changed since the
		/// menu was shown. Checked means the selection is all panes and is undocked. Otherwise the
		/// dialog docks the selected controls.
		/// </summary>
		private void OnGlobalDockControl(object sender, EventArgs e)
		{
			this.UpdateGlobalVerbState();

			if ( !this.globalDockVerb.Enabled )
				return;

			ISelectionService svc = GetService( typeof( ISelectionService ) ) as ISelectionService;
			

			if ( svc == null || this.DockManager == null )
				return;

			ICollection components = svc.GetSelectedComponents();

			if ( this.globalDockVerb.Checked ) 
			{
				// undock the controls
				IUIService uiService = GetService( typeof( IUIService ) ) as IUIService;
				IWin32Window owner = uiService != null ? uiService.GetDialogOwnerWindow() : null;
				string message = SR.GetString( "DesignerUndockSelectedControlsMessage" );
				string caption = SR.GetString( "DesignerDockControlsSelectedMessageTitle" );

				DialogResult dr = MessageBox.Show( owner, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question );

				// Did the user click yes?
				//
				if (dr != DialogResult.Yes)
					return;

				// Changing is raised before the panes are altered, so the recorded undo state is
				// the one from before the undock.
				if ( this.TransactionMgr.StartTransaction( TransactionType.UndockControls, "Undocking Selected Controls" ) )
				{
					this.DirtyAssociatedControls( false );
				}

				foreach( object c in components )
				{
					Control ctl = c as Control;

					if ( ctl != null )
						this.DockManager.ControlPanes.Remove( ctl );
				}

				this.DockManager.RemoveUnreferencedDockAreas();

				this.TransactionMgr.CommitTransaction( TransactionType.UndockControls );
			}
			else
			{
				DockControlsForm form = new DockControlsForm( this.DockManager, components );

				DialogResult result = this.ShowDialog( form );

				if ( result == DialogResult.OK ) 
				{
					if ( this.TransactionMgr.StartTransaction( TransactionType.DockControls, "Create New DockArea" ) )
					{
						this.DirtyAssociatedControls( false );
					}

					IComponentChangeService ccSVC = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
					if ( ccSVC != null )
					{
																
						foreach( object o in components )
						{
							Control ctrl = o as Control;

							if ( ctrl != null )
							{
								ccSVC.OnComponentChanging( o, null );
								ccSVC.OnComponentChanged( o, null, null, null );
							}
						}
					}

					// and now dock the controls...
					form.ProcessDockRequest();

					this.TransactionMgr.CommitTransaction( TransactionType.DockControls );
				}
			}
					
			// Reselecting refreshes the verbs after docking or undocking. It also runs when the
			// dock dialog is cancelled, but not when the undock question is answered No.
			svc.SetSelectedComponents( new object[0], SelectionTypes.Replace );
			svc.SetSelectedComponents( components, SelectionTypes.Replace );                  
		}

		private void ShowQuickHelp(object sender, EventArgs e)
		{
			this.ShowQuickHelpDialog( false );
		}

		/// <summary>
		/// checkFlag is true for a newly created component, and then the dialog appears only while
		/// the registry flag allows it. The verb passes false and always shows it. Whatever the
		/// user leaves in the dialog's checkbox is written back afterwards.
		/// </summary>
		private void ShowQuickHelpDialog( bool checkFlag )
		{
			QuickHelpForm dialog = new QuickHelpForm();

			// check the regkey info to determine whether to show the dialog (only the first one to come up)
			bool show = this.ShouldShowDialog;

			if ( checkFlag && !show )
				return;

			// make sure we set it to display next time we're created...
			dialog.ShowDialogOnNextCreate = show;
			this.ShowDialog( dialog );
			
			// store the user's choice for the next time
			this.ShouldShowDialog = dialog.ShowDialogOnNextCreate;
		}

		/// <summary>
		/// If the key is missing, it is created with 1 and true is returned. A stored 0 gives
		/// false. Any exception, such as a value that is not an int, falls through to false.
		/// </summary>
		private bool ShouldShowDialog
		{
			get
			{
				// check the registry for the showDialog flag
				RegistryKey currentUser = Registry.CurrentUser;
				RegistryKey currentUserKey = null;

				try
				{
					currentUserKey = currentUser.OpenSubKey( QuickDialogRegistryKey );

					if ( null == currentUserKey )
					{
						// create the subkey so we get the info
						this.ShouldShowDialog = true;
						// if we don't have a flag...show it anyway
						return true;
					}

					int checkState = (int)currentUserKey.GetValue( null );

					return checkState != 0;
				}
				catch
				{
				}
				finally
				{
					if ( currentUserKey != null )
						currentUserKey.Close();

					if ( currentUser != null )
						currentUser.Close();
				}
				
				return false;
			}
			set
			{
				// check the registry for the showDialog flag
				RegistryKey currentUser = Registry.CurrentUser;
				RegistryKey currentUserKey = null;

				try
				{
					// CreateSubKey opens the key if it already exists. The default value is
					// written as 1 or 0. This setter has no catch, so registry errors reach the
					// caller.
					currentUserKey = currentUser.CreateSubKey( QuickDialogRegistryKey );
					int checkState = value ? 1 : 0;

					currentUserKey.SetValue( null, checkState );

				}
				finally
				{
					if ( currentUserKey != null )
						currentUserKey.Close();

					if ( currentUser != null )
						currentUser.Close();
				}
			}
		}

		/// <summary>
		/// Toggles the setting and makes the verb's check mark match the new value.
		/// </summary>
		private void HideFloatingWindows(object sender, EventArgs e)
		{
			DesignerVerb senderVerb = sender as DesignerVerb;

			this.DockManager.HideFloatingWindowsAtDesignTime = !this.DockManager.HideFloatingWindowsAtDesignTime;

			if (senderVerb != null)
				senderVerb.Checked = this.DockManager.HideFloatingWindowsAtDesignTime;
		}

		#endregion Verb Handling
		#region Keyboard Message Handling

		/// <summary>
		/// Only HC_ACTION key messages are passed on, and only while a pane drag is in progress.
		/// </summary>
		private void OnKeyHookMessage( object sender, KeyHookEventArgs e )
		{
			if ( e.HookCode != KeyHookCode.HC_ACTION )
				return;

			if ( this.DockManager == null )
				return; 

			if ( this.DockManager.DragManager == null || !this.DockManager.DragManager.IsDragging )
				return;

			// allow the DragManager to process the key we hooked
			if ( e.EventType == KeyEventType.WM_KEYDOWN )
				this.DockManager.DragManager.KeyDown( e );
			else
				this.DockManager.DragManager.KeyUp( e );
		}

		/// <summary>
		/// The flag keeps a single subscription to the static KeyboardHookManager event across
		/// activate and deactivate cycles.
		/// </summary>
		private void InstallHooks()
		{
			if ( this.hooksInstalled )
				return;

			this.hooksInstalled = true;

			KeyboardHookManager.KeyHook += new KeyHookEventHandler(this.OnKeyHookMessage);
		}

		private void UninstallHooks()
		{
			if ( !this.hooksInstalled )
				return;

			this.hooksInstalled = false;
			KeyboardHookManager.KeyHook -= new KeyHookEventHandler(this.OnKeyHookMessage);
		}
		#endregion Keyboard Message Handling

		#endregion Private Methods

		#region IServiceProvider Members
		/// <summary>
		/// Gives callers holding this designer as an IServiceProvider access to the designer's
		/// protected GetService.
		/// </summary>
		object IServiceProvider.GetService(Type serviceType)
		{
			return this.GetService( serviceType );
		}

		#endregion // IServiceProvider Members

        #region UltraDockManagerActionList class

		/// <summary>
		/// Construct Smart Tag for this Designer
		/// </summary>
		[ PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" )]
		[ PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
		public class UltraDockManagerActionList : UltraActionListBase<UltraDockManager>
		{
            /// <summary>
            /// Initializes a new UltraDockManagerActionList.
            /// </summary>
            /// <param name="product">Component the list is created for</param>
			public UltraDockManagerActionList(UltraDockManager product) : base(product)
			{
			}

			/// <summary>
			/// Refresh's the data in the smart tag.
			/// </summary>
			/// <param name="actionItems">Items to be updated</param>
			protected override void CreateActionItems(DesignerActionItemCollection actionItems)
			{
				// Each item names a property of this list by string. Renaming a property here also
				// requires changing the string.
				AddActionPropertyItem(actionItems, "CaptionStyle", SR.GetString("UltraDockManagerActionList_P_CaptionStyle_DisplayName"), "CaptionStyle");
				AddActionPropertyItem(actionItems, "WindowStyle", SR.GetString("UltraDockManagerActionList_P_WindowStyle_DisplayName"), "WindowStyle");
				AddActionPropertyItem(actionItems, "UnpinnedTabStyle", SR.GetString("UltraDockManagerActionList_P_UnpinnedTabStyle_DisplayName"), "UnpinnedTabStyle");
				AddActionPropertyItem(actionItems, "ShowCloseButton", SR.GetString("UltraDockManagerActionList_P_ShowCloseButton_DisplayName"), "ShowCloseButton");
				AddActionPropertyItem(actionItems, "ShowPinButton", SR.GetString("UltraDockManagerActionList_P_ShowPinButton_DisplayName"), "ShowPinButton");
				AddActionPropertyItem(actionItems, "LayoutStyle", SR.GetString("UltraDockManagerActionList_P_LayoutStyle_DisplayName"), "LayoutStyle");
			}

			/// <summary>
			/// Gets or sets the <see cref="UltraDockManager.CaptionStyle"/>.
			/// </summary>
			public CaptionStyle CaptionStyle
			{
				// Reads and writes the manager property of the same name by string through the
				// base class.
				get { return this.GetValueTypeValue<CaptionStyle>("CaptionStyle"); }
				set { this.SetValue("CaptionStyle", value); }
			}

			/// <summary>
			/// Gets or sets the <see cref="UltraDockManager.WindowStyle"/>.
			/// </summary>
			public WindowStyle WindowStyle
			{
				get { return this.GetValueTypeValue<WindowStyle>("WindowStyle"); }
				set { this.SetValue("WindowStyle", value); }
			}

			/// <summary>
			/// Gets or sets the <see cref="UltraDockManager.UnpinnedTabStyle"/>.
			/// </summary>
			public TabStyle UnpinnedTabStyle
			{
				get { return this.GetValueTypeValue<TabStyle>("UnpinnedTabStyle"); }
				set { this.SetValue("UnpinnedTabStyle", value); }
			}

			/// <summary>
			/// Gets or sets the <see cref="UltraDockManager.ShowCloseButton"/>.
			/// </summary>
			public bool ShowCloseButton
			{
				get { return this.GetValueTypeValue<bool>("ShowCloseButton"); }
				set { this.SetValue("ShowCloseButton", value); }
			}

			/// <summary>
			/// Gets or sets the <see cref="UltraDockManager.ShowPinButton"/>.
			/// </summary>
			public bool ShowPinButton
			{
				get { return this.GetValueTypeValue<bool>("ShowPinButton"); }
				set { this.SetValue("ShowPinButton", value); }
			}

			/// <summary>
			/// Gets or sets the <see cref="UltraDockManager.LayoutStyle"/>.
			/// </summary>
			public DockAreaLayoutStyle LayoutStyle
			{
				get { return this.GetValueTypeValue<DockAreaLayoutStyle>("LayoutStyle"); }
				set { this.SetValue("LayoutStyle", value); }
			}
		}

        #endregion // UltraDockManagerActionList class

        #region Base Class Overrides

        /// <summary>
		/// Gets the design-time action lists supported by the component associated with the System.ComponentModel.Design.ComponentDesigner.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get 
			{
				// Built once and cached for the designer's lifetime.
				if (this.actionLists == null)
				{
					this.actionLists = new DesignerActionListCollection();
					this.actionLists.Add(new UltraDockManagerActionList(this.Component as UltraDockManager));
				}
				return this.actionLists; 
			}
		}

		/// <summary>
		/// Initializes an existing System.ComponentModel.Component with a specified dictionary of default values.
		/// </summary>
		/// <param name="defaultValues"></param>
		public override void InitializeExistingComponent(IDictionary defaultValues)
		{
			// Repeats the setup done in Initialize for components being loaded, without installing
			// hooks. EnsureOnlyOneInstance may throw. HostControl must be set before
			// InitializeComponent runs.
			base.InitializeExistingComponent(defaultValues);

			// VS2005 uses InitializeExistingComponent when the control is loaded so we need
			// to do the same initialization we do in Initialize.
			//
			// make sure this is the only instance of an ControlContainer for this control
			this.EnsureOnlyOneInstance();
			this.SetHostControl();
			this.DockManager.InitializeComponent();
		}

		/// <summary>
		/// Initializes a newly created System.ComponentModel.Component with a specified dictionary of default values.
		/// </summary>
		/// <param name="defaultValues"></param>
		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			// CompressUnpinnedTabs is forced to false only for new components; loaded ones keep
			// their serialized value. Passing true shows quick help only while the registry flag
			// allows it.
			base.InitializeNewComponent(defaultValues);

			this.SetHostControl();

			// The default was not correct for the CompressUnpinnedTabs property.
			//
			this.DockManager.CompressUnpinnedTabs = false;
			
			// right away record the dialog state..so we don't show it ever again!
			this.ShowQuickHelpDialog( true );
		}

		#endregion Base Class Overrides
    }
}
