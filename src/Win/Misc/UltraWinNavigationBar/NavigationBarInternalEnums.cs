namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	using System;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Shared;
    using Infragistics.Win.Misc;

    /// <summary>
    /// Specifies the available predefined images.
    /// </summary>
    internal enum ImageName
    {
        /// <summary>
        /// Specifies an invalid image name.
        /// </summary>
        Undefined = -1,

        /// <summary>
        /// The folder image.
        /// </summary>
        Folder = 0,

        /// <summary>
        /// The left chevron image.
        /// </summary>
        ChevronLeft = 1,

        /// <summary>
        /// The downward drop-down button image.
        /// </summary>
        DropDownButtonDown = 2,

        /// <summary>
        /// The rightward drop-down button image.
        /// </summary>
        DropDownButtonRight = 3,

        /// <summary>
        /// The previous locations drop-down image.
        /// </summary>
        PreviousLocationsDropDown = 4,

        /// <summary>
        /// The previous locations drop-down image used in edit mode.
        /// </summary>
        PreviousLocationsDropDownEditMode = 5,
    }

    #region UltraNavigationBarApplicationStylingCustomProperty

    /// <summary>
    /// Custom properties that application styling can set on the navigation bar. BaseColor is the
    /// only one.
    /// </summary>
    internal enum UltraNavigationBarApplicationStylingCustomProperty
    {
        /// <summary>
        /// The base color.
        /// </summary>
        BaseColor,
    }
    #endregion UltraNavigationBarApplicationStylingCustomProperty

    #region UltraNavigationBarApplicationStylingRole

    // Allows for setting custom styles on the navigation bar control.
    internal enum UltraNavigationBarApplicationStylingRole
	{
		/// <summary>
		/// Corresponds to buttons which must always have the look of a button (Command and Link Location buttons).
		/// </summary>
		NavigationBarButton,

		/// <summary>
		/// Corresponds to the text button area of a location button. This button cannot have the look
		/// of a button.
		/// </summary>
		NavigationBarLocationTextButton,

		/// <summary>
		/// Corresponds to the drop down button area of a location button. This button cannot have the look
		/// of a button. Location drop down buttons do not appear for location buttons with one location only.
		/// </summary>
		NavigationBarLocationDropDownButton,

		/// <summary>
		/// Corresponds to the entire area of a location button even if there are drop down buttons displayed.
		/// This button cannot have the look of a button.
		/// </summary>
		NavigationBarLocationButton,

		/// <summary>
		/// Corresponds to the areas which list locations in the navigation bar ui element.
		/// </summary>
		NavigationBarLocationListItem,

		/// <summary>
		/// Corresponds to the previous locations drop down button in the navigation bar ui element.
		/// </summary>
		NavigationBarPreviousLocationsDropDownButton,

		/// <summary>
		/// Corresponds to the vis(drop down) list where selections are made from the previous locations
		/// drop down button's drop down area. Not usable if there are no previous locations.
		/// </summary>
		NavigationBarPreviousLocationsDropDownList,

		/// <summary>
		/// Corresponds to the distinct visible parts of the navigation bar when the details list has scrolled below the the location buttons, etc.
		/// </summary>
		NavigationBarLocationsDropDownList,

		/// <summary>
		/// Corresponds to the caption area of the navigation bar that is clickable while in edit mode.
		/// </summary>
		NavigationBarEditModeClickArea,

        /// <summary>
        /// Corresponds to the image area of a selected location.
        /// </summary>
        NavigationBarSelectedLocationImageArea,

        /// <summary>
        /// Corresponds to the action button area of the navigation bar. Action buttons can never be given the look of a button, but they can have hot tracking applied as well.
        /// </summary>
        NavigationBarActionButton,

		/// <summary>
		/// Corresponds to the visible navigation bar control.
		/// </summary>
		NavigationBarControlArea,
	}
	#endregion UltraNavigationBarApplicationStylingRole
}
