// Stand-in for UltraGridLayout of the absent UltraWinGrid control: the grid's settings (appearance, override,
// bands and columns) and the row tree it builds from the bound DataSet / DataTable, with Load and Save of a layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Xml;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridLayout : IDisposable
	{
		private UltraGridBase grid;
		private AppearanceBase appearance;
		private UltraGridOverride overrideObj;
		private readonly BandsCollection bands;
		private readonly BandsSerializer bandsSerializer;
		private GroupByBox groupByBox;
		private EmptyRowSettings emptyRowSettings;
		private ColScrollRegionsCollection colScrollRegions;
		private ViewStyleBand viewStyleBand = ViewStyleBand.Vertical;
		private ViewStyle viewStyle = ViewStyle.MultiBand;
		private RowsCollection rows;
		private UltraGridUIElement uiElement;
		private readonly Dictionary<object, UltraGridRow> rowCache = new Dictionary<object, UltraGridRow>();
		private readonly List<UltraGridRow> newRows = new List<UltraGridRow>();
		private Dictionary<Tuple<UltraGridBand, UltraGridRow, UltraGridColumn, object>, UltraGridGroupByRow> groupCache = new Dictionary<Tuple<UltraGridBand, UltraGridRow, UltraGridColumn, object>, UltraGridGroupByRow>();
		private Dictionary<Tuple<UltraGridBand, UltraGridRow, UltraGridColumn, object>, UltraGridGroupByRow> oldGroupCache;
		private DataTable boundTable;
		private IList boundList;

		public UltraGridLayout()
		{
			this.bands = new BandsCollection(this);
			this.bandsSerializer = new BandsSerializer(this);
			this.BorderStyle = UIElementBorderStyle.Default;
			this.InterBandSpacing = 10;
		}

		internal UltraGridLayout(UltraGridBase grid) : this()
		{
			this.grid = grid;
		}

		#region Settings

		public UltraGridBase Grid { get { return this.grid; } }

		public AppearanceBase Appearance
		{
			get { if (this.appearance == null) this.appearance = new Infragistics.Win.Appearance(); return this.appearance; }
			set { this.appearance = value; this.Invalidate(); }
		}

		public bool HasAppearance { get { return this.appearance != null; } }

		public UltraGridOverride Override
		{
			get { if (this.overrideObj == null) this.overrideObj = new UltraGridOverride(); return this.overrideObj; }
			set { this.overrideObj = value; this.Invalidate(); }
		}

		public BandsCollection Bands { get { return this.bands; } }

		internal bool HasOverrideInternal { get { return this.overrideObj != null; } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public BandsSerializer BandsSerializer { get { return this.bandsSerializer; } }

		public GroupByBox GroupByBox { get { if (this.groupByBox == null) this.groupByBox = new GroupByBox(); return this.groupByBox; } }

		public EmptyRowSettings EmptyRowSettings { get { if (this.emptyRowSettings == null) this.emptyRowSettings = new EmptyRowSettings(); return this.emptyRowSettings; } }

		public ColScrollRegionsCollection ColScrollRegions { get { if (this.colScrollRegions == null) this.colScrollRegions = new ColScrollRegionsCollection(); return this.colScrollRegions; } }

		public int MaxColScrollRegions { get; set; }
		public int MaxRowScrollRegions { get; set; }
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
		public Scrollbars Scrollbars { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public AutoFitStyle AutoFitStyle { get; set; }
		public int InterBandSpacing { get; set; }
		public RowConnectorStyle RowConnectorStyle { get; set; }
		public Color RowConnectorColor { get; set; }

		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set { if (this.viewStyle != value) { this.viewStyle = value; this.RefreshRows(); } }
		}

		public ViewStyleBand ViewStyleBand
		{
			get { return this.viewStyleBand; }
			set { if (this.viewStyleBand != value) { this.viewStyleBand = value; this.RefreshRows(); } }
		}

		public RowConnectorStyle RowConnectorStyleResolved
		{
			get { return this.RowConnectorStyle == RowConnectorStyle.Default ? RowConnectorStyle.Dotted : this.RowConnectorStyle; }
		}

		public Color RowConnectorColorResolved
		{
			get { return this.RowConnectorColor.IsEmpty ? SystemColors.ControlDark : this.RowConnectorColor; }
		}

		internal bool CanMergeAdjacentBorders { get { return false; } }

		/// <summary>The rows of the first band, as the grid shows them (group-by rows when the band is grouped).</summary>
		public RowsCollection Rows
		{
			get
			{
				// Data changes only mark the rows stale; they are rebuilt once, when next asked for.
				if (this.rowsStale && !this.refreshing) this.RefreshRows();
				if (this.rows == null) this.rows = new RowsCollection(this.bands.Count > 0 ? this.bands[0] : null, null);
				return this.rows;
			}
		}

		private bool rowsStale;
		private bool refreshing;

		/// <summary>Marks the rows as out of date with the data; the next use of Rows rebuilds them.</summary>
		internal void MarkRowsStale() { this.rowsStale = true; }
		internal bool RowsStale { get { return this.rowsStale; } }

		public UltraGridUIElement UIElement
		{
			get { if (this.uiElement == null) this.uiElement = new UltraGridUIElement(this); return this.uiElement; }
		}

		/// <summary>Resolves the layout-level appearance (the layout's Appearance, then the grid control's colours and font).</summary>
		public void ResolveLayoutAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, bool forPrinting)
		{
			this.ResolveLayoutAppearance(ref appData, ref flags);
		}

		public void ResolveLayoutAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (this.appearance != null)
				this.appearance.MergeData(ref appData, ref flags);
			GridAppearance.MergeDefaults(ref appData, ref flags, this.grid);
		}

		public void Dispose()
		{
		}

		#endregion Settings

		#region Binding

		internal DataTable BoundTable { get { return this.boundTable; } }

		/// <summary>
		/// Builds the bands from the data source (a DataSet with a DataMember, a DataTable, a DataView or a BindingSource
		/// over them) and the rows of every band. Bands the designer serialized are reused by key, so their columns keep
		/// their settings; data columns they lack are added and columns they hold that the data lacks stay as unbound columns.
		/// </summary>
		internal void Bind(object dataSource, string dataMember)
		{
			this.boundList = ResolveList(dataSource, dataMember, out this.boundTable);
			this.rowCache.Clear();
			List<UltraGridBand> designerBands = new List<UltraGridBand>(this.bandsSerializer.Items);
			foreach (UltraGridBand b in this.bands)
				if (!designerBands.Contains(b)) designerBands.Add(b);
			this.bands.ClearInternal();
			if (this.boundTable != null)
				this.AddBand(this.boundTable.TableName, null, this.boundTable, null, designerBands);
			this.rows = null;
			this.RefreshRows();
		}

		private void AddBand(string key, UltraGridBand parent, DataTable table, DataRelation relation, List<UltraGridBand> designerBands)
		{
			UltraGridBand band = null;
			foreach (UltraGridBand b in designerBands)
				if (string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase) && (parent == null) == (b.ParentIndexSerialized < 0)) { band = b; break; }
			if (band == null)
				band = new UltraGridBand(key, parent == null ? -1 : parent.Index);
			designerBands.Remove(band);
			band.AttachInternal(this, parent, table, relation, this.bands.Count);
			this.bands.AddInternal(band);
			foreach (DataRelation child in table.ChildRelations)
			{
				// A relation back into an ancestor's table would recurse forever; the grid shows each table once per path.
				bool cycle = false;
				for (UltraGridBand p = band; p != null; p = p.ParentBand)
					if (p.Table == child.ChildTable) cycle = true;
				if (!cycle)
					this.AddBand(child.RelationName, band, child.ChildTable, child, designerBands);
			}
		}

		internal static IList ResolveList(object dataSource, string dataMember, out DataTable table)
		{
			table = null;
			object source = dataSource;
			string member = dataMember;
			System.Windows.Forms.BindingSource bs = source as System.Windows.Forms.BindingSource;
			if (bs != null)
			{
				IList list = bs.List;
				DataView dv = list as DataView;
				if (dv != null) { table = dv.Table; return dv; }
				source = bs.DataSource;
				member = string.IsNullOrEmpty(member) ? bs.DataMember : member;
			}
			DataSet ds = source as DataSet;
			if (ds != null)
			{
				if (!string.IsNullOrEmpty(member) && ds.Tables.Contains(member)) table = ds.Tables[member];
				else if (ds.Tables.Count > 0) table = ds.Tables[0];
				return table == null ? null : table.DefaultView;
			}
			DataTable dt = source as DataTable;
			if (dt != null) { table = dt; return dt.DefaultView; }
			DataView view = source as DataView;
			if (view != null) { table = view.Table; return view; }
			return null;
		}

		internal IList BoundList { get { return this.boundList; } }

		/// <summary>Rebuilds the row tree from the data, keeping row objects of data rows that remain.</summary>
		internal void RefreshRows()
		{
			if (this.grid != null && this.grid.IsInitializing)
				return;
			this.rowsStale = false;
			this.refreshing = true;
			try
			{
				this.RefreshRowsCore();
			}
			finally
			{
				this.refreshing = false;
			}
		}

		private void RefreshRowsCore()
		{
			if (this.bands.Count == 0 || this.boundList == null)
			{
				this.rows = new RowsCollection(this.bands.Count > 0 ? this.bands[0] : null, null);
				this.OnRowsChanged();
				return;
			}
			Dictionary<object, UltraGridRow> old = new Dictionary<object, UltraGridRow>(this.rowCache);
			this.rowCache.Clear();
			this.newRows.Clear();
			this.oldGroupCache = this.groupCache;
			this.groupCache = new Dictionary<Tuple<UltraGridBand, UltraGridRow, UltraGridColumn, object>, UltraGridGroupByRow>();
			List<UltraGridRow> dataRows = new List<UltraGridRow>();
			foreach (object item in this.boundList)
			{
				DataRowView drv = item as DataRowView;
				if (drv != null && drv.Row.RowState == DataRowState.Detached) continue;
				dataRows.Add(this.GetRow(this.bands[0], null, item, old));
			}
			// Data rows are raised before they are grouped, so the values InitializeRow sets group them.
			this.FireNewRowsInitializeRow();
			RowsCollection top = new RowsCollection(this.bands[0], null);
			top.Fill(dataRows);
			this.rows = top;
			this.oldGroupCache = null;
			// Group-by rows (the only rows Fill creates) are raised after their rows, so a handler
			// sees the row count in the description.
			this.FireNewRowsInitializeRow();
			this.OnRowsChanged();
		}

		// Raises InitializeRow for the rows created since the last call; rows created by the handlers wait for the next one.
		private void FireNewRowsInitializeRow()
		{
			List<UltraGridRow> created = new List<UltraGridRow>(this.newRows);
			this.newRows.Clear();
			foreach (UltraGridRow r in created)
				r.FireInitializeRow();
		}

		/// <summary>The group-by row for a value under a parent; the same object is kept while the value stays.</summary>
		internal UltraGridGroupByRow GetGroupByRow(UltraGridBand band, UltraGridRow parent, UltraGridColumn column, object value)
		{
			Tuple<UltraGridBand, UltraGridRow, UltraGridColumn, object> key = Tuple.Create(band, parent, column, value);
			UltraGridGroupByRow row;
			if (this.oldGroupCache == null || !this.oldGroupCache.TryGetValue(key, out row))
			{
				row = new UltraGridGroupByRow(band, parent, column, value);
				GroupByRowInitialExpansionState state = band.ResolveOverride(o => o.GroupByRowInitialExpansionState, GroupByRowInitialExpansionState.Default, GroupByRowInitialExpansionState.Collapsed);
				row.ExpandedInternal = state == GroupByRowInitialExpansionState.Expanded;
				this.newRows.Add(row);
			}
			this.groupCache[key] = row;
			return row;
		}

		internal UltraGridRow GetRow(UltraGridBand band, UltraGridRow parent, object listObject, Dictionary<object, UltraGridRow> old)
		{
			UltraGridRow row;
			object key = listObject is DataRowView ? (object)((DataRowView)listObject).Row : listObject;
			if (old != null && old.TryGetValue(key, out row) && row.Band == band)
			{
				row.ParentRowInternal = parent;
				row.ListObjectInternal = listObject;
			}
			else
			{
				row = new UltraGridRow(band, parent, listObject);
				this.newRows.Add(row);
			}
			this.rowCache[key] = row;
			row.ResetChildBands();
			// Child rows are created with the row, so InitializeRow runs for every band, as the grid does on load.
			if (band.HasChildBands)
				row.EnsureChildBands(old);
			return row;
		}

		internal void OnRowsChanged()
		{
			if (this.grid != null)
				this.grid.OnLayoutRowsChanged(this);
		}

		internal void Invalidate()
		{
			if (this.grid != null)
				this.grid.Invalidate(true);
		}

		/// <summary>Finds the row built for a data row (used to match export rows with the displayed ones).</summary>
		internal UltraGridRow FindRow(object listObject)
		{
			if (listObject == null) return null;
			object key = listObject is DataRowView ? (object)((DataRowView)listObject).Row : listObject;
			UltraGridRow row;
			return this.rowCache.TryGetValue(key, out row) ? row : null;
		}

		#endregion Binding

		#region Load / Save

		/// <summary>
		/// Saves the layout: the view style, and per band its key, visibility, grouping and sorting and its columns'
		/// caption, width, visibility, position and format. The stream holds XML.
		/// </summary>
		public void Save(Stream stream)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.CloseOutput = false;
			using (XmlWriter w = XmlWriter.Create(stream, settings))
			{
				w.WriteStartElement("UltraGridLayout");
				w.WriteAttributeString("ViewStyleBand", this.ViewStyleBand.ToString());
				w.WriteAttributeString("ViewStyle", this.ViewStyle.ToString());
				IEnumerable<UltraGridBand> source = this.bands.Count > 0 ? (IEnumerable<UltraGridBand>)this.bands : this.bandsSerializer.Items;
				foreach (UltraGridBand band in source)
				{
					w.WriteStartElement("Band");
					w.WriteAttributeString("Key", band.Key);
					w.WriteAttributeString("ParentIndex", (band.ParentBand != null ? band.ParentBand.Index : band.ParentIndexSerialized).ToString());
					w.WriteAttributeString("Hidden", band.Hidden.ToString());
					w.WriteAttributeString("ColHeadersVisible", band.ColHeadersVisible.ToString());
					w.WriteAttributeString("Indentation", band.Indentation.ToString());
					foreach (UltraGridColumn col in band.Columns)
					{
						w.WriteStartElement("Column");
						w.WriteAttributeString("Key", col.Key);
						w.WriteAttributeString("Bound", col.IsBound.ToString());
						if (col.Header.HasCaption) w.WriteAttributeString("Caption", col.Header.Caption);
						w.WriteAttributeString("Width", col.Width.ToString());
						w.WriteAttributeString("Hidden", col.Hidden.ToString());
						w.WriteAttributeString("VisiblePosition", col.Header.VisiblePosition.ToString());
						if (col.Format != null) w.WriteAttributeString("Format", col.Format);
						if (col.DataType != null && !col.IsBound) w.WriteAttributeString("DataType", col.DataType.FullName);
						w.WriteEndElement();
					}
					foreach (UltraGridColumn col in band.SortedColumns)
					{
						w.WriteStartElement("Sorted");
						w.WriteAttributeString("Key", col.Key);
						w.WriteAttributeString("Descending", (col.SortIndicator == SortIndicator.Descending).ToString());
						w.WriteAttributeString("GroupBy", col.IsGroupByColumn.ToString());
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
		}

		/// <summary>Loads a layout written by <see cref="Save"/>; bands and columns are matched by key. A stream that holds no layout throws.</summary>
		public void Load(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != "UltraGridLayout")
				throw new ArgumentException("The stream holds no grid layout.", "stream");
			if (root.HasAttribute("ViewStyle")) this.viewStyle = (ViewStyle)Enum.Parse(typeof(ViewStyle), root.GetAttribute("ViewStyle"));
			if (root.HasAttribute("ViewStyleBand")) this.viewStyleBand = (ViewStyleBand)Enum.Parse(typeof(ViewStyleBand), root.GetAttribute("ViewStyleBand"));
			foreach (XmlElement be in root.SelectNodes("Band"))
			{
				string key = be.GetAttribute("Key");
				UltraGridBand band = this.bands.Find(key);
				if (band == null)
				{
					foreach (UltraGridBand b in this.bandsSerializer.Items)
						if (string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase)) band = b;
				}
				if (band == null)
				{
					band = new UltraGridBand(key, int.Parse(be.GetAttribute("ParentIndex")));
					this.bandsSerializer.Add(band);
				}
				band.Hidden = bool.Parse(be.GetAttribute("Hidden"));
				band.ColHeadersVisible = bool.Parse(be.GetAttribute("ColHeadersVisible"));
				band.Indentation = int.Parse(be.GetAttribute("Indentation"));
				foreach (XmlElement ce in be.SelectNodes("Column"))
				{
					string ckey = ce.GetAttribute("Key");
					UltraGridColumn col = band.Columns.Find(ckey) ?? band.Columns.Add(ckey);
					if (ce.HasAttribute("Caption")) col.Header.Caption = ce.GetAttribute("Caption");
					col.Width = int.Parse(ce.GetAttribute("Width"));
					col.Hidden = bool.Parse(ce.GetAttribute("Hidden"));
					col.Header.VisiblePosition = int.Parse(ce.GetAttribute("VisiblePosition"));
					if (ce.HasAttribute("Format")) col.Format = ce.GetAttribute("Format");
					if (ce.HasAttribute("DataType") && !col.IsBound) col.DataType = Type.GetType(ce.GetAttribute("DataType"), false) ?? col.DataType;
				}
				band.SortedColumns.ClearInternal();
				foreach (XmlElement se in be.SelectNodes("Sorted"))
				{
					UltraGridColumn sorted = band.Columns.Find(se.GetAttribute("Key"));
					if (sorted != null)
						band.SortedColumns.AddInternal(sorted, bool.Parse(se.GetAttribute("Descending")), bool.Parse(se.GetAttribute("GroupBy")));
				}
			}
			this.RefreshRows();
		}

		#endregion Load / Save

		/// <summary>Copies the settings of another layout (used for the layout an export works on).</summary>
		internal void CopyFrom(UltraGridLayout source)
		{
			this.appearance = source.appearance;
			this.overrideObj = source.Override.Clone();
			this.viewStyle = source.viewStyle;
			this.viewStyleBand = source.viewStyleBand;
			this.BorderStyle = source.BorderStyle;
			this.InterBandSpacing = source.InterBandSpacing;
			foreach (UltraGridBand band in source.bands)
				this.bandsSerializer.Add(band.CloneSettings());
		}
	}

	/// <summary>Holds the bands the designer serialized until the grid is bound.</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class BandsSerializer
	{
		private readonly UltraGridLayout layout;
		private readonly List<UltraGridBand> items = new List<UltraGridBand>();
		internal BandsSerializer(UltraGridLayout layout) { this.layout = layout; }
		public void Add(UltraGridBand band) { this.items.Add(band); }
		internal List<UltraGridBand> Items { get { return this.items; } }
	}

	public class GroupByBox
	{
		public AppearanceBase Appearance { get; set; }
		public AppearanceBase BandLabelAppearance { get; set; }
		public AppearanceBase PromptAppearance { get; set; }
		public UIElementBorderStyle BandLabelBorderStyle { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public UIElementBorderStyle ButtonBorderStyle { get; set; }
		public UIElementBorderStyle ButtonConnectorStyle { get; set; }
		public bool Hidden { get; set; }
		public GroupByBoxStyle Style { get; set; }
	}

	public class EmptyRowSettings
	{
		public AppearanceBase CellAppearance { get; set; }
		public AppearanceBase EmptyAreaAppearance { get; set; }
		public AppearanceBase RowAppearance { get; set; }
	}

	public class ColScrollRegion
	{
		public ColScrollRegion(int width) { this.Width = width; }
		public int Width { get; set; }
		public int Position { get; set; }
	}

	public class ColScrollRegionsCollection : IEnumerable
	{
		private readonly List<ColScrollRegion> items = new List<ColScrollRegion>();
		public void Add(ColScrollRegion region) { this.items.Add(region); }
		public int Count { get { return this.items.Count; } }
		public ColScrollRegion this[int index] { get { return this.items[index]; } }
		public IEnumerator GetEnumerator() { return this.items.GetEnumerator(); }
	}

	public class RowScrollRegion
	{
		public RowScrollRegion(int height) { this.Height = height; }
		public int Height { get; set; }
	}
}
