/*
 * Ordered metric list, indexed by glyph id in Font's width lookup.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.TTF
{
    #region MetricCollection Class

    internal class MetricCollection : List<Metric>
    {
        public MetricCollection()
        {}
    }

    #endregion
}
