/*
 * Resolves the effective display settings of a DockableGroupPane by walking a fixed fallback
 * chain. The group's own GroupSettings come first, then the manager's DefaultGroupSettings, then a
 * computed default that can depend on where the group is docked and on the manager's resolved
 * window style. Some properties build on others: TabLocation mirrors CaptionLocation,
 * SlidingGroupButtonStyle looks at SlidingGroupOrientation, and ResolveTabAreaAppearance uses
 * TabLocation and TabStyle. HasGroup skips a missing or disposed group, and the manager comes from
 * an explicitly assigned value or else from the group. TabStyle and the sliding button style are
 * finally passed through StyleUtils together with the fallback values computed here.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// This represents the resolved get accessors of group display settings.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class GroupSettingsResolved
	{
		/// <summary>
		/// Last-resort values, used when neither the group, the manager defaults nor the dock
		/// location supply a setting.
		/// </summary>
		internal const UIElementButtonStyle SlidingGroupButtonStyleDefault = UIElementButtonStyle.Button3D;
		internal const Location CaptionLocationDefault = Location.Top;
		internal const DefaultableOrientation SlidingGroupOrientationDefault = DefaultableOrientation.Horizontal;
		internal const Location TabLocationDefault = Location.Bottom;

		/// <summary>
		/// Set only through the Manager setter. While it is null, the group's manager is used
		/// instead.
		/// </summary>
		private UltraDockManager manager;
		private DockableGroupPane group;

		/// <summary>
		/// Initializes resolved properties for the given pane.
		/// </summary>
		/// <param name="pane"></param>
		public GroupSettingsResolved(DockableGroupPane pane)
		{
			this.group = pane;
		}

		internal UltraDockManager Manager
		{
			get
			{
				// An explicitly assigned manager wins over the group's. Here the group is checked
				// only for null, not for being disposed.
				if (this.manager != null)
					return this.manager;

				if (this.group != null)
					return this.Group.Manager;

				return null;
			}
			set
			{
				this.manager = value;
			}
		}

		private bool HasGroup
		{
			get
			{
				// A disposed group counts as absent, so its per-group settings are ignored and
				// resolution falls through to the manager defaults.
				return this.group != null ? !this.group.Disposed : false;
			}
		}

		private bool HasManager
		{
			get
			{
				return null != this.Manager;	
			}
		}

		private DockableGroupPane Group
		{
			get
			{
				return this.group;
			}
		}

		/// <summary>
		/// Gets the resolved caption location for the associated <see cref="DockableGroupPane"/>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Location CaptionLocation
		{
			get
			{
				// Any group value other than Default beats the manager default, which in turn
				// beats the computed fallbacks below.
				if (this.HasGroup && Location.Default != this.Group.GroupSettings.CaptionLocation )
					return this.Group.GroupSettings.CaptionLocation;

				if (this.HasManager && Location.Default != this.Manager.DefaultGroupSettings.CaptionLocation )
					return this.Manager.DefaultGroupSettings.CaptionLocation;

				// With VC-style captions, panes docked on the top or bottom get their caption on
				// the left; any other dock side, or a floating pane with no dock area, falls back
				// to the top.
				if ( this.HasManager && this.Manager.IsVCStyleCaption && this.HasGroup && null != this.Group.DockAreaPane )
				{
					DockedLocation loc = this.Group.DockAreaPane.DockedLocation;

					switch (loc)
					{
						case DockedLocation.DockedTop:
						case DockedLocation.DockedBottom:
							return Location.Left;
						default:
							return Location.Top;
					}
				}

				return CaptionLocationDefault;
			}
		}

		/// <summary>
		/// Gets the resolved close button behavior for the associated <see cref="DockableGroupPane"/>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public CloseButtonBehavior CloseButtonBehavior
		{
			get
			{					
				// Same precedence as the other properties. With nothing set anywhere, the close
				// button acts on the active tab.
				if ( this.HasGroup && CloseButtonBehavior.Default != this.Group.GroupSettings.CloseButtonBehavior )
					return this.Group.GroupSettings.CloseButtonBehavior;

				if ( this.HasManager && CloseButtonBehavior.Default != this.Manager.DefaultGroupSettings.CloseButtonBehavior )
					return this.Manager.DefaultGroupSettings.CloseButtonBehavior;					
					
				return Infragistics.Win.UltraWinDock.CloseButtonBehavior.CloseActiveTab;
			}
		}

		/// <summary>
		/// Gets the resolved pin button behavior for the associated <see cref="DockableGroupPane"/>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public PinButtonBehavior PinButtonBehavior
		{
			get
			{					
				// With nothing set on the group or the manager, pinning applies to the whole tab
				// group.
				if ( this.HasGroup && PinButtonBehavior.Default != this.Group.GroupSettings.PinButtonBehavior )
					return this.Group.GroupSettings.PinButtonBehavior;

				if ( this.HasManager && PinButtonBehavior.Default != this.Manager.DefaultGroupSettings.PinButtonBehavior )
					return this.Manager.DefaultGroupSettings.PinButtonBehavior;					
					
				return Infragistics.Win.UltraWinDock.PinButtonBehavior.PinTabGroup;
			}
		}

		/// <summary>
		/// Gets the resolved button style of the buttons in the Sliding Group Header area for the associated <see cref="DockableGroupPane"/>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public UIElementButtonStyle SlidingGroupButtonStyle
		{
			get
			{
				UIElementButtonStyle style;

				// The Office2007 window style matters only when neither the group nor the manager
				// picked a style. In every other unset case, style stays Default and is replaced
				// further down.
				if ( this.HasGroup && UIElementButtonStyle.Default != this.Group.GroupSettings.SlidingGroupButtonStyle )
					style = this.Group.GroupSettings.SlidingGroupButtonStyle;
				else if ( this.HasManager && UIElementButtonStyle.Default != this.Manager.DefaultGroupSettings.SlidingGroupButtonStyle)
					style = this.Manager.DefaultGroupSettings.SlidingGroupButtonStyle;
				else if ( this.HasManager && WindowStyle.Office2007 == this.Manager.WindowStyleResolved )
					style = UIElementButtonStyle.Office2007ScrollbarButton;
				else
					style = UIElementButtonStyle.Default;

				// With both a live group and a manager, the final choice goes through StyleUtils.
				// It receives a cached-property key that depends on the resolved orientation, the
				// style found above, and Button3D as the fallback.
				if (this.HasGroup && this.HasManager)
				{
					return Infragistics.Win.UltraWinDock.StyleUtils.CalculateButtonStyle(
						this.group,
						this.group.UIRoleChildSlidingGroupHeader,
						(this.SlidingGroupOrientation == DefaultableOrientation.Vertical)
							? StyleUtils.CachedProperty.GroupPaneSlidingGroupVerticalButtonStyle
							: StyleUtils.CachedProperty.GroupPaneSlidingGroupHorizontalButtonStyle,
						style,
						SlidingGroupButtonStyleDefault );
				}

				// Without a group or manager, a Default style falls back to Button3D; an explicit
				// style is returned as is.
				return UIElementButtonStyle.Default == style ? SlidingGroupButtonStyleDefault : style;					
			}
		}

		/// <summary>
		/// Gets the resolved orientation of the Sliding Group Header area for the associated <see cref="DockableGroupPane"/>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public DefaultableOrientation SlidingGroupOrientation
		{
			get
			{
				if ( this.HasGroup && DefaultableOrientation.Default != this.Group.GroupSettings.SlidingGroupOrientation )
					return this.Group.GroupSettings.SlidingGroupOrientation;
					
				if ( this.HasManager && DefaultableOrientation.Default != this.Manager.DefaultGroupSettings.SlidingGroupOrientation )
					return this.Manager.DefaultGroupSettings.SlidingGroupOrientation;

				// Groups docked at the top or bottom lay out their sliding header horizontally,
				// and those docked left or right lay it out vertically. A floating group, or any
				// other location, falls through to Horizontal.
				if ( this.HasGroup && null != this.Group.DockAreaPane )
				{
					DockedLocation loc = this.Group.DockAreaPane.DockedLocation;

					switch (loc)
					{
						case DockedLocation.DockedTop:
						case DockedLocation.DockedBottom:
							return DefaultableOrientation.Horizontal;
						case DockedLocation.DockedLeft:
						case DockedLocation.DockedRight:
							return DefaultableOrientation.Vertical;
						default:
							break;
					}
				}

				return SlidingGroupOrientationDefault;
			}
		}

		/// <summary>
		/// Gets the resolved tab location for the associated <see cref="DockableGroupPane"/>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Location TabLocation
		{
			get
			{
				// The standard precedence comes first; the computed fallback below places the tabs
				// opposite the caption.
				if (this.HasGroup && Location.Default != this.Group.GroupSettings.TabLocation )
					return this.Group.GroupSettings.TabLocation;

				if (this.HasManager && Location.Default != this.Manager.DefaultGroupSettings.TabLocation )
					return this.Manager.DefaultGroupSettings.TabLocation;

				// Example: a VC-style caption on a group docked at the top resolves to Left, so
				// the tabs go on the Right. The plain Top caption gives Bottom tabs.
				Location loc = this.CaptionLocation;
				switch (loc)
				{
					case Location.Top:
						return Location.Bottom;
					case Location.Bottom:
						return Location.Top;
					case Location.Right:
						return Location.Left;
					case Location.Left:
						return Location.Right;
					default:
						return Location.Bottom;
				}
			}
		}

		/// <summary>
		/// Gets the resolved tab sizing for the associated <see cref="DockableGroupPane"/>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Infragistics.Win.UltraWinTabs.TabSizing TabSizing
		{
			get
			{
				if ( this.HasGroup && Infragistics.Win.UltraWinTabs.TabSizing.Default != this.Group.GroupSettings.TabSizing )
					return this.Group.GroupSettings.TabSizing;

				if ( this.HasManager && Infragistics.Win.UltraWinTabs.TabSizing.Default != this.Manager.DefaultGroupSettings.TabSizing )
					return this.Manager.DefaultGroupSettings.TabSizing;

				return Infragistics.Win.UltraWinTabs.TabSizing.Justified;
			}
		}

		internal bool IsVerticalTab
		{
			get
			{
				// Derived from the resolved TabLocation, so it also follows the caption-based
				// fallback.
				Location loc = this.TabLocation;
				return loc == Location.Left || loc == Location.Right;
			}
		}

		/// <summary>
		/// Gets the resolved tab style for the associated <see cref="DockableGroupPane"/>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Infragistics.Win.UltraWinTabs.TabStyle TabStyle
		{
			get
			{
				object val;
				// On a cache miss, the style is computed and handed to CachePropertyValue; on a
				// hit, the cached value is returned directly.
				if ( false == StyleUtils.GetCachedPropertyVal(this.group, StyleUtils.PaneCachedProperty.TabStyle, out val))
				{
					UltraDockManager manager = this.group.Manager;
					Infragistics.Win.UltraWinTabs.TabStyle style;

					if ( this.HasGroup && Infragistics.Win.UltraWinTabs.TabStyle.Default != this.Group.GroupSettings.TabStyle )
						style = this.Group.GroupSettings.TabStyle;
					else if ( null != manager && Infragistics.Win.UltraWinTabs.TabStyle.Default != manager.DefaultGroupSettings.TabStyle)
						style = manager.DefaultGroupSettings.TabStyle;
					else
						style = Infragistics.Win.UltraWinTabs.TabStyle.Default;

					// With no manager, the window style counts as Default, and the chain below
					// ends in the VisualStudio tab style.
					WindowStyle windowStyle = (null != manager) 
						? manager.WindowStyleResolved
						: WindowStyle.Default;
					// The window-style fallback maps VC6 to PropertyPage and gives
					// VisualStudio2005 and Office2007 their own tab styles. VisualStudio2008 gets
					// Flat or PropertyPage depending on ThemesActive, and any other style gets
					// VisualStudio.
					Infragistics.Win.UltraWinTabs.TabStyle vs2005TabStyle;
					if (WindowStyle.VC6 == windowStyle)
						vs2005TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.PropertyPage;
					else if (WindowStyle.VisualStudio2005 == windowStyle)
						vs2005TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio2005;
					else if (WindowStyle.Office2007 == windowStyle)
						vs2005TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.Office2007Ribbon;
					else if (WindowStyle.VisualStudio2008 == windowStyle)
					{
						if (!this.Manager.ThemesActive)
							vs2005TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.Flat;
						else
							vs2005TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.PropertyPage;
					}
					else
						vs2005TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio;

					// Passes the explicit style, the Default marker and the window-style fallback;
					// the returned object is what this getter returns.
					val = StyleUtils.CachePropertyValue(this.group, StyleUtils.PaneCachedProperty.TabStyle, StyleUtils.CustomProperty.GroupPaneTabStyle, style, Infragistics.Win.UltraWinTabs.TabStyle.Default, vs2005TabStyle);
				}

				return (Infragistics.Win.UltraWinTabs.TabStyle)val;
			}
		}

		internal void ResolveTabAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			StyleUtils.Role role;
			// The role follows the edge the tabs sit on, and a Default location is styled like
			// Top.
			switch ( this.TabLocation )
			{
				case Location.Default:
				case Location.Top:
					role = StyleUtils.Role.GroupPaneTabAreaHorzTop;
					break;
				case Location.Bottom:
					role = StyleUtils.Role.GroupPaneTabAreaHorzBottom;
					break;
				case Location.Left:
					role = StyleUtils.Role.GroupPaneTabAreaVertLeft;
					break;
				case Location.Right:
					role = StyleUtils.Role.GroupPaneTabAreaVertRight;
					break;
				default:
					role = StyleUtils.Role.GroupPaneTabAreaHorzTop;
					break;
			}

			Infragistics.Win.AppStyling.ResolutionOrderInfo order;
			// order tells which layers apply: the app-style role before the control's own
			// settings, after them, or both.
			Infragistics.Win.AppStyling.UIRole uiRole = StyleUtils.GetRole( this.Manager, role, out order );

			if ( order.UseStyleBefore )
			{
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			}

			if ( order.UseControlInfo )
			{
				// The group's tab area appearance is merged before the manager default, so the
				// group's values are offered first.
				if ( this.HasGroup && this.Group.GroupSettings.HasTabAreaAppearance )
				{
					this.Group.GroupSettings.TabAreaAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( this.HasManager && this.Manager.DefaultGroupSettings.HasTabAreaAppearance )
					this.Manager.DefaultGroupSettings.TabAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if ( order.UseStyleAfter )
			{
				uiRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			}


			// Read once here and reused by the default-filling steps below.
			WindowStyle windowStyle = this.HasManager ? this.Manager.WindowStyleResolved : 0;

			// if the backcolor is not set explicitly through the appearance then set it to 
			// the default based the visual style
			//
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) &&
				0 != (requestedProps & AppearancePropFlags.BorderColor3DBase))
			{
				// Reached only when neither BackColor nor BorderColor3DBase was set and the border
				// color was requested. Removing the flag marks the property as resolved for the
				// caller.
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				0 != (requestedProps & AppearancePropFlags.BackColor)
				)
			{
				// Starts from the system control color; the tab-style and window-style steps below
				// may replace it.
				Color backColor = SystemColors.Control;

				if (this.HasGroup)
				{
					Infragistics.Win.UltraWinTabs.TabStyle tabStyle = this.Group.GroupSettingsResolved.TabStyle;

					switch (tabStyle)
					{
						case Infragistics.Win.UltraWinTabs.TabStyle.Default:
							break;
						case Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio:
						case Infragistics.Win.UltraWinTabs.TabStyle.Flat:
							{
								// Lightens by a factor of 1 + 16/255, about 1.063, capped at 1.0.
								// For example, a brightness of 0.5 becomes about 0.531, while 0.98
								// becomes 1.0.
								float mult = 1.0f + 16.0f / 255.0f;

								float brightness = backColor.GetBrightness() * mult;
								brightness = Math.Min(brightness, 1.0f);
								backColor = Infragistics.Shared.XPItemColor.ColorFromHLS(backColor.GetHue(), brightness, backColor.GetSaturation());
								break;
							}
						default:
							break;
					}
				}

				// These window styles replace the color outright, including any lightened value
				// computed above.
				if (windowStyle == WindowStyle.VisualStudio2005)
				{
					backColor = VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientDark;
				}
				else if (windowStyle == WindowStyle.Office2007)
				{
					backColor = Office2007ColorTable.Colors.TabHeaderAreaBackColor;
				}
				else if (windowStyle == WindowStyle.VisualStudio2008)
				{
					backColor = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientLight;
				}

				appearance.BackColor = backColor;
				// Clearing the flag tells later resolution steps that BackColor is settled.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// VisualStudio2005 paints the tab area as a horizontal gradient from the dark
			// BackColor chosen above to a light BackColor2.
			if (windowStyle == WindowStyle.VisualStudio2005)
			{
				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
					0 != (requestedProps & AppearancePropFlags.BackColor2) )
				{
					appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientLight;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
					0 != (requestedProps & AppearancePropFlags.BackGradientStyle) )
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}
			else if (windowStyle == WindowStyle.VisualStudio2008)
			{
				// VisualStudio2008 reverses that gradient, running from light to dark, and also
				// sets the gradient alignment to Form.
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
					0 != (requestedProps & AppearancePropFlags.BackColor2))
				{
					appearance.BackColor2 = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
					0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) &&
					0 != (requestedProps & AppearancePropFlags.BackGradientAlignment))
				{
					appearance.BackGradientAlignment = GradientAlignment.Form;
					requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
				}
			}
		}
	}
}
