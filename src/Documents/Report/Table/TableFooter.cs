/*
 * A table footer row: a TableRow with a Repeat flag, whose new cells take the pattern's footer
 * cell settings and which visitors see as a TableFooter.
 */
namespace Infragistics.Documents.Report.Table
{
    internal class TableFooter : TableRow, ITableFooter
    {
        private bool _repeat;
        public TableFooter(Report report, Table table) : base(report, table)
        {
        }
        public bool Repeat
        {
            get { return _repeat; }
            set { _repeat = value; }
        }
        protected override void ApplyPattern(ITableCell cell)
        {
            if (_table.Pattern != null) {
                _table.Pattern.Footer.Cell.Apply(cell);
            }
        }
        /// <summary>
        /// The visitor gets Process for the footer, then each cell in order, then Exit, which
        /// brackets the footer's cells.
        /// </summary>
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
            get { return ElementType.TableFooter; }
        }
    }
}
