#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Win.UltraWinDock;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Abstract base class for designers for control's that derive from <see cref="DockableControlPane"/> instances.
    /// Not intended for use outside the assembly where it's defined
	/// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public abstract class DockableControlDesignerBase : ParentControlDesigner
	{
        #region Private Members

        /// <summary>
        /// Set when GetHitTest accepts a point or StartDrag is called. While set, drag moves are
        /// forwarded to the control.
        /// </summary>
        private bool inDrag;
        /// <summary>
        /// Guards against subscribing to the static KeyHook event twice.
        /// </summary>
        private bool hooksInstalled;

        #endregion //Private Members
        
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected DockableControlDesignerBase()
        {
        }

        #endregion //Constructor

        #region Abstract Methods

        #region IsPointActive

        /// <summary>
        /// Called to determine whether the specified element at the given point should start a drag
        /// </summary>
        /// <param name="element">Element under the point</param>
        /// <param name="pt">Point in client co-ordinates</param>
        /// <returns>True if the point is active</returns>
        protected abstract bool IsPointActive(UIElement element, Point pt);

        #endregion //IsPointActive

        #endregion //Abstract Methods
        
        #region Base Class Overrides

        #region GetHitTest

        /// <summary>
        /// Called to test whether the designer should init a drag
        /// </summary>
        /// <param name="point">Co-ordinate within control</param>
        protected override bool GetHitTest(Point point)
        {
            // Returning true hands the mouse to the control instead of the designer. Inherited
            // controls, and an inherited read-only dock manager, are left to the default
            // behaviour.
            if ( ! this.Inherited )
            {
                IUltraControlElement control = this.Control as IUltraControlElement;

                if (control != null && this.Control != null && !this.Control.IsDisposed && !this.Control.Disposing)
                {
                    // The designer passes screen coordinates, and UI elements hit-test in client
                    // coordinates.
                    Point clientMouse = this.Control.PointToClient(point);

                    UIElement mainElement = control.MainUIElement;

                    if (mainElement != null)
                    {
                        mainElement = mainElement.ElementFromPoint(clientMouse);

                        if (mainElement != null && !this.IsDockManagerReadOnly && this.IsPointActive(mainElement, clientMouse))
                        {
                            this.inDrag = true;

                            // Keys pressed while the control has the mouse reach its main element
                            // through the keyboard hook.
                            this.InstallHooks();

                            return true;
                        }
                    }
                }
            }

            return base.GetHitTest(point);
        }

        #endregion //GetHitTest

        #endregion //Base Class Overrides

        #region Properties

        #region IsInDrag

        /// <summary>
        /// Returns true if the designer is in a drag state
        /// </summary>
        protected bool IsInDrag { get { return this.inDrag; } }

        #endregion //IsInDrag

        #region DockManager

        internal UltraDockManager DockManager
        {
            get
            {
                // Null unless the control is a ManagedContainerControlBase owned by an
                // UltraDockManager.
                ManagedContainerControlBase container = this.Control as ManagedContainerControlBase;

                if ( container != null )
                    return container.Owner as UltraDockManager;

                return null;
            }
        }
        #endregion //DockManager

        #region IsDraggingPane

        private bool IsDraggingPane
        {
            get
            {
                UltraDockManager manager = this.DockManager;

                if ( manager != null )
                    return   manager.DragManager.IsDragging 
                           || manager.DragManager.IsDragPending;

                return false;
            }
        }

        #endregion //IsDraggingPane

        #endregion //Properties

        #region Mouse Processing

        #region OnMouseDragBegin
        /// <summary>
        /// Overridden, called when a drag starts
        /// </summary>
        /// <param name="x">X Co-ord</param>
        /// <param name="y">Y Co-ord</param>
        protected override void OnMouseDragBegin(int x, int y)
        {
            // Cleared when the designer's own drag begins. Only StartDrag turns forwarding back
            // on.
            this.inDrag = false;

            base.OnMouseDragBegin(x, y);
        }
        #endregion //OnMouseDragBegin
        
        #region OnMouseDragEnd

        /// <summary>
        /// Overridden, called when the drag ends
        /// </summary>
        /// <param name="cancel">Flag indicating whether the drag was cancelled</param>
        protected override void OnMouseDragEnd(bool cancel)
        {
            this.inDrag = false;

            // Hooks are removed first, so no keys are forwarded after the drag ends, cancelled or
            // not.
            this.UninstallHooks();            

            if (cancel && this.IsDraggingPane)
            {
                DockControlBase dockControlBase = this.Control as DockControlBase;
                // The dock manager's drag is cancelled only when the control is not a
                // DockControlBase or reports that it is dragging. IsDraggingPane being true means
                // DockManager is not null.
                if ( null == dockControlBase || dockControlBase.IsInDrag )
                    this.DockManager.DragManager.CancelDrag();
            }
            else
            {
                IReceiveMouseMessage     receiveMouseControl = this.Control as IReceiveMouseMessage;

                if (receiveMouseControl != null && !this.Control.IsDisposed)
                {
                    // Synthesizes a left-button release at the current cursor position, so the
                    // control completes its own mouse handling.
                    Point p = this.Control.PointToClient(Control.MousePosition);
                    MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
                    
                    receiveMouseControl.MouseUp(e);
                }
            }

            // The base call is skipped when the control is already gone.
            if ( null == this.Control )
                return;

            base.OnMouseDragEnd(cancel);
        }
        #endregion //OnMouseDragEnd

        #region OnMouseDragMove
        
        /// <summary>
        /// Overridden, called when then drag moves
        /// </summary>
        /// <param name="x">X Co-ord</param>
        /// <param name="y">Y Co-ord</param>
        protected override void OnMouseDragMove(int x, int y)
        {
            if (this.inDrag)
            {
                IReceiveMouseMessage     receiveMouseControl = this.Control as IReceiveMouseMessage;

                if (receiveMouseControl != null && !this.Control.IsDisposed)
                {
                    // x and y are screen coordinates and are converted before forwarding. The
                    // buttons are read live, not assumed.
                    Point p = this.Control.PointToClient(new Point(x, y));

                    MouseEventArgs e = new MouseEventArgs(Control.MouseButtons, 1, p.X, p.Y, 0);

                    receiveMouseControl.MouseMove(e);
                }
            }

            base.OnMouseDragMove(x, y);
        }
        #endregion //OnMouseDragMove

        #endregion // Mouse Processing

        #region Key Processing

        #region CanForwardKeyMessage

        /// <summary>
        /// Called to determine whether the key event should be forwarded
        /// </summary>
        /// <param name="keyArgs">EventArgs associated with the keypress</param>
        protected bool CanForwardKeyMessage(KeyEventArgs keyArgs)
        {
            // Every key is forwarded while the hooks are installed.
            return true;
        }

        #endregion //CanForwardKeyMessage

        #region OnKeyHookMessage

        private void OnKeyHookMessage(object sender, KeyHookEventArgs e)
        {
            IUltraControlElement control = this.Control as IUltraControlElement;

            if (control != null && control.MainUIElement != null && this.CanForwardKeyMessage(e))
            {
                control.MainUIElement.ProcessKeyDown( e );
            }
        }

        #endregion //OnKeyHookMessage
        
        #region InstallHooks

        private void InstallHooks()
        {
            if ( this.hooksInstalled )
                return;

            this.hooksInstalled = true;

            // KeyHook is static, so until it is removed it keeps this designer alive. Removing it
            // with a new delegate works because delegates compare by target and method.
            KeyboardHookManager.KeyHook += new KeyHookEventHandler(this.OnKeyHookMessage);  
        }
        
        #endregion //InstallHooks

        #region UninstallHooks

        private void UninstallHooks()
        {
            if (!this.hooksInstalled)
                return;

            this.hooksInstalled = false;

            KeyboardHookManager.KeyHook -= new KeyHookEventHandler(this.OnKeyHookMessage);
        }
        #endregion //UninstallHooks

        #endregion // Key Processing

        #region Context Menu
		
		#region Dispose

        /// <summary>
        /// Overridden. Called to dispose object
        /// </summary>
        /// <param name="disposing">Flag indicating whether to release all references</param>
		protected override void Dispose( bool disposing )
		{
            // Unhooks first, so a designer disposed mid-drag does not stay referenced by the
            // static hook.
            this.UninstallHooks();

			if ( disposing && this.Control != null )
			{
				// Matches the MouseUp subscription made in Initialize.
				this.Control.MouseUp -= new MouseEventHandler( this.OnMouseUp );
			}
			base.Dispose ( disposing );
		}

		#endregion //Dispose

		#region CanParent

        /// <summary>
        /// Overridden, returns flag indicating whether the instance supports child controls.
        /// </summary>
        /// <param name="control">Control to set ownership on</param>
        /// <returns>If true, supports child controls</returns>
        public override bool CanParent(Control control)
		{
			// Only DockableWindow controls may be dropped in as children.
			return control is DockableWindow;
		}

		#endregion // CanParent

		#region EnableDragRect

        /// <summary>
        /// Called to determine whether to enable drag rectangle logic.
        /// </summary>
        /// <remarks>
        /// Always returns false.
        /// </remarks>
        protected override bool EnableDragRect
		{
			get { return false; }
		}
		#endregion // EnableDragRect

		#region OnMouseUp

		private void OnMouseUp (object sender, MouseEventArgs e)
		{
			// Only a single right click opens the menu. Pane drags, running or pending, suppress
			// it.
			if ( e.Button != MouseButtons.Right || e.Clicks != 1 )
				return;

			if ( this.DockManager == null || this.DockManager.DragManager.IsDragging || this.DockManager.DragManager.IsDragPending )
				return;

			if ( this.Control == null  || this.Control.IsDisposed )
				return;

			// ShowContextMenu takes screen coordinates.
			Point p = this.Control.PointToScreen( new Point(e.X, e.Y) );
			

			ISelectionService ss = GetService(typeof(ISelectionService)) as ISelectionService;

			if ( ss == null )
				return;

			// The dock manager is selected before the menu is shown, so the selection menu offers
			// the dock manager's commands rather than the container's.
			ss.SetSelectedComponents( new object [] { this.DockManager }, SelectionTypes.Replace );

			IMenuCommandService s = GetService(typeof(IMenuCommandService)) as IMenuCommandService;

			if ( s == null )
				return;

			s.ShowContextMenu( MenuCommands.SelectionMenu, p.X, p.Y );
		}

		#endregion // OnMouseUp
		#endregion // Context Menu

		#region Base Class Overrides - Infragistics
		
		#region Initialize
        
        /// <summary>
        /// Initializes the designer with the specified component.
        /// </summary>
        /// <param name="component">Component being designed</param>
		public override void Initialize(IComponent component)
		{
			base.Initialize( component );

			if ( this.Control != null )
			{
				this.Control.MouseUp += new MouseEventHandler(this.OnMouseUp);
			}

			// The DrawGrid getter always returns false, so this only updates the base setting.
			this.DrawGrid = false;
		}

        #endregion //Initialize

        #region OnDragOver

        /// <summary>
        /// Called when an item is dragged over the designer
        /// </summary>
        /// <param name="de">DragEventArgs containing data associated with the drag.</param>
        protected override void OnDragOver(DragEventArgs de)
        {
            // The base is not called, so every drop onto this designer is refused.
            de.Effect = DragDropEffects.None;
        }

        #endregion //OnDragOver

        #region OnMouseHover
        /// <summary>
		/// Remove the desired mouse hover processing
		/// </summary>
		protected override void OnMouseHover() 
		{
			// do nothing here
		}

		#endregion // OnMouseHover

		#region DrawGrid

        /// <summary>
        /// Gets/sets whether the grid is drawn on the designer.
        /// </summary>
        protected override bool DrawGrid
		{
			get
			{
				return false;
			}
			set
			{
				base.DrawGrid = value;
			}
		}

		#endregion // DrawGrid
		#region AllowCreateTool
		/// <summary>
		/// Returns true if we allow dropping a tool from the toolbox on this
		/// designer
		/// </summary>
		protected virtual bool AllowCreateTool 
		{
			get 
			{
				return false;
			}
		}
		#endregion // AllowCreateTool

		#region CreateToolCore
        /// <summary>
        /// Creates the specified tool
        /// </summary>
        /// <param name="tool">Toolbox item representing the tool to create</param>
        /// <param name="x">The X-coordinate for the new tool</param>
        /// <param name="y">The Y-coordinate for the new tool</param>
        /// <param name="width">The width of the new tool</param>
        /// <param name="height">The height of the new tool</param>
        /// <param name="hasLocation">True if the location of the tool is set; otherwise, false</param>
        /// <param name="hasSize">True if the size is set; otherwise, false</param>
        /// <returns>An array of components that represents the unselected components from the tool.</returns>
		protected override System.ComponentModel.IComponent[] CreateToolCore( System.Drawing.Design.ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
		{
			// Throws unless a derived designer overrides AllowCreateTool to return true.
			if ( !this.AllowCreateTool )
				throw new NotSupportedException(Shared.SR.GetString("LE_V2_Exception_71"));

			return base.CreateToolCore (tool, x, y, width, height, hasLocation, hasSize);
		}

		#endregion // CreateToolCore

		#region IsInheritedControl

		internal bool IsInheritedControl 
		{
			get
			{
				return this.Inherited;
			}
		}

		#endregion //IsInheritedControl

		#region IsDockManagerReadOnly

		internal bool IsDockManagerReadOnly
		{
			get
			{
				IInheritanceService inheritanceService = GetService( typeof(IInheritanceService)) as IInheritanceService;

				// Without an inheritance service the manager counts as editable. Without a dock
				// manager it counts as read-only.
				if ( inheritanceService == null )
					return false;

				UltraDockManager dockManager = this.DockManager;

				if ( dockManager == null )
					return true;

				InheritanceAttribute attr = inheritanceService.GetInheritanceAttribute( dockManager);

				return attr == InheritanceAttribute.InheritedReadOnly;
			}
		}
		#endregion //IsDockManagerReadOnly

		#region StartDrag
		internal void StartDrag(  )
		{
			// Turns move forwarding back on after OnMouseDragBegin has cleared it.
			this.inDrag = true;			
		}
		#endregion //StartDrag

		#endregion // Base Class Overrides - Infragistics
	}
}
