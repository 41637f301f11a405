/*
 * A plain typed list of SegmentHeader items that adds nothing to List<T> beyond an empty
 * constructor.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.Report.Segment
{
	#region SegmentHeaderCollection

	class SegmentHeaderCollection : List<SegmentHeader>
    {
        public SegmentHeaderCollection()
            : base()
        {
        }
    }

    #endregion SegmentHeaderCollection
}
