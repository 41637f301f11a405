/*
 * Lays out and resizes a docked window area. WindowDockingAreaUIElement puts an optional splitter
 * bar on the edge facing the workspace and gives the rest of its rectangle to one pane element.
 * WindowDockingAreaSplitterUIElement lets the user drag that bar. A drag first asks
 * GetAdjustmentRange how far the bar may move, within the free workspace, the pane's minimum and
 * maximum size and any fill area, then ApplyAdjustment changes the docked control's width or
 * height. Both classes reach the pane through the WindowDockingArea's DockAreaPane.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Its orientation is fixed at construction, and PositionSplitterBar makes a new instance
    /// whenever the required orientation changes.
    /// </summary>
    [ComVisibleAttribute(true)]
    public class WindowDockingAreaSplitterUIElement : PaneSplitterUIElementBase
    {
        /// <summary>
        /// verticalSplit is true for areas docked left or right, whose bar moves horizontally.
        /// </summary>
        public WindowDockingAreaSplitterUIElement(UIElement parent, bool verticalSplit) : base(parent, verticalSplit)
        {
        }
        /// <summary>
        /// Null when the hosting control is not a WindowDockingArea, and Pane below then returns
        /// null too.
        /// </summary>
        WindowDockingArea DockingAreaControl
        {
            get
            {
                return this.Control as WindowDockingArea;
            }
        }
        DockAreaPane Pane
        {
            get
            {
                WindowDockingArea area = this.DockingAreaControl;
                if (null != area)
                    return area.DockAreaPane;
                return null;
            }
        }
        /// <summary>
        /// Always a one-element array holding Pane, so that element can be null when the area has
        /// no pane.
        /// </summary>
        protected override DockablePaneBase[] Panes
        {
            get
            {
                DockablePaneBase[] paneArr = new DockablePaneBase[1];
                paneArr[0] = this.Pane;
                return paneArr;
            }
        }
        /// <summary>
        /// Picks the style role from the orientation fixed at construction.
        /// </summary>
        internal override Infragistics.Win.UltraWinDock.StyleUtils.SplitterRole Role
        {
            get
            {
                if (!this.IsVerticalSplitterBar)
                    return StyleUtils.SplitterRole.DockAreaSplitterHorz;
                return StyleUtils.SplitterRole.DockAreaSplitterVert;
            }
        }
        /// <summary>
        /// Starts from the base range and then narrows it. A disposed element or a missing pane
        /// keeps the base values. Limits to the left or up are negative deltas, those to the right
        /// or down positive.
        /// </summary>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            base.GetAdjustmentRange(point, out range);

            if (this.Disposed)
                return;

            DockAreaPane pane = this.Pane;
            if (pane == null)
                return;

            Control control = this.Control;

            // get the "workspace" --> this is the available space to move the pane
            Rectangle rect = this.UltraDockManager.InnerDockedControlsBounds;
            // A size component of 0 counts as no limit in that dimension, since each check below
            // needs a value above 0.
            Size paneMin = pane.MinimumSizeResolved;
            Size paneMax = pane.MaximumSizeResolved;

            // if there's a fill window, get it's size values
            DockAreaPane fillPane = this.UltraDockManager.FillPane;
            // These fill values stay empty unless a fill pane or a fill-docked host control is
            // found. canFillGrow follows the fill maximum width and canFillShrink the fill maximum
            // height.
            Size fillRoom = Size.Empty;
            Size fillMax = Size.Empty;
            bool canFillGrow = false;
            bool canFillShrink = false;
            Size fillMin = Size.Empty;
            Size fillSize = Size.Empty;
            bool canFillFillRect = false;

            if (fillPane != null)
            {
                fillMin = fillPane.MinimumSizeResolved;
                fillMax = fillPane.MaximumSizeResolved;
                fillSize = fillPane.DisplaySize;
                canFillFillRect = true;
            }
            else if (this.UltraDockManager.HostControl != null)
            {
                // With no fill pane, the first visible host control docked Fill takes its place;
                // the break ignores any later ones.
                Control.ControlCollection hostControls = this.UltraDockManager.HostControl.Controls;
                foreach (Control hostControl in hostControls)
                {
                    if (hostControl.Visible && hostControl.Dock == DockStyle.Fill)
                    {
                        canFillFillRect = true;
                        fillMin = hostControl.MinimumSize;
                        fillMax = hostControl.MaximumSize;
                        fillSize = hostControl.Size;
                        break;
                    }
                }
            }

            // if there is a fill pane, what is the effect of shrinking/growing the pane OTHER THAN enlarging/diminishing the workspace
            if (canFillFillRect)
            {
                // diminish the workspace by at least the minimum size of the fill pane
                switch(control.Dock)
                {
                    // Reserves the fill area's minimum height out of the workspace, so a growing
                    // top or bottom pane can't push the fill below it. Example: workspace 500 high
                    // with fill minimum 120 leaves 380.
                    case DockStyle.Top:
                    case DockStyle.Bottom:
                        // if this window is on top or bottom, then the fill panel
                        // can only shrink vertically
                        if (fillMin.Height > 0)
                            rect.Height -= fillMin.Height;
                        break;
                    // The same reservation in width for panes docked left or right.
                    case DockStyle.Left:
                    case DockStyle.Right:
                        // if this window is on left or right, then the fill panel
                        // can only shrink horizontally
                        if (fillMin.Width > 0)
                            rect.Width -= fillMin.Width;
                        break;
                    default:
                        break;
                }

                // fillRoom is how far the fill area may still grow: a fill maximum of 300 and a
                // current size of 260 give 40, and a fill at or over its maximum gives 0.
                if (fillMax.Width > 0)
                {
                    fillRoom.Width = Math.Max(0, fillMax.Width - fillSize.Width);
                    canFillGrow = true;
                }
                if (fillMax.Height > 0)
                {
                    fillRoom.Height = Math.Max(0, fillMax.Height - fillSize.Height);
                    canFillShrink = true;
                }
            }

            // Vertical bars use only width limits and horizontal bars only height limits. Docks on
            // the other sides leave the deltas as the base set them and only size the adjustment
            // bar.
            if (this.IsVerticalSplitterBar)
            {
                // horizontal movement is allowed
                range.leftRightAdjustmentBar.Width = this.RectInsideBorders.Width;

                // window is on the right and is resizing the workspace
                if (control.Dock == DockStyle.Right)
                {
                    // shrink the window to make sure it doesnt shrink the workspace to NOTHING
                    range.maxDeltaLeft = -rect.Width;
                    // Moving left grows a right-docked pane, so room to its maximum tightens the
                    // limit. Example: width 200, maximum 300 gives d = -100, raising -380 to -100.
                    // A pane already at or past its maximum gets 0, so it can't move left.
                    if (paneMax.Width > 0)
                    {
                        int d = -(paneMax.Width - pane.Size.Width);
                        if (d >= 0)
                            range.maxDeltaLeft = 0;
                        else if (d > range.maxDeltaLeft)
                            range.maxDeltaLeft = d;
                    }

                    // this works for sure
                    if (paneMin.Width > 0)
                    {
                        // Moving right shrinks the pane: width 200 with minimum 50 allows at most
                        // 150 pixels, and a pane at its minimum can't move right.
                        int d = pane.Size.Width - paneMin.Width;
                        if (d <= 0)
                            range.maxDeltaRight = 0;
                        else if (d < range.maxDeltaRight)
                            range.maxDeltaRight = d;
                    }

                    // if the fill area has a maximum width
                    if (canFillGrow)
                    {
                        // Shrinking the pane widens the fill area, so the move right also can't
                        // exceed the fill room.
                        range.maxDeltaRight = Math.Min(fillRoom.Width, range.maxDeltaRight);
                    }
                }
                else if (control.Dock == DockStyle.Left)
                {
                    // right is ok to grow, check left if it's a shrink
                    range.maxDeltaRight = rect.Width;
                    // Mirror of the right-docked case: moving right grows a left-docked pane, up
                    // to the remaining workspace width and then the room to its maximum.
                    if (paneMax.Width > 0)
                    {
                        int d = paneMax.Width - pane.Size.Width;
                        if (d <= 0)
                            range.maxDeltaRight = 0;
                        else if (d < range.maxDeltaRight)
                            range.maxDeltaRight = d;
                    }

                    // this works for sure
                    if (paneMin.Width > 0)
                    {
                        // Moving left shrinks it, but not below its minimum width.
                        int d = -(pane.Size.Width - paneMin.Width);
                        if (d >= 0)
                            range.maxDeltaLeft = 0;
                        else if (d > range.maxDeltaLeft)
                            range.maxDeltaLeft = d;
                    }

                    // if the fill area has a maximum width
                    if (canFillGrow)
                    {
                        // A shrink to the left widens the fill area, so it is held to
                        // fillRoom.Width, given as a negative delta.
                        range.maxDeltaLeft = Math.Max(-fillRoom.Width, range.maxDeltaLeft);
                    }
                }
            }
            else
            {
                range.upDownAdjustmentBar.Height = this.RectInsideBorders.Height;
                if (control.Dock == DockStyle.Bottom)
                {
                    // Bottom-docked: moving up grows the pane, limited first by workspace height
                    // and then by room to its maximum height.
                    range.maxDeltaUp = -rect.Height;
                    if (paneMax.Height > 0)
                    {
                        int d = -(paneMax.Height - pane.Size.Height);
                        if (d >= 0)
                            range.maxDeltaUp = 0;
                        else if (d > range.maxDeltaUp)
                            range.maxDeltaUp = d;
                    }
                    if (paneMin.Height > 0)
                    {
                        // Moving down shrinks the pane, but not below its minimum height.
                        int d = pane.Size.Height - paneMin.Height;
                        if (d <= 0)
                            range.maxDeltaDown = 0;
                        else if (d < range.maxDeltaDown)
                            range.maxDeltaDown = d;
                    }

                    // if the fill area has a maximum height
                    if (canFillShrink)
                    {
                        // Shrinking hands height to the fill area, so the downward move is capped
                        // by the fill room height.
                        range.maxDeltaDown = Math.Min(fillRoom.Height, range.maxDeltaDown);
                    }
                }
                else if (control.Dock == DockStyle.Top)
                {
                    // Top-docked: moving down grows the pane, up to the workspace height and then
                    // the room to its maximum.
                    range.maxDeltaDown = rect.Height;
                    if (paneMax.Height > 0)
                    {
                        int d = paneMax.Height - pane.Size.Height;
                        if (d <= 0)
                            range.maxDeltaDown = 0;
                        else if (d < range.maxDeltaDown)
                            range.maxDeltaDown = d;
                    }
                    if (paneMin.Height > 0)
                    {
                        // Moving up shrinks it, but not below its minimum height.
                        int d = -(pane.Size.Height - paneMin.Height);
                        if (d >= 0)
                            range.maxDeltaUp = 0;
                        else if (d > range.maxDeltaUp)
                            range.maxDeltaUp = d;
                    }

                    // if the fill area has a maximum height
                    if (canFillShrink)
                    {
                        // An upward shrink gives height to the fill area, so it is held to
                        // fillRoom.Height.
                        range.maxDeltaUp = Math.Max(-fillRoom.Height, range.maxDeltaUp);
                    }
                }
            }
        }

        /// <summary>
        /// Resizes the docked control by the drag delta, with the sign flipped for right and bottom
        /// docks. Example: a right-docked width of 200 with delta.X of -30 becomes 230.
        /// </summary>
        public override void ApplyAdjustment(Point delta)
        {
            DockablePaneBase pane = this.Pane;

            Control control = this.Control;
            if (control == null)
                return;

            // Nothing is resized when the pane has no manager.
            if (pane.Manager == null)
                return;

            // The parent's layout is suspended around the size change and resumed after it, so it
            // lays out again only once, with the new size.
            Control parent = Utilities.GetParent(this.Control);
            if (parent != null)
                parent.SuspendLayout();

            // A vertical bar changes nothing for docks other than left or right, and a horizontal
            // bar treats every dock other than Bottom like Top.
            if (this.IsVerticalSplitterBar)
            {
                if (control.Dock == DockStyle.Right)
                    control.Width -= delta.X;
                else if (control.Dock == DockStyle.Left)
                    control.Width += delta.X;
            }
            else if (control.Dock == DockStyle.Bottom)
                control.Height -= delta.Y;
            else
                control.Height += delta.Y;

            if (parent != null)
                parent.ResumeLayout();

            // Runs after layout resumes, so the manager sees the control at its new size before
            // the base class completes the adjustment.
            this.UltraDockManager.VerifyPaneControlElements(control);

            base.ApplyAdjustment(delta);
        }
        /// <summary>
        /// Raises the manager's DoubleClickSplitterBar event with the area's single pane, then runs
        /// the base handling. The event is skipped when there is no pane or manager.
        /// </summary>
        protected override void OnDoubleClick(bool adjustableArea)
        {
            DockAreaPane pane = this.Pane;
            if (pane != null && pane.Manager != null)
            {
                DockablePaneBase[] panes = new DockablePaneBase[1];
                panes[0] = pane;
                PanesEventArgs e = new PanesEventArgs(panes);

                pane.Manager.FireEvent(DockManagerEventIds.DoubleClickSplitterBar, e);
            }
            base.OnDoubleClick(adjustableArea);
        }
    }

    /// <summary>
    /// Element for the whole docking-area control; its children are at most one splitter bar and
    /// one pane element.
    /// </summary>
    [ComVisibleAttribute(true)]
    public class WindowDockingAreaUIElement : ControlUIElementBase
    {
        public WindowDockingAreaUIElement(WindowDockingArea control, UltraDockManager dockManager) : base(control, dockManager)
        {
        }
        /// <summary>
        /// Casts the owning control directly, so this element has to belong to a WindowDockingArea.
        /// </summary>
        public DockAreaPane DockAreaPane
        {
            get
            {
                return ((WindowDockingArea)this.Control).DockAreaPane;
            }
        }
        internal void Initialize(DockAreaPane context)
        {
            this.PrimaryContext = context;
        }
        protected override void PositionChildElements()
        {
            // The old children are set aside and the collection reset, so each pass adds its
            // children anew while ExtractExistingElement can still reuse the earlier splitter and
            // pane elements.
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            // With no pane the element is left without children.
            DockAreaPane pane = this.DockAreaPane;
            if (pane == null)
                return;

            // the element has not been positioned yet
            if (this.Rect == Rectangle.Empty && this.Control.Size != Size.Empty)
                return;

            if (pane != null && pane.Manager != null)
            {
                Rectangle workRect = this.RectInsideBorders;

                // The splitter goes first because it cuts its strip off workRect by reference, and
                // the pane element gets only what is left.
                if (pane.Manager.IsSplitterBarRequired(pane))
                    this.PositionSplitterBar(ref workRect, pane, oldElements);

                // When no room is left for the pane, as with a 4-pixel area taken up by a 4-pixel
                // splitter, its controls are hidden.
                if (!this.PositionPaneElement(workRect, pane, oldElements))
                    pane.HideControls();
            }
        }
        private bool PositionPaneElement(Rectangle workRect, DockAreaPane pane, UIElementsCollection oldElements)
        {
            // False for an empty or negative rectangle or a null pane; the caller answers by
            // hiding the pane's controls.
            if (workRect.Width <= 0 || workRect.Height <= 0 || pane == null)
                return false;

            // An old PaneUIElement is reused if one is found, so the same element object survives
            // across layout passes.
            PaneUIElement paneElement = UIElement.ExtractExistingElement(oldElements, typeof(PaneUIElement), true) as PaneUIElement;
            if (paneElement == null)
                paneElement = new PaneUIElement(this);

            paneElement.Initialize(pane);
            paneElement.Rect = workRect;
            this.ChildElements.Add(paneElement);
            return true;
        }
        private void PositionSplitterBar(ref Rectangle workRect, DockAreaPane pane, UIElementsCollection oldElements)
        {
            // A width of 0 means no bar, and workRect keeps its full size.
            int splitterWidth = pane.Manager.SplitterBarWidth;
            if (splitterWidth == 0)
                return;

            // Left and right areas get a vertical bar; top, bottom and any other location get a
            // horizontal one.
            bool verticalSplit = pane.DockedLocation == DockedLocation.DockedLeft ||
                pane.DockedLocation == DockedLocation.DockedRight;

            // An old splitter is reused only when its orientation matches, because orientation
            // can't change after it is built.
            WindowDockingAreaSplitterUIElement splitter = UIElement.ExtractExistingElement(oldElements, typeof(WindowDockingAreaSplitterUIElement), true) as WindowDockingAreaSplitterUIElement;
            if (splitter == null || splitter.IsVerticalSplitterBar != verticalSplit)
                splitter = new WindowDockingAreaSplitterUIElement(this, verticalSplit);

            // Starts square, and each case below stretches it along the area's edge.
            Size splitterSize = new Size(splitterWidth, splitterWidth);
            Point splitterLocation;

            switch (pane.DockedLocation)
            {
                // Example: workRect (0,0,200,400) with width 4 puts the bar at (196,0), 4 by 400,
                // and leaves the pane 196 wide from x 0.
                case DockedLocation.DockedLeft:
                    // splitter on the right edge
                    splitterLocation = new Point(workRect.Right - splitterWidth, workRect.Y);
                    splitterSize.Height = workRect.Height;
                    workRect.Width -= splitterWidth;
                    break;
                // For the same example the bar sits at (0,0) and the pane starts at x 4, 196 wide.
                case DockedLocation.DockedRight:
                    // splitter on the left edge
                    splitterLocation = workRect.Location;
                    splitterSize.Height = workRect.Height;
                    workRect.Width -= splitterWidth;
                    workRect.X += splitterWidth;
                    break;
                // The bar takes the top strip, and the pane moves down by the splitter width.
                case DockedLocation.DockedBottom:
                    // splitter on the top edge
                    splitterLocation = workRect.Location;
                    splitterSize.Width = workRect.Width;
                    workRect.Height -= splitterWidth;
                    workRect.Y += splitterWidth;
                    break;
                // Top docking and any other location put the bar along the bottom strip.
                default:
                    // splitter on the bottom edge
                    splitterLocation = new Point(workRect.X, workRect.Bottom - splitterWidth);
                    splitterSize.Width = workRect.Width;
                    workRect.Height -= splitterWidth;
                    break;
            }

            splitter.Rect = new Rectangle(splitterLocation, splitterSize);
            this.ChildElements.Add(splitter);
        }
    }
}
