// Stand-in for the Selected object of the absent UltraWinGrid control: the selected rows and cells.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Only selected rows and cells are kept here; the library's Selected also holds selected
	/// columns.
	/// </summary>
	public class Selected
	{
		private readonly SelectedRowsCollection rows;
		private readonly SelectedCellsCollection cells;

		internal Selected(UltraGridBase grid)
		{
			this.rows = new SelectedRowsCollection(grid);
			this.cells = new SelectedCellsCollection(grid);
		}

		public SelectedRowsCollection Rows { get { return this.rows; } }
		public SelectedCellsCollection Cells { get { return this.cells; } }
	}

	public class SelectedRowsCollection : IEnumerable<UltraGridRow>, IEnumerable
	{
		private readonly UltraGridBase grid;
		private readonly List<UltraGridRow> items = new List<UltraGridRow>();

		internal SelectedRowsCollection(UltraGridBase grid) { this.grid = grid; }

		public int Count { get { return this.items.Count; } }
		public UltraGridRow this[int index] { get { return this.items[index]; } }
		public bool Contains(UltraGridRow row) { return this.items.Contains(row); }

		/// <summary>Selects a row; with single row selection the row replaces the selection.</summary>
		public void Add(UltraGridRow row)
		{
			if (row == null || this.items.Contains(row)) return;
			if (this.grid != null && this.grid.SingleRowSelect) this.items.Clear();
			this.items.Add(row);
			this.Changed();
		}

		public void AddRange(UltraGridRow[] rows) { foreach (UltraGridRow r in rows) this.Add(r); }

		public void Remove(UltraGridRow row)
		{
			if (this.items.Remove(row)) this.Changed();
		}

		public void Clear()
		{
			if (this.items.Count == 0) return;
			this.items.Clear();
			this.Changed();
		}

		internal void SetInternal(IEnumerable<UltraGridRow> rows)
		{
			this.items.Clear();
			this.items.AddRange(rows);
		}

		private void Changed()
		{
			if (this.grid != null) this.grid.OnSelectionChangedInternal();
		}

		public UltraGridRow[] All { get { return this.items.ToArray(); } }
		public IEnumerator<UltraGridRow> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
	}

	public class SelectedCellsCollection : IEnumerable<UltraGridCell>, IEnumerable
	{
		private readonly UltraGridBase grid;
		private readonly List<UltraGridCell> items = new List<UltraGridCell>();

		internal SelectedCellsCollection(UltraGridBase grid) { this.grid = grid; }

		public int Count { get { return this.items.Count; } }
		public UltraGridCell this[int index] { get { return this.items[index]; } }
		public bool Contains(UltraGridCell cell) { return this.items.Contains(cell); }
		public void Add(UltraGridCell cell) { if (cell != null && !this.items.Contains(cell)) { this.items.Add(cell); this.Changed(); } }
		public void Remove(UltraGridCell cell) { if (this.items.Remove(cell)) this.Changed(); }
		public void Clear() { if (this.items.Count > 0) { this.items.Clear(); this.Changed(); } }

		private void Changed()
		{
			if (this.grid != null) this.grid.OnSelectionChangedInternal();
		}

		public IEnumerator<UltraGridCell> GetEnumerator() { return this.items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
	}
}
