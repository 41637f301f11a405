// Stand-in for UltraGridExcelExporter (Infragistics.Win.UltraWinGrid.ExcelExport) of the absent grid library: writes the
// grid's visible bands, column headers, group-by rows, data rows and summaries into a Workbook of the Excel part, with
// each column's Excel format from InitializeColumn, and saves it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Excel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	[ToolboxItem(true)]
	public class UltraGridExcelExporter : Component
	{
		public UltraGridExcelExporter() { this.BandSpacing = BandSpacing.None; }

		public UltraGridExcelExporter(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		#region Properties

		/// <summary>
		/// ExportFormulas, DefaultWorkbookPaletteMode, FileLimitBehaviour and BandSpacing are only
		/// stored in this stub, and no export step reads them. In the library they take effect:
		/// formula export, the new workbook's palette mode, what happens when the data passes the
		/// format's row limit, and the spacing between bands.
		/// </summary>
		public bool ExportFormulas { get; set; }
		public WorkbookPaletteMode DefaultWorkbookPaletteMode { get; set; }
		public FileLimitBehaviour FileLimitBehaviour { get; set; }
		public BandSpacing BandSpacing { get; set; }
		public WorkbookFormat WorkbookFormat { get; set; }

		#endregion Properties

		#region Events

		public event BeginExportEventHandler BeginExport;
		public event InitializeColumnEventHandler InitializeColumn;
		public event InitializeRowEventHandler InitializeRow;
		public event RowExportingEventHandler RowExporting;
		public event RowExportedEventHandler RowExported;
		public event HeaderRowExportingEventHandler HeaderRowExporting;
		public event HeaderRowExportedEventHandler HeaderRowExported;
		public event CellExportingEventHandler CellExporting;
		public event CellExportedEventHandler CellExported;
		public event HeaderCellExportingEventHandler HeaderCellExporting;
		public event HeaderCellExportedEventHandler HeaderCellExported;
		public event SummaryRowExportingEventHandler SummaryRowExporting;
		public event SummaryRowExportedEventHandler SummaryRowExported;
		public event SummaryCellExportingEventHandler SummaryCellExporting;
		public event SummaryCellExportedEventHandler SummaryCellExported;
		public event EndExportEventHandler EndExport;

		protected virtual void OnInitializeColumn(InitializeColumnEventArgs e) { if (this.InitializeColumn != null) this.InitializeColumn(this, e); }

		#endregion Events

		#region Export

		/// <summary>Exports the grid into a new workbook, saves it to the file and returns it.</summary>
		public Workbook Export(UltraGrid grid, string fileName)
		{
			if (fileName == null) throw new ArgumentNullException("fileName");
			Workbook workbook = new Workbook(this.WorkbookFormat);
			this.Export(grid, workbook);
			workbook.Save(fileName);
			return workbook;
		}

		/// <summary>Exports the grid into a new worksheet of the workbook.</summary>
		public Workbook Export(UltraGrid grid, Workbook workbook)
		{
			if (workbook == null) throw new ArgumentNullException("workbook");
			Worksheet sheet = workbook.Worksheets.Add("Sheet" + (workbook.Worksheets.Count + 1));
			this.Export(grid, sheet, 0, 0);
			return workbook;
		}

		public Workbook Export(UltraGrid grid, Worksheet worksheet)
		{
			return this.Export(grid, worksheet, 0, 0);
		}

		/// <summary>Exports the grid into the worksheet, starting at the given row and column.</summary>
		public Workbook Export(UltraGrid grid, Worksheet worksheet, int startRow, int startColumn)
		{
			if (grid == null) throw new ArgumentNullException("grid");
			if (worksheet == null) throw new ArgumentNullException("worksheet");
			ExcelHelper helper = new ExcelHelper(this, worksheet, startRow, startColumn);
			grid.Export(helper);
			return worksheet.Workbook;
		}

		#endregion Export

		#region Writing

		/// <summary>Walks the rows the grid hands over and writes them, one worksheet row per grid row.</summary>
		private sealed class ExcelHelper : UltraGridExporterHelper
		{
			private readonly UltraGridExcelExporter exporter;
			private readonly Worksheet sheet;
			private readonly int startColumn;
			private int currentRow;
			private readonly Dictionary<UltraGridBand, string[]> formats = new Dictionary<UltraGridBand, string[]>();
			private readonly HashSet<RowsCollection> islandsWithHeader = new HashSet<RowsCollection>();
			private UltraGridLayout layout;

			internal ExcelHelper(UltraGridExcelExporter exporter, Worksheet sheet, int startRow, int startColumn)
			{
				this.exporter = exporter;
				this.sheet = sheet;
				this.currentRow = startRow;
				this.startColumn = startColumn;
			}

			public override void BeginExport(UltraGridLayout exportLayout, RowsCollection rows)
			{
				this.layout = exportLayout;
				BeginExportEventArgs e = new BeginExportEventArgs(exportLayout, rows, this.sheet, this.currentRow, this.startColumn);
				if (this.exporter.BeginExport != null) this.exporter.BeginExport(this.exporter, e);
				this.currentRow = e.CurrentRowIndex;
				// InitializeColumn runs once for each visible column of each visible band; the handler picks the Excel format.
				foreach (UltraGridBand band in exportLayout.Bands)
				{
					if (band.HiddenResolved) continue;
					List<UltraGridColumn> cols = band.Columns.VisibleOrdered;
					string[] f = new string[cols.Count];
					for (int i = 0; i < cols.Count; i++)
					{
						InitializeColumnEventArgs ice = new InitializeColumnEventArgs(cols[i], cols[i].Format);
						this.exporter.OnInitializeColumn(ice);
						f[i] = ice.ExcelFormatStr;
					}
					this.formats[band] = f;
				}
			}

			public override void ProcessRow(UltraGridRow row, ProcessRowParams p)
			{
				int level = Level(row);
				if (row.IsSummaryRow)
				{
					this.WriteSummaryRow((UltraGridSummaryRow)row, level);
					return;
				}
				ExcelExportInitializeRowEventArgs ie = new ExcelExportInitializeRowEventArgs(row, p, this.currentRow);
				if (this.exporter.InitializeRow != null) this.exporter.InitializeRow(this.exporter, ie);
				if (p.TerminateExport) return;
				if (ie.SkipRow) return;
				if (row.IsGroupByRow)
				{
					WorksheetCell cell = this.sheet.Rows[this.currentRow].Cells[this.startColumn + level];
					cell.Value = row.Description;
					cell.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
					this.currentRow++;
					return;
				}
				RowsCollection island = row.ParentCollection;
				if (island != null && !this.islandsWithHeader.Contains(island) && row.Band.ColHeadersVisible)
				{
					this.islandsWithHeader.Add(island);
					this.WriteHeaderRow(row.Band, level);
				}
				RowExportingEventArgs re = new RowExportingEventArgs(row, this.sheet, this.currentRow, this.startColumn + level);
				if (this.exporter.RowExporting != null) this.exporter.RowExporting(this.exporter, re);
				if (re.Cancel) return;
				List<UltraGridColumn> cols = row.Band.Columns.VisibleOrdered;
				string[] f;
				this.formats.TryGetValue(row.Band, out f);
				for (int i = 0; i < cols.Count; i++)
				{
					UltraGridColumn col = cols[i];
					int c = this.startColumn + level + i;
					CellExportingEventArgs ce = new CellExportingEventArgs(row, col, this.sheet, this.currentRow, c, row.GetCellValue(col));
					if (this.exporter.CellExporting != null) this.exporter.CellExporting(this.exporter, ce);
					if (ce.Cancel) continue;
					WorksheetCell cell = this.sheet.Rows[this.currentRow].Cells[c];
					cell.Value = ToExcelValue(ce.Value);
					if (f != null && i < f.Length && !string.IsNullOrEmpty(f[i]))
						cell.CellFormat.FormatString = f[i];
					if (this.exporter.CellExported != null)
						this.exporter.CellExported(this.exporter, new CellExportedEventArgs(row, col, this.sheet, this.currentRow, c));
				}
				if (this.exporter.RowExported != null)
					this.exporter.RowExported(this.exporter, new RowExportedEventArgs(row, this.sheet, this.currentRow, this.startColumn + level));
				this.currentRow++;
			}

			private void WriteHeaderRow(UltraGridBand band, int level)
			{
				HeaderRowExportingEventArgs he = new HeaderRowExportingEventArgs(band, this.sheet, this.currentRow, this.startColumn + level);
				if (this.exporter.HeaderRowExporting != null) this.exporter.HeaderRowExporting(this.exporter, he);
				if (he.Cancel) return;
				List<UltraGridColumn> cols = band.Columns.VisibleOrdered;
				for (int i = 0; i < cols.Count; i++)
				{
					int c = this.startColumn + level + i;
					HeaderCellExportingEventArgs hce = new HeaderCellExportingEventArgs(cols[i].Header, this.sheet, this.currentRow, c);
					if (this.exporter.HeaderCellExporting != null) this.exporter.HeaderCellExporting(this.exporter, hce);
					if (hce.Cancel) continue;
					WorksheetCell cell = this.sheet.Rows[this.currentRow].Cells[c];
					cell.Value = cols[i].Header.Caption;
					cell.CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
					int width = (int)(cols[i].Width * 256 / 7.0);
					if (this.sheet.Columns[c].Width < width) this.sheet.Columns[c].Width = width;
					if (this.exporter.HeaderCellExported != null)
						this.exporter.HeaderCellExported(this.exporter, new HeaderCellExportedEventArgs(cols[i].Header, this.sheet, this.currentRow, c));
				}
				if (this.exporter.HeaderRowExported != null)
					this.exporter.HeaderRowExported(this.exporter, new HeaderRowExportedEventArgs(band, this.sheet, this.currentRow, this.startColumn + level));
				this.currentRow++;
			}

			private void WriteSummaryRow(UltraGridSummaryRow summaryRow, int level)
			{
				SummaryRowExportingEventArgs se = new SummaryRowExportingEventArgs(summaryRow, this.sheet, this.currentRow, this.startColumn + level);
				if (this.exporter.SummaryRowExporting != null) this.exporter.SummaryRowExporting(this.exporter, se);
				if (se.Cancel) return;
				List<UltraGridColumn> cols = summaryRow.Band.Columns.VisibleOrdered;
				bool any = false;
				for (int i = 0; i < cols.Count; i++)
				{
					SummaryValue v = summaryRow.ParentCollection.SummaryValues.GetSummaryValueFromPosition(SummaryPosition.UseSummaryPositionColumn, cols[i], 0);
					if (v == null) continue;
					int c = this.startColumn + level + i;
					SummaryCellExportingEventArgs sce = new SummaryCellExportingEventArgs(v, this.sheet, this.currentRow, c);
					if (this.exporter.SummaryCellExporting != null) this.exporter.SummaryCellExporting(this.exporter, sce);
					if (sce.Cancel) continue;
					this.sheet.Rows[this.currentRow].Cells[c].Value = v.SummaryText;
					any = true;
					if (this.exporter.SummaryCellExported != null)
						this.exporter.SummaryCellExported(this.exporter, new SummaryCellExportedEventArgs(v, this.sheet, this.currentRow, c));
				}
				if (this.exporter.SummaryRowExported != null)
					this.exporter.SummaryRowExported(this.exporter, new SummaryRowExportedEventArgs(summaryRow, this.sheet, this.currentRow, this.startColumn + level));
				if (any) this.currentRow++;
			}

			public override void EndExport(bool canceled)
			{
				if (this.exporter.EndExport != null)
					this.exporter.EndExport(this.exporter, new EndExportEventArgs(this.layout, this.sheet, this.currentRow));
			}

			/// <summary>How far a row is indented: one column per parent row (group-by or data).</summary>
			private static int Level(UltraGridRow row)
			{
				int level = 0;
				for (UltraGridRow p = row.ParentRow; p != null; p = p.ParentRow) level++;
				return level;
			}

			/// <summary>Numbers, dates, booleans and strings go in as they are; other values as their text; images not at all.</summary>
			private static object ToExcelValue(object v)
			{
				if (v == null || v is DBNull || v is Image) return null;
				if (v is string || v is DateTime || v is bool || v is double) return v;
				if (v is decimal || v is float || v is int || v is long || v is short || v is byte || v is uint || v is ulong || v is ushort || v is sbyte)
					return Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture);
				if (v is Color) return ((Color)v).Name;
				return v.ToString();
			}
		}

		#endregion Writing
	}
}
