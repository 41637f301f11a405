using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Configuration.Provider;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDock.Design;
namespace Infragistics.Win.UltraWinDock
{
	#region UltraDockManager
	/// <summary>
	/// UltraDockManager provides layout docking functionality to the container Control 
	/// specified in the <see cref="HostControl"/> and a user interface for <see cref="ControlPane">panes</see> 
	/// that the layout contains. 
	/// </summary>
	public partial class UltraDockManager : UltraComponentControlManagerBase, 
		IUltraLicensedComponent, 
		ISupportInitialize, 
		ISerializable, 
		IDeserializationCallback,
		IImageListProvider,
		System.Configuration.IPersistComponentSettings
	{
		#region OnAfterToggleDockState

		/// <summary>
		/// This method is called when the toggle dock state operation of a pane has completed.
		/// </summary>
		/// <param name="e">A PaneEventArgs object that contains the event data. 
		/// This object has properties that identify the pane whose dock state was toggled.</param>
		protected virtual void OnAfterToggleDockState( PaneEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			PaneEventHandler handler = (PaneEventHandler)this.Events[EventAfterToggleDockState];
			if ( handler != null )
			{
				handler( this, e );
			}
		}

		#endregion //OnAfterToggleDockState

		#region OnAfterNavigatorClosed
		/// <summary>
		/// This method is called when navigator is closed.
		/// </summary>
		/// <param name="e"><see cref="AfterNavigatorClosedEventArgs"/> object that contains the event data.</param>
		protected virtual void OnAfterNavigatorClosed( AfterNavigatorClosedEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			AfterNavigatorClosedHandler handler = (AfterNavigatorClosedHandler)this.Events[EventAfterNavigatorClosed];
			if ( handler != null )
			{
				handler( this, e );
			}
		}
		#endregion // OnAfterNavigatorClosed

		#region OnBeforeDockChangeStart

		/// <summary>
		/// This method is called before a control pane is detached.
		/// </summary>
		/// <param name="e">A CancelablePaneEventArgs object that contains the 
		/// event data. This object has properties that identify the pane whose dock state is being changed.</param>
		protected virtual void OnBeforeDockChangeStart( CancelablePaneEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			CancelablePaneEventHandler handler = (CancelablePaneEventHandler)this.Events[EventBeforeDockChangeStart];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnBeforeDockChangeStart
        
		#region OnBeforeDockChange

		/// <summary>
		/// This method is called just before a control pane snaps to a new location.
		/// </summary>
		/// <param name="e">A BeforeDockChangeEventArgs object that contains the event data. 
		/// This object has properties that identify the control pane that is being dragged, the pane typed which determines the possible areas to which the pane may be docked, the current host control that the cnontrol pane is contained within, and any other hosts that the control pane may be relocatable to.</param>
		protected virtual void OnBeforeDockChange( BeforeDockChangeEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			BeforeDockChangeEventHandler handler = (BeforeDockChangeEventHandler)this.Events[EventBeforeDockChange];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnBeforeDockChange
        
		#region OnBeforePaneButtonClick

		/// <summary>
		/// This method is called just before a pane button is invoked.
		/// </summary>
		/// <param name="e">A CancelablePaneButtonEventArgs object that contains the event data. 
		/// This object has properties that identify the pane button that was clicked.</param>
		protected virtual void OnBeforePaneButtonClick( CancelablePaneButtonEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			CancelablePaneButtonEventHandler handler = (CancelablePaneButtonEventHandler)this.Events[EventBeforePaneButtonClick];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnBeforePaneButtonClick
        
		#region OnBeforeSplitterDrag

		/// <summary>
		/// This event is triggered before splitter bar dragging begins.
		/// </summary>
		/// <param name="e">A CancelablePanesEventArgs ojbect that contains 
		/// the event data. This object has a properties that identifies the panes that is being 
		/// resized and a flag to indicate whether the event should be canceled.</param>
		/// <remarks>
		/// You can cancel this event to prevent the splitter bar being dragged.
		/// </remarks>
		protected virtual void OnBeforeSplitterDrag( CancelablePanesEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			CancelablePanesEventHandler handler = (CancelablePanesEventHandler)this.Events[EventBeforeSplitterDrag];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnBeforeSplitterDrag
        
		#region OnBeforeToggleDockState

		/// <summary>
		/// This method is called just before a the toggle dock state operation of a pane. 
		/// </summary>
		/// <param name="e">A CancelablePaneEventArgs object that contains the event data. 
		/// This object has properties that identify the pane whose dock state is being toggled.</param>
        protected virtual void OnBeforeToggleDockState(CancelablePaneEventArgs e)
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			CancelablePaneEventHandler handler = (CancelablePaneEventHandler)this.Events[EventBeforeToggleDockState];
			if (handler != null)
				handler(this, e);
		}
		#endregion //OnBeforeToggleDockState

		#region OnBeforeNavigatorDisplayed
		/// <summary>
		/// Called before the navigator will be displayed.
		/// </summary>
		/// <param name="e"><see cref="BeforeNavigatorDisplayedEventArgs"/> object that contains the event data.</param>
		protected virtual void OnBeforeNavigatorDisplayed( BeforeNavigatorDisplayedEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
			}

			BeforeNavigatorDisplayedHandler handler = (BeforeNavigatorDisplayedHandler)this.Events[EventBeforeNavigatorDisplayed];
			if ( handler != null )
			{
				handler( this, e );
			}
		}
		#endregion // OnBeforeNavigatorDisplayed
        
		#region OnDoubleClickSplitterBar

		/// <summary>
		/// Event which is invoked when a user double clicks on a splitter bar.
		/// </summary>
		/// <param name="e">PanesEventArgs object which contains the event data.</param>
		protected virtual void OnDoubleClickSplitterBar(PanesEventArgs e)
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			PanesEventHandler handler = (PanesEventHandler)this.Events[EventDoubleClickSplitterBar];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnDoubleClickSplitterBar

		#region OnPaneActivate

		/// <summary>
		/// Event that is invoked when the pane gets activated.
		/// </summary>
		/// <param name="e">ControlPaneEventArgs object which contains the event data.</param>
		protected virtual void OnPaneActivate( ControlPaneEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			ControlPaneEventHandler handler = (ControlPaneEventHandler)this.Events[EventPaneActivate];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnPaneActivate

		#region OnPaneDeactivate

		/// <summary>
		///  Event that is invoked when the pane is deactivated.
		/// </summary>
		/// <param name="e">ControlPaneEventArgs object that contains the event data.
		/// </param>
		protected virtual void OnPaneDeactivate( ControlPaneEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			ControlPaneEventHandler handler = (ControlPaneEventHandler)this.Events[EventPaneDeactivate];
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnPaneDeactivate

		#region OnInitializePane

		/// <summary>
		/// This event is triggered when a control pane is initialized for the first
		/// time before being shown and provides an opportunity for the user to set 
		/// the owner of the control pane.
		/// </summary>
		/// <param name="e">InitializePaneEventArgs object that contains the event data.</param>
		protected virtual void OnInitializePane( InitializePaneEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			InitializePaneEventHandler handler = (InitializePaneEventHandler)this.Events[EventInitializePane];
			if (handler != null)
				handler(this, e);

            e.Pane.Initialized();
		}
		#endregion //OnInitializePane

		#region OnBeforeShowFlyout

		/// <summary>
		/// This method is called just before a pane is shown.
		/// </summary>
		/// <param name="e">A CancelableControlPaneEventArgs object that contains the event data. 
		/// This object has properties that identify the pane that is being shown.</param>
		protected virtual void OnBeforeShowFlyout( CancelableControlPaneEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			CancelableControlPaneEventHandler handler = (CancelableControlPaneEventHandler)this.Events[EventBeforeShowFlyout];
			if ( handler != null )
				handler(this, e);
		}
		#endregion //OnBeforeShowFlyout	

		#region OnAfterHideFlyout

		/// <summary>
		/// This event is triggered after the flyout window gets hidden.
		/// </summary>
		/// <param name="e">ControlPaneEventArgs object that contains the 
		/// event data.</param>
		protected virtual void OnAfterHideFlyout( ControlPaneEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			ControlPaneEventHandler handler = (ControlPaneEventHandler)this.Events[EventAfterHideFlyout];
			if ( handler != null )
				handler(this, e);
		}

		#endregion //OnAfterHideFlyout

		#region OnInitializeNavigatorItem
		/// <summary>
		/// Called when an navigator item is initialized
		/// </summary>
		/// <param name="e">InitializeNavigatorItemEventArgs provides information about the initialized navigator item</param>
		protected virtual void OnInitializeNavigatorItem( InitializeNavigatorItemEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			InitializeNavigatorItemHandler handler = (InitializeNavigatorItemHandler)this.Events[EventInitializeNavigatorItem];
			if (handler != null)
				handler(this, e);
		}
		#endregion // OnInitializeNavigatorItem 

		#region OnInitializeNavigatorItemDescription
		/// <summary>
		/// Called when the description of the navigator item has to be obtained
		/// </summary>
		/// <param name="e">InitializeNavigatorItemDescriptionEventArgs provides information about the desired navigator item</param>
		protected virtual void OnInitializeNavigatorItemDescription( InitializeNavigatorItemDescriptionEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			InitializeNavigatorItemDescriptionHandler handler = (InitializeNavigatorItemDescriptionHandler)this.Events[EventInitializeNavigatorItemDescription];
			if (handler != null)
				handler(this, e);
		}
		#endregion // OnInitializeNavigatorItemDescription 

		#region OnPaneDisplayed
		/// <summary>
		/// Fired when a pane is made visible.
		/// </summary>
		protected virtual void OnPaneDisplayed( PaneDisplayedEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			PaneDisplayedEventHandler handler = (PaneDisplayedEventHandler)this.Events[EventPaneDisplayed];
			if ( handler != null )
			{
				handler( this, e );
			}
		}
		#endregion // OnPaneDisplayed
        
		#region OnPaneHidden
		/// <summary>
		/// Fired when a pane is hidden.
		/// </summary>
		protected virtual void OnPaneHidden( PaneHiddenEventArgs e )
		{
			if ( e == null )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_50") );
            }
			
			PaneHiddenEventHandler handler = (PaneHiddenEventHandler)this.Events[EventPaneHidden];
			if ( handler != null )
			{
				handler( this, e );
			}
		}
		#endregion // OnPaneHidden

		#region SaveAndLoadManager private members
		/// <summary>
		/// The previous stream is closed first, so at most one saved layout is held at a time.
		/// </summary>
		private void SaveManagerSettings()
		{
			//first discard any previously saved settings
			DeleteSavedManagerSettings();
			msDockManager = new MemoryStream();

			try
			{
				// The serialization permission is asserted for the binary save. Without that
				// permission the save is skipped without an error, and msDockManager stays as an
				// empty stream.
				SecurityPermission securityPermission = new SecurityPermission(SecurityPermissionFlag.SerializationFormatter);
				securityPermission.Assert();
				SaveAsBinary(msDockManager);
			}
			catch(SecurityException)
			{
				//safely does nothing if we don't have the serialization permission
			}
		}
    
		/// <summary>
		/// The stream is rewound because SaveAsBinary leaves its position at the end. Without the
		/// rewind, LoadFromBinary would read nothing.
		/// </summary>
		private void LoadManagerSettings()
		{
			if (msDockManager == null)
				return;
			msDockManager.Position = 0L;
			LoadFromBinary(msDockManager);
		}
    
		private void DeleteSavedManagerSettings()
		{
			if (msDockManager == null)
				return;
			msDockManager.Close();
			msDockManager = null;
		}

		/// <summary>
		/// A pending asynchronous check is not queued a second time. A check that has completed may
		/// be queued again.
		/// </summary>
		private void CheckDragDropAllowed()
		{
			// Get out if we've already invoked or if we haven't
			// loaded the form yet - these state may change later
			if (checkDragDropInvoke != null && !checkDragDropInvoke.IsCompleted)
				return;

			if (HostControl == null)
				return;

			// The check waits for the handle because BeginInvoke needs one. The handler
			// unsubscribes itself after the first call.
			if (!HostControl.IsHandleCreated)
			{
				// wait until the handle of the host control is created
				HostControl.HandleCreated += new EventHandler( HostControlHandleCreated );

				return;
			}
										
			checkDragDropInvoke = HostControl.BeginInvoke( new MethodInvoker( this.CheckDragDropCallBack ) );			
		}

		private void HostControlHandleCreated( object sender, EventArgs e )
		{
			Control ctrl = sender as Control;
			if ( ctrl != null )
				ctrl.HandleCreated -= new EventHandler( HostControlHandleCreated );

            // The check runs through BeginInvoke after the handle exists, so it runs on the host's
            // UI thread once the current message finishes.
            checkDragDropInvoke = HostControl.BeginInvoke(new MethodInvoker(this.CheckDragDropCallBack));								
		}

		private void CheckDragDropCallBack()
		{
			// The error box appears only when AllowDrop is requested at run time and cannot be
			// set. In every other case, outside design mode and disposal, AllowDrop is applied
			// directly.
			if ( DesignMode ||
				 this.IsDisposing ||
				 AllowDrop == false ||
				 CanSetAllowDrop )
			{
				if ( !DesignMode && !this.IsDisposing )
					InitializeAllowDrop( AllowDrop );

				return;
			}


			string strCaption = SR.GetString( "AllowDropErrorMessageTitle" );
			string strMessage = SR.GetString( "AllowDropErrorMessage" );
			
			MessageBox.Show(
				HostControl,
				strMessage, 
				strCaption,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error );
		}
		#endregion //SaveAndLoadManager private members

		#region IUltraLicensedComponent Interface Implementation

		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

        /// <summary>
        /// Do not use. Used for internal, designer purposes.
        /// </summary>
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[LocalizedDescriptionAttribute("LD_MenuItemInfo_P_About")]
        [LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DesignOnly(true)]
        public object About
        {
            get 
            { 
                return null; 
            }
        }
		#endregion //IUltraLicensedComponent Interface Implementation

		#region IImageListProvider interface implementation 
		ImageList IImageListProvider.ImageList
		{ 
			get
			{ 
				return this.imageList;
			}
		}
		#endregion // IImageListProvider interface implementation

		#region InitializingCollections
        internal bool IsInitializingCollections
		{
			get { return this.initializingCollections; }
		}
		#endregion //InitializingCollections

        #region IsInheritedPane

        /// <summary>
        /// A pane counts as inherited only when this manager is itself an inherited design
        /// component and the pane's id was recorded in EndInit. It returns false before EndInit has
        /// run.
        /// </summary>
        internal bool IsInheritedPane(DockablePaneBase pane)
        {
            if (null == this.inheritedPaneIds)
            {
                return false;
            }

            if (false == this.IsInheritedDesignComponent(this))
            {
                return false;
            }

            return this.inheritedPaneIds.Contains(pane.InternalIdString);
        }

        #endregion //IsInheritedPane

		#region BeginInit

		void ISupportInitialize.BeginInit()
		{
			
			if (this.DesignMode)
			{
				// handle the docked panes all being cleared out (VS2005 issue)
				IDesignerHost host = this.DesignerHost;				
				bool inheritedComponent = this.IsInheritedDesignComponent( this );

				// BeginInit calls less than two seconds apart count as one reload, so the clearing
				// below runs only for a new designer load and not for every nested BeginInit
				// within it.
				TimeSpan timeSinceLastCall = DateTime.Now - this.timeOfPrevBeginInit;
				this.timeOfPrevBeginInit = DateTime.Now;
				bool startingApp = timeSinceLastCall.TotalSeconds > 2;
												
				// When the designer host is not loading, the dock areas, control panes and
				// unpinned tab groups are cleared so that they can be rebuilt from scratch. The
				// flag set around the clearing lets other code tell this reset apart from a user's
				// edit.
				if ( host != null && host.Loading == false && startingApp )
				{
					this.initializingCollections = true;

					this.DockAreas.Clear();
					this.ControlPanes.Clear();
					if ( this.tabAreas != null )
					{
						foreach ( UnpinnedTabArea tabArea in this.tabAreas )
						{
							if ( tabArea != null )
								tabArea.TabGroups.Clear();
						}
					}
					this.initializingCollections = false;

					// A component inherited from a base form gets the layout that EndInit saved at
					// design time restored here. Without that saved stream, LoadManagerSettings
					// returns at once and nothing is restored.
					if ( inheritedComponent == true )
					{
                        // The flag is reset in a finally block so that a failed load cannot leave
                        // the manager stuck in base-class loading mode.
                        this.loadingBaseClassSettings = true;
						try
						{
							this.LoadManagerSettings();
						}
						finally
						{
							this.loadingBaseClassSettings = false;
						}
					}
				}
			}

			// These flags are set in both design and run mode, after any reset above. OnBeginInit
			// always runs last.
			this.initializing = true;
			this.initializingComponent = true;
			
			this.OnBeginInit();
		}

        #endregion // BeginInit 

		#region EndInit

		void ISupportInitialize.EndInit()
		{
			if (this.DesignMode == false)
			{
				// Graphics caching covers only the component initialization, and the finally block
				// ends it even when InitializeComponent throws.
				DrawUtility.BeginGraphicsCaching();

				try
				{
					this.InitializeComponent();
				}
				finally
				{
					DrawUtility.EndGraphicsCaching();
				}

				//now save the manager settings for future use at design time
				try
				{
					// The layout is saved only when the license context reports design time. Any
					// failure, including a missing permission, is swallowed so that EndInit still
					// completes.
					if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
					{
						this.SaveManagerSettings();
					}
				}
				catch 
				{
					//safely swallow.  user has no code access rights to make this call
				}


                //populate panesCollection to include all panes (both inherited and non-inherited)                
				this.UpdatePanesCollection();
                //save the full list of pane keys to inheritedPaneIds
                if (null == this.inheritedPaneIds)
                {
                    this.inheritedPaneIds = new System.Collections.ArrayList(this.panesCollection.Count);
                }
                else
                {
                    // The list is cleared and reused rather than grown, so calling EndInit again
                    // does not leave duplicate ids.
                    this.inheritedPaneIds.Clear();
                }

                foreach (DockablePaneBase pane in this.panesCollection.Values)
                {
                    this.inheritedPaneIds.Add(pane.InternalIdString);
                }

				// The drag-drop check is queued only after the panes are set up. It may wait for
				// the host's handle before running.
				this.CheckDragDropAllowed();

				// Add a message filter to intercept and process mouse messages
				// in order to determine whether the dock manager needs to 
				// show the autohide flyout, hide it, or remain unchanged.
				// The control must be a form to add the message
				// filter
				if ( this.HostControl is Form )
					AddMessageFilter();
			}

			// OnEndInit runs in design mode as well as at run time.
			this.OnEndInit();
		}

        #endregion // EndInit 

		#region ISerializable Members

		/// <summary>
		/// Only values that differ from their defaults are written. Changing a default here also
		/// changes which properties saved layouts carry.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeAppearances())
				Utils.SerializeProperty(info, "Appearances", this.appearances);

			if (this.autoHideDelay != AutoHideDelayDefault)
				Utils.SerializeProperty(info, "AutoHideDelay", this.autoHideDelay);
			
			if (this.borderStyleSplitterBars != UIElementBorderStyle.Default)
				Utils.SerializeProperty(info, "BorderStyleSplitterBars", this.borderStyleSplitterBars);
			if (this.borderStyleUnpinnedTabArea != UIElementBorderStyle.Default)
				Utils.SerializeProperty(info, "BorderStyleUnpinnedTabArea", this.borderStyleUnpinnedTabArea);
			
			if (this.ShouldSerializeControlPanes())
				Utils.SerializeProperty(info, "ControlPanes", this.controlPanes);
			
			if (this.ShouldSerializeDefaultGroupSettings())
				Utils.SerializeProperty(info, "DefaultGroupSettings", this.defaultGroupSettings);

			if (this.ShouldSerializeDefaultPaneSettings())
				Utils.SerializeProperty(info, "DefaultPaneSettings", this.defaultPaneSettings);
			if (this.dragWindowStyle != DragWindowStyleDefault)
				Utils.SerializeProperty(info, "DragWindowStyle", this.dragWindowStyle);

			if (this.ShouldSerializeCursor())
				Utils.SerializeProperty(info, "Cursor", this.Cursor);
			
			if (this.ShouldSerializeDockAreas())
				Utils.SerializeProperty(info, "DockAreas", this.dockAreas);
			
			if (this.ShouldSerializeImageSizeCaption())
				Utils.SerializeProperty(info, "ImageSizeCaption", this.imageSizeCaption);

			if (this.ShouldSerializeImageSizeTab())
				Utils.SerializeProperty(info, "ImageSizeTab", this.imageSizeTab);

			if (this.scaleImages != ScaleImage.OnlyWhenNeeded)
				Utils.SerializeProperty(info, "ScaleImages", this.scaleImages);

			if (showCloseButton != true)
				Utils.SerializeProperty(info, "ShowCloseButton", this.showCloseButton);

			if (showFloatingWindows != true)
				Utils.SerializeProperty(info, "ShowFloatingWindows", this.showFloatingWindows);

			if (this.showMaximizeButton != false)
				Utils.SerializeProperty(info, "ShowMaximizeButton", this.showMaximizeButton);

			if (this.showMinimizeButton != false)
				Utils.SerializeProperty(info, "ShowMinimizeButton", this.showMinimizeButton);

			if (showPinButton != true)
				Utils.SerializeProperty(info, "ShowPinButton", this.showPinButton);

			if (showToolTips != true)
				Utils.SerializeProperty(info, "ShowToolTips", this.showToolTips);
			
			if (this.ShouldSerializeSplitterBarAppearance())
				Utils.SerializeProperty(info, "SplitterBarAppearance", this.splitterBarAppearanceHolder);
			
			if (this.ShouldSerializeUnpinnedTabAreaAppearance())
				Utils.SerializeProperty(info, "UnpinnedTabAreaAppearance", this.unpinnedTabAreaAppearanceHolder);
			
			if (splitterBarWidth != SplitterBarWidthDefault)
				Utils.SerializeProperty(info, "SplitterBarWidth", this.splitterBarWidth);
			
			if (useDefaultContextMenus != true)
				Utils.SerializeProperty(info, "UseDefaultContextMenus", this.useDefaultContextMenus);

			if (this.showUnpinnedTabAreas != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "ShowUnpinnedTabAreas", this.showUnpinnedTabAreas);
            
			if (this.captionButtonStyle != UIElementButtonStyle.Default)
				Utils.SerializeProperty(info, "CaptionButtonStyle", this.captionButtonStyle);
            
			if (hotTracking != true)
				Utils.SerializeProperty(info, "HotTracking", this.hotTracking);
            
			if (this.dragWindowColor != DragWindowColorDefault)
				Utils.SerializeProperty(info, "DragWindowColor", this.dragWindowColor);
            
			if (this.dragWindowOpacity != DragWindowOpacityDefault)
				Utils.SerializeProperty(info, "DragWindowOpacity", this.dragWindowOpacity);

			if (this.captionButtonAlignment != CaptionButtonAlignment.Right)
				Utils.SerializeProperty(info, "CaptionButtonAlignment", this.captionButtonAlignment);

			if (showDisabledButtons != true)
				Utils.SerializeProperty(info, "ShowDisabledButtons", this.showDisabledButtons);

			if (this.AnimationEnabled != true)
				Utils.SerializeProperty(info, "AnimationEnabled", this.animationEnabled);

			if (this.AnimationSpeed != AnimationSpeed.StandardSpeed)
				Utils.SerializeProperty(info, "AnimationSpeed", this.AnimationSpeed);

			if (this.WindowStyle != WindowStyle.OfficeXP)
				Utils.SerializeProperty(info, "WindowStyle", this.WindowStyle);

			if (this.CaptionStyle != CaptionStyle.Default)
				Utils.SerializeProperty(info, "CaptionStyle", this.CaptionStyle);			

			if (this.ShouldSerializeImageTransparentColor())
				Utils.SerializeProperty(info, "ImageTransparentColor", this.ImageTransparentColor);
			
			if (this.AllowDrop != true)
				Utils.SerializeProperty(info, "AllowDrop", this.AllowDrop);

			if (this.AlphaBlendMode != AlphaBlendMode.Optimized)
				Utils.SerializeProperty(info, "AlphaBlendMode", this.AlphaBlendMode);

			if (this.UseOsThemes != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "UseOsThemes", this.UseOsThemes);

			if (this.UseFlatMode != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "UseFlatMode", this.UseFlatMode);

			if (this.CompressUnpinnedTabs != true)
				Utils.SerializeProperty(info, "CompressUnpinnedTabs", this.CompressUnpinnedTabs);
            
			if (this.UnpinnedTabStyle != Infragistics.Win.UltraWinTabs.TabStyle.Default)
				Utils.SerializeProperty(info, "UnpinnedTabStyle", this.UnpinnedTabStyle);            

			if ( this.UnpinnedTabHoverAction != UnpinnedTabHoverAction.None )
				Utils.SerializeProperty( info, "UnpinnedTabHoverAction", this.UnpinnedTabHoverAction );

			if ( this.LayoutStyle != LayoutStyleDefault )
				Utils.SerializeProperty( info, "LayoutStyle", this.LayoutStyle );


			// Serialize the new UnpinnedTabArea properties
			UnpinnedTabArea[] unpinnedTabAreas = this.tabAreas;
			for ( int i = 0; i < unpinnedTabAreas.Length; i++ )
			{
				UnpinnedTabArea area = unpinnedTabAreas[i];
				if ( area != null )
				{
					// Each unpinned tab area is stored under a key built from its docked side, so
					// the entry names stay stable and unique for each side. Null slots in the
					// array are skipped.
					string key = string.Format("UnpinnedTabInfo{0}", DockStyleToDockedSide(area.Dock) );
					UnpinnedTabAreaInfo info2 = new UnpinnedTabAreaInfo( area );
					Utils.SerializeProperty( info, key, info2 );
				}
			}

			if ( this.ShowMenuButton != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "ShowMenuButton", this.ShowMenuButton );

			if ( this.ShouldSerializeNavigatorSettings() )
				Utils.SerializeProperty( info, "NavigatorSettings", this.navigatorSettings );

			if ( this.VerticalCaptionGrabHandleHeight != UnsetGrabHandleExtent )
				Utils.SerializeProperty( info, "VerticalCaptionGrabHandleHeight", this.VerticalCaptionGrabHandleHeight );

			if ( this.HorizontalCaptionGrabHandleWidth != UnsetGrabHandleExtent )
				Utils.SerializeProperty( info, "HorizontalCaptionGrabHandleWidth", this.HorizontalCaptionGrabHandleWidth );

			if ( this.DragIndicatorStyle != DragIndicatorStyle.SafariInspired )
				Utils.SerializeProperty( info, "DragIndicatorStyle", this.DragIndicatorStyle );

			if ( this.HideFloatingPanesWhenDeactivated == true )
				Utils.SerializeProperty( info, "HideFloatingPanesWhenDeactivated", this.HideFloatingPanesWhenDeactivated );


			// Base-class data is written after this class's entries.
			this.GetObjectData(info, context);
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Dock areas must finish their own deserialization before the control pane collection
			// is rebuilt from them.
			foreach ( DockAreaPane pane in this.DockAreas )
			{
				pane.DeserializationCallback( null );
			}


			this.InitializeControlPanesCollection();

			this.OnDeserialization(sender);
		}

		#endregion

        #region IComponentSettingsAdapter
        #region LoadComponentSettings
        
        /// <summary>
        /// Initializes the component state
        /// </summary>
        public void LoadComponentSettings()
        {
            // Nothing is loaded in design mode. An unknown SaveSettingsFormat also loads nothing.
            if (this.DesignMode)
                return;

            bool bInitedProperly = false;
            bool bTriedBinary = false;
            bool bTriedXml = false;
            bool bLoadBinary;

            switch (this.saveSettingsFormat)
            {
                case SaveSettingsFormat.Binary:
                    bLoadBinary = true;
                    break;

                case SaveSettingsFormat.Xml:
                    bLoadBinary = false;
                    break;

                default:
                    return;
            }

            // try the requested format first; if that fails, try the other one
            while (true)
            {
                if (bLoadBinary)
                {
                    bTriedBinary = true;
                    byte[] data = this.Settings.BinaryData;
                    // Empty or null stored data counts as a failed attempt, so the loop falls
                    // through to the other format.
                    if (data != null
                        && data.Length > 0)
                    {
                        MemoryStream ms = new MemoryStream();

                        try
                        {
                            ms.Write(data, 0, data.Length);
                            ms.Position = 0;

                            // Load manager settings
                            try
                            {
                                this.LoadFromBinary(ms);
                                bInitedProperly = true;
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            if (ms != null)
                                ms.Dispose();
                        }

                    }

                    if (bInitedProperly || bTriedXml)
                        break;
                }
                else
                {
                    bTriedXml = true;
                    string xmlString = this.Settings.XmlData;
                    if (xmlString != null
                        && xmlString.Length > 0)
                    {
                        // get a memory stream
                        MemoryStream xmlStream = new MemoryStream();

                        try
                        {
                            // put the xmlstring in a writer to be streamed into the memory stream
                            StreamWriter sw = new StreamWriter(xmlStream);
                            sw.Write(xmlString);
                            // The writer buffers its output, so without Flush the stream would
                            // still be empty when LoadFromXML reads it. The writer is not
                            // disposed, because that would also close xmlStream before it is read.
                            sw.Flush();		// VERY IMPORTANT otherwise nothing gets written

                            // go to the beginning of the stream
                            xmlStream.Position = 0;

                            // initialize the form from the xmlstream
                            try
                            {
                                this.LoadFromXML(xmlStream);
                                bInitedProperly = true;
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            if (xmlStream != null)
                                xmlStream.Dispose();
                        }
                    }

                    if (bInitedProperly || bTriedBinary)
                        break;
                }

                bLoadBinary = !bLoadBinary;
            }
        }
        #endregion //LoadComponentSettings	

        #region ResetComponentSettings

        /// <summary>
        /// Resets the component settings
        /// </summary>
        public void ResetComponentSettings()
        {
            this.Settings.Reset();
        }
        #endregion //ResetComponentSettings	

        #region SaveSettings

		/// <summary>
		/// Indicates if the component settings should be saved when the form is closed.
		/// </summary>
        [LocalizedCategory("LC_Serialization")]
		[LocalizedDescription("LD_UltraDockManager_P_SaveSettings")]
		[DefaultValue(false)]
        public bool SaveSettings
        {
            get
            {
                return this.saveSettings;
            }
            set
            {
                this.saveSettings = value;
            }
        }
        #endregion //SaveSettings

        #region SettingsKey

        /// <summary>
        /// Gets/sets the settings key to use when the component state is loaded or saved.
        /// </summary>
        [LocalizedCategory("LC_Serialization")]
		[LocalizedDescription("LD_UltraDockManager_P_SettingsKey")]
        public string SettingsKey
        {
            get
            {
                return this.settingsKey;
            }
            set
            {
                this.settingsKey = value;
            }
        }
        #endregion //SettingsKey

        #endregion // IComponentSettingsAdapter

		#region AddMessageFilter
		private void AddMessageFilter()
		{
			// The filter is added at most once. A failure to register is ignored, and the flag
			// then stays false, so a later call tries again.
			if ( !messageFilterActive && !this.DesignMode && !this.IsInitializing )
			{
				try
				{
					UltraDockManager.MessageFilterManager.AddManager(this);
					messageFilterActive = true;
				} 
				catch {}
			}
		}
		#endregion //AddMessageFilter

		private bool CanShowNavigator
		{
			get
			{
				// The navigator is shown only for an MDI container host with the navigator
				// enabled, and never while one is already showing. Either the host must be on the
				// active form, or the active pane's control must be.
				if ( isShowingNavigator == false &&
						this.hostControl as Form != null &&
							(this.hostControl as Form).IsMdiContainer &&
							this.NavigatorSettings.Enabled == true )
				{
					if ( this.IsOnActiveForm( hostControl ) == true )
						return true;

					// If the active MDI child has a pane in this dock manager, then we still show the
					// navigator.
					// 
					DockableControlPane activePane = this.ActivePane;
					if ( activePane != null && this.IsOnActiveForm( activePane.Control ) )
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Returns null for a missing, disposing or disposed form, or for a form without an icon.
		/// </summary>
		private System.Drawing.Image CreateFormIconImage( Form frm )
		{
			if (frm == null ||
				frm.Icon == null ||
				frm.Disposing ||
				frm.IsDisposed )
				return null;

			// Image and stream must stay in scope, according to the Image documentation,
			// so keep them together with the image in this list. The list encapsulation
			// defines the way they're destroyed.
			//
			Stream imageContainter = new MemoryStream();
			// The stream is not disposed here. It is kept alive in IconImagesAndStreamsList
			// together with the image that reads from it.
			frm.Icon.Save( imageContainter );			
			imageContainter.Position = 0;


			Image toReturn;
			try
			{
				toReturn = Image.FromStream( imageContainter );

				// Add using reference equality, so if the same object is added twice
				// it will be removed twice as well.
                //
                this.IconImagesAndStreamsList.Add(toReturn);
                this.IconImagesAndStreamsList.Add(imageContainter);				
			}
			catch (ArgumentException)
			{
				// this happens when true icon uses the cursor image format
				imageContainter.Close();
				imageContainter = null;
				// When FromStream fails, the bitmap from the icon is used instead, scaled to the
				// icon size if needed. The unscaled bitmap is disposed unless it is the one
				// returned.
				Bitmap bitmapFromIcon = frm.Icon.ToBitmap();
				try
				{
					if (bitmapFromIcon.Size == frm.Icon.Size)
					{
						toReturn = bitmapFromIcon;
						bitmapFromIcon = null;
					}
					else
					{
						toReturn = DrawUtility.CreateScaledImage(bitmapFromIcon, frm.Icon.Size,
							new Rectangle(Point.Empty, bitmapFromIcon.Size));
					}
				}
				finally
				{
					if (bitmapFromIcon != null)
						bitmapFromIcon.Dispose();
				}
			}

			return toReturn;
		}
	}
	#endregion //UltraDockManager
}
