// Stand-in for UltraGridRow, UltraGridGroupByRow, UltraGridSummaryRow, RowsCollection, the child-band collections,
// UltraGridCell and CellsCollection of the absent UltraWinGrid control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridRow
	{
		private readonly UltraGridBand band;
		private UltraGridRow parentRow;
		private object listObject;
		private CellsCollection cells;
		private ChildBandsCollection childBands;
		private Dictionary<UltraGridColumn, object> unboundValues;
		private AppearanceBase appearance;
		private bool expanded;
		private int height = -1;
		internal RowsCollection ParentCollectionInternal;

		internal UltraGridRow(UltraGridBand band, UltraGridRow parentRow, object listObject)
		{
			this.band = band;
			this.parentRow = parentRow;
			this.listObject = listObject;
		}

		#region Public

		public UltraGridBand Band { get { return this.band; } }
		public UltraGridRow ParentRow { get { return this.parentRow; } }
		public RowsCollection ParentCollection { get { return this.ParentCollectionInternal; } }
		public object ListObject { get { return this.listObject; } }
		public int Index { get { return this.ParentCollectionInternal == null ? -1 : this.ParentCollectionInternal.IndexOf(this); } }

		public virtual bool IsGroupByRow { get { return false; } }
		public virtual bool IsSummaryRow { get { return false; } }
		public bool IsDataRow { get { return !this.IsGroupByRow && !this.IsSummaryRow; } }

		public CellsCollection Cells { get { if (this.cells == null) this.cells = new CellsCollection(this); return this.cells; } }

		/// <summary>The row's child bands with their rows, or null when the row's band has no child band.</summary>
		public virtual ChildBandsCollection ChildBands
		{
			get
			{
				if (!this.band.HasChildBands) return null;
				this.EnsureChildBands(null);
				return this.childBands;
			}
		}

		public virtual bool HasChild() { return this.HasChild(false); }

		public virtual bool HasChild(bool includeHidden)
		{
			ChildBandsCollection cb = this.ChildBands;
			if (cb == null) return false;
			foreach (UltraGridChildBand c in cb)
				if ((includeHidden || !c.Band.HiddenResolved) && c.Rows.Count > 0) return true;
			return false;
		}

		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if (this.expanded == value) return;
				this.expanded = value;
				this.NotifyRowsChanged();
			}
		}

		public void ExpandAll()
		{
			this.expanded = true;
			ChildBandsCollection cb = this.ChildBands;
			if (cb != null)
				foreach (UltraGridChildBand c in cb) c.Rows.ExpandAllInternal(true);
			this.NotifyRowsChanged();
		}

		public void CollapseAll()
		{
			this.expanded = false;
			ChildBandsCollection cb = this.ChildBands;
			if (cb != null)
				foreach (UltraGridChildBand c in cb) c.Rows.CollapseAllInternal(true);
			this.NotifyRowsChanged();
		}

		public bool Selected
		{
			get { UltraGridBase g = this.Grid; return g != null && g.Selected.Rows.Contains(this); }
			set
			{
				UltraGridBase g = this.Grid;
				if (g == null) return;
				if (value) g.Selected.Rows.Add(this);
				else g.Selected.Rows.Remove(this);
			}
		}

		public bool Hidden { get; set; }
		public bool HiddenResolved { get { return this.Hidden || this.band.HiddenResolved; } }
		public Activation Activation { get; set; }
		public object Tag { get; set; }

		public AppearanceBase Appearance
		{
			get { if (this.appearance == null) this.appearance = new Infragistics.Win.Appearance(); return this.appearance; }
			set { this.appearance = value; this.Invalidate(); }
		}

		internal bool HasAppearance { get { return this.appearance != null; } }

		public int Height
		{
			get { return this.height > 0 ? this.height : this.DefaultHeight; }
			set { this.height = value; }
		}

		internal virtual int DefaultHeight
		{
			get
			{
				int h = this.band.ResolveOverride(o => o.DefaultRowHeight, -1, -1);
				if (h <= 0 && this.band.Layout != null && this.band.Layout.Grid != null) h = this.band.Layout.Grid.Font.Height + 6;
				return h > 0 ? h : 20;
			}
		}

		/// <summary>
		/// AutoPreviewHeight is fixed at 0 in this stub, unlike UltraWinGrid, which gives the
		/// height of the row's auto-preview area when that area is shown.
		/// </summary>
		public int AutoPreviewHeight { get { return 0; } }
		/// <summary>
		/// BorderStyleCellResolved is fixed at Solid in this stub and ignores the Override's cell
		/// border style, unlike UltraWinGrid, which resolves it through the band, override and
		/// layout.
		/// </summary>
		public UIElementBorderStyle BorderStyleCellResolved { get { return UIElementBorderStyle.Solid; } }

		/// <summary>
		/// For a data row the description is always empty and a set text is dropped in this stub,
		/// unlike UltraWinGrid, which keeps the text and shows it in the row's auto-preview area;
		/// UltraGridGroupByRow overrides this with its own stored text.
		/// </summary>
		public virtual string Description { get { return string.Empty; } set { } }
		public virtual string DescriptionWithSummaries { get { return this.Description; } }

		public bool IsActiveRow { get { UltraGridBase g = this.Grid; return g != null && g.ActiveRow == this; } }

		/// <summary>Whether the row is the grid's active row; setting it activates the row, clearing it leaves no row active.</summary>
		public bool Activated
		{
			get { return this.IsActiveRow; }
			set
			{
				UltraGridBase g = this.Grid;
				if (g == null) return;
				if (value) g.ActiveRow = this;
				else if (g.ActiveRow == this) g.ActiveRow = null;
			}
		}

		/// <summary>The value of a column in this row (bound: from the data row; unbound: the value the program stored).</summary>
		public object GetCellValue(UltraGridColumn column)
		{
			if (column.IsBound)
			{
				DataRow dr = this.DataRow;
				if (dr == null || dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached) return null;
				return dr[column.DataColumn];
			}
			object v;
			if (this.unboundValues != null && this.unboundValues.TryGetValue(column, out v)) return v;
			return column.DataType.IsValueType ? Activator.CreateInstance(column.DataType) : null;
		}

		public string GetCellText(UltraGridColumn column) { return column.GetCellText(this); }

		public Activation GetCellActivationResolved(UltraGridColumn column)
		{
			if (this.Activation == Activation.Disabled || column.CellActivation == Activation.Disabled) return Activation.Disabled;
			return (Activation)Math.Max((int)this.Activation, (int)column.CellActivation);
		}

		/// <summary>The editor that shows the column's values: a text editor (the grid formats the text with the column's Format).</summary>
		public EmbeddableEditorBase GetEditorResolved(UltraGridColumn column)
		{
			UltraGridBase g = this.Grid;
			return g != null ? g.GetCellEditor(this.Cells[column]) : null;
		}

		/// <summary>Refreshes the row; FireInitializeRow raises InitializeRow (InitializeGroupByRow for a group-by row) again.</summary>
		public void Refresh(RefreshRow action)
		{
			if (action == RefreshRow.FireInitializeRow || action == RefreshRow.ReloadData)
				this.FireInitializeRow();
			this.Invalidate();
		}

		public void Refresh() { this.Refresh(RefreshRow.RefreshDisplay); }

		public void PerformAutoSize()
		{
			// PerformAutoSize only sets the height to DefaultHeight (the Override's
			// DefaultRowHeight, else the grid font height plus 6, else 20) in this stub, unlike
			// UltraWinGrid, which measures the row's cell contents.
			this.height = this.DefaultHeight;
		}

		public Size GetDescriptionSize(bool includeSummaries)
		{
			Font font = this.band.Layout != null && this.band.Layout.Grid != null ? this.band.Layout.Grid.Font : System.Windows.Forms.Control.DefaultFont;
			return System.Windows.Forms.TextRenderer.MeasureText(this.Description ?? string.Empty, font);
		}

		/// <summary>Deletes the row's data row.</summary>
		public bool Delete(bool displayPrompt)
		{
			UltraGridBase g = this.Grid;
			if (g != null) return g.DeleteRows(new UltraGridRow[] { this }, displayPrompt);
			this.DeleteData();
			return true;
		}

		public bool Delete() { return this.Delete(true); }

		/// <summary>Resolves the row's appearance: its own, the Override's row appearances, the layout's appearance.</summary>
		public void ResolveAppearance(ref AppearanceData appData, AppearancePropFlags flags)
		{
			this.ResolveAppearance(ref appData, flags, false);
		}

		public void ResolveAppearance(ref AppearanceData appData, AppearancePropFlags flags, bool rowSelectorsOnly)
		{
			GridAppearance.ResolveRow(this, null, ref appData, ref flags, false);
		}

		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			GridAppearance.ResolveRow(this, null, ref appData, ref flags, false);
		}

		public void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData)
		{
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			GridAppearance.ResolveRow(this, column, ref appData, ref flags, false);
		}

		public void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData, AppearancePropFlags flags)
		{
			GridAppearance.ResolveRow(this, column, ref appData, ref flags, false);
		}

		public override string ToString() { return this.band.Key + "[" + this.Index + "]"; }

		#endregion Public

		#region Internal

		internal UltraGridRow ParentRowInternal { set { this.parentRow = value; } }
		internal bool ExpandedInternal { set { this.expanded = value; } }
		internal object ListObjectInternal { set { this.listObject = value; } }

		internal UltraGridBase Grid { get { return this.band.Layout != null ? this.band.Layout.Grid : null; } }

		internal DataRow DataRow
		{
			get
			{
				DataRowView drv = this.listObject as DataRowView;
				if (drv != null) return drv.Row;
				return this.listObject as DataRow;
			}
		}

		internal bool HasCells { get { return this.cells != null; } }

		internal void SetCellValueInternal(UltraGridColumn column, object value)
		{
			if (column.IsBound)
			{
				DataRow dr = this.DataRow;
				if (dr != null) dr[column.DataColumn] = value ?? DBNull.Value;
			}
			else
			{
				if (this.unboundValues == null) this.unboundValues = new Dictionary<UltraGridColumn, object>();
				this.unboundValues[column] = column.ConvertValue(value);
			}
			this.Invalidate();
		}

		internal void DeleteData()
		{
			DataRow dr = this.DataRow;
			if (dr != null && dr.RowState != DataRowState.Deleted && dr.RowState != DataRowState.Detached)
				dr.Delete();
		}

		internal void ResetChildBands() { this.childBands = null; }

		internal void EnsureChildBands(Dictionary<object, UltraGridRow> old)
		{
			if (this.childBands != null || this.band.Layout == null) return;
			ChildBandsCollection cb = new ChildBandsCollection(this);
			this.childBands = cb;
			foreach (UltraGridBand child in this.band.Layout.Bands)
			{
				if (child.ParentBand != this.band) continue;
				List<UltraGridRow> rows = new List<UltraGridRow>();
				DataRow dr = this.DataRow;
				if (dr != null && child.Relation != null && dr.RowState != DataRowState.Deleted && dr.RowState != DataRowState.Detached)
				{
					DataRowView drv = this.listObject as DataRowView;
					IEnumerable items = drv != null ? (IEnumerable)drv.CreateChildView(child.Relation) : dr.GetChildRows(child.Relation);
					foreach (object item in items)
						rows.Add(this.band.Layout.GetRow(child, this, item, old));
				}
				RowsCollection rc = new RowsCollection(child, this);
				rc.Fill(rows);
				cb.AddInternal(new UltraGridChildBand(child, this, rc));
			}
		}

		internal virtual void FireInitializeRow()
		{
			UltraGridBase g = this.Grid;
			if (g != null) g.FireInitializeRow(this);
		}

		internal void Invalidate()
		{
			UltraGridBase g = this.Grid;
			if (g != null) g.InvalidateRow(this);
		}

		internal void NotifyRowsChanged()
		{
			if (this.band.Layout != null) this.band.Layout.OnRowsChanged();
		}

		/// <summary>How deep the row sits in the tree (0 for top-level rows), counting group-by levels.</summary>
		internal int Level
		{
			get { int l = 0; for (UltraGridRow p = this.parentRow; p != null; p = p.ParentRow) l++; return l; }
		}

		#endregion Internal
	}

	/// <summary>A row that stands for the rows of a band sharing one value of a group-by column.</summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		private readonly UltraGridColumn column;
		private readonly object value;
		private string description;
		private RowsCollection rows;
		private ChildBandsCollection childBands;

		internal UltraGridGroupByRow(UltraGridBand band, UltraGridRow parentRow, UltraGridColumn column, object value) : base(band, parentRow, null)
		{
			this.column = column;
			this.value = value;
		}

		public override bool IsGroupByRow { get { return true; } }
		public UltraGridColumn Column { get { return this.column; } }
		public object Value { get { return this.value; } }
		public RowsCollection Rows { get { return this.rows; } }

		/// <summary>The text the row shows; by default "Caption : value (n items)".</summary>
		public override string Description
		{
			get
			{
				if (this.description != null) return this.description;
				int n = this.rows == null ? 0 : this.rows.Count;
				return this.column.Header.Caption + " : " + this.column.FormatValue(this.value) + " (" + n + (n == 1 ? " item)" : " items)");
			}
			set { this.description = value; this.Invalidate(); }
		}

		/// <summary>A group-by row has one child band: its band, holding the grouped rows.</summary>
		public override ChildBandsCollection ChildBands
		{
			get
			{
				if (this.childBands == null)
				{
					this.childBands = new ChildBandsCollection(this);
					this.childBands.AddInternal(new UltraGridChildBand(this.Band, this, this.rows));
				}
				return this.childBands;
			}
		}

		public override bool HasChild(bool includeHidden) { return this.rows != null && this.rows.Count > 0; }

		internal void SetRows(RowsCollection rows)
		{
			this.rows = rows;
			this.childBands = null;
		}

		internal override int DefaultHeight { get { return base.DefaultHeight + 4; } }

		internal override void FireInitializeRow()
		{
			UltraGridBase g = this.Grid;
			if (g != null) g.FireInitializeGroupByRow(this);
		}
	}

	/// <summary>A row holding the summary values of a rows collection.</summary>
	public class UltraGridSummaryRow : UltraGridRow
	{
		internal UltraGridSummaryRow(UltraGridBand band, UltraGridRow parentRow, RowsCollection rows) : base(band, parentRow, null)
		{
			this.ParentCollectionInternal = rows;
		}

		public override bool IsSummaryRow { get { return true; } }

		/// <summary>The summary row whose values a group-by row shows inside itself (the stand-in grid shows none there).</summary>
		public static UltraGridSummaryRow GetInGroupByRowSummaryContext(UltraGridRow groupByRow) { return null; }
		/// <summary>
		/// The context is fixed at BottomScrollingSummariesContext in this stub, unlike
		/// UltraWinGrid, where it depends on the area in which the summary row is shown.
		/// </summary>
		public SummaryDisplayAreaContext SummaryDisplayAreaContext { get { return SummaryDisplayAreaContext.BottomScrollingSummariesContext; } }
	}

	/// <summary>The rows of one band under one parent row (or the top-level rows), sorted and grouped as the band says.</summary>
	public class RowsCollection : IEnumerable<UltraGridRow>, IEnumerable
	{
		private readonly UltraGridBand band;
		private readonly UltraGridRow parentRow;
		private readonly List<UltraGridRow> items = new List<UltraGridRow>();
		private bool isGroupByRows;
		private UltraGridSummaryRow summaryRow;
		private SummaryValuesCollection summaryValues;

		internal RowsCollection(UltraGridBand band, UltraGridRow parentRow)
		{
			this.band = band;
			this.parentRow = parentRow;
		}

		public UltraGridBand Band { get { return this.band; } }
		public UltraGridRow ParentRow { get { return this.parentRow; } }
		public int Count { get { return this.items.Count; } }
		public UltraGridRow this[int index] { get { return this.items[index]; } }
		public bool IsGroupByRows { get { return this.isGroupByRows; } }
		public int IndexOf(UltraGridRow row) { return this.items.IndexOf(row); }
		public bool Contains(UltraGridRow row) { return this.items.Contains(row); }

		public UltraGridRow[] All { get { return this.items.ToArray(); } }

		/// <summary>The data rows of this collection, those under its group-by rows included.</summary>
		public UltraGridRow[] GetAllNonGroupByRows()
		{
			List<UltraGridRow> rows = new List<UltraGridRow>();
			foreach (UltraGridRow r in this.items)
				if (r.IsGroupByRow) rows.AddRange(((UltraGridGroupByRow)r).Rows.GetAllNonGroupByRows());
				else rows.Add(r);
			return rows.ToArray();
		}

		/// <summary>The summary values of the band's summaries over these rows (empty when the band has none).</summary>
		public SummaryValuesCollection SummaryValues
		{
			get { if (this.summaryValues == null) this.summaryValues = new SummaryValuesCollection(this); return this.summaryValues; }
		}

		internal UltraGridSummaryRow SummaryRow
		{
			get
			{
				if (this.band == null || this.band.Summaries.Count == 0) return null;
				if (this.summaryRow == null) this.summaryRow = new UltraGridSummaryRow(this.band, this.parentRow, this);
				return this.summaryRow;
			}
		}

		public void ExpandAll(bool recursive)
		{
			this.ExpandAllInternal(recursive);
			if (this.band != null && this.band.Layout != null) this.band.Layout.OnRowsChanged();
		}

		public void CollapseAll(bool recursive)
		{
			this.CollapseAllInternal(recursive);
			if (this.band != null && this.band.Layout != null) this.band.Layout.OnRowsChanged();
		}

		internal void ExpandAllInternal(bool recursive)
		{
			foreach (UltraGridRow r in this.items)
			{
				r.ExpandedInternal = true;
				if (!recursive) continue;
				ChildBandsCollection cb = r.ChildBands;
				if (cb != null)
					foreach (UltraGridChildBand c in cb) c.Rows.ExpandAllInternal(true);
			}
		}

		internal void CollapseAllInternal(bool recursive)
		{
			foreach (UltraGridRow r in this.items)
			{
				r.ExpandedInternal = false;
				if (!recursive) continue;
				ChildBandsCollection cb = r.ChildBands;
				if (cb != null)
					foreach (UltraGridChildBand c in cb) c.Rows.CollapseAllInternal(true);
			}
		}

		public void Refresh(RefreshRow action)
		{
			foreach (UltraGridRow r in this.items) r.Refresh(action);
		}

		public IEnumerator<UltraGridRow> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }

		/// <summary>Fills the collection with a band's data rows: sorted by the band's sorted columns and, when the
		/// layout shows OutlookGroupBy and the band has group-by columns, under one group-by row per value.</summary>
		internal void Fill(List<UltraGridRow> dataRows)
		{
			this.items.Clear();
			this.summaryRow = null;
			this.summaryValues = null;
			List<UltraGridColumn> sortCols = new List<UltraGridColumn>(this.band.SortedColumns);
			if (sortCols.Count > 0)
				dataRows = StableSort(dataRows, sortCols);
			List<UltraGridColumn> groupCols = new List<UltraGridColumn>();
			if (this.band.IsGrouped)
				foreach (UltraGridColumn c in sortCols)
					if (c.IsGroupByColumn) groupCols.Add(c);
			this.FillLevel(dataRows, groupCols, 0);
		}

		private void FillLevel(List<UltraGridRow> dataRows, List<UltraGridColumn> groupCols, int level)
		{
			if (level >= groupCols.Count)
			{
				this.isGroupByRows = false;
				foreach (UltraGridRow r in dataRows)
				{
					r.ParentRowInternal = this.parentRow;
					r.ParentCollectionInternal = this;
					this.items.Add(r);
				}
				return;
			}
			this.isGroupByRows = true;
			UltraGridColumn col = groupCols[level];
			int i = 0;
			while (i < dataRows.Count)
			{
				object v = dataRows[i].GetCellValue(col);
				List<UltraGridRow> group = new List<UltraGridRow>();
				while (i < dataRows.Count && CompareValues(dataRows[i].GetCellValue(col), v) == 0)
					group.Add(dataRows[i++]);
				UltraGridGroupByRow g = this.band.Layout.GetGroupByRow(this.band, this.parentRow, col, v);
				g.ParentCollectionInternal = this;
				RowsCollection sub = new RowsCollection(this.band, g);
				sub.FillLevel(group, groupCols, level + 1);
				g.SetRows(sub);
				this.items.Add(g);
			}
		}

		internal static int CompareValues(object a, object b)
		{
			bool an = a == null || a is DBNull, bn = b == null || b is DBNull;
			if (an || bn) return an == bn ? 0 : (an ? -1 : 1);
			string sa = a as string, sb = b as string;
			if (sa != null && sb != null) return string.Compare(sa, sb, StringComparison.CurrentCultureIgnoreCase);
			IComparable ca = a as IComparable;
			if (ca != null && a.GetType() == b.GetType()) return ca.CompareTo(b);
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}

		private static List<UltraGridRow> StableSort(List<UltraGridRow> rows, List<UltraGridColumn> cols)
		{
			List<KeyValuePair<int, UltraGridRow>> indexed = new List<KeyValuePair<int, UltraGridRow>>();
			for (int i = 0; i < rows.Count; i++) indexed.Add(new KeyValuePair<int, UltraGridRow>(i, rows[i]));
			indexed.Sort((x, y) =>
			{
				foreach (UltraGridColumn c in cols)
				{
					int r = CompareValues(x.Value.GetCellValue(c), y.Value.GetCellValue(c));
					if (c.SortIndicator == SortIndicator.Descending) r = -r;
					if (r != 0) return r;
				}
				return x.Key.CompareTo(y.Key);
			});
			List<UltraGridRow> result = new List<UltraGridRow>();
			foreach (KeyValuePair<int, UltraGridRow> p in indexed) result.Add(p.Value);
			return result;
		}

		/// <summary>Every data row of a band reachable from these rows (through group-by rows and child bands).</summary>
		internal IEnumerable<UltraGridRow> GetAllDataRows(UltraGridBand target)
		{
			foreach (UltraGridRow r in this.items)
			{
				if (r.IsGroupByRow)
				{
					foreach (UltraGridRow d in ((UltraGridGroupByRow)r).Rows.GetAllDataRows(target)) yield return d;
					continue;
				}
				if (r.Band == target) yield return r;
				ChildBandsCollection cb = r.ChildBands;
				if (cb != null)
					foreach (UltraGridChildBand c in cb)
						foreach (UltraGridRow d in c.Rows.GetAllDataRows(target)) yield return d;
			}
		}
	}

	public class UltraGridChildBand
	{
		private readonly UltraGridBand band;
		private readonly UltraGridRow parentRow;
		private readonly RowsCollection rows;
		internal UltraGridChildBand(UltraGridBand band, UltraGridRow parentRow, RowsCollection rows) { this.band = band; this.parentRow = parentRow; this.rows = rows; }
		public UltraGridBand Band { get { return this.band; } }
		public UltraGridRow ParentRow { get { return this.parentRow; } }
		public RowsCollection Rows { get { return this.rows; } }
		public string Key { get { return this.band.Key; } }
	}

	public class ChildBandsCollection : IEnumerable<UltraGridChildBand>, IEnumerable
	{
		private readonly UltraGridRow parentRow;
		private readonly List<UltraGridChildBand> items = new List<UltraGridChildBand>();
		internal ChildBandsCollection(UltraGridRow parentRow) { this.parentRow = parentRow; }
		internal void AddInternal(UltraGridChildBand cb) { this.items.Add(cb); }
		public int Count { get { return this.items.Count; } }
		public UltraGridChildBand this[int index] { get { return this.items[index]; } }
		public UltraGridChildBand this[string key]
		{
			get
			{
				foreach (UltraGridChildBand c in this.items) if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)) return c;
				throw new ArgumentException("Key not found: " + key, "key");
			}
		}
		public UltraGridChildBand this[UltraGridBand band]
		{
			get { foreach (UltraGridChildBand c in this.items) if (c.Band == band) return c; return null; }
		}
		public IEnumerator<UltraGridChildBand> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
	}

	public class UltraGridCell
	{
		private readonly UltraGridRow row;
		private readonly UltraGridColumn column;
		private AppearanceBase appearance;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { this.row = row; this.column = column; }

		public UltraGridRow Row { get { return this.row; } }
		public UltraGridColumn Column { get { return this.column; } }
		public UltraGridBand Band { get { return this.column.Band; } }

		/// <summary>The cell's value; setting it writes the data row (bound column) or keeps it with the row (unbound column).</summary>
		public object Value
		{
			get { return this.row.GetCellValue(this.column); }
			set { this.row.SetCellValueInternal(this.column, value); }
		}

		public string Text
		{
			get
			{
				UltraGridBase g = this.row.Grid;
				if (g != null && g.ActiveCell == this && g.EditText != null) return g.EditText;
				object v = this.Value;
				if (v is bool) return v.ToString();
				return this.column.GetCellText(this.row);
			}
		}

		public AppearanceBase Appearance
		{
			get { if (this.appearance == null) this.appearance = new Infragistics.Win.Appearance(); return this.appearance; }
			set { this.appearance = value; this.row.Invalidate(); }
		}

		internal bool HasAppearance { get { return this.appearance != null; } }

		public Activation Activation { get; set; }
		public Activation ActivationResolved { get { return (Activation)Math.Max((int)this.Activation, (int)this.row.GetCellActivationResolved(this.column)); } }

		public bool Selected
		{
			get { UltraGridBase g = this.row.Grid; return g != null && g.Selected.Cells.Contains(this); }
			set { UltraGridBase g = this.row.Grid; if (g == null) return; if (value) g.Selected.Cells.Add(this); else g.Selected.Cells.Remove(this); }
		}

		public bool IsActiveCell { get { UltraGridBase g = this.row.Grid; return g != null && g.ActiveCell == this; } }

		/// <summary>True when the grid lets this cell be edited (AllowUpdate, the column's and the cell's activation).</summary>
		public bool CanEnterEditMode
		{
			get
			{
				UltraGridBase g = this.row.Grid;
				return g != null && g.CanEdit(this);
			}
		}

		public bool IsInEditMode { get { UltraGridBase g = this.row.Grid; return g != null && g.ActiveCell == this && g.IsInEditMode; } }

		public EmbeddableEditorBase EditorResolved { get { UltraGridBase g = this.row.Grid; return g != null ? g.GetCellEditor(this) : null; } }

		public void Refresh() { this.row.Invalidate(); }

		public override string ToString() { return this.Text; }
	}

	public class CellsCollection : IEnumerable<UltraGridCell>, IEnumerable
	{
		private readonly UltraGridRow row;
		private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row) { this.row = row; }

		public int Count { get { return this.row.Band.Columns.Count; } }

		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				UltraGridCell c;
				if (!this.cells.TryGetValue(column, out c))
				{
					c = new UltraGridCell(this.row, column);
					this.cells[column] = c;
				}
				return c;
			}
		}

		public UltraGridCell this[string key] { get { return this[this.row.Band.Columns[key]]; } }
		public UltraGridCell this[int index] { get { return this[this.row.Band.Columns[index]]; } }

		internal UltraGridCell GetIfAllocated(UltraGridColumn column) { UltraGridCell c; return this.cells.TryGetValue(column, out c) ? c : null; }

		public IEnumerator<UltraGridCell> GetEnumerator()
		{
			foreach (UltraGridColumn c in this.row.Band.Columns) yield return this[c];
		}
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}
}
