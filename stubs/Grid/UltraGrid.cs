// Stand-in for the UltraGrid control of the absent UltraWinGrid library, built on WinForms' DataGridView: it shows the
// row tree of its layout (group-by rows, data rows, child bands' rows with their column headers), with the columns'
// captions, widths, formats and appearances, and turns clicks, double-clicks, keys and edits into the grid's events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	[ToolboxItem(true)]
	public class UltraGrid : UltraGridBase
	{
		private readonly GridView view;
		private readonly List<DisplayItem> items = new List<DisplayItem>();
		private List<UltraGridColumn> shownColumns = new List<UltraGridColumn>();
		private bool syncing;
		private bool keyNavigation;
		private readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();

		/// <summary>One line of the display: a row, or the column headers of a child band's rows.</summary>
		private sealed class DisplayItem
		{
			public UltraGridRow Row;
			public UltraGridBand HeaderBand;
			public int Level;
		}

		/// <summary>The DataGridView the grid shows its rows in.</summary>
		private sealed class GridView : DataGridView
		{
			public GridView() { this.DoubleBuffered = true; }
		}

		public UltraGrid()
		{
			this.view = new GridView();
			this.view.Dock = DockStyle.Fill;
			this.view.VirtualMode = true;
			this.view.AllowUserToAddRows = false;
			this.view.AllowUserToDeleteRows = false;
			this.view.AllowUserToResizeRows = false;
			this.view.AllowUserToOrderColumns = false;
			this.view.RowHeadersVisible = false;
			this.view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.view.MultiSelect = false;
			this.view.EditMode = DataGridViewEditMode.EditProgrammatically;
			this.view.BorderStyle = BorderStyle.None;
			this.view.BackgroundColor = SystemColors.Window;
			this.view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.view.CellValueNeeded += this.OnCellValueNeeded;
			this.view.CellValuePushed += this.OnCellValuePushed;
			this.view.CellFormatting += this.OnCellFormatting;
			this.view.RowPrePaint += this.OnRowPrePaint;
			this.view.CellPainting += this.OnCellPainting;
			this.view.CellMouseDown += this.OnCellMouseDown;
			this.view.CellMouseDoubleClick += this.OnCellMouseDoubleClick;
			this.view.CellBeginEdit += this.OnCellBeginEdit;
			this.view.CellEndEdit += this.OnCellEndEdit;
			this.view.EditingControlShowing += this.OnEditingControlShowing;
			this.view.CurrentCellChanged += this.OnCurrentCellChanged;
			this.view.ColumnHeaderMouseClick += this.OnColumnHeaderMouseClick;
			this.view.ColumnWidthChanged += this.OnColumnWidthChanged;
			this.view.KeyDown += this.OnViewKeyDown;
			this.view.DataError += (s, e) => { e.ThrowException = false; };
			this.view.DoubleClick += (s, e) => this.OnDoubleClick(e);
			this.view.Click += (s, e) => this.OnClick(e);
			this.view.MouseDown += (s, e) => this.OnMouseDown(e);
			this.view.MouseUp += (s, e) => this.OnMouseUp(e);
			this.view.MouseMove += (s, e) => this.OnMouseMove(e);
			this.view.KeyUp += (s, e) => { this.keyNavigation = false; this.OnKeyUp(e); };
			this.view.KeyPress += (s, e) => this.OnKeyPress(e);
			this.Controls.Add(this.view);
		}

		protected override Size DefaultSize { get { return new Size(250, 150); } }

		/// <summary>The DataGridView that shows the rows.</summary>
		public override Control ControlForGridDisplay { get { return this.view; } }

		#region Display

		/// <summary>Rebuilds the lines shown from the row tree and the columns from the first band's visible columns.</summary>
		protected override void RefreshDisplay()
		{
			if (this.IsUpdating) return;
			this.syncing = true;
			try
			{
				if (this.view.IsCurrentCellInEditMode) this.view.CancelEdit();
				this.ApplyLayoutSettings();
				this.BuildColumns();
				this.items.Clear();
				this.AddItems(this.DisplayLayout.Rows, 0, true);
				this.view.RowCount = 0;
				this.view.RowCount = this.items.Count;
				for (int i = 0; i < this.items.Count; i++)
				{
					DisplayItem it = this.items[i];
					int h = it.Row != null ? Math.Max(it.Row.Height, this.RowFontHeight(it.Row) + 6) : this.view.ColumnHeadersHeight;
					if (it.Row != null && it.Row.IsGroupByRow)
					{
						UltraGridBand b = it.Row.Band;
						h += Math.Max(0, b.ResolveOverride(o => o.GroupByRowSpacingBefore, -1, 0)) + Math.Max(0, b.ResolveOverride(o => o.GroupByRowSpacingAfter, -1, 0));
					}
					this.view.Rows[i].Height = Math.Max(h, 4);
				}
				this.SyncCurrentRow();
			}
			finally
			{
				this.syncing = false;
			}
			this.view.Invalidate();
		}

		private void AddItems(RowsCollection rows, int level, bool topLevel)
		{
			bool headerAdded = topLevel || rows.IsGroupByRows;
			foreach (UltraGridRow r in rows)
			{
				if (r.HiddenResolved) continue;
				if (!headerAdded && r.Band.ColHeadersVisible && r.Band.Index > 0)
				{
					// A child band's column captions become an ordinary line above its first
					// visible row, painted like the rows; the first band never gets such a line.
					// The library's grid instead draws a separate header area for each band.
					this.items.Add(new DisplayItem { HeaderBand = r.Band, Level = level });
					headerAdded = true;
				}
				this.items.Add(new DisplayItem { Row = r, Level = level });
				if (!r.Expanded) continue;
				UltraGridGroupByRow g = r as UltraGridGroupByRow;
				if (g != null) { this.AddItems(g.Rows, level + 1, false); continue; }
				ChildBandsCollection cb = r.ChildBands;
				if (cb != null)
					foreach (UltraGridChildBand c in cb)
						if (!c.Band.HiddenResolved) this.AddItems(c.Rows, level + 1, false);
			}
		}

		private void ApplyLayoutSettings()
		{
			UltraGridLayout layout = this.DisplayLayout;
			switch (layout.Scrollbars)
			{
				case Scrollbars.None: this.view.ScrollBars = ScrollBars.None; break;
				case Scrollbars.Vertical: this.view.ScrollBars = ScrollBars.Vertical; break;
				case Scrollbars.Horizontal: this.view.ScrollBars = ScrollBars.Horizontal; break;
				default: this.view.ScrollBars = ScrollBars.Both; break;
			}
			// Every border style other than None and Default becomes a single line in this stub,
			// while the library draws each border style as it is set, such as inset, raised or
			// solid.
			this.view.BorderStyle = layout.BorderStyle == UIElementBorderStyle.None || layout.BorderStyle == UIElementBorderStyle.Default ? BorderStyle.None : BorderStyle.FixedSingle;
			// A transparent layout background shows the parent's colour; no layout background is the window colour.
			if (layout.HasAppearance && layout.Appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				this.view.BackgroundColor = GridAppearance.Opaque(layout.Appearance.BackColor, this.Parent != null ? GridAppearance.Opaque(this.Parent.BackColor, SystemColors.Window) : SystemColors.Window);
			else
				this.view.BackgroundColor = SystemColors.Window;
			// Row selectors appear only when the layout's override sets them to True; the
			// library's grid shows row selectors by default.
			this.view.RowHeadersVisible = layout.HasOverrideInternal && layout.Override.RowSelectors == DefaultableBoolean.True;
			this.view.GridColor = SystemColors.ControlLight;
			UltraGridBand first = layout.Bands.Count > 0 ? layout.Bands[0] : null;
			// When the first band's headers are placed once per grouped row island, this stub
			// shows no column headers for that band at all, whereas the library repeats the
			// headers above each island of data rows.
			this.view.ColumnHeadersVisible = first != null && first.ColHeadersVisible && first.HeaderPlacementResolved != HeaderPlacement.OncePerGroupedRowIsland;
			this.view.Font = this.Font;
			if (first != null && first.Columns.Count > 0)
			{
				AppearanceData hd = new AppearanceData();
				AppearancePropFlags hf = AppearancePropFlags.FontData;
				first.Columns[0].Header.ResolveAppearance(ref hd, hf);
				Font f = this.GetFont(hd.FontData) ?? this.Font;
				this.view.ColumnHeadersHeight = Math.Max(this.Font.Height + 8, f.Height + 8);
			}
		}

		private void BuildColumns()
		{
			List<UltraGridColumn> cols = new List<UltraGridColumn>();
			UltraGridLayout layout = this.DisplayLayout;
			// The view's columns come from the first band's visible columns, and the rows of every
			// child band reuse those same view columns by position, with blank-headed columns
			// added up to the widest band; the library's grid gives each band its own columns,
			// widths and headers.
			if (layout.Bands.Count > 0) cols = layout.Bands[0].Columns.VisibleOrdered;
			// Child bands' rows use the same view columns by position, so there are as many as the widest band needs.
			int count = Math.Max(1, cols.Count);
			foreach (UltraGridBand b in layout.Bands)
				if (!b.HiddenResolved) count = Math.Max(count, b.Columns.VisibleOrdered.Count);
			bool same = count == this.view.Columns.Count && cols.Count == this.shownColumns.Count;
			for (int i = 0; same && i < cols.Count; i++) same = cols[i] == this.shownColumns[i];
			if (!same)
			{
				this.view.Columns.Clear();
				for (int i = 0; i < count; i++)
				{
					// Every view column is a text box column, so editing always goes through a
					// text box; the library picks each column's editor from its style and data
					// type, such as a drop-down or a date picker.
					DataGridViewColumn dc = new DataGridViewTextBoxColumn();
					dc.SortMode = i < cols.Count ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
					this.view.Columns.Add(dc);
				}
				this.shownColumns = cols;
			}
			for (int i = cols.Count; i < count; i++)
			{
				int w = 0;
				foreach (UltraGridBand b in layout.Bands)
				{
					List<UltraGridColumn> bc = b.Columns.VisibleOrdered;
					if (i < bc.Count) w = Math.Max(w, bc[i].Width);
				}
				this.view.Columns[i].HeaderText = string.Empty;
				if (this.view.Columns[i].Width != w) this.view.Columns[i].Width = Math.Max(2, w);
			}
			for (int i = 0; i < cols.Count; i++)
			{
				DataGridViewColumn dc = this.view.Columns[i];
				UltraGridColumn c = cols[i];
				dc.HeaderText = c.Header.Caption;
				if (dc.Width != c.Width) dc.Width = Math.Max(2, c.Width);
				dc.HeaderCell.SortGlyphDirection = c.SortIndicator == SortIndicator.Ascending ? SortOrder.Ascending : c.SortIndicator == SortIndicator.Descending ? SortOrder.Descending : SortOrder.None;
				AppearanceData hd = new AppearanceData();
				c.Header.ResolveAppearance(ref hd, AppearancePropFlags.AllRender);
				dc.HeaderCell.Style.Alignment = ToAlignment(hd.TextHAlign, hd.TextVAlign);
			}
		}

		private void SyncCurrentRow()
		{
			int index = -1;
			for (int i = 0; i < this.items.Count; i++)
				if (this.items[i].Row != null && this.items[i].Row == this.ActiveRow) { index = i; break; }
			if (index >= 0 && this.view.Columns.Count > 0)
			{
				int col = this.view.CurrentCell != null ? this.view.CurrentCell.ColumnIndex : 0;
				if (this.ActiveCell != null && this.ActiveCell.Row == this.ActiveRow)
				{
					int ci = this.shownColumns.IndexOf(this.ActiveCell.Column);
					if (ci < 0) ci = this.IndexInBand(this.ActiveCell.Column);
					if (ci >= 0 && ci < this.view.Columns.Count) col = ci;
				}
				this.view.CurrentCell = this.view.Rows[index].Cells[Math.Min(col, this.view.Columns.Count - 1)];
			}
			else
			{
				this.view.CurrentCell = null;
			}
		}

		private int IndexInBand(UltraGridColumn column)
		{
			return column.Band.Columns.VisibleOrdered.IndexOf(column);
		}

		internal override void InvalidateRow(UltraGridRow row)
		{
			if (this.IsUpdating) return;
			for (int i = 0; i < this.items.Count; i++)
				if (this.items[i].Row == row) { this.view.InvalidateRow(i); return; }
		}

		internal override void OnSelectionChangedInternal()
		{
			if (!this.syncing) this.view.Invalidate();
		}

		protected override void OnActiveRowChanged()
		{
			if (this.syncing) return;
			this.syncing = true;
			try { this.SyncCurrentRow(); }
			finally { this.syncing = false; }
			this.view.Invalidate();
		}

		protected override void OnActiveCellChanged()
		{
			this.OnActiveRowChanged();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			this.view.Font = this.Font;
		}

		protected override void OnContextMenuChanged(EventArgs e)
		{
			base.OnContextMenuChanged(e);
			this.view.ContextMenu = this.ContextMenu;
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			this.view.ContextMenuStrip = this.ContextMenuStrip;
		}

		#endregion Display

		#region Cells

		private UltraGridColumn ColumnAt(DisplayItem it, int columnIndex)
		{
			UltraGridBand band = it.Row != null ? it.Row.Band : it.HeaderBand;
			if (band == null) return null;
			if (band.Index == 0)
				return columnIndex < this.shownColumns.Count ? this.shownColumns[columnIndex] : null;
			List<UltraGridColumn> cols = band.Columns.VisibleOrdered;
			return columnIndex < cols.Count ? cols[columnIndex] : null;
		}

		private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= this.items.Count) return;
			DisplayItem it = this.items[e.RowIndex];
			UltraGridColumn col = this.ColumnAt(it, e.ColumnIndex);
			if (it.HeaderBand != null) { e.Value = col == null ? null : col.Header.Caption; return; }
			if (it.Row.IsGroupByRow) { e.Value = e.ColumnIndex == 0 ? it.Row.Description : null; return; }
			if (col == null) { e.Value = null; return; }
			UltraGridCell cell = it.Row.Cells[col];
			if (cell.IsInEditMode) { e.Value = this.EditText; return; }
			object v = it.Row.GetCellValue(col);
			if (v is Image) { e.Value = null; return; }
			// Check box columns and boolean values show as one of two text characters rather than
			// the check box the library draws; a click in such a cell toggles its value instead of
			// opening an editor.
			if (col.Style == ColumnStyle.CheckBox || v is bool) { e.Value = v is bool && (bool)v ? "\u2611" : "\u2610"; return; }
			e.Value = col.FormatValue(v);
		}

		private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (!this.IsInEditMode) return;
			this.EditText = Convert.ToString(e.Value);
			bool was = this.syncing;
			this.syncing = true;
			try { this.ExitEditMode(false); }
			finally { this.syncing = was; }
		}

		private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= this.items.Count) return;
			DisplayItem it = this.items[e.RowIndex];
			AppearanceData app = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			UltraGridColumn col = this.ColumnAt(it, e.ColumnIndex);
			if (it.HeaderBand != null)
			{
				if (col != null) col.Header.ResolveAppearance(ref app, flags);
				else GridAppearance.MergeHeaderDefaults(ref app, ref flags, this);
			}
			else
			{
				GridAppearance.ResolveRow(it.Row, it.Row.IsGroupByRow ? null : col, ref app, ref flags, true);
			}
			Color back = GridAppearance.Opaque(app.BackColor, this.view.BackgroundColor);
			Color fore = GridAppearance.Opaque(app.ForeColor, SystemColors.WindowText);
			e.CellStyle.BackColor = back;
			e.CellStyle.ForeColor = fore;
			e.CellStyle.SelectionBackColor = back;
			e.CellStyle.SelectionForeColor = fore;
			e.CellStyle.Alignment = ToAlignment(app.TextHAlign, app.TextVAlign);
			Font f = this.GetFont(app.FontData);
			if (f != null) e.CellStyle.Font = f;
			if (e.ColumnIndex == 0 && it.Row != null)
				e.CellStyle.Padding = new Padding(this.IndentOf(it) + (this.ShowsIndicator(it.Row) ? 16 : 0), 0, 0, 0);
		}

		/// <summary>The height of the font a row's appearance gives it (rows grow to fit a larger font).</summary>
		private int RowFontHeight(UltraGridRow row)
		{
			AppearanceData app = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			GridAppearance.ResolveRow(row, null, ref app, ref flags, false);
			Font f = this.GetFont(app.FontData);
			return (f ?? this.Font).Height;
		}

		private Font GetFont(FontData fd)
		{
			if (fd == null || !fd.ShouldSerialize()) return null;
			string key = fd.Name + "|" + fd.SizeInPoints + "|" + fd.Bold + "|" + fd.Italic + "|" + fd.Underline + "|" + fd.Strikeout;
			Font f;
			if (!this.fonts.TryGetValue(key, out f))
			{
				f = fd.CreateFont(this.Font);
				this.fonts[key] = f;
			}
			return f;
		}

		private int IndentOf(DisplayItem it)
		{
			int indent = 0;
			for (UltraGridRow p = it.Row != null ? it.Row.ParentRow : null; p != null; p = p.ParentRow)
				indent += p.IsGroupByRow ? p.Band.IndentationGroupByRowResolved : p.Band.IndentationResolved;
			if (it.HeaderBand != null) indent = it.Level * 20;
			return indent;
		}

		private bool ShowsIndicator(UltraGridRow row)
		{
			if (row.IsGroupByRow) return false;
			ShowExpansionIndicator ei = row.Band.ResolveOverride(o => o.ExpansionIndicator, ShowExpansionIndicator.Default, ShowExpansionIndicator.CheckOnDisplay);
			if (ei == ShowExpansionIndicator.Never) return false;
			return row.Band.HasChildBands && (ei == ShowExpansionIndicator.Always || row.HasChild());
		}

		private static DataGridViewContentAlignment ToAlignment(HAlign h, VAlign v)
		{
			int hi = h == HAlign.Right ? 2 : h == HAlign.Center ? 1 : 0;
			int vi = v == VAlign.Top ? 0 : v == VAlign.Bottom ? 2 : 1;
			DataGridViewContentAlignment[] map = {
				DataGridViewContentAlignment.TopLeft, DataGridViewContentAlignment.TopCenter, DataGridViewContentAlignment.TopRight,
				DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleRight,
				DataGridViewContentAlignment.BottomLeft, DataGridViewContentAlignment.BottomCenter, DataGridViewContentAlignment.BottomRight };
			return map[vi * 3 + hi];
		}

		#endregion Cells

		#region Painting

		/// <summary>Group-by rows are drawn as one element across the row (with the creation and draw filters applied).</summary>
		private void OnRowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= this.items.Count) return;
			DisplayItem it = this.items[e.RowIndex];
			UltraGridGroupByRow g = it.Row as UltraGridGroupByRow;
			if (g == null) return;
			Rectangle bounds = e.RowBounds;
			int visibleWidth = 0;
			foreach (DataGridViewColumn c in this.view.Columns) visibleWidth += c.Width;
			bounds.Width = Math.Max(bounds.Width, Math.Min(visibleWidth, this.view.ClientSize.Width));
			UltraGridBand b = g.Band;
			int before = Math.Max(0, b.ResolveOverride(o => o.GroupByRowSpacingBefore, -1, 0));
			int after = Math.Max(0, b.ResolveOverride(o => o.GroupByRowSpacingAfter, -1, 0));
			using (SolidBrush bg = new SolidBrush(this.view.BackgroundColor))
				e.Graphics.FillRectangle(bg, bounds);
			Rectangle rowRect = new Rectangle(bounds.X, bounds.Y + before, bounds.Width, Math.Max(1, bounds.Height - before - after));
			GroupByRowUIElement elem = new GroupByRowUIElement(this.DisplayLayout.UIElement, g);
			GroupByRowExpansionStyle style = b.ResolveOverride(o => o.GroupByRowExpansionStyle, GroupByRowExpansionStyle.Default, GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick);
			elem.CreateChildElements(rowRect, this.IndentOf(it), style != GroupByRowExpansionStyle.Disabled && style != GroupByRowExpansionStyle.DoubleClick);
			this.lastIndicators[g] = elem.GetDescendant(typeof(GroupByRowExpansionIndicatorUIElement)) is UIElement ind ? ind.Rect : Rectangle.Empty;
			elem.Draw(e.Graphics, e.ClipBounds, false, AlphaBlendMode.Standard);
			e.Handled = true;
		}

		private readonly Dictionary<UltraGridRow, Rectangle> lastIndicators = new Dictionary<UltraGridRow, Rectangle>();

		/// <summary>Images, expansion indicators and the focus of data cells (which the draw filter may suppress).</summary>
		private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex == -1 && e.ColumnIndex >= 0)
			{
				this.PaintColumnHeader(e);
				return;
			}
			if (e.RowIndex < 0 || e.RowIndex >= this.items.Count || e.ColumnIndex < 0) return;
			DisplayItem it = this.items[e.RowIndex];
			if (it.Row == null || it.Row.IsGroupByRow) return;
			DataGridViewPaintParts parts = e.PaintParts;
			UltraGridColumn col = this.ColumnAt(it, e.ColumnIndex);
			IUIElementDrawFilter filter = this.DrawFilter;
			if (filter != null && col != null)
			{
				CellUIElement ce = new CellUIElement(new RowUIElement(this.DisplayLayout.UIElement, it.Row), it.Row.Cells[col]);
				ce.Rect = e.CellBounds;
				UIElementDrawParams dp = new UIElementDrawParams();
				dp.Graphics = e.Graphics; dp.Element = ce; dp.ElementDrawingRect = e.CellBounds; dp.InvalidRect = e.ClipBounds;
				// The draw filter is asked only about the BeforeDrawFocus phase of data cells; the
				// library's grid offers it every phase of every element, so a filter that draws
				// backgrounds, borders or text has no effect in this stub.
				DrawPhase phases = filter.GetPhasesToFilter(ref dp);
				if ((phases & DrawPhase.BeforeDrawFocus) != 0 && filter.DrawElement(DrawPhase.BeforeDrawFocus, ref dp))
					parts &= ~DataGridViewPaintParts.Focus;
			}
			e.Paint(e.ClipBounds, parts);
			if (e.ColumnIndex == 0 && this.ShowsIndicator(it.Row))
			{
				int x = e.CellBounds.X + this.IndentOf(it) + 4;
				Rectangle r = new Rectangle(x, e.CellBounds.Y + (e.CellBounds.Height - 9) / 2, 9, 9);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				e.Graphics.DrawLine(SystemPens.ControlText, r.X + 2, r.Y + 4, r.Right - 3, r.Y + 4);
				if (!it.Row.Expanded) e.Graphics.DrawLine(SystemPens.ControlText, r.X + 4, r.Y + 2, r.X + 4, r.Bottom - 3);
			}
			if (col != null)
			{
				Image img = it.Row.GetCellValue(col) as Image;
				if (img != null)
				{
					Rectangle cb = e.CellBounds;
					int w = Math.Min(img.Width, cb.Width - 2), h = Math.Min(img.Height, cb.Height - 2);
					if (w > 0 && h > 0)
						e.Graphics.DrawImage(img, new Rectangle(cb.X + (cb.Width - w) / 2, cb.Y + (cb.Height - h) / 2, w, h));
				}
			}
			e.Handled = true;
		}

		/// <summary>Column headers in the header appearance: back colour (a vertical gradient to BackColor2), fore colour, font and alignment.</summary>
		private void PaintColumnHeader(DataGridViewCellPaintingEventArgs e)
		{
			AppearanceData app = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			UltraGridColumn col = e.ColumnIndex < this.shownColumns.Count ? this.shownColumns[e.ColumnIndex] : null;
			if (col != null) col.Header.ResolveAppearance(ref app, flags);
			else GridAppearance.MergeHeaderDefaults(ref app, ref flags, this);
			Rectangle r = e.CellBounds;
			if (r.Width <= 0 || r.Height <= 0) return;
			Color back = GridAppearance.Opaque(app.BackColor, SystemColors.Control);
			Color back2 = app.HasPropertyBeenSet(AppearancePropFlags.BackColor2) ? GridAppearance.Opaque(app.BackColor2, back) : back;
			if (back2 != back && app.BackGradientStyle != GradientStyle.None && app.BackGradientStyle != GradientStyle.Default)
				using (System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(r, back, back2, app.BackGradientStyle == GradientStyle.Horizontal ? 0f : 90f))
					e.Graphics.FillRectangle(b, r);
			else
				using (SolidBrush b = new SolidBrush(back))
					e.Graphics.FillRectangle(b, r);
			using (Pen p = new Pen(GridAppearance.Opaque(app.BorderColor, SystemColors.ControlDark)))
				e.Graphics.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			Font f = this.GetFont(app.FontData) ?? this.Font;
			TextFormatFlags tf = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix
				| (app.TextHAlign == HAlign.Right ? TextFormatFlags.Right : app.TextHAlign == HAlign.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
			Rectangle tr = Rectangle.Inflate(r, -3, 0);
			TextRenderer.DrawText(e.Graphics, col != null ? col.Header.Caption : string.Empty, f, tr, GridAppearance.Opaque(app.ForeColor, SystemColors.ControlText), tf);
			if (col != null && col.SortIndicator != SortIndicator.None && col.SortIndicator != SortIndicator.Disabled && !col.IsGroupByColumn)
			{
				int x = r.Right - 12, y = r.Top + r.Height / 2;
				Point[] tri = col.SortIndicator == SortIndicator.Ascending
					? new[] { new Point(x, y + 2), new Point(x + 8, y + 2), new Point(x + 4, y - 3) }
					: new[] { new Point(x, y - 2), new Point(x + 8, y - 2), new Point(x + 4, y + 3) };
				using (SolidBrush b = new SolidBrush(GridAppearance.Opaque(app.ForeColor, SystemColors.ControlText)))
					e.Graphics.FillPolygon(b, tri);
			}
			e.Handled = true;
		}

		#endregion Painting

		#region Mouse and keys

		private void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.RowIndex >= this.items.Count) return;
			DisplayItem it = this.items[e.RowIndex];
			if (it.Row == null) return;
			UltraGridRow row = it.Row;
			Rectangle cellRect = this.view.GetCellDisplayRectangle(Math.Max(0, e.ColumnIndex), e.RowIndex, false);
			Point p = new Point(cellRect.X + e.X, cellRect.Y + e.Y);
			if (row.IsGroupByRow)
			{
				Rectangle ind;
				if (this.lastIndicators.TryGetValue(row, out ind) && Rectangle.Inflate(ind, 3, 3).Contains(p))
					row.Expanded = !row.Expanded;
				this.UserSelectRow(row, (ModifierKeys & Keys.Control) != 0);
				return;
			}
			if (e.ColumnIndex == 0 && this.ShowsIndicator(row) && e.X < this.IndentOf(it) + 16)
				row.Expanded = !row.Expanded;
			UltraGridColumn col = e.ColumnIndex >= 0 ? this.ColumnAt(it, e.ColumnIndex) : null;
			CellClickAction action = CellClickAction.Default;
			if (col != null) action = col.CellClickAction;
			if (action == CellClickAction.Default) action = row.Band.ResolveOverride(o => o.CellClickAction, CellClickAction.Default, CellClickAction.Edit);
			if (col != null && action != CellClickAction.RowSelect)
			{
				if (!this.UserActivateCell(row.Cells[col]))
				{
					this.OnActiveRowChanged();
					return;
				}
			}
			this.UserSelectRow(row, (ModifierKeys & Keys.Control) != 0);
			if (col != null && (action == CellClickAction.Edit || action == CellClickAction.EditAndSelectText) && this.ActiveRow == row)
			{
				UltraGridCell cell = row.Cells[col];
				if (!cell.CanEnterEditMode) return;
				if (col.Style == ColumnStyle.CheckBox || col.DataType == typeof(bool))
				{
					this.ToggleCheckCell(cell);
					return;
				}
				this.ActiveCell = cell;
				this.EnterEditMode();
			}
		}

		private void OnCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.RowIndex >= this.items.Count) return;
			UltraGridRow row = this.items[e.RowIndex].Row;
			if (row == null) return;
			if (row.IsGroupByRow)
			{
				GroupByRowExpansionStyle style = row.Band.ResolveOverride(o => o.GroupByRowExpansionStyle, GroupByRowExpansionStyle.Default, GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick);
				if (style == GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick || style == GroupByRowExpansionStyle.DoubleClick)
					row.Expanded = !row.Expanded;
			}
			// A double-click is reported as in a cell or in a group-by row area, never in the row
			// selector or a row preview, even when row selectors are shown; the library reports
			// the area under the pointer.
			this.UserDoubleClickRow(row, row.IsGroupByRow ? RowArea.GroupByRowArea : RowArea.Cell);
		}

		private void OnCurrentCellChanged(object sender, EventArgs e)
		{
			if (this.syncing || this.view.CurrentCell == null) return;
			int i = this.view.CurrentCell.RowIndex;
			if (i < 0 || i >= this.items.Count) return;
			UltraGridRow row = this.items[i].Row;
			// Only keyboard moves activate rows here; the view moving its current cell by itself activates nothing.
			if (row != null && row != this.ActiveRow && this.keyNavigation)
				this.UserSelectRow(row, false);
		}

		private void OnViewKeyDown(object sender, KeyEventArgs e)
		{
			this.keyNavigation = true;
			this.OnKeyDown(e);
			if (e.Handled) return;
			if (e.KeyCode == Keys.Delete && !this.IsInEditMode)
			{
				this.DeleteSelectedRows(true);
				e.Handled = true;
			}
			else if ((e.KeyCode == Keys.Add || e.KeyCode == Keys.Right) && this.ActiveRow != null && !this.IsInEditMode && this.ActiveRow.IsGroupByRow)
			{
				this.ActiveRow.Expanded = true;
				e.Handled = true;
			}
			else if ((e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Left) && this.ActiveRow != null && !this.IsInEditMode && this.ActiveRow.IsGroupByRow)
			{
				this.ActiveRow.Expanded = false;
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.F2 && this.ActiveCell != null)
			{
				this.EnterEditMode();
				e.Handled = true;
			}
		}

		private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex < 0 || e.ColumnIndex >= this.shownColumns.Count) return;
			UltraGridColumn col = this.shownColumns[e.ColumnIndex];
			HeaderClickAction action = col.Band.ResolveOverride(o => o.HeaderClickAction, HeaderClickAction.Default, HeaderClickAction.Select);
			if (action != HeaderClickAction.SortSingle && action != HeaderClickAction.SortMulti) return;
			bool descending = col.SortIndicator == SortIndicator.Ascending;
			if (action == HeaderClickAction.SortSingle)
				foreach (UltraGridColumn c in new List<UltraGridColumn>(col.Band.SortedColumns))
					if (!c.IsGroupByColumn && c != col) col.Band.SortedColumns.RemoveInternal(c);
			col.Band.SortedColumns.Add(col, descending, col.IsGroupByColumn);
		}

		private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (this.syncing) return;
			int i = e.Column.Index;
			// Only first-band columns take a width dragged in the view; the extra view columns are
			// reset from the bands on the next refresh, while the library lets the columns of each
			// band be resized.
			if (i >= 0 && i < this.shownColumns.Count) this.shownColumns[i].Width = e.Column.Width;
		}

		#endregion Mouse and keys

		#region Editing

		private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (!this.IsInEditMode) e.Cancel = true;
		}

		private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (this.IsInEditMode) this.ExitEditMode(true);
		}

		private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			TextBox tb = e.Control as TextBox;
			if (tb == null) return;
			tb.TextChanged -= this.OnEditTextChanged;
			tb.TextChanged += this.OnEditTextChanged;
		}

		private void OnEditTextChanged(object sender, EventArgs e)
		{
			if (this.IsInEditMode && this.ActiveCell != null)
				this.OnCellChanging(this.ActiveCell, ((TextBox)sender).Text);
		}

		protected override void OnEditModeChanged()
		{
			if (this.IsInEditMode)
			{
				this.OnActiveRowChanged();
				if (this.view.CurrentCell != null && !this.view.IsCurrentCellInEditMode)
					this.view.BeginEdit(true);
			}
			else if (this.view.IsCurrentCellInEditMode && !this.syncing)
			{
				this.syncing = true;
				try { this.view.EndEdit(); }
				finally { this.syncing = false; }
			}
		}

		#endregion Editing

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (Font f in this.fonts.Values) if (f != null) f.Dispose();
				this.fonts.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
