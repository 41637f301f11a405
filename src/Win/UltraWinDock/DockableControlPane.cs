using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinDock.Design;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Represents a <see cref="DockablePaneBase"/> which encapsulates the location and size functionality of a contained Control.
	/// </summary>
	[Serializable()]	
	[ComVisible(true)]
	public class DockableControlPane: DockablePaneBase, ISerializable
	{
		#region Constants

		#region FlyoutSizeDefault

		/// <summary>
		/// Serves as the "not set" value: ShouldSerializeFlyoutSize, and therefore GetObjectData,
		/// skip the flyout size while it equals this.
		/// </summary>
		private static readonly Size FlyoutSizeDefault = new Size(-1, -1);

		#endregion //FlyoutSizeDefault	

		#region MdiPinnedDefault

		private const bool PinnedDefault = true;

		#endregion //MdiPinnedDefault

        #region IsMdiChildDefault

        private const bool IsMdiChildDefault = false;

        #endregion //IsMdiChildDefault

		#endregion //Constants

		#region Member Vars

		private		DockableWindow				container;
		private		Control						control;
		private		WeakReference				oldControl;
		private		string						controlName;
		private		EventHandler				containerEnterHandler;
		private		EventHandler				containerLeaveHandler;
		private		EventHandler				controlFocusChangeHandler;
		private		bool						enteredContainer;
		private		Control						previousContainer;
		private		bool						isMdiChild;
		private		Icon						mdiChildIcon = null;
		private		Size						flyoutSize = FlyoutSizeDefault;
		private		Rectangle					originalControlBounds = Rectangle.Empty;
		private		bool						pinned = true;
		private		bool						lastIsInViewState;
		private		int							serializedCtrlPaneIndex = -1;
		private		bool						isUnpinning;

		#endregion 	//Member Vars

		#region Constructors

		#region DockableControlPane(Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) (Infragistics internal use only)

		/// <summary>
		/// Creates a new instance of a DockableControlPane. (Infragistics internal use only)
		/// </summary>
		public DockableControlPane( Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex )
			: base( internalId, floatingParentId, floatingIndex, dockedParentId, dockedIndex )
		{
		}

		#endregion //DockableControlPane(Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) (Infragistics internal use only)
		
		#region DockableControlPane()
		/// <summary>
		/// Creates a new instance of a DockableControlPane.
		/// </summary>
		public DockableControlPane() : base()
		{
		}
		#endregion //DockableControlPane()

		#region DockableControlPane(Control control)
		/// <summary>
		/// Creates a new instance of a DockableControlPane.
		/// </summary>
		/// <param name="control">The control bound to the pane.</param>
		public DockableControlPane(Control control) 
			: this(string.Empty, control) 
		{
		}
		#endregion //DockableControlPane(Control control)

		#region DockableControlPane(string key)
		/// <summary>
		/// Creates a new instance of a DockableControlPane.
		/// </summary>
		/// <param name="key">A unique string identifier for the pane.</param>
		public DockableControlPane(string key) : base(key)
		{
		}
		#endregion //DockableControlPane(string key)

		#region DockableControlPane(string key, Control control)
		/// <summary>
		/// Creates a new instance of a control pane.
		/// </summary>
		/// <param name="key">A unique string identifier for the pane.</param>
		/// <param name="control">The control bound to the pane.</param>
		public DockableControlPane(string key, Control control) : this(key, string.Empty, control) { }
		#endregion // DockableControlPane(string key, Control control)

		#region DockableControlPane(string key, string text)
		/// <summary>
		/// Creates a new instance of a DockableControlPane.
		/// </summary>
		/// <param name="key">A unique string identifier for the pane.</param>
		/// <param name="text">The label of the pane when docked using AutoHide.</param>
		public DockableControlPane(string key, string text) : base(key, text)
		{
		}
		#endregion //DockableControlPane(string key, string text)

		#region DockableControlPane(string key, string text, Control control)
		/// <summary>
		/// Creates a new instance of a DockableControlPane.
		/// </summary>
		/// <param name="key">A unique string identifier for the pane.</param>
		/// <param name="text">The label of the pane when docked using AutoHide.</param>
		/// <param name="control">The control bound to the pane.</param>
		public DockableControlPane(string key, string text, Control control) : base(key, text)
		{
			// Nothing is hooked yet. Reparenting waits until a manager and container are assigned.
			this.control = control;
			if (control != null)
			{
				this.controlName = control.Name;
				this.originalControlBounds = control.Bounds;
			}
		}
		#endregion //DockableControlPane(string key, string text, Control control)

		#region DockableControlPane(SerializationInfo info, StreamingContext context)
		/// <summary>
		/// Initializes a new instance of the <see cref="DockableControlPane"/> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> object containing the information required to initialize the pane.</param>
		/// <param name="context">The <see cref="StreamingContext"/> structure containing the source and destination of the serialized stream associated with the pane.</param>
		protected DockableControlPane(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// We need to initialize some fields since the defaults may not be what we'd expect.
			//
			this.flyoutSize = DockableControlPane.FlyoutSizeDefault;
			this.originalControlBounds = System.Drawing.Rectangle.Empty;
			this.pinned = true;
			this.serializedCtrlPaneIndex = -1;

			// Entries that are absent leave the defaults set above, and unknown names are ignored.
			// GetObjectData writes Pinned only when false, IsMdiChild only when true, and
			// FlyoutSize only when it is not the default, so a missing entry must reproduce the
			// default.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while(siEnum.MoveNext())
			{
				SerializationEntry entry = siEnum.Current;
				string entryName = entry.Name;

				switch(entryName)
				{
					case "ControlName":
						this.controlName = (string)Utils.DeserializeProperty( entry, typeof(string), this.controlName );
						break;
					case "FlyoutSize":
						this.flyoutSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.flyoutSize );
						break;
					case "OriginalControlBounds":
						this.originalControlBounds = (Rectangle)Utils.DeserializeProperty( entry, typeof( Rectangle ), this.originalControlBounds );
						break;
					case "Pinned":
						this.pinned = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.pinned);
						break;
					case "IsMdiChild":
                        this.isMdiChild = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isMdiChild);
						break;
					case "MdiChildIcon":
						this.mdiChildIcon = (Icon)Utils.DeserializeProperty( entry, typeof( Icon ), this.mdiChildIcon );
						break;
					// This stays -1 when the stream holds no index, as happens when the pane had
					// no manager at save time.
					case "ControlPaneIndex":
						this.serializedCtrlPaneIndex = (int)Utils.DeserializeProperty(entry, typeof(int), this.serializedCtrlPaneIndex);
						break;
				}
			}
		}

		#endregion // DockableControlPane(SerializationInfo info, StreamingContext context)

		#endregion //Constructors
		
		#region Properties

		#region Public Properties

		#region Control

		/// <summary>
		/// Returns or sets the control displayed in the pane. Typically this is a UserControl.
		/// </summary>
		/// <remarks>
		/// <p class="body">The control bound to the pane is returned (or set) using the Control property.</p>
		/// </remarks>
		[LocalizedDescription("LD_DockableControlPane_P_Control")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[TypeConverter(typeof(ControlPaneControlConverter))]
		[MergableProperty(false)]
		public Control	Control
		{
			get
			{
                // Only OnControlDisposed sets oldControl, and only setting Control clears it.
                // While it is set, the disposed control is returned through the weak reference,
                // which yields null once it has been collected. Because this returns early, the
                // name lookup below never runs and a disposed control is never swapped for another
                // control with the same name.
                if (this.oldControl != null)
                {
                    return Utilities.GetWeakReferenceTarget(this.oldControl) as Control;
                }

				// Resolves the control lazily by name. This covers a pane restored from a stream,
				// or built by InitializeFrom, that knows only controlName. Hooking here reparents
				// the found control into the container the first time anything reads Control.
				if (null == this.control && null != this.controlName && null != this.Manager)
				{
					this.control = this.Manager.GetControlFromName(this.controlName, false);

					if (null != this.control)
					{
						this.controlName = this.control.Name;
						this.HookContainedControl();
					}
				}

				return this.control;
			}
			set
			{
				// Compares against the getter, not the field, so a pending name lookup or a
				// disposed control held in oldControl counts as the current value.
				if (this.Control == value)
					return;

				this.oldControl = null;

				// The flag is raised only when nothing else already holds it. A caller that raised
				// IsBeingRepositioned keeps ownership, and it is not cleared early at the end of
				// this setter. Assigning null never raises it.
				bool isFirstTimeAssignment = value != null && !this.IsBeingRepositioned;

				if (isFirstTimeAssignment)
				{
					this.IsBeingRepositioned = true;
				}
			
				// This must run before the field is replaced, because UnhookContainedControl works
				// on this.control. Swapping the order would reparent the new control back to the
				// host instead of the old one.
				this.UnhookContainedControl();

				this.control = value;

				if (null != value)
				{
					this.controlName = value.Name;
					// The bounds are captured before HookContainedControl reparents the control
					// into the dock window. UnhookContainedControl restores them when the control
					// leaves the pane.
					this.originalControlBounds = value.Bounds;
				}
				else
				{
					this.controlName = null;
					this.originalControlBounds = Rectangle.Empty;
				}

				this.HookContainedControl();

				if (isFirstTimeAssignment)
				{
					this.IsBeingRepositioned = false;
				}

				this.PropertyChanged( PropertyIds.Control );
			}
		}

		#endregion //Control	

		#region IsActive
		/// <summary>
		/// Returns true if the pane is the view's active pane.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsActive
		{
			get
			{
				Control c = this.Control;

				// A control that is being disposed no longer counts as the active pane.
				if (null == c || c.Disposing || null == this.Manager)
					return false;

				return this.Manager.IsActivePane(this);
			}
		}
		#endregion //IsActive
		
		#region IsUnpinned
		/// <summary>
		/// (Infragistics internal use only) Returns true if the pane is unpinned.
		/// </summary>
        /// <remarks>
        /// <para class="body">This property is public but it is Infragistics internal use only, and its value is ignored.</para> 
        /// </remarks>
        protected internal override bool IsUnpinned
		{
			get
			{
				return !this.Pinned;
			}
		}
		#endregion //IsUnpinned

		#region IsVisible
		/// <summary>
		/// Returns false if the pane is discarded, closed or a child of a group that is not visible.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsVisible
		{
			get
			{
				DockableGroupPane group = this.Parent;

				if (group == null || this.Manager == null || this.Closed)
					return false;

				DockAreaPane dap = this.DockAreaPane;

				if (dap == null || dap.Closed)
					return false;

				// A docked pane that is unpinned, shown only in a flyout, or an MDI child takes no
				// space in the dock layout. The check applies only in the Docked state.
				if (dap.DockedState == DockedState.Docked)
				{
					if (this.IsUnpinned || this.IsMdiChild)
						return false;
				}

				return !this.IsAncestorClosed;
			}
		}
		#endregion //IsVisible

		#region FlyoutSize

		/// <summary>
		/// Returns or sets the size of the flyout control when it is displaying the pane.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DockableControlPane_P_FlyoutSize")]
		public Size	FlyoutSize			
		{
			get { return this.flyoutSize; }

			set 
			{
				if (value == this.flyoutSize)
					return;

				this.InternalSetFlyoutSize( value );

				if (null != this.Manager)
					this.Manager.OnFlyoutSizeChanged( this );

				this.NotifyPropChange( PropertyIds.FlyoutSize );
			}
		}

		/// <summary>
		/// Returns true if the FlyoutSize property has been modified.
		/// </summary>
		protected bool ShouldSerializeFlyoutSize()
		{
			return this.flyoutSize != DockableControlPane.FlyoutSizeDefault;
		}

		/// <summary>
		/// Resets the FlyoutSize property to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">As with all Reset methods, this can be invoked via the right-click popup menu in the Properties window.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFlyoutSize()
		{
			this.FlyoutSize = DockableControlPane.FlyoutSizeDefault;
		}

		#endregion //FlyoutSize

		#region OriginalControlBounds
		/// <summary>
		/// Returns or sets the original bounds of the control when it was assigned to the ControlPane. This values is restored when the Control property is set to null or when the Control Pane is serialized into a string.
		/// </summary>
		[Browsable(false)]
		public Rectangle OriginalControlBounds
		{
			get { return this.originalControlBounds; }
			set {this.originalControlBounds = value;}
		}

		/// <summary>
		/// Returns true when the OriginalControlBounds property has been modified.
		/// </summary>
		protected bool ShouldSerializeOriginalControlBounds()
		{
			// If the control is set then we will want to serialize it. 
			//
			if (this.control == null)
				return this.controlName != null;

			return true;
		}
		#endregion //OriginalControlBounds

		#region IsFlyoutPaneDisplayed
		/// <summary>
		/// Returns true if the pane is currently flying out.
		/// </summary>
		[Browsable(false)]
		public bool IsFlyoutPaneDisplayed
		{
			get
			{
				UltraDockManager manager = this.Manager;

				if (null == manager)
					return false;

				return manager.IsFlyoutPane(this);
			}
		}
		#endregion //IsFlyoutPaneDisplayed
		
		#region Pinned
		/// <summary>
		/// Returns or sets the pinned state of the pane.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DockableControlPane_P_Pinned")]
		public bool Pinned
		{
			get { return this.pinned; }
			set 
			{
				if (value == this.pinned)
					return;

				// Without a manager only the stored value changes. There is no Pin/Unpin layout
				// work and no Pinned notification.
				if (null == this.Manager)
				{
					this.pinned = value;
					return;
				}

				if (value)
				{
					this.Pin();
				}
				else
				{
					this.Unpin();
				}
			}
		}

		#endregion //Pinned

		#region IsMdiChild
		/// <summary>
		/// Returns or sets a value which specifies whether the content of the control pane is to be displayed as a child MDI form.
		/// </summary>
		/// <remarks>
		/// <p class="body">A value of true for the IsMdiChild property is ignored if the owning manager cannot create mdi child forms.</p>
		/// </remarks>
		[DefaultValue(false)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DockableControlPane_P_IsMdiChild")]
		public bool IsMdiChild
		{
			get 
			{
				UltraDockManager manager = this.Manager;

				if (null == manager)
					return this.isMdiChild;

				// The stored flag is kept, but it is reported as false while the manager cannot
				// host MDI children. Because the setter compares with this getter, asking for true
				// on such a manager reaches the NotSupportedException below, while asking for
				// false returns quietly.
				if (false == manager.CanCreateMdiChildForms )
					return false;

				return this.isMdiChild;
			}
			set 
			{
				if (value == this.IsMdiChild)
					return;

				if (null == this.Manager)
				{
					this.isMdiChild = value;
				}
				else
				{
					if (false == this.Manager.CanCreateMdiChildForms )
						throw new NotSupportedException("The owning 'UltraDockManager' must be associated with a Form whose 'IsMdiContainer' is set to true");

					// The field takes the manager's result, which may differ from the value
					// requested.
					this.isMdiChild = this.Manager.ToggleMdiChildState( this, value );
				}
				this.NotifyPropChange( PropertyIds.IsMdiChild );
			}
		}
		#endregion //IsMdiChild

		#region MdiChildIcon
		/// <summary>
		/// Returns or sets the Icon shown for the pane's containing tool window when the pane has been made the MDI child of its owning manager.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DockableControlPane_P_MdiChildIcon")]
		public Icon	MdiChildIcon
		{
			get 
			{
				return this.mdiChildIcon;
			}
			set 
			{
				if (this.mdiChildIcon == value)
					return;

				this.mdiChildIcon = value;
				this.NotifyPropChange( PropertyIds.MdiChildIcon );
			}
		}
		#endregion //MdiChildIcon

		#region IsInView

		/// <summary>
        /// Returns true if the control is currently displayed in the pane.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInView
        {
            get { return this.IsInViewInternal; }
        }
        #endregion //IsInView

        #region ActualMaximumSize
        /// <summary>
		/// (Infragistics internal use only) Returns the maximum size of the pane.
		/// </summary>
        /// <remarks>
        /// <para class="body">This property is public but it is Infragistics internal use only, and its value is ignored.</para> 
        /// </remarks>
        protected internal override Size ActualMaximumSize 
		{
			get 
			{
				// Only use the control's maximum size if this pane doesn't
				// have anything set for it.
				//
				if (!this.ShouldSerializeMaximumSize())
				{
					Control c = this.Control;

					if (null != c)
						return c.MaximumSize;
				}

				return this.MaximumSize; 
			}
		}
		#endregion //ActualMaximumSize

		#region ActualMinimumSize
		/// <summary>
		/// (Infragistics internal use only) Returns the minimum size of the pane.
		/// </summary>
        /// <remarks>
        /// <para class="body">This property is public but it is Infragistics internal use only, and its value is ignored.</para> 
        /// </remarks>
		protected internal override Size ActualMinimumSize 
		{
			get 
			{
				// Only use the control's minimum size if this pane doesn't
				// have anything set for it.
				//
				if (!this.ShouldSerializeMinimumSize())
				{
					Control c = this.Control;

					if (null != c)
						return c.MinimumSize;
				}

				return this.MinimumSize; 
			}
		}
		#endregion //ActualMinimumSize

		#region DefaultPaneSize
		/// <summary>
		/// The size of the pane's content: the control's size when it joined the pane.
		/// </summary>
		protected override Size DefaultPaneSize
		{
			get { return this.originalControlBounds.IsEmpty ? base.DefaultPaneSize : this.originalControlBounds.Size; }
		}
		#endregion //DefaultPaneSize

		#endregion //Public Properties

		#region Non-Public Properties

		#region ContainsFloatingDockAreaCaption

		internal bool ContainsFloatingDockAreaCaption
		{
			get
			{
				// Only a floating pane can carry the floating dock area's caption.
				if (DockedState.Floating != this.DockedState)
					return false;

				if (this.SettingsResolved.ShowCaption == DefaultableBoolean.False)
					return false;

				DockableGroupPane group = this.Parent;

				// The walk climbs toward the root. A split group with two or more panes means some
				// other group's caption represents this pane. A tab group is passed through. A
				// sliding group never lets the pane own the caption. Any other style keeps
				// climbing. For example, a pane alone in a tab group that sits alone in a split
				// group reaches a null parent and returns true.
				do
				{
					if (null == group) // if we've reached the control container then the top-most pane is showing the caption
						return true;

					switch (group.ChildPaneStyle)
					{
						case ChildPaneStyle.HorizontalSplit:
						case ChildPaneStyle.VerticalSplit:
							if (group.Panes.Count > 1)
								return false;
							break;
						case ChildPaneStyle.TabGroup:
							break;
						case ChildPaneStyle.SlidingGroup:
							return false;
					}

					group = group.Parent;
				}
				while (true);				
			}
		}

		#endregion //ContainsFloatingDockAreaCaption

		#region Container
		internal DockableWindow Container
		{
			get { return this.container; }
			set
			{
				if (this.container == value)
					return;

				this.UnhookContainer();

				this.container = value;

				this.HookContainer();

				this.HookContainedControl();
			}
		}
		#endregion //Container

		#region ControlName
		internal string ControlName
		{
			get 
			{
				Control c = this.Control;

				if (null != c)
				{
					// At design time the site name is the component's name in the designer, so it
					// is preferred over Control.Name.
					if (null != c.Site)
						return c.Site.Name;

					return c.Name;
				}

				return this.controlName;
			}
		}
		#endregion //ControlName

		#region ContainingControl
        /// <summary>
        /// (Infragistics internal use only) Returns the containing control.
        /// </summary>
        /// <remarks>
        /// <para class="body">This property is public but it is Infragistics internal use only, and its value is ignored.</para> 
        /// </remarks>
        protected internal override DockControlBase ContainingControl
        {
			get { return this.Container; }
		}
		#endregion //ContainingControl

		#region IsUnpinning
		internal bool IsUnpinning
		{
			get { return this.isUnpinning; }
			set { this.isUnpinning = value; }
		}
		#endregion //IsUnpinning

		#region SerializedControlPaneIndex
		internal int SerializedControlPaneIndex
		{
			get { return this.serializedCtrlPaneIndex; }
		}
		#endregion //SerializedControlPaneIndex

        #region ShowInNavigator

        internal bool ShowInNavigator
        {
            get
            {
                // if this pane is not actually in a view or the pane is an mdi child then it has no associated view
                if (this.Manager == null || this.Closed || this.IsAncestorClosed || this.DockAreaPane == null ||
                    this.Parent == null || this.IsMdiChild)
                    return false;

                return true;
            }
        }

        #endregion //ShowInNavigator
		
        #region UIRole

        /// <summary>
        /// (Infragistics internal use only) Returns the <see cref="UIRole"/> that is being performed by this element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is public but it is Infragistics internal use only, and its value is ignored.</p>
        /// </remarks>
        protected internal override UIRole UIRole
        {
           get { return StyleUtils.GetRole(this.Manager, StyleUtils.Role.ControlPane); }
        }

        #endregion //UIRole

        #region UIRoleContentArea

        /// <summary>
        /// (Infragistics internal use only) Returns the <see cref="UIRole"/> that is being performed by this element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is public but it is Infragistics internal use only, and its value is ignored.</p>
        /// </remarks>
        protected internal override UIRole UIRoleContentArea
        {
            get { return StyleUtils.GetRole(this.Manager, StyleUtils.Role.ControlPaneContent); }
        }

        #endregion //UIRoleContentArea

        #region EnteredContainer

        internal bool EnteredContainer
        {
            get { return this.enteredContainer; }
        }

        #endregion //EnteredContainer

        #region ContainsFocus

        internal bool ContainsFocus
        {
            get
            {
                if (null != this.container)
                    return this.container.ContainsFocus;

                return false;
            }
        }

        #endregion //ContainsFocus

        #region EventHandlers

        #region ContainerEnterHandler

		private EventHandler ContainerEnterHandler
		{
			get
			{
				// The same delegate instance is cached so that the -= in the unhook methods
				// removes exactly what += added.
				if (null == this.containerEnterHandler)
					this.containerEnterHandler = new EventHandler(this.OnContainerEnter);

				return this.containerEnterHandler;
			}
		}

		#endregion //ContainerEnterHandler

		#region ContainerLeaveHandler

		private EventHandler ContainerLeaveHandler
		{
			get
			{
				if (null == this.containerLeaveHandler)
					this.containerLeaveHandler = new EventHandler(this.OnContainerLeave);

				return this.containerLeaveHandler;
			}
		}

		#endregion //ContainerLeaveHandler

		#region ControlFocusChangeHandler

		private EventHandler ControlFocusChangeHandler
		{
			get
			{
				if (null == this.controlFocusChangeHandler)
					this.controlFocusChangeHandler = new EventHandler(this.OnControlFocusChanged);

				return this.controlFocusChangeHandler;
			}
		}
		#endregion //ControlFocusChangeHandler

        #endregion //EventHandlers

        #endregion //Non-Public Properties	
	
		#endregion //Properties

		#region Methods

        #region Public Methods

        #region Activate
        /// <summary>
		/// (Overridden) Makes the pane visible and makes it the active pane within its manager.
		/// </summary>
        /// <remarks>
        /// <p class="body">Invoking the Activate method of a pane results in the pane being made visible if it isn't and 
        /// setting the focus on the control associated with the pane, if any. </p>
        /// </remarks>
		public override bool Activate()
		{
			if (null == this.Manager)
				return false;

			return this.Manager.ActivatePane( this, true );
		}
		#endregion //Activate

		#region Flyout() overloads
		/// <summary>
		/// Shows the pane using a flyout window.
		/// </summary>
		public void Flyout()
		{
			this.Flyout(true, true);
		}

		/// <summary>
		/// Shows the pane using a flyout window.
		/// </summary>
		/// <param name="slide">Specifies whether the flyout window should slide into view when there is an animation associated with the <see cref="UltraDockManager.FlyoutAnimation"/>.</param>
		public void Flyout(bool slide)
		{
			this.Flyout(slide, true);
		}

		/// <summary>
		/// Shows the pane using a flyout window.
		/// </summary>
		/// <param name="slide">Specifies whether the flyout window should slide into view when there is an animation associated with the <see cref="UltraDockManager.FlyoutAnimation"/>.</param>
		/// <param name="activate">True to activate the window after it has been shown; otherwise false to show it without activation.</param>
		public virtual void Flyout(bool slide, bool activate)
		{
			if (this.Pinned)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_1"));

			if (null == this.Manager )
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_2"));

			this.Manager.ShowFlyoutPane(this, activate, slide);
		}

		#endregion //Flyout() overloads

		#region GetObjectData()
		/// <summary>
		/// Method to support serialization of the instance. This method is invoked when the runtime serializes the instance and retrieve data to be serialized.
		/// </summary>
		/// <param name="info">SerializationInfo object that is to receive the data.</param>
		/// <param name="context">StreamingContext object.  The transmission context is ignored.</param>
		[SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			#region ControlName
			if (null != this.ControlName)
				Utils.SerializeProperty( info, "ControlName", this.ControlName );
			#endregion // ControlName
			#region FlyoutSize
			if (this.ShouldSerializeFlyoutSize())
				Utils.SerializeProperty( info, "FlyoutSize", this.flyoutSize );
			#endregion // FlyoutSize
			#region OriginalControlBounds
			if (this.ShouldSerializeOriginalControlBounds())
				Utils.SerializeProperty( info, "OriginalControlBounds", this.originalControlBounds );
			#endregion // OriginalControlBounds
			#region Pinned
			// Only the non-default false is written, and the deserializing constructor starts from
			// true.
			if (!this.pinned)
				Utils.SerializeProperty(info, "Pinned", this.pinned);
			#endregion // Pinned
			#region IsMdiChild
			if (this.isMdiChild)
				Utils.SerializeProperty(info, "IsMdiChild", this.isMdiChild);
			#endregion // IsMdiChild
			#region MdiChildIcon
			if (this.mdiChildIcon != null )
				Utils.SerializeProperty( info, "MdiChildIcon", this.mdiChildIcon );
			#endregion // MdiChildIcon
			#region SerializedControlPaneIndex
			// Always include the index of the control pane in the collection.
			//
			if (null != this.Manager)
				Utils.SerializeProperty(info, "ControlPaneIndex", this.Manager.ControlPanes.IndexOf(this));
			#endregion // SerializedControlPaneIndex
		}

		[SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion //GetObjectData()

		#region Reset()
		/// <summary>
		/// Resets all the properties to their default values including FlyoutSize, Control, MdiChildIcon, IsMdiChild and Pinned.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void Reset()
		{
			base.Reset ();

			// Set the control first since hooking and unhooking the control
			// affects the behavior of the other properties.
			//
			this.Control = null;
			
			// With a manager, this and the next assignments go through Pin and
			// ToggleMdiChildState, not just the fields.
			this.Pinned = PinnedDefault;
			this.FlyoutSize = FlyoutSizeDefault;
			this.IsMdiChild = IsMdiChildDefault;
			this.MdiChildIcon = null;
		}
		#endregion //Reset
        #endregion //Public Methods

        #region Non-Public Methods

        #region Pin
		/// <summary>
		/// Changes the state of the pane to being pinned.
		/// </summary>
		/// <remarks>
		/// <p class="body">Calling the Pin method on a ControlPane that is not within a group having an IndependentPinnedState of True has no effect.</p>
		/// </remarks>
		public override void Pin()
		{
			// Save off the original active pane state.
			//
			bool wasActive = this.IsActive;

			base.Pin();

			if(null != this.Manager)
				this.Manager.PinPane(this);

			// The field is set only after Manager.PinPane, so Pinned still reads false while the
			// manager does its work.
			this.pinned = true;

			// Set the group's tab info pane too.
			//
			DockableGroupPane parentGroup = this.Parent;
			// The tab is re-added only when missing, so repeated pins never add a duplicate.
			if (null != parentGroup && false == parentGroup.TabInfo.Tabs.Contains(this.Tab))
				parentGroup.TabInfo.Tabs.Add(this.Tab);
            
			// IsInView is rechecked after the pinned state and tab change, because
			// CalculateIsInView depends on IsUnpinned.
			this.VerifyIsInViewState();

			if (!this.Closed)
				this.Show();

			// Force an UpdateSize since we may have modified the group's offset
			// while the pane was unpinned.
			//
			if (null != parentGroup)
			{
				parentGroup.SyncPaneSize();

				// Make sure the group's container verifies its elements so that
				// the focus goes to the most appropriate element.
				//
				DockControlBase container = parentGroup.ContainingControl;

				if (container != null)
				{
					UIElement main = null;
					
					if ( container is IUltraControlElement )
						main = ((IUltraControlElement)container).MainUIElement;

					if (null != main)
						main.VerifyChildElements();
				}
			}

			if (wasActive)
				this.Activate();

            this.NotifyPropChange(PropertyIds.Pinned);
		}
		#endregion //Pin
		
		#region Unpin
		/// <summary>
		/// Changes the state of the pane to being unpinned.
		/// </summary>
		/// <remarks>
		/// <p class="body">Calling the Unpin method on a pane that is not within a group having an IndependentPinnedState of True has no effect.</p>
		/// </remarks>
		public override void Unpin()
		{
			base.Unpin ();

			if (this.IsMdiChild)
				throw new NotSupportedException("A pane whose 'IsMdiChild' is true cannot be unpinned.");
            
			if(null != this.Manager)
				this.Manager.UnpinPane(this);

			// As in Pin, the field changes after the manager call, and IsInView is rechecked
			// afterward.
			this.pinned = false;

			this.VerifyIsInViewState();

            this.NotifyPropChange(PropertyIds.Pinned);
		}
		#endregion //Unpin

		#region ToString
		/// <summary>
		/// Returns a string containing the type of the pane and the control bound to it using the format 
		/// "DockableControlPane ([control name]) - [key]".
		/// </summary>
		public override string ToString()
		{
			bool isUnpinned = !this.Pinned;
			// A null key and an empty key both count as having no key.
			bool hasKey = this.Key != null && this.Key.Length > 0;
			Control control = this.Control;
			bool hasControl = control != null;

			string unpinnedState = string.Empty;

			if ( isUnpinned )
				unpinnedState = SR.GetString( "DockableControlPaneUnpinnedState" );

			// For example, a control named "c1" with key "k" that is pinned gives
			// "DockableControlPane (c1) - k". If it is unpinned, the localized state is appended
			// in brackets.
			if ( hasControl && isUnpinned && hasKey )
			{
				return string.Format( CultureInfo.CurrentCulture,
					"DockableControlPane ({0}) - {1} [{2}]", control.Name, this.Key, unpinnedState );
			}

			if ( hasControl && hasKey )
			{
				return string.Format( CultureInfo.CurrentCulture,
					"DockableControlPane ({0}) - {1}", control.Name, this.Key );
			}

			if ( hasControl && isUnpinned )
			{
				return string.Format( CultureInfo.CurrentCulture,
					"DockableControlPane ({0}) [{1}]", control.Name, unpinnedState );
			}

			if ( hasKey && isUnpinned )
			{
				return string.Format( CultureInfo.CurrentCulture,
					"DockableControlPane - {0} [{1}]", this.Key, unpinnedState );
			}

			if ( hasControl )
				return string.Format( CultureInfo.CurrentCulture, "DockableControlPane ({0})", control.Name );

			if ( isUnpinned )
				return string.Format( CultureInfo.CurrentCulture, "DockableControlPane [{0}]", unpinnedState );

			return "DockableControlPane";
		}
		#endregion //ToString

		#region InitControl (Infragistics internal use only)
        
        /// <summary>
		/// (Infragistics internal use only) Initializes the state of the pane.
		/// </summary>
        /// <remarks>
        /// <para class="body">This method is public but it is Infragistics internal use only, and its call will fail if it is invoked directly by the application developer.</para> 
        /// </remarks>
		/// <param name="manager">The <b>UltraDockManager</b> instance to associate with this pane.</param>
		protected internal override void InitControl(UltraDockManager manager)
		{
			if (manager == this.Manager)
				return;

			base.InitControl( manager );

			// Floating panes can't be unpinned or be mdi children.
			//
			if ( null != this.DockAreaPane && DockedState.Floating == this.DockedState )
			{
				// With a manager attached, this runs Pin through the property. MDI state is
				// cleared through the field so the setter's throw and toggle are bypassed.
				this.Pinned = true;
				this.isMdiChild = false;
			}

			if (null != this.Manager)
				this.HookContainedControl();
			else
				this.UnhookContainedControl();

			// Notify the manager if the pane was the active pane
			//
			if (this.IsActive)
				this.Manager.NotifyPossibleActivePaneChange();
		}
		
		#endregion //InitControl

		#region CanParent

		/// <summary>
		/// (Infragistics internal use only) Returns a value indicating whether the pane with the specified key can be a 
		/// parent to the pane instance.
		/// </summary>
        /// <remarks>
        /// <para class="body">This method is public but it is Infragistics internal use only, and its value is ignored.</para> 
        /// </remarks>
        /// <param name="pane">The pane with the specified key.</param>
        protected internal override bool CanParent(DockablePaneBase pane)
        {
			// A control pane is always a leaf, so no pane may be its parent.
			return false;
        }

		#endregion //CanParent

		#region DirtyUIElement (Infragistics internal use only)
		/// <summary>
		/// Dirties the UIElement associated with this pane and all of its childpanes' UIElements
		/// </summary>
        /// <remarks>
        /// <para class="body">This method is public but it is Infragistics internal use only, and its call will be ignored.</para> 
        /// </remarks>
		protected internal override void DirtyUIElement()
		{
			base.DirtyUIElement();

			// Force the container's main element to be resynchronized.
			//
			IUltraControlElement container = this.Container;

			if (null != container && null != container.MainUIElement)
				container.MainUIElement.DirtyChildElements(true);
		}
		#endregion //DirtyUIElement

		#region InvalidateUIElement (Infragistics internal use only)
		/// <summary>
		/// Same as <see cref="Infragistics.Win.UltraControlElement.Invalidate"/> but on the specified 
		/// pane element.
		/// </summary>
        /// <remarks>
        /// <para class="body">This method is public but it is Infragistics internal use only, and its call will be ignored.</para> 
        /// </remarks>
        protected internal override void InvalidateUIElement()
        {
			base.InvalidateUIElement();
		
			// Call invalidate on the associated main element.
			//
			IUltraControlElement container = this.Container;

			if (null != container && null != container.MainUIElement)
				container.MainUIElement.Invalidate();			
		}
		#endregion //InvalidateUIElement

		#region HideControls (Infragistics internal use only)

		/// <summary>
		/// (Infragistics internal use only) Moves or shows the containing window off-screen
		/// </summary>
        /// <remarks>
        /// <para class="body">This method is public but it is Infragistics internal use only, and its call will fail if it is invoked directly by the application developer.</para> 
        /// </remarks>
		protected internal override void HideControls()
		{
			if (null != this.Container)
			{
				// Unpinned panes are left to the flyout. A pinned pane's window is either hidden
				// or kept visible but moved far to the left, off any screen.
				if ( this.Pinned )
				{
					if ( null != this.Manager && this.Manager.HideDockableWindowsNotInView )
						this.Container.Visible = false;
					else
						this.Container.Left = -10000;
				}
			}
		}

		#endregion //HideControls
		
		#region CreateNewPane
		/// <summary>
		/// (Infragistics internal use only) Returns a new instance of the pane.
		/// </summary>
        /// <remarks>
        /// <para class="body">This method is public but it is Infragistics internal use only, and its call will fail if it is invoked directly by the application developer.</para> 
        /// </remarks>
        protected internal override DockablePaneBase CreateNewPane()
		{
			return new DockableControlPane();
		}
		#endregion //CreateNewPane

		#region InitializeFrom
		/// <summary>
		/// (Infragistics internal use only) Initializes this instance using the values from the specified object.
		/// </summary>
        /// <remarks>
        /// <para class="body">This method is public but it is Infragistics internal use only, and its call will fail if it is invoked directly by the application developer.</para> 
        /// </remarks>
        /// <param name="source">The source instance containing the information to copy into the current instance.</param>
        /// <param name="categories">The categories of properties to copy.</param>
        protected internal override void InitializeFrom(DockablePaneBase source, PropertyCategories categories)
		{
			Debug.Assert(null != source);

			// Nothing to copy, just return
			if( PropertyCategories.None == categories )
				return;

			// Allow the base class to copy the common information
			base.InitializeFrom(source, categories);

			DockableControlPane controlPane = (source as DockableControlPane);

			if( null == controlPane )
			{
				Debug.Assert( false, "Invalid source class! " + source.GetType() );
				return;
			}

			// Make sure that we want to serialize this category
			if( ( categories & PropertyCategories.General ) != 0 )
			{
				// Only the name is copied, not the control instance. The Control getter resolves
				// it later through the manager. MDI state and icon are not copied.
				this.controlName = controlPane.ControlName;
				this.flyoutSize = controlPane.FlyoutSize;
				
				this.originalControlBounds = controlPane.originalControlBounds;

				this.pinned = controlPane.Pinned;
			}
		}
		#endregion //InitializeFrom		

		#region InitializePinnedState
		internal void InitializePinnedState( bool pinnedState )
		{
			this.pinned = pinnedState;
		}
		#endregion //InitializePinnedState

		#region InternalSetFlyoutSize
		internal void InternalSetFlyoutSize( Size newFlyoutSize )
		{
			this.flyoutSize = newFlyoutSize;
		}
		#endregion //InternalSetFlyoutSize

		#region OnIsInViewChanged
		internal override void OnIsInViewChanged()
		{
			this.FireIsInViewEventIfNecessary();
		}
		#endregion //OnIsInViewChanged

		#region FireIsInViewEventIfNecessary
		internal void FireIsInViewEventIfNecessary()
		{
			UltraDockManager manager = this.Manager;

			// The last state is recorded only when an event actually fires. A change that happens
			// while events are suspended is therefore still reported on the first call after they
			// resume.
			if (this.lastIsInViewState != this.IsInView && null != manager && !manager.AreIsInViewEventsSuspended)
			{
				this.lastIsInViewState = this.IsInView;

                if (this.lastIsInViewState)
					manager.FireEvent( DockManagerEventIds.PaneDisplayed, new PaneDisplayedEventArgs(this) );
				else
					manager.FireEvent( DockManagerEventIds.PaneHidden, new PaneHiddenEventArgs(this) );
			}
		}
		#endregion //FireIsInViewEventIfNecessary

		#region CalculateIsInView
		internal override bool CalculateIsInView()
		{
			if (null == this.Manager || !this.Manager.Visible)
				return false;

			// The order matters. MDI visibility takes precedence, and an unpinned pane is in view
			// only while its flyout is showing. Only a pinned, non-MDI pane falls back to the base
			// layout rule.
			if (this.IsMdiChild)
				return this.IsVisibleInMdiChild;

			if (this.IsUnpinned)
				return this.IsFlyoutPaneDisplayed;

			return base.CalculateIsInView();
		}
		#endregion //CalculateIsInView

		#region Private Methods

		#region OnControlFocusChanged

		private void OnControlFocusChanged(object sender, System.EventArgs e)
		{
			UltraDockManager dockManager = this.Manager;

			// make sure the pane we're referring to is the active pane
			if (dockManager != null)
				dockManager.NotifyPossibleActivePaneChange();
		}

		#endregion //OnControlFocusChanged

		#region OnContainerEnter

		/// <summary>
		/// Entering and leaving the container both prompt the manager to re-evaluate the active
		/// pane, unless the manager has suppressed selection on focus.
		/// </summary>
		private void OnContainerEnter(object sender, System.EventArgs e)
		{
			// this method will be invoked when the container for the pane is entered
			// but at this point, we don't know whether the control has gotten focus
			// which may happen after this event is fired so we'll use the container
			// enter to check this pane
			this.enteredContainer = true;

			UltraDockManager dockManager = this.Manager;

            if (dockManager != null && !dockManager.PreventPaneSelectionOnFocus)
			{
				// notify of a possible change in active pane
				dockManager.NotifyPossibleActivePaneChange();
			}
		}

		#endregion //OnContainerEnter

		#region OnContainerLeave

		private void OnContainerLeave(object sender, System.EventArgs e)
		{
			// in case the pane is activated by means other than the focus change
			// clear the entered flag
			this.enteredContainer = false;

			// notify of a possible change in active pane
			if (null != this.Manager)
				this.Manager.NotifyPossibleActivePaneChange();
		}

		#endregion //OnContainerLeave

		#region HookContainer

		private void HookContainer()
		{
			DockableWindow container = this.container;

			if (null == container)
				return;

			UltraDockManager manager = this.Manager;

			// Focus tracking is wired only outside design mode. UnhookContainer tests the same
			// condition so subscriptions stay paired.
			if (null == manager || !manager.IsDesignMode)
			{
				container.Enter += this.ContainerEnterHandler;
				container.Leave += this.ContainerLeaveHandler;
			}

			container.ControlPane = this;
		}

		#endregion //HookContainer

		#region UnhookContainer

		private void UnhookContainer()
		{
			DockableWindow container = this.container;

			if (null == container)
				return;

			UltraDockManager manager = this.Manager;

			if (null == manager || !manager.IsDesignMode)
			{
				container.Enter -= this.ContainerEnterHandler;
				container.Leave -= this.ContainerLeaveHandler;
			}

			// The contained control is moved out of the old window before the window loses its
			// ControlPane link. The Container setter hooks it into the new window afterwards.
			this.UnhookContainedControl();

			if (container != null)
				container.ControlPane = null;
		}

		#endregion //UnhookContainer		

		#region PropertyChanged
		/// <summary>
		/// Invoked when a property has been changed.
		/// </summary>
		/// <param name="propId">The property that has been changed.</param>
		protected override void PropertyChanged(PropertyIds propId)
		{
			switch (propId)
			{
				case PropertyIds.Closed:
					Control c = this.Container;

					// If this is an mdi child then the visibility state of the 
					// window should be based on whether it is an mdi child.
					if (null != c && !this.IsMdiChild)
					{
						if (null != this.Manager)
							this.Manager.SetControlVisibility(c, this.IsVisible);
						else
							c.Visible = this.IsVisible;
					}

					// Closing a pane always leaves it pinned. With a manager this runs Pin, and
					// the Pinned change it raises does not come back here because the pane is
					// pinned.
					this.Pinned = true;

					break;
				case PropertyIds.Pinned:
					// Unpinning a closed pane reopens it, so an unpinned pane is never closed
					// through this path.
					if (!this.Pinned && this.Closed)
					{
						this.Closed = false;
					}
					break;
			}

			base.PropertyChanged (propId);
		}
		#endregion //PropertyChanged

		#region HookContainedControl

		private void HookContainedControl()
		{
			Control control = this.control;
			UltraDockManager manager = this.Manager;

			if (null != control && null != manager && null != this.Container)
			{
				// the control should initially be parented by the document host
				// so we'll cache off the current parent and when we are reparenting
				// it back, we'll restore it to this parent
				//
				Control parent = Utilities.GetParent( control );

				if (!(parent is DockControlBase))
					this.previousContainer = parent;
	
				// reparent the control to the dockable window
				manager.ReparentControl( control, this.Container );

				// Make sure the manager knows that it needs to consider the
				// pane as being possibly active due to the change in pane
				// association.
				//
				if (this.IsActive)
					manager.NotifyPossibleActivePaneChange();

				// hook the focus change so that we can determine when the contained
				// control gets or loses focus
				if (!manager.IsDesignMode)
				{
					control.GotFocus += this.ControlFocusChangeHandler;
					control.LostFocus += this.ControlFocusChangeHandler;
					// A new delegate instance is fine for removal: delegates with the same target
					// and method compare equal, so the matching -= in UnhookContainedControl
					// detaches it.
					control.Disposed += new EventHandler(this.OnControlDisposed);
				}
			}
		}

		#endregion //HookContainedControl

		#region UnhookContainedControl

		private void UnhookContainedControl()
		{
			Control control = this.control;
			UltraDockManager manager = this.Manager;

			if (null != control)
			{
				// unhook the control focus change events
				if (null == manager || !manager.IsDesignMode)
				{
					control.GotFocus -= this.ControlFocusChangeHandler;
					control.LostFocus -= this.ControlFocusChangeHandler;
					control.Disposed -= new EventHandler(this.OnControlDisposed);
				}

				// then reparent the control back to either the original parent or
				// if the manager is still alive, reparent it to the host control
				//
				if (null != manager && !control.IsDisposed && !control.Disposing)
				{
					// At run time the control is left where it is while the manager is disposing.
					// At design time it is moved back to its earlier parent or the host even
					// during disposal.
					if (!manager.IsDisposing || manager.IsDesignMode )
					{
						if (null != this.previousContainer)
							manager.ReparentControl( control, this.previousContainer );
						else
							manager.ReparentControl( control, manager.HostControl );

						// Empty bounds mean none were captured. Restoring is skipped while loading
						// a layout, so the bounds stored in the stream are not overwritten
						// mid-load.
						if (!this.originalControlBounds.IsEmpty && !manager.IsLoadingFromStream)
							control.Bounds = this.originalControlBounds;
					}
				}
			}
		}

		#endregion //UnhookContainedControl

		#region OnControlDisposed
		private void OnControlDisposed(object sender, System.EventArgs e)
		{
			// Unhook is bypassed because the control is already going away. Clearing the field
			// also makes a later UnhookContainedControl a no-op for this control.
			Control c = this.control;

			if (null != c)
			{
                // Use a WeakReference, so the pane doesn't cause a memory leak
                this.oldControl = new WeakReference( c );
                
                this.control = null;
			}

			// remove the pane from the manager's collection
			if (null != this.Manager && !this.Manager.IsDisposing)
				this.Manager.ControlPanes.Remove(this);
		}
		#endregion //OnControlDisposed

		#endregion //Private Methods
		
		#endregion //Non-Public Methods		

		#endregion //Methods
	}
}
