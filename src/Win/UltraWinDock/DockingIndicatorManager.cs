namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	// The docking indicators shown while a pane is dragged, written from their users
	// (DockingIndicatorForm.cs, DockingIndicatorImageCache.cs, DragManager.cs).

	/// <summary>Where an indicator window stands: at an edge of the host control, or over the pane under the pointer.</summary>
	internal enum DockingIndicatorPosition
	{
		Left,
		Top,
		Right,
		Bottom,
		Center,
	}

	/// <summary>A part of an indicator with its own image: an arrow, or the middle of the center indicator.</summary>
	internal enum DockingIndicatorPortion
	{
		Left,
		Top,
		Right,
		Bottom,
		Center,
	}

	/// <summary>Where a pane dropped on an indicator goes.</summary>
	internal enum DockTarget
	{
		None,

		// Docked on that edge of the host control.
		DockLeft,
		DockTop,
		DockRight,
		DockBottom,

		// Beside the pane under the pointer, or a tab in its group.
		PaneLeft,
		PaneTop,
		PaneRight,
		PaneBottom,
		PaneCenter,
	}

	/// <summary>Creates the image of an indicator portion in its hot (active) or normal state.</summary>
	internal delegate Bitmap CreateImageCallback(DockingIndicatorPortion portion, bool isActive);

	/// <summary>
	/// Shows the indicator windows of a drag: one at each edge of the host control, and the center
	/// one over the pane under the pointer. Tells which dock target the pointer is on, and docks
	/// the dragged pane there when it is dropped.
	/// </summary>
	internal class DockingIndicatorManager : IDisposable
	{
		private UltraDockManager dockManager;
		private DockablePaneBase dragPane;
		private DockableControlPane targetPane;
		private Point currentMousePosition;
		private bool isShowingForm;
		private DockingIndicatorFormUntrusted[] forms;
		private DockingIndicatorFormUntrusted centerForm;

		internal DockingIndicatorManager(UltraDockManager dockManager, DockablePaneBase dragPane)
		{
			this.dockManager = dockManager;
			this.dragPane = dragPane;
		}

		internal UltraDockManager DockManager { get { return this.dockManager; } }

		/// <summary>The pointer's last position on the screen.</summary>
		internal Point CurrentMousePosition { get { return this.currentMousePosition; } }

		/// <summary>The target of the indicator under the pointer; None when it is on none.</summary>
		internal DockTarget DockTarget
		{
			get
			{
				if (this.forms != null)
				{
					foreach (DockingIndicatorFormUntrusted form in this.forms)
					{
						DockTarget target = form.DockTarget;
						if (target != DockTarget.None)
							return target;
					}
				}

				return DockTarget.None;
			}
		}

		/// <summary>Shows the edge indicators around the host control.</summary>
		internal void Show(Point mousePosition)
		{
			Control host = this.dockManager.HostControl;
			if (host == null || this.forms != null)
				return;

			this.currentMousePosition = mousePosition;
			Rectangle area = host.RectangleToScreen(host.ClientRectangle);
			Form owner = host.FindForm();

			this.forms = new DockingIndicatorFormUntrusted[5];
			for (int i = 0; i < this.forms.Length; i++)
			{
				DockingIndicatorPosition position = (DockingIndicatorPosition)i;
				DockingIndicatorFormUntrusted form = UltraDockManager.AreLayeredWindowsSupported
					? new DockingIndicatorForm(this, position, this.centerForm)
					: new DockingIndicatorFormUntrusted(this, position, this.centerForm);
				form.Owner = owner;
				this.forms[i] = form;

				if (position == DockingIndicatorPosition.Center)
				{
					this.centerForm = form;
					continue;
				}

				Size size = form.Size;
				int x = area.Left + (area.Width - size.Width) / 2;
				int y = area.Top + (area.Height - size.Height) / 2;
				switch (position)
				{
					case DockingIndicatorPosition.Left: x = area.Left + Margin; break;
					case DockingIndicatorPosition.Top: y = area.Top + Margin; break;
					case DockingIndicatorPosition.Right: x = area.Right - Margin - size.Width; break;
					case DockingIndicatorPosition.Bottom: y = area.Bottom - Margin - size.Height; break;
				}
				form.Location = new Point(x, y);
				this.ShowForm(form);
			}

			this.ProcessMouseMove(mousePosition);
		}

		private const int Margin = 8;

		/// <summary>Whether an indicator window is being shown, which can take the focus from the dragging control.</summary>
		internal bool IsShowingForm { get { return this.isShowingForm; } }

		private void ShowForm(DockingIndicatorFormUntrusted form)
		{
			this.isShowingForm = true;
			try
			{
				form.Show();
			}
			finally
			{
				this.isShowingForm = false;
			}
		}

		/// <summary>
		/// Moves the center indicator over the pane under the pointer and lets each indicator hot
		/// track.
		/// </summary>
		internal void ProcessMouseMove(Point mousePosition)
		{
			if (this.forms == null)
				return;

			this.currentMousePosition = mousePosition;

			DockableControlPane pane = this.PaneUnder(mousePosition);
			if (pane != this.targetPane)
			{
				this.targetPane = pane;
				if (pane == null)
					this.centerForm.Hide();
				else
				{
					DockableWindow container = pane.Container;
					Rectangle bounds = container.RectangleToScreen(container.ClientRectangle);
					Size size = this.centerForm.Size;
					this.centerForm.Location = new Point(bounds.Left + (bounds.Width - size.Width) / 2, bounds.Top + (bounds.Height - size.Height) / 2);
					if (!this.centerForm.Visible)
						this.ShowForm(this.centerForm);
				}
			}

			foreach (DockingIndicatorFormUntrusted form in this.forms)
			{
				if (form.Visible)
					form.ProcessMouseMove();
			}
		}

		// The shown control pane under the pointer, other than the one dragged or one inside it.
		private DockableControlPane PaneUnder(Point mousePosition)
		{
			if (this.centerForm.Visible && this.centerForm.Bounds.Contains(mousePosition))
				return this.targetPane;

			DockableControlPane pane = this.dockManager.PaneFromPosition(mousePosition, false, false, true) as DockableControlPane;
			if (pane == null || pane.Container == null || !pane.Container.Visible)
				return null;

			for (DockablePaneBase parent = pane; parent != null; parent = parent.Parent)
			{
				if (parent == this.dragPane)
					return null;
			}

			return pane;
		}

		/// <summary>Whether the dragged pane's settings let it go to <paramref name="target"/>.</summary>
		internal bool IsTargetAllowed(DockTarget target)
		{
			PaneSettingsResolved settings = this.dragPane.SettingsResolved;
			switch (target)
			{
				case DockTarget.DockLeft:
				case DockTarget.PaneLeft:
					return settings.AllowDockLeft != DefaultableBoolean.False;
				case DockTarget.DockTop:
				case DockTarget.PaneTop:
					return settings.AllowDockTop != DefaultableBoolean.False;
				case DockTarget.DockRight:
				case DockTarget.PaneRight:
					return settings.AllowDockRight != DefaultableBoolean.False;
				case DockTarget.DockBottom:
				case DockTarget.PaneBottom:
					return settings.AllowDockBottom != DefaultableBoolean.False;
				case DockTarget.PaneCenter:
					return settings.AllowDockAsTab != DefaultableBoolean.False;
			}

			return false;
		}

		/// <summary>Whether <paramref name="form"/> may hot track: the center one only over a pane, an edge one where the pane may dock.</summary>
		internal bool CanIndicatorParticipate(DockingIndicatorFormUntrusted form)
		{
			switch (form.Position)
			{
				case DockingIndicatorPosition.Left: return this.IsTargetAllowed(DockTarget.DockLeft);
				case DockingIndicatorPosition.Top: return this.IsTargetAllowed(DockTarget.DockTop);
				case DockingIndicatorPosition.Right: return this.IsTargetAllowed(DockTarget.DockRight);
				case DockingIndicatorPosition.Bottom: return this.IsTargetAllowed(DockTarget.DockBottom);
			}

			return this.targetPane != null;
		}

		// An indicator repaints only inside ProcessMouseMove, which the drag manager calls while its
		// outline is off the screen (it erases it first and draws it again after), so there is no
		// outline to take off around the repaint.
		internal void BeforeIndicatorFormPaint()
		{
		}

		internal void AfterIndicatorFormPaint()
		{
		}

		/// <summary>Docks <paramref name="pane"/> at <paramref name="target"/>.</summary>
		internal void Dock(DockablePaneBase pane, DockTarget target)
		{
			switch (target)
			{
				case DockTarget.DockLeft: this.DockToEdge(pane, DockedLocation.DockedLeft); break;
				case DockTarget.DockTop: this.DockToEdge(pane, DockedLocation.DockedTop); break;
				case DockTarget.DockRight: this.DockToEdge(pane, DockedLocation.DockedRight); break;
				case DockTarget.DockBottom: this.DockToEdge(pane, DockedLocation.DockedBottom); break;
				case DockTarget.PaneLeft: this.DockBeside(pane, ChildPaneStyle.VerticalSplit, false); break;
				case DockTarget.PaneTop: this.DockBeside(pane, ChildPaneStyle.HorizontalSplit, false); break;
				case DockTarget.PaneRight: this.DockBeside(pane, ChildPaneStyle.VerticalSplit, true); break;
				case DockTarget.PaneBottom: this.DockBeside(pane, ChildPaneStyle.HorizontalSplit, true); break;
				case DockTarget.PaneCenter: this.DockBeside(pane, ChildPaneStyle.TabGroup, true); break;
			}
		}

		// A new dock area on that edge of the host control holds the pane.
		private void DockToEdge(DockablePaneBase pane, DockedLocation location)
		{
			DockAreaPane area = new DockAreaPane(location);
			this.dockManager.DockAreas.Add(area);
			this.dockManager.RepositionPane(pane, area, 0, false, true);
		}

		// The pane goes before or after the target pane in a group of the given style: the target's
		// own group when it has that style, else a new group that takes the target's place.
		private void DockBeside(DockablePaneBase pane, ChildPaneStyle style, bool after)
		{
			DockablePaneBase target = this.targetPane;
			if (target == null || target.Parent == null || target == pane)
				return;

			DockableGroupPane group = target.Parent;
			if (group.ChildPaneStyle != style)
			{
				DockableGroupPane newGroup = new DockableGroupPane();
				newGroup.ChildPaneStyle = style;
				group.Panes.Insert(newGroup, group.Panes.IndexOf(target));
				this.dockManager.RepositionPane(target, newGroup, 0, false, false);
				group = newGroup;
			}

			int index = group.Panes.IndexOf(target) + (after ? 1 : 0);
			if (pane.Parent == group && group.Panes.IndexOf(pane) < index)
				index--;

			this.dockManager.RepositionPane(pane, group, index, false, true);
		}

		/// <summary>Closes the indicator windows.</summary>
		public void Dispose()
		{
			if (this.forms == null)
				return;

			foreach (DockingIndicatorFormUntrusted form in this.forms)
			{
				if (form != null)
					form.Dispose();
			}

			this.forms = null;
			this.centerForm = null;
		}
	}
}
