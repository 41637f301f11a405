using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing.Design;
using Infragistics.Win.UltraWinDock.Menus.Design;
using UltraContextMenuManager = Infragistics.Win.UltraWinDock.Menus.UltraContextMenu.UltraContextMenuManager;
using UltraContextMenu = Infragistics.Win.UltraWinDock.Menus.UltraContextMenu.UltraContextMenuManager.UltraContextMenu;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDock.Menus
{
	// The menu convienience class that works with the
	// UltraContextMenuManager.

	/// <summary>
	/// Extends <see cref="MenuItem"/> to provide support for the <b>UltraContextMenuManager</b>.
	/// </summary>
    [Obsolete("This class is obsolete. Use the Infragistics.Win.IGMenuItem class instead")]
    [ComVisible(true)]    
	[ToolboxItem(false)]
	public class UltraMenuItem : MenuItem
	{
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder checkedAppearanceHolder;
		private AppearanceHolder selectedAppearanceHolder;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>
		/// Creates a new instance of an UltraMenuItem object.
		/// </summary>
		public UltraMenuItem() : base()
		{
			this.OwnerDraw = true;
		}

		/// <summary>
		/// Creates a new instance of an UltraMenuItem object with the specified property settings.
		/// </summary>
		/// <param name="mergeType">Specifies how a menu's items are merged with the parent menu's items.</param>
		/// <param name="mergeOrder">Specifies the relative position of the menu item when this item is merged with another</param>
		/// <param name="shortcut">Specifies the shortcut key for the menu item.</param>
		/// <param name="text">The text of the menu item.</param>
		/// <param name="onClick">An event that occurs when this menu item is chosen.</param>
		/// <param name="onPopup">An event that occurs before the menu is displayed.</param>
		/// <param name="onSelect">An event that occurs when this menu item is highlighted</param>
		/// <param name="items">An array of UltraMenuItem objects for the submenu.</param>
		public UltraMenuItem(MenuMerge mergeType
			, int mergeOrder
			, System.Windows.Forms.Shortcut shortcut
			, string text 
			, System.EventHandler onClick
			, System.EventHandler onPopup
			, System.EventHandler onSelect
			, MenuItem[] items) : base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items)
		{
			this.OwnerDraw = true;
		}

		/// <summary>
		/// Creates a new instance of an UltraMenuItem object with the specified text.
		/// </summary>
		/// <param name="text">The text to display for the new item</param>
		public UltraMenuItem(string text) : base(text)
		{
			this.OwnerDraw = true;
		}

		/// <summary>
		/// Creates a new instance of an UltraMenuItem object with the specified values.
		/// </summary>
		/// <param name="text">The text to display for the new item</param>
		/// <param name="onClick">An EventHandler that represents the method to run when the Select event occurs.</param>
		public UltraMenuItem(string text, System.EventHandler onClick) : base(text, onClick)
		{
			this.OwnerDraw = true;
		}

		/// <summary>
		/// Creates a new instance of an UltraMenuItem object with the specified values.
		/// </summary>
		/// <param name="text">The text to display for the new item</param>
		/// <param name="onClick">An EventHandler that represents the method to run when the Select event occurs</param>
		/// <param name="shortcut">One of the <see cref="Shortcut"/> values.</param>
		public UltraMenuItem(string text, System.EventHandler onClick, System.Windows.Forms.Shortcut shortcut) : base(text, onClick, shortcut)
		{
			this.OwnerDraw = true;
		}

		/// <summary>
		/// Creates a new instance of an UltraMenuItem object with the specified values.
		/// </summary>
		/// <param name="text">The text to display for the new item</param>
		/// <param name="items">An array of UltraMenuItem objects to that represent the submenu items of the new item.</param>
		public UltraMenuItem(string text, MenuItem[] items) : base(text, items)
		{
			this.OwnerDraw = true;
		}

		/// <summary>
		/// Creates a copy of this <see cref="MenuItem"/> and all its children.
		/// </summary>
		/// <returns>This <see cref="MenuItem"/> and all it's children will be cloned into this new <see cref="MenuItem"/>.</returns>
		public override MenuItem CloneMenu()
		{
			// The clone is created through the parameterless constructor, so it is owner-drawn
			// before CloneMenu copies the properties and children.
			UltraMenuItem menuItem = new UltraMenuItem();
			menuItem.CloneMenu(this);

			return menuItem;
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Releases the resources used by the <see cref="UltraMenuItem"/> Component.
		/// </summary>
		/// <param name="disposing">If true, the object can dispose of all its resources. Otherwise, it can only dispose of unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Implementation for owner drawing the <see cref="UltraMenuItem">MenuItem</see>. 
		/// Calculates the size of the <see cref="UltraMenuItem"/>. 
		/// </summary>
		/// <param name="e">An <see cref="MeasureItemEventArgs"/> that contains the event data.</param>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);
			// Subclasses can return false from DrawMenuItem to keep the base measurement and
			// drawing.
			if(!this.DrawMenuItem)
				return;
			MenuStyle style = this.Style;
			Size imageSize = this.GetXPItemSize( e, this.IsBottomItem(e.Index) );
			e.ItemHeight = imageSize.Height;
			e.ItemWidth = imageSize.Width;
		}

		// -------------------------------------------------------------------------
		/// <summary>
		/// Implementation for owner drawing the <see cref="UltraMenuItem">MenuItem</see>.
		/// </summary>
		/// <param name="e">An <see cref="DrawItemEventArgs"/> that contains the event data.</param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem (e);
			if(!this.DrawMenuItem)
				return;
			MenuStyle style = this.Style;
			this.DrawXPItem( e, this.IsBottomItem( e.Index  ) );
		}

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance object used to determine the display properties of the UltraMenuItem.
		/// </summary>
		[LocalizedDescription("LD_UltraMenuItem_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get 
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every access because the owning manager can
				// change when the item moves between menus; it is null when the item has no
				// manager.
				this.appearanceHolder.Collection = this.Appearances;
				return this.appearanceHolder.Appearance; 
			}
			set
			{
				// The value is stored only when it differs or nothing is held yet, so setting the
				// same appearance again does nothing.
				if ( null == this.appearanceHolder ||
				     !this.appearanceHolder.HasAppearance ||
				     value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.Appearances;
					this.appearanceHolder.Appearance = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether this object has an <see cref="Appearance"/> object associated with it.
		/// </summary>
		/// <value>
		/// Returns a boolean indicating whether this object has an
		/// Appearance object associated with it.
		/// </value>
		/// <remarks>
		/// <para class="body">
		/// Appearance objects are normally shared. For example, when the <see cref="Appearance"/> property of an <see cref="UltraContextMenu"/> control is set with an <see cref="AppearanceBase"/> object, a copy of the object is not created. Instead, the control will use the actual object. Consequently, changes made to the object affect all the controls that use it.
		/// </para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get 
			{
				if ( null != this.appearanceHolder )
					return this.appearanceHolder.HasAppearance;

				return false;
			}
		}

        /// <summary>
        /// Returns a boolean indicating whether the <b>Appearance</b> property should be serialized.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance()
		{
			if ( this.HasAppearance )
				return this.appearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Removes the <b>Appearance</b> object.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Appearance objects are normally shared. For example, when the <see cref="Appearance"/> property of an <see cref="UltraContextMenu"/> control is set with an <see cref="AppearanceBase"/> object, a copy of the object is not created. Instead, the control will use the actual object. Consequently, changes made to the object affect all the controls that use it.
		/// </para>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
				this.appearanceHolder.Reset();
		}

        /// <summary>
		/// Returns or sets the appearance object used to determine the display properties of the UltraMenuItem.
		/// </summary>
		[LocalizedDescription("LD_UltraMenuItem_P_CheckedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CheckedAppearance
		{
			get 
			{
				if ( null == this.checkedAppearanceHolder )
				{
					this.checkedAppearanceHolder = new AppearanceHolder();

					this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.checkedAppearanceHolder.Collection = this.Appearances;
				return this.checkedAppearanceHolder.Appearance; 
			}
			set
			{
				if ( null == this.checkedAppearanceHolder ||
				     !this.checkedAppearanceHolder.HasAppearance ||
				     value != this.checkedAppearanceHolder.Appearance )
				{
					if ( null == this.checkedAppearanceHolder )
					{
						this.checkedAppearanceHolder = new AppearanceHolder();
						this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.checkedAppearanceHolder.Collection = this.Appearances;
					this.checkedAppearanceHolder.Appearance = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether this object has an <see cref="CheckedAppearance"/> object associated with it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCheckedAppearance
		{
			get 
			{
				if ( null != this.checkedAppearanceHolder )
					return this.checkedAppearanceHolder.HasAppearance;

				return false;
			}
		}

        /// <summary>
        /// Returns a boolean indicating whether the <b>Appearance</b> property should be serialized.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
				return this.checkedAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Removes the <b>Appearance</b> object.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
				this.checkedAppearanceHolder.Reset();
		}

		/// <summary>
		/// Returns the collection to use to find prefixed named appearances.
		/// </summary>
		protected AppearancesCollection Appearances
		{
			get
			{
				UltraContextMenuManager contextMenuManager = this.GetUltraContextMenu();
				if ( null != contextMenuManager )
					return contextMenuManager.Appearances;

				return null;
			}
		}

		/// <summary>
		/// Returns or sets the appearance object used to determine the display properties of the UltraMenuItem.
		/// </summary>
		[LocalizedDescription("LD_UltraMenuItem_P_SelectedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedAppearance
		{
			get 
			{
				if ( null == this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder = new AppearanceHolder();

					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.selectedAppearanceHolder.Collection = this.Appearances;
				return this.selectedAppearanceHolder.Appearance; 
			}
			set
			{
				if ( null == this.selectedAppearanceHolder ||
				     !this.selectedAppearanceHolder.HasAppearance ||
				     value != this.selectedAppearanceHolder.Appearance )
				{
					if ( null == this.selectedAppearanceHolder )
					{
						this.selectedAppearanceHolder = new AppearanceHolder();
						this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.selectedAppearanceHolder.Collection = this.Appearances;
					this.selectedAppearanceHolder.Appearance = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether this object has an <see cref="SelectedAppearance"/> object associated with it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedAppearance
		{
			get 
			{
				if ( null != this.selectedAppearanceHolder )
					return this.selectedAppearanceHolder.HasAppearance;

				return false;
			}
		}

        /// <summary>
        /// Returns a boolean indicating whether the <b>Appearance</b> property should be serialized.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeSelectedAppearance()
		{
			if ( this.HasSelectedAppearance )
				return this.selectedAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Removes the <b>Appearance</b> object.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedAppearance()
		{
			if ( this.HasSelectedAppearance )
				this.selectedAppearanceHolder.Reset();
		}

		/// <summary>
		/// Applies the appearance based on this instance of the UltraMenuItem.
		/// This method is used internally by the <see cref="Infragistics.Win.UltraWinDock.Menus.UltraContextMenu.UltraContextMenuManager"/>.
		/// </summary>
		/// <param name="isSelected">Determines whether the item is selected.</param>
		/// <param name="appearance">Defines the appearnace to apply.</param>
		/// <param name="requestedProps">The properties of the appearance that should be applied.</param>
		public void ResolveAppearance( bool isSelected, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraContextMenuManager contextMenuManager = this.GetUltraContextMenu();

			// Merge order sets precedence: each MergeData call fills only the properties still
			// requested, so earlier layers win. The order is item selected, manager selected, then
			// the highlight defaults, then default-item, checked, item appearance, manager item
			// appearance and manager appearance, and finally the fallbacks at the end.
			if ( isSelected )
			{
				if ( this.HasSelectedAppearance )
					this.SelectedAppearance.MergeData( ref appearance, ref requestedProps );

				if ( null != contextMenuManager && contextMenuManager.HasSelectedAppearance)
					contextMenuManager.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

				// The selection colors are filled in before the item and manager base appearances
				// are merged, so a plain Appearance BackColor or ForeColor never overrides the
				// highlight colors while the item is selected.
				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) != 0 )
				{
					appearance.BackColor = SystemColors.Highlight;
					// Clearing the flag after filling a property tells later layers not to
					// overwrite it, in the same way MergeData marks what it has applied.
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && (requestedProps & AppearancePropFlags.ForeColor) != 0 )
				{
					appearance.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if ( this.DefaultItem )
			{
				if ( null != contextMenuManager && contextMenuManager.HasDefaultItemAppearance)
					contextMenuManager.DefaultItemAppearance.MergeData(ref appearance, ref requestedProps);

				// Bold is forced only for the default item and only when no earlier layer set
				// FontBold, so a selected or checked appearance that sets bold explicitly still
				// wins.
				if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) && (requestedProps & AppearancePropFlags.FontBold) != 0 )
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps &= ~AppearancePropFlags.FontBold;
				}
			}

			if ( this.Checked)
			{
				if ( this.HasCheckedAppearance)
					this.CheckedAppearance.MergeData(ref appearance, ref requestedProps);

				if ( null != contextMenuManager && contextMenuManager.HasCheckedAppearance)
					contextMenuManager.CheckedAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( null != contextMenuManager && contextMenuManager.HasItemAppearance )
				contextMenuManager.ItemAppearance.MergeData(ref appearance, ref requestedProps );

			if ( null != contextMenuManager && contextMenuManager.HasAppearance )
				contextMenuManager.Appearance.MergeData(ref appearance, ref requestedProps);

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && (requestedProps & AppearancePropFlags.TextHAlign) != 0 )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) && (requestedProps & AppearancePropFlags.TextVAlign) != 0 )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) && (requestedProps & AppearancePropFlags.ImageHAlign) != 0 )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) && (requestedProps & AppearancePropFlags.ImageVAlign) != 0 )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			// This fallback is reached only when nothing set ForeColor, which for a selected item
			// was already handled by HighlightText above.
			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && (requestedProps & AppearancePropFlags.ForeColor) != 0 )
			{
				appearance.ForeColor = SystemColors.MenuText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) && (requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 )
			{
				appearance.ForeColorDisabled = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}
		}

		// ==========================================================================
		/// <summary>
		/// Returns the SubObjectPropChangeHandler event handler for this <b>UltraContextMenuManager</b>.
		/// Currently supports appearance objects.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);
      
				return this.subObjectPropChangeHandler;        
			}
		}

		#endregion //Appearance

		/// <summary>
		/// Gets the menu items for this UltraMenuItem.
		/// </summary>
		[LocalizedCategory("LC_Collections")]
		[LocalizedDescription("LD_UltraMenuItem_P_System.Windows.Forms.Menu.MenuItemCollection")]
		[Editor(typeof(UltraMenuItemCollectionEditor), typeof(UITypeEditor))]
		[Browsable(true)]
		[ListBindable(false)]
		public new Menu.MenuItemCollection MenuItems
		{
			get
			{
				return base.MenuItems;
			}
		}

		// -------------------------------------------------------------------------
		// Retrieves the menu style from the ContextMenuManager. 
		// If no style is specified "MenuStyle.OfficeXP" is returned.
		//
		protected MenuStyle Style
		{
			get
			{
				UltraContextMenuManager contextMenuManager = this.GetUltraContextMenu();
				if ( null != contextMenuManager )
					return contextMenuManager.Style;

				return MenuStyle.OfficeXP;
			}
		}

		#region Arrow Area

		// --------------------------------------------------------------------
		// Returns the size of a separator item.
		//
		protected virtual Size SeparatorSize 
		{ 
			get 
			{
				MenuStyle style = this.Style;

				switch ( style )
				{
					case MenuStyle.StandardMenu:
						return new Size(2,8);

					case MenuStyle.Custom:
						return new Size(2,8);

					case MenuStyle.Office2000:
						return new Size(2,10);

					case MenuStyle.OfficeXP:
						return new Size(2,3);

					default:
						break;
				}

				return new Size(2,8);

			}
		}

		#endregion // Arrow Area

		#region IsSeparator

		// -------------------------------------------------------------------------
		// Indicator showing if this is a menu separator.
		//		
		protected bool IsSeparator
		{
			get
			{
				// An item is a separator only when its text is exactly "-", the MenuItem
				// convention that IsBottomItem also checks.
				return this.Text == "-";
			}
		}


		#endregion  // IsSeparator

		#region IsRightToLeft

		// -------------------------------------------------------------------------
		/// <summary>
		/// Indicates if the menu is in Right To Left mode.
		/// </summary>
		protected bool IsRightToLeft
		{
			get
			{
				ContextMenu ctxMenu = this.GetContextMenu();
				if ( null != ctxMenu )
					return ctxMenu.RightToLeft == RightToLeft.Yes;

				MainMenu mainMenu = this.GetMainMenu();
        
				if ( null != mainMenu )
					return mainMenu.RightToLeft == RightToLeft.Yes;        
        
				return false;
			}
		}
        
		#endregion  // IsRightToLeft

		#region DrawMenuItem

		/// <summary>
		/// Indication whether we are responsible for drawing this menu item. Controls the menu so that the separator lines are only
		/// drawn for the menu items.
		/// </summary>
		protected virtual bool DrawMenuItem
		{
			get
			{
				return true;
			}
		}

		#endregion // DrawMenuItem

		#region RequiresArrowArea

		// -------------------------------------------------------------------------
		// Check to determine if the menu item requires an arrow space.
		//
		protected bool RequiresArrowArea
		{
			get
			{
				if ( this.MenuItems.Count > 0 )
				{
					return true;
				}

				return false;
			}
		}

		#endregion  // RequiresArrowArea

		#region ArrowAreaWidth

		// --------------------------------------------------------------
		// Gets the menu arrow area width.
		//
		protected int ArrowAreaWidth
		{
			get
			{
				if(!this.RequiresArrowArea)
				{
					return 0;
				}
				return 16;
			}
		}

		#endregion // ArrowAreaWidth

		// -------------------------------------------------------------------------
		// Outside border space for all menus.
		//
		protected virtual int PreTextSpace { get { return 8; } }

        // -------------------------------------------------------------------------
		// Localized string for the shortcut of this menu item.
		// 
		// Subclass if a custom string is wanted.
		//		
		protected virtual string ShortcutString 
		{ 
			get{ return Utilities.GetLocalizedShortcutString( this.Shortcut ); }
		}

		// -------------------------------------------------------------------------
		// Show Shortcut string only if feature is enabled ( Default value ),
		// this menu item has a shortcut value, and if the manager for this menu
		// identifies that shortcuts are enabled.
		//
		protected virtual bool ShowShortcutResolved
		{
			get
			{
				UltraContextMenuManager contextMenuManager = this.GetUltraContextMenu();
				
				// A manager that turns shortcuts off overrides the per-item ShowShortcut setting.
				if ( null != contextMenuManager && !contextMenuManager.ShowShortcuts )
				{
					return false;
				}

				if ( this.ShowShortcut )
				{
					return this.Shortcut != System.Windows.Forms.Shortcut.None;
				}
				return false;
			}
		}

		/// <summary>
		/// Retrieves the manager that owns the context menu of the MenuItem.
		/// </summary>
		/// <returns>
		/// Returns the manager that owns the context menu of the MenuItem.
		/// </returns>
		protected UltraContextMenuManager GetUltraContextMenu()
		{
			// A manager is found only when the item sits in the manager's own context menu type;
			// in a main menu or a plain ContextMenu this returns null and every caller falls back
			// to defaults.
			UltraContextMenuManager.UltraContextMenu contextMenu = this.GetContextMenu() as UltraContextMenuManager.UltraContextMenu;
            
			if ( null == contextMenu )
				return null;

			return contextMenu.Owner;
		}

		// ---------------------------------------------------------------
		// Retrieves the object defining the end of the item block.
		//
		// Can subclass whenever the definition of a block changes.  i.e.
		// In Office 97 until a separator is found it is considered part
		// of the item or block.
		// ---------------------------------------------------------------
		protected bool IsBottomItem( int index )
		{
			// An item with no parent is never treated as the bottom item.
			if ( null == this.Parent )
				return false;

			// An index at or past the last item counts as the bottom of the block.
			if ( this.Parent.MenuItems.Count - 1 <= index )
			{
				return true;
			}

			MenuItem nextItem = this.Parent.MenuItems[ index + 1];

			// A block ends before a separator or a column break, so the item just before one is
			// treated as the last in its group.
			if ( nextItem.Text == "-")
			{
				return true;
			}

			if ( nextItem.BarBreak )
			{
				return true;
			}
			else if ( nextItem.Break )
			{
				return true;
			}

			return false;
		}

		

		// -------------------------------------------------------------------------
		// Retrieves the format for drawing the item text based on the direction
		// of the item context menu.
		//
		protected StringFormat GetStringFormat( bool selected )
		{
			bool rtl = this.IsRightToLeft; 
		    
			StringFormat format = new StringFormat(StringFormatFlags.FitBlackBox|StringFormatFlags.NoWrap);

			if ( rtl )
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			
			// Changes to allow & (ampersand) in menu text as
			// shortcut symbols.
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;


			AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.TextTrimming;
			// Resolving TextHAlign and TextVAlign always yields a value because ResolveAppearance
			// ends with the Left and Middle fallbacks.
			this.ResolveAppearance(selected, ref appData, ref flags);
            
			TextTrimming trimming = appData.TextTrimming;
			switch(trimming)
			{
				case TextTrimming.Character:
					format.Trimming = StringTrimming.Character;
					break;
				case TextTrimming.EllipsisCharacter:
					format.Trimming = StringTrimming.EllipsisCharacter;
					break;
				case TextTrimming.EllipsisPath:
					format.Trimming = StringTrimming.EllipsisPath;
					break;
				case TextTrimming.EllipsisWord:
					format.Trimming = StringTrimming.EllipsisWord;
					break;
				case TextTrimming.Word:
					format.Trimming = StringTrimming.Word;
					break;
			}

			HAlign halign = appData.TextHAlign;
		    
			// Alignment is mirrored in right-to-left mode so that Left still means the leading
			// edge.
			switch(halign)
			{
				// If they use left then use Near.  If we're
				// RTL, alignment needs to be flipped
				// 
				case HAlign.Left:   
					if(rtl)
						format.Alignment = StringAlignment.Far;
					else
						format.Alignment = StringAlignment.Near;
					break;
				case HAlign.Center: 
					format.Alignment = StringAlignment.Center;
					break;
				case HAlign.Right:  
					if(rtl)
						format.Alignment = StringAlignment.Near;
					else
						format.Alignment = StringAlignment.Far;
					break;
			}

			VAlign valign = appData.TextVAlign;
			switch(valign)
			{
				// Should never be default because we resolved it, but just
				// in case!  Calculation is done in MeasureString.
				// 
				default:
				case VAlign.Middle: 
					format.LineAlignment = StringAlignment.Center;
					break;
				case VAlign.Top:    
					format.LineAlignment = StringAlignment.Near;
					break;
				case VAlign.Bottom: 
					format.LineAlignment = StringAlignment.Far;
					break;
			}
		    
			return format;
		}

		#region GetImageSize

		// -------------------------------------------------------------------------
		// Retrieves the image size from the manager object.
		//
		protected Size GetImageSize()
		{
			UltraContextMenuManager contextMenuManager = this.GetUltraContextMenu();
                        
			if ( null != contextMenuManager )
				return contextMenuManager.ImageSize;

			return UltraContextMenuManager.ImageSizeDefault;
		}


		#endregion  // GetImageSize


		#region OnSubObjectPropChange

		/// <summary>
		/// Called when a sub object property on this instance has been changed.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected virtual void OnSubObjectPropChange(Infragistics.Shared.PropChangeInfo propChangeInfo)
		{
			// Only the innermost trigger matters; changes to font or appearance references affect
			// the item's size, so the manager's cached sizes are invalidated.
			PropChangeInfo tmpInfo = propChangeInfo.FindTrigger(null);

			if ( tmpInfo.PropId is AppearancePropIds )
			{
				AppearancePropIds id = (AppearancePropIds)tmpInfo.PropId;

				switch ( id )
				{
					case AppearancePropIds.FontData:
					case AppearancePropIds.Appearance:
						this.DirtyMenuItemSize();
						break;

					default:
						break;
				}

				return;
			}

			if ( tmpInfo.PropId is FontDataPropIds )							
			{
				this.DirtyMenuItemSize();
				return;
			}
		}


		#endregion // OnSubObjectPropChange

		#region NotifyPropChange

		/// <summary>
		/// Called when a property which affects the size of the menu item has been changed.
		/// </summary>
		protected virtual void NotifyPropChange()
		{
			this.DirtyMenuItemSize();
		}

		#endregion // NotifyPropChange

		#region DirtyMenuItemSize

		/// <summary>
		/// Dirties cached item sizes.
		/// </summary>
		protected virtual void DirtyMenuItemSize()
		{
			UltraContextMenuManager contextMenuManager = this.GetUltraContextMenu();
			if ( null != contextMenuManager )
			{
				contextMenuManager.DirtyMenuItemSize();
			}
		}

		#endregion // DirtyMenuItemSize

		#region Private Methods

		#region HasVisibleChildren

		// -------------------------------------------------------------------------
		//	
		private static bool HasVisibleChildren( Menu menu )
		{
			foreach ( MenuItem item in menu.MenuItems )
			{
				if ( item.Visible )
					return true;
			}

			return false;
		}


		#endregion  // HasVisibleChildren


		#region CreatePen

		// ---------------------------------------------------------------
		// Creates a pen or updates the passed in pen, avoiding system colors.
		//
		private Pen CreatePen( Pen oldPen, Color color, float width )
		{
			// An existing pen is reused by setting its color and width instead of making a new
			// one; the caller disposes the one that comes back.
			if ( null == oldPen )
				return Infragistics.Win.Utilities.CreatePen( color, width );

			oldPen.Color = Infragistics.Win.Utilities.GetNonSystemColor( color );
			oldPen.Width = width;

			return oldPen;
		}


		#endregion  // CreatePen


		#region FillRect

		// ---------------------------------------------------------------
		// Fills the rectangle with a brush that avoids system colors.
		//
		private static void FillRect( Graphics g, Rectangle rect, Color color )
		{
			Brush brush = Infragistics.Win.Utilities.CreateSolidBrush( color );
		    
			g.FillRectangle(brush, rect);
			brush.Dispose();
		}


		#endregion  // FillRect


		#region DrawDisabledImage

		// -------------------------------------------------------------------------
		// Method implementation to Draw a image that shows the disabled or 
		// inactive state for the item or button.
		//
		private void DrawDisabledImage( Graphics g, Image img, Point destination, Size imgSize)
		{
			if ( null == img || null == g ) return;

			Image image1 = img;
			Image image2 = null;
			Graphics g1 = null;

			// We need to call Dispose on the Image and Graphics objects once we well done
			// with them.
			// 
			try
			{
				if (image1.Size != imgSize)
				{
					// Images whose size differs from imgSize are first scaled into a temporary
					// bitmap, because DrawImageDisabled draws at the image's own size.
					image2 = new Bitmap(imgSize.Width, imgSize.Height, g);
					g1 = Graphics.FromImage(image2);
					g1.DrawImage(image1, 0, 0, imgSize.Width, imgSize.Height);
					image1 = image2;
				}

				ControlPaint.DrawImageDisabled(g, image1 ,
					destination.X, destination.Y, Color.Transparent);
			}
			finally
			{
				if ( null != image2 )
					image2.Dispose( );
				
				if ( null != g1 )
					g1.Dispose( );
			}
		}

		#endregion DrawDisabledImage

		#endregion  // Private Methods 

		#region GetImageAreaSize

		// ---------------------------------------------------------------
		// Method to determine the image area based on the size passed by
		// the user.
		//
		protected virtual Size GetImageAreaSize()
		{
			Size imageSize = this.GetImageSize();

			MenuStyle style = this.Style;

			switch ( style )
			{
				// For OfficeXP the image area adds 2 pixels for the thin border and 1 for the
				// check frame, so a 16x16 image gives 19x19.
				case MenuStyle.OfficeXP:
					// Reserve blank space for thin border.
					imageSize += new Size(2,2);
					// Reserver space for checked border.
					imageSize += new Size(1,1);
					break;

				case MenuStyle.Office2000:

					// For Office2000 the area adds 4 in each direction and 3 more in width, so
					// 16x16 gives 23x20.
					imageSize += new Size(2,2);
					imageSize += new Size(2,2);
					imageSize.Width += 3;
					break;
			}		

			return imageSize;
		}




		#endregion  // GetImageAreaSize


		#region DrawMenuGlyph

		// -------------------------------------------------------------------------
		protected void DrawMenuGlyph( Graphics g, Rectangle rect, MenuGlyph glyph, Color foreColor)
		{
			// This assignment has no effect; the rectangle keeps the size it was passed with.
			rect.Size = rect.Size;

			Bitmap bmp = null;
			Graphics bgr = null;
			Graphics dest = null;
			Bitmap destbmp = null;
			System.Drawing.Imaging.ImageAttributes attribs = null;

			try
			{
				bmp = new Bitmap( rect.Width, rect.Height, g);

				bgr = Graphics.FromImage(bmp);

				System.Drawing.Rectangle imgRect = new Rectangle(0,0, rect.Width, rect.Height );
				ControlPaint.DrawMenuGlyph( bgr, imgRect, glyph );

				destbmp = new Bitmap( rect.Width, rect.Height, g);
				dest = Graphics.FromImage(destbmp);
				attribs = new System.Drawing.Imaging.ImageAttributes();

				System.Drawing.Imaging.ColorMap fore = new System.Drawing.Imaging.ColorMap();
				fore.OldColor = Color.Black;
				fore.NewColor = foreColor;

				System.Drawing.Imaging.ColorMap clear = new System.Drawing.Imaging.ColorMap();
				clear.OldColor = Color.White;
				clear.NewColor = Color.Transparent;

				attribs.SetRemapTable( new System.Drawing.Imaging.ColorMap[] { fore, clear } );

				// Drawing through the remap table turns the glyph's black pixels into foreColor
				// and its white background into transparent, so the check mark or bullet takes the
				// text color over whatever is already painted.
				dest.DrawImage( bmp, imgRect , 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, attribs );

				// The glyph is drawn one pixel to the right of the given rectangle.
				rect.X += 1;
				g.DrawImageUnscaled(destbmp, rect);  


			}
			finally
			{
				if(destbmp != null )
					destbmp.Dispose();

				if (dest != null )
					dest.Dispose();

				if ( attribs != null )
					attribs.Dispose();

				if ( bmp != null )
					bmp.Dispose();

				if ( bgr != null )
					bgr.Dispose();
			}
		}

		#endregion // DrawMenuGlyph


		#region DrawXPItem

		// -------------------------------------------------------------------------
		protected void DrawXPItem(DrawItemEventArgs e, bool isBottomItem)
		{   
			Rectangle wholeItem = e.Bounds;

			bool isSeparator = this.IsSeparator;

			bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

			// Disabled items are only highlighted when the manager allows it.
			// 
			UltraContextMenuManager contextMenuManager = this.GetUltraContextMenu();
			// A disabled item loses its highlight only when the manager explicitly resolves
			// HighlightDisableItems to False; with no manager, or any other value, disabled items
			// still paint as selected.
			if ( !this.Enabled && null != contextMenuManager && contextMenuManager.HighlightDisableItemsResolved == DefaultableBoolean.False )
				isSelected = false;

			// The whole item is first cleared to the window color, then the size shrinks by one
			// pixel so that the border rectangles drawn later stay inside e.Bounds.
			FillRect(e.Graphics, wholeItem, SystemColors.Window );
			wholeItem.Size -= new Size(1,1);

			Size imageSize = this.GetImageSize();
			Size imageAreaSize = this.GetImageAreaSize();
			Rectangle bounds = e.Bounds;
			
			// always keep the icon area the same height as
			// the item that it is in cause sometimes rtl menus
			// push the top of the icon area down


			imageAreaSize.Height = bounds.Height;

			// --------------------------------------------------------------------
			//
			// Fill items image area.

			FillRect( e.Graphics, new Rectangle(wholeItem.Location, imageAreaSize), Infragistics.Shared.XPItemColor.MenuIconArea );

			wholeItem.Width -= 2;
			wholeItem.X += 1;

			Pen borderPen = null;
			
			if ( !isSeparator && isSelected )
			{
                // Always draw the hightlight from the selected item.
                if (!isBottomItem)
                {
                    // Every item except the last one in its block is measured one pixel taller,
                    // and that pixel is left out of the highlight so adjacent highlights are
                    // separated by a gap.
                    wholeItem.Height -= 1;
                }

                // --------------------------------------------------------------------
				// Highlight Item.
				//
				FillRect( e.Graphics, wholeItem, Infragistics.Shared.XPItemColor.HighlightMouseOver );
				borderPen = this.CreatePen(borderPen, Infragistics.Shared.XPItemColor.HighlightBorder, 1);
				e.Graphics.DrawRectangle(borderPen, wholeItem);
			}

			if ( isSeparator )
			{
				// The separator line starts after the icon strip plus PreTextSpace, so it spans
				// only the text area, as in the Office XP style.
				int separatorAreaWidth = this.PreTextSpace + imageAreaSize.Width;
				// Set position for highlight split the areas.
				wholeItem.X += separatorAreaWidth;
				wholeItem.Width -= separatorAreaWidth;
				// Draw separator
				wholeItem.Y += 1;
				Point path1 = wholeItem.Location;
				Point path2 = path1;
				path2.X += wholeItem.Width;
				borderPen = this.CreatePen(borderPen, Infragistics.Shared.XPItemColor.ToolSeparator, 1);
				e.Graphics.DrawLine(borderPen, path1, path2);
			}
			else	// Draw item icon space.
			{
				AppearanceData appData;
				appData = new AppearanceData();
            
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
			
				// The appearance is resolved as unselected here, so the image, font and glyph
				// color come from the non-selected layers even while the item is highlighted.
				this.ResolveAppearance(false, ref appData, ref flags);
            
				if( this.Checked )
				{
					Rectangle imageAreaRect;
					// The checked frame is the image size plus 3 pixels, which matches the XP
					// image area (image plus 2 plus 1) computed in GetImageAreaSize. For example,
					// a 16x16 image gives a 19x19 frame.
					imageAreaRect = new Rectangle( 
						(wholeItem.X + 1), 
						(wholeItem.Y + 1), 
						(imageSize.Width + 3), 
						(imageSize.Height + 3) );
					
					if(isSelected)
					{
						FillRect(e.Graphics, imageAreaRect, Infragistics.Shared.XPItemColor.HighlightMouseDown);
					}

					// Always draw the item image area.
					borderPen = this.CreatePen(borderPen, Infragistics.Shared.XPItemColor.HighlightBorder, 1);
					e.Graphics.DrawRectangle(borderPen, imageAreaRect);
				}

				wholeItem.Inflate(-1,-1);

				Image image = appData.Image as Image;
            
				// Draw the item's image
				// 
				if ( null != image )
				{
					// We need to call Dispose on the Image and Graphics objects once we well done
					// with them.
					// 
					
						Image img = image;
						Image clonedImg = null; 

					try
					{
						// Bitmaps are cloned before MakeTransparent so the shared appearance image
						// is not altered; the clone is disposed in the finally block.
						if ( img is Bitmap )
						{
							Image clonedImage = img.Clone( ) as Image;
							clonedImg = clonedImage;
							img = clonedImage;

							((Bitmap)clonedImg).MakeTransparent( );
						}

						if(isSelected)
						{
							// A selected item shows a shadow effect: a disabled-style copy of the
							// image offset to (+3,+3), then the real image at (+1,+1), so the icon
							// appears lifted compared with the normal (+2,+2) position.
							this.DrawDisabledImage(e.Graphics, img, 
								new Point((wholeItem.X + 3), (wholeItem.Y + 3 )), imageSize);
							e.Graphics.DrawImage( img, 
								(wholeItem.X + 1 ), 
								(wholeItem.Y + 1 ), 
								imageSize.Width , 
								imageSize.Height );
						}
						else if( this.Enabled )
						{
							e.Graphics.DrawImage( img, 
								(wholeItem.X + 2), (wholeItem.Y + 2), 
								imageSize.Width , 
								imageSize.Height  );
						}
						else
						{
							this.DrawDisabledImage(e.Graphics, img, 
								new Point ((wholeItem.X + 2), (wholeItem.Y + 2 )), imageSize );
						}
					}
					finally
					{
						if ( null != clonedImg )
							clonedImg.Dispose( );
					}
				}
				else if( this.Checked )
				{
					// The checked glyph is drawn only when there is no image; a checked item that
					// has an image shows only the frame drawn above.
					MenuGlyph menuGlyph = this.RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark;

					this.DrawMenuGlyph(e.Graphics, 
						new Rectangle((wholeItem.X + 2), (wholeItem.Y + 2), imageSize.Width , imageSize.Height ), 
						menuGlyph , appData.GetForeColor( this.Enabled ) );
				}
            
				StringFormat format = this.GetStringFormat( isSelected );

				Font font = SystemInformation.MenuFont;
            
				Font fontFromAppearance = appData.CreateFont(font);
            
				if(fontFromAppearance != null)
					font = fontFromAppearance;
				
				// The text area begins after the icon strip and ends before the submenu arrow
				// area.
				wholeItem.Width -= imageAreaSize.Width;
				wholeItem.X += imageAreaSize.Width;
				wholeItem.Width -= this.ArrowAreaWidth;

				Color textColor;
				// Text color comes from the system colors here, not from the resolved ForeColor.
				if(!this.Enabled)
					textColor = SystemColors.GrayText;
				else
					textColor = SystemColors.WindowText;
				
				SolidBrush textBrush = Infragistics.Win.Utilities.CreateSolidBrush(textColor);
            
				//Draw the Text
				bool showShortcut = this.ShowShortcutResolved;

				// The alignment from GetStringFormat is overwritten here. The text goes to the
				// leading side, and in right-to-left mode with a shortcut it is set to Far, with
				// the direction flag deciding which physical side that is.
				if ( showShortcut && this.IsRightToLeft )
					format.Alignment = StringAlignment.Far;
				else
					format.Alignment = StringAlignment.Near;

				// The DrawUtility class uses GDI+ and the graphics object's quality
				// settings to get accurate measurement of the string.
				//
				DrawUtility.DrawString( e.Graphics, Text, font, textBrush, wholeItem, format );

				if ( showShortcut )
				{
					string shortcutString = this.ShortcutString;

					// The shortcut is drawn into the same rectangle as the text with the opposite
					// alignment, so the two sit at opposite ends of the row.
					if ( this.IsRightToLeft )
						format.Alignment = StringAlignment.Near;
					else
						format.Alignment = StringAlignment.Far;

					DrawUtility.DrawString( e.Graphics, shortcutString, font, textBrush, wholeItem, format );
				}

				if(fontFromAppearance != null)
					fontFromAppearance.Dispose();

				textBrush.Dispose();
				format.Dispose();
			}

			if ( null != borderPen )
				borderPen.Dispose();
			
		}


		#endregion  // DrawXPItem


		#region GetXPItemSize

	

		// -------------------------------------------------------------------------
		//
		//
		protected Size GetXPItemSize( MeasureItemEventArgs e, bool isBottomItem )
		{
			// Separators skip text measurement altogether and use the fixed size for the current
			// style, for example 2x3 for OfficeXP.
			if ( this.IsSeparator )
				return this.SeparatorSize;

			// Show shortcut only if feature is enabled ( Default value ),
			// this menu item has a shortcut value, and if the top menue indicates
			// that shortcuts are showing.
			// Otherwise size only to the text.
			//
			Size outVal = new Size(0,0);
		    
			// Get a reference to the graphics object so we can get the size of the
			// text and the image that must be displayed.
			//
			Graphics graphics = e.Graphics;

			Size imageSize = this.GetImageAreaSize();

			Font font = SystemInformation.MenuFont;

			AppearanceData appData;
			appData = new AppearanceData();
            
			// Only the font is resolved because measurement depends only on it.
			AppearancePropFlags flags = AppearancePropFlags.FontData;

			this.ResolveAppearance(false, ref appData, ref flags);

			Font fontFromAppearance = appData.CreateFont(font);
            
			if(fontFromAppearance != null)
				font = fontFromAppearance;

			// Create a format for measuring the string.  Centers vertically for
			// menus.
			//
			StringFormat format = this.GetStringFormat( false );

			Size sizeOfString = Size.Ceiling( DrawUtility.MeasureString( graphics, this.Text, font, new PointF(0,0), format ) );
		    
			// Set up the shortcut and caluclate its size.
			//
			if ( this.ShowShortcutResolved )
			{
				string shortcutString = this.ShortcutString;
				Size shortcutStringSize = Size.Ceiling( DrawUtility.MeasureString( graphics, shortcutString, font, new PointF(0,0), format ) );
				// Add it to the text size.  Leave some space.
				sizeOfString.Width += shortcutStringSize.Width + 3;
				sizeOfString.Height = Math.Max( sizeOfString.Height, shortcutStringSize.Height );
			}

			// Width is the image area plus PreTextSpace (8) plus text plus the arrow area (16 when
			// the item has children). For example, a 19 pixel image area, 60 pixel text and no
			// children give 87, which becomes 91 after the +2 and +2 below.
			int width = imageSize.Width + this.PreTextSpace +
				sizeOfString.Width + this.ArrowAreaWidth;
		    
			// Mentione use of MAX instead of ADD when adding height values to get
			// text and image height into e.ItemHeight.
			int height = Math.Max(imageSize.Height, sizeOfString.Height);

			outVal = new Size(width, height);
			outVal += new Size(2,2);
			// Add 2 to size of string for separator after item expansion.
			outVal.Width += 2;

			// The extra pixel for items that are not at the bottom is the gap DrawXPItem leaves
			// under the highlight.
			if ( !isBottomItem )
				outVal.Height += 1;

			if ( null != format )
				format.Dispose();

			if ( null != fontFromAppearance )
				fontFromAppearance.Dispose();

			return outVal;
		}


		#endregion  // GetXPItemSize

	}
}
