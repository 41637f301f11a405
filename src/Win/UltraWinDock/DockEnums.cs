namespace Infragistics.Win.UltraWinDock
{
	// The dock manager's own enumerations, written from their users in this folder.

	/// <summary>The location of a pane's dock area.</summary>
	public enum DockedLocation
	{
		Floating,
		DockedFloating = Floating,
		DockedLeft,
		DockedRight,
		DockedTop,
		DockedBottom,
	}

	/// <summary>How a group pane arranges its child panes.</summary>
	public enum ChildPaneStyle
	{
		HorizontalSplit,
		VerticalSplit,
		TabGroup,
		SlidingGroup,
	}

	/// <summary>Whether a pane is docked or floating.</summary>
	public enum DockedState
	{
		Docked,
		Floating,
		Normal,
	}

	/// <summary>A side of the host control.</summary>
	public enum DockedSide
	{
		Left,
		Right,
		Top,
		Bottom,
	}

	/// <summary>The look of the dock manager's windows.</summary>
	public enum WindowStyle
	{
		Default,
		Windows,
		VisualStudio,
		VSNet,
		VC6,
		OfficeXP,
		Office2003,
		Office2007,
		VisualStudio2005,
		VisualStudio2008,
		Window7,
		TypeGuide,
		ExplorerBar,
		Dialog,
		SimpleDialog,
	}

	/// <summary>The look of pane captions.</summary>
	public enum CaptionStyle
	{
		Default,
		Windows,
		VSNet,
		VC6,
		Office2003,
		Office2007,
		VisualStudio2005,
		VisualStudio2008,
	}

	/// <summary>A caption button of a pane.</summary>
	public enum PaneButton
	{
		Close,
		Pin,
		Maximize,
		Minimize,
		Menu,
	}

	/// <summary>The image slot of a caption button.</summary>
	public enum PaneButtonImage
	{
		Close,
		Pin,
		Unpin,
		Maximize,
		Minimize,
		Restore,
		Menu,
		VCClose,
		VCExpandUp,
		VCExpandDown,
		VCExpandLeft,
		VCExpandRight,
	}

	/// <summary>The part of a pane that is hot tracked.</summary>
	public enum HotTrackPaneArea
	{
		None,
		Caption,
		Tab,
		SlidingGroup,
	}

	/// <summary>How the dock areas are laid out in the host.</summary>
	public enum DockAreaLayoutStyle
	{
		Standard,
		None,
	}

	/// <summary>Groups of the dock manager's events.</summary>
	public enum DockManagerEventGroups
	{
		AllEvents,
		BeforeEvents,
		AfterEvents,
	}

	/// <summary>The docking indicators shown while a pane is dragged.</summary>
	public enum DragIndicatorStyle
	{
		Default,
		VisualStudio2005,
		VisualStudio2008Vista,
		VisualStudio2008XP,
		SafariInspired,
	}

	/// <summary>The window shown while a pane is dragged.</summary>
	public enum DragWindowStyle
	{
		Outline,
		OutlineWithIndicators,
		OutlineWithDefaultIndicators,
		LayeredWindowWithIndicators,
	}

	/// <summary>Where the caption buttons sit.</summary>
	public enum CaptionButtonAlignment
	{
		Far,
		Near,
		Right,
	}

	/// <summary>The grab handle drawn in a caption.</summary>
	public enum CaptionGrabHandleStyle
	{
		Default,
		None,
		NoGlyph,
		Office2003,
	}

	/// <summary>What the close button of a tab group closes.</summary>
	public enum CloseButtonBehavior
	{
		Default,
		CloseActiveTab,
		CloseTabGroup,
	}

	/// <summary>What a double click on a caption does.</summary>
	public enum PaneDoubleClickAction
	{
		Default,
		None,
		ToggleDockedState,
	}

	/// <summary>What the pin button of a tab group pins.</summary>
	public enum PinButtonBehavior
	{
		Default,
		PinTabGroup,
	}

	/// <summary>The format the layout is saved in.</summary>
	public enum SaveSettingsFormat
	{
		Binary,
		Xml,
	}

	/// <summary>What hovering over an unpinned tab does.</summary>
	public enum UnpinnedTabHoverAction
	{
		Flyout,
		None,
	}

	/// <summary>A text in the navigator's description area.</summary>
	public enum NavigatorDescriptionType
	{
		Header,
		Body,
		Body2,
	}

	/// <summary>The state of the auto-hide flyout.</summary>
	public enum FlyoutState
	{
		Hidden,
		Opening,
		OpeningMouseHover,
		Displayed,
		DisplayedPotentialHide,
		Closing,
		ForceClosing,
	}

	/// <summary>Where the navigator shows an item's description.</summary>
	public enum NavigatorItemDescriptionLocation
	{
		Default,
		None,
		BelowList,
		BelowLists,
		HeaderAndFooter,
	}

	/// <summary>The look of the navigator.</summary>
	public enum NavigatorStyle
	{
		Default,
		Dialog,
		SystemFlat,
		VisualStudio2003,
		VisualStudio2005,
		VisualStudio2008,
		VisualStudio2008Blue,
		VisualStudio2008Vista,
		VisualStudio2008XP,
		VSNetTaskList,
		VSNetTaskListXP,
	}

	/// <summary>A position relative to another pane.</summary>
	public enum PanePosition
	{
		First,
		Last,
		Next,
		Previous,
		Contains,
	}

	/// <summary>The kind of a designer transaction.</summary>
	public enum TransactionType
	{
		None,
		DockControls,
		UndockControls,
		DragPanes,
		SplitterDrag,
		ToggleState,
		ClearCollection,
	}

	/// <summary>Which controls ValidateChildren validates.</summary>
	public enum ValidationSource
	{
		AllDockAreas,
		HostControl,
	}

	/// <summary>The location of a caption or of tabs.</summary>
	public enum Location
	{
		Default,
		Top,
		Bottom,
		Left,
		Right,
		OutsideTop,
		OutsideBottom,
		OutsideLeft,
		OutsideRight,
	}

	/// <summary>An orientation that can be left to its default.</summary>
	public enum DefaultableOrientation
	{
		Default,
		Horizontal,
		Vertical,
	}

	/// <summary>The groups of properties copied by InitializeFrom.</summary>
	[System.Flags]
	public enum PropertyCategories
	{
		None=0,
		General=1,
		Settings=2,
		GroupSettings=4,
		DefaultPaneSettings=8,
		All=15,
	}

	/// <summary>A step of a drag and drop.</summary>
	public enum DragDropAction
	{
		DragEnter,
		DragOver,
		DragLeave,
		DragDrop,
		UpdateUI,
		Reset,
	}

	/// <summary>Identifies the dock manager's events (the values run from 0 without gaps).</summary>
	public enum DockManagerEventIds
	{
		AfterAreaPositioned,
		AfterDockChange,
		AfterHideFlyout,
		AfterMaximizedElementInFlatModeContainerChanged,
		AfterNavigatorClosed,
		AfterPaneButtonClick,
		AfterPaneCollectionChanged,
		AfterPaneZoomCanceled,
		AfterPin,
		AfterSplitterDrag,
		AfterToggleDockState,
		BeforeAreaPositioned,
		BeforeDockChange,
		BeforeDockChangeStart,
		BeforeMaximizedElementInFlatModeContainerChanged,
		BeforeNavigatorDisplayed,
		BeforePaneButtonClick,
		BeforePaneZoomShow,
		BeforePanesCollectionChanged,
		BeforePin,
		BeforeShowFlyout,
		BeforeSplitterDrag,
		BeforeToggleDockState,
		DoubleClickSplitterBar,
		InitializeNavigatorItem,
		InitializeNavigatorItemDescription,
		InitializePane,
		MouseEnterElement,
		MouseLeaveElement,
		PaneActivate,
		PaneDeactivate,
		PaneDisplayed,
		PaneHidden,
	}

	/// <summary>Identifies the dock manager's properties in property change notifications.</summary>
	public enum PropertyIds
	{
		ActiveCaptionAppearance,
		ActivePaneAppearance,
		ActiveSlidingGroupAppearance,
		ActiveTabAppearance,
		AllowClose,
		AllowDockAsTab,
		AllowDockBottom,
		AllowDockLeft,
		AllowDockRight,
		AllowDockTop,
		AllowDragging,
		AllowDrop,
		AllowFloating,
		AllowMaximize,
		AllowMinimize,
		AllowPin,
		AllowResize,
		Ancestor,
		AnimationEnabled,
		AnimationSpeed,
		Appearance,
		Appearances,
		AutoHideDelay,
		BorderStyleCaption,
		BorderStylePane,
		BorderStyleSplitterBars,
		BorderStyleUnpinnedTabArea,
		CanDisplayAsMdiChild,
		CaptionAppearance,
		CaptionButtonAlignment,
		CaptionButtonStyle,
		CaptionLocation,
		CaptionStyle,
		CaptionVisibleInCollection,
		ChildPaneStyle,
		CloseButtonBehavior,
		Closed,
		Collapsed,
		CompressUnpinnedTabs,
		Control,
		ControlPanes,
		DefaultGroupSettings,
		DefaultPaneSettings,
		DisplayStyle,
		DockAreas,
		DoubleClickAction,
		DragIndicatorStyle,
		DragWindowColor,
		DragWindowOpacity,
		DragWindowStyle,
		FloatingLocation,
		FlyoutSize,
		GrabHandleStyle,
		GroupSettings,
		HideFloatingPanesWhenDeactivated,
		HorizontalCaptionGrabHandleAppearance,
		HorizontalCaptionGrabHandleWidth,
		HotTracking,
		HotTrackingCaptionAppearance,
		HotTrackingSlidingGroupAppearance,
		HotTrackingTabAppearance,
		ImageList,
		ImageSizeCaption,
		ImageSizeTab,
		ImageTransparentColor,
		Indent,
		IsMdiChild,
		LayoutStyle,
		Maximized,
		MaximumSize,
		MdiChildIcon,
		Minimized,
		MinimizedResolved,
		MinimumSize,
		NavigatorAppearance,
		NavigatorEnabled,
		NavigatorFooterAreaAppearance,
		NavigatorHeaderAreaAppearance,
		NavigatorHotTrackedItemAreaAppearance,
		NavigatorIsItemIconVisibleInHeader,
		NavigatorIsPreviewVisible,
		NavigatorItemAppearance,
		NavigatorItemDescriptionAreaAppearance,
		NavigatorItemDescriptionBodyAppearance,
		NavigatorItemDescriptionHeaderAppearance,
		NavigatorItemDescriptionLocation,
		NavigatorListHeaderAppearance,
		NavigatorMaxItemsPerColumn,
		NavigatorMdiListCaption,
		NavigatorMdiListMaxColumns,
		NavigatorPaneListCaption,
		NavigatorPaneListMaxColumns,
		NavigatorSelectedItemAppearance,
		NavigatorSettings,
		NavigatorShowDescriptionArea,
		NavigatorStyle,
		PaddingBottom,
		PaddingLeft,
		PaddingRight,
		PaddingTop,
		PaneAppearance,
		Panes,
		PinButtonBehavior,
		Pinned,
		ResizingEnabled,
		ScaleImages,
		ScrollBarLook,
		SelectedSlidingGroupAppearance,
		SelectedTabAppearance,
		Settings,
		ShowAutoHideButton,
		ShowCaption,
		ShowCloseButton,
		ShowDisabledButtons,
		ShowFloatingWindows,
		ShowMaximizeButton,
		ShowMenuButton,
		ShowMinimizeButton,
		ShowPaneNavigationDropDown,
		ShowPinButton,
		ShowToolTips,
		ShowTooltips,
		ShowUnpinnedTabAreas,
		Size,
		SlidingGroupAppearance,
		SlidingGroupButtonStyle,
		SlidingGroupOrientation,
		SplitterBarAppearance,
		SplitterBarWidth,
		TabAppearance,
		TabAreaAppearance,
		TabLocation,
		TabSizing,
		TabStyle,
		TabViewStyle,
		TabWidth,
		Text,
		TextTab,
		ToolTipCaption,
		ToolTipTab,
		UnpinnedTabAreaAppearance,
		UnpinnedTabHoverAction,
		UnpinnedTabStyle,
		UseDefaultContextMenus,
		VerticalCaptionGrabHandleAppearance,
		VerticalCaptionGrabHandleHeight,
		WindowStyle,
	}
}
