using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Design;


namespace Infragistics.Win.UltraWinEditors
{
	#region EditorWithTextDropDownControlBase Class

	/// <summary>
	/// An abstract class that is the base class for all drop down editors (combo, date, dropdownlist, etc..)
	/// </summary>
	[ ComVisible(true) ]
	public abstract class EditorWithTextDropDownControlBase : TextEditorControlBase, 
		IProvidesEmbeddableEditor
	{
		#region Constants
		/// <summary>
		/// Default values here are the ones the Reset and ShouldSerialize methods compare against,
		/// so changing one changes what the designer writes out.
		/// </summary>
		private const UIElementBorderStyle defaultBorderStyle = UIElementBorderStyle.Default;

		#region Events
		private static readonly object EVENT_SELECTIONCHANGECOMMITTED = new object();
		private static readonly object EVENT_SELECTIONCHANGED = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_AFTERCLOSEUP = new object();			
		#endregion Events
		
		/// <summary>
		/// Used by DefaultSize, so newly placed controls start at 144 by 21 pixels.
		/// </summary>
		internal static readonly int defaultDropDownBasedControlWidth	=	144;
		internal static readonly int defaultDropDownBasedControlHeight	=	21;


		private const int defaultMaxLength = 32767;
		private const ButtonAlignment defaultDropDownButtonAlignment = ButtonAlignment.Right;
		private const DropDownListAlignment defaultDropDownListAlignment = DropDownListAlignment.Left;
		private const ButtonDisplayStyle defaultDropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
		private const DropDownStyle defaultDropDownStyle = DropDownStyle.DropDown;
		private const UIElementButtonStyle defaultButtonStyle = UIElementButtonStyle.Default;
		private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
		private const bool defaultAlwaysInEditMode = false;
		private const bool defaultNullable = false;

		#endregion Constants

		#region Class Fields/Properties
		private AppearanceHolder				buttonAppearance;
		private ButtonAlignment					dropdownButtonAlignment;
		private ButtonDisplayStyle				dropdownButtonDisplayStyle;
		private DropDownStyle					dropdownStyle;
		private UIElementButtonStyle			buttonStyle;
		
		private EventHandler					selectionChangeCommittedEventHandler;
		private EventHandler					selectionChangedEventHandler;
		private CancelEventHandler				beforeDropDownEventHandler;
		private EventHandler					afterDropDownEventHandler;
		private EventHandler					afterCloseUpEventHandler;
		#endregion Class Fields/Properties

		#region Events
		
		/// <summary>
		/// Occurs when the selection has changed and the current item was selected through the dropdown list or by navigating using the keyboard
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChangeCommitted")]
		public virtual event EventHandler SelectionChangeCommitted
		{
			add
			{
				this.Events.AddHandler(EditorWithTextDropDownControlBase.EVENT_SELECTIONCHANGECOMMITTED, value);
			}

			remove
			{
				this.Events.RemoveHandler(EditorWithTextDropDownControlBase.EVENT_SELECTIONCHANGECOMMITTED, value);
			}

		}

		/// <summary>
		/// Occurs when the selection has changed either through the dropdown list or by navigating using the keyboard
		/// </summary>
		/// <remarks>
		/// <par>Note that there are several ways the current item can change? selecting an item through the dropdown list
		/// with the mouse, navigating using the keyboard, selecting the current item while in key navigation mode, typing 
		/// through the list while the list is dropped, and with multiple selection, using the space key to select an item 
		/// and the ctrl+space to select multiple.</par>
		/// <seealso cref="EditorWithTextDropDownControlBase.SelectionChangeCommitted"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChanged")]
		public virtual event EventHandler SelectionChanged
		{
			add
			{
				this.Events.AddHandler(EditorWithTextDropDownControlBase.EVENT_SELECTIONCHANGED, value);
			}

			remove
			{
				this.Events.RemoveHandler(EditorWithTextDropDownControlBase.EVENT_SELECTIONCHANGED, value);
			}
		}

		/// <summary>
		/// Occurs before the dropdown list window is shown.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_BeforeDropDown")]
		public event CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler(EditorWithTextDropDownControlBase.EVENT_BEFOREDROPDOWN, value);
			}

