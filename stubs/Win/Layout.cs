// Stand-in for the layout manager of the absent Infragistics.Win control framework (Infragistics.Win.Layout):
// a plain grid-bag layout that places items in cells by origin and span, sizing columns and rows from the
// items' preferred sizes, plus the drag interfaces its designers implement.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Layout
{
	public interface ILayoutItem
	{
		Size PreferredSize { get; }
		Size MinimumSize { get; }
		bool IsVisible { get; }
	}

	public interface ILayoutContainer
	{
		Rectangle GetBounds(object containerContext);
		void PositionItem(ILayoutItem item, Rectangle rect, object containerContext);
	}

	public interface ILayoutGroup : ILayoutItem { }

	public interface ILayoutChildItem : ILayoutItem { ILayoutGroup ParentGroup { get; } }

	public enum GridBagLayoutAllowMoving { Default = 0, None, AllowAll, AllowRow, AllowColumn }

	public enum GridBagLayoutAllowSpanSizing { Default = 0, None, AllowAll, AllowSpanXChange, AllowSpanYChange }

	public enum FillType { None = 0, Horizontal, Vertical, Both }

	/// <summary>A grid-bag constraint.</summary>
	public enum AnchorType { Center = 0, Top, TopRight, Right, BottomRight, Bottom, BottomLeft, Left, TopLeft }

	/// <summary>Space kept around an item inside its cell.</summary>
	public class Insets
	{
		public Insets() { }
		public Insets(int top, int left, int bottom, int right) { Top = top; Left = left; Bottom = bottom; Right = right; }
		public int Top { get; set; }
		public int Left { get; set; }
		public int Bottom { get; set; }
		public int Right { get; set; }
	}

	public interface IGridBagConstraint
	{
		int OriginX { get; }
		int OriginY { get; }
		int SpanX { get; }
		int SpanY { get; }
		float WeightX { get; }
		float WeightY { get; }
		AnchorType Anchor { get; }
		FillType Fill { get; }
		Insets Insets { get; }
	}

	/// <summary>Where an item sits in the grid: origin cell and span.</summary>
	public class GridBagConstraint : ICloneable, IGridBagConstraint
	{
		public FillType Fill { get; set; }
		public const int Relative = -1;
		public GridBagConstraint() { SpanX = 1; SpanY = 1; OriginX = Relative; OriginY = Relative; }
		public GridBagConstraint(int originX, int originY, int spanX, int spanY) { OriginX = originX; OriginY = originY; SpanX = spanX; SpanY = spanY; }
		public GridBagConstraint(int originX, int originY, int spanX, int spanY, float weightX, float weightY, AnchorType anchor, FillType fill, Insets insets)
			: this(originX, originY, spanX, spanY) { WeightX = weightX; WeightY = weightY; Anchor = anchor; Fill = fill; Insets = insets ?? new Insets(); }
		public AnchorType Anchor { get; set; }
		public Insets Insets { get; set; } = new Insets();
		public int OriginX { get; set; }
		public int OriginY { get; set; }
		public int SpanX { get; set; }
		public int SpanY { get; set; }
		public float WeightX { get; set; }
		public float WeightY { get; set; }
		public object Clone() { return this.MemberwiseClone(); }
	}

	/// <summary>The cell rectangle an item got.</summary>
	public class GridBagLayoutItemDimensions
	{
		public GridBagLayoutItemDimensions(int originX, int originY, int spanX, int spanY, Rectangle bounds) { OriginX = originX; OriginY = originY; SpanX = spanX; SpanY = spanY; Bounds = bounds; }
		public int OriginX { get; private set; }
		public int OriginY { get; private set; }
		public int SpanX { get; private set; }
		public int SpanY { get; private set; }
		public Rectangle Bounds { get; private set; }
	}

	/// <summary>Dimensions of each item, plus the column and row edges.</summary>
	public class GridBagLayoutItemDimensionsCollection : IEnumerable
	{
		private readonly Dictionary<ILayoutItem, GridBagLayoutItemDimensions> dims = new Dictionary<ILayoutItem, GridBagLayoutItemDimensions>();
		private readonly List<ILayoutItem> order = new List<ILayoutItem>();
		internal void Add(ILayoutItem item, GridBagLayoutItemDimensions d) { if (!dims.ContainsKey(item)) order.Add(item); dims[item] = d; }
		public GridBagLayoutItemDimensions this[ILayoutItem item] { get { GridBagLayoutItemDimensions d; return dims.TryGetValue(item, out d) ? d : null; } }
		public bool Exists(ILayoutItem item) { return dims.ContainsKey(item); }
		public int Count { get { return order.Count; } }
		public int[] ColumnDims { get; internal set; }
		public int[] RowDims { get; internal set; }
		public IEnumerator GetEnumerator() { return order.GetEnumerator(); }
	}

	/// <summary>The items of a layout with their constraints.</summary>
	public class LayoutItemsCollection : IEnumerable
	{
		private readonly List<ILayoutItem> items = new List<ILayoutItem>();
		private readonly Dictionary<ILayoutItem, object> constraints = new Dictionary<ILayoutItem, object>();
		public int Count { get { return items.Count; } }
		public ILayoutItem this[int index] { get { return items[index]; } }
		public void Add(ILayoutItem item, object constraint) { if (!constraints.ContainsKey(item)) items.Add(item); constraints[item] = constraint; }
		public void Remove(ILayoutItem item) { items.Remove(item); constraints.Remove(item); }
		public bool Contains(ILayoutItem item) { return constraints.ContainsKey(item); }
		public void Clear() { items.Clear(); constraints.Clear(); }
		public object GetConstraint(ILayoutItem item) { object c; return constraints.TryGetValue(item, out c) ? c : null; }
		public void SetConstraint(ILayoutItem item, object constraint) { Add(item, constraint); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	/// <summary>Base of the layout managers.</summary>
	public abstract class LayoutManagerBase
	{
		private readonly LayoutItemsCollection items = new LayoutItemsCollection();
		public LayoutItemsCollection LayoutItems { get { return items; } }
		public abstract void LayoutContainer(ILayoutContainer container, object containerContext);
		/// <summary>
		/// Does nothing here: GetLayoutItemDimensions recomputes the whole grid on every call, so
		/// there is no cached layout to clear.
		/// </summary>
		public virtual void InvalidateLayout() { }
	}

	/// <summary>Places items in a grid of cells: each column is as wide as its widest single-span item.</summary>
	public class GridBagLayoutManager : LayoutManagerBase
	{
		private int[] columnWidths = new int[0];
		private int[] rowHeights = new int[0];

		public int[] ColumnWidths { get { return columnWidths; } }
		public int[] RowHeights { get { return rowHeights; } }

		/// <summary>
		/// Unlike the real grid-bag manager, this ignores WeightX, WeightY, Anchor, Fill, Insets
		/// and MinimumSize. A column gets the largest share of preferred width of any item in it,
		/// where the share is the width divided by the span, so a 100-pixel item spanning two
		/// columns asks 50 of each. The grid starts at the container's top-left corner, and the
		/// container's width and height never stretch or shrink the cells.
		/// </summary>
		public GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(ILayoutContainer container, object containerContext)
		{
			List<KeyValuePair<ILayoutItem, GridBagConstraint>> placed = new List<KeyValuePair<ILayoutItem, GridBagConstraint>>();
			int nextX = 0, cols = 0, rows = 0;
			foreach (ILayoutItem item in this.LayoutItems)
			{
				if (!item.IsVisible) continue;
				GridBagConstraint gc = this.LayoutItems.GetConstraint(item) as GridBagConstraint ?? new GridBagConstraint();
				int ox = gc.OriginX < 0 ? nextX : gc.OriginX, oy = gc.OriginY < 0 ? 0 : gc.OriginY;
				int sx = Math.Max(1, gc.SpanX), sy = Math.Max(1, gc.SpanY);
				nextX = ox + sx;
				placed.Add(new KeyValuePair<ILayoutItem, GridBagConstraint>(item, new GridBagConstraint(ox, oy, sx, sy)));
				cols = Math.Max(cols, ox + sx); rows = Math.Max(rows, oy + sy);
			}
			int[] w = new int[cols], h = new int[rows];
			foreach (var p in placed)
			{
				Size s = p.Key.PreferredSize;
				for (int i = 0; i < p.Value.SpanX; i++) w[p.Value.OriginX + i] = Math.Max(w[p.Value.OriginX + i], s.Width / p.Value.SpanX);
				for (int i = 0; i < p.Value.SpanY; i++) h[p.Value.OriginY + i] = Math.Max(h[p.Value.OriginY + i], s.Height / p.Value.SpanY);
			}
			Rectangle bounds = container == null ? Rectangle.Empty : container.GetBounds(containerContext);
			int[] cx = new int[cols + 1], cy = new int[rows + 1];
			cx[0] = bounds.X; cy[0] = bounds.Y;
			for (int i = 0; i < cols; i++) cx[i + 1] = cx[i] + w[i];
			for (int i = 0; i < rows; i++) cy[i + 1] = cy[i] + h[i];
			this.columnWidths = w; this.rowHeights = h;
			GridBagLayoutItemDimensionsCollection result = new GridBagLayoutItemDimensionsCollection();
			result.ColumnDims = cx; result.RowDims = cy;
			foreach (var p in placed)
			{
				GridBagConstraint g = p.Value;
				Rectangle r = Rectangle.FromLTRB(cx[g.OriginX], cy[g.OriginY], cx[g.OriginX + g.SpanX], cy[g.OriginY + g.SpanY]);
				result.Add(p.Key, new GridBagLayoutItemDimensions(g.OriginX, g.OriginY, g.SpanX, g.SpanY, r));
			}
			return result;
		}

		public override void LayoutContainer(ILayoutContainer container, object containerContext)
		{
			GridBagLayoutItemDimensionsCollection dims = this.GetLayoutItemDimensions(container, containerContext);
			foreach (ILayoutItem item in dims) container.PositionItem(item, dims[item].Bounds, containerContext);
		}
	}

	/// <summary>What a grid-bag drag strategy asks of the layout it rearranges.</summary>
	public interface IGridBagLayoutDragManager
	{
		Control Control { get; }
		GridBagLayoutAllowMoving GetAllowMovingResolved(ILayoutItem layoutItem);
		GridBagLayoutAllowSpanSizing GetAllowSpanSizingResolved(ILayoutItem layoutItem);
		object GetContainerElementContext();
		Type GetContainerElementType();
		void GetDragItemSpans(out int spanX, out int spanY);
		ILayoutGroup GetGroupFromPoint(Point point);
		Rectangle GetLayoutContainerRect(UIElement layoutContainterElement);
		GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(ILayoutContainer layoutContainer, object containerContext);
		UIElement[] GetLayoutItemElementsFromPoint(Point point);
		ILayoutItem GetLayoutItemFromElement(UIElement element);
		Size GetPreferredSize(ILayoutItem layoutItem);
		Hashtable GetResolvedGCs();
		ILayoutItem[] GetVisibleLayoutItems();
		bool IsDropAreaValid(Point point);
		ILayoutItem ItemBeingDragged { get; }
		void SetConstraintsOfDragItem(GridBagConstraint newConstraint);
		void SetResolvedGCs(Hashtable hash, ILayoutGroup newGroup);
		bool SetSpanGC(ILayoutItem itemBeingDragged, int spanX, int spanY, int labelSpanX, int labelSpanY, int preferredLabelWidth, int preferredLabelHeight, int preferredCellWidth, int preferredCellHeight);
		bool ShouldAllowParentGroupChange(ILayoutChildItem item);
	}

	/// <summary>Moves or re-spans an item of a grid-bag layout by dragging: the item goes to the cell under the mouse.</summary>
	public class GridBagLayoutDragStrategy : IDisposable
	{
		private readonly IGridBagLayoutDragManager manager;
		private bool spanX, spanY;
		private Point start;

		public GridBagLayoutDragStrategy(IGridBagLayoutDragManager manager) { this.manager = manager; }
		public GridBagLayoutDragStrategy(IGridBagLayoutDragManager manager, bool allowGroups) : this(manager) { }
		public void DragStart(UIElement[] elements, Point point) { this.start = point; }

		public void DragStart(Point point) { this.start = point; }
		public void DragStart(UIElement element, Point point) { this.start = point; }
		/// <summary>
		/// Empty here, so nothing is drawn or tracked while the mouse moves. The dragged item only
		/// changes place when DragEnd finds a cell under the point.
		/// </summary>
		public void DragMove(Point point) { }
		public bool DragEnd(Point point)
		{
			if (!manager.IsDropAreaValid(point)) return false;
			Hashtable gcs = manager.GetResolvedGCs();
			GridBagConstraint cell = CellAt(point, gcs);
			if (cell == null || manager.ItemBeingDragged == null) return false;
			int sx, sy; manager.GetDragItemSpans(out sx, out sy);
			manager.SetConstraintsOfDragItem(new GridBagConstraint(cell.OriginX, cell.OriginY, Math.Max(1, sx), Math.Max(1, sy)));
			return true;
		}
		public void DragSpanStart(bool horizontal, bool b1, bool b2, bool b3, bool b4) { spanX = horizontal; spanY = !horizontal; }
		public void DragSpanMove(Point point, UIElement element, ILayoutItem item, ILayoutItem labelItem) { }
		public void DragSpanEnd(Point point, UIElement element, ILayoutItem item, ILayoutItem labelItem)
		{
			Hashtable gcs = manager.GetResolvedGCs();
			GridBagConstraint gc = item == null ? null : gcs[item] as GridBagConstraint;
			GridBagConstraint cell = CellAt(point, gcs);
			if (gc == null || cell == null) return;
			int nx = spanX ? Math.Max(1, cell.OriginX - gc.OriginX + 1) : gc.SpanX, ny = spanY ? Math.Max(1, cell.OriginY - gc.OriginY + 1) : gc.SpanY;
			manager.SetSpanGC(item, nx, ny, 0, 0, 0, 0, 0, 0);
		}
		public void Dispose() { }

		private GridBagConstraint CellAt(Point point, Hashtable gcs)
		{
			GridBagLayoutItemDimensionsCollection dims = manager.GetLayoutItemDimensions(null, manager.GetContainerElementContext());
			if (dims == null || dims.ColumnDims == null) return null;
			int col = Index(dims.ColumnDims, point.X), row = Index(dims.RowDims, point.Y);
			return new GridBagConstraint(col, row, 1, 1);
		}
		private static int Index(int[] edges, int v)
		{
			for (int i = 0; i < edges.Length - 1; i++) if (v < edges[i + 1]) return i;
			return Math.Max(0, edges.Length - 1);
		}

		/// <summary>Pushes items that overlap <paramref name="item"/> down (or right) until none overlaps.</summary>
		public static void EnsureItemDoesntOverlap(ILayoutItem item, ILayoutItem[] items, Hashtable gcs, bool b1, bool b2, bool pushRight)
		{
			GridBagConstraint a = gcs[item] as GridBagConstraint;
			if (a == null) return;
			foreach (ILayoutItem other in items)
			{
				if (other == item) continue;
				GridBagConstraint b = gcs[other] as GridBagConstraint;
				if (b == null) continue;
				bool overlap = b.OriginX < a.OriginX + a.SpanX && a.OriginX < b.OriginX + b.SpanX && b.OriginY < a.OriginY + a.SpanY && a.OriginY < b.OriginY + b.SpanY;
				if (!overlap) continue;
				GridBagConstraint moved = (GridBagConstraint)b.Clone();
				if (pushRight) moved.OriginX = a.OriginX + a.SpanX; else moved.OriginY = a.OriginY + a.SpanY;
				gcs[other] = moved;
				EnsureItemDoesntOverlap(other, items, gcs, b1, b2, pushRight);
			}
		}

		/// <summary>Removes empty rows and columns.</summary>
		public static void PackLayout(Hashtable gcs)
		{
			Pack(gcs, true); Pack(gcs, false);
		}
		private static void Pack(Hashtable gcs, bool columns)
		{
			int max = 0;
			foreach (GridBagConstraint g in gcs.Values) max = Math.Max(max, columns ? g.OriginX + g.SpanX : g.OriginY + g.SpanY);
			for (int i = max - 1; i >= 0; i--)
			{
				bool used = false;
				foreach (GridBagConstraint g in gcs.Values) { int o = columns ? g.OriginX : g.OriginY, s = columns ? g.SpanX : g.SpanY; if (i >= o && i < o + s) { used = true; break; } }
				if (used) continue;
				foreach (GridBagConstraint g in gcs.Values) { if (columns) { if (g.OriginX > i) g.OriginX--; } else if (g.OriginY > i) g.OriginY--; }
			}
		}
	}
}

namespace Infragistics.Win
{
	/// <summary>Element that shows one item of a layout.</summary>
	public class LayoutItemUIElement : UIElement
	{
		public LayoutItemUIElement(UIElement parent) : base(parent) { }
		public LayoutItemUIElement(UIElement parent, Infragistics.Win.Layout.ILayoutItem item) : base(parent, item) { }
		public Infragistics.Win.Layout.ILayoutItem LayoutItem { get { return this.PrimaryContext as Infragistics.Win.Layout.ILayoutItem; } set { this.PrimaryContext = value; } }
	}
}
