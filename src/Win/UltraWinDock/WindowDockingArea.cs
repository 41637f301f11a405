#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using System.Windows.Forms.Layout;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using WinF = System.Windows.Forms;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// This specialized <see cref="DockableControlPane"/> is the host for <see cref="DockableWindow"/> panes.
	/// </summary>
	[ComVisible(true)]
	[Designer( typeof( Infragistics.Win.UltraWinDock.Design.WindowDockingAreaDesigner ),
		typeof( System.ComponentModel.Design.IDesigner ) )]
	[ToolboxItem( false )]
	public class WindowDockingArea : DockControlBase, IDockingArea, IDockAreaContainer
	{
		#region Member Variables

		private WindowDockingAreaUIElement	controlElement;
		private DockAreaPane				pane;
		private string						dockAreaId;

		// Work around for the problem occuring when hosting Crystal Reports viewer control.
		//
		private bool						creatingHandle		= false;

		// Indicates that the size is being adjusted now so we don't set the size on
		// the pane and cause an infinite loop.
		//
		private bool						adjustingSize = false;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public WindowDockingArea( )
		{
			// Work-around for a .net framework bug where if the height
			// of the window dockable area is zero (so it's not visible) and
			// then if you set the portion of the height again, then it will
			// clip the caption outside the height of the window dockable area.
			//
			this.SetStyle( WinF.ControlStyles.FixedHeight, true );
			// Fixed width and height stop automatic scaling from resizing the area, so its size
			// only changes through the pane sync below.
			this.SetStyle( WinF.ControlStyles.FixedWidth, true );
			this.UpdateStyles( );
		}

		#endregion // Constructor

		#region Data

		#region ValidateChildren
		// The ValidateChildren overloads indicate that we are in the middle
		// of executing validate chidlren logic. This is useful when there is an
		// invalid input that the user couldn't otherwise resolve. For instance,
		// consider a grid in the bottom windowdockingarea. If you have a numeric
		// editor cell in edit mode where the user enter an invalid number and click
		// the next tab to switch to a different tab in the same bottom windowdockingarea,
		// the grid will display a message box stating invalid value
		// and since the editor is not losing its focus, the grid won't switch the tabs.
		// To resolve that the bottom windowdockingarea and the tabcontrol will check if
		// the validate children logic is being executed and will allow the user to
		// select another tab without validating the new selection.
		//
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public override bool ValidateChildren( )
		{
			// The manager is told while validation is running, so that tab switches can skip
			// validating while a validation dialog is showing.
			UltraDockManager dockManager = this.DockManager;

			if ( null != dockManager )
				dockManager.NotifyValidateChildren( true );

			try
			{
				// The finally always clears the flag, even when validation throws.
				return base.ValidateChildren( );
			}
			finally
			{
				if ( null != dockManager )
					dockManager.NotifyValidateChildren( false );
			}
		}
		
		/// <summary>
		/// Validates the children controls.
		/// </summary>
		/// <param name="validationConstraints">Describes the type of validation to performs.</param>
		/// <returns>A boolean value indicating whether all the controls on the container passed validation.</returns>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool ValidateChildren( WinF.ValidationConstraints validationConstraints )
		{
			UltraDockManager dockManager = this.DockManager;

			if ( null != dockManager )
				dockManager.NotifyValidateChildren( true );

			try
			{
				return base.ValidateChildren( validationConstraints );
			}
			finally
			{
				if ( null != dockManager )
					dockManager.NotifyValidateChildren( false );
			}
		}

		#endregion // ValidateChildren	
    
		#region DisplayRectangle

		/// <summary>
		/// Gets the client area of the control.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle baseRect = base.DisplayRectangle;

				DockAreaPane dockAreaPane = this.DockAreaPane;

				if ( null != dockAreaPane && null != dockAreaPane.Manager )
				{
					int splitterWidth = dockAreaPane.Manager.SplitterBarWidth;

					// The splitter strip sits on the edge facing the form's center, so Top and
					// Left trim the far side while Bottom and Right shift the origin. Example: a 4
					// px splitter on a Bottom area moves Y to 4.
					switch ( this.Dock )
					{
						case WinF.DockStyle.Top:
							baseRect.Height -= splitterWidth;
							break;
						case WinF.DockStyle.Bottom:
							baseRect.Y += splitterWidth;
							baseRect.Height -= splitterWidth;
							break;
						case WinF.DockStyle.Left:
							baseRect.Width -= splitterWidth;
							break;
						case WinF.DockStyle.Right:
							baseRect.X += splitterWidth;
							baseRect.Width -= splitterWidth;
							break;
					}
				}

				return baseRect;
			}
		}
		#endregion // DisplayRectangle	
    
		/// <summary>
		/// Returns the <see cref="DockAreaPane"/> for this <see cref="WindowDockingArea"/>.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_WindowDockingArea_P_Pane" )]
		[LocalizedCategory( "LC_Data" )]
		public DockAreaPane Pane
		{
			get	{ return this.DockAreaPane; }
		}

		internal string DockAreaPaneId
		{
			get { return this.dockAreaId; }
			set { this.dockAreaId = value; }
		}

		internal DockAreaPane DockAreaPane
		{
			get { return this.pane; }

			set
			{
				// Setting the same pane again is a no-op, which also avoids subscribing to its
				// events twice.
				if ( value == this.pane )
					return;

				// The handler is unhooked from the old pane before switching, so a replaced pane
				// stops driving this control.
				if ( null != this.pane )
					this.pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.pane = value;

				this.dockAreaId = null == value ? null : value.InternalIdString;


				if ( this.Pane != null )
				{
					this.Pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					// Only set the size on the panes, not the panes up on which
					// where asking to show this pane in the tab page area because
					// that was causing the tab areas to initialize which inturn
					// was causing the dock areas to go into resizing mode which
					// caused inappropriate ghost window rendering.
					//
					if ( this.Pane.Manager != null && Utilities.GetParent( this ) != null )
					{
						// Docked sizes are capped at 75% of the inner dock area. Example: a 500 px
						// wide inner area limits a side pane to 375 px.
						Size paneSize = this.Pane.Size;
						UltraDockManager mgr = value.Manager;
						if ( null != mgr && ! mgr.InitializingComponent && ! mgr.IsInitializing )
						{
							DockedLocation dockedLocation = value.DockedLocation;
							switch ( dockedLocation )
							{
								case DockedLocation.Floating:
									break;
								case DockedLocation.DockedLeft:
								case DockedLocation.DockedRight:
								{
									Rectangle dockAreaBounds = value.Manager.InnerDockAreaBounds;
									if ( ! dockAreaBounds.IsEmpty )
									{
										paneSize.Width = (int)Math.Min( 
											paneSize.Width, 
											dockAreaBounds.Width * 0.75d );
									}
									break;
								}
								case DockedLocation.DockedBottom:
								case DockedLocation.DockedTop:
								{
									Rectangle dockAreaBounds = value.Manager.InnerDockAreaBounds;
									if ( ! dockAreaBounds.IsEmpty )
									{
										paneSize.Height = (int)Math.Min( 
											paneSize.Height,
											dockAreaBounds.Height * 0.75d );
									}
									break;
								}
							}
						}

						this.Dock = DockAreaPane.DockedLocationToDockStyle( this.Pane.DockedLocation );
						
						// Dock has to be set before sizing, because the sizing only touches the
						// dimension that the dock style controls.
						this.GetPaneDisplaySize( paneSize, false );
						
						// We need to set the size on the pane only if it's not docked. If it's docked
						// then the we have already setup the right size here based on the Size of
						// the pane we are being asked to host. If we set the size here again, it can
						// cause a problem due to the fact that when the dock style is Fill, our logic
						// of adjusting the size wouldn't work correctly.
						//
						if ( DockedState.Docked != this.Pane.DockedState && ! this.Pane.Manager.IsHostLayoutSuspended )
							this.Pane.Size = this.Size;
					}
					else
					{
						this.Dock = DockAreaPane.DockedLocationToDockStyle( this.Pane.DockedLocation );
					}
				}

				if ( this.controlElement != null )
					this.controlElement.Initialize( this.pane );



				// Assumes an owning dock manager is present; this throws when Owner is not an
				// UltraDockManager.
				this.Visible = this.DockManager.IsWindowDockingAreaVisible( this );
				this.Enabled = this.DockManager.Enabled;			
			}
		}

		/// <summary>
		/// Returns an element for drawing this object.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The DockManager.GetUIElement will access the ControlUIElement property. So
				// return null in that case.
				//
				if ( this.Disposing || this.DockManager == null || this.DockManager.IsUnhooking )
					return null;

				// The UI element is created lazily, only once there is an owner.
				if ( null == this.controlElement && null != this.Owner )
				{
					this.controlElement = new WindowDockingAreaUIElement( this, this.Owner as UltraDockManager );
					this.controlElement.Initialize( this.DockAreaPane );
				}

				return this.controlElement;
			}
		}

		/// <summary>
		/// A boolean value indicating whether a ControlUIElement is currently created.
		/// </summary>
		protected internal override bool HasControlUIElement
		{
			// Checks the field first, so asking the question never creates the element.
			get { return ( this.controlElement != null ) && ( this.ControlUIElement != null ); }
		}

		private UltraDockManager DockManager
		{
			get { return this.Owner as UltraDockManager; }
		}

		/// <summary>
		/// The height or width grows by the splitter for edge-docked areas; None and Fill are
		/// returned unchanged.
		/// </summary>
		private Size AddSplitterSize( Size size )
		{
			if ( null == this.DockManager )
				return size;

			switch ( this.Dock )
			{
				case WinF.DockStyle.Top:
				case WinF.DockStyle.Bottom:
					size.Height += this.Pane.Manager.SplitterBarWidth;
					break;
				case WinF.DockStyle.Left:
				case WinF.DockStyle.Right:
					size.Width += this.Pane.Manager.SplitterBarWidth;
					break;
			}

			return size;
		}

		private Size RemoveSplitterSize( Size size )
		{
			if ( null == this.DockManager )
				return size;

			switch ( this.Dock )
			{
				case WinF.DockStyle.Top:
				case WinF.DockStyle.Bottom:
					size.Height -= this.DockManager.SplitterBarWidth;
					break;
				case WinF.DockStyle.Left:
				case WinF.DockStyle.Right:
					size.Width -= this.DockManager.SplitterBarWidth;
					break;
			}

			return size;
		}

		// Sizes the control based on the passed in pane size.
		//
		private void GetPaneDisplaySize( Size newSize, bool honorSplitterWidth )
		{
			if ( this.Pane == null )
				return;

			if ( null == this.DockManager || this.DockManager.IsDisposing )
				return;

			// Resize events raised while this flag is set do not write the size back to the pane,
			// which breaks the pane/control resize loop.
			this.adjustingSize = true;

			UltraDockManager dockManager = this.DockManager;

			switch ( this.Dock )
			{
				case WinF.DockStyle.None:

					this.ClientSize = (newSize);
					break;
				case WinF.DockStyle.Top:
				case WinF.DockStyle.Bottom:
					if ( honorSplitterWidth && dockManager.IsSplitterBarRequired( this.Pane ) )
						this.Height = newSize.Height + Pane.Manager.SplitterBarWidth;
					else
						this.Height = newSize.Height;
					break;
				case WinF.DockStyle.Left:
				case WinF.DockStyle.Right:
					if ( honorSplitterWidth && dockManager.IsSplitterBarRequired( this.Pane ) )
						this.Width = newSize.Width + Pane.Manager.SplitterBarWidth;
					else
						this.Width = newSize.Width;
					break;
				case WinF.DockStyle.Fill:
					break;
			}

			// The flag is not reset if a size setter throws, since there is no try/finally.
			this.adjustingSize = false;
		}

		private void SetPaneDisplaySize( )
		{
			// Work around for the problem occuring when hosting Crystal Reports viewer control.
			//
			if ( this.creatingHandle )
				return;

			if ( null == this.pane )
				return;

			if ( null != DockManager && DockManager.IsUnhooking )
				return;

			if ( ! this.pane.IsInitialized )
				return;

			// Assumes DockManager is non-null here; the earlier null check only guards the
			// IsUnhooking test.
			if ( DockManager.IsResumingLayout )
				return;
		
			Size newSize = this.Size;

			// The pane stores its size without the splitter strip, which is the reverse of
			// AddSplitterSize.
			if ( DockManager.IsSplitterBarRequired( this.pane ) )
				newSize = this.RemoveSplitterSize( newSize );
			
			this.pane.Size = newSize;
		}

		internal void SynchronizePaneDisplaySize( )
		{
			this.SetPaneDisplaySize( );
		}

		#endregion // Data
		
		#region Methods

		#region OnResize

		/// <summary>
		/// Raises the Resize event.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnResize( EventArgs e )
		{
			// Account for .net anchoring issue which was causing an extra 3 pixels
			// to get added towards the left and top of the manager.
			//
			if ( ! adjustingSize )
			{
				// Determine whether the form is minimized and if so don't
				// adjust the pane size.
				// 
				bool isFormMinimized = false;
				try
				{
					// The assert is reverted right after FindForm, so it covers only that call.
					new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );
					WinF.Form form = this.FindForm( );
					System.Security.CodeAccessPermission.RevertAssert( );
					if ( null != form && WinF.FormWindowState.Minimized == form.WindowState )
						isFormMinimized = true;
					
				}
				catch
				{
				}

				// Resizes while the form is minimized or the component is initializing are not
				// pushed to the pane, so the docked size survives a restore.
				if ( null != this.DockManager && ! this.DockManager.InitializingComponent && ! isFormMinimized )
					this.SetPaneDisplaySize( );
			}

			base.OnResize( e );
		}

		#endregion // OnResize

		#region OnSubObjectPropChanged
		
		/// <summary>
		/// Called when a properties on a sub item has changed
		/// </summary>
		/// <param name="propChange">Contains information about the change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Any sub object property change updates the visible state
			// of the control as well as the caption so the captions are hidden or
			// unhidden accordingly.
			//
			DockManager.SetControlVisibility( this, DockManager.IsWindowDockingAreaVisible( this ) );
			this.Enabled = DockManager.Enabled;
		}
 
		#endregion // OnSubObjectPropChanged	
    
		#region OnPaint

		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		/// <param name="pe">A <see cref="WinF.PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint( WinF.PaintEventArgs pe )
		{
			// Work-around for the problems occuring because the .net windows forms
			// layout code is recursive.
			//
			this.SuspendLayout( );

			base.OnPaint( pe );

			this.ResumeLayout( );
		}

		#endregion // OnPaint	
    
		#region OnParentVisibleChanged

		/// <summary>
		/// Called when the parent visiblity changes.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnParentVisibleChanged( EventArgs e )
		{
			base.OnParentVisibleChanged( e );

			if ( this.DesignMode && null != this.DockManager )
			{
				this.Visible = this.DockManager.IsWindowDockingAreaVisible( this );
				this.Enabled = this.DockManager.Enabled;			
			}
		}


		#endregion // OnParentVisibleChanged	
    
		#region CreateHandle

		// Work around for the problem occuring when hosting Crystal Reports viewer control.
		//
		/// <summary>
		/// Called when creating a new underlying window handle.
		/// </summary>
		protected override void CreateHandle( )
		{
			// The flag is cleared in a finally, so a failed handle creation cannot leave pane size
			// syncing turned off.
			this.creatingHandle = true;

			try
			{
				base.CreateHandle( );
			}
			finally
			{
				this.creatingHandle = false;
			}
		}

		#endregion // CreateHandle	
    
		#endregion // Methods
	
		#region IDockingArea Implementation

		#region PriorityLevel

		int IDockingArea.PriorityLevel
		{
			get 
			{
				// Default to the highest priority level.
				// 
				int priority = 100;

				// The priority is lowered by the position of the dock area pane in the
				// dock areas collection.
				//
				if ( null != this.DockAreaPane && null != this.DockManager )
				{
					// Areas earlier in the DockAreas collection get a higher priority, e.g. index
					// 2 gives 98. A pane that is not in the collection gives IndexOf -1, so 101.
					priority -= this.DockManager.DockAreas.IndexOf( (Infragistics.Shared.IKeyedSubObject)this.DockAreaPane );
				}

				
				return priority;
			}
		}

		#endregion // PriorityLevel

		#region UpdateSize

		void IDockAreaContainer.UpdateSize( System.Drawing.Size newSize )
		{
			// The splitter is left out while the component is initializing, since the loaded size
			// already includes it.
			this.GetPaneDisplaySize( newSize, ! this.DockManager.InitializingComponent );
		}

		#endregion // UpdateSize

		#region DockAreaPane

		DockAreaPane IDockAreaContainer.DockAreaPane
		{
			get { return this.DockAreaPane; }
		}

		#endregion // DockAreaPane

		#region Host

		WinF.Control IDockAreaContainer.Host
		{
			get { return this; }
		}

		#endregion // Host

		#region Manager

		UltraDockManager IDockAreaContainer.Manager
		{
			get { return this.Owner as UltraDockManager; }
		}

		#endregion // Manager

		#endregion // IDockingArea Implementation
	}
}
