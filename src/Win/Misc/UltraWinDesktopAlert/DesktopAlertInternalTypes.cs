namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	using System.Windows.Forms;
	using Infragistics.Win;

    #region UltraDesktopAlertApplicationStylingCustomProperty
  
    // Allows for setting custom styles on the ultradesktopalert control.
    internal enum UltraDesktopAlertApplicationStylingCustomProperty
    {
        /// <summary>
        /// The style to use as the base style.
        /// </summary>
        Style,

        /// <summary>
        /// The image area border color.
        /// </summary>
        MainImageAreaBorderColor,
    }
    #endregion //UltraDesktopAlertApplicationStylingCustomProperty

#region UltraDesktopAlertApplicationStylingRole

	// Allows for setting custom styles on the ultradesktopalert control.
	internal enum UltraDesktopAlertApplicationStylingRole
	{
		/// <summary>
		/// Corresponds to Hyperlinks designated by <see cref="UltraDesktopAlert.UltraHyperlinkStyle"/>
		/// </summary>
		DesktopAlertLink,

		/// <summary>
		/// Corresponds to Hyperlinks in the alert's caption designated by <see cref="UltraDesktopAlert.UltraHyperlinkStyle"/>
		/// </summary>
		DesktopAlertCaptionLink,

		/// <summary>
		/// Corresponds to Hyperlinks in the message text area designated by <see cref="UltraDesktopAlert.UltraHyperlinkStyle"/>
		/// </summary>
		DesktopAlertTextLink,

		/// <summary>
		/// Corresponds to Hyperlinks in the message footer text area designated by <see cref="UltraDesktopAlert.UltraHyperlinkStyle"/>
		/// </summary>
		DesktopAlertFooterTextLink,

		/// <summary>
		/// Corresponds to Buttons designated by <see cref="UltraDesktopAlert.UltraButtonStyle"/>
		/// </summary>
		DesktopAlertButton,

		/// <summary>
		/// Corresponds to the Close button
		/// </summary>
		DesktopAlertCloseButton,

		/// <summary>
		/// Corresponds to the drop down button
		/// </summary>
		DesktopAlertDropDownButton,

		/// <summary>
		/// Corresponds to the pin/unpin button
		/// </summary>
		DesktopAlertPinButton,

		/// <summary>
		/// Corresponds to the part of Desktop Alert where the size grip indicator appears.
		/// </summary>
		DesktopAlertGripArea,

		/// <summary>
		/// Corresponds to the caption area of the alert.
		/// </summary>
		DesktopAlertCaptionArea,

		/// <summary>
		/// Corresponds to the entire client area of the alert.
		/// </summary>
		DesktopAlertControlArea,
	}
    #endregion UltraDesktopAlertApplicationStylingRole

    #region ImageName enum
    /// <summary>
    /// Names of the built-in desktop alert images. The name is the key used to load each image, so
    /// renaming a member changes which image is loaded.
    /// </summary>
    internal enum ImageName
    {
        /// <summary>
        /// The numeric suffixes give the pixel size: 32 for the main image, 16 for the button and
        /// caption images.
        /// </summary>
        Default_Image_32,
        Default_Button_16,
        Default_Caption_16,
        /// <summary>
        /// PinButton and UnpinButton are the two states of the same pin toggle.
        /// </summary>
        PinButton,
        UnpinButton,
        GripIndicator,
        /// <summary>
        /// There is one close button image for each visual style. Which image is used depends on
        /// the style that is active.
        /// </summary>
        CloseButton_Office2007,
        CloseButton_WindowsLiveMessenger,
        DropDownButton
    }
    #endregion //ImageName enum

	#region DelegateDefinitions

	/// <summary>
	/// Raised when an alert window's info object is disposed, so that its owner can stop tracking
	/// it.
	/// </summary>
	internal delegate void DesktopAlertWindowInfoDisposedHandler( UltraDesktopAlertWindowInfo windowInfo );
	
	#endregion // DelegateDefinitions

}
