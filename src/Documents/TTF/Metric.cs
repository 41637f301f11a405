/*
 * One horizontal metric entry as HMtx reads it: an unsigned advance width in font units, then the
 * signed Lsb.
 */
namespace Infragistics.Documents.TTF
{
    #region Metric Class

    internal class Metric
    {
        private ushort _advanceWidth;
        private short _lsb;

        public ushort AdvanceWidth
        {
            get { return _advanceWidth; }
            set { _advanceWidth = value; }
        }

        public short Lsb
        {
            get { return _lsb; }
            set { _lsb = value; }
        }
    }

    #endregion
}
