namespace Infragistics.Win.Printing
{
	using System;
	using System.Drawing.Drawing2D;
	using System.Runtime.InteropServices;

	#region ZoomMode enum
	/// <summary>
	/// Determines how Zoom is used.
	/// </summary>
	[ComVisible(true)]
	public enum ZoomMode
	{
		/// <summary>
		/// Zoom is determined by Zoom property. 
		/// </summary>
		Standard,
		/// <summary>
		/// Zoom is set to maximum zoom where only one page is wide. Click and drag your mouse to scroll within page
		/// and flow to next page. You can also use "snapshot" mouse action.
		/// In autoflow, Zoom is not useable.
		/// </summary>
		AutoFlow,
		/// <summary>
		/// Zoom is set to page width. Width excludes left&amp;right page margins.
		/// </summary>
		PageWidth,
		/// <summary>
		/// Zoom is set to whole page. Width excludes left&amp;right page margins and
		/// height excludes top&amp;bottom page margins.
		/// </summary>
		MarginsWidth,
		/// <summary>
		/// Zoom is set to whole page. Width includes left&amp;right page margins and
		/// height includes top&amp;bottom page margins.
		/// </summary>
		WholePage
	}
	#endregion ZoomMode enum

	#region UltraPrintPreviewThumbnailAction enum

	/// <summary>
	/// Actions used by the <see cref="UltraPrintPreviewThumbnail"/> component.
	/// </summary>
	[ComVisible(true)]
	public enum UltraPrintPreviewThumbnailAction
	{
		/// <summary>
		/// Scrolls in the direction of the right side one screenful at a time.
		/// </summary>
		ScrollPageDown = 1,
		/// <summary>
		/// Scrolls in the direction of the left side one screenful at a time.
		/// </summary>
		ScrollPageUp = ScrollPageDown + 1,
		/// <summary>
		/// Scrolls to the left side of the document.
		/// </summary>
		ScrollToTop = 3,
		/// <summary>
		/// Scrolls to the right end of the document.
		/// </summary>
		ScrollToBottom = 4,
		/// <summary>
		/// Scrolls in the direction of the right side one line at a time.
		/// </summary>
		ScrollDown = 5,
		/// <summary>
		/// Scrolls in the direction of the left side one line at a time.
		/// </summary>
		ScrollUp = 6,
		/// <summary>
		/// Scrolls towards the top of the document one screenful at a time.
		/// </summary>
		ScrollPageLeft = 7,
		/// <summary>
		/// Scrolls towards the bottom of the document one screenful at a time.
		/// </summary>
		ScrollPageRight = 8,
		/// <summary>
		/// Scrolls towards the top side of the document.
		/// </summary>
		ScrollToLeft = 9,
		/// <summary>
		/// Scrolls towards the bottom side of the document.
		/// </summary>
		ScrollToRight = 10,
		/// <summary>
		/// Scrolls towards the top side of the document depending on the direction of the control.
		/// </summary>
		ScrollLeft = 11,
		/// <summary>
		/// Scrolls towards the bottom side of the document depending on the direction of the control.
		/// </summary>
		ScrollRight = 12,

		/// <summary>
		/// Displays the first preview page.
		/// </summary>
		ScrollToFirstPage = 13,

		/// <summary>
		/// Displays the last page.
		/// </summary>
		ScrollToLastPage = 14,

		/// <summary>
		/// Displays the previsouPage.
		/// </summary>
		ScrollToPreviousPage = 15,

		/// <summary>
		/// Displays the next page.
		/// </summary>
		ScrollToNextPage = 16,

		/// <summary>
		/// decrease the size of the pages that are rendered in the thumbnail, showing more
		/// of the pages
		/// </summary>
		ZoomOut = 17,

		/// <summary>
		/// increases the size of the pages that are rendered in the thumbnail, showing
		/// less of the pages
		/// </summary>
		ZoomIn = 18,
	}

	#endregion UltraPrintPreviewThumbnailAction enum

	#region UltraPrintPreviewThumbnailStates enum

