/*
 * Contract for a section decoration, returned by ISection.AddDecoration. Apart from the two
 * AddRange overloads, every Add method takes left and top coordinates. Each comes in a pair whose
 * second form adds an angle argument. Primitive shapes go through the separate Shapes factory
 * instead of these methods.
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
	public interface IDecoration
	{
		bool Rear { get; set; }

		IShapes Shapes { get; }
		
		/// <summary>
		/// MasterRange is a settable value, separate from the IRange handles that AddRange returns.
		/// </summary>
		MasterRange MasterRange { get; set; }

		IRange AddRange();
		/// <summary>
		/// This overload takes start and end up front; with the parameterless one, they are reached
		/// through IRange.Start and IRange.End.
		/// </summary>
		IRange AddRange( int start, int end );
		
		/// <summary>
		/// Each element kind below has a position-only overload and one that also takes an angle;
		/// both return the element's interface.
		/// </summary>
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
