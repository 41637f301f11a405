/*
 * Abstract cell adapter that lets code add text, canvases, nested grids, images and sites, set
 * alignment and read heights without knowing whether the target is a grid cell or a table cell;
 * GridCellWrapper and TableCellWrapper implement it by forwarding.
 */
namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    internal abstract class CellWrapper : BackgroundObjectWrapper
    {
        public CellWrapper( object cell ) : base( cell )
        {
        }

        public abstract Infragistics.Documents.Report.Text.IText AddText();
        public abstract Infragistics.Documents.Report.ContentAlignment Alignment
        {
            get;
            set;
        }
        public abstract Infragistics.Documents.Report.ICanvas AddCanvas();
        public abstract Infragistics.Documents.Report.Grid.IGrid AddGrid();
        public abstract Infragistics.Documents.Report.Height GetParentHeight();
        public abstract Infragistics.Documents.Report.IImage AddImage( Infragistics.Documents.Graphics.Image image );

        public abstract Infragistics.Documents.Report.Height GetHeight();
        public abstract Infragistics.Documents.Report.ISite AddSite();
    }
}
