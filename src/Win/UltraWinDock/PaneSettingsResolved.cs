/*
 * Resolves the settings and appearance that actually apply to one dockable pane. Each value is
 * looked up in order: the pane's own Settings, then its parent's DefaultPaneSettings, then the
 * dock manager's DefaultPaneSettings, then a fixed fallback. For most permission flags on a group
 * pane with nothing set, the answer comes from its pinned, open children, each resolved through
 * its own SettingsResolved. The appearance methods fill an AppearanceData by merging app-style
 * roles and the three settings levels per state (hot, active, selected, normal), then add defaults
 * that depend on the resolved window or caption style.
 */
namespace Infragistics.Win.UltraWinDock
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using Infragistics.Win;
    using Microsoft.Win32;

	#region PaneSettingsResolved

	/// <summary>
	/// UltraWinDock PaneSettingsResolved
	/// </summary>
	[ ComVisible( true ) ]
	public class PaneSettingsResolved 
	{
        
		#region Private V 2010.1 Vars

		// constant default members
		internal const Infragistics.Win.UIElementBorderStyle BorderStyleCaptionDefault = UIElementBorderStyle.Solid;
		/// <summary>
		/// Default pane border, matching the None fallback that BorderStylePane passes to
		/// StyleUtils and returns when there is no manager and nothing in the chain is set.
		/// </summary>
		internal const Infragistics.Win.UIElementBorderStyle BorderStylePaneDefault = UIElementBorderStyle.None;

		#endregion Private V 2010.1 Vars

		#region Private Vars
		
		/// <summary>
		/// The pane whose values are resolved. It is set once in the constructor, which rejects
		/// null. Almost every getter reads through it on each call, so results follow the current
		/// state of the pane, its parent and its manager. GrabHandleStyle is the exception, because
		/// it goes through the StyleUtils cache.
		/// </summary>
		private Infragistics.Win.UltraWinDock.DockablePaneBase	pane;
		
		#endregion Private Vars
 
		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the PaneSettingsResolved class.
		/// </summary>
		/// <param name="pane">DockablePaneBase for which resolved settings are get.</param>
		public PaneSettingsResolved( Infragistics.Win.UltraWinDock.DockablePaneBase pane ) 
		{
			// Rejecting null here lets the getters dereference this.pane without their own checks.
			// The exception message is looked up by resource key in the shared string table.
			if (pane == null) 
            {
                // Thrown before the field is assigned, so no instance ever exists without a pane.
                throw new System.ArgumentNullException(
                    Shared.SR.GetString("LE_V2_Exception_31"));
			}			
			this.pane = pane;		
		}	
		
		#endregion Constructor
		
		#region AllowPin

		/// <summary>
		/// AllowPin resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
		[Browsable(false)]
		public Infragistics.Win.DefaultableBoolean AllowPin
		{
			get
			{ 
				// A control pane shown as an MDI child can never be pinned. This check comes
				// before the settings chain, so no explicit True at any level can override it.
				if (this.pane is Infragistics.Win.UltraWinDock.DockableControlPane && ((Infragistics.Win.UltraWinDock.DockableControlPane)this.pane).IsMdiChild)
					return Infragistics.Win.DefaultableBoolean.False;

				// The first value that is not Default wins. For example, with the pane at Default,
				// the parent's defaults at False and the manager's defaults at True, the result is
				// False. The parent level is skipped when there is no parent, and the manager
				// level when there is no manager.
				if (this.pane.Settings.AllowPin != DefaultableBoolean.Default)
					return this.pane.Settings.AllowPin;
				else if (this.pane.Parent !=  null && this.pane.Parent.DefaultPaneSettings.AllowPin != DefaultableBoolean.Default)
					return this.pane.Parent.DefaultPaneSettings.AllowPin;
				else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowPin != DefaultableBoolean.Default )
					return this.pane.Manager.DefaultPaneSettings.AllowPin;
				else if (this.pane is DockableGroupPane)
				{
					// Reached only when all three levels leave AllowPin at Default and the pane is
					// a group. Any other pane type falls to the final True.
					DockableGroupPane group = this.pane as DockableGroupPane;
					// A group allows pinning if at least one child that is neither unpinned nor
					// closed resolves to True. Because each child goes through its own
					// SettingsResolved, nested groups recurse down to their control panes. An
					// empty group, or one whose children are all unpinned or closed, resolves to
					// False.
					foreach (DockablePaneBase child in group.Panes)
					{
						if (child.IsUnpinned == false &&
							child.Closed == false &&
							child.SettingsResolved.AllowPin == DefaultableBoolean.True)
							return DefaultableBoolean.True;
					}

					// No qualifying child allowed it, so the group itself refuses. This also
					// covers a group with no children.
					return DefaultableBoolean.False;
				}
				else				
					return DefaultableBoolean.True;
			}
		}
		#endregion AllowPin

        #region AllowDragging

		/// <summary>
		/// AllowDragging resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowDragging
        {
            get
            {
				// As with AllowPin, an MDI child control pane can never be dragged. This test
				// comes first, so it holds even in design mode.
				if (this.pane is Infragistics.Win.UltraWinDock.DockableControlPane && ((Infragistics.Win.UltraWinDock.DockableControlPane)this.pane).IsMdiChild)
					return Infragistics.Win.DefaultableBoolean.False;

                // At design time dragging is always allowed for non-MDI panes, whatever the
                // settings chain says. This check sits before the chain so an explicit False
                // cannot block dragging in the designer.
                if (this.pane.Manager != null && this.pane.Manager.IsDesignMode == true)
                    return Infragistics.Win.DefaultableBoolean.True;

                // Same three-level lookup as AllowPin. The first non-Default value among pane,
                // parent defaults and manager defaults is returned.
                if (this.pane.Settings.AllowDragging != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowDragging;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowDragging != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowDragging;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowDragging != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowDragging;
                else if (this.pane is DockableGroupPane)
                {
                    DockableGroupPane group = this.pane as DockableGroupPane;
                    // Group fallback: True if any pinned, open child resolves to True, otherwise
                    // False. A group with no children therefore resolves to False.
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.IsUnpinned == false &&
                            child.Closed == false &&
                            child.SettingsResolved.AllowDragging == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else 
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowDragging

		#region AllowDockLeft

		/// <summary>
		/// AllowDockLeft resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowDockLeft
        {
            get
            {
                // Same chain and group fallback as AllowPin, but with no MDI or design-mode
                // override. AllowDockTop, AllowDockRight, AllowDockBottom, AllowClose,
                // AllowFloating and AllowDockAsTab repeat this shape, differing only in the
                // property read.
                if (this.pane.Settings.AllowDockLeft != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowDockLeft;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowDockLeft != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowDockLeft;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowDockLeft != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowDockLeft;
                else if (this.pane is DockableGroupPane)
                {
                    DockableGroupPane group = this.pane as DockableGroupPane;
                    // A group may be docked on this side only if some pinned, open child may. For
                    // example, with two children resolving to False and True, the group resolves
                    // to True.
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.IsUnpinned == false &&
                            child.Closed == false &&
                            child.SettingsResolved.AllowDockLeft == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else 
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowDockLeft

		#region AllowDockTop

		/// <summary>
		/// AllowDockTop resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowDockTop
        {
            get
            {
                // Chain and child fallback identical to AllowDockLeft, applied to the top edge.
                if (this.pane.Settings.AllowDockTop != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowDockTop;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowDockTop != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowDockTop;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowDockTop != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowDockTop;
                else if (this.pane is DockableGroupPane)
                {
                    DockableGroupPane group = this.pane as DockableGroupPane;
                    // Unpinned and closed children are ignored, so a group whose only True child
                    // is closed resolves to False.
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.IsUnpinned == false &&
                            child.Closed == false &&
                            child.SettingsResolved.AllowDockTop == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else 
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowDockTop

		#region AllowDockRight

		/// <summary>
		/// AllowDockRight resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowDockRight
        {
            get
            {
                // Chain and child fallback identical to AllowDockLeft, applied to the right edge.
                if (this.pane.Settings.AllowDockRight != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowDockRight;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowDockRight != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowDockRight;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowDockRight != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowDockRight;
                else if (this.pane is DockableGroupPane)
                {
                    DockableGroupPane group = this.pane as DockableGroupPane;
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.IsUnpinned == false &&
                            child.Closed == false &&
                            child.SettingsResolved.AllowDockRight == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else 
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowDockRight

		#region AllowDockBottom

		/// <summary>
		/// AllowDockBottom resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowDockBottom
        {
            get
            {
                // Chain and child fallback identical to AllowDockLeft, applied to the bottom edge.
                if (this.pane.Settings.AllowDockBottom != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowDockBottom;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowDockBottom != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowDockBottom;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowDockBottom != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowDockBottom;
                else if (this.pane is DockableGroupPane)
                {
                    DockableGroupPane group = this.pane as DockableGroupPane;
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.IsUnpinned == false &&
                            child.Closed == false &&
                            child.SettingsResolved.AllowDockBottom == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else 
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowDockBottom

		#region AllowClose

		/// <summary>
		/// AllowClose resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowClose
        {
            get
            {
                // Close permission uses the same chain. A group can be closed when any pinned,
                // open child can.
                if (this.pane.Settings.AllowClose != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowClose;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowClose != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowClose;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowClose != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowClose;
                else if (this.pane is DockableGroupPane)
                {
                    DockableGroupPane group = this.pane as DockableGroupPane;
                    // Each child is resolved recursively, so a nested group contributes True only
                    // if one of its own open, pinned children does.
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.IsUnpinned == false &&
                            child.Closed == false &&
                            child.SettingsResolved.AllowClose == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else 
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowClose

		#region AllowFloating

		/// <summary>
		/// AllowFloating resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary> 
        [Browsable(false)]
        public DefaultableBoolean AllowFloating
        {
            get
            {
                // Floating permission uses the same chain and child fallback as the docking edges.
                if (this.pane.Settings.AllowFloating != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowFloating;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowFloating != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowFloating;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowFloating != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowFloating;
                else if (this.pane is DockableGroupPane)
                {
                    DockableGroupPane group = this.pane as DockableGroupPane;
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.IsUnpinned == false &&
                            child.Closed == false &&
                            child.SettingsResolved.AllowFloating == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else 
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowFloating

		#region AllowMaximize

		/// <summary>
		/// AllowMaximize resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowMaximize
        {
            get
            {
                // Unlike the docking flags, there is no child fallback: a group with nothing set
                // resolves to True regardless of its children.
                if (this.pane.Settings.AllowMaximize != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowMaximize;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowMaximize != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowMaximize;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowMaximize != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowMaximize;
                else
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowMaximize

		#region AllowMinimize

		/// <summary>
		/// AllowMinimize resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowMinimize
        {
            get
            {
                // Same shape as AllowMaximize. Nothing set anywhere gives True for any pane type.
                if (this.pane.Settings.AllowMinimize != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowMinimize;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowMinimize != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowMinimize;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowMinimize != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowMinimize;
                else
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowMinimize

		#region AllowResize

		/// <summary>
		/// AllowResize resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowResize
        {
            get
            {
                // Design mode allows resizing before the chain is consulted. Unlike AllowDragging,
                // there is no MDI-child check here.
                if (this.pane.Manager != null && this.pane.Manager.IsDesignMode == true)
                    return Infragistics.Win.DefaultableBoolean.True;

                if (this.pane.Settings.AllowResize != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowResize;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowResize != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowResize;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowResize != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowResize;
                else if (this.pane is DockableGroupPane)
                {
                    // A direct cast is used here instead of as, but the is test above guarantees
                    // the cast succeeds.
                    DockableGroupPane group = (DockableGroupPane)this.pane;
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        // Same child rule as the other flags: closed or unpinned children do not
                        // count toward the group's permission.
                        if (child.Closed == false &&
                            child.IsUnpinned == false &&
                            child.SettingsResolved.AllowResize == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowResize

		#region CanDisplayAsMdiChild

		/// <summary>
		/// CanDisplayAsMdiChild resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean CanDisplayAsMdiChild
        {
            get
            {
                // Only this property tests HasSettings before reading the pane's own Settings. The
                // others here read pane.Settings directly.
                if (this.pane.HasSettings == true && this.pane.Settings.CanDisplayAsMdiChild != DefaultableBoolean.Default)
                    return this.pane.Settings.CanDisplayAsMdiChild;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.CanDisplayAsMdiChild != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.CanDisplayAsMdiChild;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.CanDisplayAsMdiChild != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.CanDisplayAsMdiChild;
                else if (this.pane is DockableGroupPane)
                {
                    // The group fallback matches the other flags: True if any open, pinned child
                    // can display as an MDI child.
                    DockableGroupPane group = (DockableGroupPane)this.pane;
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.Closed == false &&
                            child.IsUnpinned == false &&
                            child.SettingsResolved.CanDisplayAsMdiChild == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else
                    return DefaultableBoolean.True;
            }
        }
		#endregion CanDisplayAsMdiChild

		#region AllowDockAsTab

		/// <summary>
		/// AllowDockAsTab resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean AllowDockAsTab
        {
            get
            {
                // Docking as a tab follows the common chain and child fallback.
                if (this.pane.Settings.AllowDockAsTab != DefaultableBoolean.Default)
                    return this.pane.Settings.AllowDockAsTab;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.AllowDockAsTab != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.AllowDockAsTab;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.AllowDockAsTab != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.AllowDockAsTab;
                else if (this.pane is DockableGroupPane)
                {
                    DockableGroupPane group = this.pane as DockableGroupPane;
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.IsUnpinned == false &&
                            child.Closed == false &&
                            child.SettingsResolved.AllowDockAsTab == DefaultableBoolean.True)
                            return DefaultableBoolean.True;
                    }

                    return DefaultableBoolean.False;
                }
                else 
                    return DefaultableBoolean.True;
            }
        }
		#endregion AllowDockAsTab

		#region ShowCaption

        /// <summary>
        /// Fallback for ShowCaption, used only when the pane, parent and manager levels all leave
        /// it at Default. Control panes get True, and any pane that is neither a control pane nor a
        /// group gets False.
        /// </summary>
        private DefaultableBoolean ResolveShowCaptionHelper()
        {
			if (this.pane is Infragistics.Win.UltraWinDock.DockableControlPane)
				return Infragistics.Win.DefaultableBoolean.True;

			if (!(this.pane is DockableGroupPane))
				return DefaultableBoolean.False;
            
		    // Read without a null test, so a group reaching this point is expected to belong to a
		    // dock area.
		    DockAreaPane dockArea = this.pane.DockAreaPane;
			// True when the dock area is floating. When the area is docked, the answer depends
			// only on the group's child pane style: a sliding group gets a caption, and any style
			// mapped to False or Default does not.
			bool isInDockArea = dockArea.DockedState == DockedState.Floating;
			if (!isInDockArea)
			{
				if (ResolveShowCaptionHelper((Infragistics.Win.UltraWinDock.DockableGroupPane)this.pane) == Infragistics.Win.DefaultableBoolean.True)
					return Infragistics.Win.DefaultableBoolean.True;
								
				return Infragistics.Win.DefaultableBoolean.False;
			}
			// In a floating area that shows at most one control pane, the group gets no caption.
			// For example, a floating window with a single visible pane returns False here.
			int visiblePaneCount = dockArea.GetVisibleControlPaneCount();
			if (visiblePaneCount <= 1)
				return Infragistics.Win.DefaultableBoolean.False;

			Infragistics.Win.UltraWinDock.DockableGroupPane parentGroup = (Infragistics.Win.UltraWinDock.DockableGroupPane)(this.pane);
			// Tab groups return False and sliding groups return True directly. Split groups map to
			// Default and fall through to the tests below.
			Infragistics.Win.DefaultableBoolean settings = ResolveShowCaptionHelper(parentGroup);

			if (settings != Infragistics.Win.DefaultableBoolean.Default)
				return settings;

			// Since we know that the pane has siblings because we checked the visiblepanecount for the dockarea 
			// and the group showcaption was default, we need to test if we really need the caption because there
			// is a visible caption for the dockareapane
			if (dockArea == parentGroup)
			{
				// The group is the dock area itself, so it gets a caption only when
				// NeedsDockAreaCaptionHelper reports that the area still needs one.
				if (NeedsDockAreaCaptionHelper(parentGroup))
					return Infragistics.Win.DefaultableBoolean.True;
			}
			else if (dockArea.SettingsResolved.ShowCaption == Infragistics.Win.DefaultableBoolean.False && 
				parentGroup.PaneStyle == Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup &&
				parentGroup.GetVisibleControlPaneCount() > 1)
				return Infragistics.Win.DefaultableBoolean.True;

			// Before this point, a nested group (not the dock area) gets a caption only when the
			// dock area's own caption resolves to False, the group's PaneStyle is TabGroup, and it
			// shows more than one visible control pane. Every other path ends here with no
			// caption.
			return Infragistics.Win.DefaultableBoolean.False;
		}
		
		
		/// <summary>
		/// Decides whether a dock-area group still needs a caption of its own. At most one visible
		/// control pane needs one. Tab and sliding groups do not, and any other style (the split
		/// styles) does.
		/// </summary>
		private bool NeedsDockAreaCaptionHelper(DockableGroupPane group)
		{
			int visiblePaneCount = group.GetVisibleControlPaneCount();
			if (visiblePaneCount <= 1)
                return true;

			// With exactly one direct child visible, the decision is passed to that child, treated
			// as a group. For example, a dock area whose only visible child is a vertical split
			// group of three panes recurses once and then returns true for the split style.
			if (group.Panes.GetVisibleCount() == 1)
			{
				DockablePaneBase pane = group.FirstVisiblePane;
                return this.NeedsDockAreaCaptionHelper(pane as DockableGroupPane);
            }
			// Tab and sliding groups return false here. This check applies only after the two
			// earlier returns have been passed.
			if (group.ChildPaneStyle == ChildPaneStyle.TabGroup || group.ChildPaneStyle == ChildPaneStyle.SlidingGroup)
				return false;
				
			// Reached for split styles and any other child pane style not named above.
			return true;
		}

        /// <summary>
        /// Maps a group's child pane style to a caption decision. Split styles give Default, so
        /// ResolveShowCaptionHelper must look further. Tab groups give False, and sliding groups
        /// give True. A value outside these cases also yields Default.
        /// </summary>
        private static Infragistics.Win.DefaultableBoolean ResolveShowCaptionHelper(DockableGroupPane group)
        {
			switch (group.ChildPaneStyle)
			{
				case ChildPaneStyle.VerticalSplit:
				case ChildPaneStyle.HorizontalSplit:
					return Infragistics.Win.DefaultableBoolean.Default;

				case ChildPaneStyle.TabGroup:
					return Infragistics.Win.DefaultableBoolean.False;

				case ChildPaneStyle.SlidingGroup:
					return Infragistics.Win.DefaultableBoolean.True;
			}

			return Infragistics.Win.DefaultableBoolean.Default;
		}


		/// <summary>
		/// ShowCaption resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public DefaultableBoolean ShowCaption
        {
            get
            {
                // MDI child control panes never show a dockable-pane caption, whatever is set in
                // the chain.
                if (this.pane is DockableControlPane && ((DockableControlPane)this.pane).IsMdiChild)
                    return DefaultableBoolean.False;

                // The chain is tried first. ResolveShowCaptionHelper runs only if all three levels
                // are Default, so an explicit True on the manager's defaults overrides every
                // layout-based rule above.
                if (this.pane.Settings.ShowCaption != DefaultableBoolean.Default)
                    return this.pane.Settings.ShowCaption;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.ShowCaption != DefaultableBoolean.Default)
                    return this.pane.Parent.DefaultPaneSettings.ShowCaption;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.ShowCaption != DefaultableBoolean.Default)
                    return this.pane.Manager.DefaultPaneSettings.ShowCaption;
                else
                    return this.ResolveShowCaptionHelper();
            }
        }
		#endregion ShowCaption

		#region BorderStylePane

		/// <summary>
		/// BorderStylePane resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public UIElementBorderStyle BorderStylePane
        {
			get
			{
				UIElementBorderStyle borderStyleSetting;
				// The chain result is kept in a local instead of returned, because the final value
				// still goes through StyleUtils or the no-manager fallback.
				if ( this.pane.Settings.BorderStylePane != UIElementBorderStyle.Default )
					borderStyleSetting = this.pane.Settings.BorderStylePane;
				else if ( this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.BorderStylePane != UIElementBorderStyle.Default )
					borderStyleSetting = this.pane.Parent.DefaultPaneSettings.BorderStylePane;
				else if ( this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.BorderStylePane != UIElementBorderStyle.Default )
					borderStyleSetting = this.pane.Manager.DefaultPaneSettings.BorderStylePane;
				else
					borderStyleSetting = UIElementBorderStyle.Default;

				// With a manager, StyleUtils.CalculateBorderStyle combines the chain value with
				// the pane's content-area UI role and its border property, using None as the
				// property default.
				if ( this.pane.Manager != null )
					return StyleUtils.CalculateBorderStyle( this.pane, this.pane.UIRoleContentArea, this.pane.PropContentAreaBorder, borderStyleSetting, UIElementBorderStyle.None );

				// Without a manager, an unresolved border becomes None. Any explicit chain value
				// is returned unchanged.
				if ( borderStyleSetting == UIElementBorderStyle.Default )
					return UIElementBorderStyle.None;

				return borderStyleSetting;
			}
        }
		#endregion BorderStylePane
              
		#region BorderStyleCaption

		/// <summary>
		/// BorderStyleCaption resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public UIElementBorderStyle BorderStyleCaption
        {
            get 
            {
				// The manager is captured once because both the caption style and the StyleUtils
				// call below depend on it.
				UltraDockManager manager = this.pane.Manager;

				UIElementBorderStyle borderStyleSetting;
				// Same three-level lookup as BorderStylePane. The result is Default when nothing
				// is set.
				if ( this.pane.Settings.BorderStyleCaption != UIElementBorderStyle.Default )
					borderStyleSetting = this.pane.Settings.BorderStyleCaption;
				else if ( this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.BorderStyleCaption != UIElementBorderStyle.Default )				
					borderStyleSetting = this.pane.Parent.DefaultPaneSettings.BorderStyleCaption;
				else if ( this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.BorderStyleCaption != UIElementBorderStyle.Default )				
					borderStyleSetting = this.pane.Manager.DefaultPaneSettings.BorderStyleCaption;
				else
					borderStyleSetting = UIElementBorderStyle.Default;

				UIElementBorderStyle propertyDefault = UIElementBorderStyle.Default;
				if ( manager != null )
				{
					// For the five caption styles listed, the fallback border is None. Any other
					// caption style, or no manager, keeps Default as the property default.
					switch ( manager.CaptionStyleResolved )
					{
						case CaptionStyle.Windows:
						case CaptionStyle.Office2003:
						case CaptionStyle.VisualStudio2005:
						case CaptionStyle.Office2007:
						case CaptionStyle.VisualStudio2008:
							propertyDefault = UIElementBorderStyle.None;
                            break;
					}
				}

				// With a manager, the app-style caption role and caption border property take part
				// through StyleUtils.
				if ( manager != null )
					return StyleUtils.CalculateBorderStyle( this.pane, this.pane.UIRoleCaption, this.pane.PropCaptionBorder, borderStyleSetting, propertyDefault );

				// Without a manager, propertyDefault is still Default, so an unset border comes
				// back as Default rather than None.
				if ( borderStyleSetting == UIElementBorderStyle.Default )
					return propertyDefault;

				return borderStyleSetting;
			}
        }
		#endregion BorderStyleCaption

		#region PaddingLeft

		/// <summary>
		/// PaddingLeft resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public int PaddingLeft
        {
            get
            {
                // A value of -1 means unset at each level, so an explicit 0 counts as set and
                // wins. For example, a pane at -1 with parent defaults at 0 resolves to 0.
                if (this.pane.Settings.PaddingLeft != -1)
                    return this.pane.Settings.PaddingLeft;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.PaddingLeft != -1)
                    return this.pane.Parent.DefaultPaneSettings.PaddingLeft;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.PaddingLeft != -1)
                    return this.pane.Manager.DefaultPaneSettings.PaddingLeft;

                // Reached only when all three levels are -1. The padding is then computed from the
                // parent group's resolved layout.
                GroupSettingsResolved parentGroup = this.pane.ParentGroupSettingsResolved;

                // Panes reported as the floating dock area's caption get no computed padding.
                // Without a manager this is taken as false.
                bool isFloatingDockAreaCaption = (this.pane.Manager != null) ? 
                    this.pane.Manager.IsFloatingDockAreaCaption(this.pane) :
                    false;

                if (parentGroup != null &&
                    isFloatingDockAreaCaption == false)
                {
                    // Two pixels go on the side that holds the caption, when the pane shows a
                    // caption and is not a sliding group. For example, ShowCaption True with
                    // CaptionLocation Left gives PaddingLeft 2 and PaddingRight 0. Evaluating
                    // ShowCaption runs its full resolution on every call.
                    if (this.ShowCaption == DefaultableBoolean.True &&
                        this.pane.PaneStyle != ChildPaneStyle.SlidingGroup &&
                        parentGroup.CaptionLocation == Location.Left)
                        return 2;

                    // A tab group inside a parent that shows more than one control pane gets two
                    // pixels on the side where its parent group places tabs.
                    if (this.pane.Parent != null &&
                        this.pane.Parent.GetVisibleControlPaneCount() > 1 &&
                        this.pane.PaneStyle == ChildPaneStyle.TabGroup &&
                        parentGroup.TabLocation == Location.Left)
                        return 2;
                }

                // Any other case, including a pane with no parent group settings, gets no padding.
                return 0;
            }
        }
		#endregion PaddingLeft

		#region PaddingRight

		/// <summary>
		/// PaddingRight resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public int PaddingRight
        {
            get
            {
                // Mirrors PaddingLeft for the right side: -1 means unset, then the computed
                // caption and tab padding checks Location.Right.
                if (this.pane.Settings.PaddingRight != -1)
                    return this.pane.Settings.PaddingRight;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.PaddingRight != -1)
                    return this.pane.Parent.DefaultPaneSettings.PaddingRight;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.PaddingRight != -1)
                    return this.pane.Manager.DefaultPaneSettings.PaddingRight;

                GroupSettingsResolved parentGroup = this.pane.ParentGroupSettingsResolved;

                bool isFloatingDockAreaCaption = (this.pane.Manager != null) ?
                    this.pane.Manager.IsFloatingDockAreaCaption(this.pane) :
                    false;

                if (parentGroup != null &&
                    isFloatingDockAreaCaption == false)
                {
                    // Two pixels when the caption is on the right, under the same ShowCaption and
                    // sliding-group conditions as PaddingLeft.
                    if (this.ShowCaption == DefaultableBoolean.True &&
                        this.pane.PaneStyle != ChildPaneStyle.SlidingGroup &&
                        parentGroup.CaptionLocation == Location.Right)
                        return 2;

                    if (this.pane.Parent != null &&
                        this.pane.Parent.GetVisibleControlPaneCount() > 1 &&
                        this.pane.PaneStyle == ChildPaneStyle.TabGroup &&
                        parentGroup.TabLocation == Location.Right)
                        return 2;
                }

                return 0;
            }
        }
		#endregion PaddingRight

		#region PaddingTop

		/// <summary>
		/// PaddingTop resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public int PaddingTop
        {
            get
            {
                // Mirrors PaddingLeft for the top side, with the computed checks using
                // Location.Top.
                if (this.pane.Settings.PaddingTop != -1)
                    return this.pane.Settings.PaddingTop;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.PaddingTop != -1)
                    return this.pane.Parent.DefaultPaneSettings.PaddingTop;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.PaddingTop != -1)
                    return this.pane.Manager.DefaultPaneSettings.PaddingTop;

                GroupSettingsResolved parentGroup = this.pane.ParentGroupSettingsResolved;

                bool isFloatingDockAreaCaption = (this.pane.Manager != null) ?
                    this.pane.Manager.IsFloatingDockAreaCaption(this.pane) :
                    false;

                if (parentGroup != null &&
                    isFloatingDockAreaCaption == false)
                {
                    // A pane with its caption at the top, not a sliding group, gets two pixels of
                    // top padding.
                    if (this.ShowCaption == DefaultableBoolean.True &&
                        this.pane.PaneStyle != ChildPaneStyle.SlidingGroup &&
                        parentGroup.CaptionLocation == Location.Top)
                        return 2;

                    if (this.pane.Parent != null &&
                        this.pane.Parent.GetVisibleControlPaneCount() > 1 &&
                        this.pane.PaneStyle == ChildPaneStyle.TabGroup &&
                        parentGroup.TabLocation == Location.Top)
                        return 2;
                }

                return 0;
            }
        }
		#endregion PaddingTop

		#region PaddingBottom

		/// <summary>
		/// PaddingBottom resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public int PaddingBottom
        {
            get
            {
                // Mirrors PaddingLeft for the bottom side, with the computed checks using
                // Location.Bottom.
                if (this.pane.Settings.PaddingBottom != -1)
                    return this.pane.Settings.PaddingBottom;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.PaddingBottom != -1)
                    return this.pane.Parent.DefaultPaneSettings.PaddingBottom;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.PaddingBottom != -1)
                    return this.pane.Manager.DefaultPaneSettings.PaddingBottom;

                GroupSettingsResolved parentGroup = this.pane.ParentGroupSettingsResolved;

                bool isFloatingDockAreaCaption = (this.pane.Manager != null) ?
                    this.pane.Manager.IsFloatingDockAreaCaption(this.pane) :
                    false;

                if (parentGroup != null &&
                    isFloatingDockAreaCaption == false)
                {
                    if ( this.ShowCaption == DefaultableBoolean.True &&
                        this.pane.PaneStyle != ChildPaneStyle.SlidingGroup &&
                        parentGroup.CaptionLocation == Location.Bottom)
                        return 2;

                    // Bottom tabs on a tab group with more than one visible control pane in its
                    // parent add two pixels of bottom padding.
                    if (this.pane.Parent != null &&
                        this.pane.Parent.GetVisibleControlPaneCount() > 1 &&
                        this.pane.PaneStyle == ChildPaneStyle.TabGroup &&
                        parentGroup.TabLocation == Location.Bottom)
                        return 2;
                }

                return 0;
            }
        }
        #endregion PaddingBottom

		#region TabWidth

		/// <summary>
		/// TabWidth resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public int TabWidth
        {
            get
            {
                // The first value other than -1 wins. With nothing set, -1 is returned as is, so
                // callers must treat -1 as having no explicit tab width.
                if (this.pane.Settings.TabWidth != -1)
                    return this.pane.Settings.TabWidth;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.TabWidth != -1)
                    return this.pane.Parent.DefaultPaneSettings.TabWidth;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.TabWidth != -1)
                    return this.pane.Manager.DefaultPaneSettings.TabWidth;
                else
                    return -1;
            }
        }
		#endregion TabWidth
		
		#region DoubleClickAction

		/// <summary>
		/// DoubleClickAction resolved taking into account UltraDockManager and DefaultPaneSettings.
		/// </summary>
        [Browsable(false)]
        public PaneDoubleClickAction DoubleClickAction
        {
            get
            {
                // Same chain as the permission flags. For groups, only ToggleDockedState carries
                // up from the children.
                if (this.pane.Settings.DoubleClickAction != PaneDoubleClickAction.Default)
                    return this.pane.Settings.DoubleClickAction;
                else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.DoubleClickAction != PaneDoubleClickAction.Default)
                    return this.pane.Parent.DefaultPaneSettings.DoubleClickAction;
                else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.DoubleClickAction != PaneDoubleClickAction.Default)
                    return this.pane.Manager.DefaultPaneSettings.DoubleClickAction;
                else if (this.pane is DockableGroupPane)
                {
                    DockableGroupPane group = this.pane as DockableGroupPane;
                    // A group toggles its docked state if any pinned, open child resolves to
                    // ToggleDockedState. Any other child value counts as no match, so the group
                    // then gets None.
                    foreach (DockablePaneBase child in group.Panes)
                    {
                        if (child.IsUnpinned == false &&
                            child.Closed == false &&
                            child.SettingsResolved.DoubleClickAction == PaneDoubleClickAction.ToggleDockedState)
                            return PaneDoubleClickAction.ToggleDockedState;
                    }

                    // Covers empty groups too. The final else gives control panes
                    // ToggleDockedState when nothing is set.
                    return PaneDoubleClickAction.None;
                }
                else 
                    return PaneDoubleClickAction.ToggleDockedState;
            }
        }
		#endregion DoubleClickAction

		#region HasTabImage

		/// <summary>
		/// Reports whether an image is set on any tab-related appearance at any of the three
		/// settings levels. It reads only settings objects whose Has flags report them present.
		/// </summary>
		internal bool HasTabImage
		{
			get
			{
				// The pane's own settings are passed only if present. Null is accepted by
				// IsTabImageSet, which returns false for it.
				PaneSettings paneSettings = this.pane.HasSettings ? this.pane.Settings : null;
				
				if (IsTabImageSet(paneSettings))
					return true;

                // Parent defaults count only when a parent exists and reports default pane
                // settings.
                PaneSettings parentPaneSettings = this.pane.Parent != null && this.pane.Parent.HasDefaultPaneSettings ? this.pane.Parent.DefaultPaneSettings : null;

				if (IsTabImageSet(parentPaneSettings))
					return true;

				PaneSettings ultraDockManagerPaneSettings = this.pane.Manager != null && this.pane.Manager.HasDefaultPaneSettings ? this.pane.Manager.DefaultPaneSettings : null;

				if (IsTabImageSet(ultraDockManagerPaneSettings))
					return true;

				return false;
			}
		}
		#endregion //HasTabImage

		#region IsTabImageSet

		/// <summary>
		/// Checks the active tab, hot-tracking tab, tab and general appearances, in that order, and
		/// returns true on the first one with its Image property set. Each appearance is read only
		/// after its Has flag confirms it exists.
		/// </summary>
		private static bool IsTabImageSet(PaneSettings settings)
		{
			if (settings == null)
				return false;

			if (settings.HasActiveTabAppearance &&
                settings.ActiveTabAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				return true;

			if (settings.HasHotTrackingTabAppearance &&
                settings.HotTrackingTabAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				return true;

			if (settings.HasTabAppearance &&
                settings.TabAppearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				return true;

			if (settings.HasAppearance &&
                settings.Appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				return true;

			return false;
		}
		#endregion //IsTabImageSet
	
		#region MSColors

		/// <summary>
		/// Color table for tab and pane defaults. Without a manager it falls back to the shared
		/// Office 2003 table, so callers always receive a table.
		/// </summary>
		internal MicrosoftColorTable MSColors
		{
			get
			{
				if (this.pane == null || this.pane.Manager == null)
					return Office2003ColorTable.Colors;
				return this.pane.Manager.MSColors;
			}
		}
		#endregion //MSColors

		#region MSColorsCaption

		/// <summary>
		/// Same fallback as MSColors, but it reads the manager's caption-specific table when a
		/// manager exists.
		/// </summary>
		internal MicrosoftColorTable MSColorsCaption
		{
			get
			{
				if (this.pane == null || this.pane.Manager == null)
					return Office2003ColorTable.Colors;
				return this.pane.Manager.MSColorsCaption;
			}
		}
		#endregion //MSColorsCaption

		#region ThemesActive

		/// <summary>
		/// Used by the VS2005 and VS2008 branches to choose between themed color-table gradients
		/// and plain system colors.
		/// </summary>
		internal bool ThemesActive
		{
			get
			{
				return this.pane.Manager.ThemesActive;
			}
		}
		#endregion //ThemesActive

		#region BackGradientStyleForVisualStudio2005

		/// <summary>
		/// Gradient direction for VS2005 tab backgrounds. Unpinned panes follow the sliding group
		/// orientation, and pinned panes run perpendicular to the tab row.
		/// </summary>
		internal GradientStyle BackGradientStyleForVisualStudio2005
		{
			get
			{
				if (this.pane == null)
					return GradientStyle.Default;

				// Without parent group settings there is nothing to orient by, so Default is
				// returned.
				GroupSettingsResolved group = this.pane.ParentGroupSettingsResolved;
				if (group == null)
					return GradientStyle.Default;

				GradientStyle backGradientStyle = GradientStyle.Default;

				// Unpinned: a Horizontal sliding orientation gives a Horizontal gradient and
				// Vertical gives Vertical. Any other orientation value leaves Default.
				if (this.pane.IsUnpinned)
				{
					switch (group.SlidingGroupOrientation)
					{
						case DefaultableOrientation.Horizontal :
							backGradientStyle = GradientStyle.Horizontal;
							break;
						case DefaultableOrientation.Vertical :
							backGradientStyle = GradientStyle.Vertical;
							break;
					}
				}
				else
				{
					// Pinned: top or bottom tabs give a Vertical gradient, and left or right tabs
					// give Horizontal. For example, tabs at the bottom produce
					// GradientStyle.Vertical.
					switch (group.TabLocation)
					{
						case Location.Top :
						case Location.Bottom :
							backGradientStyle = GradientStyle.Vertical;
							break;
						case Location.Left :
						case Location.Right :
							backGradientStyle = GradientStyle.Horizontal;
							break;
					}
				}

				return backGradientStyle;
			}
		}
		#endregion //BackGradientStyleForVisualStudio2005

		#region CaptionGrabHandleStyle

		/// <summary>
		/// Returns the CaptionGrabHandleStyle.
		/// </summary>
		[Browsable(false)]
        public CaptionGrabHandleStyle GrabHandleStyle
		{
			// The resolved value is cached per pane by StyleUtils. The settings chain and
			// caption-style default are computed only when GetCachedPropertyVal reports a miss.
			get
			{
				object val;

				if (!StyleUtils.GetCachedPropertyVal(this.pane, StyleUtils.PaneCachedProperty.GrabHandleStyle, out val))
				{
					UltraDockManager manager = this.pane.Manager;
                
					// resolve from the pane settings, then the parent's default settings,
					// then the manager's default settings
					CaptionGrabHandleStyle originalValue;

					if (this.pane.Settings.GrabHandleStyle != CaptionGrabHandleStyle.Default)
						originalValue = this.pane.Settings.GrabHandleStyle;
					else if (this.pane.Parent != null && this.pane.Parent.DefaultPaneSettings.GrabHandleStyle != CaptionGrabHandleStyle.Default)
						originalValue = this.pane.Parent.DefaultPaneSettings.GrabHandleStyle;
					else if (this.pane.Manager != null && this.pane.Manager.DefaultPaneSettings.GrabHandleStyle != CaptionGrabHandleStyle.Default)
						originalValue = this.pane.Manager.DefaultPaneSettings.GrabHandleStyle;
					else
						originalValue = CaptionGrabHandleStyle.Default;

					CaptionGrabHandleStyle propDefault;

					// Only the Office2003 caption style defaults to an Office2003 grab handle.
					// Every other style, or no manager, defaults to None.
					if (manager != null &&
						manager.CaptionStyleResolved == CaptionStyle.Office2003)
					{
						propDefault = CaptionGrabHandleStyle.Office2003;
					}
					else
					{
						propDefault = CaptionGrabHandleStyle.None;
					}
               
					// CachePropertyValue gets the chain value, the Default sentinel and the
					// property default, and returns the value that is both cached and returned.
					// The app-style custom property for the grab handle takes part in that call.
					val = StyleUtils.CachePropertyValue(this.pane, StyleUtils.PaneCachedProperty.GrabHandleStyle, StyleUtils.CustomProperty.CaptionGrabHandleStyle, originalValue, CaptionGrabHandleStyle.Default, propDefault);
				}

				return (CaptionGrabHandleStyle)val;
			}
		}
		#endregion GrabHandleStyle

        #region ResolveRemainingDefaults
        /// <summary>
        /// Final fill shared by the pane, caption and tab resolvers, and by the sliding-group
        /// resolver for non-button parts. Each default is applied only if the property is still
        /// requested and unset, and its request flag is then cleared.
        /// </summary>
        private void ResolveRemainingDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming) &&
                (requestedProps & AppearancePropFlags.TextTrimming) != 0)
            {
                // Unset text trimming becomes ellipsis character trimming.
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
            {
                // Plain control colors are the last fallback for back and fore colors when no
                // earlier layer or style default supplied them.
                appearance.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
                (requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
            {
                appearance.ForeColor = SystemColors.ControlText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
                (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                // Derived from BackColor, so it must stay after the BackColor default. For
                // example, a back color left unset here becomes Control first, and the border then
                // uses Control darkened by DrawUtility.Dark.
                appearance.BorderColor = DrawUtility.Dark(appearance.BackColor);
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) &&
                (requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
            {
                // The 3D border base copies the resolved back color, so it also depends on the
                // BackColor step above.
                appearance.BorderColor3DBase = appearance.BackColor;
                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
            }

            requestedProps &= ~(AppearancePropFlags)0x3E00008L;
            requestedProps &= ~(AppearancePropFlags)0x2000000000L;
        }
        #endregion //ResolveRemainingDefaults

		#region ResolvePaneAppearance

		/// <summary>
		/// Resolves the pane's appearance
		/// </summary>
		/// <param name="appearance">The AppearanceData class into which the resolved settings are merged.</param>
        /// <param name="requestedProps">A flags enum whose flags specifiy the properties to resolve</param>
        internal void ResolvePaneAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// A missing or disposed pane leaves both the appearance and the request flags
			// untouched.
			if (this.pane == null || this.pane.Disposed)
				return;

			bool isActive = this.pane.IsActive;
			// The pane's live active state picks the overload. Callers that already know the state
			// can call the three-argument version directly.
			this.ResolvePaneAppearance( ref appearance, ref requestedProps, isActive );
		}

		/// <summary>
		/// Resolves the pane's appearance
		/// </summary>
		/// <param name="appearance">The AppearanceData class into which the resolved settings are merged.</param>
		/// <param name="requestedProps">A flags enum whose flags specifiy the properties to resolve</param>
		/// <param name="isActive">Boolean value signifying if the pane is active or not</param>
		internal void ResolvePaneAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive )
		{
			// The settings objects are captured only when their Has flags report them, so the
			// merge steps below can use null tests.
			UltraDockManager manager = this.pane.Manager;

			PaneSettings paneSettings = this.pane.HasSettings ? this.pane.Settings : null;
			PaneSettings parentPaneSettings = this.pane.Parent != null && this.pane.Parent.HasDefaultPaneSettings ? this.pane.Parent.DefaultPaneSettings : null;
			PaneSettings ultraDockManagerPaneSettings = manager != null && manager.HasDefaultPaneSettings ? manager.DefaultPaneSettings : null;
			// Without a manager the window style is Default, so none of the style-specific
			// defaults below apply.
			WindowStyle windowStyle = manager != null ? manager.WindowStyleResolved : WindowStyle.Default;

			// isVS2003 holds the Office2003 window style and is used for that style throughout
			// this method.
			bool isVS2003 = windowStyle == WindowStyle.Office2003;
			bool isVS2005 = windowStyle == WindowStyle.VisualStudio2005;

            bool isOffice2007 = windowStyle == WindowStyle.Office2007;

            // The resolution order comes from the manager's component role, or from null without a
            // manager. UseStyleBefore merges the app-style role before the settings,
            // UseControlInfo merges the settings, and UseStyleAfter merges the role after them.
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( manager == null ? null : manager.ComponentRole );
            Infragistics.Win.AppStyling.UIRole contentAreaRole = this.pane.UIRoleContentArea;
            Infragistics.Win.AppStyling.UIRole dockablePaneRole = this.pane.UIRole;

            // Resolve the active settings
			//
            if ( isActive )
            {
                // The active state is merged before the normal state, and the content-area role
                // before the general pane role. Properties filled by an earlier layer are no
                // longer requested when later layers run.
                if ( resolutionOrder.UseStyleBefore )
                    contentAreaRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );

				if ( resolutionOrder.UseControlInfo )
				{
					// Active pane appearances are merged in order: the pane, then the parent's
					// defaults, then the manager's defaults.
					if (paneSettings != null && paneSettings.HasActivePaneAppearance)
						paneSettings.ActivePaneAppearance.MergeData(ref appearance, ref requestedProps);

					if (parentPaneSettings != null && parentPaneSettings.HasActivePaneAppearance)
						parentPaneSettings.ActivePaneAppearance.MergeData(ref appearance, ref requestedProps);

					if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasActivePaneAppearance)
						ultraDockManagerPaneSettings.ActivePaneAppearance.MergeData(ref appearance, ref requestedProps);
				}

                if ( resolutionOrder.UseStyleAfter )
                    contentAreaRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );
			}
			
			// Resolve the regular settings
			//
			if ( resolutionOrder.UseStyleBefore )
				contentAreaRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			
			// Normal-state pane appearances follow the same pane, parent, manager order as the
			// active ones.
			if ( resolutionOrder.UseControlInfo )
			{
				if (paneSettings != null && paneSettings.HasPaneAppearance)
					paneSettings.PaneAppearance.MergeData(ref appearance, ref requestedProps);

				if (parentPaneSettings != null && parentPaneSettings.HasPaneAppearance)
					parentPaneSettings.PaneAppearance.MergeData(ref appearance, ref requestedProps);

				if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasPaneAppearance)
					ultraDockManagerPaneSettings.PaneAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if ( resolutionOrder.UseStyleAfter )
				contentAreaRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

            // Resolve UIRole 
            if ( resolutionOrder.UseStyleBefore )
                dockablePaneRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
            
            // The general Appearance of each level is the broadest control layer, merged after
            // every pane-specific appearance.
            if ( resolutionOrder.UseControlInfo )
            {
                if ( paneSettings != null && paneSettings.HasAppearance )
                    paneSettings.Appearance.MergeData( ref appearance, ref requestedProps );

                if ( parentPaneSettings != null && parentPaneSettings.HasAppearance )
                    parentPaneSettings.Appearance.MergeData( ref appearance, ref requestedProps );

                if ( ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasAppearance )
                    ultraDockManagerPaneSettings.Appearance.MergeData( ref appearance, ref requestedProps );
            }

            if ( resolutionOrder.UseStyleAfter )
                dockablePaneRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// For the Office2003 and VS2005 window styles, an unset background becomes a vertical
			// gradient from ControlLightLight to Control. VS2005 also gives a ControlDark border.
			if (isVS2003 || isVS2005)
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
				{
					appearance.BackColor = SystemColors.ControlLightLight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
				{
					appearance.BackColor2 = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if (isVS2005 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) && 
					(requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
				{
					appearance.BorderColor = SystemColors.ControlDark;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
			else if (isOffice2007)
			{
				// Make sure we have default back colors.
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
					(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
				{
					// Office 2007 panes default to the selected-tab gradient colors from the
					// Office 2007 table, again drawn vertically.
					appearance.BackColor = Office2007ColorTable.Colors.TabSelectedGradientLight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
					(requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
				{
					appearance.BackColor2 = Office2007ColorTable.Colors.TabSelectedGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && 
					(requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}

            // Whatever is still requested gets the shared remaining defaults.
            ResolveRemainingDefaults(ref appearance, ref requestedProps);
		}

        #endregion ResolvePaneAppearance

		#region ResolveCaptionAppearance

		/// <summary>
		/// Resolves the pane's caption appearance
		/// </summary>
		/// <param name="appearance">The AppearanceData class into which the resolved settings are merged.</param>
		/// <param name="requestedProps">A flags enum whose flags specifiy the properties to resolve</param>
		internal void ResolveCaptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Same guard as ResolvePaneAppearance: nothing is resolved for a missing or disposed
			// pane.
			if (this.pane == null || this.pane.Disposed)
				return;

			bool isActive = this.pane.IsActive;
			// Hot tracking is tested for the caption area specifically, separate from tab or
			// sliding-group hot tracking.
			bool isHot = this.pane.IsHotTracking(Infragistics.Win.UltraWinDock.HotTrackPaneArea.Caption);
			this.ResolveCaptionAppearance(ref appearance, ref requestedProps, isActive, isHot);
		}

		/// <summary>
		/// Resolves the pane's caption appearance based on the active and hot tracked state
		/// </summary>
		/// <param name="appearance">The AppearanceData class into which the resolved settings are merged.</param>
		/// <param name="requestedProps">A flags enum whose flags specifiy the properties to resolve</param>
		/// <param name="isActive">Boolean value signifying if the pane is active or not</param>
		/// <param name="isHot">Boolean value signifying if the pane is hot tracked or not</param>
		internal void ResolveCaptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive, bool isHot )
		{
			PaneSettings paneSettings = this.pane.HasSettings ? this.pane.Settings : null;
			PaneSettings parentPaneSettings = this.pane.Parent != null && this.pane.Parent.HasDefaultPaneSettings ? this.pane.Parent.DefaultPaneSettings : null;
			UltraDockManager manager = this.pane.Manager;
            PaneSettings ultraDockManagerPaneSettings = manager != null && this.pane.Manager.HasDefaultPaneSettings ? this.pane.Manager.DefaultPaneSettings : null;

			// Without a manager the caption style is treated as VSNet. That only matters for the
			// BorderColor choices below.
			CaptionStyle captionStyle = manager != null ? manager.CaptionStyleResolved : CaptionStyle.VSNet;
			// A pane with no dock area counts as floating. Any docked location counts as Docked.
			DockedLocation dockedLocation = this.pane.DockAreaPane != null ? this.pane.DockAreaPane.DockedLocation : DockedLocation.Floating;
			DockedState dockedState = dockedLocation != DockedLocation.Floating ? DockedState.Docked : DockedState.Floating;
			// isFloating is true only for a floating pane that the manager reports as showing the
			// floating dock area caption. Other floating panes are styled like docked captions.
			bool isFloating = manager != null && dockedState == DockedState.Floating ? manager.IsFloatingDockAreaCaption(this.pane) : false;
			// VC-style captions change several system-color choices when the pane is docked or not
			// the floating caption.
			bool useNativeMethods = manager != null && manager.IsVCStyleCaption;
			// These flags hold the manager's resolved caption style, not the window style used by
			// the pane and tab resolvers.
			bool isVS2003 = manager != null && manager.CaptionStyleResolved == CaptionStyle.Office2003;
			bool isVS2005 = manager != null && manager.CaptionStyleResolved == CaptionStyle.VisualStudio2005;
            bool isOffice2007 = manager != null && manager.CaptionStyleResolved == CaptionStyle.Office2007;
            bool isVS2008 = manager != null && manager.CaptionStyleResolved == CaptionStyle.VisualStudio2008;

            // With hot tracking disabled on the manager, the hot layer is skipped even if the
            // caller passed isHot true.
            if (manager != null && !manager.HotTracking)
                isHot = false;

            Infragistics.Win.AppStyling.UIRole captionRole = this.pane.UIRoleCaption;
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( manager == null ? null : manager.ComponentRole );
            Infragistics.Win.AppStyling.UIRole dockablePaneRole = this.pane.UIRole;

            // Resolve based on the hot tracked state
			//
            if (isHot)
            {
                // The hot layer is merged first, then the active layer, then the normal caption,
                // then the general pane appearance. Hot-tracking values therefore get first claim
                // on every requested property.
                if ( resolutionOrder.UseStyleBefore )
                    captionRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

				if ( resolutionOrder.UseControlInfo )
				{
					if (paneSettings != null && paneSettings.HasHotTrackingCaptionAppearance)
						paneSettings.HotTrackingCaptionAppearance.MergeData(ref appearance, ref requestedProps);

					if (parentPaneSettings != null && parentPaneSettings.HasHotTrackingCaptionAppearance)
						parentPaneSettings.HotTrackingCaptionAppearance.MergeData(ref appearance, ref requestedProps);

					if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasHotTrackingCaptionAppearance)
						ultraDockManagerPaneSettings.HotTrackingCaptionAppearance.MergeData(ref appearance, ref requestedProps);		
				}

                if ( resolutionOrder.UseStyleAfter )
                    captionRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );
			}
			
			// Resolve based on the active state
			//
            if ( isActive )
            {
                if ( resolutionOrder.UseStyleBefore )
                    captionRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );

				if ( resolutionOrder.UseControlInfo )
				{
					if (paneSettings != null && paneSettings.HasActiveCaptionAppearance)
						paneSettings.ActiveCaptionAppearance.MergeData(ref appearance, ref requestedProps);

					if (parentPaneSettings != null && parentPaneSettings.HasActiveCaptionAppearance)
						parentPaneSettings.ActiveCaptionAppearance.MergeData(ref appearance, ref requestedProps);

					if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasActiveCaptionAppearance)
						ultraDockManagerPaneSettings.ActiveCaptionAppearance.MergeData(ref appearance, ref requestedProps);		
				}

                if ( resolutionOrder.UseStyleAfter )
                    captionRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );

                // VS2005 active defaults. With themes on, the background runs from the light to
                // the dark active caption colors of the VS2005 table. Without themes, BackColor
                // uses the dark color and BackColor2 uses the system active caption gradient.
                if (isVS2005)
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
						(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
					{
						if (this.ThemesActive)
							appearance.BackColor = VisualStudio2005ColorTable.Colors.DockManagerCaptionActiveGradientLight;
						else
							appearance.BackColor = VisualStudio2005ColorTable.Colors.DockManagerCaptionActiveGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
						(requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
					{
						if (!this.ThemesActive)
						{
							// An empty system gradient leaves BackColor2 requested, so a later
							// step may still fill it.
							Color color = NativeWindowMethods.ActiveCaptionGradient;
							if (!color.IsEmpty)
							{
								appearance.BackColor2 = color;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}
						}
						else
						{
							appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DockManagerCaptionActiveGradientDark;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
						(requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
					{
						// Themed captions use a vertical gradient. Unthemed ones use a horizontal
						// gradient only as the floating caption, and otherwise no gradient.
						if (this.ThemesActive)
							appearance.BackGradientStyle = GradientStyle.Vertical;
						else
							appearance.BackGradientStyle = isFloating ? GradientStyle.Horizontal : GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
				}
                else if (isVS2008)
                {
                    // VS2008 follows the same active rules as VS2005, using the VS2008 color
                    // table.
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                        (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                    {
                        if (this.ThemesActive)
                            appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionActiveGradientLight;
                        else
                            appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionActiveGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
                        (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
                    {
                        if (!this.ThemesActive)
                        {
                            Color color = NativeWindowMethods.ActiveCaptionGradient;
                            if (!color.IsEmpty)
                            {
                                appearance.BackColor2 = color;
                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
                        }
                        else
                        {
                            appearance.BackColor2 = VisualStudio2008ColorTable.Colors.DockManagerCaptionActiveGradientDark;
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
                    (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
                    {
                        if (this.ThemesActive)
                            appearance.BackGradientStyle = GradientStyle.Vertical;
                        else
                            appearance.BackGradientStyle = isFloating ? GradientStyle.Horizontal : GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                }
                else if (isOffice2007)
                {
                    // Office 2007 active captions get their gradient from
                    // AdjustAppearancePropertiesForCaptionLocation, with the dark active color as
                    // the start and the light one as the end.
                    AdjustAppearancePropertiesForCaptionLocation(dockedLocation, Office2007ColorTable.Colors.DockManagerCaptionActiveGradientDark, Office2007ColorTable.Colors.DockManagerCaptionActiveGradientLight, ref appearance, ref requestedProps);
                }

                // A generic active background applies to every caption style except Office2003,
                // VS2005 and VS2008. VC-style captions that are not the floating caption use
                // Control; all others use ActiveCaption.
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && 
                    (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
                    isVS2003 == false &&
                    isVS2005 == false &&
					isVS2008 == false)
                {
					if (useNativeMethods && isFloating == false)
						appearance.BackColor = SystemColors.Control;
					else
						appearance.BackColor = SystemColors.ActiveCaption;

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                // Active fore color: Office2003 and Office2007 use WindowText. VS2005 and VS2008
                // use their table's active caption text when docked and ActiveCaptionText when
                // floating. The rest depend on VC style and the floating caption.
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && 
                    (requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
                {
                    if (isVS2003 || isOffice2007)
                    {
                        appearance.ForeColor = SystemColors.WindowText;
                    }
					else if (isVS2005)
					{
                        if( dockedState == DockedState.Docked )
                        {
                            appearance.ForeColor = VisualStudio2005ColorTable.Colors.DockManagerCaptionTextActive;
                        }
                        else
                        {
                            appearance.ForeColor = SystemColors.ActiveCaptionText;
                        }
					}
                    else if (isVS2008)
                    {
                        if (dockedState == DockedState.Docked)
                        {
                            appearance.ForeColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionTextActive;
                        }
                        else
                        {
                            appearance.ForeColor = SystemColors.ActiveCaptionText;
                        }
                    }
                    else if (useNativeMethods && isFloating == false)
						appearance.ForeColor = SystemColors.ControlText;
					else
						appearance.ForeColor = SystemColors.ActiveCaptionText;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && 
                    (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
                {
					// Office2003, VS2005 and VS2008 use a transparent border. Otherwise VC-style
					// docked captions use ControlText, VSNet uses ActiveCaption, and any other
					// style uses ActiveBorder.
					if (isVS2003 || isVS2005 || isVS2008)
                        appearance.BorderColor = Color.Transparent;
		 			else if (useNativeMethods && isFloating == false)
						appearance.BorderColor = SystemColors.ControlText;
					else if (captionStyle == CaptionStyle.VSNet)
						appearance.BorderColor = SystemColors.ActiveCaption;
					else
						appearance.BorderColor = SystemColors.ActiveBorder;

                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) && 
                    (requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
                {
                    if (useNativeMethods && isFloating == false)
                        appearance.BorderColor3DBase = SystemColors.Control;
                    else
                        appearance.BorderColor3DBase = SystemColors.ActiveBorder; 
                    requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
                }

                // The floating active caption takes its second color from the system active
                // caption gradient, except under Office2003, which keeps BackColor2 requested but
                // still sets the gradient direction when the system color exists.
                if (isFloating)
                {
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
                        (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
                    {
                        Color color = NativeWindowMethods.ActiveCaptionGradient;
                        if (!color.IsEmpty)
                        {
                            if (isVS2003 == false)
                            {
                                appearance.BackColor2 = color;
                                requestedProps &= ~AppearancePropFlags.BackColor2;
                            }
							if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
								(requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
							{
								// Vertical captions and the Office2003 style draw the gradient
								// vertically. All others draw it horizontally.
								if (this.pane.HasVerticalCaption || isVS2003)
									appearance.BackGradientStyle = GradientStyle.Vertical;
								else
									appearance.BackGradientStyle = GradientStyle.Horizontal;

								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
                        }
                    }
                }
			}

			// The normal caption layers run for every caption. When active, the defaults above
			// have already cleared their flags, so those properties are no longer requested here.
			if (resolutionOrder.UseStyleBefore)
				captionRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// Normal caption appearances are merged in pane, parent, manager order.
			if ( resolutionOrder.UseControlInfo )
			{
				// Resolve the ultraDockManager caption settings
				//
				if (paneSettings != null && paneSettings.HasCaptionAppearance)
					paneSettings.CaptionAppearance.MergeData(ref appearance, ref requestedProps);

				if (parentPaneSettings != null && parentPaneSettings.HasCaptionAppearance)
					parentPaneSettings.CaptionAppearance.MergeData(ref appearance, ref requestedProps);

				if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasCaptionAppearance)
					ultraDockManagerPaneSettings.CaptionAppearance.MergeData(ref appearance, ref requestedProps);
			}
			
			if ( resolutionOrder.UseStyleAfter )
				captionRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// Resolve the ultraDockManager Appearance settings and UIRole state
			//
            if ( resolutionOrder.UseStyleBefore )
                dockablePaneRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

            // General Appearance from all three levels comes last among the settings layers, after
            // the caption-specific ones.
            if ( resolutionOrder.UseControlInfo )
            {
                if (paneSettings != null && paneSettings.HasAppearance)
                    paneSettings.Appearance.MergeData(ref appearance, ref requestedProps);

                if (parentPaneSettings != null && parentPaneSettings.HasAppearance)
                    parentPaneSettings.Appearance.MergeData(ref appearance, ref requestedProps);

                if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasAppearance)
                    ultraDockManagerPaneSettings.Appearance.MergeData(ref appearance, ref requestedProps);
            }
			
			if ( resolutionOrder.UseStyleAfter )
				dockablePaneRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
				            
            // Inactive background for styles other than Office2003, VS2005, VS2008 and Office2007.
            // The floating caption uses ActiveCaption with VC style and InactiveCaption otherwise.
            // The Windows caption style uses InactiveCaption, and the rest use Control.
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor
                && isVS2003 == false
                && isVS2005 == false
				&& isVS2008 == false
                && isOffice2007 == false)
			{
				if (isFloating)
				{
					if (useNativeMethods)
						appearance.BackColor = SystemColors.ActiveCaption;
					else
						appearance.BackColor = SystemColors.InactiveCaption;
				}
				else if (captionStyle == CaptionStyle.Windows)
					appearance.BackColor = SystemColors.InactiveCaption;
				else
					appearance.BackColor = SystemColors.Control;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// Inactive fore color. Office2003 and Office2007 switch to HighlightText under high
			// contrast and use WindowText otherwise. VS2005 and VS2008 pick table or system
			// inactive text by docked state.
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && 
				(requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
			{
                if (isVS2003 || isOffice2007)
                {
                    if (Infragistics.Win.Utilities.IsHighContrast)
                        appearance.ForeColor = SystemColors.HighlightText;
                    else
					    appearance.ForeColor = SystemColors.WindowText;
                }
				else if (isVS2005)
				{
					if( dockedState == DockedState.Docked )
					{
						appearance.ForeColor = VisualStudio2005ColorTable.Colors.DockManagerCaptionTextInactive;
					}
					else
					{
                        appearance.ForeColor = SystemColors.InactiveCaptionText;
                    }
				}
                else if (isVS2008)
                {
                    if (dockedState == DockedState.Docked)
                    {
                        appearance.ForeColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionTextInactive;
                    }
                    else
                    {
                        appearance.ForeColor = SystemColors.InactiveCaptionText;
                    }
                }
                else if (isFloating)
				{
					if (useNativeMethods)
						appearance.ForeColor = SystemColors.ActiveCaptionText;
					else
						appearance.ForeColor = SystemColors.InactiveCaptionText;
				}
				else if (captionStyle == CaptionStyle.Windows)
					appearance.ForeColor = SystemColors.InactiveCaptionText;
				else
					appearance.ForeColor = SystemColors.ControlText;

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			// The floating caption's border follows the VC-style choice between active and
			// inactive border colors. Any docked or non-floating caption uses ControlDark.
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && 
				(requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
			{
				if (isFloating)
				{
					if (useNativeMethods)
						appearance.BorderColor = SystemColors.ActiveBorder;
					else
						appearance.BorderColor = SystemColors.InactiveBorder;
				}
				else 
				{
					appearance.BorderColor = SystemColors.ControlDark;
				}

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) &&
				(requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
			{
				// A floating dock area pane uses InactiveBorder as its 3D base. Everything else
				// copies the current back color.
				if (this.pane is DockAreaPane && dockedState == DockedState.Floating)
					appearance.BorderColor3DBase = SystemColors.InactiveBorder;
				else
					appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			// Caption text and image default to left-aligned and vertically centered.
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && 
				(requestedProps & AppearancePropFlags.TextHAlign) == AppearancePropFlags.TextHAlign)
			{
				appearance.TextHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && 
				(requestedProps & AppearancePropFlags.TextVAlign) == AppearancePropFlags.TextVAlign)
			{
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && 
				(requestedProps & AppearancePropFlags.ImageHAlign) == AppearancePropFlags.ImageHAlign)
			{
				appearance.ImageHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && 
				(requestedProps & AppearancePropFlags.ImageVAlign) == AppearancePropFlags.ImageVAlign)
			{
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }

			// The inactive floating gradient is skipped under high contrast, leaving BackColor2
			// and the gradient style requested for later steps.
			if ( isFloating &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
				(requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
				!Infragistics.Win.Utilities.IsHighContrast )
			{
				Color color = NativeWindowMethods.InactiveCaptionGradient;

				if ( !color.IsEmpty )
				{
					if ( !isVS2003 )
					{
						appearance.BackColor2 = color;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
						 (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle )
					{ 
						if ( this.pane.HasVerticalCaption || isVS2003 )
							appearance.BackGradientStyle = GradientStyle.Vertical;
						else
							appearance.BackGradientStyle = GradientStyle.Horizontal;

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
				}
			}
			
			// VS2005 inactive defaults: the dark inactive color as background and the light one or
			// the system inactive gradient as the second color.
			if (isVS2005)
			{
				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
					(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
				{
					appearance.BackColor = VisualStudio2005ColorTable.Colors.DockManagerCaptionInactiveGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
					(requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
				{
					if (!this.ThemesActive)
					{
						Color color = NativeWindowMethods.InactiveCaptionGradient;
						if (!color.IsEmpty)
						{
							appearance.BackColor2 = color;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}
					else
					{
						appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DockManagerCaptionInactiveGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
				}

				// The gradient style is set here only for captions that are not the floating
				// caption. The floating case is handled by the block above.
				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
					(requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                    !isFloating)
				{
					if (!this.ThemesActive)
						appearance.BackGradientStyle = GradientStyle.None;
					else
						appearance.BackGradientStyle = GradientStyle.Horizontal;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}
			else if (isVS2008)
			{
				// VS2008 inactive captions always use the table's dark to light inactive colors,
				// with a vertical gradient unless this is the floating caption.
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
					(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
				{
					appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionInactiveGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
					(requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
				{
					appearance.BackColor2 = VisualStudio2008ColorTable.Colors.DockManagerCaptionInactiveGradientLight;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
				(requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
					!isFloating)
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}
            else if (isOffice2007)
            {
                // Office 2007 inactive captions use the inactive table colors through the
                // caption-location adjustment.
                Color dark = Office2007ColorTable.Colors.DockManagerCaptionInactiveGradientDark;
                Color light = Office2007ColorTable.Colors.DockManagerCaptionInactiveGradientLight;

                this.AdjustAppearancePropertiesForCaptionLocation(dockedLocation, dark, light, ref appearance, ref requestedProps);
            }

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && 
				(requestedProps & AppearancePropFlags.ThemedElementAlpha) == AppearancePropFlags.ThemedElementAlpha)
			{
				// Operator precedence groups this as Office2003, or (VS2005 or VS2008) when not
				// the floating caption, or Office2007. For example, a VS2005 floating caption
				// leaves ThemedElementAlpha requested.
				if (isVS2003 || (isVS2005 || isVS2008) && !isFloating || isOffice2007)
				{
					appearance.ThemedElementAlpha = Alpha.Transparent;
					requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
				}
			}
			
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) &&
				(requestedProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold)
			{
				// Bold text applies to Office2003, to VS2005 and VS2008 only as the floating
				// caption, and to Office2007 only while active.
				if (isVS2003 || (isVS2005 || isVS2008) && isFloating || isOffice2007 && isActive)
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps &= ~AppearancePropFlags.FontBold;
				}
			}

			if ( isVS2003 )
			{
				// Office2003 picks caption colors from MSColorsCaption, using the selected group
				// header colors when active and the toolbar gradient colors otherwise.
				Color selectedDockForegroundColor = isActive ? 
					this.MSColorsCaption.OutlookNavPaneSelectedGroupHeaderGradientLight :
					this.MSColorsCaption.ToolbarGradientLight;

				Color unselectedDockForegroundColor = isActive ? 
					this.MSColorsCaption.OutlookNavPaneSelectedGroupHeaderGradientDark :
					this.MSColorsCaption.ToolbarGradientDark;

				// This runs after the generic defaults, so it fills only the background properties
				// that are still requested and unset.
				this.AdjustAppearancePropertiesForCaptionLocation(dockedLocation, selectedDockForegroundColor, unselectedDockForegroundColor, ref appearance, ref requestedProps);
			}

            // Alignment and any other still-requested properties fall through to the shared
            // defaults.
            ResolveRemainingDefaults(ref appearance, ref requestedProps);
		}

        #endregion ResolveCaptionAppearance

		#region ResolveTabAppearance

		/// <summary>
		/// Resolves the pane's tab appearance
		/// </summary>
		/// <param name="appearance">The AppearanceData class into which the resolved settings are merged.</param>
		/// <param name="requestedProps">A flags enum whose flags specifiy the properties to resolve</param>
		internal void ResolveTabAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Same missing or disposed guard as the other public-facing resolvers.
			if (this.pane == null || this.pane.Disposed)
				return;

			bool isActive = this.pane.IsActive;
			// Hot tracking is tested for the tab area of the pane.
			bool isHot = this.pane.IsHotTracking( Infragistics.Win.UltraWinDock.HotTrackPaneArea.Tab );
			this.ResolveTabAppearance(ref appearance, ref requestedProps, isActive, isHot);
		}
		/// <summary>
		/// Resolves the pane's tab appearance based on the active and hot tracked state
		/// </summary>
		/// <param name="appearance">The AppearanceData class into which the resolved settings are merged.</param>
		/// <param name="requestedProps">A flags enum whose flags specifiy the properties to resolve</param>
		/// <param name="isActive">Boolean value signifying if the pane is active or not</param>
		/// <param name="isHot">Boolean value signifying if the pane is hot tracked or not</param>
		internal void ResolveTabAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive, bool isHot )
		{
			// The owning tab manager decides selection. With no manager the pane counts as
			// unselected.
			TabManagerBase tabManager = null;
			if (this.pane != null && this.pane.Manager != null)
				tabManager = this.pane.Manager.GetOwningTabInfo(this.pane);

			bool isSelected = tabManager != null && tabManager.SelectedTabItem == this.pane;

			// This overload always asks for the style defaults to be filled.
			this.ResolveTabAppearance(ref appearance, ref requestedProps, isActive, isHot, isSelected, true);
		}

		/// <summary>
		/// Splits the tab-state flags into booleans. For example, Active together with Selected
		/// gives isActive true, isHot false and isSelected true.
		/// </summary>
		internal void ResolveTabAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Infragistics.Win.UltraWinTabs.TabState state, bool resolveDefaults)
		{
			this.ResolveTabAppearance(ref appearance, ref requestedProps, 
				(state & Infragistics.Win.UltraWinTabs.TabState.Active) != 0,
				(state & Infragistics.Win.UltraWinTabs.TabState.Hot) != 0,
				(state & Infragistics.Win.UltraWinTabs.TabState.Selected) != 0,
				resolveDefaults);
		}

		internal void ResolveTabAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive, bool isHot, bool isSelected, bool resolveDefaults)
		{
			Infragistics.Win.AppStyling.UIRole role;
			Infragistics.Win.AppStyling.ResolutionOrderInfo order;

			// MDI child tabs pass a null role together with a control-only resolution order, so
			// the settings objects, not an app-style role, supply their values.
			if (this.pane is DockableControlPane && ((DockableControlPane)this.pane).IsMdiChild)
			{
				role = null;
				order = new Infragistics.Win.AppStyling.ResolutionOrderInfo(Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly);
			}
			else
			{
				StyleUtils.Role roleEnum;
				// A pinned pane picks its tab role from the parent group's tab location. Bottom,
				// Right and Left map to their own roles, and any other location maps to the top
				// role.
				if (!this.pane.IsUnpinned)
				{
					switch (this.pane.ParentGroupSettingsResolved.TabLocation)
					{
						case Location.Bottom:
							roleEnum = StyleUtils.Role.GroupPaneTabItemHorzBottom;
							break;
						case Location.Right:
							roleEnum = StyleUtils.Role.GroupPaneTabItemVertRight;
							break;
						case Location.Left:
							roleEnum = StyleUtils.Role.GroupPaneTabItemVertLeft;
							break;
						default:
							roleEnum = StyleUtils.Role.GroupPaneTabItemHorzTop;
							break;
					}
				}
				else if (this.pane.DockAreaPane != null)
				{
					// An unpinned pane picks its role from its dock area's docked location,
					// following the mapping written in this switch. Any location not listed maps
					// to the bottom role.
					switch (this.pane.DockAreaPane.DockedLocation)
					{
						case DockedLocation.DockedTop:
							roleEnum = StyleUtils.Role.UnpinnedTabItemHorzTop;
							break;
						case DockedLocation.DockedLeft:
							roleEnum = StyleUtils.Role.UnpinnedTabItemVertRight;
							break;
						case DockedLocation.DockedRight:
							roleEnum = StyleUtils.Role.UnpinnedTabItemVertLeft;
							break;
						default:
							roleEnum = StyleUtils.Role.UnpinnedTabItemHorzBottom;
							break;
					}
				}
				else
				{
					// An unpinned pane with no dock area uses the top unpinned role.
					roleEnum = StyleUtils.Role.UnpinnedTabItemHorzTop;
				}

				// StyleUtils returns the manager's role for the chosen enum and the resolution
				// order to use with it.
				role = StyleUtils.GetRole(this.pane.Manager, roleEnum, out order);
			}
			
			ResolveTabAppearance(ref appearance, ref requestedProps, isActive, isHot, isSelected, resolveDefaults, role, order);
		}

		internal void ResolveTabAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive, bool isHot, bool isSelected, bool resolveDefaults, Infragistics.Win.AppStyling.UIRole tabRole, Infragistics.Win.AppStyling.ResolutionOrderInfo order)
		{
			UltraDockManager manager = this.pane.Manager;

			// The settings levels are captured once, each only when its Has flag reports it
			// present.
			PaneSettings paneSettings = this.pane.HasSettings ? this.pane.Settings : null;
			PaneSettings parentPaneSettings = this.pane.Parent != null && this.pane.Parent.HasDefaultPaneSettings ? this.pane.Parent.DefaultPaneSettings : null;
			PaneSettings ultraDockManagerPaneSettings = manager != null && manager.HasDefaultPaneSettings ? manager.DefaultPaneSettings : null;

			WindowStyle windowStyle = manager != null ? manager.WindowStyleResolved: WindowStyle.Default;
			bool isVS2003 = windowStyle == WindowStyle.Office2003;
			bool isVS2005 = windowStyle == WindowStyle.VisualStudio2005;
			bool isUnpinned = this.pane.IsUnpinned;
			Location captionLocation = this.pane.ParentGroupSettingsResolved.CaptionLocation;
			// True when the parent group's caption sits on the left or right. It is used below to
			// choose the Office2003 gradient orientation.
			bool isHorizontalCaption = captionLocation == Location.Left || captionLocation == Location.Right;
            bool isOffice2007 = windowStyle == WindowStyle.Office2007;
            bool isVS2008 = windowStyle == WindowStyle.VisualStudio2008;

            // The active state is applied only to the selected tab. For example, an active pane
            // whose tab is not selected skips the active layer and the active defaults.
            if ( isActive && !isSelected )
                isActive = false;
                
            // Manager-level hot tracking off suppresses every hot layer and hot default.
            if ( manager != null && !manager.HotTracking )
                isHot = false;
                
            Infragistics.Win.AppStyling.UIRole dockablePaneUIRole = this.pane.UIRole;

            // Resolve based on the hot tracked state
			//
            if (isHot)
            {
                if ( order.UseStyleBefore )
                    tabRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

				if ( order.UseControlInfo )
				{
					if (paneSettings != null && paneSettings.HasHotTrackingTabAppearance)
						paneSettings.HotTrackingTabAppearance.MergeData(ref appearance, ref requestedProps);

					if (parentPaneSettings != null && parentPaneSettings.HasHotTrackingTabAppearance)
						parentPaneSettings.HotTrackingTabAppearance.MergeData(ref appearance, ref requestedProps);

					if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasHotTrackingTabAppearance)
						ultraDockManagerPaneSettings.HotTrackingTabAppearance.MergeData(ref appearance, ref requestedProps);		
				}
	
                if ( order.UseStyleAfter )
                    tabRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );
                
                // Hot-state style defaults are applied only when the caller asks for them.
                // Otherwise unfilled flags stay requested for the caller.
                if ( resolveDefaults )
                {
                    if ( isVS2003 )
                    {
	                    // Office2003 hot tabs: unpinned panes and side captions go through the
	                    // orientation helper. A selected tab uses the mouse-down gradient colors
	                    // and an unselected one the not-pressed colors.
	                    if (isUnpinned || isHorizontalCaption)
	                    {
		                    Color gradTop, gradBottom;

    	                    if (isSelected)
                            {
    	                        gradTop = MSColors.HighlightMouseDownGradientDark;
				                gradBottom = MSColors.HighlightMouseDownGradientLight;
                            }
                            else
        	                {
			                    gradTop = MSColors.HighlightNotPressedGradientLight;
            	                gradBottom = MSColors.HighlightNotPressedGradientDark;
                            }

                            this.AdjustAppearancePropertiesForTabOrientation( gradTop, gradBottom, ref appearance, ref requestedProps );			
	                    }
	                    else
	                    {
                            // Other Office2003 hot tabs get a vertical gradient, with the selected
                            // and unselected color pairs ordered opposite to the orientation case
                            // above.
                            if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
							    (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
						    {
                                appearance.BackColor = isSelected ? 
                                        MSColors.HighlightMouseDownGradientLight : MSColors.HighlightNotPressedGradientDark;
							    requestedProps &= ~AppearancePropFlags.BackColor;
						    }

                            if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
							    (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
						    {
                                appearance.BackColor2 = isSelected ? 
                                        MSColors.HighlightMouseDownGradientDark : MSColors.HighlightNotPressedGradientLight;
							    requestedProps &= ~AppearancePropFlags.BackColor2;
						    }

						    if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
							    (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
						    {
							    appearance.BackGradientStyle = GradientStyle.Vertical;
							    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						    }

	                    }
                        
                        // Office2003 hot tabs always default to WindowText text.
                        if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 
						    (requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
					    {
							appearance.ForeColor = SystemColors.WindowText;
						    requestedProps &= ~AppearancePropFlags.ForeColor;
					    }
                    }
					else if (isOffice2007 == true)
					{
						// Office 2007 hot tabs: selected ones use the selected-tab gradient.
						// Unselected ones use the hot-tracked colors and border, plus
						// HighlightText under high contrast.
						if (isSelected)
						{
							this.AdjustAppearancePropertiesForTabOrientation( Office2007ColorTable.Colors.TabSelectedGradientLight,
								Office2007ColorTable.Colors.TabSelectedGradientDark,
								ref appearance, ref requestedProps);
						}
						else
						{
							this.AdjustAppearancePropertiesForTabOrientation( Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor,
								Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor2,
								ref appearance, ref requestedProps);

							if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
								!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
							{
								appearance.BorderColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;								
							}

							if ((requestedProps & AppearancePropFlags.ForeColor) != 0 &&
								!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
								Infragistics.Win.Utilities.IsHighContrast && !isSelected)
							{
								appearance.ForeColor = SystemColors.HighlightText;									
								// The flag was tested as set just above, so toggling it with XOR
								// clears it, as the &= ~ pattern does elsewhere.
								requestedProps ^= AppearancePropFlags.ForeColor;
							}

						}
					}
                }
            }
			
			// Resolve based on the active and selected states
			if ( isActive )
			{
				// Active tab appearances are merged in pane, parent, manager order. They are
				// reached only for the selected tab, because of the adjustment above.
				if ( order.UseStyleBefore )
					tabRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );
				
				if ( order.UseControlInfo )
				{
					if (paneSettings != null && paneSettings.HasActiveTabAppearance)
						paneSettings.ActiveTabAppearance.MergeData(ref appearance, ref requestedProps);

					if (parentPaneSettings != null && parentPaneSettings.HasActiveTabAppearance)
						parentPaneSettings.ActiveTabAppearance.MergeData(ref appearance, ref requestedProps);

					if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasActiveTabAppearance)
						ultraDockManagerPaneSettings.ActiveTabAppearance.MergeData(ref appearance, ref requestedProps);		
				}

				if ( order.UseStyleAfter )
					tabRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );
			}
			
			// The selected layer follows the active one, so an active selected tab takes active
			// values before selected ones.
			if ( isSelected )
			{
				if ( order.UseStyleBefore )
					tabRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Selected );
      
				if (order.UseControlInfo)
				{
					if (paneSettings != null && paneSettings.HasSelectedTabAppearance)
						paneSettings.SelectedTabAppearance.MergeData(ref appearance, ref requestedProps);

					if (parentPaneSettings != null && parentPaneSettings.HasSelectedTabAppearance)
						parentPaneSettings.SelectedTabAppearance.MergeData(ref appearance, ref requestedProps);

					if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasSelectedTabAppearance)
						ultraDockManagerPaneSettings.SelectedTabAppearance.MergeData(ref appearance, ref requestedProps);		
				}

				if ( order.UseStyleAfter )
					tabRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Selected );
			}
            
			// Resolve based on the regular settings
			if ( order.UseStyleBefore )
				tabRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			
			// Normal tab appearances are merged after every state layer.
			if ( order.UseControlInfo )
			{
				if (paneSettings != null &&  paneSettings.HasTabAppearance)
					paneSettings.TabAppearance.MergeData(ref appearance, ref requestedProps);

				if (parentPaneSettings != null &&  parentPaneSettings.HasTabAppearance)
					parentPaneSettings.TabAppearance.MergeData(ref appearance, ref requestedProps);

				if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasTabAppearance)
					ultraDockManagerPaneSettings.TabAppearance.MergeData(ref appearance, ref requestedProps);		
			}
			
			if ( order.UseStyleAfter )
				tabRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
   
            // Resolve UIRole 
            if ( order.UseStyleBefore )
                dockablePaneUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
            
            // General Appearance is the last control layer before the style defaults.
            if ( order.UseControlInfo )
            {
                if ( paneSettings != null && paneSettings.HasAppearance )
                    paneSettings.Appearance.MergeData( ref appearance, ref requestedProps );

                if ( parentPaneSettings != null && parentPaneSettings.HasAppearance )
                    parentPaneSettings.Appearance.MergeData( ref appearance, ref requestedProps );

                if ( ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasAppearance )
                    ultraDockManagerPaneSettings.Appearance.MergeData( ref appearance, ref requestedProps );
            }
            
            if ( order.UseStyleAfter )
                dockablePaneUIRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
  
            // Callers that asked for no defaults get back only what the roles and settings
            // supplied, with any unfilled flags still requested.
            if ( !resolveDefaults )
                return;

            // The owning tab manager is looked up again because this overload can be called
            // directly, without the wrapper that computed selection.
            TabManagerBase tabManager = null;
            if (this.pane != null && this.pane.Manager != null)
                tabManager = this.pane.Manager.GetOwningTabInfo(this.pane);

			// Resolve the standard and selected colors based on whether the tab is selected or unselected.
			if ((isActive && !isUnpinned) && (tabManager == null || ((Infragistics.Win.UltraWinTabs.ITabProvider)tabManager).Style == Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio))
			{
				// Active, pinned tabs under the VisualStudio tab style, or with no tab manager,
				// get a solid active look. The background is the toolbar dark color for Office2003
				// and VS2005, Window for VS2008, and Control otherwise.
				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
					(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
				{
					if (isVS2003 == true || isVS2005 == true)
						appearance.BackColor = MSColors.ToolbarGradientDark;
					else if (isVS2008 == true)
						appearance.BackColor = SystemColors.Window;
					else
						appearance.BackColor = SystemColors.Control;
          
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 
					(requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
				{
					if (isVS2008 == true)
						appearance.ForeColor = SystemColors.ControlDarkDark;
					else
						appearance.ForeColor = SystemColors.ControlText;
          
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}

				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) && 
					(requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
				{
					appearance.BorderColor = SystemColors.ControlDark;					
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
                
				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) && 
					(requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
				{
					appearance.BorderColor3DBase = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}
			}

			// VS2005 selected tabs: pinned ones get a white or Window background depending on
			// themes. Unpinned ones get a themed or Control gradient whose direction comes from
			// BackGradientStyleForVisualStudio2005.
			if (isVS2005 && isSelected)
			{
				if (!isUnpinned)
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
						(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
					{
						appearance.BackColor = ThemesActive ? Color.White : SystemColors.Window;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
				}
				else
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
						(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
					{
						appearance.BackColor = ThemesActive ? VisualStudio2005ColorTable.Colors.DockManagerTabGradientDark : SystemColors.Control;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
						(requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
					{
						appearance.BackColor2 = ThemesActive ? VisualStudio2005ColorTable.Colors.DockManagerTabGradientLight : SystemColors.Control;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
						(requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
					{
						appearance.BackGradientStyle = this.BackGradientStyleForVisualStudio2005;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
				}
			}

			// Resolve based on the selected state
			if (isVS2005 && !isSelected)
			{
				// VS2005 unselected tabs use the dark themed gradient only when unpinned and
				// themed, and Control otherwise. Pinned ones also get ControlDarkDark text.
				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
					(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
				{
					appearance.BackColor = ThemesActive && isUnpinned ? VisualStudio2005ColorTable.Colors.DockManagerTabGradientDark : SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
					(requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
				{
					appearance.BackColor2 = ThemesActive ? VisualStudio2005ColorTable.Colors.DockManagerTabGradientLight : SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if (isUnpinned && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
					(requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
				{
					appearance.BackGradientStyle = this.BackGradientStyleForVisualStudio2005;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 
					(requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
					!isUnpinned)
				{
					appearance.ForeColor = SystemColors.ControlDarkDark;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			// Office 2007: a selected tab gets the selected gradient and fore color. An unselected
			// one gets a transparent back color and the unselected fore color.
			if (isOffice2007)
			{
				if (isSelected)
				{                    
					this.AdjustAppearancePropertiesForTabOrientation( Office2007ColorTable.Colors.TabSelectedGradientLight, 
						Office2007ColorTable.Colors.TabSelectedGradientDark,
						ref appearance, ref requestedProps);
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 
						(requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
					{
						appearance.ForeColor = Office2007ColorTable.Colors.TabSelectedForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

				}
				else
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Color.Transparent;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 
						(requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
					{
						appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
				}
            
				// The inner border uses the glow color while hot and the selected inner-border
				// color otherwise.
				if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
				{
					if (isHot)
					{
						appearance.BorderColor2 = Office2007ColorTable.Colors.TabGlowBorderColor;
					}
					else
					{
						appearance.BorderColor2 = Office2007ColorTable.Colors.TabSelectedInnerBorderColor;
					}

					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}


			}

            // VS2008 selected tabs get a flat Window background with WindowText text.
            if (isVS2008)
            {
                if (isSelected)
                {
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                        (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                    {
                        appearance.BackColor = System.Drawing.SystemColors.Window;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
                        (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
                        (requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
					{
						appearance.ForeColor = SystemColors.WindowText;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
                }
            }

            // Runs after the selected block, so for selected tabs it fills only what that block
            // left. Unselected VS2008 tabs are Window when hot and transparent otherwise, with no
            // gradient and ControlDarkDark text.
            if (isVS2008)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                    (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
				{
					if (isHot)
                        appearance.BackColor = System.Drawing.SystemColors.Window;
					else
						appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				
				if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
					(requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
				{
					appearance.BackGradientStyle = GradientStyle.None;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) &&
                    (requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
                {
					appearance.ForeColor = SystemColors.ControlDarkDark;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }
            }

            // Office2003 base colors: unpinned panes and side captions go through the orientation
            // helper with the toolbar colors. Other pinned tabs get a vertical gradient from the
            // dark toolbar color to the light one.
            if (isVS2003)
            {
                if (isUnpinned || isHorizontalCaption)
                {
                    this.AdjustAppearancePropertiesForTabOrientation( MSColors.ToolbarGradientLight, MSColors.ToolbarGradientDark, ref appearance, ref requestedProps );
                }
                else // use MS sovereign colors
                {
                    if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
                        (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                    {
                        appearance.BackColor = MSColors.ToolbarGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
                        (requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
                    {
                        appearance.BackColor2 = MSColors.ToolbarGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
                        (requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }                    
                }
            }
			else if (!isVS2005 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
			{
				// For styles other than Office2003 and VS2005 that still need a background:
				// selected or unpinned tabs use Control, the VisualStudio tab style uses
				// transparent, and anything else uses Control.
				if (isSelected || isUnpinned)
					appearance.BackColor = SystemColors.Control;
				else if (tabManager != null && ((Infragistics.Win.UltraWinTabs.ITabProvider)tabManager).Style == Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio)
					appearance.BackColor = Color.Transparent;
  				else
					appearance.BackColor = SystemColors.Control;
            
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// Office2003 uses WindowText. Pinned, unselected tabs with a tab manager choose text
			// by tab style. Every remaining case uses ControlText.
			if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 
				(requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
			{
				if (isVS2003)
					appearance.ForeColor = SystemColors.WindowText;
				else if (tabManager != null && !isUnpinned && !isSelected)
				{
					switch (((Infragistics.Win.UltraWinTabs.ITabProvider)tabManager).Style)
					{
						case UltraWinTabs.TabStyle.Web:
						case UltraWinTabs.TabStyle.VisualStudio:
						case UltraWinTabs.TabStyle.SharePoint:
							appearance.ForeColor = SystemColors.ControlText;
							break;
						case UltraWinTabs.TabStyle.VisualStudioHotTracking:
							Color hilightColor = System.Drawing.SystemColors.ControlDark;
							float brightness = hilightColor.GetBrightness() * .8F;
							Infragistics.Shared.XPItemColor.ColorFromHLS(hilightColor.GetHue(), Math.Max(brightness, 0), hilightColor.GetSaturation());
							appearance.ForeColor = hilightColor;
							break;
						// Office 2007 ribbon-style tabs show unselected text in ControlDark.
						case UltraWinTabs.TabStyle.Office2007RibbonTab:
							appearance.ForeColor = System.Drawing.SystemColors.ControlDark;
							break;
						default:
							appearance.ForeColor = SystemColors.ControlText;
							break;
					}
				}
				else
					appearance.ForeColor = SystemColors.ControlText;
            
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

            // The border color follows the window style: the Office2003 tool border, the VS2005
            // tab border, the Office 2007 tab border, or ControlDark.
            if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) && 
                (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
				if ( isVS2003)
					appearance.BorderColor = MSColors.ToolBorder;
				else if ( isVS2005)
					appearance.BorderColor = VisualStudio2005ColorTable.Colors.DockManagerTabBorder;
				else if ( isOffice2007)
					appearance.BorderColor = Office2007ColorTable.Colors.TabBorderColor;
				else
					appearance.BorderColor = SystemColors.ControlDark;
            
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) && 
                (requestedProps & AppearancePropFlags.BorderColor3DBase) == AppearancePropFlags.BorderColor3DBase)
            {
                // The 3D base follows the back color when one was set. Otherwise it falls back to
                // ControlLight.
                if (appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
                {
					appearance.BorderColor3DBase = appearance.BackColor;
                }
                else
					appearance.BorderColor3DBase = SystemColors.ControlLight;

                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
            }

            // Tab text is centered horizontally and vertically, while tab images sit left and
            // vertically centered.
            if (!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) && 
                (requestedProps & AppearancePropFlags.TextHAlign) == AppearancePropFlags.TextHAlign)
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if (!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) && 
                (requestedProps & AppearancePropFlags.TextVAlign) == AppearancePropFlags.TextVAlign)
            {
				appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) && 
                (requestedProps & AppearancePropFlags.ImageHAlign) == AppearancePropFlags.ImageHAlign)
            {
				appearance.ImageHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }

            if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign )
                && (requestedProps & AppearancePropFlags.ImageVAlign) == AppearancePropFlags.ImageVAlign)
            {
				appearance.ImageVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }
			// Office2003, VS2005 and Office2007 make themed tab backgrounds transparent. VS2008
			// and the remaining styles leave ThemedElementAlpha requested.
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) && 
				(requestedProps & AppearancePropFlags.ThemedElementAlpha) == AppearancePropFlags.ThemedElementAlpha)
			{
				if (isVS2003 || isVS2005 || isOffice2007)
				{
					appearance.ThemedElementAlpha = Alpha.Transparent;
					requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
				}
			}

            // Whatever is still requested gets the shared remaining defaults.
            ResolveRemainingDefaults(ref appearance, ref requestedProps);
		}

		#endregion ResolveTabAppearance

		#region ResolveSlidingGroupAppearance

		/// <summary>
		/// The public-facing sliding-group resolver: it gathers the live active, hot and selected
		/// states and forwards them, along with whether a button is being drawn.
		/// </summary>
		internal void ResolveSlidingGroupAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isButton )
		{
			if (this.pane == null || this.pane.Disposed)
				return;

			bool isActive = this.pane.IsActive;
			// Hot tracking is tested for the sliding-group area of the pane.
			bool isHot = this.pane.IsHotTracking( Infragistics.Win.UltraWinDock.HotTrackPaneArea.SlidingGroup );

			TabManagerBase tabManager = null;
			if (this.pane != null && this.pane.Manager != null)
				tabManager = this.pane.Manager.GetOwningTabInfo(this.pane);

			// Selection comes from the owning tab manager, as it does for tabs.
			bool isSelected = tabManager != null && tabManager.SelectedTabItem == this.pane;

			this.ResolveSlidingGroupAppearance(ref appearance, ref requestedProps, isActive, isHot, isSelected, isButton);
		}

		/// <summary>
		/// Layers are merged hot, then active, then selected, then normal, then the general pane
		/// appearance. Each layer uses the same before, control, after pattern around the
		/// sliding-group header role.
		/// </summary>
		internal void ResolveSlidingGroupAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive, bool isHot, bool isSelected, bool isButton )
		{
			UltraDockManager manager = this.pane.Manager;

			PaneSettings paneSettings = this.pane.HasSettings ? this.pane.Settings : null;
			PaneSettings parentPaneSettings = this.pane.Parent != null && this.pane.Parent.HasDefaultPaneSettings ? this.pane.Parent.DefaultPaneSettings : null;
			PaneSettings ultraDockManagerPaneSettings = manager != null && manager.HasDefaultPaneSettings ? manager.DefaultPaneSettings : null;

			// Disabled manager hot tracking skips the hot layer even when the caller passed true.
			if (manager != null && !manager.HotTracking)
                isHot = false;

            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( manager == null ? null : manager.ComponentRole );
            Infragistics.Win.AppStyling.UIRole slidingGroupRole = this.pane.UIRoleSlidingGroupHeader;
            Infragistics.Win.AppStyling.UIRole dockablePaneRole = this.pane.UIRole;

            // Resolve based on the hot tracked state
			//
            if (isHot)
            {
                if ( resolutionOrder.UseStyleBefore )
                    slidingGroupRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

				if ( resolutionOrder.UseControlInfo )
				{
					// Hot sliding-group appearances are merged in pane, parent, manager order.
					if (paneSettings != null && paneSettings.HasHotTrackingSlidingGroupAppearance)
						paneSettings.HotTrackingSlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);

					if (parentPaneSettings != null && parentPaneSettings.HasHotTrackingSlidingGroupAppearance)
						parentPaneSettings.HotTrackingSlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);

					if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasHotTrackingSlidingGroupAppearance)
						ultraDockManagerPaneSettings.HotTrackingSlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);
				}

                if ( resolutionOrder.UseStyleAfter )
                    slidingGroupRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );
			}
			
			// Resolve based on the active and selected states
			//
			if ( isActive )
			{
                if ( resolutionOrder.UseStyleBefore )
                    slidingGroupRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );

				if ( resolutionOrder.UseControlInfo )
				{
					// The active layer is merged here without regard to selection, unlike the tab
					// resolver, which drops the active state for unselected tabs.
					if (paneSettings != null && paneSettings.HasActiveSlidingGroupAppearance)
						paneSettings.ActiveSlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);

					if (parentPaneSettings != null && parentPaneSettings.HasActiveSlidingGroupAppearance)
						parentPaneSettings.ActiveSlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);

					if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasActiveSlidingGroupAppearance)
						ultraDockManagerPaneSettings.ActiveSlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);	
				}

                if ( resolutionOrder.UseStyleAfter )
                    slidingGroupRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Active );
			}
			
			if ( isSelected )
			{
				if ( resolutionOrder.UseStyleBefore )
					slidingGroupRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Selected );

				if ( resolutionOrder.UseControlInfo )
				{
					// Selected sliding-group appearances follow the active layer in the same
					// three-level order.
					if (paneSettings != null && paneSettings.HasSelectedSlidingGroupAppearance)
						paneSettings.SelectedSlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);

					if (parentPaneSettings != null && parentPaneSettings.HasSelectedSlidingGroupAppearance)
						parentPaneSettings.SelectedSlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);

					if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasSelectedSlidingGroupAppearance)
						ultraDockManagerPaneSettings.SelectedSlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);
				}

                if ( resolutionOrder.UseStyleAfter )
                    slidingGroupRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Selected );
			}

			// Resolve regular settings
			//
			if ( resolutionOrder.UseStyleBefore )
				slidingGroupRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			
			if ( resolutionOrder.UseControlInfo )
			{
				// Normal sliding-group appearances come after every state layer.
				if (paneSettings != null && paneSettings.HasSlidingGroupAppearance)
					paneSettings.SlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);

				if (parentPaneSettings != null && parentPaneSettings.HasSlidingGroupAppearance)
					parentPaneSettings.SlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);

				if (ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasSlidingGroupAppearance)
					ultraDockManagerPaneSettings.SlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);
			}
				
			if ( resolutionOrder.UseStyleAfter )
				slidingGroupRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
            
            // Resolve UIRole 
            if ( resolutionOrder.UseStyleBefore )
                dockablePaneRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
            
            if ( resolutionOrder.UseControlInfo )
            {
                if ( paneSettings != null && paneSettings.HasAppearance )
                    paneSettings.Appearance.MergeData( ref appearance, ref requestedProps );

                if ( parentPaneSettings != null && parentPaneSettings.HasAppearance )
                    parentPaneSettings.Appearance.MergeData( ref appearance, ref requestedProps );

                if ( ultraDockManagerPaneSettings != null && ultraDockManagerPaneSettings.HasAppearance )
                    ultraDockManagerPaneSettings.Appearance.MergeData( ref appearance, ref requestedProps );
            }
            
            if ( resolutionOrder.UseStyleAfter )
                dockablePaneRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			
			// Sliding-group text defaults to centered in both directions.
			if (!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) && 
				(requestedProps & AppearancePropFlags.TextHAlign) == AppearancePropFlags.TextHAlign)
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if (!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) && 
				(requestedProps & AppearancePropFlags.TextVAlign) == AppearancePropFlags.TextVAlign)
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// We should leave at standard if no custom style was used for the button.
			//
			if (isButton && this.pane.HasParent && this.pane.ParentGroupSettingsResolved.SlidingGroupButtonStyle == Infragistics.Win.UIElementButtonStyle.Office2007ScrollbarButton)
			{
                // Office 2007 scrollbar-style buttons get a glass gradient: GlassTop50 for a
                // horizontal sliding orientation and GlassLeft50 otherwise.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle &&
                    !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                {
                    if (this.pane.ParentGroupSettingsResolved.SlidingGroupOrientation == DefaultableOrientation.Horizontal)
						appearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
                    else
                        appearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassLeft50;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                // We need to ignore the border unless we are not hot tracked.
                //
				if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && !isHot)
				{
					// Hot buttons skip this default, leaving BorderColor requested.
					appearance.BorderColor = Office2007ColorTable.Colors.ScrollBarButtonHighlightBorderColor;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

				if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor &&
					!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				{
					// Button text defaults to ControlText for this button style.
					appearance.ForeColor = SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			// Buttons skip the shared remaining defaults, so back color and similar flags stay
			// requested for the caller. Headers get them filled.
			if (!isButton)
	            ResolveRemainingDefaults(ref appearance, ref requestedProps);
		}

		#endregion ResolveSlidingGroupAppearance

		#region AdjustAppearancePropertiesForTabOrientation
		
		/// <summary>
		/// Fills BackColor, BackColor2 and the gradient style from a color pair, ordered and
		/// oriented by where the tab sits. Each is written only if still requested and unset. If no
		/// case below applies, there is no gradient and the pair stays in top, bottom order.
		/// </summary>
		internal void AdjustAppearancePropertiesForTabOrientation( Color topColor, Color bottomColor, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			GradientStyle gradientStyle = GradientStyle.None;
			Color gradonstart = topColor;
			Color gradonend = bottomColor;

			DockedLocation location = this.pane.DockAreaPane.DockedLocation;
			// True for side captions. It picks the pinned-pane branch below.
			bool isHorizontal = this.pane.ParentGroupSettingsResolved.CaptionLocation == Location.Left
				|| this.pane.ParentGroupSettingsResolved.CaptionLocation == Location.Right;

            WindowStyle windowStyle = null != pane.Manager ? this.pane.Manager.WindowStyleResolved : WindowStyle.Default;
            // Office 2007: the orientation follows the parent group's tab location. Bottom and
            // right tabs swap the pair. Unselected tabs in the black color scheme use the 20
            // percent glass variants, and all others use plain gradients.
            if ( windowStyle == WindowStyle.Office2007)
            {
                TabManagerBase ownerTabs = pane.Manager.GetOwningTabInfo(this.pane);
                bool selected = null != ownerTabs && this.pane == ownerTabs.SelectedTabItem;
                bool isBlack = Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black;

				switch (this.pane.ParentGroupSettingsResolved.TabLocation)
				{
					case Location.Top:
                        gradientStyle = selected ? GradientStyle.Vertical :
                            isBlack ? GradientStyle.GlassTop20 : GradientStyle.Vertical;
						gradonstart = topColor;
						gradonend = bottomColor;
						break;
					case Location.Bottom:
                        gradientStyle = selected ? GradientStyle.Vertical :
                            isBlack ? GradientStyle.GlassBottom20 : GradientStyle.Vertical;
						gradonstart = bottomColor;
						gradonend = topColor;
						break;
					case Location.Left:
                        gradientStyle = selected ? GradientStyle.Horizontal :
                            isBlack ? GradientStyle.GlassLeft20 : GradientStyle.Horizontal;
						gradonstart = topColor;
						gradonend = bottomColor;
						break;
					case Location.Right:
                        gradientStyle = selected ? GradientStyle.Horizontal :
                            isBlack ? GradientStyle.GlassRight20 : GradientStyle.Horizontal;
						gradonstart = bottomColor;
						gradonend = topColor;
						break;
                }
            }

			else if (this.pane.IsUnpinned)
			{
				// Unpinned panes orient by docked location. For example, docked right gives
				// BackColor from bottomColor, BackColor2 from topColor and a horizontal gradient.
				// A location not listed leaves no gradient.
				switch (location)
				{
					case DockedLocation.DockedLeft:
						gradientStyle = GradientStyle.Horizontal;
						gradonstart = topColor;
						gradonend = bottomColor;
						break;

					case DockedLocation.DockedRight:
						gradientStyle = GradientStyle.Horizontal;
						gradonstart = bottomColor;
						gradonend = topColor;
						break;
				
					case DockedLocation.DockedTop:
						gradientStyle = GradientStyle.Vertical;
						gradonstart = bottomColor;
						gradonend = topColor;
						break;

					case DockedLocation.DockedBottom:
						gradientStyle = GradientStyle.Vertical;
						gradonstart = topColor;
						gradonend = bottomColor;
						break;

				}
			}
			else if (isHorizontal)
			{
				// Pinned panes with side captions draw horizontal gradients. A left caption swaps
				// the pair and a right caption keeps it.
				switch (this.pane.ParentGroupSettingsResolved.CaptionLocation)
				{
					case Location.Left:
						gradientStyle = GradientStyle.Horizontal;
						gradonstart = bottomColor;
						gradonend = topColor;
						break;

					case Location.Right:
						gradientStyle = GradientStyle.Horizontal;
						gradonstart = topColor;
						gradonend = bottomColor;
						break;
				}
			}
			
			// The three writes below share the chosen start color, end color and style. Properties
			// that are already set or not requested keep their current values.
			if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
				(requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
			{
				appearance.BackColor = gradonstart;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) && 
				(requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
			{
				appearance.BackColor2 = gradonend;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) && 
				(requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
			{
				appearance.BackGradientStyle = gradientStyle;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}			
		}
		#endregion // AdjustAppearancePropertiesForTabOrientation

		#region AdjustAppearancePropertiesForCaptionLocation

		internal void AdjustAppearancePropertiesForCaptionLocation(DockedLocation dockedLocation, Color topColor,
            Color bottomColor, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Starts as a vertical top-to-bottom gradient, or none under high contrast. Docked
			// captions keep this, since only the floating branch changes it.
			GradientStyle gradientStyle = Infragistics.Win.Utilities.IsHighContrast ? GradientStyle.None : GradientStyle.Vertical;
			
			Color gradonstart = topColor;
			Color gradonend = bottomColor;

			// Uses the parent group's caption location, while the docked location comes from the
			// caller.
			Location captionLocation = this.pane.ParentGroupSettingsResolved.CaptionLocation;
			bool isHorizontal = captionLocation == Location.Left
				|| captionLocation == Location.Right;

			if (dockedLocation == DockedLocation.Floating)
			{
				WindowStyle windowStyle = null != pane.Manager ? this.pane.Manager.WindowStyleResolved : WindowStyle.Default;
				// The active state is read live from the pane here, not passed by the caller.
				bool isActive = this.pane.IsActive;

				// Floating Office 2007 captions use a 50 percent glass style facing the caption
				// side, with the Bright variant when active. Bottom and right captions swap the
				// pair. For example, an active top caption gets GlassTop50Bright from topColor to
				// bottomColor.
				if (windowStyle == WindowStyle.Office2007)
				{
					if (Infragistics.Win.Utilities.IsHighContrast)
						gradientStyle = GradientStyle.None;
					else
					{
						switch (captionLocation)
						{
							case Location.Top:
								gradientStyle = isActive ? GradientStyle.GlassTop50Bright : GradientStyle.GlassTop50;
								gradonstart = topColor;
								gradonend = bottomColor;
								break;
							case Location.Bottom:
								gradientStyle = isActive ? GradientStyle.GlassBottom50Bright : GradientStyle.GlassBottom50;
								gradonstart = bottomColor;
								gradonend = topColor;
								break;
							case Location.Left:
								gradientStyle = isActive ? GradientStyle.GlassLeft50Bright : GradientStyle.GlassLeft50;
								gradonstart = topColor;
								gradonend = bottomColor;
								break;
							case Location.Right:
								gradientStyle = isActive ? GradientStyle.GlassRight50Bright : GradientStyle.GlassRight50;
								gradonstart = bottomColor;
								gradonend = topColor;
								break;
						}
					}
				}
                else if (isHorizontal == true)
                    gradientStyle = GradientStyle.Horizontal;
                else
                    gradientStyle = GradientStyle.Vertical;
			}

			// Each property is written only if still requested and unset, and its flag is then
			// cleared.
			if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				appearance.BackColor = gradonstart;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) )
			{
				appearance.BackColor2 = gradonend;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}
			if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) )
			{
				appearance.BackGradientStyle = gradientStyle;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}	
		}
		#endregion //AdjustAppearancePropertiesForCaptionLocation

		// The GrabHandle uses its own UIRole so that it can be styled separately.
		#region ResolveCaptionGrabHandleAppearance
		internal void ResolveCaptionGrabHandleAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Same missing or disposed guard as the other resolvers.
			if (this.pane == null || this.pane.Disposed)
				return;

			PaneSettings paneSettings = this.pane.HasSettings ? this.pane.Settings : null;
			PaneSettings parentPaneSettings = this.pane.Parent != null && this.pane.Parent.HasDefaultPaneSettings ? this.pane.Parent.DefaultPaneSettings : null;
			UltraDockManager manager = this.pane.Manager;
            PaneSettings ultraDockManagerPaneSettings = manager != null && this.pane.Manager.HasDefaultPaneSettings ? this.pane.Manager.DefaultPaneSettings : null;
			// Reads the pane's own caption location, not the parent group's as the caption and tab
			// resolvers do.
			Location captionLocation = this.pane.CaptionLocation;
            bool isHorizontalCaption = captionLocation == Location.Left || captionLocation == Location.Right;

            // Side captions use the vertical grab-handle role and top or bottom captions use the
            // horizontal one.
            StyleUtils.Role grabHandleRole = isHorizontalCaption ? StyleUtils.Role.PaneCaptionGrabHandleVert : StyleUtils.Role.PaneCaptionGrabHandleHorz;
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder;

            // The role is resolved against the pane itself, and the resolution order comes back
            // with it.
            Infragistics.Win.AppStyling.UIRole captionRole = StyleUtils.GetRole( this.pane, grabHandleRole, out resolutionOrder );

            // Resolve UIRole 

            if ( resolutionOrder.UseStyleBefore )
                captionRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

            if ( resolutionOrder.UseControlInfo )
            {
                // Side captions merge the vertical grab-handle appearances and all others the
                // horizontal ones, each in pane, parent, manager order.
                if ( isHorizontalCaption )
                {
                    if ( paneSettings != null )
                    {

						if (paneSettings.HasVerticalCaptionGrabHandleAppearance)
							paneSettings.VerticalCaptionGrabHandleAppearance.MergeData(ref appearance, ref requestedProps);
                    }

                    if ( parentPaneSettings != null )
                    {
                        if ( parentPaneSettings.HasVerticalCaptionGrabHandleAppearance )
                            parentPaneSettings.VerticalCaptionGrabHandleAppearance.MergeData(ref appearance, ref requestedProps);
                    }

                    if ( ultraDockManagerPaneSettings != null )
                    {
                        if ( ultraDockManagerPaneSettings.HasVerticalCaptionGrabHandleAppearance )
                            ultraDockManagerPaneSettings.VerticalCaptionGrabHandleAppearance.MergeData(ref appearance, ref requestedProps);
                    }
                }
                else
                {
                    if ( paneSettings != null )
                    {

						if (paneSettings.HasHorizontalCaptionGrabHandleAppearance)
							paneSettings.HorizontalCaptionGrabHandleAppearance.MergeData(ref appearance, ref requestedProps);
                    }

                    if ( parentPaneSettings != null )
                    {
                        if ( parentPaneSettings.HasHorizontalCaptionGrabHandleAppearance )
                            parentPaneSettings.HorizontalCaptionGrabHandleAppearance.MergeData(ref appearance, ref requestedProps);
                    }

                    if ( ultraDockManagerPaneSettings != null )
                    {
                        if ( ultraDockManagerPaneSettings.HasHorizontalCaptionGrabHandleAppearance )
                            ultraDockManagerPaneSettings.HorizontalCaptionGrabHandleAppearance.MergeData(ref appearance, ref requestedProps);
                    }
                }
			}
				
			if ( resolutionOrder.UseStyleAfter )
				captionRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );


			// Resolve some defaults
			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor)
            {
				// These final defaults test only requestedProps, not HasPropertyBeenSet, and there
				// is no shared remaining-defaults step here. A still-requested back color becomes
				// transparent and the fore color ControlDark.
				appearance.BackColor = Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            if ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor)
            {
				appearance.ForeColor = SystemColors.ControlDark;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
		}
		#endregion ResolveCaptionGrabHandleAppearance
	}
	
	#endregion PaneSettingsResolved
}
