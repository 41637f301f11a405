/*
 * Shows a list of items in columns, tracks a selected index and a first visible index that
 * scrolls, and resolves the look of the area, the items and the scroll buttons. Arrow and Tab keys
 * are claimed in IsInputKey and routed through OnKeyDown to PerformKeyboardNavigation, which moves
 * SelectedIndex, wraps around when the form has one list, or hands the key to the form through
 * DeactivateList. The SelectedIndex setter scrolls so the new item stays visible, marks child
 * elements dirty and raises SelectedIndexChanged. On resize the old column count and scroll-button
 * position are recorded, and FirstVisibleItemIndex is corrected later through BeginInvoke, once
 * layout has caught up. One scroll button per direction is cached and moved into whichever column
 * asks for it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Runtime.CompilerServices;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Control that's used to house and layout the items for the MDI forms
    /// </summary>
    internal class NavigatorList : UltraControlBase
    {
		#region Member Variables

		/// <summary>
		/// Upper bounds passed to the constructor, which replaces these defaults;
		/// MaxColumnsResolved and MaxItemsPerColumnResolved cap them further by what fits in the
		/// client area.
		/// </summary>
		private int									maxColumns						= 4;
		private int									maxItemsPerColumn				= 15;
		/// <summary>
		/// Index into Items of the first shown item; the setter keeps it in 0..ItemCount-1, or at
		/// -1 when Items is empty.
		/// </summary>
		private int									firstVisibleItemIndex			= 0;
		/// <summary>
		/// -1 means nothing is selected.
		/// </summary>
		private int									selectedIndex					= -1;

		/// <summary>
		/// Snapshot taken in OnResize before layout changes, read back by
		/// PerformPostResizeFirstVisibleItemIndexAdjustment after layout has run.
		/// </summary>
		private bool								wasScrollButtonDownRequired		= false;
		private int									prevColumnCount					= 0;
        
		/// <summary>
		/// Created lazily by Items and released in Dispose.
		/// </summary>
		private ValueList							items							= null;
		private NavigatorListMetrics				metrics							= null;

		private NavigatorForm						navigatorForm					= null;

		/// <summary>
		/// Created lazily by ControlUIElement; members that must not force its creation test this
		/// field instead of the property.
		/// </summary>
		private NavigatorListUIElement				controlUIElement				= null;

		/// <summary>
		/// A single instance per direction, made by GetCachedScrollButton and reparented between
		/// columns instead of recreated.
		/// </summary>
		private NavigatorListScrollButtonUIElement	scrollButtonUp					= null;
		private NavigatorListScrollButtonUIElement	scrollButtonDown				= null;


		#endregion // Member Variables  
    
		#region Constructors

		/// <summary>
		/// navigatorForm is not checked for null here, but many members dereference it later for
		/// DockManager, settings and sizes.
		/// </summary>
		public NavigatorList(NavigatorForm navigatorForm, int maxColumns, int maxItemsPerColumn)
		{
			this.navigatorForm				= navigatorForm;
			this.maxColumns					= maxColumns;
			this.maxItemsPerColumn			= maxItemsPerColumn;

			// Windows Forms accepts Color.Transparent as a BackColor only after
			// SupportsTransparentBackColor is enabled, so this call has to come first.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.BackColor = Color.Transparent;
		}
		#endregion // Constructors

		#region Base Class Overrides

		#region ControlUIElement

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlUIElement == null )
				{
					// Needs navigatorForm.DockManager, so the first read of this property
					// dereferences the form.
					this.controlUIElement = new NavigatorListUIElement( this, this.navigatorForm.DockManager );
				}

				return this.controlUIElement;
			}
		}

		#endregion ControlUIElement

		#region DefaultSize

		protected override Size DefaultSize
		{
			get
			{
				// Initial size only; AutoFit replaces it with a size computed from the metrics.
				return new Size( 700, 400 );
			}
		}

		#endregion DefaultSize
    
		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.items != null )
				{
					this.items.Dispose();
					this.items = null;
				}

				// The Disposed check skips a button that has already been disposed elsewhere.
				if ( this.scrollButtonDown != null && ! this.scrollButtonDown.Disposed )
				{
					this.scrollButtonDown.Dispose();
					this.scrollButtonDown = null;
				}

				if ( this.scrollButtonUp != null && ! this.scrollButtonUp.Disposed )
				{
					this.scrollButtonUp.Dispose();
					this.scrollButtonUp = null;
				}

			}

			base.Dispose( disposing );
		}
		#endregion Dispose

		#region IsInputKey

		protected override bool IsInputKey( Keys keyData )
		{
			// If there are no elements, don't process keyboard input
			if ( this.UIElement.ColumnCount == 0 )
			{
				return false;
			}

			Keys keyDataOriginal = keyData;

			// Control is removed so that Ctrl+Tab and Ctrl+arrows are claimed like the plain keys,
			// while the base still sees the unchanged key.
			keyData &= ~Keys.Control;

			if ( keyData == Keys.Up ||
				 keyData == Keys.Down ||
				 keyData == Keys.Left ||
				 keyData == Keys.Right ||
				 keyData == Keys.Tab ||
				 ( keyData == ( Keys.Tab | Keys.Shift ) ) )
			{
				return true;
			}

			return base.IsInputKey( keyDataOriginal );
		}

		#endregion IsInputKey

		#region OnKeyDown

		protected override void OnKeyDown( KeyEventArgs e )
		{
			// Navigation runs before the base call, so KeyDown handlers see the selection after it
			// has already moved.
			this.PerformKeyboardNavigation( e );
			
			base.OnKeyDown( e );
		}

		#endregion OnKeyDown

		#region OnResize

		protected override void OnResize( EventArgs e )
		{
			// Without the element or a handle there is no layout to correct, and BeginInvoke needs
			// a handle.
			if ( this.controlUIElement != null && this.IsHandleCreated )
			{
				// Records whether the down button sat in the last column before the resize, so the
				// deferred step can tell if scrolling was active.
				this.prevColumnCount			= this.UIElement.ColumnCount;
				this.wasScrollButtonDownRequired = this.scrollButtonDown != null && this.scrollButtonDown.Parent == this.UIElement.LastColumn;

				// We need to do this in a post processing step because the controlUIElement
				// hasn't gotten repositioned and resized yet
				this.BeginInvoke( new MethodInvoker( this.PerformPostResizeFirstVisibleItemIndexAdjustment ) );
			}

			base.OnResize( e );
		}

		#endregion OnResize
    
		#endregion Base Class Overrides

		#region Properties

		public int FirstVisibleItemIndex
		{
			get
			{
				return this.firstVisibleItemIndex;
			}

			set
			{
				if ( this.firstVisibleItemIndex != value )
				{
					// Clamped to 0..ItemCount-1: with 10 items, 15 becomes 9 and -3 becomes 0. The
					// guard compares the raw value, so setting 15 again re-clamps to 9 and dirties
					// again.
					this.firstVisibleItemIndex = Math.Min( this.ItemCount - 1, Math.Max( 0, value ) );

					if ( this.ControlUIElement != null )
					{
						// Forces the columns to be rebuilt starting from the new first item.
						this.ControlUIElement.DirtyChildElements();
					}
				}
			}
		}


		public int ItemCount
		{
			get
			{
				// Goes through Items, so reading the count creates the list if it does not exist
				// yet.
				return this.Items.ValueListItems.Count;
			}
		}

		public ValueList Items
		{
			get
			{
				if ( this.items == null )
				{
					this.items = new ValueList();
				}

				return this.items;
			}
		}

		internal int LastVisibleItemIndex
		{
			get
			{
				// Without scroll buttons every item fits, so the last index is simply the last
				// item.
				if ( ! this.Metrics.ScrollButtonsRequired )
					return this.ItemCount - 1;

				// Example: first 4 and MaxVisibleItemsResolved 20 give 4+20-1 = 23. When columns
				// hold one item, the one is not subtracted and the result is 24.
				int reduceByOne = ( this.MaxItemsPerColumnResolved != 1 ) ? 1 : 0;
				return this.FirstVisibleItemIndex + this.Metrics.MaxVisibleItemsResolved - reduceByOne;
			}

			set
			{
				// Returns early when the value already is the last visible index, so no layout is
				// dirtied.
				if ( this.LastVisibleItemIndex == value )
					return;

				value = Math.Min( this.ItemCount - 1, Math.Max( 0, value ) );

				// Works back to the first index that would end the view at value. Example: 50
				// items, 20 visible, value 30 gives first 11.
				int first = value - ( this.Metrics.MaxVisibleItemsResolved - 1 );

				if ( value < this.ItemCount - 1 )
				{
					// When the view still starts at 0 while scroll buttons are needed, first moves
					// one further; with the numbers above it becomes 12.
					if ( this.Metrics.ScrollButtonsRequired && this.FirstVisibleItemIndex == 0 )
					{
						first++;
					}
				}
				else
				{
					// When the last item is targeted and both buttons are required, the window is
					// widened by starting one item earlier.
					if ( this.Metrics.ScrollButtonDownRequired && this.Metrics.ScrollButtonUpRequired )
					{
						first--;
					}
				}

				// Goes through the FirstVisibleItemIndex setter, so a negative result becomes 0
				// and the layout is dirtied.
				this.FirstVisibleItemIndex = first;
			}
		}

		public int MaxColumns
		{
			get
			{
				return this.maxColumns;
			}
		}

		internal int MaxColumnsResolved
		{
			get
			{
				Size clientSize				= this.ClientSize;
				// PaddedColumnWidth includes the spacing. Example: width 500, spacing 10, padded
				// width 170 gives 510/170 = 3 columns, then Min(MaxColumns 4, 3) = 3.
				int totalWidth				= clientSize.Width + this.Metrics.InterColumnSpacing;	// last column doesn't have the spacing

				int columnsThatFit = totalWidth / this.Metrics.PaddedColumnWidth;

				return Math.Min( this.MaxColumns, columnsThatFit );
			}
		}

		public int MaxItemsPerColumn
		{
			get
			{
				return this.maxItemsPerColumn;
			}
		}
        
		internal int MaxItemsPerColumnResolved
		{
			get
			{
				// Determine how many items fit
				Size clientSize				= this.ClientSize;
				// Example: height 400 with padding 5 gives 390; a ConstrainingSize height of 300
				// lowers it to 300; a padded item height of 20 gives 15 items, then
				// Min(MaxItemsPerColumn, 15).
				int totalHeight				= clientSize.Height - ( this.Metrics.VerticalItemPadding * 2 );
				// Apply a max height so a very large map doesn't cause a scrollbar to display when
				// there is still room on the screen.
				//
				totalHeight					= Math.Min( totalHeight, this.navigatorForm.ConstrainingSize.Height );
				int itemsThatFit			= totalHeight / this.Metrics.PaddedItemHeight;	// No lines between items

				int actualMax				= Math.Min( this.MaxItemsPerColumn, itemsThatFit );

				// A single-column list always reports at least 3 rows, even when fewer fit.
				if ( this.MaxColumns == 1 && actualMax < 3 )
					return 3;

				// With one row per column and more items than columns, 2 rows are reported
				// instead. Other small values, including 0, are returned unchanged.
				if ( actualMax == 1 && this.ItemCount > this.MaxColumns )
				{
					return 2;
				}

				return actualMax;
			}
		}

		internal NavigatorListMetrics Metrics
		{
			get
			{
				if ( this.metrics == null )
				{
					// Metrics receives this control and is built once, on first use.
					this.metrics = new NavigatorListMetrics( this );
				}

				return this.metrics;
			}
		}

		public NavigatorForm NavigatorForm
		{
			get
			{
				return this.navigatorForm;
			}
		}

		public int SelectedIndex
		{
			get
			{
				return this.selectedIndex;
			}
			
			set
			{
				// Values outside -1..ItemCount-1 and the current value are ignored, so
				// SelectedIndexChanged fires only on a real change.
				if ( this.SelectedIndex == value || value < -1 || value >= this.ItemCount )
					return;

				this.selectedIndex = value;

				if ( this.selectedIndex > -1 )
				{
					if ( value < this.FirstVisibleItemIndex )
					{
						// Scrolling up with ensureSelectedItemIsVisible makes the selection the
						// first visible item, or 0 when it is 1.
						this.Scroll( true, true );
					}

					if ( this.LastVisibleItemIndex < value )
					{
						// Scrolling down with ensureSelectedItemIsVisible makes the selection the
						// last visible item through the LastVisibleItemIndex setter.
						this.Scroll( false, true );
					}
				}

				if ( this.ControlUIElement != null )
				{
					this.ControlUIElement.DirtyChildElements();
				}


				// Raised after scrolling and dirtying, so handlers see the final view.
				this.OnSelectedIndexChanged( EventArgs.Empty );
			}
		}


		public ValueListItem SelectedItem 
		{
			get
			{
				// Null when nothing is selected or the index is out of range.
				if ( this.SelectedIndex < 0 ||
					this.ItemCount <= this.SelectedIndex )
					return null;

				return this.Items.ValueListItems[ this.SelectedIndex ];
			}
		}

		public int SelectedItemVisibleIndex
		{
			get
			{
				// Tests the field so that reading this does not create the element; -1 means there
				// is no layout yet.
				if ( this.controlUIElement == null )
					return -1;

				return this.UIElement.GetVisibleIndexFromListIndex( this.SelectedIndex );
			}
		}

		public NavigatorListUIElement UIElement
		{
			get
			{
				return this.ControlUIElement as NavigatorListUIElement;
			}
		}
		#endregion Properties

		#region Methods

		internal void ActivateSelectedItem()
		{
			// Activation requires a selection; otherwise no event is raised.
			if ( this.SelectedItem == null )
			{
				return;
			}

			this.OnSelectedItemActivated( EventArgs.Empty );
		}

		
		public Size AutoFit()
		{
			return this.AutoFit( false );
		}
        
		public Size AutoFit( bool constrained )
		{
			// Setting Size runs OnResize, which may schedule the post-resize first-index
			// adjustment.
			Size size = this.Size = this.GetAutoFitSize( constrained );
			return size;
		}


		public Size GetAutoFitSize( bool constrained )
		{
			NavigatorListMetrics metrics	= this.Metrics;

			Size outerPadding				= metrics.OuterColumnPadding;
			int autoWidth					= outerPadding.Width * 2;
			// Example: outer width 8, padded column 170, 3 columns, spacing 10 give 16+510-10 =
			// 516.
			autoWidth						+= metrics.PaddedColumnWidth * metrics.GetNumColumns( constrained );
			autoWidth -= metrics.InterColumnSpacing;	// last column shouldn't have it

			// Height follows the first column only. Example: outer 8, vertical padding 4, item 20,
			// 10 items, spacing 2 give 16+8+200-2 = 222.
			Size result						= new Size(
				autoWidth,
				outerPadding.Height * 2 + metrics.VerticalItemPadding * 2 + metrics.PaddedItemHeight * metrics.NumItemsInFirstColumn - metrics.InterItemSpacing );
            
			return result;
		}


		internal NavigatorListScrollButtonUIElement GetCachedScrollButton( NavigatorListColumnUIElement column, bool upButton )
		{
			// A new button is created with the asking column as its parent; later requests from
			// another column move it there, so each button belongs to at most one column at a
			// time.
			if ( upButton )
			{
				if ( this.scrollButtonUp == null )
				{
					this.scrollButtonUp = new NavigatorListScrollButtonUIElement( column, ScrollButton.Up );
				}
				else if ( this.scrollButtonUp.Parent != column )
				{
					this.scrollButtonUp.Reparent( column );
				}
              
				return this.scrollButtonUp;
			}
			else
			{
				if ( this.scrollButtonDown == null )
				{
					this.scrollButtonDown = new NavigatorListScrollButtonUIElement( column, ScrollButton.Down );
				}
				else if ( this.scrollButtonDown.Parent != column )
				{
					this.scrollButtonDown.Reparent( column );
				}
              
				return this.scrollButtonDown;
			}
		}

		private int GetEquivalentItemIndex( bool nextColumn )
		{
			// If there's only one column, we don't need to do anything
			if ( this.UIElement.FirstColumn == this.UIElement.LastColumn )
			{
				return this.SelectedIndex;
			}

			// Asks the UI element for the item at the same row position in the next or the
			// previous column.
			return this.UIElement.GetIndexOfItemAtEquivalentIndex( this.SelectedIndex, nextColumn );
		}

		protected virtual void OnSelectedIndexChanged( EventArgs e )
		{
			// Standard raise pattern; nothing happens when no handler is attached.
			if ( this.SelectedIndexChanged != null )
			{
				this.SelectedIndexChanged( this, e );
			}
		}

		protected virtual void OnSelectedItemActivated( EventArgs e )
		{
			if ( this.SelectedItemActivated != null )
			{
				this.SelectedItemActivated( this, e );
			}
		}

		internal void PerformKeyboardNavigation( KeyEventArgs e )
		{
			// Up, Down, Left and Right compare KeyCode, which ignores modifiers; Tab uses code,
			// where only Control is removed, so Shift still separates Tab from Shift+Tab.
			Keys code = e.KeyData & ~Keys.Control;

			if ( Keys.Up == e.KeyCode )
			{
				if ( this.SelectedIndex > 0 )
				{
					this.SelectedIndex--;
				}
				else
				{
					// With a single list, Up from the top wraps to the last item; otherwise the
					// form receives the key and can move to another list.
					if ( this.NavigatorForm.NavigatorListCount == 1 )
					{
						this.SelectedIndex = this.ItemCount - 1;
					}
					else
					{
						this.NavigatorForm.DeactivateList( this, e.KeyCode );
					}
				}
			}
			else if ( Keys.Down == e.KeyCode )
			{
				if ( this.SelectedIndex < this.ItemCount - 1 )
				{
					// From no selection (-1) this selects item 0.
					this.SelectedIndex++;
				}
				else
				{
					if ( this.NavigatorForm.NavigatorListCount == 1 )
					{
						this.SelectedIndex = 0;
					}
					else
					{
						this.NavigatorForm.DeactivateList( this, e.KeyCode );
					}
				}
			}
			else if ( code == Keys.Tab )
			{
				// Tab cycles forward and wraps from the last item to 0; Shift+Tab below cycles
				// backward.
				if ( this.SelectedIndex == this.ItemCount - 1 )
				{
					this.SelectedIndex = 0;
				}
				else
				{
					this.SelectedIndex++;
				}
			}
			else if ( code == ( Keys.Tab | Keys.Shift ) )
			{
				if ( this.SelectedIndex == 0 )
				{
					this.SelectedIndex = this.ItemCount - 1;
				}
				else
				{
					this.SelectedIndex--;
				}
			}

			else if ( Keys.Left == e.KeyCode )
			{
				NavigatorListColumnUIElement firstColumn = this.UIElement.FirstColumn;

				// At the left edge the key wraps or is handed to the form; elsewhere the selection
				// moves one column left.
				if ( firstColumn != null && firstColumn.ContainsItem( this.SelectedIndex ) )
				{
					if ( this.NavigatorForm.NavigatorListCount == 1 )
					{
						// Row position inside the first column, reused to pick the same row in the
						// last column.
						int visibleIndex = firstColumn.GetVisibleIndexFromListIndex( this.SelectedIndex );

						NavigatorListColumnUIElement lastColumn = this.UIElement.LastColumn;

						if ( lastColumn != null )
						{
							this.SelectedIndex = lastColumn.GetIndexOfItemAtVisibleIndex( visibleIndex );
						}
					}
					else
					{
						this.NavigatorForm.DeactivateList( this, e.KeyCode );
					}
				}
				else if ( this.SelectedIndex > -1 )
				{
					this.SelectedIndex = this.GetEquivalentItemIndex( false );
				}
			}
			else if ( Keys.Right == e.KeyCode )
			{
				NavigatorListColumnUIElement lastColumn = this.UIElement.LastColumn;

				// Mirror of Left: at the right edge the selection wraps to the same row in the
				// first column or is handed to the form.
				if ( lastColumn != null && lastColumn.ContainsItem( this.SelectedIndex ) )
				{
					if ( this.NavigatorForm.NavigatorListCount == 1 )
					{
						int visibleIndex = this.UIElement.LastColumn.GetVisibleIndexFromListIndex( this.SelectedIndex );

						NavigatorListColumnUIElement firstColumn = this.UIElement.FirstColumn;

						if ( firstColumn != null )
						{
                            this.SelectedIndex = firstColumn.GetIndexOfItemAtVisibleIndex(visibleIndex);
						}
					}
					else
					{
						this.NavigatorForm.DeactivateList( this, e.KeyCode );
					}
				}
				else if ( this.SelectedIndex > -1 )
				{
					this.SelectedIndex = this.GetEquivalentItemIndex( true );
				}
			}
			else if ( e.KeyCode == Keys.Return && this.SelectedItem != null )
			{
				this.ActivateSelectedItem();
			}
		}


		private void PerformPostResizeFirstVisibleItemIndexAdjustment()
		{
			int deltaColumnCount = this.UIElement.ColumnCount - this.prevColumnCount;

			// Only when columns were added and the down button was neither needed before nor is
			// needed now, meaning the items end inside the view.
			if ( 0 < deltaColumnCount && ! this.wasScrollButtonDownRequired && ! this.Metrics.ScrollButtonDownRequired )
			{
				// Pulls earlier items into the new columns. Example: first 30, 15 rows, 2 added
				// columns give 30-30 = 0; negative values are clamped to 0 by the setter.
				int adjustedFirstVisibleItemIndex = this.FirstVisibleItemIndex - this.MaxItemsPerColumnResolved * deltaColumnCount;

				if ( 1 == adjustedFirstVisibleItemIndex )
				{
					// Matches Scroll, whose stepping paths jump between 0 and 2 and never stop at
					// 1.
					adjustedFirstVisibleItemIndex = 0;
				}

				this.FirstVisibleItemIndex = adjustedFirstVisibleItemIndex;
				
			}
		}

		internal void ResolveAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo order;
			UIRole role				= StyleUtils.GetRole( this.navigatorForm.DockManager, StyleUtils.Role.NavigatorItemArea, out order );

			// Order: role before control settings, settings, then role after, as
			// ResolutionOrderInfo decides.
			if ( order.UseStyleBefore )
				role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo )
			{
				// save the settings which should not be inherited and then reset it after we apply
				// the appearance
				//
				AppearancePropFlags colors = requestedProps & (
					AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground
					| AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );

				requestedProps = requestedProps & ~( AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground
					| AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );

				NavigatorSettings settings	= this.navigatorForm.NavigatorSettings;

				if ( settings.Appearance != null )
					settings.Appearance.MergeData( ref appearanceData, ref requestedProps );

				// Restoring the masked flags lets the UseStyleAfter role and later resolvers still
				// supply the background.
				requestedProps				|= colors;
			}

			if ( order.UseStyleAfter )
				role.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );
		}

		internal void ResolveItemAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, int itemIndex )
		{
			this.ResolveItemAppearance( ref appearanceData, ref requestedProps, itemIndex, false );
        }

		internal void ResolveItemAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, int itemIndex, bool isHotTracked )
		{
			// An index out of range resolves nothing and leaves requestedProps untouched.
			if ( itemIndex < 0 || this.ItemCount <= itemIndex )
				return;

			ValueListItem item		= this.Items.ValueListItems[ itemIndex ];

			if ( item == null )
				return;

			ResolutionOrderInfo order;
			UIRole itemRole			= StyleUtils.GetRole( this.navigatorForm.DockManager, StyleUtils.Role.NavigatorItem, out order );
			UIRole areaRole			= StyleUtils.GetRole( this.navigatorForm.DockManager, StyleUtils.Role.NavigatorItemArea );
			NavigatorSettings settings	= this.navigatorForm.NavigatorSettings;

			// Selected state comes first, so its values take priority over the hot-tracked and
			// normal sources below.
			if ( this.SelectedIndex == itemIndex )
			{
				if ( order.UseStyleBefore )
					itemRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Selected );

				if ( order.UseControlInfo )
				{
					if ( settings.SelectedItemAppearance != null )
						settings.SelectedItemAppearance.MergeData( ref appearanceData, ref requestedProps );
				}

				if ( order.UseStyleAfter )
					itemRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Selected );

				// Built-in defaults for flat buttons per style; each one is applied only when the
				// property is still requested and unset, so explicit sources win.
				if ( this.navigatorForm.ButtonStyleItem == UIElementButtonStyle.Flat )
				{
					NavigatorStyle style	= this.navigatorForm.NavigatorSettings.NavigatorStyleResolved;

					switch ( style )
					{
						case NavigatorStyle.SystemFlat:
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								appearanceData.BackColor = SystemColors.Highlight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = SystemColors.Control;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
							{
								appearanceData.ForeColor = SystemColors.HighlightText;
								requestedProps &= ~AppearancePropFlags.ForeColor;
							}

							break; 

						case NavigatorStyle.VisualStudio2003:
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
								 !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
							break;

						case NavigatorStyle.VisualStudio2005:
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								appearanceData.BackColor = VisualStudio2005ColorTable.Colors.HighlightPopupMenuItem;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor2) )
							{
								appearanceData.BackColor2 = VisualStudio2005ColorTable.Colors.ToolboxItemHotTrackingAndCheckedBackColor;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = this.navigatorForm.BorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
							break;
					}
				}				
			}

			// Hot tracking is resolved after selection, so a selected, hot-tracked item keeps the
			// selected values.
			if ( isHotTracked )
			{
				if ( order.UseStyleBefore )
					itemRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.HotTracked );

				if ( order.UseControlInfo )
				{
					if ( settings.HasHotTrackedItemAreaAppearance )
						settings.HotTrackedItemAreaAppearance.MergeData( ref appearanceData, ref requestedProps );
				}

				if ( order.UseStyleAfter )
					itemRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.HotTracked );

				// for items in the list, card, and compact mode, we want to
				// pump in some defaults that reflect the shape of the hot tracked item area
				//
				if ( this.navigatorForm.ButtonStyleItem == UIElementButtonStyle.Flat )
				{
					NavigatorStyle style	= this.navigatorForm.NavigatorSettings.NavigatorStyleResolved;

					switch ( style )
					{
						case NavigatorStyle.SystemFlat:
							if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
							{
								appearanceData.BackColor = SystemColors.Highlight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = SystemColors.Control;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							break;

						case NavigatorStyle.VisualStudio2003:
							if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
								!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
							{
								appearanceData.BorderColor = Color.Transparent;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							break;
					}
				}
			}

			if ( order.UseStyleBefore )
				itemRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo )
			{
				// The item's own appearance is merged before NavigatorSettings.ItemAppearance, so
				// per-item settings override the shared ones.
				if ( item.HasAppearance )
					item.Appearance.MergeData( ref appearanceData, ref requestedProps );

				if ( settings.ItemAppearance != null )
					settings.ItemAppearance.MergeData( ref appearanceData, ref requestedProps );
			}

			if ( order.UseStyleAfter )
				itemRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			// save the settings which should not be inherited and then reset it after we apply
			// the appearance
			//
			AppearancePropFlags colors = requestedProps & 
				( AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground
				  | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );

			requestedProps = requestedProps & ~( AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground
				  | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );

			// The area role and settings fill the remaining properties, except background ones,
			// which stay with the item sources and the defaults.
			if ( order.UseStyleBefore )
				areaRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo && settings.Appearance != null )
				settings.Appearance.MergeData( ref appearanceData, ref requestedProps );

			if ( order.UseStyleAfter )
				areaRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			requestedProps |= colors;

			// Unselected items get a transparent border unless some source set one.
			if ( this.selectedIndex != itemIndex )
			{
				if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
					!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appearanceData.BorderColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}

			if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
			{
				appearanceData.ThemedElementAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}

			if ( ( requestedProps & AppearancePropFlags.Cursor ) != 0 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				// We want to use the hand cursor instead of the default arrow cursor
				// because we are hot-tracking the navigator list and otherwise it would
				// look as though it isn't hot-tracked because the arrow cursor stays the
				// same.
				//
				appearanceData.Cursor = Cursors.Hand;
				
				requestedProps &= ~AppearancePropFlags.Cursor;
			}

			// Default text color per resolved style; for any other style ForeColor stays unset,
			// but its flag is still cleared.
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				NavigatorStyle style	= this.navigatorForm.NavigatorSettings.NavigatorStyleResolved;

				switch ( style )
				{
					case NavigatorStyle.VisualStudio2005:
						appearanceData.ForeColor = Color.Black;
						break;
					case NavigatorStyle.SystemFlat:
						appearanceData.ForeColor = Color.FromArgb( 64, 64, 64 );
						break;
					case NavigatorStyle.VisualStudio2003:
						appearanceData.ForeColor = Color.FromArgb( 67, 78, 84 );
						break;
				}

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		internal void ResolveScrollButtonAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps, bool isMouseOver, bool isHotTracked )
		{
			ResolutionOrderInfo order;
			UIRole itemRole			= StyleUtils.GetRole( this.navigatorForm.DockManager,
				StyleUtils.Role.NavigatorScrollButtonItem, out order );

			UIRole areaRole			= StyleUtils.GetRole( this.navigatorForm.DockManager,
				StyleUtils.Role.NavigatorItemArea );

			NavigatorSettings settings	= this.navigatorForm.NavigatorSettings;

			// ButtonStyle is removed from the request first, so none of the sources below can
			// supply it.
			requestedProps = requestedProps & ~AppearancePropFlags.ButtonStyle;

			// only hottracked scroll buttons will use the styles
			if ( isHotTracked )
			{
				// Runs the HotTracked state when either order flag is set, once, ahead of the
				// normal-state sources.
				if ( order.UseStyleBefore || order.UseStyleAfter )
					itemRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.HotTracked );
			}

			if ( order.UseStyleBefore )
				itemRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo && settings.HasItemAppearance )
				settings.ItemAppearance.MergeData( ref appearanceData, ref requestedProps );

			if ( order.UseStyleAfter )
				itemRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			// save the settings which should not be inherited and then reset it after we apply
			// the appearance
			//
			AppearancePropFlags colors = requestedProps & 
				( AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground
				  | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );

			requestedProps = requestedProps & ~( AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground
				  | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );

			if ( order.UseStyleBefore )
				areaRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			if ( order.UseControlInfo && settings.HasAppearance )
				settings.Appearance.MergeData( ref appearanceData, ref requestedProps );

			if ( order.UseStyleAfter )
				areaRole.ResolveAppearance( ref appearanceData, ref requestedProps, RoleState.Normal );

			// After the flags are restored, any background still unset falls to the transparent
			// default below.
			requestedProps |= colors;

			// If the back color wasn't specified as transparent, then the element will be opaque.
			//
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearanceData.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) != 0 && 
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
			{
				appearanceData.ThemedElementAlpha = Alpha.Transparent;
				requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
			}

			// Only flat scroll buttons get the transparent border default.
			if ( this.navigatorForm.ButtonStyleScrollButton == UIElementButtonStyle.Flat &&
				( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
				!appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearanceData.BorderColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}


		internal void Scroll( bool scrollUp )
		{
			this.Scroll( scrollUp, false );
		}

		internal void Scroll( bool scrollUp, bool ensureSelectedItemIsVisible )
		{
			// With one item per column no scrolling happens.
			if ( this.MaxItemsPerColumnResolved == 1 )
			{
				// DO NOTHING
			}
			else if ( scrollUp )
			{
				if ( ensureSelectedItemIsVisible )
				{
					// Index 1 is treated as 0, so the view is not left starting at 1.
					this.FirstVisibleItemIndex	= this.SelectedIndex != 1 ? this.SelectedIndex : 0;
				}
				else
				{				
					// Steps back one item, except that 2 goes straight to 0. Example: 5 becomes 4.
					if ( this.FirstVisibleItemIndex == 2 )
					{
						this.FirstVisibleItemIndex = 0;
					}
					else
					{
						this.FirstVisibleItemIndex = this.FirstVisibleItemIndex - 1;
					}
				}
			}
			else
			{
				if ( ensureSelectedItemIsVisible )
				{
					// Makes the selection the last visible item; the LastVisibleItemIndex setter
					// works out the first index.
					this.LastVisibleItemIndex = this.SelectedIndex;
				}
				else
				{
					if ( this.FirstVisibleItemIndex == 0 )
					{
						// Scrolling down from the top jumps to 2; otherwise the view advances so
						// the next item becomes the last visible.
						this.FirstVisibleItemIndex = 2;
					}
					else
					{
						this.LastVisibleItemIndex = this.LastVisibleItemIndex + 1;
					}
				}
			}
		}

		/// <summary>
		/// Sets SelectedIndex based on the item visible index.
		/// </summary>
		/// <param name="visibleIndex">The visible index of the item to select.</param>
		/// <param name="firstColumn">True to select the item in the first column. False to select item in the second column.</param>
		public void SetSelectedIndexFromVisibleIndex( int visibleIndex, bool firstColumn )
		{
			// Tests the field so calling this before layout does not create the element; a null
			// FirstColumn means no columns are laid out.
			if ( this.controlUIElement == null || this.UIElement.FirstColumn == null )
				return;

			// Maps the row position in the chosen column to a list index, then goes through the
			// SelectedIndex setter, so scrolling and the change event follow.
			if ( firstColumn )
				this.SelectedIndex = this.UIElement.FirstColumn.GetIndexOfItemAtVisibleIndex( visibleIndex );
			else
				this.SelectedIndex = this.UIElement.LastColumn.GetIndexOfItemAtVisibleIndex( visibleIndex );
		}

		#endregion Methods

		#region Events

		/// <summary>
		/// Occurs when the value of the <see cref="SelectedIndex"/> property has changed.
		/// </summary>
		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Occurs when a user selects an item from the navigator list by pressing ENTER or using the mouse.
		/// </summary>
		public event EventHandler SelectedItemActivated;
        
		#endregion Events
	}
}
