/*
 * Typed list of table cells, adding nothing beyond List<TableCell>.
 */
using System.Collections.Generic;
using Infragistics.Documents.Report.Flow;

namespace Infragistics.Documents.Report.Table
{
    internal class TableCellCollection : List<TableCell>
    {
        public TableCellCollection()
        {
        }
    }
}
