/*
 * Draws a small white diamond on the right edge (Horizontal) or bottom edge (Vertical) of a layout
 * item's UI element, which the user grabs to change that item's span. The diamond's rectangle is
 * recomputed from the element's current rect on every call and serves as both the glyph's bounds
 * and its hit area. Mouse handling belongs to GridBagPanelSpanResizingBehavior, which reads
 * LayoutItem to learn which item to drag.
 */
using System;
using System.Drawing;
using System.Resources;
using System.IO;
using System.Security.Permissions;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Windows.Forms;

using Infragistics.Win.Layout;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc.Design
{
	#region GridBagPanelSpanResizingGlyph

	internal class GridBagPanelSpanResizingGlyph : GridBagGlyph
	{
		#region Private Members

		private Rectangle			diamondRect			= Rectangle.Empty;
		/// <summary>
		/// Source of both the diamond position and the layout item handed to the drag manager.
		/// </summary>
		private LayoutItemUIElement	layoutElement;

		#endregion Private Members

		#region Constructor
		internal GridBagPanelSpanResizingGlyph(
			GridBagPanelSpanResizingBehavior	gridBagPanelSpanResizingBehavior,
			Orientation							orientation,
			Rectangle							controlBounds,
			LayoutItemUIElement					layoutElement) 
			: base(gridBagPanelSpanResizingBehavior, orientation, controlBounds)
		{
			this.layoutElement = layoutElement;
		}
		#endregion Constructor

		#region Private/Internal Properties

		private Rectangle ItemRect
		{
			get
			{
				Rectangle rect = this.layoutElement.Rect;
				Rectangle bounds = this.ControlBounds;
				// Shifts the element's rect by the control bounds' location, putting it in the
				// same space as ControlBounds.
				rect.Offset(bounds.Location);
				return rect;
			}
		}

		internal ILayoutItem LayoutItem
		{
			get { return this.layoutElement.LayoutItem; }
		}
		#endregion Private Properties

		#region Private Methods
	
		private Rectangle CalculateDiamondRect()
		{
			// A 7-pixel diamond centered on the edge's midpoint: for an ItemRect of (10, 10, 50,
			// 20), half width 3 gives a Horizontal rect at (57, 17).
			Size size = new Size(7, 7);
			int halfWidth = size.Width / 2;

			Point point;
			if (Orientation == Orientation.Horizontal)
				point = new Point(ItemRect.Right - halfWidth, this.ItemRect.Top + this.ItemRect.Height / 2 - halfWidth);
			else
				point = new Point(this.ItemRect.Left + this.ItemRect.Width / 2 - halfWidth, this.ItemRect.Bottom - halfWidth);

			return new Rectangle(point, size);
		}

		private Point[] CalculateDiamondPoints()
		{
			Point[] points = new Point[4];
			Rectangle rect = CalculateDiamondRect();
			// Top, right, bottom and left midpoints, with right and bottom pulled in by 1 to stay
			// inside the rect; for the rect at (57, 17) these are (60, 17), (63, 20), (60, 23) and
			// (57, 20).
			points[0] = new Point(rect.X + rect.Width / 2, rect.Y);
			points[1] = new Point(rect.Right - 1, rect.Y + rect.Height / 2);
			points[2] = new Point(rect.X + rect.Width / 2, rect.Bottom - 1);
			points[3] = new Point(rect.Left, rect.Y + rect.Height / 2);
			return points;
		}
		#endregion Private Methods

		#region Public Overrides

		public override Rectangle Bounds
		{
			get { return this.CalculateDiamondRect(); }
		}

		internal override Cursor GetCursor()
		{
			Cursor cur = null;
			string path;

			if (Orientation == Orientation.Horizontal)
				path = "Layout.Cursors.SpanResizeHoriz.cur";
			else
				path = "Layout.Cursors.SpanResizeVert.cur";

			// Loads the cursor from a resource embedded in the panel's assembly, named relative to
			// the panel type's namespace.
			Stream stm = typeof(UltraGridBagLayoutPanel).Module.Assembly.GetManifestResourceStream(
				typeof(UltraGridBagLayoutPanel), path);

			if (stm != null)
			{
				cur = new Cursor(stm);
				stm.Close();
			}
			// If the resource is missing, falls back to a standard sizing cursor: SizeWE for
			// Horizontal, SizeNS otherwise.
			if (null == cur)
			{
				if (Orientation != Orientation.Horizontal)
					return Cursors.SizeNS;
				return Cursors.SizeWE;
			}			
			return cur;
		}

		public override Cursor GetHitTest(Point p)
		{
			// Gives no cursor while the designer runs its own drag.
			if (Behavior is GridBagPanelSpanResizingBehavior)
			{
				GridBagPanelSpanResizingBehavior behavior = (GridBagPanelSpanResizingBehavior) this.Behavior;
				if (behavior.Designer.IsDragging)
					return null;
			}

			Rectangle rect = CalculateDiamondRect();
			if (rect.Contains(p))
				return this.Cursor;

			// Keeps the cursor for the glyph being dragged once the pointer leaves the diamond.
			if (Behavior is GridBagPanelSpanResizingBehavior)
			{
				GridBagPanelSpanResizingBehavior behavior = (GridBagPanelSpanResizingBehavior) this.Behavior;
				if (behavior.IsDragging && behavior.GlyphBeingDragged == this)
					return this.Cursor;
			}

			return null;
		}

		public override void Paint(PaintEventArgs pe)
		{
			Graphics graphics = pe.Graphics;
			
			Rectangle r = Bounds;

			using ( Brush br = new SolidBrush ( Color.White) )
			{
				// Filled white first, then outlined in black over the same points.
				graphics.FillPolygon(br, this.CalculateDiamondPoints());
			}

			using ( Pen pen = new Pen ( Color.Black ) )
			{
				graphics.DrawPolygon(pen, this.CalculateDiamondPoints());
			}

			return;
		}
		#endregion
	}
	#endregion
}
