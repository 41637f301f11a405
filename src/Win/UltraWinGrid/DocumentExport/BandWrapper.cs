/*
 * Adapts a report band to BackgroundObjectWrapper, forwarding Background and Borders reads and
 * writes straight to the band.
 */
namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    internal class BandWrapper : BackgroundObjectWrapper
    {
        public BandWrapper( Infragistics.Documents.Report.Band.IBand band ) : base( band )
        {
        }

        public Infragistics.Documents.Report.Band.IBand Band
        {
            get
            {
                // The constructor only accepts IBand, so this cast fails only when null was
                // wrapped; in that case it returns null and the Background and Borders members
                // throw on access.
                return this.WrappedObject as Infragistics.Documents.Report.Band.IBand;
            }
        }

        public override Infragistics.Documents.Report.Background Background
        {
            get
            {
                return this.Band.Background;
            }
            set
            {
                this.Band.Background = value;
            }
        }

        public override Infragistics.Documents.Report.Borders Borders
        {
            get
            {
                return this.Band.Borders;
            }
            set
            {
                this.Band.Borders = value;
            }
        }
    }
}
