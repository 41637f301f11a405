using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Abstract base class for classes that are containers of <see cref="DockableControlPane"/> instances.
    /// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class DockControlBase : ManagedContainerControlBase, IReceiveMouseMessage, IReceiveKeyMessage
	{
		#region Private Vars

		private DragManager dragManager;
		private bool dragStarted;
		private IAsyncResult pendingVerifyChildElements;
		internal bool skipDestroyComponent;

		#endregion //Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="DockControlBase"/>.
		/// </summary>
		protected DockControlBase() : base()
		{
			this.SetStyle(ControlStyles.Selectable, false);
		}

		#endregion //Constructor	

		#region HasControlUIElement

		/// <summary>
		/// Indicates whether the control has a control UI element.
		/// </summary>
		protected internal abstract bool HasControlUIElement
		{
			get;
		}

		#endregion //HasControlUIElement
    
		#region Public Methods
        
		internal bool PotentialStartDrag(DragManager dragManager)
		{
			return this.PotentialStartDrag(dragManager, false);
		}

        /// <summary>
        /// Starts a potential drag.
        /// </summary>
        /// <param name="dragManager">The <see cref="DragManager"/> requesting this indication.</param>
        /// <param name="preventPaneSelectionOnFocus">Indicates whether to prevent selection of the pane when focus is set to the control.</param>
        /// <returns>True if a drag was started successfully, false otherwise.</returns>
        internal bool PotentialStartDrag(DragManager dragManager, bool preventPaneSelectionOnFocus)
		{
            // The static flag is saved here and restored in the finally block, so the caller's
            // setting survives whether focusing succeeds or throws.
            bool wasDockManagerInDrag = DockManager.PreventPaneSelectionOnFocus;

            try
            {
                DockManager.PreventPaneSelectionOnFocus = preventPaneSelectionOnFocus;
                this.dragManager = dragManager;

                // In design mode the drag manager is recorded but the control is neither made
                // selectable nor focused.
                if (DockManager.IsDesignMode)
                    return true;

                // The control is built non-selectable, so it must become selectable for the focus
                // call below to take effect; EndDrag turns this off again.
                this.SetStyle(ControlStyles.Selectable, true);

                if (Utilities.IsClr1)
                    Utilities.SetActiveControl(this, null);

                Utilities.FocusControl(this);

                return true;
            }
            catch
            {
                // On failure the drag manager is cleared so IsInDrag reports false and no input is
                // forwarded to a half-started drag.
                this.dragManager = null;
                return false;
            }
            finally
            {
                DockManager.PreventPaneSelectionOnFocus = wasDockManagerInDrag;
            }
        }


		#endregion //Public Methods

		#region Private Methods

		/// <summary>
		/// Capture is deferred through the message queue so it is taken after the current mouse
		/// message has been handled.
		/// </summary>
		internal void DelayedMouseCapture()
		{
			BeginInvoke(new MethodInvoker(this.InternalCapture));
		}

		private void InternalCapture()
		{
			// By the time the queued call runs the drag may have ended or been cancelled, so
			// capture is only taken while a drag is still pending or active.
			if ( this.IsInDrag )
				this.ControlUIElement.CaptureMouseForElement( this.ControlUIElement );
		}

		internal bool StartDrag()
		{
			try
			{
				this.ControlUIElement.CaptureMouseForElement( this.ControlUIElement );
				// The drag counts as started only if the control really holds capture after the
				// request, so EndDrag releases capture only when it was obtained here.
				this.dragStarted = this.Capture;

                return this.dragStarted;
			}
			catch
			{
                return false;
            }
		}

		internal void EndDrag()
		{
			try
			{
				// Clearing the drag manager first makes IsInDrag false, so handlers raised while
				// capture is released no longer forward to the drag.
				this.dragManager = null;

				if ( this.dragStarted )
					this.ControlUIElement.TerminateCapture();

				this.dragStarted = false;

				if ( !this.DockManager.IsDesignMode )
					this.SetStyle( ControlStyles.Selectable, false );
			}
			catch
			{

			}
		}


		internal bool IsInDrag
		{
			get
			{
				DragManager dragManager = this.DragManager;

				// True from the moment a drag is pending, before the mouse has moved far enough to
				// begin dragging.
				return dragManager == null ? false : dragManager.IsDragPending || dragManager.IsDragging ;
			}
		}

		#endregion //Private Methods

		#region Base Class Overrides

		#region IsDockManagerInDrag

		private bool IsDockManagerInDrag
		{
			get
			{
				DragManager dragManager = DockManager != null ? DockManager.DragManager : null;

				return dragManager == null ? false : dragManager.IsDragPending || dragManager.IsDragging ;
			}
		}

		#endregion //IsDockManagerInDrag

		#region DockManager

		private UltraDockManager DockManager
		{
			get { return Owner as UltraDockManager;  }
		}

		#endregion //DockManager

		#region DragManager

		private DragManager DragManager
		{
			get { return this.dragManager;  }
		}

		#endregion //DragManager	

		#region ControlUIElement

		internal ControlUIElementBase ControlElement
		{
			get { return this.ControlUIElement;  }
		}

		#endregion //ControlUIElement

		#region OnKeyDown

		/// <summary>
		/// Raises the <see cref="Control.KeyDown"/> event.
		/// </summary>
		/// <param name="e">A <see cref="KeyEventArgs"/> object 
		/// that contains the event data.</param>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			// The drag manager sees the key first and can mark it handled so the base class never
			// sees it, for example Escape cancelling the drag.
			if ( this.IsInDrag )
				this.DragManager.KeyDown( e );

			// if the key wasn't handled give the base class a crack at it.
			//
			if ( e.Handled )
				return;

			base.OnKeyDown( e );
		}

		#endregion //OnKeyDown

		#region OnKeyUp

		/// <summary>
		/// Raises the <see cref="Control.KeyUp"/> event.
		/// </summary>
		/// <param name="e">A <see cref="KeyEventArgs"/> object 
		/// that contains the event data.</param>
		protected override void OnKeyUp( KeyEventArgs e )
		{
			if ( this.IsInDrag )
				this.DragManager.KeyUp( e );

			// if the key wasn't handled give the base class a crack at it.
			//
			if ( e.Handled )
				return;

			base.OnKeyUp( e );
		}

		#endregion //OnKeyUp

		#region OnLostFocus

		/// <summary>
		/// Raises the LostFocus event.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected override void OnLostFocus( EventArgs e )
		{
			// Losing focus during a drag at run time is reported to the drag manager; in design
			// mode focus changes are not forwarded.
			if ( this.IsInDrag && !this.DockManager.IsDesignMode )
				this.DragManager.LostFocus( e );
			base.OnLostFocus( e );
		}

		#endregion //OnLostFocus	
    
		#region OnMouseDown

		/// <summary>
		/// Raises the <see cref="Control.MouseDown"/> event.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> object 
		/// that contains the event data.</param>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if ( this.IsInDrag )
				this.DragManager.MouseDown( e );

			// After base handling, a pending drag with the left button no longer down is
			// cancelled, so a press by another button cannot leave a drag pending.
			base.OnMouseDown( e );

			DragManager dragManager = this.DragManager;
			if ( null != dragManager && dragManager.IsDragPending )
			{
				if ( ( MouseButtons.Left & Control.MouseButtons ) == MouseButtons.None )
					dragManager.CancelDrag(this.Focused);
			}
		}

		#endregion //OnMouseDown	
    
		#region OnMouseMove

		/// <summary>
		/// Raises the <see cref="Control.MouseMove"/> event.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> object 
		/// that contains the event data.</param>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove( e );

			// Moves go to this control's own drag first; otherwise to a drag run by the dock
			// manager, so a drag begun elsewhere still follows the mouse over this control.
			if ( this.IsInDrag )
				this.DragManager.MouseMove( e );
			else if ( this.IsDockManagerInDrag )
				this.DockManager.DragManager.MouseMove( e );
		}

		#endregion //OnMouseMove	
    
		#region OnMouseUp

		/// <summary>
		/// Raises the <see cref="Control.MouseUp"/> event.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> object 
		/// that contains the event data.</param>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp( e );

			if ( this.IsInDrag )
				this.DragManager.MouseUp( e );
		}

		#endregion //OnMouseUp
    
		#region SetVisibleCore

		/// <summary>
		/// Sets whether this control is visible.
		/// </summary>
		/// <param name="value">True to make the control visible.</param>
		protected override void SetVisibleCore(bool value)
		{
			// Compared with the requested value, not the final one, so the fill pane is rechecked
			// even when a drag forces the control to stay visible.
			bool changed = value != this.Visible;

			// While in a drag, keep the control shown so that it does not end up
			// with an empty bounding area; once the drag is completed the control
			// will be hidden when it goes to a collapsed state.
			//
			if ( this.IsInDrag )
				base.SetVisibleCore( true );
			else
				base.SetVisibleCore( value );
			
			if ( changed && null != this.DockManager )
				this.DockManager.VerifyFillPane( false );
		}

		#endregion // SetVisibleCore

		#region OnGotFocus

		/// <summary>
		/// This member overrides <see cref="Control.OnGotFocus"/>.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );
		}

		#endregion // OnGotFocus

		#region OnClick

		/// <summary>
		/// This member overrides <see cref="Control.OnClick"/>.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnClick( EventArgs e )
		{
			if ( this.IsInDrag )
				this.DragManager.Click( );

			base.OnClick (e);
		}

		#endregion // OnClick

		#region OnDoubleClick

		/// <summary>
		/// This member overrides <see cref="Control.OnDoubleClick"/>.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick (e);
		}

		#endregion // OnDoubleClick

		#region ProcessTabKey

		/// <summary>
		/// This member overrides <see cref="Control.ProcessTabKey"/>.
		/// </summary>
		/// <param name="forward">True to process the tab key forward.</param>
		/// <returns>True if the TAB key is processed.</returns>
		protected override bool ProcessTabKey( bool forward )
		{
			// Returning false leaves Tab navigation to the parent rather than cycling inside this
			// container.
			return false;
		}

		#endregion // ProcessTabKey

		#region ProcessMnemonic

		/// <summary>
		/// This member overrides <see cref="Control.ProcessMnemonic"/>.
		/// </summary>
		/// <param name="charCode">Mnemonic character</param>
		/// <returns>True if mnemonic is processed.</returns>
        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window=System.Security.Permissions.UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic( char charCode )
		{
			// Mnemonics go to the dock manager, which can match them against panes; the base
			// handler runs only when there is no owner.
			if ( null != this.DockManager )
				return this.DockManager.ProcessMnemonic( charCode, this );
			return base.ProcessMnemonic( charCode );
		}

		#endregion // ProcessMnemonic

		#region OnDragOver

		/// <summary>
		/// Raises the DragOver event.
		/// </summary>
		/// <param name="drgevent">A DragEventArgs describing the event arguments.</param>
		protected override void OnDragOver( DragEventArgs drgevent )
		{
			if ( null != this.DockManager )
				this.DockManager.ProcessDragDropAction( this, drgevent, DragDropAction.DragOver );
			base.OnDragOver( drgevent );
		}

		#endregion //OnDragOver

		#region OnDragEnter

		/// <summary>
		/// Raises the DragEnter event.
		/// </summary>
		/// <param name="drgevent">A DragEventArgs describing the event arguments.</param>
		protected override void OnDragEnter( DragEventArgs drgevent )
		{
			if ( null != this.DockManager )
				this.DockManager.ProcessDragDropAction( this, drgevent, DragDropAction.DragEnter );
			base.OnDragEnter( drgevent );
		}

		#endregion //OnDragEnter

		#region OnDragLeave

		/// <summary>
		/// Raises the DragLeave event.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected override void OnDragLeave( EventArgs e )
		{
			if ( null != this.DockManager )
				this.DockManager.ProcessDragDropAction( this, null, DragDropAction.DragLeave );
			base.OnDragLeave( e );
		}

		#endregion //OnDragLeave
	
		#region OnDragDrop

		/// <summary>
		/// Raises the DragDrop event.
		/// </summary>
		/// <param name="drgevent">A DragEventArgs describing the event arguments.</param>
		protected override void OnDragDrop( DragEventArgs drgevent )
		{
			if ( null != this.DockManager )
				this.DockManager.ProcessDragDropAction( this, drgevent, DragDropAction.DragDrop );
			base.OnDragDrop( drgevent );
		}

		#endregion //OnDragDrop

		#region OnResize

		/// <summary>
		/// Occurs when the control is resized.
		/// </summary>
		/// <param name="e">An EventArgs containing the event data.</param>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );

			// Child elements are verified only once the window exists, since BeginInvoke needs a
			// handle.
			if ( this.Created && this.IsHandleCreated && !this.Disposing && !this.IsDisposed )
				this.WaitToVerifyChildElements();
		}

		#endregion // OnResize

		#region DelayVerifyChildElements
		/// <summary>
		/// Runs from the message queue, so the control may have been disposed, hidden or already
		/// refreshed since it was queued; each check returns early in those cases.
		/// </summary>
		private void DelayVerifyChildElements( )
		{
			if ( this.Disposing || this.IsDisposed || !this.IsHandleCreated )
				return;

			if ( !this.HasChildren )
				return;

			if ( this.ControlUIElement == null || !this.ControlUIElement.ChildElementsDirty )
				return;

			if ( !this.Visible )
				return;            

			this.ControlUIElement.VerifyChildElements();
		}
		#endregion //DelayVerifyChildElements

		#region OnLayout

		/// <summary>
		/// Raises the <see cref="Control.OnLayout"/> event.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);

			if (!this.IsDisposed && !this.Disposing && this.HasControlUIElement)
			{
				// The UI element is kept sized to the client area; it is only assigned when
				// different.
				if ( this.ControlUIElement.Rect != this.ClientRectangle )
					this.ControlUIElement.Rect = this.ClientRectangle;

				this.WaitToVerifyChildElements();
			}
		}

		internal void WaitToVerifyChildElements()
		{
			// At most one verify call is queued at a time; further resize, layout or child changes
			// before it runs share that one call.
			if ( null != this.pendingVerifyChildElements &&
				!this.pendingVerifyChildElements.IsCompleted )
				return;


			// Nothing is queued while the dock manager has layout suspended; a later layout or
			// child change queues it again.
			if ( !this.IsDisposed && !this.Disposing &&
				this.HasChildren && this.IsHandleCreated &&
				this.DockManager != null &&
				!this.DockManager.IsLayoutSuspended )
			{
				this.pendingVerifyChildElements = this.BeginInvoke( new MethodInvoker ( this.DelayVerifyChildElements ) );
			}
		}

		#endregion // OnLayout
    
		#region OnControlAdded

		/// <summary>
		/// Occurs after a new control has been added to the parent's control collection.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);

			if (!this.IsDisposed && !this.Disposing && this.HasControlUIElement)
			{
				this.ControlUIElement.DirtyChildElements( false );

				this.WaitToVerifyChildElements();
			}

			// Visibility of each added child is watched so hiding or showing it dirties the
			// element layout; the handler is removed in OnControlRemoved.
			e.Control.VisibleChanged += new EventHandler( OnChildControlVisibleChanged );

		}

		#endregion // OnControlAdded

		#region OnControlRemoved

		/// <summary>
		/// Occurs after a control has been removed from the parent's control collection.
		/// </summary>
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);

			e.Control.VisibleChanged -= new EventHandler( OnChildControlVisibleChanged );

			if (!this.IsDisposed && !this.Disposing && this.HasControlUIElement)
			{
				this.ControlUIElement.DirtyChildElements( false );

				this.WaitToVerifyChildElements();
			}
		}

		#endregion // OnControlRemoved
	
		#region OnChildControlVisibleChanged

		private void OnChildControlVisibleChanged( object sender, EventArgs e )
		{
			if (!this.IsDisposed && !this.Disposing && this.HasControlUIElement)
			{
				this.ControlUIElement.DirtyChildElements( false );
				this.WaitToVerifyChildElements();
			}
		}

		#endregion //OnChildControlVisibleChanged	
    
		#region IsInputKey
		/// <summary>
		/// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		/// <returns>True if the specified key is a regular input key.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Escape is treated as an input key during a drag so it reaches OnKeyDown and the drag
			// manager instead of being taken by the form.
			if ((keyData & Keys.Escape) == Keys.Escape && this.IsInDrag)
				return true;

			return base.IsInputKey(keyData);
		}
		#endregion //IsInputKey

		#region SetContainerControlState

		internal void SetContainerControlState(bool setOn)
		{
			this.SetStyle(ControlStyles.ContainerControl, setOn);
		}

		#endregion //SetContainerControlState

		#region OwnerChanged
		protected override void OwnerChanged()
		{
			
			// The control acts as a container only in design mode.
			if (this.DockManager != null && this.DockManager.IsDesignMode)
				this.SetStyle(ControlStyles.ContainerControl, true);
			else
				this.SetStyle(ControlStyles.ContainerControl, false);

			this.UpdateStyles();

			base.OwnerChanged();
		}
		#endregion //OwnerChanged

		#endregion //Base Class Overrides




		#region IReceiveMouseMessage Members

		/// <summary>
		/// Messages from the element layer go through the same handlers as window messages, so drag
		/// forwarding applies to both.
		/// </summary>
		void IReceiveMouseMessage.MouseDown(MouseEventArgs e)
		{
			this.OnMouseDown (e);
		}

		void IReceiveMouseMessage.MouseMove(MouseEventArgs e)
		{
			this.OnMouseMove (e);
		}

		void IReceiveMouseMessage.MouseUp(MouseEventArgs e)
		{
			this.OnMouseUp (e);
		}

		void IReceiveMouseMessage.DoubleClick(MouseEventArgs e)
		{
			// The mouse arguments are dropped because OnDoubleClick takes plain event data.
			this.OnDoubleClick (EventArgs.Empty);
		}

		#endregion

		#region IReceiveKeyMessage Members

		void IReceiveKeyMessage.KeyDown(KeyEventArgs e)
		{
			this.OnKeyDown (e);
		}

		void IReceiveKeyMessage.KeyUp(KeyEventArgs e)
		{
			this.OnKeyUp (e);
		}

		#endregion

		#region DestroyComponent

		internal void DestroyComponent( )
		{
			// Only meaningful when a designer host is present as a service.
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			host.DestroyComponent( this );
		}

		#endregion // DestroyComponent
	}}
