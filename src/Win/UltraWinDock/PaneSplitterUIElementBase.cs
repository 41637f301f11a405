using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
    #region PaneSplitterUIElementBase class

    /// <summary>
    /// Base class for the splitter bars attached to dockable panes.
    /// </summary>
	[ComVisible(true)]
	public abstract class PaneSplitterUIElementBase: SplitterUIElement
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="verticalSplit">True for a vertical splitter bar.</param>
        protected PaneSplitterUIElementBase(UIElement parent, bool verticalSplit):base(parent, verticalSplit)
		{
		}

		#endregion Constructor

		#region Properties

			#region Public

        /// <summary>
        /// Returns whether this is a vertical splitter bar.
        /// </summary>
		public bool IsVerticalSplitterBar
		{
			// A vertical bar is one dragged left and right, so its orientation is read from the
			// base class's adjustment direction.
			get { return this.SupportsLeftRightAdjustments; }
		}

        #endregion // Public

			#region Protected

		/// <summary>
		/// Returns the border sides to use.
		/// Derived classes can override this method to return
		/// a different value.
		/// </summary>
        /// <remarks>
        /// This method is not intended to be used by application code.
        /// </remarks>
		public override Border3DSide BorderSides
        {
			get
			{
				// A vertical bar draws its borders on its long left and right sides, a horizontal
				// one on top and bottom.
				return this.IsVerticalSplitterBar ? Border3DSide.Left | Border3DSide.Right : Border3DSide.Top | Border3DSide.Bottom;
			}
		}

		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{ 
			get 
			{
				// Without a manager the element falls back to the default border style.
				UltraDockManager manager = UltraDockManager;

				if (manager != null)
					return manager.GetBorderStyleSplitterResolved(this.Role);

				return base.BorderStyle;
			}
		}

		/// <summary>
        /// Appearance role for this element
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.UltraDockManager, this.Role); }
        }
		
		

		#endregion Protected

		#region Private

		/// <summary>
		/// The role separates the splitter kinds for styling, border and appearance lookups.
		/// </summary>
		internal abstract StyleUtils.SplitterRole Role { get; }

		/// <summary>
		/// UltraDockManager
		/// </summary>
		public UltraDockManager UltraDockManager
		{
			get { return this.ControlElement.UltraControl as UltraDockManager; }
		}

		#endregion Private

        #endregion Properties

        #region Methods

			#region Public

		/// <summary>
		/// overridden. returns whether the splitter is adjustable
		/// or not. Returns true if the callee and all the child
		/// panes are adjustable
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				// One pane that cannot be resized, or is disposed or null, locks the whole
				// splitter; with no panes at all it is not adjustable.
				DockablePaneBase[] panes = this.Panes;

				// verify that all the panes are adjustable
				if ( panes == null || panes.Length == 0 )
					return false;


				foreach ( DockablePaneBase childPane in panes )
				{
					if (childPane == null  || childPane.Disposed || childPane.SettingsResolved == null || childPane.SettingsResolved.AllowResize == DefaultableBoolean.False )
						return false;
				}// end of foreach
				

				return true;
			}
		}

			#endregion Public

			#region Protected

		/// <summary>
		/// After the appearance for a pan has been created, it goes thru all controlui's parents
		/// looking for an element that can supply an appearance for it and merges it the
		/// object being iniitialized.Override it so that we can resolve the docking UIElement
		/// SplitterAppearanceResolved
		/// </summary>
		/// <param name="appearance">ref to the appearance to be initialized.</param>
		/// <param name="requestedProps">ref to the structure containing the propperties that are nedded.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Manager-resolved splitter appearance is applied before the base, so the base only
			// fills properties still requested.
			UltraDockManager manager = this.UltraDockManager;

			if ( null != manager )
			{
				Orientation orientation  = this.IsVerticalSplitterBar ? Orientation.Vertical : Orientation.Horizontal;
				manager.ResolveSplitterBarAppearance( ref appearance, ref requestedProps, orientation, this.Role );
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}	
		
		/// <summary>
		/// Highlights/Unhighlights the splitter bar.
		/// </summary>
		/// <param name="rect">Rectangle to highlight.</param>
		protected override void InvertRect( Rectangle rect )
		{
			// The reversible frame is drawn in screen coordinates, so the element rectangle is
			// converted from client space first.
			rect = this.Control.RectangleToScreen( rect );

			NativeWindowMethods.FillReversibleFrame(rect, Utilities.GetParent(this.Control));
		}

		/// <summary>
		/// Highlights/Unhighlights an element with the specified rectangle.
		/// Obsolete. Use InvertRect.
		/// </summary>
		/// <param name="rect">Rectangle to highlight.</param>
        /// <remarks>
        /// This method is no longer used by our code. Call <see cref="InvertRect"/> instead.
        /// </remarks>
		protected override void InvertLine( Rectangle rect )
		{
			this.InvertRect( rect );
		}		
		
		/// <summary>
		/// Fired when the left button of the mouse is pressed with
		/// the mouse being over the element
		/// </summary>
        /// <remarks>
        /// This method is not intended to be called from application code.
        /// </remarks>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Only a left-button press starts a drag; other buttons fall through unhandled.
			if ( e.Button != MouseButtons.Left )
                return false;

			UltraDockManager manager = this.UltraDockManager;

			// if there is no manager
			if ( null == manager )
				return false;

			// Handlers of BeforeSplitterDrag may cancel, and then the base never captures the
			// mouse and no drag begins.
			CancelablePanesEventArgs e1 = new CancelablePanesEventArgs(this.Panes);

			// fire BeforeSplitterDrag event
			manager.FireEvent( DockManagerEventIds.BeforeSplitterDrag, e1 );
			if ( e1.Cancel )
				return false;

			// otherwise call the base class' implementation

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		

		/// <summary>
		/// overridden. fires the AfterSplitterDrag event
		/// </summary>
		/// <param name="delta">Adjustment delta.</param>
		public override void ApplyAdjustment(Point delta)		
		{
            // The base version does no resizing; it only raises AfterSplitterDrag. Derived
            // overrides resize first, then call it.
            this.InvokeAfterSplitterDrag();
		}
		
		/// <summary>
		/// Helper function to invoke AfterSplitterDrag event
		/// </summary>
        private void InvokeAfterSplitterDrag()
		{
			UltraDockManager manager = this.UltraDockManager;

			// if there is no manager
			if ( null == manager )
				return;

			PanesEventArgs e1 = new PanesEventArgs(this.Panes);

			// fire AfterSplitterDrag event
			manager.FireEvent( DockManagerEventIds.AfterSplitterDrag, e1 );
		}


        /// <summary>
        /// Returns the collection of panes to which the splitter is attached.
        /// </summary>
        /// <remarks>
        /// This method is not intended to be used by application code.
        /// </remarks>
        protected abstract DockablePaneBase[] Panes
        {
            get;
        }

			#endregion Protected

        #endregion Methods

		/// <summary>
		/// Overridden to fire the AfterSplitterDrag event when the adjustment is aborted.
		/// </summary>
        /// <remarks>
        /// This method is not intended to be used by application code.
        /// </remarks>
		public override void OnElementAdjustmentAborted()
		{
			// An aborted drag still raises AfterSplitterDrag, so every BeforeSplitterDrag that
			// started a drag is paired with an after event.
			base.OnElementAdjustmentAborted();

			this.InvokeAfterSplitterDrag();

		}
	}
	
	#endregion PaneSplitterUIElementBase class

    #region AutoHideSplitterUIElement class

	/// <summary>
	/// Splitter bar of an auto-hide flyout pane.
	/// </summary>
	[ComVisible(true)]
	public class AutoHideSplitterUIElement: PaneSplitterUIElementBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="verticalSplit">True for a vertical splitter bar.</param>
		public AutoHideSplitterUIElement( UIElement parent, bool verticalSplit )
		:
		base( parent, verticalSplit )
		{
		}

		private AutoHideControl AutoHideControl { get { return this.Control as AutoHideControl; } }

		/// <summary>
		/// Null when the element is not hosted in an auto-hide control; Panes then holds a single
		/// null entry, which makes Adjustable return false.
		/// </summary>
		private DockableControlPane Pane { get { return this.AutoHideControl != null ? this.AutoHideControl.FlyoutPane : null; } }

        /// <summary>
        /// Returns the collection of panes to which the splitter is attached.
        /// </summary>
        /// <remarks>
        /// This method is not intended to be used by application code.
        /// </remarks>
        protected override DockablePaneBase[] Panes
        {
            // A flyout splitter always controls exactly one pane, the current flyout pane.
            get { return new DockablePaneBase[] { this.Pane }; }
        }

		internal override StyleUtils.SplitterRole Role
		{ 
			get
			{
				// The role depends on orientation so vertical and horizontal flyout splitters can
				// be styled apart.
				return this.IsVerticalSplitterBar ? StyleUtils.SplitterRole.FlyoutPaneSplitterVert : StyleUtils.SplitterRole.FlyoutPaneSplitterHorz;
			}
		}

        /// <summary>
        /// Provides low-level details about how the splitter can be adjusted.
        /// </summary>
        /// <param name="point">Current point.</param>
        /// <param name="range">Receives the adjustment range.</param>
        /// <remarks>
        /// This method is not intended to be used by application code.
        /// </remarks>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			// call base class
			base.GetAdjustmentRange( point, out range );

			if ( this.Disposed )
				return;

			// Deltas are relative to the control edge nearest the bar. They are bounded first by
			// the unpinned tab area bounds, then tightened by the pane's minimum and maximum
			// sizes. A maximum of 0 means no maximum; the minimum is always applied.
			Rectangle barBounds = this.UltraDockManager.InnerUnpinnedTabAreaBounds;
			Size minSize = this.Pane.MinimumSizeResolved;
			Size maxSize = this.Pane.MaximumSizeResolved;
			Size paneSize = this.Pane.FlyoutSize;

			// the pane is along the left or right side of the tab area bar
			if (this.IsVerticalSplitterBar)
			{
				// The drag hint is as wide as the bar itself.
				range.leftRightAdjustmentBar.Width = this.Rect.Width;

				if ( this.AutoHideControl.DockLocation == DockStyle.Right )
				{				
					// With the flyout docked right the bar sits on its left edge, so dragging left
					// grows the pane and dragging right shrinks it.
					range.maxDeltaLeft = barBounds.Left - this.Control.Left;

					range.maxDeltaRight = barBounds.Right - this.Control.Left;

					// Adjust the max deltas if there is a max size
					if ( maxSize.Width > 0 && ( paneSize.Width - range.maxDeltaLeft ) > maxSize.Width )
					{
						// Left drag is capped so the width cannot pass the maximum. With paneSize
						// 200 and max 300 the limit is -100. Math.Min keeps it at or below 0 when
						// the pane already exceeds the maximum.
						range.maxDeltaLeft = Math.Min( 0, - maxSize.Width + paneSize.Width );
					}

					if ( range.maxDeltaRight > ( - minSize.Width + paneSize.Width ) )
					{
						// Right drag is capped so the width stays at or above the minimum. With
						// paneSize 200 and min 50 the limit is 150, and never below 0.
						range.maxDeltaRight = Math.Max( 0, - minSize.Width + paneSize.Width );
					}
				}
				else if ( this.AutoHideControl.DockLocation == DockStyle.Left ) 
				{
					// The offset is relative to the pane location.
					int deltaLeft = barBounds.Left - this.Control.Right;
					// With the flyout docked left the bar sits on its right edge, so the bar width
					// is added back to measure from the pane's content side.
					range.maxDeltaLeft = deltaLeft + this.Rect.Width;
					range.maxDeltaRight = barBounds.Right - this.Control.Right;

					// Adjust the max deltas if there is a max size
					if ( ( paneSize.Width + range.maxDeltaLeft ) < minSize.Width )
					{
						// Here dragging left shrinks the pane, so the minimum caps the left delta.
						// With paneSize 200 and min 50 the cap is -150.
						range.maxDeltaLeft = Math.Min( 0, minSize.Width - paneSize.Width );
					}

					if ( maxSize.Width > 0 && range.maxDeltaRight > ( maxSize.Width - paneSize.Width ) )
					{
						// Dragging right grows the pane, so the maximum caps the right delta, and
						// never below 0.
						range.maxDeltaRight = Math.Max( 0, maxSize.Width - paneSize.Width );
					}
				}
			}
			else 
			{
				// Vertical cases mirror the horizontal ones: bottom dock puts the bar on top, so
				// up grows and down shrinks the pane; top dock is the reverse.
				range.upDownAdjustmentBar.Height = this.Rect.Height;

				if ( this.AutoHideControl.DockLocation == DockStyle.Bottom )
				{
					range.maxDeltaDown = barBounds.Bottom - this.Control.Top;
					range.maxDeltaUp = barBounds.Top - this.Control.Top;

					// Adjust the max deltas if there is a max size
					if ( maxSize.Height > 0 && ( paneSize.Height - range.maxDeltaUp ) > maxSize.Height )
					{
						range.maxDeltaUp = Math.Min( 0, - maxSize.Height + paneSize.Height );
					}

					if ( range.maxDeltaDown > ( - minSize.Height + paneSize.Height ) )
					{
						range.maxDeltaDown = Math.Max( 0, - minSize.Height + paneSize.Height );
					}
				}
				else if ( this.AutoHideControl.DockLocation == DockStyle.Top ) 
				{
					range.maxDeltaDown = barBounds.Bottom - this.Control.Bottom;
					// The offset is relative to the pane location.
					int deltaUp = barBounds.Top - this.Control.Bottom;
					range.maxDeltaUp = deltaUp + this.Rect.Height;

					// Adjust the max deltas if there is a max size
					if ( ( paneSize.Height + range.maxDeltaUp ) < minSize.Height )
					{
						range.maxDeltaUp = Math.Min( 0, minSize.Height - paneSize.Height );
					}

					if ( maxSize.Height > 0 && range.maxDeltaDown > ( maxSize.Height - paneSize.Height ) )
					{
						range.maxDeltaDown = Math.Max( 0, maxSize.Height - paneSize.Height );
					}
				}
			}
		}

        /// <summary>
        /// Does the adjustment of the 'hint' rectangle passed in a
        /// mouse drag into a window/element.
        /// </summary>
        /// <param name="delta">Adjustment delta.</param>
        /// <remarks>
        /// This method is not intended to be used by application code.
        /// </remarks>
        public override void ApplyAdjustment(Point delta)
		{
			// The adjustment is mirrored by dock side. For right or bottom docking the bar is on
			// the near edge, so a positive delta shrinks the control. SyncControlBounds then
			// re-anchors the control to its docked edge after the size change.
			DockableControlPane pane = this.Pane;
			Control ctrl = this.Control;

            if (null == ctrl)
                return;
			
			if ( pane.Manager == null )
				return;

			
			if ( this.IsVerticalSplitterBar )
			{
				if ( this.AutoHideControl.DockLocation == DockStyle.Right )
				{
					ctrl.Width = ctrl.Width - delta.X;

					this.AutoHideControl.SyncControlBounds();
				}
				else
				{
					ctrl.Width = ctrl.Width + delta.X;
				}

				// Now set the flyout size
				pane.InternalSetFlyoutSize( new Size( ( this.Control.Width - this.Rect.Width ), pane.FlyoutSize.Height ) );
			}
			else
			{
				if ( this.AutoHideControl.DockLocation == DockStyle.Bottom )
				{
					ctrl.Height = ctrl.Height - delta.Y;
					this.AutoHideControl.SyncControlBounds();
				}
				else
				{
					ctrl.Height = ctrl.Height + delta.Y;
				}

				// Now set the flyout size
				pane.FlyoutSize = new Size( pane.FlyoutSize.Width, this.Control.Height - this.Rect.Height );
				pane.InternalSetFlyoutSize( new Size( pane.FlyoutSize.Width, ( this.Control.Height - this.Rect.Height ) ) );
			}

			// make sure the element's child elements get dirtied on the next pass
			if ( this.ControlElement != null )
				this.ControlElement.DirtyChildElements( );

			// Verify the control element collection in case some panes became dirty
			this.UltraDockManager.VerifyPaneControlElements( this.Control );

			this.Control.Update();

			// call the base class method
			base.ApplyAdjustment( delta );
		}
	}

	#endregion // AutoHideSplitterUIElement class
}
