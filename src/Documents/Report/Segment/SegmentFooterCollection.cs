/*
 * A plain typed list of SegmentFooter items that adds nothing to List<T> beyond an empty
 * constructor.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Segment
{
	#region SegmentFooterCollection

	class SegmentFooterCollection : List<SegmentFooter>
    {
        public SegmentFooterCollection()
            : base()
        {
        }
    }

    #endregion SegmentFooterCollection
}
