/*
 * Contract for a report segment, created by ISection.AddSegment or by ISegment.AddSegment. It
 * holds alignment, box settings and a Stretch flag. Header, footer and content are added without
 * coordinates. Parent is typed object, so callers must cast it.
 */
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Band;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.Flow;
using Infragistics.Documents.Report.List;
using Infragistics.Documents.Report.Tree;
using Infragistics.Documents.Report.Table;

using Infragistics.Documents.Report.QuickText;
using Infragistics.Documents.Report.QuickList;
using Infragistics.Documents.Report.QuickTable;
using Infragistics.Documents.Report.TOC;
using Infragistics.Documents.Report.Index;
using Infragistics.Documents.Graphics;
using VisualImage = Infragistics.Documents.Graphics.Image;

namespace Infragistics.Documents.Report.Segment
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ISegment
	{
		ContentAlignment Alignment { get; set; }
		
		Borders Borders { get; set; }
		Margins Margins { get; set; }
		Paddings Paddings { get; set; }
		Background Background { get; set; }
		
		/// <summary>
		/// Stretch is a boolean; ITable declares a flag of the same name.
		/// </summary>
		bool Stretch { get; set; }
		
		ISegmentHeader AddHeader();
		ISegmentFooter AddFooter();
		/// <summary>
		/// AddSegment returns another ISegment, which lets segments nest.
		/// </summary>
		ISegment AddSegment();
		
		IQuickText AddQuickText( string text );
		IQuickImage AddQuickImage( VisualImage image );
		IQuickList AddQuickList();
		IQuickTable AddQuickTable();
		
		IText AddText();
		IImage AddImage( VisualImage image );
		IMetafile AddMetafile(Graphics.Metafile metafile );
		IRule AddRule();
		IGap AddGap();
		IGroup AddGroup();
		IChain AddChain();
		IBand AddBand();
		ITable AddTable();
		IGrid AddGrid();
		IFlow AddFlow();
		IList AddList();
		ITree AddTree();
		ISite AddSite();
		ICanvas AddCanvas();
		IRotator AddRotator();
		IContainer AddContainer( string name );
		ICondition AddCondition( IContainer container, bool fit );
		IStretcher AddStretcher();
		/// <summary>
		/// AddDummy and AddPageBreak return void; AddDummy appears here and on ITableCell but not
		/// on ISection.
		/// </summary>
		void AddDummy();
		void AddPageBreak();
		
		ITOC AddTOC();
		IIndex AddIndex();

		object Parent { get; }
	}
}
