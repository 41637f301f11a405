// Stand-in for the smaller types of the absent UltraWinGrid control that the present grid files name: the row filter
// (ColumnFilter), the custom row filter and summary dialogs, and the document exporter's designer.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The filter conditions of one column (the stand-in grid does not filter rows).</summary>
	public class ColumnFilter
	{
		private readonly UltraGridColumn column;
		internal ColumnFilter(UltraGridColumn column) { this.column = column; }
		public UltraGridColumn Column { get { return this.column; } }
	}

	/// <summary>The dialog for custom row filters (the stand-in grid never shows it).</summary>
	public class CustomRowFiltersDialog : Form
	{
	}

	/// <summary>The dialog for choosing summaries (the stand-in grid never shows it).</summary>
	public class SummaryDialog : Form
	{
	}
}

namespace Infragistics.Win.UltraWinGrid.DocumentExport.Design
{
	/// <summary>The designer of the document exporter component.</summary>
	public class UltraGridDocumentExporterDesigner : System.ComponentModel.Design.ComponentDesigner
	{
	}
}
