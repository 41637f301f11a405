/*
 * Common base for adapters that expose the background and borders of different report objects
 * through one pair of abstract properties, while keeping the wrapped object available untyped.
 */
namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
    internal abstract class BackgroundObjectWrapper
    {
        private object wrappedObject;

        public BackgroundObjectWrapper( object wrappedObject )
        {
            this.wrappedObject= wrappedObject;
        }

        public object WrappedObject
        {
            get
            {
                return this.wrappedObject;
            }
        }

        public abstract Infragistics.Documents.Report.Background Background
        {
            get;
            set;
        }

        public abstract Infragistics.Documents.Report.Borders Borders
        {
            get;
            set;
        }
    }
}
