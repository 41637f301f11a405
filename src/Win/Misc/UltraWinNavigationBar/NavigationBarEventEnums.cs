namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    using System;
    using System.ComponentModel;
    using Infragistics.Win;
	using Infragistics.Shared;

    #region EventGroups Enum
    /// <summary>
    /// Identifies groups of events of the UltraNavigationBar.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum EventGroups
    {
        /// <summary>
        /// All events.
        /// </summary>
        AllEvents = 0,

        /// <summary>
        /// Events that occur before an action.
        /// </summary>
        BeforeEvents = 1,

        /// <summary>
        /// Events that occur after an action.
        /// </summary>
        AfterEvents = 2,
    }
    #endregion EventGroups Enum

    #region UltraNavigationBarEventIds Enum
    /// <summary>
    /// Identifies the events of the UltraNavigationBar.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum UltraNavigationBarEventIds
    {
        /// <summary>
        /// Identifies the MouseEnterElement event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.MouseEnterElementEvent"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        MouseEnterElement = 0,

        /// <summary>
        /// Identifies the MouseLeaveElement event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.MouseLeaveElementEvent"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        MouseLeaveElement = 1,

        /// <summary>
        /// Identifies the ActionButtonClicked event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.ActionButtonClickedEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.ActionButtonEventArgs"/>
        /// <seealso cref="Infragistics.Win.Misc.ActionButton"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        ActionButtonClicked = 2,

        /// <summary>
        /// Identifies the EnteringEditMode event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.EnteringEditModeEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.CancelableEditModeEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        EnteringEditMode = 3,

        /// <summary>
        /// Identifies the EnteredEditMode event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.EnteredEditModeEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.EditModeEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        EnteredEditMode = 4,

        /// <summary>
        /// Identifies the ExitingEditMode event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.ExitingEditModeEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.ExitingEditModeEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        ExitingEditMode = 5,

        /// <summary>
        /// Identifies the ExitedEditMode event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.ExitedEditModeEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.EditModeEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        ExitedEditMode = 6,

        /// <summary>
        /// Identifies the InitializeLocations event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.InitializeLocationsEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.InitializeLocationsEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        InitializeLocations = 7,

        /// <summary>
        /// Identifies the ActiveLocationChanging event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.ActiveLocationChangingEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.ActiveLocationChangingEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        ActiveLocationChanging = 8,

        /// <summary>
        /// Identifies the ActiveLocationChanged event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.ActiveLocationChangedEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.ActiveLocationChangedEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        ActiveLocationChanged = 9,

        /// <summary>
        /// Identifies the LocationExpanding event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.LocationExpandingEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.LocationExpandingEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        LocationExpanding = 10,

        /// <summary>
        /// Identifies the LocationExpanded event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.LocationExpandedEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.LocationExpandedEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        LocationExpanded = 11,

        /// <summary>
        /// Identifies the SelectedLocationChanging event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.SelectedLocationChangingEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.SelectedLocationChangingEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        SelectedLocationChanging = 12,

        /// <summary>
        /// Identifies the SelectedLocationChanged event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.SelectedLocationChangedEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.SelectedLocationChangedEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        SelectedLocationChanged = 13,

        /// <summary>
        /// Identifies the NavigationPathParseError event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.NavigationPathParseErrorEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.NavigationPathParseErrorEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        NavigationPathParseError = 14,

        /// <summary>
        /// Identifies the LocationCollapsed event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.LocationCollapsedEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.LocationCollapsedEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        LocationCollapsed = 15,

        /// <summary>
        /// Identifies the LocationToolTipDisplaying event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.LocationToolTipDisplayingEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.LocationToolTipDisplayingEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        LocationToolTipDisplaying = 16,

        /// <summary>
        /// Identifies the ActionButtonToolTipDisplaying event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.ActionButtonToolTipDisplayingEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.ActionButtonToolTipDisplayingEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        ActionButtonToolTipDisplaying = 17,

        /// <summary>
        /// Identifies the PreviousLocationsDropDownButtonToolTipDisplaying event.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PreviousLocationsDropDownButtonToolTipDisplayingEvent"/>
        /// <seealso cref="Infragistics.Win.Misc.ToolTipDisplayingEventArgs"/>
        /// <seealso cref="Infragistics.Shared.EventManagerBase.AddHandler(Enum, Delegate)"/>
        PreviousLocationsDropDownButtonToolTipDisplaying = 18,

        /// <summary>
        /// A convenience value indicating the last event Id in this enumeration.
        /// </summary>
        /// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.GetNextAvailableEventId"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        LastEventId = 18,
    }
    #endregion UltraNavigationBarEventIds Enum
}
