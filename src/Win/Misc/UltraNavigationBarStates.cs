namespace Infragistics.Win.Misc
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Describes the states of the <see cref="UltraNavigationBar"/> instance.
	/// </summary>
	[Flags, ComVisible(true)]
	public enum UltraNavigationBarStates : long
	{
		/// <summary>
		/// Indicates that the control has no state.
		/// </summary>
		None = 0,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> is in edit mode.
		/// </summary>
		InEditMode = 1,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has an active location.
		/// </summary>
		LocationActive = 2,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has an expanded location.
		/// </summary>
		LocationExpanded = 4,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has its first location button active.
		/// </summary>
		FirstLocationButtonActive = 8,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has its last location button active.
		/// </summary>
		LastLocationButtonActive = 16,

		/// <summary>
		/// Indicates that the first location in the ultra navigation bar's locations collection is the active location and it's locations drop down list is open.
		/// </summary>
		FirstLocationListItemActive = 32,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has a active a, open location drop down list while the last location is the active location.
		/// </summary>
		LastLocationListItemActive = 64,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has an expanded location which contains locations and a location is currently selected.
		/// </summary>
		ExpandedLocationHasSelectedLocation = 128,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has the previous locations drop-down list visible.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// The previous locations drop-down list is only open when the command <see cref="UltraNavigationBarAction.OpenPreviousLocationsDropDownList"/> is executed.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraNavigationBarAction.OpenPreviousLocationsDropDownList"/>
		PreviousLocationsDropDownVisible = 256,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has an active location.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// This flag also means that the drop-down list is open.
		/// </p>
		/// </remarks>
		PreviousLocationsDropDownHasSelectedItem = 512,

		/// <summary>
		/// Indicates that the active location has a drop-down button.
		/// </summary>
		ActiveLocationHasDropDownButton = 1024,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has text in it's editor.
		/// </summary>
		EditorHasText = 2048,

		/// <summary>
		///  Indicates that the <see cref="UltraNavigationBar"/> has previous locations.
		/// </summary>
		HasPreviousLocations = 4096,

		/// <summary>
		/// Indicates that the <see cref="UltraNavigationBar"/> has hot tracking enabled for any of its location buttons.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		HotTracking = 8192,
	}
}
