namespace Infragistics.Win.Misc
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Specifies an action to take with the <see cref="Infragistics.Win.Misc.UltraNavigationBar"/>.
	/// </summary>
	/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
	/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
	[ComVisible(true)]
	public enum UltraNavigationBarAction
	{
		/// <summary>
		/// Activates the first <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/>.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		ActivateFirstLocation = 0,

		/// <summary>
		/// Activates the last <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/>.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		ActivateLastLocation = 1,

		/// <summary>
		/// Activates the next <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/>.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		ActivateNextLocation = 2,

		/// <summary>
		/// Activates the previous <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/>.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		ActivatePreviousLocation = 3,

		/// <summary>
		/// Expands the active <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/>.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		ExpandActiveLocation = 4,

		/// <summary>
		/// Selects the active <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/>.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.SelectedLocation"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		SelectActiveLocation = 5,

		/// <summary>
		/// Displays the control's previous locations drop-down list.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		OpenPreviousLocationsDropDownList = 6,

		/// <summary>
		/// Closes the displayed <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/> drop-down list, if open.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		CloseLocationsDropDownList = 7,

		/// <summary>
		/// Closes the displayed <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/> drop-down list, if open, or collapses the active location if it is expanded.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If both the active location drop-down list and the active location are not open then this action has no effect.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		CollapseExpandedLocation = 7,

		/// <summary>
		/// Closes the previous locations drop-down list, if open.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// If the previous locations dorp-down list is not open then this action has no effect.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		ClosePreviousLocationsDropDownList = 8,

		/// <summary>
		/// Activates the previous <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/> based on how many locations are visible in the ultranavigationbar.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		PageUp = 9,

		/// <summary>
		/// Activates the next <see cref="Infragistics.Win.Misc.UltraNavigationBarLocation"/> based on how many locations are visible in the ultranavigationbar.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		PageDown = 10,

		/// <summary>
		/// Enters edit mode.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.InEditMode"/>
		EnterEditMode = 11,

		/// <summary>
		/// Exits edit mode and commits any changes.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.InEditMode"/>
		ExitEditModeCommit = 12,

		/// <summary>
		/// Exits edit mode and cancels and changes.
		/// </summary>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.PerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.CanPerformAction(UltraNavigationBarAction)"/>
		/// <seealso cref="Infragistics.Win.Misc.UltraNavigationBar.InEditMode"/>
		ExitEditModeCancel = 13,
	}
}
