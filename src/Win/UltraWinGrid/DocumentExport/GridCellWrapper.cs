/*
 * Implements CellWrapper for a report grid cell: every member forwards to the wrapped IGridCell,
 * so content added through this wrapper goes directly into that cell and no state is kept beyond
 * the reference.
 */
namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    internal class GridCellWrapper : CellWrapper
    {
        /// <summary>
        /// Typed copy of the same reference the base holds as WrappedObject, so members can call
        /// the cell without casting.
        /// </summary>
        private Infragistics.Documents.Report.Grid.IGridCell cell;

        internal GridCellWrapper(Infragistics.Documents.Report.Grid.IGridCell gridCell)
            : base( gridCell )
        {
            this.cell = gridCell;
        }

        public override Infragistics.Documents.Report.Text.IText AddText()
        {
            return this.cell.AddText();
        }

        public override Infragistics.Documents.Report.ContentAlignment Alignment
        {
            get
            {
                return this.cell.Alignment;
            }
            set
            {
                this.cell.Alignment = value;
            }
        }

        public override Infragistics.Documents.Report.ICanvas AddCanvas()
        {
            return this.cell.AddCanvas();
        }

        public override Infragistics.Documents.Report.Grid.IGrid AddGrid()
        {
            return this.cell.AddGrid();
        }

        /// <summary>
        /// Reads the height of the cell's Parent, not of the cell itself; GetHeight below returns
        /// the cell's own height.
        /// </summary>
        public override Infragistics.Documents.Report.Height GetParentHeight()
        {
            return this.cell.Parent.Height;
        }

        public override Infragistics.Documents.Report.IImage AddImage(Infragistics.Documents.Graphics.Image image)
        {
            return this.cell.AddImage( image );
        }

        /// <summary>
        /// Background and Borders reads and writes apply to this cell, not to its parent.
        /// </summary>
        public override Infragistics.Documents.Report.Background Background
        {
            get
            {
                return this.cell.Background;
            }
            set
            {
                this.cell.Background = value;
            }
        }

        public override Infragistics.Documents.Report.Borders Borders
        {
            get
            {
                return this.cell.Borders;
            }
            set
            {
                this.cell.Borders = value;
            }
        }

        public override Infragistics.Documents.Report.Height GetHeight()
        {
            return this.cell.Height;
        }

        public override Infragistics.Documents.Report.ISite AddSite()
        {
            return this.cell.AddSite();
        }
    }
}
