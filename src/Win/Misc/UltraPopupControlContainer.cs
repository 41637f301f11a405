using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{

    /// <summary>
    /// Represents a component that can act as a container for a popup control and allow it to be displayed using 
    /// 'popup' behavior.
    /// </summary>
    /// <remarks>
    /// <p class="body">The UltraPopupControlContainer provides a mechanism for allowing you to display an arbitrary control 
    /// as a popup. You supply the control that you want to be displayed at run-time by supplying it to the
    /// UltraPopupControlContainer's <see cref="PopupControl"/> property and then call the <see cref="Show()"/> method.</p>
    /// <p class="body">When the control is displayed as a popup it displays in a similar manner to the UltraDropDown
    /// control without the need to position or size it yourself. The advantage of using the 
    /// UltraPopupControlContainer over using the UltraDropDown control is that it provides a generic mechanism for
    /// display an arbtirary control as a popup. The UltraDropDown control is designed to be used primarily with 
    /// UltraDropDownBase derived controls such as UltraCombo and UltraDropDown, etc. but desn't have the capability
    /// to arbitrarily display an existing control as a popup.</p>
    /// <p class="body">The control that is being displayed as a popup must be added to the container that contains
    /// the UltraPopupControlContainer. The <see cref="PopupControl"/> property provides a design-time interface
    /// for the selection of a control that is contained in the parent container. After the <see cref="PopupControl"/>
    /// property has been set the control displayed in the property grid becomes hidden, a behavour consistent with
    /// that of the UltraDropDown and other UltraDropDownBase derived controls. The control will then be made visible
    /// when the UltraPopupControlContainer's <see cref="Show()"/> method is called and made hidden when the popup closes
    /// i.e.when the user clicks somewhere outside the popup. Note: it is important to note that this behavior occurs at 
    /// design-time in Visual Studio only. If the UltraPopupControlContainer is on a form in the application you're developing
    /// then the form must implement the IPopuItemProvider and IPopupItem interfaces. The UltraPopupControlContainer
    /// will determine the popup control contained by the form and will search for the UltraPopupControlContainers 
    /// instance associated with the control. It will then call the IPopupItem.Show method passing in the 
    /// UltraPopupControlContainer instance. The UltraPopupControlContainer.Show method will perform all the logic
    /// necessary to display the PopupControl contained on the form.</p>
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(true)]
    [LicenseProvider( typeof( Infragistics.Shared.UltraLicenseProvider ) )]
    [Infragistics.Shared.LocalizedDescription( "LD_UltraPopupControlContainer" )]
    [Designer( typeof( Infragistics.Win.Misc.Design.UltraPopupControlContainerDesigner ) )]
    [ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
    [DefaultEvent("Opening")]
    [DefaultProperty("PopupControl")]
    [ToolboxBitmap( typeof( Infragistics.Win.Misc.ControlBase ), "ToolboxBitmaps.CLR2.UltraPopupControlContainer.bmp" )]
    [Infragistics.Shared.LocalizedToolboxItem( "UltraPopupControlContainer" )]
    public class UltraPopupControlContainer : 
        UltraComponentBase, 
        IPopupItemProvider,
        IPopupItem,
        Infragistics.Shared.IUltraLicensedComponent
    {
        #region Private Vars

        /// <summary>
        /// Static map from each popup control currently shown to the container that shows it,
        /// shared by all instances. It backs FromControl and is only touched from the UI thread.
        /// </summary>
        private static Hashtable dropDownTable = null;
        private static readonly object EventOpening = new object();
        private static readonly object EventOpened = new object();
        private static readonly object EventClosed = new object();
        private bool isDisplayed = false;
        private Control popupOwner = null;
        private Control popupControl = null;
        private Infragistics.Shared.UltraLicense license = null;
        private Form nullOwnerForm = null;
        private Control sourceControl = null;

        private IContainer container;

        #endregion //Private Vars

        #region Constructor and Dispose
        
        /// <summary>
        /// Creates a new instance of the UltraPopupControlContainer class.
        /// </summary>
        public UltraPopupControlContainer()
        {
			this.license = Utilities.ValidateLicense( typeof( UltraPopupControlContainer ), this );
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Container where instance is to be added.</param>
        public UltraPopupControlContainer(System.ComponentModel.IContainer container) : this()
        {
            // needed to hook up with the designer this way.
            this.container = container;

            // add ourself to the component list since we need to parent the display controls
            if (this.container != null)
                this.container.Add(this);
        }

        #endregion //Constructor and Dispose
       
        #region Properties

        #region PopupControl

        /// <summary>
        /// Returns or sets the control displayed as the popup.
        /// </summary>
        /// <remarks>
        /// <p class="body">The PopupControl can only be set at design-time, attempting to set it from code will result
        /// in an InvalidOperationException being thrown. The PopupControl must be added to the parent container,
        /// the designer provides an interface that will show only controls that are associated with the container.
        /// Once a control has been specified as the PopupControl the display control in the parent container is made 
        /// hidden. It will made visible when the Show method is called and made hidden again when the popup closes.</p>
        /// </remarks>
        [Infragistics.Shared.LocalizedDescription("LD_UltraPopupControlContainer_P_PopupControl")]
        [Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[TypeConverter( typeof( PopupControlConverter ) )]
        [DefaultValue(null)]
        public Control PopupControl
        {
            get 
            {
                return this.popupControl;
            }
            set
            {
                if (value == this.popupControl)
                    return;

                // Swapping the control while it is dropped down would leave the open dropdown
                // unrelated to this container, so it is refused.
                if (this.isDisplayed)
                    throw new InvalidOperationException(Shared.SR.GetString("LE__Exception_7"));

                this.popupControl = value;

                // make the control hidden.
                this.HideControl(value);

                // send prop change notification
                this.NotifyPropChange(PopupControlContainerPropertyIds.PopupControl);
            }
        }

        #endregion // PopupControl

        #region OnDropDownManagerCloseUp

		/// <summary>
		/// Runs when the dropdown closes by any path. Clearing isDisplayed and popupOwner first
		/// means a handler of Closed that calls Show starts from a clean state.
		/// </summary>
		private void OnDropDownManagerCloseUp(object sender, EventArgs e)
		{
            // set the member variable to indicate that we're no longer displayed
            this.isDisplayed = false;
            this.popupOwner = null;
            
            // remove the popup control from the list
            RemoveFromDropDownList( this, this.popupControl );

            // if we had created an owner that won't be null
            // the hide that owner to keep the popup control
            // from disappearing unexpectedly if it was shown
            // without an owner
            if ( this.nullOwnerForm != null )
            {
                // There appeared to be a case where the form could have been 
                // disposed if the dropdown was closed via code (StateButton?).
                //
                if (!this.nullOwnerForm.Disposing && !this.nullOwnerForm.IsDisposed)
                    this.nullOwnerForm.Close();

                this.nullOwnerForm = null;
            }

            // fire the Closed event
			this.OnClosed( EventArgs.Empty );
		}

        #endregion // OnDropDownManagerCloseUp

        #region Show

        /// <summary>
        /// Displays the popup control.
        /// </summary>
        /// <remarks>
        /// <p class="body">Calling this version of Show will display the popup control at the current mouse location.</p>
        /// </remarks>
        /// <seealso cref="PopupControl"/>
        public void Show()
        {
            this.Show( System.Windows.Forms.Control.MousePosition );
        }

        /// <summary>
        /// Displays the popup control.
        /// </summary>
        /// <remarks>
        /// <p class="body">Calling this version of Show will display the popup control at the specified location.</p>
        /// </remarks>
        /// <param name="location">The position at which to display the popup control.</param>
        /// <seealso cref="PopupControl"/>
        public void Show( Point location )
        {
            this.Show( null, location );
        }

        /// <summary>
        /// Displays the popup control.
        /// </summary>
        /// <remarks>
        /// <p class="body">Calling this version of Show will display the popup control at the current mouse location.</p>
        /// </remarks>
        /// <param name="owner">The control that should be used as the owner of the popup control. If no owner is provided
        /// the the UltraPopupContainerControl uses a local Form as the owner.</param>
        /// <seealso cref="PopupControl"/>
        public void Show( Control owner )
        {
            this.Show( owner, System.Windows.Forms.Control.MousePosition );
        }

        /// <summary>
        /// Displays the popup control.
        /// </summary>
        /// <remarks>
        /// <p class="body">Calling this version of Show will display the popup control at the specified location.</p>
        /// </remarks>
        /// <param name="owner">The control that should be used as the owner of the popup control. If no owner is provided
        /// the the UltraPopupContainerControl uses a local Form as the owner.</param>
        /// <param name="location">The position at which to display the popup control.</param>
        /// <seealso cref="PopupControl"/>
        public void Show( Control owner, Point location )
        {
            // The owner is also recorded as SourceControl. When the owner is null, a hidden
            // temporary form is used later.
            PopupInfo info = new PopupInfo( owner );

            info.PreferredLocation = location;
            info.SourceControl = owner;

            this.Show( info );
        }
        #endregion

        #region HideControl

        private void HideControl(Control control)
        {
            if (control != null)
            {
                // try and do this through their designer if they have one since we don't want to
                // notify the container.
                PropertyDescriptor propDesc = TypeDescriptor.GetProperties(control)["Visible"];

                if (null != propDesc)
                    propDesc.SetValue(control, false);
                else
                    control.Visible = false;
            }
        }

        #endregion //HideControl

        #region AddToDropDownList

            private static void
            AddToDropDownList( UltraPopupControlContainer popup, Control droppedDownControl )
            {
                // Hashtable.Add throws on a duplicate key. Show removes any earlier entry through
                // Close, but a second container showing the same control at the same time would
                // throw here.
                DropDownList.Add( droppedDownControl, popup );
            }

        #endregion // AddToDropDownList

        #region RemoveFromDropDownList

            private static void
            RemoveFromDropDownList( UltraPopupControlContainer popup, Control droppedDownControl )
            {
                DropDownList.Remove( droppedDownControl );
            }
        
        #endregion // RemoveFromDropDownList

        #region DropDownList

            private static Hashtable DropDownList
            {
                get 
                {
                    if ( UltraPopupControlContainer.dropDownTable == null )
                        UltraPopupControlContainer.dropDownTable = new Hashtable( 4 );

                    return UltraPopupControlContainer.dropDownTable; 
                }
            }

        #endregion // DropDownList

        #region FromControl

        /// <summary>
        /// Returns the UltraPopupControlContainer associated with the specified control.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method can be used to determine the UltraPopupControlContainer associated with a
        /// Form's popup control. The controls method HandleSeparatePopupControlMessage in UltraToolbarBase is an
        /// example of this method in use.</p>
        /// </remarks>
        /// <param name="control">The popup control that is being displayed.</param>
        public static UltraPopupControlContainer FromControl( Control control )
        {
            // Checking the field first avoids creating the table merely to find it empty.
            if ( UltraPopupControlContainer.dropDownTable != null &&
                UltraPopupControlContainer.DropDownList.Count > 0 )
            {
                foreach ( Control curControl in dropDownTable.Keys )
                {
                    // check the dropped down control as well as its child controls
                    if ( control == curControl ||
                        UltraPopupControlContainer.IsChildControl( curControl, control ) )
                        return DropDownList[curControl] as UltraPopupControlContainer; 
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first search through all levels of child controls.
        /// </summary>
        private static bool IsChildControl( Control control, Control childControl )
        {
            for ( int i = 0; i < control.Controls.Count; i++ )
            {
                Control nextChildControl = control.Controls[i];

                if ( childControl == nextChildControl )
                    return true;

                if ( UltraPopupControlContainer.IsChildControl( nextChildControl, childControl ) )
                    return true;
            }

            return false;
        }

    
        #endregion //FromControl

        #region Events

		#region Opening

		/// <summary>
		/// Called immediately prior to dropping down the PopupControl.
		/// </summary>
		[ Infragistics.Shared.LocalizedDescription("LD_UltraPopupControlContainer_E_Opening") ]
		[ Infragistics.Shared.LocalizedCategory("LC_Action") ]
		public event CancelEventHandler Opening
		{
			add
			{
				this.Events.AddHandler( UltraPopupControlContainer.EventOpening, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraPopupControlContainer.EventOpening, value );
			}
		}

		#endregion //Opening	
    
		#region Opened

		/// <summary>
		/// Called immediately after dropping down the PopupControl.
		/// </summary>
		[ Infragistics.Shared.LocalizedDescription("LD_UltraPopupControlContainer_E_Opened") ]
		[ Infragistics.Shared.LocalizedCategory("LC_Action") ]
		public event EventHandler Opened
		{
			add
			{
				this.Events.AddHandler( UltraPopupControlContainer.EventOpened, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraPopupControlContainer.EventOpened, value );
			}
		}

		#endregion //Opened	
    
		#region OnOpening

		/// <summary>
		/// Raises the Opening event.
		/// </summary>
		/// <param name="e">Information about the event</param>
		protected virtual void OnOpening( CancelEventArgs e )
		{
			CancelEventHandler handler = (CancelEventHandler)this.Events[ UltraPopupControlContainer.EventOpening ];

			if ( handler != null )
				handler( this, e );
		}

		#endregion //OnOpening

		#region OnOpened

		/// <summary>
		/// Raises the Opened event.
		/// </summary>
		/// <param name="e">Information about the event</param>
		protected virtual void OnOpened( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[ UltraPopupControlContainer.EventOpened ];

			if ( handler != null )
				handler( this, e );
		}
		#endregion //OnOpened	
    
        #region OnClosed

        /// <summary>
        /// Raises the Closed event.
        /// </summary>
        /// <param name="e">Information about the event</param>
		protected virtual void OnClosed( EventArgs e )
		{
			EventHandler handler = (EventHandler)this.Events[ UltraPopupControlContainer.EventClosed ];

			if ( handler != null )
				handler( this, e );
		}

		#endregion //OnClosed

        #region Closed

        /// <summary>
        /// Occurs when the PopupControl has been closed.
        /// </summary>
        [ Infragistics.Shared.LocalizedDescription("LD_UltraPopupControlContainer_E_Closed") ]
        [ Infragistics.Shared.LocalizedCategory("LC_Action") ]
        public event EventHandler Closed
        {
            add
            {
                this.Events.AddHandler( UltraPopupControlContainer.EventClosed, value );
            }
            remove
            {
                this.Events.RemoveHandler( UltraPopupControlContainer.EventClosed, value );
            }
        }

        #endregion //Closed


        #endregion Events
    
        #endregion // Properties

        #region About

        /// <summary>
        /// Displays information about this control.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
        [ Infragistics.Shared.LocalizedDescription("LD_UltraPopupControlContainer_P_About") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ ParenthesizePropertyName( true ) ]
		[ Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
        [ MergableProperty( false ) ]
        [ Infragistics.Shared.LocalizedCategory("LC_Design") ]
        [ DesignOnly( true ) ]		
        public object About
		{
			get { return null; }
		}

		#endregion //About

        #region License

        Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
        {
            get
            {
                return this.license;
            }
        }

		#endregion License

        #region IPopupItemProvider Implementation

        IPopupItem IPopupItemProvider.GetPopupItem( string key ) 
        {
            // There is only one popup per container, so the key is ignored.
            return this;
        }

        string[] IPopupItemProvider.GetPopupList()
        {
            string siteName = null;

            if (this.popupControl != null)
            {
                if (this.popupControl.Site != null)
                    siteName = this.popupControl.Site.Name;
                else
                    siteName = this.popupControl.Name;
            }

            // Returns a one-element array even when no popup control is set; the element is then
            // null.
            return new string[] { siteName };
        }

        string IPopupItemProvider.VerifyPopupItemKey( string key )
        {
            string siteName = null;

            if (this.popupControl != null)
            {
                if (this.popupControl.Site != null)
                    siteName = this.popupControl.Site.Name;
                else
                    siteName = this.popupControl.Name;
            }

            return siteName;
        }

        #endregion //IPopupItemProvider Implementation

        #region Close

        /// <summary>
        /// Closes the popup.
        /// </summary>
        public virtual void Close()
        {
            if ( !this.IsDisplayed )
                return;

            // Cleared before closing so that IsDisplayed is already false during the close-up
            // callback.
            this.isDisplayed = false;

            DropDownManager.CloseDropDown(this.popupOwner);
        }

        #endregion //Close

        #region Show

        /// <summary>
        /// Displays the popup control.
        /// </summary>
        public virtual void Show( PopupInfo info )
        {
            // Reopening first closes the current dropdown, which raises Closed before Opening.
            if (this.IsDisplayed)
                this.Close();

            CancelEventArgs cea = new CancelEventArgs();

            // fire the Opening event
            this.OnOpening( cea );

            if ( cea.Cancel )
                return;
            
            // validate that the PopupControl has been set.
            if (info == null || this.popupControl == null)
                return;

            Control owner = info.Owner;

            if ( owner == null )
            {
                // Without an owner, a top-most form placed off screen at -10000,-10000 and kept
                // out of the taskbar is shown and activated to act as the owner.
                // OnDropDownManagerCloseUp closes it.
                this.nullOwnerForm = new Form();
                owner = this.nullOwnerForm;

                nullOwnerForm.ShowInTaskbar = false;
                nullOwnerForm.StartPosition = FormStartPosition.Manual;
                nullOwnerForm.Location = new Point( -10000, -10000 );
                nullOwnerForm.TopMost = true;
                nullOwnerForm.Show();
                nullOwnerForm.Activate();
            }

            this.popupOwner = owner;

            // create a EventHandler to listen for when the popup is closing
            EventHandler closeUpEventHandler = new EventHandler(this.OnDropDownManagerCloseUp);
            // The popup opens at the control's current size.
            Size size = this.popupControl.Size;
            DropDownPosition position = info.Position;
            this.sourceControl = info.SourceControl;

            // call the DropDown method
			DropDownManager.DropDown( this.popupOwner,
                 this.popupControl,
                 null,
                 closeUpEventHandler,
                 info.ExclusionRect,
                 size,
                 info.PreferredLocation,
                 info.AlignRight,
                 true,
                 true,
                 true,
                 position,
                 true);

            // set the member variable to indicate whether the popup is actually being displayed
            this.isDisplayed = DropDownManager.IsDroppedDown( this.popupOwner );

            if ( this.isDisplayed )
            {
                AddToDropDownList( this, this.popupControl );
                
                // fire the Opened event
                this.OnOpened( EventArgs.Empty );
            }
        }
        #endregion //Show

        #region IsDisplayed

        /// <summary>
        /// Returns true if the popup is currently being displayed.
        /// </summary>
        [Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool IsDisplayed
        {
            get
            {
                return this.isDisplayed;
            }
        }

        /// <summary>
        /// Indicates if the popup item is displayed (IPopupItem Implementation).
        /// </summary>
        bool IPopupItem.IsDisplayed
        {
            get { return this.IsDisplayed; }
        }

        /// <summary>
        /// Indicates the control associated with the dropdown (IPopupItem Implementation).
        /// </summary>
        Control IPopupItem.SourceControl
        {
            get { return this.sourceControl; }
        }
        #endregion //IsDisplayed

        #region SourceControl

        /// <summary>
        /// Returns the control that was displayed prior to displaying the popup
        /// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public Control SourceControl
        {
            get
            {
                return this.sourceControl;
            }
        }

        #endregion //SourceControl

        #region Nested Class PopupControlConverter

		[ PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" ) ]
		[ PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" ) ]
		internal class PopupControlConverter: ReferenceConverter
		{
			public PopupControlConverter(Type type) : base( type ) { }

			protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
			{
				// don't allow the client area of an aero dropdown as one of our display controls
				if ( value is UltraPanelClientArea )
					return false;

				return true;
			}
		}

		#endregion //Nested Class PopupControlConverter
        
    }
}
