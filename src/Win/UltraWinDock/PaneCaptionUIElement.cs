/*
 * Lays out and handles the caption bar of a dockable pane. On each layout the caption's inner rect
 * serves as a shrinking work area. An optional grab handle is cut from one end first, then the
 * Close, Pin, Maximize, Minimize and Menu buttons in that order where the pane shows them, and
 * whatever is left becomes the image-and-text area. Elements from the previous layout are pulled
 * out of the old collection and reused. Left mouse-downs activate the pane and may start a drag, a
 * left double-click can toggle the docked state, and the text area shows a tooltip when the
 * caption text is cut off.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	#region PaneCaptionUIElement Class

	/// <summary>
	/// UI element that represents the caption portion of a <see cref="DockablePaneBase"/>.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PaneCaptionUIElement : UIElement
	{
	
		#region Private Members

		/// <summary>
		/// Created lazily by ImageAndTextElement and kept afterwards; InitAppearance keeps its text
		/// in step with the pane's text.
		/// </summary>
		private ImageAndTextUIElementEx imageAndTextElement = null;
		/// <summary>
		/// Set by a left mouse-down and cleared by the left release, so OnDoubleClick can tell a
		/// left double-click from one made with another button.
		/// </summary>
		private bool leftButtonDown = false;

		#endregion //Private Members
		
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		public PaneCaptionUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion //Constructors
	
		#region Properties

		/// <summary>
		/// Returns the <see cref="DockablePaneBase"/> whose caption is represented by this element.
		/// </summary>
		private DockablePaneBase Pane
		{	
			get
			{				
				return this.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
			}
		}
		
		/// <summary>
		/// Indicates the character to display given a specific border style (read-only)
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{	
				DockablePaneBase pane = this.Pane;

				// Solid is used only when no pane is found.
				if ( pane != null )
					return pane.SettingsResolved.BorderStyleCaption;
				
				return UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		///  Returns the child UIElement that manages drawing of the text and image for the caption.
		/// </summary>
		protected internal ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if ( this.imageAndTextElement == null )
				{
					// Hotkey prefixes are hidden, so an ampersand marker in a pane's text is not
					// drawn as an underline.
					this.imageAndTextElement = new PaneCaptionTextAreaUIElement( this );
					this.imageAndTextElement.HotkeyPrefix = HotkeyPrefix.Hide;
				}

				return this.imageAndTextElement;
			}
		}

		private UltraDockManager DockManager
		{
			get
			{
				return this.ControlElement.UltraControl as UltraDockManager;
			}
		}

		/// <summary>
		/// Overridden, returns the region where child elements should be clipped.
		/// </summary>
		protected override System.Drawing.Rectangle ClipRectChildren
		{
			get
			{
				// Children are clipped to the area inside the caption border, so text and buttons
				// cannot paint over the border.
				return this.RectInsideBorders;
			}
		}

		/// <summary>
		/// Overridden. Returns a boolean indicating whether the child elements should be clipped to the inner region of this element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="UIRole"/> that is associated with this element <see cref="UIElement"/>.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{
			get
			{
				DockablePaneBase pane = this.Pane;
				if (pane != null)
					return pane.UIRoleCaption;

				return null;
			}
		}
		#endregion //Properties
		
		#region Methods

		#region InitAppearance

		/// <summary>
		/// InitAppearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			DockablePaneBase pane = this.Pane;

			if ( pane != null )
			{
				// The text is copied only when it differs under a case-sensitive, current-culture
				// comparison, which avoids reassigning it on every appearance pass.
				if ( String.Compare(pane.Text, this.ImageAndTextElement.Text, false, CultureInfo.CurrentCulture ) != 0 )
					this.ImageAndTextElement.Text = pane.Text;

				pane.SettingsResolved.ResolveCaptionAppearance( ref appearance, ref requestedProps );
			}
			
			base.InitAppearance (ref appearance, ref requestedProps);
		}

		#endregion //InitAppearance

		/// <summary>
		/// Positions the child elements of this element based on the current state of this element and its 
		/// associated elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The previous children are kept in oldElements and the backing field is dropped. The
			// layout then starts from an empty set, while AddGrabHandle and AddButton can still
			// pull earlier elements back out for reuse.
			UIElementsCollection oldElements = this.ChildElements;

			// clear the elements collection
			this.childElementsCollection = null;

			DockablePaneBase pane = this.Pane;

			// Without a pane or a manager the caption has no children; the helpers below rely on
			// the manager being present.
			if ( pane == null || pane.Manager == null )
				return;

			Rectangle workRect = this.RectInsideBorders;
			Location location = pane.CaptionLocation;
			CaptionStyle captionStyle = pane.Manager.CaptionStyleResolved;

			// The grab handle is cut first, so it sits at the start of a horizontal caption and at
			// the bottom of a vertical one. Each button then takes its slice from what remains,
			// and the call order decides where each button ends up.
			this.AddGrabHandle( pane, ref workRect, oldElements );
			
			this.AddButton(PaneButton.Close, pane, location, ref workRect, oldElements);
			this.AddButton(PaneButton.Pin, pane, location, ref workRect, oldElements);
			this.AddButton(PaneButton.Maximize, pane, location, ref workRect, oldElements);
			this.AddButton(PaneButton.Minimize, pane, location, ref workRect, oldElements);
			this.AddButton(PaneButton.Menu, pane, location, ref workRect, oldElements);

			// If the handle and buttons used up the whole area, no text area is added.
			if ( workRect.Width <= 0 || workRect.Height <= 0 )
				return;

			this.ImageAndTextElement.ScaledImageSize = pane.Manager.ImageSizeCaptionResolved;
			this.ImageAndTextElement.ScaleImage = pane.Manager.ScaleImages;

			AppearanceData appData = new AppearanceData();
			// Only alignment is resolved here; the text itself is synced in InitAppearance.
			AppearancePropFlags requestedProps = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign
				| AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

			pane.SettingsResolved.ResolveCaptionAppearance ( ref appData, ref requestedProps);

			this.ImageAndTextElement.ImageHAlign  = appData.ImageHAlign;
			this.ImageAndTextElement.ImageVAlign  = appData.ImageVAlign;

			this.ImageAndTextElement.TextHAlign   = appData.TextHAlign;
			this.ImageAndTextElement.TextVAlign   = appData.TextVAlign;

			
			this.ImageAndTextElement.Rect = workRect;
			this.ChildElements.Add( this.ImageAndTextElement );
		}

		/// <summary>
		/// Cuts a square button plus a 2-pixel gap from workRect. With near alignment, buttons
		/// stack in from the left of a horizontal caption or up from the bottom of a vertical one.
		/// With far alignment, they stack in from the right or down from the top. Either way, the
		/// first button added (Close) ends up outermost.
		/// </summary>
		private void AddButton( PaneButton btn, DockablePaneBase pane, Location location, ref Rectangle workRect, 
			UIElementsCollection oldElements )
		{
			if ( !pane.ShowButton( btn ) )
				return;
			
			if ( workRect.Width <= 0 || workRect.Height <= 0 )
				return;

			// make the caption button square
			//
			bool vert = location == Location.Left || location == Location.Right;
			// The side is the caption's thickness less one pixel, except for Office2003 captions
			// at least 19 pixels tall, which cap it at MAX_BUTTON_SIZE. For example, a horizontal
			// work area 20 pixels high gives a side of 17 under Office2003 and 19 otherwise.
			int side = !vert ? workRect.Height : workRect.Width;

			UltraDockManager manager = pane.Manager;

			bool is2003 = manager != null && manager.CaptionStyleResolved == CaptionStyle.Office2003;

			if (is2003 && workRect.Height >= MAX_BUTTON_SIZE + 2)
				side = MAX_BUTTON_SIZE;
			else
				side -= 1;

			if ( side <= 0 )
				return;

			Size buttonSize = new Size( side, side );
			Point buttonLocation;

			if ( vert )
			{
				if ( pane.Manager.CaptionButtonAlignment == CaptionButtonAlignment.Near )
				{
					buttonLocation      = new Point( workRect.Left + 1, workRect.Bottom - ( side + 2 ) );
				
					workRect.Height    -= ( side + 2 );
				}
				else
				{
					buttonLocation      = new Point( workRect.Left + 1, workRect.Top + 2);

					workRect.Height    -= ( side + 2 );

					workRect.Y         += ( side + 2 );
				}
			}
			else
			{
				if ( pane.Manager.CaptionButtonAlignment == CaptionButtonAlignment.Near )
				{
					buttonLocation      = new Point( workRect.Left + 2, workRect.Top + 1 );
					workRect.X         += ( side + 2 );
					workRect.Width     -= ( side + 2 );
				}
				else
				{
					// For a far-aligned button with side 19 in a work area at x 0 that is 200
					// wide, the button goes at x 179 and the area shrinks to 179 wide, so the next
					// button lands to its left.
					buttonLocation      = new Point( workRect.Right - ( side + 2 ), workRect.Top + 1);

					workRect.Width     -= ( side + 2 );
				}
			}
			
			// Office2003 buttons smaller than the caption are centred across it; with a height of
			// 20 and a side of 17, the button moves down by 1 pixel.
			if (is2003)
			{
				Rectangle r = this.RectInsideBorders;

				if (vert)
					buttonLocation.Offset((workRect.Width - side)/2, 0);					
				else
					buttonLocation.Offset(0, (workRect.Height - side)/2);
			}

			// Any earlier caption button is reused whichever kind it showed before; Reset clears
			// its hover and press state, and the PaneButton setter then retargets it.
			PaneCaptionButtonUIElement element =
				UIElement.ExtractExistingElement( oldElements, typeof( PaneCaptionButtonUIElement ), true ) as PaneCaptionButtonUIElement;

			if ( element == null )				
				element = new PaneCaptionButtonUIElement( this );
			else
				element.Reset();
			
			element.PaneButton  = btn;
			element.Rect        = new Rectangle( buttonLocation, buttonSize );

			this.ChildElements.Add( element );
		}

		/// <summary>
		/// Reserves the grab handle plus 6 pixels of spacing. On a horizontal caption the handle
		/// starts 3 pixels in and spans the full height, and the work area moves right. On a
		/// vertical caption it sits 3 pixels above the bottom, and the work area loses that height.
		/// For a width of 4 at x 0, the handle covers x 3 to 7 and the work area starts at x 10.
		/// </summary>
		private void AddGrabHandle( DockablePaneBase pane, ref Rectangle workRect, UIElementsCollection oldElements )
		{
			if (pane == null)
				return;

			UltraDockManager manager = pane.Manager;
			CaptionGrabHandleStyle grabHandleStyle = pane.SettingsResolved.GrabHandleStyle;

			if (grabHandleStyle == CaptionGrabHandleStyle.None)
				return;

			Location location = pane.CaptionLocation;
			bool vert = location == Location.Left || location == Location.Right;

			Rectangle grabHandleRect = Rectangle.Empty;

			// The manager is used without its own check; PositionChildElements has already
			// returned early when the pane has no manager.
			int dim = vert ? manager.VerticalCaptionGrabHandleHeightResolved : 
				manager.HorizontalCaptionGrabHandleWidthResolved ;

			int buffer = 6 + dim;

			if (vert)
			{
				Point p = workRect.Location;

				grabHandleRect = new Rectangle(p.X, 
					workRect.Bottom - (dim + 3), 
					workRect.Width, 
					dim);

				workRect.Height    -= buffer;
			}
			else
			{
				grabHandleRect = new Rectangle(workRect.X + 3, 
					workRect.Y, 
					dim, 
					workRect.Height);

				workRect.X += buffer;
				workRect.Width -= buffer;
			}

			PaneCaptionGrabHandleUIElement element =
				UIElement.ExtractExistingElement( oldElements, typeof( PaneCaptionGrabHandleUIElement ), true ) as PaneCaptionGrabHandleUIElement;

			// An existing grab handle is re-initialised with the pane rather than rebuilt.
			if ( element == null )				
				element = new PaneCaptionGrabHandleUIElement(this, pane);
			else
				element.Initialize(pane);

			element.Rect        = grabHandleRect;

			this.ChildElements.Add( element );
		}

		#region OnMouseDown
		
		/// <summary>
		/// OnMouseDown
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			DockablePaneBase pane = this.Pane;

			if (pane != null)
			{
				pane.Activate();

				// A left press on a pinned pane's caption is offered to the drag manager first; if
				// the drag manager takes it, the event is consumed and the base handler is
				// skipped. Unpinned panes never start a drag from here.
				if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
				{
					this.leftButtonDown = true;

					if (!pane.IsUnpinned)
					{
						if (this.DockManager.DragManager.ProcessMouseDown(this, e))
							return true;
					}
				}
				else
					this.leftButtonDown = false;
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion //OnMouseDown

		#region OnMouseUp
		
		/// <summary>
		/// OnMouseUp
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// The flag is cleared only on a left release, so releasing another button in between
			// does not lose it.
			if (this.leftButtonDown && (e.Button & MouseButtons.Left) != 0)
				this.leftButtonDown = false;

			return base.OnMouseUp (e);
		}
		#endregion //OnMouseUp
		
		#region OnCaptureAborted
		/// <summary>
		/// OnCaptureAborted
		/// </summary>
		protected override void OnCaptureAborted()
		{
			base.OnCaptureAborted ();
		}
		#endregion //OnCaptureAborted

		#region DrawTheme

		/// <summary>
		/// DrawTheme
		/// </summary>
		/// <param name="drawParams">UI element draw parameters.</param>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			DockablePaneBase pane = this.Pane;

			Rectangle rect = this.Rect;

			// A floating dock area's caption is drawn out over the window frame. Inflating by the
			// frame border and then taking the height back keeps the bottom edge fixed, so with a
			// 4x4 border the rect grows 4 pixels on the left, right and top only.
			if (this.DockManager.IsFloatingDockAreaCaption(pane))
			{
				Size floatingBorderSize = SystemInformation.FrameBorderSize;
				rect.Inflate(floatingBorderSize);

				// reduce back down since the border thickness is part of the caption
				rect.Height -= floatingBorderSize.Height;
			}

			ThemedWindow.WindowEnabledState enabled;

			// Disabled takes precedence; an enabled caption is drawn active only when its pane is
			// the active one.
			if ( !this.Enabled )
				enabled = ThemedWindow.WindowEnabledState.Disabled;
			else if (pane.IsActive)
				enabled = ThemedWindow.WindowEnabledState.Active;
			else
				enabled = ThemedWindow.WindowEnabledState.Inactive;

			return XPThemes.Window.DrawWindowCaption(true, ThemedWindow.WindowState.Normal, enabled,
				ref drawParams,
				rect, 
				rect);
		}

		#endregion DrawTheme

		#region OnClick

		/// <summary>
		/// OnClick
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick ();

			DockablePaneBase pane = this.Pane;

			// Children are dirtied, and so laid out again, only when Activate returns true.
			if (pane != null && pane.Activate())
				this.DirtyChildElements();
		}

		#endregion OnClick

		#region OnDoubleClick

		/// <summary>
		/// OnDoubleClick
		/// </summary>
		/// <param name="adjustableArea"></param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			DockablePaneBase pane = this.Pane;

			// Only a left double-click on a pinned pane toggles anything. A pane inside a tab or
			// sliding group toggles the whole group, governed by the group's DoubleClickAction;
			// otherwise the pane toggles itself by its own setting. With no parent, the style
			// falls back to the pane's own, but the second branch is still taken.
			if ( this.leftButtonDown && pane != null && !pane.IsUnpinned )
			{
				DockableGroupPane groupPane         = pane.Parent;
				ChildPaneStyle    childPaneStyle    = groupPane != null ? groupPane.ChildPaneStyle : pane.PaneStyle;
				bool              tabbedOrSliding   = childPaneStyle == ChildPaneStyle.TabGroup
					|| childPaneStyle == ChildPaneStyle.SlidingGroup;

				if( groupPane != null && tabbedOrSliding )
				{
					if (groupPane.SettingsResolved.DoubleClickAction == PaneDoubleClickAction.ToggleDockedState)
						groupPane.ToggleDockState();
				}
				else
				{
					if (pane.SettingsResolved.DoubleClickAction == PaneDoubleClickAction.ToggleDockedState)
						pane.ToggleDockState();
				}
			}

			base.OnDoubleClick( adjustableArea );
		}

		#endregion OnDoubleClick

		#region DrawChildElements

		/// <summary>
		/// DrawChildElements
		/// </summary>
		/// <param name="drawParams">UI element draw parameters.</param>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			// Extra lines are drawn over the children only for non-themed, non-floating captions
			// in VC6 style; every other case returns after the base drawing.
			base.DrawChildElements (ref drawParams);

			UltraDockManager dockManager = this.DockManager;

			if ( dockManager == null || this.Pane == null )
				return;

			if (drawParams.UsesThemes)
				return;

			// floating docks are handled directly by the window since its non-client.
			if (dockManager.IsFloatingDockAreaCaption(this.Pane))
				return;

			switch (dockManager.CaptionStyleResolved)
			{
				case CaptionStyle.VC6:
					break;
				default:
					return;
			}

			Graphics g = drawParams.Graphics;
			Color color = drawParams.GetAlphaBlendColor( drawParams.AppearanceData.BorderColor3DBase );

			bool vert = this.Pane.HasVerticalCaption;

			// The lines are placed from the text area's rect, so they run beside the caption text
			// and stop at the buttons and grab handle.
			Rectangle r = this.ImageAndTextElement.Rect;

			// Adjust to not be in line with the text since the text is split by the pin in VC6
			const int buffer = 2;
			if ( vert )
				r.Inflate(0, -buffer);
			else
				r.Inflate(-buffer, 0);

			Utilities.DrawVC6Lines(g, r, color, vert);
		}
		#endregion //DrawChildElements

		#endregion //Methods

		/// <summary>
		/// Upper limit on Office2003 caption button size, applied only when the work area is at
		/// least 2 pixels taller than this limit.
		/// </summary>
		static private readonly int MAX_BUTTON_SIZE = 17;
	}
	#endregion //PaneCaptionUIElement Class

	#region PaneCaptionTextAreaUIElement
	/// <summary>
	/// UIElement for a caption area.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PaneCaptionTextAreaUIElement : ImageAndTextUIElementEx
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public PaneCaptionTextAreaUIElement(PaneCaptionUIElement parent) : base(parent)
		{
			// Tracking rendered characters lets OnMouseHover tell when the caption text was cut
			// off.
			this.TextElement.TrackCharactersRendered = true;
		}
		
		private UltraDockManager DockManager
		{
			get
			{
				return this.ControlElement.UltraControl as UltraDockManager;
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
		/// Returns the associated <see cref="DockablePaneBase"/> with the caption area.
		/// </summary>
		private DockablePaneBase Pane
		{	
			get
			{				
				return this.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
			}
		}

		#region Methods

		#region OnMouseHover
		/// <summary>
		/// OnMouseHover
		/// </summary>
		protected override void OnMouseHover()
		{
			UltraDockManager manager = this.DockManager;
			DockablePaneBase pane = this.Pane;

			if (manager != null && pane != null)
			{
				// The pane's ToolTipCaption wins. Failing that, the full text is shown only when
				// fewer characters were rendered than the text holds, meaning it was truncated.
				// Otherwise the tooltip is requested with an empty or null string.
				string s = pane.ToolTipCaption;

				if (s == null || s.Length == 0)
				{
					TextUIElementBase txt = this.TextElement;

					if (txt.Text != null && txt.Text.Length > txt.CharactersRendered)
						s = txt.Text;
				}

				manager.ShowToolTip(this, s, true);
			}

			base.OnMouseHover ();
		}
		#endregion //OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// OnMouseLeave
		/// </summary>
		protected override void OnMouseLeave()
		{
			UltraDockManager manager = this.DockManager;

			if (manager != null)
				manager.HideToolTip();

			base.OnMouseLeave ();
		}

		#endregion OnMouseLeave

		#region DrawChildElements

		/// <summary>
		/// DrawChildElements
		/// </summary>
		/// <param name="drawParams">UI element draw parameters.</param>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			UltraDockManager manager = this.DockManager;

			// The manager can suppress the caption's image and text for this pane; without a
			// manager they are always drawn.
			if (manager != null && manager.DrawCaptionImageAndText(this.Pane) == false)
				return;

			base.DrawChildElements (ref drawParams);
		}

		#endregion DrawChildElements

		#endregion //Methods

	}
	#endregion //PaneCaptionTextAreaUIElement
}
