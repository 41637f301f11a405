/*
 * Creates, recycles, reparents and measures the controls a dock manager places on its host
 * control: unpinned tab areas, the auto-hide control, docking areas, dockable windows, floating
 * windows and MDI child forms. Controls reported during initialization arrive through
 * ManagedControlInitialized, which files them into the Unused lists or the tab area slots. The
 * Create methods draw from those lists first and build new instances only when nothing reusable is
 * there, through the designer host when one exists. Placement in the control tree goes through
 * ReparentControl, which preserves focus and layout and refreshes native state that some controls
 * lose when moved. The ContainingRect family derives layout rectangles from the host's visible
 * docked children, and the visibility helpers keep tab areas and floating windows in step with the
 * manager's settings and the host form's window state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Design;
using System.Drawing;
using Infragistics.Shared;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Configuration;
using Infragistics.Win.UltraWinDock.Design;
using System.Security;
using System.Security.Permissions;


namespace Infragistics.Win.UltraWinDock
{
    public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
    {
        /// <summary>
        /// Returns a designer-created component of the given type so it is sited with the designer.
        /// It returns null when the type is null, when it is not strictly derived from Control
        /// (Control itself fails IsSubclassOf), or when there is no designer host; callers then
        /// construct the control directly.
        /// </summary>
        private Control CreateControl(Type type, string name)
        {
            if (type == null || !type.IsSubclassOf(typeof(Control)))
                return null;

            IDesignerHost host = this.DesignerHost;

            if (host != null)
                return host.CreateComponent(type, name) as Control;

            return null;
        }

        /// <summary>
        /// True as soon as any tab area slot holds an area; false only when every slot is null,
        /// which is how CreateManagedControls decides whether to build the four areas.
        /// </summary>
        private bool HasUnpinnedTabAreas
        {
            get
            {
                foreach (UnpinnedTabArea area in this.tabAreas)
                {
                    if (area != null)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Builds the area name from the host control's name and the side; e.g. a host named
        /// "Form1" and DockedSide.Left give "_Form1UnpinnedTabAreaLeft". CreateUnpinnedTabArea also
        /// compares against this name to recognize an existing area for the same side.
        /// </summary>
        internal string GetUnpinnedTabAreaName(DockedSide side)
        {
            string name = this.HostControl.Name;
            return string.Format("_{0}UnpinnedTabArea{1}", name, side.ToString());
        }

        /// <summary>
        /// Fills the tab area slot for one side, preferring a leftover area from
        /// UnusedUnpinnedTabAreas over a new one. A reused area is removed from the unused list,
        /// re-docked and slotted; a new area is also given its owner and added to the host control.
        /// </summary>
        private void CreateUnpinnedTabArea(DockedSide side)
        {
            UnpinnedTabArea tabArea = null;

            // Look for an unused tab area with the proper dock style.
            //
            if (this.UnusedUnpinnedTabAreas.Count > 0)
            {
                DockStyle dockStyle = DockedSideToDockStyle(side);
                string sideAreaName = this.GetUnpinnedTabAreaName(side);
                // Only a live area docked to, or named for, the matching side is reused. Reusing it
                // avoids creating a duplicate designer component.
                foreach (UnpinnedTabArea existingArea in this.UnusedUnpinnedTabAreas)
                {
                    // The first match wins; e.g. for Left, an area already docked Left qualifies,
                    // as does an undocked one named "_Form1UnpinnedTabAreaLeft". Disposed areas
                    // are passed over.
                    if ((existingArea.Dock == dockStyle || existingArea.Name == sideAreaName) && !existingArea.IsDisposed)
                    {
                        tabArea = existingArea;
                        break;
                    }
                }

                // use an existing area
                if (tabArea != null)
                {
                    this.UnusedUnpinnedTabAreas.Remove(tabArea);
                    // Dock is set before SetTabArea because SetTabArea picks the slot from the
                    // area's Dock value; a name-matched area with another dock would otherwise
                    // land in the wrong slot.
                    tabArea.Dock = dockStyle;
                    this.SetTabArea(tabArea);
                    return;
                }
            }

            string areaName = this.GetUnpinnedTabAreaName(side);

            // create a new area
            tabArea = this.CreateControl(typeof(UnpinnedTabArea), areaName) as UnpinnedTabArea;

            // Without a designer host CreateControl returns null, so the area is constructed
            // directly and named by hand.
            if (tabArea == null)
            {
                tabArea = new UnpinnedTabArea();
                tabArea.Name = areaName;
            }

            // Dock must be assigned before SetTabArea for the same slot-selection reason as in the
            // reuse path.
            tabArea.Dock = DockedSideToDockStyle(side);
            tabArea.Owner = this;

            this.SetTabArea(tabArea);

            // The area is added to the host only after its owner and slot are in place.
            this.ReparentControl(tabArea, this.HostControl);
        }

        /// <summary>
        /// Moves a control to a new parent, or detaches it when newParent is null, while keeping
        /// keyboard focus, layout and native control state intact. It returns without doing
        /// anything for a null or disposing control, a disposing target, during the manager's
        /// unhooking in dispose, when the parent would not change, or while a nested host designer
        /// closes. Any exception along the way is swallowed, so a failure leaves the control
        /// wherever the steps had reached.
        /// </summary>
        internal void ReparentControl(Control control, Control newParent)
        {
            if (control == null)
                return;

			// While a designer host exists but has no root component, nothing is moved.
			if (DesignerHost != null && DesignerHost.RootComponent == null)
				return;

            // just in case items are being automatically disposed
            // in the opposite order - i.e. parent first, then children
            //
            if (control.Disposing || control.IsDisposed)
                return;
            if (newParent != null)
            {
                if (newParent.IsDisposed || newParent.Disposing)
                    return;
            }

            if (this.isUnhookingDuringDispose == true)
                return;

            try
            {
                
                // Fix for the following scenario:
                // Call to SetContainerControl results in
                // Call to SelectNextControl which eventually calls 
                // SelectNextIfFocused. If focus is on the control
                // being moved, it calls FindContainerControl which
                // changes focus. Focus should be reverted than after
                // iterating through the call stack
                //
                Control oldParent = Utilities.GetParent(control);

                // Moving a control into its current parent is a no-op, so repeated calls with the
                // same target cost nothing.
                if (oldParent == newParent || this.IsWithinClosingNestedHostDesigner)
                    return;

                // Whether the control or its target sits on Form.ActiveForm is captured before the
                // move, since removing the control can change which form is active; both values
                // decide whether the form is reactivated after the add.
                bool controlOldParentActive = this.IsOnActiveForm(control);
                bool controlNewParentActive;

                if (newParent != null)
                    controlNewParentActive = this.IsOnActiveForm(newParent);
                else
                    controlNewParentActive = false;

                if (oldParent != null)
                {
                    Form oldParentForm = Utilities.FindForm(oldParent);

                    // Focus is repaired only at run time, and only when the moving control is, or
                    // contains, the active control of its form or of a nested ContainerControl.
                    if (this.IsDesignMode == false &&
                        oldParentForm != null &&
                        this.ContainsActiveControl(control, oldParentForm))
                    {
                        // When the active control is being removed, setting the
                        // active control to null could result in the focus 
                        // switching to another unrelated app. Instead, we
                        // set the form's active control to the control's parent. If
                        // that control belonged to a container control which had its
                        // active control persisted then we reset that container's
                        // active control instead
                        try
                        {
                            // We need to protect against the active control being the form - we can't
                            // reset a form's active control with null.
                            //
                            Control oldParentSiblingControl = Utilities.GetParent(control);
                            // The form's active control becomes the control's current parent,
                            // unless that parent is the form itself, so focus stays within this
                            // form.
                            if (oldParentSiblingControl != oldParentForm)
                                Utilities.SetActiveControl(oldParentForm, oldParentSiblingControl);

                            IContainerControl oldIContainer = Utilities.GetContainerControl(control);

                            // A nested container other than the form whose active control lies
                            // inside the moving control has that active control cleared, so it no
                            // longer points at a control it is losing. Failures here are ignored
                            // so focus handling never blocks the move.
                            if (oldIContainer != null &&
                                oldIContainer != oldParentForm &&
                                ContainsActiveControl(control))
                            {
                                Utilities.SetActiveControl(oldIContainer, null);
                            }
                        }
                        catch
                        {
                        }
                    }

                    if (newParent == null)
                    {
                        // With no new parent the control is removed from the old parent's
                        // collection explicitly before Parent is cleared.
                        oldParent.Controls.Remove(control);
                    }
                    else
                    {
                        // By resetting the control's font (i.e. using its parent's),
                        // we don't keep the host form's font which may not have been
                        // populated at the control's initial creation.
                        if (control is DockControlBase)
                        {
                            // Assigning Font to itself stores the font the control currently shows
                            // as its own value before it is detached; after the add it is set back
                            // to null.
                            control.Font = control.Font;
                        }
                    }

                    control.Parent = null;
                }

                if (newParent != null)
                {
                    // Layout is suspended on both the new parent and its form, so adding the
                    // control runs no layout on either until they are resumed.
                    newParent.SuspendLayout();
                    Form newParentForm = Utilities.FindForm(newParent);

                    if (newParentForm != null)
                        newParentForm.SuspendLayout();

                    newParent.Controls.Add(control);

                    if (newParentForm != null)
                    {
                        // resume the parent before the form so that we fall into
                        // .Net's optimized section where we don't go through
                        // the default wndproc when resumig the form's layout.
                        // 
                        newParent.ResumeLayout(false);

                        // Both resumes pass false, so this method forces no immediate layout pass.
                        newParentForm.ResumeLayout(false);

                        // bug - http://support.microsoft.com/default.aspx?scid=kb;en-us;Q330554
                        // if either were active, reactivate the toplevel form
                        if (this.IsDesignMode == false && 
                            (controlOldParentActive || controlNewParentActive))
                        {
                            // The form holding the new parent is reactivated only at run time,
                            // only while some form is active, and only if the control or its new
                            // parent was on the active form before the move.
                            if (Utilities.ActiveForm != null)
                                Utilities.ActivateForm(newParentForm);
                        }
                    }
                    else
                        newParent.ResumeLayout(false);

                    if (control is DockControlBase)
                    {
                        // Clearing Font makes the control inherit its font from the new parent
                        // again, undoing the self-assignment made before the detach.
                        control.Font = null;
                    }
                }
                else
                    control.Parent = null;

                // we need to reset the treetooltips when reparenting since we lose the ability to
                // disable their tooltips when they are recreated.
                //
                this.ResetTreeToolTips(control);

                // toggle the scrollbars of a textbox so that they are
                // displayed correctly after it has been moved.
                //
                TextBox tb = control as TextBox;
                // Switching ScrollBars to another value and back makes the text box redo its
                // scroll bars; e.g. a box set to Vertical goes to None and back to Vertical, while
                // one set to None goes to Both and back. Boxes without a handle are left alone.
                if (tb != null && tb.IsHandleCreated == true)
                {
                    ScrollBars visibleScroll = tb.ScrollBars;
                    
                    if (ScrollBars.None == visibleScroll)
                        tb.ScrollBars = ScrollBars.Both;
                    else
                        tb.ScrollBars = ScrollBars.None;

                    tb.ScrollBars = visibleScroll;
                }

                // Some controls lose native state when reparented within a user control,
                // so force their handles to be recreated.
                //
                if ( this.HostControl is UserControl && false == this.DesignMode )
                    this.RecreateControlHandles(control);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Recreates the native handle only for the control types accepted by
        /// IsHandleRecreationNeeded, and only when a handle exists. The reflective RecreateHandle
        /// call is tried first; the property toggles in ForceRecreateHandleManually run only when
        /// that call could not be made.
        /// </summary>
        private void RecreateControlHandles(Control control)
        {
            if (IsHandleRecreationNeeded(control) == false)
                return;

            // first try to recreate the handle through reflection
            if (ForceRecreateHandle(control) == false)
            {
                // if not available - we need to simulate it.
                ForceRecreateHandleManually(control);
            }
        }

        /// <summary>
        /// Each branch sets one style property to a different value and then restores it, which
        /// makes the control rebuild its window while the visible setting ends unchanged. Types
        /// without a branch are untouched; the branches cover the same types
        /// IsHandleRecreationNeeded accepts.
        /// </summary>
        private static void ForceRecreateHandleManually(Control control)
        {
            // Changing certain properties of these controls to a different value
            // and back causes their handles to be recreated.
            if ( control is TextBox) 
            {
                TextBox tbox = control as TextBox;
                if (tbox != null)
                {
                    ScrollBars savedSettings = tbox.ScrollBars;

                    if (ScrollBars.None == savedSettings)
                        tbox.ScrollBars = ScrollBars.Both;
                    else
                        tbox.ScrollBars = ScrollBars.None;

                    tbox.ScrollBars = savedSettings;
                }
            }
            else if (control is TreeView) 
            {
                TreeView view = control as TreeView;
                // Inverting a boolean twice restores it; e.g. CheckBoxes false becomes true, then
                // false again.
                view.CheckBoxes = !view.CheckBoxes;
                view.CheckBoxes = !view.CheckBoxes;
            }
            else if (control is TrackBar)
            {
                TrackBar view = control as TrackBar;
                TickStyle styleSaved = view.TickStyle;

                if (TickStyle.None == styleSaved)
                    view.TickStyle = TickStyle.Both;
                else
                    view.TickStyle = TickStyle.None;

                view.TickStyle = styleSaved;
            }
            else if (control is MonthCalendar)
            {
                // Unlike the other branches this assigns MonthlyBoldedDates its own value instead
                // of toggling a setting.
                MonthCalendar view = control as MonthCalendar;

                // attempt to force it to recreate the handle.
                // we're doing this at create so it should have no 
                // adverse effect
                view.MonthlyBoldedDates = view.MonthlyBoldedDates;
            }
            else if (control is ListView)
            {
                ((ListView)control).Scrollable = !((ListView)control).Scrollable;
                ((ListView)control).Scrollable = !((ListView)control).Scrollable;
            }
            else if (control is DateTimePicker)
            {
                ((DateTimePicker)control).ShowCheckBox = !((DateTimePicker)control).ShowCheckBox;
                ((DateTimePicker)control).ShowCheckBox = !((DateTimePicker)control).ShowCheckBox;
            }
            else if (control is RichTextBox)
            {
                RichTextBox tbox = control as RichTextBox;
                if (tbox != null)
                {
                    // RichTextBox derives from TextBoxBase rather than TextBox, so the earlier
                    // TextBox branch does not catch it; this mirrors that toggle with
                    // RichTextBoxScrollBars.
                    RichTextBoxScrollBars savedSettings = tbox.ScrollBars;

                    if (RichTextBoxScrollBars.None == savedSettings)
                        tbox.ScrollBars = RichTextBoxScrollBars.Both;
                    else
                        tbox.ScrollBars = RichTextBoxScrollBars.None;

                    tbox.ScrollBars = savedSettings;
                }
            }
            else if (control is ToolBar)
            {
                ((ToolBar)control).Divider = !((ToolBar)control).Divider;
                ((ToolBar)control).Divider = !((ToolBar)control).Divider;
            }
            else if (control is StatusBar)
            {
                StatusBar bar = control as StatusBar;
                bar.SizingGrip = !bar.SizingGrip;
                bar.SizingGrip = !bar.SizingGrip;
            }
        }

        /// <summary>
        /// A control with no handle yet needs nothing, since its handle will be created fresh when
        /// it is first shown.
        /// </summary>
        private static bool IsHandleRecreationNeeded(Control control)
        {
            if (control == null || control.IsHandleCreated == false)
                return false;

            return
                control is TextBox ||
                control is TrackBar ||
                control is MonthCalendar || 
                control is ListView ||
                control is RichTextBox ||
                control is DateTimePicker ||
                control is TreeView ||
                control is StatusBar ||
                control is ToolBar;
        }

        /// <summary>
        /// Returns true only when the non-public RecreateHandle method was invoked. It returns
        /// false when the reflection permission cannot be asserted, when the call is refused with a
        /// SecurityException, or when the method is not found; any other exception escapes to the
        /// caller, which is ReparentControl's catch.
        /// </summary>
        private static bool ForceRecreateHandle(Control control)
        {
            // Assert reflection permission since we invoke a non-public method.
            //
            ReflectionPermission reflectionPermission;
            try
            {
                reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);
                reflectionPermission.Assert();
            }
            catch (SecurityException)
            {
                return false;
            }

            bool retVal = false;
            // Instance and NonPublic with InvokeMethod let InvokeMember reach the protected
            // RecreateHandle through the control's runtime type, called with no arguments.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod;
            try
            {
                control.GetType().InvokeMember(
                    "RecreateHandle",
                    flags,
                    null,
                    control, 
                    null);

                retVal = true;
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (System.MissingMethodException)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Walks down the chain of active controls: true when the container's active control is the
        /// given control or lies inside it, otherwise it recurses into that active control when it
        /// is itself a ContainerControl. A null active control yields false.
        /// </summary>
        private bool ContainsActiveControl(Control control, ContainerControl container)
        {
            if (control == null || container == null)
                return false;

            Control activeControl = container.ActiveControl;

            if (control == activeControl || control.Contains(activeControl))
                return true;

            ContainerControl childContainer = activeControl as ContainerControl;

            if (childContainer != null)
                return ContainsActiveControl(control, childContainer);

            return false;
        }

        /// <summary>
        /// Walks up the Parent chain from the active control of the control's own container
        /// control; true when the control itself is reached, false when the chain ends or no
        /// container is found.
        /// </summary>
        private static bool ContainsActiveControl(Control control)
        {
            IContainerControl container = Utilities.GetContainerControl(control);

            if (container == null)
                return false;

            Control c = container.ActiveControl;

            while (c != null)
            {
                if (c == control)
                    return true;

                c = Utilities.GetParent(c);
            }

            return false;
        }

        /// <summary>
        /// Descends the child tree and resets tool tips on each TreeView it meets; a TreeView's own
        /// children are not visited, and a control without a handle ends the search for its whole
        /// subtree.
        /// </summary>
        internal void ResetTreeToolTips(Control control)
        {
            if (control.IsHandleCreated == false)
                return;

            if (control is System.Windows.Forms.TreeView)
            {
                NativeWindowMethods.ResetTreeTooltips(control as TreeView);
                return;
            }

            foreach (Control cur in control.Controls)
            {
                this.ResetTreeToolTips(cur);
            }
        }

        /// <summary>
        /// Walks the control's Parent chain looking for Form.ActiveForm; true if the control or any
        /// ancestor is the active form. Reading the active form needs the AllWindows UI permission,
        /// and if that cannot be asserted the answer is false.
        /// </summary>
        private bool IsOnActiveForm(Control control)
        {
            // Need to protect in a non-fulltrust environments
            // since we are trusting only this assembly
            //
            try
            {
                UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
                perm.Assert();


                Form activeForm = Form.ActiveForm;

                while (control != null)
                {
                    if (activeForm == control)
                    {
                        return true;
                    }

                    control = control.Parent;
                }
            }
            catch (SecurityException)
            {
            }

            return false;
        }

        /// <summary>
        /// E.g. a host named "Form1" gives "_Form1AutoHideControl".
        /// </summary>
        internal string GetAutoHideControlName()
        {
            string name = this.HostControl.Name;
            return string.Format("_{0}AutoHideControl", name);
        }

        /// <summary>
        /// Does nothing while a live auto-hide control exists, so repeated calls keep one instance;
        /// a disposed one is replaced. A new control copies AllowDrop from the manager and is added
        /// to the host control.
        /// </summary>
        private void CreateAutoHideControl()
        {
            if (this.AutoHideControl != null && this.AutoHideControl.IsDisposed == false)
                return;

            string name = this.GetAutoHideControlName();

            autoHideControl = this.CreateControl(typeof(AutoHideControl), name) as AutoHideControl;

            if (autoHideControl == null)
            {
                autoHideControl = new AutoHideControl();
                autoHideControl.Name = name;
            }

            autoHideControl.Owner = this;
            autoHideControl.AllowDrop = this.AllowDrop;

            this.ReparentControl(autoHideControl, this.HostControl);
        }

        /// <summary>
        /// The four tab areas are created only when every slot is empty, in the order Left, Right,
        /// Top, Bottom; if any slot is already filled none are created. The auto-hide control is
        /// ensured either way.
        /// </summary>
        private void CreateManagedControls()
        {
            if (this.HasUnpinnedTabAreas == false)
            {
                this.CreateUnpinnedTabArea(DockedSide.Left);
                this.CreateUnpinnedTabArea(DockedSide.Right);
                this.CreateUnpinnedTabArea(DockedSide.Top);
                this.CreateUnpinnedTabArea(DockedSide.Bottom);
            }

            this.CreateAutoHideControl();
        }

        #region CreateDockingArea

        /// <summary>
        /// Returns a docking area registered in WindowDockingAreas and owned by this manager.
        /// Unless alwaysCreateNew is set, an entry from UnusedWindowDockingAreas chosen by
        /// GetControl for the inherited flag is reused; if that gives null or a disposed area, the
        /// method calls itself once with alwaysCreateNew true, which builds a new area through the
        /// designer host when present.
        /// </summary>
        private WindowDockingArea CreateDockingArea(bool inherited, bool alwaysCreateNew)
        {
            WindowDockingArea dockingArea = null;

            if (alwaysCreateNew == false && this.UnusedWindowDockingAreas.Count > 0)
            {
                dockingArea = this.GetControl(this.UnusedWindowDockingAreas, inherited) as WindowDockingArea;

                if (dockingArea == null || dockingArea.IsDisposed || dockingArea.Disposing)
                    return this.CreateDockingArea(inherited, true);
            }
            else
            {
                IDesignerHost host = this.DesignerHost;

                if (host != null)
                {
                    dockingArea = host.CreateComponent(typeof(WindowDockingArea)) as WindowDockingArea;
                }
                else
                {
                    dockingArea = new WindowDockingArea();
                }
            }

            // Always initialize the context menu.
            //
            this.InitializeContextMenu(dockingArea);

            // The context menu, drop setting and host font are applied to reused and new areas
            // alike before registration.
            if (this.CanSetAllowDrop)
                this.InitializeAllowDrop(dockingArea, this.AllowDrop);

            if (this.HostControl != null)
                dockingArea.Font = this.HostControl.Font;

            this.WindowDockingAreas.Add(dockingArea);
            dockingArea.Owner = this;
            return dockingArea;
        }

        #endregion CreateDockingArea

        #region CreateFloatingWindow

        /// <summary>
        /// Kept as its own method so the container that needs unmanaged code permission is
        /// constructed inside the assert made by CreateFloatingWindow.
        /// </summary>
        private FloatingWindowContainer CreateUnmanagedFloatingWindowContainer()
        {
            return new FloatingWindowContainerEx();
        }

        /// <summary>
        /// Reuses the last entry of UnusedFloatingWindows, removing it from that list. Otherwise it
        /// builds the extended container under an unmanaged code assert; if that throws, the assert
        /// is reverted and a plain container is built, provided the SafeTopLevelWindows UI
        /// permission can be asserted and demanded. Returns null when neither works, so callers
        /// must check the result.
        /// </summary>
        private FloatingWindowContainer CreateFloatingWindow()
        {
            FloatingWindowContainer floatingWindow = null;

            if (this.UnusedFloatingWindows.Count > 0)
            {
                // Taking the last index removes from the end of the list, so the other entries
                // need not shift.
                int index = this.UnusedFloatingWindows.Count - 1;
                floatingWindow = this.UnusedFloatingWindows[index] as FloatingWindowContainer;
                this.UnusedFloatingWindows.RemoveAt(index);
            }
            else
            {
                // Assert unmanaged code permission to create a floating window
                // in a non-trusting enviornment
                //
                SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                try
                {
                    perm.Assert();

                    floatingWindow = this.CreateUnmanagedFloatingWindowContainer();
                }
                catch
                {
                    CodeAccessPermission.RevertAssert();

                    UIPermission uiPerms = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);

                    try
                    {
                        uiPerms.Assert();
                        uiPerms.Demand();
                    }
                    catch
                    {
                        return null;
                    }

                    floatingWindow = new FloatingWindowContainer();
                }
            }

            // Only a window actually obtained reaches this point; the null return above skips
            // registration.
            if (this.CanSetAllowDrop)
                this.InitializeAllowDrop(floatingWindow, this.AllowDrop);

            this.FloatingWindows.Add(floatingWindow);
            return floatingWindow;
        }

        #endregion CreateFloatingWindow

        #region CreateDockableWindow

        /// <summary>
        /// Same reuse-or-create pattern as CreateDockingArea: an unusable entry from
        /// UnusedDockableWindows leads to one recursive call that always creates a new window. The
        /// result is registered in DockableWindows and owned by this manager.
        /// </summary>
        private DockableWindow CreateDockableWindow(bool inherited, bool alwaysCreateNew)
        {
            DockableWindow dockableWindow = null;

            if (alwaysCreateNew == false && this.UnusedDockableWindows.Count > 0)
            {
                dockableWindow = this.GetControl(this.UnusedDockableWindows, inherited) as DockableWindow;

                if (dockableWindow == null || dockableWindow.IsDisposed || dockableWindow.Disposing)
                    return this.CreateDockableWindow(inherited, true);
            }
            else
            {
                IDesignerHost host = this.DesignerHost;

                if (host != null)
                {
                    dockableWindow = host.CreateComponent(typeof(DockableWindow)) as DockableWindow;
                }
                else
                {
                    dockableWindow = new DockableWindow();
                }
            }

            // Always initialize the context menu.
            //
            this.InitializeContextMenu(dockableWindow);

            if (this.CanSetAllowDrop)
                this.InitializeAllowDrop(dockableWindow, this.AllowDrop);

            this.DockableWindows.Add(dockableWindow);
            dockableWindow.Owner = this;

            // Always set the binding context so that the binding manager change
            // is hooked, even when the host control is inside an MdiChild.
            //
            if (this.HostControl != null && this.IsDesignMode == false)
                dockableWindow.BindingContext = this.HostControl.BindingContext;

            return dockableWindow;
        }

        #endregion CreateDockableWindow

        /// <summary>
        /// Sets the container returned by GetPaneContainer undocked and visible only when both the
        /// manager and the pane are visible. The pane's container is placed into the docking area
        /// before the pane's control is placed into the container, so the control joins a parent
        /// already in position.
        /// </summary>
        private void CreatePaneContainer(DockableControlPane pane, WindowDockingArea dockingArea)
        {
            DockableWindow paneContainer = this.GetPaneContainer(pane);

            paneContainer.Dock = DockStyle.None;
            paneContainer.Visible = this.Visible && pane.IsVisible;

            this.ReparentControl(pane.Container, dockingArea);
            this.ReparentControl(pane.Control, pane.Container);
        }

        /// <summary>
        /// Kept as its own method so the form that needs unmanaged code permission is constructed
        /// inside the assert made by CreateMdiChildForm.
        /// </summary>
        private MdiChildFormBase CreateUnmanagedMdiChildForm(DockableControlPane pane)
        {
            return new MdiChildForm(pane, this);
        }

        /// <summary>
        /// Builds an MdiChildForm for the pane under an unmanaged code assert, falling back to the
        /// base form type when that throws and the SafeTopLevelWindows permission can be asserted
        /// and demanded; returns null otherwise. Nothing is reused here. The form receives the
        /// context menu and drop setting and is added to MdiChildForms.
        /// </summary>
        private MdiChildFormBase CreateMdiChildForm(DockableControlPane pane)
        {
            MdiChildFormBase mdiChildForm = null;

            // We need to enable the form to be created in partial trust environments.
            //
            SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

            try
            {
                perm.Assert();

                mdiChildForm = this.CreateUnmanagedMdiChildForm(pane);
            }
            catch
            {
                CodeAccessPermission.RevertAssert();

                UIPermission uiPerms = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);

                try
                {
                    uiPerms.Assert();
                    uiPerms.Demand();
                }
                catch
                {
                    return null;
                }

                // Create a MdiChildFormBase which should also be able to create a form
                // in a partial trust environment.
                mdiChildForm = new MdiChildFormBase(pane, this);
            }

            this.InitializeContextMenu(mdiChildForm);

            if (this.CanSetAllowDrop)
                InitializeAllowDrop(mdiChildForm, this.AllowDrop);

            this.MdiChildForms.Add(mdiChildForm);

            return mdiChildForm;
        }

        internal bool IsDisposing
        {
            get { return this.isDisposing; }
        }

        /// <summary>
        /// Sorts controls reported during initialization into the manager's lists. A tab area
        /// docked to a side fills that side's slot, while an undocked one waits in
        /// UnusedUnpinnedTabAreas. Docking areas and dockable windows already in the used or unused
        /// list are ignored; others are parked as unused for the Create methods to reuse. An
        /// AutoHideControl becomes the manager's auto-hide control, replacing any earlier
        /// reference.
        /// </summary>
        protected override void ManagedControlInitialized(Control control)
        {
            if (control == null)
                return;

            // if it's an unpinned tab area without a dock style,
            // add it to the unused tab areas.
            if (control is Infragistics.Win.UltraWinDock.UnpinnedTabArea)
            {
                if ( control.Dock == DockStyle.None )
                    this.UnusedUnpinnedTabAreas.Add(control);
                else
                    SetTabArea((UnpinnedTabArea)control);
            }
            else if (control is WindowDockingArea)
            {
                if (this.WindowDockingAreas.Contains(control) == true || this.UnusedWindowDockingAreas.Contains(control) == true)
                    return;

                this.UnusedWindowDockingAreas.Add(control);
                // Parked docking areas are undocked so they take no room on the host until reused.
                control.Dock = DockStyle.None;
            }
            else if (control is DockableWindow)
            {
                if (this.DockableWindows.Contains(control) == true || this.UnusedDockableWindows.Contains(control) == true)
                    return;

                this.UnusedDockableWindows.Add(control);
            }
            else if (control is AutoHideControl)
            {
                autoHideControl = (AutoHideControl)control;
            }
        }

        /// <summary>
        /// Ensures that all the existing controls are held by the collection of DockablePanes.
        /// </summary>
        private void InitializeControlPanesCollection()
        {
            this.FindPaneWithCriteria(this.ControlPanes, new DoesPaneMeetCriteria(DoesControlPaneExist));
        }

        /// <summary>
        /// Syncs the enabled state and visibility of the unpinned tab areas
        /// with those of the manager
        /// </summary>
        private void InitializeUnpinnedTabAreas()
        {
            // Reads four slots and dereferences each, so all four tab areas must exist first, e.g.
            // after CreateManagedControls.
            for (int i = 0; i < 4; i++)
            {
                UnpinnedTabArea tabArea = this.tabAreas[i];
                tabArea.Enabled = this.Enabled;
                tabArea.Visible = this.IsUnpinnedTabAreaVisible(tabArea);
            }
        }

        /// <summary>
        /// Decision order: null or ShowUnpinnedTabAreas False gives false, a hidden manager gives
        /// false, a resolved value of True gives true, and otherwise the area shows only when it
        /// holds tab groups. E.g. a visible manager with a resolved value other than True and an
        /// area with 0 tab groups gives false.
        /// </summary>
        internal bool IsUnpinnedTabAreaVisible(UnpinnedTabArea tabArea)
        {
            if (tabArea == null)
                return false;

            if (ShowUnpinnedTabAreas == DefaultableBoolean.False)
                return false;

            if (this.Visible)
            {
                if (ShowUnpinnedTabAreasResolved != DefaultableBoolean.True)
                    return tabArea.TabGroups.Count > 0;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts the pane's docked location to a DockStyle and returns the first tab area docked
        /// the same way; null when the pane has no dock area pane or no area matches.
        /// </summary>
        internal UnpinnedTabArea GetUnpinnedAreaForPane(DockableControlPane pane)
        {
            DockAreaPane dockAreaPane = pane.DockAreaPane;

            if (dockAreaPane == null)
                return null;

            DockStyle dockStyle = DockAreaPane.DockedLocationToDockStyle(dockAreaPane.DockedLocation);

            foreach (UnpinnedTabArea area in this.UnpinnedTabAreas)
            {
                if (dockStyle == area.Dock)
                    return area;
            }

            return null;
        }

        /// <summary>
        /// Re-evaluates each filled slot with IsUnpinnedTabAreaVisible; empty slots are skipped.
        /// </summary>
        private void ResetUnpinnedTabAreaVisibility()
        {
            foreach (UnpinnedTabArea area in this.UnpinnedTabAreas)
            {
                if (area != null)
                    area.Visible = this.IsUnpinnedTabAreaVisible(area);
            }
        }

        /// <summary>
        /// Hides each live floating window while the host form or its parent is minimized, when
        /// show is false, or when its dock area pane is missing or hidden. Otherwise at run time it
        /// follows ShowFloatingWindows while the manager is visible, and at design time it also
        /// stays hidden when HideFloatingWindowsAtDesignTime is set. Disposed or disposing windows
        /// are skipped, and graphics caching is ended in finally so it stays balanced if a change
        /// throws.
        /// </summary>
        private void ResetFloatingWindowVisibility(bool show)
        {
            try
            {
                DrawUtility.BeginGraphicsCaching();

                // We have to take into account a minimized host form parent
                // when deciding to show floating window containers.
                bool hostControlFormIsMinimzed = false;
                if (null != this.hookedHostControlForm && FormWindowState.Minimized == this.hookedHostControlForm.WindowState)
                {
                    hostControlFormIsMinimzed = true;
                }
                else if (this.hookedHostFormParent != null && this.hookedHostFormParent.WindowState == FormWindowState.Minimized)
                {
                    hostControlFormIsMinimzed = true;
                }

                foreach (FloatingWindowContainer item in this.FloatingWindows)
                {
                    if (item != null && false == item.IsDisposed && false == item.Disposing)
                    {
                        if (true == hostControlFormIsMinimzed || false == show || item.DockAreaPane == null || item.DockAreaPane.IsVisible == false)
                        {
                            item.Visible = false;
                        }
                        else
                        {
                            if (true == this.IsDesignMode)
                            {
                                item.Visible = (true == show && true == this.Visible && true == this.ShowFloatingWindows && false == this.HideFloatingWindowsAtDesignTime) ? true : false;
                            }
                            else
                            {
                                item.Visible = (true == show && true == this.Visible) ? this.ShowFloatingWindows : false;
                            }
                        }
                    }
                }
            }
            finally
            {
                DrawUtility.EndGraphicsCaching();
            }
        }

        /// <summary>
        /// Starts from the host's DisplayRectangle and carves off each visible child docked to a
        /// side whose priority level is at or above the threshold; Top and Left children also move
        /// the origin, while Fill and undocked children are ignored. E.g. 800x600 at 0,0 with a
        /// qualifying 30-high top child and 200-wide right child yields X 0, Y 30, width 600,
        /// height 570. With no host it returns Rectangle.Empty.
        /// </summary>
        internal Rectangle ContainingRect(int lowestDockAreaValue)
        {
            Control parent = this.HostControl;

            if (parent == null)
                return Rectangle.Empty;

            Rectangle containingRect = parent.DisplayRectangle;

            for (int index = 0; index < parent.Controls.Count; index++)
            {
                Control z = parent.Controls[index];

                if (!z.Visible)
                    continue;

                int priority = DockingAreaManager.GetPriorityLevel(z);

                if (priority >= lowestDockAreaValue)
                {
                    Rectangle boundsOfz = z.Bounds;

                    switch (z.Dock)
                    {
                        case DockStyle.Top:
                            containingRect.Height -= boundsOfz.Height;
                            containingRect.Y += boundsOfz.Height;
                            break;

                        case DockStyle.Bottom:
                            containingRect.Height -= boundsOfz.Height;
                            break;

                        case DockStyle.Left:
                            containingRect.Width -= boundsOfz.Width;
                            containingRect.X += boundsOfz.Width;
                            break;

                        case DockStyle.Right:
                            containingRect.Width -= boundsOfz.Width;
                            break;
                    }
                }
            }


            return containingRect;
        }

        internal Rectangle OuterUnpinnedTabAreaBounds
        {
            get
            {
                return this.ContainingRect(301);
            }
        }

        internal Rectangle InnerUnpinnedTabAreaBounds
        {
            get
            {
                return this.ContainingRect(199);
            }
        }

        internal Rectangle InnerDockAreaBounds
        {
            get
            {
                // The threshold falls as docking areas are registered; e.g. with three areas it is
                // 97, so more children qualify.
                return this.ContainingRect(100 - this.WindowDockingAreas.Count);
            }
        }

        /// <summary>
        /// Finds the innermost edges left by all visible side-docked children, regardless of
        /// priority: the largest Bottom of top-docked ones, the smallest Top of bottom-docked ones,
        /// the largest Right of left-docked ones and the smallest Left of right-docked ones. A -1
        /// marks a side with no such child, which then falls back to the display rectangle's edge.
        /// E.g. top children ending at 25 and 50 give a top of 50.
        /// </summary>
        internal Rectangle InnerDockedControlsBounds
        {
            get
            {
                if (this.HostControl == null)
                    return Rectangle.Empty;

                ContainerControl parent = this.HostControl;

                Rectangle innerDisplayRect = parent.DisplayRectangle;

                int top = -1;
                int bottom = -1;
                int left = -1;
                int right = -1;

                foreach (Control z in parent.Controls)
                {
                    if (z.Visible == false)
                        continue;
                    switch (z.Dock)
                    {
                        case DockStyle.Top:
                            if (top == -1 || top < z.Bottom)
                                top = z.Bottom;
                            break;

                        case DockStyle.Bottom:
                            if (bottom == -1 || bottom > z.Top)
                                bottom = z.Top;
                            break;

                        case DockStyle.Left:
                            if (left == -1 || left < z.Right)
                                left = z.Right;
                            break;

                        case DockStyle.Right:
                            if (right == -1 || right > z.Left)
                                right = z.Left;
                            break;
                    }
                }

                if (left == -1)
                    left = innerDisplayRect.Left;

                if (right == -1)
                    right = innerDisplayRect.Right;

                if (top == -1)
                    top = innerDisplayRect.Top;

                if (bottom == -1)
                    bottom = innerDisplayRect.Bottom;

                System.Drawing.Rectangle dockedBounds = Rectangle.FromLTRB(left, top, right, bottom);

                return dockedBounds;
            }
        }

        /// <summary>
        /// Indexes the slot array by the side's integer value; the slot is null when no area was
        /// set for that side.
        /// </summary>
        internal UnpinnedTabArea GetTabArea(DockedSide side)
        {
            return this.tabAreas[(int)side];
        }

        /// <summary>
        /// The slot comes from the area's current Dock, so Dock must be set first; a later area
        /// with the same dock replaces the earlier one in that slot.
        /// </summary>
        private void SetTabArea(UnpinnedTabArea tabArea)
        {
            DockedSide side = DockStyleToDockedSide(tabArea.Dock);
            int index = (int)side;
            this.tabAreas[index] = tabArea;
        }

        internal Infragistics.Win.UltraWinDock.AutoHideControl AutoHideControl
        {
            get { return this.autoHideControl; }
        }

        /// <summary>
        /// This and the list properties below are created on first access with small initial
        /// capacities, so they never return null.
        /// </summary>
        internal ArrayList WindowDockingAreas
        {
            get
            {
                if (this.windowDockingAreas == null)
                    this.windowDockingAreas = new ArrayList(4);

                return this.windowDockingAreas;
            }
        }

        internal ArrayList DockableWindows
        {
            get
            {
                if (this.dockableWindows == null)
                    this.dockableWindows = new ArrayList(5);

                return this.dockableWindows;
            }
        }

        internal ArrayList FloatingWindows
        {
            get
            {
                if (this.floatingWindows == null)
                    this.floatingWindows = new ArrayList(5);

                return this.floatingWindows;
            }
        }

        internal ArrayList MdiChildForms
        {
            get
            {
                if (this.mdiChildForms == null)
                    this.mdiChildForms = new ArrayList(5);

                return this.mdiChildForms;
            }
        }

        internal UnpinnedTabArea[] UnpinnedTabAreas
        {
            get { return this.tabAreas; }
        }

        internal ArrayList UnusedDockableWindows
        {
            get
            {
                if (this.unusedDockableWindows == null)
                    this.unusedDockableWindows = new ArrayList(3);

                return this.unusedDockableWindows;
            }
        }

        internal ArrayList UnusedWindowDockingAreas
        {
            get
            {
                if (this.unusedWindowDockingAreas == null)
                    this.unusedWindowDockingAreas = new ArrayList(3);

                return this.unusedWindowDockingAreas;
            }
        }

        internal ArrayList UnusedFloatingWindows
        {
            get
            {
                if (this.unusedFloatingWindows == null)
                    this.unusedFloatingWindows = new ArrayList(3);

                return this.unusedFloatingWindows;
            }
        }

        /// <summary>
        /// Backed by the uninitializedTabAreas field; it holds undocked tab areas waiting for
        /// CreateUnpinnedTabArea to reuse them.
        /// </summary>
        internal ArrayList UnusedUnpinnedTabAreas
        {
            get
            {
                if (this.uninitializedTabAreas == null)
                    this.uninitializedTabAreas = new ArrayList(4);

                return this.uninitializedTabAreas;
            }
        }
    }
}
