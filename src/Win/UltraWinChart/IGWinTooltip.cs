#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.UltraChart.Render;

using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;
using System.Collections;

using Infragistics.UltraChart.Shared.Styles;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Resources;

#endregion // Using directives

namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// Description of IGWinTooltip.
	/// </summary>
    [ToolboxItem(false)]
    [ComVisible(true)]
    public class IGWinTooltip :  Control
    {
        #region Constructor

		[ToolboxItem(false)]
        public IGWinTooltip()
        {
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            
            // Since this controls is parented by a bunch of other elements 
            // of the chart, we want to at least make it look like, for the mouse,
            // that is only a part of the chart. This way we don't rely on events to set the tool tip.
            this.SetStyle(ControlStyles.UserMouse, true);

            this.TabStop = false;
        }

        #endregion Constructor

        #region OnPaint

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);

            if (render != null && scene != null)
            {
                render.BackColor = Color.Transparent;
                render.RenderSceneGraph(scene, e.Graphics);
            }
        }


		#endregion OnPaint

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // clean control hooks
                if (ParentChangedHookedControls != null && ParentChangedHookedControls.Count > 0)
                {
                    foreach (Control hookedControl in ParentChangedHookedControls)
                    {
                        hookedControl.ParentChanged -= new EventHandler(this.handleParentChanged);
                    }
                    ParentChangedHookedControls.Clear();
                }

                if (this.topLevel != null)
                {
                    this.topLevel.Controls.Remove(this);
                    this.topLevel = null;
                }

                // clean resources
                if (render != null)
                {
                    render.Dispose();
                }

                // we also own scene
                if (scene != null)
                {
                    scene.Dispose();
                }
            }
            base.Dispose (disposing);
        }

        #endregion Dispose

        #region Attach / Detach / Set Location / Calculate Location

        public void SetLocation(Point location)
        {
            SetLocation(location, Rectangle.Empty);
        }

        internal void SetLocation(Point location, Rectangle containerBounds)
        {
            // The tooltip is placed 15 px right of and 25 px below the cursor, shifted by
            // TopLocation, the chart's offset inside the control it was attached to.
            Point p = new Point(TopLocation.X + location.X + 15, TopLocation.Y + location.Y + 25);

            // With Rectangle.Empty these clamps are against zero, so the tooltip never starts left
            // of or above the host's origin.
            if (p.X < containerBounds.X)
                p.X = containerBounds.X;

            if (p.Y < containerBounds.Y)
                p.Y = containerBounds.Y;

            // With Rectangle.Empty both limits are zero, but they are only used below when
            // containerBounds is not empty or a docked MDI chain was found.
            int right = containerBounds.Right;
            int bottom = containerBounds.Bottom;

            Control parentControl = this.Parent;
            bool isDockedContainer = false;
            bool isMdiContainer = false;
            // Walks up from the tooltip's parent and stops at a parentless Form, so only nested
            // containers are examined.
            while (parentControl != null)
            {
                if (parentControl is Form && parentControl.Parent == null)                
                    break;                

                // check if docked container
                if (parentControl.GetType().ToString().IndexOf("DockableWindow") >= 0)
                {
                    isDockedContainer = true;
                }

                // check if mdi container
                if (parentControl.Parent is MdiClient)
                {
                    isMdiContainer = true;               
                }

                // if here we have found both
                if(isDockedContainer && isMdiContainer)
                {
                    right -= parentControl.Location.X;
                    bottom -= parentControl.Location.Y;
                }

                // get next parent down the chain
                parentControl = parentControl.Parent;
            }

            // we have found out both, we need to do calculation
            if (isDockedContainer && isMdiContainer)
            {
                // Only in the docked-inside-MDI case is the point offset by the adjusted limits as
                // well.
                p.X += right;
                p.Y += bottom;                
            }

            // Flips the tooltip back inside the right and bottom edges; for example a 100 px wide
            // tooltip at X 950 with right 1000 moves to X 900.
            if (containerBounds != Rectangle.Empty)
            {
                int rightBoundTooltip = p.X + this.Width;
                int bottomBoundTooltip = p.Y + this.Height;

                if (rightBoundTooltip > right)
                {
                    p.X -= (rightBoundTooltip - right);
                }
                if (bottomBoundTooltip > bottom)
                    p.Y -= (bottomBoundTooltip - bottom);
            }

            // A disabled control drops its hot border; the tooltip is never meant to take input.
            this.Enabled = false; // clear the 'hot' border color
            UltraChart chart = control as UltraChart;

            if (chart != null)
            {
                this.BackColor = chart.Tooltips.BackColor;
            }

            // Location and the cache are set together so both hold the final clamped point.
            locationCache = this.Location = p;

        }

        /// <summary>
        /// Recurses up the parent chain and returns the nearest control, including this one, whose
        /// type name contains "DockableWindow", or null.
        /// </summary>
        private Control FindDockableWindow(Control control)
        {
            if (control.GetType().ToString().IndexOf("DockableWindow") >= 0)
            {
                return control;
            }
            else
            {
                if (control.Parent != null)
                {
                    return FindDockableWindow(control.Parent);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Stops at the root, at a child of an MDI container form, or at a child of an MdiClient,
        /// so the tooltip stays inside an MDI child instead of the MDI parent.
        /// </summary>
        private Control GetHighestParent(Control sourceControl)
        {
            if (sourceControl.Parent == null)
            {
                return sourceControl;
            }

            if (sourceControl.Parent is Form)
            {
                Form parentForm = (Form)sourceControl.Parent;
                if (parentForm.IsMdiContainer == true)
                {
                    return sourceControl;
                }
            }

            if (sourceControl.Parent is MdiClient)
            {
                return sourceControl;
            }

            return GetHighestParent(sourceControl.Parent);
        }

        /// <summary>
        /// Calculates the control that the tooltip should be attached to, looking for dockable controls first.
        /// </summary>
        /// <param name="chartControl">The chart that is attaching the tooltip</param>
        /// <returns>The control the tooltip should be attached to</returns>
        private Control GetControlToAttachTo(Control chartControl)
        {
            // A dockable window ancestor always wins over the other choices.
            Control controlToAttachTo = FindDockableWindow(chartControl);
            Control topControl = GetHighestParent(chartControl);

            if (controlToAttachTo != null)
            {
                return controlToAttachTo;
            }

            bool useTopLevelControl = true;

            if (chartControl.TopLevelControl != null)
            {
                // Compared by type name only; these two top-level types cannot host the tooltip,
                // so the chart's own parent is used instead.
                string tlcType = chartControl.TopLevelControl.GetType().Name;

                if (tlcType == "WindowForm" || tlcType == "DropDownForm")
                {
                    useTopLevelControl = false;
                }
            }

            if (useTopLevelControl)
            {
                Form form = chartControl.TopLevelControl as Form;

                // Without && grouping this reads as (form is MDI container) or (no top-level
                // control); both fall back to the highest non-MDI parent.
                if (form != null && form.IsMdiContainer || chartControl.TopLevelControl == null)
                    return topControl;

                return chartControl.TopLevelControl;
            }
            else
            {
                if (chartControl.Parent != null)
                {
                    return chartControl.Parent;
                }

                // A parentless chart hosts its own tooltip.
                return chartControl;
            }
        }

        /// <summary>
        /// Used by the chart to store a reference to the chart and set itself in the Controls
        /// collection of the TopLevelControl of the chart.
        /// </summary>
        /// <param name="chartControl"></param>
        public void Attach (Control chartControl)
		{
			if (chartControl != null)
			{
				this.control = chartControl;

                // Offsets are computed, and parent hooks registered, before the host is chosen.
                this.TopLocation = calcLocations (chartControl, SubscribeLocation.Register);

				this.topLevel = this.GetControlToAttachTo(chartControl);
                
                if (this.topLevel != null)
                {
                    // On some platforms the tooltip needs to be thrown into the
                    // z-order from the paint event to be visible.
                    bool isVista = System.Environment.OSVersion.Version.Major == 5 &&
                        System.Environment.OSVersion.Version.Minor == 2;

                    bool isMdiChild = this.topLevel.Parent is MdiClient &&
                        this.topLevel is Form &&
                        ((Form)this.topLevel).WindowState == FormWindowState.Maximized;

                    // In these cases the tooltip joins the host on its first paint; topLevel_Paint
                    // then unhooks itself so it happens once.
                    if (isVista || isMdiChild)
                    {
                        // Add the tooltip to the controls collection when the top level control paints.
                        topLevel.Paint += new PaintEventHandler(topLevel_Paint);
                    }
                    else
                        AddToControlsCollection(this.topLevel);
                }
			}
		}

		public void Detach ()
		{
			// Removes from the chart's current TopLevelControl, which may differ from the host
			// chosen in Attach.
			if (this.control != null && this.control.TopLevelControl != null)
			{
				this.calcLocations (this.control, SubscribeLocation.Unregister);
				this.control.TopLevelControl.Controls.Remove (this);
				this.TopLocation = new Point (0,0);
			}
		}

		/// <summary>
		/// Sums the Location of every control from c up to, but not including, its top-level
		/// control, giving c's offset in that control; registers or unregisters
		/// Parent/LocationChanged hooks along the way.
		/// </summary>
		private Point calcLocations (Control c, SubscribeLocation registerListener)
		{
			int x = 0, y = 0;

            Control topLevelControl = c.TopLevelControl;

            // If there is not TopLevelControl then compute the parent using GetHighestParent 
            // that gets the non-mdi parent.
            // 
            if (null == topLevelControl)
                topLevelControl = this.GetHighestParent(c);

            if ( null != topLevelControl )
            {
                Control child = c;

                // Lists guard against hooking the same control twice, since Attach can run again
                // on parent changes.
                while (child != topLevelControl && null != child)
                {
                    switch (registerListener)
                    {
                        case SubscribeLocation.Register:

                            if (!this.ParentChangedHookedControls.Contains(child))
                            {
                                child.ParentChanged += new EventHandler(this.handleParentChanged);
                                this.ParentChangedHookedControls.Add(child);
                            }
                            if (!this.LocationChangedHookedControls.Contains(child))
                            {
                                child.LocationChanged += new EventHandler(this.handleLocationChanged);
                                this.LocationChangedHookedControls.Add(child);
                            }

                            break;

                        case SubscribeLocation.Unregister:
                            child.LocationChanged -= new EventHandler(this.handleLocationChanged);
                            child.ParentChanged -= new EventHandler(this.handleParentChanged);
                            if (this.LocationChangedHookedControls.Contains(child))
                                this.LocationChangedHookedControls.Remove(child);
                            if (this.ParentChangedHookedControls.Contains(child))
                                this.ParentChangedHookedControls.Remove(child);
                            break;
                    }

                    x += child.Location.X;
                    y += child.Location.Y;
                    child = child.Parent;
                }
            }

            // Visible ToolStrips directly on the top-level control shift the offset back by their
            // height or width; only the exact ToolStrip type is counted, not subclasses. If
            // topLevelControl is still null here, this loop throws.
            foreach (Control control in topLevelControl.Controls)
            {
                if (control.GetType() == typeof(ToolStrip))
                {
                    ToolStrip ts = (ToolStrip)control;
                    if (ts.Visible)
                    {
                        if (ts.Orientation == Orientation.Horizontal)
                        {
                            y -= ts.Size.Height;
                        }
                        else
                        {
                            x -= ts.Size.Width;
                        }
                    }
                }
            }

			return new Point (x, y);
		}
		
		#endregion Attach / Detach / Set Location / Calculate Location

		#region Private Vars
		/// <summary>
		/// None recomputes the offset without touching any event hooks.
		/// </summary>
		enum SubscribeLocation
		{
			None,
			Register,
			Unregister
		};
        
        private Point TopLocation = new Point();
        private System.Drawing.Point locationCache;
        private System.Windows.Forms.Control control;
        private Infragistics.UltraChart.Core.SceneGraph scene;
        private Infragistics.UltraChart.Render.ChartRender render;
        private System.Windows.Forms.Control topLevel;

        // Store a list of the controls that we have hooked the ParentChanged event and
        // unhook in Dispose.
        // 
        ArrayList _ParentChangedHookedControls = new ArrayList();

        // Store a list of the controls that we have hooked the LocationChanged event and
        // unhook in handleParentChanged below.
        // 
        private ArrayList _LocationChangedHookedControls = new ArrayList();

        private ArrayList ParentChangedHookedControls
        {
            get
            {
                return this._ParentChangedHookedControls;
            }
        }

        private ArrayList LocationChangedHookedControls
        {
            get
            {
                return this._LocationChangedHookedControls;
            }
        }

        #endregion Private Vars

        #region IsMyParent methods

        /// <summary>
        /// True when parentControl is any ancestor of childControl, not counting childControl
        /// itself.
        /// </summary>
        private bool IsMyParent(Control childControl, Control parentControl)
        {
            bool reSult = false;

            Control parent = childControl.Parent;
            while (parent != null)
            {
                if (parent == parentControl)
                {
                    return true;
                }

                parent = parent.Parent;
            }

            return reSult;
        }

        /// <summary>
        /// The argument is ignored; this always tests whether the chart is an ancestor of the
        /// tooltip.
        /// </summary>
        private bool IsMyParent(Control parentControl)
        {
            return this.IsMyParent(this, control);
        }

        #endregion IsMyParent methods

        #region handleParentChanged, handleLocationChanged methods

        private void handleParentChanged(object sender, System.EventArgs e)
        {
            // If there is not TopLevelControl then compute the parent using GetHighestParent 
            // that gets the non-mdi parent.
            // 
            Control topLevelControl = this.control.TopLevelControl;
            if (null == topLevelControl)
                topLevelControl = this.GetHighestParent(this.control);

            // First unhook from the parent being unparented. We do this because in IsMyParent,
            // we check if the control is a parent of sender by checking the Parent property.
            // Since we really don't want this control hooking if it's no longer a parent of
            // the chart, let's unhook.
            // 
            Control senderControl = sender as Control;
            // A sender that no longer contains the tooltip and is not the top level stops being
            // watched for parent changes.
            if (null != senderControl && !this.IsMyParent(senderControl) && senderControl != topLevelControl )
            {
                // The senderControl is no longer a parent, so it doesn't need to be in the list,
                // and if we remove it from the list, we will only get this event again if this
                // tooltip is assigned to a different chart but the chart remains in the same location.
                senderControl.ParentChanged -= new EventHandler(this.handleParentChanged);
                if (ParentChangedHookedControls.Contains(sender))
                    ParentChangedHookedControls.Remove(sender);
            }

            // Unhook all the hooked location changed event handlers and clear the hooked list
            // so we can re-hook because we are re-calculating the TopLocation below.
            // 
            foreach (Control c2 in this.LocationChangedHookedControls)
                c2.LocationChanged -= new EventHandler(this.handleLocationChanged);
            this.LocationChangedHookedControls.Clear();

            // A change on the chart itself or on its ancestors re-runs Attach, which may pick a
            // new host; otherwise only the offset is recomputed.
            if (sender == this.control || this.IsMyParent(this.control, senderControl))
            {
                // The sender was the chart so just get a new attachement.
                this.Attach(this.control);
            } 
            else
            {
                // Directly re-calculate the TopLocation instead of doing the attachment process.
                // 
                this.TopLocation = this.calcLocations(this.control, SubscribeLocation.Register);
            }
        }

        private void handleLocationChanged(object sender, System.EventArgs e)
        {            
            // Directly re-calculate the TopLocation by calling 
            // calcLocations instead of doing the attachment process.
            // 
            this.TopLocation = this.calcLocations(this.control, SubscribeLocation.None);
        }

        #endregion handleParentChanged, handleLocationChanged methods

        /// <summary>
        /// Gets / sets the Scene graph
        /// </summary>
        public Infragistics.UltraChart.Core.SceneGraph Scene
        {
            get
            {
                return scene;
            }
            set
            {
                scene = value;
                // Repaints so the new scene shows; OnPaint draws nothing until both scene and
                // renderer are set.
                this.Invalidate();
            }
        }

        public Infragistics.UltraChart.Render.ChartRender Renderer
        {
            set
            {
                render = value;
            }
        }

        // This method is being called from topLevel_Paint.
        // 
        private void AddToControlsCollection(Control controlToAttachTo)
        {
            // If in the design mode then we don't need to add the tool tips to the controls
            // collection.
            // 
            if (null == this.topLevel)
                return;

            UltraChart chart = this.control as UltraChart;
            // In design mode the tooltip is never added to a host.
            if (null != chart && chart.IsDesignMode())
                return;

			// Suspend the layout of the top level control while adding the tooltip
			// to avoid invalidation problems.
			topLevel.SuspendLayout();

            // Check to see if the controls collection is readonly and if it's not then
            // add the tooltip to the controls collection.
            // 
            if (!topLevel.Controls.IsReadOnly)
            {
                topLevel.Controls.Add(this);

                // Index 0 puts the tooltip at the front of the z-order, over the chart.
                topLevel.Controls.SetChildIndex(this, 0);
            }

			// false skips an immediate layout; adding an overlay needs none.
			topLevel.ResumeLayout(false);
		}

		// Added to fix the painting problems when the topLevel is a maximized mdi child.
		// 
		private void topLevel_Paint(object sender, PaintEventArgs e)
		{
			Control control = sender as Control;
			if (null != control)
			{
				this.AddToControlsCollection(control);
				// Unhooked after the first paint so the tooltip is added only once.
				control.Paint -= new PaintEventHandler(this.topLevel_Paint);
			}
		}
	} // IGWinTooltip
} // namespace Infragistics.Win.UltraWinChart
