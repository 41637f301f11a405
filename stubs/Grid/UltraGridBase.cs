// Stand-in for UltraGridBase of the absent UltraWinGrid control: data binding, the active row and cell, selection,
// cell updates with their Before/After events, row deletion with BeforeRowsDeleted, the Initialize* events, the draw
// and creation filters and the export entry point. UltraGrid (UltraGrid.cs) adds the on-screen display.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid.Design;

namespace Infragistics.Win.UltraWinGrid
{
	[ToolboxItem(false)]
	public abstract class UltraGridBase : Control, ISupportInitialize, IUltraControl, IGridDesignInfo
	{
		private readonly UltraGridLayout layout;
		private readonly Selected selected;
		private object dataSource;
		private string dataMember = string.Empty;
		private int initializing;
		private int updating;
		private bool rowsDirty;
		private IBindingList hookedList;
		private UltraGridRow activeRow;
		private UltraGridCell activeCell;
		private bool inEditMode;
		private string editText;
		private bool inInitializeLayout;
		private readonly List<UltraGridRow> pendingInitRows = new List<UltraGridRow>();
		private UltraGridLayout exportLayout;

		protected UltraGridBase()
		{
			this.layout = new UltraGridLayout(this);
			this.selected = new Selected(this);
		}

		#region Properties

		public UltraGridLayout DisplayLayout { get { return this.layout; } }

		public object DataSource
		{
			get { return this.dataSource; }
			set
			{
				if (this.dataSource == value) return;
				this.dataSource = value;
				this.Bind();
			}
		}

		public string DataMember
		{
			get { return this.dataMember; }
			set
			{
				value = value ?? string.Empty;
				if (this.dataMember == value) return;
				this.dataMember = value;
				if (this.dataSource != null) this.Bind();
			}
		}

		public void SetDataBinding(object dataSource, string dataMember)
		{
			this.dataSource = dataSource;
			this.dataMember = dataMember ?? string.Empty;
			this.Bind();
		}

		/// <summary>The top-level rows (group-by rows when the first band is grouped).</summary>
		public RowsCollection Rows { get { return this.layout.Rows; } }

		public Selected Selected { get { return this.selected; } }

		/// <summary>The active row; setting it raises BeforeRowActivate and AfterRowActivate.</summary>
		public UltraGridRow ActiveRow
		{
			get { return this.activeRow; }
			set { this.SetActiveRow(value, false); }
		}

		/// <summary>The active cell; setting it makes its row the active row.</summary>
		public UltraGridCell ActiveCell
		{
			get { return this.activeCell; }
			set
			{
				if (this.activeCell == value) return;
				this.ExitEditMode(true);
				this.activeCell = value;
				if (value != null && value.Row != this.activeRow) this.SetActiveRow(value.Row, false);
				this.OnActiveCellChanged();
			}
		}

		public IUIElementDrawFilter DrawFilter { get; set; }

		/// <summary>The images that appearances name by index.</summary>
		public ImageList ImageList { get; set; }
		public IUIElementCreationFilter CreationFilter { get; set; }

		/// <summary>Whether the grid draws without themed (3D) elements.</summary>
		public bool IsFlatMode { get { return false; } }

		public bool IsInitializing { get { return this.initializing > 0; } }

		/// <summary>True while the active cell is being edited.</summary>
		public bool IsInEditMode { get { return this.inEditMode; } }

		#endregion Properties

		#region Events

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event InitializeGroupByRowEventHandler InitializeGroupByRow;
		public event RowEventHandler BeforeRowActivate;
		public event EventHandler AfterRowActivate;
		public event BeforeSelectChangeEventHandler BeforeSelectChange;
		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event DoubleClickRowEventHandler DoubleClickRow;
		public event CancelableCellEventHandler BeforeCellActivate;
		public event EventHandler AfterCellActivate;
		public event BeforeCellUpdateEventHandler BeforeCellUpdate;
		public event CellEventHandler AfterCellUpdate;
		public event CellEventHandler CellChange;
		public event RowEventHandler AfterRowUpdate;
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
		public event EventHandler AfterRowsDeleted;
		public event CancelableCellEventHandler BeforeEnterEditMode;
		public event EventHandler AfterEnterEditMode;
		public event EventHandler AfterExitEditMode;

		protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e) { if (this.InitializeLayout != null) this.InitializeLayout(this, e); }
		protected virtual void OnInitializeRow(InitializeRowEventArgs e) { if (this.InitializeRow != null) this.InitializeRow(this, e); }
		protected virtual void OnInitializeGroupByRow(InitializeGroupByRowEventArgs e) { if (this.InitializeGroupByRow != null) this.InitializeGroupByRow(this, e); }
		protected virtual void OnDoubleClickRow(DoubleClickRowEventArgs e) { if (this.DoubleClickRow != null) this.DoubleClickRow(this, e); }

		#endregion Events

		#region ISupportInitialize

		public void BeginInit() { this.initializing++; }

		public void EndInit()
		{
			if (this.initializing > 0) this.initializing--;
			if (this.initializing == 0) this.Bind();
		}

		#endregion ISupportInitialize

		#region Binding

		/// <summary>Builds bands and rows from the data source, raising InitializeLayout, then InitializeRow and
		/// InitializeGroupByRow for the rows.</summary>
		private void Bind()
		{
			this.Bind(true);
		}

		/// <summary>Binds to the data source; a BindingSource that changes its own source rebinds without InitializeLayout,
		/// keeping the bands (they are matched by key).</summary>
		private void Bind(bool raiseInitializeLayout)
		{
			if (this.initializing > 0) return;
			this.UnhookList();
			this.activeRow = null;
			this.activeCell = null;
			this.selected.Rows.SetInternal(new UltraGridRow[0]);
			this.selected.Cells.Clear();
			this.inInitializeLayout = true;
			try
			{
				this.layout.Bind(this.dataSource, this.dataMember);
				if (this.layout.Bands.Count > 0 && raiseInitializeLayout)
					this.OnInitializeLayout(new InitializeLayoutEventArgs(this.layout));
			}
			finally
			{
				this.inInitializeLayout = false;
			}
			this.FlushPendingInitRows();
			this.HookList(this.layout.BoundList as IBindingList);
			this.OnLayoutRowsChanged(this.layout);
		}

		private BindingSource hookedSource;

		private void HookList(IBindingList list)
		{
			// Through a BindingSource the grid follows the source's list, and rebinds when the source is switched.
			this.hookedSource = this.dataSource as BindingSource;
			if (this.hookedSource != null)
			{
				this.hookedSource.ListChanged += this.OnSourceListChanged;
				this.hookedSource.DataSourceChanged += this.OnSourceChanged;
				this.hookedSource.DataMemberChanged += this.OnSourceChanged;
				list = null;
			}
			this.hookedList = list;
			if (list != null) list.ListChanged += this.OnListChanged;
			DataTable t = this.layout.BoundTable;
			if (t != null && t.DataSet != null)
				foreach (DataTable other in t.DataSet.Tables)
					if (other != t) { other.RowChanged += this.OnChildTableChanged; other.RowDeleted += this.OnChildTableChanged; other.TableCleared += this.OnChildTableCleared; }
		}

