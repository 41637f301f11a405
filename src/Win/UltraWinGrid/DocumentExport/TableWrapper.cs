/*
 * Adapts a report table to BackgroundObjectWrapper, passing Background and Borders reads and
 * writes straight through to the table.
 */
namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    internal class TableWrapper : BackgroundObjectWrapper
    {
        public TableWrapper( Infragistics.Documents.Report.Table.ITable table ) : base( table )
        {
        }

        public Infragistics.Documents.Report.Table.ITable Table
        {
            get
            {
                // Because the constructor takes ITable, this as-cast returns null only if null was
                // wrapped, and the Background and Borders members would then throw.
                return this.WrappedObject as Infragistics.Documents.Report.Table.ITable;
            }
        }

        public override Infragistics.Documents.Report.Background Background
        {
            get
            {
                return this.Table.Background;
            }
            set
            {
                this.Table.Background = value;
            }
        }

        public override Infragistics.Documents.Report.Borders Borders
        {
            get
            {
                return this.Table.Borders;
            }
            set
            {
                this.Table.Borders = value;
            }
        }
    }
}
