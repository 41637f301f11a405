namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Collections;
	using Infragistics.Win.AppStyling;
	using Infragistics.Win.AppStyling.Definitions;

	/// <summary>
	/// The dock manager's part of application styling: the roles its elements resolve their
	/// appearance through, and the resolved values of styled properties, cached per manager
	/// (CachedProperty, CustomProperty) or per pane (PaneCachedProperty) until dirtied. A value set on
	/// the manager or pane wins; otherwise the role's value; otherwise the caller's default.
	/// </summary>
	internal static class StyleUtils
	{
		#region Enums

		/// <summary>The roles of the dock manager's elements.</summary>
		internal enum Role
		{
			DockMgrPane, DockMgrPaneContent, DockMgrPaneCaptionHorz, DockMgrPaneCaptionVert,
			DockMgrPaneCaptionHorzFloating, DockMgrPaneCaptionVertFloating, DockMgrSplitter,
			DockAreaPane, DockAreaPaneContent, DockAreaSplitter,
			GroupPane, GroupPaneContent, GroupPaneSplitter, GroupPaneTabClientArea, GroupPaneVertTabClientArea,
			GroupPaneTabAreaHorzTop, GroupPaneTabAreaHorzBottom, GroupPaneTabAreaVertLeft, GroupPaneTabAreaVertRight,
			GroupPaneTabItemHorzTop, GroupPaneTabItemHorzBottom, GroupPaneTabItemVertLeft, GroupPaneTabItemVertRight,
			ControlPane, ControlPaneContent, FlyoutPaneSplitter,
			PaneCaptionButton, PaneCaptionButtonClose, PaneCaptionButtonMax, PaneCaptionButtonMenu, PaneCaptionButtonMin,
			PaneCaptionButtonPin, PaneCaptionButtonRestore, PaneCaptionButtonUnpin,
			PaneCaptionGrabHandleHorz, PaneCaptionGrabHandleVert, CaptionGrabHandleHorizontal, CaptionGrabHandleVertical,
			SlidingGroupHeader, SlidingGroupHoriz, SlidingGroupVert,
			UnpinnedTabArea, UnpinnedTabItemHorzTop, UnpinnedTabItemHorzBottom, UnpinnedTabItemVertLeft, UnpinnedTabItemVertRight,
			Navigator, NavigatorDialog, NavigatorDialogHeader, NavigatorDialogFooter, NavigatorHeader, NavigatorFooter,
			NavigatorPanelHeader, NavigatorPanelFooter, NavigatorItem, NavigatorItemArea, NavigatorItemDescArea,
			NavigatorItemDescHeader, NavigatorItemDescBody, NavigatorItemDescBody2, NavigatorScrollButtonItem,
		}

		/// <summary>The splitter bars, by where they sit and which way they run.</summary>
		internal enum SplitterRole
		{
			DockArea, DockAreaSplitterHorz, DockAreaSplitterVert,
			GroupPane, GroupPaneSplitterHorz, GroupPaneSplitterVert,
			Flyout, FlyoutPaneSplitterHorz, FlyoutPaneSplitterVert,
			PaneArea, PaneAreaGroup, PaneAreaFlyout,
		}

		/// <summary>Resolved values cached per manager.</summary>
		internal enum CachedProperty
		{
			BorderCaptionHorz, BorderCaptionVert, BorderFloatingCaptionHorz, BorderFloatingCaptionVert,
			BorderControlPane, BorderDockArea, BorderGroupPane,
			BorderDockAreaSplitter, BorderGroupPaneSplitter, BorderFlyoutSplitter, BorderUnpinnedTabArea,
			ButtonStyleCaptionButton, ButtonStyleNavigatorItem, ButtonStyleNavigatorScrollButton,
			GroupPaneSlidingGroupHorizontalButtonStyle, GroupPaneSlidingGroupVerticalButtonStyle,
		}

		/// <summary>The properties an application style may set on the dock manager; cached per manager.</summary>
		internal enum CustomProperty
		{
			WindowStyle, CaptionStyle, UnpinnedTabStyle, DragIndicatorStyle,
			HorizontalCaptionGrabHandleWidth, VerticalCaptionGrabHandleHeight,
			GroupPaneTabStyle, CaptionGrabHandleStyle,
		}

		/// <summary>Resolved values cached per pane.</summary>
		internal enum PaneCachedProperty
		{
			TabStyle, GrabHandleStyle,
		}

		/// <summary>The number of values a pane caches.</summary>
		internal static readonly int PaneCachePropertyCount = Enum.GetValues(typeof(PaneCachedProperty)).Length;

		private static readonly int CachedPropertyCount = Enum.GetValues(typeof(CachedProperty)).Length;
		private static readonly int CustomPropertyCount = Enum.GetValues(typeof(CustomProperty)).Length;

		/// <summary>The number of values a manager caches: its CachedProperty slots, then its CustomProperty slots.</summary>
		internal static readonly int ManagerCachePropertyCount = CachedPropertyCount + CustomPropertyCount;

		#endregion // Enums

		#region Roles

		private static readonly Hashtable roles = new Hashtable();

		private static UltraDockManager ManagerOf(object owner)
		{
			if (owner is UltraDockManager)
				return (UltraDockManager)owner;
			if (owner is DockablePaneBase)
				return ((DockablePaneBase)owner).Manager;
			if (owner is UnpinnedTabArea)
				return ((UnpinnedTabArea)owner).Manager;
			return null;
		}

		private static UIRole GetRole(UltraDockManager manager, string name)
		{
			UIRole role = manager == null || manager.ComponentRole == null ? null : manager.ComponentRole.GetRole(name);
			if (role != null)
				return role;

			// Without a style library no role is defined; a role that resolves nothing stands in.
			lock (roles)
			{
				role = (UIRole)roles[name];
				if (role == null)
					roles[name] = role = new UIRole(name);
			}
			return role;
		}

		/// <summary>The role <paramref name="role"/> of the manager that <paramref name="owner"/> belongs to.</summary>
		internal static UIRole GetRole(object owner, Role role)
		{
			return GetRole(ManagerOf(owner), role.ToString());
		}

		/// <summary>The role and the order its values and the control's are applied in.</summary>
		internal static UIRole GetRole(object owner, Role role, out ResolutionOrderInfo orderInfo)
		{
			UltraDockManager manager = ManagerOf(owner);
			orderInfo = ComponentRole.GetResolutionOrderInfo(manager == null ? null : manager.ComponentRole);
			return GetRole(manager, role.ToString());
		}

		/// <summary>The role of a splitter bar.</summary>
		internal static UIRole GetRole(UltraDockManager manager, SplitterRole role)
		{
			return GetRole(manager, SplitterToRole(role));
		}

		/// <summary>The role of a splitter bar and the resolution order.</summary>
		internal static UIRole GetRole(UltraDockManager manager, SplitterRole role, out ResolutionOrderInfo orderInfo)
		{
			return GetRole(manager, SplitterToRole(role), out orderInfo);
		}

		/// <summary>The role of an unpinned tab area.</summary>
		internal static UIRole GetRole(UnpinnedTabArea tabArea)
		{
			return GetRole(tabArea, Role.UnpinnedTabArea);
		}

		/// <summary>The role of an unpinned tab area and the resolution order.</summary>
		internal static UIRole GetRole(UnpinnedTabArea tabArea, out ResolutionOrderInfo orderInfo)
		{
			return GetRole(tabArea, Role.UnpinnedTabArea, out orderInfo);
		}

		private static Role SplitterToRole(SplitterRole role)
		{
			switch (role)
			{
				case SplitterRole.DockArea:
				case SplitterRole.DockAreaSplitterHorz:
				case SplitterRole.DockAreaSplitterVert:
					return Role.DockAreaSplitter;
				case SplitterRole.GroupPane:
				case SplitterRole.GroupPaneSplitterHorz:
				case SplitterRole.GroupPaneSplitterVert:
				case SplitterRole.PaneAreaGroup:
					return Role.GroupPaneSplitter;
				case SplitterRole.Flyout:
				case SplitterRole.FlyoutPaneSplitterHorz:
				case SplitterRole.FlyoutPaneSplitterVert:
				case SplitterRole.PaneAreaFlyout:
					return Role.FlyoutPaneSplitter;
			}
			return Role.DockMgrSplitter;
		}

		/// <summary>The border style the role of <paramref name="role"/> gives.</summary>
		internal static UIElementBorderStyle GetRoleBorderStyle(UltraDockManager manager, Role role)
		{
			return GetRole(manager, role).BorderStyle;
		}

		/// <summary>The window style the application style sets; Default when it sets none.</summary>
		internal static WindowStyle GetWindowStyle(UltraDockManager manager, CustomProperty property)
		{
			return WindowStyle.Default;
		}

		/// <summary>The names of the roles, for the style library.</summary>
		internal static string[] GetRoleNames()
		{
			return Enum.GetNames(typeof(Role));
		}

		/// <summary>The definitions of the roles, for the style library.</summary>
		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			string[] names = GetRoleNames();
			UIRoleDefinition[] definitions = new UIRoleDefinition[names.Length];
			for (int i = 0; i < names.Length; i++)
				definitions[i] = new UIRoleDefinition(names[i]);
			return definitions;
		}

		/// <summary>The names of the properties an application style may set.</summary>
		internal static object[] GetCustomProperties()
		{
			string[] names = Enum.GetNames(typeof(CustomProperty));
			object[] properties = new object[names.Length];
			names.CopyTo(properties, 0);
			return properties;
		}

		#endregion // Roles

		#region Cache

		private static object[] CacheOf(UltraDockManager manager)
		{
			UltraDockManagerRole role = manager == null ? null : manager.ComponentRole as UltraDockManagerRole;
			return role == null ? null : role.PropertyCache;
		}

		private static bool TryGet(object[] cache, int index, out object value)
		{
			value = cache == null ? null : cache[index];
			return value != null;
		}

		private static object Store(object[] cache, int index, object value)
		{
			if (cache != null)
				cache[index] = value;
			return value;
		}

		/// <summary>The cached value of <paramref name="property"/>, if there is one.</summary>
		internal static bool GetCachedPropertyVal(UltraDockManager manager, CachedProperty property, out object value)
		{
			return TryGet(CacheOf(manager), (int)property, out value);
		}

		/// <summary>The cached value of <paramref name="property"/>, if there is one.</summary>
		internal static bool GetCachedPropertyVal(UltraDockManager manager, CustomProperty property, out object value)
		{
			return TryGet(CacheOf(manager), CachedPropertyCount + (int)property, out value);
		}

		/// <summary>The cached value of <paramref name="property"/> for a pane, if there is one.</summary>
		internal static bool GetCachedPropertyVal(DockablePaneBase pane, PaneCachedProperty property, out object value)
		{
			return pane.PropertyCache.TryGetValue((int)property, out value);
		}

		/// <summary>Drops every value cached for the manager of <paramref name="owner"/> and its panes.</summary>
		internal static void DirtyCachedPropertyVals(object owner)
		{
			if (owner is DockablePaneBase)
			{
				DirtyPane((DockablePaneBase)owner);
				return;
			}

			UltraDockManager manager = ManagerOf(owner);
			object[] cache = CacheOf(manager);
			if (cache != null)
				Array.Clear(cache, 0, cache.Length);
			if (manager != null)
				foreach (DockAreaPane area in manager.DockAreas)
					DirtyPane(area);
		}

		private static void DirtyPane(DockablePaneBase pane)
		{
			pane.PropertyCache.ClearCachedPropertyValues();
			DockableGroupPane group = pane as DockableGroupPane;
			if (group != null && group.HasChildPanes())
				foreach (DockablePaneBase child in group.Panes)
					DirtyPane(child);
		}

		// The value set on the component unless it is the unset value; then the style's value
		// unless there is none; then the resolved default.
		private static object Resolve(object value, object styleValue, object defaultValue, object resolvedDefault)
		{
			if (!object.Equals(value, defaultValue))
				return value;
			if (styleValue != null && !object.Equals(styleValue, defaultValue))
				return styleValue;
			return resolvedDefault;
		}

		/// <summary>Resolves and caches a custom property of the manager.</summary>
		internal static object CachePropertyValue(UltraDockManager manager, CustomProperty property, object value, object defaultValue, object resolvedDefault)
		{
			return Store(CacheOf(manager), CachedPropertyCount + (int)property, Resolve(value, null, defaultValue, resolvedDefault));
		}

		/// <summary>Resolves and caches a custom property of the manager, given the style's value.</summary>
		internal static object CachePropertyValue(UltraDockManager manager, CustomProperty property, object styleValue, object value, object defaultValue, object resolvedDefault)
		{
			return Store(CacheOf(manager), CachedPropertyCount + (int)property, Resolve(value, styleValue, defaultValue, resolvedDefault));
		}

		/// <summary>Resolves and caches a custom property for a pane.</summary>
		internal static object CachePropertyValue(DockablePaneBase pane, PaneCachedProperty property, CustomProperty customProperty, object value, object defaultValue, object resolvedDefault)
		{
			object resolved = Resolve(value, null, defaultValue, resolvedDefault);
			pane.PropertyCache.SetValue((int)property, resolved);
			return resolved;
		}

		/// <summary>Resolves and caches a button style: the value set, else the role's, else the default.</summary>
		internal static object CacheButtonStylePropertyValue(UltraDockManager manager, CachedProperty property, Role role, UIElementButtonStyle value, UIElementButtonStyle resolvedDefault)
		{
			object styleValue = GetRole(manager, role).ButtonStyle;
			return Store(CacheOf(manager), (int)property, Resolve(value, styleValue, UIElementButtonStyle.Default, resolvedDefault));
		}

		/// <summary>Resolves and caches a border style: the value set, else the role's, else the default.</summary>
		internal static object CacheBorderStylePropertyValue(UltraDockManager manager, CachedProperty property, Role role, UIElementBorderStyle value, UIElementBorderStyle resolvedDefault)
		{
			object styleValue = GetRole(manager, role).BorderStyle;
			return Store(CacheOf(manager), (int)property, Resolve(value, styleValue, UIElementBorderStyle.Default, resolvedDefault));
		}

		/// <summary>A pane's border style: its setting, else its role's, else the default.</summary>
		internal static UIElementBorderStyle CalculateBorderStyle(DockablePaneBase pane, UIRole role, CachedProperty property, UIElementBorderStyle setting, UIElementBorderStyle resolvedDefault)
		{
			return (UIElementBorderStyle)Resolve(setting, role == null ? (object)null : role.BorderStyle, UIElementBorderStyle.Default, resolvedDefault);
		}

		/// <summary>A group's button style: its setting, else its role's, else the default.</summary>
		internal static UIElementButtonStyle CalculateButtonStyle(DockableGroupPane group, UIRole role, CachedProperty property, UIElementButtonStyle setting, UIElementButtonStyle resolvedDefault)
		{
			return (UIElementButtonStyle)Resolve(setting, role == null ? (object)null : role.ButtonStyle, UIElementButtonStyle.Default, resolvedDefault);
		}

		#endregion // Cache
	}

	/// <summary>The resolved values a pane caches, by PaneCachedProperty.</summary>
	internal class StylePropertyCache
	{
		private readonly object[] values;

		internal StylePropertyCache(int count)
		{
			this.values = new object[count];
		}

		internal bool TryGetValue(int index, out object value)
		{
			value = this.values[index];
			return value != null;
		}

		internal void SetValue(int index, object value)
		{
			this.values[index] = value;
		}

		internal void ClearCachedPropertyValues()
		{
			Array.Clear(this.values, 0, this.values.Length);
		}
	}

	/// <summary>The dock manager's component role; it also keeps the manager's cached style values.</summary>
	internal class UltraDockManagerRole : ComponentRole
	{
		private readonly object[] propertyCache = new object[StyleUtils.ManagerCachePropertyCount];

		internal UltraDockManagerRole(UltraDockManager manager) : base(manager, "UltraDockManager")
		{
		}

		internal object[] PropertyCache { get { return this.propertyCache; } }

		protected override string[] GetRoleNames()
		{
			return StyleUtils.GetRoleNames();
		}

		protected override void OnStyleChanged()
		{
			Array.Clear(this.propertyCache, 0, this.propertyCache.Length);
		}
	}
}
