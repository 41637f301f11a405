using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Win.UltraWinDock.Serialization;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Dockable layout manager component.
	/// </summary>
	public partial class UltraDockManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, 
        System.ComponentModel.ISupportInitialize, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback,
        IImageListProvider
        , System.Configuration.IPersistComponentSettings
        
	{
		#region UseDefaultContextMenus

		/// <summary>
		/// Gets/sets a value determining if the default context menu should be used for a pane.
		/// </summary>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_UseDefaultContextMenus")]
		[DefaultValue(true)]
		[LocalizedCategory("LC_Behavior")]
		public bool UseDefaultContextMenus
		{
			get
			{
				return this.useDefaultContextMenus;
			}
			set
			{
				if (this.useDefaultContextMenus == value)
					return;

				this.useDefaultContextMenus = value;

				// Context menus are rebuilt only after initialization. Before that, only the flag
				// is stored.
				if (this.IsInitialized)
					this.InitializeContextMenus();

				NotifyPropChange(PropertyIds.UseDefaultContextMenus);
			}
		} // end of UseDefaultContextMenus

		#endregion	//UseDefaultContextMenus	

		#region EventManager

		/// <summary>
		/// Returns the manager for industry wide dockable event.
		/// </summary>
		/// <remarks>
		/// <p class="body">This object contains lookup tables for each of the industry wide events that 
		/// can be managed dynamically. A state must be specified for the event otherwise the default 
		/// state will be used. You can use this object to set dynamic listeners to industry wide events.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockEventManager EventManager
		{
			get
			{
				// The event manager is created lazily on first access and reused after that.
				if (this.eventManager == null)
					this.eventManager = new DockEventManager(this);

				return this.eventManager;
			}
		} // end of EventManager

		#endregion //EventManager

		#region HostControl


		/// <summary>
		/// Gets or sets the parent control the UltraDockManager.
        /// <p class="body">The <see cref="Infragistics.Win.UltraWinDock.UltraDockManager.HostControl"/> property returns or sets the control to use as the parent for all Floating Panes. Typically you assign a Form to this property.</p>
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		public System.Windows.Forms.ContainerControl HostControl
		{
			get
			{
				return this.hostControl;
			}
			set
			{
				if (value == this.hostControl)
					return;

				// The component is torn down before the host changes so that nothing stays
				// attached to the old host. The old host is unregistered as a docking-area parent
				// and the message filter is removed before the field is replaced.
				this.UninitializeComponent();

				if (this.hostControl != null)
					DockingAreaManager.UnregisterDockingAreaParent(this.hostControl);
                this.RemoveMessageFilter();

				// Any previous host has already been unregistered at this point. Assigning null
				// therefore leaves the manager with no registered parent and no message filter.
				this.hostControl = value;

				if (this.hostControl != null)
				{
					DockingAreaManager.RegisterDockingAreaParent(this.hostControl);

					// Before initialization completes, registration still happens here, but
					// building the component is left to the initialization path.
					if (this.IsInitialized)
						this.InitializeComponent();

					// The message filter is only installed when the host is a Form. Other
					// container controls get registration without a filter.
					if ( this.hostControl is Form )
						this.AddMessageFilter();
				}
			}
		} // end of HostControl

		#endregion	//HostControl	

		#region CaptionButtonStyle

		/// <summary>
		/// Gets/sets the style of the buttons in the captions for panes.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_CaptionButtonStyle")]
		public UIElementButtonStyle CaptionButtonStyle
		{
			get
			{
				return this.captionButtonStyle;
			}
			set
			{
				if (value == this.captionButtonStyle)
					return;

				// Values outside the enum are rejected, because a cast integer could otherwise
				// reach the style resolution code.
				if (Enum.IsDefined(typeof(UIElementButtonStyle), value) == false)
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

				this.captionButtonStyle = value;

				this.DirtyChildElements();

				NotifyPropChange(PropertyIds.CaptionButtonStyle);
			}
		} // end of CaptionButtonStyle

		/// <summary>
		/// Returns the resolved style of the buttons in the captions for panes.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementButtonStyle CaptionButtonStyleResolved
		{
			get
			{
				object cachedStyle;

				// The resolved button style is cached once per cache lifetime. The caption style,
				// and through it the window style, is only consulted on a cache miss.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ButtonStyleCaptionButton,
					out cachedStyle))
				{
					CaptionStyle captionStyleResolved = this.CaptionStyleResolved;

					UIElementButtonStyle captionButtonStyleResolvedDefault;
					// Each resolved caption style maps to a default button style for the caption
					// role. For example, Office2007 maps to Office2007RibbonButton, and VSNet
					// falls to the default case, PopupSoftBorderless.
					switch (captionStyleResolved)
					{
						case Infragistics.Win.UltraWinDock.CaptionStyle.Windows:
						case Infragistics.Win.UltraWinDock.CaptionStyle.VC6:
							// OldStyle
							//
							captionButtonStyleResolvedDefault = UIElementButtonStyle.Button3DOldStyle;
							break;

						case Infragistics.Win.UltraWinDock.CaptionStyle.Office2003:
							captionButtonStyleResolvedDefault = UIElementButtonStyle.Office2003ToolbarButton;
							break;

						case Infragistics.Win.UltraWinDock.CaptionStyle.VisualStudio2005:
							captionButtonStyleResolvedDefault = UIElementButtonStyle.PopupBorderless;
							break;

						case Infragistics.Win.UltraWinDock.CaptionStyle.Office2007:
							captionButtonStyleResolvedDefault = UIElementButtonStyle.Office2007RibbonButton;
							break;

						case Infragistics.Win.UltraWinDock.CaptionStyle.VisualStudio2008:
							captionButtonStyleResolvedDefault = UIElementButtonStyle.FlatBorderless;
							break;

						default:
							captionButtonStyleResolvedDefault = UIElementButtonStyle.PopupSoftBorderless;
							break;
					}

                    // This call receives the explicit captionButtonStyle, the role and the
                    // computed default. Which one wins is decided inside StyleUtils.
                    cachedStyle = StyleUtils.CacheButtonStylePropertyValue(this, StyleUtils.CachedProperty.ButtonStyleCaptionButton,
						StyleUtils.Role.PaneCaptionButton,
						this.captionButtonStyle, 
						captionButtonStyleResolvedDefault);
				}
				
				// The flat-mode adjustment is applied on every read after the cache lookup. This
				// lets UseFlatModeResolved change the returned style without invalidating the
				// cached value.
				return DrawUtility.AdjustedButtonStyle((UIElementButtonStyle)cachedStyle, this.UseFlatModeResolved);
			}
		} // end of CaptionButtonStyle
		#endregion	//CaptionButtonStyle

		#region HotTracking

		/// <summary>
		/// Gets/sets a value determining if the mouse will highlight captions as it moves over them.
		/// </summary>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_HotTracking")]
		[DefaultValue(true)]
		[LocalizedCategory("LC_Behavior")]
		public bool HotTracking
		{
			get
			{
				return this.hotTracking;
			}
			set
			{
				if (this.hotTracking == value)
					return;

				this.hotTracking = value;

				// Only the currently hot-tracked pane's element needs repainting, because no other
				// caption can be showing the highlight.
				if (this.hotTrackingPane != null)
				{
					UIElement captionFromPaneUI = this.hotTrackingPane.Element;
					// The pane may have no element yet, in which case there is nothing to
					// invalidate.
					if (captionFromPaneUI != null)
						captionFromPaneUI.Invalidate();
				}

				NotifyPropChange(PropertyIds.HotTracking);
			}
		} // end of HotTracking

		#endregion //HotTracking

		#region DragWindowColor

		/// <summary>
		/// Gets/sets the color of the newly floating pane as the user is dragging it before is is redocked or floating.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property gets/sets the color of the newly floating pane as the user is dragging it before is is redocked or floating. This is represented by a translucent Window.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinDock.UltraDockManager.DragWindowOpacity"/>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_DragWindowColor")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Color DragWindowColor
		{
			get
			{
				return this.dragWindowColor;
			}
			set
			{
				if (this.dragWindowColor == value)
					return;

				this.dragWindowColor = value;

				NotifyPropChange(PropertyIds.DragWindowColor);
			}
		} // end of DragWindowColor

		/// <summary>
		/// Indicates whether the <see cref="DragWindowColor"/> property should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="DragWindowColor"/> property should be serialized, false if the <see cref="DragWindowColor"/> property is set to its default value and shouldn't be serialized.</returns>
		protected bool ShouldSerializeDragWindowColor()
		{
			// Only a color that differs from DragWindowColorDefault is written by the designer.
			return this.dragWindowColor != UltraDockManager.DragWindowColorDefault;
		} // end of ShouldSerializeDragWindowColor()

		/// <summary>
		/// Resets the <see cref="DragWindowColor"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDragWindowColor()
		{
			this.DragWindowColor = UltraDockManager.DragWindowColorDefault;
		} // end of ResetDragWindowColor()

		#endregion //DragWindowColor

		#region DragWindowOpacity

		/// <summary>
		/// Indicates how translucent a floating pane will appear when it is being dragged between Dock Areas.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value of this property ranges between 0 and 1, with 0 meaning <b>DragWindowStyle</b> is <b>Transparent</b> and 
		/// 1 meaning it is totally opaque. </p>
        /// <seealso cref="UltraDockManager.DragWindowColor" />
		/// </remarks>
		[DefaultValue(DragWindowOpacityDefault)]
		[LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_DragWindowOpacity")]
		public double DragWindowOpacity
		{
			get 
			{ 
				return this.dragWindowOpacity; 
			}
			set 
			{
				// Equal values return before validation. Repeating the current value never throws.
				if (this.dragWindowOpacity == value)
					return;

				// NaN must be rejected as well.
				// 
				if ( double.IsNaN(value)
					|| value == double.NegativeInfinity
					|| value == double.PositiveInfinity 
					|| value < 0 || value > 1 )
					throw new System.ArgumentOutOfRangeException( "value", value, Shared.SR.GetString( "LE_V2_Exception_70" ) );

				this.dragWindowOpacity = value;

				NotifyPropChange(PropertyIds.DragWindowOpacity);
			}
		} // end of DragWindowOpacity
		#endregion	//DragWindowOpacity

		#region CaptionButtonAlignment

		/// <summary>
		/// Gets/sets a value indicating the layout of buttons in a Caption.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(CaptionButtonAlignment.Far)]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_CaptionButtonAlignment")]
		public CaptionButtonAlignment CaptionButtonAlignment
		{
			get
			{
				return this.captionButtonAlignment;
			}
			set
			{
				if (this.captionButtonAlignment == value)
					return;

				if (Enum.IsDefined(typeof(CaptionButtonAlignment), value) == false)
					throw new InvalidEnumArgumentException("value", (int)value, typeof(CaptionButtonAlignment));

				this.captionButtonAlignment = value;
				// invalidate both caption types
				this.InvalidatePaneControls(true, false, true);

				NotifyPropChange(PropertyIds.CaptionButtonAlignment);
			}
		} // end of CaptionButtonAlignment
		#endregion	//CaptionButtonAlignment	

		#region ShowDisabledButtons

		/// <summary>
		/// Gets/sets a value determining if caption button should be displayed with a disabled Apperance if the pane has not provided a function for the button.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_ShowDisabledButtons")]
		public bool ShowDisabledButtons
		{
			get
			{
				return this.showDisabledButtons;
			}
			set
			{
				if (this.showDisabledButtons == value)
					return;

				this.showDisabledButtons = value;

				this.DirtyChildElements();

				NotifyPropChange(PropertyIds.ShowDisabledButtons);
			}
		} // end of ShowDisabledButtons

		#endregion	//ShowDisabledButtons	

		#region IsLayoutSuspended

		/// <summary>
		/// Indicates whether the layout is currently suspended.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsLayoutSuspended
		{
			get
			{
				// Suspension is counted, so nested suspends keep the layout suspended until the
				// count returns to zero.
				return this.layoutSuspendCount > 0;
			}
		} // end of IsLayoutSuspended

		#endregion	//IsLayoutSuspended	

		#region LastEnteredElement

		/// <summary>
		/// Gets the element object that is currently under the mouse pointer due to UltraDockManager's calls to MouseEnter and MouseLeave.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElement LastEnteredElement
		{
			get
			{
				return this.lastEnteredElement;
			}
		} // end of LastEnteredElement

		#endregion	//LastEnteredElement	

		#region AnimationSpeed

		/// <summary>
		/// Gets/sets the speed for animation associated with the manager.
		/// </summary>
		[DefaultValue(AnimationSpeed.StandardSpeed)]
		[LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_AnimationSpeed")]
		public AnimationSpeed AnimationSpeed
		{
			get
			{ 
				return this.animationSpeed; 
			}
			set
			{ 
				if (this.animationSpeed == value)
					return;

				if (Enum.IsDefined(typeof(AnimationSpeed), value) == false)
					throw new InvalidEnumArgumentException("value", (int)value, typeof(AnimationSpeed));

				this.animationSpeed = value;

				NotifyPropChange(PropertyIds.AnimationSpeed);
			}
		} // end of AnimationSpeed

		#endregion //AnimationSpeed

		#region AnimationEnabled

		/// <summary>
		/// Gets/sets a value determining if animations are enabled.
		/// </summary>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_AnimationEnabled")]
		[DefaultValue(true)]
		[LocalizedCategory("LC_Behavior")]
		public bool AnimationEnabled
		{
			get
			{ 
				return this.animationEnabled; 
			}
			set
			{ 
				if (this.animationEnabled == value)
					return;

				this.animationEnabled = value;

				NotifyPropChange(PropertyIds.AnimationEnabled);
			}
		} // end of AnimationEnabled

		#endregion	//AnimationEnabled	

		#region WindowStyle

		/// <summary>
		/// Gets/sets the default style used by the object.
		/// </summary>
		[DefaultValue(WindowStyle.Default)]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_WindowStyle")]
		[LocalizedCategory("LC_Appearance")]
		public WindowStyle WindowStyle
		{
			get
			{
				return this.windowStyle;
			}
			set
			{
				if (this.windowStyle == value)
					return;

				this.windowStyle = value;

				// During initialization the repaint and tab refresh are skipped. The value is
				// still stored and the change is still announced.
				if ( !this.IsInitializing )
				{
					this.InvalidatePaneControls(true, false, true);
					// Tab managers are dirtied because the window style affects tab rendering, not
					// just pane captions.
					this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.WindowStyle));
				}

				NotifyPropChange(PropertyIds.WindowStyle);
			}
		} // end of WindowStyle

		/// <summary>
		/// Returns the resolved value of <see cref="WindowStyle"/>. If
		/// <see cref="WindowStyle"/> is <see cref="WindowStyle.Default"/>
		/// then this property returns <see cref="WindowStyle.VSNet"/>.
		/// Otherwise it returns <see cref="WindowStyle"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowStyle WindowStyleResolved
		{
			get
			{
				object cachedStyle;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.WindowStyle, out cachedStyle))
				{
					// The WindowStyle resolved through StyleUtils for this property is passed
					// alongside the explicit value. When the result would be Default, VSNet is
					// used.
					cachedStyle = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.WindowStyle,
						StyleUtils.GetWindowStyle(this, StyleUtils.CustomProperty.WindowStyle),
						this.WindowStyle, 
						WindowStyle.Default,
						WindowStyle.VSNet);
				}

				return (WindowStyle)cachedStyle;
			}
		} // end of WindowStyleResolved
		#endregion	//WindowStyle	

		#region CaptionStyle

		/// <summary>
		/// Gets/sets the default style used by the object.
		/// </summary>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_CaptionStyle")]
		[DefaultValue(CaptionStyle.Default)]
		[LocalizedCategory("LC_Appearance")]
		public CaptionStyle CaptionStyle
		{
			get
			{
				return this.captionStyle;
			}
			set
			{
				if (this.captionStyle == value)
					return;

				this.captionStyle = value;

				// This follows the same deferral rule as WindowStyle. Panes and tabs are refreshed
				// only outside initialization.
				if ( !this.IsInitializing )
				{
					this.InvalidatePaneControls(true, false, true);
					this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.CaptionStyle));
				}

				NotifyPropChange(PropertyIds.CaptionStyle);
			}
		} // end of CaptionStyle

		/// <summary>
		/// Returns the resolved value of <see cref="CaptionStyle"/>. If
		/// <see cref="CaptionStyle"/> is <see cref="CaptionStyle.Default"/>
		/// then this property returns a value that corresponds to <see cref="WindowStyleResolved"/>.
		/// Otherwise it returns <see cref="CaptionStyle"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CaptionStyle CaptionStyleResolved
		{
			get
			{
				object cachedStyle;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.CaptionStyle, out cachedStyle))
				{
					// The caption default depends on the resolved window style. A cached window
					// style therefore also shapes the caption style computed here.
					WindowStyle windowStyle = this.WindowStyleResolved;
					CaptionStyle resolvedStyle;

					// This switch maps each window style to the caption style of the same name.
					// Any unlisted value falls into the VSNet case together with VSNet itself.
					switch (windowStyle)
					{
						default:
						case WindowStyle.VSNet:
							resolvedStyle = Infragistics.Win.UltraWinDock.CaptionStyle.VSNet;
							break;

						case WindowStyle.VC6:
							resolvedStyle = Infragistics.Win.UltraWinDock.CaptionStyle.VC6;
							break;

						case WindowStyle.Windows:
							resolvedStyle = Infragistics.Win.UltraWinDock.CaptionStyle.Windows;
							break;

						case WindowStyle.Office2003:
							resolvedStyle = Infragistics.Win.UltraWinDock.CaptionStyle.Office2003;
							break;

						case WindowStyle.VisualStudio2005:
							resolvedStyle = Infragistics.Win.UltraWinDock.CaptionStyle.VisualStudio2005;
							break;

						case WindowStyle.Office2007:
							resolvedStyle = Infragistics.Win.UltraWinDock.CaptionStyle.Office2007;
							break;

						case WindowStyle.VisualStudio2008:
							resolvedStyle = Infragistics.Win.UltraWinDock.CaptionStyle.VisualStudio2008;
							break;
					}

					// The window-derived style is used only when captionStyle is Default. For
					// example, with WindowStyle set to Office2003 and CaptionStyle left at
					// Default, this returns CaptionStyle.Office2003.
					cachedStyle = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.CaptionStyle,
						this.captionStyle, CaptionStyle.Default,
						resolvedStyle);
				}

				return (CaptionStyle)cachedStyle;
			}
		} // end of CaptionStyleResolved

		internal bool IsVCStyleCaption
		{
			get
			{
				CaptionStyle captionStyle = this.CaptionStyleResolved;
				return captionStyle == CaptionStyle.VC6;
			}
		} // end of IsVCStyleCaption

		#endregion	//CaptionStyle	

		#region ImageTransparentColor

		/// <summary>
		/// Gets or sets a value that determines which color in the images displayed on the caption buttons to make transparent.
		/// </summary>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Color ImageTransparentColor
		{
			get 
			{ 
				return this.imageTransparentColor; 
			}
			set 
			{
				if (this.imageTransparentColor == value)
					return;

				this.imageTransparentColor = value;

				this.DirtyChildElements();

				NotifyPropChange(PropertyIds.ImageTransparentColor);
			}
		} // end of ImageTransparentColor

		/// <summary>
		/// Indicates whether the <see cref="ImageTransparentColor"/> property should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ImageTransparentColor"/> property should be serialized, false if the <see cref="ImageTransparentColor"/> property is set to its default value and shouldn't be serialized.</returns>
		protected bool ShouldSerializeImageTransparentColor()
		{
			// Transparent is treated as the default. Only other colors are serialized.
			return this.ImageTransparentColor != System.Drawing.Color.Transparent;
		} // end of ShouldSerializeImageTransparentColor()

		/// <summary>
		/// Resets the <see cref="ImageTransparentColor"/> property to its default value.
		/// </summary>
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = System.Drawing.Color.Transparent;
		} // end of ResetImageTransparentColor()

		#endregion	//ImageTransparentColor	

		#region AllowDrop

		/// <summary>
		/// Gets/sets a value determining whether drag drop is allowed. 
		/// </summary>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_AllowDrop")]
		[LocalizedCategory("LC_DragDrop")]
		[DefaultValue(true)]
		public bool AllowDrop
		{
			get
			{
				return this.allowDrop;
			}
			set
			{
				if (this.allowDrop == value)
					return;

				this.allowDrop = value;

				// Drop support is pushed to the managed controls on every change, not only after
				// initialization.
				this.InitializeAllowDrop(value);

				NotifyPropChange(PropertyIds.AllowDrop);
			}
		} // end of AllowDrop

		#endregion	//AllowDrop

		#region CanCreateMdiChildForms
		/// <summary>
		/// Indicates whether panes can be docked into MdiChildForms when the <see cref="UltraWinDock.UltraDockManager.HostControl"/> is a MdiContainer.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value of this property may impact the ability to start dragging a pane. This is because the docking manager for the host control (not the UltraDockManager) tracks the drag operation and if it is a MdiChild of another DockingArea and removes the MdiChild status, it may no longer be able to track the mouse drag.</p>
		/// </remarks>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanCreateMdiChildForms
		{
			get
			{
				// Only a Form host that is an MDI container allows MDI child forms. A null host or
				// any other container gives false.
				if ( this.HostControl is Form )
					return ((Form)this.HostControl).IsMdiContainer;

				return false;
			}
		} // end of CanCreateMdiChildForms
		#endregion //CanCreateMdiChildForms

		#region CompressUnpinnedTabs

		/// <summary>
		/// Gets/sets a value indicating whether the height of the Tabs in the UnpinnedTabAreas will be based on the heights of the Tabs.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedCategory("LC_Appearance")]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_CompressUnpinnedTabs")]
		public bool CompressUnpinnedTabs
		{
			get
			{
				return this.compressUnpinnedTabs;
			}
			set
			{
				if (this.compressUnpinnedTabs == value)
					return;

				this.compressUnpinnedTabs = value;

				// Unpinned tab managers are dirtied before their areas are invalidated, so the
				// repaint uses the new tab sizing.
				if ( !this.IsInitializing )
				{
					this.DirtyUnpinnedTabManagers(Utilities.GetTabChangeType(PropertyIds.CompressUnpinnedTabs));
					this.InvalidateUnpinnedTabAreas(true, true);
				}

				NotifyPropChange(PropertyIds.CompressUnpinnedTabs);
			}
		} // end of CompressUnpinnedTabs

		#endregion	//CompressUnpinnedTabs

		#region UnpinnedTabStyle

		/// <summary>
		/// Gets/sets a TabStyle value indicating how Tabs in the UnpinnedTabAreas will appear.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.Win.UltraWinTabs.TabStyle.Default)]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_UnpinnedTabStyle")]
		public Infragistics.Win.UltraWinTabs.TabStyle UnpinnedTabStyle
		{
			get
			{
				return this.unpinnedTabStyle;
			}
			set
			{
				if (this.unpinnedTabStyle == value)
					return;

				if (Enum.IsDefined(typeof(Infragistics.Win.UltraWinTabs.TabStyle), value) == false)
					throw new InvalidEnumArgumentException("value", (int)value, typeof(Infragistics.Win.UltraWinTabs.TabStyle));

				this.unpinnedTabStyle = value;

				// This uses the same order as CompressUnpinnedTabs: the tab managers are marked
				// dirty first, then the areas are invalidated.
				if ( !this.IsInitializing )
				{
					this.DirtyUnpinnedTabManagers(Utilities.GetTabChangeType(PropertyIds.UnpinnedTabStyle));
					this.InvalidateUnpinnedTabAreas(true, true);
				}

				NotifyPropChange(PropertyIds.UnpinnedTabStyle);
			}
		} // end of UnpinnedTabStyle

		/// <summary>
		/// Indicates how tabs in the UnpinnedTabAreas will appear.
		/// </summary>
		/// <remarks>
		/// <p class="body">If <see cref="UnpinnedTabStyle"/> is not set, this returns <b>PropertyPage</b> when the resolved window style is VisualStudio2008 and themes are active. Otherwise it returns <b>Flat</b>.</p>
		/// </remarks>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.UltraWinTabs.TabStyle UnpinnedTabStyleResolved
		{
			get
			{
				// The fallback is computed before the cache lookup and depends on themes being
				// active. Flat is used unless the resolved window style is VisualStudio2008 and
				// themes are active, in which case PropertyPage is used.
				Infragistics.Win.UltraWinTabs.TabStyle resolvedStyle = TabStyle.Flat;

				WindowStyle winStyle = this.WindowStyleResolved;
				if (winStyle == WindowStyle.VisualStudio2008 && this.ThemesActive)
					resolvedStyle = TabStyle.PropertyPage;

				object cachedStyle;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.UnpinnedTabStyle, out cachedStyle))
				{
					// An explicit UnpinnedTabStyle other than Default takes precedence over the
					// computed fallback. The result is cached under the UnpinnedTabStyle key.
					cachedStyle = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.UnpinnedTabStyle,
						this.unpinnedTabStyle,
						Infragistics.Win.UltraWinTabs.TabStyle.Default,
						resolvedStyle);
				}

				return (Infragistics.Win.UltraWinTabs.TabStyle)cachedStyle;
			}
		} // end of UnpinnedTabStyleResolved

        #endregion	//UnpinnedTabStyle	

        #region UnpinnedTabHoverAction

        /// <summary>
        /// Gets/sets a UnpinnedTabHoverAction value that determine what happens when the mouse pauses over an Unpinned Tab.
        /// </summary>
        [Infragistics.Shared.ResDescription("LD_UltraDockManager_P_UnpinnedTabHoverAction")]
        [DefaultValue(UnpinnedTabHoverAction.Flyout)]
        [LocalizedCategory("LC_Behavior")]
        public UnpinnedTabHoverAction UnpinnedTabHoverAction
        {
            get
            {
                return this.unpinnedTabHoverAction;
            }
            set
            {
                if (this.unpinnedTabHoverAction == value)
                    return;

                if (Enum.IsDefined(typeof(UnpinnedTabHoverAction), value) == false)
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UnpinnedTabHoverAction));

                this.unpinnedTabHoverAction = value;

                NotifyPropChange(PropertyIds.UnpinnedTabHoverAction);
            }
        } // end of UnpinnedTabHoverAction
        #endregion	//UnpinnedTabHoverAction	

		#region LayoutStyle

		/// <summary>
		/// Gets/sets the layout style for LayoutDockAreas on the top, left, right and bottom of the host control.
		/// </summary>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_LayoutStyle")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(DockAreaLayoutStyle.Standard)]
		public DockAreaLayoutStyle LayoutStyle
		{
			get
			{
				return this.layoutStyle;
			}
			set
			{
				if (this.layoutStyle == value)
					return;

				if (Enum.IsDefined(typeof(DockAreaLayoutStyle), value) == false)
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DockAreaLayoutStyle));

				this.layoutStyle = value;

				// Changing the layout style can change whether a docking area needs a fill pane.
				// The check is deferred while initializing.
				if ( !this.IsInitializing )
					// Verify whether a fill pane exists or not in a docking area.
					//
					this.VerifyFillPane( true );

				NotifyPropChange(PropertyIds.LayoutStyle);
			}
		} // end of LayoutStyle
		#endregion	//LayoutStyle	

		#region SaveSettingsFormat


		/// <summary>
		/// Specifies the desired format for persisting the component settings.
		/// </summary>
		/// <remarks>
        /// The default value of <b>SaveSettingsFormat</b> value is Binary.  This value
		/// can be changed when your project requires that the settings be persisted 
		/// as XML.
		/// </remarks>
		[DefaultValue(SaveSettingsFormat.Binary)]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_SaveSettingsFormat")]
		[LocalizedCategory("LC_Serialization")]
		public SaveSettingsFormat SaveSettingsFormat
		{
			get
			{
				return this.saveSettingsFormat;
			}
			set
			{
				// Unlike the other setters, this stores the value with no validation and no change
				// notification.
				this.saveSettingsFormat = value;
			}
		} // end of SaveSettingsFormat
		#endregion	//SaveSettingsFormat	

		#region VerticalCaptionGrabHandleHeight

		/// <summary>
		/// Gets/Sets the extent from the edge of the Pane Resizing grab region that is associated with the Pane.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this value to set the extent from the edge of the Pane Resizing grab region that is associated with the Pane. This value applies to DockAreas that are Pinned in the vertical orientation,that is on the left or right side of the host control.</p>
		/// </remarks>
		[DefaultValue(UnsetGrabHandleExtent)]
		[LocalizedCategory("LC_Layout")]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_VerticalCaptionGrabHandleHeight")]
		public int VerticalCaptionGrabHandleHeight
		{
			get
			{
				return this.verticalCaptionGrabHandleHeight;
			}
			set
			{
				if (value != this.verticalCaptionGrabHandleHeight)
				{
					if ( value < 0 )
						throw new System.ArgumentOutOfRangeException("value", value, Shared.SR.GetString("InvalidGrabHandleExtent"));

					this.verticalCaptionGrabHandleHeight = value;

					// The auto-hide control and the pane controls are repainted only outside
					// initialization. The new extent is stored and announced either way.
					if (!this.IsInitializing)
					{
						// invalidate both caption types
						this.InvalidateAutoHideControl(true, false);
						this.InvalidatePaneControls(true, false, true);
					}

					NotifyPropChange(PropertyIds.VerticalCaptionGrabHandleHeight);
				}

			}
		} // end of VerticalCaptionGrabHandleHeight

		/// <summary>
		/// Returns the resolved <see cref="VerticalCaptionGrabHandleHeight"/>. If this
		/// property is set, then this property returns that value. Otherwise, it returns 3.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VerticalCaptionGrabHandleHeightResolved
		{
			get
			{
				object cachedValue;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.VerticalCaptionGrabHandleHeight, out cachedValue))
				{
					// A stored value of 0 means "not set" and resolves to 3. Any other stored
					// value is returned as is. For example, 0 resolves to 3 and 5 resolves to 5.
					cachedValue = StyleUtils.CachePropertyValue(
						this, StyleUtils.CustomProperty.VerticalCaptionGrabHandleHeight,
						this.verticalCaptionGrabHandleHeight,
						UnsetGrabHandleExtent,
						PaneCaptionGrabHandleUIElement.DefaultGrabHandleExtent);
				}

				return (int)cachedValue;
			}
		} // end of VerticalCaptionGrabHandleHeightResolved
		#endregion	//VerticalCaptionGrabHandleHeight	

		#region HorizontalCaptionGrabHandleWidth

		/// <summary>
		/// Gets/Sets the extent from the edge of the Pane Resizing grab region that is associated with the Pane.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this value to set the extent from the edge of the Pane Resizing grab region that is associated with the Pane. This value applies to DockAreas that are Pinned in the vertical orientation,that is on the left or right side of the host control.</p>
		/// </remarks>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_HorizontalCaptionGrabHandleWidth")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(UnsetGrabHandleExtent)]
		public int HorizontalCaptionGrabHandleWidth
		{
			get
			{
				return this.horizontalCaptionGrabHandleWidth;
			}
			set
			{
				if (value != this.horizontalCaptionGrabHandleWidth)
				{
					if (value < 0)
						throw new System.ArgumentOutOfRangeException("value", value, Shared.SR.GetString("InvalidGrabHandleExtent"));

					this.horizontalCaptionGrabHandleWidth = value;
					// The same deferral rule as the vertical grab handle applies here.
					if (!this.IsInitializing)
					{
						// invalidate both caption types
						this.InvalidateAutoHideControl(true, false);
						this.InvalidatePaneControls(true, false, true);
					}

					NotifyPropChange(PropertyIds.HorizontalCaptionGrabHandleWidth);
				}
			}
		} // end of HorizontalCaptionGrabHandleWidth

		/// <summary>
		/// Returns the resolved <see cref="HorizontalCaptionGrabHandleWidth"/>. If this
		/// property is set, then this property returns that value. Otherwise, it returns 3.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalCaptionGrabHandleWidthResolved
		{
			get
			{
				object cachedValue;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.HorizontalCaptionGrabHandleWidth, out cachedValue))
				{
					// As with the vertical handle, 0 resolves to 3 and any other value passes
					// through.
					cachedValue = StyleUtils.CachePropertyValue(
						this, StyleUtils.CustomProperty.HorizontalCaptionGrabHandleWidth,
						this.horizontalCaptionGrabHandleWidth,
						UnsetGrabHandleExtent,
						PaneCaptionGrabHandleUIElement.DefaultGrabHandleExtent);
				}

				return (int)cachedValue;
			}
		} // end of HorizontalCaptionGrabHandleWidthResolved
		#endregion	//HorizontalCaptionGrabHandleWidth	

		#region DragIndicatorStyle

		/// <summary>
		/// Gets/sets a value determining which type of indicators are displayed as the user is dragging a pane over dockable areas.
		/// </summary>
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_DragIndicatorStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DragIndicatorStyle.Default)]
		public DragIndicatorStyle DragIndicatorStyle
		{
			get
			{
				return this.dragIndicatorStyle;
			}
			set
			{
				if ( this.dragIndicatorStyle == value )
					return;

				if (!Enum.IsDefined(typeof(DragIndicatorStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DragIndicatorStyle));

				this.dragIndicatorStyle = value;

				NotifyPropChange(PropertyIds.DragIndicatorStyle);
			}
		} // end of DragIndicatorStyle

		/// <summary>
		/// Returns the resolved <see cref="DragIndicatorStyle"/>. If this
		/// property is set, then this property returns that value. Otherwise, it returns
		/// <see cref="DragIndicatorStyle.VisualStudio2008Vista"/> if operating system
		/// is Windows Vista or Windows Server 2008, or <see cref="DragIndicatorStyle.VisualStudio2008XP"/>
		/// if operating system is Windows XP or Windows Server 2003 and WindowStyle is
		/// <see cref="WindowStyle.VisualStudio2008"/>. Otherwise, it returns <see cref="DragIndicatorStyle.VisualStudio2005"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DragIndicatorStyle DragIndicatorStyleResolved
		{
			get
			{
				object cachedValue;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.DragIndicatorStyle, out cachedValue))
				{
					// Only VisualStudio2008 picks an operating-system-specific indicator. Every
					// other window style gets the VisualStudio2005 indicators when
					// DragIndicatorStyle is Default.
					WindowStyle windowStyle = this.WindowStyleResolved;

					DragIndicatorStyle resolvedIndicatorStyle;

					if (windowStyle == WindowStyle.VisualStudio2008)
					{
						// The choice is based on an operating-system major version of 6 or later.
						if (UltraDockManager.IsVistaOS)
							resolvedIndicatorStyle = DragIndicatorStyle.VisualStudio2008Vista;
						else
							resolvedIndicatorStyle = DragIndicatorStyle.VisualStudio2008XP;
					}
					else
						resolvedIndicatorStyle = DragIndicatorStyle.VisualStudio2005;

					// An explicit DragIndicatorStyle other than Default overrides the computed
					// value. The result is cached under the DragIndicatorStyle key.
					cachedValue = StyleUtils.CachePropertyValue(
						this, StyleUtils.CustomProperty.DragIndicatorStyle,
						this.dragIndicatorStyle,
						DragIndicatorStyle.Default,
						resolvedIndicatorStyle);
				}

				return (DragIndicatorStyle)cachedValue;
			}
		} // end of DragIndicatorStyleResolved
		#endregion	//DragIndicatorStyle	
    
		#region HideFloatingPanesWhenDeactivated

		/// <summary>
		/// Gets/sets a value indicating whether all the floating windows and panes associated with the host control should be hidden when the host control loses activation.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.ResDescription("LD_UltraDockManager_P_HideFloatingPanesWhenDeactivated")]
		public bool HideFloatingPanesWhenDeactivated
		{
			get
			{
				return this.hideFloatingPanesWhenDeactivated;
			}
			set
			{
				if (this.hideFloatingPanesWhenDeactivated == value)
					return;

				this.hideFloatingPanesWhenDeactivated = value;

				// Turning this on immediately matches floating-pane visibility to whether the form
				// is active. Turning it off restores the floating windows' visibility.
				if (this.hideFloatingPanesWhenDeactivated)
					this.SyncFloatingPaneVisibilityWithFormActive();
				else
					this.ResetFloatingWindowVisibility(true);

				NotifyPropChange(PropertyIds.HideFloatingPanesWhenDeactivated);
			}
		} // end of HideFloatingPanesWhenDeactivated
		#endregion	//HideFloatingPanesWhenDeactivated	
    
		#region AreLayeredWindowsSupported

		internal static bool AreLayeredWindowsSupported
		{
			get
			{
				return UltraDockManager.areLayeredWindowsSupported;
			}
		} // end of AreLayeredWindowsSupported
		#endregion	//AreLayeredWindowsSupported	
    
		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
        }
		#endregion	//IsDesignMode	
    
		#region DragManager

		internal DragManager DragManager
		{
			get
			{
				// The drag manager is created on first use and then kept for the lifetime of the
				// manager.
				if (this.dragManager == null)
					this.dragManager = new DragManager();

				return this.dragManager;
			}
		} // end of DragManager
		#endregion	//DragManager	

		#region HideFloatingWindowsAtDesignTime

		internal bool HideFloatingWindowsAtDesignTime
		{
			get 
			{ 
				return this.hideFloatingWindows; 
			}
			set 
			{
				// ignore changes at runtime
				if ( this.IsDesignMode == false )
					return;

				if (this.hideFloatingWindows == value)
					return;

				this.hideFloatingWindows = value;

				// The visibility passed on is the inverse of the hide flag.
				this.ResetFloatingWindowVisibility(!value);
			}
		} // end of HideFloatingWindowsAtDesignTime

		internal bool HideDockableWindowsNotInView
		{
			get
			{ 
				// Windows that are not in view are hidden only at run time. In design mode they
				// stay visible.
				if (this.DesignMode)
					return false;

				return true;
			}
		} // end of HideDockableWindowsNotInView

		#endregion	//HideFloatingWindowsAtDesignTime	

		#region IsDropDownOpen

		internal bool IsDropDownOpen
		{
			get
			{
				// A null result means no drop-down is open anywhere, so the answer is false.
				Control control = DropDownManager.GetCurrentDropDownControl(null);

				// if there is no open drop down, the answer is false
				if (control == null)
					return false;

				Control owner = this.HostControl;

				while (owner != null)
				{
					if (control == owner)
						break;

					owner = Utilities.GetParent(owner);
				} // end while

				// The loop walks up from the host control through its parents and stops early if
				// one of them is the open drop-down. The drop-down counts as open for this manager
				// only when it is not the host control or one of its ancestors; after a full walk,
				// owner is null and the non-null control never equals it.
				return control != owner;
			}
		} // end of IsDropDownOpen
		#endregion	//IsDropDownOpen	
    
		#region IsLoadingFromStream

		internal bool IsLoadingFromStream
		{
			get
			{
				return this.isLoadingFromStream;
			}
		} // end of IsLoadingFromStream
		#endregion //IsLoadingFromStream

		#region IsSerializing

		internal bool IsSerializing
		{
			get { return this.isSerializing; }
			set
			{
				this.isSerializing = value;
			}
		} // end of IsSerializing
		#endregion	//IsSerializing

		#region IsTogglingMdiChildState

		internal bool IsTogglingMdiChildState
		{
			get
			{
				return this.isTogglingMdiChildState;
			}
		} // end of IsTogglingMdiChildState
		#endregion	//IsTogglingMdiChildState	
    
		#region MSColors
		internal MicrosoftColorTable MSColors
		{
			get
			{
				WindowStyle windowStyle = this.WindowStyleResolved;

				// Only three window styles have their own color table. Every other style,
				// including VSNet, gets the Office 2003 table.
				switch ( windowStyle )
				{
					case WindowStyle.Office2003:
						return Office2003ColorTable.Colors;
					case WindowStyle.VisualStudio2005:
						return VisualStudio2005ColorTable.Colors;
					case WindowStyle.VisualStudio2008:
						return VisualStudio2008ColorTable.Colors;
				}

				//	When it's none of the supported styles, return 2003 colors as backwards compat.
				return Office2003ColorTable.Colors;
			}
		}
		#endregion //ColorTable

		#region MSColorsCaption
		/// <summary>
		/// Provides the MS color table for the caption.
		/// </summary>
		internal MicrosoftColorTable MSColorsCaption
		{
			get
			{
				CaptionStyle captionStyle = this.CaptionStyleResolved;

				// This mirrors MSColors but is keyed on the resolved caption style, so the caption
				// can use a different table from the window.
				switch ( captionStyle )
				{
					case CaptionStyle.Office2003:
						return Office2003ColorTable.Colors;
					case CaptionStyle.VisualStudio2005:
						return VisualStudio2005ColorTable.Colors;
					case CaptionStyle.VisualStudio2008:
						return VisualStudio2008ColorTable.Colors;
				}

				//	When it's none of the supported styles, return 2003 colors as backwards compat.
				return Office2003ColorTable.Colors;
			}
		} // end of MSColorsCaption
		#endregion //MSColorsCaption

		#region ShowDockingIndicators
		internal bool ShowDockingIndicators
		{
			get
			{
				// Indicators are shown for both the outline and the layered-window drag styles, as
				// long as they include indicators.
				return
					this.DragWindowStyleResolved == DragWindowStyle.OutlineWithIndicators
					|| this.DragWindowStyleResolved == DragWindowStyle.LayeredWindowWithIndicators;
			}
        }
		#endregion //ShowDockingIndicators

		#region ThemesActive
		/// <summary>
		/// Indicates whether the UltraDockManager's associated control is painting itself with XP Themes. This property returns true if <see cref="XPThemes"/> themes are globally enabled and the application's controls are themed.
		/// </summary>
		internal bool ThemesActive
		{
			get
			{
				// Themes count as active only when all of these hold: the resolved OS-theme
				// setting, theme support, an active theme, and themed application controls.
				// Otherwise the answer is false.
				if (this.UseOsThemesResolved && XPThemes.ThemesSupported && XPThemes.IsThemeActive )
					return XPThemes.AppControlsThemeThemed;
				else
					return false;
			}
		} // end of ThemesActive
		#endregion	//ThemesActive	

		#region IsVistaOS

		internal static bool IsVistaOS
		{
			get
			{
				// This is true for any operating-system major version of 6 or higher, so later
				// systems are included as well.
				return System.Environment.OSVersion.Version.Major >= 6;
			} // end of IsVistaOS
		}
		#endregion

		#region PreventPaneSelectionOnFocus

		internal bool PreventPaneSelectionOnFocus
		{
			get
			{
				return this.preventPaneSelectionOnFocus;
			}
			set
			{
				this.preventPaneSelectionOnFocus = value;
			}
		}
		#endregion //PreventPaneSelectionOnFocus
	}
}
