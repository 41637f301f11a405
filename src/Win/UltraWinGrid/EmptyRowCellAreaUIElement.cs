using System;
using System.Drawing;
using System.Diagnostics;
using System.Collections;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{

	/// <summary>
	/// The UIElment corresponding to the row selector and the non-scrollable cells of a row.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class EmptyRowCellAreaUIElement : RowCellAreaUIElementBase
	{
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
        public EmptyRowCellAreaUIElement(UIElement parent)
			: base(parent)
		{
		}

		
		#region Overridden Methods

		/// <summary>
		/// Returns a new cell element which will be used to display a particular cell.
		/// This element will be initialized via its InitCell method.
		/// </summary>
		/// <param name="oldElems">Ordered list of elements that are being released. 
		/// It is assumed that the new element will be inserted into this list at the 
		/// position it is returned from. This list may not be modified by 
		/// this method</param>	
		/// <returns>A new UIElement used tdisplay the cell</returns>
		protected override CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems )
		{
            // Reuse a released cell element of the same type when one exists, so repeated layout
            // passes do not allocate a new element each time.
            EmptyRowCellUIElement cellElem = (EmptyRowCellUIElement)UIElement.ExtractExistingElement(oldElems, typeof(EmptyRowCellUIElement), true);			

			if ( cellElem == null )
                return new EmptyRowCellUIElement(this);

			return cellElem;
		}

		/// <summary>
		/// Called to generate the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// This function will be called when the child elements of an element
			// have been destroyed and need to be recreated based on the
			// element's current rect, scroll position, styles, borders, etc.

            EmptyRowCellUIElement prefixElem = null;

            // Only empty rows carry the empty-row settings this layout depends on; any other row
            // type falls back to the base layout.
            UltraGridEmptyRow row = this.Row as UltraGridEmptyRow;

            if ( null == row ) 
            {
                Debug.Fail("The row isn't a UltraGridEmptyRow");
                base.PositionChildElements();
                return;
            }

			UltraGridBand band = row.BandInternal;
            EmptyRowStyle style = row.EmptyRowSettings.Style;
			
			// Add an empty "pre-row" cell for an empty row too, so the empty cell elements are 
			// drawn.
			if ( ( EmptyRowStyle.PrefixWithEmptyCell == style ) )
			{
				// The first non-chaptered column gives the prefix cell a column context; with no
				// such column no prefix cell is built.
				UltraGridColumn prefixCol = band.Columns.GetFirstNonChapteredColumn();
				if ( null != prefixCol )
				{
                    prefixElem = (EmptyRowCellUIElement)UIElement.ExtractExistingElement((ArrayList)childElementsCollection, typeof(EmptyRowCellUIElement), true);
					if ( null == prefixElem )
                        prefixElem = new EmptyRowCellUIElement(this);

					// Initialize the pre-row cell. Pass in the first cell in the row.
					CellUIElementBase cellUIElem = (CellUIElementBase)
						UIElement.ExtractExistingElement( (ArrayList)this.childElementsCollection, 
						typeof(CellUIElementBase), true);
					// If an existing cell element already has a column, the prefix cell takes that
					// column instead of the first non-chaptered one.
					if ( null != cellUIElem && null != cellUIElem.Column )
						prefixCol = cellUIElem.Column;

					prefixElem.InitializeCell( prefixCol, row );

					// Should we include the borders in area deduction?
					bool canMergeBorders = band.Layout.CanMergeAdjacentBorders( row.BorderStyleCellResolved );

					// When adjacent borders merge, the prefix cell uses the full rect so its
					// border overlaps the neighbour's instead of sitting inside it.
					System.Drawing.Rectangle rcEffective = canMergeBorders 
						? this.Rect : this.RectInsideBorders;

					System.Drawing.Rectangle rcPreCell   = rcEffective;
					// The prefix cell spans from the left edge up to where the cells begin.
					rcPreCell.Width = row.BeginCellsAt;

					// The pre-row cell is drawn with borders that are equal to the 
					// borders drawn bu the Rowselector element. If the row selector element 
					// extent is less than those borders or if row selector element is not visible 
					// for some other reason then draw the pre row cell covering bodrer to the left 
					// most border so that the border doesn't look offset.
					if ( ! band.UseRowLayoutResolved && band.RowSelectorExtent > 0 
                        && band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) )
						rcPreCell.Width--;

                    // Widening by one pixel lets the merged border reach the leftmost border; with
                    // a visible row selector and no row layout this cancels the earlier decrement.
                    if ( canMergeBorders && ( !band.UseRowLayoutResolved ||
                        band.RowSelectorExtent == 0 ) )
						rcPreCell.Width++;
			
					// Make sure that the pre-row cell doesn't exceed the area.
					rcPreCell.Width = Math.Min( rcPreCell.Width, rcEffective.Width );

					// The width is capped at the effective area, so the prefix cell never extends
					// past this element.
					prefixElem.Rect = rcPreCell;
				}
			}

			// Call our base class.
			base.PositionChildElements();

			// If the pre-row element was created/updated add it to the child elements.
			if ( null != prefixElem )
				this.ChildElements.Add( prefixElem );
		}			
    
        #endregion Overridden Methods
	}
}
