/*
 * Implements the docked strip that shows tabs for unpinned panes, with one UnpinnedTabManager in
 * TabGroups per parent group pane. Unpinning a pane moves its tab out of the group's own tab list
 * into the matching manager, creating that manager on first use. Pinning moves the tab back to its
 * visible index and disposes the manager once it is empty. After each change, UpdateSize resizes
 * the strip to the thickest group, or hides it when there are no groups. Property changes from
 * panes and managers reach OnSubObjectPropChanged, which dirties the child elements so the layout
 * is redone.
 */
namespace Infragistics.Win.UltraWinDock
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using Infragistics.Win;
    using Infragistics.Win.UltraWinDock.Design;
    using Infragistics.Win.UltraWinTabs;
    using Infragistics.Shared;

	[ Designer( typeof( Infragistics.Win.UltraWinDock.Design.UnpinnedTabAreaControlDesigner ) )]
	[ ToolboxItem( false ) ]
	[ComVisible(true)]
    public class UnpinnedTabArea : DockControlBase, IDockingArea, IUltraControlElement
	{
		/// <summary>
		/// ExtraSpace is added to the strip's thickness and is also the offset the UI element
		/// applies on right and bottom docks. InterGroupSpace is the gap left between consecutive
		/// groups.
		/// </summary>
		internal const int ExtraSpace = 2;
		internal const int InterGroupSpace = 11;

		private UnpinnedTabAreaUIElement	controlElement;
		private TabGroupsCollection			tabGroups;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnpinnedTabArea"/> class.
		/// </summary>
        public UnpinnedTabArea() : base()
        {
            // The fixed-size styles stop auto-scaling from changing the size; UpdateSize sets the
            // extent explicitly.
            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.FixedWidth, true);

            // Because the control is not selectable, clicking the strip does not take focus. A
            // single click raises Click, but a double click is not reported as DoubleClick.
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.StandardClick, true);
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.UpdateStyles();
        }

        /// <summary>
        /// Returns the <see cref="ControlUIElementBase"/>
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // The element is created lazily and only after an Owner is set; until then this
                // getter returns null.
                if (this.controlElement == null && this.Owner != null)
                    this.controlElement = new UnpinnedTabAreaUIElement(this, this.Owner as UltraDockManager);

                return this.controlElement;
            }
        }
		internal TabGroupsCollection TabGroups
		{
			get
			{
				if (this.tabGroups == null)
					this.tabGroups = new TabGroupsCollection();

				return this.tabGroups;
			}
		}
		internal bool IsVertical { get { return this.Dock == DockStyle.Left || this.Dock == DockStyle.Right; } }

		/// <summary>
		/// retrieves the <see cref="UltraDockManager"/> that this control is associated with.
		/// </summary>
		[ Browsable( false ) ]
		public UltraDockManager Manager { get { return this.Owner as UltraDockManager; } }

		/// <summary>
		/// Returns a boolean indicating whether this control has a control element (i.e. it's been created).
		/// </summary>
		protected internal override bool HasControlUIElement
		{
			// The field is checked first so that this query does not create the element through
			// the getter.
			get { return this.controlElement != null && this.ControlUIElement != null; }
		}

		/// <summary>
		/// Invoked after a property of a subobject has changed.
		/// </summary>
		/// <param name="propChange">The PropChangeInfo.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			this.ControlUIElement.DirtyChildElements(true);
		}

		internal void AddUnpinnedPane(DockableControlPane pane)
		{
			// Panes flagged as promoting to their parent group are left untouched here, and also
			// in RemoveUnpinnedPane.
			if (pane.IsPromotingToParentGroup)
				return;

			// Tabs are grouped by their parent group pane, so all unpinned panes of one group
			// share a single manager.
			DockableGroupPane group = pane.Parent;
			UnpinnedTabManager tabInfo = this.TabGroups.TabInfoFromPane(group);
			if (tabInfo == null)
			{
				tabInfo = new UnpinnedTabManager(group);
				// Subscribing lets changes in the manager dirty this control's elements.
				tabInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.TabGroups.Add(tabInfo);
			}

			// The tab is taken out of the group's own tab list so that it is shown in only one
			// place.
			group.TabInfo.Tabs.Remove(pane.Tab);
			pane.ResetTabItemTag();

			// The Contains check stops a second subscription to the same pane when it is added
			// again.
			if (!tabInfo.Tabs.Contains(pane.Tab))
			{
				tabInfo.Tabs.Add(pane.Tab);
				pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// The pane that was just unpinned becomes the selected tab of its group.
			tabInfo.SelectedTabItem = pane;

			if (tabInfo.FirstVisibleTabItem != null)
				tabInfo.FirstDisplayedTabItem = tabInfo.FirstVisibleTabItem;

			tabInfo.Dirty(true, false, true);

			// update the extent of the control
			this.UpdateSize();
		}

		internal void RemoveUnpinnedPane(DockableControlPane pane)
		{
			if (pane.IsPromotingToParentGroup)
				return;

			DockableGroupPane group = pane.Parent;
			UnpinnedTabManager tabInfo = this.TabGroups.TabInfoFromPane(group);
			tabInfo.Tabs.Remove(pane.Tab);
			pane.ResetTabItemTag();

			// When the last tab leaves, the manager is removed, unsubscribed and disposed.
			// Otherwise the manager is only dirtied.
			if (tabInfo.Tabs.Count == 0)
			{
				this.TabGroups.Remove(tabInfo);
				tabInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				tabInfo.Dispose();
			}
			else
				tabInfo.Dirty(true, true, false);

			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// The tab returns to the group at the pane's visible index, unless it is already
			// there.
			int index = group.GetVisibleIndexOf(pane);
			if (!group.TabInfo.Tabs.Contains(pane.Tab))
				group.TabInfo.Tabs.Insert(index, pane.Tab);

			// update the extent of the control
			this.UpdateSize();
		}

		internal void UpdateSize()
		{
			// With no groups, the thickness along the docked axis collapses to 0 and the strip is
			// hidden.
			if (this.TabGroups.Count == 0)
			{
				if (this.IsVertical)
					this.Width = 0;
				else
					this.Height = 0;

				this.Visible = false;
			}
			else
			{
				int extent = 0;

				// This first pass measures each group against the whole virtual screen, with tab
				// height -1, to find the largest extent any group needs.
				foreach (UnpinnedTabManager tabInfo in (IEnumerable)this.TabGroups)
				{
					tabInfo.AvailableSize = SystemInformation.VirtualScreen.Size;
					tabInfo.TabHeight = -1;
					extent = Math.Max(tabInfo.GetRequiredExtent(), extent);
				}

				// This second pass gives every group that common extent, so all groups share one
				// thickness. For example, if two groups need 20 and 24, both get 24; adding
				// ExtraSpace of 2 and a 1-pixel border on each side gives a strip 28 pixels thick.
				foreach (UnpinnedTabManager tabInfo in (IEnumerable)this.TabGroups)
				{
					tabInfo.AvailableSize = tabInfo.GetRequiredSize();
					tabInfo.TabHeight = extent;
				}

				extent += ExtraSpace;

				UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(this.Manager.BorderStyleUnpinnedTabAreaResolved, Border3DSide.All, this.ControlUIElement);

				if (this.IsVertical)
				{
					extent += borders.Left + borders.Right;		
					this.Width = extent;
				}
				else
				{
					extent += borders.Top + borders.Bottom;		
					this.Height = extent;
				}

				// Visibility is decided by the manager, not simply set to true.
				this.Visible = this.Manager.IsUnpinnedTabAreaVisible(this);
				this.ControlUIElement.DirtyChildElements();
			}
		}

		internal bool ContainsPane(DockableControlPane pane)
		{
			DockableGroupPane group = pane.Parent;
			return this.TabGroups.TabInfoFromPane(group) != null;
		}

		/// <summary>
		/// Rehomes the tabs of a group that has been removed. If no manager exists for the group,
		/// it returns false.
		/// </summary>
		internal bool ProcessRemovedGroupPane(DockableGroupPane group)
		{
			UnpinnedTabManager tabInfo = this.TabGroups.TabInfoFromPane(group);
			if (tabInfo == null)
				return false;

            DockableControlPane controlPaneToKeepSelected = null;
            if (tabInfo.Tabs.Count > 0 )
            {
                DockablePaneBase controlPane = tabInfo.Tabs[0] as DockablePaneBase;
                if ( controlPane != null )
                    controlPane.Parent.TemporaryUnpinnedTabInfo = tabInfo;

                controlPaneToKeepSelected = tabInfo.SelectedTabItem as DockableControlPane;

                if ( controlPane != null )
                    controlPane.Parent.TemporaryUnpinnedTabInfo = null;
            }


			// The manager is removed before the tabs are re-added, so AddUnpinnedPane files each
			// tab under its pane's current Parent rather than back into this manager.
			this.TabGroups.Remove(tabInfo);

			// go through all of the child panes of the tab item and place them in the group
			foreach (ITabItem tab in tabInfo.Tabs)
			{
				DockableControlPane controlPane = tab as DockableControlPane;
				// Unsubscribing first avoids a double subscription, because AddUnpinnedPane
				// subscribes again when the tab is new to its target manager.
				controlPane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.AddUnpinnedPane(controlPane);
			}

            // The selection captured earlier is restored once the tabs sit in their new managers.
            if ( controlPaneToKeepSelected != null )
                this.VerifyPaneIsSelected(controlPaneToKeepSelected);


            tabInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            tabInfo.Dispose();

			return true;
		}

		internal void VerifyPaneIsSelected(DockableControlPane pane)
		{
			// Only panes that are unpinned or currently unpinning, and whose group has a manager,
			// are selected here.
			if (pane == null || (!pane.IsUnpinned && !pane.IsUnpinning))
				return;

			UnpinnedTabManager tabInfo = this.TabGroups.TabInfoFromPane(pane.Parent);
			if (tabInfo == null)
				return;

			tabInfo.SelectedTabItem = pane;
		}

        #region IDockingArea Members

        /// <summary>
        /// Left and right strips report 300, top and bottom strips 200, and any other dock reports
        /// 0.
        /// </summary>
        int IDockingArea.PriorityLevel
        {
            get
            {
                DockStyle dock = this.Dock;
                switch (dock)
                {
                    case DockStyle.Top:
                    case DockStyle.Bottom:
                        {
                            return 200;
                        }
                    case DockStyle.Left:
                    case DockStyle.Right:
                        {
                            return 300;
                        }
                }
                return 0;
            }
        }

        #endregion // IDockingArea Members

        /// <summary>
        /// Exposes the lazily created element through the interface; it is null while no Owner is
        /// set.
        /// </summary>
        ControlUIElementBase IUltraControlElement.MainUIElement
        {
            get { return this.ControlUIElement; }
        }

	}
}
