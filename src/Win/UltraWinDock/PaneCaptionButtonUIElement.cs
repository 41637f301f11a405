/*
 * Draws and drives one button in a dockable pane's caption (close, pin, maximize, minimize or
 * menu), plus a child element that paints the button's image. The button finds its pane through
 * GetContext and its UltraDockManager through the control element. It takes its look, role, image,
 * enabled state and tooltip text from them, falling back to defaults when either is absent. Layout
 * places a square image child inside the button borders; that child reads the image back from the
 * button on each access and remaps magenta pixels to the resolved fore color. Left-button clicks
 * on an enabled button are passed to the pane's ProcessButtonClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	#region PaneCaptionButtonUIElement Class

	/// <summary>
	/// UIElement for a caption button.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PaneCaptionButtonUIElement : ButtonUIElementBase
	{
		#region Private Members
		
		/// <summary>
		/// Which caption command this element stands for; the PaneButton setter keeps it in step
		/// with PrimaryContext. Close is only the starting value until the caption layout in
		/// PaneCaptionUIElement.AddButton assigns the real one.
		/// </summary>
		private PaneButton paneButton = PaneButton.Close;
		/// <summary>
		/// Created on first use by the ImageElement property and then reused, so each
		/// PositionChildElements pass re-adds the same child instead of building a new one.
		/// </summary>
		private ImageUIElementBase imageElement;

		#endregion //Private Members				
		
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		public PaneCaptionButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion //Constructors

		#region Properties

        /// <summary>
        /// Null when no DockablePaneBase is reachable through the context lookup, which also
        /// searches parent contexts because of the true argument.
        /// </summary>
        private DockablePaneBase Pane
		{	
			get
			{				
				return this.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
			}
		}

		internal PaneButton PaneButton
		{
			get
			{
				return this.paneButton;
			}
			set
			{
				// The caption layout assigns the button kind on every pass, so returning early on
				// an equal value avoids a needless PrimaryContext reset and repaint.
				if ( this.paneButton == value )
					return;

				this.paneButton = value;

				// Use the PrimaryContext property
				//
				this.PrimaryContext = value;


				// A repaint is requested only outside a draw pass, since the element is already
				// being painted when the value changes during drawing.
				if ( !this.IsDrawing )
					this.Invalidate( );
			}
		}

		private UltraDockManager UltraDockManager
		{
			get
			{
				// Null when the hosting control is not an UltraDockManager; callers in this class
				// test for that before using it.
				return this.ControlElement.UltraControl as UltraDockManager;
			}
		}
		
		/// <summary>
		/// Indicates the style to be applied to the element
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// The manager's resolved caption button style wins, and the base style is used
				// only when no manager is found.
				UltraDockManager manager = this.UltraDockManager;

				if ( manager != null )
					return manager.CaptionButtonStyleResolved;

				return base.ButtonStyle;
			}
		}
		
		/// <summary>
		/// Indicates whether the element can have 'hot tracking'
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether or not this element is in the enabled state (read-only)
		/// </summary>	
		public override bool Enabled
		{
			get
			{
				// The button is enabled only if the base element is enabled and the pane allows
				// this button kind; with no pane it is always disabled.
				if ( base.Enabled == false )
					return false;

				DockablePaneBase pane = this.Pane;

				if ( pane != null )
					return pane.IsButtonEnabled( this.PaneButton );
				
				return false;
			}
		}

		private ImageUIElementBase ImageElement
		{
			get
			{
				if ( this.imageElement == null )
					this.imageElement = new CaptionButtonImageUIElement( this );

				return this.imageElement;
			}
		}

		/// <summary>
		/// Returns the button type of the pane caption button
		/// </summary>
		public PaneButton PaneButtonType
		{
			get
			{
				return this.paneButton;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="UIRole"/> that is associated with this element <see cref="UIElement"/>.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{
			get
			{
				// Without a manager there is no role, which also makes InitAppearance skip all
				// role-based appearance resolution.
				UltraDockManager manager = this.UltraDockManager;

				if ( manager == null )
					return null;

				return manager.GetPaneButtonRole( this.PaneButton, this.Pane );
			}
		}
		#endregion //Properties

		#region Methods

		#region DrawTheme

		/// <summary>
		/// DrawTheme
		/// </summary>
		/// <param name="drawParams">UI element draw parameters.</param>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// The pin button uses the explorer pin glyph, whose first argument is true while the
			// pane is pinned; every other kind is mapped onto a system window button below.
			if ( this.PaneButton == PaneButton.Pin )
				return XPThemes.Explorer.DrawPinButton (!this.Pane.IsUnpinned, this.ButtonState, ref drawParams, this.Rect, drawParams.InvalidRect, true);
			else
			{
				ThemedWindow.SystemButtonType buttonType;

				// Maximize and Minimize switch to the Restore glyph once the pane is already in
				// that state, so the glyph shows what a click would do next. Menu has no case here
				// and falls to Close, but it is drawn separately further down.
				switch ( this.PaneButton )
				{
					case PaneButton.Close:
						buttonType = ThemedWindow.SystemButtonType.Close;
						break;

					case PaneButton.Maximize:
						if ( this.Pane.MaximizedResolved )
							buttonType = ThemedWindow.SystemButtonType.Restore;
						else
							buttonType = ThemedWindow.SystemButtonType.Maximize;
						break;

					case PaneButton.Minimize:
						if ( this.Pane.MinimizedResolved )
							buttonType = ThemedWindow.SystemButtonType.Restore;
						else
							buttonType = ThemedWindow.SystemButtonType.Minimize;
						break;

					default:
						buttonType = ThemedWindow.SystemButtonType.Close;
						break;
				}

				// Without a manager the caption style is Default, which never matches the Visual
				// Studio 2005/2008 check that follows.
				CaptionStyle captionStyle = this.UltraDockManager != null ? this.UltraDockManager.CaptionStyleResolved : Infragistics.Win.UltraWinDock.CaptionStyle.Default;
				Rectangle rect = this.Rect;

				// Handle VSNet specific styling
				//
				// Only adjust the rect if this is an as-is caption.
				//
				if (this.Pane != null && this.UltraDockManager != null && this.Pane.DockedState == DockedState.Normal &&
					(captionStyle == CaptionStyle.VisualStudio2005 || captionStyle == CaptionStyle.VisualStudio2008))
				{
					// For a normally docked pane with a Visual Studio 2005 or 2008 caption, the
					// glyph is drawn in a fixed 13x13 box centred along the caption. It is centred
					// horizontally for top, bottom or default captions and vertically for left or
					// right ones. For example, a 17x17 button at (100,2) with a top caption draws
					// its glyph at (102,2).
					Rectangle r = this.Rect;
					rect = new Rectangle(r.Location, new Size(13,13));

					switch (this.Pane.CaptionLocation)
					{
						case Location.Default:
						case Location.Top:
						case Location.Bottom:
							DrawUtility.AdjustHAlign( HAlign.Center, ref rect, this.Rect );
							break;
						case Location.Left:
						case Location.Right:
							DrawUtility.AdjustVAlign( VAlign.Middle, ref rect, this.Rect );
							break;
					}
				}

				// The menu button has no system glyph, so DrawThemedMenuButton paints it using the
				// full element rect rather than the 13x13 box computed above.
				if ( this.PaneButton == PaneButton.Menu )
					return this.DrawThemedMenuButton( ref drawParams );

				return XPThemes.Window.DrawButton(buttonType, this.ButtonState, false, ref drawParams,
					rect,
					drawParams.InvalidRect);
			}
		}

		#region DrawThemedMenuButton
		/// <summary>
		/// Paints the menu button as a filled, black-outlined triangle pointing down, sized from
		/// thirds of the element. Any exception while drawing is caught and reported as false
		/// instead of being thrown.
		/// </summary>
		private bool DrawThemedMenuButton ( ref UIElementDrawParams drawParams )
		{
			try
			{
				Rectangle rect = this.Rect;

				// For a 16x16 rect at (0,0), both offsets are 5 and the location moves to (2,1).
				// Inflating by -4 on each side gives an 8x8 rect at (6,5), so the points run
				// (6,5), (10,12), (11,12), (14,5), (13,5) and back to (6,5), forming a triangle
				// with a two-pixel tip.
				int xOffset = rect.Width / 3;
				int yOffset = rect.Height / 3;

				rect.Location = new Point ( rect.X + xOffset / 2, rect.Y + 1 );
				rect.Inflate ( -xOffset + 1, -yOffset + 1 );

				Point [] points = new Point[6];
				points[0] = rect.Location;
				points[1] = new Point ( rect.Left + rect.Width / 2, rect.Bottom - 1 );
				points[2] = new Point ( rect.Left + rect.Width / 2 + 1, rect.Bottom - 1 );
				points[3] = new Point ( rect.Right, rect.Top );
				points[4] = new Point ( rect.Right - 1, rect.Top );
				points[5] = rect.Location;

				Color color = Color.Empty;
				UIElementButtonState state = this.ButtonState;

				// Hot-tracked and pressed states use the toolbox hot-tracking color, lightened
				// when pressed. Selected uses a darkened inactive-caption color. Any other state
				// uses the theme's ControlDark color with its brightness scaled by 1.2.
				switch ( state )
				{
					case UIElementButtonState.HotTracked:
						color = VisualStudio2005ColorTable.Colors.ToolboxItemHotTrackingBackColor;
						break;

					case UIElementButtonState.Pressed:
						color = VisualStudio2005ColorTable.Colors.ToolboxItemHotTrackingBackColor;
						color = DrawUtility.Light ( color );
						break;

					case UIElementButtonState.Selected:
						color = XPThemes.Window.GetThemeSystemColor ( SystemColor.InactiveCaption );
						color = DrawUtility.Dark ( color );
						break;

					default:
						color = XPThemes.Window.GetThemeSystemColor ( SystemColor.ControlDark );						
						color = Infragistics.Shared.XPItemColor.ColorFromHLS ( color.GetHue ( ), color.GetBrightness ( ) * 1.2f, color.GetSaturation ( ) );
						break;
				}

				// The brush is disposed after use, while the outline uses the shared Pens.Black,
				// which belongs to the framework and must not be disposed.
				using ( Brush brush = drawParams.CreateSolidBrush ( color ) )
				{
					drawParams.Graphics.FillPolygon ( brush, points ) ;
					drawParams.Graphics.DrawLines ( Pens.Black, points );
				}
			}
			catch
			{
				return false;
			}

			return true;

		}
		#endregion //DrawThemedMenuButton

		#endregion DrawTheme

		#region OnMouseHover

		/// <summary>
		/// OnMouseHover
		/// </summary>
		protected override void OnMouseHover()
		{
			// The tooltip text depends on both the button kind and the pane's current state, and
			// is read through ToolTipText below.
			UltraDockManager manager = this.UltraDockManager;

			if ( manager != null )
				manager.ShowToolTip(this, this.ToolTipText, true);
			
			base.OnMouseHover ();
		}

		/// <summary>
		/// Each toggle button describes the action a click would take. Minimize offers restore-up
		/// once minimized, Maximize offers restore-down once maximized, and Pin offers pin while
		/// unpinned and unpin otherwise. No pane, or an unlisted kind, gives an empty string.
		/// </summary>
		private string ToolTipText
		{
			get
			{
				DockablePaneBase pane = this.Pane;

				if (pane == null)
					return string.Empty;

				switch (this.PaneButton)
				{
					case PaneButton.Minimize:
						if ( pane.MinimizedResolved )
							return Shared.SR.GetString("PaneButtonToolTipRestoreUp");

						return Shared.SR.GetString("PaneButtonToolTipMinimize");
					case PaneButton.Maximize:
						if ( pane.MaximizedResolved )
							return Shared.SR.GetString("PaneButtonToolTipRestoreDown");

						return Shared.SR.GetString("PaneButtonToolTipMaximize");
					case PaneButton.Pin:
						if (pane.IsUnpinned)
							return Shared.SR.GetString("PaneButtonToolTipPin");
						
						return Shared.SR.GetString("PaneButtonToolTipUnpin");
					case PaneButton.Close:
						return Shared.SR.GetString("PaneButtonToolTipClose");
					case PaneButton.Menu:
						return Shared.SR.GetString("PaneButtonToolTipMenu");
					default:
						return string.Empty;
				}
			}
		}

		#endregion OnMouseHover

		#region OnClick

		/// <summary>
		/// OnClick
		/// </summary>
		protected override void OnClick()
		{
			// Only a click that began with the left button on an enabled element becomes a pane
			// command, and in that case base.OnClick is skipped. When there is no pane or the pane
			// has no manager, the click is dropped without reaching the base either.
			if (this.leftButtonDown && this.Enabled)
			{
				DockablePaneBase pane = this.Pane;

				if (pane == null || pane.Manager == null)
					return;

				pane.ProcessButtonClick(this.PaneButton, this);
				return;
			}

			base.OnClick();
		}

		#endregion OnClick

		/// <summary>
		/// PositionChildElements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The children are rebuilt on every layout, and with no manager the button is left
			// with no image child at all.
			UIElementsCollection elements = this.ChildElements;

			elements.Clear();

			UltraDockManager manager = this.UltraDockManager;

			if (manager == null)
				return;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;

			this.InitAppearance(ref appearance, ref flags);
			// Here the image is used only for its size; the image child fetches it again through
			// GetImage whenever its Image is read.
			Image image = appearance.GetImage(null);

			if (image != null)
			{
				Rectangle rect = this.RectInsideButtonBorders;
				Size imgSize = image.Size;

				// The image is clamped to the space inside the button borders, made square on its
				// shorter side, and centred. For example, a 16x10 image in a 14x14 area becomes
				// 14x10, then 10x10, placed 2 pixels in from the top-left.
				if (imgSize.Width > rect.Width)
					imgSize.Width = rect.Width;

				if (imgSize.Height > rect.Height)
					imgSize.Height = rect.Height;

				if (imgSize.Width > imgSize.Height)
					imgSize.Width = imgSize.Height;
				else
					imgSize.Height = imgSize.Width;

				Rectangle imageRect = new Rectangle(rect.Location, imgSize);

				DrawUtility.AdjustHAlign(HAlign.Center, ref imageRect, rect);
				DrawUtility.AdjustVAlign(VAlign.Middle, ref imageRect, rect);

				this.ImageElement.Rect = imageRect;
				elements.Add(this.ImageElement);
			}
		}
		
		/// <summary>
		/// Resolves only the image flag through InitAppearance, where the manager supplies this
		/// button's image; the image child calls this on every read of its Image property.
		/// </summary>
		internal Image GetImage()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;

			this.InitAppearance(ref appearance, ref flags);
			return appearance.GetImage(null);
		}

		/// <summary>
		/// Called when the caption layout reuses this element, possibly for a different button. The
		/// hover and press state is cleared unless the element holds the mouse capture, so a press
		/// in progress is not cut short.
		/// </summary>
		internal void Reset()
		{
			if (this.HasCapture == false)
				this.ResetButtonState();
		}
		
		/// <summary>
		/// OnMouseLeave
		/// </summary>
		protected override void OnMouseLeave()
		{
			UltraDockManager manager = this.UltraDockManager;

			if (manager != null && this.Enabled)
				manager.HideToolTip();
			
			base.OnMouseLeave ();
		}

		#region InitAppearance

		/// <summary>
		/// InitAppearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDockManager manager = this.UltraDockManager;
			ComponentRole componentRole = null;
			if ( manager != null)
				componentRole = manager.ComponentRole;

			// The resolution order comes from the manager's component role, or from a null role
			// when there is no manager. Role appearances are applied only if that order uses the
			// style at all.
			ResolutionOrderInfo resInfo = ComponentRole.GetResolutionOrderInfo(componentRole);

			if (null != this.UIRole && (resInfo.UseStyleBefore || resInfo.UseStyleAfter))
			{
				// The pressed and hot-tracked role states are resolved before Normal, each using
				// the same appearance and flags, so state-specific settings are applied first and
				// Normal is applied after them.
				if (this.IsPressed)
					this.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

				if (this.IsHotTracked)
					this.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

				this.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			if ((requestedProps & AppearancePropFlags.Image) != 0 && manager != null)
			{
				// The manager supplies the image; without a manager the image request is left to
				// the base.
				appearance.Image = manager.GetPaneButtonImage(this.PaneButton, this.Pane);
				
				// XOR clears the image flag only because this branch is entered with the flag set;
				// once cleared, the base resolution is no longer asked for an image.
				requestedProps ^= AppearancePropFlags.Image;
			}

			CaptionStyle captionStyle = this.UltraDockManager != null ? this.UltraDockManager.CaptionStyleResolved : CaptionStyle.Default;
			
			// Normally docked panes with Visual Studio 2005/2008 captions draw their themed parts
			// fully opaque, unless an alpha was already set, for example by the role.
			if (this.Pane != null && this.UltraDockManager != null && this.Pane.DockedState == DockedState.Normal &&
				(captionStyle == CaptionStyle.VisualStudio2005 || captionStyle == CaptionStyle.VisualStudio2008))
			{
				if ((requestedProps & AppearancePropFlags.ThemedElementAlpha) == AppearancePropFlags.ThemedElementAlpha &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha))
				{
					appearance.ThemedElementAlpha = Alpha.Opaque;
					requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
				}
			}

			// An Office2003 toolbar-style button with the mouse neither down nor over it is made
			// to blend into the caption. Its back colors and border become transparent, and its
			// fore color becomes the window text for Office2003 captions or the floating toolbar
			// caption text otherwise. Each default applies only when the property is requested and
			// not already set, and its flag is then removed.
			if (this.UltraDockManager != null &&
				this.UltraDockManager.CaptionButtonStyleResolved == UIElementButtonStyle.Office2003ToolbarButton &&
				false == this.IsMouseDown && 
				false == this.IsMouseOver)
			{
				if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
				{
					appearance.BackColor2 = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}
				if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && 
					!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					if (this.UltraDockManager.CaptionStyleResolved == CaptionStyle.Office2003)
						appearance.ForeColor = SystemColors.WindowText;
					else
						appearance.ForeColor = Office2003Colors.FloatingToolbarCaptionText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
				if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && 
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					appearance.BorderColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}

			base.InitAppearance (ref appearance, ref requestedProps);
		}

		#endregion //InitAppearance

		#region OnMouseDown
		
		/// <summary>
		/// OnMouseDown
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			DockablePaneBase pane = this.Pane;

			if (pane != null)
				pane.Activate();

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement);
		}

		#endregion //OnMouseDown

		#region InitializeDefaultAppearance

		/// <summary>
		/// InitializeDefaultAppearance.
		/// </summary>
		/// <param name="appearanceData">Reference to the property value</param>
		/// <param name="requestedProps">The property flag for the property being resolved</param>
		protected override void InitializeDefaultAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			// Default colors and borders come from the manager, given the pane and the current
			// button state; with no manager nothing is filled in here.
			if (this.UltraDockManager != null)
				this.UltraDockManager.ResolveCaptionButtonAppearance(ref appearanceData, ref requestedProps, this.Pane, this.ButtonState);
		}

		#endregion InitializeDefaultAppearance

		#endregion //Methods

	}
	#endregion //PaneCaptionButtonUIElement Class

	#region CaptionButtonImageUIElement Class

	/// <summary>
	/// UI element for the caption button of a pane.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CaptionButtonImageUIElement : ImageUIElementBase
	{
		/// <summary>
		/// The owning button, from which the image, button state and style are read.
		/// </summary>
		private PaneCaptionButtonUIElement captionElement;

		/// <summary>
		/// Contructor
		/// </summary>
		/// <param name="parent"></param>
		public CaptionButtonImageUIElement(PaneCaptionButtonUIElement parent) : base(parent)
		{
			this.captionElement = parent;
			this.Scaled = true;
		}

		/// <summary>
		/// Draw image
		/// </summary>
		public override Image Image
		{
			get
			{
				// The image is never stored here: each read goes back to the owning button, so it
				// follows changes to the button kind or to the manager's images.
				return this.captionElement.GetImage();
			}
			set
			{
				// Setting is rejected because the image is always derived from the owning button.
				throw new System.NotSupportedException(Shared.SR.GetString("LE_V2_Exception_37"));
			}
		}
		
		/// <summary>
		/// Overriden. Returns a boolean indicating whether the region of the parent element  
		/// where this element is positioned should be removed from the clipping region of the parent.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Overriden. Indicates if element be drawn disabed.
		/// </summary>
		protected override bool CanRenderDisabled
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// DrawTheme
		/// </summary>
		/// <param name="drawParams">UI element draw parameters.</param>
		/// <returns></returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return true;
		}

		/// <summary>
		/// Method that may be overridden in order to further shrink the image rect given an inner display rect.
		/// </summary>
		/// <param name="displayRect">The calculated display rect</param>
		protected override void AdjustImageDisplayRect(ref Rectangle displayRect)
		{
			// The image is shifted by the offset the draw cache reports for the owning button's
			// state, style and type; an empty offset leaves it in place.
			Size imageOffset = DrawCache.GetButtonImageOffset(captionElement.ButtonState, captionElement.ButtonStyle, captionElement.ButtonType, false);
			
			if (imageOffset.IsEmpty == false)
				displayRect.Offset(imageOffset.Width, imageOffset.Height);
		}

		/// <summary>
		/// GetImageAttributes
		/// </summary>
		/// <param name="drawParams">UI element draw parameters.</param>
		protected override System.Drawing.Imaging.ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			// Pure magenta in the image is remapped to the fore color resolved for this element's
			// enabled state, so single-color glyphs follow the button's text color. No mapping is
			// added when the base returns no attributes.
			System.Drawing.Imaging.ImageAttributes attributes = base.GetImageAttributes(ref drawParams);

			if (attributes != null)
			{
				System.Drawing.Imaging.ColorMap colorMap = new System.Drawing.Imaging.ColorMap();

				colorMap.OldColor = Color.Magenta;
				colorMap.NewColor = drawParams.AppearanceData.GetForeColor( this.Enabled);
				
				attributes.SetRemapTable(new System.Drawing.Imaging.ColorMap[] { colorMap } );
			}

			return attributes;
		}
	}

	#endregion //CaptionButtonImageUIElement Class
}
