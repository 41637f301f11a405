/*
 * Draws and hit-tests the boundary line at the end of one grid row or column of a gridbag layout
 * panel at design time, and computes the resize when that line is dragged. Positions come from the
 * layout manager's dimension arrays, offset by the control bounds' top or left, and Orientation
 * picks rows (Horizontal) or columns (Vertical). The constructor finds the layout item whose span
 * ends at that boundary; without it, or when the row or column has zero size, no line is drawn and
 * the hit area is empty. GridBagPanelSizingBehavior calls DragMove with each mouse position and
 * DragDrop at the end, which passes a delta to the panel's ResizeLayoutItem.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc.Design
{
	#region GridBagPanelSizingGlyph
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	internal class GridBagPanelSizingGlyph : Infragistics.Win.Misc.Design.GridBagGlyph
	{
		#region Member Variables

		private Rectangle controlBounds;
		/// <summary>
		/// Row index when Orientation is Horizontal, column index when Vertical; the glyph marks
		/// the line after that row or column.
		/// </summary>
		private int itemIndex;
		private GridBagPanelSizingBehavior gridBagSizingBehavior;
		/// <summary>
		/// Last mouse position after clamping by GetAdjustedMouseLoc; the drag line and delta read
		/// it as an offset from the control's top or left edge.
		/// </summary>
		private Point dragMouseLoc;

		/// <summary>
		/// Found once in the constructor, so it reflects the layout as it stood when the glyph was
		/// built.
		/// </summary>
		private ILayoutItem edgeItem;

		#endregion

		#region Constructor

		public GridBagPanelSizingGlyph(
			GridBagPanelSizingBehavior gridBagSizingBehavior, 
			Orientation orientation,
			Rectangle controlBounds, 
			int itemIndex) 
			: base(gridBagSizingBehavior, orientation, controlBounds)
		{
			this.controlBounds = controlBounds;
			this.itemIndex = itemIndex;
			this.gridBagSizingBehavior = gridBagSizingBehavior;
			this.edgeItem = GetEdgeItem();
		}
		#endregion

		#region Private Properties
		private ILayoutItem EdgeItem
		{
			get { return this.edgeItem; }
		}

		private GridBagLayoutManager GridBagLayoutManager
		{
			get { return this.gridBagSizingBehavior.GridBagLayoutManager; }
		}

		private Rectangle HitTestRect
		{
			get 
			{
				// An empty rectangle here makes Bounds empty too, so glyphs with no ending line
				// can't be grabbed.
				if (!ShouldDrawEndingLine)
					return Rectangle.Empty;

				Rectangle rect = this.controlBounds;
				switch (Orientation)
				{
					case Orientation.Horizontal:
						// A 4-pixel band centered on the line: with an ending line at 120 the band
						// covers 118 through 121.
						rect.Y = this.ItemEndingLine - 2;
						rect.Height = 4;
						break;
					case Orientation.Vertical:
						rect.X = this.ItemEndingLine - 2;
						rect.Width = 4;
						break;
					default:
						rect = Rectangle.Empty;
						break;
				}
				return rect;
			}
		}

		private int ItemWidth
		{
			get
			{
				switch (Orientation)
				{
					case Orientation.Horizontal:
						// Out-of-range indexes yield 0, which ShouldDrawEndingLine treats as
						// nothing to draw.
						int[] rowHeights = GridBagLayoutManager.RowHeights;
						if (itemIndex >= rowHeights.Length)
							return 0;
						return rowHeights[itemIndex];
					case Orientation.Vertical:
						int[] columnWidths = GridBagLayoutManager.ColumnWidths;
						if (itemIndex >= columnWidths.Length)
							return 0;
						return columnWidths[itemIndex];
					default:
						return 0;
				}
			}
		}

		private int ItemEndingLine
		{
			get
			{
				// Entry i + 1 of the dimension array is where row or column i ends; with
				// controlBounds.Y at 20 and RowDims[2] at 100, the end of row 1 lies at 120.
				GridBagLayoutItemDimensionsCollection dims = this.GridBagLayoutManager.GetLayoutItemDimensions(this.Panel, null) ;
				int index = Origin;
				switch (Orientation)
				{
					case Orientation.Horizontal:
						index += dims.RowDims[itemIndex + 1];
						break;
					case Orientation.Vertical:
						index += dims.ColumnDims[itemIndex + 1];
						break;
				}

				return index;
			}
		}

		private int ItemStartingLine
		{
			get
			{
				GridBagLayoutItemDimensionsCollection dims = this.GridBagLayoutManager.GetLayoutItemDimensions(this.Panel, null) ;
				int index = this.Origin;
				switch (Orientation)
				{
					case Orientation.Horizontal:
						index += dims.RowDims[itemIndex] ;
						break;
					case Orientation.Vertical:
						index += dims.ColumnDims[itemIndex] ;
						break;
				}

				return index;
			}
		}

		private UltraGridBagLayoutPanel Panel
		{
			get { return this.gridBagSizingBehavior.Designer.Panel; }
		}

		private int Origin
		{
			get 
			{
				switch (Orientation)
				{
					case Orientation.Horizontal:
						return controlBounds.Y;
					case Orientation.Vertical:
						return controlBounds.X;
					default:
						return 0;
				}
			}
		}

		private bool ShouldDrawStartingLine
		{
			// Only the first row or column draws a starting line; every later start coincides with
			// the previous row's or column's end.
			get { return itemIndex == 0; }
		}

		private bool ShouldDrawEndingLine
		{
			get
			{
				// If the item width is 0, then don't draw as well because at design time
				// the user will not be able to tell the difference anyways since it won't
				// have any effect on resizing the label widths.
				// 
				if ( this.ItemWidth == 0 )
					return false;

				if (this.EdgeItem != null)
					return true;

				return false;
			}
		}

		#endregion

		#region Private Methods

		private Point CalculateDragDelta()
		{
			Point delta = Point.Empty;
			switch (Orientation)
			{
				case Orientation.Horizontal:
					// Distance from the current line to the drop point: control top 20, dragged Y
					// 130 and an ending line at 120 give a delta.Y of 30.
					delta.Y = controlBounds.Top + this.dragMouseLoc.Y - this.ItemEndingLine;
					break;
				case Orientation.Vertical:
					delta.X = controlBounds.Left + this.dragMouseLoc.X - this.ItemEndingLine;
					break;
			}

			return delta;
		}

		internal Rectangle CalculateDragLineRect()
		{
			// Only the glyph being dragged has a drag line; others get an empty rectangle, so
			// invalidating or filling it does nothing.
			if (gridBagSizingBehavior.GlyphBeingDragged == this)
			{
				Point location = Point.Empty;
				Size size = Size.Empty;
				
				switch (Orientation)
				{
					case Orientation.Horizontal:
						int x = controlBounds.Top + this.dragMouseLoc.Y;
						location = new Point(controlBounds.Left, x);
						size = new Size(controlBounds.Width, 1);
						break;
					case Orientation.Vertical:
						int y = controlBounds.Left + this.dragMouseLoc.X;
						location = new Point(y, controlBounds.Top);
						size = new Size(1, controlBounds.Height);
						break;
				}
				return new Rectangle(location, size);
			}
			return Rectangle.Empty;
		}

		internal void DragDrop()
		{
			Point delta = CalculateDragDelta();
			// Only one axis of the delta is set; the other stays 0.
			Panel.ResizeLayoutItem(this.EdgeItem, controlBounds.Size, delta);
		}

		internal void DragMove(Point mouseLoc)
		{
			// Only stores the clamped position; nothing is resized until DragDrop.
			this.dragMouseLoc = this.GetAdjustedMouseLoc(mouseLoc);
		}

		private void DrawEndingLine(PaintEventArgs pe)
		{
			if (!this.ShouldDrawEndingLine)
				return;

			Graphics graphics = pe.Graphics;

			Point p1;
			Point p2;
			
			switch (Orientation)
			{
				case Orientation.Horizontal:
					int x = this.ItemEndingLine;
					p1 = new Point(controlBounds.Left, x);
					p2 = new Point(controlBounds.Right, x);
					break;
				case Orientation.Vertical:
					int y = this.ItemEndingLine;
					p1 = new Point(y, controlBounds.Top);
					p2 = new Point(y, controlBounds.Bottom);
					break;
				default:
					p1 = Point.Empty;
					p2 = Point.Empty;
					break;
			}

			// Dashed in ControlDarkDark, which sets ending lines apart from the ControlDark
			// starting line.
			using ( Pen pen = new Pen(SystemColors.ControlDarkDark) )
			{
				pen.DashStyle = DashStyle.Dash ;
				graphics.DrawLine(pen, p1, p2);
			}
		}

		private void DrawStartingLine(PaintEventArgs pe)
		{
			if (!this.ShouldDrawStartingLine)
				return;

            Graphics graphics = pe.Graphics;

			Point p1;
			Point p2;
			
			switch (Orientation)
			{
				case Orientation.Horizontal:
					int x = this.ItemStartingLine;
					p1 = new Point(controlBounds.Left, x);
					p2 = new Point(controlBounds.Right, x);
					break;
				case Orientation.Vertical:
					int y = this.ItemStartingLine;
					p1 = new Point(y, controlBounds.Top);
					p2 = new Point(y, controlBounds.Bottom);
					break;
				default:
					p1 = Point.Empty;
					p2 = Point.Empty;
					break;
			}

			using ( Pen pen = new Pen(SystemColors.ControlDark) )
			{
				pen.DashStyle = DashStyle.Dash ;
                graphics.DrawLine(pen, p1, p2);
			}
		}

		/// <summary>
		/// Adjusts the mouse location so it can't move passed the minimum in the given 
		/// axis
		/// </summary>
		/// <param name="mouseLoc"></param>
		/// <returns></returns>
		internal override Point GetAdjustedMouseLoc(Point mouseLoc)
		{
			Point adjustedMouseLoc = mouseLoc;
			// The line can't be dragged closer than 10 pixels past the row's or column's start:
			// for a start at 50, a Y of 40 becomes 60. The base class then applies its own
			// adjustment.
			int min = this.ItemStartingLine + 10;

			switch (Orientation)
			{
				case Orientation.Horizontal:
					if (adjustedMouseLoc.Y < min)
						adjustedMouseLoc.Y = min ;
					break;
				case Orientation.Vertical:
					if (adjustedMouseLoc.X < min)
						adjustedMouseLoc.X = min ;
					break;
			}

			return base.GetAdjustedMouseLoc(adjustedMouseLoc);
		}

	
		private ILayoutItem GetEdgeItem()
		{
			LayoutItemsCollection layoutItems = this.GridBagLayoutManager.LayoutItems ;
			GridBagLayoutItemDimensionsCollection dims = this.GridBagLayoutManager.GetLayoutItemDimensions(this.Panel, null ) ;
			
			// Returns the first item, in LayoutItems order, whose origin plus span equals
			// itemIndex + 1, meaning it ends at this boundary; for itemIndex 1, an item at OriginY
			// 0 spanning 2 rows matches.
			foreach ( ILayoutItem layoutItem in layoutItems )
			{
				// Check to make sure that this item actually does exist in the dims collection
				// (i.e. is part of the layout)
				GridBagLayoutItemDimensions layoutItemDims = dims[layoutItem] ;
				if ( null != layoutItemDims )
				{
					switch (Orientation)
					{
						case Orientation.Horizontal:
							if (layoutItemDims.OriginY + layoutItemDims.SpanY == itemIndex + 1)
								return layoutItem;
							continue;
						case Orientation.Vertical:
							if (layoutItemDims.OriginX + layoutItemDims.SpanX == itemIndex + 1)
								return layoutItem;
							continue;
						default:
							continue;
					}
				}
				// Only reached for items with no dimensions; an excluded control is skipped so a
				// later item can still match.
				ControlLayoutItem  controlLayoutItem = layoutItem as ControlLayoutItem;
				if ( null != controlLayoutItem && controlLayoutItem.IncludeInLayout == false )
					continue;
			}

			return null;
		}
		#endregion

		#region Public Overrides

		public override Rectangle Bounds
		{
			get 
			{
				// No panel means no hit area, so the behavior service sees no bounds for this
				// glyph.
				if ( null == this.gridBagSizingBehavior.Designer.Panel )
					return Rectangle.Empty;

				return HitTestRect;
			}
		}
		
		internal override Cursor GetCursor()
		{
			switch (Orientation)
			{
				case Orientation.Horizontal:
					return Cursors.SizeNS;
				case Orientation.Vertical:
					return Cursors.SizeWE;
				default:
					return null;
			}
		}

		public override Cursor GetHitTest(Point p)
		{
			if ( null == this.gridBagSizingBehavior.Designer.Panel )
				return null;

			// While the designer runs its own drag, the glyph reports no cursor so it does not
			// take over the mouse.
			if (this.gridBagSizingBehavior.Designer.IsDragging)
				return null;

			Rectangle rect = this.HitTestRect;
			if (rect.Contains(p))
				return this.Cursor;

			// Keeps the sizing cursor for the dragged glyph even after the pointer leaves the
			// 4-pixel band.
			if (this.gridBagSizingBehavior.GlyphBeingDragged != null &&
				this.gridBagSizingBehavior.GlyphBeingDragged == this )
				return this.Cursor;

			return null;
		}

		public override void Paint(PaintEventArgs pe)
		{
			if ( null == this.gridBagSizingBehavior.Designer.Panel )
				return;

			Graphics graphics = pe.Graphics;

			this.DrawEndingLine(pe);
			this.DrawStartingLine(pe);

			// The highlighted 1-pixel line shows where the boundary will land on drop.
			if (this.gridBagSizingBehavior.GlyphBeingDragged == this)
			{
				Rectangle dragLineRect = this.CalculateDragLineRect();
				graphics.FillRectangle(SystemBrushes.Highlight, dragLineRect);
			}
		}
		#endregion
	}
	#endregion
}
