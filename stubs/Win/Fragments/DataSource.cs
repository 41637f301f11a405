// Stand-in for the in-memory data source the present UltraDataRow file belongs to
// (Infragistics.Win.UltraWinDataSource): the data source, its bands, columns and row collections, and the
// row/cell event arguments, holding what the row asks of them.
using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDataSource
{
	public class RowEventArgsBase : EventArgs { public RowEventArgsBase(UltraDataRow row) { Row = row; } public UltraDataRow Row { get; private set; } }
	public class InitializeDataRowEventArgs : RowEventArgsBase { public InitializeDataRowEventArgs(UltraDataRow row) : base(row) { } }
	public class RowBeginEditEventArgs : RowEventArgsBase { public RowBeginEditEventArgs(UltraDataRow row) : base(row) { } }
	public class RowCancelEditEventArgs : RowEventArgsBase { public RowCancelEditEventArgs(UltraDataRow row) : base(row) { } }
	public class RowEndEditEventArgs : RowEventArgsBase { public RowEndEditEventArgs(UltraDataRow row) : base(row) { } }

	public class CellDataRequestedEventArgs : RowEventArgsBase
	{
		public CellDataRequestedEventArgs(UltraDataRow row, UltraDataColumn column) : base(row) { Column = column; }
		public UltraDataColumn Column { get; private set; }
		public object Data { get; set; }
		public bool CacheData { get; set; } = true;
	}

	public class CellDataUpdatingEventArgs : CancelEventArgs
	{
		public CellDataUpdatingEventArgs(UltraDataRow row, UltraDataColumn column, object newValue) { Row = row; Column = column; NewValue = newValue; }
		public UltraDataRow Row { get; private set; }
		public UltraDataColumn Column { get; private set; }
		public object NewValue { get; set; }
		public bool CacheData { get; set; } = true;
	}

	public class CellDataUpdatedEventArgs : RowEventArgsBase
	{
		public CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column, object newValue) : base(row) { Column = column; NewValue = newValue; }
		public UltraDataColumn Column { get; private set; }
		public object NewValue { get; private set; }
	}

	/// <summary>A column of a band.</summary>
	public class UltraDataColumn
	{
		public UltraDataColumn(string key) { Key = key; }
		public string Key { get; set; }
		public Type DataType { get; set; } = typeof(string);
		public object DefaultValue { get; set; }
		public bool ReadOnly { get; set; }
		public UltraDataBand Band { get; internal set; }
		public int Index { get { return Band == null ? -1 : Band.Columns.IndexOf(this); } }

		/// <summary>The value converted to the column's DataType (null and DBNull pass through).</summary>
		internal object ConvertToDataType(object value)
		{
			if (value == null || value == DBNull.Value || DataType == null || DataType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, DataType, System.Globalization.CultureInfo.CurrentCulture);
		}
	}

	/// <summary>The columns of a band.</summary>
	public class UltraDataColumnsCollection : IEnumerable
	{
		private readonly ArrayList list = new ArrayList();
		private readonly UltraDataBand band;
		internal UltraDataColumnsCollection(UltraDataBand band) { this.band = band; }
		public int Count { get { return list.Count; } }
		public UltraDataColumn this[int index] { get { return (UltraDataColumn)list[index]; } }
		public UltraDataColumn this[string key] { get { foreach (UltraDataColumn c in list) if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)) return c; throw new ArgumentException(key); } }
		public UltraDataColumn Add(string key) { return Add(key, typeof(string)); }
		public UltraDataColumn Add(string key, Type dataType) { UltraDataColumn c = new UltraDataColumn(key) { DataType = dataType, Band = band }; list.Add(c); return c; }
		public int IndexOf(UltraDataColumn column) { return list.IndexOf(column); }
		public bool Contains(UltraDataColumn column) { return list.Contains(column); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	/// <summary>The child bands of a band.</summary>
	public class UltraDataBandsCollection : IEnumerable
	{
		private readonly ArrayList list = new ArrayList();
		private readonly UltraDataBand parent;
		internal UltraDataBandsCollection(UltraDataBand parent) { this.parent = parent; }
		public int Count { get { return list.Count; } }
		public UltraDataBand this[int index] { get { return (UltraDataBand)list[index]; } }
		public UltraDataBand this[string key] { get { foreach (UltraDataBand b in list) if (string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase)) return b; throw new ArgumentException(key); } }
		public UltraDataBand Add(string key) { UltraDataBand b = new UltraDataBand(key) { ParentBand = parent, DataSource = parent.DataSource }; list.Add(b); return b; }
		public int IndexOf(UltraDataBand band) { return list.IndexOf(band); }
		public bool Contains(UltraDataBand band) { return list.Contains(band); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	/// <summary>A band: columns and child bands.</summary>
	public class UltraDataBand
	{
		internal WeakReference tempNotificationRowsCollection;
		public UltraDataBand(string key) { Key = key; Columns = new UltraDataColumnsCollection(this); ChildBands = new UltraDataBandsCollection(this); }
		public string Key { get; set; }
		public UltraDataColumnsCollection Columns { get; private set; }
		public UltraDataBandsCollection ChildBands { get; private set; }
		public UltraDataSource DataSource { get; internal set; }
		public UltraDataBand ParentBand { get; internal set; }

		internal bool ValidateColumn(UltraDataColumn column, bool throwException)
		{
			bool ok = column != null && this.Columns.Contains(column);
			if (!ok && throwException) throw new ArgumentException("column");
			return ok;
		}
		internal bool ValidateChildBand(UltraDataBand band, bool throwException)
		{
			bool ok = band != null && this.ChildBands.Contains(band);
			if (!ok && throwException) throw new ArgumentException("band");
			return ok;
		}
	}

	/// <summary>The rows of a band under one parent row; holds their cell values.</summary>
	public class UltraDataRowsCollection : IEnumerable
	{
		private readonly ArrayList rows = new ArrayList();
		private readonly Hashtable values = new Hashtable();
		private readonly Hashtable backups = new Hashtable();
		private readonly Hashtable childRows = new Hashtable();
		internal UltraDataRow lastAddedRow;
		internal void ClearCellValues(UltraDataRow row) { values.Remove(row); }
		internal void ClearCellValue(UltraDataRow row, UltraDataColumn column) { Hashtable h = Cells(row, false); if (h != null) h.Remove(column); }

		public UltraDataRowsCollection(UltraDataBand band, UltraDataRow parentRow) { Band = band; ParentRow = parentRow; }

		public UltraDataBand Band { get; private set; }
		public UltraDataRow ParentRow { get; private set; }
		public UltraDataSource DataSource { get { return Band == null ? null : Band.DataSource; } }
		public int Count { get { return rows.Count; } }
		public UltraDataRow this[int index] { get { return (UltraDataRow)rows[index]; } }
		internal bool IsStillValid { get { return true; } }
		public int IndexOf(UltraDataRow row) { return rows.IndexOf(row); }
		/// <summary>
		/// Adds the row without raising RowAdding or RowAdded, and nothing can cancel the add. The
		/// library's data source raises both events around an add.
		/// </summary>
		public UltraDataRow Add() { UltraDataRow r = new UltraDataRow(this); rows.Add(r); lastAddedRow = r; return r; }
		/// <summary>
		/// Removes the row and its cached cell values without raising RowDeleting or RowDeleted.
		/// The library's data source raises both, and RowDeleting can cancel the delete.
		/// </summary>
		public void Remove(UltraDataRow row) { rows.Remove(row); values.Remove(row); }
		public IEnumerator GetEnumerator() { return rows.GetEnumerator(); }

		private Hashtable Cells(UltraDataRow row, bool create) { Hashtable h = (Hashtable)values[row]; if (h == null && create) { h = new Hashtable(); values[row] = h; } return h; }
		internal object GetCellValue(UltraDataRow row, UltraDataColumn column) { Hashtable h = Cells(row, false); return h == null ? null : h[column]; }
		internal void SetCellValue(UltraDataRow row, UltraDataColumn column, object value) { Cells(row, true)[column] = value; }
		internal bool IsCellValueCached(UltraDataRow row, UltraDataColumn column) { Hashtable h = Cells(row, false); return h != null && h.ContainsKey(column); }
		internal void BackupCellValues(UltraDataRow row) { Hashtable h = Cells(row, false); backups[row] = h == null ? new Hashtable() : (Hashtable)h.Clone(); }
		internal void RestoreBackupCellValues(UltraDataRow row) { Hashtable b = (Hashtable)backups[row]; if (b != null) values[row] = b.Clone(); }
		internal void ClearBackupCellValues(UltraDataRow row) { backups.Remove(row); }
		internal void ClearIfAddRow(UltraDataRow row) { }
		internal void FireBindingList_ItemChanged(UltraDataRow row, UltraDataColumn column) { }
		internal UltraDataRowsCollection GetChildRows(UltraDataRow row, UltraDataBand childBand, bool allocateIfNecessary)
		{
			object key = new DictionaryEntry(row, childBand).GetHashCode();
			Hashtable perRow = (Hashtable)childRows[row];
			if (perRow == null) { if (!allocateIfNecessary) return null; perRow = new Hashtable(); childRows[row] = perRow; }
			UltraDataRowsCollection c = (UltraDataRowsCollection)perRow[childBand];
			if (c == null && allocateIfNecessary) { c = new UltraDataRowsCollection(childBand, row); perRow[childBand] = c; }
			return c;
		}
		internal void OnDeserializationComplete(UltraDataBand band, UltraDataRow parentRow, UltraDataRowsCollection backup)
		{
			if (backup == null) return;
			foreach (UltraDataRow r in backup.rows) { rows.Add(r); r.OnDeserializationComplete(this); }
		}
	}

	/// <summary>The data source: a root band whose rows live in Rows.</summary>
	public class UltraDataSource : Component
	{
		/// <summary>
		/// FireEvent ignores the event id and raises the single EventFired event for every kind of
		/// notification. Infragistics' UltraDataSource instead exposes separate events, such as
		/// CellDataRequested, RowAdded and RowDeleting, each with its own argument type.
		/// </summary>
		internal UltraDataRowsCollection dummyRowsCollection;
		public UltraDataSource() { Band = new UltraDataBand("Band 0") { DataSource = this }; Rows = new UltraDataRowsCollection(Band, null); dummyRowsCollection = new UltraDataRowsCollection(Band, null); }
		public UltraDataBand Band { get; private set; }
		public UltraDataRowsCollection Rows { get; private set; }
		public event EventHandler<EventArgs> EventFired;
		internal void FireEvent(DataSourceEventIds id, EventArgs e) { EventHandler<EventArgs> h = EventFired; if (h != null) h(this, e); }
	}
}