	/// <summary>
	/// Describes the current state of the <see cref="UltraPrintPreviewThumbnail"/> component.
	/// </summary>
	[Flags]
	[ComVisible(true)]
	public enum UltraPrintPreviewThumbnailStates
	{
		/// <summary>
		/// Indicates that we have pages we can print.
		/// </summary>
		Pages = 1,
		/// <summary>
		/// Indicates that we have access to the previous page.
		/// </summary>
		HasPreviousPage = 2,
		/// <summary>
		/// Indicates that we have access to the next page.
		/// </summary>
		HasNextPage = 4
	}
	#endregion UltraPrintPreviewThumbnailStates enum

	#region UltraPrintPreviewControlAction enum

	/// <summary>
	/// Actions used by the <see cref="UltraPrintPreviewControl"/> component.
	/// </summary>
	[ComVisible(true)]
	public enum UltraPrintPreviewControlAction
	{
		/// <summary>
		/// Scrolls in the direction of the right side one screenful at a time.
		/// </summary>
		ScrollPageDown = 1,
		/// <summary>
		/// Scrolls in the direction of the left side one screenful at a time.
		/// </summary>
		ScrollPageUp = ScrollPageDown + 1,
		/// <summary>
		/// Scrolls to the left side of the document.
		/// </summary>
		ScrollToTop = 3,
		/// <summary>
		/// Scrolls to the right end of the document.
		/// </summary>
		ScrollToBottom = 4,
		/// <summary>
		/// Scrolls in the direction of the right side one line at a time.
		/// </summary>
		ScrollDown = 5,
		/// <summary>
		/// Scrolls in the direction of the left side one line at a time.
		/// </summary>
		ScrollUp = 6,
		/// <summary>
		/// Scrolls towards the top of the document one screenful at a time.
		/// </summary>
		ScrollPageLeft = 7,
		/// <summary>
		/// Scrolls towards the bottom of the document one screenful at a time.
		/// </summary>
		ScrollPageRight = 8,
		/// <summary>
		/// Scrolls towards the top side of the document.
		/// </summary>
		ScrollToLeft = 9,
		/// <summary>
		/// Scrolls towards the bottom side of the document.
		/// </summary>
		ScrollToRight = 10,
		/// <summary>
		/// Scrolls towards the top side of the document depending on the direction of the control.
		/// </summary>
		ScrollLeft = 11,
		/// <summary>
		/// Scrolls towards the bottom side of the document depending on the direction of the control.
		/// </summary>
		ScrollRight = 12,
		/// <summary>
		/// Decreases the magnification used to display the preview page.
		/// </summary>
		/// <seealso cref="UltraPrintPreviewControlPropertyIds.Zoom"/>
		ZoomOut = 13,
		/// <summary>
		/// Increases the magnification used to display the preview page.
		/// </summary>
		ZoomIn = 14,
		/// <summary>
		/// Goes to previous view setting. 
		/// </summary>
		PreviousView = 15,
		/// <summary>
		/// Go to next view setting.
		/// </summary>
		NextView = 16,
		/// <summary>
		/// Clear saved views. 
		/// </summary>
		ClearViewHistory = 17,

		/// <summary>
		/// Displays the first preview page.
		/// </summary>
		ScrollToFirstPage = 18,

		/// <summary>
		/// Displays the last page.
		/// </summary>
		ScrollToLastPage = 19,

		/// <summary>
		/// Displays the previsouPage.
		/// </summary>
		ScrollToPreviousPage = 20,

		/// <summary>
		/// Displays the next page.
		/// </summary>
		ScrollToNextPage = 21,
	}

	#endregion UltraPrintPreviewControlAction enum

	#region UltraPrintPreviewControlPropertyIds enum

