namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Drags a pane by its caption or sliding group header. A press makes the drag pending; moving
	/// the mouse past the system drag size starts it and draws the pane's outline at the cursor;
	/// releasing drops the pane there as a floating window (Dropping may cancel); Escape or losing
	/// focus cancels. Where the manager's drag style has indicators they are shown while dragging,
	/// and a pane released on one docks where it points.
	/// </summary>
	internal class DragManager
	{
		private DockablePaneBase dragPane;
		private DockablePaneBase previousActivePane;
		private DockControlBase dragControl;
		private Point startPoint;
		private Rectangle outline;
		private DockingIndicatorManager indicators;
		private bool refocus;
		private bool isDragPending;
		private bool isDragging;

		/// <summary>Raised before a dragged pane is dropped; cancel to keep it where it was.</summary>
		public event CancelEventHandler Dropping;

		/// <summary>Raised after a dragged pane was dropped.</summary>
		public event EventHandler Dropped;

		internal bool IsDragPending { get { return this.isDragPending; } }

		internal bool IsDragging { get { return this.isDragging; } }

		/// <summary>The pane being dragged.</summary>
		internal DockablePaneBase DragPane { get { return this.dragPane; } }

		/// <summary>The pane the drag started from.</summary>
		internal DockablePaneBase SourcePane { get { return this.dragPane; } }

		/// <summary>The active pane when the drag started.</summary>
		internal DockablePaneBase PreviousActivePane { get { return this.previousActivePane; } }

		/// <summary>Whether drag feedback uses layered windows; the outline is drawn on the screen instead.</summary>
		internal bool UseLayeredWindows { get { return false; } }

		/// <summary>Makes a drag of the pane under <paramref name="element"/> pending; true when it did.</summary>
		internal bool ProcessMouseDown(UIElement element, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || this.isDragPending || this.isDragging)
				return false;

			DockablePaneBase pane = element.GetContext(typeof(DockablePaneBase)) as DockablePaneBase;
			DockControlBase control = element.Control as DockControlBase;
			if (pane == null || control == null || pane.Manager == null)
				return false;
			if (pane.SettingsResolved.AllowDragging == DefaultableBoolean.False ||
				pane.SettingsResolved.AllowFloating == DefaultableBoolean.False)
				return false;

			this.dragPane = pane;
			this.previousActivePane = pane.Manager.ActivePane;
			this.startPoint = Control.MousePosition;
			this.isDragPending = true;

			if (!control.PotentialStartDrag(this))
			{
				this.Reset();
				return false;
			}

			this.dragControl = control;
			control.StartDrag();
			return true;
		}

		internal void MouseDown(MouseEventArgs e)
		{
		}

		internal void MouseMove(MouseEventArgs e)
		{
			Point point = Control.MousePosition;

			if (this.isDragPending)
			{
				Size drag = SystemInformation.DragSize;
				if (Math.Abs(point.X - this.startPoint.X) <= drag.Width / 2 &&
					Math.Abs(point.Y - this.startPoint.Y) <= drag.Height / 2)
					return;

				this.isDragPending = false;
				this.isDragging = true;

				if (this.dragPane.Manager.ShowDockingIndicators)
				{
					this.indicators = new DockingIndicatorManager(this.dragPane.Manager, this.dragPane);
					this.indicators.Show(point);
				}
			}

			if (!this.isDragging)
				return;

			this.EraseOutline();
			if (this.indicators != null)
				this.indicators.ProcessMouseMove(point);
			if (this.refocus)
			{
				this.refocus = false;
				this.dragControl.Focus();
			}
			Size size = this.dragPane.Size;
			if (size.Width <= 0 || size.Height <= 0)
				size = new Size(200, 150);
			this.outline = new Rectangle(point.X - 10, point.Y - 10, size.Width, size.Height);
			ControlPaint.DrawReversibleFrame(this.outline, Color.Gray, FrameStyle.Thick);
		}

		internal void MouseUp(MouseEventArgs e)
		{
			if (!this.isDragging)
			{
				this.CancelDrag();
				return;
			}

			this.EraseOutline();
			DockablePaneBase pane = this.dragPane;
			Rectangle rect = this.outline;
			DockingIndicatorManager indicators = this.indicators;
			DockTarget target = indicators != null ? indicators.DockTarget : DockTarget.None;
			this.EndDrag();

			CancelEventArgs dropping = new CancelEventArgs();
			if (this.Dropping != null)
				this.Dropping(this, dropping);
			if (dropping.Cancel)
				return;

			if (target != DockTarget.None)
				indicators.Dock(pane, target);
			else
				pane.Float(true, rect);

			if (this.Dropped != null)
				this.Dropped(this, EventArgs.Empty);
		}

		internal void KeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.CancelDrag();
				e.Handled = true;
			}
		}

		internal void KeyUp(KeyEventArgs e)
		{
		}

		internal void LostFocus(EventArgs e)
		{
			// An indicator window that takes the focus as it shows is part of the drag: the focus
			// goes back to the dragging control once it is shown.
			if (this.indicators != null && this.indicators.IsShowingForm)
			{
				this.refocus = true;
				return;
			}

			this.CancelDrag();
		}

		internal void Click()
		{
		}

		/// <summary>Ends a pending or running drag without dropping.</summary>
		internal void CancelDrag()
		{
			this.EraseOutline();
			this.EndDrag();
		}

		/// <summary>Ends a pending or running drag without dropping.</summary>
		internal void CancelDrag(bool focused)
		{
			this.CancelDrag();
		}

		private void EraseOutline()
		{
			if (!this.outline.IsEmpty)
				ControlPaint.DrawReversibleFrame(this.outline, Color.Gray, FrameStyle.Thick);
			this.outline = Rectangle.Empty;
		}

		private void EndDrag()
		{
			DockControlBase control = this.dragControl;
			if (this.indicators != null)
				this.indicators.Dispose();
			this.Reset();
			if (control != null && !control.IsDisposed)
				control.EndDrag();
		}

		private void Reset()
		{
			this.dragControl = null;
			this.indicators = null;
			this.refocus = false;
			this.dragPane = null;
			this.previousActivePane = null;
			this.isDragPending = false;
			this.isDragging = false;
		}
	}
}
