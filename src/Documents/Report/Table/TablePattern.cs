/*
 * Style templates for a table, nested from table down to cell. TablePattern holds one pattern each
 * for the header, footer, divider and body rows, and each of those holds a TableCellPattern.
 * TablePattern.Apply walks the tree and assigns each level's settings to the matching table, row
 * or cell. It only reaches rows and cells that exist at that moment. Cells added later get their
 * cell pattern another way: a row's ApplyPattern reads it through the table's Pattern when the
 * cell is added.
 */
using System;
using System.Runtime.InteropServices;
namespace Infragistics.Documents.Report.Table
{
    /// <summary>
    /// Settings for one cell: alignment, borders, horizontal margins, paddings and background.
    /// </summary>
    [ComVisible(true)]
    public class TableCellPattern
    {
        private ContentAlignment _alignment;
        private Borders _borders;
        private HorizontalMargins _margins;
        private Paddings _paddings;
        private Background _background;
        /// <summary>
        /// Alignment, borders and margins start as new objects. Paddings and background stay unset
        /// until their getters or setters are used.
        /// </summary>
        public TableCellPattern()
        {
            _alignment = new ContentAlignment();
            _borders = new Borders();
            _margins = new HorizontalMargins();
        }
        public ContentAlignment Alignment
        {
            get { return _alignment; }
            set {
                // Alignment and Borders reject null with ArgumentNullException, so Apply always
                // has a value for them.
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _alignment = value; }
        }
        public Background Background
        {
            // Created on first read. Setting null makes the next read create a fresh instance.
            get {
                if (_background == null) {
                    _background = new Background();
                }
                return _background; }
            set { _background = value; }
        }
        public Borders Borders
        {
            get { return _borders; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _borders = value; }
        }
        public Paddings Paddings
        {
            get {
                if (_paddings == null) {
                    _paddings = new Paddings();
                }
                return _paddings; }
            set { _paddings = value; }
        }
        public HorizontalMargins Margins
        {
            get { return _margins; }
            set { _margins = value; }
        }
        /// <summary>
        /// Assigns all five settings to the cell. Paddings and background are passed as they stand,
        /// so they are null unless they were read or set on this pattern first.
        /// </summary>
        public void Apply(ITableCell cell)
        {
            if (cell == null) {
                throw new ArgumentNullException("cell");
            }
            cell.Alignment = _alignment;
            cell.Borders = _borders;
            cell.Margins = _margins;
            cell.Paddings = _paddings;
            cell.Background = _background;
        }
    }
    /// <summary>
    /// Template for the table's divider row: the Inner flag and vertical margins for the row, plus
    /// a cell pattern for its cells.
    /// </summary>
    [ComVisible(true)]
    public class TableDividerPattern
    {
        private bool _inner;
        private VerticalMargins _margins;
        private TableCellPattern _cell;
        public TableDividerPattern()
        {
            _margins = new VerticalMargins();
            _cell = new TableCellPattern();
        }
        /// <summary>
        /// Read-only. Callers change the cell settings in place on the returned pattern.
        /// </summary>
        public TableCellPattern Cell
        {
            get { return _cell; }
        }
        public bool Inner
        {
            get { return _inner; }
            set { _inner = value; }
        }
        public VerticalMargins Margins
        {
            get { return _margins; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _margins = value; }
        }
        /// <summary>
        /// The divider must be a TableDivider, because its cells are read through that class; any
        /// other ITableDivider fails the cast with InvalidCastException. Only cells present now are
        /// styled.
        /// </summary>
        public void Apply(ITableDivider divider)
        {
            if (divider == null) {
                throw new ArgumentNullException("divider");
            }
            divider.Inner = _inner;
            divider.Margins = _margins;
            foreach (TableCell cell in ((TableDivider)(object)divider).Cells) {
                _cell.Apply(cell);
            }
        }
    }
    /// <summary>
    /// Template for the footer row: the Repeat flag and vertical margins, plus a cell pattern for
    /// the footer's cells.
    /// </summary>
    [ComVisible(true)]
    public class TableFooterPattern
    {
        private bool _repeat;
        private VerticalMargins _margins;
        private TableCellPattern _cell;
        public TableFooterPattern()
        {
            _margins = new VerticalMargins();
            _cell = new TableCellPattern();
        }
        public TableCellPattern Cell
        {
            get { return _cell; }
        }
        public bool Repeat
        {
            get { return _repeat; }
            set { _repeat = value; }
        }
        public VerticalMargins Margins
        {
            get { return _margins; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _margins = value; }
        }
        /// <summary>
        /// Sets the row's flag and margins first, then styles each existing cell. The footer must
        /// be a TableFooter for the cast to succeed.
        /// </summary>
        public void Apply(ITableFooter footer)
        {
            if (footer == null) {
                throw new ArgumentNullException("footer");
            }
            footer.Repeat = _repeat;
            footer.Margins = _margins;
            foreach (TableCell cell in ((TableFooter)(object)footer).Cells) {
                _cell.Apply(cell);
            }
        }
    }
    /// <summary>
    /// Template for the header row: the Repeat flag and vertical margins, plus a cell pattern for
    /// the header's cells.
    /// </summary>
    [ComVisible(true)]
    public class TableHeaderPattern
    {
        private bool _repeat;
        private VerticalMargins _margins;
        private TableCellPattern _cell;
        public TableHeaderPattern()
        {
            _margins = new VerticalMargins();
            _cell = new TableCellPattern();
        }
        public TableCellPattern Cell
        {
            get { return _cell; }
        }
        public bool Repeat
        {
            get { return _repeat; }
            set { _repeat = value; }
        }
        public VerticalMargins Margins
        {
            get { return _margins; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _margins = value; }
        }
        /// <summary>
        /// Same order as the footer pattern. The header must be a TableHeader, whose Cells are read
        /// directly.
        /// </summary>
        public void Apply(ITableHeader header)
        {
            if (header == null) {
                throw new ArgumentNullException("header");
            }
            header.Repeat = _repeat;
            header.Margins = _margins;
            foreach (TableCell cell in ((TableHeader)(object)header).Cells) {
                _cell.Apply(cell);
            }
        }
    }
    /// <summary>
    /// Template for body rows: vertical margins and a cell pattern, with no flags.
    /// </summary>
    [ComVisible(true)]
    public class TableRowPattern
    {
        private VerticalMargins _margins;
        private TableCellPattern _cell;
        public TableRowPattern()
        {
            _margins = new VerticalMargins();
            _cell = new TableCellPattern();
        }
        public TableCellPattern Cell
        {
            get { return _cell; }
        }
        public VerticalMargins Margins
        {
            get { return _margins; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _margins = value; }
        }
        public void Apply(ITableRow row)
        {
            if (row == null) {
                throw new ArgumentNullException("row");
            }
            row.Margins = _margins;
            foreach (TableCell cell in ((TableRow)(object)row).Cells) {
                _cell.Apply(cell);
            }
        }
    }
    /// <summary>
    /// The root pattern. It holds the table's borders, margins, paddings and background, and one
    /// pattern each for the header, footer, divider and body rows.
    /// </summary>
    [ComVisible(true)]
    public class TablePattern
    {
        private TableHeaderPattern _header;
        private TableFooterPattern _footer;
        private TableDividerPattern _divider;
        private Borders _borders;
        private Margins _margins;
        private Paddings _paddings;
        private Background _background;
        private TableRowPattern _row;
        /// <summary>
        /// The four row patterns and the borders are created here. Margins, paddings and background
        /// are left unset for their getters to create.
        /// </summary>
        public TablePattern()
        {
            _header = new TableHeaderPattern();
            _footer = new TableFooterPattern();
            _divider = new TableDividerPattern();
            _borders = new Borders();
            _row = new TableRowPattern();
        }
        public Background Background
        {
            get {
                if (_background == null) {
                    _background = new Background();
                }
                return _background; }
            set { _background = value; }
        }
        public Borders Borders
        {
            get { return _borders; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                _borders = value; }
        }
        public TableDividerPattern Divider
        {
            get { return _divider; }
        }
        public TableFooterPattern Footer
        {
            get { return _footer; }
        }
        public TableHeaderPattern Header
        {
            get { return _header; }
        }
        public Paddings Paddings
        {
            get {
                if (_paddings == null) {
                    _paddings = new Paddings();
                }
                return _paddings; }
            set { _paddings = value; }
        }
        public TableRowPattern Row
        {
            get { return _row; }
        }
        /// <summary>
        /// Created on first read. A null set makes the next read create a new instance.
        /// </summary>
        public Margins Margins
        {
            get {
                if (_margins == null) {
                    _margins = new Margins();
                }
                return _margins; }
            set { _margins = value; }
        }
        /// <summary>
        /// Styles the header, footer and divider rows first, then the table frame, then each body
        /// row in Rows order. The table must be a Table for its Rows to be read.
        /// </summary>
        public void Apply(ITable table)
        {
            if (table == null) {
                throw new ArgumentNullException("table");
            }
            _header.Apply(table.Header);
            _footer.Apply(table.Footer);
            _divider.Apply(table.Divider);
            // Margins, paddings and background are null here unless their getters or setters were
            // used on this pattern.
            table.Borders = _borders;
            table.Margins = _margins;
            table.Paddings = _paddings;
            table.Background = _background;
            foreach (TableRow row in ((Table)(object)table).Rows) {
                _row.Apply(row);
            }
        }
    }
}
