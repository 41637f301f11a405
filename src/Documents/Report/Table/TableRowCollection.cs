/*
 * A List of TableRow adding only a parameterless constructor.
 */
using System.Collections.Generic;
namespace Infragistics.Documents.Report.Table
{
    internal class TableRowCollection : List<TableRow>
    {
        public TableRowCollection()
        {
        }
    }
}
