/*
 * Adapts a nested report grid to BackgroundObjectWrapper so its Background and Borders can be set
 * through the same code as bands and tables.
 */
namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    internal class GridWrapper : BackgroundObjectWrapper
    {
        public GridWrapper( Infragistics.Documents.Report.Grid.IGrid grid ) : base( grid )
        {
        }

        public Infragistics.Documents.Report.Grid.IGrid Grid
        {
            get
            {
                // The constructor only accepts IGrid, so this cast yields null only when a null
                // grid was wrapped.
                return this.WrappedObject as Infragistics.Documents.Report.Grid.IGrid;
            }
        }

        public override Infragistics.Documents.Report.Background Background
        {
            get
            {
                return this.Grid.Background;
            }
            set
            {
                this.Grid.Background = value;
            }
        }

        public override Infragistics.Documents.Report.Borders Borders
        {
            get
            {
                return this.Grid.Borders;
            }
            set
            {
                this.Grid.Borders = value;
            }
        }
    }
}
