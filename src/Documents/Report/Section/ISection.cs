/*
 * Contract for a report section, with Parent typed as the owning Report. Page-wide settings sit in
 * the properties, and the Add methods create section parts and content. Unlike ISectionPage and
 * the other positioned interfaces, none of its Add methods takes left and top coordinates.
 */
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Segment;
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

namespace Infragistics.Documents.Report.Section
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ISection
	{
		bool Flip { get; set; }
		
		PageSize PageSize { get; set; }
		PageOrientation PageOrientation { get; set; }
		
		ContentAlignment PageAlignment { get; set; }
		
		Borders PageBorders { get; set; }
		Margins PageMargins { get; set; }
		Paddings PagePaddings { get; set; }
		Background PageBackground { get; set; }
		
		PageNumbering PageNumbering { get; set; }
		SectionLineNumbering LineNumbering { get; set; }
		
		/// <summary>
		/// These return the section-level part interfaces declared in this namespace: header,
		/// footer, stationery and decoration.
		/// </summary>
		ISectionHeader AddHeader();
		ISectionFooter AddFooter();
		IStationery AddStationery();
		IDecoration AddDecoration();
		
		/// <summary>
		/// The three AddPage overloads differ only in how size is given: not at all, as a PageSize
		/// value, or as width and height floats.
		/// </summary>
		ISectionPage AddPage();
		ISectionPage AddPage( PageSize size );
		ISectionPage AddPage( float width, float height );
		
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
		/// <summary>
		/// AddCondition pairs an IContainer, such as one from AddContainer, with a fit flag.
		/// </summary>
		ICondition AddCondition( IContainer container, bool fit );
		IStretcher AddStretcher();
		/// <summary>
		/// AddPageBreak returns void, so unlike the other Add methods it yields no handle for later
		/// changes.
		/// </summary>
		void AddPageBreak();
		
		ITOC AddTOC();
		IIndex AddIndex();

		Report Parent { get; }
	}
}
