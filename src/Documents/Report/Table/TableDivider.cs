/*
 * A table row used as a divider: it stores an Inner flag, styles new cells from the pattern's
 * divider cell settings, and reports itself to visitors as a TableDivider.
 */
namespace Infragistics.Documents.Report.Table
{
    internal class TableDivider : TableRow, ITableDivider
    {
        private bool _inner;
        public TableDivider(Report report, Table table) : base(report, table)
        {
        }
        public bool Inner
        {
            get { return _inner; }
            set { _inner = value; }
        }
        /// <summary>
        /// The inherited AddCell calls this before the cell is stored; without a table pattern the
        /// cell keeps its own settings.
        /// </summary>
        protected override void ApplyPattern(ITableCell cell)
        {
            if (_table.Pattern != null) {
                _table.Pattern.Divider.Cell.Apply(cell);
            }
        }
        public override void Process(Visitor visitor)
        {
            visitor.Process(this);
            foreach (TableCell cell in _cells) {
                cell.Process(visitor);
            }
            visitor.Exit(this);
        }
        public override ElementType Type
        {
            get { return ElementType.TableDivider; }
        }
    }
}
