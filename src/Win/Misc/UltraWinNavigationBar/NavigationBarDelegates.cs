namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.ActiveLocationChanged"/> and <see cref="UltraNavigationBar.SelectedLocationChanged"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void ActiveLocationChangedHandler(object sender, ActiveLocationChangedEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.ActiveLocationChanging"/> and <see cref="UltraNavigationBar.SelectedLocationChanging"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void ActiveLocationChangingHandler(object sender, ActiveLocationChangingEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.ActionButtonClicked"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void ActionButtonClickedHandler(object sender, ActionButtonEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.EnteredEditMode"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void EnteredEditModeHandler(object sender, EditModeEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.EnteringEditMode"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void EnteringEditModeHandler(object sender, CancelableEditModeEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.ExitedEditMode"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void ExitedEditModeHandler(object sender, EditModeEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.ExitingEditMode"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void ExitingEditModeHandler(object sender, ExitingEditModeEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.InitializeLocations"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void InitializeLocationsHandler(object sender, InitializeLocationsEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.LocationCollapsed"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void LocationCollapsedHandler(object sender, LocationCollapsedEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.LocationExpanded"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void LocationExpandedHandler(object sender, LocationExpandedEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.LocationExpanding"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void LocationExpandingHandler(object sender, LocationExpandingEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.NavigationPathParseError"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void NavigationPathParseErrorHandler(object sender, NavigationPathParseErrorEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.SelectedLocationChanged"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void SelectedLocationChangedHandler(object sender, SelectedLocationChangedEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.SelectedLocationChanging"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void SelectedLocationChangingHandler(object sender, SelectedLocationChangingEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.ToolTipDisplaying"/>, <see cref="UltraNavigationBar.LocationToolTipDisplaying"/>,
	/// <see cref="UltraNavigationBar.ActionButtonToolTipDisplaying"/> and <see cref="UltraNavigationBar.PreviousLocationsDropDownButtonToolTipDisplaying"/> events.
	/// </summary>
	[ComVisible(true)]
	public delegate void ToolTipDisplayingHandler(object sender, ToolTipDisplayingEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.LocationToolTipDisplaying"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void LocationToolTipDisplayingHandler(object sender, LocationToolTipDisplayingEventArgs e);

	/// <summary>
	/// Delegate for the <see cref="UltraNavigationBar.ActionButtonToolTipDisplaying"/> event.
	/// </summary>
	[ComVisible(true)]
	public delegate void ActionButtonToolTipDisplayingHandler(object sender, ActionButtonToolTipDisplayingEventArgs e);
}
