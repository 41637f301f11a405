namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Infragistics.Win;
    using System.Drawing;
    using System.Drawing.Design;
    using Infragistics.Win.UltraWinGrid.Design;
    using System.Runtime.InteropServices;
	using System.Windows.Forms;

	#region RowCellAreaUIElementBase

	/// <summary>
	/// The user interface element that encompasses the cells (<see cref="CellUIElement"/>) and auto-preview (<see cref="RowAutoPreviewUIElement"/>) associated with a <see cref="UltraGridRow"/> or <see cref="UltraGridGroupByRow"/>.
	/// </summary>
	/// <seealso cref="CellUIElement"/>
	/// <seealso cref="RowAutoPreviewUIElement"/>
	[System.Runtime.InteropServices.ComVisible(true)]
	public abstract class RowCellAreaUIElementBase : AdjustableUIElement
	{
		private UltraGridRow	previousRow;

		private bool			wasActiveRow;

		private bool			wasSelectedRow;

		private bool			inFirstCardAreaRow;
		private bool			inLastCardAreaCol;

		/// <summary>
		/// A flag used to force the cell elements to be repositioned and resynced.
		/// </summary>
		internal bool cellElemsDirty;

		internal int cellSpacingResolved;

		// The row member is used in some places for parent rows as well. Use Row property instead. It gets the
		// row off the parent element as well.
		// 
		private UltraGridRow row;

		internal bool usingFixedHeaders;

		internal bool mergeableCellBordersBetweenRows;

		/// <summary>
		/// Creates the cell element, reusing one from the specified collection where possible.
		/// </summary>
		/// <param name="oldElems">The elements available for reuse.</param>
		/// <returns>The cell element.</returns>
		protected abstract CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems );

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="parent"></param>
		public RowCellAreaUIElementBase( UIElement parent ) 
			: base( parent, false, true ) 
		{
		}

		/// <summary>
		/// The row to which the area belongs.
		/// </summary>
		public UltraGridRow Row
		{
			// Returns the cached row when InitCachedInfo has set one; otherwise it asks the parent
			// row element, or the parent's context.
			get 
			{
				if ( this.row != null )
					return this.row;

				RowUIElementBase rowElem = this.parentElement as RowUIElementBase;
				if ( rowElem != null )
					return rowElem.Row;
				else
					return (UltraGridRow)this.Parent.GetContext( typeof( UltraGridRow ) ); 
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the element's children are clipped
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
                // With fixed headers, scrolling cells run under the fixed area, so children must
                // be clipped to this element.
                if (this.usingFixedHeaders)
                    return true;

				return base.ClipChildren;
			}
		}

		/// <summary>
		/// OnClick
		/// </summary>
		protected internal override void OnClick()
		{
            // Don't activate the row when the grid doesn't have focus.
			UltraGrid grid = this.Row.Layout.Grid as UltraGrid;
            // The active row is left as it is when the grid has no focus.
            if (grid != null && grid.HasFocus == false)
                return;

			this.Row.Band.Layout.Grid.ActiveRow = this.Row;
		}

		private void PositionLayoutElements( bool dirtyCellElems )
		{
			UltraGridRow row = this.Row;
			UltraGridBand band = row.BandInternal;

			UIElementsCollection oldElems = this.ChildElements;
			// Clearing the collection makes the layout start from an empty child list, while the
			// old list serves as a pool for reuse.
			this.childElementsCollection = null;

			Rectangle rcArea = this.Rect;

			//If the row has auto preview height, then we reduce the
			//previous row height by the auto preview height.
			RowAutoPreviewUIElement autoPreviewElement  = null;
			// Cache this since it is used more than once.
			int autoPreviewHeight;
			if (row.AutoPreviewEnabled == false)
				autoPreviewHeight = 0;
			else
				autoPreviewHeight = row.AutoPreviewHeight;

			if (autoPreviewHeight > 0)
			{
				#region auto preview

				DataAreaUIElement dataArea = (DataAreaUIElement)this.Parent.GetAncestor(typeof(DataAreaUIElement));

				// In the row layout designer no preview is carved out, and the cells keep the full
				// height.
				if (dataArea == null || !dataArea.RowLayoutDesignerElement)
				{
					// The preview takes the bottom autoPreviewHeight pixels. When borders merge,
					// the cell area keeps one extra pixel so that it shares its bottom border with
					// the preview.
					Rectangle rcAutoPreview = new Rectangle( rcArea.X, rcArea.Bottom - autoPreviewHeight, rcArea.Width, autoPreviewHeight  );

					rcArea.Height -= autoPreviewHeight;

					if ( band.Layout.CanMergeAdjacentBorders(this.BorderStyle) ) 
						rcArea.Height++;

					autoPreviewElement = (RowAutoPreviewUIElement)UIElement.ExtractExistingElement(oldElems, typeof(RowAutoPreviewUIElement), true);
					if (autoPreviewElement == null)
						autoPreviewElement = new RowAutoPreviewUIElement(this, rcAutoPreview);

					autoPreviewElement.Rect = rcAutoPreview;
				} 

				#endregion //auto preview
			} 

			//
			// Adjust for row selector extent
			//
			// Cache this since it is used more than once.
			int rowSelectorExtent = band.RowSelectorExtent;

			if ( rowSelectorExtent > 0 )
			{
				// When borders merge, the area extends one pixel less to the left, so it overlaps
				// the row selector's border instead of covering it.
				if ( band.Layout.CanMergeAdjacentBorders(this.borderStyle) )
					rowSelectorExtent--;

				// The area is extended left over the row selector, which matches the row-layout
				// coordinates that include the selector.
				rcArea.X -= rowSelectorExtent;
				rcArea.Width += rowSelectorExtent;
			}


			// Adjust for pre row area extent
			//
			if ( row.IsEmptyRow)
			{
				UltraGridEmptyRow emptyRow = (UltraGridEmptyRow)row;

				int beginCellsAt = emptyRow.BeginCellsAt; 
			
				switch ( emptyRow.EmptyRowSettings.Style )
				{
					case EmptyRowStyle.ExtendFirstCell:
					case EmptyRowStyle.PrefixWithEmptyCell:

						// These styles start cells after the pre-row area, the selector and the
						// group-by indent, so the empty row's cells line up with the data rows.
						beginCellsAt = band.PreRowAreaExtent + rowSelectorExtent + emptyRow.GroupByRowsHierarchyIndent;
						break;

					case EmptyRowStyle.HideRowSelector:
						beginCellsAt = rowSelectorExtent;
						break;
				} 

				rcArea.X += beginCellsAt;
				rcArea.Width -= beginCellsAt;
			} 

			#region Adjust for Fixed Headers contained in this

			//
			// Adjust for fixed headers contained in cell area
			//
            if (this.usingFixedHeaders)
			{
				ColScrollRegion colScrollRegion = (ColScrollRegion)this.GetContext(typeof(ColScrollRegion), true);

				if ( null != colScrollRegion )
				{
					int fixedHeadersAreaRight = band.GetFixedHeaders_OriginDelta(colScrollRegion);

					// The area moves left by the fixed headers' scroll offset, so the layout's
					// coordinates match the scrolled position.
					rcArea.X -= fixedHeadersAreaRight;
					rcArea.Width += fixedHeadersAreaRight;
				}
			} 

			#endregion //Adjust for Fixed Headers contained in this

			LayoutContainerCellArea cellArea = band.GetCachedLayoutContainerCellArea();
			// Cells may be reused as the same row only when there was a previous row and it is
			// this row.
			cellArea.Initialize( band, rcArea, this, oldElems, null == previousRow ? false : this.previousRow == row, dirtyCellElems ); 

			row.LayoutManager.LayoutContainer( cellArea, null );


			//We've extracted the auto preview and row prompt UIElem and adding them back to the elements collection here.
			if (null != autoPreviewElement)
				this.ChildElements.Add( autoPreviewElement );

			// The prompt element is added after the layout, so it is placed on top of the cells.
			RowPromptUIElement.AddRowPromptElementHelper( row, this, oldElems, null );

			if (oldElems != null)
			{
				//This will release the existing element from memory
				oldElems.DisposeElements();
			}
		}

		private void AddFixedCellSeparatorUIElement( UIElementsCollection oldElems, int fixedHeadersAreaRight )
		{
			AddFixedCellSeparatorUIElement( this, this.Row.Band, oldElems, fixedHeadersAreaRight );
		}

		internal static void AddFixedCellSeparatorUIElement( UIElement parent, UltraGridBand band, UIElementsCollection oldElems, int fixedHeadersAreaRight )
		{
			FixedCellSeparatorUIElement fixedSepElement =
			(FixedCellSeparatorUIElement) UIElement.ExtractExistingElement(oldElems, typeof(FixedCellSeparatorUIElement), true );

			if ( null == fixedSepElement )
				fixedSepElement = new FixedCellSeparatorUIElement( parent );
			
			fixedSepElement.Initialize( band );
			Rectangle rcParent = parent.Rect;
			// A one-pixel line placed at x = fixedHeadersAreaRight - 1 and running the full height
			// of the parent; for example, a boundary of 100 draws at x = 99.
			fixedSepElement.Rect = new Rectangle( fixedHeadersAreaRight - 1, rcParent.Y, 1, rcParent.Height );

			parent.ChildElements.Add( fixedSepElement );
		}

		#region Pool Performance


		private int childElementArrayCapacity = 5;

		/// <summary>
		/// The initial capacity of the child elements collection.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get { return this.childElementArrayCapacity; }
		}

		#endregion Pool Performance


		#region Cached Methods/Properties

		#region InitCachedInfo

        internal void InitCachedInfo()
        {
			// The cached row is cleared before Row is read, so that the lookup goes to the parent
			// element rather than returning the stale value.
			this.row = null;

        	UltraGridRow row = this.Row;

			this.row = row;

			if ( row == null )
				return;

			UltraGridBand band = row.BandInternal;
			
			this.rowBorderStyle = row.BorderStyleResolved;
			// Card rows draw no border of their own; the row border style is still kept for card
			// border calculations.
			this.borderStyle = row.IsCard ? UIElementBorderStyle.None : this.rowBorderStyle;
            this.cellBorderStyle = row.BorderStyleCellResolved;
            this.cellSpacingResolved = band.CellSpacingResolved;
            
			this.usingFixedHeaders = band.UseFixedHeaders;
        }
 

		#endregion InitCachedInfo

		#endregion

		/// <summary>
		/// Performs the positioning of the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Cached styles and flags are refreshed first because every step below reads them.
			this.InitCachedInfo();

			UltraGridRow row = this.Row;
			if ( null == row || null == row.BandInternal )
				return;

			UltraGridBand band = row.BandInternal;
			UltraGridLayout layout = band.Layout;

			//cache cellElemsDirty
			bool dirtyCellElems = this.cellElemsDirty;

			//clear the dirty flag
			this.cellElemsDirty = false;

			bool isActiveRow;
			bool isSelectedRow;

			Rectangle clipRect;

			// Row-layout mode delegates positioning to the layout manager, which needs previousRow
			// and the active and selected states to decide whether cell elements must be rebuilt.
			if ( band.UseRowLayoutResolved ) // row layout
			{
				isActiveRow			= row.IsActiveRowInternal;
				isSelectedRow		= row.Selected;

				if ( row.IsCard )
					this.PositionChildElementsForCard();
				else
					this.PositionLayoutElements( dirtyCellElems ||
						(this.previousRow != row ||
							this.wasActiveRow != isActiveRow ||
							this.wasSelectedRow != isSelectedRow) );

				// The states are recorded after positioning so that the next pass compares against
				// this one.
				previousRow			= row;
				wasActiveRow		= isActiveRow;
				wasSelectedRow		= isSelectedRow;

				return;
			}
			else // traditional row layout
			{
				if ( row.IsCard )
				{
					this.PositionChildElementsForCard();
					return;
				}

				ColScrollRegion colScrollRegion = ((RowColRegionIntersectionUIElement)this.GetAncestor(typeof(RowColRegionIntersectionUIElement))).ColScrollRegion;

				if ( null == colScrollRegion )
					return;

				// The current children are detached and kept as a pool for reuse; any left over in
				// the pool are disposed at the end.
				UIElementsCollection oldElems = this.ChildElements;
                this.childElementsCollection = null;

				// Set the capacity of the children elements collection so it doesn't need to
				// be expanded frequently while adding child element.
				//
				this.childElementArrayCapacity = 5 + oldElems.Count;
				if ( this.childElementArrayCapacity > 100 )
					this.childElementArrayCapacity = 100;

				Rectangle rcHeader = Rectangle.Empty;

				bool horzFound = false;
				int rowSelectorExtent = band.RowSelectorExtent;
				// Compares the cached row field with the previous row before previousRow is
				// overwritten; cell elements can be reused by column only while this holds.
				bool sameRow = this.row == this.previousRow;
				this.previousRow = row;

				isActiveRow = row.IsActiveRowInternal;

				// A change in active state, or an explicit dirty flag, makes every cell element be
				// fully repositioned instead of merely offset.
				bool activationRedraw = this.wasActiveRow != isActiveRow || dirtyCellElems;

				if ( false == activationRedraw )
				{
					// If row only had selected appearance, then force it to be reapplied
					if ( (band.HasOverride && band.Override.HasSelectedRowAppearance)
						||
						(null != layout && layout.HasOverride && layout.Override.HasSelectedRowAppearance) )
					{
						activationRedraw = ( this.wasSelectedRow != row.Selected );
					}
				}
				
				// Now cache the current active row and selected state
				wasActiveRow = isActiveRow;					
				wasSelectedRow = row.Selected;				

				clipRect = this.ClipRect;

                // Adjacent cell borders can be shared only with zero cell spacing and a border
                // style that supports merging. When shared, each cell but the first is widened one
                // pixel to the left so that its border overlaps its neighbour's.
                bool mergeableCellBorders = 0 == cellSpacingResolved
                    && layout.CanMergeAdjacentBorders( cellBorderStyle );

                // Borders can be shared between rows only when the row itself draws no border;
                // AddElementHelper then grows level-0 cells one pixel upward.
                this.mergeableCellBordersBetweenRows = UIElementBorderStyle.None == this.borderStyle
                    && this.cellSpacingResolved < 1
                    && layout.CanMergeAdjacentBorders( this.cellBorderStyle );

				int fixedHeadersAreaRight = 0;

				CellUIElementBase cellElem = null;

				bool fixedHeadersProcessed = false;

				Rectangle rcRow = this.Rect;

				VisibleHeadersCollection headers = colScrollRegion.VisibleHeaders;
				int headersCount = headers.Count;
					
				for(int i = 0; i < headersCount; i++)
				{
					VisibleHeader vh = headers[ i ];
					HeaderBase header = vh.Header;
					
					// Make sure we check for null header since the colscrollregion's
					// virtual headers might be empty
					if ( null == header )
						continue;

					// If there is no captioned header then use the first one that
					// belongs to this band
					if ( header.Band != band )
					{
						// Visible headers of one band appear together in sequence, so the first
						// header of another band after a match ends the loop.
						if ( horzFound )
							break;
					}
					else
					{
						horzFound = true;

						rcHeader.Y = rcRow.Top;
						rcHeader.Height = rcRow.Height;
						rcHeader.X = header.GetOnScreenOrigin(colScrollRegion, false);
						// The header extent includes the row selector width, which is taken back
						// out here so that the cell covers only the column area.
						rcHeader.Width = header.Extent - header.RowSelectorExtent;

						// If this is the last header and there is extra
						// room in this row then add it to this last header
						if (header.LastItem && layout.AutoFitExtendLastColumn &&
							rcHeader.Right < rcRow.Right)
							rcHeader.Width += rcRow.Right - rcHeader.Right;

						if ( row.AutoPreviewEnabled )
							rcHeader.Height -= row.AutoPreviewHeight;
						
						if ( header.IsGroup )
						{
							// If its a group then position off the group's columns
							IEnumerable<UltraGridColumn> groupCols = header.Group.ColumnsResolved;

							if ( null == groupCols )
								continue;

                            foreach ( UltraGridColumn col in groupCols )
                            {
                                if ( null != col && 
                                    false == col.HiddenResolved && 
                                    false == LayoutContainerHelper.IsCellHidden(row, col) )
                                {
                                    Rectangle rcColumn = rcHeader;

                                    rcColumn.X += col.RelativeOrigin;
                                    rcColumn.Width -= col.RelativeOrigin;

                                    // In the first group, later columns are moved left by the row
                                    // selector extent; the first column already sits after the
                                    // selector.
                                    if ( header.FirstItem && false == col.FirstItem )
                                        rcColumn.X -= rowSelectorExtent;

									// The last column in a level runs to the right edge of the
									// group header, so it absorbs whatever width is left over.
									rcColumn.Width = col.LastItemInLevel ? rcHeader.Right - rcColumn.Left : col.GetActualWidth( );

									if ( mergeableCellBorders )
									{
										if ( false == header.FirstItem || false == col.FirstItemInLevel )
										{
											rcColumn.X--;
											rcColumn.Width++;
										}
									}

									bool headerFixed = false;
									if ( this.usingFixedHeaders )
									{
										headerFixed = band.IsHeaderFixed( colScrollRegion, col.Header );

										// The cell is entirely hidden behind the fixed headers
										if ( !headerFixed && rcColumn.Right <= fixedHeadersAreaRight )
											continue;
									}

									UIElement elem = this.AddElementHelper( oldElems, typeof( CellUIElementBase ), rcColumn, clipRect, row, col, ref sameRow, activationRedraw, false );
                                    
                                    cellElem = elem as CellUIElementBase;										

                                    if ( usingFixedHeaders && ( null != cellElem ) )
                                    {
                                        // The separator is added once, when the first non-fixed
                                        // cell is met; by then fixedHeadersAreaRight holds the
                                        // right edge of the fixed cells placed before it.
                                        if ( !headerFixed && !fixedHeadersProcessed )
                                        {
                                            this.AddFixedCellSeparatorUIElement( oldElems, fixedHeadersAreaRight );
                                            fixedHeadersProcessed = true;
                                        }

                                        Rectangle rcClipArea = Rectangle.Empty;

                                        rcColumn = elem.Rect;
                                        // A scrolling cell that starts under the fixed area is
                                        // clipped to the part to the right of it. For example, a
                                        // cell spanning 80 to 140 with the fixed area ending at
                                        // 100 is clipped to 100 to 140, a width of 40.
                                        if ( ( rcColumn.Left < fixedHeadersAreaRight ) && !headerFixed )
                                        {
                                            rcClipArea = rcColumn;
                                            rcClipArea.Width = rcClipArea.Right - fixedHeadersAreaRight;
                                            rcClipArea.X = fixedHeadersAreaRight;
                                            
                                            if ( rcClipArea.Width <= 0 )
                                            {
                                                this.ChildElements.Remove(cellElem);
                                                continue;
                                            }
                                        }

                                        // Only fixed cells on the left push the boundary; cells
                                        // fixed on the right do not enlarge the left fixed area.
                                        if ( headerFixed && !header.FixOnRightResolved )
                                            fixedHeadersAreaRight = Math.Max(fixedHeadersAreaRight, cellElem.Rect.Right );

                                        // An empty rectangle is passed for cells that need no
                                        // clipping.
                                        cellElem.InternalSetClipSelfRegion(rcClipArea);
                                    }
                                }	
                            }
						}
						else
						{
							UltraGridColumn col = header.Column;

							if ( false == LayoutContainerHelper.IsCellHidden( row, col ) )
							{
								if ( mergeableCellBorders )
								{
									// In this branch the first header keeps its left edge only on
									// an UltraGrid; in other grid types every cell is widened one
									// pixel to the left.
									if ( false == layout.Grid is UltraGrid ||
										false == header.FirstItem )
									{
										rcHeader.X--;
										rcHeader.Width++;
									}
								}

								bool headerFixed = false;
								if ( this.usingFixedHeaders )
								{
									headerFixed = band.IsHeaderFixed( colScrollRegion, header );

									// The cell is entirely hidden behind the fixed headers
									if ( !headerFixed && rcHeader.Right <= fixedHeadersAreaRight )
										continue;
								}

								UIElement elem = this.AddElementHelper( oldElems, typeof( CellUIElementBase ), rcHeader, clipRect, row, col, ref sameRow, activationRedraw, false );

								// We need to delete any elements that are outside of
								// the fixed headers and add a fixed header bar element
								// if we have at least one fixed header
								cellElem = elem as CellUIElementBase;										

								if ( usingFixedHeaders && ( null != cellElem ) )
								{
									// add the fixed header bar if we haven't already
									if ( !headerFixed && !fixedHeadersProcessed )
									{
                                        this.AddFixedCellSeparatorUIElement( oldElems, fixedHeadersAreaRight );
										fixedHeadersProcessed = true;
									}

									Rectangle rcClipArea = Rectangle.Empty;

									// The element's rect is read back because AddElementHelper may
									// have adjusted it for spacing and borders.
									rcHeader = elem.Rect;

									if ( ( rcHeader.Left < fixedHeadersAreaRight ) && !headerFixed )
									{
										rcClipArea = rcHeader;
										rcClipArea.Width = rcClipArea.Right - fixedHeadersAreaRight;
										rcClipArea.X = fixedHeadersAreaRight;
										
										// this element should be hidden since it is entirely
										// obscured by the fixed headers
										if ( rcClipArea.Width <= 0 )
										{
											ChildElements.Remove( cellElem );
											continue;
										}
									}

									if ( headerFixed && !header.FixOnRightResolved )
										fixedHeadersAreaRight = Math.Max( fixedHeadersAreaRight, cellElem.Rect.Right );

									cellElem.InternalSetClipSelfRegion(rcClipArea);
								} // if ( usingFixedHeaders && ( null != cellElem ) )
							}		
						}
					}
				}

				// Make sure that if we were using fixedheaders we also use them for the "empty" portion of the dataArea
				if ( usingFixedHeaders && false == fixedHeadersProcessed && fixedHeadersAreaRight > 0 )
				{
					this.AddFixedCellSeparatorUIElement( oldElems, fixedHeadersAreaRight );
					fixedHeadersProcessed = true;
				}

				if ( usingFixedHeaders )
				{
					// A separator is also placed at the left edge of the first header returned
					// here; the true argument selects which fixed headers are returned.
					HeaderBase[] fixedHeaders = band.GetFixedHeaders(colScrollRegion, true);
                            
					if ( null != fixedHeaders && fixedHeaders.Length > 0 )
						this.AddFixedCellSeparatorUIElement( oldElems, fixedHeaders[0].GetOnScreenOrigin(colScrollRegion, false));
				}

				if ( row.AutoPreviewEnabled )
				{
					Rectangle rcHeader2 = rectValue;
					
					// Cache this since it is used more than once.
					int autoPreviewHeight = row.AutoPreviewHeight;

					if ( rcHeader2.Height > 0 && autoPreviewHeight > 0 )
					{
						// The preview starts one pixel above the bottom minus its height and is
						// one pixel taller, so it overlaps the last pixel row of the cells.
						int top = rcHeader2.Bottom - autoPreviewHeight - 1;

						rcHeader2.Height = autoPreviewHeight + 1;
						rcHeader2.Y = top;

						if ( layout.CanMergeAdjacentBorders(BorderStyle) )
						{
							rcHeader2.Y--;
							rcHeader2.Height++;
						}

						AddElementHelper( oldElems, typeof( RowAutoPreviewUIElement), rcHeader2, clipRect, row, null, ref sameRow, activationRedraw, false );
					}
				}

				// Always call this method because we always want to remove the RowPromptUIElement
				// if the band doess not show prompts.
				RowPromptUIElement.AddRowPromptElementHelper( row, this, oldElems, null );

				if (oldElems != null)
				{
					//This will release the existing element from memory
					oldElems.DisposeElements();
				}
			}
        }

		internal UIElement AddElementHelper( UIElementsCollection oldList, Type type, Rectangle rcElement, Rectangle rcClip, UltraGridRow row, UltraGridColumn column, ref bool sameRow, bool activeRowStatusChanged, bool rowLayoutMode)
		{
			if ( false == rowLayoutMode )
				row.AdjustCellUIElementRect( this, column, ref rcElement ); //can change the row rcElement if necessary

			// In traditional layout a cell outside the clip rect gets no element, and null is
			// returned; callers have to handle that.
			if ( false == rowLayoutMode && false == rcElement.IntersectsWith( rcClip ) )
				return null;

			UIElement elem = null;
			
			if ( typeof(CellUIElementBase) == type )
			{
				if ( null == column )
					return null;
				else
				{
					if (false == rowLayoutMode)
					{
						column.AdjustForRowBorders( ref rcElement );

						column.AdjustForCellLevel( ref rcElement, row );

						column.AdjustForCellSpacing( ref rcElement );

						// Handle adjacent borders between rows.
						// 
						if ( this.mergeableCellBordersBetweenRows )
						{
							// Only level-0 cells of rows with no spacing before or after move up
							// one pixel, so that they share the border of the row above.
							if ( 0 == column.LevelResolved
								&& row.RowSpacingBeforeResolved < 1
								&& row.RowSpacingAfterResolved < 1
								)
							{
								rcElement.Y--;
								rcElement.Height++;
							}

							if ( column.FirstItemInLevel && column.Band.RowSelectorExtent > 0 )
							{
								if ( null == column.GroupResolved || column.GroupResolved.FirstItem )
								{
									rcElement.X--;
									rcElement.Width++;
								}
							}
						}
					}

					if ( this.usingFixedHeaders )
					{
						Rectangle rc = this.Rect;
						// A cell that starts one pixel inside this element's left edge is moved
						// onto that edge. In row layout mode this happens only when the column has
						// no left inset.
						if ( rc.X + 1 == rcElement.X )
						{
							if ( false == rowLayoutMode 
								|| RowLayoutColumnInfo.GetItemInsetsHelper(column).Left == 0 )
							{
								rcElement.X--;
								rcElement.Width++;  //if we move it one to the left, we need
									//to increase the rect by one also
							}
						}
					}

					CellUIElementBase cellElem = this.GetCellElement( oldList, rcElement, row, column, ref sameRow, activeRowStatusChanged );

					elem = cellElem;
				
					UltraGridCell cell = row.GetCellIfAllocated(column);
					// Uses the cell's own activation when the cell object exists; otherwise it
					// uses the row's resolved activation, so that no cell object is created just
					// for this check.
					elem.Enabled = !( Activation.Disabled == ( null != cell ? cell.ActivationResolved : row.GetResolvedCellActivation(column) ) );
				}
			}
			else if ( typeof(RowAutoPreviewUIElement) == type )
			{
				if ( null == row  )
					return null;

				// Keeps the preview at least one pixel wide and high, so that a zero or negative
				// size never reaches the element. For example, a width of 0 becomes 1.
				rcElement.Width = Math.Max(rcElement.Right, rcElement.Left + 1) - rcElement.X;
				rcElement.Height = Math.Max(rcElement.Bottom, rcElement.Top + 1) - rcElement.Y;
				// elem is always null at this point, so a new preview element is created every
				// time and the old one is disposed with the pool.
				if ( null == elem )
					elem = new RowAutoPreviewUIElement( this, rcElement );
				else
					elem.Rect = rcElement;
			}

			if ( elem != null )
				this.ChildElements.Add( elem );

			return elem;
		}

		private CellUIElementBase GetCellElement(  UIElementsCollection oldList, Rectangle rcElement, UltraGridRow row, UltraGridColumn column, ref bool sameRow, bool activeRowStatusChanged )
		{
			CellUIElementBase			cellElem = null;
			int					oldListCount, i;
			CellUIElementBase	tempCellElem;

			if ( sameRow )
			{
				oldListCount = oldList.Count;

				// oldList.Count is read above before this null check, so a null list throws there
				// rather than being caught here.
				if ( null == oldList || oldListCount < 1)
					sameRow = false;
				else 
				{
					for  (i=0; i<oldListCount; i++)
					{
						if ( oldList[i] is CellUIElementBase )
						{
							tempCellElem = (CellUIElementBase)oldList[i];
                        
							if ( tempCellElem.Column == column )
							{
								if ( tempCellElem.Row == row )
								{
									cellElem = tempCellElem;
									// Nulling the slot removes the element from the old list so it
									// is not disposed at the end of positioning, and so it cannot
									// be handed out a second time.
									oldList[ i ] = null;
								}
								else
									sameRow = false;

								break;
							}
						}
					}
				}
			}

			// try to reuse a cellelement when changing rows
			//
			if ( null != cellElem )
			{
				// Have to do this before we set the rect of the element because it might be the
				// same element.
				//
				Rectangle oldRect = cellElem.Rect;
				// Offsetting keeps the element's existing children and only shifts them; it is
				// allowed only when the size, the active state and the column's child cache
				// version are all unchanged. Otherwise assigning Rect forces a full reposition.
				if ( !activeRowStatusChanged && rcElement.Size == oldRect.Size && cellElem.VerifiedCellChildElementsCacheVersion == column.CellChildElementsCacheVersion )
					cellElem.Offset( rcElement.Left - oldRect.Left, rcElement.Top - oldRect.Top, true );
				else
					cellElem.Rect = rcElement;

				return cellElem;
			}
			else
			{
				if ( false == sameRow )
				{
					// Remembers the last cell element seen, so that if no element for this column
					// exists, some other cell element is still reused instead of a new one being
					// created.
					int cellElemIndex = -1; // Index of a cell element that we can update

					int	oldListLength = oldList.Count;

					for (i=0; i<oldListLength; i++)
					{
						if ( oldList[i] is CellUIElementBase )
						{
							cellElemIndex = i;
							tempCellElem = (CellUIElementBase)oldList[i];

							// Now try to get a cell element with the same column
							if ( tempCellElem != null && tempCellElem.Column == column )
							{
								cellElem = tempCellElem;
								oldList[ i ] = null;
								break;
							}
						}
					}

					// Get an updateable element if there is one
					if ( null == cellElem && -1 != cellElemIndex )
					{
						cellElem = (CellUIElementBase)oldList[ cellElemIndex ];
						oldList[ cellElemIndex ] = null;
					}
				}
				else
				{
					// We are in the same row, just try to find a cell element to update
					for ( i = oldList.Count - 1; i >= 0; i-- )
					{
						if ( oldList[ i ] is CellUIElementBase )
						{
							cellElem = (CellUIElementBase)oldList[ i ];
							oldList[ i ] = null;
							break;
						}
					}
				}
			}

			// Only when the old list had no cell element left is a new one created; passing null
			// means there is nothing to reuse from.
			if ( null == cellElem )
				cellElem = (CellUIElementBase)this.CreateCellUIElement( null );


			cellElem.InitializeCell( column, row );

			cellElem.Rect = rcElement;

			return cellElem;
		}


		private void PositionChildElementsForCard()
		{
			UltraGridRow row = this.Row;
			UltraGridBand band = row.Band;

			UIElementsCollection oldElems = this.childElementsCollection;
			childElementsCollection = null;

			if ( band.UseRowLayoutResolved ) 
			{
				LayoutContainerCardCellArea cardCellArea = band.GetCachedLayoutContainerCardCellArea();
				
				cardCellArea.Initialize( band, this.Rect, this, oldElems );

				band.RowLayoutManager.LayoutContainer( cardCellArea, null );
			}
			else
			{
				// Horizontal cell borders merge only with zero cell spacing.
				bool fMergeableHorizontalCellBorders = ( 0 == band.CellSpacingResolved && band.Layout.CanMergeAdjacentBorders( this.cellBorderStyle ) );

				bool fMergeableVerticalCellBorders;
				// When the row border merges, the vertical cell borders follow it. With merged
				// labels and horizontal card spacing, they never merge. Otherwise, they follow the
				// cell border style.
				if ( band.Layout.CanMergeAdjacentBorders( this.rowBorderStyle ) )
					fMergeableVerticalCellBorders = 0 == band.CellSpacingResolved && row.Layout.CanMergeAdjacentBorders( this.rowBorderStyle );
				else if ( 0 != row.Band.CardSpacingHorizontal && CardStyle.MergedLabels == row.Band.CardSettings.StyleResolved )
					fMergeableVerticalCellBorders = false;
				else
					fMergeableVerticalCellBorders = 0 == band.CellSpacingResolved && row.Layout.CanMergeAdjacentBorders( this.cellBorderStyle );

				bool fMergeableBottomCellBorder = 0 == band.CellSpacingResolved && row.Layout.CanMergeAdjacentBorders( this.rowBorderStyle );

				HeaderBase lastDisplayableLabel = band.GetLastDisplayableCardLabel(this.Row);

				bool fTopMostItem = true;
				int				nTotalHeight = 0;

				int headerLength			= band.OrderedHeaders.Count;

				for( int i = 0; i < headerLength; i++ )
				{
					HeaderBase header = band.OrderedHeaders[ i ];

					if ( null == header || header.Hidden == true )
						continue;

					if ( header.IsGroup )  
					{					
						IEnumerable<UltraGridColumn> groupCols = header.Group.ColumnsResolved;
						
						if ( null == groupCols )
							continue;

						foreach ( UltraGridColumn groupCol in groupCols)
						{
							if ( (false == groupCol.Header.Hidden ) && groupCol.ShouldCellValueBeDisplayedInCard( this.Row ) )
							{
								Rectangle rcElement = RectInsideBorders;
								
								// Card cells are stacked from the top; each cell's height is added
								// to a running total. For example, cell heights of 20 and 18 place
								// the second cell at Top + 20.
								rcElement.Y = this.Rect.Top + nTotalHeight;
								rcElement.Height = groupCol.CardCellHeight;
								nTotalHeight += rcElement.Height;
								
								AddCardCellHelper( oldElems, rcElement, row, band, groupCol, fMergeableHorizontalCellBorders, fMergeableVerticalCellBorders, fMergeableBottomCellBorder, fTopMostItem, header.Equals( lastDisplayableLabel ), false );
								// Only the first displayed cell counts as the top item; it keeps
								// its top border unless the rules in
								// AdjustElementRectForBorderOverlap say otherwise.
								fTopMostItem = false;
							}
						}
					}
					else
					{
						UltraGridColumn col = header.Column;

						if( col.ShouldCellValueBeDisplayedInCard( this.Row ) )
						{						
							Rectangle rcElement = RectInsideBorders;
							
							rcElement.Y = this.Rect.Top + nTotalHeight;
							rcElement.Height = col.CardCellHeight;
							nTotalHeight += rcElement.Height;
	                        
							AddCardCellHelper( oldElems, rcElement, row, band, col, fMergeableHorizontalCellBorders, fMergeableVerticalCellBorders, fMergeableBottomCellBorder, fTopMostItem, header.Equals( lastDisplayableLabel ), false );
							fTopMostItem = false;
						}
					}
				}
			}

			RowPromptUIElement.AddRowPromptElementHelper( row, this, oldElems, null );

			if( null != oldElems )
				oldElems.DisposeElements();
		}

		internal void AddCardCellHelper( UIElementsCollection oldElements, Rectangle rcElement, UltraGridRow row, UltraGridBand band, UltraGridColumn column, bool overlapTopCellBorder, bool overlapLeftRightCellBorder, bool overlapBottomCellBorder, bool isFirstItem, bool isLastItem, bool rowLayoutMode )
		{
			if ( false == rowLayoutMode )
				row.AdjustCellUIElementRect( this, column, ref rcElement ); //can change the row rcArea if necessary

			// Card cells that fall wholly outside this element get no element.
			if ( false == rcElement.IntersectsWith( rectValue )	)
				return;

			if ( false == rowLayoutMode )
			{
				column.AdjustForCellSpacing( ref rcElement );
				
				this.AdjustElementRectForBorderOverlap( ref rcElement, row, band, overlapTopCellBorder, overlapLeftRightCellBorder, overlapBottomCellBorder, isFirstItem, isLastItem );
			}

			CellUIElementBase cellElem = this.CreateCellUIElement( oldElements);

			cellElem.InitializeCell( column, row );

			cellElem.Rect = rcElement;

			UltraGridCell cell = row.GetCellIfAllocated( column );
			cellElem.Enabled = !( Activation.Disabled == ( null != cell ? cell.ActivationResolved : ( row == null ? Activation.Disabled : row.GetResolvedCellActivation( column ) ) ) );
			this.ChildElements.Add( cellElem );
		}


		// Adjust the rect so that it is 1 more than the borders that are to be removed.
		//
		private void AdjustElementRectForBorderOverlap( ref Rectangle rcElement, UltraGridRow row, UltraGridBand band, bool overlapTopCellBorder, bool overlapLeftRightCellBorder, bool overlapBottomCellBorder, bool isFirstItem, bool isLastItem )
		{
			bool mergeableRow = band.Layout.CanMergeAdjacentBorders(this.rowBorderStyle);
			bool mergeableCardArea = band.Layout.CanMergeAdjacentBorders(band.BorderStyleCardAreaResolved);
			bool mergeableHeaderStyle = band.Layout.CanMergeAdjacentBorders(band.BorderStyleHeaderResolved);

			bool showCaption = band.CardSettings.ShowCaption;
			bool mergedLabels = band.CardSettings.StyleResolved == CardStyle.MergedLabels;
			bool firstRow = this.InFirstCardAreaRow; 

			if ( overlapTopCellBorder )
			{
				if( !isFirstItem )
				{
					rcElement.Y--;
					rcElement.Height++;
				}					
				else
				{
					// The first card cell moves up to share the border above only when there is no
					// caption and the first row, header, card area and spacing rules all allow it.
					if ( false == showCaption && 
						 (false == firstRow || mergeableRow || mergeableCardArea || 
							(mergeableHeaderStyle && band.HeaderVisible)) && 
						 (false == firstRow || false == band.HeaderVisible || false == mergeableHeaderStyle || 
								mergeableRow || mergeableCardArea || 
								band.CardSpacingVertical == 0) &&
						 (showCaption || mergeableRow || band.CardSpacingVertical == 0) )
					{
						rcElement.Y--;
						rcElement.Height++;
					}
				}
			}

			if ( overlapLeftRightCellBorder )
			{
				if( mergedLabels || mergeableHeaderStyle )
				{
					rcElement.X--;
					rcElement.Width++;
				}
					
				// In the last card column, the cell is widened to cover the right border only when
				// the row or the card area, with no horizontal spacing, can merge borders.
				if( this.InLastCardAreaCol )
				{
					if( mergeableRow || (mergeableCardArea && band.CardSpacingHorizontal == 0) )
					{
						rcElement.Width++;
					}
				}
				else if ( mergeableRow )
				{
					rcElement.Width++;
				}
				else if ( false == mergedLabels && false == mergeableCardArea && mergeableHeaderStyle && band.CardSpacingHorizontal == 0)
				{
					rcElement.Width++;
				}
			}

			// Only the last label is grown one pixel down, so that it overlaps the card's bottom
			// border.
			if ( overlapBottomCellBorder && isLastItem)
			{
				rcElement.Height++;
			}
		}


		/// <summary>Property to retrieve more complete appearance information about the element</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.Row.ResolveAppearance( ref appearance, ref requestedProps, false, this.IsRowHotTracking );
		}


		#region BorderStyle

		/// <summary>
		/// holds the cached border style of this object
		/// </summary>
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

		internal UIElementBorderStyle cellBorderStyle = UIElementBorderStyle.None;

		private UIElementBorderStyle rowBorderStyle = UIElementBorderStyle.None;


		/// <summary>
		/// Border style used by the element itself.   Used as a key to associate appearnaces
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
		}

		#endregion //BorderStyle

		#region DrawsFocusRect

		/// <summary>
		/// Returns true if this element draws the entire focus rect. The default implementation returns false.
		/// </summary>
		protected override bool DrawsFocusRect 
		{
			get 
			{
				UltraGridRow row = this.Row;

				// Active cell should take priority over active row since there is no active
				// row if the control doesn't have focus.
				// 
				if ( !row.IsActiveRowInternal || null != row.Band.Layout.ActiveCell )
					return false;

				RowScrollRegion rowSR = this.GetContext(typeof(RowScrollRegion)) as RowScrollRegion;
				ColScrollRegion colSR = this.GetContext(typeof(ColScrollRegion)) as ColScrollRegion;

				// check to see if its the active ss
				return ( rowSR == row.Layout.Grid.ActiveRowScrollRegion &&
						 colSR == row.Layout.Grid.ActiveColScrollRegion );
			}
		}

		#endregion //DrawsFocusRect

		#region BorderSides

		/// <summary>
		/// Returns which sides should be drawn.  The default imlementation
		/// returns <b>Border3DSide.All</b>
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return System.Windows.Forms.Border3DSide.All;
			}
		}
		#endregion //BorderSides

		#region Card AlphaBlending
		/// <summary>
		/// Draws the back color.
		/// </summary>
		/// <param name="drawParams">Parameters used to draw the element.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (this.Row.IsCard)
			{
				Alpha backAlpha = drawParams.AppearanceData.BackColorAlpha;

				bool isForPrinting = (this.ControlElement != null ? this.ControlElement.IsPrint : false);
                // Printing cannot use alpha levels, so an alpha-level back color is drawn opaque
                // instead.
                if(isForPrinting && backAlpha == Alpha.UseAlphaLevel)
                    backAlpha = Alpha.Opaque;

				// Transparent or alpha-level backs are not drawn here. The alpha is then checked
				// again after resolving the row's own appearance with the extra flag.
				if (backAlpha == Alpha.Transparent || Alpha.UseAlphaLevel == backAlpha)
					return;

				AppearancePropFlags requestProps = AppearancePropFlags.BackColorAlpha;
				AppearanceData appData = new AppearanceData();

				this.Row.ResolveAppearance(ref appData, ref requestProps, false,  this.IsRowHotTracking, true );
				
				backAlpha = appData.BackColorAlpha;
                if (isForPrinting && backAlpha == Alpha.UseAlphaLevel)
                    backAlpha = Alpha.Opaque;

				if (backAlpha == Alpha.Transparent || Alpha.UseAlphaLevel == backAlpha)
					return;

				base.DrawBackColor(ref drawParams);
			}
			else
				base.DrawBackColor(ref drawParams);
		}

		internal bool IsRowHotTracking
		{
			get
			{
				return GridUtils.IsRowHotTracking( this );
			}
		}
		#endregion	// Card AlphaBlending
		#region ImageBackground AlphaBlending
		/// <summary>
		/// Draws the background image.
		/// </summary>
		/// <param name="drawParams">Parameters used to draw the element.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			if (this.Row.IsCard)
			{
				Alpha backAlpha = drawParams.AppearanceData.ImageBackgroundAlpha;

				if (backAlpha == Alpha.Transparent || Alpha.UseAlphaLevel == backAlpha)
					return;

				AppearancePropFlags requestProps = AppearancePropFlags.ImageBackgroundAlpha;
				AppearanceData appData = new AppearanceData();

				this.Row.ResolveAppearance(ref appData, ref requestProps, false,  this.IsRowHotTracking, true );
				
				backAlpha = appData.ImageBackgroundAlpha;

				if (backAlpha == Alpha.Transparent || Alpha.UseAlphaLevel == backAlpha)
					return;

				base.DrawImageBackground(ref drawParams);
			}
			else
				base.DrawImageBackground(ref drawParams);
		}
		#endregion	// ImageBackground AlphaBlending

        // This supports merged cell borders.
        // 
        #region DrawBorders Overridden

        /// <summary>
        /// Override of the DrawBorders method.
        /// </summary>
        /// <param name="drawParams">The parameters that will be used to draw the element.</param>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            RowUIElementBase rowElem = this.Parent as RowUIElementBase;

            // If this row has merged cells, then don't draw the borders for those cells that are
            // merged. That will allow the merged borders to be drawn for first and last merged
            // cells at the datapresenter level.
            //
            Region clipRegion = null;
            Border3DSide borderSidesToDrawSystem = 0;
            if ( null != rowElem && rowElem.hasMergedCells )
            {
                // The current clip is saved, so that the exclusions below can be undone after the
                // base draw.
                clipRegion = drawParams.Graphics.Clip;

                UIElementsCollection childElems = this.ChildElements;
                for ( int i = 0, count = childElems.Count; i < count; i++ )
                {
                    CellUIElement cellElem = childElems[i] as CellUIElement;
                    MergedCellUIElement mergedCellElem = null == cellElem ? null : cellElem.MergedCellElement;

                    if ( null != mergedCellElem )
                    {
                        AppearanceData appData = new AppearanceData( );
                        AppearancePropFlags predsRequested = AppearancePropFlags.AllRender;
                        mergedCellElem.ResolveAppearance( ref appData, ref predsRequested );

                        // Only merged cells with a background that is not opaque, and that are not
                        // in edit mode, hide this row's border under them.
                        if ( !GridUtils.IsBackgroundOpaque( ref appData ) && !cellElem.IsInEditMode )
                        {
                            Rectangle cellElemRect = this.Rect;
                            Rectangle mergedCellElemRectClippedToThisElemRect = Rectangle.Intersect( cellElemRect, mergedCellElem.Rect );

                            // The merged cell's left, right, top and bottom edges that meet this
                            // element's edges are left out of the exclusion, because the merged
                            // cell draws those borders itself.
                            if ( mergedCellElemRectClippedToThisElemRect.X == cellElemRect.X )
                            {
                                // We are clipping the left border of the merged cell element, since it will always
                                // be drawn by itself ( in the datapresenter draw vertical lines method ).
                                //
                                mergedCellElemRectClippedToThisElemRect.X++;
                                mergedCellElemRectClippedToThisElemRect.Width--;
                            }
                            if ( mergedCellElemRectClippedToThisElemRect.Right == cellElemRect.Right )
                            {
                                // We are clipping the right border of the merged cell element, since it will always
                                // be drawn by itself ( in the datapresenter draw vertical lines method ).
                                //
                                mergedCellElemRectClippedToThisElemRect.Width--;
                            }

                            List<CellUIElement> cellElems = mergedCellElem.CellElements;
                            if ( mergedCellElemRectClippedToThisElemRect.Y == cellElemRect.Y )
                            {
                                CellUIElement prevCellElem = GridUtils.GetPrevItem<CellUIElement>( cellElems, cellElem );
                                
                                if ( cellElem == GridUtils.GetFirstItem<CellUIElement>( cellElems) 
                                    || ( null != prevCellElem && prevCellElem.IsInEditMode ) )
                                {
                                    // We are clipping the top border of the merged cell element, since it will always
                                    // be drawn by itself ( in the datapresenter draw vertical lines method ).
                                    //
                                    mergedCellElemRectClippedToThisElemRect.Y++;
                                    mergedCellElemRectClippedToThisElemRect.Height--;
                                }
                            }
                            if ( mergedCellElemRectClippedToThisElemRect.Bottom == cellElemRect.Bottom 
                                && cellElem == GridUtils.GetLastItem<CellUIElement>( cellElems ) )
                            {
                                // We are clipping the bottom border of the merged cell element, since it will always
                                // be drawn by itself ( in the datapresenter draw vertical lines method ).
                                //
                                mergedCellElemRectClippedToThisElemRect.Height--;
                            }

                            if ( mergedCellElemRectClippedToThisElemRect.Width > 0 && mergedCellElemRectClippedToThisElemRect.Height > 0 )
                            {
                                drawParams.Graphics.ExcludeClip( mergedCellElemRectClippedToThisElemRect );

                                // When the exclusion reaches the right edge, the right border is
                                // redrawn after the clip is restored, so that it is not lost.
                                if ( mergedCellElemRectClippedToThisElemRect.Right == cellElemRect.Right
                                    || mergedCellElemRectClippedToThisElemRect.Right == cellElemRect.Right - 1 )
                                {
                                    borderSidesToDrawSystem |= Border3DSide.Right;
                                }
                            }
                        }
                    }
                }
            }

            base.DrawBorders( ref drawParams );

            if ( null != clipRegion )
            {
                drawParams.Graphics.Clip = clipRegion;
                // The saved region is disposed after it is assigned back as the clip.
                clipRegion.Dispose();
            }

            if ( 0 != borderSidesToDrawSystem )
                drawParams.DrawBorders( this.BorderStyle, borderSidesToDrawSystem );
        }

        #endregion // DrawBorders Overridden

		/// <summary>
		/// Returns whether the row can be resized.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				// Cannot resize fixed height rows since those are not resizable.
				//
				if ( Row.IsFixedHeight )
					return false; 

				if ( Row.Band.RowSizingAreaResolved == RowSizingArea.RowSelectorsOnly )
					return false;

				return true;
			}
		}

		/// <summary>
		/// Returns the cursor used while the row can be resized.
		/// </summary>
		public override System.Windows.Forms.Cursor GetAdjustableCursor( Point point )
		{
			if ( this.SupportsUpDownAdjustments )
			{
                if (this.SupportsAutoSizing)
                {
					// Use the cursor for row autosizing.
					Cursor cursor = this.Row.Band.Layout.RowAutoSizeCursor;
					if ( null != cursor )
						return cursor;
                }
				return Cursors.SizeNS;
			}
            
			return null;
		}

		/// <summary>
		/// Computes the range the row can be resized within.
		/// </summary>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			if ( !this.SupportsUpDownAdjustments )
				return;

			UltraGridRow row = this.Row;
			UltraGridBand band = this.Row.Band;


			if ( row != null && band != null )
			{
				if ( band.IsRowSizingFixed )
					return;

				Rectangle dataAreaRect = this.GetAncestor( typeof(DataAreaUIElement) ).Rect;

				// The row area bottom is the lowest point a row can go.
				//
				int bottomOfRowArea = this.GetAncestor( typeof( RowColRegionIntersectionUIElement ) ).Rect.Bottom;

				// maxDeltaUp is how much shrinking of the row is allowed.
				//
				int minRowHeight = row.MinRowHeight;
				// Shrinking is limited by both the minimum row height and the space to the bottom
				// of the row area; the limit is negative because it moves up. For example, a
				// height of 30 with a minimum of 18 gives -12.
				if ( this.Rect.Height > minRowHeight )
					range.maxDeltaUp = -Math.Min( bottomOfRowArea - this.Rect.Top, this.Rect.Height - minRowHeight );
				else
					range.maxDeltaUp = 0;

				// maxDelta is how much expanding of the row is allowed.
				//
				int maxDelta = Math.Max( 0, bottomOfRowArea  - this.Rect.Bottom - 1 );

				range.maxDeltaDown = maxDelta;
		
				// The resize bar spans the whole data area width, not just this row.
				range.upDownAdjustmentBar.X = dataAreaRect.Left;
				range.upDownAdjustmentBar.Width = dataAreaRect.Width;
			}
		}
	
		/// <summary>
		/// Resizes the row by the specified delta.
		/// </summary>
		public override void ApplyAdjustment(System.Drawing.Point delta)
		{
			UltraGridRow row = this.Row;

			if ( delta.Y != 0 )
			{
				// The new height is the row's base height plus the drag distance. For example, a
				// base of 20 dragged by -5 gives 15.
				int newBaseHeight = row.BaseHeight + delta.Y;

                // If we adjust the row height then exit edit mode but only if
                // the active cell is being edited.
                //
                if ( this.Row.Layout.ActiveCell != null && this.Row.Layout.ActiveCell.IsInEditMode )
                    this.Row.Layout.ActiveCell.ExitEditMode();

				// Pass in true for the last parameter so a row scroll is performed after the row
				// has been resized.
				// 
				row.Band.ResizeRow( row, newBaseHeight, true );

				// If scrolling is needed jiggle to the right place.
				//
				RowScrollRegion rsr = (RowScrollRegion)this.Parent.GetContext( typeof(RowScrollRegion), true );
				if ( rsr != null )
					rsr.ScrollRowIntoView (row);
			}
		}

		#region Card Flag - InFirstCardAreaRow
		internal bool InFirstCardAreaRow
		{
			get { return this.inFirstCardAreaRow; }
			set { this.inFirstCardAreaRow = value; }
		}
		#endregion	// Card Flag - InFirstCardAreaRow

		#region Card Flag - FinalCardAreaCol
		internal bool InLastCardAreaCol
		{
			get	{ return this.inLastCardAreaCol; }
			set	{ this.inLastCardAreaCol = value; }
		}
		#endregion	// Card Flag - FinalCardAreaCol

		internal Size GetLayoutContainerSize( )
		{
			Rectangle rcElement = this.Rect;

            UltraGridBand bandOfElem = null != this.Row ? this.Row.Band : null;
			if ( null != bandOfElem && bandOfElem.AutoPreviewEnabled )
			{
				RowAutoPreviewUIElement autoPreviewElem = (RowAutoPreviewUIElement)this.GetDescendant( typeof( RowAutoPreviewUIElement ) );

				if ( null != autoPreviewElem )
				{
					Rectangle rectAP = autoPreviewElem.Rect;

					// The auto preview is cut off, so the size covers only the cells above it.
					rcElement.Height = rectAP.Y - rcElement.Y;
				}
			}

			if ( this.usingFixedHeaders )
			{
				ColScrollRegion colScrollRegion = (ColScrollRegion)this.GetContext( typeof(ColScrollRegion), true );

				if ( null != colScrollRegion && null != bandOfElem )
				{
					int fixedHeadersAreaRight = bandOfElem.GetFixedHeaders_OriginDelta(colScrollRegion);

                    // when scrolled, rcElement.X should move left
                    rcElement.X -= fixedHeadersAreaRight;
                    rcElement.Width += fixedHeadersAreaRight;
				}
			}

			return rcElement.Size;
		}

		// Support for autosizing.
		private bool SupportsAutoSizing
		{
			get
			{
				if ( null == this.Row || false == this.Adjustable )
					return false;

				// Double-click auto-fit applies only to freely sizable rows.
				switch( this.Row.Band.RowSizingResolved )
				{
					case RowSizing.Free:
					case RowSizing.AutoFree:
						return true;
					default:
						return false;
				}
			}
		}
		
		/// <summary>
		/// Overridden. See OnDoubleClick in ControlUIElement.
		/// </summary>
		/// <param name="adjustableArea">Indicates if the mouse was over an area that supported adjusting.</param>		
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			if ( adjustableArea && this.SupportsAutoSizing )
				this.Row.PerformAutoSize( );
			else
				base.OnDoubleClick( adjustableArea );
		}

		// Informs the element cache of the fact that the mouse enter / leave
		// element has changed.
		//
		internal void OnMouseEnterLeave( bool enter )
		{
			OnMouseEnterLeaveHelper( this, enter );
		}

		internal static void OnMouseEnterLeaveHelper( UIElement elem, bool enter )
		{
			RowUIElementBase rowElement = null == elem ? null : (RowUIElementBase)elem.GetAncestor( typeof( RowUIElementBase ) );			
			if ( null != rowElement )
			{
				rowElement.isMouseOverSelectorOrCellArea = enter;

                UltraGridRow row = rowElement.Row;
                if (row != null)
                {
                    UIElement rowOrDescendentElem = null;
                    // Row hot-track appearances invalidate the whole row. Selector-only
                    // appearances dirty just the selector's children.
                    if ( row.HasRowHotTrackingAppearances )
                        rowOrDescendentElem = rowElement;
                    else if ( row.HasRowSelectorHotTrackingAppearances )
                        rowOrDescendentElem = rowElement.GetDescendant( typeof( RowSelectorUIElementBase ) );

                    if ( null != rowOrDescendentElem )
                    {
                        CellHottrackInvalidationStyle invalidationStyle = row.Layout.CellHottrackInvalidationStyleResolved;
                        if ( CellHottrackInvalidationStyle.Never != invalidationStyle )
                        {
                            if ( rowOrDescendentElem is RowUIElementBase )
                                row.InvalidateElem( rowOrDescendentElem, true );
                            else
                                rowOrDescendentElem.DirtyChildElements( );
                        }
                    }
                }
			}
		}

        #region Mouse event handlers

        /// <summary>
        /// Overridden. See OnMouseEnter in UIElement.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            this.OnMouseEnterLeave(true);

			base.OnMouseEnter();
        }

		/// <summary>
		/// Overridden. See OnMouseLeave in UIElement.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.OnMouseEnterLeave( false );
			base.OnMouseLeave();
		}

        #endregion //Mouse event handlers

		#region Utilities

		private UltraGrid Grid
		{
			get
			{
				return this.Row != null && this.Row.Layout != null && this.Row.Layout.Grid != null
					? this.Row.Layout.Grid.ControlForGridDisplay as UltraGrid : null;
			}
		}

		private bool SupportsSpanSizing
		{
			get
			{
				// Span sizing needs the Control key and an UltraGrid host.
				if ( ! GridUtils.IsControlKeyDown )
					return false;

				UltraGrid grd = this.Grid;
				if ( null == grd )
					return false;

				return true;
			}
		}

		#endregion // Utilities

		internal Rectangle GetRowLayoutAreaRect()
		{
			UltraGridRow row = this.Row;
			UltraGridBand band = row.BandInternal;

			Rectangle rcArea = this.Rect;

			int autoPreviewHeight;
			if (row.AutoPreviewEnabled == false)
				autoPreviewHeight = 0;
			else
				autoPreviewHeight = row.AutoPreviewHeight;

			if (autoPreviewHeight > 0)
			{
				DataAreaUIElement dataArea = (DataAreaUIElement)this.Parent.GetAncestor(typeof(DataAreaUIElement));

				if (dataArea == null || !dataArea.RowLayoutDesignerElement)
				{
					rcArea.Height -= autoPreviewHeight;

					if ( band.Layout.CanMergeAdjacentBorders(this.BorderStyle) ) 
						rcArea.Height++;
				}
			}

			int rowSelectorExtent = band.RowSelectorExtent;

			if ( rowSelectorExtent > 0 )
			{
				if ( band.Layout.CanMergeAdjacentBorders(this.borderStyle) )
					rowSelectorExtent--;

				rcArea.X -= rowSelectorExtent;
				rcArea.Width += rowSelectorExtent;
			}

			if ( this.usingFixedHeaders )
			{
				ColScrollRegion colScrollRegion = (ColScrollRegion)this.GetContext(typeof(ColScrollRegion), true);

				if ( null != colScrollRegion )
				{
					int fixedHeadersAreaRight = band.GetFixedHeaders_OriginDelta(colScrollRegion);

					rcArea.X -= fixedHeadersAreaRight;
					rcArea.Width += fixedHeadersAreaRight;
				}
			}

			// Repeats the auto preview, row selector and fixed-header adjustments of
			// PositionLayoutElements, then converts them through the row and cell borders. Keep
			// both methods in step.
			rcArea = LayoutContainerHelper.GetContainerRectHelper( band, rcArea, band.BorderStyleRowResolved, band.BorderStyleCellResolved );

			return rcArea;
		}
    }

	#endregion //RowCellAreaUIElementBase
}
