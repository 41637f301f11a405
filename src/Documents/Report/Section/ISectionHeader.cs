/*
 * Contract for a section header, reached through ISection.AddHeader, with the same members as
 * ISectionFooter. Content is placed at explicit left and top coordinates, and each Add method has
 * a twin overload that adds an angle argument.
 */
using Infragistics.Documents.Report.Text;
using Infragistics.Documents.Report.Shapes;
using Infragistics.Documents.Report.Band;
using Infragistics.Documents.Report.Table;
using Infragistics.Documents.Report.Grid;
using Infragistics.Documents.Report.Flow;
using Infragistics.Documents.Report.List;
using Infragistics.Documents.Report.Tree;
using Infragistics.Documents.Graphics;
using VisualImage = Infragistics.Documents.Graphics.Image;

namespace Infragistics.Documents.Report.Section
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface ISectionHeader
	{
		/// <summary>
		/// Repeat is a boolean flag; the same member appears on ISectionFooter, IStationery and the
		/// segment header and footer.
		/// </summary>
		bool Repeat { get; set; }
		
		/// <summary>
		/// A plain float height, unlike ISegmentHeader, whose Height property uses the Height type.
		/// </summary>
		float Height { get; set; }
		
		/// <summary>
		/// Primitive shapes go through this IShapes factory, which offers nine Add methods with no
		/// arguments.
		/// </summary>
		IShapes Shapes { get; }

		IText AddText( float left, float top );
		IText AddText( float left, float top, float angle );
		
		IImage AddImage( VisualImage image, float left, float top );
		IImage AddImage( VisualImage image, float left, float top, float angle );
		
		IMetafile AddMetafile(Graphics.Metafile metafile, float left, float top );
		IMetafile AddMetafile(Graphics.Metafile metafile, float left, float top, float angle );

		IRule AddRule( float left, float top );
		IRule AddRule( float left, float top, float angle );
		
		IGroup AddGroup( float left, float top );
		IGroup AddGroup( float left, float top, float angle );

		/// <summary>
		/// Composite elements such as bands, tables and grids are added with the same left, top and
		/// optional angle arguments as simple ones.
		/// </summary>
		IBand AddBand( float left, float top );
		IBand AddBand( float left, float top, float angle );
		
		ITable AddTable( float left, float top );
		ITable AddTable( float left, float top, float angle );

		IGrid AddGrid( float left, float top );
		IGrid AddGrid( float left, float top, float angle );

		IFlow AddFlow( float left, float top );
		IFlow AddFlow( float left, float top, float angle );
		
		IList AddList( float left, float top );
		IList AddList( float left, float top, float angle );
		
		ITree AddTree( float left, float top );
		ITree AddTree( float left, float top, float angle );
		
		ISite AddSite( float left, float top );
		ISite AddSite( float left, float top, float angle );
		
		ICanvas AddCanvas( float left, float top );
		ICanvas AddCanvas( float left, float top, float angle );
	}
}
