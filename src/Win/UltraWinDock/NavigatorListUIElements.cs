/*
 * Lays out and draws the navigator's list of items. NavigatorListUIElement creates one column
 * element per needed column. Each NavigatorListColumnUIElement stacks item buttons, adding a
 * scroll-up button before the first visible item or a scroll-down button after the last visible
 * item when the list can scroll. NavigatorListMetrics supplies the sizes, counts and scroll-button
 * rules they all read. Every element reaches the NavigatorList through Control, so the list's
 * FirstVisibleItemIndex, SelectedIndex and MaxItemsPerColumnResolved drive the layout. Item and
 * scroll buttons act back on the list by selecting, activating or scrolling it.
 */
using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinDock
{
	#region NavigatorListColumnUIElement


	/// <summary>
	/// One vertical column of item buttons; the range of list items it shows is derived from its
	/// column index and the list's first visible item.
	/// </summary>
	internal class NavigatorListColumnUIElement : UIElement
	{
		#region Infragistics Source Cleanup (Region)

		#region Fields

		/// <summary>
		/// Zero-based column position; only column 0 can hold the scroll-up button, which shifts
		/// the item ranges of all later columns by one.
		/// </summary>
		private readonly int index;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="NavigatorListColumnUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent</param>
		/// <param name="index">The column index</param>
		public NavigatorListColumnUIElement( NavigatorListUIElement parent, int index )
			: base( parent )
		{
			this.index = index;
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		/// Initializes the specified appearance data.
		/// </summary>
		/// <param name="appearanceData">The appearance data to initialize.</param>
		/// <param name="requestedProps">The requested properties.</param>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			// The column has a transparent back color and no image, so the list element's
			// background shows through; clearing the flags keeps the base call from resolving them
			// again.
			appearanceData.BackColor = Color.Transparent;
			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.Image );
			base.InitAppearance( ref appearanceData, ref requestedProps );
		}

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so InitializeNavigatorListItem can reuse their item
			// elements; dropping the collection makes this pass rebuild ChildElements from
			// scratch.
			ArrayList oldChildElements = new ArrayList( this.ChildElements );
			this.childElementsCollection = null;

			Point itemOrigin = this.FirstItemLocation;
			Size itemSize = this.NavigatorList.Metrics.ItemSize;
			int deltaY = itemSize.Height + this.NavigatorList.Metrics.InterItemSpacing;
			int firstItem = this.FirstItemIndex;
			int lastItem = this.NavigatorList.LastVisibleItemIndex;
			int itemsInColumn = this.NavigatorList.MaxItemsPerColumnResolved;

			bool hasUp = this.HasScrollUpButton;
			// The down button is only added when the column has at least two slots, so a one-slot
			// column still shows an item.
			bool hasDown = this.HasScrollDownButton && itemsInColumn > 1;

			// Each scroll button takes one item slot, e.g. 10 slots per column with both buttons
			// leaves 8 items.
			if ( hasUp )
				itemsInColumn--;

			if ( hasDown )
				itemsInColumn--;

			ValueListItemsCollection valueListItems = this.NavigatorList.Items.ValueListItems;
			ArrayList intermediateElements = new ArrayList( 2 );
			// Stops at the end of the list or when the column's remaining slots are used up,
			// whichever comes first.
			int lastVisibleIndex = Math.Min( valueListItems.Count, firstItem + itemsInColumn );

			for ( int i = firstItem; i < lastVisibleIndex; i++ )
			{
				// The up button goes in the slot just above the first visible item, which only
				// column 0 starts at.
				if ( hasUp && i == this.NavigatorList.FirstVisibleItemIndex )
					intermediateElements.Add( this.NavigatorList.GetCachedScrollButton( this, true ) );

				intermediateElements.Add( this.InitializeNavigatorListItem( oldChildElements, i, valueListItems[ i ] ) );

				// The down button goes in the slot right below the list's last visible item.
				if ( hasDown && i == lastItem )
					intermediateElements.Add( this.NavigatorList.GetCachedScrollButton( this, false ) );

				// Each element takes the next slot, stepping down by item height plus spacing:
				// with height 20 and spacing 2 the tops fall at y, y+22, y+44.
				foreach ( UIElement element in intermediateElements )
				{
					element.Rect = new Rectangle( itemOrigin, itemSize );
					itemOrigin.Offset( 0, deltaY );
					this.ChildElements.Add( element );
				}

				intermediateElements.Clear();
			}
		}

		#endregion Methods

		#region Properties

		internal int FirstItemIndex
		{
			get
			{
				int itemsInColumn = this.NavigatorList.MaxItemsPerColumnResolved;
				// Each column starts one full column further on. When the up button is present,
				// columns after the first start one item earlier because column 0 lost a slot.
				// With first visible 5 and 10 per column, column 1 starts at 15-1 = 14.
				int itemIndex = this.NavigatorList.FirstVisibleItemIndex + ( itemsInColumn * this.index );

				if ( this.index > 0 && itemsInColumn > 1 && this.NavigatorList.Metrics.ScrollButtonUpRequired )
					itemIndex--;

				return itemIndex;
			}
		}

		internal bool HasScrollDownButton
		{
			get
			{
				// Only the last column can carry the down button, and only when the metrics say
				// one is required.
				if ( !this.IsLastColumn || !this.NavigatorList.Metrics.ScrollButtonDownRequired )
					return false;

                // A column holding a single item gets no down button, so that item is not
                // displaced.
                if ( this.ItemCount == 1 )
                    return false;

                return true;
			}
		}

		internal bool HasScrollUpButton
		{
			get
			{
				if ( this.Index != 0 || !this.NavigatorList.Metrics.ScrollButtonUpRequired )
					return false;
                
                // A column holding a single item loses the up button, unless one has already been
                // positioned in it.
                if ( this.ItemCount == 1 && this.GetDescendant(typeof(NavigatorListScrollButtonUIElement)) == null)
                    return false;
                
                return true;
			}
		}

		internal int Index
		{
			get { return this.index; }
		}

		internal int ItemCount
		{
			get
			{
				// Counts only item buttons and not scroll buttons; VerifyChildElements first
				// brings the layout up to date.
				this.VerifyChildElements();

				int itemCount = 0;

				for ( int i = 0; i < this.ChildElements.Count; i++ )
				{
					if ( this.ChildElements[ i ] is NavigatorListItemUIElement )
						itemCount++;
				}

				return itemCount;
			}
		}

		internal bool IsFirstColumn
		{
			get { return object.ReferenceEquals( this, this.NavigatorList.UIElement.FirstColumn ); }
		}

		internal bool IsLastColumn
		{
			get { return object.ReferenceEquals( this, this.NavigatorList.UIElement.LastColumn ); }
		}

		/// <summary>
		/// Index of the last item this column holds. With 25 items, 10 per column and first visible
		/// 0, the last column (index 2) starts at 20 and has no down button, so it holds 25-20 = 5
		/// items and ends at 24. Column 0 scrolled to 5 with an up button holds 10-1 = 9 items,
		/// ending at 13.
		/// </summary>
		private int LastItemIndex
		{
			get
			{
				int itemsInColumn = this.IsLastColumn && !this.HasScrollDownButton
					? this.NavigatorList.ItemCount - this.FirstItemIndex
					: this.NavigatorList.Metrics.NumItemsInFirstColumn;

				if ( this.HasScrollUpButton || this.HasScrollDownButton )
					itemsInColumn--;

				return this.FirstItemIndex + ( itemsInColumn - 1 );
			}
		}

		#endregion Properties
		#endregion Infragistics Source Cleanup (Region)

		/// <summary>
		/// The first column also claims indexes before its range and the last column claims indexes
		/// after it, so an index that is out of view still maps to an edge column.
		/// </summary>
		internal bool ContainsItem( int itemIndex )
		{
			if ( itemIndex < this.FirstItemIndex && this.IsFirstColumn )
				return true;

			if ( this.LastItemIndex < itemIndex && this.IsLastColumn )
				return true;

			return this.FirstItemIndex <= itemIndex && itemIndex <= this.LastItemIndex;
		}

		/// <summary>
		/// Maps a row position to the list index of the item in that row, as used when moving to an
		/// adjacent column.
		/// </summary>
		internal int GetIndexOfItemAtVisibleIndex( int visibleIndex )
		{
			this.VerifyChildElements();

			for ( int i = 0; i < this.ChildElements.Count; i++ )
			{
				NavigatorListItemUIElement itemElement = this.ChildElements[ i ] as NavigatorListItemUIElement;

				if ( itemElement != null )
				{
					bool matchesVisibleIndex = itemElement.VisibleIndex == visibleIndex;
					// Fallbacks for rows with no matching item: row 0 (a scroll button) maps to
					// the item in row 1, a negative row maps to row 0, and row 1 maps to the
					// column's only item when it has one.
					bool upperDead = visibleIndex == 0 && itemElement.VisibleIndex == 1
						|| visibleIndex < 0 && itemElement.VisibleIndex == 0
						|| visibleIndex == 1 && this.ItemCount == 1;

					if ( matchesVisibleIndex || upperDead )
						return itemElement.Index;
				}
			}
			// Rows below the column's last item land on its last item.
			return this.LastItemIndex;
		}

		internal int GetVisibleIndexFromListIndex( int listIndex )
		{
			// Row of an item within this column: in column 1 starting at 14, item 16 is row 2. In
			// column 0 with the up button, first item 5 is row 1 because the button occupies row
			// 0.
			int visibleIndex = listIndex - this.FirstItemIndex;

			if ( this.HasScrollUpButton )
				visibleIndex++;

			return visibleIndex;
		}

		/// <summary>
		/// Builds or refreshes the button for one list item, reusing a matching element from the
		/// previous layout when ExtractExistingElement finds one.
		/// </summary>
		private NavigatorListItemUIElement InitializeNavigatorListItem( ArrayList oldElements, int index, ValueListItem valueListItem )
		{
			NavigatorListItemUIElement listElement =
				UIElement.ExtractExistingElement( oldElements, typeof( NavigatorListItemUIElement ), true, index )
				as NavigatorListItemUIElement;

			if ( listElement == null )
				listElement = new NavigatorListItemUIElement( this, index );
			else
				listElement.Index = index;

			// The item shows as checked only when it is the list's selected item.
			listElement.IsChecked = listElement.Index == this.NavigatorList.SelectedIndex;
			listElement.ImageAndTextElement.Text = valueListItem.DisplayText;
			// A Default vertical alignment is turned into Middle so the text centers in the item's
			// height.
			listElement.ImageAndTextElement.TextVAlign = valueListItem.Appearance.TextVAlign == VAlign.Default ? VAlign.Middle : valueListItem.Appearance.TextVAlign;
			listElement.ImageAndTextElement.TextHAlign = valueListItem.Appearance.TextHAlign;

			AppearanceData appearanceData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.Image;
			// Only the image is requested here; the hot-track state is passed so the resolved
			// image can follow the mouse-over state.
			this.NavigatorList.ResolveItemAppearance( ref appearanceData, ref flags, index, listElement.IsHotTracked );

			Image itemImage = appearanceData.Image as Image;
			listElement.ImageAndTextElement.Image = itemImage;
			listElement.ImageAndTextElement.ImageElement.ColorMaps = this.NavigatorList.NavigatorForm.DockManager.GetImageColorMapTable(appearanceData.Image);
			listElement.ImageAndTextElement.ImagePadding = new Size( 1, 1 );

			return listElement;
		}

		private Point FirstItemLocation
		{
			get
			{
				// Items start inside the column's borders, offset by the horizontal and vertical
				// item padding (4 and 2 by default).
				Rectangle bordersRect = this.RectInsideBorders;
				Point point = bordersRect.Location;
				point.Offset(this.NavigatorList.Metrics.HorizontalItemPadding, this.NavigatorList.Metrics.VerticalItemPadding);
				return point;
			}
		}

		private NavigatorList NavigatorList
		{
			get { return this.Control as NavigatorList; }
		}
	}

	#endregion NavigatorListColumnUIElement

	#region NavigatorListItemUIElement

	/// <summary>
	/// A button for one list item. Clicking it selects and activates that item, and its appearance
	/// comes from the list for its index and hot-track state.
	/// </summary>
	internal class NavigatorListItemUIElement : ImageAndTextButtonExUIElement
	{
		#region Infragistics Source Cleanup (Region)


		#region Fields

		private int index;

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="NavigatorListItemUIElement"/>.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="index"></param>
		public NavigatorListItemUIElement( NavigatorListColumnUIElement parent, int index )
			: base( parent )
		{
			this.index = index;
			this.PrimaryContext = index;
		}

		#endregion Constructor

		#region Methods


		#region ButtonClick
		protected override bool ButtonClick( )
		{
			// Sets the selection before activating, so ActivateSelectedItem acts on this item.
			this.NavigatorList.SelectedIndex = this.Index;
			this.NavigatorList.ActivateSelectedItem();
			return false;
		}

		#endregion // ButtonClick

		#endregion Methods

		#region Properties

		public override UIElementButtonStyle ButtonStyle
		{
			get { return this.NavigatorList.NavigatorForm.ButtonStyleItem; }
		}

		protected override Color DefaultBackColor
		{
			get { return Color.Transparent; }
		}

		#endregion Properties
		#endregion Infragistics Source Cleanup (Region)

		#region Methods


		#region DrawBackColor

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

			// The extra themed highlight is only drawn in the VisualStudio2008Vista navigator
			// style; other styles keep the base background.
			if ( this.NavigatorList.NavigatorForm.DockManager.NavigatorSettings.NavigatorStyleResolved != NavigatorStyle.VisualStudio2008Vista )
				return;

			Rectangle rect = this.Rect;
			// The selected item gets a stronger overlay (50% opacity) than a merely hot-tracked
			// one (20%).
			if ( this.Index == this.NavigatorList.SelectedIndex )
				this.DrawThemedHotTrackedButton( ref drawParams, rect, 0.5f );

			else if ( this.IsHotTracked )
				this.DrawThemedHotTrackedButton( ref drawParams, rect, 0.2f );
		}

		#endregion // DrawBackColor

		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			this.NavigatorList.ResolveItemAppearance( ref appearanceData, ref requestedProps, this.Index, this.IsHotTracked );
			base.InitAppearance( ref appearanceData, ref requestedProps );
		}

		#endregion // InitAppearance

		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraDockManager dm = this.NavigatorList.NavigatorForm.DockManager;
				return dm == null
					? null
					: StyleUtils.GetRole( dm, StyleUtils.Role.NavigatorItem );
			}
		}

		#endregion // UIRole


		#region ***** Helper Methods *****


		#region DrawThemedHotTrackedButton

		/// <summary>
		/// Renders a themed mouse-over push button at reduced opacity. The button is drawn into an
		/// off-screen 32-bit ARGB bitmap, which is then composited with a scaled alpha.
		/// </summary>
		private void DrawThemedHotTrackedButton( ref UIElementDrawParams drawParams, Rectangle rect, float opacity )
		{
			// Never give DrawPushButton the actual Graphics object. Actually stream the output
			// for a bitmap so we can use its alpha capabilities.
			using ( Bitmap weatherImage = new Bitmap( rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) )
			{
				using ( Graphics cachedGraphics = Graphics.FromImage( weatherImage ) )
				{
					// Shifts drawing so the element's top-left corner lands at the bitmap's
					// origin, letting DrawPushButton use the element's own rectangle.
					cachedGraphics.TranslateTransform( -rect.X, -rect.Y );
					using ( DrawCache drawCache = new DrawCache( cachedGraphics, this, AlphaBlendMode.Optimized, false ) )
					{
						UIElementDrawParams drawParams2 = new UIElementDrawParams( this, drawCache, rect, ref drawParams.AppearanceData, false, true, false );
						XPThemes.Button.DrawPushButton( ref drawParams2, rect, rect, UIElementButtonState.MouseOver, false );
					}
				}

				System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();

				System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
				// Matrix33 scales the alpha channel, so 0.5 draws every pixel at half its opacity.
				cm.Matrix33 = opacity;
				ia.SetColorMatrix(cm);
				drawParams.Graphics.DrawImage(weatherImage, rect, 0, 0, rect.Width, rect.Height,
					GraphicsUnit.Pixel, ia);
			}
		}

		#endregion // DrawThemedHotTrackedButton

		#endregion // ***** Helper Methods *****

		#endregion // Methods

		#region Properties

		internal NavigatorListColumnUIElement Column
		{
			get { return this.GetAncestor( typeof( NavigatorListColumnUIElement ) ) as NavigatorListColumnUIElement; }
		}

		internal int Index
		{
			get { return this.index; }
			set { this.index = value; }
		}

		private NavigatorList NavigatorList
		{
			get { return this.Control as NavigatorList; }
		}

		/// <summary>
		/// Same row computation as the column's GetVisibleIndexFromListIndex, made from this item's
		/// own index.
		/// </summary>
		internal int VisibleIndex
		{
			get
			{
				int visibleIndex = this.Index - this.Column.FirstItemIndex;

				if ( this.Column.HasScrollUpButton )
					visibleIndex++;

				return visibleIndex;
			}
		}

		#endregion // Properties
	}

	#endregion NavigatorListItemUIElement

	#region NavigatorListMetrics

	/// <summary>
	/// Holds the sizes and spacing used for layout, and derives column size, visible-item capacity
	/// and which scroll buttons are needed from the list's current state.
	/// </summary>
	internal class NavigatorListMetrics
	{
		#region Infragistics Source Cleanup (Region)

		#region Fields

		private readonly NavigatorList navigatorList;
		private int horizontalItemPadding = 4;
		private int innerItemPadding = 4;
		private int interColumnSpacing = 8;
		private int interItemSpacing = 2;
		private bool isItemSizeDirty = true;
		/// <summary>
		/// Only the height of this size is ever recomputed (from the font); the width stays 161.
		/// </summary>
		private Size itemSize = new System.Drawing.Size( 161, 20 );
		private Size outerColumnPadding = new Size( 2, 2 );
		private int verticalItemPadding = 2;

		#endregion Fields

		#region Constructor

		public NavigatorListMetrics( NavigatorList navigatorList )
		{
			this.navigatorList = navigatorList;
		}

		#endregion Constructor

		#region Properties

		internal Size ColumnSize
		{
			get
			{
				// Column height is 2*vertical padding plus n padded items, minus the spacing after
				// the last item. With item height 20, spacing 2 and 10 items: 4 + 220 - 2 = 222.
				int sumHeights = this.PaddedItemHeight * this.NumItemsInFirstColumn - this.InterItemSpacing;
				int height = this.VerticalItemPadding * 2 + sumHeights;
				return new Size( this.PreferredColumnWidth, height );
			}
		}

		internal int HorizontalItemPadding
		{
			get { return this.horizontalItemPadding; }
		}

		internal int InterColumnSpacing
		{
			get { return this.interColumnSpacing; }
		}

		internal int InterItemSpacing
		{
			get { return this.interItemSpacing; }
		}

		internal Size ItemSize
		{
			get
			{
				// Remeasures only when marked dirty and the list has items; with no items the
				// defaults are returned and the cache stays dirty.
				if ( this.isItemSizeDirty && this.navigatorList.ItemCount > 0 )
				{
					AppearanceData appearanceData = new AppearanceData( );
					AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
					// The font is resolved from item 0's appearance, so every item is sized by
					// that font.
					this.navigatorList.ResolveItemAppearance( ref appearanceData, ref requestedProps, 0 );

					Font fontForMeasure = appearanceData.CreateFont( this.navigatorList.Font );
					bool fontCreated = fontForMeasure != null;

					if ( !fontCreated )
						fontForMeasure = this.navigatorList.Font;

					// Height is the font height plus padding above and below, e.g. 13 + 4*2 = 21.
					int height = fontForMeasure.Height + this.innerItemPadding * 2;
					this.itemSize = new Size( this.itemSize.Width, height );

					// Only a font created here is disposed; the control's own font is left alone.
					if ( fontCreated )
						fontForMeasure.Dispose( );

					this.isItemSizeDirty = false;
				}

				return this.itemSize;
			}
		}

		internal int MaxVisibleItems
		{
			// Total slots across all columns before scroll buttons take any, e.g. 2 columns of 10
			// gives 20.
			get { return this.navigatorList.MaxColumnsResolved * this.navigatorList.MaxItemsPerColumnResolved; }
		}

		/// <summary>
		/// Slots left for items after each required scroll button takes one.
		/// </summary>
		internal int MaxVisibleItemsResolved
		{
			get
			{
				int maxItems = this.MaxVisibleItems;

				if ( this.ScrollButtonUpRequired )
					maxItems--;

				if ( this.ScrollButtonDownRequired )
					maxItems--;

				return maxItems;
			}
		}

		/// <summary>
		/// The first column holds the smaller of the item count and the per-column limit.
		/// </summary>
		internal int NumItemsInFirstColumn
		{
			get
			{
				return this.navigatorList.ItemCount < this.navigatorList.MaxItemsPerColumnResolved
					? this.navigatorList.ItemCount
					: this.navigatorList.MaxItemsPerColumnResolved;
			}
		}

		internal Size OuterColumnPadding
		{
			get { return this.outerColumnPadding; }
		}

		internal int PaddedColumnWidth
		{
			get
			{
				Size columnSize = this.ColumnSize;
				return columnSize.Width + this.InterColumnSpacing;
			}
		}

		internal int PaddedItemHeight
		{
			get
			{
				Size itemSize = this.ItemSize;
				return itemSize.Height + this.InterItemSpacing;
			}
		}

		internal int PreferredColumnWidth
		{
			get { return 170; }
		}

		internal bool ScrollButtonDownRequired
		{
			get
			{
				// Example: 30 items in 20 slots scrolled to 5: the up button leaves 19 slots and
				// 30-19 = 11 items cannot show. Since 5 < 11, a down button is needed. Scrolled to
				// 11, items 11..29 fit and no down button is needed.
				if ( !this.ScrollButtonsRequired )
					return false;

				int numVisibleItems = this.MaxVisibleItems;

				if ( this.ScrollButtonUpRequired )
					numVisibleItems--;

				int numLowerInvisibleItems = this.navigatorList.ItemCount - numVisibleItems;

				return this.navigatorList.FirstVisibleItemIndex < numLowerInvisibleItems;
			}
		}

		internal bool ScrollButtonsRequired
		{
			get
			{
				// Buttons are needed when items outnumber the slots, or when the list is already
				// scrolled past its first item.
				return this.navigatorList.ItemCount > this.MaxVisibleItems
					? true
					: 0 < this.navigatorList.FirstVisibleItemIndex;
			}
		}

		internal bool ScrollButtonUpRequired
		{
			get { return this.navigatorList.FirstVisibleItemIndex > 0; }
		}

		internal int VerticalItemPadding
		{
			get { return this.verticalItemPadding; }
		}

		#endregion Properties
		#endregion Infragistics Source Cleanup (Region)

		#region Methods

		/// <summary>
		/// Forces ItemSize to remeasure on its next read.
		/// </summary>
		internal void DirtyItemSizeCache( )
		{
			this.isItemSizeDirty = true;
		}

		#region GetNumColumns

		/// <summary>
		/// Column count is the ceiling of items per column, e.g. 25 items at 10 per column gives 2
		/// remainder 5, so 3 columns. When constrained it is capped by MaxColumnsResolved,
		/// otherwise by MaxColumns. Returns 0 when the list is missing or disposed, has no items,
		/// or allows fewer than one item per column.
		/// </summary>
		public int GetNumColumns( bool constrained )
		{
			if ( this.navigatorList == null || this.navigatorList.IsDisposed )
				return 0;

			int maxItemsPerColumn = this.navigatorList.MaxItemsPerColumnResolved;
			int itemCount = this.navigatorList.ItemCount;

			if ( maxItemsPerColumn < 1 || itemCount == 0 )
				return 0;

			int colCount = itemCount / maxItemsPerColumn;
			int remainder = itemCount % maxItemsPerColumn;

			colCount += remainder > 0 ? 1 : 0;

			return constrained
				? Math.Min( colCount, this.navigatorList.MaxColumnsResolved )
				: Math.Min( colCount, this.navigatorList.MaxColumns );
		}

		#endregion // GetNumColumns

		#endregion // Methods
	}

	#endregion NavigatorListMetrics

	#region NavigatorListScrollButtonUIElement

	/// <summary>
	/// Scroll button placed in a column, which scrolls the list one step when clicked.
	/// </summary>
	internal class NavigatorListScrollButtonUIElement : ScrollButtonUIElement
	{
		#region Infragistics Source Cleanup (Region)

		#region Constructor

		public NavigatorListScrollButtonUIElement( NavigatorListColumnUIElement parent, ScrollButton scrollButton )
			: base( parent, scrollButton )
		{
		}

		#endregion // Constructor

		#region Properties

		public override UIElementButtonStyle ButtonStyle
		{
			get { return this.NavigatorList.NavigatorForm.ButtonStyleScrollButton; }
		}

		#endregion Properties

		#region Methods

		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			this.NavigatorList.ResolveScrollButtonAppearance( ref appearanceData, ref requestedProps, this.IsMouseOver, this.IsHotTracked );

			base.InitAppearance( ref appearanceData, ref requestedProps );
		}

		protected override void OnClick()
		{
			base.OnClick();
			// Up buttons scroll toward the start of the list; any other button type scrolls toward
			// the end.
			this.NavigatorList.Scroll( this.ScrollButtonType == ScrollButton.Up );
		}

		/// <summary>
		/// Left empty so none of the base class's focus handling runs for this button.
		/// </summary>
		protected override void OnControlFocus( ref ControlUIElementBase controlElement )
		{
		}

		#endregion Methods

		#region Properties

		private NavigatorList NavigatorList
		{
			get { return this.Control as NavigatorList; }
		}

		#endregion // Properties

		#endregion Infragistics Source Cleanup (Region)

		#region Methods

		/// <summary>
		/// Moves this element under another parent element.
		/// </summary>
		internal void Reparent( UIElement newParent )
		{
			this.SetParent( newParent );
		}

		#endregion // Methods
	}

	#endregion NavigatorListScrollButtonUIElement

	#region NavigatorListUIElement

	/// <summary>
	/// Root element of the list control; it lays out the columns and answers which column and row
	/// an item occupies.
	/// </summary>
	internal class NavigatorListUIElement : ControlUIElementBase
	{
		#region Infragistics Source Cleanup (Region)

		#region Constructor

		public NavigatorListUIElement( NavigatorList navigatorList, IUltraControl ultraControl )
			: base( navigatorList, ultraControl )
		{
		}

		#endregion Constructor

		#region Methods

		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			this.NavigatorList.ResolveAppearance( ref appearanceData, ref requestedProps );
			base.InitAppearance( ref appearanceData, ref requestedProps );
		}

		protected override void PositionChildElements()
		{
			// Column elements are created anew on every layout pass rather than reused.
			this.ChildElements.Clear( );

			// The first column sits at the outer padding, and each later one is shifted right by
			// the column width plus spacing (170 + 8 = 178).
			Point firstColOrigin = new Point( this.NavigatorList.Metrics.OuterColumnPadding);
			Size columnSize = this.NavigatorList.Metrics.ColumnSize;
			int deltaX = this.NavigatorList.Metrics.PaddedColumnWidth;

			// Add columns as needed
			//
			int requiredColCount = this.NavigatorList.Metrics.GetNumColumns( true );

			for ( int i = 0; i < requiredColCount; i++ )
			{
				NavigatorListColumnUIElement columnElement = new NavigatorListColumnUIElement( this, i );
				columnElement.Rect = new Rectangle(firstColOrigin, columnSize);
				firstColOrigin.Offset( deltaX, 0 );
				this.ChildElements.Add( columnElement );
			}
		}

		#endregion Methods

		#region Properties

		internal int ColumnCount
		{
			get
			{
				this.VerifyChildElements( );

				int numColumns = 0;

				for ( int i = 0; i < this.ChildElements.Count; i++ )
				{
					if ( this.ChildElements[ i ] is NavigatorListColumnUIElement )
						numColumns++;
				}

				return numColumns;
			}
		}

		/// <summary>
		/// Returns null when no column element exists yet, e.g. when the list has no items.
		/// </summary>
		internal NavigatorListColumnUIElement FirstColumn
		{
			get
			{
				this.VerifyChildElements( );

				for ( int i = 0; i < this.ChildElements.Count; i++ )
				{
					if ( this.ChildElements[ i ] is NavigatorListColumnUIElement )
						return this.ChildElements[ i ] as NavigatorListColumnUIElement;
				}

				return null;
			}
		}

		internal NavigatorListColumnUIElement LastColumn
		{
			get
			{
				this.VerifyChildElements( );

				for ( int i = this.ChildElements.Count - 1; i > -1; i-- )
				{
					if ( this.ChildElements[ i ] is NavigatorListColumnUIElement )
						return this.ChildElements[ i ] as NavigatorListColumnUIElement;
				}

				return null;
			}
		}

		#region UIRole

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraDockManager dm = this.NavigatorList.NavigatorForm.DockManager;
				return dm == null
					? null
					: StyleUtils.GetRole(dm, StyleUtils.Role.NavigatorItemArea);
			}
		}

		#endregion // UIRole

		#endregion Properties
		#endregion Infragistics Source Cleanup (Region)

		#region Methods

		#region GetVisibleIndexFromListIndex

		/// <summary>
		/// Finds the row the selected item occupies, then returns the item in the same row of the
		/// next or previous column. Returns -1 when the item is in no column or there is no column
		/// on that side.
		/// </summary>
		internal int GetIndexOfItemAtEquivalentIndex( int selectedItemIndex, bool nextColumn )
		{
			NavigatorListColumnUIElement columnElem;
			int visibleIndexOfSelectedItem = this.GetVisibleIndexFromListIndex( selectedItemIndex, out columnElem );

			if ( columnElem == null )
				return -1;

			NavigatorListColumnUIElement adjacentColumn = this.FindAdjacentColumn( columnElem, nextColumn );

			return adjacentColumn != null
				? adjacentColumn.GetIndexOfItemAtVisibleIndex( visibleIndexOfSelectedItem )
				: -1;
		}

		internal int GetVisibleIndexFromListIndex( int listIndex )
		{
			NavigatorListColumnUIElement columnElem;
			return this.GetVisibleIndexFromListIndex( listIndex, out columnElem );
		}

		/// <summary>
		/// Returns the row of the first column that claims the index. Because edge columns claim
		/// out-of-range indexes, only an empty layout gives -1 and a null column.
		/// </summary>
		private int GetVisibleIndexFromListIndex( int listIndex, out NavigatorListColumnUIElement columnElem )
		{
			this.VerifyChildElements( );

			for ( int i = 0; i < this.ChildElements.Count; i++ )
			{
				columnElem = this.ChildElements[ i ] as NavigatorListColumnUIElement;

				if ( columnElem != null && columnElem.ContainsItem( listIndex ) )
					return columnElem.GetVisibleIndexFromListIndex( listIndex );
			}

			columnElem = null;
			return -1;
		}

		/// <summary>
		/// Walks forward or backward from the given column, skipping any child that is not a
		/// column, and returns null past either end.
		/// </summary>
		private NavigatorListColumnUIElement FindAdjacentColumn( NavigatorListColumnUIElement columnElem, bool nextColumn )
		{
			NavigatorListColumnUIElement result = null;
			int i = this.ChildElements.IndexOf( columnElem );

			if ( nextColumn )
			{
				while ( result == null && ++i < this.ChildElements.Count )
					result = this.ChildElements[ i ] as NavigatorListColumnUIElement;
			}
			else
			{
				while ( result == null && --i > -1 )
					result = this.ChildElements[ i ] as NavigatorListColumnUIElement;
			}

			return result;
		}

		#endregion // GetVisibleIndexFromListIndex

		#endregion // Methods

		#region Properties

		private NavigatorList NavigatorList
		{
			get { return this.Control as NavigatorList; }
		}

		#endregion // Properties
	}

	#endregion NavigatorListUIElement
}
