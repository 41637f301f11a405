// Stand-in for the grid's UI elements of the absent UltraWinGrid control (UltraGridUIElement, GroupByRowUIElement,
// GroupByRowExpansionIndicatorUIElement, RowUIElement, CellUIElement) and for its appearance resolution.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid's main element; the elements of the rows it draws hang below it, so the grid's draw filter
	/// sees them.</summary>
	public class UltraGridUIElement : ControlUIElementBase
	{
		private readonly UltraGridLayout layout;

		internal UltraGridUIElement(UltraGridLayout layout) : base(layout.Grid, layout.Grid)
		{
			this.layout = layout;
		}

		public UltraGridLayout Layout { get { return this.layout; } }

		protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			if (this.Control == null) return;
			base.VerifyChildElements(controlElement, recursive);
		}
	}

	/// <summary>A row's element.</summary>
	public class RowUIElement : UIElement
	{
		private UltraGridRow row;
		internal RowUIElement(UIElement parent, UltraGridRow row) : base(parent, row) { this.row = row; }
		public UltraGridRow Row { get { return this.row; } internal set { this.row = value; this.PrimaryContext = value; } }
		protected override bool ShouldDrawFocus { get { return this.row != null && this.row.IsActiveRow; } }
	}

	/// <summary>A cell's element (created while the grid paints a cell, for the draw filter).</summary>
	public class CellUIElement : UIElement
	{
		private UltraGridCell cell;
		internal CellUIElement(UIElement parent, UltraGridCell cell) : base(parent, cell) { this.cell = cell; }
		public UltraGridCell Cell { get { return this.cell; } internal set { this.cell = value; this.PrimaryContext = value; } }
		public UltraGridColumn Column { get { return this.cell == null ? null : this.cell.Column; } }
		public UltraGridRow Row { get { return this.cell == null ? null : this.cell.Row; } }
		protected override bool ShouldDrawFocus { get { return this.cell != null && this.cell.IsActiveCell; } }
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			ControlPaint.DrawFocusRectangle(drawParams.Graphics, Rectangle.Inflate(this.Rect, -1, -1));
		}
	}

	/// <summary>A group-by row's element: its expansion indicator and its description.</summary>
	public class GroupByRowUIElement : RowUIElement
	{
		private readonly GroupByRowExpansionIndicatorUIElement indicator;
		private readonly GroupByRowDescriptionUIElement description;

		internal GroupByRowUIElement(UIElement parent, UltraGridGroupByRow row) : base(parent, row)
		{
			this.indicator = new GroupByRowExpansionIndicatorUIElement(this);
			this.description = new GroupByRowDescriptionUIElement(this);
		}

		public UltraGridGroupByRow GroupByRow { get { return (UltraGridGroupByRow)this.Row; } }

		/// <summary>Lays out the indicator (a 9-pixel square at the left, after the indentation) and the description,
		/// calling the grid's creation filter before and after, as the grid does for its elements.</summary>
		internal void CreateChildElements(Rectangle rect, int indent, bool showIndicator)
		{
			this.Rect = rect;
			UltraGridBase grid = this.Row.Band.Layout.Grid;
			// In this stub's painting only group-by row elements pass through the creation filter;
			// the library's grid calls the creation filter for the child elements of every element
			// it creates, data rows and cells included.
			IUIElementCreationFilter filter = grid == null ? null : grid.CreationFilter;
			if (filter != null && filter.BeforeCreateChildElements(this))
				return;
			this.ChildElements.Clear();
			int size = 9;
			Rectangle ind = new Rectangle(rect.X + indent + 4, rect.Y + (rect.Height - size) / 2, size, size);
			if (showIndicator)
			{
				this.indicator.Rect = ind;
				this.ChildElements.Add(this.indicator);
			}
			int textX = showIndicator ? ind.Right + 6 : rect.X + indent + 4;
			this.description.Rect = new Rectangle(textX, rect.Y, Math.Max(0, rect.Right - textX), rect.Height);
			this.ChildElements.Add(this.description);
			if (filter != null)
				filter.AfterCreateChildElements(this);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			GridAppearance.ResolveRow(this.Row, null, ref appearance, ref requestedProps, true);
		}

		protected override bool ShouldDrawFocus { get { return false; } }
	}

	/// <summary>The plus/minus box of a group-by row.</summary>
	public class GroupByRowExpansionIndicatorUIElement : UIElement
	{
		internal GroupByRowExpansionIndicatorUIElement(UIElement parent) : base(parent) { }

		public UltraGridRow Row { get { RowUIElement r = this.Parent as RowUIElement; return r == null ? null : r.Row; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0) { appearance.BackColor = SystemColors.Window; requestedProps &= ~AppearancePropFlags.BackColor; }
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0) { appearance.ForeColor = SystemColors.ControlText; requestedProps &= ~AppearancePropFlags.ForeColor; }
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = this.Rect;
			Graphics g = drawParams.Graphics;
			using (Pen pen = new Pen(SystemColors.ControlDark))
				g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
			int midY = r.Y + r.Height / 2, midX = r.X + r.Width / 2, pad = Math.Max(2, r.Width / 4);
			using (Pen pen = new Pen(drawParams.AppearanceData.ForeColor))
			{
				g.DrawLine(pen, r.X + pad, midY, r.Right - 1 - pad, midY);
				UltraGridRow row = this.Row;
				if (row != null && !row.Expanded)
					g.DrawLine(pen, midX, r.Y + pad, midX, r.Bottom - 1 - pad);
			}
		}
	}

	/// <summary>The description text of a group-by row.</summary>
	public class GroupByRowDescriptionUIElement : UIElement
	{
		internal GroupByRowDescriptionUIElement(UIElement parent) : base(parent) { }

		public UltraGridRow Row { get { RowUIElement r = this.Parent as RowUIElement; return r == null ? null : r.Row; } }

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			requestedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ImageBackground | AppearancePropFlags.BorderColor);
			if (this.Row != null) GridAppearance.ResolveRow(this.Row, null, ref appearance, ref requestedProps, true);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraGridRow row = this.Row;
			if (row == null) return;
			Font baseFont = this.Control != null ? this.Control.Font : Control.DefaultFont;
			Font font = drawParams.AppearanceData.CreateFont(baseFont);
			TextRenderer.DrawText(drawParams.Graphics, row.Description, font ?? baseFont, this.Rect, drawParams.AppearanceData.ForeColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			if (font != null) font.Dispose();
		}
	}

	/// <summary>Resolves the appearance of rows, cells and headers the way the grid layers it.</summary>
	internal static class GridAppearance
	{
		/// <summary>Cell, row state (selected / active), row, column, group-by and alternate rows, the Override's row
		/// appearance (band, then layout), then the grid's colours. The first layer that sets a property wins.</summary>
		internal static void ResolveRow(UltraGridRow row, UltraGridColumn column, ref AppearanceData data, ref AppearancePropFlags flags, bool includeState)
		{
			UltraGridBand band = row.Band;
			UltraGridLayout layout = band.Layout;
			UltraGridOverride bo = band.HasOverride ? band.Override : null;
			UltraGridOverride lo = layout != null && layout.HasOverrideInternal ? layout.Override : null;
			if (column != null && row.HasCells)
			{
				UltraGridCell cell = row.Cells.GetIfAllocated(column);
				if (cell != null && cell.HasAppearance) cell.Appearance.MergeData(ref data, ref flags);
			}
			if (includeState)
			{
				if (row.IsActiveRow) { MergeOverride(bo, lo, OverrideAppearanceIndex.ActiveRow, ref data, ref flags); }
				if (row.Selected) { MergeOverride(bo, lo, OverrideAppearanceIndex.SelectedRow, ref data, ref flags); }
				// Without a selected-row appearance, selected rows take the system highlight colours.
				if (row.Selected && !row.IsGroupByRow)
				{
					if ((flags & AppearancePropFlags.BackColor) != 0) { data.BackColor = SystemColors.Highlight; flags &= ~AppearancePropFlags.BackColor; }
					if ((flags & AppearancePropFlags.ForeColor) != 0) { data.ForeColor = SystemColors.HighlightText; flags &= ~AppearancePropFlags.ForeColor; }
				}
			}
			if (row.HasAppearance) row.Appearance.MergeData(ref data, ref flags);
			if (column != null)
			{
				if (column.HasCellAppearance) column.CellAppearance.MergeData(ref data, ref flags);
				MergeOverride(bo, lo, OverrideAppearanceIndex.Cell, ref data, ref flags);
			}
			if (row.IsGroupByRow)
				MergeOverride(bo, lo, OverrideAppearanceIndex.GroupByRow, ref data, ref flags);
			else if (row.Index % 2 == 1)
				MergeOverride(bo, lo, OverrideAppearanceIndex.RowAlternate, ref data, ref flags);
			MergeOverride(bo, lo, OverrideAppearanceIndex.Row, ref data, ref flags);
			MergeDefaults(ref data, ref flags, layout == null ? null : layout.Grid);
		}

		private static void MergeOverride(UltraGridOverride bo, UltraGridOverride lo, OverrideAppearanceIndex index, ref AppearanceData data, ref AppearancePropFlags flags)
		{
			if (bo != null && bo.HasAppearance(index)) bo.GetAppearance(index).MergeData(ref data, ref flags);
			if (lo != null && lo.HasAppearance(index)) lo.GetAppearance(index).MergeData(ref data, ref flags);
		}

		internal static void MergeDefaults(ref AppearanceData data, ref AppearancePropFlags flags, Control grid)
		{
			if ((flags & AppearancePropFlags.ForeColor) != 0) { data.ForeColor = grid != null ? grid.ForeColor : SystemColors.WindowText; flags &= ~AppearancePropFlags.ForeColor; }
			if ((flags & AppearancePropFlags.BackColor) != 0) { data.BackColor = SystemColors.Window; flags &= ~AppearancePropFlags.BackColor; }
			if ((flags & AppearancePropFlags.BorderColor) != 0) { data.BorderColor = SystemColors.ControlDark; flags &= ~AppearancePropFlags.BorderColor; }
			if ((flags & AppearancePropFlags.TextHAlign) != 0) { data.TextHAlign = HAlign.Left; flags &= ~AppearancePropFlags.TextHAlign; }
			if ((flags & AppearancePropFlags.TextVAlign) != 0) { data.TextVAlign = VAlign.Middle; flags &= ~AppearancePropFlags.TextVAlign; }
		}

		internal static void MergeHeaderDefaults(ref AppearanceData data, ref AppearancePropFlags flags, Control grid)
		{
			if ((flags & AppearancePropFlags.BackColor) != 0) { data.BackColor = SystemColors.Control; flags &= ~AppearancePropFlags.BackColor; }
			if ((flags & AppearancePropFlags.ForeColor) != 0) { data.ForeColor = SystemColors.ControlText; flags &= ~AppearancePropFlags.ForeColor; }
			MergeDefaults(ref data, ref flags, grid);
		}

		internal static Color Opaque(Color c, Color fallback)
		{
			if (c.IsEmpty || c.A == 0) return fallback;
			return c.A == 255 ? c : Color.FromArgb(255, c);
		}
	}
}