			remove
			{
				this.Events.RemoveHandler(EditorWithTextDropDownControlBase.EVENT_BEFOREDROPDOWN, value);
			}
		}

		/// <summary>
		/// Occurs after the dropdown list window is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_AfterDropDown")]
		public event EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler(EditorWithTextDropDownControlBase.EVENT_AFTERDROPDOWN, value);
			}

			remove
			{
				this.Events.RemoveHandler(EditorWithTextDropDownControlBase.EVENT_AFTERDROPDOWN, value);
			}
		}

		/// <summary>
		/// Occurs after the dropdown list window is hidden.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_AfterCloseUp")]
		public event EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( EditorWithTextDropDownControlBase.EVENT_AFTERCLOSEUP, value );
			}

			remove
			{
				this.Events.RemoveHandler( EditorWithTextDropDownControlBase.EVENT_AFTERCLOSEUP, value );
			}
		}
		#endregion Events

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorWithTextDropDownControlBase"/> class.
		/// </summary>
		protected EditorWithTextDropDownControlBase () : base()
		{
			this.dropdownButtonDisplayStyle	= EditorWithTextDropDownControlBase.defaultDropDownButtonDisplayStyle;

			// select the control during the mousedown
			this.SetStyle ( ControlStyles.Selectable, true );

			// The editor's events are forwarded through cached delegates, so the same instances
			// can later be removed from the editor.
			this.ControlEditor.SelectionChanged	+= this.SelectionChangedEventHandler;
			this.ControlEditor.SelectionChangeCommitted	+= this.SelectionChangeCommittedEventHandler;

			this.ControlEditor.BeforeDropDown	+= this.BeforeDropDownEventHandler;
			this.ControlEditor.AfterCloseUp		+= this.AfterCloseUpEventHandler;
			this.ControlEditor.AfterDropDown	+= this.AfterDropDownEventHandler;
		}

		#region Abstract And Virtual And Protected Methods
		
		/// <summary>
		/// Returns the ControlUIElement for the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The main element is created lazily on first access, and every later access
				// returns the same instance.
				if ( this.mainElement == null )
					this.mainElement = new EditorWithTextDropDownControlUIElementBase( this );

				return this.mainElement as ControlUIElementBase;
			}
		}        

		/// <summary>
		/// Determines when the dropdown button will be displayed
		/// </summary>
		/// <remarks>
		/// <p class="body-text"><b>DropDownButtonDisplayStyle</b> indicates when the dropdown button will be
		/// displayed. There are four possible options:</p>
		/// <p class="body-text">&nbsp;</p>
		/// <ul class="body-text">
		///		<li><b>Always:</b> 
		///				always shows the dropdown button.</li>
		///		<li><b>Never:</b> 
		///				never shows the dropdown button. Use this setting
		///				when you don't want users to be able to show the dropdown control.</li>
		///		<li><b>OnMouseEnter:</b>
		///				the dropdown button is only displayed when the mouse cursor is over the control.</li>
		///		<li><b>OnMouseEnterElement:</b>
		///				the dropdown button is only displayed when the mouse cursor is over the element, always showing the mouse cursor over the entire editor.
		///				This setting differs from <b>OnMouseEnter</b>: the dropdown button is always shown when the mouse cursor over this element even if the control doesn't have focus and the mouse cursor isn't over the control, it's parent, or any other elements used for this control.</li>
		///	</ul>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ButtonDisplayStyle	DropDownButtonDisplayStyle
		{
			get { return this.dropdownButtonDisplayStyle; }

			set
			{
				// Setting the same value again does no re-layout and raises no property change.
				if ( this.dropdownButtonDisplayStyle != value )
				{
					this.dropdownButtonDisplayStyle = value;

					// Both internal and external editors, where present, show the button for every
					// style except Never, so the editor layout matches this setting.
					if ( this.HasInternalEditor )
						((EditorWithTextAndDropDownBase)this.InternalEditor).IncludeDropDownButton	= ( value != ButtonDisplayStyle.Never );
					
					if ( this.HasExternalEditor )
						((EditorWithTextAndDropDownBase)this.ExternalEditor).IncludeDropDownButton = ( value != ButtonDisplayStyle.Never );

					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.DropDownButtonDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Gets or sets the appearance of the dropdown button
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle ButtonStyle
		{
			get  {	return this.buttonStyle;	}

			set
			{
				if ( this.buttonStyle != value )
				{
					this.buttonStyle = value;
					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.ButtonStyle );
				}
			}
		}

		/// <summary>
		/// Gets or sets where the dropdown button should be displayed when the element has a button.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public ButtonAlignment	DropDownButtonAlignment
		{
			get { return this.dropdownButtonAlignment;	}

			set
			{
				if ( this.dropdownButtonAlignment != value )
				{
					this.dropdownButtonAlignment = value;

					((EditorWithTextAndDropDownBase)this.ControlEditor).ButtonAlignment = value;
					((EditorWithTextAndDropDownBase)this.ProvidedEditor).ButtonAlignment = value;
					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.DropDownButtonAlignment );
				}
			}
		}

		/// <summary>
		/// Determines the style of the dropdown control.
		/// </summary>
		/// <remarks>
		/// <p class="body-text">The <b>DropDownStyle</b> determines whether the user can only select items from the dropdown list
		/// or if they will be able to enter a new value.</p>
		/// <p class="body-text">&nbsp;</p>
		/// <p class="body-text">You take specify one of the following value:</p>
		/// <ul class="body-text">
		///		<li><b>DropDownValidate:</b> 
		///				the user can enter a new value that isn't already
		///				in the dropdown list. Unlike <b>DropDown</b>, the
		///				pasted value is validated against the control's dropdown list.</li>
		///		<li><b>DropDown:</b> 
		///				the user can enter a new value that isn't already
		///				in the dropdown list.</li>
		///		<li><b>DropDownList:</b>
		///				any value(s) entered by the user must be fromt he list.</li>
		///	</ul>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraComboEditor_P_DropDownStyle")]
		public virtual DropDownStyle DropDownStyle
		{
			get { return this.dropdownStyle; }

			set
			{
				if ( this.dropdownStyle != value )
				{
					this.dropdownStyle = value;

					// Changing the style while editing ends edit mode first, so the open editor
					// never runs under a style it did not start with.
					if ( this.Editor.IsInEditMode )
						this.Editor.ExitEditMode( true, true );

					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.DropDownStyle );
				}
			}
		}

		/// <summary>
		/// Disposes of the resources used by the control
		/// </summary>
		/// <param name="disposing"><b>True</b> if the control is being disposed, <b>false</b> otherwise.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only on an explicit Dispose. On the finalizer path this
			// override, and the base cleanup with it, are skipped.
			if ( !disposing )
				return;

			// The main element is disposed before the base so it is released while the control is
			// still intact. The check avoids disposing it twice.
			if ( !this.ControlUIElement.Disposed )
				this.ControlUIElement.Dispose();

			base.Dispose (disposing);
		}

		/// <summary>
		/// Indicates whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the System.Windows.Forms.Keys values.</param>
		/// <returns><b>True</b> if if the specified key is a regular input key, <b>false</b> otherwise.</returns>
		/// <seealso cref="Control.IsInputKey()"/>
		protected override bool IsInputKey(Keys keyData)
		{
			if (keyData == Keys.F4 || 
				keyData == Keys.Escape && this.InternalEditor.IsDroppedDown ||
				keyData == Keys.Tab ||
				keyData == (Keys.LButton | Keys.Back | Keys.Shift))
				return true;

			return this.ControlEditor.IsInputKey(keyData);
		}

		/// <summary>
		/// Returns True if the character parameter is the control's mnemonic
		/// </summary>
		/// <param name="charCode">Character to test</param>
		/// <returns>True if the character parameter is the control's mnemonic; otherwise, false.</returns>
		protected override bool IsInputChar(char charCode)
		{
			// if we're processing the alt key, this is likely a mnemonic so we don't
			// want to process it in the editor.
			//
			if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
				return false;

			return true;
		}

		/// <summary>
		/// Raised when the control receives input focus.
		/// </summary>
		/// <param name="e">A <b>System.EventArgs</b> that contains the event data.</param>
		/// <seealso cref="Control.OnGotFocus()"/>
		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus (e);

			// Set only while OnEditorKeyDown refocuses the control during Tab handling on a user
			// control. Entering edit mode then would undo the exit that was just made.
			if (this.dontEnterEditModeOnFocus)
				return;

			// Edit mode needs the editor's UI element. If no such descendant exists yet, the
			// control stays out of edit mode.
			if ( !this.ControlEditor.IsInEditMode )
			{
				EditorWithTextAndDropDownUIElementBase editUI =
					this.GetControlUIElement().GetDescendant(typeof(EditorWithTextAndDropDownUIElementBase)) as EditorWithTextAndDropDownUIElementBase;

				if ( null != editUI )
					this.ControlEditor.EnterEditMode(editUI);
			}

			if ( this.ControlEditor.IsInEditMode )
			{
				// focus the editor if it isn't focused
				//
				if ( this.ControlEditor.CanFocus && !this.ControlEditor.Focus() )
					this.ControlEditor.ExitEditMode(false, true);
			}
		}

		/// <summary>
		/// Raised when the control receives input focus.
		/// </summary>
		/// <param name="e">An <b>EventArgs</b> that contains the event data.</param>
		/// <seealso cref="Control.OnEnter()"/>
		protected override void OnEnter(System.EventArgs e)
		{
			base.OnEnter (e);

			if (this.dontEnterEditModeOnFocus)
				return;

			// The child elements are rebuilt before the editor element is looked up. Otherwise the
			// lookup could miss it when the layout is stale.
			this.ControlUIElement.DirtyChildElements( true );
			this.ControlUIElement.VerifyChildElements( true );
			// If verification produced no children, Update() forces a paint so the element tree
			// exists before the lookup below.
			if ( this.ControlUIElement.ChildElements.Count == 0 )
				this.Update( );

			EditorWithTextAndDropDownUIElementBase editUI = this.ControlUIElement.GetDescendant( typeof( EditorWithTextAndDropDownUIElementBase ) ) as EditorWithTextAndDropDownUIElementBase;
			if ( null != editUI && ! this.ControlEditor.IsInEditMode )
				this.ControlEditor.EnterEditMode( editUI );
		}

		
		/// <summary>
		/// Raised when the control loses input focus.
		/// </summary>
		/// <param name="e">An <b>EventArgs</b> that contains the event data.</param>
		/// <seealso cref="Control.OnLeave()"/>
		protected override void OnLeave(System.EventArgs e)
		{
			// Edit mode is left on focus loss unless AlwaysInEditMode is set, in which case the
			// editor stays active after the control loses focus.
			if ( this.ControlEditor.IsInEditMode && ! this.AlwaysInEditMode )
				this.ControlEditor.ExitEditMode(false, true);

			this.ControlUIElement.DirtyChildElements( true );

			base.OnLeave (e);
		}

		/// <summary>
		/// Raised when a key is pressed when the control has focus.
		/// </summary>
		/// <param name="e">A <b>KeyEventArgs</b> that contains the event data.</param>
		/// <seealso cref="Control.OnKeyDown()"/>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);
		}

		/// <summary>
		/// Raised when a character key is pressed when the control has focus.
		/// </summary>
		/// <param name="e">A <b>KeyPressEventArgs</b> that contains the event data.</param>
		/// <seealso cref="Control.OnKeyPress()"/>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
		}

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		[ Browsable( false ) ]
		protected override Size DefaultSize
		{
			get
			{
				return new Size( EditorWithTextDropDownControlBase.defaultDropDownBasedControlWidth, EditorWithTextDropDownControlBase.defaultDropDownBasedControlHeight );
			}
		}

		/// <summary>
		/// Handles a key pressed in the editor.
		/// </summary>
		/// <param name="args">A <b>KeyEventArgs</b> that contains the event data.</param>
		protected override void OnEditorKeyDown(KeyEventArgs args)
		{
			// The control's KeyDown runs first so user handlers can set Handled and suppress F4,
			// Escape and tab processing.
			this.OnKeyDown( args );

			if ( args.Handled )
				return;

			// F4 toggles the list and is always consumed, whether it opens or closes.
			if (args.KeyData == Keys.F4)
			{
				if ( this.ControlEditor.IsDroppedDown )
					this.ControlEditor.CloseUp();
				else
					this.ControlEditor.DropDown();

				args.Handled = true;
				return;
			}

			// Escape is consumed only when it closes an open list. Otherwise it falls through to
			// the text box.
			if (args.KeyData == Keys.Escape && 
				this.ControlEditor.IsDroppedDown)
			{
				this.ControlEditor.CloseUp();
				args.Handled = true;
				return;
			}

			bool skipSuper = false;

			// As in IsInputKey, LButton | Back | Shift equals Tab | Shift, so this branch handles
			// both Tab and Shift+Tab. Either key skips the embedded text box's own key handling.
			if (args.KeyData == Keys.Tab ||
				args.KeyData == (Keys.LButton | Keys.Back | Keys.Shift ))
			{
				skipSuper = true;

				// if the editor is in edit mode, us it to validate/close
				// etc
				//
				if ( this.ControlEditor.IsInEditMode && ! this.AlwaysInEditMode )
					this.ControlEditor.ExitEditMode(false, true);

				// The direction comes from the live modifier state rather than from KeyData, so
				// Shift+Tab moves backward.
				bool	forward	 = true;

				if ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
					forward = false;

				try
				{
					// The flag must be set before Focus() because Focus raises Enter and GotFocus,
					// and both return early while it is set. Without it they would re-enter edit
					// mode on this control just after it was exited.
					if ( TextEditorControlBase.IsOnUserControl(this) )
					{
						// the focus won't actually change if we're on a usercontrol (see
						// onEnter usercontrol code.
						//
						this.dontEnterEditModeOnFocus = true;  

						if ( this.Focus() )
							args.Handled = this.ProcessDialogKey( args.KeyData );

						return;
					}
				}
				finally
				{
					// This runs on every path, including the early return, so the flag never stays
					// set and later focus changes enter edit mode normally.
					this.dontEnterEditModeOnFocus = false;
				}

				// we never get to the excenter so the tabbing is left to us.
				//
				this.SetFocusToNextControl( forward );
			}

			if ( ! skipSuper )
				((IEmbeddableTextBoxListener)this.ControlEditor).OnKeyDown( args );
		}

		private void OnEditorMouseDown( object sender, EmbeddableMouseDownEventArgs e )
		{
			try
			{
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				this.bypassMouseHandlingValue = false;
			}
		}
		private void OnEditorMouseUp( object sender, EmbeddableMouseEventArgs e )
		{
			try
			{
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				this.bypassMouseHandlingValue = false;
			}
		}

		#region BackColor, BackgorundImage, ForeColor & Cursor

		/// <summary>
		/// Gets/sets the background color of the control.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				// Each of these properties is also copied into Appearance because the elements
				// draw from the appearance, not from the control's own property.
				base.BackColor = value;
				this.Appearance.BackColor = value;
			}
		}


			

		/// <summary>
		/// Gets/sets the background image of the control.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
				this.Appearance.ImageBackground = value;
			}
		}
			

		/// <summary>
		/// Gets/Sets the foreground image of the control.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				this.Appearance.ForeColor = value;
			}
		}
		
			

		/// <summary>
		/// Gets/sets the mouse cursor that is displayed when the mouse pointer is over the control
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
				this.Appearance.Cursor = value;
			}
		}

		#endregion // BackColor, BackgorundImage, ForeColor & Cursor
		#endregion 	// Abstract And Virtual Methods

		#region Public Methods
	
		/// <summary>
		/// Sets the input focus on the control and shows the dropdown
		/// portion of the control.
		/// </summary>
		/// <returns>A boolean indicating if the control was sucessfully dropped down.</returns>
		/// <seealso cref="CloseUp"/>
		public bool DropDown()
		{
			// Focus first so the editor enters edit mode, then check that it
			// is in edit mode before dropping it down.
			//
			this.Focus();

			if ( !this.ControlEditor.IsInEditMode )
				return false;

			return this.ControlEditor.DropDown();
		}

		/// <summary>
		/// Closes the dropdown portion of the control if it is dropped down.
		/// </summary>
		/// <seealso cref="DropDown"/>
		public void CloseUp()
		{
			// Close-up is a no-op outside edit mode.
			if ( !this.ControlEditor.IsInEditMode )
				return;

			this.ControlEditor.CloseUp();
		}

		#region Value

		
		/// <summary>
		/// Gets or sets the value
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets a <see cref="T:VarEnum.VT_VARIANT"/> value that is assigned to the edit control. This is the data behind the edit control.</p>
		/// </remarks>
		[Bindable(BindableSupport.Yes)]
		[ Browsable( false ), LocalizedDescription("LD_EditorWithTextDropDownControlBase_P_Value")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object Value
		{
			get
			{
				object v;

				// A derived class that supplies its own value through InternalGetValue takes
				// precedence. Otherwise the value is the text, or null when Nullable is set and
				// the text is empty.
				if ( this.InternalGetValue( out v ) )
					return v;

				return this.Nullable && this.Text.Length == 0 ? null : this.Text;
			}
			set
			{
				// If a derived class stored the value itself, Text is left alone. Otherwise the
				// value is turned into display text by the editor, and null or DBNull becomes an
				// empty string.
				bool performedValueUpdate = this.InternalSetValue( value );

				if ( !performedValueUpdate )
				{
					if ( value != null && value != DBNull.Value )	
					{
						this.Text = this.ControlEditor.DataValueToText( value, Owner, null );
					}
					else
						this.Text = string.Empty;
				}

				// ControlUIElement may be null so check for null.
				//
				if ( null != ControlUIElement )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( PropertyID.Value );
			}
		}


		/// <summary>Occurs when the text of the editor changes.</summary>
		/// <seealso cref="TextEditorControlBase.TextChanged"/>
		/// <remarks>
		/// <p class="body">As opposed to TextChanged event which is fired for all editors,
		/// <b>ValueChanged</b> is only fired if the editor is valid. So it serves as a
		/// editor specific text change event, for validated data.</p>
		/// </remarks>
		[Browsable( false ),EditorBrowsable(EditorBrowsableState.Never)]
		public new event System.EventHandler TextChanged
		{
			add	{ base.TextChanged += value; }
			remove { base.TextChanged -= value; }
		}
		#endregion Value

		#endregion 	// Public Methods

		#region Private Methods
		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				// An unset button style resolves through the application style for the control's
				// main role, with Button3D as the final fallback.
				return StyleUtils.GetResolvedButtonStyle( this, StyleUtils.GetMainRole(this), this.buttonStyle, UIElementButtonStyle.Button3D );
			}
		}

		#region ShouldSerialize/Reset

		/// <summary>
		/// Resets the DropDownButtonAlignment to the default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonAlignment()
		{
			this.DropDownButtonAlignment = EditorWithTextDropDownControlBase.defaultDropDownButtonAlignment;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonDisplayStyle()
		{
			// The reset goes through the property setter, so it raises a property change and
			// updates the internal and external editors.
			this.DropDownButtonDisplayStyle = EditorWithTextDropDownControlBase.defaultDropDownButtonDisplayStyle;
			this.ControlUIElement.DirtyChildElements( true );
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownStyle()
		{
			this.DropDownStyle = EditorWithTextDropDownControlBase.defaultDropDownStyle;
			this.mainElement.DirtyChildElements( true );
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonStyle()
		{
			// The field is written directly, so no property change notification is raised.
			this.buttonStyle = UIElementButtonStyle.Default;
			this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion // ShouldSerialize/Reset
		#endregion	// Private Methods

		#region ShouldSerialize Methods

		protected bool ShouldSerializeDropDownButtonAlignment()
		{
			return this.dropdownButtonAlignment != EditorWithTextDropDownControlBase.defaultDropDownButtonAlignment;
		}

		protected bool ShouldSerializeDropDownButtonDisplayStyle()
		{
			return this.dropdownButtonDisplayStyle != EditorWithTextDropDownControlBase.defaultDropDownButtonDisplayStyle;
		}

		protected bool ShouldSerializeButtonStyle()
		{
			return this.buttonStyle != defaultButtonStyle;
		}

		protected bool ShouldSerializeDropDownStyle()
		{
			return this.dropdownStyle != EditorWithTextDropDownControlBase.defaultDropDownStyle;
		}

		#endregion // ShouldSerialize Methods

		#region Internal Methods

		internal void InternalOnLeave()
		{
			this.OnLeave( new EventArgs() );
		}

		#region ResolveButtonAppearance
		public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The values set on ButtonAppearance win. The steps below fill only the requested
			// properties still unset, and each clears its flag so later resolution does not
			// override it.
			if( this.HasButtonAppearance )
				this.ButtonAppearance.MergeData( ref appearance, ref requestedProps );

			//Get the defaults, just in case still not resolved.
			if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.BackColor))
			{
				// Unset button colors fall back to system colors. For example, a button with no
				// appearance draws with the Control back color and ControlText fore color.
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( (requestedProps & AppearancePropFlags.BackColorDisabled) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.BackColorDisabled))
			{
				appearance.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( (requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.ForeColorDisabled))
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( (requestedProps & AppearancePropFlags.BorderColor) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( (requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.BorderColor3DBase))
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.TextHAlign))
			{
				// Text and image on the button default to centered both ways.
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.ImageHAlign))
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
				!appearance.HasPropertyBeenSet (AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			// Any font properties still requested after the defaults are resolved from the
			// control's font settings.
			this.ResolveRemainingFontSettings (ref appearance, ref requestedProps);
		}
		#endregion // ResolveButtonAppearance

		#endregion //Internal Methods

		#region ButtonAppearance

		/// <summary>
		/// Indicates the appearance of the element's button when the button is shown in a pressed state
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets the appearance associated with a specified object in the hierarchy. The properties of the appearance object are representative of physical rendering attributes. 
		/// You can use this returned object to set any of the following attributes to control the way an object in the user interface is rendered: background color, background image, background image alpha level, background image draw style, border color, text vertical alignment,data image vertical alignment, text horizontal alignment or data image horizontal alignment, font, font height, and font name.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraComboEditor_P_ButtonAppearance") ]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				// The holder is created on first read and subscribed once, so changes to
				// sub-properties reach this control.
				if( null == this.buttonAppearance )
				{
					this.buttonAppearance = new AppearanceHolder();
					this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.buttonAppearance.Appearance;
			}
			set
			{
				// A new appearance is assigned when there is no holder, when the holder has no
				// appearance, or when a different instance is given. Reassigning the current
				// instance does nothing.
				if ( null == this.buttonAppearance || !this.buttonAppearance.HasAppearance || 
					value != this.buttonAppearance.Appearance )
				{
					if ( null == this.buttonAppearance )
					{
						this.buttonAppearance = new AppearanceHolder();
						this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearance.Appearance = value;
					this.ControlUIElement.Invalidate();
				}
			}
		}

		[ Browsable( false ),  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
		public bool HasButtonAppearance
		{
			get
			{
				// This is true once the holder exists, which the getter of ButtonAppearance causes
				// even when nothing has been set.
				return null != this.buttonAppearance;
			}
		}

		/// <summary>
		/// Returns true if the ButtonAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeButtonAppearance()
		{
			// With no holder, nothing is serialized.
			if ( this.HasButtonAppearance )
				return this.buttonAppearance.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the ButtonAppearance back to its default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearance.Reset();
				this.ControlUIElement.DirtyChildElements();
			}
		}
		#endregion // ButtonAppearance

		#region EventHandlers
		
		#region Event Handlers

		#region SelectionChanged

		protected System.EventHandler SelectionChangeCommittedEventHandler
		{
			get
			{
				// Each handler delegate is created once and cached, so unsubscribing with the
				// property finds the same instance that was added.
				if ( null == this.selectionChangeCommittedEventHandler )
					this.selectionChangeCommittedEventHandler = new EventHandler( this.OnSelectionChangeCommitted );

				return this.selectionChangeCommittedEventHandler;
			}
		}
	
		protected System.EventHandler SelectionChangedEventHandler
		{
			get
			{
				if ( null == this.selectionChangedEventHandler )
					this.selectionChangedEventHandler = new EventHandler( this.OnSelectionChanged );

				return this.selectionChangedEventHandler;
			}
		}
	
		// SafeEventHandlers

		private void OnSelectionChangeCommitted(object sender, System.EventArgs args)
		{
			this.OnSelectionChangeCommitted( args );
		}
	
		// Event Firers
		
		// Raises the SelectionChangeCommitted event.
		protected virtual void OnSelectionChangeCommitted(System.EventArgs args)
		{
			this.FireSelectionChangeCommitted( args );
		}
	
		// SelectionChange bubbling
		
		// Fires the SelectionChangeCommitted event.
		protected internal virtual void FireSelectionChangeCommitted(System.EventArgs e)
		{
			// Handlers are kept in the control's Events list under a private key, so only
			// subscribers added through the event accessors are called.
			EventHandler eh = (EventHandler)this.Events[EditorWithTextDropDownControlBase.EVENT_SELECTIONCHANGECOMMITTED];

			if( eh != null )
				eh( this, e );
		}

		#endregion SelectionChanged

		#region SelectionChanged

		private void OnSelectionChanged(object sender, System.EventArgs args)
		{
			this.OnSelectionChanged( args );
		}
	
		// Event Firers
		
		// Raises the SelectionChanged event.
		protected virtual void OnSelectionChanged(System.EventArgs args)
		{
			this.FireSelectionChanged( args );
		}
	
		// SelectionChange bubbling
				
		// Fires the SelectionChanged event.
		protected internal virtual void FireSelectionChanged(System.EventArgs e)
		{
			EventHandler eh = (EventHandler)this.Events[EditorWithTextDropDownControlBase.EVENT_SELECTIONCHANGED];

			if( eh != null )
				eh( this, e );
		}
		#endregion SelectionChanged

		#region OnValueChanged

		/// <summary>
		/// Raises the <see cref="TextEditorControlBase.ValueChanged"/> event
		/// </summary>
		/// <param name="args">Event arguments</param>
		/// <seealso cref="TextEditorControlBase.ValueChanged"/>
		/// <seealso cref="TextEditorControlBase.OnTextChanged"/>
		protected override void OnValueChanged(System.EventArgs args)
		{
			//we need to ensure that the changes to the Text property
			// are at least in internal sync with the value
			//
			if ( this.ControlEditor.IsValid && this.ControlEditor.Value != null )
			{
				this.SetText( this.ControlEditor.DataValueToText( this.ControlEditor.Value, this.Owner, null ) );

				if ( this.ControlEditor.CurrentEditText == string.Empty && this.Nullable )
					this.SetText ( null );

				// The base OnTextChanged is raised directly because SetText alone does not raise
				// it here.
				base.OnTextChanged(new EventArgs());
			}
			else if ( this.DataFilter == null || this.ControlEditor.CanHandleConversionInternal( ConversionDirection.EditorToOwner ) != DefaultableBoolean.True )
			{
				this.Text = string.Empty;
			}
			else
			{
				// we have to set it directly here because setting Text causes
				// OnValueChanged to get called which puts us right back where
				// we started
				//
				this.textValue	= string.Empty;
			}

			// Modified is set and ValueChanged fires on every path, including when the value is
			// invalid or null.
			this.Modified = true;
			this.FireValueChanged( args );
		}

		#endregion // OnValueChanged

		#region Dropdown

		private void OnBeforeDropDown(object sender, CancelEventArgs args)
		{
			this.OnBeforeDropDown( args );
		}

		protected virtual void OnBeforeDropDown(CancelEventArgs args)
		{
			this.FireBeforeDropDown( args );
		}

		private void OnAfterDropDown(object sender, EventArgs args)
		{
			this.OnAfterDropDown( args );
		}

		protected virtual void OnAfterDropDown(EventArgs args)
		{
			this.FireAfterDropDown( args );
		}

		private void OnAfterCloseUp(object sender, EventArgs args)
		{
			this.OnAfterCloseUp( args );
		}

		protected virtual void OnAfterCloseUp(EventArgs args)
		{
			this.FireAfterCloseUp( args );
		}

		protected internal virtual void FireBeforeDropDown(CancelEventArgs e)
		{
			// A handler can set Cancel on the shared arguments. Whether the list then opens
			// depends on the editor that raised the event.
			CancelEventHandler eh = (CancelEventHandler)this.Events[EditorWithTextDropDownControlBase.EVENT_BEFOREDROPDOWN];

			if( eh != null )
				eh( this, e );
		}

		protected internal virtual void FireAfterDropDown(EventArgs e)
		{
			EventHandler eh = (EventHandler)this.Events[EditorWithTextDropDownControlBase.EVENT_AFTERDROPDOWN];

			if( eh != null )
				eh( this, e );
		}

		protected internal virtual void FireAfterCloseUp(EventArgs e)
		{
			EventHandler eh = (EventHandler)this.Events[EditorWithTextDropDownControlBase.EVENT_AFTERCLOSEUP];

			if( eh != null )
				eh( this, e );
		}

		protected CancelEventHandler BeforeDropDownEventHandler
		{
			get
			{
				if ( null == this.beforeDropDownEventHandler )
					this.beforeDropDownEventHandler = new CancelEventHandler( this.OnBeforeDropDown );

				return this.beforeDropDownEventHandler;
			}
		}

		protected EventHandler AfterDropDownEventHandler
		{
			get
			{
				if ( null == this.afterDropDownEventHandler )
					this.afterDropDownEventHandler = new EventHandler( this.OnAfterDropDown );

				return this.afterDropDownEventHandler;
			}
		}

		protected EventHandler AfterCloseUpEventHandler
		{
			get
			{
				if ( null == this.afterCloseUpEventHandler )
					this.afterCloseUpEventHandler = new EventHandler( this.OnAfterCloseUp );

				return this.afterCloseUpEventHandler;
			}
		}

		#endregion // Dropdown

		#endregion // Event Handlers

		#endregion // EventHandlers

		/// <summary>
		/// Creates the OwnerBase object that provides support for user filtering via the value list/column editor.
		/// </summary>
		/// <returns>Derived instance of the EmbeddableEditorOwnerBase</returns>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			// The owner created here links the embeddable editor back to this control.
			return new EditorWithTextDropDownControlOwnerBase( this );
		}

		#region IProvidedEditorOwnerBase Interface

		/// <summary>
		/// The base never handles values itself. Returning false makes Value fall back to
		/// converting to and from Text.
		/// </summary>
		internal virtual bool InternalSetValue( object newVal )
		{
			return false;
		}

		/// <summary>
		/// The base returns false with a null value, so the Value getter uses the Text path.
		/// </summary>
		internal virtual bool InternalGetValue( out object val )
		{
			val = null;
			return false;
		}

		#endregion // IProvidedEditorOwnerBase Interface

	}

	#endregion  // EditorWithTextDropDownControlBase Class

	#region TextEditorControlBaseDesigner

	/// <summary>
	/// Custom designer used for editors that are derived from <see cref="TextEditorControlBase"/> class.
	/// </summary>
	[ComVisible(true)]
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust")]
	public class TextEditorControlBaseDesigner : UltraControlDesigner
	{
		/// <summary>
		/// Returns the baseline used by the designer host to align the control to other controls horizontally.
		/// </summary>
		protected override DefaultableInteger GetTextBaseLine()
		{
			TextEditorControlBase editor = this.Control as TextEditorControlBase;

			// The baseline is measured from the text element inside the editor element. If either
			// is missing, the designer uses its default alignment.
			EditorWithTextUIElement mainElement = editor.GetControlUIElement().GetDescendant( typeof( EditorWithTextUIElement ) ) as EditorWithTextUIElement;

			if ( null == mainElement )
				return DefaultableInteger.Default;

			TextUIElementBase textUIElem = mainElement.GetDescendant( typeof( TextUIElementBase ) ) as TextUIElementBase;
			if ( null == textUIElem )
				return DefaultableInteger.Default;

			// Appearance font settings applied over the control font take priority. When none can
			// be created, the control font is used and must not be disposed.
			Font font = editor.Appearance.CreateFont( editor.Font );
			if ( font == null )
				font = editor.Font;

			DefaultableInteger baseLine = DefaultableInteger.Default;

			try
			{
				// This is the text height for top-left alignment in the control's font. It becomes
				// the baseline offset from the top of the text area.
				int baseLineZero = Infragistics.Win
					.Utilities.GetTextHeight( this.Control, ContentAlignment.TopLeft, font );

				// Since there is no text, we can't just use the elements position. Instead we 
				// need to draw witht eh same alignment as is used when the text is not null so
				// it gets vertically positioned correctly.
				//
				if ( null == editor.Text || 0 == editor.Text.Length )
				{
					// Create a bitmap same as the size of the element and draw with letter
					// M+j.

					Rectangle r = mainElement.Rect;
					using ( Bitmap bitmap = new Bitmap( r.Width, r.Height ) )
					using ( Graphics g = Graphics.FromImage( bitmap ) )
					{
						// Set the text to M+j
						//
						bool replacedText = false;
						// The current text is read before the try so it can be restored. The
						// restore happens only if the replacement actually took.
						string origText = textUIElem.Text;

						try
						{
							origText = textUIElem.Text;
							textUIElem.Text = "Mj";
							replacedText = true;
						}
						catch ( NotSupportedException )
						{
							// It's ok if replacing text fails.
						}

						// Draw the element with associated text.
						textUIElem.Draw( g, r, false, AlphaBlendMode.Disabled );

						// Restore the original text.
						if ( replacedText )
							textUIElem.Text = origText;
					}
				}

				Rectangle elemRect = textUIElem.TextArea;
				int baseLine2 = elemRect.Top + baseLineZero;

				// When using a textrenderingmode other than GDI, render the text
				// 1 pixel lower.
				//
				if ( TextRenderingMode.GDI != editor.TextRenderingMode )
					baseLine2 += 1;

				// If the baseline would fall below the text area, for example on a control shorter
				// than its font, the designer gets the default instead of a position outside the
				// text.
				if ( baseLine2 > elemRect.Bottom )
					return DefaultableInteger.Default;

				// The baseline is applied to the control not to the TextUIElement
				// so just use the TextArea of the TextUIElement for the bottom and 
				// top calculations.
				//
				baseLine = new DefaultableInteger( baseLine2 );
			}
			catch ( Exception )
			{
				// ignore any exception that takes place.
				//
			}
			finally
			{
				// Only a font created from the appearance is disposed. The control's own Font is
				// still owned by the control.
				if ( font != editor.Font && null != font )
					font.Dispose( );
			}			

			return baseLine;			
		}
	}

	#endregion // TextEditorControlBaseDesigner
}
