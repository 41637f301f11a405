// Stand-in for UltraGridColumn, HeaderBase / ColumnHeader / BandHeader / GroupHeader, UltraGridGroup and the summary
// settings of the absent UltraWinGrid control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridColumn : IDisposable
	{
		private readonly string key;
		private UltraGridBand band;
		private DataColumn dataColumn;
		private ColumnHeader header;
		private AppearanceBase cellAppearance;
		private Type dataType;
		private int width = 100;
		private bool hidden;
		private readonly int sortedIndexSerialized = -1;
		private RowLayoutColumnInfo rowLayoutColumnInfo;

		public UltraGridColumn(string key)
		{
			this.key = key;
			this.header = new ColumnHeader(this);
			this.CellActivation = Activation.AllowEdit;
		}

		public UltraGridColumn(string key, int index) : this(key)
		{
		}

		/// <summary>Designer form for a column the band is sorted (and possibly grouped) by.</summary>
		public UltraGridColumn(string key, int index, object valueList, int sortedIndex, SortIndicator sortIndicator, bool isGroupByColumn) : this(key)
		{
			this.sortedIndexSerialized = sortedIndex;
			this.SortIndicatorInternal = sortIndicator;
			this.IsGroupByColumnInternal = isGroupByColumn;
		}

		internal void AttachInternal(UltraGridBand band) { this.band = band; }

		internal void BindInternal(DataColumn dc)
		{
			this.dataColumn = dc;
			this.dataType = dc.DataType;
		}

		internal UltraGridColumn CloneSettings()
		{
			UltraGridColumn c = new UltraGridColumn(this.key);
			c.width = this.width;
			c.hidden = this.hidden;
			c.Format = this.Format;
			c.FormatInfo = this.FormatInfo;
			c.cellAppearance = this.cellAppearance;
			c.header.CopyFrom(this.header);
			c.Style = this.Style;
			if (this.dataColumn == null) c.dataType = this.dataType;
			return c;
		}

		#region Public

		public string Key { get { return this.key; } }
		public UltraGridBand Band { get { return this.band; } }
		public int Index { get { return this.band == null ? -1 : this.band.Columns.IndexOf(this); } }
		public ColumnHeader Header { get { return this.header; } }

		public int Width
		{
			get { return this.width; }
			set
			{
				int w = value;
				if (this.MinWidth > 0 && w < this.MinWidth) w = this.MinWidth;
				if (this.MaxWidth > 0 && w > this.MaxWidth) w = this.MaxWidth;
				this.width = w;
				this.Changed();
			}
		}

		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }

		public bool Hidden
		{
			get { return this.hidden; }
			set { if (this.hidden != value) { this.hidden = value; this.Changed(); } }
		}

		public string Format { get; set; }
		public IFormatProvider FormatInfo { get; set; }
		public string NullText { get; set; }

		public Type DataType
		{
			get { return this.dataType ?? typeof(string); }
			set { if (this.dataColumn == null) this.dataType = value; }
		}

		public AppearanceBase CellAppearance
		{
			get { if (this.cellAppearance == null) this.cellAppearance = new Infragistics.Win.Appearance(); return this.cellAppearance; }
			set { this.cellAppearance = value; }
		}

		internal bool HasCellAppearance { get { return this.cellAppearance != null; } }

		public AppearanceBase CellButtonAppearance { get; set; }
		public AppearanceBase FilterCellAppearance { get; set; }
		public AppearanceBase FilterOperatorAppearance { get; set; }
		public AppearanceBase MergedCellAppearance { get; set; }
		public ColumnStyle Style { get; set; }
		public Activation CellActivation { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public DefaultableBoolean AllowGroupBy { get; set; }
		public DefaultableBoolean CellMultiLine { get; set; }
		public Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
		public ColumnAutoSizeMode AutoSizeMode { get; set; }
		public ExcludeFromColumnChooser ExcludeFromColumnChooser { get; set; }
		public object Tag { get; set; }

		public SortIndicator SortIndicator
		{
			get { return this.SortIndicatorInternal; }
			set
			{
				this.SortIndicatorInternal = value;
				if (this.band == null) return;
				if (value == SortIndicator.Ascending || value == SortIndicator.Descending)
					this.band.SortedColumns.AddInternal(this, value == SortIndicator.Descending, this.IsGroupByColumn);
				else
					this.band.SortedColumns.RemoveInternal(this);
				if (this.band.Layout != null) this.band.Layout.RefreshRows();
			}
		}

		public bool IsGroupByColumn { get { return this.IsGroupByColumnInternal; } }
		public bool IsBound { get { return this.dataColumn != null; } }
		/// <summary>True for a column that stands for a child band's rows rather than a value.</summary>
		public bool IsChaptered { get { return this.IsChapteredInternal; } }
		/// <summary>
		/// Only the column's own setting counts in this stub, so Default resolves to False;
		/// UltraWinGrid instead falls back to the band's and then the layout's Override before it
		/// uses a default.
		/// </summary>
		public DefaultableBoolean CellMultiLineResolved { get { return this.CellMultiLine == DefaultableBoolean.True ? DefaultableBoolean.True : DefaultableBoolean.False; } }
		public RowLayoutColumnInfo RowLayoutColumnInfo { get { if (this.rowLayoutColumnInfo == null) this.rowLayoutColumnInfo = new RowLayoutColumnInfo(this); return this.rowLayoutColumnInfo; } }

		/// <summary>
		/// The height is fixed at 20 in this stub, while the width is the stored column width;
		/// UltraWinGrid works out the cell size from the layout, fonts and row settings.
		/// </summary>
		public Size CellSizeResolved { get { return new Size(this.width, 20); } }

		/// <summary>Sizes the column to its caption and the formatted values of the band's rows.</summary>
		public void PerformAutoResize(PerformAutoSizeType type)
		{
			if (this.band == null || this.band.Layout == null) return;
			Font font = this.band.Layout.Grid != null ? this.band.Layout.Grid.Font : System.Windows.Forms.Control.DefaultFont;
			int w = System.Windows.Forms.TextRenderer.MeasureText(this.header.Caption ?? "", font).Width + 12;
			if (type != PerformAutoSizeType.None)
			{
				foreach (UltraGridRow row in this.band.Layout.Rows.GetAllDataRows(this.band))
				{
					if (typeof(Image).IsAssignableFrom(this.DataType)) break;
					w = Math.Max(w, System.Windows.Forms.TextRenderer.MeasureText(this.GetCellText(row), font).Width + 8);
				}
			}
			this.width = w;
		}

		public void PerformAutoResize() { this.PerformAutoResize(PerformAutoSizeType.VisibleRows); }

		/// <summary>The text the grid shows for this column in the row: the value formatted with Format and FormatInfo.</summary>
		public string GetCellText(UltraGridRow row)
		{
			object v = row.GetCellValue(this);
			return this.FormatValue(v);
		}

		/// <summary>The text the grid would show for the value in the row's cell of this column.</summary>
		public string GetCellText(UltraGridRow row, object value)
		{
			return this.FormatValue(value);
		}

		/// <summary>The first, last, next or previous visible column of the band, in header order.</summary>
		public UltraGridColumn GetRelatedVisibleColumn(VisibleRelation relation)
		{
			if (this.band == null) return null;
			List<UltraGridColumn> cols = this.band.Columns.VisibleOrdered;
			if (cols.Count == 0) return null;
			int i = cols.IndexOf(this);
			switch (relation)
			{
				case VisibleRelation.First: return cols[0];
				case VisibleRelation.Last: return cols[cols.Count - 1];
				case VisibleRelation.Next: return i >= 0 && i + 1 < cols.Count ? cols[i + 1] : null;
				default: return i > 0 ? cols[i - 1] : null;
			}
		}

		/// <summary>The row level of the column within its group (the stand-in grid has one level).</summary>
		public int Level { get { return 0; } }

		/// <summary>The group the column sits in (the stand-in grid does not group columns).</summary>
		public UltraGridGroup Group { get { return null; } }

		internal string FormatValue(object v)
		{
			if (v == null || v is DBNull) return this.NullText ?? string.Empty;
			if (v is Image) return string.Empty;
			IFormattable f = v as IFormattable;
			if (f != null && !string.IsNullOrEmpty(this.Format))
				return f.ToString(this.Format, this.FormatInfo ?? CultureInfo.CurrentCulture);
			if (f != null)
				return f.ToString(null, this.FormatInfo ?? CultureInfo.CurrentCulture);
			return v.ToString();
		}

		public void Dispose() { }

		public override string ToString() { return this.key; }

		#endregion Public

		#region Internal

		internal SortIndicator SortIndicatorInternal;
		internal bool IsGroupByColumnInternal;
		internal bool IsChapteredInternal;
		internal int SortedIndexSerialized { get { return this.sortedIndexSerialized; } }
		internal DataColumn DataColumn { get { return this.dataColumn; } }

		private void Changed()
		{
			if (this.band != null && this.band.Layout != null)
				this.band.Layout.Invalidate();
		}

		/// <summary>Converts a value to the column's data type (used for unbound cells and edited text).</summary>
		internal object ConvertValue(object value)
		{
			if (value == null || value is DBNull) return value;
			Type t = this.DataType;
			Type nt = System.Nullable.GetUnderlyingType(t) ?? t;
			if (nt.IsInstanceOfType(value)) return value;
			string s = value as string;
			if (s != null)
			{
				if (s.Length == 0 && nt != typeof(string)) return DBNull.Value;
				if (nt == typeof(decimal) || nt == typeof(double) || nt == typeof(float))
					return Convert.ChangeType(decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture), nt, CultureInfo.CurrentCulture);
				if (nt == typeof(bool)) return bool.Parse(s);
				if (nt == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.CurrentCulture);
			}
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(nt))
				return Convert.ChangeType(value, nt, CultureInfo.CurrentCulture);
			return value;
		}

		#endregion Internal
	}

	public abstract class HeaderBase : Infragistics.Win.Layout.ILayoutItem
	{
		private string caption;
		private AppearanceBase appearance;

		public string Caption
		{
			get { return this.caption ?? this.DefaultCaption; }
			set { this.caption = value; }
		}

		internal bool HasCaption { get { return this.caption != null; } }
		protected abstract string DefaultCaption { get; }

		public AppearanceBase Appearance
		{
			get { if (this.appearance == null) this.appearance = new Infragistics.Win.Appearance(); return this.appearance; }
			set { this.appearance = value; }
		}

		internal bool HasAppearance { get { return this.appearance != null; } }

		public int VisiblePosition { get; set; }
		public ColScrollRegion ExclusiveColScrollRegion { get; set; }
		public virtual UltraGridColumn Column { get { return null; } }
		public virtual UltraGridGroup Group { get { return null; } }
		public abstract UltraGridBand Band { get; }
		public bool IsGroup { get { return this.Group != null; } }
		public bool FixOnRightResolved { get { return false; } }
		public bool FirstItem { get { return this.VisiblePosition == 0; } }
		public TextOrientationInfo TextOrientation { get; set; }
		public TextOrientationInfo TextOrientationResolved { get { return this.TextOrientation ?? TextOrientationInfo.Horizontal; } }

		/// <summary>The header's height: its caption's height in the grid's font, with a margin.</summary>
		public int Height
		{
			get
			{
				UltraGridBand band = this.Band;
				System.Drawing.Font font = band != null && band.Layout != null && band.Layout.Grid != null ? band.Layout.Grid.Font : System.Windows.Forms.Control.DefaultFont;
				return font.Height + 8;
			}
		}

		public int Width
		{
			get
			{
				if (this.Column != null) return this.Column.Width;
				if (this.Group != null) return this.Group.Width;
				return this.Band != null ? this.Band.GetExtent() : 0;
			}
		}

		System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.PreferredSize { get { return new System.Drawing.Size(this.Width, this.Height); } }
		System.Drawing.Size Infragistics.Win.Layout.ILayoutItem.MinimumSize { get { return new System.Drawing.Size(this.Column != null ? this.Column.MinWidth : 0, this.Height); } }
		bool Infragistics.Win.Layout.ILayoutItem.IsVisible { get { return this.Column == null || !this.Column.Hidden; } }

		/// <summary>Resolves the header's appearance: its own, then the Override's HeaderAppearance, then header defaults.</summary>
		public void ResolveAppearance(ref AppearanceData appData, AppearancePropFlags flags)
		{
			if (this.appearance != null) this.appearance.MergeData(ref appData, ref flags);
			UltraGridBand band = this.Band;
			if (band != null)
			{
				if (band.HasOverride && band.Override.HasHeaderAppearance) band.Override.HeaderAppearance.MergeData(ref appData, ref flags);
				if (band.Layout != null && band.Layout.HasOverrideInternal && band.Layout.Override.HasHeaderAppearance)
					band.Layout.Override.HeaderAppearance.MergeData(ref appData, ref flags);
			}
			GridAppearance.MergeHeaderDefaults(ref appData, ref flags, band != null && band.Layout != null ? band.Layout.Grid : null);
		}

		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			this.ResolveAppearance(ref appData, flags);
		}

		internal void CopyFrom(HeaderBase other)
		{
			this.caption = other.caption;
			this.appearance = other.appearance;
			this.VisiblePosition = other.VisiblePosition;
		}
	}

	public class ColumnHeader : HeaderBase
	{
		private readonly UltraGridColumn column;
		internal ColumnHeader(UltraGridColumn column) { this.column = column; }
		public override UltraGridColumn Column { get { return this.column; } }
		public override UltraGridBand Band { get { return this.column.Band; } }
		protected override string DefaultCaption { get { return this.column.Key; } }
	}

	public class BandHeader : HeaderBase
	{
		private readonly UltraGridBand band;
		internal BandHeader(UltraGridBand band) { this.band = band; }
		public override UltraGridBand Band { get { return this.band; } }
		protected override string DefaultCaption { get { return this.band.Key; } }
	}

	public class GroupHeader : HeaderBase
	{
		private readonly UltraGridGroup group;
		internal GroupHeader(UltraGridGroup group) { this.group = group; }
		public override UltraGridGroup Group { get { return this.group; } }
		public override UltraGridBand Band { get { return this.group.Band; } }
		protected override string DefaultCaption { get { return this.group.Key; } }
	}

	public class UltraGridGroup
	{
		private readonly UltraGridBand band;
		private readonly string key;
		private GroupHeader header;
		internal UltraGridGroup(UltraGridBand band, string key) { this.band = band; this.key = key; }
		public string Key { get { return this.key; } }
		public UltraGridBand Band { get { return this.band; } }
		public GroupHeader Header { get { if (this.header == null) this.header = new GroupHeader(this); return this.header; } }
		public bool Hidden { get; set; }
		public int Width { get { int w = 0; foreach (UltraGridColumn c in this.ColumnsResolved) w += c.Width; return w; } }
		/// <summary>
		/// This stub returns a new empty list on every call, so Width above always sums to 0; in
		/// UltraWinGrid this list holds the columns placed in the group.
		/// </summary>
		public List<UltraGridColumn> ColumnsResolved { get { return new List<UltraGridColumn>(); } }
	}

	public class GroupsCollection : IEnumerable<UltraGridGroup>, IEnumerable
	{
		private readonly UltraGridBand band;
		private readonly List<UltraGridGroup> items = new List<UltraGridGroup>();
		internal GroupsCollection(UltraGridBand band) { this.band = band; }
		public int Count { get { return this.items.Count; } }
		public UltraGridGroup this[int index] { get { return this.items[index]; } }
		public UltraGridGroup Add(string key) { UltraGridGroup g = new UltraGridGroup(this.band, key); this.items.Add(g); return g; }
		public IEnumerator<UltraGridGroup> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
	}

	/// <summary>Row-layout settings of a column; the stand-in grid lays columns out side by side, so these only hold insets.</summary>
	public class RowLayoutColumnInfo
	{
		private readonly UltraGridColumn column;
		private readonly Insets labelInsets = new Insets();
		private readonly Insets cellInsets = new Insets();
		internal RowLayoutColumnInfo(UltraGridColumn column) { this.column = column; }
		public UltraGridColumn Column { get { return this.column; } }
		public Insets LabelInsets { get { return this.labelInsets; } }
		public Insets CellInsets { get { return this.cellInsets; } }
		public int OriginX { get; set; }
		public int OriginY { get; set; }
		public int SpanX { get; set; }
		public int SpanY { get; set; }
		public LabelPosition LabelPosition { get; set; }

		/// <summary>The header a layout item stands for (items of the stand-in grid are headers themselves).</summary>
		public static HeaderBase GetHeaderFromLayoutItem(Infragistics.Win.Layout.ILayoutItem item)
		{
			HeaderBase h = item as HeaderBase;
			if (h != null) return h;
			UltraGridColumn c = item as UltraGridColumn;
			return c == null ? null : c.Header;
		}

		/// <summary>The column a layout item stands for, as a layout item (its header), or null.</summary>
		public static Infragistics.Win.Layout.ILayoutItem GetColumnFromLayoutItem(Infragistics.Win.Layout.ILayoutItem item)
		{
			HeaderBase h = item as HeaderBase;
			return h != null && h.Column != null ? h.Column.Header : null;
		}
	}

	public class Insets
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public void Reset() { this.Left = this.Top = this.Right = this.Bottom = 0; }
	}

	public class SummarySettings
	{
		private readonly UltraGridBand band;
		internal SummarySettings(UltraGridBand band, string key, SummaryType type, UltraGridColumn column)
		{
			this.band = band; this.Key = key; this.SummaryType = type; this.SourceColumn = column;
			this.DisplayFormat = "{0}";
		}
		public string Key { get; private set; }
		public UltraGridBand Band { get { return this.band; } }
		public SummaryType SummaryType { get; set; }
		public UltraGridColumn SourceColumn { get; private set; }
		public string DisplayFormat { get; set; }
		public AppearanceBase Appearance { get; set; }
	}

	public class SummarySettingsCollection : IEnumerable<SummarySettings>, IEnumerable
	{
		private readonly UltraGridBand band;
		private readonly List<SummarySettings> items = new List<SummarySettings>();
		internal SummarySettingsCollection(UltraGridBand band) { this.band = band; }
		public int Count { get { return this.items.Count; } }
		public SummarySettings this[int index] { get { return this.items[index]; } }
		public SummarySettings Add(string key, SummaryType type, UltraGridColumn column)
		{
			SummarySettings s = this.AddInternal(key, type, column);
			if (this.band.Layout != null) this.band.Layout.RefreshRows();
			return s;
		}

		internal SummarySettings AddInternal(string key, SummaryType type, UltraGridColumn column)
		{
			SummarySettings s = new SummarySettings(this.band, key, type, column);
			this.items.Add(s);
			return s;
		}
		public SummarySettings Add(SummaryType type, UltraGridColumn column) { return this.Add(column.Key + type, type, column); }

		/// <summary>Where the leftmost summary cell starts: the left edge of the first visible column holding a summary.</summary>
		public int GetLeftOfLeftMostSummary(UltraGridSummaryRow summaryRow)
		{
			int left = 0;
			foreach (UltraGridColumn c in this.band.Columns.VisibleOrdered)
			{
				foreach (SummarySettings s in this.items)
					if (s.SourceColumn == c) return left;
				left += c.Width;
			}
			return left;
		}
		public IEnumerator<SummarySettings> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
	}
}