	/// <summary>
	/// Identifies the properties of the <see cref="UltraPrintPreviewControl"/> component.
	/// </summary>
	[ComVisible(true)]
	public enum UltraPrintPreviewControlPropertyIds
	{
		/// <summary>
		/// The document being previewed.
		/// </summary>
		Document = 0,
		/// <summary>
		/// Whether anti-aliasing is used.
		/// </summary>
		UseAntiAlias = 1,
		/// <summary>
		/// The associated preview control.
		/// </summary>
		PreviewControl = 2,
		/// <summary>
		/// The zoom mode.
		/// </summary>
		ZoomMode = 3,
		/// <summary>
		/// The zoom.
		/// </summary>
		Zoom = 4,
		/// <summary>
		/// The number of page columns.
		/// </summary>
		Columns = 5,
		/// <summary>
		/// The number of page rows.
		/// </summary>
		Rows = 6,
		/// <summary>
		/// The page number display style.
		/// </summary>
		PageNumberDisplayStyle = 7,
		/// <summary>
		/// The border style.
		/// </summary>
		BorderStyle = 8,
		/// <summary>
		/// Whether the horizontal scroll bar is shown.
		/// </summary>
		ShowHorizontalScrollBar = 9,
		/// <summary>
		/// Whether the vertical scroll bar is shown.
		/// </summary>
		ShowVerticalScrollBar = 10,
		/// <summary>
		/// The appearance.
		/// </summary>
		Appearance = 11,
		/// <summary>
		/// The page appearance.
		/// </summary>
		PageAppearance = 12,
		/// <summary>
		/// The scroll bar look.
		/// </summary>
		ScrollBarLook = 13,
		/// <summary>
		/// Whether the control accepts focus.
		/// </summary>
		AcceptsFocus = 14,
		/// <summary>
		/// The scroll mode.
		/// </summary>
		ScrollMode = 15,
		/// <summary>
		/// The scroll tip style.
		/// </summary>
		ScrollTipStyle = 16,
		/// <summary>
		/// The mouse action.
		/// </summary>
		MouseAction = 17,
		/// <summary>
		/// Whether the preview status is displayed.
		/// </summary>
		DisplayPreviewStatus = 18,
		/// <summary>
		/// Whether the preview is generated automatically.
		/// </summary>
		AutoGeneratePreview = 19,
		/// <summary>
		/// The mouse panning.
		/// </summary>
		MousePanning = 20,
		/// <summary>
		/// The maximum number of preview pages.
		/// </summary>
		MaximumPreviewPages = 21,
		/// <summary>
		/// The settings.
		/// </summary>
		Settings = 22,
		/// <summary>
		/// The page number appearance.
		/// </summary>
		PageNumberAppearance = 23,
		/// <summary>
		/// The view box appearance.
		/// </summary>
		ViewBoxAppearance = 24,
		/// <summary>
		/// The current page number appearance.
		/// </summary>
		CurrentPageNumberAppearance = 25,
		/// <summary>
		/// The current page appearance.
		/// </summary>
		CurrentPageAppearance = 26,
		/// <summary>
		/// The current preview page number appearance.
		/// </summary>
		CurrentPreviewPageNumberAppearance = 27,
		/// <summary>
		/// The current preview page appearance.
		/// </summary>
		CurrentPreviewPageAppearance = 28,
		/// <summary>
		/// The view box display style.
		/// </summary>
		ViewBoxDisplayStyle = 29,
		/// <summary>
		/// The view box drag mode.
		/// </summary>
		ViewBoxDragMode = 30,
	}

	#endregion UltraPrintPreviewControlPropertyIds enum

	#region UltraPrintPreviewControlState enum

