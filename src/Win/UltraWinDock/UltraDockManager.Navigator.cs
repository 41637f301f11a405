using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Configuration;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{

	/// <summary>
	/// Represents the Infragistics enhanced version of the standard .NET docking framework.
	/// </summary>
	public partial class UltraDockManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, ISerializable, System.Runtime.Serialization.IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
        #region Public Properties

		#region NavigatorSettings
		/// <summary>
		/// Provides a single access point for all settings that control the behavior of the navigator form that is used to switch between panes.
		/// </summary>
		/// <remarks>
		/// <p class="body">When navigation form is showing (see <b>ShowNavigator</b> method), the end-user can press <b>CTRL + TAB</b> to go to the next item in the navigation order and <b>CTRL + SHIFT + TAB</b> to go to previous one. <b>TAB</b> and <b>SHIFT + TAB</b> have the same effect but are not safe to use in code because they may navigate to controls other than the navigation form.</p>
		/// <p class="body">The isntance of <b>NavigatorSettings</b> returned by the <b>NavigatorSettings</b> property is shared so changing a setting in that instance changes that setting for all the panes that are associated with the manager.</p>	
		/// </remarks>
		/// <seealso cref="UltraDockManager.ShowNavigator"/>
		[LocalizedDescription("LD_UltraDockManager_P_NavigatorSettings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigatorSettings NavigatorSettings
		{
			get
			{
				// The settings object is created on first read. InitControl ties it to this
				// manager, and the SubObjectPropChanged hookup forwards its property changes to
				// the manager's handler. Every later read returns this same shared instance.
				if (null == this.navigatorSettings)
				{
					this.navigatorSettings = new NavigatorSettings();
					this.navigatorSettings.InitControl(this);
					this.navigatorSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.navigatorSettings;
			}
		}

		/// <summary>
		/// Returns true if the navigator Settings property has been set.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigatorSettings
		{
			get
			{
				// Checks the field, not the property, so asking never creates the settings object.
				return (null != this.navigatorSettings);
			}
		}

		/// <summary>
		/// Resets the NavigatorSettings property to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigatorSettings()
		{
			// Goes through HasNavigatorSettings rather than the property, so resetting never
			// creates an instance just to reset it. When none exists yet there is nothing to
			// reset.
			if (this.HasNavigatorSettings)
			{
				this.navigatorSettings.Reset();
			}
		}
		#endregion //NavigatorSettings
		#endregion //Public Properties

		#region Public Methods

		#region ShowNavigator
		/// <summary>
		/// Displays the navigator form that is used to switch between panes.
		/// </summary>
		public void ShowNavigator()
		{
			// Passes userRequested and isShiftKeyDown as false, whereas the message filter passes
			// true and the live Shift state. Does nothing while a navigator is already showing.
			this.ShowNavigatorInternal(false, false);
		}
		#endregion //ShowNavigator

		#endregion //Public Methods

		#region Private Properties

		/// <summary>
		/// Holds the images, and any streams, made for one showing of the navigator.
		/// DisposeFormIconImagesAndStreams empties the list and frees its contents when the form
		/// closes. The list is created on demand, which is why that method checks the field before
		/// touching the property.
		/// </summary>
		private ArrayList IconImagesAndStreamsList
		{
			get
			{
				if (null == this.iconImagesAndStreamsList)
					this.iconImagesAndStreamsList = new ArrayList();

				return this.iconImagesAndStreamsList;
			}
		}


		#endregion //Private Properties

        #region Infrastructure

        /// <summary>
        /// Specifies if <b>NavigatorSettings</b> need to be persisted.
        /// </summary>
        protected bool ShouldSerializeNavigatorSettings()
        {
            // Reads through the property, so if no settings object exists yet, one is created here
            // before it is asked whether anything differs from its defaults.
            return this.NavigatorSettings.ShouldSerialize();
        }

        #endregion //Infrastructure

        #region Private Methods

        #region UIE Methods

        #region CreateNavigatorForm

        /// <summary>
        /// Returns null when there is nothing to list, meaning no pane with ShowInNavigator and no
        /// visible MDI child; ShowNavigatorInternal then shows nothing. userRequested and
        /// isShiftKeyDown go straight to the NavigatorForm constructor.
        /// </summary>
        private NavigatorForm CreateNavigatorForm(bool userRequested, bool isShiftKeyDown)
        {
            // Create a list of items that need to have an image assigned to them.
            // We do this so that we can force the display of text only left-aligned
            // items without populating the ValueList with a bunch of transparent images
            // only for those items that need it.
            ArrayList itemAppearancesNeedingTransparentImage = new ArrayList();
            // Widest image among the pane items. It stays 0 when no pane has an image, and then no
            // placeholder bitmap is made.
            int maxImageWidth = 0;

            // Add an item to the ValueList for each pane that is to be displayed in the
            // navigator form.
            ValueList navigableItemList = new ValueList();
            for (int i = 0; i < this.ControlPanes.Count; i++)
            {
                DockableControlPane pane = this.ControlPanes[i];
                // Only panes with ShowInNavigator set get an item. The pane itself is the item's
                // DataValue, which ProcessNavigatorItemActivationAsync later casts back to a pane.
                if (pane.ShowInNavigator)
                {
                    ValueListItem item = navigableItemList.ValueListItems.Add(pane, pane.Text);
                    // The tag carries the label and tooltip. OnNavigatorFormSelectedIndexChanged
                    // reads it and marks it final once the description event has run.
                    item.Tag = new NavigatorItemDescriptionInfo(pane.Text, pane.ToolTipCaption);

                    Image image = this.GetTabImageFromPane(pane);
                    item.Appearance.Image = image;

                    if (null != image)
                        maxImageWidth = Math.Max(image.Width, maxImageWidth);
                    else
                        itemAppearancesNeedingTransparentImage.Add(item.Appearance);

                    InitializeNavigatorItemEventArgs initEventArgs = new InitializeNavigatorItemEventArgs(item, false);
                    // Raised once for each item as it is built, with false marking a pane item
                    // (MDI items pass true), so handlers can adjust the item before the form is
                    // made.
                    this.FireEvent(DockManagerEventIds.InitializeNavigatorItem, initEventArgs);
                }
            }

            // For those items which don't have an image, we set the image to a transparent
            // bitmap which is the maximum width of an image in the ValueList.
            if (maxImageWidth > 0 && itemAppearancesNeedingTransparentImage.Count > 0)
            {
                // Example: pane images 16 and 24 pixels wide plus one pane without an image give a
                // 24 by 1 clear bitmap for that pane, so its text starts where the others' text
                // does. Only pane items get this placeholder; MDI items are left as they are.
                Bitmap transparentImage = new Bitmap(maxImageWidth, 1);
                Graphics g = Graphics.FromImage(transparentImage);
                g.Clear(Color.Transparent);
                g.Dispose();

                // Kept in the list so it is disposed with the other navigator images when the form
                // closes. All pane items without an image share this one bitmap.
                this.IconImagesAndStreamsList.Add(transparentImage);

                for (int i = 0; i < itemAppearancesNeedingTransparentImage.Count; i++)
                {
                    Appearance appearance = itemAppearancesNeedingTransparentImage[i] as Appearance;
                    appearance.Image = transparentImage;
                }
            }

            // Add an item to the ValueList for each mdi window if this control's host control
            // is an mdi container.
            ValueList mdiChildFormList = null;
            if (this.HostControl is Form && ((Form)this.HostControl).IsMdiContainer)
            {
                mdiChildFormList = new ValueList();

                MdiClient mdiClient = GetMdiClient(this.HostControl as Form);

                Infragistics.Win.UltraWinTabs.ITabbedMdiManager mdiMgr = Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager(this.HostControl as Form);

                // A tabbed MDI manager that is present but disabled is ignored, so labels fall
                // back to the child forms' own panes or text.
                if (null != mdiMgr && !mdiMgr.Enabled)
                    mdiMgr = null;

                // The null check in the loop condition makes the loop skip quietly when no
                // MdiClient control is found on the host form.
                for (int i = 0; null != mdiClient && i < mdiClient.Controls.Count; i++)
                {
                    Form childForm = mdiClient.Controls[i] as Form;

                    // Hidden MDI children are left out, and each listed form becomes its item's
                    // DataValue.
                    if (null != childForm && childForm.Visible)
                    {
                        string label = null;
                        string toolTip = null;
                        Image image = null;

                        // The label, tooltip and image come from the tabbed MDI manager when it is
                        // active, else from the pane that a MdiChildFormBase wraps, else from the
                        // form's Text and icon. Only the first two sources supply a tooltip.
                        if (null != mdiMgr)
                        {
                            label = mdiMgr.GetFormText(childForm);
                            toolTip = mdiMgr.GetFormToolTipText(childForm);
                            image = mdiMgr.GetFormImage(childForm);
                        }
                        else
                        {
                            MdiChildFormBase mdiChildForm = childForm as MdiChildFormBase;
                            if (null != mdiChildForm && null != mdiChildForm.Pane)
                            {
                                label = mdiChildForm.Pane.Text;
                                toolTip = mdiChildForm.Pane.ToolTipCaption;
                                image = this.GetTabImageFromPane(mdiChildForm.Pane);
                            }
                            else
                            {
                                label = childForm.Text;
                                image = CreateFormIconImage(childForm);
                            }
                        }

                        ValueListItem item = mdiChildFormList.ValueListItems.Add(childForm, label);
                        item.Tag = new NavigatorItemDescriptionInfo(label, toolTip);
                        item.Appearance.Image = image;

                        InitializeNavigatorItemEventArgs initEventArgs = new InitializeNavigatorItemEventArgs(item, true);
                        this.FireEvent(DockManagerEventIds.InitializeNavigatorItem, initEventArgs);
                    }
                }
            }

            // When both lists are empty there is nothing to navigate, so no form is created.
            if (0 == navigableItemList.ValueListItems.Count)
            {
                if (null == mdiChildFormList || 0 == mdiChildFormList.ValueListItems.Count)
                    return null;
            }

            WindowStyle windowStyle = this.WindowStyleResolved;

            UIElementButtonStyle itemButtonStyle;
            // Item buttons follow the resolved window style. Both Visual Studio styles use
            // borderless buttons, and any style not listed gets the default button style.
            if (windowStyle == WindowStyle.Office2003)
                itemButtonStyle = UIElementButtonStyle.Office2003ToolbarButton;
            else if (windowStyle == WindowStyle.VisualStudio2005)
                itemButtonStyle = UIElementButtonStyle.Borderless;
            else if (windowStyle == WindowStyle.Office2007)
                itemButtonStyle = UIElementButtonStyle.Office2007RibbonButton;
            else if (windowStyle == WindowStyle.VisualStudio2008)
                itemButtonStyle = UIElementButtonStyle.Borderless;
            else
                itemButtonStyle = UIElementButtonStyle.Default;

            Form hostForm = this.HostControl as Form;
            Form activeMdiChild = null;
            // Passed to the form together with ActivePane. It stays null unless the host is an MDI
            // container.
            if (null != hostForm && hostForm.IsMdiContainer)
                activeMdiChild = hostForm.ActiveMdiChild;

            NavigatorForm navigatorForm = new NavigatorForm(this, userRequested, navigableItemList, mdiChildFormList, this.NavigatorSettings,
                this.ActivePane, activeMdiChild,
                itemButtonStyle, isShiftKeyDown);

            // Owned by the host's form, so in Windows Forms it stays in front of that form. Owner
            // is null when no form is found.
            navigatorForm.Owner = this.FindHostForm();

            // These three handlers are the form's only links back to the manager.
            // DestroyNavigatorForm removes exactly these three before disposing the form.
            navigatorForm.Closed += new EventHandler(this.OnNavigatorFormClosed);
            navigatorForm.SelectedIndexChanged += new EventHandler(this.OnNavigatorFormSelectedIndexChanged);
            navigatorForm.SelectedItemActivated += new EventHandler(this.OnNavigatorFormSelectedItemActivated);

            // Position the navigator on the middle of the host.
            if (null != this.HostControl)
            {
                // For a Form host, Location is already in screen coordinates. For a UserControl,
                // it is relative to its parent, which is why the parent's RectangleToScreen is applied.
                Rectangle hostRectangle = new Rectangle(this.HostControl.Location, this.HostControl.Size);
                if (this.HostControl is UserControl)
                    hostRectangle = null != this.HostControl.Parent
                        ? this.HostControl.Parent.RectangleToScreen(hostRectangle)
                        : this.HostControl.RectangleToScreen(hostRectangle);

                // The screen holding the host decides the bounds. If the host lies wholly outside
                // that screen's working area, for example behind a taskbar, the full screen bounds
                // are used instead.
                Screen screenContainerContrlOn = Utilities.ScreenFromRectangle(hostRectangle);
                Rectangle intersectRect = Rectangle.Intersect(hostRectangle, screenContainerContrlOn.WorkingArea);

                Rectangle workingAreaBounds;
                if (intersectRect.IsEmpty)
                    workingAreaBounds = screenContainerContrlOn.Bounds;
                else
                    workingAreaBounds = screenContainerContrlOn.WorkingArea;


                Rectangle intersectRect2 = Rectangle.Intersect(hostRectangle, workingAreaBounds);

                // Centres on the visible part of the host and then keeps the form inside the area:
                // left is clamped to at least the area's left, and an overflow past the right edge
                // shifts it back by that overflow. Example: area 0 to 1920, visible host 1800 to
                // 1920, form 300 wide gives 1800+60-150 = 1710, which would end at 2010, so the
                // form moves left by 90 to 1620.
                int newLeft = Math.Max(
                    workingAreaBounds.Left,
                    intersectRect2.Left + intersectRect2.Width / 2 - navigatorForm.Width / 2);
                if (newLeft + navigatorForm.Width > workingAreaBounds.Right)
                    newLeft = newLeft - (newLeft + navigatorForm.Width - workingAreaBounds.Right);

                // The vertical position follows the same centre, clamp and shift-back steps, using
                // heights.
                int newTop = Math.Max(
                    workingAreaBounds.Top,
                    intersectRect2.Top + intersectRect2.Height / 2 - navigatorForm.Height / 2);

                if (newTop + navigatorForm.Height > workingAreaBounds.Bottom)
                    newTop = newTop - (newTop + navigatorForm.Height - workingAreaBounds.Bottom);

                navigatorForm.Location = new Point(newLeft, newTop);
            }

            return navigatorForm;
        }

        #endregion //CreateNavigatorForm

        #region DestroyNavigatorForm

        /// <summary>
        /// Unhooks the three handlers added in CreateNavigatorForm before disposing, so the
        /// disposed form no longer calls into the manager, and then clears the field. It does
        /// nothing when no form exists.
        /// </summary>
        private void DestroyNavigatorForm()
        {
            if (null != this.navigatorForm)
            {
                this.navigatorForm.Closed -= new EventHandler(this.OnNavigatorFormClosed);
                this.navigatorForm.SelectedIndexChanged -= new EventHandler(this.OnNavigatorFormSelectedIndexChanged);
                this.navigatorForm.SelectedItemActivated -= new EventHandler(this.OnNavigatorFormSelectedItemActivated);
                this.navigatorForm.Dispose();
                this.navigatorForm = null;
            }
        }

        #endregion //DestroyNavigatorForm

        #region DisposeFormIconImagesAndStreams

        /// <summary>
        /// Walks backwards so that removing entries does not shift the ones not yet visited. Images
        /// are disposed and streams closed; entries of any other type are only removed. The list
        /// ends empty.
        /// </summary>
        private void DisposeFormIconImagesAndStreams()
        {
            if (null == this.iconImagesAndStreamsList)
                return;

            for (int i = this.IconImagesAndStreamsList.Count - 1; i >= 0; i--)
            {
                object imageOrStream = this.IconImagesAndStreamsList[i];
                this.IconImagesAndStreamsList.Remove(imageOrStream);

                Image image = imageOrStream as Image;
                if (null != image)
                {
                    image.Dispose();
                }
                else
                {
                    Stream stream = imageOrStream as Stream;
                    if (null != stream)
                        stream.Close();
                }

                imageOrStream = null;
            }
        }

        #endregion //DisposeFormIconImagesAndStreams

        #region FindHostForm

        /// <summary>
        /// Returns the host itself when it is a Form, or null when there is no host. Otherwise it
        /// asks Utilities for the form that contains the host control.
        /// </summary>
        private Form FindHostForm()
        {
            if (null == this.HostControl || this.HostControl is Form)
                return this.HostControl as Form;

            return Utilities.FindForm(this.HostControl);
        }

        #endregion //FindHostForm

        #region GetMdiClient

        /// <summary>
        /// Searches only the form's direct child controls for an MdiClient. Returns null for a null
        /// form or when none is found.
        /// </summary>
        private static MdiClient GetMdiClient(Form form)
        {
            if (null == form)
                return null;

            foreach (Control control in form.Controls)
            {
                if (control is MdiClient)
                    return control as MdiClient;
            }

            return null;
        }

        #endregion //GetMdiClient

        #region GetTabImageFromPane

        /// <summary>
        /// Resolves just the Image property of the pane's tab appearance through its resolved
        /// settings, then looks the image up against the manager's ImageList. A null pane gives
        /// null.
        /// </summary>
        private Image GetTabImageFromPane(DockablePaneBase pane)
        {
            if (null == pane)
                return null;

            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image;
            pane.SettingsResolved.ResolveTabAppearance(ref appearance, ref requestedProps);

            return appearance.GetImage(this.ImageList);
        }

        #endregion //GetTabImageFromPane

        #region Inner Classes

        #region MenuItemAction
        /// <summary>
        /// What a menu item does to its pane; MenuItemInfo pairs one of these values with a pane.
        /// </summary>
        private enum MenuItemAction
        {
            Hide = 0, Float = 1, AutoHide = 2, Activate = 3, MdiChild = 4,
        }
        #endregion //MenuItemAction

        #region MenuItemInfo
        /// <summary>
        /// Pairs a pane with the action that its menu item performs.
        /// </summary>
        private struct MenuItemInfo
        {
            public UltraDockManager.MenuItemAction action;
            public DockablePaneBase pane;

            internal MenuItemInfo(DockablePaneBase pane, UltraDockManager.MenuItemAction action)
            {
                this.action = action;
                this.pane = pane;
            }
        }
        #endregion //MenuItemInfo

        #endregion //Inner Classes

        #endregion //UIE Methods

        #region Event Handlers

        #region OnNavigatorFormClosed

        /// <summary>
        /// The order matters. The flag is cleared first so that a later Ctrl+Tab can show a
        /// navigator again. Then the form is unhooked and disposed and its images freed.
        /// AfterNavigatorClosed is raised last, after the navigator is fully torn down.
        /// </summary>
        private void OnNavigatorFormClosed(object sender, EventArgs e)
        {
			this.isShowingNavigator = false;		
            
            this.DestroyNavigatorForm();

            this.DisposeFormIconImagesAndStreams();

            this.FireEvent(DockManagerEventIds.AfterNavigatorClosed, AfterNavigatorClosedEventArgs.Instance);
        }

        #endregion //OnNavigatorFormClosed

        #region OnNavigatorFormSelectedIndexChanged

        /// <summary>
        /// Description text is gathered lazily for each item. InitializeNavigatorItemDescription
        /// fires the first time an item is selected, and only when descriptions are shown at all.
        /// Once HasFinalValues is set, the event is not raised again for that item. Items are
        /// rebuilt for every showing, so each showing starts fresh.
        /// </summary>
        private void OnNavigatorFormSelectedIndexChanged(object sender, EventArgs e)
        {
            ValueListItem selectedItem = this.navigatorForm.SelectedItem;
            if (null == selectedItem)
                return;

            NavigatorItemDescriptionInfo info = selectedItem.Tag as NavigatorItemDescriptionInfo;
            if (null == info)
                return;

            if (!info.HasFinalValues && NavigatorItemDescriptionLocation.None != this.NavigatorSettings.ItemDescriptionLocationResolved)
            {
                InitializeNavigatorItemDescriptionEventArgs eArgs = new InitializeNavigatorItemDescriptionEventArgs(selectedItem,
                    !this.navigatorForm.IsSelectedItemInPaneList);

                this.FireEvent(DockManagerEventIds.InitializeNavigatorItemDescription, eArgs);

                info.HasFinalValues = true;
            }
        }

        #endregion //OnNavigatorFormSelectedIndexChanged

        #region OnNavigatorFormSelectedItemActivated

        private void OnNavigatorFormSelectedItemActivated(object sender, EventArgs e)
        {
            // The selection and the list it belongs to are read before Close. Closing runs
            // OnNavigatorFormClosed, which disposes the form and clears the field.
            ValueListItem selectedItem = this.navigatorForm.SelectedItem;
            bool isSelectedItemInPaneList = this.navigatorForm.IsSelectedItemInPaneList;

            if (null != this.navigatorForm)
                this.navigatorForm.Close();

            // Invoke the method asynchronously otherwise it will invoke a pane and on doing so
            // the pane will retake the focus and the form selected will not be activated even
            // though after a few milli seconds it will be.
            // 
            if (null != this.HostControl && this.HostControl.IsHandleCreated)
                this.HostControl.BeginInvoke(new ProcessNavigatorItemActivationHandler(this.ProcessNavigatorItemActivationAsync),
                    new object[] { selectedItem, isSelectedItemInPaneList });
        }

        #endregion //OnNavigatorFormSelectedItemActivated

        #region ProcessNavigatorItemActivationAsync

        /// <summary>
        /// The delegate type BeginInvoke needs to carry the selected item and the list it came
        /// from.
        /// </summary>
        private delegate void ProcessNavigatorItemActivationHandler(ValueListItem selectedItem, bool isSelectedItemInPaneList);

        /// <summary>
        /// Runs on the host's thread after the navigator has closed, so the target is checked
        /// again: a pane must still be in ControlPanes and a form must still be among the
        /// MdiClient's controls. Otherwise nothing happens, and a null item also does nothing.
        /// </summary>
        private void ProcessNavigatorItemActivationAsync(ValueListItem selectedItem, bool isSelectedItemInPaneList)
        {
            if (null != selectedItem)
            {
                if (isSelectedItemInPaneList)
                {
                    DockablePaneBase pane = selectedItem.DataValue as DockablePaneBase;

                    if (this.ControlPanes.Contains(pane))
                        pane.Activate();
                }
                else
                {
                    Form form = selectedItem.DataValue as Form;
                    MdiClient mdiClient = GetMdiClient(this.HostControl as Form);

                    if (null != mdiClient && mdiClient.Controls.Contains(form))
                    {
                        Utilities.ActivateForm( form );
                        Form hostForm = this.HostControl as Form;
                        
                        if ( null != hostForm )
                        {
                            Utilities.SetActiveControl( hostForm, form );

                            // After the child is activated, if another form owned by the host
                            // ended up active instead of the host itself, the host form is
                            // activated again.
                            Form activeFormAfterSelection = Form.ActiveForm;

                            if ( null != activeFormAfterSelection &&
                                 !object.ReferenceEquals( activeFormAfterSelection, hostForm ) &&
                                 object.ReferenceEquals( Utilities.GetOwner( activeFormAfterSelection ), hostForm ) )
                                Utilities.ActivateForm( hostForm );
                        }
                    }
                }
            }
        }

        #endregion //ProcessNavigatorItemActivationAsync

        #endregion //Event Handlers

        #region RemoveMessageFilter

        /// <summary>
        /// Unregisters this manager from the per-thread filter and does nothing when the filter is
        /// not active for it. Any exception is swallowed, and messageFilterActive then stays true.
        /// </summary>
        private void RemoveMessageFilter()
        {
            if (this.messageFilterActive)
            {
                try
                {
                    UltraDockManager.MessageFilterManager.RemoveManager(this);
                    this.messageFilterActive = false;
                }
                catch
                {
                }
            }
        }

        #endregion //RemoveMessageFilter 

        #region ShowNavigatorInternal

        /// <summary>
        /// Does nothing while a navigator is showing. A leftover form is destroyed first, and
        /// BeforeNavigatorDisplayed may still cancel. The flag is set only after Show, so a
        /// cancelled or empty navigator leaves it false.
        /// </summary>
        private void ShowNavigatorInternal(bool userRequested, bool isShiftKeyDown)
        {
            if (this.isShowingNavigator)
                return;

            if (null != this.navigatorForm)
                this.DestroyNavigatorForm();

            BeforeNavigatorDisplayedEventArgs eventArgs = new BeforeNavigatorDisplayedEventArgs();
            this.FireEvent(DockManagerEventIds.BeforeNavigatorDisplayed, eventArgs);

            if (eventArgs.Cancel)
                return;

            this.navigatorForm = this.CreateNavigatorForm(userRequested, isShiftKeyDown);
            if (null == this.navigatorForm)
                return;

            this.navigatorForm.Show();
            this.isShowingNavigator = true;
        }

        #endregion //ShowNavigatorInternal

        #endregion //Private Methods

        #region Inner Classes

        #region MessageFilterManager

        /// <summary>
        /// Because of ThreadStatic, one instance per thread serves every dock manager on that
        /// thread. Only one message filter is installed however many managers register, and it is
        /// removed when the last one leaves.
        /// </summary>
        private class MessageFilterManager : IMessageFilter
        {
            [ThreadStatic]
            private static UltraDockManager.MessageFilterManager instance;

            private ArrayList managerList;
            private bool isMessageFilterActive;

            internal static void AddManager(UltraDockManager manager)
            {
                UltraDockManager.MessageFilterManager.Instance.AddDockManager(manager);
            }

            internal static void RemoveManager(UltraDockManager manager)
            {
                UltraDockManager.MessageFilterManager.Instance.RemoveDockManager(manager);
            }

            private MessageFilterManager()
            {
            }

            /// <summary>
            /// Adding the same manager twice has no effect. The filter is added once, under an
            /// asserted unmanaged-code permission. If that throws, the flag stays false and the
            /// next registration tries again.
            /// </summary>
            private void AddDockManager(UltraDockManager manager)
            {
                if (null == this.managerList)
                    this.managerList = new ArrayList(3);

                if (!this.managerList.Contains(manager))
                    this.managerList.Add(manager);

                if (!this.isMessageFilterActive)
                {
                    try
                    {
                        SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                        perm.Assert();
                        Utilities.AddMessageFilter(this);
                        this.isMessageFilterActive = true;
                    }
                    catch
                    {
                    }
                }
            }

            /// <summary>
            /// Removing a manager that is not in the list changes nothing. The filter comes off
            /// only when the list becomes empty, and a failure leaves the flag true.
            /// </summary>
            private void RemoveDockManager(UltraDockManager manager)
            {
                if (null == this.managerList || this.managerList.Count <= 0)
                    return;

                this.managerList.Remove(manager);

                // If the count is 0 now, remove the message filter
                if (this.isMessageFilterActive && this.managerList.Count <= 0)
                {
                    try
                    {
                        SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                        perm.Assert();
                        Utilities.RemoveMessageFilter(this);
                        this.isMessageFilterActive = false;
                    }
                    catch
                    {
                    }
                }
            }

            #region IMessageFilter Members

            /// <summary>
            /// Returning true consumes the message so it never reaches the focused control; false
            /// lets it pass. With no managers registered, every message passes.
            /// </summary>
            bool IMessageFilter.PreFilterMessage(ref Message msg)
            {
                if (null == this.managerList || this.managerList.Count <= 0)
                    return false;

                bool isCtrlKeyDown = ( Control.ModifierKeys & Keys.Control ) != 0;

                // Acts only on a Windows key-down message (0x100) for Tab while Ctrl is held.
                // Shift is read separately below and passed on.
                if ((0x100 == msg.Msg && System.Windows.Forms.Keys.Tab == (Keys)msg.WParam && isCtrlKeyDown))
                {
                    UltraDockManager manager = null;
                    int i;
                    // First check to see whether any of the managers are showing the navigator,
                    // in which case we need to return without doing anything. Note that this will
                    // prevent side effects in debug mode when the same key is pressed in immediate
                    // succession. This is to handle the case where the this code is executed
                    // multiple times within the scope of a single keystroke.
                    for (i = 0; i < this.managerList.Count; i++)
                    {
                        manager = this.managerList[i] as UltraDockManager;
                        if (manager.isShowingNavigator)
                            return false;
                    }

                    // The first registered manager that CanShowNavigator allows wins, and the key
                    // is consumed, even if that manager then shows nothing because its lists are
                    // empty or the event was cancelled. When no manager can show a navigator, the
                    // key passes on.
                    for (i = 0; i < this.managerList.Count; i++)
                    {
                        manager = this.managerList[i] as UltraDockManager;
                        if (manager.CanShowNavigator)
                        {
                            bool isShiftKeyDown = (Control.ModifierKeys & Keys.Shift) != 0;
                            manager.ShowNavigatorInternal(true, isShiftKeyDown);
                            return true;
                        }
                    }
                }
                return false;
            }

            #endregion

            #region Instance

            /// <summary>
            /// Created on first use on each thread. No locking is needed because the field is per
            /// thread.
            /// </summary>
            private static UltraDockManager.MessageFilterManager Instance
            {
                get
                {
                    if (null == UltraDockManager.MessageFilterManager.instance)
                        UltraDockManager.MessageFilterManager.instance = new UltraDockManager.MessageFilterManager();

                    return UltraDockManager.MessageFilterManager.instance;
                }
            }

            #endregion //instance
        }
        #endregion //MessageFilterManager

        #region UltraDockManagerApplicationSettings class

        /// <summary>
        /// Derived from <see cref="ApplicationSettingsBase"/> to support providing 
        /// application settings config files for <see cref="UltraDockManager"/>.
        /// </summary>
        [SettingsGroupName("Infragistics.Win.UltraWinDock.UltraDockManager")]
        public class UltraDockManagerApplicationSettings : UltraApplicationSettingsBase
        {
            #region Constructor
            /// <summary>
            /// Derived from <see cref="ApplicationSettingsBase"/> to support 
            /// providing application setting config files for 
            /// <see cref="UltraDockManager"/>.
            /// </summary>
            /// <param name="owner">The IComponent that owns this instance.</param>
            /// <param name="settingsKey">settingsKey (e.g. the name of the control to serialize).</param>
            public UltraDockManagerApplicationSettings(IComponent owner, string settingsKey) : base(owner, settingsKey)
            {
            }
            #endregion Constructor

            #region BinaryData

            /// <summary>
            /// Per-user setting read and written under the name BinaryData through the base
            /// settings indexer.
            /// </summary>
            [UserScopedSetting()]
            public byte[] BinaryData
            {
                get
                {
                    return (byte[])this["BinaryData"];
                }
                set
                {
                    this["BinaryData"] = value;
                }
            }

            #endregion BinaryData

            #region XmlData

            /// <summary>
            /// The string counterpart of BinaryData, kept under the name XmlData.
            /// </summary>
            [UserScopedSetting()]
            public  string XmlData
            {
                get
                {
                    return (string)this["XmlData"];
                }
                set
                {
                    this["XmlData"] = value;
                }
            }

            #endregion XmlData

        }
        #endregion UltraDockManagerApplicationSettings class

        #region MdiTabStopHelper
        /// <summary>
        /// Turns off TabStop on every MDI child except the active one, and remembers the old values
        /// so Restore can put them back. PrepareTabStops returns null for a null or non-MDI form,
        /// so callers must check for null before calling Restore.
        /// </summary>
        private class MdiTabStopHelper
        {
            private System.Windows.Forms.Form mdiForm;
            private Hashtable oldTabStops;

            private MdiTabStopHelper(System.Windows.Forms.Form mdiForm)
            {
                this.mdiForm = mdiForm;

                Form[] children = mdiForm.MdiChildren;
                this.oldTabStops = new Hashtable(children.Length);
                for (int i = 0; i < children.Length; i++)
                {
                    Form form = children[i];
                    // The active child is read again for each child. It keeps its TabStop and is
                    // not recorded, so Restore leaves it alone as well.
                    Form currentActiveMdiChild = mdiForm.ActiveMdiChild;
                    if (form != currentActiveMdiChild)
                    {
                        this.oldTabStops.Add(form, form.TabStop);
                        form.TabStop = false;
                    }
                }
            }
            internal static MdiTabStopHelper PrepareTabStops(Form mdiForm)
            {
                if (mdiForm != null && mdiForm.IsMdiContainer)
                    return new MdiTabStopHelper(mdiForm);

                return null;
            }

            /// <summary>
            /// Children disposed in the meantime are skipped. Children added after PrepareTabStops
            /// were never recorded and are not changed. The table is not cleared, so a second call
            /// applies the same values again.
            /// </summary>
            public void Restore()
            {
                // restore the tab stops
                //
                IDictionaryEnumerator e = this.oldTabStops.GetEnumerator();
                while (e.MoveNext())
                {
		            Form form = (Form)e.Key;
		            bool oldTabStop = (bool)e.Value;
                    if (!form.Disposing && !form.IsDisposed)
                        form.TabStop = oldTabStop;
                }
            }
        }
        #endregion //MdiTabStopHelper

        #region Delegates

        /// <summary>
        /// Predicate that tests a pane against a criteria object supplied by the caller.
        /// </summary>
        private delegate bool DoesPaneMeetCriteria(DockablePaneBase pane, object criteria);

        /// <summary>
        /// Callback that takes a control, one of its UI elements and a point, and returns a bool.
        /// </summary>
        internal delegate bool FindElementHandler(Control control, UIElement element, Point pt);

        #endregion //Delegates

        #endregion //Inner Classes
    }
	#region ControlParentManager Class

	/// <summary>
	/// Manages a chain of controls from a root control. When a new PRoot is assigned to the manager
	/// it hooks control's parent chain. Whenever a change is made to any of the parent chain
	/// it notifies the listeners about it with the control for which ParentChanged fired in the 
	/// ControlParentChanged event.
	/// </summary>
	internal class ControlParentManager
	{
		#region Private Variables

        /// <summary>
        /// Holds the hooked controls, with the starting control at the bottom and its outermost
        /// ancestor on top, because PushHelper pushes each control before its parent.
        /// </summary>
        private Stack parentChain = new Stack(5);
        /// <summary>
        /// Backing fields for the three events. Each is invoked only when it has subscribers.
        /// </summary>
        private EventHandler ControlParentManager_ParentChainActivationChanged;
        private ControlEventHandler ControlParentManager_ParentChainChanged;
        private ControlEventHandler ControlParentManager_ParentChainVisibleChanged;

		#endregion // Private Variables

		#region Constructors

		/// <summary>
		/// Hooks rootControl and all of its current ancestors at once.
		/// </summary>
		internal ControlParentManager( Control rootControl )
		{
			this.Push( rootControl );
		}

		/// <summary>
		/// Creates an empty manager; Initialize supplies the root later.
		/// </summary>
		internal ControlParentManager( )
		{
		}

		#endregion // Constructors

		#region Clear
		/// <summary>
		/// Pop(null) never matches a control, so it pops and unhooks every entry until the stack is
		/// empty.
		/// </summary>
		internal void Clear( )
		{
			this.Pop( null );
		}
		#endregion // Clear

		#region FireParentChainActivationChanged


		private void FireParentChainActivationChanged(System.EventArgs e)
		{
            if (this.ControlParentManager_ParentChainActivationChanged != null)
            {
                ControlParentManager_ParentChainActivationChanged(this, e);
            }
		}
		#endregion // FireParentChainActivationChanged

		#region Initialize

		/// <summary>
		/// Unhooks any previous chain before hooking the new root, so calling Initialize again
		/// leaves no handlers on the old controls.
		/// </summary>
		internal void Initialize( Control rootControl )
		{
			this.Clear( );

			this.Push( rootControl );
		}

		#endregion // Initialize

		#region OnControlParentChanged

		/// <summary>
		/// Example: with a chain of root, panel and form, the form is on top. If the panel's parent
		/// changes, Pop(panel) unhooks the form and the panel, and Push(panel) then hooks the panel
		/// and its new ancestors, so the stack matches the current chain again. The root stays
		/// hooked throughout, and listeners receive the control whose parent changed.
		/// </summary>
		private void OnParentChanged( object sender, System.EventArgs e )
		{
			Control control = sender as Control;

			// pop all the controls until the current parent is found.
			this.Pop( control );

			// push all the controls in starting with the current parent.
			this.Push( control );

            if (this.ControlParentManager_ParentChainChanged != null)
            {
                ControlParentManager_ParentChainChanged(this, new ControlEventArgs(control));
            }
        }
		#endregion // OnControlParentChanged

		#region OnParentDisposed

		/// <summary>
		/// Pops through the disposed control, then pops one more entry, the control just below it,
		/// and pushes that entry again, which hooks it and whatever its Parent now is. Example:
		/// with root, panel and form, disposing the panel pops the form and the panel, then the
		/// root is popped and pushed again with its current parents. If the root itself was
		/// disposed, Pop returns null and the stack stays empty.
		/// </summary>
		private void OnParentDisposed( object sender, System.EventArgs e )
		{
			Control control = sender as Control;

			// pop all the controls until the current parent is found.
			this.Pop( control );

			// push all the controls in starting starting 1 above the current parent.
			this.Push( this.Pop( ) );

            if (this.ControlParentManager_ParentChainChanged != null)
            {
                ControlParentManager_ParentChainChanged(this, new ControlEventArgs(control));
            }
        }

		#endregion // OnParentDisposed

		#region OnParentFormActivated

		/// <summary>
		/// Activation and deactivation of any form in the chain raise the same event with empty
		/// arguments, so listeners learn only that activation changed, not in which direction.
		/// </summary>
		private void OnParentFormActivated( object sender, System.EventArgs e )
		{
			this.FireParentChainActivationChanged( System.EventArgs.Empty );
		}
		#endregion // OnParentFormActivated

		#region OnParentFormDeactivate

		private void OnParentFormDeactivate( object sender, System.EventArgs e )
		{
			this.FireParentChainActivationChanged( System.EventArgs.Empty );
		}
		#endregion // OnParentFormDeactivate

		#region OnParentVisibleChanged

		/// <summary>
		/// Reports the control whose Visible value changed, wherever it sits in the chain.
		/// </summary>
		private void OnParentVisibleChanged( object sender, System.EventArgs e )
		{
            if (this.ControlParentManager_ParentChainVisibleChanged != null)
            {
                ControlParentManager_ParentChainVisibleChanged(this, new ControlEventArgs(sender as Control));
            }
        }
		#endregion // OnParentVisibleChanged

		#region ParentChainActivationChanged
		/// <summary>
		/// The explicit accessors store subscribers in the private fields that the Fire and On
		/// methods invoke.
		/// </summary>
		internal event System.EventHandler ParentChainActivationChanged
		{
			add { ControlParentManager_ParentChainActivationChanged += value; }
			remove { ControlParentManager_ParentChainActivationChanged -= value; }
		}

		#endregion // ParentChainActivationChanged

		#region ParentChainChanged
		internal event System.Windows.Forms.ControlEventHandler ParentChainChanged
		{
			add { ControlParentManager_ParentChainChanged = (ControlEventHandler)System.Delegate.Combine(ControlParentManager_ParentChainChanged, value); }
			remove { ControlParentManager_ParentChainChanged = (ControlEventHandler)System.Delegate.Remove(ControlParentManager_ParentChainChanged, value); }
		
		}
		#endregion // ParentChainChanged

		#region ParentChainVisibleChanged
		internal event System.Windows.Forms.ControlEventHandler ParentChainVisibleChanged
		{
			add { ControlParentManager_ParentChainVisibleChanged = (ControlEventHandler)System.Delegate.Combine(ControlParentManager_ParentChainVisibleChanged, value); }
			remove { ControlParentManager_ParentChainVisibleChanged = (ControlEventHandler)System.Delegate.Remove(ControlParentManager_ParentChainVisibleChanged, value); }
		
		}
		#endregion // ParentChainVisibleChanged

		#region Pop

		/// <summary>
		/// Pops and unhooks entries from the top until parent itself has been popped. If parent is
		/// not on the stack, the whole stack is emptied.
		/// </summary>
		private void Pop( Control parent )
		{
			Control control = this.Pop( );
			while ( null != control && control != parent )
				control = this.Pop( );
		}
		#endregion // Pop

		#region Pop()

		/// <summary>
		/// Returns null on an empty stack. Otherwise it removes the top control and detaches every
		/// handler that PushHelper attached, including the Activated and Deactivate handlers that
		/// only forms get.
		/// </summary>
		private Control Pop( )
		{
			if ( this.parentChain.Count == 0 )
				return null;
			Control control = this.parentChain.Pop( ) as Control;

			control.ParentChanged -= new System.EventHandler( this.OnParentChanged );
			control.Disposed -= new System.EventHandler( this.OnParentDisposed );
			control.VisibleChanged -= new System.EventHandler( this.OnParentVisibleChanged );

			Form form = control as Form;
			if ( null != form )
			{
				form.Activated -= new System.EventHandler( this.OnParentFormActivated );
				form.Deactivate -= new System.EventHandler( this.OnParentFormDeactivate );
			}
			return control;
		}
		#endregion // Pop()

		#region Push

		private void Push( Control ctrl )
		{
			if ( ctrl == null )
				return;
			this.PushHelper( ctrl );
		}
		#endregion // Push

		#region PushHelper

		/// <summary>
		/// Recurses up through Parent until it reaches null, hooking and pushing each control, so
		/// one call hooks the whole ancestor chain and leaves the outermost ancestor on top. It
		/// does not check whether a control is already on the stack; the callers pop or clear
		/// before pushing.
		/// </summary>
		private void PushHelper( Control ctrl )
		{
			if ( null == ctrl )
				return;

			ctrl.ParentChanged += new System.EventHandler( this.OnParentChanged );
			ctrl.Disposed += new System.EventHandler( this.OnParentDisposed );
			ctrl.VisibleChanged += new System.EventHandler( this.OnParentVisibleChanged );

			Form form = ctrl as Form;
			if ( null != form )
			{
				form.Activated += new System.EventHandler( this.OnParentFormActivated );
				form.Deactivate += new System.EventHandler( this.OnParentFormDeactivate );
			}

			this.parentChain.Push( ctrl );

			this.PushHelper( ctrl.Parent );
		}
		#endregion // PushHelper
	}
	#endregion // ControlParentManager Class
}
