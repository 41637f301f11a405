// Stand-in for UltraGridBand of the absent UltraWinGrid control, with its BandsCollection, ColumnsCollection and
// SortedColumnsCollection: one band per table of the bound data (the first band) or per child relation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Models a grid band bound to one DataTable. AttachInternal gives each non-hidden data column
	/// a grid column, reuses existing columns with the same key, and marks unbound columns named
	/// after a child relation as chaptered. Sort and group-by columns live in
	/// SortedColumnsCollection, which keeps group-by columns in front and asks the layout to
	/// refresh rows after a change. Resolved settings check the band's override first, then the
	/// layout's, then a fixed fallback.
	/// </summary>
	public class UltraGridBand : IDisposable
	{
		private readonly string key;
		private readonly int parentIndexSerialized;
		private UltraGridLayout layout;
		private UltraGridBand parentBand;
		private DataTable table;
		private DataRelation relation;
		private int index;
		private readonly ColumnsCollection columns;
		private readonly SortedColumnsCollection sortedColumns;
		private UltraGridOverride overrideObj;
		private BandHeader header;
		private GroupsCollection groups;
		private SummarySettingsCollection summaries;
		private bool hidden;

		public UltraGridBand(string key, int parentIndex)
		{
			this.key = key;
			this.parentIndexSerialized = parentIndex;
			this.columns = new ColumnsCollection(this);
			this.sortedColumns = new SortedColumnsCollection(this);
			this.ColHeadersVisible = true;
			this.HeaderVisible = false;
			this.GroupHeadersVisible = true;
			this.Indentation = -1;
			this.IndentationGroupByRow = -1;
		}

		internal void AttachInternal(UltraGridLayout layout, UltraGridBand parent, DataTable table, DataRelation relation, int index)
		{
			this.layout = layout;
			this.parentBand = parent;
			this.table = table;
			this.relation = relation;
			this.index = index;
			// Data columns come first in table order, designer columns keep their place and settings.
			int pos = 0;
			foreach (DataColumn dc in table.Columns)
			{
				if (dc.ColumnMapping == MappingType.Hidden) continue;
				UltraGridColumn col = this.columns.Find(dc.ColumnName);
				if (col == null)
				{
					col = new UltraGridColumn(dc.ColumnName);
					col.Header.VisiblePosition = this.columns.Count;
					this.columns.AddInternal(col);
				}
				col.BindInternal(dc);
				pos++;
			}
			// A column named after a child relation stands for the child rows (a chaptered column), not for a value.
			foreach (UltraGridColumn col in this.columns)
			{
				col.AttachInternal(this);
				if (!col.IsBound && table.ChildRelations.Contains(col.Key)) col.IsChapteredInternal = true;
			}
		}

		#region Public

		public string Key { get { return this.key; } }
		public int Index { get { return this.index; } }
		public UltraGridLayout Layout { get { return this.layout; } }
		public UltraGridBand ParentBand { get { return this.parentBand; } }
		public ColumnsCollection Columns { get { return this.columns; } }
		public SortedColumnsCollection SortedColumns { get { return this.sortedColumns; } }

		public UltraGridOverride Override
		{
			get { if (this.overrideObj == null) this.overrideObj = new UltraGridOverride(); return this.overrideObj; }
			set { this.overrideObj = value; }
		}

		internal bool HasOverride { get { return this.overrideObj != null; } }

		public BandHeader Header { get { if (this.header == null) this.header = new BandHeader(this); return this.header; } }

		public GroupsCollection Groups { get { if (this.groups == null) this.groups = new GroupsCollection(this); return this.groups; } }

		public SummarySettingsCollection Summaries { get { if (this.summaries == null) this.summaries = new SummarySettingsCollection(this); return this.summaries; } }

		public bool Hidden
		{
			get { return this.hidden; }
			set { if (this.hidden != value) { this.hidden = value; if (this.layout != null) this.layout.OnRowsChanged(); } }
		}

		public bool HiddenResolved { get { return this.hidden || (this.parentBand != null && this.parentBand.HiddenResolved); } }
		public bool ColHeadersVisible { get; set; }
		public bool GroupHeadersVisible { get; set; }
		public bool HeaderVisible { get; set; }
		public int Indentation { get; set; }
		public int IndentationGroupByRow { get; set; }
		public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
		public bool CardView { get; set; }
		public bool UseRowLayout { get; set; }
		/// <summary>
		/// RowLayoutStyle always reads None in this stub and any value set is dropped, unlike
		/// Infragistics, where the band keeps the style it is given.
		/// </summary>
		public RowLayoutStyle RowLayoutStyle { get { return RowLayoutStyle.None; } set { } }
		public RowLayoutLabelStyle RowLayoutLabelStyle { get; set; }
		/// <summary>
		/// AutoPreviewEnabled is fixed at false here and setting it does nothing, whereas the real
		/// band keeps the value and can show preview rows.
		/// </summary>
		public bool AutoPreviewEnabled { get { return false; } set { } }
		public string AutoPreviewField { get; set; }
		/// <summary>
		/// LevelCount is fixed at 1 and setting it is ignored in this stub; the real band stores
		/// the count and spreads each row over that many levels.
		/// </summary>
		public int LevelCount { get { return 1; } set { } }

		public bool HasChildBands
		{
			get
			{
				if (this.layout == null) return false;
				foreach (UltraGridBand b in this.layout.Bands)
					if (b.parentBand == this) return true;
				return false;
			}
		}

		/// <summary>The band's rows as a flat list of data rows across all parent rows (not grouped).</summary>
		public int GetExtent()
		{
			return this.GetExtent(BandOrigin.RowCellArea);
		}

		/// <summary>The band's width from the origin to its right edge: its visible columns and, for a band shown under
		/// group-by rows, the group-by rows' indentation, so group-by rows span the indented rows below them.</summary>
		public int GetExtent(BandOrigin origin)
		{
			int width = 0;
			foreach (UltraGridColumn col in this.columns.VisibleOrdered)
				width += col.Width;
			if (this.IsGrouped)
			{
				int levels = 0;
				foreach (UltraGridColumn c in this.sortedColumns) if (c.IsGroupByColumn) levels++;
				width += levels * this.IndentationGroupByRowResolved;
			}
			return width;
		}

		public int GetOrigin()
		{
			return this.GetOrigin(BandOrigin.RowCellArea);
		}

		/// <summary>
		/// The origin argument is ignored here as well; only parent indentation is summed.
		/// </summary>
		public int GetOrigin(BandOrigin origin)
		{
			int indent = 0;
			for (UltraGridBand b = this.parentBand; b != null; b = b.parentBand)
				indent += b.IndentationResolved;
			return indent;
		}

		/// <summary>
		/// Both arguments are ignored in this stub. Chaptered columns are never returned because
		/// VisibleOrdered leaves them out, unlike the real band, which takes includeChaptered into
		/// account.
		/// </summary>
		public UltraGridColumn GetFirstVisibleCol(ColScrollRegion csr, bool includeChaptered)
		{
			List<UltraGridColumn> list = this.columns.VisibleOrdered;
			return list.Count > 0 ? list[0] : null;
		}

		public void Dispose()
		{
		}

		#endregion Public

		#region Resolved values

		internal int IndentationResolved { get { return this.Indentation >= 0 ? this.Indentation : 20; } }
		public int IndentationGroupByRowResolved { get { return this.IndentationGroupByRow >= 0 ? this.IndentationGroupByRow : 20; } }

		public UIElementBorderStyle BorderStyleHeaderResolved
		{
			get { return UIElementBorderStyle.Solid; }
		}

		public HeaderPlacement HeaderPlacementResolved
		{
			get
			{
				HeaderPlacement p = this.overrideObj != null ? this.overrideObj.HeaderPlacement : HeaderPlacement.Default;
				if (p == HeaderPlacement.Default && this.layout != null) p = this.layout.Override.HeaderPlacement;
				return p == HeaderPlacement.Default ? HeaderPlacement.RepeatOnBreak : p;
			}
		}

		public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyleResolved { get { return GroupBySummaryDisplayStyle.Text; } }

		internal T ResolveOverride<T>(Func<UltraGridOverride, T> get, T defaultValue, T fallback) where T : struct
		{
			if (this.overrideObj != null)
			{
				T v = get(this.overrideObj);
				if (!v.Equals(defaultValue)) return v;
			}
			if (this.layout != null && this.layout.HasOverrideInternal)
			{
				T v = get(this.layout.Override);
				if (!v.Equals(defaultValue)) return v;
			}
			return fallback;
		}

		public int CalcGroupByConnectorsExtent() { return 0; }
		public int CalcGroupBySummariesIndent() { return 0; }
		public int CalcGroupBySummariesIndent(RowsCollection rows) { return 0; }

		public UIElementBorderStyle BorderStyleSummaryValueResolved
		{
			get { return this.ResolveOverride(o => o.BorderStyleSummaryValue, UIElementBorderStyle.Default, UIElementBorderStyle.Solid); }
		}

		/// <summary>
		/// The header height is fixed at 20 in this stub, whereas the real band works it out from
		/// the headers' font and appearance.
		/// </summary>
		public int GetColumnHeaderHeight() { return 20; }

		#endregion Resolved values

		#region Internal

		internal int ParentIndexSerialized { get { return this.parentIndexSerialized; } }
		internal DataTable Table { get { return this.table; } }
		internal DataRelation Relation { get { return this.relation; } }

		internal UltraGridBand CloneSettings()
		{
			UltraGridBand b = new UltraGridBand(this.key, this.parentBand != null ? this.parentBand.index : -1);
			b.hidden = this.hidden;
			b.ColHeadersVisible = this.ColHeadersVisible;
			b.HeaderVisible = this.HeaderVisible;
			b.Indentation = this.Indentation;
			b.IndentationGroupByRow = this.IndentationGroupByRow;
			if (this.overrideObj != null) b.overrideObj = this.overrideObj.Clone();
			foreach (UltraGridColumn col in this.columns)
				b.columns.AddInternal(col.CloneSettings());
			foreach (UltraGridColumn col in this.sortedColumns)
				b.sortedColumns.AddInternal(b.columns[col.Key], col.SortIndicator == SortIndicator.Descending, col.IsGroupByColumn);
			if (this.summaries != null)
				foreach (SummarySettings ss in this.summaries)
				{
					SummarySettings copy = b.Summaries.AddInternal(ss.Key, ss.SummaryType, ss.SourceColumn == null ? null : b.columns[ss.SourceColumn.Key]);
					copy.DisplayFormat = ss.DisplayFormat;
					copy.Appearance = ss.Appearance;
				}
			return b;
		}

		/// <summary>True when the band's rows are shown under group-by rows.</summary>
		internal bool IsGrouped
		{
			get
			{
				if (this.layout == null || this.layout.ViewStyleBand != ViewStyleBand.OutlookGroupBy) return false;
				foreach (UltraGridColumn c in this.sortedColumns)
					if (c.IsGroupByColumn) return true;
				return false;
			}
		}

		#endregion Internal

		public override string ToString() { return this.key; }
	}

	public enum BandOrigin { PreRowArea = 0, RowSelector, RowCellArea }

	public class BandsCollection : IEnumerable<UltraGridBand>, IEnumerable
	{
		private readonly UltraGridLayout layout;
		private readonly List<UltraGridBand> items = new List<UltraGridBand>();

		internal BandsCollection(UltraGridLayout layout) { this.layout = layout; }

		public int Count { get { return this.items.Count; } }
		public UltraGridBand this[int index] { get { return this.items[index]; } }

		public UltraGridBand this[string key]
		{
			get
			{
				UltraGridBand b = this.Find(key);
				if (b == null) throw new ArgumentException("Key not found: " + key, "key");
				return b;
			}
		}

		internal UltraGridBand Find(string key)
		{
			foreach (UltraGridBand b in this.items)
				if (string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase)) return b;
			return null;
		}

		internal void AddInternal(UltraGridBand band) { this.items.Add(band); }
		internal void ClearInternal() { this.items.Clear(); }

		public IEnumerator<UltraGridBand> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
	}

	public class ColumnsCollection : IEnumerable<UltraGridColumn>, IEnumerable
	{
		private readonly UltraGridBand band;
		private readonly List<UltraGridColumn> items = new List<UltraGridColumn>();

		internal ColumnsCollection(UltraGridBand band) { this.band = band; }

		public int Count { get { return this.items.Count; } }
		public UltraGridColumn this[int index] { get { return this.items[index]; } }

		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn c = this.Find(key);
				if (c == null) throw new ArgumentException("Key not found: " + key, "key");
				return c;
			}
		}

		internal UltraGridColumn Find(string key)
		{
			foreach (UltraGridColumn c in this.items)
				if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)) return c;
			return null;
		}

		public bool Exists(string key) { return this.Find(key) != null; }
		public bool Contains(string key) { return this.Find(key) != null; }
		public bool Contains(UltraGridColumn column) { return this.items.Contains(column); }
		public int IndexOf(UltraGridColumn column) { return this.items.IndexOf(column); }

		/// <summary>Adds an unbound column (placed after the existing ones).</summary>
		public UltraGridColumn Add(string key)
		{
			return this.Add(key, key);
		}

		public UltraGridColumn Add(string key, string caption)
		{
			if (this.Exists(key))
				throw new ArgumentException("A column with key '" + key + "' already exists.", "key");
			UltraGridColumn col = new UltraGridColumn(key);
			col.Header.Caption = caption;
			int pos = 0;
			foreach (UltraGridColumn c in this.items) pos = Math.Max(pos, c.Header.VisiblePosition + 1);
			col.Header.VisiblePosition = pos;
			this.AddInternal(col);
			if (this.band.Layout != null)
			{
				col.AttachInternal(this.band);
				this.band.Layout.OnRowsChanged();
			}
			return col;
		}

		/// <summary>Used by the designer-generated code.</summary>
		public void AddRange(object[] columns)
		{
			foreach (object o in columns)
			{
				UltraGridColumn c = o as UltraGridColumn;
				if (c != null && !this.items.Contains(c))
				{
					this.AddInternal(c);
					if (c.SortedIndexSerialized >= 0 || c.IsGroupByColumn)
						this.band.SortedColumns.AddInternal(c, c.SortIndicator == SortIndicator.Descending, c.IsGroupByColumn);
				}
			}
		}

		internal void AddInternal(UltraGridColumn col)
		{
			this.items.Add(col);
			col.AttachInternal(this.band);
		}

		public void Remove(UltraGridColumn column) { this.items.Remove(column); }

		/// <summary>The visible columns in the order of their header's VisiblePosition.</summary>
		internal List<UltraGridColumn> VisibleOrdered
		{
			get
			{
				List<UltraGridColumn> list = new List<UltraGridColumn>();
				// The columns a band is grouped by are not shown in its rows unless GroupByColumnsHidden says False.
				bool hideGroupBy = this.band.IsGrouped
					&& this.band.ResolveOverride(o => o.GroupByColumnsHidden, DefaultableBoolean.Default, DefaultableBoolean.True) != DefaultableBoolean.False;
				foreach (UltraGridColumn c in this.items)
					if (!c.Hidden && !c.IsChaptered && !(hideGroupBy && c.IsGroupByColumn)) list.Add(c);
				// Stable: equal positions keep the collection order.
				List<UltraGridColumn> sorted = new List<UltraGridColumn>(list);
				sorted.Sort((a, b) =>
				{
					int r = a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition);
					return r != 0 ? r : list.IndexOf(a).CompareTo(list.IndexOf(b));
				});
				return sorted;
			}
		}

		public IEnumerator<UltraGridColumn> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
	}

	/// <summary>The columns a band is sorted and grouped by, in order. Group-by columns come first.</summary>
	public class SortedColumnsCollection : IEnumerable<UltraGridColumn>, IEnumerable
	{
		private readonly UltraGridBand band;
		private readonly List<UltraGridColumn> items = new List<UltraGridColumn>();

		internal SortedColumnsCollection(UltraGridBand band) { this.band = band; }

		public int Count { get { return this.items.Count; } }
		public UltraGridColumn this[int index] { get { return this.items[index]; } }

		public int Add(string key, bool descending) { return this.Add(this.band.Columns[key], descending, false); }
		public int Add(string key, bool descending, bool groupBy) { return this.Add(this.band.Columns[key], descending, groupBy); }
		public int Add(UltraGridColumn column, bool descending) { return this.Add(column, descending, false); }

		public int Add(UltraGridColumn column, bool descending, bool groupBy)
		{
			int i = this.AddInternal(column, descending, groupBy);
			this.RefreshSort(true);
			return i;
		}

		internal int AddInternal(UltraGridColumn column, bool descending, bool groupBy)
		{
			this.items.Remove(column);
			column.SortIndicatorInternal = descending ? SortIndicator.Descending : SortIndicator.Ascending;
			column.IsGroupByColumnInternal = groupBy;
			if (groupBy)
			{
				// Group-by columns stay in front of the plain sort columns.
				int at = 0;
				while (at < this.items.Count && this.items[at].IsGroupByColumn) at++;
				this.items.Insert(at, column);
				return at;
			}
			this.items.Add(column);
			return this.items.Count - 1;
		}

		internal void RemoveInternal(UltraGridColumn column)
		{
			this.items.Remove(column);
			column.IsGroupByColumnInternal = false;
		}

		public void Remove(UltraGridColumn column)
		{
			this.RemoveInternal(column);
			column.SortIndicatorInternal = SortIndicator.None;
			this.RefreshSort(true);
		}

		public void Clear()
		{
			this.ClearInternal();
			this.RefreshSort(true);
		}

		internal void ClearInternal()
		{
			foreach (UltraGridColumn c in this.items) { c.IsGroupByColumnInternal = false; c.SortIndicatorInternal = SortIndicator.None; }
			this.items.Clear();
		}

		/// <summary>Sorts (and regroups) the band's rows again.</summary>
		public void RefreshSort(bool regroup)
		{
			if (this.band.Layout != null)
				this.band.Layout.RefreshRows();
		}

		public IEnumerator<UltraGridColumn> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
	}
}