		private void UnhookList()
		{
			if (this.hookedSource != null)
			{
				this.hookedSource.ListChanged -= this.OnSourceListChanged;
				this.hookedSource.DataSourceChanged -= this.OnSourceChanged;
				this.hookedSource.DataMemberChanged -= this.OnSourceChanged;
				this.hookedSource = null;
			}
			if (this.hookedList != null) this.hookedList.ListChanged -= this.OnListChanged;
			DataTable t = this.layout.BoundTable;
			if (t != null && t.DataSet != null)
				foreach (DataTable other in t.DataSet.Tables)
					if (other != t) { other.RowChanged -= this.OnChildTableChanged; other.RowDeleted -= this.OnChildTableChanged; other.TableCleared -= this.OnChildTableCleared; }
			this.hookedList = null;
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < this.hookedList.Count)
			{
				UltraGridRow row = this.layout.FindRow(this.hookedList[e.NewIndex]);
				this.RowsDirty();
				if (row != null) row.FireInitializeRow();
				return;
			}
			this.RowsDirty();
		}

		private void OnSourceChanged(object sender, EventArgs e)
		{
			// The source's list Reset may have rebound the grid already; each row is initialized once per switch.
			DataTable table;
			if (UltraGridLayout.ResolveList(this.dataSource, this.dataMember, out table) != this.layout.BoundList)
				this.Bind(false);
		}

		private void OnSourceListChanged(object sender, ListChangedEventArgs e)
		{
			DataTable table;
			if (e.ListChangedType == ListChangedType.Reset && UltraGridLayout.ResolveList(this.dataSource, this.dataMember, out table) != this.layout.BoundList)
			{
				this.Bind(false);
				return;
			}
			UltraGridRow row = null;
			if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < this.hookedSource.Count)
				row = this.layout.FindRow(this.hookedSource[e.NewIndex]);
			this.RowsDirty();
			if (row != null) row.FireInitializeRow();
		}

		private void OnChildTableChanged(object sender, DataRowChangeEventArgs e)
		{
			if (this.layout.Bands.Count > 1) this.RowsDirty();
		}

		private void OnChildTableCleared(object sender, DataTableClearEventArgs e)
		{
			if (this.layout.Bands.Count > 1) this.RowsDirty();
		}

		private bool refreshPosted;

		/// <summary>The data changed: the rows are rebuilt when next used, and the display once the messages are through,
		/// so a load of many data rows rebuilds them once.</summary>
		private void RowsDirty()
		{
			this.layout.MarkRowsStale();
			if (this.updating > 0) { this.rowsDirty = true; return; }
			if (this.IsHandleCreated && !this.IsDisposed)
			{
				if (this.refreshPosted) return;
				this.refreshPosted = true;
				this.BeginInvoke((MethodInvoker)delegate
				{
					this.refreshPosted = false;
					if (this.layout.RowsStale) this.layout.RefreshRows();
				});
			}
		}

		internal void OnLayoutRowsChanged(UltraGridLayout source)
		{
			if (source != this.layout) return;
			// Keep the active row and the selection only while their rows are still shown in the tree.
			if (this.activeRow != null && !this.IsRowInTree(this.activeRow)) { this.activeRow = null; this.activeCell = null; }
			List<UltraGridRow> keep = new List<UltraGridRow>();
			foreach (UltraGridRow r in this.selected.Rows) if (this.IsRowInTree(r)) keep.Add(r);
			this.selected.Rows.SetInternal(keep);
			if (this.updating > 0) { this.rowsDirty = true; return; }
			this.RefreshDisplay();
		}

		private bool IsRowInTree(UltraGridRow row)
		{
			RowsCollection rc = row.ParentCollection;
			if (rc == null || !rc.Contains(row)) return false;
			return row.ParentRow == null ? rc == this.layout.Rows : this.IsRowInTree(row.ParentRow);
		}

		internal void FireInitializeRow(UltraGridRow row)
		{
			if (this.inInitializeLayout) { this.pendingInitRows.Add(row); return; }
			// Rows of a hidden band are never shown, so the grid does not initialize them (handlers may read cells only the shown band has).
			if ((row.Band.Layout == this.exportLayout || row.Band.Layout == this.layout) && !row.Band.HiddenResolved)
				this.OnInitializeRow(new InitializeRowEventArgs(row));
		}

		internal void FireInitializeGroupByRow(UltraGridGroupByRow row)
		{
			if (this.inInitializeLayout) { this.pendingInitRows.Add(row); return; }
			this.OnInitializeGroupByRow(new InitializeGroupByRowEventArgs(row));
		}

		private void FlushPendingInitRows()
		{
			List<UltraGridRow> pending = new List<UltraGridRow>(this.pendingInitRows);
			this.pendingInitRows.Clear();
			foreach (UltraGridRow row in pending)
				if (!row.IsGroupByRow) this.FireInitializeRow(row);
			foreach (UltraGridRow row in pending)
				if (row.IsGroupByRow) this.FireInitializeGroupByRow((UltraGridGroupByRow)row);
		}

		#endregion Binding

		#region Updating

		public void BeginUpdate() { this.updating++; }

		public void EndUpdate() { this.EndUpdate(true); }

		public void EndUpdate(bool invalidate)
		{
			if (this.updating > 0) this.updating--;
			if (this.updating == 0 && this.rowsDirty)
			{
				this.rowsDirty = false;
				this.layout.RefreshRows();
			}
			if (invalidate) this.Invalidate(true);
		}

		internal bool IsUpdating { get { return this.updating > 0; } }

		/// <summary>Commits the edit in progress and ends the row update.</summary>
		public void UpdateData()
		{
			this.ExitEditMode(false);
			if (this.activeRow != null && this.rowChanged)
			{
				this.rowChanged = false;
				if (this.AfterRowUpdate != null) this.AfterRowUpdate(this, new RowEventArgs(this.activeRow));
			}
		}

		private bool rowChanged;

		/// <summary>Redraws the grid (the display is rebuilt from the row tree by UltraGrid).</summary>
		protected virtual void RefreshDisplay() { this.Invalidate(true); }

		internal virtual void InvalidateRow(UltraGridRow row) { this.Invalidate(true); }

		protected virtual void OnActiveRowChanged() { }
		protected virtual void OnActiveCellChanged() { }
		internal virtual void OnSelectionChangedInternal() { this.Invalidate(true); }

		#endregion Updating

		#region Activation and selection

		internal bool SingleRowSelect
		{
			get { return this.layout.HasOverrideInternal && this.layout.Override.SelectTypeRow == SelectType.Single; }
		}

		internal bool SetActiveRow(UltraGridRow row, bool fromUser)
		{
			if (row == this.activeRow) return true;
			this.ExitEditMode(false);
			if (this.activeRow != null && this.rowChanged)
			{
				this.rowChanged = false;
				if (this.AfterRowUpdate != null) this.AfterRowUpdate(this, new RowEventArgs(this.activeRow));
			}
			if (row != null && this.BeforeRowActivate != null)
				this.BeforeRowActivate(this, new RowEventArgs(row));
			this.activeRow = row;
			if (this.activeCell != null && this.activeCell.Row != row) this.activeCell = null;
			this.OnActiveRowChanged();
			if (row != null && this.AfterRowActivate != null)
				this.AfterRowActivate(this, EventArgs.Empty);
			return true;
		}

		/// <summary>What a click on a row does: BeforeSelectChange (cancelable), the selection, the active row.</summary>
		internal void UserSelectRow(UltraGridRow row, bool extend)
		{
			SelectType st = this.layout.HasOverrideInternal ? this.layout.Override.SelectTypeRow : SelectType.Default;
			if (st != SelectType.None)
			{
				Selected newSel = new Selected(null);
				List<UltraGridRow> rows = new List<UltraGridRow>();
				if (extend && st != SelectType.Single) rows.AddRange(this.selected.Rows);
				if (!rows.Contains(row)) rows.Add(row);
				newSel.Rows.SetInternal(rows);
				BeforeSelectChangeEventArgs e = new BeforeSelectChangeEventArgs(typeof(UltraGridRow), newSel);
				if (this.BeforeSelectChange != null) this.BeforeSelectChange(this, e);
				if (e.Cancel) { this.OnActiveRowChanged(); return; }
				this.selected.Rows.SetInternal(rows);
			}
			this.SetActiveRow(row, true);
			if (st != SelectType.None && this.AfterSelectChange != null)
				this.AfterSelectChange(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
			this.OnSelectionChangedInternal();
		}

		/// <summary>What a click on a cell does: BeforeCellActivate (cancelable), then the cell becomes active.</summary>
		internal bool UserActivateCell(UltraGridCell cell)
		{
			CancelableCellEventArgs e = new CancelableCellEventArgs(cell);
			if (this.BeforeCellActivate != null) this.BeforeCellActivate(this, e);
			if (e.Cancel) return false;
			this.ActiveCell = cell;
			if (this.AfterCellActivate != null) this.AfterCellActivate(this, EventArgs.Empty);
			return true;
		}

		internal void UserDoubleClickRow(UltraGridRow row, RowArea area)
		{
			this.OnDoubleClickRow(new DoubleClickRowEventArgs(row, area));
		}

		#endregion Activation and selection

		#region Editing

		/// <summary>Whether a cell may be edited: the Override's AllowUpdate and the row, column and cell activation.</summary>
		internal bool CanEdit(UltraGridCell cell)
		{
			UltraGridBand band = cell.Row.Band;
			DefaultableBoolean allow = band.ResolveOverride(o => o.AllowUpdate, DefaultableBoolean.Default, DefaultableBoolean.True);
			if (allow == DefaultableBoolean.False || cell.Row.IsGroupByRow) return false;
			if (cell.Column.DataColumn != null && (cell.Column.DataColumn.ReadOnly || cell.Column.DataColumn.Expression.Length > 0)) return false;
			return cell.ActivationResolved == Activation.AllowEdit;
		}

		/// <summary>The text typed into the active cell while it is edited (null when not editing).</summary>
		internal string EditText { get { return this.inEditMode ? this.editText : null; } set { this.editText = value; } }

		public bool PerformAction(UltraGridAction action)
		{
			switch (action)
			{
				case UltraGridAction.EnterEditMode:
					return this.EnterEditMode();
				case UltraGridAction.ExitEditMode:
					return this.ExitEditMode(false);
				case UltraGridAction.DeleteRows:
					return this.DeleteSelectedRows(true);
				case UltraGridAction.ToggleRowExpansion:
					if (this.activeRow != null) this.activeRow.Expanded = !this.activeRow.Expanded;
					return true;
				case UltraGridAction.NextRow:
				case UltraGridAction.PrevRow:
				case UltraGridAction.FirstRowInGrid:
				case UltraGridAction.LastRowInGrid:
					return this.MoveActiveRow(action);
				default:
					return false;
			}
		}

		private bool MoveActiveRow(UltraGridAction action)
		{
			List<UltraGridRow> rows = this.GetVisibleRows();
			if (rows.Count == 0) return false;
			int i = this.activeRow == null ? -1 : rows.IndexOf(this.activeRow);
			if (action == UltraGridAction.FirstRowInGrid) i = 0;
			else if (action == UltraGridAction.LastRowInGrid) i = rows.Count - 1;
			else if (action == UltraGridAction.NextRow) i = Math.Min(rows.Count - 1, i + 1);
			else i = Math.Max(0, i - 1);
			this.UserSelectRow(rows[i], false);
			return true;
		}

		internal bool EnterEditMode()
		{
			UltraGridCell cell = this.activeCell;
			if (cell == null || this.inEditMode || !cell.CanEnterEditMode) return false;
			CancelableCellEventArgs e = new CancelableCellEventArgs(cell);
			if (this.BeforeEnterEditMode != null) this.BeforeEnterEditMode(this, e);
			if (e.Cancel) return false;
			this.inEditMode = true;
			this.editText = cell.Value is bool ? cell.Value.ToString() : cell.Column.GetCellText(cell.Row);
			this.OnEditModeChanged();
			if (this.AfterEnterEditMode != null) this.AfterEnterEditMode(this, EventArgs.Empty);
			return true;
		}

		/// <summary>Ends editing; unless cancelled the edited text becomes the cell's value through UpdateCell.</summary>
		internal bool ExitEditMode(bool cancel)
		{
			if (!this.inEditMode) return true;
			UltraGridCell cell = this.activeCell;
			string text = this.editText;
			this.inEditMode = false;
			this.editText = null;
			this.OnEditModeChanged();
			if (!cancel && cell != null && text != cell.Column.GetCellText(cell.Row))
			{
				object newValue;
				try { newValue = cell.Column.ConvertValue(text); }
				catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
				{
					return false;
				}
				this.UpdateCell(cell, newValue);
			}
			if (this.AfterExitEditMode != null) this.AfterExitEditMode(this, EventArgs.Empty);
			return true;
		}

		protected virtual void OnEditModeChanged() { }

		/// <summary>A user edit: BeforeCellUpdate may cancel it; otherwise the value is stored and AfterCellUpdate follows.</summary>
		internal bool UpdateCell(UltraGridCell cell, object newValue)
		{
			BeforeCellUpdateEventArgs e = new BeforeCellUpdateEventArgs(cell, newValue);
			if (this.BeforeCellUpdate != null) this.BeforeCellUpdate(this, e);
			if (e.Cancel) { cell.Row.Invalidate(); return false; }
			cell.Value = newValue;
			this.rowChanged = true;
			if (this.AfterCellUpdate != null) this.AfterCellUpdate(this, new CellEventArgs(cell));
			return true;
		}

		/// <summary>A change typed or clicked into a cell before it is committed: CellChange sees the new text.</summary>
		internal void OnCellChanging(UltraGridCell cell, string newText)
		{
			this.editText = newText;
			if (this.CellChange != null) this.CellChange(this, new CellEventArgs(cell));
		}

		/// <summary>A click on a check box cell: CellChange with the new state in Text, then the update unless the
		/// handler already changed the value.</summary>
		internal void ToggleCheckCell(UltraGridCell cell)
		{
			object old = cell.Value;
			bool newState = !(old is bool && (bool)old);
			bool wasEditing = this.inEditMode;
			this.inEditMode = true;
			this.activeCell = cell;
			this.OnCellChanging(cell, newState.ToString());
			this.inEditMode = wasEditing;
			this.editText = null;
			if (!object.Equals(cell.Value, old)) { cell.Row.Invalidate(); return; }
			this.UpdateCell(cell, newState);
		}

		internal EmbeddableEditorBase GetCellEditor(UltraGridCell cell)
		{
			return this.CreateEditorFor(cell);
		}

		private EditorWithText textEditor;
		private CheckEditor checkEditor;
		private EmbeddableImageRenderer imageRenderer;

		/// <summary>The editor a cell uses: an image renderer for image columns, a check editor for check box and
		/// boolean columns, else a text editor (one of each for all cells).</summary>
		protected virtual EmbeddableEditorBase CreateEditorFor(UltraGridCell cell)
		{
			UltraGridColumn col = cell.Column;
			if (typeof(Image).IsAssignableFrom(col.DataType) || col.Style == ColumnStyle.Image)
			{
				if (this.imageRenderer == null) this.imageRenderer = new EmbeddableImageRenderer();
				return this.imageRenderer;
			}
			if (col.Style == ColumnStyle.CheckBox || col.DataType == typeof(bool))
			{
				if (this.checkEditor == null) this.checkEditor = new CheckEditor();
				return this.checkEditor;
			}
			if (this.textEditor == null) this.textEditor = new EditorWithText();
			return this.textEditor;
		}

		#endregion Editing

		#region Deleting

		public bool DeleteSelectedRows() { return this.DeleteSelectedRows(true); }

		/// <summary>Deletes the selected data rows: BeforeRowsDeleted may cancel or turn off the prompt, then the
		/// data rows are deleted and AfterRowsDeleted follows.</summary>
		public bool DeleteSelectedRows(bool displayPrompt)
		{
			List<UltraGridRow> rows = new List<UltraGridRow>();
			foreach (UltraGridRow r in this.selected.Rows)
				if (r.IsDataRow) rows.Add(r);
			if (rows.Count == 0 && this.activeRow != null && this.activeRow.IsDataRow && this.selected.Rows.Count == 0)
				rows.Add(this.activeRow);
			return this.DeleteRows(rows.ToArray(), displayPrompt);
		}

		internal bool DeleteRows(UltraGridRow[] rows, bool displayPrompt)
		{
			if (rows.Length == 0) return false;
			foreach (UltraGridRow r in rows)
				if (r.Band.ResolveOverride(o => o.AllowDelete, DefaultableBoolean.Default, DefaultableBoolean.True) == DefaultableBoolean.False)
					return false;
			BeforeRowsDeletedEventArgs e = new BeforeRowsDeletedEventArgs(rows, displayPrompt);
			if (this.BeforeRowsDeleted != null) this.BeforeRowsDeleted(this, e);
			if (e.Cancel) return false;
			if (e.DisplayPromptMsg)
			{
				string msg = "You have selected " + rows.Length + " row(s) for deletion.\nChoose Yes to delete the rows or No to exit.";
				if (MessageBox.Show(this, msg, "Delete Rows", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					return false;
			}
			this.BeginUpdate();
			try
			{
				foreach (UltraGridRow r in rows)
				{
					this.selected.Rows.Remove(r);
					if (this.activeRow == r) { this.activeRow = null; this.activeCell = null; }
					r.DeleteData();
				}
			}
			finally
			{
				this.rowsDirty = true;
				this.EndUpdate();
			}
			if (this.AfterRowsDeleted != null) this.AfterRowsDeleted(this, EventArgs.Empty);
			return true;
		}

		#endregion Deleting

		#region Rows shown

		/// <summary>The rows as they appear top to bottom: expanded group-by rows and parents show their rows.</summary>
		internal List<UltraGridRow> GetVisibleRows()
		{
			List<UltraGridRow> list = new List<UltraGridRow>();
			AddVisible(this.layout.Rows, list);
			return list;
		}

		private static void AddVisible(RowsCollection rows, List<UltraGridRow> list)
		{
			foreach (UltraGridRow r in rows)
			{
				if (r.HiddenResolved) continue;
				list.Add(r);
				if (!r.Expanded) continue;
				UltraGridGroupByRow g = r as UltraGridGroupByRow;
				if (g != null) { AddVisible(g.Rows, list); continue; }
				ChildBandsCollection cb = r.ChildBands;
				if (cb != null)
					foreach (UltraGridChildBand c in cb)
						if (!c.Band.HiddenResolved) AddVisible(c.Rows, list);
			}
		}

		#endregion Rows shown

		#region Export

		/// <summary>
		/// Runs an export: a copy of the display layout is bound to the same data (so the exporter can change it
		/// freely), then the exporter helper is called for the start, for every row in display order (group-by rows,
		/// data rows, child rows and summary rows, honouring the skip flags) and for the end.
		/// </summary>
		public void Export(UltraGridExporterHelper helper)
		{
			if (helper == null) throw new ArgumentNullException("helper");
			UltraGridLayout export = new UltraGridLayout(this);
			export.CopyFrom(this.layout);
			this.exportLayout = export;
			try
			{
				export.Bind(this.dataSource, this.dataMember);
				helper.BeginExport(export, export.Rows);
				ProcessRowParams p = new ProcessRowParams();
				bool canceled = !this.ExportRows(helper, export.Rows, p);
				helper.EndExport(canceled);
			}
			finally
			{
				this.exportLayout = null;
			}
		}

		private bool ExportRows(UltraGridExporterHelper helper, RowsCollection rows, ProcessRowParams p)
		{
			foreach (UltraGridRow row in rows)
			{
				if (row.HiddenResolved) continue;
				p.Reset();
				helper.ProcessRow(row, p);
				if (p.TerminateExport) return false;
				if (!p.SkipDescendants)
				{
					UltraGridGroupByRow g = row as UltraGridGroupByRow;
					if (g != null)
					{
						if (!this.ExportRows(helper, g.Rows, p)) return false;
					}
					else if (row.ChildBands != null)
					{
						foreach (UltraGridChildBand c in row.ChildBands)
							if (!c.Band.HiddenResolved && c.Rows.Count > 0 && !this.ExportRows(helper, c.Rows, p)) return false;
					}
				}
				if (p.SkipSiblings) break;
			}
			UltraGridSummaryRow summary = rows.SummaryRow;
			if (summary != null)
			{
				p.Reset();
				helper.ProcessRow(summary, p);
				if (p.TerminateExport) return false;
			}
			return true;
		}

		/// <summary>The displayed row that an export row was made from.</summary>
		public UltraGridRow GetRowFromPrintRow(UltraGridRow printRow)
		{
			if (printRow == null) return null;
			return this.layout.FindRow(printRow.ListObject) ?? printRow;
		}

		#endregion Export

		#region IGridDesignInfo

		Infragistics.Win.Layout.GridBagLayoutManager IGridDesignInfo.GetCellAreaGridBagLayoutManager(UltraGridBand band) { return null; }
		Infragistics.Win.Layout.GridBagLayoutManager IGridDesignInfo.GetHeaderAreaGridBagLayoutManager(UltraGridBand band) { return null; }
		Infragistics.Win.Layout.GridBagLayoutManager IGridDesignInfo.GetSummaryAreaGridBagLayoutManager(UltraGridBand band) { return null; }
		void IGridDesignInfo.EnsureColScrollRegionMetricsInitialized() { }
		void IGridDesignInfo.ExtractDataStructure(object dataSource, string dataMember) { this.layout.Bind(dataSource, dataMember); }
		bool IGridDesignInfo.DesignMode { get { return this.DesignMode; } set { } }
		Infragistics.Win.Layout.GridBagLayoutManager IGridDesignInfo.GetCellAreaGridBagLayoutManager(UltraGridRow row) { return null; }
		EmbeddableEditorOwnerBase IGridDesignInfo.GetEditorOwner(UltraGridRow row, UltraGridColumn column) { return null; }
		int IGridDesignInfo.GetSummaryHeight(Infragistics.Win.Layout.ILayoutItem summaryLayoutItem, int level) { return 18; }
		Infragistics.Win.Layout.GridBagLayoutManager IGridDesignInfo.GetCellAreaHierarchicalGridBagLayoutManager(Infragistics.Win.Layout.ILayoutGroup group) { return null; }
		Infragistics.Win.Layout.GridBagLayoutManager IGridDesignInfo.GetHeaderAreaHierarchicalGridBagLayoutManager(Infragistics.Win.Layout.ILayoutGroup group) { return null; }
		Infragistics.Win.Layout.GridBagLayoutManager IGridDesignInfo.GetSummaryAreaHierarchicalGridBagLayoutManager(Infragistics.Win.Layout.ILayoutGroup group) { return null; }
		Infragistics.Win.Layout.GridBagLayoutDragStrategy IGridDesignInfo.GridBagLayoutDragStrategy { get { return null; } set { } }
		Infragistics.Win.Layout.GridBagLayoutManager IGridDesignInfo.GetSummaryRowLayoutManager(UltraGridSummaryRow summaryRow) { return null; }

		#endregion IGridDesignInfo

		/// <summary>The control the grid draws on (the grid itself for the stand-in).</summary>
		public virtual Control ControlForGridDisplay { get { return this; } }
	}
}
