using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared; 
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using System.ComponentModel.Design;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A non-modal floating window that can be used to host <see cref="DockableWindow"/>s.
	/// </summary>
	/// <remarks>
	/// <p class="body">A non-modal floating window that can be used to host <see cref="DockableWindow"/> instances. 
    /// Like a palette window its caption is smaller than a standard window and does not display the minimize, maximize, and restore buttons.
    /// By default, floating windows have an X button that is used to close the window.
	/// The title bar displays the text from the active/top most tab.</p>
	/// </remarks>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	[ToolboxItem(false)]
	[ComVisible(true)]
	public class FloatingWindowContainer: Form, IUltraControlElement, IReceiveMouseMessage, IOwnedForm
	{
		#region Private Members

		private System.ComponentModel.Container components;
		private DockAreaPane dockArea;
		private UltraDockManager manager;
		private FloatingWindowContainerUIElement controlElement;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private bool synchronizing;
		private bool hooksInstalled;
		private bool creatingHandle;

		#endregion //Private Members

        #region Constructor

		internal FloatingWindowContainer() 
		{
			// For floating windows, by default we are going to turn off autoscaling since
			// they are not at design-time used on controls.
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.Opaque, true);
            this.SetStyle(ControlStyles.UserMouse, true);
			// This gets rid of the white rectangle that appears around the
			// title area when moving the floating window.
			this.SetStyle(ControlStyles.Selectable, false);

            // Necessary for Office 2003 Theme
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);

            this.UpdateStyles();        	
		}	

        /// <summary>
        /// Initalizes the floating window.
        /// </summary>
        /// <param name="dockArea">The dockArea that contains all the DockableTabPane.</param>
        internal void Initialize(DockAreaPane dockArea)
		{
			// Hooks are removed before the dock area is replaced, so re-initializing never
			// subscribes the keyboard hook twice.
			UninstallHooks();
			this.dockArea    = dockArea;
			manager          = dockArea.Manager;
			SynchronizeDockAreaProperties();
			this.dockArea.SubObjectPropChanged += this.SubObjectPropChangeHandler;					
			InstallHooks();
		}
		#endregion //Constructor

		internal void SynchronizeDockAreaProperties()
		{
			if (dockArea == null) 
			{
				return;
			}

			if (this.IsDisposed == true)
				return;

			if ( this.Disposing )
				return;

			// Bounds are synchronized before visibility changes, so the window appears at the
			// pane's location and size.
			SynchronizeBounds(true);

			
			bool visible = manager.IsFloatingWindowVisible(this);
			bool oldVisible = this.Visible;

			// When the window is being hidden while it holds the manager's active pane, the owner
			// form is activated first so focus does not stay with a hidden window. A security
			// exception from this is swallowed, and hiding still continues.
			if (oldVisible == true && visible == false && 
				manager.ActivePane != null && 
				this.DockAreaPane != null && 
				this.DockAreaPane.Contains( manager.ActivePane, true ) )
			{
				// Instead of closing the floating window directly, activate the owner form.
				// 
				try
				{
					Form ownerForm = Utilities.GetOwner( this );
					if ( null != ownerForm && ownerForm.CanSelect )
						Utilities.ActivateForm( ownerForm );
				}
				catch (System.Security.SecurityException)
				{
				}
			}

			// BringToFront is called only on a hidden-to-visible transition, so repeated syncs do
			// not reorder windows that are already showing.
			this.Visible = visible;
			if (visible == true && oldVisible == false)
			{
				this.BringToFront();
			}
			
			this.Enabled = manager.Enabled;
		}
		#region InitializeComponent

		private void InitializeComponent()
		{
			// for Windows forms Designer
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = false;
            this.Name = "FloatingWindowContainer";
			this.ShowInTaskbar = false;
			this.Text = "";
		}
		#endregion //InitializeComponent

        #region Cursor

        /// <summary>
        /// Hide underlying property.
        /// </summary>
        public override Cursor Cursor
        {
            // The UI element's current cursor wins, then the manager's cursor, then the base
            // cursor.
            get
            {
                if (this.ControlUIElement != null)
                {
                    Cursor cursor = this.ControlUIElement.CurrentCursor;
                    if (null != cursor)
                    {
                        return cursor;
                    }					
                }
				
                if (this.manager != null)
                    return this.manager.Cursor;
				
                return base.Cursor;
            }
            set
            {
                base.Cursor = value;
            }
        }

        #endregion //Cursor

		#region DisplayRectangle
		
		/// <summary>
		/// Returns the client area of the control excluding the scroll bars and borders.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				// Shrinks the base display area by the frame on every side, so child layout stays
				// inside the painted border.
				Rectangle rect = base.DisplayRectangle;
				Size size = this.FrameSize;               
				rect.Inflate(-size.Width, -size.Height);
				return rect;
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Returns the dock manager that owns the floating window.
		/// </summary>
		public UltraDockManager Manager
		{
			get
			{
				return this.manager;
			}
		}

		/// <summary>
		/// Returns the dock area pane hosted by the floating window.
		/// </summary>
		public DockAreaPane DockAreaPane
		{
			get
			{
				return this.dockArea;
			}
		}

		internal WindowDockingArea DockingArea
		{
			get
			{
				if (this.DockAreaPane == null)
					return null;

				return this.DockAreaPane.Container;
			}
		}

		/// <summary>
		/// Returns the main UI element of the floating window.
		/// </summary>
		protected virtual ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is created lazily, and only once a manager exists; before Initialize
				// this returns null.
				if (this.controlElement == null && this.Manager != null)
					this.controlElement = new FloatingWindowContainerUIElement(this, this.Manager);

				return this.controlElement;
			}
		}

		/// <summary>
		/// Returns the handler used to listen to property changes of the dock area pane.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// A resizable area uses the sizing frame border and a fixed one uses the fixed border;
		/// without a pane the frame is empty. The frame is drawn inside the borderless form, so it
		/// is added on every side.
		/// </summary>
		private Size FrameSize
		{
			get
			{
				DockAreaPane pane = this.DockAreaPane;

				if (pane == null)
					return Size.Empty;

				if (pane.SettingsResolved.AllowResize == DefaultableBoolean.True)
					return SystemInformation.FrameBorderSize;

				return SystemInformation.FixedFrameBorderSize;
			}
		}

		#endregion //Properties

		#region Methods

		private void OnKeyHookMessage(object sender, KeyHookEventArgs e)
		{
			if (e.EventType == KeyHookEventType.KeyDown)
			{
				if (this.ControlUIElement != null)
				{
					this.ControlUIElement.ProcessKeyDown(e);
				}
			}

		}
		private void InstallHooks()
		{
			if (this.hooksInstalled)
				return;

			if (this.Manager == null)
				return;

			// The keyboard hook is installed only in design mode; at run time key handling goes
			// through normal form processing.
			if (!this.Manager.IsDesignMode)
				return;

			this.hooksInstalled = true;
			
			AddHook();
		}
		private void AddHook()
		{
			KeyboardHookManager.KeyHook += new KeyHookEventHandler(OnKeyHookMessage);
		}
		private void RemoveHook()
		{
			KeyboardHookManager.KeyHook -= new KeyHookEventHandler(OnKeyHookMessage);
		}
		private void UninstallHooks()
		{
			if (this.hooksInstalled == false)
				return;

			this.hooksInstalled = false;
			
			RemoveHook();
		}

		#endregion

		#region OnPaint
		/// <summary>
		/// Paints the background and foreground layers.
		/// </summary>
		/// <param name="pe">A painting Event Args that provides and Graphics object and a clipping rectangle for the painting methods</param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			if (this.ControlUIElement != null && 
				manager != null && 
				!manager.IsUpdating)
			{
				// Painting is skipped while the manager is updating. When double buffering is off,
				// the element draws with its own buffering.
				this.SuspendLayout();

				this.ControlUIElement.Draw(pe.Graphics, 
					pe.ClipRectangle, 
					!this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), 
					manager.AlphaBlendMode );

				this.ResumeLayout(true);
			}

			base.OnPaint(pe);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Releases the unmanaged resources used by the form and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		override protected void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Release the designed components
				if (components != null) 
					components.Dispose();
			}

			// Hooks are removed whether or not disposing is true, so the static hook event no
			// longer calls this form.
			UninstallHooks();
		
			base.Dispose(disposing);
		}
		#endregion //Dispose
        #region EnsureCaptionIsVisible

        internal void EnsureCaptionIsVisible()
        {
			UltraDockManager manager = this.Manager;

			if ( null == manager || manager.DragManager.IsDragging )
				return;

			if (!this.IsHandleCreated)
			{
				return;
			}

			if (!this.Visible)
			{
				return;
			}
            PaneCaptionUIElement element = this.GetMainCaptionElement();
            if (element == null)
            {
                return;
            }
			// We need not do anything if we are in the process of hiding the floating window.
			//
			if ( element.Control == null || element.Control.Left == -10000 )
				return;

            // Walks the parent chain adding each Left and Top offset to get screen coordinates.
            // For a top-level form this is its screen position.
            Rectangle rect = RectangleToScreen(element.Rect, element.Control);
            if (rect.IsEmpty)
            {
                return;
            }

            // Nothing moves while any part of the caption overlaps the work area of the monitor it
            // is nearest. Otherwise only one edge is corrected per call: top, then bottom, then
            // left, then right.
            Rectangle screenRect = UIElement.GetDeskTopWorkArea(rect);
            if (screenRect.IntersectsWith(rect))
            {
                return;
            }
            Rectangle bounds = base.Bounds;
            if (rect.Top < screenRect.Top)
            {
                this.Top = screenRect.Top;
            }
            else if (rect.Top >= screenRect.Bottom)
            {
                // Aligns the window's bottom with the work area bottom, using the full window
                // height, so the caption at the top comes back on screen.
                this.Top = screenRect.Bottom - bounds.Height;
            }
            else if (rect.Left < screenRect.Left)
            {
                this.Left = screenRect.Left;
            }
            else if (rect.Left >= screenRect.Right)
            {
                this.Left = screenRect.Right - bounds.Width;
            }
        }
        private PaneCaptionUIElement GetMainCaptionElement()
        {
            if (this.DockAreaPane == null)
            {
                return null;
            }
            // The area's own containing control is searched for a caption first. Otherwise tab
            // groups use the selected tab's control, and sliding groups have none. For other
            // styles only the first child pane is checked, and it must be a control pane inside
            // the containing control.
            DockControlBase containingControl = this.DockAreaPane.ContainingControl;
            PaneCaptionUIElement element = this.GetCaptionElement(containingControl);
            if (element != null)
            {
                return element;
            }
            DockAreaPane dockArea = this.DockAreaPane;
            foreach (DockablePaneBase pane in dockArea.Panes)
            {
                switch (dockArea.ChildPaneStyle)
                {
                    case ChildPaneStyle.TabGroup:
                        {
                            DockablePaneBase selectedTabPane = dockArea.SelectedTabPane;
                            return ((selectedTabPane != null) ? this.GetCaptionElement(selectedTabPane.ContainingControl) : null);
                        }
                    case ChildPaneStyle.SlidingGroup:
                        {
                            return null;
                        }
                    default:
                        {
                            if (!(pane is DockableControlPane))
                            {
                                return null;
                            }
                            if (!containingControl.Contains(pane.ContainingControl))
                            {
                                return null;
                            }
                            return this.GetCaptionElement(pane.ContainingControl);
                        }
                }
            }
            return null;
        }
        private PaneCaptionUIElement GetCaptionElement(DockControlBase control)
        {
            if (control == null)
            {
                return null;
            }
            UIElement mainUIElement = ((IUltraControlElement)control).MainUIElement;
            if (mainUIElement == null)
            {
                return null;
            }
            // A stale element tree is laid out before the search so the caption rectangle is
            // current. It is skipped while the manager's layout is suspended, and an empty element
            // rect falls back to the control's client rectangle.
            if (!this.manager.IsLayoutSuspended && mainUIElement.ChildElementsDirty)
            {
                // Use the existing rect for the layout unless it is empty, in which
                // case use the control's client rectangle.
                Rectangle rect = mainUIElement.Rect;

                if (rect.IsEmpty)
                {
                    mainUIElement.Rect = control.ClientRectangle;
                }
                mainUIElement.VerifyChildElements(true);
            }
			
            return mainUIElement.GetDescendant(typeof(PaneCaptionUIElement)) as PaneCaptionUIElement;
        }
        #endregion // EnsureCaptionIsVisible

        #region OnLocationChanged
        /// <summary>
        /// Called when the location changes.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLocationChanged(System.EventArgs e)
        {
			if ( null != this.DockAreaPane )
			{
				// We need to check to see if the title bar is still visible. If not then
				// move the whole pane onto the visible desktop area. 
				//
				// Keep track of whether we are executing because the EnsureCaptionIsVisible
				// method can change the location of the floating window which would
				// cause this OnLocationChanged method to recurse.
				//
				if ( ! this.synchronizing ) 
				{
					this.synchronizing = true;
                    this.EnsureCaptionIsVisible();
					this.DockAreaPane.FloatingLocation = this.Location;
					this.synchronizing = false;
				}
				else
				{
					this.dockArea.FloatingLocation = this.Location;
				}
			}

			base.OnLocationChanged(e);
        }
        #endregion // OnLocationChanged

        #region AddFrameSize
        /// <summary>
        /// Adds the frame size to the specified size and returns this value as a size.
        /// </summary>
        /// <param name="size">The original size.</param>
        /// <returns>The original size with the frame size added to width and height.</returns>
        private Size AddFrameSize(Size size)
        {
            Size frameSize = this.FrameSize;
            size.Width += (frameSize.Width * 2);
            size.Height += (frameSize.Height * 2);
            return size;
        }
        #endregion // AddFrameSize

        #region RemoveFrameSize

        private Size RemoveFrameSize(Size size)
        {
            Size frameSize = this.FrameSize;
            size.Width -= frameSize.Width * 2;
            size.Height -= frameSize.Height * 2;
            return size;
        }
        #endregion //RemoveFrameSize

		#region CalculateBounds
        private Rectangle CalculateBounds()
        {
            if (this.DockAreaPane == null)
            {
                return base.Bounds;
            }
            Size size = this.DockAreaPane.Size;
            size = this.AddFrameSize(size);
            return new Rectangle(this.Location, size);
        }
		#endregion //CalculateBounds

		#region SynchronizeBounds

        /// <summary>
        /// Copies the dock area pane's floating location and size onto the form; the size gets
        /// twice the frame border added. The synchronizing flag stops the resulting location and
        /// size events from writing back into the pane. The method assumes DockAreaPane is not
        /// null.
        /// </summary>
        private void SynchronizeBounds(bool initialize)
        {
            if (this.synchronizing)
            {
                return;
            }
            this.synchronizing = true;
            Point floatingLocation = this.DockAreaPane.FloatingLocation;
            if (initialize)
            {
                // The default floating location sentinel lets Windows choose where the form first
                // appears; any other value places it exactly.
                if (floatingLocation == DockAreaPane.FloatingLocationDefault)
                {
                    this.StartPosition = FormStartPosition.WindowsDefaultLocation;
                }
                else
                {
                    this.StartPosition = FormStartPosition.Manual;
                }
            }
            Size size = this.DockAreaPane.Size;
            size = this.AddFrameSize(size);
            // Both flags are computed against the pane's values and forced false when no child
            // control pane is visible, so an empty floating window keeps its current bounds.
            bool locationChanged = floatingLocation != base.Location;
            bool sizeChanged = base.Size != size;
            if (!this.DockAreaPane.HasVisibleChildControlPane)
            {
                sizeChanged = locationChanged = false;
            }
            // Setting location and size together through Bounds makes a single move; separate
            // Location and ClientSize sets would each raise their own change event.
            if (locationChanged && sizeChanged)
            {
                Rectangle bounds = new Rectangle(floatingLocation, size);
                // When the form has a non-client area, the difference between outer size and
                // client size is added, so the pane size plus frame still ends up as the client
                // area. Example: a Width of 210 with a ClientSize.Width of 200 adds 10 to the
                // width.
                if (base.Bounds != base.ClientRectangle && (this.IsRestrictedWindow || this.IsHandleCreated || this.FormBorderStyle != FormBorderStyle.None))
                {
                    bounds.Width += base.Width - base.ClientSize.Width;
                    bounds.Height += base.Height - base.ClientSize.Height;
                }
                base.Bounds = bounds;
            }
            else if (locationChanged)
            {
                this.Location = floatingLocation;
            }
            else if (sizeChanged)
            {
                base.ClientSize = size;
            }
            // Only a location change can push the caption off screen, so the caption check runs
            // only then. It runs while synchronizing is still true, so the move it may cause does
            // not re-enter this method.
            if (locationChanged)
            {
                this.EnsureCaptionIsVisible();
            }
            this.synchronizing = false;
        }


		#endregion //SynchronizeBounds
		
		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a sub object has changed and fires the SynchronizeDockAreaProperties.
		/// </summary>
		/// <param name="propChange">PropChange Info</param>
		protected virtual void OnSubObjectPropChanged(Shared.PropChangeInfo propChange)
		{
			this.SynchronizeDockAreaProperties();
		}
		#endregion // OnSubObjectPropChanged

		#region OnSizeChanged
        /// <summary>
        /// Called when the size changes.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);

            // The form's outer size minus twice the frame border becomes the pane size, clamped at
            // zero. Example: an outer width of 208 with a frame of 4 gives a pane width of 200.
            // Changes made while synchronizing or during handle creation are ignored, so the form
            // does not overwrite the size it was just given.
            if (!this.synchronizing && this.DockAreaPane != null)
            {
                if (this.creatingHandle)
                    return;

                Size frameSize = this.FrameSize;
                Size paneSize = base.Size;
                paneSize.Width -= frameSize.Width * 2;
                paneSize.Height -= frameSize.Height * 2;
                if (paneSize.Width < 0)
                {
                    paneSize.Width = 0;
                }
                if (paneSize.Height < 0)
                {
                    paneSize.Height = 0;
                }
                this.DockAreaPane.Size = paneSize;
            }

        }

		#endregion //OnSizeChanged		
    
		#region CreateHandle
        /// <summary>
        /// Creates the handle for the form and restores the bounds calculated from the dock area pane.
        /// </summary>
        protected override void CreateHandle()
        {
            // The bounds are computed from the dock area pane before the handle exists, because
            // creating the handle can resize the form; they are reapplied in the finally block.
            Rectangle restoreBounds = this.CalculateBounds();
            bool origSynchronizing = this.synchronizing;
            // The synchronizing and creatingHandle flags stop OnSizeChanged and OnLocationChanged
            // from pushing the transient sizes seen during handle creation back into the dock area
            // pane. The previous synchronizing value is restored rather than cleared, so a caller
            // already synchronizing stays guarded.
            this.synchronizing = true;
            this.creatingHandle = true;
            try
            {
                this.SuspendLayout();
                base.CreateHandle();
                this.ResumeLayout(false);
            }
            finally
            {
                base.Bounds = restoreBounds;
                this.synchronizing = origSynchronizing;
                this.creatingHandle = false;
            }
        }

		#endregion //CreateHandle

		#region OnActivated
        /// <summary>
        /// Called when the form is activated.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);

			if(this.Manager != null)
				this.Manager.NotifyPossibleActivePaneChange();

			this.EnsureCaptionIsVisible();

			// After deactivating and activating a floating window, the title bar
			// needs to be repainted.
			// 
			if (this.ControlUIElement != null)
				this.ControlUIElement.Invalidate( );
		}
		#endregion //OnActivated

        #region OnDeactivate

		/// <summary>
		/// Called when the form is deactivated.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnDeactivate(System.EventArgs e)
		{
			base.OnDeactivate(e);

			if(this.Manager != null)
				this.Manager.NotifyPossibleActivePaneChange();

			// After deactivating and activating a floating window, the title bar
			// needs to be repainted.
			// 
			if (this.ControlUIElement != null)
				this.ControlUIElement.Invalidate( );
		}
		#endregion //OnDeactivate

        #region ProcessDialogKey
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Alt+F4 closes the owner form instead of just this floating window, and the key is
            // always reported as handled, even when there is no owner.
            if (keyData == (Keys.Alt | Keys.F4))
            {
                Form owner = Utilities.GetOwner(this);
                if (owner != null)
                {
                    NativeWindowMethods.CloseForm(owner);
                }
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion // ProcessDialogKey
        #region RectangleToScreen

        private static Rectangle RectangleToScreen(Rectangle controlRect, Control control)
        {
            // Under a security exception the permission assert fails before the loop runs, so
            // control is still the original and the framework conversion is used.
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                permission.Assert();
                Point location = controlRect.Location;
                while (control != null)
                {
                    location.X += control.Left;
                    location.Y += control.Top;
                    control = control.Parent;
                }
                controlRect.Location = location;
                return controlRect;
            }
            catch (System.Security.SecurityException)
            {
                return control.RectangleToScreen(controlRect);
            }
        }
        #endregion // RectangleToScreen

        #region IUltraControlElement Members

        ControlUIElementBase IUltraControlElement.MainUIElement
        {
            get
            {
                return this.ControlUIElement;
            }
        }

        #endregion

        #region IReceiveMouseMessage Members

        void IReceiveMouseMessage.MouseDown(MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        void IReceiveMouseMessage.MouseMove(MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        void IReceiveMouseMessage.MouseUp(MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        void IReceiveMouseMessage.DoubleClick(MouseEventArgs e)
        {
            // The mouse arguments are dropped because OnDoubleClick takes plain EventArgs.
            this.OnDoubleClick(EventArgs.Empty);
        }
        #endregion

        #region IOwnedForm Members

        Control IOwnedForm.Owner
        {
            get
            {
                if (this.Manager != null)
                    return this.Manager.HostControl;

                return null;
            }
        }

        #endregion

		#region OnHandleCreated
		
		/// <summary>
		/// Overridden. Called after the control's handle is created.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnHandleCreated( System.EventArgs e )
		{
			base.OnHandleCreated( e );

			if ( null != this.Manager )
				this.Manager.ResetTreeToolTips( this );
		}
		
		#endregion // OnHandleCreated

        #region IsFullTrust

        /// <summary>
        /// Indicates whether the window is running in full trust
        /// </summary>
        protected virtual bool IsFullTrust
        {
            get
            {
                return false;
            }
        }

        #endregion //IsFullTrust
    }

	#region FloatingWindowContainerEx
	internal class FloatingWindowContainerEx : FloatingWindowContainer
	{
        internal FloatingWindowContainerEx() : base()
        {
        }

        /// <summary>
        /// Message handler invoked when a message is sent to the control.
        /// </summary>
        /// <param name="message">The Windows <see cref="Message"/> to be processed. Passed by reference to allow for changes to be made to the message.</param>
        protected override void WndProc(ref System.Windows.Forms.Message message)
        {
			#region WM_GETMINMAXINFO

			// WM_GETMINMAXINFO: base processing fills the structure first, then only the minimum
			// track size is overwritten and written back, so the maximum and other limits stay as
			// the base computed them.
			if (message.Msg == 36)//NativeWindowMethods.WM_GETMINMAXINFO
            {
                base.WndProc(ref message);
                NativeWindowMethods.MINMAXINFO info = (NativeWindowMethods.MINMAXINFO) Marshal.PtrToStructure(message.LParam, typeof(NativeWindowMethods.MINMAXINFO));
                
				// The min track size is equal to the size of the
				// floating window caption buttons.
                Size minSize = SystemInformation.CaptionButtonSize;
                info.ptMinTrackSize = new NativeWindowMethods.POINT(minSize.Width, minSize.Height);
                
				Marshal.StructureToPtr(info, message.LParam, true);
                message.Result = IntPtr.Zero;
                return;
            }
            #endregion
			
			#region WM_MOUSEACTIVATE
            // WM_MOUSEACTIVATE is handled without calling the base, so a click never activates the
            // floating window through the default path; when the owner is an MDI child, that child
            // is activated instead.
            if (message.Msg == 33)//NativeWindowMethods.WM_MOUSEACTIVATE
            {
                Form owner = Utilities.GetOwner(this);
                if ((owner != null) && owner.IsMdiChild)
                {
                    // Activate the MDI child form that owns the floating window.
                    owner.Activate();
                }
                return;
            }
            #endregion

			#region WM_ACTIVATEAPP
            // WM_ACTIVATEAPP: the base runs first so the form's own activation state is current
            // before the manager syncs floating pane visibility with it.
            if (message.Msg == 28)//NativeWindowMethods.WM_ACTIVATEAPP)
            {
                base.WndProc(ref message);
				
				if (this.Manager != null)
					this.Manager.SyncFloatingPaneVisibilityWithFormActive();

                return;
            }
            #endregion 
			
			base.WndProc(ref message);        
        }

        #region IsFullTrust

        /// <summary>
        /// Indicates whether the window is running in full trust
        /// </summary>
        protected override bool IsFullTrust
        {
            get
            {
                return true;
            }
        }

        #endregion //IsFullTrust
    }
	#endregion //FloatingWindowContainerEx
}
