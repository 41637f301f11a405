using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// ILayoutContainer implementation for containers. Positions tiles and empty
	/// tile areas within a tile container.
	/// </summary>
	internal class TileLayoutContainer : ILayoutContainer
	{
		#region Member Variables

		private TileState state;
		private UltraTilePanel tilePanel;

		#endregion // Member Variables

		#region Constructor

		public TileLayoutContainer( UltraTilePanel tilePanel, TileState state )
		{ 
			this.tilePanel = tilePanel;
			this.state = state;
		}

		#endregion // Constructor

		#region ILayoutContainer Implementation

		Rectangle ILayoutContainer.GetBounds( object containerContext )
		{
			System.Windows.Forms.Control container = this.tilePanel.GetTileContainer( this.state );
			Rectangle d = container.DisplayRectangle;
			// The location comes from DisplayRectangle, so it follows scrolling, while the size is
			// the visible client size.
			return new Rectangle(d.Location, container.ClientSize);
		}

		void ILayoutContainer.PositionItem( ILayoutItem item, Rectangle rect, object containerContext )
		{
			EmptyTileAreaLayoutItem emptyAreaItem = item as EmptyTileAreaLayoutItem;

			if ( emptyAreaItem != null )
			{
				if ( emptyAreaItem.IsDropArea )
				{
					this.tilePanel.DropAreaBounds = rect;
				}
				else
				{
					// Empty areas are appended, so the caller is expected to clear
					// EmptyTileAreasBounds before each layout pass.
					this.tilePanel.EmptyTileAreasBounds.Add( rect );
				}
			}
			else
			{
				// the caller will have set the item to the bounds of the cell, i.e. the logical size
				TileLayoutItem tileItem = item as TileLayoutItem;

				if (tileItem == null)
					return;

				// store this size in the tile panel
				this.tilePanel.LogicalCellSize = rect.Size;

				Size maxTileSize = tileItem.Tile.SettingsResolved.MaximumSize;

				
				// make sure we don't exceed the max size
				if ( 0 < maxTileSize.Width && maxTileSize.Width < rect.Width )
				{
					rect.X = rect.X + ( rect.Width - maxTileSize.Width ) / 2;
					rect.Width = maxTileSize.Width;
				}

				if ( 0 < maxTileSize.Height && maxTileSize.Height < rect.Height )
				{
					rect.Y = rect.Y + ( rect.Height - maxTileSize.Height ) / 2;
					rect.Height = maxTileSize.Height;
				}
				
				this.tilePanel.SetTileBounds( tileItem.Tile, rect );
			}
		}

		#endregion // ILayoutContainer Implementation
	}
}
