// Stand-in for the dock manager's tab managers, the part of the absent tab layer (see UltraWinTabs.cs)
// that the dock manager derives for its own tabs: a base that keeps the tabs in a TabsCollection, the
// manager of a tab group's tabs and the manager of a group's tabs in an unpinned tab strip.
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>A tab manager whose tabs are the panes in its TabsCollection.</summary>
	internal abstract class TabManagerBase : TabManager
	{
		private readonly DockableGroupPane group;
		private TabsCollection tabs;

		protected TabManagerBase(DockableGroupPane group)
		{
			this.group = group;
		}

		/// <summary>The group pane whose panes are the tabs.</summary>
		internal DockableGroupPane Group { get { return this.group; } }

		/// <summary>The tabs.</summary>
		internal TabsCollection Tabs
		{
			get
			{
				if (this.tabs == null)
					this.tabs = new TabsCollection(this);
				return this.tabs;
			}
		}

		protected override IList TabItems { get { return this.Tabs; } }

		protected override Control Control
		{
			get { return this.group == null || this.group.Manager == null ? null : this.group.Manager.HostControl; }
		}

		/// <summary>Updates the tabs as far as a property change needs.</summary>
		internal void DirtyTabInfo(Utilities.TabManagerChangeType changeType)
		{
			const Utilities.TabManagerChangeType metrics = Utilities.TabManagerChangeType.Collection | Utilities.TabManagerChangeType.AllMetrics
				| Utilities.TabManagerChangeType.Font | Utilities.TabManagerChangeType.PropertyCache;
			if ((changeType & metrics) != 0)
				this.Dirty(true, true, true);
			else if ((changeType & Utilities.TabManagerChangeType.Invalidate) != 0)
				this.Dirty(false, false, true);
		}
	}

	/// <summary>The tabs of a tab group pane, on the side its group settings name.</summary>
	internal class GroupTabManager : TabManagerBase
	{
		internal GroupTabManager(DockableGroupPane group) : base(group)
		{
		}

		public override TabLocation TabLocation
		{
			get
			{
				switch (this.Group.GroupSettingsResolved.TabLocation)
				{
					case Location.Top:
					case Location.OutsideTop:
						return TabLocation.Top;
					case Location.Left:
					case Location.OutsideLeft:
						return TabLocation.Left;
					case Location.Right:
					case Location.OutsideRight:
						return TabLocation.Right;
				}
				return TabLocation.Bottom;
			}
		}

		public override TabStyle Style { get { return this.Group.GroupSettingsResolved.TabStyle; } }

		/// <summary>A tab selected in the strip becomes the group's selected pane.</summary>
		protected override void OnSelectedTabItemChanged(ITabItem previous)
		{
			DockablePaneBase pane = this.SelectedTabItem as DockablePaneBase;
			if (pane != null && this.Group.HasChildPanes() && this.Group.Panes.Contains(pane))
				this.Group.SelectedTabIndex = pane.Index;
		}

		/// <summary>A clicked tab's control pane is activated.</summary>
		protected internal override void OnTabItemClick(ITabItem tabItem)
		{
			DockableControlPane pane = tabItem as DockableControlPane;
			if (pane != null)
				pane.Activate();
		}
	}

	/// <summary>The tabs of a group's unpinned panes in an unpinned tab strip, along the strip's side.</summary>
	internal class UnpinnedTabManager : TabManagerBase
	{
		internal UnpinnedTabManager(DockableGroupPane group) : base(group)
		{
		}

		public override TabLocation TabLocation
		{
			get
			{
				DockAreaPane area = this.Group.DockAreaPane;
				if (area != null)
				{
					switch (area.DockedLocation)
					{
						case DockedLocation.DockedLeft: return TabLocation.Left;
						case DockedLocation.DockedRight: return TabLocation.Right;
						case DockedLocation.DockedBottom: return TabLocation.Bottom;
					}
				}
				return TabLocation.Top;
			}
		}

		/// <summary>A clicked tab slides its pane out.</summary>
		protected internal override void OnTabItemClick(ITabItem tabItem)
		{
			DockableControlPane pane = tabItem as DockableControlPane;
			if (pane != null)
				pane.Flyout();
		}

		/// <summary>A tab the mouse rests on slides its pane out when the manager's UnpinnedTabHoverAction says so.</summary>
		protected internal override void OnTabItemHover(ITabItem tabItem)
		{
			DockableControlPane pane = tabItem as DockableControlPane;
			UltraDockManager manager = this.Group.Manager;
			if (pane != null && manager != null && manager.UnpinnedTabHoverAction == UnpinnedTabHoverAction.Flyout)
				pane.Flyout();
		}
	}
}
