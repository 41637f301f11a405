/*
 * Shows one auto-hidden dockable pane at a time in a flyout that slides out from an unpinned tab
 * area, and hides it again. ShowFlyoutPane records the pane and tab area and sizes the flyout from
 * the pane's stored flyout size. It docks the pane's container to the edge away from the tab area,
 * then starts the animation timer or jumps to full size, and unless it returns early it starts the
 * hide timer. The hide timer runs a state machine in the state field that watches the mouse, pane
 * activation and AutoHideDelay, and calls HideFlyoutPane once the pane has been left long enough.
 * The animation timer grows or shrinks Bounds by a fixed step until its counter reaches firstStep
 * or lastStep, and finishes in HideFlyoutImmediately or ShowFlyoutImmediately.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Layout;

using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// A Control representing the area where controls docked in "unpinned" state are displayed
    /// </summary>
    /// <remarks>
    /// Each of these can display a &quot;flyout&quot; pane containing a control that was previously unpinned and tabbed.
    /// Typically, an AutoHideControl will not be accessed directly; instead, the <see cref="UltraDockManager"/> instance associated
    /// with it will be manipulated using its API, and the UltraDockManager will bridge to the AutoHideControls.
    /// </remarks>
	[ToolboxItem(false), 
    Designer(typeof(Design.AutoHideContainerDesigner), typeof(IDesigner)),
    ComVisible(true)]
	public class AutoHideControl : DockControlBase, IDockingAreaEx
	{
        #region Private Members
        
        /// <summary>
        /// Created on first read of ControlUIElement, and only once Owner is an UltraDockManager.
        /// </summary>
        private AutoHideControlUIElement controlElement;

        /// <summary>
        /// Pane currently in the flyout, or null when nothing is shown. ShowFlyoutPane sets it and
        /// HideFlyoutImmediately clears it.
        /// </summary>
        private DockableControlPane             currentFlyoutPane;
        /// <summary>
        /// Tab area for the shown pane. While it is set, its Resize and LocationChanged events are
        /// hooked to SyncControlBounds, and HideFlyoutImmediately unhooks them.
        /// </summary>
        private UnpinnedTabArea                 tabArea;
        /// <summary>
        /// Copied from the tab area's Dock in ShowFlyoutPane. It decides which edge the flyout
        /// grows from and which side holds the splitter strip. Hiding does not clear it.
        /// </summary>
        private DockStyle                       dockLocation;
        /// <summary>
        /// Drives OnHideTimerTick. It is null whenever it isn't running, because StopHideTimer
        /// disposes it and clears the field.
        /// </summary>
        private Timer                           hideTimer;
        /// <summary>
        /// Drives OnAnimationTimerTick. It is null whenever no slide is running.
        /// </summary>
        private Timer                           animationTimer;

        /// <summary>
        /// Flyout state machine, read by both timer handlers and by OnSizeChanged.
        /// </summary>
        private FlyoutState                     state;

        // event handlers are created on demand so as to avoid metadata creation
        private EventHandler                    tabAreaResizeHandler;
        private EventHandler                    animationTimerTickHandler;
        private EventHandler                    hideTimerTickHandler;

        /// <summary>
        /// Time at which the pane was seen to be left, set when Displayed moves to
        /// DisplayedPotentialHide and measured against AutoHideDelay.
        /// </summary>
        private DateTime                        mouseLeaveTime              = DateTime.MaxValue;
        /// <summary>
        /// Weak reference to the pane whose tab the mouse is over. IsMouseOverTab reads it only
        /// when there is no manager.
        /// </summary>
        private WeakReference                   hotTrackTabPane;
        /// <summary>
        /// Pixels added to or taken from the thickness on each animation tick. PrepareAnimationInfo
        /// sets both dimensions to the same step.
        /// </summary>
        private Size                            stepOffsetSize              = Size.Empty;
        /// <summary>
        /// Counts up from firstStep while opening and down from lastStep while closing.
        /// </summary>
        private int                             currentAnimationStep;
        /// <summary>The first animation step is always one greater than zero</summary>
        private readonly int                    firstStep                   = 1;
        /// <summary>
        /// Step count at which the slide ends. PrepareAnimationInfo recomputes it from the flyout
        /// thickness, and 10 is only the initial and Reset value.
        /// </summary>
        private int                             lastStep                    = 10;
        /// <summary>
        /// Full flyout size, splitter strip included. The pane's container gets this size minus the
        /// splitter width.
        /// </summary>
        private Size                            flyoutSize                  = Size.Empty;
        /// <summary>
        /// Milliseconds between animation ticks, chosen from AnimationSpeed in
        /// PrepareAnimationInfo.
        /// </summary>
        private int                             animationStepInterval;
        /// <summary>
        /// When false, pane activation does not keep the flyout open until the form's active
        /// control differs from PreviousActiveControl.
        /// </summary>
        private bool                            checkActiveState            = true;
        /// <summary>
        /// Held weakly so the snapshot of the active control does not keep that control alive.
        /// </summary>
        private WeakReference                   previousActiveControl;
        /// <summary>
        /// Set by StartHideTimer so the first tick skips comparing active controls against the
        /// snapshot taken just before.
        /// </summary>
        private bool                            isFirstHideTick;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
		public AutoHideControl() : base()
		{
		}

		#endregion //Constructor

		#region ControlUIElement Implementation

		/// <summary>
		/// Overridden. Returns the control element for this <see cref="AutoHideControl"/>
		/// </summary>
        protected override ControlUIElementBase ControlUIElement
		{
			// Returns null while Owner is not an UltraDockManager, and tries again on the next
			// read.
			get
			{
				if ( this.controlElement == null &&  this.Owner is UltraDockManager )
					this.controlElement = new AutoHideControlUIElement( this, this.Owner as UltraDockManager );

				return this.controlElement;
			}
		}

		#endregion // ControlUIElement Implementation	

		#region Properties
        #region Private Properties

        /// <summary>
        /// The delegate is built on first use and reused, so += and -= on the tab area refer to the
        /// same handler instance.
        /// </summary>
        private EventHandler TabAreaResizeHandler
        {
            get
            {
                if (this.tabAreaResizeHandler == null)
                    this.tabAreaResizeHandler = new EventHandler(this.OnTabAreaResize);

                return this.tabAreaResizeHandler;
            }
        }

        private EventHandler HideTimerTickHandler
        {
            get
            {
                if (this.hideTimerTickHandler == null)
                    this.hideTimerTickHandler = new EventHandler(this.OnHideTimerTick);

                return this.hideTimerTickHandler;
            }
        }

        private EventHandler AnimationTimerTickHandler
        {
            get
            {
                if (this.animationTimerTickHandler == null)
                    this.animationTimerTickHandler = new EventHandler(this.OnAnimationTimerTick);

                return this.animationTimerTickHandler;
            }
        }

        internal DockStyle DockLocation { get { return this.dockLocation; } }
        private UltraDockManager Manager { get { return this.Owner as UltraDockManager; } }

		/// <summary>
		/// Left and Right docking count as vertical: the flyout grows in width. Top, Bottom and any
		/// other value grow in height.
		/// </summary>
		internal bool IsVertical
		{
			get
			{
                DockStyle ds = this.DockLocation;
				return ds == DockStyle.Left || ds == DockStyle.Right;
			}
		}

        internal DockableControlPane FlyoutPane { get { return this.currentFlyoutPane; } }
        internal UnpinnedTabArea TabArea { get { return this.tabArea; } }

        internal FlyoutState State { get { return this.state; } }

        /// <summary>
        /// True when the mouse is inside base.DisplayRectangle, which is the whole client area
        /// including the splitter strip, so hovering the splitter also keeps the flyout open.
        /// </summary>
        private bool IsMouseOverControl
        {
            get
            {
                if (this.Visible == false)
                    return false;

                if (this.IsDisposed || this.Disposing)
                    return false;

                // Get mouse position in client coordinates
                Point mouse = Control.MousePosition;
                mouse = this.PointToClient(mouse);

                // Check if the mouse position is within our client rectangle
                Rectangle displayRect = base.DisplayRectangle;

                return displayRect.Contains(mouse);
            }
        }
        #endregion //Private Properties

        #region Infragistics internal Properties

        /// <summary>
        /// Overridden. Returns a rectangle representing the display area excluding the space used by the splitter
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            // Cuts the splitter strip from the side away from the tab area. Example: Bottom
            // docking, base rectangle (0,0,300,200), splitter 4 → (0,4,300,196); Top docking gives
            // (0,0,300,196). Without a tab area, or for Fill and None, the base rectangle is
            // returned as is.
            get
            {
                Rectangle r = base.DisplayRectangle;
                UnpinnedTabArea tabArea = this.TabArea;

                if (tabArea == null || this.Manager == null)
                    return r;

                int splitterWidth = this.Manager.SplitterBarWidth;

                switch (this.DockLocation)
                {
                    case DockStyle.Top:
                    {
                        r.Height = r.Height - splitterWidth;
                    }
                    break;
                    case DockStyle.Bottom:
                    {
                        r.Height = r.Height - splitterWidth;
                        r.Y = r.Y + splitterWidth;
                    }
                    break;
                    case DockStyle.Left:
                    {
                        r.Width = r.Width - splitterWidth;
                    }
                    break;
                    case DockStyle.Right:
                    {
                        r.X = r.X + splitterWidth;
                        r.Width = r.Width - splitterWidth;
                    }
                    break;
                }
                return r;
            }
        }

        /// <summary>
        /// With a manager, hit-tests the screen mouse position and is true only when the element
        /// under it lies inside a tab item whose pane context is the flyout pane. Otherwise it
        /// falls back to the pane last recorded by MouseEnterAutoHideTab.
        /// </summary>
        private bool IsMouseOverTab
        {
            get
            {
                UIElement element;

                if( this.Manager != null )
                {
                    element = this.Manager.ElementFromPoint(Control.MousePosition);
                    if (element != null && element.GetAncestor(typeof(TabItemUIElement)) != null)
                    {
                        DockablePaneBase pane = element.GetContext(typeof(DockablePaneBase)) as DockablePaneBase;

                        return ( pane == this.currentFlyoutPane ); 
                    }
                    return false;
                }
                else
                {
                    DockableControlPane pane = Utilities.GetWeakReferenceTarget(this.hotTrackTabPane) as DockableControlPane;
                
                    return ( this.currentFlyoutPane == pane );
                }
            }
        }

        /// <summary>
        /// The pane counts as active when it reports IsActive or when
        /// UltraDockManager.ContainsOwnedForm reports its control. It is false when no pane is
        /// shown.
        /// </summary>
        private bool IsFlyoutPaneActive
        {
            get
            {
                if (this.currentFlyoutPane != null)
                {
                    if (this.currentFlyoutPane.IsActive)
                        return true;

                    return UltraDockManager.ContainsOwnedForm(this.currentFlyoutPane.Control);
                }

                return false;
            }
        }

        /// <summary>
        /// Active control of Utilities.ActiveForm, or null when there is no active form.
        /// </summary>
        private Control CurrentActiveControl
        {
            get
            {
                Form activeForm = Utilities.ActiveForm;
                if (activeForm != null)
                    return activeForm.ActiveControl;

                return null;
            }
        }

        /// <summary>
        /// Overridden. Returns true if the control element has been created.
        /// </summary>
        protected internal override bool HasControlUIElement
        {
            get
            {
                if (this.controlElement != null)
                    return this.ControlUIElement != null;
                return false;
            }
        }

        private Control PreviousActiveControl
        {
            get
            {
                return Utilities.GetWeakReferenceTarget(this.previousActiveControl) as Control;
            }
            set
            {
                // Assigning null clears the snapshot instead of wrapping null in a WeakReference.
                this.previousActiveControl = value != null ? new WeakReference(value) : null;
            }
        }
        #endregion //Infragistics internal Properties

        #endregion //Properties

        #region Methods
		#region Overridden Methods

        /// <summary>
        /// Overridden, disposes the instance and performs cleanup tasks.
        /// </summary>
        /// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Both timers are stopped and disposed before the base dispose, so no Tick reaches
			// this control after disposal.
			this.StopHideTimer();
			this.StopAnimationTimer();

			base.Dispose( disposing );
		}

        #endregion //Overridden Methods

        #region Event Handlers
        #region OnTabAreaResize

        /// <summary>
        /// Hooked to both Resize and LocationChanged of the tab area, so the flyout follows the tab
        /// area while shown.
        /// </summary>
        private void OnTabAreaResize(object sender, EventArgs e)
        {
            this.SyncControlBounds();
        }

        /// <summary>
        /// Pins the control to the edge of Manager.InnerUnpinnedTabAreaBounds given by
        /// DockLocation, keeping its current thickness and stretching it along that edge. Example:
        /// Right docking, bounds (0,0,800,600), width 204 → Bounds (596,0,204,600). With Size.Empty
        /// the result is a zero-thickness strip. It reads Manager without a check.
        /// </summary>
        internal void SyncControlBounds()
        {
            Rectangle r = this.Manager.InnerUnpinnedTabAreaBounds;

            switch (this.DockLocation)
            {
                case DockStyle.Bottom:
                    {
                        this.Bounds = new Rectangle(r.X, r.Bottom - this.Size.Height,
                                    r.Width, this.Size.Height);
                    }
                    break;
                case DockStyle.Right:
                    {
                        this.Bounds = new Rectangle(r.Right - this.Size.Width, r.Y,
                            this.Size.Width, r.Height);
                    }
                    break;
                case DockStyle.Left:
                    {
                        this.Bounds = new Rectangle(r.X, r.Y, this.Size.Width, r.Height);
                    }
                    break;
                case DockStyle.Top:
                    {
                        this.Bounds = new Rectangle(r.X, r.Y,
                                    r.Width, this.Size.Height);
                    }
                    break;
            }
        }
        #endregion //OnTabAreaResize

        #region OnHideTimerTick

        /// <summary>
        /// Runs every AutoHideDelay milliseconds while a flyout is shown and moves the state
        /// between Displayed, DisplayedPotentialHide, Closing and OpeningMouseHover. While the
        /// manager's drop-down is open, the tick returns and the state stays as it is.
        /// </summary>
        private void OnHideTimerTick(object sender, EventArgs e)
        {
            if (this.Manager != null && this.Manager.IsDropDownOpen)
                return;

            // Activation counts only while checkActiveState is true.
            bool isFlyoutPaneActive = this.checkActiveState && this.IsFlyoutPaneActive;

            // Once the active control differs from the snapshot, activation starts to count again
            // and the snapshot moves on. The first tick is skipped because ShowFlyoutPane has only
            // just taken the snapshot.
            if ( !this.isFirstHideTick && !this.checkActiveState && this.PreviousActiveControl != this.CurrentActiveControl)
            {
                this.checkActiveState = true;
                isFlyoutPaneActive = this.IsFlyoutPaneActive;

                this.PreviousActiveControl = this.CurrentActiveControl;
            }

            this.isFirstHideTick = false;

            switch (this.State)
            {
                case FlyoutState.Hidden:
                    // Nothing is shown, so the timer stops itself.
                    this.StopHideTimer();
                    break;
                case FlyoutState.Closing:
                    {
                        // If the mouse returns or the pane becomes active during a slide-in, the
                        // state becomes OpeningMouseHover, and the next animation tick grows the
                        // flyout again from where it is.
                        if (this.IsMouseOverTab ||
                            this.IsMouseOverControl ||
                            isFlyoutPaneActive)
                            this.state = FlyoutState.OpeningMouseHover;
                    }
                    break;
                case FlyoutState.Displayed:
                    {
                        // Leaving the tab and the flyout with the pane inactive starts the delay.
                        // When activation is not counted, the active control is snapshotted again
                        // so a later change can be noticed.
                        if (!isFlyoutPaneActive &&
                            !this.IsMouseOverTab &&
                            !this.IsMouseOverControl)
                        {
                            this.mouseLeaveTime = DateTime.Now;
                            this.state = FlyoutState.DisplayedPotentialHide;

                            if ( !this.checkActiveState)
                                this.PreviousActiveControl = this.CurrentActiveControl;
                        }
                    }
                    break;
                // Opening is driven by the animation timer alone.
                case FlyoutState.Opening:
                    break;
                case FlyoutState.OpeningMouseHover:
                    {
                        // If the mouse leaves again while the flyout is re-growing, it starts
                        // closing again.
                        if (!this.IsMouseOverTab &&
                            !this.IsMouseOverControl &&
                            !isFlyoutPaneActive)
                            this.state = FlyoutState.Closing;
                    }
                    break;
                case FlyoutState.DisplayedPotentialHide:
                    {
                        // Same check as at the top of the tick: a changed active control makes
                        // activation count again.
                        if (!this.checkActiveState && this.PreviousActiveControl != this.CurrentActiveControl)
                        {
                            this.checkActiveState = true;
                            isFlyoutPaneActive = this.IsFlyoutPaneActive;
                        }

                        if (this.IsMouseOverTab ||
                            this.IsMouseOverControl ||
                            isFlyoutPaneActive)
                            this.state = FlyoutState.Displayed;
                        else
                        {
                            // A running dockable-pane drag or mouse capture on this control keeps
                            // the flyout shown.
                            if (this.Manager.DragManager.IsDragging || this.Capture)
                            {
                                this.state = FlyoutState.Displayed;
                            }
                            else
                            {
                                DateTime now = DateTime.Now;

                                TimeSpan timeDiff = now.Subtract(this.mouseLeaveTime);

                                // Example: AutoHideDelay 400 gives a 400 ms tick. The tick that
                                // first sees the mouse gone records the time, and the next tick
                                // finds about 400 ms passed and hides, so the flyout goes roughly
                                // 400 to 800 ms after the mouse leaves.
                                if (timeDiff.TotalMilliseconds >= this.Manager.AutoHideDelay)
                                    this.HideFlyoutPane(this.Manager.AnimationEnabled);
                            }
                        }
                    }
                    break;
            }
        }

        #endregion //OnHideTimerTick

        #region OnAnimationTimerTick

        /// <summary>
        /// Each tick moves the thickness by one step in the direction set by the state. While a
        /// pane drag is running, the tick returns without moving or counting.
        /// </summary>
        private void OnAnimationTimerTick(object sender, EventArgs e)
        {
            // Do not perform animation while user is dragging.
            //
            if (this.Manager.DragManager.IsDragging)
            {
                return;
            }

            Size stepSize = this.stepOffsetSize;
            int iForward = 1;

            switch (this.State)
            {
                case FlyoutState.ForceClosing:
                case FlyoutState.Closing:
                    // Closing states use a negative step and count down.
                    stepSize.Width *= -1;
                    stepSize.Height *= -1;
                    iForward = -1;
                    break;

                case FlyoutState.OpeningMouseHover:
                case FlyoutState.Opening:
                    break;

                default:
                    // Displayed, DisplayedPotentialHide and Hidden have nothing to animate, so the
                    // timer stops.
                    this.StopAnimationTimer();
                    return;
            }

            Rectangle r = this.Bounds;

            // For Bottom and Right docking the origin moves against the size change, so the edge
            // touching the tab area stays fixed. Example: Right, X 600 width 40, step 10 → X 590
            // width 50.
            switch (this.DockLocation)
            {
                case DockStyle.Top:
                    r.Height += stepSize.Height;
                    break;
                case DockStyle.Bottom:
                    r.Height += stepSize.Height;
                    r.Y -= stepSize.Height;
                    break;
                case DockStyle.Left:
                    r.Width += stepSize.Width;
                    break;
                case DockStyle.Right:
                    r.Width += stepSize.Width;
                    r.X -= stepSize.Width;
                    break;
            }

            this.currentAnimationStep += iForward;

            // Reaching firstStep, which is 1, while closing ends the slide with a full hide.
            if (this.currentAnimationStep <= this.firstStep)
            {
                this.HideFlyoutImmediately();
                return;
            }

            // At lastStep the flyout snaps to flyoutSize. Example: thickness 204, step 10 →
            // lastStep 21. Twenty ticks from step 1 pass widths 10 to 190 at steps 2 to 20, and
            // step 21 sets 204 rather than 200.
            if (this.currentAnimationStep >= this.lastStep)
            {
                this.ShowFlyoutImmediately();
                this.StopAnimationTimer();
            }
            else
            {
                // Raised in z-order on every step so the sliding flyout stays above sibling
                // controls.
                this.BringToFront();
                this.Visible = true;
                this.Bounds = r;
            }
        }

        #endregion //OnAnimationTimerTick
        #endregion //Event Handlers

        #region Timer Methods

        #region StartHideTimer

        /// <summary>
        /// Starts the timer behind OnHideTimerTick. A second call while a timer exists does
        /// nothing.
        /// </summary>
        private void StartHideTimer()
        {
            // Prevent a second timer from being started
            //
            if (this.hideTimer != null) 
                return;

            this.isFirstHideTick = true;

            this.hideTimer = Infragistics.Win.Utilities.CreateTimer();

            int interval = this.Manager.AutoHideDelay;

            // A delay of zero or less becomes 1 ms, since a Windows Forms timer interval must be
            // positive.
            this.hideTimer.Interval = interval > 0 ? interval : 1;
            this.hideTimer.Tick += this.HideTimerTickHandler;
            this.hideTimer.Start();
        }

        #endregion //StartHideTimer

        #region StopHideTimer

        /// <summary>
        /// Unhooks the handler and disposes the timer. Clearing the field lets StartHideTimer
        /// create a fresh one, and a call with no timer does nothing.
        /// </summary>
        private void StopHideTimer()
        {
            // There's no timer to stop
            //
            if (this.hideTimer == null) 
                return;

            this.hideTimer.Stop();
            this.hideTimer.Tick -= this.HideTimerTickHandler;
            this.hideTimer.Dispose();
            this.hideTimer = null;
        }

        #endregion //StopHideTimer

        #region StartAnimationTimer

        /// <summary>
        /// Uses animationStepInterval, so PrepareAnimationInfo must have run first. If a slide is
        /// already running, it keeps its timer and the state alone changes its direction.
        /// </summary>
        private void StartAnimationTimer()
        {
            // The animation is already running
            //
            if (this.animationTimer != null) 
                return;

            this.animationTimer = Infragistics.Win.Utilities.CreateTimer();

            this.animationTimer.Interval = this.animationStepInterval;
            this.animationTimer.Tick += this.AnimationTimerTickHandler;
            this.animationTimer.Start();
        }

        #endregion //StartAnimationTimer

        #region StopAnimationTimer

        private void StopAnimationTimer()
        {
            // Nothing to do
            //
            if (this.animationTimer == null) 
                return;

            this.animationTimer.Stop();
            this.animationTimer.Tick -= this.AnimationTimerTickHandler;
            this.animationTimer.Dispose();
            this.animationTimer = null;
        }

        #endregion //StopAnimationTimer

        #endregion //Timer Methods

        #region FlyoutPane Methods

        /// <summary>
        /// Reference comparison: passing null gives true whenever nothing is shown.
        /// </summary>
        internal bool IsPaneDisplayed(DockableControlPane pane)
        {
            return this.currentFlyoutPane == pane;
        }

        internal void MouseEnterAutoHideTab(DockableControlPane pane)
        {
            this.hotTrackTabPane = new WeakReference(pane);
        }

        /// <summary>
        /// Clears the hot-tracked pane whichever pane is passed.
        /// </summary>
        internal void MouseLeaveAutoHideTab(DockableControlPane pane)
        {
            this.hotTrackTabPane = null;
        }

        /// <summary>
        /// Overridden. Hides the flyout pane when it has been closed.
        /// </summary>
        /// <param name="propChange">Information about the property change</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Hooked to the flyout pane in ShowFlyoutPane. When the pane is closed, the flyout
            // hides at once, without a slide.
            if (this.currentFlyoutPane.Closed)
                this.HideFlyoutPane(false);
        }

        #region ShowFlyoutPane
        /// <summary>
        /// Displays a pane to be activated in the control when the user hovers over the associated tab.
        /// </summary>
        /// <param name="pane">The pane to display</param>
        /// <param name="tabArea">The area displaying tabs on the same edge as the AutoHideControl that contains the tab associated
        /// with the "flyout" pane</param>
        /// <param name="slide">If true, uses an animation to make the AutoHideControl "slide out" to display the pane.</param>
        /// <param name="honorActiveState">Value indicating if the flyout uses the active state</param>
        internal void ShowFlyoutPane(DockableControlPane pane, UnpinnedTabArea tabArea, bool slide, DefaultableBoolean honorActiveState)
        {
            // Ignore the flyout pane if it's already displayed.
            // 
            if ( this.IsPaneDisplayed( pane ) )
                return;

            // First hide any existing flyout pane immediately
            //
            this.HideFlyoutPane(false);

            // BeforeShowFlyout can be cancelled. The previous pane has already been hidden by
            // then, so a cancel leaves nothing shown.
            if (pane != null)
			{
				CancelableControlPaneEventArgs e = new CancelableControlPaneEventArgs(pane);
				this.Manager.FireEvent(DockManagerEventIds.BeforeShowFlyout, e);
				if (e.Cancel)
					return;
			}

            // With the default setting, activation is watched only for an unpinned pane that isn't
            // active yet. honorActiveState True or False overrides this below.
            this.checkActiveState = pane.IsUnpinned && !pane.IsActive;
            switch (honorActiveState)
            {
                case DefaultableBoolean.Default:
                    // Leave as is
                    break;
                case DefaultableBoolean.True:
                    this.checkActiveState = true;
                    break;
                case DefaultableBoolean.False:
                    this.checkActiveState = false;
                    break;
            }
            // The snapshot lets the hide timer notice focus moving elsewhere. A WindowDockingArea
            // snapshot is replaced by the pane's own control.
            this.PreviousActiveControl = this.CurrentActiveControl;

            if ( this.PreviousActiveControl is WindowDockingArea )
                this.PreviousActiveControl = pane.Control;

            // An unpinned pane that is already active starts with activation ignored and no
            // snapshot.
            if (pane.IsUnpinned && pane.IsActive && honorActiveState == DefaultableBoolean.Default)
            {
                this.checkActiveState = false;
                this.PreviousActiveControl = null;
            }

            // State, pane and tab area are set before the tab lookup so that the early exit below
            // can undo them through HideFlyoutImmediately.
            this.state = FlyoutState.Opening;
            this.tabArea = tabArea;
            this.currentFlyoutPane = pane;

            this.dockLocation = tabArea.Dock;

            // Make sure the pane's tab is selected
            //
            TabManagerBase tabs = this.Manager.GetOwningTabInfo(pane);

            // If no tab manager owns the pane, there is no tab to select, so the flyout is hidden
            // at once.
            if( tabs == null )
            {
                this.HideFlyoutImmediately();
                return;
            }

            tabs.SelectedTabItem = pane;
            tabs.Dirty(true, false, true);

            // The tab area handlers are added here and removed in HideFlyoutImmediately through
            // the saved tab area.
            tabArea.Resize += this.TabAreaResizeHandler;
            tabArea.LocationChanged += this.TabAreaResizeHandler;
            pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // flyoutSize must be computed before PrepareAnimationInfo divides it into steps.
            this.UpdateFlyoutSizeFromPane();

            // Starts at zero thickness so a slide grows from the tab-area edge. SyncControlBounds
            // then stretches it along the tab area.
            this.Size = System.Drawing.Size.Empty;
            this.SyncControlBounds();

            this.PrepareAnimationInfo();
            // A pane without a container was hidden at once.
            if (this.currentFlyoutPane == null)
                return;
            // The opening count starts at firstStep and rises toward lastStep.
            this.currentAnimationStep = this.firstStep;

            pane.InitializePinnedState(false);

            pane.VerifyIsInViewState();

            // The container is shown even before the first animation tick, so the pane is there as
            // the flyout grows.
            pane.Container.Visible = true;

            if (slide)
            {
                this.Visible = true;
                // Visible is set at once, while Bounds still has zero thickness, and each tick
                // then widens it.
                this.StartAnimationTimer();
            }
            else
                this.ShowFlyoutImmediately();

            // Starts for both slide and instant display. Ticks in Opening state do nothing until
            // the animation ends.
            this.StartHideTimer();
        }
        #endregion //ShowFlyoutPane

        #region ShowFlyoutImmediately

        /// <summary>
        /// Ends any slide at full size. The container changes from edge docking to Fill so it
        /// follows later size changes, such as dragging the splitter.
        /// </summary>
        private void ShowFlyoutImmediately()
        {
            this.state = FlyoutState.Displayed;

            if (this.currentFlyoutPane != null)
                this.currentFlyoutPane.Container.Dock = DockStyle.Fill;

            this.Size = this.flyoutSize;
            this.SyncControlBounds();

            this.Visible = true;
            this.BringToFront();
        }

        #endregion //ShowFlyoutImmediately

        #region PrepareAnimationInfo

        /// <summary>
        /// Docks the container to the edge away from the tab area at its final size, so the growing
        /// control reveals the content as sliding in. It then sets the step count and the step
        /// size. Example: Left docking, flyoutSize width 204, splitter 4 → container width 200,
        /// docked Right.
        /// </summary>
        private void PrepareAnimationInfo()
        {
            DockableControlPane pane = this.currentFlyoutPane;
            if (pane == null)
                return;
            // A pane without a container cannot be laid out, so the flyout is hidden at once.
            // Callers check currentFlyoutPane afterwards.
            if (pane.Container == null)
            {
                this.HideFlyoutImmediately();
                return;
            }

            Size size = this.flyoutSize;
            if (this.IsVertical)
                size.Width -= this.Manager.SplitterBarWidth;
            else
                size.Height -= this.Manager.SplitterBarWidth;

            switch (this.DockLocation)
            {
                case DockStyle.Top:
                    pane.Container.Dock = DockStyle.Bottom;
                    break;
                case DockStyle.Bottom:
                    pane.Container.Dock = DockStyle.Top;
                    break;
                case DockStyle.Left:
                    pane.Container.Dock = DockStyle.Right;
                    break;
                case DockStyle.Right:
                    pane.Container.Dock = DockStyle.Left;
                    break;
            }

            pane.Container.Size = size;

            // The thickness is what the steps divide: width for Left and Right, height otherwise.
            int dimensionToDivideBy = this.IsVertical ? this.flyoutSize.Width : this.flyoutSize.Height;
            int animationStepSize = 5;

            // Slower speeds use smaller pixel steps, and the three slowest also use longer tick
            // intervals. An AnimationSpeed value not listed keeps a step of 5 and the previous
            // interval.
            switch (this.Manager.AnimationSpeed)
            {
                case AnimationSpeed.StandardSpeedMinus5:
                    animationStepSize = 2;
                    this.animationStepInterval = 30;
                    break;
                case AnimationSpeed.StandardSpeedMinus4:
                    animationStepSize = 3;
                    this.animationStepInterval = 20;
                    break;
                case AnimationSpeed.StandardSpeedMinus3:
                    animationStepSize = 5;
                    this.animationStepInterval = 12;
                    break;
                case AnimationSpeed.StandardSpeedMinus2:
                    animationStepSize = 6;
                    this.animationStepInterval = 10;
                    break;
                case AnimationSpeed.StandardSpeedMinus1:
                    animationStepSize = 8;
                    this.animationStepInterval = 10;
                    break;
                case AnimationSpeed.StandardSpeed:
                    animationStepSize = 10;
                    this.animationStepInterval = 10;
                    break;
                case AnimationSpeed.StandardSpeedPlus1:
                    animationStepSize = 14;
                    this.animationStepInterval = 10;
                    break;
                case AnimationSpeed.StandardSpeedPlus2:
                    animationStepSize = 19;
                    this.animationStepInterval = 10;
                    break;
                case AnimationSpeed.StandardSpeedPlus3:
                    animationStepSize = 25;
                    this.animationStepInterval = 10;
                    break;
                case AnimationSpeed.StandardSpeedPlus4:
                    animationStepSize = 31;
                    this.animationStepInterval = 10;
                    break;
                case AnimationSpeed.StandardSpeedPlus5:
                    animationStepSize = 40;
                    this.animationStepInterval = 10;
                    break;
            }

            // Keeps the divisor at least one step, so lastStep is at least 2. Example: thickness 3
            // with step 10 → 10/10+1 = 2, one tick to open fully.
            dimensionToDivideBy = Math.Max(animationStepSize, dimensionToDivideBy);

            this.lastStep = dimensionToDivideBy / animationStepSize + 1;
            this.stepOffsetSize = new Size(animationStepSize, animationStepSize);
        }
        #endregion //PrepareAnimationInfo

        #region HideFlyoutPane

        internal void HideFlyoutPane(bool slide)
        {
            this.HideFlyoutPane(slide, false);
        }

        /// <summary>
        /// Without a slide, or when nothing is shown, hides at once. ForceClosing differs from
        /// Closing only in that OnHideTimerTick has no case for it, so a returning mouse cannot
        /// reverse a forced close.
        /// </summary>
        internal void HideFlyoutPane(bool slide, bool force)
        {
            // Just hide it immediately
            //
            if (!slide || this.currentFlyoutPane == null)
            {
                this.HideFlyoutImmediately();
            }
            else
            {
                // Recomputes the steps from the current flyoutSize, and may itself hide the flyout
                // when the pane has no container.
                this.PrepareAnimationInfo();
                if (this.currentFlyoutPane == null)
                    return;

                if (force)
                    this.state = FlyoutState.ForceClosing;
                else
                    this.state = FlyoutState.Closing;

                // The close always counts down from lastStep, so it takes lastStep minus 1 ticks
                // and shrinks from the current Bounds whatever they are.
                this.currentAnimationStep = this.lastStep;

                this.StartAnimationTimer();
            }
        }

        #endregion //HideFlyoutPane

        #region HideFlyoutImmediately

        /// <summary>
        /// Stops both timers first so no tick runs on a half-cleared flyout. It then clears the
        /// pane and tab area, unhooks their handlers, fires AfterHideFlyout and checks the pane's
        /// view state.
        /// </summary>
        internal void HideFlyoutImmediately()
        {
            DockableControlPane paneToClear = this.currentFlyoutPane;
            UnpinnedTabArea tabAreaToClear = this.TabArea;

            this.state = FlyoutState.Hidden;
            this.StopAnimationTimer();
            this.StopHideTimer();

            // If there is an active pane that's owned by this control then
            // don't hide the control, just collapse its size
            if (this.Manager != null                            && 
                this.Manager.ActivePane                 != null  &&
                this.Manager.ActivePane.Container       != null  &&
                this.Contains(this.Manager.ActivePane.Container))
            {
                this.Size = Size.Empty;
            }
            else
                this.Visible = false;

            // Cleared before the pane is handled, so the handlers and the event below see no
            // flyout pane.
            this.currentFlyoutPane = null;

            if ( null != paneToClear)
            {
                paneToClear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // The container is changed only if it is still a child of this control. An
                // inactive pane's container is hidden, while an active pane's container stays
                // visible but is moved far off to the left.
                if (this.Contains(paneToClear.Container))
                {
                    paneToClear.Container.Dock = DockStyle.None;

                    if (!paneToClear.IsActive)
                    {
                        paneToClear.Container.Visible = false;
                        paneToClear.HideControls();
                    }
                    else
                        paneToClear.Container.Left = -10000;
                }
            }
            
            // Cleared before unhooking, via the copy taken at the start.
            this.tabArea = null;

            if (tabAreaToClear != null)
            {
                tabAreaToClear.Resize -= this.TabAreaResizeHandler;
                tabAreaToClear.LocationChanged -= this.TabAreaResizeHandler;
            }

			// AfterHideFlyout fires only when a pane was actually shown, and only after all
			// cleanup.
			if (paneToClear != null)
			{
				ControlPaneEventArgs e = new ControlPaneEventArgs(paneToClear);
				this.Manager.FireEvent(DockManagerEventIds.AfterHideFlyout, e);
			}

            // Verify the view state of the hidden pane
            //
			if (paneToClear != null)
				paneToClear.VerifyIsInViewState();
        }

        #endregion //HideFlyoutImmediately
        #endregion //FlyoutPane Methods

        #region Painting Methods

        #region OnControlRemoved
        /// <summary>
        /// Overridden. Called when a control has been removed from the collection.
        /// </summary>
        /// <param name="e">An EventArgs that contains event data.</param>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // Lays out again only when no flyout is shown and neither this control nor the manager
            // is being disposed.
            if ( ! this.Disposing && ! this.IsDisposed && null == this.currentFlyoutPane && null != this.Manager && ! this.Manager.IsDisposing )
                this.PerformLayout( );
        }
        #endregion //OnControlRemoved

        #region OnSizeChanged

        /// <summary>
        /// Called when the size has changed
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Only in the shown states does a new size get written back to the pane, so the sizes
            // passed through during a slide are never stored. A resize in DisplayedPotentialHide
            // also returns the state to Displayed, which restarts the hide wait.
            if (this.State == FlyoutState.Displayed || this.State == FlyoutState.DisplayedPotentialHide)
            {
                this.state = FlyoutState.Displayed;

                if (this.currentFlyoutPane != null)
                {
                    // Only the thickness comes from DisplayRectangle, which excludes the splitter.
                    // The other dimension keeps the pane's stored value.
                    Size paneSize = this.currentFlyoutPane.FlyoutSize;
                    if (this.IsVertical)
                    {
                        Rectangle rect2 = this.DisplayRectangle;
                        paneSize.Width = rect2.Width;
                    }
                    else
                    {
                        Rectangle rect2 = this.DisplayRectangle;
                        paneSize.Height = rect2.Height;
                    }
                    this.currentFlyoutPane.InternalSetFlyoutSize(paneSize);
                    // For Left dock, a control 204 wide with a splitter of 4 stores 200 in the
                    // pane. flyoutSize keeps 204, which matches UpdateFlyoutSizeFromPane adding the
                    // splitter.
                    this.flyoutSize = this.Size;
                }
            }

            base.OnSizeChanged(e);

            if (this.Manager != null)
                this.Manager.DelayInvalidateOverlayControl();
        }

        #endregion //OnSizeChanged
        #endregion //Painting Methods

        #region Other Methods

        #region Reset

        /// <summary>
        /// Returns the flyout and animation fields to their declared starting values, such as
        /// Hidden, lastStep 10 and checkActiveState true.
        /// </summary>
        internal void Reset()
        {
            this.currentFlyoutPane = null;
            this.state = FlyoutState.Hidden;
            this.hotTrackTabPane = null;
            this.mouseLeaveTime = DateTime.MaxValue;
            this.stepOffsetSize = Size.Empty;
            this.currentAnimationStep = 0;
            this.lastStep = 10;
            this.flyoutSize = Size.Empty;
            this.animationStepInterval = 0;
            this.checkActiveState = true;
            this.previousActiveControl = null;
            this.isFirstHideTick = false;
        }
        #endregion //Reset

        #region UpdateFlyoutSizeFromPane

        /// <summary>
        /// Example: Left docking, tab bounds (0,0,800,600), splitter 4, pane FlyoutSize (-1,50) and
        /// DisplaySize width 250 → (250,600), below the 796 limit, plus 4 → (254,600). A stored
        /// width of 900 clips to 796 and becomes 800.
        /// </summary>
        private void UpdateFlyoutSizeFromPane()
        {
            DockableControlPane pane = this.currentFlyoutPane;

            if (pane == null)
                return;

            Size paneSize = pane.FlyoutSize;
            bool isVertical = this.IsVertical;
            int splitterBarWidth = this.Manager.SplitterBarWidth;

            // see if we need to default the size
            //
            if (isVertical && paneSize.Width < 0)
                paneSize.Width = pane.DisplaySize.Width;
            else if (!isVertical && paneSize.Height < 0)
                paneSize.Height = pane.DisplaySize.Height;

            Rectangle tabBounds = this.Manager.InnerUnpinnedTabAreaBounds;

            // If the flyout size was larger than the tab area
            // bounds, then clip the size
            if (isVertical)
                paneSize.Height = tabBounds.Height;
            else
                paneSize.Width = tabBounds.Width;

            // Caps the thickness so that, with the splitter added, the flyout fits within the tab
            // area bounds.
            if (isVertical && paneSize.Width > tabBounds.Width - splitterBarWidth)
                paneSize.Width = tabBounds.Width - splitterBarWidth;
            else if (!isVertical && paneSize.Height > tabBounds.Height - splitterBarWidth)
                paneSize.Height = tabBounds.Height - splitterBarWidth;

            if (isVertical)
                paneSize.Width += splitterBarWidth;
            else
                paneSize.Height += splitterBarWidth;

            this.flyoutSize = paneSize;
        }
        #endregion //UpdateFlyoutSizeFromPane

        #region ResynchronizeFlyoutSize

        /// <summary>
        /// Recomputes flyoutSize from the pane and snaps to it. Even during a slide, this leaves
        /// the state Displayed at full size.
        /// </summary>
        internal void ResynchronizeFlyoutSize()
        {
            // If no pane is displayed, then just return
            //
            if (this.currentFlyoutPane == null)
                return;

            this.UpdateFlyoutSizeFromPane();
            this.ShowFlyoutImmediately();
        }
        #endregion //ResynchronizeFlyoutSize

        #endregion //Other Methods
        #endregion //Methods

        #region IDockingArea Members

        int IDockingArea.PriorityLevel
        {
            get
            {
                return 1000;
            }
        }

        #endregion

        #region IDockingAreaEx Members
        
        DockingAreaPosition IDockingAreaEx.Position
        {
            get { return DockingAreaPosition.Front; }
        }
        #endregion

        #region ILayoutItem Members

        bool ILayoutItem.IsVisible
        {
            get { return false; }
        }

        Size ILayoutItem.MinimumSize
        {
            get { return Size.Empty; }
            
        }

        Size ILayoutItem.PreferredSize
        {
            get { return Size.Empty; }
            
        }

        #endregion
    }
}
