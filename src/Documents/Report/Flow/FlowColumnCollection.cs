/*
 * A plain list of FlowColumn objects with no added behavior.
 */
namespace Infragistics.Documents.Report.Flow
{
    using System.Collections.Generic;

    internal class FlowColumnCollection :
        List<FlowColumn>
    {
        public FlowColumnCollection()
        {
        }
    }
}
