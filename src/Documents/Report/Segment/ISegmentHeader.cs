/*
 * Contract for a segment header, returned by ISegment.AddHeader, declaring the same members as
 * ISegmentFooter. It adds content without coordinates and lacks ISegment's AddChain, AddCondition,
 * AddStretcher, AddDummy, AddPageBreak, AddTOC and AddIndex.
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
using Infragistics.Documents.Graphics;
using VisualImage = Infragistics.Documents.Graphics.Image;

namespace Infragistics.Documents.Report.Segment
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ISegmentHeader
	{
		/// <summary>
		/// Repeat is a settable flag, declared the same way on the section header and footer.
		/// </summary>
		bool Repeat { get; set; }

		Layout Layout { get; set; }
		ContentAlignment Alignment { get; set; }
		/// <summary>
		/// Uses the Height type, while ISectionHeader.Height is a plain float.
		/// </summary>
		Height Height { get; set; }
		
		Borders Borders { get; set; }
		Margins Margins { get; set; }
		Paddings Paddings { get; set; }
		Background Background { get; set; }
			
		/// <summary>
		/// There is no Parent member, unlike ISegment, so the owning segment is not reachable from
		/// here.
		/// </summary>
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
	}
}
