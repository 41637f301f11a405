/*
 * A grid row with a Repeat flag, visited together with the cells it inherits from GridRow.
 */
namespace Infragistics.Documents.Report.Grid
{
    using System;

    internal class GridHeader : GridRow, IGridHeader
    {
        /// <summary>
        /// False until set; this class stores the flag and does not act on it.
        /// </summary>
        private bool _repeat;

        public GridHeader(Report report, Grid grid)
            : base(report, grid)
        {
        }

        public override void Process(Visitor visitor)
        {
            visitor.Process(this);

            // Cells are visited between Process and Exit, in list order, so a visitor sees them
            // nested inside the header.
            foreach (GridCell cell in _cells)
            {
                cell.Process(visitor);
            }

            visitor.Exit(this);
        }

        public override ElementType Type
        {
            get
            {
                return ElementType.GridHeader;
            }
        }

        public bool Repeat
        {
            get
            {
                return _repeat;
            }
            set
            {
                _repeat = value;
            }
        }
    }
}
