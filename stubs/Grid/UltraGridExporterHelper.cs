// Stand-in for UltraGridExporterHelper, ProcessRowParams and ExportedGridRowInfo of the absent UltraWinGrid control:
// the link the grid's Export(helper) calls back through while it walks its rows for an exporter.
using System;
using System.Collections.Generic;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Tree;
using Infragistics.Documents.Report.Table;
using Infragistics.Win.UltraWinGrid.DocumentExport;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Flags an exporter sets while a row is processed.</summary>
	public class ProcessRowParams
	{
		public bool SkipDescendants { get; set; }
		public bool SkipSiblings { get; set; }
		public bool TerminateExport { get; set; }

		internal void Reset()
		{
			this.SkipDescendants = false;
			this.SkipSiblings = false;
		}
	}

	/// <summary>Carries an export between the grid and an exporter: the grid calls BeginExport, ProcessRow for each
	/// row and EndExport; the document exporter keeps its report objects here.</summary>
	public class UltraGridExporterHelper
	{
		private readonly UltraGridDocumentExporter documentExporter;
		private readonly ISection section;
		private readonly Stack<ExportedGridRowInfo> exportedGridRowInfoStack = new Stack<ExportedGridRowInfo>();

		public UltraGridExporterHelper(UltraGridDocumentExporter exporter, ISection section)
		{
			this.documentExporter = exporter;
			this.section = section;
		}

		protected UltraGridExporterHelper()
		{
		}

		public ISection Section { get { return this.section; } }
		public Infragistics.Documents.Report.Band.IBand Band { get; set; }
		public ITree Tree { get; set; }
		internal Stack<ExportedGridRowInfo> ExportedGridRowInfoStack { get { return this.exportedGridRowInfoStack; } }

		public virtual void BeginExport(UltraGridLayout exportLayout, RowsCollection rows)
		{
			if (this.documentExporter != null) this.documentExporter.BeginExportInternal(this, exportLayout, rows);
		}

		public virtual void ProcessRow(UltraGridRow row, ProcessRowParams processRowParams)
		{
			if (this.documentExporter != null) this.documentExporter.ProcessGridRowInternal(this, row, processRowParams);
		}

		public virtual void EndExport(bool canceled)
		{
			if (this.documentExporter != null) this.documentExporter.EndExportInternal(this, canceled);
		}
	}
}

namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
	/// <summary>What the document exporter remembers of an exported row: the row, its tree node and its table.</summary>
	internal class ExportedGridRowInfo
	{
		private readonly UltraGridRow row;
		private readonly INode node;
		private readonly ITable table;

		internal ExportedGridRowInfo(UltraGridRow row, INode node, ITable table)
		{
			this.row = row;
			this.node = node;
			this.table = table;
		}

		internal UltraGridRow Row { get { return this.row; } }
		internal INode Node { get { return this.node; } }
		internal ITable Table { get { return this.table; } }
	}
}
