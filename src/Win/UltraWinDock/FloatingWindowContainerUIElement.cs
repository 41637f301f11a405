using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{  
	/// <summary>
	/// Represents an embedded control element
	/// </summary>
	[ComVisibleAttribute(true)]
	public class FloatingWindowContainerUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Constructor for FloatingWindowContainerUIElement
		/// </summary>
		/// <param name="floatingWindow">FloatingWindow embedded in this element</param>
		/// <param name="manager">Ultrawindock object</param>
		public FloatingWindowContainerUIElement( FloatingWindowContainer floatingWindow, UltraDockManager manager ) : base( floatingWindow, manager )
		{
		}

        /// <summary>
		/// returns the dockareapane which the element is embedded in
		/// </summary>
		public Infragistics.Win.UltraWinDock.DockAreaPane DockAreaPane { get { return ((Infragistics.Win.UltraWinDock.FloatingWindowContainer)this.Control).DockAreaPane; } }

		/// <summary>
		/// Returns whether the element is adjustable
		/// </summary>
		public override bool Adjustable 
		{ 
			// Resizing is allowed only when the resolved AllowResize is exactly True; Default
			// counts as not adjustable.
			get 
			{ 
				Infragistics.Win.UltraWinDock.DockAreaPane dap = this.DockAreaPane;
				return null != dap && dap.SettingsResolved.AllowResize == DefaultableBoolean.True; 
			}
		}

		/// <summary>
		/// Returns the element's rectangle. overridden
		/// </summary>
		public override Rectangle RectInsideBorders		{ get { return this.Control.DisplayRectangle; }		}

		#region ResizingMembers
		/// <summary>
		/// Created on first use and then reused for every resize of this element's form.
		/// </summary>
		private FormResizeData resizeData;

		private FormResizeData ResizeData
		{
			get
			{
				if (resizeData == null)
				{
					// The cast throws if the control is not a Form; FormResizeData also rejects a
					// null form.
					resizeData = new FormResizeData((System.Windows.Forms.Form)Control);
				}
				return resizeData;
			}
		}
		#endregion

		#region UIRoleMembers
		/// <summary>
		/// Overriden. Returns the element's border style.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Raised;
			}
		}
		#endregion
        
		#region AdjustableMethods

		private BorderEdge GetAdjustableAreaFromPoint(Point pt)
		{
			// When the pane cannot be resized, no edge is reported at all, so no resize cursor is
			// shown and no drag can start.
			if (!this.Adjustable)
				return BorderEdge.None;

			// get the frame border size
			Size borderSize = SystemInformation.FrameBorderSize;
			// The point and Rect must use the same coordinates; callers pass control-client
			// points.
			Rectangle rect = Rect;

			// get top/bottom
			bool top = pt.Y <= rect.Y + borderSize.Height;
			bool bottom = pt.Y >= rect.Bottom - borderSize.Height;

			// get left/right
			bool left = pt.X <= rect.X + borderSize.Width;
			// The right-hand test uses the frame height instead of its width; on frames where the
			// two differ, the hit strip on the right will not be the same width as on the left.
			bool right = pt.X >= rect.Right - borderSize.Height;

			// We need some easier way to resize the left or right edges so
			// get the caption buttons size and see if we're over the button
			// also
			if ((bottom || top) && (!left && !right))
			{
				// On a top or bottom edge, the corner zone is widened by a caption button's width.
				// For example, with a 4 px frame and an 18 px button, the point is taken as a
				// corner when it lies within 22 px of either side.
				Size size = SystemInformation.ToolWindowCaptionButtonSize;
				left = pt.X <= rect.X + borderSize.Width + size.Width;
				right = pt.X >= rect.Right - borderSize.Height - size.Width;
			}
			else if ((left || right) && (!top && !bottom))
			{
				// The same widening applies vertically to points found on the left or right edges.
				Size size = SystemInformation.ToolWindowCaptionButtonSize;
				top = pt.Y <= rect.Y + borderSize.Height + size.Height;
				bottom = pt.Y >= rect.Bottom - borderSize.Height - size.Height;
			}


			// Top and bottom are tested before left and right, so a point that meets two edges is
			// reported as the corner they form.
			if (top)
			{
				if (left)
					return BorderEdge.TopLeft;
				else if (right)
					return BorderEdge.TopRight;
				return BorderEdge.Top;
			}
			else if (bottom)
			{
				if (left)
					return BorderEdge.BottomLeft;
				else if (right)
					return BorderEdge.BottomRight;
				return BorderEdge.Bottom;
			}
			else if (left)
				return BorderEdge.Left;
			else if (right)
				return BorderEdge.Right;
			return BorderEdge.None;
		}

		/// <summary>
		/// Retrieves the cursor to use for the point.
		/// </summary>
		/// <param name="point">Point in Control client coords</param>
		public override System.Windows.Forms.Cursor GetAdjustableCursor(Point point)
		{
			// This check repeats the one inside GetAdjustableAreaFromPoint, but returning early
			// skips reading the system metrics.
			if (!this.Adjustable) 
				return null;

			BorderEdge edge = GetAdjustableAreaFromPoint(point);
			switch(edge)
			{
				case BorderEdge.None:
					return null;
				case BorderEdge.Top:
				case BorderEdge.Bottom:
					return Cursors.SizeNS;
				case BorderEdge.Left:
				case BorderEdge.Right:
					return Cursors.SizeWE;
				case BorderEdge.TopLeft:
				case BorderEdge.BottomRight:
					return Cursors.SizeNWSE;
				case BorderEdge.TopRight:
				case BorderEdge.BottomLeft:
					return Cursors.SizeNESW;
			}
			return null;
		}


		/// <summary>
		/// Verfies point is in the adjustable area. implemente
		/// </summary>
		/// <param name="point">point to test</param>
		public override bool PointInAdjustableArea(Point point)
		{
			if (!Adjustable)
				return false;

			// Any edge other than None counts as adjustable, corners included.
			return GetAdjustableAreaFromPoint(point) != BorderEdge.None;			
		}

		#endregion
				
		#region DrawMethods

		/// <summary>
		/// Overridden. Draws the element's borders.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams that is passed in that contains drawing related info.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			base.DrawBorders(ref drawParams);
		}

		/// <summary>
		/// Returns the widths of each border based on the specified border style.
		/// </summary>
		/// <param name="style">Style to return border widths for.</param>
		/// <param name="sides">Specifies the sides of borders to return. 
		/// If a visible element was passed in this is not used.</param>
		/// <returns>UIElementBorderWidths containing the widths of the borders based on the border style and sides that were passed in or based from the visible element.</returns>
		public override UIElementBorderWidths GetBorderWidths(Infragistics.Win.UIElementBorderStyle style, System.Windows.Forms.Border3DSide sides)
		{
			// The border widths come only from the system frame size; the style and sides
			// arguments are ignored.
			UIElementBorderWidths widths = new UIElementBorderWidths();
			Size size = SystemInformation.FrameBorderSize;
			widths.Left = widths.Right = size.Width;
			widths.Bottom = widths.Top = size.Height;
			return widths;
		}

		/// <summary>
		/// Initialize appearance object.
		/// </summary>
		/// <param name="appearance">Structure appearance object to initialize with current state</param>
		/// <param name="requestedProps">Current requested properties. This method 
		/// must remove all the properties that it resolves from the requestedProps 
		/// to prevent the other elements from wastefully looking for them.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Only a border colour that was requested and not already set is filled in, so an
			// explicitly set BorderColor always takes priority.
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
			{
				if (Control.Focused)
					appearance.BorderColor = SystemColors.ActiveBorder;
				else
					appearance.BorderColor = SystemColors.InactiveBorder;

				// The flag is cleared so that base and parent elements do not resolve the border
				// colour again.
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion

		#region EventMembers

		/// <summary>
		/// Overridden. Called when the mouse has moved.
		/// </summary>
		/// <param name="e">Mouse event parameter that specifies which button was pressed.</param>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// While the control is disposing, moves are passed to the base class but not sent to
			// the resize logic.
			if (this.Control != null && !this.Control.IsDisposed && !this.Control.Disposing)
			{
				// A resize is only in progress after OnMouseDown has captured the mouse for this
				// element.
				if (HasCapture)
				{
					// Send the mouse update notification
					ResizeData.ProcessMouseMove(Control.PointToScreen(new Point(e.X, e.Y)));
				}
			}	
			base.OnMouseMove (e);
		}


		/// <summary>
		/// Overridden. Called when the mouse button goes up.
		/// </summary>
		/// <param name="e">Mouse event parameter that specifies which button was released.</param>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// With the control disposed, the point cannot be converted to screen coordinates, so
			// the resize is cancelled and the original bounds are put back.
			if (this.Control == null || this.Control.IsDisposed || this.Control.Disposing)
				ResizeData.EndResize(Point.Empty, true);
			else
				ResizeData.EndResize(Control.PointToScreen(new Point(e.X, e.Y)), false);

			return base.OnMouseUp (e);
		}

		/// <summary>
		/// Called when mouse capture is aborted due to some other window calling Control.Capture.
		/// This method was added so elements could detect when this happens.
		/// </summary>
		protected override void OnCaptureAborted()
		{	
			// Losing the mouse capture counts as a cancel, which restores the bounds the form had
			// when the drag began.
			ResizeData.EndResize(Point.Empty, true);
			base.OnCaptureAborted ();
		}

		/// <summary>
		/// Overridden. Called when mouse button goes down.
		/// </summary>
		/// <param name="e">Mouse event parameter that specifies which button was pressed.</param>
		/// <param name="adjustableArea">Indicates if the mouse was in an adjustable area when the button was pressed.</param>
		/// <param name="captureMouseForElement">Element to capture the mouse for. Generally this is the element passed in or a parent element.</param>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Only a left-button press inside the adjustable area can start a resize; anything
			// else is handled by the base class.
			if (!adjustableArea || (e.Button & MouseButtons.Left) != MouseButtons.Left)
				return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

			if (this.Control == null || this.Control.IsDisposed || this.Control.Disposing)
				return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

			Point pt = new Point(e.X, e.Y);
			BorderEdge edge = GetAdjustableAreaFromPoint(pt);
			Infragistics.Win.UltraWinDock.DockAreaPane dap = this.DockAreaPane;
			// A missing pane, or AllowResize set to False, is passed to the base class; Adjustable
			// has already ruled out Default.
			if (dap == null || dap.SettingsResolved.AllowResize == DefaultableBoolean.False)
				return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

			Size minSize = dap.MinimumSizeResolved;
			Size maxSize = dap.MaximumSizeResolved;

			// The pane's min and max sizes apply to the client area, while the form's bounds
			// include its non-client frame. For example, with a 200 px minimum width and 8 px of
			// frame, the form may be no narrower than 208 px.
			Size nonClientSize = Control.Size - (Size)Control.DisplayRectangle.Size;
			// A value of zero or less means no limit, so the frame is not added to it.
			if (minSize.Width > 0)
				minSize.Width += nonClientSize.Width;
			if (minSize.Height > 0)
				minSize.Height += nonClientSize.Height;
			// With no maximum set, the system's largest trackable window size is used as the cap.
			if (maxSize.Width > 0)
				maxSize.Width += nonClientSize.Width;
			else
				maxSize.Width = SystemInformation.MaxWindowTrackSize.Width;

			if (maxSize.Height > 0)
				maxSize.Height += nonClientSize.Height;
			else
				maxSize.Height = SystemInformation.MaxWindowTrackSize.Height;

			// Checking the active pane before the drag begins lets activation settle before the
			// form is resized.
			dap.Manager.NotifyPossibleActivePaneChange();
			
			// call update to make sure nothing is in the process of
			// updating itself
			Control.Update();

			// start resizing
			if (ResizeData.StartResize(Control.PointToScreen(pt), 
				edge, minSize, maxSize))
			{
				// capture the mouse and stop processing
				captureMouseForElement = this;
				// Returning true with captureMouseForElement set makes later moves and the
				// mouse-up come to this element.
				return true;
			}
			
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion

		#region Drawing
		/// <summary>
		/// Overridden. 
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{		
			// The cast assumes this element always wraps a FloatingWindowContainer, as the
			// constructor requires.
			FloatingWindowContainer floatingWindow = (FloatingWindowContainer)this.Control;
			bool active = floatingWindow.DockAreaPane != null && floatingWindow.DockAreaPane.IsActive;

			Rectangle rect = Rect;

			// draw the frame outline
			UIElementBorderWidths widths = this.GetBorderWidths(this.BorderStyle, Border3DSide.All);
			// Each frame part is drawn in a strip as wide as the matching value from
			// GetBorderWidths, so the drawing lines up with the border hit-testing.
			rect.Width = widths.Left;
			// If themed drawing fails for the first part, false is returned so the caller can fall
			// back; the later parts are not checked.
			if (!XPThemes.Window.DrawWindowFrame(
				true, 
				ThemedWindow.FramePart.Left, 
				active, 
				ref drawParams, 
				rect, 
				drawParams.InvalidRect)) 
				return false;

			rect = Rect;
			rect.X = rect.Right - widths.Right;
			rect.Width = widths.Right;

			XPThemes.Window.DrawWindowFrame(
				true, 
				ThemedWindow.FramePart.Right, 
				active, 
				ref drawParams, 
				rect, 
				drawParams.InvalidRect);

			rect = Rect;
			rect.Y = rect.Bottom - widths.Bottom;
			rect.Height = widths.Bottom;
			XPThemes.Window.DrawWindowFrame(
				true, 
				ThemedWindow.FramePart.Bottom, 
				active, 
				ref drawParams, 
				rect, 
				drawParams.InvalidRect);

			rect = Rect;
			// The caption takes up only the top border strip.
			rect.Height = widths.Top;

			// draw the caption with the active/inactive state appropriately
			ThemedWindow.WindowEnabledState state;
			// Disabled is checked first, so a disabled window is drawn as disabled even when its
			// pane is active.
			if (!Enabled)
				state = ThemedWindow.WindowEnabledState.Disabled;
			else if (active)
				state = ThemedWindow.WindowEnabledState.Active;
			else
				state = ThemedWindow.WindowEnabledState.Inactive;
			
			XPThemes.Window.DrawWindowCaption(
				true,
				ThemedWindow.WindowState.Normal,
				state,
				ref drawParams,
				rect,
				drawParams.InvalidRect);

			// Returning true tells the caller the theme has drawn the borders.
			return true;
		}
		#endregion
	}

	#region FormResizeData

	/// <summary>
	/// Encapuslates the resizing code
	/// </summary>
	internal class FormResizeData
	{
		// Original size of form/element
		private Rectangle rectOriginalRect = Rectangle.Empty;

		/// <summary>
		/// The edge is fixed at the start of a drag and decides which sides of the rectangle move.
		/// </summary>
		private BorderEdge edge;

		/// <summary>
		/// lastPoint is the pointer position after clamping, so the next delta is measured from
		/// where the frame actually stopped, not from where the mouse really was.
		/// </summary>
		private Point lastPoint = Point.Empty;
		private Point previousPoint = Point.Empty;
		private Rectangle lastRect = Rectangle.Empty;

		/// <summary>
		/// These defaults apply only until StartResize overwrites them with the values given for
		/// the drag.
		/// </summary>
		private bool resizeWhileDragging = SystemInformation.DragFullWindows;
		private Size minSize = SystemInformation.MinWindowTrackSize;
		private Size maxSize = SystemInformation.MaxWindowTrackSize;

		private Form frm;
		private bool resizeInProgress = false;

		/// <summary>
		/// Only one bounds update is queued at a time; mouse moves that arrive while it is still
		/// pending are not sent to the form.
		/// </summary>
		private IAsyncResult lastAsyncResult;

		internal FormResizeData(Form frm)
		{
			if (frm == null)
				throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_30"));
			this.frm = frm;
		}

		private void DrawReversibleFrame(Rectangle oldRect, Rectangle newRect)
		{
			// if we're doing a full window drag, skip it
			if (this.resizeWhileDragging)
				return;

			// With an empty old rectangle, the native call only draws the new one; with an empty
			// new rectangle, it only erases the old one.
			NativeWindowMethods.DrawReversibleFrame(newRect, NativeWindowMethods.DrawReversibleFrameFlags.Dotted, oldRect);
		}

		private Rectangle CalculateNewRect(System.Drawing.Point pt)
		{
			// if the last point was the same as this point, then don't recalculate
			if (this.previousPoint == pt)
			{
				// When the same point arrives twice in a row, the cached rectangle is returned and
				// the history is moved back one step.
				this.previousPoint = this.lastPoint;
				return this.lastRect;
			}

			// calculate a new width/height
			int deltax = pt.X - this.lastPoint.X;
			int deltay = pt.Y - this.lastPoint.Y;

			// get the original location
			Rectangle rect = lastRect;

			// These flags record which side is being dragged, so that clamping can move the point
			// the right way.
			bool bottomWindow = false;
			bool rightWindow = false;
			
			// if the delta is 0, just return the same point
			if (deltax == 0 && deltay == 0)
				return lastRect;

			// ok, now adjust our rectangle x, y, top and left by
			// the specific resizing. Also keep track if we're 
			// resizing a horizontal or vertical coord. this is for 
			// when we do the minimum size calculations.
			switch (this.edge)
			{
				case BorderEdge.TopLeft:
				case BorderEdge.Top:
				case BorderEdge.TopRight:
					// When dragging the top edge, the bottom stays fixed. For example, moving it
					// 10 px down gives Y+10 and Height-10.
					rect.Y += deltay;
					rect.Height -= deltay;
					break;
				case BorderEdge.BottomLeft:
				case BorderEdge.Bottom:
				case BorderEdge.BottomRight:
					bottomWindow = true;
					rect.Height += deltay;
					break;
			}

			switch (this.edge)
			{
				case BorderEdge.TopLeft:
				case BorderEdge.Left:
				case BorderEdge.BottomLeft:
					rect.X += deltax;
					rect.Width -= deltax;
					break;
				case BorderEdge.TopRight:
				case BorderEdge.Right:
				case BorderEdge.BottomRight:
					rightWindow = true;
					rect.Width += deltax;
					break;
			}


			// now we need to check our min and max sizes. since the form
			// may have min/max sizes as well as the min and max may be contained
			// in the dap, we need to check those too. by precalculating the width/
			// height of the nonclient area, we have the true min/max size
			Size min = minSize;
			Size max = maxSize;

			// The form's own MinimumSize and MaximumSize narrow the limits further; a form maximum
			// of zero means it has no limit.
			if (min.Width < frm.MinimumSize.Width)
				min.Width = frm.MinimumSize.Width;
			if (min.Height < frm.MinimumSize.Height)
				min.Height = frm.MinimumSize.Height;

			// if our max track size is greater than the frams max,
			// set it to the min. 0 means no desired max.
			if (max.Height > frm.MaximumSize.Height && frm.MaximumSize.Height > 0)
				max.Height = frm.MaximumSize.Height;
			if (max.Width > frm.MaximumSize.Width && frm.MaximumSize.Width > 0)
				max.Width = frm.MaximumSize.Width;

			// if our max is invalid, make sure its the min, the min always has
			// to be smaller or equal to the max
			if (max.Width < min.Width && max.Height > 0)
				max.Width = min.Width;  
			// The minimum always wins over the maximum. The width check above tests max.Height
			// rather than max.Width.
			if (max.Height < min.Height && max.Height > 0)
				max.Height = min.Height;


			// make sure our rect is big enough
			if (rect.Height < min.Height)
			{
				// For a top or left drag, the far edge stays put: the origin is moved back by the
				// shortfall, and the pointer is pulled back by the same amount so later deltas
				// stay in step. For example, with a 150 px minimum, a height of 140 makes Y move
				// up 10 px.
				if (bottomWindow)
					pt.Y += (min.Height - rect.Height);
				else
				{
					pt.Y -= (min.Height - rect.Height);
					rect.Y -= (min.Height - rect.Height);
				}
				rect.Height = min.Height;
			}
			else if (rect.Height > max.Height && max.Height > 0)
			{
				if (bottomWindow)
					pt.Y += (max.Height - rect.Height);
				else
				{
					pt.Y -= (max.Height - rect.Height);
					rect.Y -= (max.Height - rect.Height);
				}
				rect.Height = max.Height;
			}

			if (rect.Width < min.Width)
			{
				if (rightWindow)
					pt.X += (min.Width - rect.Width);
				else
				{
					pt.X -= (min.Width - rect.Width);
					rect.X -= (min.Width - rect.Width);
				}
				rect.Width = min.Width;
			}
			else if (rect.Width > max.Width && max.Width > 0)
			{
				if (rightWindow)
					pt.X += (max.Width - rect.Width);
				else
				{
					pt.X -= (max.Width - rect.Width);
					rect.X -= (max.Width - rect.Width);
				}
				rect.Width = max.Width;
			}
			
			// set the previous point and return the new rect
			this.previousPoint = this.lastPoint;
			// The clamped point, rather than the raw one, is stored.
			this.lastPoint = pt;
			return rect;
		}

		/// <summary>
		/// Starting a new resize while one is running first cancels the old one and restores its
		/// original bounds.
		/// </summary>
		internal bool StartResize(Point pt, BorderEdge edge, Size minSize, Size maxSize)
		{
			// if we're trying to start a resize while a resize is in progress
			// then just end it
			if (this.resizeInProgress)
				EndResize(pt, true);

			// check if the element returned a valid edge
			if (edge == BorderEdge.None)
				return false;

			// Returning false for BorderEdge.None leaves resizeInProgress unchanged, so no drag is
			// started.
			resizeInProgress = true;
			this.edge = edge;
			
			// initialize the initial width/height and
			// 
			this.rectOriginalRect = 
				lastRect =
				this.frm.Bounds;
			
			// initialize the last/previous point. 
			// add a check here for previous and last point
			lastPoint = 
				previousPoint = 
				pt;

			this.maxSize = maxSize;
			this.minSize = minSize;

			// The full-window-drag setting is read again at each start, so a change in the system
			// setting affects the next drag.
			resizeWhileDragging = SystemInformation.DragFullWindows;

			// In outline mode, the first dotted frame is drawn around the form's starting bounds.
			DrawReversibleFrame(Rectangle.Empty, this.rectOriginalRect);
			return true;
		}

		/// <summary>
		/// Called when the mouse is updated.
		/// </summary>
		/// <param name="pt">The screen point relative to the upper-left corner of the screen.</param>
		internal void ProcessMouseMove(System.Drawing.Point pt)
		{
			// if we're not doing a resize, then don't do anything
			if (!resizeInProgress)
				return;

			// In full-drag mode the frame drawing is skipped, and lastRect is used for the queued
			// bounds update.
			Rectangle rect = CalculateNewRect(pt);
       
			// minor optimization, only draw the reversable if it changes
			DrawReversibleFrame(lastRect, rect);
    	
			// set the last rect
			lastRect = rect;

			// if we're dragging full windows, update the form
			if (resizeWhileDragging)
			{
				// While the previous update is still pending, this move is dropped from the form;
				// lastRect already holds the newest rectangle, so the next update uses it.
				if ((this.lastAsyncResult != null) && 
					(!this.lastAsyncResult.IsCompleted))
				{
					return;
				}
				// BeginInvoke queues the bounds change on the form's message loop instead of
				// applying it inside the mouse handler.
				this.lastAsyncResult = this.frm.BeginInvoke(new MethodInvoker(this.UpdateBounds));
			}
		}

		private void UpdateBounds()
		{
			// A queued update that arrives after EndResize does nothing, so it cannot overwrite
			// the final or restored bounds.
			if (frm == null || !resizeInProgress)
				return;

			frm.Bounds = lastRect;
			frm.Update();
			// DoEvents runs pending messages here, so other queued input can be handled while this
			// call is still on the stack.
			System.Windows.Forms.Application.DoEvents();
		}

		internal void EndResize(System.Drawing.Point pt, bool canceled)
		{
			// Calling this more than once is harmless; only the first call after StartResize does
			// anything.
			if (!resizeInProgress)
				return;

			// erase the last frame
			DrawReversibleFrame(lastRect, Rectangle.Empty);

			// we are no longer sizing
			resizeInProgress = false;

			// if were canceling because of some reason, reset to the original
			if (canceled)
			{
				// A cancel restores the bounds from when the drag began and ignores the given
				// point, which may be Point.Empty.
				frm.Bounds = rectOriginalRect;
				frm.Update();
				return;
			}

			// set the width to the last point
			Rectangle rect = CalculateNewRect(pt);      		
			// The final rectangle goes through the same clamping as the drag, so the limits hold
			// on release too.
			frm.Bounds = rect;
			frm.Update();
		}

		[System.Diagnostics.Conditional("OUTPUT_RESIZE_DATA")]
			private void Output(string message, params object[] variables)
		{
		}
	}
	#endregion
}
