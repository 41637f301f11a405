namespace Infragistics.Win.UltraWinDock
{
	using System.Runtime.InteropServices;

	// The dock manager's event handler delegates, written from the events that use them
	// (UltraDockManager.Events.cs) and the event argument classes in PaneEventArgs.cs and
	// NavigatorNRIElements.cs.

	/// <summary>A delegate for events that pass a pane.</summary>
	[ComVisible(true)]
	public delegate void PaneEventHandler(object sender, PaneEventArgs e);

	/// <summary>A delegate for cancelable events that pass a pane.</summary>
	[ComVisible(true)]
	public delegate void CancelablePaneEventHandler(object sender, CancelablePaneEventArgs e);

	/// <summary>A delegate for events that pass a control pane.</summary>
	[ComVisible(true)]
	public delegate void ControlPaneEventHandler(object sender, ControlPaneEventArgs e);

	/// <summary>A delegate for cancelable events that pass a control pane.</summary>
	[ComVisible(true)]
	public delegate void CancelableControlPaneEventHandler(object sender, CancelableControlPaneEventArgs e);

	/// <summary>A delegate for events that pass a pane and one of its caption buttons.</summary>
	[ComVisible(true)]
	public delegate void PaneButtonEventHandler(object sender, PaneButtonEventArgs e);

	/// <summary>A delegate for cancelable events that pass a pane and one of its caption buttons.</summary>
	[ComVisible(true)]
	public delegate void CancelablePaneButtonEventHandler(object sender, CancelablePaneButtonEventArgs e);

	/// <summary>A delegate for events that pass several panes.</summary>
	[ComVisible(true)]
	public delegate void PanesEventHandler(object sender, PanesEventArgs e);

	/// <summary>A delegate for cancelable events that pass several panes.</summary>
	[ComVisible(true)]
	public delegate void CancelablePanesEventHandler(object sender, CancelablePanesEventArgs e);

	/// <summary>A delegate for the InitializePane event.</summary>
	[ComVisible(true)]
	public delegate void InitializePaneEventHandler(object sender, InitializePaneEventArgs e);

	/// <summary>A delegate for the PaneDisplayed event.</summary>
	[ComVisible(true)]
	public delegate void PaneDisplayedEventHandler(object sender, PaneDisplayedEventArgs e);

	/// <summary>A delegate for the PaneHidden event.</summary>
	[ComVisible(true)]
	public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

	/// <summary>A delegate for the InitializeNavigatorItem event.</summary>
	[ComVisible(true)]
	public delegate void InitializeNavigatorItemHandler(object sender, InitializeNavigatorItemEventArgs e);

	/// <summary>A delegate for the InitializeNavigatorItemDescription event.</summary>
	[ComVisible(true)]
	public delegate void InitializeNavigatorItemDescriptionHandler(object sender, InitializeNavigatorItemDescriptionEventArgs e);
}