	/// <summary>
	/// Describes the current state of the <see cref="UltraPrintPreviewControl"/> component.
	/// </summary>
	[Flags]
	[ComVisible(true)]
	public enum UltraPrintPreviewControlStates
	{
		/// <summary>
		/// Indicates that we have pages we can print.
		/// </summary>
		Pages = 1,
		/// <summary>
		/// Indicates that the mouse action is set to hand.
		/// </summary>
		MouseActionHand = 2,
		/// <summary>
		/// Indicates that the mouse action is set to none.
		/// </summary>
		MouseActionNone = 4,
		/// <summary>
		/// Indicates that the mouse action is set to snapshot.
		/// </summary>
		MouseActionSnapshot = 8,
		/// <summary>
		/// Indicates that the mouse action is set to dynamic zoom.
		/// </summary>
		MouseActionDynamicZoom = 16,
		/// <summary>
		/// Indicates that the mouse action is set to zoom in.
		/// </summary>
		MouseActionZoomIn = 32,
		/// <summary>
		/// Indicates that the mouse action is set to zoom out.
		/// </summary>
		MouseActionZoomOut = 64,
		/// <summary>
		/// Indicates that saved view that can be accessed via undo.
		/// </summary>
		HasPreviousView = 128,
		/// <summary>
		/// Indicates that we used undo to access the view and have state to go to the redo 
		/// view. 
		/// </summary>
		HasNextView = 256,
		/// <summary>
		/// Indicates that we there is a previous page that we are able to
		/// scroll to.
		/// </summary>
		HasPreviousPage = 512,
		/// <summary>
		/// Indicates that we there is a next call page that we are able to
		/// scroll to.
		/// </summary>
		HasNextPage = 1024,
	}
	#endregion UltraPrintPreviewControlState enum

	#region PreviewMouseAction enum
	/// <summary>
	/// Specifies behavior when an operation is initiated via the mouse when using the 
	/// <see cref="UltraPrintPreviewControl"/> component.
	/// </summary>
	[ComVisible(true)]
	public enum PreviewMouseAction
	{
		/// <summary>
		/// No mouse behavior.
		/// </summary>
		None,
		/// <summary>
		/// Mouse drag will pan the page. Wheel will act as usual.
		/// </summary>
		Hand = 1,
		/// <summary>
		/// Click on page area will zoom in, hold shift to zoom out. 
		/// Wheel will produce a Pan Up/Down: Ctrl-Wheel will Pan Left/Right, 
		/// Shift-Wheel will Pan Up/Down faster and Ctrl-Shift-Wheel will Pan Left/Right faster.
		/// </summary>
		Snapshot,
		/// <summary>
		/// This behaves like Hand except it will zoom out when the mouse is dragged down and
		/// zoom in when the mouse is dragged up. Hold shift to have the opposite direction. 
		/// Wheel will act as usual.
		/// </summary>
		DynamicZoom,
		/// <summary>
		/// Click in the page area to set Zoom to ZoomOut, until Zoom cannot go lower.
		/// Hold shift to have opposite direction (ZoomIn).
		/// Wheel will have effect on panning.
		/// </summary>
		ZoomOut,
		/// <summary>
		/// Click in the page area to set Zoom to ZoomIn, until Zoom cannot go higher.
		/// Hold shift to have opposite direction (ZoomOut).
		/// Wheel will have effect on panning.
		/// </summary>
		ZoomIn,
	}
	#endregion PreviewMouseAction enum

	#region ViewBoxDisplayStyle enum
	/// <summary>
	/// Determines which preview pages display a view box.
	/// </summary>
	[ComVisible(true)]
	public enum ViewBoxDisplayStyle
	{
		/// <summary>
		/// The view box is displayed on all visible preview pages.
		/// </summary>
		AllVisiblePreviewPages = 0,
		/// <summary>
		/// The view box is displayed on the current preview page only.
		/// </summary>
		CurrentPreviewPage = 1,
		/// <summary>
		/// No view box is displayed.
		/// </summary>
		None = 2,
	}
	#endregion ViewBoxDisplayStyle enum

	#region ViewBoxDragMode enum
	/// <summary>
	/// Determines how the view box may be dragged.
	/// </summary>
	[ComVisible(true)]
	public enum ViewBoxDragMode
	{
		/// <summary>
		/// The default drag behavior.
		/// </summary>
		Default = 0,
		/// <summary>
		/// The view box is restricted to the bounds of the page.
		/// </summary>
		RestrictWithinPage = 1,
		/// <summary>
		/// The view box may be dragged freely.
		/// </summary>
		Free = 2,
		/// <summary>
		/// The view box cannot be dragged.
		/// </summary>
		None = 3,
	}
	#endregion ViewBoxDragMode enum
}
