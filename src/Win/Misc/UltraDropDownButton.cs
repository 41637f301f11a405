namespace Infragistics.Win.Misc
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using Infragistics.Shared;
	using Infragistics.Win.Misc.Design;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// A <see cref="ButtonBase"/>-derived control that supports a drop-down popup, using either a drop-down button itself, or a split style with a small button that will activate the popup. 
	/// </summary>
	/// <remarks>
	/// <p class="body">The <see cref="UltraDropDownButton"/> control can be used where a drop-down button is required, such as when an ActiveX button-like container control for a <see cref="ColumnStyle.DropDownCalendar"/> editor is required.</p>
	/// <p class="body">The <see cref="PopupItemProvider"/> and <see cref="PopupItemKey"/> properties are used where it is required to deserialize a cross-control reference to the popup item at design time. The <see cref="IPopupItem"/> class can be assigned directly to the <see cref="PopupItem"/> property.</p>
	/// <p class="body">To activate and show popup, call <see cref="DropDown"/>.</p>
	/// </remarks>
	[Infragistics.Shared.ComponentName("UltraDropDownButton")]
	[ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraDropDownButton.bmp")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[Designer(typeof(UltraDropDownButtonDesigner), typeof(System.ComponentModel.Design.IDesigner))]
	[DefaultEvent("Click"), DefaultProperty("PopupItem")]
	[Infragistics.Shared.LocalizedDescription("LD_UltraDropDownButton")]
	[ComVisible(true)]
	public class UltraDropDownButton : UltraButtonBase, IUltraLicensedComponent
	{
		/// <summary>
		/// Keys into the control's Events list; the handlers for DroppingDown and ClosedUp are
		/// stored there rather than in event fields.
		/// </summary>
		private static readonly object EventDroppingDown = new object();
		private static readonly object EventClosedUp = new object();

		/// <summary>
		/// Width reserved for the arrow part. Preferred size and text width both allow for it.
		/// </summary>
		internal const int SplitButtonWidthDefault = 13;
		private IPopupItemProvider popupProvider;
		private string popupItemKey;
		private IPopupItem popupItem;
		/// <summary>
		/// Set only while a popup is showing and cleared when it closes. IsDroppedDown is derived
		/// from it.
		/// </summary>
		private IPopupItem currentPopupItem;
		private UltraLicense license;
		private PopupInfo popupInfo;

		private DropDownButtonControlUIElement controlElement;
		private const SplitButtonDisplayStyle StyleDefault = SplitButtonDisplayStyle.SplitButton;
		private SplitButtonDisplayStyle style;
		private DefaultableBoolean rightAlignPopup;

		/// <summary>
		/// Creates a new UltraDropDownButton
		/// </summary>
		public UltraDropDownButton()
		{
			this.license = Utilities.ValidateLicense(typeof(UltraDropDownButton), this);
		}

		/// <summary>
		/// Returns the main UI element of the control, creating it when needed.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// A disposed element is replaced, so callers never get a dead element back.
				if (this.controlElement == null || this.controlElement.Disposed)
				{
					this.controlElement = new DropDownButtonControlUIElement(this);
				}
				return this.controlElement;
			}
		}

		/// <summary>
		/// Specifies whether the control is displayed as a SplitButton, with a seperate button that activates a drop down button.
		/// </summary>		
		[LocalizedDescription("LD_UltraDropDownButton_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(StyleDefault)]
		public SplitButtonDisplayStyle Style
		{
			get
			{
				return this.style;
			}

			set
			{
				// A repeated value returns before validation, so re-assigning the current style
				// raises no notifications.
				if (this.style == value)
					return;

				// Validate before storing so an undefined cast value never reaches the field.
				if (!Enum.IsDefined(typeof(SplitButtonDisplayStyle), value))
					throw new InvalidEnumArgumentException(Shared.SR.GetString("LE__Exception_2"), (int)value, typeof(SplitButtonDisplayStyle));

				this.style = value;
				// The split and arrow parts depend on the style, so the child elements must be
				// rebuilt.
				this.ControlUIElement.DirtyChildElements();
				this.NotifyPropChange(DropDownButtonPropertyIds.Style);
				// The accessible child count depends on Style (one for DropDownButtonOnly,
				// otherwise two), so clients are told the children changed.
				this.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
			}
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		/// <summary>
		/// Gets or sets an object that provides popup items at design-time.
		/// </summary>
		[DefaultValue(null), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public IPopupItemProvider PopupItemProvider
		{
			get { return this.popupProvider; }
			set { this.popupProvider = value; }
		}

		/// <summary>
		/// Gets or sets a unique key for a popup item provided by a given <see cref="IPopupItemProvider"/> at design-time.
		/// </summary>                
		[DefaultValue(null), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string PopupItemKey
		{
			get { return this.popupItemKey; }
			set { this.popupItemKey = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="IPopupItem"/> that is used when the control is activated.
		/// </summary>
		[LocalizedDescription("LD_UltraDropDownButton_P_PopupItem")]
		[LocalizedCategory("LC_Behavior")]
		public IPopupItem PopupItem
		{
			get { return this.popupItem; }
			set
			{
				if (this.popupItem == value)
					return;

				this.popupItem = value;
				this.NotifyPropChange(DropDownButtonPropertyIds.PopupItem);
			}
		}

		/// <summary>
		/// Returns true if the popup item is currently shown.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDroppedDown
		{
			get { return this.currentPopupItem != null; }
		}

		private PopupInfo PopupInfo
		{
			get
			{
				if (this.popupInfo == null)
					this.popupInfo = new PopupInfo(this);
				return this.popupInfo;
			}
		}

		internal bool HasSplitDropDownButton
		{
			get
			{
				// Only the SplitButton style has a separate button part. It enables the Space
				// handling in the key overrides.
				return this.style == SplitButtonDisplayStyle.SplitButton;
			}
		}

		/// <summary>
		/// Gets the default size.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size(144, 28); }
		}

		
		/// <summary>
		/// Indicates if the popup should be right-aligned.
		/// </summary>
		/// <remarks>
		/// <p class="body">An object of type <see cref="DefaultableBoolean"/> specifying if the popup should be right-aligned. The default <see cref="DefaultableBoolean"/> value for this property is <b>Default</b>. This is useful for calendar dropdowns that need to be right-aligned because they are at the right edge of the screeen.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDropDownButton_P_RightAlignPopup")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(DefaultableBoolean.Default)]			
		public DefaultableBoolean RightAlignPopup
		{
			get	{   return this.rightAlignPopup; }
			set
			{
				if( this.rightAlignPopup != value )
				{
					if ( ! Enum.IsDefined( typeof(DefaultableBoolean), value) )
					{
						throw new InvalidEnumArgumentException( Shared.SR.GetString("LE__Exception_2"),(int)value, typeof(DefaultableBoolean) );
					}

					this.rightAlignPopup = value;

					this.NotifyPropChange( DropDownButtonPropertyIds.RightAlignPopup );
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating if the popup should be right-aligned. This returns true if the <see cref="RightAlignPopup"/> property is set to <b>True</b> or the <see cref="RightAlignPopup"/> property is set to <b>Default</b> and the <see cref="SystemInformation.RightAlignedMenus"/> is set to <b>True</b>. Returns false otherwise.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RightAlignPopupResolved
		{
			get
			{
				// Default, and any other value, defers to the system setting for right-aligned
				// menus.
				switch( this.rightAlignPopup )
				{
					case DefaultableBoolean.False:
						break;

					case DefaultableBoolean.True:
						return true;

					default:
						return SystemInformation.RightAlignedMenus;
				}
				return false;
			}
		}
		
		/// <summary>
		/// Calculates the size of the control based on the display text and button style.
		/// </summary>
		/// <param name="proposedSize"></param>
		/// <returns></returns>
		protected override Size CalculatePreferredSize(System.Drawing.Size proposedSize)
		{
			// Size the content without the arrow part, then add it back. For example, a proposed
			// width of 200 reaches the base as 187, and a base result of 90 becomes 103.
			proposedSize.Width -= SplitButtonWidthDefault;
			Size s = base.CalculatePreferredSize(proposedSize);
			s.Width += SplitButtonWidthDefault;
			return s;
		}

		/// <summary>
		/// Calculate how much width is available for the text itself. This takes into consideration if there is an image and other buttons that are NOT to be covered by the text.
		/// </summary>
		/// <param name="width"></param>
		/// <returns></returns>
		protected override int CalculateWidthAvailable(int width)
		{
			width = base.CalculateWidthAvailable(width);
			// Keeps the text from running under the arrow part. Nothing here stops the result from
			// going below zero.
			width -= SplitButtonWidthDefault;
			return width;
		}

		/// <summary>
		/// Called when the button control receives the ButtonKeyDown message.
		/// </summary>
		/// <param name="e"></param>
		protected override void ButtonKeyDown(KeyEventArgs e)
		{
			if (!e.Handled)
			{
				// Only an unmodified Down opens the popup. Down while the popup is open falls
				// through to the base class.
				if ((e.KeyData == Keys.Down) && !this.IsDroppedDown)
				{
					this.DropDown();
				}
				else if ((e.KeyData == Keys.Space) && this.HasSplitDropDownButton)
				{
					SplitButtonUIElement uie = this.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement)) as SplitButtonUIElement;
					// Skip this when the mouse has captured the button part, so the mouse keeps
					// control of its state.
					if ((uie != null) && (this.ControlUIElement.ElementWithMouseCapture != uie))
					{
                        if (!uie.IsMouseDown)
                        {
                            // Dirty the children before changing the state only when the mouse is
                            // not already pressing it.
                            uie.DirtyChildElements(true);
                        }
						// Shows the button part as pressed while Space is held.
						uie.ButtonState = UIElementButtonState.MouseDownAndOver;
					}
				}
				else if ((e.KeyData == Keys.Escape) && this.IsDroppedDown)
				{
					
					//close the dropdown
					this.CloseUp();
				}
			}

			base.ButtonKeyDown(e);
		}

		/// <summary>
		/// Called when the button control receives the ButtonKeyUp message.
		/// </summary>
		/// <param name="e"></param>
		protected override void ButtonKeyUp(KeyEventArgs e)
		{
			if (e.KeyData == Keys.Space)
			{
				SplitButtonUIElement uie = this.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement)) as SplitButtonUIElement;
				// Undo the pressed look set on Space down, unless the mouse owns the element.
				if ((uie != null) && (this.ControlUIElement.ElementWithMouseCapture != uie))
				{
					if (!uie.IsMouseDown)
					{
						uie.DirtyChildElements(true);
					}
					uie.Reset();
				}

				if (!e.Handled)
				{
					// In split style the click is raised here on Space release. A handled key
					// still resets the visuals but raises no click.
					if (this.HasSplitDropDownButton)
					{
						this.PerformClick();
					}
				}

				this.ControlUIElement.DirtyChildElements(true);
				
			}

			base.ButtonKeyUp(e);
		}

		private void OnPopupProviderClosed(object sender, EventArgs e)
		{
			// Unhook before clearing so this handler cannot fire again for a popup that is no
			// longer current.
			if (this.currentPopupItem != null)
				this.currentPopupItem.Closed -= new EventHandler(this.OnPopupProviderClosed);

			// Cleared before ClosedUp is raised, so handlers already see IsDroppedDown as false.
			this.currentPopupItem = null;
			this.ControlUIElement.DirtyChildElements(true);
			this.OnClosedUp(EventArgs.Empty);
		}

		/// <summary>
		/// Activates the popup and displays it.
		/// </summary>
		public virtual void DropDown()
		{
			// Already open: a second call does nothing, so the Closed handler is never added
			// twice.
			if (this.IsDroppedDown)
				return;

			if ( this.IsDisposed || this.Disposing )
				return;

			// Raised before the popup is resolved, so a handler can cancel, or assign PopupItem
			// and have it used for this drop-down.
			CancelEventArgs cea = new CancelEventArgs();
			this.OnDroppingDown(cea);
			if (cea.Cancel)
				return;

			// An explicit PopupItem wins; the provider and key are consulted only when it is null.
			// With neither, nothing is shown and ClosedUp is never raised.
			IPopupItem popup = this.PopupItem;
			if (popup == null && this.PopupItemProvider != null)
				popup = this.PopupItemProvider.GetPopupItem(this.PopupItemKey);
			if (popup == null)
				return;

			this.currentPopupItem = popup;
			// Hooked before Show so that a close during Show is still seen.
			this.currentPopupItem.Closed += new EventHandler(this.OnPopupProviderClosed);
				
			
			this.PopupInfo.AlignRight = this.RightAlignPopupResolved;				

			// The anchor is the bottom-right corner when right-aligned, otherwise the bottom-left.
			// For the 144x28 default size that is client point (144,28) or (0,28), converted to
			// screen.
			if ( this.PopupInfo.AlignRight )
				this.PopupInfo.PreferredLocation = this.PointToScreen(new Point(this.Width, this.Height));
			else
				this.PopupInfo.PreferredLocation = this.PointToScreen(new Point(0, this.Height));

			// The popup is told to keep clear of the button's own area.
			this.PopupInfo.ExclusionRect = this.RectangleToScreen(this.DisplayRectangle);
			this.PopupInfo.SourceControl = this;
			this.currentPopupItem.Show(this.PopupInfo);

			// Closed may already have cleared currentPopupItem during Show. If the popup did not
			// appear, drop it without raising ClosedUp.
			if (this.currentPopupItem != null && !this.currentPopupItem.IsDisplayed)
			{
				this.currentPopupItem.Closed -= new EventHandler(this.OnPopupProviderClosed);
				this.currentPopupItem = null;
			}

			this.ControlUIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Closes the drop-down popup.
		/// </summary>
		public virtual void CloseUp()
		{
			if (this.IsDroppedDown == false)
				return;

			// Only asks the popup to close. The state is cleared and ClosedUp is raised from the
			// Closed handler.
			if (this.currentPopupItem != null)
				this.currentPopupItem.Close();
		}

		internal void InvokeClick()
		{
			this.OnClick(EventArgs.Empty);
		}

		/// <summary>
		/// Checks if a given set of keys are used as inputs.
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// A mask test, so Down combined with modifiers, such as Shift+Down, also counts as an
			// input key.
			if ((keyData & Keys.Down) == Keys.Down)
				return true;
			else
				return base.IsInputKey(keyData);
		}

		/// <summary>
		/// Closes the popup when the component loses focus.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLeave(EventArgs e)
		{
			// Moving focus away closes an open popup.
			if (this.IsDroppedDown)
				this.CloseUp();
			base.OnLeave(e);
		}

		/// <summary>
		/// Creates a component role.
		/// </summary>
		/// <returns></returns>
		protected override ComponentRole CreateComponentRole()
		{
			return	new MiscControlRole(this, StyleUtils.ComponentType.UltraDropDownButton);
		}

		#region Events

		/// <summary>
		/// Gets fired right before the drop-down popup is activated.
		/// </summary>
		[LocalizedDescription("LD_UltraDropDownButton_E_DroppingDown")]
		[LocalizedCategory("LC_Action")]
		public event CancelEventHandler DroppingDown
		{
			add { this.Events.AddHandler(UltraDropDownButton.EventDroppingDown, value); }
			remove { this.Events.RemoveHandler(UltraDropDownButton.EventDroppingDown, value); }
		}

		/// <summary>
		/// Gets fired after the popup item has been closed and becomes hidden.
		/// </summary>
		[LocalizedDescription("LD_UltraDropDownButton_E_ClosedUp")]
		[LocalizedCategory("LC_Action")]
		public event EventHandler ClosedUp
		{
			add { this.Events.AddHandler(UltraDropDownButton.EventClosedUp, value); }
			remove { this.Events.RemoveHandler(UltraDropDownButton.EventClosedUp, value); }
		}

		/// <summary>
		/// Raises the <see cref="DroppingDown"/> event.
		/// </summary>
		/// <param name="e"></param>
		/// <seealso cref="DroppingDown"/>
		protected virtual void OnDroppingDown(CancelEventArgs e)
		{
			CancelEventHandler handler = (CancelEventHandler)this.Events[UltraDropDownButton.EventDroppingDown];
			if (null != handler)
				handler(this, e);
		}

		/// <summary>
		/// Raises the <see cref="ClosedUp"/> event.
		/// </summary>
		/// <param name="e"></param>
		/// <seealso cref="ClosedUp"/>
		protected virtual void OnClosedUp(EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[UltraDropDownButton.EventClosedUp];
			if (null != handler)
				handler(this, e);
		}
		#endregion

		#region Base Class Overrides

		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), MergableProperty(false), ParenthesizePropertyName(true), DesignOnly(true)]
		[LocalizedDescription("LD_UltraDropDownButton_P_About"), LocalizedCategory("LC_Design")]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		public object About 
		{
			// Holds no value. It exists so the property grid can host the about-dialog editor.
			get { return null; }
		}

		UltraLicense IUltraLicensedComponent.License 
		{
			get {return this.license;}
		}

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			// Notifications need a live window handle. A Focus event is dropped unless the control
			// really has focus.
			if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
				return;

			// Handle the Bogus Focus event
			if (accEvent == AccessibleEvents.Focus && !this.Focused)
				return;

			this.AccessibilityNotifyClients(accEvent, childID);
        }

        #endregion // Base Class Overrides

        #region CreateAccessibilityInstance

        /// <summary>
        /// Returns the <see cref="AccessibleObject"/> associated with this instance.
        /// </summary>
        /// <returns>An instance of <see cref="AccessibleObject"/> which provides information about this control to accessibility client applications..</returns>
        /// <seealso cref="CreateChildAccessibilityInstance"/>
        /// <seealso cref="CreateAccessibilityInstance(UIElement)"/>
        protected override AccessibleObject CreateAccessibilityInstance()
        { 
            return new UltraDropDownButtonAccessibleObject( this );
        }

        /// <summary>
        /// Returns a <see cref="AccessibleObject"/> for the <see cref="UIElement"/>
        /// </summary>
        /// <param name="relatedObject"></param>
        /// <returns>Returns the <see cref="AccessibleObject"/> associated with the <paramref name="relatedObject"/>.</returns>
        /// <seealso cref="CreateChildAccessibilityInstance"/>
        /// <seealso cref="CreateAccessibilityInstance"/>
        /// <seealso cref="UIElement.AccessibilityInstance"/>
        protected internal virtual AccessibleObject CreateAccessibilityInstance(object relatedObject) 
        {
            AccessibleObject accInstance = null;

            // Local Variables
            SplitButtonDropDownUIElement splitButtonDropDownUIE = relatedObject as SplitButtonDropDownUIElement;
            SplitButtonUIElement splitButtonUIE = relatedObject as SplitButtonUIElement;

            #region SplitButtonDropDownUIElement
            // Maps the two button parts to their accessible objects. Any other element gets null.
            if (splitButtonDropDownUIE != null)
            {
                accInstance = new SplitButtonDropDownUIElement.SplitButtonDropDownUIElementAccessibleObject(splitButtonDropDownUIE).AccessibleObject;
            }
            #endregion SplitButtonDropDownUIElement
            #region SplitButtonUIElement
            else if (splitButtonUIE != null)
            {
                accInstance = new SplitButtonUIElement.SplitButtonUIElementAccessibleObject(splitButtonUIE).AccessibleObject;
            }
            #endregion SplitButtonUIElement

            return accInstance;
        }
        #endregion CreateAccessibilityInstance

        #region UltraDropDownButtonAccessibleObject
        /// <summary>
        /// UltraDropDown button accessible object
        /// </summary>
        protected class UltraDropDownButtonAccessibleObject : UltraControlBase.UltraControlAccessibleObject
        {
            private UltraDropDownButton dropDownButton;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="dropDownButton"></param>
            public UltraDropDownButtonAccessibleObject(UltraDropDownButton dropDownButton) : base(dropDownButton)
            {
                this.dropDownButton = dropDownButton;
            }

            /// <summary>
            /// Gets accessibility information of associated control.
            /// </summary>
            /// <param name="index">A control-specific integer identifying the element to return.</param>
            /// <returns>An AccessibleObject that represents the associated control's child at the specified index.</returns>
            public override AccessibleObject GetChild(int index)
            {

                // Child 0 is the button part and child 1 the arrow part. A negative index, or any
                // index above 1, returns null.
                if (index == 0)
                {
                    // The 1st index is always button portion of the control.
                    SplitButtonUIElement splitButtonUIE = this.dropDownButton.ControlUIElement.GetDescendant(typeof(SplitButtonUIElement)) as SplitButtonUIElement;
                    if (splitButtonUIE != null)
                        return splitButtonUIE.AccessibilityInstance;
                    else
                        return null;
                }
                else
                {
                    // decrement to get the real index.
                    index--;

                    if (index == 0)
                    {
                        // The 2nd index is always drop-down button portion of UltraDropDownButton.
                        SplitButtonDropDownUIElement splitButtonDropDownUIE = this.dropDownButton.ControlUIElement.GetDescendant(typeof(SplitButtonDropDownUIElement)) as SplitButtonDropDownUIElement;
                        if (splitButtonDropDownUIE != null)
                            return splitButtonDropDownUIE.AccessibilityInstance;
                        else
                            return null;
                    }

                    Debug.Assert(false, "UltraDropDownButton does not have more child element.");

                    return null;
                }
            } // End of GetChild()

            /// <summary>
            /// Gets the number of child objects that belong to an accessible object.
            /// </summary>
            /// <returns>The number of child objects belonging to an accessible object.</returns>
            public override int GetChildCount()
            {
                // DropDownButtonOnly has no separate arrow part, so it exposes only one child.
                if (this.dropDownButton.Style == SplitButtonDisplayStyle.DropDownButtonOnly)
                    return 1;
                else
                    return 2;
            }

            /// <summary>
            /// Returns the object at the specified screen coordinates.
            /// </summary>
            /// <param name="x">The horizontal client coordinate. </param>
            /// <param name="y">The vertical client coordinate. </param>
            /// <returns>An System.Windows.Forms.AccessibleObject representing the object at the specified client location. If no object is in that position, this method returns a System.Windows.Forms.AccessibleObject that represents the current providerobject. </returns>
            public override AccessibleObject HitTest(int x, int y)
            {  
                // Hit test order: hosted child controls first, then the base class, then the
                // element tree. The element tree is used only when the base returns this object.
                AccessibleObject accessObject = this.GetChildControlAccessibleObject(x,y);
                if ( accessObject != null )
                    return accessObject;

                AccessibleObject	aoInstance = base.HitTest(x, y);

                if (aoInstance != this)
                    return aoInstance;

                UIElement firstElement = this.dropDownButton.ControlUIElement;
                if( firstElement == null )
                    return null;


                return firstElement.HitTest(x,y);
            }

            /// <summary>
            /// Navigates from a given accessible object.
            /// </summary>
            /// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
            /// <returns>An <see cref="AccessibleObject"/> from the specified direction, or null.</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                        // The button portion of the UltraDropDownButton is always displayed.
                        return this.GetChild(0);

                    case AccessibleNavigation.LastChild:
                        // Return Drop-Down button portion of UltraDropDownButton
                        if (this.dropDownButton.Style == SplitButtonDisplayStyle.DropDownButtonOnly)
                            return this.GetChild(0);
                        else
                            return this.GetChild(1);
                }

                return base.Navigate( navdir );
            }

            #region Overrides

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    // A role the developer set explicitly is honoured; only the Default role is
                    // replaced.
                    if (this.dropDownButton.AccessibleRole != AccessibleRole.Default)
                        return base.Role;

                    // This is to prevent accessible tool from telling the user that this button is a button, because it is not only a button,
                    // but a chunk containing a button and a drop-down button at the 1st and 2nd level respectirvely.
                    return AccessibleRole.StaticText;
                }
            }

            /// <summary>
            /// Gets the state of this accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    // By default, UltraDropDownButton is ReadOnly unless subclass of UltraDropDownButton provides the read/write feature.
                    AccessibleStates states = AccessibleStates.ReadOnly;

                    // Visibility
                    if (this.dropDownButton.Visible == false)
                        states |= AccessibleStates.Invisible;

                    // On/Offscreen
                    Rectangle bounds = this.dropDownButton.Bounds;
                    // Offscreen is reported only for a zero-size control, not for one scrolled or
                    // clipped out of view.
                    if (bounds.IsEmpty)
                        states |= AccessibleStates.Offscreen;

                    return states;
                }
            }

            #endregion      Overrides
        }
        #endregion  UltraDropDownButtonAccessibleObject
    }
}
