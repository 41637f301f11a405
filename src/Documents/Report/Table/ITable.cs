/*
 * Six COM-visible contracts for a table: the table itself, its rows, its cells, and its header,
 * footer and divider parts. ITable reaches Header, Footer and Divider as read-only properties and
 * creates rows with AddRow. ITableRow and the three parts create ITableCell objects with AddCell.
 * Cells take content without coordinates. Parent properties lead from cell to row to table, and
 * the table's own Parent is typed object.
 */
using System;
using System.Collections;
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Graphics;
using VisualImage = Infragistics.Documents.Graphics.Image;

namespace Infragistics.Documents.Report.Table
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ITable
	{	
		/// <summary>
		/// Header, Footer and Divider have getters only, so callers configure the existing parts
		/// rather than replacing them.
		/// </summary>
		ITableHeader Header { get; }
		ITableFooter Footer { get; }
		ITableDivider Divider { get; }
		
		Width Width { get; set; }
		Height Height { get; set; }
		
		Borders Borders { get; set; }
		Margins Margins { get; set; }
		Paddings Paddings { get; set; }
		Background Background { get; set; }

		bool KeepSolid { get; set; }
		bool Stretch { get; set; }
		
		ITableRow AddRow();
		void ApplyPattern( TablePattern pattern );
		/// <summary>
		/// Measure takes no arguments and returns a Size; ApplyPattern takes a TablePattern and
		/// returns nothing.
		/// </summary>
		Size Measure();
		
		object Parent { get; }
	}
	
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ITableCell
	{
		ContentAlignment Alignment { get; set; }

		Width Width { get; set; }
		Height Height { get; set; }
		
		Borders Borders { get; set; }
		/// <summary>
		/// Cells use HorizontalMargins, while rows, header, footer and divider use VerticalMargins.
		/// </summary>
		HorizontalMargins Margins { get; set; }
		Paddings Paddings { get; set; }
		Background Background { get; set; }

		QuickText.IQuickText AddQuickText( string text );
		IQuickImage AddQuickImage( VisualImage image );
		QuickList.IQuickList AddQuickList();
		QuickTable.IQuickTable AddQuickTable();
		Text.IText AddText();
		IImage AddImage( VisualImage image );
		IMetafile AddMetafile(Graphics.Metafile metafile );
		IRule AddRule();
		IGap AddGap();
		IGroup AddGroup();
		IChain AddChain();
		Band.IBand AddBand();
		ITable AddTable();
		Grid.IGrid AddGrid();
		Flow.IFlow AddFlow();
		List.IList AddList();
		Tree.ITree AddTree();
		ISite AddSite();
		ICanvas AddCanvas();
		IRotator AddRotator();
		IContainer AddContainer( string name );
		ICondition AddCondition( IContainer container, bool fit );
		IStretcher AddStretcher();
		void AddDummy();
		void AddPageBreak();
		TOC.ITOC AddTOC();
		Index.IIndex AddIndex();
		ITableRow Parent { get; }
	}
	
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ITableDivider
	{
		/// <summary>
		/// Inner is a flag found only on the divider; the header and footer have Repeat instead.
		/// </summary>
		bool Inner { get; set; }

		Height Height { get; set; }
		
		VerticalMargins Margins { get; set; }

		ITableCell AddCell();
	}
	
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ITableFooter
	{
		bool Repeat { get; set; }

		Height Height { get; set; }
		
		VerticalMargins Margins { get; set; }

		ITableCell AddCell();
	}
	
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ITableHeader
	{
		bool Repeat { get; set; }

		Height Height { get; set; }
		
		VerticalMargins Margins { get; set; }

		ITableCell AddCell();
	}
	
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ITableRow
	{
		Height Height { get; set; }
		
		VerticalMargins Margins { get; set; }
		
		bool KeepSolid { get; set; }
		bool KeepWithNext { get; set; }

		/// <summary>
		/// Rows add cells through AddCell, as the header, footer and divider parts do.
		/// </summary>
		ITableCell AddCell();
		
		ITable Parent { get; }
	}
}
