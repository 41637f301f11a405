using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock.Serialization;

namespace Infragistics.Win.UltraWinDock
{
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, System.Configuration.IPersistComponentSettings
	{
        /// <summary>
        /// Returns the handler used to listen for property changes of sub objects.
        /// </summary>
        protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if (this.subObjectPropChangeHandler == null)         
                    this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler(OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }

        private bool IsHostControlVisible
        {
            get
            {
                if (!HostControl.Visible)
                    return false;

                if (!HostControl.IsHandleCreated)
                    return false;

                try
                {
                    IntPtr handle = this.HostControl.Handle;

                    while (handle != IntPtr.Zero)
                    {
                        if (!Utilities.IsWindowVisible(handle))
                            return false;

                        handle = NativeWindowMethods.GetParentApi(handle);
					}
                }
                catch (System.Security.SecurityException)
                {
                    // We couldn't get to the parent hwnd because it is outside the
                    // current app domain. Try to check it with an UIPermission.
                    //
					try
					{
	                    System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
		                perm.Assert();

						return null != HostControl.TopLevelControl;
					}
					catch (Exception)
					{
					}

					return true;
                }

                return true;
            }
        }

        private bool IsWithinClosingNestedHostDesigner
        {
            get
            {
                // In nested host scenarios, we verify the app designer is still alive to 
                // avoid errors because some Control doesn't expect the designer to
                // be disposed while the container is alive.
                //
                if (this.IsDesignMode)
                    return false;

                Control ancestor = this.HostControl;
                if (ancestor == null)
                    return false;

                try
                {
                    System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
                    perm.Assert();

                    // search through our site's ancestors for another control whose site has 
                    // design mode set to true
                    while (ancestor != null)
                    {
                        ISite site = ancestor.Site;
                        if (site != null && site.DesignMode)
                        {
                            IDesignerHost dh = site.GetService(typeof(IDesignerHost)) as IDesignerHost;
                            IDesignerEventService des = site.GetService(typeof(IDesignerEventService)) as IDesignerEventService;
                            DesignerCollection dc = (des != null) ? des.Designers : null;
                            bool designerFound = false;

                            if (dc != null)
                            {
                                foreach (IDesignerHost host in dc)
                                {
                                    if (host == dh)                                    
                                    {
                                        designerFound = true;
                                        break;
                                    }
                                }
                            }

                            // if the designer is not found then the site with the dockmanager
                            // currently in design mode is no longer designing
                            // i.e. the site with the dockmanager has been disposed or closed
                            return !designerFound;
                        }

                        ancestor = ancestor.Parent;
                    }
                }
                catch (System.Security.SecurityException)
                {
                }

                return false;
            }
        }

        private UltraDockManagerApplicationSettings Settings
        {
            get
            {
                if (null == this.settings)
                    this.settings = new UltraDockManagerApplicationSettings(this, this.settingsKey);

                return this.settings;
            }
        }

        /// <summary>
        /// Loads the collection of panes and floating windows from a Binary file
        /// </summary>
        /// <param name="stream">The stream of the previously saved DockManager.Binary file.</param>
        public void LoadFromBinary(System.IO.Stream stream)
        {
            this.Load( stream, false );
        }

        /// <summary>
        /// Loads the collection of panes and floating windows from a Binary file
        /// </summary>
        /// <param name="filename">The full path to the previously saved DockManager.Binary file.</param>
        public void LoadFromBinary(string filename)
        {
            FileStream stream = new System.IO.FileStream( filename, System.IO.FileMode.Open, System.IO.FileAccess.Read );

            try
            {
                this.Load( stream, false );
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Loads the collection of panes and floating windows from a XML file
        /// </summary>
        /// <param name="stream">The stream of the previously saved DockManager.XML file.</param>
        public void LoadFromXML(System.IO.Stream stream)
        {
            this.Load( stream, true );
        }

        /// <summary>
        /// Loads the collection of panes and floating windows from a XML file
        /// </summary>
        /// <param name="filename">The full path to the previously saved DockManager.XML file.</param>
        public void LoadFromXML(string filename)
        {
            FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Open, FileAccess.Read);

            try
            {
                this.Load( stream, true );
            }
            finally
            {
                stream.Close();
            }
        }

        [Conditional("TRACE_LOADSAVE")]
        private static void TraceLoadSave(string message)
        {
        }

        [Conditional("DEBUG")]
        private void OutputPaneTree()
        {
            StringBuilder sb = new StringBuilder();
            foreach (DockAreaPane dap in this.DockAreas)
            {
                UltraDockManager.OutputPaneTree(dap, sb, 1);
                sb.Append(Environment.NewLine);
            }			
		}

		private static void OutputPaneTree(DockablePaneBase pane, StringBuilder sb, int indent)
		{
			sb.Append( new String('\t', indent) );			
			sb.Append( pane.ToString() );
			sb.Append(Environment.NewLine);

			DockableGroupPane gp = pane as DockableGroupPane;

			if ( gp != null )
			{
				foreach (DockablePaneBase p in gp.Panes)				
					UltraDockManager.OutputPaneTree(p, sb, indent + 1);
			}
		}

        private void Load(System.IO.Stream stream, bool xml)
        {
            if (this.AutoHideControl != null && this.AutoHideControl.FlyoutPane != null)
                this.AutoHideControl.HideFlyoutPane(false);

            this.IncrementPanesCollectionVersion();

			IFormatter formatter = GetFormatter(xml);

			formatter.Binder = new Binder( );				

			UltraDockManager sourceContainer =	formatter.Deserialize(stream) as UltraDockManager;
			isLoadingFromStream = true;

            bool redrawOn = false;

            // Make sure the host handle is created before turning off the redraw.
            //
            if (!this.IsDesignMode && null != this.HostControl && this.HostControl.IsHandleCreated)
                redrawOn = NativeWindowMethods.SetRedraw(this.HostControl, false, false); 

				// Store off and reset the layoutSuspendCount.
				// 
				int ls = this.layoutSuspendCount;
				this.layoutSuspendCount = 0;

			try
			{
				this.SuspendIsInViewEvents();

				this.InitializeFrom( sourceContainer );
			
				// Reset the cached property values so the formulas associated with them do not 
				// have to be executed twice for the properties to get properly initialized.
				// 
				StyleUtils.DirtyCachedPropertyVals( this );

                
				if ( HostControl != null )
				{                    
					this.InvalidateAutoHideControl( true, false );
					this.InvalidateUnpinnedTabAreas( true, false );

					this.InvalidatePaneControls( true, false, true );

					if ( null != this.serializedUnpinnedInfo )
					{
						foreach ( UnpinnedTabAreaInfo unpinnedInfo in this.serializedUnpinnedInfo )
						{
							if ( null != unpinnedInfo )
							{
								UnpinnedTabArea tabArea = this.GetTabArea(unpinnedInfo.TabAreaSide);

								if ( null != tabArea )
									tabArea.TabGroups.SortGroupsAndItems( unpinnedInfo );
							}
						}
				
						this.serializedUnpinnedInfo = null;
					}
				}

                foreach (DockAreaPane dap in this.DockAreas)
                    dap.VerifyTabInfoCollection();

				// Make sure the fill pane exists before calling CheckDragDropAllowed so that
				// the fill pane gets hooked into the panes collection and gets factored into
				// the EnableDragDrop calculation.
				//
				VerifyFillPane(true);

				// Note that we are not verifying the active pane collection after loading because
				// loaded panes being the active panes is fine.

				this.CheckDragDropAllowed();

                this.InvalidateUnpinnedTabAreas(true, true);

				this.ControlPanes.SortSerializedControlPanes();

                // Verify that each of the windowing docking area elements list all their child controls 
                // in the correct order.
                // 
                foreach ( WindowDockingArea wda in this.WindowDockingAreas )
                {
                    UIElement wdaElem = wda.ControlElement;
                    if ( null != wdaElem )
                        wdaElem.VerifyChildElements( );
                }
			}
			finally
			{
				isLoadingFromStream = false;
				this.NotifyDesignEnvironmentOfChange();

				// When loading a layout we need to synchronize the display size of all visible panes so the 
				// proper display size is saved.
				//
				foreach (DockAreaPane dap in this.DockAreas)
				{
					if (dap.IsVisible && dap.Container != null)
						dap.Container.SynchronizePaneDisplaySize();
				}

				// Restore layoutSuspendCount.
				// 
				this.layoutSuspendCount = ls;

                this.ResumeIsInViewEvents(true);

                if (redrawOn)
                    NativeWindowMethods.SetRedraw(this.HostControl, true, true);
			}

            // Restore the form state after the docking state has been loaded.
            // 
            if ( !this.IsDesignMode && this.isHostFormActive && null != this.hookedHostControlForm )            
            {
                if ( this.hookedHostControlForm.IsMdiChild )
                {
                    if ( null != this.hookedHostFormParent 
                        && this.hookedHostFormParent.ActiveMdiChild == this.hookedHostControlForm
                        // Only call BringToFront on a form if the form is visible.
                        //
                        && this.hookedHostControlForm.CanSelect )
                        this.hookedHostFormParent.BringToFront( );
                }
                else
                {
                    // Only call BringToFront on a form if the form is visible.
                    //
                    if ( this.hookedHostControlForm.CanSelect )
                        this.hookedHostControlForm.BringToFront( );
                }
            }
        }

		IFormatter GetFormatter(bool xml)
		{
			if (xml)
			{
				SoapFormatter formatter = new SoapFormatter();
				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				return formatter;
			}
			else
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				return formatter;
			}
		}

        /// <summary>
		/// Called to copy the state of an existing UltraDockManager to this instance.
		/// </summary>
        protected virtual void InitializeFrom(UltraDockManager source)
        {
			// Need to call this so the Layout.Invalidated event unregisters
			UninitializeComponent();

			this.initializing = true;

			// Appearances
			if ( null != this.appearances  )
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != source.appearances  )
				source.appearances.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

			this.appearances = source.appearances;

			if ( null != this.appearances )
			{
				this.appearances.Initialize( this );
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

            // ControlPanes
            if (null != this.controlPanes)
                this.controlPanes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != source.controlPanes )
				source.controlPanes.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

            this.controlPanes = source.controlPanes;

			if ( null != this.controlPanes )
				this.controlPanes.SubObjectPropChanged += SubObjectPropChangeHandler;

            // Default Settings
			if ( this.ShouldSerializeDefaultPaneSettings( ) || source.ShouldSerializeDefaultPaneSettings( ) )
                this.DefaultPaneSettings.InitializeFrom( source.defaultPaneSettings );
					
			if ( this.ShouldSerializeDefaultGroupSettings( ) || source.ShouldSerializeDefaultGroupSettings( ) )
				this.DefaultGroupSettings.InitializeFrom( source.defaultGroupSettings );

            // Dock Areas
            //
			if ( null != this.dockAreas )
				this.dockAreas.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != source.dockAreas )
				source.dockAreas.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

