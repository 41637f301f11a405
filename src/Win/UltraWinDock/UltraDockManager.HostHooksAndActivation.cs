/*
 * Ties the dock manager to its host control and the form around it, and decides which control pane
 * counts as active. HookHostControl subscribes to the host's font, child, visibility and
 * binding-context events. Through HookHostControlForm and HookHostFormParent it also subscribes to
 * activation, size, parent and visibility events of the host form and of the form that contains
 * it. The Unhook methods detach the same handlers, and hookedHostControlForm and
 * hookedHostFormParent hold the state shared between the two sides. Most handlers lead into
 * ResetFloatingWindowVisibility or NotifyPossibleActivePaneChange, which rescans the panes, fires
 * PaneDeactivate and PaneActivate, and repaints what changed. ActivatePane works in the other
 * direction: it selects tabs or shows a flyout and moves focus, then lets
 * NotifyPossibleActivePaneChange settle the outcome.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

using Infragistics.Win;

using System.Reflection;
using System.Collections.Generic;

using Infragistics.Win.UltraWinDock.Design;
using System.Configuration;



namespace Infragistics.Win.UltraWinDock
{
	#region UltraDockManager Class

	/// <summary>
	/// The main object used to manage the appearance and behavior of the various panes in a Host Control.
	/// </summary>
	/// <seealso cref="DockableControlPane"/>
	/// <seealso cref="DockableGroupPane"/>
	/// <seealso cref="DockableWindow"/>
    public partial class UltraDockManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
		#region Methods

        #region Private Methods

        #region GetControl

        /// <summary>
        /// Scans the list for the first control whose inherited-design state matches the flag;
        /// outside design mode any control matches. The match is removed from the list and
        /// returned. A match that is disposed or disposing is dropped, and the search restarts
        /// recursively on the shortened list. The method returns or recurses right after Remove and
        /// never advances the old enumerator past the removal. Returns null when nothing matches.
        /// </summary>
        private Control GetControl(IList list, bool inherited)
		{
			IEnumerator enumerator;

			// Get next control from list and remove from list

			for(enumerator = list.GetEnumerator(); enumerator.MoveNext(); ) 
			{
                Control control;
				control = (Control)enumerator.Current;
	            
				// only return the control for the matching inherited state	when in design mode
				if (!this.IsDesignMode || IsInheritedDesignComponent(control) == inherited)
				{
					list.Remove(control);

					if (control.IsDisposed || control.Disposing)
						return GetControl(list, inherited);
                    
					return control;
				}
			}

			return null;
		}

        #endregion //GetControl

        #region GetControlFromName

        /// <summary>
        /// Searches first with nested UserControls skipped, so a match directly under the host or
        /// dock containers wins over a same-named control inside a user control. It then repeats
        /// the search, this time descending into user controls. Unless allowInternal is set, a hit
        /// on one of the manager's own container types is hidden by returning null, and no further
        /// search is made.
        /// </summary>
        internal Control GetControlFromName(string name, bool allowInternal)
		{
            Control control = this.FindControlWithName(name, true);

			if (control == null)
				control = this.FindControlWithName(name, false);

			if (allowInternal || control == null)
				return control;

			if (control is WindowDockingArea ||
				control is FloatingWindowContainer ||
				control is AutoHideControl ||
				control is DockableWindow ||
                control is UnpinnedTabArea)
				return null;

			return control;
		}

        #endregion GetControlFromName

        #region FindControlWithName

        /// <summary>
        /// Search order is the host control, then each floating window, then each docking area, and
        /// last the auto-hide control; the first hit ends the search. Returns null when no host
        /// control is set.
        /// </summary>
        private Control FindControlWithName(string name, bool skipNestedUserControls)
		{
			if (this.hostControl == null)
				return null;

			Control control = FindControlWithName(this.hostControl, name, skipNestedUserControls);

			if (control != null)
				return control;

			foreach(FloatingWindowContainer container in this.FloatingWindows)
			{
				control = FindControlWithName(container, name, skipNestedUserControls);

				if (control != null)
					return control;
			}

			foreach(WindowDockingArea area in this.WindowDockingAreas)
			{
				control = FindControlWithName(area, name, skipNestedUserControls);

				if (control != null)
					return control;
			}

			return FindControlWithName(this.AutoHideControl, name, skipNestedUserControls);
		}

		/// <summary>
		/// Depth-first walk that matches either the control's Name or its design-time site name, so
		/// a component can be found by either. Disposed or disposing children are skipped together
		/// with their subtrees. When skipNestedUserControls is set, a UserControl can still match
		/// by its own name but is not descended into.
		/// </summary>
		private Control FindControlWithName(Control control, string name, bool skipNestedUserControls)
		{
			foreach(Control child in control.Controls)
			{
				if (child == null || child.Disposing || child.IsDisposed)
					continue;

				if (child.Name == name)
					return child;

				if (child.Site != null && child.Site.Name == name)
					return child;

				if (child is UserControl && skipNestedUserControls)
					continue;

				Control foundIt = FindControlWithName(child, name, skipNestedUserControls);

				if (foundIt != null)
					return foundIt;
			}

			return null;
		}

        #endregion FindControlWithName

		#region DockedSideToDockStyle

		/// <summary>
		/// Maps a docked side to the DockStyle of the same name; any other value yields
		/// DockStyle.None.
		/// </summary>
		internal static DockStyle DockedSideToDockStyle(DockedSide side)
		{
			switch(side)
			{
				case DockedSide.Left:
					return DockStyle.Left;
				case DockedSide.Top:
					return DockStyle.Top;
				case DockedSide.Bottom:
					return DockStyle.Bottom;
				case DockedSide.Right:
					return DockStyle.Right;
			}

			return DockStyle.None;
		}

		#endregion // DockedSideToDockStyle

		#region DockStyleToDockedSide

		/// <summary>
		/// Fill, None and any unlisted value fall into the default branch with Left and map to
		/// DockedSide.Left, so the result is always one of the four sides.
		/// </summary>
		internal static DockedSide DockStyleToDockedSide(DockStyle dock)
		{
			switch(dock)
			{
				default:
				case DockStyle.Left:
					return DockedSide.Left;

				case DockStyle.Top:
					return DockedSide.Top;

				case DockStyle.Bottom:
					return DockedSide.Bottom;

				case DockStyle.Right:
					return DockedSide.Right;
			}
		}

		#endregion // DockStyleToDockedSide

		#region ResetCursorPosition

		internal static void ResetCursorPosition()
		{
			// read the current cursor pos and set it to force the cursor to get updated
			Utilities.SetCursorPosition(Cursor.Position);
		}

		#endregion // ResetCursorPosition
		    
        #region DesignerActivated

        /// <summary>
        /// Passes true to ResetFloatingWindowVisibility here and false in DesignerDeactivated, so
        /// the floating windows follow the designer's activation.
        /// </summary>
        internal void DesignerActivated()
		{
			this.ResetFloatingWindowVisibility(true);
		}

        #endregion DesignerActivated

        #region DesignerDeactivated

        internal void DesignerDeactivated()
		{
			this.ResetFloatingWindowVisibility(false);
		}

        #endregion DesignerDeactivated

		#region IsActivePane

		/// <summary>
		/// Checks whether the pane is really active right now. If the cached activePane is this
		/// pane and the check fails, the cache is cleared, PaneDeactivate fires and the pane's
		/// chrome is repainted. Example: focus moves outside the cached pane, so VerifyActivePane
		/// returns false and activePane becomes null. The next call then finds pane != activePane
		/// and raises no second event.
		/// </summary>
		internal bool IsActivePane(DockableControlPane pane)
		{
			bool isActivePane = this.VerifyActivePane(pane);

			if (pane == this.activePane && !isActivePane)
			{
				this.activePane = null;

				// FireEvent calls should be outside of any code that is checking
				// whether or not to fire an event. Doing so, can cause recursions
				// that can be difficult to predict.
				//
				if (pane != null)
				{
					ControlPaneEventArgs paneArgs = new ControlPaneEventArgs(pane);
					this.FireEvent(DockManagerEventIds.PaneDeactivate, paneArgs);
				}

				this.InvalidatePaneAndAncestors(pane);
			}

			return isActivePane;
		}

		/// <summary>
		/// Tests are made in this order. Nothing is active while initializing. During a pending or
		/// active drag, the drag, source and previously active panes count as active. At design
		/// time, activation means the designer selection lies inside the pane. Otherwise the pane
		/// is active only if focus lies within its container on the form that currently has
		/// activation.
		/// </summary>
		private bool VerifyActivePane(DockableControlPane pane)
		{
			if (this.IsInitializing)
				return false;

			if ( this.DragManager.IsDragging || this.DragManager.IsDragPending )
			{
				if ( this.DragManager.DragPane == pane )
					return true;

				if ( this.DragManager.SourcePane == pane )
					return true;

				if ( this.DragManager.PreviousActivePane == pane )
					return true;
			}

			if (this.IsDesignMode)
				return this.ContainsDesignTimeSelectedControl(pane);

			// while a group pane is being dragged, only the current active pane stays active
			if (this.DragManager.DragPane is DockableGroupPane)
				return pane == this.activePane;

			// Any other pane loses activation while a pane drag is in progress.
			if ( this.DragManager.IsDragging && null != this.DragManager.DragPane )
				return false;

			// A pane without a container or control cannot hold focus, so it is never active.
			if (pane.Container == null || pane.Control == null)
				return false;

			Form parentForm = null;

			try
			{
				// The assert lets FindForm and the focus queries run even when callers on the
				// stack lack window permission. Any exception in this block is swallowed and the
				// result stays false.
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
				permission.Assert();
				parentForm = pane.Control.FindForm();

				// When the pane's control is itself a form, use its parent form.
				//
				if (parentForm != null && parentForm == pane.Control)
					parentForm = parentForm.ParentForm;

				// Only a form that contains focus can host the active pane.
				if (parentForm != null && parentForm.ContainsFocus)
				{
					Form activeForm = Form.ActiveForm;

					// Mdi children need to be checked differently.
					//
					if (parentForm.IsMdiChild)
					{
						Form mdiParent = parentForm.MdiParent;

						// An MDI child qualifies only when its MDI parent is the active form and
						// the child is that parent's active MDI child.
						if (!(mdiParent == activeForm && mdiParent.ActiveMdiChild == parentForm))
							return false;
					}
                    // The floating windows are brought to front before the host form, so when
                    // the host form is not the active form, one of the floating windows is and
                    // the docked panes are not active.
                    //
                    else if (parentForm != activeForm)
                        return false;

                        // The host form's ActiveControl may itself be a nested container control;
                        // the second loop below follows such containers deeper.
                        System.Windows.Forms.Control ctrl = parentForm.ActiveControl;
                        // When the host form has no active control, a floating window of this
                        // manager whose first visible pane is this pane counts as active.
                        //
                        if (null == ctrl && activeForm is FloatingWindowContainerEx
                            && ((FloatingWindowContainerEx)activeForm).Manager == this
                            && ((FloatingWindowContainerEx)activeForm).DockAreaPane.FirstVisibleControlPane == pane )
                            return true;

						// Walks upward from the active control. Focus counts as inside the pane
						// when the pane container is that control or one of its ancestors, or
						// contains one of them.
						for ( System.Windows.Forms.Control parentControl = ctrl; parentControl != null; parentControl = parentControl.Parent )
						{
							if ( pane.Container == parentControl || pane.Container.Contains( parentControl ) )
								return true;
						}

						// Walks downward through each container's own ActiveControl and stops at
						// the first control that is not an IContainerControl. This finds focus
						// that is tracked inside a nested container control.
						for (; ctrl != null; ctrl = ((IContainerControl)ctrl).ActiveControl)
						{
							if (ctrl == pane.Container)
								return true;
							else if (pane.Container.Contains(ctrl))
								return true;
							else if (!(ctrl is IContainerControl))
								break;
						}
					}
				}
				catch 
			{}

			return false;
		}

        /// <summary>
        /// True when any selected component is a control that is the pane's container or lies
        /// inside it. Selected components that are not controls are ignored. A missing selection
        /// service or a null selection means not active.
        /// </summary>
        private bool ContainsDesignTimeSelectedControl(DockableControlPane pane)
		{
			if (!this.IsDesignMode || pane.Container == null)
				return false;

			ISelectionService selectionService = this.GetService(typeof(ISelectionService)) as ISelectionService;

			if (selectionService == null)
				return false;

			ICollection selectedComponents = selectionService.GetSelectedComponents();

			if (selectedComponents == null)
				return false;

			foreach(object selectedComp in selectedComponents)
			{
				Control selectedControl = selectedComp as Control;

				if (selectedControl != null)
				{
					if (pane.Container.Contains(selectedControl) || pane.Container == selectedControl)
						return true;
				}
			}

			return false;
		}

		#endregion // IsActivePane
        
        #endregion Private Methods

        #region Internal Methods

        /// <summary>
        /// A designer selection change can move activation. It goes through the common check, which
        /// in design mode only repaints the pane controls.
        /// </summary>
        internal void DesignTimeSelectionChanged()
		{
			this.NotifyPossibleActivePaneChange();
		}

		/// <summary>
		/// Repaints each element whose look depends on whether this pane is active. These are the
		/// pane element, the floating window holding the pane's dock area, the splitter panels of
		/// that area, the tab item when the pane is unpinned, and the auto-hide control. A null
		/// pane is ignored.
		/// </summary>
		private void InvalidatePaneAndAncestors(DockablePaneBase pane)
		{
			if (pane == null)
				return;

			UIElement paneElement = GetPaneUIElement(pane, false);

			// Invalidate the pane element. Region over the caption has to change.
			if (paneElement != null)
				paneElement.Invalidate();

			DockAreaPane areaPane = pane.DockAreaPane;

			// Invalidate the floating window since it covers the area pane.
			if (areaPane != null && areaPane.Container != null) 
			{
				Control floatingWindowContainer = Infragistics.Win.UltraWinDock.Utilities.GetParent(areaPane.Container);
				if (floatingWindowContainer is FloatingWindowContainer) {
					floatingWindowContainer.Invalidate();
				}

				// Invalidate all the splitter panels in the area pane.
				InvalidateUIElements(areaPane.Container, true, true, true);
			}

			// Invalidate the tab page element.
			if (pane.IsUnpinned) 
			{
				TabManagerBase tabManager = this.GetOwningTabInfo(pane);

				if (tabManager != null)
					tabManager.InvalidateTabItem(pane);
			}

			// Invalidate the auto hide control
			InvalidateAutoHideControl(true, false);
		}

        /// <summary>
        /// Re-evaluates which control pane is active and raises events when that changes. Returns
        /// early while ActivatePane is running, unless Utilities.IsClr1 is true. In design mode it
        /// only repaints. isCheckingActivePane blocks reentry from event handlers. When the current
        /// active pane is still active, nothing changes. Otherwise PaneDeactivate fires for it, the
        /// pane found by FindPaneWithCriteria becomes activePane, the groups on its path are
        /// selected, and PaneActivate fires.
        /// </summary>
        internal void NotifyPossibleActivePaneChange()
		{
			// Re-sync floating window's Visible property with host form's activation b4 we check
			// for current active pane.
			//
			this.SyncFloatingPaneVisibilityWithFormActive();

			if (this.isActivatingPane && !Utilities.IsClr1)
				return;

			if (this.IsDesignMode)
			{
			    InvalidatePaneControls( false, false, true  );
				return;
			}

			if (this.isCheckingActivePane)
				return;

			// Set before any event fires. The finally resets it, so an exception in a handler
			// cannot leave later checks blocked.
			this.isCheckingActivePane = true;

			try
			{
				if (this.activePane != null)
				{
					DockableControlPane currentPane = this.activePane;

                    if (!currentPane.IsActive)
                    {
                        if (this.activePane != null)
                        {
                            ControlPaneEventArgs paneArgs = new ControlPaneEventArgs(currentPane);
                            this.FireEvent(DockManagerEventIds.PaneDeactivate, paneArgs);

							// activePane is cleared only after the deactivate event and the
							// repaint, so PaneDeactivate handlers still see the outgoing pane in
							// activePane.
							this.InvalidatePaneAndAncestors(currentPane);

                            this.activePane = null;
                        }
                    }
                    else
                        return;
				}

                // Group panes never match the criteria; only a control pane whose IsActive is true
                // can be chosen.
                this.activePane = this.FindPaneWithCriteria(null, new DoesPaneMeetCriteria(IsControlPaneActive)) as DockableControlPane;

                if (this.activePane != null)
                {
					// We need to select the appropriate tabs
					DockablePaneBase currentChild = this.activePane;

					// Walks from the new active pane up to the root and sets IsSelectedTab on each
					// pane whose style is TabGroup or SlidingGroup, so each tab along the path is
					// shown.
					while (currentChild != null)
					{
						if (currentChild.PaneStyle == ChildPaneStyle.TabGroup || currentChild.PaneStyle == ChildPaneStyle.SlidingGroup)
							currentChild.IsSelectedTab = true;

						currentChild = currentChild.Parent;
					}

					// Invalidate the new active pane and its ancestors
					this.InvalidatePaneAndAncestors(this.activePane);

					ControlPaneEventArgs paneArgs = new ControlPaneEventArgs(this.activePane);
					this.FireEvent(DockManagerEventIds.PaneActivate, paneArgs);
				}
            }
			finally
			{
				this.isCheckingActivePane = false;
			}
        }

        /// <summary>
        /// Criteria callback for FindPaneWithCriteria. Only DockableControlPane instances can
        /// match; any other pane returns false.
        /// </summary>
        private bool IsControlPaneActive(DockablePaneBase pane, object criteria)
        {
            return pane is DockableControlPane ? ((DockableControlPane)pane).IsActive : false;
        }

        #endregion Internal Methods

        #region General

        #region Activation

        /// <summary>
        /// Created on first use and cached, so each subscribe and unsubscribe of Deactivate uses
        /// one delegate instance. The same cached handler is used for both the host form and its
        /// parent form.
        /// </summary>
        EventHandler FormDeactivateHandler
		{
			get
			{
				if (formDeactivateHandler == null)
					formDeactivateHandler = new EventHandler(this.OnFormDeactivated);

				return formDeactivateHandler;
			}
		}

		EventHandler FormActivateHandler
		{
			get
			{
				if (formActivateHandler == null)
					formActivateHandler = new EventHandler(this.OnFormActivated);

				return formActivateHandler;
			}
		}

        EventHandler FormLoadHandler
		{
			get
			{
				if (formLoadHandler == null)
					formLoadHandler = new EventHandler(this.OnFormLoad);

				return formLoadHandler;
			}
		}

        #region InitializeHostFormActivationState

        /// <summary>
        /// Seeds isHostFormActive from whether the host's form currently contains focus, because
        /// Activated and Deactivate only report later changes. With no form, or if anything throws,
        /// the flag is false.
        /// </summary>
        private void InitializeHostFormActivationState()
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                permission.Assert();
                Form form = this.HostControl.FindForm();

                this.isHostFormActive = form != null ? form.ContainsFocus : false;
            }
            catch
            {
                this.isHostFormActive = false;
            }
        }

        #endregion InitializeHostFormActivationState

        #region ResetOwnedFloatingWindows

        /// <summary>
        /// Turns each floating window's Enabled off and back on, bracketed by BeginUpdate and
        /// EndUpdate. Z-order is deliberately left untouched.
        /// </summary>
        private void ResetOwnedFloatingWindows()
		{
			this.BeginUpdate();

			foreach(FloatingWindowContainer wc in this.FloatingWindows)
			{
				// reset the enabled state of each floating window
				wc.Enabled = false;
				wc.Enabled = true;
			}

			// DO NOT reset the z-order because this could destroy it - we just want to ensure
			// that everything gets displayed properly...
			this.EndUpdate();
		}

        #endregion ResetOwnedFloatingWindows

        #region OnFormLoad

        /// <summary>
        /// Does its work only for a modal form; a non-null sender that is not modal returns at
        /// once. If the host already has a handle, the floating-window reset is posted with
        /// BeginInvoke and runs after the current message is processed. Otherwise one-shot
        /// HandleCreated and Disposed handlers are attached, and the reset waits for the handle.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            Form form = sender as System.Windows.Forms.Form;

            if (null != form && ! form.Modal)
                return;

            if (this.HostControl != null && !this.HostControl.Disposing && !this.HostControl.IsDisposed)
            {
                Control hostControl = this.HostControl;

                if (!hostControl.IsHandleCreated)
                {
                    hostControl.HandleCreated += new EventHandler(this.OnHostHandleCreatedAfterLoad);
                    hostControl.Disposed += new EventHandler(this.OnHostDisposedAfterLoad);
                }
                else
                    hostControl.BeginInvoke(new MethodInvoker(this.ResetOwnedFloatingWindows));
            }
        }

        #endregion OnFormLoad
        #region OnHostHandleCreatedAfterLoad

        /// <summary>
        /// One-shot handler: both temporary handlers are detached first, whichever one fired. The
        /// reset is skipped when the source is a modal form and when the host control has changed
        /// since the hook was made.
        /// </summary>
        private void OnHostHandleCreatedAfterLoad(object sender, EventArgs e)
        {
            Control sourceControl = (Control)sender;

            sourceControl.HandleCreated -= new EventHandler(this.OnHostHandleCreatedAfterLoad);
            sourceControl.Disposed -= new EventHandler(this.OnHostDisposedAfterLoad);

            if (sourceControl is Form && ((Form)sourceControl).Modal == true)
                return;

            if (sourceControl == this.HostControl)
                sourceControl.BeginInvoke(new MethodInvoker(this.ResetOwnedFloatingWindows));
        }

        #endregion OnHostHandleCreatedAfterLoad
        #region OnHostDisposedAfterLoad

        /// <summary>
        /// Detaches the one-shot handlers if the host is disposed before its handle is ever
        /// created, so neither delegate stays attached.
        /// </summary>
        private void OnHostDisposedAfterLoad(object sender, EventArgs e)
        {
            Control sourceControl = (Control)sender;

            sourceControl.HandleCreated -= new EventHandler(this.OnHostHandleCreatedAfterLoad);
            sourceControl.Disposed -= new EventHandler(this.OnHostDisposedAfterLoad);
        }

        #endregion OnHostDisposedAfterLoad

        #endregion Activation

        #region BindingContext 

        /// <summary>
        /// Copies the host's BindingContext to every live dockable window at run time. Data-bound
        /// controls in docked panes then share the host's binding managers. Design-time changes are
        /// ignored.
        /// </summary>
        private void OnHostBindingContextChanged(object sender, EventArgs e)
        {
            if (sender is Control == false)
                return;

            // ignore changes at design time
            if (this.IsDesignMode)
                return;

            BindingContext bindingContext = ((Control)sender).BindingContext;

            foreach (DockableWindow wnd in this.DockableWindows)
            {
                if (wnd.Disposing || wnd.IsDisposed)
                    continue;

                // set the context for this window
                wnd.BindingContext = bindingContext;
            }
        }

        #endregion BindingContext

        #region Container / Parent / Visibility

        #region OnHostParentChainChanged

        /// <summary>
        /// Raised by ControlParentManager when the chain of parents above the host changes. The
        /// containing form may now differ, so the form hooks are rebuilt, floating-window
        /// visibility follows the host again, and activation is rechecked.
        /// </summary>
        private void OnHostParentChainChanged(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			if (this.HostControl != null && !this.HostControl.Disposing && !this.HostControl.IsDisposed && !this.IsDisposing)
			{
				this.HookHostControlForm();
				this.ResetFloatingWindowVisibility(this.IsHostControlVisible);
				this.NotifyPossibleActivePaneChange();
			}
		}

        #endregion OnHostParentChainChanged
        #region OnHostControlControlAdded

        /// <summary>
        /// Each new child of the host is watched for Dock changes, which can affect the fill pane.
        /// The manager's own DockControlBase controls are excluded.
        /// </summary>
        private void OnHostControlControlAdded(object sender, ControlEventArgs e)
		{
			if (e.Control is DockControlBase)
				return;

			e.Control.DockChanged += new EventHandler(this.OnHostChildDockChanged);
		}

        #endregion OnHostControlControlAdded
        #region OnHostControlControlRemoved

        /// <summary>
        /// Removing a handler that was never added has no effect, so no type check is needed here.
        /// </summary>
        private void OnHostControlControlRemoved(object sender, ControlEventArgs e)
		{
			e.Control.DockChanged -= new EventHandler(this.OnHostChildDockChanged);
		}

        #endregion OnHostControlControlRemoved
        #region OnHostChildDockChanged

        /// <summary>
        /// Any change to a host child's Dock makes the fill-pane state be verified again.
        /// </summary>
        private void OnHostChildDockChanged(object sender, EventArgs e)
		{
			this.VerifyFillPane(false);
		}

        #endregion OnHostChildDockChanged		

        #region OnHostVisibleChanged

        /// <summary>
        /// Also subscribed to VisibleChanged of the host form and its parent form, and called from
        /// OnHostParentVisibleChanged, so the sender may be any of these. When an MDI-child host
        /// becomes visible, each floating window's Owner is set to null and then back to the form.
        /// </summary>
        private void OnHostVisibleChanged(object sender, EventArgs e)
		{
			if (this.HostControl != null && !this.IsDisposing && !this.HostControl.Disposing && !this.HostControl.IsDisposed)
			{
				this.ResetFloatingWindowVisibility(this.IsHostControlVisible);

				// Force the owner relationship to be reset
				if (((Control)sender).Visible && 
					this.hookedHostControlForm != null && 
					this.hookedHostControlForm.IsMdiChild &&
					this.HostControl != null && this.HostControl.Visible)
				{
					foreach(FloatingWindowContainer wnd in this.FloatingWindows)
					{
						wnd.Owner = null;
						wnd.Owner = this.hookedHostControlForm;
					}
				}
			}
		}

        #endregion OnHostVisibleChanged

		#region OnHostParentVisibleChanged

		private void OnHostParentVisibleChanged(object sender, ControlEventArgs e)
		{
			// If the parent that is being watched has become invisible then treat that
			// as if the host control has become invisible. Because if the host control
			// is invisible due to its invisible parent, the host control's VisibleChanged
			// won't get called therefore the call to ResetFloatingWindowVisibility
			// will not even happen and visibility won't reset.
			//
			if ( !e.Control.Visible ) 
				this.OnHostVisibleChanged( e.Control, EventArgs.Empty );
		}

		#endregion // OnHostParentVisibleChanged

        #region OnHostFormHandleCreated

        /// <summary>
        /// Completes the owner assignment that HookHostControlForm postponed because the form had
        /// no handle yet.
        /// </summary>
        private void OnHostFormHandleCreated(object sender, EventArgs e)
		{
			this.InitializeFloatingWindowOwnerForm();
		}

        #endregion OnHostFormHandleCreated
        #region InitializeFloatingWindowOwnerForm

        /// <summary>
        /// Makes the hooked host form the Owner of each floating window, so the windows stay above
        /// it and minimize with it. When no form is hooked, the Owner is set to null.
        /// </summary>
        private void InitializeFloatingWindowOwnerForm()
        {
            foreach (FloatingWindowContainer wc in this.FloatingWindows)
            {
                wc.Owner = this.hookedHostControlForm;
            }
        }

        #endregion InitializeFloatingWindowOwnerForm
        #region OnFormMdiChildActivated

        /// <summary>
        /// Switching MDI children in the parent form changes which panes can be active.
        /// </summary>
        private void OnFormMdiChildActivated(object sender, EventArgs e)
        {
            this.NotifyPossibleActivePaneChange();
        }

        #endregion OnFormMdiChildActivated
        #region OnFormParentChanged

        /// <summary>
        /// A new parent may mean a different parent form, so the parent-form hooks are rebuilt
        /// after the activation check.
        /// </summary>
        private void OnFormParentChanged(object sender, EventArgs e)
        {
            this.NotifyPossibleActivePaneChange();

            HookHostFormParent();
        }

        #endregion OnFormParentChanged

		#region OnFormSizeChanged

		/// <summary>
		/// When the host has a handle, the visibility reset is posted with BeginInvoke so it runs
		/// after the size change has been handled. Without a handle it runs immediately.
		/// </summary>
		private void OnFormSizeChanged(object sender, EventArgs e)
		{
			if (this.HostControl != null && !this.IsDisposing && !this.HostControl.Disposing && !this.HostControl.IsDisposed)
			{
				if ( this.HostControl.IsHandleCreated )
					this.HostControl.BeginInvoke( new MethodInvoker( this.DelayResetFloatingWindowVisibility ) );
				else
					this.ResetFloatingWindowVisibility( this.IsHostControlVisible );
			}
        }

		#endregion // OnFormSizeChanged

		#region DelayResetFloatingWindowVisibility

		/// <summary>
		/// Repeats the disposal checks, because the host or the manager may have been disposed
		/// between posting this callback and running it.
		/// </summary>
		private void DelayResetFloatingWindowVisibility( )
		{
			if ( this.HostControl != null && !this.IsDisposing && !this.HostControl.Disposing && !this.HostControl.IsDisposed )
			{
				this.ResetFloatingWindowVisibility( this.IsHostControlVisible );
			}
		}

		#endregion // DelayResetFloatingWindowVisibility

        #region OnFormActivated

        /// <summary>
        /// Attached to both the host form and its parent form, so activating either one sets the
        /// flag before the activation recheck.
        /// </summary>
        private void OnFormActivated(object sender, EventArgs e)
        {
			this.isHostFormActive = true;
            this.NotifyPossibleActivePaneChange();
        }

        #endregion OnFormActivated
        #region OnFormDeactivated

        /// <summary>
        /// Likewise, deactivating either the host form or its parent form clears the flag before
        /// the recheck.
        /// </summary>
        private void OnFormDeactivated(object sender, EventArgs e)
        {
			this.isHostFormActive = false;
            this.NotifyPossibleActivePaneChange();
        }

        #endregion OnFormDeactivated

        #region HostControl

        #region DelayedHostFormHook

        /// <summary>
        /// Parameterless wrapper of HookHostControlForm that fits a MethodInvoker.
        /// </summary>
        private void DelayedHostFormHook()
		{
			this.HookHostControlForm();
        }

        #endregion DelayedHostFormHook

        #region Hook/Unhook

        #region HookHostControl

        /// <summary>
        /// Hooks the form first, then the host itself. ParentManager.Initialize tracks the host's
        /// parent chain, whose changes call back into the three OnHostParent handlers. Existing
        /// children that are not dock controls get the same DockChanged handler that
        /// OnHostControlControlAdded gives children added later. UnhookHostControl removes these
        /// handlers again.
        /// </summary>
        private void HookHostControl()
		{
			this.HookHostControlForm();

			if (this.HostControl != null) 
			{
				this.ParentManager.Initialize(this.HostControl);

				this.HostControl.FontChanged += new EventHandler(this.OnHostControlFontChanged);

				foreach (Control c in this.HostControl.Controls)
				{
					if (c is DockControlBase)
						continue;

					c.DockChanged += new EventHandler(this.OnHostChildDockChanged);
				}

                this.HostControl.ControlAdded += new ControlEventHandler(this.OnHostControlControlAdded);
                this.HostControl.ControlRemoved += new ControlEventHandler(this.OnHostControlControlRemoved);

                this.HostControl.VisibleChanged += new EventHandler(this.OnHostVisibleChanged);

                this.HostControl.BindingContextChanged += new EventHandler(this.OnHostBindingContextChanged);
			}
		}

        #endregion HookHostControl
        #region UnhookHostControl

        /// <summary>
        /// Mirror of HookHostControl. DockChanged is removed from every child, including dock
        /// controls that were never hooked, which has no effect on them.
        /// </summary>
        private void UnhookHostControl()
		{
			this.UnhookHostControlForm();
			
			if (this.HostControl != null)
			{
				this.ParentManager.Clear();

				this.HostControl.FontChanged -= new EventHandler(this.OnHostControlFontChanged);

				foreach (Control c in this.HostControl.Controls)
				{
					c.DockChanged -= new EventHandler(this.OnHostChildDockChanged);
				}

				this.HostControl.ControlAdded -= new ControlEventHandler(this.OnHostControlControlAdded);
				this.HostControl.ControlRemoved -= new ControlEventHandler(this.OnHostControlControlRemoved);

				this.HostControl.VisibleChanged -= new EventHandler(this.OnHostVisibleChanged);

                this.HostControl.BindingContextChanged -= new EventHandler(this.OnHostBindingContextChanged);
			}
		}

        #endregion UnhookHostControl

        #region ParentManager

        /// <summary>
        /// Created on first use with its three parent-chain events wired once. UnhookHostControl
        /// calls Clear but does not unwire these handlers.
        /// </summary>
        private ControlParentManager ParentManager
		{
			get
			{
				if (this.parentManager == null)
				{
					this.parentManager = new ControlParentManager();
					this.parentManager.ParentChainChanged += new ControlEventHandler(this.OnHostParentChainChanged);
					this.parentManager.ParentChainVisibleChanged += new ControlEventHandler(this.OnHostParentVisibleChanged);
					this.parentManager.ParentChainActivationChanged += new EventHandler( this.OnHostParentActivationChanged );
				}

				return this.parentManager;
			}
		}

        #endregion ParentManager

        #region OnHostParentActivationChanged

        private void OnHostParentActivationChanged( object sender, EventArgs e )
		{
			// Re-sync floating window's Visible property with host form's activation. When the
			// host control is in an MDI child, the floating window associated with the host control
			// can remain visible while its parent form is not visible.
			//
			this.SyncFloatingPaneVisibilityWithFormActive();
		}

		#endregion // OnHostParentActivationChanged

        #region HookHostControlForm

        /// <summary>
        /// Always unhooks first, so a repeated call replaces the hooks rather than adding to them.
        /// A form not yet created gets a Load hook for the modal reset, and an already created
        /// modal form is reset immediately. Floating-window ownership is assigned now if the form
        /// has a handle, otherwise on HandleCreated. Exceptions are swallowed.
        /// </summary>
        private void HookHostControlForm()
        {
            this.UnhookHostControlForm();

            if (this.HostControl == null)
                return;

            try
            {
                Form form = this.HostControl.FindForm();

                if (form != null)
                {
                    this.hookedHostControlForm = form;
                    form.Activated += this.FormActivateHandler;
                    form.Deactivate += FormDeactivateHandler;
                    form.ParentChanged += new System.EventHandler(this.OnFormParentChanged);
                    form.VisibleChanged += new EventHandler(this.OnHostVisibleChanged);
                    form.SizeChanged += new EventHandler(this.OnFormSizeChanged);
                    form.TextChanged += new EventHandler( this.OnHostFormTextChanged );

                    if (form.Created == false)
                        form.Load += FormLoadHandler;
                    else if (form.Modal)
                        this.ResetOwnedFloatingWindows();
                }

                // When no form was found, hookedHostControlForm is null, so the else branch runs
                // and the floating windows get a null Owner.
                if (this.hookedHostControlForm != null
                    && this.hookedHostControlForm.IsHandleCreated == false)
                {
                    this.hookedHostControlForm.HandleCreated += new EventHandler(this.OnHostFormHandleCreated);
                }
                else
                {
                    this.InitializeFloatingWindowOwnerForm();
                }

                this.HookHostFormParent();
            }
            catch (Exception)
            {
            }
        }

        #endregion HookHostControlForm
        #region UnhookHostControlForm

        /// <summary>
        /// The field is cleared before the handlers are detached. The Load and HandleCreated
        /// handlers are removed in every case, since removing a handler that was never added does
        /// nothing.
        /// </summary>
        private void UnhookHostControlForm()
		{
			if (this.hookedHostControlForm == null)
				return;

			this.UnhookHostFormParent();

            try
            {
                Form form = this.hookedHostControlForm;
                if (form != null)
                {
                    this.hookedHostControlForm = null;

                    form.Activated -= this.FormActivateHandler;
                    form.Deactivate -= this.FormDeactivateHandler;
                    form.ParentChanged -= new EventHandler(this.OnFormParentChanged);
                    form.VisibleChanged -= new EventHandler(this.OnHostVisibleChanged);
                    form.SizeChanged -= new EventHandler(this.OnFormSizeChanged);
                    form.TextChanged -= new EventHandler( this.OnHostFormTextChanged );
                    form.Load -= FormLoadHandler;
                    form.HandleCreated -= new EventHandler(this.OnHostFormHandleCreated);

                }
            }
            catch (Exception)
            {
            }
        }

        #endregion UnhookHostControlForm
        #region HookHostFormParent

        /// <summary>
        /// Hooks the form that contains the host form, such as an MDI parent, so that form's
        /// activation, MDI child switches, visibility and size also drive the manager. Nothing is
        /// hooked when the host form has no parent or the parent is in no form. Failures are
        /// swallowed.
        /// </summary>
        private void HookHostFormParent()
        {
            UnhookHostFormParent();

            if (hookedHostControlForm == null)
                return;

            try
            {
                this.UnhookHostFormParent();

                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                permission.Assert();
                Control parent = this.hookedHostControlForm.Parent;

                if (parent == null)
                    return;

                Form form = parent.FindForm();
                if (form != null)
                {
                    this.hookedHostFormParent = form;
                    hookedHostFormParent.Activated += this.FormActivateHandler;
                    hookedHostFormParent.Deactivate += FormDeactivateHandler;
                    hookedHostFormParent.MdiChildActivate += new System.EventHandler(this.OnFormMdiChildActivated);
                    hookedHostFormParent.VisibleChanged += new EventHandler(this.OnHostVisibleChanged);
                    hookedHostFormParent.SizeChanged += new EventHandler(this.OnFormSizeChanged);
                }
            }
            catch
            {
            }
        }

        #endregion HookHostFormParent
        #region UnhookHostFormParent

        /// <summary>
        /// Detaches the handlers HookHostFormParent attached and forgets the parent form. Does
        /// nothing when no parent form is hooked.
        /// </summary>
        private void UnhookHostFormParent()
		{
			if (this.hookedHostFormParent == null)
				return;

			this.hookedHostFormParent.Activated -= this.FormActivateHandler;
			this.hookedHostFormParent.Deactivate -= FormDeactivateHandler;
			this.hookedHostFormParent.MdiChildActivate -= new System.EventHandler(this.OnFormMdiChildActivated);
			this.hookedHostFormParent.VisibleChanged -= new EventHandler(this.OnHostVisibleChanged);
			this.hookedHostFormParent.SizeChanged -= new EventHandler(this.OnFormSizeChanged);
			this.hookedHostFormParent = null;
		}

        #endregion UnhookHostFormParent

        #endregion Hook/Unhook

        #region Misc

        #region GetContainedSelectableControl

        /// <summary>
        /// Walks the tab order from the container to the first control that can be selected and has
        /// TabStop set. It returns that control only if the control lies inside the container.
        /// Example: for a container holding a label and a text box, the label cannot be selected
        /// and is passed over, and the text box is returned. If the first such control is outside
        /// the container, or a SecurityException occurs, the result is null.
        /// </summary>
        private static System.Windows.Forms.Control GetContainedSelectableControl(System.Windows.Forms.Control container)
		{
            System.Windows.Forms.Control control = container.GetNextControl(container, true);

            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                permission.Assert();

                while (control != null)
                {
                    if ((control.CanSelect && control.TabStop) || control.Parent == null)
                        break;

                    // Continues the walk from the control's parent, which can lead out of the
                    // container; the ancestor check below rejects such a result.
                    control = control.Parent.GetNextControl(control, true);
                }

                if (control != null)
                {
                    System.Windows.Forms.Control parent = control;

                    while (parent != null)
                    {
                        if (parent == container)
                            return control;

                        parent = parent.Parent;
                    }
                }
            }
            catch (System.Security.SecurityException)
            { }

            return null;
		}

        #endregion GetContainedSelectableControl

        #region ActivatePane

        /// <summary>
        /// Returns false for a pane with no control, a closed pane, an MDI pane not shown as an MDI
        /// child, or a docked pane with a closed ancestor. An active pane returns true at once
        /// unless force is set. At design time, activation means selecting the pane's control in
        /// the designer. At run time the pane is brought into view, then the first tab-stop control
        /// in its container is focused, or else the pane control itself.
        /// </summary>
        internal bool ActivatePane(DockableControlPane pane, bool force)
		{
			if (pane.Control == null)
				return false;

			if (pane.Closed)
				return false;

			if (pane.IsMdiChild && !pane.IsVisibleInMdiChild)
				return false;

			// pane.IsUnpinned is checked before pane.IsAncestorClosed since it
			// may return before traversing the pane hierarchy.
			//
			if (!pane.IsMdiChild && !pane.IsUnpinned && pane.IsAncestorClosed)
				return false;

			if (pane.IsActive && !force)
				return true;

			if ( this.IsDesignMode )
			{
				ISelectionService selectionService = this.GetService(typeof(ISelectionService)) as ISelectionService;
				selectionService.SetSelectedComponents( new Component[] { pane.Control } , SelectionTypes.Replace );
				
				return true;
			}

            // isActivatingPane holds back NotifyPossibleActivePaneChange while focus moves. The
            // old value is restored in the finally, so nested calls keep the outer state, and
            // unless IsClr1 is true the check then runs once for the final state.
            bool oldIsActivatingPane = this.isActivatingPane;

            try
            {
				try
				{
					this.isActivatingPane = true;

					if (pane.IsUnpinned)
					{
						// If the specified pane is already a flyout pane then don't do anything.
						//
						if ( ! this.IsFlyoutPane( pane ) )
							this.ShowFlyoutPane( pane, true, true );
					}
					else if (!pane.IsMdiChild)
					{
						// Example: for a pane in tab group G inside group R, G.SelectedTabPane
						// becomes the pane and R.SelectedTabPane becomes G. Each level then shows
						// the path down to the pane.
						DockableGroupPane currentPane = pane.Parent;
						DockablePaneBase prevPane = pane;

						while (currentPane != null) 
						{
							currentPane.SelectedTabPane = prevPane;
							prevPane = currentPane;
							currentPane = currentPane.Parent;
						}
					}

					System.Windows.Forms.Control control = UltraDockManager.GetContainedSelectableControl(pane.Container);
					System.Windows.Forms.Control controlToActivate = null;

					if (control != null)
						controlToActivate = control;
					else
						controlToActivate = pane.Control;

                    // The active control is set on the nearest form, which is activated first if
                    // it is an MDI child. Without a form it is set on the nearest container
                    // control, and failing that on the pane container itself.
                    Form form = Utilities.FindForm(pane.Container);
					
					if (form != null)
					{
						if (form.IsMdiChild)
							Utilities.ActivateForm(form);

						if (form != controlToActivate)
							Utilities.SetActiveControl(form, controlToActivate);
					}
					else
					{
						System.Windows.Forms.IContainerControl contControl = Utilities.GetContainerControl(pane.Container);
						if (contControl != null)
							Utilities.SetActiveControl(contControl, controlToActivate);
						else
							Utilities.SetActiveControl(pane.Container, controlToActivate);
					}

					// The container is made visible before focusing, because a hidden control
					// cannot take focus.
					pane.Container.Visible = true;
					Utilities.FocusControl(controlToActivate);
					return true;
				}
				catch (Exception)
				{
				}
			}
			finally
			{
				// Any exception during activation leads to the final return false. The flag is
				// still restored, and the activation recheck still runs.
				this.isActivatingPane = oldIsActivatingPane;

				if ( ! Utilities.IsClr1 )
					this.NotifyPossibleActivePaneChange( );
			}

			return false;
        }

        #endregion ActivatePane

        #region OnHostControlFontChanged

        private void OnHostControlFontChanged(object sender, EventArgs e)
		{
			// Update the control fonts and dirty the tab managers so the
			// new font of the host control gets picked up.
			//
			this.InitializeControlFonts( );
			this.DirtyTabManagers( Utilities.TabManagerChangeType.Font );
		}


        #endregion OnHostControlFontChanged

		#endregion Misc
		
		#endregion HostControl

		#endregion Container / Parent / Visibility

		#endregion General

		#endregion Methods
	}
	#endregion // UltraDockManager Class
}
