/*
 * Groups reusable style settings for a grid and its parts, and copies them onto an existing grid.
 * GridPattern holds one sub-pattern each for columns, header, footer, divider and rows. The
 * header, footer, divider and row patterns each hold a GridCellPattern for their cells. Apply runs
 * top down: each pattern sets its own values on the target, then hands the work on to its
 * sub-patterns and cell patterns. Targets receive the pattern's own objects rather than new ones.
 * The row-like patterns cast their argument to the concrete grid type to reach its cells.
 */
namespace Infragistics.Documents.Report.Grid
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public class GridCellPattern
    {
        /// <summary>
        /// Alignment and Borders are created in the constructor and their setters refuse null, so
        /// they are never null; Paddings and Background stay null until read or set.
        /// </summary>
        private ContentAlignment _alignment;
        private Borders _borders;
        private Paddings _paddings;
        private Background _background;

        public GridCellPattern()
        {
            _alignment = new ContentAlignment();
            _borders = new Borders();
        }

        public ContentAlignment Alignment
        {
            get
            {
                return _alignment;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _alignment = value;
            }
        }

        public Background Background
        {
            get
            {
                if (_background == null)
                {
                    _background = new Background();
                }

                return _background;
            }
            set
            {
                _background = value;
            }
        }

        public Borders Borders
        {
            get
            {
                return _borders;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _borders = value;
            }
        }

        public Paddings Paddings
        {
            get
            {
                if (_paddings == null)
                {
                    _paddings = new Paddings();
                }

                return _paddings;
            }
            set
            {
                _paddings = value;
            }
        }

        public void Apply(IGridCell cell)
        {
            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }

            cell.Alignment = _alignment;
            cell.Borders = _borders;
            // Paddings and Background go out as they are, so if neither their getter nor their
            // setter has run, the cell receives null for them.
            cell.Paddings = _paddings;
            cell.Background = _background;
        }
    }

    [ComVisible(true)]
    public class GridColumnPattern
    {
        private HorizontalMargins _margins;

        public GridColumnPattern()
        {
            // Margins is created here and its setter refuses null, so Apply never passes null to
            // the column.
            _margins = new HorizontalMargins();
        }

        public HorizontalMargins Margins
        {
            get
            {
                return _margins;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _margins = value;
            }
        }

        public void Apply(IGridColumn column)
        {
            if (column == null)
            {
                throw new ArgumentNullException("column");
            }

            column.Margins = _margins;
        }
    }

    [ComVisible(true)]
    public class GridDividerPattern
    {
        /// <summary>
        /// False until set; Apply copies it to the divider as is.
        /// </summary>
        private bool _inner;
        private VerticalMargins _margins;
        /// <summary>
        /// The cell pattern applied to each divider cell; it is created in the constructor and
        /// never replaced.
        /// </summary>
        private GridCellPattern _cell;

        public GridDividerPattern()
        {
            _margins = new VerticalMargins();
            _cell = new GridCellPattern();
        }

        /// <summary>
        /// Cell has no setter, so callers change the divider's cell style through this object,
        /// which lasts as long as the pattern.
        /// </summary>
        public GridCellPattern Cell
        {
            get
            {
                return _cell;
            }
        }

        public bool Inner
        {
            get
            {
                return _inner;
            }
            set
            {
                _inner = value;
            }
        }

        public VerticalMargins Margins
        {
            get
            {
                return _margins;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _margins = value;
            }
        }

        public void Apply(IGridDivider divider)
        {
            if (divider == null)
            {
                throw new ArgumentNullException("divider");
            }

            divider.Inner = _inner;
            divider.Margins = _margins;

            // Cells is read through the concrete GridDivider type, so any other IGridDivider
            // implementation makes this cast throw InvalidCastException.
            foreach (GridCell cell in ((GridDivider)divider).Cells)
            {
                _cell.Apply(cell);
            }
        }
    }

    [ComVisible(true)]
    public class GridFooterPattern
    {
        private bool _repeat;
        private VerticalMargins _margins;
        private GridCellPattern _cell;

        public GridFooterPattern()
        {
            _margins = new VerticalMargins();
            _cell = new GridCellPattern();
        }

        public GridCellPattern Cell
        {
            get
            {
                return _cell;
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

        public VerticalMargins Margins
        {
            get
            {
                return _margins;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _margins = value;
            }
        }

        public void Apply(IGridFooter footer)
        {
            if (footer == null)
            {
                throw new ArgumentNullException("footer");
            }

            // Repeat and Margins are set before the cells. Margins cannot be null because the
            // constructor creates it and the setter refuses null.
            footer.Repeat = _repeat;
            footer.Margins = _margins;

            // A footer that is not a GridFooter makes the cast throw InvalidCastException;
            // otherwise every cell, in list order, gets the footer's cell pattern.
            foreach (GridCell cell in ((GridFooter)footer).Cells)
            {
                _cell.Apply(cell);
            }
        }
    }

    [ComVisible(true)]
    public class GridPattern
    {
        /// <summary>
        /// The constructor creates every sub-pattern and none has a setter, so each is never null
        /// and is configured in place through Column, Header, Footer, Divider and Row.
        /// </summary>
        private GridColumnPattern _column;
        private GridHeaderPattern _header;
        private GridFooterPattern _footer;
        private GridDividerPattern _divider;
        /// <summary>
        /// Borders is created eagerly and is never null. Margins, Paddings and Background stay null
        /// until their getters or setters run, and until then Apply passes null for them.
        /// </summary>
        private Borders _borders;
        private Margins _margins;
        private Paddings _paddings;
        private Background _background;
        private GridRowPattern _row;

        public GridPattern()
        {
            _column = new GridColumnPattern();
            _header = new GridHeaderPattern();
            _footer = new GridFooterPattern();
            _divider = new GridDividerPattern();
            _borders = new Borders();
            _row = new GridRowPattern();
        }

        public Background Background
        {
            get
            {
                if (_background == null)
                {
                    _background = new Background();
                }

                return _background;
            }
            set
            {
                _background = value;
            }
        }

        public Borders Borders
        {
            get
            {
                return _borders;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _borders = value;
            }
        }

        public GridColumnPattern Column
        {
            get
            {
                return _column;
            }
        }

        public GridDividerPattern Divider
        {
            get
            {
                return _divider;
            }
        }

        public GridFooterPattern Footer
        {
            get
            {
                return _footer;
            }
        }

        public GridHeaderPattern Header
        {
            get
            {
                return _header;
            }
        }

        public Paddings Paddings
        {
            get
            {
                if (_paddings == null)
                {
                    _paddings = new Paddings();
                }

                return _paddings;
            }
            set
            {
                _paddings = value;
            }
        }

        public GridRowPattern Row
        {
            get
            {
                return _row;
            }
        }

        public Margins Margins
        {
            get
            {
                if (_margins == null)
                {
                    _margins = new Margins();
                }

                return _margins;
            }
            set
            {
                _margins = value;
            }
        }

        public void Apply(IGrid grid)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }

            // Columns and Rows are read through the concrete Grid type, so any other IGrid
            // implementation makes this cast throw InvalidCastException before anything is
            // changed.
            Grid g = (Grid)grid;

            foreach (GridColumn column in g.Columns)
            {
                _column.Apply(column);
            }

            // If the grid returns null for the header, footer or divider, that sub-pattern throws
            // ArgumentNullException, and the columns already styled keep their new margins.
            _header.Apply(grid.Header);
            _footer.Apply(grid.Footer);
            _divider.Apply(grid.Divider);

            // Grid-level settings come after the parts, and then every row gets the row pattern.
            // With three rows, for example, the row margins and the cell style are applied three
            // times, once per row.
            grid.Borders = _borders;
            grid.Margins = _margins;
            grid.Paddings = _paddings;
            grid.Background = _background;

            foreach (GridRow row in g.Rows)
            {
                _row.Apply(row);
            }
        }
    }

    [ComVisible(true)]
    public class GridHeaderPattern
    {
        /// <summary>
        /// False until set; Apply copies it to the header, and GridHeader stores the flag.
        /// </summary>
        private bool _repeat;
        private VerticalMargins _margins;
        private GridCellPattern _cell;

        public GridHeaderPattern()
        {
            _margins = new VerticalMargins();
            _cell = new GridCellPattern();
        }

        public GridCellPattern Cell
        {
            get
            {
                return _cell;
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

        public VerticalMargins Margins
        {
            get
            {
                return _margins;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _margins = value;
            }
        }

        public void Apply(IGridHeader header)
        {
            if (header == null)
            {
                throw new ArgumentNullException("header");
            }

            // The flag and margins go on the header before its cells; a header that is not a
            // GridHeader makes the cast below throw InvalidCastException.
            header.Repeat = _repeat;
            header.Margins = _margins;

            foreach (GridCell cell in ((GridHeader)header).Cells)
            {
                _cell.Apply(cell);
            }
        }
    }

    [ComVisible(true)]
    public class GridRowPattern
    {
        /// <summary>
        /// Unlike the header and footer patterns, the row pattern has no Repeat flag, so Apply sets
        /// only margins and the cell style.
        /// </summary>
        private VerticalMargins _margins;
        private GridCellPattern _cell;

        public GridRowPattern()
        {
            _margins = new VerticalMargins();
            _cell = new GridCellPattern();
        }

        public GridCellPattern Cell
        {
            get
            {
                return _cell;
            }
        }

        public VerticalMargins Margins
        {
            get
            {
                return _margins;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                _margins = value;
            }
        }

        public void Apply(IGridRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            row.Margins = _margins;

            // Each cell of the row, in list order, receives the same GridCellPattern, so all cells
            // in the row are given the same alignment and borders objects.
            foreach (GridCell cell in ((GridRow)row).Cells)
            {
                _cell.Apply(cell);
            }
        }
    }
}
