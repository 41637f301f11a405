namespace Infragistics.Win.Misc
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;



    /// <summary>
    /// An object that implements the <see cref="IToolTipItem"/> interface.
    /// </summary>
    [ComVisible(true)]
    public abstract class DesktopAlertButtonUIElementBase : ButtonUIElementBase, IToolTipItem
	{
		/// <summary>
		/// Occurs when the element is clicked.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event UIElementEventHandler Click;

		/// <summary>
		/// Creates a new instance of the <see cref="DesktopAlertButtonUIElementBase"/> class.
		/// </summary>
		/// <param name="parentElement">Reference to the parent element.</param>
		public DesktopAlertButtonUIElementBase( UIElement parentElement ) : base( parentElement )
		{
		}

		/// <summary>
		/// This is null when the element is hosted by another control type, and every accessor
		/// below treats that as having no owner.
		/// </summary>
		internal UltraDesktopAlertWindow DesktopAlertControl
		{
			get
			{
				return this.Control as UltraDesktopAlertWindow;
			}
		}

		/// <summary>
		/// Returns a reference to the owner of this element. Read-only.
		/// </summary>
		public UltraDesktopAlert DesktopAlert
		{
			get
			{
				UltraDesktopAlertWindow control = this.DesktopAlertControl;

				if ( control == null )
					return null;

				return control.DesktopAlert;
			}
		}

		/// <summary>
		/// Returns the corresponding <see cref="UltraDesktopAlertWindowInfo"/> instance. Read-only.
		/// </summary>
		public UltraDesktopAlertWindowInfo WindowInfo
		{
			get
			{
				UltraDesktopAlertWindow control = this.DesktopAlertControl;

				if ( control == null )
					return null;

				return control.WindowInfo;
			}
		}

		/// <summary>
		/// Returns the current state as a value from the <see cref="ButtonUIState"/> enumeration. Read-only.
		/// </summary>
		/// <remarks><b>ButtonState</b> provides access to the raw ui state information.</remarks>
		public virtual ButtonUIState State
		{
			get
			{
				// MouseDownAndOver is tested as a whole mask, so Pressed is set only when all of
				// its bits are present, not just MouseOver.
				UIElementButtonState state = this.ButtonState;

				// The result is a flag set, so a button under a pressed mouse reports both
				// HotTracked and Pressed.
				ButtonUIState buttonState = ButtonUIState.Normal;

				// Determine if the button is hot tracked.
				if ( ( state & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
					buttonState |= ButtonUIState.HotTracked;

				// Determine if the button is pressed.
				if ( ( state & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
					buttonState |= ButtonUIState.Pressed;

				return buttonState;
			}
		}

		/// <summary>
		/// Returns the style that should be used to draw the ui item.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraDesktopAlert desktopAlert = this.DesktopAlert;

				// Without an owning alert, buttons fall back to the Flat style instead of
				// throwing.
				if ( desktopAlert == null )
					return UIElementButtonStyle.Flat;

				return desktopAlert.ButtonStyleResolved;
			}
		}

        /// <summary>
        /// The base type reports AlertButton; OnClick uses this value to decide whether the click
        /// goes to the alert.
        /// </summary>
        internal virtual DesktopAlertButtonType DesktopAlertButtonType
		{
			get
			{
                return DesktopAlertButtonType.AlertButton;
			}
		}

		internal virtual string ToolTipText
		{
			get
			{
				// An empty string means no tooltip, because GetToolTipInfo leaves the default info
				// untouched when the text is empty.
				return string.Empty;
			}
		}

		internal virtual UltraDesktopAlertButton AlertButton
		{
			get
			{
				return null;
			}
		}
	
		#region IToolTipItem Members

		/// <summary>
		/// <see cref="UIElement.ToolTipItem"/>
		/// </summary>
		public override IToolTipItem ToolTipItem
		{
			get 
			{ 
				// Return this item since we are the item that the UIElement
				// calls when a tooltip needs to be displayed
				//
				return this;
			}
			// The element always acts as its own tooltip item, so assigning another one is
			// rejected.
			set
			{
				throw new NotSupportedException();
			}
		}
	
		#endregion //IToolTipItem Members

		#region Base Class Overrides 

		#region UIRole

		/// <summary>
		/// <see cref="UIElement.UIRole"/>
		/// </summary>		
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraDesktopAlert desktopAlert = this.DesktopAlert;
				// The role is null both when there is no owning alert and when its ComponentRole
				// is not a desktop alert role.
				UltraWinDesktopAlert.UltraDesktopAlertRole alertRole = desktopAlert == null ? null : desktopAlert.ComponentRole as UltraWinDesktopAlert.UltraDesktopAlertRole;
				var desktopAlertButtonRoleInfo = UltraWinDesktopAlert.UltraDesktopAlertRole.ToRoleId(this.DesktopAlertButtonType);

				// The button type is mapped to a role id and then to the integer key that GetRole
				// expects.
				return alertRole != null ? alertRole.GetRole(UltraWinDesktopAlert.UltraDesktopAlertRoleInfo.ToInteger(desktopAlertButtonRoleInfo)) : null;
			}
		}

		#endregion //UIRole

		#region InitAppearance

		/// <summary>
        /// Used to resolve the appearance for this element. This could be overridden to resolve or modify the 
        /// appearance settings of this element before it is drawn. 
		/// </summary>
		/// <param name="appearance">AppearanceData reference</param>
		/// <param name="requestedProps">Requested props.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraDesktopAlert desktopAlert = this.DesktopAlert;
			UltraDesktopAlertWindow desktopAlertControl = this.DesktopAlertControl;

			// The appearance is resolved only when both the alert and its window exist; otherwise
			// the data passed in stays as it was.
			if ( desktopAlert != null && desktopAlertControl != null )
				desktopAlert.AppearanceManager.ResolveAlertButtonAppearance( this.AlertButton, ref appearance, ref requestedProps, this.State );
		}

		#endregion // InitAppearance

		#region OnClick

		/// <summary>
		/// Invoked when the element is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();

			// None and PinButton are not forwarded to the alert's OnButtonClick; every other
			// button type reports its button, window info and rectangle.
			switch ( this.DesktopAlertButtonType )
			{
				case DesktopAlertButtonType.None:
				case DesktopAlertButtonType.PinButton:
					break;
				default:
					UltraDesktopAlert desktopAlert = this.DesktopAlert;
					if ( desktopAlert != null )
						desktopAlert.OnButtonClick( this.DesktopAlertButtonType, this.AlertButton, this.WindowInfo, this.Rect );
					break;
			}

			// The Click event is raised after the alert is notified, with the alert window as
			// sender, and only while the element is still hosted in one.
			if ( this.Click != null && this.DesktopAlertControl != null )
				this.Click( this.DesktopAlertControl, new UIElementEventArgs( this ) );
		}
		/// <summary>
		/// Retrieves information about the tooltip for this button element.
		/// </summary>
		/// <param name="mousePosition">screen coordinates used to display the tooltip</param>
		/// <param name="element">The UIElement which is returning the IToolTipItem implementing instance. This information is necessary when an object which implements IToolTipItem is returned by multiple UIElements and the item needs to know which UIElement the mouse was over.</param>
		/// <param name="previousToolTipElement">The element that is currently being used to display a ToolTip.</param>
		/// <param name="toolTipInfo">Initializeis the default info. It is up to the UIElement to initialize this with any UIElement specific information.</param>
		ToolTipInfo IToolTipItem.GetToolTipInfo(System.Drawing.Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo)
		{
			string tooltipText = this.ToolTipText;

			// Both null and empty text leave toolTipInfo unchanged, so no tooltip-specific
			// settings are applied.
			if ( tooltipText != null && tooltipText.Length > 0 )
			{
				// The tooltip is allowed to show even when its form is not active, since an alert
				// window normally appears without taking focus.
				toolTipInfo.ShowWhenOwningFormInactive = DefaultableBoolean.True;
				toolTipInfo.ToolTipText = tooltipText;
				
				UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
				
				// Without window info the display style keeps whatever default the caller
				// supplied.
				if ( windowInfo != null )
					toolTipInfo.DisplayStyle = windowInfo.DesktopAlertPropertyCache.IsOffice2007Style ? ToolTipDisplayStyle.Office2007 : ToolTipDisplayStyle.Default;
			}

			return toolTipInfo;
		}
		#endregion // OnClick

		#endregion // Base Class Overrides 
	}

    /// <summary>
    /// Represents an element in an <see cref="UltraDesktopAlert"/> that is used to
    /// display an <see cref="UltraDesktopAlertButton"/> object.
    /// </summary>
    [ComVisible(true)]
    public class AlertButtonUIElement : DesktopAlertButtonUIElementBase
	{
		/// <summary>
		/// Creates a new instance of the <see cref="AlertButtonUIElement"/> class.
		/// </summary>
		/// <param name="parentElement">Reference to the parent element.</param>
        /// <param name="button">The corresponding <see cref="UltraDesktopAlertButton"/> instance.</param>
        public AlertButtonUIElement( AlertButtonAreaUIElement parentElement, UltraDesktopAlertButton button )
			: base( parentElement )
		{
			// The button is stored as PrimaryContext, which is the only place the element keeps
			// it.
			this.Initialize( button );
		}

		/// <summary>
		/// Returns the corresponding <see cref="UltraDesktopAlertButton"/>. Read-only.
		/// </summary>
        public UltraDesktopAlertButton Button
		{
			get
			{
				// The as cast gives null if PrimaryContext holds something else, and the overrides
				// below treat that null as no button.
				return this.PrimaryContext as UltraDesktopAlertButton;
			}
		}

		#region Base Class Overrides

		internal override string ToolTipText
		{
			get
			{
				UltraDesktopAlertButton button = this.Button;

				if ( button == null )
					return string.Empty;

				return button.ToolTipText;
			}
		}

		internal override UltraDesktopAlertButton AlertButton
		{
			get
			{
				return this.Button;
			}
		}
		#endregion // Base Class Overrides

		#region Public Methods

		#region Initialize
		
		/// <summary>
        /// Initializes this instance with the specified <see cref="UltraDesktopAlertButton"/> instance.
		/// </summary>
        /// <param name="button">The corresponding <see cref="UltraDesktopAlertButton"/> instance.</param>
        public void Initialize(UltraDesktopAlertButton button)
		{
			// Called both from the constructor and when a pooled element is reused, so changing
			// the context here retargets its tooltip, appearance and click reporting.
			this.PrimaryContext = button;
		}

		#endregion // Initialize

		#endregion // Public Methods

		#region Base Overrides

		#region InitAppearance

        /// <summary>
        /// Called to resolve the appearance of the element
        /// </summary>
        /// <param name="appearance">Structure that is filled with the appearance of the element.</param>
        /// <param name="requestedProps">Identifies the properties that need to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDesktopAlert desktopAlert = this.DesktopAlert;
			UltraDesktopAlertWindow desktopAlertControl = this.DesktopAlertControl;

			// This override passes Button rather than the base AlertButton; both resolve to the
			// same object here.
			if ( desktopAlert != null && desktopAlertControl != null )
				desktopAlert.AppearanceManager.ResolveAlertButtonAppearance( this.Button, ref appearance, ref requestedProps, this.State );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
			if ( windowInfo == null )
				return;

			UltraDesktopAlert alert = this.DesktopAlert;
			UIElementsCollection childElements = this.ChildElements;

			// Start with a clean slate.
			this.childElementsCollection = null;

			// Setup an appearance object.
			AppearanceData appearance = new AppearanceData( );
			// Only the image is requested, because layout only needs to know whether there is an
			// image and which one.
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;

			// Resolve the appearance for the button.
			this.InitAppearance( ref appearance, ref requestedProps );

			// Get the associated image.
			Image image = appearance.Image as Image;

			// With no resolved image the button has no child elements, because the collection was
			// cleared above.
			if ( image != null )
			{
				DesktopAlertImageUIElementBase imageElem = null;

				// The image uses the alert's resolved button image size, while its rectangle fills
				// the area inside the button borders.
				Size imageSize = alert.ButtonImageSizeResolved;

				// Get the image element if it exists.
				imageElem = UIElement.ExtractExistingElement( childElements, typeof( DesktopAlertImageUIElementBase ), true ) as DesktopAlertImageUIElementBase;

				if ( imageElem != null )
					imageElem.Initialize( image, imageSize );
				else
					imageElem = new DesktopAlertImageUIElementBase( this, image, imageSize );

				// The image rectangle is reset on every layout so that it follows changes in the
				// button's size.
				imageElem.Rect = this.RectInsideButtonBorders;
				this.ChildElements.Add( imageElem );
			}
			
			return;
		}

		#endregion // PositionChildElements

		#region OnClick

		/// <summary>
		/// Invoked when the element is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();
		}

		#endregion // OnClick

		#endregion // Base Overrides
	}
}
