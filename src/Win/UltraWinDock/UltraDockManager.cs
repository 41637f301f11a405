/*
 * Holds the per-instance state of a docking manager component: its appearance, caption button,
 * animation, drag and layout options, the lists of docked, floating and MDI child windows, the
 * unpinned tab areas, and static keys for its events. A static constructor reads the operating
 * system version once per process and fixes two shared flags from it. The default constructor sets
 * the starting values, validates the license and subscribes to a static color scheme event, and
 * the container constructor runs it first and then adds the component to the given container. The
 * serialization constructor sets the same starting values on its own, then overwrites them from a
 * SerializationInfo in two passes: first named properties, then per-side unpinned tab area infos.
 * The Appearances property creates its collection on first read and keeps the shared change
 * handler attached to whichever collection it currently holds.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Container component that contains docked and floating windows, and supports top, left, right and bottom docking areas.
	/// </summary>
	[Serializable]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ToolboxBitmap(typeof(UltraDockManager), "ToolboxBitmaps.CLR2.UltraDockManager.bmp")]
    [Infragistics.Shared.LocalizedDescription("LD_UltraDockManager")]
	[Infragistics.Shared.dt("DockablePanesPropertyPageTabCaption", typeof(Infragistics.Win.UltraWinDock.Design.DockablePanesPropertyPage)) ]
	[Designer(typeof(Infragistics.Win.UltraWinDock.Design.UltraDockManagerDesigner), typeof(IDesigner))]
	[DesignerSerializer(typeof(Infragistics.Win.UltraWinDock.Design.DockManagerSerializer), typeof(CodeDomSerializer))]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[DefaultProperty("DockAreas")]
	[DefaultEvent("BeforeDockChange")]
    [Infragistics.Shared.du("UltraDockManager")]
	[PropertyTab(typeof(Infragistics.Win.UltraWinDock.Design.ControlPanePropertyTab), PropertyTabScope.Document)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public partial class UltraDockManager : 
		UltraComponentControlManagerBase,
		Infragistics.Shared.IUltraLicensedComponent,		
								
		ISupportInitialize,
		ISerializable,			// for load/save layout		
		IDeserializationCallback,	// for load/save layout
		IImageListProvider,		// for scaling images		
		System.Configuration.IPersistComponentSettings		// for load/save layout
		
	{
		#region Setup & Constructor

        #region Setup

        #region Private Instance Variables

		private DockEventManager				eventManager = null;

		private System.Windows.Forms.ContainerControl hostControl	= null;
	
		private AppearancesCollection	appearances			= null;
		private DockableControlPane		activePane			= null;
		/// <summary>
		/// Both instance constructors start this at AutoHideDelayDefault (500), and the
		/// serialization constructor then replaces it if the stream has an "AutoHideDelay" entry.
		/// </summary>
		private int						autoHideDelay;

		private UIElementBorderStyle	borderStyleUnpinnedTabArea;

		private UIElementBorderStyle	borderStyleSplitterBars;

		private DockableControlPanesCollection controlPanes	= null;	
		
		private PaneSettings			defaultPaneSettings	= null;
		private GroupSettings			defaultGroupSettings	= null;

		private DragWindowStyle			dragWindowStyle;
		private ImageList				imageList			= null;

        /// <summary>
        /// Starting value of imageSizeCaption and imageSizeTab; it is a different value from
        /// DefaultResolvedImageSize (16 by 16). It is static readonly rather than const because
        /// Size is a struct, and C# only allows const for built-in types, enums and strings.
        /// </summary>
        private static readonly Size DefaultImageSize = new Size(-1, -1);
        private static readonly Size MinimumImageSize = new Size(-1, -1);
        private static readonly Size DefaultResolvedImageSize = new Size(16, 16);

		/// <summary>
		/// The field initializer and both instance constructors assign the same DefaultImageSize,
		/// so a caption size is (-1, -1) until a setter or an "ImageSizeCaption" entry in a stream
		/// changes it.
		/// </summary>
		private Size					imageSizeCaption	= UltraDockManager.DefaultImageSize;
		private Size					imageSizeTab		= UltraDockManager.DefaultImageSize;
		
		private DockAreasCollection		dockAreas		= null;
		private ScaleImage				scaleImages;
		/// <summary>
		/// Each of these flags is initialized from its constant here and assigned again in both
		/// instance constructors, so changing a default only takes the constant to be edited.
		/// </summary>
		private bool					showFloatingWindows = ShowFloatingWindowsDefault;
		private bool					showPinButton = ShowPinButtonDefault;

        /// <summary>
        /// Three-state value that starts at Default. Neither instance constructor assigns it, so
        /// only this initializer or a "ShowMenuButton" entry in a stream sets its starting value.
        /// </summary>
        private DefaultableBoolean showMenuButton = DefaultableBoolean.Default;
		
		private bool					showCloseButton = ShowCloseButtonDefault;

		/// <summary>
		/// The maximize and minimize flags are not reassigned in any constructor, so they begin at
		/// false from these initializers unless "ShowMaximizeButton" or "ShowMinimizeButton"
		/// entries replace them during deserialization.
		/// </summary>
		private bool					showMaximizeButton = ShowMaximizeButtonDefault;
		private bool					showMinimizeButton = ShowMinimizeButtonDefault;
		private bool					showToolTips = ShowToolTipsDefault;

		// Splitter bar specific members.
		//
		private AppearanceHolder		splitterBarAppearanceHolder;
		/// <summary>
		/// Starts at SplitterBarWidthDefault, which is 5.
		/// </summary>
		private int						splitterBarWidth = SplitterBarWidthDefault;
	
		// Unpinned tabs
		//
		private AppearanceHolder		unpinnedTabAreaAppearanceHolder;
		
		// Context menus
		private bool					useDefaultContextMenus;
		private DefaultableBoolean		showUnpinnedTabAreas;

		// Caption button style
		private UIElementButtonStyle	captionButtonStyle;
		private bool					hotTracking;


		/// <summary>
		/// Starts at DragWindowOpacityDefault, 0.5, in both instance constructors.
		/// </summary>
		private double					dragWindowOpacity;

		// drag color
		private static readonly Color   DragWindowColorDefault = SystemColors.Highlight;
		/// <summary>
		/// Starts from DragWindowColorDefault, which is static readonly rather than const because
		/// Color is a struct; SystemColors.Highlight is the system highlight color.
		/// </summary>
		private Color					dragWindowColor;
		
		// Track mouse & hot tracking
		//
		private DockablePaneBase		hotTrackingPane;
		private HotTrackPaneArea		hotTrackingArea;

		private CaptionButtonAlignment	captionButtonAlignment;

		private bool					showDisabledButtons;

		private int						layoutSuspendCount;

		private AnimationSpeed			animationSpeed;

		private bool					animationEnabled;

		private WindowStyle				windowStyle;
		private CaptionStyle			captionStyle;

		private System.Drawing.Color	imageTransparentColor;

		private bool allowDrop;

		private bool compressUnpinnedTabs;
		private Infragistics.Win.UltraWinTabs.TabStyle unpinnedTabStyle;

		private UnpinnedTabHoverAction unpinnedTabHoverAction;

		private DockAreaLayoutStyle layoutStyle;

		private NavigatorSettings navigatorSettings;

		private int verticalCaptionGrabHandleHeight;
        private int horizontalCaptionGrabHandleWidth;

		private DragIndicatorStyle dragIndicatorStyle;

		private bool hideFloatingPanesWhenDeactivated = false;

		#endregion Private Instance Variables
		
		#region Private methods having to do with closed / unpinned panes / flyouts

		// Keep track of tab areas.
		//
		private UnpinnedTabArea[]		tabAreas;
		
		private System.Collections.ArrayList uninitializedTabAreas;
		
		private AutoHideControl autoHideControl;

		#endregion // Private methods having to do with closed / unpinned panes / flyouts

		#region Private collections

		// List of floating and docked windows
		//
		private System.Collections.ArrayList windowDockingAreas;
		private System.Collections.ArrayList dockableWindows;
		private System.Collections.ArrayList floatingWindows;
		// Also keep track of MDI child forms.
		//
		private System.Collections.ArrayList mdiChildForms;

		private System.Collections.ArrayList unusedDockableWindows;
		private System.Collections.ArrayList unusedWindowDockingAreas;
		private System.Collections.ArrayList unusedFloatingWindows;

		#endregion // Private collections

		#region Other Varaibles

		// Store standard button images
		//
		private System.Drawing.Image[]		paneButtonImages;
		private System.IO.Stream[]		paneButtonImageStreams;

		// License related.
		//
		private Infragistics.Shared.UltraLicense license = null;
		/// <summary>
		/// Assigned only by the container constructor, which has already added this component to it
		/// whenever it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer container = null;

		// Common event handler for the PropChange events of the subobjects.
		//
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>
		/// Set once per process by the static constructor and shared by every instance.
		/// </summary>
		private static readonly bool areLayeredWindowsSupported;

		private bool initializing = false;

		/// <summary>
		/// The two versions start one apart, Int32.MinValue + 1 against Int32.MinValue, so they are
		/// unequal from the moment an instance is built. Both instance constructors assign them the
		/// same way.
		/// </summary>
		private int panesCollectionVersion;
		private int lastCheckedPanesCollectionVersion;
		private System.Collections.Specialized.HybridDictionary panesCollection;

		#endregion // Other Varaibles

		#region Misc Private Variables

		private bool isDisposing;

		private ToolTip tooltip;
		private EventHandler formDeactivateHandler;
		private EventHandler formActivateHandler;
		private EventHandler formLoadHandler;
		private DragManager dragManager;
		private bool isHostFormActive;
		private System.Windows.Forms.Form hookedHostControlForm;
		private Infragistics.Win.IGControls.IGContextMenu contextMenuManager;
		private EventHandler menuItemClickHandler;
		private bool initializingComponent;
		/// <summary>
		/// Like areLayeredWindowsSupported, set once in the static constructor and shared by all
		/// instances.
		/// </summary>
		private static readonly bool isXP;
		private UIElement lastEnteredElement;
		private bool hideFloatingWindows;
		private UIElement dragOverElement;
		private bool isLoadingFromStream;
		private bool isUnpinning;
		private bool isPinning;
		private bool isSerializing;
		private UnpinnedTabAreaInfo[] serializedUnpinnedInfo;
		private int hostControlLayoutCount;
		private IAsyncResult delayedOverlayInvalidation;
		private DockableGroupPane groupBeingUnpinned;
		private DockableControlPane unpinnedPaneToDisplay;
		private DockableGroupPane groupBeingPinned;
		private DockableControlPane pinnedPaneToDisplay;
		private bool saveSettings;
		private string settingsKey;
		private UltraDockManager.UltraDockManagerApplicationSettings settings;
		private SaveSettingsFormat saveSettingsFormat;
		private bool isRemovingUnreferencedDockAreas;
		private bool isTogglingMdiChildState;
		/// <summary>
		/// Starts at DateTime.MinValue, so any real timestamp recorded later compares as later than
		/// it.
		/// </summary>
		private DateTime timeOfPrevBeginInit;
		private bool isShowingNavigator;
		private bool messageFilterActive;
		private NavigatorForm navigatorForm;
		private DockableGroupPane activeGroupBeingClosed;
		private System.Collections.ArrayList iconImagesAndStreamsList;
		private bool isActivatingPane;
		private int isInViewEventsSuspendedCount;
		private bool preventPaneSelectionOnFocus;
		private System.Collections.Generic.List<MdiChildFormBase> childFormsToShow;
		private System.Windows.Forms.Form hookedMdiParent;
		/// <summary>
		/// A 16 by 16 size kept apart from DefaultResolvedImageSize, which has the same value.
		/// Unlike the private defaults, it is internal, so other types in the assembly can read it.
		/// </summary>
		internal static readonly Size DefaultImageSizeCaption = new Size(16, 16);
		private bool isResuming;
		private UIElement elementFromPoint;
		private bool isUnhooking;
		private bool isUnhookingDuringDispose;
		private bool isCheckingActivePane;
		private ControlParentManager parentManager;
		private System.Windows.Forms.Form hookedHostFormParent;
		private int validateChildrenCount;
		private System.Collections.Generic.List<DockControlBase> validateChildrenList;

		// Event keys
		//
		private static readonly object EventAfterDockChange = new object();
		/// <summary>
		/// Each event key is a separate object instance, so under reference equality it matches
		/// only itself. Because the keys are static, all instances share one set of keys, and only
		/// the field name tells them apart.
		/// </summary>
		private static readonly object EventAfterPaneButtonClick = new object();
		private static readonly object EventAfterSplitterDrag = new object();
		private static readonly object EventBeforeDockChange = new object();
		private static readonly object EventBeforeDockChangeStart = new object();
		private static readonly object EventBeforePaneButtonClick = new object();
		private static readonly object EventBeforeSplitterDrag = new object();
		private static readonly object EventDoubleClickSplitterBar = new object();
		private static readonly object EventInitializePane = new object();
		private static readonly object EventPaneActivate = new object();
		private static readonly object EventPaneDeactivate = new object();
		private static readonly object EventBeforeToggleDockState = new object();
		private static readonly object EventAfterToggleDockState = new object();
		private static readonly object EventBeforeShowFlyout = new object();
		private static readonly object EventAfterHideFlyout = new object();
		private static readonly object EventBeforeNavigatorDisplayed = new object();
		private static readonly object EventInitializeNavigatorItem = new object();
		private static readonly object EventInitializeNavigatorItemDescription = new object();
		private static readonly object EventAfterNavigatorClosed = new object();
		private static readonly object EventPaneDisplayed = new object();
		private static readonly object EventPaneHidden = new object();

		private bool initializingCollections;
		private bool loadingBaseClassSettings;
		private System.Collections.ArrayList inheritedPaneIds;
		private System.IO.MemoryStream msDockManager;
		private IAsyncResult checkDragDropInvoke;

		#endregion // Misc Private Variables

		/// <summary>
		/// Runs once, before the type is first used, to fix isXP and areLayeredWindowsSupported for
		/// the whole process.
		/// </summary>
		static UltraDockManager()
		{
			// Determine the OS capabilities.
			//
			System.OperatingSystem os = System.Environment.OSVersion;

			// Anything that is not the NT platform, or is NT with a major version of 4 or less,
			// clears both flags and returns without querying layered window support. For example,
			// NT 4.0 takes this branch.
			if ( os.Platform != System.PlatformID.Win32NT || os.Version.Major <= 4 )
			{
				areLayeredWindowsSupported = false;
				isXP = false;
				return;
			}

			// True for major 6 or above, or for 5.1 and above within major 5. For example, 5.0
			// gives false, while 5.1 and 6.0 give true.
			isXP = os.Version.Major > 5 || ( os.Version.Major == 5 && os.Version.Minor >= 1 );

			// If the OSFeature query throws for any reason, the catch-all sets the flag to false
			// instead of letting the static constructor fail, which would leave the type unusable.
			try
			{
				areLayeredWindowsSupported = OSFeature.Feature.IsPresent( OSFeature.LayeredWindows );
			}
			catch
			{
				areLayeredWindowsSupported = false;
			}
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public UltraDockManager() : base( )
		{
			// Several of these fields already have the same values from their initializers. The
			// assignments here keep this constructor and the serialization constructor in step,
			// since that constructor repeats the same list.
			this.autoHideDelay								= AutoHideDelayDefault;
			this.imageSizeCaption							= DefaultImageSize;
	
			this.imageSizeTab								= DefaultImageSize;
			this.scaleImages								= UltraDockManager.ScaleImagesDefault;

			this.showFloatingWindows						= ShowFloatingWindowsDefault;
			this.showPinButton								= ShowPinButtonDefault;
			this.showCloseButton							= ShowCloseButtonDefault;
			this.showToolTips								= ShowToolTipsDefault;

			this.splitterBarWidth							= SplitterBarWidthDefault;
			this.useDefaultContextMenus						= UltraDockManager.UseDefaultContextMenusDefault;
			this.hotTracking								= UltraDockManager.HotTrackingDefault;
			
			this.dragWindowOpacity							= UltraDockManager.DragWindowOpacityDefault;
			this.dragWindowColor							= DragWindowColorDefault;

			this.showDisabledButtons						= UltraDockManager.ShowDisabledButtonsDefault;

			this.animationSpeed								= UltraDockManager.AnimationSpeedDefault;
			this.animationEnabled							= UltraDockManager.AnimationEnabledDefault;

			this.imageTransparentColor						= Color.Transparent;

			this.allowDrop									= UltraDockManager.AllowDropDefault;
			
			this.compressUnpinnedTabs						= UltraDockManager.CompressUnpinnedTabsDefault;

			// One slot per tab area side. The serialization constructor sizes
			// serializedUnpinnedInfo to 4 as well and indexes it by the side cast to int.
			this.tabAreas									= new UnpinnedTabArea[ 4 ];

			this.panesCollectionVersion						= Int32.MinValue + 1;
			this.lastCheckedPanesCollectionVersion			= Int32.MinValue;

			// The settings key starts out empty here and in the serialization constructor.
			this.settingsKey								= "";

			this.timeOfPrevBeginInit = DateTime.MinValue;

			// License must get verified in all constructors so use the LicenseManager.Validate
			// to check if the design-time is creating the instance.
			//
			try
			{
				// LicenseManager.Validate throws a LicenseException when no valid license is
				// granted, and that exception ends construction. The 'as' cast leaves license null
				// if the returned license is of another type. A FileNotFoundException is
				// swallowed, so construction goes on with license still null.
				this.license = LicenseManager.Validate( typeof( UltraDockManager ), this ) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// Subscribe to the color scheme changed event.
			//
			Office2007ColorTable.ColorSchemeChanged += new EventHandler( this.OnOffice2007ColorSchemeChanged );
		}

		/// <summary>
		/// UltraDockManager constructor.
		/// </summary>
		/// <param name="container">Container for the component.</param>
		public UltraDockManager( System.ComponentModel.IContainer container ) : this()
		{
			// The container is stored and added to only after this() has run, so the component is
			// fully set up and licensed before the container sees it.
			this.container = container;

			// A null container is allowed; the component then is simply not added to any
			// container.
			if ( null != this.container )
				this.container.Add( this );
		}

        /// <summary>
        /// Called by the .NET framework during deserialization.
        /// </summary>
        /// <param name="info">SerializationInfo object.</param>
        /// <param name="context">StreamingContext object.</param>
        protected UltraDockManager( SerializationInfo info, StreamingContext context )
        {
            // Initialize some member variables
            //
            // ----------------------------------------------------------------
            this.autoHideDelay = AutoHideDelayDefault;
            // This constructor does not chain to this(), so it repeats the default constructor's
            // starting values; any property missing from the stream keeps the value set here.
            // Because it does not chain, it also does no license validation, makes no color scheme
            // subscription and stores no container.
            this.imageSizeCaption       = DefaultImageSize;
            this.imageSizeTab = DefaultImageSize;
            this.scaleImages = UltraDockManager.ScaleImagesDefault;

            this.showFloatingWindows    = ShowFloatingWindowsDefault;
            this.showPinButton = ShowPinButtonDefault;
            this.showCloseButton        = ShowCloseButtonDefault;
            this.showToolTips = ShowToolTipsDefault;

            this.splitterBarWidth = SplitterBarWidthDefault;
            this.useDefaultContextMenus = UltraDockManager.UseDefaultContextMenusDefault;
            this.hotTracking = UltraDockManager.HotTrackingDefault;

            this.dragWindowOpacity = UltraDockManager.DragWindowOpacityDefault;
            this.dragWindowColor = DragWindowColorDefault;

            this.showDisabledButtons = UltraDockManager.ShowDisabledButtonsDefault;

            this.animationSpeed = UltraDockManager.AnimationSpeedDefault;
            this.animationEnabled = UltraDockManager.AnimationEnabledDefault;

            this.imageTransparentColor = Color.Transparent;

            this.allowDrop = UltraDockManager.AllowDropDefault;

            this.compressUnpinnedTabs = UltraDockManager.CompressUnpinnedTabsDefault;

            // Four slots, one per side, matching the default constructor.
            this.tabAreas = new UnpinnedTabArea[4];

            // Same one-apart start as in the default constructor, so the two versions are unequal
            // right after deserialization too.
            this.panesCollectionVersion
                                      = Int32.MinValue + 1;
            this.lastCheckedPanesCollectionVersion = Int32.MinValue;

            this.settingsKey = "";

            this.timeOfPrevBeginInit = DateTime.MinValue;
            // ----------------------------------------------------------------

            // Deserialize the stream and initialize the corresponding member variables
            //
            SerializationInfoEnumerator e = info.GetEnumerator();

            // Entries are visited in the order they were stored. When two entries set the same
            // property, for example "FlatMode" and "UseFlatMode", the later one wins.
            while (e.MoveNext())
            { 
                SerializationEntry currentEntry = e.Current;

                // Entries are matched by exact, case-sensitive name. Names not listed fall to the
                // default case and are ignored, including the "UnpinnedTabInfo" entries, which the
                // second pass handles.
                switch (currentEntry.Name)
                {
                    case "Appearances":
                        // Each case casts the returned object straight to the field's type, so an
                        // entry whose stored value cannot be converted to that type throws an
                        // invalid cast and stops deserialization.
                        appearances = (AppearancesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(AppearancesCollection), appearances);
                        break;
                    case "AutoHideDelay":
                        autoHideDelay = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(int), autoHideDelay);
                        break;
                    case "BorderStyleSplitterBars":
                        borderStyleSplitterBars = (UIElementBorderStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(UIElementBorderStyle), borderStyleSplitterBars);
                        break;
                    case "BorderStyleUnpinnedTabArea":
                        borderStyleUnpinnedTabArea = (UIElementBorderStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(UIElementBorderStyle), borderStyleUnpinnedTabArea);
                        break;
                    case "ControlPanes":
                        controlPanes = (DockableControlPanesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(DockableControlPanesCollection), controlPanes);
                        break;
                    case "DefaultGroupSettings":
                        defaultGroupSettings = (GroupSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(GroupSettings), defaultGroupSettings);
                        break;
                    case "DefaultPaneSettings":
                        defaultPaneSettings = (PaneSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(PaneSettings), defaultPaneSettings);
                        break;
                    case "DragWindowStyle":
                        dragWindowStyle = (DragWindowStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(DragWindowStyle), dragWindowStyle);
                        break;
                    case "Cursor":
                        // Cursor is assigned through the property rather than a field, so whatever
                        // the Cursor setter does also runs during deserialization.
                        this.Cursor = (System.Windows.Forms.Cursor)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(System.Windows.Forms.Cursor), this.Cursor);
                        break;
                    case "DockAreas":
                        dockAreas = (DockAreasCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(DockAreasCollection), dockAreas);
                        break;
                    case "ImageSizeCaption":
                        imageSizeCaption = (Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(Size), imageSizeCaption);
                        break;
                    case "ImageSizeTab":
                        imageSizeTab = (Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(Size), imageSizeTab);
                        break;
                    case "ScaleImages":
                        scaleImages = (ScaleImage)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(ScaleImage), scaleImages);
                        break;
                    case "ShowCloseButton":
                        showCloseButton = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), showCloseButton);
                        break;
                    case "ShowFloatingWindows":
                        showFloatingWindows = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), showFloatingWindows);
                        break;
                    case "ShowMaximizeButton":
                        showMaximizeButton = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), showMaximizeButton);
                        break;
                    case "ShowMinimizeButton":
                        showMinimizeButton = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), showMinimizeButton);
                        break;
                    case "ShowPinButton":
                        showPinButton = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), showPinButton);
                        break;
                    case "ShowToolTips":
                        showToolTips = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), showToolTips);
                        break;
                    case "SplitterBarAppearance":
                        splitterBarAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(AppearanceHolder), splitterBarAppearanceHolder);
                        break;
                    case "UnpinnedTabAreaAppearance":
                        unpinnedTabAreaAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(AppearanceHolder), unpinnedTabAreaAppearanceHolder);
                        break;
                    case "SplitterBarWidth":
                        splitterBarWidth = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(int), splitterBarWidth);
                        break;
                    case "UseDefaultContextMenus":
                        useDefaultContextMenus = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), useDefaultContextMenus);
                        break;
                    case "ShowUnpinnedTabAreas":
                        showUnpinnedTabAreas = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(DefaultableBoolean), showUnpinnedTabAreas);
                        break;
                    case "CaptionButtonStyle":
                        captionButtonStyle = (UIElementButtonStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(UIElementButtonStyle), captionButtonStyle);
                        break;
                    case "HotTracking":
                        hotTracking = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), hotTracking);
                        break;
                    case "DragWindowColor":
                        dragWindowColor = (Color)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(Color), dragWindowColor);
                        break;
                    case "DragWindowOpacity":
                        dragWindowOpacity = (double)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(double), dragWindowOpacity);
                        break;
                    case "CaptionButtonAlignment":
                        captionButtonAlignment = (CaptionButtonAlignment)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(CaptionButtonAlignment), captionButtonAlignment);
                        break;
                    case "ShowDisabledButtons":
                        showDisabledButtons = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), showDisabledButtons);
                        break;
                    case "AnimationEnabled":
                        animationEnabled = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), animationEnabled);
                        break;
                    case "AnimationSpeed":
                        animationSpeed = (AnimationSpeed)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(AnimationSpeed), animationSpeed);
                        break;
                    case "WindowStyle":
                        windowStyle = (WindowStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(WindowStyle), windowStyle);
                        break;
                    case "CaptionStyle":
                        captionStyle = (CaptionStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(CaptionStyle), captionStyle);
                        break;
                    case "ImageTransparentColor":
                        imageTransparentColor = (Color)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(Color), imageTransparentColor);
                        break;
                    case "AllowDrop":
                        allowDrop = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), allowDrop);
                        break;
                    case "SupportThemes":
                        // An older boolean entry mapped onto the three-state UseOsThemes: true
                        // becomes Default and false becomes False. For example, a stored false
                        // turns OS themes off explicitly, while a stored true leaves the choice to
                        // the default.
                        UseOsThemes = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( currentEntry, typeof(bool), true )
                            ? DefaultableBoolean.Default : DefaultableBoolean.False;
                        break;
                    case "UseOsThemes":
                        // If both "SupportThemes" and "UseOsThemes" are present, whichever comes
                        // later in the stream decides UseOsThemes.
                        UseOsThemes = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(DefaultableBoolean), this.UseOsThemes);
                        break;
                    case "AlphaBlendEnabled":
						// An older boolean mapped onto AlphaBlendMode: true becomes Optimized and
						// false becomes Disabled. An "AlphaBlendMode" entry later in the stream
						// overrides it.
						this.AlphaBlendMode = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( currentEntry, typeof( bool ), true )
                            ? AlphaBlendMode.Optimized : AlphaBlendMode.Disabled;
						break;
					case "FlatMode":
						// An older boolean mapped onto UseFlatMode: true becomes True, but false
						// becomes Default rather than False. So a stored false leaves the setting
						// defaultable instead of turning flat mode off.
						this.UseFlatMode = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), false)
							? DefaultableBoolean.True : DefaultableBoolean.Default;
						break;
					case "UseFlatMode":
						UseFlatMode = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(DefaultableBoolean), this.UseFlatMode);
						break;
					case "AlphaBlendMode":
						this.AlphaBlendMode = (AlphaBlendMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(AlphaBlendMode), this.AlphaBlendMode);
						break;
                    case "CompressUnpinnedTabs":
                        compressUnpinnedTabs = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), compressUnpinnedTabs);
                        break;
                    case "UnpinnedTabStyle":
                        unpinnedTabStyle = (Infragistics.Win.UltraWinTabs.TabStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(Infragistics.Win.UltraWinTabs.TabStyle), unpinnedTabStyle);
                        break;
                    case "UnpinnedTabHoverAction":
                        unpinnedTabHoverAction = (UnpinnedTabHoverAction)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(UnpinnedTabHoverAction), unpinnedTabHoverAction);
                        break;
                    case "LayoutStyle":
                        // This reads the current value through the LayoutStyle property rather
                        // than the layoutStyle field. The property getter is not shown here, so
                        // that value may differ from the raw field.
                        layoutStyle = (DockAreaLayoutStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(DockAreaLayoutStyle), this.LayoutStyle);
                        break;                    
                    case "ShowMenuButton":
                        // Restores the three-state menu button setting, which neither instance
                        // constructor assigns.
                        this.showMenuButton = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(DefaultableBoolean), this.showMenuButton);
                        break;
                    case "NavigatorSettings":
                        navigatorSettings = (NavigatorSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(NavigatorSettings), navigatorSettings);
                        break;
                    case "VerticalCaptionGrabHandleHeight":
                        verticalCaptionGrabHandleHeight = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(int), verticalCaptionGrabHandleHeight);
                        break;
                    case "HorizontalCaptionGrabHandleWidth":
                        this.horizontalCaptionGrabHandleWidth = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(int), this.horizontalCaptionGrabHandleWidth);
                        break;
                    case "DragIndicatorStyle":
                        dragIndicatorStyle = (DragIndicatorStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(DragIndicatorStyle), dragIndicatorStyle);
                        break;
                    case "HideFloatingPanesWhenDeactivated":
						// Restores the floating-pane hide option. Without this entry it keeps its
						// field initializer value of false.
						this.hideFloatingPanesWhenDeactivated = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(bool), 
							hideFloatingPanesWhenDeactivated);
                        break;
                    // Unknown or newer entry names are skipped, so a stream with extra entries
                    // still deserializes the properties it has.
                    default:
                        break;
                }
			}

			// Now deserialize all the unpinned tab infos.
			//
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

			// A second enumerator is needed because the first one has already reached the end.
			// Reading the tab infos in their own pass means they are gathered after every named
			// property, wherever they sit in the stream.
			while ( enumerator.MoveNext() )
			{ 
				SerializationEntry currentEntry = enumerator.Current;
				// Matches any name that begins with "UnpinnedTabInfo", whatever follows the
				// prefix. The null check keeps StartsWith from being called on a null name.
				if ( null != currentEntry.Name && currentEntry.Name.StartsWith( "UnpinnedTabInfo" ) )
				{
					// The 'as' cast yields null for an entry that is not an UnpinnedTabAreaInfo,
					// and such an entry is then skipped.
					UnpinnedTabAreaInfo info1 = Infragistics.Shared.Serialization.Utils.DeserializeProperty(currentEntry, typeof(UnpinnedTabAreaInfo), null) as UnpinnedTabAreaInfo;
					if ( null != info1 )
					{
                        // The array is created only when a valid info is found, so it stays null
                        // if the stream has none.
                        if (this.serializedUnpinnedInfo == null)
							this.serializedUnpinnedInfo = new UnpinnedTabAreaInfo[4];
						// The side cast to int must be 0 to 3, or an IndexOutOfRangeException ends
						// deserialization. Two infos for the same side leave only the one read
						// later.
						this.serializedUnpinnedInfo[(int)info1.TabAreaSide] = info1;
					}
				}
			}
		}

        #endregion // Setup

        #region Properties

        #region Appearances

        /// <summary>
        /// Used to access appearances of elements in dock areas. If not set, default 
        /// appearances are used.
        /// </summary>
        ///
        /// <remarks>
        /// <P class="body">The Appearances property is used to access the Appearance object for elements in 
        /// the control e.g. the caption element, pin button element, close button element etc. of all the dockable 
        /// windows or a specific region of the control like the tab region to control the border style, font, 
        /// background, border color, foreground color etc.</P>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
        [Infragistics.Shared.LocalizedDescription("LD_UltraDockManager_P_Appearances")]
        public AppearancesCollection Appearances
        {
            // Lazily creates the collection, so reading the property never returns null, even
            // right after it was set to null.
            get
            {
                if (null == this.appearances)
                {
                    // Pass in this reference to image list provider so the appearances
                    // collection can get the image scaler from the image list provider.
                    //
                    this.appearances = new AppearancesCollection((IImageListProvider)this);

                    // The shared change handler is attached at creation, so changes inside the
                    // collection reach this manager. Creating the collection here raises no
                    // NotifyPropChange.
                    this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.appearances;
            }

            set
            {
                // Assigning the same reference does nothing and raises no change notification.
                if (value != this.appearances)
                {
                    // The handler is detached from the old collection first, so later edits to it
                    // no longer reach this manager.
                    if (null != this.appearances)
                        this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.appearances = value;

                    if (null != this.appearances)
                        this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    // The notification is raised only after the new collection is stored and
                    // hooked, so any listener that reads Appearances sees the new value.
                    this.NotifyPropChange(PropertyIds.Appearances);
                }
            }
        }

        #endregion // Appearances

        #endregion // Properties
		#endregion // Setup & Constructor

		#region Constants

		/// <summary>
		/// Compile-time default values; the instance constructors copy several of them into fields.
		/// The unit of the auto-hide delay is not stated here.
		/// </summary>
		private const int				AutoHideDelayDefault				= 500;
		private const UIElementBorderStyle BorderStyleUnpinnedTabAreaDefault = UIElementBorderStyle.None;
		private const UIElementBorderStyle BorderStyleSplitterBarsDefault	= UIElementBorderStyle.None;
		private const DragWindowStyle	DragWindowStyleDefault				= DragWindowStyle.Outline;
		
		
		/// <summary>
		/// Used in both instance constructors for scaleImages, so images are scaled only when
		/// needed unless a setting or a stream changes it.
		/// </summary>
		private const ScaleImage		ScaleImagesDefault					= Infragistics.Win.ScaleImage.OnlyWhenNeeded;
		private const bool				ShowFloatingWindowsDefault			= true;
		private const bool				ShowPinButtonDefault				= true;
		private const bool				ShowCloseButtonDefault				= true;
		private const bool				ShowMaximizeButtonDefault			= false;
		private const bool				ShowMinimizeButtonDefault			= false;
		private const bool				ShowToolTipsDefault					= true;
		/// <summary>
		/// The splitter bar width both instance constructors start with.
		/// </summary>
		private const int				SplitterBarWidthDefault				= 5;
		private const bool				UseDefaultContextMenusDefault		= true;
		private const bool				HotTrackingDefault					= true;
		/// <summary>
		/// The drag window opacity both instance constructors start with, halfway between 0 and 1.
		/// </summary>
		private const double			DragWindowOpacityDefault			= 0.5;

		private const CaptionButtonAlignment CaptionButtonAlignmentDefault	= CaptionButtonAlignment.Far;

		private const bool				ShowDisabledButtonsDefault			= true;
		private const AnimationSpeed	AnimationSpeedDefault				= Infragistics.Win.UltraWinDock.AnimationSpeed.StandardSpeed;
		private const bool				AnimationEnabledDefault				= true;

		private const WindowStyle		WindowStyleDefault					= WindowStyle.Default;

		private const bool				AllowDropDefault					= true;

		private const bool				CompressUnpinnedTabsDefault			= true;

		private const UnpinnedTabHoverAction UnpinnedTabHoverActionDefault	= UnpinnedTabHoverAction.Flyout;

		private const DockAreaLayoutStyle LayoutStyleDefault				= DockAreaLayoutStyle.Standard;

		/// <summary>
		/// Same value as the hideFloatingPanesWhenDeactivated field initializer, false.
		/// </summary>
		private const bool				DefaultHideFloatingPanesWhenDeactivated = false;

		#endregion End Constants

		#region const data

		/// <summary>
		/// verticalCaptionGrabHandleHeight and horizontalCaptionGrabHandleWidth have no initializer
		/// and are not set by either instance constructor, so they start at 0, equal to this
		/// constant, until a setting or a stream entry changes them.
		/// </summary>
		internal const int UnsetGrabHandleExtent = 0;

		#endregion // const data
	}

}//end namespace
