/*
 * Adapts an UltraGridBagLayoutPanel to the grid-bag drag interface, so that a layout item can be
 * moved or have its span resized at design time. Initialize must be called with the dragged item
 * before the interface members run. Constraint lookups, resolved-constraint tables and
 * visible-item lists all use that item, and the tables and lists include it even when the panel's
 * layout manager does not. Positions leave as a Hashtable that maps each ILayoutItem to a
 * GridBagConstraint, built from the layout manager's computed dimensions. They come back through
 * SetResolvedGCs, which writes them onto each item's constraint and notifies the designer for each
 * changed control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using System.Drawing;

namespace Infragistics.Win.Misc.Design
{
    internal class GridBagLayoutPanelDragManager : IGridBagLayoutDragManager
    {
        #region private data members

        private UltraGridBagLayoutPanel panel;
        /// <summary>
        /// Set only by Initialize and null until then; most interface members below read it.
        /// </summary>
        private ILayoutItem itemBeingDragged;

        #endregion

        #region internal methods

        internal GridBagLayoutPanelDragManager( UltraGridBagLayoutPanel panel )
        {
            this.panel = panel;
        }

        internal void Initialize( ILayoutItem itemBeingDragged )
        {
            this.itemBeingDragged = itemBeingDragged;
        }

        /// <summary>
        /// When the item passed is the dragged item and is an ExternalControlLayoutItem, that
        /// item's own GridBagConstraint is returned. Every other item is looked up in the layout
        /// manager's LayoutItems, and the result is null when that constraint is not a
        /// GridBagConstraint.
        /// </summary>
        internal GridBagConstraint GetLayoutConstraint( ILayoutItem layoutItem )
        {
            ExternalControlLayoutItem externItem = layoutItem as ExternalControlLayoutItem;

            if ( externItem == itemBeingDragged )
                return externItem.GridBagConstraint;

            return ( this.panel.GridBagLayoutManagerComponent.GridBagLayoutManager.LayoutItems.GetConstraint( layoutItem ) as GridBagConstraint );

        }

        internal GridBagConstraint GetDragItemConstraint()
        {
            return this.GetLayoutConstraint( itemBeingDragged );
        }

        #endregion

        #region IGridBagLayoutDragManager Interface

        Control Infragistics.Win.Layout.IGridBagLayoutDragManager.Control
        {
            get
            {
                return panel;
            }
        }

        Infragistics.Win.Layout.GridBagLayoutAllowMoving Infragistics.Win.Layout.IGridBagLayoutDragManager.GetAllowMovingResolved( Infragistics.Win.Layout.ILayoutItem layoutItem )
        {
            // Moving is never restricted here: any item resolves to AllowAll.
            return Infragistics.Win.Layout.GridBagLayoutAllowMoving.AllowAll;
        }

        Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing Infragistics.Win.Layout.IGridBagLayoutDragManager.GetAllowSpanSizingResolved( Infragistics.Win.Layout.ILayoutItem layoutItem )
        {
            // Span sizing is likewise AllowAll for any item.
            return Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.AllowAll;
        }

        object Infragistics.Win.Layout.IGridBagLayoutDragManager.GetContainerElementContext()
        {
            return panel;
        }

        Type Infragistics.Win.Layout.IGridBagLayoutDragManager.GetContainerElementType()
        {
            return typeof( UltraGridBagLayoutPanelUIElement );
        }

        /// <summary>
        /// Falls back to a 1 by 1 span when the dragged item has no GridBagConstraint.
        /// </summary>
        void Infragistics.Win.Layout.IGridBagLayoutDragManager.GetDragItemSpans( out int spanX, out int spanY )
        {
            GridBagConstraint gc = this.GetDragItemConstraint();

            if ( gc != null )
            {
                spanX = gc.SpanX;
                spanY = gc.SpanY;
            }
            else
                spanX = spanY = 1;
        }

        Rectangle Infragistics.Win.Layout.IGridBagLayoutDragManager.GetLayoutContainerRect( Infragistics.Win.UIElement layoutContainterElement )
        {
            return layoutContainterElement.Rect;
        }

        Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection Infragistics.Win.Layout.IGridBagLayoutDragManager.GetLayoutItemDimensions( Infragistics.Win.Layout.ILayoutContainer layoutContainer, object containerContext )
        {
            Infragistics.Win.Layout.GridBagLayoutManager layout = this.panel.GridBagLayoutManagerComponent.GridBagLayoutManager;
            // The containerContext argument is ignored and null is passed instead.
            return layout.GetLayoutItemDimensions( layoutContainer, null );
        }

        Infragistics.Win.UIElement[] Infragistics.Win.Layout.IGridBagLayoutDragManager.GetLayoutItemElementsFromPoint( Point point )
        {
            // Hit-tests the panel's main UI element, so the array holds at most the single
            // LayoutItemUIElement under the point. The result is null when the element found is
            // any other kind.
            Infragistics.Win.UIElement containerElement = ( (Infragistics.Win.IUltraControlElement)this.panel ).MainUIElement;

            LayoutItemUIElement layoutItemUIElement = containerElement.ElementFromPoint( point ) as LayoutItemUIElement;

            if ( null == layoutItemUIElement )
                return null;

            return new Infragistics.Win.UIElement[] { layoutItemUIElement };
        }

        Infragistics.Win.Layout.ILayoutItem Infragistics.Win.Layout.IGridBagLayoutDragManager.GetLayoutItemFromElement( Infragistics.Win.UIElement element )
        {
            if (element == null)
                return null;

            // The layout item is taken from the element's context rather than from the element
            // itself.
            return element.GetContext( typeof( Infragistics.Win.Layout.ILayoutItem ) ) as Infragistics.Win.Layout.ILayoutItem;
        }

        Size Infragistics.Win.Layout.IGridBagLayoutDragManager.GetPreferredSize( Infragistics.Win.Layout.ILayoutItem layoutItem )
        {
            if ( layoutItem == null )
                return Size.Empty;

            return layoutItem.PreferredSize;
        }

        Hashtable Infragistics.Win.Layout.IGridBagLayoutDragManager.GetResolvedGCs()
        {
            // Builds a new GridBagConstraint for each item from its computed origin and span, so
            // editing these entries does not touch the items' stored constraints until
            // SetResolvedGCs copies them back.
            GridBagLayoutItemDimensionsCollection dims = this.panel.GridBagLayoutManagerComponent.GridBagLayoutManager.GetLayoutItemDimensions( panel.GridBagLayoutManagerComponent.LayoutContainerResolved, null );

            int count = dims.Count;

            // Capacity equals the item count, with load factor 1.
            Hashtable retValue = new Hashtable( count, 1 );

            foreach ( ILayoutItem layoutItem in dims )
            {
                GridBagLayoutItemDimensions dimensions = dims[layoutItem];
                retValue[layoutItem] = new Infragistics.Win.Layout.GridBagConstraint( dimensions.OriginX, dimensions.OriginY, dimensions.SpanX, dimensions.SpanY );
            }

            // The dragged item may be missing from the computed dimensions. In that case its
            // stored constraint is added for ExternalControlLayoutItem and ControlLayoutItem; any
            // other item type is left out.
            if ( !retValue.ContainsKey( this.itemBeingDragged ) )
            {
                ExternalControlLayoutItem ec = this.itemBeingDragged as ExternalControlLayoutItem;
                if ( ec != null )
                    retValue[this.itemBeingDragged] = ec.GridBagConstraint;
                else if ( this.itemBeingDragged as ControlLayoutItem != null )
                {
                    ControlLayoutItem cc = (ControlLayoutItem)this.itemBeingDragged;
                    retValue[this.itemBeingDragged] = cc.Constraint;
                }
            }

            return retValue;

        }

        ILayoutItem[] Infragistics.Win.Layout.IGridBagLayoutDragManager.GetVisibleLayoutItems()
        {
            List<ILayoutItem> list = new List<ILayoutItem>();
            LayoutItemsCollection items = this.panel.GridBagLayoutManagerComponent.GridBagLayoutManager.LayoutItems;

            for ( int i = 0, count = items.Count; i < count; i++ )
            {
                if ( items[i].IsVisible )
                    list.Add( items[i] );
            }

            // The dragged item is always included, even when it is hidden or not yet in the layout
            // manager's items.
            if ( !list.Contains( this.itemBeingDragged ) )
                list.Add( this.itemBeingDragged );

            return list.ToArray();
        }

        bool Infragistics.Win.Layout.IGridBagLayoutDragManager.IsDropAreaValid( Point point )
        {
            // Every point is accepted as a drop area.
            return true;
        }

        ILayoutItem Infragistics.Win.Layout.IGridBagLayoutDragManager.ItemBeingDragged
        {
            get
            {
                return this.itemBeingDragged;
            }
        }

        /// <summary>
        /// Copies all four values onto the dragged item's constraint, or does nothing when it has
        /// none.
        /// </summary>
        void Infragistics.Win.Layout.IGridBagLayoutDragManager.SetConstraintsOfDragItem( Infragistics.Win.Layout.GridBagConstraint newConstraint )
        {
            Infragistics.Win.Layout.GridBagConstraint gc = this.GetDragItemConstraint();
            if ( gc != null )
            {
                gc.OriginX = newConstraint.OriginX;
                gc.OriginY = newConstraint.OriginY;
                gc.SpanX = newConstraint.SpanX;
                gc.SpanY = newConstraint.SpanY;
            }
        }

        /// <summary>
        /// The newGroup argument is ignored. Every entry is written back, but a notification is
        /// sent only when at least one value differed. For example, old origin (0,0) span (1,1) and
        /// new origin (0,1) span (1,1) sets changed and notifies.
        /// </summary>
        void Infragistics.Win.Layout.IGridBagLayoutDragManager.SetResolvedGCs( Hashtable hash, ILayoutGroup newGroup )
        {
            foreach ( ILayoutItem item in hash.Keys )
            {
                Infragistics.Win.Layout.GridBagConstraint gbcNew = (Infragistics.Win.Layout.GridBagConstraint)hash[item];
                Infragistics.Win.Layout.GridBagConstraint gbcOld = this.GetLayoutConstraint( item );

                // Compared before the assignments below overwrite the old values.
                bool changed = gbcOld.OriginX != gbcNew.OriginX || gbcOld.OriginY != gbcNew.OriginY ||
                    gbcOld.SpanX != gbcNew.SpanX || gbcOld.SpanY != gbcNew.SpanY;

                gbcOld.OriginX = gbcNew.OriginX;
                gbcOld.OriginY = gbcNew.OriginY;
                gbcOld.SpanX = gbcNew.SpanX;
                gbcOld.SpanY = gbcNew.SpanY;

                // Only ControlLayoutItem and ExternalControlLayoutItem entries with a non-null
                // Control raise the GridBagConstraint change notification.
                if ( changed )
                {
                    Control control = null;
                    ControlLayoutItem cli = item as ControlLayoutItem;
                    if ( cli != null )
                        control = cli.Control;
                    else if ( item is ExternalControlLayoutItem )
                    {
                        ExternalControlLayoutItem eli = item as ExternalControlLayoutItem;
                        control = eli.Control;
                    }
                    if (control != null)
                        panel.SendDesignerChangeNotification(control, "GridBagConstraint", null, null);
                }
            }
        }

        /// <summary>
        /// spanX takes precedence: when it is positive only SpanX changes, and spanY is used only
        /// when spanX is zero or less. The label and preferred-size arguments are not used.
        /// Example: the dragged item starts at 1 by 1 and spanX is 3. SpanX becomes 3 and xChanged
        /// is true, so the overlap check below gets false as its last argument. After packing, the
        /// table is applied and the method returns true.
        /// </summary>
        bool Infragistics.Win.Layout.IGridBagLayoutDragManager.SetSpanGC( Infragistics.Win.Layout.ILayoutItem itemBeingDragged, int spanX, int spanY, int labelSpanX, int labelSpanY, int preferredLabelWidth, int preferredLabelHeight, int preferredCellWidth, int preferredCellHeight )
        {
            Infragistics.Win.Layout.ILayoutItem[] layoutItems = ( (Infragistics.Win.Layout.IGridBagLayoutDragManager)this ).GetVisibleLayoutItems();
            Hashtable resolvedHash = ( (Infragistics.Win.Layout.IGridBagLayoutDragManager)this ).GetResolvedGCs();
            // Works on the resolved table rather than the live constraints, so every adjustment
            // below is applied together at the end.
            Infragistics.Win.Layout.GridBagConstraint itemBeingDraggedHashEntry = (Infragistics.Win.Layout.GridBagConstraint)resolvedHash[itemBeingDragged];
            bool xChanged = false;

            int oldSpanX = itemBeingDraggedHashEntry.SpanX;
            int oldSpanY = itemBeingDraggedHashEntry.SpanY;

            if ( spanX > 0 )
            {
                itemBeingDraggedHashEntry.SpanX = spanX;
                xChanged = true;
            }
            else if ( spanY > 0 )
                itemBeingDraggedHashEntry.SpanY = spanY;

            //if there is no change do nothing
            if ( ( oldSpanX == itemBeingDraggedHashEntry.SpanX )
                && oldSpanY == itemBeingDraggedHashEntry.SpanY )
                return false;

            Infragistics.Win.Layout.GridBagLayoutDragStrategy strategy =
                new Infragistics.Win.Layout.GridBagLayoutDragStrategy( this );

            if (strategy != null)
            {
                // Resolves overlap within the resolved table; the last argument is true only when
                // the Y span was the one changed.
                Infragistics.Win.Layout.GridBagLayoutDragStrategy.EnsureItemDoesntOverlap( itemBeingDragged,
                    layoutItems, resolvedHash, true, true, !xChanged);

                    // Packs the same table after overlaps are resolved and before it is written
                    // back.
                    Infragistics.Win.Layout.GridBagLayoutDragStrategy.PackLayout( resolvedHash );
            }
            ((Infragistics.Win.Layout.IGridBagLayoutDragManager)this).SetResolvedGCs( resolvedHash, null );

            return true;
        }

        Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.IGridBagLayoutDragManager.GetGroupFromPoint( Point point )
        {
            // No group is ever found at a point.
            return null;
        }

        bool Infragistics.Win.Layout.IGridBagLayoutDragManager.ShouldAllowParentGroupChange( Infragistics.Win.Layout.ILayoutChildItem item )
        {
            return true;
        }
        #endregion //IGridBagLayoutDragManager Interface
    }
}