			this.dockAreas = source.dockAreas;

			if ( null != this.dockAreas )
				this.dockAreas.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.ShouldSerializeNavigatorSettings( ) || source.ShouldSerializeNavigatorSettings( ) )
				this.NavigatorSettings.InitializeFrom( source.navigatorSettings );

			if ( null != this.splitterBarAppearanceHolder )
				this.splitterBarAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != source.splitterBarAppearanceHolder )
				source.splitterBarAppearanceHolder.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

			this.splitterBarAppearanceHolder = source.splitterBarAppearanceHolder;

			if ( null != this.splitterBarAppearanceHolder )
				this.splitterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.unpinnedTabAreaAppearanceHolder )
				this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != source.unpinnedTabAreaAppearanceHolder )
				source.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

			this.unpinnedTabAreaAppearanceHolder = source.unpinnedTabAreaAppearanceHolder;

			if ( null != this.unpinnedTabAreaAppearanceHolder )
				this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;


			this.autoHideDelay = source.autoHideDelay;
			this.borderStyleSplitterBars = source.borderStyleSplitterBars;
			this.borderStyleUnpinnedTabArea = source.borderStyleUnpinnedTabArea;
			this.dragWindowStyle = source.dragWindowStyle;
			this.imageSizeCaption = source.imageSizeCaption;
			this.imageSizeTab = source.imageSizeTab;
			this.scaleImages = source.scaleImages;
			this.showPinButton = source.showPinButton;
			this.showCloseButton = source.showCloseButton;
			this.showMaximizeButton = source.showMaximizeButton;
			this.showMinimizeButton = source.showMinimizeButton;
			this.showFloatingWindows = source.showFloatingWindows;
			this.showToolTips = source.showToolTips;
			this.showUnpinnedTabAreas = source.showUnpinnedTabAreas;
			this.splitterBarWidth = source.splitterBarWidth;
			this.useDefaultContextMenus = source.useDefaultContextMenus;			
			this.captionButtonStyle = source.captionButtonStyle;
			this.hotTracking = source.hotTracking;
			this.dragWindowColor = source.dragWindowColor;
			this.dragWindowOpacity = source.dragWindowOpacity;
			this.captionButtonAlignment = source.captionButtonAlignment;
			this.showDisabledButtons = source.showDisabledButtons;
			this.animationEnabled = source.animationEnabled;
			this.animationSpeed = source.animationSpeed;
			this.windowStyle = source.windowStyle;
			this.captionStyle = source.captionStyle;
			this.imageTransparentColor = source.imageTransparentColor;
			this.allowDrop = source.allowDrop;

            // don't want this to trigger any layout suspensions while initializing
            bool initializing = this.initializing;
            this.initializing = true;

            this.UseOsThemes = source.UseOsThemes;
			this.AlphaBlendMode = source.AlphaBlendMode;
			this.UseFlatMode = source.UseFlatMode;      
			this.Cursor = source.Cursor;
			this.compressUnpinnedTabs = source.compressUnpinnedTabs;
			this.unpinnedTabStyle = source.unpinnedTabStyle;
			this.unpinnedTabHoverAction = source.unpinnedTabHoverAction;
			this.layoutStyle = source.layoutStyle;
			this.serializedUnpinnedInfo = source.serializedUnpinnedInfo;
			this.showMenuButton = source.showMenuButton;
			this.verticalCaptionGrabHandleHeight = source.verticalCaptionGrabHandleHeight;                     
			this.horizontalCaptionGrabHandleWidth = source.horizontalCaptionGrabHandleWidth; 

			// restore our initializing flag to its original value
            //
			this.initializing = initializing;

            this.InitializeComponent();
        }

        /// <summary>
        /// Saves the panes and floating windows to a Binary file
        /// </summary>
        /// <param name="stream">The stream of the previously saved DockManager.Binary file.</param>
        public void SaveAsBinary(System.IO.Stream stream)
        {
            this.Save(stream, false);
        }

        /// <summary>
        /// Saves the panes and floating windows to a Binary file
        /// </summary>
        /// <param name="filename">The full path of the DockManager.Binary file.</param>
        public void SaveAsBinary(string filename)
        {
            FileStream stream = new System.IO.FileStream( filename, System.IO.FileMode.Create, System.IO.FileAccess.Write );

			try
			{
                this.Save(stream, false);
			}
			finally
			{
				stream.Close();
			}
        }

		private void Save(System.IO.Stream stream, bool xml)
		{
			if ( null == stream )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_44"));
			
			IFormatter formatter = GetFormatter(xml);			
			formatter.Serialize( stream, this );
		}

        /// <summary>
        /// Saves the panes and floating windows to a XML file
        /// </summary>
        /// <param name="stream">The stream of the previously saved DockManager.XML file.</param>
        public void SaveAsXML(System.IO.Stream stream)
        {
            this.Save(stream, true);
        }

        /// <summary>
        /// Saves the panes and floating windows to a XML file
        /// </summary>
        /// <param name="filename">The full path of the DockManager.XML file.</param>
        public void SaveAsXML(string filename)
        {
            FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);

			try
			{
                this.Save(stream, true);
			}
			finally
			{
				stream.Close();
			}
        }

        /// <summary>
        /// Returns the <see cref="DockableControlPane"/> associated with the specified control.
        /// </summary>
        /// <param name="control">Control contained within one of the panes that is associated with this DockManager</param>
        /// <returns>The <see cref="DockableControlPane"/> the control is contained within or a null reference if not found.</returns>
		public DockableControlPane PaneFromControl( Control control )
        {
            foreach ( DockableControlPane pane in this.ControlPanes )
            {
                if ( pane.Control == control )
                    return pane;
            }

            return null;
        }

        /// <summary>
        /// Returns the <see cref="DockablePaneBase"/> associated with the specified key.
        /// </summary>
        /// <param name="key">Key associated with pane</param>
        /// <returns>The <see cref="DockablePaneBase"/> or a null reference if not found.</returns>
        public DockablePaneBase PaneFromKey(string key)
        {
            return this.FindPaneWithCriteria(key, new DoesPaneMeetCriteria(this.DoesPaneKeyMatch));
        }

        /// <summary>
        /// Returns the <see cref="DockablePaneBase"/> contained within the container that has the specified coordinates. Method uses screen coordinates of the pane area this control is contained within, including autohidden panes.
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <param name="ignoreFloatingWindows">Determines if floating windows should be ignored whe searching.</param>
        /// <returns>The <see cref="DockablePaneBase"/> or a null reference if not found.</returns>
        public DockablePaneBase PaneFromPosition(int x, int y, bool ignoreFloatingWindows)
		{
			return PaneFromPosition( new Point( x, y ), ignoreFloatingWindows );
		}

        /// <summary>
        /// Returns the <see cref="DockablePaneBase"/> contained within the container that has the specified coordinates. Method uses screen coordinates of the pane area this control is contained within, including autohidden panes.
        /// </summary>
        /// <param name="pt">Screen coordinates of the point to search at.</param>
        /// <param name="ignoreFloatingWindows">Determines if floating windows should be ignored when searching.</param>
        /// <returns>The <see cref="DockablePaneBase"/> or a null reference if not found.</returns>
        public DockablePaneBase PaneFromPosition(Point pt, bool ignoreFloatingWindows)
        {
            return PaneFromPosition( pt, ignoreFloatingWindows, false, false );
        }

        // Overload of PaneFromPosition that accepts ignoreControlPane and 
        // ignoreAutoHideControl parameters.
        // 
        internal DockablePaneBase PaneFromPosition(Point pt, bool ignoreFloatingWindows, bool ignoreControlPane, bool ignoreAutoHideControl)
        {
			return this.PaneFromPosition(pt, ignoreFloatingWindows, ignoreControlPane, ignoreAutoHideControl, null);
		}

		internal DockablePaneBase PaneFromPosition(Point pt, bool ignoreFloatingWindows, bool ignoreControlPane, bool ignoreAutoHideControl,
			WindowDockingArea dockingAreaToIgnore)
		{
			if (!ignoreFloatingWindows)
			{
				foreach (FloatingWindowContainer window in this.FloatingWindows)
				{
					if (window.Visible)
					{
						WindowDockingArea dockingArea = window.DockingArea;
						Rectangle dockingArea_Bounds = dockingArea.RectangleToScreen(dockingArea.ClientRectangle);

						if (dockingArea != dockingAreaToIgnore)
						{
							if (dockingArea_Bounds.Contains(pt))
								return this.PaneFromPosition(pt, dockingArea, ignoreControlPane);
						}
					}
				}
			}

			if (!ignoreAutoHideControl && this.AutoHideControl != null && this.AutoHideControl.Visible)
			{
				DockableControlPane flyoutPane = this.AutoHideControl.FlyoutPane;
				if (flyoutPane != null)
				{
					Rectangle flyoutRect = 
						flyoutPane.Container.RectangleToScreen(flyoutPane.Container.DisplayRectangle);

					if (flyoutRect.Contains(pt))		
						return flyoutPane;
				}
			}

			foreach ( WindowDockingArea dockingArea in this.WindowDockingAreas )
			{
				if ( dockingArea.Visible 
					&& dockingArea.DockAreaPane.DockedState != DockedState.Floating
					&& dockingArea != dockingAreaToIgnore )
				{
					Rectangle dockingArea_Bounds = dockingArea.RectangleToScreen(dockingArea.ClientRectangle);

					if (dockingArea_Bounds.Contains(pt))					
						return this.PaneFromPosition(pt, dockingArea, ignoreControlPane);
				}
			}

			return null;
        }

		// If ignoreChildControls is set to true, doesn't look in the docking area's 
		// child docking windows to see if one contains the point.
		// 
        private DockablePaneBase PaneFromPosition( Point pt, Control container, bool ignoreChildControls )
        {
            if ( container == null || container.IsDisposed || container.Disposing )
                return null;

            Point ptclient = container.PointToClient( pt );

			if ( !ignoreChildControls )
			{
				Control child = container.GetChildAtPoint( 
					ptclient, GetChildAtPointSkip.Invisible );
            
				if ( child is DockableWindow )
					return ((DockableWindow)child).ControlPane;
			}
           
            if (!(container is WindowDockingArea ))
                return null;        // safety code

            // Get the docking area pane to which the position corresponds.
            //
            ControlUIElementBase mainElement = 
                ((IUltraControlElement)container).MainUIElement;

            if ( mainElement != null )
            {
                UIElement element = mainElement.ElementFromPoint( 
                    ptclient, false );

                if ( element != null )
                    return element.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
            }

            return null;
        }


        /// <summary>
        /// Increments a counter so any request to relayout the panes will be ignored until the layout is resumed.
        /// </summary>
        /// <returns>The previous suspend state.</returns>
        public bool SuspendLayout( )
        {
			// Ignore suspension of the layout while resuming the layout. Otherwise
			// we can get into an indefinite loop.
			// 
			if ( isResuming )
				return false;

			bool retVal = this.IsLayoutSuspended;
			this.layoutSuspendCount++;
			return retVal;
        }

		internal bool IsResumingLayout
		{
			get
			{
				return isResuming;
			}
		}

        /// <summary>
        /// Resumes the layout of the panes once every suspension of the layout has been resumed.
        /// </summary>
		public void ResumeLayout()
		{
			if (!this.IsLayoutSuspended || isResuming)
				return;

			this.layoutSuspendCount--;

			if (this.IsLayoutSuspended)
				return;

			// Prevent SuspendLayout from incrementing the layoutSuspendCount while resuming.
			// 
			this.isResuming = true;

			try
			{
				// Force the panes collection to be updated when we resume layout.
				// 
				this.IncrementPanesCollectionVersion();
				this.UpdatePanesCollection();
	            
				this.RemoveUnreferencedDockAreas();

				foreach (DockAreaPane pane in this.DockAreas)
				{
					pane.ResumeLayout();

					// Verify the element hierarchy in case it failed while layout was suspended.
					// 
					this.VerifyPaneControlElements(pane.Container);
				}

				if (this.HostControl != null && !this.HostControl.Disposing && !this.HostControl.IsDisposed && !this.IsDisposing)
				{
		            bool hostVisible = this.IsHostControlVisible;

					this.ResetFloatingWindowVisibility(hostVisible);
				}

				// Sort the panes each time the layout is resumed so the proper tab order is maintained.
				//
				this.SetTabOrder( );
			}
			finally
			{
				this.isResuming = false;
			}
		}

        /// <summary>
        /// Shows all <see cref="DockablePaneBase"/>'s (restoring them to a recently opened state). Does not change selected pages within their respected groups.
        /// </summary>
        public void ShowAll()
        {
            this.ShowAll( false );
        }

        /// <summary>
        /// Shows all <see cref="DockablePaneBase"/>'s (restoring them to a recently opened state). Does not change selected pages within their respected groups.
        /// </summary>
		/// <param name="pinUnpinnedPanes">Determines if we affect the unpinned panes.</param>
        public void ShowAll(bool pinUnpinnedPanes)
        {
            try
            {
                this.SuspendIsInViewEvents();                

                this.RemoveUnreferencedDockAreas();

                foreach (DockAreaPane pane in this.DockAreas)
                    pane.ShowChildPanes(pinUnpinnedPanes);
            }
            finally
            {
                this.ResumeIsInViewEvents(true);
            }
        }

        /// <summary>
        /// Closes all <see cref="DockablePaneBase"/>'s. Does not change selected pages within their respected groups.
        /// </summary>
        public void HideAll()
        {
            try
            {
                this.SuspendIsInViewEvents();                

                this.RemoveUnreferencedDockAreas();

                foreach (DockAreaPane pane in this.DockAreas)
                    pane.Close(true);
            }
            finally
            {
                this.ResumeIsInViewEvents(true);
            }
        }

        /// <summary>
        /// Pins all docked <see cref="DockAreaPane"/>'s contained within the tree.
        /// <p class="body">Unpinned panes are restored to a pinned state and do not change selected pages within their respected groups.</p>
        /// </summary>
        public void PinAll()
        {
            try
            {
                this.SuspendIsInViewEvents();
                
                this.RemoveUnreferencedDockAreas();

                foreach (DockAreaPane pane in this.DockAreas)
                {
                    if (pane.DockedState != DockedState.Floating)
                        pane.Pin();
                }
            }
            finally
            {
                this.ResumeIsInViewEvents(true);
            }
        }

        /// <summary>
        /// Unpins all docked <see cref="DockAreaPane"/>'s contained within the tree.
        /// <p class="body">Pinned panes are minimized to a state of unpinned and do not change selected pages within their respected groups.</p>
        /// </summary>
        public void UnpinAll()
        {
            try
            {
                this.SuspendIsInViewEvents();

                this.RemoveUnreferencedDockAreas();

                foreach (DockAreaPane pane in this.DockAreas)
                {
                    if (pane.DockedState != DockedState.Floating)
                        pane.Unpin();
                }
            }
            finally
            {
                this.ResumeIsInViewEvents(true);
            }
        }

        /// <summary>
        /// Gets the topmost element at the specified point ordering from the topmost floating window through the root pane of the dock manager.
        /// </summary>
        /// <remarks>
        /// <p class="body">The ordering of elements searched through starts with the most topmost <see cref="FloatingWindowContainer"/> and ends with the root hosting panes. The element returned may or may not be visible. If the element returned should be visible then you can typically explicitly check to see if the visible style is true. The results should then be processed through the <see cref="DockUtils.WalkToVisibleParent"/> or <see cref="UIElement.WalkToVisibleParent"/> to determine if one of its parents has the visible style set to false. In addition, you can check to see if the element is in the drawn elements by checking to see if the <see cref="UIElement.IsInDrawnElements"/> property returns true.</p>
        /// </remarks>
        /// <param name="pt">The coordinates are relative to the screen.</param>
        /// <returns>A <see cref="Infragistics.Win.UIElement"/> if found; otherwise a null reference.</returns>
        public UIElement ElementFromPoint(Point pt)
        {
            // the call to ElementFromPoint would internally assign this
            //
            this.elementFromPoint = null;

            this.ElementFromPoint( pt, new FindElementHandler( this.DefaultFindElement ) );

            UIElement retVal = this.elementFromPoint;
            this.elementFromPoint = null;
            return retVal;
        }

        // The handler gets invoked whenever an element is found at the point.
        //
        internal void ElementFromPoint( Point pt, FindElementHandler handler )
        {
			foreach ( FloatingWindowContainer window in this.GetOrderedFloatingWindowsByZOrder( ) )
            {
                if (this.InvokeProcessElement(pt, handler, window))
                    return;
            }

            if (null != this.AutoHideControl && this.InvokeProcessElement(pt, handler, this.AutoHideControl))
                return;

            foreach ( WindowDockingArea dockingArea in this.WindowDockingAreas )
            {
                // Ignore the docking areas which are hosted on the floating windows.
                // 
                if ( DockedState.Floating != dockingArea.DockAreaPane.DockedState && this.InvokeProcessElement(pt, handler, dockingArea ) )
					return;
            }

            UnpinnedTabArea[] unpinnedTabAreas = this.UnpinnedTabAreas;

            int i;
            for (i = 0; i < unpinnedTabAreas.Length; i++)
            {
                UnpinnedTabArea unpinnedTa = unpinnedTabAreas[ i ];

                if (this.InvokeProcessElement(pt, handler, unpinnedTa))
                    return;
            }
        }

        private bool InvokeProcessElement(Point pt, FindElementHandler handler, Control control)
        {
            if (null == control)
                return false;

            if (false == control.Visible)
                return false;

            if (control.IsDisposed)
                return false;

            Point ptClient = control.PointToClient(pt);

			Control childControl = null;

            childControl = control.GetChildAtPoint(ptClient, GetChildAtPointSkip.Invisible);

            // a child control owned by another dock manager is not considered
            if (childControl is DockControlBase && ((DockControlBase)childControl).Owner != this)
				return false;

            if (this.InvokeProcessElement(pt, handler, childControl))
				return true;

            IUltraControlElement uceown = control as IUltraControlElement;

            if (null == uceown)
                return false;

            UIElement mainElem = uceown.MainUIElement;

            if (null == mainElem)
                return false;

            UIElement elem = mainElem.ElementFromPoint(ptClient);

			// Invoke the handler starting from the received element up the chain of parents.
			//
			return this.InvokeHandler( elem, handler, control, pt );
        }

		private bool InvokeHandler( UIElement element, FindElementHandler handler, Control control, Point pt )
		{
			if ( null == element )
				return false;

			if ( handler( control, element, pt ) )
				return true;

			// Walk up the parent element chain until we hit the top.
			//
			return this.InvokeHandler( element.Parent, handler, control, pt );
		}

        private bool DefaultFindElement( Control control, UIElement element, Point point )
        {
			// Only elements of the floating windows and the dock controls are accepted.
			//
            if ( null != control && ! ( control is FloatingWindowContainer || control is DockControlBase ) )
                return false;
				

            this.elementFromPoint = element;

            return true;
        }

		#region FlyIn

		/// <summary>
		/// Hides the popped out panes owned by the <see cref="UltraDockManager"/>.
		/// </summary>
		/// <seealso cref="AnimationEnabled"/>
		/// <seealso cref="AnimationSpeed"/>
		public void FlyIn()
		{
			this.FlyIn(this.AnimationEnabled);
		}

		/// <summary>
		/// Hides the popped out panes owned by the <see cref="UltraDockManager"/>.
		/// </summary>
		/// <param name="slide">If true, the control will slide out. If false, it will immediately disappear.</param>
		/// <seealso cref="AnimationSpeed"/>
		public void FlyIn(bool slide)
		{
			if (null != this.AutoHideControl)
				this.AutoHideControl.HideFlyoutPane(slide, true);
		}

		#endregion //FlyIn
	}
}
