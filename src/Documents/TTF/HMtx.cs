/*
 * Reads the horizontal metrics table, whose size comes from the HHea and MaxP counts. Both must be
 * assigned before Load; Font sets them just before calling it.
 */
namespace Infragistics.Documents.TTF
{
    #region HMtx Class

    internal class HMtx
    {
        private HHea _hHea = null;
        private MaxP _maxP = null;

        private MetricCollection _metrics = null;
        private short[] _lsbs = null;

        public HHea HHea
        {
            get { return _hHea; }
            set { _hHea = value; }
        }

        public MaxP MaxP
        {
            get { return _maxP; }
            set { _maxP = value; }
        }

        public MetricCollection Metrics
        {
            get { return this._metrics; }
        }

        public void Load(Reader reader)
        {
            // Without both counts the table size is unknown, so Metrics stays null.
            if (_hHea == null || _maxP == null)
                return;

            int numberOfHMetrics = _hHea.NumberOfHMetrics;
            // Glyphs past the last full metric have only a 16-bit bearing each. With 300 glyphs
            // and 250 metrics, 250 four-byte pairs are followed by 50 shorts.
            int leftSideBearings = _maxP.NumGlyphs - numberOfHMetrics;

            // A zero count also leaves Metrics null; Font checks the count before indexing.
            if (numberOfHMetrics == 0)
                return;

            _metrics = new MetricCollection();

            for (int index = 0; index < numberOfHMetrics; ++index)
            {
                Metric metric = new Metric();
                metric.AdvanceWidth = reader.ReadUShort();
                metric.Lsb = reader.ReadShort();
                _metrics.Add(metric);
            }

            if (leftSideBearings > 0)
            {
                _lsbs = new short[leftSideBearings];
                for (int index = 0; index < leftSideBearings; ++index)
                    _lsbs[index] = reader.ReadShort();
            }
        }
    }

    #endregion
}
