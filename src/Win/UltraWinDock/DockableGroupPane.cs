/*
 * Implements a dock pane that holds an ordered collection of child panes and arranges them as a
 * horizontal split, a vertical split, a tab group or a sliding group. Size requests enter through
 * InternalProcessPaneSize, which registers child tabs and syncs the selection before the base
 * processing runs. AdjustChildPaneSize then gives each child its share of the content area
 * according to ChildPaneStyle. Minimum and maximum sizes are built from the bottom up by combining
 * the children's limits, where 0 on an axis means unbounded. Child changes arrive through the
 * Panes collection's SubObjectPropChanged event, which triggers resizing and is passed upward,
 * while the lazily created GroupTabManager keeps the tab strip and SelectedTabIndex in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock;

/// <summary>
/// Serializable both through the protected constructor with GetObjectData and through
/// IDeserializationCallback, which reattaches change handlers once the object graph is complete.
/// </summary>
[ComVisible(true)]
[Serializable]
public class DockableGroupPane : DockablePaneBase, ISerializable, IDeserializationCallback
{
	/// <summary>
	/// Default for ChildPaneStyle; the field initializer, the DefaultValue attribute, GetObjectData
	/// and Reset all use this same HorizontalSplit value.
	/// </summary>
	internal const ChildPaneStyle ChildPaneStyleDefault = ChildPaneStyle.HorizontalSplit;

	private const int SelectedTabIndexDefault = 0;

	/// <summary>
	/// Created on first read of Panes; members that must not allocate it, such as HasChildPanes and
	/// ShouldSerializePanes, test the field directly.
	/// </summary>
	private DockablePanesCollection panes;

	/// <summary>
	/// Like groupSettings, created on first property access and subscribed to
	/// SubObjectPropChangeHandler, so that edits reach OnSubObjectPropChanged.
	/// </summary>
	private PaneSettings defaultPaneSettings;

	private GroupSettings groupSettings;

	/// <summary>
	/// Built on demand from this group and reused on every later read.
	/// </summary>
	private GroupSettingsResolved groupSettingsResolved;

	private ChildPaneStyle childPaneStyle = ChildPaneStyle.HorizontalSplit;

	/// <summary>
	/// Index into Panes, not into the visible panes; SelectedTabPane may rewrite it when it points
	/// past the end or at a pane that cannot be shown.
	/// </summary>
	private int selectedTabIndex;

	/// <summary>
	/// Created by TabInfo with both selection events hooked; DirtyTabInfo does nothing while this
	/// is still null.
	/// </summary>
	private GroupTabManager tabInfo;

	private TabPaneComparer tabComparer;

	/// <summary>
	/// Only stored and returned through TemporaryUnpinnedTabInfo; this class never reads it itself.
	/// </summary>
	private UnpinnedTabManager tempUnpinnedTabInfo;

	[Browsable(false)]
	public DockablePaneBase FirstVisiblePane
	{
		// Returns the first child in collection order whose IsVisible is true, or null when there
		// is none.
		get
		{
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (current.IsVisible)
					{
						return current;
					}
				}
			}
			finally
			{
				// The enumerator is disposed only if it implements IDisposable; the same pattern
				// closes every loop over Panes in this class.
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			return null;
		}
	}

	[Browsable(false)]
	public DockablePaneBase LastVisiblePane
	{
		get
		{
			// Scans backwards from the last index, so an empty collection starts at -1 and returns
			// null at once.
			int index = Panes.Count - 1;

			while (index >= 0)
			{
				DockablePaneBase dockablePaneBase = Panes[index];

				if (dockablePaneBase.IsVisible)
				{
					return dockablePaneBase;
				}

				index--;
			}

			return null;
		}
	}

	public DockableGroupPane()
	{
	}

	public DockableGroupPane(Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex)
		: base(internalId, floatingParentId, floatingIndex, dockedParentId, dockedIndex)
	{
	}

	public DockableGroupPane(string key)
		: base(key)
	{
	}

	public DockableGroupPane(string key, string text)
		: base(key, text)
	{
	}

	protected DockableGroupPane(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// Walks every stored entry and matches it by name, so entries may come in any order; a
		// missing name leaves its field at the default, such as HorizontalSplit from the field
		// initializer, which runs before this constructor body.
		SerializationInfoEnumerator enumerator = info.GetEnumerator();

		while (enumerator.MoveNext())
		{
			SerializationEntry entry = enumerator.Current;
			// Names that are not listed fall through the switch and are ignored.
			switch (entry.Name)
			{
				case "Panes":
					panes = (DockablePanesCollection)Utils.DeserializeProperty(entry, typeof(DockablePanesCollection), panes);
					break;
				case "DefaultPaneSettings":
					defaultPaneSettings = (PaneSettings)Utils.DeserializeProperty(entry, typeof(PaneSettings), defaultPaneSettings);
					break;
				case "GroupSettings":
					groupSettings = (GroupSettings)Utils.DeserializeProperty(entry, typeof(GroupSettings), groupSettings);
					break;
				case "ChildPaneStyle":
					childPaneStyle = (ChildPaneStyle)Utils.DeserializeProperty(entry, typeof(ChildPaneStyle), childPaneStyle);
					break;
				case "SelectedTabIndex":
					selectedTabIndex = (int)Utils.DeserializeProperty(entry, typeof(int), selectedTabIndex);
					break;
			}
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[LocalizedCategory("LC_Collection")]
	[LocalizedDescription("LD_DockableGroupPane_P_Panes")]
	public DockablePanesCollection Panes
	{
		get
		{
			// Reading Panes allocates the collection, ties it to the current Manager if one exists
			// and subscribes to its changes; InitControl ties it later when the manager arrives
			// afterwards.
			if (panes == null)
			{
				panes = new DockablePanesCollection(this);

				if (Manager != null)
				{
					panes.InitControl(Manager, this);
				}

				panes.SubObjectPropChanged += SubObjectPropChangeHandler;
			}

			return panes;
		}
	}

	/// <summary>
	/// Tests the field rather than Panes, so asking never creates an empty collection.
	/// </summary>
	public bool HasChildPanes()
	{
		if (panes != null)
		{
			return panes.Count > 0;
		}

		return false;
	}

	/// <summary>
	/// Designer serialization skips an empty or never-created collection; GetObjectData uses the
	/// same test.
	/// </summary>
	protected bool ShouldSerializePanes()
	{
		if (panes != null)
		{
			return panes.Count > 0;
		}

		return false;
	}

	/// <summary>
	/// Clears the existing collection only; when none was created there is nothing to reset.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public void ResetPanes()
	{
		if (panes != null)
		{
			panes.Clear();
		}
	}

	[LocalizedDescription("LD_DockableGroupPane_P_DefaultPaneSettings")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[LocalizedCategory("LC_Appearance")]
	public PaneSettings DefaultPaneSettings
	{
		// Same lazy pattern as Panes: first access creates the settings, calls InitControl when a
		// manager exists and subscribes to changes.
		get
		{
			if (defaultPaneSettings == null)
			{
				defaultPaneSettings = new PaneSettings();

				if (Manager != null)
				{
					defaultPaneSettings.InitControl(Manager);
				}

				defaultPaneSettings.SubObjectPropChanged += SubObjectPropChangeHandler;
			}

			return defaultPaneSettings;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public bool HasDefaultPaneSettings => defaultPaneSettings != null;

	/// <summary>
	/// Serialized only when the settings object exists and itself reports non-default values.
	/// </summary>
	protected bool ShouldSerializeDefaultPaneSettings()
	{
		if (HasDefaultPaneSettings)
		{
			return defaultPaneSettings.ShouldSerialize();
		}

		return false;
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public void ResetDefaultPaneSettings()
	{
		if (HasDefaultPaneSettings)
		{
			defaultPaneSettings.Reset();
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[LocalizedDescription("LD_DockableGroupPane_P_GroupSettings")]
	[LocalizedCategory("LC_Appearance")]
	public GroupSettings GroupSettings
	{
		// Created on first access like DefaultPaneSettings; its changes reach
		// OnSubObjectPropChanged, which clears the property cache and resizes the group.
		get
		{
			if (groupSettings == null)
			{
				groupSettings = new GroupSettings();

				if (Manager != null)
				{
					groupSettings.InitControl(Manager);
				}

				groupSettings.SubObjectPropChanged += SubObjectPropChangeHandler;
			}

			return groupSettings;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool HasGroupSettings => groupSettings != null;

	protected bool ShouldSerializeGroupSettings()
	{
		if (HasGroupSettings)
		{
			return groupSettings.ShouldSerialize();
		}

		return false;
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public void ResetGroupSettings()
	{
		if (HasGroupSettings)
		{
			groupSettings.Reset();
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public GroupSettingsResolved GroupSettingsResolved
	{
		get
		{
			if (groupSettingsResolved == null)
			{
				groupSettingsResolved = new GroupSettingsResolved(this);
			}

			return groupSettingsResolved;
		}
	}

	[LocalizedDescription("LD_DockableGroupPane_P_ChildPaneStyle")]
	[LocalizedCategory("LC_Appearance")]
	[DefaultValue(ChildPaneStyle.HorizontalSplit)]
	public ChildPaneStyle ChildPaneStyle
	{
		get
		{
			return childPaneStyle;
		}
		set
		{
			// Assigning the current value returns before validation, so nothing is resized or
			// notified.
			if (childPaneStyle == value)
			{
				return;
			}

			// Rejects a value outside the enum, such as a cast integer, with
			// InvalidEnumArgumentException before the field changes.
			if (!Enum.IsDefined(typeof(ChildPaneStyle), (object)value))
			{
				throw new InvalidEnumArgumentException("value", (int)value, typeof(ChildPaneStyle));
			}

			childPaneStyle = value;
			// Sizes are synced here and again in PropertyChanged, which also marks the UI element
			// dirty.
			SyncPaneSize();
			PropertyChanged(PropertyIds.ChildPaneStyle);
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public override bool IsVisible
	{
		get
		{
			// A closed group, or one not yet attached to a manager, is hidden whatever its
			// children are.
			if (Closed)
			{
				return false;
			}

			if (Manager == null)
			{
				return false;
			}

			// Otherwise the group is visible exactly when at least one child is visible, so an
			// empty group is never visible; nested groups answer through their own IsVisible.
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (current.IsVisible)
					{
						return true;
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			return false;
		}
	}

	/// <summary>
	/// Active when any child counts as active under the rules of ActivePane.
	/// </summary>
	[Browsable(false)]
	public override bool IsActive => ActivePane != null;

	/// <summary>
	/// The size of the group's content: its children side by side along a split, the largest of
	/// them across it and in tab and sliding groups.
	/// </summary>
	protected override Size DefaultPaneSize
	{
		get
		{
			// Example: HorizontalSplit with children 200x100 and 150x80 gives 200x180,
			// VerticalSplit gives 350x100, and tab and sliding groups give 200x100. Hidden
			// children are counted too, because the loop does not check IsVisible.
			Size size = Size.Empty;
			foreach (DockablePaneBase pane in Panes)
			{
				Size paneSize = pane.Size;
				size.Width = ChildPaneStyle == ChildPaneStyle.VerticalSplit ? size.Width + paneSize.Width : Math.Max(size.Width, paneSize.Width);
				size.Height = ChildPaneStyle == ChildPaneStyle.HorizontalSplit ? size.Height + paneSize.Height : Math.Max(size.Height, paneSize.Height);
			}
			// When there are no children, or every child has zero size, the base default is used
			// instead.
			return size.IsEmpty ? base.DefaultPaneSize : size;
		}
	}

	protected internal override Size ActualMinimumSize
	{
		get
		{
			// With no visible child, the group's own base minimum applies unchanged.
			int visibleCount = Panes.GetVisibleCount();
			Size size = base.ActualMinimumSize;

			if (visibleCount == 0)
			{
				return size;
			}

			Size size2 = Size.Empty;
			ChildPaneStyle childPaneStyle = ChildPaneStyle;
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (!current.IsVisible)
					{
						continue;
					}

					Size actualMinimumSize = current.ActualMinimumSize;

					// A child with no minimum adds nothing and leaves the running values as they
					// are.
					if (actualMinimumSize.IsEmpty)
					{
						continue;
					}

					// Split styles add the minimums along the split axis and take the largest
					// across it; tab and sliding groups take the largest on both axes. Example:
					// VerticalSplit children with minimums 100x50 and 80x70 give 180x70.
					switch (childPaneStyle)
					{
						case ChildPaneStyle.VerticalSplit:
						{
							size2.Width += actualMinimumSize.Width;

							if (size2.Height < actualMinimumSize.Height)
							{
								size2.Height = actualMinimumSize.Height;
							}

							break;
						}
						case ChildPaneStyle.HorizontalSplit:
						{
							size2.Height += actualMinimumSize.Height;

							if (size2.Width < actualMinimumSize.Width)
							{
								size2.Width = actualMinimumSize.Width;
							}

							break;
						}
						case ChildPaneStyle.TabGroup:
						case ChildPaneStyle.SlidingGroup:
						{
							if (size2.Width < actualMinimumSize.Width)
							{
								size2.Width = actualMinimumSize.Width;
							}

							if (size2.Height < actualMinimumSize.Height)
							{
								size2.Height = actualMinimumSize.Height;
							}

							break;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			// The result is the larger value, per axis, of the base minimum and the children's
			// combined minimum; if either is empty the other is returned as it is. Example: a base
			// of 150x40 with a combined 180x70 gives 180x70.
			if (size2.IsEmpty)
			{
				return size;
			}

			if (size.IsEmpty)
			{
				return size2;
			}

			if (size.Width < size2.Width)
			{
				size.Width = size2.Width;
			}

			if (size.Height < size2.Height)
			{
				size.Height = size2.Height;
			}

			return size;
		}
	}

	protected internal override Size ActualMaximumSize
	{
		get
		{
			// Zero on an axis of a maximum size means no limit on that axis; an empty Size means
			// no limit at all.
			int visibleCount = Panes.GetVisibleCount();
			Size size = base.ActualMaximumSize;

			if (visibleCount == 0)
			{
				return size;
			}

			// One unbounded child along the split axis makes the whole group unbounded that way.
			bool heightUnbounded = false;
			bool widthUnbounded = false;
			Size childMaximumSize = Size.Empty;
			ChildPaneStyle childPaneStyle = ChildPaneStyle;
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (!current.IsVisible)
					{
						continue;
					}

					Size actualMaximumSize = current.ActualMaximumSize;

					// Along the split axis the limits add up, and one child without a limit makes
					// the group unlimited; across the axis the running value takes the smaller of
					// itself and the child's limit, where a running 0 means none has been recorded
					// yet.
					switch (childPaneStyle)
					{
						case ChildPaneStyle.VerticalSplit:
						{
							if (actualMaximumSize.IsEmpty)
							{
								widthUnbounded = true;

								break;
							}

							if (actualMaximumSize.Width == 0)
							{
								widthUnbounded = true;
							}

							childMaximumSize.Width += actualMaximumSize.Width;

							// Example: HorizontalSplit children with maximums 300x100 and 200x150
							// give a combined 200x250.
							if (childMaximumSize.Height > actualMaximumSize.Height || childMaximumSize.Height == 0)
							{
								childMaximumSize.Height = actualMaximumSize.Height;
							}

							break;
						}
						case ChildPaneStyle.HorizontalSplit:
						{
							if (actualMaximumSize.IsEmpty)
							{
								heightUnbounded = true;

								break;
							}

							if (actualMaximumSize.Height == 0)
							{
								heightUnbounded = true;
							}

							childMaximumSize.Height += actualMaximumSize.Height;

							if (childMaximumSize.Width > actualMaximumSize.Width || childMaximumSize.Width == 0)
							{
								childMaximumSize.Width = actualMaximumSize.Width;
							}

							break;
						}
						case ChildPaneStyle.TabGroup:
						case ChildPaneStyle.SlidingGroup:
						{
							// Tab and sliding groups take the smallest child limit on both axes,
							// because each child fills the whole content area.
							if (childMaximumSize.Width > actualMaximumSize.Width || childMaximumSize.Width == 0)
							{
								childMaximumSize.Width = actualMaximumSize.Width;
							}

							if (childMaximumSize.Height > actualMaximumSize.Height || childMaximumSize.Height == 0)
							{
								childMaximumSize.Height = actualMaximumSize.Height;
							}

							break;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			// The base maximum and the combined child maximum are each raised to at least
			// ActualMinimumSize, so a maximum never falls below the minimum.
			Size actualMinimumSize = ActualMinimumSize;

			if (!size.IsEmpty)
			{
				// include the ActualMinSize in the size
				// to make sure the Height/Width aren't violated
				//
				if (size.Width < actualMinimumSize.Width)
				{
					size.Width = actualMinimumSize.Width;
				}

				if (size.Height < actualMinimumSize.Height)
				{
					size.Height = actualMinimumSize.Height;
				}
			}

			// if ActualMax.W == 0 it means its unbounded...
			//
			if (childMaximumSize.Width == 0)
			{
				// widthUnbounded means the Width == Infinity
				//
				widthUnbounded = true;
			}

			if (childMaximumSize.Height == 0)
			{
				// heightUnbounded means the Height == Infinity
				//
				heightUnbounded = true;
			}

			if (!childMaximumSize.IsEmpty)
			{
				// include the ActualMinSize in the size
				// to make sure the Height/Width aren't violated
				//
				if (childMaximumSize.Width < actualMinimumSize.Width)
				{
					childMaximumSize.Width = actualMinimumSize.Width;
				}

				if (childMaximumSize.Height < actualMinimumSize.Height)
				{
					childMaximumSize.Height = actualMinimumSize.Height;
				}
			}

			// The unbounded flags are applied after the minimum clamp, so the clamp cannot turn an
			// unlimited axis into a fixed one.
			if (heightUnbounded)
			{
				childMaximumSize.Height = 0;
			}

			if (widthUnbounded)
			{
				childMaximumSize.Width = 0;
			}

			// With no base limit the children's limit is the answer, and with no child limit the
			// base limit is; otherwise each bounded axis takes the smaller of the two, and an
			// unbounded axis keeps the base value.
			if (size.IsEmpty)
			{
				return childMaximumSize;
			}

			if (childMaximumSize.IsEmpty)
			{
				return size;
			}

			if (size.Width > childMaximumSize.Width && widthUnbounded == false)
			{
				size.Width = childMaximumSize.Width;
			}

			if (size.Height > childMaximumSize.Height && heightUnbounded == false)
			{
				size.Height = childMaximumSize.Height;
			}

			return size;
		}
	}

	internal DockablePaneBase ActivePane
	{
		// Reads the children only when the collection exists, so asking never creates it.
		get
		{
			if (panes != null)
			{
				DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

				try
				{
					while (enumerator.MoveNext())
					{
						DockablePaneBase current = enumerator.Current;

						if (!current.IsActive)
						{
							continue;
						}

						// An active control pane that is both unpinned and an MDI child is skipped
						// and the search goes on; any other active child is returned, and the
						// first match in collection order wins.
						if (!(current is DockableControlPane dockableControlPane) || 
							 dockableControlPane.Pinned || 
							!dockableControlPane.IsMdiChild)
						{
							return current;
						}
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;

					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}

			return null;
		}
	}

	[DefaultValue(0)]
	[Browsable(false)]
	public int SelectedTabIndex
	{
		get
		{
			return selectedTabIndex;
		}
		set
		{
			// An equal value returns early, so assigning the same index does not redraw even if
			// the tab strip is out of step.
			if (value == selectedTabIndex)
			{
				return;
			}

			selectedTabIndex = value;

			// Before a manager is attached only the number is stored; the tab strip and layout are
			// not touched.
			if (Manager == null)
			{
				return;
			}

			// Reading SelectedTabPane may correct the index just stored, for example clamping 7 to
			// 2 in a group of three panes, and the tab manager is pointed at the pane it settles
			// on.
			DockablePaneBase selectedTabPane = SelectedTabPane;

			TabInfo.SelectedTabItem = selectedTabPane;
			TabInfo.Dirty(true, false, true);

			// Only tab and sliding groups change layout with the selection, so only they resize
			// and rebuild their child elements.
			switch (ChildPaneStyle)
			{
				case ChildPaneStyle.SlidingGroup:
				case ChildPaneStyle.TabGroup:
				{
					SyncPaneSize();

					UIElement element = Element;

					if (element == null)
					{
						break;
					}

					element.DirtyChildElements();

					// While the manager's layout is suspended or resuming, the immediate check of
					// the main element is skipped; the child elements have already been marked
					// dirty.
					if (Manager.IsResumingLayout || Manager.IsLayoutSuspended)
					{
						break;
					}

					if (!(element.Control is DockControlBase dockControlBase))
					{
						break;
					}

					ControlUIElementBase mainUIElement = ((IUltraControlElement)dockControlBase).MainUIElement;

					if (mainUIElement != null)
					{
						mainUIElement.VerifyChildElements();
					}
					break;
				}
			}
		}
	}

	internal DockablePaneBase SelectedTabPane
	{
		get
		{
			// Returns null for a missing or empty collection without creating it.
			if (panes == null || panes.Count == 0)
			{
				return null;
			}

			// A negative index, which Reset leaves behind, falls back to the first visible pane
			// without changing the index.
			if (selectedTabIndex < 0)
			{
				return FirstVisiblePane;
			}

			// An index past the end is clamped in the field itself, so this getter changes
			// SelectedTabIndex as a side effect.
			if (selectedTabIndex >= panes.Count)
			{
				selectedTabIndex = panes.Count - 1;
			}

			DockablePaneBase selectedPane = Panes[selectedTabIndex];

			// A hidden pane, a pane being moved, or a control pane in the middle of unpinning
			// cannot be the shown tab, so the next visible pane is taken, or else the previous
			// one. Example: with panes A, B (hidden) and C and index 1, C is selected; if C is
			// also hidden, A is selected.
			if (!selectedPane.IsVisible ||
				 selectedPane.IsBeingRepositioned ||
				 (selectedPane is DockableControlPane && ((DockableControlPane)selectedPane).IsUnpinning))
			{
				DockablePaneBase nextVisiblePane = GetNextVisiblePane(selectedPane);
				if (nextVisiblePane != null)
				{
					selectedPane = nextVisiblePane;
				}
				else
				{
					selectedPane = GetPreviousVisiblePane(selectedPane);
				}
			}

			if (selectedPane != null)
			{
				// The field is rewritten to the chosen pane's index, and the tab manager is moved
				// to that pane's tab when it points elsewhere.
				selectedTabIndex = Panes.IndexOf(selectedPane);

				try
				{
					if (selectedPane.Tab != TabInfo.SelectedTabItem)
					{
						TabInfo.SelectedTabItem = selectedPane.Tab;
						TabInfo.Dirty(true, false, true);
					}
				}
				catch
				{
				}
			}

			return selectedPane;
		}
		set
		{
			DockablePaneBase selectedTabPane = SelectedTabPane;

			// Before switching away from a pane whose containing control has focus, that control's
			// children are validated; if validation fails, the selection stays unchanged.
			if (selectedTabPane != null && selectedTabPane != value)
			{
				ContainerControl containingControl = selectedTabPane.ContainingControl;

				if (containingControl.ContainsFocus)
				{
					if (!containingControl.ValidateChildren())
					{
						return;
					}
				}
			}

			// The new index goes through SelectedTabIndex so that the tab strip and layout update.
			SelectedTabIndex = Panes.IndexOf(value);
		}
	}

	protected internal override DockControlBase ContainingControl
	{
		// A group finds its containing control through its parent chain; a group without a parent
		// returns null from this override.
		get
		{
			DockableGroupPane parent = Parent;

			if (parent != null)
			{
				return parent.ContainingControl;
			}

			return null;
		}
	}

	internal DockablePaneBase MaximizedChild
	{
		get
		{
			// Returns the first visible child that is maximized and not minimized. When every
			// visible child is minimized, which also holds when none is visible, any maximized
			// child is taken, hidden or not, and failing that the first visible pane. Example:
			// three visible panes, all minimized and none maximized, return the first of them.
			int minimizedCount = 0;
			int visibleCount = 0;
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (!current.IsVisible)
					{
						continue;
					}

					visibleCount++;

					if (current.Minimized)
					{
						minimizedCount++;
						continue;
					}

					if (current.Maximized)
					{
						return current;
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			if (minimizedCount == visibleCount)
			{
				enumerator = Panes.GetEnumerator();

				try
				{
					while (enumerator.MoveNext())
					{
						DockablePaneBase current2 = enumerator.Current;

						if (current2.Maximized)
						{
							return current2;
						}
					}
				}
				finally
				{
					IDisposable disposable2 = enumerator as IDisposable;

					if (disposable2 != null)
					{
						disposable2.Dispose();
					}
				}

				return FirstVisiblePane;
			}

			return null;
		}
	}

	internal bool HasMaximizedChild => MaximizedChild != null;

	internal GroupTabManager TabInfo
	{
		// Created on first use with both selection events attached; the changing handler is empty
		// and the changed handler refreshes the in-view state.
		get
		{
			if (tabInfo == null)
			{
				tabInfo = new GroupTabManager(this);
				tabInfo.SelectedTabItemChanging += OnSelectedTabChanging;
				tabInfo.SelectedTabItemChanged += OnSelectedTabChanged;
			}

			return tabInfo;
		}
	}

	/// <summary>
	/// Looks for a control pane among the direct children; with recursive set it also searches
	/// nested groups depth first and returns at the first hit.
	/// </summary>
	internal bool HasChildControlPane(bool recursive)
	{
		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				if (current is DockableControlPane)
				{
					return true;
				}

				if (recursive && current is DockableGroupPane && ((DockableGroupPane)current).HasChildControlPane(recursive))
				{
					return true;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		return false;
	}

	internal bool HasVisibleChildControlPane
	{
		// True when a visible control pane exists anywhere below this group; nested groups are
		// searched whether or not they are visible themselves.
		get
		{
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (current is DockableControlPane)
					{
						if (current.IsVisible)
						{
							return true;
						}
					}
					else if (current is DockableGroupPane)
					{
						if (((DockableGroupPane)current).HasVisibleChildControlPane)
						{
							return true;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			return false;
		}
	}

	internal bool HasControlPaneWithFloatingParent
	{
		// This property and the three after it walk the tree the same way, testing each control
		// pane's floating or docked parent for null or non-null; the first control pane that
		// matches ends the search.
		get
		{
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (current is DockableControlPane)
					{
						if (current.ParentFloating != null)
						{
							return true;
						}
					}
					else if (current is DockableGroupPane)
					{
						if (((DockableGroupPane)current).HasControlPaneWithFloatingParent)
						{
							return true;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			return false;
		}
	}

	internal bool HasControlPaneWithDockedParent
	{
		get
		{
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (current is DockableControlPane)
					{
						if (current.ParentDocked != null)
						{
							return true;
						}
					}
					else if (current is DockableGroupPane)
					{
						if (((DockableGroupPane)current).HasControlPaneWithDockedParent)
						{
							return true;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			return false;
		}
	}

	internal bool HasControlPaneWithoutFloatingParent
	{
		get
		{
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (current is DockableControlPane)
					{
						if (current.ParentFloating == null)
						{
							return true;
						}
					}
					else if (current is DockableGroupPane)
					{
						if (((DockableGroupPane)current).HasControlPaneWithoutFloatingParent)
						{
							return true;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			return false;
		}
	}

	internal bool HasControlPaneWithoutDockedParent
	{
		get
		{
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (current is DockableControlPane)
					{
						if (current.ParentDocked == null)
						{
							return true;
						}
					}
					else if (current is DockableGroupPane)
					{
						if (((DockableGroupPane)current).HasControlPaneWithoutDockedParent)
						{
							return true;
						}
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			return false;
		}
	}

	internal TabPaneComparer TabItemComparer
	{
		get
		{
			if (tabComparer == null)
			{
				tabComparer = new TabPaneComparer();
			}

			return tabComparer;
		}
	}

	internal DockableControlPane FirstVisibleControlPane
	{
		// Follows the first visible child down through nested groups; the result is null when the
		// chain ends without a visible pane or at a pane that is not a control pane.
		get
		{
			DockablePaneBase firstVisiblePane = FirstVisiblePane;
			while (firstVisiblePane is DockableGroupPane)
			{
				firstVisiblePane = ((DockableGroupPane)firstVisiblePane).FirstVisiblePane;
			}

			return firstVisiblePane as DockableControlPane;
		}
	}

	protected internal override UIRole UIRole => StyleUtils.GetRole(Manager, StyleUtils.Role.GroupPane);

	protected internal override UIRole UIRoleContentArea => StyleUtils.GetRole(Manager, StyleUtils.Role.GroupPaneContent);

	/// <summary>
	/// A vertical sliding-group orientation picks the vertical role; any other value, including a
	/// default one, picks the horizontal role.
	/// </summary>
	internal UIRole UIRoleChildSlidingGroupHeader => StyleUtils.GetRole(this, (GroupSettingsResolved.SlidingGroupOrientation != DefaultableOrientation.Vertical) ? StyleUtils.Role.SlidingGroupHoriz : StyleUtils.Role.SlidingGroupVert);

	internal UnpinnedTabManager TemporaryUnpinnedTabInfo
	{
		get
		{
			return tempUnpinnedTabInfo;
		}
		set
		{
			tempUnpinnedTabInfo = value;
		}
	}

	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		// Base state is written first; each optional member is written only when it differs from
		// its default, so the deserializing constructor falls back to those defaults for missing
		// entries.
		base.GetObjectData(info, context);
		if (ShouldSerializePanes())
		{
			Utils.SerializeProperty(info, "Panes", panes);
		}
		if (ShouldSerializeDefaultPaneSettings())
		{
			Utils.SerializeProperty(info, "DefaultPaneSettings", defaultPaneSettings);
		}
		if (ShouldSerializeGroupSettings())
		{
			Utils.SerializeProperty(info, "GroupSettings", groupSettings);
		}
		if (ChildPaneStyle != ChildPaneStyle.HorizontalSplit)
		{
			Utils.SerializeProperty(info, "ChildPaneStyle", childPaneStyle);
		}
		// The selected index is always written, taken from the field as it is, without the
		// correction that SelectedTabPane applies.
		Utils.SerializeProperty(info, "SelectedTabIndex", SelectedTabIndex);
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public override void Reset()
	{
		base.Reset();

		ResetPanes();
		ResetDefaultPaneSettings();
		ResetGroupSettings();

		ChildPaneStyle = ChildPaneStyle.HorizontalSplit;
		// Setting -1 makes SelectedTabPane fall back to the first visible pane until a tab is
		// chosen.
		SelectedTabIndex = -1;
	}

	public override void Close(bool closeChildPanes)
	{
		// With closeChildPanes false, only the group itself is closed, through the base call.
		if (closeChildPanes)
		{
			UltraDockManager manager = Manager;
			// BeginGroupClose and EndGroupClose bracket the closing of the children, and the
			// finally block makes sure EndGroupClose runs even when a child throws.
			try
			{
				if (manager != null)
					manager.BeginGroupClose(this);

				DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

				try
				{
					while (enumerator.MoveNext())
					{
						// Each child is closed with the same flag, so nested groups close their
						// own children in turn.
						DockablePaneBase current = enumerator.Current;

						// Skip unpinned panes and panes shown in an mdi child.
						//
						if (!current.IsUnpinned && !current.IsVisibleInMdiChild)
							current.Close(closeChildPanes);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;

					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (manager != null)
					manager.EndGroupClose(this);
			}

		}

		base.Close(closeChildPanes);
	}

	public DockablePaneBase GetNextVisiblePane(DockablePaneBase pane)
	{
		// A null pane means starting before the first child, so the first visible pane is
		// returned; a pane that is not in this group gives null.
		if (pane == null)
		{
			return FirstVisiblePane;
		}

		int index = Panes.IndexOf(pane);
		if (index < 0)
		{
			return null;
		}

		// Scans forward from the pane after the given one, so the given pane itself is never
		// returned.
		for (int i = index + 1; i < Panes.Count; i++)
		{
			DockablePaneBase dockablePaneBase = Panes[i];

			if (dockablePaneBase.IsVisible)
			{
				return dockablePaneBase;
			}
		}

		return null;
	}

	public DockablePaneBase GetPreviousVisiblePane(DockablePaneBase pane)
	{
		if (pane == null)
		{
			// Mirror of GetNextVisiblePane: a null pane starts after the last child, and the scan
			// runs backwards.
			return LastVisiblePane;
		}

		int index = Panes.IndexOf(pane);
		if (index < 0)
		{
			return null;
		}

		for (int i = index - 1; i >= 0; i--)
		{
			DockablePaneBase dockablePaneBase = Panes[i];

			if (dockablePaneBase.IsVisible)
			{
				return dockablePaneBase;
			}
		}

		return null;
	}

	public override void Pin()
	{
		// The group pins itself before its children; BeginGroupPin and EndGroupPin bracket the
		// work on the children, and EndGroupPin runs from finally.
		base.Pin();

		UltraDockManager manager = Manager;
		if (manager != null)
			manager.BeginGroupPin(this);

		try
		{
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					// Closed children and control panes that are MDI children keep their current
					// pin state.
					if (current.Closed)
					{
						continue;
					}

					if (current is DockableControlPane dockableControlPane)
					{
						if (dockableControlPane.IsMdiChild)
						{
							continue;
						}
					}

					current.Pin();
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}

			// After pinning, the group's own tab is put back into the parent's tab collection if
			// it is missing there, without adding a duplicate.
			DockableGroupPane parent = Parent;
			if (parent != null && ! parent.TabInfo.Tabs.Contains(Tab))
				parent.TabInfo.Tabs.Add(Tab);
		}
		finally
		{
			if (manager != null)
				manager.EndGroupPin(this);
		}
	}

	public override void Unpin()
	{
		// Same pattern as Pin, without the parent tab step; closed children and MDI-child control
		// panes are left alone.
		base.Unpin();

		UltraDockManager manager = Manager;
		if (manager != null)
			manager.BeginGroupUnpin(this);

		try
		{
			DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

			try
			{
				while (enumerator.MoveNext())
				{
					DockablePaneBase current = enumerator.Current;

					if (current.Closed)
					{
						continue;
					}

					if (current is DockableControlPane dockableControlPane)
					{
						if (dockableControlPane.IsMdiChild)
						{
							continue;
						}
					}

					current.Unpin();
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}
		finally
		{
			if (manager != null)
				manager.EndGroupUnpin(this);
		}
	}

	public virtual void ShowChildPanes()
	{
		ShowChildPanes(false);
	}

	public virtual void ShowChildPanes(bool pinChildPanes)
	{
		// Every control pane below this group is reopened whatever its current state, and pinned
		// first when asked; nested groups are handled by recursion with the same flag.
		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				if (current is DockableControlPane dockableControlPane)
				{
					if (pinChildPanes)
					{
						dockableControlPane.Pinned = true;
					}

					current.Closed = false;
				}
				else if (current is DockableGroupPane dockableGroupPane)
				{
					dockableGroupPane.ShowChildPanes(pinChildPanes);
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		// The group reopens itself after its children and then recomputes the child sizes.
		Closed = false;

		SyncPaneSize();
	}

	public override string ToString()
	{
		if (Key != null && Key.Length > 0)
		{
			// Example: a TabGroup with key Tools gives "DockableGroupPane (TabGroup) - Tools";
			// with a null or empty key the key part is left off.
			return string.Format("DockableGroupPane ({0}) - {1}", ChildPaneStyle.ToString(), Key);
		}

		return string.Format("DockableGroupPane - {0}", ChildPaneStyle.ToString());
	}

	public override bool Activate()
	{
		// An already active group reports success without moving focus.
		if (IsActive)
		{
			return true;
		}

		// Tab and sliding groups try their selected tab first, so activation does not switch tabs
		// when that pane accepts it.
		if (ChildPaneStyle == ChildPaneStyle.TabGroup || 
			 ChildPaneStyle == ChildPaneStyle.SlidingGroup)
		{
			DockablePaneBase selectedTabPane = SelectedTabPane;

			if (selectedTabPane != null && selectedTabPane.Activate())
			{
				return true;
			}
		}

		// Otherwise each visible child is tried in order, and the first one that activates ends
		// the loop; false means that no child could be activated.
		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				if (current.IsVisible && current.Activate())
				{
					return true;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		return false;
	}

	/// <summary>
	/// Compares by reference; with recursive set, nested groups are searched depth first.
	/// </summary>
	public bool Contains(DockablePaneBase pane, bool recursive)
	{
		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				if (pane == current)
				{
					return true;
				}

				if (recursive && current is DockableGroupPane && ((DockableGroupPane)current).Contains(pane, recursive))
				{
					return true;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		return false;
	}

	protected internal override void InitControl(UltraDockManager manager)
	{
		// Initializing again with the same manager does nothing; otherwise every sub-object
		// already created is tied to the new manager before the child sizes are synced.
		if (manager == Manager)
		{
			return;
		}

		base.InitControl(manager);

		if (panes != null)
		{
			panes.InitControl(manager, this);
		}

		if (defaultPaneSettings != null)
		{
			defaultPaneSettings.InitControl(manager);
		}

		if (groupSettings != null)
		{
			groupSettings.InitControl(manager);
		}

		SyncPaneSize();
	}

	protected internal override void HideControls()
	{
		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				// Only visible children are asked to hide their controls.
				if (current.IsVisible)
				{
					current.HideControls();
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	protected internal override bool CanParent(DockablePaneBase pane)
	{
		// A group cannot parent itself or null. A root group accepts any other pane, and a nested
		// group passes the question up, so the pane is refused if it is this group or any ancestor
		// of it.
		if (this == pane || pane == null)
		{
			return false;
		}

		if (Parent == null)
		{
			return true;
		}

		return Parent.CanParent(pane);
	}

	internal bool CanMaximizePane(DockablePaneBase pane)
	{
		if (!Panes.Contains(pane))
		{
			return false;
		}

		// Maximizing needs at least two visible children, and tab and sliding groups never allow
		// it.
		if (Panes.GetVisibleCount() < 2)
		{
			return false;
		}

		switch (ChildPaneStyle)
		{
			case ChildPaneStyle.TabGroup:
			case ChildPaneStyle.SlidingGroup:
			{
				return false;
			}
			default:
			{
				return true;
			}
		}
	}

	internal bool IsPaneMinimized(DockablePaneBase pane)
	{
		if (pane == null)
		{
			throw new ArgumentNullException(SR.GetString("LE_V2_Exception_6"));
		}

		if (!Panes.Contains(pane))
		{
			throw new NotSupportedException(SR.GetString("LE_V2_Exception_7"));
		}

		// A null pane, or one outside this group, throws. While some child is maximized, every
		// other child counts as minimized; with none maximized, the pane's own Minimized flag
		// decides.
		DockablePaneBase maximizedChild = MaximizedChild;

		if (pane == maximizedChild)
		{
			return false;
		}

		if (maximizedChild != null)
		{
			return true;
		}

		return pane.Minimized;
	}

	internal int GetVisibleIndexOf(DockablePaneBase pane)
	{
		int visibleIndex = 0;
		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				// Counts only the panes visible in the dock area, but the pane itself counts even
				// when hidden, so it still gets an index. Example: A visible, B hidden and C
				// hidden give C the index 1; a pane not in the group gives -1.
				if (current.IsVisibleInDockArea || pane == current)
				{
					if (pane == current)
					{
						return visibleIndex;
					}

					visibleIndex++;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		return -1;
	}

	protected internal override DockablePaneBase CreateNewPane()
	{
		return new DockableGroupPane();
	}

	protected internal override void InitializeFrom(DockablePaneBase source, PropertyCategories categories)
	{
		// Return early if categories is None
		if (categories == PropertyCategories.None)
			return;

		// Base properties are copied first; a source that is not a group contributes nothing more.
		base.InitializeFrom(source, categories);

		DockableGroupPane dockableGroupPane = source as DockableGroupPane;

		if (dockableGroupPane == null)
		{
			return;
		}

		// Only copy the categories requested.
		//
		if ((categories & PropertyCategories.GroupSettings) != 0)
		{
			// Settings are copied only when the source has non-default values; otherwise this
			// group's own non-default settings are reset, so both end up at their defaults.
			if (dockableGroupPane.HasGroupSettings && dockableGroupPane.ShouldSerializeGroupSettings())
				GroupSettings.InitializeFrom(dockableGroupPane.GroupSettings);
			else if (ShouldSerializeGroupSettings())
				GroupSettings.Reset();
		}

		if ((categories & PropertyCategories.DefaultPaneSettings) != 0)
		{
			if (dockableGroupPane.HasDefaultPaneSettings && dockableGroupPane.ShouldSerializeDefaultPaneSettings())
				DefaultPaneSettings.InitializeFrom(dockableGroupPane.DefaultPaneSettings);
			else if (ShouldSerializeDefaultPaneSettings())
				DefaultPaneSettings.Reset();
		}

		if ((categories & PropertyCategories.General) != 0)
		{
			// General copies the raw fields and bypasses the ChildPaneStyle and SelectedTabIndex
			// setters, so no validation, resize or change notification happens here.
			this.childPaneStyle = dockableGroupPane.childPaneStyle;
			this.selectedTabIndex = dockableGroupPane.selectedTabIndex;
		}
	}

	internal int GetVisibleControlPaneCount()
	{
		return GetVisibleControlPaneCount(this);
	}

	private int GetVisibleControlPaneCount(DockableGroupPane group)
	{
		// Counts visible control panes at every depth, descending only into visible groups; hidden
		// groups and everything under them add nothing.
		int count = 0;
		DockablePaneBaseEnumerator enumerator = group.Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				if (current is DockableControlPane && current.IsVisible)
				{
					count++;

					continue;
				}

				if (current is DockableGroupPane && current.IsVisible)
				{
					count += GetVisibleControlPaneCount(current as DockableGroupPane);
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		return count;
	}

	internal void DirtyTabInfo(Utilities.TabManagerChangeType changeType, bool recursive)
	{
		// Returns before recursing when this group has no tab manager yet, so nested groups are
		// not reached then; otherwise only a tab group dirties its own strip, and the recursion
		// continues into nested groups.
		if (tabInfo == null)
		{
			return;
		}

		if (ChildPaneStyle == ChildPaneStyle.TabGroup)
		{
			TabInfo.DirtyTabInfo(changeType);
		}

		if (!recursive)
		{
			return;
		}

		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				if (current is DockableGroupPane)
				{
					((DockableGroupPane)current).DirtyTabInfo(changeType, recursive: true);
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	internal void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
	{
		UltraDockManager manager = Manager;
		// Picks the vertical or the horizontal tab client-area role from the resolved group
		// settings.
		StyleUtils.Role clientAreaRole = GroupSettingsResolved.IsVerticalTab
			? StyleUtils.Role.GroupPaneVertTabClientArea
			: StyleUtils.Role.GroupPaneTabClientArea;
		ResolutionOrderInfo resolutionOrder;
		UIRole role = StyleUtils.GetRole(manager, clientAreaRole, out resolutionOrder);

		// The role's appearance is merged only when the resolution order uses the style before or
		// after the control's own values.
		if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
			role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

		// The actual tab group area is borderless.
		//
		if ( null != Manager && WindowStyle.VisualStudio2005 == Manager.WindowStyleResolved
			  && TabStyle.VisualStudio2005 == GroupSettingsResolved.TabStyle
			  && ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha )
			  && 0 != (      requestedProps & AppearancePropFlags.BorderAlpha )
			  )
		{
			// Under the VisualStudio2005 window and tab styles, a requested border alpha that
			// nothing has set is forced to transparent, and its flag is cleared from
			// requestedProps so that later resolution leaves it alone.
			appearance.BorderAlpha = Alpha.Transparent;
			requestedProps &= ~AppearancePropFlags.BorderAlpha;
		}
	}

	internal override void OnIsInViewChanged()
	{
		UltraDockManager mgr = Manager;

		// In-view events are suspended while the children are updated and resumed in finally, even
		// if a child throws.
		try
		{
			mgr.SuspendIsInViewEvents( );

			for ( int i = 0; i < this.Panes.Count; i++ )
			{
				DockablePaneBase pane = this.Panes[i];

				// Pinned and unpinned MDI children don't get the IsInView set here.
				//
				if ( !(pane is DockableControlPane) || !((DockableControlPane)pane).IsMdiChild && !((DockableControlPane)pane).IsUnpinned )
				{
					// Split groups pass their own in-view state to every child; tab and sliding
					// groups pass it only to the selected pane and mark the others as not in view.
					// MDI-child and unpinned control panes keep their current state.
					switch ( this.ChildPaneStyle )
					{
						case ChildPaneStyle.HorizontalSplit:
						case ChildPaneStyle.VerticalSplit:
							pane.SetIsInView( this.IsInViewInternal );
							break;
						case ChildPaneStyle.TabGroup:
						case ChildPaneStyle.SlidingGroup:
							if ( pane == this.SelectedTabPane )
								pane.SetIsInView( this.IsInViewInternal );
							else
								pane.SetIsInView( false );
							break;
						default:
							pane.SetIsInView( this.IsInViewInternal );
							break;
					}
				}
			}
		}
		finally
		{
			mgr.ResumeIsInViewEvents( false );
		}
	}

	internal void VerifyTabInfoCollection()
	{
		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				// Nested groups are checked first; then each pinned child's tab is added here if
				// it is missing, which repairs the tab collections of the whole tree.
				if ( current is DockableGroupPane groupPane )
					groupPane.VerifyTabInfoCollection();

				// Verify that all the tabs are in the tab info and if any are missing, add them.
				//
				if (!current.IsUnpinned && !TabInfo.Tabs.Contains(current.Tab))
				{
					TabInfo.Tabs.Add(current.Tab);
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
	{
		// For changes from the Panes collection, a change whose trigger is the collection's own
		// notification resizes the group directly, while a child's property change is looked up
		// through its trigger, and only ids that affect layout cause a resize.
		if (propChange.Source == panes)
		{
			PropChangeInfo trigger = propChange.FindTrigger(null);

			if (propChange == trigger)
			{
				SyncPaneSize();
			}
			else if (trigger.PropId is PropertyIds)
			{
				DockablePaneBase dockablePaneBase = trigger.Source as DockablePaneBase;

				if (dockablePaneBase != null && Panes.Contains(dockablePaneBase))
				{
					PropertyIds propertyIds = (PropertyIds)trigger.PropId;

					switch (propertyIds)
					{
						case PropertyIds.Maximized:
						{
							// A child becoming maximized clears Maximized on every other visible
							// sibling, so at most one visible child stays maximized; the group is
							// resized either way.
							if (dockablePaneBase.Maximized)
							{
								DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

								try
								{
									while (enumerator.MoveNext())
									{
										DockablePaneBase current = enumerator.Current;

										if (current.IsVisible && current != dockablePaneBase)
										{
											current.Maximized = false;
										}
									}
								}
								finally
								{
									IDisposable disposable = enumerator as IDisposable;

									if (disposable != null)
									{
										disposable.Dispose();
									}
								}
							}

							SyncPaneSize();

							break;
						}
						case PropertyIds.Ancestor:
						case PropertyIds.Minimized:
						case PropertyIds.MinimizedResolved:
						case PropertyIds.CaptionVisibleInCollection:
						case PropertyIds.Pinned:
						case PropertyIds.Size:
						{
							SyncPaneSize();

							break;
						}
					}
				}
			}

			// Every change from the collection is passed on as a Panes change, whether or not it
			// caused a resize.
			NotifyPropChange( PropertyIds.Panes, propChange );
		}
		else if ( propChange.Source == defaultPaneSettings )
		{
			// A change to the default pane settings clears this group's cached style values,
			// dirties the tab strip without recursion, redraws the element and reprocesses the
			// current size with enforceMinMax set to true.
			StyleUtils.DirtyCachedPropertyVals( this );
			DirtyTabInfo(Utilities.GetTabChangeType(PropertyIds.DefaultPaneSettings, propChange), false);
			this.DirtyUIElement();
			this.ProcessPaneSize( true, this.Size );
			NotifyPropChange( PropertyIds.DefaultPaneSettings, propChange );
		}
		else if ( propChange.Source == groupSettings )
		{
			// A change to the group settings clears the property cache instead of the style cache
			// and otherwise follows the same steps.
			PropertyCache.ClearCachedPropertyValues();
			DirtyTabInfo(Utilities.GetTabChangeType(PropertyIds.DefaultPaneSettings, propChange), false);
			this.DirtyUIElement();
			this.ProcessPaneSize( true, this.Size );
			NotifyPropChange( PropertyIds.GroupSettings, propChange );
		}

		// The base handler runs after the group-specific work, for all three sources and for any
		// other source.
		base.OnSubObjectPropChanged(propChange);
	}

	protected override void PropertyChanged(PropertyIds propId)
	{
		PropertyIds propertyIds = propId;
		switch (propertyIds)
		{
			// Runs after the setter has already synced the sizes; this adds a second sync and
			// marks the UI element dirty before the base notification.
			case PropertyIds.ChildPaneStyle:
			{
				SyncPaneSize();

				DirtyUIElement();

				break;
			}
		}

		base.PropertyChanged(propId);
	}

	protected internal virtual void ItemAdded(DockablePaneBase pane)
	{
		// A new child takes this group as its floating or docked parent according to the group's
		// state, but only when the group has a manager and a dock area.
		if (Manager != null && DockAreaPane != null)
		{
			if (DockedState == DockedState.Floating)
			{
				pane.SetParentFloating(this);
			}
			else
			{
				pane.SetParentDocked(this);
			}

			pane.InitControl(Manager);
		}

		// Unpinned children get no tab in this group, and the Contains check prevents duplicates.
		if (!pane.IsUnpinned && !TabInfo.Tabs.Contains(pane.Tab))
		{
			TabInfo.Tabs.Add(pane.Tab);
		}

		// The active child, if there is one, is made the selected tab during the resync.
		SynchronizeChildPaneInfo(ensureActiveTabIsSelected: true);
	}

	protected internal virtual void ItemRemoved(DockablePaneBase pane)
	{
		// The tab is removed and the pane's tab item tag is reset before the resync, so that the
		// selection can move off the removed pane.
		TabInfo.Tabs.Remove(pane.Tab);
		pane.ResetTabItemTag();

		SynchronizeChildPaneInfo();
	}

	internal void ItemRemoving(DockablePaneBase pane)
	{
		DockableControlPane dockableControlPane = pane as DockableControlPane;
		// Runs before removal: an unpinned control pane is taken out of whichever unpinned tab
		// area currently holds it.
		if ( null != Manager && null != dockableControlPane && ! dockableControlPane.Pinned )
		{
			UnpinnedTabArea area = Manager.GetUnpinnedAreaForPane( dockableControlPane );
			if ( null != area )
				area.RemoveUnpinnedPane( dockableControlPane );
		}
	}

	internal void EnsureActiveTabIsSelected()
	{
		// Selects the active child's tab when it is not already selected, using the pane's Index
		// as the new SelectedTabIndex.
		DockablePaneBase activePane = ActivePane;

		if (activePane != null && SelectedTabPane != activePane)
		{
			SelectedTabIndex = activePane.Index;
		}
	}

	private void SynchronizeChildPaneInfo()
	{
		this.SynchronizeChildPaneInfo(false);
	}
	private void SynchronizeChildPaneInfo(bool ensureActiveTabIsSelected)
	{
		// Needs a manager; without one, tabs are neither sorted nor selected.
		if (Manager == null)
		{
			return;
		}

		// Tabs are sorted with TabItemComparer before the selection is checked.
		TabInfo.Tabs.SortTabs(TabItemComparer);

		if (ensureActiveTabIsSelected)
		{
			EnsureActiveTabIsSelected();
		}

		// SelectedTabPane is read twice here, and its first read may also correct
		// selectedTabIndex.
		if (TabInfo.SelectedTabItem != SelectedTabPane)
		{
			TabInfo.SelectedTabItem = SelectedTabPane;
			TabInfo.Dirty(true, false, true);
		}

		// If the first displayed tab is missing or hidden, the display restarts at the first
		// visible tab; when no tab is visible, it is left as it is.
		ITabItem tabItem = TabInfo.FirstDisplayedTabItem;
		if (tabItem == null || !tabItem.Visible)
		{
			ITabItem tabItem2 = TabInfo.FirstVisibleTabItem;
			if (tabItem2 != null)
			{
				TabInfo.FirstDisplayedTabItem = tabItem2;
			}
		}
	}

	internal void UpdateParent(DockedState stateChanging)
	{
		// Sets every descendant's docked or floating parent to its direct group, recursing through
		// nested groups.
		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				if (stateChanging == DockedState.Docked)
				{
					current.SetParentDocked(this);
				}
				else
				{
					current.SetParentFloating(this);
				}

				if (current is DockableGroupPane)
				{
					((DockableGroupPane)current).UpdateParent(stateChanging);
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
	{
		base.OnAddedToCollection(primaryCollection);

		// Parent links are refreshed only when the group sits in a dock area, using its current
		// DockedState.
		if (DockAreaPane != null)
		{
			UpdateParent(DockedState);
		}
	}

	protected internal override void DeserializationCallback(DockableGroupPane parentPane)
	{
		// Base state is restored first, and then each child runs its own callback with this group
		// as its parent.
		base.DeserializationCallback(parentPane);

		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;
				current.DeserializationCallback(this);
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	private void OnSelectedTabChanging(object sender, TabManager.SelectedTabItemChangingEventArgs e)
	{
	}

	private void OnSelectedTabChanged(object sender, TabManager.SelectedTabItemChangedEventArgs e)
	{
		// Both the tab losing the selection and the tab gaining it recheck their in-view state;
		// either one may be null.
		DockablePaneBase prev = e.PreviousSelectedTabItem as DockablePaneBase;
		DockablePaneBase curr = e.TabItem as DockablePaneBase;

		if ( prev != null )
			prev.VerifyIsInViewState( );

		if ( curr != null )
			curr.VerifyIsInViewState( );
	}

	protected internal override Margins ContentsMargins
	{
		get
		{
			Margins margins = base.ContentsMargins;

			// Only a tab group with more than one visible child shows a tab strip, so only then do
			// the margins grow. Example: tabs at the bottom with a tab area of 80x24 add 24 to the
			// bottom margin, and tabs on the left add 80.
			if (ChildPaneStyle == ChildPaneStyle.TabGroup && Panes.GetVisibleCount() > 1)
			{
				GroupSettingsResolved groupSettingsResolved = GroupSettingsResolved;
				Size tabAreaSize = TabInfo.TabAreaSize;

				switch (groupSettingsResolved.TabLocation)
				{
					case Location.Top:
					{
						margins.Top += tabAreaSize.Height;

						break;
					}
					case Location.Bottom:
					{
						margins.Bottom += tabAreaSize.Height;

						break;
					}
					case Location.Left:
					{
						margins.Left += tabAreaSize.Width;

						break;
					}
					case Location.Right:
					{
						margins.Right += tabAreaSize.Width;

						break;
					}
				}
			}

			return margins;
		}
	}

	internal void GetSplitterRange(DockablePaneBase paneBefore, DockablePaneBase paneAfter, out int beforeExtent, out int afterExtent)
	{
		// Gives how far the splitter between two adjacent children may move along the split axis:
		// beforeExtent is zero or negative, afterExtent is zero or positive, and a maximum of 0
		// means unbounded.
		bool vertical = this.ChildPaneStyle == ChildPaneStyle.VerticalSplit;
		Size minBefore = paneBefore.MinimumSizeResolved;
		Size maxBefore = paneBefore.MaximumSizeResolved;
		Size minAfter = paneAfter.MinimumSizeResolved;
		Size maxAfter = paneAfter.MaximumSizeResolved;
		Size displayBefore = paneBefore.DisplaySize;
		Size displayAfter = paneAfter.DisplaySize;
		int minBeforeSize = vertical ? minBefore.Width : minBefore.Height;
		int maxBeforeSize = vertical ? maxBefore.Width : maxBefore.Height;
		int minAfterSize = vertical ? minAfter.Width : minAfter.Height;
		int maxAfterSize = vertical ? maxAfter.Width : maxAfter.Height;
		int displayBeforeSize = vertical ? displayBefore.Width : displayBefore.Height;
		int displayAfterSize = vertical ? displayAfter.Width : displayAfter.Height;
		int splitterBarWidth = this.Manager.SplitterBarWidth;

		// If either pane is fixed, with its minimum at or above a non-zero maximum, the splitter
		// cannot move at all.
		if (minBeforeSize >= maxBeforeSize && maxBeforeSize != 0 ||
			minAfterSize >= maxAfterSize && maxAfterSize != 0)
		{
			beforeExtent = afterExtent = 0;
			return;
		}

		// Moving toward the after pane is limited by how far that pane can shrink and by how far
		// the before pane can grow. Example: before at 100 (min 40, max 180) and after at 200 (min
		// 50, no max) give afterExtent = min(150, 80) = 80.
		if (maxBeforeSize != 0 && displayBeforeSize >= maxBeforeSize)
			afterExtent = 0;
		else if (displayAfterSize <= minAfterSize)
			afterExtent = 0;
		else if (maxBeforeSize != 0)
			afterExtent = Math.Min(displayAfterSize - minAfterSize, maxBeforeSize - displayBeforeSize);
		else
			afterExtent = displayAfterSize - minAfterSize;

		// Moving back is limited the same way: with the same panes, the before pane can shrink by
		// 60 and the after pane is unbounded, so beforeExtent is -60.
		if (maxAfterSize != 0 && displayAfterSize >= maxAfterSize)
			beforeExtent = 0; // no room to slide into pane
		else if (displayBeforeSize <= minBeforeSize)
			beforeExtent = 0;
		else if (maxAfterSize != 0)
			beforeExtent = -Math.Min(displayBeforeSize - minBeforeSize, maxAfterSize - displayAfterSize);
		else
			beforeExtent = -(displayBeforeSize - minBeforeSize);
	}

	private void SetSlidingGroupItemsSize(Size availableSize)
	{
		// Falls back to the first visible pane when none is selected; with no visible pane,
		// nothing is sized.
		DockablePaneBase selectedTabPane = this.SelectedTabPane;

		// just in case there was no selected pane
		if (selectedTabPane == null)
		{
			selectedTabPane = this.FirstVisiblePane;

			if (selectedTabPane == null)
				return;
		}

		// The orientation of the selected pane's button decides the axis along which the other
		// panes stack.
		bool selectedIsVertical = selectedTabPane.HasVerticalSlidingGroupButton;

		Size remainingSize = availableSize;
		DockablePaneBaseEnumerator enumerator = this.Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				if (current.IsVisible && current != selectedTabPane)
				{
					// Each visible unselected pane gets its metrics size along the stacking axis
					// and the full remaining extent across it, and its extent is then taken off
					// what remains.
					Size paneSize = current.Metrics.SlidingGroupSize;

					// provide the min width and the size needed by the caption. that
					// way if the caption is not big enough for the text, the text will
					// be clipped correctly
					if (selectedIsVertical)
						paneSize.Height = remainingSize.Height;
					else
						paneSize.Width = remainingSize.Width;

					current.InternalProcessPaneSize(false, paneSize, paneSize);

					// decrement the remaining size by the actual size used by the pane
					if (selectedIsVertical)
						remainingSize.Width = remainingSize.Width - paneSize.Width;
					else
						remainingSize.Height = remainingSize.Height - paneSize.Height;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		// The selected pane gets what is left. Example: horizontal buttons, 300x200 available and
		// two other panes 25 high each leave 300x150 for the selected pane.
		selectedTabPane.InternalProcessPaneSize(false, remainingSize, remainingSize);
	}

	protected internal override void InternalProcessPaneSize(bool enforceMinMax, Size newSize, Size displaySize)
	{
		// Nothing is processed while layout is suspended.
		if (IsLayoutSuspended)
			return;

		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();

		try
		{
			while (enumerator.MoveNext())
			{
				DockablePaneBase current = enumerator.Current;

				// Every child that is pinned and not in the middle of unpinning gets a tab in this
				// group's strip; SynchronizeChildPaneInfo then sorts the tabs and fixes the
				// selection.
				if (!current.IsUnpinned)
				{
					if (!(current is DockableControlPane) || !((DockableControlPane)current).IsUnpinning)
					{
						if (!this.TabInfo.Tabs.Contains(current.Tab))
							this.TabInfo.Tabs.Add(current.Tab);
					}
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;

			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		// Sort the tabs and keep the selected tab pane in sync.
		//
		SynchronizeChildPaneInfo();

		// We need to sync the available size with the tab info.
		//
		this.TabInfo.AvailableSize = newSize;

		// The tab manager's available size is set from the new size before the base processing
		// runs.
		base.InternalProcessPaneSize(enforceMinMax, newSize, displaySize);
	}

	protected override void AdjustChildPaneSize()
	{
		Size availableSize = this.ContentsAreaSize;

		switch (this.ChildPaneStyle)
		{
			case ChildPaneStyle.VerticalSplit:
			case ChildPaneStyle.HorizontalSplit:
				this.AdjustSplitGroupPaneSize(availableSize);
				break;
			case ChildPaneStyle.TabGroup:
				// In a tab group every child, visible or not, gets the full content area as both
				// its size and its display size.
				DockablePaneBaseEnumerator enumerator = this.Panes.GetEnumerator();

				try
				{
					while (enumerator.MoveNext())
					{
						DockablePaneBase current = enumerator.Current;
						current.InternalProcessPaneSize(false, availableSize, availableSize);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;

					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				break;
			case ChildPaneStyle.SlidingGroup:
				this.SetSlidingGroupItemsSize(availableSize);
				break;
			// Any other style leaves the child sizes untouched.
			default:
				return;
		}
	}
	private void AdjustSplitGroupPaneSize(Size availableSize)
	{
		
		// Splits the content area among the visible children along the split axis: minimized
		// children get their caption extent, and the rest share what is left in proportion to
		// their stored sizes while keeping to their minimums and maximums.
		if (Manager == null)
		{
			return;
		}

		int visibleCount = Panes.GetVisibleCount();

		if (visibleCount == 0)
		{
			return;
		}

		// A single visible child gets the whole area as its display size and keeps its stored
		// size.
		if (visibleCount == 1)
		{
			DockablePaneBase firstVisiblePane = FirstVisiblePane;

			firstVisiblePane.InternalProcessPaneSize(false, firstVisiblePane.Size, availableSize);

			return;
		}

		// num2 is the space taken by the splitter bars between visible children, num3 the extent
		// left for the panes along the split axis (never negative), and num4 the cross-axis extent
		// that every child receives. Example: HorizontalSplit, height 305, splitter width 5, two
		// panes: num3 is 300.
		int num = visibleCount - 1;
		bool flag = ChildPaneStyle == ChildPaneStyle.VerticalSplit;
		int num2 = num * Manager.SplitterBarWidth;
		int num3 = (flag ? availableSize.Width : availableSize.Height) - num2;
		int num4 = (flag ? availableSize.Height : availableSize.Width);

		if (num3 < 0)
		{
			num3 = 0;
		}

		// Per visible child, in order: array holds the stored size, array2 the proportional
		// proposal, array3 the minimum, array4 the maximum (0 for unbounded), array5 the final
		// extent, array6 the share, array7 the minimized flag, array8 the caption extent, array9
		// whether it is fixed and array10 the pane.
		int[] array = new int[visibleCount];
		int[] array2 = new int[visibleCount];
		int[] array3 = new int[visibleCount];
		int[] array4 = new int[visibleCount];
		int[] array5 = new int[visibleCount];
		decimal[] array6 = new decimal[visibleCount];
		bool[] array7 = new bool[visibleCount];
		int[] array8 = new int[visibleCount];

		bool[] array9 = new bool[visibleCount];
		DockablePaneBase[] array10 = new DockablePaneBase[visibleCount];

		int num5 = 0; // total size of panels
		int num6 = 0;

		// collect all panes into array
		DockablePaneBaseEnumerator enumerator = Panes.GetEnumerator();
		try
		{
			DockablePaneBase dockablePaneBase;
			while (enumerator.MoveNext())
			{
				dockablePaneBase = enumerator.Current;

				if (dockablePaneBase.IsVisible)
				{
					array10[num6] = dockablePaneBase;
					array7[num6] = dockablePaneBase.MinimizedResolved;
					if (flag)
					{
						// store all min sizes
						array3[num6] = dockablePaneBase.ActualMinimumSize.Width;
						// store all max sizes
						array4[num6] = dockablePaneBase.ActualMaximumSize.Width;
						//store all sizes
						array[num6] = dockablePaneBase.Size.Width;
						// caption size
						array8[num6] = dockablePaneBase.SettingsResolved.ShowCaption == DefaultableBoolean.True
							? dockablePaneBase.Metrics.CaptionSize.Width
							: 0;
					}
					else
					{
						// store min size
						array3[num6] = dockablePaneBase.ActualMinimumSize.Height;
						// store max size
						array4[num6] = dockablePaneBase.ActualMaximumSize.Height;
						// store size
						array[num6] = dockablePaneBase.Size.Height;
						// caption size
						array8[num6] = dockablePaneBase.SettingsResolved.ShowCaption == DefaultableBoolean.True
							? dockablePaneBase.Metrics.CaptionSize.Height
							: 0;
					}

					// A non-zero maximum below the minimum is raised to it, while 0 stays
					// unbounded.
					if (array4[num6] < array3[num6] && array4[num6] > 0)
					{
						array4[num6] = array3[num6];
					}

					num5 += array[num6];
					num6++;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}


		// pane ratios..
		for (int n = 0; n < visibleCount; n++)
		{
			// Each share is at least 0.01, and num5 is floored at 1 so that all-zero sizes do not
			// divide by zero. Example: stored sizes 100 and 300 give shares of 0.25 and 0.75, so
			// with num3 at 300 the proposals are 75 and 225.
			array6[n] = Math.Max(0.01M, (decimal)array[n] / (decimal)Math.Max(num5, 1));
		}

		// create an initial proposed sizes array
		//
		for (int num10 = 0; num10 < visibleCount; num10++)
		{
			array2[num10] = (int)((decimal)num3 * array6[num10]);
		}

		// go through and start assigning sizes to minimized/boundedmax panes..
		int num11 = 0; 
		int num12 = 0;
		int num13 = 0;
		// Minimized children are fixed at their caption extent, which is taken off num3; num12
		// sums the stored sizes of the other children as the divisor used below.
		for (num13 = 0; num13 < visibleCount; num13++)
		{
			if (!array7[num13])
			{
				num12 += array[num13];
				continue;
			}

			// MinimizedResolved
			//
			array5[num13] = array8[num13];
			array9[num13] = true;

			num3 -= array5[num13];
			num11++;
		}

		//
		int startNum3 = num3;

		// not minimized - if it has a fixed height/width, use it
		int k;
		// This pass reserves each unfixed child's minimum, in order, until the space runs out;
		// startNum3 keeps the extent from before these reservations as the base for the ratios.
		for (k = 0; k < visibleCount; k++)
		{
			if (!array9[k] && array3[k] > 0)
			{
				int delta = 0;

				if (array3[k] > num3)
				{
					delta = num3;
				}
				else
				{
					delta = array3[k];
				}

				array5[k] = delta;
				num3 -= delta;
				if (num3 <= 0)
				{
					break;
				}
			}
		}

		int j;
		// loop through all panes and assign proposed size based on actual size ratios
		//
		for (j = 0; j < visibleCount; j++)
		{
			if (!array9[j])
			{
				// This pass recomputes each unfixed child's share of startNum3. A child holding a
				// reservation first returns it to num3 and then takes its share, clamped between
				// its minimum and what is left, and a bounded maximum fixes it. Example: shares of
				// 75 and 225 from 300 with a first-pane minimum of 90 give 90, then 210, because
				// only 210 is left.
				int num16 = (int)((decimal)array[j] / (decimal)Math.Max(num12, 1) * (decimal)startNum3);

				if (array5[j] > 0 || num16 > num3)
				{
					num3 += array5[j];
					if (num16 > num3)
					{
						num16 = num3;
					}
					else if (num16 < array3[j])
					{
						num16 = Math.Min(num3, array3[j]);
					}

					if (num16 > array4[j] && array4[j] > 0)
					{
						num16 = array4[j];
						array9[j] = true;
						num11++;
					}

					array5[j] = num16;
					num3 -= array5[j];

					if (num3 <= 0)
					{
						break;
					}
				}
				else if (num16 < array3[j])
				{
					// A share below the minimum is raised to it, and the child becomes fixed.
					num16 = array3[j];
					array9[j] = true;
					num11++;

					array5[j] = num16;
					num3 -= array5[j];

					if (num3 <= 0)
					{
						break;
					}
				}
				else if (num16 > array4[j] && array4[j] > 0)
				{
					// A share above a bounded maximum is capped, and the child becomes fixed.
					num16 = array4[j];
					array9[j] = true;
					num11++;

					array5[j] = num16;
					num3 -= array5[j];

					if (num3 <= 0)
					{
						break;
					}
				}
				else
				{
					array5[j] = num16;
					num3 -= array5[j];

					if (num3 <= 0)
					{
						break;
					}
				}
			}
		}

		// Leftover extent, such as the remainder from truncating shares to integers, is handed out
		// one unit at a time, in turn, to children not yet fixed; a child that reaches its maximum
		// drops out. Example: three equal panes sharing 100 get 33 each, and the first gets the
		// spare unit.
		if (num3 > 0)
		{
			num = visibleCount - num11;
			// num is reused as the count of children that can still grow, and the loop stops when
			// either num or num3 reaches zero.
			while (num3 > 0 && num > 0)
			{
				for (int l = 0; l < visibleCount; l++)
				{
					if (!array9[l])
					{
						array5[l]++;
						num3--;
						if (array5[l] == array4[l])
						{
							num--;
							array9[l] = true;
						}

						if (num3 == 0)
						{
							break;
						}
					}
				}
			}
		}

		// now set up the sizes
		for (int m = 0; m < visibleCount; m++)
		{
			Size size;
			Size size2;
			if (flag)
			{
				size = new Size(array2[m], num4);
				size2 = new Size(array5[m], num4);
			}
			else
			{
				size = new Size(num4, array2[m]);
				size2 = new Size(num4, array5[m]);
			}

			// Each child gets its proportional proposal as its size and its fitted extent as its
			// display size, and limits are not enforced again.
			array10[m].InternalProcessPaneSize(enforceMinMax: false, size, size2);
		}
	}

	protected internal virtual void SplitterBarMoved(DockablePaneBase childBefore, DockablePaneBase childAfter, Point ptDelta)
	{
		// Moves the splitter by ptDelta along the split axis: the display extents shift by the
		// delta directly, and the stored sizes are redistributed in the same proportion while
		// their total stays fixed.
		Size size = childBefore.Size;
		Size size2 = childAfter.Size;
		Size displaySize = childBefore.DisplaySize;
		Size displaySize2 = childAfter.DisplaySize;

		bool vertical = this.ChildPaneStyle == ChildPaneStyle.VerticalSplit;
		int extentBefore = vertical ? size.Width : size.Height;
		int extentAfter = vertical ? size2.Width : size2.Height;
		int displayExtentBefore = vertical ? displaySize.Width : displaySize.Height;
		int displayExtentAfter = vertical ? displaySize2.Width : displaySize2.Height;
		int delta = vertical ? ptDelta.X : ptDelta.Y;

		// get the total size of the 2 panels
		int displayTotal = displayExtentBefore + displayExtentAfter;
		int newDisplayExtentBefore = displayExtentBefore;
		newDisplayExtentBefore = newDisplayExtentBefore + delta;
		int newDisplayExtentAfter = displayExtentAfter - delta;
		// Example: display extents of 100 and 300 moved by 100 become 200 and 200, a ratio of 0.5,
		// so stored sizes of 120 and 80 become 100 and 100. The Math.Max with 1 avoids dividing by
		// a zero display total.
		decimal d = (decimal)newDisplayExtentBefore / (decimal)Math.Max(displayTotal, 1);
		
		// total size is the sizes of the 2 panels without the splitter bar
		int extentTotal = extentBefore + extentAfter;
		int newExtentBefore = (int)(d * (decimal)extentTotal);

		// if the total extent wasn't even, put the extra extent to the second child
		int newExtentAfter = extentTotal - newExtentBefore;

		if (vertical)
		{
			size.Width = newExtentBefore;
			size2.Width = newExtentAfter;
			displaySize.Width = newDisplayExtentBefore;
			displaySize2.Width = newDisplayExtentAfter;
		}
		else
		{
			size.Height = newExtentBefore;
			size2.Height = newExtentAfter;
			displaySize.Height = newDisplayExtentBefore;
			displaySize2.Height = newDisplayExtentAfter;
		}

		// ShouldUpdateSizeField is turned on for both children so that the new stored sizes are
		// kept, and then restored to each child's earlier value.
		bool shouldUpdateSizeField = childBefore.ShouldUpdateSizeField;
		bool shouldUpdateSizeField2 = childAfter.ShouldUpdateSizeField;
		childBefore.ShouldUpdateSizeField = true;
		childAfter.ShouldUpdateSizeField = true;
		childBefore.InternalProcessPaneSize(false, size, displaySize);
		childAfter.InternalProcessPaneSize(false, size2, displaySize2);
		childBefore.ShouldUpdateSizeField = shouldUpdateSizeField;
		childAfter.ShouldUpdateSizeField = shouldUpdateSizeField2;

		DirtyUIElement();
	}

	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		// The explicit interface members forward to the virtual members, so any overrides of them
		// run.
		GetObjectData(info, context);
	}

	void IDeserializationCallback.OnDeserialization(object sender)
	{
		OnDeserializationCallback();
	}

	protected override void OnDeserializationCallback()
	{
		// Deserialized sub-objects were assigned straight to the fields, bypassing the lazy
		// getters, so their change handlers are attached here; the base callback runs last.
		if (panes != null)
		{
			panes.SubObjectPropChanged += SubObjectPropChangeHandler;
		}

		if (defaultPaneSettings != null)
		{
			defaultPaneSettings.SubObjectPropChanged += SubObjectPropChangeHandler;
		}

		if (groupSettings != null)
		{
			groupSettings.SubObjectPropChanged += SubObjectPropChangeHandler;
		}

		base.OnDeserializationCallback();
	}
}
