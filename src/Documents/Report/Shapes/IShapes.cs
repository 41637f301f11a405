/*
 * Factory for the nine shape interfaces; each Add method takes no arguments and returns one.
 */
namespace Infragistics.Documents.Report.Shapes
{
	[System.Runtime.InteropServices.ComVisible( true )]
	public interface IShapes
	{
		ILabel AddLabel();
		ILine AddLine();
		IPolyline AddPolyline();
		IPolygon AddPolygon();
		IRectangle AddRectangle();
		IEllipse AddEllipse();
		IArc AddArc();
		IPie AddPie();
		IPath AddPath();
	}
}
