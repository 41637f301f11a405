namespace Infragistics.Win.UltraWinDock.Menus
{
	/// <summary>How the owner-drawn items of a manager's context menus are sized and drawn.</summary>
	public enum MenuStyle
	{
		StandardMenu,
		Custom,
		Office2000,
		OfficeXP,
	}
}

namespace Infragistics.Win.UltraWinDock.Menus.UltraContextMenu
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	// Written from its user, UltraMenuItem.cs: the settings its owner-drawn items read from the
	// manager of the context menu they sit in.

	/// <summary>
	/// Holds the style, image size, shortcut display and appearances of the <see cref="UltraMenuItem"/>s
	/// in its <see cref="UltraContextMenu"/>s.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraContextMenuManager : Component
	{
		/// <summary>The image size of an item when no manager gives one.</summary>
		public static readonly Size ImageSizeDefault = new Size(16, 16);

		private AppearancesCollection appearances;
		private AppearanceBase appearance;
		private AppearanceBase itemAppearance;
		private AppearanceBase selectedAppearance;
		private AppearanceBase checkedAppearance;
		private AppearanceBase defaultItemAppearance;
		private MenuStyle style = MenuStyle.OfficeXP;
		private Size imageSize = ImageSizeDefault;
		private bool showShortcuts = true;

		// Raised by DirtyMenuItemSize; a menu whose items were measured at an older value has
		// them measured again when it next pops up.
		private int sizeVersion;

		/// <summary>The named appearances items may take theirs from.</summary>
		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
					this.appearances = new AppearancesCollection();
				return this.appearances;
			}
		}

		/// <summary>The appearance of the menus, under every item's own.</summary>
		public AppearanceBase Appearance { get { return Get(ref this.appearance); } }
		public bool HasAppearance { get { return this.appearance != null; } }

		/// <summary>The appearance of every item, under the item's own.</summary>
		public AppearanceBase ItemAppearance { get { return Get(ref this.itemAppearance); } }
		public bool HasItemAppearance { get { return this.itemAppearance != null; } }

		/// <summary>The appearance of the item under the pointer.</summary>
		public AppearanceBase SelectedAppearance { get { return Get(ref this.selectedAppearance); } }
		public bool HasSelectedAppearance { get { return this.selectedAppearance != null; } }

		/// <summary>The appearance of checked items.</summary>
		public AppearanceBase CheckedAppearance { get { return Get(ref this.checkedAppearance); } }
		public bool HasCheckedAppearance { get { return this.checkedAppearance != null; } }

		/// <summary>The appearance of a menu's default item.</summary>
		public AppearanceBase DefaultItemAppearance { get { return Get(ref this.defaultItemAppearance); } }
		public bool HasDefaultItemAppearance { get { return this.defaultItemAppearance != null; } }

		[DefaultValue(MenuStyle.OfficeXP)]
		public MenuStyle Style
		{
			get { return this.style; }
			set
			{
				if (!Enum.IsDefined(typeof(MenuStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(MenuStyle));
				this.style = value;
				this.DirtyMenuItemSize();
			}
		}

		/// <summary>The size of the items' images.</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				this.imageSize = value;
				this.DirtyMenuItemSize();
			}
		}

		/// <summary>Whether items show their shortcut keys.</summary>
		[DefaultValue(true)]
		public bool ShowShortcuts
		{
			get { return this.showShortcuts; }
			set
			{
				this.showShortcuts = value;
				this.DirtyMenuItemSize();
			}
		}

		/// <summary>Whether a disabled item is highlighted under the pointer: as Office XP menus do, and no other style.</summary>
		public DefaultableBoolean HighlightDisableItemsResolved
		{
			get { return this.style == MenuStyle.OfficeXP ? DefaultableBoolean.True : DefaultableBoolean.False; }
		}

		/// <summary>Has the items of this manager's menus measured again before they next show.</summary>
		public void DirtyMenuItemSize()
		{
			this.sizeVersion++;
		}

		private static AppearanceBase Get(ref AppearanceBase field)
		{
			if (field == null)
				field = new Infragistics.Win.Appearance();
			return field;
		}

		/// <summary>A context menu whose <see cref="UltraMenuItem"/>s take their settings from its <see cref="Owner"/>.</summary>
		[ToolboxItem(false)]
		public class UltraContextMenu : ContextMenu
		{
			private UltraContextMenuManager owner;
			private int measuredVersion;

			public UltraContextMenu(UltraContextMenuManager owner)
			{
				this.owner = owner;
				this.measuredVersion = owner.sizeVersion;
			}

			/// <summary>The manager whose settings the items use.</summary>
			public UltraContextMenuManager Owner { get { return this.owner; } }

			// Owner-drawn items are measured when they are added to the menu, so items measured
			// before the manager's settings changed are put in again.
			protected override void OnPopup(EventArgs e)
			{
				if (this.measuredVersion != this.owner.sizeVersion)
				{
					this.measuredVersion = this.owner.sizeVersion;
					MenuItem[] items = new MenuItem[this.MenuItems.Count];
					this.MenuItems.CopyTo(items, 0);
					this.MenuItems.Clear();
					this.MenuItems.AddRange(items);
				}

				base.OnPopup(e);
			}
		}
	}
}
