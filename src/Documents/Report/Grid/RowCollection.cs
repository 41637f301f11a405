/*
 * A plain list of GridRow objects with no added behavior.
 */
namespace Infragistics.Documents.Report.Grid
{
    using System.Collections.Generic;

    internal class RowCollection :
        List<GridRow>
    {
        public RowCollection()
        {
        }
    }
}
