using System;
using System.Collections;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// UIElement used for drawing a row selector
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class RowSelectorUIElementBase : HeaderUIElementBase
	{
		/// <summary>
		/// The area that is left for the row indicator icon once the child elements are positioned.
		/// </summary>
		protected Rectangle rowIndicatorIconRect = Rectangle.Empty;

		#region Constructor

		/// <summary>
		/// Creates a new instance of the UIElement used to draw the row selectors
		/// for a grid band.
		/// </summary>
		/// <param name="parent">The parent element</param>
		internal RowSelectorUIElementBase( UIElement parent )
			: base( parent, false, true )
		{
		}

		#endregion Constructor

		#region Overridden Methods

		/// <summary>
		/// Called to generate the child elements of this element.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// Each child element below takes its slice off this rect, in order: fixed indicator,
			// error icon, row number, edit template. Whatever is left becomes the indicator icon
			// area.
			Rectangle rect = this.RectInsideBorders;
			UltraGridRow row = this.Row;
			UltraGridBand band = row.BandInternal;

			DataErrorIconUIElement dataErrorIconUIElem = null;
			FixedRowIndicatorUIElement fixedRowIndicatorUIElem = null;
			TextUIElement textUIElem = null;
			RowSelectorEditTemplateUIElement editTemplateUIElem = null;

			// Reuse the existing child elements where possible.
			if ( this.childElementsCollection != null )
			{
				// Matching children are pulled out before the collection is cleared, so they can
				// be reused and only the ones still needed are added back.
				dataErrorIconUIElem = (DataErrorIconUIElement)UIElement.ExtractExistingElement( (ArrayList)this.childElementsCollection, typeof( DataErrorIconUIElement ), true );
				fixedRowIndicatorUIElem = (FixedRowIndicatorUIElement)UIElement.ExtractExistingElement( (ArrayList)this.childElementsCollection, typeof( FixedRowIndicatorUIElement ), true );
				textUIElem = (TextUIElement)UIElement.ExtractExistingElement( (ArrayList)this.childElementsCollection, typeof( TextUIElement ), true );
				editTemplateUIElem = (RowSelectorEditTemplateUIElement)UIElement.ExtractExistingElement( (ArrayList)this.childElementsCollection, typeof( RowSelectorEditTemplateUIElement ), true );

				this.childElementsCollection.Clear();
			}

			Rectangle rectTemp;

			if ( FixedRowIndicator.Button == row.FixedRowIndicatorResolved )
			{
				// add fixed row indicator
				rectTemp		= rect;
				// The fixed-row button takes 13 pixels at the right edge and is drawn 11 wide with
				// a 1-pixel gap on each side. For example, a rect from X 0 to 40 becomes 0 to 27,
				// and the button is placed at X 28 with width 11.
				rect.Width	-= 13;
				rectTemp.X	= rect.Right + 1;
				rectTemp.Width = 13 - 2;

				if ( null == fixedRowIndicatorUIElem )
					fixedRowIndicatorUIElem = new FixedRowIndicatorUIElement( this );

				fixedRowIndicatorUIElem.Rect = rectTemp;
				this.ChildElements.Add( fixedRowIndicatorUIElem );
			}

			bool displayImage = row.HasDataError();

			if ( displayImage )
			{
				AppearanceData imageAppData;
				Image symbol = row.GetDataErrorImage( null, out imageAppData );

				int iconWidth = 16;// the default image width is 16x16
				if ( symbol != null )
				{
					// The icon is scaled down only to fit the height, never up, and 4 pixels of
					// padding are added. For example, a 16x16 image in a rect 14 high gives 4 +
					// 16*10/16 = 14.
					iconWidth = 4 + (int)( symbol.Width * Math.Min( 1.0f, (float)( rect.Height - 4 ) / (float)symbol.Height ) );
					// The icon width is limited to a third of the selector width, but that limit
					// is never below 16, and the result never exceeds the full width.
					iconWidth = Math.Min( iconWidth, Math.Max( rect.Width / 3, 16 ) );
					iconWidth = Math.Min( iconWidth, rect.Width );
				}

				Rectangle iconRect = rect;
				iconRect.Width	= iconWidth;

				// Right and Default alignment put the icon at the right edge. Any other alignment
				// puts it at the left and moves the remaining area past it.
				if ( HAlign.Right == imageAppData.ImageHAlign ||
					 HAlign.Default == imageAppData.ImageHAlign )
				{
					rect.Width  -= iconWidth;
					iconRect.X = rect.Right;
				}
				else
				{
					rect.X = rect.X + iconWidth;
					rect.Width  -= iconWidth;
				}

				this.rowIndicatorIconRect = rect;

				if ( null == dataErrorIconUIElem )
					dataErrorIconUIElem = new DataErrorIconUIElement( this );

				dataErrorIconUIElem.InitImageAppData( ref imageAppData );

				dataErrorIconUIElem.Rect = iconRect;
				this.ChildElements.Add( dataErrorIconUIElem );
			}

			int numberWidth = band.GetRowSelectorNumberWidth();

			if ( numberWidth > 0 && row.IsDataRow )
			{
				int rowNumer = row.RowSelectorNumer;
				// The number area gets either its measured width or all but 15 pixels of the
				// selector, whichever is larger, which leaves the remainder for the indicator
				// icon.
				numberWidth = Math.Max( numberWidth, rect.Width - 15 );

				Rectangle rectRowNumber = rect;

				rectRowNumber.Width = numberWidth;	
				// This is clamped at zero, so a number wider than the selector leaves an empty
				// remainder rather than a negative width.
				rect.Width = Math.Max( 0, rect.Right - rectRowNumber.Right );
				rect.X = rectRowNumber.Right;

				// A negative number means no row number is shown, but its space is still reserved.
				if ( rowNumer >= 0 )
				{
					if ( null == textUIElem )
						textUIElem = new TextUIElement( this, rowNumer.ToString() );
					else
						textUIElem.Text = rowNumer.ToString();

					textUIElem.Rect = rectRowNumber;

					this.ChildElements.Add( textUIElem );
				}
			}

			if ( ( band.RowEditTemplateUITypeResolved & RowEditTemplateUIType.RowSelectorImage ) != 0 )
			{
				Rectangle rectTemplateOwner = rect;

				// The edit template image gets a fixed 10 pixels, followed by a 2-pixel gap before
				// the remaining area.
				rectTemplateOwner.Width = 10;	
				rect.Width = Math.Max( 0, rect.Right - rectTemplateOwner.Right - 2 );
				rect.X = rectTemplateOwner.Right + 2;

				if ( null == editTemplateUIElem )
					editTemplateUIElem = new RowSelectorEditTemplateUIElement( this );

				editTemplateUIElem.Rect = rectTemplateOwner;

				this.ChildElements.Add( editTemplateUIElem );
			}

			// The area left after all children are placed is kept for drawing the row indicator
			// icon.
			this.rowIndicatorIconRect = rect;
		}

		/// <summary>
		/// Activates the row when the row selector is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			UltraGrid grid = this.Row.Layout.Grid as UltraGrid;

			// A click while the grid lacks focus first moves focus to the grid.
			if ( grid != null && !grid.HasFocus )
				grid.Focus();

			this.Row.Band.Layout.Grid.ActiveRow = this.Row;
			this.Row.SetFocusAndActivate();
		}

		/// <summary>
		/// Initializes the appearance of the row selector.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize</param>
		/// <param name="requestedProps">The properties that are needed</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridRow row = this.Row;

			bool overRowSelector = this.IsHotTracking;

			// first resolve according to the row.
			row.ResolveRowSelectorAppearance( ref appearance, ref requestedProps, false, overRowSelector );

			// The row is resolved both before and after the base call, so the row's resolved
			// values are applied ahead of the theme's values.
			base.InitAppearance( ref appearance, ref requestedProps );

			// then resolve again to ensure the resolved properties
			// are taken into account before the theme's properties.
			row.ResolveRowSelectorAppearance( ref appearance, ref requestedProps, true, overRowSelector );
		}

		#endregion Overridden Methods

		#region Private/Internal Methods

		internal void InternalInitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			this.InitAppearance( ref appData, ref flags );
		}

		/// <summary>
		///  Returns true if the element is being hottracked     
		/// </summary>
		internal bool IsHotTracking
		{
			get
			{
				return GridUtils.IsRowHotTracking( this );
			}
		}

		#endregion Private/Internal Methods

		#region Public Methods and Properties

		/// <summary>
		/// The row associated with this element
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				return (UltraGridRow)this.Parent.GetContext( typeof( UltraGridRow ) );
			}
		}

		/// <summary>
		/// The Border style for the object
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.Row.BandInternal.BorderStyleRowSelectorResolved;
			}
		}

		/// <summary>
		/// All sides for a row selector are shared with its neighbors
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return System.Windows.Forms.Border3DSide.All;
			}
		}

		/// <summary>
		/// Returns true if a height adjustments could be made via this UIElement
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				// If the row is fixed height then we don't want to
				// imply that a height size adjustment can be made
				// from this element
				if ( this.Row.IsFixedHeight )
					return false;

				return this.Row.Band.RowSizingAreaResolved != RowSizingArea.RowBordersOnly;
			}
		}

		/// <summary>
		/// Determines which cursor should be displayed when the mouse
		/// is over an area that can be adjusted. A null return value
		/// tells the caller that no specific cursor should be shown
		/// </summary>
		/// <param name="point">The location of the mouse</param>
		/// <returns>The cursor to be displayed or null</returns>
		public override System.Windows.Forms.Cursor GetAdjustableCursor( System.Drawing.Point point )
		{
			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				if ( this.SupportsAutoSizing )
				{
					System.Windows.Forms.Cursor cursor = this.Row.Band.Layout.RowAutoSizeCursor;

					if ( null != cursor )
						return cursor;
				}

				return System.Windows.Forms.Cursors.SizeNS;
			}
			else	
				return null;
		}

		private bool RowLayoutAdjustHelper( Point delta )
		{
			UIElementAdjustmentRangeParams range = new UIElementAdjustmentRangeParams();
			ILayoutItem layoutItem;

			return this.RowLayoutAdjustHelper( true, delta, out layoutItem, ref range );
		}

		private bool RowLayoutAdjustHelper( ref UIElementAdjustmentRangeParams range )
		{
			ILayoutItem layoutItem;

			return this.RowLayoutAdjustHelper( false, Point.Empty, out layoutItem, ref range );
		}

		/// <summary>
		/// This serves row-layout bands only and returns false otherwise, so callers fall back to
		/// plain row-height handling. When applyAdjustment is true it resizes the layout item; when
		/// false it only fills the range.
		/// </summary>
		private bool RowLayoutAdjustHelper( bool applyAdjustment, Point delta, out ILayoutItem layoutItem, ref UIElementAdjustmentRangeParams range )
		{
			layoutItem = null;

			UltraGridRow row = this.Row;

			if ( row != null && row.Band.UseRowLayoutResolved )
			{
				RowLayoutColumnInfo lastInfo = null;

				foreach ( UltraGridColumn column in row.Band.Columns )
				{
					RowLayoutColumnInfo info = column.RowLayoutColumnInfo;

					if ( column.IsVisibleInLayout &&
						( RowLayoutSizing.Vertical == info.AllowCellSizingResolved ||
						RowLayoutSizing.Both == info.AllowCellSizingResolved ) )
					{
						// The sizable visible column whose span reaches lowest is chosen, so
						// dragging the selector resizes the bottom of the layout.
						if ( null == lastInfo || info.OriginY + info.SpanY > lastInfo.OriginY + lastInfo.SpanY )
							lastInfo = info;
					}
				}

				if ( null != lastInfo && null != lastInfo.Column )
				{
					layoutItem = lastInfo.Column;

					RowCellAreaUIElementBase rowCellArea;

					if ( this.Parent == null )
						rowCellArea = null;
					else
						rowCellArea = (RowCellAreaUIElementBase)this.Parent.GetDescendant( typeof( RowCellAreaUIElementBase ) );

					Size space = rowCellArea == null
						? Size.Empty
						: rowCellArea.GetLayoutContainerSize();

					if ( applyAdjustment )
					{
						row.Band.ResizeLayoutItem(
							rowCellArea,
							layoutItem,
							space,
							delta );
					}
					else
					{
						int currentMin = 0;
						int currentMax = 0;
						int limitMin = 0;
						int limitMax = 0;
						Size limitSpace;

						row.Band.GetLayoutItemResizeRange(
							rowCellArea,
							layoutItem,
							space,
							ref currentMin,
							ref currentMax,
							ref limitMin,
							ref limitMax,
							out limitSpace );

						// Growth is limited only when a positive maximum exists. The limit is kept
						// at zero or above, and shrinking is kept at zero or below.
						if ( limitMax > 0 )
							range.maxDeltaDown = Math.Max( 0, limitMax - limitSpace.Height );

						range.maxDeltaUp = Math.Min( 0, limitMin - limitSpace.Height );
					}

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Get the bounds of a bar that can be dragged in the vertical direction
		/// to perform the row height adjustment
		/// </summary>
		/// <param name="point">The location of the mouse</param>
		/// <param name="range">The UIElementAdjustmentRangeParams used to define the range</param>
		public override void GetAdjustmentRange( System.Drawing.Point point, out UIElementAdjustmentRangeParams range )
		{
			// call the base method first 
			base.GetAdjustmentRange( point, out range );

			if ( !this.SupportsUpDownAdjustmentsFromPoint( point ) )
				return;

			UltraGridRow row = this.Row;
			UltraGridBand band = this.Row.Band;

			if ( row != null && band != null )
			{
				// There is no use in finding these if the row sizing is fixed.
				if ( band.IsRowSizingFixed )
					return;

				Rectangle rectDataArea = this.GetAncestor( typeof( DataAreaUIElement ) ).Rect;

				Rectangle interElemRect = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ).Rect;
				int bottomDataArea = interElemRect.Bottom;

				if ( !this.RowLayoutAdjustHelper( ref range ) )
				{
					int minHeight = row.MinRowHeight;
					if ( this.Rect.Height > minHeight )
						range.maxDeltaUp = -Math.Min( bottomDataArea - this.Rect.Top, this.Rect.Height - minHeight );
					else
						range.maxDeltaUp = 0;
				}

				int paddingHeight = 0;
				// This overwrites any down limit set by the row-layout helper, so the row can grow
				// only down to 1 pixel above the bottom of the region.
				range.maxDeltaDown = Math.Max( paddingHeight, bottomDataArea - this.Rect.Bottom - 1 );

				range.upDownAdjustmentBar.X = rectDataArea.Left;
				range.upDownAdjustmentBar.Width = rectDataArea.Width;
			}
		}

		/// <summary>
		/// Applies the requested adjustment
		/// </summary>
		public override void ApplyAdjustment( Point delta )
		{
			UltraGridRow row = this.Row;

			if ( 0 != delta.Y && row != null )
			{
				// Row-layout bands resize the layout item instead of the row height, and stop
				// here.
				if ( this.RowLayoutAdjustHelper( delta ) )
					return;

				int newBaseHeight = row.BaseHeight + delta.Y;

				// Commit any data in the current row.
				if ( row.Layout.ActiveCell != null && row.Layout.ActiveCell.IsInEditMode )
				{
					// Resizing is abandoned when leaving edit mode returns true.
					if ( row.Layout.ActiveCell.ExitEditMode() )
						return;
				}

				row.Band.ResizeRow( row, newBaseHeight, true );

				// make sure that the row is still visible
				RowScrollRegion rsr = (RowScrollRegion)this.Parent.GetContext( typeof(RowScrollRegion), true );

				// The row is scrolled back into view in case the resize pushed it out of the
				// visible region.
				if ( rsr != null )
					rsr.ScrollRowIntoView( row );
			}
		}

		/// <summary>
		/// Specifies whether the uielement supports autosizing
		/// </summary>
		private bool SupportsAutoSizing
		{
			get
			{
				if ( null != this.Row && this.Adjustable )
				{
					// for free and autofree row sizing allow autosizing
					if ( RowSizing.Free == this.Row.Band.RowSizingResolved ||
						RowSizing.AutoFree == this.Row.Band.RowSizingResolved )
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// OnDoubleClick
		/// </summary>
		/// <param name="adjustableArea"></param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			if ( adjustableArea && this.SupportsAutoSizing )
			{
				this.Row.PerformAutoSize();
				return;
			}

			base.OnDoubleClick( adjustableArea );
		}

		#endregion Public Methods and Properties

		#region Overridden Drawing Code for the Row Selector

		/// <summary>
		/// Specifies whether the element should respond to mouse tracking states (MouseOver and MouseDown)
		/// </summary>
		protected override bool ActiveThemeMouseTracking
		{
			get
			{
				switch ( this.HeaderStyle )
				{
					case Infragistics.Win.HeaderStyle.WindowsXPCommand:
					case Infragistics.Win.HeaderStyle.XPThemed:
					case Infragistics.Win.HeaderStyle.WindowsVista:
						return true;

					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Draws the element's background and borders according to the active theme.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		/// <returns>Returns true if this element was drawn using a theme</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			bool renderThemed = ( this.HeaderStyle == Infragistics.Win.HeaderStyle.XPThemed );

			// Only the XPThemed style draws through the theme; the image is drawn on top only if
			// theme drawing succeeded.
			if ( renderThemed && base.DrawTheme( ref drawParams ) )
			{
				this.DrawImage( ref drawParams );
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns a enum value of type UIElementState morphed to a UIElementButtonState (for library internal use only)
		/// </summary>
		protected override UIElementButtonState HeaderState  
		{
			get
			{
				// Selected or captured rows draw pressed, whatever the mouse state.
				if ( this.Row.Selected ||
					this.HasCapture )
					return UIElementButtonState.MouseDownAndOver;

				return base.HeaderState;
			}
		}

		/// <summary>
		/// Returns the style used to draw the element.
		/// </summary>
		protected override HeaderStyle HeaderStyle
		{
			get { return this.Row.BandInternal.RowSelectorStyleResolved; }
		}

		/// <summary>
		/// Returns true if the front border needs to be drawn
		/// </summary>
		protected override bool RequiresSeparator
		{
			get
			{
				// Yes if we are hot-tracking 
				return ( 0 != ( this.HeaderState & UIElementButtonState.MouseOver ) );
			}
		}

		#endregion Overridden Drawing Code for the Row Selector

		#region Overrides

		/// <summary>
		/// Offsets the rect associated with this element (and its children) by 
		/// the the specified amount.
		/// </summary>
		/// <param name="deltaX">The delta X.</param>
		/// <param name="deltaY">The delta Y.</param>
		/// <param name="recursive">True if the child elements should be 
		/// moved recursively</param>
		public override void Offset( int deltaX, int deltaY, bool recursive )
		{
			// The cached icon rect is not a child element, so it has to be moved along with the
			// element.
			if ( ! this.rowIndicatorIconRect.IsEmpty )
				this.rowIndicatorIconRect.Offset( deltaX, deltaY );

			base.Offset( deltaX, deltaY, recursive );
		}

		#endregion Overrides

		#region MouseEnterLeave

		private void OnMouseEnterLeave( bool enter )
		{
			RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, enter );
		}

		/// <summary>
		/// Override for detecting when the pointer enters the element's area.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.OnMouseEnterLeave( true );
			base.OnMouseEnter();
		}

		/// <summary>
		/// Override for detecting when the pointer leaves the element's area.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.OnMouseEnterLeave( false );
			base.OnMouseLeave();
		}

		#endregion MouseEnterLeave

		/// <summary>
		/// AppStyling - show the row selector style for the row.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.Row.BandInternal, StyleUtils.Role.RowSelector ); }
		}
	}
}
